/*
 * Describes one mainboard model to the rest of the program. It builds lookup lists that pair each
 * selectable voltage with the code written through ByteWrite, reads current settings back as
 * positions in those lists, writes chosen positions to the hardware, and reports labels and
 * warning limits. The constructor fills the lists through buildTable, and getVol, getVolDefault,
 * setVol, IsWarningLevel and getWarningLevel all trade positions into those same lists.
 * SystemInfor works as the on/off switch, because an item whose label is empty gets no table, no
 * hardware read and no value write. The m_Vol*, m_RefVol*, m_VolOffset* and m_HWVol* fields hold
 * the last hardware reading, so calls without bHWAction return the cached value, and the VOL
 * section of the cfg file carries flags from setVol to later getVol calls.
 */
namespace CommandCenter.MB.H370
{
    using CommandCenter;
    using CommandCenter.Class;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;

    /// <summary>
    /// MS-7B16_1 : H370
    /// </summary>
    internal class MS7B16_1 : Mainboard
    {
        /// <summary>
        /// read_INI has to exist before getVol or setVol runs, because the CPU core, GT and ring
        /// cases read or write it. The tables are built next, and the sensor and fan fields are set
        /// last.
        /// </summary>
        public MS7B16_1()
        {
            // The cfg file sits under strWindir. Its VOL section holds the Ring value that getVol
            // reads and the CPU and GPU flags that setVol writes.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");

            /// <summary>
            /// 建立Bios voltage and frequency threshold table.
            /// 使用 Parallel 類別的 For 將內容轉換至對應場景功能的查找表
            /// </summary>
            int iStartIndex = 0;
            // Parallel.For treats the upper bound as exclusive, so buildTable receives every
            // SYSTEMINFOR value from 0 up to one below DramVoltage_Offset. An item numbered at or
            // above that bound gets no table from this loop.
            int iEndIndex = (int)SYSTEMINFOR.DramVoltage_Offset;
            // Iterations may run on several threads at once and in no fixed order. The lists are
            // therefore filled concurrently, and the log lines can appear in any order.
            Parallel.For(iStartIndex, iEndIndex, (int i) =>
            {
                // Logs the enum name for each index. An integer with no matching SYSTEMINFOR
                // member is printed as the bare number.
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((Mainboard.SYSTEMINFOR)i).ToString()));
                this.buildTable(i);
            });

            // H370
            this.nSystemp3 = 0x93;
            this.nSystemp4 = 0x92;

