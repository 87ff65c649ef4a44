/*
 * Holds the board-specific value lists and hardware access for one Mainboard subclass. Each
 * numbered item gets a list of scaled values and, for register-driven items, a parallel list of
 * raw codes at matching positions. The constructor fills the lists in parallel through buildTable.
 * getVol reads hardware, BIOS data or the INI file and, for most items, returns the matching list
 * position through pos1, while setVol applies the entry at a given position. getVolDefault and the
 * warning methods work on positions in the same lists. SystemInfor acts as a feature switch: an
 * empty string makes most builders, reads and writes skip that item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using CommandCenter.Class;

namespace CommandCenter.MB.H310
{
    /// <summary>
    /// Items are addressed by the same integer in every method here (6 is the vt.Vol1 list, 11 the
    /// vt.Vol6 list, 27 to 32 the six offset lists, 42 to 48 direct monitor readings), so a new
    /// item needs matching cases in buildTable, getVol, setVol, getVolDefault, both warning methods
    /// and SystemInfor.
    /// </summary>
    class MS7C15_1 : Mainboard
    {
        #region VARIABLE

        /// <summary>
        /// Pairs a slave value with a port value for each VOL and REFVOL entry, and adds three
        /// further device values. C# lets members share a value, so VOL2_SLV, VOL3_SLV and
        /// REFVOL8_SLV are one and the same enum value, and ToString or Enum.GetName cannot tell
        /// such members apart.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,

            VOL1_SLV = 0x80, VOL1_PORT = 0,

            VOL2_SLV = 0x20, VOL2_PORT = 1,

            VOL3_SLV = 0x20, VOL3_PORT = 2,

            VOL4_SLV = 0x2A, VOL4_PORT = 2,

            VOL5_SLV = 0x26, VOL5_PORT = 3,

            VOL6_SLV = 0x26, VOL6_PORT = 1,

            REFVOL1_SLV = 0x28, REFVOL1_PORT = 3,

            REFVOL2_SLV = 0x28, REFVOL2_PORT = 1,

            REFVOL3_SLV = 0x28, REFVOL3_PORT = 2,

            REFVOL4_SLV = 0x2A, REFVOL4_PORT = 1,

            REFVOL5_SLV = 0x80, REFVOL5_PORT = 1,

            REFVOL6_SLV = 0x2A, REFVOL6_PORT = 3,

            REFVOL7_SLV = 0x26, REFVOL7_PORT = 2,

            REFVOL8_SLV = 0x20, REFVOL8_PORT = 3,

            REFVOL9_SLV = 0x2A, REFVOL9_PORT = 3,

            REFVOL10_SLV = 0x26, REFVOL10_PORT = 1,

            HW_MONITOR2 = 0x5C,

            HW_MONITOR3 = 0x5A,


        };

        /// <summary>
        /// Limits use the same scale as the lists, where 100000 becomes 1 after getVol's final
        /// division, so Vol1_Upper 136000 matches the vt.Vol1 entry that getVol reports as 1.36.
        /// Only the FSB pair bounds from below; the voltage and offset checks in this class compare
        /// against Upper alone.
        /// </summary>
        enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// Compared directly with vt.FSB entries: IsWarningLevel flags anything above 103 or
            /// below 97, and getWarningLevel looks up the positions of exactly 97 and 103.
            /// </summary>
            FSB_Upper = 103, FSB_Lower = 97,

            Vol1_Upper = 136000, Vol1_Lower = 000000,
            Vol2_Upper = 121000, Vol2_Lower = 000000,
            Vol3_Upper = 116000, Vol3_Lower = 000000,
            Vol4_Upper = 131000, Vol4_Lower = 000000,
            Vol5_Upper = 131000, Vol5_Lower = 000000,
            Vol6_Upper = 146000, Vol6_Lower = 000000,

            RefVol_Upper = 281000, RefVol_Lower = 000000,
            /// <summary>
            /// The leading zero in 081000 does not make it octal, since C# has no octal literals;
            /// it is 81000, the value IsWarningLevel tests vt.DDRRef2 against for items 18 and 19.
            /// </summary>
            RefVol2_Upper = 081000, RefVol2_Lower = 000000,
            RefVol3_Upper = 081000, RefVol3_Lower = 000000,
            RefVol4_Upper = 131000, RefVol4_Lower = 000000,
            RefVol5_Upper = 136000, RefVol5_Lower = 000000,
            RefVol6_Upper = 131000, RefVol6_Lower = 000000,
            RefVol7_Upper = 121000, RefVol7_Lower = 000000,
            RefVol8_Upper = 131000, RefVol8_Lower = 000000,
            RefVol9_Upper = 116000, RefVol9_Lower = 000000,
            RefVol10_Upper = 350000, RefVol10_Lower = 000000,

            /// <summary>
            /// Offset lists hold i * 100 for i from 0 to 990, so 5000 sits at position 50, 10000 at
            /// position 100 and 20000 at position 200.
            /// </summary>
            VolOffset1_Upper = 5000, VolOffset1_Lower = 0,
            VolOffset2_Upper = 5000, VolOffset2_Lower = 0,
            VolOffset3_Upper = 10000, VolOffset3_Lower = 0,
            VolOffset4_Upper = 20000, VolOffset4_Lower = 0,
            VolOffset5_Upper = 20000, VolOffset5_Lower = 0,
            VolOffset6_Upper = 20000, VolOffset6_Lower = 0
        };
        #endregion

        #region CONSTRUCTOR


        #endregion

        #region GET_FUNCTION

        
        /// <summary>
        /// Opens the INI file that stores the "VOL" flags, then builds the lists for items 0 to 31
        /// before assigning the remaining fields.
        /// </summary>
        public MS7C15_1()
        {
            // The relative part has no leading backslash, so strWindir has to end with one for the
            // file to land inside that folder.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");
            // Parallel.For treats 32 as exclusive, so indexes 0 to 31 are built, each on any
            // thread and in no set order. Builders for different items fill different lists, but
            // one that reads another list, as buildRefVolTable2 reads vt.Vol6 through getVol(11),
            // cannot count on that list being ready.
            Parallel.For(0, 32, (i => {
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", (SYSTEMINFOR)i), false);
                buildTable(i);
            }));

            // Parallel.For returns only after every index has finished, so these assignments
            // follow the completed table build.
            nSystemp = 0x92;

            nSysFan1 = 0xC0; nSysFan1_Bank = 1; nSysFan1_Speed = 1;

            nDefaultSysFan_1 = 0x0;

            nDefaultSysFanSpeed_1 = 0x3F;
        }

        /// <summary>
        /// Returns item Vol's current value divided by 100000 and passes its list position out
        /// through pos1. With bHWAction false nothing is read: pos1 stays 0 and the result comes
        /// from the m_ field kept by the last hardware read, so callers that want fresh data pass
        /// true.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            pos1 = 0;
            float Result = 0;
            byte SMBReadValue = 0;
            List<string> CMDResult = new List<string>();
            string tmp = "";
            bool bIsChk = false;
            // Item numbers without a case leave Result at 0, which the final division keeps at 0.
            switch (Vol)
            {
                // The ratio comes from the INI "Ring" key when it is set, or else from the BIOS
                // "Ring Ratio" entry, with -1 for a failed BIOS lookup; what this case returns is
                // that ratio's position in vt.RingRatio.
                case 3: //FSB Temporary Use Ring to replace.
                    {
                        // SystemInfor(3) is empty while CPU.LockMailBox() is true, and then pos1
                        // and the result both stay 0.
                        if (bHWAction)
                            if (SystemInfor(3) != "")
                            {
                                tmp = read_INI.IniReadValue("VOL", "Ring");
                                if (string.IsNullOrWhiteSpace(tmp))
                                {
                                    tmp = Class_MSIBIOSDataService.GetBIOS(ref CMDResult, "Ring Ratio", ref bIsChk);
                                    if (bIsChk == true)
                                    {
                                        try
                                        {
                                            Result = (float)Class_LogMessage.StringToInt(tmp);
                                        }
                                        catch (Exception)
                                        {
                                            // A value StringToInt cannot handle becomes -1, which
                                            // is then looked up in vt.RingRatio like any other
                                            // ratio.
                                            Result = -1;
                                        }
                                    }
                                    else Result = -1;


                                }
                                else Result = Convert.ToInt16(tmp);
                                
                                // Only the BIOS branch sits inside a try, so a non-numeric INI
                                // value makes the Convert.ToInt16 just above throw out of getVol.
                                // IndexOf gives -1 when the ratio is not in vt.RingRatio.
                                pos1 = vt.RingRatio.IndexOf(Result);
                            }
                        // Result now holds the list position rather than the ratio.
                        Result = pos1;
                        break;
                    }
                case 6:
                    {
                        if (bHWAction)
                            if (SystemInfor(6) != "")
                            {
                                // Once setVol has stored the "CPU" flag as "on", the BIOS is
                                // skipped and getVCoreOffset supplies the value; otherwise the
                                // BIOS "CPU Core Voltage" setting is tried first.
                                if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                                {
                                    tmp = Class_MSIBIOSDataService.GetBIOS(ref CMDResult, "CPU Core Voltage", ref bIsChk);
                                    if (!bIsChk)
                                        tmp = Class_MSIBIOSDataService.GetBIOSC(ref CMDResult, "CPU Core Voltage ", "Overclocking", ref bIsChk);
                                    if (bIsChk)
                                    {
                                        try
                                        {
                                            int CPUCore_VoltTemp = (int)Class_LogMessage.StringToInt(tmp);
                                            // A positive BIOS number is scaled by 100, so 1200
                                            // becomes 120000; zero or a negative number falls back
                                            // to getVCoreOffset, as does a parse exception.
                                            m_Vol1 = CPUCore_VoltTemp > 0 ? CPUCore_VoltTemp * 100 : getVCoreOffset();
                                        }
                                        catch (Exception)
                                        {
                                            m_Vol1 = getVCoreOffset();
                                        }
                                    }
                                    else m_Vol1 = getVCoreOffset();
                                }else m_Vol1 = getVCoreOffset();
                                // Snaps m_Vol1 to the vt.Vol1 entry with the lowest
                                // GetVoltageDiscount against it. First throws
                                // InvalidOperationException on an empty list, so item 6's list
                                // must already be built. When 120000 ranks first, pos1 is 121,
                                // because vt.Vol1 starts with -1 and then runs from 60000 in steps
                                // of 500.
                                pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                                // The entry was taken from the list itself, so IndexOf finds it,
                                // and m_Vol1 becomes the exact table value.
                                if (pos1 >= 0 && pos1 < vt.Vol1.Count) m_Vol1 = vt.Vol1[pos1];
                                
                            }
                        Result = m_Vol1;
                        break;
                    }
                case 7:
                    {
                        if (bHWAction)
                            if (SystemInfor(7) != "")
                            {
                                // Reads register 32 through pv3203, scales it by 100 to the list
                                // scale and snaps it to the vt.Vol2 entry with the lowest
                                // GetVoltageDiscount; setVol case 7 divides by 100 on the way
                                // back.
                                m_Vol2 = pv3203.getVolReg(32) * 100;
                                m_Vol2 = vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First();
                                pos1 = vt.Vol2.IndexOf(m_Vol2);
                            }
                        Result = m_Vol2;
                        break;
                    }
                case 8:
                    {
                        if (bHWAction)
                            if (SystemInfor(8) != "")
                            {
                                // Reads one byte with ByteRead(32, 2). A raw 0x80 is taken as 0
                                // because the vt.Vol3 codes run 163 down to 129 and then 0 to 105,
                                // so 0x80 (128) has no entry while code 0 maps to 95000. setVol
                                // makes the matching 0x80-to-0 change before writing.
                                SMBReadValue = Convert.ToByte(Class_MSISMBService.ByteRead(32, 2));
                                if (SMBReadValue == 0x80) SMBReadValue = 0;
                                // A code missing from vt.Vol3ToSMBVal gives -1, which fails the
                                // range check and leaves m_Vol3 at its previous reading.
                                pos1 = vt.Vol3ToSMBVal.IndexOf(SMBReadValue);
                                if (pos1 >= 0 && pos1 < vt.Vol3.Count()) m_Vol3 = vt.Vol3[pos1];
                            }
                        Result = m_Vol3;
                        break;
                    }
                case 9:
                    {
                        if (bHWAction)
                            if (SystemInfor(9) != "")
                            {
                                // Same scheme on ByteRead(42, 2) with vt.Vol4: codes 168 down to
                                // 129 give 60000 to 99000, and codes 0 to 100 give 100000 to
                                // 200000.
                                SMBReadValue = Convert.ToByte(Class_MSISMBService.ByteRead(42, 2));
                                if (SMBReadValue == 0x80) SMBReadValue = 0;
                                
                                pos1 = vt.Vol4ToSMBVal.IndexOf(SMBReadValue);
                                if (pos1 >= 0 && pos1 < vt.Vol4.Count()) m_Vol4 = vt.Vol4[pos1];
                            }
                        Result = m_Vol4;
                        break;
                    }
                case 10:
                    {
                        if (bHWAction)
                            if (SystemInfor(10) != "")
                            {
                                // ByteRead(38, 3) against vt.Vol5, whose codes 188 to 129 cover
                                // 60000 to 119000 and codes 0 to 30 cover 120000 to 150000.
                                SMBReadValue = Convert.ToByte(Class_MSISMBService.ByteRead(38, 3));
                                if (SMBReadValue == 0x80) SMBReadValue = 0;
                                
                                pos1 = vt.Vol5ToSMBVal.IndexOf(SMBReadValue);

                                if (pos1 >= 0 && pos1 < vt.Vol5.Count()) m_Vol5 = vt.Vol5[pos1];
                            }
                        Result = m_Vol5;
                        break;
                    }
                case 11:
                    {
                        if (bHWAction)
                            if (SystemInfor(11) != "")
                            {
                                // ByteRead(38, 1) against vt.Vol6: code 0 is position 60 (120000)
                                // and code 5 is position 65 (125000). buildRefVolTable2 and setVol
                                // case 11 both rely on this read to find the current position.
                                SMBReadValue = Convert.ToByte(Class_MSISMBService.ByteRead(38, 1));
                                if (SMBReadValue == 0x80) SMBReadValue = 0;

                                pos1 = vt.Vol6ToSMBVal.IndexOf(SMBReadValue);
                                                                
                                if (pos1 >= 0 && pos1 < vt.Vol6.Count()) m_Vol6 = vt.Vol6[pos1];
                            }

                        Result = m_Vol6;
                        break;
                    }
                case 17:
                    {
                        if (bHWAction)
                            if (SystemInfor(17) != "")
                            {
                                // ByteRead(40, 3) against vt.DDRRef, whose codes 254 to 129 give
                                // 124000 to 249000 and codes 0 to 127 give 250000 to 377000.
                                SMBReadValue = Convert.ToByte(Class_MSISMBService.ByteRead(40, 3));
                                if (SMBReadValue == 0x80) SMBReadValue = 0;
                                pos1 = vt.DDRRefToSMBVal.IndexOf(SMBReadValue);

                                if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol1 = vt.DDRRef[pos1];
                            }
                        Result = m_RefVol1;
                        break;
                    }
                case 18:
                    {
                        if (bHWAction)
                            if (SystemInfor(18) != "")
                            {
                                SMBReadValue = Convert.ToByte(Class_MSISMBService.ByteRead(40, 1));
                                // Here the mapping runs the other way: a raw 0 is stored as code
                                // 0x80, because vt.DDRRef2 uses 0x80 (128) for its middle entry
                                // and has no code 0. setVol turns 0x80 back into 0 before writing.
                                if (SMBReadValue == 0) SMBReadValue = 0x80;
                                pos1 = vt.DDRRef2ToSMBVal.IndexOf(SMBReadValue);

                                if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol2 = vt.DDRRef2[pos1];
                            }

                        Result = m_RefVol2;
                        break;
                    }
                case 19:
                    {

                        if (bHWAction)
                            if (SystemInfor(19) != "")
                            {
                                SMBReadValue = Convert.ToByte(Class_MSISMBService.ByteRead(40, 2));
                                if (SMBReadValue == 0) SMBReadValue = 0x80;
                                pos1 = vt.DDRRef2ToSMBVal.IndexOf(SMBReadValue);

                                if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol3 = vt.DDRRef2[pos1];
                            }

                        Result = m_RefVol3;
                        break;
                    }
                case 20:
                    {

                        if (bHWAction)

                            if (SystemInfor(20) != "")
                            {
                                // ByteRead(42, 1) against vt.DDRRef4, laid out like vt.Vol4: codes
                                // 168 to 129 for 60000 to 99000, codes 0 to 100 for 100000 to
                                // 200000.
                                SMBReadValue = Convert.ToByte(Class_MSISMBService.ByteRead(42, 1));
                                if (SMBReadValue == 0x80) SMBReadValue = 0;
                                
                                pos1 = vt.DDRRef4ToSMBVal.IndexOf(SMBReadValue);

                                if (pos1 >= 0 && pos1 < vt.DDRRef4.Count()) m_RefVol4 = vt.DDRRef4[pos1];
                            }
                        Result = m_RefVol4;
                        break;
                    }
                case 21:
                    {
                        
                        if (bHWAction)
                            if (SystemInfor(21) != "")
                            {
                                // Follows item 6 with the "GPU" INI flag and the BIOS "CPU GT
                                // Voltage" entry. getGTOffset supplies the value once setVol case
                                // 21 has set the flag, or when both BIOS lookups fail, give zero
                                // or below, or throw.
                                if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                                {
                                    tmp = Class_MSIBIOSDataService.GetBIOS(ref CMDResult, "CPU GT Voltage", ref bIsChk);
                                    if (!bIsChk)
                                        tmp = Class_MSIBIOSDataService.GetBIOSC(ref CMDResult, "CPU GT Voltage ", "Overclocking", ref bIsChk, "false");
                                    if (bIsChk)
                                    {
                                        try
                                        {
                                            int GT_Volt = (int)Class_LogMessage.StringToInt(tmp);
                                            m_RefVol5 = GT_Volt > 0 ? GT_Volt * 100 : getGTOffset();
                                        }
                                        catch (Exception)
                                        {
                                            m_RefVol5 = getGTOffset();

                                        }
                                    }
                                    else m_RefVol5 = getGTOffset();

                                }
                                else m_RefVol5 = getGTOffset();
                                // Snapped as in item 6. vt.DDRRef5 has the same -1, then 60000 to
                                // 152000 layout as vt.Vol1, so 100000 lands at position 81 when it
                                // ranks first.
                                pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                                if (pos1 >= 0 && pos1 < vt.DDRRef5.Count()) m_RefVol5 = vt.DDRRef5[pos1];
                            }
                        Result = m_RefVol5;
                        break;
                    }
                case 22:
                    {
                        if (bHWAction)
                            if (SystemInfor(22) != "")
                            {
                                // ByteRead(42, 3) against vt.DDRRef6, which has the same
                                // 168-to-129 and 0-to-100 layout as vt.Vol4.
                                SMBReadValue = Convert.ToByte(Class_MSISMBService.ByteRead(42, 3));
                                if (SMBReadValue == 0x80) SMBReadValue = 0;
      
                                pos1 = vt.DDRRef6ToSMBVal.IndexOf(SMBReadValue);
                                if (pos1 >= 0 && pos1 < vt.DDRRef6.Count()) m_RefVol6 = vt.DDRRef6[pos1];
                            }
                        Result = m_RefVol6;
                        break;
                    }
                case 23:
                    {
                        if (bHWAction)
                            if (SystemInfor(23) != "")
                            {

                                SMBReadValue = Convert.ToByte(Class_MSISMBService.ByteRead(38, 2));
                                // Like item 18, a raw 0 becomes 0x80: vt.DDRRef7 codes run 40 down
                                // to 1 (60000 to 99000) and 128 to 228 (100000 to 200000), so code
                                // 0x80 is 100000.
                                if (SMBReadValue == 0x00) SMBReadValue = 0x80;

                                pos1 = vt.DDRRef7ToSMBVal.IndexOf(SMBReadValue);

                                if (pos1 >= 0 && pos1 < vt.DDRRef7.Count()) m_RefVol7 = vt.DDRRef7[pos1];
                            }

                        Result = m_RefVol7;
                        break;

                    }
                case 24:
                    {
                        if (bHWAction)
                            if (SystemInfor(24) != "")
                            {
                                // ByteRead(32, 3) against vt.DDRRef8, which follows the vt.Vol4
                                // layout.
                                SMBReadValue = Convert.ToByte(Class_MSISMBService.ByteRead(32, 3));
                                if (SMBReadValue == 0x80) SMBReadValue = 0;
                                
                                pos1 = vt.DDRRef8ToSMBVal.IndexOf(SMBReadValue);

                                if (pos1 >= 0 && pos1 < vt.DDRRef8.Count()) m_RefVol8 = vt.DDRRef8[pos1];
                            }

                        Result = m_RefVol8;
                        break;

                    }
                case 25:
                    {
                        if (bHWAction)
                            if (SystemInfor(25) != "")
                            {
                                // vt.DDRRef9 shares vt.Vol3's layout: codes 163 to 129 for 60000
                                // to 94000, codes 0 to 105 for 95000 to 200000.
                                SMBReadValue = Convert.ToByte(Class_MSISMBService.ByteRead(42, 3));
                                if (SMBReadValue == 0x80) SMBReadValue = 0;

                                pos1 = vt.DDRRef9ToSMBVal.IndexOf(SMBReadValue);

                                if (pos1 >= 0 && pos1 < vt.DDRRef9.Count()) m_RefVol9 = vt.DDRRef9[pos1];
                            }

                        Result = m_RefVol9;
                        break;

                    }
                case 26:
                    {
                        if (bHWAction)
                            if (SystemInfor(26) != "")
                            {
                                // vt.DDRRef10 codes 138 to 129 give 320000 to 329000, and codes 0
                                // to 80 give 330000 to 410000.
                                SMBReadValue = Convert.ToByte(Class_MSISMBService.ByteRead(38, 1));
                                if (SMBReadValue == 0x80) SMBReadValue = 0;

                                pos1 = vt.DDRRef10ToSMBVal.IndexOf(SMBReadValue);

                                if (pos1 >= 0 && pos1 < vt.DDRRef10.Count()) m_RefVol10 = vt.DDRRef10[pos1];
                            }

                        Result = m_RefVol10;
                        break;
                    }
                case 27:
                    {
                        if (bHWAction)
                            if (SystemInfor(27) != "")
                            {
                                // Offsets come from getVolOffset by slot. Items 27 to 32 use slots
                                // 0, 2, 1, 3, 4 and 5, the same order setVol passes to
                                // setVolOffset, so both must change together. pos1 is -1 when the
                                // offset is not a multiple of 100 between 0 and 99000.
                                m_VolOffset1 = getVolOffset(0);
                                pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                            }

                        Result = m_VolOffset1;
                        break;
                    }
                case 28:
                    {

                        if (bHWAction)
                            if (SystemInfor(28) != "")
                            {
                                m_VolOffset2 = getVolOffset(2);
                                pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                            }
                        Result = m_VolOffset2;
                        break;
                    }
                case 29:
                    {
                        if (bHWAction)

                            if (SystemInfor(29) != "")
                            {
                                m_VolOffset3 = getVolOffset(1);
                                pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                            }

                        Result = m_VolOffset3;
                        break;
                    }
                case 30:
                    {
                        if (bHWAction)
                            if (SystemInfor(30) != "")
                            {
                                m_VolOffset4 = getVolOffset(3);
                                pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                            }
                        Result = m_VolOffset4;
                        break;
                    }
                case 31:
                    {

                        if (bHWAction)

                            if (SystemInfor(31) != "")
                            {
                                m_VolOffset5 = getVolOffset(4);
                                pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                            }

                        Result = m_VolOffset5;
                        break;
                    }
                case 32:
                    {

                        if (bHWAction)

                            if (SystemInfor(32) != "")
                            {
                                m_VolOffset6 = getVolOffset(5);
                                pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                            }

                        Result = m_VolOffset6;
                        break;
                    }
                case 42:
                    {
                        if (bHWAction)
                            if (SystemInfor(42) != "")
                            {
                                // Items 42 to 48 have no list: the value from hw_GetnVolt is
                                // stored as it is, and pos1 stays 0.
                                m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                            }
                        Result = m_HWVol1 * 100;
                        break;
                    }
                case 43:
                    {
                        if (bHWAction)
                            if (SystemInfor(43) != "")
                            {
                                // Reads up to seven times, indexes 0 to 6, and stops at the first
                                // positive value; after the seventh read the last value is kept
                                // even if it is zero or negative.
                                for (int i = 0; ; i++)
                                {
                                    // This item doubles each reading before it is tested and
                                    // stored.
                                    m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                                    if (i > 5) break;
                                    else if (m_HWVol2 > 0) break;
                                }

                            }
                        // Multiplying by 100 here and dividing by 100000 at the end nets a
                        // division by 1000, so a stored 1200 returns as 1.2.
                        Result = m_HWVol2 * 100;
                        break;
                    }
                case 44:
                    {
                        if (bHWAction)
                            if (SystemInfor(44) != "")
                            {
                                for (int i = 0; ; i++)
                                {
                                    m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                                    if (i > 5) break;
                                    else if (m_HWVol3 > 0) break;
                                }
                                 
                            }
                        Result = m_HWVol3 * 100;
                        
                        break;
                    }
                case 45:
                    {
                        if (bHWAction)
                            if (SystemInfor(45) != "")
                            {
                                for (int i = 0; ; i++)
                                {
                                    m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                                    if (i > 5) break;
                                    else if (m_HWVol4 > 0) break;
                                }

                            }
                        Result = m_HWVol4 * 100;

                        break;
                    }
                case 46:
                    {
                        if (bHWAction)
                            if (SystemInfor(46) != "")
                            {
                                for (int i = 0; ; i++)
                                {
                                    m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                                    if (i > 5) break;
                                    else if (m_HWVol5 > 0) break;
                                }

                            }
                        Result = m_HWVol5 * 100;

                        break;
                    }
                case 47:
                    {
                        if (bHWAction)
                            if (SystemInfor(47) != "")
                            {
                                for (int i = 0; ; i++) 
                                {
                                    m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                                    if (i > 5) break;
                                    else if (m_HWVol6 > 0) break;
                                }

                            }
                        Result = m_HWVol6 * 100;

                        break;
                    }
                case 48:
                    {

                        if (bHWAction)
                            if (SystemInfor(48) != "")
                            {
                                for (int i = 0; ; i++)
                                {
                                    m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                                    if (i > 5) break;
                                    else if (m_HWVol7 > 0) break;
                                }

                            }
                        Result = m_HWVol7 * 100;

                        break;
                    }
            }
            // Every case ends here, so a value stored as 120000 comes back as 1.2 and an offset of
            // 5000 comes back as 0.05.
            Result = Result /= 100000;

            return Result;
        }
        /// <summary>
        /// Returns the default list position for item Vol, or -1 for items it does not handle; only
        /// item 0 touches hardware.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double Result = -1;
            switch (Vol)
            {
                case 3:
                    Result = 0;
                    break;
                case 4://RATIO
                    {
                        int cpuMinRatio = 0;
                        int cpuMaxRatio = 0;
                        Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref cpuMaxRatio, ref cpuMinRatio);
                        // Position of the maximum non-turbo ratio in vt.Multiplier, or -1 when it
                        // is absent.
                        Result = vt.Multiplier.IndexOf(cpuMaxRatio);
                        break;
                    }
                case 0:
                    // Item 0 checks SystemInfor(1), which is fixed at "1" here. It then reads a
                    // value with readMemory at a fixed address and returns that value's
                    // vt.GPURatio position.
                    if (SystemInfor(1) != "")
                    {
                        int i = 0;
                        i = Class_PELRAVELCommService.readMemory(0xFED15998);
                        Result = Convert.ToDouble(vt.GPURatio.IndexOf(i));
                    }
                    break;
                case 6:
                    long CPU_Volt = 120000;
                    // When vt.Vol1 begins with the -1 entry that buildVolTable1 adds, the default
                    // is that entry, position 0; a list without it gives 120000's position
                    // instead.
                    if (vt.Vol1[0] < 0) CPU_Volt = -1;
                    Result = vt.Vol1.IndexOf(CPU_Volt);

                    break;
                case 7:
                    long CPU_SA2_Default = 105000;
                    // vt.Vol2 has no -1 entry, so the default is 105000 at position 45 (60000 plus
                    // 45 steps of 1000).
                    if (vt.Vol2[0] < 0) CPU_SA2_Default = -1;
                    Result = vt.Vol2.IndexOf(CPU_SA2_Default);
                    break;
                case 8:
                    // Code 0 follows the 35 codes 163 to 129, so it sits at position 35, which is
                    // 95000.
                    Result = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case 9:
                    // Code 0 is position 40 in vt.Vol4, value 100000.
                    Result = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case 10:
                    // Code 0 follows the 60 codes 188 to 129 in both vt.Vol5 and vt.Vol6, so both
                    // defaults are position 60 (120000).
                    Result = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case 11:
                    Result = vt.Vol6ToSMBVal.IndexOf(0);
                    break;
                case 17:
                    // Position 126, after codes 254 to 129, value 250000.
                    Result = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 18:
                case 19:
                    // Both items look for code 0x80 in vt.DDRRef2; with a 120000 DRAM reading in
                    // buildRefVolTable2 that is position 96, value 60000.
                    Result = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case 20:
                    Result = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case 21:
                    long DDRRef_V = 100000;
                    if (vt.DDRRef5[0] < 0) DDRRef_V = -1;
                    // Same -1 rule as item 6, applied to vt.DDRRef5.
                    Result = vt.DDRRef5.IndexOf(DDRRef_V);
                    break;

                case 22:
                    Result = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case 23:
                    // Code 0x80 is position 40 of vt.DDRRef7, value 100000.
                    Result = vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;
                case 24:
                    Result = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                case 25:
                    Result = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                case 26:
                    Result = vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;
                case 27:
                case 28:
                case 29:
                case 30:
                case 31:
                case 32:
                    // All six offset items take the position of 0 in vt.VolOffset2, which is
                    // position 0 because every offset list starts 0, 100, 200.
                    Result = vt.VolOffset2.IndexOf(0);
                    break;
                default:
                    break;
            }
            return Result;
        }
        /// <summary>
        /// True when the entry at pos for item Vtype reaches its Upper threshold; for FSB it is
        /// true for anything outside 97 to 103. Items without a case, such as 25 and 26, return
        /// false. pos must be a valid index into the chosen list.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool chk = false;
            switch (Vtype)
            {

                case 5:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        chk = true;
                    break;
                case 6:
                    // vt.Vol1 reaches 136000 at position 153, so positions 153 through 185, the
                    // last entry, warn.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper ) chk = true;
                    break;
                case 7:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper) chk = true;
                    break;
                case 8:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper) chk = true;
                    break;
                case 9:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper) chk = true;
                    break;
                case 10:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper) chk = true;
                    break;
                case 11:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper) chk = true;
                    break;
                case 17:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper) chk = true;
                    break;
                case 18:
                case 19:
                    // Items 18 and 19 both test vt.DDRRef2 against 81000; with the 120000 DRAM
                    // example that is position 96 + (81000 - 60000) / 500 = 138.
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper) chk = true;
                    break;
                case 20:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper) chk = true;
                    break;
                case 21:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper) chk = true;
                    break;
                case 22:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper) chk = true;
                    break;
                case 23:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper) chk = true;
                    break;
                case 24:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper) chk = true;
                    break;
                case 27:
                case 28:
                    // Offsets warn from position 50 (5000) for items 27 and 28, from position 100
                    // (10000) for item 29 and from position 200 (20000) for items 30 to 32.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper) chk = true;
                    break;
                case 29:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper) chk = true;
                    break;
                case 30:
                case 31:
                case 32:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper) chk = true;
                    break;
            }
            return chk;
        }
        /// <summary>
        /// Gives the allowed position range for item Vtype. For voltages minIndex is set to 0, and
        /// maxIndex is the position of the entry with the lowest GetVoltageDiscount against the
        /// Upper threshold. The ref parameters keep their incoming values for items without a case.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string tmp;
            Int32 PosIndex;
            Int32 PosIndex2;
            Int32 PosIndex3;
            Int32 PosIndex4;
            Int32 PosIndex5;
            Int32 PosIndex6;
            Int32 PosIndex7;
            Int32 PosIndex8;
            Int32 PosIndex9;
            Int32 PosIndex10;
            Int32 PosIndex11;
            Int32 PosIndex12;
            Int32 PosIndex13;
            Int32 PosIndex14;
            Int32 PosIndex15;

            switch (Vtype)
            {

                case 5: //FSB
                    // Positions of exactly 97 and 103 in vt.FSB; if either is missing, the range
                    // falls back to the first or the last position.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count() - 1;
                    break;
                case 6:

                    tmp = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    PosIndex = (int)Convert.ToDouble(tmp);

                    // IndexOf looks for an entry just taken from the list, so the else branch is
                    // reached only if the int cast changed its value.
                    if (vt.Vol1.IndexOf(PosIndex) > -1) maxIndex = vt.Vol1.IndexOf(PosIndex); else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 7:
                    PosIndex2 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();

                    if (vt.Vol2.IndexOf(PosIndex2) > -1) maxIndex = vt.Vol2.IndexOf(PosIndex2); else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 8:
                    PosIndex3 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();

                    if (vt.Vol3.IndexOf(PosIndex3) > -1) maxIndex = vt.Vol3.IndexOf(PosIndex3); else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 9:

                    PosIndex4 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();

                    if (vt.Vol4.IndexOf(PosIndex4) > -1) maxIndex = vt.Vol4.IndexOf(PosIndex4); else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 10:
                    PosIndex5 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();

                    if (vt.Vol5.IndexOf(PosIndex5) > -1) maxIndex = vt.Vol5.IndexOf(PosIndex5); else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 11:

                    PosIndex6 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();

                    if (vt.Vol6.IndexOf(PosIndex6) > -1) maxIndex = vt.Vol6.IndexOf(PosIndex6); else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 17:

                    PosIndex7 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();

                    if (vt.DDRRef.IndexOf(PosIndex7) > -1) maxIndex = vt.DDRRef.IndexOf(PosIndex7); else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 18:
                case 19:
                    PosIndex8 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();

                    if (vt.DDRRef2.IndexOf(PosIndex8) > -1) maxIndex = vt.DDRRef2.IndexOf(PosIndex8); else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 20:
                    PosIndex9 = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();

                    if (vt.DDRRef4.IndexOf(PosIndex9) > -1) maxIndex = vt.DDRRef4.IndexOf(PosIndex9); else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 21:

                    PosIndex10 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();

                    if (vt.DDRRef5.IndexOf(PosIndex10) > -1) maxIndex = vt.DDRRef5.IndexOf(PosIndex10); else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 22:

                    PosIndex11 = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    if (vt.DDRRef6.IndexOf(PosIndex11) > -1) maxIndex = vt.DDRRef6.IndexOf(PosIndex11); else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 23:
                    PosIndex12 = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();

                    if (vt.DDRRef7.IndexOf(PosIndex12) > -1) maxIndex = vt.DDRRef7.IndexOf(PosIndex12); else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 24:
                    PosIndex13 = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();

                    if (vt.DDRRef8.IndexOf(PosIndex13) > -1) maxIndex = vt.DDRRef8.IndexOf(PosIndex13); else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 27:
                case 28:

                    // Items 27 and 28 use vt.VolOffset1 and its 5000 limit, which lands on
                    // position 50 when 5000 itself ranks first.
                    PosIndex14 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();

                    // For offset items a missing entry widens the range to the last position
                    // instead of narrowing it to 0.
                    if (vt.VolOffset1.IndexOf(PosIndex14) > -1) maxIndex = vt.VolOffset1.IndexOf(PosIndex14); else maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case 29:

                    PosIndex15 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();

                    if (vt.VolOffset3.IndexOf(PosIndex15) > -1) maxIndex = vt.VolOffset3.IndexOf(PosIndex15); else maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case 30:
                case 31:
                case 32:
                    PosIndex15 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();

                    if (vt.VolOffset4.IndexOf(PosIndex15) > -1) maxIndex = vt.VolOffset4.IndexOf(PosIndex15); else maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;


            }
        }


        #endregion

        #region BUILD_TABLE

        /// <summary>
        /// Builds vt.Vol1 as -1 followed by 60000 to 152000 in steps of 500, 186 entries in all. It
        /// has no code list, because item 6 is written through setVol1 rather than as a byte code.
        /// </summary>
        private void buildVolTable1() //CPU Core...0x80
        {
            Int64 i = 60000;
            Int64 upper = 152000;
            Int64 VoltageValue = 0;
            int j = 0;
            vt.Vol1.Add(-1);
            do
            {
                // The do-while stops only on exact equality, so upper minus the start must be a
                // multiple of the step, or the loop never ends.
                VoltageValue = i + 500 * j;
                vt.Vol1.Add(VoltageValue);
                j++;
            } while (VoltageValue != upper);
        }

        /// <summary>
        /// vt.Vol2 holds 60000 to 200000 in steps of 1000, 141 entries, with no leading -1.
        /// </summary>
        private void buildVolTable2() //CPU SA
        {
            Int64 i;
            Int64 upper;

            i = 60000;
            upper = 200000;
            Int64 VoltageValue = 0;
            int j = 0;

            do
            {
                VoltageValue = i + 1000 * j;
                vt.Vol2.Add(VoltageValue);
                j++;
            } while (VoltageValue != upper);
        }

        /// <summary>
        /// Builds vt.Vol3 with its parallel codes: codes 163 (0xA3) down to 129 give 60000 up to
        /// 94000, then codes 0 to 105 give 95000 to 200000, in steps of 1000 and 141 entries in
        /// all.
        /// </summary>
        private void buildVolTable3() //CPU SA0
        {
            int i = 0xA3;
            for (; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                // Integer math: for code 150, (150 - 163) * 34000 / (129 - 163) = -13 * 34000 /
                // -34 = 13000, so the entry is 73000; Math.Abs keeps the step positive whichever
                // way the span runs.
                vt.Vol3.Add(60000 + Math.Abs((i - 0xA3) * (94000 - 60000) / (129 - 0xA3)));
            }

            
            i = 0;
            for (; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                // Code 40 gives 95000 + 40 * 105000 / 105 = 135000.
                vt.Vol3.Add(95000 + Math.Abs(i * (200000 - 95000) / (105)));
            }
        }

        /// <summary>
        /// Same shape as vt.Vol3 with the split at 168 (0xA8): 40 codes for 60000 to 99000, then
        /// codes 0 to 100 for 100000 to 200000.
        /// </summary>
        private void buildVolTable4() //System Agent voltage offset mode
        {
            int i = 0xA8;
            for (; i >= 129; i-- )
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + Math.Abs((i - 0xA8) * (99000 - 60000) / (129 - 0xA8)));
            }


            i = 0;
            for (; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + Math.Abs(i * (200000 - 100000) / (100)));
            }
        }
        /// <summary>
        /// Codes 188 (0xBC) down to 129 give 60000 to 119000, then codes 0 to 30 give 120000 to
        /// 150000, 91 entries.
        /// </summary>
        private void buildVolTable5() //1.8
        {
            int i = 0xBC;
            for (; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + Math.Abs((i - 0xBC) * (119000 - 60000) / (129 - 0xBC)));
            }


            i = 0;
            for (; i <= 30; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + Math.Abs(i * (150000 - 120000) / (30 )));
            }
        }

        /// <summary>
        /// Same low part as vt.Vol5, but codes 0 to 100 run up to 220000, so vt.Vol6 has 161
        /// entries and code 0 sits at position 60.
        /// </summary>
        private void buildVolTable6() //1.35
        {
            int i = 0xBC;
            for (; i >= 129; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(60000 + Math.Abs((i - 0xBC) * (119000 - 60000) / (129 - 0xBC)));
            }


            i = 0;
            for (; i <= 100; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(120000 + Math.Abs(i * (220000 - 120000) / (100)));
            }
        }



        /// <summary>
        /// Each offset builder pairs code i with value i * 100 for i from 0 to 990, 991 entries;
        /// the six builders differ only in which vt lists they fill.
        /// </summary>
        private void buildVolOffsetTable1() //volt1 offset
        {
            for (int i = 0; i <= 990; i++) 
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100);
            }
        }

        private void buildVolOffsetTable2() //volt2 offset
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100);
            }
        }

        private void buildVolOffsetTable3() //volt3 offset
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100);
            }
        }

        private void buildVolOffsetTable4() //volt4 offset
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100);
            }
        }

        private void buildVolOffsetTable5() //volt5 offset
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100);
            }
        }

        private void buildVolOffsetTable6() //volt6 offset
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
            }
        }




        /// <summary>
        /// Fills the lists for one item number. The voltage builders run only when SystemInfor
        /// reports the item. None of the builders except buildRefVolTable2 clears its lists first,
        /// so a second call appends duplicates.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch(Vol)
            {
                case 0://GPURatio
                    // Ratio lists from CPU are built only while still empty, so repeat calls leave
                    // them alone.
                    if (vt.GPURatio.Count() == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case 3: //vol0
                    if (vt.RingRatio.Count() == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case 4: //CPU Ratio
                    if (vt.Multiplier.Count() == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case 5:
                    // No emptiness check here, so BuildFSBTable runs on every call for item 5.
                    CPU.BuildFSBTable(ref vt.FSB);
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
                    {
                        // Adds 50 labels to csFanThreshold, from "100 rpm" to "5000 rpm".
                        for (int i = 1 ; i <= 50; i++)
                        {
                            string SpeedThreshold = String.Concat(i * 100, " rpm");
                            csFanThreshold.Add(SpeedThreshold);
                        }
                    }

                    break;
                case 59:
                case 60:
                    // Items 59 and 60 share the same four percentage labels, and each call appends
                    // them to csFanCtl again.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }
        /// <summary>
        /// vt.DDRRef: codes 254 (0xFE) down to 129 map to 124000 up to 249000, and codes 0 to 127
        /// map to 250000 up to 377000, 254 entries in steps of 1000.
        /// </summary>
        private void buildRefVolTable() //DRAM voltage
        {
            int i = 0xFE;
            for (; i >= 129; i-- )
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs((i - 0xFE) * (249000 - 124000) / (129 - 0xFE)));
            }

            
            i = 0;
            for (; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs(i * (377000 - 250000) / (127 )));
            }
        }

        /// <summary>
        /// Builds vt.DDRRef2 around the present DRAM setting. Middle code 128 is half the current
        /// vt.Vol6 value, lower codes step down 500 at a time to 12000, and codes above 128 step up
        /// to 123500. It reads hardware through getVol(11), so vt.Vol6 must already exist and
        /// ByteRead(38, 1) must succeed.
        /// </summary>
        private void buildRefVolTable2()
        {
            int iDram = 0;
            // Also refreshes m_Vol6 as a side effect when the read code is in the list.
            getVol(11, ref iDram, true);
            // An unknown DRAM code gives iDram -1 and a fixed base of 0x00EA60 (60000). Example: a
            // reading at position 60 of vt.Vol6 is 120000, so val is 60000.
            long val = iDram >= 0 ? vt.Vol6[iDram] / 2 : 0x00EA60;
            long startLow = 1;
            long endLow = val - 0x1F4;
            long startMiddleIndex = 128;
            long startMiddle = val;
            // Clearing first makes a rebuild replace the list, which matters because the contents
            // follow the DRAM reading.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            // With val 60000: endLow = 59500 and startIndex = (59500 - 12000) / 500 + 1 = 96, so
            // codes 96 down to 1 give 12000 up to 59500 in steps of 500.
            int startIndex = (int)((endLow - 0x2EE0) / 0x1F4) + 1;
            int i = startIndex;
            for (; i >= startLow; i--)
            {
                // Codes are capped at 127 here and at 254 in the middle loop. A larger val can
                // push startIndex past 127, which repeats code 127, and IndexOf then finds only
                // the first of the repeats.
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                vt.DDRRef2.Add(0x2EE0 + Math.Abs((i - startIndex) * (endLow - 0x2EE0) / (startLow - startIndex)));
            }

            // With val 60000: (123500 - 60000) / 500 + 128 = 255, so codes 128 to 255 give 60000
            // to 123500, with the last one capped to code 254.
            int startMiddleIndexPos = (int)((123500 - startMiddle) / 500) + (int)startMiddleIndex;
            i = (int)startMiddleIndex;
            for (; i <= startMiddleIndexPos; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef2.Add(startMiddle + Math.Abs((i - startMiddleIndex) * (123500 - startMiddle) / (startMiddleIndexPos - startMiddleIndex)));
            }
        }

        /// <summary>
        /// Fills vt.DDRRef3 with a fixed form of the vt.DDRRef2 layout around 60000: codes 96 down
        /// to 1 give 12000 to 59500, and codes 128 to 255 give 60000 to 123500, in steps of 500.
        /// </summary>
        private void buildRefVolTable3() //MISC voltage(Vddq)
        {
            int i = 0x60;
            for (; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs((i - 0x60) * (59500 - 12000) / (1 - 0x60)));
            }


            i = 128;
            for (; i <= 0xFF; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs((i - 128) * (123500 - 60000) / (255 - 128)));
            }
        }

        /// <summary>
        /// vt.DDRRef4 copies the vt.Vol4 layout, 141 entries from 60000 to 200000.
        /// </summary>
        private void buildRefVolTable4() //VDD2 voltage(Vddq)
        {
            int i = 0xA8;
            for (; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + Math.Abs((i - 0xA8) * (99000 - 60000) / (129 - 0xA8)));
            }


            i = 0;
            for (; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + Math.Abs(i * (200000 - 100000) / (100)));
            }
        }

        /// <summary>
        /// vt.DDRRef5 copies vt.Vol1: -1, then 60000 to 152000 in steps of 500. It has no code
        /// list, because item 21 is written through setGTVol.
        /// </summary>
        private void buildRefVolTable5() //VCCIO_E / LPG voltage
        {
            Int64 i = 60000;
            Int64 upper = 152000;
            Int64 VoltageValue = 0;
            int j = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                VoltageValue = i + 500 * j;
                vt.DDRRef5.Add(VoltageValue);
                j++;
            } while (VoltageValue != upper);
        }

        /// <summary>
        /// vt.DDRRef6 follows the vt.Vol4 layout as well.
        /// </summary>
        private void buildRefVolTable6() //VDDQ_CH_A / VCCANA_EDRAM voltage
        {
            int i = 0xA8;
            for (; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + Math.Abs((i - 0xA8) * (99000 - 60000) / (129 - 0xA8)));
            }


            i = 0;
            for (; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + Math.Abs(i * (200000 - 100000) / (100)));
            }
        }

        /// <summary>
        /// vt.DDRRef7: codes 40 down to 1 give 60000 to 99000, then codes 128 to 228 give 100000 to
        /// 200000, 141 entries with code 0x80 at position 40.
        /// </summary>
        private void buildRefVolTable7() //VDDQ_CH_B voltage
        {
            int i = 0x28;
            for (; i >= 1; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(60000 + Math.Abs((i - 0x28) * (99000 - 60000) / (1 - 0x28)));
            }


            i = 128;

            for (; i <= 228; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                // The divisor 128 - 228 is negative, and Math.Abs makes the quotient positive:
                // code 130 gives |2 * 100000 / -100| = 2000, so the entry is 102000.
                vt.DDRRef7.Add(100000 + Math.Abs((i - 128) * (200000 - 100000) / (128 - 228)));
            }
        }

        /// <summary>
        /// vt.DDRRef8 follows the vt.Vol4 layout.
        /// </summary>
        private void buildRefVolTable8() //VDD2_CH_B voltage
        {
            int i = 0xA8;
            for (; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + Math.Abs((i - 0xA8) * (99000 - 60000) / (129 - 0xA8)));
            }


            i = 0;
            for (; i <= 100; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(100000 + Math.Abs(i * (200000 - 100000) / (100)));
            }
        }

        /// <summary>
        /// vt.DDRRef9 follows the vt.Vol3 layout: codes 163 to 129, then codes 0 to 105.
        /// </summary>
        private void buildRefVolTable9() //VDDQ_CPU voltage
        {
            int i = 0xA3;
            for (; i >= 129; i--)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(60000 + Math.Abs((i - 0xA3) * (94000 - 60000) / (129 - 0xA3)));
            }


            i = 0;
            for (; i <= 105; i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(95000 + Math.Abs(i * (200000 - 95000) / (105)));
            }
        }

        /// <summary>
        /// vt.DDRRef10: codes 138 (0x8A) down to 129 give 320000 to 329000, then codes 0 to 80 give
        /// 330000 to 410000, 91 entries.
        /// </summary>
        private void buildRefVolTable10() //VCCPLL_OC voltage
        {
            int i = 0x8A;
            for (; i >= 129; i--)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(320000 + Math.Abs((i - 0x8A) * (329000 - 320000) / (129 - 0x8A)));
            }


            i = 0;
            for (; i <= 80; i++)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(330000 + Math.Abs(i * (410000 - 330000) / (80)));
            }
        }
        #endregion

        #region SET_FUNCTION

        /// <summary>
        /// Applies list position pos for item Vol. Register items write the parallel code through
        /// ByteWrite and turn a 0x80 code into 0 to match getVol's reading. Core, GT, ring and
        /// offset items go through their own setters. pos must be a valid index into that item's
        /// list.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 3: //RING RATIO
                    // Item 3 passes the ratio at pos, not the position, to setRingMutilper.
                    if (SystemInfor(3) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case 6:
                    if (SystemInfor(6) != "")
                    {
                        // The core and ring setters get the same vt.Vol1 value; position 0 passes
                        // the -1 entry.
                        setVol1((int)vt.Vol1[pos]);
                        setRingVol((int)vt.Vol1[pos]);
                        // Storing "on" makes later getVol(6) calls take the value from
                        // getVCoreOffset instead of the BIOS.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case 7:
                    if (SystemInfor(7) != "")
                        pv3203.setVolReg(32, (int)vt.Vol2[pos] / 100);
                    break;
                case 8:
                    if (SystemInfor(8) != "")
                        Class_MSISMBService.ByteWrite(32, 2, vt.Vol3ToSMBVal[pos] == 0x80 ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;
                case 9:
                    if (SystemInfor(9) != "")
                        Class_MSISMBService.ByteWrite(42, 2, vt.Vol4ToSMBVal[pos] == 0x80 ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;
                case 10:
                    if (SystemInfor(10) != "")
                        Class_MSISMBService.ByteWrite(38, 3, vt.Vol5ToSMBVal[pos] == 0x80 ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;
                case 11:
                    if (SystemInfor(11) != "")
                    {
                        // Moves the DRAM setting toward pos by at most five positions per write,
                        // starting from the position getVol(11) reads; if the current code is
                        // unknown, it jumps straight to pos. From 60 to 72 it writes positions 65,
                        // 70 and 72, and from 72 down to 60 it writes 67, 62 and 60.
                        int iDram = 0;
                        getVol(11, ref iDram, true);
                        if (iDram < 0)
                            iDram = pos;

                        if (pos >= iDram)
                            while (true)
                            {
                                // When pos equals the starting position, this writes once and the
                                // loop stops.
                                iDram =  pos > iDram + 5 ? iDram + 5 : pos;
                                Class_MSISMBService.ByteWrite(38, 1, vt.Vol6ToSMBVal[iDram] == 0x80 ? 0 : vt.Vol6ToSMBVal[iDram]);
                                if (pos == iDram)
                                    break;
                            }
                        else
                            while (true)
                            {
                                iDram = pos < iDram - 5 ? iDram - 5 : pos;
                                Class_MSISMBService.ByteWrite(38, 1, vt.Vol6ToSMBVal[iDram] == 0x80 ? 0 : vt.Vol6ToSMBVal[iDram]);
                                if (pos == iDram)
                                    break;
                            }
                    }
                    break;
                case 17:
                    // The GPIO call for items 17 to 19 runs before the SystemInfor check, whatever
                    // that check returns.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(17) != "")
                        Class_MSISMBService.ByteWrite(40, 3, vt.DDRRefToSMBVal[pos] == 0x80 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case 18:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(18) != "")
                        Class_MSISMBService.ByteWrite(40, 1, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 19:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(19) != "")
                        Class_MSISMBService.ByteWrite(40, 2, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 20:
                    if (SystemInfor(20) != "")
                        Class_MSISMBService.ByteWrite(42, 1, vt.DDRRef4ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                case 21:
                    if (SystemInfor(21) != "")
                    {
                        // Writes the GT value and stores the "GPU" flag, so later getVol(21) calls
                        // use getGTOffset.
                        setGTVol((int)vt.DDRRef5[pos]);
                        read_INI.IniWriteValue("VOL", "GPU", "on");
                    }
                    break;
                case 22:
                    if (SystemInfor(22) != "")
                        Class_MSISMBService.ByteWrite(42, 3, vt.DDRRef6ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case 23:
                    if (SystemInfor(23) != "")
                        Class_MSISMBService.ByteWrite(38, 2, vt.DDRRef7ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case 24:
                    if (SystemInfor(24) != "")
                        Class_MSISMBService.ByteWrite(32, 3, vt.DDRRef8ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case 25:
                    if (SystemInfor(25) != "")
                        Class_MSISMBService.ByteWrite(42, 3, vt.DDRRef9ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef9ToSMBVal[pos]);
                    break;
                case 26:
                    if (SystemInfor(26) != "")
                        Class_MSISMBService.ByteWrite(38, 1, vt.DDRRef10ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef10ToSMBVal[pos]);
                    break;
                case 27:
                    if (SystemInfor(27) != "")
                        setVolOffset(0,(int)vt.VolOffset1[pos]);
                    break;
                case 28:
                    if (SystemInfor(28) != "")
                        setVolOffset(2,(int)vt.VolOffset2[pos]);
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
            }
        }

        #endregion

        #region INFORMATION

        /// <summary>
        /// Answers item queries with a label, "1" or a fixed string. An empty string means the item
        /// is not available, and the builders and the read and write paths check for that. Some
        /// answers depend on whether sMB contains "Z3", on CPU.LockMailBox() or on two BIOS flag
        /// bits.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string str = "";
            byte result;
            // Numbers without a case, and cases that only break, return the empty string.
            switch (info)
            {
                case 100: //CPU_VENDOR
                    str = "Intel";
                break;
                case 101: //CHIPSET_VENDOR
                    str = sMB;
                break;
                case 102: //CPU_FAMILY
                    str = "Intel";
                    break;
                case 103: //CHIPSET_FAMILY
                    str = sMB;
                    break;
                case 104: //HWM_VENDOR
                    str = "Nuvoton";
                    break;
                case 105: //HWMFAMILY
                    str = GetSuperIO();
                    break;
                case 3: //RING RATIO
                    // Ring ratio is offered only while CPU.LockMailBox() returns false; OC_HW_Item
                    // applies the same test.
                    str = CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;
                case 4: //CPU RATIO
                    str = "CPU Ratio";
                    break;

                case 1: //GPU 
                    str = "1";
                    break;
                case 2: //GPU READ ONLY
                    str = "1";
                    break;
                case 5: //FSB
                    // Items 5, 6, 21 and 77 answer only when sMB contains "Z3"; otherwise items 6
                    // and 21 get no list and getVol returns their stored fields.
                    str = sMB.Contains("Z3") ? "Base Clock (MHz)" : "";
                    break;
                case 36: //AUTO CLK 
                    str = "1";
                    break;
                case 39: //QFAN
                    str = "1";
                    break;
                case 6: //CPU
                    str = sMB.Contains("Z3") ? "CPU Core voltage" : "";
                    break;
                case 7: //CPU SA
                    break;
                case 8: //CPU SA0
                    break;
                case 9: //CPU PLL
                    break;
                case 10: //CPU IO
                    break;
                case 11: //1.35
                    // Item 11 is enabled without a condition, so the DRAM list is built and read
                    // whatever sMB holds.
                    str = "DRAM voltage";
                    break;
                case 16: //DDR VREF 
                    str = "DDR VREF";
                    break;
                case 17: //DRAM 
                    break;
                case 18: //MISC 
                    break;
                case 19: //MISC 
                    break;
                case 20: //DRAM2 
                    break;
                case 21: //VCCIO_E 
                    str = sMB.Contains("Z3")?  "GT voltage" : "";
                    break;
                case 22: //VDDQ_CH_A 
                    break;
                case 23: //VDDQ_CH_B 
                    str = "PCH voltage";
                    break;
                case 24://VDD2_CH_B 
                    break;
                case 25://VDDQ_CPU 
                    break;
                case 26://VCCPLL_OC 
                    break;
                case 27://Vol Offset 1 
                    break;
                case 28://Vol Offset 2 
                    break;
                case 29://Vol Offset 3 
                    break;
                case 30://Vol Offset 4 
                    break;
                case 31://Vol Offset 5 
                    break;
                case 32://Vol Offset 6 
                    break;
                case 42:
                    break;
                case 43:
                    break;
                case 44:
                    break;
                case 45:
                    break;
                case 46:
                    break;
                case 47:
                    break;
                case 48:
                    break;
                case 33:
                    str = "";
                    break;
                case 59:  //CPU FAN
                    str = "CPU fan 1";
                    break;
                case 60:
                    str = "";
                    break;
                case 61://SYS FAN
                    str = "SYS fan 1";
                    break;
                case 62:
                    break;
                case 63:
                    break;
                case 64:
                    break;
                case 65:
                    break;
                case 70:
                    break;
                case 76:
                    str = "1";
                    break;
                case 77:
                    str = sMB.Contains("Z3") ? "1" : "";
                    break;
                case 79: //Vrm PWM
                    str = "";
                    break;
                case 81:
                    str = "CPU";
                    break;
                case 93:
                    break;
                case 82:
                    str = "System";
                    break;
                case 83:
                    break;
                case 96: //Chipset NET
                    str = "Realtek";
                    break;
                case 97: //Chipset NET Device Name
                    break;
                case 99://LAN
                    str = "Realtek";
                    break;
                case 109://Fan Stop
                    str = "1";
                    break;
                case 111:
                    // Bit 7 decides: 0x80 or above gives "1", and anything below gives the empty
                    // string.
                    result = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    str = result >> 7 == 1 ? "1" : "";
                    break;
                case 110:
                    // Masks bit 6: 0xC0 & 0x40 = 0x40, and shifting right by 6 gives 1, so the
                    // answer is "1"; 0x80 masks to 0 and gives the empty string.
                    result = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    result = (byte)(result & 0x40);
                    
                    str = result >> 6 == 1 ? "1" : "";
                    break;
            }
            return str;
        }
        /// <summary>
        /// Returns the display label for an item, mostly from WPF application resources through
        /// FindResource, which throws when a key is missing and needs Application.Current to be
        /// set. Conditions for items 3, 6 and 21 match SystemInfor. Most listed numbers return an
        /// empty label.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string strs = "";
            switch (info)
            {
                
              case 3: //RING RATIO
                    // The explicit cast throws InvalidCastException if the resource found is not a
                    // string.
                    strs = CPU.LockMailBox() ? "" : (string)System.Windows.Application.Current.FindResource("m_Ringratio");
                    break;
                case 6: //CPU
                    strs = sMB.Contains("Z3") ? (string)System.Windows.Application.Current.FindResource("m_CPUCore_V") : "";
                    break;
                case 7: //CPU SA
                    break;
                case 8: //CPU SA0
                    break;
                case 9: //CPU PLL
                    break;
                case 10: //CPU IO
                    break;
                case 11: //1.35
                    strs = (string)System.Windows.Application.Current.FindResource("m_DRAM_V");
                    break;
                case 16: //DDR VREF 
                    strs = "DDR VREF";
                    break;
                case 17: //DRAM 
                    break;
                case 18: //MISC 
                    break;
                case 19: //MISC 
                    break;
                case 20: //DRAM2 
                    break;
                case 21: //VCCIO_E 
                    strs = sMB.Contains("Z3") ? (string)System.Windows.Application.Current.FindResource("m_GT_V") : "";
                    break;
                case 22: //VDDQ_CH_A 
                    break;
                case 23: //VDDQ_CH_B 
                    strs = (string)System.Windows.Application.Current.FindResource("m_PCH_V");
                    break;
                case 24://VDD2_CH_B 
                    break;
                case 25://VDDQ_CPU 
                    break;
                case 26://VCCPLL_OC 
                    break;
                case 27://Vol Offset 1 
                    break;
                case 28://Vol Offset 2 
                    break;
                case 29://Vol Offset 3 
                    break;
                case 30://Vol Offset 4 
                    break;
                case 31://Vol Offset 5 
                    break;
                case 32://Vol Offset 6 
                    break;
                case 42:
                    break;
                case 43:
                    break;
                case 44:
                    break;
                case 45:
                    break;
                case 46:
                    break;
                case 47:
                    break;
                case 48:
                    break;

                case 59:  //CPU FAN
                    strs = "CPU fan 1";
                    break;
                case 60:
                    break;
                case 61://SYS FAN
                    strs = "SYS fan 1";
                    break;
                case 62:
                    break;
                case 63:
                    break;
                case 64:
                    break;
                case 65:
                    break;
                case 81:
                    strs = "CPU core";
                    break;
                case 93:
                    break;
                case 82:
                    strs = (string)System.Windows.Application.Current.FindResource("m_SYS");
                    break;
                case 83:
                    break;
                case 0: //GPU
                    break;
                case 1: //GPU 
                    break;
                case 2: //GPU READ ONLY
                    break;
                case 4: //CPU RATIO
                    break;
                case 5: //FSB
                    break;
                case 12: //MoboClock
                    break;
                case 13: //MoboClock
                    break;
                case 14:
                    break;
                case 15:
                    break;
                
                case 33:
                    break;
                case 34:
                    break;
                case 35:
                    break;
                case 36: //AUTO CLK 
                    break;
                case 37:
                    break;
                case 38:
                    break;
                case 39: //QFAN
                    break;
                case 40:
                    break;
                case 41:
                    break;
                case 49:
                    break;
                case 50:
                    break;
                case 51:
                    break;
                case 52:
                    break;
                case 53:
                    break;
                case 54:
                    break;
                case 55:
                    break;
                case 56:
                    break;
                case 57:
                    break;
                case 58:
                    break;
                case 66://Vdroop1
                    break;
                case 67://Vdroop2
                    break;
                case 68://Vdroop3
                    break;
                case 69://Vdroop4
                    break;
                case 70:
                    break;
                case 71:
                    break;
                case 72:
                    break;
                case 73:
                    break;
                case 74:
                    break;
                case 75:
                    break;
                case 76:
                    break;
                case 77:
                    break;
                case 78://Power Down
                    break;
                case 79: //Vrm PWM
                    break;
                case 80:
                    break;
                
            }
            return strs;
        }
        #endregion
        #region SMBIOS SERVICE


        #endregion
    }
}
