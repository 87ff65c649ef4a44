/*
 * Maps one mainboard's ratio, voltage and fan items onto hardware. Lookup tables pair each
 * selectable value with a register code. getVol reads current settings back as table positions,
 * and setVol writes chosen positions out through ByteRead/ByteWrite, the mp2940a object and
 * setVolOffset. The constructor fills the tables for items 0 to 31 in parallel through buildTable.
 * SystemInfor is the gate: an item for which it returns an empty string gets no table and no
 * hardware access in getVol or setVol. getVol, getVolDefault, IsWarningLevel, getWarningLevel and
 * setVol all pass positions in the same vt lists, so a table's order defines the indexes callers
 * see, and getVol divides the stored whole numbers by 100000 (120000 comes back as 1.2). Item 11
 * and the VREF items 18 and 19 are coupled: their shared table is rebuilt from the current item-11
 * value each time item 11 is written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommandCenter.Class;
using CommandCenter.UPI;
using System.Threading.Tasks;

namespace CommandCenter.MB.Z390
{
    /// <summary>
    /// Members used here but not declared, such as vt, read_INI, CPU, sMB and the m_ caches, belong
    /// to the Mainboard base. This class fills those lists and caches and reads them back.
    /// </summary>
    internal class MS7B12_1 : Mainboard
    {
        /// <summary>
        /// Each _SLV/_PORT pair holds the first and second arguments that setVol passes to
        /// ByteRead/ByteWrite for one item. getVol passes the same numbers as literals, so editing
        /// a pair here changes writes but not reads. Several names share a value, which C# enums
        /// allow. VOL10 and REFVOL9 name the same pair (38, 1), and REFVOL8 and REFVOL10 name the
        /// same pair (32, 3).
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 210,
            VOL1_SLV = 224,
            VOL1_PORT = 227,
            VOL2_SLV = 32,
            VOL2_PORT = 1,
            VOL3_SLV = 32,
            VOL3_PORT = 2,
            VOL4_SLV = 42,
            VOL4_PORT = 3,
            VOL5_SLV = 38,
            VOL5_PORT = 3,
            VOL6_SLV = 132,
            VOL6_PORT = 255,
            VOL7_SLV = 36,
            VOL7_PORT = 1,
            VOL8_SLV = 36,
            VOL8_PORT = 2,
            VOL9_SLV = 36,
            VOL9_PORT = 3,
            VOL10_SLV = 38,
            VOL10_PORT = 1,
            REFVOL1_SLV = 40,
            REFVOL1_PORT = 3,
            REFVOL2_SLV = 40,
            REFVOL2_PORT = 1,
            REFVOL3_SLV = 40,
            REFVOL3_PORT = 2,
            REFVOL4_SLV = 42,
            REFVOL4_PORT = 1,
            REFVOL5_SLV = 224,
            REFVOL5_PORT = 228,
            REFVOL6_SLV = 42,
            REFVOL6_PORT = 2,
            REFVOL7_SLV = 38,
            REFVOL7_PORT = 2,
            REFVOL8_SLV = 32,
            REFVOL8_PORT = 3,
            REFVOL9_SLV = 38,
            REFVOL9_PORT = 1,
            REFVOL10_SLV = 32,
            REFVOL10_PORT = 3,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 90
        }
        /// <summary>
        /// Limits in the same units as the vt value lists, where 156000 is reported by getVol as
        /// 1.56. The FSB pair is compared to vt.FSB entries as plain numbers. Vol1_Lower,
        /// Vol6_Lower and RefVol5_Lower also serve as the base of their stepped tables, each plus
        /// 60000.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 103, FSB_Lower = 97,
            Vol1_Upper = 156000, Vol1_Lower = 0,
            Vol2_Upper = 121000, Vol2_Lower = 0,
            Vol3_Upper = 116000, Vol3_Lower = 0,
            Vol4_Upper = 131000, Vol4_Lower = 0,
            Vol5_Upper = 131000, Vol5_Lower = 0,
            Vol6_Upper = 146000, Vol6_Lower = 0,
            Vol7_Upper = 131000, Vol7_Lower = 0,
            Vol8_Upper = 131000, Vol8_Lower = 0,
            Vol9_Upper = 131000, Vol9_Lower = 0,
            Vol10_Upper = 131000, Vol10_Lower = 0,
            RefVol_Upper = 281000, RefVol_Lower = 0,
            RefVol2_Upper = 81000, RefVol2_Lower = 0,
            RefVol3_Upper = 81000, RefVol3_Lower = 0,
            RefVol4_Upper = 131000, RefVol4_Lower = 0,
            RefVol5_Upper = 136000, RefVol5_Lower = 0,
            RefVol6_Upper = 131000, RefVol6_Lower = 0,
            RefVol7_Upper = 121000, RefVol7_Lower = 0,
            RefVol8_Upper = 131000, RefVol8_Lower = 0,
            RefVol9_Upper = 116000, RefVol9_Lower = 0,
            RefVol10_Upper = 351000, RefVol10_Lower = 0,
            VolOffset1_Upper = 5000, VolOffset1_Lower = 0,
            VolOffset2_Upper = 5000, VolOffset2_Lower = 0,
            VolOffset3_Upper = 10000, VolOffset3_Lower = 0,
            VolOffset4_Upper = 20000, VolOffset4_Lower = 0,
            VolOffset5_Upper = 20000, VolOffset5_Lower = 0,
            VolOffset6_Upper = 20000, VolOffset6_Lower = 0
        }
        /// <summary>
        /// Set once Vol6 has been filled. Because buildVolTable6 tests and sets it under thisLock,
        /// the rebuilds of the VREF table that setVol(11) triggers do not append a second copy of
        /// Vol6.
        /// </summary>
        private bool bBuildVol6 = false;
        /// <summary>
        /// Monitor object for bBuildVol6 and the Vol6 fill. It is the only lock here, since every
        /// other buildTable case writes lists of its own.
        /// </summary>
        private object thisLock = new object();

        public MS7B12_1()
        {
            // Settings file that getVol consults for the Ring and CPU keys of the VOL section.
            // setVol(6) writes CPU=on to it.
            read_INI = new Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");
            // Must exist before the table build, because item 18's table is derived from a
            // getVol(11) read that goes through mp2940a.
            mp2940a = new CommandCenter.UPI.MP2940A(Class_MSISMBService);
            // Runs buildTable for 0 to 31 concurrently in no fixed order. The upper bound is
            // exclusive, so items 32, 33, 59 and 60, which buildTable also handles, are not built
            // here. An exception in any iteration reaches the caller of the constructor as an
            // AggregateException.
            Parallel.For(0, 32, i =>
            {
                // The cast to SYSTEMINFOR only supplies a name for the log line.
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });

        }

        /// <summary>
        /// With bHWAction false it returns the cached value without touching hardware. With true it
        /// re-reads until the result is positive, for at most seven reads. The seventh pass
        /// overwrites whatever it read with 1 before leaving, so a run of non-positive readings
        /// ends at 1.
        /// </summary>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int iCount = 0;
                do
                {
                    // Scaling example: a raw reading of 1000 gives 1000 / 8 = 125, times 96 =
                    // 12000, over 10000 = 1.2.
                    m_CPUSensorVolt = ((float)(Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) / 8.0)) * 96 / (float)10000;
                    if (iCount > 5)
                    {
                        m_CPUSensorVolt = 1;
                        break;
                    }
                    iCount++;
                } while (m_CPUSensorVolt <= 0);
            }
            return m_CPUSensorVolt;
        }
        /// <summary>
        /// Returns item Vol's current value divided by 100000 and reports its table index through
        /// pos1. pos1 is zeroed first, so with bHWAction false or an unsupported item the caller
        /// gets index 0 and the cached m_ value from the last hardware read. Register-backed items
        /// look up the raw code in the matching *ToSMBVal list and take the value at the same index
        /// from the value list. Vol numbers without a case return 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float vol = 0;
            pos1 = 0;
            byte len;
            List<string> bOut = new List<string>();
            String result = "";
            Boolean bParseResult = false;

            switch (Vol)
            {
                // The INI Ring key takes precedence over the BIOS query. A failed parse leaves vol
                // at -1, so pos1 becomes -1 unless RingRatio holds -1.
                case 3:
                    if (bHWAction)
                    {
                        if (SystemInfor(3) != "")
                        {
                            result = read_INI.IniReadValue("VOL", "Ring");
                            if (string.IsNullOrWhiteSpace(result))
                            {
                                result = Class_MSIBIOSDataService.GetBIOS(ref bOut, "Ring Ratio", ref bParseResult);
                                if (bParseResult)
                                {
                                    try
                                    {
                                        vol = (float)Class_LogMessage.StringToInt(result);
                                    }
                                    catch (Exception)
                                    {
                                        vol = -1;
                                    }
                                }
                                else
                                    vol = -1;

                            }
                            else
                                vol = (short)Convert.ToInt16(result);

                            // The ratio is only used to locate its position in RingRatio.
                            pos1 = vt.RingRatio.IndexOf((float)vol);
                        }
                    }
                    // vol is replaced by the index, so item 3 returns pos1 / 100000 (index 12
                    // returns 0.00012) rather than the ratio.
                    vol = pos1;
                    break;
                case 6:
                    if (bHWAction)
                    {
                        if (SystemInfor(6) != "")
                        {
                            // Until setVol(6) has written CPU=on, the core value comes from the
                            // BIOS; the second query form is tried only when the first fails to
                            // parse. Afterwards it is read back from registers 227 and 229.
                            if (read_INI.IniReadValue("VOL", "CPU").Equals("on") == false)
                            {
                                result = Class_MSIBIOSDataService.GetBIOS(ref bOut, "CPU Core Voltage", ref bParseResult);
                                if (!bParseResult)
                                    result = Class_MSIBIOSDataService.GetBIOSC(ref bOut, "CPU Core Voltage ", "Overclocking", ref bParseResult, "", "", 1);
                                if (bParseResult)
                                {
                                    try
                                    {
                                        int result1 = (int)Class_LogMessage.StringToInt(result);
                                        // The BIOS number is scaled by 100 into table units, so
                                        // 1250 becomes 125000. Zero or negative becomes -1, the
                                        // same marker as Vol1's first entry.
                                        m_Vol1 = (result1 > 0) ? result1 * 100 : -1;
                                    }
                                    catch (Exception)
                                    {
                                        m_Vol1 = -1;
                                    }
                                }
                                else
                                    m_Vol1 = -1;
                            }
                            else
                            {
                                int high = Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                                int low = Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 229);
                                // Register 227 counts steps of 10, and bit 7 of register 229 adds
                                // one 5-step. High 115 with bit 7 clear gives (1150 + 5) * 100 =
                                // 115500; with it set, (1150 + 10) * 100 = 116000. setVol case 6
                                // produces exactly this encoding.
                                int lowBit = (((low & 0x80) >> 7) + 1);
                                m_Vol1 = (high * 10 + lowBit * 5) * 100;
                                m_Vol1 = (m_Vol1 == 0) ? -1 : m_Vol1;
                            }
                            // Takes the Vol1 entry that GetVoltageDiscount ranks lowest against
                            // the reading and uses its index. OrderBy is stable, so ties go to the
                            // earlier entry. First throws InvalidOperationException if Vol1 is
                            // empty.
                            pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount((long)m_Vol1, p)).First());
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];
                        }
                    }
                    vol = m_Vol1;
                    break;
                case 7:
                    if (bHWAction)
                    {
                        if (SystemInfor(7) != "")
                        {
                            // Convert.ToByte throws OverflowException if ByteRead returns a value
                            // outside 0–255, and getVol does not catch it.
                            len = Convert.ToByte(Class_MSISMBService.ByteRead(32, 1));
                            // For Vol2 a raw 0 is taken as code 128, whose entry is 105000 (1.05).
                            // Codes 45 down to 1 cover 60000 to 104000.
                            if (len == 0)
                                len = 128;
                            // If the code is not in Vol2ToSMBVal, pos1 is -1 and m_Vol2 keeps its
                            // previous value. The return value is then the old reading while pos1
                            // signals the miss; the same holds for the other code-table items.
                            pos1 = vt.Vol2ToSMBVal.IndexOf((int)len);
                            if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                                m_Vol2 = vt.Vol2[pos1];
                        }
                    }
                    vol = m_Vol2;
                    break;
                case 8:
                    if (bHWAction)
                    {
                        if (SystemInfor(8) != "")
                        {
                            len = Convert.ToByte(Class_MSISMBService.ByteRead(32, 2));
                            // This group maps the other way: a raw 128 is taken as code 0, the
                            // first entry of the upper segment (95000 for Vol3, 105000 for the
                            // 173/0 tables).
                            if (len == 128)
                                len = 0;
                            pos1 = vt.Vol3ToSMBVal.IndexOf((int)len);
                            if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                                m_Vol3 = vt.Vol3[pos1];
                        }
                    }
                    vol = m_Vol3;
                    break;
                case 9:
                    if (bHWAction)
                    {
                        if (SystemInfor(9) != "")
                        {
                            len = Convert.ToByte(Class_MSISMBService.ByteRead(42, 3));
                            if (len == 128)
                                len = 0;
                            pos1 = vt.Vol4ToSMBVal.IndexOf((int)len);
                            if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                                m_Vol4 = vt.Vol4[pos1];
                        }
                    }
                    vol = m_Vol4;
                    break;
                case 10:
                    if (bHWAction)
                    {
                        if (SystemInfor(10) != "")
                        {
                            len = Convert.ToByte(Class_MSISMBService.ByteRead(38, 3));
                            if (len == 128)
                                len = 0;
                            pos1 = vt.Vol5ToSMBVal.IndexOf((int)len);
                            if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                                m_Vol5 = vt.Vol5[pos1];
                        }
                    }
                    vol = m_Vol5;
                    break;
                case 11:
                    if (bHWAction)
                    {
                        if (SystemInfor(11) != "")
                        {
                            // Item 11 has no code table. The register 0x84 value from mp2940a is
                            // multiplied by 100 into table units, so 1200 becomes 120000; setVol
                            // divides by 100 when writing.
                            m_Vol6 = (long)mp2940a.getVolReg(0x84) * 100;
                            // Snapping replaces m_Vol6 with an element of Vol6 itself, so the
                            // IndexOf below always finds it.
                            m_Vol6 = vt.Vol6.OrderBy(p => GetVoltageDiscount((long)m_Vol6, p)).First();
                            pos1 = vt.Vol6.IndexOf((long)m_Vol6);
                        }
                    }
                    vol = m_Vol6;
                    break;
                case 12:
                    if (bHWAction)
                    {
                        if (SystemInfor(12) != "")
                        {
                            len = Convert.ToByte(Class_MSISMBService.ByteRead(36, 1));
                            if (len == 128)
                                len = 0;
                            pos1 = vt.Vol7ToSMBVal.IndexOf((int)len);
                            if (pos1 >= 0 && pos1 < vt.Vol7.Count())
                                m_Vol7 = vt.Vol7[pos1];
                        }
                    }
                    vol = m_Vol7;
                    break;
                case 13:
                    if (bHWAction)
                    {
                        if (SystemInfor(13) != "")
                        {
                            len = Convert.ToByte(Class_MSISMBService.ByteRead(36, 2));
                            if (len == 128)
                                len = 0;
                            pos1 = vt.Vol8ToSMBVal.IndexOf((int)len);
                            if (pos1 >= 0 && pos1 < vt.Vol8.Count())
                                m_Vol8 = vt.Vol8[pos1];
                        }
                    }
                    vol = m_Vol8;
                    break;
                case 14:
                    if (bHWAction)
                    {
                        if (SystemInfor(14) != "")
                        {
                            len = Convert.ToByte(Class_MSISMBService.ByteRead(36, 3));
                            if (len == 128)
                                len = 0;
                            pos1 = vt.Vol9ToSMBVal.IndexOf((int)len);
                            if (pos1 >= 0 && pos1 < vt.Vol9.Count())
                                m_Vol9 = vt.Vol9[pos1];
                        }
                    }
                    vol = m_Vol9;
                    break;
                case 15:
                    if (bHWAction)
                    {
                        if (SystemInfor(15) != "")
                        {
                            len = Convert.ToByte(Class_MSISMBService.ByteRead(38, 1));
                            if (len == 128)
                                len = 0;
                            pos1 = vt.Vol10ToSMBVal.IndexOf((int)len);
                            if (pos1 >= 0 && pos1 < vt.Vol10.Count())
                                m_Vol10 = vt.Vol10[pos1];
                        }
                    }
                    vol = m_Vol10;
                    break;
                case 17:
                    if (bHWAction)
                    {
                        if (SystemInfor(17) != "")
                        {
                            len = Convert.ToByte(Class_MSISMBService.ByteRead(40, 3));
                            if (len == 128)
                                len = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf((int)len);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }
                    vol = m_RefVol1;
                    break;
                // Items 18 and 19 share DDRRef2ToSMBVal/DDRRef2, which buildRefVolTable2 derives
                // from the item-11 value. The same raw code can therefore stand for a different
                // voltage after item 11 changes.
                case 18:
                    if (bHWAction)
                    {
                        if (SystemInfor(18) != "")
                        {
                            len = Convert.ToByte(Class_MSISMBService.ByteRead(40, 1));
                            // A raw 0 is taken as code 128, whose entry equals half the item-11
                            // value at the last table rebuild.
                            if (len == 0)
                                len = 128;
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)len);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                                m_RefVol2 = vt.DDRRef2[pos1];
                        }
                    }
                    vol = m_RefVol2;
                    break;
                case 19:
                    if (bHWAction)
                    {
                        if (SystemInfor(19) != "")
                        {
                            len = Convert.ToByte(Class_MSISMBService.ByteRead(40, 2));
                            if (len == 0)
                                len = 128;
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)len);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                                m_RefVol3 = vt.DDRRef2[pos1];
                        }
                    }
                    vol = m_RefVol3;
                    break;
                case 20:
                    if (bHWAction)
                    {
                        if (SystemInfor(20) != "")
                        {
                            len = Convert.ToByte(Class_MSISMBService.ByteRead(42, 1));
                            if (len == 128)
                                len = 0;
                            pos1 = vt.DDRRef4ToSMBVal.IndexOf((int)len);
                            if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                                m_RefVol4 = vt.DDRRef4[pos1];
                        }
                    }
                    vol = m_RefVol4;
                    break;
                // Same split encoding as item 6 but on register 228, with bit 6 of register 229 as
                // the 5-step. Both items live on device 224 and share register 229, and each
                // setVol branch changes only its own bit of that register.
                case 21:
                    if (bHWAction)
                    {
                        if (SystemInfor(21) != "")
                        {
                            int high = Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT);
                            int low = Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, 229);
                            // Example: high 99 with bit 6 set gives (990 + 2 * 5) * 100 = 100000.
                            int lowBit = (((low & 0x40) >> 6) + 1);
                            m_RefVol5 = (high * 10 + lowBit * 5) * 100;
                            m_RefVol5 = (m_RefVol5 == 0) ? -1 : m_RefVol5;
                            pos1 = vt.DDRRef5.IndexOf((int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)m_RefVol5, p)).First());
                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count())
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }
                    vol = m_RefVol5;
                    break;
                case 22:
                    if (bHWAction)
                    {
                        if (SystemInfor(22) != "")
                        {
                            len = Convert.ToByte(Class_MSISMBService.ByteRead(42, 2));
                            if (len == 128)
                                len = 0;
                            pos1 = vt.DDRRef6ToSMBVal.IndexOf((int)len);
                            if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                                m_RefVol6 = vt.DDRRef6[pos1];
                        }
                    }
                    vol = m_RefVol6;
                    break;
                case 23:
                    if (bHWAction)
                    {
                        if (SystemInfor(23) != "")
                        {
                            len = Convert.ToByte(Class_MSISMBService.ByteRead(38, 2));
                            if (len == 0)
                                len = 128;

                            pos1 = vt.DDRRef7ToSMBVal.IndexOf((int)len);

                            if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                                m_RefVol7 = vt.DDRRef7[pos1];
                        }
                    }
                    vol = m_RefVol7;
                    break;
                case 24:
                    if (bHWAction)
                    {
                        if (SystemInfor(24) != "")
                        {
                            len = Convert.ToByte(Class_MSISMBService.ByteRead(32, 3));
                            if (len == 128)
                                len = 0;
                            pos1 = vt.DDRRef8ToSMBVal.IndexOf((int)len);
                            if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                                m_RefVol8 = vt.DDRRef8[pos1];
                        }
                    }
                    vol = m_RefVol8;
                    break;
                case 25:
                    if (bHWAction)
                    {
                        if (SystemInfor(25) != "")
                        {
                            len = Convert.ToByte(Class_MSISMBService.ByteRead(38, 1));
                            if (len == 128)
                                len = 0;
                            pos1 = vt.DDRRef9ToSMBVal.IndexOf((int)len);
                            if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                                m_RefVol9 = vt.DDRRef9[pos1];
                        }
                    }
                    vol = m_RefVol9;
                    break;
                case 26:
                    if (bHWAction)
                    {
                        if (SystemInfor(26) != "")
                        {
                            len = Convert.ToByte(Class_MSISMBService.ByteRead(32, 3));
                            if (len == 128)
                                len = 0;
                            pos1 = vt.DDRRef10ToSMBVal.IndexOf((int)len);
                            if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                                m_RefVol10 = vt.DDRRef10[pos1];
                        }
                    }
                    vol = m_RefVol10;
                    break;
                case 27:
                    if (bHWAction)
                    {
                        if (SystemInfor(27) != "")
                        {
                            // Offset items pass getVolOffset an index that is not in item order:
                            // 27→0, 28→2, 29→1, 30→3, 31→4, 32→5. setVol uses the same mapping, so
                            // both places must change together. pos1 is -1 when the result is not
                            // a multiple of 100 between 0 and 99000.
                            m_VolOffset1 = getVolOffset(0);
                            pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                        }
                    }
                    vol = m_VolOffset1;
                    break;
                case 28:
                    if (bHWAction)
                    {
                        if (SystemInfor(28) != "")
                        {
                            m_VolOffset2 = getVolOffset(2);
                            pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                        }
                    }
                    vol = m_VolOffset2;
                    break;
                case 29:
                    if (bHWAction)
                    {
                        if (SystemInfor(29) != "")
                        {
                            m_VolOffset3 = getVolOffset(1);
                            pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                        }
                    }
                    vol = m_VolOffset3;
                    break;
                case 30:
                    if (bHWAction)
                    {
                        if (SystemInfor(30) != "")
                        {
                            m_VolOffset4 = getVolOffset(3);
                            pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                        }
                    }
                    vol = m_VolOffset4;
                    break;
                case 31:
                    if (bHWAction)
                    {
                        if (SystemInfor(31) != "")
                        {
                            m_VolOffset5 = getVolOffset(4);
                            pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                        }
                    }
                    vol = m_VolOffset5;
                    break;
                case 32:
                    if (bHWAction)
                    {
                        if (SystemInfor(32) != "")
                        {
                            m_VolOffset6 = getVolOffset(5);
                            pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                        }
                    }
                    vol = m_VolOffset6;
                    break;
                // The sensor items 42–48 cache raw readings and multiply by 100 here, so together
                // with the final division the net factor is 1/1000: a reading of 1200 returns 1.2.
                case 42:
                    if (bHWAction)
                    {
                        if (SystemInfor(42) != "")
                        {
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                        }
                    }
                    vol = m_HWVol1 * 100;
                    break;
                case 43:
                    if (bHWAction)
                    {
                        if (SystemInfor(43) != "")
                        {
                            // Retries until the reading is positive, with at most seven reads.
                            // Unlike getCPUSensorVolt, the last reading is kept even when it is
                            // zero or negative.
                            int iCount = 0;
                            do
                            {
                                // Channel 141 is doubled before caching, so m_HWVol2 and the
                                // returned value are twice the raw reading.
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                                if (iCount > 5)
                                {
                                    break;
                                }
                                iCount++;
                            } while (m_HWVol2 <= 0);
                        }
                    }
                    vol = m_HWVol2 * 100;
                    break;
                case 44:
                    if (bHWAction)
                    {
                        if (SystemInfor(44) != "")
                        {
                            int iCount = 0;
                            do
                            {
                                // Items 44 and 45 read through hw_GetMCUVINTemp with arguments 0
                                // and 1 instead of hw_GetnVolt.
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetMCUVINTemp(0);
                                if (iCount > 5)
                                {
                                    break;
                                }
                                iCount++;
                            } while (m_HWVol3 <= 0);
                        }
                    }
                    vol = m_HWVol3 * 100;
                    break;
                case 45:
                    if (bHWAction)
                    {
                        if (SystemInfor(45) != "")
                        {
                            int iCount = 0;
                            do
                            {
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetMCUVINTemp(1);
                                if (iCount > 5)
                                {
                                    break;
                                }
                                iCount++;
                            } while (m_HWVol4 <= 0);
                        }
                    }
                    vol = m_HWVol4 * 100;
                    break;
                case 46:
                    if (bHWAction)
                    {
                        if (SystemInfor(46) != "")
                        {
                            int iCount = 0;
                            do
                            {
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                                if (iCount > 5)
                                {
                                    break;
                                }
                                iCount++;
                            } while (m_HWVol5 <= 0);
                        }
                    }
                    vol = m_HWVol5 * 100;
                    break;
                case 47:
                    if (bHWAction)
                    {
                        if (SystemInfor(47) != "")
                        {
                            int iCount = 0;
                            do
                            {
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                                if (iCount > 5)
                                {
                                    break;
                                }
                                iCount++;
                            } while (m_HWVol6 <= 0);
                        }
                    }
                    vol = m_HWVol6 * 100;
                    break;
                case 48:
                    if (bHWAction)
                    {
                        if (SystemInfor(48) != "")
                        {
                            int iCount = 0;
                            do
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                                if (iCount > 5)
                                {
                                    break;
                                }
                                iCount++;
                            } while (m_HWVol7 <= 0);
                        }
                    }
                    vol = m_HWVol7 * 100;
                    break;
            }

            // Common exit that converts table units: 105000 becomes 1.05.
            float vol1 = (float)vol / 100000;

            return vol1;
        }

        /// <summary>
        /// Returns the default as a position in the item's table, not as a value, so it can be
        /// handed to setVol as pos. -1 means an unhandled Vol or a default absent from the table.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            int temp = 0;
            double def = -1;

            switch (Vol)
            {
                // Ring ratio defaults to index 0.
                case 3:
                    def = 0;
                    break;
                // Defaults to the position of the maximum non-turbo ratio in Multiplier, or -1 if
                // that ratio is absent.
                case 4:
                    int maxNonTurboRatio = 0; int minRatio = 0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref maxNonTurboRatio, ref minRatio);
                    def = vt.Multiplier.IndexOf(maxNonTurboRatio);
                    break;
                // Looks up the value read at 0xFEC00098 in GPURatio. The gate is SystemInfor(1),
                // which returns "1" unconditionally.
                case 0:
                    if (SystemInfor(1) != "")
                    {
                        temp = Class_PELRAVELCommService.readMemory(0xFEC00098u);
                        def = Convert.ToDouble(vt.GPURatio.IndexOf(temp));
                    }
                    break;
                // buildVolTable1 puts -1 first, so once Vol1 is built its element 0 is negative
                // and the default is index 0, the -1 entry. Vol1[0] throws
                // ArgumentOutOfRangeException if the table was never built.
                case 6:
                    long defV = 120000;
                    if (vt.Vol1[0] < 0)
                        defV = -1;

                    def = vt.Vol1.IndexOf(defV);// 120000
                    break;
                // Defaults in this block are codes looked up in the *ToSMBVal lists. Code 128 here
                // is index 45, value 105000. Code 0 lands on 95000 for Vol3 and DDRRef9, 105000
                // for the 173/0 tables, 250000 for DDRRef and 330000 for DDRRef10.
                case 7:
                    def = vt.Vol2ToSMBVal.IndexOf(128);
                    break;
                case 8:
                    def = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case 9:
                    def = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case 10:
                    // Looks up a value rather than a code. With Vol5's 60-entry lower segment,
                    // 130000 is index 70 (used when bNewCPU is set) and 120000 is index 60.
                    def = vt.Vol5.IndexOf((MOTHERBOARD_VARIABLE.bNewCPU == true) ? (long)130000 : (long)120000);
                    break;
                case 11:
                    // Vol6 starts at 60000, so Vol6[0] is not negative and the default resolves to
                    // 120000, index 60 in the 1000-step table.
                    long defV1 = 120000;
                    if (vt.Vol6[0] < 0)
                        defV1 = -1;

                    def = vt.Vol6.IndexOf(defV1);
                    break;
                case 12:
                    def = vt.Vol7ToSMBVal.IndexOf(0);
                    break;
                case 13:
                    def = vt.Vol8ToSMBVal.IndexOf(0);
                    break;
                case 14:
                    def = vt.Vol9ToSMBVal.IndexOf(0);
                    break;
                case 15:
                    def = vt.Vol10ToSMBVal.IndexOf(0);
                    break;
                case 17:
                    def = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                // Both VREF items default to the 60000 entry of the rebuilt DDRRef2. With item 11
                // at 120000 that is index 96, the first entry of the code-128 segment.
                case 18:
                case 19:
                    def = vt.DDRRef2.IndexOf((long)60000);// 60000
                    break;
                case 20:
                    def = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                // DDRRef5 also begins with -1, so once built its default is index 0.
                case 21:
                    long defV2 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        defV2 = -1;
                    def = vt.DDRRef5.IndexOf(defV2);
                    break;
                case 22:
                    def = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case 23:
                    def = vt.DDRRef7ToSMBVal.IndexOf(128);
                    break;
                case 24:
                    def = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                case 25:
                    def = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                case 26:
                    def = vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;
                // All six offset items default to VolOffset2's index of 0, which is 0. The offset
                // tables share one layout, so that index fits each of them.
                case 27:
                case 28:
                case 29:
                case 30:
                case 31:
                case 32:
                    def = vt.VolOffset2.IndexOf(0);
                    break;
            }

            return def;
        }
        /// <summary>
        /// Reports whether entry pos of item Vtype is at or above its upper threshold; only FSB
        /// also checks a lower bound. Unhandled Vtypes, including 25 and 26, return false. A pos
        /// outside the list throws ArgumentOutOfRangeException.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool result = false;
            switch (Vtype)
            {
                case 5:
                    // Only values strictly above 103 or below 97 warn, so 97 and 103 themselves do
                    // not.
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        result = true;
                    break;
                case 6:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        result = true;
                    break;
                case 7:
                    // Example: Vol2 reaches 121000 at code 144, index 45 + 16 = 61, so entries
                    // from index 61 upward warn.
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        result = true;
                    break;
                case 8:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        result = true;
                    break;
                case 9:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        result = true;
                    break;
                case 10:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        result = true;
                    break;
                case 11:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        result = true;
                    break;
                case 12:
                    if (vt.Vol7[pos] >= (int)VOLTAGE_THRESHOLD.Vol7_Upper)
                        result = true;
                    break;
                case 13:
                    if (vt.Vol8[pos] >= (int)VOLTAGE_THRESHOLD.Vol8_Upper)
                        result = true;
                    break;
                case 14:
                    if (vt.Vol9[pos] >= (int)VOLTAGE_THRESHOLD.Vol9_Upper)
                        result = true;
                    break;
                case 15:
                    if (vt.Vol10[pos] >= (int)VOLTAGE_THRESHOLD.Vol10_Upper)
                        result = true;
                    break;
                case 17:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        result = true;
                    break;
                case 18:
                case 19:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        result = true;
                    break;
                case 20:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        result = true;
                    break;
                case 21:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        result = true;
                    break;
                case 22:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        result = true;
                    break;
                case 23:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        result = true;
                    break;
                case 24:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        result = true;
                    break;
                // 27 and 28 are judged against VolOffset2, and 30 to 32 against VolOffset4. Their
                // thresholds of 5000 and 20000 are offset entries 50 and 200.
                case 27:
                case 28:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        result = true;
                    break;
                case 29:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        result = true;
                    break;
                case 30:
                case 31:
                case 32:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        result = true;
                    break;
            }

            return result;
        }
        /// <summary>
        /// Reports a minimum and maximum index for item Vtype. minIndex is 0 except for FSB.
        /// maxIndex is the position of the entry GetVoltageDiscount ranks first against the item's
        /// upper threshold. Unhandled Vtypes leave both ref values as passed in, and an empty table
        /// makes First throw InvalidOperationException.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case 5://FSB
                    // FSB uses exact lookups of 97 and 103, falling back to the first and the last
                    // index when either is absent.
                    minIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case 6:
                    {
                        bool bEx = true;
                        var norTemp = vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                        int voltEnd = (int)Convert.ToDouble(norTemp);
                        if (vt.Vol1.IndexOf(voltEnd) > -1)
                            maxIndex = vt.Vol1.IndexOf(voltEnd);
                        else
                            maxIndex = 0;
                        bEx = false;
                        minIndex = 0;
                    }
                    break;
                case 7:
                    {
                        bool bEx = true;
                        var norTemp = vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                        int voltEnd = (int)norTemp;
                        if (vt.Vol2.IndexOf(voltEnd) > -1)
                            maxIndex = vt.Vol2.IndexOf(voltEnd);
                        else
                            maxIndex = 0;
                        bEx = false;
                        minIndex = 0;
                    }
                    break;
                case 8:
                    {
                        bool bEx = true;
                        var norTemp = vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                        int voltEnd = (int)norTemp;
                        if (vt.Vol3.IndexOf(voltEnd) > -1)
                            maxIndex = vt.Vol3.IndexOf(voltEnd);
                        else
                            maxIndex = 0;
                        bEx = false;
                        minIndex = 0;
                    }
                    break;
                case 9:
                    {
                        bool bEx = true;
                        var norTemp = vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                        int voltEnd = (int)norTemp;
                        if (vt.Vol4.IndexOf(voltEnd) > -1)
                            maxIndex = vt.Vol4.IndexOf(voltEnd);
                        else
                            maxIndex = 0;
                        bEx = false;
                        minIndex = 0;
                    }
                    break;
                case 10:
                    {
                        bool bEx = true;
                        var norTemp = vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                        int voltEnd = (int)norTemp;
                        if (vt.Vol5.IndexOf(voltEnd) > -1)
                            maxIndex = vt.Vol5.IndexOf(voltEnd);
                        else
                            maxIndex = 0;
                        bEx = false;
                        minIndex = 0;
                    }
                    break;
                case 11:
                    {
                        bool bEx = true;
                        var norTemp = vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                        int voltEnd = (int)norTemp;
                        if (vt.Vol6.IndexOf(voltEnd) > -1)
                            maxIndex = vt.Vol6.IndexOf(voltEnd);
                        else
                            maxIndex = 0;
                        bEx = false;
                        minIndex = 0;
                    }
                    break;
                case 12:
                    {
                        bool bEx = true;
                        var norTemp = vt.Vol7.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol7_Upper, p)).First();
                        int voltEnd = (int)norTemp;
                        if (vt.Vol7.IndexOf(voltEnd) > -1)
                            maxIndex = vt.Vol7.IndexOf(voltEnd);
                        else
                            maxIndex = 0;
                        bEx = false;
                        minIndex = 0;
                    }
                    break;
                case 13:
                    {
                        bool bEx = true;
                        var norTemp = vt.Vol8.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol8_Upper, p)).First();
                        int voltEnd = (int)norTemp;
                        if (vt.Vol8.IndexOf(voltEnd) > -1)
                            maxIndex = vt.Vol8.IndexOf(voltEnd);
                        else
                            maxIndex = 0;
                        bEx = false;
                        minIndex = 0;
                    }
                    break;
                case 14:
                    {
                        bool bEx = true;
                        var norTemp = vt.Vol9.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol9_Upper, p)).First();
                        int voltEnd = (int)norTemp;
                        if (vt.Vol9.IndexOf(voltEnd) > -1)
                            maxIndex = vt.Vol9.IndexOf(voltEnd);
                        else
                            maxIndex = 0;
                        bEx = false;
                        minIndex = 0;
                    }
                    break;
                case 15:
                    {
                        bool bEx = true;
                        var norTemp = vt.Vol10.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol10_Upper, p)).First();
                        int voltEnd = (int)norTemp;
                        if (vt.Vol10.IndexOf(voltEnd) > -1)
                            maxIndex = vt.Vol10.IndexOf(voltEnd);
                        else
                            maxIndex = 0;
                        bEx = false;
                        minIndex = 0;
                    }
                    break;
                case 17:
                    {
                        bool bEx = true;
                        var norTemp = vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                        int voltEnd = (int)norTemp;
                        if (vt.DDRRef.IndexOf(voltEnd) > -1)
                            maxIndex = vt.DDRRef.IndexOf(voltEnd);
                        else
                            maxIndex = 0;
                        bEx = false;
                        minIndex = 0;
                    }
                    break;
                case 18:
                case 19:
                    {
                        bool bEx = true;
                        var norTemp = vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                        int voltEnd = (int)norTemp;
                        if (vt.DDRRef2.IndexOf(voltEnd) > -1)
                            maxIndex = vt.DDRRef2.IndexOf(voltEnd);
                        else
                            maxIndex = 0;
                        bEx = false;
                        minIndex = 0;
                    }
                    break;
                case 20:
                    {
                        bool bEx = true;
                        var norTemp = vt.DDRRef4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                        int voltEnd = (int)norTemp;
                        if (vt.DDRRef4.IndexOf(voltEnd) > -1)
                            maxIndex = vt.DDRRef4.IndexOf(voltEnd);
                        else
                            maxIndex = 0;
                        bEx = false;
                        minIndex = 0;
                    }
                    break;
                case 21:
                    {
                        bool bEx = true;
                        var norTemp = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                        int voltEnd = (int)norTemp;
                        if (vt.DDRRef5.IndexOf(voltEnd) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(voltEnd);
                        else
                            maxIndex = 0;
                        bEx = false;
                        minIndex = 0;
                    }
                    break;
                case 22:
                    {
                        bool bEx = true;
                        var norTemp = vt.DDRRef6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                        int voltEnd = (int)norTemp;
                        if (vt.DDRRef6.IndexOf(voltEnd) > -1)
                            maxIndex = vt.DDRRef6.IndexOf(voltEnd);
                        else
                            maxIndex = 0;
                        bEx = false;
                        minIndex = 0;
                    }
                    break;
                case 23:
                    {
                        bool bEx = true;
                        var norTemp = vt.DDRRef7.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                        int voltEnd = (int)norTemp;
                        if (vt.DDRRef7.IndexOf(voltEnd) > -1)
                            maxIndex = vt.DDRRef7.IndexOf(voltEnd);
                        else
                            maxIndex = 0;
                        bEx = false;
                        minIndex = 0;
                    }
                    break;
                case 24:
                    {
                        bool bEx = true;
                        var norTemp = vt.DDRRef8.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                        int voltEnd = (int)norTemp;
                        if (vt.DDRRef8.IndexOf(voltEnd) > -1)
                            maxIndex = vt.DDRRef8.IndexOf(voltEnd);
                        else
                            maxIndex = 0;
                        bEx = false;
                        minIndex = 0;
                    }
                    break;
                // Items 27 and 28 measure against VolOffset1 here, while IsWarningLevel uses
                // VolOffset2. Both tables hold 0 to 99000 in steps of 100, so the index agrees.
                // For the offset cases the fallback is the last index instead of 0.
                case 27:
                case 28:
                    {
                        bool bEx = true;
                        var norTemp = vt.VolOffset1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                        int voltEnd = (int)norTemp;
                        if (vt.VolOffset1.IndexOf(voltEnd) > -1)
                            maxIndex = vt.VolOffset1.IndexOf(voltEnd);
                        else
                            maxIndex = vt.VolOffset1.Count - 1;
                        bEx = false;
                        minIndex = 0;
                    }
                    break;
                case 29:
                    {
                        bool bEx = true;
                        var norTemp = vt.VolOffset3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                        int voltEnd = (int)norTemp;
                        if (vt.VolOffset3.IndexOf(voltEnd) > -1)
                            maxIndex = vt.VolOffset3.IndexOf(voltEnd);
                        else
                            maxIndex = vt.VolOffset3.Count - 1;
                        bEx = false;
                        minIndex = 0;
                    }
                    break;
                case 30:
                case 31:
                case 32:
                    {
                        bool bEx = true;
                        var norTemp = vt.VolOffset4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                        int voltEnd = (int)norTemp;
                        if (vt.VolOffset4.IndexOf(voltEnd) > -1)
                            maxIndex = vt.VolOffset4.IndexOf(voltEnd);
                        else
                            maxIndex = vt.VolOffset4.Count - 1;
                        bEx = false;
                        minIndex = 0;
                    }
                    break;
            }

        }
        /// <summary>
        /// Fills Vol1 with a leading -1 followed by 60000 to 215500 in steps of 500, 313 entries in
        /// all. The loop stops only when Index equals Upper exactly, so Upper must remain a whole
        /// number of 500 steps above Lower for the loop to end.
        /// </summary>
        private void buildVolTable1()
        {
            long Lower = (long)VOLTAGE_THRESHOLD.Vol1_Lower + 60000;
            long Upper = 215500;
            long Index = 0;
            int i = 0;
            vt.Vol1.Add(-1);
            do
            {
                Index = Lower + (500 * i);
                vt.Vol1.Add(Index);
                i++;
            } while (Index != Upper);
        }

        /// <summary>
        /// Builds two segments, with Vol2ToSMBVal holding each entry's code at the same index.
        /// Codes 45 down to 1 give 60000 to 104000 and codes 128 to 223 give 105000 to 200000, in
        /// steps of 1000, 141 entries. Example: code 30 gives 60000 + |(30 - 45) * 44000 / -44| =
        /// 75000.
        /// </summary>
        private void buildVolTable2()
        {
            for (int i = 45; 1 <= i; --i)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(60000 + Math.Abs((i - 45) * ((long)40000 + 4000) / -44));
            }
            // Example: code 130 gives 105000 + 2 * 95000 / 95 = 107000.
            for (int i = 128; i <= 223; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add((105000 + (Math.Abs((i - 128) * ((long)90000 + 5000) / 95))));
            }
        }

        /// <summary>
        /// Codes 163 down to 129 give 60000 to 94000 and codes 0 to 105 give 95000 to 200000, in
        /// steps of 1000, 141 entries. Code 0 sits at index 35, which getVolDefault returns.
        /// </summary>
        private void buildVolTable3()
        {
            for (int i = 163; 129 <= i; --i)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add((60000 + Math.Abs((i - 163) * ((long)30000 + 4000) / -34)));
            }
            for (int i = 0; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add((95000 + (Math.Abs(i * ((long)110000 - 5000) / 105))));
            }
        }

        /// <summary>
        /// Codes 173 down to 129 give 60000 to 104000 (45 entries) and codes 0 to 95 give 105000 to
        /// 200000 (96 entries). Vol7 to Vol10 and DDRRef4, 6 and 8 get the same layout.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 173; 129 <= i; --i)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add((60000 + Math.Abs((i - 173) * (long)(108000 - 64000) / -44)));
            }
            for (int i = 0; i <= 95; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add((105000 + (Math.Abs(i * ((long)200000 - 105000) / 95))));
            }
        }
        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000 (60 entries) and codes 0 to 80 give 120000 to
        /// 200000. Code 0 therefore stands for 120000 at index 60.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 188; 129 <= i; --i)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add((60000 + Math.Abs((i - 188) * (long)(119000 - 60000) / -59)));
            }
            for (int i = 0; i <= 80; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add((120000 + (Math.Abs(i * ((long)200000 - 120000) / 80))));
            }
        }
        /// <summary>
        /// Fills Vol6 with 60000 to 220000 in steps of 1000, 161 entries. It has no code list
        /// because item 11 is written as a value through mp2940a.
        /// </summary>
        private void buildVolTable6()
        {
            bool lockTaken = false;
            try
            {
                // Enter with lockTaken lets the finally release the monitor only if it was
                // actually acquired.
                System.Threading.Monitor.Enter(this.thisLock, ref lockTaken);
                // A second call, such as the one from buildRefVolTable2 during setVol(11), sees
                // the flag and returns without appending.
                if (!bBuildVol6)
                {
                    bBuildVol6 = true;

                    long Lower = (long)VOLTAGE_THRESHOLD.Vol6_Lower + 60000;
                    // As with Vol1, the loop ends on exact equality; 220000 is 160 steps of 1000
                    // above 60000.
                    long Upper = 220000;
                    long Index = 0;
                    int i = 0;
                    do
                    {
                        Index = Lower + (1000 * i);
                        vt.Vol6.Add(Index);
                        i++;
                    } while (Index != Upper);
                }
            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(this.thisLock);
            }
        }
        /// <summary>
        /// Same codes and values as buildVolTable4, written to the Vol7 lists.
        /// </summary>
        private void buildVolTable7()
        {
            for (int i = 173; 129 <= i; --i)
            {
                vt.Vol7ToSMBVal.Add(i);
                vt.Vol7.Add((60000 + Math.Abs((i - 173) * (long)(108000 - 64000) / -44)));
            }
            for (int i = 0; i <= 95; i++)
            {
                vt.Vol7ToSMBVal.Add(i);
                vt.Vol7.Add((105000 + (Math.Abs(i * ((long)200000 - 105000) / 95))));
            }
        }
        /// <summary>
        /// Same codes and values as buildVolTable4, written to the Vol8 lists.
        /// </summary>
        private void buildVolTable8()
        {
            for (int i = 173; 129 <= i; --i)
            {
                vt.Vol8ToSMBVal.Add(i);
                vt.Vol8.Add((60000 + Math.Abs((i - 173) * (long)(108000 - 64000) / -44)));
            }
            for (int i = 0; i <= 95; i++)
            {
                vt.Vol8ToSMBVal.Add(i);
                vt.Vol8.Add((105000 + (Math.Abs(i * (long)(200000 - 105000) / 95))));
            }
        }
        /// <summary>
        /// Same codes and values as buildVolTable4, written to the Vol9 lists.
        /// </summary>
        private void buildVolTable9()
        {
            for (int i = 173; 129 <= i; --i)
            {
                vt.Vol9ToSMBVal.Add(i);
                vt.Vol9.Add((60000 + Math.Abs((i - 173) * (long)(108000 - 64000) / -44)));
            }
            for (int i = 0; i <= 95; i++)
            {
                vt.Vol9ToSMBVal.Add(i);
                vt.Vol9.Add((105000 + (Math.Abs(i * (long)(200000 - 105000) / 95))));
            }
        }
        /// <summary>
        /// Same codes and values as buildVolTable4, written to the Vol10 lists.
        /// </summary>
        private void buildVolTable10()
        {
            for (int i = 173; 129 <= i; --i)
            {
                vt.Vol10ToSMBVal.Add(i);
                vt.Vol10.Add((60000 + Math.Abs((i - 173) * (long)(108000 - 64000) / -44)));
            }
            for (int i = 0; i <= 95; i++)
            {
                vt.Vol10ToSMBVal.Add(i);
                vt.Vol10.Add((105000 + (Math.Abs(i * (long)(200000 - 105000) / 95))));
            }
        }
        /// <summary>
        /// Pairs codes 0 to 990 with values 0 to 99000 in steps of 100, 991 entries. All six offset
        /// tables share this layout, which getVolDefault and getWarningLevel rely on.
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
                vt.VolOffset3.Add(i * (long)100);
            }
        }
        /// <summary>
        /// These multiply by a long operand; the results equal the int products in tables 1 and 2,
        /// since 990 * 100 fits in an int.
        /// </summary>
        private void buildVolOffsetTable4()
        {

            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * (long)100);
            }

        }
        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * (long)100);
            }
        }
        private void buildVolOffsetTable6()
        {

            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * (long)100);
            }

        }
        /// <summary>
        /// Fills the table for one item number. The constructor calls it concurrently for 0 to 31,
        /// so each case must touch only its own lists or take a lock as buildVolTable6 does. Items
        /// 0, 3 and 4 skip work when their list already has entries. Items for which SystemInfor
        /// returns "" keep empty lists.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case 0:
                    if(vt.GPURatio.Count == 0)
                    CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case 3:
                    if (vt.RingRatio.Count == 0)
                         CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case 4:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                // Unlike items 0, 3 and 4, item 5 has no count check before building.
                case 5:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                // SystemInfor(6) depends on sMB containing "Z3", so Vol1 is built only on such
                // boards.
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
                case 12:
                    if (SystemInfor(12) != "")
                        buildVolTable7();
                    break;
                case 13:
                    if (SystemInfor(13) != "")
                        buildVolTable8();
                    break;
                case 14:
                    if (SystemInfor(14) != "")
                        buildVolTable9();
                    break;
                case 15:
                    if (SystemInfor(15) != "")
                        buildVolTable10();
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
                // Fan threshold labels run from 100 rpm to 5000 rpm in steps of 100. Items 33, 59
                // and 60 lie outside the constructor's 0–31 range, so it does not build them.
                case 33:
                    {
                        string temp;
                        for (int i = 1; i <= 50; i++)
                        {
                            temp = (i * 100) + " rpm";
                            csFanThreshold.Add(temp);
                        }
                    }
                    break;
                // Each call appends the four entries, so calling for both 59 and 60 adds them
                // twice.
                case 59:
                case 60:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }
        /// <summary>
        /// Codes 254 down to 129 give 124000 to 249000 (126 entries) and codes 0 to 127 give 250000
        /// to 377000. Code 0, the default, sits at index 126.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 254; 129 <= i; --i)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add((124000 + (Math.Abs((i - 254) * (long)(250000 - 125000) / -125))));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add((250000 + (Math.Abs(i * (long)(377000 - 250000) / 127))));
            }
        }
        /// <summary>
        /// Builds the VREF table shared by items 18 and 19 around volStepV, half the current
        /// item-11 value. Codes highTemp down to 1 run from 12000 up to volStepV - 500, and codes
        /// 128 upward run from volStepV to 123500, in steps of 500. Both lists are cleared first so
        /// setVol(11) can rebuild them. Example with item 11 at 120000: codes 96..1 give
        /// 12000..59500 and codes 128..255 give 60000..123500.
        /// </summary>
        private void buildRefVolTable2()
        {
            int pos=0;
            // getVol(11) indexes into Vol6, so Vol6 must be filled first. buildVolTable6 checks
            // the flag under its lock, so this waits while item 11 is still filling Vol6.
            buildVolTable6();
            getVol(11, ref pos, true);

            // A pos below 0 falls back to a split value of 60000.
            long volStepV = (pos >=0 ) ? vt.Vol6[pos] / 2 : 60000;
            long volStepInDecH = 1;
            long volStepInDecL = volStepV - 500;
            long volStepInHexH = 128;
            long volStepInHexL = volStepV;

            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
                
            // highTemp is the number of 500 steps from 12000 to volStepInDecL, plus one; with
            // volStepV 60000 it is (59500 - 12000) / 500 + 1 = 96. The loop divides by 1 -
            // highTemp, which is exact while volStepV is a multiple of 500, as half of a 1000-step
            // Vol6 entry is.
            int highTemp = (int)((volStepInDecL - 12000) / 500) + 1;
            for (long Index = highTemp; volStepInDecH <= Index; --Index)
            {
                // Codes are clamped to 127 here and to 254 in the upper loop. When a clamp
                // engages, several entries share one code, and getVol's IndexOf resolves that code
                // to the first of them.
                vt.DDRRef2ToSMBVal.Add((Index > 127) ? 127 : (int)Index);
                vt.DDRRef2.Add((12000 + (Math.Abs((Index - highTemp) * (volStepInDecL - 12000) / (volStepInDecH - highTemp)))));
            }

            // high is 128 plus the number of 500 steps from volStepV to 123500; with volStepV
            // 60000 it is 255.
            int high = (int)((123500 - volStepInHexL) / 500) + (int)volStepInHexH;
            for (long Index = volStepInHexH; Index <= high; Index++)
            {
                // With high 255, Index 255 is stored as 254, so code 254 appears for both 123000
                // and 123500.
                vt.DDRRef2ToSMBVal.Add((Index > 254) ? 254 : (int)Index);
                vt.DDRRef2.Add((volStepInHexL + (Math.Abs((Index - volStepInHexH) * (123500 - volStepInHexL) / (high - volStepInHexH)))));
            }
        }
        /// <summary>
        /// Same shape as buildRefVolTable2 with the split fixed at 60000: codes 96 down to 1 give
        /// 12000 to 59500 and codes 128 to 255 give 60000 to 123500, in steps of 500, written to
        /// the DDRRef3 lists.
        /// </summary>
        private void buildRefVolTable3()
        {
            for (int i = 96; 1 <= i; --i)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add((12000 + (Math.Abs((i - 96) * (long)(60000 - 12500) / -95))));
            }
            for (int i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add((60000 + (Math.Abs((i - 128) * (long)(123500 - 60000) / 127))));
            }
        }
        /// <summary>
        /// Same layout as buildVolTable4: codes 173..129 for 60000–104000 and 0..95 for
        /// 105000–200000.
        /// </summary>
        private void buildRefVolTable4()
        {
            for (int i = 173; 129 <= i; --i)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add((60000 + Math.Abs((i - 173) * (long)(108000 - 64000) / -44)));
            }
            for (int i = 0; i <= 95; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add((105000 + (Math.Abs(i * (long)(200000 - 105000) / 95))));
            }
        }
        /// <summary>
        /// Like Vol1: a leading -1, then 60000 to 152000 in steps of 500, 186 entries. setVol(21)
        /// writes the -1 entry as all-clear.
        /// </summary>
        private void buildRefVolTable5()
        {
            long Lower = (long)VOLTAGE_THRESHOLD.RefVol5_Lower + 60000;
            long Upper = 152000;
            long Index = 0;
            int i = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                Index = Lower + (500 * i);
                vt.DDRRef5.Add(Index);
                i++;
            } while (Index != Upper);
        }
        /// <summary>
        /// Same layout as buildVolTable4, written to the DDRRef6 lists.
        /// </summary>
        private void buildRefVolTable6()
        {
            for (int i = 173; 129 <= i; --i)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add((60000 + Math.Abs((i - 173) * (long)(108000 - 64000) / -44)));
            }
            for (int i = 0; i <= 95; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add((105000 + (Math.Abs(i * (long)(200000 - 105000) / 95))));
            }
        }
        /// <summary>
        /// Same code and value layout as Vol2: codes 45 down to 1 for 60000–104000 and codes
        /// 128–223 for 105000–200000.
        /// </summary>
        private void buildRefVolTable7()
        {
            for (int i = 45; 1 <= i; --i)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add((60000 + Math.Abs((i - 45) * (long)(110000 - 66000) / -44)));
            }
            for (int i = 128; i <= 223; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add((105000 + (Math.Abs((i - 128) * (long)(200000 - 105000) / 95))));
            }
        }
        /// <summary>
        /// Same layout as buildVolTable4, written to the DDRRef8 lists.
        /// </summary>
        private void buildRefVolTable8()
        {
            for (int i = 173; 129 <= i; --i)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add((60000 + Math.Abs((i - 173) * (long)(108000 - 64000) / -44)));
            }
            for (int i = 0; i <= 95; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add((105000 + (Math.Abs(i * (long)(200000 - 105000) / 95))));
            }
        }
        /// <summary>
        /// Same layout as Vol3: codes 163..129 for 60000–94000 and 0..105 for 95000–200000.
        /// </summary>
        private void buildRefVolTable9()
        {
            for (int i = 163; 129 <= i; --i)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add((60000 + Math.Abs((i - 163) * (long)(94000 - 60000) / -34)));
            }
            for (int i = 0; i <= 105; i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add((95000 + (Math.Abs(i * (long)(200000 - 95000) / 105))));
            }
        }
        /// <summary>
        /// Codes 138 down to 129 give 320000 to 329000 and codes 0 to 80 give 330000 to 410000, so
        /// code 0 sits at index 10.
        /// </summary>
        private void buildRefVolTable10()
        {
            for (int i = 138; 129 <= i; --i)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add((320000 + Math.Abs((i - 138) * (long)(329000 - 320000) / -9)));
            }
            for (int i = 0; i <= 80; i++)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add((330000 + (Math.Abs(i * (long)(410000 - 330000 )/ 80))));
            }

        }

        /// <summary>
        /// Writes table position pos of item Vol to hardware; pos must be a valid index into the
        /// item's list, or the list indexer throws. Most items write the code stored at pos in the
        /// matching *ToSMBVal list to their enum pair. Items 6 and 21 encode the value into two
        /// registers, item 11 goes through mp2940a, and the offsets go through setVolOffset.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            int len;
            bool isMinus;
            switch (Vol)
            {
                // Passes the ratio at pos, not the index.
                case 3:
                    if (SystemInfor(3) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case 6:
                    if (SystemInfor(6) != "")
                    {
                        // The -1 entry at index 0 takes the else branch and clears the settings.
                        // Any other entry is encoded as the inverse of getVol's reading.
                        len = (int)vt.Vol1[pos];
                        int lowBit, addr225Bit, addr226Bit;

                        if (len > 0)
                        {
                            // Example for 116000: minus 500 is 115500, / 100 is 1155, which is
                            // odd, so 5 is taken off to leave 1150, bit 7 of register 229 is set
                            // and 115 goes to register 227; getVol reads back (1150 + 2 * 5) * 100
                            // = 116000. For 115500 the count 1150 is even, bit 7 is cleared and
                            // the same 115 is written.
                            len -= 500;
                            len = len / 100;
                            isMinus = ((len % 2) == 1);

                            // Register 229 is read first so that only bit 7 changes; bit 6 of the
                            // same register belongs to item 21.
                            lowBit = Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 229);
                            const byte lowMask = 0x80;

                            if (isMinus)
                            {
                                len = len - 5;
                                lowBit |= lowMask;
                            }
                            else
                                lowBit &= ~lowMask;

                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 227, len / 10);
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 229, lowBit);

                            // Read-modify-write of register 235: the top three bits are kept and
                            // the low five are set to 2.
                            addr225Bit = Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 235);
                            addr225Bit &= 0xe0;
                            addr225Bit |= 0x02;
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 235, addr225Bit);

                            // Sets bit 6 of register 236 and keeps the rest. The else branch
                            // undoes both steps, clearing the low five bits of 235 and bit 6 of
                            // 236.
                            addr226Bit = Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 236);
                            addr226Bit |= 0x40;
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 236, addr226Bit);

                        }
                        else
                        {
                            // fix use min voltage but register is still using
                            lowBit = Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 229);
                            // Clears only bit 7, leaving item 21's bit 6 as it was.
                            lowBit &= 0x7f;

                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 227, 0);
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 229, lowBit);

                            addr225Bit = Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 235);
                            addr225Bit &= 0xe0;
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 235, addr225Bit);

                            addr226Bit = Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 236);
                            addr226Bit &= 0xbf;
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 236, addr226Bit);
                        }
                        // Written in both branches, so later getVol(6) calls read the registers
                        // instead of the BIOS value.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case 7:
                    // Mirrors getVol's rule for this item, where a raw 0 is read as 128.
                    if (SystemInfor(7) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, (vt.Vol2ToSMBVal[pos] == 0) ? 128 : vt.Vol2ToSMBVal[pos]);
                    break;
                case 8:
                    // getVol reads a raw 128 as 0 for these items, and this write turns a stored
                    // 128 into 0 in the same way.
                    if (SystemInfor(8) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, (vt.Vol3ToSMBVal[pos] == 128) ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;
                case 9:
                    if (SystemInfor(9) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, (vt.Vol4ToSMBVal[pos] == 128) ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;
                case 10:
                    if (SystemInfor(10) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, (vt.Vol5ToSMBVal[pos] == 128) ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;
                case 11:
                    if (SystemInfor(11) != "")
                    {
                        // upi setting
                        int temp = 0;
                        // Before item 11 changes, the current raw codes of items 18 and 19 are
                        // read and turned into voltages using the table built for the old item-11
                        // value. If a code is not found, m_RefVol2 or m_RefVol3 keeps its earlier
                        // cached value.
                        temp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, 1));
                        int tempPos = vt.DDRRef2ToSMBVal.IndexOf(temp);
                        if (tempPos >= 0 && tempPos < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[tempPos];
                        int temp2 = 0;
                        temp2 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, 2));
                        tempPos = vt.DDRRef2ToSMBVal.IndexOf(temp2);
                        if (tempPos >= 0 && tempPos < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[tempPos];
                        // oldPos becomes the current Vol6 index as read from hardware.
                        int oldPos = 0;
                        getVol(11, ref oldPos, true);

                        // Moves toward pos by at most five entries (5000 table units) per write:
                        // from 60 to 72 the writes are 65, 70, 72. When pos equals oldPos, this
                        // branch writes once.
                        if (pos >= oldPos)
                        {
                            do
                            {
                                oldPos = (pos > oldPos + (int)5) ? oldPos + 5 : pos;
                                // Vol6 holds the register value times 100, so dividing by 100
                                // restores the register scale; 120000 is written as 1200.
                                mp2940a.setVolReg(0x84, (int)vt.Vol6[oldPos] / 100);
                            } while (pos != oldPos);

                        }
                        else if (pos < oldPos)
                        {
                            // Same stepping downward: from 60 to 50 the writes are 55 and 50.
                            do
                            {
                                oldPos = (pos < oldPos - (int)5) ? oldPos - 5 : pos;
                                mp2940a.setVolReg(0x84, (int)vt.Vol6[oldPos] / 100);
                            } while (pos != oldPos);
                        }
                        // Rebuilds the VREF table for the new item-11 value. It reads item 11
                        // again through getVol, so it has to come after the writes above.
                        buildRefVolTable2();
                        // A raw 0 is read by getVol as code 128, half the new item-11 value, so
                        // nothing is re-applied. Otherwise the old voltage is looked up in the
                        // rebuilt table and written again, which relies on m_RefVol2 or m_RefVol3
                        // still being an entry of the new DDRRef2.
                        if (temp != 0)
                        {
                            tempPos = vt.DDRRef2.IndexOf(m_RefVol2);
                            setVol(18, tempPos);
                        }
                        if (temp2 != 0)
                        {
                            tempPos = vt.DDRRef2.IndexOf(m_RefVol3);
                            setVol(19, tempPos);
                        }
                    }
                    break;
                case 12:
                    if (SystemInfor(12) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL7_PORT, (vt.Vol7ToSMBVal[pos] == 128) ? 0 : vt.Vol7ToSMBVal[pos]);
                    break;
                case 13:
                    if (SystemInfor(13) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL8_PORT, (vt.Vol8ToSMBVal[pos] == 128) ? 0 : vt.Vol8ToSMBVal[pos]);
                    break;
                case 14:
                    if (SystemInfor(14) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL9_PORT, (vt.Vol9ToSMBVal[pos] == 128) ? 0 : vt.Vol9ToSMBVal[pos]);
                    break;
                case 15:
                    if (SystemInfor(15) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL10_PORT, (vt.Vol10ToSMBVal[pos] == 128) ? 0 : vt.Vol10ToSMBVal[pos]);
                    break;
                case 17:
                    // Items 17 to 19 set this GPIO output before their SystemInfor check, so it is
                    // written even when the item is reported unavailable.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(17) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, (vt.DDRRefToSMBVal[pos] == 128) ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case 18:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(18) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, (vt.DDRRef2ToSMBVal[pos] == 128) ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 19:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(19) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, (vt.DDRRef2ToSMBVal[pos] == 128) ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 20:
                    if (SystemInfor(20) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, (vt.DDRRef4ToSMBVal[pos] == 128) ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                case 21:
                    if (SystemInfor(21) != "")
                    {
                        // Same encoding as item 6, using register 228 and bit 6 of register 229.
                        // Example: 100000 minus 500 is 99500, / 100 is 995, which is odd, so 990
                        // is used, bit 6 is set and 99 is written.
                        len = (int)vt.DDRRef5[pos];
                        int lowBit;
                        if (len > 0)
                        {
                            len -= 500;
                            len = len / 100;
                            isMinus = ((len % 2) == 1);
                            lowBit = Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, 229);
                            const byte lowMask = 0x40;

                            if (isMinus)
                            {
                                len = len - 5;
                                lowBit |= lowMask;
                            }
                            else
                                lowBit &= ~lowMask;
                            int value = len / 10;
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, 228, value);
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, 229, lowBit);
                        }
                        else
                        {
                            // The -1 entry clears bit 6 and writes 0 to register 228; unlike item
                            // 6, no other registers are touched.
                            lowBit = Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, 229);
                            lowBit &= 0xbf;
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, 228, 0);
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, 229, lowBit);
                        }
                    }
                    break;
                case 22:
                    if (SystemInfor(22) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, (vt.DDRRef6ToSMBVal[pos] == 128) ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case 23:
                    if (SystemInfor(23) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, (vt.DDRRef7ToSMBVal[pos] == 128) ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case 24:
                    if (SystemInfor(24) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, (vt.DDRRef8ToSMBVal[pos] == 128) ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case 25:
                    if (SystemInfor(25) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, (vt.DDRRef9ToSMBVal[pos] == 128) ? 0 : vt.DDRRef9ToSMBVal[pos]);
                    break;
                case 26:
                    if (SystemInfor(26) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, (vt.DDRRef10ToSMBVal[pos] == 128) ? 0 : vt.DDRRef10ToSMBVal[pos]);
                    break;
                // The indexes passed to setVolOffset follow the same 27→0, 28→2, 29→1 order as
                // getVol.
                case 27:
                    if (SystemInfor(27) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case 28:
                    if (SystemInfor(28) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case 29:
                    if (SystemInfor(29) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case 30:
                    if (SystemInfor(30) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case 31:
                    if (SystemInfor(31) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case 32:
                    if (SystemInfor(32) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Returns a label or flag for an item number, with "" marking the item as unavailable.
        /// buildTable, getVol and setVol treat a non-empty result as permission to build, read or
        /// write that item. Numbers without a case, and cases with an empty body such as 9, 15, 21,
        /// 22, 24 and 26 to 32, return "".
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string vol = "";
            byte lowTemp;
            switch (info)
            {
                case 100:
                    vol = "Intel";
                    break;
                case 101:
                    vol = this.sMB;
                    break;
                case 102:
                    vol = "Intel";
                    break;
                case 103:
                    vol = this.sMB;
                    break;
                case 104:
                    vol = "Nuvoton";
                    break;
                case 105:
                    vol = GetSuperIO();
                    break;
                // Whenever CPU.LockMailBox() returns true, the ring ratio is reported as
                // unavailable, which also turns off item 3 in getVol, setVol and buildTable's
                // gate-free path only through its Count check.
                case 3:
                    vol = this.CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;
                case 4:
                    vol = "CPU Ratio";
                    break;
                case 1:
                    vol = "1";
                    break;
                case 2:
                    vol = "1";
                    break;
                case 5:
                    // Items 5, 6 and 77 depend on sMB containing "Z3"; on other boards they return
                    // "".
                    vol = sMB.Contains("Z3") ? "Base Clock (MHz)" : "";
                    break;
                case 36:
                    vol = "1";
                    break;
                case 39:
                    vol = "1";
                    break;
                case 6:
                    vol = sMB.Contains("Z3") ? "CPU Core voltage" : "";
                    break;
                case 7:
                    vol = "SA voltage";
                    break;
                case 8:
                    vol = "IO voltage";
                    break;
                case 9:
                    break;
                case 10:
                    vol = "PLL OC voltage";
                    break;
                case 11:
                    vol = "DRAM voltage";
                    break;
                case 12:
                    vol = "VCCA PLL1 voltage";
                    break;
                case 13:
                    vol = "VCCA OC voltage";
                    break;
                case 14:
                    vol = "VCCA PLL2 voltage";
                    break;
                case 15:
                    break;
                case 16:
                    vol = "DDR VREF";
                    break;
                case 17:
                    vol = "DRAM VPP voltage";
                    break;
                case 18:
                    vol = "DRAM CH__A VREF (V)";
                    break;
                case 19:
                    vol = "DRAM CH__B VREF (V)";
                    break;
                case 20:
                    vol = "ST PLL voltage";
                    break;
                case 21:
                    break;
                case 22:
                    break;
                case 23:
                    vol = "PCH voltage";
                    break;
                case 24:
                    break;
                case 25:
                    vol = "DMI voltage";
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
                    break;
                case 43:
                    vol = "DRAM voltage";
                    break;
                case 44:
                    vol = "CPU IO voltage";
                    break;
                case 45:
                    vol = "CPU SA voltage";
                    break;
                case 46:
                    vol = "PCH voltage";
                    break;
                case 47:
                    break;
                case 48:
                    break;
                case 33:
                    break;
                case 59:
                    vol = "CPU fan 1";
                    break;
                case 60:
                    vol = "PUMP fan 1";
                    break;
                case 61:
                    vol = "SYS fan 1";
                    break;
                case 62:
                    vol = "SYS fan 2";
                    break;
                case 63:
                    vol = "SYS fan 3";
                    break;
                case 64:
                    vol = "SYS fan 4";
                    break;
                case 65:
                    vol = "SYS fan 5";
                    break;
                case 70:
                    vol = "1";
                    break;
                case 76:
                    vol = "1";
                    break;
                case 77:
                    vol = sMB.Contains("Z3") ? "1" : "";
                    break;
                case 79:
                    vol = "";
                    break;
                case 81:
                    vol = "CPU";
                    break;
                case 93:
                    vol = "CPU socket";
                    break;
                case 82:
                    vol = "System";
                    break;
                case 83:
                    vol = "MOS";
                    break;
                case 84:
                    break;
                case 85:
                    break;
                case 86:
                    break;
                case 96:
                    vol = "Killer";
                    break;
                case 97:
                    break;
                case 99:
                    vol = "Realtek";
                    break;
                case 109:
                    break;
                case 111:
                    // Item 111 is "1" only when bit 7 of get_NewBios's value is set.
                    // Convert.ToByte throws OverflowException for a value outside 0–255.
                    lowTemp = System.Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    vol = ((lowTemp >> 7) == 1) ? "1" : "";
                    break;
                case 110:
                    // Masks bit 6 and shifts it down, so the result is "1" only when that bit is
                    // set.
                    lowTemp = System.Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    lowTemp &= 0x40;
                    vol = ((lowTemp >> 6) == 1) ? "1" : "";
                    break;
            }
            return vol;
        }
        /// <summary>
        /// Returns display names for items, most taken from the WPF application's resources.
        /// FindResource throws when a key is missing, and Application.Current must be set. Its
        /// cases do not match SystemInfor's: items 9, 21 and 26 have a name here but are
        /// unavailable there, so a name alone does not mean the item can be read or written.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string vol = "";
            switch (info)
            {
                // Applies the same LockMailBox and sMB checks as SystemInfor for items 3 and 6, so
                // both methods hide those items together.
                case 3:
                    vol = this.CPU.LockMailBox() ? "" : (string)System.Windows.Application.Current.FindResource("m_Ringratio");
                    break;
                case 6:
                    vol = sMB.Contains("Z3") ? (string)System.Windows.Application.Current.FindResource("m_CPUCore_V") : "";
                    break;
                case 7:
                    vol = (string)System.Windows.Application.Current.FindResource("m_SA_V");
                    break;
                case 8:
                    vol = (string)System.Windows.Application.Current.FindResource("m_IO_V");
                    break;
                case 9:
                    vol = (string)System.Windows.Application.Current.FindResource("m_PLL_V");
                    break;
                case 10:
                    vol = (string)System.Windows.Application.Current.FindResource("m_PLLOC_V");
                    break;
                case 11:
                    vol = (string)System.Windows.Application.Current.FindResource("m_DRAM_V");
                    break;
                case 12:
                    vol = "VCCA PLL1 voltage";
                    break;
                case 13:
                    vol = "VCCA OC voltage";
                    break;
                case 14:
                    vol = "VCCA PLL2 voltage";
                    break;
                case 15:
                    break;
                case 16:
                    vol = "DDR VREF";
                    break;
                case 17:
                    vol = (string)System.Windows.Application.Current.FindResource("m_DRAMVPP_V");
                    break;
                case 18:
                    vol = (string)System.Windows.Application.Current.FindResource("m_DRAM_A_VREF_V");
                    break;
                case 19:
                    vol = (string)System.Windows.Application.Current.FindResource("m_DRAM_B_VREF_V");
                    break;
                case 20:
                    vol = (string)System.Windows.Application.Current.FindResource("m_STPLL_V");
                    break;
                case 21:
                    vol = sMB.Contains("Z3") ? (string)System.Windows.Application.Current.FindResource("m_GT_V") : "";
                    break;
                case 22:
                    break;
                case 23:
                    vol = (string)System.Windows.Application.Current.FindResource("m_PCH_V");
                    break;
                case 24:
                    break;
                case 25:
                    vol = (string)System.Windows.Application.Current.FindResource("m_DMI_V");
                    break;
                case 26:
                    vol = (string)System.Windows.Application.Current.FindResource("m_Clock_V");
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
                    break;
                case 43:
                    vol = (string)System.Windows.Application.Current.FindResource("m_DRAM_V");
                    break;
                case 44:
                    vol = (string)System.Windows.Application.Current.FindResource("m_IO_V");
                    break;
                case 45:
                    vol = (string)System.Windows.Application.Current.FindResource("m_SA_V");
                    break;
                case 46:
                    vol = (string)System.Windows.Application.Current.FindResource("m_PCH_V");
                    break;
                case 47:
                    break;
                case 48:
                    break;
                case 59:
                    vol = "CPU fan 1";
                    break;
                case 60:
                    vol = "PUMP fan 1";
                    break;
                case 61:
                    vol = "SYS fan 1";
                    break;
                case 62:
                    vol = "SYS fan 2";
                    break;
                case 63:
                    vol = "SYS fan 3";
                    break;
                case 64:
                    vol = "SYS fan 4";
                    break;
                case 65:
                    vol = "SYS fan 5";
                    break;
                case 81:
                    vol = "CPU core";
                    break;
                case 93:
                    vol = "CPU socket";
                    break;
                case 82:
                    vol = (string)System.Windows.Application.Current.FindResource("m_SYS");
                    break;
                case 83:
                    vol = "MOS";
                    break;
                case 84:
                    break;
                case 85:
                    break;
                case 86:
                    break;
            }
            return vol;
        }
    }

}
