/*
 * Per-board model for one mainboard: builds lookup tables that pair each adjustable voltage with
 * the device code used to program it, then reads, writes and range-checks those voltages by table
 * position. The constructor builds the tables, and getVol, setVol, getVolDefault, IsWarningLevel
 * and getWarningLevel all work in positions into those shared vt lists. Values are read over SMBus
 * bytes, from a voltage controller when bSupportISL is set, or from BIOS text and an INI flag for
 * the CPU core and GT voltages. The last reads are cached in the m_ fields. SystemInfor gives each
 * setting a label, and an empty label makes every method here skip that setting.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Collections.Generic;
using CommandCenter.Class;
namespace CommandCenter.MB.H110
{
    /// <summary>
    /// Table values are in units where 100000 equals 1.0 after getVol's final division, so 120000
    /// stands for 1.2. Each SMBus-driven setting has two parallel lists, a value list and a
    /// ToSMBVal list, where the same index gives a value and its register code.
    /// </summary>
    class MS7972_3 : Mainboard
    {
        /// <summary>
        /// The order is fixed: the INI reader and bSupportISL are set first, then the tables are
        /// built, and only then are the fan fields assigned. buildRefVolTable2 calls getVol, which
        /// can read bSupportISL and read_INI.
        /// </summary>
        public MS7972_3()
        {
            // read_INI holds the "VOL" section flags "CPU" and "GPU". setVol writes "on" there,
            // and getVol checks them before trusting the BIOS text.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\" + "MSICTL.cfg");
            // Decides once, for the object's lifetime, whether CPU core (Vol1) and GT (RefVol5)
            // voltages go through the isl95858 register calls or through the BIOS, INI and offset
            // path.
            bSupportISL = isl95858.CheckSupport((int)MS7972_3.DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)MS7972_3.DEVICE_SLAVE_ADDRESS.VOL1_PORT);

            // Parallel.For treats its upper bound as exclusive, so buildTable runs for each
            // SYSTEMINFOR value from GPURatio up to, but not including, VolOffset6. The calls can
            // run at once and in any order. Each buildTable case appends to its own vt lists.
            Parallel.For((int)SYSTEMINFOR.GPURatio, (int)SYSTEMINFOR.VolOffset6, (i) =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()), false);
                // Each index is logged by its enum name before its table is built, so the log
                // shows which settings were visited.
                buildTable(i);
            });

            // These values go to inherited fan fields and are not read anywhere in this class.
            // They pair a register, a bank and a speed, plus default values, for the two system
            // fans.
            nSysFan1 = 0xc0;
            nSysFan2 = 0xc4;
            nSysFan1_Bank = 0x01;
            nSysFan2_Bank = 0x03;
            nSysFan1_Speed = 0x01;
            nSysFan2_Speed = 0x11;
            nDefaultSysFan_1 = 0x00;
            nDefaultSysFan_2 = 0x12;
            nDefaultSysFanSpeed_1 = 0x36;
            nDefaultSysFanSpeed_2 = 0x38;
        }
        /// <summary>
        /// Delegates to the Super I/O service's variant 4 of automatic fan control. setAutoFanEnd
        /// is its matching end call.
        /// </summary>
        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan4();
        }
        /// <summary>
        /// Returns the service's boolean result unchanged.
        /// </summary>
        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }
        #region Voltage
        /// <summary>
        /// Returns the current value of the setting and finds its position in the setting's table.
        /// </summary>
        /// <param name="Vol">Setting type</param>
        /// <param name="pos1">Receives the position of the current value in the setting's table</param>
        /// <param name="bHWAction">Reads the value from the hardware when true</param>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float Result;
            byte sval;
            Result = 0;
            sval = 0;
            // When bHWAction is false, no case touches hardware. pos1 stays 0 and the method
            // returns the cached m_ value from the last hardware read, scaled like any other
            // result.
            pos1 = 0;
            List<string> tempBiosC = new List<string>();
            string tempStr = "";
            bool fStatus = false;
            // Every case leaves a raw value in Result, and the shared division at the end turns it
            // into the returned float. A Vol value without a case returns 0.
            switch (Vol)
            {
                case (int)SYSTEMINFOR.FSB:
                    // The ring-ratio case runs only with bHWAction and a non-empty "FSB" label.
                    // Otherwise pos1 stays 0.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.FSB) != "")
                    {
                        float dRingRatio = getRingsetMutilper(true);
                        float dOCRingRatio;
                        // A current ratio of 0 or 83 is looked up as -1 instead of as a ratio. If
                        // RingRatio has no -1 entry, pos1 becomes -1.
                        if (dRingRatio != 0 && dRingRatio != (float)83)
                            dOCRingRatio = dRingRatio;
                        else
                            dOCRingRatio = -1;
                        pos1 = vt.RingRatio.IndexOf(dOCRingRatio);
                    }
                    // Here Result holds the position found above, not a voltage, and it goes
                    // through the same final division. Position 20 returns 0.0002.
                    Result = pos1;
                    break;
                case (int)SYSTEMINFOR.Vol1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol1) != "")
                    {
                        // Controller path: the register value is used as read and matched exactly,
                        // so a reading that is not in vt.Vol1 gives pos1 = -1, and m_Vol1 keeps
                        // the raw reading.
                        if (bSupportISL)
                        {
                            m_Vol1 = isl95858.getVolReg((int)MS7972_3.DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)MS7972_3.DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                        }
                        else
                        {
                            // The BIOS text is used only while the INI flag is not "on". setVol
                            // writes "on" after its first non-controller write, and from then on
                            // the value comes from getVCoreOffset.
                            if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                            {
                                // fStatus reports whether the BIOS lookup of the named setting
                                // succeeded, and tempStr holds its text. A false status falls back
                                // to getVCoreOffset.
                                tempStr = Class_MSIBIOSDataService.GetBIOSC(ref tempBiosC, "CPU Core Voltage ", "Overclocking", ref fStatus, "false");
                                if (fStatus)
                                {
                                    try
                                    {
                                        // The BIOS number is multiplied by 100 to reach table
                                        // units. If the text converts to 1250, m_Vol1 becomes
                                        // 125000, which is the table entry at position 131
                                        // (position 0 holds -1, then 60000 + 500 × 130). A result
                                        // of zero or below uses getVCoreOffset instead.
                                        int itempV1 = (int)Class_LogMessage.StringToInt(tempStr);
                                        m_Vol1 = itempV1 > 0 ? itempV1 * 100 : getVCoreOffset();
                                    }
                                    catch (Exception ex)
                                    {
                                        // Any exception from the conversion falls back to the
                                        // offset reading, so bad BIOS text never leaves this case.
                                        m_Vol1 = getVCoreOffset();
                                    }
                                }
                                else
                                    m_Vol1 = getVCoreOffset();
                            }
                            else
                                m_Vol1 = getVCoreOffset();
                            // Snaps the value to the table. The entry that GetVoltageDiscount
                            // ranks lowest against m_Vol1 wins, and because OrderBy is stable, a
                            // tie goes to the earlier entry. First throws on an empty vt.Vol1, so
                            // this needs the table built.
                            pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                            // The cached value is replaced by the chosen table entry, so later
                            // calls without bHWAction return a value that exists in the table.
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];
                        }
                    }
                    Result = m_Vol1;
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol2) != "")
                    {
                        // Reads one byte from the SA voltage register pair. The code is then
                        // looked up in Vol2ToSMBVal, not in Vol2.
                        sval = Convert.ToByte(Class_MSISMBService.ByteRead((int)MS7972_3.DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)MS7972_3.DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        // Register 0 stands for the table code 0x80. In vt.Vol2ToSMBVal, 0x80 sits
                        // at position 45 (105000, 1.05), and 0 is not in that table. setVol maps
                        // 0x80 back to 0 when writing.
                        if (sval == 0)
                            sval = 0x80;
                        // A code not in the table gives pos1 = -1, and the bounds check below then
                        // leaves m_Vol2 at its previous value.
                        pos1 = vt.Vol2ToSMBVal.IndexOf((int)sval);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    Result = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol3) != "")
                    {
                        sval = Convert.ToByte(Class_MSISMBService.ByteRead((int)MS7972_3.DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)MS7972_3.DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        // The opposite mapping to Vol2: for Vol3, the code table contains 0 (95000
                        // at position 35) but not 0x80, so a read of 0x80 is folded to 0.
                        if (sval == 0X80)
                            sval = 0;
                        // A match gives the index into both parallel lists, so vt.Vol3[pos1] is
                        // the value for that register code.
                        pos1 = vt.Vol3ToSMBVal.IndexOf((int)sval);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    Result = m_Vol3;

                    break;
                case (int)SYSTEMINFOR.Vol4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol4) != "")
                    {
                        sval = Convert.ToByte(Class_MSISMBService.ByteRead((int)MS7972_3.DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)MS7972_3.DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (sval == 0X80)
                            sval = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf((int)sval);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    Result = m_Vol4;

                    break;

                case (int)SYSTEMINFOR.Vol5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol5) != "")
                    {
                        sval = Convert.ToByte(Class_MSISMBService.ByteRead((int)MS7972_3.DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)MS7972_3.DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        // In the Vol5 table, code 0 is position 60 (120000).
                        if (sval == 0X80)
                            sval = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf((int)sval);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    Result = m_Vol5;

                    break;
                case (int)SYSTEMINFOR.Vol6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol6) != "")
                    {
                        sval = Convert.ToByte(Class_MSISMBService.ByteRead((int)MS7972_3.DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)MS7972_3.DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        // The DRAM voltage follows the Vol2 style: 0 reads as 0x80, which is
                        // position 15 (150000, 1.5) in vt.Vol6ToSMBVal. setVol's stepping relies
                        // on this read to know where it starts.
                        if (sval == 0x00)
                            sval = 0x80;
                        pos1 = vt.Vol6ToSMBVal.IndexOf((int)sval);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    Result = m_Vol6;

                    break;

                case (int)SYSTEMINFOR.RefVol1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol1) != "")
                    {
                        sval = Convert.ToByte(Class_MSISMBService.ByteRead((int)MS7972_3.DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)MS7972_3.DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        // RefVol1 codes run 129–254 and then 0–127, so 0x80 is not in the table,
                        // and a read of 0x80 is folded to 0 (position 126, value 250000).
                        if (sval == 0x80)
                            sval = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)sval);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    Result = m_RefVol1;

                    break;
                case (int)SYSTEMINFOR.RefVol2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol2) != "")
                    {
                        sval = Convert.ToByte(Class_MSISMBService.ByteRead((int)MS7972_3.DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)MS7972_3.DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        // RefVol2 uses the table that buildRefVolTable2 builds from the DRAM
                        // voltage. In that table, code 0x80 is the first entry of the upper run,
                        // so 0 reads as 0x80.
                        if (sval == 0x00)
                            sval = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)sval);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    Result = m_RefVol2;

                    break;
                case (int)SYSTEMINFOR.RefVol3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol3) != "")
                    {
                        sval = Convert.ToByte(Class_MSISMBService.ByteRead((int)MS7972_3.DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)MS7972_3.DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        // RefVol3 reads through the same DDRRef2 lists as RefVol2, not through the
                        // DDRRef3 lists. Its value therefore lines up with RefVol2's positions.
                        if (sval == 0x00)
                            sval = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)sval);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    Result = m_RefVol3;

                    break;
                case (int)SYSTEMINFOR.RefVol4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol4) != "")
                    {
                        sval = Convert.ToByte(Class_MSISMBService.ByteRead((int)MS7972_3.DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)MS7972_3.DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        // RefVol4, RefVol6, RefVol7 and RefVol8 all use the Vol4-shaped tables,
                        // where code 0 is position 40 (100000).
                        if (sval == 0x80)
                            sval = 0x00;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf((int)sval);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    Result = m_RefVol4;

                    break;
                case (int)SYSTEMINFOR.RefVol5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol5) != "")
                    {
                        // The GT voltage follows the same three-way path as Vol1, with the "GPU"
                        // INI flag, the "CPU GT Voltage " BIOS setting and getGTOffset in place of
                        // the core-voltage pieces.
                        if (bSupportISL)
                        {
                            m_RefVol5 = isl95858.getVolReg((int)MS7972_3.DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (int)MS7972_3.DEVICE_SLAVE_ADDRESS.REFVOL5_PORT);
                            pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                        }
                        else
                        {
                            if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                            {
                                tempStr = Class_MSIBIOSDataService.GetBIOSC(ref tempBiosC, "CPU GT Voltage ", "Overclocking", ref fStatus, "false");
                                if (fStatus)
                                {
                                    try
                                    {
                                        int itempV1 = (int)Class_LogMessage.StringToInt(tempStr);
                                        // Same scaling as Vol1: BIOS text of 1100 gives 110000,
                                        // which is position 101 in vt.DDRRef5.
                                        m_RefVol5 = itempV1 > 0 ? itempV1 * 100 : getGTOffset();
                                    }
                                    catch (Exception ex)
                                    {
                                        m_RefVol5 = getGTOffset();
                                    }
                                }
                                else
                                    m_RefVol5 = getGTOffset();
                            }
                            else
                                m_RefVol5 = getGTOffset();
                            // Snaps to the nearest DDRRef5 entry in the same way as the Vol1 case,
                            // and needs vt.DDRRef5 built.
                            pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }
                    Result = m_RefVol5;

                    break;
                case (int)SYSTEMINFOR.RefVol6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol6) != "")
                    {
                        sval = Convert.ToByte(Class_MSISMBService.ByteRead((int)MS7972_3.DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)MS7972_3.DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (sval == 0x80)
                            sval = 0x00;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf((int)sval);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    Result = m_RefVol6;

                    break;

                case (int)SYSTEMINFOR.RefVol7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol7) != "")
                    {
                        sval = Convert.ToByte(Class_MSISMBService.ByteRead((int)MS7972_3.DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)MS7972_3.DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        if (sval == 0x80)
                            sval = 0x00;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf((int)sval);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    Result = m_RefVol7;

                    break;
                case (int)SYSTEMINFOR.RefVol8:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol8) != "")
                    {
                        sval = Convert.ToByte(Class_MSISMBService.ByteRead((int)MS7972_3.DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)MS7972_3.DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        if (sval == 0x80)
                            sval = 0x00;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf((int)sval);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    Result = m_RefVol8;

                    break;
                case (int)SYSTEMINFOR.VolOffset1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset1) != "")
                    {
                        // The VolOffset settings use getVolOffset with these indexes: VolOffset1
                        // uses 0, VolOffset2 uses 2, VolOffset3 uses 1, and VolOffset4–6 use 3–5.
                        // setVol uses the same mapping, so the two must change together.
                        m_VolOffset1 = getVolOffset(0);
                        // The reading is truncated to int before matching. The offset tables step
                        // by 100, so a reading that is not a multiple of 100 gives pos1 = -1.
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    Result = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.VolOffset2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset2) != "")
                    {
                        // The index is 2, not 1. VolOffset2 and VolOffset3 are crossed over
                        // relative to their order in the enum.
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    Result = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.VolOffset3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset3) != "")
                    {
                        // Index 1 belongs to VolOffset3, the reverse of VolOffset2 above.
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    Result = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.VolOffset4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset4) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    Result = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.VolOffset5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset5) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    Result = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.VolOffset6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset6) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    Result = m_VolOffset6;
                    break;

                case (int)SYSTEMINFOR.txtHardwareMonitorVol1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.txtHardwareMonitorVol1) != "")
                    {
                        // Monitor readings have no table or position, and pos1 stays 0. Result is
                        // the reading × 100, so after the final division a reading of 1050 returns
                        // 1.05.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    Result = m_HWVol1 * 100;
                    break;
                case (int)SYSTEMINFOR.txtHardwareMonitorVol2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.txtHardwareMonitorVol2) != "")
                    {
                        // Retries until the reading is positive, and stops after the seventh
                        // attempt (loopCount 0 through 6) even if it is still 0. The last reading
                        // is kept either way.
                        for (int loopCount = 0; ; loopCount++)
                        {
                            // The raw reading is doubled before caching, so a reading of 600 is
                            // stored as 1200 and returned as 1.2.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (loopCount > 5)
                                break;
                            if (m_HWVol2 > 0)
                                break;
                        }
                    }
                    Result = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.txtHardwareMonitorVol3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.txtHardwareMonitorVol3) != "")
                    {
                        for (int loopCount = 0; ; loopCount++)
                        {
                            // The same source is read here as in the Vol6 and Vol7 monitor cases,
                            // so these three can show the same number.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (loopCount > 5)
                                break;
                            if (m_HWVol3 > 0)
                                break;
                        }
                    }
                    Result = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.txtHardwareMonitorVol4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.txtHardwareMonitorVol4) != "")
                    {
                        for (int loopCount = 0; ; loopCount++)
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                            if (loopCount > 5)
                                break;
                            if (m_HWVol4 > 0)
                                break;
                        }
                    }
                    Result = m_HWVol4 * 100;
                    break;
                case (int)SYSTEMINFOR.txtHardwareMonitorVol5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.txtHardwareMonitorVol5) != "")
                    {
                        for (int loopCount = 0; ; loopCount++)
                        {
                            // Doubled like the DRAM reading above.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                            if (loopCount > 5)
                                break;
                            if (m_HWVol5 > 0)
                                break;
                        }
                    }
                    Result = m_HWVol5 * 100;
                    break;
                case (int)SYSTEMINFOR.txtHardwareMonitorVol6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.txtHardwareMonitorVol6) != "")
                    {
                        for (int loopCount = 0; ; loopCount++)
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (loopCount > 5)
                                break;
                            if (m_HWVol6 > 0)
                                break;
                        }
                    }
                    Result = m_HWVol6 * 100;
                    break;
                case (int)SYSTEMINFOR.txtHardwareMonitorVol7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.txtHardwareMonitorVol7) != "")
                    {
                        for (int loopCount = 0; ; loopCount++)
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (loopCount > 5)
                                break;
                            if (m_HWVol7 > 0)
                                break;
                        }
                    }
                    Result = m_HWVol7 * 100;
                    break;
            }
            // Result / 100000: 150000 gives 1.5. For monitor cases, the earlier × 100 makes the
            // net effect a division by 1000.
            float resResult = Result / 100000;
            return resResult;
        }
        /// <summary>
        /// Finds the position of the setting's default value in its table.
        /// </summary>
        /// <param name="Vol"> Setting type</param>
        /// <returns>The default position if found. Otherwise returns -1.</returns>
        public override double getVolDefault(int Vol)
        {
            // -1 is returned for any type without a case below, and also when IndexOf finds no
            // match.
            double pos = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.FSB:
                    float tRatio = 0;
                    // The default ring ratio is truncated to int before the checks, so 38.7 is
                    // looked up as 38.0. A value of 0 or 83 maps to position 0 instead.
                    tRatio = getDefaultRingMutilper();
                    if ((int)tRatio == 0 || (int)tRatio == 83)
                    {
                        pos = 0;
                    }
                    else
                    {
                        pos = vt.RingRatio.IndexOf((float)((int)tRatio));
                    }
                    break;
                case (int)SYSTEMINFOR.CPURatio:
                    int maxRatio = 0;
                    int minRatio = 0;
                    // The CPU ratio default is the highest non-turbo ratio. minRatio is filled but
                    // not used here.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref maxRatio, ref minRatio);
                    pos = (double)vt.Multiplier.IndexOf(maxRatio);
                    break;
                case (int)SYSTEMINFOR.GPURatio:
                    // Runs only while the ThermThrtment label is non-empty, which SystemInfor
                    // always returns as "1". The value read from a fixed memory address is matched
                    // exactly in vt.GPURatio.
                    if (SystemInfor((int)SYSTEMINFOR.ThermThrtment) != "")
                    {
                        int nVal = 0;
                        nVal = Class_PELRAVELCommService.readMemory(0xFED15998);
                        pos = Convert.ToDouble(vt.GPURatio.IndexOf(nVal));
                    }
                    break;
                case (int)SYSTEMINFOR.Vol1:
                    // buildVolTable1 always puts -1 first, so with this class's table the default
                    // becomes -1, which is position 0. The 120000 value is used only if the first
                    // entry is not negative. Indexing [0] throws on an empty list, so the table
                    // must be built.
                    long defV = 120000;
                    if (vt.Vol1[0] < 0)
                        defV = -1;
                    pos = (double)vt.Vol1.IndexOf(defV);
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    // Defaults are the code tables' neutral codes, the same ones getVol folds
                    // register 0 or 0x80 into. Vol2 gives position 45 (105000).
                    pos = (double)vt.Vol2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    // Position 35 (95000). Vol4 gives 40 (100000), and Vol5 gives 60 (120000).
                    pos = (double)vt.Vol3ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.Vol4:
                    pos = (double)vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.Vol5:
                    pos = (double)vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.Vol6:
                    // Position 15 (150000).
                    pos = (double)vt.Vol6ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.RefVol1:
                    pos = (double)vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.RefVol2:
                case (int)SYSTEMINFOR.RefVol3:
                    // Position of 0x80 in the DDRRef2 table built from the DRAM voltage. With DRAM
                    // at 150000, this is position 126, value 75000, so it follows the current DRAM
                    // setting.
                    pos = (double)vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.RefVol4:
                    pos = (double)vt.DDRRef4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.RefVol5:
                    // Same pattern as Vol1: the leading -1 in vt.DDRRef5 makes the default
                    // position 0.
                    long defRef5 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        defRef5 = -1;
                    pos = (double)vt.DDRRef5.IndexOf(defRef5);
                    break;
                case (int)SYSTEMINFOR.RefVol6:
                    pos = (double)vt.DDRRef6ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.RefVol7:
                    pos = (double)vt.DDRRef7ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.RefVol8:
                    pos = (double)vt.DDRRef8ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.VolOffset1:
                case (int)SYSTEMINFOR.VolOffset2:
                case (int)SYSTEMINFOR.VolOffset3:
                case (int)SYSTEMINFOR.VolOffset4:
                case (int)SYSTEMINFOR.VolOffset5:
                case (int)SYSTEMINFOR.VolOffset6:
                    // All six offset tables start at 0 with step 100, so reading VolOffset2 gives
                    // position 0 for every offset type.
                    pos = (double)vt.VolOffset2.IndexOf(0);
                    break;
            }
            return pos;
        }
        /// <summary>
        /// Compares the value at the position with the threshold defined in
        /// "VOLTAGE_THRESHOLD" to determine whether it needs a warning.
        /// </summary>
        /// <param name="pos">Voltage position</param>
        /// <returns>True if the value reaches the threshold.</returns>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            // pos must be a valid index into the chosen list, or the List indexer throws
            // ArgumentOutOfRangeException. An unlisted Vtype returns false.
            bool WarningFlag = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.Base_Clock:
                    // Base_Clock is the only two-sided check: a value above 103 or below 97 warns,
                    // so 97 through 103 do not.
                    if ((vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper) || (vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower))
                        WarningFlag = true;
                    break;
                case (int)SYSTEMINFOR.Vol1:
                    // Every other check is one-sided and inclusive. With Vol1_Upper = 136000,
                    // position 153 (136000) already warns, and position 152 (135500) does not.
                    if (vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper)
                        WarningFlag = true;
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    if (vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper)
                        WarningFlag = true;
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    if (vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper)
                        WarningFlag = true;
                    break;
                case (int)SYSTEMINFOR.Vol4:
                    if (vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper)
                        WarningFlag = true;
                    break;
                case (int)SYSTEMINFOR.Vol5:
                    if (vt.Vol5[pos] >= (long)VOLTAGE_THRESHOLD.Vol5_Upper)
                        WarningFlag = true;
                    break;
                case (int)SYSTEMINFOR.Vol6:
                    if (vt.Vol6[pos] >= (long)VOLTAGE_THRESHOLD.Vol6_Upper)
                        WarningFlag = true;
                    break;
                case (int)SYSTEMINFOR.RefVol1:
                    if (vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        WarningFlag = true;
                    break;
                case (int)SYSTEMINFOR.RefVol2:
                case (int)SYSTEMINFOR.RefVol3:
                    // RefVol3 is checked against the DDRRef2 list and the RefVol2 limit, matching
                    // how getVol reads it.
                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        WarningFlag = true;
                    break;
                case (int)SYSTEMINFOR.RefVol4:
                    if (vt.DDRRef4[pos] >= (long)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        WarningFlag = true;
                    break;
                case (int)SYSTEMINFOR.RefVol5:
                    if (vt.DDRRef5[pos] >= (long)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        WarningFlag = true;
                    break;
                case (int)SYSTEMINFOR.RefVol6:
                    if (vt.DDRRef6[pos] >= (long)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        WarningFlag = true;
                    break;
                case (int)SYSTEMINFOR.RefVol7:
                    if (vt.DDRRef7[pos] >= (long)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        WarningFlag = true;
                    break;
                case (int)SYSTEMINFOR.RefVol8:
                    if (vt.DDRRef8[pos] >= (long)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        WarningFlag = true;
                    break;
                case (int)SYSTEMINFOR.VolOffset1:
                case (int)SYSTEMINFOR.VolOffset2:
                    // VolOffset1 shares the VolOffset2 list and limit. The offset lists are all
                    // 0–99000 by 100, so position 50 (5000) is the first that warns.
                    if (vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        WarningFlag = true;
                    break;
                case (int)SYSTEMINFOR.VolOffset3:
                    if (vt.VolOffset3[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        WarningFlag = true;
                    break;
                case (int)SYSTEMINFOR.VolOffset4:
                case (int)SYSTEMINFOR.VolOffset5:
                case (int)SYSTEMINFOR.VolOffset6:
                    // VolOffset4–6 share VolOffset4's list and its 20000 limit, which starts
                    // warning at position 200.
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        WarningFlag = true;
                    break;
            }
            return WarningFlag;
        }
        /// <summary>
        /// Returns, through the two refs, the position range the UI treats as non-warning. maxIndex
        /// is the table entry nearest the upper threshold, and minIndex is 0, except for
        /// Base_Clock. The literal numbers below repeat the VOLTAGE_THRESHOLD limits that
        /// IsWarningLevel uses, so the two methods agree only while these stay equal. An unlisted
        /// Vtype leaves both refs unchanged.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string temp;
            int tpos1, tpos2, tpos3, tpos4, tpos5, tpos6, tpos7, tpos9, tpos10, tpos11, tpos13, tempVal;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.Base_Clock:
                    // The Base_Clock range uses the exact values 97 and 103. If either is missing
                    // from vt.FSB, the range opens to the start or the end of the list.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count() - 1;
                    break;
                case (int)SYSTEMINFOR.Vol1:
                    // The chosen entry comes from vt.Vol1 itself, so IndexOf finds it. Nearest to
                    // 136000 is 136000 at position 153. First throws on an empty table.
                    temp = vt.Vol1.OrderBy(p => GetVoltageDiscount(136000, p)).First().ToString();
                    tempVal = (int)Convert.ToDouble(temp);
                    if (vt.Vol1.IndexOf(tempVal) > -1)
                        maxIndex = vt.Vol1.IndexOf(tempVal);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    // Nearest to 121000 in vt.Vol2 is position 61 (105000 at 45, plus 16 steps of
                    // 1000).
                    tpos5 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount(121000, p)).First();
                    if (vt.Vol2.IndexOf(tpos5) > -1)
                        maxIndex = vt.Vol2.IndexOf(tpos5);
                    else
                        maxIndex = 0;
                    minIndex = 0x00;
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    // Nearest to 116000 is position 56 (95000 at 35, plus 21).
                    tpos7 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount(116000, p)).First();
                    if (vt.Vol3.IndexOf(tpos7) > -1)
                        maxIndex = vt.Vol3.IndexOf(tpos7);
                    else
                        maxIndex = 0;
                    minIndex = 0x00;
                    break;
                case (int)SYSTEMINFOR.Vol4:
                    // Nearest to 131000 is position 71 (100000 at 40, plus 31). The Vol5 case uses
                    // the same limit and gives position 71 (120000 at 60, plus 11).
                    tpos9 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                    if (vt.Vol4.IndexOf(tpos9) > -1)
                        maxIndex = vt.Vol4.IndexOf(tpos9);
                    else
                        maxIndex = 0;
                    minIndex = 0x00;
                    break;
                case (int)SYSTEMINFOR.Vol5:
                    tpos11 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                    if (vt.Vol5.IndexOf(tpos11) > -1)
                        maxIndex = vt.Vol5.IndexOf(tpos11);
                    else
                        maxIndex = 0;
                    minIndex = 0x00;
                    break;
                case (int)SYSTEMINFOR.Vol6:
                    // 180000 is the last Vol6 entry, position 45, so the whole DRAM table is below
                    // the warning range.
                    tpos13 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount(180000, p)).First();
                    if (vt.Vol6.IndexOf(tpos13) > -1)
                        maxIndex = vt.Vol6.IndexOf(tpos13);
                    else
                        maxIndex = 0;
                    minIndex = 0x00;
                    break;
                case (int)SYSTEMINFOR.RefVol1:
                    // Nearest to 281000 in the RefVol1 table is position 157 (250000 at 126, plus
                    // 31).
                    tpos1 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount(281000, p)).First();
                    if (vt.DDRRef.IndexOf(tpos1) > -1)
                        maxIndex = vt.DDRRef.IndexOf(tpos1);
                    else
                        maxIndex = 0;
                    minIndex = 0x00;
                    break;
                case (int)SYSTEMINFOR.RefVol2:
                case (int)SYSTEMINFOR.RefVol3:
                    // This depends on the table built from the DRAM voltage. With DRAM at 150000,
                    // 81000 is position 138 (75000 at 126, plus 12 steps of 500).
                    tpos3 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount(81000, p)).First();
                    if (vt.DDRRef2.IndexOf(tpos3) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(tpos3);
                    else
                        maxIndex = 0;
                    minIndex = 0x00;
                    break;
                case (int)SYSTEMINFOR.RefVol4:
                    tpos10 = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                    if (vt.DDRRef4.IndexOf(tpos10) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(tpos10);
                    else
                        maxIndex = 0;
                    minIndex = 0x00;
                    break;
                case (int)SYSTEMINFOR.RefVol5:
                    // Same table shape as Vol1, so 136000 is position 153.
                    tpos1 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(136000, p)).First();
                    if (vt.DDRRef5.IndexOf(tpos1) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(tpos1);
                    else
                        maxIndex = 0;
                    minIndex = 0x00;
                    break;
                case (int)SYSTEMINFOR.RefVol6:
                    tpos10 = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                    if (vt.DDRRef6.IndexOf(tpos10) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(tpos10);
                    else
                        maxIndex = 0;
                    minIndex = 0x00;
                    break;
                case (int)SYSTEMINFOR.RefVol7:
                    tpos2 = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount(121000, p)).First();
                    if (vt.DDRRef7.IndexOf(tpos2) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(tpos2);
                    else
                        maxIndex = 0;
                    minIndex = 0x00;
                    break;
                case (int)SYSTEMINFOR.RefVol8:
                    tpos4 = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                    if (vt.DDRRef8.IndexOf(tpos4) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(tpos4);
                    else
                        maxIndex = 0;
                    minIndex = 0x00;
                    break;
                case (int)SYSTEMINFOR.VolOffset1:
                case (int)SYSTEMINFOR.VolOffset2:
                    // For the offset types, an empty IndexOf result would fall to the last
                    // position instead of 0. Nearest to 5000 is position 50.
                    tpos6 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount(5000, p)).First();
                    if (vt.VolOffset1.IndexOf(tpos6) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(tpos6);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0x00;
                    break;
                case (int)SYSTEMINFOR.VolOffset3:
                    // Nearest to 10000 is position 100.
                    tpos6 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount(10000, p)).First();
                    if (vt.VolOffset3.IndexOf(tpos6) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(tpos6);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0x00;
                    break;
                case (int)SYSTEMINFOR.VolOffset4:
                case (int)SYSTEMINFOR.VolOffset5:
                case (int)SYSTEMINFOR.VolOffset6:
                    // Nearest to 20000 is position 200.
                    tpos6 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount(20000, p)).First();
                    if (vt.VolOffset4.IndexOf(tpos6) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(tpos6);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0x00;
                    break;
            }
        }
        /// <summary>
        /// Calculates the voltage from 60000 to 155000 in increment of 500 and stores in list vt.Vol1, after a disabled entry of -1.
        /// </summary>
        private void buildVolTable1()
        {
            // The table is 1 disabled entry plus 60000 through 155000 in steps of 500, for 192
            // entries in all. end − start must be a multiple of 500, or the equality test below
            // never stops the loop.
            const long start = 60000;
            const long end = 155000;
            long tval = 0;
            int c = 0;

            //disable
            vt.Vol1.Add(-1);
            // Each pass appends start + 500·c. The loop exits after appending the value equal to
            // end.
            do
            {
                tval = start + 500 * c;
                vt.Vol1.Add(tval);
                c++;
            }
            while (tval != end);
        }
        /// <summary>
        /// Both loops add 1000 per code. Codes 45 down to 1 give 60000 through 104000 (positions
        /// 0–44), and codes 128 to 223 give 105000 through 200000 (positions 45–140). The divisions
        /// are exact: 44000 / 44 = 1000.
        /// </summary>
        private void buildVolTable2()
        {
            // Counting down makes the value rise as the code falls. Code 45 maps to 60000, and
            // code 1 maps to 104000.
            for (int i = 45; i >= 1; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(60000 + ((Math.Abs((i - 45) * (44000) / (-44)))));
            }
            // Code 128 (0x80) starts the second run, which is why getVol and setVol swap 0 and
            // 0x80 for this register.
            for (int i = 128; i <= 223; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(105000 + (Math.Abs((i - 128) * (95000) / 95)));
            }
        }
        /// <summary>
        /// Codes 163 down to 129 give 60000 through 94000, and codes 0 to 105 give 95000 through
        /// 200000. Code 0 lands at position 35.
        /// </summary>
        private void buildVolTable3()
        {
            for (int i = 163; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(60000 + ((Math.Abs((i - 163) * (34000) / (-34)))));
            }
            for (int i = 0; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000 + (Math.Abs(i * (105000) / 105)));
            }
        }
        /// <summary>
        /// Codes 168 down to 129 give 60000 through 99000 (40 entries), and codes 0 to 100 give
        /// 100000 through 200000.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + ((Math.Abs((i - 168) * (39000) / (-39)))));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + (Math.Abs(i * (100000) / 100)));
            }
        }
        /// <summary>
        /// Codes 188 down to 129 give 60000 through 119000 (60 entries), and codes 0 to 80 give
        /// 120000 through 200000.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + ((Math.Abs((i - 188) * (59000) / (-59)))));
            }
            for (int i = 0; i <= 80; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + (Math.Abs(i * (80000) / 80)));
            }
        }
        /// <summary>
        /// Codes 15 down to 1 give 135000 through 149000, and codes 128 to 158 give 150000 through
        /// 180000. Every step is 1000, so 46 entries in all.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 15; i >= 1; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(135000 + ((Math.Abs((i - 15) * (14000) / (-14)))));
            }
            for (int i = 128; i <= 158; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(150000 + (Math.Abs((i - 128) * (30000) / 30)));
            }
        }
        /// <summary>
        /// Position i holds i × 100, for 0 through 99000 (991 entries). The code list holds i
        /// itself. The six offset builders produce identical tables.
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
        /// Called from the constructor's Parallel.For with one SYSTEMINFOR value per call. A value
        /// without a case does nothing.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPURatio:
                    // The CPU-derived tables are filled only when empty, so a second call does not
                    // duplicate them.
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.FSB:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.CPURatio:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.Base_Clock:
                    // Unlike the cases above, the FSB table has no emptiness check, and each call
                    // passes the list to BuildFSBTable again.
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.Vol1:
                    // Voltage tables are built only for settings whose label is non-empty. A
                    // skipped table stays empty, and the getVol, setVol and default code for it is
                    // gated by the same label check.
                    if (SystemInfor((int)SYSTEMINFOR.Vol1) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    if (SystemInfor((int)SYSTEMINFOR.Vol2) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    if (SystemInfor((int)SYSTEMINFOR.Vol3) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.Vol4:
                    if (SystemInfor((int)SYSTEMINFOR.Vol4) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.Vol5:
                    if (SystemInfor((int)SYSTEMINFOR.Vol5) != "")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.Vol6:
                    if (SystemInfor((int)SYSTEMINFOR.Vol6) != "")
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.RefVol1:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol1) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.RefVol2:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol2) != "")
                        buildRefVolTable2();
                    break;
                case (int)SYSTEMINFOR.RefVol3:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol3) != "")
                        buildRefVolTable3();
                    break;
                case (int)SYSTEMINFOR.RefVol4:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol4) != "")
                        buildRefVolTable4();
                    break;
                case (int)SYSTEMINFOR.RefVol5:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol5) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.RefVol6:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol6) != "")
                        buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.RefVol7:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol7) != "")
                        buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.RefVol8:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol8) != "")
                        buildRefVolTable8();
                    break;
                case (int)SYSTEMINFOR.VolOffset1:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset1) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.VolOffset2:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset2) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.VolOffset3:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset3) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.VolOffset4:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset4) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.VolOffset5:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset5) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.VolOffset6:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset6) != "")
                        buildVolOffsetTable6();
                    break;
                case (int)SYSTEMINFOR.CUSTOMERCOL_OC:
                    string resVal;
                    // Adds fan threshold texts from "100 rpm" to "5000 rpm" in steps of 100, 50
                    // entries.
                    for (int i = 1; i <= 50; i++)
                    {
                        resVal = (i * 100).ToString() + " rpm";
                        csFanThreshold.Add(resVal);
                    }
                    break;
                case (int)SYSTEMINFOR.OCPanel_Fan1:
                case (int)SYSTEMINFOR.OCPanel_Fan2:
                    // The two fan cases share one list, and each run appends the four percentages.
                    // Running both cases appends them twice.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;

                //To do nothing but direct return for performance.
                case (int)SYSTEMINFOR.ThermThrtment:
                // These types have no table, and listing them keeps them out of every other case.
                case (int)SYSTEMINFOR.PerflimitReason:
                case (int)SYSTEMINFOR.Vol7:
                case (int)SYSTEMINFOR.RefVol9:
                case (int)SYSTEMINFOR.RefVol10:
                    break;

            }
        }
        /// <summary>
        /// Codes 254 down to 129 give 124000 through 249000 (126 entries), and codes 0 to 127 give
        /// 250000 through 377000, all in steps of 1000.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + (Math.Abs((i - 254) * (125000) / (-125))));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + (Math.Abs(i * (127000) / 127)));
            }
        }
        /// <summary>
        /// Builds the RefVol2/RefVol3 table around half the current DRAM voltage. The lower run
        /// climbs from 12000 by 500 up to just below that midpoint, and the upper run climbs from
        /// the midpoint by 500 to 123500. This reads the DRAM register, so it needs vt.Vol6 and its
        /// code table built first.
        /// </summary>
        private void buildRefVolTable2()
        {
            int nSetVal1 = 0;
            // Forces a hardware read so nSetVal1 is the DRAM position. A miss leaves it at -1.
            getVol((int)SYSTEMINFOR.Vol6, ref nSetVal1, true);
            // DRAM at 150000 (position 15) gives vol_max 75000. A failed read uses 60000.
            long vol_max = nSetVal1 >= 0 ? vt.Vol6[nSetVal1] / 2 : 60000;
            long vol_min = 1;
            long vol_middle = vol_max - 500;
            long val_min = 128;
            long val_middle = vol_max;

            // Clearing first means calling this again rebuilds the table for a new DRAM value
            // instead of appending to it.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // With vol_max 75000: vol_middle 74500, start = 62500 / 500 + 1 = 126. Codes 126 down
            // to 1 get 12000 + (126 − i) × 500, which is 12000 through 74500.
            int start = ((int)(vol_middle - 12000) / 500) + 1;
            for (int i = start; i >= vol_min; i--)
            {
                // Codes are capped at 127 so the lower run never reaches 128, the first code of
                // the upper run.
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                vt.DDRRef2.Add(12000 + Math.Abs((i - start) * (vol_middle - 12000) / (vol_min - start)));
            }

            // With vol_max 75000: end = 48500 / 500 + 128 = 225. Codes 128 to 225 get 75000 + (i −
            // 128) × 500, which is 75000 through 123500, so code 0x80 holds exactly half the DRAM
            // voltage.
            int end = ((int)(123500 - val_middle) / 500) + (int)val_min;
            for (int i = (int)val_min; i <= end; i++)
            {
                // Codes are capped at 254. With the 60000 fallback, end is 255, and the last code
                // is written as 254.
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef2.Add(val_middle + Math.Abs((i - val_min) * (123500 - val_middle) / (end - val_min)));
            }
        }
        /// <summary>
        /// Codes 96 down to 1 give 12000 through 59500, and codes 128 to 255 give 60000 through
        /// 123500, all in steps of 500. This fills the DDRRef3 lists, which the RefVol3 cases
        /// elsewhere here do not read.
        /// </summary>
        private void buildRefVolTable3()
        {
            for (int i = 96; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + (Math.Abs((i - 96) * (47500) / (-95))));
            }
            for (int i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + (Math.Abs((i - 128) * (63500) / 127)));
            }
        }
        /// <summary>
        /// Same layout as the Vol4 table. Codes 168 down to 129 give 60000 through 99000, and codes
        /// 0 to 100 give 100000 through 200000. Code 0 is at position 40.
        /// </summary>
        private void buildRefVolTable4()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + ((Math.Abs((i - 168) * (39000) / (-39)))));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + (Math.Abs(i * (100000) / 100)));
            }
        }
        /// <summary>
        /// Same as buildVolTable1: a -1 entry, then 60000 through 155000 by 500. getVolDefault
        /// relies on the -1 being first.
        /// </summary>
        private void buildRefVolTable5()
        {
            const long start = 60000;
            const long end = 155000;
            long tval = 0;
            int c = 0;

            //disable
            vt.DDRRef5.Add(-1);
            do
            {
                tval = start + 500 * c;
                vt.DDRRef5.Add(tval);
                c++;
            }
            while (tval != end);
        }
        /// <summary>
        /// RefVol6, RefVol7 and RefVol8 use the Vol4 layout, so their neutral code 0 is position 40
        /// (100000).
        /// </summary>
        private void buildRefVolTable6()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + ((Math.Abs((i - 168) * (39000) / (-39)))));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + (Math.Abs(i * (100000) / 100)));
            }
        }
        private void buildRefVolTable7()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(60000 + ((Math.Abs((i - 168) * (39000) / (-39)))));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(100000 + (Math.Abs(i * (100000) / 100)));
            }
        }
        private void buildRefVolTable8()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + ((Math.Abs((i - 168) * (39000) / (-39)))));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(100000 + (Math.Abs(i * (100000) / 100)));
            }
        }
        /// <summary>
        /// Sets the position according to the position which current system's voltage is set and finds its correspond position by VoltPosition of voltage.
        /// </summary>
        /// <param name="Vol"> Setting type </param>
        /// <param name="pos"> Voltage position </param>
        public override void setVol(int Vol, int pos)
        {
            // pos indexes the same lists getVol returns positions into. A -1 or too-large pos
            // makes the List indexer throw. Each case writes only when its label is non-empty,
            // except for the GPIO call in RefVol1–3.
            switch (Vol)
            {
                case (int)SYSTEMINFOR.FSB:
                    if (SystemInfor((int)SYSTEMINFOR.FSB) != "")
                    {
                        // The ring ratio is written as the table's value at pos, not as the
                        // position.
                        setRingMutilper(vt.RingRatio[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.Vol1:
                    if (SystemInfor((int)SYSTEMINFOR.Vol1) != "")
                    {
                        // The controller path writes the table value directly, with no INI flag.
                        // The other path writes the same value through both setVol1 and
                        // setRingVol, so core and ring get one value.
                        if (bSupportISL)
                        {
                            isl95858.setVolReg((int)MS7972_3.DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)vt.Vol1[pos], (int)MS7972_3.DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                        }
                        else
                        {
                            setVol1((int)vt.Vol1[pos]);
                            setRingVol((int)vt.Vol1[pos]);
                            // Marks the core voltage as changed by this program, so getVol reads
                            // it from getVCoreOffset instead of the BIOS text.
                            read_INI.IniWriteValue("VOL", "CPU", "on");
                        }
                    }

                    break;
                case (int)SYSTEMINFOR.Vol2:
                    if (SystemInfor((int)SYSTEMINFOR.Vol2) != "")
                        Class_MSISMBService.ByteWrite((int)MS7972_3.DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)MS7972_3.DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    if (SystemInfor((int)SYSTEMINFOR.Vol3) != "")
                        Class_MSISMBService.ByteWrite((int)MS7972_3.DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)MS7972_3.DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 0X80 ? 0x00 : vt.Vol3ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.Vol4:
                    if (SystemInfor((int)SYSTEMINFOR.Vol4) != "")
                        Class_MSISMBService.ByteWrite((int)MS7972_3.DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)MS7972_3.DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 0X80 ? 0x00 : vt.Vol4ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.Vol5:
                    if (SystemInfor((int)SYSTEMINFOR.Vol5) != "")
                        Class_MSISMBService.ByteWrite((int)MS7972_3.DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)MS7972_3.DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 0X80 ? 0x00 : vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Vol6:
                    if (SystemInfor((int)SYSTEMINFOR.Vol6) != "")
                    {
                        // Reads the current DRAM position from hardware so the loop below can move
                        // from it. The read also refreshes m_Vol6.
                        int nCurrentVal = 0;
                        getVol((int)SYSTEMINFOR.Vol6, ref nCurrentVal, true);
                        if (nCurrentVal < 0)
                            nCurrentVal = pos;
                        // Chooses the stepping direction. pos equal to the current position takes
                        // this branch and writes once.
                        if (pos >= nCurrentVal)
                        {
                            while (true)
                            {
                                // The DRAM voltage moves at most 5 table positions per write until
                                // it reaches pos. Example: from 10 to 22 it writes 15, 20, then
                                // 22. A failed read leaves nCurrentVal at -1, and pos is then
                                // written directly.
                                nCurrentVal = pos > nCurrentVal + 5 ? nCurrentVal + 5 : pos;
                                Class_MSISMBService.ByteWrite((int)MS7972_3.DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)MS7972_3.DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[nCurrentVal] == 0x80 ? 0x00 : vt.Vol6ToSMBVal[nCurrentVal]);
                                if (pos == nCurrentVal)
                                    break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                // Downward stepping is the mirror image: from 22 to 10 it writes
                                // 17, 12, then 10.
                                nCurrentVal = pos < nCurrentVal - 5 ? nCurrentVal - 5 : pos;
                                Class_MSISMBService.ByteWrite((int)MS7972_3.DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)MS7972_3.DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[nCurrentVal] == 0x80 ? 0x00 : vt.Vol6ToSMBVal[nCurrentVal]);
                                if (pos == nCurrentVal)
                                    break;
                            }
                        }
                    }
                    break;

                case (int)SYSTEMINFOR.RefVol1:
                    // The GPIO output is set before the label check, so it runs even when the
                    // RefVol1 label is empty.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.RefVol1) != "")
                        Class_MSISMBService.ByteWrite((int)MS7972_3.DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)MS7972_3.DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRefToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.RefVol2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.RefVol2) != "")
                        Class_MSISMBService.ByteWrite((int)MS7972_3.DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)MS7972_3.DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef2ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.RefVol3:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.RefVol3) != "")
                        Class_MSISMBService.ByteWrite((int)MS7972_3.DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)MS7972_3.DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef2ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.RefVol4:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol4) != "")
                        Class_MSISMBService.ByteWrite((int)MS7972_3.DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)MS7972_3.DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef4ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.RefVol5:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol5) != "")
                    {
                        // Same split as Vol1. The non-controller path writes through setGTVol and
                        // sets the "GPU" flag that getVol checks.
                        if (bSupportISL)
                        {
                            isl95858.setVolReg((int)MS7972_3.DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (int)vt.DDRRef5[pos], (int)MS7972_3.DEVICE_SLAVE_ADDRESS.REFVOL5_PORT);
                        }
                        else
                        {
                            setGTVol((int)vt.DDRRef5[pos]);
                            read_INI.IniWriteValue("VOL", "GPU", "on");
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.RefVol6:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol6) != "")
                        Class_MSISMBService.ByteWrite((int)MS7972_3.DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)MS7972_3.DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.RefVol7:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol7) != "")
                        Class_MSISMBService.ByteWrite((int)MS7972_3.DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)MS7972_3.DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.RefVol8:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol8) != "")
                        Class_MSISMBService.ByteWrite((int)MS7972_3.DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)MS7972_3.DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset1:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset1) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset2:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset2) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset3:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset3) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset4:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset4) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset5:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset5) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset6:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset6) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }
        /// <summary>
        /// A non-empty result marks a setting as present on this board and doubles as its UI label.
        /// Several labels depend on sMB containing "Z1". Types without a case return "".
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string ret = "";
            byte bfromDevice;
            switch (info)
            {
                case (int)SYSTEMINFOR.Chipset_Vendor:
                    ret = "Intel";
                    break;
                case (int)SYSTEMINFOR.Chipset_Model:
                    ret = sMB;
                    break;
                case (int)SYSTEMINFOR.CPU_Vendor:
                    ret = "Intel";
                    break;
                case (int)SYSTEMINFOR.CPU_Model:
                    ret = sMB;
                    break;
                case (int)SYSTEMINFOR.SuperIO_Vendor:
                    ret = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.SuperIO_Model:
                    ret = "NCT6793D";
                    break;
                case (int)SYSTEMINFOR.FSB:
                    // "Ring Ratio" is shown only when the CPU mailbox is not locked and the last
                    // Multiplier entry equals 83. An empty Multiplier list makes the indexer
                    // throw.
                    ret = this.CPU.LockMailBox() ? "" : (vt.Multiplier[vt.Multiplier.Count - 1]).Equals((float)83) ? "Ring Ratio" : "";
                    break;
                case (int)SYSTEMINFOR.CPURatio:
                    ret = this.CPU.LockMailBox() ? "" : "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.ThermThrtment:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.PerflimitReason:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.Base_Clock:
                    // Base clock, core voltage, GT voltage and system colour are offered only when
                    // sMB contains "Z1". Otherwise their tables are not built.
                    ret = sMB.Contains("Z1") ? "Base Clock (MHz)" : "";
                    break;
                case (int)SYSTEMINFOR.EPU_Switch:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.VDroop:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.Vol1:
                    ret = sMB.Contains("Z1") ? "CPU Core voltage" : "";
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    ret = "SA voltage";
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    ret = "IO voltage";
                    break;
                case (int)SYSTEMINFOR.Vol4:
                    // An empty label here turns Vol4 off for buildTable, getVol and setVol, even
                    // though its register pair and table code exist.
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.Vol5:
                    ret = "PLL OC voltage";
                    break;
                case (int)SYSTEMINFOR.Vol6:
                    ret = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.Vol7:
                    ret = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.RefVol1:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.RefVol2:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.RefVol3:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.RefVol4:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.RefVol5:
                    ret = sMB.Contains("Z1") ? "GT voltage" : "";
                    break;
                case (int)SYSTEMINFOR.RefVol6:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.RefVol7:
                    ret = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.RefVol8:
                    ret = "ST PLL Voltage";
                    break;
                case (int)SYSTEMINFOR.VolOffset1:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.VolOffset2:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.VolOffset3:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.VolOffset4:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.VolOffset5:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.VolOffset6:
                    ret = "";
                    break;

                case (int)SYSTEMINFOR.txtHardwareMonitorVol1:
                    ret = "GT voltage";
                    break;
                case (int)SYSTEMINFOR.txtHardwareMonitorVol2:
                    ret = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.txtHardwareMonitorVol3:
                    ret = "CPU IO voltage";
                    break;
                case (int)SYSTEMINFOR.txtHardwareMonitorVol4:
                    ret = "CPU SA voltage";
                    break;
                case (int)SYSTEMINFOR.txtHardwareMonitorVol5:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.txtHardwareMonitorVol6:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.txtHardwareMonitorVol7:
                    ret = "";
                    break;

                case (int)SYSTEMINFOR.CUSTOMERCOL_OC:
                    break;
                case (int)SYSTEMINFOR.OCPanel_Fan1:
                    ret = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.OCPanel_Fan2:
                    break;
                case (int)SYSTEMINFOR.OCPanel_Fan3:
                    ret = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.OCPanel_Fan4:
                    ret = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.SettingPanel_Mode1:
                    break;
                case (int)SYSTEMINFOR.SettingPanel_Mode2:
                    break;
                case (int)SYSTEMINFOR.Centre_OC_Software:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.SettingPanel_System_Color:
                    ret = sMB.Contains("Z1") ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.SettingPanel_StockFrequency:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.SettingPanel_SmartAppSetting1:
                    ret = "CPU";
                    break;
                case (int)SYSTEMINFOR.SettingPanel_SmartAppSetting2:
                    ret = "System";
                    break;
                case (int)SYSTEMINFOR.gOffset_Position:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.OfficeSoftware_PCMarker:
                    ret = "Realtek";
                    break;
                case (int)SYSTEMINFOR.OC_Scenario_Mode:
                    ret = "Realtek";
                    break;
                case (int)SYSTEMINFOR.PublicBIOS_HaveBIOSC:
                    // Bit 7 of the returned byte decides the result. 0x80 gives (0x80 >> 7) & 1 =
                    // 1, so "1", and 0x7F gives "".
                    bfromDevice = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    bfromDevice = (byte)((bfromDevice >> 7) & 0x01);
                    ret = bfromDevice == 1 ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.PublicBIOS_HaveTraining:
                    bfromDevice = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Bit 6 only: 0x40 or 0xC0 give "1", and 0x80 gives "".
                    bfromDevice &= 0x40;
                    ret = (bfromDevice >> 6) == 1 ? "1" : "";
                    break;
            }
            return ret;
        }
        #endregion
        /// <summary>
        /// Slave address and port pairs used by getVol and setVol. Several members share values,
        /// such as VOL2_SLV and VOL3_SLV, which C# allows. The code only casts members to int, so
        /// equal values act as the same number.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            /// <summary>
            /// The VOL1 and REFVOL5 pairs go to the isl95858 register calls and CheckSupport, not
            /// to ByteRead or ByteWrite.
            /// </summary>
            VOL1_SLV = 0x80,
            VOL1_PORT = 0x00,
            VOL2_SLV = 0x020,
            VOL2_PORT = 0x01,
            VOL3_SLV = 0x020,
            VOL3_PORT = 0x02,
            VOL4_SLV = 0x02A,
            VOL4_PORT = 0x02,
            VOL5_SLV = 0x026,
            VOL5_PORT = 0x03,
            VOL6_SLV = 0x26,
            VOL6_PORT = 0x01,
            REFVOL1_SLV = 0x028,
            REFVOL1_PORT = 0x03,
            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 0x01,
            REFVOL3_SLV = 0x028,
            REFVOL3_PORT = 0x02,
            REFVOL4_SLV = 0x02A,
            REFVOL4_PORT = 0x01,
            REFVOL5_SLV = 0x080,
            REFVOL5_PORT = 0x01,
            REFVOL6_SLV = 0x02A,
            REFVOL6_PORT = 0x03,
            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 0x02,
            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 0x03,
            HW_MONITOR2 = 0x5c,
            HW_MONITOR3 = 0x5a,
        };
        /// <summary>
        /// Limits in table units, matching the vt lists before getVol's division, so 136000
        /// corresponds to a returned 1.36. IsWarningLevel reads the _Upper members and FSB_Lower.
        /// getWarningLevel repeats the same numbers as literals.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// FSB_Lower and FSB_Upper are the only pair compared in both directions, and they are
            /// the only values also looked up exactly in vt.FSB.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,
            Vol1_Upper = 136000,
            Vol1_Lower = 0000,
            Vol2_Upper = 121000,
            Vol2_Lower = 0000,
            Vol3_Upper = 116000,
            Vol3_Lower = 0000,
            Vol4_Upper = 131000,
            Vol4_Lower = 0000,
            Vol5_Upper = 131000,
            Vol5_Lower = 0000,
            Vol6_Upper = 180000,
            Vol6_Lower = 0000,
            RefVol_Upper = 281000,
            RefVol_Lower = 0000,
            RefVol2_Upper = 81000,
            RefVol2_Lower = 0000,
            RefVol3_Upper = 81000,
            RefVol3_Lower = 0000,
            RefVol4_Upper = 131000,
            RefVol4_Lower = 0000,
            RefVol5_Upper = 136000,
            RefVol5_Lower = 0000,
            RefVol6_Upper = 131000,
            RefVol6_Lower = 0000,
            RefVol7_Upper = 121000,
            RefVol7_Lower = 0000,
            RefVol8_Upper = 131000,
            RefVol8_Lower = 0000,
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
    }
}
