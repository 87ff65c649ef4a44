/*
 * Board-specific voltage, ratio and fan support for one mainboard model, built on the shared
 * Mainboard base. The constructor fills the shared table object vt with parallel lists: slider
 * positions map to voltage values, and for most rails also to the register bytes sent to SMBus
 * devices. getVol reads hardware, maps the reading back to a position, and caches the result in an
 * m_ field. setVol takes a position and writes the matching byte or value back. getVolDefault,
 * IsWarningLevel and getWarningLevel only look positions up in the same tables. SystemInfor
 * returns a label for each feature, and an empty label hides that feature everywhere, including
 * table building.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using CommandCenter.Class;

namespace CommandCenter.MB.H110
{
    /// <summary>
    /// Board class for this model. vt, the m_ caches, read_INI and bSupportISL are shared by all
    /// the members below, so a table built in the constructor is the one every later lookup indexes
    /// into.
    /// </summary>
    class MS7A56_1 : Mainboard
    {

        /// <summary>
        /// Pairs of SMBus slave address and port for each rail, passed to ByteRead and ByteWrite as
        /// (SLV, PORT). Enum members may share a value, so identical numbers here are legal; a rail
        /// is identified by its pair of address and port, not by either value alone.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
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
        /// Warning limits, in the same units as the vt tables (getVol divides table values by
        /// 100000, so 136000 reads back as 1.36). Only the FSB case checks a lower bound. Every
        /// other case compares against the _Upper member alone, and the _Lower members stay at
        /// zero.
        /// </summary>
        enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// FSB positions whose table value is above 103 or below 97 are flagged by
            /// IsWarningLevel, so the band from 97 to 103 counts as normal.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,

            /// <summary>
            /// In the Vol1 table (a -1 entry, then 60000 upward in steps of 500), 136000 sits at
            /// position 1 + (136000 - 60000) / 500 = 153, so positions 153 and up are flagged.
            /// </summary>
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
            Vol6_Upper = 180000,
            Vol6_Lower = 0,

            /// <summary>
            /// Limit for the DDRRef table used by RefVol1D. That table spans 124000 to 377000, so
            /// the upper part of it is flagged.
            /// </summary>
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
            /// Offset tables hold i * 100 at position i. This puts 5000 at position 50, 10000 at
            /// position 100 and 20000 at position 200, and those positions are where warnings start
            /// for the matching offset groups.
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
        /// Sets up the INI reader and the ISL support flag before any table is built. It then
        /// builds every table and assigns the board's fan and temperature constants.
        /// </summary>
        public MS7A56_1()
        {
            // The VOL section of this INI holds the CPU and GPU "on" flags. setVol writes them and
            // getVol checks them to decide whether to consult BIOS data.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");
            // bSupportISL picks the path for Vol1D and RefVol5D in both getVol and setVol:
            // register access through isl95858 when true, and the offset, BIOS and INI path when
            // false.
            bSupportISL = isl95858.CheckSupport(0x80, 0);
            int j = 0;
            // Parallel.For runs buildTable for every integer from j up to, but not including,
            // count, so values 0 to 27 are passed as SYSTEMINFOR codes.
            int count = 28;

            // Logs the code's SYSTEMINFOR name and then builds that code's table. Codes that
            // buildTable has no case for only produce the log line.
            Action<int> buildVolTable = i =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", (SYSTEMINFOR)i), false);
                buildTable(i);
            };
            // The iterations run concurrently and in no fixed order, so no table builder can rely
            // on another table being finished first.
            Parallel.For(j, count, buildVolTable);

            // Board constants stored in inherited fields: the system temperature value, and for
            // each of the two system fans a register, a bank, a speed value and default settings.
            nSystemp = 0x92;

            nSysFan1        = 0xC0;
            nSysFan2        = 0xC4;

            nSysFan1_Bank   = 1;
            nSysFan2_Bank   = 3;

            nSysFan1_Speed  = 1;
            nSysFan2_Speed  = 17;

            nDefaultSysFan_1 = 0;
            nDefaultSysFan_2 = 18;

            nDefaultSysFanSpeed_1 = 54;
            nDefaultSysFanSpeed_2 = 56;
        }

        /// <summary>
        /// Delegates automatic fan mode to the Super I/O service's fourth variant. setAutoFanEnd is
        /// its counterpart.
        /// </summary>
        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan4();
        }

        /// <summary>
        /// Returns the service's success flag for ending automatic fan mode.
        /// </summary>
        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }

        /// <summary>
        /// Returns the rail's value divided by 100000 and sets pos1 to the matching table position.
        /// Hardware is read only when bHWAction is true and SystemInfor shows the rail. Otherwise
        /// the cached m_ value is returned and pos1 stays 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float value = 0;
            byte vtmp = 0x00;
            List<string> oBIOSChkData = new List<string>();
            string spOverClockM = "";
            Boolean bBIOSC = false;
            // pos1 is reset first, so any call that does not refresh from hardware reports
            // position 0. A refresh that finds no match reports -1, because that is what IndexOf
            // returns.
            pos1 = 0; 

            switch(Vol)
            {
                // Ring ratio position comes from the CPU's current ring multiplier looked up in
                // vt.RingRatio.
                case (int)SYSTEMINFOR.RingMutilperD:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RingMutilperD) != "")
                    {
                        float fRingClock = getRingsetMutilper(true);

                        // A multiplier of 0 or 83 is looked up as -1, so that reading maps to
                        // wherever RingRatio holds -1. If RingRatio has no -1 entry, pos1 becomes
                        // -1.
                        float fRingClockList = (fRingClock == 0x00 || fRingClock == 83.0f) ? -1 : fRingClock;
                        pos1 = vt.RingRatio.IndexOf(fRingClockList);
                    }
                    // In this case value is the position itself, and it still passes through the
                    // division by 100000 at the end like every other case.
                    value = (float)pos1;
                    break;
                // Core voltage. With ISL support, the controller register is read and must match a
                // Vol1 entry exactly. Otherwise the value is rebuilt from BIOS data or the offset
                // and then snapped to the table.
                case (int)SYSTEMINFOR.Vol1D:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol1D) != "")
                    {
                        if (bSupportISL)
                        {
                            // The register value is looked up as-is, so a reading that is not one
                            // of the 500-step entries gives pos1 = -1 while m_Vol1 still holds the
                            // raw reading.
                            m_Vol1 = isl95858.getVolReg(0x80, 0);
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                        }
                        else
                        {
                            // Once setVol has written the core voltage, the INI flag is "on" and
                            // the BIOS setting is no longer trusted: getVCoreOffset is used
                            // directly.
                            if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                            {
                                // bBIOSC comes back true only when the named BIOS item was found,
                                // and the trailing space in the item name is part of the lookup
                                // key.
                                spOverClockM = Class_MSIBIOSDataService.GetBIOSC(ref oBIOSChkData, "CPU Core Voltage ", "Overclocking", ref bBIOSC, "false", "", 1);
                                if (bBIOSC)
                                {
                                    try
                                    {
                                        // The BIOS number is scaled by 100, so a setting of 1200
                                        // becomes 120000, which is returned as 1.2. A zero or
                                        // negative number falls back to getVCoreOffset.
                                        int i = (int)Class_LogMessage.StringToInt(spOverClockM);
                                        m_Vol1 = i > 0 ? i * 100 : getVCoreOffset();

                                    }
                                    catch (Exception ex)
                                    {
                                        // A BIOS string that StringToInt cannot convert lands
                                        // here, and the offset reading is used instead.
                                        m_Vol1 = getVCoreOffset();
                                    }
                                }
                                else
                                    m_Vol1 = getVCoreOffset();
                            }
                            else
                                m_Vol1 = getVCoreOffset();

                            // Picks the Vol1 entry that GetVoltageDiscount ranks lowest against
                            // m_Vol1, with ties going to the earlier entry because OrderBy is
                            // stable. vt.Vol1 must not be empty here, since First throws on an
                            // empty sequence.
                            pos1 = vt.Vol1.IndexOf(
                                                    vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First()
                                                  );

                            // Replaces the computed value with the table entry, so the cached
                            // value always equals a selectable position.
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];
                        }
                    }
                    value = m_Vol1;
                    break;
                // Vol2 is read as one byte from its SMBus device and mapped back through
                // Vol2ToSMBVal.
                case (int)SYSTEMINFOR.Vol2D:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol2D) != "")
                    {
                        vtmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        // Vol2ToSMBVal holds 128 where the device byte is 0: it lists 45 down to 1
                        // and then 128 to 223, and never 0. A read of 0 is therefore looked up as
                        // 128, and setVol turns 128 back into 0 on write.
                        if (vtmp == 0)
                            vtmp = 128;
                        
                        // An unmatched byte leaves pos1 at -1, and the bounds check below then
                        // keeps the previous m_Vol2.
                        pos1 = vt.Vol2ToSMBVal.IndexOf(vtmp);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    value = m_Vol2;
                    break;
                // Vol3, like Vol4 to Vol6 and most reference rails below, has a table that
                // contains byte 0 and no 128, so a read of 128 is folded to 0 before the lookup.
                case (int)SYSTEMINFOR.Vol3D:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol3D) != "")
                    {
                        vtmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        if (vtmp == 128)
                            vtmp = 0;
                        
                        pos1 = vt.Vol3ToSMBVal.IndexOf(vtmp);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    value = m_Vol3;
                    break;
                // Same read, fold and lookup as Vol3, using the VOL4 address and port with the
                // Vol4 tables.
                case (int)SYSTEMINFOR.Vol4D:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol4D) != "")
                    {
                        vtmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (vtmp == 128)
                            vtmp = 0;
                        
                        pos1 = vt.Vol4ToSMBVal.IndexOf(vtmp);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    value = m_Vol4;
                    break;
                // Same pattern on the VOL5 address and port with the Vol5 tables.
                case (int)SYSTEMINFOR.Vol5D:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol5D) != "")
                    {
                        vtmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (vtmp == 128)
                            vtmp = 0;
                        
                        pos1 = vt.Vol5ToSMBVal.IndexOf(vtmp);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    value = m_Vol5;
                    break;
                // Same pattern on the VOL6 address and port. buildRefVolTable2 and setVol for
                // Vol6D both call this case to learn the current DRAM position.
                case (int)SYSTEMINFOR.Vol6D:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol6D) != "")
                    {
                        vtmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        if (vtmp == 128)
                            vtmp = 0;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(vtmp);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    value = m_Vol6;
                    break;
                // RefVol1 uses the DDRRef tables. Its byte list runs 254 down to 129 and then 0 to
                // 127, so a read of 128 is folded to 0.
                case (int)SYSTEMINFOR.RefVol1D:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol1D) != "")
                    {
                        vtmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (vtmp == 128)
                            vtmp = 0;
                        
                        pos1 = vt.DDRRefToSMBVal.IndexOf(vtmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    value = m_RefVol1;
                    break;
                // RefVol2 uses DDRRef2, whose byte list includes 128 and not 0, so here a 0 is
                // mapped up to 128.
                case (int)SYSTEMINFOR.RefVol2D:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol2D) != "")
                    {
                        vtmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (vtmp == 0)
                            vtmp = 128;
                        
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(vtmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    value = m_RefVol2;
                    break;
                // RefVol3 reads its own address and port but shares the DDRRef2 tables with
                // RefVol2. setVol, getVolDefault, IsWarningLevel and getWarningLevel treat the two
                // rails the same way.
                case (int)SYSTEMINFOR.RefVol3D:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol3D) != "")
                    {
                        vtmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (vtmp == 0)
                            vtmp = 0x80;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(vtmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    value = m_RefVol3;
                    break;
                // Same fold of 128 to 0 as Vol3, using the DDRRef4 tables.
                case (int)SYSTEMINFOR.RefVol4D:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol4D) != "")
                    {
                        vtmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (vtmp == 128)
                            vtmp = 0;

                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(vtmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    value = m_RefVol4;
                    break;
                // GT voltage mirrors the Vol1D path: ISL register channel 1 instead of 0, the INI
                // "GPU" flag, the "CPU GT Voltage " BIOS item and getGTOffset as the fallback.
                case (int)SYSTEMINFOR.RefVol5D:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol5D) != "")
                    {
                        if (bSupportISL)
                        {
                            m_RefVol5 = isl95858.getVolReg(0x80, 1);
                            pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                        }
                        else
                        {
                            if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                            {
                                spOverClockM = Class_MSIBIOSDataService.GetBIOSC(ref oBIOSChkData, "CPU GT Voltage ", "Overclocking", ref bBIOSC, "false", "", 1);
                                if (bBIOSC)
                                {
                                    try
                                    {
                                        int i = (int)Class_LogMessage.StringToInt(spOverClockM);
                                        m_RefVol5 = i > 0 ? i * 100 : getGTOffset();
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

                            // Snaps to the DDRRef5 entry ranked first by GetVoltageDiscount. As
                            // with Vol1, DDRRef5 must be non-empty for First to succeed.
                            pos1 = vt.DDRRef5.IndexOf(
                                                vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First()
                                             );
                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }
                    value = m_RefVol5;
                    break;
                // Same fold of 128 to 0, using the DDRRef6 tables.
                case (int)SYSTEMINFOR.RefVol6D:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol6D) != "")
                    {
                        vtmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (vtmp == 128)
                            vtmp = 0x00;
                        
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(vtmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    value = m_RefVol6;
                    break;
                // DDRRef7ToSMBVal runs only from 128 to 148, so a device byte of 0 is looked up as
                // 128, which is position 0.
                case (int)SYSTEMINFOR.RefVol7D:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol7D) != "")
                    {
                        vtmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        if (vtmp == 0x00)
                            vtmp = 128;
                        
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(vtmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    value = m_RefVol7;
                    break;
                // Same fold of 128 to 0, using the DDRRef8 tables.
                case (int)SYSTEMINFOR.RefVol8D:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol8D) != "")
                    {
                        vtmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        if (vtmp == 128)
                            vtmp = 0x00;
                        
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(vtmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    value = m_RefVol8;
                    break;
                // Each offset rail reads through getVolOffset with a channel number, and the
                // mapping is not in order: Offset1→0, Offset2→2, Offset3→1, then 3, 4, 5. setVol
                // uses the same mapping, and the two must stay in step. Positions are exact
                // matches, so a reading between 100-steps gives -1.
                case (int)SYSTEMINFOR.VolOffset1D:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset1D) != "")
                    {
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    value = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.VolOffset2D:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset2D) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    value = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.VolOffset3D:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset3D) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    value = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.VolOffset4D:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset4D) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    value = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.VolOffset5D:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset5D) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    value = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.VolOffset6D:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset6D) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    value = m_VolOffset6;
                    break;
                // Hardware monitor voltages come from Super I/O channels. The *100 at the end,
                // together with the final /100000, divides the raw reading by 1000 overall.
                case (int)SYSTEMINFOR.HWMonitorVolt1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HWMonitorVolt1) != "")
                    {
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    }
                    value = m_HWVol1 * 100;
                    break;
                case (int)SYSTEMINFOR.HWMonitorVolt2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HWMonitorVolt2) != "")
                    {

                        // Retries while the reading is zero or negative. The break fires once
                        // count has passed 5, so the channel is read at most seven times, and the
                        // last reading is kept even if it is still not positive.
                        int count = 0;
                        do
                        {
                            // This channel's reading is doubled before the retry check, and so is
                            // HWMonitorVolt5's.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                            if (count > 5) break;
                            count++;
                        }
                        while (m_HWVol2 <= 0);
                    }
                    value = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.HWMonitorVolt3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HWMonitorVolt3) != "")
                    {
                        int count = 0;
                        do
                        {
                            // HWMonitorVolt3, 6 and 7 all read channel 134, so they report the
                            // same value.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (count > 5) break;
                            count++;
                        }
                        while (m_HWVol3 <= 0);
                    }
                    value = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.HWMonitorVolt4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HWMonitorVolt4) != "")
                    {

                        int count = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                            if (count > 5) break;
                            count++;
                        }
                        while (m_HWVol4 <= 0);
                    }
                    value = m_HWVol4 * 100;
                    break;
                case (int)SYSTEMINFOR.HWMonitorVolt5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HWMonitorVolt5) != "")
                    {
                        int count = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(128) * 2;
                            if (count > 5) break;
                            count++;
                        }
                        while (m_HWVol5 <= 0);
                    }
                    value = m_HWVol5 * 100;
                    break;
                case (int)SYSTEMINFOR.HWMonitorVolt6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HWMonitorVolt6) != "")
                    {

                        int count = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (count > 5) break;
                            count++;
                        }
                        while (m_HWVol6 <= 0);
                    }
                    value = m_HWVol6 * 100;
                    break;
                case (int)SYSTEMINFOR.HWMonitorVolt7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HWMonitorVolt7) != "")
                    {

                        int count = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (count > 5) break;
                            count++;
                        }
                        while (m_HWVol7 <= 0);
                    }
                    value = m_HWVol7 * 100;
                    break;
            }
            // Every case converts to the caller's unit here. For example, a cached 120000 is
            // returned as 1.2.
            return value / 100000.0f;
        }

        /// <summary>
        /// Returns the default position for a rail, or -1 when the rail has no case here or the
        /// default is not in its table. The result is an index into the same vt list that setVol
        /// uses.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double ret = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RingMutilperD:
                    float fRingClock = 0.0f;

                    fRingClock = getDefaultRingMutilper();
                    // A default ring multiplier of 0 or 83 maps to position 0. Otherwise the
                    // truncated multiplier is looked up.
                    if ((int)fRingClock == 0x00 ||
                        (int)fRingClock == 83)
                    {
                        ret = 0;
                    }
                    else
                    {
                        // The multiplier is cut to a whole number before the lookup, so 35.7 is
                        // looked up as 35.0.
                        ret = vt.RingRatio.IndexOf((float)(int)fRingClock);
                    }
                    break;
                // The CPU service fills MultiplierSelect by reference. nonTRatio is filled as well
                // but not used here.
                case (int)SYSTEMINFOR.CPURatioD:
                    int MultiplierSelect = 0;
                    int nonTRatio = 0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref MultiplierSelect, ref nonTRatio);
                    ret = vt.Multiplier.IndexOf((float)MultiplierSelect);                    
                    break;
                case (int)SYSTEMINFOR.GFXRatioD:
                    if (SystemInfor((int)SYSTEMINFOR.GFXRatio) != "")
                    {
                        int iVal = 0;
                        // Reads one value from a fixed physical address through the comm service
                        // and finds it in GPURatio. If it is not found, ret is -1.
                        iVal = Class_PELRAVELCommService.readMemory(0xFED15998);
                        ret = Convert.ToDouble(vt.GPURatio.IndexOf(iVal));
                    }
                    break;
                case (int)SYSTEMINFOR.Vol1D:
                    // buildVolTable1 always puts -1 first, so when the table was built that way,
                    // this looks up -1 and returns position 0 rather than the 120000 entry.
                    // vt.Vol1 must be non-empty, or the [0] access throws.
                    long vol1D = 120000;
                    if (vt.Vol1[0] < 0)
                        vol1D = -1;
                    ret = vt.Vol1.IndexOf(vol1D);
                    break;
                case (int)SYSTEMINFOR.Vol2D:
                    // Byte 0x80 is position 45 in Vol2ToSMBVal (45 entries from 45 down to 1 come
                    // first), which holds 105000.
                    ret = vt.Vol2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.Vol3D:
                    // Byte 0 follows the 35 entries from 163 down to 129, so this is position 35,
                    // value 95000.
                    ret = vt.Vol3ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.Vol4D:
                    // Position 40 (after 168 down to 129), value 100000.
                    ret = vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.Vol5D:
                    // Position 60 (after 188 down to 129), value 120000.
                    ret = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.Vol6D:
                    // Position 60, value 120000. That is the first entry of the second segment,
                    // which runs from 120000 to 160000.
                    ret = vt.Vol6ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.RefVol1D:
                    // Byte 0 follows the 126 entries from 254 down to 129, giving position 126,
                    // value 250000.
                    ret = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.RefVol2D:
                // RefVol2 and RefVol3 share DDRRef2, and byte 0x80 marks the first entry of its
                // upper segment. With a Vol6 of 120000 that is position 96, value 60000.
                case (int)SYSTEMINFOR.RefVol3D:
                    ret = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.RefVol4D:
                    ret = vt.DDRRef4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.RefVol5D:
                    // Same sentinel handling as Vol1D: when DDRRef5 starts with -1, the default is
                    // position 0.
                    long refVol5D = 100000;
                    if (vt.DDRRef5[0] < 0)
                        refVol5D = -1;
                    ret = vt.DDRRef5.IndexOf(refVol5D);
                    break;
                case (int)SYSTEMINFOR.RefVol6D:
                    ret = vt.DDRRef6ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.RefVol7D:
                    // Byte 128 is the first DDRRef7 entry, so the default is position 0, value
                    // 100000.
                    ret = vt.DDRRef7ToSMBVal.IndexOf(128);
                    break;
                case (int)SYSTEMINFOR.RefVol8D:
                    ret = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                // Every offset rail takes its default from VolOffset2, where 0 sits at position 0
                // when that table has been built.
                case (int)SYSTEMINFOR.VolOffset1D:
                case (int)SYSTEMINFOR.VolOffset2D:
                case (int)SYSTEMINFOR.VolOffset3D:
                case (int)SYSTEMINFOR.VolOffset4D:
                case (int)SYSTEMINFOR.VolOffset5D:
                case (int)SYSTEMINFOR.VolOffset6D:
                    ret = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Reports whether position pos of the given rail's table is at or above its warning limit
        /// (or outside the band, for FSB). pos must be a valid index for that table, or the list
        /// indexer throws.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool ret = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSBD:
                    // FSB is the only case with a lower bound. Both comparisons are strict, so the
                    // values 97 and 103 themselves do not warn.
                    if (vt.FSB[pos] > (float)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (float)VOLTAGE_THRESHOLD.FSB_Lower)
                        
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.Vol1D:                    
                    // Example: position 153 holds 136000, which equals the limit, so the >=
                    // comparison flags it. Position 152 holds 135500 and is not flagged.
                    if (vt.Vol1[pos] >= (float)VOLTAGE_THRESHOLD.Vol1_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.Vol2D:                    
                    if (vt.Vol2[pos] >= (float)VOLTAGE_THRESHOLD.Vol2_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.Vol3D:                    
                    if (vt.Vol3[pos] >= (float)VOLTAGE_THRESHOLD.Vol3_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.Vol4D:
                    if (vt.Vol4[pos] >= (float)VOLTAGE_THRESHOLD.Vol4_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.Vol5D:
                    if (vt.Vol5[pos] >= (float)VOLTAGE_THRESHOLD.Vol5_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.Vol6D:                    
                    if (vt.Vol6[pos] >= (float)VOLTAGE_THRESHOLD.Vol6_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.RefVol1D:                    
                    if (vt.DDRRef[pos] >= (float)VOLTAGE_THRESHOLD.RefVol_Upper)
                        ret = true;
                    break;
                // RefVol2 and RefVol3 share the DDRRef2 table and the RefVol2 limit, so the same
                // position gives the same answer for both rails.
                case (int)SYSTEMINFOR.RefVol2D:              
                case (int)SYSTEMINFOR.RefVol3D:
                    if (vt.DDRRef2[pos] >= (float)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.RefVol4D:
                    if (vt.DDRRef4[pos] >= (float)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.RefVol5D:
                    if (vt.DDRRef5[pos] >= (float)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.RefVol6D:                    
                    if (vt.DDRRef6[pos] >= (float)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.RefVol7D:
                    if (vt.DDRRef7[pos] >= (float)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.RefVol8D:
                    if (vt.DDRRef8[pos] >= (float)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        ret = true;
                    break;
                // Offset1 and Offset2 are both checked against VolOffset2 and its 5000 limit,
                // which is position 50.
                case (int)SYSTEMINFOR.VolOffset1D:
                case (int)SYSTEMINFOR.VolOffset2D:
                    if (vt.VolOffset2[pos] >= (float)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        ret = true;
                    break;
                // VolOffset3's limit of 10000 is reached at position 100.
                case (int)SYSTEMINFOR.VolOffset3D:
                    if (vt.VolOffset3[pos] >= (float)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        ret = true;
                    break;
                // Offsets 4 to 6 share the VolOffset4 table and its 20000 limit, which is position
                // 200.
                case (int)SYSTEMINFOR.VolOffset4D:
                case (int)SYSTEMINFOR.VolOffset5D:
                case (int)SYSTEMINFOR.VolOffset6D:
                    if (vt.VolOffset4[pos] >= (float)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        ret = true;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Sets the position range a slider may use without warning. For FSB it is the positions of
        /// the two limits. For voltages minIndex is 0, and maxIndex is the entry GetVoltageDiscount
        /// ranks first against the upper limit. Ties go to the earlier entry because OrderBy is
        /// stable.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string sVoltage;
            int nIndex;

            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSBD:
                    // When a limit is missing from the FSB table, the range falls back to the
                    // table's first or last position.
                    minIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0);
                    maxIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1);
                    break;
                case (int)SYSTEMINFOR.Vol1D:
                    {
                        //set max index
                        sVoltage = vt.Vol1.OrderBy(
                                     p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)
                                ).First().ToString();

                        // The chosen entry goes through a string and back to a whole number before
                        // the IndexOf below. This is the only case that does so.
                        nIndex = (int)Convert.ToDouble(sVoltage);

                        // IndexOf cannot miss here, since nIndex was taken from the same list. The
                        // 0 fallback only matters if the string conversion changes the value.
                        if (vt.Vol1.IndexOf(nIndex) > -1)
                            maxIndex = vt.Vol1.IndexOf(nIndex);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                // Same pattern for each voltage table below: the entry ranked closest to the
                // rail's limit becomes maxIndex, and minIndex stays 0. Each table must be
                // non-empty, or First throws.
                case (int)SYSTEMINFOR.Vol2D:
                    {
                        //set max index
                        nIndex = (int)vt.Vol2.OrderBy(
                                       p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)
                                     ).First();

                        if (vt.Vol2.IndexOf(nIndex) > -1)
                            maxIndex = vt.Vol2.IndexOf(nIndex);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.Vol3D:
                    {
                        //set max index
                        nIndex = (int)vt.Vol3.OrderBy(
                                       p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)
                                     ).First();

                        if (vt.Vol3.IndexOf(nIndex) > -1)
                            maxIndex = vt.Vol3.IndexOf(nIndex);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.Vol4D:
                    {
                        //set max index
                        nIndex = (int)vt.Vol4.OrderBy(
                                       p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)
                                     ).First();

                        if (vt.Vol4.IndexOf(nIndex) > -1)
                            maxIndex = vt.Vol4.IndexOf(nIndex);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.Vol5D:
                    {
                        //set max index
                        nIndex = (int)vt.Vol5.OrderBy(
                                       p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)
                                     ).First();

                        if (vt.Vol5.IndexOf(nIndex) > -1)
                            maxIndex = vt.Vol5.IndexOf(nIndex);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.Vol6D:
                    {
                        //set max index
                        nIndex = (int)vt.Vol6.OrderBy(
                                       p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)
                                     ).First();

                        if (vt.Vol6.IndexOf(nIndex) > -1)
                            maxIndex = vt.Vol6.IndexOf(nIndex);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.RefVol1D:
                    {
                        //set max index
                        nIndex = (int)vt.DDRRef.OrderBy(
                                       p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)
                                     ).First();

                        if (vt.DDRRef.IndexOf(nIndex) > -1)
                            maxIndex = vt.DDRRef.IndexOf(nIndex);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                // Both rails use DDRRef2 and the RefVol2 limit, matching IsWarningLevel.
                case (int)SYSTEMINFOR.RefVol2D:
                case (int)SYSTEMINFOR.RefVol3D:
                    {
                        //set max index
                        nIndex = (int)vt.DDRRef2.OrderBy(
                                       p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)
                                     ).First();

                        if (vt.DDRRef2.IndexOf(nIndex) > -1)
                            maxIndex = vt.DDRRef2.IndexOf(nIndex);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.RefVol4D:
                    {
                        //set max index
                        nIndex = (int)vt.DDRRef4.OrderBy(
                                       p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)
                                     ).First();

                        if (vt.DDRRef4.IndexOf(nIndex) > -1)
                            maxIndex = vt.DDRRef4.IndexOf(nIndex);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.RefVol5D:
                    {
                        //set max index
                        nIndex = (int)vt.DDRRef5.OrderBy(
                                       p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)
                                     ).First();

                        if (vt.DDRRef5.IndexOf(nIndex) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(nIndex);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.RefVol6D:
                    {
                        //set max index
                        nIndex = (int)vt.DDRRef6.OrderBy(
                                       p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)
                                     ).First();

                        if (vt.DDRRef6.IndexOf(nIndex) > -1)
                            maxIndex = vt.DDRRef6.IndexOf(nIndex);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.RefVol7D:
                    {
                        //set max index
                        nIndex = (int)vt.DDRRef7.OrderBy(
                                       p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)
                                     ).First();

                        if (vt.DDRRef7.IndexOf(nIndex) > -1)
                            maxIndex = vt.DDRRef7.IndexOf(nIndex);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.RefVol8D:
                    {
                        //set max index
                        nIndex = (int)vt.DDRRef8.OrderBy(
                                       p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)
                                     ).First();

                        if (vt.DDRRef8.IndexOf(nIndex) > -1)
                            maxIndex = vt.DDRRef8.IndexOf(nIndex);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                // Offset1 and Offset2 take their range from VolOffset1 and the VolOffset1 limit,
                // while IsWarningLevel checks them against VolOffset2. Both tables hold i * 100,
                // so with both built the positions agree, 50 in each.
                case (int)SYSTEMINFOR.VolOffset1D:
                case (int)SYSTEMINFOR.VolOffset2D:
                    {
                        //set max index
                        nIndex = (int)vt.VolOffset1.OrderBy(
                                       p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)
                                     ).First();

                        if (vt.VolOffset1.IndexOf(nIndex) > -1)
                            maxIndex = vt.VolOffset1.IndexOf(nIndex);
                        else
                            maxIndex = vt.VolOffset1.Count-1;
                        minIndex = 0;
                    }                    
                    break;
                case (int)SYSTEMINFOR.VolOffset3D:
                    {
                        //set max index
                        nIndex = (int)vt.VolOffset3.OrderBy(
                                       p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)
                                     ).First();

                        if (vt.VolOffset3.IndexOf(nIndex) > -1)
                            maxIndex = vt.VolOffset3.IndexOf(nIndex);
                        else
                            maxIndex = vt.VolOffset3.Count - 1;
                        minIndex = 0;
                    }
                    break;
                // Offsets 4 to 6 share VolOffset4 and its 20000 limit, giving maxIndex 200 when
                // that table is built.
                case (int)SYSTEMINFOR.VolOffset4D:
                case (int)SYSTEMINFOR.VolOffset5D:
                case (int)SYSTEMINFOR.VolOffset6D:
                    {
                        //set max index
                        nIndex = (int)vt.VolOffset4.OrderBy(
                                       p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)
                                     ).First();

                        if (vt.VolOffset4.IndexOf(nIndex) > -1)
                            maxIndex = vt.VolOffset4.IndexOf(nIndex);
                        else
                            maxIndex = vt.VolOffset4.Count - 1;
                        minIndex = 0;
                    }
                    break;
            }
        }        

        /// <summary>
        /// Builds Vol1 with a leading -1 entry, then 60000 to 155000 in steps of 500. That makes
        /// 191 values plus the sentinel, 192 positions. Vol1 has no byte list, because it is
        /// written through ISL or setVol1 rather than an SMBus byte.
        /// </summary>
        private void buildVolTable1()
        {
            long vol1_FirstVal = 60000;
            long vol1_LastVal = 155000;
           
            long vol1_1P1R = 0;

            int vol1_Round = 0;
            // The -1 sentinel is why getVolDefault tests vt.Vol1[0] < 0 and why real voltages
            // start at position 1.
            vt.Vol1.Add(-1);
            do
            {
                vol1_1P1R = vol1_FirstVal + vol1_Round * 500;
                vt.Vol1.Add(vol1_1P1R);
                vol1_Round++;
            }
            while (vol1_1P1R != vol1_LastVal);
        }

        /// <summary>
        /// Fills Vol2 and its byte list in step. Bytes 45 down to 1 give 60000 + (45 - i) * 1000,
        /// from 60000 to 104000. Bytes 128 to 223 give 105000 to 200000. The step is 1000
        /// throughout, across 141 positions.
        /// </summary>
        private void buildVolTable2()
        {            
            for (int i = 45; i >= 1; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                // (i - 45) * 44000 / -44 equals (45 - i) * 1000 exactly, so integer division loses
                // nothing. The same holds for the other segment builders below.
                vt.Vol2.Add(60000 + Math.Abs((i - 45) * (44000) / (-44)));
            }

            for (int i = 128; i <= 223; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(105000 + Math.Abs((i - 128) * (95000) / (95)));
            }
        }

        /// <summary>
        /// Vol3: bytes 163 down to 129 give 60000 to 94000, then bytes 0 to 105 give 95000 to
        /// 200000, each in steps of 1000.
        /// </summary>
        private void buildVolTable3()
        {            
            for (int i = 163; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(60000 + Math.Abs((i - 163) * (34000) / (-34)));
            }

            for (int i = 0; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000 + Math.Abs((i) * (105000) / (105)));
            }
        }

        /// <summary>
        /// Vol4 and the DDRRef4, DDRRef6 and DDRRef8 tables share this layout: bytes 168 down to
        /// 129 give 60000 to 99000, then bytes 0 to 100 give 100000 to 200000.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + Math.Abs((i - 168) * (39000) / (-39)));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + Math.Abs((i) * (100000) / (100)));
            }
        }

        /// <summary>
        /// Vol5: bytes 188 down to 129 give 60000 to 119000, then bytes 0 to 80 give 120000 to
        /// 200000.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + Math.Abs((i - 188) * (59000) / (-59)));
            }

            for (int i = 0; i <= 80; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + Math.Abs((i) * (80000) / (80)));
            }
        }

        /// <summary>
        /// Vol6 has the same lower segment as Vol5, but its upper segment stops at byte 40, which
        /// is 160000.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(60000 + Math.Abs((i - 188) * (59000) / (-59)));
            }

            for (int i = 0; i <= 40; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(120000 + Math.Abs((i) * (40000) / (40)));
            }
        }

        /// <summary>
        /// Each offset table has 991 positions: position i holds i * 100 (0 to 99000) with byte
        /// value i. The six builders differ only in which list pair they fill.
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
            for (int i = 0; i <= 990; i += 1)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100);
            }
        }
        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i += 1)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
            }
        }

        /// <summary>
        /// Fills the tables for one SYSTEMINFOR code. It is called concurrently from the
        /// constructor, and each case writes to its own list in vt, apart from the fan cases.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GFXRatioD:
                    // The CPU-derived tables are filled only while empty, so calling buildTable
                    // again for these codes does not duplicate entries.
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.RingMutilperD:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.CPURatioD:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.FSBD:
                    // FSB has no empty check and is passed to BuildFSBTable on every call.
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                // Voltage tables are built only for rails SystemInfor shows. A hidden rail keeps
                // an empty list, and getVol's bounds checks and IndexOf misses then leave its
                // cached value untouched.
                case (int)SYSTEMINFOR.Vol1D:
                    if (SystemInfor((int)SYSTEMINFOR.Vol1D) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.Vol2D:
                    if (SystemInfor((int)SYSTEMINFOR.Vol2D) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.Vol3D:
                    if (SystemInfor((int)SYSTEMINFOR.Vol3D) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.Vol4D:
                    if (SystemInfor((int)SYSTEMINFOR.Vol4D) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.Vol5D:
                    if (SystemInfor((int)SYSTEMINFOR.Vol5D) != "")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.Vol6D:
                    if (SystemInfor((int)SYSTEMINFOR.Vol6D) != "")
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.RefVol1D:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol1D) != "")
                        buildRefVolTable();
                    break;
                // SystemInfor returns "" for RefVol2D and RefVol3D on this board, so neither of
                // these builders runs from here.
                case (int)SYSTEMINFOR.RefVol2D:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol2D) != "")
                        buildRefVolTable2();
                    break;
                case (int)SYSTEMINFOR.RefVol3D:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol3D) != "")
                        buildRefVolTable3();
                    break;
                case (int)SYSTEMINFOR.RefVol4D:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol4D) != "")
                        buildRefVolTable4();
                    break;
                case (int)SYSTEMINFOR.RefVol5D:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol5D) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.RefVol6D:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol6D) != "")
                        buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.RefVol7D:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol7D) != "")
                        buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.RefVol8D:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol8D) != "")
                        buildRefVolTable8();
                    break;
                case (int)SYSTEMINFOR.VolOffset1D:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset1D) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.VolOffset2D:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset2D) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.VolOffset3D:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset3D) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.VolOffset4D:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset4D) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.VolOffset5D:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset5D) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.VolOffset6D:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset6D) != "")
                        buildVolOffsetTable6();
                    break;
                // Fan alarm choices are 50 strings, "100 rpm" to "5000 rpm" in steps of 100,
                // appended on each call.
                case (int)SYSTEMINFOR.HFanTD:
                    string s;
                    for (int i = 1; i <= 50; i++)
                    {
                        s = (i * 100) + " rpm";
                        csFanThreshold.Add(s);
                    }
                    break;
                // CFanC and HFanC share this case, and each call appends the same four percentage
                // strings to csFanCtl.
                case (int)SYSTEMINFOR.CFanC:
                case (int)SYSTEMINFOR.HFanC:
                    csFanCtl.Add("100"); // 100 %
                    csFanCtl.Add("75"); // 75 %
                    csFanCtl.Add("50"); // 50 %
                    csFanCtl.Add("25"); // 25 %
                    break;

            }

        }
        /// <summary>
        /// DDRRef: bytes 254 down to 129 give 124000 to 249000, then bytes 0 to 127 give 250000 to
        /// 377000, in steps of 1000 across 254 positions.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs((i - 254) * (125000) / (-125)));
            }

            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs((i) * (127000) / (127)));
            }
        }

        /// <summary>
        /// Builds DDRRef2 around half the current DRAM voltage. The lower segment rises from 12000
        /// to just below that midpoint, and the upper segment rises from the midpoint to 123500,
        /// both in steps of 500. It reads hardware, so the result depends on when it runs.
        /// </summary>
        private void buildRefVolTable2()
        {
            int i = 0;

            // Reads Vol6 from the device. This refreshes m_Vol6 and returns the position in i,
            // which is -1 when the byte is not in Vol6ToSMBVal.
            getVol((int)SYSTEMINFOR.Vol6D, ref i, true);

            // Example: Vol6 at 120000 gives a midpoint of 60000. An unmatched reading also uses
            // 60000.
            long nVol6_Vol = i >=0 ?  vt.Vol6[i] / 2 : 60000;

            long VOL_063_REFVREF_SMB_SLV       = 0x01;
            long VOL_063_REFVREF_SMB_MAX_VAL   = nVol6_Vol - 500;

            long VOL_064_REFVREF_SMB_SLV       = 0x80;
            long VOL_064_REFVREF_SMB_MAX_VAL   = nVol6_Vol;


            // The lists are cleared first, so a rebuild replaces the table instead of appending to
            // it.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // Example with a midpoint of 60000: the lower top is 59500, so nMaxVol = (59500 -
            // 12000) / 500 + 1 = 96, and the first loop emits bytes 96 down to 1.
            int nMaxVol = ((int)(VOL_063_REFVREF_SMB_MAX_VAL - 12000) / 500)+1;
            int nTmpVol = 0;

            nTmpVol = nMaxVol;
            //負壓到0
            for (long INPUT_VOL = nMaxVol; INPUT_VOL >= VOL_063_REFVREF_SMB_SLV; INPUT_VOL--)
            {
                // Bytes are capped at 127, because 128 and up belong to the upper segment. With a
                // higher midpoint, for example Vol6 at 160000 giving nMaxVol 136, several
                // positions share byte 127.
                vt.DDRRef2ToSMBVal.Add((INPUT_VOL > 127 ? 127 : (int)INPUT_VOL));
                // Works out to 12000 + (nTmpVol - INPUT_VOL) * 500 when the span divides evenly.
                // For the example, byte 96 gives 12000 and byte 1 gives 59500.
                vt.DDRRef2.Add((12000 + Math.Abs(((int)INPUT_VOL - nTmpVol) * (VOL_063_REFVREF_SMB_MAX_VAL - 12000) / (VOL_063_REFVREF_SMB_SLV - nTmpVol))));
            }

            //0到正壓
            int nTmpMaxVol = (int)((123500 - VOL_064_REFVREF_SMB_MAX_VAL) / 500) + (int)VOL_064_REFVREF_SMB_SLV;
            // With a midpoint of 60000, nTmpMaxVol = (123500 - 60000) / 500 + 128 = 255, so the
            // upper loop covers bytes 128 to 255.
            nTmpVol = (int)VOL_064_REFVREF_SMB_SLV;

            for (long INPUT_VOL = VOL_064_REFVREF_SMB_SLV; INPUT_VOL <= nTmpMaxVol; INPUT_VOL++)
            {
                // Bytes are capped at 254, so in the example the last position (255) is written as
                // 254. Position 224 in total holds 123500.
                vt.DDRRef2ToSMBVal.Add((INPUT_VOL > 254 ? 254 : (int)INPUT_VOL));
                vt.DDRRef2.Add(VOL_064_REFVREF_SMB_MAX_VAL + Math.Abs(((int)INPUT_VOL - nTmpVol) * (123500 - VOL_064_REFVREF_SMB_MAX_VAL) / ((int)nTmpMaxVol - nTmpVol)));
            }
        }

        /// <summary>
        /// Fixed-layout variant of the DDRRef2 layout, filling DDRRef3: bytes 96 down to 1 give
        /// 12000 to 59500, then bytes 128 to 255 give 60000 to 123500, in steps of 500. No method
        /// here reads DDRRef3.
        /// </summary>
        private void buildRefVolTable3()
        {
            for (int i = 96; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs((i - 96) * (47500) / (-95)));
            }

            for (int i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs((i - 128) * (63500) / (127)));
            }
        }

        private void buildRefVolTable4()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + Math.Abs((i - 168) * (39000) / (-39)));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + Math.Abs((i) * (100000) / (100)));
            }
        }

        /// <summary>
        /// Same layout as Vol1: a -1 sentinel, then 60000 to 155000 in steps of 500. It is written
        /// through ISL or setGTVol, so it has no byte list.
        /// </summary>
        private void buildRefVolTable5()
        {
            long refVol5_FirstVal = 60000;
            long refVol5_LastVal  = 155000;

            long refVol5_1P1R = 0;

            int  refVol5_Round = 0;

            vt.DDRRef5.Add(-1);

            do
            {
                refVol5_1P1R = refVol5_FirstVal + refVol5_Round * 500;
                vt.DDRRef5.Add(refVol5_1P1R);
                refVol5_Round++;
            }
            while (refVol5_1P1R != refVol5_LastVal);
        }

        private void buildRefVolTable6()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + Math.Abs((i - 168) * (39000) / (-39)));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + Math.Abs((i) * (100000) / (100)));
            }
        }
        /// <summary>
        /// DDRRef7 has a single segment: bytes 128 to 148 give 100000 to 120000, 21 positions in
        /// steps of 1000.
        /// </summary>
        private void buildRefVolTable7()
        {
            for (int i = 128; i <= 148; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(100000 + Math.Abs((i - 128) * (20000) / (20)));
            }
        }

        private void buildRefVolTable8()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + Math.Abs((i - 168) * (39000) / (-39)));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(100000 + Math.Abs((i) * (100000) / (100)));
            }
        }

        /// <summary>
        /// Applies position pos of a rail's table to the hardware. pos must be valid for that
        /// rail's list, or the indexer throws. Hidden rails write nothing, except the GPIO calls
        /// for RefVol1 to RefVol3, which run before the visibility check.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RingMutilperD:
                    // The ring multiplier is set from the RingRatio entry, which may be the -1
                    // that getVol uses for a multiplier of 0 or 83.
                    if (SystemInfor((int)SYSTEMINFOR.RingMutilperD) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)SYSTEMINFOR.Vol1D:
                    if (SystemInfor((int)SYSTEMINFOR.Vol1D) != "")
                    {
                        // With ISL support, the table value goes straight to controller channel 0.
                        // Without it, the value is applied both as the core voltage and as the
                        // ring voltage.
                        if (bSupportISL)
                        {
                            isl95858.setVolReg(0x80, (int)vt.Vol1[pos], 0);
                        }
                        else
                        {
                            setVol1((int)vt.Vol1[pos]);
                            setRingVol((int)vt.Vol1[pos]);
                            // Setting the "on" flag makes later getVol calls skip the BIOS setting
                            // and read the offset instead, since the BIOS value no longer reflects
                            // what was written.
                            read_INI.IniWriteValue("VOL", "CPU", "on");

                        }
                    }
                    break;
                case (int)SYSTEMINFOR.Vol2D:
                    if (SystemInfor((int)SYSTEMINFOR.Vol2D) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV,
                                                      (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT,
                                                      vt.Vol2ToSMBVal[pos] == 128 ? 0x00 : (int)vt.Vol2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Vol3D:
                    if (SystemInfor((int)SYSTEMINFOR.Vol3D) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV,
                                                      (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT,
                                                      vt.Vol3ToSMBVal[pos] == 128 ? 0x00 : (int)vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Vol4D:
                    if (SystemInfor((int)SYSTEMINFOR.Vol4D) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV,
                                                      (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT,
                                                      vt.Vol4ToSMBVal[pos] == 128 ? 0x00 : (int)vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Vol5D:
                    if (SystemInfor((int)SYSTEMINFOR.Vol5D) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV,
                                                      (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT,
                                                      vt.Vol5ToSMBVal[pos] == 128 ? 0x00 : (int)vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Vol6D:
                    if (SystemInfor((int)SYSTEMINFOR.Vol6D) != "")
                    {
                        int i = 0;
                        // This is the current DRAM position, and the writes below walk from here
                        // to pos. If the reading is not in the table, i is -1 and pos is then
                        // written directly.
                        getVol((int)SYSTEMINFOR.Vol6D, ref i, true);
                        if (i < 0)
                            i = pos;

                        // Walks toward pos in steps of at most five positions, writing each
                        // intermediate byte. For example, going from position 60 to 72 writes
                        // positions 65, 70 and then 72.
                        if (pos >= i)
                        {
                            // Because this is a do-while, a target equal to the current position
                            // is still written once.
                            do
                            {
                                // Moves five positions up, or lands on pos when it is within five.
                                // The loop therefore always ends with pos written.
                                i = pos > (i + 5) ? i + 5 : pos;

                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV,
                                                              (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT,
                                                              vt.Vol6ToSMBVal[i] == 128 ? 0x00 : (int)vt.Vol6ToSMBVal[i]);
                            }
                            while (pos != i);
                        }
                        else
                        {
                            do
                            {
                                // The downward walk mirrors the upward one: five positions at a
                                // time until pos is reached.
                                i = pos < (i - 5) ? i - 5 : pos;

                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV,
                                                              (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT,
                                                              vt.Vol6ToSMBVal[i] == 128 ? 0x00 : (int)vt.Vol6ToSMBVal[i]);
                            }

                            while (pos != i);
                            
                        }
                       
                    }
                    break;
                case (int)SYSTEMINFOR.RefVol1D:
                    // The Super I/O GPIO call runs before the visibility check, so it takes effect
                    // even when no byte is written afterwards.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);
                    if (SystemInfor((int)SYSTEMINFOR.RefVol1D) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV,
                                                      (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT,
                                                      vt.DDRRefToSMBVal[pos] == 128 ? 0x00 : (int)vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.RefVol2D:
                    //set GPIO (int)3 : low
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);
                    if (SystemInfor((int)SYSTEMINFOR.RefVol2D) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV,
                                                      (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT,
                                                      vt.DDRRef2ToSMBVal[pos] == 128 ? 0x00 : (int)vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.RefVol3D:
                    //set GPIO (int)3 : low
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);
                    // RefVol3 writes to its own address and port but takes its byte from DDRRef2,
                    // the same table RefVol2 uses.
                    if (SystemInfor((int)SYSTEMINFOR.RefVol3D) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV,
                                                      (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT,
                                                      vt.DDRRef2ToSMBVal[pos] == 128 ? 0x00 : (int)vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.RefVol4D:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol4D) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV,
                                                      (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT,
                                                      vt.DDRRef4ToSMBVal[pos] == 128 ? 0x00 : (int)vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.RefVol5D:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol5D) != "")
                    {
                        // Mirrors Vol1D: ISL channel 1 when supported. Otherwise setGTVol applies
                        // the value, and the INI "GPU" flag makes getVol use getGTOffset from then
                        // on.
                        if (bSupportISL)
                        {
                            isl95858.setVolReg(0x80, (int)vt.DDRRef5[pos], 1);
                        }
                        else
                        {
                            setGTVol((int)vt.DDRRef5[pos]);
                            read_INI.IniWriteValue("VOL", "GPU", "on");
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.RefVol6D:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol6D) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV,
                                                      (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT,
                                                      vt.DDRRef6ToSMBVal[pos] == 128 ? 0x00 : (int)vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.RefVol7D:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol7D) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV,
                                                      (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT,
                                                      vt.DDRRef7ToSMBVal[pos] == 128 ? 0x00 : (int)vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.RefVol8D:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol8D) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV,
                                                      (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT,
                                                      vt.DDRRef8ToSMBVal[pos] == 128 ? 0x00 : (int)vt.DDRRef8ToSMBVal[pos]);
                    break;
                // The channel numbers follow the same Offset→channel mapping as getVol (0, 2, 1,
                // 3, 4, 5), so a value written here is read back from the same channel.
                case (int)SYSTEMINFOR.VolOffset1D:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset1D) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset2D:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset2D) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset3D:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset3D) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset4D:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset4D) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset5D:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset5D) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset6D:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset6D) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;

            }
        }

        /// <summary>
        /// Returns a feature's display label or flag. An empty string means the feature is hidden,
        /// and getVol, setVol and buildTable all test for that. Codes without a case return "".
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string ret = "";
            byte vtmp;
            switch (info)
            {
                case (int)SYSTEMINFOR.CMP:
                    ret = "Intel";
                    break;
                case (int)SYSTEMINFOR.CMPU:
                    ret = sMB;
                    break;
                case (int)SYSTEMINFOR.NBP:
                    ret = "Intel";
                    break;
                case (int)SYSTEMINFOR.NBPU:
                    ret = sMB;
                    break;
                case (int)SYSTEMINFOR.SBP:
                    ret = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.SBPU:
                    ret = "NCT6793D";
                    break;                
                case (int)SYSTEMINFOR.RingMutilperD:
                    // The ring ratio is offered only while the CPU mailbox is not locked.
                    if (!this.CPU.LockMailBox())
                    {
                        // Requires vt.Multiplier to be non-empty. The label appears only when the
                        // last multiplier entry is 83.
                        ret = (vt.Multiplier[vt.Multiplier.Count - 1].Equals(83.0f)) ? "Ring Ratio" : "";
                    }
                    else
                    {
                        ret = "";
                    }                        
                    break;
                case (int)SYSTEMINFOR.CPURatioD:
                    ret = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.GFXRatio:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.GFXFreq:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.FSBD:
                    break;
                case (int)SYSTEMINFOR.RAMRatioD:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.IPUD:
                    ret="1";
                    break;
                case (int)SYSTEMINFOR.Vol1D:
                    // Core voltage, GT voltage and EIST depend on whether sMB contains "Z1", so
                    // those features, and their tables, are tied to the board string.
                    ret= sMB.Contains("Z1") ? "CPU Core voltage" : "";
                    break;
                case (int)SYSTEMINFOR.Vol2D:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.Vol3D:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.Vol4D:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.Vol5D:
                    ret = "";
                    break;
                // DRAM voltage is always shown, so Vol6 is always built, and setVol's stepped
                // write and buildRefVolTable2 can always read it.
                case (int)SYSTEMINFOR.Vol6D:
                    ret="DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.RefVolD:
                    ret = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.RefVol1D:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.RefVol2D:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.RefVol3D:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.RefVol4D:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.RefVol5D:
                    ret = sMB.Contains("Z1") ? "GT voltage" : "";
                    break;
                case (int)SYSTEMINFOR.RefVol6D:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.RefVol7D:
                    // Of the reference rails, only RefVol7 is shown, so DDRRef7 is the reference
                    // table that gets built, apart from RefVol5 on "Z1" boards.
                    ret = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.RefVol8D:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.VolOffset1D:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.VolOffset2D:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.VolOffset3D:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.VolOffset4D:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.VolOffset5D:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.VolOffset6D:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.HWMonitorVolt1:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.HWMonitorVolt2:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.HWMonitorVolt3:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.HWMonitorVolt4:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.HWMonitorVolt5:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.HWMonitorVolt6:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.HWMonitorVolt7:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.HFanM:
                    break;
                case (int)SYSTEMINFOR.HFanC:
                    ret = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.HFanT:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.HFanTD:                    
                    break;
                case (int)SYSTEMINFOR.CFanC:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.CFanM:
                    ret = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.CFanT:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.CFanTD:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.NumofCore:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.EIST:
                    ret = sMB.Contains("Z1") ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.TVB:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.PP:
                    ret = "CPU";
                    break;
                case (int)SYSTEMINFOR.SA:
                    ret = "System";
                    break;
                case (int)SYSTEMINFOR.HDD:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.CODEC:
                    ret = "Realtek";
                    break;
                case (int)SYSTEMINFOR.LAN:
                    ret = "Realtek";
                    break;
                case (int)SYSTEMINFOR.M_2:
                    vtmp = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // The feature is shown when bit 7 of the value from get_NewBios is set.
                    // Shifting a byte right by 7 leaves only that bit.
                    ret = (vtmp >> 7) == 0x01 ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.PCIe_1:
                    vtmp = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masks everything except bit 6, then shifts it down, so the result is "1"
                    // only when that bit is set.
                    vtmp &= 0x40;
                    ret = (vtmp >> 6) == 0x01 ? "1" : "";
                    break;
            }

            return ret;
        }

    }
}
