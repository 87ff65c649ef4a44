/*
 * Implements the Mainboard overrides for this board: it builds lookup tables that pair each
 * adjustable rail's raw register code with a voltage, reads the current setting back from hardware
 * and snaps it to a table index, writes a chosen index back, and supplies labels and warning
 * limits for the UI. The constructor reads GPIO straps to pick table variants and then fills every
 * table on parallel threads through buildTable. getVol, setVol and getVolDefault all work in table
 * indexes. Voltages are integers scaled by 100000, so 120000 is 1.2 V, and getVol divides by
 * 100000 on return. An empty string from SystemInfor hides an item, and the getters, setters and
 * builders check it before touching that item's table or registers.
 */
using CommandCenter.UPI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace CommandCenter.MB.Z270
{
    /// <summary>
    /// Each rail has a pair of parallel vt lists filled by the build methods below: a value list
    /// (for example vt.Vol2) and, for SMBus rails, a code list (vt.Vol2ToSMBVal) holding the raw
    /// register byte at the same index. getVol turns a raw byte into an index through the code
    /// list, and setVol turns an index back into a byte. Changing a table's order or length
    /// therefore changes which register value every stored index means.
    /// </summary>
    class MS7A57_2 : Mainboard
    {
        /// <summary>
        /// bSeparate is true when the Intel GPIO G_21 reads false; it shows the VOL4 and REF_VOL6
        /// items in SystemInfor and OC_HW_Item. bGP80 is true when GPIO (8,0) reads 1, and it
        /// switches the Vol3, Vol4, DDRRef4 and DDRRef6 builders to their alternate code ranges.
        /// bBuildVol6 records that vt.Vol6 has already been filled.
        /// </summary>
        private bool bSeparate = false, bGP80 = false, bBuildVol6 = false;
        /// <summary>
        /// Serialises buildVolTable6. Both buildTable for VOL6 and buildRefVolTable2 reach it, and
        /// Parallel.For in the constructor can run them on two threads at the same moment.
        /// </summary>
        private object thisLock = new object();

        public MS7A57_2()
        {
            #region Define

            // Read-modify-write of register 0x2A: bit 7 (0x80) is set and the other bits are
            // written back unchanged. This happens before the GPIO reads and table builds that
            // follow.
            int index = Class_PELRAVELSuperIOService.hw_ReadSuperIO(0x2a);
            index |= 0x80;
            Class_PELRAVELSuperIOService.hw_WriteSuperIO(0x2a, index);

            // Read once here. Every later table build uses this flag, so a strap change is not
            // picked up until a new instance is created.
            bGP80 = Class_PELRAVELSuperIOService.hw_getGPIO(8, 0) == 1;
            // A false result from GetIntelGPIO is what enables the separate PLL and ST V6 items.
            if (!Class_PELRAVELCommService.GetIntelGPIO(CommandCenter.Class.Class_PELRAVELCommService.GPP_G.G_21))
                bSeparate = true;

            // getVol and setVol use this for VDDQ (case 6) and VCCGT (case 21). Those rails are
            // addressed only by slave address, with no SMBus register port.
            up9506 = new uP9506(Class_MSISMBService);
            #endregion

            // Each iteration writes a log line that names the SYSTEMINFOR value, then fills the
            // tables for that item. Indexes with no matching buildTable case do nothing.
            Action<int> act = (i) =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()));
                this.buildTable(i);
            };
            // Runs buildTable for 0 through 31 concurrently. Parallel.For returns only when every
            // iteration has finished, so all tables are complete when the constructor returns. An
            // exception in any builder surfaces here wrapped in an AggregateException.
            Parallel.For(0, 32, act);
        }

        #region Get - Current value
        /// <summary>
        /// With bHWAction false this only returns the cached m_CPUSensorVolt from the last hardware
        /// read. With bHWAction true it polls channel 0x80 until the reading is positive, allowing
        /// up to seven reads.
        /// </summary>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int tmp = 0;
                do
                {
                    // Scales the raw reading: a raw 1000 becomes 1000 / 8 = 125, times 96 = 12000,
                    // divided by 10000 = 1.2.
                    m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) / 8f * 96f / 10000f;
                    // tmp counts completed attempts. Once six reads have come back zero or
                    // negative, the pass with tmp = 6 sets the result to 1.0 and leaves the loop
                    // whatever that seventh read returned.
                    if (tmp > 5)
                    {
                        m_CPUSensorVolt = 1.0f;
                        break;
                    }
                    tmp++;
                } while (m_CPUSensorVolt <= 0f);
            }
            return m_CPUSensorVolt;
        }

        /// <summary>
        /// SMBus slave address and register (port) for each rail, in _SLV/_PORT pairs. Values
        /// repeat: slave 0x20 serves three rails, 0x2A and 0x26 three each, and 0x28 three. C#
        /// allows this because members are only ever cast to byte or int. VOL1 and REFVOL5 go to
        /// up9506 with just the slave address, so their 0xFF port members are not read by the code
        /// here.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x8A,
            VOL1_PORT = 0xFF,
            VOL2_SLV = 0x20,
            VOL2_PORT = 0x01,
            VOL3_SLV = 0x20,
            VOL3_PORT = 0x02,
            VOL4_SLV = 0x2A,
            VOL4_PORT = 0x02,
            VOL5_SLV = 0x26,
            VOL5_PORT = 0x03,
            VOL6_SLV = 0x42,
            VOL6_PORT = 0x01,
            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 0x03,
            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 0x01,
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 0x02,
            REFVOL4_SLV = 0x2A,
            REFVOL4_PORT = 0x01,
            REFVOL5_SLV = 0x8A,
            REFVOL5_PORT = 0xFF,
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
            HW_MONITOR3 = 0x5A
        }

        /// <summary>
        /// Vol selects the rail: 3 is the ring ratio, 6 to 11 and 17 to 26 are settable rails, 27
        /// to 32 are offsets, and 42 to 48 are monitor-only readings. pos1 is reset to 0 and then
        /// receives the rail's table index, or -1 when the value is not in the table. With
        /// bHWAction false, or with the item hidden, the cached m_ field is returned unchanged. Any
        /// other Vol returns 0 with pos1 = 0. The result is the scaled value divided by 100000.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float fReturn = 0;
            byte sm = 0;
            // tmp and retBool are passed by reference to GetBIOS, which fills them. retBool
            // reports whether the BIOS lookup succeeded.
            List<String> tmp = new List<String>();
            string strReadValue = "";

            #region function detail
            /***********************************
             * m_Vol1 ~ m_Vol6 for SMB
             * m_RefVol1 ~ m_RefVol10 for SMB
             * m_VolOffset1 ~ m_VolOffset6 for SMB
             * m_HWVol1 ~ m_HWVol10 for Super IO
             * **********************************/
            #endregion
            pos1 = 0;
            bool retBool = false;
            switch (Vol)
            {
                //Ring Ratio
                case 3:
                    // Ring ratio has two sources. A non-blank "Ring" value in the [VOL] section of
                    // the INI file wins; only when it is blank is the BIOS queried for "Ring
                    // Ratio".
                    if (bHWAction)
                    {
                        if (SystemInfor(3) != "")
                        {
                            strReadValue = read_INI.IniReadValue("VOL", "Ring");
                            if (string.IsNullOrWhiteSpace(strReadValue))
                            {
                                // If retBool comes back false, or the returned string will not
                                // parse, fReturn becomes -1. IndexOf then yields -1 unless the
                                // ring table holds a -1 entry.
                                strReadValue = Class_MSIBIOSDataService.GetBIOS(ref tmp, "Ring Ratio", ref retBool);
                                if (retBool)
                                {
                                    try
                                    {
                                        fReturn = Class_LogMessage.StringToInt(strReadValue);
                                    }
                                    catch (Exception)
                                    {
                                        fReturn = -1;
                                    }
                                }
                                else
                                    fReturn = -1;
                            }
                            else
                                fReturn = Convert.ToInt16(strReadValue);
                            // The ratio value itself is looked up in vt.RingRatio. A value not in
                            // the table gives pos1 = -1.
                            pos1 = vt.RingRatio.IndexOf(fReturn);
                        }
                    }
                    // This case overwrites the ratio with its index, so the method returns pos1 /
                    // 100000 (index 8 gives 0.00008). Callers must read the ratio through pos1 and
                    // vt.RingRatio. Without a hardware read, pos1 stays 0 and the result is 0.
                    fReturn = pos1;
                    break;
                //VDDQ
                case 6:
                    if (bHWAction)
                    {
                        if (SystemInfor(6) != "")
                        {
                            // up9506 returns the VDDQ level in the same scaled units as vt.Vol1.
                            m_Vol1 = up9506.getVCoreVoltage((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV);
                            // Picks the table entry that GetVoltageDiscount ranks lowest against
                            // the reading. OrderBy is stable, so on a tie the earlier entry wins.
                            // First() throws InvalidOperationException if vt.Vol1 was never built.
                            pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                            // The found entry replaces the raw reading, so the cached m_Vol1 is
                            // always a table value and later IndexOf lookups on it succeed.
                            if(pos1>=0 && pos1 < vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];
                        }
                    }
                    fReturn = m_Vol1;
                    break;
                //VCCSA
                case 7:
                    if (bHWAction)
                    {
                        if (SystemInfor(7) != "")
                        {
                            // Reads the VCCSA code byte from slave 0x20, register 0x01.
                            sm = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                            // vt.Vol2ToSMBVal has no code 0; code 128 is the first entry of its
                            // upper segment. setVol writes table code 128 as register value 0, so
                            // a read of 0 is mapped back to 128. Example: 0 becomes 128, which is
                            // index 45, value 105000, and the method returns 1.05.
                            if (sm == 0)
                                sm = 128;
                            // A code that is not in the table gives -1, and m_Vol2 keeps its
                            // previous value.
                            pos1 = vt.Vol2ToSMBVal.IndexOf(sm);
                            if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                                m_Vol2 = vt.Vol2[pos1];
                        }
                    }
                    fReturn = m_Vol2;
                    break;
                //VCCIO
                case 8:
                    if (bHWAction)
                    {
                        if (SystemInfor(8) != "")
                        {
                            sm = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                            // This table runs 163 down to 129, then 0 to 105 (188 to 129, then 0
                            // to 80 with GP80), so it has no 128. A 128 read is treated as 0.
                            // Example without GP80: a read of 0x81 (129) is index 34, value (600 +
                            // 10 × (163 − 129)) × 100 = 94000, and the method returns 0.94.
                            if (sm == 128)
                                sm = 0;
                            pos1 = vt.Vol3ToSMBVal.IndexOf(sm);
                            if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                                m_Vol3 = vt.Vol3[pos1];
                        }
                    }
                    fReturn = m_Vol3;
                    break;
                //VCCSTG
                case 9:
                    if (bHWAction)
                    {
                        if (SystemInfor(9) != "")
                        {
                            // VCCSTG: slave 0x2A, register 0x02. The same 128-to-0 rule applies
                            // because vt.Vol4ToSMBVal also has 0 but no 128.
                            sm = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                            if (sm == 128)
                                sm = 0;
                            pos1 = vt.Vol4ToSMBVal.IndexOf(sm);
                            if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                                m_Vol4 = vt.Vol4[pos1];
                        }
                    }
                    fReturn = m_Vol4;
                    break;
                //VCCSTG_SECOND
                case 10:
                    if (bHWAction)
                    {
                        if (SystemInfor(10) != "")
                        {
                            // Second VCCSTG: slave 0x26, register 0x03. Table codes are 188 down
                            // to 129, then 0 to 80.
                            sm = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                            if (sm == 128)
                                sm = 0;
                            pos1 = vt.Vol5ToSMBVal.IndexOf(sm);
                            if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                                m_Vol5 = vt.Vol5[pos1];
                        }
                    }
                    fReturn = m_Vol5;
                    break;
                //VSB1P05
                case 11:
                    if (bHWAction)
                    {
                        if (SystemInfor(11) != "")
                        {
                            // pv3203 reports a value one hundredth of the table scale, hence the
                            // multiply by 100. Example: 1200 becomes 120000.
                            m_Vol6 = pv3203.getVolReg((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV) * 100;
                            // Snaps to the nearest vt.Vol6 entry, so the following IndexOf always
                            // finds it. Index k holds 60000 + 1000k, so 120000 is index 60.
                            m_Vol6 = vt.Vol6.OrderBy(p => GetVoltageDiscount(m_Vol6, p)).First();
                            pos1 = vt.Vol6.IndexOf(m_Vol6);
                        }
                    }
                    fReturn = m_Vol6;
                    break;
                //DDR VREF
                case 17:
                    if (bHWAction)
                    {
                        if (SystemInfor(17) != "")
                        {
                            // DRAM VPP table codes are 254 down to 129, then 0 to 127. A stray 128
                            // is therefore folded into 0, which is 250000.
                            sm = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                            if (sm == 128)
                                sm = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(sm);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }
                    fReturn = m_RefVol1;
                    break;
                //DRAM CH_A VREF
                case 18:
                    if (bHWAction)
                    {
                        if (SystemInfor(18) != "")
                        {
                            // Channel A reference. Code 128 in vt.DDRRef2 sits at the rebuilt
                            // midpoint (half the VSB1P05 level), and setVol writes it as 0, so a 0
                            // read is mapped back to 128.
                            sm = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                            if (sm == 0)
                                sm = 128;
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(sm);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                                m_RefVol2 = vt.DDRRef2[pos1];
                        }
                    }
                    fReturn = m_RefVol2;
                    break;
                //DDR CH_B VREF
                case 19:
                    if (bHWAction)
                    {
                        if (SystemInfor(19) != "")
                        {
                            // Channel B reads its own register (0x28, port 0x02) but indexes the
                            // same vt.DDRRef2 table as channel A.
                            sm = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                            if (sm == 0)
                                sm = 128;
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(sm);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                                m_RefVol3 = vt.DDRRef2[pos1];
                        }
                    }
                    fReturn = m_RefVol3;
                    break;
                //VCCST
                case 20:
                    if (bHWAction)
                    {
                        if (SystemInfor(20) != "")
                        {
                            // VCCST uses the same code layout as VCCSTG, including the GP80
                            // variant and the 128-to-0 rule.
                            sm = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                            if (sm == 128)
                                sm = 0;
                            pos1 = vt.DDRRef4ToSMBVal.IndexOf(sm);
                            if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                                m_RefVol4 = vt.DDRRef4[pos1];
                        }
                    }
                    fReturn = m_RefVol4;
                    break;
                //VCCGT
                case 21:
                    if (bHWAction)
                    {
                        if (SystemInfor(21) != "")
                        {
                            // VCCGT comes from up9506 directly in table units. It is then snapped
                            // to vt.DDRRef5 the same way VDDQ is snapped to vt.Vol1.
                            m_RefVol5 = up9506.getGPUVoltage((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV);
                            pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                            if(pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }
                    fReturn = m_RefVol5;
                    break;
                //VCCST_V6
                case 22:
                    if (bHWAction)
                    {
                        if (SystemInfor(22) != "")
                        {
                            // VCCST V6 shares the VCCST code layout and is only shown when
                            // bSeparate is set.
                            sm = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                            if (sm == 128)
                                sm = 0;
                            pos1 = vt.DDRRef6ToSMBVal.IndexOf(sm);
                            if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                                m_RefVol6 = vt.DDRRef6[pos1];
                        }
                    }
                    fReturn = m_RefVol6;
                    break;
                //VSB2P05
                case 23:
                    if (bHWAction)
                    {
                        if (SystemInfor(23) != "")
                        {
                            // VSB2P05 codes are 40 down to 1, then 128 to 228, so as with VCCSA a
                            // 0 read means code 128, which is 100000.
                            sm = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                            if (sm == 0)
                                sm = 128;
                            pos1 = vt.DDRRef7ToSMBVal.IndexOf(sm);
                            if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                                m_RefVol7 = vt.DDRRef7[pos1];
                        }
                    }
                    fReturn = m_RefVol7;
                    break;
                //VCCPCH
                case 24:
                    if (bHWAction)
                    {
                        if (SystemInfor(24) != "")
                        {
                            // VCCPCH codes are 168 down to 129, then 0 to 100. Code 0 is 100000.
                            sm = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                            if (sm == 128)
                                sm = 0;
                            pos1 = vt.DDRRef8ToSMBVal.IndexOf(sm);
                            if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                                m_RefVol8 = vt.DDRRef8[pos1];
                        }
                    }
                    fReturn = m_RefVol8;
                    break;
                //VDCC1P35
                case 25:
                    if (bHWAction)
                    {
                        if (SystemInfor(25) != "")
                        {
                            // VDCC1P35 codes are 163 down to 129, then 0 to 105. Code 0 is 95000.
                            sm = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
                            if (sm == 128)
                                sm = 0;
                            pos1 = vt.DDRRef9ToSMBVal.IndexOf(sm);
                            if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                                m_RefVol9 = vt.DDRRef9[pos1];
                        }
                    }
                    fReturn = m_RefVol9;
                    break;
                case 26: // DDR VDD Voltage 
                    if (bHWAction)
                    {
                        if (SystemInfor(26) != "")
                        {
                            // DDR VDD codes are 138 down to 129, then 0 to 80. Code 0 is 330000,
                            // and the top code 80 is 410000.
                            sm = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
                            if (sm == 128)
                                sm = 0;
                            pos1 = vt.DDRRef10ToSMBVal.IndexOf(sm);
                            if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                                m_RefVol10 = vt.DDRRef10[pos1];
                        }
                    }
                    fReturn = m_RefVol10;
                    break;

                case 27:
                    if (bHWAction)
                    {
                        if (SystemInfor(27) != "")
                        {
                            // The getVolOffset argument does not follow the case order: 27 uses 0,
                            // 28 uses 2, 29 uses 1, then 30 to 32 use 3 to 5. setVol uses the same
                            // pairing, so a read and a write of one item reach the same offset.
                            m_VolOffset1 = getVolOffset(0); //VCCSA Offset
                            // Offset tables hold i × 100 at index i, so 2500 is index 25. A value
                            // that is not a multiple of 100, or lies outside 0 to 99000, gives -1.
                            pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                        }
                    }
                    fReturn = m_VolOffset1;
                    break;
                case 28:
                    if (bHWAction)
                    {
                        if (SystemInfor(28) != "")
                        {
                            // Index 2 belongs to case 28, not 29; see the pairing noted at case
                            // 27.
                            m_VolOffset2 = getVolOffset(2); //VCCIO Offset
                            pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                        }
                    }
                    fReturn = m_VolOffset2;
                    break;
                case 29:
                    if (bHWAction)
                    {
                        if (SystemInfor(29) != "")
                        {
                            // Index 1 belongs to case 29.
                            m_VolOffset3 = getVolOffset(1); //VCCSTG Offset
                            pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                        }
                    }
                    fReturn = m_VolOffset3;
                    break;
                case 30:
                    if (bHWAction)
                    {
                        if (SystemInfor(30) != "")
                        {
                            // Index 3 belongs to case 30 and is checked against vt.VolOffset4.
                            m_VolOffset4 = getVolOffset(3); //VCCSTG Offset2
                            pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                        }
                    }
                    fReturn = m_VolOffset4;
                    break;
                case 31:
                    if (bHWAction)
                    {
                        if (SystemInfor(31) != "")
                        {
                            // Index 4 belongs to case 31.
                            m_VolOffset5 = getVolOffset(4); //VCCST Offset
                            pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                        }
                    }
                    fReturn = m_VolOffset5;
                    break;
                case 32:
                    if (bHWAction)
                    {
                        if (SystemInfor(32) != "")
                        {
                            // Index 5 belongs to case 32.
                            m_VolOffset6 = getVolOffset(5); //VCCST Offset V6
                            pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                        }
                    }
                    fReturn = m_VolOffset6;
                    break;
                //VCCGT_HW
                case 42:
                    if (bHWAction)
                    {
                        if (SystemInfor(42) != "")
                        {
                            // Monitor-only: one read of channel 0x8B with no retry and no table.
                            // The result works out to raw / 1000 (×100, then ÷100000), so a raw
                            // 1200 returns 1.2.
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                        }
                    }
                    fReturn = m_HWVol1 * 100;
                    break;
                //VDDQ_HW
                case 43:
                    if (bHWAction)
                    {
                        if (SystemInfor(43) != "")
                        {
                            // Channel 0x8D is read and doubled, then returned as raw × 2 / 1000.
                            // Up to seven reads are made while the value stays zero or negative.
                            // If all of them fail, the non-positive value is kept, with no
                            // fallback.
                            int count = 0;
                            do
                            {
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                                if (count > 5)
                                {
                                    break;
                                }
                                count++;
                            } while (m_HWVol2 <= 0.0f);
                        }
                    }
                    fReturn = m_HWVol2 * 100;
                    break;
                case 44:
                    if (bHWAction)
                    {
                        if (SystemInfor(44) != "")
                        {
                            // Items 44, 47 and 48 all read channel 0x86 with the same retry loop,
                            // so they report the same measurement into separate fields.
                            int count = 0;
                            do
                            {
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (count > 5)
                                {
                                    break;
                                }
                                count++;
                            } while (m_HWVol3 <= 0.0f);
                        }
                    }
                    fReturn = m_HWVol3 * 100;
                    break;
                case 45:
                    if (bHWAction)
                    {
                        if (SystemInfor(45) != "")
                        {
                            // Channel 0x8A, with the same seven-read retry as above.
                            int count = 0;
                            do
                            {
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                                if (count > 5)
                                {
                                    break;
                                }
                                count++;
                            } while (m_HWVol4 <= 0.0f);
                        }
                    }
                    fReturn = m_HWVol4 * 100;
                    break;
                case 46:
                    if (bHWAction)
                    {
                        if (SystemInfor(46) != "")
                        {
                            // Channel 0x8C, with the same seven-read retry as above.
                            int count = 0;
                            do
                            {
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                                if (count > 5)
                                {
                                    break;
                                }
                                count++;
                            } while (m_HWVol5 <= 0.0f);
                        }
                        
                    }
                    fReturn = m_HWVol5 * 100;
                    break;
                case 47:
                    if (bHWAction)
                    {
                        if (SystemInfor(47) != "")
                        {
                            // Same channel 0x86 as item 44.
                            int count = 0;
                            do
                            {
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (count > 5)
                                {
                                    break;
                                }
                                count++;
                            } while (m_HWVol6 <= 0.0f);
                        }
                    }
                    fReturn = m_HWVol6 * 100;
                    break;
                case 48:
                    if (bHWAction)
                    {
                        if (SystemInfor(48) != "")
                        {
                            // Same channel 0x86 as item 44.
                            int count = 0;
                            do
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (count > 5)
                                {
                                    break;
                                }
                                count++;
                            } while (m_HWVol7 <= 0.0f);
                        }                        
                    }
                    fReturn = m_HWVol7 * 100;
                    break;
            }
            // All cases meet here. Table values are scaled by 100000, so 120000 returns 1.2.
            float fv = fReturn / 100000;
            return fv;
        }

        /// <summary>
        /// Returns the table index of each item's default setting, or -1 when the item has no
        /// default or the value is not found. The numbers below assume the tables built by this
        /// class.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double ret = -1;
            switch (Vol)
            {
                case 3:
                    // The ring ratio default is index 0 of vt.RingRatio.
                    ret = 0;
                    break;
                case 4:
                    int imax = 0, imin = 0;
                    // Default CPU ratio is the index of the highest non-turbo multiplier that
                    // Class_MSICPUService reports.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref imax, ref imin);
                    ret = vt.Multiplier.IndexOf(imax);
                    break;
                case 0:
                    // SystemInfor(1) always returns "1", so this read always runs. The value read
                    // at the fixed address is looked up as a GPU ratio; a value missing from the
                    // table gives -1.
                    if (SystemInfor(1) != "")
                    {
                        int v = 0;
                        v = Class_PELRAVELCommService.readMemory(0xFED15998);
                        ret = Convert.ToDouble(vt.GPURatio.IndexOf(v));
                    }
                    break;
                case 6:
                    // buildVolTable1 always puts -1 at element 0, so vol becomes -1 and the
                    // default is index 0. The 120000 branch applies only to a table without that
                    // leading -1. An empty vt.Vol1 throws on the [0] access.
                    long vol = 120000;
                    if (vt.Vol1[0] < 0)
                        vol = -1;
                    ret = vt.Vol1.IndexOf(vol);
                    break;
                case 7:
                    // Code 128 is the first upper-segment entry: index 45, value 105000.
                    ret = vt.Vol2ToSMBVal.IndexOf(128);
                    break;
                case 8:
                    // Code 0 follows the lower segment: index 35 (95000), or index 60 (120000)
                    // with GP80.
                    ret = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case 9:
                    // Index 40 (100000), or index 60 (120000) with GP80.
                    ret = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case 10:
                    // Index 60, value 120000.
                    ret = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case 11:
                    // vt.Vol6[0] is 60000, so the default is 120000 at index 60.
                    long vt6 = 120000;
                    if (vt.Vol6[0] < 0)
                        vt6 = -1;
                    ret = vt.Vol6.IndexOf(vt6);
                    break;
                case 17:
                    // Code 0 follows 126 lower codes: index 126, value 250000.
                    ret = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 18:
                case 19:
                    // Looks up the value 60000 rather than a code. This gives the midpoint entry
                    // when VSB1P05 is at 120000, and -1 if the current vt.DDRRef2 has no 60000
                    // entry.
                    ret = vt.DDRRef2.IndexOf(60000);
                    break;
                case 20:
                    ret = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case 21:
                    // vt.DDRRef5 also starts with -1, so the default resolves to index 0.
                    long vol5 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        vol5 = -1;
                    ret = vt.DDRRef5.IndexOf(vol5);
                    break;
                case 22:
                    ret = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case 23:
                    // Code 128 is index 40, value 100000.
                    ret = vt.DDRRef7ToSMBVal.IndexOf(128);
                    break;
                case 24:
                    // Index 40, value 100000.
                    ret = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                case 25:
                    // Index 35, value 95000.
                    ret = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                case 26:
                    // Index 10, value 330000.
                    ret = vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;
                case 27:
                case 28:
                case 29:
                case 30:
                case 31:
                case 32:
                    // Every offset item shares one default: index 0 of vt.VolOffset2, which holds
                    // 0.
                    ret = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return ret;
        }
        #endregion

        #region warning
        /// <summary>
        /// True when the table value at pos reaches the item's upper threshold; for FSB, also when
        /// it falls below the lower one. pos must be a valid index into the item's table. Items
        /// with no case here, including REF_VOL9 and REF_VOL10, return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bReturn = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB_FREQ:
                    // FSB is checked on both sides: warns above 103 or below 97.
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        bReturn = true;
                    break;
                case (int)SYSTEMINFOR.VOL1:
                    // vt.Vol1 index k ≥ 1 holds 60000 + 500(k − 1), so 136000 is index 153. Every
                    // index from 153 up warns.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bReturn = true;
                    break;
                case (int)SYSTEMINFOR.VOL2:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bReturn = true;
                    break;
                case (int)SYSTEMINFOR.VOL3:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bReturn = true;
                    break;
                case (int)SYSTEMINFOR.VOL4:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bReturn = true;
                    break;
                case (int)SYSTEMINFOR.VOL5:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bReturn = true;
                    break;
                case (int)SYSTEMINFOR.VOL6:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bReturn = true;
                    break;
                case (int)SYSTEMINFOR.REF_VOL1:
                    // DRAM VPP warns at 281000 and above. In vt.DDRRef that is 248000 + … no;
                    // entries step by 1000 from 124000, so index 157 (281000) is the first to
                    // warn.
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bReturn = true;
                    break;
                case (int)SYSTEMINFOR.REF_VOL2:
                case (int)SYSTEMINFOR.REF_VOL3:
                    // Both DRAM channel references share vt.DDRRef2 and the 81000 limit. Because
                    // the table is rebuilt when VSB1P05 changes, the warning index moves with it.
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bReturn = true;
                    break;
                case (int)SYSTEMINFOR.REF_VOL4:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        bReturn = true;
                    break;
                case (int)SYSTEMINFOR.REF_VOL5:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        bReturn = true;
                    break;
                case (int)SYSTEMINFOR.REF_VOL6:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        bReturn = true;
                    break;
                case (int)SYSTEMINFOR.REF_VOL7:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        bReturn = true;
                    break;
                case (int)SYSTEMINFOR.REF_VOL8:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        bReturn = true;
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET1:
                case (int)SYSTEMINFOR.VOL_OFFSET2:
                    // Offsets 1 and 2 are both judged against vt.VolOffset2 with the 5000 limit.
                    // Both offset tables hold i × 100, so index 50 is the first to warn.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset1_Upper)
                        bReturn = true;
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET3:
                    // 10000 is index 100.
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        bReturn = true;
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET4:
                case (int)SYSTEMINFOR.VOL_OFFSET5:
                case (int)SYSTEMINFOR.VOL_OFFSET6:
                    // Offsets 4 to 6 all use vt.VolOffset4 and the 20000 limit, which is index
                    // 200.
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bReturn = true;
                    break;
            }
            return bReturn;
        }

        /// <summary>
        /// Limits in the same scale as the tables (×100000 V), except FSB, which is compared
        /// directly with vt.FSB entries. The _Lower members, other than FSB_Lower, are not read by
        /// this class.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 103,
            FSB_Lower = 97,

            Vol1_Upper = 136000,    //1.36v
            Vol1_Lower = 0,

            Vol2_Upper = 121000,
            Vol2_Lower = 0,

            Vol3_Upper = 116000,    //1.16v
            Vol3_Lower = 0,

            Vol4_Upper = 131000,
            Vol4_Lower = 0,

            Vol5_Upper = 131000,
            Vol5_Lower = 0,

            Vol6_Upper = 141000,
            Vol6_Lower = 0,

            RefVol_Upper = 281000,   //2.81V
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

            VolOffset1_Upper = 5000, // 50.0 mv
            VolOffset1_Lower = 0,

            VolOffset2_Upper = 5000, // 50.0 mv
            VolOffset2_Lower = 0,

            VolOffset3_Upper = 10000, // 100.0 mv
            VolOffset3_Lower = 0,

            VolOffset4_Upper = 20000, // 200.0 mv
            VolOffset4_Lower = 0,

            VolOffset5_Upper = 20000, // 200.0 mv
            VolOffset5_Lower = 0,

            VolOffset6_Upper = 20000, // 200.0 mv
            VolOffset6_Lower = 0
        }
        #endregion

        /// <summary>
        /// Gives the UI the index range below the warning zone. For voltages, minIndex is 0 and
        /// maxIndex is the table entry that GetVoltageDiscount ranks closest to the upper limit.
        /// Items with no case leave both ref arguments as the caller passed them. An empty table
        /// makes First() throw.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            String tmp;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB_FREQ:
                    // Each bound falls back to the table end (0 or Count − 1) when 97 or 103 is
                    // not in vt.FSB.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)SYSTEMINFOR.VOL1:
                    // Example: 136000 matches vt.Vol1 index 153 exactly, so maxIndex is 153.
                    tmp = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    // Round-trips the entry through a string and a double back to int before
                    // searching again. The search finds the same entry, since table values are
                    // whole numbers.
                    int idx = (int)Convert.ToDouble(tmp);
                    if (vt.Vol1.IndexOf(idx) > -1)
                        maxIndex = vt.Vol1.IndexOf(idx);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL2:
                    tmp = vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First().ToString();
                    idx = (int)Convert.ToDouble(tmp);
                    if (vt.Vol2.IndexOf(idx) > -1)
                        maxIndex = vt.Vol2.IndexOf(idx);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL3:
                    // Vol3 example: 116000 is index 56 both with GP80 and without it, since both
                    // layouts step by 1000.
                    idx = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(idx) > -1)
                        maxIndex = vt.Vol3.IndexOf(idx);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL4:
                    idx = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(idx) > -1)
                        maxIndex = vt.Vol4.IndexOf(idx);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL5:
                    idx = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(idx) > -1)
                        maxIndex = vt.Vol5.IndexOf(idx);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL6:
                    idx = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(idx) > -1)
                        maxIndex = vt.Vol6.IndexOf(idx);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.REF_VOL1:
                    idx = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(idx) > -1)
                        maxIndex = vt.DDRRef.IndexOf(idx);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.REF_VOL2:
                case (int)SYSTEMINFOR.REF_VOL3:
                    idx = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    if (vt.DDRRef2.IndexOf(idx) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(idx);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.REF_VOL4:
                    idx = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    if (vt.DDRRef4.IndexOf(idx) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(idx);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.REF_VOL5:
                    idx = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(idx) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(idx);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.REF_VOL6:
                    idx = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    if (vt.DDRRef6.IndexOf(idx) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(idx);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.REF_VOL7:
                    idx = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    if (vt.DDRRef7.IndexOf(idx) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(idx);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.REF_VOL8:
                    idx = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                    if (vt.DDRRef8.IndexOf(idx) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(idx);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET1:
                case (int)SYSTEMINFOR.VOL_OFFSET2:
                    idx = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    // Offset items fall back to the last index rather than 0 when the search
                    // fails.
                    if (vt.VolOffset1.IndexOf(idx) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(idx);
                    else maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET3:
                    idx = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    if (vt.VolOffset3.IndexOf(idx) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(idx);
                    else maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET4:
                case (int)SYSTEMINFOR.VOL_OFFSET5:
                case (int)SYSTEMINFOR.VOL_OFFSET6:
                    idx = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf(idx) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(idx);
                    else maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }
        }

        #region Table Build

        /// <summary>
        /// Builds vt.Vol1 as a leading -1 followed by 60000 to 152000 in steps of 500: 186 entries.
        /// This list has no code list, because up9506 takes the value itself.
        /// </summary>
        private void buildVolTable1()
        {
            int Vol1_Low = 600, Vol1_Upper = 1520;
            long index = Vol1_Low, val = 0;
            // Element 0 is -1. getVolDefault selects it, and setVol(6, 0) passes -1 to setVCore.
            vt.Vol1.Add(-1);
            do
            {
                // Count − 1 is the number of real entries added so far. Example: on the third pass
                // Count is 3, so val = 60000 + 1000 = 61000.
                val = index * 100 + 500 * (int)(vt.Vol1.Count - 1);
                vt.Vol1.Add(val);

            } while (val != (Vol1_Upper * 100));
        }

        /// <summary>
        /// VCCSA codes 45 down to 1 map to 60000 to 104000, and codes 128 to 223 map to 105000 to
        /// 200000, each in steps of 1000: 141 entries in all.
        /// </summary>
        private void buildVolTable2()
        {
            for (int i = 45; i >= 1; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                // (i − 45) × 440 / −44 is exactly 10 × (45 − i), so i = 45 gives 60000 and i = 1
                // gives 104000.
                vt.Vol2.Add((600 + Math.Abs((i - 45) * 440 / -44)) * 100);
            }

            for (int i = 128; i <= 223; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                // i = 128 gives 105000, which is the register-0 setting described in getVol.
                vt.Vol2.Add((1050 + Math.Abs((i - 128) * 950 / 95)) * 100);
            }
        }

        /// <summary>
        /// Without GP80, codes 0xA3 to 0x81 give 60000 to 94000 and codes 0 to 0x69 give 95000 to
        /// 200000. With GP80, codes 0xBC to 0x81 give 60000 to 119000 and codes 0 to 0x50 give
        /// 120000 to 200000. Both layouts step by 1000.
        /// </summary>
        private void buildVolTable3()
        {
            int sm_start = 0xA3;
            int sm_end = 0x81;
            int s = 0x00;
            int s_end = 0x69;

            int u = 600;
            int u_end = 940;

            int i_start = 950;
            int i_end = 2000;

            #region GP80
            // These ranges are chosen so that each segment's span divides evenly: 590/59 and
            // 800/80 both give 10.
            if (bGP80)
            {
                sm_start = 0xBC;
                sm_end = 0x81;
                s = 0x00;
                s_end = 0x50;

                u = 600;
                u_end = 1190;

                i_start = 1200;
                i_end = 2000;
            }
            #endregion

            for (int i = sm_start; i >= sm_end; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                // sm_end − sm_start is negative, and Math.Abs keeps the offset positive. Example
                // without GP80: i = 0x90 (144) gives 600 + 19 × 10 = 790, stored as 79000.
                vt.Vol3.Add((u + Math.Abs((i - sm_start) * (u_end - u) / (sm_end - sm_start))) * 100);
            }
            for (int i = s; i <= s_end; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                // Example: i = 5 gives 950 + 5 × 1050/105 = 1000, stored as 100000.
                vt.Vol3.Add((i_start + Math.Abs((i - s) * (i_end - i_start) / (s_end - s))) * 100);
            }
        }

        /// <summary>
        /// Without GP80, codes 0xA8 to 0x81 give 60000 to 99000 and codes 0 to 0x64 give 100000 to
        /// 200000. The GP80 layout is the same as in buildVolTable3.
        /// </summary>
        private void buildVolTable4()
        {
            int sm_start = 0xA8;
            int sm_end = 0x81;
            int s = 0x00;
            int s_end = 0x64;

            int u = 600;
            int u_end = 990;

            int i_start = 1000;
            int i_end = 2000;

            #region GP80
            if (bGP80)
            {
                sm_start = 0xBC;
                sm_end = 0x81;
                s = 0x00;
                s_end = 0x50;

                u = 600;
                u_end = 1190;

                i_start = 1200;
                i_end = 2000;
            }
            #endregion

            for (int i = sm_start; i >= sm_end; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add((u + Math.Abs((i - sm_start) * (u_end - u) / (sm_end - sm_start))) * 100);
            }
            for (int i = s; i <= s_end; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add((i_start + Math.Abs((i - s) * (i_end - i_start) / (s_end - s))) * 100);
            }
        }

        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000, and codes 0 to 80 give 120000 to 200000, in
        /// steps of 1000: 141 entries.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add((600 + Math.Abs((i - 188) * 590 / -59)) * 100);
            }

            for (int i = 0; i <= 80; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add((1200 + Math.Abs(i * 800 / 80)) * 100);
            }
        }

        /// <summary>
        /// Fills vt.Vol6 with 60000 to 220000 in steps of 1000 (161 entries), once per instance.
        /// Later calls, including each rebuild from setVol(11), find the flag set and return
        /// without adding entries.
        /// </summary>
        private void buildVolTable6()
        {
            lock (thisLock)
            {
                // The flag is tested and set inside the lock. A second thread arriving during the
                // build waits, then skips, and so never sees a half-filled list from this method.
                if (!bBuildVol6)
                {
                    bBuildVol6 = true;
                    int Vol6_Low = 600, Vol6_Upper = 2200;
                    long index = Vol6_Low, val = 0;
                    do
                    {
                        // Count before each Add is the index being filled. Index 60 holds 120000,
                        // and the loop stops once 220000 is added.
                        val = index * 100 + 1000 * (int)(vt.Vol6.Count);
                        vt.Vol6.Add(val);
                    } while (val != (Vol6_Upper * 100));
                }
            }
        }

        /// <summary>
        /// DRAM VPP codes 254 down to 129 give 124000 to 249000, and codes 0 to 127 give 250000 to
        /// 377000, in steps of 1000: 254 entries.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add((1240 + Math.Abs((i - 254) * 1250 / -125)) * 100);
            }

            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add((2500 + Math.Abs(i * 1270 / 127)) * 100);
            }
        }

        /// <summary>
        /// Rebuilds the shared DRAM channel reference table around half the present VSB1P05 level.
        /// Because it reads hardware, the result depends on the rail at build time, and setVol(11)
        /// calls it again after changing the rail.
        /// </summary>
        private void buildRefVolTable2()
        {
            int pos = 0;
            // vt.Vol6 must exist before getVol(11) can snap to it, so this builds it first when
            // this thread is the first to get here.
            this.buildVolTable6();
            // getVol resets pos to 0 and leaves it there when item 11 is hidden. In that case the
            // midpoint is vt.Vol6[0] / 2 = 30000.
            getVol(11, ref pos, true);
            // Example: VSB1P05 at 120000 is index 60, so default_val is 60000. The 60000 branch
            // applies only when the snapped value was not found in vt.Vol6.
            long default_val = pos>=0?vt.Vol6[pos]/2:60000;

            long vccsh_a = 1;
            long vccsh_b = default_val - 500;
            long v_b = 128;
            long v_a = default_val;


            // Clearing makes a rebuild replace the old entries instead of appending to them.
            vt.DDRRef2ToSMBVal.Clear(); //reset DDRRef2
            vt.DDRRef2.Clear();

            // Example with default_val 60000: vccsh_b = 59500, and (59500 − 12000) / 500 + 1 = 96.
            // Codes 96 down to 1 then give 12000 to 59500 in steps of 500.
            int max = (int)((vccsh_b - 12000) / 500) + 1;
            for (int i = max; i >= vccsh_a; i--)
            {
                // Codes above 127 are clamped to 127. This only happens when the midpoint exceeds
                // 75500, and then several entries share code 127, so IndexOf finds the first of
                // them.
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                vt.DDRRef2.Add(12000 + Math.Abs((i - max) * (vccsh_b - 12000) / (vccsh_a - max)));
            }
            // Example: (123500 − 60000) / 500 + 128 = 255, so codes 128 to 255 give 60000 to
            // 123500 in steps of 500. Code 128 is always the midpoint value.
            max = ((int)((123500 - v_a) / 500) + (int)v_b);
            for (int i = (int)v_b; i <= max; i++)
            {
                // The last code, 255, is clamped to 254, so the top two entries share code 254.
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef2.Add(v_a + Math.Abs((i - v_b) * (123500 - v_a) / (max - v_b)));
            }
        }

        /// <summary>
        /// A fixed version of the channel reference layout: codes 96 down to 1 give 12000 to 59500,
        /// and codes 128 to 255 give 60000 to 123500, in steps of 500. Its midpoint is always
        /// 60000, whatever VSB1P05 reads.
        /// </summary>
        private void buildRefVolTable3()
        {
            for (int i = 96; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add((120 + Math.Abs((i - 96) * 475 / -95)) * 100);
            }

            for (int i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add((600 + Math.Abs((i - 128) * 635 / 127)) * 100);
            }
        }

        /// <summary>
        /// Same code layout as buildVolTable4, including the GP80 variant.
        /// </summary>
        private void buildRefVolTable4()
        {
            int sm_start = 0xA8;
            int sm_end = 0x81;
            int s = 0x00;
            int s_end = 0x64;

            int u = 600;
            int u_end = 990;

            int i_start = 1000;
            int i_end = 2000;

            #region GP80
            if (bGP80)
            {
                sm_start = 0xBC;
                sm_end = 0x81;
                s = 0x00;
                s_end = 0x50;

                u = 600;
                u_end = 1190;

                i_start = 1200;
                i_end = 2000;
            }
            #endregion

            for (int i = sm_start; i >= sm_end; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add((u + Math.Abs((i - sm_start) * (u_end - u) / (sm_end - sm_start))) * 100);
            }
            for (int i = s; i <= s_end; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add((i_start + Math.Abs((i - s) * (i_end - i_start) / (s_end - s))) * 100);
            }
        }

        /// <summary>
        /// Same layout as buildVolTable1: a leading -1, then 60000 to 152000 in steps of 500.
        /// up9506.setVccGT receives these values directly.
        /// </summary>
        private void buildRefVolTable5()
        {
            int Vol1_Low = 600, Vol1_Upper = 1520;
            long index = Vol1_Low, val = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                val = index * 100 + 500 * (int)(vt.DDRRef5.Count - 1);
                vt.DDRRef5.Add(val);

            } while (val != (Vol1_Upper * 100));
        }

        /// <summary>
        /// Same code layout as buildVolTable4, including the GP80 variant.
        /// </summary>
        private void buildRefVolTable6()
        {
            int sm_start = 0xA8;
            int sm_end = 0x81;
            int s = 0x00;
            int s_end = 0x64;

            int u = 600;
            int u_end = 990;

            int i_start = 1000;
            int i_end = 2000;

            #region GP80
            if (bGP80)
            {
                sm_start = 0xBC;
                sm_end = 0x81;
                s = 0x00;
                s_end = 0x50;

                u = 600;
                u_end = 1190;

                i_start = 1200;
                i_end = 2000;
            }
            #endregion

            for (int i = sm_start; i >= sm_end; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add((u + Math.Abs((i - sm_start) * (u_end - u) / (sm_end - sm_start))) * 100);
            }
            for (int i = s; i <= s_end; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add((i_start + Math.Abs((i - s) * (i_end - i_start) / (s_end - s))) * 100);
            }
        }

        /// <summary>
        /// Codes 40 down to 1 give 60000 to 99000, and codes 128 to 228 give 100000 to 200000: 141
        /// entries.
        /// </summary>
        private void buildRefVolTable7()
        {
            for (int i = 40; i >= 1; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add((600 + Math.Abs((i - 40) * 390 / -39)) * 100);
            }

            for (int i = 128; i <= 228; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add((1000 + Math.Abs((i - 128) * 1000 / 100)) * 100);
            }
        }

        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000, and codes 0 to 100 give 100000 to 200000: 141
        /// entries.
        /// </summary>
        private void buildRefVolTable8()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add((600 + Math.Abs((i - 168) * 390 / -39)) * 100);
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add((1000 + Math.Abs(i * 1000 / 100)) * 100);
            }
        }

        /// <summary>
        /// Codes 163 down to 129 give 60000 to 94000, and codes 0 to 105 give 95000 to 200000: 141
        /// entries.
        /// </summary>
        private void buildRefVolTable9()
        {
            for (int i = 163; i >= 129; i--)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add((600 + Math.Abs((i - 163) * 340 / -34)) * 100);
            }

            for (int i = 0; i <= 105; i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add((950 + Math.Abs(i * 1050 / 105)) * 100);
            }
        }

        /// <summary>
        /// Codes 138 down to 129 give 320000 to 329000, and codes 0 to 80 give 330000 to 410000: 91
        /// entries.
        /// </summary>
        private void buildRefVolTable10()
        {
            for (int i = 138; i >= 129; i--)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add((3200 + Math.Abs((i - 138) * 90 / -9)) * 100);
            }

            for (int i = 0; i <= 80; i++)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add((3300 + Math.Abs(i * 800 / 80)) * 100);
            }
        }

        /// <summary>
        /// Offset tables pair code i with value i × 100 for i from 0 to 990: 991 entries from 0 to
        /// 99000. setVol sends the value, not the code, to setVolOffset.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100);
            }
        }

        /// <summary>
        /// Same contents as vt.VolOffset1. IsWarningLevel and getVolDefault use this list for the
        /// first two offset items.
        /// </summary>
        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100);
            }
        }

        /// <summary>
        /// Same i × 100 layout; its warning limit of 10000 is index 100.
        /// </summary>
        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100);
            }

        }

        /// <summary>
        /// Same layout. IsWarningLevel and getWarningLevel use this list for offsets 4, 5 and 6.
        /// </summary>
        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100);
            }

        }

        /// <summary>
        /// Same i × 100 layout.
        /// </summary>
        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100);
            }
        }

        /// <summary>
        /// Same i × 100 layout.
        /// </summary>
        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
            }
        }

        /// <summary>
        /// Constructor worker for one SYSTEMINFOR value. Each case fills lists that no other case
        /// writes, apart from the shared Vol6 build, and rail tables are built only when
        /// SystemInfor shows the item. Values with no case are ignored.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPU_RATIO:
                    // The CPU-derived ratio tables are filled only when empty, so a second call
                    // does not duplicate them.
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                //Ring Ratio
                case (int)SYSTEMINFOR.RING_RATIO:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                //CPU Multiplier
                case (int)SYSTEMINFOR.CPU_RATIO:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.FSB_FREQ: // FSB
                    // Unlike the ratio tables, vt.FSB is filled on every call, with no emptiness
                    // check.
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.VOL1:
                    if (SystemInfor(6) != "")
                        this.buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.VOL2: // VCCSA
                    if (SystemInfor(7) != "")
                        this.buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.VOL3: // VCCIO
                    if (SystemInfor(8) != "")
                        this.buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.VOL4: // VCCSTG
                    if (SystemInfor(9) != "")
                        this.buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.VOL5: // VCCSTG 2nd
                    if (SystemInfor(10) != "")
                        this.buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.VOL6: // VSB1P05
                    if (SystemInfor(11) != "")
                        this.buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.REF_VOL1:
                    if (SystemInfor(17) != "")
                        this.buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.REF_VOL2: // RefVol2
                    // Depends on hardware: buildRefVolTable2 also builds vt.Vol6 and reads VSB1P05
                    // to place the midpoint.
                    if (SystemInfor(18) != "")
                        this.buildRefVolTable2();
                    break;
                case (int)SYSTEMINFOR.REF_VOL3:
                    if (SystemInfor(19) != "")
                        this.buildRefVolTable3();
                    break;
                case (int)SYSTEMINFOR.REF_VOL4:
                    if (SystemInfor(20) != "")
                        this.buildRefVolTable4();
                    break;
                case (int)SYSTEMINFOR.REF_VOL5:
                    if (SystemInfor(21) != "")
                        this.buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.REF_VOL6:
                    if (SystemInfor(22) != "")
                        this.buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.REF_VOL7:
                    if (SystemInfor(23) != "")
                        this.buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.REF_VOL8:
                    if (SystemInfor(24) != "")
                        this.buildRefVolTable8();
                    break;
                case (int)SYSTEMINFOR.REF_VOL9:
                    if (SystemInfor(25) != "")
                        this.buildRefVolTable9();
                    break;
                case (int)SYSTEMINFOR.REF_VOL10:
                    if (SystemInfor(26) != "")
                        this.buildRefVolTable10();
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET1:
                    if (SystemInfor(27) != "")
                        this.buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET2:
                    if (SystemInfor(28) != "")
                        this.buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET3:
                    if (SystemInfor(29) != "")
                        this.buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET4:
                    if (SystemInfor(30) != "")
                        this.buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET5:
                    if (SystemInfor(31) != "")
                        this.buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET6:
                    if (SystemInfor(32) != "")
                        this.buildVolOffsetTable6();
                    break;
                case (int)SYSTEMINFOR.FAN_THRESHOLD:
                    String tmp;
                    // Adds "100 rpm" to "5000 rpm" in steps of 100: 50 entries.
                    for (int i = 1; i <= 50; i++)
                    {
                        tmp = (i * 100).ToString() + " rpm";
                        csFanThreshold.Add(tmp);
                    }
                    break;
                case (int)SYSTEMINFOR.FAN_CPU:
                case (int)SYSTEMINFOR.FAN_PUMP:
                    // FAN_CPU and FAN_PUMP share csFanCtl, and each call appends the four duty
                    // choices again.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }
        #endregion

        #region 
        /// <summary>
        /// Writes the table entry at pos to the rail chosen by Vol, with the same numbering as
        /// getVol. pos must index that rail's table, since the lists are indexed without range
        /// checks. Hidden items are skipped, though cases 17 to 19 still drive the GPIO first. Code
        /// 128 is written as 0, matching the 0-to-128 rule that getVol applies when reading.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            #region Function Detail
            /*
             * setVol(3,pos) Ring
             * setVol(6,pos) VDDQ
             * setVol(7,pos) VCCSA
             * setVol(8,pos) VCCIO
             * setVol(9,pos) VCCSTG
             * setVol(10,pos) VCCSTG-SEC
             * setVol(11,pos) VSB1p05
             * setVol(17,pos) DDR Ref
             * setVol(18,pos) DRAM_A Vref
             * setVol(19,pos) DRAM_B Vref
             * setVol(20,pos) ST RefVol
             * setVol(21,pos) VCCGT
             * setVol(22,pos) ST_V6 RefVol
             * setVol(23,pos) VSB2p05
             * setVol(24,pos) VCCPCH
             * setVol(25,pos) VDCC1P35
             * setVol(26,pos) VCCDD RefVol
             * setVol(27,pos) VCCSA Offset
             * setVol(28,pos) VCCIO Offset
             * setVol(29,pos) VCCSTG Offset
             * setVol(30,pos) VCCSTG Offset
             * setVol(31,pos) VCCST Offset
             * setVol(32,pos) VCCST Offset2
            */
            #endregion

            switch (Vol)
            {
                //Ring Ratio	
                case 3:
                    // Sends the ratio value at pos, not the index.
                    if (SystemInfor(3) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                //VCORE
                case 6:
                    if (SystemInfor(6) != "")
                    {
                        // Index 0 sends -1, the leading entry of vt.Vol1.
                        int regVal = (int)vt.Vol1[pos];
                        up9506.setVCore((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, regVal);
                    }
                    break;
                //VCCSA
                case 7:
                    // Example: pos 45 holds code 128, so 0 is written. getVol reads that 0 back as
                    // 128 and so as index 45.
                    if (SystemInfor(7) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 128 ? 0 : vt.Vol2ToSMBVal[pos]);
                    break;
                //VCCIO
                case 8:
                    if (SystemInfor(8) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 128 ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;
                //VCCSTG
                case 9:
                    if (SystemInfor(9) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 128 ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;
                //VCCSTG_SECOND
                case 10:
                     if (SystemInfor(10) != "")
                         Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 128 ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;
                //VSM1P15
                case 11:
                     // Changing VSB1P05 moves the midpoint of the DRAM channel reference table.
                     // This case records both channel voltages, ramps the rail, rebuilds
                     // vt.DDRRef2, and then rewrites each channel's code so its voltage stays
                     // where it was.
                     if (SystemInfor(11) != "")
                     {
                         int dv = 0;
                         // Raw channel A code, read before the table is rebuilt. A 0 is not in
                         // vt.DDRRef2ToSMBVal, so m_RefVol2 keeps its cached value in that case.
                         dv = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                         int tmp = vt.DDRRef2ToSMBVal.IndexOf(dv);
                         if (tmp >= 0 && tmp < vt.DDRRef2.Count())
                             m_RefVol2 = vt.DDRRef2[tmp];
                         int dv2 = 0;
                         dv2 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                         // Channel B reads its own register but maps through the same pre-rebuild
                         // table.
                         int tmp2 = vt.DDRRef2ToSMBVal.IndexOf(dv2);
                         if (tmp2 >= 0 && tmp2 < vt.DDRRef2.Count())
                             m_RefVol3 = vt.DDRRef2[tmp2];

                         int startPos = 0;
                         // startPos becomes the present vt.Vol6 index and serves as the start of
                         // the ramp.
                         getVol(11, ref startPos, true);

                         // The rail is moved at most 5 indexes (5000) per write. Example: going
                         // from index 60 to 72 writes 65, then 70, then 72. When pos equals
                         // startPos, one write of pos is made.
                         if (pos >= startPos)
                         {
                             while (true)
                             {
                                 startPos = (pos > (startPos + 5)) ? (startPos + 5) : pos;
                                 // Divides by 100 to return to pv3203's unit, the inverse of the
                                 // ×100 in getVol.
                                 pv3203.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)vt.Vol6[startPos] / 100);
                                 if (pos == startPos)
                                     break;
                             }
                         }
                         else
                         {
                             while (true)
                             {
                                 // Same ramp downward: from 72 to 60, the writes are 67, 62, then
                                 // 60.
                                 startPos = (pos < (startPos - 5)) ? (startPos - 5) : pos;
                                 pv3203.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)vt.Vol6[startPos] / 100);
                                 if (pos == startPos)
                                     break;
                             }
                         }

                         // The rebuild reads the new VSB1P05 level, so code 128 now stands for
                         // half of the new rail.
                         buildRefVolTable2();

                         // A channel whose register was 0 sits at code 128, which tracks the new
                         // midpoint by itself, so only non-zero channels are rewritten. They are
                         // rewritten at the index of their saved voltage in the new table.
                         if (dv != 0)
                         {   
                             tmp = vt.DDRRef2.IndexOf(m_RefVol2);
                             setVol(18, tmp);
                         }
                         if (dv2 != 0)
                         {   
                             tmp2 = vt.DDRRef2.IndexOf(m_RefVol3);
                             setVol(19, tmp2);
                         }
                     }
                    break;
                //DDR VREF
                case 17:
                    // The GPIO call uses fixed arguments and runs before the visibility check, so
                    // it happens even when the item is hidden. Cases 18 and 19 do the same.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(17) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                //DRAM CH_A VREF
                case 18:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    // Both channels write codes from vt.DDRRef2, so they stay consistent with the
                    // table as last rebuilt.
                    if (SystemInfor(18) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                //DRAM CH_B VREF
                case 19:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(19) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                //VCCST--
                case 20:
                    if (SystemInfor(20) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 128 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                //VCCGT
                case 21:
                    if (SystemInfor(21) != "")
                    {
                        // Index 0 sends the leading -1 of vt.DDRRef5 to setVccGT.
                        int regVal = (int)vt.DDRRef5[pos];
                        up9506.setVccGT((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, regVal);
                    }
                    break;
                //VCCST_V6
                case 22:
                    if (SystemInfor(22) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                //VSB2P05
                case 23:
                    if (SystemInfor(23) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 128 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                //VCCPCH
                case 24:
                    if (SystemInfor(24) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                //VCCDDQ
                case 25:
                    if (SystemInfor(25) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, vt.DDRRef9ToSMBVal[pos] == 128 ? 0 : vt.DDRRef9ToSMBVal[pos]);
                    break;
                // DDR VDD Voltage 
                case 26:
                    if (SystemInfor(26) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, vt.DDRRef10ToSMBVal[pos] == 128 ? 0 : vt.DDRRef10ToSMBVal[pos]);
                    break;
                // VCCSA Static Offset
                case 27:
                    // Sends the offset value (index × 100) through setVolOffset, using the same
                    // index pairing as getVolOffset in getVol: 27 uses 0, 28 uses 2, 29 uses 1,
                    // and 30 to 32 use 3 to 5.
                    if (SystemInfor(27) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                // VCCIO Static Offset
                case 28:
                    if (SystemInfor(28) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                // VCCSTG Static Offset
                case 29:
                    if (SystemInfor(29) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                // VCCSTG Static Offset
                case 30:
                    if (SystemInfor(30) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                // VCCST Static Offset
                case 31:
                    if (SystemInfor(31) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                // VCCST Static Offset V6
                case 32:
                    if (SystemInfor(32) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }
        #endregion

        #region System Infor
        /// <summary>
        /// Returns a label or flag for each item. An empty string marks an item as absent or
        /// hidden, and the getters, setters and table builders test for that. Items 100 to 105
        /// return identity strings. Any other info not listed returns "". index is not read.
        /// </summary>
        public override String SystemInfor(int info, int index = 0)
        {
            String ret = "";

            switch (info)
            {
                case 100: // ME Version
                    ret = "Intel";
                    break;
                case 101: // MB ID
                    ret = sMB;
                    break;
                case 102: // CPU Version
                    ret = "Intel";
                    break;
                case 103: // CPU ID
                    ret = sMB;
                    break;
                case 104: // SIO Version
                    ret = "Nuvoton";
                    break;
                case 105: // SIO ID
                    ret = GetSuperIO();
                    break;
                case (int)SYSTEMINFOR.RING_RATIO:
                    // The ring ratio is hidden whenever CPU.LockMailBox() returns true. getVol,
                    // setVol and buildTable then skip the ring item.
                    ret = this.CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    ret = "CPU Ratio";
                    break;
                case 1:
                    ret = "1";
                    break;
                case 2:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.FSB_FREQ:
                    // FSB, VOL1, REF_VOL5 and ERROR_LOG_149 are shown only when sMB contains "Z2".
                    ret = ((sMB.Contains("Z2"))) ? "Base Clock (MHz)" : "";
                    break;
                case (int)SYSTEMINFOR.JUMPERFREE_FSB_DEFAULT:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.GT_MULTIPLIER2:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.VOL1:
                    ret = ((sMB.Contains("Z2"))) ? "CPU Core voltage" : "";
                    break;
                case (int)SYSTEMINFOR.VOL2:
                    ret = "SA voltage";
                    break;
                case (int)SYSTEMINFOR.VOL3:
                    ret = "IO voltage";
                    break;
                case (int)SYSTEMINFOR.VOL4:
                    // VOL4 and REF_VOL6 depend on bSeparate, which is set from GPIO G_21 in the
                    // constructor.
                    ret = (bSeparate? "PLL voltage" :"");
                    break;
                case (int)SYSTEMINFOR.VOL5:
                    ret = "PLL OC voltage";
                    break;
                case (int)SYSTEMINFOR.VOL6:
                    ret = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.DDR_REF:
                    ret = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.REF_VOL1:
                    ret = "DRAM VPP voltage";
                    break;
                case (int)SYSTEMINFOR.REF_VOL2:
                    ret = "DRAM CH__A VREF (V)";
                    break;
                case (int)SYSTEMINFOR.REF_VOL3:
                    ret = "DRAM CH__B VREF (V)";
                    break;
                case (int)SYSTEMINFOR.REF_VOL4:
                    ret = "ST voltage";
                    break;
                case (int)SYSTEMINFOR.REF_VOL5:
                    ret = (sMB.Contains("Z2")) ? "GT voltage" : "";
                    break;
                case (int)SYSTEMINFOR.REF_VOL6:
                    ret = bSeparate ? "ST V6 voltage" : "";
                    break;
                case (int)SYSTEMINFOR.REF_VOL7:
                    ret = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.REF_VOL8:
                    ret ="PCH CLK voltage";
                    break;
                case (int)SYSTEMINFOR.REF_VOL9:
                    ret = "DMI voltage";
                    break;
                case (int)SYSTEMINFOR.REF_VOL10:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET1:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET2:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET3:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET4:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET5:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET6:
                    ret = "";
                    break;
                //HW Voltage
                case (int)SYSTEMINFOR.HW_VOL1:
                    ret = "GT voltage";
                    break;
                case (int)SYSTEMINFOR.HW_VOL2:
                    ret = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.HW_VOL3:
                    ret = "CPU IO voltage";
                    break;
                case (int)SYSTEMINFOR.HW_VOL4:
                    ret = "CPU SA voltage";
                    break;
                case (int)SYSTEMINFOR.HW_VOL5:
                    ret = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.HW_VOL6:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.HW_VOL7:
                    ret = "";
                    break;
                // Fan Threshold
                case (int)SYSTEMINFOR.FAN_THRESHOLD:
                    ret =  "";
                    break;
                case (int)SYSTEMINFOR.FAN_CPU:
                    ret = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN_PUMP:
                    ret = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN_SYS1:
                    ret = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN_SYS2:
                    ret = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.FAN_SYS3:
                    ret = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.FAN_SYS4:
                    ret = "SYS fan 4";
                    break;
                case (int)SYSTEMINFOR.FAN_CONTRAL:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.FAN_CONTRAL_CPU:
                     ret = "1";
                    break;
                case (int)SYSTEMINFOR.ERROR_LOG_148:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.ERROR_LOG_149:
                    ret = (sMB.Contains("Z2")) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.ERROR_LOG_151:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.VOL_LOCK_CPU:
                    ret = "CPU";
                    break;
                case (int)SYSTEMINFOR.VOL_LOCK_MB:
                    ret = "System";
                    break;
                case (int)SYSTEMINFOR.WARNING_AND_TABLE:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.ZEROUBAY:
                    ret = "Intel";
                    break;
                case (int)SYSTEMINFOR.PCH25:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.PCH23:
                    ret = "Realtek";
                    break;
                case (int)SYSTEMINFOR.DUAL_BIOS:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.DUAL_BIOS_USING:
                    // "1" when bit 7 of the get_NewBios byte is set. A byte shifted right by 7 can
                    // only be 0 or 1.
                    byte fcb = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    ret = (((fcb >> 7) == 1) ? "1" : "");
                    break;
                case (int)SYSTEMINFOR.DUAL_BIOS_BROKEN:
                    byte fcbBroken = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Keeps only bit 6 (64). The shift by 6 then gives 1 exactly when that bit is
                    // set.
                    fcbBroken = (byte)((int)fcbBroken & 64);
                    ret = (((fcbBroken >> 6) == 1) ? "1" : "");
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Returns the localized caption for an item through WPF FindResource, which throws when a
        /// key is missing from the resources. The visibility rules match SystemInfor: Z2 for VOL1
        /// and REF_VOL5, bSeparate for VOL4 and REF_VOL6, and the mailbox lock for the ring ratio.
        /// Fan captions are literal strings, and any item not listed gives "".
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            String ret = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.RING_RATIO:
                    // The ring caption follows the same LockMailBox rule as SystemInfor, so the
                    // label and the control hide together.
                    ret = this.CPU.LockMailBox() ? "" : (string)Application.Current.FindResource("m_Ringratio");
                    break;
                case (int)SYSTEMINFOR.VOL1:
                    ret = (sMB.Contains("Z2")) ? (string)Application.Current.FindResource("m_CPUCore_V") : "";
                    break;
                case (int)SYSTEMINFOR.VOL2:
                    ret = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case (int)SYSTEMINFOR.VOL3:
                    ret = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case (int)SYSTEMINFOR.VOL4:                    
                    ret = (bSeparate)? (string)Application.Current.FindResource("m_PLL_V") : "";
                    break;
                case (int)SYSTEMINFOR.VOL5:
                    ret = (string)Application.Current.FindResource("m_PLLOC_V");
                    break;
                case (int)SYSTEMINFOR.VOL6:
                    ret = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.REF_VOL1:
                    ret = (string)Application.Current.FindResource("m_DRAMVPP_V");
                    break;
                case (int)SYSTEMINFOR.REF_VOL2:
                    ret = (string)Application.Current.FindResource("m_DRAM_A_VREF_V");
                    break;
                case (int)SYSTEMINFOR.REF_VOL3:
                    ret = (string)Application.Current.FindResource("m_DRAM_B_VREF_V");
                    break;
                case (int)SYSTEMINFOR.REF_VOL4:
                    ret = (string)Application.Current.FindResource("m_ST_V");
                    break;
                case (int)SYSTEMINFOR.REF_VOL5:
                    ret = (sMB.Contains("Z2")) ? (string)Application.Current.FindResource("m_GT_V") : "";
                    break;
                case (int)SYSTEMINFOR.REF_VOL6:
                    ret = (bSeparate) ? (string)Application.Current.FindResource("m_STV6_V") : "";
                    break;
                case (int)SYSTEMINFOR.REF_VOL7:
                    ret = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)SYSTEMINFOR.REF_VOL8:
                    ret = (string)Application.Current.FindResource("m_PCHCLK_V");
                    break;
                case (int)SYSTEMINFOR.REF_VOL9:
                    ret = (string)Application.Current.FindResource("m_DMI_V");
                    break;
                case (int)SYSTEMINFOR.REF_VOL10:
                    // REF_VOL10 gets a caption here, while SystemInfor returns "" for the same
                    // value.
                    ret = (string)Application.Current.FindResource("m_Clock_V");
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET1:
                    ret = ""; 
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET2:
                    ret = ""; 
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET3:
                    ret = ""; 
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET4:
                    ret = ""; 
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET5:
                    ret = ""; 
                    break;
                case (int)SYSTEMINFOR.VOL_OFFSET6:
                    ret = ""; 
                    break;
                case (int)SYSTEMINFOR.HW_VOL1:
                    ret = (string)Application.Current.FindResource("m_GT_V");
                    break;
                case (int)SYSTEMINFOR.HW_VOL2:
                    ret = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.HW_VOL3:
                    ret = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case (int)SYSTEMINFOR.HW_VOL4:
                    ret = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case (int)SYSTEMINFOR.HW_VOL5:
                    ret = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)SYSTEMINFOR.HW_VOL6:
                    ret = ""; 
                    break;
                case (int)SYSTEMINFOR.HW_VOL7:
                    ret = ""; 
                    break;
                case (int)SYSTEMINFOR.FAN_CPU:
                    // Fan captions are fixed English strings, not resources, the same text
                    // SystemInfor returns.
                    ret = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN_PUMP:
                    ret = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN_SYS1:
                    ret = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN_SYS2:
                    ret = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.FAN_SYS3:
                    ret = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.FAN_SYS4:
                    ret = "SYS fan 4";
                    break;
                case (int)SYSTEMINFOR.FAN_CONTRAL:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.VOL_LOCK_CPU:
                     ret = (string)Application.Current.FindResource("m_CPU");
                    break;
                case (int)SYSTEMINFOR.VOL_LOCK_MB:
                    ret = (string)Application.Current.FindResource("m_SYS");
                    break;
                case (int)SYSTEMINFOR.VOL_WARNING_LEVEL:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.P_CORE_1_2_3_4_5:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.GT_MULTIPLIER:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.FSB_FREQ:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.PCH_PM_SLPS4:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.PLL_OC_VOL:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.PCH_PM_SLPS3:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.ENERGY_PERFORMANCE_BIAS:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.AC_LLC:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.DCTDC_COMP:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.IOUT_MAX_VCCST:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.SA_PLL_VOL2:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.VCCGT_LLC:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.VCCST_LLC:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.ADV_PM_CONFIG:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.ADV_CXSW:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.ADV_POWER_TUNING:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.FIVR_RFI_TUNE_FN:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.THERMAL_DAMPER:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.P1_SERIES_NUM:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.AI_SPEED:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.AI_SPEED_SELECTION:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.UEFI_BIOS_VER:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.JUMPER_FREE_CONFIG:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.SOFTWARE_EC_GUARANTY:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.BIOS_TAB:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.HEAVY_LOADING:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.UEFI_BIOS_CHANGE:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.FAN_CONTRAL2:
                    ret = "";
                    break;
            }
            return ret;
        }
    }

    #endregion
}
