/*
 * Manages one mainboard's tuning and monitoring. It builds lookup tables that pair raw register or
 * SMBus byte values with voltages, in units where getVol's division by 100000 turns 136000 into
 * 1.36. It reads temperatures and voltages from the Super I/O, SMBus, BIOS data and CPU services,
 * and writes chosen table entries back to the hardware. The constructor fills the tables through
 * buildTable before anything else runs. After that the class works in table positions: getVol
 * returns a value plus its position, getVolDefault and getWarningLevel return positions, and
 * setVol takes a position and writes the paired raw value. SystemInfor gates most hardware access,
 * and most readings are cached so that calls with bHWAction false return the last value read.
 */
using CommandCenter.Class;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CommandCenter.MB.H310
{
    /// <summary>
    /// Mainboard subclass for one board model. vt, read_INI, sMB, CPU, the m_ cache fields, pv3203
    /// and helpers such as getVolOffset, setVol1 and GetVoltageDiscount are inherited, because they
    /// are used here without being declared.
    /// </summary>
    class MS7C17_1 : Mainboard
    {
        /// <summary>
        /// Runs its steps in a fixed order: open the settings file, build the tables, clear one
        /// fan-mode bit on two Super I/O registers, then set the sensor and fan fields. The tables
        /// must exist before any getVol, setVol or warning call, because those index into vt
        /// without first checking that a list is filled.
        /// </summary>
        public MS7C17_1()
        {
            int byVal, byVal2;

            // The settings file holds the "on" flags that setVol writes under section VOL for the
            // CPU and GPU voltages. It may also hold a Ring entry, which getVol uses in place of
            // the BIOS value.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");

            // Runs buildTable for codes 0 to 31 on thread-pool threads, in no fixed order, and
            // logs each code by its SYSTEMINFOR name first. Parallel.For returns only after every
            // code has finished. Codes above 31, such as the fan lists in buildTable, are not
            // built here.
            Parallel.For(0, 32, i => { Class_LogMessage.WriteLog("Motherboard check table : " + ((Mainboard.SYSTEMINFOR)i).ToString(), false); buildTable(i); });

            // Reads the fan-mode bytes at registers 93 and 94 of bank 0, so that one bit can be
            // changed without disturbing the rest of each byte.
            byVal = Class_PELRAVELSuperIOService.hw_getnFanMode(0, 93);
            byVal2 = Class_PELRAVELSuperIOService.hw_getnFanMode(0, 94);

            // Masking with 247 clears only the bit worth 8. For example, a read of 44 (0x2C)
            // becomes 36 (0x24), and a byte with that bit already clear is written back unchanged.
            byVal &= 247;
            byVal2 &= 247;

            // Writes both bytes back. The read must come before the write, or the other bits of
            // each register would be overwritten.
            Class_PELRAVELSuperIOService.hw_setnFanMode(0, 93, byVal);
            Class_PELRAVELSuperIOService.hw_setnFanMode(0, 94, byVal2);

            // nCPUtemp2 is the Super I/O register that getTemp reads for code 93. The fan bank,
            // speed and default fields are assigned after the fan-mode writes.
            nCPUtemp2 = 0x92;
            nSysFan1 = 0xC0;
            nSysFan1_Bank = 1;
            nSysFan1_Speed = 1;

            nDefaultSysFan_1 = 0x0;
            nDefaultSysFanSpeed_1 = 0x3F;

        }

        /// <summary>
        /// Returns the temperature for a reading code. With bHWAction true, and a non-empty
        /// SystemInfor for the same code, it reads the hardware and stores the value in the
        /// matching m_ field. Otherwise it returns the value stored by the last such read. Codes 94
        /// and 95 ask the CPU service directly, and any other code returns 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int result = 0;
            switch (Temp)
            {
                // A Super I/O reading of exactly 0 or 255 is treated as no value. The CPU service
                // is used instead: getCPUCoreTempTjmax minus getCPUCoreTemp, so 100 and 35 give
                // 65.
                case 81: //CPU 
                    if (bHWAction && SystemInfor(Temp) != "")
                    {
                        m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp);

                        if (m_CPUTemp == 0 || m_CPUTemp == 255)
                            m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    }
                    result = m_CPUTemp;
                    break;
                // The CPU socket reads the nCPUtemp2 register set in the constructor and uses the
                // same 0/255 fallback as the CPU case, stored in its own field.
                case 93: //CPU socket
                    if (bHWAction && SystemInfor(Temp) != "")
                    {
                        m_CPUTemp2 = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp2);

                        if (m_CPUTemp2 == 0 || m_CPUTemp2 == 255)
                            m_CPUTemp2 = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    }
                    result = m_CPUTemp2;
                    break;
                // The system temperature comes from hw7_GetTemperature(0). A value of 255 or more
                // keeps the previous m_SYSTemp, so one bad read does not replace a good one.
                case 82: //System
                    if (bHWAction && SystemInfor(Temp) != "")
                    {
                        var temp = Class_PELRAVELSuperIOService.hw7_GetTemperature(0);
                        m_SYSTemp = temp < 255 ? temp : m_SYSTemp;
                    }
                    result = m_SYSTemp;
                    break;
                // Codes 83 to 87 follow the same rule through hw_GetnVolt on their own register
                // fields: a reading of 255 or above keeps the cached value, and any lower value
                // replaces it.
                case 83: //NB
                    if (bHWAction && SystemInfor(Temp) != "")
                    {
                        var temp = Class_PELRAVELSuperIOService.hw_GetnVolt(nNBtemp);
                        m_NBTemp = temp < 255 ? temp : m_NBTemp;
                    }
                    result = m_NBTemp;
                    break;
                case 84: //System 2
                    if (bHWAction && SystemInfor(Temp) != "")
                    {
                        var temp = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp2);
                        m_SYSTemp2 = temp < 255 ? temp : m_SYSTemp2;
                    }
                    result = m_SYSTemp2;
                    break;
                case 85: //System 3
                    if (bHWAction && SystemInfor(Temp) != "")
                    {
                        var temp = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp3);
                        m_SYSTemp3 = temp < 255 ? temp : m_SYSTemp3;
                    }
                    result = m_SYSTemp3;
                    break;
                case 86: //System 4
                    if (bHWAction && SystemInfor(Temp) != "")
                    {
                        var temp = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp4);
                        m_SYSTemp4 = temp < 255 ? temp : m_SYSTemp4;
                    }
                    result = m_SYSTemp4;
                    break;
                case 87: //System 5
                    if (bHWAction && SystemInfor(Temp) != "")
                    {
                        var temp = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp5);
                        m_SYSTemp5 = temp < 255 ? temp : m_SYSTemp5;
                    }
                    result = m_SYSTemp5;
                    break;
                // Codes 94 and 95 skip both the bHWAction and SystemInfor checks, so they read the
                // CPU service on every call, even when other codes return cached values.
                case 94://CPU core
                    result = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case 95://Processor Hot Spot
                    result = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
            }

            // A code with no case reaches this point with result still 0.
            return result;
        }

        /// <summary>
        /// Returns one setting or reading as a float and reports through pos1 where the current
        /// value sits in its table. Only the table-backed codes change pos1, and only after a
        /// hardware read; -1 means the read value is not in the table, so callers that index with
        /// pos1 must check for it. Every branch works in table units, and the common tail divides
        /// by 100000.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float result = 0;
            byte byVal = 0;

            // Reset first, so a skipped hardware read, or a code without a table such as 42 to 48,
            // reports position 0.
            pos1 = 0;

            List<string> bios = new List<string>();
            string strValue = "";
            bool bSuccess = false;
            switch (Vol)
            {
                // An INI Ring entry takes precedence over the BIOS value. If the INI entry is
                // empty and the BIOS lookup fails or its text will not parse, the ratio becomes
                // -1. Only the BIOS parse is inside try, so a non-numeric INI entry makes
                // Convert.ToInt16 throw.
                case 3://Ring
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        strValue = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(strValue))
                        {
                            strValue = Class_MSIBIOSDataService.GetBIOS(ref bios, "Ring Ratio", ref bSuccess);
                            if (bSuccess)
                            {
                                try
                                {
                                    result = Class_LogMessage.StringToInt(strValue);
                                }
                                catch (Exception)
                                {
                                    result = -1;
                                }
                            }
                            else
                                result = -1;
                        }
                        else
                            result = Convert.ToInt16(strValue);

                        // pos1 is the ratio's position in vt.RingRatio. This case hands that
                        // position, not the ratio, to the final scaling.
                        pos1 = vt.RingRatio.IndexOf(result);
                    }
                    result = pos1;
                    break;
                // Until setVol has written "on" under VOL/CPU, the value comes from the BIOS item
                // "CPU Core Voltage". The name is tried as is first, then with a trailing space
                // under Overclocking. A failed lookup, a parse exception, a parsed value of 0 or
                // less, or the INI flag all fall back to getVCoreOffset().
                case 6: //CPU core Vol
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            strValue = Class_MSIBIOSDataService.GetBIOS(ref bios, "CPU Core Voltage", ref bSuccess);
                            if (!bSuccess)
                                strValue = Class_MSIBIOSDataService.GetBIOSC(ref bios, "CPU Core Voltage ", "Overclocking", ref bSuccess, "");

                            if (bSuccess)
                            {
                                try
                                {
                                    int val = (int)Class_LogMessage.StringToInt(strValue);
                                    // The parsed BIOS value is multiplied by 100 into table units.
                                    // For example, 1200 becomes 120000, which the common tail
                                    // reports as 1.2.
                                    m_Vol1 = val > 0 ? val * 100 : getVCoreOffset();
                                }
                                catch (Exception)
                                {
                                    m_Vol1 = getVCoreOffset();
                                }
                            }
                            else
                                m_Vol1 = getVCoreOffset();
                        }
                        else
                            m_Vol1 = getVCoreOffset();


                        // Snaps m_Vol1 to the vt.Vol1 entry that GetVoltageDiscount ranks lowest
                        // against it. OrderBy is a stable sort, so on a tie the earlier entry
                        // wins. If that entry is exactly 120000, the position is 121, because
                        // entry 0 is -1 and the rest run from 60000 in steps of 500.
                        pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    result = m_Vol1;
                    break;
                // Register 32 of pv3203 is multiplied by 100 and snapped to vt.Vol2 (60000 to
                // 200000 in steps of 1000). setVol divides by 100 when writing it back, so the two
                // stay inverse.
                case 7: //System Agent Vol
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        m_Vol2 = pv3203.getVolReg(32) * 100;
                        m_Vol2 = vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First();
                        pos1 = vt.Vol2.IndexOf(m_Vol2);
                    }

                    result = m_Vol2;
                    break;
                // Reads one SMBus byte from the VOL3 slave and port pair, finds it in the raw
                // list, and takes the voltage at the same position. A raw 0x80 is looked up as 0,
                // the default position. A byte not in the list leaves pos1 at -1 and m_Vol3
                // unchanged. Convert.ToByte throws OverflowException for values outside 0 to 255.
                case 8: //Serial Vol1
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        byVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));

                        if (byVal == 0x80)
                            byVal = 0;

                        // Example: a read of 10 comes after the 35 entries for raw 163 down to
                        // 129, so it sits at position 45 and maps to 95000 + 10 * 1000 = 105000.
                        pos1 = vt.Vol3ToSMBVal.IndexOf(byVal);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    result = m_Vol3;
                    break;
                // Same lookup for port 2 of slave 0x2A. Its table puts raw 168 down to 129 first
                // (40 entries), then 0 to 100, so raw 0 is at position 40.
                case 9: //Serial Vol2
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        byVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));

                        if (byVal == 0x80)
                            byVal = 0;

                        pos1 = vt.Vol4ToSMBVal.IndexOf(byVal);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    result = m_Vol4;
                    break;
                // Same lookup for port 3 of slave 0x26. Here raw 0 sits at position 60, after 188
                // down to 129, and maps to 120000.
                case 10://Serial Vol3
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        byVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));

                        if (byVal == 0x80)
                            byVal = 0;

                        pos1 = vt.Vol5ToSMBVal.IndexOf(byVal);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    result = m_Vol5;
                    break;
                // DRAM voltage on port 1 of slave 0x26. setVol moves this value in capped steps
                // from the position read here, and buildRefVolTable2 reads it to size the table
                // for codes 18 and 19.
                case 11://Serial Vol4 DRAM Vol
                    if (bHWAction && SystemInfor(Vol) != "")
                    {

                        byVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));

                        if (byVal == 0x80)
                            byVal = 0;

                        pos1 = vt.Vol6ToSMBVal.IndexOf(byVal);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }

                    result = m_Vol6;
                    break;
                // DDR VREF on port 3 of slave 0x28, using vt.DDRRef: raw 254 down to 129, then 0
                // to 127.
                case 17://DDR VREF
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        byVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));

                        if (byVal == 0x80)
                            byVal = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(byVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol1;
                    break;
                // Codes 18 and 19 turn a read of 0 into 0x80 instead, because their table holds
                // raw 128 and setVol writes 128 as 0. Both look up vt.DDRRef2, which
                // buildRefVolTable2 builds around the DRAM voltage.
                case 18:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        byVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (byVal == 0)
                            byVal = 0x80;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(byVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    result = m_RefVol2;
                    break;
                // Code 19 reads port 2 of slave 0x28 but shares the vt.DDRRef2 lists with code 18.
                // Each code keeps its own cache field.
                case 19:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        byVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (byVal == 0)
                            byVal = 0x80;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(byVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    result = m_RefVol3;
                    break;
                // Codes 20, 22, 24, 25 and 26 use the 0x80-to-0 rule with their own table pairs.
                // Code 23 uses the 0-to-0x80 rule because its table holds raw 128.
                case 20:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        byVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));

                        if (byVal == 0x80)
                            byVal = 0;

                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(byVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    result = m_RefVol4;
                    break;
                // Mirrors the CPU core case, with INI flag VOL/GPU, BIOS item "CPU GT Voltage" and
                // fallback getGTOffset(). The value is then snapped to vt.DDRRef5, which is built
                // to the same values as vt.Vol1.
                case 21:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                        {
                            strValue = Class_MSIBIOSDataService.GetBIOS(ref bios, "CPU GT Voltage", ref bSuccess);
                            if (!bSuccess)
                                strValue = Class_MSIBIOSDataService.GetBIOSC(ref bios, "CPU GT Voltage ", "Overclocking", ref bSuccess, "false");

                            if (bSuccess)
                            {
                                try
                                {
                                    int val = (int)Class_LogMessage.StringToInt(strValue);
                                    m_RefVol5 = val > 0 ? val * 100 : getGTOffset();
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


                        // pos1 becomes the position of the entry GetVoltageDiscount ranks lowest,
                        // and m_RefVol5 is replaced by that entry, so the returned value is always
                        // a table value.
                        pos1 = vt.DDRRef5.IndexOf((int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    result = m_RefVol5;
                    break;
                case 22:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        byVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));

                        if (byVal == 0x80)
                            byVal = 0;

                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(byVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    result = m_RefVol6;
                    break;
                case 23:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        byVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        if (byVal == 0)
                            byVal = 0x80;

                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(byVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    result = m_RefVol7;
                    break;
                case 24:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        byVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));

                        if (byVal == 0x80)
                            byVal = 0;

                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(byVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    result = m_RefVol8;
                    break;
                case 25:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        byVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));

                        if (byVal == 0x80)
                            byVal = 0;

                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(byVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                            m_RefVol9 = vt.DDRRef9[pos1];
                    }
                    result = m_RefVol9;
                    break;
                case 26:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        byVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));

                        if (byVal == 0x80)
                            byVal = 0;

                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(byVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                            m_RefVol10 = vt.DDRRef10[pos1];
                    }
                    result = m_RefVol10;
                    break;
                // Offset codes 27 to 32 call getVolOffset with indexes 0, 2, 1, 3, 4 and 5, and
                // setVol uses the same order, so each code reads the offset it writes. The
                // position is an exact match in a list of 0 to 99000 in steps of 100. So 2500
                // gives position 25, and a value off that grid gives -1.
                case 27:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    result = m_VolOffset1;
                    break;
                case 28:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    result = m_VolOffset2;
                    break;
                case 29:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);

                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    result = m_VolOffset3;
                    break;
                case 30:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    result = m_VolOffset4;
                    break;
                case 31:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    result = m_VolOffset5;
                    break;
                case 32:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    result = m_VolOffset6;
                    break;

                // A single Super I/O read. Multiplying by 100 puts it in table units, so a raw
                // 1200 returns 1.2.
                case 42:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    result = m_HWVol1 * 100;
                    break;
                // Doubles the raw value and retries while it is 0 or less. The exit test comes
                // after the read, so up to seven reads happen (i from 0 to 6), and the last one is
                // kept even if it is still 0.
                case 43:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        for (int i = 0; ; i++)
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;

                            if (i > 5)
                                break;

                            if (m_HWVol2 > 0)
                                break;
                        }
                    }
                    result = m_HWVol2 * 100;
                    break;
                // Codes 44, 47 and 48 all read register 0x86 with the same retry loop, each
                // storing into its own cache field.
                case 44:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        for (int i = 0; ; i++)
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);

                            if (i > 5)
                                break;

                            if (m_HWVol3 > 0)
                                break;
                        }
                    }
                    result = m_HWVol3 * 100;
                    break;
                // Same retry as code 43, without the doubling.
                case 45:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        for (int i = 0; ; i++)
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);

                            if (i > 5)
                                break;

                            if (m_HWVol4 > 0)
                                break;
                        }
                    }
                    result = m_HWVol4 * 100;
                    break;
                case 46:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        for (int i = 0; ; i++)
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);

                            if (i > 5)
                                break;

                            if (m_HWVol5 > 0)
                                break;
                        }
                    }
                    result = m_HWVol5 * 100;
                    break;
                case 47:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        for (int i = 0; ; i++)
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);

                            if (i > 5)
                                break;

                            if (m_HWVol6 > 0)
                                break;
                        }
                    }
                    result = m_HWVol6 * 100;
                    break;
                case 48:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        for (int i = 0; ; i++)
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);

                            if (i > 5)
                                break;

                            if (m_HWVol7 > 0)
                                break;
                        }
                    }
                    result = m_HWVol7 * 100;
                    break;
            }
            // result is a float, so both divisions are floating point: 120000 becomes 1.2 and
            // 95000 becomes 0.95.
            float fResult = result / 1000 / 100;

            return fResult;
        }

        /// <summary>
        /// Returns the table position of each setting's default. The result is -1 for codes not
        /// listed and for defaults missing from their table. It indexes vt directly, so an empty
        /// vt.Vol1, vt.Vol2 or vt.DDRRef5 makes the [0] check throw.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double result = -1;
            switch (Vol)
            {
                // The ring default is always position 0 of the ratio table.
                case 3://Ring
                    result = 0;
                    break;
                // The CPU ratio default is the position of the minimum non-turbo ratio reported by
                // the CPU service; max is filled but not used.
                case 4://CPU Ratio
                    int min = 0, max = 0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref min, ref max);
                    result = vt.Multiplier.IndexOf(min);
                    break;
                // Reads a fixed memory address and locates the value in vt.GPURatio. SystemInfor
                // returns "1" for DynamicMultipler on this board, so the read always happens for
                // this code.
                case 0://GPU Ratio
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.DynamicMultipler) != "")
                    {
                        int val = 0;
                        val = Class_PELRAVELCommService.readMemory(0xFED15998);
                        result = Convert.ToDouble(vt.GPURatio.IndexOf(val));
                    }
                    break;
                case 6://CPU core Vol
                    // The default is 120000 unless entry 0 is negative. buildVolTable1 always puts
                    // -1 first, so for a built table the result is position 0, the -1 entry.
                    long iCPUOffset = 120000;
                    if (vt.Vol1[0] < 0)
                        iCPUOffset = -1;
                    result = vt.Vol1.IndexOf(iCPUOffset);
                    break;
                case 7://System Agent Vol
                    // vt.Vol2 starts at 60000, so 105000 is looked up and found at position
                    // (105000 - 60000) / 1000 = 45.
                    long iSAOffset = 105000;
                    if (vt.Vol2[0] < 0)
                        iSAOffset = -1;
                    result = vt.Vol2.IndexOf(iSAOffset);
                    break;
                // Serial and reference defaults are the position of raw value 0. In vt.Vol3 that
                // is position 35, whose voltage is 95000.
                case 8: //Serial Vol1
                    result = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case 9: //Serial Vol2
                    result = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case 10:  //Serial Vol3
                    result = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case 11: //Serial Vol4 DRAM Vol
                    result = vt.Vol6ToSMBVal.IndexOf(0);
                    break;
                case 17://DDR VREF
                    result = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                // Codes 18 and 19 default to raw 128, the first raw value of the upper segment.
                // With a DRAM value of 120000 at build time, the lower segment has 96 entries, so
                // 128 is at position 96.
                case 18:
                case 19:
                    result = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;
                case 20:
                    result = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case 21:
                    // Same -1 rule as code 6, so a table from buildRefVolTable5 gives position 0.
                    long iGPU = 100000;
                    if (vt.DDRRef5[0] < 0)
                        iGPU = -1;
                    result = vt.DDRRef5.IndexOf(iGPU);
                    break;
                case 22:
                    result = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case 23:
                    result = vt.DDRRef7ToSMBVal.IndexOf(128);
                    break;
                case 24:
                    result = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                case 25:
                    result = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                case 26:
                    result = vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;
                // All six offset codes look in vt.VolOffset2. Its first entry is 0, so the answer
                // is 0 when that table is built and -1 when it is empty.
                case 27:
                case 28:
                case 29:
                case 30:
                case 31:
                case 32:
                    result = vt.VolOffset2.IndexOf(0);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Tells whether the entry at pos is at or above the setting's upper limit; for base clock,
        /// whether it is above 103 or below 97. pos is not range-checked, so a position past the
        /// table throws. Codes without a case, such as 25 and 26, return false. Example:
        /// vt.Vol1[153] is 136000, equal to Vol1_Upper, so position 153 and above warn.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool result = false;
            switch (Vtype)
            {
                case 5://Base clock
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        result = true;
                    break;
                case 6: //CPU core Vol
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        result = true;
                    break;
                case 7: //System Agent Vol
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        result = true;
                    break;
                case 8: //Serial Vol1
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        result = true;
                    break;
                case 9: //Serial Vol2
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        result = true;
                    break;
                case 10: //Serial Vol3
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        result = true;
                    break;
                case 11: //Serial Vol4 DRAM Vol
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        result = true;
                    break;
                case 17://DDR VREF
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        result = true;
                    break;
                // Codes 18 and 19 both read vt.DDRRef2, each against its own limit; both limits
                // are 81000.
                case 18:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        result = true;
                    break;
                case 19:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol3_Upper)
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
                // Codes 27 and 28 use the VolOffset2 table and limit, while 30 to 32 share
                // VolOffset4. Values are position * 100, so a limit of 5000 warns from position 50
                // and 20000 from position 200.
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
        /// Reports through the ref values a position range for a setting. maxIndex is the entry
        /// GetVoltageDiscount ranks lowest against the upper limit, and minIndex is 0. For an
        /// unknown Vtype both ref values are left as passed in. Example: vt.Vol6 with limit 146000
        /// gives maxIndex 86 (60 entries for raw 188 to 129, then raw 0 to 26).
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            int iTmp = 0;
            switch (Vtype)
            {
                case 5://Base clock
                    // Uses the positions of 97 and 103 in vt.FSB. If a value is missing, it falls
                    // back to the first or last position, which covers the whole table.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : (vt.FSB.Count() - 1);
                    break;
                case 6: //CPU core Vol
                    // The chosen long goes through a string and a double before the int cast. The
                    // value is unchanged, so a limit of 136000 still yields position 153.
                    iTmp = (int)Convert.ToDouble(vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString());

                    // IndexOf runs twice on the same value. For the voltage tables, a missing
                    // entry falls back to position 0.
                    if (vt.Vol1.IndexOf(iTmp) > -1)
                        maxIndex = vt.Vol1.IndexOf(iTmp);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case 7: //System Agent Vol
                    iTmp = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();

                    if (vt.Vol2.IndexOf(iTmp) > -1)
                        maxIndex = vt.Vol2.IndexOf(iTmp);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case 8: //Serial Vol1
                    iTmp = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();

                    if (vt.Vol3.IndexOf(iTmp) > -1)
                        maxIndex = vt.Vol3.IndexOf(iTmp);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case 9: //Serial Vol2
                    iTmp = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();

                    if (vt.Vol4.IndexOf(iTmp) > -1)
                        maxIndex = vt.Vol4.IndexOf(iTmp);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case 10: //Serial Vol3
                    iTmp = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();

                    if (vt.Vol5.IndexOf(iTmp) > -1)
                        maxIndex = vt.Vol5.IndexOf(iTmp);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case 11: //Serial Vol4 DRAM Vol
                    iTmp = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();

                    if (vt.Vol6.IndexOf(iTmp) > -1)
                        maxIndex = vt.Vol6.IndexOf(iTmp);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case 17://DDR VREF
                    iTmp = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();

                    if (vt.DDRRef.IndexOf(iTmp) > -1)
                        maxIndex = vt.DDRRef.IndexOf(iTmp);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 18:
                case 19:
                    iTmp = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();

                    if (vt.DDRRef2.IndexOf(iTmp) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(iTmp);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 20:
                    iTmp = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();

                    if (vt.DDRRef4.IndexOf(iTmp) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(iTmp);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 21:
                    iTmp = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();

                    if (vt.DDRRef5.IndexOf(iTmp) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(iTmp);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 22:
                    iTmp = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();

                    if (vt.DDRRef6.IndexOf(iTmp) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(iTmp);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 23:
                    iTmp = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();

                    if (vt.DDRRef7.IndexOf(iTmp) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(iTmp);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 24:
                    iTmp = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();

                    if (vt.DDRRef8.IndexOf(iTmp) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(iTmp);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                // Offset codes fall back to the last position instead of 0 when the limit is
                // missing. Codes 27 and 28 measure against vt.VolOffset1, which is filled by the
                // same rule as vt.VolOffset2, so 5000 is found at position 50.
                case 27:
                case 28:
                    iTmp = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();

                    if (vt.VolOffset1.IndexOf(iTmp) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(iTmp);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case 29:
                    iTmp = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();

                    if (vt.VolOffset3.IndexOf(iTmp) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(iTmp);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case 30:
                case 31:
                case 32:
                    // VolOffset4_Upper of 20000 is found at position 200 of vt.VolOffset4.
                    iTmp = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();

                    if (vt.VolOffset4.IndexOf(iTmp) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(iTmp);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Builds vt.Vol1 as -1 followed by 60000 to 152000 in steps of 500, 186 entries in all.
        /// The loop stops only when dTmp equals dMin exactly, so the two bounds must stay a whole
        /// number of steps apart. Each call appends without clearing.
        /// </summary>
        private void buildVolTable1() // CPU Core Vol
        {
            long dMax = 60000;
            long dMin = 152000;
            long dTmp = 0;
            int i = 0;
            // The -1 at position 0 is what getVolDefault code 6 returns as the default position.
            vt.Vol1.Add(-1);
            do
            {
                dTmp = dMax + 500 * i;
                vt.Vol1.Add(dTmp);
                i++;
            }
            while (dTmp != dMin);
        }

        /// <summary>
        /// Builds vt.Vol2 from 60000 to 200000 in steps of 1000 (141 entries), with the same
        /// exact-stop rule. Unlike vt.Vol1, it has no -1 entry, so getVolDefault picks 105000.
        /// </summary>
        private void buildVolTable2() //m_Vol2 - System Agent Vol
        {
            long dMax = 60000;
            long dMin = 200000;
            long dTmp = 0;
            int i = 0;
            do
            {
                dTmp = dMax + 1000 * i;
                vt.Vol2.Add(dTmp);
                i++;
            } while (dTmp != dMin);
        }

        /// <summary>
        /// Fills two parallel lists: vt.Vol3ToSMBVal holds the raw byte and vt.Vol3 the voltage at
        /// the same position, in rising voltage order. Raw 163 down to 129 gives 60000 to 94000,
        /// then raw 0 to 105 gives 95000 to 200000, 141 entries in all.
        /// </summary>
        private void buildVolTable3() //m_Vol3 - Serial Vol1 0x20 2
        {
            int index = 163;
            while (index >= 129)
            {
                vt.Vol3ToSMBVal.Add(index);
                // In integer arithmetic, (index - 163) * 34000 / -34 equals (163 - index) * 1000,
                // so raw 160 gives 63000.
                vt.Vol3.Add(60000 + Math.Abs((index - 163) * (34000) / (-34)));
                index--;
            }

            index = 0;
            while (index <= 105)
            {
                vt.Vol3ToSMBVal.Add(index);
                // index * 105000 / 105 is index * 1000, so raw 105 gives the top value, 200000.
                vt.Vol3.Add(95000 + Math.Abs((index) * (105000) / 105));
                index++;
            }
        }

        /// <summary>
        /// Same pairing for slave 0x2A: raw 168 to 129 gives 60000 to 99000, and raw 0 to 100 gives
        /// 100000 to 200000, 141 entries.
        /// </summary>
        private void buildVolTable4() //m_Vol4 - Serial Vol2 0x2A 2
        {
            int index = 168;
            while (index >= 129)
            {
                vt.Vol4ToSMBVal.Add(index);
                vt.Vol4.Add(60000 + Math.Abs((index - 168) * (39000) / (-39)));
                index--;
            }

            index = 0;
            while (index <= 100)
            {
                vt.Vol4ToSMBVal.Add(index);
                vt.Vol4.Add(100000 + Math.Abs((index) * (100000) / 100));
                index++;
            }
        }

        /// <summary>
        /// Raw 188 to 129 gives 60000 to 119000, and raw 0 to 30 gives 120000 to 150000, 91
        /// entries.
        /// </summary>
        private void buildVolTable5() //m_Vol5 - Serial Vol3 0x26 3
        {
            int index = 188;
            while (index >= 129)
            {
                vt.Vol5ToSMBVal.Add(index);
                vt.Vol5.Add(60000 + Math.Abs((index - 188) * (59000) / (-59)));
                index--;
            }

            index = 0;
            while (index <= 30)
            {
                vt.Vol5ToSMBVal.Add(index);
                vt.Vol5.Add(120000 + Math.Abs((index) * (30000) / 30));
                index++;
            }
        }

        /// <summary>
        /// Raw 188 to 129 gives 60000 to 119000, and raw 0 to 100 gives 120000 to 220000, 161
        /// entries. setVol's DRAM stepping moves through these positions.
        /// </summary>
        private void buildVolTable6() //m_Vol6 - Serial Vol4 0x26 1
        {
            int index = 188;
            while (index >= 129)
            {
                vt.Vol6ToSMBVal.Add(index);
                vt.Vol6.Add(60000 + Math.Abs((index - 188) * (59000) / (-59)));
                index--;
            }

            index = 0;
            while (index <= 100)
            {
                vt.Vol6ToSMBVal.Add(index);
                vt.Vol6.Add(120000 + Math.Abs((index) * (100000) / 100));
                index++;
            }
        }

        /// <summary>
        /// Fills 991 entries where the raw value equals the position and the voltage is position *
        /// 100, from 0 to 99000.
        /// </summary>
        private void buildVolOffsetTable1() //ClockGen Vol
        {
            int index = 0;
            while (index <= 990)
            {
                vt.VolOffset1ToSMBVal.Add(index);
                vt.VolOffset1.Add(index * 100);
                index++;
            }
        }

        /// <summary>
        /// Same rule for vt.VolOffset2, the list getVolDefault uses for all six offset codes.
        /// </summary>
        private void buildVolOffsetTable2() //System Agent Vol
        {
            int index = 0;
            while (index <= 990)
            {
                vt.VolOffset2ToSMBVal.Add(index);
                vt.VolOffset2.Add(index * 100);
                index++;
            }
        }

        /// <summary>
        /// Same rule for vt.VolOffset3, which IsWarningLevel and getWarningLevel use for code 29.
        /// </summary>
        private void buildVolOffsetTable3() //iGPU Vol
        {
            int index = 0;
            while (index <= 990)
            {
                vt.VolOffset3ToSMBVal.Add(index);
                vt.VolOffset3.Add(index * 100);
                index++;
            }
        }

        /// <summary>
        /// Same rule for vt.VolOffset4, shared by codes 30 to 32 in both warning methods.
        /// </summary>
        private void buildVolOffsetTable4() //DRAM Vol
        {
            int index = 0;
            while (index <= 990)
            {
                vt.VolOffset4ToSMBVal.Add(index);
                vt.VolOffset4.Add(index * 100);
                index++;
            }
        }

        /// <summary>
        /// Same rule for vt.VolOffset5, read only by getVol and setVol for code 31.
        /// </summary>
        private void buildVolOffsetTable5() //PCH Vol
        {
            int index = 0;
            while (index <= 990)
            {
                vt.VolOffset5ToSMBVal.Add(index);
                vt.VolOffset5.Add(index * 100);
                index++;
            }
        }

        /// <summary>
        /// Same rule for vt.VolOffset6, read only by getVol and setVol for code 32.
        /// </summary>
        private void buildVolOffsetTable6() //VCCST Vol
        {
            int index = 0;
            while (index <= 990)
            {
                vt.VolOffset6ToSMBVal.Add(index);
                vt.VolOffset6.Add(index * 100);
                index++;
            }
        }

        /// <summary>
        /// Builds the table for one code; the constructor calls it for codes 0 to 31. Ratio tables
        /// come from the CPU object and are skipped when already filled. Voltage tables are built
        /// only when SystemInfor returns a non-empty string for the same code. Most of their
        /// builders append, so a second call for the same code adds the entries again.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case 0://GPU Ratio
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case 3://Ring Ratio
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case 4://CPU Ratio
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case 5://FSB
                    // Called on every pass, with no empty-list check unlike the ratio cases.
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case 6://CPU core Vol
                    if (SystemInfor(Vol) != "")
                        buildVolTable1();
                    break;
                case 7://System Agent Vol
                    if (SystemInfor(Vol) != "")
                        buildVolTable2();
                    break;
                case 8: //Serial Vol1
                    if (SystemInfor(Vol) != "")
                        buildVolTable3();
                    break;
                case 9: //Serial Vol2
                    if (SystemInfor(Vol) != "")
                        buildVolTable4();
                    break;
                case 10:  //Serial Vol3
                    if (SystemInfor(Vol) != "")
                        buildVolTable5();
                    break;
                case 11: //Serial Vol4 DRAM Vol
                    if (SystemInfor(Vol) != "")
                        buildVolTable6();
                    break;
                case 17://DDR VREF
                    if (SystemInfor(Vol) != "")
                        buildRefVolTable();
                    break;
                // buildRefVolTable2 reads the DRAM voltage through getVol(11), so its result
                // depends on vt.Vol6 from code 11.
                case 18:
                    if (SystemInfor(Vol) != "")
                        buildRefVolTable2();
                    break;
                case 19:
                    if (SystemInfor(Vol) != "")
                        buildRefVolTable3();
                    break;
                case 20:
                    if (SystemInfor(Vol) != "")
                        buildRefVolTable4();
                    break;
                case 21:
                    if (SystemInfor(Vol) != "")
                        buildRefVolTable5();
                    break;
                case 22:
                    if (SystemInfor(Vol) != "")
                        buildRefVolTable6();
                    break;
                case 23:
                    if (SystemInfor(Vol) != "")
                        buildRefVolTable7();
                    break;
                case 24:
                    if (SystemInfor(Vol) != "")
                        buildRefVolTable8();
                    break;
                case 25:
                    if (SystemInfor(Vol) != "")
                        buildRefVolTable9();
                    break;
                case 26:
                    if (SystemInfor(Vol) != "")
                        buildRefVolTable10();
                    break;
                case 27:
                    if (SystemInfor(Vol) != "")
                        buildVolOffsetTable1();
                    break;
                case 28:
                    if (SystemInfor(Vol) != "")
                        buildVolOffsetTable2();
                    break;
                case 29:
                    if (SystemInfor(Vol) != "")
                        buildVolOffsetTable3();
                    break;
                case 30:
                    if (SystemInfor(Vol) != "")
                        buildVolOffsetTable4();
                    break;
                case 31:
                    if (SystemInfor(Vol) != "")
                        buildVolOffsetTable5();
                    break;
                case 32:
                    if (SystemInfor(Vol) != "")
                        buildVolOffsetTable6();
                    break;
                // Appends "100 rpm" to "5000 rpm" in steps of 100, 50 entries per call.
                case 33://CPU FAN
                    string strRPM;
                    for (int i = 1; i <= 50; i++)
                    {
                        strRPM = (i * 100) + " rpm";
                        csFanThreshold.Add(strRPM);
                    }
                    break;
                // Codes 59 and 60 share one list, and each call appends the four duty strings from
                // "100" down to "25".
                case 59://CPU forecast fan setting
                case 60:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                // These codes build nothing on this board.
                case 1://GPU  
                    break;
                case 2://GPU 
                    break;
                case 12:
                    break;
                case 13:
                    break;
                case 14:
                    break;
                case 15:
                    break;
                case 16:
                    break;
            }
        }

        /// <summary>
        /// Raw 254 down to 129 gives 124000 to 249000 (126 entries), and raw 0 to 127 gives 250000
        /// to 377000 (128 entries).
        /// </summary>
        private void buildRefVolTable() //CPU Reference Vol M_Vol7,0x28,panel 3
        {
            int index = 254;
            while (index >= 129)
            {
                vt.DDRRefToSMBVal.Add(index);
                // (index - 254) * 125000 / -125 equals (254 - index) * 1000, so raw 200 gives
                // 178000.
                vt.DDRRef.Add(124000 + Math.Abs((index - 254) * (125000) / (-125)));
                index--;
            }

            index = 0;
            while (index <= 127)
            {
                vt.DDRRefToSMBVal.Add(index);
                vt.DDRRef.Add(250000 + Math.Abs((index) * (127000) / 127));
                index++;
            }
        }

        /// <summary>
        /// Builds vt.DDRRef2 around half the current DRAM voltage. The lower segment runs from
        /// 12000 up to 500 below that midpoint; the upper segment runs from the midpoint up to
        /// 123500. Both segments use steps of 500. It reads the hardware through getVol(11), so it
        /// needs vt.Vol6 to be built.
        /// </summary>
        private void buildRefVolTable2() //IGP Reference Vol, M_Vol8, 0x28, 0x01
        {
            int iVol1 = 0;
            getVol(11, ref iVol1, true); //DRAM

            // If the DRAM byte was not found (-1), the midpoint is 60000. If getVol skipped the
            // read, iVol1 stays 0 and vt.Vol6[0] is halved. A DRAM value of 120000 gives dMin
            // 60000.
            long dMin = iVol1 >= 0 ? (vt.Vol6[iVol1] / 2) : 60000;

            long dMin1 = 1;
            long dMan1 = dMin - 500;
            long dMin2 = 128;
            long dMan2 = dMin;
            // Clearing makes a repeat call replace the table rather than append to it.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            // With dMin 60000, dMan1 is 59500 and cnt = (59500 - 12000) / 500 + 1 = 96, so raw 96
            // down to 1 gives 12000 to 59500. Raw values above 127 are capped at 127.
            int cnt = (int)((dMan1 - 12000) / 500) + 1;
            int i = cnt;
            while (i >= dMin1)
            {
                vt.DDRRef2ToSMBVal.Add((i > 127 ? 127 : i));
                // When the midpoint is a multiple of 500, as halves of vt.Vol6 entries are, this
                // reduces to 12000 + (cnt - i) * 500. With cnt 96, raw 50 gives 35000.
                vt.DDRRef2.Add(12000 + Math.Abs((i - cnt) *
                    (dMan1 - 12000) / (dMin1 - cnt)));
                i--;
            }

            // With dMan2 60000, cnt2 = (123500 - 60000) / 500 + 128 = 255. So raw 128 to 255 gives
            // 60000 to 123500, and raw 255 is capped to 254 in the raw list.
            int cnt2 = (int)((123500 - dMan2) / 500) + (int)(dMin2);
            i = (int)dMin2;
            while (i <= cnt2)
            {
                vt.DDRRef2ToSMBVal.Add((i > 254 ? 254 : i));
                // Reduces to dMan2 + (i - 128) * 500, so raw 200 gives 96000 when the midpoint is
                // 60000.
                vt.DDRRef2.Add(dMan2 + Math.Abs((i - dMin2) *
                    (123500 - dMan2) / (cnt2 - dMin2)));
                i++;
            }
        }

        /// <summary>
        /// A fixed-value table of the same shape, stored in vt.DDRRef3: raw 96 down to 1 gives
        /// 12000 to 59500, and raw 128 to 255 gives 60000 to 123500.
        /// </summary>
        private void buildRefVolTable3() //DDR2 Reference Vol
        {
            int i = 96;
            while (i >= 1)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                // (i - 96) * 47500 / -95 is (96 - i) * 500, so raw 1 gives 59500.
                vt.DDRRef3.Add(12000 + Math.Abs((i - 96) *
                    (47500) / (-95)));
                i--;
            }

            i = 128;
            while (i <= 255)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs((i - 128) *
                    (63500) / 127));
                i++;
            }
        }

        /// <summary>
        /// Same values as vt.Vol4: raw 168 to 129 gives 60000 to 99000, and raw 0 to 100 gives
        /// 100000 to 200000.
        /// </summary>
        private void buildRefVolTable4() // M_Vol10, 0x2A, Panel 1
        {
            int dTmp = 168;
            while (dTmp >= 129)
            {
                vt.DDRRef4ToSMBVal.Add(dTmp);
                vt.DDRRef4.Add(60000 + Math.Abs((dTmp - 168) *
                    (39000) / (-39)));
                dTmp--;
            }

            dTmp = 0;
            while (dTmp <= 100)
            {
                vt.DDRRef4ToSMBVal.Add(dTmp);
                vt.DDRRef4.Add(100000 + Math.Abs((dTmp) *
                    (100000) / 100));
                dTmp++;
            }
        }

        /// <summary>
        /// Same values as vt.Vol1: -1 first, then 60000 to 152000 in steps of 500. getVolDefault
        /// code 21 relies on the -1 at position 0.
        /// </summary>
        private void buildRefVolTable5() // GPU_REFVOL1
        {
            long dMax = 60000;
            long dMin = 152000;
            long dTmp = 0;
            int i = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                dTmp = dMax + 500 * i;
                vt.DDRRef5.Add(dTmp);
                i++;
            }
            while (dTmp != dMin);
        }

        /// <summary>
        /// Same shape as buildRefVolTable4, for vt.DDRRef6.
        /// </summary>
        private void buildRefVolTable6() // M_Vol12, 0x2A, Panel 3
        {
            int i = 168;
            while (i >= 129)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + Math.Abs((i - 168) *
                   (39000) / (-39)));
                i--;
            }

            i = 0;
            while (i <= 100)
            {
                vt.DDRRef6ToSMBVal.Add(i);

                vt.DDRRef6.Add(100000 + Math.Abs(i *
                   (100000) / 100));
                i++;
            }
        }

        /// <summary>
        /// Raw 40 down to 1 gives 60000 to 99000, and raw 128 to 228 gives 100000 to 200000. So raw
        /// 128 sits at position 40 with value 100000, the default for code 23.
        /// </summary>
        private void buildRefVolTable7() // M_Vol12, 0x26, Panel 2
        {
            int i = 40;
            while (i >= 1)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(60000 + Math.Abs((i - 40) *
                    (39000) / (-39)));
                i--;
            }

            i = 128;
            while (i <= 228)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(100000 + Math.Abs((i - 128) *
                    (100000) / 100));
                i++;
            }
        }

        /// <summary>
        /// Same shape as buildRefVolTable4, for vt.DDRRef8.
        /// </summary>
        private void buildRefVolTable8() // M_Vol13, 0x20, Panel 3
        {
            int i = 168;
            while (i >= 129)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + Math.Abs((i - 168) *
                    (39000) / (-39)));
                i--;
            }

            i = 0;
            while (i <= 100)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(100000 + Math.Abs(i *
                    (100000) / 100));
                i++;
            }
        }

        /// <summary>
        /// Same values as vt.Vol3, for vt.DDRRef9: raw 163 to 129, then 0 to 105.
        /// </summary>
        private void buildRefVolTable9() // M_Vol13, 0x2A, Panel 3
        {
            int i = 163;
            while (i >= 129)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(60000 + Math.Abs((i - 163) *
                    (34000) / (-34)));
                i--;
            }

            i = 0;
            while (i <= 105)
            {
                vt.DDRRef9ToSMBVal.Add(i);

                vt.DDRRef9.Add(95000 + Math.Abs(i *
                (105000) / 105));
                i++;
            }
        }

        /// <summary>
        /// Raw 138 down to 129 gives 320000 to 329000 (10 entries), and raw 0 to 80 gives 330000 to
        /// 410000. Raw 0 is at position 10.
        /// </summary>
        private void buildRefVolTable10() // M_Vol14, 0x26, PANEL 1
        {
            int i = 138;
            while (i >= 129)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(320000 + Math.Abs((i - 138) *
                    (9000) / (-9)));
                i--;
            }

            i = 0;
            while (i <= 80)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(330000 + Math.Abs(i *
                    (80000) / 80));
                i++;
            }
        }

        

        /// <summary>
        /// Writes the table entry at pos to the hardware for one code; codes without a case do
        /// nothing. An out-of-range pos throws from the list indexer. Most codes are skipped when
        /// SystemInfor returns an empty string for them.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                // Passes the ratio itself, not its position, to setRingMutilper.
                case 3://Ring
                    if (SystemInfor(Vol) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                // Sends the same core value to setVol1 and setRingVol. VOL/CPU is then set to
                // "on", so later getVol calls use getVCoreOffset instead of the BIOS. An exception
                // in either call leaves the flag unwritten.
                case 6://CPU core Vol
                    if (SystemInfor(Vol) != "")
                    {

                        setVol1((int)vt.Vol1[pos]);
                        setRingVol((int)vt.Vol1[pos]);
                        read_INI.IniWriteValue("VOL", "CPU", "on");

                    }
                    break;
                // Divides table units by 100 back to register units, the inverse of getVol; 105000
                // writes 1050.
                case 7://System Agent Vol
                    if (SystemInfor(Vol) != "")
                        pv3203.setVolReg(32, (int)vt.Vol2[pos] / 100);
                    break;
                // A raw 0x80 would go out as 0, but vt.Vol3ToSMBVal holds no 128, so the raw value
                // is written unchanged. Slave 0x20 port 2 matches VOL3 in DEVICE_SLAVE_ADDRESS.
                case 8: //Serial Vol1
                    if (SystemInfor(Vol) != "")
                        Class_MSISMBService.ByteWrite(0x20, 2, vt.Vol3ToSMBVal[pos] == 0x80 ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;
                // Slave 0x2A port 2, matching VOL4; its raw list also holds no 128.
                case 9: //Serial Vol2
                    if (SystemInfor(Vol) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 2, vt.Vol4ToSMBVal[pos] == 0x80 ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;
                // Slave 0x26 port 3, matching VOL5.
                case 10:  //Serial Vol3
                    if (SystemInfor(Vol) != "")
                        Class_MSISMBService.ByteWrite(0x26, 3, vt.Vol5ToSMBVal[pos] == 0x80 ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;
                // The DRAM write starts from the current position, read back from the hardware
                // first. The value then moves toward pos in capped steps rather than in one write.
                case 11: //Serial Vol4 DRAM Vol
                    if (SystemInfor(Vol) != "")
                    {
                        int index1 = 0;
                        getVol(11, ref index1, true);
                        if (index1 < 0)
                            index1 = pos;
                        if (pos >= index1)
                        {
                            while (true)
                            {
                                // DRAM moves at most five table indexes (5000) per write, and each
                                // intermediate step is written. Going from index 60 to 72 writes
                                // 65, 70 and 72. If the current step is not found, index1 is -1
                                // and pos is written directly.
                                index1 = pos > index1 + 5 ? index1 + 5 : pos;
                                Class_MSISMBService.ByteWrite(0x26, 1, vt.Vol6ToSMBVal[index1] == 0x80 ? 0 : vt.Vol6ToSMBVal[index1]);
                                if (pos == index1)
                                    break;
                            }
                        }
                        else
                        {
                            // Going down follows the same limit: from position 72 to 60 the writes
                            // are 67, 62 and 60.
                            while (true)
                            {
                                index1 = pos < index1 - 5 ? index1 - 5 : pos;
                                Class_MSISMBService.ByteWrite(0x26, 1, vt.Vol6ToSMBVal[index1] == 0x80 ? 0 : vt.Vol6ToSMBVal[index1]);
                                if (pos == index1)
                                    break;
                            }
                        }
                    }
                    break;
                // hw_setOutputGPIO runs before the SystemInfor check, so it happens even when the
                // SMBus write is skipped.
                case 17://DDR VREF
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(Vol) != "")
                        Class_MSISMBService.ByteWrite(0x28, 3, vt.DDRRefToSMBVal[pos] == 0x80 ? 0 : vt.DDRRefToSMBVal[pos]);

                    break;
                // vt.DDRRef2 holds raw 128 at the midpoint, so that entry goes out as 0, and
                // getVol turns a read of 0 back into 128.
                case 18:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(Vol) != "")
                        Class_MSISMBService.ByteWrite(0x28, 1, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);

                    break;
                // Writes port 2 of slave 0x28 from the same vt.DDRRef2 lists as code 18.
                case 19:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(Vol) != "")
                        Class_MSISMBService.ByteWrite(0x28, 2, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 20:
                    if (SystemInfor(Vol) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 1, vt.DDRRef4ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                // Sets the GT voltage through setGTVol, then writes VOL/GPU "on" so that getVol
                // uses getGTOffset from then on.
                case 21:
                    if (SystemInfor(Vol) != "")
                    {
                        setGTVol((int)vt.DDRRef5[pos]);

                        read_INI.IniWriteValue("VOL", "GPU", "on");
                    }
                    break;
                case 22:
                    if (SystemInfor(Vol) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 3, vt.DDRRef6ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                // Raw 128 in vt.DDRRef7 (the 100000 entry) is written as 0.
                case 23://26 D
                    if (SystemInfor(Vol) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x26, 2, vt.DDRRef7ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    }
                    break;
                case 24:
                    if (SystemInfor(Vol) != "")
                        Class_MSISMBService.ByteWrite(0x20, 3, vt.DDRRef8ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case 25:
                    if (SystemInfor(Vol) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 3, vt.DDRRef9ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef9ToSMBVal[pos]);
                    break;
                // Writes slave 0x26 port 1, the same pair code 11 uses for DRAM.
                case 26://26 D
                    if (SystemInfor(Vol) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x26, 1, vt.DDRRef10ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef10ToSMBVal[pos]);
                    }
                    break;
                // Offset codes pass the offset value, not the position, using the index order 0,
                // 2, 1, 3, 4, 5 that getVol reads with.
                case 27:
                    if (SystemInfor(Vol) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case 28:
                    if (SystemInfor(Vol) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case 29:
                    if (SystemInfor(Vol) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case 30:
                    if (SystemInfor(Vol) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case 31:
                    if (SystemInfor(Vol) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case 32:
                    if (SystemInfor(Vol) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Answers capability and label queries; an empty string means the feature is absent.
        /// buildTable, getTemp, getVol and setVol use this to decide whether to touch hardware.
        /// Several items need sMB to contain "Z3", so on other board strings the core voltage, GT
        /// voltage, base clock and AVX2 items are off. index is not read.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)//base clock
        {
            String strInfo = "";
            byte result;

            switch (info)
            {
                case (int)SYSTEMINFOR.SmbIntelImp:
                    strInfo = "Intel";
                    break;
                case (int)SYSTEMINFOR.SmbIntelVendor:
                    strInfo = sMB;
                    break;
                case (int)SYSTEMINFOR.ClockGen:
                    strInfo = "Intel";
                    break;
                case (int)SYSTEMINFOR.ClockGenVendor:
                    strInfo = sMB;
                    break;
                case (int)SYSTEMINFOR.HWMonitor://Hardware monitor
                    strInfo = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.HWMonitorID:
                    strInfo = GetSuperIO();
                    break;
                // Ring is off while CPU.LockMailBox() returns true.
                case (int)SYSTEMINFOR.Ring://ring
                    strInfo = this.CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;
                case (int)SYSTEMINFOR.Multiper://multipler
                    strInfo = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.DynamicMultipler://Dynamic multipler
                    strInfo = "1";
                    break;
                case (int)SYSTEMINFOR.SimpleGfx://SimpleGraphics GPU Ratio  
                    strInfo = "1";
                    break;
                case (int)SYSTEMINFOR.FSB15://FSB 15
                    strInfo = (sMB.Contains("Z3")) ? "Base Clock (MHz)" : "";
                    break;
                case (int)SYSTEMINFOR.SVID://Offset Voltage
                    strInfo = "1";
                    break;
                case (int)SYSTEMINFOR.SYSRAM_Dynamic://Offset Voltage
                    strInfo = "1";
                    break;
                case (int)SYSTEMINFOR.Vol1://CPU core Vol
                    strInfo = (sMB.Contains("Z3")) ? "CPU Core voltage" : "";
                    break;
                case (int)SYSTEMINFOR.Vol2://System Agent Vol
                    break;
                case (int)SYSTEMINFOR.Vol3://Serial Vol1 
                    break;
                case (int)SYSTEMINFOR.Vol4://Serial Vol2
                    break;
                case (int)SYSTEMINFOR.Vol5:    //Serial Vol3  1D
                    break;
                case (int)SYSTEMINFOR.Vol6: //Serial Vol4
                    strInfo = "DRAM voltage";//DRAM VOL
                    break;
                case (int)SYSTEMINFOR.Vol7://DDR VREF
                    strInfo = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.RefVol1://DDR VREF
                    break;
                case (int)SYSTEMINFOR.RefVol2:
                    break;
                case (int)SYSTEMINFOR.RefVol3:
                    break;
                case (int)SYSTEMINFOR.RefVol4:
                    break;
                case (int)SYSTEMINFOR.RefVol5:
                    strInfo = (sMB.Contains("Z3")) ? "GT voltage" : "";
                    break;
                case (int)SYSTEMINFOR.RefVol6:
                    break;
                case (int)SYSTEMINFOR.RefVol7:
                    strInfo = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.RefVol8:
                    break;
                case (int)SYSTEMINFOR.RefVol9:
                    break;
                case (int)SYSTEMINFOR.RefVol10:
                    break;
                case (int)SYSTEMINFOR.VolOffset1:
                    break;
                case (int)SYSTEMINFOR.VolOffset2:
                    break;
                case (int)SYSTEMINFOR.VolOffset3:
                    break;
                case (int)SYSTEMINFOR.VolOffset4:
                    break;
                case (int)SYSTEMINFOR.VolOffset5:
                    break;
                case (int)SYSTEMINFOR.VolOffset6:
                    break;
                case (int)SYSTEMINFOR.HW_VCC5V:
                    break;
                case (int)SYSTEMINFOR.HW_VCCH_SB:
                    break;
                case (int)SYSTEMINFOR.HW_DDRVTT:
                    break;
                case (int)SYSTEMINFOR.HW_D2D3VDD:
                    break;
                case (int)SYSTEMINFOR.HW_VCCSA:
                    break;
                case (int)SYSTEMINFOR.HW_VCORE:
                    break;
                case (int)SYSTEMINFOR.HW_VCCIO:
                    break;
                case (int)SYSTEMINFOR.HW_VCCGI:
                    break;
                case (int)SYSTEMINFOR.HW_CPUCOREPMTJ:
                    break;
                case (int)SYSTEMINFOR.CPU_FAN:
                    break;
                case (int)SYSTEMINFOR.CPU_FAN_SWITCH:
                    strInfo = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN:
                    strInfo = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN_SWITCH:
                    break;
                case (int)SYSTEMINFOR.Sys_Auto_Fan://System Fan Mode
                    break;
                case (int)SYSTEMINFOR.Sys_Auto_Tjmax://System Tjmax Mode
                    break;
                case (int)SYSTEMINFOR.Board://board enhanced
                    break;
                case (int)SYSTEMINFOR.Refmask://Refmask
                    strInfo = "1";
                    break;
                case (int)SYSTEMINFOR.AVX2://Latency Optimization
                    strInfo = (sMB.Contains("Z3")) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.MSR://MSR
                    break;
                case (int)SYSTEMINFOR.TEMP_CPU://CPU Temperature
                    strInfo = "CPU";
                    break;
                case (int)SYSTEMINFOR.CPU_SOCKET://CPU SOCKET
                    strInfo = "CPU socket";
                    break;
                case (int)SYSTEMINFOR.TEMP_SYSTEM://SYS Temperature
                    strInfo = "System";
                    break;
                case (int)SYSTEMINFOR.TEMP_NB://NB Temperature
                    break;
                case (int)SYSTEMINFOR.SmbRealtekImp://Realtek SMB
                    strInfo = "Realtek";
                    break;
                case (int)SYSTEMINFOR.SmbRealtekVendor://Realtek SMB
                    break;
                case (int)SYSTEMINFOR.GeccRealtekImp://Realtek SMB
                    strInfo = "Realtek";
                    break;
                case (int)SYSTEMINFOR.IntelMBCheck://Intel chipset checking
                    strInfo = "1";
                    break;
                // get_NewBios is converted to a byte, and only its top bit is tested: 0x80 to 0xFF
                // give "1". Convert.ToByte throws for values outside 0 to 255.
                case (int)SYSTEMINFOR.MBCheck://Check By Flag
                    result = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    strInfo = ((result >> 7) == 0x1) ? "1" : "";
                    break;
                // Tests bit 6 only: masking with 0x40 and shifting right by 6 leaves 1 exactly
                // when that bit is set. So 0x45 gives "1" and 0x3F gives "".
                case (int)SYSTEMINFOR.MBCheck2://Check By Flag
                    result = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    result &= 0x40;
                    strInfo = ((result >> 6) == 0x1) ? "1" : "";
                    break;
            }
            return strInfo;
        }

        /// <summary>
        /// If the section string is empty, it will not be displayed in the hardware moniter window.
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public override string OC_HW_Item(int info)
        {
            // Labels come from WPF application resources, so Application.Current must exist and
            // each key must be present, or FindResource throws. Codes without a case return "".
            String strInfo = "";

            switch (info)
            {
                case (int)SYSTEMINFOR.Ring://ring
                    // Uses the same LockMailBox and "Z3" conditions as SystemInfor, so a label is
                    // returned only where the matching feature is on.
                    strInfo = (this.CPU.LockMailBox())? "" : (string)System.Windows.Application.Current.FindResource("m_Ringratio");
                    break;
                case (int)SYSTEMINFOR.Vol1://CPU core Vol
                    strInfo = (sMB.Contains("Z3")) ? (string)System.Windows.Application.Current.FindResource("m_CPUCore_V") : "";
                    break;
                case (int)SYSTEMINFOR.Vol2://System Agent Vol
                    break;
                case (int)SYSTEMINFOR.Vol3://Serial Vol1 
                    break;
                case (int)SYSTEMINFOR.Vol4://Serial Vol2
                    break;
                case (int)SYSTEMINFOR.Vol5:    //Serial Vol3  1D
                    break;
                case (int)SYSTEMINFOR.Vol6: //Serial Vol4
                    strInfo = (string)System.Windows.Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.Vol7://DDR VREF
                    strInfo = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.RefVol1://CPU Reference
                    break;
                case (int)SYSTEMINFOR.RefVol2:
                    break;
                case (int)SYSTEMINFOR.RefVol3:
                    break;
                case (int)SYSTEMINFOR.RefVol4:
                    break;
                case (int)SYSTEMINFOR.RefVol5:
                    strInfo = (sMB.Contains("Z3")) ? (string)System.Windows.Application.Current.FindResource("m_GT_V") : "";
                    break;
                case (int)SYSTEMINFOR.RefVol6:
                    break;
                case (int)SYSTEMINFOR.RefVol7:
                    strInfo = (string)System.Windows.Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)SYSTEMINFOR.RefVol8:
                    break;
                case (int)SYSTEMINFOR.RefVol9:
                    break;
                case (int)SYSTEMINFOR.RefVol10:
                    break;
                case (int)SYSTEMINFOR.VolOffset1:
                    break;
                case (int)SYSTEMINFOR.VolOffset2:
                    break;
                case (int)SYSTEMINFOR.VolOffset3:
                    break;
                case (int)SYSTEMINFOR.VolOffset4:
                    break;
                case (int)SYSTEMINFOR.VolOffset5:
                    break;
                case (int)SYSTEMINFOR.VolOffset6:
                    break;
                case (int)SYSTEMINFOR.HW_VCC5V:
                    break;
                case (int)SYSTEMINFOR.HW_VCCH_SB:
                    break;
                case (int)SYSTEMINFOR.HW_DDRVTT:
                    break;
                case (int)SYSTEMINFOR.HW_D2D3VDD:
                    break;
                case (int)SYSTEMINFOR.HW_VCCSA:
                    break;
                case (int)SYSTEMINFOR.HW_VCORE:
                    break;
                case (int)SYSTEMINFOR.HW_VCCIO:
                    break;
                case (int)SYSTEMINFOR.HW_VCCGI:
                    break;
                case (int)SYSTEMINFOR.CPU_FAN:
                    break;
                case (int)SYSTEMINFOR.CPU_FAN_SWITCH:
                    strInfo = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN:
                    strInfo = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN_SWITCH:
                    break;
                // These temperature labels differ from SystemInfor: TEMP_CPU is "CPU core" here
                // and "CPU" there.
                case (int)SYSTEMINFOR.TEMP_CPU://CPU Temperature
                    strInfo = "CPU core";
                    break;
                case (int)SYSTEMINFOR.CPU_SOCKET: //CPU socket Tmep
                    strInfo = "CPU socket";
                    break;
                case (int)SYSTEMINFOR.TEMP_SYSTEM: //SYS Temperature
                    strInfo = (string)System.Windows.Application.Current.FindResource("m_SYS");
                    break;
                case (int)SYSTEMINFOR.TEMP_NB://NB Temperature
                    break;
                case (int)SYSTEMINFOR.Multiper://multipler
                    break;
                case (int)SYSTEMINFOR.FSB://multipler
                    break;
                case (int)SYSTEMINFOR.TEMP_CPU_MAX:
                    break;
                case (int)SYSTEMINFOR.TEMP_MOS1:
                    break;
                case (int)SYSTEMINFOR.TEMP_MOS2:
                    break;
                case (int)SYSTEMINFOR.TEMP_Socket1:
                    break;
                case (int)SYSTEMINFOR.TEMP_Cooler:
                    break;
                case (int)SYSTEMINFOR.Voltage_CPU_1_8V:
                    break;
                case (int)SYSTEMINFOR.Voltage_GPU:
                    break;
                case (int)SYSTEMINFOR.Voltage_Memory:
                    break;
                case (int)SYSTEMINFOR.PUMP_FAN:
                    break;
                case (int)SYSTEMINFOR.OS_FAN:
                    break;
                case (int)SYSTEMINFOR.VS_FAN:
                    break;
                case (int)SYSTEMINFOR.Top_FAN:
                    break;
                case (int)SYSTEMINFOR.Rear_FAN:
                    break;
                case (int)SYSTEMINFOR.Front_FAN:
                    break;
                case (int)SYSTEMINFOR.GPU_FAN:
                    break;
                case (int)SYSTEMINFOR.GPU_FAN2:
                    break;
                case (int)SYSTEMINFOR.GPU_FAN3:
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2:
                    break;
                case (int)SYSTEMINFOR.CPU_FAN3:
                    break;
                case (int)SYSTEMINFOR.MB_FAN:
                    break;
                case (int)SYSTEMINFOR.MB_FAN2:
                    break;
                case (int)SYSTEMINFOR.MB_FAN3:
                    break;
                case (int)SYSTEMINFOR.MB_FAN4:
                    break;
                case (int)SYSTEMINFOR.LCD_FAN:
                    break;
                case (int)SYSTEMINFOR.PUMP_FAN_SWITCH:
                    break;
                case (int)SYSTEMINFOR.OS_FAN_SWITCH:
                    break;
                case (int)SYSTEMINFOR.VS_FAN_SWITCH:
                    break;
                case (int)SYSTEMINFOR.Top_FAN_SWITCH:
                    break;
                case (int)SYSTEMINFOR.Rear_FAN_SWITCH:
                    break;
                case (int)SYSTEMINFOR.Front_FAN_SWITCH:
                    break;
                case (int)SYSTEMINFOR.GPU_FAN_SWITCH:
                    break;
                case (int)SYSTEMINFOR.GPU_FAN2_SWITCH:
                    break;
                case (int)SYSTEMINFOR.GPU_FAN3_SWITCH:
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2_SWITCH:
                    break;
                case (int)SYSTEMINFOR.CPU_FAN3_SWITCH:
                    break;
                case (int)SYSTEMINFOR.MB_FAN_SWITCH:
                    break;
                case (int)SYSTEMINFOR.MB_FAN2_SWITCH:
                    break;
                case (int)SYSTEMINFOR.MB_FAN3_SWITCH:
                    break;
                case (int)SYSTEMINFOR.MB_FAN4_SWITCH:
                    break;
                case (int)SYSTEMINFOR.LCD_FAN_SWITCH:
                    break;
            }

            return strInfo;

        }

        /// <summary>
        /// SMBus slave and port pairs that getVol passes to ByteRead. Several names share values,
        /// such as VOL6 and REFVOL10 (0x26, port 1). setVol writes with the same pairs as literals,
        /// so a change here must be matched there.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x80,
            VOL1_PORT = 0,
            VOL2_SLV = 0x20,
            VOL2_PORT = 1,
            VOL3_SLV = 0x20,
            VOL3_PORT = 2,
            VOL4_SLV = 0x2A,
            VOL4_PORT = 2,
            VOL5_SLV = 0x26,
            VOL5_PORT = 3,
            VOL6_SLV = 0x26,
            VOL6_PORT = 1,
            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 3,
            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 1,
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 2,
            REFVOL4_SLV = 0x2A,
            REFVOL4_PORT = 1,
            REFVOL5_SLV = 0x80,
            REFVOL5_PORT = 1,
            REFVOL6_SLV = 0x2A,
            REFVOL6_PORT = 3,
            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 2,
            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 3,
            REFVOL9_SLV = 0x2A,
            REFVOL9_PORT = 3,
            REFVOL10_SLV = 0x26,
            REFVOL10_PORT = 1,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A
        }

        /// <summary>
        /// Limits in table units, where getVol's division by 100000 turns 136000 into 1.36; the
        /// base clock limits are in vt.FSB units. The warning methods read the Upper members and
        /// FSB_Lower.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 103,
            FSB_Lower = 97,
            Vol1_Upper = 136000,//1.36
            Vol1_Lower = 0,
            Vol2_Upper = 121000,//1.21
            Vol2_Lower = 0,
            Vol3_Upper = 116000,//116000
            Vol3_Lower = 0,
            Vol4_Upper = 131000,//131000
            Vol4_Lower = 0,
            Vol5_Upper = 131000,//131000
            Vol5_Lower = 0,
            Vol6_Upper = 146000, //1.46
            Vol6_Lower = 0,
            RefVol_Upper = 281000,//281000
            RefVol_Lower = 0,
            RefVol2_Upper = 81000,//81000
            RefVol2_Lower = 0,
            RefVol3_Upper = 81000,//81000
            RefVol3_Lower = 0,
            RefVol4_Upper = 131000,//131000
            RefVol4_Lower = 0,
            RefVol5_Upper = 136000,//136000
            RefVol5_Lower = 0,
            RefVol6_Upper = 131000,//131000
            RefVol6_Lower = 0,
            RefVol7_Upper = 121000,//121000
            RefVol7_Lower = 0,
            RefVol8_Upper = 131000,//131000
            RefVol8_Lower = 0,
            RefVol9_Upper = 116000,//116000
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
