/*
 * Implements the Mainboard hooks for one board model. It builds index tables that pair selectable
 * voltages with SMBus regulator codes, reads current settings back as table positions, writes a
 * chosen position to the hardware, and reports which items the board offers and how they are
 * labelled. The constructor fills the shared vt tables and fan lists through buildTable. getVol,
 * setVol, getVolDefault, IsWarningLevel and getWarningLevel then all work on positions in those
 * same tables. Most table builds and hardware accesses are gated on SystemInfor returning a
 * non-empty string for the item. Table values are divided by 100000 on the way out of getVol, so
 * 120000 comes back as 1.2, and the INI flags written by setVol change where getVol later reads
 * the CPU core and GT voltages from.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Threading.Tasks;

namespace CommandCenter.MB.Z270
{
    /// <summary>
    /// Board-specific Mainboard subclass: it declares only the two enums below and works on
    /// inherited state (vt tables, m_* caches, read_INI, sMB, the fan lists).
    /// </summary>
    class MS7A66_1 : Mainboard
    {
        /// <summary>
        /// Pairs of SMBus slave address (_SLV) and register (_PORT) for the regulators getVol reads
        /// and setVol writes. VOL2 to VOL6 serve CPU_SA_1, CPU_IO_1, PLLOC_1, RAM_VOH_1 and
        /// RAM_VIN_1 in that order. Several members share a value, which C# enums allow, so they
        /// are only ever cast to byte or int here; ToString could not tell them apart.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN       = 0xD2,

            /// <summary>
            /// VOL1 and REFVOL5 sit in the slots of CPU_1 and DDR_REF_4, which getVol and setVol
            /// handle through BIOS data, setVol1 and setGTVol rather than through an SMBus
            /// register.
            /// </summary>
            VOL1_SLV = 0x8A,
            VOL1_PORT = 0xff,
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

            /// <summary>
            /// REFVOL1 to REFVOL4 go with DDR_REF_1, DDR_REF_1A, DDR_REF_2 and DDR_REF_3; REFVOL6
            /// to REFVOL10 go with DDR_REF_5, DDR_REF_PCH, DDR_REF_STPLL, DDR_REF_11 and
            /// DDR_REF_12.
            /// </summary>
            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 0x03,
            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 0x01,
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 0x02,
            REFVOL4_SLV = 0x2A,
            REFVOL4_PORT = 0x01,
            REFVOL5_SLV = 0x8A,
            REFVOL5_PORT = 0XFF,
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
        }

        /// <summary>
        /// Limits that IsWarningLevel and getWarningLevel compare with table entries. The voltage
        /// limits are in table units, so Vol1_Upper 136000 matches a getVol result of 1.36. The FSB
        /// pair is compared directly with vt.FSB entries.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// getWarningLevel uses the positions of these two values in vt.FSB as the safe range;
            /// IsWarningLevel flags any entry outside them.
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
            Vol6_Upper = 141000,
            Vol6_Lower = 0000,

            /// <summary>
            /// Each RefVol limit is checked against the table named with the same number (RefVol4
            /// against DDRRef4 and so on), not against the DDR_REF item number.
            /// </summary>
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
            RefVol9_Upper = 116000,
            RefVol9_Lower = 0000,
            RefVol10_Upper = 350000,
            RefVol10_Lower = 0000,

            /// <summary>
            /// Offset tables hold index × 100, so 5000 is index 50, 10000 index 100 and 20000 index
            /// 200.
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
        /// read_INI has to exist before getVol or setVol runs, since the Ring, CPU_1 and DDR_REF_4
        /// paths read or write its VOL section.
        /// </summary>
        public MS7A66_1()
        {
            // Settings file under the folder held in MOTHERBOARD_VARIABLE.strWindir; its VOL
            // section carries the Ring, CPU and GPU keys used by getVol and setVol.
            read_INI = new Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");
            // Runs buildTable for the integer values 0 through 31 concurrently, logging each as
            // its SYSTEMINFOR name. Parallel.For returns only after every iteration has finished,
            // so the tables are complete when the constructor goes on, but the iterations run in
            // no fixed order.
            System.Threading.Tasks.Parallel.For(0, 32, i =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((Mainboard.SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            }
            );

            // Board-specific temperature and system fan values stored in fields inherited from
            // Mainboard.
            nSystemp = 0x92;
            nSysFan1 = 0xC0;
            nSysFan1_Bank = 1;
            nSysFan1_Speed = 1;
            nDefaultSysFan_1 = 0;
            nDefaultSysFanSpeed_1 = 0x3F;
        }

        #region Override

        /// <summary>
        /// Returns the current setting of item Vol divided by 100000 and sets pos1 to its position
        /// in the item's table. With bHWAction false nothing is read: pos1 stays 0 and the cached
        /// m_* value from the last hardware read is returned. With bHWAction true, and when
        /// SystemInfor offers the item, the value is taken from BIOS data, an SMBus regulator or
        /// the Super I/O monitor, and the cache is updated. Items without a case return 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float rtnVal = 0;
            byte SMBGet8;
            List<string> os_ret = new List<string>();
            string vol_val = "";
            bool bIsFind = false;

            pos1 = 0;
            switch ((SYSTEMINFOR)Vol)
            {
                // For the ring ratio, rtnVal ends up holding the table index, not the ratio, so
                // callers take the result from pos1.
                case SYSTEMINFOR.Ring_Ratio:
                    {
                        if (bHWAction)
                        {
                            // The hardware path runs only while SystemInfor offers Ring_Ratio,
                            // which depends on CPU.LockMailBox returning false.
                            if (!SystemInfor((int)SYSTEMINFOR.Ring_Ratio).Equals(""))
                            {
                                // A value stored under VOL/Ring in the INI file wins over the BIOS
                                // data. Convert.ToInt16 below throws on a non-numeric entry, since
                                // only the BIOS branch sits in a try.
                                vol_val = read_INI.IniReadValue("VOL", "Ring");
                                if (string.IsNullOrWhiteSpace(vol_val))
                                {
                                    // GetBIOS sets bIsFind. When the item is missing or its text
                                    // fails to parse, rtnVal becomes -1 and pos1 is whatever
                                    // IndexOf gives for -1.
                                    vol_val = Class_MSIBIOSDataService.GetBIOS(ref os_ret, "Ring Ratio", ref bIsFind);
                                    if (bIsFind == true)       
                                    {
                                        try
                                        {
                                            rtnVal = (float)Class_LogMessage.StringToInt(vol_val);
                                        }
                                        catch (System.Exception)
                                        {                                                                                              
                                            rtnVal = -1;                                            
                                        }    
                                    }
                                    else
                                        rtnVal = -1;            
                                }
                                else
                                    rtnVal = Convert.ToInt16(vol_val);

                                // IndexOf gives -1 when the ratio is not in vt.RingRatio.
                                pos1 = vt.RingRatio.IndexOf(rtnVal);
                            }
                        }
                        // Outside the hardware path pos1 is 0, so the ring case then returns 0.
                        rtnVal = pos1;
                    }
                    break;
                // Source order for the core voltage: if setVol has stored VOL/CPU=on,
                // getVCoreOffset supplies the value. Otherwise the BIOS item is tried, then the
                // Overclocking-section lookup, and getVCoreOffset is the fallback when neither is
                // found, the text does not parse, or the value is not positive.
                case SYSTEMINFOR.CPU_1:
                    {
                        if (bHWAction)
                        {
                            if (!SystemInfor((int)SYSTEMINFOR.CPU_1).Equals(""))
                            {
                                if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                                {
                                    vol_val = Class_MSIBIOSDataService.GetBIOS(ref os_ret, "CPU Core Voltage", ref bIsFind);
                                    // The fallback name carries a trailing space and names the
                                    // Overclocking section; GetBIOSC sets bIsFind again for the
                                    // test below.
                                    if (bIsFind == false)
                                        vol_val = Class_MSIBIOSDataService.GetBIOSC(ref os_ret, "CPU Core Voltage ", "Overclocking", ref bIsFind);
                                        
                                    if (bIsFind == true)       
                                    {
                                        try
                                        {
                                            int vol = (int)Class_LogMessage.StringToInt(vol_val);
                                            // A positive BIOS value is multiplied by 100 into
                                            // table units, so 1200 becomes 120000 and is returned
                                            // as 1.2.
                                            m_Vol1 = vol > 0 ? vol * 100 : getVCoreOffset();
                                        }
                                        catch (System.Exception)
                                        {                                                                                              
                                            m_Vol1 = getVCoreOffset();
                                        }    
                                    }
                                    else
                                        m_Vol1 = getVCoreOffset();    
                                }
                                else
                                    m_Vol1 = getVCoreOffset();

                                // Snaps the raw value to a table entry. Entries are ordered by
                                // GetVoltageDiscount against m_Vol1, and the first, lowest-scoring
                                // one is taken; OrderBy is stable, so ties keep the earlier entry.
                                // IndexOf then finds that entry's first position. First throws if
                                // vt.Vol1 is empty, so the table must have been built.
                                pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p))
                                .First());
                                // Replacing m_Vol1 with the table entry keeps the cache and pos1
                                // describing the same setting.
                                if (pos1 >= 0 && pos1 < vt.Vol1.Count())
                                    m_Vol1 = vt.Vol1[pos1];
                            }
                        }
                        rtnVal = m_Vol1;
                    }
                    break;
                // SA voltage is read straight from its regulator; the code read back is looked up
                // in Vol2ToSMBVal to get the position.
                case SYSTEMINFOR.CPU_SA_1:
                    {
                        if (bHWAction)
                        {
                            if (!SystemInfor((int)SYSTEMINFOR.CPU_SA_1).Equals(""))
                            {
                                SMBGet8 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                                // Vol2ToSMBVal stores code 0x80 (index 45, value 105000) and has
                                // no 0, so a raw 0 is turned into 0x80 before the lookup. setVol
                                // does the reverse when writing.
                                SMBGet8 = SMBGet8 == 0 ? (byte)0x80 : SMBGet8;
                                // pos1 is -1 for a code the table lacks; the range check below
                                // then leaves m_Vol2 at its previous value.
                                pos1 = vt.Vol2ToSMBVal.IndexOf(SMBGet8);

                                if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                                    m_Vol2 = vt.Vol2[pos1];
                            }
                        }

                        // The cached value is returned whether or not this call refreshed it.
                        rtnVal = m_Vol2;
                    }
                    break;
                case SYSTEMINFOR.CPU_IO_1:
                    {
                        if (bHWAction)
                        {
                            if (!SystemInfor((int)SYSTEMINFOR.CPU_IO_1).Equals(""))
                            {
                                SMBGet8 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                                // Vol3ToSMBVal holds 0 (index 35, value 95000) and no 0x80, so
                                // here a raw 0x80 is folded to 0, the opposite of CPU_SA_1. Every
                                // table built from codes 129 and up followed by codes 0 and up
                                // uses this same fold.
                                SMBGet8 = SMBGet8 == 0x80 ? (byte)0 : SMBGet8;
                                pos1 = vt.Vol3ToSMBVal.IndexOf(SMBGet8);

                                if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                                    m_Vol3 = vt.Vol3[pos1];
                            }
                        }

                        rtnVal = m_Vol3;
                    }
                    break;
                case SYSTEMINFOR.PLLOC_1:
                    {
                        if (bHWAction)
                        {
                            if (!SystemInfor((int)SYSTEMINFOR.PLLOC_1).Equals(""))
                            {
                                // Same read and fold as CPU_IO_1 against the PLLOC table, where
                                // code 0 is index 40 (100000).
                                SMBGet8 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                                SMBGet8 = SMBGet8 == 0x80 ? (byte)0 : SMBGet8;
                                pos1 = vt.Vol4ToSMBVal.IndexOf(SMBGet8);

                                if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                                    m_Vol4 = vt.Vol4[pos1];
                            }
                        }

                        rtnVal = m_Vol4;
                    }
                    break;
                case SYSTEMINFOR.RAM_VOH_1:
                    {
                        if (bHWAction)
                        {
                            if (!SystemInfor((int)SYSTEMINFOR.RAM_VOH_1).Equals(""))
                            {
                                // Code 0 sits at index 60 (120000) in the Vol5 table.
                                SMBGet8 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                                SMBGet8 = SMBGet8 == 0x80 ? (byte)0 : SMBGet8;
                                pos1 = vt.Vol5ToSMBVal.IndexOf(SMBGet8);

                                if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                                    m_Vol5 = vt.Vol5[pos1];
                            }
                        }

                        rtnVal = m_Vol5;
                    }
                    break;
                case SYSTEMINFOR.RAM_VIN_1:
                    {
                        if (bHWAction)
                        {
                            if (!SystemInfor((int)SYSTEMINFOR.RAM_VIN_1).Equals(""))
                            {
                                // setVol and buildRefVolTable2 call this case with bHWAction true
                                // to learn the current Vol6 position.
                                SMBGet8 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                                SMBGet8 = SMBGet8 == 0x80 ? (byte)0 : SMBGet8;
                                pos1 = vt.Vol6ToSMBVal.IndexOf(SMBGet8);

                                if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                                    m_Vol6 = vt.Vol6[pos1];
                            }
                        }

                        rtnVal = m_Vol6;
                    }
                    break;
                case SYSTEMINFOR.DDR_REF_1:
                    {
                        if (bHWAction)
                        {
                            if (!SystemInfor((int)SYSTEMINFOR.DDR_REF_1).Equals(""))
                            {
                                // Code 0 is index 126 (250000) in the DDRRef table.
                                SMBGet8 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                                SMBGet8 = SMBGet8 == 0x80 ? (byte)0 : SMBGet8;
                                pos1 = vt.DDRRefToSMBVal.IndexOf(SMBGet8);
                                if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                    m_RefVol1 = vt.DDRRef[pos1];
                            }
                        }
                        rtnVal = m_RefVol1;
                    }
                    break;
                case SYSTEMINFOR.DDR_REF_1A:
                    {
                        if (bHWAction)
                        {
                            if (!SystemInfor((int)SYSTEMINFOR.DDR_REF_1A).Equals(""))
                            {
                                SMBGet8 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                                // DDR_REF_1A and DDR_REF_2 read different registers but share the
                                // DDRRef2 tables, so both need the 0-to-0x80 fold that table
                                // layout uses.
                                SMBGet8 = SMBGet8 == 0 ? (byte)0x80 : SMBGet8;
                                pos1 = vt.DDRRef2ToSMBVal.IndexOf(SMBGet8);
                                if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                                    m_RefVol2 = vt.DDRRef2[pos1];
                            }
                        }
                        rtnVal = m_RefVol2;
                    }
                    break;
                case SYSTEMINFOR.DDR_REF_2:
                    {
                        if (bHWAction)
                        {
                            if (!SystemInfor((int)SYSTEMINFOR.DDR_REF_2).Equals(""))
                            {
                                SMBGet8 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                                SMBGet8 = SMBGet8 == 0 ? (byte)0x80 : SMBGet8;
                                // DDR_REF_2 reads REFVOL3 but looks its code up in
                                // DDRRef2ToSMBVal, the table shared with DDR_REF_1A.
                                pos1 = vt.DDRRef2ToSMBVal.IndexOf(SMBGet8);
                                if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                                    m_RefVol3 = vt.DDRRef2[pos1];
                            }
                        }
                        rtnVal = m_RefVol3;
                    }
                    break;
                case SYSTEMINFOR.DDR_REF_3:
                    {
                        if (bHWAction)
                        {
                            if (!SystemInfor((int)SYSTEMINFOR.DDR_REF_3).Equals(""))
                            {
                                SMBGet8 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                                SMBGet8 = SMBGet8 == 0x80 ? (byte)0 : SMBGet8;
                                // DDR_REF_3 reads REFVOL4 and looks up the DDRRef4 tables, whose
                                // code 0 is index 40.
                                pos1 = vt.DDRRef4ToSMBVal.IndexOf(SMBGet8);
                                if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                                    m_RefVol4 = vt.DDRRef4[pos1];
                            }
                        }
                        rtnVal = m_RefVol4;
                    }
                    break;
                case SYSTEMINFOR.DDR_REF_4:
                    {
                        if (bHWAction)
                        {
                            if (!SystemInfor((int)SYSTEMINFOR.DDR_REF_4).Equals(""))
                            {
                                // Same source order as CPU_1, but for the GT voltage. VOL/GPU=on,
                                // written by setVol, sends the read to getGTOffset; otherwise the
                                // BIOS item is tried, then the Overclocking-section lookup with an
                                // extra "false" argument.
                                if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                                {
                                    vol_val = Class_MSIBIOSDataService.GetBIOS(ref os_ret, "CPU GT Voltage", ref bIsFind);                                        
                                    if (!bIsFind)
                                        vol_val = Class_MSIBIOSDataService.GetBIOSC(ref os_ret, "CPU GT Voltage ", "Overclocking", ref bIsFind, "false");                                    
                                    if (bIsFind == true)       
                                    {
                                        try
                                        {
                                            int vol = (int)Class_LogMessage.StringToInt(vol_val);
                                            // Positive BIOS values are scaled by 100 into table
                                            // units, as for CPU_1.
                                            m_RefVol5 = vol > 0 ? vol * 100 : getGTOffset();
                                        }
                                        catch (System.Exception)
                                        {
                                            m_RefVol5 = getGTOffset();
                                        }    
                                    }
                                    else
                                        m_RefVol5 = getGTOffset();    
                                }
                                else
                                    m_RefVol5 = getGTOffset();

                                // Snaps to an entry the same way as CPU_1. DDRRef5 is a plain
                                // value list with -1 at index 0 and has no code table.
                                pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p))
                                .First());
                                if (pos1 >= 0 && pos1 < vt.DDRRef5.Count())
                                    m_RefVol5 = vt.DDRRef5[pos1];
                            }
                        }
                        rtnVal = m_RefVol5;
                    }
                    break;
                case SYSTEMINFOR.DDR_REF_5:
                    {
                        if (bHWAction)
                        {
                            if (!SystemInfor((int)SYSTEMINFOR.DDR_REF_5).Equals(""))
                            {
                                SMBGet8 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                                SMBGet8 = SMBGet8 == 0x80 ? (byte)0 : SMBGet8;
                                // DDR_REF_5 reads REFVOL6 and looks up the DDRRef6 tables (code 0
                                // at index 40).
                                pos1 = vt.DDRRef6ToSMBVal.IndexOf(SMBGet8);
                                if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                                    m_RefVol6 = vt.DDRRef6[pos1];
                            }
                        }
                        rtnVal = m_RefVol6;
                    }
                    break;
                case SYSTEMINFOR.DDR_REF_PCH:
                    {
                        if (bHWAction)
                        {
                            if (!SystemInfor((int)SYSTEMINFOR.DDR_REF_PCH).Equals(""))
                            {
                                SMBGet8 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                                // DDRRef7ToSMBVal runs 40 down to 1, then 128 to 228, so it holds
                                // 0x80 (index 40, value 100000) and no 0; a raw 0 therefore
                                // becomes 0x80.
                                SMBGet8 = SMBGet8 == 0x00 ? (byte)0x80 : SMBGet8;
                                pos1 = vt.DDRRef7ToSMBVal.IndexOf(SMBGet8);
                                if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                                    m_RefVol7 = vt.DDRRef7[pos1];
                            }
                        }
                        rtnVal = m_RefVol7;
                    }
                    break;
                case SYSTEMINFOR.DDR_REF_STPLL:
                    {
                        if (bHWAction)
                        {
                            if (!SystemInfor((int)SYSTEMINFOR.DDR_REF_STPLL).Equals(""))
                            {
                                SMBGet8 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                                SMBGet8 = SMBGet8 == 0x80 ? (byte)0x00 : SMBGet8;
                                // REFVOL8 against the DDRRef8 tables, code 0 at index 40.
                                pos1 = vt.DDRRef8ToSMBVal.IndexOf(SMBGet8);
                                if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                                    m_RefVol8 = vt.DDRRef8[pos1];
                            }
                        }
                        rtnVal = m_RefVol8;
                    }
                    break;
                case SYSTEMINFOR.DDR_REF_11:
                    {
                        if (bHWAction)
                        {
                            if (!SystemInfor((int)SYSTEMINFOR.DDR_REF_11).Equals(""))
                            {
                                SMBGet8 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
                                SMBGet8 = SMBGet8 == 0x80 ? (byte)0x00 : SMBGet8;
                                // REFVOL9 against the DDRRef9 tables, code 0 at index 35.
                                pos1 = vt.DDRRef9ToSMBVal.IndexOf(SMBGet8);
                                if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                                    m_RefVol9 = vt.DDRRef9[pos1];
                            }
                        }
                        rtnVal = m_RefVol9;
                    }
                    break;
                case SYSTEMINFOR.DDR_REF_12:
                    {
                        if (bHWAction)
                        {
                            if (!SystemInfor((int)SYSTEMINFOR.DDR_REF_12).Equals(""))
                            {
                                SMBGet8 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
                                SMBGet8 = SMBGet8 == 0x80 ? (byte)0x00 : SMBGet8;
                                // REFVOL10 against the DDRRef10 tables, code 0 at index 10
                                // (330000).
                                pos1 = vt.DDRRef10ToSMBVal.IndexOf(SMBGet8);
                                if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                                    m_RefVol10 = vt.DDRRef10[pos1];
                            }
                        }
                        rtnVal = m_RefVol10;
                    }
                    break;
                case SYSTEMINFOR.CPU_OFFSET_1:
                    {
                        if (bHWAction)
                        {
                            if (!SystemInfor((int)SYSTEMINFOR.CPU_OFFSET_1).Equals(""))
                            {
                                // getVolOffset takes a domain number: 0 for CPU, 2 for SA, 1 for
                                // IO, 3 for PLLOC, 4 for VOH and 5 for VIN. setVol passes the same
                                // numbers to setVolOffset, so the two switches must change
                                // together.
                                m_VolOffset1 = getVolOffset(0);
                                // Offset tables hold index × 100, so an offset of 2500 gives pos1
                                // 25. A value that is not a multiple of 100, or is above 99000,
                                // gives -1. Unlike the regulator cases, the cache keeps the raw
                                // reading either way.
                                pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                            }
                        }
                        rtnVal = m_VolOffset1;
                    }
                    break;
                case SYSTEMINFOR.CPU_SA_OFFSET_1:
                    {
                        if (bHWAction)
                        {
                            if (!SystemInfor((int)SYSTEMINFOR.CPU_SA_OFFSET_1).Equals(""))
                            {
                                m_VolOffset2 = getVolOffset(2);
                                pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                            }
                        }
                        rtnVal = m_VolOffset2;
                    }
                    break;
                case SYSTEMINFOR.CPU_IO_OFFSET_1:
                    {
                        if (bHWAction)
                        {
                            if (!SystemInfor((int)SYSTEMINFOR.CPU_IO_OFFSET_1).Equals(""))
                            {
                                m_VolOffset3 = getVolOffset(1);
                                pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                            }
                        }
                        rtnVal = m_VolOffset3;
                    }
                    break;
                case SYSTEMINFOR.PLLOC_OFFSET_1:
                    {
                        if (bHWAction)
                        {
                            if (!SystemInfor((int)SYSTEMINFOR.PLLOC_OFFSET_1).Equals(""))
                            {
                                m_VolOffset4 = getVolOffset(3);
                                pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                            }
                        }
                        rtnVal = m_VolOffset4;
                    }
                    break;
                case SYSTEMINFOR.RAM_VOH_OFFSET_1:
                    {
                        if (bHWAction)
                        {
                            if (!SystemInfor((int)SYSTEMINFOR.RAM_VOH_OFFSET_1).Equals(""))
                            {
                                m_VolOffset5 = getVolOffset(4);
                                pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                            }
                        }
                        rtnVal = m_VolOffset5;
                    }
                    break;
                case SYSTEMINFOR.RAM_VIN_OFFSET_1:
                    {
                        if (bHWAction)
                        {
                            if (!SystemInfor((int)SYSTEMINFOR.RAM_VIN_OFFSET_1).Equals(""))
                            {
                                m_VolOffset6 = getVolOffset(5);
                                pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                            }
                        }
                        rtnVal = m_VolOffset6;
                    }
                    break;
                case SYSTEMINFOR.HW_VOL_CPU_CORE_VCCSA:
                    {
                        if (bHWAction)
                        {
                            if (!SystemInfor((int)SYSTEMINFOR.HW_VOL_CPU_CORE_VCCSA).Equals(""))
                            {
                                // Reads Super I/O monitor register 0x8B once, with no retry. The
                                // reading is multiplied by 100 here and divided by 100000 on
                                // return, so 1050 comes back as 1.05.
                                m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                            }
                        }
                        rtnVal = m_HWVol1 * 100;
                    }
                    break;
                case SYSTEMINFOR.HW_VOL_CPU_IO_VCCIO:
                    {
                        if (bHWAction)
                        {
                            if (!SystemInfor((int)SYSTEMINFOR.HW_VOL_CPU_IO_VCCIO).Equals(""))
                            {
                                // Reads until the value is positive, seven reads at most. nRetry
                                // counts 0 to 6, and the break fires on the read made when it is
                                // 6. If every read is zero or negative, the last reading is kept
                                // and returned.
                                int nRetry = 0;
                                do
                                {
                                    // This reading is doubled before caching, so a raw 525 comes
                                    // back as 1.05.
                                    m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                                    if (nRetry > 5)
                                        break;
                                    nRetry++;
                                }
                                while (m_HWVol2 <= 0);
                            }
                        }
                        rtnVal = m_HWVol2 * 100;
                    }
                    break;
                case SYSTEMINFOR.HW_VOL_PLL_OC_PLL_OC:
                    {
                        if (bHWAction)
                        {
                            if (!SystemInfor((int)SYSTEMINFOR.HW_VOL_PLL_OC_PLL_OC).Equals(""))
                            {
                                int nRetry = 0;
                                do
                                {
                                    // Same bounded retry as the VCCIO case, without doubling.
                                    m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                    if (nRetry > 5)
                                        break;
                                    nRetry++;
                                }
                                while (m_HWVol3 <= 0);
                            }
                        }
                        rtnVal = m_HWVol3 * 100;
                    }
                    break;
                case SYSTEMINFOR.HW_VOL_DRAM_VDDQ:
                    {
                        if (bHWAction)
                        {
                            if (!SystemInfor((int)SYSTEMINFOR.HW_VOL_DRAM_VDDQ).Equals(""))
                            {
                                int nRetry = 0;
                                do
                                {
                                    m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                                    if (nRetry > 5)
                                        break;
                                    nRetry++;
                                }
                                while (m_HWVol4 <= 0);
                            }
                        }
                        rtnVal = m_HWVol4 * 100;
                    }
                    break;
                case SYSTEMINFOR.HW_VOL_DRAM_VDD:
                    {
                        if (bHWAction)
                        {
                            if (!SystemInfor((int)SYSTEMINFOR.HW_VOL_DRAM_VDD).Equals(""))
                            {
                                int nRetry = 0;
                                do
                                {
                                    m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                                    if (nRetry > 5)
                                        break;
                                    nRetry++;
                                }
                                while (m_HWVol5 <= 0);
                            }
                        }
                        rtnVal = m_HWVol5 * 100;
                    }
                    break;
                case SYSTEMINFOR.HW_VOL_DDR_REF:
                    {
                        if (bHWAction)
                        {
                            if (!SystemInfor((int)SYSTEMINFOR.HW_VOL_DDR_REF).Equals(""))
                            {
                                int nRetry = 0;
                                do
                                {
                                    m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                    if (nRetry > 5)
                                        break;
                                    nRetry++;
                                }
                                while (m_HWVol6 <= 0);
                            }
                        }
                        rtnVal = m_HWVol6 * 100;
                    }
                    break;
                case SYSTEMINFOR.HW_VOL_DDR_REF2:
                    {
                        if (bHWAction)
                        {
                            if (!SystemInfor((int)SYSTEMINFOR.HW_VOL_DDR_REF2).Equals(""))
                            {
                                int nRetry = 0;
                                do
                                {
                                    m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                    if (nRetry > 5)
                                        break;
                                    nRetry++;
                                }
                                while (m_HWVol7 <= 0);
                            }
                        }
                        rtnVal = m_HWVol7 * 100;
                    }
                    break;
            }
            // Every case meets here: table units are divided by 100000, so 120000 returns 1.2. For
            // Ring_Ratio the divided number is an index, and callers use pos1 instead.
            return rtnVal / 100000;
        }

        /// <summary>
        /// Returns the table position of an item's default setting, as a double. For SMBus items
        /// that is the position of code 0 or 0x80, whichever the table stores (see the folds in
        /// getVol); for CPU_1 and DDR_REF_4 it is the -1 placeholder at index 0. Only the CPU and
        /// GPU ratio items touch hardware, and IndexOf gives -1 for any table that was never built.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            // Stays -1 for items without a case.
            double rtnVal = -1;

            switch ((SYSTEMINFOR)Vol)
            {
                case SYSTEMINFOR.Ring_Ratio:
                    // The ring ratio default is position 0 of vt.RingRatio.
                    rtnVal = 0;
                    break;
                case SYSTEMINFOR.CPU_mutiplier:
                    int nBase_Clk = 0;
                    int nNonTurbo = 0;
                    // getCPUMaxMinNonTurboRatio fills both refs; the default is where nBase_Clk
                    // sits in vt.Multiplier, or -1 when it is absent.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref nBase_Clk, ref nNonTurbo);
                    rtnVal = vt.Multiplier.IndexOf(nBase_Clk);
                    break;
                case SYSTEMINFOR.CPU_GPU_mutiplier:
                    if (!SystemInfor((int)SYSTEMINFOR.CPU_GPU_mutiplier).Equals(""))
                    {
                        int val = 0;
                        // Reads the value at that physical address through the comm service and
                        // returns its position in vt.GPURatio.
                        val = Class_PELRAVELCommService.readMemory(0xFED15998);
                        rtnVal = Convert.ToDouble(vt.GPURatio.IndexOf(val));
                    }
                    break;
                case SYSTEMINFOR.CPU_1:
                    // Leading zeros mean nothing in C#, so this is 120000. buildVolTable1 puts -1
                    // at index 0, which makes Vol1[0] negative and turns the default into that
                    // placeholder, index 0.
                    long vol = 0000000120000;
                    if (vt.Vol1[0] < 0)
                        vol = -1;
                    rtnVal = vt.Vol1.IndexOf(vol);
                    break;
                case SYSTEMINFOR.CPU_SA_1:
                    // Index 45, value 105000.
                    rtnVal = vt.Vol2ToSMBVal.IndexOf(0x80);
                    break;
                case SYSTEMINFOR.CPU_IO_1:
                    // Index 35, value 95000.
                    rtnVal = vt.Vol3ToSMBVal.IndexOf(0x0);
                    break;
                case SYSTEMINFOR.PLLOC_1:
                    rtnVal = vt.Vol4ToSMBVal.IndexOf(0x0);
                    break;
                case SYSTEMINFOR.RAM_VOH_1:
                    rtnVal = vt.Vol5ToSMBVal.IndexOf(0x0);
                    break;
                case SYSTEMINFOR.RAM_VIN_1:
                    rtnVal = vt.Vol6ToSMBVal.IndexOf(0x0);
                    break;
                case SYSTEMINFOR.DDR_REF_1:
                    // Index 126, value 250000.
                    rtnVal = vt.DDRRefToSMBVal.IndexOf(0x0);
                    break;
                case SYSTEMINFOR.DDR_REF_1A:
                case SYSTEMINFOR.DDR_REF_2:
                    // 0x80 is the first code of the DDRRef2 upper run, whose value is half the
                    // DRAM voltage read when the table was built.
                    rtnVal = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case SYSTEMINFOR.DDR_REF_3:
                    rtnVal = vt.DDRRef4ToSMBVal.IndexOf(0x0);
                    break;
                case SYSTEMINFOR.DDR_REF_4:
                    // Same placeholder rule as CPU_1: DDRRef5[0] is -1, so the result is 0.
                    long ddrRef5 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        ddrRef5 = -1;
                    rtnVal = vt.DDRRef5.IndexOf(ddrRef5);
                    break;
                case SYSTEMINFOR.DDR_REF_5:
                    rtnVal = vt.DDRRef6ToSMBVal.IndexOf(0x0);
                    break;
                case SYSTEMINFOR.DDR_REF_PCH:
                    // Index 40, value 100000.
                    rtnVal = vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;
                case SYSTEMINFOR.DDR_REF_STPLL:
                    rtnVal = vt.DDRRef8ToSMBVal.IndexOf(0x0);
                    break;
                case SYSTEMINFOR.DDR_REF_11:
                    rtnVal = vt.DDRRef9ToSMBVal.IndexOf(0x0);
                    break;
                case SYSTEMINFOR.DDR_REF_12:
                    rtnVal = vt.DDRRef10ToSMBVal.IndexOf(0x0);
                    break;
                case SYSTEMINFOR.CPU_OFFSET_1:
                case SYSTEMINFOR.CPU_SA_OFFSET_1:
                case SYSTEMINFOR.CPU_IO_OFFSET_1:
                case SYSTEMINFOR.PLLOC_OFFSET_1:
                case SYSTEMINFOR.RAM_VOH_OFFSET_1:
                case SYSTEMINFOR.RAM_VIN_OFFSET_1:
                    // All six offset items report the position of 0 in VolOffset2, which is index
                    // 0 once that table holds entries and -1 while it is empty.
                    rtnVal = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return rtnVal;
        }

        /// <summary>
        /// Tells whether table position pos of item Vtype is at or above that item's upper limit
        /// (FSB: outside its band). pos is used as an index with no range check, so it must be
        /// valid for the table. Items without a case return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool rtnVal = false;
            switch ((SYSTEMINFOR)Vtype)
            {
                case SYSTEMINFOR.FSB_1:
                    //Check 97~103
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        rtnVal = true;
                    break;
                case SYSTEMINFOR.CPU_1:
                    // Vol1 holds 136000 at index 153 (index 0 is -1, then 60000 in steps of 500),
                    // so positions 153 and up warn, and the -1 placeholder never does.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        rtnVal = true;
                    break;
                case SYSTEMINFOR.CPU_SA_1:
                    // Vol2 reaches 121000 at index 61 (105000 at 45 plus 16 steps of 1000), so
                    // warnings start there.
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        rtnVal = true;
                    break;
                case SYSTEMINFOR.CPU_IO_1:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        rtnVal = true;
                    break;
                case SYSTEMINFOR.PLLOC_1:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        rtnVal = true;
                    break;
                case SYSTEMINFOR.RAM_VOH_1:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        rtnVal = true;
                    break;
                case SYSTEMINFOR.RAM_VIN_1:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        rtnVal = true;
                    break;
                case SYSTEMINFOR.DDR_REF_1:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        rtnVal = true;
                    break;
                case SYSTEMINFOR.DDR_REF_1A:
                case SYSTEMINFOR.DDR_REF_2:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        rtnVal = true;
                    break;
                case SYSTEMINFOR.DDR_REF_3:
                    // DDR_REF_3 is checked in DDRRef4 and DDR_REF_4 in DDRRef5: the table numbers
                    // follow the REFVOL register numbers, not the item names.
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        rtnVal = true;
                    break;
                case SYSTEMINFOR.DDR_REF_4:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        rtnVal = true;
                    break;
                case SYSTEMINFOR.DDR_REF_5:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        rtnVal = true;
                    break;
                case SYSTEMINFOR.DDR_REF_PCH:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        rtnVal = true;
                    break;
                case SYSTEMINFOR.DDR_REF_STPLL:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        rtnVal = true;
                    break;
                case SYSTEMINFOR.CPU_OFFSET_1:
                case SYSTEMINFOR.CPU_SA_OFFSET_1:
                    // CPU_OFFSET_1 and CPU_SA_OFFSET_1 both check VolOffset2 against 5000, so
                    // index 50 and above warns.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        rtnVal = true;
                    break;
                case SYSTEMINFOR.CPU_IO_OFFSET_1:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        rtnVal = true;
                    break;
                case SYSTEMINFOR.PLLOC_OFFSET_1:
                case SYSTEMINFOR.RAM_VOH_OFFSET_1:
                case SYSTEMINFOR.RAM_VIN_OFFSET_1:
                    // The PLLOC, VOH and VIN offsets all check VolOffset4 against 20000, so index
                    // 200 and above warns.
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        rtnVal = true;
                    break;
            }
            // False also covers every item that reaches no case.
            return rtnVal;
        }

        /// <summary>
        /// Gives the position range a control may use before warnings start. minIndex is 0, and
        /// maxIndex is the entry that scores lowest on GetVoltageDiscount against the item's upper
        /// limit; FSB instead uses the positions of 97 and 103. Items without a case leave both
        /// refs unchanged. First throws on an empty table, so the item's table must have been
        /// built.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string outStr;
            int volVal1;
            int volVal2;
            int volVal3;
            int volVal4;
            int volVal5;
            int volVal6;
            int volVal7;
            int volVal8;
            int volVal9;
            int volVal10;
            int volVal11;
            int volVal12;
            int volVal13;
            int volVal14;
            int volVal15;
            int volVal16;
            switch ((SYSTEMINFOR)Vtype)
            {
                case SYSTEMINFOR.FSB_1:
                    // Falls back to the whole table, 0 to Count - 1, when 97 or 103 is missing
                    // from vt.FSB.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case SYSTEMINFOR.CPU_1:
                    outStr = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p))
                    .First().ToString();
                    volVal1 = (int)Convert.ToDouble(outStr);
                    maxIndex = vt.Vol1.IndexOf(volVal1) > -1 ? vt.Vol1.IndexOf(volVal1) : 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.CPU_SA_1:
                    volVal2 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    maxIndex = vt.Vol2.IndexOf(volVal2) > -1 ? vt.Vol2.IndexOf(volVal2) : 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.CPU_IO_1:
                    volVal3 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    maxIndex = vt.Vol3.IndexOf(volVal3) > -1 ? vt.Vol3.IndexOf(volVal3) : 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.PLLOC_1:
                    volVal4 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    maxIndex = vt.Vol4.IndexOf(volVal4) > -1 ? vt.Vol4.IndexOf(volVal4) : 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.RAM_VOH_1:
                    volVal5 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    maxIndex = vt.Vol5.IndexOf(volVal5) > -1 ? vt.Vol5.IndexOf(volVal5) : 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.RAM_VIN_1:
                    volVal6 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    maxIndex = vt.Vol6.IndexOf(volVal6) > -1 ? vt.Vol6.IndexOf(volVal6) : 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.DDR_REF_1:
                    volVal7 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    maxIndex = vt.DDRRef.IndexOf(volVal7) > -1 ? vt.DDRRef.IndexOf(volVal7) : 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.DDR_REF_1A:
                case SYSTEMINFOR.DDR_REF_2:
                    volVal8 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    maxIndex = vt.DDRRef2.IndexOf(volVal8) > -1 ? vt.DDRRef2.IndexOf(volVal8) : 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.DDR_REF_3:
                    volVal9 = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    maxIndex = vt.DDRRef4.IndexOf(volVal9) > -1 ? vt.DDRRef4.IndexOf(volVal9) : 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.DDR_REF_4:
                    volVal10 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    maxIndex = vt.DDRRef5.IndexOf(volVal10) > -1 ? vt.DDRRef5.IndexOf(volVal10) : 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.DDR_REF_5:
                    volVal11 = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    maxIndex = vt.DDRRef6.IndexOf(volVal11) > -1 ? vt.DDRRef6.IndexOf(volVal11) : 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.DDR_REF_PCH:
                    volVal12 = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    maxIndex = vt.DDRRef7.IndexOf(volVal12) > -1 ? vt.DDRRef7.IndexOf(volVal12) : 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.DDR_REF_STPLL:
                    volVal13 = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                    maxIndex = vt.DDRRef8.IndexOf(volVal13) > -1 ? vt.DDRRef8.IndexOf(volVal13) : 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.CPU_OFFSET_1:
                case SYSTEMINFOR.CPU_SA_OFFSET_1:
                    volVal14 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    // For the offset items the fallback is the last index rather than 0. The CPU
                    // and SA offsets take their limit from VolOffset1 at 5000, index 50.
                    maxIndex = vt.VolOffset1.IndexOf(volVal14) > -1 ? vt.VolOffset1.IndexOf(volVal14) : vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.CPU_IO_OFFSET_1:
                    volVal15 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    maxIndex = vt.VolOffset3.IndexOf(volVal15) > -1 ? vt.VolOffset3.IndexOf(volVal15) : vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.PLLOC_OFFSET_1:
                case SYSTEMINFOR.RAM_VOH_OFFSET_1:
                case SYSTEMINFOR.RAM_VIN_OFFSET_1:
                    volVal16 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    // 20000 sits at index 200 of VolOffset4.
                    maxIndex = vt.VolOffset4.IndexOf(volVal16) > -1 ? vt.VolOffset4.IndexOf(volVal16) : vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
                default:
                    break;
            }
        }
        
        /// <summary>
        /// Fills vt.Vol1 with a -1 placeholder at index 0, then 60000 to 152000 in steps of 500:
        /// 185 values, 186 entries. The loop stops only when offset equals volMax exactly, so
        /// volMax must be volStart plus a whole number of 500 steps. No code table is built,
        /// because CPU_1 is set through setVol1.
        /// </summary>
        private void buildVolTable1()
        {
            long volStart = 60000;
            long volMax = 152000;
            long offset = 0;
            int idx = 0;
            vt.Vol1.Add(-1);
            do
            {
                offset = volStart + 500 * idx;
                vt.Vol1.Add(offset);
                idx++;
            } while (offset != volMax);
        }

        /// <summary>
        /// Builds the CPU_SA_1 code and value lists side by side, index for index. Codes 45 down to
        /// 1 give 60000 to 104000, then codes 128 to 223 give 105000 to 200000, 1000 per step (141
        /// entries). In the first loop (i - 45) × 44000 / -44 equals (45 - i) × 1000, so code 40
        /// gives 65000. Code 0x80 lands at index 45.
        /// </summary>
        private void buildVolTable2()
        {
            for (int i = 45; i >= 1; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(60000 + Math.Abs((i - 45) * 44000 / -44));
            }
            for (int i = 128; i <= 223; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(105000 + Math.Abs((i - 128) * 95000 / 95));
            }
        }

        /// <summary>
        /// Codes 163 down to 129 give 60000 to 94000 (indices 0 to 34), then codes 0 to 105 give
        /// 95000 to 200000. That is 141 entries in 1000 steps, with code 0 at index 35;
        /// buildRefVolTable9 repeats this layout.
        /// </summary>
        private void buildVolTable3()
        {
            for (int i = 163; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(60000 + Math.Abs((i - 163) * 34000 / -34));
            }
            for (int i = 0; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000 + Math.Abs(i * 105000 / 105));
            }
        }

        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000, then codes 0 to 100 give 100000 to 200000.
        /// That is 141 entries, with code 0 at index 40; buildRefVolTable4, 6 and 8 repeat this
        /// layout.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + Math.Abs((i - 168) * 39000 / -39));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + Math.Abs(i * 100000 / 100));
            }
        }

        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000, then codes 0 to 80 give 120000 to 200000;
        /// code 0 is at index 60.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + Math.Abs((i - 188) * 59000 / -59));
            }
            for (int i = 0; i <= 80; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + Math.Abs(i * 80000 / 80));
            }
        }

        /// <summary>
        /// Same lower run as buildVolTable5, but the upper run goes to code 100 (220000), for 161
        /// entries. Every index step is 1000, so setVol's five-entry steps for RAM_VIN_1 move 5000
        /// per write.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(60000 + Math.Abs((i - 188) * 59000 / -59));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(120000 + Math.Abs(i * 100000 / 100));
            }
        }

        /// <summary>
        /// Offset tables map index i to code i and value i × 100 for i from 0 to 990: 991 entries,
        /// 0 to 99000. The six builders differ only in their target lists.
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
        /// Fills the tables or lists for one item; the constructor calls it once per value. The
        /// three ratio tables are built only while empty. The other builders, except
        /// buildRefVolTable2, append with no such guard, so a second call for the same item would
        /// double its lists. Voltage tables are skipped, and stay empty, when SystemInfor reports
        /// the item as "".
        /// </summary>
        private void buildTable(int Vol)
        {
            switch ((SYSTEMINFOR)Vol)
            {
                case SYSTEMINFOR.CPU_GPU_mutiplier:
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case SYSTEMINFOR.Ring_Ratio:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case SYSTEMINFOR.CPU_mutiplier:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case SYSTEMINFOR.FSB_1:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case SYSTEMINFOR.CPU_1:
                    if (!SystemInfor((int)SYSTEMINFOR.CPU_1).Equals(""))
                        buildVolTable1();
                    break;
                case SYSTEMINFOR.CPU_SA_1:
                    if (!SystemInfor((int)SYSTEMINFOR.CPU_SA_1).Equals(""))
                        buildVolTable2();
                    break;
                case SYSTEMINFOR.CPU_IO_1:
                    if (!SystemInfor((int)SYSTEMINFOR.CPU_IO_1).Equals(""))
                        buildVolTable3();
                    break;
                case SYSTEMINFOR.PLLOC_1:
                    if (!SystemInfor((int)SYSTEMINFOR.PLLOC_1).Equals(""))
                        buildVolTable4();
                    break;
                case SYSTEMINFOR.RAM_VOH_1:
                    if (!SystemInfor((int)SYSTEMINFOR.RAM_VOH_1).Equals(""))
                        buildVolTable5();
                    break;
                case SYSTEMINFOR.RAM_VIN_1:
                    if (!SystemInfor((int)SYSTEMINFOR.RAM_VIN_1).Equals(""))
                        buildVolTable6();
                    break;
                case SYSTEMINFOR.DDR_REF_1:
                    if (!SystemInfor((int)SYSTEMINFOR.DDR_REF_1).Equals(""))
                        buildRefVolTable();
                    break;
                case SYSTEMINFOR.DDR_REF_1A:
                    if (!SystemInfor((int)SYSTEMINFOR.DDR_REF_1A).Equals(""))
                        buildRefVolTable2();
                    break;
                case SYSTEMINFOR.DDR_REF_2:
                    if (!SystemInfor((int)SYSTEMINFOR.DDR_REF_2).Equals(""))
                        buildRefVolTable3();
                    break;
                case SYSTEMINFOR.DDR_REF_3:
                    if (!SystemInfor((int)SYSTEMINFOR.DDR_REF_3).Equals(""))
                        buildRefVolTable4();
                    break;
                case SYSTEMINFOR.DDR_REF_4:
                    if (!SystemInfor((int)SYSTEMINFOR.DDR_REF_4).Equals(""))
                        buildRefVolTable5();
                    break;
                case SYSTEMINFOR.DDR_REF_5:
                    if (!SystemInfor((int)SYSTEMINFOR.DDR_REF_5).Equals(""))
                        buildRefVolTable6();
                    break;
                case SYSTEMINFOR.DDR_REF_PCH:
                    if (!SystemInfor((int)SYSTEMINFOR.DDR_REF_PCH).Equals(""))
                        buildRefVolTable7();
                    break;
                case SYSTEMINFOR.DDR_REF_STPLL:
                    if (!SystemInfor((int)SYSTEMINFOR.DDR_REF_STPLL).Equals(""))
                        buildRefVolTable8();
                    break;
                case SYSTEMINFOR.DDR_REF_11:
                    if (!SystemInfor((int)SYSTEMINFOR.DDR_REF_11).Equals(""))
                        buildRefVolTable9();
                    break;
                case SYSTEMINFOR.DDR_REF_12:
                    if (!SystemInfor((int)SYSTEMINFOR.DDR_REF_12).Equals(""))
                        buildRefVolTable10();
                    break;
                case SYSTEMINFOR.CPU_OFFSET_1:
                    if (!SystemInfor((int)SYSTEMINFOR.CPU_OFFSET_1).Equals(""))
                        buildVolOffsetTable1();
                    break;
                case SYSTEMINFOR.CPU_SA_OFFSET_1:
                    if (!SystemInfor((int)SYSTEMINFOR.CPU_SA_OFFSET_1).Equals(""))
                        buildVolOffsetTable2();
                    break;
                case SYSTEMINFOR.CPU_IO_OFFSET_1:
                    if (!SystemInfor((int)SYSTEMINFOR.CPU_IO_OFFSET_1).Equals(""))
                        buildVolOffsetTable3();
                    break;
                case SYSTEMINFOR.PLLOC_OFFSET_1:
                    if (!SystemInfor((int)SYSTEMINFOR.PLLOC_OFFSET_1).Equals(""))
                        buildVolOffsetTable4();
                    break;
                case SYSTEMINFOR.RAM_VOH_OFFSET_1:
                    if (!SystemInfor((int)SYSTEMINFOR.RAM_VOH_OFFSET_1).Equals(""))
                        buildVolOffsetTable5();
                    break;
                case SYSTEMINFOR.RAM_VIN_OFFSET_1:
                    if (!SystemInfor((int)SYSTEMINFOR.RAM_VIN_OFFSET_1).Equals(""))
                        buildVolOffsetTable6();
                    break;
                case SYSTEMINFOR.CPU_FAN_SPEED:
                    {
                        int maxRpm = 5000;
                        string temp;
                        // Adds 50 entries, from "100 rpm" to "5000 rpm".
                        for (int i = 1; i <= maxRpm / 100; i++)
                        {
                            temp = (i * 100) + " rpm";
                            csFanThreshold.Add(temp);
                        }
                        break;
                    }
                case SYSTEMINFOR.CPU_FAN_QUITE_OTM:
                case SYSTEMINFOR.SYS_FAN_QUITE_OTM:
                    // Fan duty choices, highest first; both OTM items add to the same csFanCtl
                    // list.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                // The remaining cases build nothing.
                case SYSTEMINFOR.EC_ADDR:
                    break;
                case SYSTEMINFOR.EC_VALUE:
                    break;
                case SYSTEMINFOR.CPU_DISPLAY_RATION:
                    break;
                case SYSTEMINFOR.Cycle_time_64:
                    break;
                case SYSTEMINFOR.CPU_FAN_1:
                    break;
                case SYSTEMINFOR.CPU_FAN_TOP:
                    break;
                case SYSTEMINFOR.SYS_FAN_1:
                    break;
                case SYSTEMINFOR.SYSTEMP:
                    break;
                case SYSTEMINFOR.CPUTEMP:
                    break;
                case SYSTEMINFOR.ECTEMP1:
                    break;
                case SYSTEMINFOR.ECTEMP2:
                    break;
                case SYSTEMINFOR.LED_COLOR:
                    break;
                case SYSTEMINFOR.LED_LOGO_COLOR:
                    break;
                case SYSTEMINFOR.VolCPU:
                    break;
                case SYSTEMINFOR.VolSYS:
                    break;
                case SYSTEMINFOR.VOL_181:
                    break;
                case SYSTEMINFOR.CPU_BaseClk:
                    break;
                case SYSTEMINFOR.CPU_Ratio:
                    break;
                case SYSTEMINFOR.Base_Clock:
                    break;
                case SYSTEMINFOR.CPU_core_voltage:
                    break;
                case SYSTEMINFOR.DRAM_voltage:
                    break;
                case SYSTEMINFOR.DDR_Refrence:
                    break;
                case SYSTEMINFOR.GT_voltage:
                    break;
                case SYSTEMINFOR.CPU_SA_voltage:
                    break;
                case SYSTEMINFOR.DDR_Refrence_CH_Pch:
                    break;
                case SYSTEMINFOR.PLL_OC_voltage:
                    break;
                case SYSTEMINFOR.CPU_I_O_voltage:
                    break;
                case SYSTEMINFOR.Core_1:
                    break;
                case SYSTEMINFOR.Core_2:
                    break;
                case SYSTEMINFOR.Core_3:
                    break;
                case SYSTEMINFOR.Core_4:
                    break;
                case SYSTEMINFOR.Core_5:
                    break;
                case SYSTEMINFOR.Core_6:
                    break;
                case SYSTEMINFOR.Core_7:
                    break;
                case SYSTEMINFOR.Core_8:
                    break;
                case SYSTEMINFOR.CPU_LOAD:
                    break;
                case SYSTEMINFOR.Read_CPU_RATIO:
                    break;
                case SYSTEMINFOR.Request_CPU_RATIO:
                    break;
                case SYSTEMINFOR.Core_Voltage:
                    break;
                case SYSTEMINFOR.Vcore:
                    break;
                case SYSTEMINFOR.Flag_1:
                    break;
                case SYSTEMINFOR.Quit:
                    break;
                case SYSTEMINFOR.CheckSum:
                    break;
                case SYSTEMINFOR.ECVer:
                    break;
                case SYSTEMINFOR.FanAPIver:
                    break;
                case SYSTEMINFOR.FW_FlagEC:
                    break;
                case SYSTEMINFOR.CG_Version:
                    break;
                case SYSTEMINFOR.SignatureKey:
                    break;
                case SYSTEMINFOR.SignatureMsg:
                    break;
                case SYSTEMINFOR.UserAU:
                    break;
                case SYSTEMINFOR.UserSafy:
                    break;
                case SYSTEMINFOR.DebugE:
                    break;
                case SYSTEMINFOR.BootBlk:
                    break;
                case SYSTEMINFOR.EC_Rom:
                    break;
                case SYSTEMINFOR.SupportCPU:
                    break;
            }
        }

        /// <summary>
        /// DDR_REF_1 table: codes 254 down to 129 give 124000 to 249000 (126 entries), then codes 0
        /// to 127 give 250000 to 377000. That is 254 entries, with code 0 at index 126.
        /// </summary>
        private void buildRefVolTable()
        {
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
        /// Memory Voltage 
        /// </summary>
        private void buildRefVolTable2()
        {
            // Builds the DDRRef2 tables around half the current DRAM voltage, so it reads the
            // RAM_VIN_1 regulator first and needs vt.Vol6 filled for the index that read returns.
            int idx = 0;
            // With bHWAction true, idx becomes the current Vol6 position, or -1 when the code read
            // back is not in the table.
            getVol((int)SYSTEMINFOR.RAM_VIN_1, ref idx, true);
            // bpm is half the DRAM value, so 120000 gives 60000; 60000 is also the fallback when
            // idx is -1.
            long bpm = idx >= 0 ? vt.Vol6[idx] / 2 : 60000;            
            long min = 1;
            long max = bpm - 500;
            long half = 128;
            long max2 = bpm;            
            // Both lists are cleared first, so a rebuild replaces the table instead of appending
            // to it.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // Lower run: codes from minIdx down to 1, spaced 500 apart from 12000 up to max = bpm
            // - 500. With bpm 60000, minIdx = (59500 - 12000) / 500 + 1 = 96, so code 96 is 12000
            // and code 1 is 59500.
            int minIdx = (int)((max - 12000) / 500) + 1;            
            for (int i = minIdx; i >= min; i--)
            {
                // Codes above 127 are stored as 127, which happens once bpm reaches 76000. Those
                // entries then share one code, and IndexOf in getVol finds only the first of them.
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);                
                // Spreads (max - 12000) linearly over the run; with bpm 60000 this is (i - 96) ×
                // 47500 / -95 = (96 - i) × 500.
                vt.DDRRef2.Add(12000 + Math.Abs((i - minIdx) * (max - 12000) / (min - minIdx)));
            }
            // Upper run: starts at code 128 with value bpm and climbs to 123500. With bpm 60000,
            // maxIdx = 63500 / 500 + 128 = 255.
            int maxIdx = (int)((123500 - max2) / 500) + (int)half;
            for (int i = (int)half; i <= maxIdx; i++)
            {
                // Codes above 254 are stored as 254, so with bpm 60000 the last entry (123500)
                // carries the same code as the entry before it.
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);                
                // Each code adds (123500 - bpm) / (maxIdx - 128). With bpm 60000 that is 500, so
                // code 128 is 60000 and code 200 is 96000.
                vt.DDRRef2.Add(max2 + Math.Abs((i - half) * (123500 - max2) / (maxIdx - half)));                
            }            
        }

        /// <summary>
        /// Fixed form of the DDRRef2 layout for a DRAM value of 120000: codes 96 down to 1 give
        /// 12000 to 59500, then codes 128 to 255 give 60000 to 123500, 500 per step, with no
        /// clamping.
        /// </summary>
        private void buildRefVolTable3()
        {
            for (int i = 96; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs((i - 96) * 47500 / -95));
            }
            for (int i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs((i - 128) * 63500 / 127));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable4: code 0 at index 40 (100000).
        /// </summary>
        private void buildRefVolTable4()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + Math.Abs((i - 168) * 39000 / -39));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + Math.Abs(i * 100000 / 100));
            }
        }

        /// <summary>
        /// Plain value list for DDR_REF_4: -1 at index 0, then 60000 to 215500 in steps of 500, 313
        /// entries in all. As in buildVolTable1, volMax must be reachable in whole steps or the
        /// loop does not end.
        /// </summary>
        private void buildRefVolTable5()
        {
            long volStart = 60000;
            long volMax = 215500;
            long offset = 0;
            int idx = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                offset = volStart + 500 * idx;
                vt.DDRRef5.Add(offset);
                idx++;
            } while (offset != volMax);
        }

        /// <summary>
        /// Same layout as buildVolTable4.
        /// </summary>
        private void buildRefVolTable6()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + Math.Abs((i - 168) * 39000 / -39));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + Math.Abs(i * 100000 / 100));
            }
        }

        /// <summary>
        /// Codes 40 down to 1 give 60000 to 99000, then codes 128 to 228 give 100000 to 200000.
        /// 0x80 sits at index 40, which is why getVol turns a raw 0 into 0x80 for DDR_REF_PCH.
        /// </summary>
        private void buildRefVolTable7()
        {
            for (int i = 40; i >= 1; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(60000 + Math.Abs((i - 40) * 39000 / -39));
            }
            for (int i = 128; i <= 228; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(100000 + Math.Abs((i - 128) * 100000 / 100));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable4.
        /// </summary>
        private void buildRefVolTable8()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + Math.Abs((i - 168) * 39000 / -39));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(100000 + Math.Abs(i * 100000 / 100));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable3.
        /// </summary>
        private void buildRefVolTable9()
        {
            for (int i = 163; i >= 129; i--)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(60000 + Math.Abs((i - 163) * 34000 / -34));
            }
            for (int i = 0; i <= 105; i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(95000 + Math.Abs(i * 105000 / 105));
            }
        }

        /// <summary>
        /// Codes 138 down to 129 give 320000 to 329000, then codes 0 to 80 give 330000 to 410000.
        /// That is 91 entries, with code 0 at index 10.
        /// </summary>
        private void buildRefVolTable10()
        {
            for (int i = 138; i >= 129; i--)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(320000 + Math.Abs((i - 138) * 9000 / -9));
            }
            for (int i = 0; i <= 80; i++)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(330000 + Math.Abs(i * 80000 / 80));
            }
        }

        /// <summary>
        /// Applies table position pos of item Vol. Most items write the code stored at that
        /// position to their SMBus register, turning a stored 0x80 back into 0 (the reverse of the
        /// fold in getVol). The ratio, core, GT and offset items go through setter helpers instead.
        /// pos is used as an index with no range check. Items SystemInfor reports as "" are
        /// skipped, except for the GPIO call in the DDR REF cases.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch ((SYSTEMINFOR)Vol)
            {
                //CPU Ring
                case SYSTEMINFOR.Ring_Ratio:
                    if (!SystemInfor((int)SYSTEMINFOR.Ring_Ratio).Equals(""))
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                //CPU Vcore
                case SYSTEMINFOR.CPU_1:
                    if (!SystemInfor((int)SYSTEMINFOR.CPU_1).Equals(""))
                    {
                        setVol1((int)vt.Vol1[pos]);
                        // setRingVol receives the same value as setVol1, so the core and ring
                        // voltages are always set together.
                        setRingVol((int)vt.Vol1[pos]);
                        // Marks the core voltage as set here: getVol then skips the BIOS lookup
                        // and reads getVCoreOffset instead.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                //CPU SA
                case SYSTEMINFOR.CPU_SA_1:
                    // Code 0x80 (index 45) is written as 0, matching the read fold in getVol; any
                    // other code is written as stored.
                    if (!SystemInfor((int)SYSTEMINFOR.CPU_SA_1).Equals(""))
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 0x80 ? (byte)0 : vt.Vol2ToSMBVal[pos]);
                    break;
                //CPU I/O
                case SYSTEMINFOR.CPU_IO_1:
                    // This table stores no 0x80, so the fold never changes a code here; the same
                    // holds for the PLLOC, VOH and VIN writes and for every REF table except
                    // DDRRef2 and DDRRef7.
                    if (!SystemInfor((int)SYSTEMINFOR.CPU_IO_1).Equals(""))
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 0x80 ? (byte)0 : vt.Vol3ToSMBVal[pos]);
                    break;
                //CPU PLL
                case SYSTEMINFOR.PLLOC_1:
                    if (!SystemInfor((int)SYSTEMINFOR.PLLOC_1).Equals(""))
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 0x80 ? (byte)0 : vt.Vol4ToSMBVal[pos]);
                    break;
                //DRAM VOH
                case SYSTEMINFOR.RAM_VOH_1:
                    if (!SystemInfor((int)SYSTEMINFOR.RAM_VOH_1).Equals(""))
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 0x80 ? (byte)0 : vt.Vol5ToSMBVal[pos]);
                    break;
                //DRAM VIN
                case SYSTEMINFOR.RAM_VIN_1:
                    if (!SystemInfor((int)SYSTEMINFOR.RAM_VIN_1).Equals(""))
                    {
                        // Reads the current RAM_VIN_1 position from hardware so the change can be
                        // walked toward the target.
                        int idx = 0;
                        getVol((int)SYSTEMINFOR.RAM_VIN_1, ref idx, true);
                        // If the current code is not in the table, the walk starts at the target
                        // and makes a single direct write.
                        if (idx < 0) idx = pos;
                        // Moves at most five entries (5000) per write until idx equals pos. From
                        // index 60 (120000) to 72 (132000) the writes go to 65, 70 and 72; going
                        // down from 72 to 60 they go to 67, 62 and 60. When pos already equals the
                        // current index, one write of the same code is still made.
                        if (pos >= idx)
                        {
                            do
                            {
                                if (pos <= idx + 5)
                                    idx = pos;
                                else
                                    idx = idx + 5;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[idx] == 0x80 ? (byte)0 : vt.Vol6ToSMBVal[idx]);
                            }
                            while (pos != idx);
                        }
                        else
                        {
                            do
                            {
                                if (pos >= idx - 5)
                                    idx = pos;
                                else
                                    idx = idx - 5;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[idx] == 0x80 ? (byte)0 : vt.Vol6ToSMBVal[idx]);
                            }
                            while (pos != idx);
                        }
                    }
                    break;
                //DDR REF
                case SYSTEMINFOR.DDR_REF_1:
                    // The GPIO call runs before the SystemInfor check and regardless of it, so it
                    // happens even when the item is not offered.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);

                    if (!SystemInfor((int)SYSTEMINFOR.DDR_REF_1).Equals(""))
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 0x80 ? (byte)0 : vt.DDRRefToSMBVal[pos]);
                    break;
                //DDR REF Set1
                case SYSTEMINFOR.DDR_REF_1A:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);

                    if (!SystemInfor((int)SYSTEMINFOR.DDR_REF_1A).Equals(""))
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? (byte)0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                //DDR REF Set2
                case SYSTEMINFOR.DDR_REF_2:
                    // DDR_REF_2 writes to REFVOL3 but takes its code from DDRRef2ToSMBVal, the
                    // table it shares with DDR_REF_1A.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);

                    if (!SystemInfor((int)SYSTEMINFOR.DDR_REF_2).Equals(""))
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? (byte)0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.DDR_REF_3:
                    if (!SystemInfor((int)SYSTEMINFOR.DDR_REF_3).Equals(""))
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 0x80 ? (byte)0 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.DDR_REF_4:
                    if (!SystemInfor((int)SYSTEMINFOR.DDR_REF_4).Equals(""))
                    {
                        // The GT voltage goes through setGTVol with the table value; there is no
                        // SMBus write.
                        setGTVol((int)vt.DDRRef5[pos]);
                        // Counterpart of the CPU flag: getVol then reads the GT value from
                        // getGTOffset instead of the BIOS.
                        read_INI.IniWriteValue("VOL", "GPU", "on");
                    }
                    break;
                case SYSTEMINFOR.DDR_REF_5:
                    if (!SystemInfor((int)SYSTEMINFOR.DDR_REF_5).Equals(""))
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 0x80 ? (byte)0 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.DDR_REF_PCH:
                    if (!SystemInfor((int)SYSTEMINFOR.DDR_REF_PCH).Equals(""))
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 0x80 ? (byte)0 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.DDR_REF_STPLL:
                    if (!SystemInfor((int)SYSTEMINFOR.DDR_REF_STPLL).Equals(""))
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 0x80 ? (byte)0 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.DDR_REF_11:
                    if (!SystemInfor((int)SYSTEMINFOR.DDR_REF_11).Equals(""))
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, vt.DDRRef9ToSMBVal[pos] == 0x80 ? (byte)0 : vt.DDRRef9ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.DDR_REF_12:
                    if (!SystemInfor((int)SYSTEMINFOR.DDR_REF_12).Equals(""))
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, vt.DDRRef10ToSMBVal[pos] == 0x80 ? (byte)0 : vt.DDRRef10ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.CPU_OFFSET_1:
                    // The domain numbers here match the getVolOffset calls in getVol, and the
                    // value passed is index × 100.
                    if (!SystemInfor((int)SYSTEMINFOR.CPU_OFFSET_1).Equals(""))
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case SYSTEMINFOR.CPU_SA_OFFSET_1:
                    if (!SystemInfor((int)SYSTEMINFOR.CPU_SA_OFFSET_1).Equals(""))
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case SYSTEMINFOR.CPU_IO_OFFSET_1:
                    if (!SystemInfor((int)SYSTEMINFOR.CPU_IO_OFFSET_1).Equals(""))
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case SYSTEMINFOR.PLLOC_OFFSET_1:
                    if (!SystemInfor((int)SYSTEMINFOR.PLLOC_OFFSET_1).Equals(""))
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case SYSTEMINFOR.RAM_VOH_OFFSET_1:
                    if (!SystemInfor((int)SYSTEMINFOR.RAM_VOH_OFFSET_1).Equals(""))
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case SYSTEMINFOR.RAM_VIN_OFFSET_1:
                    if (!SystemInfor((int)SYSTEMINFOR.RAM_VIN_OFFSET_1).Equals(""))
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        #region SystemInfor

        /// <summary>
        /// Reports, per item, the text this board uses for it. An empty string means the item is
        /// not offered, and getVol, setVol, buildTable and the GPU case of getVolDefault test for
        /// "" before touching a table or the hardware. Some entries are fixed strings, some depend
        /// on sMB containing "Z2" or on CPU.LockMailBox, and two read bits of BIOS flag bytes.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string rtnVal = "";
            byte biosFlag;

            switch ((SYSTEMINFOR)info)
            {
                case SYSTEMINFOR.CPU_VENDOR:
                    rtnVal = "Intel";
                    break;
                case SYSTEMINFOR.CPU_DEVICE:
                    rtnVal = sMB;
                    break;
                case SYSTEMINFOR.MOTHER_VENDOR:
                    rtnVal = "Intel";
                    break;
                case SYSTEMINFOR.MOTHER_DEVICE:
                    rtnVal = sMB;
                    break;
                case SYSTEMINFOR.EC_VENDOR:
                    rtnVal = "Nuvoton";
                    break;
                case SYSTEMINFOR.EC_DEVICE:
                    rtnVal = GetSuperIO();
                    break;
                case SYSTEMINFOR.Ring_Ratio:
                    // The ring ratio is hidden while CPU.LockMailBox returns true; OC_HW_Item
                    // applies the same test.
                    rtnVal = CPU.LockMailBox() == true ? "" : "Ring Ratio";
                    break;
                case SYSTEMINFOR.CPU_mutiplier:
                    rtnVal = "CPU Ratio";
                    break;
                case SYSTEMINFOR.CPU_GPU_mutiplier:
                    rtnVal = "1";
                    break;
                case SYSTEMINFOR.GPU_mutiplier:
                    rtnVal = "1";
                    break;
                case SYSTEMINFOR.FSB_1:
                    // FSB_1, CPU_1, DDR_REF_4 and CPU_DISPLAY_RATION are offered only when sMB
                    // contains "Z2".
                    rtnVal = sMB.Contains("Z2") ? "Base Clock (MHz)" : "";
                    break;
                case SYSTEMINFOR.MCH_1:
                    rtnVal = "1";
                    break;
                case SYSTEMINFOR.MCH_2:
                    rtnVal = "1";
                    break;
                case SYSTEMINFOR.CPU_1:    //CPU Vcore
                    if (sMB.Contains("Z2"))
                        rtnVal = "CPU Core voltage";
                    else
                        rtnVal = "";
                    break;
                case SYSTEMINFOR.CPU_SA_1:
                    rtnVal = "SA voltage";
                    break;
                case SYSTEMINFOR.CPU_IO_1:
                    rtnVal = "IO voltage";
                    break;
                case SYSTEMINFOR.PLLOC_1:
                    // The empty string also keeps buildTable from building the PLLOC table, so
                    // getVol and setVol skip PLLOC_1 on this board.
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.RAM_VOH_1:
                    // RAM_VOH_1 carries the PLL OC label; OC_HW_Item gives it the matching
                    // m_PLLOC_V resource.
                    rtnVal = "PLL OC voltage";
                    break;
                case SYSTEMINFOR.RAM_VIN_1:
                    rtnVal = "DRAM voltage";
                    break;
                case SYSTEMINFOR.DDR_VREF:
                    rtnVal = "DDR VREF";
                    break;
                case SYSTEMINFOR.DDR_REF_1:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.DDR_REF_1A:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.DDR_REF_2:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.DDR_REF_3:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.DDR_REF_4:
                    rtnVal = sMB.Contains("Z2") ? "GT voltage" : "";
                    break;
                case SYSTEMINFOR.DDR_REF_5:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.DDR_REF_PCH:
                    // Of the DDR_REF items only PCH, STPLL and, with "Z2", DDR_REF_4 are offered;
                    // the rest stay empty, so their tables are not built.
                    rtnVal = "PCH voltage";
                    break;
                case SYSTEMINFOR.DDR_REF_STPLL:
                    rtnVal = "ST PLL voltage";
                    break;
                case SYSTEMINFOR.DDR_REF_11:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.DDR_REF_12:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.CPU_OFFSET_1:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.CPU_SA_OFFSET_1:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.CPU_IO_OFFSET_1:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.PLLOC_OFFSET_1:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.RAM_VOH_OFFSET_1:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.RAM_VIN_OFFSET_1:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.HW_VOL_CPU_CORE_VCCSA:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.HW_VOL_CPU_IO_VCCIO:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.HW_VOL_PLL_OC_PLL_OC:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.HW_VOL_DRAM_VDDQ:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.HW_VOL_DRAM_VDD:
                    // HW_VOL_DRAM_VDD carries the PCH label here and in OC_HW_Item. It is the only
                    // HW_VOL item offered, so it is the only Super I/O voltage getVol actually
                    // reads.
                    rtnVal = "PCH voltage";
                    break;
                case SYSTEMINFOR.HW_VOL_DDR_REF:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.HW_VOL_DDR_REF2:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.HW_VOL_DDR_REF3:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.CPU_FAN_1:
                    rtnVal = "CPU fan 1";
                    break;
                case SYSTEMINFOR.CPU_FAN_TOP:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.SYS_FAN_1:
                    rtnVal = "SYS fan 1";
                    break;
                case SYSTEMINFOR.SYS1_FAN1:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.SYS2_FAN1:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.PUMP_FAN1:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.WATER_FLOW2:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.VRM_FAN1:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.WATER_FLOW:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.CPU_FAN_SPEED:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.CPU_FAN_QUITE_OTM:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.SYS_FAN_QUITE_OTM:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.EC_ADDR:
                    break;
                case SYSTEMINFOR.EC_VALUE:
                    rtnVal = "1";
                    break;
                case SYSTEMINFOR.CPU_DISPLAY_RATION:
                    rtnVal = sMB.Contains("Z2") ? "1" : "";
                    break;
                case SYSTEMINFOR.Cycle_time_64:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.SYSTEMP:
                    // SYSTEMP is labelled "CPU" and CPUTEMP "System"; OC_HW_Item pairs them with
                    // m_CPU and m_SYS the same way, so the two switches must change together.
                    rtnVal = "CPU";
                    break;
                case SYSTEMINFOR.CPUTEMP:
                    rtnVal = "System";
                    break;
                case SYSTEMINFOR.ECTEMP1:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.ECTEMP2:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.LED_COLOR:
                    break;
                case SYSTEMINFOR.LED_LOGO_COLOR:
                    break;
                case SYSTEMINFOR.WLANChipDriverInstalled:
                    rtnVal = "Intel";
                    break;
                case SYSTEMINFOR.LANChipDriverInstalled:
                    rtnVal = "Realtek";
                    break;
                case SYSTEMINFOR.VolCPU:
                    break;
                case SYSTEMINFOR.VolSYS:
                    break;
                case SYSTEMINFOR.VOL_181:
                    break;
                case SYSTEMINFOR.CPU_BaseClk:
                    break;
                case SYSTEMINFOR.CPU_Ratio:
                    break;
                case SYSTEMINFOR.Base_Clock:
                    break;
                case SYSTEMINFOR.CPU_core_voltage:
                    break;
                case SYSTEMINFOR.DRAM_voltage:
                    break;
                case SYSTEMINFOR.DDR_Refrence:
                    break;
                case SYSTEMINFOR.GT_voltage:
                    break;
                case SYSTEMINFOR.CPU_SA_voltage:
                    break;
                case SYSTEMINFOR.DDR_Refrence_CH_Pch:
                    break;
                case SYSTEMINFOR.PLL_OC_voltage:
                    break;
                case SYSTEMINFOR.CPU_I_O_voltage:
                    break;
                case SYSTEMINFOR.Core_1:
                    break;
                case SYSTEMINFOR.Core_2:
                    break;
                case SYSTEMINFOR.Core_3:
                    break;
                case SYSTEMINFOR.Core_4:
                    break;
                case SYSTEMINFOR.Core_5:
                    break;
                case SYSTEMINFOR.Core_6:
                    break;
                case SYSTEMINFOR.Core_7:
                    break;
                case SYSTEMINFOR.Core_8:
                    break;
                case SYSTEMINFOR.CPU_LOAD:
                    break;
                case SYSTEMINFOR.Read_CPU_RATIO:
                    break;
                case SYSTEMINFOR.Request_CPU_RATIO:
                    break;
                case SYSTEMINFOR.Core_Voltage:
                    break;
                case SYSTEMINFOR.Vcore:
                    break;
                case SYSTEMINFOR.Flag_1:
                    break;
                case SYSTEMINFOR.Quit:
                    break;
                case SYSTEMINFOR.CheckSum:
                    break;
                case SYSTEMINFOR.ECVer:
                    break;
                case SYSTEMINFOR.FanAPIver:
                    break;
                case SYSTEMINFOR.CG_Version:
                    break;
                case SYSTEMINFOR.SignatureKey:
                    break;
                case SYSTEMINFOR.SignatureMsg:
                    break;
                case SYSTEMINFOR.UserAU:
                    break;
                case SYSTEMINFOR.UserSafy:
                    break;
                case SYSTEMINFOR.DebugE:
                    break;
                case SYSTEMINFOR.BootBlk:
                    break;
                case SYSTEMINFOR.EC_Rom:
                    break;
                case SYSTEMINFOR.SupportCPU:
                    rtnVal = "1";
                    break;
                case SYSTEMINFOR.CSM_OnOff:
                    biosFlag = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // On a byte, >> 7 leaves only bit 7, so a flag of 0x80 or 0xC0 gives "1" and
                    // 0x40 gives "".
                    rtnVal = (biosFlag >> 7) == 1 ? "1" : "";
                    break;
                case SYSTEMINFOR.ResetToDefault:
                    biosFlag = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Keeps only bit 6 before the shift, so a flag of 0x40 or 0xC0 gives "1" and
                    // 0x80 gives "".
                    biosFlag = (byte)(biosFlag & 0x40);
                    rtnVal = (biosFlag >> 6) == 1 ? "1" : "";
                    break;
                case SYSTEMINFOR.H87_MONITOR2:
                    break;
                case SYSTEMINFOR.H87_MONITOR3:
                    break;
                case SYSTEMINFOR.SensorType:
                    break;
                case SYSTEMINFOR.SensorType2:
                    break;
            }
            return rtnVal;
        }

        /// <summary>
        /// Gives the localized label for each overclocking and monitor item, or "" where the item
        /// is not shown, and for most items follows the same visibility as SystemInfor. Labels come
        /// from Application.Current.FindResource, which throws for a missing key, and the cast
        /// assumes each resource is a string. The fan names are fixed text.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
             string rtnVal = "";

            switch ((SYSTEMINFOR)info)
            {
                case SYSTEMINFOR.Ring_Ratio:
                    // Same LockMailBox test as SystemInfor, so the label and the item appear
                    // together.
                    rtnVal = CPU.LockMailBox() == true ? "" : (string)Application.Current.FindResource("m_Ringratio");
                    break;
                case SYSTEMINFOR.FSB_1:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.MCH_1:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.CPU_1:    //CPU Vcore
                    // Same "Z2" test as SystemInfor.
                    rtnVal = sMB.Contains("Z2") ? (string)Application.Current.FindResource("m_CPUCore_V") : "";
                    break;
                case SYSTEMINFOR.CPU_SA_1:
                    rtnVal = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case SYSTEMINFOR.CPU_IO_1:
                    rtnVal = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case SYSTEMINFOR.PLLOC_1:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.RAM_VOH_1:
                    // RAM_VOH_1 gets the PLL OC label, matching its SystemInfor text.
                    rtnVal = (string)Application.Current.FindResource("m_PLLOC_V");
                    break;
                case SYSTEMINFOR.RAM_VIN_1:
                    rtnVal = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case SYSTEMINFOR.DDR_REF_1:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.DDR_REF_1A:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.DDR_REF_2:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.DDR_REF_3:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.DDR_REF_4:
                    rtnVal = sMB.Contains("Z2") ? (string)Application.Current.FindResource("m_GT_V") : "";
                    break;
                case SYSTEMINFOR.DDR_REF_5:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.DDR_REF_PCH:
                    rtnVal = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case SYSTEMINFOR.DDR_REF_STPLL:
                    rtnVal = (string)Application.Current.FindResource("m_STPLL_V");
                    break;
                case SYSTEMINFOR.DDR_REF_11:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.DDR_REF_12:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.CPU_OFFSET_1:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.CPU_SA_OFFSET_1:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.CPU_IO_OFFSET_1:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.PLLOC_OFFSET_1:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.RAM_VOH_OFFSET_1:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.RAM_VIN_OFFSET_1:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.HW_VOL_CPU_CORE_VCCSA:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.HW_VOL_CPU_IO_VCCIO:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.HW_VOL_PLL_OC_PLL_OC:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.HW_VOL_DRAM_VDDQ:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.HW_VOL_DRAM_VDD:
                    rtnVal = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case SYSTEMINFOR.HW_VOL_DDR_REF:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.HW_VOL_DDR_REF2:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.HW_VOL_DDR_REF3:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.CPU_FAN_1:
                    rtnVal = "CPU fan 1";
                    break;
                case SYSTEMINFOR.CPU_FAN_TOP:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.SYS_FAN_1:
                    rtnVal = "SYS fan 1";
                    break;
                case SYSTEMINFOR.SYS1_FAN1:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.SYS2_FAN1:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.PUMP_FAN1:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.WATER_FLOW2:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.VRM_FAN1:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.WATER_FLOW:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.SYSTEMP:
                    // SYSTEMP maps to the CPU resource and CPUTEMP to the system one, as in
                    // SystemInfor.
                    rtnVal = (string)Application.Current.FindResource("m_CPU");
                    break;
                case SYSTEMINFOR.CPUTEMP:
                    rtnVal = (string)Application.Current.FindResource("m_SYS");
                    break;
                case SYSTEMINFOR.ECTEMP1:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.CPU_mutiplier:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.CPU_GPU_mutiplier:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.CPU_FAN_SPEED:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.CPU_FAN_QUITE_OTM:
                    rtnVal = "";
                    break;
                case SYSTEMINFOR.SYS_FAN_QUITE_OTM:
                    rtnVal = "";
                    break;
                // Any item without a case gets no label.
                default:
                    rtnVal = "";
                    break;
            }
            return rtnVal;
        }

        #endregion

        #endregion
    }
}
