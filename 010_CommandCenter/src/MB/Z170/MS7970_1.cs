/*
 * Gives one mainboard its ratio, voltage and fan settings by filling the lists reached through vt
 * and translating between list positions, stored values and the raw codes exchanged through
 * ByteRead/ByteWrite, isl95858, BIOS settings and the hardware monitor. The constructor probes
 * isl95858 support once and runs buildTable for indices 0 to 27 in parallel. Afterwards getVol
 * reads the hardware and returns the value divided by 100000 plus a list position. setVol writes
 * the code found at a position, and getVolDefault, IsWarningLevel and getWarningLevel answer over
 * the same lists. SystemInfor names each setting, and an empty name stops getVol, setVol and the
 * voltage builders from touching that setting.
 */
using CommandCenter.Class;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VersionApp;

namespace CommandCenter.MB.Z170
{
    /// <summary>
    /// Overrides Mainboard hooks. vt, sMB, read_INI, bSupportISL, the m_ cache fields,
    /// csFanThreshold and csFanCtl are inherited members. They are shared between the constructor's
    /// parallel table builds and every later get and set call.
    /// </summary>
    class MS7970_1 : Mainboard
    {
        /// <summary>
        /// Pairs of device address (_SLV) and register (_PORT), passed as the first and second
        /// arguments of ByteRead and ByteWrite. Several names share a value, which C# enums allow,
        /// so two settings can use one device at different registers. For example, VOL2 and VOL3
        /// both use 0x20, with registers 0x01 and 0x02.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0XD2,

            VOL1_SLV  = 0X80,
            VOL1_PORT = 0x00,

            VOL2_SLV  = 0x20,
            VOL2_PORT = 0x01,

            VOL3_SLV  = 0x20,
            VOL3_PORT = 0x02,

            VOL4_SLV  = 0x2A,
            VOL4_PORT = 0x02,

            VOL5_SLV  = 0x26,
            VOL5_PORT = 0x03,

            VOL6_SLV  = 0x26,
            VOL6_PORT = 0x01,

            REFVOL1_SLV  = 0x28,
            REFVOL1_PORT = 0x03,

            REFVOL2_SLV  = 0x28,
            REFVOL2_PORT = 0x01,

            REFVOL3_SLV  = 0x28,
            REFVOL3_PORT = 0x02,

            REFVOL4_SLV  = 0x2A,
            REFVOL4_PORT = 0x01,

            REFVOL5_SLV  = 0x80,
            REFVOL5_PORT = 0x01,

            REFVOL6_SLV  = 0X2A,
            REFVOL6_PORT = 0X03,

            REFVOL7_SLV  = 0X26,
            REFVOL7_PORT = 0X02,

            REFVOL8_SLV  = 0X20,
            REFVOL8_PORT = 0X03,

            HW_MONITOR2 = 0X5C,

            HW_MONITOR3 = 0X5A,
        };

        /// <summary>
        /// Limits in the same units as the list entries, where 100000 comes back from getVol as
        /// 1.0. So Vol1_Upper 136000 matches a getVol result of 1.36. The voltage checks in
        /// IsWarningLevel and getWarningLevel compare against the _Upper members, while FSB uses
        /// both bounds.
        /// </summary>
        enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// IsWarningLevel flags FSB entries strictly outside 97 to 103, so 97 and 103
            /// themselves do not warn.
            /// </summary>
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

            Vol6_Upper = 141000,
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

            /// <summary>
            /// Offset list entries step by 100, so 5000 sits at position 50, 10000 at 100 and 20000
            /// at 200.
            /// </summary>
            VolOffset1_Upper = 5000,
            VolOffset1_Lower = 0000,

            VolOffset2_Upper = 5000,
            VolOffset2_Lower = 0000,

            VolOffset3_Upper = 10000,
            VolOffset3_Lower = 0000,

            VolOffset4_Upper = 20000,
            VolOffset4_Lower = 0000,

            VolOffset5_Upper = 20000,
            VolOffset5_Lower = 0000,

