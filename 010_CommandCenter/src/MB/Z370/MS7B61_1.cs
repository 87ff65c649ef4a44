/*
 * Describes one mainboard model to the rest of the program. For each numbered item it builds lists
 * that pair a voltage in hundred-thousandths of a volt with the raw code a device register holds,
 * then reads and writes those settings and answers label and threshold queries. The constructor
 * fills the lists for items 0 to 31 through buildTable, and getVol, setVol, getVolDefault,
 * IsWarningLevel and getWarningLevel exchange list positions with their callers. For most items
 * SystemInfor acts as the gate: an empty string makes the builder, reader and writer skip that
 * item. Most settings move as single bytes through ByteRead and ByteWrite, core and GT voltage go
 * through the up9506 object, and offsets go through getVolOffset and setVolOffset.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CommandCenter.Class;
using CommandCenter.UPI;
using Application = System.Windows.Application;

#endregion

namespace CommandCenter.MB.Z370
{
    internal class MS7B61_1 : Mainboard
    {
        #region DATA_STRUCTURE

        /// <summary>
        /// Each _SLV and _PORT pair is the address and register handed to ByteRead and ByteWrite
        /// for one setting. Several settings share an address and differ only by register, so
        /// members with equal values are expected. getVol and setVol for items 7, 8 and 9 pass the
        /// literals 0x20/1, 0x20/2 and 0x2A/2, which equal the VOL2, VOL3 and VOL4 pairs, so
        /// editing those members here does not reach those three items. 0x8A (138) is also the
        /// literal given to the up9506 calls for core and GT voltage.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,//210

            VOL1_SLV = 0x8A,//138
            VOL1_PORT = 0xFF,

            VOL2_SLV = 0x20,//32
            VOL2_PORT = 0x01,

            VOL3_SLV = 0x20,//32
            VOL3_PORT = 0x02,

            VOL4_SLV = 0x2A,//42
            VOL4_PORT = 0x02,

            VOL5_SLV = 0x26,//38
            VOL5_PORT = 0x03,

            VOL6_SLV = 0x26,//38,       //DRAM voltage
            VOL6_PORT = 0x01,

            REFVOL1_SLV = 0x28,//40
            REFVOL1_PORT = 0x03,

            REFVOL2_SLV = 0x28,//40
            REFVOL2_PORT = 0x01,

            REFVOL3_SLV = 0x28,//40
            REFVOL3_PORT = 0x02,

            REFVOL4_SLV = 0x2A,//42
            REFVOL4_PORT = 0x01,

            REFVOL5_SLV = 0x8A,//138
            REFVOL5_PORT = 0xFF,

            REFVOL6_SLV = 0x2A,//42
            REFVOL6_PORT = 0x03,

            REFVOL7_SLV = 0x26,//38
            REFVOL7_PORT = 0x02,

            REFVOL8_SLV = 0x20,//32
            REFVOL8_PORT = 0x03,

            REFVOL9_SLV = 0x2A,//42
            REFVOL9_PORT = 0x03,

            REFVOL10_SLV = 0x26,//38
            REFVOL10_PORT = 0x01,

            HW_MONITOR2 = 0x5C,//92,
            HW_MONITOR3 = 0x5A,//90,
        }

        /// <summary>
        /// Warning limits in the same hundred-thousandths of a volt as the lists, so Vol1_Upper
        /// 136000 is 1.36 V. IsWarningLevel flags a list entry at or above an _Upper value, and
        /// getWarningLevel turns that value into a list position. FSB_Upper and FSB_Lower are
        /// instead compared with FSB entries as floats, and they are the only _Lower members this
        /// class reads.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 103,
            FSB_Lower = 97,

            Vol1_Upper = 136000,
            Vol1_Lower = 000000,

            Vol2_Upper = 121000,
            Vol2_Lower = 000000,

            Vol3_Upper = 116000,
            Vol3_Lower = 000000,

            Vol4_Upper = 131000,
            Vol4_Lower = 000000,

            Vol5_Upper = 131000,
            Vol5_Lower = 000000,

            Vol6_Upper = 146000,
            Vol6_Lower = 000000,

            RefVol_Upper = 281000,
            RefVol_Lower = 000000,

            RefVol2_Upper = 81000,
            RefVol2_Lower = 000000,

            RefVol3_Upper = 81000,
            RefVol3_Lower = 000000,

            RefVol4_Upper = 131000,
            RefVol4_Lower = 000000,

            RefVol5_Upper = 136000,
            RefVol5_Lower = 000000,

            RefVol6_Upper = 131000,
            RefVol6_Lower = 000000,

            RefVol7_Upper = 121000,
            RefVol7_Lower = 000000,

            RefVol8_Upper = 131000,
            RefVol8_Lower = 000000,

            RefVol9_Upper = 116000,
            RefVol9_Lower = 000000,

            RefVol10_Upper = 350000,
            RefVol10_Lower = 000000,
            /// <summary>
            /// Offset lists step by 100 per position, so a limit of 5000 sits at position 50 of an
            /// offset list, 10000 at 100 and 20000 at 200.
            /// </summary>
            VolOffset1_Upper = 5000,
            VolOffset1_Lower = 0,

            VolOffset2_Upper = 5000,
            VolOffset2_Lower = 000000,

            VolOffset3_Upper = 10000,
            VolOffset3_Lower = 000000,

            VolOffset4_Upper = 20000,
            VolOffset4_Lower = 000000,

            VolOffset5_Upper = 20000,
            VolOffset5_Lower = 000000,

            VolOffset6_Upper = 20000,
            VolOffset6_Lower = 000000,
        }

        #endregion

        /// <summary>
        /// Set only in the constructor from the float that GetDRAMFrequency returns. getVolDefault
        /// compares it with 2300 to choose the defaults for items 7 and 8.
        /// </summary>
        private float fdramfreq = 0f;

        public MS7B61_1()
        {
            // Configuration file whose VOL section getVol item 3 reads before it falls back to the
            // BIOS service.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");

            // Parallel.For runs buildTable for items 0 through 31 on pool threads in no fixed
            // order. Its upper bound is exclusive, so items 32, 33, 59 and 60 (the sixth offset
            // list and the fan lists) are not built here. Each item fills its own lists, but item
            // 18 derives its table from the DRAM setting that it reads through getVol(11) and the
            // Vol6 list.
            Parallel.For(0, 32, i =>
            {
                // Casting the number to Mainboard.SYSTEMINFOR makes ToString print the member
                // name, or the plain number when no member has that value.
                Class_LogMessage.WriteLog(String.Format("Motherboard check table : {0}", ((Mainboard.SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });

            // Created after the table build. getVol and setVol use it for items 6 and 21, which
            // reach their voltages through it rather than through byte registers.
            up9506 = new uP9506(Class_MSISMBService);
            double dramfreq = 0.0;
            fdramfreq = GetDRAMFrequency(ref dramfreq, this.getCPUClock(true));
        }
        /// <summary>
        ///     取得Voltage值
        /// </summary>
        /// <param name="Vol"></param>
        /// <param name="pos1"></param>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override float getVol(Int32 Vol, ref Int32 pos1, Boolean bHWAction = false)
        {
            // Returns the setting of item Vol in volts and puts its list position in pos1. With
            // bHWAction false nothing is read, and the last value stored in the item's m_ field is
            // returned. With bHWAction true and a non-empty SystemInfor label, the register or
            // controller is read, the result is matched to a list entry, and both the field and
            // pos1 are updated. When a raw code has no list entry, pos1 becomes -1 and the field
            // keeps its old value. Unknown item numbers return 0.
            Single retVal = 0;
            Byte i;

            var warnning = new List<string>();
            // pos1 is reset up front, so a call that skips the hardware branch reports position 0,
            // not the last known position.
            pos1 = 0;
            retVal = 0;
            i = 0;
            var IniResult = "";
            var setupitemvalue = "";
            // GetBIOS sets this through ref. Only when it comes back true is the returned text
            // parsed as the ring ratio.
            Boolean RatioSetOutOfRange = false;
            switch (Vol)
            {
                case 3:
                    #region Ring Ratio

                    if (bHWAction && SystemInfor(3) != "")
                    {
                        #region BIOS

                        IniResult = read_INI.IniReadValue("VOL", "Ring");
                        // An INI value that is present and not blank takes precedence; a blank or
                        // missing key falls through to the BIOS query.
                        if (string.IsNullOrWhiteSpace(IniResult))
                        {
                            setupitemvalue = Class_MSIBIOSDataService.GetBIOS(ref warnning, "Ring Ratio", ref  RatioSetOutOfRange);
                            if (RatioSetOutOfRange)
                            {
                                try
                                {
                                    retVal = (float)Class_LogMessage.StringToInt(setupitemvalue);
                                }
                                catch (Exception)
                                {
                                    // A failed parse and a BIOS answer without the flag both leave
                                    // -1, so pos1 becomes -1 unless -1 is one of the ring ratios.
                                    retVal = -1;
                                }
                            }
                            else
                                retVal = -1;
                        }
                        else
                        {
                            // Convert.ToInt16 throws FormatException on non-numeric INI text and
                            // OverflowException outside the Int16 range, and neither is caught
                            // here.
                            retVal = Convert.ToInt16(IniResult);
                        }
                        pos1 = vt.RingRatio.IndexOf(retVal);
                        #endregion

                    }
                    // For item 3 the ratio only serves to find pos1, and the method returns the
                    // position itself. Position 12 comes back as 12 / 100000 = 0.00012, and a call
                    // without bHWAction returns 0.
                    retVal = pos1;
                    #endregion
                    break;
                case 6:
                    #region CPU Core Voltage
                    
                    if (bHWAction && SystemInfor(6) != "")
                    {
                        // 138 is the value of DEVICE_SLAVE_ADDRESS.VOL1_SLV (0x8A). The reading is
                        // snapped to a Vol1 entry: entries are ordered by GetVoltageDiscount
                        // against the reading and the first is taken, and OrderBy keeps list order
                        // on ties. First throws InvalidOperationException if Vol1 is empty.
                        m_Vol1 = up9506.getVCoreVoltage(138);
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count )
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    retVal = m_Vol1;
                    #endregion
                    break;
                case 7:
                    #region SA Voltage
                    if (bHWAction && SystemInfor(7) != "")
                    {
                            // This register reports 0 for the setting that the table lists as code
                            // 128, so 0 is turned into 0x80 before the lookup; setVol writes 0 for
                            // code 128, which keeps both directions in step. Example: a raw 0
                            // becomes 128, which is position 45 of Vol2ToSMBVal, and Vol2[45] is
                            // 105000, returned as 1.05.
                            i = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 1));
                            if (i == 0)
                            {
                                i += 0x80;
                            }

                            pos1 = vt.Vol2ToSMBVal.IndexOf(i);
                        // Vol2ToSMBVal and Vol2 are filled in the same loop and have equal
                        // lengths, so the check only has to reject the -1 of a missing code.
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count() )
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    retVal = m_Vol2;
                    #endregion
                    break;
                case 8:
                    #region IO Voltage
                    if (bHWAction && SystemInfor(8) != "")
                    {
                            i = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 2));
                            // Here the fold goes the other way. Vol3ToSMBVal starts its upper
                            // range at code 0 and holds no 128, so a read of 0x80 is turned into 0
                            // before the lookup. Example: a raw 0 is position 35, and Vol3[35] is
                            // 95000, returned as 0.95.
                            if (i == 0x80)
                            {
                                i = 0;
                            }
                            pos1 = vt.Vol3ToSMBVal.IndexOf(i);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    retVal = m_Vol3;
                    #endregion
                    break;
                case 9:
                    #region  Vol4 Voltage
                    // SystemInfor returns an empty string for 9 in this class, so this branch is
                    // skipped, buildTable skips the Vol4 build as well, and the stored m_Vol4 is
                    // returned.
                    if (bHWAction && (SystemInfor(9) != ""))
                    {
                        i = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 2));
                        if (i == 0x80)
                        {
                            i = 0;
                        }

                        pos1 = vt.Vol4ToSMBVal.IndexOf(i);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];

                    }
                    retVal = m_Vol4;
                    #endregion
                    break;
                case 10:
                    #region  PLL OC Voltage
                    if (bHWAction && SystemInfor(10) != "")
                    {
                        // Vol5 holds codes 188 down to 129 for 0.60–1.19 V and codes 0 to 80 for
                        // 1.20–2.00 V. A read of 0x80 is folded to 0, which lands on position 60,
                        // 120000, returned as 1.2.
                        i = Convert.ToByte(Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.VOL5_SLV, 3));
                        if (i == 0x80)
                        {
                            i = 0;
                        }

                        pos1 = vt.Vol5ToSMBVal.IndexOf(i);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    retVal = m_Vol5;
                    #endregion
                    break;
                case 11:
                    #region  DRAM Voltage
                    if (bHWAction && SystemInfor(11) != "")
                    {
                        // The DRAM register uses the same 0-to-128 fold as item 7: a raw 0 becomes
                        // code 128, position 60 of Vol6ToSMBVal, and Vol6[60] is 120000, returned
                        // as 1.2. buildRefVolTable2 calls this branch and uses the pos1 it yields
                        // to pick the Vol6 entry it halves.
                        i = Convert.ToByte(Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.VOL6_SLV, 1));
                        if (i == 0)
                        {
                            i += 0x80;
                        }
                        pos1 = vt.Vol6ToSMBVal.IndexOf(i);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    retVal = m_Vol6;
                    #endregion
                    break;
                case 17:
                    #region  DDR VREF 1
                    // SystemInfor gives an empty string for items 17, 18, 19, 20, 22, 25 and 26,
                    // so for those items the read is skipped and the m_RefVol field is returned as
                    // it stands.
                    if (bHWAction && SystemInfor(17) != "")
                    {
                        i =
                            Convert.ToByte(
                                Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV,
                                    (Int32) DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (i == 0x80)
                        {
                            i = 0;
                        }

                        pos1 = vt.DDRRefToSMBVal.IndexOf(i);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    retVal = m_RefVol1;
                    #endregion
                    break;
                case 18:
                    #region DDR VREF 2
                    if (bHWAction && SystemInfor(18) != "")
                    {
                        // Code 128 in DDRRef2ToSMBVal is the first code of the upper run of
                        // buildRefVolTable2, so a raw 0 maps there. With a 1.20 V DRAM setting
                        // that is position 96, value 60000, returned as 0.6.
                        i = Convert.ToByte(Class_MSISMBService.ByteRead((Int32) DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (Int32) DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (i == 0)
                        {
                            i += 0x80;
                        }
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(i);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    retVal = m_RefVol2;

                    #endregion
                    break;
                case 19:
                    #region DDR VREF 3
                    if (bHWAction && SystemInfor(19) != "")
                    {
                        i = Convert.ToByte(Class_MSISMBService.ByteRead((Int32) DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (Int32) DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (i == 0)
                        {
                            i += 0x80;
                        }
                        // Item 19 reads its own register but looks the code up in the DDRRef2
                        // lists built for item 18, and setVol item 19 writes from the same lists.
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(i);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    retVal = m_RefVol3;
                    #endregion
                    break;
                case 20:
                    #region RefVol4 Voltage
                    if (bHWAction && SystemInfor(20) != "")
                    {
                        i = Convert.ToByte(Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (Int32) DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (i == 0x80)
                        {
                            i = 0;
                        }

                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(i);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count()) 
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    retVal = m_RefVol4;
                    #endregion
                    break;
                case 21:
                    #region GT Voltage
                    if (bHWAction && SystemInfor(21) != "")
                    {
                        // Uses the same snapping as item 6, applied to the GT reading and to
                        // DDRRef5, which buildRefVolTable5 fills exactly like Vol1.
                        m_RefVol5 = up9506.getGPUVoltage(138);
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count) m_RefVol5 = vt.DDRRef5[pos1];
                    }


                    retVal = m_RefVol5;

                    #endregion
                    break;
                case 22:
                    #region RefVol6 Voltage
                    if (bHWAction && SystemInfor(22) != "")
                    {
                        i = Convert.ToByte(Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (i == 0x80)
                        {
                            i = 0;
                        }

                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(i);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    retVal = m_RefVol6;
                    #endregion
                    break;
                case 23:
                    #region PCH Voltage
                    if (bHWAction && SystemInfor(23) != "")
                    {
                        // The read uses the 0-to-128 fold of item 7. DDRRef7ToSMBVal has code 128
                        // at position 40, the 1.00 V entry.
                        i = Convert.ToByte(Class_MSISMBService.ByteRead((Int32) DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (Int32) DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        if (i == 0)
                        {
                            i += 0x80;
                        }

                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(i);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    retVal = m_RefVol7;
                    #endregion
                    break;
                case 24:
                    #region ST PLL Voltage
                    if (bHWAction && SystemInfor(24) != "")
                    {
                        i = Convert.ToByte(Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (Int32) DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        if (i == 0x80)
                        {
                            i = 0;
                        }

                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(i);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    retVal = m_RefVol8;
                    #endregion
                    break;
                case 25:
                    #region RefVol9 Voltage
                    if (bHWAction && SystemInfor(25) != "")
                    {
                        i = Convert.ToByte(Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (Int32) DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
                        if (i == 0x80)
                        {
                            i = 0;
                        }
                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(i);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                            m_RefVol9 = vt.DDRRef9[pos1];
                    }
                    retVal = m_RefVol9;
                    #endregion
                    break;
                case 26:
                    #region RefVol10 Voltage
                    if (bHWAction && SystemInfor(26) != "")
                    {
                        i = Convert.ToByte(Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
                        if (i == 0x80)
                        {
                            i = 0;
                        }

                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(i);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                            m_RefVol10 = vt.DDRRef10[pos1];
                    }
                    retVal = m_RefVol10;
                    #endregion
                    break;
                case 27:
                    #region Voltage Offset 1
                    if (bHWAction && SystemInfor(27) != "")
                    {
                        // The getVolOffset channel numbers do not follow the item order: items 27
                        // to 32 use 0, 2, 1, 3, 4, 5, and setVol passes the same numbers to
                        // setVolOffset, so the two must change together. The result is matched
                        // with an exact IndexOf, so a value that is not a multiple of 100 or lies
                        // above 99000 gives pos1 = -1.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf((Int32)(m_VolOffset1));
                    }
                    retVal = m_VolOffset1;
                    #endregion
                    break;
                case 28:
                    #region Voltage Offset 2
                    if (bHWAction && SystemInfor(28) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((Int32)(m_VolOffset2));
                    }
                    retVal = m_VolOffset2;
                    #endregion
                    break;
                case 29:
                    #region Voltage Offset 3
                    if (bHWAction && SystemInfor(29) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((Int32)(m_VolOffset3));
                    }
                    retVal = m_VolOffset3;
                    #endregion
                    break;
                case 30:
                    #region  Voltage Offset 4
                    if (bHWAction && SystemInfor(30) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((Int32)(m_VolOffset4));
                    }
                    retVal = m_VolOffset4;
                    #endregion
                    break;
                case 31:
                    #region  Voltage Offset 5
                    if (bHWAction && SystemInfor(31) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((Int32)(m_VolOffset5));
                    }
                    retVal = m_VolOffset5;
                    #endregion
                    break;
                case 32:
                    #region Voltage Offset 6
                    if (bHWAction && SystemInfor(32) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((Int32)(m_VolOffset6));
                    }
                    retVal = m_VolOffset6;
                    #endregion
                    break;
                case 42:
                    #region HWMonitor HW Return Voltage 1
                    if (bHWAction && SystemInfor(42) != "")
                    {
                        // The channel number is passed as given. Multiplying by 100 here and
                        // dividing by 100000 at the end scales the reading by 1/1000 overall, so a
                        // reading of 1200 is returned as 1.2.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    }

                    retVal = m_HWVol1 * 100;
                    #endregion
                    break;
                case 43:
                    #region HWMonitor HW Return Voltage 2
                    if (bHWAction && SystemInfor(43) != "")
                    {
                        // Retry loop: the reading is repeated while it is zero or negative. vv8
                        // counts from 0, and the break fires once it exceeds 5, so there are at
                        // most seven reads. A last non-positive reading is kept as is. Item 43
                        // doubles each reading before the test.
                        Int32 vv8 = 0;
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141)*2;
                            if (vv8 > 5)
                                break;
                            vv8++;
                        } while (m_HWVol2 <= 0);
                    }
                    retVal = m_HWVol2 * 100;
                    #endregion
                    break;
                case 44:
                    #region HWMonitor HW Return Voltage 3
                    if (bHWAction && SystemInfor(44) != "")
                    {
                        Int32 vv8 = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (vv8 > 5)
                                break;
                            vv8++;
                        } while (m_HWVol3 <= 0);
                    }
                    retVal = m_HWVol3 * 100;
                    #endregion
                    break;
                case 45:
                    #region HWMonitor HW Return Voltage 4
                    if (bHWAction && SystemInfor(45) != "")
                    {
                        Int32 vv8 = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                            if (vv8 > 5)
                                break;
                            vv8++;
                        } while (m_HWVol4 <= 0);
                    }
                    retVal = m_HWVol4 * 100;
                    #endregion
                    break;
                case 46:
                    #region HWMonitor HW Return Voltage 5
                    if (bHWAction && SystemInfor(46) != "")
                    {
                        Int32 vv8 = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                            if (vv8 > 5)
                                break;
                            vv8++;
                        } while (m_HWVol5 <= 0);
                    }
                    retVal = m_HWVol5 * 100;
                    #endregion
                    break;
                case 47:
                    #region HWMonitor HW Return Voltage 6
                    if (bHWAction && SystemInfor(47) != "")
                    {
                        Int32 vv8 = 0;
                        do
                        {
                            // Items 44, 47 and 48 read the same channel 134 into separate fields.
                            // SystemInfor gives an empty string for 47 and 48, so only item 44
                            // reads it here.
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (vv8 > 5)
                                break;
                            vv8++;
                        } while (m_HWVol6 <= 0);
                    }
                    retVal = m_HWVol6 * 100;
                    #endregion
                    break;
                case 48:
                    #region HWMonitor HW Return Voltage 7
                    if (bHWAction && SystemInfor(48) != "")
                    {
                        Int32 vv8 = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (vv8 > 5)
                                break;
                            vv8++;
                        } while (m_HWVol7 <= 0);
                    }
                    retVal = m_HWVol7 * 100;
                    #endregion
                    break;
            }
            // Every branch leaves retVal in hundred-thousandths of a volt (or as a position for
            // item 3), so this single division yields volts: 105000 becomes 1.05.
            retVal /= 100000.0f;
            return retVal;
        }
        public override double getVolDefault(Int32 Vol)
        {
            // Returns the list position of an item's default setting, as a double. Items with no
            // branch and items 5 and 16 return -1. Defaults are found by value or by raw code with
            // IndexOf, so a list that was never built also gives -1.
            Double retVal = -1;

            #region Vol Item

            switch (Vol)
            {
                case 3:
                    retVal = 0;
                    break;
                case 4:
                    // getCPUMaxMinNonTurboRatio fills both refs, but only the maximum is used; its
                    // position in Multiplier is the default.
                    var minRatio = 0;
                    var maxRatio = 0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref maxRatio, ref minRatio);
                    retVal = vt.Multiplier.IndexOf(maxRatio);
                    break;
                case 0:
                    // SystemInfor(1) is always "1" in this class, so this branch always runs. The
                    // value read from the fixed memory address is looked up in GPURatio, which
                    // gives -1 if the value is absent.
                    if (SystemInfor(1) != "")
                    {
                        Int32 defGpuRatio = 0;
                        defGpuRatio = Class_PELRAVELCommService.readMemory(0xFED15998);
                        retVal = Convert.ToDouble(vt.GPURatio.IndexOf(defGpuRatio));
                    }

                    break;
                case 5:
                    break;
                case 6:
                        // buildVolTable1 always puts -1 at position 0, so def6 switches to -1 and
                        // the default is position 0 rather than the 120000 entry. Vol1 must hold
                        // at least one entry, or the [0] access throws.
                        Int64 def6 = 120000;
                        if(vt.Vol1[0]<0) def6 = -1;
                    retVal = vt.Vol1.IndexOf(def6);
                    break;
                case 7:
                    // When the frequency from the constructor is 2300 or more, the default is the
                    // 1.15 V entry at position 55; below that it is code 128, position 45, 1.05 V.
                    if (fdramfreq >= 2300)
                    {
                        retVal = vt.Vol2.IndexOf(115000);
                    }
                    else
                        retVal = vt.Vol2ToSMBVal.IndexOf(128);
                    break;
                case 8:
                    // For 2300 or more, 110000 is code 15 of the upper run, position 35 + 15 = 50;
                    // otherwise code 0, position 35, 0.95 V.
                    if (fdramfreq >= 2300)
                    {
                        retVal = vt.Vol3.IndexOf(110000);
                    }
                    else
                        retVal = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case 9:
                    // Code 0 starts the upper run of Vol4, position 40, 1.00 V. buildTable skips
                    // Vol4 when SystemInfor(9) is empty.
                    retVal = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case 10:
                    // bNewCPU chooses 1.30 V (position 70) over 1.20 V (position 60). IndexOf
                    // matches by value, so these defaults must stay multiples of 1000 between
                    // 60000 and 200000.
                    retVal = vt.Vol5.IndexOf(MOTHERBOARD_VARIABLE.bNewCPU ? 130000 : 120000);
                    break;
                case 11:
                    // Code 128 is position 60 of Vol6ToSMBVal, the 1.20 V entry.
                    retVal = vt.Vol6ToSMBVal.IndexOf(128);
                    break;
                case 16:
                    break;
                case 17:
                    // Code 0 is position 126 of DDRRefToSMBVal, the 2.50 V entry.
                    retVal = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 18:
                case 19:
                    // Items 18 and 19 share the DDRRef2 lists. Code 128 comes right after the
                    // lower run, so its position equals that run's length, 96 when the DRAM
                    // setting is 1.20 V.
                    retVal = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;
                case 20:
                    retVal = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case 21:
                    Int64 def21 = 100000;
                    if (vt.DDRRef5[0] < 0) def21 = -1;
                    retVal = vt.DDRRef5.IndexOf(def21);
                    break;
                case 22:
                    retVal = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case 23:
                    // Code 128 of DDRRef7 is position 40 (1.00 V); code 0 is position 45 of
                    // DDRRef8 (1.05 V), 35 of DDRRef9 (0.95 V) and 10 of DDRRef10 (3.30 V).
                    retVal = vt.DDRRef7ToSMBVal.IndexOf(128);
                    break;
                case 24:
                    retVal = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                case 25:
                    retVal = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                case 26:
                    retVal = vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;
                case 27:
                case 28:
                case 29:
                case 30:
                case 31:
                case 32:
                    // All six offset items take the position of 0 in VolOffset2, which is 0
                    // whenever that list is built. Every offset list has the same layout, so that
                    // position holds for each of them.
                    retVal = vt.VolOffset2.IndexOf(0);
                    break;
            }
            #endregion

            return retVal;
        }

        public override Boolean IsWarningLevel(Int32 pos, Int32 Vtype)
        {
            // Reports whether the entry at pos for item Vtype reaches the warning limit: at or
            // above the _Upper value for voltages, or outside 97–103 for item 5. pos indexes the
            // list directly, so it must be a valid position. Items with no branch, such as 25 and
            // 26, are never flagged. Example: Vol1 holds -1 and then 60000 upward in steps of 500,
            // so 136000 is position 153, and every pos from 153 up returns true.
            var retVal = false;
            switch (Vtype)
            {
                case 5:
                    if ((vt.FSB[pos] > (float)VOLTAGE_THRESHOLD.FSB_Upper) || (vt.FSB[pos] < (float)VOLTAGE_THRESHOLD.FSB_Lower)) retVal = true;
                    break;
                case 6:
                    if (vt.Vol1[pos] >= (Int64)VOLTAGE_THRESHOLD.Vol1_Upper) retVal = true;
                    break;
                case 7:
                    if (vt.Vol2[pos] >= (Int64)VOLTAGE_THRESHOLD.Vol2_Upper) retVal = true;
                    break;
                case 8:
                    if (vt.Vol3[pos] >= (Int64)VOLTAGE_THRESHOLD.Vol3_Upper) retVal = true;
                    break;
                case 9:
                    if (vt.Vol4[pos] >= (Int64)VOLTAGE_THRESHOLD.Vol4_Upper) retVal = true;
                    break;
                case 10:
                    if (vt.Vol5[pos] >= (Int64)VOLTAGE_THRESHOLD.Vol5_Upper) retVal = true;
                    break;
                case 11:
                    if (vt.Vol6[pos] >= (Int64)VOLTAGE_THRESHOLD.Vol6_Upper) retVal = true;
                    break;
                case 17:
                    if (vt.DDRRef[pos] >= (Int64)VOLTAGE_THRESHOLD.RefVol_Upper) retVal = true;
                    break;
                case 18:
                case 19:
                    // Items 18 and 19 share DDRRef2 and its 81000 (0.81 V) limit.
                    if (vt.DDRRef2[pos] >= (Int64) VOLTAGE_THRESHOLD.RefVol2_Upper) retVal = true;
                    break;
                case 20:
                    if (vt.DDRRef4[pos] >= (Int64) VOLTAGE_THRESHOLD.RefVol4_Upper) retVal = true;
                    break;
                case 21:
                    if (vt.DDRRef5[pos] >= (Int64) VOLTAGE_THRESHOLD.RefVol5_Upper) retVal = true;
                    break;
                case 22:
                    if (vt.DDRRef6[pos] >= (Int64) VOLTAGE_THRESHOLD.RefVol6_Upper) retVal = true;
                    break;
                case 23:
                    if (vt.DDRRef7[pos] >= (Int64) VOLTAGE_THRESHOLD.RefVol7_Upper) retVal = true;
                    break;
                case 24:
                    if (vt.DDRRef8[pos] >= (Int64) VOLTAGE_THRESHOLD.RefVol8_Upper) retVal = true;
                    break;
                case 27:
                case 28:
                    // Offsets 27 and 28 are tested against VolOffset2 with its 5000 limit,
                    // position 50; item 29 uses 10000, position 100; items 30 to 32 use VolOffset4
                    // with 20000, position 200.
                    if (vt.VolOffset2[pos] >= (Int64) VOLTAGE_THRESHOLD.VolOffset2_Upper) retVal = true;
                    break;
                case 29:
                    if (vt.VolOffset3[pos] >= (Int64) VOLTAGE_THRESHOLD.VolOffset3_Upper) retVal = true;
                    break;
                case 30:
                case 31:
                case 32:
                    if (vt.VolOffset4[pos] >= (Int64) VOLTAGE_THRESHOLD.VolOffset4_Upper) retVal = true;
                    break;
            }
            return retVal;
        }

        public override void getWarningLevel(Int32 Vtype, ref Int32 minIndex, ref Int32 maxIndex)
        {
            // Gives the range of positions shown as normal for item Vtype. minIndex is 0 for every
            // voltage and offset item, and maxIndex is the position of the list entry that
            // GetVoltageDiscount ranks first against the item's _Upper limit. For voltages, a
            // chosen entry that cannot be found again leaves maxIndex at 0; for offsets it falls
            // back to the last position. Items with no branch leave both refs unchanged.
            String normal;
            Int32 normaldec;
            Int32 normaldec1;
            Int32 normaldec2;
            Int32 normaldec3;
            Int32 normaldec4;
            Int32 normaldec5;
            Int32 normaldec6;
            Int32 normaldec7;
            Int32 normaldec8;
            Int32 normaldec9;
            Int32 normaldec10;
            Int32 normaldec11;
            Int32 normaldec12;
            Int32 normaldec13;
            Int32 normaldec14;
            Boolean haschange;
            switch (Vtype)
            {
                case 5:
                    // FSB uses exact matches for 97 and 103 and falls back to the first or last
                    // position when either value is absent.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float) VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float) VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case 6:
                    haschange = true;
                    // The Vol1 entry passes through a string and a double before Convert.ToInt32,
                    // which rounds to the nearest integer and so keeps whole entries unchanged.
                    // IndexOf then finds the first position holding that value.
                    normal = vt.Vol1.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    normaldec = Convert.ToInt32(Convert.ToDouble(normal));

                    if (vt.Vol1.IndexOf(normaldec) > -1)
                        maxIndex = vt.Vol1.IndexOf(normaldec);
                    else
                        maxIndex = 0;
                    haschange = false;
                    minIndex = 0;
                    break;
                case 7:
                    haschange = true;
                    // The chosen entry is cast to Int32 and looked up again with IndexOf, which
                    // returns its first occurrence. For Vol2, if 121000 itself is chosen, maxIndex
                    // is 45 + 16 = 61.
                    normaldec1 = (Int32)vt.Vol2.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();

                    if (vt.Vol2.IndexOf(normaldec1) > -1)
                        maxIndex = vt.Vol2.IndexOf(normaldec1);
                    else
                        maxIndex = 0;
                    haschange = false;
                    minIndex = 0;
                    break;
                case 8:
                    haschange = true;
                    normaldec2 = (Int32)vt.Vol3.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();

                    if (vt.Vol3.IndexOf(normaldec2) > -1)
                        maxIndex = vt.Vol3.IndexOf(normaldec2);
                    else
                        maxIndex = 0;
                    haschange = false;
                    minIndex = 0;
                    break;
                case 9:
                    haschange = true;
                    normaldec3 = (Int32)vt.Vol4.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();

                    if (vt.Vol4.IndexOf(normaldec3) > -1)
                        maxIndex = vt.Vol4.IndexOf(normaldec3);
                    else
                        maxIndex = 0;
                    haschange = false;
                    minIndex = 0;
                    break;
                case 10:
                    haschange = true;
                    normaldec4 = (Int32)vt.Vol5.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();

                    if (vt.Vol5.IndexOf(normaldec4) > -1)
                        maxIndex = vt.Vol5.IndexOf(normaldec4);
                    else
                        maxIndex = 0;
                    haschange = false;
                    minIndex = 0;
                    break;
                case 11:
                    haschange = true;
                    normaldec5 = (Int32)vt.Vol6.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();

                    if (vt.Vol6.IndexOf(normaldec5) > -1)
                        maxIndex = vt.Vol6.IndexOf(normaldec5);
                    else
                        maxIndex = 0;
                    haschange = false;
                    minIndex = 0;
                    break;
                case 17:
                    haschange = true;
                    normaldec6 = (Int32)vt.DDRRef.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();

                    if (vt.DDRRef.IndexOf(normaldec6) > -1)
                        maxIndex = vt.DDRRef.IndexOf(normaldec6);
                    else
                        maxIndex = 0;
                    haschange = false;
                    minIndex = 0;
                    break;
                case 18:
                case 19:
                    haschange = true;
                    // With a 1.20 V DRAM setting, an 81000 entry in DDRRef2 sits at position 96 +
                    // 42 = 138.
                    normaldec7 = (Int32)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();

                    if (vt.DDRRef2.IndexOf(normaldec7) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(normaldec7);
                    else
                        maxIndex = 0;
                    haschange = false;
                    minIndex = 0;
                    break;
                case 20:
                    haschange = true;
                    normaldec8 = (Int32)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();

                    if (vt.DDRRef4.IndexOf(normaldec8) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(normaldec8);
                    else
                        maxIndex = 0;
                    haschange = false;
                    minIndex = 0;
                    break;
                case 21:
                    haschange = true;
                    normaldec9 = (Int32)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();

                    if (vt.DDRRef5.IndexOf(normaldec9) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(normaldec9);
                    else
                        maxIndex = 0;
                    haschange = false;
                    minIndex = 0;
                    break;
                case 22:
                    haschange = true;
                    normaldec10 = (Int32)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();

                    if (vt.DDRRef6.IndexOf(normaldec10) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(normaldec10);
                    else
                        maxIndex = 0;
                    haschange = false;
                    minIndex = 0;
                    break;
                case 23:
                    haschange = true;
                    normaldec11 = (Int32)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();

                    if (vt.DDRRef7.IndexOf(normaldec11) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(normaldec11);
                    else
                        maxIndex = 0;
                    haschange = false;
                    minIndex = 0;
                    break;
                case 24:
                    haschange = true;
                    normaldec12 = (Int32)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();

                    if (vt.DDRRef8.IndexOf(normaldec12) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(normaldec12);
                    else
                        maxIndex = 0;
                    haschange = false;
                    minIndex = 0;
                    break;
                case 27:
                case 28:
                    haschange = true;
                    // Offsets 27 and 28 use VolOffset1 and its 5000 limit here, while
                    // IsWarningLevel checks them against VolOffset2. The two lists are built
                    // identically, so positions agree when both exist; if 5000 is chosen, maxIndex
                    // is 50.
                    var normaldec18 = (Int32)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf(normaldec18) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(normaldec18);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    haschange = false;
                    minIndex = 0;
                    break;
                case 29:
                    haschange = true;
                    // If the 10000 entry is chosen, maxIndex is 100. A value that cannot be found
                    // gives the last position, 990 in a full list.
                    normaldec13 = (Int32)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();

                    if (vt.VolOffset3.IndexOf(normaldec13) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(normaldec13);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    haschange = false;
                    minIndex = 0;
                    break;
                case 30:
                case 31:
                case 32:
                    haschange = true;
                    // Items 30 to 32 share VolOffset4; if its 20000 entry is chosen, maxIndex is
                    // 200.
                    normaldec14 = (Int32)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((Int32)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();

                    if (vt.VolOffset4.IndexOf(normaldec14) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(normaldec14);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    haschange = false;
                    minIndex = 0;
                    break;
            }
        }

        /* This function builds the table for Vol1 - between 0.6V and 1.55V */
        private void buildVolTable1()
        {
            // Vol1 gets a -1 entry first, then 60000 to 155000 in steps of 500, 192 entries in
            // all; position k ≥ 1 holds 60000 + 500 × (k − 1). No code list is built, because
            // getVol and setVol pass Vol1 values to up9506 and look them up by value. The loop
            // stops only when the sum equals 155000 exactly, so the end must stay a whole number
            // of 500 steps above the start.
            Int64 sq = 60000;
            Int64 lq = 155000;
            Int64 sum, j;
            Int32 i;
            vt.Vol1.Add(-1);
            for (j = 0, i = 0;; i++, j = 500 * i)
            {
                sum = sq + j;
                vt.Vol1.Add(sum);
                if (sum == lq) break;
            }
        }

        /* This function builds the table for Vol2 - between 0.6V and 2.0V */
        private void buildVolTable2()
        {
            Int32 lp, ap;
            // Two runs are appended in step to Vol2ToSMBVal and Vol2. Codes 45 down to 1 give
            // 60000 up to 104000 (45 entries, 1000 apart, since 44000 / -44 is -1000 and Math.Abs
            // drops the sign). Codes 128 to 223 then give 105000 to 200000 (96 entries). Position
            // 45 is code 128, 1.05 V, and the codes between 45 and 128 never appear.
            lp = 45;
            for (; lp >= 1; lp--)
            {
                vt.Vol2ToSMBVal.Add(lp);
                vt.Vol2.Add(60000 + (Math.Abs((lp - 45) * (44000 / -44))));
            }

            ap = 128;
            for (; ap <= 223; ap++)
            {
                vt.Vol2ToSMBVal.Add(ap);
                vt.Vol2.Add(105000 + (Math.Abs((ap - 128) * (95000 / 95))));
            }
        }

        /* This function builds the table for Vol3 - between 0.6V and 2.0V */
        private void buildVolTable3()
        {
            Int32 lp, ap;
            // Codes 163 down to 129 give 60000 to 94000 (35 entries), then codes 0 to 105 give
            // 95000 to 200000. Code 0 is position 35, and 128 never appears, which is why getVol
            // folds a read of 0x80 to 0.
            lp = 163;
            for (; lp >= 129; lp--)
            {
                vt.Vol3ToSMBVal.Add(lp);
                vt.Vol3.Add(60000 + (Math.Abs((lp - 163) * (34000 / -34))));
            }
            ap = 0;
            for (; ap <= 105; ap++)
            {
                vt.Vol3ToSMBVal.Add(ap);
                vt.Vol3.Add(95000 + (Math.Abs(ap * (105000 / 105))));
            }
        }

        /* This function builds the table for Vol4 - between 0.6V and 2.0V */
        private void buildVolTable4()
        {
            Int32 lp, ap;
            // Codes 168 down to 129 give 60000 to 99000 (40 entries), then codes 0 to 100 give
            // 100000 to 200000 (101 entries); code 0 is position 40.
            lp = 168;
            for (; lp >= 129; lp--)
            {
                vt.Vol4ToSMBVal.Add(lp);
                vt.Vol4.Add(60000 + (Math.Abs((lp - 168) * (39000 / -39))));
            }
            ap = 0;
            for (; ap <= 100; ap++)
            {
                vt.Vol4ToSMBVal.Add(ap);
                vt.Vol4.Add(100000 + (Math.Abs(ap * (100000 / 100))));
            }
        }

        /* This function builds the table for Vol5 - between 0.6V and 2.0V */
        private void buildVolTable5()
        {
            Int32 lp, ap;
            // Codes 188 down to 129 give 60000 to 119000 (60 entries), then codes 0 to 80 give
            // 120000 to 200000 (81 entries); code 0 is position 60.
            lp = 188;
            for (; lp >= 129; lp--)
            {
                vt.Vol5ToSMBVal.Add(lp);
                vt.Vol5.Add(60000 + (Math.Abs((lp - 188) * (59000 / -59))));
            }
            ap = 0;
            for (; ap <= 80; ap++)
            {
                vt.Vol5ToSMBVal.Add(ap);
                vt.Vol5.Add(120000 + (Math.Abs(ap * (80000 / 80))));
            }
        }

        /* This function builds the table for Vol6 - between 0.6V and 1.8V */
        private void buildVolTable6()
        {
            Int32 lp, ap;
            // Codes 60 down to 1 give 60000 to 119000 (60 entries), then codes 128 to 188 give
            // 120000 to 180000 (61 entries); code 128 is position 60, the 1.20 V entry.
            lp = 60;
            for (; lp >= 1; lp--)
            {
                vt.Vol6ToSMBVal.Add(lp);
                vt.Vol6.Add(60000 + (Math.Abs((lp - 60) * (59000 / -59))));
            }

            ap = 128;
            for (; ap <= 188; ap++)
            {
                vt.Vol6ToSMBVal.Add(ap);
                vt.Vol6.Add(120000 + (Math.Abs((ap - 128) * (60000 / 60))));
            }
        }

        /* This function builds the vol offset 1 table between 0 and 0.99V*/
        private void buildVolOffsetTable1()
        {
            // i runs from 0 to 990, so each offset list gets 991 entries with raw value i and
            // offset i × 100: position 50 holds 5000, and the last holds 99000.
            for (Int32 i = 0; i <= 9 + 981; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100L);
            }
        }

        /* This function builds the vol offset 2 table between 0 and 0.99V*/
        private void buildVolOffsetTable2()
        {
            // Same layout as VolOffset1. getVolDefault looks up the default for all six offset
            // items in this list.
            for (Int32 i = 0; i <= 9 + 981; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100L);
            }

        }

        /* This function builds the vol offset 3 table between 0 and 0.99V*/
        private void buildVolOffsetTable3()
        {
            for (Int32 i = 0; i <= 9 + 981; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100L);
            }
        }

        /* This function builds the vol offset 4 table between 0 and 0.99V*/
        private void buildVolOffsetTable4()
        {
            for (Int32 i = 0; i <= 9 + 981; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100L);
            }
        }

        /* This function builds the vol offset 5 table between 0 and 0.99V*/
        private void buildVolOffsetTable5()
        {
            for (Int32 i = 0; i <= 9 + 981; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100L);
            }
        }

        /* This function builds the vol offset 6 table between 0 and 0.99V*/
        private void buildVolOffsetTable6()
        {
            // Reached only through buildTable item 32, which the constructor's loop does not
            // cover.
            for (Int32 i = 0; i <= 9 + 981; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100L);
            }
        }

        /* This function builds the tables and lists based on the values passed to it */
        // Vol (Voltages)

        private void buildTable(Int32 Vol)
        {
            // Fills the lists for one item number, using the same numbers as getVol and setVol.
            // Items 0, 3 and 4 build only while their list is empty, and item 5 passes FSB to the
            // CPU object on every call. Items 6 to 32 build only when SystemInfor gives a
            // non-empty label. Their builders append without clearing (except buildRefVolTable2),
            // so running one twice duplicates its entries. Unknown items do nothing.
            switch (Vol)
            {
                case 0:
                    if (vt.GPURatio.Count == 0) this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case 3:
                    if (vt.RingRatio.Count == 0) this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case 4:
                    if (vt.Multiplier.Count == 0) this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case 5:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case 6:
                    if (SystemInfor(6) != "")
                        buildVolTable1();
                    break;
                case 7:
                    if (SystemInfor(7) != "")
                        buildVolTable2();
                    break;
                case 8:
                    if (SystemInfor(8) != "")
                        buildVolTable3();
                    break;
                case 9:
                    if (SystemInfor(9) != "")
                        buildVolTable4();
                    break;
                case 10:
                    if (SystemInfor(10) != "")
                        buildVolTable5();
                    break;
                case 11:
                    if (SystemInfor(11) != "")
                        buildVolTable6();
                    break;
                case 17:
                    if (SystemInfor(17) != "")
                        buildRefVolTable();
                    break;
                case 18:
                    if (SystemInfor(18) != "")
                        buildRefVolTable2();
                    break;
                case 19:
                    if (SystemInfor(19) != "")
                        buildRefVolTable3();
                    break;
                case 20:
                    if (SystemInfor(20) != "")
                        buildRefVolTable4();
                    break;
                case 21:
                    if (SystemInfor(21) != "")
                        buildRefVolTable5();
                    break;
                case 22:
                    if (SystemInfor(22) != "")
                        buildRefVolTable6();
                    break;
                case 23:
                    if (SystemInfor(23) != "")
                        buildRefVolTable7();
                    break;
                case 24:
                    if (SystemInfor(24) != "")
                        buildRefVolTable8();
                    break;
                case 25:
                    if (SystemInfor(25) != "")
                        buildRefVolTable9();
                    break;
                case 26:
                    if (SystemInfor(26) != "")
                        buildRefVolTable10();
                    break;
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
                case 33:
                    string fanStr;
                    // Item 33 fills the fan threshold labels "100 rpm" to "5000 rpm" in steps of
                    // 100, 50 labels in all.
                    for (var lp = 1; lp <= 50; lp++)
                    {
                        fanStr = lp*100 + " rpm";
                        csFanThreshold.Add(fanStr);
                    }
                    break;
                case 59:
                case 60:
                    // Items 59 and 60 both append the strings 100, 75, 50 and 25 to the same
                    // csFanCtl list, in that order.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                default:
                    break;
            }
        }

        /* This function builds the DDR reference table - 1.24V up to 3.77V - in increments of 0.01V */

        private void buildRefVolTable()
        {
            // Codes 254 down to 129 give 124000 to 249000 (126 entries), then codes 0 to 127 give
            // 250000 to 377000 (128 entries). Code 0 is position 126, 2.50 V, which getVolDefault
            // uses as the default.
            Int32 lp;
            lp = 254;
            for (; lp >= 129; lp--)
            {
                vt.DDRRefToSMBVal.Add(lp);
                vt.DDRRef.Add(124000 + (Math.Abs((lp - 254) * (125000 / -125))));
            }
            lp = 0;
            for (; lp <= 127; lp++)
            {
                vt.DDRRefToSMBVal.Add(lp);
                vt.DDRRef.Add(250000 + (Math.Abs(lp * (127000 / 127))));
            }
        }

        private void buildRefVolTable2()
        {
            // Derives DDRRef2 from the present DRAM setting. getVol(11) with bHWAction true reads
            // the register and returns the Vol6 position, and half that entry becomes the pivot
            // vol1; with no matching position, the pivot is 60000. Both lists are cleared first,
            // so a repeat call replaces the table instead of appending to it.
            var retVal = -1;
            getVol(11, ref retVal, true);
            Int64 vol1 = retVal >= 0 ? vt.Vol6[retVal] / 2 : 60000;

            Int64 prv = 1;
            Int64 pOld = (vol1 - 500);
            const Int64 lip = 128;
            Int64 pOld2 = (vol1);
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            // Lower run: codes l1 down to 1, values 12000 up to pOld in steps of 500. Example at a
            // 1.20 V DRAM setting: vol1 is 60000, pOld 59500, and l1 = 47500 / 500 + 1 = 96, so
            // codes 96…1 map to 12000…59500. Codes above 127 are capped at 127; once vol1 reaches
            // 76000 (a 1.52 V DRAM entry), several entries share code 127.
            var l1 = (Int32)((pOld - 12000) / 500) + 1;
            var lp = l1;
            for (; lp >= prv; lp--)
            {
                vt.DDRRef2ToSMBVal.Add(lp > 127 ? 127 : lp);
                // (lp - l1) and (prv - l1) are both zero or negative, so the ratio is
                // non-negative. The multiply runs before the integer division, which keeps the
                // steps exact at 500 when pOld - 12000 is a multiple of 500.
                vt.DDRRef2.Add(12000 + (Math.Abs((lp - l1) * (pOld - 12000) / (prv - l1))));
            }

            // Upper run: codes 128 to Fea, values vol1 up to 123500 in steps of 500. At vol1
            // 60000, Fea = 63500 / 500 + 128 = 255, so codes 128…255 map to 60000…123500, and the
            // cap writes 255 as 254.
            var Fea = (Int32)((123500 - pOld2) / 500) + (Int32)lip;
            lp = (Int32)lip;
            for (; lp <= Fea; lp++)
            {
                vt.DDRRef2ToSMBVal.Add(lp > 254 ? 254 : lp);
                vt.DDRRef2.Add(pOld2 + (Math.Abs((lp - lip) * (123500 - pOld2) / (Fea - lip))));
            }
        }

        private void buildRefVolTable3()
        {
            // Fixed table holding the values that buildRefVolTable2 produces for a 60000 pivot:
            // codes 96…1 give 12000…59500 (47500 / -95 is -500), and codes 128…255 give
            // 60000…123500, 224 entries in all, with no cap on 255.
            Int32 lp;
            lp = 96;
            for (; lp >= 1; lp--)
            {
                vt.DDRRef3ToSMBVal.Add(lp);
                vt.DDRRef3.Add(12000 + (Math.Abs((lp - 96) * (47500 / -95))));
            }
            lp = 128;
            for (; lp <= 255; lp++)
            {
                vt.DDRRef3ToSMBVal.Add(lp);
                vt.DDRRef3.Add(60000 + (Math.Abs((lp - 128) * (63500 / 127))));
            }
        }

        private void buildRefVolTable4()
        {
            // Same codes and values as Vol4: codes 168 down to 129 for 60000–99000, then codes 0
            // to 100 for 100000–200000, with code 0 at position 40.
            Int32 lp, ap;
            lp = 168;
            for (; lp >= 129; lp--)
            {
                vt.DDRRef4ToSMBVal.Add(lp);
                vt.DDRRef4.Add(60000 + (Math.Abs((lp - 168) * (39000 / -39))));
            }
            ap = 0;
            for (; ap <= 100; ap++)
            {
                vt.DDRRef4ToSMBVal.Add(ap);
                vt.DDRRef4.Add(100000 + (Math.Abs(ap * (100000 / 100))));
            }
        }
        private void buildRefVolTable5()
        {
            // Same layout as Vol1, a -1 entry followed by 60000 to 155000 in steps of 500. getVol
            // and setVol item 21 move these values through up9506 by value, and getVolDefault
            // picks the -1 entry at position 0.
            Int64 sq = 60000;
            Int64 lq = 155000;
            Int64 sum, j;
            Int32 i;
            vt.DDRRef5.Add(-1);
            for (j = 0, i = 0;; i++, j = 500 * i)
            {
                sum = sq + j;
                vt.DDRRef5.Add(sum);
                if (sum == lq) break;
            }
        }
        private void buildRefVolTable6()
        {
            // Same layout as Vol4 and DDRRef4, with code 0 at position 40 as the default.
            Int32 lp, ap;
            lp = 168;
            for (; lp >= 129; lp--)
            {
                vt.DDRRef6ToSMBVal.Add(lp);
                vt.DDRRef6.Add(60000 + (Math.Abs((lp - 168) * (39000 / -39))));
            }
            ap = 0;
            for (; ap <= 100; ap++)
            {
                vt.DDRRef6ToSMBVal.Add(ap);
                vt.DDRRef6.Add(100000 + (Math.Abs(ap * (100000 / 100))));
            }
        }

        private void buildRefVolTable7()
        {
            // Codes 40 down to 1 give 60000 to 99000 (40 entries), then codes 128 to 228 give
            // 100000 to 200000 (101 entries). Code 128 at position 40 is the default, and getVol
            // folds a raw 0 into it.
            Int32 lp, ap;
            lp = 40;
            for (; lp >= 1; lp--)
            {
                vt.DDRRef7ToSMBVal.Add(lp);
                vt.DDRRef7.Add(60000 + (Math.Abs((lp - 40) * (39000 / -39))));
            }
            ap = 128;
            for (; ap <= 228; ap++)
            {
                vt.DDRRef7ToSMBVal.Add(ap);
                vt.DDRRef7.Add(100000 + (Math.Abs((ap - 128) * (100000 / 100))));
            }
        }

        private void buildRefVolTable8()
        {
            // Codes 173 down to 129 give 60000 to 104000 (45 entries), then codes 0 to 95 give
            // 105000 to 200000 (96 entries); code 0 is position 45.
            Int32 lp, ap;
            lp = 173;
            for (; lp >= 129; lp--)
            {
                vt.DDRRef8ToSMBVal.Add(lp);
                vt.DDRRef8.Add(60000 + (Math.Abs((lp - 173) * (44000 / -44))));
            }
            ap = 0;
            for (; ap <= 95; ap++)
            {
                vt.DDRRef8ToSMBVal.Add(ap);
                vt.DDRRef8.Add(105000 + (Math.Abs(ap * (95000 / 95))));
            }
        }

        private void buildRefVolTable9()
        {
            // Same codes and values as Vol3: code 0 is position 35, 0.95 V, and no code 128
            // appears.
            Int32 lp, ap;
            lp = 163;
            for (; lp >= 129; lp--)
            {
                vt.DDRRef9ToSMBVal.Add(lp);
                vt.DDRRef9.Add(60000 + (Math.Abs((lp - 163) * (34000 / -34))));
            }
            ap = 0;
            for (; ap <= 105; ap++)
            {
                vt.DDRRef9ToSMBVal.Add(ap);
                vt.DDRRef9.Add(95000 + (Math.Abs(ap * (105000 / 105))));
            }
        }

        private void buildRefVolTable10()
        {
            // Codes 138 down to 129 give 320000 to 329000 (10 entries), then codes 0 to 80 give
            // 330000 to 410000 (81 entries); code 0 is position 10, 3.30 V.
            Int32 lp, ap;
            lp = 138;
            for (; lp >= 129; lp--)
            {
                vt.DDRRef10ToSMBVal.Add(lp);
                vt.DDRRef10.Add(320000 + (Math.Abs((lp - 138) * (9000 / -9))));
            }
            ap = 0;
            for (; ap <= 80; ap++)
            {
                vt.DDRRef10ToSMBVal.Add(ap);
                vt.DDRRef10.Add(330000 + (Math.Abs(ap * (80000 / 80))));
            }
        }

        // Vol (Voltages) (Index - int)
        public override void setVol(Int32 Vol, Int32 pos)
        {
            // Applies the setting at position pos of item Vol. pos indexes the lists directly, so
            // an out-of-range position throws. Byte-wide items write the raw code with code 128
            // sent as 0, the inverse of the fold getVol applies when it reads 0. Most writes are
            // skipped when SystemInfor gives an empty label for the item.
            switch (Vol)
            {
                case 3:
                    // setRingMutilper receives the ratio value from RingRatio, not the position.
                    if (SystemInfor(3) != "") setRingMutilper(vt.RingRatio[pos]);
                    break;
                case 6:
                    if (SystemInfor(6) != "")
                    {
                        // The Vol1 entry goes to up9506 as an Int32 together with the literal
                        // 0x8A. Position 0 is the -1 entry that buildVolTable1 puts first, so -1
                        // is passed on as is.
                        Int32 tmpvol = (Int32)vt.Vol1[pos];
                        up9506.setVCore(0x8A, tmpvol);
                    }
                    break;
                case 7:
                    // Uses the same address and register as the read in getVol item 7. Code 128 at
                    // position 45 goes out as 0.
                    if (SystemInfor(7) != "") Class_MSISMBService.ByteWrite(0x20, 0x1, vt.Vol2ToSMBVal[pos] == 128 ? 0 : vt.Vol2ToSMBVal[pos]);
                    break;
                case 8:
                    // Vol3ToSMBVal holds no 128, so the ternary passes every code through
                    // unchanged; the same holds for Vol4 and Vol5.
                    if (SystemInfor(8) != "") Class_MSISMBService.ByteWrite(0x20, 0x2, vt.Vol3ToSMBVal[pos] == 128 ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;
                case 9:
                    if (SystemInfor(9) != "") Class_MSISMBService.ByteWrite(0x2A, 0x2, vt.Vol4ToSMBVal[pos] == 128 ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;
                case 10:
                    if (SystemInfor(10) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, 0x3, vt.Vol5ToSMBVal[pos] == 128 ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;
                case 11:
                    if (SystemInfor(11) != "")
                    {
                        // The DRAM voltage moves at most five table positions per write; from
                        // position 60 to 72 it writes 65, 70, then 72. If the current value has no
                        // table entry, cpuVol is -1 and pos is written directly.
                        var cpuVol = 0;
                        // With bHWAction true, getVol refreshes m_Vol6 and puts the present
                        // position in cpuVol, which is where the stepping starts.
                        getVol(11, ref cpuVol, true);
                        if (cpuVol < 0)
                            cpuVol = pos;
                        if (pos >= cpuVol)
                        {
                            for (; ; )
                            {
                                cpuVol = pos > cpuVol + 5 ? cpuVol + 5 : pos;
                                // Each step writes the Vol6 code for the intermediate position,
                                // with 128 sent as 0. The loop ends on the write for pos itself,
                                // so at least one write always happens, even when pos equals the
                                // present position.
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, 0x1, vt.Vol6ToSMBVal[cpuVol] == 128 ? 0 : vt.Vol6ToSMBVal[cpuVol]);
                                if (pos == cpuVol) break;
                            }
                        }
                        else
                        {
                            for (; ; )
                            {
                                cpuVol = pos < cpuVol - 5 ? cpuVol - 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, 0x1, vt.Vol6ToSMBVal[cpuVol] == 128 ? 0 : vt.Vol6ToSMBVal[cpuVol]);
                                if (pos == cpuVol) break;

                            }
                        }
                    }
                    break;
                case 17:
                    // The GPIO output call runs before the SystemInfor test, so it happens even
                    // when the byte write is skipped. In this class SystemInfor gives an empty
                    // string for 17, 18 and 19, so for those items only the GPIO call takes
                    // effect.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);

                    if (SystemInfor(17) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case 18:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);

                    if (SystemInfor(18) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 19:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);

                    // Item 19 writes its own register, using codes from the DDRRef2 list that item
                    // 18 builds.
                    if (SystemInfor(19) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 20:
                    if (SystemInfor(20) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 128 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                case 21:
                    if (SystemInfor(21) != "")
                    {
                        // GT voltage goes to up9506 by value from DDRRef5, in the same way that
                        // core voltage goes from Vol1.
                        var cpugfxReferVol = (Int32)vt.DDRRef5[pos];
                        up9506.setVccGT(0x8A, cpugfxReferVol);
                    }

                    break;
                case 22:
                    if (SystemInfor(22) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case 23:
                    if (SystemInfor(23) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 128 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case 24:
                    if (SystemInfor(24) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case 25:
                    if (SystemInfor(25) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, vt.DDRRef9ToSMBVal[pos] == 128 ? 0 : vt.DDRRef9ToSMBVal[pos]);
                    break;
                case 26:
                    if (SystemInfor(26) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, vt.DDRRef10ToSMBVal[pos] == 128 ? 0 : vt.DDRRef10ToSMBVal[pos]);
                    break;
                case 27:
                    // The offset channel numbers follow the same 0, 2, 1, 3, 4, 5 order as the
                    // getVolOffset calls in getVol for items 27 to 32. The value passed is the
                    // offset itself, position × 100.
                    if (SystemInfor(27) != "") setVolOffset((Byte)0x0, (Int32)(vt.VolOffset1[pos]));
                    break;
                case 28:
                    if (SystemInfor(28) != "") setVolOffset((Byte)0x2, (Int32)(vt.VolOffset2[pos]));
                    break;
                case 29:
                    if (SystemInfor(29) != "") setVolOffset((Byte)0x1, (Int32)(vt.VolOffset3[pos]));
                    break;
                case 30:
                    if (SystemInfor(30) != "") setVolOffset((Byte)0x3, (Int32)(vt.VolOffset4[pos]));
                    break;
                case 31:
                    if (SystemInfor(31) != "") setVolOffset((Byte)0x4, (Int32)(vt.VolOffset5[pos]));
                    break;
                case 32:
                    if (SystemInfor(32) != "") setVolOffset((Byte)0x5, (Int32)(vt.VolOffset6[pos]));
                    break;
            }
        }

        // SYSTEMINFOR 
        public override string SystemInfor(Int32 info, Int32 index = 0)
        {
            // Answers by item number. For settings it returns a label, or an empty string when the
            // item is not offered, and buildTable, getVol and setVol treat that empty string as a
            // signal to skip the item. Some items give "1" as a yes flag, and others give a fixed
            // vendor or model string. Unknown numbers return an empty string.
            String retVal = "";
            Byte iNewBios_Main = 0;
            Byte iNewBios_Main_Val = 0;
            switch (info)
            {
                case 100:
                    retVal = "Intel";
                    break;
                case 101:
                    retVal = sMB;
                    break;
                case 102:
                    retVal = "Intel";
                    break;
                case 103:
                    retVal = sMB;
                    break;
                case 104:
                    retVal = "Nuvoton";
                    break;
                case 105:
                    retVal = GetSuperIO();
                    break;
                case 3:
                    // A locked mailbox on the CPU object hides the ring ratio item, which also
                    // stops getVol and setVol from touching item 3.
                    retVal = this.CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;
                case 4:
                    retVal = "CPU Ratio";
                    break;
                case 1:
                    retVal = "1";
                    break;
                case 2:
                    retVal = "1";
                    break;
                case 5:
                    // Items 5, 6, 21 and 77 depend on sMB containing "Z3". Without it, items 6 and
                    // 21 also lose their list builds and hardware access, while item 5's FSB build
                    // in buildTable does not depend on this label.
                    retVal = (sMB.Contains("Z3")) ? "Base Clock (MHz)" : "";
                    break;
                case 36:
                    retVal = "1";
                    break;
                case 39:
                    retVal = "1";
                    break;
                case 6:
                    retVal = (sMB.Contains("Z3")) ? "CPU Core voltage" : "";
                    break;
                case 7:
                    retVal = "SA voltage";
                    break;
                case 8:
                    retVal = "IO voltage";
                    break;
                case 9:
                    break;
                case 10:
                    retVal = "PLL OC voltage";
                    break;
                case 11:
                    retVal = "DRAM voltage";
                    break;
                case 16:
                    retVal = "DDR VREF";
                    break;
                case 17:
                    break;
                case 18:
                    break;
                case 19:
                    break;
                case 20:
                    break;
                case 21:
                    retVal = (sMB.Contains("Z3")) ? "GT voltage" : "";
                    break;
                case 22:
                    break;
                case 23:
                    retVal = "PCH voltage";
                    break;
                case 24:
                    retVal = "ST PLL voltage";
                    break;
                case 25:
                    break;
                case 26:
                    break;
                case 27:
                    break;
                case 28:
                    break;
                case 29:
                    break;
                case 30:
                    break;
                case 31:
                    break;
                case 32:
                    break;
                case 42:
                    retVal = "GT voltage";
                    break;
                case 43:
                    retVal = "DRAM voltage";
                    break;
                case 44:
                    retVal = "CPU IO voltage";
                    break;
                case 45:
                    retVal = "CPU SA voltage";
                    break;
                case 46:
                    retVal = "PCH voltage";
                    break;
                case 47:
                    break;
                case 48:
                    break;
                case 33:
                    break;
                case 59:
                    retVal = "CPU fan 1";
                    break;
                case 60:
                    retVal = "PUMP fan 1";
                    break;
                case 61:
                    retVal = "SYS fan 1";
                    break;
                case 62:
                    retVal = "SYS fan 2";
                    break;
                case 63:
                    retVal = "SYS fan 3";
                    break;
                case 64:
                    retVal = "SYS fan 4";
                    break;
                case 65:
                    break;
                case 70:
                    retVal = "1";
                    break;
                case 76:
                    retVal = "1";
                    break;
                case 77:
                    retVal = sMB.Contains("Z3") ? "1" : "";
                    break;
                case 79:
                    retVal = "";
                    break;
                case 81:
                    retVal = "CPU";
                    break;
                case 82:
                    retVal = "System";
                    break;
                case 83:
                    break;
                case 96:
                    retVal = "Intel";
                    break;
                case 97:
                    break;
                case 99:
                    retVal = "Realtek";
                    break;
                case 109:
                    retVal = "1";
                    break;
                case 111:
                    // Bit 7 of the byte from get_NewBios decides the answer: shifting a byte right
                    // by 7 leaves only that bit, so values of 0x80 and above give "1", and lower
                    // values give an empty string.
                    iNewBios_Main = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    iNewBios_Main_Val = (Byte)(iNewBios_Main >> 7 == 1 ? 0x1 : 0x0);
                    retVal = iNewBios_Main_Val == 1 ? "1" : "";
                    break;

                case 110:
                    // Masking with 0x40 before the shift isolates bit 6: 0xC0 becomes 0x40 and
                    // gives "1", while 0x80 becomes 0 and gives an empty string.
                    iNewBios_Main = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    iNewBios_Main &= 0x40;
                    iNewBios_Main_Val = (Byte)(iNewBios_Main >> 6 == 1 ? 0x1 : 0x0);
                    retVal = iNewBios_Main_Val == 1 ? "1" : "";
                    break;
            }
            return retVal;
        }

        public override String OC_HW_Item(Int32 info)
        {
            // Localized counterpart of SystemInfor for the same item numbers. Labels come from
            // application resources through FindResource, which throws when a key is missing.
            // Items 3, 6 and 21 are empty under the same conditions as in SystemInfor. The fan
            // labels 59 to 64 are fixed strings, and every other unlisted item returns an empty
            // string.
            string retVal = "";
            switch (info)
            {
                case 3:
                    retVal = this.CPU.LockMailBox() ? "" : (string)Application.Current.FindResource("m_Ringratio");
                    break;
                case 6:
                    retVal =  (sMB.Contains("Z3")) ? (string)Application.Current.FindResource("m_CPUCore_V") : "";
                    break;
                case 7:
                    retVal = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case 8:
                    retVal = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case 9:
                    break;
                case 10:
                    retVal = (string)Application.Current.FindResource("m_PLLOC_V");
                    break;
                case 11:
                    retVal = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case 17:
                    break;
                case 18:
                    break;
                case 19:
                    break;
                case 20:
                    break;
                case 21:
                    retVal = (sMB.Contains("Z3")) ? (string)Application.Current.FindResource("m_GT_V") : "";
                    break;
                case 22:
                    break;
                case 23:
                    retVal = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case 24:
                    retVal = (string)Application.Current.FindResource("m_STPLL_V");
                    break;
                case 25:
                    break;
                case 26:
                    break;
                case 27:
                    break;
                case 28:
                    break;
                case 29:
                    break;
                case 30:
                    break;
                case 31:
                    break;
                case 32:
                    break;
                case 42:
                    // Monitor items 42 to 46 reuse the resource keys of the adjustable settings,
                    // for example m_GT_V for both 21 and 42, so renaming a key affects both.
                    retVal = (string)Application.Current.FindResource("m_GT_V");
                    break;
                case 43:
                    retVal = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case 44:
                    retVal = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case 45:
                    retVal = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case 46:
                    retVal = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case 47:
                    break;
                case 48:
                    break;
                case 59:
                    retVal = "CPU fan 1";
                    break;
                case 60:
                    retVal = "PUMP fan 1";
                    break;
                case 61:
                    retVal = "SYS fan 1";
                    break;
                case 62:
                    retVal = "SYS fan 2";
                    break;
                case 63:
                    retVal = "SYS fan 3";
                    break;
                case 64:
                    retVal = "SYS fan 4";
                    break;
                case 65:
                    break;
                case 81:
                    retVal = (string)Application.Current.FindResource("m_CPU");
                    break;
                case 82:
                    retVal = (string)Application.Current.FindResource("m_SYS");
                    break;
                case 83:
                    break;
                default:
                    break;
            }
            return retVal;
        }
    }

}
