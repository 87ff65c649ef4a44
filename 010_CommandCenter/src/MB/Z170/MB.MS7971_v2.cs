/*
 * Adapts the Mainboard base class to one board. It builds lookup tables that pair table positions
 * with integer voltage values and, for SMBus items, with the codes written to hardware. It also
 * builds ratio and fan option lists. SystemInfor gives each item a label, and an empty label turns
 * the item off, so buildTable, getVol and setVol all skip it. getVol reads the current setting
 * from an SMBus byte, a register helper, a BIOS item or a hardware-monitor register, reports its
 * table index through pos1 and returns the value divided by 100000; setVol goes from an index back
 * to a write. The vt tables and the cached m_ fields are shared by every method, so the
 * constructor must fill the tables before any index is read or written.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using CommandCenter.Class;
using System.Windows;
using VersionApp;

namespace CommandCenter.MB.Z170
{
    /// <summary>
    /// Voltage values here are integers on a scale that getVol divides by 100000, so a table entry
    /// of 120000 comes back as 1.2. SMBus items keep two lists filled in lockstep, a value list
    /// such as vt.Vol2 and a code list such as vt.Vol2ToSMBVal, so one index selects both the value
    /// and the code for it.
    /// </summary>
    class MS7971_2 : Mainboard
    {
        /// <summary>
        /// read_INI and bSupportISL are set before any table is built, because getVol and setVol
        /// rely on both. The INI file holds the per-item "on" flags that setVol writes after a
        /// software voltage change.
        /// </summary>
        public MS7971_2()
        {
            // check support ISL
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + ("PELRAVEL\\Command Center\\MSICTL.cfg"));
            // bSupportISL is decided once here, by probing the VOL1 slave and port. It later
            // chooses, for Vcore and VSA_IN, between the register helper and the BIOS-plus-INI
            // path.
            bSupportISL = isl95858.CheckSupport((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL1_PORT);

            // Parallel.For treats the end bound as exclusive. The loop therefore visits the
            // SYSTEMINFOR values numerically from GpuRatio up to the value just below ICC_LLC.
            // Which items fall in that span depends on the enum's numbering.
            const int start = (int)SYSTEMINFOR.GpuRatio, end = (int)SYSTEMINFOR.ICC_LLC;
            // Iterations run concurrently and in no fixed order, so buildTable for one item cannot
            // assume that another item's table is already filled.
            Parallel.For(start, end, i =>
            {
                // The enum name of each item is written to the log before its table is built, so
                // the log shows which items the loop reached.
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });
        }

        /// <summary>
        /// Get current index position
        /// </summary>
        /// <param name="Vol"></param>
        /// <param name="pos1"></param>
        /// <returns></returns>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // With bHWAction false no branch touches hardware: pos1 stays 0 and the cached m_
            // field from the last hardware read is returned, scaled down by 100000. With bHWAction
            // true and the item enabled, pos1 becomes the table index of the reading. For SMBus
            // items it becomes -1 when the code is not in the table, and the cached value is then
            // left unchanged.
            float ret = 0;
            byte val = 0;
            List<string> contents = new List<string>();
            string str_tmp = "";
            bool result = false;
            // pos1 is cleared first, so a skipped or unlisted item reports index 0 and never the
            // caller's earlier value.
            pos1 = 0;

            #region ##VOLTAGE
            switch ((SYSTEMINFOR)Vol)
            {
                case SYSTEMINFOR.RingRatio:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RingRatio) != "")
                    {
                        // getRingsetMutilper(true) supplies the live multiplier. A reading of 0 or
                        // 83 is turned into -1 before the lookup, so it matches a -1 entry if
                        // vt.RingRatio holds one; otherwise pos1 becomes -1.
                        float ringMutilper = getRingsetMutilper(true);
                        ringMutilper = ((ringMutilper == 0 || ringMutilper == 83) ? -1 : ringMutilper);
                        pos1 = vt.RingRatio.IndexOf(ringMutilper);
                    }
                    
                    // For this item ret is the index itself, not a table value, so the result is
                    // the index divided by 100000; index 5 gives 0.00005.
                    ret = pos1;
                    break;
                case SYSTEMINFOR.Vcore:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vcore) != "")
                    {
                        // isl95858
                        if (bSupportISL)
                        {
                            // On the register-helper path the raw register value is stored in
                            // m_Vol1 as is, and pos1 is its exact position in vt.Vol1, or -1.
                            // Unlike the other path, no snapping to a table entry happens here.
                            m_Vol1 = isl95858.getVolReg((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                            
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                        }
                        else
                        {
                            // setVol writes the flag VOL/CPU = "on" after a software Vcore change.
                            // Once that flag is present, the BIOS item is skipped and
                            // getVCoreOffset supplies the value.
                            if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                            {
                                // GetBIOSC looks up the BIOS item by its label and section and
                                // sets result to say whether it found one. The trailing space in
                                // the label is part of the text being matched.
                                str_tmp = Class_MSIBIOSDataService.GetBIOSC(ref contents, "CPU Core Voltage ", "Overclocking", ref result, "false", "", 1);
                                if (result)
                                {
                                    try
                                    {
                                        // A positive parsed value is multiplied by 100 to reach
                                        // the table scale, so 1200 becomes 120000. A zero or
                                        // negative value, a parse exception or a missing item each
                                        // fall back to getVCoreOffset.
                                        int voltage = (int)Class_LogMessage.StringToInt(str_tmp);
                                        m_Vol1 = voltage > 0 ? voltage * 100 : getVCoreOffset();
                                    }
                                    catch (Exception ex)
                                    {
                                        m_Vol1 = getVCoreOffset();
                                    }
                                }
                                else
                                    m_Vol1 = getVCoreOffset();
                            }
                            else
                                m_Vol1 = getVCoreOffset();

                            // find closure value
                            pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                            // Whatever the source, the value is snapped to the vt.Vol1 entry that
                            // GetVoltageDiscount ranks first. OrderBy is stable, so ties keep
                            // table order. m_Vol1 is replaced by that entry, so later cached reads
                            // return a value that exists in the table. First throws if vt.Vol1 is
                            // empty.
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];
                        }
                    }
                    // When no hardware read happened, this is the cached m_Vol1 from the last one;
                    // a cached 120000 returns 1.2.
                    ret = m_Vol1;
                    break;
                case SYSTEMINFOR.SAVol:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SAVol) != "")
                    {
                        // Reads the SA code byte from the VOL2 slave and port and converts it to a
                        // byte before any remapping.
                        val = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        // The SA table has no code 0; its midpoint entry has code 128, so a
                        // reading of 0 is looked up as 128. Trace: 0 → 128 → index 45 →
                        // vt.Vol2[45] = 105000 → returns 1.05.
                        if (val == 0)
                            val = 128;
                        pos1 = vt.Vol2ToSMBVal.IndexOf(val);
                        // If the code is missing from vt.Vol2ToSMBVal, pos1 stays -1, nothing is
                        // indexed, and m_Vol2 keeps its previous value.
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    ret = m_Vol2;
                    break;
                case SYSTEMINFOR.IOVol:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.IOVol) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        // The IO table runs codes 163 down to 129 and then 0 to 105, with no 128,
                        // so readings of 128 and 0 both resolve to the code-0 entry: index 35,
                        // value 95000, returned as 0.95.
                        if (val == 128)
                            val = 0;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }

                    ret = m_Vol3;
                    break;
                case SYSTEMINFOR.VCCST:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCCST) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        // Same 128-to-0 remap as IOVol. Code 0 sits at index 40 of
                        // vt.Vol4ToSMBVal, value 100000, after the 40 entries for codes 168 down
                        // to 129.
                        if (val == 128)
                            val = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }

                    ret = m_Vol4;
                    break;
                case SYSTEMINFOR.VCCPLL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCCPLL) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        // Code 0 is index 60 in vt.Vol5ToSMBVal, value 120000, because codes 188
                        // down to 129 fill indices 0 to 59 with 60000 to 119000.
                        if (val == 128)
                            val = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    ret = m_Vol5;
                    break;
                case SYSTEMINFOR.DRAMVol:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAMVol) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        // As with SAVol, a reading of 0 becomes 128, the first code of the upper
                        // run: index 60, value 120000, returned as 1.2.
                        if (val == 0)
                            val = 128;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    ret = m_Vol6;
                    break;
                case SYSTEMINFOR.DDRVref:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRVref) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        // Code 0 is index 126 of vt.DDRRefToSMBVal, value 250000. The 126 codes
                        // from 254 down to 129 come first and cover 124000 to 249000.
                        if (val == 128)
                            val = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    ret = m_RefVol1;
                    break;
                case SYSTEMINFOR.CHA1_Ref:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CHA1_Ref) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        // vt.DDRRef2 is derived from the DRAM voltage read when buildRefVolTable2
                        // ran, so the value a code maps to depends on that reading. A reading of 0
                        // is looked up as 128.
                        if (val == 0)
                            val = 128;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    ret = m_RefVol2;
                    break;
                case SYSTEMINFOR.CHA2_Ref:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CHA2_Ref) != "")
                    {
                        // Reads the REFVOL3 slave and port, looks the code up in the same DDRRef2
                        // tables as CHA1_Ref and stores the result in m_RefVol3.
                        val = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (val == 0)
                            val = 128;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    ret = m_RefVol3;
                    break;
                case SYSTEMINFOR.VIOG:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VIOG) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        // Same layout as VCCST: code 0 → index 40 → 100000; code 168 → index 0 →
                        // 60000.
                        if (val == 128)
                            val = 0;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    ret = m_RefVol4;
                    break;
                case SYSTEMINFOR.VSA_IN:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VSA_IN) != "")
                    {
                        // Mirrors the Vcore branch using the REFVOL5 slave and port and
                        // vt.DDRRef5. The non-helper path uses INI key VOL/GPU, BIOS label "CPU GT
                        // Voltage " and getGTOffset as its fallback.
                        if (bSupportISL)
                        {
                            m_RefVol5 = isl95858.getVolReg((byte)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT);
                            pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                        }
                        else
                        {
                            if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                            {
                                str_tmp = Class_MSIBIOSDataService.GetBIOSC(ref contents, "CPU GT Voltage ", "Overclocking", ref result, "false", "", 1);
                                if (result)
                                {
                                    try
                                    {
                                        int voltage = (int)Class_LogMessage.StringToInt(str_tmp);
                                        m_RefVol5 = voltage > 0 ? voltage * 100 : getGTOffset();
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

                            // find closure value
                            pos1 = vt.DDRRef5.IndexOf((int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                            // As for Vcore, m_RefVol5 is snapped to the DDRRef5 entry that
                            // GetVoltageDiscount ranks first, so the cached value stays on the
                            // 500-step grid.
                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }
                    ret = m_RefVol5;
                    break;
                case SYSTEMINFOR.VTT:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VTT) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        // vt.DDRRef6 shares its codes and values with VCCST: codes 168 to 129 give
                        // 60000 to 99000, and codes 0 to 100 give 100000 to 200000.
                        if (val == 128)
                            val = 0;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    ret = m_RefVol6;
                    break;
                case SYSTEMINFOR.PCH:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PCH) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        // Same 168-to-129 and 0-to-100 layout in vt.DDRRef7; a read of 128 is
                        // treated as code 0, index 40.
                        if (val == 128)
                            val = 0;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    ret = m_RefVol7;
                    break;
                case SYSTEMINFOR.VccSTPLL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VccSTPLL) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        // Same layout again in vt.DDRRef8, with the 128-to-0 remap applied before
                        // the lookup.
                        if (val == 128)
                            val = 0;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    ret = m_RefVol8;
                    break;
                #endregion

                #region ### OFFSET VOLTAGE
                case SYSTEMINFOR.Vcore_Offset:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vcore_Offset) != "")
                    {
                        // getVolOffset takes the OFFSET_VOLTAGE member as an int. Its result is
                        // cast to int for an exact match in vt.VolOffset1, which runs 0 to 99000
                        // in steps of 100, so 2500 is index 25 and any value off that grid gives
                        // -1.
                        m_VolOffset1 = getVolOffset((int)OFFSET_VOLTAGE.Vcore);
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    ret = m_VolOffset1;
                    break;
                case SYSTEMINFOR.SA_Offset:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SA_Offset) != "")
                    {
                        // Same exact-match lookup against vt.VolOffset2; m_VolOffset2 keeps the
                        // raw result even when pos1 is -1.
                        m_VolOffset2 = getVolOffset((int)OFFSET_VOLTAGE.SA);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    ret = m_VolOffset2;
                    break;
                case SYSTEMINFOR.DRAM_Offset:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_Offset) != "")
                    {
                        // DRAM offset lookup in vt.VolOffset3, same 100-step grid.
                        m_VolOffset3 = getVolOffset((int)OFFSET_VOLTAGE.DRAM);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    ret = m_VolOffset3;
                    break;
                case SYSTEMINFOR.VCCST_Offset:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCCST_Offset) != "")
                    {
                        // VCCST offset lookup in vt.VolOffset4.
                        m_VolOffset4 = getVolOffset((int)OFFSET_VOLTAGE.VCCST);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    ret = m_VolOffset4;
                    break;
                case SYSTEMINFOR.VIO_Offset:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VIO_Offset) != "")
                    {
                        // VIO offset lookup in vt.VolOffset5.
                        m_VolOffset5 = getVolOffset((int)OFFSET_VOLTAGE.VIO);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    ret = m_VolOffset5;
                    break;
                case SYSTEMINFOR.ICC_LLC:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.ICC_LLC) != "")
                    {
                        // ICC_LLC lookup in vt.VolOffset6, again by exact integer match.
                        m_VolOffset6 = getVolOffset((int)OFFSET_VOLTAGE.ICCLLC);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    ret = m_VolOffset6;
                    break;
                #endregion

                #region ##HW_MONITOR
                case SYSTEMINFOR.Hw_VIN1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Hw_VIN1) != "")
                    {
                        // Hw_VIN1 is read once with no retry. The result is m_HWVol1 * 100 /
                        // 100000, a net division by 1000, so a reading of 1200 returns 1.2.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)NUVOTON_SIO_HW_MONITOR_REGISTER.volIN0);
                    }
                    ret = m_HWVol1 * 100;
                    break;
                case SYSTEMINFOR.Hw_VIN2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Hw_VIN2) != "")
                    {
                        // Retries while the reading is zero or negative. Reads happen with count1
                        // at 0 through 6, so there are at most seven, and the last reading is kept
                        // even if it is still not positive.
                        int count1 = 0;
                        do
                        {
                            // The doubled value is both tested by the loop and stored, so a raw
                            // 600 becomes 1200 and is returned as 1.2.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)NUVOTON_SIO_HW_MONITOR_REGISTER.volIN2) * 2;
                            if (count1 > 5) { break; }
                            count1++;
                        } while ((m_HWVol2) <= 0);
                    }
                    ret = m_HWVol2 * 100;
                    break;
                case SYSTEMINFOR.Hw_VIN3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Hw_VIN3) != "")
                    {
                        int count1 = 0;
                        do
                        {
                            // Hw_VIN3 reads volIN1 without doubling under the same seven-read
                            // limit; Hw_VIN6 and Hw_VIN7 below do the same on that register.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)NUVOTON_SIO_HW_MONITOR_REGISTER.volIN1);
                            if (count1 > 5) { break; }
                            count1++;
                        } while ((m_HWVol3) <= 0);

                    }
                    ret = m_HWVol3 * 100;
                    break;
                case SYSTEMINFOR.Hw_VIN4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Hw_VIN4) != "")
                    {
                        int count1 = 0;
                        do
                        {
                            // volIN7, not doubled, with the same retry limit.
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)NUVOTON_SIO_HW_MONITOR_REGISTER.volIN7);
                            if (count1 > 5) { break; }
                            count1++;
                        } while ((m_HWVol4) <= 0);

                    }
                    ret = m_HWVol4 * 100;
                    break;
                case SYSTEMINFOR.Hw_VIN5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Hw_VIN5) != "")
                    {
                        int count1 = 0;
                        do
                        {
                            // volIN8 is doubled, as for Hw_VIN2, before the positive check.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)NUVOTON_SIO_HW_MONITOR_REGISTER.volIN8) * 2;
                            if (count1 > 5) { break; }
                            count1++;
                        } while ((m_HWVol5) <= 0);

                    }
                    ret = m_HWVol5 * 100;
                    break;
                case SYSTEMINFOR.Hw_VIN6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Hw_VIN6) != "")
                    {
                        int count1 = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)NUVOTON_SIO_HW_MONITOR_REGISTER.volIN1);
                            if (count1 > 5) { break; }
                            count1++;
                        } while ((m_HWVol6) <= 0);

                    }
                    ret = m_HWVol6 * 100;
                    break;
                case SYSTEMINFOR.Hw_VIN7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Hw_VIN7) != "")
                    {
                        int count1 = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)NUVOTON_SIO_HW_MONITOR_REGISTER.volIN1);
                            if (count1 > 5) { break; }
                            count1++;
                        } while ((m_HWVol7) <= 0);

                    }
                    ret = m_HWVol7 * 100;
                    break;
                #endregion
            }

            // Every branch leaves a value on the 100000 scale and divides once here. An unlisted
            // item returns 0 with pos1 at 0.
            return ret / 100000;
        }

        /// <summary>
        /// Get default value of specific SYSTEMINFOR
        /// </summary>
        /// <param name="Vol">The SYSTEMINFOR</param>
        /// <returns>Index of value</returns>
        public override double getVolDefault(int Vol)
        {
            // Returns an index into the item's table, not a value. The result stays -1 for
            // unlisted items and wherever the lookup misses.
            double ret = -1;

            switch ((SYSTEMINFOR)Vol)
            {
                case SYSTEMINFOR.RingRatio:
                    float oriRatio = 0;
                    oriRatio = getDefaultRingMutilper();

                    // Checks the truncated default multiplier: 0 and 83 give index 0. Any other
                    // default is looked up with its fraction dropped, so 41.7 is searched as 41.
                    if ((int)oriRatio == 0 || (int)oriRatio == 83)
                    {
                        ret = 0;
                    }
                    else
                    {
                        ret = vt.RingRatio.IndexOf((float)((int)oriRatio));
                    }
                    break;
                case SYSTEMINFOR.CpuRatio:
                    int nMax = 0, nMin = 0;
                    // The maximum non-turbo ratio is the default, searched as a float in
                    // vt.Multiplier.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref nMax, ref nMin);
                    ret = vt.Multiplier.IndexOf((float)nMax);
                    break;
                case SYSTEMINFOR.GpuRatio:
                    // Gated on CPUSVID, which SystemInfor returns as "1" in this class. The value
                    // read from the fixed memory address is searched directly in vt.GPURatio.
                    if (SystemInfor((int)SYSTEMINFOR.CPUSVID) != "")
                    {
                        int ConfigMMIO = Class_PELRAVELCommService.readMemory(0xFED15998);
                        ret = Convert.ToDouble(vt.GPURatio.IndexOf(ConfigMMIO));
                    }
                    break;
                case SYSTEMINFOR.Vcore:
                    // buildVolTable1 puts -1 first in vt.Vol1, so this check swaps the default to
                    // -1 and the result is index 0 rather than index 121, where 120000 sits.
                    // vt.Vol1 must be non-empty or the [0] access throws.
                    long defVal = 120000;
                    if (vt.Vol1[0] < 0)
                        defVal = -1;
                    ret = vt.Vol1.IndexOf(defVal);
                    break;
                case SYSTEMINFOR.SAVol:
                    // Code 128 is index 45, value 105000.
                    ret = vt.Vol2ToSMBVal.IndexOf(128);
                    break;
                case SYSTEMINFOR.IOVol:
                    // Code 0 is index 35, value 95000.
                    ret = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case SYSTEMINFOR.VCCST:
                    // Code 0 is index 40, value 100000.
                    ret = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case SYSTEMINFOR.VCCPLL:
                    // Code 0 is index 60, value 120000.
                    ret = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case SYSTEMINFOR.DRAMVol:
                    // Code 128 is index 60, value 120000.
                    ret = vt.Vol6ToSMBVal.IndexOf(128);
                    break;

                case SYSTEMINFOR.DDRVref:
                    // Code 0 is index 126, value 250000.
                    ret = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case SYSTEMINFOR.CHA1_Ref:
                case SYSTEMINFOR.CHA2_Ref:
                    // Both channels use vt.DDRRef2. After a DRAM reading of 120000, code 128 is
                    // index 96, value 60000.
                    ret = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;
                case SYSTEMINFOR.VIOG:
                    // Code 0 is index 40, value 100000.
                    ret = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case SYSTEMINFOR.VSA_IN:
                    // As for Vcore, the leading -1 in vt.DDRRef5 turns the default into -1, which
                    // is index 0.
                    long defVal_RefVol5 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        defVal_RefVol5 = -1;
                    ret = vt.DDRRef5.IndexOf(defVal_RefVol5);
                    break;
                case SYSTEMINFOR.VTT:
                    // Code 0 is index 40, value 100000.
                    ret = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case SYSTEMINFOR.PCH:
                    // Code 0 is index 40, value 100000.
                    ret = vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;
                case SYSTEMINFOR.VccSTPLL:
                    // Code 0 is index 40, value 100000.
                    ret = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;

                case SYSTEMINFOR.Vcore_Offset:
                case SYSTEMINFOR.SA_Offset:
                case SYSTEMINFOR.DRAM_Offset:
                case SYSTEMINFOR.VCCST_Offset:
                case SYSTEMINFOR.VIO_Offset:
                case SYSTEMINFOR.ICC_LLC:
                    // All six offset items use vt.VolOffset2 and value 0, which is index 0 when
                    // that table is filled; IndexOf returns -1 on an empty list.
                    ret = vt.VolOffset2.IndexOf(0);
                    break;
            }

            return ret;
        }

        /// <summary>
        /// An entry is flagged when it is at or above the item's Upper threshold; FSB is flagged
        /// strictly above 103 or strictly below 97. Example: Vcore index 153 holds 136000 and is
        /// flagged, while index 152 holds 135500 and is not. pos must be a valid index of the list
        /// checked, or the indexer throws. Unlisted items return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool ret = false;
            switch ((SYSTEMINFOR)Vtype)
            {
                case SYSTEMINFOR.FSB:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        ret = true;
                    break;
                case SYSTEMINFOR.Vcore:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        ret = true;
                    break;
                case SYSTEMINFOR.SAVol:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        ret = true;
                    break;
                case SYSTEMINFOR.IOVol:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        ret = true;
                    break;
                case SYSTEMINFOR.VCCST:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        ret = true;
                    break;
                case SYSTEMINFOR.VCCPLL:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        ret = true;
                    break;
                case SYSTEMINFOR.DRAMVol:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        ret = true;
                    break;
                case SYSTEMINFOR.DDRVref:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        ret = true;
                    break;
                case SYSTEMINFOR.CHA1_Ref:
                case SYSTEMINFOR.CHA2_Ref:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        ret = true;
                    break;
                case SYSTEMINFOR.VIOG:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        ret = true;
                    break;
                case SYSTEMINFOR.VSA_IN:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        ret = true;
                    break;
                case SYSTEMINFOR.VTT:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        ret = true;
                    break;
                case SYSTEMINFOR.PCH:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        ret = true;
                    break;
                case SYSTEMINFOR.VccSTPLL:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        ret = true;
                    break;
                case SYSTEMINFOR.Vcore_Offset:
                // Vcore_Offset and SA_Offset both read vt.VolOffset2 against 5000, so index 50 and
                // above are flagged.
                case SYSTEMINFOR.SA_Offset:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset1_Upper)
                        ret = true;
                    break;
                case SYSTEMINFOR.DRAM_Offset:
                    // 10000 on the 100-step grid flags index 100 and above.
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        ret = true;
                    break;
                case SYSTEMINFOR.VCCST_Offset:
                // These three offset items share vt.VolOffset4 and the 20000 bound, which flags
                // index 200 and above.
                case SYSTEMINFOR.VIO_Offset:
                case SYSTEMINFOR.ICC_LLC:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        ret = true;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Produces a range instead of a flag. minIndex is set to 0 and maxIndex to the position of
        /// the entry that GetVoltageDiscount ranks first against the item's Upper threshold. If
        /// that entry cannot be found again, maxIndex falls back to 0 for voltages and to the last
        /// index for offsets. Unlisted items leave both ref values as passed in. First throws on an
        /// empty table.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string ret;
            int intRef;
            switch ((SYSTEMINFOR)Vtype)
            {
                case SYSTEMINFOR.FSB:
                    // FSB searches for the exact bounds. A missing lower bound gives 0 and a
                    // missing upper bound gives the last index; the upper search uses a float cast
                    // and the lower one an int.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case SYSTEMINFOR.Vcore:
                    // The ranked entry is converted to a string and back to int before the search.
                    // If an exact match ranks first, this is 136000 at index 153.
                    ret = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    intRef = (int)Convert.ToDouble(ret);

                    if (vt.Vol1.IndexOf(intRef) > -1)
                        maxIndex = vt.Vol1.IndexOf(intRef);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case SYSTEMINFOR.SAVol:
                    // vt.Vol2 steps by 1000, so 121000 is itself an entry, at index 61 (index 45
                    // holds 105000, plus 16).
                    intRef = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();

                    if (vt.Vol2.IndexOf(intRef) > -1)
                        maxIndex = vt.Vol2.IndexOf(intRef);
                    else
                        maxIndex = 0;
                    minIndex = 0;

                    break;
                case SYSTEMINFOR.IOVol:
                    // 116000 sits at index 56 of vt.Vol3 (index 35 holds 95000, plus 21).
                    intRef = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();

                    if (vt.Vol3.IndexOf(intRef) > -1)
                        maxIndex = vt.Vol3.IndexOf(intRef);
                    else
                        maxIndex = 0;
                    minIndex = 0;

                    break;
                case SYSTEMINFOR.VCCST:
                    // 131000 sits at index 71 of vt.Vol4 (index 40 holds 100000, plus 31).
                    intRef = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();

                    if (vt.Vol4.IndexOf(intRef) > -1)
                        maxIndex = vt.Vol4.IndexOf(intRef);
                    else
                        maxIndex = 0;
                    minIndex = 0;

                    break;
                case SYSTEMINFOR.VCCPLL:
                    // 131000 sits at index 71 of vt.Vol5 (index 60 holds 120000, plus 11).
                    intRef = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();

                    if (vt.Vol5.IndexOf(intRef) > -1)
                        maxIndex = vt.Vol5.IndexOf(intRef);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.DRAMVol:
                    // 141000 sits at index 81 of vt.Vol6 (index 60 holds 120000, plus 21).
                    intRef = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();

                    if (vt.Vol6.IndexOf(intRef) > -1)
                        maxIndex = vt.Vol6.IndexOf(intRef);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case SYSTEMINFOR.DDRVref:
                    // 281000 sits at index 157 of vt.DDRRef (index 126 holds 250000, plus 31).
                    intRef = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();

                    if (vt.DDRRef.IndexOf(intRef) > -1)
                        maxIndex = vt.DDRRef.IndexOf(intRef);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case SYSTEMINFOR.CHA1_Ref:
                case SYSTEMINFOR.CHA2_Ref:
                    // With the DRAM 120000 example, vt.DDRRef2 reaches 60000 at index 96 and steps
                    // by 500, so 81000 is index 138.
                    intRef = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();

                    if (vt.DDRRef2.IndexOf(intRef) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(intRef);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case SYSTEMINFOR.VIOG:
                    // 131000 is index 71 of vt.DDRRef4.
                    intRef = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    if (vt.DDRRef4.IndexOf(intRef) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(intRef);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.VSA_IN:
                    // 136000 is index 153 of vt.DDRRef5, the same position as in vt.Vol1.
                    intRef = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(intRef) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(intRef);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.VTT:
                    // 131000 is index 71 of vt.DDRRef6.
                    intRef = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    if (vt.DDRRef6.IndexOf(intRef) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(intRef);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.PCH:
                    // 121000 is index 61 of vt.DDRRef7 (index 40 holds 100000, plus 21).
                    intRef = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    if (vt.DDRRef7.IndexOf(intRef) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(intRef);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.VccSTPLL:
                    // 131000 is index 71 of vt.DDRRef8.
                    intRef = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                    if (vt.DDRRef8.IndexOf(intRef) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(intRef);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.Vcore_Offset:
                case SYSTEMINFOR.SA_Offset:
                    // 5000 on the 100-step offset grid is index 50. Offsets fall back to the last
                    // index rather than to 0.
                    intRef = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf(intRef) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(intRef);
                    else
                        maxIndex = vt.VolOffset1.Count-1;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.DRAM_Offset:
                    // 10000 is index 100 of vt.VolOffset3.
                    intRef = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    if (vt.VolOffset3.IndexOf(intRef) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(intRef);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.VCCST_Offset:
                case SYSTEMINFOR.VIO_Offset:
                case SYSTEMINFOR.ICC_LLC:
                    // 20000 is index 200 of vt.VolOffset4.
                    intRef = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf(intRef) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(intRef);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Core voltage formula
        /// </summary>
        private void buildVolTable1()
        {
            // vt.Vol1 gets a leading -1, then 60000 to 152000 in steps of 500: 186 entries. Index
            // k above 0 holds 60000 + 500 × (k − 1), so 120000 is index 121. The loop ends only
            // when val equals max exactly, which needs max − min to be a multiple of seperator.
            long min = 60000; long max = 152000;
            long seperator = 500;
            long val;
            int idx = 0;
            vt.Vol1.Add(-1);
            do
            {
                val = min + (seperator * idx);
                vt.Vol1.Add(val);
                idx++;
            }
            while (val != max);
        }

        /// <summary>
        /// Fills vt.Vol2 in ascending order with the SMBus codes alongside. Codes 45 down to 1 give
        /// 60000 to 104000, then codes 128 to 223 give 105000 to 200000: 141 entries in steps of
        /// 1000. In the first run the code falls while the value rises.
        /// </summary>
        private void buildVolTable2()
        {
            int indx = 45;
            while (indx >= 1)
            {
                vt.Vol2ToSMBVal.Add(indx);
                // (indx − 45) × 44000 / −44 equals 1000 × (45 − indx). The multiplication runs
                // before the division, so the integer step stays exact: indx 45 → 60000 and indx 1
                // → 104000.
                vt.Vol2.Add(60000 + Math.Abs((indx - 45) * ((int)(105000 - 61000)) / (int)-44));
                indx--;
            }
            indx = 128;
            while (indx <= 223)
            {
                vt.Vol2ToSMBVal.Add(indx);
                // 105000 + 1000 × (indx − 128), so code 128 gives 105000 and code 223 gives
                // 200000.
                vt.Vol2.Add((int)(105000) + Math.Abs(((int)(indx - 128)) * ((int)(200000 - 105000)) / (int)95));
                indx++;
            }
        }

        /// <summary>
        /// Codes 163 down to 129 give 60000 to 94000 (35 entries), then codes 0 to 105 give 95000
        /// to 200000 (106 entries). The code-0 value therefore sits at index 35.
        /// </summary>
        private void buildVolTable3()
        {
            int indx = 163;
            while (indx >= 129)
            {
                vt.Vol3ToSMBVal.Add(indx);
                vt.Vol3.Add(60000 + Math.Abs((indx - 163) * ((int)(94000 - 60000)) / (int)-34));
                indx--;
            }
            indx = 0;
            while (indx <= 105)
            {
                vt.Vol3ToSMBVal.Add(indx);
                vt.Vol3.Add((int)(95000) + Math.Abs(indx * ((int)(200000 - 95000)) / (int)105));
                indx++;
            }
        }

        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000, then codes 0 to 100 give 100000 to 200000.
        /// Code 0 is index 40, and each step is 1000.
        /// </summary>
        private void buildVolTable4()
        {
            int indx = 168;
            while (indx >= 129)
            {
                vt.Vol4ToSMBVal.Add(indx);
                vt.Vol4.Add(60000 + Math.Abs((indx - 168) * ((int)(99000 - 60000)) / (int)-39));
                indx--;
            }
            indx = 0;
            while (indx <= 100)
            {
                vt.Vol4ToSMBVal.Add(indx);
                vt.Vol4.Add((int)(100000) + Math.Abs(indx * ((int)(200000 - 100000)) / (int)100));
                indx++;
            }
        }

        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000 (60 entries), then codes 0 to 80 give 120000
        /// to 200000. Code 0 is index 60.
        /// </summary>
        private void buildVolTable5()
        {
            int indx = 188;
            while (indx >= 129)
            {
                vt.Vol5ToSMBVal.Add(indx);
                vt.Vol5.Add(60000 + Math.Abs((indx - 188) * ((int)(119000 - 60000)) / (int)-59));
                indx--;
            }
            indx = 0;
            while (indx <= 80)
            {
                vt.Vol5ToSMBVal.Add(indx);
                vt.Vol5.Add((int)(120000) + Math.Abs(indx * ((int)(200000 - 120000)) / (int)80));
                indx++;
            }
        }

        /// <summary>
        /// The end of the upper run depends on sMB. By default codes 128 to 168 give 120000 to
        /// 160000; when sMB contains "Z1" they run from 128 to 228, reaching 220000. The step is
        /// 1000 in both cases, because each span divided by its code range is 1000.
        /// </summary>
        private void buildVolTable6()
        {
            long indx_max = 168;
            long indx_max2 = 160000;
            if (sMB.Contains("Z1"))
            {
                indx_max = 228;
                indx_max2= 220000;
            }

            // Codes 60 down to 1 give 60000 to 119000, so code 128 (120000) lands at index 60.
            int indx = 60;
            while (indx >= 1)
            {
                vt.Vol6ToSMBVal.Add(indx);
                vt.Vol6.Add(60000 + Math.Abs((indx - 60) * ((int)(119000 - 60000)) / (int)-59));
                indx--;
            }
            indx = 128;
            while (indx <= indx_max)
            {
                vt.Vol6ToSMBVal.Add(indx);
                // The divisor indx_max − 128 is 40 or 100. For example, code 150 gives 120000 + 22
                // × 1000 = 142000 in either case.
                vt.Vol6.Add((int)(120000) + Math.Abs(((int)(indx - 128)) * ((int)(indx_max2 - 120000)) / (int)(indx_max - 128)));
                indx++;
            }
        }

        /// <summary>
        /// Adds code i and value i × 100 for i from 0 to 990: 991 entries from 0 to 99000, with
        /// each code equal to its index.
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
        /// The same 0-to-99000 grid, written to vt.VolOffset2 and its code list.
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
        /// The same grid for vt.VolOffset3.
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
        /// The same grid for vt.VolOffset4.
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
        /// The same grid for vt.VolOffset5.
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
        /// The same grid for vt.VolOffset6.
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
        /// Fills the lists for one item. Voltage and offset tables are built only while SystemInfor
        /// gives a non-empty label, so a disabled item keeps empty lists and searches in them
        /// return -1. The three ratio tables are skipped when already filled; the fan branches and
        /// every voltage builder except buildRefVolTable2 append without clearing.
        /// </summary>
        private void buildTable(int Vol)
        {

            switch ((SYSTEMINFOR)Vol)
            {
                case SYSTEMINFOR.GpuRatio:
                    // The ratio builders receive the vt lists by ref and run only while their list
                    // is empty.
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case SYSTEMINFOR.RingRatio:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case SYSTEMINFOR.CpuRatio:
                    if (vt.Multiplier.Count == 0)
                       CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case SYSTEMINFOR.FSB:
                    // FSB is built without the emptiness check that guards the three ratio tables.
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case SYSTEMINFOR.Vcore:
                    if (SystemInfor((int)SYSTEMINFOR.Vcore) != "")
                        buildVolTable1();
                    break;
                case SYSTEMINFOR.SAVol:
                    if (SystemInfor((int)SYSTEMINFOR.SAVol) != "")
                        buildVolTable2();
                    break;
                case SYSTEMINFOR.IOVol:
                    if (SystemInfor((int)SYSTEMINFOR.IOVol) != "")
                        buildVolTable3();
                    break;
                case SYSTEMINFOR.VCCST:
                    if (SystemInfor((int)SYSTEMINFOR.VCCST) != "")
                        buildVolTable4();
                    break;
                case SYSTEMINFOR.VCCPLL:
                    if (SystemInfor((int)SYSTEMINFOR.VCCPLL) != "")
                        buildVolTable5();
                    break;
                case SYSTEMINFOR.DRAMVol:
                    if (SystemInfor((int)SYSTEMINFOR.DRAMVol) != "")
                        buildVolTable6();
                    break;
                case SYSTEMINFOR.DDRVref:
                    if (SystemInfor((int)SYSTEMINFOR.DDRVref) != "")
                        buildRefVolTable();
                    break;
                case SYSTEMINFOR.CHA1_Ref:
                    if (SystemInfor((int)SYSTEMINFOR.CHA1_Ref) != "")
                        buildRefVolTable2();
                    break;
                case SYSTEMINFOR.CHA2_Ref:
                    if (SystemInfor((int)SYSTEMINFOR.CHA2_Ref) != "")
                        buildRefVolTable3();
                    break;
                case SYSTEMINFOR.VIOG:
                    if (SystemInfor((int)SYSTEMINFOR.VIOG) != "")
                        buildRefVolTable4();
                    break;
                case SYSTEMINFOR.VSA_IN:
                    if (SystemInfor((int)SYSTEMINFOR.VSA_IN) != "")
                        buildRefVolTable5();
                    break;
                case SYSTEMINFOR.VTT:
                    if (SystemInfor((int)SYSTEMINFOR.VTT) != "")
                        buildRefVolTable6();
                    break;
                case SYSTEMINFOR.PCH:
                    if (SystemInfor((int)SYSTEMINFOR.PCH) != "")
                        buildRefVolTable7();
                    break;
                case SYSTEMINFOR.VccSTPLL:
                    if (SystemInfor((int)SYSTEMINFOR.VccSTPLL) != "")
                        buildRefVolTable8();
                    break;
                case SYSTEMINFOR.Vcore_Offset:
                    if (SystemInfor((int)SYSTEMINFOR.Vcore_Offset) != "")
                        buildVolOffsetTable1();
                    break;
                case SYSTEMINFOR.SA_Offset:
                    if (SystemInfor((int)SYSTEMINFOR.SA_Offset) != "")
                        buildVolOffsetTable2();
                    break;
                case SYSTEMINFOR.DRAM_Offset:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_Offset) != "")
                        buildVolOffsetTable3();
                    break;
                case SYSTEMINFOR.VCCST_Offset:
                    if (SystemInfor((int)SYSTEMINFOR.VCCST_Offset) != "")
                        buildVolOffsetTable4();
                    break;
                case SYSTEMINFOR.VIO_Offset:
                    if (SystemInfor((int)SYSTEMINFOR.VIO_Offset) != "")
                        buildVolOffsetTable5();
                    break;
                case SYSTEMINFOR.ICC_LLC:
                    if (SystemInfor((int)SYSTEMINFOR.ICC_LLC) != "")
                        buildVolOffsetTable6();
                    break;
                case SYSTEMINFOR.CPU_FAN1_RPM:
                    string tmp;
                    // Adds 50 strings to csFanThreshold, from "100 rpm" to "5000 rpm" in steps of
                    // 100.
                    for (int i = 1; !(i > 50); i++)
                    {
                        tmp = ((i) * 100) + " rpm";
                        csFanThreshold.Add(tmp);
                    }
                    break;
                case SYSTEMINFOR.CPU_FAN1:
                case SYSTEMINFOR.CPU_FAN2:
                    // CPU_FAN1 and CPU_FAN2 share csFanCtl, so each one that is built appends the
                    // same four strings; building both leaves eight entries.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;

                // These items need no table. Any SYSTEMINFOR value not listed also falls through
                // without building anything.
                case SYSTEMINFOR.CPUSVID: break;
                case SYSTEMINFOR.CPU:  break;  
                case SYSTEMINFOR.VrefDDR:
                    break;
                case SYSTEMINFOR.Hw_BigLogo:
                case SYSTEMINFOR.CPU_FAN3:
                    break;
            }

        }

        /// <summary>
        /// Build table of DDR Reference Voltage of CHA
        /// </summary>
        private void buildRefVolTable()
        {
            // Codes 254 down to 129 give 124000 to 249000 (126 entries), then codes 0 to 127 give
            // 250000 to 377000. Code 0 is index 126, and every step is 1000.
            int indx = 254;
            while (indx >= 129)
            {
                vt.DDRRefToSMBVal.Add(indx);
                vt.DDRRef.Add(124000 + Math.Abs((indx - 254) * ((int)(125000)) / (int)-125));
                indx--;
            }
            indx = 0;
            while (indx <= 127)
            {
                vt.DDRRefToSMBVal.Add(indx);
                vt.DDRRef.Add(250000 + Math.Abs(indx * ((int)(377000 - 250000)) / (int)127));
                indx++;
            }
        }

        /// <summary>
        /// Derives vt.DDRRef2 from half of the DRAM value read live through getVol. The lower run
        /// rises in steps of 500 from 12000 to 500 below that half; the upper run goes from the
        /// half to 123500. Both lists are cleared first, so this builder, unlike the others, can be
        /// run again.
        /// </summary>
        private void buildRefVolTable2()
        {
            int idx=0;
            getVol((int)SYSTEMINFOR.DRAMVol, ref idx, true);
            // When the DRAM code is not in the table (idx -1), 60000 is used, the same half a DRAM
            // value of 120000 gives. Example: DRAM at index 60 gives 120000 / 2 = 60000.
            long maxVol = idx >=0 ? vt.Vol6[idx] / 2 : 60000;

            long indx_begin = 1;
            long indx_end = maxVol - 500;
            long indx_val = 128;
            long indx_val2 = maxVol;

            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // The number of 500 steps from 12000 to indx_end, plus one: (59500 − 12000) / 500 + 1
            // = 96 in the example.
            int tmpIndx = (int)((indx_end - 12000) / 500)+1;
           

            // Counts codes down from tmpIndx to 1; the value is 12000 + 500 × (tmpIndx − indx), so
            // 96 → 12000 and 1 → 59500. Codes are clamped to 127, which happens only once the half
            // reaches 76000.
            for (int indx = tmpIndx; !(indx < indx_begin); indx--)
            {
                vt.DDRRef2ToSMBVal.Add(indx>127 ? 127 : (int)indx);
                vt.DDRRef2.Add((int)(12000) + Math.Abs((indx - tmpIndx) * ((int)(indx_end - 12000)) / (int)(indx_begin-tmpIndx)));
            }

            // maxIndx = (123500 − half) / 500 + 128, which is 255 for a half of 60000. Code n
            // gives half + 500 × (n − 128), ending at 123500. Codes above 254 are written as 254,
            // so in the example the last two entries share code 254.
            int maxIndx = (int)((123500 - indx_val2) / 500) + (int)indx_val;
            for (int indx = (int)indx_val; !(indx > maxIndx); indx++)
            {
                vt.DDRRef2ToSMBVal.Add(indx>254 ? 254 : indx);
                vt.DDRRef2.Add((int)(indx_val2) + Math.Abs((indx - indx_val) * ((int)(123500 - indx_val2)) / (int)(maxIndx - indx_val)));
            }
            
        }

        /// <summary>
        /// The layout buildRefVolTable2 produces for a 60000 half, but with constant bounds and
        /// stored in vt.DDRRef3. Codes 96 down to 1 give 12000 to 59500, and codes 128 to 255 give
        /// 60000 to 123500, in steps of 500 with no clamping.
        /// </summary>
        private void buildRefVolTable3()
        {
            int indx = 96;
            while (indx >= 1)
            {
                vt.DDRRef3ToSMBVal.Add(indx);
                vt.DDRRef3.Add(12000 + Math.Abs((indx - 96) * ((int)(59500 - 12000)) / (int)-95));
                indx--;
            }
            indx = 128;
            while (indx <= 255)
            {
                
                vt.DDRRef3ToSMBVal.Add(indx);
                vt.DDRRef3.Add(60000 + Math.Abs((indx - 128) * ((int)(123500 - 60000)) / (int)127));
                indx++;
            }
        }
        /// <summary>
        /// Same codes and values as buildVolTable4: codes 168 to 129 give 60000 to 99000, and codes
        /// 0 to 100 give 100000 to 200000.
        /// </summary>
        private void buildRefVolTable4()
        {
            int indx = 168;
            while (indx >= 129)
            {
                vt.DDRRef4ToSMBVal.Add(indx);
                vt.DDRRef4.Add(60000 + Math.Abs((indx - 168) * ((int)(99000 - 60000)) / (int)-39));
                indx--;
            }
            indx = 0;
            while (indx <= 100)
            {
                vt.DDRRef4ToSMBVal.Add(indx);
                vt.DDRRef4.Add((int)(100000) + Math.Abs(indx * ((int)(200000 - 100000)) / (int)100));
                indx++;
            }
        }
        /// <summary>
        /// Mirrors vt.Vol1: a leading -1, then 60000 to 152000 in steps of 500, 186 entries. 136000
        /// is index 153, and the loop needs max to land exactly on the grid.
        /// </summary>
        private void buildRefVolTable5()
        {
            long def = 60000;
            long max = 152000;
            long val;

            long seperator = 500;
            int barIdx = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                val = def + seperator * barIdx;
                vt.DDRRef5.Add(val);
                barIdx++;
            } while (val != max);
            

        }
        /// <summary>
        /// Same 168-to-129 and 0-to-100 layout as buildVolTable4, for vt.DDRRef6.
        /// </summary>
        private void buildRefVolTable6()
        {
            int indx = 168;
            while (indx >= 129)
            {
                vt.DDRRef6ToSMBVal.Add(indx);
                vt.DDRRef6.Add(60000 + Math.Abs((indx - 168) * ((int)(99000 - 60000)) / (int)-39));
                indx--;
            }
            indx = 0;
            while (indx <= 100)
            {
                vt.DDRRef6ToSMBVal.Add(indx);
                vt.DDRRef6.Add((int)(100000) + Math.Abs(indx * ((int)(200000 - 100000)) / (int)100));
                indx++;
            }
        }
        /// <summary>
        /// Same layout for vt.DDRRef7.
        /// </summary>
        private void buildRefVolTable7()
        {
            int indx = 168;
            while (indx >= 129)
            {
                vt.DDRRef7ToSMBVal.Add(indx);
                vt.DDRRef7.Add(60000 + Math.Abs((indx - 168) * ((int)(99000 - 60000)) / (int)-39));
                indx--;
            }
            indx = 0;
            while (indx <= 100)
            {
                vt.DDRRef7ToSMBVal.Add(indx);
                vt.DDRRef7.Add((int)(100000) + Math.Abs(indx * ((int)(200000 - 100000)) / (int)100));
                indx++;
            }
        }
        /// <summary>
        /// Same layout for vt.DDRRef8; code 0 is index 40, value 100000.
        /// </summary>
        private void buildRefVolTable8()
        {
            int indx = 168;
            while (indx >= 129)
            {
                vt.DDRRef8ToSMBVal.Add(indx);
                vt.DDRRef8.Add(60000 + Math.Abs((indx - 168) * ((int)(99000 - 60000)) / (int)-39));
                indx--;
            }
            indx = 0;
            while (indx <= 100)
            {
                vt.DDRRef8ToSMBVal.Add(indx);
                vt.DDRRef8.Add((int)(100000) + Math.Abs(indx * ((int)(200000 - 100000)) / (int)100));
                indx++;
            }
        }

        /// <summary>
        /// Writes the table entry at pos for the item. pos must be a valid index of that table, or
        /// the list indexer throws. Items with an empty SystemInfor label are skipped, except that
        /// the three DDR reference items still make their GPIO call.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch ((SYSTEMINFOR)Vol)
            {
                case SYSTEMINFOR.RingRatio:
                    if (SystemInfor((int)SYSTEMINFOR.RingRatio) != "")
                    {
                        // write number
                        setRingMutilper(vt.RingRatio[pos]);
                    }
                    break;
                case SYSTEMINFOR.Vcore:
                    if (SystemInfor((int)SYSTEMINFOR.Vcore) != "")
                    {
                        if (bSupportISL)
                        {
                            // The register helper receives slave, value and port in that order,
                            // with the vt.Vol1 value itself, so index 0 passes -1.
                            isl95858.setVolReg((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)vt.Vol1[pos], (byte)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                        }
                        else
                        {
                            // Without the helper, the same value goes to setVol1 and then
                            // setRingVol. The INI flag is then set, so later getVol calls skip the
                            // BIOS item and use getVCoreOffset.
                            setVol1((int)vt.Vol1[pos]);
                            setRingVol((int)vt.Vol1[pos]);
                            read_INI.IniWriteValue("VOL", "CPU", "on");
                        }
                    }
                    break;
                case SYSTEMINFOR.SAVol:
                    // Table code 128 is sent as 0, the inverse of getVol reading 0 as 128. SA
                    // index 45 therefore writes 0.
                    if (SystemInfor((int)SYSTEMINFOR.SAVol) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 128 ? 0 : vt.Vol2ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.IOVol:
                    // The IO table holds no code 128, so its codes go out unchanged.
                    if (SystemInfor((int)SYSTEMINFOR.IOVol) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 128 ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.VCCST:
                    // VCCST codes likewise go out unchanged, because the table has no 128.
                    if (SystemInfor((int)SYSTEMINFOR.VCCST) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 128 ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.VCCPLL:
                    if (SystemInfor((int)SYSTEMINFOR.VCCPLL) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 128 ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.DRAMVol:
                    if (SystemInfor((int)SYSTEMINFOR.DRAMVol) != "")
                    {
                        // DRAM voltage moves at most 5 entries (5000) per write. Going from index
                        // 60 to 72 writes 65, 70, 72; going back writes 67, 62, 60. At least one
                        // write happens even when pos equals the current index. If the current
                        // reading is not in the table, curIdx is -1 and pos is written directly.
                        int curIdx = 0;
                        getVol((int)SYSTEMINFOR.DRAMVol, ref curIdx, true);
                        if (curIdx < 0) curIdx = pos;
                        if (pos >= curIdx)
                        {
                            do
                            {
                                curIdx = pos > curIdx + 5 ? curIdx + 5 : pos;
                                // Each intermediate index passes through the same 128-to-0 remap
                                // as the other SMBus writes. Index 60 holds code 128, so it is
                                // sent as 0.
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[curIdx] == 128 ? 0 : vt.Vol6ToSMBVal[curIdx]);
                            } while (pos!=curIdx);
                        }
                        else
                        {
                            do
                            {
                                curIdx = pos < curIdx - 5 ? curIdx - 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[curIdx] == 128 ? 0 : vt.Vol6ToSMBVal[curIdx]);
                            } while (pos != curIdx);
                        }

                    }
                    break;
                case SYSTEMINFOR.DDRVref:
                    // This GPIO call runs before the SystemInfor check, so it happens even while
                    // DDRVref is disabled. Its arguments are passed through as written.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DDRVref) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.CHA1_Ref:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.CHA1_Ref) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.CHA2_Ref:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    // CHA2_Ref writes to the REFVOL3 slave and port, but its code comes from
                    // vt.DDRRef2, the table getVol also uses for this item.
                    if (SystemInfor((int)SYSTEMINFOR.CHA2_Ref) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.VIOG:
                    if (SystemInfor((int)SYSTEMINFOR.VIOG) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 128 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.VSA_IN:
                    if (SystemInfor((int)SYSTEMINFOR.VSA_IN) != "")
                    {
                        
                        if (bSupportISL)
                        {
                            isl95858.setVolReg((byte)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (int)vt.DDRRef5[pos], (byte)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT);
                        }
                        else
                        {
                            // setGTVol takes the vt.DDRRef5 value. Setting the VOL/GPU flag makes
                            // later getVol calls use getGTOffset instead of the BIOS item.
                            setGTVol((int)vt.DDRRef5[pos]);
                            read_INI.IniWriteValue("VOL", "GPU", "on");
                        }
                    }
                    break;
                case SYSTEMINFOR.VTT:
                    if (SystemInfor((int)SYSTEMINFOR.VTT) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.PCH:
                    if (SystemInfor((int)SYSTEMINFOR.PCH) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 128 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.VccSTPLL:
                    if (SystemInfor((int)SYSTEMINFOR.VccSTPLL) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.Vcore_Offset:
                    if (SystemInfor((int)SYSTEMINFOR.Vcore_Offset) != "")
                        setVolOffset((int)OFFSET_VOLTAGE.Vcore, (int)vt.VolOffset1[pos]);
                    break;
                case SYSTEMINFOR.SA_Offset:
                    if (SystemInfor((int)SYSTEMINFOR.SA_Offset)!="")
                        setVolOffset((int)OFFSET_VOLTAGE.SA, (int)vt.VolOffset2[pos]);
                    break;
                case SYSTEMINFOR.DRAM_Offset:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_Offset) != "")
                        setVolOffset((int)OFFSET_VOLTAGE.DRAM, (int)vt.VolOffset3[pos]);
                    break;
                case SYSTEMINFOR.VCCST_Offset:
                    if (SystemInfor((int)SYSTEMINFOR.VCCST_Offset) != "")
                        setVolOffset((int)OFFSET_VOLTAGE.VCCST, (int)vt.VolOffset4[pos]);
                    break;
                case SYSTEMINFOR.VIO_Offset:
                    if (SystemInfor((int)SYSTEMINFOR.VIO_Offset) != "")
                        setVolOffset((int)OFFSET_VOLTAGE.VIO, (int)vt.VolOffset5[pos]);
                    break;
                case SYSTEMINFOR.ICC_LLC:
                    if (SystemInfor((int)SYSTEMINFOR.ICC_LLC) != "")
                        setVolOffset((int)OFFSET_VOLTAGE.ICCLLC, (int)vt.VolOffset6[pos]);
                    break;
            }

        }

        /// <summary>
        /// Returns a label for the item, "1" for a flag that is on, or an empty string, which
        /// elsewhere in this class turns off table building, reads and writes for that item. Items
        /// not listed also give an empty string.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string ret = "";
            byte tmp;
            switch ((SYSTEMINFOR)info)
            {
                // INTEL 0-GPU
                case SYSTEMINFOR.InterGpuText1:
                    // Identity entries return constant vendor and chip strings, paired with value
                    // entries just below.
                    ret = "Intel";
                    break;
                case SYSTEMINFOR.InterGpuVal1:
                    // sMB is returned unchanged as the value for this entry and for CPU_PLA_Val.
                    ret = sMB;
                    break;

                case SYSTEMINFOR.CPU_PLA_Info:
                    ret = "Intel";
                    break;
                case SYSTEMINFOR.CPU_PLA_Val:
                    ret = sMB;
                    break;

                case SYSTEMINFOR.Memory_PLA_Info:
                    ret = "Nuvoton";
                    break;
                case SYSTEMINFOR.PCH_PLA_Val:
                    ret = "NCT6793D";
                    break;

                case SYSTEMINFOR.RingRatio:
                    // Empty when CPU.LockMailBox() returns true. Otherwise "Ring Ratio" appears
                    // only if the last vt.Multiplier entry equals 83, so vt.Multiplier must hold
                    // at least one entry when this runs.
                    ret = this.CPU.LockMailBox() == true ? "" : vt.Multiplier[vt.Multiplier.Count-1].Equals(83f) ? "Ring Ratio" : "";
                    break;
                case SYSTEMINFOR.CpuRatio:
                    ret = "CPU Ratio";
                    break;
                case SYSTEMINFOR.CPUSVID:
                    ret = "1";
                    break;
                case SYSTEMINFOR.CPU:
                    ret = "1";
                    break;
                case SYSTEMINFOR.FSB:
                    // A check for "Z1" in sMB gates this entry and the Vcore, VSA_IN and SYS_FAN4
                    // + 3 entries, so on any other sMB those items are off.
                    ret = sMB.Contains("Z1") ? "Base Clock (MHz)": "";
                    break;
                case SYSTEMINFOR.MemoryClock:
                    ret = "1";
                    break;
                case SYSTEMINFOR.MemoryCONFIG:
                    ret = "1";
                    break;

                case SYSTEMINFOR.Vcore:
                    ret = sMB.Contains("Z1") ? "CPU Core voltage" : "";
                    break;

                case SYSTEMINFOR.SAVol:
                    ret = "SA voltage";
                    break;
                case SYSTEMINFOR.IOVol:
                    ret = "IO voltage";
                    break;
                case SYSTEMINFOR.VCCST:
                    // VCCST, VCCPLL, the DDR reference entries, VIOG and VTT all return empty
                    // here, so buildTable leaves their tables empty and their getVol and setVol
                    // branches do nothing.
                    ret = "";
                    break;
                case SYSTEMINFOR.VCCPLL:
                    ret = "";
                    break;
                case SYSTEMINFOR.DRAMVol:
                    ret = "DRAM voltage";
                    break;
                case SYSTEMINFOR.VrefDDR:
                    ret = "DDR VREF";
                    break;
                case SYSTEMINFOR.DDRVref:
                    ret = "";
                    break;
                case SYSTEMINFOR.CHA1_Ref:
                    ret = "";
                    break;
                case SYSTEMINFOR.CHA2_Ref:
                    ret = "";
                    break;
                case SYSTEMINFOR.VIOG:
                    ret = "";
                    break;
                case SYSTEMINFOR.VSA_IN:
                    ret = sMB.Contains("Z1") ? "GT voltage" : "";
                    break;
                case SYSTEMINFOR.VTT:
                    ret = "";
                    break;
                case SYSTEMINFOR.PCH:
                    ret = "PCH voltage";
                    break;
                case SYSTEMINFOR.VccSTPLL:
                    ret = "ST PLL Voltage";
                    break;

                case SYSTEMINFOR.Vcore_Offset:
                    // All six offset items return empty here, so their offset tables are never
                    // filled in this class.
                    ret = "";
                    break;
                case SYSTEMINFOR.SA_Offset:
                    ret = "";
                    break;
                case SYSTEMINFOR.DRAM_Offset:
                    ret = "";
                    break;
                case SYSTEMINFOR.VCCST_Offset:
                    ret = "";
                    break;
                case SYSTEMINFOR.VIO_Offset:
                    ret = "";
                    break;
                case SYSTEMINFOR.ICC_LLC:
                    ret = "";
                    break;

                //H/W
                case SYSTEMINFOR.Hw_VIN1:
                    // Labels for the hardware-monitor readings; Hw_VIN5 to Hw_VIN7 fall through
                    // with an empty string.
                    ret = "GT voltage";

                    break;
                case SYSTEMINFOR.Hw_VIN2:
                    ret = "DRAM voltage";

                    break;
                case SYSTEMINFOR.Hw_VIN3:
                    ret = "CPU IO voltage";

                    break;
                case SYSTEMINFOR.Hw_VIN4:
                    ret = "CPU SA voltage";

                    break;
                case SYSTEMINFOR.Hw_VIN5:
                    break;
                case SYSTEMINFOR.Hw_VIN6:
                    break;
                case SYSTEMINFOR.Hw_VIN7:
                    break;

                //TUCAN_FAN
                case SYSTEMINFOR.CPU_FAN1_RPM:
                    ret = "";
                    break;

                case SYSTEMINFOR.CPU_FAN1:
                    ret = "CPU fan 1";
                    break;
                case SYSTEMINFOR.CPU_FAN2:
                    ret = "CPU fan 2";
                    break;
                case SYSTEMINFOR.SYS_FAN1:
                    ret = "SYS fan 1";
                    break;
                case SYSTEMINFOR.SYS_FAN2:
                    ret = "SYS fan 2";
                    break;
                case SYSTEMINFOR.SYS_FAN3:
                    ret = "SYS fan 3";
                    break;
                case SYSTEMINFOR.SYS_FAN4:
                    break;

                // These three entries are reached by adding 2, 3 and 4 to SYS_FAN4.
                case SYSTEMINFOR.SYS_FAN4 + 2:
                    ret = "1";
                    break;
                case SYSTEMINFOR.SYS_FAN4 + 3:
                    ret = sMB.Contains("Z1") ? "1" : "";
                    break;

                case SYSTEMINFOR.SYS_FAN4 + 4:
                    ret = "1";
                    break;

                case SYSTEMINFOR.Hw_Motherboard:
                    ret = "CPU";
                    break;
                case SYSTEMINFOR.Hw_MAINBOREDTEMP1:
                    ret = "System";
                    break;
                case SYSTEMINFOR.Hw_MEMORY_CONTROLLER_TEMPERATURE:
                    ret = "";
                    break;

                //ALC892
                case SYSTEMINFOR.ALC892_UnitID:
                    ret = "Realtek";
                    break;
                case SYSTEMINFOR.ALC892_Ver:
                    ret = "Realtek";
                    break;
                case SYSTEMINFOR.ThermalVelocityBoost:
                    // Bit 7 of the get_NewBios byte decides this flag: any value from 0x80 to 0xFF
                    // gives "1".
                    byte input = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    ret = input >> 7 == 1 ? "1" : "";
                    break;
                case SYSTEMINFOR.ThermalVelocityBoost - 1:
                    // Keeps only bit 6 of the get_NewFlag byte. For example, 0xC0 & 0x40 = 0x40,
                    // which shifted right by 6 is 1 and gives "1".
                    tmp = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    tmp &= 0x40;
                    ret = tmp >> 6 == 1 ? "1" : "";
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Slave and port pairs passed to the SMBus service and the register helper. Several
        /// members share a number, for example VOL2_SLV and VOL3_SLV are both 32, which C# allows;
        /// the code only casts them to numbers, but ToString on such a value may return either
        /// name.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS : int
        {
            CLOCK_GEN = 210,
            VOL1_SLV = 128, VOL1_PORT = 0,
            VOL2_SLV = 32, VOL2_PORT = 1,
            VOL3_SLV = 32, VOL3_PORT = 2,
            VOL4_SLV = 42, VOL4_PORT = 2,
            VOL5_SLV = 38, VOL5_PORT = 3,
            VOL6_SLV = 38, VOL6_PORT = 1,
            REFVOL1_SLV = 40, REFVOL1_PORT = 3,
            REFVOL2_SLV = 40, REFVOL2_PORT = 1,
            REFVOL3_SLV = 40, REFVOL3_PORT = 2,
            REFVOL4_SLV = 42, REFVOL4_PORT = 1,
            REFVOL5_SLV = 128, REFVOL5_PORT = 1,
            REFVOL6_SLV = 42, REFVOL6_PORT = 3,
            REFVOL7_SLV = 38, REFVOL7_PORT = 2,
            REFVOL8_SLV = 32, REFVOL8_PORT = 3,

            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        }

        /// <summary>
        /// Thresholds on the same scale as the tables, read by IsWarningLevel and getWarningLevel.
        /// For example, Vol1_Upper 136000 is vt.Vol1 index 153.
        /// </summary>
        private enum VOLTAGE_THRESHOLD : int
        {

            /// <summary>
            /// FSB bounds are compared with vt.FSB entries directly and are exclusive, so 97 and
            /// 103 themselves do not warn.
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

            VolOffset1_Upper =5000,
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
        /// Register selectors passed to hw_GetnVolt. Each member after the first is one higher than
        /// the one before it, following declaration order rather than the digit in the name, so
        /// volIN2 is 20200001 and volIN8 is 20200004.
        /// </summary>
        public enum NUVOTON_SIO_HW_MONITOR_REGISTER
        {
            volIN0 = 20200000,
            volIN2,
            volIN1,
            volIN7,
            volIN8
        }
        /// <summary>
        /// Selectors passed as ints to getVolOffset and setVolOffset, numbered from 20100000 for
        /// Vcore up to 20100005 for ICCLLC.
        /// </summary>
        public enum OFFSET_VOLTAGE
        {
            Vcore = 20100000,
            SA,
            DRAM,
            VCCST,
            VIO,
            ICCLLC
        }
    }
}