            VolOffset6_Upper = 20000,
            VolOffset6_Lower = 0000,

        };

        public MS7970_1()
        {
            // This INI file holds the VOL/CPU and VOL/GPU flags that setVol writes and getVol
            // checks before trusting BIOS figures.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");
            // Probed once here. bSupportISL then picks, in getVol and setVol, between the isl95858
            // register path and the BIOS/INI path for core and GT voltage.
            bSupportISL = isl95858.CheckSupport(0x80, 00);
            // Runs buildTable for indices 0 to 27 on pool threads with no order among them. A list
            // that another builder or SystemInfor reads may therefore still be empty at that
            // moment. Indices 52 and 53, which buildTable also handles, lie outside this range and
            // are not built here.
            Parallel.For(0, 28, i => {
                // The index is cast to SYSTEMINFOR only to give it a readable name in the log
                // line.
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((Mainboard.SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });
        }

        /// <summary>
        /// Returns the setting's current value divided by 100000 and sets pos1 to its list
        /// position. Only when bHWAction is true and SystemInfor gives a name does it read the
        /// hardware and refresh the cached m_ field. Otherwise it returns the cached value with
        /// pos1 at 0. For the register-based settings, a code with no list entry leaves pos1 at -1
        /// and the cached field unchanged.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // Reset first so that a skipped read reports position 0 rather than whatever the
            // caller passed in.
            pos1 = 0;
            float temp = 0;
            byte tempByte = 0x00;
            List<string> csBIOSData = new List<string>();
            string BIOSTemp = "";
            bool bRet = false;
            switch (Vol)
            {
                // RING returns a position, not a voltage: temp takes pos1, so position 12 comes
                // back as 0.00012 after the final division.
                case Mainboard.INFORMATIONT.RING:
                    if (bHWAction && SystemInfor(Mainboard.INFORMATIONT.RING, 0) != "")
                    {
                        float tmp = getRingsetMutilper(true);
                        // A multiplier of 0 or 83 is turned into -1 before the lookup. pos1 is
                        // then the position of -1 in vt.RingRatio, or -1 if the list holds no such
                        // entry.
                        float tmp1 = ((float)tmp == 0 || tmp == 83) ? -1 : tmp;
                        pos1 = vt.RingRatio.IndexOf((float)tmp1);
                    }
                    temp = pos1;
                    break;
                case Mainboard.INFORMATIONT.VOL1:
                    if (bHWAction && SystemInfor(Mainboard.INFORMATIONT.VOL1, 0) != "")
                    {
                        // With isl95858 the register value is used as read and must equal a
                        // vt.Vol1 entry exactly; otherwise pos1 is -1 while m_Vol1 still takes the
                        // raw value.
                        if (bSupportISL)
                        {
                            m_Vol1 = isl95858.getVolReg(0x80, 0);
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                        }
                        else
                        {
                            // The BIOS figure is consulted only until setVol has written
                            // VOL/CPU=on. After that, getVCoreOffset alone supplies the core
                            // value.
                            if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                            {
                                BIOSTemp = Class_MSIBIOSDataService.GetBIOSC(ref csBIOSData, "CPU Core Voltage ", "Overclocking", ref bRet, "false");
                                if (bRet)
                                {
                                    try
                                    {
                                        // The BIOS figure is scaled by 100 into list units, e.g.
                                        // 1250 becomes 125000. Zero, a negative number or an
                                        // exception while parsing falls back to getVCoreOffset.
                                        int vcoreOffset = (int)Class_LogMessage.StringToInt(BIOSTemp);
                                        m_Vol1 = vcoreOffset > 0 ? vcoreOffset * 100 : getVCoreOffset();
                                    }
                                    catch (Exception ex)
                                    {
                                        m_Vol1 = getVCoreOffset();
                                    }
                                }
                                else
                                {
                                    // A failed BIOS lookup (bRet false) also falls back to
                                    // getVCoreOffset.
                                    m_Vol1 = getVCoreOffset();
                                }
                            }
                            else
                            {
                                m_Vol1 = getVCoreOffset();
                            }
                            // Snaps the value to the entry with the smallest GetVoltageDiscount
                            // key; OrderBy is stable, so ties go to the earliest entry. vt.Vol1
                            // runs -1, 60000, 60500 and so on in steps of 500, so an exact 125000
                            // sits at position 131.
                            pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy((long p) => GetVoltageDiscount(m_Vol1, p)).First());
                            // m_Vol1 is replaced by the chosen entry, so the cached core value
                            // becomes one of the list's steps.
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count) m_Vol1 = vt.Vol1[pos1];
                        }
                    }
                    temp = m_Vol1;
                    break;
                case Mainboard.INFORMATIONT.VOL2:
                    if (bHWAction && SystemInfor(Mainboard.INFORMATIONT.VOL2, 0) != "")
                    {
                        // vt.Vol2ToSMBVal holds 0x80 (position 46, value 106000) but no 0. A read
                        // of 0 is therefore turned into 0x80 before the lookup, and setVol swaps
                        // 0x80 back to 0 when writing.
                        tempByte = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        if (tempByte == 0) tempByte = 0x80;
                        pos1 = vt.Vol2ToSMBVal.IndexOf((int)tempByte);
                        // The bounds check stops a -1 from IndexOf from indexing the list; m_Vol2
                        // then keeps its earlier value.
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count()) m_Vol2 = vt.Vol2[pos1];
                    }
                    temp = m_Vol2;
                    break;
                case Mainboard.INFORMATIONT.VOL3:
                    if (bHWAction && SystemInfor(Mainboard.INFORMATIONT.VOL3, 0) != "")
                    {
                        // This list contains code 0 (position 35, value 95000) but never 0x80, so
                        // a read of 0x80 is treated as 0.
                        tempByte = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        if (tempByte == 0x80) tempByte = 0x00;
                        pos1 = vt.Vol3ToSMBVal.IndexOf((int)tempByte);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count()) m_Vol3 = vt.Vol3[pos1];
                    }
                    temp = m_Vol3;
                    break;
                case Mainboard.INFORMATIONT.VOL4:
                    if (bHWAction && SystemInfor(Mainboard.INFORMATIONT.VOL4, 0) != "")
                    {
                        // Same 0x80-to-0 swap as VOL3; here code 0 is position 40, value 100000.
                        tempByte = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (tempByte == 0x80) tempByte = 0x00;
                        pos1 = vt.Vol4ToSMBVal.IndexOf((int)tempByte);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count()) m_Vol4 = vt.Vol4[pos1];
                    }
                    temp = m_Vol4;
                    break;
                case Mainboard.INFORMATIONT.VOL5:
                    if (bHWAction && SystemInfor(Mainboard.INFORMATIONT.VOL5, 0) != "")
                    {
                        // Code 0 is position 60 here, value 120000, after the 60 codes from 188
                        // down to 129.
                        tempByte = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (tempByte == 0x80) tempByte = 0x00;
                        pos1 = vt.Vol5ToSMBVal.IndexOf((int)tempByte);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count()) m_Vol5 = vt.Vol5[pos1];
                    }
                    temp = m_Vol5;
                    break;
                case Mainboard.INFORMATIONT.VOL6:
                    if (bHWAction && SystemInfor(Mainboard.INFORMATIONT.VOL6, 0) != "")
                    {
                        // Like VOL2, register 0 stands for list code 0x80. That is position 60 and
                        // 120000 in both the "Z1" layout and the other one.
                        tempByte = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        if (tempByte == 0x00) tempByte = 0x80;
                        pos1 = vt.Vol6ToSMBVal.IndexOf((int)tempByte);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count()) m_Vol6 = vt.Vol6[pos1];
                    }
                    temp = m_Vol6;
                    break;
                case Mainboard.INFORMATIONT.REFVOL:
                    if (bHWAction && SystemInfor(Mainboard.INFORMATIONT.REFVOL, 0) != "")
                    {
                        // Code 0 is position 126 in vt.DDRRefToSMBVal, with value 250000.
                        tempByte = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (tempByte == 0x80) tempByte = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)tempByte);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol1 = vt.DDRRef[pos1];
                    }
                    temp = m_RefVol1;
                    break;
                case Mainboard.INFORMATIONT.REFVOL2:
                    if (bHWAction && SystemInfor(Mainboard.INFORMATIONT.REFVOL2, 0) != "")
                    {
                        // These lists depend on the DRAM reading taken when buildRefVolTable2 last
                        // ran, and 0x80 is the first code of their upper run. They contain no 0,
                        // hence the swap.
                        tempByte = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (tempByte == 0x00) tempByte = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)tempByte);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    temp = m_RefVol2;
                    break;
                case Mainboard.INFORMATIONT.REFVOL3:
                    if (bHWAction && SystemInfor(Mainboard.INFORMATIONT.REFVOL3, 0) != "")
                    {
                        // Reads its own device and register but looks the code up in the DDRRef2
                        // lists. getVolDefault, IsWarningLevel, getWarningLevel and setVol use
                        // those same lists for REFVOL3.
                        tempByte = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (tempByte == 0x00) tempByte = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)tempByte);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    temp = m_RefVol3;
                    break;
                case Mainboard.INFORMATIONT.REFVOL4:
                    if (bHWAction && SystemInfor(Mainboard.INFORMATIONT.REFVOL4, 0) != "")
                    {
                        // Same code layout as VOL4: codes 168 down to 129, then 0 to 100.
                        tempByte = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (tempByte == 0x80) tempByte = 0x00;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf((int)tempByte);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count()) m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    temp = m_RefVol4;
                    break;
                case Mainboard.INFORMATIONT.REFVOL5:
                    if (bHWAction && SystemInfor(Mainboard.INFORMATIONT.REFVOL5, 0) != "")
                    {
                        // GT voltage follows the core voltage path, with these differences:
                        // isl95858 argument 1 instead of 0, the VOL/GPU flag instead of VOL/CPU,
                        // and getGTOffset as the fallback.
                        if (bSupportISL)
                        {
                            m_RefVol5 = isl95858.getVolReg(0x80, 1);
                            pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                        }
                        else
                        {
                            if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                            {
                                BIOSTemp = Class_MSIBIOSDataService.GetBIOSC(ref csBIOSData, "CPU GT Voltage ", "Overclocking", ref bRet, "false");
                                if (bRet)
                                {
                                    try
                                    {
                                        int GTOffset = (int)Class_LogMessage.StringToInt(BIOSTemp);
                                        // As with the core value, a positive BIOS figure is
                                        // multiplied by 100, e.g. 1000 gives 100000. Anything else
                                        // uses getGTOffset.
                                        m_RefVol5 = GTOffset > 0 ? GTOffset * 100 : getGTOffset();
                                    }
                                    catch (Exception ex)
                                    {
                                        m_RefVol5 = getGTOffset();
                                    }
                                }
                                else
                                {
                                    m_RefVol5 = getGTOffset();
                                }
                            }
                            else
                            {
                                m_RefVol5 = getGTOffset();
                            }
                            // vt.DDRRef5 has the same layout as vt.Vol1 (-1, then 60000 to 155000
                            // in steps of 500), so an exact 100000 sits at position 81.
                            pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy((long p) => GetVoltageDiscount(m_RefVol5, p)).First());
                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count) m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }
                    temp = m_RefVol5;
                    break;
                case Mainboard.INFORMATIONT.REFVOL6:
                    if (bHWAction && SystemInfor(Mainboard.INFORMATIONT.REFVOL6, 0) != "")
                    {
                        // Same 0x80-to-0 swap and same code layout as REFVOL4.
                        tempByte = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (tempByte == 0x80) tempByte = 0x00;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf((int)tempByte);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count()) m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    temp = m_RefVol6;
                    break;
                case Mainboard.INFORMATIONT.REFVOL7:
                    if (bHWAction && SystemInfor(Mainboard.INFORMATIONT.REFVOL7, 0) != "")
                    {
                        // Identical handling to REFVOL6, against its own device, register and
                        // lists.
                        tempByte = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        if (tempByte == 0x80) tempByte = 0x00;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf((int)tempByte);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count()) m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    temp = m_RefVol7;
                    break;
                case Mainboard.INFORMATIONT.REFVOL8:
                    if (bHWAction && SystemInfor(Mainboard.INFORMATIONT.REFVOL8, 0) != "")
                    {
                        // Identical handling to REFVOL6 and REFVOL7, with the REFVOL8 device and
                        // register.
                        tempByte = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        if (tempByte == 0x80) tempByte = 0x00;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf((int)tempByte);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count()) m_RefVol8 = vt.DDRRef8[pos1];

                    }
                    temp = m_RefVol8;
                    break;
                case Mainboard.INFORMATIONT.VOLOFFSET1:
                    if (bHWAction && SystemInfor(Mainboard.INFORMATIONT.VOLOFFSET1, 0) != "")
                    {
                        // getVolOffset and setVolOffset use the same slot for each setting.
                        // VOLOFFSET1 uses 0, VOLOFFSET2 uses 2, VOLOFFSET3 uses 1, and VOLOFFSET4
                        // to 6 use 3 to 5.
                        m_VolOffset1 = getVolOffset(0);
                        // The float is truncated to an integer before the exact lookup, so only
                        // whole multiples of 100 up to 99000 find a position. For example, 2500
                        // gives 25 and 2550 gives -1.
                        pos1 = vt.VolOffset1.IndexOf((long)(int)m_VolOffset1);
                    }
                    temp = m_VolOffset1;
                    break;
                case Mainboard.INFORMATIONT.VOLOFFSET2:
                    if (bHWAction && SystemInfor(Mainboard.INFORMATIONT.VOLOFFSET2, 0) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((long)(int)m_VolOffset2);
                    }
                    temp = m_VolOffset2;
                    break;
                case Mainboard.INFORMATIONT.VOLOFFSET3:
                    if (bHWAction && SystemInfor(Mainboard.INFORMATIONT.VOLOFFSET3, 0) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((long)(int)m_VolOffset3);
                    }
                    temp = m_VolOffset3;
                    break;
                case Mainboard.INFORMATIONT.VOLOFFSET4:
                    if (bHWAction && SystemInfor(Mainboard.INFORMATIONT.VOLOFFSET4, 0) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((long)(int)m_VolOffset4);
                    }
                    temp = m_VolOffset4;
                    break;
                case Mainboard.INFORMATIONT.VOLOFFSET5:
                    if (bHWAction && SystemInfor(Mainboard.INFORMATIONT.VOLOFFSET5, 0) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((long)(int)m_VolOffset5);
                    }
                    temp = m_VolOffset5;
                    break;
                case Mainboard.INFORMATIONT.VOLOFFSET6:
                    if (bHWAction && SystemInfor(Mainboard.INFORMATIONT.VOLOFFSET6, 0) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((long)(int)m_VolOffset6);
                    }
                    temp = m_VolOffset6;
                    break;
                case Mainboard.INFORMATIONT.HWVOL1:
                    if (bHWAction && SystemInfor(Mainboard.INFORMATIONT.HWVOL1, 0) != "")
                    {
                        // Read once without retry. The *100 here and the /100000 at the end
                        // together divide the monitor reading by 1000, e.g. 1200 becomes 1.2.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    temp = m_HWVol1 * 100;
                    break;
                case Mainboard.INFORMATIONT.HWVOL2:
                    if (bHWAction && SystemInfor(Mainboard.INFORMATIONT.HWVOL2, 0) != "")
                    {
                        // Retries while the reading is zero or negative, for at most seven reads,
                        // since the break comes only once cnt has passed 5. The last reading is
                        // kept even if it is still not positive.
                        int cnt = 0;
                        do
                        {
                            // This input is doubled after each read, as HWVOL5 is, so a reading of
                            // 600 ends as 1200 and then 1.2.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (cnt > 5) break;
                            cnt += 1;
                        } while (m_HWVol2 <= 0);
                    }
                    temp = m_HWVol2 * 100;
                    break;
                case Mainboard.INFORMATIONT.HWVOL3:
                    if (bHWAction && SystemInfor(Mainboard.INFORMATIONT.HWVOL3, 0) != "")
                    {
                        int cnt = 0;
                        do
                        {
                            // HWVOL3, HWVOL6 and HWVOL7 all read monitor input 0x86, so the three
                            // report the same reading.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (cnt > 5) break;
                            cnt += 1;
                        } while (m_HWVol3 <= 0);
                    }
                    temp = m_HWVol3 * 100;
                    break;
                case Mainboard.INFORMATIONT.HWVOL4:
                    if (bHWAction && SystemInfor(Mainboard.INFORMATIONT.HWVOL4, 0) != "")
                    {
                        int cnt = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                            if (cnt > 5) break;
                            cnt += 1;
                        } while (m_HWVol4 <= 0);
                    }
                    temp = m_HWVol4 * 100;
                    break;
                case Mainboard.INFORMATIONT.HWVOL5:
                    if (bHWAction && SystemInfor(Mainboard.INFORMATIONT.HWVOL5, 0) != "")
                    {
                        int cnt = 0;
                        do
                        {
                            // Doubled like HWVOL2, using the same retry rule of at most seven
                            // reads.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                            if (cnt > 5) break;
                            cnt += 1;
                        } while (m_HWVol5 <= 0);
                    }
                    temp = m_HWVol5 * 100;
                    break;
                case Mainboard.INFORMATIONT.HWVOL6:
                    if (bHWAction && SystemInfor(Mainboard.INFORMATIONT.HWVOL6, 0) != "")
                    {
                        int cnt = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (cnt > 5) break;
                            cnt += 1;
                        } while (m_HWVol6 <= 0);
                    }
                    temp = m_HWVol6 * 100;
                    break;
                case Mainboard.INFORMATIONT.HWVOL7:
                    if (bHWAction && SystemInfor(Mainboard.INFORMATIONT.HWVOL7, 0) != "")
                    {
                        int cnt = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (cnt > 5) break;
                            cnt += 1;
                        } while (m_HWVol7 <= 0);
                    }
                    temp = m_HWVol7 * 100;
                    break;
                default:
                    break;
            }
            // Every branch leaves list units in temp, so dividing by 100000 turns 120000 into 1.2.
            // A Vol with no case returns 0.
            float myTemp = temp;
            myTemp = myTemp / 100000;
            return myTemp;
        }

        /// <summary>
        /// Returns, as a double, the list position of a setting's default value, or -1 when Vol has
        /// no case. The positions index the same lists that setVol and getVol use.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double temp = -1;
            switch (Vol)
            {
                case Mainboard.INFORMATIONT.RING:// ring
                    float tempMul = 0;
                    tempMul = getDefaultRingMutilper();
                    // Ring multipliers 0 and 83 map to position 0. Any other value is truncated to
                    // a whole number before the lookup, so 42.7 is looked up as 42.
                    if ((int)tempMul == 0 || (int)tempMul == 83)
                    {
                        temp = 0;
                    }
                    else
                    {
                        temp = vt.RingRatio.IndexOf((float)(int)tempMul);
                    }
                    break;
                case Mainboard.INFORMATIONT.CORE1:// Core Ratio1
                    int defCoreRatio = 0;
                    int temp2 = 0;
                    // Only the first out value is used; it is the ratio looked up in
                    // vt.Multiplier.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref defCoreRatio, ref temp2);
                    //default CPU Ratio
                    temp = vt.Multiplier.IndexOf((float)defCoreRatio);
                    break;
                case Mainboard.INFORMATIONT.GPU:// GPU Ratio
                    // SystemInfor(1) returns "1" in this class, so this branch always goes on to
                    // read memory.
                    if (SystemInfor(1, 0) != "")
                    {
                        int tempmul = 0;
                        // The value read at that fixed physical address is looked up as an int in
                        // vt.GPURatio, and -1 means it matched no entry.
                        tempmul = Class_PELRAVELCommService.readMemory(0xFED15998);
                        //default GPU Ratio
                        temp = Convert.ToDouble(vt.GPURatio.IndexOf(tempmul));
                    }
                    break;
                case Mainboard.INFORMATIONT.VCORE:// vol1  
                    // When vt.Vol1 starts with the -1 entry that buildVolTable1 puts there, the
                    // default becomes -1 and the result is position 0. The 120000 default, at
                    // position 121, applies only to a list without that entry.
                    long defVol = 120000;
                    if ((long)vt.Vol1[0] < 0) defVol = -1;
                    temp = vt.Vol1.IndexOf((long)defVol);
                    break;
                case Mainboard.INFORMATIONT.VOL2:
                    // Each default names the code where a list's two runs meet: 0x80 for VOL2,
                    // VOL6 and REFVOL2/3, and 0 for the rest. This gives positions 46, 35, 40, 60,
                    // 60 and 126 for VOL2 through REFVOL.
                    temp = vt.Vol2ToSMBVal.IndexOf(0x80);
                    break;
                case Mainboard.INFORMATIONT.VOL3:
                    temp = vt.Vol3ToSMBVal.IndexOf(0x00);
                    break;
                case Mainboard.INFORMATIONT.VOL4:
                    temp = vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;
                case Mainboard.INFORMATIONT.VOL5:
                    temp = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case Mainboard.INFORMATIONT.VOL6:
                    temp = vt.Vol6ToSMBVal.IndexOf(0x80);
                    break;
                case Mainboard.INFORMATIONT.REFVOL:
                    temp = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case Mainboard.INFORMATIONT.REFVOL2:
                // REFVOL2 and REFVOL3 share the DDRRef2 lists. 0x80 is the first code of the upper
                // run, whose value is half the DRAM reading taken by buildRefVolTable2.
                case Mainboard.INFORMATIONT.REFVOL3:
                    temp = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case Mainboard.INFORMATIONT.REFVOL4:
                    temp = vt.DDRRef4ToSMBVal.IndexOf(0x00);
                    break;
                case Mainboard.INFORMATIONT.REFVOL5:// GT voltage
                    // Same rule as VCORE: with the leading -1 present the default is position 0,
                    // otherwise 100000 at position 81.
                    long defaultvol = 100000;
                    if ((long)vt.DDRRef5[0] < 0) defaultvol = -1;
                    temp = vt.DDRRef5.IndexOf((long)defaultvol);
                    break;
                case Mainboard.INFORMATIONT.REFVOL6:
                    temp = vt.DDRRef6ToSMBVal.IndexOf(0x00);
                    break;
                case Mainboard.INFORMATIONT.REFVOL7:
                    temp = vt.DDRRef7ToSMBVal.IndexOf(0x00);
                    break;
                case Mainboard.INFORMATIONT.REFVOL8:
                    temp = vt.DDRRef8ToSMBVal.IndexOf(0x00);
                    break;
                case Mainboard.INFORMATIONT.VOLOFFSET1:
                case Mainboard.INFORMATIONT.VOLOFFSET2:
                case Mainboard.INFORMATIONT.VOLOFFSET3:
                case Mainboard.INFORMATIONT.VOLOFFSET4:
                case Mainboard.INFORMATIONT.VOLOFFSET5:
                case Mainboard.INFORMATIONT.VOLOFFSET6:
                    // All six offsets take the position of 0 in vt.VolOffset2, which is position 0
                    // once that list has been built.
                    temp = vt.VolOffset2.IndexOf(0x00);
                    break;
            }
            return temp;
        }

        /// <summary>
        /// Flags a position whose list value reaches the setting's upper limit. pos indexes the
        /// list directly, so it must lie inside that list. Example: Vol1 position 153 holds 136000
        /// and is the first to warn, while the leading -1 at position 0 never does.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bRet = false;
            switch (Vtype)
            {
                case Mainboard.SYSTEMINFORMATION.FSB:
                    // FSB is the only check with a lower bound; both comparisons are strict.
                    if (vt.FSB[pos] > ((int)VOLTAGE_THRESHOLD.FSB_Upper) || vt.FSB[pos] < ((int)VOLTAGE_THRESHOLD.FSB_Lower)) bRet = true;
                    break;
                case Mainboard.SYSTEMINFORMATION.Vol1:
                    if (vt.Vol1[pos] >= ((int)VOLTAGE_THRESHOLD.Vol1_Upper)) bRet = true;
                    break;
                case Mainboard.SYSTEMINFORMATION.Vol2:
                    if (vt.Vol2[pos] >= ((int)VOLTAGE_THRESHOLD.Vol2_Upper)) bRet = true;
                    break;
                case Mainboard.SYSTEMINFORMATION.Vol3:
                    if (vt.Vol3[pos] >= ((int)VOLTAGE_THRESHOLD.Vol3_Upper)) bRet = true;
                    break;
                case Mainboard.SYSTEMINFORMATION.Vol4:
                    if (vt.Vol4[pos] >= ((int)VOLTAGE_THRESHOLD.Vol4_Upper)) bRet = true;
                    break;
                case Mainboard.SYSTEMINFORMATION.Vol5:
                    if (vt.Vol5[pos] >= ((int)VOLTAGE_THRESHOLD.Vol5_Upper)) bRet = true;
                    break;
                case Mainboard.SYSTEMINFORMATION.Vol6:
                    if (vt.Vol6[pos] >= ((int)VOLTAGE_THRESHOLD.Vol6_Upper)) bRet = true;
                    break;
                case Mainboard.SYSTEMINFORMATION.RefVol:
                    if (vt.DDRRef[pos] >= ((int)VOLTAGE_THRESHOLD.RefVol_Upper)) bRet = true;
                    break;
                case Mainboard.SYSTEMINFORMATION.RefVol2:
                case Mainboard.SYSTEMINFORMATION.RefVol3:
                    // REFVOL3 is judged against the DDRRef2 list and the RefVol2 limit, just like
                    // REFVOL2.
                    if (vt.DDRRef2[pos] >= ((int)VOLTAGE_THRESHOLD.RefVol2_Upper)) bRet = true;
                    break;
                case Mainboard.SYSTEMINFORMATION.RefVol4:
                    if (vt.DDRRef4[pos] >= ((int)VOLTAGE_THRESHOLD.RefVol4_Upper)) bRet = true;
                    break;
                case Mainboard.SYSTEMINFORMATION.RefVol5:
                    if (vt.DDRRef5[pos] >= ((int)VOLTAGE_THRESHOLD.RefVol5_Upper)) bRet = true;
                    break;
                case Mainboard.SYSTEMINFORMATION.RefVol6:
                    if (vt.DDRRef6[pos] >= ((int)VOLTAGE_THRESHOLD.RefVol6_Upper)) bRet = true;
                    break;
                case Mainboard.SYSTEMINFORMATION.RefVol7:
                    if (vt.DDRRef7[pos] >= ((int)VOLTAGE_THRESHOLD.RefVol7_Upper)) bRet = true;
                    break;
                case Mainboard.SYSTEMINFORMATION.RefVol8:
                    if (vt.DDRRef8[pos] >= ((int)VOLTAGE_THRESHOLD.RefVol8_Upper)) bRet = true;
                    break;
                case Mainboard.SYSTEMINFORMATION.Vol_Offset1:
                case Mainboard.SYSTEMINFORMATION.Vol_Offset2:
                    // Offsets 1 and 2 both test vt.VolOffset2 against 5000, so positions 50 and up
                    // warn.
                    if (vt.VolOffset2[pos] >= ((int)VOLTAGE_THRESHOLD.VolOffset2_Upper)) bRet = true;
                    break;
                case Mainboard.SYSTEMINFORMATION.Vol_Offset3:
                    // Offset 3 warns from position 100, value 10000.
                    if (vt.VolOffset3[pos] >= ((int)VOLTAGE_THRESHOLD.VolOffset3_Upper)) bRet = true;
                    break;
                case Mainboard.SYSTEMINFORMATION.Vol_Offset4:
                case Mainboard.SYSTEMINFORMATION.Vol_Offset5:
                case Mainboard.SYSTEMINFORMATION.Vol_Offset6:
                    // Offsets 4 to 6 share vt.VolOffset4 and its 20000 limit, so positions 200 and
                    // up warn.
                    if (vt.VolOffset4[pos] >= ((int)VOLTAGE_THRESHOLD.VolOffset4_Upper)) bRet = true;
                    break;

            }
            return bRet;
        }

        /// <summary>
        /// Gives the index range treated as safe for a setting. minIndex is the list start, and
        /// maxIndex is the entry that GetVoltageDiscount ranks first against the upper limit. When
        /// the lookup yields -1, maxIndex falls back to 0 for the voltage lists and to the last
        /// index for FSB and the offsets. Unmatched Vtype values leave both refs untouched.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string tempMv="";
            int mvfsb = -1;
            switch (Vtype)
            {
                case Mainboard.SYSTEMINFORMATION.FSB:
                    // FSB bounds come from the list itself: the positions of 97 and 103 when
                    // present, else the first and last positions.
                    minIndex = (vt.FSB.IndexOf(97f)) > -1 ? vt.FSB.IndexOf((float)((int)VOLTAGE_THRESHOLD.FSB_Lower)) : 0;
                    maxIndex = (vt.FSB.IndexOf(103f)) > -1 ? vt.FSB.IndexOf((float)((int)VOLTAGE_THRESHOLD.FSB_Upper)) : vt.FSB.Count - 1;
                    break;
                case Mainboard.SYSTEMINFORMATION.Vol1:
                    // The best-ranked entry is turned into a string and parsed back as a double,
                    // which yields the same whole number. If an exact match ranks first, this is
                    // 136000 at position 153.
                    tempMv = vt.Vol1.OrderBy((long p) => GetVoltageDiscount((long)((int)VOLTAGE_THRESHOLD.Vol1_Upper), p)).First().ToString();
                    mvfsb = (int)Convert.ToDouble(tempMv);
                    maxIndex = (vt.Vol1.IndexOf((long)mvfsb)) > -1 ? vt.Vol1.IndexOf((long)mvfsb) : 0;
                    minIndex = 0;
                    break;
                case Mainboard.SYSTEMINFORMATION.Vol2:
                    // With an exact match ranked first, Vol2's 121000 falls on code 143, which is
                    // position 46 + 15 = 61.
                    mvfsb = (int)vt.Vol2.OrderBy((long p) => GetVoltageDiscount((long)((int)VOLTAGE_THRESHOLD.Vol2_Upper), p)).First();
                    maxIndex = (vt.Vol2.IndexOf((long)mvfsb)) > -1 ? vt.Vol2.IndexOf((long)mvfsb) : 0;
                    minIndex = 0;
                    break;
                case Mainboard.SYSTEMINFORMATION.Vol3:
                    mvfsb = (int)vt.Vol3.OrderBy((long p) => GetVoltageDiscount((long)((int)VOLTAGE_THRESHOLD.Vol3_Upper), p)).First();
                    maxIndex = (vt.Vol3.IndexOf((long)mvfsb)) > -1 ? vt.Vol3.IndexOf((long)mvfsb) : 0;
                    minIndex = 0;
                    break;
                case Mainboard.SYSTEMINFORMATION.Vol4:
                    mvfsb = (int)vt.Vol4.OrderBy((long p) => GetVoltageDiscount((long)((int)VOLTAGE_THRESHOLD.Vol4_Upper), p)).First();
                    maxIndex = (vt.Vol4.IndexOf((long)mvfsb)) > -1 ? vt.Vol4.IndexOf((long)mvfsb) : 0;
                    minIndex = 0;
                    break;
                case Mainboard.SYSTEMINFORMATION.Vol5:
                    mvfsb = (int)vt.Vol5.OrderBy((long p) => GetVoltageDiscount((long)((int)VOLTAGE_THRESHOLD.Vol5_Upper), p)).First();
                    maxIndex = (vt.Vol5.IndexOf((long)mvfsb)) > -1 ? vt.Vol5.IndexOf((long)mvfsb) : 0;
                    minIndex = 0;
                    break;
                case Mainboard.SYSTEMINFORMATION.Vol6:
                    mvfsb = (int)vt.Vol6.OrderBy((long p) => GetVoltageDiscount((long)((int)VOLTAGE_THRESHOLD.Vol6_Upper), p)).First();
                    maxIndex = (vt.Vol6.IndexOf((long)mvfsb)) > -1 ? vt.Vol6.IndexOf((long)mvfsb) : 0;
                    minIndex = 0;
                    break;
                case Mainboard.SYSTEMINFORMATION.RefVol:
                    // RefVol's 281000 lies in the upper run: code 31, position 126 + 31 = 157.
                    mvfsb = (int)vt.DDRRef.OrderBy((long p) => GetVoltageDiscount((long)((int)VOLTAGE_THRESHOLD.RefVol_Upper), p)).First();
                    maxIndex = (vt.DDRRef.IndexOf((long)mvfsb)) > -1 ? vt.DDRRef.IndexOf((long)mvfsb) : 0;
                    minIndex = 0;
                    break;
                case Mainboard.SYSTEMINFORMATION.RefVol2:
                case Mainboard.SYSTEMINFORMATION.RefVol3:
                    mvfsb = (int)vt.DDRRef2.OrderBy((long p) => GetVoltageDiscount((long)((int)VOLTAGE_THRESHOLD.RefVol2_Upper), p)).First();
                    maxIndex = (vt.DDRRef2.IndexOf((long)mvfsb)) > -1 ? vt.DDRRef2.IndexOf((long)mvfsb) : 0;
                    minIndex = 0;
                    break;
                case Mainboard.SYSTEMINFORMATION.RefVol4:
                    mvfsb = (int)vt.DDRRef4.OrderBy((long p) => GetVoltageDiscount((long)((int)VOLTAGE_THRESHOLD.RefVol4_Upper), p)).First();
                    maxIndex = (vt.DDRRef4.IndexOf((long)mvfsb)) > -1 ? vt.DDRRef4.IndexOf((long)mvfsb) : 0;
                    minIndex = 0;
                    break;
                case Mainboard.SYSTEMINFORMATION.RefVol5:
                    mvfsb = (int)vt.DDRRef5.OrderBy((long p) => GetVoltageDiscount((long)((int)VOLTAGE_THRESHOLD.RefVol5_Upper), p)).First();
                    maxIndex = (vt.DDRRef5.IndexOf((long)mvfsb)) > -1 ? vt.DDRRef5.IndexOf((long)mvfsb) : 0;
                    minIndex = 0;
                    break;
                case Mainboard.SYSTEMINFORMATION.RefVol6:
                    mvfsb = (int)vt.DDRRef6.OrderBy((long p) => GetVoltageDiscount((long)((int)VOLTAGE_THRESHOLD.RefVol6_Upper), p)).First();
                    maxIndex = (vt.DDRRef6.IndexOf((long)mvfsb)) > -1 ? vt.DDRRef6.IndexOf((long)mvfsb) : 0;
                    minIndex = 0;
                    break;
                case Mainboard.SYSTEMINFORMATION.RefVol7:
                    mvfsb = (int)vt.DDRRef7.OrderBy((long p) => GetVoltageDiscount((long)((int)VOLTAGE_THRESHOLD.RefVol7_Upper), p)).First();
                    maxIndex = (vt.DDRRef7.IndexOf((long)mvfsb)) > -1 ? vt.DDRRef7.IndexOf((long)mvfsb) : 0;
                    minIndex = 0;
                    break;
                case Mainboard.SYSTEMINFORMATION.RefVol8:
                    mvfsb = (int)vt.DDRRef8.OrderBy((long p) => GetVoltageDiscount((long)((int)VOLTAGE_THRESHOLD.RefVol8_Upper), p)).First();
                    maxIndex = (vt.DDRRef8.IndexOf((long)mvfsb)) > -1 ? vt.DDRRef8.IndexOf((long)mvfsb) : 0;
                    minIndex = 0;
                    break;

                case Mainboard.SYSTEMINFORMATION.Vol_Offset1:
                case Mainboard.SYSTEMINFORMATION.Vol_Offset2:
                    // Offsets 1 and 2 use vt.VolOffset1 here with 5000, position 50 on an exact
                    // match, while IsWarningLevel reads vt.VolOffset2 for them. The two builders
                    // fill both lists with the same 0 to 99000 values, so they agree.
                    mvfsb = (int)vt.VolOffset1.OrderBy((long p) => GetVoltageDiscount((long)((int)VOLTAGE_THRESHOLD.VolOffset1_Upper), p)).First();
                    maxIndex = (vt.VolOffset1.IndexOf((long)mvfsb)) > -1 ? vt.VolOffset1.IndexOf((long)mvfsb) : vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case Mainboard.SYSTEMINFORMATION.Vol_Offset3:
                    mvfsb = (int)vt.VolOffset3.OrderBy((long p) => GetVoltageDiscount((long)((int)VOLTAGE_THRESHOLD.VolOffset3_Upper), p)).First();
                    maxIndex = (vt.VolOffset3.IndexOf((long)mvfsb)) > -1 ? vt.VolOffset3.IndexOf((long)mvfsb) : vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case Mainboard.SYSTEMINFORMATION.Vol_Offset4:
                case Mainboard.SYSTEMINFORMATION.Vol_Offset5:
                case Mainboard.SYSTEMINFORMATION.Vol_Offset6:
                    mvfsb = (int)vt.VolOffset4.OrderBy((long p) => GetVoltageDiscount((long)((int)VOLTAGE_THRESHOLD.VolOffset4_Upper), p)).First();
                    // Offsets 4 to 6 use vt.VolOffset4 and 20000, position 200 on an exact match.
                    maxIndex = (vt.VolOffset4.IndexOf((long)mvfsb)) > -1 ? vt.VolOffset4.IndexOf((long)mvfsb) : vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }

        }

        /// <summary>
        /// Fills vt.Vol1 with a leading -1, then 60000 to 155000 in steps of 500, 192 entries in
        /// all. The -1 entry is what getVolDefault treats as the VCORE default.
        /// </summary>
        void buildVolTable1()
        {
            long min = 60000;
            long max = 155000;
            long cur = 0;
            int i = 0;

            vt.Vol1.Add(-1);
            // The loop ends only when cur equals max exactly, so max minus min must stay a
            // multiple of the 500 step or it will not stop.
            do
            {
                cur = min + 500 * i;
                vt.Vol1.Add(cur);
                i++;
            } while (cur != max);
        }
        /// <summary>
        /// Builds two runs, pairing each code with the value at the same index. Codes 46 down to 1
        /// give 60000 to 105000, then codes 128 to 222 give 106000 to 200000, at 1000 per code and
        /// 141 entries.
        /// </summary>
        void buildVolTable2()
        {
            int k = 46;
            for (; k >= 1; k--)
            {
                vt.Vol2ToSMBVal.Add(k);
                // The Math.Abs term is an exact step of 1000: code 40 gives (40 - 46) * 45000 /
                // -45 = 6000, so 66000.
                vt.Vol2.Add(60000 + Math.Abs(((k - 46) * 45000 / -45)));
            }
            k = 128;
            for (; k <= 222; k++)
            {
                vt.Vol2ToSMBVal.Add(k);
                vt.Vol2.Add(106000 + Math.Abs(((k - 128) * 94000 / 94)));
            }
        }
        /// <summary>
        /// Codes 163 down to 129 give 60000 to 94000, and codes 0 to 105 give 95000 to 200000, at
        /// 1000 per code and 141 entries. Code 0x80 never appears.
        /// </summary>
        void buildVolTable3()
        {
            int k = 163;
            for (; k >= 129; k--)
            {
                vt.Vol3ToSMBVal.Add(k);
                vt.Vol3.Add(60000 + Math.Abs(((k - 163) * 34000 / -34)));
            }
            k = 0;
            for (; k <= 105; k++)
            {
                vt.Vol3ToSMBVal.Add(k);
                vt.Vol3.Add(95000 + Math.Abs((k * 105000 / 105)));
            }
        }
        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000, and codes 0 to 100 give 100000 to 200000, 141
        /// entries.
        /// </summary>
        void buildVolTable4()
        {
            int k = 168;
            for (; k >= 129; k--)
            {
                vt.Vol4ToSMBVal.Add(k);
                vt.Vol4.Add(60000 + Math.Abs(((k - 168) * 39000 / -39)));
            }
            k = 0;
            for (; k <= 100; k++)
            {
                vt.Vol4ToSMBVal.Add(k);
                vt.Vol4.Add(100000 + Math.Abs((k * 100000 / 100)));
            }
        }
        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000, and codes 0 to 30 give 120000 to 150000, 91
        /// entries.
        /// </summary>
        void buildVolTable5()
        {
            int k = 188;
            for (; k >= 129; k--)
            {
                vt.Vol5ToSMBVal.Add(k);
                vt.Vol5.Add(60000 + Math.Abs(((k - 188) * 59000 / -59)));
            }
            k = 0;
            for (; k <= 30; k++)
            {
                vt.Vol5ToSMBVal.Add(k);
                vt.Vol5.Add(120000 + Math.Abs((k * 30000 / 30)));
            }
        }
        /// <summary>
        /// Codes 60 down to 1 give 60000 to 119000. The upper run starts at code 128 with 120000
        /// and ends at code 228 and 220000 when sMB contains "Z1", otherwise at code 168 and
        /// 160000.
        /// </summary>
        void buildVolTable6()
        {
            long gap = sMB.Contains("Z1") ? 228 : 168;
            long lower = sMB.Contains("Z1") ? 220000 : 160000;
            int k = 60;
            for (; k >= 1; k--)
            {
                vt.Vol6ToSMBVal.Add(k);
                vt.Vol6.Add(60000 + Math.Abs(((k - 60) * 59000 / -59)));
            }
            k = 128;
            for (; k <= gap; k++)
            {
                vt.Vol6ToSMBVal.Add(k);
                // Both choices keep 1000 per code, since the product is taken before the long
                // division. For example, code 150 gives 120000 + 22 * 100000 / 100 = 142000 in
                // either layout.
                vt.Vol6.Add(120000 + Math.Abs(((k - 128) * (lower - 120000) / (gap - 128))));
            }
        }
        /// <summary>
        /// 991 entries pairing code i with value i * 100, from 0 to 99000.
        /// </summary>
        void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add((long)i * 100);
            }
        }
        /// <summary>
        /// Same 0 to 99000 layout as the first offset list. getWarningLevel and IsWarningLevel each
        /// read one of the two for offsets 1 and 2, and they give equal answers while the layouts
        /// match.
        /// </summary>
        void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add((long)i * 100);
            }
        }
        void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add((long)i * 100);
            }
        }
        /// <summary>
        /// Same layout again; vt.VolOffset4 also serves offsets 5 and 6 in the warning checks.
        /// </summary>
        void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add((long)i * 100);
            }
        }
        void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add((long)i * 100);
            }
        }
        void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add((long)i * 100);
            }
        }
        /// <summary>
        /// Fills the lists for one setting index. The ratio lists are built only while still empty,
        /// FSB has no such check, and the voltage builders run only when SystemInfor names the
        /// setting. Each builder appends, except buildRefVolTable2, which clears first.
        /// </summary>
        void buildTable(int Vol)
        {
            switch (Vol)
            {
                case Mainboard.INFORMATIONT.GPU:
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case Mainboard.INFORMATIONT.RING:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case Mainboard.INFORMATIONT.CORE1:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case Mainboard.SYSTEMINFORMATION.FSB:
                    // Called on every pass through this case, with no emptiness check.
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case Mainboard.INFORMATIONT.VCORE:
                    // VCORE builds vt.Vol1, the list that getVol reads under VOL1 and setVol
                    // writes under VCORE.
                    if (SystemInfor(Mainboard.INFORMATIONT.VCORE, 0) != "") buildVolTable1();
                    break;
                case Mainboard.INFORMATIONT.VOL2:
                    if (SystemInfor(Mainboard.INFORMATIONT.VOL2, 0) != "") buildVolTable2();
                    break;
                case Mainboard.INFORMATIONT.VOL3:
                    if (SystemInfor(Mainboard.INFORMATIONT.VOL3, 0) != "") buildVolTable3();
                    break;
                case Mainboard.INFORMATIONT.VOL4:
                    if (SystemInfor(Mainboard.INFORMATIONT.VOL4, 0) != "") buildVolTable4();
                    break;
                case Mainboard.INFORMATIONT.VOL5:
                    if (SystemInfor(Mainboard.INFORMATIONT.VOL5, 0) != "") buildVolTable5();
                    break;
                case Mainboard.INFORMATIONT.VOL6:
                    if (SystemInfor(Mainboard.INFORMATIONT.VOL6, 0) != "") buildVolTable6();
                    break;
                case Mainboard.INFORMATIONT.REFVOL:
                    if (SystemInfor(Mainboard.INFORMATIONT.REFVOL, 0) != "") buildRefVolTable();
                    break;
                case Mainboard.INFORMATIONT.REFVOL2:
                    if (SystemInfor(Mainboard.INFORMATIONT.REFVOL2, 0) != "") buildRefVolTable2();
                    break;
                case Mainboard.INFORMATIONT.REFVOL3:
                    if (SystemInfor(Mainboard.INFORMATIONT.REFVOL3, 0) != "") buildRefVolTable3();
                    break;
                case Mainboard.INFORMATIONT.REFVOL4:
                    if (SystemInfor(Mainboard.INFORMATIONT.REFVOL4, 0) != "") buildRefVolTable4();
                    break;
                case Mainboard.INFORMATIONT.REFVOL5:
                    if (SystemInfor(Mainboard.INFORMATIONT.REFVOL5, 0) != "") buildRefVolTable5();
                    break;
                case Mainboard.INFORMATIONT.REFVOL6:
                    if (SystemInfor(Mainboard.INFORMATIONT.REFVOL6, 0) != "") buildRefVolTable6();
                    break;
                case Mainboard.INFORMATIONT.REFVOL7:
                    if (SystemInfor(Mainboard.INFORMATIONT.REFVOL7, 0) != "") buildRefVolTable7();
                    break;
                case Mainboard.INFORMATIONT.REFVOL8:
                    if (SystemInfor(Mainboard.INFORMATIONT.REFVOL8, 0) != "") buildRefVolTable8();
                    break;
                case Mainboard.INFORMATIONT.VOLOFFSET1:
                    if (SystemInfor(Mainboard.INFORMATIONT.VOLOFFSET1, 0) != "") buildVolOffsetTable1();
                    break;
                case Mainboard.INFORMATIONT.VOLOFFSET2:
                    if (SystemInfor(Mainboard.INFORMATIONT.VOLOFFSET2, 0) != "") buildVolOffsetTable2();
                    break;
                case Mainboard.INFORMATIONT.VOLOFFSET3:
                    if (SystemInfor(Mainboard.INFORMATIONT.VOLOFFSET3, 0) != "") buildVolOffsetTable3();
                    break;
                case Mainboard.INFORMATIONT.VOLOFFSET4:
                    if (SystemInfor(Mainboard.INFORMATIONT.VOLOFFSET4, 0) != "") buildVolOffsetTable4();
                    break;
                case Mainboard.INFORMATIONT.VOLOFFSET5:
                    if (SystemInfor(Mainboard.INFORMATIONT.VOLOFFSET5, 0) != "") buildVolOffsetTable5();
                    break;
                case Mainboard.INFORMATIONT.VOLOFFSET6:
                    if (SystemInfor(Mainboard.INFORMATIONT.VOLOFFSET6, 0) != "") buildVolOffsetTable6();
                    break;
                case Mainboard.INFORMATIONT.FANSPEED:
                    string fanspeed;
                    // Fan thresholds run from 100 rpm to 5000 rpm in steps of 100, 50 strings.
                    for (int i = 1; i <= 50; i++)
                    {
                        fanspeed = i * 100 + " rpm";
                        csFanThreshold.Add(fanspeed);
                    }
                    break;
                //CPU fan 1, CPU fan 2
                case 52:
                // Both CPU fan indices append the same four percentages, so building both gives
                // csFanCtl eight entries.
                case 53:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// Codes 254 down to 129 give 124000 to 249000, and codes 0 to 127 give 250000 to 377000,
        /// at 1000 per code and 254 entries.
        /// </summary>
        void buildRefVolTable()
        {
            int k = 254;
            for (; k >= 129; k--)
            {
                vt.DDRRefToSMBVal.Add(k);
                vt.DDRRef.Add(124000 + Math.Abs(((k - 254) * 125000 / -125)));
            }

            k = 0;
            for (; k <= 127; k++)
            {
                vt.DDRRefToSMBVal.Add(k);
                vt.DDRRef.Add(250000 + Math.Abs((k * 127000 / 127)));
            }
        }

        /// <summary>
        /// Derives the DDRRef2 lists from the current DRAM setting, with half the vt.Vol6 value as
        /// the midpoint. The lower run climbs from 12000 to 500 below the midpoint, and the upper
        /// run goes from the midpoint to 123500, both at 500 per code. With DRAM at 120000, the
        /// midpoint is 60000, codes 96 down to 1 give 12000 to 59500, and codes 128 to 255 give
        /// 60000 to 123500.
        /// </summary>
        void buildRefVolTable2()
        {
            int tempVol = 0;
            // Reads the DRAM register through getVol, so vt.Vol6 must already be filled. A code
            // with no entry gives -1, and with it the 60000 fallback.
            getVol(Mainboard.INFORMATIONT.VOL6, ref tempVol, true);
            long VcoreVID = tempVol >= 0 ? vt.Vol6[tempVol] / 2 : 60000;
            long minVol = 1;
            long upperVol = VcoreVID - 500;
            long midVid = 128;
            long midVol = VcoreVID;

            // Clearing first means a second run replaces both lists instead of appending to them.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            // mid is the top code of the lower run: (59500 - 12000) / 500 + 1 = 96 in the 120000
            // example.
            int mid = (int)((upperVol - 12000) / 500) + 1;
            int k = mid;
            for (; k >= minVol; k--)
            {
                // Codes above 127 are capped. With DRAM at 160000, mid is 136 and codes 136 down
                // to 127 all store 127, so getVol's IndexOf finds only the first of them.
                vt.DDRRef2ToSMBVal.Add(k > 127 ? 127 : k);
                // A negative over a negative gives the step. With mid 96 and upper 59500, code 50
                // gives 12000 + 46 * 47500 / 95 = 35000.
                vt.DDRRef2.Add(12000 + Math.Abs(((k - mid) * (upperVol - 12000) / (minVol - mid))));
            }

            // temp is the last code of the upper run: (123500 - 60000) / 500 + 128 = 255 in the
            // example.
            int temp = (int)((123500 - midVol) / 500) + (int)midVid;
            k = (int)midVid;
            for (; k <= temp; k++)
            {
                // Codes above 254 are capped at 254, so in the example code 255 is stored as 254.
                vt.DDRRef2ToSMBVal.Add(k > 254 ? 254 : k);
                vt.DDRRef2.Add(midVol + Math.Abs(((k - midVid) * (123500 - midVol) / (temp - midVid))));
            }
        }

        /// <summary>
        /// Fills the DDRRef3 lists: codes 96 down to 1 give 12000 to 59500, and codes 128 to 255
        /// give 60000 to 123500, at 500 per code and 224 entries. This matches buildRefVolTable2's
        /// output for DRAM at 120000, except that code 255 is not capped here.
        /// </summary>
        void buildRefVolTable3()
        {
            int k = 96;
            for (; k >= 1; k--)
            {
                vt.DDRRef3ToSMBVal.Add(k);
                vt.DDRRef3.Add(12000 + Math.Abs(((k - 96) * 47500 / -95)));
            }

            k = 128;
            for (; k <= 255; k++)
            {
                vt.DDRRef3ToSMBVal.Add(k);
                vt.DDRRef3.Add(60000 + Math.Abs(((k - 128) * 63500 / 127)));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable4, written to the DDRRef4 lists: 60000 to 99000 on codes 168
        /// to 129, then 100000 to 200000 on codes 0 to 100.
        /// </summary>
        void buildRefVolTable4()
        {
            int k = 168;
            for (; k >= 129; k--)
            {
                vt.DDRRef4ToSMBVal.Add(k);
                vt.DDRRef4.Add(60000 + Math.Abs(((k - 168) * 39000 / -39)));
            }

            k = 0;
            for (; k <= 100; k++)
            {
                vt.DDRRef4ToSMBVal.Add(k);
                vt.DDRRef4.Add(100000 + Math.Abs((k * 100000 / 100)));
            }
        }
        /// <summary>
        /// Same layout as vt.Vol1: a leading -1, then 60000 to 155000 in steps of 500, 192 entries.
        /// The -1 is what getVolDefault picks as the GT default.
        /// </summary>
        void buildRefVolTable5()
        {
            long min = 60000;
            long max = 155000;
            long cur = 0;
            int i = 0;

            vt.DDRRef5.Add(-1);
            do
            {
                cur = min + 500 * i;
                vt.DDRRef5.Add(cur);
                i++;
            } while (cur != max);
        }

        /// <summary>
        /// Same 141-entry layout as buildVolTable4, for the DDRRef6 lists.
        /// </summary>
        void buildRefVolTable6()
        {
            int k = 168;
            for (; k >= 129; k--)
            {
                vt.DDRRef6ToSMBVal.Add(k);
                vt.DDRRef6.Add(60000 + Math.Abs(((k - 168) * 39000 / -39)));
            }

            k = 0;
            for (; k <= 100; k++)
            {
                vt.DDRRef6ToSMBVal.Add(k);
                vt.DDRRef6.Add(100000 + Math.Abs((k * 100000 / 100)));
            }
        }

        /// <summary>
        /// Same 141-entry layout as buildVolTable4, for the DDRRef7 lists.
        /// </summary>
        void buildRefVolTable7()
        {
            int k = 168;
            for (; k >= 129; k--)
            {
                vt.DDRRef7ToSMBVal.Add(k);
                vt.DDRRef7.Add(60000 + Math.Abs(((k - 168) * 39000 / -39)));
            }

            k = 0;
            for (; k <= 100; k++)
            {
                vt.DDRRef7ToSMBVal.Add(k);
                vt.DDRRef7.Add(100000 + Math.Abs((k * 100000 / 100)));
            }
        }

        /// <summary>
        /// Same 141-entry layout as buildVolTable4, for the DDRRef8 lists.
        /// </summary>
        void buildRefVolTable8()
        {
            int k = 168;
            for (; k >= 129; k--)
            {
                vt.DDRRef8ToSMBVal.Add(k);
                vt.DDRRef8.Add(60000 + Math.Abs(((k - 168) * 39000 / -39)));
            }

            k = 0;
            for (; k <= 100; k++)
            {
                vt.DDRRef8ToSMBVal.Add(k);
                vt.DDRRef8.Add(100000 + Math.Abs((k * 100000 / 100)));
            }
        }

        /// <summary>
        /// Writes the setting found at list position pos. Every branch indexes its list with pos
        /// directly, so pos must be a valid position in that list, as getVol, getVolDefault or
        /// getWarningLevel produce. Settings without a SystemInfor name are left unwritten, apart
        /// from the GPIO call before REFVOL to REFVOL3.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case Mainboard.INFORMATIONT.RING:
                    // The ring multiplier is written as the float stored at pos.
                    if (SystemInfor(Mainboard.INFORMATIONT.RING, 0) != "") setRingMutilper(vt.RingRatio[pos]);

                    break;
                case Mainboard.INFORMATIONT.VCORE:
                    if (SystemInfor(Mainboard.INFORMATIONT.VCORE, 0) != "")
                    {
                        if (bSupportISL)
                        {
                            // With isl95858 present, the list value goes straight to its register
                            // through setVolReg with argument 0, the same one getVol reads.
                            isl95858.setVolReg(0x80, (int)vt.Vol1[pos], 0);
                        }
                        else
                        {
                            // Without isl95858, setVol1 and setRingVol both receive the same
                            // value. VOL/CPU=on then tells getVol to stop using the BIOS core
                            // figure.
                            setVol1((int)vt.Vol1[pos]);
                            setRingVol((int)vt.Vol1[pos]);
                            read_INI.IniWriteValue("VOL", "CPU", "on");
                        }
                    }

                    break;
                //SA voltage
                case Mainboard.INFORMATIONT.VOL2:
                    // Code 0x80 is written as 0x00, matching getVol's reverse swap. In lists
                    // without 0x80 the code is written unchanged.
                    if (SystemInfor(Mainboard.INFORMATIONT.VOL2, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol2ToSMBVal[pos]);
                    break;
                //IO voltage
                case Mainboard.INFORMATIONT.VOL3:
                    if (SystemInfor(Mainboard.INFORMATIONT.VOL3, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol3ToSMBVal[pos]);
                    break;
                case Mainboard.INFORMATIONT.VOL4:
                    if (SystemInfor(Mainboard.INFORMATIONT.VOL4, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol4ToSMBVal[pos]);
                    break;
                //PLL OC voltage
                case Mainboard.INFORMATIONT.VOL5:
                    if (SystemInfor(Mainboard.INFORMATIONT.VOL5, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol5ToSMBVal[pos]);
                    break;
                //DRAM voltage
                case Mainboard.INFORMATIONT.VOL6:
                    if (SystemInfor(Mainboard.INFORMATIONT.VOL6, 0) != "")
                    {
                        // The current DRAM position is read first, so the change is written in
                        // steps of at most five list positions rather than in one jump.
                        int currentpos = 0;
                        getVol(Mainboard.INFORMATIONT.VOL6, ref currentpos, true);
                        if (currentpos < 0) currentpos = pos;
                        // Moving up or staying put uses the first loop. If pos equals the current
                        // position, a single write happens and the loop stops.
                        if (pos >= currentpos)
                        {
                            while (true)
                            {
                                // Example: from index 10 to 23 the writes go to 15, 20, then 23.
                                // If the current position is unknown (-1), pos is written directly.
                                currentpos = pos > currentpos + 5 ? currentpos + 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[currentpos] == 0x80 ? 0x00 : vt.Vol6ToSMBVal[currentpos]);
                                if (pos == currentpos) break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                // Downward mirror of the loop above: going from 23 to 10, the
                                // writes go to 18, 13, then 10.
                                currentpos = pos < currentpos - 5 ? currentpos - 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[currentpos] == 0x80 ? 0x00 : vt.Vol6ToSMBVal[currentpos]);
                                if (pos == currentpos) break;
                            }
                        }
                    }
                    break;

                case Mainboard.INFORMATIONT.REFVOL:
                    // This GPIO call runs before the name check. SystemInfor returns empty for
                    // REFVOL, REFVOL2 and REFVOL3 in this class, so for those three only the GPIO
                    // call happens and no byte is written.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(Mainboard.INFORMATIONT.REFVOL, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRefToSMBVal[pos]);
                    break;
                //REF vol 2
                case Mainboard.INFORMATIONT.REFVOL2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(Mainboard.INFORMATIONT.REFVOL2, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                //REF vol 3
                case Mainboard.INFORMATIONT.REFVOL3:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    // REFVOL3 takes its code from the DDRRef2 list, like REFVOL2, but writes to
                    // its own device and register.
                    if (SystemInfor(Mainboard.INFORMATIONT.REFVOL3, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                //REF vol 4
                case Mainboard.INFORMATIONT.REFVOL4:
                    if (SystemInfor(Mainboard.INFORMATIONT.REFVOL4, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                //Intergate gfx
                case Mainboard.INFORMATIONT.REFVOL5:
                    if (SystemInfor(Mainboard.INFORMATIONT.REFVOL5, 0) != "")
                    {
                        // setGTVol is called on both paths. Only the path without isl95858 sets
                        // VOL/GPU=on, which makes getVol skip the BIOS GT figure.
                        setGTVol((int)vt.DDRRef5[pos]);
                        if (!bSupportISL)
                            read_INI.IniWriteValue("VOL", "GPU", "on");
                    }
                    break;
                case Mainboard.INFORMATIONT.REFVOL6:
                    if (SystemInfor(Mainboard.INFORMATIONT.REFVOL6, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                // PCH voltage
                case Mainboard.INFORMATIONT.REFVOL7:
                    if (SystemInfor(Mainboard.INFORMATIONT.REFVOL7, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                // ST PLL voltage
                case Mainboard.INFORMATIONT.REFVOL8:
                    if (SystemInfor(Mainboard.INFORMATIONT.REFVOL8, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case Mainboard.INFORMATIONT.VOLOFFSET1:
                    if (SystemInfor(Mainboard.INFORMATIONT.VOLOFFSET1, 0) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case Mainboard.INFORMATIONT.VOLOFFSET2:
                    if (SystemInfor(Mainboard.INFORMATIONT.VOLOFFSET2, 0) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case Mainboard.INFORMATIONT.VOLOFFSET3:
                    if (SystemInfor(Mainboard.INFORMATIONT.VOLOFFSET3, 0) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case Mainboard.INFORMATIONT.VOLOFFSET4:
                    if (SystemInfor(Mainboard.INFORMATIONT.VOLOFFSET4, 0) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case Mainboard.INFORMATIONT.VOLOFFSET5:
                    if (SystemInfor(Mainboard.INFORMATIONT.VOLOFFSET5, 0) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case Mainboard.INFORMATIONT.VOLOFFSET6:
                    if (SystemInfor(Mainboard.INFORMATIONT.VOLOFFSET6, 0) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Maps an info index to a display string. An empty result switches the setting off:
        /// getVol, setVol and the voltage builders in buildTable skip it. Several entries depend on
        /// sMB containing "Z1", and "1" serves as a plain yes flag for indices that need no text.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string strName = "";
            byte num = 0;
            switch (info)
            {
                //CPU
                case 71:
                    strName = "Intel";
                    break;
                case 72:
                    strName = sMB;
                    break;
                //CHIP
                case 73:
                    strName = "Intel";
                    break;
                case 74:
                    strName = sMB;
                    break;

                //SuperIO
                case 75:
                    strName = "Nuvoton";
                    break;
                case 76:
                    strName = "NCT6793D";
                    break;

                //Voltage
                case Mainboard.INFORMATIONT.RING:
                    // Empty whenever CPU.LockMailBox() is true. Otherwise the name appears only if
                    // the last vt.Multiplier entry equals 83, so that list must already hold at
                    // least one entry.
                    strName = CPU.LockMailBox() ? "" : vt.Multiplier[vt.Multiplier.Count -1].Equals(83f)? "Ring Ratio" : "";
                    break;
                case Mainboard.INFORMATIONT.CORE1:
                    strName = "CPU Ratio";
                    break;
                //CPU Temperature
                case 1:
                    strName = "1";
                    break;
                case 2:
                    strName = "1";
                    break;
                case Mainboard.INFORMATIONT.FSB:
                    // Base clock, core voltage, GT voltage and index 60 are offered only when sMB
                    // contains "Z1".
                    strName = sMB.Contains("Z1") ? "Base Clock (MHz)" : "";
                    break;
                case 32:
                    strName = "1";
                    break;
                case 35:
                    strName = "1";
                    break;

                case Mainboard.INFORMATIONT.VCORE:
                    strName = sMB.Contains("Z1") ? "CPU Core voltage" : "";
                    break;
                case Mainboard.INFORMATIONT.VOL2:
                    strName = "SA voltage";
                    break;
                case Mainboard.INFORMATIONT.VOL3:
                    strName = "IO voltage";
                    break;
                case Mainboard.INFORMATIONT.VOL4:
                    // Cases that only break leave the name empty, so these settings are neither
                    // built, read nor written.
                    break;
                case Mainboard.INFORMATIONT.VOL5:
                    strName = "PLL OC voltage";
                    break;
                case Mainboard.INFORMATIONT.VOL6:
                    strName = "DRAM voltage";
                    break;
                case 12:
                    strName = "DDR VREF";
                    break;
                case Mainboard.INFORMATIONT.REFVOL:
                    break;
                case Mainboard.INFORMATIONT.REFVOL2:
                    break;
                case Mainboard.INFORMATIONT.REFVOL3:
                    break;
                case Mainboard.INFORMATIONT.REFVOL4:
                    break;
                case Mainboard.INFORMATIONT.REFVOL5:
                    strName = sMB.Contains("Z1") ? "GT voltage" : "";
                    break;
                case Mainboard.INFORMATIONT.REFVOL6:
                    break;
                case Mainboard.INFORMATIONT.REFVOL7:
                    strName = "PCH voltage";
                    break;
                case Mainboard.INFORMATIONT.REFVOL8:
                    strName = "ST PLL Voltage";
                    break;
                //CPU Performance Overclocking Settings
                case Mainboard.INFORMATIONT.VOLOFFSET1:
                    break;
                case Mainboard.INFORMATIONT.VOLOFFSET2:
                    break;
                case Mainboard.INFORMATIONT.VOLOFFSET3:
                    break;
                case Mainboard.INFORMATIONT.VOLOFFSET4:
                    break;
                case Mainboard.INFORMATIONT.VOLOFFSET5:
                    break;
                case Mainboard.INFORMATIONT.VOLOFFSET6:
                    break;
                //CHIP Voltage
                case Mainboard.INFORMATIONT.HWVOL1:
                    strName = "GT voltage";
                    break;
                case Mainboard.INFORMATIONT.HWVOL2:
                    strName = "DRAM voltage";
                    break;
                case Mainboard.INFORMATIONT.HWVOL3:
                    strName = "CPU IO voltage";
                    break;
                case Mainboard.INFORMATIONT.HWVOL4:
                    strName = "CPU SA voltage";
                    break;
                case Mainboard.INFORMATIONT.HWVOL5:
                    break;
                case Mainboard.INFORMATIONT.HWVOL6:
                    break;
                case Mainboard.INFORMATIONT.HWVOL7:
                    break;
                //Fan Speed
                case Mainboard.INFORMATIONT.FANSPEED://fan threshold
                    break;

                //Others Fan Setting 
                case 52:
                    strName = "CPU fan 1";
                    break;
                case 53:
                    strName = "CPU fan 2";
                    break;
                case 54:
                    strName = "SYS fan 1";
                    break;
                case 55:
                    strName = "SYS fan 2";
                    break;
                case 56:
                    strName = "SYS fan 3";
                    break;
                case 57:
                    break;
                //CPU Information
                case 59:
                    strName = "1";
                    break;
                case 60:
                    strName = sMB.Contains("Z1") ? "1" : "";
                    break;
                case 61:
                    strName = "1";
                    break;
                //Others
                case 63:
                    strName = "CPU";
                    break;
                case 64:
                    strName = "System";
                    break;
                case 65:
                    strName = "";
                    break;
                //Audio 
                case 68:
                    strName = "Realtek";
                    break;
                case 70:
                    strName = "Realtek";
                    break;

                //NewBios
                case 80:
                    // Bit 6 of the flag byte decides: 0x40 gives "1", and 0x3F gives an empty
                    // string.
                    num = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    strName = ((num & 64) >> 6 == 1) ? "1" : "";
                    break;
                case 81:
                    // Only the top bit of the byte counts, so any value from 0x80 to 0xFF gives
                    // "1".
                    strName = (Convert.ToByte(Class_PELRAVELCommService.get_NewBios()) >> 7 == 1) ? "1" : "";
                    break;
            }
            return strName;
        }
    }
}
