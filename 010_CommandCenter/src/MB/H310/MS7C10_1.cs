/*
 * Implements one board model on top of Mainboard by keeping lists that pair each voltage setting
 * with the byte or value the hardware uses. The constructor fills the lists in parallel through
 * buildTable, then clears a bit in two fan-mode registers and sets sensor and fan fields. getVol
 * reads a setting from bus bytes, BIOS data, the INI file or helper methods, and returns both its
 * value and its list position. setVol takes a position and writes the matching byte or value. An
 * empty string from SystemInfor makes buildTable, getVol and setVol skip an item, and
 * getVolDefault, IsWarningLevel and getWarningLevel answer in positions in the same lists.
 */
using System;
using System.Linq;
using CommandCenter.Class;

namespace CommandCenter.MB.H310
{
    /// <summary>
    /// 實作MS-7C10 H310M (MS-7C10_v1.X)主機板的類別
    /// </summary>
    class MS7C10_1 : Mainboard
    {
        /// <summary>
        /// Bus addresses for the voltage devices, in _SLV and _PORT pairs. setVol casts the _SLV
        /// member to a byte address and passes the port as a literal, while getVol reads with the
        /// same pairs written as plain numbers. Members may share values, and some items share a
        /// full address: VOL6 and REFVOL10 are both 0x26/0x01, and REFVOL6 and REFVOL9 are both
        /// 0x2A/0x03. A write for one item of such a pair therefore changes what the other one
        /// reads.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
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
            HW_MONITOR2 = 0x5c,    //92
            HW_MONITOR3 = 0x5A,
        }

        /// <summary>
        /// Upper and lower limits per item. The voltage entries use the scale of the lists the
        /// build methods fill, which getVol divides by 100000, so an entry of 136000 comes back as
        /// 1.36. The FSB pair is compared with the entries of vt.FSB, and every lower limit is 0.
        /// IsWarningLevel and getWarningLevel compare against their own hex literals, not these
        /// members, so editing a limit here changes neither method.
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

        /// <summary>
        /// 擷取主機板資訊的方法
        /// </summary>
        public MS7C10_1()
        {
            // The INI file opened here holds the VOL section that getVol reads and setVol writes.
            // After setVol writes the CPU or GPU voltage it stores "on" under that key, and getVol
            // then skips the BIOS lookup for it. The path is a fixed relative path appended to
            // MOTHERBOARD_VARIABLE.strWindir.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");

            // Builds the tables for codes 0 to 31, cast to SYSTEMINFOR, and logs each code's name
            // first. The bodies run concurrently on pool threads in no fixed order, so one builder
            // cannot count on another list being ready. Codes outside 0 to 31 get no table from
            // this loop. Parallel.For returns only after every body has finished, and an exception
            // in any builder surfaces as an AggregateException that ends construction.
            System.Threading.Tasks.Parallel.For(0, 32, (i) => { Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false); buildTable(i); });

            int res1 = 0;
            int res2 = 0;

            //禁用TSS
            res1 = Class_PELRAVELSuperIOService.hw_getnFanMode(0, 0x5D);
            res2 = Class_PELRAVELSuperIOService.hw_getnFanMode(0, 0x5E);

            // Masking with 0xF7 drops bit 3 and keeps the other seven bits, so each write below is
            // a read-modify-write of the value just read. Both registers are read before either
            // one is written.
            res1 &= 0xF7;
            res2 &= 0xF7;

            Class_PELRAVELSuperIOService.hw_setnFanMode(0, 0x5D, res1);
            Class_PELRAVELSuperIOService.hw_setnFanMode(0, 0x5E, res2);


            // nCPUtemp2 is the sensor code that getTemp passes to hw_GetnVolt for code 93.
            nCPUtemp2 = 0x92;

