/*
 * Describes one board's overclocking and monitoring items as lookup tables of positions and drives
 * the hardware through those positions. The constructor fills the tables in parallel through
 * buildTable, creates the up9506 controller and samples the DRAM frequency; after that a setting
 * is named by its index into a vt list. getVol reads a register (an SMBus byte, the up9506
 * controller or a super I/O sensor), turns the raw value back into a position through the matching
 * ...ToSMBVal list and returns the table entry divided by 100000, while setVol looks up the raw
 * value for a position and writes it. getVolDefault, IsWarningLevel and getWarningLevel work only
 * on positions in the same tables. SystemInfor and OC_HW_Item gate each item, and an empty string
 * there makes most builders and readers skip that item.
 */
using CommandCenter.CPU;
using CommandCenter.UPI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace CommandCenter.MB.Z370 {
    /// <summary>
    /// Board-specific Mainboard whose voltage entries are stored in units of 1/100000, so a table
    /// entry of 120000 is reported by getVol as 1.2; every raw SMBus table is kept index-aligned
    /// with its value table.
    /// </summary>
    internal class MS7B43_1 : Mainboard {
        /// <summary>
        /// Order matters here: the tables must exist before anything reads a position, and
        /// fdramfreq must be set before getVolDefault picks SA and IO defaults.
        /// </summary>
        public MS7B43_1() {
            // The path is formed by plain concatenation, so strWindir has to end with a path
            // separator for the settings file to be found.
            read_INI = new Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");

            var i = 0;
            var j = 32;
            // Logs which SYSTEMINFOR value is being prepared and builds its table; buildTable
            // ignores values it has no case for, so the whole 0 to 31 range can be passed blindly.
            Action<int> act = (int iTemp) => {
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)iTemp).ToString()), false);

                buildTable(iTemp);
            };
            // The upper bound is exclusive, so values 0 through 31 are visited; iterations may run
            // concurrently and in any order, and Parallel.For returns only after all of them have
            // finished.
            Parallel.For(i, j, act);

            // Created after the tables, using the same SMBus service that the register reads and
            // writes go through.
            up9506 = new uP9506(Class_MSISMBService);
            nSystemp = 0x92;
            nSysFan1 = 0xc0;
            nSysFan1_Bank = 1;
            nSysFan1_Speed = 1;
            nDefaultSysFan_1 = 0;
            nDefaultSysFanSpeed_1 = 0x3f;

            // GetDRAMFrequency takes the CPU clock and fills pos by reference; only the returned
            // frequency is kept.
            double pos = 0;
            fdramfreq = GetDRAMFrequency(ref pos, getCPUClock(true));
        }

        #region "Voltage relative"
        /// <summary>
        /// DRAM frequency sampled once by the constructor; the field initializer runs before the
        /// constructor body, so the stored value is the measured one, and getVolDefault compares it
        /// with 2300.
        /// </summary>
        private float fdramfreq = 0;
        /// <summary>
        /// Returns the value for item Vol and puts its table position in pos1. With bHWAction false
        /// nothing is read and the cached m_ field for that item is returned, so callers must have
        /// done at least one hardware read to get a live value. Every branch ends at the shared
        /// division by 100000.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false) {
            float value = 0;
            byte smbVal = 0;
            var lsTemp = new List<string>();
            string strTemp = "";
            var o = false;

            // Reset so that an item with no hardware read, or an unsupported item, reports
            // position 0 rather than a stale caller value.
            pos1 = 0;
            switch (Vol) {
                case (int)SYSTEMINFOR.RingOpen: {
                        if (bHWAction) {
                            // The ring ratio is read only while CPU.LockMailBox() is false,
                            // because SystemInfor returns an empty label otherwise.
                            if (SystemInfor((int)SYSTEMINFOR.m_RingRatio) != "") {
                                // A Ring value in the VOL section of the settings file takes
                                // priority over the BIOS query; only the BIOS path turns a parse
                                // failure into -1, while a non-numeric file value goes straight to
                                // Convert.ToInt16.
                                strTemp = read_INI.IniReadValue("VOL", "Ring");
                                if (string.IsNullOrWhiteSpace(strTemp)) {
                                    // GetBIOS sets o to report whether the named setting was
                                    // found; when it is false the ratio becomes -1, which IndexOf
                                    // then reports as position -1.
                                    strTemp = Class_MSIBIOSDataService.GetBIOS(ref lsTemp, "Ring Ratio", ref o);
                                    if (o == true) {
                                        try {
                                            value = Class_LogMessage.StringToInt(strTemp);
                                        } catch (Exception) {
                                            value = -1;
                                        }
                                    } else value = -1;
                                } else value = Convert.ToInt16(strTemp);

                                // For this item the position is the result: value is replaced by
                                // pos1 just below, so the returned float is the index divided by
                                // 100000 and callers should read pos1.
                                pos1 = vt.RingRatio.IndexOf(value);
                            }
                        }
                        //取得應該要刷新的值
                        value = pos1;
                        break;
                    }
                case (int)SYSTEMINFOR.CPUVcore: {
                        if (bHWAction) {
                            if (SystemInfor((int)SYSTEMINFOR.m_CPU_V) != "") {
                                // The controller returns a reading that may fall between table
                                // steps, so it is snapped to the Vol1 entry that
                                // GetVoltageDiscount ranks lowest; OrderBy is stable, so on a tie
                                // the earlier entry wins.
                                m_Vol1 = up9506.getVCoreVoltage(0x8a);
                                // First throws on an empty Vol1, which cannot happen here because
                                // the table is built under the same m_CPU_V check that guards this
                                // read.
                                pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                                if (pos1 >= 0 && pos1 < vt.Vol1.Count) m_Vol1 = vt.Vol1[pos1];
                            }
                        }
                        //取得應該要刷新的值
                        value = m_Vol1;
                        break;
                    }
                case (int)SYSTEMINFOR.SAVoltage: {
                        if (bHWAction) {
                            if (SystemInfor((int)SYSTEMINFOR.m_SA_V) != "") {

                                // Slave 0x20, port 0x01, matching VOL2 in DEVICE_SLAVE_ADDRESS.
                                smbVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x01));
                                // The SA table stores the value 0x80 (first entry of its upper
                                // segment, 105000) while the register holds 0 for it, so a raw 0
                                // is folded to 0x80 before the lookup; setVol does the reverse.
                                if (smbVal == 0) smbVal = 0x80;
                                // A raw byte missing from the table gives -1, and the range check
                                // below then leaves m_Vol2 at its previous value.
                                pos1 = vt.Vol2ToSMBVal.IndexOf(smbVal);

                                if (pos1 >= 0 && pos1 < vt.Vol2.Count()) m_Vol2 = vt.Vol2[pos1];
                            }
                        }
                        //取得應該要刷新的值
                        value = m_Vol2;
                        break;
                    }
                case (int)SYSTEMINFOR.IOVoltage: {
                        if (bHWAction) {
                            if (SystemInfor((int)SYSTEMINFOR.m_IO_V) != "") {

                                // Slave 0x20, port 0x02, matching VOL3.
                                smbVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x02));
                                // The IO table has no 0x80 entry (its lower segment starts at
                                // 129), so a raw 0x80 is read as 0x00, the first step of the upper
                                // segment at 95000.
                                if (smbVal == 0x80) smbVal = 0x00;
                                pos1 = vt.Vol3ToSMBVal.IndexOf(smbVal);

                                if (pos1 >= 0 && pos1 < vt.Vol3.Count()) m_Vol3 = vt.Vol3[pos1];
                            }
                        }
                        //取得應該要刷新的值
                        value = m_Vol3;
                        break;
                    }
                case (int)SYSTEMINFOR.VPOCVoltage: {
                        if (bHWAction) {
                            if (SystemInfor((int)SYSTEMINFOR.VPOCVoltage) != "") {

                                // Slave 0x2a, port 0x02; a raw 0x80 is treated as 0x00, which maps
                                // to 100000 in Vol4.
                                smbVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x2a, 0x02));
                                if (smbVal == 0x80) smbVal = 0x00;
                                pos1 = vt.Vol4ToSMBVal.IndexOf(smbVal);

                                if (pos1 >= 0 && pos1 < vt.Vol4.Count()) m_Vol4 = vt.Vol4[pos1];
                            }
                        }
                        //取得應該要刷新的值
                        value = m_Vol4;
                        break;
                    }
                case (int)SYSTEMINFOR.DramVoltage: {
                        if (bHWAction) {
                            if (SystemInfor((int)SYSTEMINFOR.DramVoltage) != "") {

                                // Slave 0x26, port 0x03; with the 0x80 fold, a raw 0x80 or 0x00
                                // both resolve to 120000, the first entry of the upper Vol5
                                // segment.
                                smbVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x03));
                                if (smbVal == 0x80) smbVal = 0x00;
                                pos1 = vt.Vol5ToSMBVal.IndexOf(smbVal);

                                if (pos1 >= 0 && pos1 < vt.Vol5.Count()) m_Vol5 = vt.Vol5[pos1];
                            }
                        }
                        //取得應該要刷新的值
                        value = m_Vol5;
                        break;
                    }
                case (int)SYSTEMINFOR.PLLSFR: {
                        if (bHWAction) {
                            if (SystemInfor((int)SYSTEMINFOR.PLLSFR) != "") {
                                // Slave 0x26, port 0x01. The position found here is also what
                                // setVol uses as the starting point for its stepped PLL writes and
                                // what buildRefVolTable2 uses to size the DDR reference table.
                                smbVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01));
                                if (smbVal == 0x80) smbVal = 0x00;
                                pos1 = vt.Vol6ToSMBVal.IndexOf(smbVal);

                                if (pos1 >= 0 && pos1 < vt.Vol6.Count()) m_Vol6 = vt.Vol6[pos1];
                            }
                        }
                        //取得應該要刷新的值
                        value = m_Vol6;
                        break;
                    }
                case (int)SYSTEMINFOR.DDR_REFCA: {
                        if (bHWAction) {
                            if (SystemInfor((int)SYSTEMINFOR.DDR_REFCA) != "") {
                                // Slave 0x28, port 0x03; a raw 0x80 is folded to 0x00, which is
                                // 250000 in DDRRef.
                                smbVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x03));
                                if (smbVal == 0x80) smbVal = 0x00;
                                pos1 = vt.DDRRefToSMBVal.IndexOf(smbVal);

                                if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol1 = vt.DDRRef[pos1];
                            }
                        }
                        //取得應該要刷新的值
                        value = m_RefVol1;
                        break;
                    }
                case (int)SYSTEMINFOR.DDR_REFCS: {
                        if (bHWAction) {
                            if (SystemInfor((int)SYSTEMINFOR.DDR_REFCS) != "") {
                                // Slave 0x28, port 0x01. Here the fold goes the other way: a raw 0
                                // becomes 0x80, because buildRefVolTable2 stores 128 as the first
                                // entry of its upper segment.
                                smbVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x01));
                                // With a PLL entry of 120000, 0x80 is position 96 of DDRRef2,
                                // which holds 60000.
                                if (smbVal == 0) smbVal = 0x80;
                                pos1 = vt.DDRRef2ToSMBVal.IndexOf(smbVal);

                                if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol2 = vt.DDRRef2[pos1];
                            }
                        }
                        //取得應該要刷新的值
                        value = m_RefVol2;
                        break;
                    }
                case (int)SYSTEMINFOR.DDR_REFDQ: {
                        if (bHWAction) {
                            if (SystemInfor((int)SYSTEMINFOR.DDR_REFDQ) != "") {
                                // Slave 0x28, port 0x02, looked up in the DDRRef2 tables with the
                                // same 0-to-0x80 fold as the line above.
                                smbVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x02));
                                if (smbVal == 0) smbVal = 0x80;
                                pos1 = vt.DDRRef2ToSMBVal.IndexOf(smbVal);

                                if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol3 = vt.DDRRef2[pos1];
                            }
                        }
                        //取得應該要刷新的值
                        value = m_RefVol3;
                        break;
                    }
                case (int)SYSTEMINFOR.DDR_VDDQ: {
                        if (bHWAction) {
                            if (SystemInfor((int)SYSTEMINFOR.DDR_VDDQ) != "") {
                                // Slave 0x2a, port 0x01; the table layout is the same as Vol4, so
                                // a raw 0x00 maps to 100000.
                                smbVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x2a, 0x01));
                                if (smbVal == 0x80) smbVal = 0x00;
                                pos1 = vt.DDRRef4ToSMBVal.IndexOf(smbVal);

                                if (pos1 >= 0 && pos1 < vt.DDRRef4.Count()) m_RefVol4 = vt.DDRRef4[pos1];
                            }
                        }
                        //取得應該要刷新的值
                        value = m_RefVol4;
                        break;
                    }
                case (int)SYSTEMINFOR.GTVoltage: {
                        if (bHWAction) {
                            if (SystemInfor((int)SYSTEMINFOR.m_GT_V) != "") {
                                // Same snapping as the core voltage: the controller reading is
                                // replaced by the DDRRef5 entry that GetVoltageDiscount ranks
                                // lowest, earlier entry winning ties.
                                m_RefVol5 = up9506.getGPUVoltage(0x8a);
                                pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                                if (pos1 >= 0 && pos1 < vt.DDRRef5.Count) m_RefVol5 = vt.DDRRef5[pos1];
                            }
                        }
                        //取得應該要刷新的值
                        value = m_RefVol5;
                        break;
                    }
                case (int)SYSTEMINFOR.PCHCore: {
                        if (bHWAction) {
                            if (SystemInfor((int)SYSTEMINFOR.PCHCore) != "") {
                                // Slave 0x2a, port 0x03; DDRRef6 starts its upper segment at raw
                                // 0x00 = 100000.
                                smbVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x2a, 0x03));
                                if (smbVal == 0x80) smbVal = 0x00;
                                pos1 = vt.DDRRef6ToSMBVal.IndexOf(smbVal);
                                if (pos1 >= 0 && pos1 < vt.DDRRef6.Count()) m_RefVol6 = vt.DDRRef6[pos1];
                            }
                        }
                        //取得應該要刷新的值
                        value = m_RefVol6;
                        break;
                    }
                case (int)SYSTEMINFOR.V2Run: {
                        if (bHWAction) {
                            if (SystemInfor((int)SYSTEMINFOR.V2Run) != "") {
                                // Slave 0x26, port 0x02. DDRRef7 stores 0x80 as the first
                                // upper-segment value (100000), so a raw 0 is folded up to 0x80
                                // before the lookup.
                                smbVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x02));
                                if (smbVal == 0) smbVal = 0x80;
                                pos1 = vt.DDRRef7ToSMBVal.IndexOf(smbVal);

                                if (pos1 >= 0 && pos1 < vt.DDRRef7.Count()) m_RefVol7 = vt.DDRRef7[pos1];
                            }
                        }
                        //取得應該要刷新的值
                        value = m_RefVol7;
                        break;
                    }
                case (int)SYSTEMINFOR.CPUVCCSA: {
                        if (bHWAction) {
                            if (SystemInfor((int)SYSTEMINFOR.CPUVCCSA) != "") {
                                // Slave 0x20, port 0x03; a raw 0x80 is folded to 0x00, which is
                                // 105000 in DDRRef8.
                                smbVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x03));
                                if (smbVal == 0x80) smbVal = 0x00;
                                pos1 = vt.DDRRef8ToSMBVal.IndexOf(smbVal);

                                if (pos1 >= 0 && pos1 < vt.DDRRef8.Count()) m_RefVol8 = vt.DDRRef8[pos1];
                            }
                        }
                        //取得應該要刷新的值
                        value = m_RefVol8;
                        break;
                    }
                case (int)SYSTEMINFOR.CPUVCCGI: {
                        if (bHWAction) {
                            if (SystemInfor((int)SYSTEMINFOR.CPUVCCGI) != "") {
                                smbVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x2a, 0x03));
                                if (smbVal == 0x80) smbVal = 0x00;
                                pos1 = vt.DDRRef9ToSMBVal.IndexOf(smbVal);

                                if (pos1 >= 0 && pos1 < vt.DDRRef9.Count()) m_RefVol9 = vt.DDRRef9[pos1];
                            }
                        }
                        //取得應該要刷新的值
                        value = m_RefVol9;
                        break;
                    }
                case (int)SYSTEMINFOR.CPUVCCSFR: {
                        if (bHWAction) {
                            if (SystemInfor((int)SYSTEMINFOR.CPUVCCSFR) != "") {
                                // Slave 0x26, port 0x01; DDRRef10 maps raw 0x00 to 330000 and its
                                // lower segment 138..129 to 320000..329000.
                                smbVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01));
                                if (smbVal == 0x80) smbVal = 0x00;
                                pos1 = vt.DDRRef10ToSMBVal.IndexOf(smbVal);

                                if (pos1 >= 0 && pos1 < vt.DDRRef10.Count()) m_RefVol10 = vt.DDRRef10[pos1];
                            }
                        }
                        //取得應該要刷新的值
                        value = m_RefVol10;
                        break;
                    }
                case (int)SYSTEMINFOR.VoltageOffset1: {
                        if (bHWAction) {
                            if (SystemInfor((int)SYSTEMINFOR.VoltageOffset1) != "") {
                                // The plane numbers passed to getVolOffset are 0, 2, 1, 3, 4, 5
                                // for offsets 1 to 6; setVol passes the same numbers to
                                // setVolOffset, so a read and a write for one item address the
                                // same plane.
                                m_VolOffset1 = getVolOffset(0);
                                // Offset tables hold multiples of 100, so a reading that is not
                                // one (say 5050) gives position -1 while the value itself is still
                                // returned.
                                pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                            }
                        }
                        //取得應該要刷新的值
                        value = m_VolOffset1;
                        break;
                    }
                case (int)SYSTEMINFOR.VoltageOffset2: {
                        if (bHWAction) {
                            if (SystemInfor((int)SYSTEMINFOR.VoltageOffset2) != "") {
                                m_VolOffset2 = getVolOffset(2);
                                pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                            }
                        }
                        //取得應該要刷新的值
                        value = m_VolOffset2;
                        break;
                    }
                case (int)SYSTEMINFOR.VoltageOffset3: {
                        if (bHWAction) {
                            if (SystemInfor((int)SYSTEMINFOR.VoltageOffset3) != "") {
                                m_VolOffset3 = getVolOffset(1);
                                pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                            }
                        }
                        //取得應該要刷新的值
                        value = m_VolOffset3;
                        break;
                    }
                case (int)SYSTEMINFOR.VoltageOffset4: {
                        if (bHWAction) {
                            if (SystemInfor((int)SYSTEMINFOR.VoltageOffset4) != "") {
                                m_VolOffset4 = getVolOffset(3);
                                pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                            }
                        }
                        //取得應該要刷新的值
                        value = m_VolOffset4;
                        break;
                    }
                case (int)SYSTEMINFOR.VoltageOffset5: {
                        if (bHWAction) {
                            if (SystemInfor((int)SYSTEMINFOR.VoltageOffset5) != "") {
                                m_VolOffset5 = getVolOffset(4);
                                pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                            }
                        }
                        //取得應該要刷新的值
                        value = m_VolOffset5;
                        break;
                    }
                case (int)SYSTEMINFOR.VoltageOffset6: {
                        if (bHWAction) {
                            if (SystemInfor((int)SYSTEMINFOR.VoltageOffset6) != "") {
                                m_VolOffset6 = getVolOffset(5);
                                pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                            }
                        }
                        value = m_VolOffset6;
                        break;
                    }

                case (int)SYSTEMINFOR.m_HWVol_CPU_Core: {
                        if (bHWAction) {
                            if (SystemInfor((int)SYSTEMINFOR.m_HWVol_CPU_Core) != "") {
                                // Single sensor read with no retry; a reading of 1200 comes out as
                                // 1200 * 100 / 100000 = 1.2.
                                m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8b);
                            }
                        }
                        value = m_HWVol1 * 100;
                        break;
                    }
                case (int)SYSTEMINFOR.m_HWVol_CPU_Analog: {
                        if (bHWAction) {
                            if (SystemInfor((int)SYSTEMINFOR.m_HWVol_CPU_Analog) != "") {
                                int charge_check = 0;
                                // Repeats the read while it is zero or negative: the counter
                                // allows seven reads in total, and after the seventh the last
                                // reading is kept even if it is still not positive.
                                do {
                                    // The sensor value is doubled on each read, so the loop
                                    // condition tests the doubled value.
                                    m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8d) * 2;
                                    if (charge_check > 5)
                                        break;
                                    else
                                        charge_check++;
                                }
                                while (m_HWVol2 <= 0);
                            }
                        }
                        value = m_HWVol2 * 100;
                        break;
                    }
                case (int)SYSTEMINFOR.m_HWVol_CPU_Analog18: {
                        if (bHWAction) {
                            if (SystemInfor((int)SYSTEMINFOR.m_HWVol_CPU_Analog18) != "") {
                                int charge_check = 0;
                                do {
                                    // The same sensor number 0x86 is also read for the GT and SA
                                    // items below, each into its own field.
                                    m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                    if (charge_check > 5)
                                        break;
                                    else
                                        charge_check++;
                                }
                                while (m_HWVol3 <= 0);
                            }
                        }
                        value = m_HWVol3 * 100;
                        break;
                    }
                case (int)SYSTEMINFOR.m_HWVol_CPU_IO: {
                        if (bHWAction) {
                            if (SystemInfor((int)SYSTEMINFOR.m_HWVol_CPU_IO) != "") {
                                int charge_check = 0;
                                do {
                                    m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8a);
                                    if (charge_check > 5)
                                        break;
                                    else
                                        charge_check++;
                                }
                                while (m_HWVol4 <= 0);
                            }
                        }
                        value = m_HWVol4 * 100;
                        break;
                    }
                case (int)SYSTEMINFOR.m_HWVol_PCH_IO: {
                        if (bHWAction) {
                            if (SystemInfor((int)SYSTEMINFOR.m_HWVol_PCH_IO) != "") {
                                int charge_check = 0;
                                do {
                                    m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8c);
                                    if (charge_check > 5)
                                        break;
                                    else
                                        charge_check++;
                                }
                                while (m_HWVol5 <= 0);
                            }
                        }
                        value = m_HWVol5 * 100;
                        break;
                    }
                case (int)SYSTEMINFOR.m_HWVol_CPU_GT_V: {
                        if (bHWAction) {
                            if (SystemInfor((int)SYSTEMINFOR.m_HWVol_CPU_GT_V) != "") {
                                int charge_check = 0;
                                do {
                                    m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                    if (charge_check > 5)
                                        break;
                                    else
                                        charge_check++;
                                }
                                while (m_HWVol6 <= 0);
                            }
                        }
                        value = m_HWVol6 * 100;
                        break;
                    }
                case (int)SYSTEMINFOR.m_HWVol_CPU_SA: {
                        if (bHWAction) {
                            if (SystemInfor((int)SYSTEMINFOR.m_HWVol_CPU_SA) != "") {
                                int charge_check = 0;
                                do {
                                    m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                    if (charge_check > 5)
                                        break;
                                    else
                                        charge_check++;
                                }
                                while (m_HWVol7 <= 0);
                            }
                        }
                        value = m_HWVol7 * 100;
                        break;
                    }
                default:
                    break;
            }

            // Common scaling for every branch: table entries of 1/100000 units become the returned
            // figure, so 105000 is returned as 1.05 and a sensor field (already multiplied by 100)
            // as value / 1000.
            value = value / 100000;

            return value;
        }
        /// <summary>
        /// Returns the table position of the default setting for Vol, or -1 for an item with no
        /// case or a default value missing from its table; the result is a position, not a voltage.
        /// </summary>
        public override double getVolDefault(int Vol) {
            double value = -1;
            switch (Vol) {
                case (int)SYSTEMINFOR.RingOpen:
                    value = 0;
                    break;
                //-----CPU Ratio-----
                case (int)SYSTEMINFOR.CPURatio:
                    int maxE = 0, maxP = 0;
                    // Fills maxE and maxP by reference; only maxE is used, and it is cast to float
                    // to match the entries of vt.Multiplier.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref maxE, ref maxP);
                    value = vt.Multiplier.IndexOf((float)maxE);
                    break;
                //-----GPU Ratio-----
                case (int)SYSTEMINFOR.GPURatio:
                    // SystemInfor always returns "1" for m_GPURatio, so the memory read below runs
                    // every time.
                    if (SystemInfor((int)SYSTEMINFOR.m_GPURatio) != "") {
                        int iTemp = 0;
                        // The ratio read at this fixed physical address becomes the default only
                        // if vt.GPURatio contains it; otherwise IndexOf gives -1.
                        iTemp = Class_PELRAVELCommService.readMemory(0xFED15998);
                        value = Convert.ToDouble(vt.GPURatio.IndexOf(iTemp));

                    }
                    break;

                //------Volatage-----
                case (int)SYSTEMINFOR.CPUVcore: {
                        long vcore = 120000;
                        // When Vol1 comes from buildVolTable1 its entry 0 is -1, so the default
                        // resolves to position 0, the -1 entry, rather than to 120000 at position
                        // 121.
                        if (vt.Vol1[0] < 0) vcore = -1;
                        value = vt.Vol1.IndexOf(vcore);
                        break;
                    }
                case (int)SYSTEMINFOR.SAVoltage: {
                        // At 2300 or above the default is 115000 (position 55 of Vol2); below it
                        // is raw 0x80, position 45, which is 105000.
                        if (fdramfreq >= 2300) {
                            value = vt.Vol2.IndexOf(115000);
                        } else {
                            value = vt.Vol2ToSMBVal.IndexOf(0x80);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.IOVoltage: {
                        // At 2300 or above the default is 110000 (position 50 of Vol3); below it
                        // is raw 0x00, position 35, which is 95000.
                        if (fdramfreq >= 2300) {
                            value = vt.Vol3.IndexOf(110000);
                        } else {
                            value = vt.Vol3ToSMBVal.IndexOf(0x00);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.VPOCVoltage: {
                        // Raw 0x00 is position 40 of Vol4, the 100000 entry.
                        value = vt.Vol4ToSMBVal.IndexOf(0x00);
                        break;
                    }
                case (int)SYSTEMINFOR.DramVoltage: {
                        // 130000 is position 70 of Vol5 and 120000 is position 60, both in the
                        // upper segment that starts at raw 0x00.
                        value = vt.Vol5.IndexOf(MOTHERBOARD_VARIABLE.bNewCPU ? 130000 : 120000);
                        break;
                    }
                case (int)SYSTEMINFOR.PLLSFR: {
                        value = vt.Vol6ToSMBVal.IndexOf(0x00);
                        break;
                    }
                case (int)SYSTEMINFOR.DDR_REFCA: {
                        // Raw 0x00 is position 126 of DDRRef, the 250000 entry.
                        value = vt.DDRRefToSMBVal.IndexOf(0x00);
                        break;
                    }
                case (int)SYSTEMINFOR.DDR_REFCS:
                case (int)SYSTEMINFOR.DDR_REFDQ: {
                        // The position of raw 0x80 depends on how large buildRefVolTable2 made the
                        // lower segment; with a PLL entry of 120000 it is 96, the 60000 entry.
                        value = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                        break;
                    }
                case (int)SYSTEMINFOR.DDR_VDDQ: {
                        value = vt.DDRRef4ToSMBVal.IndexOf(0x00);
                        break;
                    }
                case (int)SYSTEMINFOR.GTVoltage: {
                        // With DDRRef5 from buildRefVolTable5 the first entry is -1, so the
                        // default is position 0 instead of 100000 at position 81.
                        long GTVol = 100000;
                        if (vt.DDRRef5[0] < 0) GTVol = -1;
                        value = vt.DDRRef5.IndexOf(GTVol);

                        break;
                    }
                case (int)SYSTEMINFOR.PCHCore:
                    value = vt.DDRRef6ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.V2Run: {
                        // Raw 0x80 is position 40 of DDRRef7, the 100000 entry.
                        value = vt.DDRRef7ToSMBVal.IndexOf(0x80);
                        break;
                    }
                case (int)SYSTEMINFOR.CPUVCCSA: {
                        // Raw 0x00 is position 45 of DDRRef8 (105000).
                        value = vt.DDRRef8ToSMBVal.IndexOf(0x00);
                        break;
                    }
                case (int)SYSTEMINFOR.CPUVCCGI: {

                        // Raw 0x00 is position 35 of DDRRef9 (95000).
                        value = vt.DDRRef9ToSMBVal.IndexOf(0x00);

                        break;
                    }
                case (int)SYSTEMINFOR.CPUVCCSFR: {
                        // Raw 0x00 is position 10 of DDRRef10 (330000).
                        value = vt.DDRRef10ToSMBVal.IndexOf(0x00);
                        break;
                    }
                case (int)SYSTEMINFOR.VoltageOffset1:
                case (int)SYSTEMINFOR.VoltageOffset2:
                case (int)SYSTEMINFOR.VoltageOffset3:
                case (int)SYSTEMINFOR.VoltageOffset4:
                case (int)SYSTEMINFOR.VoltageOffset5:
                case (int)SYSTEMINFOR.VoltageOffset6:
                    // All six offset tables hold 0, 100, ... 99000 in the same order, so position
                    // 0 is the zero offset for each of them.
                    value = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return value;
        }

        #region IsWarningLevel
        /// <summary>
        /// Reports whether the table entry at pos is at or above the upper threshold for that item
        /// (FSB also warns below its lower bound). pos must be a valid index into the item's table,
        /// since the indexer is used directly; unlisted items return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype) {
            bool f = false;
            switch (Vtype) {
                case (int)SYSTEMINFOR.FSB:
                    // FSB is the only item with a two-sided check: entries above 103 or below 97
                    // warn.
                    if ((vt.FSB[pos] > (float)VOLTAGE_THRESHOLD.FSB_Upper) || (vt.FSB[pos] < (float)VOLTAGE_THRESHOLD.FSB_Lower))
                        f = true;
                    break;
                case (int)SYSTEMINFOR.CPUVcore:
                    // Example: Vol1[153] = 60000 + 500 * 152 = 136000, which equals Vol1_Upper, so
                    // position 153 and above warn.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        f = true;
                    break;
                case (int)SYSTEMINFOR.SAVoltage:
                    // Example: 121000 sits at position 61 of Vol2 (45 lower entries plus 16 steps
                    // from 105000), the first position that warns.
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        f = true;
                    break;
                case (int)SYSTEMINFOR.IOVoltage:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        f = true;
                    break;
                case (int)SYSTEMINFOR.VPOCVoltage:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        f = true;
                    break;
                case (int)SYSTEMINFOR.DramVoltage:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        f = true;
                    break;
                case (int)SYSTEMINFOR.PLLSFR:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        f = true;
                    break;
                case (int)SYSTEMINFOR.DDR_REFCA:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        f = true;
                    break;
                case (int)SYSTEMINFOR.DDR_REFCS:
                case (int)SYSTEMINFOR.DDR_REFDQ:
                    // Both DDR reference items are checked against DDRRef2 and RefVol2_Upper.
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        f = true;
                    break;
                case (int)SYSTEMINFOR.DDR_VDDQ:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        f = true;
                    break;
                case (int)SYSTEMINFOR.GTVoltage:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        f = true;
                    break;
                case (int)SYSTEMINFOR.PCHCore:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        f = true;
                    break;
                case (int)SYSTEMINFOR.V2Run:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        f = true;
                    break;
                case (int)SYSTEMINFOR.CPUVCCSA:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        f = true;
                    break;
                case (int)SYSTEMINFOR.VoltageOffset1:
                case (int)SYSTEMINFOR.VoltageOffset2:
                    // In an offset table 5000 sits at position 50, so positions 50 and above warn
                    // for these two items.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        f = true;
                    break;
                case (int)SYSTEMINFOR.VoltageOffset3:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        f = true;
                    break;
                case (int)SYSTEMINFOR.VoltageOffset4:
                case (int)SYSTEMINFOR.VoltageOffset5:
                case (int)SYSTEMINFOR.VoltageOffset6:
                    // 20000 sits at position 200 of the offset table.
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        f = true;
                    break;
            }
            return f;
        }
        #endregion IsWarningLevel

        #region getWarningLevel
        /// <summary>
        /// Returns the slider bounds for an item: minIndex is always 0 for the listed voltage
        /// items, and maxIndex is the position nearest the item's upper threshold. Items with no
        /// case leave both ref values as the caller passed them.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex) {
            string strTemp;
            int iVol, iVol2, iVol3, iVol4, iVol5, iVol6, iRefVol, iRefVol2, iRefVol4, iRefVol5, iRefVol6, iRefVol7, iRefVol8, iVolOffset1, iVolOffset3, iVolOffset4;

            switch (Vtype) {
                case (int)SYSTEMINFOR.FSB:
                    // Exact lookups of 97 and 103; when either is missing the bound falls back to
                    // the start or end of the FSB table.
                    minIndex = (vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1) ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = (vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1) ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)SYSTEMINFOR.CPUVcore: {
                        var f = true;
                        // The chosen entry is converted to text and back to a number before the
                        // lookup; if GetVoltageDiscount ranks 136000 itself first, maxIndex
                        // becomes 153.
                        strTemp = vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                        iVol = (int)Convert.ToDouble(strTemp);
                        // A miss falls back to position 0 for the voltage items, which limits the
                        // range to the first entry.
                        if (vt.Vol1.IndexOf(iVol) > -1) maxIndex = vt.Vol1.IndexOf(iVol);
                        else maxIndex = 0;
                        f = false;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.SAVoltage: {
                        var f = true;
                        // If the threshold 121000 is picked, maxIndex is 61; the same pattern
                        // repeats for the items below with their own tables and thresholds.
                        iVol2 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                        if (vt.Vol2.IndexOf(iVol2) > -1) maxIndex = vt.Vol2.IndexOf(iVol2);
                        else maxIndex = 0;
                        f = false;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.IOVoltage: {
                        var f = true;
                        iVol3 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                        if (vt.Vol3.IndexOf(iVol3) > -1) maxIndex = vt.Vol3.IndexOf(iVol3);
                        else maxIndex = 0;
                        f = false;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.VPOCVoltage: {
                        var f = true;
                        iVol4 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                        if (vt.Vol4.IndexOf(iVol4) > -1) maxIndex = vt.Vol4.IndexOf(iVol4);
                        else maxIndex = 0;
                        f = false;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.DramVoltage: {
                        var f = true;
                        iVol5 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                        if (vt.Vol5.IndexOf(iVol5) > -1) maxIndex = vt.Vol5.IndexOf(iVol5);
                        else maxIndex = 0;
                        f = false;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.PLLSFR: {
                        var f = true;
                        iVol6 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                        if (vt.Vol6.IndexOf(iVol6) > -1) maxIndex = vt.Vol6.IndexOf(iVol6);
                        else maxIndex = 0;
                        f = false;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.DDR_REFCA: {
                        var f = true;
                        iRefVol = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                        if (vt.DDRRef.IndexOf(iRefVol) > -1) maxIndex = vt.DDRRef.IndexOf(iRefVol);
                        else maxIndex = 0;
                        f = false;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.DDR_REFCS:
                case (int)SYSTEMINFOR.DDR_REFDQ: {
                        var f = true;
                        iRefVol2 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                        if (vt.DDRRef2.IndexOf(iRefVol2) > -1) maxIndex = vt.DDRRef2.IndexOf(iRefVol2);
                        else maxIndex = 0;
                        f = false;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.DDR_VDDQ: {
                        var f = true;
                        iRefVol4 = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                        if (vt.DDRRef4.IndexOf(iRefVol4) > -1) maxIndex = vt.DDRRef4.IndexOf(iRefVol4);
                        else maxIndex = 0;
                        f = false;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.GTVoltage: {
                        var f = true;
                        iRefVol5 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                        if (vt.DDRRef5.IndexOf(iRefVol5) > -1) maxIndex = vt.DDRRef5.IndexOf(iRefVol5);
                        else maxIndex = 0;
                        f = false;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.PCHCore: {
                        var f = true;
                        iRefVol6 = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                        if (vt.DDRRef6.IndexOf(iRefVol6) > -1) maxIndex = vt.DDRRef6.IndexOf(iRefVol6);
                        else maxIndex = 0;
                        f = false;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.V2Run: {
                        var f = true;
                        iRefVol7 = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                        if (vt.DDRRef7.IndexOf(iRefVol7) > -1) maxIndex = vt.DDRRef7.IndexOf(iRefVol7);
                        else maxIndex = 0;
                        f = false;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.CPUVCCSA: {
                        var f = true;
                        iRefVol8 = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                        if (vt.DDRRef8.IndexOf(iRefVol8) > -1) maxIndex = vt.DDRRef8.IndexOf(iRefVol8);
                        else maxIndex = 0;
                        f = false;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.VoltageOffset1:
                case (int)SYSTEMINFOR.VoltageOffset2: {
                        var f = true;
                        iVolOffset1 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset2_Upper, p)).First();
                        // For the offset items a miss falls back to the last position instead of
                        // 0, leaving the whole table available.
                        if (vt.VolOffset1.IndexOf(iVolOffset1) > -1) maxIndex = vt.VolOffset1.IndexOf(iVolOffset1);
                        else maxIndex = vt.VolOffset1.Count - 1;
                        f = false;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.VoltageOffset3: {
                        var f = true;
                        iVolOffset3 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                        if (vt.VolOffset3.IndexOf(iVolOffset3) > -1) maxIndex = vt.VolOffset3.IndexOf(iVolOffset3);
                        else maxIndex = vt.VolOffset3.Count - 1;
                        f = false;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.VoltageOffset4:
                case (int)SYSTEMINFOR.VoltageOffset5:
                case (int)SYSTEMINFOR.VoltageOffset6: {
                        var f = true;
                        iVolOffset4 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                        if (vt.VolOffset4.IndexOf(iVolOffset4) > -1) maxIndex = vt.VolOffset4.IndexOf(iVolOffset4);
                        else maxIndex = vt.VolOffset4.Count - 1;
                        f = false;
                        minIndex = 0;
                    }
                    break;
            }
        }
        #endregion getWarningLevel

        #region 相關電壓設定Table
        /// <summary>
        /// Thresholds in the same 1/100000 units as the tables (136000 corresponds to 1.36 from
        /// getVol); FSB bounds are compared with vt.FSB entries directly.
        /// </summary>
        private enum VOLTAGE_THRESHOLD : int {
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
        /// Fills Vol1 with a leading -1 and then 60000 to 155000 in steps of 500: 191 steps plus
        /// the -1 entry, 192 entries in total.
        /// </summary>
        private void buildVolTable1() {
            long vol_start = 60000,
                vol_end = 155000,
                vol_temp = 0;
            int c = 0;

            // The -1 entry at position 0 is the one getVolDefault selects when its first entry is
            // negative.
            vt.Vol1.Add(-1);

            // The loop stops only on an exact match with vol_end, so the end must stay start plus
            // a whole number of 500 steps; like the other builders it appends without clearing, so
            // it must run once per instance.
            do {
                vol_temp = vol_start + (500 * c);
                vt.Vol1.Add(vol_temp);
                c++;
            }
            while (vol_temp != vol_end);
        }

        /// <summary>
        /// Builds two linear segments that stay index-aligned between Vol2ToSMBVal and Vol2, 141
        /// entries in total.
        /// </summary>
        private void buildVolTable2() {
            // Raw 45 down to 1 maps to 60000 up to 104000 in steps of 1000: for i = 44, (44 - 45)
            // * 44000 / -44 = 1000, giving 61000. Multiplication happens before the integer
            // division, so each step is exact.
            for (int i = 45; i >= 1; i--) {
                vt.Vol2ToSMBVal.Add(i); //smbus value for register

                vt.Vol2.Add(
                    60000 + //lower val
                    (
                        (Math.Abs(
                            (i - 45) * //change factor
                            (104000 - 60000) / //voltage range from smbus value 45 to 1
                            (1 - 45)  //smbus value range
                        ))
                    )
                );
            }

            // Raw 0x80 to 0xdf maps to 105000 up to 200000, 1000 per raw step; 0x80 lands at
            // position 45.
            for (int i = 0x80; i <= 0xdf; i++) {
                vt.Vol2ToSMBVal.Add(i); //smbus value for register

                vt.Vol2.Add(
                    105000 + //lower val
                    (
                        (Math.Abs(
                            (i - 128) * //change factor
                            (200000 - 105000) / //voltage range from smbus value 128 to 223
                            (223 - 128)  //smbus value range
                        ))
                    )
                );
            }
        }

        /// <summary>
        /// Raw 163 down to 129 maps to 60000 up to 94000, 35 entries at 1000 per step.
        /// </summary>
        private void buildVolTable3() {
            for (int i = 163; i >= 129; i--) {
                vt.Vol3ToSMBVal.Add(i); //smbus value for register

                vt.Vol3.Add(
                    60000 + //lower val
                    (
                        (Math.Abs(
                            (i - 163) * //change factor
                            (94000 - 60000) / //voltage range from smbus value 163 to 129
                            (129 - 163)  //smbus value range
                        ))
                    )
                );
            }

            // Raw 0 to 105 maps to 95000 up to 200000; raw 0 is position 35.
            for (int i = 0x00; i <= 0x69; i++) {
                vt.Vol3ToSMBVal.Add(i); //smbus value for register

                vt.Vol3.Add(
                    95000 + //lower val
                    (
                        (Math.Abs(
                            (i - 0) * //change factor
                            (200000 - 95000) / //voltage range from smbus value 0 to 105
                            (105 - 0)  //smbus value range
                        ))
                    )
                );
            }
        }

        /// <summary>
        /// Raw 168 down to 129 maps to 60000 up to 99000, 40 entries.
        /// </summary>
        private void buildVolTable4() {
            for (int i = 168; i >= 129; i--) {
                vt.Vol4ToSMBVal.Add(i); //smbus value for register

                vt.Vol4.Add(
                    60000 + //lower val
                    (
                        (Math.Abs(
                            (i - 168) * //change factor
                            (99000 - 60000) / //voltage range from smbus value 168 to 129
                            (129 - 168)  //smbus value range
                        ))
                    )
                );
            }

            // Raw 0 to 100 maps to 100000 up to 200000 at 1000 per step; raw 0 is position 40.
            for (int i = 0x00; i <= 0x64; i++) {
                vt.Vol4ToSMBVal.Add(i); //smbus value for register

                vt.Vol4.Add(
                    100000 +//lower val
                    (
                        (Math.Abs((i - 0) * (200000 - 100000) / (100 - 0)))
                    )
                );
            }
        }

        /// <summary>
        /// Raw 188 down to 129 maps to 60000 up to 119000, 60 entries.
        /// </summary>
        private void buildVolTable5() {
            for (int i = 188; i >= 129; i--) {
                vt.Vol5ToSMBVal.Add(i); //smbus value for register

                vt.Vol5.Add(
                    60000 + //lower val
                    (
                        (Math.Abs(
                            (i - 188) * //change factor
                            (119000 - 60000) / //voltage range from smbus value 188 to 129
                            (129 - 188)  //smbus value range
                        ))
                    )
                );
            }

            // Raw 0 to 80 maps to 120000 up to 200000, 1000 per step, starting at position 60.
            for (int i = 0x00; i <= 80; i++) {
                vt.Vol5ToSMBVal.Add(i); //smbus value for register

                vt.Vol5.Add(
                    120000 +//lower val
                    (
                        (Math.Abs((i - 0) * (200000 - 120000) / (80 - 0)))
                    )
                );
            }
        }

        /// <summary>
        /// Same lower segment as the DRAM table: raw 188 down to 129 maps to 60000 up to 119000.
        /// </summary>
        private void buildVolTable6() {
            for (int i = 188; i >= 129; i--) {
                vt.Vol6ToSMBVal.Add(i); //smbus value for register

                vt.Vol6.Add(
                    60000 + //lower val
                    (
                        (Math.Abs(
                            (i - 188) * //change factor
                            (119000 - 60000) / //voltage range from smbus value 188 to 129
                            (129 - 188)  //smbus value range
                        ))
                    )
                );
            }

            // Raw 0 to 60 maps to 120000 up to 180000; the table has 121 entries, and the stepped
            // writes in setVol move through these positions.
            for (int i = 0x00; i <= 0x3c; i++) {
                vt.Vol6ToSMBVal.Add(i); //smbus value for register

                vt.Vol6.Add(
                    120000 +//lower val
                    (
                        (Math.Abs((i - 0) * (180000 - 120000) / (60 - 0)))
                    )
                );
            }
        }

        /// <summary>
        /// Each offset table holds 991 entries: raw value i paired with offset i * 100, from 0 to
        /// 99000, so a position equals its raw value.
        /// </summary>
        private void buildVolOffsetTable1() {
            for (int i = 0; i <= 990; i++) {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100);
            }
        }

        private void buildVolOffsetTable2() {
            for (int i = 0; i <= 990; i++) {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100);
            }
        }

        private void buildVolOffsetTable3() {
            for (int i = 0; i <= 990; i++) {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100);
            }
        }

        private void buildVolOffsetTable4() {
            for (int i = 0; i <= 990; i++) {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100);
            }
        }

        private void buildVolOffsetTable5() {
            for (int i = 0; i <= 990; i++) {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100);
            }
        }

        private void buildVolOffsetTable6() {
            for (int i = 0; i <= 990; i++) {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
            }
        }
        #endregion

        #endregion
        #region "取得電壓value和index"
        /// <summary>
        /// Fills the table or list that backs one item. Voltage tables are built only when
        /// SystemInfor names the item; the ratio tables are filled only while empty.
        /// </summary>
        private void buildTable(int Vol) {
            switch (Vol) {
                case (int)SYSTEMINFOR.GPURatio:
                    // The Count checks keep a second call from appending a duplicate set of
                    // ratios; the FSB table has no such check.
                    if (vt.GPURatio.Count == 0) CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.RingOpen:
                    if (vt.RingRatio.Count == 0) CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.CPURatio:
                    if (vt.Multiplier.Count == 0) CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.FSB:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.CPUVcore:
                    // Gated by the same SystemInfor key that getVol and setVol check, so a gated
                    // item never has a table to index into.
                    if (SystemInfor((int)SYSTEMINFOR.m_CPU_V) != "") buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.SAVoltage:
                    if (SystemInfor((int)SYSTEMINFOR.m_SA_V) != "") buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.IOVoltage:
                    if (SystemInfor((int)SYSTEMINFOR.m_IO_V) != "") buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.VPOCVoltage:
                    if (SystemInfor((int)SYSTEMINFOR.VPOCVoltage) != "") buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.DramVoltage:
                    if (SystemInfor((int)SYSTEMINFOR.DramVoltage) != "") buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.PLLSFR:
                    if (SystemInfor((int)SYSTEMINFOR.PLLSFR) != "") buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.DDR_REFCA:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_REFCA) != "") buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.DDR_REFCS:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_REFCS) != "") buildRefVolTable2();
                    break;
                case (int)SYSTEMINFOR.DDR_REFDQ:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_REFDQ) != "") buildRefVolTable3();
                    break;
                case (int)SYSTEMINFOR.DDR_VDDQ:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VDDQ) != "") buildRefVolTable4();
                    break;
                case (int)SYSTEMINFOR.GTVoltage:
                    if (SystemInfor((int)SYSTEMINFOR.m_GT_V) != "") buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.PCHCore:
                    if (SystemInfor((int)SYSTEMINFOR.PCHCore) != "") buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.V2Run:
                    if (SystemInfor((int)SYSTEMINFOR.V2Run) != "") buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.CPUVCCSA:
                    if (SystemInfor((int)SYSTEMINFOR.CPUVCCSA) != "") buildRefVolTable8();
                    break;
                case (int)SYSTEMINFOR.CPUVCCGI:
                    if (SystemInfor((int)SYSTEMINFOR.CPUVCCGI) != "") buildRefVolTable9();
                    break;
                case (int)SYSTEMINFOR.CPUVCCSFR:
                    if (SystemInfor((int)SYSTEMINFOR.CPUVCCSFR) != "") buildRefVolTable10();
                    break;
                case (int)SYSTEMINFOR.VoltageOffset1:
                    if (SystemInfor((int)SYSTEMINFOR.VoltageOffset1) != "") buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.VoltageOffset2:
                    if (SystemInfor((int)SYSTEMINFOR.VoltageOffset2) != "") buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.VoltageOffset3:
                    if (SystemInfor((int)SYSTEMINFOR.VoltageOffset3) != "") buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.VoltageOffset4:
                    if (SystemInfor((int)SYSTEMINFOR.VoltageOffset4) != "") buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.VoltageOffset5:
                    if (SystemInfor((int)SYSTEMINFOR.VoltageOffset5) != "") buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.VoltageOffset6:
                    if (SystemInfor((int)SYSTEMINFOR.VoltageOffset6) != "") buildVolOffsetTable6();
                    break;

                // Adds 50 labels, "100 rpm" through "5000 rpm", to csFanThreshold.
                case (int)SYSTEMINFOR.m_CPUFan1SetRPM:
                    string msg;
                    for (int i = 1; i <= 50; i++) {
                        msg = (i * 100) + " rpm";
                        csFanThreshold.Add(msg);
                    }
                    break;

                //Fan control mode
                case (int)SYSTEMINFOR.m_CPUFan0:
                // Both fan items share the same four duty levels, added from highest to lowest.
                case (int)SYSTEMINFOR.m_PumpFan0:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// DDR reference table for the CA item, 254 entries: raw 254 down to 129 maps to 124000 up
        /// to 249000, then raw 0 to 127 maps to 250000 up to 377000, all in steps of 1000.
        /// </summary>
        private void buildRefVolTable() {
            for (int i = 254; i >= 129; i--) {
                vt.DDRRefToSMBVal.Add(i); //smbus value for register

                vt.DDRRef.Add(
                    124000 + //lower val
                    (
                        (Math.Abs(
                            (i - 254) * //change factor
                            (249000 - 124000) / //voltage range from smbus value 254 to 129
                            (129 - 254)  //smbus value range
                        ))
                    )
                );
            }

            for (int i = 0x00; i <= 0x7f; i++) {
                vt.DDRRefToSMBVal.Add(i); //smbus value for register

                vt.DDRRef.Add(
                    250000 +//lower val
                    (
                        (Math.Abs(
                            (i - 0) * //change factor
                            (377000 - 250000) / //voltage range from smbus value 0 to 127
                            (127 - 0)  //smbus value range
                        ))
                    )
                );
            }
        }

        /// <summary>
        /// Builds the reference table whose split point follows the current PLL voltage: the lower
        /// segment ends just below half of it and the upper segment starts at half of it, both in
        /// 500 steps. Unlike the other builders it clears both lists first, so running it again
        /// replaces the table.
        /// </summary>
        private void buildRefVolTable2() {
            var iVol = 0;
            // Reads the live PLL register to find its current position; this has to happen before
            // the lists are cleared and rebuilt.
            getVol((int)SYSTEMINFOR.PLLSFR, ref iVol, true);
            // Example: a PLL entry of 120000 gives upper = 60000; a negative position falls back
            // to the same 60000.
            long upper = (iVol >= 0) ? vt.Vol6[iVol] / 2 : 60000;

            long upperVal = 1;
            // The lower segment ends one 500 step below the split (59500 in the example); the
            // upper segment starts at raw 128 with the split value itself.
            long lowerVal = upper - 500;
            long midVal = 128;
            long lowerVol = upper;

            // Clears both lists together so that the raw and value lists stay index-aligned.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // Example: (59500 - 12000) / 500 + 1 = 96, so raw 96 down to 1 maps to 12000 up to
            // 59500 in steps of 500.
            var iMarVol1 = (int)(lowerVal - 12000) / 500 + 1;
            for (int i = iMarVol1; i >= upperVal; i--) {
                // Raw values above 0x7f are capped at 0x7f, which only happens when the split
                // voltage is high enough to need more than 127 lower steps.
                vt.DDRRef2ToSMBVal.Add(((i > 0x7f) ? (int)0x7f : i)); //smbus value for register

                vt.DDRRef2.Add(
                    12000 + //lower val
                    (
                        (Math.Abs((i - iMarVol1) * //change factor
                        (lowerVal - 12000) / //voltage range of the lower part
                        (upperVal - iMarVol1))  //smbus value range of the lower part
                        ))
                );
            }

            // Example: (123500 - 60000) / 500 + 128 = 255, so raw 128 to 255 maps to 60000 up to
            // 123500 in steps of 500.
            var iMarVol2 = (int)(123500 - lowerVol) / 500 + (int)midVal;
            for (int i = (int)midVal; i <= iMarVol2; i++) {
                // Raw values are capped at 254, so with the example split the last entry (123500)
                // stores 254.
                vt.DDRRef2ToSMBVal.Add(((i > 254) ? (int)254 : i)); //smbus value for register

                vt.DDRRef2.Add(
                    lowerVol + //lower val
                    (
                        (Math.Abs((i - midVal) * //change factor
                        (123500 - lowerVol) / //voltage range of the upper part
                        (iMarVol2 - midVal)  //smbus value range of the upper part
                        ))
                    )
                );
            }
        }

        /// <summary>
        /// Fixed version of the same two-segment layout: raw 96 down to 1 maps to 12000 up to 59500
        /// and raw 128 to 255 maps to 60000 up to 123500, 500 per step.
        /// </summary>
        private void buildRefVolTable3() {
            for (int i = 96; i >= 1; i--) {
                vt.DDRRef3ToSMBVal.Add(i); //smbus value for register

                vt.DDRRef3.Add(
                    12000 + //lower val
                    (
                        (Math.Abs(
                            (i - 96) * //change factor
                            (59500 - 12000) / //voltage range from smbus value 96 to 1
                            (1 - 96)  //smbus value range
                        ))
                    )
                );
            }

            for (int i = 128; i <= 0xff; i++) {
                vt.DDRRef3ToSMBVal.Add(i); //smbus value for register

                vt.DDRRef3.Add(
                    60000 + //lower val
                    (
                        (Math.Abs(
                            (i - 128) * //change factor
                            (123500 - 60000) / //voltage range from smbus value 128 to 255
                            (255 - 128)  //smbus value range
                        ))
                    )
                );
            }
        }

        /// <summary>
        /// Same layout as the VPOC table: raw 168 down to 129 gives 60000 to 99000, raw 0 to 100
        /// gives 100000 to 200000.
        /// </summary>
        private void buildRefVolTable4() {
            for (int i = 168; i >= 129; i--) {
                vt.DDRRef4ToSMBVal.Add(i); //smbus value for register

                vt.DDRRef4.Add(
                    60000 + //lower val
                    (
                        (Math.Abs(
                            (i - 168) * //change factor
                            (99000 - 60000) / //voltage range from smbus value 168 to 129
                            (129 - 168)  //smbus value range
                        ))
                    )
                );
            }

            for (int i = 0x00; i <= 0x64; i++) {
                vt.DDRRef4ToSMBVal.Add(i); //smbus value for register

                vt.DDRRef4.Add(
                    100000 +//lower val
                    (
                        (Math.Abs((i - 0) * (200000 - 100000) / (100 - 0)))
                    )
                );
            }
        }

        /// <summary>
        /// Same layout as Vol1: a leading -1, then 60000 to 155000 in steps of 500, 192 entries;
        /// the exact-match loop end needs the step to divide the range.
        /// </summary>
        private void buildRefVolTable5() {
            long vol_start = 60000,
                vol_end = 155000,
                vol_temp = 0;
            var c = 0;

            vt.DDRRef5.Add(-1);

            do {
                vol_temp = vol_start + (500 * c);
                vt.DDRRef5.Add(vol_temp);
                c++;
            }
            while (vol_temp != vol_end);
        }

        /// <summary>
        /// Same layout as the VPOC table, 141 entries, with raw 0x00 at position 40.
        /// </summary>
        private void buildRefVolTable6() {
            for (int i = 168; i >= 129; i--) {
                vt.DDRRef6ToSMBVal.Add(i); //smbus value for register

                vt.DDRRef6.Add(
                    60000 + //lower val
                    (
                        (Math.Abs(
                            (i - 168) * //change factor
                            (99000 - 60000) / //voltage range from smbus value 168 to 129
                            (129 - 168)  //smbus value range
                        ))
                    )
                );
            }

            for (int i = 0x00; i <= 0x64; i++) {
                vt.DDRRef6ToSMBVal.Add(i); //smbus value for register

                vt.DDRRef6.Add(
                    100000 +//lower val
                    (
                        (Math.Abs((i - 0) * (200000 - 100000) / (100 - 0)))
                    )
                );
            }
        }

        /// <summary>
        /// Raw 40 down to 1 maps to 60000 up to 99000, 1000 per step.
        /// </summary>
        private void buildRefVolTable7() {
            for (int i = 40; i >= 1; i--) {
                vt.DDRRef7ToSMBVal.Add(i); //smbus value for register

                vt.DDRRef7.Add(
                    60000 + //lower val
                    (
                        (Math.Abs(
                            (i - 40) * //change factor
                            (99000 - 60000) / //voltage range from smbus value 40 to 1
                            (1 - 40)  //smbus value range
                        ))
                    )
                );
            }

            // Raw 0x80 to 228 maps to 100000 up to 200000; 0x80 is position 40 and is written to
            // the register as 0.
            for (int i = 0x80; i <= 228; i++) {
                vt.DDRRef7ToSMBVal.Add(i); //smbus value for register

                vt.DDRRef7.Add(
                    100000 +//lower val
                    (
                        (Math.Abs((i - 128) * (200000 - 100000) / (228 - 128)))
                    )
                );
            }
        }

        /// <summary>
        /// Raw 173 down to 129 maps to 60000 up to 104000, then raw 0 to 95 maps to 105000 up to
        /// 200000, 141 entries.
        /// </summary>
        private void buildRefVolTable8() {
            for (int i = 173; i >= 129; i--) {
                vt.DDRRef8ToSMBVal.Add(i); //smbus value for register

                vt.DDRRef8.Add(
                    60000 + //lower val
                    (
                        (Math.Abs(
                            (i - 173) * //change factor
                            (104000 - 60000) / //voltage range from smbus value 173 to 129
                            (129 - 173)  //smbus value range
                        ))
                    )
                );
            }

            for (int i = 0x00; i <= 95; i++) {
                vt.DDRRef8ToSMBVal.Add(i); //smbus value for register

                vt.DDRRef8.Add(
                    105000 +//lower val
                    (
                        (Math.Abs((i - 0) * (200000 - 105000) / (95 - 0)))
                    )
                );
            }
        }

        /// <summary>
        /// Raw 163 down to 129 maps to 60000 up to 94000, then raw 0 to 105 maps to 95000 up to
        /// 200000.
        /// </summary>
        private void buildRefVolTable9() {
            for (int i = 163; i >= 129; i--) {
                vt.DDRRef9ToSMBVal.Add(i); //smbus value for register

                vt.DDRRef9.Add(
                    60000 + //lower val
                    (
                        (Math.Abs(
                            (i - 163) * //change factor
                            (94000 - 60000) / //voltage range from smbus value 163 to 129
                            (129 - 163)  //smbus value range
                        ))
                    )
                );
            }

            for (int i = 0x00; i <= 105; i++) {
                vt.DDRRef9ToSMBVal.Add(i); //smbus value for register

                vt.DDRRef9.Add(
                    95000 +//lower val
                    (
                        (Math.Abs((i - 0) * (200000 - 95000) / (105 - 0)))
                    )
                );
            }
        }

        /// <summary>
        /// Raw 138 down to 129 maps to 320000 up to 329000, then raw 0 to 80 maps to 330000 up to
        /// 410000, 1000 per step throughout.
        /// </summary>
        private void buildRefVolTable10() {
            for (int i = 138; i >= 129; i--) {
                vt.DDRRef10ToSMBVal.Add(i); //smbus value for register

                vt.DDRRef10.Add(
                    320000 + //lower val
                    (
                        (Math.Abs(
                            (i - 138) * //change factor
                            (329000 - 320000) / //voltage range from smbus value 138 to 129
                            (129 - 138)  //smbus value range
                        ))
                    )
                );
            }

            for (int i = 0x00; i <= 0x50; i++) {
                vt.DDRRef10ToSMBVal.Add(i); //smbus value for register

                vt.DDRRef10.Add(
                    330000 +//lower val
                    (
                        (Math.Abs((i - 0) * (410000 - 330000) / (80 - 0)))
                    )
                );
            }
        }
        #endregion
        #region "設定電壓"
        /// <summary>
        /// Writes the setting at table position pos for item Vol. pos must be a valid index into
        /// that item's table, because the lists are indexed directly. For SMBus items a stored raw
        /// value of 0x80 is written as 0, the inverse of the fold getVol applies.
        /// </summary>
        public override void setVol(int Vol, int pos) {
            switch (Vol) {
                case (int)SYSTEMINFOR.RingOpen:
                    // The ring ratio is written by value, not by position, and only while
                    // CPU.LockMailBox() is false.
                    if (SystemInfor((int)SYSTEMINFOR.m_RingRatio) != "") setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)SYSTEMINFOR.CPUVcore: {
                        if (SystemInfor((int)SYSTEMINFOR.m_CPU_V) != "") {

                            int newSetCPUVcoreVoltage;

                            // Vol1 entries are passed straight to the controller in table units,
                            // so position 121 sends 120000; position 0 sends the -1 entry.
                            newSetCPUVcoreVoltage = (int)vt.Vol1[pos];

                            up9506.setVCore(0x8a, newSetCPUVcoreVoltage);

                        }
                        break;
                    }
                case (int)SYSTEMINFOR.SAVoltage:
                    // Example: position 45 holds raw 0x80, so 0 is written to slave 0x20 port
                    // 0x01, the same byte getVol folds back to 0x80.
                    if (SystemInfor((int)SYSTEMINFOR.m_SA_V) != "") Class_MSISMBService.ByteWrite(0x20, 0x01, (vt.Vol2ToSMBVal[pos] == 0x80) ? 0x00 : vt.Vol2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.IOVoltage:
                    // The IO table has no 0x80 entry, so the stored raw value is written
                    // unchanged.
                    if (SystemInfor((int)SYSTEMINFOR.m_IO_V) != "") Class_MSISMBService.ByteWrite(0x20, 0x02, (vt.Vol3ToSMBVal[pos] == 0x80) ? 0x00 : vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VPOCVoltage:
                    if (SystemInfor((int)SYSTEMINFOR.VPOCVoltage) != "") Class_MSISMBService.ByteWrite(0x2a, 0x02, (vt.Vol4ToSMBVal[pos] == 0x80) ? 0x00 : vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DramVoltage:
                    if (SystemInfor((int)SYSTEMINFOR.DramVoltage) != "") Class_MSISMBService.ByteWrite(0x26, 0x03, (vt.Vol5ToSMBVal[pos] == 0x80) ? 0x00 : vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.PLLSFR:
                    if (SystemInfor((int)SYSTEMINFOR.PLLSFR) != "") {
                        var iVol6 = 0;
                        // Finds the current PLL position so that the change can be made gradually;
                        // if the current raw byte is not in the table, the ramp starts at the
                        // target and a single write is made.
                        getVol((int)SYSTEMINFOR.PLLSFR, ref iVol6, true);
                        if (iVol6 < 0)
                            iVol6 = pos;


                        int valuetemp = iVol6;

                        // Moves at most 5 table positions per write. Example: from position 10 to
                        // 22 the writes are 15, 20, 22. When pos equals the current position, a
                        // single write of pos is made.
                        if (pos >= iVol6) {
                            for (; ; ) {
                                valuetemp = (pos > (valuetemp + 5)) ? valuetemp + 5 : pos;
                                Class_MSISMBService.ByteWrite(0x26, 0x01, (vt.Vol6ToSMBVal[valuetemp] == 0x80) ? 0x00 : vt.Vol6ToSMBVal[valuetemp]);
                                if (pos == valuetemp)
                                    break;
                            }
                        }
                        else {
                            // Same stepping downward: from 22 to 10 the writes are 17, 12, 10.
                            for (; ; ) {
                                valuetemp = (pos < (valuetemp - 5)) ? valuetemp - 5 : pos;
                                Class_MSISMBService.ByteWrite(0x26, 0x01, (vt.Vol6ToSMBVal[valuetemp] == 0x80) ? 0x00 : vt.Vol6ToSMBVal[valuetemp]);
                                if (pos == valuetemp)
                                    break;
                            }
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.DDR_REFCA:
                    // This GPIO call runs for all three DDR reference items before their gate is
                    // checked, so it happens even when the write itself is skipped.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DDR_REFCA) != "") Class_MSISMBService.ByteWrite(0x28, 0x03, (vt.DDRRefToSMBVal[pos] == 0x80) ? 0x00 : vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDR_REFCS:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DDR_REFCS) != "") Class_MSISMBService.ByteWrite(0x28, 0x01, (vt.DDRRef2ToSMBVal[pos] == 0x80) ? 0x00 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDR_REFDQ:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DDR_REFDQ) != "") Class_MSISMBService.ByteWrite(0x28, 0x02, (vt.DDRRef2ToSMBVal[pos] == 0x80) ? 0x00 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDR_VDDQ:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VDDQ) != "") Class_MSISMBService.ByteWrite(0x2a, 0x01, (vt.DDRRef4ToSMBVal[pos] == 0x80) ? 0x00 : vt.DDRRef4ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.GTVoltage: {
                        if (SystemInfor((int)SYSTEMINFOR.m_GT_V) != "") {
                            int newSetGPUVoltage;
                            newSetGPUVoltage = (int)vt.DDRRef5[pos];

                            // Same pattern as the core voltage: the DDRRef5 entry is sent to the
                            // controller in table units.
                            up9506.setVccGT(0x8a, newSetGPUVoltage);

                        }
                    }
                    break;
                case (int)SYSTEMINFOR.PCHCore:
                    if (SystemInfor((int)SYSTEMINFOR.PCHCore) != "") Class_MSISMBService.ByteWrite(0x2a, 0x03, (vt.DDRRef6ToSMBVal[pos] == 0x80) ? 0x00 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.V2Run:
                    if (SystemInfor((int)SYSTEMINFOR.V2Run) != "") Class_MSISMBService.ByteWrite(0x26, 0x02, (vt.DDRRef7ToSMBVal[pos] == 0x80) ? 0x00 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.CPUVCCSA:
                    if (SystemInfor((int)SYSTEMINFOR.CPUVCCSA) != "") Class_MSISMBService.ByteWrite(0x20, 0x03, (vt.DDRRef8ToSMBVal[pos] == 0x80) ? 0x00 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.CPUVCCGI:
                    if (SystemInfor((int)SYSTEMINFOR.CPUVCCGI) != "") Class_MSISMBService.ByteWrite(0x2a, 0x03, (vt.DDRRef9ToSMBVal[pos] == 0x80) ? 0x00 : vt.DDRRef9ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.CPUVCCSFR:
                    if (SystemInfor((int)SYSTEMINFOR.CPUVCCSFR) != "") Class_MSISMBService.ByteWrite(0x26, 0x01, (vt.DDRRef10ToSMBVal[pos] == 0x80) ? 0x00 : vt.DDRRef10ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VoltageOffset1:
                    // Offsets are written by value (position times 100) to the planes 0, 2, 1, 3,
                    // 4, 5 that getVol reads from.
                    if (SystemInfor((int)SYSTEMINFOR.VoltageOffset1) != "") setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.VoltageOffset2:
                    if (SystemInfor((int)SYSTEMINFOR.VoltageOffset2) != "") setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.VoltageOffset3:
                    if (SystemInfor((int)SYSTEMINFOR.VoltageOffset3) != "") setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.VoltageOffset4:
                    if (SystemInfor((int)SYSTEMINFOR.VoltageOffset4) != "") setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.VoltageOffset5:
                    if (SystemInfor((int)SYSTEMINFOR.VoltageOffset5) != "") setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.VoltageOffset6:
                    if (SystemInfor((int)SYSTEMINFOR.VoltageOffset6) != "") setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        #endregion
        /// <summary>
        /// Returns a non-empty label for each item this board supports and "" otherwise; the rest
        /// of this class treats "" as unsupported. Items without a case return "".
        /// </summary>
        public override string SystemInfor(int info, int index = 0) //取得系統資訊
        {
            string strTemp = "";
            switch (info) {
                case (int)SYSTEMINFOR.m_CPUVender:
                    strTemp = "Intel";
                    break;
                case (int)SYSTEMINFOR.m_CPUName:
                    // The CPU name and ID items both return sMB, the same string whose "Z3" check
                    // gates BCLK, core and GT voltage and SmartStep.
                    strTemp = sMB;
                    break;
                case (int)SYSTEMINFOR.m_CPUVenderID:
                    strTemp = "Intel";
                    break;
                case (int)SYSTEMINFOR.m_CPUID:
                    strTemp = sMB;
                    break;
                case (int)SYSTEMINFOR.m_MBVender:
                    strTemp = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.m_MBName:
                    strTemp = GetSuperIO();
                    break;
                case (int)SYSTEMINFOR.m_RingRatio:
                    // Inverse of the lock: the item is offered only while CPU.LockMailBox()
                    // returns false, and the same test is repeated in OC_HW_Item.
                    strTemp = (!CPU.LockMailBox()) ? "Ring Ratio" : "";
                    break;
                case (int)SYSTEMINFOR.m_CPURatio:
                    strTemp = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.m_GPURatio:
                    strTemp = "1";
                    break;

                case (int)SYSTEMINFOR.m_Multiplier:
                    strTemp = "1";
                    break;
                case (int)SYSTEMINFOR.m_BCLK:
                    // Several items depend on sMB containing "Z3"; without it the core and GT
                    // voltage tables are never built, so getVol and setVol skip those items.
                    strTemp = sMB.Contains("Z3") ? "Base Clock (MHz)" : "";
                    break;
                case (int)SYSTEMINFOR.m_BCLK2:
                    strTemp = "1";
                    break;
                case (int)SYSTEMINFOR.m_GPU:
                    strTemp = "1";
                    break;
                case (int)SYSTEMINFOR.m_CPU_V:
                    strTemp = (sMB.Contains("Z3")) ? "CPU Core voltage" : "";
                    break;
                case (int)SYSTEMINFOR.m_SA_V:
                    strTemp = "SA voltage";
                    break;
                case (int)SYSTEMINFOR.m_IO_V:
                    strTemp = "IO voltage";
                    break;
                case (int)SYSTEMINFOR.m_PLLOC_V:
                    strTemp = "PLL OC voltage";
                    break;
                case (int)SYSTEMINFOR.m_DRAM_V:
                    strTemp = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.m_DDRVREF:
                    strTemp = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.m_GT_V:
                    strTemp = (sMB.Contains("Z3")) ? "GT voltage" : "";
                    break;
                case (int)SYSTEMINFOR.m_PCH_V:
                    strTemp = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.m_STPLL_V:
                    strTemp = "ST PLL voltage";
                    break;
                case (int)SYSTEMINFOR.m_CPUFan0:
                    strTemp = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.m_SysFan0:
                    // On boards flagged with bAIO the first system fan is hidden, here and in
                    // OC_HW_Item.
                    strTemp = MOTHERBOARD_VARIABLE.bAIO ? "" : "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.m_CPUFanMin:
                    strTemp = "1";
                    break;
                case (int)SYSTEMINFOR.m_CPUPump2:
                    strTemp = "1";
                    break;
                case (int)SYSTEMINFOR.m_SmartStep:
                    strTemp = sMB.Contains("Z3") ? (MOTHERBOARD_VARIABLE.bAIO ? "" : "1") : "";
                    break;
                case (int)SYSTEMINFOR.m_CPU:
                    strTemp = "CPU";
                    break;
                case (int)SYSTEMINFOR.m_SYS:
                    strTemp = "System";
                    break;
                case (int)SYSTEMINFOR.m_NT6xSupportedMode:
                    strTemp = "Intel";
                    break;
                case (int)SYSTEMINFOR.m_Realtek:
                    strTemp = "Realtek";
                    break;
                case (int)SYSTEMINFOR.m_NewBios:
                    strTemp = "1";
                    break;
                case (int)SYSTEMINFOR.m_NewFlag: {
                        // Keeps bit 6 only: for a flag byte of 0x4C, 0x4C & 0x40 = 0x40, shifted
                        // right by 6 gives 1, so the item is enabled.
                        byte bit = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                        bit = (byte)(bit & 0x40);
                        strTemp = (bit >> 6 == 0x01) ? "1" : "";
                        break;
                    }
                case (int)SYSTEMINFOR.m_LowNoiseMode:
                    // For a byte, shifting right by 7 leaves bit 7 alone, so any value of 0x80 or
                    // more enables the item.
                    byte bit1 = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    strTemp = (bit1 >> 7 == 0x01) ? "1" : "";
                    break;
                default:
                    break;
            }
            return strTemp;
        }

        /// <summary>
        /// Returns the display text for an item from the application's WPF resources, using the
        /// same gates as SystemInfor so that hidden items produce "" in both; fan names are fixed
        /// strings rather than resources.
        /// </summary>
        public override string OC_HW_Item(int info) //取得OC或硬體監控 Listbox的Item
        {
            string strTemp = "";
            switch (info) {
                #region "內部電壓類"
                case (int)SYSTEMINFOR.m_RingRatio:
                    // FindResource throws when the key is missing, so every key used here must
                    // exist in the application resources.
                    strTemp = (!CPU.LockMailBox()) ? (string)Application.Current.FindResource("m_Ringratio") : "";
                    break;
                case (int)SYSTEMINFOR.m_CPU_V:
                    strTemp = (sMB.Contains("Z3")) ? (string)Application.Current.FindResource("m_CPUCore_V") : "";
                    break;
                case (int)SYSTEMINFOR.m_SA_V:
                    strTemp = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case (int)SYSTEMINFOR.m_IO_V:
                    strTemp = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case (int)SYSTEMINFOR.m_PLLOC_V:
                    strTemp = (string)Application.Current.FindResource("m_PLLOC_V");
                    break;
                case (int)SYSTEMINFOR.m_DRAM_V:
                    strTemp = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.m_GT_V:
                    strTemp = (sMB.Contains("Z3")) ? (string)Application.Current.FindResource("m_GT_V") : "";
                    break;
                case (int)SYSTEMINFOR.m_PCH_V:
                    strTemp = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)SYSTEMINFOR.m_STPLL_V:
                    strTemp = (string)Application.Current.FindResource("m_STPLL_V");
                    break;
                #endregion
                #region "風扇"
                case (int)SYSTEMINFOR.m_CPUFan0:
                    strTemp = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.m_SysFan0:
                    strTemp = MOTHERBOARD_VARIABLE.bAIO ? "" : "SYS fan 1";
                    break;
                #endregion
                #region"溫度監測"
                case (int)SYSTEMINFOR.m_CPU:
                    strTemp = (string)Application.Current.FindResource("m_CPU");
                    break;
                case (int)SYSTEMINFOR.m_SYS:
                    strTemp = (string)Application.Current.FindResource("m_SYS");
                    break;
                #endregion
                default:
                    break;
            }

            return strTemp;
        }

        #region "Enum"
        /// <summary>
        /// Slave address and port pairs for each voltage item; they match the literal pairs passed
        /// to the SMBus and up9506 calls in getVol and setVol, so a change to one needs the same
        /// change to the other.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS : int {
            CLOCK_GEN = 0xd2,

            //VOLTAGE
            VOL1_SLV = 0x8a,
            VOL1_PORT = 0xff,
            VOL2_SLV = 0x20,
            VOL2_PORT = 0x01,
            VOL3_SLV = 0x20,
            VOL3_PORT = 0x02,
            VOL4_SLV = 0x2a,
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
            REFVOL4_SLV = 0x2a,
            REFVOL4_PORT = 0x01,
            REFVOL5_SLV = 0x8a,
            REFVOL5_PORT = 0xff,
            REFVOL6_SLV = 0x2a,
            REFVOL6_PORT = 0x03,
            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 0x02,
            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 0x03,
            REFVOL9_SLV = 0x2a,
            REFVOL9_PORT = 0x03,
            REFVOL10_SLV = 0x26,
            REFVOL10_PORT = 0x01,

            //HW MONITOR
            HW_MONITOR2 = 0x5c,
            HW_MONITOR3 = 0x5a,
        }
        #endregion
    }
}
