/*
 * Describes one board model to the rest of the program. It builds lists that pair each selectable
 * value with the code its regulator or monitor takes, and it reads, writes, defaults and
 * range-checks settings through those lists. The constructor fills every list through buildTable
 * on parallel workers. SystemInfor gates everything: an empty label switches a setting off, and
 * getVol, setVol and buildTable then skip it. getVol turns a device code into a list position and
 * a cached value, setVol turns a position back into a code, getVolDefault finds each default
 * position, and the warning methods compare positions with VOLTAGE_THRESHOLD.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

using CommandCenter.Class;
using System.Threading.Tasks;
using System.Windows;

namespace CommandCenter.MB.C232
{
    /// <summary>
    /// A position passed into or out of getVol, setVol and the warning methods is an index into the
    /// paired lists of that one setting, so it means nothing against another setting's list. A
    /// setting whose lists were never built has empty lists, so IndexOf lookups on them return -1.
    /// </summary>
    class MS7A44_1 : Mainboard
    {
        /// <summary>
        /// Warning limits, in the same units as the value lists. getVol divides by 100000 before
        /// returning, so Vol1_Upper of 136000 stands for a returned 1.36. Voltage and offset rows
        /// are compared with &gt;= against their _Upper member. FSB is the only row whose lower
        /// bound is compared, which makes it a band from 97 to 103.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// FSB values above 103 or below 97 raise a warning. getWarningLevel uses the positions
            /// of these two exact values as the ends of the safe span.
            /// </summary>
            FSB_Upper  = 103,       
            FSB_Lower  = 97,        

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
            /// The offset lists run from 0 to 99000 in steps of 100. So 5000 sits at position 50,
            /// 10000 at position 100 and 20000 at position 200.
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
        /// SMBus targets for each setting. Every _SLV value is the address byte handed to ByteRead
        /// and ByteWrite, and its trailing comment equals that value shifted right by one bit, for
        /// example 0xd2 &gt;&gt; 1 = 0x69. Every _PORT value is the second byte sent with it.
        /// Duplicate values are legal in a C# enum, and these members are only ever cast to byte,
        /// so several settings can share an address and differ by port, as 0x28 does with ports 3,
        /// 1 and 2.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xd2,   // 0x69
        
            VOL1_SLV = 0x80,    // 0x40   
            VOL1_PORT = 0,      // 0

            VOL2_SLV = 0x20,    // 0x10
            VOL2_PORT = 1,      // 1
     
            VOL3_SLV = 0x20,    // 0x10
            VOL3_PORT = 2,      // 2

            VOL4_SLV = 0x2a,    // 0x15
            VOL4_PORT = 2,      // 2

            VOL5_SLV = 0x26,    // 0x13
            VOL5_PORT = 3,      // 3

            VOL6_SLV = 0x26,    // 0x13
            VOL6_PORT = 1,      // 1

        
            REFVOL1_SLV = 0x28,   // 0x14
            REFVOL1_PORT = 3,     // 3

            REFVOL2_SLV = 0x28,   // 0x14
            REFVOL2_PORT = 1,     // 1

            REFVOL3_SLV = 0x28,   // 0x14
            REFVOL3_PORT = 2,     // 2

            REFVOL4_SLV = 0x2a,  // 0x15          
            REFVOL4_PORT = 1,    // 1

            REFVOL5_SLV = 0x80,  // 0x40         
            REFVOL5_PORT = 1,    // 1

            REFVOL6_SLV = 0x2a,  // 0x15         
            REFVOL6_PORT = 3,    // 3

            REFVOL7_SLV = 0x26,  // 0x13        
            REFVOL7_PORT = 2,    // 2

            REFVOL8_SLV = 0x20,  // 0x10         
            REFVOL8_PORT = 3,    // 3
            
            HW_MONITOR2 = 0x5c,  // 0x2e 
            HW_MONITOR3 = 0x5a,  // 0x2d
        
        }

        /// <summary>
        /// Opens the INI file whose CPU and GPU flags steer getVol and setVol. It then asks
        /// isl95858 whether the device at VOL1's address and port answers. That one check picks the
        /// path for both VOL1 and DDR_VREF4 for the object's lifetime.
        /// </summary>
        public MS7A44_1()
        {
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");
            bSupportISL = isl95858.CheckSupport(
                                                (byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV,
                                                (byte)DEVICE_SLAVE_ADDRESS.VOL1_PORT);

            // Builds the lists for indexes 0 to 27 at once, one buildTable call per index. Each
            // call logs the SYSTEMINFOR name of its index first, and an index with no enum member
            // logs as its number. Iterations run in no fixed order and may overlap.
            Parallel.For(0, 28,
                delegate(int i)
                {
                    Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", (SYSTEMINFOR)i), false);
                    buildTable(i);
                }); 

            // Fixed fan and temperature settings for this board, stored in inherited fields. Each
            // _Bank value sits beside the fan field with the same number, and the nDefault values
            // are kept alongside them.
            nSystemp = 0x92;
            nSysFan1 = 0xC0;
            nSysFan2 = 0xC4;
            nSysFan1_Bank = 1;
            nSysFan2_Bank = 3;
            nSysFan1_Speed = 0x01;
            nSysFan2_Speed = 0x11;

            nDefaultSysFan_1 = 0x00;
            nDefaultSysFan_2 = 0x12;
            nDefaultSysFanSpeed_1 = 0x36;
            nDefaultSysFanSpeed_2 = 0x38;
          
        }

       

        /// <summary>
        /// Starts automatic fan control through the service's hw_setnAutoFan4 routine.
        /// setAutoFanEnd below ends it through the matching hw_SetnAutoFanEnd4 call and returns
        /// that call's result unchanged.
        /// </summary>
        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan4();
        }

        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }

        /// <summary>
        /// Returns the value of setting Vol divided by 100000 and sets pos1 to that value's
        /// position in the setting's list. Hardware is read only when bHWAction is true and
        /// SystemInfor gives the setting a label. Otherwise the cached m_ field from the last read
        /// is returned. If a read code is missing from its list, pos1 becomes -1 and the cached
        /// value is kept. A Vol with no case returns 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction=false)
        {
            float val = 0;
            byte bytes = 0;
            List<string> str = new List<string>();
            string sVal = "";
            bool bHas = false;

            // Resetting pos1 here means every path that skips the hardware reports position 0.
            pos1 = 0;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RATIO:
                    // A ring multiplier of 0 or 83 is turned into -1 before the lookup, so those
                    // readings find a -1 entry in RingRatio if there is one. This case returns the
                    // position itself, so the float result is pos1 / 100000, and callers use pos1.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RATIO) != "")
                    {
                        float ratio = getRingsetMutilper(true);
                        ratio = (ratio == 0 || ratio == 83) ? -1 : ratio;
                        pos1 = vt.RingRatio.IndexOf(ratio);
                    }
                    val = pos1;
                    break;
                
                case (int)SYSTEMINFOR.VOL1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL1) != "")
                    {
                        // With isl95858 support, the regulator value is read directly and must
                        // match a Vol1 entry exactly. If it doesn't, pos1 becomes -1 while m_Vol1
                        // still holds the read value.
                        if (bSupportISL)
                        {
                            m_Vol1 = isl95858.getVolReg((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV,
                                                        (byte)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                        }
                        else
                        {
                            // Until setVol has written the CPU flag as "on", the value comes from
                            // the core voltage entry of the BIOS overclocking data, multiplied by
                            // 100 to reach list units. A missing entry, a value of 0 or less, or a
                            // parse that throws all fall back to getVCoreOffset. Once the flag is
                            // on, getVCoreOffset is used directly.
                            if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                            {
                                sVal = Class_MSIBIOSDataService.GetBIOSC(ref str, "CPU Core Voltage ",
                                                      "Overclocking",
                                                      ref bHas, "false",
                                                      "", 1);
                                if (bHas)
                                {
                                    try
                                    {
                                        int v = (int)Class_LogMessage.StringToInt(sVal);
                                        m_Vol1 = v > 0 ? v * 100 : getVCoreOffset();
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

                            // Snaps the value to the Vol1 entry that GetVoltageDiscount ranks
                            // first against m_Vol1. OrderBy is stable, so on a tie the earlier
                            // entry wins. Vol1 holds -1 and then 60000 to 155000 in steps of 500,
                            // so a BIOS value of 1200 gives 120000, which sits at position 121.
                            // m_Vol1 is then overwritten with the chosen entry so the cache
                            // matches pos1.
                            pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];
                        }
                       
                    }

                    val = m_Vol1;
                    break;


                case (int)SYSTEMINFOR.VOL2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL2) != "")
                    {
                        // A read of 0 is treated as 0x80 because the Vol2 list stores code 0x80
                        // and never 0, and setVol sends the 0x80 entry to the device as 0. Both
                        // codes therefore land on position 45, whose value is 105000.
                        bytes = Convert.ToByte(Class_MSISMBService.ByteRead(
                            (byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV,
                            (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        bytes = (bytes == 0) ? (byte)0x80 : bytes;
                        pos1 = vt.Vol2ToSMBVal.IndexOf(bytes);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }

                    val = m_Vol2;
                    break;

                case (int)SYSTEMINFOR.VOL3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL3) != "")
                    {
                        bytes = Convert.ToByte(Class_MSISMBService.ByteRead(
                            (byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV,
                            (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        // The Vol3 list holds codes 0xa3 down to 0x81 and then 0 to 0x69, with no
                        // 0x80, so a read of 0x80 is folded to 0. Code 0 is at position 35 and
                        // maps to 95000.
                        bytes = (bytes == 0x80) ? (byte)0 : bytes;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(bytes);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }

                    val = m_Vol3;
                    break;

                case (int)SYSTEMINFOR.VOL4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL4) != "")
                    {

                        bytes = Convert.ToByte(Class_MSISMBService.ByteRead(
                            (byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV,
                            (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        // Same fold as VOL3. In the Vol4 list, code 0 sits at position 40 with
                        // value 100000, and codes 0xa8 to 0x81 cover 60000 to 99000.
                        bytes = (bytes == 0x80) ? (byte)0 : bytes;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(bytes);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }

                    val = m_Vol4;
                    break;

                case (int)SYSTEMINFOR.VOL5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL5) != "")
                    {
                        bytes = Convert.ToByte(Class_MSISMBService.ByteRead(
                            (byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV,
                            (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        // In the Vol5 list, code 0 sits at position 60 and maps to 120000, and
                        // codes 0xbc to 0x81 cover 60000 to 119000.
                        bytes = (bytes == 0x80) ? (byte)0 : bytes;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(bytes);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }

                    val = m_Vol5;
                    break;

                case (int)SYSTEMINFOR.VOL6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL6) != "")
                    {
                        bytes = Convert.ToByte(Class_MSISMBService.ByteRead(
                            (byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV,
                            (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        // Same fold again. This read also runs from setVol before it ramps VOL6,
                        // and from buildRefVolTable2 to find its base value. Code 0 is at position
                        // 60, with value 120000.
                        bytes = (bytes == 0x80) ? (byte)0 : bytes;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(bytes);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }

                    val = m_Vol6;
                    break;

                case (int)SYSTEMINFOR.DDR_VREF:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF) != "")
                    {
                        bytes = Convert.ToByte(Class_MSISMBService.ByteRead(
                            (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV,
                            (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        // The DDRRef list holds codes 0xfe down to 0x81 (124000 to 249000) and
                        // then 0 to 0x7f (250000 to 377000). 0x80 is folded to 0, which is
                        // position 126.
                        bytes = (bytes == 0x80) ? (byte)0 : bytes;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(bytes);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }

                    val = m_RefVol1;
                    break;

                case (int)SYSTEMINFOR.DDR_VREF1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF1) != "")
                    {
                        bytes = Convert.ToByte(Class_MSISMBService.ByteRead(
                            (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV,
                            (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        // The upper half of the DDRRef2 list starts at code 128, so a read of 0 is
                        // folded to 0x80 there. For a base of 60000, that code sits at position
                        // 96.
                        bytes = (bytes == 0) ? (byte)0x80 : bytes;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(bytes);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }

                    val = m_RefVol2;
                    break;

                case (int)SYSTEMINFOR.DDR_VREF2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF2) != "")
                    {
                        bytes = Convert.ToByte(Class_MSISMBService.ByteRead(
                            (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV,
                            (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        bytes = (bytes == 0) ? (byte)0x80 : bytes;
                        // Decodes through the same DDRRef2 lists as DDR_VREF1, so both settings
                        // report positions in one shared table even though they read different
                        // ports.
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(bytes);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }

                    val = m_RefVol3;
                    break;

                case (int)SYSTEMINFOR.DDR_VREF3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF3) != "")
                    {
                        bytes = Convert.ToByte(Class_MSISMBService.ByteRead(
                            (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV,
                            (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        // Codes 0xa8 down to 0x81 and then 0 to 0x64, the same layout as Vol4.
                        // Code 0 is at position 40.
                        bytes = (bytes == 0x80) ? (byte)0 : bytes;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(bytes);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }

                    val = m_RefVol4;
                    break;

                case (int)SYSTEMINFOR.DDR_VREF4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF4) != "")
                    {
                        // Mirrors the VOL1 path, using the REFVOL5 address and port and the
                        // DDRRef5 list. An isl95858 value that is not an exact entry gives pos1
                        // -1.
                        if (bSupportISL)
                        {
                            m_RefVol5 = isl95858.getVolReg((byte)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV,
                                                           (byte)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT);
                            pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                        }
                        else
                        {

                            // Uses the GPU flag, the BIOS GT voltage entry and getGTOffset in
                            // place of the CPU equivalents. DDRRef5 holds -1 and then 60000 to
                            // 155000 in steps of 500, so a BIOS value of 1000 becomes 100000, at
                            // position 81.
                            if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                            {
                                sVal = Class_MSIBIOSDataService.GetBIOSC(ref str, "CPU GT Voltage ",
                                                      "Overclocking",
                                                      ref bHas, "false",
                                                      "", 1);
                                if (bHas)
                                {
                                    try
                                    {
                                        int v = (int)Class_LogMessage.StringToInt(sVal);
                                        m_RefVol5 = v > 0 ? v * 100 : getGTOffset();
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

                            // Same nearest-entry snap as Vol1, including the stable tie-break
                            // toward the earlier entry. The cached value is replaced by the list
                            // entry.
                            pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }

                    val = m_RefVol5;
                    break;

                case (int)SYSTEMINFOR.DDR_VREF5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF5) != "")
                    {
                        bytes = Convert.ToByte(Class_MSISMBService.ByteRead(
                            (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV,
                            (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        // Same layout and fold as DDR_VREF3. Code 0 is at position 40, with value
                        // 100000.
                        bytes = (bytes == 0x80) ? (byte)0 : bytes;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(bytes);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }

                    val = m_RefVol6;
                    break;

                case (int)SYSTEMINFOR.DDR_VREF6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF6) != "")
                    {
                        bytes = Convert.ToByte(Class_MSISMBService.ByteRead(
                            (byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV,
                            (byte)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        // DDRRef7 holds codes 0x28 down to 1 (60000 to 99000) and then 0x80 to
                        // 0xe4 (100000 to 200000). A read of 0 is therefore folded to 0x80, at
                        // position 40.
                        bytes = (bytes == 0) ? (byte)0x80 : bytes;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(bytes);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }

                    val = m_RefVol7;
                    break;

                case (int)SYSTEMINFOR.DDR_VREF7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF7) != "")
                    {
                        bytes = Convert.ToByte(Class_MSISMBService.ByteRead(
                            (byte)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV,
                            (byte)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        // Same layout and fold as DDR_VREF3, read through the DDRRef8 lists.
                        bytes = (bytes == 0x80) ? (byte)0 : bytes;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(bytes);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }

                    val = m_RefVol8;
                    break;

                case (int)SYSTEMINFOR.VOLOFFSET1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLOFFSET1) != "")
                    {
                        // Offsets are read from getVolOffset by channel number: VOLOFFSET1 uses 0,
                        // VOLOFFSET2 uses 2 and VOLOFFSET3 uses 1, the same numbers setVol passes
                        // to setVolOffset. The result must equal a list entry, a multiple of 100
                        // from 0 to 99000, or pos1 becomes -1.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }

                    val = m_VolOffset1;
                    break;

                case (int)SYSTEMINFOR.VOLOFFSET2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLOFFSET2) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);                       
                    }

                    val = m_VolOffset2;
                    break;

                case (int)SYSTEMINFOR.VOLOFFSET3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLOFFSET3) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }

                    val = m_VolOffset3;
                    break;

                case (int)SYSTEMINFOR.VOLOFFSET4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLOFFSET4) != "")
                    {
                        // For the remaining offsets, the channel number is the setting's distance
                        // from VOLOFFSET1 in SYSTEMINFOR.
                        m_VolOffset4 = getVolOffset((int)SYSTEMINFOR.VOLOFFSET4 - (int)SYSTEMINFOR.VOLOFFSET1);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }

                    val = m_VolOffset4;
                    break;

                case (int)SYSTEMINFOR.VOLOFFSET5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLOFFSET5) != "")
                    {                        
                        m_VolOffset5 = getVolOffset((int)SYSTEMINFOR.VOLOFFSET5 - (int)SYSTEMINFOR.VOLOFFSET1);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }

                    val = m_VolOffset5;
                    break;

                case (int)SYSTEMINFOR.VOLOFFSET6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLOFFSET6) != "")
                    {
                        m_VolOffset6 = getVolOffset((int)SYSTEMINFOR.VOLOFFSET6 - (int)SYSTEMINFOR.VOLOFFSET1);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }

                    val = m_VolOffset6;
                    break;

                case (int)SYSTEMINFOR.PM_VCORE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PM_VCORE) != "")
                    {
                        // Monitor readings are cached raw and multiplied by 100 on return, so
                        // after the final division the caller gets the raw reading divided by
                        // 1000. PM_VCORE reads once, with no retry.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                     }

                     val = m_HWVol1 * 100;
                    break;

                case (int)SYSTEMINFOR.PM_VSA:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PM_VSA) != "")
                    {
                        // Retries while the reading is 0 or less. nTry is tested before it is
                        // incremented, so the loop reads at most seven times (nTry 0 to 6) and
                        // keeps the last reading even if it is still not positive. This reading is
                        // doubled before it is cached.
                        int nTry =0;
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (nTry > 5)
                                break;
                            nTry++;
                        } while (m_HWVol2 <= 0);
                    }

                    val = m_HWVol2 * 100;
                    break;

                case (int)SYSTEMINFOR.PM_VCCIO:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PM_VCCIO) != "")
                    {
                        int nTry = 0;
                        do
                        {
                            // Same seven-read retry loop, with no doubling.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (nTry > 5)
                                break;
                            nTry++;
                        } while (m_HWVol3 <= 0);
                    }

                    val = m_HWVol3 * 100;
                    break;

                case (int)SYSTEMINFOR.PM_CPU_GT:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PM_CPU_GT) != "")
                    {
                        int nTry = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                            if (nTry > 5)
                                break;
                            nTry++;
                        } while (m_HWVol4 <= 0);
                    }

                    val = m_HWVol4 * 100;
                    break;

                case (int)SYSTEMINFOR.PM_GFX:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PM_GFX) != "")
                    {
                        int nTry = 0;
                        do
                        {
                            // Doubled before caching, like PM_VSA, inside the same retry loop.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                            if (nTry > 5)
                                break;
                            nTry++;
                        } while (m_HWVol5 <= 0);
                    }

                    val = m_HWVol5 * 100;
                    break;

                case (int)SYSTEMINFOR.PM_PCH:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PM_PCH) != "")
                    {
                        int nTry = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (nTry > 5)
                                break;
                            nTry++;
                        } while (m_HWVol6 <= 0);
                    }

                    val = m_HWVol6 * 100;
                    break;

                case (int)SYSTEMINFOR.PM_VDRAM_AB:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PM_VDRAM_AB) != "")
                    {
                        int nTry = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (nTry > 5)
                                break;
                            nTry++;
                        } while (m_HWVol7 <= 0);
                    }

                    val = m_HWVol7 * 100;
                    break;
            }
            // Every case shares this scale. Cached and list values are in units of 1/100000 of the
            // returned float, so 120000 returns 1.2.
            float tempval = (val / 100000);
            return tempval;
        }

        /// <summary>
        /// Returns the list position of each setting's default, or -1 when that value is not in the
        /// list or Vol has no case here. Regulator settings look up a fixed code rather than a
        /// voltage: 0x80 for lists that store 0x80 in place of 0, and 0 for the others. These are
        /// the same codes getVol folds its reads into.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double pos = -1;
            switch (Vol)
            {
                // Cases 3, 4 and 0 are literal indexes. Case 3 maps a default ring multiplier of 0
                // or 83 to position 0, and any other value to its RingRatio position.
                case 3:
                    float nMapval = 0;
                    nMapval = getDefaultRingMutilper();
                    if ((int)nMapval == 0 || (int)nMapval == 83)
                    {
                        pos = 0;
                    }
                    else
                    {
                        pos = vt.RingRatio.IndexOf((int)nMapval);
                    }
                    break;

                // Looks up the maximum non-turbo ratio reported by the CPU service in Multiplier.
                // The minimum is fetched as well but not used here.
                case 4:
                    int cpuMapval = 0;
                    int cpuMapval_Min = 0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref cpuMapval, ref cpuMapval_Min);
                    pos = vt.Multiplier.IndexOf(cpuMapval);
                    break;

                // Runs only when SystemInfor gives STOCK_CLK a label. This board returns an empty
                // label for it, so the case yields -1.
                case 0:
                    if (SystemInfor((int)SYSTEMINFOR.STOCK_CLK) != "")
                    {
                        int igpu = 0;
                        igpu = Class_PELRAVELCommService.readMemory(0xFED15998);
                        pos = vt.GPURatio.IndexOf(igpu);
                    }
                    break;

                case (int)SYSTEMINFOR.VOL1:
                    // 120000 sits at position 121 of Vol1. When the list starts with the -1 entry,
                    // as buildVolTable1 builds it, the default becomes that entry at position 0
                    // instead. Reading Vol1[0] needs the list to be non-empty.
                    long v = 120000;
                    if (vt.Vol1[0] < 0)
                        v = -1;
                    pos = vt.Vol1.IndexOf(v);
                    break;

                case (int)SYSTEMINFOR.VOL2:
                    // Position 45 of the Vol2 lists, value 105000.
                    pos = vt.Vol2ToSMBVal.IndexOf(0x80);
                    break;

                case (int)SYSTEMINFOR.VOL3:
                    // Position 35, value 95000.
                    pos = vt.Vol3ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.VOL4:
                    // Position 40, value 100000.
                    pos = vt.Vol4ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.VOL5:
                    // Position 60, value 120000.
                    pos = vt.Vol5ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.VOL6:
                    // Position 60, value 120000, the start of the upper half of the Vol6 lists.
                    pos = vt.Vol6ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.DDR_VREF:
                    // Position 126, value 250000.
                    pos = vt.DDRRefToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.DDR_VREF1:
                case (int)SYSTEMINFOR.DDR_VREF2:
                    // Both settings share the DDRRef2 lists. With a base of 60000, 96 lower
                    // entries come before code 0x80, so the default is position 96.
                    pos = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;

                case (int)SYSTEMINFOR.DDR_VREF3:
                    // Position 40, value 100000.
                    pos = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.DDR_VREF4:
                    // DDRRef5 starts with -1, so the default is normally position 0. Without that
                    // entry, 100000 would be looked up instead.
                    long refVal = 100000;
                    if (vt.DDRRef5[0] < 0)
                        refVal = -1;
                    pos = vt.DDRRef5.IndexOf(refVal);
                    break;

                case (int)SYSTEMINFOR.DDR_VREF5:
                    // Position 40 of the DDRRef6 lists, value 100000.
                    pos = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.DDR_VREF6:
                    // Code 0x80 opens the upper half of the DDRRef7 lists at position 40, value
                    // 100000.
                    pos = vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;

                case (int)SYSTEMINFOR.DDR_VREF7:
                    // Position 40 of the DDRRef8 lists, value 100000.
                    pos = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.VOLOFFSET1:
                case (int)SYSTEMINFOR.VOLOFFSET2:
                case (int)SYSTEMINFOR.VOLOFFSET3:
                case (int)SYSTEMINFOR.VOLOFFSET4:
                case (int)SYSTEMINFOR.VOLOFFSET5:
                case (int)SYSTEMINFOR.VOLOFFSET6:
                    // Every offset list starts with value 0 and code 0, so all six offsets default
                    // to position 0, looked up in VolOffset2.
                    pos = vt.VolOffset2.IndexOf(0);
                    break;
            }
            
            return pos;
        }


        /// <summary>
        /// Returns true when the list entry at pos reaches the setting's upper limit, or, for FSB,
        /// falls outside the 97 to 103 band. pos indexes the list directly, so -1 or a position
        /// past the end makes the List indexer throw. A Vtype with no case returns false. For
        /// example, Vol1 position 153 holds 136000 and returns true, while 152 holds 135500 and
        /// returns false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bret = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper ||
                        vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        bret = true;
                    break;

                case (int)SYSTEMINFOR.VOL1:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bret = true;
                    break;
                case (int)SYSTEMINFOR.VOL2:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bret = true;
                    break;
                case (int)SYSTEMINFOR.VOL3:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bret = true;
                    break;
                case (int)SYSTEMINFOR.VOL4:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bret = true;
                    break;
                case (int)SYSTEMINFOR.VOL5:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bret = true;
                    break;
                case (int)SYSTEMINFOR.VOL6:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bret = true;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bret = true;
                    break;
                // DDR_VREF1 and DDR_VREF2 share the DDRRef2 list and its 81000 limit. With a base
                // of 60000, that limit is reached at position 138.
                case (int)SYSTEMINFOR.DDR_VREF1:
                case (int)SYSTEMINFOR.DDR_VREF2:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bret = true;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF3:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        bret = true;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF4:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        bret = true;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF5:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        bret = true;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF6:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        bret = true;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF7:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        bret = true;
                    break;
                // VOLOFFSET1 and VOLOFFSET2 are checked against VolOffset2 and its 5000 limit,
                // which is reached at position 50.
                case (int)SYSTEMINFOR.VOLOFFSET1:
                case (int)SYSTEMINFOR.VOLOFFSET2:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        bret = true;
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET3:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        bret = true;
                    break;
                // VOLOFFSET4 to VOLOFFSET6 share the VolOffset4 list and its 20000 limit, which is
                // reached at position 200.
                case (int)SYSTEMINFOR.VOLOFFSET4:
                case (int)SYSTEMINFOR.VOLOFFSET5:
                case (int)SYSTEMINFOR.VOLOFFSET6:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bret = true;
                    break;
            }
            return bret;
        }

        /// <summary>
        /// Sets minIndex and maxIndex to the span of positions treated as safe. For voltage and
        /// offset settings, the minimum is 0 and the maximum is the position of the entry that
        /// GetVoltageDiscount ranks first against the _Upper limit. The FSB span runs between the
        /// exact positions of 97 and 103. A Vtype with no case leaves both references unchanged.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string str = "";
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB:
                    // If 97 or 103 is missing from the FSB list, the span opens out to the first
                    // or last position.
                    minIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count-1;
                    break;

                case (int)SYSTEMINFOR.VOL1:      
                    // The chosen entry passes through a string and a double before becoming an
                    // int, so a fractional entry is truncated. If that int is not found again, the
                    // maximum falls back to position 0. If the entry picked is 136000, the maximum
                    // is position 153.
                    str = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    int nMax = (int)Convert.ToDouble(str);
                    if (vt.Vol1.IndexOf(nMax) > -1)
                        maxIndex = vt.Vol1.IndexOf(nMax);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.VOL2:
                    // If the entry picked for the 121000 limit is 121000 itself, the maximum is
                    // position 61: 45 lower entries, then 16 steps of 1000 above 105000.
                    str = vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First().ToString();
                    int nMax_Vol2 = (int)Convert.ToDouble(str);
                    if (vt.Vol2.IndexOf(nMax_Vol2) > -1)
                        maxIndex = vt.Vol2.IndexOf(nMax_Vol2);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.VOL3:
                    // If 116000 is picked, the maximum is position 56: 35 lower entries, then 21
                    // steps above 95000.
                    str = vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First().ToString();
                    int nMax_Vol3 = (int)Convert.ToDouble(str);
                    if (vt.Vol3.IndexOf(nMax_Vol3) > -1)
                        maxIndex = vt.Vol3.IndexOf(nMax_Vol3);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.VOL4:
                    // If 131000 is picked, the maximum is position 71: 40 lower entries, then 31
                    // steps above 100000.
                    str = vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First().ToString();
                    int nMax_Vol4 = (int)Convert.ToDouble(str);
                    if (vt.Vol4.IndexOf(nMax_Vol4) > -1)
                        maxIndex = vt.Vol4.IndexOf(nMax_Vol4);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.VOL5:
                    str = vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First().ToString();
                    int nMax_Vol5 = (int)Convert.ToDouble(str);
                    if (vt.Vol5.IndexOf(nMax_Vol5) > -1)
                        maxIndex = vt.Vol5.IndexOf(nMax_Vol5);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.VOL6:
                    str = vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First().ToString();
                    int nMax_Vol6 = (int)Convert.ToDouble(str);
                    if (vt.Vol6.IndexOf(nMax_Vol6) > -1)
                        maxIndex = vt.Vol6.IndexOf(nMax_Vol6);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DDR_VREF:
                    // If 281000 is picked, the maximum is position 157: 126 lower entries, then 31
                    // steps above 250000.
                    str = vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First().ToString();
                    int nMax_DDRRef = (int)Convert.ToDouble(str);
                    if (vt.DDRRef.IndexOf(nMax_DDRRef) > -1)
                        maxIndex = vt.DDRRef.IndexOf(nMax_DDRRef);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DDR_VREF1:
                case (int)SYSTEMINFOR.DDR_VREF2:
                    // Both settings share the DDRRef2 list, so their maximum moves with the base
                    // value buildRefVolTable2 took from VOL6.
                    str = vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First().ToString();
                    int nMax_DDRRef2 = (int)Convert.ToDouble(str);
                    if (vt.DDRRef2.IndexOf(nMax_DDRRef2) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(nMax_DDRRef2);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DDR_VREF3:
                    str = vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First().ToString();
                    int nMax_DDRRef4 = (int)Convert.ToDouble(str);
                    if (vt.DDRRef4.IndexOf(nMax_DDRRef4) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(nMax_DDRRef4);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DDR_VREF4:
                    // If 136000 is picked, the maximum is position 153: the -1 entry, then 152
                    // steps of 500 above 60000.
                    str = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First().ToString();
                    int nMax_DDRRef5 = (int)Convert.ToDouble(str);
                    if (vt.DDRRef5.IndexOf(nMax_DDRRef5) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(nMax_DDRRef5);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DDR_VREF5:
                    str = vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First().ToString();
                    int nMax_DDRRef6 = (int)Convert.ToDouble(str);
                    if (vt.DDRRef6.IndexOf(nMax_DDRRef6) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(nMax_DDRRef6);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DDR_VREF6:
                    str = vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First().ToString();
                    int nMax_DDRRef7 = (int)Convert.ToDouble(str);
                    if (vt.DDRRef7.IndexOf(nMax_DDRRef7) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(nMax_DDRRef7);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DDR_VREF7:
                    str = vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First().ToString();
                    int nMax_DDRRef8 = (int)Convert.ToDouble(str);
                    if (vt.DDRRef8.IndexOf(nMax_DDRRef8) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(nMax_DDRRef8);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.VOLOFFSET1:
                case (int)SYSTEMINFOR.VOLOFFSET2:

                    // For offsets, a value that is not found again falls back to the last position
                    // rather than 0. VOLOFFSET1 and VOLOFFSET2 use VolOffset1 and the 5000 limit,
                    // at position 50. IsWarningLevel uses VolOffset2 for the same two settings,
                    // and both lists hold identical values.
                    str = vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First().ToString();
                    var nMax_VolOffset1= (int)Convert.ToDouble(str);
                    if (vt.VolOffset1.IndexOf(nMax_VolOffset1) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(nMax_VolOffset1);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;

                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.VOLOFFSET3:
                    str = vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First().ToString();
                    var nMax_VolOffset3 = (int)Convert.ToDouble(str);
                    if (vt.VolOffset3.IndexOf(nMax_VolOffset3) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(nMax_VolOffset3);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;

                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.VOLOFFSET4:
                case (int)SYSTEMINFOR.VOLOFFSET5:
                case (int)SYSTEMINFOR.VOLOFFSET6:

                    // If 20000 is picked, it sits at position 200 of VolOffset4.
                    str = vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First().ToString();
                    var nMax_VolOffset4 = (int)Convert.ToDouble(str);
                    if (vt.VolOffset4.IndexOf(nMax_VolOffset4) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(nMax_VolOffset4);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;

                    minIndex = 0;
                    break;


            }
            
        }


        // Gen Volt Table
        private void buildVolTable1()
        {

            // 15625 * 384 / 100 is 60000 and 15625 * 992 / 100 is 155000. That gives 191 values in
            // steps of 500, plus the leading -1, for 192 entries. No code list is built, because
            // Vol1 values go to isl95858 or the set routines as values.
            long StartVol = 15625 * 384 / 100;
            long EndVol = 15625 * 992 / 100;
            long tVol = 0, nIndex = 0;

            // The -1 entry is what getVolDefault returns as Vol1's default, position 0. It shifts
            // every real value one position to the right.
            vt.Vol1.Add(-1);

            // The loop ends on equality, which works only because 155000 - 60000 is a whole number
            // of 500 steps. Bounds that do not line up with the step would never stop it.
            do
            {
                tVol = StartVol + (500 * nIndex);
                vt.Vol1.Add(tVol);
                nIndex++;
            } while (tVol != EndVol);

        }

        /// <summary>
        /// Appends code and value pairs in rising value order. Codes 0x2d down to 1 give 60000 to
        /// 104000 in steps of 1000, then codes 0x80 to 0xdf give 105000 to 200000, for 45 + 96 =
        /// 141 entries. The Math.Abs and the negative divisor turn the falling code into a rising
        /// value: code 0x2d gives 60000 and code 1 gives 104000.
        /// </summary>
        private void buildVolTable2()
        {
            int nIndex;
            for (nIndex = 0x2d; nIndex >= 1; nIndex--)
            {
                vt.Vol2ToSMBVal.Add(nIndex);
                vt.Vol2.Add(60000 + Math.Abs(((nIndex - 0x2d) * 44000) / (-44)));
            }

            for (nIndex = 0x80; nIndex <= 0xdf; nIndex++)
            {
                vt.Vol2ToSMBVal.Add(nIndex);
                vt.Vol2.Add(105000 + Math.Abs(((nIndex - 0x80) * 95000) / (95)));
            }
        }

        /// <summary>
        /// Codes 0xa3 down to 0x81 give 60000 to 94000 (35 entries). Codes 0 to 0x69 then give
        /// 95000 to 200000 (106 entries). All steps are 1000.
        /// </summary>
        private void buildVolTable3()
        {
            
            int nIndex;
            for (nIndex = 0xa3; nIndex >= 0x81; nIndex--)
            {
                vt.Vol3ToSMBVal.Add(nIndex);
                vt.Vol3.Add(60000 + Math.Abs(((nIndex - 0xa3) * 34000) / (-34)));
            }

            for (nIndex = 0x00; nIndex <= 0x69; nIndex++)
            {
                vt.Vol3ToSMBVal.Add(nIndex);
                vt.Vol3.Add(95000 + Math.Abs(((nIndex - 0x00) * 105000) / (105)));
            }
        }

        /// <summary>
        /// Codes 0xa8 down to 0x81 give 60000 to 99000 (40 entries), then codes 0 to 0x64 give
        /// 100000 to 200000 (101 entries). buildRefVolTable4, 6 and 8 build this same layout into
        /// their own lists.
        /// </summary>
        private void buildVolTable4()
        {
            
            int nIndex;
            for (nIndex = 0xa8; nIndex >= 0x81; nIndex--)
            {
                vt.Vol4ToSMBVal.Add(nIndex);
                vt.Vol4.Add(60000 + Math.Abs(((nIndex - 0xa8) * 39000) / (-39)));
            }

            for (nIndex = 0x00; nIndex <= 0x64; nIndex++)
            {
                vt.Vol4ToSMBVal.Add(nIndex);
                vt.Vol4.Add(100000 + Math.Abs(((nIndex - 0x00) * 100000) / (100)));
            }

        }

        /// <summary>
        /// Codes 0xbc down to 0x81 give 60000 to 119000 (60 entries), then codes 0 to 0x50 give
        /// 120000 to 200000 (81 entries).
        /// </summary>
        private void buildVolTable5()
        {
            
            int nIndex;
            for (nIndex = 0xbc; nIndex >= 0x81; nIndex--)
            {
                vt.Vol5ToSMBVal.Add(nIndex);
                vt.Vol5.Add(60000 + Math.Abs(((nIndex - 0xbc) * 59000) / (-59)));
            }

            for (nIndex = 0x00; nIndex <= 0x50; nIndex++)
            {
                vt.Vol5ToSMBVal.Add(nIndex);
                vt.Vol5.Add(120000 + Math.Abs(((nIndex - 0x00) * 80000) / (80)));
            }
        }

        /// <summary>
        /// Same lower half as Vol5, but the upper half stops at code 0x28, so the values end at
        /// 160000 (41 entries from 120000).
        /// </summary>
        private void buildVolTable6()
        {
            
            int nIndex;
            for (nIndex = 0xbc; nIndex >= 0x81; nIndex--)
            {
                vt.Vol6ToSMBVal.Add(nIndex);
                vt.Vol6.Add(60000 + Math.Abs(((nIndex - 0xbc) * 59000) / (-59)));
            }

            for (nIndex = 0x00; nIndex <= 0x28; nIndex++)
            {
                vt.Vol6ToSMBVal.Add(nIndex);
                vt.Vol6.Add(120000 + Math.Abs(((nIndex - 0x00) * 40000) / (40)));
            }
        }


        /// <summary>
        /// Each offset builder pairs codes 0 to 990 with values 0 to 99000 in steps of 100, 991
        /// entries. The six builders differ only in the lists they fill.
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
        /// Fills the lists for one SYSTEMINFOR index. The constructor calls it for indexes 0 to 27
        /// in parallel. Most lists are built only when SystemInfor gives the setting a label, so an
        /// unlabeled setting keeps empty lists. The ratio lists are built only while empty, but the
        /// FSB builder is called on every run.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                
                // Index 0 is a literal index. It fills GPURatio, which getVolDefault case 0
                // searches.
                case 0:
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;

                case (int)SYSTEMINFOR.RATIO:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;

                case (int)SYSTEMINFOR.MULTIPLIER:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case(int)SYSTEMINFOR.FSB:
                    CPU.BuildFSBTable(ref  vt.FSB);
                    break;
                case (int)SYSTEMINFOR.VOL1:
                    if (SystemInfor((int)SYSTEMINFOR.VOL1) != "")
                        buildVolTable1();
                    break;

                case (int)SYSTEMINFOR.VOL2:
                    if (SystemInfor((int)SYSTEMINFOR.VOL2) != "")     
                        buildVolTable2();
                    break;

                case (int)SYSTEMINFOR.VOL3:
                    if (SystemInfor((int)SYSTEMINFOR.VOL3) != "")      
                        buildVolTable3();
                    break;

                case (int)SYSTEMINFOR.VOL4:
                    if (SystemInfor((int)SYSTEMINFOR.VOL4) != "")  
                        buildVolTable4();
                    break;

                case (int)SYSTEMINFOR.VOL5:
                    if (SystemInfor((int)SYSTEMINFOR.VOL5) != "")    
                        buildVolTable5();
                    break;

                case (int)SYSTEMINFOR.VOL6:
                    if (SystemInfor((int)SYSTEMINFOR.VOL6) != "")    
                        buildVolTable6();
                    break;

                case (int)SYSTEMINFOR.DDR_VREF:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF) != "")   
                        buildRefVolTable();
                    break;

                case (int)SYSTEMINFOR.DDR_VREF1:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF1) != "") 
                        buildRefVolTable2();
                    break;

                case (int)SYSTEMINFOR.DDR_VREF2:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF2) != "")    
                        buildRefVolTable3();
                    break;

                case (int)SYSTEMINFOR.DDR_VREF3:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF3) != "")     
                        buildRefVolTable4();
                    break;

                case (int)SYSTEMINFOR.DDR_VREF4:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF4) != "")     
                        buildRefVolTable5();
                    break;

                case (int)SYSTEMINFOR.DDR_VREF5:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF5) != "") 
                        buildRefVolTable6();
                    break;

                case (int)SYSTEMINFOR.DDR_VREF6:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF6) != "")     
                        buildRefVolTable7();
                    break;

                case (int)SYSTEMINFOR.DDR_VREF7:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF7) != "")      
                        buildRefVolTable8();
                    break;

                case (int)SYSTEMINFOR.VOLOFFSET1:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET1) != "")     
                        buildVolOffsetTable1();
                    break;

                case (int)SYSTEMINFOR.VOLOFFSET2:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET2) != "")    
                        buildVolOffsetTable2();
                    break;

                case (int)SYSTEMINFOR.VOLOFFSET3:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET3) != "") 
                        buildVolOffsetTable3();
                    break;

                case (int)SYSTEMINFOR.VOLOFFSET4:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET4) != "")     
                        buildVolOffsetTable4();
                    break;

                case (int)SYSTEMINFOR.VOLOFFSET5:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET5) != "") 
                        buildVolOffsetTable5();
                    break;

                case (int)SYSTEMINFOR.VOLOFFSET6:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET6) != "") 
                        buildVolOffsetTable6();
                    break;

                // Appends labels from "100 rpm" to "5000 rpm" in steps of 100, 50 entries, each
                // time this case runs.
                case (int)SYSTEMINFOR.FAN_THRESHOLD:
                    string temp;
                    for (int i = 1; i <= 50; i++)
                    {
                        temp = (i * 100).ToString() + " rpm";
                        csFanThreshold.Add(temp);
                    }
                    break;
                    
                // Both fan mode indexes append the same four percentage labels, from 100 down to
                // 25. Each run adds another copy to csFanCtl.
                case (int)SYSTEMINFOR.SSD_FAN_MODE1:
                case (int)SYSTEMINFOR.SSD_FAN_MODE2:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// Codes 0xfe down to 0x81 give 124000 to 249000 (126 entries), then codes 0 to 0x7f give
        /// 250000 to 377000 (128 entries), in steps of 1000.
        /// </summary>
        private void buildRefVolTable()
        {
            int nIndex;
            for (nIndex = 0xfe; nIndex >= 0x81; nIndex--)
            {
                vt.DDRRefToSMBVal.Add(nIndex);
                vt.DDRRef.Add(124000 + Math.Abs(((nIndex - 0xfe) * 125000) / (-125)));
            }

            for (nIndex = 0x00; nIndex <= 0x7f; nIndex++)
            {
                vt.DDRRefToSMBVal.Add(nIndex);
                vt.DDRRef.Add(250000 + Math.Abs(((nIndex - 0x00) * 127000) / (127)));
            }
        }

        private void buildRefVolTable2()
        {
            
            #region Compatible_with_the_original_code

            // Reads the live VOL6 code through getVol and takes half its value as the base. When
            // that code is not in the Vol6 lists, m is -1 and the base is 60000. The base becomes
            // the top of the lower half and the start of the upper half, so DDRRef2 positions
            // depend on the VOL6 setting in force when this runs.
            int m = 0;
            getVol((int)SYSTEMINFOR.VOL6, ref m, true);
            long nBaseVol = m >= 0 ? vt.Vol6[m] / 2 : 60000;
            long nNegEnd = 1;
            long nNegStart = nBaseVol - 500;
            long nPosStart = 128;
            long nPosEnd = nBaseVol;


            // Unlike the other builders, this one clears its lists first, so running it again
            // replaces the table instead of appending to it.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // With a base of 60000, nNegStart is 59500 and nNegRange is (59500 - 12000) / 500 + 1
            // = 96. The loop then gives codes 96 down to 1 with values 12000 + (96 - i) * 500,
            // from 12000 to 59500. Any code above 127 is capped at 127.
            int nNegRange = (int)((nNegStart - 12000)/500) + 1;

            for (int i = nNegRange; i >=  nNegEnd; i--)
            {
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                vt.DDRRef2.Add(12000
                               + Math.Abs(((i - nNegRange) * (nNegStart - 12000)) / (nNegEnd - nNegRange))
                              );     
            }

            // With the same base, nPosRange is (123500 - 60000) / 500 + 128 = 255, so codes 128 to
            // 255 give 60000 + (i - 128) * 500, up to 123500. Code 255 is capped to 254, so the
            // last two entries share code 254, and IndexOf finds the first of them.
            int nPosRange = (int)((123500 - nPosEnd)/500) + (int)nPosStart;
            for (int i = (int)nPosStart; i <= nPosRange; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef2.Add(nPosEnd 
                               + Math.Abs(((i - nPosStart) * (123500 - nPosEnd)) / (nPosRange - nPosStart))
                              );
            }
            #endregion
        }

        /// <summary>
        /// Codes 0x60 down to 1 give 12000 to 59500 and codes 0x80 to 0xff give 60000 to 123500,
        /// both in steps of 500 (96 and 128 entries). The pairs go into the DDRRef3 lists.
        /// </summary>
        private void buildRefVolTable3()
        {
            int nIndex;
            for (nIndex = 0x60; nIndex >= 0x01; nIndex--)
            {
                vt.DDRRef3ToSMBVal.Add(nIndex);
                vt.DDRRef3.Add(12000 + Math.Abs(((nIndex - 0x60) * 47500) / (-95)));
            }

            for (nIndex = 0x80; nIndex <= 0xff; nIndex++)
            {
                vt.DDRRef3ToSMBVal.Add(nIndex);
                vt.DDRRef3.Add(60000 + Math.Abs(((nIndex - 0x80) * 63500) / (127)));
            }
        }

        private void buildRefVolTable4()
        {
            
            int nIndex;
            for (nIndex = 0xa8; nIndex >= 0x81; nIndex--)
            {
                vt.DDRRef4ToSMBVal.Add(nIndex);
                vt.DDRRef4.Add(60000 + Math.Abs(((nIndex - 0xa8) * 39000) / (-39)));
            }

            for (nIndex = 0x00; nIndex <= 0x64; nIndex++)
            {
                vt.DDRRef4ToSMBVal.Add(nIndex);
                vt.DDRRef4.Add(100000 + Math.Abs(((nIndex - 0x00) * 100000) / (100)));
            }
        }

        /// <summary>
        /// Same shape as the Vol1 list: -1 first, then 60000 to 155000 in steps of 500, 192
        /// entries. DDR_VREF4 values go to isl95858 or setGTVol as values, so no code list is
        /// built.
        /// </summary>
        private void buildRefVolTable5()
        {
            
            long StartVol = 60000;
            long EndVol = 155000;
            long tVol = 0, nIndex = 0;

            vt.DDRRef5.Add(-1);

            do
            {
                tVol = StartVol + (500 * nIndex);
                vt.DDRRef5.Add(tVol);
                nIndex++;
            } while (tVol != EndVol);
        }

        private void buildRefVolTable6()
        {
            
            int nIndex;
            for (nIndex = 0xa8; nIndex >= 0x81; nIndex--)
            {
                vt.DDRRef6ToSMBVal.Add(nIndex);
                vt.DDRRef6.Add(60000 + Math.Abs(((nIndex - 0xa8) * 39000) / (-39)));
            }

            for (nIndex = 0x00; nIndex <= 0x64; nIndex++)
            {
                vt.DDRRef6ToSMBVal.Add(nIndex);
                vt.DDRRef6.Add(100000 + Math.Abs(((nIndex - 0x00) * 100000) / (100)));
            }
        }

        /// <summary>
        /// Codes 0x28 down to 1 give 60000 to 99000 (40 entries), and codes 0x80 to 0xe4 give
        /// 100000 to 200000 (101 entries).
        /// </summary>
        private void buildRefVolTable7()
        {
            
            int nIndex;
            for (nIndex = 0x28; nIndex >= 0x01; nIndex--)
            {
                vt.DDRRef7ToSMBVal.Add(nIndex);
                vt.DDRRef7.Add(60000 + Math.Abs(((nIndex - 0x28) * 39000) / (-39)));
            }

            for (nIndex = 0x80; nIndex <= 0xe4; nIndex++)
            {
                vt.DDRRef7ToSMBVal.Add(nIndex);
                vt.DDRRef7.Add(100000 + Math.Abs(((nIndex - 0x80) * 100000) / (100)));
            }
        }

        private void buildRefVolTable8()
        {            
            int nIndex;
            for (nIndex = 0xa8; nIndex >= 0x81; nIndex--)
            {
                vt.DDRRef8ToSMBVal.Add(nIndex);
                vt.DDRRef8.Add(60000 + Math.Abs(((nIndex - 0xa8) * 39000) / (-39)));
            }

            for (nIndex = 0x00; nIndex <= 0x64; nIndex++)
            {
                vt.DDRRef8ToSMBVal.Add(nIndex);
                vt.DDRRef8.Add(100000 + Math.Abs(((nIndex - 0x00) * 100000) / (100)));
            }
        }

        

        /// <summary>
        /// Writes the value at position pos of setting Vol to its device. pos is used as a list
        /// index without checks, so -1 or an out-of-range position throws. Nothing is written for
        /// an unlabeled setting, except that the DDR_VREF, DDR_VREF1 and DDR_VREF2 cases call
        /// hw_setOutputGPIO before checking the label.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RATIO:
                    if (SystemInfor((int)SYSTEMINFOR.RATIO) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;

                case (int)SYSTEMINFOR.VOL1:

                    if (SystemInfor((int)SYSTEMINFOR.VOL1) != "")
                    {
                        // With isl95858 support, the value goes straight to the regulator.
                        // Otherwise setVol1 and setRingVol both apply it, and the INI CPU flag is
                        // set to "on", so later getVol calls stop reading the BIOS entry and use
                        // getVCoreOffset.
                        if (bSupportISL)
                        {
                            isl95858.setVolReg((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV,
                                               (int)vt.Vol1[pos],
                                               (byte)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                        }
                        else
                        {
                            setVol1((int)vt.Vol1[pos]);
                            setRingVol((int)vt.Vol1[pos]);
                            read_INI.IniWriteValue("VOL", "CPU", "on");
                        }

                    }
                    break;

                case (int)SYSTEMINFOR.VOL2:
                    // A stored code of 0x80 is sent as 0, the reverse of the fold in getVol, so
                    // reads and writes agree on which position a device code means.
                    if (SystemInfor((int)SYSTEMINFOR.VOL2) != "")
                        Class_MSISMBService.ByteWrite(
                            (byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV,
                            (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT,
                            (byte)((vt.Vol2ToSMBVal[pos] == 0x80) ? 0 : vt.Vol2ToSMBVal[pos]));
                    break;

                case (int)SYSTEMINFOR.VOL3:
                    if (SystemInfor((int)SYSTEMINFOR.VOL3) != "")
                        Class_MSISMBService.ByteWrite(
                            (byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV,
                            (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT,
                            (byte)((vt.Vol3ToSMBVal[pos] == 0x80) ? 0 : vt.Vol3ToSMBVal[pos]));
                    break;

                case (int)SYSTEMINFOR.VOL4:
                    if (SystemInfor((int)SYSTEMINFOR.VOL4) != "")
                        Class_MSISMBService.ByteWrite(
                            (byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV,
                            (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT,
                            (byte)((vt.Vol4ToSMBVal[pos] == 0x80) ? 0 : vt.Vol4ToSMBVal[pos]));
                    break;

                case (int)SYSTEMINFOR.VOL5:
                    if (SystemInfor((int)SYSTEMINFOR.VOL5) != "")
                        Class_MSISMBService.ByteWrite(
                            (byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV,
                            (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT,
                            (byte)((vt.Vol5ToSMBVal[pos] == 0x80) ? 0 : vt.Vol5ToSMBVal[pos]));
                    break;

                case (int)SYSTEMINFOR.VOL6:
                    if (SystemInfor((int)SYSTEMINFOR.VOL6) != "")
                    {
                        int m = 0;
                        // Reads the regulator first so the ramp starts from the live setting, not
                        // a cached one. If the live code is not in Vol6ToSMBVal, m is -1, and pos
                        // is then written directly.
                        getVol((int)SYSTEMINFOR.VOL6, ref m, true);
                        if (m < 0)
                            m = pos;

                        // Moves toward the target by at most five positions per write. From
                        // position 60 to 72 it writes 65, 70 and 72; from 72 down to 60 it writes
                        // 67, 62 and 60. When pos equals the current position, it makes a single
                        // write.
                        if (pos >= m)
                        {
                            while (true)
                             {
                                 m = (pos > m + 5) ? m + 5: pos;
                                 Class_MSISMBService.ByteWrite(
                                                   (byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV,
                                                   (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT,
                                                   (byte)((vt.Vol6ToSMBVal[m] == 0x80) ? 0 : vt.Vol6ToSMBVal[m]));
                                 if (pos == m)
                                     break;
                             }
                        }
                        else
                        {
                            while(true)
                            { 
                                m = (pos < m - 5) ? m - 5 : pos;
                                Class_MSISMBService.ByteWrite(
                                                  (byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV,
                                                  (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT,
                                                  (byte)((vt.Vol6ToSMBVal[m] == 0x80) ? 0 : vt.Vol6ToSMBVal[m]));
                                if (pos == m)
                                    break;
                            }
                        }
                    }
                    break;

                case (int)SYSTEMINFOR.DDR_VREF:
                    // The GPIO call is made first and runs even when the setting has no label. Its
                    // arguments are passed as given.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF) != "")
                        Class_MSISMBService.ByteWrite(
                            (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV,    
                            (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT,                        
                            (byte)((vt.DDRRefToSMBVal[pos] == 0x80) ? 0 : vt.DDRRefToSMBVal[pos]));                   
                    break;

                case (int)SYSTEMINFOR.DDR_VREF1:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF1) != "")
                        Class_MSISMBService.ByteWrite(
                           (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV,
                           (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT,
                            (byte)((vt.DDRRef2ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef2ToSMBVal[pos]));
                    break;

                case (int)SYSTEMINFOR.DDR_VREF2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF2) != "")
                        Class_MSISMBService.ByteWrite(
                           (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV,
                           (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT,
                           (byte)((vt.DDRRef2ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef2ToSMBVal[pos]));
                    break;

                case (int)SYSTEMINFOR.DDR_VREF3:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF3) != "")
                        Class_MSISMBService.ByteWrite(
                           (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV,
                           (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT,
                            (byte)((vt.DDRRef4ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef4ToSMBVal[pos]));
                    break;

                case (int)SYSTEMINFOR.DDR_VREF4:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF4) != "")
                    {
                        // Mirrors VOL1. isl95858 takes the value directly when supported;
                        // otherwise setGTVol applies it and the INI GPU flag is set, so getVol
                        // uses getGTOffset from then on.
                        if (bSupportISL)
                        {
                            isl95858.setVolReg((byte)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV,
                                               (int)vt.DDRRef5[pos],
                                               (byte)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT);
                        }
                        else
                        {
                            setGTVol((int)vt.DDRRef5[pos]);
                            read_INI.IniWriteValue("VOL", "GPU", "on");
                        }
                    }
                    break;

                case (int)SYSTEMINFOR.DDR_VREF5:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF5) != "")
                        Class_MSISMBService.ByteWrite(
                           (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV,
                           (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT,
                           (byte)((vt.DDRRef6ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef6ToSMBVal[pos]));                          
                    break;

                case (int)SYSTEMINFOR.DDR_VREF6:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF6) != "")
                        Class_MSISMBService.ByteWrite(
                           (byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV,
                           (byte)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT,
                           (byte)((vt.DDRRef7ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef7ToSMBVal[pos]));
                    break;

                case (int)SYSTEMINFOR.DDR_VREF7:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF7) != "")
                        Class_MSISMBService.ByteWrite(
                           (byte)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV,
                           (byte)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT,
                           (byte)((vt.DDRRef8ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef8ToSMBVal[pos]));
                    break;

                case (int)SYSTEMINFOR.VOLOFFSET1:
                    // Channel numbers match the getVol cases: VOLOFFSET1 uses 0, VOLOFFSET2 uses
                    // 2, VOLOFFSET3 uses 1, and the rest use their distance from VOLOFFSET1.
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET1) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;

                case (int)SYSTEMINFOR.VOLOFFSET2:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET2) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;

                case (int)SYSTEMINFOR.VOLOFFSET3:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET3) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;

                case (int)SYSTEMINFOR.VOLOFFSET4:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET4) != "")
                        setVolOffset((int)SYSTEMINFOR.VOLOFFSET4 - (int)SYSTEMINFOR.VOLOFFSET1
                                    , (int)vt.VolOffset4[pos]);
                    break;

                case (int)SYSTEMINFOR.VOLOFFSET5:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET5) != "")
                        setVolOffset((int)SYSTEMINFOR.VOLOFFSET5 - (int)SYSTEMINFOR.VOLOFFSET1
                                    , (int)vt.VolOffset5[pos]);
                    break;

                case (int)SYSTEMINFOR.VOLOFFSET6:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET6) != "")
                        setVolOffset((int)SYSTEMINFOR.VOLOFFSET6 - (int)SYSTEMINFOR.VOLOFFSET1
                                    , (int)vt.VolOffset6[pos]);
                    break;

            }
        }
       
        /// <summary>
        /// Returns the display label or flag for an item, or an empty string. An empty result means
        /// the item is not offered: getVol, setVol, buildTable and getVolDefault case 0 all test
        /// for it before touching hardware or building lists.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string str = "";
            switch (info)
            {
                // Brand, monitor and chip entries are fixed strings for this board.
                case (int)SYSTEMINFOR.CPU_BRAND: 
                    str = "Intel";
                    break;
                case (int)SYSTEMINFOR.CPU_NAME:
                    str = sMB; 
                    break;
                case (int)SYSTEMINFOR.MB_BRAND: 
                    str = "Intel";
                    break;
                case (int)SYSTEMINFOR.MB_NAME: 
                    str = sMB;
                    break;
                case (int)SYSTEMINFOR.Hardware_Monitor: 
                    str = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.H_Monitor_NAME: 
                    str = "NCT5563D";
                    break;
                // Empty while CPU.LockMailBox() reports true. Otherwise the ring ratio is offered
                // only when the last Multiplier entry equals 83, so Multiplier must hold at least
                // one entry by the time this runs.
                case (int)SYSTEMINFOR.RATIO:
                    str = (CPU.LockMailBox()) ? "" :(vt.Multiplier[vt.Multiplier.Count - 1].Equals(83.0f)) ? "Ring Ratio" : "";
                    break;
                case (int)SYSTEMINFOR.MULTIPLIER: 
                    str = "CPU Ratio"; 
                    break;
                case (int)SYSTEMINFOR.STOCK_CLK: 
                    break;
                case (int)SYSTEMINFOR.CLOCK_STEP: 
                    str = "1";
                    break;
                case (int)SYSTEMINFOR.FSB: 
                    break;
                case (int)SYSTEMINFOR.FSB_STEP: 
                    str = "1"; 
                    break;
                case (int)SYSTEMINFOR.VOL1: 
                    // The core voltage, GT voltage and system info items are offered only when the
                    // board name sMB contains "Z1".
                    str = sMB.Contains("Z1") ? "CPU Core voltage" : "";
                    break;
                case (int)SYSTEMINFOR.VOL2: 
                     break;
                case (int)SYSTEMINFOR.VOL3: 
                     break;
                case (int)SYSTEMINFOR.VOL4: 
                     break;
                case (int)SYSTEMINFOR.VOL5: 
                     break;
                case (int)SYSTEMINFOR.VOL6:
                    str = "DRAM voltage";
                     break;
                // Literal index 12 has no named case here and gets its own label.
                case 12:
                    str = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.DDR_VREF: 
                     break;
                case (int)SYSTEMINFOR.DDR_VREF1: 
                     break;
                case (int)SYSTEMINFOR.DDR_VREF2: 
                     break;
                case (int)SYSTEMINFOR.DDR_VREF3: 
                     break;
                case (int)SYSTEMINFOR.DDR_VREF4: 
                    str = sMB.Contains("Z1") ? "GT voltage" : "";
                     break;
                case (int)SYSTEMINFOR.DDR_VREF5:
                    break;
                case (int)SYSTEMINFOR.DDR_VREF6: 
                    str = "PCH voltage";
                     break;
                case (int)SYSTEMINFOR.DDR_VREF7:
                     break;
                case (int)SYSTEMINFOR.VOLOFFSET1: 
		             break;
                case (int)SYSTEMINFOR.VOLOFFSET2:
                     break;
                case (int)SYSTEMINFOR.VOLOFFSET3:
                     break;
                case (int)SYSTEMINFOR.VOLOFFSET4:
                     break;
                case (int)SYSTEMINFOR.VOLOFFSET5:
                     break;
                case (int)SYSTEMINFOR.VOLOFFSET6: 
                     break;
                case (int)SYSTEMINFOR.PM_VCORE: 
                     break;
                case (int)SYSTEMINFOR.PM_VSA: 
                     break;
                case (int)SYSTEMINFOR.PM_VCCIO: 
                     break;
                case (int)SYSTEMINFOR.PM_CPU_GT: 
                     break;
                case (int)SYSTEMINFOR.PM_DRAM:
                     break;
                case (int)SYSTEMINFOR.PM_GFX: 
                     break;
                case (int)SYSTEMINFOR.PM_PCH: 
                     break;
                case (int)SYSTEMINFOR.PM_VDRAM_AB:
                     break;
                case (int)SYSTEMINFOR.FAN_THRESHOLD: 
                     break;
                case (int)SYSTEMINFOR.SSD_FAN_MODE1: 
                     str = "CPU fan 1"; 
                     break;
                case (int)SYSTEMINFOR.SSD_FAN_MODE2: 
                     break;
                case (int)SYSTEMINFOR.SSD_FAN_MODE3: 
                     str = "SYS fan 1";
                     break;
                case (int)SYSTEMINFOR.SSD_FAN_MODE4: 
                     break;
                case (int)SYSTEMINFOR.AMPLITUDE: 
                     break;
                case (int)SYSTEMINFOR.NCT: 
                     break;
                case (int)SYSTEMINFOR.STOCK: 
                     str = "1"; 
                     break;
                case (int)SYSTEMINFOR.INFO_SYSTEM: 
                     str = sMB.Contains("Z1") ? "1" : "";
                     break;
                case (int)SYSTEMINFOR.INFO_IGPU: 
                     str = "1"; 
                     break;
                case (int)SYSTEMINFOR.INFO_VCORE: 
                     str = "CPU";
                     break;
                case (int)SYSTEMINFOR.INFO_DRAM: 
                    str = "System";
                     break;
                case (int)SYSTEMINFOR.DDR_VREF_UNIT: 
                     str = ""; 
                     break;
                case (int)SYSTEMINFOR.HL_CHIP: 
                     str = "Realtek"; 
                     break;
                case (int)SYSTEMINFOR.HL_ADDRESS: 
                     break;
                case (int)SYSTEMINFOR.HL_CHIP_NAME: 
                     str = "Realtek";
                      break;
                case (int)SYSTEMINFOR.NEW_BIOS: 
                      {
                            // Convert.ToByte throws unless the value fits in 0 to 255. Shifting
                            // right by 7 keeps only the top bit, so the flag is "1" exactly when
                            // bit 7 is set, for example for 0x80 or 0xC5.
                            byte i = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                            i >>=7;
                            str = (i == 1) ? "1" : "";
                      }
                      break;
                case (int)SYSTEMINFOR.NEW_FLAG: 
                      {
                            byte i = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                            // Masks bit 6 and shifts it down, so the flag is "1" for values such
                            // as 0x40 or 0x7F and empty for 0x80.
                            i &= 0x40;
                            i >>=6;
                            str = (i == 1) ? "1" : "";
                      }
                      break;
            }
            return str;
        }
    }
}
