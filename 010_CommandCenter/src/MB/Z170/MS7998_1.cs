/*
 * Reads, writes and describes one mainboard's tunable clocks, voltages and offsets by pairing
 * human-scale values with raw register codes in lookup tables held in vt. The constructor builds
 * those tables in parallel through buildTable. getVol, setVol, getVolDefault, IsWarningLevel and
 * getWarningLevel then work with positions in those same tables, so a table must exist before any
 * of them touch its item. SystemInfor is the feature switch for the whole class: an empty string
 * means the item is not offered, and builders, readers and writers all skip it. Reads turn a raw
 * byte or reading into a table position plus a cached m_ value, and setVol turns a position back
 * into a code, so both sides must use the same table pair and the same special-case byte mapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Management;
using System.Threading.Tasks;

using CommandCenter.Class;

namespace CommandCenter.MB.Z170
{
    /// <summary>
    /// Members such as vt, read_INI, sMB and the m_ cache fields are not declared in this class, so
    /// they come from Mainboard; this class supplies only the per-board numbers and the register
    /// routes.
    /// </summary>
    class MS7998_1 : Mainboard
    {
        #region Enums
        /// <summary>
        /// Pairs of bus address and port for each adjustable rail, plus two monitor addresses; C#
        /// enums allow repeated values, so several names share one number. The decimal literals in
        /// getVol and setVol equal these pairs, for example ByteRead(32, 1) is VOL2_SLV 0x20 with
        /// VOL2_PORT 0x01 and ByteRead(40, 3) is REFVOL1_SLV 0x28 with REFVOL1_PORT 0x03, so a
        /// change here has to be mirrored there by hand.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            /// <summary>
            /// Vol1 and RefVol5 share address 0x80 and differ only by port 0 and 1, which is the
            /// third argument of the isl95858 getVolReg and setVolReg calls.
            /// </summary>
            VOL1_SLV = 0x80, VOL1_PORT = 0x00,
            VOL2_SLV = 0x20, VOL2_PORT = 0x01,
            VOL3_SLV = 0x20, VOL3_PORT = 0x02,
            VOL4_SLV = 0x2a, VOL4_PORT = 0x02,
            VOL5_SLV = 0x26, VOL5_PORT = 0x03,
            VOL6_SLV = 0x26, VOL6_PORT = 0x01,
            REFVOL1_SLV = 0x28, REFVOL1_PORT = 0x03,
            REFVOL2_SLV = 0x28, REFVOL2_PORT = 0x01,
            REFVOL3_SLV = 0x28, REFVOL3_PORT = 0x02,
            REFVOL4_SLV = 0x2a, REFVOL4_PORT = 0x01,
            REFVOL5_SLV = 0x80, REFVOL5_PORT = 0x01,
            REFVOL6_SLV = 0x2a, REFVOL6_PORT = 0x03,
            REFVOL7_SLV = 0x26, REFVOL7_PORT = 0x02,
            REFVOL8_SLV = 0x20, REFVOL8_PORT = 0x03,

            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A
        }

        /// <summary>
        /// Limits in the same units as the table entries built below, where 100000 becomes 1.0
        /// after getVol's division. IsWarningLevel flags a value at or above an _Upper entry, and
        /// getWarningLevel ranks table entries against the same _Upper entries to find the highest
        /// normal index.
        /// </summary>
        enum VOLTAGE_THRESHOLD
        {
            //Clock
            FSB_Upper = 103,
            /// <summary>
            /// FSB is the only pair whose lower bound is checked: IsWarningLevel flags values below
            /// 97 or above 103, so 97 and 103 themselves pass.
            /// </summary>
            FSB_Lower = 97,


            //Voltage
            Vol1_Upper = 136000,
            /// <summary>
            /// In Vol1 (index 0 is -1, then 60000 in steps of 500) the 136000 limit sits at index
            /// 153, that is 1 + 76000 / 500.
            /// </summary>
            Vol1_Lower = 0,

            /// <summary>
            /// 121000 is in Vol2 at index 61: 49 low entries, then 109000 plus 12 steps of 1000.
            /// </summary>
            Vol2_Upper = 121000,
            Vol2_Lower = 0,

            /// <summary>
            /// 116000 is in Vol3 at index 56: 35 low entries, then 95000 plus 21 steps of 1000.
            /// </summary>
            Vol3_Upper = 116000,
            Vol3_Lower = 0,

            /// <summary>
            /// 131000 is in Vol4 at index 71: 40 low entries, then 100000 plus 31 steps of 1000.
            /// </summary>
            Vol4_Upper = 131000,
            Vol4_Lower = 0,

            /// <summary>
            /// 131000 is in Vol5 at index 71: 60 low entries, then 120000 plus 11 steps of 1000.
            /// </summary>
            Vol5_Upper = 131000,
            Vol5_Lower = 0,

            /// <summary>
            /// 141000 is in Vol6 at index 81: 60 low entries, then 120000 plus 21 steps of 1000.
            /// </summary>
            Vol6_Upper = 141000,
            Vol6_Lower = 0,

        //Reference Voltage
            RefVol_Upper = 281000,
            /// <summary>
            /// RefVol_Upper (281000) is in DDRRef at index 157: 126 entries up to 249000, then
            /// 250000 plus 31 steps of 1000.
            /// </summary>
            RefVol_Lower = 0,

            /// <summary>
            /// Used for both items 14 and 15; with a DRAM value of 120000, DDRRef2 holds 81000 at
            /// index 138, which is 96 low entries plus (81000 − 60000) / 500.
            /// </summary>
            RefVol2_Upper = 81000,
            RefVol2_Lower = 0,

            RefVol3_Upper = 81000,
            RefVol3_Lower = 0,

            /// <summary>
            /// 131000 is at index 71 in DDRRef4, which has the same layout as Vol4.
            /// </summary>
            RefVol4_Upper = 131000,
            RefVol4_Lower = 0,

            /// <summary>
            /// 136000 is at index 153 in DDRRef5, which has the same layout as Vol1.
            /// </summary>
            RefVol5_Upper = 136000,
            RefVol5_Lower = 0,

            /// <summary>
            /// 131000 is at index 71 in DDRRef6.
            /// </summary>
            RefVol6_Upper = 131000,
            RefVol6_Lower = 0,

            /// <summary>
            /// 121000 is in DDRRef7 at index 61: 40 low entries, then 100000 plus 21 steps of 1000.
            /// </summary>
            RefVol7_Upper = 121000,
            RefVol7_Lower = 0,

            /// <summary>
            /// 131000 is at index 71 in DDRRef8.
            /// </summary>
            RefVol8_Upper = 131000,
            RefVol8_Lower = 0,

        //Offset Voltage
            VolOffset1_Upper = 5000, VolOffset1_Lower = 0,
            /// <summary>
            /// Offset tables run 0, 100, … 99000, so 5000 is index 50, 10000 is index 100 and 20000
            /// is index 200.
            /// </summary>
            VolOffset2_Upper = 5000, VolOffset2_Lower = 0,
            VolOffset3_Upper = 10000, VolOffset3_Lower = 0,
            VolOffset4_Upper = 20000, VolOffset4_Lower = 0,
            VolOffset5_Upper = 20000, VolOffset5_Lower = 0,
            VolOffset6_Upper = 20000, VolOffset6_Lower = 0,
        }
        #endregion
        
        #region INI File
        /// <summary>
        /// The settings file is opened before the tables are built because later getVol and setVol
        /// calls for the CPU rail read and write its VOL/CPU key.
        /// </summary>
        public MS7998_1()
        {
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");
            // Each id is logged under its SYSTEMINFOR name before its table is built; an id with
            // no case in buildTable, or whose SystemInfor label is empty, adds nothing.
            System.Action<int> action = delegate(int i)
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", (SYSTEMINFOR)i), false);
                buildTable(i); 
            };
            // The upper bound of Parallel.For is exclusive, so the 28 iterations cover ids 0 to
            // 27, and the constructor returns only after all of them have finished.
            Parallel.For(0, 28, action);
            
        }
        #endregion

        #region IMotherBoard Members

        /// <summary>
        /// Maps an item id to a label or flag string. Every other method in this class treats the
        /// empty string as "item not offered", so changing a label to "" also stops the item's
        /// table, read and write.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string strBuing = "";
            // Ids that are not listed, and the cases that only break, return the empty string.
            switch (info)
            {
                case 71: strBuing = "Intel"; break;
                case 72: strBuing = sMB; break;
                case 73: strBuing = "Intel"; break;
                case 74: strBuing = sMB; break;
                case 75: strBuing = "Nuvoton"; break;
                case 76: strBuing = "NCT6793D"; break;
                // Empty whenever CPU.LockMailBox() is true. Otherwise the ring item exists only
                // when the last entry of the multiplier table equals 83, the same value (0x53)
                // that getVol and getVolDefault treat like 0 for the ring ratio.
                case 3: strBuing = (bool)CPU.LockMailBox() ? "" : (vt.Multiplier[vt.Multiplier.Count - 1].Equals(83f)) ? "Ring Ratio" : ""; break;
                // The CPU ratio label is also hidden when LockMailBox is true.
                case 4: strBuing = (bool)CPU.LockMailBox() ? "" : "CPU Ratio"; break;
                case 1: strBuing = "1"; break;
                case 2: strBuing = "1"; break;
                // Several labels depend on sMB containing the text Z1. For a board string without
                // it, ids 5, 6, 17 and 60 return empty, which in turn gates any code that checks
                // those ids.
                case 5: strBuing = this.sMB.Contains("Z1") ? "Base Clock (MHz)" : ""; break;
                case 32: strBuing = "1"; break;
                case 35: strBuing = "1"; break;
                case 6: strBuing = sMB.Contains("Z1") ? "CPU Core voltage" : ""; break;
                case 7: strBuing = "SA voltage"; break;
                case 8: strBuing = "IO voltage"; break;
                case 9: break;
                case 10: strBuing = "PLL OC voltage"; break;
                case 11: strBuing = "DRAM voltage"; break;
                case 12: strBuing = "DDR VREF"; break;
                case 13: break;
                case 14: break;
                case 15: break;
                case 16: break;
                case 17: strBuing = sMB.Contains("Z1") ? "GT voltage" : ""; break;
                case 18: break;
                case 19: strBuing = "PCH voltage"; break;
                case 20: strBuing = "ST PLL Voltage"; break;
                case 38: strBuing = "GT voltage"; break;
                case 39: strBuing = "DRAM voltage"; break;
                case 40: strBuing = "CPU IO voltage"; break;
                case 41: strBuing = "CPU SA voltage"; break;
                case 23: break;
                case 24: break;
                case 25: break;
                case 26: break;
                case 27: break;
                case 28: break;
                case 42: break;
                case 43: break;
                case 44: break;
                case 29: break;
                case 52: strBuing = "CPU fan 1"; break;
                case 53: strBuing = "CPU fan 2"; break;
                case 54: strBuing = "SYS fan 1"; break;
                case 55: strBuing = "SYS fan 2"; break;
                case 56: strBuing = "SYS fan 3"; break;
                case 57: break;
                case 59: strBuing = "1"; break;
                case 60: strBuing = this.sMB.Contains("Z1") ? "1" : ""; break;
                case 61: strBuing = "1"; break;
                case 63: strBuing = "CPU"; break;
                case 64: strBuing = "System"; break;
                case 65: strBuing = ""; break;
                case 68: strBuing = @"Intel"; break;
                case 70: strBuing = @"Realtek"; break;
                // Keeps only bit 7: a value from 0x80 to 0xFF shifts down to 1 and gives "1",
                // while 0x00 to 0x7F gives "". Convert.ToByte throws OverflowException for a value
                // above 255.
                case 81: Byte bios = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    bios >>= 0x07;
                    strBuing = (bios == 0x01) ? "1" : ""; break;
                case 80:
                    // Isolates bit 6: for 0x4C the mask leaves 0x40 and the shift by 6 gives 1, so
                    // the result is "1".
                    Byte flag = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    flag &= 0x40;
                    flag >>= 0x06;
                    strBuing = (flag == 0x01) ? "1" : ""; break;
            }
            return strBuing;
        }

        /// <summary>
        /// Returns item Vol scaled by 1/100000 and reports its table position through pos1.
        /// Hardware is read only when bHWAction is true and the item is offered. Otherwise pos1
        /// stays 0 and the last cached m_ value is returned, so a table value of 109000 comes back
        /// as 1.09 either way.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // pos1 starts at 0 rather than -1, so a skipped read looks like table index 0; a read
            // whose value is missing from the table leaves the -1 that IndexOf returns.
            pos1 = 0;
            float fData = 0;
            byte bData = 0x00;

            switch (Vol)
            {
                case 3: if (bHWAction && SystemInfor((int)SYSTEMINFOR.RING_VOLT_ID) != "")
                    {
                        float data = getRingsetMutilper(true);
                        //Auto
                        float tar = (data == 0x00 || data == 0x53) ? -1 : data;
                        pos1 = vt.RingRatio.IndexOf(tar);
                    }
                    // For this item the returned number is the position itself, not a ratio, and
                    // it still goes through the final division by 100000.
                    fData = pos1;
                    break;

                case 6: if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_CPU_ID) != "")
                    {
                        List<string> strBIOS = new List<string>();
                        string strData = "";
                        bool fg = false;

                        // Once setVol has written this rail, it stores VOL/CPU=on in the settings
                        // file. From then on the value is taken straight from the regulator
                        // instead of from the BIOS setting.
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            // GetBIOSC sets fg when it found the setting; strData then holds its
                            // text.
                            strData = Class_MSIBIOSDataService.GetBIOSC(ref strBIOS, "CPU Core Voltage ", "Overclocking", ref fg,
                                "false", "", 1);

                            if (fg)
                            {
                                try
                                {
                                    // A positive number is multiplied by 100, so 1200 becomes
                                    // 120000, which is index 121 of Vol1; zero or less switches to
                                    // getVCoreOffset(). Text that cannot be converted lands in the
                                    // catch, and the regulator is read instead.
                                    int i = (int)Class_LogMessage.StringToInt(strData);
                                    m_Vol1 = (i > 0) ? i * 100 : getVCoreOffset();

                                }
                                catch (Exception)
                                {
                                    m_Vol1 = isl95858.getVolReg(0x80, 0);
                                }
                            }
                            else
                            {
                                m_Vol1 = isl95858.getVolReg(0x80, 0);
                            }
                        }
                        else
                        {
                            m_Vol1 = isl95858.getVolReg(0x80, 0);
                        }

                        // If the value is not one of Vol1's 500-step entries, pos1 becomes -1
                        // while m_Vol1 still holds the reading.
                        pos1 = vt.Vol1.IndexOf(m_Vol1);
                    }
                    fData = m_Vol1;
                    break;

                case 7: if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_SA_ID) != "")
                    {
                        // A register byte of 0x00 is looked up as 0x80, because Vol2ToSMBVal holds
                        // 0x80 (128) at the 109000 entry, index 49, and never holds 0; setVol
                        // reverses this by writing 0x00 for 0x80. m_Vol2 changes only when the
                        // code is found, so an unknown byte keeps the previous value and sets pos1
                        // to -1.
                        bData = Convert.ToByte(Class_MSISMBService.ByteRead(32, 1));
                        bData = (bData == 0x00) ? (byte)0x80 : bData;
                        pos1 = vt.Vol2ToSMBVal.IndexOf(bData);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    fData = m_Vol2;
                    break;

                case 8: if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_IO_ID) != "")
                    {
                        // Here the mapping runs the other way: 0x80 is read as 0x00, which sits at
                        // index 35 of Vol3ToSMBVal with value 95000.
                        bData = Convert.ToByte(Class_MSISMBService.ByteRead(32, 2));
                        bData = (bData == 0x80) ? (byte)0x00 : bData;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(bData);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    fData = m_Vol3;
                    break;

                case 9: if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_PLL_ID) != "")
                    {
                        // 0x80 is read as 0x00, which is index 40 of Vol4ToSMBVal with value
                        // 100000.
                        bData = Convert.ToByte(Class_MSISMBService.ByteRead(42, 2));
                        bData = (bData == 0x80) ? (byte)0x00 : bData;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(bData);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    fData = m_Vol4;
                    break;

                case 10: if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_PLLOC_ID) != "")
                    {
                        // 0x00 is index 60 in Vol5ToSMBVal (120000); codes 188 down to 129 cover
                        // 60000 to 119000.
                        bData = Convert.ToByte(Class_MSISMBService.ByteRead(38, 3));
                        bData = (bData == 0x80) ? (byte)0x00 : bData;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(bData);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    fData = m_Vol5;
                    break;

                case 11: if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_DRAM_ID) != "")
                    {
                        // 0x00 is read as 0x80, which is index 60 of Vol6ToSMBVal (120000); the
                        // position found here is also what buildRefVolTable2 uses to halve the
                        // DRAM value.
                        bData = Convert.ToByte(Class_MSISMBService.ByteRead(38, 1));
                        bData = (bData == 0x00) ? (byte)0x80 : bData;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(bData);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    fData = m_Vol6;
                    break;

                case 13: if (bHWAction && SystemInfor((int)SYSTEMINFOR.REF_VOL_ID) != "")
                    {
                        // 0x00 is index 126 of DDRRefToSMBVal (250000); codes 254 down to 129
                        // cover 124000 to 249000.
                        bData = Convert.ToByte(Class_MSISMBService.ByteRead(40, 3));
                        bData = (bData == 0x80) ? (byte)0x00 : bData;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(bData);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    fData = m_RefVol1;
                    break;

                case 14: if (bHWAction && SystemInfor((int)SYSTEMINFOR.REF_VOL2_ID) != "")
                    {
                        // DDRRef2ToSMBVal is built from the DRAM value, so the position found
                        // depends on the DRAM setting at the time that table was built; code 0x80
                        // (128) is the first entry of its upper half.
                        bData = Convert.ToByte(Class_MSISMBService.ByteRead(40, 1));
                        bData = (bData == 0x00) ? (byte)0x80 : bData;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(bData);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    fData = m_RefVol2;
                    break;

                case 15: if (bHWAction && SystemInfor((int)SYSTEMINFOR.REF_VOL3_ID) != "")
                    {
                        // This item reads port 2 but looks up in the same DDRRef2 lists as the
                        // previous item, so both items share one scale; setVol and getVolDefault
                        // use the same lists for it.
                        bData = Convert.ToByte(Class_MSISMBService.ByteRead(40, 2));
                        bData = (bData == 0x00) ? (byte)0x80 : bData;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(bData);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    fData = m_RefVol3;
                    break;

                case 16: if (bHWAction && SystemInfor((int)SYSTEMINFOR.REF_VOL4_ID) != "")
                    {
                        // 0x80 is read as 0x00, which is index 40 of DDRRef4ToSMBVal (100000).
                        bData = Convert.ToByte(Class_MSISMBService.ByteRead(42, 1));
                        bData = (bData == 0x80) ? (byte)0x00 : bData;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(bData);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    fData = m_RefVol4;
                    break;

                case 17: if (bHWAction && SystemInfor((int)SYSTEMINFOR.REF_VOL5_ID) != "")
                    {
                        // Read from the regulator's second channel (port 1) rather than from the
                        // byte bus, and matched directly against DDRRef5's 500-step values.
                        m_RefVol5 = isl95858.getVolReg(0x80, 1);
                        pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                    }
                    fData = m_RefVol5;
                    break;

                case 18: if (bHWAction && SystemInfor((int)SYSTEMINFOR.REF_VOL6_ID) != "")
                    {
                        // 0x00 is index 40 of DDRRef6ToSMBVal (100000).
                        bData = Convert.ToByte(Class_MSISMBService.ByteRead(42, 3));
                        bData = (bData == 0x80) ? (byte)0x00 : bData;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(bData);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    fData = m_RefVol6;
                    break;

                case 19: if (bHWAction && SystemInfor((int)SYSTEMINFOR.REF_VOL7_ID) != "")
                    {
                        // 0x00 is read as 0x80, which is index 40 of DDRRef7ToSMBVal (100000).
                        bData = Convert.ToByte(Class_MSISMBService.ByteRead(38, 2));
                        bData = (bData == 0x00) ? (byte)0x80 : bData;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(bData);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    fData = m_RefVol7;
                    break;

                case 20: if (bHWAction && SystemInfor((int)SYSTEMINFOR.REF_VOL8_ID) != "")
                    {
                        // 0x00 is index 40 of DDRRef8ToSMBVal (100000).
                        bData = Convert.ToByte(Class_MSISMBService.ByteRead(32, 3));
                        bData = (bData == 0x80) ? (byte)0x00 : bData;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(bData);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    fData = m_RefVol8;
                    break;

                case 23: if (bHWAction && SystemInfor((int)SYSTEMINFOR.VTT1_ID) != "")
                    {
                        // Offset items map to channel numbers out of order: 23→0, 24→2, 25→1,
                        // 26→3, 27→4, 28→5. setVol uses the same pairs, and the two must stay
                        // matched or a read shows another channel's setting.
                        m_VolOffset1 = getVolOffset(0x00);
                        // After the cast to int, only whole values can match; the offset tables
                        // step by 100 from 0 to 99000.
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    fData = m_VolOffset1;
                    break;

                case 24: if (bHWAction && SystemInfor((int)SYSTEMINFOR.VTT2_ID) != "")
                    {
                        m_VolOffset2 = getVolOffset(0x02);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    fData = m_VolOffset2;
                    break;

                case 25: if (bHWAction && SystemInfor((int)SYSTEMINFOR.VTT3_ID) != "")
                    {
                        m_VolOffset3 = getVolOffset(0x01);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    fData = m_VolOffset3;
                    break;

                case 26: if (bHWAction && SystemInfor((int)SYSTEMINFOR.VTT4_ID) != "")
                    {
                        m_VolOffset4 = getVolOffset(0x03);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    fData = m_VolOffset4;
                    break;

                case 27: if (bHWAction && SystemInfor((int)SYSTEMINFOR.VTT5_ID) != "")
                    {
                        m_VolOffset5 = getVolOffset(0x04);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    fData = m_VolOffset5;
                    break;

                case 28: if (bHWAction && SystemInfor((int)SYSTEMINFOR.VTT6_ID) != "")
                    {
                        m_VolOffset6 = getVolOffset(0x05);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    fData = m_VolOffset6;
                    break;

                case 38: if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_MONITOR_3VCC_ID) != "")
                    {
                        // Monitor readings are multiplied by 100 here and divided by 100000 on
                        // return, so a raw 1200 is reported as 1.2; this item is read once, with
                        // no retry.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    fData = m_HWVol1 * 100;
                    break;

                case 39: if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_MONITOR_5V5B_ID) != "")
                    {
                        // Reads again while the value is zero or negative. The check after each
                        // read breaks once retry passes 5, so at most seven reads are made and a
                        // final non-positive reading is kept.
                        int retry = 0;
                        do
                        {
                            // The raw reading is doubled before it is stored, and the retry test
                            // is applied to the doubled value.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;

                            if (retry > 5)
                                break;
                            retry++;
                        } while (m_HWVol2 <= 0);
                    }
                    fData = m_HWVol2 * 100;
                    break;

                case 40: if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_MONITOR_CPUVCCIO_ID) != "")
                    {

                        int retry = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);

                            if (retry > 5)
                                break;
                            retry++;
                        } while (m_HWVol3 <= 0);
                    }
                    fData = m_HWVol3 * 100;
                    break;

                case 41: if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_MONITOR_CPUVCCSA_ID) != "")
                    {
                        int retry = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                            if (retry > 5)
                                break;
                            retry++;
                        } while (m_HWVol4 <= 0);

                    }
                    fData = m_HWVol4 * 100;
                    break;

                case 42: if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_MONITOR_12V_ID) != "")
                    {
                        int retry = 0;
                        do
                        {
                            // Doubled like the 5V reading before the retry test and the scaling.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                            if (retry > 5)
                                break;
                            retry++;
                        } while (m_HWVol5 <= 0);

                    }
                    fData = m_HWVol5 * 100;
                    break;

                case 43: if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_MONITOR_CPUVCCGT_ID) != "")
                    {
                        int retry = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (retry > 5)
                                break;
                            retry++;
                        } while (m_HWVol6 <= 0);
                    }
                    fData = m_HWVol6 * 100;
                    break;

                case 44: if (bHWAction && SystemInfor(Vol) != "")
                    {
                        int retry = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);

                            if (retry > 5)
                                break;
                            retry++;
                        } while (m_HWVol7 <= 0);
                    }
                    fData = m_HWVol7 * 100;
                    break;
            }
            // Every branch ends in this single division, including the ring item, whose fData is a
            // position.
            return fData / 100000;
        }

        /// <summary>
        /// Returns the table position of each item's default, not a value. Ids without a case
        /// return -1, and IndexOf also gives -1 when the default code is missing from a table.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double pos1 = -1;
            switch (Vol)
            {
                case 3: float data = 0;
                    data = getDefaultRingMutilper();
                    // 0 and 0x53 select position 0, the same two values getVol maps to -1 for the
                    // ring ratio.
                    if ((int)data == 0 || (int)data == 0x53)
                    {
                        pos1 = 0;
                    }
                    else
                    {
                        pos1 = vt.RingRatio.IndexOf((int)data);
                    }
                    break;
                case 4:
                    int nMinRatio = 0;
                    int nMaxNonTurboRatio = 0;
                    // Only the maximum non-turbo ratio is used; its position in the multiplier
                    // table is the default.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref nMaxNonTurboRatio, ref nMinRatio);
                    pos1 = vt.Multiplier.IndexOf(nMaxNonTurboRatio);
                    break;
                case 0:
                    if (SystemInfor((int)SYSTEMINFOR.CPUGT_VOLT_ID) != "")
                    {
                        int iAddUparam = 0;
                        // Reads a fixed memory address and looks its value up in GPURatio; the
                        // result is -1 when the value is not in the table.
                        iAddUparam = Class_PELRAVELCommService.readMemory(0xFED15998u);
                        pos1 = Convert.ToDouble(vt.GPURatio.IndexOf(iAddUparam));
                    }
                    break;
                case 6:
                    // buildVolTable1 always puts -1 at index 0, so once that table is built the
                    // default is position 0. 120000 (index 121) is searched for only when the
                    // first entry is not negative.
                    long val6 = 120000;
                    if (vt.Vol1[0] < 0)
                        val6 = -1;
                    pos1 = vt.Vol1.IndexOf(val6);
                    break;
                // Defaults are given as raw codes and resolved through the code tables: 0x80 is
                // index 49 in Vol2ToSMBVal (109000).
                case 7: pos1 = vt.Vol2ToSMBVal.IndexOf(0x80);
                    break;
                // 0x00 is index 35 in Vol3ToSMBVal (95000).
                case 8: pos1 = vt.Vol3ToSMBVal.IndexOf(0x00);
                    break;
                // 0x00 is index 40 for Vol4 (100000) and index 60 for Vol5 (120000).
                case 9: pos1 = vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;
                case 10: pos1 = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                // 0x80 is index 60 in Vol6ToSMBVal (120000).
                case 11: pos1 = vt.Vol6ToSMBVal.IndexOf(0x80);
                    break;
                // 0x00 is index 126 in DDRRefToSMBVal (250000).
                case 13: pos1 = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                // Items 14 and 15 both use DDRRef2ToSMBVal; with a DRAM value of 120000, code 0x80
                // lands at index 96, value 60000.
                case 14: pos1 = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case 15: pos1 = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                // 0x00 is index 40 in DDRRef4ToSMBVal (100000); DDRRef6 and DDRRef8 below have the
                // same layout.
                case 16: pos1 = vt.DDRRef4ToSMBVal.IndexOf(0x00);
                    break;
                case 17:
                    // Same rule as the CPU rail: the -1 entry makes position 0 the default;
                    // otherwise 100000 would be found at index 81.
                    long val5 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        val5 = -1;
                    pos1 = vt.DDRRef5.IndexOf(val5);
                    break;
                case 18: pos1 = vt.DDRRef6ToSMBVal.IndexOf(0x00);
                    break;
                // 0x80 is index 40 in DDRRef7ToSMBVal (100000).
                case 19: pos1 = vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;
                case 20: pos1 = vt.DDRRef8ToSMBVal.IndexOf(0x00);
                    break;
                case 23:
                case 24:
                case 25:
                case 26:
                case 27:
                // All six offset items look up 0 in VolOffset2, which is index 0; every offset
                // table has that layout.
                case 28: pos1 = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return pos1;
        }

        /// <summary>
        /// Tells whether the value at position pos of item Vtype reaches its upper limit; only FSB
        /// also checks a lower bound. pos is used as a list index with no range check, so a
        /// position outside the list throws ArgumentOutOfRangeException, and unlisted Vtype values
        /// return false. For example, Vol2 position 61 holds 121000, equal to Vol2_Upper, and is
        /// flagged, while position 60 (120000) is not.
        /// </summary>
        public override Boolean IsWarningLevel(int pos, int Vtype)
        {
            Boolean flag = false;
            switch (Vtype)
            {
                // 103 passes and 104 is flagged; on the low side, 97 passes and 96 is flagged.
                case 5: if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper
                        || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        flag = true;
                    break;
                case 6: if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper) flag = true;
                    break;
                case 7: if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper) flag = true;
                    break;
                case 8: if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper) flag = true;
                    break;
                case 9: if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper) flag = true;
                    break;
                case 10: if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper) flag = true;
                    break;
                case 11: if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper) flag = true;
                    break;
                case 13: if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper) flag = true;
                    break;
                // Items 14 and 15 both read DDRRef2 against RefVol2_Upper, in the same way getVol
                // and setVol share that table.
                case 14:
                case 15: if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper) flag = true;
                    break;
                case 16: if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper) flag = true;
                    break;
                case 17: if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper) flag = true;
                    break;
                case 18: if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper) flag = true;
                    break;
                case 19: if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper) flag = true;
                    break;
                case 20: if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper) flag = true;
                    break;
                // Items 23 and 24 read VolOffset2 against VolOffset1_Upper; both offset tables
                // hold 0 to 99000 in steps of 100, so 5000 is position 50.
                case 23:
                case 24: if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset1_Upper) flag = true;
                    break;
                case 25: if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper) flag = true;
                    break;
                // Items 26 to 28 share VolOffset4 and the 20000 limit at position 200.
                case 26:
                case 27:
                case 28: if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper) flag = true;
                    break;
            }
            return flag;
        }

        /// <summary>
        /// Reports the index range a caller can treat as normal. minIndex is 0 for every voltage
        /// and offset item, and maxIndex is the position of the entry that GetVoltageDiscount ranks
        /// first against that item's upper limit. If that entry is not found again, maxIndex falls
        /// back to 0 for voltages and to the last index for offsets. Unlisted Vtype values leave
        /// both refs unchanged.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            long near;
            switch (Vtype)
            {
                // FSB uses exact matches: if 97 or 103 is missing from the table, the range opens
                // out to the first or last entry.
                case 5: minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                // OrderBy computes GetVoltageDiscount for each entry and First takes the entry
                // with the lowest key. First throws InvalidOperationException if the list is
                // empty, for example when buildTable did not fill it for a hidden item.
                case 6: near = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                    maxIndex = vt.Vol1.IndexOf(near) > -1 ? vt.Vol1.IndexOf(near) : 0;
                    minIndex = 0;
                    break;
                case 7: near = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    maxIndex = vt.Vol2.IndexOf(near) > -1 ? vt.Vol2.IndexOf(near) : 0;
                    minIndex = 0;
                    break;
                case 8: near = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    maxIndex = vt.Vol3.IndexOf(near) > -1 ? vt.Vol3.IndexOf(near) : 0;
                    minIndex = 0;
                    break;
                case 9: near = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    maxIndex = vt.Vol4.IndexOf(near) > -1 ? vt.Vol4.IndexOf(near) : 0;
                    minIndex = 0;
                    break;
                case 10: near = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    maxIndex = vt.Vol5.IndexOf(near) > -1 ? vt.Vol5.IndexOf(near) : 0;
                    minIndex = 0;
                    break;
                case 11: near = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    maxIndex = vt.Vol6.IndexOf(near) > -1 ? vt.Vol6.IndexOf(near) : 0;
                    minIndex = 0;
                    break;
                case 13: near = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    maxIndex = vt.DDRRef.IndexOf(near) > -1 ? vt.DDRRef.IndexOf(near) : 0;
                    minIndex = 0;
                    break;
                case 14:
                case 15: near = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    maxIndex = vt.DDRRef2.IndexOf(near) > -1 ? vt.DDRRef2.IndexOf(near) : 0;
                    minIndex = 0;
                    break;
                case 16: near = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    maxIndex = vt.DDRRef4.IndexOf(near) > -1 ? vt.DDRRef4.IndexOf(near) : 0;
                    minIndex = 0;
                    break;
                case 17: near = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    maxIndex = vt.DDRRef5.IndexOf(near) > -1 ? vt.DDRRef5.IndexOf(near) : 0;
                    minIndex = 0;
                    break;
                case 18: near = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    maxIndex = vt.DDRRef6.IndexOf(near) > -1 ? vt.DDRRef6.IndexOf(near) : 0;
                    minIndex = 0;
                    break;
                case 19: near = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    maxIndex = vt.DDRRef7.IndexOf(near) > -1 ? vt.DDRRef7.IndexOf(near) : 0;
                    minIndex = 0;
                    break;
                case 20: near = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                    maxIndex = vt.DDRRef8.IndexOf(near) > -1 ? vt.DDRRef8.IndexOf(near) : 0;
                    minIndex = 0;
                    break;
                case 23:
                // For offsets the fallback is the last index rather than 0, so a missed match
                // leaves the whole offset range allowed.
                case 24: near = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    maxIndex = vt.VolOffset1.IndexOf(near) > -1 ? vt.VolOffset1.IndexOf(near) : (vt.VolOffset1.Count - 1);
                    minIndex = 0;
                    break;
                case 25: near = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    maxIndex = vt.VolOffset3.IndexOf(near) > -1 ? vt.VolOffset3.IndexOf(near) : (vt.VolOffset3.Count - 1);
                    minIndex = 0;
                    break;
                case 26:
                case 27:
                case 28: near = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    maxIndex = vt.VolOffset4.IndexOf(near) > -1 ? vt.VolOffset4.IndexOf(near) : (vt.VolOffset4.Count - 1);
                    minIndex = 0;
                    break;
            }
        }
        #endregion

        #region Private Method
        /// <summary>
        /// Build Vol1
        /// </summary>
        private void buildVolTable1()
        {
            // Fills Vol1 with -1 and then 60000 to 155000 in steps of 500, 192 entries in all. The
            // loop stops on exact equality, which 155000 reaches after 190 steps.
            long from = 60000, end = 155000;
            long vol = 0;
            int i = 0;
            // The -1 at index 0 is the entry getVolDefault picks for this rail.
            vt.Vol1.Add(-1);
            do
            {
                vol = from + 500 * i;
                vt.Vol1.Add(vol);
                i++;
            } while (vol != end);
        }

        /// <summary>
        /// Build Vol2
        /// </summary>
        private void buildVolTable2()
        {
            // Builds 141 entries in two runs. Codes 49 down to 1 give 60000 to 108000, and codes
            // 128 to 219 give 109000 to 200000. Values rise with the list index while codes jump
            // from 1 to 128, so codes 50 to 127 never appear.
            int Vol = 49;
            for (; Vol >= 1; Vol--)
            {
                vt.Vol2ToSMBVal.Add(Vol);
                // The code list and the value list must grow together, because a shared position
                // is the only link between them. The quotient is exact: for code 20, (20 − 49) ×
                // 48000 / −48 = 29000, giving 89000.
                vt.Vol2.Add(60000 + Math.Abs((Vol - 49) * (108000 - 60000) / (1 - 49)));
            }

            Vol = 128;
            for (; Vol <= 219; Vol++)
            {
                vt.Vol2ToSMBVal.Add(Vol);
                // For code 150, (150 − 128) × 91000 / 91 = 22000, giving 131000.
                vt.Vol2.Add(109000 + Math.Abs((Vol - 128) * (200000 - 109000) / (219 - 128)));
            }
        }

        /// <summary>
        /// Build Vol3
        /// </summary>
        private void buildVolTable3()
        {
            // 35 codes from 163 down to 129 give 60000 to 94000, then codes 0 to 105 give 95000 to
            // 200000, 141 entries in total.
            int Vol = 163;
            for (; Vol >= 129; Vol--)
            {
                vt.Vol3ToSMBVal.Add(Vol);
                vt.Vol3.Add(60000 + Math.Abs((Vol - 163) * (94000 - 60000) / (129 - 163)));
            }

            Vol = 0;
            for (; Vol <= 105; Vol++)
            {
                vt.Vol3ToSMBVal.Add(Vol);
                // Code 21: 21 × 105000 / 105 = 21000, so 116000, which is the Vol3 warning limit.
                vt.Vol3.Add(95000 + Math.Abs(Vol * (200000 - 95000) / (105)));
            }
        }

        /// <summary>
        /// Build Vol4
        /// </summary>
        private void buildVolTable4()
        {
            // Codes 168 down to 129 cover 60000 to 99000 and codes 0 to 100 cover 100000 to
            // 200000: 141 entries, each 1000 apart.
            int Vol = 168;
            for (; Vol >= 129; Vol--)
            {
                vt.Vol4ToSMBVal.Add(Vol);
                vt.Vol4.Add(60000 + Math.Abs((Vol - 168) * (99000 - 60000) / (129 - 168)));
            }

            Vol = 0;
            for (; Vol <= 100; Vol++)
            {
                vt.Vol4ToSMBVal.Add(Vol);
                vt.Vol4.Add(100000 + Math.Abs(Vol * (200000 - 100000) / (100)));
            }
        }

        /// <summary>
        /// Build Vol5
        /// </summary>
        private void buildVolTable5()
        {
            // Codes 188 down to 129 give 60000 to 119000, then codes 0 to 80 give 120000 to
            // 200000; 60 + 81 = 141 entries.
            int Vol = 188;
            for (; Vol >= 129; Vol--)
            {
                vt.Vol5ToSMBVal.Add(Vol);
                vt.Vol5.Add(60000 + Math.Abs((Vol - 188) * (119000 - 60000) / (129 - 188)));
            }

            Vol = 0;
            for (; Vol <= 80; Vol++)
            {
                vt.Vol5ToSMBVal.Add(Vol);
                vt.Vol5.Add(120000 + Math.Abs(Vol * (200000 - 120000) / (80)));
            }
        }

        /// <summary>
        /// Build Vol6
        /// </summary>
        private void buildVolTable6()
        {
            // Codes 60 down to 1 give 60000 to 119000, and codes 128 to 228 give 120000 to 220000,
            // 161 entries.
            int Vol = 60;
            for (; Vol >= 1; Vol--)
            {
                vt.Vol6ToSMBVal.Add(Vol);
                vt.Vol6.Add(60000 + Math.Abs((Vol - 60) * (119000 - 60000) / (1 - 60)));
            }

            Vol = 128;
            for (; Vol <= 228; Vol++)
            {
                vt.Vol6ToSMBVal.Add(Vol);
                vt.Vol6.Add(120000 + Math.Abs((Vol - 128) * (220000 - 120000) / (228 - 128)));
            }
        }

        /// <summary>
        /// Build VolOffset1
        /// </summary>
        private void buildVolOffsetTable1()
        {
            // 991 entries in which code n pairs with n × 100, so codes 0 to 990 cover 0 to 99000.
            for (int Vol = 0; Vol <= 990; Vol++)
            {
                vt.VolOffset1ToSMBVal.Add(Vol);
                vt.VolOffset1.Add(Vol * 100);
            }
        }

        /// <summary>
        /// Build VolOffset2
        /// </summary>
        private void buildVolOffsetTable2()
        {
            // Same code and value lists as the first offset table; getVolDefault and
            // IsWarningLevel use this table for several offset items.
            for (int Vol = 0; Vol <= 990; Vol++)
            {
                vt.VolOffset2ToSMBVal.Add(Vol);
                vt.VolOffset2.Add(Vol * 100);
            }
        }

        /// <summary>
        /// Build VolOffset3
        /// </summary>
        private void buildVolOffsetTable3()
        {
            // Same 0 to 990 codes and 0 to 99000 values.
            for (int Vol = 0; Vol <= 990; Vol++)
            {
                vt.VolOffset3ToSMBVal.Add(Vol);
                vt.VolOffset3.Add(Vol * 100);
            }
        }

        /// <summary>
        /// Build VolOffset4
        /// </summary>
        private void buildVolOffsetTable4()
        {
            // Same layout; IsWarningLevel and getWarningLevel use this table for items 26 to 28.
            for (int Vol = 0; Vol <= 990; Vol++)
            {
                vt.VolOffset4ToSMBVal.Add(Vol);
                vt.VolOffset4.Add(Vol * 100);
            }
        }

        /// <summary>
        /// Build VolOffset5
        /// </summary>
        private void buildVolOffsetTable5()
        {
            for (int Vol = 0; Vol <= 990; Vol++)
            {
                vt.VolOffset5ToSMBVal.Add(Vol);
                vt.VolOffset5.Add(Vol * 100);
            }
        }

        /// <summary>
        /// Build VolOffset6
        /// </summary>
        private void buildVolOffsetTable6()
        {
            for (int Vol = 0; Vol <= 990; Vol++)
            {
                vt.VolOffset6ToSMBVal.Add(Vol);
                vt.VolOffset6.Add(Vol * 100);
            }
        }

        /// <summary>
        /// BuildTable
        /// </summary>
        /// <param name="Vol">Table Type</param>
        private void buildTable(int Vol)
        {
            // Called once per id from the constructor's parallel loop, so different ids run at the
            // same time on different threads. Each case fills only its own lists, except the two
            // fan cases, which both append to csFanCtl.
            switch (Vol)
            {
                //T0
                case 0: if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                //T3-RING
                case 3: if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                //T4-MULTIPLIER
                case 4: if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                //T5-FSB
                case 5: CPU.BuildFSBTable(ref vt.FSB);
                    break;
                //T6-VOL1
                case 6: if (SystemInfor((int)SYSTEMINFOR.VOL_CPU_ID) != "")
                        buildVolTable1();
                    break;

                //T7-VOL2
                case 7: if (SystemInfor((int)SYSTEMINFOR.VOL_SA_ID) != "")
                        buildVolTable2();
                    break;

                //T8-VOL3
                case 8: if (SystemInfor((int)SYSTEMINFOR.VOL_IO_ID) != "")
                        buildVolTable3();
                    break;

                //T9-VOL4
                case 9: if (SystemInfor((int)SYSTEMINFOR.VOL_PLL_ID) != "")
                        buildVolTable4();
                    break;

                //T10-VOL5
                case 10: if (SystemInfor((int)SYSTEMINFOR.VOL_PLLOC_ID) != "")
                        buildVolTable5();
                    break;

                //T11-VOL6
                case 11: if (SystemInfor((int)SYSTEMINFOR.VOL_DRAM_ID) != "")
                        buildVolTable6();
                    break;

                //T13-REF1
                case 13: if (SystemInfor((int)SYSTEMINFOR.REF_VOL_ID) != "")
                        buildRefVolTable();
                    break;

                //T14-REF2
                case 14: if (SystemInfor((int)SYSTEMINFOR.REF_VOL2_ID) != "")
                        buildRefVolTable2();
                    break;

                //T15-REF3
                case 15: if (SystemInfor((int)SYSTEMINFOR.REF_VOL3_ID) != "")
                        buildRefVolTable3();
                    break;

                //T16-REF4
                case 16: if (SystemInfor((int)SYSTEMINFOR.REF_VOL4_ID) != "")
                        buildRefVolTable4();
                    break;

                //T17-REF5
                case 17: if (SystemInfor((int)SYSTEMINFOR.REF_VOL5_ID) != "")
                        buildRefVolTable5();
                    break;

                //T18-REF6
                case 18: if (SystemInfor((int)SYSTEMINFOR.REF_VOL6_ID) != "")
                        buildRefVolTable6();
                    break;

                //T19-REF7
                case 19: if (SystemInfor((int)SYSTEMINFOR.REF_VOL7_ID) != "")
                        buildRefVolTable7();
                    break;

                //T20-REF8
                case 20: if (SystemInfor((int)SYSTEMINFOR.REF_VOL8_ID) != "")
                        buildRefVolTable8();
                    break;

                //T23-VOLOFFSET1
                case 23: if (SystemInfor((int)SYSTEMINFOR.VTT1_ID) != "")
                        buildVolOffsetTable1();
                    break;

                //T24-VOLOFFSET2
                case 24: if (SystemInfor((int)SYSTEMINFOR.VTT2_ID) != "")
                        buildVolOffsetTable2();
                    break;

                //T25-VOLOFFSET3
                case 25: if (SystemInfor((int)SYSTEMINFOR.VTT3_ID) != "")
                        buildVolOffsetTable3();
                    break;

                //T26-VOLOFFSET4
                case 26: if (SystemInfor((int)SYSTEMINFOR.VTT4_ID) != "")
                        buildVolOffsetTable4();
                    break;

                //T27-VOLOFFSET5
                case 27: if (SystemInfor((int)SYSTEMINFOR.VTT5_ID) != "")
                        buildVolOffsetTable5();
                    break;

                //T28-VOLOFFSET6
                case 28: if (SystemInfor((int)SYSTEMINFOR.VTT6_ID) != "")
                        buildVolOffsetTable6();
                    break;

                //T52-CPUFanCTL
                case 52: csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;

                //T53-SYSFanCTL
                case 53: csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                //CATE-THRESHOLD
                case 29: string data;
                    // Adds 50 thresholds, from "100 rpm" to "5000 rpm" in steps of 100.
                    for (int i = 1; i <= 50; i++)
                    {
                        data = i * 100 + " rpm";
                        csFanThreshold.Add(data);
                    }
                    break;
                //CATE-FANSPEED
                case 1:
                    break;
                //CATE-FANVOLTAGE
                case 2:
                    break;
                //CATE-TEMPERATURE
                case 12:
                    break;
                //CATE-SMARTFAN
                case 21:
                    break;
                //CATE-SMARTYFANSCALE
                case 22:
                    break;
            }
        }

        /// <summary>
        /// Build REF Vol Table1
        /// </summary>
        private void buildRefVolTable()
        {
            // Codes 254 down to 129 give 124000 to 249000 (126 entries), and codes 0 to 127 give
            // 250000 to 377000 (128 entries), 254 in all, each 1000 apart.
            int Vol = 254;
            for (; Vol >= 129; Vol--)
            {
                vt.DDRRefToSMBVal.Add(Vol);
                vt.DDRRef.Add(124000 + Math.Abs((Vol - 254) * (249000 - 124000) / (129 - 254)));
            }

            Vol = 0;
            for (; Vol <= 127; Vol++)
            {
                vt.DDRRefToSMBVal.Add(Vol);
                vt.DDRRef.Add(250000 + Math.Abs(Vol * (377000 - 250000) / (127)));
            }
        }

        /// <summary>
        /// Build REF Vol Table2
        /// </summary>
        private void buildRefVolTable2()
        {
            // Builds the DDRRef2 scale around half of the current DRAM voltage, so the values
            // depend on that setting at build time. Both lists are cleared first, so a rebuild
            // replaces the old entries instead of appending to them.
            int Vol6 = 0;
            // Reads the DRAM setting from hardware to get its position in Vol6; a negative
            // position falls back to 120000.
            getVol((int)SYSTEMINFOR.VOL_DRAM_ID, ref Vol6, true);
            // Example: a DRAM value of 120000 gives lowPoint 60000, so low is 59500 and up is
            // 60000.
            long lowPoint = Vol6 >= 0 ? vt.Vol6[Vol6] / 2 : 120000 / 2;
            long from = 1, low = lowPoint - 500, middle = 128, up = lowPoint;

            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            // With low 59500, count is (59500 − 12000) / 500 + 1 = 96, giving codes 96 down to 1
            // and values 12000 up to 59500 in steps of 500.
            int count = (int)((low - 12000) / 500) + 1;

            for (int Vol = count; Vol >= from; Vol--)
            {
                // Codes above 0x7F are clamped to 0x7F. That happens once count passes 127, which
                // first occurs when low reaches 75500 (a DRAM value of 152000).
                vt.DDRRef2ToSMBVal.Add(Vol > 0x7F ? 0x7F : Vol);
                // For code 50: (50 − 96) × 47500 / −95 = 23000, giving 35000.
                vt.DDRRef2.Add(12000 + Math.Abs((Vol - count) * (low - 12000) / (from - count)));
            }

            // With up at 60000, count2 = 127 + 128 = 255, so codes 128 to 255 give 60000 to 123500
            // in steps of 500; code 255 is clamped to 0xFE.
            int count2 = (int)((123500 - up) / 500) + (int)middle;
            for (int Vol = (int)middle; Vol <= count2; Vol++)
            {
                vt.DDRRef2ToSMBVal.Add(Vol > 0xFE ? 0xFE : Vol);
                vt.DDRRef2.Add(up + Math.Abs((Vol - middle) * (123500 - up) / (count2 - middle)));
            }
        }

        /// <summary>
        /// Build REF Vol Table3
        /// </summary>
        private void buildRefVolTable3()
        {
            // 96 codes from 96 down to 1 give 12000 to 59500 in steps of 500, then codes 128 to
            // 255 give 60000 to 123500. These are the same values buildRefVolTable2 produces for a
            // DRAM value of 120000.
            int Vol = 96;
            for (; Vol >= 1; Vol--)
            {
                vt.DDRRef3ToSMBVal.Add(Vol);
                // Code 1: (1 − 96) × 47500 / −95 = 47500, giving 59500.
                vt.DDRRef3.Add(12000 + Math.Abs((Vol - 96) * (59500 - 12000) / (1 - 96)));
            }

            Vol = 128;
            for (; Vol <= 255; Vol++)
            {
                vt.DDRRef3ToSMBVal.Add(Vol);
                vt.DDRRef3.Add(60000 + Math.Abs((Vol - 128) * (123500 - 60000) / (255 - 128)));
            }
        }

        /// <summary>
        /// Build REF Vol Table4
        /// </summary>
        private void buildRefVolTable4()
        {
            // Same shape as Vol4: codes 168 down to 129 for 60000 to 99000, then 0 to 100 for
            // 100000 to 200000.
            int Vol = 168;
            for (; Vol >= 129; Vol--)
            {
                vt.DDRRef4ToSMBVal.Add(Vol);
                vt.DDRRef4.Add(60000 + Math.Abs((Vol - 168) * (99000 - 60000) / (129 - 168)));
            }

            Vol = 0;
            for (; Vol <= 100; Vol++)
            {
                vt.DDRRef4ToSMBVal.Add(Vol);
                vt.DDRRef4.Add(100000 + Math.Abs(Vol * (200000 - 100000) / (100)));
            }
        }

        /// <summary>
        /// Build REF Vol Table5
        /// </summary>
        private void buildRefVolTable5()
        {
            // Same shape as Vol1: -1 first, then 60000 to 155000 in steps of 500, 192 entries.
            long from = 60000, end = 155000;
            long vol = 0;
            int i = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                vol = from + 500 * i;
                vt.DDRRef5.Add(vol);
                i++;
            } while (vol != end);
        }

        /// <summary>
        /// Build REF Vol Table6
        /// </summary>
        private void buildRefVolTable6()
        {
            // Same codes and values as DDRRef4 and DDRRef8.
            int Vol = 168;
            for (; Vol >= 129; Vol--)
            {
                vt.DDRRef6ToSMBVal.Add(Vol);
                vt.DDRRef6.Add(60000 + Math.Abs((Vol - 168) * (99000 - 60000) / (129 - 168)));
            }

            Vol = 0;
            for (; Vol <= 100; Vol++)
            {
                vt.DDRRef6ToSMBVal.Add(Vol);
                vt.DDRRef6.Add(100000 + Math.Abs(Vol * (200000 - 100000) / (100)));
            }
        }

        /// <summary>
        /// Build REF Vol Table7
        /// </summary>
        private void buildRefVolTable7()
        {
            // Codes 40 down to 1 give 60000 to 99000, and codes 128 to 228 give 100000 to 200000,
            // 141 entries.
            int Vol = 40;
            for (; Vol >= 1; Vol--)
            {
                vt.DDRRef7ToSMBVal.Add(Vol);
                vt.DDRRef7.Add(60000 + Math.Abs((Vol - 40) * (99000 - 60000) / (1 - 40)));
            }

            Vol = 128;
            for (; Vol <= 228; Vol++)
            {
                vt.DDRRef7ToSMBVal.Add(Vol);
                vt.DDRRef7.Add(100000 + Math.Abs((Vol - 128) * (200000 - 100000) / (228 - 128)));
            }
        }

        /// <summary>
        /// Build REF Vol Table8
        /// </summary>
        private void buildRefVolTable8()
        {
            // Same codes and values as DDRRef4.
            int Vol = 168;
            for (; Vol >= 129; Vol--)
            {
                vt.DDRRef8ToSMBVal.Add(Vol);
                vt.DDRRef8.Add(60000 + Math.Abs((Vol - 168) * (99000 - 60000) / (129 - 168)));
            }

            Vol = 0;
            for (; Vol <= 100; Vol++)
            {
                vt.DDRRef8ToSMBVal.Add(Vol);
                vt.DDRRef8.Add(100000 + Math.Abs(Vol * (200000 - 100000) / (100)));
            }
        }

        /// <summary>
        /// Set System Vol
        /// </summary>
        /// <param name="Vol">Vol index</param>
        /// <param name="pos">Vol position</param>
        public override void setVol(int Vol, int pos)
        {
            // Writes table position pos of item Vol to hardware through the same address, port and
            // code table that getVol reads; hidden items are skipped. pos indexes the item's own
            // list directly, so it has to come from that list or the indexer throws.
            switch (Vol)
            {
                case 3: if (SystemInfor((int)SYSTEMINFOR.RING_VOLT_ID) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case 6: if (SystemInfor((int)SYSTEMINFOR.VOL_CPU_ID) != "")
                    {
                        // Writes the regulator's first channel and marks VOL/CPU as on, which
                        // makes later getVol calls read the regulator instead of the BIOS setting.
                        isl95858.setVolReg(0x80, (int)vt.Vol1[pos], 0);
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case 7: if (SystemInfor((int)SYSTEMINFOR.VOL_SA_ID) != "")
                        Class_MSISMBService.ByteWrite(32, 1,
                            vt.Vol2ToSMBVal[pos] == 0x80 ? (byte)0x00 : (byte)vt.Vol2ToSMBVal[pos]);
                    break;
                case 8: if (SystemInfor((int)SYSTEMINFOR.VOL_IO_ID) != "")
                        Class_MSISMBService.ByteWrite(32, 2,
                            vt.Vol3ToSMBVal[pos] == 0x80 ? (byte)0x00 : (byte)vt.Vol3ToSMBVal[pos]);
                    break;
                case 9: if (SystemInfor((int)SYSTEMINFOR.VOL_PLL_ID) != "")
                        Class_MSISMBService.ByteWrite(42, 2,
                            vt.Vol4ToSMBVal[pos] == 0x80 ? (byte)0x00 : (byte)vt.Vol4ToSMBVal[pos]);
                    break;
                case 10: if (SystemInfor((int)SYSTEMINFOR.VOL_PLLOC_ID) != "")
                        Class_MSISMBService.ByteWrite(38, 3,
                            vt.Vol5ToSMBVal[pos] == 0x80 ? (byte)0x00 : (byte)vt.Vol5ToSMBVal[pos]);
                    break;
                case 11: if (SystemInfor((int)SYSTEMINFOR.VOL_DRAM_ID) != "")
                    {
                        // Moves the DRAM code at most five table positions per write, starting
                        // from the position getVol reports. Going from 60 to 72 writes positions
                        // 65, 70 and 72; going from 72 to 60 writes 67, 62 and 60. If the current
                        // value is not in the table, current becomes pos and a single write is
                        // made.
                        int current = 0;
                        getVol((int)SYSTEMINFOR.VOL_DRAM_ID, ref current, true);
                        if (current < 0) current = pos;
                        if (pos >= current)
                        {
                            do
                            {
                                // The do loop always writes at least once, so asking for the
                                // current position writes it again.
                                current = pos > (current + 5) ? (current + 5) : pos;
                                Class_MSISMBService.ByteWrite(38, 1,
                                    vt.Vol6ToSMBVal[current] == 0x80 ? (byte)0x00 : (byte)vt.Vol6ToSMBVal[current]);
                            }
                            while (pos != current);
                        }
                        else
                        {
                            do
                            {
                                current = pos < (current - 5) ? (current - 5) : pos;
                                Class_MSISMBService.ByteWrite(38, 1,
                                    vt.Vol6ToSMBVal[current] == 0x80 ? (byte)0x00 : (byte)vt.Vol6ToSMBVal[current]);
                            }
                            while (pos != current);
                        }
                    }
                    break;
                // The GPIO call runs before the SystemInfor check, so it happens even when the
                // item is hidden; items 14 and 15 below do the same.
                case 13: Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1); if (SystemInfor((int)SYSTEMINFOR.REF_VOL_ID) != "")
                        Class_MSISMBService.ByteWrite(40, 3,
                            vt.DDRRefToSMBVal[pos] == 0x80 ? (byte)0x00 : (byte)vt.DDRRefToSMBVal[pos]);
                    break;
                case 14: Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1); if (SystemInfor((int)SYSTEMINFOR.REF_VOL2_ID) != "")
                        Class_MSISMBService.ByteWrite(40, 1,
                            vt.DDRRef2ToSMBVal[pos] == 0x80 ? (byte)0x00 : (byte)vt.DDRRef2ToSMBVal[pos]);
                    break;
                // Writes port 2 using DDRRef2ToSMBVal, the same table getVol reads for this item.
                case 15: Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1); if (SystemInfor((int)SYSTEMINFOR.REF_VOL3_ID) != "")
                        Class_MSISMBService.ByteWrite(40, 2,
                            vt.DDRRef2ToSMBVal[pos] == 0x80 ? (byte)0x00 : (byte)vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 16: if (SystemInfor((int)SYSTEMINFOR.REF_VOL4_ID) != "")
                        Class_MSISMBService.ByteWrite(42, 1,
                            vt.DDRRef4ToSMBVal[pos] == 0x80 ? (byte)0x00 : (byte)vt.DDRRef4ToSMBVal[pos]);
                    break;
                case 17: if (SystemInfor((int)SYSTEMINFOR.REF_VOL5_ID) != "")
                        isl95858.setVolReg(0x80, (int)vt.DDRRef5[pos], 1);
                    break;
                case 18: if (SystemInfor((int)SYSTEMINFOR.REF_VOL6_ID) != "")
                        Class_MSISMBService.ByteWrite(42, 3,
                            vt.DDRRef6ToSMBVal[pos] == 0x80 ? (byte)0x00 : (byte)vt.DDRRef6ToSMBVal[pos]);
                    break;
                case 19: if (SystemInfor((int)SYSTEMINFOR.REF_VOL7_ID) != "")
                        Class_MSISMBService.ByteWrite(38, 2,
                            vt.DDRRef7ToSMBVal[pos] == 0x80 ? (byte)0x00 : (byte)vt.DDRRef7ToSMBVal[pos]);
                    break;
                case 20: if (SystemInfor((int)SYSTEMINFOR.REF_VOL8_ID) != "")
                        Class_MSISMBService.ByteWrite(32, 3,
                            vt.DDRRef8ToSMBVal[pos] == 0x80 ? (byte)0x00 : (byte)vt.DDRRef8ToSMBVal[pos]);
                    break;
                case 23: if (SystemInfor((int)SYSTEMINFOR.VTT1_ID) != "")
                        setVolOffset(0x00, (int)vt.VolOffset1[pos]);
                    break;
                case 24: if (SystemInfor((int)SYSTEMINFOR.VTT2_ID) != "")
                        setVolOffset(0x02, (int)vt.VolOffset2[pos]);
                    break;
                case 25: if (SystemInfor((int)SYSTEMINFOR.VTT3_ID) != "")
                        setVolOffset(0x01, (int)vt.VolOffset3[pos]);
                    break;
                case 26: if (SystemInfor((int)SYSTEMINFOR.VTT4_ID) != "")
                        setVolOffset(0x03, (int)vt.VolOffset4[pos]);
                    break;
                case 27: if (SystemInfor((int)SYSTEMINFOR.VTT5_ID) != "")
                        setVolOffset(0x04, (int)vt.VolOffset5[pos]);
                    break;
                case 28: if (SystemInfor((int)SYSTEMINFOR.VTT6_ID) != "")
                        setVolOffset(0x05, (int)vt.VolOffset6[pos]);
                    break;
            }
        }
        #endregion
    }
}
