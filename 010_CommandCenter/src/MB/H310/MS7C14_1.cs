/*
 * Defines the voltage tables, labels and hardware access for one mainboard, built on the Mainboard
 * base class. The constructor fills lists in vt, and most pair each selectable value with the
 * SMBus byte code that produces it. getVol, setVol, getVolDefault, IsWarningLevel and
 * getWarningLevel all work with positions in those same lists. getVol reads the current setting
 * from SMBus, the Super I/O, BIOS data or the INI file and turns it into a position, and setVol
 * writes the value or code at a position back. SystemInfor decides which items exist: an empty
 * label means no table is built and getVol does no read. OC_HW_Item gives the display text for the
 * same items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Threading.Tasks;
using CommandCenter.Class;
using CommandCenter.MB;

namespace CommandCenter.MB.H310
{
    /// <summary>
    /// Mainboard subclass for this board. vt, read_INI, sMB, CPU, pv3203, the m_ cache fields and
    /// helpers such as getVCoreOffset and setVolOffset are inherited, since none is declared here.
    /// This class supplies the tables and the switch for each item.
    /// </summary>
    class MS7C14_1 : Mainboard
    {
        #region "MotherBoard Spec."

        /// <summary>
        /// SMBus target for each rail as a pair: the _SLV member is passed as the slave address and
        /// the _PORT member as the port argument to Class_MSISMBService.ByteRead and ByteWrite.
        /// Members may share a value, as VOL2_SLV and VOL3_SLV both do, which C# allows. The code
        /// only casts them to int, so the names, not the values, keep the pairs apart.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            //Voltage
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

            /// <summary>
            /// REFVOL1 to REFVOL4 serve DDR_VREF_A to DDR_VREF_D in getVol and setVol, and REFVOL6
            /// to REFVOL10 serve DDR_VREF2 to DDR_VREF6.
            /// </summary>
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

            REFVOL9_SLV = 0x2A,
            REFVOL9_PORT = 3,

            REFVOL10_SLV = 0x26,
            REFVOL10_PORT = 1,

            //HW_MONITOR
            HW_MONITOR2 = 0x5c,
            HW_MONITOR3 = 0x5a
        }

        /// <summary>
        /// Warning bounds in the units of the vt voltage lists, where 100000 becomes 1.0 after
        /// getVol divides by 100000. IsWarningLevel flags an entry at or above an _Upper value, and
        /// getWarningLevel turns each _Upper value into the list index nearest to it.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// The FSB pair is compared straight against vt.FSB entries: IsWarningLevel flags
            /// values above 103 or below 97, and getWarningLevel looks both numbers up as exact
            /// entries.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,

            /// <summary>
            /// Example: Vol1[i] is 60000 + 500 × (i − 1) after its leading −1, so 136000 sits at
            /// index 153.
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

            Vol6_Upper = 146000,
            Vol6_Lower = 0,

            /// <summary>
            /// Applies to DDR_VREF_A; in that table code 0x1F gives 281000, at index 157.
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

            RefVol9_Upper = 116000,
            RefVol9_Lower = 0,

            RefVol10_Upper = 350000,
            RefVol10_Lower = 0,

            /// <summary>
            /// The offset lists step by 100 from 0, so 5000 is index 50, 10000 is index 100 and
            /// 20000 is index 200.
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
            VolOffset6_Lower = 0
        }
        #endregion


        /// <summary>
        /// Opens the config file, builds one table per SYSTEMINFOR value from 0 to 31 and then sets
        /// fixed fan fields.
        /// </summary>
        public MS7C14_1()
        {
            // Created before any table is built. getVol and setVol read and write the VOL section
            // keys Ring, CPU and GPU through it.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");

            //Build table do once
            Parallel.For(0, 32, i =>
            {
                // Parallel.For runs i from 0 to 31, because its upper bound of 32 is exclusive.
                // Iterations run concurrently and in no fixed order, and the loop returns only
                // after all of them finish. A SYSTEMINFOR member whose value is 32 or more never
                // reaches buildTable here.
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((Mainboard.SYSTEMINFOR)i).ToString()), false);

                // buildTable does nothing for values that have no case, so gaps in the enum need
                // no handling here.
                buildTable(i);
            });

            // Fixed fan settings for this board, stored in inherited fields. They are plain
            // assignments and do not depend on the tables built above.
            nSysFan1 = 0xC0;
            nSysFan1_Bank = 0x01;
            nSysFan1_Speed = 0x01;

            nDefaultSysFan_1 = 0x00;
            nDefaultSysFanSpeed_1 = 0x3F;
            return;
        }


        /// <summary>
        /// Returns the current value of item Vol divided by 100000, so a table value of 120000
        /// comes back as 1.2, and sets pos1 to its index in the item's vt list. Hardware, BIOS or
        /// INI is read only when bHWAction is true and SystemInfor gives the item a nonempty label.
        /// Otherwise the cached m_ field from the last read is returned and pos1 stays 0. For the
        /// SMBus items, a code with no table entry sets pos1 to −1 and leaves the cache as it was.
        /// Items with no case return 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float vol = 0;
            byte b = 0;

            // Reset first, so an item that skips the hardware read reports position 0 rather than
            // the caller's old value.
            pos1 = 0;

            List<string> list = new List<string>();
            string sVol = "";
            // GetBIOS and GetBIOSC set this through ref. The code treats true as a usable value in
            // sVol and false as none.
            bool IntegrationSensitivity = false;

            switch (Vol)
            {
                // Ring ratio: a nonblank INI key VOL/Ring wins. Otherwise the BIOS item "Ring
                // Ratio" is parsed, and −1 marks a missing or unparsable value.
                case ((int)SYSTEMINFOR.RING_RATIO):
                    //Curr Ring Volt                    
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RING_RATIO) != "")
                    {
                        //Reg.
                        sVol = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(sVol))
                        {
                            //from BIOS.
                            sVol = Class_MSIBIOSDataService.GetBIOS(ref list, "Ring Ratio", ref IntegrationSensitivity);

                            if (IntegrationSensitivity)
                            {
                                try
                                {
                                    // Any exception from parsing is caught below and turned into
                                    // −1.
                                    vol = Class_LogMessage.StringToInt(sVol); // unit: 1mV
                                }
                                catch (Exception)
                                {
                                    // Unless vt.RingRatio holds −1, the IndexOf below then gives
                                    // pos1 = −1.
                                    vol = -1;
                                }
                            }
                            else
                                vol = -1;
                        }
                        else
                            vol = Convert.ToInt16(sVol);// unit: 1mV                                                     

                        // The value is looked up as it is, so a ratio absent from vt.RingRatio
                        // gives pos1 = −1.
                        pos1 = vt.RingRatio.IndexOf(vol);
                    }

                    // For this item the result is the position itself divided by 100000, for
                    // example 5 becomes 0.00005. The same position is in pos1.
                    vol = pos1;
                    break;

                // CPU core voltage. Once setVol has written VOL/CPU = "on", the value comes from
                // getVCoreOffset. Before that it comes from the BIOS item "CPU Core Voltage".
                case ((int)SYSTEMINFOR.CPU_Core_V):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_Core_V) != "")
                    {
                        //Check if read from register.
                        if (!(read_INI.IniReadValue("VOL", "CPU").Equals("on")))
                        {
                            // GetBIOS is tried first. GetBIOSC is asked only when GetBIOS leaves
                            // IntegrationSensitivity false, with the name followed by a space and
                            // the "Overclocking" group.
                            sVol = Class_MSIBIOSDataService.GetBIOS(ref list, "CPU Core Voltage", ref IntegrationSensitivity);
                            if (!IntegrationSensitivity)
                                sVol = Class_MSIBIOSDataService.GetBIOSC(ref list, "CPU Core Voltage ", "Overclocking", ref IntegrationSensitivity, "", "", 1);

                            if (IntegrationSensitivity)
                            {
                                try
                                {
                                    int data = (int)Class_LogMessage.StringToInt(sVol); // 0.00875x
                                    // A positive BIOS value is scaled by 100, so 1200 becomes
                                    // 120000 and getVol returns 1.2. Zero or less falls back to
                                    // getVCoreOffset, as does a parse exception below.
                                    m_Vol1 = data > 0 ? data * 100 : getVCoreOffset();  // 1 unit = 0.001mv                    
                                }
                                catch (Exception)
                                {
                                    m_Vol1 = getVCoreOffset();
                                }
                            }
                            else
                                m_Vol1 = getVCoreOffset();  // 1 unit = 0.001mv
                        }
                        else
                            m_Vol1 = getVCoreOffset();  // 1 unit = 0.001mv
                        
                        // Snaps the reading to the Vol1 entry that sorts first by
                        // GetVoltageDiscount against it, then takes that entry's index. OrderBy is
                        // stable, so ties keep the earlier entry. Vol1 must not be empty, or First
                        // throws InvalidOperationException. It is built under the same label check
                        // this case makes.
                        pos1 = vt.Vol1.IndexOf((int)(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First()));                        

                        // IndexOf finds the entry just chosen from Vol1, so pos1 is in range and
                        // m_Vol1 is replaced by the exact table value.
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    vol = m_Vol1;
                    break;

                case ((int)SYSTEMINFOR.PCH_V):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PCH_V) != "")
                    {
                        // The register holds hundredths of the table unit: a register reading of
                        // 1050 becomes 105000, and setVol divides by 100 again when it writes.
                        m_Vol2 = pv3203.getVolReg(32) * 100L;        // 1 unit = 0.001mv
                        // Snaps to the Vol2 entry that sorts first, as for Vol1. PCH_V has an
                        // empty label in SystemInfor, so neither this branch nor buildVolTable2
                        // runs while that stays so.
                        m_Vol2 = vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First();
                        pos1 = vt.Vol2.IndexOf(m_Vol2);
                    }
                    vol = m_Vol2;
                    break;

                case ((int)SYSTEMINFOR.DRAM_V):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_V) != "")
                    {
                        // Reads the rail's code byte over SMBus. Vol3 lists codes 0x81–0xA3 for
                        // 94000 down to 60000 and codes 0x00–0x69 for 95000 up to 200000, with no
                        // 0x80. So 0x80 is folded into 0x00 before the lookup.
                        b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        if (b == 128)
                        {
                            b = 0;
                        }

                        // The code's position in Vol3ToSMBVal is also its position in Vol3, for
                        // example code 0x00 is index 35 with value 95000.
                        pos1 = vt.Vol3ToSMBVal.IndexOf((int)b);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }

                    vol = m_Vol3;
                    break;

                case ((int)SYSTEMINFOR.VCCSA_V):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCCSA_V) != "")
                    {
                        // Same pattern against Vol4: codes 0xA8 down to 0x81 give 60000–99000, and
                        // codes 0x00–0x64 give 100000–200000. Code 0 is index 40.
                        b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (b == 128)
                        {
                            b = 0;
                        }

                        pos1 = vt.Vol4ToSMBVal.IndexOf((int)b);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }

                    vol = m_Vol4;
                    break;

                case ((int)SYSTEMINFOR.GT_V):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GT_V) != "")
                    {
                        // Vol5: codes 0xBC down to 0x81 give 60000–119000, and codes 0x00–0x1E
                        // give 120000–150000. Code 0 is index 60.
                        b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (b == 128)
                        {
                            b = 0;
                        }

                        pos1 = vt.Vol5ToSMBVal.IndexOf((int)b);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }

                    vol = m_Vol5;
                    break;

                case ((int)SYSTEMINFOR.VDDQ_TX_V):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VDDQ_TX_V) != "")
                    {
                        // Vol6 has the same low half as Vol5 but runs from 0x00 to 0x64 up to
                        // 220000. Code 0 is index 60, returned as 1.2. setVol and
                        // buildRefVolTable2 both call this case to learn the present position.
                        b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        if (b == 128)
                        {
                            b = 0;
                        }

                        pos1 = vt.Vol6ToSMBVal.IndexOf((int)b);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }

                    vol = m_Vol6;
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF_A):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF_A) != "")
                    {
                        // DDRRef: codes 0xFE down to 0x81 give 124000–249000, and codes 0x00–0x7F
                        // give 250000–377000. Code 0 is index 126.
                        b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (b == 128)
                        {
                            b = 0;
                        }

                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)b);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }

                    vol = m_RefVol1;
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF_B):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF_B) != "")
                    {
                        // DDRRef2 starts its upper half at code 0x80 and contains no 0x00, so the
                        // fold goes the other way here: a read of 0 is looked up as 0x80. This
                        // matches setVol, which writes 0x80 as 0.
                        b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (b == 0)
                        {
                            b = 128;
                        }

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)b);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }

                    vol = m_RefVol2;
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF_C):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF_C) != "")
                    {
                        // Shares the DDRRef2 lists with DDR_VREF_B, so both items index the same
                        // table while reading different SMBus targets.
                        b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (b == 0)
                        {
                            b = 128;
                        }

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)b);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }

                    vol = m_RefVol3;
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF_D):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF_D) != "")
                    {
                        // DDRRef4 has the Vol4 layout, so code 0 is index 40 with value 100000.
                        b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (b == 128)
                        {
                            b = 0;
                        }

                        pos1 = vt.DDRRef4ToSMBVal.IndexOf((int)b);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }

                    vol = m_RefVol4;
                    break;

                // Mirrors the CPU core case for the BIOS item "CPU GT Voltage". It uses the INI
                // key VOL/GPU, getGTOffset and the DDRRef5 list, which starts with −1 like Vol1.
                case ((int)SYSTEMINFOR.DDR_VREF1):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF1) != "")
                    {
                        //Check if read from register.
                        if (!(read_INI.IniReadValue("VOL", "GPU").Equals("on")))
                        {
                            sVol = Class_MSIBIOSDataService.GetBIOS(ref list, "CPU GT Voltage", ref IntegrationSensitivity);
                            if (!IntegrationSensitivity)
                                sVol = Class_MSIBIOSDataService.GetBIOSC(ref list, "CPU GT Voltage ", "Overclocking", ref IntegrationSensitivity, "false", "", 1);

                            if (IntegrationSensitivity)
                            {
                                try
                                {
                                    int data = (int)Class_LogMessage.StringToInt(sVol); // 0.00875x
                                    // Example: BIOS 1000 becomes 100000, which matches DDRRef5 at
                                    // index 81.
                                    m_RefVol5 = data > 0 ? data * 100 : getGTOffset();  // 1 unit = 0.001mv                    
                                }
                                catch (Exception)
                                {
                                    m_RefVol5 = getGTOffset();
                                }
                            }
                            else
                                m_RefVol5 = getGTOffset();  // 1 unit = 0.001mv
                        }
                        else
                            m_RefVol5 = getGTOffset();  // 1 unit = 0.001mv

                        // Same snap as for Vol1. DDRRef5 is built under the same DDR_VREF1 label
                        // check this case makes, so First has entries to choose from.
                        pos1 = vt.DDRRef5.IndexOf((int)(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First()));

                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }

                    vol = m_RefVol5;
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF2):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF2) != "")
                    {
                        // DDRRef6 repeats the Vol4 layout, and code 0 is index 40.
                        b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (b == 128)
                        {
                            b = 0;
                        }

                        pos1 = vt.DDRRef6ToSMBVal.IndexOf((int)b);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }

                    vol = m_RefVol6;
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF3):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF3) != "")
                    {
                        // DDRRef7 lists codes 0x28 down to 0x01 for 60000–99000 and codes
                        // 0x80–0xE4 for 100000–200000, with no 0x00. So a read of 0 is looked up
                        // as 0x80, which is index 40 with value 100000.
                        b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        if (b == 0)
                        {
                            b = 128;
                        }

                        pos1 = vt.DDRRef7ToSMBVal.IndexOf((int)b);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }

                    vol = m_RefVol7;
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF4):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF4) != "")
                    {
                        // DDRRef8 repeats the Vol4 layout.
                        b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        if (b == 128)
                        {
                            b = 0;
                        }

                        pos1 = vt.DDRRef8ToSMBVal.IndexOf((int)b);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }

                    vol = m_RefVol8;
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF5):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF5) != "")
                    {
                        // DDRRef9 repeats the Vol3 layout, and code 0 is index 35.
                        b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
                        if (b == 128)
                        {
                            b = 0;
                        }

                        pos1 = vt.DDRRef9ToSMBVal.IndexOf((int)b);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                            m_RefVol9 = vt.DDRRef9[pos1];
                    }

                    vol = m_RefVol9;
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF6):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF6) != "")
                    {
                        // DDRRef10: codes 0x8A down to 0x81 give 320000–329000, and codes
                        // 0x00–0x50 give 330000–410000. Code 0 is index 10.
                        b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));

                        if (b == 128)
                        {
                            b = 0;
                        }

                        pos1 = vt.DDRRef10ToSMBVal.IndexOf((int)b);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                            m_RefVol10 = vt.DDRRef10[pos1];
                    }

                    vol = m_RefVol10;
                    break;

                case ((int)SYSTEMINFOR.VOLT_OFFSET_1):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLT_OFFSET_1) != "")
                    {
                        // getVolOffset takes a channel number. Items 1 to 6 use channels 0, 2, 1,
                        // 3, 4 and 5, and setVol uses the same numbers, so changing the mapping
                        // means changing both places.
                        m_VolOffset1 = getVolOffset(0);

                        // The offset lists hold 0 to 99000 in steps of 100, so a reading of 2500
                        // is index 25. A reading between steps or outside that range gives −1.
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }

                    vol = m_VolOffset1;
                    break;

                case ((int)SYSTEMINFOR.VOLT_OFFSET_2):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLT_OFFSET_2) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);

                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }

                    vol = m_VolOffset2;
                    break;

                case ((int)SYSTEMINFOR.VOLT_OFFSET_3):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLT_OFFSET_3) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);

                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }

                    vol = m_VolOffset3;
                    break;

                case ((int)SYSTEMINFOR.VOLT_OFFSET_4):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLT_OFFSET_4) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);

                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }

                    vol = m_VolOffset4;
                    break;

                case ((int)SYSTEMINFOR.VOLT_OFFSET_5):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLT_OFFSET_5) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);

                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }

                    vol = m_VolOffset5;
                    break;

                case ((int)SYSTEMINFOR.VOLT_OFFSET_6):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLT_OFFSET_6) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);

                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }

                    vol = m_VolOffset6;
                    break;

                case ((int)SYSTEMINFOR.VOLT_HW_1):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLT_HW_1) != "")
                    {
                        // Read once with no retry, unlike the other Super I/O items. The raw
                        // result is scaled by 100 and then divided by 100000, so 1050 returns
                        // 1.05.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);           // +1.05 GT
                    }
                    vol = m_HWVol1 * 100;                                               // 1unit 0.00001
                    break;

                case ((int)SYSTEMINFOR.VOLT_HW_2):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLT_HW_2) != "")
                    {
                        // Retries while the reading is zero or negative. l counts from 0 and the
                        // read made with l = 6 breaks out, so there are at most seven reads and
                        // the last one is kept whatever its value.
                        int l = 0;
                        do
                        {
                            // The Super I/O result is doubled here, so a raw 600 gives 1200, which
                            // is returned as 1.2.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;   // +1.2 VDDQ

                            if (l > 5)
                                break;

                            l++;
                        } while (m_HWVol2 <= 0);
                    }
                    vol = m_HWVol2 * 100;                                               // 1unit 0.00001
                    break;

                case ((int)SYSTEMINFOR.VOLT_HW_3):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLT_HW_3) != "")
                    {
                        int l = 0;
                        do
                        {
                            // Same retry loop as VOLT_HW_2 but without doubling. VOLT_HW_3,
                            // VOLT_HW_6 and VOLT_HW_7 all read register 0x86.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);       // +3.3 VCC
                            if (l > 5)
                                break;

                            l++;
                        } while (m_HWVol3 <= 0);
                    }
                    vol = m_HWVol3 * 100;                                               // 1unit 0.00001
                    break;

                case ((int)SYSTEMINFOR.VOLT_HW_4):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLT_HW_4) != "")
                    {
                        int l = 0;
                        do
                        {
                            // Same retry pattern. The value stays in m_HWVol4 for calls made with
                            // bHWAction false.
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);       // +1.8V  DDR Vref
                            if (l > 5)
                                break;

                            l++;
                        } while (m_HWVol4 <= 0);
                    }
                    vol = m_HWVol4 * 100;                                               // 1unit 0.00001
                    break;

                case ((int)SYSTEMINFOR.VOLT_HW_5):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLT_HW_5) != "")
                    {
                        int l = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);       // +1.05V   PCH
                            if (l > 5)
                                break;

                            l++;
                        } while (m_HWVol5 <= 0);
                    }
                    vol = m_HWVol5 * 100;                                               // 1unit 0.00001
                    break;

                case ((int)SYSTEMINFOR.VOLT_HW_6):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLT_HW_6) != "")
                    {
                        int l = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);       // +5V  Standby   
                            if (l > 5)
                                break;

                            l++;
                        } while (m_HWVol6 <= 0);
                    }
                    vol = m_HWVol6 * 100;                                               // 1unit 0.00001
                    break;
                case ((int)SYSTEMINFOR.VOLT_HW_7):
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLT_HW_7) != "")
                    {
                        int l = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);       // +5V
                            if (l > 5)
                                break;

                            l++;
                        } while (m_HWVol7 <= 0);
                    }
                    vol = m_HWVol7 * 100;                                               // 1unit 0.00001
                    break;
            }
            // The ternary divides by 1.0 in both 32-bit and 64-bit processes, so the result is vol
            // / 100000 either way, for example 146000 becomes 1.46.
            return (vol / ((IntPtr.Size == 4) ? 1.0f : 1.0f) / 100000);
        }

        /// <summary>
        /// Returns the list index of an item's default setting. It returns −1 for items with no
        /// case, or when the default is missing from an empty or different table. Most SMBus items
        /// use the index of code 0, or of 0x80 where the table has no 0, which is the point where
        /// their two code ranges meet.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double defPos = -1;
            switch (Vol)
            {
                case ((int)SYSTEMINFOR.RING_RATIO):
                    // The ring ratio default is the first list entry.
                    defPos = 0;
                    break;

                case ((int)SYSTEMINFOR.CPU_RATIO):
                    int max = 0, min = 0;
                    // Only max is used: the default is the index of the highest non-turbo ratio in
                    // vt.Multiplier.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref max, ref min);
                    // If max is not in the list, IndexOf gives −1, the same value an item with no
                    // default gets.
                    defPos = vt.Multiplier.IndexOf(max);
                    break;
                case ((int)SYSTEMINFOR.GPU_RATIO):

                    if (SystemInfor((int) SYSTEMINFOR.FSB_FREQ) != "")
                    {
                        int cnt = 0;

                        // Reads a value from a fixed memory address and looks it up in
                        // vt.GPURatio. FSB_FREQ's label is "1", so this branch runs on every call.
                        cnt = Class_PELRAVELCommService.readMemory(0xFED15998);

                        // −1 when the value read is not in vt.GPURatio.
                        defPos = Convert.ToDouble(vt.GPURatio.IndexOf(cnt));
                    }

                    break;

                case ((int)SYSTEMINFOR.CPU_Core_V):
                    // Vol1 as built starts with −1, so this test passes, VID1 becomes −1 and the
                    // result is index 0. An empty Vol1 makes vt.Vol1[0] throw
                    // ArgumentOutOfRangeException.
                    long VID1 = (long)120000;
                    if (vt.Vol1[0] < 0)
                        VID1 = -1;

                    defPos = vt.Vol1.IndexOf(VID1);
                    break;

                case ((int)SYSTEMINFOR.PCH_V):
                    // Vol2 starts at 60000, so 105000 is kept and found at index 45.
                    long VID2 = (long)105000;
                    if (vt.Vol2[0] < 0)
                        VID2 = -1;

                    defPos = vt.Vol2.IndexOf(VID2);
                    break;

                case ((int)SYSTEMINFOR.DRAM_V):
                    // Index of code 0, which is 35 for Vol3, or −1 if the table was never built.
                    defPos = vt.Vol3ToSMBVal.IndexOf(0);
                    break;

                case ((int)SYSTEMINFOR.VCCSA_V):
                    defPos = vt.Vol4ToSMBVal.IndexOf(0);
                    break;

                case ((int)SYSTEMINFOR.GT_V):
                    defPos = vt.Vol5ToSMBVal.IndexOf(0);
                    break;

                case ((int)SYSTEMINFOR.VDDQ_TX_V):
                    defPos = vt.Vol6ToSMBVal.IndexOf(0);
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF_A):
                    defPos = vt.DDRRefToSMBVal.IndexOf(0);
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF_B):
                    // DDRRef2 has no code 0, so its default is 0x80, the first code of its upper
                    // half. That code always follows the offs entries of the first loop, so it
                    // sits at index 96 when the centre is 60000.
                    defPos = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF_C):
                    defPos = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF_D):
                    defPos = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF1):
                    // DDRRef5 also starts with −1, so this resolves the same way as CPU_Core_V, to
                    // index 0.
                    long VID20 = (long)100000;
                    if (vt.DDRRef5[0] < 0)
                        VID20 = -1;

                    defPos = vt.DDRRef5.IndexOf(VID20);
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF2):
                    defPos = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF3):
                    // 0x80 in DDRRef7 is index 40, with value 100000.
                    defPos = vt.DDRRef7ToSMBVal.IndexOf(128);
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF4):
                    defPos = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF5):
                    defPos = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF6):
                    // Code 0 in DDRRef10 is index 10, with value 330000.
                    defPos = vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;

                case ((int)SYSTEMINFOR.VOLT_OFFSET_1):
                case ((int)SYSTEMINFOR.VOLT_OFFSET_2):
                case ((int)SYSTEMINFOR.VOLT_OFFSET_3):
                case ((int)SYSTEMINFOR.VOLT_OFFSET_4):
                case ((int)SYSTEMINFOR.VOLT_OFFSET_5):
                case ((int)SYSTEMINFOR.VOLT_OFFSET_6):
                    // All six offset lists share one layout, so VolOffset2's index for 0, which is
                    // 0, serves every offset item.
                    defPos = vt.VolOffset2.IndexOf(0);
                    break;
            }


            return defPos;
        }

        /// <summary>
        /// Reports whether list position pos of item Vtype falls in the warning range: outside
        /// 97–103 for FSB, or at or above the _Upper threshold for the rest. pos must be a valid
        /// index of that list. Items without a case, such as DDR_VREF5, DDR_VREF6 and the VOLT_HW
        /// items, return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bWngLevel = false;
            switch (Vtype)
            {
                case ((int)SYSTEMINFOR.FSB_BCLK_FREQ):
                    if ((vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower))
                        bWngLevel = true;
                    break;
                case ((int)SYSTEMINFOR.CPU_Core_V):
                    // Example: Vol1[153] is 136000, equal to Vol1_Upper, so positions 153 and
                    // above warn and 152 (135500) does not. The −1 entry at index 0 never warns.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bWngLevel = true;
                    break;

                case ((int)SYSTEMINFOR.PCH_V):
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bWngLevel = true;
                    break;

                case ((int)SYSTEMINFOR.DRAM_V):
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bWngLevel = true;
                    break;

                case ((int)SYSTEMINFOR.VCCSA_V):
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bWngLevel = true;
                    break;

                case ((int)SYSTEMINFOR.GT_V):
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bWngLevel = true;
                    break;

                case ((int)SYSTEMINFOR.VDDQ_TX_V):
                    // Vol6 reaches 146000 at index 86, the first warning position.
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bWngLevel = true;
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF_A):
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bWngLevel = true;
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF_B):
                    // DDR_VREF_B and DDR_VREF_C check the same DDRRef2 list against RefVol2_Upper
                    // and RefVol3_Upper, both 81000.
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bWngLevel = true;
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF_C):
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol3_Upper)
                        bWngLevel = true;
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF_D):
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        bWngLevel = true;
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF1):
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        bWngLevel = true;
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF2):
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        bWngLevel = true;
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF3):
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        bWngLevel = true;
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF4):
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        bWngLevel = true;
                    break;

                case ((int)SYSTEMINFOR.VOLT_OFFSET_1):
                // VOLT_OFFSET_1 and VOLT_OFFSET_2 both check VolOffset2 against 5000, which is
                // index 50. All offset lists are alike, so the choice of list does not change the
                // result.
                case ((int)SYSTEMINFOR.VOLT_OFFSET_2):
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset1_Upper)
                        bWngLevel = true;
                    break;

                case ((int)SYSTEMINFOR.VOLT_OFFSET_3):
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        bWngLevel = true;
                    break;

                case ((int)SYSTEMINFOR.VOLT_OFFSET_4):
                case ((int)SYSTEMINFOR.VOLT_OFFSET_5):
                case ((int)SYSTEMINFOR.VOLT_OFFSET_6):
                    // VolOffset4 reaches 20000 at index 200, shared by offsets 4 to 6.
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bWngLevel = true;
                    break;
            }
            return bWngLevel;
        }

        /// <summary>
        /// Sets minIndex and maxIndex to the list positions matching the item's thresholds.
        /// minIndex is 0, or the FSB lower bound's index, and maxIndex is the entry that sorts
        /// first by GetVoltageDiscount against the _Upper value. For an item without a case, both
        /// ref values are left as the caller passed them.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string voltage;

            switch (Vtype)
            {
                case ((int)SYSTEMINFOR.FSB_BCLK_FREQ):
                    // Uses the exact index of 97 and 103 in vt.FSB, falling back to the first and
                    // last positions when a value is absent.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;

                case ((int)SYSTEMINFOR.CPU_Core_V):
                    int CPU_V;

                    voltage = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    CPU_V = (int)Convert.ToDouble(voltage);

                    //convert to SMBus value.
                    if (vt.Vol1.IndexOf(CPU_V) > -1)
                        maxIndex = vt.Vol1.IndexOf(CPU_V);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;

                case ((int)SYSTEMINFOR.PCH_V):
                    int PCH_V;

                    // Same pick for Vol2, where 121000 is index 61. An unmatched pick leaves
                    // maxIndex at 0.
                    PCH_V = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();

                    //convert to SMBus value.
                    if (vt.Vol2.IndexOf(PCH_V) > -1)
                        maxIndex = vt.Vol2.IndexOf(PCH_V);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;

                case ((int)SYSTEMINFOR.DRAM_V):
                    int DRAM_V;

                    // Vol3 holds 116000 at index 56.
                    DRAM_V = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();

                    //convert to SMBus value.
                    if (vt.Vol3.IndexOf(DRAM_V) > -1)
                        maxIndex = vt.Vol3.IndexOf(DRAM_V);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;

                case ((int)SYSTEMINFOR.VCCSA_V):
                    int VCCSA_V;

                    // Vol4 holds 131000 at index 71.
                    VCCSA_V = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();

                    //convert to SMBus value.
                    if (vt.Vol4.IndexOf(VCCSA_V) > -1)
                        maxIndex = vt.Vol4.IndexOf(VCCSA_V);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;

                case ((int)SYSTEMINFOR.GT_V):
                    int GT_V;

                    // Vol5 holds 131000 at index 71.
                    GT_V = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();

                    //convert to SMBus value.
                    if (vt.Vol5.IndexOf(GT_V) > -1)
                        maxIndex = vt.Vol5.IndexOf(GT_V);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;

                case ((int)SYSTEMINFOR.VDDQ_TX_V):
                    int x;

                    // Vol6 holds 146000 at index 86, the same first warning position
                    // IsWarningLevel uses.
                    x = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();

                    //convert to SMBus value.
                    if (vt.Vol6.IndexOf(x) > -1)
                        maxIndex = vt.Vol6.IndexOf(x);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF_A):
                    int Vol_1;

                    // DDRRef holds 281000 at index 157.
                    Vol_1 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();

                    //convert to SMBus value.
                    if (vt.DDRRef.IndexOf(Vol_1) > -1)
                        maxIndex = vt.DDRRef.IndexOf(Vol_1);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF_B):
                    int Vol_2;

                    // DDRRef2's contents depend on the centre chosen in buildRefVolTable2. With a
                    // centre of 60000, 81000 is index 138.
                    Vol_2 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();

                    //convert to SMBus value.
                    if (vt.DDRRef2.IndexOf(Vol_2) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(Vol_2);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF_C):
                    int Vol_3;

                    Vol_3 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol3_Upper, p)).First();

                    //convert to SMBus value.
                    if (vt.DDRRef2.IndexOf(Vol_3) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(Vol_3);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF_D):
                    int Vol_4;

                    Vol_4 = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();

                    //convert to SMBus value.
                    if (vt.DDRRef4.IndexOf(Vol_4) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(Vol_4);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF1):
                    int Vol_5;

                    // DDRRef5 holds 136000 at index 153.
                    Vol_5 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();

                    //convert to SMBus value.
                    if (vt.DDRRef5.IndexOf(Vol_5) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(Vol_5);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF2):
                    int Vol_6;

                    Vol_6 = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();

                    //convert to SMBus value.
                    if (vt.DDRRef6.IndexOf(Vol_6) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(Vol_6);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF3):
                    int Vol_7;

                    // DDRRef7 holds 121000 at index 61.
                    Vol_7 = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();

                    //convert to SMBus value.
                    if (vt.DDRRef7.IndexOf(Vol_7) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(Vol_7);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF4):
                    int Vol_8;

                    Vol_8 = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();

                    //convert to SMBus value.
                    if (vt.DDRRef8.IndexOf(Vol_8) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(Vol_8);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;

                case ((int)SYSTEMINFOR.VOLT_OFFSET_1):
                case ((int)SYSTEMINFOR.VOLT_OFFSET_2):
                    int vRef_1;
                    // For offsets, an unmatched pick falls back to the last index rather than 0.
                    // Here 5000 is index 50 of VolOffset1, used for both VOLT_OFFSET_1 and
                    // VOLT_OFFSET_2.
                    vRef_1 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();

                    //convert to SMBus value.
                    if (vt.VolOffset1.IndexOf(vRef_1) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(vRef_1);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;

                    minIndex = 0;
                    break;

                case ((int)SYSTEMINFOR.VOLT_OFFSET_3):
                    int vRef_2;
                    // 10000 is index 100 of VolOffset3.
                    vRef_2 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();

                    //convert to SMBus value.
                    if (vt.VolOffset3.IndexOf(vRef_2) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(vRef_2);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;

                    minIndex = 0;
                    break;

                case ((int)SYSTEMINFOR.VOLT_OFFSET_4):
                case ((int)SYSTEMINFOR.VOLT_OFFSET_5):
                case ((int)SYSTEMINFOR.VOLT_OFFSET_6):
                    int vRef_3;
                    // 20000 is index 200 of VolOffset4, shared by VOLT_OFFSET_4 to VOLT_OFFSET_6.
                    vRef_3 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();

                    //convert to SMBus value.
                    if (vt.VolOffset4.IndexOf(vRef_3) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(vRef_3);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;

                    minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Builds Vol1 as a leading −1 followed by 60000 to 152000 in steps of 500. That is 185
        /// values and 186 entries in all, so Vol1[i] = 60000 + 500 × (i − 1) for i ≥ 1. There is no
        /// code list, because this item is written through setVol1 rather than an SMBus code.
        /// </summary>
        private void buildVolTable1()
        {
            long dgStart = 60000;
            long dgEnd = 152000;
            long dgTmp = 0;
            int index = 0;

            // The −1 at index 0 is what getVolDefault's vt.Vol1[0] test sees.
            vt.Vol1.Add(-1);
            do
            {
                dgTmp = dgStart + (500 * index);
                vt.Vol1.Add(dgTmp);

                // The loop stops only when dgTmp equals dgEnd exactly, so dgEnd must be dgStart
                // plus a whole number of steps. Here 92000 is 184 steps of 500.
                index++;
            } while (dgTmp != dgEnd);
        }

        /// <summary>
        /// Vol2 runs from 60000 to 200000 in steps of 1000, 141 entries with no −1. PCH_V is
        /// written as a register value, so there is no code list.
        /// </summary>
        private void buildVolTable2()
        {
            long dgStart = 60000;
            long dgEnd = 200000;
            long dgTmp = 0;
            int index = 0;

            do
            {
                dgTmp = dgStart + (1000 * index);
                vt.Vol2.Add(dgTmp);

                // 140000 is 140 whole steps of 1000, so the exact-match stop is reached.
                index++;
            } while (dgTmp != dgEnd);
        }

        /// <summary>
        /// Fills Vol3ToSMBVal and Vol3 in step, so equal indexes pair a code with its value. The
        /// first loop walks codes 0xA3 down to 0x81 (35 entries, 60000 up to 94000). The second
        /// walks 0x00 up to 0x69 (106 entries, 95000 up to 200000). The values therefore rise
        /// across all 141 entries.
        /// </summary>
        private void buildVolTable3()
        {
            int index = 0x00A3;
            while (index >= 0x0081)
            {
                vt.Vol3ToSMBVal.Add(index);
                // 34000 / 34 is integer division giving 1000, so each code step is 1000: 0xA3
                // gives 60000 and 0x81 gives 94000.
                vt.Vol3.Add(60000 + Math.Abs((index - 0xA3) * (34000 / 34)));
                index--;
            }
            index = 0x0000;
            while (index <= 0x0069)
            {
                vt.Vol3ToSMBVal.Add(index);
                // 105000 / 105 is also 1000: code 0x00 gives 95000 and 0x69 gives 200000.
                vt.Vol3.Add(95000 + Math.Abs(index * (105000 / 105)));
                index++;
            }
        }

        /// <summary>
        /// Vol4: codes 0xA8 down to 0x81 (40 entries, 60000–99000), then 0x00 up to 0x64 (101
        /// entries, 100000–200000). That is 141 entries in steps of 1000.
        /// </summary>
        private void buildVolTable4()
        {
            int index = 0x00A8;
            while (index >= 0x0081)
            {
                vt.Vol4ToSMBVal.Add(index);
                vt.Vol4.Add(60000 + Math.Abs((index - 0xA8) * (39000 / 39)));

                index--;
            }
            index = 0x0000;
            while (index <= 0x0064)
            {
                vt.Vol4ToSMBVal.Add(index);
                vt.Vol4.Add(100000 + Math.Abs(index *( 100000 / 100)));
                index++;
            }
        }

        /// <summary>
        /// Vol5: codes 0xBC down to 0x81 (60 entries, 60000–119000), then 0x00 up to 0x1E (31
        /// entries, 120000–150000), 91 in all.
        /// </summary>
        private void buildVolTable5()
        {
            int index = 0x00BC;
            while (index >= 0x0081)
            {
                vt.Vol5ToSMBVal.Add(index);
                vt.Vol5.Add(60000 + Math.Abs((index - 0xBC) * (59000 /59)));

                index--;
            }
            index = 0x0000;
            while (index <= 0x001E)
            {
                vt.Vol5ToSMBVal.Add(index);
                vt.Vol5.Add(120000 + Math.Abs( index * (30000/30)));
                index++;
            }
        }

        /// <summary>
        /// Vol6: the same 60-entry low half as Vol5, then 0x00 up to 0x64 (101 entries,
        /// 120000–220000), 161 in all. setVol moves along this list by at most 5 entries per write.
        /// </summary>
        private void buildVolTable6()
        {
            int index = 0x00BC;
            while (index >= 0x0081)
            {
                vt.Vol6ToSMBVal.Add(index);
                vt.Vol6.Add(60000 + Math.Abs((index - 0xBC) * (59000 / 59)));

                index--;
            }
            index = 0x0000;
            while (index <= 0x0064)
            {
                vt.Vol6ToSMBVal.Add(index);
                vt.Vol6.Add(120000 + Math.Abs(index * (100000 / 100)));
                index++;
            }
        }

        /// <summary>
        /// Pairs each index with index × 100 for indexes 0 to 990. That gives 991 entries from 0 to
        /// 99000, and the code list is the index itself.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            int index = 0;
            while (index <= 990)
            {
                vt.VolOffset1ToSMBVal.Add(index);
                vt.VolOffset1.Add(index*100);

                index++;
            }
        }

        private void buildVolOffsetTable2()
        {
            int index = 0;
            while (index <= 990)
            {
                vt.VolOffset2ToSMBVal.Add(index);
                vt.VolOffset2.Add(index * 100);

                index++;
            }
        }

        private void buildVolOffsetTable3()
        {
            int index = 0;
            while (index <= 990)
            {
                vt.VolOffset3ToSMBVal.Add(index);
                vt.VolOffset3.Add(index*100);

                index++;
            }
        }

        /// <summary>
        /// Same layout as the other offset lists, filling VolOffset4 and its code list.
        /// </summary>
        private void buildVolOffsetTable4()
        {
            int index = 0;
            while (index <= 990)
            {
                vt.VolOffset4ToSMBVal.Add(index);
                vt.VolOffset4.Add(index * 100);

                index++;
            }
        }

        private void buildVolOffsetTable5()
        {
            int index = 0;
            while (index <= 990)
            {
                vt.VolOffset5ToSMBVal.Add(index);
                vt.VolOffset5.Add(index * 100);

                index++;
            }
        }

        private void buildVolOffsetTable6()
        {
            int index = 0;
            while (index <= 990)
            {
                vt.VolOffset6ToSMBVal.Add(index);
                vt.VolOffset6.Add(index * 100);

                index++;
            }
        }

        /// <summary>
        /// Builds the lookup list for one SYSTEMINFOR item. The ratio lists come from the CPU
        /// object and are filled only while still empty. FSB goes to BuildFSBTable on every call.
        /// Each voltage list is built only when SystemInfor gives the item a nonempty label. With
        /// the labels below, that means Vol6 and DDRRef7 on every board, and Vol1 and DDRRef5 only
        /// when sMB contains "Z3".
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                // The Count check means a repeat call does not refill a ratio list that already
                // has entries.
                case ((int)SYSTEMINFOR.GPU_RATIO):
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    return;

                case ((int)SYSTEMINFOR.RING_RATIO):
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    return;

                case ((int)SYSTEMINFOR.CPU_RATIO):
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    return;

                case ((int)SYSTEMINFOR.FSB_BCLK_FREQ):
                    // There is no Count check here, so a second call passes the existing list to
                    // BuildFSBTable again.
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    return;

                case ((int)SYSTEMINFOR.CPU_Core_V):
                    // The same label check gates getVol's reads, so an item without a label has an
                    // empty table and is never read.
                    if (SystemInfor((int)SYSTEMINFOR.CPU_Core_V) != "")
                    {
                        buildVolTable1();
                    }
                    return;

                case ((int)SYSTEMINFOR.PCH_V):
                    if (SystemInfor((int)SYSTEMINFOR.PCH_V) != "")
                    {
                        buildVolTable2();
                    }
                    return;

                case ((int)SYSTEMINFOR.DRAM_V):
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_V) != "")
                    {
                        buildVolTable3();
                    }
                    return;

                case ((int)SYSTEMINFOR.VCCSA_V):
                    if (SystemInfor((int)SYSTEMINFOR.VCCSA_V) != "")
                    {
                        buildVolTable4();
                    }
                    return;

                case ((int)SYSTEMINFOR.GT_V):
                    if (SystemInfor((int)SYSTEMINFOR.GT_V) != "")
                    {
                        buildVolTable5();
                    }
                    return;

                case ((int)SYSTEMINFOR.VDDQ_TX_V):
                    if (SystemInfor((int)SYSTEMINFOR.VDDQ_TX_V) != "")
                    {
                        buildVolTable6();
                    }
                    return;

                case ((int)SYSTEMINFOR.DDR_VREF_A):
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF_A) != "")
                    {
                        buildRefVolTable();
                    }
                    return;

                case ((int)SYSTEMINFOR.DDR_VREF_B):
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF_B) != "")
                    {
                        // buildRefVolTable2 reads the live VDDQ_TX_V setting through getVol, so it
                        // needs vt.Vol6 and SMBus access.
                        buildRefVolTable2();
                    }
                    return;

                case ((int)SYSTEMINFOR.DDR_VREF_C):
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF_C) != "")
                    {
                        buildRefVolTable3();
                    }
                    return;

                case ((int)SYSTEMINFOR.DDR_VREF_D):
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF_D) != "")
                    {
                        buildRefVolTable4();
                    }
                    return;

                case ((int)SYSTEMINFOR.DDR_VREF1):
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF1) != "")
                    {
                        buildRefVolTable5();
                    }
                    return;

                case ((int)SYSTEMINFOR.DDR_VREF2):
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF2) != "")
                    {
                        buildRefVolTable6();
                    }
                    return;

                case ((int)SYSTEMINFOR.DDR_VREF3):
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF3) != "")
                    {
                        buildRefVolTable7();
                    }
                    return;

                case ((int)SYSTEMINFOR.DDR_VREF4):
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF4) != "")
                    {
                        buildRefVolTable8();
                    }
                    return;

                case ((int)SYSTEMINFOR.DDR_VREF5):
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF5) != "")
                    {
                        buildRefVolTable9();
                    }
                    return;

                case ((int)SYSTEMINFOR.DDR_VREF6):
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF6) != "")
                    {
                        buildRefVolTable10();
                    }
                    return;

                case ((int)SYSTEMINFOR.VOLT_OFFSET_1):
                    if(SystemInfor((int)SYSTEMINFOR.VOLT_OFFSET_1) != "")
                    {
                        buildVolOffsetTable1();
                    }
                    return;

                case ((int)SYSTEMINFOR.VOLT_OFFSET_2):
                    if(SystemInfor((int)SYSTEMINFOR.VOLT_OFFSET_2) != "")
                    {
                        buildVolOffsetTable2();
                    }
                    return;

                case ((int)SYSTEMINFOR.VOLT_OFFSET_3):
                    if(SystemInfor((int)SYSTEMINFOR.VOLT_OFFSET_3) != "")
                    {
                        buildVolOffsetTable3();
                    }
                    return;

                case ((int)SYSTEMINFOR.VOLT_OFFSET_4):
                    if(SystemInfor((int)SYSTEMINFOR.VOLT_OFFSET_4) != "")
                    {
                        buildVolOffsetTable4();
                    }
                    return;

                case ((int)SYSTEMINFOR.VOLT_OFFSET_5):
                    if(SystemInfor((int)SYSTEMINFOR.VOLT_OFFSET_5) != "")
                    {
                        buildVolOffsetTable5();
                    }
                    return;

                case ((int)SYSTEMINFOR.VOLT_OFFSET_6):
                    if(SystemInfor((int)SYSTEMINFOR.VOLT_OFFSET_6) != "")
                    {
                        buildVolOffsetTable6();
                    }
                    return;

                case ((int)SYSTEMINFOR.FAN_THRESHOLD):
                    string sData;
                    // Adds 50 threshold strings from "100 rpm" to "5000 rpm" in steps of 100.
                    for (int index = 1; index <= 50; index++)
                    {
                        sData = (index * 100).ToString() + " rpm";
                        csFanThreshold.Add(sData);
                    }
                    return;

                case ((int)SYSTEMINFOR.CPU_FAN_USAGE):
                case ((int)SYSTEMINFOR.GRPAHIC_FAN_USAGE):
                    // Each fan-usage case that reaches here appends the same four percentages to
                    // csFanCtl, in descending order.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    return;

                //Nothing to do.
                case ((int)SYSTEMINFOR.FSB_FREQ):
                // These items have labels but no list to build.
                case ((int)SYSTEMINFOR.FSB_VOLT):
                case ((int)SYSTEMINFOR.DDR_VREF):
                    return;
            }
        }

        /// <summary>
        /// DDRRef: codes 0xFE down to 0x81 (126 entries, 124000 up to 249000), then 0x00 up to 0x7F
        /// (128 entries, 250000 up to 377000). That is 254 entries in steps of 1000.
        /// </summary>
        private void buildRefVolTable()
        {
            int index = 0x000000FE;
            while (index >= 0x00000081)
            {
                vt.DDRRefToSMBVal.Add(index);
                vt.DDRRef.Add(124000 + (Math.Abs((index - 0xFE) * (125000 / 125))));
                index--;
            }
            index = 0x00000000;
            while (index <= 0x0000007F)
            {
                vt.DDRRefToSMBVal.Add(index);
                vt.DDRRef.Add(250000 + (Math.Abs(index * (127000 / 127))));
                index++;
            }
        }


        /// <summary>
        /// Builds DDRRef2 around a centre d equal to half the present VDDQ_TX_V value, or 60000
        /// when that position is −1. Codes offs down to 1 cover 12000 up to d − 500, and codes 0x80
        /// up to abc cover d up to 123500, both in steps of 500.
        /// </summary>
        private void buildRefVolTable2()
        {
            int fcc = 0;
            // fcc becomes the VDDQ_TX_V index in Vol6, or −1 when the code read is not listed.
            getVol((int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VDDQ_TX_V, ref fcc, true);
            // Example: Vol6 at 120000 gives in_value = 60000.
            long in_value = (fcc >= 0) ? vt.Vol6[fcc]/2 : 60000;
            long a = 0x00000001, b = (in_value - 500), c = 0x00000080, d = (in_value);
            // With in_value at 60000: b = 59500, offs = (47500 / 500) + 1 = 96 and abc = (63500 /
            // 500) + 128 = 255. The +1 and the start at c make each range include both of its end
            // points.
            long offs = ((b - 12000) / 500) + 1, abc = ((123500 - d) / 500) + c;

            // Both lists are cleared first, so a repeat call replaces the table rather than
            // extending it.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // The first loop counts down from offs to a, which is 1.
            int index = (int)offs;

            for (int i = index; i >= a; i--)
            {
                // Codes above 0x7F are clamped to 0x7F. This happens only when offs exceeds 127: a
                // Vol6 of 220000 gives in_value 110000 and offs 196, so the first 69 entries all
                // carry code 0x7F.
                vt.DDRRef2ToSMBVal.Add(i > 0x7F ? 0x7F : i);
                // Linear steps from 12000 at i = offs up to b at i = 1. With offs at 96, i = 95
                // gives 12000 + |(−1 × 47500) / (−95)| = 12500. Math.Abs keeps each step positive.
                vt.DDRRef2.Add(12000 + (Math.Abs(((i - index) * (b - 12000) / (a - index))))); // Y2 = (X2-X1)* (Y2-Y1)/(X2-X1) + Y1
            }

            for (int i = (int)c; i <= abc; i++)
            {
                // Codes above 0xFE are clamped to 0xFE, so with abc at 255 the last entry shares
                // code 0xFE with the one before it.
                vt.DDRRef2ToSMBVal.Add(i > 0xFE ? 0xFE : i);
                // Rises from d at code 0x80 to 123500 at code abc, so i = 129 gives 60000 + 63500
                // / 127 = 60500.
                vt.DDRRef2.Add(d + (Math.Abs(((i - c) * (123500 - d) / (abc - c))))); // Y2 = (X2-X1)* (Y2-Y1)/(X2-X1) + Y1
            }
        }

        /// <summary>
        /// Fixed-centre form of the DDRRef2 layout, stored in DDRRef3. Codes 0x60 down to 0x01 give
        /// 12000 up to 59500, and codes 0x80 up to 0xFF give 60000 up to 123500, in steps of 500.
        /// Here 47500 / −95 is −500 and Math.Abs makes each product positive, so code 0x5F gives
        /// 12500.
        /// </summary>
        private void buildRefVolTable3() 
        {
            int index = 0x0060;
            while (index >= 0x0001)
            {
                vt.DDRRef3ToSMBVal.Add(index);
                vt.DDRRef3.Add(12000 + (Math.Abs(((index - 0x60) * (47500 / -95)))));
                index--;
            }

            index = 0x0080;

            while (index <= 0x00FF)
            {
                vt.DDRRef3ToSMBVal.Add(index);
                vt.DDRRef3.Add(60000 + (Math.Abs(((index - 0x80) * (63500 / 127)))));
                index++;
            }
        }

        /// <summary>
        /// DDRRef4 uses the Vol4 layout: 40 codes down from 0xA8 for 60000–99000, then 101 codes
        /// from 0x00 for 100000–200000.
        /// </summary>
        private void buildRefVolTable4() {
            int index = 0x00A8;
            while (index >= 0x0081)
            {
                vt.DDRRef4ToSMBVal.Add(index);
                vt.DDRRef4.Add(60000 + Math.Abs((index - 0xA8) * (39000	/39)));
                
                index--;
            }
            index = 0x0000;
            while (index <= 0x0064)
            {
                vt.DDRRef4ToSMBVal.Add(index);
                vt.DDRRef4.Add(100000 + Math.Abs(index * (100000 / 100)));
                index++;
            }
        }

        /// <summary>
        /// DDRRef5 repeats the Vol1 layout: −1 at index 0, then 60000 to 152000 in steps of 500.
        /// There is no code list because DDR_VREF1 is written with setGTVol.
        /// </summary>
        private void buildRefVolTable5()
        {  
            long dgStart = 60000;
            long dgEnd = 152000;
            long dgTmp = 0;
            int index = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                dgTmp = dgStart + (500 * index);
                vt.DDRRef5.Add(dgTmp);

                // 92000 is 184 whole steps of 500, so the exact-match stop is reached, as in
                // buildVolTable1.
                index++;
            } while (dgTmp != dgEnd);
        }

        /// <summary>
        /// DDRRef6 uses the Vol4 layout.
        /// </summary>
        private void buildRefVolTable6() {
            int index = 0x00A8;
            while (index >= 0x0081)
            {
                vt.DDRRef6ToSMBVal.Add(index);
                vt.DDRRef6.Add(60000 + Math.Abs((index - 0xA8) * (39000 / 39)));
                index--;
            }
            index = 0x0000;
            while (index <= 0x0064)
            {
                vt.DDRRef6ToSMBVal.Add(index);
                vt.DDRRef6.Add(100000 + Math.Abs(index * ( 100000 / 100)));
                index++;
            }
        }

        /// <summary>
        /// DDRRef7: codes 0x28 down to 0x01 for 60000–99000, then 0x80 up to 0xE4 for
        /// 100000–200000, 141 entries in steps of 1000. The upper half counts from 0x80, so 0x80
        /// itself is 100000.
        /// </summary>
        private void buildRefVolTable7() {

            int index = 0x0028;
            while (index >= 0x0001)
            {
                vt.DDRRef7ToSMBVal.Add(index);
                vt.DDRRef7.Add(60000 + Math.Abs((index - 0x28) * (39000 / 39)));
                index--;
            }
            index = 0x0080;
            while (index <= 0x00E4)
            {
                vt.DDRRef7ToSMBVal.Add(index);
                vt.DDRRef7.Add(100000 + Math.Abs((index - 0x80) * (100000/100)));
                index++;
            }
        }

        /// <summary>
        /// DDRRef8 uses the Vol4 layout.
        /// </summary>
        private void buildRefVolTable8() {
            int index = 0x00A8;
            while (index >= 0x0081)
            {
                vt.DDRRef8ToSMBVal.Add(index);
                vt.DDRRef8.Add(60000 + Math.Abs((index - 0xA8) * (39000 / 39)));
                
                index--;
            }
            index = 0x0000;
            while (index <= 0x0064)
            {
                vt.DDRRef8ToSMBVal.Add(index);
                vt.DDRRef8.Add(100000 + Math.Abs(index * (100000 / 100)));
                index++;
            }
        }

        /// <summary>
        /// DDRRef9 uses the Vol3 layout.
        /// </summary>
        private void buildRefVolTable9() {
            int index = 0x00A3;
            while (index >= 0x0081)
            {
                vt.DDRRef9ToSMBVal.Add(index);
                vt.DDRRef9.Add(60000 + Math.Abs((index - 0xA3) * (34000 / 34)));
                index--;
            }
            index = 0x0000;
            while (index <= 0x0069)
            {
                vt.DDRRef9ToSMBVal.Add(index);
                vt.DDRRef9.Add(95000 +Math.Abs(index *(105000/105)));
                index++;
            }
        }

        /// <summary>
        /// DDRRef10: codes 0x8A down to 0x81 for 320000–329000 (10 entries), then 0x00 up to 0x50
        /// for 330000–410000 (81 entries).
        /// </summary>
        private void buildRefVolTable10() 
        {
            int index = 0x008A;
            while (index >= 0x0081)
            {
                vt.DDRRef10ToSMBVal.Add(index);
                vt.DDRRef10.Add(320000 + Math.Abs((index - 0x8A) * (9000 / 9)));
                index--;
            }
            index = 0x0000;
            while (index <= 0x0050)
            {
                vt.DDRRef10ToSMBVal.Add(index);
                vt.DDRRef10.Add(330000 + Math.Abs(index * (80000 / 80)));
                index++;
            }
        }

        /// <summary>
        /// Applies list position pos of item Vol to the hardware, and pos must be a valid index of
        /// that item's list. Nothing is written when the item's label is empty, except the GPIO
        /// call in the first three DDR_VREF cases. SMBus items write the code at pos and send 0x80
        /// as 0, the reverse of getVol's fold.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case ((int)SYSTEMINFOR.RING_RATIO):
                    // Passes the ratio value itself, not its position.
                    if (SystemInfor((int)SYSTEMINFOR.RING_RATIO) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;

                case ((int)SYSTEMINFOR.CPU_Core_V):
                    if (SystemInfor((int)SYSTEMINFOR.CPU_Core_V) != "")
                    {
                        // The same table value goes to setVol1 and then to setRingVol.
                        setVol1((int)vt.Vol1[pos]);        // 1 unit = 0.001mv                        
                        setRingVol((int)vt.Vol1[pos]);              // 1 unit = 0.001mv
                        // Marks the core voltage as set here. From then on, getVol reads it
                        // through getVCoreOffset instead of the BIOS.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;

                case ((int)SYSTEMINFOR.PCH_V):
                    // Divides by 100, the reverse of getVol's scaling: 105000 writes 1050 to
                    // register 32.
                    if (SystemInfor((int)SYSTEMINFOR.PCH_V) != "")
                        pv3203.setVolReg(32, (int)vt.Vol2[pos] / 100);    // 1 unit = 0.001mv                        
                    break;

                case ((int)SYSTEMINFOR.DRAM_V):
                    // Vol3's codes never include 0x80, so the 128-to-0 mapping changes nothing
                    // here. It matters for DDRRef2 and DDRRef7, which do contain 0x80.
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_V) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, (vt.Vol3ToSMBVal[pos] == 128) ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;

                case ((int)SYSTEMINFOR.VCCSA_V):
                    if (SystemInfor((int)SYSTEMINFOR.VCCSA_V) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, (vt.Vol4ToSMBVal[pos] == 128) ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;

                case ((int)SYSTEMINFOR.GT_V):
                    if (SystemInfor((int)SYSTEMINFOR.GT_V) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, (vt.Vol5ToSMBVal[pos] == 128) ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;

                case ((int)SYSTEMINFOR.VDDQ_TX_V):
                    if (SystemInfor((int)SYSTEMINFOR.VDDQ_TX_V) != "")
                    {
                        int curPos = 0;
                        // Reads the present position first so the change can be made in steps from
                        // there.
                        getVol((int)CommandCenter.MB.Mainboard.SYSTEMINFOR.VDDQ_TX_V, ref curPos, true);
                        if (curPos < 0)
                            curPos = pos;
                        // At or above the present position steps upward, otherwise downward. A pos
                        // equal to curPos writes once and stops.
                        if (pos >= curPos)
                        {
                            while (true)
                            {
                                // Moves the rail at most 5 table entries per write until it
                                // reaches the target. On Vol6 that is 5000 units, or 0.05 V, per
                                // step. Example: from index 10 to 22 it writes 15, 20 and then 22.
                                // If the current code was not found, curPos is -1 and pos is
                                // written directly.
                                curPos = (pos > (curPos + 5)) ? curPos + 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (vt.Vol6ToSMBVal[curPos] == 128) ? 0 : vt.Vol6ToSMBVal[curPos]);
                                if (pos == curPos)
                                    break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                // Downward moves step the same way: from index 30 to 18 this
                                // writes 25, 20 and then 18.
                                curPos = (pos < (curPos - 5)) ? curPos - 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (vt.Vol6ToSMBVal[curPos] == 128) ? 0 : vt.Vol6ToSMBVal[curPos]);
                                if (pos == curPos)
                                    break;
                            }
                        }
                    }
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF_A):
                    // Sets a Super I/O GPIO output before the SMBus write. This runs even when the
                    // item's label is empty and nothing else is written.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF_A) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, (vt.DDRRefToSMBVal[pos] == 128) ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF_B):
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF_B) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, (vt.DDRRef2ToSMBVal[pos] == 128) ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF_C):
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF_C) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, (vt.DDRRef2ToSMBVal[pos] == 128) ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF_D):
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF_D) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, (vt.DDRRef4ToSMBVal[pos] == 128) ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF1):
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF1) != "")
                    {
                        // Writes the GT voltage through setGTVol and then marks VOL/GPU as on, so
                        // later reads use getGTOffset.
                        setGTVol((int)vt.DDRRef5[pos]);    // 1 unit = 0.001mv                        
                        read_INI.IniWriteValue("VOL", "GPU", "on");
                    }
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF2):
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, (vt.DDRRef6ToSMBVal[pos] == 128) ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF3):
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF3) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, (vt.DDRRef7ToSMBVal[pos] == 128) ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF4):
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF4) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, (vt.DDRRef8ToSMBVal[pos] == 128) ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF5):
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF5) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, (vt.DDRRef9ToSMBVal[pos] == 128) ? 0 : vt.DDRRef9ToSMBVal[pos]);
                    break;

                case ((int)SYSTEMINFOR.DDR_VREF6):
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF6) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, (vt.DDRRef10ToSMBVal[pos] == 128) ? 0 : vt.DDRRef10ToSMBVal[pos]);
                    break;

                case ((int)SYSTEMINFOR.VOLT_OFFSET_1):
                // Channel numbers follow the same 0, 2, 1, 3, 4, 5 order that getVol uses.
                if (SystemInfor((int)SYSTEMINFOR.VOLT_OFFSET_1) != "") 
                    setVolOffset(0, (int)vt.VolOffset1[pos]);
                break;

                case ((int)SYSTEMINFOR.VOLT_OFFSET_2):
                    if (SystemInfor((int)SYSTEMINFOR.VOLT_OFFSET_2) != "") 
                    setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;

                case ((int)SYSTEMINFOR.VOLT_OFFSET_3):
                    if (SystemInfor((int)SYSTEMINFOR.VOLT_OFFSET_3) != "") 
                    setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;

                case ((int)SYSTEMINFOR.VOLT_OFFSET_4):
                    if (SystemInfor((int)SYSTEMINFOR.VOLT_OFFSET_4) != "") 
                    setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;

                case ((int)SYSTEMINFOR.VOLT_OFFSET_5):
                    if (SystemInfor((int)SYSTEMINFOR.VOLT_OFFSET_5) != "") 
                    setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;

                case ((int)SYSTEMINFOR.VOLT_OFFSET_6):
                    if (SystemInfor((int)SYSTEMINFOR.VOLT_OFFSET_6) != "") 
                    setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Returns a label or flag for item info. An empty string means the item is not offered:
        /// buildTable skips its list, and getVol and setVol skip its hardware access. Several
        /// answers depend on sMB containing "Z3" or on the CPU mailbox lock. Items with no case
        /// return an empty string.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string sData = "";
            byte bData;
            switch (info)
            {
                case (int)SYSTEMINFOR.CPU_VENDOR:
                    sData = "Intel";
                    break;

                case (int)SYSTEMINFOR.MB_VENDOR:
                    sData = sMB;
                    break;

                case (int)SYSTEMINFOR.CPU_VENDOR1:
                    sData = "Intel";
                    break;

                case (int)SYSTEMINFOR.MB_VENDOR1:
                    sData = sMB;
                    break;

                case (int)SYSTEMINFOR.SuperIO_VENDOR:
                    sData = "Nuvoton";
                    break;

                case (int)SYSTEMINFOR.SuperIO:
                    sData = GetSuperIO();
                    break;

                case (int)SYSTEMINFOR.RING_RATIO:
                    // Empty while CPU.LockMailBox() is true, which hides the ring ratio and stops
                    // its reads and writes.
                    sData = (CPU.LockMailBox()) ? "" : "Ring Ratio";
                    break;

                case (int)SYSTEMINFOR.CPU_RATIO:
                    sData = "CPU Ratio";
                    break;

                case (int)SYSTEMINFOR.FSB_FREQ:
                    // A flag rather than a label; any nonempty string enables the item.
                    sData = "1";
                    break;

                case (int)SYSTEMINFOR.FSB_VOLT:
                    sData = "1";
                    break;

                    //Only for Z370 sysfand series.
                case (int)SYSTEMINFOR.FSB_BCLK_FREQ:
                    sData = sMB.Contains("Z3") ? "Base Clock (MHz)" : "";
                    break;

                case (int)SYSTEMINFOR.VOLT_CPUIO_MODE_1:
                    sData = "1";
                    break;

                case (int)SYSTEMINFOR.VCCG_GT_V:
                    sData = "1";
                    break;

                case (int)SYSTEMINFOR.CPU_Core_V:
                    // Empty on boards whose sMB lacks "Z3", which also keeps Vol1 from being
                    // built.
                    sData = sMB.Contains("Z3") ? "CPU Core voltage" : "";
                    break;

                case (int)SYSTEMINFOR.PCH_V:                    
                    break;

                case (int)SYSTEMINFOR.DRAM_V:
                    break;

                case (int)SYSTEMINFOR.VCCSA_V:
                    break;

                case (int)SYSTEMINFOR.GT_V:
                    break;

                case (int)SYSTEMINFOR.VDDQ_TX_V:
                    // VDDQ_TX_V is offered under the DRAM voltage label.
                    sData = "DRAM voltage";
                    break;

                case (int)SYSTEMINFOR.DDR_VREF:
                    sData = "DDR VREF";
                    break;

                case (int)SYSTEMINFOR.DDR_VREF_A:
                    break;

                case (int)SYSTEMINFOR.DDR_VREF_B:
                    break;

                case (int)SYSTEMINFOR.DDR_VREF_C:
                    break;

                case (int)SYSTEMINFOR.DDR_VREF_D:
                    break;

                case (int)SYSTEMINFOR.DDR_VREF1:
                    sData = sMB.Contains("Z3") ? "GT voltage" : "";
                    break;

                case (int)SYSTEMINFOR.DDR_VREF2:
                    break;

                case (int)SYSTEMINFOR.DDR_VREF3:
                    // DDR_VREF3 carries the PCH voltage label, so this item reads and writes
                    // through the REFVOL7 pair and the DDRRef7 list.
                    sData = "PCH voltage";
                    break;

                case (int)SYSTEMINFOR.DDR_VREF4:
                    break;

                case (int)SYSTEMINFOR.DDR_VREF5:
                    break;

                case (int)SYSTEMINFOR.DDR_VREF6:
                    break;
                case (int)SYSTEMINFOR.VOLT_OFFSET_1:
                    break;

                case (int)SYSTEMINFOR.VOLT_OFFSET_2:
                    break;

                case (int)SYSTEMINFOR.VOLT_OFFSET_3:
                    break;

                case (int)SYSTEMINFOR.VOLT_OFFSET_4:
                    break;

                case (int)SYSTEMINFOR.VOLT_OFFSET_5:
                    break;

                case (int)SYSTEMINFOR.VOLT_OFFSET_6:
                    break;

                case (int)SYSTEMINFOR.VOLT_HW_1:
                    break;

                case (int)SYSTEMINFOR.VOLT_HW_2:
                    //+1.2 VDDQ
                    sData = "DRAM voltage";
                    break;

                case (int)SYSTEMINFOR.VOLT_HW_3:
                    break;

                case (int)SYSTEMINFOR.VOLT_HW_4:
                    break;

                case (int)SYSTEMINFOR.VOLT_HW_5:
                    //+1.05V   PCH
                    sData = "PCH voltage";
                    break;

                case (int)SYSTEMINFOR.VOLT_HW_6:
                    break;

                case (int)SYSTEMINFOR.VOLT_HW_7:
                    break;

                case (int)SYSTEMINFOR.FAN_THRESHOLD:
                    break;

                case (int)SYSTEMINFOR.CPU_FAN_USAGE:
                    sData = "CPU fan 1";
                    break;

                case (int)SYSTEMINFOR.GRPAHIC_FAN_USAGE:
                    break;

                case (int)SYSTEMINFOR.CPU_FAN_1:
                    sData = "SYS fan 1";
                    break;

                case (int)SYSTEMINFOR.CPU_FAN_2:
                    break;

                case (int)SYSTEMINFOR.SYS_FAN_1:
                    break;

                case (int)SYSTEMINFOR.PWM_MODE:
                    break;

                case (int)SYSTEMINFOR.DC_MODE:
                    break;

                case (int)SYSTEMINFOR.CPULIMIT:
                    break;

                case (int)SYSTEMINFOR.USB_BIOS_LIFE_CYCLE:
                    sData = "1";
                    break;

                case (int)SYSTEMINFOR.CUSTOM_LED:
                    //Z370 system fan.
                    sData = sMB.Contains("Z3") ? "1" : "";
                    break;

                case (int)SYSTEMINFOR.TEMP_MONITORING_SOURCE:
                    sData = "";
                    break;

                case (int)SYSTEMINFOR.TEMP_MONITORING_SOURCE_1:
                    sData = "CPU";
                    break;

                case (int)SYSTEMINFOR.VOL_CPU_SOCKET:
                    sData = "CPU socket";
                    break;

                case (int)SYSTEMINFOR.TEMP_MONITORING_SOURCE_2:
                    sData = "System";
                    break;

                case (int)SYSTEMINFOR.USB_PERSONAL_LED_COLOR:
                    break;

                case (int)SYSTEMINFOR.ALC_V_VENDOR:
                    sData = "Realtek";
                    break;

                case (int)SYSTEMINFOR.ALC_V_VENDOR1:
                    //Nothing to do.
                    break;

                case (int)SYSTEMINFOR.ALC_V_VENDOR2:
                    sData = "Realtek";
                    break;

                case (int)SYSTEMINFOR.USB_BIOS_NONSTOP_CHARGING:
                    sData = "1";
                    break;

                case (int)SYSTEMINFOR.BIOS_FLAG_2ND_REMOVEABLE:
                    bData = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // Tests bit 7: shifting a byte right by 7 leaves 1 only when that bit is set,
                    // so 0x80 gives "1" and 0x7F gives an empty string.
                    sData = ((bData >> 7) == 1) ? "1" : "";
                    break;

                case (int)SYSTEMINFOR.BIOS_FLAG_2ND_MODIFY:
                    bData = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masks bit 6 first, so shifting by 6 yields 1 exactly when that bit is set.
                    bData &= 0x40;
                    sData = ((bData >> 6) == 1) ? "1" : "";
                    break;
            }
            return sData;
        }

        /// <summary>
        /// Returns the display text for an item, taken from the WPF application resources for most
        /// voltage items and written inline for others; empty means no label. FindResource throws
        /// when a key is missing, so each key named here must exist in the resources.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string sData = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.RING_RATIO:
                    // Hidden under the same mailbox-lock condition that SystemInfor uses.
                    sData = CPU.LockMailBox() ? "" : (string)System.Windows.Application.Current.FindResource("m_Ringratio");
                    break;

                case (int)SYSTEMINFOR.CPU_Core_V:
                    //Only Z370 use this item.
                    sData = sMB.Contains("Z3") ? (string)System.Windows.Application.Current.FindResource("m_CPUCore_V") : "";
                    break;

                case (int)SYSTEMINFOR.PCH_V:
                    break;

                case (int)SYSTEMINFOR.DRAM_V:
                    break;

                case (int)SYSTEMINFOR.VCCSA_V:
                    break;

                case (int)SYSTEMINFOR.GT_V:
                    break;

                case (int)SYSTEMINFOR.VDDQ_TX_V:
                    sData = (string)System.Windows.Application.Current.FindResource("m_DRAM_V");
                    break;

                case (int)SYSTEMINFOR.DDR_VREF:
                    sData = "DDR VREF";
                    break;

                case (int)SYSTEMINFOR.DDR_VREF_A:
                    break;

                case (int)SYSTEMINFOR.DDR_VREF_B:
                    break;

                case (int)SYSTEMINFOR.DDR_VREF_C:
                    break;

                case (int)SYSTEMINFOR.DDR_VREF_D:
                    break;

                case (int)SYSTEMINFOR.DDR_VREF1:
                    //Only Z370 use this item.
                    sData = sMB.Contains("Z3") ? (string)System.Windows.Application.Current.FindResource("m_GT_V") : "";
                    break;

                case (int)SYSTEMINFOR.DDR_VREF2:
                    break;

                case (int)SYSTEMINFOR.DDR_VREF3:
                    sData = (string)System.Windows.Application.Current.FindResource("m_PCH_V");
                    break;

                case (int)SYSTEMINFOR.DDR_VREF4:
                    break;

                case (int)SYSTEMINFOR.DDR_VREF5:
                    break;

                case (int)SYSTEMINFOR.DDR_VREF6:
                    break;

                case (int)SYSTEMINFOR.VOLT_OFFSET_1:
                    break;

                case (int)SYSTEMINFOR.VOLT_OFFSET_2:
                    break;

                case (int)SYSTEMINFOR.VOLT_OFFSET_3:
                    break;

                case (int)SYSTEMINFOR.VOLT_OFFSET_4:
                    break;

                case (int)SYSTEMINFOR.VOLT_OFFSET_5:
                    break;

                case (int)SYSTEMINFOR.VOLT_OFFSET_6:
                    break;

                case (int)SYSTEMINFOR.VOLT_HW_1:
                    break;

                case (int)SYSTEMINFOR.VOLT_HW_2:
                    sData = (string)System.Windows.Application.Current.FindResource("m_DRAM_V");
                    break;

                case (int)SYSTEMINFOR.VOLT_HW_3:
                    break;

                case (int)SYSTEMINFOR.VOLT_HW_4:
                    break;

                case (int)SYSTEMINFOR.VOLT_HW_5:
                    sData = (string)System.Windows.Application.Current.FindResource("m_PCH_V");
                    break;

                case (int)SYSTEMINFOR.VOLT_HW_6:
                    break;

                case (int)SYSTEMINFOR.VOLT_HW_7:
                    break;

                case (int)SYSTEMINFOR.CPU_FAN_USAGE:
                    sData = "CPU fan 1";
                    break;

                case (int)SYSTEMINFOR.GRPAHIC_FAN_USAGE:
                    break;

                case (int)SYSTEMINFOR.CPU_FAN_1:
                    sData = "SYS fan 1";
                    break;

                case (int)SYSTEMINFOR.CPU_FAN_2:
                    break;

                case (int)SYSTEMINFOR.SYS_FAN_1:
                    break;

                case (int)SYSTEMINFOR.PWM_MODE:
                    break;

                case (int)SYSTEMINFOR.DC_MODE:
                    break;

                case (int)SYSTEMINFOR.TEMP_MONITORING_SOURCE_1:
                    sData = "CPU core";
                    break;

                case (int)SYSTEMINFOR.VOL_CPU_SOCKET:
                    sData = "CPU socket";
                    break;

                case (int)SYSTEMINFOR.TEMP_MONITORING_SOURCE_2:
                    sData = (string)System.Windows.Application.Current.FindResource("m_SYS");
                    break;

                case (int)SYSTEMINFOR.USB_PERSONAL_LED_COLOR:
                    break;
                    // Nothing to do.
                case (int)SYSTEMINFOR.CPU_RATIO:
                case (int)SYSTEMINFOR.FSB_BCLK_FREQ:
                case (int)SYSTEMINFOR.FAN_THRESHOLD:
                case (int)SYSTEMINFOR.VOLT_CPUIO_MODE_1:
                case (int)SYSTEMINFOR.VCCG_GT_V:
                case (int)SYSTEMINFOR.CPULIMIT:
                case (int)SYSTEMINFOR.USB_BIOS_LIFE_CYCLE:
                case (int)SYSTEMINFOR.CUSTOM_LED:
                case (int)SYSTEMINFOR.TEMP_MONITORING_SOURCE:
                    // These items return an empty string at once, the same result as leaving sData
                    // empty.
                    return "";
            }
            return sData;
        }
    }
}
