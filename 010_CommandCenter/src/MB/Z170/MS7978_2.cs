/*
 * Controls the voltage rails, ratios and fan options of one mainboard model through lookup tables
 * held in vt. The constructor builds the tables, and getVol, setVol, getVolDefault, IsWarningLevel
 * and getWarningLevel all speak in indexes into them. Each rail has a value table (getVol divides
 * by 100000, so 120000 is returned as 1.2) and, for SMB rails, a parallel ...ToSMBVal list holding
 * the byte for the same index. SystemInfor gives each slot a display label, and an empty label
 * makes buildTable skip that voltage table, getVol skip the hardware read and setVol skip the
 * device write. getVol refreshes the cached m_ fields only when bHWAction is true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CommandCenter.Class;

namespace CommandCenter.MB.Z170
{
    /// <summary>
    /// Declares no fields of its own. Everything it reads or writes goes through vt, the m_ cache
    /// fields, read_INI, CPU, csFanThreshold and csFanCtl.
    /// </summary>
    class MS7978_2 : Mainboard
    {
        /// <summary>
        /// Pairs of device address (_SLV) and register/port number (_PORT) handed together to the
        /// SMB byte read and write calls. Several rails share one address and differ only by port.
        /// 0x20 serves ports 1, 2 and 3 (SA, IO, DDRPLL). 0x26 serves ports 3, 1 and 2 (DRAM,
        /// DDRREF, GTG). 0x28 serves ports 3, 1 and 2. 0x2A serves ports 2, 1 and 3. Because enum
        /// members can share values, equal numbers here are intended pairings and not clashes.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,

            /// <summary>
            /// VOL1_SLV is not used with a port. It goes to getVolReg/setVolReg with rail number 0
            /// for the CPU core slot and rail number 1 for the Vol_PCH slot.
            /// </summary>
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

            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        }
        /// <summary>
        /// Thresholds in the same units as the value tables. Vol1_Upper 136000 matches the Vol1
        /// entry that getVol returns as 1.36. The FSB pair is compared with vt.FSB entries
        /// directly. IsWarningLevel and getWarningLevel read only the upper members for rails, so
        /// the FSB pair is the only one treated as a range.
        /// </summary>
        enum VOLTAGE_THRESHOLD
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

            Vol6_Upper = 141000,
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

            /// <summary>
            /// Offset tables hold i·100 at index i, so 5000 falls at index 50, 10000 at index 100
            /// and 20000 at index 200. Those are the first indexes that IsWarningLevel flags for
            /// the respective offset slots.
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
        }

        /// <summary>
        /// Opens the config file under MOTHERBOARD_VARIABLE.strWindir, whose VOL/CPU key decides
        /// where getVol takes the CPU core value. It then builds the tables for slot values 0 to 27
        /// with one buildTable call each. The calls run concurrently and in no fixed order.
        /// </summary>
        public MS7978_2(): base()
        {
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");

            // The upper bound of Parallel.For is exclusive, so i runs from 0 to 27. Each value is
            // logged by its SYSTEMINFOR name (Enum.ToString prints the bare number for an
            // undefined value) before its table is built. Values that buildTable doesn't handle do
            // nothing.
            Parallel.For(0, 28, (i) => {
                Class_LogMessage.WriteLog(String.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });
        }

        /// <summary>
        /// Returns the setting for slot Vol divided by 100000 and puts its table index in pos1.
        /// With bHWAction false nothing is read: pos1 stays 0 and the value cached by the last
        /// hardware read comes back. With bHWAction true and a non-empty label, the hardware is
        /// read, the cache updated and pos1 set. pos1 is -1 when the reading has no table entry. An
        /// unhandled slot returns 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // Reset first so that any slot not read in this call reports index 0 rather than
            // whatever the caller passed in.
            pos1 = 0;
            float ret = 0f;
            byte iData = 0;
            List<String> data = new List<string>();
            String buf = "";
            Boolean bResultCode = false;

            switch (Vol)
            {
                // The Ring slot returns its table index as the value, so the caller receives
                // pos1/100000 after the final division, not a ratio. A live multiplier of 0 or 83
                // is looked up as -1 in RingRatio. It resolves only if that table holds a -1
                // entry; otherwise pos1 becomes -1.
                case (Int32)SYSTEMINFOR.Ctrl_Ring:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.Ctrl_Ring) != "")
                    {
                        float val = getRingsetMutilper();
                        val = (val == 0 || val == 83) ? -1 : val;
                        pos1 = vt.RingRatio.IndexOf(val);
                    }
                    ret = (float)pos1;
                    break;
                case (Int32)SYSTEMINFOR.Vol_CPU:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.Vol_CPU) != "")
                    {
                        // Until setVol has written the CPU rail and stored "on" under VOL/CPU, the
                        // value comes from the BIOS setting. After that it comes straight from
                        // rail 0 of the register at VOL1_SLV.
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            // bResultCode reports whether the BIOS lookup succeeded. On failure
                            // the register is read instead, so a missing BIOS entry never leaves
                            // m_Vol1 stale.
                            buf = Class_MSIBIOSDataService.GetBIOSC(ref data, "CPU Core Voltage ", "Overclocking", ref bResultCode, "false", "", 1);
                            if (bResultCode)
                            {
                                try
                                {
                                    // A positive BIOS number is scaled by 100 into table units.
                                    // For example, 1200 becomes 120000, which is Vol1 index 121
                                    // (entry 0 is -1, then 60000 rising by 500) and is returned as
                                    // 1.2. A result of zero or less falls back to getVCoreOffset,
                                    // and an exception while converting falls back to the
                                    // register.
                                    int iVal = (int)Class_LogMessage.StringToInt(buf);
                                    m_Vol1 = iVal > 0 ? iVal * 100 : getVCoreOffset();
                                }
                                catch (Exception)
                                {
                                    m_Vol1 = isl95858.getVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0);
                                }
                            }
                            else
                                m_Vol1 = isl95858.getVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0);
                        }
                        else
                            m_Vol1 = isl95858.getVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0);
                        // IndexOf needs an exact match. A value that isn't a Vol1 entry, such as
                        // one off the 500 grid, gives pos1 -1, while m_Vol1 still holds the raw
                        // value that is returned.
                        pos1 = vt.Vol1.IndexOf(m_Vol1);
                    }
                    ret = m_Vol1;
                    break;
                case (int)SYSTEMINFOR.Vol_SA:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.Vol_SA) != "")
                    {
                        // A raw 0 is looked up as 0x80, the byte Vol2ToSMBVal stores for the
                        // 110000 entry (index 50). setVol writes 0 for that same entry, so the two
                        // sides agree.
                        iData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        if (iData == 0) iData = 0x80;
                        pos1 = vt.Vol2ToSMBVal.IndexOf(iData);
                        // The bounds check skips the cache update when the byte isn't in the table
                        // (pos1 -1). m_Vol2 then keeps its previous value and getVol returns that.
                        if ( pos1>=0 && pos1 < vt.Vol2.Count<long>())
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    ret = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.Vol_IO:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.Vol_IO) != "")
                    {
                        // For this rail the mapping runs the other way: a raw 0x80 is looked up as
                        // 0. Vol3ToSMBVal holds 0 (index 35, 95000) and has no 0x80 entry.
                        iData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        if (iData == 0x80) iData = 0;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(iData);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count<long>())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    ret = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.Vol_PLL:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.Vol_PLL) != "")
                    {
                        // Same handling as the IO rail, with Vol4. Byte 0 is index 40 (100000),
                        // and 0x80 is not in the table.
                        iData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (iData == 0x80) iData = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(iData);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count<long>())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    ret = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.Vol_DRAM:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.Vol_DRAM) != "")
                    {
                        // Same handling with Vol5. Byte 0 is index 60 (120000), the first entry of
                        // its upper range.
                        iData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (iData == 0x80) iData = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(iData);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count<long>())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    ret = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.Vol_DDRREF:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.Vol_DDRREF) != "")
                    {
                        // Vol6ToSMBVal stores 0x80 for 120000 (index 60) and has no 0, so a raw 0
                        // is mapped up to 0x80 before the lookup. setVol's stepped write and
                        // buildRefVolTable2 both depend on the index found here.
                        iData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        if (iData == 0) iData = 0x80;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(iData);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count<long>())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    ret = m_Vol6; 
                    break;
                case (int)SYSTEMINFOR.Vol_DRAM_MC1:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.Vol_DRAM_MC1) != "")
                    {
                        // DDRRefToSMBVal holds 0 at index 126 (250000) and no 0x80, so a raw 0x80
                        // is read as 0.
                        iData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (iData == 0x80) iData = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(iData);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count<long>())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    ret = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.Vol_DDRREF_S3:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.Vol_DDRREF_S3) != "")
                    {
                        // DDRRef2ToSMBVal's upper range starts at byte 128 (0x80) with the centre
                        // value, and no entry holds 0, so a raw 0 becomes 0x80. Its index depends
                        // on how buildRefVolTable2 sized the table.
                        iData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (iData == 0) iData = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(iData);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count<long>())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    ret = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.Vol_DDRREF_DDR3:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.Vol_DDRREF_DDR3) != "")
                    {
                        iData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (iData == 0) iData = 0x80;
                        // Reads its own address and port but resolves the byte through
                        // DDRRef2ToSMBVal and DDRRef2, the same tables as Vol_DDRREF_S3, and
                        // caches the result in m_RefVol3.
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(iData);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count<long>())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    ret = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.Vol_DDRREF_IMC:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.Vol_DDRREF_IMC) != "")
                    {
                        iData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (iData == 0x80) iData = 0;
                        // DDRRef4 has the same layout as Vol4. Byte 0 is index 40 (100000), and a
                        // raw 0x80 is read as 0.
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(iData);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count<long>())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    ret = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.Vol_PCH:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.Vol_PCH) != "")
                    {
                        // Rail 1 of the same register device as the CPU core. The value is matched
                        // directly against DDRRef5, which is laid out like Vol1 (-1, then 60000 to
                        // 155000 by 500).
                        m_RefVol5 = isl95858.getVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 1); // Rail 2
                        pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                    }
                    ret = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.Vol_PLL_OC:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.Vol_PLL_OC) != "")
                    {
                        iData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (iData == 0x80) iData = 0;
                        // DDRRef6, DDRRef7 and DDRRef8 all share the Vol4 layout, so in each of
                        // these three cases byte 0 resolves to index 40.
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(iData);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count<long>())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    ret = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.Vol_GTG:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.Vol_GTG) != "")
                    {
                        iData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        if (iData == 0x80) iData = 0;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(iData);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count<long>())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    ret = m_RefVol7;
                    break;
                case (int)SYSTEMINFOR.Vol_DDRPLL:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.Vol_DDRPLL) != "")
                    {
                        iData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        if (iData == 0x80) iData = 0;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(iData);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count<long>())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    ret = m_RefVol8;
                    break;
                case (int)SYSTEMINFOR.Vol_Offset_DRAM:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.Vol_Offset_DRAM) != "")
                    {
                        // getVolOffset's argument for each slot (DRAM 0, ST 1, PCH 2, IMC 3, GT 4,
                        // GTG 5) must stay paired the same way as in setVol. The int cast drops
                        // any fraction before the lookup in a table of multiples of 100 from 0 to
                        // 99000.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    ret = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.Vol_Offset_PCH:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.Vol_Offset_PCH) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    ret = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.Vol_Offset_ST:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.Vol_Offset_ST) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    ret = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.Vol_Offset_IMC:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.Vol_Offset_IMC) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    ret = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.Vol_Offset_GT:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.Vol_Offset_GT) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    ret = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.Vol_Offset_GTG:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.Vol_Offset_GTG) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    ret = m_VolOffset6;
                    break;
                case (int)SYSTEMINFOR.Vol_HWMON:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.Vol_HWMON) != "")
                    {
                        // Monitor slots do no table lookup, so pos1 stays 0. Multiplying by 100
                        // here and dividing by 100000 at the end scales the reading by 1/1000
                        // overall.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    }
                    ret = m_HWVol1 * 100f;
                    break;
                case (int)SYSTEMINFOR.Vol_HWMON2:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.Vol_HWMON2) != "")
                    {
                        // Re-reads while the result is zero or negative, for at most seven reads.
                        // The check i > 5 breaks right after the read made with i = 6. A result
                        // still at or below zero after that is kept and returned.
                        int i = 0;
                        do
                        {
                            // This slot and Vol_HWMON5 double the channel reading before caching
                            // it. The other monitor slots store the reading as read.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2f;
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol2 <= 0);
                    }
                    ret = m_HWVol2 * 100f;
                    break;
                case (int)SYSTEMINFOR.Vol_HWMON3:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.Vol_HWMON3) != "")
                    {
                        int i = 0;
                        do
                        {
                            // Vol_HWMON3, Vol_HWMON6 and Vol_HWMON7 read the same channel number,
                            // each into its own cache field.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol3 <= 0);
                    }
                    ret = m_HWVol3 * 100f;
                    break;
                case (int)SYSTEMINFOR.Vol_HWMON4:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.Vol_HWMON4) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol4 <= 0);
                    }
                    ret = m_HWVol4 * 100f;
                    break;
                case (int)SYSTEMINFOR.Vol_HWMON5:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.Vol_HWMON5) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(128) * 2f;
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol5 <= 0);
                    }
                    ret = m_HWVol5 * 100f;
                    break;
                case (int)SYSTEMINFOR.Vol_HWMON6:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.Vol_HWMON6) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol6 <= 0);
                    }
                    ret = m_HWVol6 * 100f;
                    break;
                case (int)SYSTEMINFOR.Vol_HWMON7:
                    if (bHWAction && SystemInfor((Int32)SYSTEMINFOR.Vol_HWMON7) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol7 <= 0);
                    }
                    ret = m_HWVol7 * 100f;
                    break;
            }
            // Every branch stores ret in table units (monitor readings pre-multiplied by 100), and
            // this single division converts them all to the returned scale.
            return ret / 100000f;
        }
        /// <summary>
        /// Returns the table index of the slot's default setting, as a double, not the setting
        /// itself. The result is -1 when the slot isn't handled or the default value is missing
        /// from its table.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double defaultVal = -1;

            switch (Vol)
            {
                // A default multiplier of 0 or 83 gives index 0 directly instead of a table
                // lookup. This parallels getVol's special handling of the same two values.
                case (Int32)SYSTEMINFOR.Ctrl_Ring:
                    float defaultMutil = 0;
                    defaultMutil = getDefaultRingMutilper();
                    if ((int)defaultMutil == 0 || (int)defaultMutil == 83)
                        defaultVal = 0;
                    else
                        defaultVal = vt.RingRatio.IndexOf((int)defaultMutil);

                    break;
                case (int)SYSTEMINFOR.Ctrl_CPU:
                    Int32 maxTurbo = 0;
                    Int32 minTurbo = 0;
                    // The default CPU ratio is the maximum non-turbo ratio reported by the CPU
                    // service, looked up in vt.Multiplier as a float.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref maxTurbo, ref minTurbo);
                    defaultVal = vt.Multiplier.IndexOf((float)maxTurbo);
                    break;
                case (Int32)SYSTEMINFOR.Ctrl_GPU:
                    // Reads the default from a fixed memory location only while Ctrl_IGD has a
                    // label, which SystemInfor always gives as "1".
                    if (SystemInfor((Int32)SYSTEMINFOR.Ctrl_IGD) != "")
                    {
                        Int32 MixCeiling = 0;
                        MixCeiling = Class_PELRAVELCommService.readMemory(0xFED15998);
                        defaultVal = Convert.ToDouble(vt.GPURatio.IndexOf(MixCeiling));
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_CPU:
                    // vt.Vol1[0] requires the table to be built; an empty list throws here.
                    // buildVolTable1 puts -1 first, so with that table the default is the -1 entry
                    // at index 0. The 120000 lookup applies only to a table whose first entry
                    // isn't negative.
                    long tmpVol1 = 120000;
                    if (vt.Vol1[0] < 0) tmpVol1 = -1;
                    defaultVal = vt.Vol1.IndexOf(tmpVol1);
                    break;
                case (Int32)SYSTEMINFOR.Vol_SA:
                    // Defaults for SMB rails are the entries whose byte matches what getVol
                    // substitutes for a raw 0 or 0x80. These are SA index 50 (110000), IO 35
                    // (95000), PLL 40 (100000), DRAM 60 (120000) and DDRREF 60 (120000).
                    defaultVal = vt.Vol2ToSMBVal.IndexOf(0x80);
                    break;
                case (Int32)SYSTEMINFOR.Vol_IO:
                    defaultVal = vt.Vol3ToSMBVal.IndexOf(0x00);
                    break;
                case (Int32)SYSTEMINFOR.Vol_PLL:
                    defaultVal = vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;
                case (Int32)SYSTEMINFOR.Vol_DRAM:
                    defaultVal = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRREF:
                    defaultVal = vt.Vol6ToSMBVal.IndexOf(0x80);
                    break;
                case (Int32)SYSTEMINFOR.Vol_DRAM_MC1:
                    // DRAM_MC1 defaults to index 126 (250000). S3 and DDR3 default to the index of
                    // byte 128 in DDRRef2, which is 96 when the DDRREF rail sat at 120000 during
                    // the build.
                    defaultVal = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRREF_S3:
                case (Int32)SYSTEMINFOR.Vol_DDRREF_DDR3:
                    defaultVal = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRREF_IMC:
                    defaultVal = vt.DDRRef4ToSMBVal.IndexOf(0x00);
                    break;
                case (Int32)SYSTEMINFOR.Vol_PCH:
                    long tmpVol5 = 100000;
                    // Same rule as the CPU core slot: DDRRef5 starts with -1, so this resolves to
                    // index 0.
                    if (vt.DDRRef5[0] < 0) tmpVol5 = -1;
                    defaultVal = vt.DDRRef5.IndexOf(tmpVol5);
                    break;
                case (Int32)SYSTEMINFOR.Vol_PLL_OC:
                    defaultVal = vt.DDRRef6ToSMBVal.IndexOf(0x00);
                    break;
                case (Int32)SYSTEMINFOR.Vol_GTG:
                    defaultVal = vt.DDRRef7ToSMBVal.IndexOf(0x00);
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRPLL:
                    defaultVal = vt.DDRRef8ToSMBVal.IndexOf(0x00);
                    break;
                case (Int32)SYSTEMINFOR.Vol_Offset_DRAM:
                case (Int32)SYSTEMINFOR.Vol_Offset_PCH:
                case (Int32)SYSTEMINFOR.Vol_Offset_ST:
                case (Int32)SYSTEMINFOR.Vol_Offset_IMC:
                case (Int32)SYSTEMINFOR.Vol_Offset_GT:
                case (Int32)SYSTEMINFOR.Vol_Offset_GTG:
                    // All offset slots use VolOffset2's index of 0. Every offset table is built
                    // identically, so that index is 0 for each.
                    defaultVal = vt.VolOffset2.IndexOf(0);
                    break;
            }

            return defaultVal;
        }

        /// <summary>
        /// True when the table value at pos reaches the slot's upper threshold; FSB instead warns
        /// outside 97 to 103. pos is used unchecked, so it must be valid for the slot's table. For
        /// example, Vol1 index 153 holds 136000, equal to Vol1_Upper, so it and every higher index
        /// warn, while the -1 entry at index 0 never does.
        /// </summary>
        public override Boolean IsWarningLevel(int pos, int Vtype)
        {
            Boolean bisWarning = false;
            switch (Vtype)
            {
                case (Int32)SYSTEMINFOR.Ctrl_FSB:
                    if (vt.FSB[pos] > (float)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (float)VOLTAGE_THRESHOLD.FSB_Lower)
                        bisWarning = true;
                    break;
                case (Int32)SYSTEMINFOR.Vol_CPU:
                    if (vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bisWarning = true;
                    break;
                case (Int32)SYSTEMINFOR.Vol_SA:
                    if (vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bisWarning = true;
                    break;
                case (Int32)SYSTEMINFOR.Vol_IO:
                    if (vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bisWarning = true;
                    break;
                case (Int32)SYSTEMINFOR.Vol_PLL:
                    if (vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bisWarning = true;
                    break;
                case (Int32)SYSTEMINFOR.Vol_DRAM:
                    if (vt.Vol5[pos] >= (long)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bisWarning = true;
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRREF:
                    if (vt.Vol6[pos] >= (long)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bisWarning = true;
                    break;
                case (Int32)SYSTEMINFOR.Vol_DRAM_MC1:
                    if (vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bisWarning = true;
                    break;
                // Both DDR reference slots test DDRRef2, so they share one warning limit (81000).
                // With DDRRef2 built around a 60000 centre, that limit sits at 60000 + 500·42, the
                // entry for byte 170.
                case (Int32)SYSTEMINFOR.Vol_DDRREF_S3:
                case (Int32)SYSTEMINFOR.Vol_DDRREF_DDR3:
                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bisWarning = true;
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRREF_IMC:
                    if (vt.DDRRef4[pos] >= (long)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        bisWarning = true;
                    break;
                case (Int32)SYSTEMINFOR.Vol_PCH:
                    if (vt.DDRRef5[pos] >= (long)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        bisWarning = true;
                    break;
                case (Int32)SYSTEMINFOR.Vol_PLL_OC:
                    if (vt.DDRRef6[pos] >= (long)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        bisWarning = true;
                    break;
                case (Int32)SYSTEMINFOR.Vol_GTG:
                    if (vt.DDRRef7[pos] >= (long)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        bisWarning = true;
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRPLL:
                    if (vt.DDRRef8[pos] >= (long)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        bisWarning = true;
                    break;
                // DRAM and PCH offsets share VolOffset2 and its 5000 limit, warning from index 50.
                // ST warns from index 100 (10000). IMC, GT and GTG share VolOffset4 and warn from
                // index 200 (20000). Because the offset tables are built alike, testing one table
                // in place of another gives the same answer.
                case (Int32)SYSTEMINFOR.Vol_Offset_DRAM:
                case (Int32)SYSTEMINFOR.Vol_Offset_PCH:
                    if (vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        bisWarning = true;
                    break;
                case (Int32)SYSTEMINFOR.Vol_Offset_ST:
                    if (vt.VolOffset3[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        bisWarning = true;
                    break;
                case (Int32)SYSTEMINFOR.Vol_Offset_IMC:
                case (Int32)SYSTEMINFOR.Vol_Offset_GT:
                case (Int32)SYSTEMINFOR.Vol_Offset_GTG:
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bisWarning = true;
                    break;
            }

            return bisWarning;
        }
        /// <summary>
        /// Reports a min and max index for the slot. For FSB these are the indexes of 97 and 103,
        /// or 0 and the last index when absent. For each rail, maxIndex is the index of the entry
        /// that sorts first by GetVoltageDiscount(upper, value), with ties keeping the earliest
        /// entry since OrderBy is stable, and minIndex is 0. First throws on an empty table.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case (Int32)SYSTEMINFOR.Ctrl_FSB:
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ?
                    vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ?
                        vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (Int32)SYSTEMINFOR.Vol_CPU:
                    {
                        long maxDiscount = vt.Vol1.OrderBy<long, int>(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                        int myData = (int)Convert.ToDouble(maxDiscount.ToString());
                        if(vt.Vol1.IndexOf(myData) > -1) maxIndex = vt.Vol1.IndexOf(myData); else maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_SA:
                    {
                        int maxDiscount = (int)vt.Vol2.OrderBy<long, int>(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                        if (vt.Vol2.IndexOf(maxDiscount) > -1) maxIndex = vt.Vol2.IndexOf(maxDiscount); else maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_IO:
                    {
                        int maxDiscount = (int)vt.Vol3.OrderBy<long, int>(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                        if (vt.Vol3.IndexOf(maxDiscount) > -1) maxIndex = vt.Vol3.IndexOf(maxDiscount); else maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_PLL:
                    {
                        int maxDiscount = (int)vt.Vol4.OrderBy<long, int>(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                        if (vt.Vol4.IndexOf(maxDiscount) > -1) maxIndex = vt.Vol4.IndexOf(maxDiscount); else maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_DRAM:
                    {
                        int maxDiscount = (int)vt.Vol5.OrderBy<long, int>(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                        if (vt.Vol5.IndexOf(maxDiscount) > -1) maxIndex = vt.Vol5.IndexOf(maxDiscount); else maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRREF:
                    {
                        int maxDiscount = (int)vt.Vol6.OrderBy<long, int>(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                        if (vt.Vol6.IndexOf(maxDiscount) > -1) maxIndex = vt.Vol6.IndexOf(maxDiscount); else maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_DRAM_MC1:
                    {
                        int maxDiscount = (int)vt.DDRRef.OrderBy<long, int>(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                        if (vt.DDRRef.IndexOf(maxDiscount) > -1) maxIndex = vt.DDRRef.IndexOf(maxDiscount); else maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRREF_S3:
                case (Int32)SYSTEMINFOR.Vol_DDRREF_DDR3:
                    {
                        int maxDiscount = (int)vt.DDRRef2.OrderBy<long, int>(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                        if (vt.DDRRef2.IndexOf(maxDiscount) > -1) maxIndex = vt.DDRRef2.IndexOf(maxDiscount); else maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRREF_IMC:
                    {
                        int maxDiscount = (int)vt.DDRRef4.OrderBy<long, int>(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                        if (vt.DDRRef4.IndexOf(maxDiscount) > -1) maxIndex = vt.DDRRef4.IndexOf(maxDiscount); else maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_PCH:
                    {
                        int maxDiscount = (int)vt.DDRRef5.OrderBy<long, int>(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                        if (vt.DDRRef5.IndexOf(maxDiscount) > -1) maxIndex = vt.DDRRef5.IndexOf(maxDiscount); else maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_PLL_OC:
                    {
                        int maxDiscount = (int)vt.DDRRef6.OrderBy<long, int>(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                        if (vt.DDRRef6.IndexOf(maxDiscount) > -1) maxIndex = vt.DDRRef6.IndexOf(maxDiscount); else maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_GTG:
                    {
                        int maxDiscount = (int)vt.DDRRef7.OrderBy<long, int>(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                        if (vt.DDRRef7.IndexOf(maxDiscount) > -1) maxIndex = vt.DDRRef7.IndexOf(maxDiscount); else maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRPLL:
                    {
                        int maxDiscount = (int)vt.DDRRef8.OrderBy<long, int>(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                        if (vt.DDRRef8.IndexOf(maxDiscount) > -1) maxIndex = vt.DDRRef8.IndexOf(maxDiscount); else maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_Offset_DRAM:
                case (Int32)SYSTEMINFOR.Vol_Offset_PCH:
                    {
                        int maxDiscount = (int)vt.VolOffset1.OrderBy<long,int>(p=> GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset2_Upper, p)).First();
                        // For offsets, an unmatched value falls back to the last index, whereas
                        // the rails fall back to 0. DRAM and PCH search VolOffset1 here but
                        // VolOffset2 in IsWarningLevel; the two hold the same values.
                        if (vt.VolOffset1.IndexOf(maxDiscount) > -1) maxIndex = vt.VolOffset1.IndexOf(maxDiscount); else maxIndex = vt.VolOffset1.Count - 1;
                        minIndex = 0;
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_Offset_ST:
                    {
                        int maxDiscount = (int)vt.VolOffset3.OrderBy<long,int>(p=> GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                        if(vt.VolOffset3.IndexOf(maxDiscount) > -1) maxIndex = vt.VolOffset3.IndexOf(maxDiscount); else maxIndex = vt.VolOffset3.Count - 1;
                        minIndex = 0;
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_Offset_IMC:
                case (Int32)SYSTEMINFOR.Vol_Offset_GT:
                case (Int32)SYSTEMINFOR.Vol_Offset_GTG:
                    {
                        int maxDiscount = (int)vt.VolOffset4.OrderBy<long,int>(p=> GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                        if(vt.VolOffset4.IndexOf(maxDiscount) > -1) maxIndex = vt.VolOffset4.IndexOf(maxDiscount); else maxIndex = vt.VolOffset4.Count - 1;
                        minIndex = 0;
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds Vol1 as -1 followed by 60000 to 155000 in steps of 500, 192 entries in all, so
        /// index k ≥ 1 holds 60000 + 500·(k−1). The do-while stops only when volData equals
        /// VolUpper exactly. VolUpper must therefore be VolBase plus a whole multiple of VolOffset,
        /// or the loop never ends.
        /// </summary>
        private void buildVolTable1()
        {
            long VolBase = 60000;
            long VolOffset = 500;
            long VolUpper = 155000;
            long volData, volIndex = 0;
            vt.Vol1.Add(-1);

            do
            {
                volData = VolBase + VolOffset * volIndex;
                vt.Vol1.Add(volData);
                volIndex++;
            } while (volData != VolUpper);
        }
        /// <summary>
        /// Builds Vol2 and its bytes in two ranges whose values join without a gap. Bytes 50 down
        /// to 1 give 60000 to 109000, and bytes 0x80 to 0xDA give 110000 to 200000. That makes 141
        /// entries, each 1000 above the last.
        /// </summary>
        private void buildVolTable2()
        {
            for (int i = 50; i >= 1; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                // (i − 50)·49000 / −49 equals (50 − i)·1000, so byte 50 gives 60000 and byte 1
                // gives 109000. Math.Abs only strips the sign; the division is exact at every
                // step.
                vt.Vol2.Add((long)0xEA60 + Math.Abs((i - 50) * (0x1A9C8 - 0xEA60) / -(50 - 1)));
            }
            for (int i = 0x80; i <= 0xDA; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                // Byte 0x80 + n maps to 110000 + 1000·n, up to 0xDA (218) at 200000. Bytes 0, 51
                // to 127 and above 218 have no entry, which is why getVol maps a raw 0 to 0x80.
                vt.Vol2.Add((long)0x1ADB0 + Math.Abs((i - 128) * (0x30D40 - 0x1ADB0) / (0xDA - 0x80)));
            }
        }
        /// <summary>
        /// Bytes 0xA3 (163) down to 0x81 give 60000 to 94000 (35 entries). Bytes 0 to 0x69 (105)
        /// then give 95000 + 1000·n up to 200000. The table therefore runs continuously in 1000
        /// steps with 0 at index 35.
        /// </summary>
        private void buildVolTable3()
        {
            for (int i = 0xa3; i >= 0x81; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add((long)0xEA60 + Math.Abs((i - 0xa3) * (0x16F30 - 0xEA60) / -(0xa3 - 0x81)));
            }
            for (int i = 0; i <= 0x69; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add((long)0x17318 + Math.Abs(i * (0x30D40 - 0x17318) / (0x69 - 0)));
            }
        }
        /// <summary>
        /// Bytes 0xA8 (168) down to 0x81 give 60000 to 99000 (40 entries). Bytes 0 to 100 give
        /// 100000 to 200000 (101 entries). Byte 0 sits at index 40. buildRefVolTable4, 6, 7 and 8
        /// build the same layout.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 0xa8; i >= 0x81; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add((long)0xEA60 + Math.Abs((i - 0xa8) * (0x182B8 - 0xEA60) / -(0xa8 - 0x81)));
            }
            for (int i = 0; i <= 0x64; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add((long)0x186A0 + Math.Abs(i * (0x30D40 - 0x186A0) / (0x64 - 0)));
            }
        }
        /// <summary>
        /// Bytes 0xBC (188) down to 0x81 give 60000 to 119000 (60 entries). Bytes 0 to 80 then give
        /// 120000 to 200000, so byte 0 is index 60.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 0xbc; i >= 0x81; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add((long)0xEA60 + Math.Abs((i - 0xbc) * (0x1D0D8 - 0xEA60) / -(0xbc - 0x81)));
            }
            for (int i = 0; i <= 0x50; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add((long)0x1D4C0 + Math.Abs(i * (0x30D40 - 0x1D4C0) / (0x50 - 0)));
            }
        }
        /// <summary>
        /// Bytes 60 down to 1 give 60000 to 119000, and bytes 0x80 to 0xE4 (228) give 120000 to
        /// 220000, 161 entries in all. Byte 0x80 + n maps to 120000 + 1000·n.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 0x3c; i >= 1; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add((long)0xEA60 + Math.Abs((i - 60) * (0x1D0D8 - 0xEA60) / -(60 - 1)));
            }
            for (int i = 0x80; i <= 0xe4; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add((long)0x1D4C0 + Math.Abs((i - 128) * (0x35B60 - 0x1D4C0) / (0xe4 - 0x80)));
            }
        }
        /// <summary>
        /// Each offset table has 991 entries, with byte i and value i·100 (0 to 99000), so index,
        /// byte and value/100 coincide. setVol passes the value, not the byte, to setVolOffset. The
        /// five builders that follow are identical in form.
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
        /// Fills the tables for one slot. Ratio tables are built only while still empty, so a
        /// repeat call adds nothing. BuildFSBTable runs on every call without a count check.
        /// Voltage tables are appended to without clearing, except DDRRef2, which buildRefVolTable2
        /// clears itself. A voltage slot with an empty label leaves its table empty, and getVol,
        /// setVol and the default and warning lookups then have nothing to index.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.Ctrl_GPU:
                    if (vt.GPURatio.Count == 0) this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.Ctrl_Ring:
                    if (vt.RingRatio.Count == 0) this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.Ctrl_CPU:
                    if (vt.Multiplier.Count == 0) this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.Ctrl_FSB:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.Vol_CPU:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_CPU) != "") buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.Vol_SA:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_SA) != "") buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.Vol_IO:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_IO) != "") buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.Vol_PLL:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_PLL) != "") buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.Vol_DRAM:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_DRAM) != "") buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.Vol_DDRREF:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_DDRREF) != "") buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.Vol_DRAM_MC1:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_DRAM_MC1) != "") buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.Vol_DDRREF_S3:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_DDRREF_S3) != "") buildRefVolTable2();
                    break;
                case (int)SYSTEMINFOR.Vol_DDRREF_DDR3:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_DDRREF_DDR3) != "") buildRefVolTable3();
                    break;
                case (int)SYSTEMINFOR.Vol_DDRREF_IMC:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_DDRREF_IMC) != "") buildRefVolTable4();
                    break;
                case (int)SYSTEMINFOR.Vol_PCH:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_PCH) != "") buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.Vol_PLL_OC:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_PLL_OC) != "") buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.Vol_GTG:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_GTG) != "") buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.Vol_DDRPLL:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_DDRPLL) != "") buildRefVolTable8();
                    break;
                case (int)SYSTEMINFOR.Vol_Offset_DRAM:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_Offset_DRAM) != "") buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.Vol_Offset_PCH:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_Offset_PCH) != "") buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.Vol_Offset_ST:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_Offset_ST) != "") buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.Vol_Offset_IMC:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_Offset_IMC) != "") buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.Vol_Offset_GT:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_Offset_GT) != "") buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.Vol_Offset_GTG:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_Offset_GTG) != "") buildVolOffsetTable6();
                    break;
                case (int)SYSTEMINFOR.Vol_Fan_RPM:
                    {
                        // Adds 50 threshold strings, from "100 rpm" to "5000 rpm" in steps of 100,
                        // to csFanThreshold.
                        for (int i = 1; i <= 50; i++)
                        {
                            String tmpStr = (i * 100) + " rpm";
                            csFanThreshold.Add(tmpStr);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.Vol_CPUFAN:
                case (int)SYSTEMINFOR.Vol_CPUFAN_Ctrl:
                    {
                        // Appends the four percentages 100, 75, 50 and 25 in that order. Each of
                        // the two slot values handled by this case appends its own four when it
                        // reaches buildTable.
                        csFanCtl.Add("100");
                        csFanCtl.Add("75");
                        csFanCtl.Add("50");
                        csFanCtl.Add("25");
                    }
                    break;
                // These slots have no table to build.
                case (int)SYSTEMINFOR.Ctrl_IGD:
                case (int)SYSTEMINFOR.Ctrl_IMC:
                case (int)SYSTEMINFOR.Vol_PATT:
                    break;
            }
        }

        /// <summary>
        /// Bytes 0xFE (254) down to 0x81 map to 124000 + (254 − byte)·1000, giving 124000 to 249000
        /// over 126 entries.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 0xFE; i >= 0x81; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add((long)0x1E460 + Math.Abs((i - 254) * (0x3CCA8 - 0x1E460) / -(254 - 129)));
            }
            for (int i = 0; i <= 0x7f; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                // Bytes n from 0 to 127 map to 250000 + n·126000/127 with integer division. The
                // steps are therefore about 992 rather than 1000: n = 1 gives 250992 and n = 127
                // gives 376000. Byte 0 is index 126.
                vt.DDRRef.Add((long)0x3D090 + Math.Abs(i * (0x5C0A8 - 0x3D090) / (127 - 0)));
            }
        }

        /// <summary>
        /// Sizes DDRRef2 around the live DDRREF reading. RefVol2 is half the current Vol6 value, or
        /// 60000 when the reading isn't in Vol6. The build needs Vol6 filled and reads the
        /// hardware. Because it clears both lists first, a second call replaces the table rather
        /// than extending it.
        /// </summary>
        private void buildRefVolTable2()
        {
            int CASType = 0;
            getVol((int)SYSTEMINFOR.Vol_DDRREF, ref CASType, true);
            // Integer halving: a Vol6 entry of 121000 gives a centre of 60500, and 120000 gives
            // 60000.
            long RefVol2 = CASType >= 0 ? vt.Vol6[CASType] / 2 : 60000;
            long RefVol2_Lower = 0x01;
            long RefVol2_Upper = RefVol2 - 500;
            long RefVol2_Default = 128;
            long RefVol2_Default_Val = RefVol2;

            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // i is the number of 500 steps from 12000 up to RefVol2 − 500, plus one. With RefVol2
            // 60000 the upper limit is 59500 and i is 96. Byte j from 96 down to 1 then maps to
            // 12000 + (96 − j)·500, so byte 96 gives 12000 and byte 1 gives 59500.
            int i = (int)((RefVol2_Upper - 0x2EE0) / 500) + 1;
            for (int j = i; j >= RefVol2_Lower; j--)
            {
                // Bytes above 127 are clamped to 127. This happens once i exceeds 127, that is
                // when RefVol2 is 76000 or more. The clamped entries all carry byte 127, and
                // getVol's IndexOf finds only the first of them.
                vt.DDRRef2ToSMBVal.Add(j > 127 ? 127 : j);
                vt.DDRRef2.Add((long)0x2EE0 + Math.Abs((j - i) * (RefVol2_Upper - 0x2EE0) / (RefVol2_Lower - i)));
            }

            // The upper range starts at byte 128 with RefVol2 itself and rises in 500 steps to
            // 123500. With RefVol2 60000, j1 is (123500 − 60000)/500 + 128 = 255 and byte j maps
            // to 60000 + (j − 128)·500.
            int j1 = (int)((0x1E26C - RefVol2_Default_Val) / 500) + (int)RefVol2_Default;
            for (int j = (int)RefVol2_Default; j <= j1; j++)
            {
                // Byte 255 is clamped to 254, so with a 60000 centre the last two entries (123000
                // and 123500) both carry 254.
                vt.DDRRef2ToSMBVal.Add(j > 254 ? 254 : j);
                vt.DDRRef2.Add(RefVol2_Default_Val + Math.Abs((j - RefVol2_Default) * (0x1E26C - RefVol2_Default_Val) / (j1 - RefVol2_Default)));
            }
        }
        /// <summary>
        /// Builds a fixed table. Bytes 96 down to 1 give 12000 to 59500, and bytes 128 to 255 give
        /// 60000 to 123500, both in 500 steps. This is the layout buildRefVolTable2 produces for a
        /// 60000 centre, except that byte 255 is kept unclamped.
        /// </summary>
        private void buildRefVolTable3()
        {
            for (int i = 96; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add((long)0x2EE0 + Math.Abs((i - 96) * (0xE86C - 0x2EE0) / -(96 - 1)));
            }
            for (int i = 128; i <= 0xff; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add((long)0xEA60 + Math.Abs((i - 128) * (0x1E26C - 0xEA60) / (255 - 128)));
            }
        }
        /// <summary>
        /// Same ranges and bytes as Vol4: 60000 to 99000 for bytes 0xA8 down to 0x81, then 100000
        /// to 200000 for bytes 0 to 100.
        /// </summary>
        private void buildRefVolTable4()
        {
            for (int i = 0xa8; i >= 0x81; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add((long)0xEA60 + Math.Abs((i - 0xa8) * (0x182B8 - 0xEA60) / -(0xa8 - 0x81)));
            }
            for (int i = 0; i <= 0x64; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add((long)0x186A0 + Math.Abs(i * (0x30D40 - 0x186A0) / (100 - 0)));
            }
        }
        /// <summary>
        /// Same layout as Vol1: -1, then 60000 to 155000 in steps of 500. It carries the same
        /// exact-match stop rule on VolUpper.
        /// </summary>
        private void buildRefVolTable5()
        {
            long VolBase = 60000;
            long VolOffset = 500;
            long VolUpper = 155000;
            long volData, volIndex = 0;
            vt.DDRRef5.Add(-1);

            do
            {
                volData = VolBase + VolOffset * volIndex;
                vt.DDRRef5.Add(volData);
                volIndex++;
            } while (volData != VolUpper);
        }
        /// <summary>
        /// Same layout as Vol4 and DDRRef4, with byte 0 at index 40.
        /// </summary>
        private void buildRefVolTable6()
        {
            for (int i = 0xa8; i >= 0x81; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add((long)0xEA60 + Math.Abs((i - 0xa8) * (0x182B8 - 0xEA60) / -(0xa8 - 0x81)));
            }
            for (int i = 0; i <= 0x64; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add((long)0x186A0 + Math.Abs(i * (0x30D40 - 0x186A0) / (100 - 0)));
            }
        }
        /// <summary>
        /// Same layout as Vol4, with byte 0 at index 40.
        /// </summary>
        private void buildRefVolTable7()
        {
            for (int i = 0xa8; i >= 0x81; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add((long)0xEA60 + Math.Abs((i - 0xa8) * (0x182B8 - 0xEA60) / -(0xa8 - 0x81)));
            }
            for (int i = 0; i <= 0x64; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add((long)0x186A0 + Math.Abs(i * (0x30D40 - 0x186A0) / (100 - 0)));
            }
        }
        /// <summary>
        /// Same layout as Vol4, with byte 0 at index 40.
        /// </summary>
        private void buildRefVolTable8()
        {
            for (int i = 0xa8; i >= 0x81; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add((long)0xEA60 + Math.Abs((i - 0xa8) * (0x182B8 - 0xEA60) / -(0xa8 - 0x81)));
            }
            for (int i = 0; i <= 0x64; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add((long)0x186A0 + Math.Abs(i * (0x30D40 - 0x186A0) / (100 - 0)));
            }
        }

        /// <summary>
        /// Applies table index pos to the slot's hardware. pos isn't range-checked, so it must be
        /// valid for the slot's table. SMB writes send the ...ToSMBVal byte at pos, with 0x80 sent
        /// as 0 in every case, which mirrors getVol reading a raw 0 as 0x80. Slots with an empty
        /// label send nothing to their device.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (Int32)SYSTEMINFOR.Ctrl_Ring:
                    // RingRatio holds ratio values, so the value at pos is passed on rather than
                    // the index.
                    if (SystemInfor((Int32)SYSTEMINFOR.Ctrl_Ring) != "") setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)SYSTEMINFOR.Vol_CPU:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_CPU) != "")
                    {
                        // The cast to int passes the table value to rail 0. For the -1 entry at
                        // index 0, -1 itself is passed.
                        isl95858.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)vt.Vol1[pos], 0);
                        // Setting the flag to "on" after the write makes later getVol calls read
                        // the register instead of the BIOS setting.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case (int)SYSTEMINFOR.Vol_SA:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_SA) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 0x80 ? 0 : vt.Vol2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Vol_IO:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_IO) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 0x80 ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Vol_PLL:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_PLL) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 0x80 ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Vol_DRAM:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_DRAM) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 0x80 ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Vol_DDRREF:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_DDRREF) != "")
                    {
                        int CASType = 0;
                        // Moves from the current index to pos in steps of at most 5 entries (5000,
                        // or 0.05), with one write per step. Going from index 10 to 22 writes 15,
                        // 20 and then 22. If the current reading isn't in the table, CASType is -1
                        // and pos is written directly.
                        getVol((int)SYSTEMINFOR.Vol_DDRREF, ref CASType, true);
                        if (CASType < 0) CASType = pos;
                        // When the rail is already at pos, the first pass sets CASType to pos,
                        // writes once and stops, so the target byte is still written a single
                        // time.
                        if (pos >= CASType)
                        {
                            while (true)
                            {
                                CASType = (pos > CASType + 5) ? CASType + 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[CASType] == 0x80 ? 0 : vt.Vol6ToSMBVal[CASType]);
                                if (pos == CASType)
                                    break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                // Downward moves mirror the upward ones. Going from index 22 to 10
                                // writes 17, then 12, then 10.
                                CASType = (pos < CASType - 5) ? CASType - 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[CASType] == 0x80 ? 0 : vt.Vol6ToSMBVal[CASType]);
                                if (pos == CASType)
                                    break;
                            }
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.Vol_DRAM_MC1:
                    // The GPIO output call runs before the label check, so it happens even when
                    // the slot's label is empty and no SMB write follows. The S3 and DDR3 cases do
                    // the same.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_DRAM_MC1) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 0x80 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Vol_DDRREF_S3:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_DDRREF_S3) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Vol_DDRREF_DDR3:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    // Writes through DDRRef2ToSMBVal, the same byte table getVol uses for this
                    // slot and for Vol_DDRREF_S3.
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_DDRREF_DDR3) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Vol_DDRREF_IMC:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_DDRREF_IMC) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Vol_PCH:
                    // Rail 1 receives the DDRRef5 value itself, not a byte, in the same way the
                    // CPU core slot uses rail 0.
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_PCH) != "") isl95858.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)vt.DDRRef5[pos], 1);
                    break;
                case (int)SYSTEMINFOR.Vol_PLL_OC:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_PLL_OC) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Vol_GTG:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_GTG) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Vol_DDRPLL:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_DDRPLL) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Vol_Offset_DRAM:
                    // Offset numbers passed to setVolOffset (DRAM 0, PCH 2, ST 1, IMC 3, GT 4, GTG
                    // 5) match the ones getVol passes to getVolOffset. Each value is a multiple of
                    // 100 from 0 to 99000.
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_Offset_DRAM) != "") setVolOffset(0, (int)vt.VolOffset1[pos]); break;
                case (int)SYSTEMINFOR.Vol_Offset_PCH:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_Offset_PCH) != "") setVolOffset(2, (int)vt.VolOffset2[pos]); break;
                case (int)SYSTEMINFOR.Vol_Offset_ST:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_Offset_ST) != "") setVolOffset(1, (int)vt.VolOffset3[pos]); break;
                case (int)SYSTEMINFOR.Vol_Offset_IMC:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_Offset_IMC) != "") setVolOffset(3, (int)vt.VolOffset4[pos]); break;
                case (int)SYSTEMINFOR.Vol_Offset_GT:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_Offset_GT) != "") setVolOffset(4, (int)vt.VolOffset5[pos]); break;
                case (int)SYSTEMINFOR.Vol_Offset_GTG:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_Offset_GTG) != "") setVolOffset(5, (int)vt.VolOffset6[pos]); break;
            }
        }

        /// <summary>
        /// Returns the display text for slot info, or "" for any slot not listed or left blank.
        /// Throughout this class "" means the slot is absent and any text means it is present.
        /// Giving a label to a slot therefore turns on its table build, hardware read and write.
        /// </summary>
        public override String SystemInfor(int info, int index = 0)
        {
            String ret = "";
            byte bit;
            switch (info)
            {
                case (int)SYSTEMINFOR.son_CPU_Vendor:
                    ret = "Intel"; break;
                case (int)SYSTEMINFOR.son_CPU:
                    // The CPU and GPU name slots both return sMB, the board string.
                    ret = sMB;
                    break;
                case (int)SYSTEMINFOR.son_GPU_Vendor:
                    ret = "Intel"; break;
                case (int)SYSTEMINFOR.son_GPU:
                    ret = sMB;
                    break;
                case (int)SYSTEMINFOR.son_SIO_Vendor:
                    ret = "Nuvoton"; break;
                case (int)SYSTEMINFOR.son_SIO:
                    ret = "NCT6793D";
                    break;

                case (int)SYSTEMINFOR.Ctrl_Ring:
                    // Ring is offered only while CPU.LockMailBox() returns false and the last
                    // vt.Multiplier entry is exactly 83.0. It reads the CPU ratio table, so an
                    // empty Multiplier list would throw here, and getVol's Ring branch calls this
                    // first.
                    ret = (this.CPU.LockMailBox()) ? "" : (vt.Multiplier[vt.Multiplier.Count - 1].Equals(83.0f)) ? "Ring Ratio" : "";
                    break;
                case (int)SYSTEMINFOR.Ctrl_CPU:
                    ret = (this.CPU.LockMailBox()) ? "" : "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.Ctrl_IGD:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.Ctrl_IMC:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.Ctrl_FSB:
                    // Slots tested with sMB.Contains("Z1") are offered only when the board string
                    // contains "Z1". These are FSB, CPU core voltage, Vol_PCH and signed
                    // voltage/frequency.
                    ret = sMB.Contains("Z1")?"Base Clock (MHz)":"";
                    break;
                case (int)SYSTEMINFOR.Ctrl_GT:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.Ctrl_GTG:
                    ret = "1";
                    break;

                case (int)SYSTEMINFOR.Vol_CPU:
                    ret = sMB.Contains("Z1") ? "CPU Core voltage" : "";
                    break;
                case (int)SYSTEMINFOR.Vol_SA:
                    ret = "SA voltage";
                    break;
                case (int)SYSTEMINFOR.Vol_IO:
                    ret = "IO voltage";
                    break;
                case (int)SYSTEMINFOR.Vol_PLL:
                    // Cases with no assignment keep ret as "", which disables the slot. That
                    // covers Vol_PLL here and, below, DRAM_MC1, the S3, DDR3 and IMC references,
                    // PLL_OC, all six offsets and monitors 5 to 7.
                    break;
                case (int)SYSTEMINFOR.Vol_DRAM:
                    // Labels belong to slot values and need not echo the identifier. Vol_DRAM
                    // shows "PLL OC voltage", Vol_DDRREF (the stepped rail) shows "DRAM voltage",
                    // Vol_PCH shows "GT voltage" and Vol_GTG shows "PCH voltage".
                    ret = "PLL OC voltage";
                    break;
                case (int)SYSTEMINFOR.Vol_DDRREF:
                    ret = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.Vol_PATT:
                    ret = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.Vol_DRAM_MC1:
                    break;
                case (int)SYSTEMINFOR.Vol_DDRREF_S3:
                    break;
                case (int)SYSTEMINFOR.Vol_DDRREF_DDR3:
                    break;
                case (int)SYSTEMINFOR.Vol_DDRREF_IMC:
                    break;
                case (int)SYSTEMINFOR.Vol_PCH:
                    ret = sMB.Contains("Z1")? "GT voltage":"";
                    break;
                case (int)SYSTEMINFOR.Vol_PLL_OC:
                    break;
                case (int)SYSTEMINFOR.Vol_GTG:
                    ret = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.Vol_DDRPLL:
                    ret = "ST PLL Voltage";
                    break;
                case (int)SYSTEMINFOR.Vol_Offset_DRAM:
                    break;
                case (int)SYSTEMINFOR.Vol_Offset_PCH:
                    break;
                case (int)SYSTEMINFOR.Vol_Offset_ST:
                    break;
                case (int)SYSTEMINFOR.Vol_Offset_IMC:
                    break;
                case (int)SYSTEMINFOR.Vol_Offset_GT:
                    break;
                case (int)SYSTEMINFOR.Vol_Offset_GTG:
                    break;
                case (int)SYSTEMINFOR.Vol_HWMON:
                    ret = "GT voltage";
                    break;
                case (int)SYSTEMINFOR.Vol_HWMON2:
                    ret = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.Vol_HWMON3:
                    ret = "CPU IO voltage";
                    break;
                case (int)SYSTEMINFOR.Vol_HWMON4:
                    ret = "CPU SA voltage";
                    break;
                case (int)SYSTEMINFOR.Vol_HWMON5:
                    break;
                case (int)SYSTEMINFOR.Vol_HWMON6:
                    break;
                case (int)SYSTEMINFOR.Vol_HWMON7:
                    break;
                case (int)SYSTEMINFOR.Vol_Fan_RPM:
                    break;
                case (int)SYSTEMINFOR.Vol_CPUFAN:
                    ret = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.Vol_CPUFAN_Ctrl:
                    ret = "CPU fan 2";
                    break;
                case (int)SYSTEMINFOR.Vol_SYSFAN1:
                    ret = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.Vol_SYSFAN2:
                    ret = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.Vol_SYSFAN3:
                    ret = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.Vol_SYSFAN_Ctrl:
                    break;

                case (int)SYSTEMINFOR.Vol_VolotageFrequencyUnsigned:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.Vol_VolotageFrequencySigned:
                    ret = sMB.Contains("Z1") ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.Vol_OCMaxMinThresholds:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.Vol_Monitor_Core:
                    ret = "CPU";
                    break;
                case (int)SYSTEMINFOR.Vol_Monitor_System:
                    ret = "System";
                    break;
                case (int)SYSTEMINFOR.Vol_Monitor_Uncore:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.Vol_Monitor_PCH:
                    ret = "Killer";
                    break;
                case (int)SYSTEMINFOR.Vol_Monitor_ARM:
                    ret = "Realtek";
                    break;

                case (int)SYSTEMINFOR.Vol_NewBios_Card:
                    // Only bit 7 of the fetched value decides this flag. Shifting right by 7
                    // leaves 1 exactly when that bit is set, so 0x80 gives "1" and 0x7F gives "".
                    bit = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    ret = (bit >> 7) == 1 ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.Vol_Tweaker_MB:
                    bit = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masking with 0x40 and shifting by 6 isolates bit 6. Thus 0x40 or 0xC0 gives
                    // "1", and 0x80 gives "".
                    bit &= 0x40;
                    ret = (bit >> 6) == 1 ? "1" : "";
                    break;
            }

            return ret;
        }
    }
}
