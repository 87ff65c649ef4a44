/*
 * Maps voltage, ratio, temperature and fan settings of one mainboard model onto hardware reads and
 * writes, using the shared table object vt. The constructor fills vt in parallel through
 * buildTable. In it, each setting number gets a list of display values and, for SMBus-driven
 * rails, a matching list of raw byte codes at the same indexes. getVol reads the chip, turns the
 * byte or reading into an index into those lists and caches the value in an m_ field. setVol takes
 * an index and writes the matching code back, and getVolDefault, IsWarningLevel and
 * getWarningLevel answer in the same indexes. SystemInfor returns an empty string for unsupported
 * items, and most table builds, reads and writes check it before touching hardware.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using System.Windows;
using CommandCenter.Class;

namespace CommandCenter.MB.H310
{
    #region Firmware Configuration
    /// <summary>
    /// H310 (7C08) v1.1
    /// </summary>
    #endregion
    class MS7C08_1 : Mainboard
    {
        /// <summary>
        /// Pairs of SMBus device addresses (the _SLV members) and second arguments (the _PORT
        /// members), passed together to ByteRead and ByteWrite, one pair per rail. Several members
        /// share a value, which C# allows. The int casts used here are unaffected, but ToString on
        /// such a value may return any of the matching names.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xd2,
            VOL1_SLV = 0x80,
            VOL1_PORT = 0x00,
            VOL2_SLV = 0x20,
            VOL2_PORT = 0x01,
            VOL3_SLV = 0x20,
            VOL3_PORT = 0x02,
            VOL4_SLV = 0x2A,
            VOL4_PORT = 0x02,
            VOL5_SLV = 0x26,
            VOL5_PORT = 0x03,
            VOL6_SLV = 0x26,
            VOL6_PORT = 0x01,
            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 0x03,
            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 0x01,
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 0x02,
            REFVOL4_SLV = 0x2A,
            REFVOL4_PORT = 0x01,
            REFVOL5_SLV = 0x80,
            REFVOL5_PORT = 0x01,
            REFVOL6_SLV = 0x2A,
            REFVOL6_PORT = 0x03,
            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 0x02,
            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 0x03,
            REFVOL9_SLV = 0x2A,
            REFVOL9_PORT = 0x03,
            REFVOL10_SLV = 0x26,
            REFVOL10_PORT = 0x01,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        }
        /// <summary>
        /// Warning limits on the same integer scale as the vt voltage tables, where getVol divides
        /// by 100000, so Vol1_Upper 136000 reads as 1.36. The FSB pair is compared with vt.FSB
        /// entries directly. IsWarningLevel and getWarningLevel read only FSB_Lower and the _Upper
        /// members; every other _Lower member is zero.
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
            VolOffset1_Upper = 5000,
            VolOffset1_Lower = 000000,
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
        /// <summary>
        /// Opens the settings file that getVol and setVol use to remember CPU and GPU voltages
        /// applied through this class. It then builds the tables, clears a fan-control bit in two
        /// registers, and sets the sensor and fan fields.
        /// </summary>
        public MS7C08_1()
        {
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");
            #region Data Table
            // Parallel.For runs buildTable for setting numbers 0 through 31 (the bound 32 is
            // exclusive) on pool threads in no fixed order, so buildTable's cases 33, 59 and 60
            // are not reached from here. buildRefVolTable2 reads DRAM voltage through getVol(11),
            // which looks up vt.Vol6, the table that case 11 fills in this same loop.
            Parallel.For(0, 32, i =>
            {
                // The number is cast to SYSTEMINFOR only to log the member's name. A number with
                // no member in that enum is logged as its digits.
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });
            #endregion
            //Clear the bits .then disable Fan control
            int val1, val2;
            // Read-modify-write on two registers, both with first argument 0: reading first keeps
            // every bit except bit 3, which the 0xF7 mask clears. For example, a register holding
            // 0x5F is written back as 0x57.
            val1 = Class_PELRAVELSuperIOService.hw_getnFanMode(0, 0x5D);
            val2 = Class_PELRAVELSuperIOService.hw_getnFanMode(0, 0x5E);
            val1 = val1 & 0xF7;
            val2 = val2 & 0xF7;
            Class_PELRAVELSuperIOService.hw_setnFanMode(0, 0x5D, val1);
            Class_PELRAVELSuperIOService.hw_setnFanMode(0, 0x5E, val2);
            // nCPUtemp2 is the register that getTemp reads for sensor 93. The nSysFan1 and
            // nDefaultSysFan fields are inherited fields that this constructor sets for the first
            // system fan.
            nCPUtemp2 = 0x92;
            nSysFan1 = 0xc0;
            nSysFan1_Bank = 1;
            nSysFan1_Speed = 1;
            nDefaultSysFan_1 = 0;
            nDefaultSysFanSpeed_1 = 63;
        }
        /// <summary>
        /// Returns a temperature for a sensor number. Without bHWAction, or when SystemInfor gives
        /// no label, it returns the value cached by the last hardware read. Sensors 94 and 95 query
        /// the CPU service on every call, and unknown numbers return 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int ret = 0;
            switch (Temp)
            {
                case 81:
                    if (bHWAction && SystemInfor(81) != "")
                    {
                        m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp);
                        // A raw 0 or 0xFF is treated as no reading, so the value is replaced by
                        // getCPUCoreTempTjmax minus getCPUCoreTemp; for example, 100 and 35 give
                        // 65.
                        if (m_CPUTemp == 0 || m_CPUTemp == 0xff)
                            m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    }
                    ret = m_CPUTemp;
                    break;
                case 93:
                    if (bHWAction && SystemInfor(93) != "")
                    {
                        m_CPUTemp2 = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp2);
                        if (m_CPUTemp2 == 0 || m_CPUTemp2 == 0xff)
                            m_CPUTemp2 = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    }
                    ret = m_CPUTemp2;
                    break;
                case 82:
                    // Readings of 0xFF or more are dropped and the previously cached m_SYSTemp is
                    // kept, so a single bad read does not show up as 255.
                    if (bHWAction && SystemInfor(82) != "")
                    {
                        int val = Class_PELRAVELSuperIOService.hw7_GetTemperature(0);
                        m_SYSTemp = (val < 0xff) ? val : m_SYSTemp;
                    }
                    ret = m_SYSTemp;
                    break;
                case 83:
                    // SystemInfor returns an empty string for 83 and has no case for 84 to 87.
                    // With this class's SystemInfor, these branches therefore skip the hardware
                    // and return whatever m_NBTemp and m_SYSTemp2 to m_SYSTemp5 already hold.
                    if (bHWAction && SystemInfor(83, 0) != "")
                    {
                        int val = Class_PELRAVELSuperIOService.hw_GetnVolt(nNBtemp);
                        m_NBTemp = (val < 0xff) ? val : m_NBTemp;
                    }
                    ret = m_NBTemp;
                    break;
                case 84:
                    if (bHWAction && SystemInfor(84, 0) != "")
                    {
                        int val = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp2);
                        m_SYSTemp2 = (val < 0xff) ? val : m_SYSTemp2;
                    }
                    ret = m_SYSTemp2;
                    break;
                case 85:
                    if (bHWAction && SystemInfor(85, 0) != "")
                    {
                        int val = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp3);
                        m_SYSTemp3 = (val < 0xff) ? val : m_SYSTemp3;
                    }
                    ret = m_SYSTemp3;
                    break;
                case 86:
                    if (bHWAction && SystemInfor(86, 0) != "")
                    {
                        int val = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp4);
                        m_SYSTemp4 = (val < 0xff) ? val : m_SYSTemp4;
                    }
                    ret = m_SYSTemp4;
                    break;
                case 87:
                    if (bHWAction && SystemInfor(87, 0) != "")
                    {
                        int val = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp5);
                        m_SYSTemp5 = (val < 0xff) ? val : m_SYSTemp5;
                    }
                    ret = m_SYSTemp5;
                    break;
                // 94 and 95 have no gate and no cache; each call goes straight to the CPU service.
                case 94:
                    ret = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case 95:
                    ret = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
            }
            return ret;
        }
        /// <summary>
        /// Returns the setting's stored integer divided by 100000 as a float and sets pos1 to that
        /// value's index in the setting's vt list. pos1 is zeroed first. Without bHWAction, or with
        /// the setting gated off, pos1 stays 0 and the cached m_ field is returned. A table lookup
        /// that misses leaves pos1 at -1 and the cache unchanged, and a setting number with no case
        /// returns 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float ret = 0;
            byte tmp = 0;
            List<string> str_cpuid = new List<string>();
            string s1 = "";
            bool found = false;
            pos1 = 0;
            switch (Vol)
            {
                case 3:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        // A non-blank INI "Ring" entry takes precedence over the BIOS; the BIOS
                        // "Ring Ratio" item is consulted only when the INI entry is blank. A
                        // missing BIOS item or a failed parse gives -1, which IndexOf finds only
                        // if RingRatio itself holds -1.
                        s1 = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(s1))
                        {
                            s1 = Class_MSIBIOSDataService.GetBIOS(ref str_cpuid, "Ring Ratio", ref found);
                            if (found)
                            {
                                try
                                {
                                    ret = Class_LogMessage.StringToInt(s1);
                                }
                                catch (System.Exception)
                                {
                                    ret = -1;
                                }
                            }
                            else ret = -1;
                        }
                        else
                            ret = System.Convert.ToInt16(s1);
                        pos1 = vt.RingRatio.IndexOf(ret);
                    }
                    // Here ret becomes the index rather than a value, so the float returned is
                    // pos1 / 100000 (index 8 gives 0.00008). Callers of setting 3 need pos1, not
                    // the return value.
                    ret = pos1;
                    break;

                case 6:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        // setVol(6) writes "on" into this INI key. After that the BIOS voltage is
                        // no longer consulted and getVCoreOffset supplies m_Vol1 on every hardware
                        // read.
                        if (read_INI.IniReadValue("VOL", "CPU") != "on")
                        {
                            s1 = Class_MSIBIOSDataService.GetBIOS(ref str_cpuid, "CPU Core Voltage", ref found);
                            if(!found)
                                s1 = Class_MSIBIOSDataService.GetBIOSC(ref str_cpuid, "CPU Core Voltage ", "Overclocking", ref found, "", "", 1);
                            if (found)
                            {
                                try
                                {
                                    long val = Class_LogMessage.StringToInt(s1);
                                    // A positive BIOS value is multiplied by 100 into table scale:
                                    // 1250 becomes 125000, which getVol later returns as 1.25.
                                    // Zero, negative or unparsable values fall back to
                                    // getVCoreOffset.
                                    m_Vol1 = (val > 0) ? (int)val * 100 : getVCoreOffset();
                                }
                                catch (System.Exception)
                                {
                                    m_Vol1 = getVCoreOffset();
                                }
                            }
                            else m_Vol1 = getVCoreOffset();
                        }
                        else m_Vol1 = getVCoreOffset();
                        // Snaps m_Vol1 to the vt.Vol1 entry that GetVoltageDiscount ranks lowest
                        // against it, then stores that entry so the cache holds an exact table
                        // value. OrderBy is stable, so on a tie the earlier index wins. First
                        // throws on an empty sequence, so vt.Vol1 must already be built.
                        pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    ret = m_Vol1;
                    break;

                case 7:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        // Register 0x20 of pv3203 is multiplied by 100 into table scale, the
                        // inverse of the division by 100 in setVol(7). The result is snapped to a
                        // vt.Vol2 entry, so the IndexOf that follows finds it.
                        m_Vol2 = pv3203.getVolReg(0x20) * 100;
                        m_Vol2 = vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First();
                        pos1 = vt.Vol2.IndexOf(m_Vol2);
                    }
                    ret = m_Vol2;
                    break;

                case 8:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        // The chip byte is matched against the code list, not the value list:
                        // Vol3ToSMBVal[i] is the byte for Vol3[i]. A read of 0x80 is folded to 0,
                        // the first code of the upper segment, because setVol sends code 0x80 as
                        // 0. For example, byte 0x05 is at index 35 + 5 = 40, which holds 100000,
                        // returned as 1.0. Convert.ToByte throws OverflowException if ByteRead
                        // returns a value outside 0 to 255.
                        tmp = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        if (tmp == 0x80)
                            tmp = 0;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(tmp);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    ret = m_Vol3;
                    break;

                case 9:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        // Same lookup on the Vol4 lists: codes 0xA8 down to 0x81 give 60000 to
                        // 99000, and 0x00 to 0x64 give 100000 to 200000. For example, 0x81 is
                        // index 39, holding 99000.
                        tmp = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (tmp == 0x80)
                            tmp = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(tmp);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    ret = m_Vol4;
                    break;

                case 10:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        // Vol5 lookup: codes 0xBC down to 0x81 occupy indexes 0 to 59, and 0x00 to
                        // 0x1E follow. For example, byte 0x0A is index 70, holding 130000.
                        tmp = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (tmp == 0x80)
                            tmp = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(tmp);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    ret = m_Vol5;
                    break;

                case 11:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        // This is the DRAM rail that setVol(11) steps through and
                        // buildRefVolTable2 halves. Byte 0x00 is index 60 (120000) and 0x1E is
                        // index 90 (150000).
                        tmp = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        if (tmp == 0x80)
                            tmp = 0;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(tmp);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    ret = m_Vol6;
                    break;

                case 17:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        // DDRRef lookup: codes 0xFE down to 0x81 give 124000 to 249000, and 0x00
                        // to 0x7F give 250000 to 377000. For example, byte 0x10 is index 126 + 16
                        // = 142, holding 266000.
                        tmp = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (tmp == 0x80)
                            tmp = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(tmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    ret = m_RefVol1;
                    break;

                case 18:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        // Here the fold goes the other way: a read of 0x00 becomes 0x80, because
                        // DDRRef2's upper segment begins with code 0x80 and setVol sends that code
                        // as 0. Both bytes therefore map to the segment's first value.
                        tmp = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (tmp == 0x00)
                            tmp = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(tmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    ret = m_RefVol2;
                    break;

                case 19:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        // This reads a different SMBus register from case 18 but decodes it with
                        // the same DDRRef2 lists, so both rails share one scale built from the
                        // current DRAM voltage.
                        tmp = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (tmp == 0x00)
                            tmp = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(tmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    ret = m_RefVol3;
                    break;

                case 20:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        // DDRRef4 has the same layout as Vol4: 0x81 is index 39 (99000) and 0x00
                        // is index 40 (100000).
                        tmp = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (tmp == 0x80)
                            tmp = 0;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(tmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    ret = m_RefVol4;
                    break;

                case 21:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        // This mirrors case 6 with the "GPU" INI key, the "CPU GT Voltage" BIOS
                        // item and getGTOffset. The only difference in the BIOS fallback call is
                        // "false" in place of "" as the fifth argument.
                        if (read_INI.IniReadValue("VOL", "GPU") != "on")
                        {
                            s1 = Class_MSIBIOSDataService.GetBIOS(ref str_cpuid, "CPU GT Voltage", ref found);
                            if (!found)
                                s1 = Class_MSIBIOSDataService.GetBIOSC(ref str_cpuid, "CPU GT Voltage ", "Overclocking", ref found, "false", "", 1);
                            if (found)
                            {
                                try
                                {
                                    long val = Class_LogMessage.StringToInt(s1);
                                    m_RefVol5 = (val > 0) ? (int)val * 100 : getGTOffset();
                                }
                                catch (System.Exception)
                                {
                                    m_RefVol5 = getGTOffset();
                                }
                            }
                            else m_RefVol5 = getGTOffset();
                        }
                        else m_RefVol5 = getGTOffset();
                        // Snaps m_RefVol5 to vt.DDRRef5, which, like Vol1, starts with a -1
                        // sentinel followed by 60000 to 152000 in steps of 500.
                        pos1 = vt.DDRRef5.IndexOf((int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    ret = m_RefVol5;
                    break;

                case 22:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        // DDRRef6 has the same layout as Vol4.
                        tmp = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (tmp == 0x80)
                            tmp = 0;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(tmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    ret = m_RefVol6;
                    break;

                case 23:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        // Like case 18, a 0x00 read becomes 0x80. DDRRef7 codes 0x28 down to 0x01
                        // give 60000 to 99000, and 0x80 to 0xE4 give 100000 to 200000, so 0x80 is
                        // index 40.
                        tmp = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        if (tmp == 0x00)
                            tmp = 0x80;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(tmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    ret = m_RefVol7;
                    break;

                case 24:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        // DDRRef8 has the same layout as Vol4.
                        tmp = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        if (tmp == 0x80)
                            tmp = 0;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(tmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    ret = m_RefVol8;
                    break;

                case 25:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        // DDRRef9 has the same layout as Vol3.
                        tmp = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
                        if (tmp == 0x80)
                            tmp = 0;
                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(tmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                            m_RefVol9 = vt.DDRRef9[pos1];
                    }
                    ret = m_RefVol9;
                    break;

                case 26:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        // DDRRef10 codes 0x8A down to 0x81 give 320000 to 329000, and 0x00 to 0x50
                        // give 330000 to 410000. For example, byte 0x05 is index 15, holding
                        // 335000.
                        tmp = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
                        if (tmp == 0x80)
                            tmp = 0;
                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(tmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                            m_RefVol10 = vt.DDRRef10[pos1];
                    }
                    ret = m_RefVol10;
                    break;

                case 27:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        // The getVolOffset argument does not follow setting order: 27→0, 28→2,
                        // 29→1, 30→3, 31→4, 32→5. setVol uses the same mapping, so the two must
                        // change together. The lookup is an exact IndexOf, so a value that is not
                        // a multiple of 100 between 0 and 99000 leaves pos1 at -1.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    ret = m_VolOffset1;
                    break;

                case 28:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    ret = m_VolOffset2;
                    break;

                case 29:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    ret = m_VolOffset3;
                    break;

                case 30:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    ret = m_VolOffset4;
                    break;

                case 31:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    ret = m_VolOffset5;
                    break;

                case 32:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    ret = m_VolOffset6;
                    break;

                case 42:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        // A single read with no retry. ret multiplies by 100 and the final step
                        // divides by 100000, so the result is the raw reading / 1000 (1200 gives
                        // 1.2).
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8b);
                    }
                    ret = m_HWVol1 * 100;
                    break;

                case 43:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        // Re-reads while the value is 0 or negative. The counter is checked after
                        // each read, so at most seven reads happen, and the last one is kept even
                        // if it is still not positive. The reading is doubled before caching: raw
                        // 600 becomes 1200 and is returned as 1.2.
                        int counter2 = 0;
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8d) * 2;
                            if (counter2 > 5) break;
                            counter2++;
                        } while (m_HWVol2 <= 0);
                    }
                    ret = m_HWVol2 * 100;
                    break;

                case 44:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        // Same bounded retry of up to seven reads, without doubling.
                        int counter3 = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if(counter3 > 5) break;
                            counter3++;
                        } while (m_HWVol3 <= 0);
                    }
                    ret = m_HWVol3 * 100;
                    break;

                case 45:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        // Same retry pattern on its own register.
                        int counter4 = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8a);
                            if(counter4 > 5) break;
                            counter4++;
                        } while (m_HWVol4 <= 0);
                    }
                    ret = m_HWVol4 * 100;
                    break;

                case 46:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        int counter5 = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8c);
                            if (counter5 > 5) break;
                            counter5++;
                        } while (m_HWVol5 <= 0);
                    }
                    ret = m_HWVol5 * 100;
                    break;

                case 47:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        int counter6 = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (counter6 > 5) break;
                            counter6++;
                        } while (m_HWVol6 <= 0);
                    }
                    ret = m_HWVol6 * 100;
                    break;

                case 48:
                    if (bHWAction && SystemInfor(Vol) != "")
                    {
                        int counter7 = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (counter7 > 5) break;
                            counter7++;
                        } while (m_HWVol7 <= 0);
                    }
                    ret = m_HWVol7 * 100;
                    break;
            }

            // Every case ends here. For example, m_Vol6 of 135000 is returned as 1.35f, and float
            // rounding means the quotient is not always exact.
            float po_ret = ret / 100000.0f;
            return po_ret;
        }
        /// <summary>
        /// Returns the index of the setting's default entry as a double, or -1 when the setting has
        /// no case or the default is not in the table. SMBus-coded tables use the index of code 0
        /// (or 0x80 for DDRRef2 and DDRRef7), which is the first entry of their upper segment.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double ret = -1;
            switch (Vol)
            {
                case 3:
                    ret = 0;
                    break;
                #region CPU Ratio
                // The default CPU ratio is the largest non-turbo ratio reported by the CPU
                // service, located in vt.Multiplier.
                case 4:
                    int max = 0, min = 0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref max, ref min);
                    ret = vt.Multiplier.IndexOf(max);
                    break;
                #endregion
                #region GPU Ratio
                // Only when SystemInfor(1) is non-empty (this class returns "1") is the current
                // GPU ratio read with readMemory at a fixed address and located in vt.GPURatio. A
                // ratio not in the table gives -1.
                case 0:
                    if (SystemInfor(1) != "")
                    {
                        int gpuratio = 0;
                        gpuratio = Class_PELRAVELCommService.readMemory(0xFED15998);
                        ret = System.Convert.ToDouble(vt.GPURatio.IndexOf(gpuratio));
                    }
                    break;
                #endregion
                // When vt.Vol1 comes from buildVolTable1, its first entry is the -1 sentinel, so
                // the default is that sentinel at index 0. 120000 is looked up only in a table
                // that does not start negative. Reading vt.Vol1[0] requires a non-empty table.
                case 6:
                    long tmp = 120000;
                    if (vt.Vol1[0] < 0)
                        tmp = -1;
                    ret = vt.Vol1.IndexOf(tmp);
                    break;

                // buildVolTable2 adds no sentinel, so the default is 105000, found at index
                // (105000 - 60000) / 1000 = 45.
                case 7:
                    long tmp1 = 105000;
                    if (vt.Vol2[0] < 0)
                        tmp1 = -1;
                    ret = vt.Vol2.IndexOf(tmp1);
                    break;

                // Code 0 begins the upper segment: index 35 (95000) for Vol3, 40 (100000) for
                // Vol4, and 60 (120000) for Vol5 and Vol6.
                case 8:
                    ret = vt.Vol3ToSMBVal.IndexOf(0);
                    break;

                case 9:
                    ret = vt.Vol4ToSMBVal.IndexOf(0);
                    break;

                case 10:
                    ret = vt.Vol5ToSMBVal.IndexOf(0);
                    break;

                case 11:
                    ret = vt.Vol6ToSMBVal.IndexOf(0);
                    break;

                case 17:
                    ret = vt.DDRRefToSMBVal.IndexOf(0);
                    break;

                // For DDRRef2, code 0x80 sits right after the lower segment, at index iStaticMax,
                // which is 96 when the DRAM reading is 120000.
                case 18:
                case 19:
                    ret = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;

                case 20:
                    ret = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;

                // Same sentinel rule as case 6: a table built by buildRefVolTable5 starts at -1,
                // so the default is index 0.
                case 21:
                    long tmp2 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        tmp2 = -1;
                    ret = vt.DDRRef5.IndexOf(tmp2);
                    break;

                case 22:
                    ret = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;

                case 23:
                    ret = vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;

                case 24:
                    ret = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;

                case 25:
                    ret = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;

                case 26:
                    ret = vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;

                // All six offset settings consult VolOffset2. Every offset table is built with i *
                // 100 at index i, so code 0 is index 0 in each of them.
                case 27:
                case 28:
                case 29:
                case 30:
                case 31:
                case 32:
                    ret = vt.VolOffset2.IndexOf(0);
                    break;

            }
            return ret;
        }
        /// <summary>
        /// Says whether the entry at pos in the setting's table is at or above its upper threshold;
        /// FSB warns outside the 97 to 103 band instead. Settings without a case, such as 25 and
        /// 26, return false, and pos must be a valid index. For Vol1, with the sentinel at index 0
        /// and 500-steps from 60000 at index 1, 136000 sits at index 153, so positions 153 and up
        /// warn and the sentinel never does.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bResult = false;
            switch (Vtype)
            {
                case 5:
                    if (vt.FSB[pos] > (float)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (float)VOLTAGE_THRESHOLD.FSB_Lower)
                        bResult = true;
                    break;
                case 6:
                    if (vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bResult = true;
                    break;
                case 7:
                    if (vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bResult = true;
                    break;
                case 8:
                    if (vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bResult = true;
                    break;
                case 9:
                    if (vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bResult = true;
                    break;

                case 10:
                    if (vt.Vol5[pos] >= (long)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bResult = true;
                    break;

                case 11:
                    if (vt.Vol6[pos] >= (long)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bResult = true;
                    break;

                case 17:
                    if (vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bResult = true;
                    break;

                case 18:
                case 19:
                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bResult = true;
                    break;

                case 20:
                    if (vt.DDRRef4[pos] >= (long)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        bResult = true;
                    break;

                case 21:
                    if (vt.DDRRef5[pos] >= (long)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        bResult = true;
                    break;

                case 22:
                    if (vt.DDRRef6[pos] >= (long)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        bResult = true;
                    break;

                case 23:
                    if (vt.DDRRef7[pos] >= (long)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        bResult = true;
                    break;

                case 24:
                    if (vt.DDRRef8[pos] >= (long)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        bResult = true;
                    break;

                // Settings 27 and 28 test VolOffset2 against 5000, which is index 50 in an i * 100
                // table. Settings 30 to 32 test VolOffset4 against 20000, which is index 200.
                case 27:
                case 28:
                    if (vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        bResult = true;
                    break;

                case 29:
                    if (vt.VolOffset3[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        bResult = true;
                    break;

                case 30:
                case 31:
                case 32:
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bResult = true;
                    break;
            }
            return bResult;
        }
        /// <summary>
        /// Returns the index range shown without warning. minIndex is 0 except for FSB, and
        /// maxIndex is the index of the entry that GetVoltageDiscount ranks first against the upper
        /// threshold. Settings without a case leave both ref arguments as passed in. The tables
        /// must be non-empty, since First throws otherwise.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string str_tmp;
            int v1, v2, v3, v4, v5, v6, v7, v8, v9, v10, v11, v12, v13, v14, v15, v16;
            bool bfound_max = true;
            switch (Vtype)
            {
                // FSB uses an exact float match on 97 and 103. When either is absent, that end of
                // the range falls back to the whole table, 0 or Count - 1.
                case 5:
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count() - 1;
                    break;
                case 6:
                    bfound_max = true;
                    // The chosen entry goes through text and back to the same integer, so maxIndex
                    // is that entry's own index in vt.Vol1.
                    str_tmp = vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    v1 = (int)System.Convert.ToDouble(str_tmp);
                    maxIndex = vt.Vol1.IndexOf(v1) > -1 ? vt.Vol1.IndexOf(v1) : 0;
                    bfound_max = false;
                    minIndex = 0;
                    break;
                case 7:
                    bfound_max = true;
                    v2 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    maxIndex = vt.Vol2.IndexOf(v2) > -1 ? vt.Vol2.IndexOf(v2) : 0;
                    bfound_max = false;
                    minIndex = 0;
                    break;

                case 8:
                    bfound_max = true;
                    v3 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    maxIndex = vt.Vol3.IndexOf(v3) > -1 ? vt.Vol3.IndexOf(v3) : 0;
                    bfound_max = false;
                    minIndex = 0;
                    break;

                case 9:
                    bfound_max = true;
                    v4 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    maxIndex = vt.Vol4.IndexOf(v4) > -1 ? vt.Vol4.IndexOf(v4) : 0;
                    bfound_max = false;
                    minIndex = 0;
                    break;

                case 10:
                    bfound_max = true;
                    v5 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    maxIndex = vt.Vol5.IndexOf(v5) > -1 ? vt.Vol5.IndexOf(v5) : 0;
                    bfound_max = false;
                    minIndex = 0;
                    break;

                case 11:
                    bfound_max = true;
                    v6 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    maxIndex = vt.Vol6.IndexOf(v6) > -1 ? vt.Vol6.IndexOf(v6) : 0;
                    bfound_max = false;
                    minIndex = 0;
                    break;

                case 17:
                    bfound_max = true;
                    v7 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    maxIndex = vt.DDRRef.IndexOf(v7) > -1 ? vt.DDRRef.IndexOf(v7) : 0;
                    bfound_max = false;
                    minIndex = 0;
                    break;

                case 18:
                case 19:
                    bfound_max = true;
                    v8 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    maxIndex = vt.DDRRef2.IndexOf(v8) > -1 ? vt.DDRRef2.IndexOf(v8) : 0;
                    bfound_max = false;
                    minIndex = 0;
                    break;

                case 20:
                    bfound_max = true;
                    v9 = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    maxIndex = vt.DDRRef4.IndexOf(v9) > -1 ? vt.DDRRef4.IndexOf(v9) : 0;
                    bfound_max = false;
                    minIndex = 0;
                    break;

                case 21:
                    bfound_max = true;
                    v10 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    maxIndex = vt.DDRRef5.IndexOf(v10) > -1 ? vt.DDRRef5.IndexOf(v10) : 0;
                    bfound_max = false;
                    minIndex = 0;
                    break;

                case 22:
                    bfound_max = true;
                    v11 = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    maxIndex = vt.DDRRef6.IndexOf(v11) > -1 ? vt.DDRRef6.IndexOf(v11) : 0;
                    bfound_max = false;
                    minIndex = 0;
                    break;

                case 23:
                    bfound_max = true;
                    v12 = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    maxIndex = vt.DDRRef7.IndexOf(v12) > -1 ? vt.DDRRef7.IndexOf(v12) : 0;
                    bfound_max = false;
                    minIndex = 0;
                    break;

                case 24:
                    bfound_max = true;
                    v13 = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                    maxIndex = vt.DDRRef8.IndexOf(v13) > -1 ? vt.DDRRef8.IndexOf(v13) : 0;
                    bfound_max = false;
                    minIndex = 0;
                    break;

                // Settings 27 and 28 search VolOffset1 against the VolOffset2 limit; both tables
                // hold i * 100, so the index is the same. In the offset cases a miss falls back to
                // the last index rather than 0.
                case 27:
                case 28:
                    bfound_max = true;
                    v14 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset2_Upper, p)).First();
                    maxIndex = vt.VolOffset1.IndexOf(v14) > -1 ? vt.VolOffset1.IndexOf(v14) : vt.VolOffset1.Count() - 1;
                    bfound_max = false;
                    minIndex = 0;
                    break;

                case 29:
                    bfound_max = true;
                    v15 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    maxIndex = vt.VolOffset3.IndexOf(v15) > -1 ? vt.VolOffset3.IndexOf(v15) : vt.VolOffset3.Count() - 1;
                    bfound_max = false;
                    minIndex = 0;
                    break;

                case 30:
                case 31:
                case 32:
                    bfound_max = true;
                    v16 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    maxIndex = vt.VolOffset4.IndexOf(v16) > -1 ? vt.VolOffset4.IndexOf(v16) : vt.VolOffset4.Count() - 1;
                    bfound_max = false;
                    minIndex = 0;
                    break;
            }
        }
        /// <summary>
        /// Fills vt.Vol1 with a -1 sentinel, then 60000 to 152000 in steps of 500: 185 values, 186
        /// entries in all. The loop stops only when a value equals iMax exactly, so iMax - iBase
        /// must stay a multiple of 500. Entries are appended without clearing, so a second call
        /// duplicates the table.
        /// </summary>
        private void buildVolTable1()
        {
            long iBase = 60000;
            long iMax = 152000;
            long iVolResult = 0;
            int i = 0;
            vt.Vol1.Add(-1);
            do
            {
                iVolResult = iBase + (500 * i);
                vt.Vol1.Add(iVolResult);
                i++;
            } while (iVolResult != iMax);
        }

        /// <summary>
        /// Builds 60000 to 200000 in steps of 1000, 141 entries, with no sentinel and no code list,
        /// since setting 7 is written through pv3203 and not as an SMBus byte. The exact-end rule
        /// of buildVolTable1 applies here too.
        /// </summary>
        private void buildVolTable2()
        {
            long iBase = 60000;
            long iMax = 200000;
            long iVolResult = 0;
            int i = 0;
            do
            {
                iVolResult = iBase + (1000 * i);
                vt.Vol2.Add(iVolResult);
                i++;
            } while (iVolResult != iMax);
        }


        /// <summary>
        /// Builds parallel code and value lists in ascending value order. The first loop runs codes
        /// 0xA3 down to 0x81 (35 entries); |(i - 0xA3) * 34000 / -34| equals (0xA3 - i) * 1000,
        /// giving 60000 to 94000. The second runs codes 0x00 to 0x69 (106 entries), giving 95000 to
        /// 200000. Code 0x80 is absent, which is why getVol folds a read of 0x80 to 0.
        /// </summary>
        private void buildVolTable3()
        {
            int i = 0xA3;
            for (; i >= 0x81; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(60000 + System.Math.Abs((i - 0xA3) * 34000 / -34));
            }

            for (i = 0x0; i <= 0x69; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000 + System.Math.Abs(i * 105000 / 105));
            }
        }

        /// <summary>
        /// 40 codes, 0xA8 down to 0x81, give 60000 to 99000 at 1000 per code; then 0x00 to 0x64
        /// give 100000 to 200000, for 141 entries in all.
        /// </summary>
        private void buildVolTable4()
        {
            int i = 0xA8;
            for (; i >= 0x81; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + System.Math.Abs((i - 0xA8) * 39000 / -39));
            }

            for (i = 0x0; i <= 0x64; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + System.Math.Abs(i * 100000 / 100));
            }
        }

        /// <summary>
        /// 60 codes, 0xBC down to 0x81, give 60000 to 119000; then 0x00 to 0x1E give 120000 to
        /// 150000, for 91 entries.
        /// </summary>
        private void buildVolTable5()
        {
            int i = 0xBC;
            for (; i >= 0x81; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + System.Math.Abs((i - 0xBC) * 59000 / -59));
            }

            for (i = 0; i <= 0x1E; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + System.Math.Abs(i * 30000 / 30));
            }
        }

        /// <summary>
        /// Same lower segment as Vol5, with an upper segment of 0x00 to 0x64 reaching 220000, for
        /// 161 entries. setVol(11) steps through this table, and buildRefVolTable2 derives its base
        /// from it.
        /// </summary>
        private void buildVolTable6()
        {
            int i = 0xBC;
            for (; i >= 0x81; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(60000 + System.Math.Abs((i - 0xBC) * 59000 / -59));
            }

            for (i = 0; i <= 0x64; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(120000 + System.Math.Abs(i * 100000 / 100));
            }
        }

        /// <summary>
        /// Builds 991 entries: code i pairs with value i * 100, so values run from 0 to 99000 in
        /// steps of 100. The other five offset builders repeat this on their own lists.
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
        /// Fills the vt lists for one setting number and is called concurrently from the
        /// constructor. Ratio tables 0, 3 and 4 are built by the CPU object only while still empty,
        /// whereas FSB (5) is rebuilt on each call. Voltage tables 6 to 32 are built only when
        /// SystemInfor labels the setting. Cases 33, 59 and 60 append fan lists each time they run.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case 0:
                    if (vt.GPURatio.Count == 0)
                    this.CPU.BuildGPURatioTable( ref vt.GPURatio);
                    break;
                case 3:
                    if (vt.RingRatio.Count == 0)
                    this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case 4:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case 5:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                // With this class's SystemInfor, only 11 and 23, plus 6 and 21 when sMB contains
                // "Z3", pass their gate, so only those voltage tables are built here.
                case 6:
                    if (SystemInfor(6) != "") buildVolTable1();
                    break;
                case 7:
                    if (SystemInfor(7) != "") buildVolTable2();
                    break;
                case 8:
                    if (SystemInfor(8) != "") buildVolTable3();
                    break;
                case 9:
                    if (SystemInfor(9) != "") buildVolTable4();
                    break;
                case 10:
                    if (SystemInfor(10) != "") buildVolTable5();
                    break;
                case 11:
                    if (SystemInfor(11) != "") buildVolTable6();
                    break;
                case 17:
                    if (SystemInfor(17) != "") buildRefVolTable();
                    break;
                case 18:
                    if (SystemInfor(18) != "") buildRefVolTable2();
                    break;
                case 19:
                    if (SystemInfor(19) != "") buildRefVolTable3();
                    break;
                case 20:
                    if (SystemInfor(20) != "") buildRefVolTable4();
                    break;
                case 21:
                    if (SystemInfor(21) != "") buildRefVolTable5();
                    break;
                case 22:
                    if (SystemInfor(22) != "") buildRefVolTable6();
                    break;
                case 23:
                    if (SystemInfor(23) != "") buildRefVolTable7();
                    break;
                case 24:
                    if (SystemInfor(24) != "") buildRefVolTable8();
                    break;
                case 25:
                    if (SystemInfor(25) != "") buildRefVolTable9();
                    break;
                case 26:
                    if (SystemInfor(26) != "") buildRefVolTable10();
                    break;
                case 27:
                    if (SystemInfor(27) != "") buildVolOffsetTable1();
                    break;
                case 28:
                    if (SystemInfor(28) != "") buildVolOffsetTable2();
                    break;
                case 29:
                    if (SystemInfor(29) != "") buildVolOffsetTable3();
                    break;
                case 30:
                    if (SystemInfor(30) != "") buildVolOffsetTable4();
                    break;
                case 31:
                    if (SystemInfor(31) != "") buildVolOffsetTable5();
                    break;
                case 32:
                    if (SystemInfor(32) != "") buildVolOffsetTable6();
                    break;
                case 33:
                    string str_tmp;
                    // i from 1 to 50 gives the strings "100 rpm" to "5000 rpm".
                    for (int i = 1; i <= 50; i++)
                    {
                        str_tmp = i * 100 + " rpm";
                        csFanThreshold.Add(str_tmp);
                    }
                    break;
                case 59:
                case 60:
                    // Fan duty choices, from highest to lowest, shared by the CPU fan and setting
                    // 60.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }
        /// <summary>
        /// 126 codes, 0xFE down to 0x81, give 124000 + (0xFE - i) * 1000, that is 124000 to 249000.
        /// Then 0x00 to 0x7F give 250000 to 377000, for 254 entries.
        /// </summary>
        private void buildRefVolTable()
        {
            int i = 0xFE;
            for (; i >= 0x81; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + System.Math.Abs((i - 0xFE) * 125000 / -125));
            }

            for (i = 0; i <= 0x7F; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + System.Math.Abs(i * 127000 / 127));
            }
        }

        /// <summary>
        /// Builds the DDRRef2 lists around half the current DRAM voltage, so it performs a hardware
        /// read and depends on vt.Vol6. Both lists are cleared first, so each call replaces the
        /// table. The lower segment climbs from 12000 to baseValue - 500 in steps of 500, with
        /// codes counting down to 1. The upper segment starts at code 0x80 with baseValue and
        /// climbs to 123500.
        /// </summary>
        private void buildRefVolTable2()
        {
            int pos = 0;
            getVol(11, ref pos, true);
            // An unmatched DRAM byte gives pos -1 and a base of 60000, the same base that a 120000
            // reading gives.
            long baseValue = pos >= 0 ? vt.Vol6[pos] / 2 : 60000;
            long iStart = 1;
            long iMid = baseValue - 500;
            long iBlank = 0x80;
            long iMax = baseValue;
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            // iStaticMax is the number of lower entries. With base 60000, iMid is 59500 and (59500
            // - 12000) / 500 + 1 = 96, so k runs from 96 down to 1, giving 12000 at code 96 and
            // 59500 at code 1. Codes above 127 are clamped to 127.
            int iStaticMax = (int)((iMid - 12000) / 500) + 1;
            int k = iStaticMax;
            for (; k >= iStart; k--)
            {
                vt.DDRRef2ToSMBVal.Add((k > 127) ? 127 : k);
                vt.DDRRef2.Add(12000 + System.Math.Abs((k - iStaticMax) * (iMid - 12000) / (iStart - iStaticMax)));
            }

            // With base 60000, iEndMax = (123500 - 60000) / 500 + 0x80 = 255, so k runs from 128
            // to 255 and values climb from 60000 to 123500. The clamp makes both k = 254 and k =
            // 255 carry code 254.
            int iEndMax = (int)((123500 - iMax) / 500) + (int)iBlank;
            k = (int)iBlank;
            for (; k <= iEndMax; k++)
            {
                vt.DDRRef2ToSMBVal.Add((k > 254) ? 254 : k);
                vt.DDRRef2.Add(iMax + System.Math.Abs((k - iBlank) * (123500 - iMax) / (iEndMax - iBlank)));
            }
        }

        /// <summary>
        /// 96 codes, 0x60 down to 0x01, give 12000 + (0x60 - i) * 500, that is 12000 to 59500. Then
        /// 0x80 to 0xFF give 60000 + (i - 0x80) * 500, that is 60000 to 123500. This is the same
        /// layout buildRefVolTable2 produces for a base of 60000, without the clamp.
        /// </summary>
        private void buildRefVolTable3()
        {
            int i = 0x60;
            for (; i >= 0x1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + System.Math.Abs((i - 0x60) * 47500 / -95));
            }

            for (i = 0x80; i <= 0xFF; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + System.Math.Abs((i - 0x80) * 63500 / 127));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable4: 141 entries from 60000 to 200000.
        /// </summary>
        private void buildRefVolTable4()
        {
            int i = 0xA8;
            for (; i >= 0x81; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + System.Math.Abs((i - 0xA8) * 39000 / -39));
            }

            for (i = 0; i <= 0x64; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + System.Math.Abs(i * 100000 / 100));
            }
        }

        /// <summary>
        /// Same construction as buildVolTable1: a -1 sentinel then 60000 to 152000 in steps of 500,
        /// relying on the same exact-end stop.
        /// </summary>
        private void buildRefVolTable5()
        {
            long iBase = 60000;
            long iMax = 152000;
            long iVolResult = 0;
            int i = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                iVolResult = iBase + (500 * i);
                vt.DDRRef5.Add(iVolResult);
                i++;
            } while (iVolResult != iMax);
        }

        /// <summary>
        /// Same layout as buildVolTable4.
        /// </summary>
        private void buildRefVolTable6()
        {
            int i = 0xA8;
            for (; i >= 0x81; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + System.Math.Abs((i - 0xA8) * 39000 / -39));
            }

            for (i = 0; i <= 0x64; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + System.Math.Abs(i * 100000 / 100));
            }
        }
        /// <summary>
        /// 40 codes, 0x28 down to 0x01, give 60000 to 99000; then 0x80 to 0xE4 give 100000 + (i -
        /// 0x80) * 1000, up to 200000, for 141 entries.
        /// </summary>
        private void buildRefVolTable7()
        {
            int i = 0x28;
            for (; i >= 0x1; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(60000 + System.Math.Abs((i - 0x28) * 39000 / -39));
            }

            for (i = 0x80; i <= 0xE4; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(100000 + System.Math.Abs((i - 0x80) * 100000 / 100));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable4.
        /// </summary>
        private void buildRefVolTable8()
        {
            int i = 0xA8;
            for (; i >= 0x81; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + System.Math.Abs((i - 0xA8) * 39000 / -39));
            }

            for (i = 0; i <= 0x64; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(100000 + System.Math.Abs(i * 100000 / 100));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable3.
        /// </summary>
        private void buildRefVolTable9()
        {
            int i = 0xA3;
            for (; i >= 0x81; i--)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(60000 + System.Math.Abs((i - 0xA3) * 34000 / -34));
            }

            for (i = 0x0; i <= 0x69; i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(95000 + System.Math.Abs(i * 105000 / 105));
            }
        }
        /// <summary>
        /// 10 codes, 0x8A down to 0x81, give 320000 to 329000; then 0x00 to 0x50 give 330000 to
        /// 410000, for 91 entries.
        /// </summary>
        private void buildRefVolTable10()
        {
            int i = 0x8A;
            for (; i >= 0x81; i--)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(320000 + System.Math.Abs((i - 0x8A) * 9000 / -9));
            }

            for (i = 0x0; i <= 0x50; i++)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(330000 + System.Math.Abs(i * 80000 / 80));
            }
        }

        /// <summary>
        /// Writes the table entry at pos for a setting. pos is an index into that setting's vt
        /// lists, as produced by getVol or getVolDefault, and must be in range. SMBus settings
        /// write the code-list entry, sending code 0x80 as 0, the inverse of getVol's folding.
        /// Unknown setting numbers do nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 3:
                    // setRingMutilper receives the ratio value from the table, not the index.
                    if (SystemInfor(3) != "") setRingMutilper(vt.RingRatio[pos]);
                    break;

                case 6:
                    if (SystemInfor(6) != "")
                    {
                        // The same table value goes to setVol1 and setRingVol; index 0 passes the
                        // -1 sentinel to both. The INI flag then makes later getVol(6) calls skip
                        // the BIOS value.
                        setVol1((int)vt.Vol1[pos]);
                        setRingVol((int)vt.Vol1[pos]);
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;

                case 7:
                    // pv3203 receives the value / 100, so 105000 becomes 1050, matching the * 100
                    // in getVol(7).
                    if (SystemInfor(7) != "")
                        pv3203.setVolReg(0x20, (int)vt.Vol2[pos] / 100);
                    break;

                case 8:
                    if (SystemInfor(8) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, (vt.Vol3ToSMBVal[pos] == 0x80) ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;

                case 9:
                    if (SystemInfor(9) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, (vt.Vol4ToSMBVal[pos] == 0x80) ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;

                case 10:
                    if (SystemInfor(10) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, (vt.Vol5ToSMBVal[pos] == 0x80) ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;

                case 11:
                    if (SystemInfor(11) != "")
                    {
                        int p = 0;
                        // Reads the current DRAM index so the change is made in steps of at most
                        // five table positions. From 60 to 72 the writes go to 65, 70 and then 72;
                        // from 72 down to 60 they go to 67, 62 and then 60. When pos already
                        // equals p, one write of pos still happens.
                        getVol(11, ref p, true);
                        if (p < 0)
                            p = pos;
                        if (pos >= p)
                        {
                            do
                            {
                                // When the chip's byte is not in the table, p is -1, and pos is
                                // then written directly.
                                p = (pos > p + 5) ? p + 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (vt.Vol6ToSMBVal[p] == 0x80) ? 0 : vt.Vol6ToSMBVal[p]);
                            } while (pos != p);
                        }
                        else
                        {
                            do
                            {
                                p = (pos < p - 5) ? p - 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (vt.Vol6ToSMBVal[p] == 0x80) ? 0 : vt.Vol6ToSMBVal[p]);
                            } while (pos != p);
                        }
                    }
                    break;

                case 17:
                    // The GPIO call runs before the gate check, so it happens even though this
                    // class's SystemInfor(17) returns an empty string. Its second argument is
                    // REFVOL1_PORT, whose value 3 matches the literal used by cases 18 and 19.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, 0, -1, -1, -1);
                    if (SystemInfor(17) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, (vt.DDRRefToSMBVal[pos] == 0x80) ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;

                case 18:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(18) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, (vt.DDRRef2ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;

                case 19:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(19) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, (vt.DDRRef2ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;

                case 20:
                    if (SystemInfor(20) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, (vt.DDRRef4ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;

                case 21:
                    if (SystemInfor(21) != "")
                    {
                        // Like case 6: setGTVol gets the table value, and the "GPU" flag makes
                        // later getVol(21) calls use getGTOffset.
                        setGTVol((int)vt.DDRRef5[pos]);
                        read_INI.IniWriteValue("VOL", "GPU", "on");
                    }
                    break;

                case 22:
                    if (SystemInfor(22) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, (vt.DDRRef6ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;

                case 23:
                    if (SystemInfor(23) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, (vt.DDRRef7ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;

                case 24:
                    if (SystemInfor(24) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, (vt.DDRRef8ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;

                case 25:
                    if (SystemInfor(25) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, (vt.DDRRef9ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef9ToSMBVal[pos]);
                    break;

                case 26:
                    if (SystemInfor(26) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, (vt.DDRRef10ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef10ToSMBVal[pos]);
                    break;

                case 27:
                    // Offset indexes follow getVol's mapping (27→0, 28→2, 29→1, 30→3, 31→4, 32→5).
                    // The value passed is i * 100 for table index i.
                    if (SystemInfor(27) != "") setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;

                case 28:
                    if (SystemInfor(28) != "") setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;

                case 29:
                    if (SystemInfor(29) != "") setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;

                case 30:
                    if (SystemInfor(30) != "") setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;

                case 31:
                    if (SystemInfor(31) != "") setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;

                case 32:
                    if (SystemInfor(32) != "") setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }

        }
        /// <summary>
        /// Returns a label or flag for an item number. An empty string marks the item as
        /// unavailable on this board, and numbers without a case return empty. Callers here treat
        /// any non-empty result as enabled, so the text matters only for display. Items 100 to 105
        /// describe the chipset, board and Super I/O; 3 depends on the CPU mailbox lock; and 5, 6,
        /// 21 and 77 depend on sMB containing "Z3".
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string str = "";
            byte tmp = 0;
            switch (info)
            {
                case 100:
                    str = "Intel";
                    break;
                case 101:
                    str = sMB;
                    break;
                case 102:
                    str = "Intel";
                    break;
                case 103:
                    str = sMB;
                    break;
                case 104:
                    str = "Nuvoton";
                    break;
                case 105:
                    str = GetSuperIO();
                    break;
                case 3:
                    // The ring-ratio item exists only while LockMailBox returns false.
                    str = this.CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;
                case 4:
                    str = "CPU Ratio";
                    break;
                #region CPU_Core_Ratios
                case 1:
                    str = "1";
                    break;
                case 2:
                    str = "1";
                    break;
                #endregion
                case 5:
                    // The base-clock label depends on "Z3", but buildTable(5) builds vt.FSB
                    // without consulting this gate.
                    str = sMB.Contains("Z3") ? "Base Clock (MHz)" : "";
                    break;
                case 36:
                    str = "1";
                    break;
                case 39:
                    str = "1";
                    break;
                case 6:
                    str = sMB.Contains("Z3") ? "CPU Core voltage" : "";
                    break;
                case 7:
                    break;
                case 8:
                    break;
                case 9:
                    break;
                case 10:
                    break;
                case 11:
                    str = "DRAM voltage";
                    break;
                case 16:
                    str = "DDR VREF";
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
                    str = sMB.Contains("Z3") ? "GT voltage" : "";
                    break;
                case 22:
                    break;
                case 23:
                    str = "PCH voltage";
                    break;
                case 24:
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
                #region New hw_monitor table enum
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
                #endregion
                #region H310 FAN
                case 33:
                    break;
                case 59:
                    str = "CPU fan 1";
                    break;
                case 60:
                    break;

                case 61:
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
                #endregion
                case 76:
                    str = "1";
                    break;
                case 77:
                    str = sMB.Contains("Z3") ? "1" : "";
                    break;
                case 79:
                    str = "";
                    break;

                case 81:
                    str = "CPU";
                    break;
                case 93:
                    str = "CPU socket";
                    break;
                case 82:
                    str = "System";
                    break;
                case 83:
                    str = "";
                    break;
                //Audio Codec
                case 96:
                    str = "Realtek";
                    break;
                case 97:
                    break;
                case 99:
                    str = "Realtek";
                    break;

                case 109:
                    str = "1";
                    break;
                case 111:
                    // Convert.ToByte requires the returned value to lie in 0 to 255, and bit 7 of
                    // that byte selects "1": 0x80 gives "1", 0x7F gives empty.
                    tmp = System.Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    str = ((tmp >> 7) == 1) ? "1" : "";
                    break;
                case 110:
                    // Masking with 0x40 first leaves only bit 6, so the shift yields exactly 1 or
                    // 0: 0xC0 gives "1", 0x80 gives empty.
                    tmp = System.Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    tmp &= 0x40;
                    str = ((tmp >> 6) == 1) ? "1" : "";
                    break;
            }

            return str;
        }
        /// <summary>
        /// Display text for the same item numbers as SystemInfor, taking localized labels from the
        /// application's resource dictionary where a key is used. Items 3, 6 and 21 use the same
        /// enable conditions as SystemInfor. Application.Current.FindResource throws when a key is
        /// missing from the resources.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string str = "";
            switch (info)
            {
                case 3:
                    str = this.CPU.LockMailBox() ? "" : (string)Application.Current.FindResource("m_Ringratio");
                    break;
                case 6:
                    str = sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_CPUCore_V") : "";
                    break;
                case 7:
                    break;
                case 8:
                    break;
                case 9:
                    break;
                case 10:
                    break;
                case 11:
                    str = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case 16:
                    str = "DDR VREF";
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
                    str = sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_GT_V") : "";
                    break;
                case 22:
                    break;
                case 23:
                    str = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case 24:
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

                #region New hw_monitor table enum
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
                #endregion
                case 59:
                    str = "CPU fan 1";
                    break;
                case 60:
                    break;

                case 61:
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
                #region Fan Temperature Number
                // The temperature labels are fixed strings except 82, which comes from resources;
                // 83 stays empty here as in SystemInfor.
                case 81:
                    str = "CPU core";
                    break;
                case 93:
                    str = "CPU socket";
                    break;
                case 82:
                    str = (string)Application.Current.FindResource("m_SYS");
                    break;
                case 83:
                    str = "";
                    break;
                #endregion
            }
            return str;
        }
    }
}
