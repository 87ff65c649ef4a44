/*
 * Board-specific Mainboard implementation that turns integer item keys into value tables, hardware
 * reads and hardware writes. The constructor builds a table for each supported item, clears one
 * bit in two fan-mode registers and sets the sensor register numbers. getVol reads a value from
 * the Super I/O chip, the SMBus, BIOS data or an INI file, stores it in an m_ field and returns
 * the index of the matching table entry through pos1. setVol takes such an index and writes the
 * entry's code or value back. getVolDefault, IsWarningLevel and getWarningLevel work on the same
 * indexes, and SystemInfor decides which items each of these methods acts on.
 */
namespace CommandCenter.MB.H310
{
    using CommandCenter.Class;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Every public method here takes the same integer item keys. SystemInfor(n) returning a
    /// non-empty string is the switch that lets buildTable, getVol, getTemp and setVol act on item
    /// n. For most keys that string is a label, and for some it is "1".
    /// </summary>
    internal class MS7C09_1 : Mainboard
    {
        /// <summary>
        /// Each call to this constructor re-reads and rewrites the two fan-mode registers. It also
        /// fills the vt tables for keys 0 to 31, so later getVol, setVol and warning calls can
        /// index them.
        /// </summary>
        public MS7C09_1()
        {
            int fanMode5d;
            int fanMode5e;
            // The same INI file is read in getVol for items 3, 6 and 0x15, and written in setVol
            // for items 6 and 0x15.
            this.read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");
            // Keys 0 to 31 (0x20 is exclusive) run on thread-pool threads in no fixed order. Each
            // index fills its own vt lists, so no table can rely on another being built first.
            Parallel.For(0, 0x20, delegate (int i)
            {
                // The loop index is cast to the base SYSTEMINFOR enum only so that the log line
                // shows the enum member's name.
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((Mainboard.SYSTEMINFOR) i).ToString()), false);
                this.buildTable(i);
            });
            // The first argument, 0, is the same bank for both fan-mode registers, 0x5d and 0x5e.
            fanMode5d = Class_PELRAVELSuperIOService.hw_getnFanMode(0, 0x5d);
            fanMode5e = Class_PELRAVELSuperIOService.hw_getnFanMode(0, 0x5e);
            // The mask 0xf7 clears only bit 3 and keeps the other seven bits. For example, a
            // register value of 0x2c becomes 0x24.
            fanMode5d &= 0xf7;
            fanMode5e &= 0xf7;
            // The changed values are written back in the same order they were read. Any register
            // bit other than bit 3 comes back unchanged.
            Class_PELRAVELSuperIOService.hw_setnFanMode(0, 0x5d, fanMode5d);
            Class_PELRAVELSuperIOService.hw_setnFanMode(0, 0x5e, fanMode5e);
            // nCPUtemp2 must be set here, because getTemp item 0x5d reads the register it names.
            // These assignments run after the tables are built.
            this.nCPUtemp2 = 0x92;
            this.nSysFan1 = 0xc0;
            this.nSysFan1_Bank = 1;
            this.nSysFan1_Speed = 1;
            this.nDefaultSysFan_1 = 0;
            this.nDefaultSysFanSpeed_1 = 0x3f;
        }

        /// <summary>
        /// When bHWAction is true and the item is supported, each sensor case reads the hardware
        /// and updates its m_ field. Otherwise it returns the cached value. With SystemInfor as
        /// shown, only items 0x51, 0x5d and 0x52 have a non-empty string.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int tempValue = 0;
            switch (Temp)
            {
                // A raw reading of 0 or 0xff is treated as invalid. In that case the value is the
                // CPU service's Tjmax minus its core reading. For example, 100 and 60 give 40.
                case 0x51:
                    if (bHWAction && (this.SystemInfor(0x51, 0) != ""))
                    {
                        this.m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(this.nCPUtemp);
                        if ((this.m_CPUTemp == 0) || (this.m_CPUTemp == 0xff))
                        {
                            // This fallback value is stored in m_CPUTemp, so later calls with
                            // bHWAction false return it.
                            this.m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                        }
                    }
                    return this.m_CPUTemp;

                // This uses the same logic as item 0x51, but reads the register set in the
                // constructor (0x92).
                case 0x5d:
                    if (bHWAction && (this.SystemInfor(0x5d, 0) != ""))
                    {
                        this.m_CPUTemp2 = Class_PELRAVELSuperIOService.hw_GetnVolt(this.nCPUtemp2);
                        if ((this.m_CPUTemp2 == 0) || (this.m_CPUTemp2 == 0xff))
                        {
                            this.m_CPUTemp2 = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                        }
                    }
                    return this.m_CPUTemp2;

                // For this case and the cases after it, a reading of 0xff or more is rejected, and
                // the field keeps its previous value. A reading of 0 is accepted here, unlike
                // items 0x51 and 0x5d.
                case 0x52:
                    if (bHWAction && (this.SystemInfor(0x52, 0) != ""))
                    {
                        tempValue = Class_PELRAVELSuperIOService.hw7_GetTemperature(0);
                        this.m_SYSTemp = (tempValue < 0xff) ? tempValue : this.m_SYSTemp;
                    }
                    return this.m_SYSTemp;

                case 0x53:
                    if (bHWAction && (this.SystemInfor(0x53, 0) != ""))
                    {
                        tempValue = Class_PELRAVELSuperIOService.hw_GetnVolt(this.nNBtemp);
                        this.m_NBTemp = (tempValue < 0xff) ? tempValue : this.m_NBTemp;
                    }
                    return this.m_NBTemp;

                case 0x54:
                    if (bHWAction && (this.SystemInfor(0x54, 0) != ""))
                    {
                        tempValue = Class_PELRAVELSuperIOService.hw_GetnVolt(this.nSystemp2);
                        this.m_SYSTemp2 = (tempValue < 0xff) ? tempValue : this.m_SYSTemp2;
                    }
                    return this.m_SYSTemp2;

                case 0x55:
                    if (bHWAction && (this.SystemInfor(0x55, 0) != ""))
                    {
                        tempValue = Class_PELRAVELSuperIOService.hw_GetnVolt(this.nSystemp3);
                        this.m_SYSTemp3 = (tempValue < 0xff) ? tempValue : this.m_SYSTemp3;
                    }
                    return this.m_SYSTemp3;

                case 0x56:
                    if (bHWAction && (this.SystemInfor(0x56, 0) != ""))
                    {
                        tempValue = Class_PELRAVELSuperIOService.hw_GetnVolt(this.nSystemp4);
                        this.m_SYSTemp4 = (tempValue < 0xff) ? tempValue : this.m_SYSTemp4;
                    }
                    return this.m_SYSTemp4;

                case 0x57:
                    if (bHWAction && (this.SystemInfor(0x57, 0) != ""))
                    {
                        tempValue = Class_PELRAVELSuperIOService.hw_GetnVolt(this.nSystemp5);
                        this.m_SYSTemp5 = (tempValue < 0xff) ? tempValue : this.m_SYSTemp5;
                    }
                    return this.m_SYSTemp5;

                // Items 0x5e and 0x5f query the CPU service on every call, whatever bHWAction is.
                // They also skip the SystemInfor check.
                case 0x5e:
                    return Class_MSICPUService.getCPUCoreTemp();

                case 0x5f:
                    return Class_MSICPUService.getCPUCoreTempTjmax();
            }
            // Any key not listed above returns 0, because tempValue starts at 0 and is changed
            // only inside the cases.
            return tempValue;
        }

        /// <summary>
        /// The return value is num / 100000, so a table entry of 120000 returns 1.2. pos1 gets the
        /// index of the matching table entry, or -1 when the reading matches none. pos1 stays 0
        /// when bHWAction is false or the item is unsupported.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // pos1 is reset first. A case that does no hardware read therefore reports index 0,
            // not the caller's value.
            pos1 = 0;
            float num = 0f;
            byte smbValue = 0;
            List<string> values = new List<string>();
            string strName = "";
            bool bResult = false;
            switch (Vol)
            {
                // The ring item returns pos1 itself as num. This is the RingRatio index scaled by
                // 100000, and it is 0 when nothing was read.
                case 0x3:
                    {
                        if (bHWAction && (this.SystemInfor(3, 0) != ""))
                        {
                            // A non-blank "Ring" value in the INI file takes priority over the
                            // BIOS data.
                            strName = this.read_INI.IniReadValue("VOL", "Ring");
                            if (string.IsNullOrWhiteSpace(strName))
                            {
                                // bResult tells whether the BIOS lookup found the setting. If it
                                // did not, num becomes -1, and the IndexOf below then normally
                                // yields -1.
                                strName = Class_MSIBIOSDataService.GetBIOS(ref values, "Ring Ratio", ref bResult);
                                if (bResult)
                                {
                                    try
                                    {
                                        num = (float) Class_LogMessage.StringToInt(strName);
                                    }
                                    catch (Exception)
                                    {
                                        // A BIOS string that StringToInt cannot parse is handled
                                        // the same as a missing setting.
                                        num = -1f;
                                    }
                                }
                                else
                                {
                                    num = -1f;
                                }
                            }
                            else
                            {
                                // Convert.ToInt16 has no try around it here. A non-numeric INI
                                // value therefore throws out of getVol, unlike the BIOS path,
                                // which maps a parse failure to -1.
                                num = Convert.ToInt16(strName);
                            }
                            // This is an exact float match against the ring ratio list, not a
                            // nearest match.
                            pos1 = vt.RingRatio.IndexOf(num);
                        }
                        num = pos1;
                        break;
                    }
                // The CPU core voltage ends up as the nearest Vol1 entry. The source is the BIOS
                // setting, unless setVol has marked the INI "CPU" key "on"; in that case it is
                // getVCoreOffset.
                case 0x6:
                    {
                        if (!(!bHWAction || (this.SystemInfor(6, 0) == "")))
                        {
                            // setVol item 6 writes "on" to this key. After the user has applied a
                            // value, later reads skip the BIOS and take getVCoreOffset.
                            if (!this.read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                            {
                                strName = Class_MSIBIOSDataService.GetBIOS(ref values, "CPU Core Voltage", ref bResult);
                                if (!bResult)
                                {
                                    // The fallback lookup uses a name with a trailing space and
                                    // the "Overclocking" section. It is tried only when the plain
                                    // lookup fails.
                                    strName = Class_MSIBIOSDataService.GetBIOSC(ref values, "CPU Core Voltage ", "Overclocking", ref bResult, "", "", 1);
                                }
                                if (bResult)
                                {
                                    try
                                    {
                                        int biosValue = (int) Class_LogMessage.StringToInt(strName);
                                        // BIOS values are multiplied by 100 to reach table units,
                                        // so 1200 becomes 120000. A value of 0 or less means no
                                        // usable setting, and getVCoreOffset is used.
                                        this.m_Vol1 = (biosValue > 0) ? (biosValue * 100) : this.getVCoreOffset();
                                    }
                                    catch (Exception)
                                    {
                                        this.m_Vol1 = this.getVCoreOffset();
                                    }
                                }
                                else
                                {
                                    this.m_Vol1 = this.getVCoreOffset();
                                }
                            }
                            else
                            {
                                this.m_Vol1 = this.getVCoreOffset();
                            }
                            // OrderBy sorts by GetVoltageDiscount against m_Vol1 and is stable, so
                            // on a tie the earlier Vol1 entry wins. First throws on an empty list,
                            // so Vol1 must have been built, which buildTable does only under the
                            // same SystemInfor(6) check.
                            pos1 = vt.Vol1.IndexOf((long)vt.Vol1.OrderBy<long, int>(new Func<long, int>(p => GetVoltageDiscount(m_Vol1, p))).First<long>());
                            // The bound check cannot fail after the lookup above. It only guards
                            // the indexer when m_Vol1 is snapped to the chosen entry.
                            if ((pos1 >= 0) && (pos1 < vt.Vol1.Count))
                            {
                                this.m_Vol1 = vt.Vol1[pos1];
                            }
                        }
                        num = this.m_Vol1;
                        break;
                    }
                // This item reads a register through pv3203 and multiplies it by 100 to reach
                // table units. setVol divides by 100 on the way back.
                case 0x7:
                    {
                        if (!(!bHWAction || (this.SystemInfor(7, 0) == "")))
                        {
                            // This value is snapped to the nearest Vol2 entry in the same way as
                            // item 6, before pos1 is taken.
                            this.m_Vol2 = this.pv3203.getVolReg(0x20) * 100L;
                            this.m_Vol2 = vt.Vol2.OrderBy<long, int>(p => GetVoltageDiscount(m_Vol2, p)).First<long>();
                            pos1 = vt.Vol2.IndexOf(this.m_Vol2);
                        }
                        num = this.m_Vol2;
                        break;
                    }
                // Each of the SMBus cases that follow reads one byte at a (slave, port) pair from
                // the DEVICE_SLAVE_ADDRESS enum. The byte is looked up in the item's code list,
                // and the value list at the same index is used. Here 0x20 and 2 are VOL3_SLV and
                // VOL3_PORT.
                case 0x8:
                    {
                        if (!(!bHWAction || (this.SystemInfor(8, 0) == "")))
                        {
                            // Convert.ToByte throws OverflowException if ByteRead returns a value
                            // above 255 or below 0.
                            smbValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 2));
                            // Code 0x80 is not in the Vol3 code list, so it is read as 0, the
                            // first code of the upper run. setVol does the reverse and writes 0
                            // for 0x80. For example, 0x80 becomes code 0, index 35, entry 95000,
                            // and 0.95 is returned.
                            if (smbValue == 0x80)
                            {
                                smbValue = 0;
                            }
                            // An unknown code gives pos1 = -1. m_Vol3 then keeps its last value,
                            // and the caller receives -1 as the index.
                            pos1 = vt.Vol3ToSMBVal.IndexOf(smbValue);
                            if ((pos1 >= 0) && (pos1 < vt.Vol3.Count<long>()))
                            {
                                this.m_Vol3 = vt.Vol3[pos1];
                            }
                        }
                        num = this.m_Vol3;
                        break;
                    }
                case 0x9:
                    {
                        if (!(!bHWAction || (this.SystemInfor(9, 0) == "")))
                        {
                            smbValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x2a, 2));
                            if (smbValue == 0x80)
                            {
                                smbValue = 0;
                            }
                            pos1 = vt.Vol4ToSMBVal.IndexOf(smbValue);
                            if ((pos1 >= 0) && (pos1 < vt.Vol4.Count<long>()))
                            {
                                this.m_Vol4 = vt.Vol4[pos1];
                            }
                        }
                        num = this.m_Vol4;
                        break;
                    }
                case 10:
                    {
                        if (!(!bHWAction || (this.SystemInfor(10, 0) == "")))
                        {
                            smbValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 3));
                            if (smbValue == 0x80)
                            {
                                smbValue = 0;
                            }
                            pos1 = vt.Vol5ToSMBVal.IndexOf(smbValue);
                            if ((pos1 >= 0) && (pos1 < vt.Vol5.Count<long>()))
                            {
                                this.m_Vol5 = vt.Vol5[pos1];
                            }
                        }
                        num = this.m_Vol5;
                        break;
                    }
                case 11:
                    {
                        if (!(!bHWAction || (this.SystemInfor(11, 0) == "")))
                        {
                            smbValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 1));
                            if (smbValue == 0x80)
                            {
                                smbValue = 0;
                            }
                            pos1 = vt.Vol6ToSMBVal.IndexOf(smbValue);
                            if ((pos1 >= 0) && (pos1 < vt.Vol6.Count<long>()))
                            {
                                this.m_Vol6 = vt.Vol6[pos1];
                            }
                        }
                        num = this.m_Vol6;
                        break;
                    }
                // The DDR reference item uses slave 40, port 3 and the DDRRef table. There, code 0
                // is index 126, entry 250000.
                case 0x11:
                    {
                        if (!(!bHWAction || (this.SystemInfor(0x11, 0) == "")))
                        {
                            smbValue = Convert.ToByte(Class_MSISMBService.ByteRead(40, 3));
                            if (smbValue == 0x80)
                            {
                                smbValue = 0;
                            }
                            pos1 = vt.DDRRefToSMBVal.IndexOf(smbValue);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count<long>()))
                            {
                                this.m_RefVol1 = vt.DDRRef[pos1];
                            }
                        }
                        num = this.m_RefVol1;
                        break;
                    }
                // For the DDRRef2 items the code mapping is the reverse of the others: a read of 0
                // is taken as 0x80. This is because the DDRRef2 upper run starts at code 0x80, the
                // centre voltage.
                case 0x12:
                    {
                        if (!(!bHWAction || (this.SystemInfor(0x12, 0) == "")))
                        {
                            smbValue = Convert.ToByte(Class_MSISMBService.ByteRead(40, 1));
                            // A raw 0 therefore lands on code 0x80, which is the centre entry.
                            // With a centre of 60000, that entry is index 96.
                            if (smbValue == 0)
                            {
                                smbValue = 0x80;
                            }
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(smbValue);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef2.Count<long>()))
                            {
                                this.m_RefVol2 = vt.DDRRef2[pos1];
                            }
                        }
                        num = this.m_RefVol2;
                        break;
                    }
                // Item 0x13 reads port 2 but looks up the DDRRef2 code and value lists, the same
                // ones as item 0x12. It stores the result in m_RefVol3.
                case 0x13:
                    {
                        if (!(!bHWAction || (this.SystemInfor(0x13, 0) == "")))
                        {
                            smbValue = Convert.ToByte(Class_MSISMBService.ByteRead(40, 2));
                            if (smbValue == 0)
                            {
                                smbValue = 0x80;
                            }
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(smbValue);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef2.Count<long>()))
                            {
                                this.m_RefVol3 = vt.DDRRef2[pos1];
                            }
                        }
                        num = this.m_RefVol3;
                        break;
                    }
                // Slave 0x2a with port 1 is the REFVOL4 pair. DDRRef4 has the same layout as Vol4,
                // so code 0 is index 40, entry 100000.
                case 20:
                    {
                        if (!(!bHWAction || (this.SystemInfor(20, 0) == "")))
                        {
                            smbValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x2a, 1));
                            if (smbValue == 0x80)
                            {
                                smbValue = 0;
                            }
                            pos1 = vt.DDRRef4ToSMBVal.IndexOf(smbValue);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef4.Count<long>()))
                            {
                                this.m_RefVol4 = vt.DDRRef4[pos1];
                            }
                        }
                        num = this.m_RefVol4;
                        break;
                    }
                // The GT voltage follows the same steps as item 6: the INI "GPU" flag, the BIOS
                // lookup with fallback, ×100, and a snap to the nearest entry. It uses getGTOffset
                // and the DDRRef5 table.
                case 0x15:
                    {
                        if (bHWAction && (this.SystemInfor(0x15, 0) != ""))
                        {
                            if (!this.read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                            {
                                strName = Class_MSIBIOSDataService.GetBIOS(ref values, "CPU GT Voltage", ref bResult);
                                if (!bResult)
                                {
                                    // Unlike item 6, this fallback lookup passes "false" as its
                                    // fifth argument.
                                    strName = Class_MSIBIOSDataService.GetBIOSC(ref values, "CPU GT Voltage ", "Overclocking", ref bResult, "false", "", 1);
                                }
                                if (bResult)
                                {
                                    try
                                    {
                                        int biosValue = (int) Class_LogMessage.StringToInt(strName);
                                        this.m_RefVol5 = (biosValue > 0) ? (biosValue * 100) : this.getGTOffset();
                                    }
                                    catch (Exception)
                                    {
                                        this.m_RefVol5 = this.getGTOffset();
                                    }
                                }
                                else
                                {
                                    this.m_RefVol5 = this.getGTOffset();
                                }
                            }
                            else
                            {
                                this.m_RefVol5 = this.getGTOffset();
                            }
                            // As with Vol1, the stable OrderBy picks the first entry with the
                            // smallest GetVoltageDiscount against m_RefVol5. First throws if
                            // DDRRef5 is empty.
                            pos1 = vt.DDRRef5.IndexOf((long) vt.DDRRef5.OrderBy<long, int>(new Func<long, int>(p => GetVoltageDiscount(m_RefVol5, p))).First<long>());
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef5.Count))
                            {
                                this.m_RefVol5 = vt.DDRRef5[pos1];
                            }
                        }
                        num = this.m_RefVol5;
                        break;
                    }
                // Item 0x16 reads slave 0x2a, port 3 into the DDRRef6 tables. Item 0x19 reads the
                // same pair into the DDRRef9 tables.
                case 0x16:
                    {
                        if (!(!bHWAction || (this.SystemInfor(0x16, 0) == "")))
                        {
                            smbValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x2a, 3));
                            if (smbValue == 0x80)
                            {
                                smbValue = 0;
                            }
                            pos1 = vt.DDRRef6ToSMBVal.IndexOf(smbValue);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef6.Count<long>()))
                            {
                                this.m_RefVol6 = vt.DDRRef6[pos1];
                            }
                        }
                        num = this.m_RefVol6;
                        break;
                    }
                // Item 0x17 uses the same reversed mapping as the DDRRef2 items, a read of 0 taken
                // as 0x80, because the DDRRef7 upper run starts at code 0x80.
                case 0x17:
                    {
                        if (!(!bHWAction || (this.SystemInfor(0x17, 0) == "")))
                        {
                            smbValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 2));
                            // With this mapping a raw 0 becomes code 0x80, which is index 40,
                            // entry 100000, in DDRRef7.
                            if (smbValue == 0)
                            {
                                smbValue = 0x80;
                            }
                            pos1 = vt.DDRRef7ToSMBVal.IndexOf(smbValue);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef7.Count<long>()))
                            {
                                this.m_RefVol7 = vt.DDRRef7[pos1];
                            }
                        }
                        num = this.m_RefVol7;
                        break;
                    }
                // Slave 0x20 with port 3 is the REFVOL8 pair. DDRRef8 has the same layout as Vol4.
                case 0x18:
                    {
                        if (!(!bHWAction || (this.SystemInfor(0x18, 0) == "")))
                        {
                            smbValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 3));
                            if (smbValue == 0x80)
                            {
                                smbValue = 0;
                            }
                            pos1 = vt.DDRRef8ToSMBVal.IndexOf(smbValue);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef8.Count<long>()))
                            {
                                this.m_RefVol8 = vt.DDRRef8[pos1];
                            }
                        }
                        num = this.m_RefVol8;
                        break;
                    }
                case 0x19:
                    {
                        if (!(!bHWAction || (this.SystemInfor(0x19, 0) == "")))
                        {
                            smbValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x2a, 3));
                            if (smbValue == 0x80)
                            {
                                smbValue = 0;
                            }
                            pos1 = vt.DDRRef9ToSMBVal.IndexOf(smbValue);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef9.Count<long>()))
                            {
                                this.m_RefVol9 = vt.DDRRef9[pos1];
                            }
                        }
                        num = this.m_RefVol9;
                        break;
                    }
                // Item 0x1a reads slave 0x26, port 1, the same pair as item 11, but decodes it
                // with the DDRRef10 tables.
                case 0x1a:
                    {
                        if (!(!bHWAction || (this.SystemInfor(0x1a, 0) == "")))
                        {
                            smbValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 1));
                            if (smbValue == 0x80)
                            {
                                smbValue = 0;
                            }
                            pos1 = vt.DDRRef10ToSMBVal.IndexOf(smbValue);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef10.Count<long>()))
                            {
                                this.m_RefVol10 = vt.DDRRef10[pos1];
                            }
                        }
                        num = this.m_RefVol10;
                        break;
                    }
                // The offset items map to getVolOffset indexes as follows: 0x1b to 0, 0x1c to 2,
                // 0x1d to 1, 30 to 3, 0x1f to 4 and 0x20 to 5. setVol uses the same mapping.
                case 0x1b:
                    {
                        if (!(!bHWAction || (this.SystemInfor(0x1b, 0) == "")))
                        {
                            this.m_VolOffset1 = (long) this.getVolOffset(0);
                            // This is an exact match, not a nearest match. The offset tables hold
                            // multiples of 100 from 0 to 99000, so any other value gives pos1 =
                            // -1. The double cast truncates the long to int before the lookup.
                            pos1 = vt.VolOffset1.IndexOf((long)((int)this.m_VolOffset1));
                        }
                        num = this.m_VolOffset1;
                        break;
                    }
                case 0x1c:
                    {
                        if (!(!bHWAction || (this.SystemInfor(0x1c, 0) == "")))
                        {
                            this.m_VolOffset2 = (long) this.getVolOffset(2);
                            pos1 = vt.VolOffset2.IndexOf((long)((int)this.m_VolOffset2));
                        }
                        num = this.m_VolOffset2;
                        break;
                    }
                case 0x1d:
                    {
                        if (!(!bHWAction || (this.SystemInfor(0x1d, 0) == "")))
                        {
                            this.m_VolOffset3 = (long) this.getVolOffset(1);
                            pos1 = vt.VolOffset3.IndexOf((long)((int)this.m_VolOffset3));
                        }
                        num = this.m_VolOffset3;
                        break;
                    }
                case 30:
                    {
                        if (!(!bHWAction || (this.SystemInfor(30, 0) == "")))
                        {
                            this.m_VolOffset4 = (long) this.getVolOffset(3);
                            pos1 = vt.VolOffset4.IndexOf((long)((int)this.m_VolOffset4));
                        }
                        num = this.m_VolOffset4;
                        break;
                    }
                case 0x1f:
                    {
                        if (!(!bHWAction || (this.SystemInfor(0x1f, 0) == "")))
                        {
                            this.m_VolOffset5 = (long) this.getVolOffset(4);
                            pos1 = vt.VolOffset5.IndexOf((long)((int)this.m_VolOffset5));
                        }
                        num = this.m_VolOffset5;
                        break;
                    }
                case 0x20:
                    {
                        if (!(!bHWAction || (this.SystemInfor(0x20, 0) == "")))
                        {
                            this.m_VolOffset6 = (long) this.getVolOffset(5);
                            pos1 = vt.VolOffset6.IndexOf((long)((int)this.m_VolOffset6));
                        }
                        num = this.m_VolOffset6;
                        break;
                    }
                // Items 0x2a to 0x30 read Super I/O voltage registers and multiply by 100. After
                // the final division by 100000, this returns the reading divided by 1000. pos1
                // stays 0 for these items.
                case 0x2a:
                    {
                        if (bHWAction && (this.SystemInfor(0x2a, 0) != ""))
                        {
                            this.m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8b);
                        }
                        num = this.m_HWVol1 * 100f;
                        break;
                    }
                // The loop reads up to seven times while the result is 0 or less. The break fires
                // once retries passes 5. If every read fails, the last reading is kept. The
                // reading is doubled before it is stored.
                case 0x2b:
                    {
                        if (bHWAction && (this.SystemInfor(0x2b, 0) != ""))
                        {
                            int retries = 0;
                            do
                            {
                                this.m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8d) * 2f;
                                // The limit is checked after each read and before the increment.
                                // Reads happen at retries 0 through 6, so the loop makes seven
                                // reads at most.
                                if (retries > 5)
                                {
                                    break;
                                }
                                retries++;
                            }
                            while (this.m_HWVol2 <= 0f);
                        }
                        num = this.m_HWVol2 * 100f;
                        break;
                    }
                // Items 0x2c, 0x2f and 0x30 all read Super I/O register 0x86, each into its own
                // field.
                case 0x2c:
                    {
                        if (bHWAction && (this.SystemInfor(0x2c, 0) != ""))
                        {
                            int retries = 0;
                            do
                            {
                                this.m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (retries > 5)
                                {
                                    break;
                                }
                                retries++;
                            }
                            while (this.m_HWVol3 <= 0f);
                        }
                        num = this.m_HWVol3 * 100f;
                        break;
                    }
                case 0x2d:
                    {
                        if (bHWAction && (this.SystemInfor(0x2d, 0) != ""))
                        {
                            int retries = 0;
                            do
                            {
                                this.m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8a);
                                if (retries > 5)
                                {
                                    break;
                                }
                                retries++;
                            }
                            while (this.m_HWVol4 <= 0f);
                        }
                        num = this.m_HWVol4 * 100f;
                        break;
                    }
                case 0x2e:
                    {
                        if (bHWAction && (this.SystemInfor(0x2e, 0) != ""))
                        {
                            int retries = 0;
                            do
                            {
                                this.m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8c);
                                if (retries > 5)
                                {
                                    break;
                                }
                                retries++;
                            }
                            while (this.m_HWVol5 <= 0f);
                        }
                        num = this.m_HWVol5 * 100f;
                        break;
                    }
                case 0x2f:
                    {
                        if (bHWAction && (this.SystemInfor(0x2f, 0) != ""))
                        {
                            int retries = 0;
                            do
                            {
                                this.m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (retries > 5)
                                {
                                    break;
                                }
                                retries++;
                            }
                            while (this.m_HWVol6 <= 0f);
                        }
                        num = this.m_HWVol6 * 100f;
                        break;
                    }
                case 0x30:
                    {
                        if (bHWAction && (this.SystemInfor(0x30, 0) != ""))
                        {
                            int retries = 0;
                            do
                            {
                                this.m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (retries > 5)
                                {
                                    break;
                                }
                                retries++;
                            }
                            while (this.m_HWVol7 <= 0f);
                        }
                        num = this.m_HWVol7 * 100f;
                        break;
                    }
            }
            // Results are scaled down by 100000 here. For example, a Vol6 entry of 120000 returns
            // 1.2.
            return (num / 100000f);
        }

        /// <summary>
        /// The method returns the table index of the item's default entry as a double, or -1 when
        /// there is none or the key is not listed. The indexes match those returned by getVol and
        /// used by setVol.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double selectedIndex = -1;
            switch (Vol)
            {
                // Item 3's default is always the first ring ratio entry.
                case 0x3:
                    selectedIndex = 0;
                    break;
                // The default CPU ratio is the lowest non-turbo ratio. It is matched exactly as a
                // float in Multiplier, so a missing ratio gives -1.
                case 0x4:
                    {
                        int min = 0;
                        int max = 0;
                        Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref min, ref max);
                        selectedIndex = this.vt.Multiplier.IndexOf((float)min);
                        break;
                    }
                // The GPU ratio item checks SystemInfor(1), not SystemInfor(0). It reads a raw
                // value from a fixed memory address and looks that value up in GPURatio.
                case 0:
                    if (this.SystemInfor(1, 0) != "")
                    {
                        int gpuRatio = Class_PELRAVELCommService.readMemory(0xfed15998);
                        selectedIndex = Convert.ToDouble(this.vt.GPURatio.IndexOf(gpuRatio));
                    }
                    break;

                // Vol1 begins with the -1 entry, so the default becomes -1 and the result is index
                // 0. The 120000 branch would apply only to a table without it. Vol1 must already
                // have entries, or the [0] access throws.
                case 0x6:
                    {
                        long defaultVoltage = 120000L;
                        if (this.vt.Vol1[0] < 0L)
                        {
                            defaultVoltage = -1L;
                        }
                        selectedIndex = this.vt.Vol1.IndexOf(defaultVoltage);
                        break;
                    }

                // Vol2 has no -1 entry, so the default 105000 is found at index (105000 - 60000) /
                // 1000 = 45.
                case 0x7:
                    {
                        long defaultVoltage = 105000L;
                        if (this.vt.Vol2[0] < 0L)
                        {
                            defaultVoltage = -1L;
                        }
                        selectedIndex = this.vt.Vol2.IndexOf(defaultVoltage);
                        break;
                    }

                // For the SMBus items the default is the index of code 0, the first code of the
                // upper run. For Vol3 this is index 35, entry 95000.
                case 0x8:
                    selectedIndex = this.vt.Vol3ToSMBVal.IndexOf(0);
                    break;

                case 0x9:
                    selectedIndex = this.vt.Vol4ToSMBVal.IndexOf(0);
                    break;

                case 10:
                    selectedIndex = this.vt.Vol5ToSMBVal.IndexOf(0);
                    break;

                case 11:
                    selectedIndex = this.vt.Vol6ToSMBVal.IndexOf(0);
                    break;

                case 0x11:
                    selectedIndex = this.vt.DDRRefToSMBVal.IndexOf(0);
                    break;

                // Both DDRRef2 items default to code 0x80, the centre entry, which is index 96
                // when the centre is 60000.
                case 0x12:
                case 0x13:
                    selectedIndex = this.vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;

                case 20:
                    selectedIndex = this.vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;

                // DDRRef5 also starts with -1 (see buildRefVolTable5), so this resolves to index
                // 0, the same way as item 6.
                case 0x15:
                    {
                        long defaultVoltage = 100000L;
                        if (this.vt.DDRRef5[0] < 0L)
                        {
                            defaultVoltage = -1L;
                        }
                        selectedIndex = this.vt.DDRRef5.IndexOf(defaultVoltage);
                        break;
                    }

                case 0x16:
                    selectedIndex = this.vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;

                // DDRRef7's upper run starts at 0x80, so that code is its default: index 40, entry
                // 100000.
                case 0x17:
                    selectedIndex = this.vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;

                case 0x18:
                    selectedIndex = this.vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;

                case 0x19:
                    selectedIndex = this.vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;

                case 0x1a:
                    selectedIndex = this.vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;

                // All six offset items take their default from VolOffset2. Every offset table is
                // identical, so index 0 holds 0 in each.
                case 0x1b:
                case 0x1c:
                case 0x1d:
                case 30:
                case 0x1f:
                case 0x20:
                    selectedIndex = this.vt.VolOffset2.IndexOf(0L);
                    break;
            }
            return selectedIndex;
        }

        /// <summary>
        /// The method returns true when the entry at pos is at or above the item's limit, or
        /// outside 97 to 103 for FSB. These limits are the same numbers held in VOLTAGE_THRESHOLD.
        /// pos must be a valid index, or the list indexer throws.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool isWarning = false;
            switch (Vtype)
            {
                // The FSB range includes both ends, so 97.0 and 103.0 do not warn.
                case 5:
                    if ((this.vt.FSB[pos] > 103f) || (this.vt.FSB[pos] < 97f))
                    {
                        isWarning = true;
                    }
                    break;
                case 6:
                    // The -1 entry at index 0 is never at or above the limit, so it never warns.
                    // In Vol1, 136000 is index 153, and that index and every higher one warn.
                    if (this.vt.Vol1[pos] >= 136000L)
                    {
                        isWarning = true;
                    }
                    break;
                case 7:
                    if (this.vt.Vol2[pos] >= 121000L)
                    {
                        isWarning = true;
                    }
                    break;
                case 8:
                    if (this.vt.Vol3[pos] >= 116000L)
                    {
                        isWarning = true;
                    }
                    break;
                case 9:
                    if (this.vt.Vol4[pos] >= 131000L)
                    {
                        isWarning = true;
                    }
                    break;
                case 10:
                    if (this.vt.Vol5[pos] >= 131000L)
                    {
                        isWarning = true;
                    }
                    break;
                case 11:
                    if (this.vt.Vol6[pos] >= 146000L)
                    {
                        isWarning = true;
                    }
                    break;
                case 0x11:
                    if (this.vt.DDRRef[pos] >= 281000L)
                    {
                        isWarning = true;
                    }
                    break;
                // Items 0x12 and 0x13 both check DDRRef2, matching the shared table used in
                // getVol.
                case 0x12:
                case 0x13:
                    if (this.vt.DDRRef2[pos] >= 81000L)
                    {
                        isWarning = true;
                    }
                    break;
                case 20:
                    if (this.vt.DDRRef4[pos] >= 131000L)
                    {
                        isWarning = true;
                    }
                    break;
                case 0x15:
                    if (this.vt.DDRRef5[pos] >= 136000L)
                    {
                        isWarning = true;
                    }
                    break;
                case 0x16:
                    if (this.vt.DDRRef6[pos] >= 131000L)
                    {
                        isWarning = true;
                    }
                    break;
                case 0x17:
                    if (this.vt.DDRRef7[pos] >= 121000L)
                    {
                        isWarning = true;
                    }
                    break;
                case 0x18:
                    if (this.vt.DDRRef8[pos] >= 131000L)
                    {
                        isWarning = true;
                    }
                    break;
                // Items 0x1b and 0x1c check VolOffset2 at 5000, which is index 50 there. Items
                // 0x19 and 0x1a have no case and always return false.
                case 0x1b:
                case 0x1c:
                    if (this.vt.VolOffset2[pos] >= 0x1388L)
                    {
                        isWarning = true;
                    }
                    break;
                case 0x1d:
                    if (this.vt.VolOffset3[pos] >= 10000L)
                    {
                        isWarning = true;
                    }
                    break;
                case 30:
                case 0x1f:
                case 0x20:
                    if (this.vt.VolOffset4[pos] >= 0x4e20L)
                    {
                        isWarning = true;
                    }
                    break;
            }
            return isWarning;
        }

        /// <summary>
        /// The method sets minIndex and maxIndex to the index range below the warning limit. For an
        /// unlisted Vtype, both ref values are left exactly as the caller passed them.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                // FSB needs exact float matches for 97 and 103. If either is missing, the range
                // widens to the first or last index.
                case 5:
                    minIndex = (this.vt.FSB.IndexOf(97f) > -1) ? this.vt.FSB.IndexOf(97f) : 0;
                    maxIndex = (this.vt.FSB.IndexOf(103f) > -1) ? this.vt.FSB.IndexOf(103f) : (this.vt.FSB.Count - 1);
                    break;

                case 6:
                    {
                        int nearestVol1;
                        string nearestText = this.vt.Vol1.OrderBy<long, int>(p => GetVoltageDiscount(136000L, p)).First<long>().ToString();
                        nearestVol1 = (int)Convert.ToDouble(nearestText);
                        if (this.vt.Vol1.IndexOf(nearestVol1) > -1)
                        {
                            maxIndex = this.vt.Vol1.IndexOf(nearestVol1);
                        }
                        else
                        {
                            maxIndex = 0;
                        }
                        minIndex = 0;
                        return;
                    }
                // The remaining voltage cases snap their limit to the nearest entry, then call
                // IndexOf with the int value, which is widened to long. If nothing is found,
                // maxIndex becomes 0. minIndex is always 0.
                case 7:
                    int nearestVol2;
                    nearestVol2 = (int)this.vt.Vol2.OrderBy<long, int>(p => GetVoltageDiscount(121000L, p)).First<long>();
                    if (this.vt.Vol2.IndexOf(nearestVol2) > -1)
                    {
                        maxIndex = this.vt.Vol2.IndexOf(nearestVol2);
                    }
                    else
                    {
                        maxIndex = 0;
                    }
                    minIndex = 0;
                    return;


                case 8:
                    int nearestVol3;
                    nearestVol3 = (int)this.vt.Vol3.OrderBy<long, int>(p => GetVoltageDiscount(116000L, p)).First<long>();
                    if (this.vt.Vol3.IndexOf(nearestVol3) > -1)
                    {
                        maxIndex = this.vt.Vol3.IndexOf(nearestVol3);
                    }
                    else
                    {
                        maxIndex = 0;
                    }
                    minIndex = 0;
                    return;
                case 9:
                    int nearestVol4;
                    nearestVol4 = (int)this.vt.Vol4.OrderBy<long, int>(p => GetVoltageDiscount(131000L, p)).First<long>();
                    if (this.vt.Vol4.IndexOf(nearestVol4) > -1)
                    {
                        maxIndex = this.vt.Vol4.IndexOf(nearestVol4);
                    }
                    else
                    {
                        maxIndex = 0;
                    }
                    minIndex = 0;
                    return;

                case 10:
                    int nearestVol5;
                    nearestVol5 = (int)this.vt.Vol5.OrderBy<long, int>(p => GetVoltageDiscount(131000L, p)).First<long>();
                    if (this.vt.Vol5.IndexOf(nearestVol5) > -1)
                    {
                        maxIndex = this.vt.Vol5.IndexOf(nearestVol5);
                    }
                    else
                    {
                        maxIndex = 0;
                    }
                    minIndex = 0;
                    return;

                case 11:
                    int nearestVol6;
                    nearestVol6 = (int)this.vt.Vol6.OrderBy<long, int>(p => GetVoltageDiscount(146000L, p)).First<long>();
                    if (this.vt.Vol6.IndexOf(nearestVol6) > -1)
                    {
                        maxIndex = this.vt.Vol6.IndexOf(nearestVol6);
                    }
                    else
                    {
                        maxIndex = 0;
                    }
                    minIndex = 0;
                    return;

                // DDRRef's 281000 lies in the upper run at index 126 + 31 = 157. The lower run
                // covers 124000 to 249000, and the upper run starts at 250000.
                case 0x11:
                    int nearestDDRRef;
                    nearestDDRRef = (int)this.vt.DDRRef.OrderBy<long, int>(p => GetVoltageDiscount(281000L, p)).First<long>();
                    if (this.vt.DDRRef.IndexOf(nearestDDRRef) > -1)
                    {
                        maxIndex = this.vt.DDRRef.IndexOf(nearestDDRRef);
                    }
                    else
                    {
                        maxIndex = 0;
                    }
                    minIndex = 0;
                    return;

                case 0x12:
                case 0x13:
                    int nearestDDRRef2;
                    nearestDDRRef2 = (int)this.vt.DDRRef2.OrderBy<long, int>(p => GetVoltageDiscount(81000L, p)).First<long>();
                    if (this.vt.DDRRef2.IndexOf(nearestDDRRef2) > -1)
                    {
                        maxIndex = this.vt.DDRRef2.IndexOf(nearestDDRRef2);
                    }
                    else
                    {
                        maxIndex = 0;
                    }
                    minIndex = 0;
                    return;

                case 20:
                    int nearestDDRRef4;
                    nearestDDRRef4 = (int)this.vt.DDRRef4.OrderBy<long, int>(p => GetVoltageDiscount(131000L, p)).First<long>();
                    if (this.vt.DDRRef4.IndexOf(nearestDDRRef4) > -1)
                    {
                        maxIndex = this.vt.DDRRef4.IndexOf(nearestDDRRef4);
                    }
                    else
                    {
                        maxIndex = 0;
                    }
                    minIndex = 0;
                    return;

                case 0x15:
                    int nearestDDRRef5;
                    nearestDDRRef5 = (int)this.vt.DDRRef5.OrderBy<long, int>(p => GetVoltageDiscount(136000L, p)).First<long>();
                    if (this.vt.DDRRef5.IndexOf(nearestDDRRef5) > -1)
                    {
                        maxIndex = this.vt.DDRRef5.IndexOf(nearestDDRRef5);
                    }
                    else
                    {
                        maxIndex = 0;
                    }
                    minIndex = 0;
                    return;

                case 0x16:
                    int nearestDDRRef6;
                    nearestDDRRef6 = (int)this.vt.DDRRef6.OrderBy<long, int>(p => GetVoltageDiscount(131000L, p)).First<long>();
                    if (this.vt.DDRRef6.IndexOf(nearestDDRRef6) > -1)
                    {
                        maxIndex = this.vt.DDRRef6.IndexOf(nearestDDRRef6);
                    }
                    else
                    {
                        maxIndex = 0;
                    }
                    minIndex = 0;
                    return;

                case 0x17:
                    int nearestDDRRef7;
                    nearestDDRRef7 = (int)this.vt.DDRRef7.OrderBy<long, int>(p => GetVoltageDiscount(121000L, p)).First<long>();
                    if (this.vt.DDRRef7.IndexOf(nearestDDRRef7) > -1)
                    {
                        maxIndex = this.vt.DDRRef7.IndexOf(nearestDDRRef7);
                    }
                    else
                    {
                        maxIndex = 0;
                    }
                    minIndex = 0;
                    return;

                case 0x18:
                    int nearestDDRRef8;
                    nearestDDRRef8 = (int)this.vt.DDRRef8.OrderBy<long, int>(p => GetVoltageDiscount(131000L, p)).First<long>();
                    if (this.vt.DDRRef8.IndexOf(nearestDDRRef8) > -1)
                    {
                        maxIndex = this.vt.DDRRef8.IndexOf(nearestDDRRef8);
                    }
                    else
                    {
                        maxIndex = 0;
                    }
                    minIndex = 0;
                    return;

                // Items 0x1b and 0x1c take their range from VolOffset1, while IsWarningLevel
                // checks VolOffset2. The two tables are identical, so 5000 is index 50 in both.
                case 0x1b:
                case 0x1c:
                    int nearestVolOffset1;
                    nearestVolOffset1 = (int)this.vt.VolOffset1.OrderBy<long, int>(p => GetVoltageDiscount(0x1388L, p)).First<long>();
                    if (this.vt.VolOffset1.IndexOf(nearestVolOffset1) > -1)
                    {
                        maxIndex = this.vt.VolOffset1.IndexOf(nearestVolOffset1);
                    }
                    else
                    {
                        // For the offset items the fallback is the last index, not 0. If the limit
                        // is not found, the whole table is then allowed.
                        maxIndex = this.vt.VolOffset1.Count - 1;
                    }
                    minIndex = 0;
                    return;

                // A limit of 10000 falls on index 100 of VolOffset3.
                case 0x1d:
                    int nearestVolOffset3;
                    nearestVolOffset3 = (int)this.vt.VolOffset3.OrderBy<long, int>(p => GetVoltageDiscount(10000L, p)).First<long>();
                    if (this.vt.VolOffset3.IndexOf(nearestVolOffset3) > -1)
                    {
                        maxIndex = this.vt.VolOffset3.IndexOf(nearestVolOffset3);
                    }
                    else
                    {
                        maxIndex = this.vt.VolOffset3.Count - 1;
                    }
                    minIndex = 0;
                    return;

                // Items 30, 0x1f and 0x20 all use VolOffset4's 20000, which is index 200.
                case 30:
                case 0x1f:
                case 0x20:
                    int nearestVolOffset4;
                    nearestVolOffset4 = (int)this.vt.VolOffset4.OrderBy<long, int>(p => GetVoltageDiscount(0x4e20L, p)).First<long>();
                    if (this.vt.VolOffset4.IndexOf(nearestVolOffset4) > -1)
                    {
                        maxIndex = this.vt.VolOffset4.IndexOf(nearestVolOffset4);
                    }
                    else
                    {
                        maxIndex = this.vt.VolOffset4.Count - 1;
                    }
                    minIndex = 0;
                    return;
            }
        }

        /// <summary>
        /// The list is -1 first, then 60000 to 152000 in steps of 500, for 186 entries. The loop
        /// stops only when entry equals endValue exactly, so the end value must be the start plus a
        /// whole number of steps, or the loop never ends.
        /// </summary>
        private void buildVolTable1()
        {
            int startValue = 0xea60;
            int endValue = 152000;
            long entry = 0L;
            int stepIndex = 0;
            this.vt.Vol1.Add(-1L);
            do
            {
                entry = startValue + (500 * stepIndex);
                this.vt.Vol1.Add(entry);
                stepIndex++;
            }
            while (((int)entry) != endValue);
        }

        /// <summary>
        /// The table runs from 60000 to 200000 in steps of 1000, giving 141 entries, with no -1 in
        /// front. The loop ends because 140 whole steps reach 200000 exactly.
        /// </summary>
        private void buildVolTable2()
        {
            int startValue = 0xea60;
            int endValue = 0x30d40;
            long entry = 0L;
            int stepIndex = 0;
            do
            {
                entry = startValue + (0x3e8 * stepIndex);
                this.vt.Vol2.Add(entry);
                stepIndex++;
            }
            while (((int)entry) != endValue);
        }

        /// <summary>
        /// Codes 0xa3 down to 0x81 give 35 entries from 60000 to 94000. Codes 0 to 105 then give
        /// 106 entries from 95000 to 200000. Every step is 1000, and each code sits at the same
        /// index as its value.
        /// </summary>
        private void buildVolTable3()
        {
            for (int i = 0xa3; i >= 0x81; i--)
            {
                this.vt.Vol3ToSMBVal.Add(i);
                // (i - 0xa3) * 34000 / -34 equals (0xa3 - i) * 1000. For example, code 0x81 gives
                // 60000 + 34000 = 94000. The division by 1 and Math.Abs leave the positive result
                // unchanged.
                this.vt.Vol3.Add(0xea60 + Math.Abs((int)((((i - 0xa3) * 34000) / -34) / 1)));
            }
            // The second run starts at 95000, so there is no gap after 94000: j * 105000 / 105 is
            // j * 1000, and code 105 gives 200000.
            for (int j = 0; j <= 0x69L; j++)
            {
                this.vt.Vol3ToSMBVal.Add(j);
                this.vt.Vol3.Add(0x17318 + Math.Abs((int)((((long)j) * 105000L) / 0x69L)));
            }
        }

        /// <summary>
        /// Codes 0xa8 down to 0x81 give 40 entries from 60000 to 99000. Codes 0 to 100 then give
        /// 101 entries from 100000 to 200000, all 1000 apart.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 0xa8; i >= 0x81; i--)
            {
                this.vt.Vol4ToSMBVal.Add(i);
                this.vt.Vol4.Add(0xea60 + Math.Abs((int)((((i - 0xa8) * 39000) / -39) / 1)));
            }
            for (int j = 0; j <= 100L; j++)
            {
                this.vt.Vol4ToSMBVal.Add(j);
                this.vt.Vol4.Add(0x186a0 + Math.Abs((int)((((long)j) * 0x186a0L) / 100L)));
            }
        }

        /// <summary>
        /// Codes 0xbc down to 0x81 give 60 entries from 60000 to 119000 (0xe678 / 59 = 1000). Codes
        /// 0 to 30 then give 120000 to 150000.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 0xbc; i >= 0x81; i--)
            {
                this.vt.Vol5ToSMBVal.Add(i);
                this.vt.Vol5.Add(0xea60 + Math.Abs((int)((((i - 0xbc) * 0xe678L) / -59) / 1)));
            }
            for (int j = 0; j <= 30L; j++)
            {
                this.vt.Vol5ToSMBVal.Add(j);
                this.vt.Vol5.Add(0x1d4c0L + Math.Abs((int)((j * 0x7530L) / 30L)));
            }
        }

        /// <summary>
        /// This has the same lower run as Vol5, then codes 0 to 100 give 120000 to 220000. All 161
        /// entries are 1000 apart, which the stepping in setVol item 11 depends on.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 0xbc; i >= 0x81; i--)
            {
                this.vt.Vol6ToSMBVal.Add(i);
                this.vt.Vol6.Add(0xea60 + Math.Abs((int)((((i - 0xbc) * 0xe678L) / -59) / 1)));
            }
            for (int j = 0; j <= 100L; j++)
            {
                this.vt.Vol6ToSMBVal.Add(j);
                this.vt.Vol6.Add(0x1d4c0 + Math.Abs((int)((j * 0x186a0L) / 100L)));
            }
        }

        /// <summary>
        /// Codes 0 to 990 map to 0 to 99000 in steps of 100. Each code equals its index, and the
        /// other five offset tables are built the same way.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i++)
            {
                this.vt.VolOffset1ToSMBVal.Add(i);
                this.vt.VolOffset1.Add(i * 100L);
            }
        }

        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                this.vt.VolOffset2ToSMBVal.Add(i);
                this.vt.VolOffset2.Add(i * 100L);
            }
        }

        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {
                this.vt.VolOffset3ToSMBVal.Add(i);
                this.vt.VolOffset3.Add(i * 100L);
            }
        }

        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++)
            {
                this.vt.VolOffset4ToSMBVal.Add(i);
                this.vt.VolOffset4.Add(i * 100L);
            }
        }

        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
            {
                this.vt.VolOffset5ToSMBVal.Add(i);
                this.vt.VolOffset5.Add(i * 100L);
            }
        }

        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i++)
            {
                this.vt.VolOffset6ToSMBVal.Add(i);
                this.vt.VolOffset6.Add(i * 100L);
            }
        }

        /// <summary>
        /// The method fills the vt lists for one item key. Voltage and offset tables are built only
        /// when SystemInfor reports the item as supported. The constructor calls it concurrently
        /// for keys 0 to 31.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case 0:
                    // The ratio tables are built only when empty, so a repeat call does not add to
                    // a list that already has entries. FSB has no such check.
                    if (this.vt.GPURatio.Count == 0)
                    {
                        this.CPU.BuildGPURatioTable(ref this.vt.GPURatio);
                    }
                    break;

                case 3:
                    if (this.vt.RingRatio.Count == 0)
                    {
                        this.CPU.BuildRingRatioTable(ref this.vt.RingRatio);
                    }
                    break;

                case 4:
                    if (this.vt.Multiplier.Count == 0)
                    {
                        this.CPU.BuildCPURatioTable(ref this.vt.Multiplier, true);
                    }
                    break;

                case 5:
                    this.CPU.BuildFSBTable(ref this.vt.FSB);
                    break;

                // When SystemInfor is empty for an item, its table stays empty. Any later getVol,
                // setVol or warning call on that item must then not index into it.
                case 6:
                    if (this.SystemInfor(6, 0) != "")
                    {
                        this.buildVolTable1();
                    }
                    break;

                case 7:
                    if (this.SystemInfor(7, 0) != "")
                    {
                        this.buildVolTable2();
                    }
                    break;

                case 8:
                    if (this.SystemInfor(8, 0) != "")
                    {
                        this.buildVolTable3();
                    }
                    break;

                case 9:
                    if (this.SystemInfor(9, 0) != "")
                    {
                        this.buildVolTable4();
                    }
                    break;

                case 10:
                    if (this.SystemInfor(10, 0) != "")
                    {
                        this.buildVolTable5();
                    }
                    break;

                case 11:
                    if (this.SystemInfor(11, 0) != "")
                    {
                        this.buildVolTable6();
                    }
                    break;

                // Keys 17 to 19 are written in decimal here but are the same items as 0x11 to 0x13
                // elsewhere.
                case 17:
                    if (this.SystemInfor(0x11, 0) != "")
                    {
                        this.buildRefVolTable();
                    }
                    break;

                case 18:
                    if (this.SystemInfor(0x12, 0) != "")
                    {
                        this.buildRefVolTable2();
                    }
                    break;

                case 19:
                    if (this.SystemInfor(0x13, 0) != "")
                    {
                        this.buildRefVolTable3();
                    }
                    break;

                case 20:
                    if (this.SystemInfor(20, 0) != "")
                    {
                        this.buildRefVolTable4();
                    }
                    break;

                case 0x15:
                    if (this.SystemInfor(0x15, 0) != "")
                    {
                        this.buildRefVolTable5();
                    }
                    break;

                case 0x16:
                    if (this.SystemInfor(0x16, 0) != "")
                    {
                        this.buildRefVolTable6();
                    }
                    break;

                case 0x17:
                    if (this.SystemInfor(0x17, 0) != "")
                    {
                        this.buildRefVolTable7();
                    }
                    break;

                case 0x18:
                    if (this.SystemInfor(0x18, 0) != "")
                    {
                        this.buildRefVolTable8();
                    }
                    break;

                case 0x19:
                    if (this.SystemInfor(0x19, 0) != "")
                    {
                        this.buildRefVolTable9();
                    }
                    break;

                case 0x1a:
                    if (this.SystemInfor(0x1a, 0) != "")
                    {
                        this.buildRefVolTable10();
                    }
                    break;

                case 0x1b:
                    if (this.SystemInfor(0x1b, 0) != "")
                    {
                        this.buildVolOffsetTable1();
                    }
                    break;

                case 0x1c:
                    if (this.SystemInfor(0x1c, 0) != "")
                    {
                        this.buildVolOffsetTable2();
                    }
                    break;

                case 0x1d:
                    if (this.SystemInfor(0x1d, 0) != "")
                    {
                        this.buildVolOffsetTable3();
                    }
                    break;

                case 30:
                    if (this.SystemInfor(30, 0) != "")
                    {
                        this.buildVolOffsetTable4();
                    }
                    break;

                case 0x1f:
                    if (this.SystemInfor(0x1f, 0) != "")
                    {
                        this.buildVolOffsetTable5();
                    }
                    break;

                case 0x20:
                    if (this.SystemInfor(0x20, 0) != "")
                    {
                        this.buildVolOffsetTable6();
                    }
                    break;

                // This adds 50 fan thresholds, "100 rpm" to "5000 rpm" in steps of 100.
                case 0x21:
                    for (int i = 1; i <= 50; i++)
                    {
                        this.csFanThreshold.Add((i * 100) + " rpm");
                    }
                    break;

                // Keys 0x3b and 60 both add the same four entries to csFanCtl. A call for each key
                // adds them twice.
                case 0x3b:
                case 60:
                    this.csFanCtl.Add("100");
                    this.csFanCtl.Add("75");
                    this.csFanCtl.Add("50");
                    this.csFanCtl.Add("25");
                    break;

                // These keys have no table to build and are listed so they fall through without
                // doing anything.
                case 1:
                case 2:
                case 12:
                case 13:
                case 14:
                case 15:
                case 0x10:
                    break;
            }
        }

        /// <summary>
        /// Codes 0xfe down to 0x81 give 126 entries from 124000 to 249000. Codes 0 to 0x7f then
        /// give 128 entries from 250000 to 377000, all 1000 apart.
        /// </summary>
        private void buildRefVolTable()
        {
            int code = 0xfe;
            while (code >= 0x81)
            {
                this.vt.DDRRefToSMBVal.Add(code);
                // 0x1e848 is 125000, so (code - 0xfe) * 125000 / -125 equals (0xfe - code) * 1000.
                // For example, code 0x81 gives 124000 + 125000 = 249000.
                this.vt.DDRRef.Add(124000 + Math.Abs((int)((((code - 0xfe) * 0x1e848) / -125) / 1)));
                code--;
            }
            for (int i = 0; i <= 0x7f; i++)
            {
                this.vt.DDRRefToSMBVal.Add(i);
                this.vt.DDRRef.Add(0x3d090 + Math.Abs((int)((((long)i) * 127000L) / 0x7fL)));
            }
        }

        /// <summary>
        /// Unlike the other builders, this one depends on live hardware: its midpoint follows the
        /// current DRAM voltage, so the code-to-value mapping shifts with it.
        /// </summary>
        private void buildRefVolTable2()
        {
            // 获取电压指数
            int vol = 0;
            // This reads item 11 from the SMBus into an index of Vol6. If Vol6 is still empty, the
            // lookup gives -1 and the fixed 60000 centre below is used.
            this.getVol(11, ref vol, true);
            // The centre is half the current Vol6 entry. For example, 120000 gives 60000, and the
            // maximum of 220000 gives 110000.
            long centreVoltage = (vol >= 0) ? (this.vt.Vol6[vol] / 2L) : 0xea60L;
            // The lower run ends at code 1, just below the centre. The upper run starts at code
            // 0x80, which holds the centre.
            long lowerEndCode = 1L;
            long lowerTop = centreVoltage - 500L;
            long upperStartCode = 0x80L;
            long upperStart = centreVoltage;
            // Both lists are cleared first, so a rebuild replaces the mapping instead of adding to
            // it.
            this.vt.DDRRef2ToSMBVal.Clear();
            this.vt.DDRRef2.Clear();
            // This is the number of 500-wide steps below the centre, down to 12000. With lowerTop =
            // 59500: (59500 - 12000) / 500 + 1 = 96, so codes 96 down to 1 map to 12000 up to
            // 59500. The divisor below, lowerEndCode - lowerStartCode, is zero when lowerStartCode is 1, which happens once the
            // centre drops below 13000.
            int lowerStartCode = (int)((((lowerTop - 0x2ee0L) / 500L)) + 1L);
            for (long j = lowerStartCode; j >= lowerEndCode; j -= 1L)
            {
                // Codes above 0x7f are clamped to 0x7f. This happens once lowerStartCode exceeds
                // 127, which needs a centre of at least 76000. At the maximum centre of 110000,
                // codes 196 down to 128 all become 0x7f.
                this.vt.DDRRef2ToSMBVal.Add((((int)j) > 0x7f) ? 0x7f : ((int)j));
                // This is a linear map from code lowerStartCode (12000) to code 1 (lowerTop). With lowerStartCode = 96, each
                // step is 47500 / 95 = 500.
                this.vt.DDRRef2.Add(0x2ee0 + Math.Abs((int)((((((int)j) - lowerStartCode) * (lowerTop - 0x2ee0L)) / (lowerEndCode - lowerStartCode)) / 1L)));
            }
            // The upper run starts at code 0x80 for the centre itself and ends at 123500. With the
            // centre at 60000: (123500 - 60000) / 500 + 128 = 255, so codes 0x80 to 0xff cover
            // 60000 to 123500 in steps of 500. upperEndCode - upperStartCode is zero whenever the centre lies
            // strictly within 500 of 123500. The loop is empty once upperEndCode falls below 0x80.
            int upperEndCode = (int)((((123500L - upperStart) / 500L)) + upperStartCode);
            for (long j = upperStartCode; j <= upperEndCode; j += 1L)
            {
                // Code 0xff is clamped to 0xfe, so when upperEndCode reaches 255 the top two entries share
                // code 0xfe.
                this.vt.DDRRef2ToSMBVal.Add((((int)j) > 0xfe) ? 0xfe : ((int)j));
                this.vt.DDRRef2.Add(upperStart + Math.Abs((int)((((((int)j) - upperStartCode) * (123500L - upperStart)) / (upperEndCode - upperStartCode)) / 1L)));
            }
        }

        /// <summary>
        /// Codes 0x60 down to 1 give 12000 to 59500, and codes 0x80 to 0xff give 60000 to 123500,
        /// both in steps of 500. This is the layout buildRefVolTable2 produces for a 60000 centre,
        /// except that code 0xff is kept here.
        /// </summary>
        private void buildRefVolTable3()
        {
            for (int i = 0x60; i >= 1L; i--)
            {
                this.vt.DDRRef3ToSMBVal.Add(i);
                this.vt.DDRRef3.Add(0x2ee0 + Math.Abs((int)((((i - 0x60) * 47500) / -95L) / 1L)));
            }
            // 63500 / 127 is 500, so code 0x80 gives 60000 and code 0xff gives 123500.
            for (int j = 0x80; j <= 0xff; j++)
            {
                this.vt.DDRRef3ToSMBVal.Add(j);
                this.vt.DDRRef3.Add(0xea60 + Math.Abs((int)(((((long)(j - 0x80)) * 63500L) / 0x7fL) / 1L)));
            }
        }

        /// <summary>
        /// This has the same layout as buildVolTable4: codes 0xa8 to 0x81 give 60000 to 99000, and
        /// codes 0 to 100 give 100000 to 200000.
        /// </summary>
        private void buildRefVolTable4()
        {
            for (int i = 0xa8; i >= 0x81; i--)
            {
                this.vt.DDRRef4ToSMBVal.Add(i);
                this.vt.DDRRef4.Add(0xea60 + Math.Abs((int)((((i - 0xa8) * 39000) / -39) / 1)));
            }
            for (int j = 0; j <= 100L; j++)
            {
                this.vt.DDRRef4ToSMBVal.Add(j);
                this.vt.DDRRef4.Add(0x186a0 + Math.Abs((int)((((long)j) * 0x186a0L) / 100L)));
            }
        }

        /// <summary>
        /// This has the same layout as Vol1: a -1 entry, then 60000 to 152000 in steps of 500.
        /// getVolDefault relies on that leading -1.
        /// </summary>
        private void buildRefVolTable5()
        {
            int startValue = 0xea60;
            int endValue = 152000;
            long entry = 0L;
            int stepIndex = 0;
            this.vt.DDRRef5.Add(-1L);
            do
            {
                entry = startValue + (500 * stepIndex);
                this.vt.DDRRef5.Add(entry);
                stepIndex++;
            }
            while (((int)entry) != endValue);
        }

        /// <summary>
        /// DDRRef6 is built exactly like DDRRef4 and Vol4.
        /// </summary>
        private void buildRefVolTable6()
        {
            for (int i = 0xa8; i >= 0x81; i--)
            {
                this.vt.DDRRef6ToSMBVal.Add(i);
                this.vt.DDRRef6.Add(0xea60 + Math.Abs((int)((((i - 0xa8) * 39000) / -39) / 1)));
            }
            for (int j = 0; j <= 100L; j++)
            {
                this.vt.DDRRef6ToSMBVal.Add(j);
                this.vt.DDRRef6.Add(0x186a0 + Math.Abs((int)((((long)j) * 0x186a0L) / 100L)));
            }
        }

        /// <summary>
        /// Codes 0x28 down to 1 give 60000 to 99000. Codes 0x80 to 0xe4 then give 100000 to 200000,
        /// for 141 entries in all. This is why code 0x80, not 0, starts the upper run for item
        /// 0x17.
        /// </summary>
        private void buildRefVolTable7()
        {
            for (int i = 0x28; i >= 1L; i--)
            {
                this.vt.DDRRef7ToSMBVal.Add(i);
                this.vt.DDRRef7.Add(0xea60 + Math.Abs((int)((((i - 0x28) * 39000) / -39) / 1)));
            }
            // (j - 0x80) * 100000 / 100 is (j - 0x80) * 1000, so 0xe4 gives 100000 + 100000 =
            // 200000.
            for (int j = 0x80; j <= 0xe4; j++)
            {
                this.vt.DDRRef7ToSMBVal.Add(j);
                this.vt.DDRRef7.Add(0x186a0 + Math.Abs((int)((((j - 0x80) * 0x186a0L) / 100L) / 1)));
            }
        }

        /// <summary>
        /// DDRRef8 is built exactly like DDRRef4 and Vol4.
        /// </summary>
        private void buildRefVolTable8()
        {
            for (int i = 0xa8; i >= 0x81; i--)
            {
                this.vt.DDRRef8ToSMBVal.Add(i);
                this.vt.DDRRef8.Add(0xea60 + Math.Abs((int)((((i - 0xa8) * 39000) / -39) / 1)));
            }
            for (int j = 0; j <= 100L; j++)
            {
                this.vt.DDRRef8ToSMBVal.Add(j);
                this.vt.DDRRef8.Add(0x186a0 + Math.Abs((int)((((long)j) * 0x186a0L) / 100L)));
            }
        }

        /// <summary>
        /// DDRRef9 is built exactly like Vol3: 60000 to 94000 on the high codes, then 95000 to
        /// 200000 on codes 0 to 105.
        /// </summary>
        private void buildRefVolTable9()
        {
            for (int i = 0xa3; i >= 0x81; i--)
            {
                this.vt.DDRRef9ToSMBVal.Add(i);
                this.vt.DDRRef9.Add(0xea60 + Math.Abs((int)((((i - 0xa3) * 34000) / -34) / 1)));
            }
            for (int j = 0; j <= 0x69L; j++)
            {
                this.vt.DDRRef9ToSMBVal.Add(j);
                this.vt.DDRRef9.Add(0x17318 + Math.Abs((int)((((long)j) * 105000L) / 0x69L)));
            }
        }

        /// <summary>
        /// Codes 0x8a down to 0x81 give 320000 to 329000 (0x2328 / 9 = 1000). Codes 0 to 80 then
        /// give 330000 to 410000, for 91 entries.
        /// </summary>
        private void buildRefVolTable10()
        {
            for (int i = 0x8a; i >= 0x81; i--)
            {
                this.vt.DDRRef10ToSMBVal.Add(i);
                this.vt.DDRRef10.Add(0x4e200 + Math.Abs((int)((((i - 0x8a) * 0x2328L) / -9) / 1)));
            }
            for (int j = 0; j <= 80L; j++)
            {
                this.vt.DDRRef10ToSMBVal.Add(j);
                this.vt.DDRRef10.Add(330000 + Math.Abs((int)((((long)j) * 0x13880L) / 80L)));
            }
        }

        /// <summary>
        /// The method writes table entry pos for the item. pos is expected to come from getVol,
        /// getVolDefault or getWarningLevel, because an out-of-range index throws from the list
        /// indexer. Unsupported items are skipped, except for the GPIO call in items 0x11 to 0x13.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 3:
                    if (this.SystemInfor(3, 0) != "")
                    {
                        // The ring ratio at pos is passed to setRingMutilper as a value, not an
                        // index.
                        this.setRingMutilper(this.vt.RingRatio[pos]);
                    }
                    break;

                case 6:
                    if (this.SystemInfor(6, 0) != "")
                    {
                        // The same Vol1 entry is sent to both the core and the ring voltage. The
                        // -1 entry is passed through as -1.
                        this.setVol1((int)this.vt.Vol1[pos]);
                        this.setRingVol((int)this.vt.Vol1[pos]);
                        // Setting "on" makes later getVol item 6 reads use getVCoreOffset instead
                        // of the BIOS setting.
                        this.read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;

                case 7:
                    if (this.SystemInfor(7, 0) != "")
                    {
                        // Dividing by 100 undoes the ×100 applied when getVol item 7 reads this
                        // register.
                        this.pv3203.setVolReg(0x20, ((int)this.vt.Vol2[pos]) / 100);
                    }
                    break;

                case 8:
                    if (this.SystemInfor(8, 0) != "")
                    {
                        // For each SMBus item, code 0x80 is written as 0, which mirrors how getVol
                        // reads 0x80 as 0. The slave and port pairs are the same ones getVol
                        // reads.
                        Class_MSISMBService.ByteWrite(0x20, 2, (this.vt.Vol3ToSMBVal[pos] == 0x80) ? 0 : this.vt.Vol3ToSMBVal[pos]);
                    }
                    break;

                case 9:
                    if (this.SystemInfor(9, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x2a, 2, (this.vt.Vol4ToSMBVal[pos] == 0x80) ? 0 : this.vt.Vol4ToSMBVal[pos]);
                    }
                    break;

                case 10:
                    if (this.SystemInfor(10, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x26, 3, (this.vt.Vol5ToSMBVal[pos] == 0x80) ? 0 : this.vt.Vol5ToSMBVal[pos]);
                    }
                    break;

                // The DRAM voltage is not written in one jump. The current index is read first,
                // and the value is stepped toward pos.
                case 11:
                    if (this.SystemInfor(11, 0) != "")
                    {
                        int currentIndex = 0;
                        // This performs a fresh hardware read (bHWAction true), so the stepping
                        // starts from the live value and not from the cached m_Vol6.
                        this.getVol(11, ref currentIndex, true);
                        if (currentIndex < 0)
                            currentIndex = pos;
                        // Equal indexes go into the upward loop, which writes pos once and stops.
                        if (!(pos < currentIndex))
                        {
                            // This moves the DRAM voltage toward pos by at most five list entries
                            // per SMBus write. Vol6 entries are 1000 apart, so each write moves at
                            // most 5000. For example, going from index 20 to 32 writes 25, then
                            // 30, then 32. If the current reading matched no entry, currentIndex is -1,
                            // and pos is then written directly.
                            do
                            {
                                currentIndex = (pos > (currentIndex + 5)) ? (currentIndex + 5) : pos;
                                Class_MSISMBService.ByteWrite(0x26, 1, (this.vt.Vol6ToSMBVal[currentIndex] == 0x80) ? 0 : this.vt.Vol6ToSMBVal[currentIndex]);
                            }
                            while (pos != currentIndex);
                        }
                        else
                        {
                            // This mirrors the upward case. For example, going from index 32 to 20
                            // writes 27, then 22, then 20.
                            do
                            {
                                currentIndex = (pos < (currentIndex - 5)) ? (currentIndex - 5) : pos;
                                Class_MSISMBService.ByteWrite(0x26, 1, (this.vt.Vol6ToSMBVal[currentIndex] == 0x80) ? 0 : this.vt.Vol6ToSMBVal[currentIndex]);
                            }
                            while (pos != currentIndex);
                        }
                    }
                    break;

                // The GPIO output call runs before the SystemInfor check, so it happens even when
                // the item is unsupported.
                case 0x11:
                    {
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                        if (this.SystemInfor(0x11, 0) != "")
                        {
                            Class_MSISMBService.ByteWrite(40, 3, (this.vt.DDRRefToSMBVal[pos] == 0x80) ? 0 : this.vt.DDRRefToSMBVal[pos]);
                        }
                        break;
                    }
                case 0x12:
                    {
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                        if (this.SystemInfor(0x12, 0) != "")
                        {
                            // DDRRef2 holds code 0x80 for the centre, so the centre is written as
                            // 0. getVol items 0x12 and 0x13 read 0 back as 0x80.
                            Class_MSISMBService.ByteWrite(40, 1, (this.vt.DDRRef2ToSMBVal[pos] == 0x80) ? 0 : this.vt.DDRRef2ToSMBVal[pos]);
                        }
                        break;
                    }

                case 0x13:
                    {
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                        if (this.SystemInfor(0x13, 0) != "")
                        {
                            Class_MSISMBService.ByteWrite(40, 2, (this.vt.DDRRef2ToSMBVal[pos] == 0x80) ? 0 : this.vt.DDRRef2ToSMBVal[pos]);
                        }
                        break;
                    }

                case 20:
                    if (this.SystemInfor(20, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x2a, 1, (this.vt.DDRRef4ToSMBVal[pos] == 0x80) ? 0 : this.vt.DDRRef4ToSMBVal[pos]);
                    }
                    break;

                // Writing "on" makes later getVol item 0x15 reads use getGTOffset instead of the
                // BIOS setting.
                case 0x15:
                    if (this.SystemInfor(0x15, 0) != "")
                    {
                        this.setGTVol((int)this.vt.DDRRef5[pos]);
                        this.read_INI.IniWriteValue("VOL", "GPU", "on");
                    }
                    break;

                case 0x16:
                    if (this.SystemInfor(0x16, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x2a, 3, (this.vt.DDRRef6ToSMBVal[pos] == 0x80) ? 0 : this.vt.DDRRef6ToSMBVal[pos]);
                    }
                    break;

                case 0x17:
                    if (this.SystemInfor(0x17, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x26, 2, (this.vt.DDRRef7ToSMBVal[pos] == 0x80) ? 0 : this.vt.DDRRef7ToSMBVal[pos]);
                    }
                    break;

                case 0x18:
                    if (this.SystemInfor(0x18, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x20, 3, (this.vt.DDRRef8ToSMBVal[pos] == 0x80) ? 0 : this.vt.DDRRef8ToSMBVal[pos]);
                    }
                    break;

                case 0x19:
                    if (this.SystemInfor(0x19, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x2a, 3, (this.vt.DDRRef9ToSMBVal[pos] == 0x80) ? 0 : this.vt.DDRRef9ToSMBVal[pos]);
                    }
                    break;

                case 0x1a:
                    if (this.SystemInfor(0x1a, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x26, 1, (this.vt.DDRRef10ToSMBVal[pos] == 0x80) ? 0 : this.vt.DDRRef10ToSMBVal[pos]);
                    }
                    break;

                // The offset items pass the table entry (pos * 100) to setVolOffset, using the
                // index mapping 0, 2, 1, 3, 4, 5 from getVol.
                case 0x1b:
                    if (this.SystemInfor(0x1b, 0) != "")
                    {
                        this.setVolOffset(0, (int)this.vt.VolOffset1[pos]);
                    }
                    break;
                case 0x1c:
                    if (this.SystemInfor(0x1c, 0) != "")
                    {
                        this.setVolOffset(2, (int)this.vt.VolOffset2[pos]);
                    }
                    break;

                case 0x1d:
                    if (this.SystemInfor(0x1d, 0) != "")
                    {
                        this.setVolOffset(1, (int)this.vt.VolOffset3[pos]);
                    }
                    break;

                case 30:
                    if (this.SystemInfor(30, 0) != "")
                    {
                        this.setVolOffset(3, (int)this.vt.VolOffset4[pos]);
                    }
                    break;

                case 0x1f:
                    if (this.SystemInfor(0x1f, 0) != "")
                    {
                        this.setVolOffset(4, (int)this.vt.VolOffset5[pos]);
                    }
                    break;

                case 0x20:
                    if (this.SystemInfor(0x20, 0) != "")
                    {
                        this.setVolOffset(5, (int)this.vt.VolOffset6[pos]);
                    }
                    break;
            }
        }

        /// <summary>
        /// A non-empty string means the item is supported. The other methods compare against "" and
        /// never look at the label text. Keys not listed return "".
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            // Key 0x61 has a case but does not assign, so it returns this initial empty string.
            string str = "";
            switch (info)
            {
                case 100:
                    str = "Intel";
                    break;

                case 0x65:
                    str = this.sMB;
                    break;

                case 0x66:
                    str = "Intel";
                    break;

                case 0x67:
                    str = this.sMB;
                    break;

                case 0x68:
                    str = "Nuvoton";
                    break;

                case 0x69:
                    str = this.GetSuperIO();
                    break;

                // The ring item is unsupported while LockMailBox reports true. Each call checks
                // this again.
                case 3:
                    str = this.CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;

                case 4:
                    str = "CPU Ratio";
                    break;

                case 1:
                    str = "1";
                    break;

                case 2:
                    str = "1";
                    break;

                // Base clock, CPU core voltage, GT voltage and key 0x4d are enabled only when sMB
                // contains "Z3". Without it, the Vol1 and DDRRef5 tables stay empty.
                case 5:
                    str = this.sMB.Contains("Z3") ? "Base Clock (MHz)" : "";
                    break;

                case 0x24:
                    str = "1";
                    break;

                case 0x27:
                    str = "1";
                    break;

                case 6:
                    str = this.sMB.Contains("Z3") ? "CPU Core voltage" : "";
                    break;

                case 7:
                    str = "";
                    break;

                case 8:
                    str = "";
                    break;

                case 9:
                    str = "";
                    break;

                case 10:
                    str = "";
                    break;

                case 11:
                    str = "DRAM voltage";
                    break;

                case 0x10:
                    str = "DDR VREF";
                    break;

                case 0x11:
                    str = "";
                    break;

                case 0x12:
                    str = "";
                    break;

                case 0x13:
                    str = "";
                    break;

                case 20:
                    str = "";
                    break;

                case 0x15:
                    str = this.sMB.Contains("Z3") ? "GT voltage" : "";
                    break;

                case 0x16:
                    str = "";
                    break;

                case 0x17:
                    str = "PCH voltage";
                    break;

                case 0x18:
                    str = "";
                    break;

                case 0x19:
                    str = "";
                    break;

                case 0x1a:
                    str = "";
                    break;

                case 0x1b:
                case 0x1c:
                case 0x1d:
                case 30:
                case 0x1f:
                case 0x20:
                    str = "";
                    break;

                case 0x2a:
                    str = "";
                    break;

                case 0x2b:
                    str = "";
                    break;

                case 0x2c:
                    str = "";
                    break;

                case 0x2d:
                    str = "";
                    break;

                case 0x2e:
                    str = "";
                    break;

                case 0x2f:
                    str = "";
                    break;

                case 0x30:
                    str = "";
                    break;

                case 0x21:
                    str = "";
                    break;

                case 0x3b:
                    str = "CPU fan 1";
                    break;

                case 60:
                    str = "";
                    break;

                case 0x3d:
                    str = "SYS fan 1";
                    break;

                case 0x3e:
                    str = "";
                    break;

                case 0x3f:
                    str = "";
                    break;

                case 0x40:
                    str = "";
                    break;

                case 0x41:
                    str = "";
                    break;

                case 70:
                    str = "";
                    break;

                case 0x4c:
                    str = "1";
                    break;

                case 0x4d:
                    str = this.sMB.Contains("Z3") ? "1" : "";
                    break;

                case 0x4f:
                    str = "";
                    break;

                case 0x51:
                    str = "CPU";
                    break;

                case 0x5d:
                    str = "CPU socket";
                    break;

                case 0x52:
                    str = "System";
                    break;

                case 0x53:
                    str = "";
                    break;

                case 0x60:
                    str = "Realtek";
                    break;

                case 0x61:
                    break;

                case 0x63:
                    str = "Realtek";
                    break;

                case 0x6d:
                    str = "1";
                    break;

                case 0x6f:
                    // Only the top bit of the byte matters. For example, 0xC5 >> 7 is 1, which
                    // gives "1", and 0x45 gives "".
                    str = (Convert.ToByte(Class_PELRAVELCommService.get_NewBios()) >> 7) == 1 ? "1" : "";
                    break;

                case 0x6e:
                    int newFlag;
                    newFlag = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Only bit 6 is tested. For example, 0x65 & 0x40 is 0x40, and shifting right
                    // by 6 gives 1, so the result is "1".
                    str = ((newFlag & 0x40) >> 6) == 1 ? "1" : "";
                    break;
            }
            return str;
        }

        /// <summary>
        /// The method returns the display label for an item, or "" to hide it. Some keys differ
        /// from SystemInfor: items 4 and 5 are empty here, and 0x51 reads "CPU core".
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string str = "";
            switch (info)
            {
                case 3:
                    // FindResource throws if the key is not found. The cast needs the resource to
                    // be a string.
                    str = this.CPU.LockMailBox() ? "" : ((string)Application.Current.FindResource("m_Ringratio"));
                    break;

                case 6:
                    str = this.sMB.Contains("Z3") ? ((string)Application.Current.FindResource("m_CPUCore_V")) : "";
                    break;

                case 7:
                    str = "";
                    break;

                case 8:
                    str = "";
                    break;

                case 9:
                    str = "";
                    break;

                case 10:
                    str = "";
                    break;

                case 11:
                    str = (string)Application.Current.FindResource("m_DRAM_V");
                    break;

                case 0x10:
                    str = "DDR VREF";
                    break;

                case 0x11:
                    str = "";
                    break;

                case 0x12:
                    str = "";
                    break;

                case 0x13:
                    str = "";
                    break;

                case 20:
                    str = "";
                    break;

                case 0x15:
                    str = this.sMB.Contains("Z3") ? ((string)Application.Current.FindResource("m_GT_V")) : "";
                    break;

                case 0x16:
                    str = "";
                    break;

                case 0x17:
                    str = (string)Application.Current.FindResource("m_PCH_V");
                    break;

                case 0x18:
                    str = "";
                    break;

                case 0x19:
                    str = "";
                    break;

                case 0x1a:
                    str = "";
                    break;

                case 0x1b:
                    str = "";
                    break;

                case 0x1c:
                    str = "";
                    break;

                case 0x1d:
                    str = "";
                    break;

                case 30:
                    str = "";
                    break;

                case 0x1f:
                    str = "";
                    break;

                case 0x20:
                    str = "";
                    break;

                case 0x2a:
                    str = "";
                    break;

                case 0x2b:
                    str = "";
                    break;

                case 0x2c:
                    str = "";
                    break;

                case 0x2d:
                    str = "";
                    break;

                case 0x2e:
                    str = "";
                    break;

                case 0x2f:
                    str = "";
                    break;

                case 0x30:
                    str = "";
                    break;

                case 0x3b:
                    str = "CPU fan 1";
                    break;

                case 60:
                    str = "";
                    break;

                case 0x3d:
                    str = "SYS fan 1";
                    break;

                case 0x3e:
                    str = "";
                    break;

                case 0x3f:
                    str = "";
                    break;

                case 0x40:
                    str = "";
                    break;

                case 0x41:
                    str = "";
                    break;

                case 0x51:
                    str = "CPU core";
                    break;

                case 0x5d:
                    str = "CPU socket";
                    break;

                case 0x52:
                    str = ((string)Application.Current.FindResource("m_SYS"));
                    break;

                case 0x53:
                    str = "";
                    break;

                case 4:
                    str = "";
                    break;

                case 5:
                    str = "";
                    break;

                case 12:
                    str = "";
                    break;

                case 13:
                    str = "";
                    break;

                case 14:
                    str = "";
                    break;

                case 15:
                    str = "";
                    break;

                case 0x21:
                    str = "";
                    break;

                case 0x4b:
                    str = "";
                    break;

                case 0x22:
                    str = "";
                    break;

                case 0x23:
                    str = "";
                    break;

                case 0x24:
                    str = "";
                    break;

                case 0x25:
                    str = "";
                    break;

                case 0x26:
                    str = "";
                    break;

                case 0x27:
                    str = "";
                    break;

                case 40:
                    str = "";
                    break;

                case 0x29:
                    str = "";
                    break;

                case 0x31:
                    str = "";
                    break;

                case 50:
                    str = "";
                    break;

                case 0x33:
                    str = "";
                    break;

                case 0x34:
                    str = "";
                    break;

                case 0x35:
                    str = "";
                    break;

                case 0x36:
                    str = "";
                    break;

                case 0x37:
                    str = "";
                    break;

                case 0x38:
                    str = "";
                    break;

                case 0x39:
                    str = "";
                    break;

                case 0x3a:
                    str = "";
                    break;

                case 0x42:
                    str = "";
                    break;

                case 0x43:
                    str = "";
                    break;

                case 0x44:
                    str = "";
                    break;

                case 0x45:
                    str = "";
                    break;

                case 70:
                    str = "";
                    break;

                case 0x47:
                    str = "";
                    break;

                case 0x48:
                    str = "";
                    break;

                case 0x49:
                    str = "";
                    break;

                case 0x4a:
                    str = "";
                    break;

                case 0x4c:
                    str = "";
                    break;

                case 0x4d:
                    str = "";
                    break;

                case 0x4e:
                    str = "";
                    break;

                case 0x4f:
                    str = "";
                    break;

                case 80:
                    str = "";
                    break;
            }
            return str;
        }

        /// <summary>
        /// The SLV and PORT pairs match the literal arguments to ByteRead and ByteWrite; for
        /// example, VOL6 is 0x26 with port 1. Several members share a value, which C# allows, so
        /// ToString on such a value may name either member.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 210,
            HW_MONITOR2 = 0x5c,
            HW_MONITOR3 = 90,
            REFVOL1_PORT = 3,
            REFVOL1_SLV = 40,
            REFVOL10_PORT = 1,
            REFVOL10_SLV = 0x26,
            REFVOL2_PORT = 1,
            REFVOL2_SLV = 40,
            REFVOL3_PORT = 2,
            REFVOL3_SLV = 40,
            REFVOL4_PORT = 1,
            REFVOL4_SLV = 0x2a,
            REFVOL5_PORT = 1,
            REFVOL5_SLV = 0x80,
            REFVOL6_PORT = 3,
            REFVOL6_SLV = 0x2a,
            REFVOL7_PORT = 2,
            REFVOL7_SLV = 0x26,
            REFVOL8_PORT = 3,
            REFVOL8_SLV = 0x20,
            REFVOL9_PORT = 3,
            REFVOL9_SLV = 0x2a,
            VOL1_PORT = 0,
            VOL1_SLV = 0x80,
            VOL2_PORT = 1,
            VOL2_SLV = 0x20,
            VOL3_PORT = 2,
            VOL3_SLV = 0x20,
            VOL4_PORT = 2,
            VOL4_SLV = 0x2a,
            VOL5_PORT = 3,
            VOL5_SLV = 0x26,
            VOL6_PORT = 1,
            VOL6_SLV = 0x26
        }

        /// <summary>
        /// These numbers are the same limits used as literals in IsWarningLevel and
        /// getWarningLevel. Every lower bound is 0 except FSB_Lower.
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
            VolOffset6_Lower = 0
        }
    }
}
