/*
 * Maps each overclocking or monitoring item, keyed by MOTHERBOARD_ITEM, onto hardware: SMBus
 * register bytes, the up9506 controller for core and GT voltage, Super I/O channels, or ini and
 * BIOS data for the ring ratio. The vt tables pair a position with a voltage and, for register
 * items, with the register code at that position. getVol turns a read code into a position, setVol
 * turns a position back into a code, and the default and warning methods work in positions. getVol
 * divides table values by 100000, so 120000 returns as 1.2. An empty SystemInfor label gates
 * getVol's hardware reads, setVol's register writes and buildTable's voltage tables.
 */
using CommandCenter.Class;
using CommandCenter.UPI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace CommandCenter.MB.Z390
{
    /// <summary>
    /// The m_ fields hold the last value getVol obtained for each item, so a call with bHWAction
    /// false returns that earlier value without touching hardware.
    /// </summary>
    class MS7B50_1 : Mainboard
    {
        /// <summary>
        /// Each _SLV member is passed to ByteRead and ByteWrite as the device address and the
        /// matching _PORT member as the register. Several members share a value, for example
        /// VOL2_SLV, VOL3_SLV and REFVOL8_SLV are all 0x20; C# allows this, but ToString on such a
        /// value may give any of the names that share it.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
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
            REFVOL5_SLV = 0x8A,
            REFVOL5_PORT = 0xff,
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
        };

        /// <summary>
        /// Limits in the same scale as the vt tables, so Vol1_Upper 136000 corresponds to 1.36 from
        /// getVol. IsWarningLevel flags a position whose value is at or above an Upper entry, and
        /// getWarningLevel turns an Upper entry into a table position; for FSB both bounds are
        /// checked.
        /// </summary>
        enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// FSB limits are in the units of the FSB table; getWarningLevel repeats 97 and 103 as
            /// literals, so changing them here alone does not move its range.
            /// </summary>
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

            /// <summary>
            /// Offset limits sit on the offset tables' grid of 100 per position, so 5000 is
            /// position 50 and 20000 is position 200.
            /// </summary>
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
        };
        /// <summary>
        /// Sets up the ini reader, runs buildTable once for each value 0 through 31, then creates
        /// the up9506 controller on the SMBus service.
        /// </summary>
        public MS7B50_1()
        {
            // read_INI is consulted by getVol's ring ratio case, key Ring in section VOL, before
            // any BIOS data is requested.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");

            // Parallel.For runs the 32 iterations (upper bound exclusive) on pool threads in no
            // fixed order and returns only after all of them finish, so log lines may interleave;
            // each iteration logs its value cast to SYSTEMINFOR before passing it to buildTable.
            Parallel.For(0, 32, i =>
            {
                Class_LogMessage.WriteLog(
                                   string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            }
            );

            // CPUVcore and GPUVcore reads and writes in getVol and setVol go through this
            // controller rather than through direct register bytes.
            up9506 = new uP9506(Class_MSISMBService);
        }

        /// <summary>
        /// Returns the value for one item. With bHWAction true and a non-empty SystemInfor label, a
        /// case reads hardware, finds the matching table position, reports it through pos1 and
        /// refreshes the cached m_ field; otherwise it returns the cached field. Register cases
        /// look the read code up in the matching ToSMBVal list, while up9506 cases snap the reading
        /// to the nearest table entry. A Vol with no case returns 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float retVol = 0;
            byte ucdata = 0;
            List<string> result = new List<string>();
            string strTemp = "";
            bool RetFlag = false;

            // pos1 is reset first, so callers see 0 when no hardware read happens; when a read
            // code is not in the table, IndexOf leaves -1 and the cached value is kept.
            pos1 = 0;

            switch (Vol)
            {
                case (int)MOTHERBOARD_ITEM.Ringratio:
                    // The ini value takes precedence; BIOS data is only requested when the Ring
                    // key is absent or blank.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SInfo_Ringratio, 0) != "")
                    {
                        strTemp = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(strTemp))
                        {
                            strTemp = Class_MSIBIOSDataService.GetBIOS(ref result, "Ring Ratio", ref RetFlag);
                            if (RetFlag)
                            {
                                try
                                {
                                    // Parse failures from StringToInt become -1, the same marker
                                    // used when GetBIOS reports failure through RetFlag.
                                    retVol = Class_LogMessage.StringToInt(strTemp);
                                }
                                catch (Exception)
                                {
                                    retVol = -1;
                                }
                            }
                            else
                            {
                                retVol = -1;
                            }
                        }
                        else
                        {
                            // Convert.ToInt16 is outside the try block, so a non-numeric or
                            // out-of-range ini value throws FormatException or OverflowException
                            // to the caller.
                            retVol = Convert.ToInt16(strTemp);
                        }
                        // pos1 becomes the position of the ratio in vt.RingRatio, or -1 if the
                        // ratio is not listed.
                        pos1 = vt.RingRatio.IndexOf(retVol);
                    }
                    // Unlike the voltage cases, the position itself also becomes the return value
                    // and goes through the common division, so position 12 comes back as 0.00012;
                    // without a hardware read it is 0.
                    retVol = pos1;
                    break;
                case (int)MOTHERBOARD_ITEM.CPUVcore:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SInfo_CPUVcore, 0) != "")
                    {
                        // m_Vol1 first holds the raw controller reading and is replaced by the
                        // matching table entry just below when a valid position is found.
                        m_Vol1 = up9506.getVCoreVoltage(UPI.uP9506.I2CII_INDEX.TPS);
                        // The reading is snapped to the vt.Vol1 entry with the smallest
                        // GetVoltageDiscount against it; OrderBy is stable, so ties go to the
                        // earlier entry, and First throws InvalidOperationException if Vol1 is
                        // empty, so the table must be built before this read.
                        pos1 = vt.Vol1.IndexOf((long)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    retVol = m_Vol1;
                    break;
                case (int)MOTHERBOARD_ITEM.CPUSA:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SInfo_CPUSA, 0) != "")
                    {
                        // ByteRead's result goes through Convert.ToByte, which throws
                        // OverflowException for values above 255.
                        ucdata = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        // Vol2ToSMBVal's upper run starts at code 128 and contains no 0, so a read
                        // of 0 is folded to 0x80, which is position 45, value 105000, returned as
                        // 1.05. Cases whose table has an upper run starting at 128 fold this way.
                        if (ucdata == 0)
                            ucdata = 0x80;
                        pos1 = vt.Vol2ToSMBVal.IndexOf(ucdata);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    retVol = m_Vol2;
                    break;
                case (int)MOTHERBOARD_ITEM.CPUIO:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SInfo_CPUIO, 0) != "")
                    {
                        ucdata = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        // Vol3ToSMBVal's lower run stops at code 129 and its upper run starts at
                        // 0, so a read of 0x80 is folded to 0, position 35, value 95000, returned
                        // as 0.95. Cases whose table has an upper run starting at 0 fold this way.
                        if (ucdata == 0x80)
                            ucdata = 0;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(ucdata);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    retVol = m_Vol3;
                    break;
                case (int)MOTHERBOARD_ITEM.PLLOverclockingVol:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SInfo_PLLOVVol, 0) != "")
                    {
                        // Vol4ToSMBVal holds codes 168 down to 129, then 0 up to 100, so a folded
                        // 0 lands at position 40, value 100000.
                        ucdata = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (ucdata == 0x80)
                            ucdata = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(ucdata);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];

                    }
                    retVol = m_Vol4;
                    break;
                case (int)MOTHERBOARD_ITEM.DRAMReserve1Vol:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SInfo_DRAMReserve1Vol, 0) != "")
                    {
                        // For Vol5, codes 188 to 129 cover 60000 to 119000, so a folded 0 lands at
                        // position 60, value 120000.
                        ucdata = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (ucdata == 0x80)
                            ucdata = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(ucdata);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    retVol = m_Vol5;
                    break;
                case (int)MOTHERBOARD_ITEM.DRAMReserve2Vol:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SInfo_DRAMReserve2Vol, 0) != "")
                    {
                        ucdata = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        // Vol6ToSMBVal holds 60 down to 1, then 128 up to 228, so 0 is folded to
                        // 0x80, position 60, value 120000; setVol writes that position's code as
                        // 0, and this fold brings it back to the same position.
                        if (ucdata == 0)
                            ucdata = 0x80;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(ucdata);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    retVol = m_Vol6;
                    break;
                case (int)MOTHERBOARD_ITEM.DRAMRefVolCA:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SInfo_DRAMRef1Vol, 0) != "")
                    {
                        // DDRRefToSMBVal begins with 126 codes from 254 down to 129, so a folded 0
                        // is position 126, value 250000, returned as 2.5.
                        ucdata = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (ucdata == 0x80)
                            ucdata = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(ucdata);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    retVol = m_RefVol1;
                    break;
                case (int)MOTHERBOARD_ITEM.DRAMRefVolCB:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SInfo_DRAMRef2Vol, 0) != "")
                    {
                        // DDRRef2ToSMBVal is rebuilt by buildRefVolTable2 from a live DRAM
                        // reading, so the position a given code maps to depends on that reading.
                        ucdata = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (ucdata == 0)
                            ucdata = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(ucdata);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    retVol = m_RefVol2;
                    break;
                case (int)MOTHERBOARD_ITEM.DRAMRefVolB1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SInfo_DRAMRef3Vol, 0) != "")
                    {
                        ucdata = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (ucdata == 0)
                            ucdata = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(ucdata);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    retVol = m_RefVol3;
                    break;
                case (int)MOTHERBOARD_ITEM.DRAMRefVolB:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SInfo_DRAMRef4Vol, 0) != "")
                    {
                        // DDRRef4 has the same layout as Vol4, so a folded 0 is position 40, value
                        // 100000.
                        ucdata = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (ucdata == 0x80)
                            ucdata = 0;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(ucdata);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    retVol = m_RefVol4;
                    break;
                case (int)MOTHERBOARD_ITEM.GPUVcore:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SInfo_GPUVcore, 0) != "")
                    {
                        // Like CPUVcore, the controller's GT reading is snapped to the nearest
                        // vt.DDRRef5 entry ranked by GetVoltageDiscount; DDRRef5 must hold entries
                        // or First throws.
                        m_RefVol5 = up9506.getGPUVoltage(UPI.uP9506.I2CII_INDEX.TPS);
                        pos1 = vt.DDRRef5.IndexOf((long)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    retVol = m_RefVol5;
                    break;
                case (int)MOTHERBOARD_ITEM.DRAMVoltage:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SInfo_DRAMVoltage, 0) != "")
                    {
                        // DDRRef6 also has the Vol4 layout: a folded 0 is position 40, value
                        // 100000.
                        ucdata = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (ucdata == 0x80)
                            ucdata = 0;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(ucdata);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    retVol = m_RefVol6;
                    break;
                case (int)MOTHERBOARD_ITEM.PCHVcore:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SInfo_PCHVcore, 0) != "")
                    {
                        // DDRRef7 has the Vol2 layout, codes 45 to 1 then 128 to 223, hence the 0
                        // to 0x80 fold; 0x80 is position 45, value 105000.
                        ucdata = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        if (ucdata == 0)
                            ucdata = 0x80;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(ucdata);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    retVol = m_RefVol7;
                    break;
                case (int)MOTHERBOARD_ITEM.CPUSTPLL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SInfo_CPUSTPLL, 0) != "")
                    {
                        // DDRRef8 runs from code 173 down to 129, then 0 up to 95, so a folded 0
                        // is position 45, value 105000.
                        ucdata = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        if (ucdata == 0x80)
                            ucdata = 0;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(ucdata);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    retVol = m_RefVol8;
                    break;
                case (int)MOTHERBOARD_ITEM.CPUIOA:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SInfo_CPUIOA, 0) != "")
                    {
                        // DDRRef9 has the Vol3 layout, so a folded 0 is position 35, value 95000.
                        ucdata = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
                        if (ucdata == 0x80)
                            ucdata = 0;
                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(ucdata);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                            m_RefVol9 = vt.DDRRef9[pos1];
                    }
                    retVol = m_RefVol9;
                    break;
                case (int)MOTHERBOARD_ITEM.CPUIOD:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SInfo_CPUIOD, 0) != "")
                    {
                        // DDRRef10 runs from code 138 down to 129, then 0 up to 80, so a folded 0
                        // is position 10, value 330000, returned as 3.3.
                        ucdata = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
                        if (ucdata == 0x80)
                            ucdata = 0;
                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(ucdata);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                            m_RefVol10 = vt.DDRRef10[pos1];
                    }
                    retVol = m_RefVol10;
                    break;
                case (int)MOTHERBOARD_ITEM.CPUVcore_offset:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SInfo_VoltageOffset1, 0) != "")
                    {
                        // getVolOffset takes a channel number; these cases use 0 for CPU core, 1
                        // for SA, 2 for PCH, 3 for IO, 4 for DRAM and 5 for DRAM reserve, and
                        // setVol passes the same numbers to setVolOffset.
                        m_VolOffset1 = getVolOffset(0);

                        // Offset tables hold multiples of 100 from 0 to 99000, so a reading off
                        // that grid or above it leaves pos1 at -1, while the cached offset is
                        // stored either way.
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    retVol = m_VolOffset1;
                    break;
                case (int)MOTHERBOARD_ITEM.PCHVcore_offset:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SInfo_VoltageOffset2, 0) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    retVol = m_VolOffset2;
                    break;
                case (int)MOTHERBOARD_ITEM.CPUSA_offset:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SInfo_VoltageOffset3, 0) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    retVol = m_VolOffset3;
                    break;
                case (int)MOTHERBOARD_ITEM.CPUIO_offset:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SInfo_VoltageOffset4, 0) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    retVol = m_VolOffset4;
                    break;
                case (int)MOTHERBOARD_ITEM.DRAM_offset:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SInfo_VoltageOffset5, 0) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    retVol = m_VolOffset5;
                    break;
                case (int)MOTHERBOARD_ITEM.DRAMReserve_offset:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SInfo_VoltageOffset6, 0) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    retVol = m_VolOffset6;
                    break;
                //HW monitor
                case (int)MOTHERBOARD_ITEM.VCCIN:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SInfo_VCCIN, 0) != "")
                    {
                        // VCCIN takes a single read, unlike the monitor cases below that retry.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    }
                    // Channel readings are multiplied by 100 before the shared division by 100000,
                    // so the net effect is reading / 1000: a reading of 1200 returns 1.2.
                    retVol = m_HWVol1 * 100;
                    break;
                case (int)MOTHERBOARD_ITEM.HW_DRAM:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SInfo_HW_DRAM, 0) != "")
                    {
                        // count is tested before it is incremented, so reads happen at count 0
                        // through 6, at most seven, stopping early once a reading is above 0; if
                        // all seven are 0 or below, the last one is kept. The cases below repeat
                        // this loop.
                        int count = 0;
                        do
                        {
                            // The DRAM channel reading is doubled before the check, so a raw 600
                            // becomes 1200 and returns as 1.2.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                            if (count > 5) break;
                            count++;
                        } while (m_HWVol2 <= 0);
                    }
                    retVol = m_HWVol2 * 100;
                    break;
                case (int)MOTHERBOARD_ITEM.HW_CPUIO:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SInfo_HW_CPUIO, 0) != "")
                    {
                        // Same seven-read retry as HW_DRAM, without the doubling.
                        int count = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (count > 5) break;
                            count++;
                        } while (m_HWVol3 <= 0);
                    }
                    retVol = m_HWVol3 * 100;
                    break;
                case (int)MOTHERBOARD_ITEM.HW_CPUVCore:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SInfo_HW_CPUVCore, 0) != "")
                    {
                        int count = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                            if (count > 5) break;
                            count++;
                        } while (m_HWVol4 <= 0);
                    }
                    retVol = m_HWVol4 * 100;
                    break;
                case (int)MOTHERBOARD_ITEM.HW_PCH:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SInfo_HW_PCH, 0) != "")
                    {
                        int count = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                            if (count > 5) break;
                            count++;
                        } while (m_HWVol5 <= 0);
                    }
                    retVol = m_HWVol5 * 100;
                    break;
                case (int)MOTHERBOARD_ITEM.HW_CPU_SA:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SInfo_HW_CPU_SA, 0) != "")
                    {
                        int count = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (count > 5) break;
                            count++;
                        } while (m_HWVol6 <= 0);
                    }
                    retVol = m_HWVol6 * 100;
                    break;
                case (int)MOTHERBOARD_ITEM.HW_IOA:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SInfo_HW_IOA, 0) != "")
                    {
                        int count = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (count > 5) break;
                            count++;
                        } while (m_HWVol7 <= 0);
                    }
                    retVol = m_HWVol7 * 100;
                    break;
            }
            // Every case ends here: table values such as 120000 become 1.2, and the position
            // returned by the ring case is scaled the same way.
            return retVol / 100000f;
        }

        /// <summary>
        /// Returns the table position of an item's default setting, as a double. Register items
        /// look up a default register code in their ToSMBVal list, others look up a value; -1 means
        /// the default is not in the table, and an item with no case also gives -1.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double pos = -1;

            switch (Vol)
            {
                case (int)MOTHERBOARD_ITEM.Ringratio:
                    pos = 0;
                    break;
                case (int)MOTHERBOARD_ITEM.CPURatio:
                    int maxcpuratio = 0, mincpuratio = 0;
                    // The default CPU ratio is the maximum non-turbo ratio reported by the CPU
                    // service, located in vt.Multiplier.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref maxcpuratio, ref mincpuratio);
                    pos = vt.Multiplier.IndexOf(maxcpuratio);
                    break;
                case (int)MOTHERBOARD_ITEM.GPURatio:
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_GPURatio, 0) != "")
                    {
                        int ratio = 0;
                        // Only when the GPU ratio item is enabled, an integer read from a fixed
                        // memory address is located in vt.GPURatio; otherwise pos stays -1.
                        ratio = Class_PELRAVELCommService.readMemory(0xFED15998);
                        pos = Convert.ToDouble(vt.GPURatio.IndexOf(ratio));
                    }
                    break;
                case (int)MOTHERBOARD_ITEM.CPUVcore:
                    // buildVolTable1 puts -1 at index 0, so with such a table val becomes -1 and
                    // the default is position 0; 120000 is only searched when the first entry is
                    // not negative. Vol1[0] throws ArgumentOutOfRangeException on an empty table.
                    long val = 120000;
                    if (vt.Vol1[0] < 0)
                        val = -1;
                    pos = vt.Vol1.IndexOf(val);
                    break;
                case (int)MOTHERBOARD_ITEM.CPUSA:
                    // Code 128 is position 45 in Vol2ToSMBVal, value 105000.
                    pos = vt.Vol2ToSMBVal.IndexOf(128);
                    break;
                case (int)MOTHERBOARD_ITEM.CPUIO:
                    // Code 0 is position 35, value 95000.
                    pos = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case (int)MOTHERBOARD_ITEM.PLLOverclockingVol:
                    // Code 0 is position 40, value 100000.
                    pos = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)MOTHERBOARD_ITEM.DRAMReserve1Vol:
                    // Searched by value instead of code: 120000 is position 60 and 130000 is
                    // position 70, chosen by MOTHERBOARD_VARIABLE.bNewCPU.
                    pos = vt.Vol5.IndexOf(MOTHERBOARD_VARIABLE.bNewCPU ? 130000 : 120000);
                    break;
                case (int)MOTHERBOARD_ITEM.DRAMReserve2Vol:
                    // Code 128 is position 60, value 120000.
                    pos = vt.Vol6ToSMBVal.IndexOf(128);
                    break;
                case (int)MOTHERBOARD_ITEM.DRAMRefVolCA:
                    // Code 0 is position 126, value 250000.
                    pos = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)MOTHERBOARD_ITEM.DRAMRefVolCB:
                    // With the table built from a 120000 DRAM reading, code 128 is position 96,
                    // value 60000.
                    pos = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;
                case (int)MOTHERBOARD_ITEM.DRAMRefVolB1:
                    pos = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;
                case (int)MOTHERBOARD_ITEM.DRAMRefVolB:
                    // Code 0 is position 40, value 100000.
                    pos = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case (int)MOTHERBOARD_ITEM.GPUVcore:
                    // Same rule as CPUVcore: with DDRRef5 from buildRefVolTable5 the default is
                    // position 0, the -1 entry.
                    long val1 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        val1 = -1;
                    pos = vt.DDRRef5.IndexOf(val1);
                    break;
                case (int)MOTHERBOARD_ITEM.DRAMVoltage:
                    pos = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case (int)MOTHERBOARD_ITEM.PCHVcore:
                    // Code 128 is position 45, value 105000.
                    pos = vt.DDRRef7ToSMBVal.IndexOf(128);
                    break;
                case (int)MOTHERBOARD_ITEM.CPUSTPLL:
                    // Code 0 is position 45, value 105000.
                    pos = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                case (int)MOTHERBOARD_ITEM.CPUIOA:
                    // Code 0 is position 35, value 95000.
                    pos = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                case (int)MOTHERBOARD_ITEM.CPUIOD:
                    // Code 0 is position 10, value 330000.
                    pos = vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;
                case (int)MOTHERBOARD_ITEM.CPUVcore_offset:
                case (int)MOTHERBOARD_ITEM.PCHVcore_offset:
                case (int)MOTHERBOARD_ITEM.CPUSA_offset:
                case (int)MOTHERBOARD_ITEM.CPUIO_offset:
                case (int)MOTHERBOARD_ITEM.DRAM_offset:
                case (int)MOTHERBOARD_ITEM.DRAMReserve_offset:
                    // The six offset tables share one grid, so position 0, a zero offset, is found
                    // in VolOffset2 for all of them as long as VolOffset2 has been built;
                    // otherwise the result is -1.
                    pos = vt.VolOffset2.IndexOf(0);
                    break;
            }

            return pos;
        }


        /// <summary>
        /// Reports whether the value at position pos in an item's table crosses its threshold. pos
        /// must be a valid index or the list indexer throws ArgumentOutOfRangeException, and items
        /// without a case return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool retValue = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.SInfo_FSB:
                    // FSB warns outside 97 to 103 inclusive, so 96 and 104 warn while 97 and 103
                    // do not.
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper ||
                       vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        retValue = true;
                    break;
                case (int)SYSTEMINFOR.SInfo_CPUVcore:
                    // Vol1 position k (k ≥ 1) holds 60000 + 500 × (k - 1), so 136000 is position
                    // 153 and every position from there up warns.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        retValue = true;
                    break;
                case (int)SYSTEMINFOR.SInfo_CPUSA:
                    // Vol2 reaches 121000 at position 61, sixteen steps past code 128 at position
                    // 45.
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        retValue = true;
                    break;
                case (int)SYSTEMINFOR.SInfo_CPUIO:
                    // Vol3 reaches 116000 at position 56.
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        retValue = true;
                    break;
                case (int)SYSTEMINFOR.SInfo_PLLOVVol:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        retValue = true;
                    break;
                case (int)SYSTEMINFOR.SInfo_DRAMReserve1Vol:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        retValue = true;
                    break;
                case (int)SYSTEMINFOR.SInfo_DRAMReserve2Vol:
                    // Vol6 reaches 146000 at position 86.
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        retValue = true;
                    break;
                case (int)SYSTEMINFOR.SInfo_DRAMRef1Vol:
                    // DDRRef reaches 281000 at position 157.
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        retValue = true;
                    break;
                case (int)SYSTEMINFOR.SInfo_DRAMRef2Vol:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        retValue = true;
                    break;
                case (int)SYSTEMINFOR.SInfo_DRAMRef3Vol:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol3_Upper)
                        retValue = true;
                    break;
                case (int)SYSTEMINFOR.SInfo_DRAMRef4Vol:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        retValue = true;
                    break;
                case (int)SYSTEMINFOR.SInfo_GPUVcore:
                    // DDRRef5 follows Vol1's grid, so 136000 is again position 153.
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        retValue = true;
                    break;
                case (int)SYSTEMINFOR.SInfo_DRAMVoltage:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        retValue = true;
                    break;
                case (int)SYSTEMINFOR.SInfo_PCHVcore:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        retValue = true;
                    break;
                case (int)SYSTEMINFOR.SInfo_CPUSTPLL:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        retValue = true;
                    break;
                case (int)SYSTEMINFOR.SInfo_VoltageOffset1:
                case (int)SYSTEMINFOR.SInfo_VoltageOffset2:
                    // Offsets warn from 5000, position 50 on the 100-per-position grid.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        retValue = true;
                    break;
                case (int)SYSTEMINFOR.SInfo_VoltageOffset3:
                    // 10000 is position 100.
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        retValue = true;
                    break;
                case (int)SYSTEMINFOR.SInfo_VoltageOffset4:
                case (int)SYSTEMINFOR.SInfo_VoltageOffset5:
                case (int)SYSTEMINFOR.SInfo_VoltageOffset6:
                    // 20000 is position 200.
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        retValue = true;
                    break;
            }
            return retValue;
        }

        /// <summary>
        /// Fills the allowed range of positions for an item. For every handled voltage item
        /// minIndex is 0 and maxIndex is the position of the entry ranked closest to the Upper
        /// threshold by GetVoltageDiscount; items with no case leave both refs unchanged.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string volatgeTemp;
            int vol;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.SInfo_FSB:
                    // Falls back to the whole table when 97 or 103 is not listed: first position
                    // for the lower bound, last position for the upper.
                    minIndex = vt.FSB.IndexOf(97) > -1 ? vt.FSB.IndexOf(97) : 0;
                    maxIndex = vt.FSB.IndexOf(103) > -1 ? vt.FSB.IndexOf(103) : vt.FSB.Count - 1;
                    break;
                case (int)SYSTEMINFOR.SInfo_CPUVcore:
                    volatgeTemp = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    vol = (int)Convert.ToDouble(volatgeTemp);
                    minIndex = 0;
                    maxIndex = vt.Vol1.IndexOf(vol);
                    break;
                case (int)SYSTEMINFOR.SInfo_CPUSA:
                    volatgeTemp = vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First().ToString();
                    vol = (int)Convert.ToDouble(volatgeTemp);
                    minIndex = 0;
                    maxIndex = vt.Vol2.IndexOf(vol);
                    break;
                case (int)SYSTEMINFOR.SInfo_CPUIO:
                    volatgeTemp = vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First().ToString();
                    vol = (int)Convert.ToDouble(volatgeTemp);
                    minIndex = 0;
                    maxIndex = vt.Vol3.IndexOf(vol);
                    break;
                case (int)SYSTEMINFOR.SInfo_PLLOVVol:
                    volatgeTemp = vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First().ToString();
                    vol = (int)Convert.ToDouble(volatgeTemp);
                    minIndex = 0;
                    maxIndex = vt.Vol4.IndexOf(vol);
                    break;
                case (int)SYSTEMINFOR.SInfo_DRAMReserve1Vol:
                    volatgeTemp = vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First().ToString();
                    vol = (int)Convert.ToDouble(volatgeTemp);
                    minIndex = 0;
                    maxIndex = vt.Vol5.IndexOf(vol);
                    break;
                case (int)SYSTEMINFOR.SInfo_DRAMReserve2Vol:
                    volatgeTemp = vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First().ToString();
                    vol = (int)Convert.ToDouble(volatgeTemp);
                    minIndex = 0;
                    maxIndex = vt.Vol6.IndexOf(vol);
                    break;
                case (int)SYSTEMINFOR.SInfo_DRAMRef1Vol:
                    volatgeTemp = vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First().ToString();
                    vol = (int)Convert.ToDouble(volatgeTemp);
                    minIndex = 0;
                    maxIndex = vt.DDRRef.IndexOf(vol);
                    break;
                case (int)SYSTEMINFOR.SInfo_DRAMRef2Vol:
                case (int)SYSTEMINFOR.SInfo_DRAMRef3Vol:
                    volatgeTemp = vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First().ToString();
                    vol = (int)Convert.ToDouble(volatgeTemp);
                    minIndex = 0;
                    maxIndex = vt.DDRRef2.IndexOf(vol);
                    break;
                case (int)SYSTEMINFOR.SInfo_DRAMRef4Vol:
                    volatgeTemp = vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First().ToString();
                    vol = (int)Convert.ToDouble(volatgeTemp);
                    minIndex = 0;
                    maxIndex = vt.DDRRef4.IndexOf(vol);
                    break;
                case (int)SYSTEMINFOR.SInfo_GPUVcore:
                    volatgeTemp = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First().ToString();
                    vol = (int)Convert.ToDouble(volatgeTemp);
                    minIndex = 0;
                    maxIndex = vt.DDRRef5.IndexOf(vol);
                    break;
                case (int)SYSTEMINFOR.SInfo_DRAMVoltage:
                    volatgeTemp = vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First().ToString();
                    vol = (int)Convert.ToDouble(volatgeTemp);
                    minIndex = 0;
                    maxIndex = vt.DDRRef6.IndexOf(vol);
                    break;
                case (int)SYSTEMINFOR.SInfo_PCHVcore:
                    volatgeTemp = vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First().ToString();
                    vol = (int)Convert.ToDouble(volatgeTemp);
                    minIndex = 0;
                    maxIndex = vt.DDRRef7.IndexOf(vol);
                    break;
                case (int)SYSTEMINFOR.SInfo_CPUSTPLL:
                    volatgeTemp = vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First().ToString();
                    vol = (int)Convert.ToDouble(volatgeTemp);
                    minIndex = 0;
                    maxIndex = vt.DDRRef8.IndexOf(vol);
                    break;
                case (int)SYSTEMINFOR.SInfo_VoltageOffset1:
                case (int)SYSTEMINFOR.SInfo_VoltageOffset2:
                    volatgeTemp = vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First().ToString();
                    vol = (int)Convert.ToDouble(volatgeTemp);
                    minIndex = 0;
                    // Offset cases fall back to the last position when the value is not found.
                    maxIndex = vt.VolOffset1.IndexOf(vol) > -1 ? vt.VolOffset1.IndexOf(vol) : vt.VolOffset1.Count - 1;
                    break;
                case (int)SYSTEMINFOR.SInfo_VoltageOffset3:
                    volatgeTemp = vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First().ToString();
                    vol = (int)Convert.ToDouble(volatgeTemp);
                    minIndex = 0;
                    maxIndex = vt.VolOffset3.IndexOf(vol) > -1 ? vt.VolOffset3.IndexOf(vol) : vt.VolOffset3.Count - 1;
                    break;
                case (int)SYSTEMINFOR.SInfo_VoltageOffset4:
                case (int)SYSTEMINFOR.SInfo_VoltageOffset5:
                case (int)SYSTEMINFOR.SInfo_VoltageOffset6:
                    volatgeTemp = vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First().ToString();
                    vol = (int)Convert.ToDouble(volatgeTemp);
                    minIndex = 0;
                    maxIndex = vt.VolOffset4.IndexOf(vol) > -1 ? vt.VolOffset4.IndexOf(vol) : vt.VolOffset4.Count - 1;
                    break;
            }

        }

        #region voltage
        /// <summary>
        /// Fills vt.Vol1 with -1 followed by 60000 to 152000 in steps of 500: 185 values plus the
        /// leading -1, 186 entries. There is no code list because CPUVcore is written through
        /// up9506 with the value itself.
        /// </summary>
        private void buildVolTable1()
        {
            long min = 60000;
            long max = 152000;
            long normalVol = 0;
            int i = 0;
            // The leading -1 is what getVolDefault tests at index 0 to pick position 0 as the
            // default.
            vt.Vol1.Add(-1);
            do
            {
                // The loop ends only on exact equality, so max - min must stay a multiple of 500;
                // here 92000 / 500 gives 184 steps after the first value.
                normalVol = min + (500 * i);
                vt.Vol1.Add(normalVol);
                i++;
            } while (normalVol != max);
        }

        /// <summary>
        /// Builds two runs of codes paired with values: codes 45 down to 1 give 60000 to 104000,
        /// then codes 128 up to 223 give 105000 to 200000, 1000 per code, 141 entries. Positions
        /// rise with voltage even though the first run's codes fall.
        /// </summary>
        private void buildVolTable2() //SA
        {
            int i = 45;

            for (; i >= 1; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                // (i - 45) × 44000 / -44 is exact integer arithmetic, 1000 per code, so code 44
                // gives 61000 and code 1 gives 104000; Math.Abs keeps the term positive.
                vt.Vol2.Add(60000 + Math.Abs((i - 45) * (104000 - 60000) / -44));
            }
            i = 128;
            for (; i <= 223; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                // 95000 / 95 is also 1000 per code: code 128 gives 105000 and code 223 gives
                // 200000.
                vt.Vol2.Add(105000 + Math.Abs((i - 128) * 95000 / 95));
            }

        }
        /// <summary>
        /// Codes 163 down to 129 give 60000 to 94000 (35 entries), then codes 0 to 105 give 95000
        /// to 200000, 1000 per code, 141 entries in all.
        /// </summary>
        private void buildVolTable3() //IO
        {
            int i = 163;

            for (; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(60000 + Math.Abs((i - 163) * (94000 - 60000) / -34));
            }
            i = 0;
            for (; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000 + Math.Abs((i - 0) * (200000 - 95000) / 105));
            }
        }
        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000 (40 entries), then codes 0 to 100 give 100000
        /// to 200000, 141 entries; buildRefVolTable4 and buildRefVolTable6 build the same layout.
        /// </summary>
        private void buildVolTable4() //PLL_OC
        {
            int i = 168;

            for (; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + Math.Abs((i - 168) * (99000 - 60000) / -39));
            }
            i = 0;
            for (; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + Math.Abs((i - 0) * (200000 - 100000) / 100));
            }
        }
        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000 (60 entries), then codes 0 to 30 give 120000
        /// to 150000, 91 entries.
        /// </summary>
        private void buildVolTable5() //DRAM_Reserve1
        {
            int i = 188;

            for (; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + Math.Abs((i - 188) * (119000 - 60000) / -59));
            }
            i = 0;
            for (; i <= 30; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + Math.Abs((i - 0) * (150000 - 120000) / 30));
            }
        }

        /// <summary>
        /// Codes 60 down to 1 give 60000 to 119000 (60 entries), then codes 128 to 228 give 120000
        /// to 220000, 161 entries.
        /// </summary>
        private void buildVolTable6() //DRAM_Reserve2
        {
            int i = 60;

            for (; i >= 1; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(60000 + Math.Abs((i - 60) * (119000 - 60000) / -59));
            }
            i = 128;
            for (; i <= 228; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(120000 + Math.Abs((i - 128) * (220000 - 120000) / 100));
            }
        }

        /// <summary>
        /// Pairs code i with value i × 100 for i from 0 to 990: 991 entries from 0 to 99000, so the
        /// position equals the code. The five builders below produce the same grid in their own
        /// lists.
        /// </summary>
        private void buildVolOffsetTable1()//Vcore_Offset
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
        /// Builds the tables for one item. Ratio tables are built only while still empty, the FSB
        /// table on every call, and each voltage table only when its SystemInfor label is
        /// non-empty. Voltage builders append without clearing, except buildRefVolTable2, so a
        /// second call for the same item would add duplicate entries and IndexOf would keep
        /// matching the first copy.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)MOTHERBOARD_ITEM.GPURatio:
                    // The ratio lists are passed by ref to the CPU builders, which fill them in
                    // place.
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)MOTHERBOARD_ITEM.Ringratio:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)MOTHERBOARD_ITEM.CPURatio:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)MOTHERBOARD_ITEM.BaseClock:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)MOTHERBOARD_ITEM.CPUVcore:
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_CPUVcore, 0) != "")
                        buildVolTable1();
                    break;
                case (int)MOTHERBOARD_ITEM.CPUSA:
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_CPUSA, 0) != "")
                        buildVolTable2();
                    break;
                case (int)MOTHERBOARD_ITEM.CPUIO:
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_CPUIO, 0) != "")
                        buildVolTable3();
                    break;
                case (int)MOTHERBOARD_ITEM.PLLOverclockingVol:
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_PLLOVVol, 0) != "")
                        buildVolTable4();
                    break;
                case (int)MOTHERBOARD_ITEM.DRAMReserve1Vol:
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_DRAMReserve1Vol, 0) != "")
                        buildVolTable5();
                    break;
                case (int)MOTHERBOARD_ITEM.DRAMReserve2Vol:
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_DRAMReserve2Vol, 0) != "")
                        buildVolTable6();
                    break;
                case (int)MOTHERBOARD_ITEM.DRAMRefVolCA:
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_DRAMRef1Vol, 0) != "")
                        buildRefVolTable();
                    break;
                case (int)MOTHERBOARD_ITEM.DRAMRefVolCB:
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_DRAMRef2Vol, 0) != "")
                        buildRefVolTable2();
                    break;
                case (int)MOTHERBOARD_ITEM.DRAMRefVolB1:
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_DRAMRef3Vol, 0) != "")
                        buildRefVolTable3();
                    break;
                case (int)MOTHERBOARD_ITEM.DRAMRefVolB:
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_DRAMRef4Vol, 0) != "")
                        buildRefVolTable4();
                    break;
                case (int)MOTHERBOARD_ITEM.GPUVcore:
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_GPUVcore, 0) != "")
                        buildRefVolTable5();
                    break;
                case (int)MOTHERBOARD_ITEM.DRAMVoltage:
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_DRAMVoltage, 0) != "")
                        buildRefVolTable6();
                    break;
                case (int)MOTHERBOARD_ITEM.PCHVcore:
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_PCHVcore, 0) != "")
                        buildRefVolTable7();
                    break;
                case (int)MOTHERBOARD_ITEM.CPUSTPLL:
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_CPUSTPLL, 0) != "")
                        buildRefVolTable8();
                    break;
                case (int)MOTHERBOARD_ITEM.CPUIOA:
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_CPUIOA, 0) != "")
                        buildRefVolTable9();
                    break;
                case (int)MOTHERBOARD_ITEM.CPUIOD:
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_CPUIOD, 0) != "")
                        buildRefVolTable10();
                    break;
                case (int)MOTHERBOARD_ITEM.CPUVcore_offset:
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_VoltageOffset1, 0) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)MOTHERBOARD_ITEM.PCHVcore_offset:
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_VoltageOffset2, 0) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)MOTHERBOARD_ITEM.CPUSA_offset:
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_VoltageOffset3, 0) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)MOTHERBOARD_ITEM.CPUIO_offset:
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_VoltageOffset4, 0) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)MOTHERBOARD_ITEM.DRAM_offset:
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_VoltageOffset5, 0) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)MOTHERBOARD_ITEM.DRAMReserve_offset:
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_VoltageOffset6, 0) != "")
                        buildVolOffsetTable6();
                    break;
                //Fan & PUMP
                case (int)MOTHERBOARD_ITEM.FanThreshold:
                    string str;
                    // Adds 50 labels, from "100 rpm" to "5000 rpm" in steps of 100.
                    for (int i = 1; i <= 50; i++)
                    {
                        str = i * 100 + " rpm";
                        this.csFanThreshold.Add(str);
                    }

                    break;
                case (int)MOTHERBOARD_ITEM.CPU_FANLevel:
                // CPU and pump fan levels share csFanCtl, so each of these items appends the same
                // four percentages again.
                case (int)MOTHERBOARD_ITEM.PUMP_FANLevel:
                    this.csFanCtl.Add("100");
                    this.csFanCtl.Add("75");
                    this.csFanCtl.Add("50");
                    this.csFanCtl.Add("25");

                    break;
            }
        }

        /// <summary>
        /// Codes 254 down to 129 give 124000 to 249000 (126 entries), then codes 0 to 127 give
        /// 250000 to 377000, 254 entries in all.
        /// </summary>
        private void buildRefVolTable()
        {
            int i = 254;

            for (; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                // (260000 - 135000) / -125 is -1000 per code, so code 254 gives 124000 and code
                // 129 gives 249000.
                vt.DDRRef.Add(124000 + Math.Abs((i - 254) * (260000 - 135000) / -125));
            }
            i = 0;
            for (; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs((i - 0) * (377000 - 250000) / 127));
            }
        }

        /// <summary>
        /// Builds the DDRRef2 lists around half of the current DRAM Reserve2 value. Worked example:
        /// a reading at position 60 (120000) gives vol 60000, a lower run of codes 96 down to 1 for
        /// 12000 to 59500, and an upper run of codes 128 to 255 for 60000 to 123500, 500 per step.
        /// </summary>
        private void buildRefVolTable2()
        {
            int pos = 0;
            // The DRAM Reserve2 position is read live from hardware through getVol, so the table
            // follows whatever that register holds at build time.
            getVol((int)MOTHERBOARD_ITEM.DRAMReserve2Vol, ref pos, true);
            // A position of -1 from getVol, meaning the read code was not in Vol6ToSMBVal, falls
            // back to 60000; otherwise the value is taken from vt.Vol6, which must hold the
            // position getVol returned.
            long vol = pos >= 0 ? vt.Vol6[pos] / 2 : 60000;
            long minVol = 1;
            long middleVol = vol - 500;
            long middleSMB = 128;
            long maxVol = vol;
            // Clearing first lets this builder run again for a new reading without stacking
            // entries.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // counter is the number of 500 steps from 12000 up to middleVol, plus one: (59500 -
            // 12000) / 500 + 1 = 96 in the example. The cast applies before the integer division.
            int counter = (int)(middleVol - 12000) / 500 + 1;
            int i = counter;
            for (; i >= minVol; i--)
            {
                // Codes are capped at 127, which only matters once middleVol reaches 75500; capped
                // codes repeat 127, and a read of 127 then matches the first such position.
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                // The value at code i is 12000 + (counter - i) × (middleVol - 12000) / (counter -
                // 1), so code counter gives 12000 and code 1 gives middleVol.
                vt.DDRRef2.Add(12000 + Math.Abs((i - counter) * (middleVol - 12000) / (minVol - counter)));
            }
            // counter1 is the last code of the upper run: (123500 - 60000) / 500 + 128 = 255 in
            // the example.
            int counter1 = (int)(123500 - maxVol) / 500 + (int)middleSMB;
            i = (int)middleSMB;
            for (; i <= counter1; i++)
            {
                // Codes are capped at 254, so in the example codes 254 and 255 both store 254 and
                // a read of 254 matches the earlier position; values rise from maxVol at code 128
                // to 123500 at counter1.
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef2.Add(maxVol + Math.Abs((i - middleSMB) * (123500 - maxVol) / (counter1 - middleSMB)));
            }
        }


        /// <summary>
        /// Codes 96 down to 1 give 12000 to 59500 and codes 128 to 255 give 60000 to 123500, 500
        /// per code, 224 entries; these are the values buildRefVolTable2 produces for a vol of
        /// 60000.
        /// </summary>
        private void buildRefVolTable3()
        {
            int i = 96;

            for (; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs((i - 96) * (59500 - 12000) / -95));
            }
            i = 128;
            for (; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs((i - 128) * (123500 - 60000) / 127));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable4, into the DDRRef4 lists.
        /// </summary>
        private void buildRefVolTable4()
        {
            int i = 168;

            for (; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + Math.Abs((i - 168) * (99000 - 60000) / -39));
            }
            i = 0;
            for (; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + Math.Abs((i - 0) * (200000 - 100000) / 100));
            }
        }

        /// <summary>
        /// Like buildVolTable1 but up to 172000: -1, then 60000 to 172000 in steps of 500, 226
        /// entries; 112000 is a multiple of 500, which the exact-equality loop needs.
        /// </summary>
        private void buildRefVolTable5()
        {
            long min = 60000;
            long max = 172000;
            long normalVol = 0;
            int i = 0;
            vt.DDRRef5.Add(-1);

            do
            {
                normalVol = min + (500 * i);
                vt.DDRRef5.Add(normalVol);
                i++;
            } while (normalVol != max);
        }

        /// <summary>
        /// Same layout as buildVolTable4, into the DDRRef6 lists.
        /// </summary>
        private void buildRefVolTable6()
        {
            int i = 168;

            for (; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + Math.Abs((i - 168) * (99000 - 60000) / -39));
            }
            i = 0;
            for (; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + Math.Abs((i - 0) * (200000 - 100000) / 100));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable2: codes 45 to 1, then 128 to 223, covering 60000 to 200000.
        /// </summary>
        private void buildRefVolTable7()
        {
            int i = 45;

            for (; i >= 1; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(60000 + Math.Abs((i - 45) * (104000 - 60000) / -44));
            }
            i = 128;
            for (; i <= 223; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(105000 + Math.Abs((i - 128) * (200000 - 105000) / 95));
            }
        }
        /// <summary>
        /// Codes 173 down to 129 give 60000 to 104000 (45 entries), then codes 0 to 95 give 105000
        /// to 200000, 141 entries.
        /// </summary>
        private void buildRefVolTable8()
        {
            int i = 173;

            for (; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + Math.Abs((i - 173) * (104000 - 60000) / -44));
            }
            i = 0;
            for (; i <= 95; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(105000 + Math.Abs((i - 0) * (200000 - 105000) / 95));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable3, into the DDRRef9 lists.
        /// </summary>
        private void buildRefVolTable9()
        {
            int i = 163;

            for (; i >= 129; i--)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(60000 + Math.Abs((i - 163) * (94000 - 60000) / -34));
            }
            i = 0;
            for (; i <= 105; i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(95000 + Math.Abs((i - 0) * (200000 - 95000) / 105));
            }
        }

        /// <summary>
        /// Codes 138 down to 129 give 320000 to 329000 (10 entries), then codes 0 to 80 give 330000
        /// to 410000, 91 entries.
        /// </summary>
        private void buildRefVolTable10()
        {
            int i = 138;

            for (; i >= 129; i--)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(320000 + Math.Abs((i - 138) * (329000 - 320000) / -9));
            }
            i = 0;
            for (; i <= 80; i++)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(330000 + Math.Abs((i - 0) * (410000 - 330000) / 80));
            }
        }
        #endregion
        /// <summary>
        /// Applies the setting at position pos for one item: the ring ratio goes to
        /// setRingMutilper, core and GT values go to up9506, offsets to setVolOffset, and the rest
        /// write the register code found at pos. pos must be valid for the item's list or the
        /// indexer throws ArgumentOutOfRangeException; items with no case do nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)MOTHERBOARD_ITEM.Ringratio:
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_Ringratio, 0) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)MOTHERBOARD_ITEM.CPUVcore:
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_CPUVcore, 0) != "")
                    {
                        // Position 0 of Vol1 holds -1, which is passed to setVCore as it is.
                        int vol = Convert.ToInt32(vt.Vol1[pos]);
                        up9506.setVCore(UPI.uP9506.I2CII_INDEX.TPS, vol);
                    }
                    break;
                case (int)MOTHERBOARD_ITEM.CPUSA:
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_CPUSA, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 0 ? 128 : vt.Vol2ToSMBVal[pos]);
                    break;
                case (int)MOTHERBOARD_ITEM.CPUIO:
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_CPUIO, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 128 ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)MOTHERBOARD_ITEM.PLLOverclockingVol:
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_PLLOVVol, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 128 ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)MOTHERBOARD_ITEM.DRAMReserve1Vol:
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_DRAMReserve1Vol, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 128 ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)MOTHERBOARD_ITEM.DRAMReserve2Vol:
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_DRAMReserve2Vol, 0) != "")
                    {
                        int mapVol2Val = 0;
                        // The current position is read from hardware first; if the read code is
                        // not in the table, the new position is written in one step.
                        getVol((int)MOTHERBOARD_ITEM.DRAMReserve2Vol, ref mapVol2Val, true);
                        if (mapVol2Val < 0)
                            mapVol2Val = pos;
                        // Moves toward pos at most 5 positions per write, writing each
                        // intermediate code: from 60 to 72 it writes positions 65, 70, then 72,
                        // and from 72 down to 60 it writes 67, 62, then 60. When already at pos it
                        // writes once.
                        if (pos >= mapVol2Val)
                        {
                            while (true)
                            {
                                mapVol2Val = pos > mapVol2Val + 5 ? mapVol2Val + 5 : pos;
                                // Here code 128 is written as 0 although Vol6ToSMBVal holds 128;
                                // getVol folds 0 back to 0x80, so the position is still found on
                                // the next read.
                                Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[mapVol2Val] == 128 ? 0 : vt.Vol6ToSMBVal[mapVol2Val]);
                                if (pos == mapVol2Val) break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                mapVol2Val = pos < mapVol2Val - 5 ? mapVol2Val - 5 : pos;
                                Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[mapVol2Val] == 128 ? 0 : vt.Vol6ToSMBVal[mapVol2Val]);
                                if (pos == mapVol2Val) break;
                            }
                        }
                    }
                    break;
                case (int)MOTHERBOARD_ITEM.DRAMRefVolCA:
                    // This GPIO call runs before the SystemInfor check, so it happens even when
                    // the item is disabled; the DRAMRefVolCB and DRAMRefVolB1 cases make the same
                    // call.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x1, 0x3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_DRAMRef1Vol, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)MOTHERBOARD_ITEM.DRAMRefVolCB:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x1, 0x3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_DRAMRef2Vol, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)MOTHERBOARD_ITEM.DRAMRefVolB1:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x1, 0x3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_DRAMRef3Vol, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)MOTHERBOARD_ITEM.DRAMRefVolB:
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_DRAMRef4Vol, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 128 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (int)MOTHERBOARD_ITEM.GPUVcore:
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_GPUVcore, 0) != "")
                    {
                        int vol = Convert.ToInt32(vt.DDRRef5[pos]);
                        // The GT value comes from DDRRef5, whose position 0 holds -1 like Vol1.
                        up9506.setVccGT(UPI.uP9506.I2CII_INDEX.TPS, vol);
                    }
                    break;
                case (int)MOTHERBOARD_ITEM.DRAMVoltage:
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_DRAMVoltage, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)MOTHERBOARD_ITEM.PCHVcore:
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_PCHVcore, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 128 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)MOTHERBOARD_ITEM.CPUSTPLL:
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_CPUSTPLL, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case (int)MOTHERBOARD_ITEM.CPUIOA:
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_CPUIOA, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, vt.DDRRef9ToSMBVal[pos] == 128 ? 0 : vt.DDRRef9ToSMBVal[pos]);
                    break;
                case (int)MOTHERBOARD_ITEM.CPUIOD:
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_CPUIOD, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, vt.DDRRef10ToSMBVal[pos] == 128 ? 0 : vt.DDRRef10ToSMBVal[pos]);
                    break;
                case (int)MOTHERBOARD_ITEM.CPUVcore_offset:
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_VoltageOffset1, 0) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)MOTHERBOARD_ITEM.PCHVcore_offset:
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_VoltageOffset2, 0) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)MOTHERBOARD_ITEM.CPUSA_offset:
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_VoltageOffset3, 0) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)MOTHERBOARD_ITEM.CPUIO_offset:
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_VoltageOffset4, 0) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)MOTHERBOARD_ITEM.DRAM_offset:
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_VoltageOffset5, 0) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)MOTHERBOARD_ITEM.DRAMReserve_offset:
                    if (SystemInfor((int)SYSTEMINFOR.SInfo_VoltageOffset6, 0) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Returns a label or flag for an info item; an empty string means not available, and the
        /// voltage methods check for it before building tables or touching registers. Cases with no
        /// assignment, and items with no case, return the empty string.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string sCtl = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.Cpu:
                    sCtl = "Intel";
                    break;
                case (int)SYSTEMINFOR.MB:
                    sCtl = sMB;
                    break;
                case (int)SYSTEMINFOR.OC_Cpu:
                    sCtl = "Intel";
                    break;
                case (int)SYSTEMINFOR.OC_MB:
                    sCtl = sMB;
                    break;

                case (int)SYSTEMINFOR.SInfo_HW:
                    sCtl = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.SuperIO:
                    sCtl = GetSuperIO();
                    break;
                case (int)SYSTEMINFOR.SInfo_Ringratio:
                    // The ring ratio is hidden whenever CPU.LockMailBox() returns true.
                    sCtl = this.CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;
                case (int)SYSTEMINFOR.SInfo_CPURatio:
                    sCtl = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.SInfo_GPURatio:
                    sCtl = "1";
                    break;
                case (int)SYSTEMINFOR.SInfo_GPURatioMHz:
                    sCtl = "1";
                    break;
                case (int)SYSTEMINFOR.SInfo_FSB:
                    // Items tied to sMB containing "Z3" return empty for any other board string.
                    sCtl = sMB.Contains("Z3") ? "Base Clock (MHz)" : "";
                    break;
                case (int)SYSTEMINFOR.SInfo_FSBJ:
                    sCtl = "1";
                    break;
                case (int)SYSTEMINFOR.SInfo_FSBJ2:
                    sCtl = "1";
                    break;
                case (int)SYSTEMINFOR.SInfo_CPUVcore:
                    sCtl = sMB.Contains("Z3") ? "CPU Core voltage" : "";
                    break;
                case (int)SYSTEMINFOR.SInfo_CPUSA:
                    sCtl = "SA voltage";
                    break;
                case (int)SYSTEMINFOR.SInfo_CPUIO:
                    sCtl = "IO voltage";
                    break;
                case (int)SYSTEMINFOR.SInfo_PLLOVVol:
                    break;
                case (int)SYSTEMINFOR.SInfo_DRAMReserve1Vol:
                    sCtl = "PLL OC voltage";
                    break;
                case (int)SYSTEMINFOR.SInfo_DRAMReserve2Vol:
                    sCtl = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.SInfo_DDRVref:
                    sCtl = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.SInfo_DRAMRef1Vol:
                    break;
                case (int)SYSTEMINFOR.SInfo_DRAMRef2Vol:
                    break;
                case (int)SYSTEMINFOR.SInfo_DRAMRef3Vol:
                    break;
                case (int)SYSTEMINFOR.SInfo_DRAMRef4Vol:
                    break;
                case (int)SYSTEMINFOR.SInfo_GPUVcore:
                    sCtl = sMB.Contains("Z3") ? "GT voltage" : "";
                    break;
                case (int)SYSTEMINFOR.SInfo_DRAMVoltage:
                    break;
                case (int)SYSTEMINFOR.SInfo_PCHVcore:
                    sCtl = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.SInfo_CPUSTPLL:
                    sCtl = "ST PLL voltage";
                    break;
                case (int)SYSTEMINFOR.SInfo_CPUIOA:
                    break;
                case (int)SYSTEMINFOR.SInfo_CPUIOD:
                    break;

                case (int)SYSTEMINFOR.SInfo_VoltageOffset1:
                    break;
                case (int)SYSTEMINFOR.SInfo_VoltageOffset2:
                    break;
                case (int)SYSTEMINFOR.SInfo_VoltageOffset3:
                    break;
                case (int)SYSTEMINFOR.SInfo_VoltageOffset4:
                    break;
                case (int)SYSTEMINFOR.SInfo_VoltageOffset5:
                    break;
                case (int)SYSTEMINFOR.SInfo_VoltageOffset6:
                    break;

                //HW monitor
                case (int)SYSTEMINFOR.SInfo_VCCIN:
                    break;
                case (int)SYSTEMINFOR.SInfo_HW_DRAM:
                    sCtl = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.SInfo_HW_CPUIO:
                    sCtl = "CPU IO voltage";
                    break;
                case (int)SYSTEMINFOR.SInfo_HW_CPUVCore:
                    sCtl = "CPU SA voltage";
                    break;
                case (int)SYSTEMINFOR.SInfo_HW_PCH:
                    sCtl = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.SInfo_HW_CPU_SA:
                    break;
                case (int)SYSTEMINFOR.SInfo_HW_IOA:
                    break;

                case (int)SYSTEMINFOR.SInfo_Fan_FanThreshold:
                    break;
                case (int)SYSTEMINFOR.SInfo_Fan_CPU:
                    sCtl = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.SInfo_Fan_PUMP:
                    sCtl = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.SInfo_Fan_SYS1:
                    sCtl = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.SInfo_Fan_SYS2:
                    sCtl = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.SInfo_Fan_SYS3:
                    sCtl = "SYS fan 3";
                    break;

                case (int)SYSTEMINFOR.NCT_hw_check:
                    sCtl = "1";
                    break;
                case (int)SYSTEMINFOR.SInfo_CPUOV:
                    sCtl = "1";
                    break;
                case (int)SYSTEMINFOR.SInfo_SpreadSpectrum_Ctrl:
                    sCtl = sMB.Contains("Z3") ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.SInfo_FWName:
                    sCtl = "";
                    break;

                case (int)SYSTEMINFOR.SInfo_Temp_CPU:
                    sCtl = "CPU";
                    break;
                case (int)SYSTEMINFOR.SInfo_Temp_CPUSocket:
                    sCtl = "CPU socket";
                    break;
                case (int)SYSTEMINFOR.SInfo_Temp_System:
                    sCtl = "System";
                    break;
                case (int)SYSTEMINFOR.SInfo_Temp_MOS:
                    sCtl = "MOS";
                    break;
                case (int)SYSTEMINFOR.SInfo_LANChip:
                    sCtl = "Intel";
                    break;
                case (int)SYSTEMINFOR.SInfo_AudioChip:
                    sCtl = "Realtek";
                    break;

                case (int)SYSTEMINFOR.HWRM_VALUE:
                    sCtl = "1";
                    break;
                case (int)SYSTEMINFOR.HWRM_FLAG:
                    byte NewBios = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // Shifting right by 7 tests the top bit: 0x80 gives "1", 0x7F gives "".
                    sCtl = NewBios >> 7 == 0x1 ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.WaterCool:
                    // Masking with 0x40 and shifting by 6 tests bit 6: 0x40 or 0xC0 give "1", 0x80
                    // gives "".
                    byte NewTag = (byte)(Convert.ToByte(Class_PELRAVELCommService.get_NewFlag()) & 0x40);
                    sCtl = NewTag >> 6 == 0x1 ? "1" : "";
                    break;
            }
            return sCtl;
        }
        /// <summary>
        /// Gives the display name for an item, mostly through Application.Current.FindResource,
        /// which throws ResourceReferenceKeyNotFoundException when a key is not found; the string
        /// cast throws InvalidCastException if the resource is not a string. The empty and Z3
        /// conditions follow SystemInfor, so an item hidden there is blank here too.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string xlscell = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.SInfo_Ringratio:
                    xlscell = this.CPU.LockMailBox() ? "" : (string)Application.Current.FindResource("m_Ringratio");
                    break;
                case (int)SYSTEMINFOR.SInfo_CPUVcore:
                    xlscell = sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_CPUCore_V") : "";
                    break;
                case (int)SYSTEMINFOR.SInfo_CPUSA:
                    xlscell = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case (int)SYSTEMINFOR.SInfo_CPUIO:
                    xlscell = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case (int)SYSTEMINFOR.SInfo_PLLOVVol:
                    break;
                case (int)SYSTEMINFOR.SInfo_DRAMReserve1Vol:
                    xlscell = (string)Application.Current.FindResource("m_PLLOC_V");
                    break;
                case (int)SYSTEMINFOR.SInfo_DRAMReserve2Vol:
                    xlscell = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.SInfo_DDRVref:
                    xlscell = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.SInfo_DRAMRef1Vol:
                    break;
                case (int)SYSTEMINFOR.SInfo_DRAMRef2Vol:
                    break;
                case (int)SYSTEMINFOR.SInfo_DRAMRef3Vol:
                    break;
                case (int)SYSTEMINFOR.SInfo_DRAMRef4Vol:
                    break;
                case (int)SYSTEMINFOR.SInfo_GPUVcore:
                    xlscell = sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_GT_V") : "";
                    break;
                case (int)SYSTEMINFOR.SInfo_DRAMVoltage:
                    break;
                case (int)SYSTEMINFOR.SInfo_PCHVcore:
                    xlscell = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)SYSTEMINFOR.SInfo_CPUSTPLL:
                    xlscell = (string)Application.Current.FindResource("m_STPLL_V");
                    break;
                case (int)SYSTEMINFOR.SInfo_CPUIOA:
                    break;
                case (int)SYSTEMINFOR.SInfo_CPUIOD:
                    break;

                case (int)SYSTEMINFOR.SInfo_VoltageOffset1:
                    break;
                case (int)SYSTEMINFOR.SInfo_VoltageOffset2:
                    break;
                case (int)SYSTEMINFOR.SInfo_VoltageOffset3:
                    break;
                case (int)SYSTEMINFOR.SInfo_VoltageOffset4:
                    break;
                case (int)SYSTEMINFOR.SInfo_VoltageOffset5:
                    break;
                case (int)SYSTEMINFOR.SInfo_VoltageOffset6:
                    break;

                //HW monitor
                case (int)SYSTEMINFOR.SInfo_VCCIN:
                    break;
                case (int)SYSTEMINFOR.SInfo_HW_DRAM:
                    xlscell = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.SInfo_HW_CPUIO:
                    xlscell = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case (int)SYSTEMINFOR.SInfo_HW_CPUVCore:
                    xlscell = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case (int)SYSTEMINFOR.SInfo_HW_PCH:
                    xlscell = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)SYSTEMINFOR.SInfo_HW_CPU_SA:
                    break;
                case (int)SYSTEMINFOR.SInfo_HW_IOA:
                    break;

                case (int)SYSTEMINFOR.SInfo_Fan_FanThreshold:
                    break;
                case (int)SYSTEMINFOR.SInfo_Fan_CPU:
                    xlscell = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.SInfo_Fan_PUMP:
                    xlscell = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.SInfo_Fan_SYS1:
                    xlscell = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.SInfo_Fan_SYS2:
                    xlscell = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.SInfo_Fan_SYS3:
                    xlscell = "SYS fan 3";
                    break;

                case (int)SYSTEMINFOR.SInfo_Temp_CPU:
                    xlscell = "CPU core";
                    break;
                case (int)SYSTEMINFOR.SInfo_Temp_CPUSocket:
                    xlscell = "CPU socket";
                    break;
                case (int)SYSTEMINFOR.SInfo_Temp_System:
                    xlscell = (string)Application.Current.FindResource("m_SYS");
                    break;
                case (int)SYSTEMINFOR.SInfo_Temp_MOS:
                    xlscell = "MOS";
                    break;
            }
            return xlscell;
        }
        /// <summary>
        /// Item identifiers start at 24000000 and each following member is one higher, so Ringratio
        /// is 24000001 and HW_IOA is 24000035. The switch statements compare their int argument
        /// against these values.
        /// </summary>
        public enum MOTHERBOARD_ITEM
        {
            GPURatio = 24000000,
            Ringratio,
            CPURatio,
            BaseClock,
            CPUVcore,
            CPUSA,
            CPUIO,
            PLLOverclockingVol,
            DRAMReserve1Vol,
            DRAMReserve2Vol,
            DRAMRefVolCA,
            DRAMRefVolCB,
            DRAMRefVolB1,
            DRAMRefVolB,
            GPUVcore,
            DRAMVoltage,
            PCHVcore,
            CPUSTPLL,
            CPUIOA,
            CPUIOD,
            CPUVcore_offset,
            PCHVcore_offset,
            CPUSA_offset,
            CPUIO_offset,
            DRAM_offset,
            DRAMReserve_offset,
            FanThreshold,
            CPU_FANLevel,
            PUMP_FANLevel,
            VCCIN,
            HW_DRAM,
            HW_CPUIO,
            HW_CPUVCore,
            HW_PCH,
            HW_CPU_SA,
            HW_IOA
        }
    }
}