            // The system fan 1 fields are plain assignments, and no hardware is touched for them
            // at this point.
            nSysFan1 = 0xC0;
            nSysFan1_Bank = 0x01;
            nSysFan1_Speed = 0x01;
            nDefaultSysFan_1 = 0x00;
            nDefaultSysFanSpeed_1 = 0x3F;
        }

        /// <summary>
        /// 取得主機板溫度資訊的方法
        /// </summary>
        /// <param name="Temp">溫度資訊代碼</param>
        /// <returns>主機板溫度資訊</returns>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            // Returns a temperature for a numeric code. Codes 81 and 93 fill m_CPUTemp and
            // m_CPUTemp2, codes 82 to 87 fill the SYS, NB and further sensor fields, and codes 94
            // and 95 come straight from the CPU service. Each sensor case touches hardware only
            // when bHWAction is true and SystemInfor reports the item. Otherwise it returns the
            // value cached from the last read, and any other code returns 0.
            int retvalue = 0;
            switch (Temp)
            {
                case 81:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_TEMP, (int)MB_Index.Not_exist) != "")
                        {
                            m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp);
                            // A reading of 0 or 0xff is taken as no data and replaced by
                            // getCPUCoreTempTjmax() minus getCPUCoreTemp(). With 100 and 40 from
                            // those calls, the cached value becomes 60.
                            if (m_CPUTemp == 0 || m_CPUTemp == 0xff)
                                m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                        }
                    }
                    retvalue = m_CPUTemp;
                    break;
                case 93:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_TEMP2, (int)MB_Index.Not_exist) != "")
                        {
                            m_CPUTemp2 = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp2);
                            // Same fallback as code 81, applied to the sensor code held in
                            // nCPUtemp2.
                            if (m_CPUTemp2 == 0 || m_CPUTemp2 == 0xff)
                                m_CPUTemp2 = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                        }
                    }
                    retvalue = m_CPUTemp2;
                    break;
                case 82:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYS_TEMP, (int)MB_Index.Not_exist) != "")
                        {
                            int val = Class_PELRAVELSuperIOService.hw7_GetTemperature(0);
                            // A reading of 255 or more is dropped and the field keeps its prior
                            // value, so a failed read shows the last accepted temperature.
                            m_SYSTemp = val < 255 ? val : m_SYSTemp;
                        }
                    }
                    retvalue = m_SYSTemp;
                    break;
                case 83:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.NB_TEMP, (int)MB_Index.Not_exist) != "")
                        {
                            int val = Class_PELRAVELSuperIOService.hw_GetnVolt(nNBtemp);
                            // Same 255 cut-off, applied to the sensor code in nNBtemp.
                            m_NBTemp = val < 255 ? val : m_NBTemp;
                        }
                    }
                    retvalue = m_NBTemp;
                    break;
                case 84:
                    if (bHWAction)
                    {
                        // Codes 84 to 87 pass their own number to SystemInfor rather than a named
                        // SYSTEMINFOR member. Each one keeps the last reading below 255.
                        if (SystemInfor(84, (int)MB_Index.Not_exist) != "")
                        {
                            int val = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp2);
                            m_SYSTemp2 = val < 255 ? val : m_SYSTemp2;
                        }
                    }
                    retvalue = m_SYSTemp2;
                    break;
                case 85:
                    if (bHWAction)
                    {
                        if (SystemInfor(85, (int)MB_Index.Not_exist) != "")
                        {
                            int val = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp3);
                            m_SYSTemp3 = val < 255 ? val : m_SYSTemp3;
                        }
                    }
                    retvalue = m_SYSTemp3;
                    break;
                case 86:
                    if (bHWAction)
                    {
                        if (SystemInfor(86, (int)MB_Index.Not_exist) != "")
                        {
                            int val = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp4);
                            m_SYSTemp4 = val < 255 ? val : m_SYSTemp4;
                        }
                    }
                    retvalue = m_SYSTemp4;
                    break;
                case 87:
                    if (bHWAction)
                    {
                        if (SystemInfor(87, (int)MB_Index.Not_exist) != "")
                        {
                            int val = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp5);
                            m_SYSTemp5 = val < 255 ? val : m_SYSTemp5;
                        }
                    }
                    retvalue = m_SYSTemp5;
                    break;
                case 94:
                    // Codes 94 and 95 ignore bHWAction and the SystemInfor check, and query the
                    // CPU service on every call.
                    retvalue = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case 95:
                    retvalue = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
            }
            return retvalue;
        }

        /// <summary>
        /// 取得主機板電壓資訊的方法
        /// </summary>
        /// <param name="Vol">電壓資訊代碼</param>
        /// <returns>主機板電壓資訊</returns>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // Each case follows one shape. With bHWAction false, or with SystemInfor empty, it
            // returns the cached m_ field and leaves pos1 at 0. Otherwise it reads the hardware,
            // stores the value and sets pos1 to the value's position in the item's list, which is
            // -1 when a byte lookup finds no match. Values are kept in list scale, and the single
            // division at the end turns them into the returned float, so 120000 comes back as 1.2.
            pos1 = 0;
            float ret = 0;
            byte result1 = 0;
            // reslist and b1 are passed by ref to the BIOS lookups. The code treats b1 coming back
            // true as a usable result, and reslist is not read afterwards in this method.
            System.Collections.Generic.List<string> reslist = new System.Collections.Generic.List<string>();
            string buf1 = "";
            bool b1 = false;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RINGRATIO:
                    if (bHWAction)
                    {
                    if (SystemInfor((int)SYSTEMINFOR.RINGRATIO, (int)MB_Index.Not_exist) != "")
                    {
                        // The INI Ring key takes precedence over the BIOS. A non-blank value is
                        // converted with Convert.ToInt16 directly. With a blank key, the BIOS Ring
                        // Ratio setting is parsed instead, and a missing setting or parse
                        // exception gives -1.
                        buf1 = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(buf1))
                        {
                            buf1 = Class_MSIBIOSDataService.GetBIOS(ref  reslist, "Ring Ratio", ref b1);
                            if (b1 == true)
                                try
                                {
                                    ret = Class_LogMessage.StringToInt(buf1);
                                }
                                catch (Exception)
                                {
                                    ret = -1;
                                }
                            else
                                ret = -1;
                        }
                        else
                            ret = Convert.ToInt16(buf1);

                        // pos1 is the ratio's position in vt.RingRatio, and -1 when the ratio is
                        // absent from it.
                        pos1 = vt.RingRatio.IndexOf(ret);
                    }
                    }
                    // For this item the returned float is the position, not the ratio, because ret
                    // is overwritten with pos1. After the final division, position 36 comes back
                    // as 0.00036.
                    ret = pos1;
                    break;
                case (int)SYSTEMINFOR.CPU_V:
                    if (bHWAction)
                    {
                    if (SystemInfor((int)SYSTEMINFOR.CPU_V, (int)MB_Index.Not_exist) != "")
                    {
                        // A CPU key of "on" means setVol wrote this voltage, and the BIOS value is
                        // then skipped in favour of getVCoreOffset. Otherwise the BIOS CPU Core
                        // Voltage setting is tried first, then GetBIOSC with a trailing-space name
                        // under Overclocking. A positive parsed value is multiplied by 100 into
                        // list scale, so 1200 becomes 120000. Zero, a negative value, a parse
                        // exception or no setting all fall back to getVCoreOffset.
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            buf1 = Class_MSIBIOSDataService.GetBIOS(ref reslist, "CPU Core Voltage", ref b1);
                            if (b1 == false)
                                buf1 = Class_MSIBIOSDataService.GetBIOSC(ref reslist, "CPU Core Voltage ", "Overclocking", ref b1);
                            if (b1 == true)
                            {
                                try
                                {
                                    int buf = Class_LogMessage.StringToInt(buf1);
                                    m_Vol1 = buf > 0 ? buf * 100 : getVCoreOffset();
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
                        {
                            m_Vol1 = getVCoreOffset();
                        }
                        // Snaps the value to the vt.Vol1 entry that GetVoltageDiscount scores
                        // lowest against it, then stores that entry, so after a hardware read
                        // m_Vol1 always equals a list value. First() throws
                        // InvalidOperationException on an empty vt.Vol1, as it would be if
                        // buildTable had skipped the item.
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => (GetVoltageDiscount(m_Vol1, p))).First());
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1]; //根據實際寫入Porrt 0去更新電壓
                    }
                    }
                    ret = m_Vol1;
                    break;
                case (int)SYSTEMINFOR.CPU_VSA:
                    if (bHWAction)
                    {
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VSA, (int)MB_Index.Not_exist) != "")
                    {
                        // getVolReg's result is multiplied by 100 into list scale, mirroring the
                        // division by 100 in setVol. It is then snapped to the nearest vt.Vol2
                        // entry by GetVoltageDiscount, and pos1 is that entry's position.
                        m_Vol2 = pv3203.getVolReg(32) * 100;
                        m_Vol2 = vt.Vol2.OrderBy(p => (GetVoltageDiscount(m_Vol2, p))).First();
                        pos1 = vt.Vol2.IndexOf(m_Vol2);
                    }
                    }
                    ret = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.CPU_PLL:
                    if (bHWAction)
                    {
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PLL, (int)MB_Index.Not_exist) != "")
                    {
                        // Reads slave 0x20, port 2, the same pair setVol writes through VOL3_SLV.
                        // A read of 0x80 is looked up as 0x00: vt.Vol3ToSMBVal has no 0x80 entry,
                        // and setVol likewise puts 0x00 on the bus for a listed 0x80. A byte
                        // outside the list leaves pos1 at -1 and keeps the cached m_Vol3.
                        result1 = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 2));
                        if (result1 == 0x80)
                            result1 = 0x00;
                        // Example: a read of 0x00 sits at position 35, after the 35 bytes from
                        // 0xA3 down to 0x81. vt.Vol3[35] is 95000, which is returned as 0.95.
                        pos1 = vt.Vol3ToSMBVal.IndexOf(result1);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    }
                    ret = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.CPU_EDRAM:
                    if (bHWAction)
                    {
                    if (SystemInfor((int)SYSTEMINFOR.CPU_EDRAM, (int)MB_Index.Not_exist) != "")
                    {
                        // Slave 0x2A, port 2 matches VOL4_SLV in setVol. In vt.Vol4ToSMBVal the 40
                        // bytes from 0xA8 to 0x81 come first, so a read of 0x05 is position 45 and
                        // gives 105000.
                        result1 = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 2));
                        if (result1 == 0x80)
                            result1 = 0x00;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(result1);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    }
                    ret = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.CPU_SECMPLL:
                    if (bHWAction)
                    {
                    if (SystemInfor((int)SYSTEMINFOR.CPU_SECMPLL, (int)MB_Index.Not_exist) != "")
                    {
                        // Slave 0x26, port 3 matches VOL5_SLV. Here 0x00 is position 60, after the
                        // bytes from 0xBC down to 0x81, and it maps to 120000.
                        result1 = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 3));
                        if (result1 == 0x80)
                            result1 = 0x00;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(result1);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    }
                    ret = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.CPU_GT:
                    if (bHWAction)
                    {
                    if (SystemInfor((int)SYSTEMINFOR.CPU_GT, (int)MB_Index.Not_exist) != "")
                    {
                        // Slave 0x26, port 1 is the VOL6 address, and PCH_DS1_OVERBAR below reads
                        // the same byte. vt.Vol6 maps 0x00 to 120000 and 0x64 to 220000. setVol
                        // for CPU_GT and buildRefVolTable2 both call this case with bHWAction true
                        // to learn the current position.
                        result1 = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 1));
                        if (result1 == 0x80)
                            result1 = 0x00;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(result1);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    }
                    ret = m_Vol6;
                    break;

                case (int)SYSTEMINFOR.DDRREF:
                    if (bHWAction)
                    {
                    if (SystemInfor((int)SYSTEMINFOR.DDRREF, (int)MB_Index.Not_exist) != "")
                    {
                        // Slave 0x28, port 3 matches REFVOL1_SLV. In vt.DDRRef the bytes from 0xFE
                        // down to 0x81 cover 124000 to 249000, and 0x00 to 0x7F cover 250000 to
                        // 377000.
                        result1 = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 3));
                        if (result1 == 0x80)
                            result1 = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(result1);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    }
                    ret = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.DDRREF_CHA:
                    if (bHWAction)
                    {
                    if (SystemInfor((int)SYSTEMINFOR.DDRREF_CHA, (int)MB_Index.Not_exist) != "")
                    {
                        // For the DDRREF_CHA and CHB lists the mapping runs the other way. The
                        // lists hold 0x80 and never 0x00, so a read of 0x00 is looked up as 0x80,
                        // and setVol writes 0x00 whenever the listed byte is 0x80.
                        result1 = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 1));
                        if (result1 == 0x00)
                            result1 = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(result1);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    }
                    ret = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.DDRREF_CHB:
                    if (bHWAction)
                    {
                    if (SystemInfor((int)SYSTEMINFOR.DDRREF_CHB, (int)MB_Index.Not_exist) != "")
                    {
                        // CHB reads port 2 of the same slave, and shares the vt.DDRRef2 lists and
                        // the 0x00-to-0x80 mapping with CHA.
                        result1 = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 2));
                        if (result1 == 0x00)
                            result1 = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(result1);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    }
                    ret = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.DDRCLKGEN:
                    if (bHWAction)
                    {
                    if (SystemInfor((int)SYSTEMINFOR.DDRCLKGEN, (int)MB_Index.Not_exist) != "")
                    {
                        // Slave 0x2A, port 1 matches REFVOL4_SLV. vt.DDRRef4 has the vt.Vol4
                        // layout: 0xA8 to 0x81 give 60000 to 99000, and 0x00 to 0x64 give 100000
                        // to 200000.
                        result1 = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 1));
                        if (result1 == 0x80)
                            result1 = 0x00;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(result1);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    }
                    ret = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.GPU_VSA:
                    if (bHWAction)
                    {
                    if (SystemInfor((int)SYSTEMINFOR.GPU_VSA, (int)MB_Index.Not_exist) != "")
                    {
                        // Follows the CPU_V pattern, using the GPU INI key, the CPU GT Voltage
                        // BIOS setting and getGTOffset as the fallback. This GetBIOSC call passes
                        // an extra "false" argument that the CPU_V call omits.
                        if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                        {
                            buf1 = Class_MSIBIOSDataService.GetBIOS(ref reslist, "CPU GT Voltage", ref b1);
                            if (b1 == false)
                                buf1 = Class_MSIBIOSDataService.GetBIOSC(ref reslist, "CPU GT Voltage ", "Overclocking", ref b1, "false");
                            if (b1 == true)
                            {
                                try
                                {
                                    int buf = Class_LogMessage.StringToInt(buf1);
                                    m_RefVol5 = buf > 0 ? buf * 100 : getGTOffset();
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
                        {
                            m_RefVol5 = getGTOffset();
                        }
                        // Snapping works as for vt.Vol1. Both vt.DDRRef5 and vt.Vol1 start with
                        // -1, followed by 60000 to 152000 in steps of 500.
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => (GetVoltageDiscount(m_RefVol5, p))).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1]; //根據實際寫入Porrt 0去更新電壓
                    }
                    }
                    ret = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.PCH_V:
                    if (bHWAction)
                    {
                    if (SystemInfor((int)SYSTEMINFOR.PCH_V, (int)MB_Index.Not_exist) != "")
                    {
                        // Slave 0x2A, port 3 is also read by DDR_PHY below, so both items see the
                        // same byte, each converting it through its own list.
                        result1 = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 3));
                        if (result1 == 0x80)
                            result1 = 0x00;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(result1);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    }
                    ret = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.VCCST:
                    if (bHWAction)
                    {
                    if (SystemInfor((int)SYSTEMINFOR.VCCST, (int)MB_Index.Not_exist) != "")
                    {
                        // VCCST uses the 0x00-to-0x80 mapping. vt.DDRRef7ToSMBVal holds 0x28 down
                        // to 0x01 for 60000 to 99000, then 0x80 to 0xE4 for 100000 to 200000. A
                        // bus byte of 0x00 is therefore position 40 and reads as 100000.
                        result1 = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 2));
                        if (result1 == 0x00)
                            result1 = 0x80;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(result1);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    }
                    ret = m_RefVol7;
                    break;
                case (int)SYSTEMINFOR.VCCIO:
                    if (bHWAction)
                    {
                    if (SystemInfor((int)SYSTEMINFOR.VCCIO, (int)MB_Index.Not_exist) != "")
                    {
                        // Slave 0x20, port 3 matches REFVOL8_SLV, and vt.DDRRef8 has the vt.Vol4
                        // layout.
                        result1 = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 3));
                        if (result1 == 0x80)
                            result1 = 0x00;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(result1);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    }
                    ret = m_RefVol8;
                    break;
                case (int)SYSTEMINFOR.DDR_PHY:
                    if (bHWAction)
                    {
                    if (SystemInfor((int)SYSTEMINFOR.DDR_PHY, (int)MB_Index.Not_exist) != "")
                    {
                        // DDR_PHY reads the same slave and port as PCH_V and converts the byte
                        // through vt.DDRRef9. That list is laid out like vt.Vol3, so there 0x00 is
                        // 95000.
                        result1 = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 3));
                        if (result1 == 0x80)
                            result1 = 0x00;
                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(result1);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                            m_RefVol9 = vt.DDRRef9[pos1];
                    }
                    }
                    ret = m_RefVol9;
                    break;
                case (int)SYSTEMINFOR.PCH_DS1_OVERBAR:
                    if (bHWAction)
                    {
                    if (SystemInfor((int)SYSTEMINFOR.PCH_DS1_OVERBAR, (int)MB_Index.Not_exist) != "")
                    {
                        // Reads the CPU_GT byte at 0x26, port 1 and converts it with vt.DDRRef10.
                        // In that list 0x8A to 0x81 cover 320000 to 329000, and 0x00 to 0x50 cover
                        // 330000 to 410000.
                        result1 = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 1));
                        if (result1 == 0x80)
                            result1 = 0x00;
                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(result1);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                            m_RefVol10 = vt.DDRRef10[pos1];
                    }
                    }
                    ret = m_RefVol10;
                    break;

                case (int)SYSTEMINFOR.GT_AXC_OFFSET_VTAR:
                    if (bHWAction)
                    {
                    if (SystemInfor((int)SYSTEMINFOR.GT_AXC_OFFSET_VTAR, (int)MB_Index.Not_exist) != "")
                    {
                        // Each offset item reads through getVolOffset with a fixed index:
                        // GT_AXC_OFFSET_VTAR 0, PCH 1, CPU 2, DDR 3, SA 4, GT_AXC_OFFSET_VTAR1 5.
                        // These are the same numbers setVol passes to setVolOffset. The result is
                        // looked up exactly in a list holding 0 to 99000 in steps of 100, so a
                        // value off that grid gives pos1 -1.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf(m_VolOffset1);
                    }
					}
                    ret = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.CPU_AXC_OFFSET_VTAR:
                    if (bHWAction)
                    {
                    if (SystemInfor((int)SYSTEMINFOR.CPU_AXC_OFFSET_VTAR, (int)MB_Index.Not_exist) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf(m_VolOffset2);
                    }
					}
                    ret = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.PCH_AXC_OFFSET_VTAR:
                    if (bHWAction)
                    {
                    if (SystemInfor((int)SYSTEMINFOR.PCH_AXC_OFFSET_VTAR, (int)MB_Index.Not_exist) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf(m_VolOffset3);
                    }
					}
                    ret = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.DDR_AXC_OFFSET_VTAR:
                    if (bHWAction)
                    {
                    if (SystemInfor((int)SYSTEMINFOR.DDR_AXC_OFFSET_VTAR, (int)MB_Index.Not_exist) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf(m_VolOffset4);
                    }
					}
                    ret = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.SA_AXC_OFFSET_VTAR:
                    if (bHWAction)
                    {
                    if (SystemInfor((int)SYSTEMINFOR.SA_AXC_OFFSET_VTAR, (int)MB_Index.Not_exist) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf(m_VolOffset5);
                    }
					}
                    ret = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.GT_AXC_OFFSET_VTAR1:
                    if (bHWAction)
                    {
                    if (SystemInfor((int)SYSTEMINFOR.GT_AXC_OFFSET_VTAR1, (int)MB_Index.Not_exist) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf(m_VolOffset6);
                    }
					}
                    ret = m_VolOffset6;
                    break;
                case (int)SYSTEMINFOR.HW1:
                    if (bHWAction)
                    {
                    if (SystemInfor((int)SYSTEMINFOR.HW1, (int)MB_Index.Not_exist) != "")
                    {
                        // HW1 takes a single reading with no retry. The HW cases multiply by 100
                        // before the final division, so a reading of 1200 returns 1.2. pos1 stays
                        // 0 for every HW item.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    }
                    }
                    ret = m_HWVol1 * 100;
                    break;
                case (int)SYSTEMINFOR.HW2:
                    if (bHWAction)
                    {
                    if (SystemInfor((int)SYSTEMINFOR.HW2, (int)MB_Index.Not_exist) != "")
                    {
                        // Retries while the reading is 0 or negative. A read happens at bak 0
                        // through 6, and the loop stops after the seventh read even if that one is
                        // still not positive; that value is then returned. HW2 doubles the raw
                        // reading, so a raw 600 becomes 1200 and returns 1.2.
                        int bak = 0;
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2.0F;
                            if (bak > 5)
                                break;
                            bak++;
                        }
                        while (m_HWVol2 <= 0);
                    }
                    }
                    ret = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.HW3:
                    if (bHWAction)
                    {
                    if (SystemInfor((int)SYSTEMINFOR.HW3, (int)MB_Index.Not_exist) != "")
                    {
                        int bak = 0;
                        do
                        {
                            // HW3, HW6 and HW7 all read sensor 134 with the same retry, so they
                            // report the same voltage.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (bak > 5)
                                break;
                            bak++;
                        }
                        while (m_HWVol3 <= 0);
                    }
                    }
                    ret = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.HW4:
                    if (bHWAction)
                    {
                    if (SystemInfor((int)SYSTEMINFOR.HW4, (int)MB_Index.Not_exist) != "")
                    {
                        int bak = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                            if (bak > 5)
                                break;
                            bak++;
                        }
                        while (m_HWVol4 <= 0);
                    }
                    }
                    ret = m_HWVol4 * 100;
                    break;
                case (int)SYSTEMINFOR.HW5:
                    if (bHWAction)
                    {
                    if (SystemInfor((int)SYSTEMINFOR.HW5, (int)MB_Index.Not_exist) != "")
                    {
                        int bak = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                            if (bak > 5)
                                break;
                            bak++;
                        }
                        while (m_HWVol5 <= 0);
                    }
                    }
                    ret = m_HWVol5 * 100;
                    break;
                case (int)SYSTEMINFOR.HW6:
                    if (bHWAction)
                    {
                    if (SystemInfor((int)SYSTEMINFOR.HW6, (int)MB_Index.Not_exist) != "")
                    {
                        int bak = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (bak > 5)
                                break;
                            bak++;
                        }
                        while (m_HWVol6 <= 0);
                    }
                    }
                    ret = m_HWVol6 * 100;
                    break;
                case (int)SYSTEMINFOR.HW7:
                    if (bHWAction)
                    {
                    if (SystemInfor((int)SYSTEMINFOR.HW7, (int)MB_Index.Not_exist) != "")
                    {
                        int bak = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (bak > 5)
                                break;
                            bak++;
                        }
                        while (m_HWVol7 <= 0);
                    }
                    }
                    ret = m_HWVol7 * 100;
                    break;
            }

            // The division by 100000 applies to every case, including RINGRATIO's position and the
            // HW items' pre-scaled readings. An offset of 5000 returns 0.05.
            return ret / 100000;
        }

        /// <summary>
        /// 取得主機板電壓預設位置的方法
        /// </summary>
        /// <param name="Vol">電壓資訊代碼</param>
        /// <returns>主機板電壓預設位置</returns>
        public override double getVolDefault(int Vol)
        {
            // Returns the default position in an item's list, or -1 for an unhandled code or a
            // value that is not present. Only CPURATIO and GPU_FREQ query the system; the rest use
            // the lists alone. Indexing [0] of an empty list, as in the CPU_V case, fails.
            double ret = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RINGRATIO:
                    ret = 0;
                    break;
                case (int)SYSTEMINFOR.CPURATIO:
                    int m_iMaxRatio = 0, m_iMinRatio = 0;
                    // The default CPU ratio is the maximum non-turbo ratio, so the answer is that
                    // ratio's position in vt.Multiplier, or -1 if it is not listed.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref m_iMaxRatio, ref m_iMinRatio);

                    ret = vt.Multiplier.IndexOf(m_iMaxRatio);
                    break;
                case (int)SYSTEMINFOR.GPU_FREQ:
                    if (SystemInfor((int)SYSTEMINFOR.GPU_VOL, (int)MB_Index.Not_exist) != "")
                    {
                        int value = 0;
                        // This case is gated on GPU_VOL rather than GPU_FREQ. The value read from
                        // a fixed physical memory address is looked up directly in vt.GPURatio.
                        value = Class_PELRAVELCommService.readMemory(0xFED15998);
                        ret = vt.GPURatio.IndexOf(value);
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_V:
                    long volVal1_CPU = 120000;
                    // buildVolTable1 puts -1 first, so once the list is built this test holds and
                    // the default is the -1 entry at position 0. 120000 is used only for a list
                    // that starts with a real value.
                    if (vt.Vol1[0] < 0)
                    {
                        volVal1_CPU = -1;
                    }
                    ret = vt.Vol1.IndexOf(volVal1_CPU);
                    break;
                case (int)SYSTEMINFOR.CPU_VSA:
                    // vt.Vol2 has no -1 entry, so the default is the position of 105000: (105000 -
                    // 60000) / 1000 = 45.
                    long volVal2_CPU = 105000;
                    if (vt.Vol2[0] < 0)
                    {
                        volVal2_CPU = -1;
                    }
                    ret = vt.Vol2.IndexOf(volVal2_CPU);
                    break;
                case (int)SYSTEMINFOR.CPU_PLL:
                    // For the byte-mapped lists the default is the position of the 0x00 byte. That
                    // is 35 in vt.Vol3 (95000), 40 in vt.Vol4 (100000), and 60 in vt.Vol5 and
                    // vt.Vol6 (120000).
                    ret = vt.Vol3ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.CPU_EDRAM:
                    ret = vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.CPU_SECMPLL:
                    ret = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.CPU_GT:
                    ret = vt.Vol6ToSMBVal.IndexOf(0x00);
                    break;

                // DDR 電壓
                case (int)SYSTEMINFOR.DDRREF:
                    ret = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.DDRREF_CHA:
                case (int)SYSTEMINFOR.DDRREF_CHB:
                    // The CHA, CHB and VCCST lists have no 0x00, so their default is the 0x80
                    // position, the byte setVol sends as 0x00. In vt.DDRRef2 that is the first
                    // entry of the high run, whose value is half the CPU_GT voltage read when the
                    // list was built.
                    ret = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.DDRCLKGEN:
                    ret = vt.DDRRef4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.GPU_VSA:
                    // Same rule as CPU_V: vt.DDRRef5 starts with -1, so the default is position 0.
                    long volVal5_DDR = 100000;
                    if (vt.DDRRef5[0] < 0)
                    {
                        volVal5_DDR = -1;
                    }
                    ret = vt.DDRRef5.IndexOf(volVal5_DDR);
                    break;
                case (int)SYSTEMINFOR.PCH_V:
                    ret = vt.DDRRef6ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.VCCST:
                    ret = vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.VCCIO:
                    ret = vt.DDRRef8ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.DDR_PHY:
                    ret = vt.DDRRef9ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.PCH_DS1_OVERBAR:
                    ret = vt.DDRRef10ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.GT_AXC_OFFSET_VTAR:
                case (int)SYSTEMINFOR.CPU_AXC_OFFSET_VTAR:
                case (int)SYSTEMINFOR.PCH_AXC_OFFSET_VTAR:
                case (int)SYSTEMINFOR.DDR_AXC_OFFSET_VTAR:
                case (int)SYSTEMINFOR.SA_AXC_OFFSET_VTAR:
                case (int)SYSTEMINFOR.GT_AXC_OFFSET_VTAR1:
                    // All six offset items use vt.VolOffset2 for the default. Every offset list
                    // has 0 at position 0, so the answer is 0, or -1 if vt.VolOffset2 was not
                    // built.
                    ret = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// 判斷有無警告出現的方法
        /// </summary>
        /// <param name="pos">指出哪項電壓/FSB被監控</param>
        /// <param name="Vtype">指出哪個項目被監控</param>
        /// <returns>有無警告出現</returns>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            // Warns when the list entry at pos is at or above the hex limit in each case, or for
            // FSB when the entry leaves 97 to 103. No lower voltage limit is checked, and unlisted
            // items return false. pos must be a valid index into the list the case uses.
            bool IsWarn = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB:
                    // FSB is the only item checked on both sides, and it is compared against plain
                    // decimals.
                    if (vt.FSB[pos] > 103 || vt.FSB[pos] < 97)
                        IsWarn = true;
                    break;
                case (int)SYSTEMINFOR.CPU_V:
                    if (vt.Vol1[pos] >= 0x213E8)//136000
                        IsWarn = true;
                    break;
                case (int)SYSTEMINFOR.CPU_VSA:
                    if (vt.Vol2[pos] >= 0x1D748)//121000
                        IsWarn = true;
                    break;
                case (int)SYSTEMINFOR.CPU_PLL:
                    if (vt.Vol3[pos] >= 0x1C3A0)//116000
                        IsWarn = true;
                    break;
                case (int)SYSTEMINFOR.CPU_EDRAM:
                    if (vt.Vol4[pos] >= 0x1FE28)//131000
                        IsWarn = true;
                    break;
                case (int)SYSTEMINFOR.CPU_SECMPLL:
                    if (vt.Vol5[pos] >= 0x1FE28)//131000
                        IsWarn = true;
                    break;
                case (int)SYSTEMINFOR.CPU_GT:
                    if (vt.Vol6[pos] >= 0x23880)//146000
                        IsWarn = true;
                    break;

                // DDR 電壓
                case (int)SYSTEMINFOR.DDRREF:
                    if (vt.DDRRef[pos] >= 0x44AA8)//281000
                        IsWarn = true;
                    break;
                case (int)SYSTEMINFOR.DDRREF_CHA:
                case (int)SYSTEMINFOR.DDRREF_CHB:
                    if (vt.DDRRef2[pos] >= 0x13BA8)//81000
                        IsWarn = true;
                    break;
                case (int)SYSTEMINFOR.DDRCLKGEN:
                    if (vt.DDRRef4[pos] >= 0x1FE28)//131000
                        IsWarn = true;
                    break;
                case (int)SYSTEMINFOR.GPU_VSA:
                    if (vt.DDRRef5[pos] >= 0x213E8)//136000
                        IsWarn = true;
                    break;
                case (int)SYSTEMINFOR.PCH_V:
                    if (vt.DDRRef6[pos] >= 0x1FE28)//131000
                        IsWarn = true;
                    break;
                case (int)SYSTEMINFOR.VCCST:
                    if (vt.DDRRef7[pos] >= 0x1D748)//121000
                        IsWarn = true;
                    break;
                case (int)SYSTEMINFOR.VCCIO:
                    if (vt.DDRRef8[pos] >= 0x1FE28)//131000
                        IsWarn = true;
                    break;
                case (int)SYSTEMINFOR.GT_AXC_OFFSET_VTAR:
                case (int)SYSTEMINFOR.CPU_AXC_OFFSET_VTAR:
                    // Every offset list is built the same way, with position n holding n × 100.
                    // Reading vt.VolOffset2 or vt.VolOffset4 for another offset item therefore
                    // gives the same entry. Position 50 holds 5000 and warns against 0x1388;
                    // position 49 holds 4900 and does not.
                    if (vt.VolOffset2[pos] >= 0x1388)//5000
                        IsWarn = true;
                    break;
                case (int)SYSTEMINFOR.PCH_AXC_OFFSET_VTAR:
                    if (vt.VolOffset3[pos] >= 0x2710)//10000
                        IsWarn = true;
                    break;
                case (int)SYSTEMINFOR.DDR_AXC_OFFSET_VTAR:
                case (int)SYSTEMINFOR.SA_AXC_OFFSET_VTAR:
                case (int)SYSTEMINFOR.GT_AXC_OFFSET_VTAR1:
                    if (vt.VolOffset4[pos] >= 0x4E20)//20000
                        IsWarn = true;
                    break;
            }
            return IsWarn;
        }

        /// <summary>
        /// 取得警告出現的最大/最小電壓值的方法
        /// </summary>
        /// <param name="Vtype">指出哪個項目被監控</param>
        /// <param name="minIndex">最小的警告值的位置</param>
        /// <param name="maxIndex">最大的警告值的位置</param>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            // Sets maxIndex to the position of the list entry closest to the case's limit, as
            // ranked by GetVoltageDiscount, and sets minIndex to 0. FSB instead uses the exact
            // positions of 97 and 103. A case whose list is empty throws from First(), and an
            // unhandled code leaves both ref arguments unchanged.
            string buf;
            int pos;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB:
                    // A missing 97 or 103 falls back to the first or last position, so the range
                    // never goes past the list.
                    minIndex = vt.FSB.IndexOf(97) > -1 ? vt.FSB.IndexOf(97) : 0;
                    maxIndex = vt.FSB.IndexOf(103) > -1 ? vt.FSB.IndexOf(103) : vt.FSB.Count - 1;
                    break;
                case (int)SYSTEMINFOR.CPU_V:
                    buf = vt.Vol1.OrderBy(p => (GetVoltageDiscount(0x213E8, p))).First().ToString();//136000
                    pos = (int)Convert.ToDouble(buf);
                    if (vt.Vol1.IndexOf(pos) > -1)
                        maxIndex = vt.Vol1.IndexOf(pos);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.CPU_VSA:
                    buf = vt.Vol2.OrderBy(p => (GetVoltageDiscount(0x1D748, p))).First().ToString();//121000
                    pos = (int)Convert.ToDouble(buf);
                    if (vt.Vol2.IndexOf(pos) > -1)
                        maxIndex = vt.Vol2.IndexOf(pos);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.CPU_PLL:
                    buf = vt.Vol3.OrderBy(p => (GetVoltageDiscount(0x1C3A0, p))).First().ToString();//116000
                    pos = (int)Convert.ToDouble(buf);
                    if (vt.Vol3.IndexOf(pos) > -1)
                        maxIndex = vt.Vol3.IndexOf(pos);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.CPU_EDRAM:
                    buf = vt.Vol4.OrderBy(p => (GetVoltageDiscount(0x1FE28, p))).First().ToString();//131000
                    pos = (int)Convert.ToDouble(buf);
                    if (vt.Vol4.IndexOf(pos) > -1)
                        maxIndex = vt.Vol4.IndexOf(pos);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.CPU_SECMPLL:
                    buf = vt.Vol5.OrderBy(p => (GetVoltageDiscount(0x1FE28, p))).First().ToString();//131000
                    pos = (int)Convert.ToDouble(buf);
                    if (vt.Vol5.IndexOf(pos) > -1)
                        maxIndex = vt.Vol5.IndexOf(pos);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.CPU_GT:
                    buf = vt.Vol6.OrderBy(p => (GetVoltageDiscount(0x23880, p))).First().ToString();//146000
                    pos = (int)Convert.ToDouble(buf);
                    if (vt.Vol6.IndexOf(pos) > -1)
                        maxIndex = vt.Vol6.IndexOf(pos);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                // DDR 電壓
                case (int)SYSTEMINFOR.DDRREF:
                    buf = vt.DDRRef.OrderBy(p => (GetVoltageDiscount(0x44AA8, p))).First().ToString();//281000
                    pos = (int)Convert.ToDouble(buf);
                    if (vt.DDRRef.IndexOf(pos) > -1)
                        maxIndex = vt.DDRRef.IndexOf(pos);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDRREF_CHA:
                case (int)SYSTEMINFOR.DDRREF_CHB:
                    buf = vt.DDRRef2.OrderBy(p => (GetVoltageDiscount(0x13BA8, p))).First().ToString();//81000
                    pos = (int)Convert.ToDouble(buf);
                    if (vt.DDRRef2.IndexOf(pos) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(pos);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDRCLKGEN:
                    buf = vt.DDRRef4.OrderBy(p => (GetVoltageDiscount(0x1FE28, p))).First().ToString();//131000
                    pos = (int)Convert.ToDouble(buf);
					if (vt.DDRRef4.IndexOf(pos) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(pos);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.GPU_VSA:
                    buf = vt.DDRRef5.OrderBy(p => (GetVoltageDiscount(0x213E8, p))).First().ToString();//136000
                    pos = (int)Convert.ToDouble(buf);
                    if (vt.DDRRef5.IndexOf(pos) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(pos);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.PCH_V:
                    buf = vt.DDRRef6.OrderBy(p => (GetVoltageDiscount(0x1FE28, p))).First().ToString();//131000
                    pos = (int)Convert.ToDouble(buf);
                    if (vt.DDRRef6.IndexOf(pos) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(pos);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VCCST:
                    buf = vt.DDRRef7.OrderBy(p => (GetVoltageDiscount(0x1D748, p))).First().ToString();//121000
                    pos = (int)Convert.ToDouble(buf);
                    if (vt.DDRRef7.IndexOf(pos) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(pos);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VCCIO:
                    buf = vt.DDRRef8.OrderBy(p => (GetVoltageDiscount(0x1FE28, p))).First().ToString();//131000
                    pos = (int)Convert.ToDouble(buf);
                    if (vt.DDRRef8.IndexOf(pos) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(pos);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.GT_AXC_OFFSET_VTAR:
                case (int)SYSTEMINFOR.CPU_AXC_OFFSET_VTAR:
                    buf = vt.VolOffset1.OrderBy(p => (GetVoltageDiscount(0x1388, p))).First().ToString();//5000
                    pos = (int)Convert.ToDouble(buf);
                    // For the offset items a miss falls back to the last position instead of 0. GT
                    // and CPU use vt.VolOffset1 here, which holds the same values as the
                    // vt.VolOffset2 that IsWarningLevel checks.
                    if (vt.VolOffset1.IndexOf(pos) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(pos);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.PCH_AXC_OFFSET_VTAR:
                    buf = vt.VolOffset3.OrderBy(p => (GetVoltageDiscount(0x2710, p))).First().ToString();//10000
                    pos = (int)Convert.ToDouble(buf);
                    if (vt.VolOffset3.IndexOf(pos) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(pos);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDR_AXC_OFFSET_VTAR:
                case (int)SYSTEMINFOR.SA_AXC_OFFSET_VTAR:
                case (int)SYSTEMINFOR.GT_AXC_OFFSET_VTAR1:
                    buf = vt.VolOffset4.OrderBy(p => (GetVoltageDiscount(0x4E20, p))).First().ToString();//20000
                    pos = (int)Convert.ToDouble(buf);
                    if (vt.VolOffset4.IndexOf(pos) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(pos);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }
        }
		
		/// <summary>
        /// Voltage table 初始化
        /// </summary>
        private void buildVolTable1()
        {
            // Fills vt.Vol1 with a leading -1 followed by 60000 to 152000 in steps of 500, 186
            // entries in all. The loop stops only when tmp equals end exactly, so end minus start
            // must be a multiple of the step. Entries are appended, so a second call doubles the
            // list.
            long start = 60000;
            long end = 152000;
            long tmp = 0;
            int cnt = 0;

            // The -1 takes position 0, and getVolDefault treats a negative first entry as the
            // default.
            vt.Vol1.Add(-1);
            do                
            {
                tmp = start + (500 * (cnt));
                vt.Vol1.Add(tmp);

                cnt++;
            } while (tmp != end);        
        }

		/// <summary>
        /// Voltage table 初始化
        /// </summary>
        private void buildVolTable2()
        {
            // vt.Vol2 runs from 60000 to 200000 in steps of 1000, 141 entries with no leading -1.
            // The same exact-match stop rule applies.
            long start = 60000;
            long end = 200000;
            long tmp = 0;
            int cnt = 0;

            do
            {
                tmp = start + (1000 * (cnt));
                vt.Vol2.Add(tmp);

                cnt++;
            } while (tmp != end);
        }

		/// <summary>
        /// Voltage table 初始化
        /// </summary>
        private void buildVolTable3()
        {
            // Pairs each bus byte with a value. The bytes from 0xA3 down to 0x81 give 60000 up to
            // 94000, 1000 lower for each step above 0x80, and 0x00 to 0x69 give 95000 to 200000.
            // The divisions are exact: (0xA3 - 0x81) × 34000 / -34 = -34000, so Math.Abs yields
            // 34000 and 0x81 maps to 94000. Position n in vt.Vol3ToSMBVal and vt.Vol3 always
            // belong together.
            for (int i = 0xA3; i >= 0x81; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(60000 + Math.Abs((0xA3 - i) * (34000) / -34));
            }

            for (int i = 0x00; i <= 0x69; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000 + Math.Abs(i * (105000) / 105));
            }
        }

        /// <summary>
        /// Voltage table 初始化
        /// </summary>
        private void buildVolTable4()
        {
            // Same layout as vt.Vol3 with a 40-byte low run. 0xA8 to 0x81 give 60000 to 99000, and
            // 0x00 to 0x64 give 100000 to 200000.
            for (int i = 0xA8; i >= 0x81; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + Math.Abs((0xA8 - i) * (39000) / -39));
            }

            for (int i = 0x00; i <= 0x64; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + Math.Abs(i * (100000) / 100));
            }
        }

        /// <summary>
        /// Voltage table 初始化
        /// </summary>
        private void buildVolTable5()
        {
            // The 60 bytes from 0xBC to 0x81 give 60000 to 119000, then 0x00 to 0x1E give 120000
            // to 150000.
            for (int i = 0xBC; i >= 0x81; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + Math.Abs((0xBC - i) * (59000) / -59));
            }
            for (int i = 0x00; i <= 0x1E; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + Math.Abs(i * (30000) / 30));
            }
        }

		/// <summary>
        /// Voltage table 初始化
        /// </summary>
        private void buildVolTable6()
        {
            // Low run as in vt.Vol5, with a high run of 0x00 to 0x64 giving 120000 to 220000.
            // buildRefVolTable2 and the stepping in setVol both index into these lists.
            for (int i = 0xBC; i >= 0x81; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(60000 + Math.Abs((0xBC - i) * (59000) / -59));
            }
            for (int i = 0x00; i <= 0x64; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(120000 + Math.Abs(i * (100000) / 100));
            }
        }
		
        /// <summary>
        /// Voltage table 初始化
        /// </summary>
        private void buildRefVolTable()
        {
            // The 126 bytes from 0xFE to 0x81 give 124000 to 249000, then 0x00 to 0x7F give 250000
            // to 377000, forming one continuous grid with steps of 1000.
            for (int i = 0xFE; i >= 0x81; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs((0xFE - i) * (125000) / -125));
            }
            for (int i = 0x00; i <= 0x7F; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs(i * (127000) / 127));
            }
        }

        /// <summary>
        /// Voltage table 初始化
        /// </summary>
        private void buildRefVolTable2()
        {
            // Builds the CHA/CHB lists around half of the current CPU_GT voltage, read from
            // hardware through getVol. It therefore needs vt.Vol6 and vt.Vol6ToSMBVal to be filled
            // and the device to answer; a position of -1 uses 60000 as the half value. Both lists
            // are cleared first, so the method can be rerun after that voltage changes.
            int iIndex = 0;
            getVol((int)SYSTEMINFOR.CPU_GT, ref iIndex, true);
            long half_val = iIndex >= 0 ? vt.Vol6[iIndex] / 2 : 60000;

            long lVol1Low = 12000;
            long lVol1Start = 1;
            long lVol1End = half_val - 500;
            long lVol1Cir = 0x80;

            long lVol2Start = half_val;
            long lVol2End = 123500;

            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // Low run: the bytes from iTmpCIdx down to 1 give 12000 up to half minus 500, in steps
            // of 500. For a CPU_GT value of 120000, half is 60000 and iTmpCIdx is (59500 - 12000)
            // / 500 + 1 = 96. Byte 96 then maps to 12000 and byte 1 to 59500.
            int iTmpCIdx = (int)((lVol1End - lVol1Low) / 500) + 1;
            for (int i = iTmpCIdx; i >= lVol1Start; i--)
            {
                // Bytes above 127 are clamped to 127, which happens only for a half value of 76000
                // or more. The clamped positions share one byte, and a later lookup of that byte
                // returns the first of them.
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                vt.DDRRef2.Add(lVol1Low + Math.Abs((i - iTmpCIdx) * (lVol1End - lVol1Low) / (lVol1Start - iTmpCIdx)));
            }

            // High run: bytes from 0x80 up to iTmpCEndIdx give half up to 123500, in steps of 500,
            // since every half of a vt.Vol6 value is a multiple of 500. For half 60000,
            // iTmpCEndIdx is (123500 - 60000) / 500 + 128 = 255. Byte 255 is therefore clamped to
            // 254, and the last two positions carry the same byte.
            int iTmpCEndIdx = (int)((lVol2End - lVol2Start) / 500) + (int)lVol1Cir;
            for (int i = (int)lVol1Cir; i <= iTmpCEndIdx; i++)
            {
                //highIdx
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef2.Add(lVol2Start + Math.Abs((i - lVol1Cir) * (lVol2End - lVol2Start) / (iTmpCEndIdx - lVol1Cir)));
            }
        }

		/// <summary>
        /// Voltage table 初始化
        /// </summary>
        private void buildRefVolTable3()
        {
            // The bytes from 0x60 down to 1 give 12000 to 59500, and 0x80 to 0xFF give 60000 to
            // 123500, both in steps of 500. These are the values buildRefVolTable2 produces for a
            // half value of 60000, except that 0xFF is kept here instead of being clamped.
            for (int i = 0x60; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs((0x60 - i) * (47500) / -95));
            }
            for (int i = 0x80; i <= 0xFF; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs((i - 0x80) * (63500) / 127));
            }
        }

        /// <summary>
        /// Voltage table 初始化
        /// </summary>
        private void buildRefVolTable4()
        {
            // Same bytes and values as vt.Vol4.
            for (int i = 0xA8; i >= 0x81; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + Math.Abs((0xA8 - i) * (39000) / -39));
            }

            for (int i = 0x00; i <= 0x64; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + Math.Abs(i * (100000) / 100));
            }
        }

        /// <summary>
        /// Voltage table 初始化
        /// </summary>
        private void buildRefVolTable5()
        {
            // Same contents as vt.Vol1: -1, then 60000 to 152000 in steps of 500.
            long start = 60000;
            long end = 152000;
            long tmp = 0;
            int cnt = 0;

            vt.DDRRef5.Add(-1);
            do
            {
                tmp = start + (500 * (cnt));
                vt.DDRRef5.Add(tmp);

                cnt++;
            } while (tmp != end);
        }
		
        /// <summary>
        /// Voltage table 初始化
        /// </summary>
        private void buildRefVolTable6()
        {
            // Same bytes and values as vt.Vol4.
            for (int i = 0xA8; i >= 0x81; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + Math.Abs((0xA8 - i) * (39000) / -39));
            }

            for (int i = 0x00; i <= 0x64; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + Math.Abs(i * (100000) / 100));
            }
        }
		
        /// <summary>
        /// Voltage table 初始化
        /// </summary>
        private void buildRefVolTable7()
        {
            // Reversed layout: 0x28 down to 0x01 give 60000 to 99000, and 0x80 to 0xE4 give 100000
            // to 200000, so here 0x80 rather than 0x00 is the 100000 point. (0x80 - i) × 100000 /
            // -100 works out to (i - 0x80) × 1000.
            for (int i = 0x28; i >= 0x01; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(60000 + Math.Abs((0x28 - i) * (39000) / -39));
            }

            for (int i = 0x80; i <= 0xE4; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(100000 + Math.Abs((0x80 - i) * (100000) / -100));
            }
        }
		
        /// <summary>
        /// Voltage table 初始化
        /// </summary>
        private void buildRefVolTable8()
        {
            // Same bytes and values as vt.Vol4.
            for (int i = 0xA8; i >= 0x81; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + Math.Abs((0xA8 - i) * (39000) / -39));
            }

            for (int i = 0x00; i <= 0x64; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(100000 + Math.Abs(i * (100000) / 100));
            }
        }
		
        /// <summary>
        /// Voltage table 初始化
        /// </summary>
        private void buildRefVolTable9()
        {
            // Same bytes and values as vt.Vol3.
            for (int i = 0xA3; i >= 0x81; i--)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(60000 + Math.Abs((0xA3 - i) * (34000) / -34));
            }

            for (int i = 0x00; i <= 0x69; i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(95000 + Math.Abs(i * (105000) / 105));
            }
        }
		
        /// <summary>
        /// Voltage table 初始化
        /// </summary>
        private void buildRefVolTable10()
        {
            // The bytes from 0x8A down to 0x81 give 320000 to 329000, then 0x00 to 0x50 give
            // 330000 to 410000.
            for (int i = 0x8A; i >= 0x81; i--)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(320000 + Math.Abs((0x8A - i) * (9000) / -9));
            }

            for (int i = 0x00; i <= 0x50; i++)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(330000 + Math.Abs(i * (80000) / 80));
            }
        }

        /// <summary>
        /// Pairs position i with byte value i and offset i × 100, for i from 0 to 990, so offsets
        /// run from 0 to 99000. All six offset builders produce identical lists.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0x00; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100);
            }
        }

        private void buildVolOffsetTable2()
        {            
            for (int i = 0x00; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100);
            }
        }
        private void buildVolOffsetTable3()
        {
            for (int i = 0x00; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100);
            }
        }
        private void buildVolOffsetTable4()
        {
            for (int i = 0x00; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100);
            }
        }
        private void buildVolOffsetTable5()
        {
            for (int i = 0x00; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100);
            }
        }
        private void buildVolOffsetTable6()
        {
            for (int i = 0x00; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
            }
        }
        /// <summary>
        /// FSB Table 初始化
        /// </summary>
        private void buildTable(int Vol)
        {
            // Fills the lists for one code and is called concurrently from the constructor. The
            // GPU ratio, ring ratio and CPU ratio lists are built only while empty, and vt.FSB
            // goes to CPU.BuildFSBTable on every call. The voltage builders run only when
            // SystemInfor reports the item and append without clearing, except buildRefVolTable2,
            // which clears first. Codes without a case, and the CPU_CORE, BCLK, CACHE and
            // W8_SECONDS cases, do nothing.
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPU_FREQ:
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.RINGRATIO:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.CPURATIO:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.FSB:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.CPU_V:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_V, (int)MB_Index.Not_exist) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.CPU_VSA:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VSA, (int)MB_Index.Not_exist) != "")
                        buildVolTable2();
                    break;

                case (int)SYSTEMINFOR.CPU_PLL:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PLL, (int)MB_Index.Not_exist) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.CPU_EDRAM:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_EDRAM, (int)MB_Index.Not_exist) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.CPU_SECMPLL:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_SECMPLL, (int)MB_Index.Not_exist) != "")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.CPU_GT:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_GT, (int)MB_Index.Not_exist) != "")
                        buildVolTable6();
                    break;

                //DDR 電壓
                case (int)SYSTEMINFOR.DDRREF:
                    if (SystemInfor((int)SYSTEMINFOR.DDRREF, (int)MB_Index.Not_exist) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.DDRREF_CHA:
                    if (SystemInfor((int)SYSTEMINFOR.DDRREF_CHA, (int)MB_Index.Not_exist) != "")
                        buildRefVolTable2();
                    break;
                case (int)SYSTEMINFOR.DDRREF_CHB:
                    if (SystemInfor((int)SYSTEMINFOR.DDRREF_CHB, (int)MB_Index.Not_exist) != "")
                        buildRefVolTable3();
                    break;
                case (int)SYSTEMINFOR.DDRCLKGEN:
                    if (SystemInfor((int)SYSTEMINFOR.DDRCLKGEN, (int)MB_Index.Not_exist) != "")
                        buildRefVolTable4();
                    break;
                case (int)SYSTEMINFOR.GPU_VSA:
                    if (SystemInfor((int)SYSTEMINFOR.GPU_VSA, (int)MB_Index.Not_exist) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.PCH_V:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_V, (int)MB_Index.Not_exist) != "")
                        buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.VCCST:
                    if (SystemInfor((int)SYSTEMINFOR.VCCST, (int)MB_Index.Not_exist) != "")
                        buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.VCCIO:
                    if (SystemInfor((int)SYSTEMINFOR.VCCIO, (int)MB_Index.Not_exist) != "")
                        buildRefVolTable8();
                    break;
                case (int)SYSTEMINFOR.DDR_PHY:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_PHY, (int)MB_Index.Not_exist) != "")
                        buildRefVolTable9();
                    break;
                case (int)SYSTEMINFOR.PCH_DS1_OVERBAR:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_DS1_OVERBAR, (int)MB_Index.Not_exist) != "")
                        buildRefVolTable10();
                    break;

                case (int)SYSTEMINFOR.GT_AXC_OFFSET_VTAR:
                    if (SystemInfor((int)SYSTEMINFOR.GT_AXC_OFFSET_VTAR, (int)MB_Index.Not_exist) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.CPU_AXC_OFFSET_VTAR:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_AXC_OFFSET_VTAR, (int)MB_Index.Not_exist) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.PCH_AXC_OFFSET_VTAR:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_AXC_OFFSET_VTAR, (int)MB_Index.Not_exist) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.DDR_AXC_OFFSET_VTAR:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_AXC_OFFSET_VTAR, (int)MB_Index.Not_exist) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.SA_AXC_OFFSET_VTAR:
                    if (SystemInfor((int)SYSTEMINFOR.SA_AXC_OFFSET_VTAR, (int)MB_Index.Not_exist) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.GT_AXC_OFFSET_VTAR1:
                    if (SystemInfor((int)SYSTEMINFOR.GT_AXC_OFFSET_VTAR1, (int)MB_Index.Not_exist) != "")
                        buildVolOffsetTable6();
                    break;
                case (int)SYSTEMINFOR.FANRPM:
                    // Adds 50 labels, "100 rpm" through "5000 rpm", to csFanThreshold. They are
                    // appended and never cleared here.
                    for (int i = 1; i <= 50; i++)
                    {
                        string buf = (i * 100).ToString() + " rpm";
                        csFanThreshold.Add(buf);
                    }
                    break;
                case (int)SYSTEMINFOR.FAN_CPU_TURBO:
                case (int)SYSTEMINFOR.FAN_CPU_NORMAL:
                    // Each of the two fan codes appends the four duty labels 100, 75, 50 and 25 to
                    // csFanCtl.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                case (int)SYSTEMINFOR.CPU_CORE1:
                    break;
                case (int)SYSTEMINFOR.CPU_CORE2:
                    break;
                case (int)SYSTEMINFOR.CPU_CORE3:
                    break;
                case (int)SYSTEMINFOR.CPU_CORE4:
                    break;
                case (int)SYSTEMINFOR.BCLK_MIN:
                    break;
                case (int)SYSTEMINFOR.BCLK_MAX:
                    break;
                case (int)SYSTEMINFOR.CACHE_MIN:
                    break;
                case (int)SYSTEMINFOR.CACHE_MAX:
                    break;
                case (int)SYSTEMINFOR.W8_SECONDS:
                    break;
            }
        }

        /// <summary>
        /// 設定主機板電壓的方法
        /// </summary>
        /// <param name="Vol">電壓資訊代碼</param>
        public override void setVol(int Vol, int pos)
        {

            // Writes the setting at position pos of an item's list, the same position getVol
            // reports, so pos must be a valid index for that list. Most items write their listed
            // byte to the bus, sending 0x00 for a listed 0x80. Ring ratio, CPU_V, CPU_VSA, GPU_VSA
            // and the offsets instead pass the listed value to helper methods.
            switch ((SYSTEMINFOR)Vol)
            {
                case SYSTEMINFOR.RINGRATIO:
                    if (SystemInfor((int)SYSTEMINFOR.RINGRATIO, (int)MB_Index.Not_exist) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case SYSTEMINFOR.CPU_V:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_V, (int)MB_Index.Not_exist) != "")
                    {
                        // setVol1 and setRingVol get the same listed value, and the -1 at position
                        // 0 is passed on as -1. Writing "on" to the INI makes later getVol calls
                        // for CPU_V use getVCoreOffset instead of the BIOS setting, and nothing in
                        // this class resets that key.
                        setVol1((int)vt.Vol1[pos]);
                        setRingVol((int)vt.Vol1[pos]);
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case SYSTEMINFOR.CPU_VSA:
                    // Divides by 100 to return to the register scale that getVol multiplies out,
                    // so 105000 is written as 1050.
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VSA, (int)MB_Index.Not_exist) != "")
                        pv3203.setVolReg(32, (int)vt.Vol2[pos] / 100);
                    break;
                case SYSTEMINFOR.CPU_PLL:
                    // The slave address comes from the enum, and the port is a literal equal to
                    // VOL3_PORT. The 0x80-to-0x00 test never fires for this list, which holds no
                    // 0x80.
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PLL, (int)MB_Index.Not_exist) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, 0x02, vt.Vol3ToSMBVal[pos] == 0x80 ? 0x00 : (byte)vt.Vol3ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.CPU_EDRAM:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_EDRAM, (int)MB_Index.Not_exist) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0x02, vt.Vol4ToSMBVal[pos] == 0x80 ? 0x00 : (byte)vt.Vol4ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.CPU_SECMPLL:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_SECMPLL, (int)MB_Index.Not_exist) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, 0x03, vt.Vol5ToSMBVal[pos] == 0x80 ? 0x00 : (byte)vt.Vol5ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.CPU_GT:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_GT, (int)MB_Index.Not_exist) != "")
                    {
                        int nTempIndex = 0;
                        // The starting index comes from a fresh hardware read (bHWAction true),
                        // because the stepping walks from it. If the reading is not in
                        // vt.Vol6ToSMBVal the index is -1, and pos is then written directly.
                        getVol((int)SYSTEMINFOR.CPU_GT, ref nTempIndex, true);
                        if (nTempIndex < 0)
                            nTempIndex = pos;
                        // Moves toward pos by at most five positions per bus write. From position
                        // 10 to 22 it writes 15, 20, then 22; from 22 to 10 it writes 17, 12, then
                        // 10. Each write sends the byte at the intermediate position, and a pos
                        // equal to the start gives a single write.
                        if (pos >= nTempIndex)
                            while (true)
                            {
                                nTempIndex = pos > (nTempIndex + 5) ? (nTempIndex + 5) : pos;
                                Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, 0x01, vt.Vol6ToSMBVal[nTempIndex] == 0x80 ? 0x00 : (byte)vt.Vol6ToSMBVal[nTempIndex]);
                                if (pos == nTempIndex)
                                    break;
                            }
                        else
                            while (true)
                            {
                                nTempIndex = pos < (nTempIndex - 5) ? (nTempIndex - 5) : pos;
                                Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, 0x01, vt.Vol6ToSMBVal[nTempIndex] == 0x80 ? 0x00 : (byte)vt.Vol6ToSMBVal[nTempIndex]);
                                if (pos == nTempIndex)
                                    break;
                            }
                    }
                    break;
                case SYSTEMINFOR.DDRREF:
                    // The GPIO call runs before the SystemInfor check, so it happens even when the
                    // DDRREF write is skipped. The DDRREF_CHA and CHB cases do the same.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DDRREF, (int)MB_Index.Not_exist) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, 0x03, vt.DDRRefToSMBVal[pos] == 0x80 ? 0x00 : (byte)vt.DDRRefToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.DDRREF_CHA:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    // CHA and CHB both take their byte from vt.DDRRef2ToSMBVal, so a position
                    // means the same voltage for both. The byte is written to ports 1 and 2 of
                    // slave 0x28.
                    if (SystemInfor((int)SYSTEMINFOR.DDRREF_CHA, (int)MB_Index.Not_exist) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, 0x01, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : (byte)vt.DDRRef2ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.DDRREF_CHB:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DDRREF_CHB, (int)MB_Index.Not_exist) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, 0x02, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : (byte)vt.DDRRef2ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.DDRCLKGEN:
                    if (SystemInfor((int)SYSTEMINFOR.DDRCLKGEN, (int)MB_Index.Not_exist) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, 0x01, vt.DDRRef4ToSMBVal[pos] == 0x80 ? 0x00 : (byte)vt.DDRRef4ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.GPU_VSA:
                    if (SystemInfor((int)SYSTEMINFOR.GPU_VSA, (int)MB_Index.Not_exist) != "")
                    {
                        // Mirrors CPU_V: setGTVol gets the listed value, and setting the GPU key
                        // to "on" makes later getVol calls use getGTOffset.
                        setGTVol((int)vt.DDRRef5[pos]);
                        read_INI.IniWriteValue("VOL", "GPU", "on");
                    }
                    break;
                case SYSTEMINFOR.PCH_V:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_V, (int)MB_Index.Not_exist) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, 0x03, vt.DDRRef6ToSMBVal[pos] == 0x80 ? 0x00 : (byte)vt.DDRRef6ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.VCCST:
                    if (SystemInfor((int)SYSTEMINFOR.VCCST, (int)MB_Index.Not_exist) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, 0x02, vt.DDRRef7ToSMBVal[pos] == 0x80 ? 0x00 : (byte)vt.DDRRef7ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.VCCIO:
                    if (SystemInfor((int)SYSTEMINFOR.VCCIO, (int)MB_Index.Not_exist) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 0x03, vt.DDRRef8ToSMBVal[pos] == 0x80 ? 0x00 : (byte)vt.DDRRef8ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.DDR_PHY:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_PHY, (int)MB_Index.Not_exist) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, 0x03, vt.DDRRef9ToSMBVal[pos] == 0x80 ? 0x00 : (byte)vt.DDRRef9ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.PCH_DS1_OVERBAR:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_DS1_OVERBAR, (int)MB_Index.Not_exist) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, 0x01, vt.DDRRef10ToSMBVal[pos] == 0x80 ? 0x00 : (byte)vt.DDRRef10ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.GT_AXC_OFFSET_VTAR:
                    // Each offset item writes its own list's value, so position i sends i × 100.
                    // It uses the same setVolOffset index that getVol reads with.
                    if (SystemInfor((int)SYSTEMINFOR.GT_AXC_OFFSET_VTAR, (int)MB_Index.Not_exist) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case SYSTEMINFOR.CPU_AXC_OFFSET_VTAR:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_AXC_OFFSET_VTAR, (int)MB_Index.Not_exist) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case SYSTEMINFOR.PCH_AXC_OFFSET_VTAR:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_AXC_OFFSET_VTAR, (int)MB_Index.Not_exist) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case SYSTEMINFOR.DDR_AXC_OFFSET_VTAR:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_AXC_OFFSET_VTAR, (int)MB_Index.Not_exist) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case SYSTEMINFOR.SA_AXC_OFFSET_VTAR:
                    if (SystemInfor((int)SYSTEMINFOR.SA_AXC_OFFSET_VTAR, (int)MB_Index.Not_exist) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case SYSTEMINFOR.GT_AXC_OFFSET_VTAR1:
                    if (SystemInfor((int)SYSTEMINFOR.GT_AXC_OFFSET_VTAR1, (int)MB_Index.Not_exist) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// 取得主機板資訊的方法
        /// </summary>
        /// <param name="info">主機板資訊代碼</param>
        /// <param name="index">（目前未使用)</param>
        /// <returns>主機板資訊</returns>
        public override string SystemInfor(int info, int index = 0)
        {
            // Returns a label or the flag "1" for each feature this board offers, and "" for the
            // rest; the other methods test for the empty string to skip an item. index is not
            // read. Several answers depend on sMB containing "Z3" or on the CPU mailbox lock, so
            // they can differ between boards and between calls.
            String sReturn = "";
            byte newBios = 0;
            byte newFlag = 0;
            switch (info)
            {
                case (int)SYSTEMINFOR.CPU_MFG:
                    sReturn = ("Intel");
                    break;

                case (int)SYSTEMINFOR.MB_MFG:
                    sReturn = (sMB);
                    break;

                case (int)SYSTEMINFOR.CPU_BRAND:
                    sReturn = ("Intel");
                    break;

                case (int)SYSTEMINFOR.MB_MODEL:
                    sReturn = (sMB);
                    break;

                case (int)SYSTEMINFOR.MAINBOARD_SUPERIO:
                    sReturn = ("Nuvoton");
                    break;

                case (int)SYSTEMINFOR.MAINBOARD_SUPERIOSTRING:
                    sReturn = GetSuperIO();
                    break;

                case (int)SYSTEMINFOR.RINGRATIO:
                    // An empty answer while CPU.LockMailBox() is true turns off ring ratio reading
                    // in getVol and writing in setVol.
                    sReturn = (CPU.LockMailBox() == true ? "" : "Ring Ratio");//是否鎖mailbox
                    break;

                case (int)SYSTEMINFOR.CPURATIO:
                    sReturn = "CPU Ratio";
                    break;

                case (int)SYSTEMINFOR.GPU_VOL:
                    sReturn = "1";
                    break;

                case (int)SYSTEMINFOR.PLL_OVERVOLTAGE:
                    sReturn = "1";
                    break;

                case (int)SYSTEMINFOR.FSB:
                    sReturn = (sMB.Contains("Z3") ? "Base Clock (MHz)" : "");
                    break;

                case (int)SYSTEMINFOR.DIRECTION:
                    sReturn = "1";
                    break;

                case (int)SYSTEMINFOR.C_STATE:
                    sReturn = "1";
                    break;

                case (int)SYSTEMINFOR.CPU_V:
                    sReturn = (sMB.Contains("Z3") ? "CPU Core voltage" : "");
                    break;

                // Returning "" for these voltage items leaves their lists unbuilt and their getVol
                // and setVol branches without hardware access.
                case (int)SYSTEMINFOR.CPU_VSA:
                    break;
                case (int)SYSTEMINFOR.CPU_PLL:
                    break;
                case (int)SYSTEMINFOR.CPU_EDRAM:
                    break;
                case (int)SYSTEMINFOR.CPU_SECMPLL:
                    break;
                case (int)SYSTEMINFOR.CPU_GT:
                    // CPU_GT is reported under a DRAM voltage label. This non-empty answer is what
                    // lets buildTable, getVol and setVol handle the Vol6 lists.
                    sReturn = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.DRAM_V:
                    sReturn = "DDR VREF";
                    break;

                case (int)SYSTEMINFOR.DDRREF:
                    break;
                case (int)SYSTEMINFOR.DDRREF_CHA:
                    break;
                case (int)SYSTEMINFOR.DDRREF_CHB:
                    break;
                case (int)SYSTEMINFOR.DDRCLKGEN:
                    break;
                case (int)SYSTEMINFOR.GPU_VSA:
                    sReturn = (sMB.Contains("Z3") ? "GT voltage" : "");
                    break;
                case (int)SYSTEMINFOR.PCH_V:
                    break;

                case (int)SYSTEMINFOR.VCCST:
                    // VCCST is reported under a PCH label, which enables the vt.DDRRef7 lists.
                    sReturn = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.VCCIO:
                    break;
                case (int)SYSTEMINFOR.DDR_PHY:
                    break;
                case (int)SYSTEMINFOR.PCH_DS1_OVERBAR:
                    break;
                case (int)SYSTEMINFOR.GT_AXC_OFFSET_VTAR:
                    break;
                case (int)SYSTEMINFOR.CPU_AXC_OFFSET_VTAR:
                    break;
                case (int)SYSTEMINFOR.PCH_AXC_OFFSET_VTAR:
                    break;
                case (int)SYSTEMINFOR.DDR_AXC_OFFSET_VTAR:
                    break;
                case (int)SYSTEMINFOR.SA_AXC_OFFSET_VTAR:
                    break;
                case (int)SYSTEMINFOR.GT_AXC_OFFSET_VTAR1:
                    break;
                case (int)SYSTEMINFOR.HW1:
                    break;
                case (int)SYSTEMINFOR.HW2:
                    break;
                case (int)SYSTEMINFOR.HW3:
                    break;
                case (int)SYSTEMINFOR.HW4:
                    break;
                case (int)SYSTEMINFOR.HW5:
                    break;
                case (int)SYSTEMINFOR.HW6:
                    break;
                case (int)SYSTEMINFOR.HW7:
                    break;
                case (int)SYSTEMINFOR.FANRPM:
                    break;

                case (int)SYSTEMINFOR.FAN_CPU_TURBO:
                    sReturn = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN_CPU_TURBO_SETTING:
                    break;
                case (int)SYSTEMINFOR.FAN_CPU_NORMAL:
                    break;
                case (int)SYSTEMINFOR.FAN_CPU_NORMAL_SETTING:
                    break;
                case (int)SYSTEMINFOR.FAN_SYS:
                    sReturn = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN_SYS_SETTING:
                    break;
                case (int)SYSTEMINFOR.FAN_IDLE:
                    break;
                case (int)SYSTEMINFOR.FAN_IDLE_SETTING:
                    break;  // x 65

                case (int)SYSTEMINFOR.CPUAXGVID:
                    break;  // x 70

                case (int)SYSTEMINFOR.BASIC_INFOR:
                    sReturn = "1";
                    break;
                case (int)SYSTEMINFOR.CPU_CORE1:
                    break;
                case (int)SYSTEMINFOR.CPU_CORE2:
                    break;
                case (int)SYSTEMINFOR.CPU_CORE3:
                    break;
                case (int)SYSTEMINFOR.CPU_CORE4:
                    break;

                case (int)SYSTEMINFOR.BCLK_MIN:
                    break;
                case (int)SYSTEMINFOR.BCLK_MAX:
                    break;

                case (int)SYSTEMINFOR.CACHE_MIN:
                    break;
                case (int)SYSTEMINFOR.CACHE_MAX:
                    break;

                case (int)SYSTEMINFOR.W8_SECONDS:
                    break;  //x 79

                case (int)SYSTEMINFOR.CPU_TEMP:
                    sReturn = "CPU";
                    break;
                case (int)SYSTEMINFOR.CPU_TEMP2:
                    sReturn = "CPU socket";
                    break;
                case (int)SYSTEMINFOR.SYS_TEMP:
                    sReturn = "System";
                    break;
                case (int)SYSTEMINFOR.NB_TEMP:
                    sReturn = "MOS";
                    break;
                case (int)SYSTEMINFOR.REALTEK_CHIP:
                    sReturn = "Realtek";
                    break;
                case (int)SYSTEMINFOR.EC_SUPPORT:
                    break;
                case (int)SYSTEMINFOR.REALTEK_VENDOR:
                    sReturn = "Realtek";
                    break;
                case (int)SYSTEMINFOR.COMMAND_CENTER3:
                    sReturn = "1";
                    break;
                case (int)SYSTEMINFOR.NEW_FLAG:
                    // Bit 7 of the get_NewBios byte decides the answer, so any byte of 0x80 or
                    // above gives "1".
                    newBios = (System.Convert.ToByte(Class_PELRAVELCommService.get_NewBios()));
                    sReturn = (newBios >> 7) == 0x01 ? "1" : ""; //for 動態風扇曲線頁面
                    break;
                case (int)SYSTEMINFOR.NEW_COMMAND:
                    newFlag = (System.Convert.ToByte(Class_PELRAVELCommService.get_NewFlag()));
                    // Masking with 0x40 and shifting by 6 tests bit 6 alone, so 0x40 gives "1" and
                    // 0xBF gives "".
                    newFlag &= 0x40;
                    sReturn = (newFlag >> 6) == 0x01 ? "1" : "";
                    break;
            }
            return sReturn;
        }

        public override string OC_HW_Item(int info)
        {
            // Returns the display text for an item, taken from the WPF application resources for
            // some items and from literals for the rest, with "" for items not shown. The same
            // "Z3" and mailbox conditions as in SystemInfor apply. FindResource throws when a key
            // is missing, and Application.Current has to be set, so this needs a running WPF
            // application.
            string ret = "";

            switch (info)
            {
                case (int)SYSTEMINFOR.RINGRATIO:
                    ret = CPU.LockMailBox() == true ? "" : (string)System.Windows.Application.Current.FindResource("m_Ringratio");//是否鎖mailbox
                    break;
                case (int)SYSTEMINFOR.CPU_V:
                    ret = sMB.Contains("Z3") ? (string)System.Windows.Application.Current.FindResource("m_CPUCore_V") : "";
                    break;
                case (int)SYSTEMINFOR.CPU_VSA:
                    break;
                case (int)SYSTEMINFOR.CPU_PLL:
                    break;
                case (int)SYSTEMINFOR.CPU_EDRAM:
                    break;
                case (int)SYSTEMINFOR.CPU_SECMPLL:
                    break;
                case (int)SYSTEMINFOR.CPU_GT:
                    ret = (string)System.Windows.Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.DRAM_V:
                    ret = "DDR VREF";
                    break;

                case (int)SYSTEMINFOR.DDRREF:
                    break;
                case (int)SYSTEMINFOR.DDRREF_CHA:
                    break;
                case (int)SYSTEMINFOR.DDRREF_CHB:
                    break;
                case (int)SYSTEMINFOR.DDRCLKGEN:
                    break;
                case (int)SYSTEMINFOR.GPU_VSA:
                    ret = sMB.Contains("Z3") ? (string)System.Windows.Application.Current.FindResource("m_GT_V") : "";
                    break;

                case (int)SYSTEMINFOR.PCH_V:
                    break;
                case (int)SYSTEMINFOR.VCCST:
                    ret = (string)System.Windows.Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)SYSTEMINFOR.VCCIO:
                    break;
                case (int)SYSTEMINFOR.DDR_PHY:
                    break;
                case (int)SYSTEMINFOR.PCH_DS1_OVERBAR:
                    break;
                case (int)SYSTEMINFOR.GT_AXC_OFFSET_VTAR:
                    break;
                case (int)SYSTEMINFOR.CPU_AXC_OFFSET_VTAR:
                    break;
                case (int)SYSTEMINFOR.PCH_AXC_OFFSET_VTAR:
                    break;
                case (int)SYSTEMINFOR.DDR_AXC_OFFSET_VTAR:
                    break;
                case (int)SYSTEMINFOR.SA_AXC_OFFSET_VTAR:
                    break;
                case (int)SYSTEMINFOR.GT_AXC_OFFSET_VTAR1:
                    break;
                case (int)SYSTEMINFOR.HW1:
                    break;
                case (int)SYSTEMINFOR.HW2:
                    break;
                case (int)SYSTEMINFOR.HW3:
                    break;
                case (int)SYSTEMINFOR.HW4:
                    break;
                case (int)SYSTEMINFOR.HW5:
                    break;
                case (int)SYSTEMINFOR.HW6:
                    break;
                case (int)SYSTEMINFOR.HW7:
                    break;
                case (int)SYSTEMINFOR.FAN_CPU_TURBO:
                    ret = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN_CPU_TURBO_SETTING:
                    break;
                case (int)SYSTEMINFOR.FAN_CPU_NORMAL:
                    break;
                case (int)SYSTEMINFOR.FAN_CPU_NORMAL_SETTING:
                    break;
                case (int)SYSTEMINFOR.FAN_SYS:
                    ret = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN_SYS_SETTING:
                    break;
                case (int)SYSTEMINFOR.FAN_IDLE:
                    break;
                case (int)SYSTEMINFOR.FAN_IDLE_SETTING:
                    break;  // x 65

                case (int)SYSTEMINFOR.CPU_TEMP:
                    ret = "CPU core";
                    break;
                case (int)SYSTEMINFOR.CPU_TEMP2:
                    ret = "CPU socket";
                    break;
                case (int)SYSTEMINFOR.SYS_TEMP:
                    ret = (string)System.Windows.Application.Current.FindResource("m_SYS");
                    break;
                case (int)SYSTEMINFOR.NB_TEMP:
                    ret = "MOS";
                    break;
                case ((int)SYSTEMINFOR.REALTEK_CHIP):
                    break;
                case (int)SYSTEMINFOR.EC_SUPPORT:
                    break;
                case ((int)SYSTEMINFOR.REALTEK_VENDOR):
                    break;
                case ((int)SYSTEMINFOR.COMMAND_CENTER3):
                    break;
                case ((int)SYSTEMINFOR.NEW_FLAG):
                    break;
                case ((int)SYSTEMINFOR.NEW_COMMAND):
                    break;
                case (int)SYSTEMINFOR.CPUAXGVID:
                    break;  // x 70

                case (int)SYSTEMINFOR.BASIC_INFOR:
                    break;

                case (int)SYSTEMINFOR.GPU_FREQ:
                    break;

                case (int)SYSTEMINFOR.PLL_OVERVOLTAGE:
                    break;

                case (int)SYSTEMINFOR.FSB:
                    break;

                case (int)SYSTEMINFOR.DIRECTION:
                    break;

                case (int)SYSTEMINFOR.C_STATE:
                    break;

                case (int)SYSTEMINFOR.CPU_CORE1:
                    break;
                case (int)SYSTEMINFOR.CPU_CORE2:
                    break;
                case (int)SYSTEMINFOR.CPU_CORE3:
                    break;
                case (int)SYSTEMINFOR.CPU_CORE4:
                    break;

                case (int)SYSTEMINFOR.BCLK_MIN:
                    break;
                case (int)SYSTEMINFOR.BCLK_MAX:
                    break;
                case (int)SYSTEMINFOR.CACHE_MIN:
                    break;
                case (int)SYSTEMINFOR.CACHE_MAX:
                    break;
                case (int)SYSTEMINFOR.W8_SECONDS:
                    break;
            }
            return ret;
        }
        /// <summary>
        /// Every SystemInfor call in this class passes Not_exist as index, and SystemInfor here
        /// never reads that argument.
        /// </summary>
        public enum MB_Index
        {
            Not_exist = 14500000
        }
    }
}
