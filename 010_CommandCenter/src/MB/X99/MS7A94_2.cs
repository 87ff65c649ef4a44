/*
 * Implements the Mainboard overrides for one board. It builds lists of selectable voltage, ratio
 * and fan settings, reads the current settings from hardware and maps each one to a list position,
 * and writes a chosen position back. The constructor fills every list once through buildTable.
 * getVolCount turns a list into display strings, getVol returns the current value and sets pos1 to
 * its index, and getVolDefault, IsWarningLevel and getWarningLevel work with indices into the same
 * lists. setVol writes the entry at a given index, and many value lists have a ...ToSMBVal list of
 * raw register codes whose positions must stay aligned with theirs. List values are scaled so that
 * 100000 equals 1.0 in the displayed number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;

namespace CommandCenter.MB.X99
{
    /// <summary>
    /// The m_ fields (m_Vol1, m_RefVol3, m_HWVol2 and so on) cache the last hardware reading. A
    /// get...(bHWAction = true) call refreshes them, and a call with bHWAction = false just returns
    /// them, so a caller must do one hardware read before the cached values mean anything.
    /// </summary>
    class MS7A94_2 : Mainboard
    {
        private List<int> VCCINToSMBVal = new List<int>();
        /// <summary>
        /// Filled together with vt.Vol1ToSMBVal by buidSVIDMailboxTable. Index k pairs mailbox code
        /// 1229 + k with the voltage stored here, so both lists must keep the same length and order
        /// for the VCCIN lookup in getVol to stay correct.
        /// </summary>
        public List<Int64> VCCIN = new List<Int64>();
        /// <summary>
        /// Builds every selectable-value list before the object is used. Nothing in this class
        /// calls buildTable again, so the lists reflect the CPU name and the register 0x58 bits
        /// seen at construction time.
        /// </summary>
        public MS7A94_2()
        {
            // Runs buildTable for SYSTEMINFOR values 0 through 31, since the upper bound of
            // Parallel.For is exclusive. The calls run in no fixed order and possibly on several
            // threads at once, so each case must only append to its own lists. Parallel.For
            // returns only after every iteration finishes, so the flag below is set after all
            // tables exist.
            Parallel.For(0, 32, i =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((Mainboard.SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            }
            );
            MOTHERBOARD_VARIABLE.TwoDRAMVol = true;
        }
        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan4();
        }
        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }
        /// <summary>
        /// Returns the CPU sensor voltage in volts. With bHWAction false it returns the value
        /// cached by the last hardware read. With true it reads the sensor and retries while the
        /// result is not positive, then falls back to an MSR reading when the result is still under
        /// 0.5.
        /// </summary>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int iredo = 0;
                do
                {
                    // The sensor source depends on the CPU name. The family whose string is tested
                    // here reads VIN 12 through hw6_GetVINVoltage and divides by 1000. Any other
                    // name reads hw_GetnVolt(128), doubles it and divides by 1000, so a raw 900
                    // gives 900 × 2 / 1000 = 1.8.
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                        m_CPUSensorVolt = (float)Class_PELRAVELSuperIOService.hw6_GetVINVoltage(12) / 1000.0f;
                    else
                        m_CPUSensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(128) * 2.0f / 1000.0f;
                    // iredo is tested after each read and incremented afterwards, so the loop
                    // makes at most seven reads (iredo 0 through 6) before giving up on a
                    // non-positive value. Every retry loop in this class uses the same pattern.
                    if (iredo > 5)
                    {
                        break;
                    }
                    iredo++;
                } while (m_CPUSensorVolt <= 0.0f);
                // A result under 0.500 covers a read that stayed at zero or below after all
                // retries as well as a small positive one. msrhigh, filled through the ref
                // argument, is divided by 8192, so a value of 9830 gives about 1.2.
                if (m_CPUSensorVolt < 0.500f)
                {
                    UInt32 msrlow = 0;
                    UInt32 msrhigh = 0;
                    msrlow = Class_PELRAVELCommService.readMSR(0x198, ref msrhigh);
                    m_CPUSensorVolt = ((float)msrhigh / 8192.0f);
                }
            }
            return m_CPUSensorVolt;
        }

        //HW_MONITOR[HW_MONITOR2][33]: // VCC33[send] 01 15 => 842(×2) / 1000 = 1.684V
        public override float get33SensorVolt(bool bHWAction = false)
        {
            // Reads hw_GetnVolt(131) and scales it by 2/1000, making up to seven reads while the
            // result is not positive. With bHWAction false the cached m_33SensorVolt is returned
            // unchanged.
            if (bHWAction)
            {
                int iredo = 0;
                do
                {
                    m_33SensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(131) / 1000.0f * 2.0f;
                    if (iredo > 5)
                    {
                        break;
                    }
                    iredo++;
                } while (m_33SensorVolt <= 0.0f);
            }
            return m_33SensorVolt;
        }

        //HW_MONITOR[HW_MONITOR2][5]: // VCC5[send] 01 35 => 1350(×5) / 1000 = 6.75V
        public override float get5SensorVolt(bool bHWAction = false)
        {
            // Same retry pattern as the 3.3 reading, but on channel 129 scaled by 5/1000. A
            // reading that stays at zero after seven tries is returned as zero rather than raised
            // as an error.
            if (bHWAction)
            {
                int iredo = 0;
                do
                {
                    m_5SensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(129) / 1000.0f * 5.0f;
                    if (iredo > 5)
                    {
                        break;
                    }
                    iredo++;
                } while (m_5SensorVolt <= 0.0f);
            }
            return m_5SensorVolt;
        }

        //HW_MONITOR[HW_MONITOR2][6]: // VCC12[send] 02 ED => 749(×12) / 1000 = 8.988V
        public override float get12SensorVolt(bool bHWAction = false)
        {
            // Channel 132 scaled by 12/1000. As with the other sensor getters, the cached field
            // persists between calls, so a later call with bHWAction false returns this value.
            if (bHWAction)
            {
                int iredo = 0;
                do
                {
                    m_12SensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(132) / 1000.0f * 12.0f;
                    if (iredo > 5)
                    {
                        break;
                    }
                    iredo++;
                } while (m_12SensorVolt <= 0.0f);
            }
            return m_12SensorVolt;
        }

        /// <summary>
        /// Returns the memory frequency computed from a ratio read from hardware and the base clock
        /// blck, and hands the raw ratio back through ratio. The register source depends on the CPU
        /// name: two family strings use two chained PCI configuration reads, and any other name
        /// uses two bytes read from fixed memory addresses.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            UInt32 mailbox = 0;
            if ((MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")) || (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake")))
            {
                int temp = 0;
                // Bits 15..8 of the first readPCICFG result become the first argument of the
                // second readPCICFG call, so the second read depends on the value the first one
                // returns.
                mailbox = Class_PELRAVELCommService.readPCICFG(0, 2, 8, 0xCC, false);
                temp = (int)((mailbox & 0xFF00) >> 8);
                mailbox = Class_PELRAVELCommService.readPCICFG(temp, 1, 30, 0x98, true);
                // From the second read, bits 11..8 choose the multiplier: zero selects 13333/10000
                // and any other value selects 1. Bits 5..0 are the ratio reported back to the
                // caller.
                int mailbox1 = ((int)mailbox & 0xF00) >> 8;
                mailbox = mailbox & 0x3F;
                ratio = mailbox;
                // Example with ratio 16 and blck 100: a zero selector gives (16 × 13333 + 5) × 100
                // / 10000 = 2133.33, which the UInt32 cast truncates to 2133. A non-zero selector
                // gives 16 × 100 = 1600. The +5 is added before multiplying by blck, so it only
                // nudges the result slightly upward.
                if (mailbox1 == 0)
                    mailbox = (UInt32)Convert.ToDouble((mailbox * 13333 + 5) * blck / 10000);
                else
                    mailbox = (UInt32)Convert.ToDouble(mailbox * 10000 * blck / 10000);
            }
            else
            {
                // For other CPU names, the first byte supplies bit 4 as the selector and bits 3..0
                // as the ratio. The second byte, temp2, is added after the ratio is doubled, and
                // only the undoubled low four bits go back through ratio.
                mailbox = (byte)Class_PELRAVELCommService.readMemory(0xFED15E00);

                byte temp2 = (byte)Class_PELRAVELCommService.readMemory(0xFED15E01);
                int mailbox1 = ((int)mailbox & 0x10) >> 4;
                mailbox = mailbox & 0xF;
                ratio = mailbox;
                // Example with ratio 8, temp2 1, blck 100 and selector 0: 8 × 2 + 1 = 17, and (17
                // × 13333 + 5) × 100 / 10000 = 2266.66, truncated to 2266. With selector 1 the
                // result is 17 × 100 = 1700.
                if (mailbox1 == 0)
                    mailbox = (UInt32)Convert.ToDouble(((mailbox * 2 + temp2) * 13333 + 5) * blck / 10000);
                else
                    mailbox = (UInt32)Convert.ToDouble((mailbox * 2 + temp2) * 10000 * blck / 10000);
            }
            // The UInt32 casts above already truncated the value to a whole number, so the float
            // has no fractional part.
            return (float)mailbox;

        }

        /// <summary>
        /// Returns the current setting of item Vol as value / 100000 and sets pos1 to the matching
        /// index in that item's list. pos1 stays 0 when no hardware read happens. With bHWAction
        /// false, or when the item's SystemInfor label is empty, each case skips its read and
        /// returns the cached m_ field. Readings are snapped to a list entry with
        /// GetVoltageDiscount or looked up by raw register code. pos1 can therefore be -1 when a
        /// raw code is not in the ...ToSMBVal list.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float vol_return = 0.0f;
            // pos1 is reset first so that every path that skips hardware, including a Vol with no
            // case, reports index 0.
            pos1 = 0;
            byte temp1 = 0;
            List<string> csItem = new List<string>();
            string sTemp = "";
            bool bL = false;
            switch (Vol)
            {

                // The ring ratio case returns its list position rather than the ratio. vol_return
                // is overwritten with pos1 below, so a ratio at index 7 comes back as 7 / 100000.
                case (int)Mainboard.SYSTEMINFOR.iRingV: // Ring Ratio
                    if (bHWAction)
                    {

                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iRingV, 0) != "")
                        {
                            // An INI entry VOL/Ring that is present and non-blank takes priority
                            // over the BIOS query. Only a blank or missing entry leads to GetBIOS.
                            sTemp = read_INI.IniReadValue("VOL", "Ring");
                            if (string.IsNullOrWhiteSpace(sTemp))
                            {
                                // GetBIOS reports success through bL. When it fails, or when
                                // StringToInt throws on its text, the ratio becomes -1, so the
                                // IndexOf below can still match a -1 entry if vt.RingRatio has
                                // one.
                                sTemp = Class_MSIBIOSDataService.GetBIOS(ref csItem, "Ring Ratio", ref bL);
                                if (bL == true)
                                {
                                    try
                                    {
                                        vol_return = Class_LogMessage.StringToInt(sTemp);
                                    }
                                    catch (Exception)
                                    {
                                        vol_return = -1.0f;
                                    }
                                }
                                else
                                    vol_return = -1.0f;
                            }
                            else
                                vol_return = Convert.ToInt16(sTemp);
                            // IndexOf returns -1 when the ratio is not in vt.RingRatio, and the
                            // case then returns that -1 as -1 / 100000.
                            pos1 = vt.RingRatio.IndexOf(vol_return);
                        }
                    }
                    vol_return = pos1;
                    break;
                // VCCIN is read from the device at VOL1_SLV as a whole-step byte plus one
                // half-step bit, and bit 1 of register 0x58 picks the step size. On the family
                // tested below, a result of 190000 triggers a second reading from the CPU mailbox
                // through getSVIDOffset.
                case (int)Mainboard.SYSTEMINFOR.iCPUVCCINV: //VCCIN voltage
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iCPUVCCINV, 0) != "")
                        {
                            // temp1 is the step count at VOL1_PORT, and bit 7 of the byte two
                            // registers above adds half a step. Bit 1 of register 0x58 (t1024)
                            // selects 10-unit steps when 0 or 20-unit steps when 1, before the
                            // ×100 scale.
                            temp1 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                            byte temp2 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT + 2);
                            byte temp3 = (byte)((temp2 & 0x80) >> 7);
                            byte t1024 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x58);
                            t1024 = (byte)((t1024 & 2) >> 1);
                            // Example in 10-step mode: temp1 120 with the half bit set gives (1200
                            // + 5) × 100 = 120500. In 20-step mode, temp1 60 with the bit set
                            // gives (1200 + 10) × 100 = 121000. setVol encodes these same two
                            // layouts back into the two registers.
                            if (t1024 == 0)
                                m_Vol1 = (long)(temp1 * 10 + temp3 * 5) * 100;
                            else
                                m_Vol1 = (long)(temp1 * 20 + temp3 * 10) * 100;
                            // A zero reading becomes 190000 on the family whose name string is
                            // tested here and -1 elsewhere. The 190000 value is what sends that
                            // family into the mailbox path below.
                            m_Vol1 = (m_Vol1 == 0) ? (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")) ? 190000 : -1 : m_Vol1;
                            // Snaps the reading to the vt.Vol1 entry that GetVoltageDiscount ranks
                            // first. That entry is stored in m_Vol1, so the cached value matches a
                            // list member whenever pos1 is in range.
                            pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                            if ((pos1 >= 0) && (pos1 < vt.Vol1.Count))
                                m_Vol1 = vt.Vol1[pos1];

                            // The mailbox path runs only on the tested family, and only when the
                            // device reading snapped to 190000. That includes the zero reading
                            // replaced above.
                            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                            {
                                if (m_Vol1 == 190000)
                                {
                                    // getSVIDOffset returns a mailbox code clamped to 1229..3112.
                                    // Its index in vt.Vol1ToSMBVal selects the voltage in VCCIN at
                                    // the same index. Example: code 1843 sits at index 614, where
                                    // VCCIN holds 120000 + 614 × 184000 / 1883 = 179997.
                                    m_Vol1 = getSVIDOffset();
                                    pos1 = vt.Vol1ToSMBVal.IndexOf((int)m_Vol1);
                                    if (pos1 >= 0 && pos1 < VCCIN.Count())
                                        m_Vol1 = VCCIN[pos1];

                                    // Rounds up to the table step so the value can match an entry.
                                    // 179997 becomes 180000 with either step size. 180100 becomes
                                    // 180500 with 500 steps or 181000 with 1000 steps.
                                    if (t1024 == 0)
                                    {
                                        m_Vol1 = (int)(Math.Ceiling((double)m_Vol1 / 500) * 500);
                                    }
                                    else
                                    {
                                        m_Vol1 = (int)(Math.Ceiling((double)m_Vol1 / 1000) * 1000);
                                    }
                                    // A mailbox result that rounds to the bottom of the VCCIN
                                    // range, 120000, is reported as 190000 instead, the same value
                                    // used for a zero device reading.
                                    if (m_Vol1 == 120000) m_Vol1 = 190000;
                                    // This second snap maps the rounded mailbox voltage onto
                                    // vt.Vol1, the same way the direct reading was snapped above.
                                    pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                                    if ((pos1 >= 0) && (pos1 < vt.Vol1.Count))
                                        m_Vol1 = vt.Vol1[pos1];
                                }

                            }
                        }
                    }
                    vol_return = (float)m_Vol1;
                    break;
                // The extra offset comes from getVCoreOffset, already in list units or -1 for a
                // zero mailbox reading. It is snapped to vt.Vol2, whose first entry is -1.
                case (int)Mainboard.SYSTEMINFOR.iCPUVCCIN_ExtraOffset: //CPU_Core voltage Extra Offset
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iCPUVCCIN_ExtraOffset, 0) != "")
                        {
                            m_Vol2 = getVCoreOffset();
                            pos1 = vt.Vol2.IndexOf(vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());
                            if ((pos1 >= 0) && (pos1 < vt.Vol2.Count))
                                m_Vol2 = vt.Vol2[pos1];
                        }
                    }
                    vol_return = m_Vol2;
                    break;
                // Reads the ring offset through getRingOffset and snaps it to vt.Vol3. vt.Vol3 has
                // the same layout as vt.Vol2: -1, then 80000 to 210000 in steps of 100.
                case (int)Mainboard.SYSTEMINFOR.iRingVccOffset: // Ring Offset
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iRingVccOffset, 0) != "")
                        {
                            m_Vol3 = getRingOffset();
                            pos1 = vt.Vol3.IndexOf(vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());
                            if ((pos1 >= 0) && (pos1 < vt.Vol3.Count))
                                m_Vol3 = vt.Vol3[pos1];
                        }
                    }
                    vol_return = m_Vol3;
                    break;
                // The IO voltage uses the same byte-plus-half-bit layout as VCCIN, but on
                // VOL4_SLV. Here the half bit is bit 6 of the next register, and the step selector
                // is bit 0 of register 0x58 rather than bit 1.
                case (int)Mainboard.SYSTEMINFOR.iVCCST: //IO Voltage
                    if (bHWAction)
                    {

                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iVCCST, 0) != "")
                        {
                            temp1 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT);
                            byte temp2 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT + 1);
                            byte temp3 = (byte)((temp2 & 0x40) >> 6);
                            byte t1024 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0x58);
                            t1024 &= 0x01;
                            // Example in 10-step mode: temp1 100 with the half bit clear gives 100
                            // × 10 × 100 = 100000. The family-dependent addition below raises this
                            // to 101000 or 102000.
                            if (t1024 == 0)
                                m_Vol4 = (long)(temp1 * 10 + temp3 * 5) * 100;
                            else
                                m_Vol4 = (long)(temp1 * 20 + temp3 * 10) * 100;
                            // A zero reading is taken as no setting and becomes -1. Every non-zero
                            // reading gets 2000 added on the tested family and 1000 otherwise.
                            // setVol subtracts the same amount before writing, so a read after a
                            // write returns the written entry.
                            if (m_Vol4 == 0)
                            {
                                m_Vol4 = -1;
                            }
                            else
                            {
                                m_Vol4 += (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")) ? 2000 : 1000;
                            }
                            // The result is snapped to vt.Vol4, which begins with -1, so the -1
                            // from a zero reading has an entry to match.
                            pos1 = vt.Vol4.IndexOf(vt.Vol4.OrderBy(p => GetVoltageDiscount(m_Vol4, p)).First());
                            if ((pos1 >= 0) && (pos1 < vt.Vol4.Count))
                                m_Vol4 = vt.Vol4[pos1];
                        }
                    }
                    vol_return = m_Vol4;
                    break;
                // Reads the register at VOL5_SLV through pv3203.getVolReg and multiplies by 100 to
                // reach list units. Unlike the cases above, it stores the snapped list value first
                // and then looks up that value's index.
                case (int)Mainboard.SYSTEMINFOR.iCPUVddq: //DRAM CHA_B
                    if (bHWAction)
                    {

                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iCPUVddq, 0) != "")
                        {
                            m_Vol5 = pv3203.getVolReg((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV) * 100;
                            // vt.Vol5 holds 60000 to 200000 in steps of 1000 and has no -1 entry,
                            // so a zero reading is also snapped to one of those voltages.
                            m_Vol5 = vt.Vol5.OrderBy(p => GetVoltageDiscount(m_Vol5, p)).First();
                            pos1 = vt.Vol5.IndexOf(m_Vol5);
                        }
                    }
                    vol_return = m_Vol5;
                    break;
                // Same procedure as the CH_A/B case, applied to the device at VOL6_SLV and to
                // vt.Vol6.
                case (int)Mainboard.SYSTEMINFOR.iCPUVccsa: //DRAM CHC_D
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iCPUVccsa, 0) != "")
                        {
                            m_Vol6 = pv3203.getVolReg((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV) * 100;
                            m_Vol6 = vt.Vol6.OrderBy(p => GetVoltageDiscount(m_Vol6, p)).First();
                            pos1 = vt.Vol6.IndexOf(m_Vol6);
                        }
                    }
                    vol_return = m_Vol6;
                    break;
                // The reference-voltage cases read one raw code and translate it by position: the
                // code's index in the ...ToSMBVal list picks the value at the same index in the
                // value list. A code not in the list gives pos1 -1 and leaves the cached value as
                // it was.
                case (int)Mainboard.SYSTEMINFOR.iDDRVREF: //DDR REFVOL
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iDDRVREF, 0) != "")
                        {
                            temp1 = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                            // Example: vt.DDRRefToSMBVal holds codes 254 down to 129 followed by 0
                            // to 127, so code 0 sits at index 126. Its value is 250000, returned
                            // as 2.5.
                            pos1 = vt.DDRRefToSMBVal.IndexOf(temp1);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
                                m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }
                    vol_return = (float)m_RefVol1;
                    break;
                // Same lookup against vt.DDRRef2ToSMBVal, whose codes and values follow the
                // vt.DDRRef layout.
                case (int)Mainboard.SYSTEMINFOR.iCPUVDDQ_AXAB: //DDR VPP CH_A_B
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iCPUVDDQ_AXAB, 0) != "")
                        {
                            temp1 = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(temp1);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef2.Count()))
                                m_RefVol2 = vt.DDRRef2[pos1];
                        }
                    }
                    vol_return = (float)m_RefVol2;
                    break;
                // On the family tested here, the code comes from VREF_C_SLV/VREF_C_PORT; otherwise
                // it comes from REFVOL3. Both are decoded with vt.DDRRef3ToSMBVal, where code 96
                // maps to 12000 and code 0 to 60000.
                case (int)Mainboard.SYSTEMINFOR.iDRAM_CH_AB_RV: //DRAM VREF Voltage CH_A_B
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iDRAM_CH_AB_RV, 0) != "")
                        {
                            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                temp1 = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VREF_C_SLV, (int)DEVICE_SLAVE_ADDRESS.VREF_C_PORT));
                            else
                                temp1 = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                            pos1 = vt.DDRRef3ToSMBVal.IndexOf(temp1);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef3.Count()))
                                m_RefVol3 = vt.DDRRef3[pos1];
                        }
                    }
                    vol_return = (float)m_RefVol3;
                    break;
                // Mirror of the previous case for the second reference channel: VREF_D on the
                // tested family and REFVOL4 otherwise, decoded with vt.DDRRef4ToSMBVal.
                case (int)Mainboard.SYSTEMINFOR.iCPUDRAM_Vref_34: //DDR VOL_A
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iCPUDRAM_Vref_34, 0) != "")
                        {
                            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                temp1 = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VREF_D_SLV, (int)DEVICE_SLAVE_ADDRESS.VREF_D_PORT));
                            else
                                temp1 = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                            pos1 = vt.DDRRef4ToSMBVal.IndexOf(temp1);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef4.Count()))
                                m_RefVol4 = vt.DDRRef4[pos1];
                        }
                    }
                    vol_return = (float)m_RefVol4;
                    break;
                // SystemInfor gives this item an empty label, so the hardware branch is skipped
                // and the cached m_RefVol5 is returned. When it does run, getGTOffset's value is
                // snapped to vt.DDRRef5, which is laid out like vt.Vol2 with a leading -1.
                case (int)Mainboard.SYSTEMINFOR.iVCCGT_OFFSET: //iVCCGT_OFFSET
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iVCCGT_OFFSET, 0) != "")
                        {
                            m_RefVol5 = getGTOffset();
                            pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef5.Count))
                                m_RefVol5 = vt.DDRRef5[pos1];

                        }
                    }
                    vol_return = m_RefVol5;
                    break;
                // The device read here depends on the CPU name. Both choices decode through
                // vt.DDRRef6ToSMBVal, and buildRefVolTable6 chooses that list's layout by the same
                // name test.
                case (int)Mainboard.SYSTEMINFOR.iVccsa_Voffset: //iVccsa_Voffset CH_C_D
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iVccsa_Voffset, 0) != "")
                        {
                            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                                temp1 = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VREF_C_SLV, (int)DEVICE_SLAVE_ADDRESS.VREF_C_PORT));
                            else
                                temp1 = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                            pos1 = vt.DDRRef6ToSMBVal.IndexOf(temp1);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef6.Count()))
                                m_RefVol6 = vt.DDRRef6[pos1];
                        }
                    }
                    vol_return = (float)m_RefVol6;
                    break;
                // Counterpart of the previous case on VREF_D or REFVOL7, decoded with
                // vt.DDRRef7ToSMBVal.
                case (int)Mainboard.SYSTEMINFOR.iCPUPLL_Voffset: //iCPUPLL_Voffset
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iCPUPLL_Voffset, 0) != "")
                        {
                            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                                temp1 = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VREF_D_SLV, (int)DEVICE_SLAVE_ADDRESS.VREF_D_PORT));
                            else
                                temp1 = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                            pos1 = vt.DDRRef7ToSMBVal.IndexOf(temp1);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef7.Count()))
                                m_RefVol7 = vt.DDRRef7[pos1];

                        }
                    }
                    vol_return = (float)m_RefVol7;
                    break;
                // Uses the VCCIN layout, with bit 7 of the register two above the port and bit 1
                // of register 0x58, on REFVOL8_SLV. A non-zero result gets 5000 added on the
                // tested family and 3000 otherwise, and setVol subtracts the same amount.
                case (int)Mainboard.SYSTEMINFOR.iCPUPLL_OC_Voltage: //iCPUPLL_OC_Voltage
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iCPUPLL_OC_Voltage, 0) != "")
                        {
                            temp1 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT);
                            byte temp2 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT + 2);
                            byte temp3 = (byte)((temp2 & 0x80) >> 7);
                            byte t1024 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 0x58);
                            t1024 = (byte)((t1024 & 2) >> 1);
                            if (t1024 == 0)
                                m_RefVol8 = (long)(temp1 * 10 + temp3 * 5) * 100;
                            else
                                m_RefVol8 = (long)(temp1 * 20 + temp3 * 10) * 100;
                            if (m_RefVol8 == 0)
                            {
                                m_RefVol8 = -1;
                            }
                            else
                            {
                                // Example in 10-step mode on the other family: temp1 80 with the
                                // half bit clear gives 80000, plus 3000 = 83000. That is then
                                // snapped to vt.DDRRef8, which runs from 80000 upward in steps of
                                // 500 or 1000.
                                m_RefVol8 += (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")) ? 5000 : 3000;
                            }
                            pos1 = vt.DDRRef8.IndexOf(vt.DDRRef8.OrderBy(p => GetVoltageDiscount(m_RefVol8, p)).First());
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef8.Count()))
                                m_RefVol8 = vt.DDRRef8[pos1];
                        }
                    }
                    vol_return = (float)m_RefVol8;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVccst_Voffset: //iVccst_Voffset
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iVccst_Voffset, 0) != "")
                        {
                            // The read pairs the REFVOL7 device address with the REFVOL9 register.
                            // setVol writes this item through the same pair, so read and write
                            // refer to the same register.
                            temp1 = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
                            pos1 = vt.DDRRef9ToSMBVal.IndexOf(temp1);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef9.Count()))
                                m_RefVol9 = vt.DDRRef9[pos1];

                        }
                    }
                    vol_return = (float)m_RefVol9;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVccIO2_voltage: //iVccIO2_voltage
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iVccIO2_voltage, 0) != "")
                        {
                            temp1 = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
                            // A raw 0 is treated as 128 before the lookup. In vt.DDRRef10ToSMBVal,
                            // code 128 sits at index 40 with value 100000, the same entry
                            // getVolDefault gives as the default.
                            if (temp1 == 0) temp1 = 128;
                            pos1 = vt.DDRRef10ToSMBVal.IndexOf(temp1);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef10.Count()))
                                m_RefVol10 = vt.DDRRef10[pos1];
                        }
                    }
                    vol_return = (float)m_RefVol10;
                    break;
                // Each offset case asks getVolOffset for one selector: 0 here, then 2, 1, 3, 4 and
                // 5 for the cache, ring root, SA, IOA and IOD items. The exact value is looked up
                // in the matching VolOffset list, which holds 0 to 99000 in steps of 100. A value
                // off that grid gives pos1 -1.
                case (int)Mainboard.SYSTEMINFOR.iCPUVCCINOffset: //iCPUVCCINOffset
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iCPUVCCINOffset, 0) != "")
                        {
                            m_VolOffset1 = getVolOffset(0);
                            pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                        }
                    }
                    vol_return = (float)m_VolOffset1;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCacheVCCINOffset: //iCacheVCCINOffset
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iCacheVCCINOffset, 0) != "")
                        {
                            m_VolOffset2 = getVolOffset(2);
                            pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                        }
                    }
                    vol_return = (float)m_VolOffset2;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iRINGRootVCCOffset: //iRINGRootVCCOffset
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iRINGRootVCCOffset, 0) != "")
                        {
                            m_VolOffset3 = getVolOffset(1);
                            pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                        }
                    }
                    vol_return = (float)m_VolOffset3;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iSAOffsetVoltage: //iSAOffsetVoltage
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iSAOffsetVoltage, 0) != "")
                        {
                            m_VolOffset4 = getVolOffset(3);
                            pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                        }
                    }
                    vol_return = (float)m_VolOffset4;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iIOAOffsetVoltage: //iIOAOffsetVoltage
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iIOAOffsetVoltage, 0) != "")
                        {
                            m_VolOffset5 = getVolOffset(4);
                            pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                        }
                    }
                    vol_return = (float)m_VolOffset5;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iIODOffsetVoltage: //iIODOffsetVoltage
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iIODOffsetVoltage, 0) != "")
                        {
                            m_VolOffset6 = getVolOffset(5);
                            pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                        }
                    }
                    vol_return = (float)m_VolOffset6;
                    break;
                // The live sensor cases store raw readings in m_HWVol fields and multiply them by
                // 100 here, so after the final division by 100000 the caller receives raw / 1000.
                // Example: a hw_GetnVolt(128) value of 900 doubled to 1800 becomes 180000 here and
                // 1.8 as the result.
                case (int)Mainboard.SYSTEMINFOR.iVCCIN:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iVCCIN, 0) != "")
                        {
                            // Unlike the other sensor cases, this one reads once, with no retry on
                            // a non-positive value.
                            m_HWVol1 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(128) * 2.0f;
                        }
                    }
                    vol_return = (float)(m_HWVol1 * 100.0f);
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVCCIO2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iVCCIO2, 0) != "")
                        {
                            int iredo = 0;
                            do
                            {
                                // Makes up to seven reads, like the sensor getters above, while
                                // the VIN 13 value is not positive.
                                m_HWVol2 = (float)Class_PELRAVELSuperIOService.hw6_GetVINVoltage(13);
                                if (iredo > 5)
                                {
                                    break;
                                }
                                iredo++;
                            } while (m_HWVol2 <= 0.0f);
                        }
                    }
                    vol_return = (float)(m_HWVol2 * 100.0f);
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVccCh_AB:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iVccCh_AB, 0) != "")
                        {
                            int iredo = 0;
                            do
                            {
                                // Channel 141 here and channel 140 in the CH_C/D case are doubled,
                                // as channel 128 is for VCCIN.
                                m_HWVol3 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2.0f;
                                if (iredo > 5)
                                {
                                    break;
                                }
                                iredo++;
                            } while (m_HWVol3 <= 0.0f);
                        }
                    }
                    vol_return = (float)(m_HWVol3 * 100.0f);
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVccCh_CD:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iVccCh_CD, 0) != "")
                        {
                            int iredo = 0;
                            do
                            {
                                m_HWVol4 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(140) * 2.0f;
                                if (iredo > 5)
                                {
                                    break;
                                }
                                iredo++;
                            } while (m_HWVol4 <= 0.0f);
                        }
                    }
                    vol_return = (float)(m_HWVol4 * 100.0f);
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVccSA:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iVccSA, 0) != "")
                        {
                            int iredo = 0;
                            do
                            {
                                m_HWVol5 = (float)Class_PELRAVELSuperIOService.hw6_GetVINVoltage(14);
                                if (iredo > 5)
                                {
                                    break;
                                }
                                iredo++;
                            } while (m_HWVol5 <= 0.0f);
                        }
                    }
                    vol_return = (float)(m_HWVol5 * 100.0f);
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVccGT:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.iVccGT, 0) != "")
                        {
                            int iredo = 0;
                            do
                            {
                                // The VIN 10 value is halved before scaling, so a raw 2000 gives
                                // 1000 and a final result of 1.0.
                                m_HWVol6 = (float)Class_PELRAVELSuperIOService.hw6_GetVINVoltage(10) / 2;
                                if (iredo > 5)
                                {
                                    break;
                                }
                                iredo++;
                            } while (m_HWVol6 <= 0.0f);
                        }
                    }
                    vol_return = (float)(m_HWVol6 * 100.0f);
                    break;
                case (int)Mainboard.SYSTEMINFOR.i12V:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.i12V, 0) != "")
                        {
                            int iredo = 0;
                            do
                            {
                                m_HWVol7 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                                if (iredo > 5)
                                {
                                    break;
                                }
                                iredo++;
                            } while (m_HWVol7 <= 0.0f);
                        }
                    }
                    // Channel 134 is stored raw and multiplied by 100000, so the final division
                    // returns exactly the raw reading.
                    vol_return = (float)(m_HWVol7 * 100000.0f);
                    break;
            }

            // Every case leaves its value in list units, and this single division turns it into
            // the displayed number. A -1 entry therefore comes out as -0.00001.
            float ret = vol_return / 100000.0f;
            return ret;
        }
        /// <summary>
        /// Returns the list index of the default setting for item Vol as a double, or -1 for an
        /// item with no case here. For lists built with a leading -1 (vt.Vol2, vt.Vol3, vt.Vol4,
        /// vt.DDRRef5, vt.DDRRef8 and the byte-coded vt.Vol1), the numeric default is replaced by
        /// -1, so the result is index 0.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double dret = -1;
            switch (Vol)
            {
                case (int)Mainboard.SYSTEMINFOR.iRingV: // Ring Ratio
                    dret = 0;
                    break;
                // The default CPU ratio is the position of the maximum non-turbo ratio in
                // vt.Multiplier. IndexOf gives -1 if that ratio is not in the list.
                case (int)Mainboard.SYSTEMINFOR.iCPU_Ratio: // CPU_Ratio Default value
                    int iMaxRatio = 0, iMinRatio = 0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref iMaxRatio, ref iMinRatio);
                    dret = vt.Multiplier.IndexOf((float)iMaxRatio);
                    break;
                // The test uses iCPUCoreP0Current, for which SystemInfor returns an empty string,
                // so this case leaves dret at -1.
                case (int)Mainboard.SYSTEMINFOR.iGPUVoltage: //GPU Voltage
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iCPUCoreP0Current, 0) != "")
                    {
                        int itemp = 0;
                        itemp = Class_PELRAVELCommService.readMemory(0xFED15998);
                        dret = Convert.ToDouble(vt.GPURatio.IndexOf(itemp));
                    }
                    break;
                // Example: in the mailbox-based vt.Vol1, which starts at 120000 with no -1 entry,
                // 190000 lies at index 140 for 500 steps or 70 for 1000 steps. In the byte-coded
                // list, which starts with -1, the default becomes -1 at index 0.
                case (int)Mainboard.SYSTEMINFOR.iCPUVCCINV: //CPU_Core voltage
                    long VoltageOffset_Default = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? 120000 : 190000;
                    if (vt.Vol1[0] < 0) VoltageOffset_Default = -1;
                    dret = vt.Vol1.IndexOf(VoltageOffset_Default);
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUVCCIN_ExtraOffset: //CPU_Core voltage Extra Offset
                    long VoltageExtraOffset_Default = 120000;
                    if (vt.Vol2[0] < 0) VoltageExtraOffset_Default = -1;
                    dret = vt.Vol2.IndexOf(VoltageExtraOffset_Default);
                    break;
                case (int)Mainboard.SYSTEMINFOR.iRingVccOffset: // Ring Offset
                    long RingOffset_Default = 120000;
                    if (vt.Vol3[0] < 0) RingOffset_Default = -1;
                    dret = vt.Vol3.IndexOf(RingOffset_Default);
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVCCST: // VCCST
                    long VCCSTOffset_Default = 100000;
                    if (vt.Vol4[0] < 0) VCCSTOffset_Default = -1;
                    dret = vt.Vol4.IndexOf(VCCSTOffset_Default);
                    break;
                // vt.Vol5 and vt.Vol6 start at 60000 in steps of 1000 with no -1 entry, so 120000
                // is found at index 60.
                case (int)Mainboard.SYSTEMINFOR.iCPUVddq: // iCPUVddq
                    long iCPUVddqOffset_Default = 120000;
                    if (vt.Vol5[0] < 0) iCPUVddqOffset_Default = -1;
                    dret = vt.Vol5.IndexOf(iCPUVddqOffset_Default);
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUVccsa: // iCPUVccsa
                    long iCPUVccsaOffset_Default = 120000;
                    if (vt.Vol6[0] < 0) iCPUVccsaOffset_Default = -1;
                    dret = vt.Vol6.IndexOf(iCPUVccsaOffset_Default);
                    break;
                // Each reference item takes the index of raw code 0. That is index 126 in the
                // DDRRef and DDRRef2 code lists (value 250000) and index 96 in the DDRRef3 and
                // DDRRef4 code lists (value 60000). For the other family's DDRRef6 and DDRRef7
                // lists it is index 40 and 60 (values 100000 and 120000).
                case (int)Mainboard.SYSTEMINFOR.iDDRVREF: //DDR REFVOL_AB
                    dret = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUVDDQ_AXAB: //DDR VPP CH_A_B
                    dret = vt.DDRRef2ToSMBVal.IndexOf(0);
                    break;
                case (int)Mainboard.SYSTEMINFOR.iDRAM_CH_AB_RV: // DRAM VREF Voltage CH_A_B
                    dret = vt.DDRRef3ToSMBVal.IndexOf(0);
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUDRAM_Vref_34: //DDR VOL_A
                    dret = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVCCGT_OFFSET: // iVCCGT_OFFSET
                    long VCCGT_OFFSET_Default = 100000;
                    if (vt.DDRRef5[0] < 0) VCCGT_OFFSET_Default = -1;
                    dret = vt.DDRRef5.IndexOf(VCCGT_OFFSET_Default);
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVccsa_Voffset: //DDR_VTT CH_C_D
                    dret = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUPLL_Voffset://iCPUPLL_Voffset
                    dret = vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUPLL_OC_Voltage: // iCPUPLL_OC_Voltage
                    long VCCPLLOC_Default = 85000;
                    if (vt.DDRRef8[0] < 0) VCCPLLOC_Default = -1;
                    dret = vt.DDRRef8.IndexOf(VCCPLLOC_Default);
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVccst_Voffset:// iVccst_Voffset
                    dret = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                // vt.DDRRef10ToSMBVal has no code 0, so the default is code 128, at index 40 with
                // value 100000.
                case (int)Mainboard.SYSTEMINFOR.iVccIO2_voltage: // iVccIO2_voltage
                    dret = vt.DDRRef10ToSMBVal.IndexOf(128);
                    break;
                // All six offset items use the index of 0 in vt.VolOffset2. Every VolOffset list
                // starts at 0, so the result is index 0.
                case (int)Mainboard.SYSTEMINFOR.iCPUVCCINOffset://iCPUVCCINOffset
                case (int)Mainboard.SYSTEMINFOR.iCacheVCCINOffset://iCacheVCCINOffset
                case (int)Mainboard.SYSTEMINFOR.iRINGRootVCCOffset://iRINGRootVCCOffset
                case (int)Mainboard.SYSTEMINFOR.iSAOffsetVoltage://iSAOffsetVoltage
                case (int)Mainboard.SYSTEMINFOR.iIOAOffsetVoltage://iIOAOffsetVoltage
                case (int)Mainboard.SYSTEMINFOR.iIODOffsetVoltage: //iIODOffsetVoltage
                    dret = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return dret;
        }
        /// <summary>
        /// Clears csItem, fills it with one display string per entry of the item's list and returns
        /// the entry count. Voltages are shown as value / 100000 with four decimals and ratios with
        /// one decimal. -1 entries in the voltage lists become the m_Auto resource string. An item
        /// with no case returns 0 and leaves csItem empty.
        /// </summary>
        public override Int32 getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            Int32 iTemp = 0;
            switch (Vol)
            {
                case (int)Mainboard.SYSTEMINFOR.iGPUVoltage: //GPU Voltage
                    iTemp = vt.GPURatio.Count();
                    string strValue;
                    for (int i = 0; i < iTemp; i++)
                    {
                        strValue = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, strValue);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.iRingV: // Ring Ratio
                    iTemp = vt.RingRatio.Count();
                    for (int i = 0; i < iTemp; i++)
                    {
                        // A -1 entry in vt.RingRatio is shown with the m_Auto resource instead of
                        // a number. getVol uses -1 for the ring ratio when the BIOS value cannot
                        // be obtained.
                        if (vt.RingRatio[i] == -1)
                            strValue = (string)Application.Current.FindResource("m_Auto");
                        else
                            strValue = string.Format("{0:0.0}", vt.RingRatio[i]);
                        csItem.Insert(i, strValue);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPU_Ratio:
                    iTemp = vt.Multiplier.Count();
                    for (int i = 0; i < iTemp; i++)
                    {
                        strValue = string.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, strValue);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPULLC:
                    iTemp = vt.FSB.Count();
                    for (int i = 0; i < iTemp; i++)
                    {
                        strValue = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, strValue);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUVCCINV: //CPU_Core voltage
                    iTemp = vt.Vol1.Count();
                    for (int i = 0; i < iTemp; i++)
                    {
                        if (vt.Vol1[i] == -1)
                            strValue = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            strValue = string.Format("{0:0.0000}", (vt.Vol1[i] / 100000.0d));
                        csItem.Insert(i, strValue);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUVCCIN_ExtraOffset: //CPU_Core voltage Extra Offset
                    iTemp = vt.Vol2.Count();
                    for (int i = 0; i < iTemp; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            strValue = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            strValue = string.Format("{0:0.0000}", (vt.Vol2[i] / 100000.0d));
                        csItem.Insert(i, strValue);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.iRingVccOffset: // Ring Offset
                    iTemp = vt.Vol3.Count();
                    for (int i = 0; i < iTemp; i++)
                    {
                        // string.Format ignores the extra argument unless the m_Auto resource
                        // string contains a {0} placeholder.
                        if (vt.Vol3[i] == -1)
                            strValue = string.Format((string)Application.Current.FindResource("m_Auto"), ((double)vt.Vol3[i] / 100000.0d));
                        else
                            strValue = string.Format("{0:0.0000}", (vt.Vol3[i] / 100000.0d));
                        csItem.Insert(i, strValue);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVCCST: //VCCST
                    iTemp = vt.Vol4.Count();
                    for (int i = 0; i < iTemp; i++)
                    {
                        if (vt.Vol4[i] == -1)
                            strValue = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            strValue = string.Format("{0:0.0000}", (vt.Vol4[i] / 100000.0d));
                        csItem.Insert(i, strValue);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUVddq: // iCPUVddq
                    iTemp = vt.Vol5.Count();
                    for (int i = 0; i < iTemp; i++)
                    {
                        if (vt.Vol5[i] == -1)
                            strValue = string.Format((string)Application.Current.FindResource("m_Auto"), ((double)vt.Vol5[i] / 100000.0d));
                        else
                            strValue = string.Format("{0:0.0000}", (vt.Vol5[i] / 100000.0d));
                        csItem.Insert(i, strValue);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUVccsa: // iCPUVccsa
                    iTemp = vt.Vol6.Count();
                    for (int i = 0; i < iTemp; i++)
                    {
                        if (vt.Vol6[i] == -1)
                            strValue = string.Format((string)Application.Current.FindResource("m_Auto"), (double)(vt.Vol6[i] / 100000.0d));
                        else
                            strValue = string.Format("{0:0.0000}", (vt.Vol6[i] / 100000.0d));
                        csItem.Insert(i, strValue);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.iDDRVREF: //DDR REFVOL
                    iTemp = vt.DDRRef.Count();
                    for (int i = 0; i < iTemp; i++)
                    {
                        strValue = string.Format("{0:0.0000}", (vt.DDRRef[i] / 100000.0d));
                        csItem.Insert(i, strValue);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUVDDQ_AXAB: //DDR VPP CH_A_B
                    iTemp = vt.DDRRef2.Count();
                    for (int i = 0; i < iTemp; i++)
                    {
                        strValue = string.Format("{0:0.0000}", (vt.DDRRef2[i] / 100000.0d));
                        csItem.Insert(i, strValue);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.iDRAM_CH_AB_RV: // DRAM VREF Voltage CH_A_B
                    iTemp = vt.DDRRef3.Count();
                    for (int i = 0; i < iTemp; i++)
                    {
                        strValue = string.Format("{0:0.0000}", (vt.DDRRef3[i] / 100000.0d));
                        csItem.Insert(i, strValue);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUDRAM_Vref_34: //DDR VOL_A
                    iTemp = vt.DDRRef4.Count();
                    for (int i = 0; i < iTemp; i++)
                    {
                        strValue = string.Format("{0:0.0000}", (vt.DDRRef4[i] / 100000.0d));
                        csItem.Insert(i, strValue);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVCCGT_OFFSET: // iVCCGT_OFFSET
                    iTemp = vt.DDRRef5.Count();
                    for (int i = 0; i < iTemp; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            strValue = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            strValue = string.Format("{0:0.0000}", (vt.DDRRef5[i] / 100000.0d));
                        csItem.Insert(i, strValue);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVccsa_Voffset: //DDR_VTT CH_C_D
                    iTemp = vt.DDRRef6.Count();
                    for (int i = 0; i < iTemp; i++)
                    {
                        strValue = string.Format("{0:0.0000}", (vt.DDRRef6[i] / 100000.0d));
                        csItem.Insert(i, strValue);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUPLL_Voffset: //iCPUPLL_Voffset
                    iTemp = vt.DDRRef7.Count();
                    for (int i = 0; i < iTemp; i++)
                    {
                        strValue = string.Format("{0:0.0000}", (vt.DDRRef7[i] / 100000.0d));
                        csItem.Insert(i, strValue);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUPLL_OC_Voltage: // iCPUPLL_OC_Voltage
                    iTemp = vt.DDRRef8.Count();
                    for (int i = 0; i < iTemp; i++)
                    {
                        if (vt.DDRRef8[i] == -1)
                            strValue = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            strValue = string.Format("{0:0.0000}", (vt.DDRRef8[i] / 100000.0d));
                        csItem.Insert(i, strValue);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVccst_Voffset: // iVccst_Voffset
                    iTemp = vt.DDRRef9.Count();
                    for (int i = 0; i < iTemp; i++)
                    {
                        strValue = string.Format("{0:0.0000}", (vt.DDRRef9[i] / 100000.0d));
                        csItem.Insert(i, strValue);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVccIO2_voltage: //iVccIO2_voltage
                    iTemp = vt.DDRRef10.Count();
                    for (int i = 0; i < iTemp; i++)
                    {
                        strValue = string.Format("{0:0.0000}", (vt.DDRRef10[i] / 100000.0d));
                        csItem.Insert(i, strValue);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUVCCINOffset://iCPUVCCINOffset
                case (int)Mainboard.SYSTEMINFOR.iCacheVCCINOffset://iCacheVCCINOffset
                case (int)Mainboard.SYSTEMINFOR.iRINGRootVCCOffset://iRINGRootVCCOffset
                case (int)Mainboard.SYSTEMINFOR.iSAOffsetVoltage://iSAOffsetVoltage
                case (int)Mainboard.SYSTEMINFOR.iIOAOffsetVoltage://iIOAOffsetVoltage
                case (int)Mainboard.SYSTEMINFOR.iIODOffsetVoltage: //iIODOffsetVoltage
                    // All six offset items list vt.VolOffset1, which holds the same 0 to 99000
                    // grid as the other VolOffset lists, so a position means the same value in any
                    // of them.
                    iTemp = vt.VolOffset1.Count();
                    for (int i = 0; i < iTemp; i++)
                    {
                        strValue = string.Format("{0:0.0000}", (vt.VolOffset1[i] / 100000.0d));
                        csItem.Insert(i, strValue);
                    }
                    break;

                // The fan cases copy prebuilt lists but leave iTemp at 0, so the returned count is
                // 0 while csItem holds the entries.
                case (int)Mainboard.SYSTEMINFOR.iFan_Threshold_CPU_Fan1_Fan1:
                    for (int i = 0; i < csFanThreshold.Count(); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPU_FAN_Ctl:
                case (int)Mainboard.SYSTEMINFOR.iPUMP_FAN_Ctl:
                case (int)Mainboard.SYSTEMINFOR.iSYS_FAN1_Ctl:
                case (int)Mainboard.SYSTEMINFOR.iSYS_FAN2_Ctl:
                case (int)Mainboard.SYSTEMINFOR.iSYS_FAN3_Ctl:
                case (int)Mainboard.SYSTEMINFOR.iSYS_FAN4_Ctl:
                    // csFanCtl holds the duty strings appended in buildTable. Inserting at index i
                    // as i counts up from 0 has the same effect as appending.
                    for (int i = 0; i < csFanCtl.Count(); i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
            }
            return iTemp;
        }
        /// <summary>
        /// Reads mailbox item 18 and clamps it into the code range covered by vt.Vol1ToSMBVal, so
        /// the caller's lookup finds an index. Values above 3112 become 3112, values below 1229
        /// become 1843, and anything in between is returned unchanged.
        /// </summary>
        public override long getSVIDOffset()
        {
            long ret = 0;

            Int32 mailbox = 0;
            Class_MSICPUService.getMailBoxData(18, 0, ref mailbox);
            ret = (mailbox < 1229) ? 1843 : (mailbox > 3112) ? 3112 : mailbox;
            return ret;
        }
        /// <summary>
        /// Reads mailbox item 16 and converts it to list units. A zero reading means no offset and
        /// returns -1. Other readings are clamped to 819..1843 and scaled by 1/1024.
        /// </summary>
        public override long getVCoreOffset()
        {
            long ret = 0;

            Int32 mailbox = 0;
            Class_MSICPUService.getMailBoxData(16, 0, ref mailbox);
            ret = (mailbox == 0) ? -1 : (mailbox < 819) ? 819 : (mailbox > 1843) ? 1843 : mailbox;
            if (ret >= 0)
            {
                // Example: 1024 gives 1.0, and (10000 + 5) / 10 = 1000 after the int cast,
                // returned as 100000. The clamp limits 819 and 1843 give 80000 and 180000. The +5
                // rounds to the nearest tenth before truncation, and setVol1 applies the reverse
                // conversion.
                double dret = Convert.ToDouble(ret) / 1024.0;
                ret = (int)((dret * 10000 + 5) / 10);
            }
            return (ret >= 0) ? (ret * 100) : ret;
        }

        /// <summary>
        /// Returns true when the entry at pos in the item's list is at or above that item's upper
        /// threshold. For the base clock it returns true when the entry lies outside 97..103. pos
        /// must be a valid index into that list, and an item with no case returns false. -1 entries
        /// in the voltage lists fall below the positive thresholds.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool ret = false;
            switch (Vtype)
            {
                case (int)Mainboard.SYSTEMINFOR.iCPULLC:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        ret = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUVCCINV: //CPU_Core voltage
                    // The family tested here uses a fixed 130000 cut-off instead of Vol1_Upper,
                    // which is 230000.
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                    {
                        if (vt.Vol1[pos] >= 130000)
                            ret = true;
                    }
                    else
                    {
                        if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                            ret = true;
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUVCCIN_ExtraOffset: //CPU_Core voltage Extra Offset
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        ret = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iRingVccOffset: // Ring Offset
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        ret = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVCCST: //VCCST
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        ret = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUVddq: // iCPUVddq
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        ret = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUVccsa: // iCPUVccsa
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        ret = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iDDRVREF: //DDR REFVOL

                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        ret = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUVDDQ_AXAB: //DDR VPP CH_A_B

                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        ret = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iDRAM_CH_AB_RV: // DRAM VREF Voltage CH_A_B

                    if (vt.DDRRef3[pos] >= (int)VOLTAGE_THRESHOLD.RefVol3_Upper)
                        ret = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUDRAM_Vref_34: //DDR VOL_A
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        ret = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVCCGT_OFFSET: // iVCCGT_OFFSET
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        ret = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVccsa_Voffset: //DDR_VTT CH_C_D
                    // On the tested family these lists use the reference layout (12000 to 123500),
                    // so a 65000 cut-off applies instead of the enum threshold.
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                    {
                        if (vt.DDRRef6[pos] >= 65000)
                            ret = true;
                    }
                    else
                    {
                        if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                            ret = true;
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUPLL_Voffset://iCPUPLL_Voffset
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                    {
                        if (vt.DDRRef7[pos] >= 65000)
                            ret = true;
                    }
                    else
                    {
                        if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                            ret = true;
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUPLL_OC_Voltage: // iCPUPLL_OC_Voltage
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        ret = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVccst_Voffset:// iVccst_Voffset
                    if (vt.DDRRef9[pos] >= (int)VOLTAGE_THRESHOLD.RefVol9_Upper)
                        ret = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVccIO2_voltage: // iVccIO2_voltage
                    if (vt.DDRRef10[pos] >= (int)VOLTAGE_THRESHOLD.RefVol10_Upper)
                        ret = true;
                    break;
                // Both items are checked against vt.VolOffset2 and VolOffset1_Upper. All VolOffset
                // lists hold the same values, so the index means the same in any of them, and 5000
                // sits at index 50.
                case (int)Mainboard.SYSTEMINFOR.iCPUVCCINOffset://iCPUVCCINOffset
                case (int)Mainboard.SYSTEMINFOR.iCacheVCCINOffset://iCacheVCCINOffset
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset1_Upper)
                        ret = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iRINGRootVCCOffset://iRINGRootVCCOffset
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        ret = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iSAOffsetVoltage://iSAOffsetVoltage
                case (int)Mainboard.SYSTEMINFOR.iIOAOffsetVoltage://iIOAOffsetVoltage
                case (int)Mainboard.SYSTEMINFOR.iIODOffsetVoltage: //iIODOffsetVoltage
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        ret = true;
                    break;
            }
            return ret;
        }
        /// <summary>
        /// Sets minIndex and maxIndex to the list positions that bound the non-warning range of
        /// item Vtype; an item with no case leaves both untouched. An upper bound is found by
        /// snapping the threshold onto the list with GetVoltageDiscount and taking that entry's
        /// index. Apart from the base clock, the lower thresholds used here are all 0, so minIndex
        /// becomes 0.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case (int)Mainboard.SYSTEMINFOR.iCPULLC:
                    // The base clock uses exact matches. If 97 or 103 is missing from vt.FSB, the
                    // range falls back to the first or last entry.
                    minIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUVCCINV: //CPU_Core voltage
                    // The family tested here uses 130000 and 0 as bounds, and any other name uses
                    // Vol1_Upper and Vol1_Lower (230000 and 0).
                    int upper = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? 130000 : (int)VOLTAGE_THRESHOLD.Vol1_Upper;
                    int lower = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? 0 : (int)VOLTAGE_THRESHOLD.Vol1_Lower;

                    if (upper == 999999)
                    {
                        maxIndex = 0;
                    }
                    else
                    {
                        // The snapped entry is turned into an int and located again with IndexOf.
                        // If that search finds nothing, maxIndex falls back to 0.
                        string temp = vt.Vol1.OrderBy(p => GetVoltageDiscount(upper, p)).First().ToString();
                        var t = (int)(Convert.ToDouble(temp));
                        maxIndex = (vt.Vol1.IndexOf(t) > -1) ? vt.Vol1.IndexOf(t) : 0;
                    }
                    if (lower == 0)
                    {
                        minIndex = 0;
                    }
                    else
                    {
                        var t = (int)(vt.Vol1.OrderBy(p => GetVoltageDiscount(lower, p)).First());
                        minIndex = (vt.Vol1.IndexOf(t) > -1) ? vt.Vol1.IndexOf(t) : 0;
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUVCCIN_ExtraOffset: //CPU_Core voltage Extra Offset
                    bool isEqual = true;
                    // Example: if GetVoltageDiscount ranks an exact match first, Vol2_Upper 130000
                    // in vt.Vol2 (-1, then 80000 in steps of 100) is entry 1 + 500 = 501.
                    int iUpperVal = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    maxIndex = (vt.Vol2.IndexOf(iUpperVal) > -1) ? vt.Vol2.IndexOf(iUpperVal) : 0;
                    isEqual = false;
                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iRingVccOffset: // Ring Offset
                    isEqual = true;
                    iUpperVal = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    maxIndex = (vt.Vol3.IndexOf(iUpperVal) > -1) ? vt.Vol3.IndexOf(iUpperVal) : 0;
                    isEqual = false;
                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVCCST: //VCCST
                    isEqual = true;
                    iUpperVal = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    maxIndex = (vt.Vol4.IndexOf(iUpperVal) > -1) ? vt.Vol4.IndexOf(iUpperVal) : 0;
                    isEqual = false;
                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUVddq: // iCPUVddq
                    isEqual = true;
                    iUpperVal = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    maxIndex = (vt.Vol5.IndexOf(iUpperVal) > -1) ? vt.Vol5.IndexOf(iUpperVal) : 0;
                    isEqual = false;
                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUVccsa: // iCPUVccsa
                    isEqual = true;
                    iUpperVal = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    maxIndex = (vt.Vol6.IndexOf(iUpperVal) > -1) ? vt.Vol6.IndexOf(iUpperVal) : 0;
                    isEqual = false;
                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iDDRVREF: //DDR REFVOL
                    isEqual = true;
                    iUpperVal = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    maxIndex = (vt.DDRRef.IndexOf(iUpperVal) > -1) ? vt.DDRRef.IndexOf(iUpperVal) : 0;
                    isEqual = false;
                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUVDDQ_AXAB: //DDR VPP CH_A_B
                    isEqual = true;
                    iUpperVal = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    maxIndex = (vt.DDRRef2.IndexOf(iUpperVal) > -1) ? vt.DDRRef2.IndexOf(iUpperVal) : 0;
                    isEqual = false;
                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iDRAM_CH_AB_RV: // DRAM VREF Voltage CH_A_B
                    isEqual = true;
                    iUpperVal = (int)vt.DDRRef3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol3_Upper, p)).First();
                    maxIndex = (vt.DDRRef3.IndexOf(iUpperVal) > -1) ? vt.DDRRef3.IndexOf(iUpperVal) : 0;
                    isEqual = false;
                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUDRAM_Vref_34: //DDR VOL_A
                    isEqual = true;
                    iUpperVal = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    maxIndex = (vt.DDRRef4.IndexOf(iUpperVal) > -1) ? vt.DDRRef4.IndexOf(iUpperVal) : 0;
                    isEqual = false;
                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVCCGT_OFFSET: // iVCCGT_OFFSET
                    isEqual = true;
                    iUpperVal = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    maxIndex = (vt.DDRRef5.IndexOf(iUpperVal) > -1) ? vt.DDRRef5.IndexOf(iUpperVal) : 0;
                    isEqual = false;
                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVccsa_Voffset: //DDR_VTT CH_C_D
                    isEqual = true;
                    // On the tested family, the 65000 cut-off and RefVol6_Lower apply; otherwise
                    // RefVol7_Upper and RefVol7_Lower apply. iUpperVal is reused to hold the
                    // lower-bound entry.
                    upper = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")) ? 65000 : (int)VOLTAGE_THRESHOLD.RefVol7_Upper;
                    lower = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")) ? (int)VOLTAGE_THRESHOLD.RefVol6_Lower : (int)VOLTAGE_THRESHOLD.RefVol7_Lower;
                    if (upper == 999999)
                    {
                        maxIndex = 0;
                    }
                    else
                    {
                        iUpperVal = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount(upper, p)).First();
                        maxIndex = (vt.DDRRef6.IndexOf(iUpperVal) > -1) ? vt.DDRRef6.IndexOf(iUpperVal) : 0;
                    }
                    if (lower == 0)
                    {
                        minIndex = 0;
                    }
                    else
                    {
                        iUpperVal = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount(lower, p)).First();
                        minIndex = (vt.DDRRef6.IndexOf(iUpperVal) > -1) ? vt.DDRRef6.IndexOf(iUpperVal) : 0;
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUPLL_Voffset://iCPUPLL_Voffset
                    upper = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")) ? 65000 : (int)VOLTAGE_THRESHOLD.RefVol7_Upper;
                    lower = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")) ? (int)VOLTAGE_THRESHOLD.RefVol6_Lower : (int)VOLTAGE_THRESHOLD.RefVol7_Lower;
                    if (upper == 999999)
                    {
                        maxIndex = 0;
                    }
                    else
                    {
                        iUpperVal = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount(upper, p)).First();
                        maxIndex = (vt.DDRRef7.IndexOf(iUpperVal) > -1) ? vt.DDRRef7.IndexOf(iUpperVal) : 0;
                    }
                    if (lower == 0)
                    {
                        minIndex = 0;
                    }
                    else
                    {
                        iUpperVal = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount(lower, p)).First();
                        minIndex = (vt.DDRRef7.IndexOf(iUpperVal) > -1) ? vt.DDRRef7.IndexOf(iUpperVal) : 0;
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUPLL_OC_Voltage: // iCPUPLL_OC_Voltage
                    isEqual = true;
                    iUpperVal = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                    maxIndex = (vt.DDRRef8.IndexOf(iUpperVal) > -1) ? vt.DDRRef8.IndexOf(iUpperVal) : 0;
                    isEqual = false;
                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVccst_Voffset:// iVccst_Voffset
                    isEqual = true;
                    iUpperVal = (int)vt.DDRRef9.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol9_Upper, p)).First();
                    maxIndex = (vt.DDRRef9.IndexOf(iUpperVal) > -1) ? vt.DDRRef9.IndexOf(iUpperVal) : 0;
                    isEqual = false;
                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVccIO2_voltage: // iVccIO2_voltage
                    isEqual = true;
                    iUpperVal = (int)vt.DDRRef10.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol10_Upper, p)).First();
                    maxIndex = (vt.DDRRef10.IndexOf(iUpperVal) > -1) ? vt.DDRRef10.IndexOf(iUpperVal) : 0;
                    isEqual = false;
                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUVCCINOffset://iCPUVCCINOffset
                case (int)Mainboard.SYSTEMINFOR.iCacheVCCINOffset://iCacheVCCINOffset
                    isEqual = true;
                    iUpperVal = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    // For the offset lists, a missing match falls back to the last index instead
                    // of 0, so the permitted range then spans the whole list.
                    maxIndex = (vt.VolOffset1.IndexOf(iUpperVal) > -1) ? vt.VolOffset1.IndexOf(iUpperVal) : vt.VolOffset1.Count - 1;
                    isEqual = false;
                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iRINGRootVCCOffset://iRINGRootVCCOffset
                    isEqual = true;
                    iUpperVal = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    maxIndex = (vt.VolOffset3.IndexOf(iUpperVal) > -1) ? vt.VolOffset3.IndexOf(iUpperVal) : vt.VolOffset3.Count - 1;
                    isEqual = false;
                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iSAOffsetVoltage://iSAOffsetVoltage
                case (int)Mainboard.SYSTEMINFOR.iIOAOffsetVoltage://iIOAOffsetVoltage
                case (int)Mainboard.SYSTEMINFOR.iIODOffsetVoltage: //iIODOffsetVoltage
                    isEqual = true;
                    iUpperVal = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    maxIndex = (vt.VolOffset4.IndexOf(iUpperVal) > -1) ? vt.VolOffset4.IndexOf(iUpperVal) : vt.VolOffset4.Count - 1;
                    isEqual = false;
                    minIndex = 0;
                    break;
            }
        }
        /// <summary>
        /// Builds the byte-coded core voltage list: -1 first, then 60000 to 210000 in the device's
        /// step size. Bit 1 of register 0x58 on VOL1_SLV selects 500 when 0 and 1000 when 1, giving
        /// 302 or 152 entries.
        /// </summary>
        private void buildCoreTable()
        {
            byte temp = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x58);
            temp = (byte)((temp & 2) >> 1);
            int stemp = (temp == 0) ? 500 : 1000;
            Int64 iStart = 60000;
            Int64 iEnd = 210000;
            Int64 temp1 = 0;
            int i = 0;
            vt.Vol1.Add(-1);
            // The loop stops only when temp1 equals iEnd exactly. iEnd - iStart must therefore
            // stay a multiple of both step sizes, or the loop would step past iEnd and never stop.
            do
            {
                temp1 = iStart + (stemp * (i));
                vt.Vol1.Add(temp1);
                i++;
            } while (temp1 != iEnd);
        }
        /// <summary>
        /// Builds the mailbox-based VCCIN list from 120000 to 304000 with the same step selection
        /// as buildCoreTable but without a leading -1. That gives 369 entries for 500 steps and 185
        /// for 1000 steps.
        /// </summary>
        private void buildSVIDTable()
        {
            byte temp = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x58);
            temp = (byte)((temp & 2) >> 1);
            int stemp = (temp == 0) ? 500 : 1000;


            Int64 iStart = 120000;
            Int64 iEnd = 304000;
            Int64 temp1 = 0;
            int i = 0;
            do
            {
                temp1 = iStart + (stemp * i);
                vt.Vol1.Add(temp1);
                i++;
            } while (temp1 != iEnd);
        }
        /// <summary>
        /// Pairs each mailbox code from 1229 to 3112 (1884 codes) with a voltage spread linearly
        /// over 120000..304000. Code 1229 gives 120000 and code 3112 gives 120000 + 1883 × 184000 /
        /// 1883 = 304000. Integer division truncates, so values in between can fall off the step
        /// grid, and getVol rounds them up.
        /// </summary>
        private void buidSVIDMailboxTable()
        {
            for (Int64 i = 1229; i <= 3112; i++)
            {
                vt.Vol1ToSMBVal.Add((int)i);
                // Example: code 2170 gives 941 × 184000 / 1883 = 91951 after truncation, so the
                // stored voltage is 211951.
                VCCIN.Add(120000 + (Int64)Math.Abs((i - 1229) * 184000 / 1883));
            }
        }
        /// <summary>
        /// Chooses the vt.Vol1 layout by CPU name. The tested family gets the byte-coded core list,
        /// and every other name gets the mailbox-based list and its code table.
        /// </summary>
        private void buildVolTable1()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                buildCoreTable();
            else
            {
                buildSVIDTable();
                buidSVIDMailboxTable();
            }
        }

        //Mailbox table for Vcore_Extra
        private void buildVolTable2()
        {
            // Not built for the tested family, for which SystemInfor also gives this item no
            // label. Otherwise vt.Vol2 gets -1, then 80000 + i × 130000 / 1300 for i from 0 to
            // 1300, which is exactly 80000 to 210000 in steps of 100. vt.Vol2ToSMBVal holds -1,
            // then i, at the same positions.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                return;
            Int64 iCount = 1300;
            Int64 iStart = 80000;
            Int64 iEnd = 210000;
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            int i = 0;
            do
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(iStart + (Math.Abs(i * (iEnd - iStart) / iCount)));
                i++;
            } while (i <= iCount);
        }
        private void buildVolTable3()
        {
            // Same layout as vt.Vol2: 1302 entries, with -1 at position 0 and 80000 at position 1.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                return;
            Int64 iCount = 1300;
            Int64 iStart = 80000;
            Int64 iEnd = 210000;
            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);
            int i = 0;
            do
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(iStart + (Math.Abs(i * (iEnd - iStart) / iCount)));
                i++;
            } while (i <= iCount);
        }
        //table for VCCST
        private void buildVolTable4()
        {
            // VCCST list: -1, then 80000 to 200000 in steps set by bit 0 of register 0x58 on
            // VOL4_SLV, the bit that getVol and setVol also use for this device. This gives 242 or
            // 122 entries.
            byte temp = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0x58);
            temp &= 0x01;
            int stemp = (temp == 0) ? 500 : 1000;


            Int64 iStart = 80000;
            Int64 iEnd = 200000;
            Int64 temp1 = 0;
            int i = 0;
            vt.Vol4.Add(-1);
            do
            {
                temp1 = iStart + (stemp * (i));
                vt.Vol4.Add(temp1);
                i++;
            } while (temp1 != iEnd);
        }

        //table for iCPUVddq
        private void buildVolTable5()
        {
            // vt.Vol5 gets 141 entries, 60000 to 200000 in fixed steps of 1000 with no -1. The
            // tested family gets an empty list, and the same do-while end rule as buildCoreTable
            // applies.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                return;
            Int64 iStart = 60000;
            Int64 iEnd = 200000;
            Int64 temp1 = 0;
            int i = 0;
            do
            {
                temp1 = iStart + (1000 * i);
                vt.Vol5.Add(temp1);
                i++;
            } while (temp1 != iEnd);
        }
        //table for iCPUVccsa
        private void buildVolTable6()
        {

            // Same 141-entry list for vt.Vol6, built for every CPU name because this item's label
            // does not depend on the name.
            Int64 iStart = 60000;
            Int64 iEnd = 200000;
            Int64 temp1 = 0;
            int i = 0;
            do
            {
                temp1 = iStart + (1000 * i);
                vt.Vol6.Add(temp1);
                i++;
            } while (temp1 != iEnd);
        }

        //CPU_Core voltage Offset
        private void buildVolOffsetTable1()
        {
            // Each offset builder pairs codes 0..990 with values i × 100, giving 991 entries from
            // 0 to 99000. All six builders produce identical lists, which getVolDefault and
            // getVolCount rely on when they use one list for all six items.
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add((i * 100));
            }
        }
        //Cache voltage Offset
        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add((i * 100));
            }
        }
        //Ring Offset
        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add((i * 100));
            }
        }
        /// <summary>
        /// Identical to the other offset lists. IsWarningLevel and getWarningLevel index this list
        /// for the SA, IOA and IOD items.
        /// </summary>
        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add((i * 100));
            }
        }
        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add((i * 100));
            }
        }
        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add((i * 100));
            }
        }
        //build table
        private void buildTable(int Vol)
        {
            // Builds the list for one SYSTEMINFOR value. Voltage lists are built only when
            // SystemInfor gives the item a label, so an item without a label keeps an empty list
            // and getVolCount reports 0 entries for it.
            switch (Vol)
            {
                case (int)Mainboard.SYSTEMINFOR.iGPUVoltage: //GPU Voltage
                    // The ratio lists are filled only while still empty, which prevents a second
                    // copy from being appended. The base clock list below has no such check.
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)Mainboard.SYSTEMINFOR.iRingV: // Ring Ratio
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPU_Ratio:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier,true);
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPULLC:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUVCCINV: //CPU_Core voltage
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iCPUVCCINV, 0) != "") buildVolTable1();
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUVCCIN_ExtraOffset: //CPU_Core voltage Extra Offset
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iCPUVCCIN_ExtraOffset, 0) != "") buildVolTable2();
                    break;
                case (int)Mainboard.SYSTEMINFOR.iRingVccOffset: // Ring Offset
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iRingVccOffset, 0) != "") buildVolTable3();
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVCCST: //VCCST
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iVCCST, 0) != "") buildVolTable4();
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUVddq: // iCPUVddq
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iCPUVddq, 0) != "") buildVolTable5();
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUVccsa: // iCPUVccsa
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iCPUVccsa, 0) != "") buildVolTable6();
                    break;
                case (int)Mainboard.SYSTEMINFOR.iDDRVREF: //DDR REFVOL_AB
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iDDRVREF, 0) != "") buildRefVolTable();
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUVDDQ_AXAB: //DDR VPP CH_A_B
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iCPUVDDQ_AXAB, 0) != "") buildRefVolTable2();
                    break;
                case (int)Mainboard.SYSTEMINFOR.iDRAM_CH_AB_RV: //DRAM VREF Voltage CH_A_B
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iDRAM_CH_AB_RV, 0) != "") buildRefVolTable3();
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUDRAM_Vref_34://DDR VOL_A
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iCPUDRAM_Vref_34, 0) != "") buildRefVolTable4();
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVCCGT_OFFSET:// iVCCGT_OFFSET
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iVCCGT_OFFSET, 0) != "") buildRefVolTable5();
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVccsa_Voffset: //DDR_VTT CH_C_D
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iVccsa_Voffset, 0) != "") buildRefVolTable6();
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUPLL_Voffset://iCPUPLL_Voffset
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iCPUPLL_Voffset, 0) != "") buildRefVolTable7();
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUPLL_OC_Voltage: // iCPUPLL_OC_Voltage
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iCPUPLL_OC_Voltage, 0) != "") buildRefVolTable8();
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVccst_Voffset:// iVccst_Voffset
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iVccst_Voffset, 0) != "") buildRefVolTable9();
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVccIO2_voltage://iVccIO2_voltage
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iVccIO2_voltage, 0) != "") buildRefVolTable10();
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUVCCINOffset://iCPUVCCINOffset
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iCPUVCCINOffset, 0) != "") buildVolOffsetTable1();
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCacheVCCINOffset://iCacheVCCINOffset
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iCacheVCCINOffset, 0) != "") buildVolOffsetTable2();
                    break;
                case (int)Mainboard.SYSTEMINFOR.iRINGRootVCCOffset://iRINGRootVCCOffset
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iRINGRootVCCOffset, 0) != "") buildVolOffsetTable3();
                    break;
                case (int)Mainboard.SYSTEMINFOR.iSAOffsetVoltage://iSAOffsetVoltage
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iSAOffsetVoltage, 0) != "") buildVolOffsetTable4();
                    break;
                case (int)Mainboard.SYSTEMINFOR.iIOAOffsetVoltage://iIOAOffsetVoltage
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iIOAOffsetVoltage, 0) != "") buildVolOffsetTable5();
                    break;
                case (int)Mainboard.SYSTEMINFOR.iIODOffsetVoltage://iIODOffsetVoltage
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iIODOffsetVoltage, 0) != "") buildVolOffsetTable6();
                    break;

                case (int)Mainboard.SYSTEMINFOR.iFan_Threshold_CPU_Fan1_Fan1:
                    string sTemp;
                    // The fan threshold labels run from 100 rpm to 5000 rpm in steps of 100,
                    // giving 50 entries.
                    for (int i = 1; i <= 50; i++)
                    {
                        sTemp = (100 * i).ToString() + " rpm";
                        csFanThreshold.Add(sTemp);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPU_FAN_Ctl:
                case (int)Mainboard.SYSTEMINFOR.iPUMP_FAN_Ctl:
                    // Each of these two cases appends the same four duty strings to the shared
                    // csFanCtl whenever it runs.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }
        /// <summary>
        /// Not built for the tested family. Codes 254 down to 129 map to 124000 + (254 - i) × 1000,
        /// that is 124000 to 249000. Codes 0 to 127 continue at 250000 + i × 1000, up to 377000.
        /// The values rise steadily while the codes wrap around, 254 entries in all.
        /// </summary>
        private void buildRefVolTable()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                return;
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs((i - 254) * 125000 / -125));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs(i * 127000 / 127));
            }
        }
        /// <summary>
        /// Same layout as buildRefVolTable, for vt.DDRRef2, and built for every CPU name.
        /// </summary>
        private void buildRefVolTable2()
        {
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRef2ToSMBVal.Add(i);
                vt.DDRRef2.Add(124000 + Math.Abs((i - 254) * 125000 / -125));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i);
                vt.DDRRef2.Add(250000 + Math.Abs(i * 127000 / 127));
            }
        }
        /// <summary>
        /// Codes 96 down to 0 map to 12000 + (96 - i) × 500, from 12000 to 60000. Codes 129 to 255
        /// continue at 60500 + (i - 129) × 500, up to 123500, for 224 entries in all. Codes 97 to
        /// 128 have no entry, so reading one of them gives pos1 -1 in getVol.
        /// </summary>
        private void buildRefVolTable3()
        {
            int istep = 500;

            for (int i = 96; i >= 0; i--)
            {
                vt.DDRRef3ToSMBVal.Add((byte)i);
                vt.DDRRef3.Add(((12000 + ((96 - i) * istep))));
            }
            for (int i = 129; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add((byte)i);
                vt.DDRRef3.Add(((60500 + ((i - 129) * istep))));
            }
        }
        /// <summary>
        /// Same 224-entry layout for vt.DDRRef4.
        /// </summary>
        private void buildRefVolTable4()
        {
            int istep = 500;
            for (int i = 96; i >= 0; i--)
            {
                vt.DDRRef4ToSMBVal.Add((byte)i);
                vt.DDRRef4.Add(((12000 + ((96 - i) * istep))));
            }
            for (int i = 129; i <= 255; i++)
            {
                vt.DDRRef4ToSMBVal.Add((byte)i);
                vt.DDRRef4.Add(((60500 + ((i - 129) * istep))));
            }
        }
        /// <summary>
        /// Same layout as vt.Vol2: -1, then 80000 to 210000 in steps of 100, paired with codes -1
        /// and 0..1300.
        /// </summary>
        private void buildRefVolTable5()
        {
            Int64 iCount = 1300;
            Int64 iStart = 80000;
            Int64 iEnd = 210000;
            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);
            int i = 0;
            do
            {
                vt.DDRRef5ToSMBVal.Add(i);
                vt.DDRRef5.Add(iStart + (Math.Abs(i * (iEnd - iStart) / iCount)));
                i++;
            } while (i <= iCount);
        }
        /// <summary>
        /// The tested family gets the 224-entry layout of buildRefVolTable3. Other names get codes
        /// 168 down to 129 for 60000 to 99000 in steps of 1000, then codes 0 to 127 for 100000 to
        /// 227000, 168 entries in all.
        /// </summary>
        private void buildRefVolTable6()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
            {
                int istep = 500;
                for (int i = 96; i >= 0; i--)
                {
                    vt.DDRRef6ToSMBVal.Add((byte)i);
                    vt.DDRRef6.Add(((12000 + ((96 - i) * istep))));
                }
                for (int i = 129; i <= 255; i++)
                {
                    vt.DDRRef6ToSMBVal.Add((byte)i);
                    vt.DDRRef6.Add(((60500 + ((i - 129) * istep))));
                }
            }
            else
            {
                for (int i = 168; i >= 129; i--)
                {
                    vt.DDRRef6ToSMBVal.Add(i);
                    vt.DDRRef6.Add(((60000 + Math.Abs(((i - 168) * 39000 / -39)))));
                }
                for (int i = 0; i <= 127; i++)
                {
                    vt.DDRRef6ToSMBVal.Add(i);
                    vt.DDRRef6.Add((((100000) + Math.Abs(((0 + i) * 127000 / 127)))));
                }
            }
        }
        /// <summary>
        /// Same as buildRefVolTable6, except that the other branch uses codes 188 down to 129 for
        /// 60000 to 119000 and codes 0 to 127 for 120000 to 247000, 188 entries in all.
        /// </summary>
        private void buildRefVolTable7()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
            {
                int istep = 500;
                for (int i = 96; i >= 0; i--)
                {
                    vt.DDRRef7ToSMBVal.Add((byte)i);
                    vt.DDRRef7.Add(((12000 + ((96 - i) * istep))));
                }
                for (int i = 129; i <= 255; i++)
                {
                    vt.DDRRef7ToSMBVal.Add((byte)i);
                    vt.DDRRef7.Add(((60500 + ((i - 129) * istep))));
                }
            }
            else
            {
                for (int i = 188; i >= 129; i--)
                {
                    vt.DDRRef7ToSMBVal.Add(i);
                    vt.DDRRef7.Add(((60000 + Math.Abs(((i - 188) * 59000 / -59)))));
                }
                for (int i = 0; i <= 127; i++)
                {
                    vt.DDRRef7ToSMBVal.Add(i);
                    vt.DDRRef7.Add((((120000) + Math.Abs(((0 + i) * 127000 / 127)))));
                }
            }
        }
        /// <summary>
        /// Same -1-led stepped list as buildVolTable4, but on REFVOL8_SLV with the step set by bit
        /// 1 of register 0x58, the bit getVol and setVol read for this device.
        /// </summary>
        private void buildRefVolTable8()
        {
            byte temp = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 0x58);
            temp = (byte)((temp & 2) >> 1);
            int stemp = (temp == 0) ? 500 : 1000;

            Int64 iStart = 80000;
            Int64 iEnd = 200000;
            Int64 temp1 = 0;
            int i = 0;
            vt.DDRRef8.Add(-1);
            do
            {
                temp1 = iStart + (stemp * i);
                vt.DDRRef8.Add(temp1);
                i++;
            } while (temp1 != iEnd);
        }
        private void buildRefVolTable9()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                return;
            // Codes 168 down to 129 give 60000 to 99000 and codes 0 to 100 give 100000 to 200000,
            // 141 entries in all. Not built on the tested family, whose label for this item is
            // empty.
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(((60000 + Math.Abs(((i - 168) * 39000 / -39)))));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add((((100000) + Math.Abs(((0 + i) * 100000 / 100)))));
            }

        }
        private void buildRefVolTable10()
        {
            // Codes 40 down to 1 give 60000 to 99000 and codes 128 to 228 give 100000 to 200000,
            // 141 entries in all. Code 0 has no entry, which is why getVol maps a raw 0 to 128.
            for (int i = 40; i >= 1; i--)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(((60000 + Math.Abs(((i - 40) * 39000 / -39)))));
            }
            for (int i = 128; i <= 228; i++)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add((((100000) + Math.Abs(((i - 128) * 100000 / 100)))));
            }

        }
        /// <summary>
        /// Writes the entry at index pos of item Vol's list to hardware, and pos must be a valid
        /// index into that list. An item with an empty SystemInfor label is skipped, except that
        /// four DDR cases make a GPIO call before checking the label.
        /// </summary>
        override public void setVol(int Vol, int pos)
        {
            byte temp1;
            int t;
            switch (Vol)
            {
                case (int)Mainboard.SYSTEMINFOR.iRingV: // Ring Ratio
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iRingV, 0) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUVCCINV: //CPU_Core voltage
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iCPUVCCINV, 0) != "")
                    {
                        // On the tested family the value also goes to setSVIDVol first. The device
                        // write below runs for every CPU name.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                            setSVIDVol((int)vt.Vol1[pos]);
                        byte temp = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x58);
                        temp = (byte)((temp & 2) >> 1);
                        // Encodes the list value into the whole-step byte at VOL1_PORT and the
                        // half-step bit 7 of the register two above. The other bits of that
                        // register are read and written back unchanged.
                        Int32 iVol = (int)vt.Vol1[pos];
                        if (iVol > 0)
                        {
                            Boolean bMod = false;
                            iVol = iVol / 100;
                            temp1 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT + 2);
                            byte hb = 0;
                            // In 10-step mode, an odd value in hundreds ends in 5, so 5 is removed
                            // and the half bit is set. Example: 120500 becomes 1205, which is odd,
                            // so it becomes 1200 with bit 7 set and step byte 120. Math.Min caps
                            // the byte at 255.
                            if (temp == 0)
                            {
                                bMod = ((iVol % 2) == 1) ? true : false;
                                if (bMod == true)
                                {
                                    iVol = iVol - 5;
                                    temp1 |= (byte)0x80;
                                }
                                else
                                    temp1 &= (byte)0x7F;
                                hb = (byte)Math.Min(iVol / 10, 255);
                            }
                            else
                            {
                                // In 20-step mode, a remainder of 10 after dividing by 20 marks a
                                // half step. Example: 121000 becomes 1210, and 1210 % 20 = 10, so
                                // it becomes 1200 with bit 7 set and step byte 60.
                                bMod = ((iVol % 20) == 10) ? true : false;
                                if (bMod == true)
                                {
                                    iVol = iVol - 10;
                                    temp1 |= (byte)0x80;
                                }
                                else
                                    temp1 &= (byte)0x7F;
                                hb = (byte)(iVol / 20);
                            }
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT, hb);
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT + 2, temp1);
                        }
                        else
                        {
                            // A value of -1 or 0 writes a zero step byte and clears the half bit,
                            // and getVol then reads the setting back as zero.
                            temp1 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT + 2);
                            temp1 &= (byte)0x7F;
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT, 0);
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT + 2, temp1);
                        }
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUVCCIN_ExtraOffset: //CPU_Core voltage Extra Offset
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iCPUVCCIN_ExtraOffset, 0) != "")
                        setVol1((int)vt.Vol2[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.iRingVccOffset: // Ring Offset
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iRingVccOffset, 0) != "")
                        setRingVol((int)vt.Vol3[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVCCST: //VCCST
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iVCCST, 0) != "")
                    {
                        byte temp = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0x58);
                        temp &= 0x01;
                        Int32 iVol = (int)vt.Vol4[pos];
                        if (iVol > 0)
                        {
                            // Subtracts the same family-dependent 2000 or 1000 that getVol adds.
                            // Example on the other family: 101000 - 1000 = 100000, which is 1000
                            // in hundreds and even, so bit 6 is cleared and the step byte is 100.
                            iVol = iVol - ((MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")) ? 2000 : 1000);
                            Boolean bMod = false;
                            iVol = iVol / 100;
                            temp1 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT + 1);
                            byte hb = 0;
                            // Same encoding as VCCIN, except the half-step flag is bit 6 (set with
                            // 0x40, cleared with 0xBF) in the register one above VOL4_PORT, and
                            // the step byte has no 255 cap.
                            if (temp == 0)
                            {
                                bMod = ((iVol % 2) == 1) ? true : false;
                                if (bMod == true)
                                {
                                    iVol = iVol - 5;
                                    temp1 |= (byte)0x40;
                                }
                                else
                                    temp1 &= (byte)0xBF;
                                hb = (byte)(iVol / 10);
                            }
                            else
                            {
                                bMod = ((iVol % 20) == 10) ? true : false;
                                if (bMod == true)
                                {
                                    iVol = iVol - 10;
                                    temp1 |= (byte)0x40;
                                }
                                else
                                    temp1 &= (byte)0xBF;
                                hb = (byte)(iVol / 20);
                            }
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, hb);
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT + 1, temp1);
                        }
                        else
                        {
                            temp1 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT + 1);
                            temp1 &= (byte)0xBF;
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, 0);
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT + 1, temp1);
                        }
                    }
                    break;
                // Moves the regulator from its current index t to pos in increments of at most
                // five list entries, one register write per increment. Example: going from 10 to
                // 23 writes 15, 20 and 23, and going from 23 to 10 writes 18, 13 and 10. When pos
                // already equals t, one write is made.
                case (int)Mainboard.SYSTEMINFOR.iCPUVddq: // iCPUVddq
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iCPUVddq, 0) != "")
                    {
                        t = 0;
                        // getVol with bHWAction true refreshes m_Vol5 and returns the current
                        // index in t, so the stepping starts from the hardware's present value.
                        getVol((int)Mainboard.SYSTEMINFOR.iCPUVddq, ref t, true);
                        if (pos >= t)
                        {
                            do
                            {
                                t = (pos > (t + 5)) ? (t + 5) : pos;
                                // Values are written in hundreds (list value / 100), the unit
                                // getVol multiplies back. The family test chooses which pv3203
                                // writer is used.
                                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                    pv3203.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)(vt.Vol5[t] / 100));
                                else
                                    pv3203.setSkyLake_X_VolReg((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)(vt.Vol5[t] / 100));
                            } while (pos != t);
                        }
                        else
                        {
                            do
                            {
                                t = (pos < (t - 5)) ? (t - 5) : pos;
                                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                    pv3203.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)(vt.Vol5[t] / 100));
                                else
                                    pv3203.setSkyLake_X_VolReg((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)(vt.Vol5[t] / 100));
                            } while (pos != t);
                        }
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUVccsa: // iCPUVccsa
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iCPUVccsa, 0) != "")
                    {
                        t = 0;
                        // Same stepped walk for the CH_C/D regulator at VOL6_SLV, starting from
                        // the index getVol reports.
                        getVol((int)Mainboard.SYSTEMINFOR.iCPUVccsa, ref t, true);
                        if (pos >= t)
                        {
                            do
                            {
                                t = (pos > (t + 5)) ? (t + 5) : pos;
                                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                    pv3203.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)(vt.Vol6[t] / 100));
                                else
                                    pv3203.setSkyLake_X_VolReg((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)(vt.Vol6[t] / 100));
                            } while (pos != t);
                        }
                        else
                        {
                            do
                            {
                                t = (pos < (t - 5)) ? (t - 5) : pos;
                                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                    pv3203.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)(vt.Vol6[t] / 100));
                                else
                                    pv3203.setSkyLake_X_VolReg((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)(vt.Vol6[t] / 100));
                            } while (pos != t);
                        }
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.iDDRVREF: //DDR REFVOL_AB
                    // hw_setOutputGPIO is called before the label check, so it runs even when the
                    // item has no label. This case and the next three share the call.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    // The raw code at the same index of the ToSMBVal list is written unchanged.
                    // For vt.DDRRefToSMBVal, index 126 writes code 0, which stands for 250000.
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iDDRVREF, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUVDDQ_AXAB: //DDR VPP CH_A_B
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iCPUVDDQ_AXAB, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.iDRAM_CH_AB_RV: //DRAM VREF Voltage CH_A_B
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iDRAM_CH_AB_RV, 0) != "")
                    {
                        // The device choice follows the same name test as getVol, so the code is
                        // written to the register it is later read from.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VREF_C_SLV, (int)DEVICE_SLAVE_ADDRESS.VREF_C_PORT, vt.DDRRef3ToSMBVal[pos]);
                        else
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef3ToSMBVal[pos]);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUDRAM_Vref_34://DDR VOL_A VOL_B
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iCPUDRAM_Vref_34, 0) != "")
                    {
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VREF_D_SLV, (int)DEVICE_SLAVE_ADDRESS.VREF_D_PORT, vt.DDRRef4ToSMBVal[pos]);
                        else
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos]);
                    }
                    break;
                // SystemInfor gives this item no label, so setGTVol is not reached from here.
                case (int)Mainboard.SYSTEMINFOR.iVCCGT_OFFSET: // iVCCGT_OFFSET
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iVCCGT_OFFSET, 0) != "")
                        setGTVol((int)vt.DDRRef5[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVccsa_Voffset: //DDR_VTT CH_C_D
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iVccsa_Voffset, 0) != "")
                    {
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VREF_C_SLV, (int)DEVICE_SLAVE_ADDRESS.VREF_C_PORT, vt.DDRRef3ToSMBVal[pos]);
                        else
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos]);

                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUPLL_Voffset://iCPUPLL_Voffset
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iCPUPLL_Voffset, 0) != "")
                    {
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VREF_D_SLV, (int)DEVICE_SLAVE_ADDRESS.VREF_D_PORT, vt.DDRRef4ToSMBVal[pos]);
                        else
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos]);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUPLL_OC_Voltage: // iCPUPLL_OC_Voltage
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iCPUPLL_OC_Voltage, 0) != "")
                    {

                        byte temp = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 0x58);
                        temp = (byte)((temp & 2) >> 1);
                        Int32 iVol = (int)vt.DDRRef8[pos];
                        if (iVol > 0)
                        {
                            // Subtracts the 5000 or 3000 that getVol adds for this device, then
                            // encodes the step byte and bit 7 as for VCCIN. The step mode comes
                            // from bit 1 of register 0x58 on REFVOL8_SLV.
                            iVol = iVol - ((MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")) ? 5000 : 3000);
                            Boolean bMod = false;
                            iVol = iVol / 100;
                            temp1 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT + 2);
                            byte tmp = 0;
                            if (temp == 0)
                            {
                                bMod = ((iVol % 2) == 1) ? true : false;
                                if (bMod == true)
                                {
                                    iVol = iVol - 5;
                                    temp1 = (byte)(temp1 | (byte)0x80);
                                }
                                else
                                    temp1 = (byte)(temp1 & (byte)0x7f);
                                tmp = (byte)(iVol / 10);
                            }
                            else
                            {
                                bMod = ((iVol % 20) == 10) ? true : false;
                                if (bMod == true)
                                {
                                    iVol = iVol - 10;
                                    temp1 |= (byte)0x80;
                                }
                                else
                                    temp1 &= (byte)0x7F;
                                tmp = (byte)(iVol / 20);
                            }
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, tmp);
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT + 2, temp1);
                        }
                        else
                        {
                            temp1 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT + 2);
                            temp1 &= (byte)0x7F;
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, 0);
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT + 2, temp1);
                        }
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVccst_Voffset:// iVccst_Voffset
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iVccst_Voffset, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, vt.DDRRef9ToSMBVal[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVccIO2_voltage: // iVccIO2_voltage
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iVccIO2_voltage, 0) != "")
                    {
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                        {
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, vt.DDRRef10ToSMBVal[pos]);
                        }
                        else
                        {
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, vt.DDRRef10ToSMBVal[pos]);
                        }
                    }
                    break;
                // The offset items pass the list value (0 to 99000) and the same selectors 0, 2,
                // 1, 3, 4 and 5 that getVol passes to getVolOffset.
                case (int)Mainboard.SYSTEMINFOR.iCPUVCCINOffset://iCPUVCCINOffset
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iCPUVCCINOffset, 0) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCacheVCCINOffset://iCacheVCCINOffset
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iCacheVCCINOffset, 0) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.iRINGRootVCCOffset://iRINGRootVCCOffset
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iRINGRootVCCOffset, 0) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.iSAOffsetVoltage://iSAOffsetVoltage
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iSAOffsetVoltage, 0) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.iIOAOffsetVoltage://iIOAOffsetVoltage
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iIOAOffsetVoltage, 0) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)Mainboard.SYSTEMINFOR.iIODOffsetVoltage: //iIODOffsetVoltage
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.iIODOffsetVoltage, 0) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }
        /// <summary>
        /// Converts a list value to mailbox units for item 0x11 with selector 0, the reverse of
        /// getVCoreOffset. Example: 100000 × 1024 / 10000 = 10240, and (10240 + 5) / 10 = 1024. A
        /// negative value, the -1 entry, writes 0, and the integer arithmetic truncates at each
        /// step.
        /// </summary>
        public override void setVol1(int pos)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0x00, (pos < 0) ? 0 : (((pos * 1024) / 10000 + 5) / 10), false);
        }
        /// <summary>
        /// Same conversion with selector 2. Example: 120000 gives 12288, and (12288 + 5) / 10 =
        /// 1229.
        /// </summary>
        public override void setRingVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0x02, (int)((Vol < 0) ? 0 : (((Vol * 1024) / 10000 + 5) / 10)), false);
        }
        /// <summary>
        /// Same conversion with selector 1. The GT item has no label in SystemInfor, so setVol does
        /// not reach this method for that item.
        /// </summary>
        public override void setGTVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0x01, (int)((Vol < 0) ? 0 : (((Vol * 1024) / 10000 + 5) / 10)), false);
        }
        /// <summary>
        /// Returns the label for item info, or an empty string when the item is not offered. For
        /// the voltage items the empty string works as an availability flag: buildTable, getVol and
        /// setVol skip an item without a label. Clearing a label here therefore also removes that
        /// item's list and its hardware reads and writes.
        /// </summary>
        public override string SystemInfor(Int32 info, Int32 index = 0)
        {
            string strTemp = "";

            switch (info)
            {
                #region "MotherBoard"

                // Fixed vendor and board strings. sMB supplies the text for the two core-name
                // items.
                case (int)Mainboard.SYSTEMINFOR.iCPU: //CPUcompname
                    strTemp = "Intel";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUCore:
                    strTemp = sMB;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUNAME: //compname
                    strTemp = "Intel";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUCoreNAME:
                    strTemp = sMB;
                    break;
                case (int)Mainboard.SYSTEMINFOR.iME:
                    strTemp = "Nuvoton";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iFAN:
                    strTemp = GetSuperIO();
                    break;
                // The ring ratio is offered only while CPU.LockMailBox() returns false.
                case (int)Mainboard.SYSTEMINFOR.iRingV:
                    strTemp = (CPU.LockMailBox()) ? "" : "Ring Ratio";
                    break;
                // The CPU ratio item is offered only when CPU.BoolKsku() returns true.
                case (int)Mainboard.SYSTEMINFOR.iCPU_Ratio:
                    strTemp = (CPU.BoolKsku()) ? "CPU Ratio" : "";
                    break;
                // This item gets no label, so anything gated on it stays unavailable, such as the
                // GPU default in getVolDefault.
                case (int)Mainboard.SYSTEMINFOR.iCPUCoreP0Current:

                    break;
                case (int)Mainboard.SYSTEMINFOR.iMemConfigModify:
                    strTemp = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPULLC:
                    strTemp = "Base Clock (MHz)";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iSaveToBIOS:
                    strTemp = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.ioptA:
                    break;
                #endregion
                // Many voltage labels depend on the CPU name. An empty result for one family hides
                // the item for that family wherever the label is checked.
                case (int)Mainboard.SYSTEMINFOR.iCPUVCCINV: //CPU_Core voltage
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                        strTemp = "CPU Core voltage";
                    else
                        strTemp = "VCCIN voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUVCCIN_ExtraOffset: //CPU_Core voltage Extra Offset
                    strTemp = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? "" : "CPU Core voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iRingVccOffset: // Ring Offset
                    strTemp = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? "" : "Ring voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVCCST: //VCCST
                    strTemp = "IO voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUVddq: // iCPUVddq
                    strTemp = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? "" : "DRAM CH_A/B (V)";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUVccsa: // iCPUVccsa
                    strTemp = "DRAM CH_C/D (V)";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iDDR_Vref:
                    strTemp = "DDR VREF";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iDDRVREF: //DDR REFVOL_AB
                    strTemp = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? "" : "DRAM VPP CH_A/B (V)";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUVDDQ_AXAB: //DDR VPP CH_A_B
                    strTemp = "DRAM VPP CH_C/D (V)";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iDRAM_CH_AB_RV: // DRAM VREF Voltage CH_A_B
                    strTemp = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? "DRAM VREF CH_C (V)" : "DRAM VREF CH_A (V)";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUDRAM_Vref_34: //DDR VOL_A
                    strTemp = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? "DRAM VREF CH_D (V)" : "DRAM VREF CH_B (V)";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVCCGT_OFFSET: // iVCCGT_OFFSET
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVccsa_Voffset: //DDR_VTT CH_C_D
                    strTemp = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")) ? "DRAM VREF CH_C (V)" : "PLL voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUPLL_Voffset://iCPUPLL_Voffset
                    strTemp = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")) ? "DRAM VREF CH_D (V)" : "PLL OC voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUPLL_OC_Voltage: // iCPUPLL_OC_Voltage
                    strTemp = "SA voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVccst_Voffset:// iVccst_Voffset
                    strTemp = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")) ? "" : "ST voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVccIO2_voltage: // iVccIO2_voltage
                    strTemp = "PCH voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUVCCINOffset://iCPUVCCINOffset
                    strTemp = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? "" : "CPU Core voltage offset";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCacheVCCINOffset://iCacheVCCINOffset
                    strTemp = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? "" : "Ring voltage offset";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iRINGRootVCCOffset://iRINGRootVCCOffset
                    strTemp = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iSAOffsetVoltage://iSAOffsetVoltage
                    strTemp = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? "" : "Uncore voltage offset";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iIOAOffsetVoltage://iIOAOffsetVoltage
                    strTemp = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iIODOffsetVoltage://iIODOffsetVoltage
                    strTemp = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVCCIN:
                    strTemp = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? "" : "VCCIN voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVCCIO2:
                    strTemp = "IO voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVccCh_AB:
                    strTemp = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? "" : "DRAM CH_A/B voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVccCh_CD:
                    strTemp = "DRAM CH_C/D voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVccSA:
                    strTemp = "SA voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVccGT:
                    strTemp = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? "" : "Ring voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.i12V:
                    strTemp = "";
                    break;
                #region "FAN"
                case (int)Mainboard.SYSTEMINFOR.iFan_Threshold_CPU_Fan1_Fan1:
                    break;
                // FAN: SpeedCtrl
                case (int)Mainboard.SYSTEMINFOR.iCPU_FAN_Ctl: // CPU_FAN: Temperature - RPM
                    strTemp = "CPU fan 1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iPUMP_FAN_Ctl: // PUMP_FAN: Temperature - RPM
                    strTemp = "PUMP fan 1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iSYS_FAN1_Ctl: // SYS_FAN1: Temperature - RPM
                    strTemp = "SYS fan 1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iSYS_FAN2_Ctl: // SYS_FAN2: Temperature - RPM
                    strTemp = "SYS fan 2";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iSYS_FAN3_Ctl: // SYS_FAN3: Temperature - RPM
                    strTemp = "SYS fan 3";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iSYS_FAN4_Ctl: // SYS_FAN4: Temperature - RPM
                    strTemp = "SYS fan 4";
                    break;
                #endregion
                case (int)Mainboard.SYSTEMINFOR.Ofs2_API_VarPopulate:
                    strTemp = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.Ofs2_API_AP_Incl:
                    strTemp = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.AntiCPUThrottle:
                    strTemp = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPU_AC_LL:
                    strTemp = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUTjMax:
                    strTemp = "CPU";
                    break;
                case (int)Mainboard.SYSTEMINFOR.GPU_Normal:
                    break;
                case (int)Mainboard.SYSTEMINFOR.iThermoParam:
                    strTemp = "System";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iDeviceMOSGPUMM:
                    strTemp = "MOS";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iDevicePCHVR2GPUMM:
                    strTemp = "PCH";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iDeviceMem0:
                    strTemp = "PCIE 1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iDeviceMem1:
                    strTemp = "M.2 1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iDeviceMem2:
                    strTemp = "M.2 2";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iDeviceCodePage3GPUMM:
                    strTemp = "Intel";
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPUProdID:
                    break;
                case (int)Mainboard.SYSTEMINFOR.iThermoParamLinearInterLv4GPUMM://AudioCodec
                    strTemp = "Realtek";
                    break;
                // Only bit 7 of the get_NewBios value counts: after the shift, a set bit gives "1"
                // and a clear bit gives an empty string.
                case (int)Mainboard.SYSTEMINFOR.iBIOSINFO3:
                    byte iTmp = System.Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    iTmp = (byte)(iTmp >> 7);
                    strTemp = (iTmp == 1) ? "1" : "";
                    break;
                // Only bit 6 of the get_NewFlag value counts: it is masked with 0x40 and shifted
                // down, and a set bit gives "1".
                case (int)Mainboard.SYSTEMINFOR.iBIOSINFO1:
                    iTmp = System.Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    iTmp = (byte)(iTmp & 0x40);
                    iTmp = (byte)(iTmp >> 6);
                    strTemp = (iTmp == 1) ? "1" : "";
                    break;
            }
            return strTemp;
        }
        /// <summary>
        /// Returns the displayed name for item info. Most voltage items use application resources,
        /// and fan and device items use literal text. The CPU-name tests mostly mirror SystemInfor,
        /// giving an empty string where SystemInfor hides the item.
        /// </summary>
        public override string OC_HW_Item(Int32 info)
        {
            string strHW = "";
            switch (info)
            {
                case (int)Mainboard.SYSTEMINFOR.iRingV: // Ring Ratio
                    // FindResource throws ResourceReferenceKeyNotFoundException when a key is
                    // missing, so every key used in this method must exist in the application's
                    // resources.
                    strHW = (CPU.LockMailBox()) ? "" : (string)Application.Current.FindResource("m_Ringratio");
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUVCCINV: //CPU_Core voltage
                    strHW = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? (string)Application.Current.FindResource("m_CPUCore_V") : (string)Application.Current.FindResource("m_VCCIN_V");
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUVCCIN_ExtraOffset: //CPU_Core voltage Extra Offset
                    strHW = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? "" : (string)Application.Current.FindResource("m_CPUCore_V");
                    break;
                case (int)Mainboard.SYSTEMINFOR.iRingVccOffset: // Ring Offset
                    strHW = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? (string)Application.Current.FindResource("m_STV6_V") : (string)Application.Current.FindResource("m_Ring_V");
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVCCST: //VCCST
                    strHW = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUVddq: // iCPUVddq
                    strHW = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? "" : (string)Application.Current.FindResource("m_DRAMCH_A_B_V");
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUVccsa: // iCPUVccsa
                    strHW = (string)Application.Current.FindResource("m_DRAMCH_C_D_V");
                    break;
                case (int)Mainboard.SYSTEMINFOR.iDDRVREF: //DDR REFVOL_AB
                    strHW = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? "" : (string)Application.Current.FindResource("m_DRAMVPPCH_A_B_V");
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUVDDQ_AXAB: //DDR VPP CH_A_B
                    strHW = (string)Application.Current.FindResource("m_DRAMVPPCH_C_D_V");
                    break;
                case (int)Mainboard.SYSTEMINFOR.iDRAM_CH_AB_RV: // DRAM VREF Voltage CH_A_B
                    strHW = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? (string)Application.Current.FindResource("m_DRAMVREF_C_V") : (string)Application.Current.FindResource("m_DRAMVREF_A_V");
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUDRAM_Vref_34: //DDR VOL_A
                    strHW = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? (string)Application.Current.FindResource("m_DRAMVREF_D_V") : (string)Application.Current.FindResource("m_DRAMVREF_B_V");
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVCCGT_OFFSET: // iVCCGT_OFFSET
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVccsa_Voffset: //DDR_VTT CH_C_D
                    strHW = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")) ? (string)Application.Current.FindResource("m_DRAMVREF_C_V") : (string)Application.Current.FindResource("m_PLL_V");
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUPLL_Voffset://iCPUPLL_Voffset
                    strHW = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")) ? (string)Application.Current.FindResource("m_DRAMVREF_D_V") : (string)Application.Current.FindResource("m_PLLOC_V");
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUPLL_OC_Voltage: // iCPUPLL_OC_Voltage
                    strHW = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVccst_Voffset:// iVccst_Voffset
                    strHW = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")) ? "" : (string)Application.Current.FindResource("m_ST_V");
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVccIO2_voltage: // iVccIO2_voltage
                    strHW = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCPUVCCINOffset://iCPUVCCINOffset
                    strHW = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? "" : (string)Application.Current.FindResource("m_CPUCore_V_O"); // VCCIN  Voltage Offset
                    break;
                case (int)Mainboard.SYSTEMINFOR.iCacheVCCINOffset://iCacheVCCINOffset
                    strHW = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? "" : (string)Application.Current.FindResource("m_Ring_V_O"); // Ring  Voltage Offset
                    break;
                case (int)Mainboard.SYSTEMINFOR.iRINGRootVCCOffset://iRINGRootVCCOffset
                    break;
                case (int)Mainboard.SYSTEMINFOR.iSAOffsetVoltage://iSAOffsetVoltage
                    strHW = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? "" : (string)Application.Current.FindResource("m_UnCore_V_O");
                    break;
                case (int)Mainboard.SYSTEMINFOR.iIOAOffsetVoltage://iIOAOffsetVoltage
                case (int)Mainboard.SYSTEMINFOR.iIODOffsetVoltage: //iIODOffsetVoltage
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVCCIN:
                    strHW = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? "" : (string)Application.Current.FindResource("m_VCCIN_V");
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVCCIO2:
                    strHW = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVccCh_AB:
                    strHW = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? "" : (string)Application.Current.FindResource("m_DRAMCH_A_B_V");
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVccCh_CD:
                    strHW = (string)Application.Current.FindResource("m_DRAMCH_C_D_V");
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVccSA:
                    strHW = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case (int)Mainboard.SYSTEMINFOR.iVccGT:
                    strHW = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? "" : (string)Application.Current.FindResource("m_Ring_V");
                    break;
                case (int)Mainboard.SYSTEMINFOR.i12V:
                    break;
                #region "FAN"
                // FAN: SpeedCtrl
                case (int)Mainboard.SYSTEMINFOR.iCPU_FAN_Ctl: // CPU_FAN: Temperature - RPM
                    strHW = "CPU fan 1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iPUMP_FAN_Ctl: // PUMP_FAN: Temperature - RPM
                    strHW = "PUMP fan 1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iSYS_FAN1_Ctl: // SYS_FAN1: Temperature - RPM
                    strHW = "SYS fan 1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iSYS_FAN2_Ctl: // SYS_FAN2: Temperature - RPM
                    strHW = "SYS fan 2";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iSYS_FAN3_Ctl: // SYS_FAN3: Temperature - RPM
                    strHW = "SYS fan 3";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iSYS_FAN4_Ctl: // SYS_FAN4: Temperature - RPM
                    strHW = "SYS fan 4";
                    break;
                #endregion
                case (int)Mainboard.SYSTEMINFOR.iCPUTjMax:
                    strHW = (string)Application.Current.FindResource("m_CPU");
                    break;
                case (int)Mainboard.SYSTEMINFOR.GPU_Normal:
                    break;
                case (int)Mainboard.SYSTEMINFOR.iThermoParam:
                    strHW = (string)Application.Current.FindResource("m_SYS");
                    break;
                case (int)Mainboard.SYSTEMINFOR.iDeviceMOSGPUMM:
                    strHW = "MOS";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iDevicePCHVR2GPUMM:
                    strHW = "PCH";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iDeviceMem0:
                    strHW = "PCIE 1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iDeviceMem1:
                    strHW = "M.2 1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.iDeviceMem2:
                    strHW = "M.2 2";
                    break;
            }
            return strHW;
        }
        /// <summary>
        /// Device addresses (..._SLV) and register numbers (..._PORT) passed to ByteRead and
        /// ByteWrite. Several items share a device: VOL4_SLV and REFVOL8_SLV are both 234, and
        /// REFVOL3 and REFVOL4 both use 38. REFVOL6, REFVOL7 and REFVOL9 use 36, and REFVOL2,
        /// VREF_C and VREF_D use 40, so writes for different items can reach the same device in
        /// different registers.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS : int
        {
            CLOCK_GEN = 210,
            VOL1_SLV = 224,
            VOL1_PORT = 227,
            VOL2_SLV = 255,
            VOL2_PORT = 255,
            VOL3_SLV = 255,
            VOL3_PORT = 255,
            VOL4_SLV = 234,
            VOL4_PORT = 228,
            VOL5_SLV = 66,
            VOL5_PORT = 1,
            VOL6_SLV = 68,
            VOL6_PORT = 1,
            REFVOL1_SLV = 42,
            REFVOL1_PORT = 3,
            REFVOL2_SLV = 40,
            REFVOL2_PORT = 3,
            REFVOL3_SLV = 38,
            REFVOL3_PORT = 2,
            REFVOL4_SLV = 38,
            REFVOL4_PORT = 3,
            REFVOL5_SLV = 255,
            REFVOL5_PORT = 255,
            REFVOL6_SLV = 36,
            REFVOL6_PORT = 3,
            REFVOL7_SLV = 36,
            REFVOL7_PORT = 2,
            REFVOL8_SLV = 234,
            REFVOL8_PORT = 227,
            REFVOL9_SLV = 36,
            REFVOL9_PORT = 1,
            REFVOL10_SLV = 42,
            REFVOL10_PORT = 1,
            VREF_C_SLV = 40,
            VREF_C_PORT = 1,
            VREF_D_SLV = 40,
            VREF_D_PORT = 2,
            CPU_PHASE = 138,
            POWER_METER = 180,
            POWERGEN = 0,
            HW_MONITOR2 = 92,
            HW_MONITOR3 = 90,
        }
        /// <summary>
        /// Warning bounds in the same units as the lists, where 100000 is 1.0 displayed; the FSB
        /// pair is compared directly with vt.FSB entries. IsWarningLevel and getWarningLevel read
        /// these values, but for some items they use literal 130000 or 65000 instead, depending on
        /// the CPU name.
        /// </summary>
        private enum VOLTAGE_THRESHOLD : int
        {
            FSB_Upper = 103,
            FSB_Lower = 97,
            Vol1_Upper = 230000,
            Vol1_Lower = 0,
            Vol2_Upper = 130000,
            Vol2_Lower = 0,
            Vol3_Upper = 120000,
            Vol3_Lower = 0,
            Vol4_Upper = 120000,
            Vol4_Lower = 0,
            Vol5_Upper = 141000,
            Vol5_Lower = 0,
            Vol6_Upper = 141000,
            Vol6_Lower = 0,
            RefVol_Upper = 281000,
            RefVol_Lower = 0,
            RefVol2_Upper = 281000,
            RefVol2_Lower = 0,
            RefVol3_Upper = 65000,
            RefVol3_Lower = 0,
            RefVol4_Upper = 65000,
            RefVol4_Lower = 0,
            RefVol5_Upper = 120000,
            RefVol5_Lower = 0,
            RefVol6_Upper = 131000,
            RefVol6_Lower = 0,
            RefVol7_Upper = 131000,
            RefVol7_Lower = 0,
            RefVol8_Upper = 120000,
            RefVol8_Lower = 0,
            RefVol9_Upper = 131000,
            RefVol9_Lower = 0,
            RefVol10_Upper = 121000,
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
    }
}
