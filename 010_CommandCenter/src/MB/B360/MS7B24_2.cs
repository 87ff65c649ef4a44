/*
 * Implements the shared Mainboard interface for one mainboard model: voltage, ratio and fan items
 * addressed by number. The constructor fills lookup tables. Each voltage table is a list of values
 * in hundredths of a millivolt (60000 = 600 mV), and most have a matching list of register codes,
 * kept in step index by index. SystemInfor reports which items exist; buildTable, getVol and
 * setVol all skip an item whose answer is an empty string. getVol reads an SMBus register, BIOS
 * data, the INI file or a monitor channel, turns the result into a table index and caches the
 * value in the m_ fields. setVol takes an index and writes the matching code or value back, while
 * getVolDefault, IsWarningLevel and getWarningLevel only look up indices in the tables.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System;

using System.Linq;
using CommandCenter.Class;
using System.Management;
using System.Windows;

namespace CommandCenter.MB.B360
{
    class MS7B24_2 : Mainboard
    {


        /// <summary>
        /// Pairs each regulator item with an SMBus slave address and a port on that device; getVol
        /// passes the pair to ByteRead and setVol to ByteWrite, both as ints. Several members share
        /// a value, which C# allows; since only the integer is ever used, the member names are
        /// labels and never change which device is addressed.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,	//CLK Gen.
            VOL1_SLV = 0x80,    //V Core Config is at smbus slave address 0x80
            VOL1_PORT = 0x00,   //The config is at port 0 on the IC
            VOL2_SLV = 0x26,    //V SA Config is at smbus slave address 0x26
            VOL2_PORT = 0x02,   //The config is at port 2 on the IC
            VOL3_SLV = 0x26,    //V IO Config is at smbus slave address 0x26
            VOL3_PORT = 0x03,   //The config is at port 3 on the IC
            VOL4_SLV = 0x2A,    //V Mem Config is at smbus slave address 0x2a
            VOL4_PORT = 0x02,   //The config is at port 2 on the IC
            VOL5_SLV = 0x26,    //V VCCST Config is at smbus slave address 0x26
            VOL5_PORT = 0x03,   //The config is at port 3 on the IC
            VOL6_SLV = 0x26,    //Ring Config is at smbus slave address 0x26
            VOL6_PORT = 0x01,   //The config is at port 1 on the IC
            REFVOL1_SLV = 0x28, //DDR VREF1 Config is at smbus slave address 0x28
            REFVOL1_PORT = 0x03,//The config is at port 3 on the IC
            REFVOL2_SLV = 0x28, //DDR VREF2 Config is at smbus slave address 0x28
            REFVOL2_PORT = 0x01,//The config is at port 1 on the IC
            REFVOL3_SLV = 0x28, //DDR VREF3 Config is at smbus slave address 0x28
            REFVOL3_PORT = 0x02,//The config is at port 2 on the IC
            REFVOL4_SLV = 0x2A, //DDR VREF4 Config is at smbus slave address 0x2a
            REFVOL4_PORT = 0x01,//The config is at port 1 on the IC
            REFVOL5_SLV = 0x80, //DDR VREF5 Config is at smbus slave address 0x80
            REFVOL5_PORT = 0x01,//The config is at port 1 on the IC
            REFVOL6_SLV = 0x2A, //DDR VREF6 Config is at smbus slave address 0x2a
            REFVOL6_PORT = 0x03,//The config is at port 3 on the IC
            REFVOL7_SLV = 0x26, //DDR VREF7 Config is at smbus slave address 0x26
            REFVOL7_PORT = 0x02,//The config is at port 2 on the IC
            REFVOL8_SLV = 0x20, //DDR VREF8 Config is at smbus slave address 0x20
            REFVOL8_PORT = 0x03,//The config is at port 3 on the IC
            REFVOL9_SLV = 0x2A, //DDR VREF9 Config is at smbus slave address 0x2a
            REFVOL9_PORT = 0x03,//The config is at port 3 on the IC
            REFVOL10_SLV = 0x26, //DDR VREF10 Config is at smbus slave address 0x26
            REFVOL10_PORT = 0x01, //The config is at port 1 on the IC
            HW_MONITOR2 = 0x5C, //Hardware Monitor Nuvoton2
            HW_MONITOR3 = 0x5A, //Hardware Monitor Nuvoton3
        };

        /// <summary>
        /// Warning limits in the voltage tables' units (136000 = 1360 mV); the base clock limits
        /// are in the FSB table's own units. IsWarningLevel compares table entries with the Upper
        /// members using &gt;=, and the base clock must lie between FSB_Lower and FSB_Upper
        /// inclusive. getWarningLevel repeats the Upper numbers as literals rather than reading
        /// this enum, so a changed limit has to be changed in both places.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            // FSB - Base clk	
            FSB_Upper = 103,
            FSB_Lower = 97,
            // Vol 1 - CPU core voltage
            Vol1_Upper = 136000,
            Vol1_Lower = 00000,
            // Vol 2 - System Agent voltage
            Vol2_Upper = 121000,
            Vol2_Lower = 00000,
            // Vol 3 - I/O voltage
            Vol3_Upper = 116000,
            Vol3_Lower = 00000,
            // Vol 4 - Memory Controller Voltage
            Vol4_Upper = 131000,
            Vol4_Lower = 00000,
            // Vol 5 - Processor Graphics voltage
            Vol5_Upper = 131000,
            Vol5_Lower = 00000,
            // Vol 6 - Ring voltage
            Vol6_Upper = 146000,
            Vol6_Lower = 00000,
            // DDR VREF - DDRA/DDRB voltage
            RefVol_Upper = 281000,
            RefVol_Lower = 00000,
            // DDRA CH0_A0 Voltage
            RefVol2_Upper = 81000,
            RefVol2_Lower = 00000,
            // DDRA CH0_A1 Voltage
            RefVol3_Upper = 81000,
            RefVol3_Lower = 00000,
            // DDRA CH0_A2 Voltage
            RefVol4_Upper = 131000,
            RefVol4_Lower = 00000,
            // CMD
            RefVol5_Upper = 136000,
            RefVol5_Lower = 00000,
            // CTL
            RefVol6_Upper = 131000,
            RefVol6_Lower = 00000,
            // CKE
            RefVol7_Upper = 121000,
            RefVol7_Lower = 00000,
            // CS
            RefVol8_Upper = 131000,
			RefVol8_Lower = 00000,
            // ODT
            RefVol9_Upper = 116000,
            RefVol9_Lower = 00000,
            // DRAM_SW
            RefVol10_Upper = 350000,
            RefVol10_Lower = 00000,
            // VCCIO
            VolOffset1_Upper = 5000,
            VolOffset1_Lower = 00000,
            // VCCSA
            VolOffset2_Upper = 5000,
            VolOffset2_Lower = 00000,
            // VCCGT
            VolOffset3_Upper = 10000,
            VolOffset3_Lower = 00000,
            // VCORE
            VolOffset4_Upper = 20000,
            VolOffset4_Lower = 00000,
            // VCACHE
            VolOffset5_Upper = 20000,
            VolOffset5_Lower = 00000,
            // RING
            VolOffset6_Upper = 20000,
            VolOffset6_Lower = 00000,
        };


        /// <summary>
        /// Creates the INI reader and then builds every lookup table this instance needs.
        /// </summary>
        public MS7B24_2()
        {
            // getVol and setVol read and write the VOL section of this file (keys Ring, CPU and
            // GPU), so the reader must exist before either of them is called.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\" + "MSICTL.cfg");			

            // The upper bound of Parallel.For is exclusive, so buildTable runs for indices 0 to 31
            // and the cases from 32 up in buildTable are not reached from here. Each index fills
            // its own lists, except that index 18 (buildRefVolTable2) reads vt.Vol6, which index
            // 11 fills.
            Parallel.For(0, 32, i =>
            {
                // Casting the index to SYSTEMINFOR makes the log show the enum member's name, or
                // the bare number when no member has that value.
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });
        }

		/// <summary>
		/// Returns item Vol in volts, dividing the table-unit result by 100000 (105000 becomes
		/// 1.05), and reports the table index through pos1. With bHWAction false, or when
		/// SystemInfor gives an empty string for the item, nothing is read: pos1 stays 0 and the
		/// cached m_ field is returned. With bHWAction true, the source is read and pos1 gets the
		/// matching index, or -1 when the value is not in the table. For register items the cache
		/// changes only for a valid index, and items not listed return 0.
		/// </summary>
		public override float getVol(int Vol, ref int pos1 , bool bHWAction = false)
        {
            float f = 00000;
            pos1 = 0;
            byte b = 0;
            List<string> filterStr = new List<string>();
            string str = "";
            // GetBIOS and GetBIOSC report success through this flag, and their returned string is
            // parsed only when it is true.
            bool IsGetBiosSuccess = false;
            switch (Vol)
            {
                // Ring ratio: a value stored under VOL/Ring takes priority. When there is none,
                // the BIOS data service is asked, and a failed lookup or a parse exception becomes
                // -1.
                case 3:
                    if (bHWAction && SystemInfor(3) != "")
                    {
                        str = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(str))
                        {
                            str = Class_MSIBIOSDataService.GetBIOS(ref filterStr, "Ring Ratio", ref IsGetBiosSuccess);
                            if (IsGetBiosSuccess)
                            {
                                try
                                {
                                    f = Class_LogMessage.StringToInt(str);
                                }
                                catch (Exception)
                                {
                                    f = -1;
                                }

                            }
                            else
                                f = -1;

                        }
                        else
                        {
                            // Convert.ToInt16 throws FormatException or OverflowException for INI
                            // text that is not a 16-bit integer, and nothing here catches it, so
                            // the exception leaves getVol.
                            f = Convert.ToInt16(str);
                        }


                        // IndexOf gives the ratio's position in vt.RingRatio, or -1 when there is
                        // no match.
                        pos1 = vt.RingRatio.IndexOf(f);
                    }
                    // For this item f becomes the index itself, so with pos1 = 4 getVol returns 4
                    // / 100000 = 0.00004.
                    f = pos1;
                    break;
                case 6:
                    if (bHWAction && SystemInfor(6) != "")
                    {
                        // CPU core voltage: once setVol has stored "on" under VOL/CPU, the BIOS is
                        // skipped and getVCoreOffset supplies the value. Before that, GetBIOS is
                        // tried with the plain item name, then GetBIOSC with the trailing-space
                        // name and "Overclocking".
                        if (read_INI.IniReadValue("VOL", "CPU").Equals("on") == false)
                        {
                            str = Class_MSIBIOSDataService.GetBIOS(ref filterStr, "CPU Core Voltage", ref IsGetBiosSuccess);
                            if (IsGetBiosSuccess == false)
                                str = Class_MSIBIOSDataService.GetBIOSC(ref filterStr, "CPU Core Voltage ", "Overclocking", ref IsGetBiosSuccess, "", "", 1);

                            if (IsGetBiosSuccess)
                            {
                                try
                                {
                                    int Vol11 = (int)Class_LogMessage.StringToInt(str);

                                    // A positive BIOS value is multiplied by 100 into table units,
                                    // so 1200 becomes 120000. Zero, a negative value or a parse
                                    // exception falls back to getVCoreOffset.
                                    m_Vol1 = Vol11 > 0 ? (Vol11 * 100) : getVCoreOffset(); //Check In bios
                                }
                                catch (Exception)
                                {
                                    m_Vol1 = getVCoreOffset();
                                }
                            }
                            else
                                m_Vol1 = getVCoreOffset();
                        }
                        else
                            m_Vol1 = getVCoreOffset();

                        // Snaps the value onto the table: OrderBy ranks every entry by
                        // GetVoltageDiscount against m_Vol1, First takes the top one, and IndexOf
                        // finds its position. First throws on an empty list; the table is built
                        // under the same SystemInfor(6) test that guards this branch.
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount((int)m_Vol1, p)).First());

                        // m_Vol1 is replaced by the snapped table entry, which can differ from the
                        // raw BIOS or offset value.
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    f = m_Vol1;
                    break;
                case 7:
                    if (bHWAction && SystemInfor(7) != "")
                    {
                        // Convert.ToByte throws if ByteRead's result does not fit in a byte.
                        b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));

                        // Vol2ToSMBVal holds no 0: its lower run stops at code 1 and its upper run
                        // starts at 0x80. A read of 0 is therefore treated as 0x80, which is index
                        // 45 (1050 mV).
                        if (b == 0)
                            b = 128;


                        pos1 = vt.Vol2ToSMBVal.IndexOf(b);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    f = m_Vol2;
                    break;
                case 8:
                    if (bHWAction && SystemInfor(8) != "")
                    {
                        b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));

                        // Here the fold runs the other way. The Vol3 codes are 0xA3 down to 0x81,
                        // then 0 up to 0x69, with no 0x80, so a read of 0x80 is treated as 0:
                        // index 35, 950 mV.
                        if (b == 128)
                            b = 0;


                        pos1 = vt.Vol3ToSMBVal.IndexOf(b);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    f = m_Vol3;
                    break;
                case 9:
                    if (bHWAction && SystemInfor(9) != "")
                    {
                        b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));

                        // Vol4 codes run 0xA8 down to 0x81 and then 0 up to 0x64, so 0x80 folds to
                        // 0, which is index 40 (1000 mV) in a built table.
                        if (b == 128)
                            b = 0;


                        pos1 = vt.Vol4ToSMBVal.IndexOf(b);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    f = m_Vol4;

                    break;
                case 10:
                    if (bHWAction && SystemInfor(10) != "")
                    {
                        b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));

                        // Vol5 codes run 0xBC down to 0x81 and then 0 up to 0x1E, so 0x80 folds to
                        // 0, which is index 60 (1200 mV) in a built table.
                        if (b == 128)
                            b = 0;


                        pos1 = vt.Vol5ToSMBVal.IndexOf(b);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    f = m_Vol5;
                    break;
                case 11:
                    if (bHWAction && SystemInfor(11) != "")
                    {
                        b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));

                        // A read of 0 is taken as 0x80, index 60 (1200 mV). setVol writes 0 when
                        // the chosen code is 0x80, so the value read back matches the value
                        // written.
                        if (b == 0)
                            b = 128;

                        pos1 = vt.Vol6ToSMBVal.IndexOf(b);

                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    f = m_Vol6;
                    break;
                case 17:
                    if (bHWAction && SystemInfor(17) != "")
                    {
                        b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));

                        // DDRRef codes run 0xFE down to 0x81 and then 0 up to 0x7F, so 0x80 folds
                        // to 0: index 126, 2500 mV.
                        if (b == 128)
                            b = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(b);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    f = m_RefVol1;
                    break;
                case 18:
                    if (bHWAction && SystemInfor(18) != "")
                    {
                        b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));

                        // The DDRRef2 upper run starts at code 0x80, so a read of 0 is mapped onto
                        // it. setVol for this item writes 0 for 0x80, which mirrors the mapping.
                        if (b == 0)
                            b = 128;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(b);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    f = m_RefVol2;
                    break;
                case 19:
                    if (bHWAction && SystemInfor(19) != "")
                    {
                        b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));

                        if (b == 0)
                            b = 128;

                        // Index 19 reads its own register but uses the DDRRef2 tables shared with
                        // index 18, as do getVolDefault, IsWarningLevel, getWarningLevel and
                        // setVol.
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(b);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    f = m_RefVol3;
                    break;
                case 20:
                    if (bHWAction && SystemInfor(20) != "")
                    {
                        b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));

                        if (b == 128)
                            b = 0;

                        // DDRRef4 has the same code layout as Vol4, so 0x80 folds to 0: index 40,
                        // 1000 mV.
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(b);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    f = m_RefVol4;
                    break;
                case 21:
                    if (bHWAction && SystemInfor(21) != "")
                    {
                        // Same flow as the CPU core case, but with the VOL/GPU flag, the CPU GT
                        // Voltage BIOS item and getGTOffset. The result is snapped onto DDRRef5,
                        // which holds -1 and then 600 mV to 1520 mV.
                        if (read_INI.IniReadValue("VOL", "GPU").Equals("on") == false)
                        {
                            str = Class_MSIBIOSDataService.GetBIOS(ref filterStr, "CPU GT Voltage", ref IsGetBiosSuccess);
                            if(IsGetBiosSuccess == false)
                                str = Class_MSIBIOSDataService.GetBIOSC(ref filterStr, "CPU GT Voltage ", "Overclocking", ref IsGetBiosSuccess, "false", "", 1);

                            if (IsGetBiosSuccess)
                            {
                                try
                                {
                                    int RefVol5 = (int)Class_LogMessage.StringToInt(str);
                                    
                                    m_RefVol5 = RefVol5 > 0 ? (RefVol5 * 100) : getGTOffset(); //Check In bios
                                }
                                catch (Exception)
                                {
                                    m_RefVol5 = getGTOffset();
                                }

                            }
                            else
                                m_RefVol5 = getGTOffset();

                        }
                        else
                            m_RefVol5 = getGTOffset();

                        // GetVoltageDiscount ranks the DDRRef5 entries the same way the CPU core
                        // case ranks Vol1, and the top entry's position becomes pos1.
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)m_RefVol5, p)).First());

                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    f = m_RefVol5;
                    break;
                case 22:
                    if (bHWAction && SystemInfor(22) != "")
                    {
                        b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));

                        if (b == 128)
                            b = 0;

                        // DDRRef6 shares the Vol4 layout: 0x80 folds to 0, index 40, 1000 mV.
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(b);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    f = m_RefVol6;
                    break;
                case 23:
                    if (bHWAction && SystemInfor(23) != "")
                    {
                        b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));

                        if (b == 0)
                            b = 128;

                        // DDRRef7 shares the Vol2 layout, which has no code 0, so a read of 0
                        // becomes 0x80: index 45, 1050 mV.
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(b);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    f = m_RefVol7;
                    break;
                case 24:
                    if (bHWAction && SystemInfor(24) != "")
                    {
                        b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));

                        if (b == 128)
                            b = 0;

                        // DDRRef8 shares the Vol4 layout: 0x80 folds to 0, index 40, 1000 mV.
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(b);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    f = m_RefVol8;
                    break;
                case 25:
                    if (bHWAction && SystemInfor(25) != "")
                    {
                        b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));

                        if (b == 128)
                            b = 0;

                        // DDRRef9 shares the Vol3 layout: 0x80 folds to 0, index 35, 950 mV.
                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(b);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                            m_RefVol9 = vt.DDRRef9[pos1];
                    }
                    f = m_RefVol9;
                    break;
                case 26:
                    if (bHWAction && SystemInfor(26) != "")
                    {
                        b = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));

                        if (b == 128)
                            b = 0;

                        // DDRRef10 codes run 0x8A down to 0x81 and then 0 up to 0x50, so 0x80
                        // folds to 0: index 10, 3300 mV.
                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(b);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                            m_RefVol10 = vt.DDRRef10[pos1];
                    }
                    f = m_RefVol10;
                    break;
                case 27:
                    if (bHWAction && SystemInfor(27) != "")
                    {
                        // getVolOffset's selector does not follow item order: 27 uses 0, 28 uses
                        // 2, 29 uses 1, and 30 to 32 use 3 to 5. setVol uses the same pairs, so
                        // both must change together. The value is not snapped, so pos1 is -1
                        // unless it is an exact multiple of 100 from 0 to 99000.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    f = m_VolOffset1;

                    break;
                case 28:
                    if (bHWAction && SystemInfor(28) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    f = m_VolOffset2;
                    break;
                case 29:
                    if (bHWAction && SystemInfor(29) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    f = m_VolOffset3;
                    break;
                case 30:
                    if (bHWAction && SystemInfor(30) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    f = m_VolOffset4;
                    break;
                case 31:
                    if (bHWAction && SystemInfor(31) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    f = m_VolOffset5;
                    break;
                case 32:
                    if (bHWAction && SystemInfor(32) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    f = m_VolOffset6;
                    break;
                case 42:
                    if (bHWAction && SystemInfor(42) != "")
                    {
                        // This monitor reading is taken once, with no retry. Like the other
                        // monitor items, it is multiplied by 100 here and divided by 100000 on
                        // return, a net division by 1000.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);

                    }
                    
                    f = m_HWVol1 * 100;
                    break;
                case 43:
                    if (bHWAction && SystemInfor(43) != "")
                    {
                        int Counter = 0;

                        // Up to seven reads: the loop repeats while the reading is zero or
                        // negative, and breaks after the seventh read, keeping whatever that read
                        // gave. Each reading is doubled before it is stored and tested.
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141)* 2;
                            if (Counter > 5)
                                break;
                            Counter++;
                        } while (m_HWVol2 <= 0);
                        
                    }
                    f = m_HWVol2 * 100;
                    break;
                case 44:
                    if (bHWAction && SystemInfor(44) != "")
                    {
                        int Counter = 0;
                        do
                        {
                            // Same seven-read retry as the case above, without the doubling.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (Counter > 5)
                                break;
                            Counter++;
                        } while (m_HWVol3 <= 0);


                    }
                    f = m_HWVol3 * 100;
                    break;
                case 45:
                    if (bHWAction && SystemInfor(45) != "")
                    {
                        int Counter = 0;

                        do
                        {
                            // The retry ends early as soon as a reading above zero arrives; a
                            // reading still at or below zero after seven tries is cached and
                            // returned as is.
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                            if (Counter > 5)
                                break;
                            Counter++;
                        } while (m_HWVol4 <= 0);

                    }
                    f = (m_HWVol4) * 100;
                    break;
                case 46:
                    if (bHWAction && SystemInfor(46) != "")
                    {
                        int Counter = 0;

                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                            if (Counter > 5)
                                break;
                            Counter++;
                        } while (m_HWVol5 <= 0);
                    }
                    f = (m_HWVol5) * 100;
                    break;
                case 47:
                    if (bHWAction && SystemInfor(47) != "")
                    {
                        int Counter = 0;

                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (Counter > 5)
                                break;
                            Counter++;
                        } while (m_HWVol6 <= 0);


                    }
                    f = (m_HWVol6) * 100;
                    break;
                case 48:
                    if (bHWAction && SystemInfor(48) != "")
                    {
                        int Counter = 0;

                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (Counter > 5)
                                break;
                            Counter++;
                        } while (m_HWVol7 <= 0);

                    }
                    f = (m_HWVol7) * 100;
                    break;
            }

            return (f / 100000);
        }

        /// <summary>
        /// Returns, as a double, the table index of item Vol's default, or -1 when there is no
        /// default here or the value is not in its table. Register items find their default by
        /// looking up a code (0 or 0x80) in the code list, which gives the same index as the
        /// matching voltage. An item whose table was never built gives -1 from IndexOf.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double pos2 = -1;
            switch (Vol)
            {
                case 3:
                    // The default ring ratio is index 0, the first entry of vt.RingRatio.
                    pos2 = 0;
                    break;
                case 4:
                    int nMax = 0;
                    int nMin = 0;
                    // The default is the maximum non-turbo ratio reported by the CPU service, or
                    // -1 when vt.Multiplier does not contain it.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref nMax, ref nMin);
                    pos2 = vt.Multiplier.IndexOf(nMax);
                    break;
                case 0:
                    // SystemInfor(1) always returns "1" in this class, so this branch runs, and
                    // the value read from memory is looked up in vt.GPURatio.
                    if (!(SystemInfor(1) == ""))
                    {

                        int i = 0;
                        i = Class_PELRAVELCommService.readMemory(0xFED15998);

                        pos2 = Convert.ToDouble(vt.GPURatio.IndexOf(i));

                        break;
                    }
                    break;
                case 6:
                    {
                        long Vol_1200mV = 120000;
                        // buildVolTable1 puts -1 first, so for a table built there this test is
                        // true and the default is the -1 entry at index 0. The 1200 mV entry
                        // itself would be index 121.
                        if (vt.Vol1[0] < 0) Vol_1200mV = -1;

                        pos2 = vt.Vol1.IndexOf(Vol_1200mV);
                        break;
                    }
                case 7:
                    // Code 0x80 is index 45 of Vol2, 1050 mV.
                    pos2 = vt.Vol2ToSMBVal.IndexOf(0x80);
                    break;
                case 8:
                    // Code 0 is index 35 of Vol3, 950 mV.
                    pos2 = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case 9:
                    // In a built Vol4 table, code 0 is index 40 (1000 mV); an empty table gives
                    // -1.
                    pos2 = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case 10:
                    // In a built Vol5 table, code 0 is index 60 (1200 mV); an empty table gives
                    // -1.
                    pos2 = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case 11:
                    // Looked up by voltage rather than code: 120000 is index 60 of Vol6 and 130000
                    // is index 70 (600 mV start, 10 mV steps).
                    pos2 = vt.Vol6.IndexOf( MOTHERBOARD_VARIABLE.bNewCPU ? 130000 : 120000);
                    break;
                case 17:
                    // Code 0 is index 126 of DDRRef, 2500 mV.
                    pos2 = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 18:
                case 19:
                    // Code 0x80 opens DDRRef2's upper run at index m_nLowerMax. With Vol6 read at
                    // 1200 mV, that is index 96, 600 mV.
                    pos2 = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case 20:
                    pos2 = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case 21:
                    {
                        long Vol_1000mV = 100000;
                        // buildRefVolTable5 also puts -1 first, so the default is index 0; the
                        // 1000 mV entry itself would be index 81.
                        if (vt.DDRRef5[0] < 0) Vol_1000mV = -1;

                        pos2 = vt.DDRRef5.IndexOf(Vol_1000mV);
                        break;
                    }
                case 22:
                    pos2 = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case 23:
                    pos2 = vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;
                case 24:
                    pos2 = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                case 25:
                    pos2 = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                case 26:
                    // Code 0 is index 10 of DDRRef10, 3300 mV.
                    pos2 = vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;
                //==========Offset
                case 27:
                case 28:
                case 29:
                case 30:
                case 31:
                case 32:
                    // Every offset table starts with 0, so when VolOffset2 has been built this is
                    // index 0 for all six items; an empty VolOffset2 gives -1.
                    pos2 = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return pos2;
        }

        /// <summary>
        /// Returns true when the entry at pos in item Vtype's table reaches that item's upper
        /// limit, or, for the base clock, falls outside its range. For example, Vol1 index 153
        /// holds 136000 and warns, while index 152 holds 135500 and does not. pos must be a valid
        /// index for that table or the indexer throws. Any type not listed, including 25 and 26,
        /// returns false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool result = false;

            switch (Vtype)
            {
                case 5:         //FSB - Base clk
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        result = true;
                    break;
                case 6:         //Vol1 - CPU core voltage
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        result = true;
                    break;
                case 7:         //Vol2 - System Agent voltage
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        result = true;
                    break;
                case 8:         //Vol3 - I/O voltage
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        result = true;
                    break;
                case 9:         //Vol4 - Memory Controller Voltage
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        result = true;
                    break;
                case 10:        //Vol5 - Processor Graphics voltage
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        result = true;
                    break;
                case 11:        //Vol6 - Ring voltage
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        result = true;
                    break;
                case 17:        //DDR VREF - DDRA/DDRB voltage
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        result = true;
                    break;
                case 18:        //DDRA CH0_A0 voltage
                case 19:        //DDRA CH0_A1voltage
                    // Indices 18 and 19 are both checked against DDRRef2; with Vol6 at 1200 mV,
                    // index 138 holds 81000 and is the first to warn.
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        result = true;
                    break;
                case 20:        //DDRA CH0_A2voltage
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        result = true;
                    break;
                case 21:        //CMD
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        result = true;
                    break;
                case 22:        //CTL
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        result = true;
                    break;
                case 23:        //CKE
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        result = true;
                    break;
                case 24:        //CS
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        result = true;
                    break;
                //==========Offset============
                case 27:        //VCCIO
                case 28:        //VCCSA
                    // VCCIO and VCCSA share the VolOffset2 table and limit; index 50 holds 5000
                    // and is the first entry to warn.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        result = true;
                    break;
                case 29:        //VCCGT
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        result = true;
                    break;
                case 30:        //VCORE
                case 31:        //VCACHE
                case 32:        //RING
                    // VCORE, VCACHE and RING share VolOffset4; index 200 holds 20000 and is the
                    // first entry to warn.
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        result = true;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Sets the index bounds for item Vtype. minIndex is 0, and maxIndex is the position of the
        /// entry that GetVoltageDiscount ranks first against the item's upper limit. When that
        /// position is not found, the voltage cases fall back to 0 and the offset cases to the
        /// table's last index. Types not listed leave both ref values as the caller passed them.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string s = "";
            int index = 0;

            switch (Vtype)
            {
                case 5:
                    // The base clock bounds are the positions of FSB_Lower and FSB_Upper, falling
                    // back to the first and last index when a value is missing; each bound calls
                    // IndexOf twice.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case 6:
                    s = vt.Vol1.OrderBy(p => GetVoltageDiscount(136000, p)).First().ToString();
                    index = (int)Convert.ToDouble(s);
                    if (vt.Vol1.IndexOf(index) > -1)
                        maxIndex = vt.Vol1.IndexOf(index);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 7:
                    // 121000 lies in Vol2's upper run at code 0x90, which is index 61.
                    s = vt.Vol2.OrderBy(p => GetVoltageDiscount(121000, p)).First().ToString();
                    index = (int)Convert.ToDouble(s);
                    if (vt.Vol2.IndexOf(index) > -1)
                        maxIndex = vt.Vol2.IndexOf(index);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 8:
                    // 116000 lies in Vol3's upper run at code 0x15, which is index 56.
                    s = vt.Vol3.OrderBy(p => GetVoltageDiscount(116000, p)).First().ToString();
                    index = (int)Convert.ToDouble(s);
                    if (vt.Vol3.IndexOf(index) > -1)
                        maxIndex = vt.Vol3.IndexOf(index);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 9:
                    s = vt.Vol4.OrderBy(p => GetVoltageDiscount(131000, p)).First().ToString();
                    index = (int)Convert.ToDouble(s);
                    if (vt.Vol4.IndexOf(index) > -1)
                        maxIndex = vt.Vol4.IndexOf(index);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 10:
                    s = vt.Vol5.OrderBy(p => GetVoltageDiscount(131000, p)).First().ToString();
                    index = (int)Convert.ToDouble(s);
                    if (vt.Vol5.IndexOf(index) > -1)
                        maxIndex = vt.Vol5.IndexOf(index);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 11:
                    // 146000 lies in Vol6's upper run at code 0x9A, which is index 86.
                    s = vt.Vol6.OrderBy(p => GetVoltageDiscount(146000, p)).First().ToString();
                    index = (int)Convert.ToDouble(s);
                    if (vt.Vol6.IndexOf(index) > -1)
                        maxIndex = vt.Vol6.IndexOf(index);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 17:
                    // 281000 lies in DDRRef's upper run at code 0x1F, which is index 157.
                    s = vt.DDRRef.OrderBy(p => GetVoltageDiscount(281000, p)).First().ToString();
                    index = (int)Convert.ToDouble(s);
                    if (vt.DDRRef.IndexOf(index) > -1)
                        maxIndex = vt.DDRRef.IndexOf(index);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 18:
                case 19:
                    // With Vol6 at 1200 mV, 81000 is DDRRef2 code 170 at index 138; the index
                    // moves whenever buildRefVolTable2 runs against a different Vol6 setting.
                    s = vt.DDRRef2.OrderBy(p => GetVoltageDiscount(81000, p)).First().ToString();
                    index = (int)Convert.ToDouble(s);
                    if (vt.DDRRef2.IndexOf(index) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(index);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 20:
                    s = vt.DDRRef4.OrderBy(p => GetVoltageDiscount(131000, p)).First().ToString();
                    index = (int)Convert.ToDouble(s);
                    if (vt.DDRRef4.IndexOf(index) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(index);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 21:
                    // DDRRef5 has the same layout as Vol1, so 136000 is again index 153.
                    s = vt.DDRRef5.OrderBy(p => GetVoltageDiscount(136000, p)).First().ToString();
                    index = (int)Convert.ToDouble(s);
                    if (vt.DDRRef5.IndexOf(index) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(index);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 22:
                    s = vt.DDRRef6.OrderBy(p => GetVoltageDiscount(131000, p)).First().ToString();
                    index = (int)Convert.ToDouble(s);
                    if (vt.DDRRef6.IndexOf(index) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(index);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 23:
                    s = vt.DDRRef7.OrderBy(p => GetVoltageDiscount(121000, p)).First().ToString();
                    index = (int)Convert.ToDouble(s);
                    if (vt.DDRRef7.IndexOf(index) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(index);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 24:
                    s = vt.DDRRef8.OrderBy(p => GetVoltageDiscount(131000, p)).First().ToString();
                    index = (int)Convert.ToDouble(s);
                    if (vt.DDRRef8.IndexOf(index) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(index);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                //==========Offset============
                case 27:        //VCCIO
                case 28:        //VCCSA
                    s = vt.VolOffset1.OrderBy(p => GetVoltageDiscount(5000, p)).First().ToString();
                    // Unlike the voltage cases, the offset cases fall back to the last index. 5000
                    // is index 50, 10000 is index 100 and 20000 is index 200.
                    index = (int)Convert.ToDouble(s);
                    if (vt.VolOffset1.IndexOf(index) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(index);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case 29:        //VCCGT
                    s = vt.VolOffset3.OrderBy(p => GetVoltageDiscount(10000, p)).First().ToString();
                    index = (int)Convert.ToDouble(s);
                    if (vt.VolOffset3.IndexOf(index) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(index);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case 30:        //VCORE
                case 31:        //VCACHE
                case 32:        //RING
                    s = vt.VolOffset4.OrderBy(p => GetVoltageDiscount(20000, p)).First().ToString();
                    index = (int)Convert.ToDouble(s);
                    if (vt.VolOffset4.IndexOf(index) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(index);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Appends -1 and then the 5 mV grid, 186 entries in all. There is no code list: setVol
        /// hands the value itself to setVol1 and setRingVol.
        /// </summary>
        private void buildVolTable1()		//V Core		- 5mV per step, 600mV ~ 1520mV
        {
            long lValue = 60000;			//60000 = 600mV
            long lMaxVol = 152000;
            long tmp = 0;
            int i = 0;


            vt.Vol1.Add(-1);
            do
            {
                tmp = lValue + (500 * i);	//0.005v per step
                vt.Vol1.Add(tmp);
                i++;
            } while (tmp != lMaxVol);
        }

        /// <summary>
        /// Builds Vol2 and its code list side by side. Codes 0x2D down to 1 give 600 mV to 1040 mV,
        /// then codes 0x80 to 0xDF give 1050 mV to 2000 mV. That makes 141 entries, ascending by
        /// voltage.
        /// </summary>
        private void buildVolTable2()		//V SA		- 10mV per step, 600mV ~ 2000mV
        {
            int i = 0x2D;
            for (; i > 0x00; i = i - 1)	//Lower Bound
            {
                vt.Vol2ToSMBVal.Add(i);
                // (i - 45) * 44000 / -44 is (45 - i) * 1000 in integer math, so code 0x2D gives
                // 60000 and code 1 gives 104000.
                vt.Vol2.Add(60000 + Math.Abs((i - 45) * 44000 / (0 - 44)));
            }

            i = 0x80;	// 128
            for (; i <= 0xDF; i = i + 1)	//Upper Bound
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(105000 + Math.Abs((i - 128) * 95000 / (223 - 128)));
            }

        }

        /// <summary>
        /// Codes 0xA3 down to 0x81 give 600 mV to 940 mV, then codes 0 to 0x69 give 950 mV to 2000
        /// mV: 141 entries.
        /// </summary>
        private void buildVolTable3()		//V IO		- 10mV per step, 600mV ~ 2000mV
        {
            int i = 0xA3;
            for (; i > 0x80; i = i - 1)	//Lower Bound
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(60000 + Math.Abs((i - 163) * 34000 / (0 - 34)));
            }

            i = 0x00;
            for (; i <= 0x69; i = i + 1)	//Upper Bound
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000 + Math.Abs((i - 0) * 105000 / (105 - 0)));
            }
        }

        /// <summary>
        /// Codes 0xA8 down to 0x81 give 600 mV to 990 mV, then codes 0 to 0x64 give 1000 mV to 2000
        /// mV: 141 entries.
        /// </summary>
        private void buildVolTable4()		//V Mem		- 10mV per step, 600mV ~ 2000mV
        {
            int iCount = 0xA8; //168
            for (; iCount > 0x80; iCount = iCount - 1)	//Lower Bound
            {
                vt.Vol4ToSMBVal.Add(iCount);
				// (iCount - 168) * 39000 / -39 is (168 - iCount) * 1000, so code 0xA8 gives 60000
				// and code 0x81 gives 99000.
				vt.Vol4.Add(60000 + Math.Abs((iCount - 168) * 39000 / -39));
            }

            iCount = 0x00;
            for (; iCount <= 0x64; iCount = iCount + 1)	//Upper Bound
            {
                vt.Vol4ToSMBVal.Add(iCount);
                vt.Vol4.Add(100000 + Math.Abs((iCount - 0) * 100000 / (100 - 0)));
            }
        }

        /// <summary>
        /// Codes 0xBC down to 0x81 give 600 mV to 1190 mV, then codes 0 to 0x1E give 1200 mV to
        /// 1500 mV: 91 entries.
        /// </summary>
        private void buildVolTable5()		//V VCCST		- 10mV per step, 600mV ~ 1500mV
        {
            int j = 0xBC;
            for (; j > 0x80; j = j - 1)	//Lower Bound
            {
                vt.Vol5ToSMBVal.Add(j);
                vt.Vol5.Add(60000 + Math.Abs((j - 188) * 59000 / (0 - 59)));
            }

            j = 0x00;
            for (; j <= 0x1E; j = j + 1)	//Upper Bound
            {
                vt.Vol5ToSMBVal.Add(j);
                vt.Vol5.Add(120000 + Math.Abs((j - 0) * 30000 / (30 - 0)));
            }
        }

        /// <summary>
        /// Codes 0x3C down to 1 give 600 mV to 1190 mV, then codes 0x80 to 0xE4 give 1200 mV to
        /// 2200 mV: 161 entries.
        /// </summary>
        private void buildVolTable6()		//ring		- 10mV per step, 600mV ~ 2200mV
        {
            int j = 0x3C;
            for (; j > 0x00; j = j - 1)	//Lower Bound
            {
                vt.Vol6ToSMBVal.Add(j);
                vt.Vol6.Add(60000 + Math.Abs((j - 60) * 59000 / (0 - 59)));
            }

            j = 0x80;
            for (; j <= 0xE4; j = j + 1)	//Upper Bound
            {
                vt.Vol6ToSMBVal.Add(j);
                vt.Vol6.Add(120000 + Math.Abs((j - 128) * 100000 / (228 - 128)));
            }
        }

        /// <summary>
        /// Codes 0 to 990 are paired with values 0 to 99000 (code times 100), 991 entries. The
        /// other five offset builders produce the same contents, each in its own lists.
        /// </summary>
        private void buildVolOffsetTable1()	
        {
            for (int i = 0; i <= 990; i = i + 1)	//VCCIO
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100);
            }
        }

        /// <summary>
        /// Same contents as the VCCIO table, stored in VolOffset2 for item 28.
        /// </summary>
        private void buildVolOffsetTable2()	
        {
            for (int i = 0; i <= 990; i = i + 1)	//VCCSA
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100);
            }
        }

        private void buildVolOffsetTable3()	
        {
            for (int i = 0; i <= 990; i = i + 1)	//VCCGT
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100);
            }
        }

        private void buildVolOffsetTable4()	
        {
            for (int i = 0; i <= 990; i = i + 1)	//VCORE
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100);
            }
        }

        private void buildVolOffsetTable5()	
        {
            for (int i = 0; i <= 990; i = i + 1)	//VCACHE
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100);
            }
        }

        /// <summary>
        /// Same contents again, stored in VolOffset6 for item 32.
        /// </summary>
        private void buildVolOffsetTable6()	
        {
            for (int i = 0; i <= 990; i = i + 1)	//RING
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
            }
        }

        /// <summary>
        /// Fills the tables for item Vol. Ratio tables (0, 3, 4) are filled by the CPU helper only
        /// while empty, and the base clock table on every call. Voltage tables are filled only when
        /// SystemInfor reports the item. Voltage builders append without clearing, except
        /// buildRefVolTable2, so a second call for the same index adds a second copy.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case 0:		//GPU
                    if (vt.GPURatio.Count == 0) CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case 3:		//Ring Ratio
                    if (vt.RingRatio.Count == 0) CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case 4:		//CPU Ratio
                    if (vt.Multiplier.Count == 0) CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case 5:		//base Clk
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case 6:		//V Core:
                    // SystemInfor(6) is non-empty only when the model string contains "Z3", so
                    // Vol1 stays empty on other models.
                    if (!(SystemInfor(6) == "")) buildVolTable1();
                    break;
                case 7:		//SA:
                    if (!(SystemInfor(7) == "")) buildVolTable2();
                    break;
                case 8:		//IO:
                    if (!(SystemInfor(8) == "")) buildVolTable3();
                    break;
                case 9:		//Mem:
                    if (!(SystemInfor(9) == "")) buildVolTable4();
                    break;
                case 10:	//VCCST
                    if (!(SystemInfor(10) == "")) buildVolTable5();
                    break;
                case 11:	//Ring
                    if (!(SystemInfor(11) == "")) buildVolTable6();
                    break;
                case 17:	//DDR Ref
                    if (!(SystemInfor(17) == "")) buildRefVolTable();
                    break;
                case 18:	//DDRA CH0_A0:
                    if (!(SystemInfor(18) == "")) buildRefVolTable2();
                    break;
                case 19:	//DDRA CH0_A1:
                    if (!(SystemInfor(19) == "")) buildRefVolTable3();
                    break;
                case 20:	//DDRA CH0_A2:
                    if (!(SystemInfor(20) == "")) buildRefVolTable4();
                    break;
                case 21:	//CMD:
                    if (!(SystemInfor(21) == "")) buildRefVolTable5();
                    break;
                case 22:	//CTL:
                    if (!(SystemInfor(22) == "")) buildRefVolTable6();
                    break;
                case 23:	//CKE:
                    if (!(SystemInfor(23) == "")) buildRefVolTable7();
                    break;
                case 24:	//CS:
                    if (!(SystemInfor(24) == "")) buildRefVolTable8();
                    break;
                case 25:	//ODT:
                    if (!(SystemInfor(25) == "")) buildRefVolTable9();
                    break;
                case 26:	//DRAM_SW:
                    if (!(SystemInfor(26) == "")) buildRefVolTable10();
                    break;
                //==========Voltage Offset===========
                case 27:	//VCCIO:
                    if (!(SystemInfor(27) == "")) buildVolOffsetTable1();
                    break;
                case 28:	//VCCSA:
                    if (!(SystemInfor(28) == "")) buildVolOffsetTable2();
                    break;
                case 29:	//VCCGT:
                    if (!(SystemInfor(29) == "")) buildVolOffsetTable3();
                    break;
                case 30:	//VCORE:
                    if (!(SystemInfor(30) == "")) buildVolOffsetTable4();
                    break;
                case 31:	//VCACHE:
                    if (!(SystemInfor(31) == "")) buildVolOffsetTable5();
                    break;
                case 32:	//RING:
                    if (!(SystemInfor(32) == "")) buildVolOffsetTable6();
                    break;
                //========fan threshold============
                case 33:
                    // Fifty display strings, from "100 rpm" up to "5000 rpm".
                    for (int i = 1; i <= 50; i++)
                    {
                        string s = (i * 100) + " rpm";
                        csFanThreshold.Add(s);
                    }

                    break;
                case 59:		//CPU fan speed
                case 60:		//SYS fan speed
                    // Four speed choices as strings, from 100 down to 25.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;

                #region try to build odd tables

                // These indices have nothing to build.
                case 1:
                    break;
                case 2:
                    break;
                case 12:
                    break;
                case 13:
                    break;
                case 14:
                    break;
                case 15:
                    break;
                case 16:
                    break;
                #endregion
            }
        }

        /// <summary>
        /// Codes 0xFE down to 0x81 give 1240 mV to 2490 mV, then codes 0 to 0x7F give 2500 mV to
        /// 3770 mV: 254 entries.
        /// </summary>
        private void buildRefVolTable()	//DDR VREF	- 10mV per step, 1240mV ~ 3770mV
        {
            int i = 0xFE;	// 254
            for (; i > 0x80; i = i - 1)	//Lower Bound
            {

                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000L + Math.Abs((i - 254) * 125000L / (0 - 125)));

            }

            i = 0x00;
            for (; i <= 0x7F; i = i + 1)	//Upper Bound
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000L + Math.Abs((i - 0) * 127000L / (127 - 0)));
            }
        }

        /// <summary>
        /// Builds DDRRef2 from the live Vol6 setting: getVol(11) reads that register, and half its
        /// voltage is the split between a lower run starting at 120 mV and an upper run ending at
        /// 1235 mV. With Vol6 at 1200 mV, lvCpuM2 is 60000: codes 96 down to 1 give 120 mV to 595
        /// mV, then codes 128 to 254 give 600 mV to 1235 mV, 224 entries. vt.Vol6 must already be
        /// filled, since nvPos indexes it.
        /// </summary>
        private void buildRefVolTable2()	//DDRA CH0_A0
        {
            int nvPos = 0;
            getVol(11, ref nvPos, true);
            // When the Vol6 code is missing from its table, nvPos is -1 and the split falls back
            // to 60000.
            long lvCpuM2 = nvPos >= 0 ? (vt.Vol6[nvPos] / 2) : 60000;
            long lLower_MinVol = 1;
            long lLower_MaxVol = lvCpuM2 - 500;	//Lower_Max = CPU_High/2
            long lUpper_MinStepVal = 128;	// 128
            long lUpper_MinVol = lvCpuM2;   	//Upper_Min = CPU_High/2

            // Clearing first means a rebuild replaces the table instead of adding to it.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            //Set Lower Bound - Voltage
            int m_nLowerMax = (int)((lLower_MaxVol - 12000) / 500) + 1;
            int i = m_nLowerMax;

            for (; i >= lLower_MinVol; i--)
            {
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                // This spreads lLower_MaxVol - 12000 over the run. In the example, (i - 96) *
                // 47500 / (1 - 96) is (96 - i) * 500, so code 96 gives 12000 and code 1 gives
                // 59500, just under the split.
                vt.DDRRef2.Add(12000 + Math.Abs((i - m_nLowerMax) * (lLower_MaxVol - 12000) / (lLower_MinVol - m_nLowerMax)));
            }
            
            // Sets the top of the upper run: (123500 - 60000) / 500 + 128 = 255 in the example. i
            // therefore runs from 128 to 255 and the last code is clamped to 254, giving two
            // entries with code 254. A read of 254 resolves to the first of them.
            int m_UpperMax = (int)((123500 - lUpper_MinVol) / 500) + (int)lUpper_MinStepVal;

            for (i = (int)lUpper_MinStepVal; i <= m_UpperMax; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                // With the split at 60000, (i - 128) * 63500 / 127 is (i - 128) * 500, so code 128
                // gives 60000 and i = 255 gives 123500.
                vt.DDRRef2.Add(lUpper_MinVol + Math.Abs((i - lUpper_MinStepVal) * (123500 - lUpper_MinVol) / (m_UpperMax - lUpper_MinStepVal)));
            }

        }

        /// <summary>
        /// Gives the same values as DDRRef2 built with Vol6 at 1200 mV: codes 0x60 down to 1, then
        /// 0x80 to 0xFF, 224 entries. Unlike DDRRef2, the last code stays 0xFF rather than being
        /// clamped.
        /// </summary>
        private void buildRefVolTable3()	//DDRA CH0_A1	- 5mV per step, 120mV ~ 1235mV
        {
            int i = 0x60;
            for (; i > 0x00; i = i - 1)	//Lower Bound
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs((i - 96) * 47500 / (0 - 95)));
            }

            i = 0x80;
            for (; i <= 0xFF; i = i + 1)	//Upper Bound
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs((i - 128) * 63500 / (255 - 128)));
            }
        }

        /// <summary>
        /// Same codes and voltages as Vol4: 0xA8 down to 0x81 for 600 mV to 990 mV, then 0 to 0x64
        /// for 1000 mV to 2000 mV.
        /// </summary>
        private void buildRefVolTable4()	//DDRA CH0_A2	- 10mV per step, 600mV ~ 2000mV
        {
            int iTmp = 0xA8;
            for (; iTmp > 0x80; iTmp = iTmp - 1)	//Lower Bound
            {
                vt.DDRRef4ToSMBVal.Add(iTmp);
                vt.DDRRef4.Add(60000 + Math.Abs((iTmp - 168) * 39000 / (0 - 39)));
            }

            iTmp = 0x00;
            for (; iTmp <= 0x64; iTmp = iTmp + 1)	//Upper Bound
            {
                vt.DDRRef4ToSMBVal.Add(iTmp);
                vt.DDRRef4.Add(100000 + Math.Abs((iTmp - 0) * 100000 / (100 - 0)));
            }
        }

        /// <summary>
        /// Same layout as Vol1: -1 first, then 185 values on the 500-unit grid, and no code list,
        /// since setVol passes the value to setGTVol.
        /// </summary>
        private void buildRefVolTable5()	//CMD		- 5mV per step, 600mV ~ 1520mV
        {
            long lMinVol = 60000;
            long lMaxVol = 152000;
            long tmp = 0;
            int i = 0;

            vt.DDRRef5.Add(-1);
            do
            {
                tmp = lMinVol + (500 * i); //0.005v per step
                vt.DDRRef5.Add(tmp);
                i++;
            } while (tmp != lMaxVol);
        }

        /// <summary>
        /// Same codes and voltages as Vol4, stored in the DDRRef6 lists.
        /// </summary>
        private void buildRefVolTable6()	//CTL		- 10mV per step, 600mV ~ 2000mV
        {
            int iTmp = 0xA8;
            for (; iTmp > 0x80; iTmp = iTmp - 1)	//Lower Bound
            {
                vt.DDRRef6ToSMBVal.Add(iTmp);
                vt.DDRRef6.Add(60000 + Math.Abs((iTmp - 168) * 39000 / (0 - 39)));
            }

            iTmp = 0x00;
            for (; iTmp <= 0x64; iTmp = iTmp + 1)	//Upper Bound
            {
                vt.DDRRef6ToSMBVal.Add(iTmp);
                vt.DDRRef6.Add(100000 + Math.Abs((iTmp - 0) * 100000 / (100 - 0)));
            }
        }

        /// <summary>
        /// Same codes and voltages as Vol2: 0x2D down to 1, then 0x80 to 0xDF, 141 entries.
        /// </summary>
        private void buildRefVolTable7()	//CKE		- 10mV per step, 600mV ~ 2000mV
        {
            int i = 0x2D;	// 45
            for (; i > 0x00; i = i - 1)	//Lower Bound
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(60000 + Math.Abs((i - 45) * 44000 / (0 - 44)));
            }

            i = 0x80;
            for (; i <= 0xDF; i = i + 1)	//Upper Bound
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(105000 + Math.Abs((i - 128) * 95000 / (223 - 128)));
            }
        }

        /// <summary>
        /// Same codes and voltages as Vol4, stored in the DDRRef8 lists.
        /// </summary>
        private void buildRefVolTable8()	//CS		- 10mV per step, 600mV ~ 2000mV
        {
            int iTmp = 0xA8;
            for (; iTmp > 0x80; iTmp = iTmp - 1)	//Lower Bound
            {
                vt.DDRRef8ToSMBVal.Add(iTmp);
                vt.DDRRef8.Add(60000 + Math.Abs((iTmp - 168) * 39000 / (0 - 39)));
            }

            iTmp = 0x00;
            for (; iTmp <= 0x64; iTmp = iTmp + 1)	//Upper Bound
            {
                vt.DDRRef8ToSMBVal.Add(iTmp);
                vt.DDRRef8.Add(100000 + Math.Abs((iTmp - 0) * 100000 / (100 - 0)));
            }
        }

        /// <summary>
        /// Same codes and voltages as Vol3: 0xA3 down to 0x81, then 0 to 0x69, 141 entries.
        /// </summary>
        private void buildRefVolTable9()	//ODT		- 10mV per step, 600mV ~ 2000mV
        {
            int iTmp = 0xA3;
            for (; iTmp > 0x80; iTmp = iTmp - 1)	//Lower Bound
            {
                vt.DDRRef9ToSMBVal.Add(iTmp);
                vt.DDRRef9.Add(60000 + Math.Abs((iTmp - 163) * 34000 / (0 - 34)));
            }

            iTmp = 0x00;
            for (; iTmp <= 0x69; iTmp = iTmp + 1)	//Upper Bound
            {
                vt.DDRRef9ToSMBVal.Add(iTmp);
                vt.DDRRef9.Add(95000 + Math.Abs((iTmp - 0) * 105000 / (105 - 0)));
            }
        }

        /// <summary>
        /// Codes 0x8A down to 0x81 give 3200 mV to 3290 mV, then codes 0 to 0x50 give 3300 mV to
        /// 4100 mV: 91 entries.
        /// </summary>
        private void buildRefVolTable10()	// DRAM_SW		- 10mV per step, 3200mV ~ 4100mV
        {
            int j = 0x8A;
            for (; j > 0x80; j = j - 1)	//Lower Bound
            {
                vt.DDRRef10ToSMBVal.Add(j);
                vt.DDRRef10.Add(320000 + Math.Abs((j - 138) * 9000 / (0 - 9)));
            }

            j = 0x00;
            for (; j <= 0x50; j = j + 1)	//Upper Bound
            {
                vt.DDRRef10ToSMBVal.Add(j);
                vt.DDRRef10.Add(330000 + Math.Abs((j - 0) * 80000 / (80 - 0)));
            }
        }

        /// <summary>
        /// Applies the entry at table index pos for item Vol, skipping any item SystemInfor leaves
        /// empty. Register items write the code at pos, folding 0x80 to 0, or 0 to 0x80 for Vol2,
        /// to match getVol's reading. CPU core, GT and offset items pass the table value to a
        /// helper instead. pos must be a valid index or the list indexer throws.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 3:
                    if (!(SystemInfor(3) == "")) setRingMutilper(vt.RingRatio[pos]);
                    break;
                case 6:
                    if (!(SystemInfor(6) == ""))
                    {
                        // The same Vol1 value goes to setVol1 and then setRingVol, and VOL/CPU is
                        // then set to "on", so later getVol calls for this item skip the BIOS and
                        // use getVCoreOffset. Index 0 passes the -1 entry.
                        setVol1((int)vt.Vol1[pos]);
                        setRingVol((int)vt.Vol1[pos]);
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case 7:
                    if (!(SystemInfor(7) == "")) Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 0 ? 128 : vt.Vol2ToSMBVal[pos]);
                    break;
                case 8:
                    if (!(SystemInfor(8) == "")) Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 128 ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;
                case 9:
                    if (!(SystemInfor(9) == "")) Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 128 ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;
                case 10:
                    if (!(SystemInfor(10) == "")) Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 128 ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;
                case 11:
                    if (!(SystemInfor(11) == ""))
                    {
                        int temp = 0;
                        // The ramp starts from the position read back from the register. If that
                        // code is not in the table, temp is -1 and pos is written directly.
                        getVol(11, ref temp, bHWAction: true);
                        if (temp < 0) temp = pos;

                        // The register moves up to five table positions per write toward pos.
                        // Going from index 60 to 72 writes positions 65, 70 and 72, and going down
                        // mirrors this. Each write sends that position's code, with 0x80 folded to
                        // 0.
                        if(pos >= temp)
                        {
                            while (true)
                            {
                                temp = (pos > (temp + 5)) ? temp + 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[temp] == 128 ? 0 : vt.Vol6ToSMBVal[temp]);

                                if (pos == temp)
                                    break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                temp = (pos < (temp - 5)) ? temp - 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[temp] == 128 ? 0 : vt.Vol6ToSMBVal[temp]);

                                if (pos == temp)
                                    break;
                            }
                        }
                    }
                    break;
                case 17:
                    // The GPIO output is set before the register write, and is set even when the
                    // item is not offered; cases 18 and 19 do the same.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1 ,-1 ,-1);
                    if (!(SystemInfor(17) == ""))
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case 18:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (!(SystemInfor(18) == ""))
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 19:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (!(SystemInfor(19) == ""))
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 20:
                    if (!(SystemInfor(20) == ""))
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 128 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                case 21:
                    if(!(SystemInfor(21) == "" ))
                    {
                        // setGTVol receives the DDRRef5 value in table units, and VOL/GPU is then
                        // set to "on", so getVol for item 21 reads getGTOffset from then on
                        // instead of the BIOS.
                        setGTVol((int)vt.DDRRef5[pos]);
                        read_INI.IniWriteValue("VOL", "GPU", "on");
                    }
                    break;
                case 22:
                    if (!(SystemInfor(22) == ""))
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case 23:
                    if (!(SystemInfor(23) == ""))
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 128 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case 24:
                    if (!(SystemInfor(24) == ""))
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case 25:
                    if (!(SystemInfor(25) == ""))
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, vt.DDRRef9ToSMBVal[pos] == 128 ? 0 : vt.DDRRef9ToSMBVal[pos]);
                    break;
                case 26:
                    if (!(SystemInfor(26) == ""))
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, vt.DDRRef10ToSMBVal[pos] == 128 ? 0 : vt.DDRRef10ToSMBVal[pos]);
                    break;
                case 27:
                    if(!(SystemInfor(27) == "" ))
                    {
                        // The selectors match getVol's: 0 for 27, 2 for 28, 1 for 29, then 3, 4
                        // and 5. The value passed is the offset in table units, pos times 100.
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    }
                    break;
                case 28:
                    if(!(SystemInfor(28) == ""))
                    {
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    }
                    break;
                case 29:
                    if(!(SystemInfor(29) == "" ))
                    {
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    }
                    break;
                case 30:
                    if (!(SystemInfor(30) == ""))
                    {
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    }
                    break;
                case 31:
                    if (!(SystemInfor(31) == ""))
                    {
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    }
                    break;
                case 32:
                    if (!(SystemInfor(32) == ""))
                    {
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    }
                    break;
            }
        }
        /// <summary>
        /// Answers board questions by number. Items 100 to 105 return fixed vendor and model
        /// strings or the result of GetSuperIO, and items 110 and 111 decode flag bits. The rest
        /// return a label when the item is offered and an empty string when it is not. buildTable,
        /// getVol and setVol only test for emptiness, so for them the label's wording does not
        /// matter. Items 5, 6, 21 and 77 depend on the model string containing "Z3", and item 3 on
        /// CPU.LockMailBox returning false.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string sExcept = "";
            byte temp;
            switch (info)
            {
                case 100: // CPU Vendor
                    sExcept = "Intel";
                    break;
                case 101: // Motherboard model
                    sExcept = sMB;
                    break;
                case 102: // CPU Vendor
                    sExcept = "Intel";
                    break;
                case 103: // Motherboard model
                    sExcept = sMB;
                    break;
                case 104:
                    sExcept = "Nuvoton";
                    break;
                case 105:
                    sExcept = GetSuperIO();
                    break;
                case 3:					//Ringratio
                    // The ring ratio is offered only while CPU.LockMailBox returns false.
                    sExcept = CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;
                case 4:					//Multiplier
                    sExcept = "CPU Ratio";
                    break;
                case 1:					//IOSEL - GPU
                    sExcept = "1";
                    break;
                case 2:					//GPU Freq
                    sExcept = "1";
                    break;
                case 5:					//Base CLK
					sExcept = (sMB.Contains("Z3")) ? "Base Clock (MHz)" : "";
                    break;
                case 36:				//Light Load
                    sExcept = "1";
                    break;
                case 39:				//TurboBoost
                    sExcept = "1";
                    break;
                case 6:					//CPU Core V
                    sExcept = (sMB.Contains("Z3")) ? "CPU Core voltage" : "";
                    break;
                case 7:					//SA V
                    sExcept = "SA voltage";
                    break;
                case 8:					//IO V
                    sExcept = "IO voltage";
                    break;
                case 9:					//DRAM V
                    break;
                case 10:				//DRAM V
                    break;
                case 11:				// Ring V
                    sExcept = "DRAM voltage";
                    break;
                case 16:
                    sExcept = "DDR VREF";
                    break;
                case 17:				//DDR Ref
                    break;
                case 18:				//DDR2 Ref
                    break;
                case 19:				//DDR3 Ref
                    break;
                case 20:				//DDR4 Ref
                    break;
                case 21:				//DDR5 Ref
                    sExcept = (sMB.Contains("Z3")) ? "GT voltage" : "";
                    break;
                case 22:				//DDR6 Ref
                    break;
                case 23:				//DDR7 Ref
                    break;
                case 24:				//DDR8 Ref
                    break;
                case 25:				//DDR9 Ref
                    break;
                case 26:				//DDR10 Ref
                    break;
                case 27:				//Vol Offset VCCIO
                    break;
                case 28:				//Vol Offset VCCSA
                    break;
                case 29:				//Vol Offset VCCGT
                    break;
                case 30:				//Vol Offset VCORE
                    break;
                case 31:				//Vol Offset VCACHE
                    break;
                case 32:				//Vol Offset RING
                    break;
                case 42:				//HW Monitor 1 - CPU IO V
                    break;
                case 43:				//HW Monitor 2 - DRAM V
                    sExcept = "DRAM voltage";
                    break;
                case 44:				//HW Monitor 3 - CPU SA V
                    sExcept = "CPU IO voltage";
                    break;
                case 45:				//HW Monitor 5 - DDR V
                    sExcept = "CPU SA voltage";
                    break;
                case 46:				//HW Monitor 4 - DDR V
                    break;
                case 47:
                    break;
                case 48:
                    break;
                case 33:				//QFAN Sensor Item
                    break;
                case 59:				//QFAN CPU Fan1
                    sExcept = "CPU fan 1";
                    break;
                case 60:				//QFAN CPU Fan2
                    break;
                case 61:				//QFAN CPU Fan3
                    sExcept = "SYS fan 1";
                    break;
                case 62:				//QFAN CPU Fan4
                    sExcept = "SYS fan 2";
                    break;
                case 63:				//QFAN CPU Fan5
                    break;
                case 64:				//QFAN CPU Fan6
                    break;
                case 65:				//QFAN CPU Fan7
                    break;
                case 70:				//DRAM Timing Weak Setting Item
                    break;
                case 76:				//QFAN AUTO(1) FIX(0) - Full Speed
                    sExcept = "1";
                    break;
                case 77:				// AUTO + FIX = 3
                    sExcept = (sMB.Contains("Z3")) ? "1" : "";
                    break;
                case 79:				// Not use Full Speed
                    sExcept = "";
                    break;
                case 81:				// fan speed - CPU
                    sExcept = "CPU";
                    break;
                case 93:				// fan speed - CPU socket
                    sExcept = "CPU socket";
                    break;
                case 82:				// fan speed - System
                    sExcept = "System";
                    break;
                case 83:				// fan speed - Auxiliary
                    sExcept = "";
                    break;
                case 96:				//Realtek Audio
                    sExcept = "Realtek";
                    break;
                case 97:				//Realtek Audio
                    break;
                case 99:				//Realtek Audio
                    sExcept = "Realtek";
                    break;
                case 109:				//All Core
                    sExcept = "1";
                    break;
                case 111:				//New_Bios Flag exist
                    {
                        temp = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                        // temp is a byte, so shifting right by 7 leaves only bit 7: any value of
                        // 0x80 or above gives "1".
                        sExcept = (((temp >> 7) == 1) ? "1" : "");
                        break;
                    }
                case 110:				//New_Bios Flag
                    {
                        temp = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                        // Masking with 0x40 and then shifting by 6 tests bit 6 alone: 0xC0 and
                        // 0x40 give "1", and 0x80 gives an empty string.
                        temp = (byte)(temp & 0x40);
                        sExcept = (((temp >> 6) == 1) ? "1" : "");
                        break;
                    }
            }
            return sExcept;
        }
        /// <summary>
        /// Returns the display name for item info. Most voltage items take it from the
        /// application's resource dictionary; fans and a few others use fixed text. Unlisted and
        /// empty cases return an empty string. Items 3, 6 and 21 use the same LockMailBox and "Z3"
        /// tests as SystemInfor, so an item SystemInfor hides also gets an empty name here.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string s = "";

            switch (info)
            {
                case 3:					//Ring Ratio
                    // Application.Current is null outside a running WPF application, and this line
                    // would then throw. FindResource throws ResourceReferenceKeyNotFoundException
                    // for a missing key, and the cast throws if the resource is not a string.
                    s = CPU.LockMailBox() ? "" : (string)Application.Current.FindResource("m_Ringratio");
                    break;
                case 6:					//CPU Core V
                    s = (sMB.Contains("Z3")) ? (string)Application.Current.FindResource("m_CPUCore_V") : "";
                    break;
                case 7:					//SA V
                    s = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case 8:					//IO V
                    s = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case 9:					//DRAM V
                    break;
                case 10:				//Ring V
                    break;
                case 11:				//GPU V
                    s = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case 16:
                    s = "DDR VREF";
                    break;
                case 17:				//DDR Ref
                    break;
                case 18:				//DDR2 Ref
                    break;
                case 19:				//DDR3 Ref
                    break;
                case 20:				//DDR4 Ref
                    break;
                case 21:				//DDR5 Ref
                    s = (sMB.Contains ("Z3")) ? (string)Application.Current.FindResource("m_GT_V") : "";
                    break;
                case 22:				//DDR6 Ref
                    break;
                case 23:				//DDR7 Ref
                    break;
                case 24:				//DDR8 Ref
                    break;
                case 25:				//DDR9 Ref
                    break;
                case 26:				//DDR10 Ref
                    break;
                case 27:				//Vol Offset VCCIO
                    break;
                case 28:				//Vol Offset VCCSA
                    break;
                case 29:				//Vol Offset VCCGT
                    break;
                case 30:				//Vol Offset VCORE
                    break;
                case 31:				//Vol Offset VCACHE
                    break;
                case 32:				//Vol Offset RING
                    break;
                case 42:				//HW Monitor 1 - CPU IO V
                    break;
                case 43:				//HW Monitor 2 - DRAM V
                    s = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case 44:				//HW Monitor 3 - CPU SA V
                    s = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case 45:				//HW Monitor 5 - DDR V
                    s = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case 46:				//HW Monitor 4 - DDR V
                    break;
                case 47:
                    break;
                case 48:
                    break;
                case 59:				//QFAN CPU Fan1
                    s = "CPU fan 1";
                    break;
                case 60:				//QFAN CPU Fan2
                    break;
                case 61:				//QFAN CPU Fan3
                    s = "SYS fan 1";
                    break;
                case 62:				//QFAN CPU Fan4
                    s = "SYS fan 2";
                    break;
                case 63:				//QFAN CPU Fan5
                    break;
                case 64:				//QFAN CPU Fan6
                    break;
                case 65:				//QFAN CPU Fan7
                    break;
                case 81:				// fan speed - CPU
                    s = "CPU core";
                    break;
                case 93:				// fan speed - CPU
                    s = "CPU socket";
                    break;
                case 82:				// fan speed - System
                    s = (string)Application.Current.FindResource("m_SYS");
                    break;
                case 83:				// fan speed - Auxiliary
                    s = "";
                    break;
                // The remaining cases leave s empty, the same result as a number with no case.
                case 4:
                    break;
                case 5:
                    break;
                case 12:			//Memory Timing
                    break;
                case 13:
                    break;
                case 14:			//Optimize Vcore
                    break;
                case 15:
                    break;
                case 33:
                    break;
                case 34:			//CPU Upper Threshold
                    break;
                case 35:
                    break;
                case 36:
                    break;
                case 37:			//DIMM1 CLK
                    break;
                case 38:
                    break;
                case 39:			//CPU Ratio
                    break;
                case 40:			//Platform Voltage offset
                    break;
                case 41:			//DRAM Voltage offset
                    break;
                case 49:
                    break;
                case 50:
                    break;
                case 51:
                    break;
                case 52:
                    break;
                case 53:
                    break;
                case 54:
                    break;
                case 55:
                    break;
                case 56:
                    break;
                case 57:
                    break;
                case 58:
                    break;
                case 66:
                    break;
                case 67:
                    break;
                case 68:
                    break;
                case 69:
                    break;
                case 70:			//DRAM Timing Weak Setting Item
                    break;
                case 71:
                    break;
                case 72:
                    break;
                case 73:
                    break;
                case 74:
                    break;
                case 75:
                    break;
                case 76:			//QFAN AUTO FIX - Full Speed
                    break;
                case 77:
                    break;
                case 78:
                    break;
                case 79:
                    break;
                case 80:
                    break;
            }
            return s;
        }
    }
}
