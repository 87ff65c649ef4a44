/*
 * Describes one mainboard to the overclocking and monitoring layer. It builds lookup tables that
 * pair each voltage setting's display value with the raw code sent to the hardware, then reads,
 * writes, defaults and range-checks those settings by table position. SystemInfor gates every
 * item: an empty string means the item is absent, so table building in the constructor, hardware
 * reads in getVol and writes in setVol all skip the same items. Callers work in indexes: setVol
 * turns a position into a regulator value, a byte written to a slave address and port pair, or an
 * offset call. getVol turns a hardware reading back into a position and a scaled float. The vt
 * tables and the cached m_* fields are the shared state, and getVol returns the cached field
 * whenever no hardware read is requested.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Security.AccessControl;
using CommandCenter.Class;
namespace CommandCenter.MB.H110
{
    /// <summary>
    /// Table values are scaled integers that getVol divides by 100000, so an entry of 120000 is
    /// reported as 1.2. Most voltage tables come in two ascending runs whose hardware codes run in
    /// different directions, and getVol and setVol translate between the two by position.
    /// </summary>
    internal class MS7A50_1 : Mainboard
    {
        #region MS7A50_1
        /// <summary>
        /// Loads the INI file, probes the regulator once, fills the lookup tables and then sets the
        /// system fan values. The tables must exist before getVol, setVol, getVolDefault or the
        /// warning methods index into them.
        /// </summary>
        public MS7A50_1()
        {

            // This INI file holds the VOL/CPU and VOL/GPU flags. setVol writes them on the
            // non-regulator path, and getVol checks them to decide whether the BIOS value or the
            // live offset is authoritative.
            read_INI = new Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");
            // Probed once and never re-checked. A true result routes CPU core and GT voltage
            // through isl95858 registers, while false routes them through BIOS strings, the INI
            // flags and the offset helpers.
            bSupportISL = isl95858.CheckSupport((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
            // The table-building range is taken from the ordinal order of SYSTEMINFOR, so
            // reordering that enum changes which items get tables.
            int start = (int)SYSTEMINFOR.CPU_GRAPHICS_MULTIPLIER_OC_MENU;
            int end = (int)SYSTEMINFOR.DRAM_VOLTAGE_OFFSET_OC_MENU;

            // Parallel.For treats the upper bound as exclusive, so buildTable runs for every value
            // from start up to but not including DRAM_VOLTAGE_OFFSET_OC_MENU. The iterations run
            // concurrently and in no fixed order, each logging its item name before building.
            Parallel.For(start, end, i =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()));
                buildTable(i);
            });
            // These fan fields are assigned after the tables are built. Nothing else in this class
            // reads them.
            nSysFan1 = 0xC0;
            nSysFan2 = 0xC4;
            nSysFan1_Bank = 0x1;
            nSysFan2_Bank = 0x3;
            nSysFan1_Speed = 0x1;
            nSysFan2_Speed = 0x11;
            nDefaultSysFan_1 = 0x0;
            nDefaultSysFan_2 = 0x12;
            nDefaultSysFanSpeed_1 = 0x36;
            nDefaultSysFanSpeed_2 = 0x38;
        }

        /// <summary>
        /// Delegates automatic fan mode entirely to the service's fourth auto-fan routine. No state
        /// in this class changes.
        /// </summary>
        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan4();
        }

        /// <summary>
        /// Returns whatever the matching end routine reports. This class adds no logic of its own.
        /// </summary>
        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }
        /// <summary>
        /// Returns the current value of item Vol and writes its table position to pos1. With
        /// bHWAction true and the item labelled, it reads the hardware and refreshes the cached m_*
        /// field. Otherwise it returns the cached field and leaves pos1 at 0. Unmatched items
        /// return 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float vol = 0;
            byte temp = 0;
            List<string> strs = new List<string>();
            string StrOc = "";
            bool booSucess = false;
            // Resetting pos1 here means a caller that skips the hardware read always gets position
            // 0, not a stale index from a previous call.
            pos1 = 0;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_MULTIPLIER_OC_MENU:
                    // Reads the live ring ratio only when requested and when SystemInfor labels
                    // the ring item.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RING_MULTIPLIER_OC_MENU) != "")
                    {
                        float ftRingSet = getRingsetMutilper();
                        // A reading of 0 or 83 is looked up as -1 instead of its own value. Any
                        // ratio that RingRatio does not contain gives pos1 = -1.
                        float ftGpurSet = ftRingSet == 0 || ftRingSet == 83 ? -1 : ftRingSet;
                        pos1 = vt.RingRatio.IndexOf(ftGpurSet);
                    }
                    // For the ring item the result is the position itself, so it goes through the
                    // same division by 100000 as the voltages.
                    vol = pos1;
                    break;
                case ((int)SYSTEMINFOR.CPU_VOLTAGE_OC_MENU):
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VOLTAGE_OC_MENU) != "")
                        {
                            // The regulator path takes the register value as is and needs an exact
                            // match in Vol1. A value that is not in the table leaves pos1 at -1
                            // while m_Vol1 still holds the raw reading.
                            if (bSupportISL)
                            {
                                m_Vol1 = isl95858.getVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                                pos1 = vt.Vol1.IndexOf((long)m_Vol1);
                            }
                            else
                            {
                                // The CPU flag is "on" only after setVol has written the voltage
                                // through the offset path. Once it is on, the live offset wins
                                // over the BIOS setting, which may no longer match the hardware.
                                if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                                {
                                    // Asks for the BIOS "CPU Core Voltage " entry in the
                                    // "Overclocking" group. booSucess reports whether the lookup
                                    // succeeded.
                                    StrOc = Class_MSIBIOSDataService.GetBIOSC(ref strs, "CPU Core Voltage ", "Overclocking", ref booSucess, "false");
                                    if (booSucess)
                                    {
                                        try
                                        {
                                            int nOc = (int)Class_LogMessage.StringToInt(StrOc);
                                            // A positive parsed value is scaled by 100 into table
                                            // units, so 1200 becomes 120000, which is Vol1 index
                                            // 121. Zero or a negative value falls back to the live
                                            // offset.
                                            m_Vol1 = nOc > 0 ? nOc * 100 : getVCoreOffset();
                                        }
                                        catch (Exception ex)
                                        {
                                            // A parse failure falls back to the live offset and is
                                            // not reported.
                                            m_Vol1 = getVCoreOffset();
                                        }
                                    }
                                    else
                                    m_Vol1 = getVCoreOffset();
                                }
                                else
                                    m_Vol1 = getVCoreOffset();
                                // Picks the entry ranked first by GetVoltageDiscount against
                                // m_Vol1. OrderBy is stable, so ties go to the earliest entry.
                                // First throws if Vol1 is empty.
                                pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());

                                // Snaps the cached value to the chosen table entry, so later reads
                                // without hardware return a value the table actually contains.
                                if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                    m_Vol1 = vt.Vol1[pos1];
                            }
                        }
                        vol = m_Vol1;
                        break;
                    }
                case ((int)SYSTEMINFOR.SA_VOLTAGE_OC_MENU):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SA_VOLTAGE_OC_MENU) != "")
                    {
                        // Reads the SA regulator byte. Vol2ToSMBVal holds codes 50 down to 1 and
                        // then 128 to 218, but setVol writes code 128 as 0, so a read of 0 is
                        // turned back into 0x80 before the lookup.
                        temp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        if (temp == 0) temp = 0x80;
                        // IndexOf gives -1 for a byte that is not in the table. The bounds check
                        // then leaves m_Vol2 at its previous value, while pos1 still returns -1.
                        pos1 = vt.Vol2ToSMBVal.IndexOf(temp);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    vol = m_Vol2;
                    break;
                case ((int)SYSTEMINFOR.CPU_IO_VOLTAGE_OC_MENU):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_IO_VOLTAGE_OC_MENU) != "")
                    {
                        // Vol3ToSMBVal holds 163 down to 129 and then 0 to 105, so 0 is a real
                        // code and 0x80 is not. This mapping runs the other way from the SA case
                        // and folds 0x80 onto 0, which is index 35 (95000).
                        temp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        if (temp == 0x80) temp = 0;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(temp);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    vol = m_Vol3;
                    break;
                case ((int)SYSTEMINFOR.PCH_IO_VOLTAGE_OC_MENU):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PCH_IO_VOLTAGE_OC_MENU) != "")
                    {
                        // Same 0x80-to-0 folding as CPU IO. In the Vol4 table, code 0 sits at
                        // index 40 (100000).
                        temp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (temp == 0x80) temp = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(temp);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    vol = m_Vol4;
                    break;
                case ((int)SYSTEMINFOR.PCH_VOLTAGE_OC_MENU):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PCH_VOLTAGE_OC_MENU) != "")
                    {
                        // Same 0x80-to-0 folding. In the Vol5 table, code 0 sits at index 60
                        // (120000).
                        temp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (temp == 0x80) temp = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(temp);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    vol = m_Vol5;
                    break;
                case ((int)SYSTEMINFOR.DRAM_VOLTAGE_OC_MENU):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE_OC_MENU) != "")
                    {
                        // Vol6ToSMBVal holds 60 down to 1 and then 128 to 168, so like the SA case
                        // a read of 0 means code 128, which is index 60 (120000).
                        temp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        if (temp == 0x00) temp = 0x80;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(temp);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    vol = m_Vol6;
                    break;
                case ((int)SYSTEMINFOR.DRAM_REFERENCE_OC_MENU):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_REFERENCE_OC_MENU) != "")
                    {
                        // DDRRefToSMBVal holds 254 down to 129 and then 0 to 127, so 0x80 is
                        // folded onto 0 (index 126, 250000).
                        temp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (temp == 0x80) temp = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(temp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    vol = m_RefVol1;
                    break;
                case ((int)SYSTEMINFOR.DDR_VOLTAGE_1_AND_2_OC_MENU):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VOLTAGE_1_AND_2_OC_MENU) != "")
                    {
                        // DDRRef2ToSMBVal is built around code 128, so a read of 0 is turned into
                        // 0x80 before the lookup.
                        temp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (temp == 0x00) temp = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(temp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    vol = m_RefVol2;
                    break;
                case ((int)SYSTEMINFOR.DDR_VOLTAGE_1_AND_2_OC_MENU_ADD1):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VOLTAGE_1_AND_2_OC_MENU_ADD1) != "")
                    {
                        // Reads the REFVOL3 device but uses the DDRRef2 tables and caches into
                        // m_RefVol3. This pairs with setVol, which writes REFVOL3 with DDRRef2
                        // codes.
                        temp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (temp == 0x00) temp = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(temp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    vol = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_3_AND_4_OC_MENU:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VOLTAGE_3_AND_4_OC_MENU) != "")
                    {
                        // Same 0x80-to-0 folding as the other tables whose upper run starts at
                        // code 0.
                        temp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (temp == 0x80) temp = 0;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(temp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    vol = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.GT_VOLTAGE_OC_MENU:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GT_VOLTAGE_OC_MENU) != "")
                    {
                        // The GT regulator value comes from the same slave as the CPU core voltage
                        // but with port VOL1_PORT + 1, which matches the write in setVol.
                        if (bSupportISL)
                        {
                            m_RefVol5 = isl95858.getVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT + 1);
                            pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                        }
                        else
                        {
                            // Mirrors the CPU branch: the GPU INI flag decides between the BIOS
                            // "CPU GT Voltage " entry and the live GT offset.
                            if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                            {
                                StrOc = Class_MSIBIOSDataService.GetBIOSC(ref strs, "CPU GT Voltage ", "Overclocking", ref booSucess, "false");

                                if (booSucess)
                                {
                                    try
                                    {
                                        int nOc = (int)Class_LogMessage.StringToInt(StrOc);
                                        // Uses the same scaling as the CPU path, so a parsed 1000
                                        // becomes 100000.
                                        m_RefVol5 = nOc > 0 ? nOc * 100 : getGTOffset();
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
                            // Snaps to the DDRRef5 entry ranked first by GetVoltageDiscount.
                            // DDRRef5 is built exactly like Vol1, so the same positions hold the
                            // same values.
                            pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());

                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }
                    vol = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_5_AND_6_OC_MENU:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VOLTAGE_5_AND_6_OC_MENU) != "")
                    {
                        // Same 0x80-to-0 folding as the DDRRef4 table, which has an identical
                        // layout.
                        temp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (temp == 0x80) temp = 0;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(temp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    vol = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_5_AND_6_OC_MENU_ADD1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VOLTAGE_5_AND_6_OC_MENU_ADD1) != "")
                    {
                        // DDRRef7ToSMBVal holds 40 down to 1 and then 128 to 228, so a read of 0
                        // means code 128, which is index 40 (100000).
                        temp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        if (temp == 0x00) temp = 0x80;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(temp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    vol = m_RefVol7;
                    break;
                case ((int)SYSTEMINFOR.DDR_VOLTAGE_7_AND_8_OC_MENU):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VOLTAGE_7_AND_8_OC_MENU) != "")
                    {
                        // Same layout and folding as DDRRef4 and DDRRef6.
                        temp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        if (temp == 0x80) temp = 0;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(temp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    vol = m_RefVol8;
                    break;
                case (int)SYSTEMINFOR.CPU_VOLTAGE_OFFSET_OC_MENU:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VOLTAGE_OFFSET_OC_MENU) != "")
                    {
                        // getVolOffset selectors used here are 0 for CPU, 2 for SA, 1 for CPU IO,
                        // 3 for PCH IO, 4 for PCH and 5 for DRAM. setVolOffset uses the same
                        // numbers, so each item reads back what it writes.
                        m_VolOffset1 = getVolOffset(0);
                        // Offset tables step by 100 from 0 to 99000, so only an offset that is an
                        // exact multiple of 100 in that range gets a position. Anything else gives
                        // -1.
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }

                    vol = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.SA_VOLTAGE_OFFSET_OC_MENU:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SA_VOLTAGE_OFFSET_OC_MENU) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }

                    vol = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.CPU_IO_VOLTAGE_OFFSET_OC_MENU:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_IO_VOLTAGE_OFFSET_OC_MENU) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    vol = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.PCH_IO_VOLTAGE_OFFSET_OC_MENU:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PCH_IO_VOLTAGE_OFFSET_OC_MENU) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    vol = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.PCH_VOLTAGE_OFFSET_OC_MENU:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PCH_VOLTAGE_OFFSET_OC_MENU) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }

                    vol = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_OFFSET_OC_MENU:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE_OFFSET_OC_MENU) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }

                    vol = m_VolOffset6;
                    break;
                case (int)SYSTEMINFOR.SYSTEM_INFO_CPU_TEMPERATURE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTEM_INFO_CPU_TEMPERATURE) != "")
                    {
                        // The monitor reading is multiplied by 100 here and divided by 100000 at
                        // the end, so the method returns reading / 1000. A reading of 1200 comes
                        // back as 1.2.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    vol = m_HWVol1 * 100;
                    break;
                case (int)SYSTEMINFOR.SYSTEM_INFO_SbMaxTemperature2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTEM_INFO_SbMaxTemperature2) != "")
                    {
                        // Retries until a positive reading or until Count passes 5, so there are
                        // at most seven reads. A channel that keeps reading 0 returns 0.
                        for (int Count = 0; ; Count++)
                        {
                            // This channel's reading is doubled before the same scaling, so 600
                            // comes back as 1.2.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (Count > 5 || m_HWVol2 > 0)
                                break;

                        }

                    }
                    vol = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.CPU_FAN_SPEED_2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_FAN_SPEED_2) != "")
                    {
                        for (int Count = 0; ; Count++)
                        {
                            // This item, IO_Voltage and PLL_Voltage all pass the same channel
                            // argument, so they report the same reading, each cached in its own
                            // field.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (Count > 5 || m_HWVol3 > 0)
                                break;

                        }
                    }
                    vol = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.SA_Voltage2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SA_Voltage2) != "")
                    {
                        for (int Count = 0; ; Count++)
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                            if (Count > 5 || m_HWVol4 > 0)
                                break;

                        }
                    }
                    vol = m_HWVol4 * 100;
                    break;
                case (int)SYSTEMINFOR.DDR_Voltage:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_Voltage) != "")
                    {
                        for (int Count = 0; ; Count++)
                        {
                            // Doubled like the channel read above, before the same retry check.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                            if (Count > 5 || m_HWVol5 > 0)
                                break;

                        }
                    }
                    vol = m_HWVol5 * 100;
                    break;
                case (int)SYSTEMINFOR.IO_Voltage:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.IO_Voltage) != "")
                    {
                        for (int Count = 0; ; Count++)
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (Count > 5 || m_HWVol6 > 0)
                                break;

                        }
                    }
                    vol = m_HWVol6 * 100;
                    break;
                case (int)SYSTEMINFOR.PLL_Voltage:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PLL_Voltage) != "")
                    {
                        for (int Count = 0; ; Count++)
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (Count > 5 || m_HWVol7 > 0)
                                break;

                        }
                    }
                    vol = m_HWVol7 * 100;
                    break;
            }
            // Every branch funnels through this division, including the ring case, which divides
            // its position.
            float ftVol = vol / 100000;
            return ftVol;
        }

        /// <summary>
        /// Returns the table position of the item's default value, or -1 when the default is
        /// missing or the item is unlisted. Callers use it to reset a setting without knowing the
        /// codes.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double fIndex = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_MULTIPLIER_OC_MENU:
                    float ftRingRadio = 0;
                    ftRingRadio = getDefaultRingMutilper();
                    // Mirrors getVol's ring handling: a default of 0 or 83 maps to position 0 and
                    // not to a table lookup.
                    if ((int)ftRingRadio == 0 || (int)ftRingRadio == 83)
                    {
                        fIndex = 0;
                    }
                    else
                    {
                        fIndex = vt.RingRatio.IndexOf((int)ftRingRadio);
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_MULTIPLIER_OC_MENU:
                    int iMaxNonTurboRatio = 0, iMinRatioLimit = 0;
                    // The CPU ratio defaults to the maximum non-turbo ratio that the CPU service
                    // reports. A ratio that is not in Multiplier gives -1.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref iMaxNonTurboRatio, ref iMinRatioLimit);
                    fIndex = vt.Multiplier.IndexOf((float)iMaxNonTurboRatio);
                    break;
                case (int)SYSTEMINFOR.CPU_GRAPHICS_MULTIPLIER_OC_MENU:
                    // SystemInfor returns "1" for the step item, so this gate always passes. The
                    // GPU ratio default comes from a fixed memory read looked up in GPURatio.
                    if(SystemInfor((int)SYSTEMINFOR.CPU_GRAPHICS_MULTIPLIER_OC_MENU_STEP)!="")
                    {
                        int intTmp = 0;
                        intTmp = Class_PELRAVELCommService.readMemory(0xFED15998);
                        fIndex = Convert.ToDouble(vt.GPURatio.IndexOf(intTmp));
                    }
                    
                    break;
                case (int)SYSTEMINFOR.CPU_VOLTAGE_OC_MENU:
                    // Vol1 always begins with the -1 entry from buildVolTable1, so the default
                    // resolves to -1 at index 0. Indexing Vol1[0] throws if the table was never
                    // built.
                    long val = 120000;
                    if (vt.Vol1[0] < 0)
                        val = -1;
                    fIndex = vt.Vol1.IndexOf(val);
                    break;
                case (int)SYSTEMINFOR.SA_VOLTAGE_OC_MENU:
                    // Code 128 is index 50 in Vol2, which holds 110000.
                    fIndex = vt.Vol2ToSMBVal.IndexOf(128);
                    break;
                case (int)SYSTEMINFOR.CPU_IO_VOLTAGE_OC_MENU:
                    // Code 0 is index 35 in Vol3 (95000).
                    fIndex = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.PCH_IO_VOLTAGE_OC_MENU:
                    // Code 0 is index 40 in Vol4 (100000).
                    fIndex = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.PCH_VOLTAGE_OC_MENU:
                    // Code 0 is index 60 in Vol5 (120000).
                    fIndex = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_OC_MENU:
                    // Code 128 is index 60 in Vol6 (120000).
                    fIndex = vt.Vol6ToSMBVal.IndexOf(128);
                    break;
                case (int)SYSTEMINFOR.DRAM_REFERENCE_OC_MENU:
                    // Code 0 is index 126 in DDRRef (250000).
                    fIndex = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_1_AND_2_OC_MENU:
                case (int)SYSTEMINFOR.DDR_VOLTAGE_1_AND_2_OC_MENU_ADD1:
                    // Both DDR 1/2 items share the DDRRef2 codes. With a DRAM reading of 120000,
                    // code 128 lands at index 96, which holds 60000.
                    fIndex = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_3_AND_4_OC_MENU:
                    fIndex = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.GT_VOLTAGE_OC_MENU:
                    // Built like Vol1, so the same -1 sentinel check makes position 0 the default.
                    val = 100000;
                    if (vt.DDRRef5[0] < 0)
                        val = -1;
                    fIndex = vt.DDRRef5.IndexOf(val);
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_5_AND_6_OC_MENU:
                    fIndex = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_5_AND_6_OC_MENU_ADD1:
                    // Code 128 is index 40 in DDRRef7 (100000).
                    fIndex = vt.DDRRef7ToSMBVal.IndexOf(128);
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_7_AND_8_OC_MENU:
                    fIndex = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.CPU_VOLTAGE_OFFSET_OC_MENU:
                case (int)SYSTEMINFOR.SA_VOLTAGE_OFFSET_OC_MENU:
                case (int)SYSTEMINFOR.CPU_IO_VOLTAGE_OFFSET_OC_MENU:
                case (int)SYSTEMINFOR.PCH_IO_VOLTAGE_OFFSET_OC_MENU:
                case (int)SYSTEMINFOR.PCH_VOLTAGE_OFFSET_OC_MENU:
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_OFFSET_OC_MENU:
                    // All six offset items look up 0 in VolOffset2, which is position 0 whenever
                    // that table is filled. This class fills it only when SystemInfor labels the
                    // SA offset item, and it returns "" for that item. Otherwise the result is -1.
                    fIndex = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return fIndex;
        }

        /// <summary>
        /// Reports whether position pos is at or past the item's warning threshold. pos must be a
        /// valid index into the item's table, otherwise the indexer throws. Unlisted items never
        /// warn.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bWarn = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.CPU_MULTIPLIER_OC_MENU_STEP:
                    // The base clock warns outside the inclusive range 97 to 103.
                    if (vt.FSB[pos] > 103 || vt.FSB[pos] < 97)
                        bWarn = true;
                    break;
                case (int)SYSTEMINFOR.CPU_VOLTAGE_OC_MENU:
                    // The check is >=, so the threshold itself warns. In Vol1 that is index 153:
                    // 60000 + 152 × 500 = 136000.
                    if (vt.Vol1[pos] >= 136000)
                        bWarn = true;
                    break;
                case (int)SYSTEMINFOR.SA_VOLTAGE_OC_MENU:
                    if (vt.Vol2[pos] >= 121000)
                        bWarn = true;
                    break;
                case (int)SYSTEMINFOR.CPU_IO_VOLTAGE_OC_MENU:
                    if (vt.Vol3[pos] >= 116000)
                        bWarn = true;
                    break;
                case (int)SYSTEMINFOR.PCH_IO_VOLTAGE_OC_MENU:
                    if (vt.Vol4[pos] >= 131000)
                        bWarn = true;
                    break;
                case (int)SYSTEMINFOR.PCH_VOLTAGE_OC_MENU:
                    if (vt.Vol5[pos] >= 131000)
                        bWarn = true;
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_OC_MENU:
                    if (vt.Vol6[pos] >= 141000)
                        bWarn = true;
                    break;
                case (int)SYSTEMINFOR.DRAM_REFERENCE_OC_MENU:
                    if (vt.DDRRef[pos] >= 281000)
                        bWarn = true;
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_1_AND_2_OC_MENU:
                case (int)SYSTEMINFOR.DDR_VOLTAGE_1_AND_2_OC_MENU_ADD1:
                    if (vt.DDRRef2[pos] >= 81000)
                        bWarn = true;
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_3_AND_4_OC_MENU:
                    if (vt.DDRRef4[pos] >= 131000)
                        bWarn = true;
                    break;
                case (int)SYSTEMINFOR.GT_VOLTAGE_OC_MENU:

                    if (vt.DDRRef5[pos] >= 136000)
                        bWarn = true;
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_5_AND_6_OC_MENU:
                    if (vt.DDRRef6[pos] >= 131000)
                        bWarn = true;
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_5_AND_6_OC_MENU_ADD1:
                    if (vt.DDRRef7[pos] >= 121000)
                        bWarn = true;
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_7_AND_8_OC_MENU:
                    if (vt.DDRRef8[pos] >= 131000)
                        bWarn = true;
                    break;
                case (int)SYSTEMINFOR.CPU_VOLTAGE_OFFSET_OC_MENU:
                case (int)SYSTEMINFOR.SA_VOLTAGE_OFFSET_OC_MENU:
                    // The CPU and SA offsets both check VolOffset2, and the three items below
                    // check VolOffset4. All offset tables are built identically, so a position
                    // means the same value in each. For example, pos 50 is 5000 and warns here.
                    if (vt.VolOffset2[pos] >= 5000)
                        bWarn = true;
                    break;

                case (int)SYSTEMINFOR.CPU_IO_VOLTAGE_OFFSET_OC_MENU:
                    if (vt.VolOffset3[pos] >= 10000)
                        bWarn = true;
                    break;
                case (int)SYSTEMINFOR.PCH_IO_VOLTAGE_OFFSET_OC_MENU:
                case (int)SYSTEMINFOR.PCH_VOLTAGE_OFFSET_OC_MENU:
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_OFFSET_OC_MENU:
                    if (vt.VolOffset4[pos] >= 20000)
                        bWarn = true;
                    break;
            }
            return bWarn;
        }

        /// <summary>
        /// Gives the index range that the UI treats as normal for an item. minIndex is always 0 for
        /// voltages, and maxIndex is the table entry ranked first by GetVoltageDiscount against the
        /// same thresholds as IsWarningLevel. Unlisted items leave both refs untouched.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string str;
            int iTmpIndex;

            switch (Vtype)
            {
                case (int)SYSTEMINFOR.CPU_MULTIPLIER_OC_MENU_STEP:
                    // A missing 97 or 103 falls back to the first or last FSB index.
                    minIndex = vt.FSB.IndexOf(97) > -1 ? vt.FSB.IndexOf(97) : 0;
                    maxIndex = vt.FSB.IndexOf(103) > -1 ? vt.FSB.IndexOf(103) : (int)vt.FSB.Count - 1;
                    break;
                case (int)SYSTEMINFOR.CPU_VOLTAGE_OC_MENU:
                    {
                        // The chosen entry goes through a string and a double before becoming an
                        // int. Entries that fit in an int survive unchanged, so the IndexOf below
                        // finds them.
                        str = vt.Vol1.OrderBy(p => GetVoltageDiscount((long)136000, p)).First().ToString();
                        iTmpIndex = (int)(Convert.ToDouble(str));
                        // A value not found after the int cast sets maxIndex to 0, and
                        // OrderBy(...).First() throws on an empty table, so the table must be
                        // built before this runs.
                        if (vt.Vol1.IndexOf(iTmpIndex) > -1)
                            maxIndex = vt.Vol1.IndexOf(iTmpIndex);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.SA_VOLTAGE_OC_MENU:
                    {
                        // When the exact 121000 entry ranks first, it is Vol2 index 61: index 50
                        // holds 110000 and each later step adds 1000.
                        iTmpIndex = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((long)121000, p)).First();
                        if (vt.Vol2.IndexOf(iTmpIndex) > -1)
                            maxIndex = vt.Vol2.IndexOf(iTmpIndex);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.CPU_IO_VOLTAGE_OC_MENU:
                    iTmpIndex = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((long)116000, p)).First();
                    if (vt.Vol3.IndexOf(iTmpIndex) > -1)
                        maxIndex = vt.Vol3.IndexOf(iTmpIndex);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.PCH_IO_VOLTAGE_OC_MENU:
                    iTmpIndex = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((long)131000, p)).First();
                    if (vt.Vol4.IndexOf(iTmpIndex) > -1)
                        maxIndex = vt.Vol4.IndexOf(iTmpIndex);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.PCH_VOLTAGE_OC_MENU:
                    iTmpIndex = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)131000, p)).First();
                    if (vt.Vol5.IndexOf(iTmpIndex) > -1)
                        maxIndex = vt.Vol5.IndexOf(iTmpIndex);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_OC_MENU:
                    iTmpIndex = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)141000, p)).First();
                    if (vt.Vol6.IndexOf(iTmpIndex) > -1)
                        maxIndex = vt.Vol6.IndexOf(iTmpIndex);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DRAM_REFERENCE_OC_MENU:
                    iTmpIndex = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)281000, p)).First();
                    if (vt.DDRRef.IndexOf(iTmpIndex) > -1)
                        maxIndex = vt.DDRRef.IndexOf(iTmpIndex);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_1_AND_2_OC_MENU:
                case (int)SYSTEMINFOR.DDR_VOLTAGE_1_AND_2_OC_MENU_ADD1:
                    iTmpIndex = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)81000, p)).First();
                    if (vt.DDRRef2.IndexOf(iTmpIndex) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(iTmpIndex);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_3_AND_4_OC_MENU:
                    iTmpIndex = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((long)131000, p)).First();
                    if (vt.DDRRef4.IndexOf(iTmpIndex) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(iTmpIndex);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.GT_VOLTAGE_OC_MENU:
                    iTmpIndex = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)136000, p)).First();
                    if (vt.DDRRef5.IndexOf(iTmpIndex) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(iTmpIndex);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_5_AND_6_OC_MENU:
                    iTmpIndex = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((long)131000, p)).First();
                    if (vt.DDRRef6.IndexOf(iTmpIndex) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(iTmpIndex);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_5_AND_6_OC_MENU_ADD1:
                    iTmpIndex = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((long)121000, p)).First();
                    if (vt.DDRRef7.IndexOf(iTmpIndex) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(iTmpIndex);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_7_AND_8_OC_MENU:
                    iTmpIndex = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((long)131000, p)).First();
                    if (vt.DDRRef8.IndexOf(iTmpIndex) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(iTmpIndex);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.CPU_VOLTAGE_OFFSET_OC_MENU:
                case (int)SYSTEMINFOR.SA_VOLTAGE_OFFSET_OC_MENU:
                    // Unlike the voltage cases, an offset whose chosen entry is not found falls
                    // back to the last index and not to 0.
                    iTmpIndex = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((long)5000, p)).First();
                    if (vt.VolOffset1.IndexOf(iTmpIndex) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(iTmpIndex);
                    else
                        maxIndex = (int)vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.CPU_IO_VOLTAGE_OFFSET_OC_MENU:
                    iTmpIndex = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((long)10000, p)).First();
                    if (vt.VolOffset3.IndexOf(iTmpIndex) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(iTmpIndex);
                    else
                        maxIndex = (int)vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.PCH_IO_VOLTAGE_OFFSET_OC_MENU:
                case (int)SYSTEMINFOR.PCH_VOLTAGE_OFFSET_OC_MENU:
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_OFFSET_OC_MENU:
                    iTmpIndex = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((long)20000, p)).First();
                    if (vt.VolOffset4.IndexOf(iTmpIndex) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(iTmpIndex);
                    else
                        maxIndex = (int)vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Builds Vol1 as a -1 entry followed by 60000 to 155000 in steps of 500, giving 192
        /// entries. The CPU core voltage has no code table because it is written by value.
        /// </summary>
        private void buildVolTable1()
        {
            long val = 60000;
            long max = 155000;

            long ret = 0;
            int count = 0;
            // The -1 entry at index 0 is the position that getVolDefault and setVol pass through
            // for the default.
            vt.Vol1.Add(-1);
            do
            {
                // 95000 divided by 500 is exactly 190, so ret lands exactly on max and the
                // do-while ends after 191 steps.
                ret = val + 500 * count;
                vt.Vol1.Add((long)ret);
                count++;
            }
            while (ret != max);
        }

        /// <summary>
        /// Builds 141 entries from 60000 to 200000 in steps of 1000, with codes 50 down to 1 for
        /// the lower run and 128 to 218 for the upper run.
        /// </summary>
        private void buildVolTable2()
        {
            int i = 50;
            for (; i >= 1; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                // (i - 50) × 49000 / -49 reduces to (50 - i) × 1000, so i = 50 gives 60000 and i =
                // 1 gives 109000.
                vt.Vol2.Add((long)(60000 + Math.Abs((i - 50) * 49000 / -49)));
            }

            for (i = 128; i <= 218; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                // (i - 128) × 90000 / 90 is (i - 128) × 1000, so code 218 gives 200000.
                vt.Vol2.Add((long)(110000 + (Math.Abs((i - 128) * 90000) / 90)));
            }
        }

        /// <summary>
        /// Builds 141 entries: codes 163 down to 129 give 60000 to 94000, then codes 0 to 105 give
        /// 95000 to 200000.
        /// </summary>
        private void buildVolTable3()
        {
            int i = 163;
            for (; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add((long)(60000 + Math.Abs((i - 163) * 34000 / -34)));
            }

            for (i = 0; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add((long)(95000 + Math.Abs(i * 105000) / 105));
            }
        }

        /// <summary>
        /// Builds 141 entries: codes 168 down to 129 give 60000 to 99000, then codes 0 to 100 give
        /// 100000 to 200000.
        /// </summary>
        private void buildVolTable4()
        {
            int i = 168;
            for (; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add((long)(60000 + Math.Abs((i - 168) * 39000 / -39)));
            }

            for (i = 0; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add((long)(100000 + Math.Abs(i * 100000) / 100));
            }
        }

        /// <summary>
        /// Builds 91 entries: codes 188 down to 129 give 60000 to 119000, then codes 0 to 30 give
        /// 120000 to 150000.
        /// </summary>
        private void buildVolTable5()
        {
            int i = 188;
            for (; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add((long)(60000 + Math.Abs((i - 188) * 59000 / -59)));
            }

            for (i = 0; i <= 30; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add((long)(120000 + Math.Abs(i * 30000) / 30));
            }
        }

        /// <summary>
        /// Builds 101 entries: codes 60 down to 1 give 60000 to 119000, then codes 128 to 168 give
        /// 120000 to 160000. setVol ramps through this table in steps of at most five positions.
        /// </summary>
        private void buildVolTable6()
        {
            int i = 60;
            for (; i >= 1; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add((long)(60000 + Math.Abs((i - 60) * 59000 / -59)));
            }

            for (i = 128; i <= 168; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add((long)(120000 + Math.Abs((i - 128) * 40000) / 40));
            }
        }

        /// <summary>
        /// Each offset table has 991 entries from 0 to 99000 in steps of 100, and each code equals
        /// its index. The five builders below produce the same layout in their own lists.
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
        /// Fills the table or list behind one item. Voltage tables are filled only when SystemInfor
        /// labels the item, so an unlabelled item keeps an empty table that the other methods must
        /// not index.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.CPU_GRAPHICS_MULTIPLIER_OC_MENU:
                    // The ratio tables are built only while empty, so a second call does not
                    // duplicate entries. The FSB table below has no such guard.
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.RING_MULTIPLIER_OC_MENU:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.CPU_MULTIPLIER_OC_MENU:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.CPU_MULTIPLIER_OC_MENU_STEP:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.CPU_VOLTAGE_OC_MENU:
                    // The gate here is the same one that getVol and setVol check, which keeps
                    // table presence and hardware access in step.
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VOLTAGE_OC_MENU) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.SA_VOLTAGE_OC_MENU:
                    if (SystemInfor((int)SYSTEMINFOR.SA_VOLTAGE_OC_MENU) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.CPU_IO_VOLTAGE_OC_MENU:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_IO_VOLTAGE_OC_MENU) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.PCH_IO_VOLTAGE_OC_MENU:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_IO_VOLTAGE_OC_MENU) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.PCH_VOLTAGE_OC_MENU:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_VOLTAGE_OC_MENU) != "")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_OC_MENU:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE_OC_MENU) != "")
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.DRAM_REFERENCE_OC_MENU:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_REFERENCE_OC_MENU) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_1_AND_2_OC_MENU:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VOLTAGE_1_AND_2_OC_MENU) != "")
                        buildRefVolTable2();
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_1_AND_2_OC_MENU_ADD1:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VOLTAGE_1_AND_2_OC_MENU_ADD1) != "")
                        buildRefVolTable3();
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_3_AND_4_OC_MENU:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VOLTAGE_3_AND_4_OC_MENU) != "")
                        buildRefVolTable4();
                    break;
                case (int)SYSTEMINFOR.GT_VOLTAGE_OC_MENU:
                    if (SystemInfor((int)SYSTEMINFOR.GT_VOLTAGE_OC_MENU) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_5_AND_6_OC_MENU:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VOLTAGE_5_AND_6_OC_MENU) != "")
                        buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_5_AND_6_OC_MENU_ADD1:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VOLTAGE_5_AND_6_OC_MENU_ADD1) != "")
                        buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_7_AND_8_OC_MENU:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VOLTAGE_7_AND_8_OC_MENU) != "")
                        buildRefVolTable8();
                    break;
                case (int)SYSTEMINFOR.CPU_VOLTAGE_OFFSET_OC_MENU:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VOLTAGE_OFFSET_OC_MENU) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.SA_VOLTAGE_OFFSET_OC_MENU:
                    if (SystemInfor((int)SYSTEMINFOR.SA_VOLTAGE_OFFSET_OC_MENU) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.CPU_IO_VOLTAGE_OFFSET_OC_MENU:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_IO_VOLTAGE_OFFSET_OC_MENU) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.PCH_IO_VOLTAGE_OFFSET_OC_MENU:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_IO_VOLTAGE_OFFSET_OC_MENU) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.PCH_VOLTAGE_OFFSET_OC_MENU:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_VOLTAGE_OFFSET_OC_MENU) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_OFFSET_OC_MENU:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE_OFFSET_OC_MENU) != "")
                        buildVolOffsetTable6();
                    break;
                case (int)SYSTEMINFOR.FAN_THRESHOLD3:
                    // Produces 50 labels, "100 rpm" to "5000 rpm".
                    for (int i = 1; i <= 50; i++)
                        csFanThreshold.Add((i * 100) + " rpm");
                    break;
                // Both fan-control items append the same four duty strings to the one csFanCtl
                // list.
                case (int)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL:
                case (int)SYSTEMINFOR.SYS_FAN_1_SPEED_CONTROL:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                // These items need no table on this board.
                case (int)SYSTEMINFOR.CPU_GRAPHICS_MULTIPLIER_OC_MENU_STEP:
                    break;
                case (int)SYSTEMINFOR.DRAM_FREQUENCY_OC_MENU:
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_OC_MENU:
                    break;
                case (int)SYSTEMINFOR.CPU_PLL_VOLTAGE_OC_MENU:
                    break;
                case (int)SYSTEMINFOR.CPU_PLL_VOLTAGE_OC_MENU_ADD1:
                    break;
            }
        }

        /// <summary>
        /// Slave address and port pairs for the ByteRead and ByteWrite calls. Several devices share
        /// a slave and differ only by port, and the VOL1 pair is also used for the isl95858
        /// regulator, with port + 1 for GT voltage.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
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
            REFVOL1_PORT = 0x3,
            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 0x1,
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 0x2,
            REFVOL4_SLV = 0x2A,
            REFVOL4_PORT = 0x1,
            REFVOL5_SLV = (int)VOL1_SLV,
            REFVOL5_PORT = 0x1,
            REFVOL6_SLV = 0x2A,
            REFVOL6_PORT = (int)VOL5_PORT,
            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 0x2,
            REFVOL8_SLV = (int)VOL2_SLV,
            REFVOL8_PORT = 0x3,

            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        }

        /// <summary>
        /// Upper limits per item, equal to the literals in IsWarningLevel and getWarningLevel.
        /// Those methods use the literals, so changing a value here alone changes neither check.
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
        /// Builds 254 entries: codes 254 down to 129 give 124000 to 249000 in steps of 1000, then
        /// codes 0 to 127 give 250000 to 377000.
        /// </summary>
        private void buildRefVolTable()
        {
            int i = 254;
            for (; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add((long)(124000 + Math.Abs((i - 254) * 125000 / -125)));
            }

            for (i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add((long)(250000 + Math.Abs(i * 127000) / 127));
            }
        }

        /// <summary>
        /// Builds DDRRef2 around the live DRAM voltage. Half of the current DRAM value becomes the
        /// midpoint: 500-unit steps run from 12000 up to just below it on codes below 128, and from
        /// it up to 123500 on codes from 128.
        /// </summary>
        private void buildRefVolTable2()
        {
            int i = 0;
            // Reads the DRAM position from hardware. An unknown value or an empty Vol6 gives -1,
            // which selects the 60000 fallback.
            getVol((int)SYSTEMINFOR.DRAM_VOLTAGE_OC_MENU, ref i, true);
            // A DRAM reading of 120000 gives RefMaxVoltage = 60000, so mid = 59500 and max =
            // 60000.
            long RefMaxVoltage = i >= 0 ? vt.Vol6[i] / 2 : 60000;
            long min = 1; long mid = RefMaxVoltage - 500; long midSMB = 128; long max = RefMaxVoltage;
            // Clearing first lets the table be rebuilt without doubling when the DRAM voltage
            // changes.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            // With mid = 59500, range1 = 47500 / 500 + 1 = 96. Codes 96 down to 1 then give 12000
            // up to 59500, since each step is 47500 / 95 = 500.
            int range1 = (int)((mid - 12000) / 500) + 1;
            for (i = range1; i >= (int)min; i--)
            {
                // Codes are capped at 127 so this run never reaches the 128 midpoint code.
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                vt.DDRRef2.Add((long)(12000 +
                    (Math.Abs((i - range1) * (mid - 12000) / (min - range1)))));
            }

            // With max = 60000, range2 = 63500 / 500 + 128 = 255. Codes 128 to 255 then give 60000
            // up to 123500.
            int range2 = (int)((123500 - max) / 500) + (int)midSMB;
            for (i = (int)midSMB; i <= range2; ++i)
            {
                // Codes are capped at 254, so in that example both of the last two entries use
                // code 254.
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef2.Add((long)(max +
                    (Math.Abs((i - midSMB) * (123500 - max) / (range2 - midSMB)))));
            }
        }

        /// <summary>
        /// Builds a fixed version of the DDRRef2 layout: codes 96 down to 1 give 12000 to 59500,
        /// then codes 128 to 255 give 60000 to 123500. Both runs step by 500.
        /// </summary>
        private void buildRefVolTable3()
        {
            int i = 96;
            for (; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add((long)(12000 + Math.Abs((i - 96) * 47500 / -95)));
            }

            for (i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add((long)(60000 + (Math.Abs((i - 128) * 63500) / 127)));
            }
        }

        /// <summary>
        /// Same layout as Vol4: 60000 to 200000 over codes 168 down to 129 and then 0 to 100.
        /// </summary>
        private void buildRefVolTable4()
        {
            int i = 168;
            for (; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add((long)(60000 + Math.Abs((i - 168) * 39000 / -39)));
            }

            for (i = 0; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add((long)(100000 + Math.Abs(i * 100000) / 100));
            }
        }

        /// <summary>
        /// Same layout as Vol1: -1 and then 60000 to 155000 in steps of 500, written by value with
        /// no code table.
        /// </summary>
        private void buildRefVolTable5()
        {
            long val = 60000;
            long max = 155000;

            long ret = 0;
            int count = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                ret = val + 500 * count;
                vt.DDRRef5.Add((long)ret);
                count++;
            }
            while (ret != max);
        }

        /// <summary>
        /// Same layout as DDRRef4.
        /// </summary>
        private void buildRefVolTable6()
        {
            int i = 168;
            for (; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add((long)(60000 + Math.Abs((i - 168) * 39000 / -39)));
            }

            for (i = 0; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add((long)(100000 + Math.Abs(i * 100000) / 100));
            }
        }

        /// <summary>
        /// Builds 141 entries: codes 40 down to 1 give 60000 to 99000, then codes 128 to 228 give
        /// 100000 to 200000.
        /// </summary>
        private void buildRefVolTable7()
        {
            int i = 40;
            for (; i >= 1; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add((long)(60000 + Math.Abs((i - 40) * 39000 / -39)));
            }

            for (i = 128; i <= 228; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add((long)(100000 + Math.Abs((i - 128) * 100000) / 100));
            }
        }

        /// <summary>
        /// Same layout as DDRRef4.
        /// </summary>
        private void buildRefVolTable8()
        {
            int i = 168;
            for (; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add((long)(60000 + Math.Abs((i - 168) * 39000 / -39)));
            }

            for (i = 0; i <= 100; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add((long)(100000 + Math.Abs(i * 100000) / 100));
            }
        }

        /// <summary>
        /// Applies table position pos of item Vol to the hardware. pos must index the item's table,
        /// otherwise the indexer throws. Every path except the DRAM ramp writes once and reads
        /// nothing back.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_MULTIPLIER_OC_MENU:
                    if (SystemInfor((int)SYSTEMINFOR.RING_MULTIPLIER_OC_MENU) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)SYSTEMINFOR.CPU_VOLTAGE_OC_MENU:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VOLTAGE_OC_MENU) != "")
                    {
                        if (bSupportISL)
                        {
                            // The regulator path writes the table value straight to the register.
                            isl95858.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)vt.Vol1[pos], (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                        }
                        else
                        {
                            // The offset path writes the same value as both core voltage and ring
                            // voltage. It then sets the INI flag so that getVol uses the live
                            // offset and no longer trusts the BIOS value.
                            setVol1((int)vt.Vol1[pos]);
                            setRingVol((int)vt.Vol1[pos]);
                            read_INI.IniWriteValue("VOL", "CPU", "on");
                        }
                    }
                    break;

                case (int)SYSTEMINFOR.SA_VOLTAGE_OC_MENU:
                    // Code 0x80 is sent as 0, which is the reverse of getVol reading 0 back as
                    // 0x80 for tables whose upper run starts at 128.
                    if (SystemInfor((int)SYSTEMINFOR.SA_VOLTAGE_OC_MENU) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 0x80 ? 0 : vt.Vol2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.CPU_IO_VOLTAGE_OC_MENU:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_IO_VOLTAGE_OC_MENU) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 0x80 ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.PCH_IO_VOLTAGE_OC_MENU:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_IO_VOLTAGE_OC_MENU) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 0x80 ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.PCH_VOLTAGE_OC_MENU:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_VOLTAGE_OC_MENU) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 0x80 ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_OC_MENU:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE_OC_MENU) != "")
                    {
                        // The DRAM voltage ramps toward the target in steps of at most five
                        // positions, starting from the current hardware position. Going from 60 to
                        // 72 writes positions 65, 70 and 72. An unknown current position (-1)
                        // becomes a single write of the target.
                        int start = 0;
                        getVol((int)SYSTEMINFOR.DRAM_VOLTAGE_OC_MENU, ref start, true);
                        if (start < 0)
                            start = pos;
                        if (pos >= start)
                            while (true) { start = (pos > start + 5 ? start + 5 : pos); Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[start] == 0x80 ? 0 : vt.Vol6ToSMBVal[start]); if (pos == start) break; }
                        else
                            while (true) { start = ((pos < start - 5 ? start - 5 : pos)); Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[start] == 0x80 ? 0 : vt.Vol6ToSMBVal[start]); if (pos == start) break; }
                    }
                    break;
                case (int)SYSTEMINFOR.DRAM_REFERENCE_OC_MENU:
                    // This GPIO output call runs before the SystemInfor gate, so it happens even
                    // when the item is unlabelled and no byte follows.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x1, 0x3, 0x0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_REFERENCE_OC_MENU) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 0x80 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_1_AND_2_OC_MENU:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x1, 0x3, 0x0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VOLTAGE_1_AND_2_OC_MENU) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_1_AND_2_OC_MENU_ADD1:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x1, 0x3, 0x0, -1, -1, -1);
                    // Writes REFVOL3 with codes from the DDRRef2 table, matching the read in
                    // getVol.
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VOLTAGE_1_AND_2_OC_MENU_ADD1) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_3_AND_4_OC_MENU:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VOLTAGE_3_AND_4_OC_MENU) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.GT_VOLTAGE_OC_MENU:
                    if (SystemInfor((int)SYSTEMINFOR.GT_VOLTAGE_OC_MENU) != "")
                    {
                        if (bSupportISL)
                        {
                            // Like the CPU voltage, the GT regulator register sits on the VOL1
                            // slave with port + 1.
                            isl95858.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)vt.DDRRef5[pos], (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT + 1);
                        }
                        else
                        {
                            setGTVol((int)vt.DDRRef5[pos]);
                            // Setting the GPU flag makes getVol use the live GT offset instead of
                            // the BIOS entry.
                            read_INI.IniWriteValue("VOL", "GPU", "on");
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_5_AND_6_OC_MENU:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VOLTAGE_5_AND_6_OC_MENU) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_5_AND_6_OC_MENU_ADD1:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VOLTAGE_5_AND_6_OC_MENU_ADD1) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_7_AND_8_OC_MENU:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VOLTAGE_7_AND_8_OC_MENU) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.CPU_VOLTAGE_OFFSET_OC_MENU:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VOLTAGE_OFFSET_OC_MENU) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.SA_VOLTAGE_OFFSET_OC_MENU:
                    if (SystemInfor((int)SYSTEMINFOR.SA_VOLTAGE_OFFSET_OC_MENU) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.CPU_IO_VOLTAGE_OFFSET_OC_MENU:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_IO_VOLTAGE_OFFSET_OC_MENU) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.PCH_IO_VOLTAGE_OFFSET_OC_MENU:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_IO_VOLTAGE_OFFSET_OC_MENU) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.PCH_VOLTAGE_OFFSET_OC_MENU:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_VOLTAGE_OFFSET_OC_MENU) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_OFFSET_OC_MENU:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE_OFFSET_OC_MENU) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Set the frequently used UserInterface's String here!
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            // Returns the UI label for an item, or "" when the board does not offer it. Every
            // other method here treats "" as "skip this item", so changing a label to or from ""
            // turns its table, reads and writes on or off.
            string strInfor = "";
            byte cro_id;
            switch (info)
            {
                // The CPU and chipset rows return fixed vendor and part strings, and the CPU1 and
                // CPU3 rows return the board name held in sMB.
                case (int)SYSTEMINFOR.SYSTEM_INFO_CPU:
                    strInfor = "Intel";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_INFO_CPU1:
                    strInfor = sMB;
                    break;
                case (int)SYSTEMINFOR.SYSTEM_INFO_CPU2:
                    strInfor = "Intel";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_INFO_CPU3:
                    strInfor = sMB;
                    break;
                case (int)SYSTEMINFOR.SYSTEM_INFO_Chipset:
                    strInfor = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_INFO_Chipset1:
                    strInfor = "NCT5563D";
                    break;
                case (int)SYSTEMINFOR.RING_MULTIPLIER_OC_MENU:
                    // Hidden when the CPU mailbox is locked. Otherwise it is shown only when the
                    // last Multiplier entry equals 83, and indexing that entry throws if
                    // Multiplier is empty.
                    strInfor = CPU.LockMailBox() ? "" : (vt.Multiplier[(int)vt.Multiplier.Count - 1].Equals(83)) ? "Ring Ratio" : "";
                    break;
                case (int)SYSTEMINFOR.CPU_MULTIPLIER_OC_MENU:
                    strInfor = CPU.LockMailBox() ? "" : "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.CPU_GRAPHICS_MULTIPLIER_OC_MENU_STEP:
                    // "1" acts as a plain presence flag, not a label.
                    strInfor = "1";
                    break;
                case (int)SYSTEMINFOR.DRAM_FREQUENCY_OC_MENU:
                    strInfor = "1";
                    break;
                case (int)SYSTEMINFOR.CPU_MULTIPLIER_OC_MENU_STEP:
                    // Base clock, core voltage, GT voltage and the 3V reading are offered only
                    // when sMB contains "Z1".
                    strInfor = sMB.Contains("Z1") ? "Base Clock (MHz)" : "";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_INFO_SYSTEM_TEMPERATURE:
                    strInfor = "1";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_INFO_SbMaxTemperature:
                    strInfor = "1";
                    break;
                case (int)SYSTEMINFOR.CPU_VOLTAGE_OC_MENU:
                    strInfor = sMB.Contains("Z1") ? "CPU Core voltage" : "";
                    break;
                case (int)SYSTEMINFOR.SA_VOLTAGE_OC_MENU:
                    strInfor = "SA voltage";
                    break;
                case (int)SYSTEMINFOR.CPU_IO_VOLTAGE_OC_MENU:
                    strInfor = "IO voltage";
                    break;
                case (int)SYSTEMINFOR.PCH_IO_VOLTAGE_OC_MENU:
                    // Items that break with an empty string are absent on this board, so no table
                    // is built and no hardware access happens for them.
                    break;
                case (int)SYSTEMINFOR.PCH_VOLTAGE_OC_MENU:
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_OC_MENU:
                    strInfor = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_OC_MENU:
                    strInfor = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.DRAM_REFERENCE_OC_MENU:
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_1_AND_2_OC_MENU:
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_1_AND_2_OC_MENU_ADD1:
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_3_AND_4_OC_MENU:
                    break;
                case (int)SYSTEMINFOR.GT_VOLTAGE_OC_MENU:
                    strInfor = sMB.Contains("Z1") ? "GT voltage" : "";
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_5_AND_6_OC_MENU:
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_5_AND_6_OC_MENU_ADD1:
                    strInfor = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_7_AND_8_OC_MENU:
                    strInfor = "ST PLL Voltage";
                    break;
                case (int)SYSTEMINFOR.CPU_VOLTAGE_OFFSET_OC_MENU:
                    break;
                case (int)SYSTEMINFOR.SA_VOLTAGE_OFFSET_OC_MENU:
                    break;
                case (int)SYSTEMINFOR.CPU_IO_VOLTAGE_OFFSET_OC_MENU:
                    break;
                case (int)SYSTEMINFOR.PCH_IO_VOLTAGE_OFFSET_OC_MENU:
                    break;
                case (int)SYSTEMINFOR.PCH_VOLTAGE_OFFSET_OC_MENU:
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_OFFSET_OC_MENU:
                    break;
                // This item and the three after it are the monitor voltages that getVol reads
                // through hw_GetnVolt. The strings here are their display labels.
                case (int)SYSTEMINFOR.SYSTEM_INFO_CPU_TEMPERATURE:
                    strInfor = "GT voltage";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_INFO_SbMaxTemperature2:
                    strInfor = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.CPU_FAN_SPEED_2:
                    strInfor = "CPU IO voltage";
                    break;
                case (int)SYSTEMINFOR.SA_Voltage2:
                    strInfor = "CPU SA voltage";
                    break;
                case (int)SYSTEMINFOR.DDR_Voltage:
                    break;
                case (int)SYSTEMINFOR.IO_Voltage:
                    break;
                case (int)SYSTEMINFOR.PLL_Voltage:
                    break;
                case (int)SYSTEMINFOR.FAN_THRESHOLD3:
                    break;
                case (int)SYSTEMINFOR.CPU_FAN_SPEED_CONTROL:
                    strInfor = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_1_SPEED_CONTROL:
                    break;
                case (int)SYSTEMINFOR.SYSTEM_INFOR_Cpu_Fan:
                    strInfor = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_INFOR_Sys_Fan1:
                    strInfor = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_INFOR_Sys_Fan3:
                    break;
                case (int)SYSTEMINFOR.SYSTEM_INFOR_Sys_Fan4:
                    break;
                case (int)SYSTEMINFOR.SYSTEM_INFO_VCORE:
                    strInfor = "1";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_INFO_3VDATA:
                    strInfor = sMB.Contains("Z1") ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_INFOR_3VSB:
                    strInfor = "1";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_INFOR_PCH_THERMAL:
                    strInfor = "CPU";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_INFOR_SYS_THERMAL:
                    strInfor = "System";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_INFOR_VCCIN:
                    strInfor = "";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_INFOR_LAN_VENDOR:
                    strInfor = "Realtek";
                    break;
                case (int)SYSTEMINFOR.TEMPERATURE_SENSOR_LOCATION:
                    strInfor = "Realtek";
                    break;
                case (int)SYSTEMINFOR.IS_NEW_BIOS_FOR_2022_FLAG:
                    // The new-BIOS flag is "1" only when bit 7 of the returned byte is set.
                    cro_id = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    strInfor = ((cro_id >> 7) == 1) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.IS_ROG_MOTHERBOARD_FOR_2022_FLAG:
                    cro_id = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masks bit 6 (0x40) and shifts it down, so the flag is "1" exactly when that
                    // bit is set.
                    cro_id &= 0x40;
                    strInfor = ((cro_id >> 6) == 1) ? "1" : "";
                    break;
            }
            return strInfor;
        }
        #endregion
    }
}
