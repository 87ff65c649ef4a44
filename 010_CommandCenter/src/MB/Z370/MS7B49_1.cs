/*
 * Reads and sets voltage and clock controls for one mainboard model. Lookup tables pair each
 * selectable value with the raw register code that produces it. The constructor fills these tables
 * in parallel. getVol reads hardware, turns the reading into a table index returned through pos1,
 * and caches the value in the m_ fields. setVol takes such an index and writes the matching code.
 * getVolDefault, IsWarningLevel and getWarningLevel all work on the same indices. SystemInfor
 * gates most table builds, reads and writes: an empty string means the item is not offered on this
 * board.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using CommandCenter.Class;
using CommandCenter.UPI;

namespace CommandCenter.MB.Z370
{
    /// <summary>
    /// Mainboard implementation whose table values are integers scaled by 100000: getVol divides by
    /// 100000 before returning, so an entry of 120000 is reported as 1.2.
    /// </summary>
    internal class MS7B49_1 : Mainboard
    {
        /// <summary>
        /// Warning limits in the same scaled units as the table entries, except for FSB, which is
        /// compared directly against FSB table values. For example, Vol2_Upper 121000 equals the
        /// Vol2 entry for register code 144, which sits at index 61.
        /// </summary>
        enum VOLTAGE_THRESHOLD : int
        {
            /// <summary>
            /// IsWarningLevel flags FSB values that fall outside the range from 97 to 103 in either
            /// direction. getWarningLevel looks up these two exact values in the FSB table.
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
            /// The offset tables step by 100, so VolOffset1_Upper (5000) matches entry 50 and
            /// VolOffset4_Upper (20000) matches entry 200.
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
        /// Pairs of a bus slave address and a port for each voltage. getVol and setVol pass
        /// matching literal values. Vol2 uses slave 0x20 port 1, as in ByteRead(0x20, 1). A port of
        /// 0xFF appears only for the two entries on slave 0x8A, which the up9506 calls address.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS : int
        { 
            CLOCK_GEN = 0xD2,

            VOL1_SLV = 0x8A,
            VOL1_PORT = 0xFF,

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

            REFVOL5_SLV = 0x8A,
            REFVOL5_PORT = 0xFF,

            REFVOL6_SLV = 0x2A,
            REFVOL6_PORT = 3,

            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 2,

            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 3,

            REFVOL9_SLV = 0x2A,
            REFVOL9_PORT = 3,

            /// <summary>
            /// getVol and setVol write this slave as the decimal literal 38, which is the same
            /// value as 0x26.
            /// </summary>
            REFVOL10_SLV = 0x26,
            REFVOL10_PORT = 1,

            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        }

        /// <summary>
        /// DRAM frequency measured once at the end of the constructor. getVolDefault reads it for
        /// Vol2 and Vol3, so those defaults change at 2300 and above.
        /// </summary>
        float fdramfreq = 0.0f;
        /// <summary>
        /// The steps run in a fixed order: load the config reader, build the tables, create the
        /// up9506 object, set fan constants, and finally measure the DRAM frequency.
        /// </summary>
        public MS7B49_1()
        {
            double d = 0.0;
            // INI reader that getVol consults first for the ring ratio, before falling back to the
            // BIOS query.
            read_INI = new CommandCenter.Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");

            // Logs each index cast to SYSTEMINFOR and then builds its table. Because this runs on
            // worker threads, calls for different indices may interleave.
            Action<int> r = ( i => 
            {
             Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", (SYSTEMINFOR)i), false);
             buildTable(i);
            });
            // The upper bound of Parallel.For is exclusive, so buildTable runs for indices 0
            // through 31 here. Cases 32, 33, 59 and 60 of buildTable are not reached from this
            // loop. Tables that depend on another table, such as DDRRef2 on Vol6, are built in the
            // same parallel pass.
            System.Threading.Tasks.Parallel.For(0, 32, r);

            // Created after the table pass. buildTable's branches for Vol1 and RefVol5 do not use
            // it, but getVol cases 6 and 21 and setVol do.
            up9506 = new UPI.uP9506(Class_MSISMBService);

            // Per-fan constants are set for system fans 1, 3 and 4 only. Each fan gets a register
            // value, a bank, a speed register, and two default values.
            nSysFan1 = 0xca; 
            nSysFan3  = 0xc4; 
            nSysFan4  = 0xc8; 

            nSysFan1_Bank = 10;
            nSysFan3_Bank  = 3;
            nSysFan4_Bank  = 9;

            nSysFan1_Speed  = 0x17; 
            nSysFan3_Speed  = 0x11; 
            nSysFan4_Speed  = 0x15; 

            nDefaultSysFan_1 = 45;
            nDefaultSysFan_3 = 18;
            nDefaultSysFan_4 = 36;

            nDefaultSysFanSpeed_1 = 68;
            nDefaultSysFanSpeed_3 = 65;
            nDefaultSysFanSpeed_4 = 67;

            // GetDRAMFrequency receives the CPU clock and a scratch double, and its result is kept
            // in fdramfreq.
            fdramfreq = GetDRAMFrequency(ref d, getCPUClock(true));

        }


        #region "Abstruct Function"
        /// <summary>
        /// Get Motherboard voltage
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // getVol returns the scaled value divided by 100000 and reports the table index
            // through pos1. pos1 starts at 0 and becomes -1 when a hardware reading is not found
            // in the table. When bHWAction is false, or SystemInfor reports the item as empty, no
            // hardware is touched and the cached m_ value is returned. On this board, SystemInfor
            // returns "" for 9, 17 to 20, 22, 25 to 32, 47 and 48, so those cases only return
            // cached values.
            float fVol = 0.0f;
            byte[] ba = new byte[16];
            List<string> msg = new List<string>();
            string strVol = "";
            bool bOnScreenDisplayError = false;
            pos1 = 0;
            switch (Vol)
            { 
                case 3:     //Ring
                    // For Ring, the result is the table index, not a voltage: fVol is overwritten
                    // with pos1 at the end of the case. So an index of 12 returns 0.00012.
                    if ((bHWAction) && (SystemInfor(3) != ""))
                    {

                        // A value in the INI file takes priority. Only when the entry is empty or
                        // whitespace is the BIOS queried.
                        strVol = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(strVol))
                        {
                            // GetBIOS reports success through bOnScreenDisplayError. When that
                            // flag comes back false, or when StringToInt throws, the ratio is set
                            // to -1, which normally has no match in RingRatio.
                            strVol = Class_MSIBIOSDataService.GetBIOS(ref msg, "Ring Ratio", ref bOnScreenDisplayError);
                            if (bOnScreenDisplayError)
                            {
                                try
                                {
                                    fVol = Class_LogMessage.StringToInt(strVol);

                                }
                                catch (Exception)
                                {
                                    fVol = -1;
                                }
                            }
                            else
                            {
                                fVol = -1;
                            }
                        }
                        else
                        {
                            // A non-numeric INI value makes Convert.ToInt16 throw, and that
                            // exception is not caught here.
                            fVol = Convert.ToInt16(strVol);
                        }


                        // pos1 becomes -1 when the ratio is not in RingRatio, and that -1 is then
                        // returned as the scaled result.
                        pos1 = vt.RingRatio.IndexOf(fVol);
                    }
                    fVol = pos1;
                    break;
                case 6: //Vol1                    
                    if ((bHWAction) && (SystemInfor(6) != ""))
                    {
                        // This value comes from the up9506 object rather than a bus register, so
                        // there is no raw code list. Instead, the reading is snapped to the Vol1
                        // entry that GetVoltageDiscount ranks first. First() needs a non-empty
                        // table, which buildTable(6) provides under the same SystemInfor(6)
                        // condition.
                        m_Vol1 = up9506.getVCoreVoltage(0x8A);
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());

                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    fVol = m_Vol1;
                    break;
                case 7: //Vol2
                    if (bHWAction && (SystemInfor(7) != ""))
                    {
                        // A register value of 0 is treated as code 128. setVol writes code 128 as
                        // 0, so a write followed by a read finds the same index. Tables whose
                        // upper segment begins at 128 (Vol2, Vol6, DDRRef2, DDRRef7) use this
                        // direction of mapping.
                        ba[0] = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 1));
                        if (ba[0] == 0)
                            ba[0] = 128;
                        // If the byte is not in the code list, pos1 is -1, m_Vol2 keeps its
                        // earlier value, and that stale value is returned.
                        pos1 = vt.Vol2ToSMBVal.IndexOf(ba[0]);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];

                    }
                    fVol = m_Vol2;
                    break;
                case 8: //Vol3
                   
                    if ((bHWAction) && (SystemInfor(8) != ""))
                    {
                        // For tables whose upper segment begins at code 0, a read of 128 is folded
                        // to 0. Registers holding 0 or 128 therefore both land on the entry for
                        // code 0. For Vol3 that entry is index 35, with a value of 95000.
                        ba[0] = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 2));
                        if (ba[0] == 128)
                            ba[0] = 0;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(ba[0]);

                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    fVol = m_Vol3;
                    break;
                case 9: //Vol4
                   
                    if ((bHWAction) && (SystemInfor(9) != ""))
                    {
                        ba[0] = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 2));
                        if (ba[0] == 128)
                            ba[0] = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(ba[0]);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }                    
                    fVol = m_Vol4;
                    break;
                case 10: //Vol5
                    
                    if ((bHWAction) && (SystemInfor(10) != ""))
                    {
                        ba[0] = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 3));
                        if (ba[0] == 128)
                            ba[0] = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(ba[0]);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    fVol = m_Vol5;
                    break;
                case 11: //Vol6
                   
                    if ((bHWAction) && (SystemInfor(11) != ""))
                    {
                        ba[0] = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 1));
                        if (ba[0] == 0)
                            ba[0] = 128;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(ba[0]);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];

                    }
                    fVol = m_Vol6;
                    break;
                case 17: //RefVol
                    
                    if ((bHWAction) && (SystemInfor(17) != ""))
                    {
                        // Reads slave 0x28 port 3 and maps the byte through the DDRRef code list
                        // built by buildRefVolTable. Codes 129 to 254 map to 124000 to 249000, and
                        // codes 0 to 127 map to 250000 to 377000.
                        ba[0] = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 3));
                        if (ba[0] == 128)
                            ba[0] = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(ba[0]);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }                    
                    fVol = m_RefVol1;
                    break;
                case 18: //RefVol2
                   
                    if ((bHWAction) && (SystemInfor(18) != ""))
                    {
                        ba[0] = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 1));
                        if (ba[0] == 0)
                            ba[0] = 128;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(ba[0]);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }                   
                    fVol = m_RefVol2;
                    break;
                case 19: //RefVol3
                   
                    if ((bHWAction) && (SystemInfor(19) != ""))
                    {
                        ba[0] = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 2));
                        if (ba[0] == 0)
                            ba[0] = 128;
                        // RefVol3 reads its own port, but it decodes through the DDRRef2 lists and
                        // fills m_RefVol3 from DDRRef2, as case 18 does.
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(ba[0]);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }                    
                    fVol = m_RefVol3;
                    break;
                case 20: //RefVol4
                    
                    if ((bHWAction) && (SystemInfor(20) != ""))
                    {
                        ba[0] = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 1));
                        if (ba[0] == 128)
                            ba[0] = 0;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(ba[0]);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }

                    fVol = m_RefVol4;
                    break;
                case 21: //RefVol5
                   
                    if ((bHWAction) && (SystemInfor(21) != ""))
                    {
                        // As with Vol1, the up9506 reading is snapped to the DDRRef5 entry that
                        // GetVoltageDiscount ranks first. The index of that entry is returned.
                        m_RefVol5 = up9506.getGPUVoltage(0x8A);
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());

                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    fVol = m_RefVol5;
                    break;
                case 22: //RefVol6
                   
                    if ((bHWAction) && (SystemInfor(22) != ""))
                    {
                        ba[0] = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 3));
                        if (ba[0] == 128)
                            ba[0] = 0;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(ba[0]);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    fVol = m_RefVol6;
                    break;
                case 23: //RefVol7
                   
                    if ((bHWAction) && (SystemInfor(23) != ""))
                    {
                        ba[0] = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 2));
                        if (ba[0] == 0)
                            ba[0] = 128;

                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(ba[0]);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    fVol = m_RefVol7;
                    break;
                case 24: //RefVol8
                   
                    if ((bHWAction) && (SystemInfor(24) != ""))
                    {
                        ba[0] = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 3));
                        if (ba[0] == 128)
                            ba[0] = 0;

                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(ba[0]);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    fVol = m_RefVol8;
                    break;
                case 25: //RefVol9
                   
                    if ((bHWAction) && (SystemInfor(25) != ""))
                    {
                        ba[0] = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 3));
                        if (ba[0] == 128)
                            ba[0] = 0;

                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(ba[0]);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                            m_RefVol9 = vt.DDRRef9[pos1];
                    }
                    fVol = m_RefVol9;
                    break;
                case 26: //RefVol10
                   
                    if ((bHWAction) && (SystemInfor(26) != ""))
                    {
                        // Slave 38 is 0x26. This is the same register address as Vol6 (0x26, port
                        // 1), but the byte is decoded through the DDRRef10 lists.
                        ba[0] = Convert.ToByte(Class_MSISMBService.ByteRead(38, 1));
                        if (ba[0] == 128)
                            ba[0] = 0;

                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(ba[0]);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                            m_RefVol10 = vt.DDRRef10[pos1];
                    }
                    fVol = m_RefVol10;
                    break;
                case 27: //VolOffset
                   
                    if ((bHWAction) && (SystemInfor(27) != ""))
                    {
                        // Each offset is read with the same index that setVol passes to
                        // setVolOffset. The mapping is Vol 27 to 0, 28 to 2, 29 to 1, 30 to 3, 31
                        // to 4, and 32 to 5. Offset tables step by 100, so an offset that is not a
                        // multiple of 100 leaves pos1 at -1.
                        m_VolOffset1 = getVolOffset(0);                        
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }                    
                    fVol = m_VolOffset1;
                    break;
                case 28: //VolOffset2
                   
                    if ((bHWAction) && (SystemInfor(28) != ""))
                    {
                        m_VolOffset2 = getVolOffset(2);                        
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }                    
                    fVol = m_VolOffset2;
                    break;
                case 29: //VolOffset3
                   
                    if ((bHWAction) && (SystemInfor(29) != ""))
                    {
                        m_VolOffset3 = getVolOffset(1);                        
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    fVol = m_VolOffset3;
                    break;
                case 30: //VolOffset4
                   
                    if ((bHWAction) && (SystemInfor(30) != ""))
                    {
                        m_VolOffset4 = getVolOffset(3);                        
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    fVol = m_VolOffset4;
                    break;
                case 31: //VolOffset5
                   
                    if ((bHWAction) && (SystemInfor(31) != ""))
                    {
                        m_VolOffset5 = getVolOffset(4);                        
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    fVol = m_VolOffset5;
                    break;
                case 32: //VolOffset6
                   
                    if ((bHWAction) && (SystemInfor(32) != ""))
                    {
                        m_VolOffset6 = getVolOffset(5);                       
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    fVol = m_VolOffset6;
                    break;
                //HWInfo
                case 42:
                    if ((bHWAction) && (SystemInfor(42) != ""))
                    {
                        // Hardware-monitor readings have no table, and pos1 stays 0. The result is
                        // the reading times 100 and then divided by 100000, which is the reading
                        // divided by 1000. Case 42 reads once without retrying.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    fVol = m_HWVol1 * 100;
                    break;
                case 43:
                    if ((bHWAction) && (SystemInfor(43) != ""))
                    {
                        // The do-while retries until the reading is positive. At most seven reads
                        // happen: the read at iCount 6 passes the check iCount > 5 and breaks out.
                        // If every read is zero or negative, the last one is kept.
                        int iCount = 0;
                        do
                        {
                            // This channel's reading is doubled, so a raw 600 becomes 1200, which
                            // is returned as 1.2.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (iCount > 5)
                            {
                                break;
                            }
                            iCount++;
                        } while (m_HWVol2 <= 0);
                    }
                    fVol = m_HWVol2 * 100;
                    break;
                case 44:
                    if ((bHWAction) && (SystemInfor(44) != ""))
                    {
                        int iCount = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (iCount > 5)
                            {
                                break;
                            }
                            iCount++;
                        } while (m_HWVol3 <= 0);
                    }
                    fVol = m_HWVol3 * 100;
                    break;
                case 45:
                    if ((bHWAction) && (SystemInfor(45) != ""))
                    {
                        int iCount = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                            if (iCount > 5)
                            {
                                break;
                            }
                            iCount++;
                        } while (m_HWVol4 <= 0);
                    }
                    fVol = m_HWVol4 * 100;
                    break;
                case 46:
                    if ((bHWAction) && (SystemInfor(46) != ""))
                    {
                        int iCount = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (iCount > 5)
                            {
                                break;
                            }
                            iCount++;
                        } while (m_HWVol5 <= 0);
                    }
                    fVol = m_HWVol5 * 100;
                    break;
                case 47:
                    if ((bHWAction) && (SystemInfor(47) != ""))
                    {
                        int iCount = 0;
                        do
                        {
                            // Cases 44, 47 and 48 all read hw_GetnVolt(0x86). Each stores the
                            // result in its own m_HWVol field.
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (iCount > 5)
                            {
                                break;
                            }
                            iCount++;
                        } while (m_HWVol6 <= 0);
                    }
                    fVol = m_HWVol6 * 100;
                    break;
                case 48:
                    if ((bHWAction) && (SystemInfor(48) != ""))
                    {
                        int iCount = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (iCount > 5)
                            {
                                break;
                            }
                            iCount++;
                        } while (m_HWVol7 <= 0);
                    }
                    fVol = m_HWVol7 * 100;
                    break;
            }
            // Every case funnels into this one division. A Vol outside the switch returns 0,
            // because fVol starts at 0.
            return (fVol / 100000);

        }

        /// <summary>
        /// Returns the table index of the default setting, or -1 for a Vol with no case. Defaults
        /// are found by searching for a known value or register code, so they depend on the tables
        /// already being built. A missing match also yields -1.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double ret2 = -1;
            switch (Vol)
            {
                case 3: //Ring
                    ret2 = 0;
                    break;
                case 4: //CPU
                    int max1 = 0;
                    int min1 = 0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref max1, ref min1);
                    // The default CPU multiplier is the highest non-turbo ratio reported by
                    // Class_MSICPUService, located in the Multiplier table.
                    ret2 = vt.Multiplier.IndexOf(max1);
                    break;
                case 0: //GPU
                    if (SystemInfor(1) != "")
                    {
                        int k1 = 0;
                        // Reads a value with readMemory and returns its position in GPURatio. This
                        // happens only while SystemInfor(1) is non-empty; otherwise the result
                        // stays -1.
                        k1 = Class_PELRAVELCommService.readMemory(0xFED15998);
                        ret2 = Convert.ToDouble(vt.GPURatio.IndexOf(k1));
                    }
                    break;
                case 6: //Vol1
                    // buildVolTable1 places -1 at index 0, so entry 0 is negative and the search
                    // is for -1, giving index 0. The value 120000 is searched for only if entry 0
                    // is not negative.
                    long j1 = 120000;
                    if (vt.Vol1[0] < 0)
                        j1 = -1;
                    ret2 = vt.Vol1.IndexOf(j1);
                    break;
                case 7: //Vol2
                    // At 2300 or above, the default is 115000, which is code 138 at index 55.
                    // Otherwise it is code 0x80 at index 45, which is 105000.
                    if (fdramfreq >= 2300)
                    {
                        ret2 = vt.Vol2.IndexOf(115000);
                    }
                    else
                        ret2 = vt.Vol2ToSMBVal.IndexOf(0x80);

                    break;
                case 8: //Vol3                      
                    if (fdramfreq >= 2300)
                    {
                        ret2 = vt.Vol3.IndexOf(110000);
                    }
                    else
                    {
                        // Below 2300 the default is code 0 at index 35 (95000). At 2300 or above
                        // it is 110000 at index 50.
                        ret2 = vt.Vol3ToSMBVal.IndexOf(0x00);
                    }
                    break;
                case 9: //Vol4
                    ret2 = vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;
                case 10: //Vol5
                    // 120000 is index 60, where the first code-0 entry is. 130000 is index 70.
                    // Which one applies depends on MOTHERBOARD_VARIABLE.bNewCPU.
                    ret2 = vt.Vol5.IndexOf(MOTHERBOARD_VARIABLE.bNewCPU ? 130000 : 120000);
                    break;
                case 11: //Vol6
                    ret2 = vt.Vol6ToSMBVal.IndexOf(0x80);
                    break;
                case 17: //RefVol                    
                    // Code 0 sits right after the 126 descending codes, so the default index is
                    // 126, with a value of 250000.
                    ret2 = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case 18: //RefVol2
                    ret2 = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case 19: //RefVol3
                    ret2 = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case 20: //RefVol4
                    ret2 = vt.DDRRef4ToSMBVal.IndexOf(0x00);
                    break;
                case 21: //RefVol5
                    // As with Vol1, buildRefVolTable5 puts -1 first, so the default found is index
                    // 0.
                    long j21 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        j21 = -1;
                    ret2 = vt.DDRRef5.IndexOf(j21);
                    break;
                case 22: //RefVol6
                    ret2 = vt.DDRRef6ToSMBVal.IndexOf(0x00);
                    break;
                case 23: //RefVol7
                    ret2 = vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;
                case 24: //RefVol8                   
                    ret2 = vt.DDRRef8ToSMBVal.IndexOf(0x00);
                    break;
                case 25: //RefVol9                    
                    ret2 = vt.DDRRef9ToSMBVal.IndexOf(0x00);
                    break;
                case 26: //RefVol10
                    ret2 = vt.DDRRef10ToSMBVal.IndexOf(0x00);
                    break;
                case 27: //VolOffset
                case 28: //VolOffset2
                case 29: //VolOffset3
                case 30: //VolOffset4
                case 31: //VolOffset5
                case 32: //VolOffset6
                    // All six offset cases search the VolOffset2 table. With the tables built
                    // here, the value 0 is at index 0.
                    ret2 = vt.VolOffset2.IndexOf(000);                    
                    break;
            }
            return ret2;

        }


        /// <summary>
        /// Returns true when the entry at pos reaches the item's upper threshold. Only FSB also has
        /// a lower bound. pos is used as an index directly, with no range check. A Vtype with no
        /// case returns false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool ret1 = false;
            switch (Vtype)
            {
                case 5://FSB
                    if ((vt.FSB[pos] > (float)VOLTAGE_THRESHOLD.FSB_Upper) ||
                        (vt.FSB[pos] < (float)VOLTAGE_THRESHOLD.FSB_Lower))
                        ret1 = true;
                    break;
                case 6://Vol1
                    // The comparison is inclusive. With steps of 500 starting at 60000, 136000 is
                    // entry 153, so pos 153 and above are flagged.
                    if (vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper)
                     ret1 = true;
                    break;
                case 7: //Vol2
                    if (vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper)
                      ret1 = true;
                    break;
                case 8: //Vol3
                    if (vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper)
                    ret1 = true;
                    break;
                case 9: //Vol4
                    if (vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper)
                        ret1 = true;
                    break;
                case 10: //Vol5
                    if (vt.Vol5[pos] >= (long)VOLTAGE_THRESHOLD.Vol5_Upper)
                        ret1 = true;
                    break;
                case 11: //Vol6
                    if (vt.Vol6[pos] >= (long)VOLTAGE_THRESHOLD.Vol6_Upper)
                        ret1 = true;
                    break;
                case 17: //RefVol
                    if (vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        ret1 = true;
                    break;
                case 18: //RefVol2
                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        ret1 = true;
                    break;
                case 19: //RefVol3
                    // RefVol3 indexes the DDRRef2 table and compares against the RefVol3
                    // threshold, matching how getVol decodes this item.
                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol3_Upper)
                        ret1 = true;
                    break;
                case 20: //RefVol4
                    if (vt.DDRRef4[pos] >= (long)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        ret1 = true;
                    break;
                case 21: //RefVol5
                    if (vt.DDRRef5[pos] >= (long)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        ret1 = true;
                    break;
                case 22: //RefVol6
                    if (vt.DDRRef6[pos] >= (long)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        ret1 = true;
                    break;
                case 23: //RefVol7
                    if (vt.DDRRef7[pos] >= (long)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        ret1 = true;
                    break;
                case 24: //RefVol8
                    if (vt.DDRRef8[pos] >= (long)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        ret1 = true;
                    break;
                // VolOffset1 and VolOffset2 both check the VolOffset2 table against
                // VolOffset2_Upper. VolOffset4 to 6 share VolOffset4.
                case 27: //VolOffset
                case 28:
                    if (vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        ret1 = true;
                    break;
                case 29: //VolOffset
                    if (vt.VolOffset3[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        ret1 = true;
                    break;
                case 30: //VolOffset
                case 31:
                case 32:
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        ret1 = true;
                    break;
            }
            return ret1;
        }

        /// <summary>
        /// Sets the index range the UI treats as the warning boundary. For voltages, minIndex is
        /// always 0 and maxIndex is the entry nearest the upper threshold as ranked by
        /// GetVoltageDiscount. For FSB, both ends come from exact matches. A Vtype with no case
        /// leaves both refs unchanged.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string strRet = "";
            switch (Vtype)
            {
                case 5://FSB
                    // If 97 or 103 is absent from the FSB table, the range falls back to the first
                    // index or the last index.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case 6://Vol1
                    // The chosen entry round-trips through a string and a double before being cast
                    // to int. IndexOf then needs an exact match, and falls back to 0.
                    strRet = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    int ret6 = (int)Convert.ToDouble(strRet);
                    if (vt.Vol1.IndexOf(ret6) > -1)
                        maxIndex = vt.Vol1.IndexOf(ret6);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 7: //Vol2
                    // OrderBy followed by First throws on an empty table. This can happen when
                    // buildTable skipped an item because SystemInfor returned "" for it.
                    int ret7 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf(ret7) > -1)
                        maxIndex = vt.Vol2.IndexOf(ret7);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 8: //Vol3
                    int ret8 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(ret8) > -1)
                        maxIndex = vt.Vol3.IndexOf(ret8);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 9: //Vol4
                    int ret9 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(ret9) > -1)
                        maxIndex = vt.Vol4.IndexOf(ret9);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 10: //Vol5
                    int ret10 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(ret10) > -1)
                        maxIndex = vt.Vol5.IndexOf(ret10);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 11: //Vol6
                    int ret11 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(ret11) > -1)
                        maxIndex = vt.Vol6.IndexOf(ret11);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 17: //RefVol
                    int ret12 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(ret12) > -1)
                        maxIndex = vt.DDRRef.IndexOf(ret12);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 18: //RefVol2
                    int ret13 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    if (vt.DDRRef2.IndexOf(ret13) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(ret13);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 19: //RefVol3
                    int ret14 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol3_Upper, p)).First();
                    if (vt.DDRRef2.IndexOf(ret14) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(ret14);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 20: //RefVol4
                    int ret15 = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    if (vt.DDRRef4.IndexOf(ret15) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(ret15);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 21: //RefVol5
                    int ret16 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(ret16) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(ret16);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 22: //RefVol6
                    int ret17 = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    if (vt.DDRRef6.IndexOf(ret17) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(ret17);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 23: //RefVol7
                    int ret18 = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    if (vt.DDRRef7.IndexOf(ret18) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(ret18);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 24: //RefVol8
                    int ret19 = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                    if (vt.DDRRef8.IndexOf(ret19) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(ret19);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 27: //VolOffset
                    int ret23 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    // For offsets, a failed lookup falls back to the last index instead of 0. An
                    // empty table would give -1, but First() has already thrown in that case.
                    if (vt.VolOffset1.IndexOf(ret23) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(ret23);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case 28: //VolOffset2
                    // VolOffset2 ranks and indexes the VolOffset1 table against the VolOffset2
                    // threshold.
                    int ret24 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset2_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf(ret24) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(ret24);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case 29: //VolOffset3
                    int ret25 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    if (vt.VolOffset3.IndexOf(ret25) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(ret25);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case 30: //VolOffset4
                case 31: //VolOffset5
                case 32: //VolOffset6
                    // Vtypes 30 to 32 share the VolOffset4 table and threshold. With steps of 100,
                    // 20000 matches exactly at index 200.
                    int ret26 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf(ret26) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(ret26);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }
        }



        /// <summary>
        /// Builds Vol1 as a leading -1 followed by 60000 to 155000 in steps of 500: 192 entries.
        /// Index 1 is 60000 and index 192 is 155000. No code list is built, because setVol passes
        /// these values straight to the up9506 object.
        /// </summary>
        private void buildVolTable1()
        {

            long lMinVol = 60000;
            long lMaxVol = 155000;
            long lStepping = 500;
            long lvol = 0;

            // The leading -1 shifts every real value up one index. getVolDefault relies on this
            // entry sitting at index 0.
            vt.Vol1.Add(-1);

            int k3 = 0;

            // The loop stops only when lvol equals the maximum exactly. This requires lMaxVol
            // minus lMinVol to be a multiple of lStepping; otherwise the loop would not end.
            do
            {
                lvol = lMinVol + lStepping * k3;
                vt.Vol1.Add(lvol);
                k3++;
            }
            while (lvol != lMaxVol);
        }
        /// <summary>
        /// Builds two parallel lists in which index n pairs a register code with a value. The first
        /// segment runs from codes 45 down to 1, giving 60000 to 104000. The second runs from codes
        /// 128 to 223, giving 105000 to 200000. That makes 141 entries, with code 128 at index 45.
        /// </summary>
        private void buildVolTable2()
        {
            int i = 45;

            for (; i >= 1; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                // (i - 45) * 44000 / -44 equals (45 - i) * 1000. For example, i = 40 gives 65000.
                // The integer division is exact because 44000 is a multiple of 44.
                vt.Vol2.Add(60000 + Math.Abs(((i - 45) * 44000) / -44));
            }

            i = 128;
            for (; i <= 223; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                // Code 128 maps to 105000, one step above the 104000 of code 1, so the two
                // segments join without a gap.
                vt.Vol2.Add(105000 + Math.Abs(((i - 128) * 95000) / 95));
            }
        }
        /// <summary>
        /// Vol3 pairs codes 163 down to 129 with 60000 to 94000 (35 entries), then codes 0 to 105
        /// with 95000 to 200000. Code 0 lands at index 35.
        /// </summary>
        private void buildVolTable3()
        {
            int i = 163;
            for (; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(60000 + Math.Abs(((i - 163) * 34000) / -34));
            }
            i = 0;
            for (; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000 + Math.Abs((i * 105000) / 105));
            }
        }
        /// <summary>
        /// Vol4 pairs codes 168 down to 129 with 60000 to 99000 (40 entries), then codes 0 to 100
        /// with 100000 to 200000. That is 141 entries in all.
        /// </summary>
        private void buildVolTable4()
        {
            int i = 168;
            for (; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + Math.Abs(((i - 168) * 39000) / -39));
            }
            i = 0;
            for (; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + Math.Abs((i * 100000) / 100));
            }
        }
        /// <summary>
        /// Vol5 pairs codes 188 down to 129 with 60000 to 119000 (60 entries), then codes 0 to 80
        /// with 120000 to 200000. So 120000 sits at index 60.
        /// </summary>
        private void buildVolTable5()
        {
            int i = 188;
            for (; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + Math.Abs(((i - 188) * 59000) / -59));
            }
            i = 0;
            for (; i <= 80; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + Math.Abs((i * 80000) / 80));
            }
        }
        /// <summary>
        /// Vol6 pairs codes 60 down to 1 with 60000 to 119000, then codes 128 to 188 with 120000 to
        /// 180000. That is 121 entries, with code 128 at index 60. buildRefVolTable2 and setVol
        /// case 11 both index into this table.
        /// </summary>
        private void buildVolTable6()
        {
            int i = 60;
            for (; i >= 1; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(60000 + Math.Abs(((i - 60) * 59000) / -59));
            }
            i = 128;
            for (; i <= 188; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(120000 + Math.Abs(((i - 128) * 60000) / 60));
            }
        }

        /// <summary>
        /// Offset tables hold 991 entries, where index i has code i and value i * 100. This gives 0
        /// to 99000, so an index converts to an offset by multiplying by 100.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            int i = 0;            
            for (; i <= 990 ; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100);
            }
        }

        private void buildVolOffsetTable2()
        {
            int i = 0;            
            for (; i <= 990 ; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100);
            }
        }
        private void buildVolOffsetTable3()
        {
            int i = 0;            
            for (; i <= 990 ; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100);
            }
        }
        private void buildVolOffsetTable4()
        {
            int i = 0;
            for (; i <= 990 ; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100);
            }
        }
        private void buildVolOffsetTable5()
        {
            int i = 0;
            for (; i <= 990 ; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100);
            }
        }
        private void buildVolOffsetTable6()
        {
            int i = 0;
            for (; i <= 990 ; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
            }
        }
        /// <summary>
        /// Fills the table for one item index. Most voltage tables are built only when SystemInfor
        /// reports the item. CPU ratio tables are built only when still empty, but the voltage
        /// tables are appended to without clearing, so a second call would duplicate their entries.
        /// buildRefVolTable2 is the exception, since it clears its lists first.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case 0: //GPU
                    if (vt.GPURatio.Count == 0)
                    {
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    }
                    break;
                case 3: //Ring
                    if (vt.RingRatio.Count == 0)
                    {
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    }
                    break;
                case 4: //CPU
                    if (vt.Multiplier.Count == 0)
                    {
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    }
                    break;
                case 5://FSB
                    // The FSB table is built with no emptiness check, unlike the GPU, ring and CPU
                    // ratio tables above it.
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case 6://Vol1                    
                    // Items reported as "" by SystemInfor leave their tables empty. On this board
                    // that covers Vol4 and most RefVol and offset items. Lookups on those tables
                    // then return -1.
                    if (SystemInfor(6) != "")
                        buildVolTable1();
                    break;
                case 7: //Vol2
                    if (SystemInfor(7) != "")
                        buildVolTable2();
                    break;
                case 8: //Vol3
                    if (SystemInfor(8) != "")
                        buildVolTable3();
                    break;
                case 9: //Vol4
                    if (SystemInfor(9) != "")
                        buildVolTable4();
                    break;
                case 10: //Vol5
                    if (SystemInfor(10) != "")
                        buildVolTable5();
                    break;
                case 11: //Vol6
                    if (SystemInfor(11) != "")
                        buildVolTable6();
                    break;
                case 17: //RefVol
                    if (SystemInfor(17) != "")
                        buildRefVolTable();
                    break;
                case 18: //RefVol2
                    if (SystemInfor(18) != "")
                        buildRefVolTable2();
                    break;
                case 19: //RefVol3
                    if (SystemInfor(19) != "")
                        buildRefVolTable3();
                    break;
                case 20: //RefVol4
                    if (SystemInfor(20) != "")
                        buildRefVolTable4();
                    break;
                case 21: //RefVol5
                    if (SystemInfor(21) != "")
                        buildRefVolTable5();
                    break;
                case 22: //RefVol6
                    if (SystemInfor(22) != "")
                        buildRefVolTable6();
                    break;
                case 23: //RefVol7
                    if (SystemInfor(23) != "")
                        buildRefVolTable7();
                    break;
                case 24: //RefVol8
                    if (SystemInfor(24) != "")
                        buildRefVolTable8();
                    break;
                case 25: //RefVol9
                    if (SystemInfor(25) != "")
                        buildRefVolTable9();
                    break;
                case 26: //RefVol10
                    if (SystemInfor(26) != "")
                        buildRefVolTable10();
                    break;
                case 27: //VolOffset
                    if (SystemInfor(27) != "")
                        buildVolOffsetTable1();
                    break;
                case 28: //VolOffset2
                    if (SystemInfor(28) != "")
                        buildVolOffsetTable2();
                    break;
                case 29: //VolOffset3
                    if (SystemInfor(29) != "")
                        buildVolOffsetTable3();
                    break;
                case 30: //VolOffset4
                    if (SystemInfor(30) != "")
                        buildVolOffsetTable4();
                    break;
                case 31: //VolOffset5
                    if (SystemInfor(31) != "")
                        buildVolOffsetTable5();
                    break;
                case 32: //VolOffset6
                    if (SystemInfor(32) != "")
                        buildVolOffsetTable6();
                    break;
                // Adds 50 labels, from "100 rpm" to "5000 rpm" in steps of 100, to csFanThreshold.
                case 33: //sFanSpeed
                    string i = "";
                    for (int k = 1; k <= 50; k++)
                    {
                        i = k * 100 + " rpm";
                        csFanThreshold.Add(i);
                    }
                    break;
                // Both debug fan items add the same four duty labels to csFanCtl, in descending
                // order. Each call appends again.
                case 59: //sFan_Debug1
                case 60: //sFan2_Debug2
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// DDRRef pairs codes 254 down to 129 with 124000 to 249000 (126 entries), then codes 0 to
        /// 127 with 250000 to 377000 (128 entries). Code 0 is at index 126.
        /// </summary>
        private void buildRefVolTable()
        {
            int i = 254;
            for (; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs(((i - 254) * 125000) / -125));
            }

            i = 0;
            for (; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs((i * 127000) / 127));
            }

        }

        /// <summary>
        /// Builds DDRRef2 around half of the current Vol6 value, which is read from hardware. The
        /// lower segment ends 500 below that midpoint and the upper segment starts at it. Both
        /// lists are cleared first, so calling this again replaces the table.
        /// </summary>
        private void buildRefVolTable2()
        {
            int mi = 0;
            // Reads Vol6 from the hardware. mi comes back as -1 if the register code is not in the
            // Vol6 code list, which includes the case where that list is still empty.
            getVol(11, ref mi, true);

            long l2VIDMax = 0;
            // With the Vol6 default of 120000, or with the -1 fallback, the midpoint is 60000.
            // This gives j = 59500 and k = 60000.
            if (mi >= 0)
                l2VIDMax = vt.Vol6[mi] / 2;
            else
                l2VIDMax = 60000;

            long i = 1;
            long j = l2VIDMax - 500;
            long m = 128;
            long k = l2VIDMax;


            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // max1 is the number of lower codes. With j = 59500: (59500 - 12000) / 500 + 1 = 96.
            // The divisor i - max1 on the next lines is zero when max1 is 1, so j must be at least
            // 12500.
            int max1 = (int)((j - 12000) / 500) + 1;
            int lowerCode = max1;
            for (; lowerCode >= i; lowerCode--)
            {
                // Codes count down from max1 to 1 and are capped at 127. The value is 12000 +
                // (max1 - code) * 500, so code 96 gives 12000 and code 1 gives 59500.
                vt.DDRRef2ToSMBVal.Add(lowerCode > 127 ? (127) : (lowerCode));
                vt.DDRRef2.Add(12000 + Math.Abs(((lowerCode - max1) * (j - 12000)) / (i - max1)));
            }

            // max is the last upper code. With k = 60000: (123500 - 60000) / 500 + 128 = 255. The
            // divisor max - m needs k to be at most 123000.
            var max = (int)((123500 - k) / 500) + (int)m;

            int upperCode = (int)m;
            for (; upperCode <= max; upperCode++)
            {
                // Codes 128 to max are capped at 254, and values rise from k to 123500 in steps of
                // 500. With k = 60000, code 128 gives 60000 and code 255 is stored as 254 with a
                // value of 123500.
                vt.DDRRef2ToSMBVal.Add(upperCode > 254 ? 254 : upperCode);
                vt.DDRRef2.Add(k + Math.Abs(((upperCode - m) * (123500 - k)) / (max - m)));
            }
        }

        /// <summary>
        /// Pairs codes 96 down to 1 with 12000 to 59500, then codes 128 to 255 with 60000 to
        /// 123500. These are the same values buildRefVolTable2 produces when its midpoint is 60000.
        /// </summary>
        private void buildRefVolTable3()
        {
            var i = 96;
            for (; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs(((i - 96) * 47500) / -95));
            }
            i = 128;
            for (; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs(((i - 128) * 63500) / 127));
            }
        }

        /// <summary>
        /// Same codes and values as Vol4: codes 168 down to 129 give 60000 to 99000, and codes 0 to
        /// 100 give 100000 to 200000.
        /// </summary>
        private void buildRefVolTable4()
        {
            int i = 168;
            for (; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + Math.Abs(((i - 168) * 39000) / -39));
            }
            i = 0;
            for (; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + Math.Abs((i * 100000) / 100));
            }
        }
        /// <summary>
        /// Same layout as Vol1: a leading -1, then 60000 to 155000 in steps of 500. The values go
        /// directly to up9506.setVccGT.
        /// </summary>
        private void buildRefVolTable5()
        {
            long lMinVol = 60000;
            long lMaxVol = 155000;
            long lStepping = 500;
            long lvol = 0;

            int k3 = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                lvol = lMinVol + lStepping * k3;
                vt.DDRRef5.Add(lvol);
                k3++;
            }
            while (lvol != lMaxVol);
        }
        /// <summary>
        /// Same codes and values as Vol4 and DDRRef4. Code 0 is at index 40 and holds 100000.
        /// </summary>
        private void buildRefVolTable6()
        {
            int i = 168;
            for (; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + Math.Abs(((i - 168) * 39000) / -39));
            }
            i = 0;
            for (; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + Math.Abs((i * 100000) / 100));
            }
        }
        /// <summary>
        /// Pairs codes 40 down to 1 with 60000 to 99000, then codes 128 to 228 with 100000 to
        /// 200000. Code 128 at index 40 is the default.
        /// </summary>
        private void buildRefVolTable7()
        {
            int i = 40;
            for (; i >= 1; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(60000 + Math.Abs(((i - 40) * 39000) / -39));
            }
            i = 128;
            for (; i <= 228; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(100000 + Math.Abs(((i - 128) * 100000) / 100));
            }
        }
        /// <summary>
        /// Pairs codes 173 down to 129 with 60000 to 104000 (45 entries), then codes 0 to 95 with
        /// 105000 to 200000.
        /// </summary>
        private void buildRefVolTable8()
        {
            int i = 173;
            for (; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + Math.Abs(((i - 173) * 44000) / -44));
            }
            i = 0;
            for (; i <= 95; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(105000 + Math.Abs((i * 95000) / 95));
            }
        }

        /// <summary>
        /// Same codes and values as Vol3. Code 0 is at index 35 and holds 95000.
        /// </summary>
        private void buildRefVolTable9()
        {
            int i = 163;
            for (; i >= 129; i--)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(60000 + Math.Abs(((i - 163) * 34000) / -34));
            }
            i = 0;
            for (; i <= 105; i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(95000 + Math.Abs((i * 105000) / 105));
            }
        }
        /// <summary>
        /// Pairs codes 138 down to 129 with 320000 to 329000 (10 entries), then codes 0 to 80 with
        /// 330000 to 410000. Code 0 is at index 10.
        /// </summary>
        private void buildRefVolTable10()
        {
            int i = 138;
            for (; i >= 129; i--)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(320000 + Math.Abs(((i - 138) * 9000) / -9));
            }
            i = 0;
            for (; i <= 80; i++)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(330000 + Math.Abs((i * 80000) / 80));
            }
        }

        /// <summary>
        /// Applies the table entry at pos to the hardware. pos must be a valid index into the
        /// item's lists, since no range check is made. Bus writes send code 128 as 0, matching the
        /// read mapping in getVol. Vol1 and RefVol5 pass the scaled value itself to the up9506
        /// object, so pos 0 passes the leading -1.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 3:
                    //setting ring ratio
                    if (SystemInfor(3) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case 6://Vol1
                    if (SystemInfor(6) != "")
                    {
                        int i = (int)vt.Vol1[pos];
                        up9506.setVCore(0x8A, i);
                    }
                    break;
                // Writes the code paired with pos in one step, with no read-back. The Vol6 case,
                // by contrast, steps toward the target.
                case 7: //Vol2
                    if (SystemInfor(7) != "")
                        Class_MSISMBService.ByteWrite(0x20, 1, (vt.Vol2ToSMBVal[pos] == 128) ? 0 : vt.Vol2ToSMBVal[pos]);
                    break;
                case 8: //Vol3
                    if (SystemInfor(8) != "")
                        Class_MSISMBService.ByteWrite(0x20, 2, (vt.Vol3ToSMBVal[pos] == 128) ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;
                case 9: //Vol4
                    if (SystemInfor(9) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 2, (vt.Vol4ToSMBVal[pos] == 128) ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;
                case 10: //Vol5
                    if (SystemInfor(10) != "")
                        Class_MSISMBService.ByteWrite(0x26, 3, (vt.Vol5ToSMBVal[pos] == 128) ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;
                case 11: //Vol6
                    if (SystemInfor(11) != "")
                    {
                        // Moves the Vol6 register toward pos by at most 5 table positions per
                        // write, writing every intermediate code with no pause between writes.
                        // Example: from position 10 to 22 it writes positions 15, 20 and 22. The
                        // start is the position read back from hardware. If that code is not in
                        // the table, mi is -1 and pos is then written directly. The loop
                        // ends only when mi equals pos, so pos must be a valid index.
                        int mi = 0;
                        getVol(11, ref mi, true);
                        if (mi < 0)
                            mi = pos;

                        if (pos >= mi)
                        {
                            do
                            {
                                mi = (pos > mi + 5) ? (mi + 5) : pos;
                                Class_MSISMBService.ByteWrite(0x26, 1, (vt.Vol6ToSMBVal[mi] == 128) ? 0 : vt.Vol6ToSMBVal[mi]);
                            } while (pos != mi);
                        }
                        else
                        {
                            do
                            {
                                mi = (pos < mi - 5) ? (mi - 5) : pos;
                                Class_MSISMBService.ByteWrite(0x26, 1, (vt.Vol6ToSMBVal[mi] == 128) ? 0 : vt.Vol6ToSMBVal[mi]);
                            } while (pos != mi);
                        }
                    }
                    break;

                case 17: //RefVol
                    // The GPIO call runs before the SystemInfor check. For items 17 to 19 it runs
                    // on every call, even though this board reports those items as empty and skips
                    // the register write.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);

                    if (SystemInfor(17) != "")
                        Class_MSISMBService.ByteWrite(0x28, 3, (vt.DDRRefToSMBVal[pos] == 128) ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case 18: //RefVol2
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);

                    if (SystemInfor(18) != "")
                        Class_MSISMBService.ByteWrite(0x28, 1, (vt.DDRRef2ToSMBVal[pos] == 128) ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 19: //RefVol3
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);

                    if (SystemInfor(19) != "")
                        Class_MSISMBService.ByteWrite(0x28, 2, (vt.DDRRef2ToSMBVal[pos] == 128) ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 20: //RefVol4
                    if (SystemInfor(20) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 1, (vt.DDRRef4ToSMBVal[pos] == 128) ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                case 21: //RefVol5
                    if (SystemInfor(21) != "")
                    {
                        int i = (int)vt.DDRRef5[pos];
                        up9506.setVccGT(0x8A, i);
                    }
                    break;
                case 22: //RefVol6
                    if (SystemInfor(22) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 3, (vt.DDRRef6ToSMBVal[pos] == 128) ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case 23: //RefVol7
                    if (SystemInfor(23) != "")
                        Class_MSISMBService.ByteWrite(0x26, 2, (vt.DDRRef7ToSMBVal[pos] == 128) ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case 24: //RefVol8
                    if (SystemInfor(24) != "")
                        Class_MSISMBService.ByteWrite(0x20, 3, (vt.DDRRef8ToSMBVal[pos] == 128) ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case 25: //RefVol9
                    if (SystemInfor(25) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 3, (vt.DDRRef9ToSMBVal[pos] == 128) ? 0 : vt.DDRRef9ToSMBVal[pos]);
                    break;
                case 26: //RefVol10
                    if (SystemInfor(26) != "")
                        Class_MSISMBService.ByteWrite(38, 1, (vt.DDRRef10ToSMBVal[pos] == 128) ? 0 : vt.DDRRef10ToSMBVal[pos]);
                    break;
                // Offsets are applied by index through setVolOffset with the entry's value. For
                // example, pos 50 applies 5000 to offset index 0.
                case 27: //VolOffset
                    if (SystemInfor(27) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case 28: //VolOffset2
                    if (SystemInfor(28) != "")
                        setVolOffset(0x02, (int)vt.VolOffset2[pos]);
                    break;
                case 29: //VolOffset3
                    if (SystemInfor(29) != "")
                        setVolOffset(0x01, (int)vt.VolOffset3[pos]);
                    break;
                case 30: //VolOffset4
                    if (SystemInfor(30) != "")
                        setVolOffset(0x03, (int)vt.VolOffset4[pos]);
                    break;
                case 31: //VolOffset5
                    if (SystemInfor(31) != "")
                        setVolOffset(0x04, (int)vt.VolOffset5[pos]);
                    break;
                case 32: //VolOffset6
                    if (SystemInfor(32) != "")
                        setVolOffset(0x05, (int)vt.VolOffset6[pos]);
                    break;
            }
        }
        /// <summary>
        /// Check mainboard information
        ///index
        ///1 : Support Inel GPU
        ///2 : Support AMD GPU
        ///3 : Support Ring lock
        ///4 : Support CPU lock
        ///5 : Support Base Clock lock
        ///6 : CPU Support voltage
        ///7 : System Agent voltage
        ///8 : IO Voltage
        ///9 : GT Voltage
        ///10: PLL On-Chip Voltage
        ///11: DRAM Voltage
        ///12: Ch-A Voltage
        ///13: Ch-B Voltage
        ///14: Ch-C Voltage
        ///15: Ch-D Voltage
        ///16: Support DDR VREF
        ///17: Support VDD2_C0CH0
        ///18: Support VDD2_C1CH0 / VDD2_C0CH1
        ///19: Support VDD2_C1CH1
        ///20: Support VCCST
        ///21: IO Voltage II 
        ///22: System Agent Voltage II
        ///23: PCH Voltage
        ///24: ShutDown PLL Voltage
        ///25: Support VCCST2
        ///26: Support VDD2_C0CH0_2
        ///27: Support CPU VCORE Offset
        ///28: Support GT Voltage Offset
        ///29: Support System Agent Voltage II Offset
        ///30: Support ShutDown PLL Offset
        ///31: Support IO Voltage II Offset
        ///32: Support DRAM Voltage Offset
        ///33: Support User Define Fan Speed
        ///34: Support CPU FAN
        ///35: Support PUMP FAN
        ///36: Support System FAN 1
        ///37: Support System FAN 2
        ///38: Support System FAN 3
        ///39: Support System FAN 4
        ///40: Support Fan Noise Mode
        ///41: Support Self Fan Repair
        ///42: GT Voltage HWMonitor value
        ///43: DRAM Voltage HWMonitor value
        ///44: IO Voltage HWMonitor value
        ///45: System Agent Voltage HWMonitor value
        ///46: PCH Voltage HWMonitor value
        ///47: DRAM S4 Voltage HWMonitor value
        ///48: DRAM S3 Voltage HWMonitor value
        ///49: SYS Fan
        ///50: SYS Fan 2
        ///51: SYS Fan 3
        ///52: PUMP Fan                
        ///53: PUMP Fan 2
        ///59: CPU FAN 1 debug
        ///60: VIO FAN 2 debug
        ///61: SYS FAN 1 debug
        ///62: SYS FAN 2 debug
        ///63: SYS FAN 3 debug
        ///64: SYS FAN 4 debug
        ///65: AUX FAN 5 debug
        ///66: VGA FAN 6 debug  
        ///67: FAN7 debug 
        ///68: FAN8 debug 
        ///69: FAN9 debug  
        ///70: FAN10 debug 
        ///71: CPU FAN 
        ///72: CPU FAN 2 debug 
        ///73: PUMP FAN 3 debug 
        ///74: PUMP FAN 4 debug 
        ///75: PUMP FAN 5 debug 
        ///76: POWER METER INFORMATION 
        ///77: IR35217 INFORMATION 
        ///78: AURA LIGHT 
        ///79: TEST TXCAS 
        ///80: TEST RXCAS 
        ///81:  CPU FAN 
        ///82:  SYS FAN 
        ///83:  PUMP FAN 
        ///85: TEST SURE BOOT 
        ///96: MOTHERBOARD BRAND 
        ///97: NUVOTON VERSION 
        ///98: MOTHERBOARD VERSION 
        ///99: NETWORK VERSION 
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            // A non-empty result means the item is offered, and most other methods skip an item
            // when its result is "". Any info number without a case returns "". Some answers
            // depend on runtime state: 3 is offered only while CPU.LockMailBox() is false, and 5,
            // 6, 21 and 77 only when sMB contains "Z3".
            string strMsg = "";
            byte bVal=0;
            switch (info)
            {
                case 100: // intel
                    strMsg = "Intel";
                    break;
                case 101: //AMD
                    strMsg = sMB;
                    break;
                case 102: //intel
                    strMsg = "Intel";
                    break;
                case 103: //AMD
                    strMsg = sMB;
                    break;
                case 104: //NUVOTON Version
                    strMsg = "Nuvoton";
                    break;
                case 105: //NUVOTON SUPER IO Version
                    strMsg = GetSuperIO();
                    break;
                case 3:
                    strMsg = (CPU.LockMailBox()) ? "" : "Ring Ratio";
                    break;
                case 4:
                    strMsg = "CPU Ratio";
                    break;
                case 1:
                    strMsg = "1";
                    break;
                case 2:
                    strMsg = "1";
                    break;
                case 5:
                    strMsg = (sMB.Contains("Z3")) ? "Base Clock (MHz)" : "";
                    break;
                case 36:
                    strMsg = "1";
                    break;
                case 39:
                    strMsg = "1";
                    break;
                case 6:
                    strMsg = (sMB.Contains("Z3")) ? "CPU Core voltage" : "";
                    break;
                case 7:
                    strMsg = "SA voltage";
                    break;
                case 8:
                    strMsg = "IO voltage";
                    break;
                case 9:
                    strMsg = "";
                    break;
                case 10:
                    strMsg = "PLL OC voltage";
                    break;
                case 11:
                    strMsg = "DRAM voltage";
                    break;
                case 16:
                    strMsg = "DDR VREF";
                    break;
                case 17:
                    strMsg = "";
                    break;
                case 18:
                    strMsg = "";
                    break;
                case 19:
                    strMsg = "";
                    break;
                case 20:
                    strMsg = "";
                    break;
                case 21:
                    strMsg = (sMB.Contains("Z3")) ? "GT voltage" : "";
                    break;
                case 22:
                    strMsg = "";
                    break;
                case 23:
                    strMsg = "PCH voltage";
                    break;
                case 24:
                    strMsg = "ST PLL voltage";
                    break;
                case 25:
                    strMsg = "";
                    break;
                case 26:
                    strMsg = "";
                    break;
                case 27:
                    strMsg = "";
                    break;
                case 28:
                    strMsg = "";
                    break;
                case 29:
                    strMsg = "";
                    break;
                case 30:
                    strMsg = "";
                    break;
                case 31:
                    strMsg = "";
                    break;
                case 32:
                    strMsg = "";
                    break;
                case 42:
                    strMsg = "GT voltage";
                    break;
                case 43:
                    strMsg = "DRAM voltage";
                    break;
                case 44:
                    strMsg = "CPU IO voltage";
                    break;
                case 45:
                    strMsg = "CPU SA voltage"; 
                    break;
                case 46:    
                    strMsg = "PCH voltage";  
                    break;
                case 47:
                    strMsg = "";
                    break;
                case 48:
                    strMsg = "";
                    break;
                case 33:
                    strMsg = "";
                    break;
                case 59:
                    strMsg = "CPU fan 1";
                    break;
                case 60:
                    strMsg = "PUMP fan 1";
                    break;
                case 61:
                    strMsg = "SYS fan 1";
                    break;
                case 62:
                    strMsg = "SYS fan 2";
                    break;
                case 63:
                    strMsg = "SYS fan 3";
                    break;
                case 64:
                    strMsg = "SYS fan 4";
                    break;
                case 65:
                    strMsg = "";
                    break;
                case 70:
                    strMsg = "1";
                    break;
                case 76:
                    strMsg = "1";
                    break;
                case 77:
                    strMsg = (sMB.Contains("Z3")) ? "1" : "";
                    break;
                case 79:
                    strMsg = "";
                    break;
                case 81: // CPU_FAN_1
                    strMsg = "CPU";
                    break;
                case 82: // SYS_FAN_1
                    strMsg = "System";
                    break;
                case 83: // PUMP_FAN_1
                    strMsg = "";
                    break;
                case 96:
                    strMsg = "Intel";
                    break;
                case 97:
                    strMsg = "";
                    break;
                case 99:
                    strMsg = "Realtek";
                    break;
                case 109: //Windows 10 Quick_Launch
                    strMsg = "1";
                    break;
                case 111: //NEW_BIOS
                    // Reports "1" only when bit 7 of the get_NewBios value is set. Shifting a byte
                    // right by 7 leaves only that bit.
                    bVal = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());                    
                    strMsg = ((bVal >> 7) == 1) ? "1" : "";
                    break;
                case 110: //NEW_FLAG
                    bVal = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masking with 64 keeps bit 6 alone, and the shift then yields exactly 1 or 0.
                    // A value of 0x40 therefore gives "1".
                    bVal = (byte)(bVal & 64);
                    strMsg = ((bVal >> 6) == 1) ? "1" : "";
                    break;
            }
            return strMsg;
        }


        /// <summary>
        /// Returns the display label for a control. Most labels are localized through
        /// Application.Current.FindResource, which needs a running WPF application and throws when
        /// a key is missing. The gating mirrors SystemInfor for 3, 6 and 21. Items with no label
        /// return "".
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string strMsg = "";
            switch (info)
            {
                case 3:
                    // The same CPU.LockMailBox() check as in SystemInfor, so the label and the
                    // feature appear or disappear together.
                    strMsg = (CPU.LockMailBox()) ? "" : (string)Application.Current.FindResource("m_Ringratio");
                    break;
                case 6:
                    strMsg = (sMB.Contains("Z3")) ? (string)Application.Current.FindResource("m_CPUCore_V") : "";
                    break;
                case 7:
                    strMsg = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case 8:
                    strMsg = (string)Application.Current.FindResource("m_IO_V");                    
                    break;
                // Item 9 returns "", matching SystemInfor, which also returns "" for 9.
                case 9:     
                    break;
                case 10:
                    strMsg = (string)Application.Current.FindResource("m_PLLOC_V");
                    break;
                case 11:
                    strMsg = (string)Application.Current.FindResource("m_DRAM_V");
                    break;                
                case 17:
                case 18:
                case 19:
                case 20:
                    break;
                case 21:
                    strMsg = (sMB.Contains("Z3")) ? (string)Application.Current.FindResource("m_GT_V") : "";
                    break;
                case 22:
                    break;
                case 23:
                    strMsg = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case 24:
                    strMsg = (string)Application.Current.FindResource("m_STPLL_V");
                    break;
                case 25:
                case 26:
                case 27:
                case 28:
                case 29:
                case 30:
                case 31:
                case 32:
                    break;
                case 42:
                    strMsg = (string)Application.Current.FindResource("m_GT_V");
                    break;
                case 43:
                    strMsg = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case 44:
                    strMsg = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case 45:
                    strMsg = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case 46:
                    strMsg = (string)Application.Current.FindResource("m_PCH_V");
                    break; 
                case 47:
                case 48:
                    break;
                case 59:
                    strMsg = "CPU fan 1";
                    break;
                case 60:
                    strMsg = "PUMP fan 1";
                    break;
                case 61:
                    strMsg = "SYS fan 1";
                    break;
                case 62:
                    strMsg = "SYS fan 2";                    
                    break;
                case 63:
                    strMsg = "SYS fan 3";
                    break;
                case 64:
                    strMsg = "SYS fan 4";
                    break;
                case 33:
                    strMsg = "";
                    break;
                
                case 65:
                    strMsg = "";
                    break;
                case 81: // CPU_FAN_1
                    strMsg = (string)Application.Current.FindResource("m_CPU");
                    break;
                case 82: // SYS_FAN_1
                    strMsg = (string)Application.Current.FindResource("m_SYS");
                    break;
                case 83: // PUMP_FAN_1
                    strMsg = "";
                    break;

            }
            return strMsg;
        }
        #endregion
    }
}