            // The second and fourth system-fan groups each set the same five fields in the same
            // order: a value, its bank, a speed value and two defaults. The numbers are taken as
            // given.
            this.nSysFan2 = 0xCA;
            this.nSysFan2_Bank = 10;
            this.nSysFan2_Speed = 0x17;
            this.nDefaultSysFan_2 = 0x2D;
            this.nDefaultSysFanSpeed_2 = 0x44;
            this.nSysFan4 = 0xC6;
            this.nSysFan4_Bank = 8;
            this.nSysFan4_Speed = 0x13;
            this.nDefaultSysFan_4 = 0x1B;
            this.nDefaultSysFanSpeed_4 = 0x42;
        }

        /// <summary>
        /// 取得 Voltage 資訊與在對應查找表位置
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // getVol reports two results. pos1 receives the position of the current value in the
            // item's list, and the return value is num / 100000. For table items num is the table
            // entry, so 120000 returns 1.2. For hardware-monitor items num is the reading times
            // 100, so a reading of 1200 also returns 1.2.
            float num = 0f;
            byte smbCode = 0;

            // fileContent and bGetBIOS are passed by ref into the BIOS lookups. bGetBIOS tells
            // whether the named setting was found.
            List<string> fileContent = new List<string>();
            string param = "";
            bool bGetBIOS = false;

            // pos1 is reset before the switch. A call with bHWAction false, or for an item that
            // SystemInfor switches off, therefore reports position 0 and returns only the cached
            // field.
            pos1 = 0;

            switch (Vol)
            {
                // Ring ratio prefers the VOL/Ring key of the cfg file. Only when that key is blank
                // does it search the BIOS data for "Ring Ratio". A BIOS value that is missing or
                // fails to parse becomes -1, and IndexOf then turns it into position -1.
                case (int)SYSTEMINFOR.RingRatio:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RingRatio) != "")
                    {
                        param = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(param))
                        {
                            param = Class_MSIBIOSDataService.GetBIOS(ref fileContent, "Ring Ratio", ref bGetBIOS);
                            if (bGetBIOS)
                            {
                                try
                                {
                                    num = Class_LogMessage.StringToInt(param);
                                }
                                catch (Exception exception)
                                {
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
                            // Convert.ToInt16 throws FormatException on a non-numeric cfg value.
                            // This branch has no catch, so that exception leaves getVol.
                            num = Convert.ToInt16(param);
                        }

                        // pos1 becomes the index of num in RingRatio, or -1 when the value is not
                        // listed.
                        pos1 = this.vt.RingRatio.IndexOf(num);
                    }

                    // For this item the position itself is what gets returned, divided like the
                    // other items, so position 8 comes back as 0.00008. Callers that want the
                    // position read pos1.
                    num = (float) pos1;
                    break;

                case (int)SYSTEMINFOR.CPUCore:
                    // After setVol has written VOL/CPU = on, the BIOS lookup is skipped and the
                    // value comes from getVCoreOffset alone. Before that, the BIOS setting is
                    // tried with two lookups; the second uses a trailing space in the name and the
                    // Overclocking section.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPUCore) != "")
                    {
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            param = Class_MSIBIOSDataService.GetBIOS(ref fileContent, "CPU Core Voltage", ref bGetBIOS);

                            if (!bGetBIOS)
                            {
                                param = Class_MSIBIOSDataService.GetBIOSC(ref fileContent, "CPU Core Voltage ", "Overclocking", ref bGetBIOS, "", "", 1);
                            }

                            if (bGetBIOS)
                            {
                                try
                                {
                                    int offset = (int)Class_LogMessage.StringToInt(param);
                                    // A positive BIOS value is scaled by 100 into table units, so
                                    // 1250 becomes 125000. Zero, a negative value or a parse
                                    // failure falls back to getVCoreOffset.
                                    m_Vol1 = (offset > 0) ? (offset * 100) : this.getVCoreOffset();
                                }
                                catch (Exception exception)
                                {
                                    m_Vol1 = this.getVCoreOffset();
                                }
                            }
                            else
                            {
                                m_Vol1 = this.getVCoreOffset();
                            }
                        }
                        else
                        {
                            m_Vol1 = this.getVCoreOffset();
                        }
                        // Snaps the value to a Vol1 entry. The entries are ordered by
                        // GetVoltageDiscount against m_Vol1 and the first is taken; OrderBy is
                        // stable, so ties keep table order. First throws InvalidOperationException
                        // when Vol1 is empty.
                        pos1 = this.vt.Vol1.IndexOf((from p in this.vt.Vol1 orderby this.GetVoltageDiscount(m_Vol1, p) select p).First<long>());
                        if ((pos1 >= 0) && (pos1 < this.vt.Vol1.Count))
                        {
                            // m_Vol1 is replaced by the table entry, so the cached value and pos1
                            // describe the same entry.
                            m_Vol1 = this.vt.Vol1[pos1];
                        }
                    }
                    num = m_Vol1;
                    break;

                case (int)SYSTEMINFOR.SAVoltage:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SAVoltage) != "")
                    {
                        // SA voltage reads register 2 of device 0x26. A raw 0 is treated as 0x80,
                        // because Vol2ToSMBVal lists 0x80 (105000) and has no 0. A code that is
                        // not in the list gives pos1 -1, and the bounds check then leaves m_Vol2
                        // at its previous value.
                        smbCode = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 2));
                        if (smbCode == 0)
                        {
                            smbCode = 0x80;
                        }
                        pos1 = this.vt.Vol2ToSMBVal.IndexOf(smbCode);
                        if ((pos1 >= 0) && (pos1 < this.vt.Vol2.Count()))
                        {
                            m_Vol2 = this.vt.Vol2[pos1];
                        }
                    }
                    num = m_Vol2;
                    break;

                case (int)SYSTEMINFOR.IOVoltage:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.IOVoltage) != "")
                    {
                        // IO voltage reads register 3 of device 0x26 and folds 0x80 onto 0, the
                        // code Vol3ToSMBVal uses for 95000. Vol3ToSMBVal has no 0x80 entry.
                        smbCode = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 3));
                        if (smbCode == 0x80)
                        {
                            smbCode = 0;
                        }
                        pos1 = this.vt.Vol3ToSMBVal.IndexOf(smbCode);
                        if ((pos1 >= 0) && (pos1 < this.vt.Vol3.Count()))
                        {
                            m_Vol3 = this.vt.Vol3[pos1];
                        }
                    }
                    num = m_Vol3;
                    break;

                case (int)SYSTEMINFOR.PCHVoltage:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PCHVoltage) != "")
                    {
                        // PCH voltage reads register 2 of device 0x2a, with 0x80 folded onto 0,
                        // which Vol4ToSMBVal maps to 100000.
                        smbCode = Convert.ToByte(Class_MSISMBService.ByteRead(0x2a, 2));
                        if (smbCode == 0x80)
                        {
                            smbCode = 0;
                        }
                        pos1 = this.vt.Vol4ToSMBVal.IndexOf(smbCode);
                        if ((pos1 >= 0) && (pos1 < this.vt.Vol4.Count()))
                        {
                            m_Vol4 = this.vt.Vol4[pos1];
                        }
                    }
                    num = m_Vol4;
                    break;

                case (int)SYSTEMINFOR.VCORE_Max:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCORE_Max) != "")
                    {
                        // Reads register 3 of device 0x26 and looks the code up in Vol5ToSMBVal,
                        // where code 0 stands for 120000.
                        smbCode = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 3));
                        if (smbCode == 0x80)
                        {
                            smbCode = 0;
                        }
                        pos1 = this.vt.Vol5ToSMBVal.IndexOf(smbCode);
                        if ((pos1 >= 0) && (pos1 < this.vt.Vol5.Count()))
                        {
                            m_Vol5 = this.vt.Vol5[pos1];
                        }
                    }
                    num = m_Vol5;
                    break;

                case (int)SYSTEMINFOR.DramVoltage:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DramVoltage) != "")
                    {
                        // DRAM voltage reads register 1 of device 0x26. A raw 0 is read as 0x80,
                        // the code at position 60 of Vol6, which is 120000. setVol sends 0x80 as
                        // 0, so a position written there reads back as the same position.
                        smbCode = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 1));
                        if (smbCode == 0)
                        {
                            smbCode = 0x80;
                        }
                        pos1 = this.vt.Vol6ToSMBVal.IndexOf(smbCode);
                        if ((pos1 >= 0) && (pos1 < this.vt.Vol6.Count()))
                        {
                            m_Vol6 = this.vt.Vol6[pos1];
                        }
                    }
                    num = m_Vol6;
                    break;

                case (int)SYSTEMINFOR.DDRRef:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRRef) != "")
                    {
                        // DDRRef reads register 3 of device 40 (0x28). 0x80 is folded onto 0,
                        // which DDRRefToSMBVal maps to 250000.
                        smbCode = Convert.ToByte(Class_MSISMBService.ByteRead(40, 3));
                        if (smbCode == 0x80)
                        {
                            smbCode = 0;
                        }
                        pos1 = this.vt.DDRRefToSMBVal.IndexOf(smbCode);
                        if ((pos1 >= 0) && (pos1 < this.vt.DDRRef.Count()))
                        {
                            m_RefVol1 = this.vt.DDRRef[pos1];
                        }
                    }
                    num = m_RefVol1;
                    break;

                case (int)SYSTEMINFOR.DDRRef2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRRef2) != "")
                    {
                        // Reads register 1 of device 40. A raw 0 is read as 0x80, the code that
                        // buildRefVolTable2 gives to half the DRAM voltage.
                        smbCode = Convert.ToByte(Class_MSISMBService.ByteRead(40, 1));
                        if (smbCode == 0)
                        {
                            smbCode = 0x80;
                        }
                        pos1 = this.vt.DDRRef2ToSMBVal.IndexOf(smbCode);
                        if ((pos1 >= 0) && (pos1 < this.vt.DDRRef2.Count()))
                        {
                            m_RefVol2 = this.vt.DDRRef2[pos1];
                        }
                    }
                    num = m_RefVol2;
                    break;

                case (int)SYSTEMINFOR.DDRRef3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRRef3) != "")
                    {
                        // Reads register 2 of device 40, with the same 0-to-0x80 folding as the
                        // DDRRef2 case.
                        smbCode = Convert.ToByte(Class_MSISMBService.ByteRead(40, 2));
                        if (smbCode == 0)
                        {
                            smbCode = 0x80;
                        }
                        pos1 = this.vt.DDRRef2ToSMBVal.IndexOf(smbCode);
                        if ((pos1 >= 0) && (pos1 < this.vt.DDRRef2.Count()))
                        {
                            m_RefVol3 = this.vt.DDRRef2[pos1];
                        }
                    }
                    num = m_RefVol3;
                    break;

                case (int)SYSTEMINFOR.DDRRef4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRRef4) != "")
                    {
                        // Reads register 1 of device 0x2a. 0x80 folds to 0, which stands for
                        // 100000 in DDRRef4.
                        smbCode = Convert.ToByte(Class_MSISMBService.ByteRead(0x2a, 1));
                        if (smbCode == 0x80)
                        {
                            smbCode = 0;
                        }
                        pos1 = this.vt.DDRRef4ToSMBVal.IndexOf(smbCode);
                        if ((pos1 >= 0) && (pos1 < this.vt.DDRRef4.Count()))
                        {
                            m_RefVol4 = this.vt.DDRRef4[pos1];
                        }
                    }
                    num = m_RefVol4;
                    break;

                case (int)SYSTEMINFOR.DDRRef5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRRef5) != "")
                    {
                        // Mirrors the CPU core case for the GT value. Once setVol has written
                        // VOL/GPU = on, the BIOS lookup is skipped in favour of getGTOffset. A
                        // positive BIOS value is scaled by 100, and the result is snapped to a
                        // DDRRef5 entry through GetVoltageDiscount.
                        if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                        {
                            param = Class_MSIBIOSDataService.GetBIOS(ref fileContent, "CPU GT Voltage", ref bGetBIOS);

                            if (!bGetBIOS)
                            {
                                param = Class_MSIBIOSDataService.GetBIOSC(ref fileContent, "CPU GT Voltage ", "Overclocking", ref bGetBIOS, "false", "", 1);
                            }

                            if (bGetBIOS)
                            {
                                try
                                {
                                    int offset = (int)Class_LogMessage.StringToInt(param);
                                    m_RefVol5 = (offset > 0) ? (offset * 100) : this.getGTOffset();
                                }
                                catch (Exception exception)
                                {
                                    m_RefVol5 = this.getGTOffset();
                                }
                            }
                            else
                            {
                                m_RefVol5 = this.getGTOffset();
                            }
                        }
                        else
                        {
                            m_RefVol5 = this.getGTOffset();
                        }
                        pos1 = this.vt.DDRRef5.IndexOf((from p in this.vt.DDRRef5 orderby this.GetVoltageDiscount(m_RefVol5, p) select p).First<long>());
                        if ((pos1 >= 0) && (pos1 < this.vt.DDRRef5.Count))
                        {
                            m_RefVol5 = this.vt.DDRRef5[pos1];
                        }
                    }
                    num = m_RefVol5;
                    break;

                case (int)SYSTEMINFOR.DDRRef6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRRef6) != "")
                    {
                        // Reads register 3 of device 0x2a. 0x80 folds to 0, which DDRRef6 maps to
                        // 100000.
                        smbCode = Convert.ToByte(Class_MSISMBService.ByteRead(0x2a, 3));
                        if (smbCode == 0x80)
                        {
                            smbCode = 0;
                        }
                        pos1 = this.vt.DDRRef6ToSMBVal.IndexOf(smbCode);
                        if ((pos1 >= 0) && (pos1 < this.vt.DDRRef6.Count()))
                        {
                            m_RefVol6 = this.vt.DDRRef6[pos1];
                        }
                    }
                    num = m_RefVol6;
                    break;

                case (int)SYSTEMINFOR.DDRRef7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRRef7) != "")
                    {
                        // Reads register 2 of device 0x26. A raw 0 becomes 0x80, which DDRRef7
                        // maps to 105000.
                        smbCode = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 2));
                        if (smbCode == 0)
                        {
                            smbCode = 0x80;
                        }
                        pos1 = this.vt.DDRRef7ToSMBVal.IndexOf(smbCode);
                        if ((pos1 >= 0) && (pos1 < this.vt.DDRRef7.Count()))
                        {
                            m_RefVol7 = this.vt.DDRRef7[pos1];
                        }
                    }
                    num = m_RefVol7;
                    break;

                case (int)SYSTEMINFOR.DDRRef8:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRRef8) != "")
                    {
                        // Reads register 3 of device 0x20. 0x80 folds to 0, which DDRRef8 maps to
                        // 105000.
                        smbCode = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 3));
                        if (smbCode == 0x80)
                        {
                            smbCode = 0;
                        }
                        pos1 = this.vt.DDRRef8ToSMBVal.IndexOf(smbCode);
                        if ((pos1 >= 0) && (pos1 < this.vt.DDRRef8.Count()))
                        {
                            m_RefVol8 = this.vt.DDRRef8[pos1];
                        }
                    }
                    num = m_RefVol8;
                    break;

                case (int)SYSTEMINFOR.DDRRef9:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRRef9) != "")
                    {
                        // Reads register 3 of device 0x2a. 0x80 folds to 0, which DDRRef9 maps to
                        // 95000.
                        smbCode = Convert.ToByte(Class_MSISMBService.ByteRead(0x2a, 3));
                        if (smbCode == 0x80)
                        {
                            smbCode = 0;
                        }
                        pos1 = this.vt.DDRRef9ToSMBVal.IndexOf(smbCode);
                        if ((pos1 >= 0) && (pos1 < this.vt.DDRRef9.Count()))
                        {
                            m_RefVol9 = this.vt.DDRRef9[pos1];
                        }
                    }
                    num = m_RefVol9;
                    break;

                case (int)SYSTEMINFOR.DDRRef10:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRRef10) != "")
                    {
                        // Reads register 1 of device 0x26. 0x80 folds to 0, which DDRRef10 maps to
                        // 330000.
                        smbCode = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 1));
                        if (smbCode == 0x80)
                        {
                            smbCode = 0;
                        }
                        pos1 = this.vt.DDRRef10ToSMBVal.IndexOf(smbCode);
                        if ((pos1 >= 0) && (pos1 < this.vt.DDRRef10.Count()))
                        {
                            m_RefVol10 = this.vt.DDRRef10[pos1];
                        }
                    }
                    num = m_RefVol10;
                    break;

                // Each offset item takes its value from getVolOffset with a channel number: 0 for
                // VolOffset, 2 for SA, 1 for IO, 3 for PCH, 4 for VCORE_Max and 5 for DRAM. setVol
                // passes the same numbers to setVolOffset. Every offset table holds i * 100 at
                // index i, so 1500 lands at position 15, and a value that is not a multiple of 100
                // gives -1.
                case (int)SYSTEMINFOR.VolOffset:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset) != "")
                    {
                        this.m_VolOffset1 = this.getVolOffset(0);
                        pos1 = this.vt.VolOffset1.IndexOf((int)this.m_VolOffset1);
                    }
                    num = this.m_VolOffset1;
                    break;

                case (int)SYSTEMINFOR.SAVoltage_Offset:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SAVoltage_Offset) != "")
                    {
                        this.m_VolOffset2 = this.getVolOffset(2);
                        pos1 = this.vt.VolOffset2.IndexOf((int)this.m_VolOffset2);
                    }
                    num = this.m_VolOffset2;
                    break;

                case (int)SYSTEMINFOR.IOVoltage_Offset:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.IOVoltage_Offset) != "")
                    {
                        this.m_VolOffset3 = this.getVolOffset(1);
                        pos1 = this.vt.VolOffset3.IndexOf((int)this.m_VolOffset3);
                    }
                    num = this.m_VolOffset3;
                    break;

                case (int)SYSTEMINFOR.PCHVoltage_Offset:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PCHVoltage_Offset) != "")
                    {
                        this.m_VolOffset4 = this.getVolOffset(3);
                        pos1 = this.vt.VolOffset4.IndexOf((int)this.m_VolOffset4);
                    }
                    num = this.m_VolOffset4;
                    break;

                case (int)SYSTEMINFOR.VCORE_Max_Offset:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCORE_Max_Offset) != "")
                    {
                        this.m_VolOffset5 = this.getVolOffset(4);
                        pos1 = this.vt.VolOffset5.IndexOf((int)this.m_VolOffset5);
                    }
                    num = this.m_VolOffset5;
                    break;

                case (int)SYSTEMINFOR.DramVoltage_Offset:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DramVoltage_Offset) != "")
                    {
                        this.m_VolOffset6 = this.getVolOffset(5);
                        pos1 = this.vt.VolOffset6.IndexOf((int)this.m_VolOffset6);
                    }
                    num = this.m_VolOffset6;
                    break;

                // Hardware-monitor items keep the raw reading in an m_HWVol* field and return it
                // times 100 before the common division. Overall the method returns reading / 1000.
                case (int)SYSTEMINFOR.Vnn_Hardware_Value:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vnn_Hardware_Value) != "")
                    {
                        this.m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8b);
                    }
                    num = this.m_HWVol1 * 100f;
                    break;

                case (int)SYSTEMINFOR.DDR_Power_Hardware_Value:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_Power_Hardware_Value) != "")
                    {
                        // Reads until a positive value arrives, at most seven times. The read
                        // comes before the count check, and the loop breaks after the read made
                        // with count 6. If every read is zero or negative, the last reading is
                        // kept.
                        int count = 0;
                        do
                        {
                            // The reading is doubled before it is cached, so this item reports
                            // twice the raw value.
                            this.m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8d) * 2f;
                            if (count > 5)
                            {
                                break;
                            }
                            count++;
                        }
                        while (this.m_HWVol2 <= 0f);
                    }
                    num = this.m_HWVol2 * 100f;
                    break;

                case (int)SYSTEMINFOR.VCore_Hardware_Value:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCore_Hardware_Value) != "")
                    {
                        int count = 0;
                        do
                        {
                            // Uses hw_GetMCUVINTemp with input 0 instead of hw_GetnVolt, under the
                            // same limit of seven reads.
                            this.m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetMCUVINTemp(0);
                            if (count > 5)
                            {
                                break;
                            }
                            count++;
                        }
                        while (this.m_HWVol3 <= 0f);
                    }
                    num = this.m_HWVol3 * 100f;
                    break;

                case (int)SYSTEMINFOR.VMCH_Hardware_Value:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VMCH_Hardware_Value) != "")
                    {
                        int count = 0;
                        do
                        {
                            // Uses hw_GetMCUVINTemp with input 1, under the same limit of seven
                            // reads.
                            this.m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetMCUVINTemp(1);
                            if (count > 5)
                            {
                                break;
                            }
                            count++;
                        }
                        while (this.m_HWVol4 <= 0f);
                    }
                    num = this.m_HWVol4 * 100f;
                    break;

                case (int)SYSTEMINFOR.V18_Std_Hardware_Value:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.V18_Std_Hardware_Value) != "")
                    {
                        int count = 0;
                        do
                        {
                            // Reads hw_GetnVolt with input 0x8c, retrying on a non-positive value
                            // like the cases above.
                            this.m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8c);
                            if (count > 5)
                            {
                                break;
                            }
                            count++;
                        }
                        while (this.m_HWVol5 <= 0f);
                    }
                    num = this.m_HWVol5 * 100f;
                    break;

                case (int)SYSTEMINFOR.V11:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.V11) != "")
                    {
                        int count = 0;
                        do
                        {
                            this.m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (count > 5)
                            {
                                break;
                            }
                            count++;
                        }
                        while (this.m_HWVol6 <= 0f);
                    }
                    num = this.m_HWVol6 * 100f;
                    break;

                case (int)SYSTEMINFOR.Vcc3p3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vcc3p3) != "")
                    {
                        int count = 0;
                        do
                        {
                            this.m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (count > 5)
                            {
                                break;
                            }
                            count++;
                        }
                        while (this.m_HWVol7 <= 0f);
                    }
                    num = this.m_HWVol7 * 100f;
                    break;
            }
            // Common exit for every case: num is in table units, so 60000 becomes 0.6. A Vol with
            // no case falls through with num at 0 and returns 0.
            float vCore = num / 100000f;
            return vCore;
        }

        /// <summary>
        /// 取得主板系統預設 Voltage 與 Frequency 資訊
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            // Returns a position, not a value. -1.0 remains for an item with no case, and IndexOf
            // also gives -1 when the default is not in the list. The result indexes the same lists
            // that setVol and IsWarningLevel use.
            double vol = -1.0;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RingRatio:
                    // Ring ratio defaults to position 0.
                    vol = 0.0;
                    break;

                case (int)SYSTEMINFOR.CPURatio:
                    int coreNonTurboMaxRatio = 0;
                    int minRatio = 0;
                    // getCPUMaxMinNonTurboRatio fills both refs, but only the non-turbo maximum is
                    // used. It is looked up as a float in Multiplier.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref coreNonTurboMaxRatio, ref minRatio);
                    vol = (double)this.vt.Multiplier.IndexOf((float)coreNonTurboMaxRatio);
                    break;

                case (int)SYSTEMINFOR.GTRatio:
                    // GT ratio is gated on the GPURatio label, which SystemInfor sets to "1". The
                    // ratio is read from a fixed memory address and looked up in GPURatio, and the
                    // result stays -1 when it is not found.
                    if (SystemInfor((int)SYSTEMINFOR.GPURatio) != "")
                    {
                        int ratio = 0;
                        ratio = Class_PELRAVELCommService.readMemory(0xfef032d8);
                        vol = Convert.ToDouble(this.vt.GPURatio.IndexOf(ratio));
                    }
                    break;

                case (int)SYSTEMINFOR.CPUCore:
                    // buildVolTable1 puts -1 at Vol1[0], so this case picks -1 and returns
                    // position 0. 120000 is used only when the first entry is not negative.
                    // Vol1[0] throws ArgumentOutOfRangeException when the list is empty.
                    long vCoreValue = 120000;
                    if (this.vt.Vol1[0] < 0L) vCoreValue = -1;
                    vol = this.vt.Vol1.IndexOf(vCoreValue);
                    break;

                case (int)SYSTEMINFOR.SAVoltage:
                    // The default code is looked up in the code list, not the value list. 0x80
                    // sits at position 45 of Vol2ToSMBVal, which is 105000 in Vol2.
                    vol = (double)this.vt.Vol2ToSMBVal.IndexOf(0x80);
                    break;

                case (int)SYSTEMINFOR.IOVoltage:
                    // Code 0 sits at position 35 of Vol3ToSMBVal, which is 95000.
                    vol = (double)this.vt.Vol3ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.PCHVoltage:
                    // Code 0 sits at position 40 of Vol4ToSMBVal, which is 100000.
                    vol = (double)this.vt.Vol4ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.VCORE_Max:
                    // Code 0 sits at position 60 of Vol5ToSMBVal, which is 120000.
                    vol = (double)this.vt.Vol5ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.DramVoltage:
                    // Looks up the value directly. 120000 is at position 60 and 130000 at position
                    // 70 of Vol6, and bNewCPU decides which one is used.
                    vol = (double)this.vt.Vol6.IndexOf((MOTHERBOARD_VARIABLE.bNewCPU == true) ? 130000 : 120000);
                    break;

                case (int)SYSTEMINFOR.DDRRef:
                    // Code 0 sits at position 126 of DDRRefToSMBVal, which is 250000.
                    vol = (double)this.vt.DDRRefToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.DDRRef2:
                case (int)SYSTEMINFOR.DDRRef3:
                    // Code 0x80 follows the 96 lower entries when the DRAM reading was 120000,
                    // giving position 96 (60000). Its position moves whenever buildRefVolTable2
                    // rebuilds the list.
                    vol = (double)this.vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;

                case (int)SYSTEMINFOR.DDRRef4:
                    // Code 0 sits at position 40 of DDRRef4ToSMBVal, which is 100000.
                    vol = (double)this.vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.DDRRef5:
                    // Same pattern as the CPU core case: DDRRef5 starts with -1, so the default is
                    // position 0.
                    long gtVol = 100000;
                    if (this.vt.DDRRef5[0] < 0L) gtVol = -1;
                    vol = (double)this.vt.DDRRef5.IndexOf(gtVol);
                    break;

                case (int)SYSTEMINFOR.DDRRef6:
                    // Code 0 sits at position 40 of DDRRef6ToSMBVal, which is 100000.
                    vol = (double)this.vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.DDRRef7:
                    // Code 0x80 sits at position 45 of DDRRef7ToSMBVal, which is 105000.
                    vol = (double)this.vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;

                case (int)SYSTEMINFOR.DDRRef8:
                    // Code 0 sits at position 45 of DDRRef8ToSMBVal, after the 45 codes from 0xad
                    // down to 0x81, which is 105000.
                    vol = (double)this.vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.DDRRef9:
                    // Code 0 sits at position 35 of DDRRef9ToSMBVal, which is 95000.
                    vol = (double)this.vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.DDRRef10:
                    // Code 0 sits at position 10 of DDRRef10ToSMBVal, which is 330000.
                    vol = (double)this.vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.VolOffset:
                case (int)SYSTEMINFOR.SAVoltage_Offset:
                case (int)SYSTEMINFOR.IOVoltage_Offset:
                case (int)SYSTEMINFOR.PCHVoltage_Offset:
                case (int)SYSTEMINFOR.VCORE_Max_Offset:
                case (int)SYSTEMINFOR.DramVoltage_Offset:
                    // All six offset items share one lookup. 0 is the first entry of VolOffset2,
                    // and every offset table is built with the same layout, so each gets position
                    // 0.
                    vol = (double)this.vt.VolOffset2.IndexOf(0L);
                    break;
            }
            return vol;
        }

        /// <summary>
        /// 檢查系統狀態是否達到 warning level
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            // pos must be a valid index into the item's list, or the List indexer throws
            // ArgumentOutOfRangeException. Items without a case, DDRRef9 and DDRRef10 included,
            // return false.
            bool isWarning = false;

            switch (Vtype)
            {
                case (int)Mainboard.SYSTEMINFOR.BusClock:
                    // Bus clock warns outside the 97 to 103 band. 96.5 and 103.5 warn, while 97
                    // and 103 do not.
                    if ((this.vt.FSB[pos] > 103f) || (this.vt.FSB[pos] < 97f))
                        isWarning = true;
                    break;

                case (int)Mainboard.SYSTEMINFOR.CPUCore:
                    // Voltage items warn from the limit upward, so 136000 warns and 135500 does
                    // not. The limits repeat the VOLTAGE_THRESHOLD numbers as literals, so editing
                    // the enum does not change them here.
                    if (this.vt.Vol1[pos] >= 136000L) isWarning = true;
                    break;

                case (int)Mainboard.SYSTEMINFOR.SAVoltage:
                    if (this.vt.Vol2[pos] >= 121000L) isWarning = true;
                    break;

                case (int)Mainboard.SYSTEMINFOR.IOVoltage:
                    if (this.vt.Vol3[pos] >= 116000L) isWarning = true;
                    break;

                case (int)Mainboard.SYSTEMINFOR.PCHVoltage:
                    if (this.vt.Vol4[pos] >= 131000L) isWarning = true;
                    break;

                case (int)Mainboard.SYSTEMINFOR.VCORE_Max:
                    if (this.vt.Vol5[pos] >= 131000L) isWarning = true;
                    break;

                case (int)Mainboard.SYSTEMINFOR.DramVoltage:
                    if (this.vt.Vol6[pos] >= 146000L) isWarning = true;
                    break;

                case (int)Mainboard.SYSTEMINFOR.DDRRef:
                    if (this.vt.DDRRef[pos] >= 281000L) isWarning = true;
                    break;

                case (int)Mainboard.SYSTEMINFOR.DDRRef2:
                case (int)Mainboard.SYSTEMINFOR.DDRRef3:
                    // DDRRef2 and DDRRef3 are both checked against the DDRRef2 list with the 81000
                    // limit.
                    if (this.vt.DDRRef2[pos] >= 81000L) isWarning = true;
                    break;

                case (int)Mainboard.SYSTEMINFOR.DDRRef4:
                    if (this.vt.DDRRef4[pos] >= 131000L) isWarning = true;
                    break;

                case (int)Mainboard.SYSTEMINFOR.DDRRef5:
                    if (this.vt.DDRRef5[pos] >= 136000L) isWarning = true;
                    break;

                case (int)Mainboard.SYSTEMINFOR.DDRRef6:
                    if (this.vt.DDRRef6[pos] >= 131000L) isWarning = true;
                    break;

                case (int)Mainboard.SYSTEMINFOR.DDRRef7:
                    if (this.vt.DDRRef7[pos] >= 121000L) isWarning = true;
                    break;

                case (int)Mainboard.SYSTEMINFOR.DDRRef8:
                    if (this.vt.DDRRef8[pos] >= 131000L) isWarning = true;
                    break;

                case (int)Mainboard.SYSTEMINFOR.VolOffset:
                case (int)Mainboard.SYSTEMINFOR.SAVoltage_Offset:
                    // 0x1388 is 5000, 0x2710 is 10000 and 0x4e20 is 20000. With entries of i *
                    // 100, the first warning positions are 50, 100 and 200.
                    if (this.vt.VolOffset2[pos] >= 0x1388L) isWarning = true;
                    break;

                case (int)Mainboard.SYSTEMINFOR.IOVoltage_Offset:
                    if (this.vt.VolOffset3[pos] >= 0x2710L) isWarning = true;
                    break;

                case (int)Mainboard.SYSTEMINFOR.PCHVoltage_Offset:
                case (int)Mainboard.SYSTEMINFOR.VCORE_Max_Offset:
                case (int)Mainboard.SYSTEMINFOR.DramVoltage_Offset:
                    if (this.vt.VolOffset4[pos] >= 0x4e20L) isWarning = true;
                    break;
            }
            return isWarning;
        }

        /// <summary>
        /// Reports the usable position range through the refs. minIndex is 0 for every voltage
        /// item, and maxIndex is the position of the entry picked for the warning limit. Items
        /// without a case leave both refs untouched.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string str;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.BusClock:
                    // Bus clock bounds are the positions of 97 and 103 in FSB when present.
                    // Otherwise they fall back to the first and last positions.
                    minIndex = (this.vt.FSB.IndexOf(97f) > -1) ? this.vt.FSB.IndexOf(97f) : 0;
                    maxIndex = (this.vt.FSB.IndexOf(103f) > -1) ? this.vt.FSB.IndexOf(103f) : (this.vt.FSB.Count - 1);
                    break;

                case (int)SYSTEMINFOR.CPUCore:
                    str = (from p in this.vt.Vol1 orderby this.GetVoltageDiscount(136000L, p) select p).First<long>().ToString();
                    int vol1Limit = (int)Convert.ToDouble(str);
                    // The entry came from Vol1, so IndexOf finds it. First throws on an empty list
                    // before this line runs.
                    maxIndex = (this.vt.Vol1.IndexOf(vol1Limit) > -1) ? this.vt.Vol1.IndexOf(vol1Limit) : 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.SAVoltage:
                    // SA keeps the long. The other cases cast to int, which holds every table
                    // value here exactly.
                    long val = (from p in this.vt.Vol2 orderby this.GetVoltageDiscount(121000L, p) select p).First<long>();
                    
                    if(this.vt.Vol2.IndexOf(val) > -1)
                        maxIndex = this.vt.Vol2.IndexOf(val);
                    else
                        maxIndex = 0;
                    
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.IOVoltage:
                    int vol3Limit = (int)((from p in this.vt.Vol3 orderby this.GetVoltageDiscount(116000L, p) select p).First<long>());

                    if(this.vt.Vol3.IndexOf(vol3Limit) > -1)
                        maxIndex = this.vt.Vol3.IndexOf(vol3Limit);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.PCHVoltage:
                    int vol4Limit = (int)((from p in this.vt.Vol4 orderby this.GetVoltageDiscount(131000L, p) select p).First<long>());

                    if(this.vt.Vol4.IndexOf(vol4Limit) > -1)
                        maxIndex = this.vt.Vol4.IndexOf(vol4Limit);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.VCORE_Max:
                    int vol5Limit = (int)((from p in this.vt.Vol5 orderby this.GetVoltageDiscount(131000L, p) select p).First<long>());

                    if(this.vt.Vol5.IndexOf(vol5Limit) > -1)
                        maxIndex = this.vt.Vol5.IndexOf(vol5Limit);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DramVoltage:
                    int vol6Limit = (int)((from p in this.vt.Vol6 orderby this.GetVoltageDiscount(146000L, p) select p).First<long>());

                    if(this.vt.Vol6.IndexOf(vol6Limit) > -1)
                        maxIndex = this.vt.Vol6.IndexOf(vol6Limit);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DDRRef:
                    int ddrRefLimit = (int)((from p in this.vt.DDRRef orderby this.GetVoltageDiscount(281000L, p) select p).First<long>());

                    if(this.vt.DDRRef.IndexOf(ddrRefLimit) > -1)
                        maxIndex = this.vt.DDRRef.IndexOf(ddrRefLimit);
                    else
                        maxIndex = 0;
                    
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DDRRef2:
                case (int)SYSTEMINFOR.DDRRef3:
                    int ddrRef2Limit = (int)((from p in this.vt.DDRRef2 orderby this.GetVoltageDiscount(81000L, p) select p).First<long>());

                    if(this.vt.DDRRef2.IndexOf(ddrRef2Limit) > -1)
                        maxIndex = this.vt.DDRRef2.IndexOf(ddrRef2Limit);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DDRRef4:
                    int ddrRef4Limit = (int)((from p in this.vt.DDRRef4 orderby this.GetVoltageDiscount(131000L, p) select p).First<long>());

                    if(this.vt.DDRRef4.IndexOf(ddrRef4Limit) > -1)
                        maxIndex = this.vt.DDRRef4.IndexOf(ddrRef4Limit);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DDRRef5:
                    int ddrRef5Limit = (int)((from p in this.vt.DDRRef5 orderby this.GetVoltageDiscount(136000L, p) select p).First<long>());
                    
                    if(this.vt.DDRRef5.IndexOf(ddrRef5Limit) > -1)
                        maxIndex = this.vt.DDRRef5.IndexOf(ddrRef5Limit);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DDRRef6:
                    int ddrRef6Limit = (int)((from p in this.vt.DDRRef6 orderby this.GetVoltageDiscount(131000L, p) select p).First<long>());
                    
                    if(this.vt.DDRRef6.IndexOf(ddrRef6Limit) > -1)
                        maxIndex = this.vt.DDRRef6.IndexOf(ddrRef6Limit);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DDRRef7:
                    int ddrRef7Limit = (int)((from p in this.vt.DDRRef7 orderby this.GetVoltageDiscount(121000L, p) select p).First<long>());
                    
                    if(this.vt.DDRRef7.IndexOf(ddrRef7Limit) > -1)
                        maxIndex = this.vt.DDRRef7.IndexOf(ddrRef7Limit);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DDRRef8:
                    int ddrRef8Limit = (int)((from p in this.vt.DDRRef8 orderby this.GetVoltageDiscount(131000L, p) select p).First<long>());
                    
                    if(this.vt.DDRRef8.IndexOf(ddrRef8Limit) > -1)
                        maxIndex = this.vt.DDRRef8.IndexOf(ddrRef8Limit);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.VolOffset:
                case (int)SYSTEMINFOR.SAVoltage_Offset:
                    // Offset items fall back to the last position instead of 0 when the entry is
                    // not found. A limit of 0x1388 (5000) gives position 50 in VolOffset1.
                    int volOffset1Limit = (int)((from p in this.vt.VolOffset1 orderby this.GetVoltageDiscount(0x1388L, p) select p).First<long>());

                    if(this.vt.VolOffset1.IndexOf(volOffset1Limit) > -1)
                        maxIndex = this.vt.VolOffset1.IndexOf(volOffset1Limit);
                    else
                        maxIndex = this.vt.VolOffset1.Count - 1;
                    
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.IOVoltage_Offset:
                    // 0x2710 (10000) gives position 100 in VolOffset3.
                    int volOffset3Limit = (int)((from p in this.vt.VolOffset3 orderby this.GetVoltageDiscount(0x2710L, p) select p).First<long>());
                    
                    if( this.vt.VolOffset3.IndexOf(volOffset3Limit) > -1)
                        maxIndex = this.vt.VolOffset3.IndexOf(volOffset3Limit);

                    else
                        maxIndex = this.vt.VolOffset3.Count - 1;
                    
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.PCHVoltage_Offset:
                case (int)SYSTEMINFOR.VCORE_Max_Offset:
                case (int)SYSTEMINFOR.DramVoltage_Offset:
                    // 0x4e20 (20000) gives position 200 in VolOffset4.
                    int volOffset4Limit = (int)((from p in this.vt.VolOffset4 orderby this.GetVoltageDiscount(0x4e20L, p) select p).First<long>());

                    if(this.vt.VolOffset4.IndexOf(volOffset4Limit) > -1)
                        maxIndex = this.vt.VolOffset4.IndexOf(volOffset4Limit);
                    else
                        maxIndex = this.vt.VolOffset4.Count - 1;
                    
                    minIndex = 0;
                    break;
            }
        }

        private void buildVolTable1()
        {
            // Vol1 is -1 followed by 60000 to 152000 in steps of 500, 186 entries in all. The loop
            // ends only when entry equals end exactly, so end - start must stay a multiple of 500
            // or it never stops.
            long start = 60000L;
            long end = 152000L;
            long entry = 0L;
            int stepIndex = 0;
            // The leading -1 is what getVolDefault tests through Vol1[0] < 0, and it makes
            // position 0 the default for CPU core.
            this.vt.Vol1.Add(-1L);
            do
            {
                entry = start + (500L * stepIndex);
                this.vt.Vol1.Add(entry);
                stepIndex++;
            }
            while (entry != end);
        }

        /// <summary>
        /// Fills Vol2 and Vol2ToSMBVal in step, so a position means the same entry in both. Codes
        /// 45 down to 1 give 60000 to 104000, then codes 0x80 to 0xdf give 105000 to 200000, 1000
        /// per code, 141 entries in all.
        /// </summary>
        private void buildVolTable2()
        {
            int num = 0x2d;
            while (num >= 1L)
            {
                this.vt.Vol2ToSMBVal.Add(num);
                // Multiplying before dividing keeps the integer division exact: for code 44, (44 -
                // 45) * 44000 / -44 = 1000, so the entry is 61000. The negative divisor makes the
                // term positive, and Math.Abs keeps it non-negative.
                this.vt.Vol2.Add(0xea60L + Math.Abs((long)(((num - 0x2d) * 44000L) / -44L)));
                num--;
            }
            for (num = 0x80; num <= 0xdf; num++)
            {
                this.vt.Vol2ToSMBVal.Add(num);
                // Code 0x80 maps to 0x19a28 (105000). Code 0xdf is 95 codes higher and maps to
                // 200000.
                this.vt.Vol2.Add(0x19a28L + Math.Abs((long)(((num - 0x80) * 95000L) / 0x5fL)));
            }
        }

        /// <summary>
        /// Codes 0xa3 down to 0x81 give 60000 to 94000 (35 entries). Codes 0 to 0x69 then give
        /// 95000 to 200000, since 0x19a28 / 0x69 is 1000 per code (106 entries). That makes 141 in
        /// all.
        /// </summary>
        private void buildVolTable3()
        {
            int num = 0xa3;
            while (num >= 0x81)
            {
                this.vt.Vol3ToSMBVal.Add(num);
                this.vt.Vol3.Add(0xea60L + Math.Abs((long)(((num - 0xa3) * 34000L) / -34L)));
                num--;
            }
            for (num = 0; num <= 0x69; num++)
            {
                this.vt.Vol3ToSMBVal.Add(num);
                this.vt.Vol3.Add(95000L + Math.Abs((long)((num * 0x19a28L) / 0x69L)));
            }
        }

        /// <summary>
        /// Codes 0xa8 down to 0x81 give 60000 to 99000 (40 entries). Codes 0 to 100 then give
        /// 100000 to 200000, 141 entries in all.
        /// </summary>
        private void buildVolTable4()
        {
            int num = 0xa8;
            while (num >= 0x81)
            {
                this.vt.Vol4ToSMBVal.Add(num);
                this.vt.Vol4.Add(0xea60L + Math.Abs((long)(((num - 0xa8) * 39000L) / -39L)));
                num--;
            }
            for (num = 0; num <= 100; num++)
            {
                this.vt.Vol4ToSMBVal.Add(num);
                this.vt.Vol4.Add(0x186a0L + Math.Abs((long)((num * 0x186a0L) / 100L)));
            }
        }

        /// <summary>
        /// Codes 0xbc down to 0x81 give 60000 to 119000 (60 entries). Codes 0 to 30 then give
        /// 120000 to 150000, since 0x7530 / 30 is 1000 per code. That makes 91 in all.
        /// </summary>
        private void buildVolTable5()
        {
            int num = 0xbc;
            while (num >= 0x81)
            {
                this.vt.Vol5ToSMBVal.Add(num);
                this.vt.Vol5.Add(0xea60L + Math.Abs((long)(((num - 0xbc) * 59000L) / -59L)));
                num--;
            }
            for (num = 0; num <= 30; num++)
            {
                this.vt.Vol5ToSMBVal.Add(num);
                this.vt.Vol5.Add(0x1d4c0L + Math.Abs((long)((num * 0x7530L) / 30L)));
            }
        }

        /// <summary>
        /// Codes 60 down to 1 give 60000 to 119000 (60 entries). Codes 0x80 to 0xe4 then give
        /// 120000 to 220000 (101 entries), 161 in all.
        /// </summary>
        private void buildVolTable6()
        {
            int num = 60;
            while (num >= 1)
            {
                this.vt.Vol6ToSMBVal.Add(num);
                this.vt.Vol6.Add(60000L + Math.Abs((long)(((num - 60L) * 59000L) / -59L)));
                num--;
            }
            for (num = 0x80; num <= 0xe4; num++)
            {
                this.vt.Vol6ToSMBVal.Add(num);
                // For example, code 0x8a (138) gives 120000 + 10 * 1000 = 130000, the default used
                // when bNewCPU is set.
                this.vt.Vol6.Add((long) (120000L + Math.Abs((long)(((num - 0x80) * 0x186a0L) / 100L))));
            }
        }

        /// <summary>
        /// Each offset table holds 991 entries, 0 to 99000 in steps of 100. Its code list equals
        /// the index, so position i always means an offset of i * 100.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i++)
            {
                this.vt.VolOffset1ToSMBVal.Add(i);
                this.vt.VolOffset1.Add((long)(i * 100L));
            }
        }

        /// <summary>
        /// Same layout as buildVolOffsetTable1, for VolOffset2.
        /// </summary>
        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                this.vt.VolOffset2ToSMBVal.Add(i);
                this.vt.VolOffset2.Add((long)(i * 100L));
            }
        }

        /// <summary>
        /// Same layout as buildVolOffsetTable1, for VolOffset3.
        /// </summary>
        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {
                this.vt.VolOffset3ToSMBVal.Add(i);
                this.vt.VolOffset3.Add((long)(i * 100L));
            }
        }

        /// <summary>
        /// Same layout as buildVolOffsetTable1, for VolOffset4.
        /// </summary>
        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++)
            {
                this.vt.VolOffset4ToSMBVal.Add(i);
                this.vt.VolOffset4.Add((long)(i * 100L));
            }
        }

        /// <summary>
        /// Same layout as buildVolOffsetTable1, for VolOffset5.
        /// </summary>
        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
            {
                this.vt.VolOffset5ToSMBVal.Add(i);
                this.vt.VolOffset5.Add((long)(i * 100L));
            }
        }

        /// <summary>
        /// Same layout as buildVolOffsetTable1, for VolOffset6.
        /// </summary>
        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i++)
            {
                this.vt.VolOffset6ToSMBVal.Add(i);
                this.vt.VolOffset6.Add((long)(i * 100L));
            }
        }

        /// <summary>
        /// Sends one item to its builder, and the constructor's Parallel.For runs it for each
        /// index. The ratio tables are built only while empty, FSB is rebuilt on every call, and
        /// the voltage builders append without clearing, except buildRefVolTable2. Running a
        /// voltage case twice therefore doubles its list.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {    
                case (int)SYSTEMINFOR.GTRatio:
                    // GPURatio, RingRatio and Multiplier are filled by the CPU object through ref.
                    // The Count check makes a repeat call do nothing.
                    if (this.vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref this.vt.GPURatio);
                    break;

                case (int)SYSTEMINFOR.RingRatio:
                    if (this.vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref this.vt.RingRatio);
                    break;

                case (int)SYSTEMINFOR.CPURatio:
                    if (this.vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref this.vt.Multiplier, true);
                    break;

                case (int)SYSTEMINFOR.BusClock:
                    this.CPU.BuildFSBTable(ref this.vt.FSB);
                    break;

                case (int)SYSTEMINFOR.CPUCore:
                    // Voltage lists are built only for items that SystemInfor reports. With an
                    // empty label the lists stay empty, and getVol and setVol skip such items
                    // through the same check.
                    if (SystemInfor((int)SYSTEMINFOR.CPUCore) != "")
                        this.buildVolTable1();
                    break;

                case (int)SYSTEMINFOR.SAVoltage:
                    if (SystemInfor((int)SYSTEMINFOR.SAVoltage) != "")
                        this.buildVolTable2();
                    break;

                case (int)SYSTEMINFOR.IOVoltage:
                    if (SystemInfor((int)SYSTEMINFOR.IOVoltage) != "")
                        this.buildVolTable3();
                    break;

                case (int)SYSTEMINFOR.PCHVoltage:
                    if (SystemInfor((int)SYSTEMINFOR.PCHVoltage) != "")
                        this.buildVolTable4();
                    break;

                case (int)SYSTEMINFOR.VCORE_Max:
                    if (SystemInfor((int)SYSTEMINFOR.VCORE_Max) != "")
                        this.buildVolTable5();
                    break;

                case (int)SYSTEMINFOR.DramVoltage:
                    if (SystemInfor((int)SYSTEMINFOR.DramVoltage) != "")
                        this.buildVolTable6();
                    break;

                case (int)SYSTEMINFOR.DDRRef:
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef) != "")
                        this.buildRefVolTable();
                    break;

                case (int)SYSTEMINFOR.DDRRef2:
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef2) != "")
                        this.buildRefVolTable2();
                    break;

                case (int)SYSTEMINFOR.DDRRef3:
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef3) != "")
                        this.buildRefVolTable3();
                    break;

                case (int)SYSTEMINFOR.DDRRef4:
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef4) != "")
                        this.buildRefVolTable4();
                    break;

                case (int)SYSTEMINFOR.DDRRef5:
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef5) != "")
                        this.buildRefVolTable5();
                    break;

                case (int)SYSTEMINFOR.DDRRef6:
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef6) != "")
                        this.buildRefVolTable6();
                    break;

                case (int)SYSTEMINFOR.DDRRef7:
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef7) != "")
                        this.buildRefVolTable7();
                    break;

                case (int)SYSTEMINFOR.DDRRef8:
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef8) != "")
                        this.buildRefVolTable8();
                    break;

                case (int)SYSTEMINFOR.DDRRef9:
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef9) != "")
                        this.buildRefVolTable9();
                    break;

                case (int) SYSTEMINFOR.DDRRef10:
                    if (SystemInfor((int) SYSTEMINFOR.DDRRef10) != "")
                        this.buildRefVolTable10();
                    break;

                case (int) SYSTEMINFOR.VolOffset:
                    if (SystemInfor((int) SYSTEMINFOR.VolOffset) != "")
                        this.buildVolOffsetTable1();
                    break;

                case (int) SYSTEMINFOR.SAVoltage_Offset:
                    if (SystemInfor((int) SYSTEMINFOR.SAVoltage_Offset) != "")
                        this.buildVolOffsetTable2();
                    break;

                case (int) SYSTEMINFOR.IOVoltage_Offset:
                    if (SystemInfor((int) SYSTEMINFOR.IOVoltage_Offset) != "")
                        this.buildVolOffsetTable3();
                    break;

                case (int) SYSTEMINFOR.PCHVoltage_Offset:
                    if (SystemInfor((int) SYSTEMINFOR.PCHVoltage_Offset) != "")
                        this.buildVolOffsetTable4();
                    break;

                case (int) SYSTEMINFOR.VCORE_Max_Offset:
                    if (SystemInfor((int) SYSTEMINFOR.VCORE_Max_Offset) != "")
                        this.buildVolOffsetTable5();
                    break;

                case (int) SYSTEMINFOR.DramVoltage_Offset:
                    if (SystemInfor((int) SYSTEMINFOR.DramVoltage_Offset) != "")
                        this.buildVolOffsetTable6();
                    break;

                case (int) SYSTEMINFOR.VolOffsetTable:
                    string item;
                    // Fills csFanThreshold with 50 strings, from "100 rpm" to "5000 rpm" in steps
                    // of 100.
                    for (int i = 1; i <= 50; i++)
                    {
                        item = (i * 100) + " rpm";
                        this.csFanThreshold.Add(item);
                    }
                    break;

                case (int) SYSTEMINFOR.CPU_Fan1:
                // CPU_Fan1 and Pump_Fan1 share csFanCtl. Each of them that runs appends the same
                // four percentages, so running both leaves eight strings.
                case (int) SYSTEMINFOR.Pump_Fan1:
                    this.csFanCtl.Add("100");
                    this.csFanCtl.Add("75");
                    this.csFanCtl.Add("50");
                    this.csFanCtl.Add("25");
                    break;

                case (int) SYSTEMINFOR.GPURatio:
                case (int) SYSTEMINFOR.VGARatio:
                case (int) SYSTEMINFOR.VTT:
                case (int) SYSTEMINFOR.PCHCore:
                case (int) SYSTEMINFOR.CPU_PLL:
                    // These items get no table.
                    break;
            }
        }

        /// <summary>
        /// Codes 0xfe down to 0x81 give 124000 to 249000, since 0x1e848 / 125 is 1000 per code.
        /// Codes 0 to 0x7f then give 0x3d090 (250000) to 377000. That makes 254 entries.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 0xfe; i >= 0x81; i--)
            {
                this.vt.DDRRefToSMBVal.Add(i);
                this.vt.DDRRef.Add(124000L + Math.Abs((long)(((i - 0xfe) * 0x1e848L) / -125L)));
            }
            for (int i = 0; i <= 0x7f; i++)
            {
                this.vt.DDRRefToSMBVal.Add(i);
                this.vt.DDRRef.Add(0x3d090L + Math.Abs((long)((i * 127000L) / 0x7fL)));
            }
        }

        /// <summary>
        /// Unlike the other builders, this one depends on a live reading. It reads the DRAM voltage
        /// through getVol, centres the list on half of it, and clears both lists first, so calling
        /// it again rebuilds the list instead of appending.
        /// </summary>
        private void buildRefVolTable2()
        {
            int pos1 = 0;
            this.getVol((int)SYSTEMINFOR.DramVoltage, ref pos1, true);
            // A DRAM position of -1 falls back to 60000. A DRAM entry of 120000 gives a centre,
            // iStandardValue, of 60000.
            long iStandardValue = (pos1 >= 0) ? (this.vt.Vol6[pos1] / 2 ) : 60000L;
            long iStepValue = 1L;
            long iRef2Value2 = iStandardValue - 500;
            long iSMBStandardValue = 128L;
            long iRef2Value1 = iStandardValue;

            this.vt.DDRRef2ToSMBVal.Clear();
            this.vt.DDRRef2.Clear();
            // Lower part: with a centre of 60000, iRef2Value2 is 59500 and upperVVal = (59500 -
            // 12000) / 500 + 1 = 96. Codes 96 down to 1 then give 12000 up to 59500 in steps of
            // 500, and codes above 0x7f are written as 0x7f.
            long upperVVal = ((iRef2Value2 - 0x2ee0L) / 500L) + 1;
            for (long i = upperVVal; i >= iStepValue; i--)
            {
                this.vt.DDRRef2ToSMBVal.Add(((int)i > 0x7f) ? 0x7f : ((int)i));
                // i = upperVVal gives the 0x2ee0 (12000) floor, and i = 1 gives iRef2Value2. Both
                // (i - upperVVal) and (iStepValue - upperVVal) are non-positive, so their quotient
                // is already non-negative.
                this.vt.DDRRef2.Add(0x2ee0L + Math.Abs((long)(((i - upperVVal) * (iRef2Value2 - 0x2ee0L)) / (iStepValue - upperVVal))));
            }
            // Upper part: lowerVVal = (123500 - 60000) / 500 + 128 = 255. Codes 128 to 255 give
            // 60000 up to 123500 in steps of 500, with code 128 at the centre, and any code above
            // 0xfe is stored as 0xfe.
            long lowerVVal = ((123500L - iRef2Value1) / 500L) + iSMBStandardValue;
            for (long i = iSMBStandardValue; i <= lowerVVal; i++)
            {
                this.vt.DDRRef2ToSMBVal.Add(((int)i > 0xfe) ? 0xfe : ((int)i));
                this.vt.DDRRef2.Add((long)(iRef2Value1 + Math.Abs((long)(((i - iSMBStandardValue) * (123500L - iRef2Value1)) / (lowerVVal - iSMBStandardValue)))));
            }
        }

        /// <summary>
        /// Fixed form of the same layout for a 60000 centre. Codes 0x60 down to 1 give 12000 to
        /// 59500, and codes 0x80 to 0xff give 60000 to 123500, both in steps of 500, filling
        /// DDRRef3 and DDRRef3ToSMBVal.
        /// </summary>
        private void buildRefVolTable3()
        {
            for (int i = 0x60; i >= 1L; i--)
            {
                this.vt.DDRRef3ToSMBVal.Add(i);
                this.vt.DDRRef3.Add(0x2ee0L + Math.Abs((long)(((i - 0x60L) * 47500L) / -95L)));
            }
            for (int i = 0x80; i <= 0xff; i++)
            {
                this.vt.DDRRef3ToSMBVal.Add(i);
                this.vt.DDRRef3.Add(60000L + Math.Abs((long)(((i - 0x80) * 63500L) / 0x7fL)));
            }
        }

        /// <summary>
        /// Same formula and range as buildVolTable4: 60000 to 200000, with code 0 at 100000.
        /// </summary>
        private void buildRefVolTable4()
        {
            int num = 0xa8;
            while (num >= 0x81)
            {
                this.vt.DDRRef4ToSMBVal.Add(num);
                this.vt.DDRRef4.Add(0xea60L + Math.Abs((long)(((num - 0xa8) * 39000L) / -39L)));
                num--;
            }
            for (num = 0; num <= 100; num++)
            {
                this.vt.DDRRef4ToSMBVal.Add(num);
                this.vt.DDRRef4.Add(0x186a0L + Math.Abs((long)((num * 0x186a0L) / 100L)));
            }
        }

        /// <summary>
        /// Same layout as Vol1: -1 followed by 60000 to 152000 in steps of 500. The loop stops only
        /// on an exact hit of end.
        /// </summary>
        private void buildRefVolTable5()
        {
            long start = 60000L;
            long end = 152000L;
            long entry = 0L;
            int stepIndex = 0;

            this.vt.DDRRef5.Add(-1L);
            do
            {
                entry = start + (500L * stepIndex);
                this.vt.DDRRef5.Add(entry);
                stepIndex++;
            }
            while (entry != end);
        }

        /// <summary>
        /// Same formula and range as buildVolTable4, for DDRRef6.
        /// </summary>
        private void buildRefVolTable6()
        {
            int num = 0xa8;
            while (num >= 0x81)
            {
                this.vt.DDRRef6ToSMBVal.Add(num);
                this.vt.DDRRef6.Add(0xea60L + Math.Abs((long)(((num - 0xa8) * 39000L) / -39L)));
                num--;
            }
            for (num = 0; num <= 100; num++)
            {
                this.vt.DDRRef6ToSMBVal.Add(num);
                this.vt.DDRRef6.Add(0x186a0L + Math.Abs((long)((num * 0x186a0L) / 100L)));
            }
        }

        /// <summary>
        /// Same formula and range as buildVolTable2: 60000 to 200000, with code 0x80 at 105000.
        /// </summary>
        private void buildRefVolTable7()
        {
            int num = 0x2d;
            while (num >= 1L)
            {
                this.vt.DDRRef7ToSMBVal.Add(num);
                this.vt.DDRRef7.Add(0xea60L + Math.Abs((long)(((num - 0x2d) * 44000L) / -44L)));
                num--;
            }
            for (num = 0x80; num <= 0xdf; num++)
            {
                this.vt.DDRRef7ToSMBVal.Add(num);
                this.vt.DDRRef7.Add(0x19a28L + Math.Abs((long)(((num - 0x80) * 95000L) / 0x5fL)));
            }
        }

        /// <summary>
        /// Codes 0xad down to 0x81 give 60000 to 104000 (45 entries). Codes 0 to 0x5f then give
        /// 105000 to 200000, since 0x17318 / 0x5f is 1000 per code. That makes 141 in all.
        /// </summary>
        private void buildRefVolTable8()
        {
            int num = 0xad;
            while (num >= 0x81)
            {
                this.vt.DDRRef8ToSMBVal.Add(num);
                this.vt.DDRRef8.Add(0xea60L + Math.Abs((long)(((num - 0xad) * 44000L) / -44L)));
                num--;
            }
            for (num = 0; num <= 0x5f; num++)
            {
                this.vt.DDRRef8ToSMBVal.Add(num);
                this.vt.DDRRef8.Add(0x19a28L + Math.Abs((long)((num * 0x17318L) / 0x5fL)));
            }
        }

        /// <summary>
        /// Same formula and range as buildVolTable3: 60000 to 200000, with code 0 at 95000.
        /// </summary>
        private void buildRefVolTable9()
        {
            int num = 0xa3;
            while (num >= 0x81)
            {
                this.vt.DDRRef9ToSMBVal.Add(num);
                this.vt.DDRRef9.Add(0xea60L + Math.Abs((long)(((num - 0xa3) * 34000L) / -34L)));
                num--;
            }
            for (num = 0; num <= 0x69; num++)
            {
                this.vt.DDRRef9ToSMBVal.Add(num);
                this.vt.DDRRef9.Add(95000L + Math.Abs((long)((num * 0x19a28L) / 0x69L)));
            }
        }

        /// <summary>
        /// Codes 0x8a down to 0x81 give 320000 to 329000, since 0x2328 / 9 is 1000 per code. Codes
        /// 0 to 80 then give 330000 to 410000, 91 entries in all.
        /// </summary>
        private void buildRefVolTable10()
        {
            int num = 0x8a;
            while (num >= 0x81)
            {
                this.vt.DDRRef10ToSMBVal.Add(num);
                this.vt.DDRRef10.Add(320000L + Math.Abs((long)(((num - 0x8a) * 0x2328L) / -9L)));
                num--;
            }
            for (num = 0; num <= 80; num++)
            {
                this.vt.DDRRef10ToSMBVal.Add(num);
                this.vt.DDRRef10.Add(330000L + Math.Abs((long)((num * 80000L) / 80L)));
            }
        }

        /// <summary>
        /// pos indexes the item's list, as returned by getVol or getVolDefault. -1 or a position
        /// past the end makes the List indexer throw ArgumentOutOfRangeException. Value writes are
        /// skipped for items whose SystemInfor label is empty.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RingRatio:
                    if (SystemInfor((int)SYSTEMINFOR.RingRatio) != "")
                        this.setRingMutilper(this.vt.RingRatio[pos]);
                    break;

                case (int)SYSTEMINFOR.CPUCore:
                    if (SystemInfor((int)SYSTEMINFOR.CPUCore) != "")
                    {
                        // The CPU core value goes to both setVol1 and setRingVol. VOL/CPU is then
                        // set to on, so later getVol calls read getVCoreOffset instead of the BIOS
                        // setting.
                        this.setVol1((int)this.vt.Vol1[pos]);
                        this.setRingVol((int)this.vt.Vol1[pos]);
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;

                case (int)SYSTEMINFOR.SAVoltage:
                    // Writes the list's code to register 2 of device 0x26, sending 0 as 0x80, the
                    // same folding getVol applies on read.
                    if (SystemInfor((int)SYSTEMINFOR.SAVoltage) != "")
                        Class_MSISMBService.ByteWrite(0x26, 2, (this.vt.Vol2ToSMBVal[pos] == 0) ? 0x80 : this.vt.Vol2ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.IOVoltage:
                    // IO, PCH and VCORE_Max send code 0x80 as 0, and getVol folds it back the same
                    // way on read.
                    if (SystemInfor((int)SYSTEMINFOR.IOVoltage) != "")
                        Class_MSISMBService.ByteWrite(0x26, 3, (this.vt.Vol3ToSMBVal[pos] == 0x80) ? 0 : this.vt.Vol3ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.PCHVoltage:
                    if (SystemInfor((int)SYSTEMINFOR.PCHVoltage) != "")
                        Class_MSISMBService.ByteWrite(0x2a, 2, (this.vt.Vol4ToSMBVal[pos] == 0x80) ? 0 : this.vt.Vol4ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.VCORE_Max:
                    if (SystemInfor((int)SYSTEMINFOR.VCORE_Max) != "")
                        Class_MSISMBService.ByteWrite(0x26, 3, (this.vt.Vol5ToSMBVal[pos] == 0x80) ? 0 : this.vt.Vol5ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DramVoltage:
                    if (SystemInfor((int)SYSTEMINFOR.DramVoltage) != "")
                    {
                        // DRAM voltage moves in stages. The current position is read first, and a
                        // -1 means start at the target. Each write then moves at most five
                        // positions toward pos: from 60 to 72 the writes go to 65, 70 and 72, and
                        // from 72 down to 60 they go to 67, 62 and 60.
                        int num = 0;
                        this.getVol((int)SYSTEMINFOR.DramVoltage, ref num, true);
                        if (num < 0) num = pos;

                        if (pos >= num)
                        {
                            do
                            {
                                num = (pos > (num + 5)) ? (num + 5) : pos;
                                // Each stage sends the code for that position, with 0x80 sent as
                                // 0, so getVol reads it back at the same position.
                                Class_MSISMBService.ByteWrite(0x26, 1, (this.vt.Vol6ToSMBVal[num] == 0x80) ? 0 : ((int)this.vt.Vol6ToSMBVal[num]));
                            }
                            while (pos != num);
                        }
                        else
                        {
                            do
                            {
                                num = (pos < (num - 5)) ? (num - 5) : pos;
                                Class_MSISMBService.ByteWrite(0x26, 1, (this.vt.Vol6ToSMBVal[num] == 0x80) ? 0 : this.vt.Vol6ToSMBVal[num]);
                            }
                            while (pos != num);
                        }
                    }
                    break;

                case (int)SYSTEMINFOR.DDRRef:
                    // The DDRRef, DDRRef2 and DDRRef3 cases first call hw_setOutputGPIO(0x01,
                    // 0x03, 0x00), outside the SystemInfor check. The ByteWrite follows only for a
                    // reported item.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00);
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef) != "")
                        Class_MSISMBService.ByteWrite(40, 3, (this.vt.DDRRefToSMBVal[pos] == 0x80) ? 0 : this.vt.DDRRefToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DDRRef2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00);
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef2) != "")
                        Class_MSISMBService.ByteWrite(40, 1, (this.vt.DDRRef2ToSMBVal[pos] == 0x80) ? 0 : this.vt.DDRRef2ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DDRRef3:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00);
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef3) != "")
                        Class_MSISMBService.ByteWrite(40, 2, (this.vt.DDRRef2ToSMBVal[pos] == 0x80) ? 0 : this.vt.DDRRef2ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DDRRef4:
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef4) != "")
                        Class_MSISMBService.ByteWrite(0x2a, 1, (this.vt.DDRRef4ToSMBVal[pos] == 0x80) ? 0 : this.vt.DDRRef4ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DDRRef5:
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef5) != "")
                    {
                        // The GT value goes to setGTVol, and VOL/GPU is set to on, which switches
                        // the DDRRef5 case of getVol from the BIOS value to getGTOffset.
                        this.setGTVol((int)this.vt.DDRRef5[pos]);
                        read_INI.IniWriteValue("VOL", "GPU", "on");
                    }
                    break;

                case (int)SYSTEMINFOR.DDRRef6:
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef6) != "")
                        Class_MSISMBService.ByteWrite(0x2a, 3, (this.vt.DDRRef6ToSMBVal[pos] == 0x80) ? 0 : this.vt.DDRRef6ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DDRRef7:
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef7) != "")
                        Class_MSISMBService.ByteWrite(0x26, 2, (this.vt.DDRRef7ToSMBVal[pos] == 0x80) ? 0 : this.vt.DDRRef7ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DDRRef8:
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef8) != "")
                        Class_MSISMBService.ByteWrite(0x20, 3, (this.vt.DDRRef8ToSMBVal[pos] == 0x80) ? 0 : this.vt.DDRRef8ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DDRRef9:
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef9) != "")
                        Class_MSISMBService.ByteWrite(0x2a, 3, (this.vt.DDRRef9ToSMBVal[pos] == 0x80) ? 0 : this.vt.DDRRef9ToSMBVal[pos]);
                    break;

                case (int) SYSTEMINFOR.DDRRef10:
                    if (SystemInfor((int) SYSTEMINFOR.DDRRef10) != "")
                        Class_MSISMBService.ByteWrite(0x26, 1, (this.vt.DDRRef10ToSMBVal[pos] == 0x80) ? 0 : this.vt.DDRRef10ToSMBVal[pos]);
                    break;

                case (int) SYSTEMINFOR.VolOffset:
                    if (SystemInfor((int) SYSTEMINFOR.VolOffset) != "")
                        this.setVolOffset(0, (int) this.vt.VolOffset1[pos]);
                    break;

                case (int) SYSTEMINFOR.SAVoltage_Offset:
                    if (SystemInfor((int) SYSTEMINFOR.SAVoltage_Offset) != "")
                        this.setVolOffset(2, (int) this.vt.VolOffset2[pos]);
                    break;

                case (int) SYSTEMINFOR.IOVoltage_Offset:
                    if (SystemInfor((int) SYSTEMINFOR.IOVoltage_Offset) != "")
                        this.setVolOffset(1, (int) this.vt.VolOffset3[pos]);
                    break;

                case (int) SYSTEMINFOR.PCHVoltage_Offset:
                    if (SystemInfor((int) SYSTEMINFOR.PCHVoltage_Offset) != "")
                        this.setVolOffset(3, (int) this.vt.VolOffset4[pos]);
                    break;

                case (int) SYSTEMINFOR.VCORE_Max_Offset:
                    if (SystemInfor((int) SYSTEMINFOR.VCORE_Max_Offset) != "")
                        this.setVolOffset(4, (int) this.vt.VolOffset5[pos]);
                    break;

                case (int) SYSTEMINFOR.DramVoltage_Offset:
                    if (SystemInfor((int) SYSTEMINFOR.DramVoltage_Offset) != "")
                        this.setVolOffset(5, (int) this.vt.VolOffset6[pos]);
                    break;
            }
        }

        public override string SystemInfor(int info, int index = 0)
        {
            // Returns an item's label and also serves as this board's capability switch. An empty
            // string means the item is absent, and buildTable, getVol and setVol test for it
            // before touching lists or hardware. Items with no case, or an empty case, return the
            // empty string too.
            string str = "";

            switch (info)
            {
                case (int) SYSTEMINFOR.CPU_SO_LBL:
                    str = "Intel";
                    break;

                case (int) SYSTEMINFOR.MB_PRODUCT_LBL:
                    str = this.sMB;
                    break;

                case (int) SYSTEMINFOR.CPU_SO_INF:
                    str = "Intel";
                    break;

                case (int) SYSTEMINFOR.MB_PRODUCT_INF:
                    str = this.sMB;
                    break;

                case (int)SYSTEMINFOR.MB_SMBUS_INF:
                    str = "Nuvoton";
                    break;

                case (int)SYSTEMINFOR.MB_SUPERIO_INF:
                    str = GetSuperIO();
                    break;

                case (int) SYSTEMINFOR.RingRatio:
                    // Ring ratio is offered only while CPU.LockMailBox() returns false.
                    str = this.CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;

                case (int) SYSTEMINFOR.CPURatio:
                    str = "CPU Ratio";
                    break;

                case (int) SYSTEMINFOR.GPURatio:
                    str = "1";
                    break;

                case (int) SYSTEMINFOR.VGARatio:
                    str = "1";
                    break;

                case (int) SYSTEMINFOR.BusClock:
                    // Bus clock, CPU core voltage, GT voltage (DDRRef5) and SetDefaultClock_Alex
                    // are enabled only when sMB contains "Z3".
                    str = this.sMB.Contains("Z3") ? "Base Clock (MHz)" : "";
                    break;

                case (int) SYSTEMINFOR.Set_BusClockBase:
                    str = "1";
                    break;

                case (int) SYSTEMINFOR.Set_BusClock:
                    str = "1";
                    break;

                case (int) SYSTEMINFOR.CPUCore:
                    str = this.sMB.Contains("Z3") ? "CPU Core voltage" : "";
                    break;

                case (int) SYSTEMINFOR.SAVoltage:
                    str = "SA voltage";
                    break;

                case (int) SYSTEMINFOR.IOVoltage:
                    str = "IO voltage";
                    break;

                // Items with an empty case, such as PCH voltage and every offset item, stay
                // disabled.
                case (int) SYSTEMINFOR.PCHVoltage:
                    break;

                case (int) SYSTEMINFOR.VCORE_Max:
                    break;

                case (int) SYSTEMINFOR.VTT:
                    break;

                case (int) SYSTEMINFOR.DramVoltage:
                    str = "DRAM voltage";
                    break;

                case (int) SYSTEMINFOR.PCHCore:
                    break;

                case (int) SYSTEMINFOR.CPU_PLL:
                    str = "DDR VREF";
                    break;

                case (int)SYSTEMINFOR.DDRRef:
                    break;

                case (int) SYSTEMINFOR.DDRRef2:
                    break;

                case (int) SYSTEMINFOR.DDRRef3:
                    break;

                case (int) SYSTEMINFOR.DDRRef4:
                    break;

                case (int) SYSTEMINFOR.DDRRef5:
                    str = this.sMB.Contains("Z3") ? "GT voltage" : "";
                    break;

                case (int) SYSTEMINFOR.DDRRef6:
                    break;

                case (int) SYSTEMINFOR.DDRRef7:
                    break;

                case (int) SYSTEMINFOR.DDRRef8:
                    break;

                case (int) SYSTEMINFOR.DDRRef9:
                    break;

                case (int) SYSTEMINFOR.DDRRef10:
                    break;

                case (int) SYSTEMINFOR.VolOffset:
                    break;

                case (int) SYSTEMINFOR.SAVoltage_Offset:
                    break;

                case (int) SYSTEMINFOR.IOVoltage_Offset:
                    break;

                case (int) SYSTEMINFOR.PCHVoltage_Offset:
                    break;

                case (int) SYSTEMINFOR.VCORE_Max_Offset:
                    break;

                case (int) SYSTEMINFOR.DramVoltage_Offset:
                    break;

                case (int) SYSTEMINFOR.Vnn_Hardware_Value:
                    break;

                // The hardware-monitor labels pair DDR_Power with DRAM voltage, VCore with CPU IO
                // voltage, VMCH with CPU SA voltage and V18_Std with PCH voltage. Vnn, V11 and
                // Vcc3p3 stay unlabelled.
                case (int) SYSTEMINFOR.DDR_Power_Hardware_Value:
                    str = "DRAM voltage";
                    break;

                case (int) SYSTEMINFOR.VCore_Hardware_Value:
                    str = "CPU IO voltage";
                    break;

                case (int) SYSTEMINFOR.VMCH_Hardware_Value:
                    str = "CPU SA voltage";
                    break;

                case (int) SYSTEMINFOR.V18_Std_Hardware_Value:
                    str = "PCH voltage";
                    break;

                case (int) SYSTEMINFOR.V11:
                    break;

                case (int) SYSTEMINFOR.Vcc3p3:
                    break;
                    
                case (int) SYSTEMINFOR.VolOffsetTable:
                    break;

                case (int) SYSTEMINFOR.CPU_Fan1:
                    str = "CPU fan 1";
                    break;

                case (int) SYSTEMINFOR.Pump_Fan1:
                    str = "PUMP fan 1";
                    break;

                case (int) SYSTEMINFOR.Sys_Fan1:
                    str = "SYS fan 1";
                    break;

                case (int) SYSTEMINFOR.Sys_Fan2:
                    str = "SYS fan 2";
                    break;

                case (int) SYSTEMINFOR.Sys_Fan3:
                    str = "SYS fan 3";
                    break;

                case (int) SYSTEMINFOR.Sys_Fan4:
                    str = "SYS fan 4";
                    break;

                case (int) SYSTEMINFOR.Sys_Fan5:
                    str = "SYS fan 5";
                    break;

                case (int) SYSTEMINFOR.Enable_OC:
                    str = "1";
                    break;

                case (int) SYSTEMINFOR.SetDefaultClock:
                    str = "1";
                    break;

                case (int) SYSTEMINFOR.SetDefaultClock_Alex:
                    str = this.sMB.Contains("Z3") ? "1" : "";
                    break;

                case (int) SYSTEMINFOR.CPU_Temp_Sensor:
                    str = "CPU core";
                    break;

                case (int) SYSTEMINFOR.M2CPU_Temp_Sensor:
                    str = "CPU socket";
                    break;

                case (int) SYSTEMINFOR.VR_Controller_Temp_Sensor:
                    str = "System";
                    break;

                case (int) SYSTEMINFOR.VR_MOS_Temp_Sensor:
                    str = "MOS";
                    break;

                case (int) SYSTEMINFOR.PCH_Temp_Sensor:
                    str = "PCH";
                    break;

                case (int) SYSTEMINFOR.M2PCIE1_Temp_Sensor:
                    str = "PCIE 1";
                    break;

                case (int) SYSTEMINFOR.M2_Temp_Sensor:
                    str = "M.2 1";
                    break;

                case (int) SYSTEMINFOR.CPU_Detail_Wide:
                    str = "Intel";
                    break;

                case (int) SYSTEMINFOR.Mainboard_Detail_Wide:
                    break;

                case (int) SYSTEMINFOR.VRM_Wide_Header_Support:
                    str = "Realtek";
                    break;

                case (int) SYSTEMINFOR.Pelravel_Mystic_Light_Support:
                    str = "1";
                    break;

                case (int) SYSTEMINFOR.USBC_O_Support:
                    {
                        // Bit 7 of get_NewBios decides this item. A value of 0x80 shifted right by
                        // 7 is 1 and gives "1", while 0x7f gives 0 and the empty string.
                        byte iValue = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                        str = ((iValue >> 7) == 1) ? "1" : "";
                        break;
                    }

                case (int) SYSTEMINFOR.AccessUserArea:
                    {
                        // Bit 6 is isolated first. With 0x44, 0x44 & 0x40 = 0x40, and 0x40 >> 6 =
                        // 1 gives "1". A value without that bit gives the empty string.
                        byte iValue = Convert.ToByte( Class_PELRAVELCommService.get_NewFlag());
                        iValue &= 0x40;
                        str = ((iValue >> 6 ) == 1) ? "1" : "";
                        break;
                    }
            }

            return str;
        }

        /// <summary>
        /// Returns the display text for an item. Localized strings come from
        /// Application.Current.FindResource, which throws ResourceReferenceKeyNotFoundException
        /// when a key is missing, and the rest are literals. Ring ratio, CPU core and GT use the
        /// same LockMailBox and "Z3" gates as SystemInfor. CPURatio, bus clock and the clock flags
        /// return the empty string here even where SystemInfor reports them.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string str = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.RingRatio:
                    str = this.CPU.LockMailBox() ? "" : (string)Application.Current.FindResource("m_Ringratio");
                    break;

                case (int)SYSTEMINFOR.CPUCore:
                    str = this.sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_CPUCore_V") : "";
                    break;

                case (int)SYSTEMINFOR.SAVoltage:
                    str = (string)Application.Current.FindResource("m_SA_V");
                    break;

                case (int)SYSTEMINFOR.IOVoltage:
                    str = (string)Application.Current.FindResource("m_IO_V");
                    break;

                case (int)SYSTEMINFOR.PCHVoltage:
                    break;

                case (int)SYSTEMINFOR.VCORE_Max:
                    break;

                case (int)SYSTEMINFOR.VTT:
                    break;

                case (int)SYSTEMINFOR.DramVoltage:
                    str = (string)Application.Current.FindResource("m_DRAM_V");
                    break;

                case (int)SYSTEMINFOR.PCHCore:
                    break;

                case (int)SYSTEMINFOR.CPU_PLL:
                    str = "DDR VREF";
                    break;

                case (int)SYSTEMINFOR.DDRRef:
                    break;

                case (int)SYSTEMINFOR.DDRRef2:
                    break;

                case (int)SYSTEMINFOR.DDRRef3:
                    break;

                case (int)SYSTEMINFOR.DDRRef4:
                    break;

                case (int)SYSTEMINFOR.DDRRef5:
                    str = this.sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_GT_V") : "";
                    break;

                case (int)SYSTEMINFOR.DDRRef6:
                    break;

                case (int)SYSTEMINFOR.DDRRef7:
                    break;

                case (int)SYSTEMINFOR.DDRRef8:
                    break;

                case (int)SYSTEMINFOR.DDRRef9:
                    break;

                case (int)SYSTEMINFOR.DDRRef10:
                    break;

                case (int)SYSTEMINFOR.VolOffset:
                    break;

                case (int)SYSTEMINFOR.SAVoltage_Offset:
                    break;

                case (int)SYSTEMINFOR.IOVoltage_Offset:
                    break;

                case (int)SYSTEMINFOR.PCHVoltage_Offset:
                    break;

                case (int)SYSTEMINFOR.VCORE_Max_Offset:
                    break;

                case (int)SYSTEMINFOR.DramVoltage_Offset:
                    break;

                case (int)SYSTEMINFOR.Vnn_Hardware_Value:
                    break;

                case (int)SYSTEMINFOR.DDR_Power_Hardware_Value:
                    str = (string)Application.Current.FindResource("m_DRAM_V");
                    break;

                case (int)SYSTEMINFOR.VCore_Hardware_Value:
                    str = (string)Application.Current.FindResource("m_IO_V");
                    break;

                case (int)SYSTEMINFOR.VMCH_Hardware_Value:
                    str = (string)Application.Current.FindResource("m_SA_V");
                    break;

                case (int)SYSTEMINFOR.V18_Std_Hardware_Value:
                    str = (string)Application.Current.FindResource("m_PCH_V");
                    break;

                case (int)SYSTEMINFOR.V11:
                    break;

                case (int)SYSTEMINFOR.Vcc3p3:
                    break;

                case (int)SYSTEMINFOR.VolOffsetTable:
                    break;

                case (int)SYSTEMINFOR.CPU_Fan1:
                    str = "CPU fan 1";
                    break;

                case (int)SYSTEMINFOR.Pump_Fan1:
                    str = "PUMP fan 1";
                    break;

                case (int)SYSTEMINFOR.Sys_Fan1:
                    str = "SYS fan 1";
                    break;

                case (int)SYSTEMINFOR.Sys_Fan2:
                    str = "SYS fan 2";
                    break;

                case (int)SYSTEMINFOR.Sys_Fan3:
                    str = "SYS fan 3";
                    break;

                case (int)SYSTEMINFOR.Sys_Fan4:
                    str = "SYS fan 4";
                    break;

                case (int)SYSTEMINFOR.Sys_Fan5:
                    str = "SYS fan 5";
                    break;
                    
                case (int)SYSTEMINFOR.CPU_Temp_Sensor:
                    str = "CPU core";
                    break;

                case (int) SYSTEMINFOR.M2CPU_Temp_Sensor:
                    str = "CPU socket";
                    break;

                case (int)SYSTEMINFOR.VR_Controller_Temp_Sensor:
                    str = (string)Application.Current.FindResource("m_SYS");
                    break;

                case (int)SYSTEMINFOR.VR_MOS_Temp_Sensor:
                    str = "MOS";
                    break;

                case (int) SYSTEMINFOR.PCH_Temp_Sensor:
                    str = "PCH";
                    break;

                case (int)SYSTEMINFOR.M2PCIE1_Temp_Sensor:
                    str = "PCIE 1";
                    break;

                case (int)SYSTEMINFOR.M2_Temp_Sensor:
                    str = "M.2 1";
                    break;

                case (int)SYSTEMINFOR.CPURatio:
                    break;

                case (int)SYSTEMINFOR.BusClock:
                    break;

                case (int)SYSTEMINFOR.Set_BusClockBase:
                    break;

                case (int)SYSTEMINFOR.Set_BusClock:
                    break;

                case (int)SYSTEMINFOR.Enable_OC:
                    break;

                case (int)SYSTEMINFOR.SetDefaultClock:
                    break;

                case (int)SYSTEMINFOR.SetDefaultClock_Alex:
                    break;
            }
            return str;
        }

        /// <summary>
        /// Specified item device Slave address and port of item 
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            /// <summary>
            /// Members come in SLV and PORT pairs. For the items read through ByteRead the pairs
            /// match the device and register numbers used in getVol and setVol; VOL2 is 38 (0x26)
            /// with port 2, as in the SA case. Several members share a value, which C# allows, and
            /// ToString on a shared value may return any of those names.
            /// </summary>
            CLOCK_GEN = 210,
            VOL1_SLV = 128,
            VOL1_PORT = 0,
            VOL2_SLV = 38,
            VOL2_PORT = 2,
            VOL3_SLV = 38,
            VOL3_PORT = 3,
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
            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 3,
            REFVOL9_SLV = 42,
            REFVOL9_PORT = 3,
            REFVOL10_SLV = 38,
            REFVOL10_PORT = 1,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 90
        }

        /// <summary>
        /// H370 warning level threshold
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// FSB_Upper 0x67 and FSB_Lower 0x61 are 103 and 97, the bus-clock band in
            /// IsWarningLevel. The upper voltage limits equal the literals in IsWarningLevel and
            /// getWarningLevel, and the offset limits 0x1388, 0x2710 and 0x4e20 are 5000, 10000 and
            /// 20000.
            /// </summary>
            FSB_Upper = 0x67,
            FSB_Lower = 0x61,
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
            /// <summary>
            /// 350000 falls within DDRRef10's range of 320000 to 410000.
            /// </summary>
            RefVol10_Upper = 350000,
            RefVol10_Lower = 0,
            VolOffset1_Upper = 0x1388,
            VolOffset1_Lower = 0,
            VolOffset2_Upper = 0x1388,
            VolOffset2_Lower = 0,
            VolOffset3_Upper = 0x2710,
            VolOffset3_Lower = 0,
            VolOffset4_Upper = 0x4e20,
            VolOffset4_Lower = 0,
            VolOffset5_Upper = 0x4e20,
            VolOffset5_Lower = 0,
            VolOffset6_Upper = 0x4e20,
            VolOffset6_Lower = 0
        }

    }
}
