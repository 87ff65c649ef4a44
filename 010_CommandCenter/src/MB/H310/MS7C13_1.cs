/*
 * Drives one mainboard's overclocking and monitoring items. The constructor fills the shared vt
 * lookup tables for the items its gates allow and clears a bit in two fan registers. Every other
 * override takes an integer item id. getVol reads hardware, BIOS or INI data, snaps the result to
 * a table entry and hands that entry's index back through a ref argument. setVol takes such an
 * index and writes the matching code or value. getVolDefault, IsWarningLevel and getWarningLevel
 * also return or take indexes into the same tables, so those tables must be filled before any of
 * these run. SystemInfor gates most reads, writes and table builds; OC_HW_Item supplies display
 * labels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace CommandCenter.MB.H310
{
    /// <summary>
    /// Keeps the last value read for each item in inherited m_* fields. A call without bHWAction
    /// returns that cached value, and only a call with bHWAction touches hardware. Voltages are
    /// held as integers where 100000 stands for 1.0 in the float getVol returns; for example,
    /// 120000 comes back as 1.2f.
    /// </summary>
    class MS7C13_1 : Mainboard
    {
        #region VOLTAGE THRESHOLD

        /// <summary>
        /// Warning limits in the same integer units as the vt voltage tables, so an Upper of 136000
        /// marks entries of 1.36 on getVol's scale and above. The voltage checks in IsWarningLevel
        /// and getWarningLevel use the Upper members only, and both compare against table entries
        /// rather than live readings. FSB is the one item whose Lower bound is also checked.
        /// </summary>
        enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// FSB bounds are plain table values, not scaled. IsWarningLevel flags an FSB entry
            /// above 103 or below 97. getWarningLevel looks up the literal values 97 and 103
            /// instead of these members, so changing them here leaves that method's range as it is.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,

            /// <summary>
            /// IsWarningLevel compares with &gt;= against this bound. In the Vol1 table from
            /// buildVolTable1, the first entry reaching 136000 sits at index 153 (60000 + 152 *
            /// 500, after the leading -1), so indexes 153 through the end are flagged.
            /// </summary>
            Vol1_Upper = 136000,//5V
            Vol1_Lower = 0,     //5V

            Vol2_Upper = 121000,//3.3V
            Vol2_Lower = 0,     //3.3V

            Vol3_Upper = 116000,//5VSB
            Vol3_Lower = 0,     //5VSB

            /// <summary>
            /// Applies to Vol4 through id 0x09; that table reaches 131000 at code 31, which is
            /// index 71 (code 0 is index 40).
            /// </summary>
            Vol4_Upper = 131000,//CPU VCCST
            Vol4_Lower = 0,     //CPU VCCST

            Vol5_Upper = 131000,//PCH Core
            Vol5_Lower = 0,     //PCH Core

            /// <summary>
            /// Vol6 reaches 146000 at code 26, index 86, because code 0 sits at index 60 with
            /// 120000 and each code adds 1000.
            /// </summary>
            Vol6_Upper = 146000,//VCC3.3
            Vol6_Lower = 0,     //VCC3.3

            /// <summary>
            /// DDRRef entries run from 124000 to 377000. With this 281000 bound the warning starts
            /// at the entry for code 31 (250000 + 31 * 1000), which is index 157 in that table.
            /// </summary>
            RefVol_Upper = 281000,//DRAM Fix
            RefVol_Lower = 0,     //DRAM Fix

            /// <summary>
            /// Compared against DDRRef2, whose entries depend on the VCC3.3 reading at build time.
            /// With the 60000 base traced in buildRefVolTable2, the 81000 entry is code 170 at
            /// index 138.
            /// </summary>
            RefVol2_Upper = 81000,//DRAM Half
            RefVol2_Lower = 0,     //DRAM Half
            
            RefVol3_Upper = 81000,//DRAM Dynamic
            RefVol3_Lower = 0,     //DRAM Dynamic

            /// <summary>
            /// IsWarningLevel uses this bound for DDRRef4 (id 0x14); that table's 131000 entry is
            /// code 31, index 71.
            /// </summary>
            RefVol4_Upper = 131000,//KabyLake CPU PCH
            RefVol4_Lower = 0,     //KabyLake CPU PCH

            RefVol5_Upper = 136000,//Kabylake GT Voltage
            RefVol5_Lower = 0,     //Kabylake GT Voltage

            RefVol6_Upper = 131000,//Kabylake CPU Core
            RefVol6_Lower = 0,     //Kabylake CPU Core

            RefVol7_Upper = 121000,//Kabylake 3.3V PLL
            RefVol7_Lower = 0,     //Kabylake 3.3V PLL

            RefVol8_Upper = 131000,//DRAM Channel1
            RefVol8_Lower = 0,     //DRAM Channel1

            RefVol9_Upper = 116000,//DRAM Channel2
            RefVol9_Lower = 0,     //DRAM Channel2
            
            RefVol10_Upper = 350000,//KabyLake PCH VCCDSW3.3
            RefVol10_Lower = 0,     //KabyLake PCH VCCDSW3.3
            
            /// <summary>
            /// Offset tables hold i * 100 for i from 0 to 990, so 5000 falls at index 50, 10000 at
            /// 100 and 20000 at 200. Those indexes are where IsWarningLevel starts flagging, and
            /// they are what getWarningLevel reports as the maximum, depending on how
            /// GetVoltageDiscount ranks the entries.
            /// </summary>
            VolOffset1_Upper = 5000,//VOLOFFSET 
            VolOffset1_Lower = 0,     //VOLOFFSET 
            
            VolOffset2_Upper = 5000,//VOLOFFSET 
            VolOffset2_Lower = 0,     //VOLOFFSET 

            VolOffset3_Upper = 10000,//VOLOFFSET 
            VolOffset3_Lower = 0,     //VOLOFFSET 

            VolOffset4_Upper = 20000,//VOLOFFSET 
            VolOffset4_Lower = 0,     //VOLOFFSET 

            VolOffset5_Upper = 20000,//VOLOFFSET 
            VolOffset5_Lower = 0,     //VOLOFFSET 

            VolOffset6_Upper = 20000,//VOLOFFSET 
            VolOffset6_Lower = 0,     //VOLOFFSET 

        };

        #endregion //VOLTAGE THRESHOLD

        #region DEVICE LIST && SLAVE ADDRESS
        /// <summary>
        /// SMBus slave address and register pairs per voltage rail. getVol and setVol pass the same
        /// numbers as literals rather than these members, so editing a value here changes no bus
        /// traffic from this class. Some pairs repeat: VOL6 and REFVOL10 both name 0x26/0x01, and
        /// REFVOL6 and REFVOL9 both name 0x2a/0x03, so each of those pairs of items reads and
        /// writes one register.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xd2,

            VOL1_SLV = 0x80,
            VOL1_PORT = 0x00,

            VOL2_SLV = 0x20,
            VOL2_PORT = 0x01,

            VOL3_SLV = 0x20,
            VOL3_PORT = 0x02,

            VOL4_SLV = 0x2a,
            VOL4_PORT = 0x02,

            VOL5_SLV = 0x26,
            VOL5_PORT = 0x03,

            VOL6_SLV = 0x26,
            VOL6_PORT = 0x01,

            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 0x03,

            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 0x01,

            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 0x02,

            REFVOL4_SLV = 0x2a,
            REFVOL4_PORT = 0x01,

            REFVOL5_SLV = 0x80,
            REFVOL5_PORT = 0x01,

            REFVOL6_SLV = 0x2a,
            REFVOL6_PORT = 0x03,

            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 0x02,

            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 0x03,

            REFVOL9_SLV = 0x2a,
            REFVOL9_PORT = 0x03,

            REFVOL10_SLV = 0x26,
            REFVOL10_PORT = 0x01,

            HW_MONITOR2 = 0x5c,

            HW_MONITOR3 = 0x5a,

        };
        #endregion //DEVICE LIST && SLAVE ADDRESS

        /// <summary>
        /// Builds tables concurrently. Parallel.For hands indexes 0 through 31 to buildTable on
        /// pool threads in no fixed order, so only buildTable cases below 0x20 run from here. Fan
        /// registers and sensor fields are set after the loop, which Parallel.For only leaves once
        /// every index has finished.
        /// </summary>
        public MS7C13_1()
            : base()
        {

            #region For HW Monitor
            // read_INI is the settings file that getVol checks for the "on" flags and that setVol
            // writes them into. Its path is MOTHERBOARD_VARIABLE.strWindir followed by a fixed
            // relative path.
            read_INI = new Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");
            Parallel.For(0,32, i =>
            {
                // Casting i to SYSTEMINFOR only names the item in the log line; the item that gets
                // built is the integer passed to buildTable.
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });
            // Reads the two fan mode registers at 0x5D and 0x5E, clears bit 3 of each with & 0xF7
            // and writes them back, leaving the other bits as read. For example, a read of 0x2C
            // becomes 0x24.
            int fanMode = 0;
            int fanCtlMode = 0;
            fanMode = Class_PELRAVELSuperIOService.hw_getnFanMode(0, 0x5D);
            fanCtlMode = Class_PELRAVELSuperIOService.hw_getnFanMode(0, 0x5E);
            fanMode &= 0xF7;
            fanCtlMode &= 0xF7;

            Class_PELRAVELSuperIOService.hw_setnFanMode(0, 0x5D, fanMode);
            Class_PELRAVELSuperIOService.hw_setnFanMode(0, 0x5E, fanCtlMode);

            // Base-class register and default fields that the monitoring code reads. getTemp's
            // CPU2 case passes nCPUtemp2 to hw_GetnVolt, so 0x92 is the register it reads.
            nCPUtemp2 = 0x92;
            nSysFan1 = 0xC0;
            nSysFan1_Bank = 1;
            nSysFan1_Speed = 1;
            nDefaultSysFan_1 = 0;
            nDefaultSysFanSpeed_1 = 0x3f;
            #endregion
        }

        /// <summary>
        /// Returns a cached temperature unless bHWAction is set and SystemInfor gives a non-empty
        /// label for the same id. The ids double as SystemInfor cases, so 0x51 (81), 0x5d (93),
        /// 0x52 (82) and 0x53 (83) are refreshed. Ids 0x54 to 0x57 (84 to 87) hit no case there and
        /// always return their cached fields. An id with no case here returns 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int nValue = 0;
            switch (Temp)
            {
                // The CPU read treats 0 and 255 as no reading and falls back to
                // getCPUCoreTempTjmax minus getCPUCoreTemp; for example, 100 and 35 give 65.
                // Unlike the other sensors, the fallback result is stored rather than the previous
                // cached value being kept.
                case 0x51://CPU
                    if (bHWAction)
                    {
                        if (SystemInfor(0x51) != "")
                        {
                            m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp);
                            if (m_CPUTemp == 0 || m_CPUTemp == 255) m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                        }
                    }
                    nValue = m_CPUTemp;
                    break;

                // CPU2 reads register nCPUtemp2, set to 0x92 in the constructor, with the same
                // 0/255 fallback to the CPU service as the CPU case.
                case 0x5d://CPU2
                    if (bHWAction)
                    {
                        if (SystemInfor(0x5d) != "")
                        {
                            m_CPUTemp2 = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp2);
                            if (m_CPUTemp2 == 0 || m_CPUTemp2 == 255)
                                m_CPUTemp2 = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                        }
                    }
                    nValue = m_CPUTemp2;
                    break;

                // Readings of 255 or more are rejected and the previous m_SYSTemp is kept, so a
                // sensor reading 255 keeps showing its last good value. A reading of 0 is accepted
                // here, unlike in the CPU cases.
                case 0x52://SYS
                    if (bHWAction)
                    {
                        if (SystemInfor(0x52) != "")
                        {
                            nValue = Class_PELRAVELSuperIOService.hw7_GetTemperature(0);
                            m_SYSTemp = nValue < 255 ? nValue : m_SYSTemp;
                        }
                    }
                    // nValue is overwritten by the cache, which now holds either the accepted
                    // reading or the old value.
                    nValue = m_SYSTemp;
                    break;

                // NB, and the SYSTEM 2 to 5 cases below, read hw_GetnVolt on a register field from
                // the base class and apply the same below-255 filter.
                case 0x53://NB
                    if (bHWAction)
                    {
                        if (SystemInfor(0x53) != "")
                        {
                            nValue = Class_PELRAVELSuperIOService.hw_GetnVolt(nNBtemp);
                            m_NBTemp = nValue < 255 ? nValue : m_NBTemp;
                        }
                    }
                    nValue = m_NBTemp;
                    break;

                case 0x54://SYSTEM 2
                    if (bHWAction)
                    {
                        if (SystemInfor(0x54) != "")
                        {
                            nValue = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp2);
                            m_SYSTemp2 = nValue < 255 ? nValue : m_SYSTemp2;
                        }
                    }
                    nValue = m_SYSTemp2;
                    break;

                case 0x55://SYSTEM 3
                    if (bHWAction)
                    {
                        if (SystemInfor(0x55) != "")
                        {
                            nValue = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp3);
                            m_SYSTemp3 = nValue < 255 ? nValue : m_SYSTemp3;
                        }
                    }
                    nValue = m_SYSTemp3;
                    break;

                case 0x56://SYSTEM 4
                    if (bHWAction)
                    {
                        if (SystemInfor(0x56) != "")
                        {
                            nValue = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp4);
                            m_SYSTemp4 = nValue < 255 ? nValue : m_SYSTemp4;
                        }
                    }
                    nValue = m_SYSTemp4;
                    break;

                case 0x57://SYSTEM 5
                    if (bHWAction)
                    {
                        if (SystemInfor(0x57) != "")
                        {
                            nValue = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp5);
                            m_SYSTemp5 = nValue < 255 ? nValue : m_SYSTemp5;
                        }
                    }
                    nValue = m_SYSTemp5;
                    break;
                // Ids 0x5e and 0x5f ignore bHWAction and the gate, query the CPU service on every
                // call and cache nothing.
                case 0x5e:
                    nValue = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case 0x5f:
                    nValue = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
            }
            return nValue;
        }

        /// <summary>
        /// Returns the item's value divided by 100000 and sets pos1 to its index in the item's vt
        /// table. Without bHWAction, or when the SystemInfor gate is empty, the caller gets index 0
        /// and the cached value. After a read, pos1 is whatever IndexOf found, which is -1 when the
        /// read matches no entry; most cases then keep the previous cached value. For example, a
        /// cached m_Vol6 of 120000 returns 1.2f.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float nValue = 0;
            byte bValue = 0;
            List<string> wlist = new List<string>();
            string s_Value = "";
            bool pbfound = false;

            // Reset before the switch so that an unknown id, a skipped read or a measure case
            // leaves 0 here rather than the caller's old value.
            pos1 = 0;
            switch (Vol)
            {
                // Ring Ratio returns its table index, not a ratio. nValue is replaced by pos1, so
                // the float is pos1 / 100000 and callers should use pos1 itself. A saved INI value
                // wins over the BIOS; a BIOS miss or a parse exception gives -1, which IndexOf
                // then looks up like any other value.
                case 0x03://Ring Ratio
                    if (bHWAction)
                    {
                        if (SystemInfor(0x03) != "")
                        {
                            // A non-blank INI value goes through Convert.ToInt16 outside any try
                            // block, so non-numeric text there raises a FormatException to the
                            // caller.
                            s_Value = read_INI.IniReadValue("VOL", "Ring");

                            if (string.IsNullOrWhiteSpace(s_Value))
                            {
                                s_Value = Class_MSIBIOSDataService.GetBIOS(ref wlist, "Ring Ratio", ref pbfound);

                                if (pbfound) { try { nValue = Class_LogMessage.StringToInt(s_Value); } catch (Exception) { nValue = -1; } }
                                else nValue = -1;
                            }
                            else nValue = Convert.ToInt16(s_Value);

                            // IndexOf compares the parsed number against the RingRatio entries
                            // built by the CPU object; a value the table lacks, including the -1
                            // marker, yields -1.
                            pos1 = vt.RingRatio.IndexOf(nValue);
                        }
                    }
                    nValue = pos1;
                    break;

                // The source order is as follows. A saved INI flag of "on", written by setVol,
                // skips the BIOS and uses getVCoreOffset. Otherwise the BIOS entry is tried by
                // name, then under the Overclocking group. A positive BIOS number is scaled by
                // 100, so 1200 becomes 120000 and is returned as 1.2. Zero, a parse exception or a
                // missing entry falls back to getVCoreOffset.
                case 0x06://VDD 
                    if (bHWAction)
                    {
                        if (SystemInfor(0x06) != "")
                        {
                            //check OC overclocking value first, otherwise(means 0) OC voltage offset
                            if (read_INI.IniReadValue("VOL", "CPU") != "on")
                            {
                                s_Value = Class_MSIBIOSDataService.GetBIOS(ref wlist, "CPU Core Voltage", ref pbfound);

                                if (!pbfound)//Bios not open Overclocking
                                    s_Value = Class_MSIBIOSDataService.GetBIOSC(ref wlist, "CPU Core Voltage ", "Overclocking", ref pbfound, "", "", 1);

                                if (pbfound)
                                {
                                    try
                                    {
                                        int tmpVal = (int)Class_LogMessage.StringToInt(s_Value);
                                        m_Vol1 = tmpVal > 0 ? tmpVal * 100 : getVCoreOffset(); 
                                    }
                                    catch (Exception) { m_Vol1 = getVCoreOffset(); }
                                }
                                else m_Vol1 = getVCoreOffset();
                            }
                            else m_Vol1 = getVCoreOffset();

                            // The reading is snapped to a table entry. OrderBy is a stable sort,
                            // so the entry that GetVoltageDiscount ranks lowest against m_Vol1
                            // wins, and ties go to the earlier index. Because the chosen entry
                            // comes from the table, IndexOf finds it and pos1 is valid whenever
                            // Vol1 has entries; an empty Vol1 makes First throw
                            // InvalidOperationException.
                            pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                            // Replaces the raw reading with the snapped entry, so the cache and
                            // the returned value are a value setVol can write back for this index.
                            m_Vol1 = pos1 >= 0 && pos1 < vt.Vol1.Count ? vt.Vol1[pos1] : m_Vol1;
                        }
                            
                    }
                    nValue = m_Vol1;
                    break;
                // pv3203's register 0x20 is read and multiplied by 100, the inverse of setVol's
                // division by 100. The result is snapped the same way as VDD, and pos1 is its
                // index. For example, a register value of 1050 becomes 105000, which Vol2 holds at
                // index 45.
                case 0x07://VNN
                    if (bHWAction)
                    {
                        if (SystemInfor(0x07) != "")
                        {
                            m_Vol2 = pv3203.getVolReg(0x20) * 100;
                            m_Vol2 = vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First();
                            pos1 = vt.Vol2.IndexOf(m_Vol2);
                        }
                    }
                    nValue = m_Vol2;
                    break;

                // The register byte is looked up as a code in Vol3ToSMBVal, and the voltage comes
                // from the same index in Vol3. A read of 0x80 is treated as code 0; code 0 sits at
                // index 35, after codes 163 down to 129, and maps to 95000. A byte that is not a
                // code leaves pos1 at -1 and keeps the cached m_Vol3.
                case 0x08://VAA
                    if (bHWAction)
                    {
                        if (SystemInfor(0x08) != "")
                        {
                            bValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x02));
                            if (bValue == 0x80) bValue = 0;
                            pos1 = vt.Vol3ToSMBVal.IndexOf(bValue);
                            m_Vol3 = pos1 >= 0 && pos1 < vt.Vol3.Count() ? vt.Vol3[pos1] : m_Vol3;
                        }
                    }

                    nValue = m_Vol3;
                    break;

                // Same scheme as VAA on register 0x2a/0x02 with the Vol4 tables. Code 0 is index
                // 40 and maps to 100000, and codes 168 down to 129 cover 60000 to 99000.
                case 0x09://VCCST
                    if (bHWAction)
                    {
                        if (SystemInfor(0x09) != "")
                        {
                            bValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x2a, 0x02));
                            if (bValue == 0x80) bValue = 0;
                            pos1 = vt.Vol4ToSMBVal.IndexOf(bValue);
                            m_Vol4 = pos1 >= 0 && pos1 < vt.Vol4.Count ? vt.Vol4[pos1] : m_Vol4;
                        }
                    }
                    nValue = m_Vol4;
                    break;

                // Same scheme on 0x26/0x03 with Vol5. Code 0 is index 60 and maps to 120000; the
                // top code, 30, maps to 150000.
                case 0x0A://VCCIO
                    if (bHWAction)
                    {
                        if (SystemInfor(0x0A) != "")
                        {
                            bValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x03));
                            if (bValue == 0x80) bValue = 0;
                            pos1 = vt.Vol5ToSMBVal.IndexOf(bValue);
                            m_Vol5 = pos1 >= 0 && pos1 < vt.Vol5.Count ? vt.Vol5[pos1] : m_Vol5;
                        }
                    }
                    nValue = m_Vol5;
                    break;

                // Same scheme on 0x26/0x01 with Vol6, which buildRefVolTable2 and setVol's
                // stepping both read through this case. Code 0 is index 60 (120000) and code 100
                // maps to 220000. The gate is SystemInfor(11), which returns a label, so this item
                // is read.
                case 0x0B://VCC3.3
                    if (bHWAction)
                    {
                        if (SystemInfor(0x0B) != "")
                        {
                            bValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01));
                            if (bValue == 0x80) bValue = 0;
                            pos1 = vt.Vol6ToSMBVal.IndexOf(bValue);
                            m_Vol6 = pos1 >= 0 && pos1 < vt.Vol6.Count ? vt.Vol6[pos1] : m_Vol6;
                        }
                    }
                    nValue = m_Vol6;
                    break;

                // Same scheme on 0x28/0x03 with DDRRef, where code 0 is index 126 and maps to
                // 250000. The gate is SystemInfor(17), which returns an empty string, so on this
                // board the read is skipped and the cached m_RefVol1 is returned.
                case 0x11://VCC_DDR
                    if (bHWAction)
                    {
                        if (SystemInfor(0x11) != "")
                        {
                            bValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x03));
                            if (bValue == 0x80) bValue = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(bValue);
                            m_RefVol1 = pos1 >= 0 && pos1 < vt.DDRRef.Count ? vt.DDRRef[pos1] : m_RefVol1;
                        }
                    }
                    nValue = m_RefVol1;
                    break;

                // Here the mapping runs the other way: a read of 0x00 becomes 0x80 (128), the
                // first entry of DDRRef2's upper half, which equals the base buildRefVolTable2
                // derived. setVol writes 0 for that code, so 0 and 128 round-trip. The gate,
                // SystemInfor(18), is empty, so no read happens on this board.
                case 0x12://DDR VREF
                    if (bHWAction)
                    {
                        if (SystemInfor(0x12) != "")
                        {
                            bValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x01));
                            if (bValue == 0x00) bValue = 0x80;
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(bValue);
                            m_RefVol2 = pos1 >= 0 && pos1 < vt.DDRRef2.Count ? vt.DDRRef2[pos1] : m_RefVol2;
                        }
                    }
                    nValue = m_RefVol2;
                    break;

                // Reads register 0x28/0x02 but looks the code up in the DDRRef2 tables, as DDR
                // VREF does, so both items share one code-to-voltage list. SystemInfor(19) is
                // empty, so the read is skipped here.
                case 0x13://DDR VREF CA
                    if (bHWAction)
                    {
                        if (SystemInfor(0x13) != "")
                        {
                            bValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x02));
                            if (bValue == 0x00) bValue = 0x80;
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(bValue);
                            m_RefVol3 = pos1 >= 0 && pos1 < vt.DDRRef2.Count ? vt.DDRRef2[pos1] : m_RefVol3;
                        }
                    }
                    nValue = m_RefVol3;
                    break;

                // Same scheme as VCCST on 0x2a/0x01 with DDRRef4 (codes 168..129, then 0..100;
                // code 0 gives 100000). SystemInfor(20) is empty on this board.
                case 0x14://VCCSA(VCCST)
                    if (bHWAction)
                    {
                        if (SystemInfor(0x14) != "")
                        {
                            bValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x2a, 0x01));
                            if (bValue == 0x80) bValue = 0;
                            pos1 = vt.DDRRef4ToSMBVal.IndexOf(bValue);
                            m_RefVol4 = pos1 >= 0 && pos1 < vt.DDRRef4.Count ? vt.DDRRef4[pos1] : m_RefVol4;
                        }
                    }
                    nValue = m_RefVol4;
                    break;

                // Mirrors the VDD case with the GT BIOS entry, the "GPU" INI flag and getGTOffset,
                // then snaps to DDRRef5, whose layout matches Vol1. Its gate, SystemInfor(21), is
                // non-empty only when sMB contains "Z3".
                case 0x15://KAB GT
                    if (bHWAction)
                    {
                        if (SystemInfor(0x15) != "")
                        {
                            //check OC overclocking value first, otherwise(means 0) OC voltage offset
                            if (read_INI.IniReadValue("VOL", "GPU") != "on")
                            {
                                s_Value = Class_MSIBIOSDataService.GetBIOS(ref wlist, "CPU GT Voltage", ref pbfound);

                                if (!pbfound)//Bios not open Overclocking
                                    s_Value = Class_MSIBIOSDataService.GetBIOSC(ref wlist, "CPU GT Voltage ", "Overclocking", ref pbfound, "false", "", 1);

                                if (pbfound)
                                {
                                    try
                                    {
                                        int tmpVal = (int)Class_LogMessage.StringToInt(s_Value);
                                        m_RefVol5 = tmpVal > 0 ? tmpVal * 100 : getGTOffset(); 
                                    }
                                    catch (Exception) { m_RefVol5 = getGTOffset(); }
                                }
                                else m_RefVol5 = getGTOffset();
                            }
                            else m_RefVol5 = getGTOffset();

                            pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                            m_RefVol5 = pos1 >= 0 && pos1 < vt.DDRRef5.Count ? vt.DDRRef5[pos1] : m_RefVol5;
                        }
                    }
                    nValue = m_RefVol5;
                    break;

                // Reads 0x2a/0x03 through the DDRRef6 tables, which have the same layout as
                // DDRRef4. SystemInfor(22) is empty, so only the cache is returned.
                case 0x16://VCCSA_2
                    if (bHWAction)
                    {
                        if (SystemInfor(0x16) != "")
                        {
                            bValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x2a, 0x03));
                            if (bValue == 0x80) bValue = 0;
                            pos1 = vt.DDRRef6ToSMBVal.IndexOf(bValue);
                            m_RefVol6 = pos1 >= 0 && pos1 < vt.DDRRef6.Count ? vt.DDRRef6[pos1] : m_RefVol6;
                        }
                    }
                    nValue = m_RefVol6;
                    break;

                // VCC 3.3 PLL uses the 0x00-to-0x80 mapping, as DDR VREF does; code 128 is DDRRef7
                // index 40 and maps to 100000. SystemInfor(23) returns a label, so this item is
                // read.
                case 0x17://VCC 3.3_PLL
                    if (bHWAction)
                    {
                        if (SystemInfor(0x17) != "")
                        {
                            bValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x02));
                            if (bValue == 0x00) bValue = 0x80;
                            pos1 = vt.DDRRef7ToSMBVal.IndexOf(bValue);
                            m_RefVol7 = pos1 >= 0 && pos1 < vt.DDRRef7.Count ? vt.DDRRef7[pos1] : m_RefVol7;
                        }
                    }
                    nValue = m_RefVol7;
                    break;

                // DRAM CH1 reads 0x20/0x03 through DDRRef8 (code 0 is index 40, value 100000).
                // SystemInfor(24) is empty.
                case 0x18://DRAM CH1
                    if (bHWAction)
                    {
                        if (SystemInfor(0x18) != "")
                        {
                            bValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x03));
                            if (bValue == 0x80) bValue = 0;
                            pos1 = vt.DDRRef8ToSMBVal.IndexOf(bValue);
                            m_RefVol8 = pos1 >= 0 && pos1 < vt.DDRRef8.Count ? vt.DDRRef8[pos1] : m_RefVol8;
                        }
                    }
                    nValue = m_RefVol8;
                    break;

                // DRAM CH2 reads 0x2a/0x03, the register the VCCSA_2 case also reads, and maps it
                // through DDRRef9, whose layout matches Vol3. SystemInfor(25) is empty.
                case 0x19://DRAM CH2
                    if (bHWAction)
                    {
                        if (SystemInfor(0x19) != "")
                        {
                            bValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x2a, 0x03));
                            if (bValue == 0x80) bValue = 0;
                            pos1 = vt.DDRRef9ToSMBVal.IndexOf(bValue);
                            m_RefVol9 = pos1 >= 0 && pos1 < vt.DDRRef9.Count ? vt.DDRRef9[pos1] : m_RefVol9;
                        }
                    }
                    nValue = m_RefVol9;
                    break;

                // Reads 0x26/0x01, the same register as VCC3.3, mapped through DDRRef10: codes
                // 138..129 give 320000..329000 and code 0 gives 330000. SystemInfor(26) is empty.
                case 0x1a://VCCDSW3.3
                    if (bHWAction)
                    {
                        if (SystemInfor(0x1a) != "")
                        {
                            bValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01));
                            if (bValue == 0x80) bValue = 0;
                            pos1 = vt.DDRRef10ToSMBVal.IndexOf(bValue);
                            m_RefVol10 = pos1 >= 0 && pos1 < vt.DDRRef10.Count ? vt.DDRRef10[pos1] : m_RefVol10;
                        }
                    }
                    nValue = m_RefVol10;
                    break;

                // The offset items call getVolOffset with indexes that do not follow the item
                // order: 0x1b uses 0, 0x1c uses 2, 0x1d uses 1, and 0x1e to 0x20 use 3 to 5;
                // setVol keeps the same mapping. An offset of 5000 gives pos1 50 because the
                // offset tables hold i * 100. The gates, SystemInfor(27) through SystemInfor(32),
                // are all empty, so none of these items read.
                case 0x1b:
                    if (bHWAction)
                    {
                        if (SystemInfor(0x1b) != "")
                        {
                            m_VolOffset1 = getVolOffset(0);
                            pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                        }
                    }
                    nValue = m_VolOffset1;
                    break;

                case 0x1c:
                    if (bHWAction)
                    {
                        if (SystemInfor(0x1c) != "")
                        {
                            m_VolOffset2 = getVolOffset(2);
                            pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                        }
                    }
                    nValue = m_VolOffset2;
                    break;

                case 0x1d:
                    if (bHWAction)
                    {
                        if (SystemInfor(0x1d) != "")
                        {
                            m_VolOffset3 = getVolOffset(1);
                            pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                        }
                    }
                    nValue = m_VolOffset3;
                    break;

                case 0x1e:
                    if (bHWAction)
                    {
                        if (SystemInfor(0x1e) != "")
                        {
                            m_VolOffset4 = getVolOffset(3);
                            pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                        }
                    }
                    nValue = m_VolOffset4;
                    break;

                case 0x1f:
                    if (bHWAction)
                    {
                        if (SystemInfor(0x1f) != "")
                        {
                            m_VolOffset5 = getVolOffset(4);
                            pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                        }
                    }
                    nValue = m_VolOffset5;
                    break;

                case 0x20:
                    if (bHWAction)
                    {
                        if (SystemInfor(0x20) != "")
                        {
                            m_VolOffset6 = getVolOffset(5);
                            pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                        }
                    }
                    nValue = m_VolOffset6;
                    break;

                // The measure items cache the raw hw_GetnVolt result and scale it by 100 on
                // return, so a reading of 1200 comes back as 1.2. Their gates, SystemInfor(42)
                // through SystemInfor(48), are all empty, so these cases return the cached fields
                // and pos1 stays 0.
                case 0x2A://DDR Measure 1
                    if (bHWAction)
                    {
                        if (SystemInfor(0x2A) != "")
                        {
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                        }
                    }
                    nValue = m_HWVol1 * 100;
                    break;

                case 0x2B://DDR Measure 2
                    if (bHWAction)
                    {
                        if (SystemInfor(0x2B) != "")
                        {
                            // Retries while the reading is zero or negative, making at most seven
                            // reads. The i > 5 check breaks after the seventh read and keeps
                            // whatever was read last. DDR Measure 2's reading is doubled before
                            // the loop test.
                            int i = 0;
                            do
                            {
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;

                                if (i > 5) break;
                                i++;
                            } while (m_HWVol2 <= 0);
                        }
                    }
                    nValue = m_HWVol2 * 100;
                    break;

                // The VTT, VCCSA and GT measure cases all read channel 0x86 with the same retry,
                // each into its own field.
                case 0x2C://VTTDDR CPU side
                    if (bHWAction)
                    {
                        if (SystemInfor(0x2C) != "")
                        {
                            int i = 0;
                            do
                            {
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);

                                if (i > 5) break;
                                i++;
                            } while (m_HWVol3 <= 0);
                        }
                    }
                    nValue = m_HWVol3 * 100;
                    break;

                case 0x2d://VPP CPU side
                    if (bHWAction)
                    {
                        if (SystemInfor(0x2d) != "")
                        {
                            int i = 0;
                            do
                            {
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);

                                if (i > 5) break;
                                i++;
                            } while (m_HWVol4 <= 0);
                        }
                    }
                    nValue = m_HWVol4 * 100;
                    break;

                case 0x2e://VDD2_IMC(VCCIO)
                    if (bHWAction)
                    {
                        if (SystemInfor(0x2e) != "")
                        {
                            int i = 0;
                            do
                            {
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);

                                if (i > 5) break;
                                i++;
                            } while (m_HWVol5 <= 0);
                        }
                    }
                    nValue = m_HWVol5 * 100;
                    break;

                case 0x2f://CPU_VCCSA
                    if (bHWAction)
                    {
                        if (SystemInfor(0x2f) != "")
                        {
                            int i = 0;
                            do
                            {
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);

                                if (i > 5) break;
                                i++;
                            } while (m_HWVol6 <= 0);
                        }
                    }
                    nValue = m_HWVol6 * 100;
                    break;

                case 0x30://CPU_GT
                    if (bHWAction)
                    {
                        if (SystemInfor(0x30) != "")
                        {
                            int i = 0;
                            do
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);

                                if (i > 5) break;
                                i++;
                            } while (m_HWVol7 <= 0);
                        }
                    }
                    nValue = m_HWVol7 * 100;
                    break;
            }

            // Converts the integer units to the returned float: 120000 gives 1.2f, and an id with
            // no case gives 0.
            float fValue = nValue / 100000.0f;
            return fValue;
        }

        /// <summary>
        /// Returns a default index into the item's table, or -1 for an id with no case or a value
        /// the table lacks; no live voltage is read. Most cases look for register code 0, or 0x80
        /// where reads map 0 to 0x80, so the default is the entry that code names. Tables that
        /// buildTable skipped are empty, so their defaults come back as -1.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double nPos = -1;

            switch (Vol)
            {
                // Ring Ratio's default is index 0 without the table being consulted.
                case 0x03://Ring Ratio
                    nPos = 0;
                    break;
                // The default is the index, in the Multiplier table, of the minimum non-turbo
                // ratio that getCPUMaxMinNonTurboRatio reports, or -1 if that ratio is absent.
                case 0x04://CPU Ratio
                    int iMin = 0;
                    int iMax = 0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref iMin, ref iMax);
                    nPos = vt.Multiplier.IndexOf(iMin);
                    break;
                case 0x00://GPU Ratio
                    if (SystemInfor(0x01) != "")
                    {
                        int nTmp = Class_PELRAVELCommService.readMemory(4275132824u);
                        nPos = Convert.ToDouble(vt.GPURatio.IndexOf(nTmp));
                    }
                    break;

                // In the table from buildVolTable1, element 0 is the -1 placeholder, so base_val1
                // becomes -1 and the default is index 0. The 120000 search happens only for a
                // table whose first element is not negative. An empty Vol1 makes ElementAt throw
                // ArgumentOutOfRangeException.
                case 0x06://VDD 
                    long base_val1 = 120000;
                    if (vt.Vol1.ElementAt<long>(0) < 0) base_val1 = -1;
                    nPos = vt.Vol1.IndexOf(base_val1);// 1.2V is offset 0V
                    break;
                // Vol2 starts at 60000, so the 105000 base stays, and the default is index 45
                // ((105000 - 60000) / 1000).
                case 0x07://VNN
                    long base_val2 = 105000;
                    if (vt.Vol2.ElementAt<long>(0) < 0) base_val2 = -1;
                    nPos = vt.Vol2.IndexOf(base_val2);
                    break;

                // Code 0 sits at index 35 in Vol3ToSMBVal and names 95000 in Vol3.
                case 0x08://VAA
                    nPos = vt.Vol3ToSMBVal.IndexOf(0);// 5.0V is default = 0
                    break;

                // Code 0 is index 40 in Vol4ToSMBVal and names 100000 in Vol4.
                case 0x09://VCCST
                    nPos = vt.Vol4ToSMBVal.IndexOf(0);// 1.05V is default = 0
                    break;

                // Code 0 is index 60 and names 120000 in Vol5.
                case 0x0A://VCCIN
                    nPos = vt.Vol5ToSMBVal.IndexOf(0);// 1.05V is default = 0
                    break;

                // Code 0 is index 60 and names 120000 in Vol6.
                case 0x0B://PCH Core
                    nPos = vt.Vol6ToSMBVal.IndexOf(0);// 1.00V is default = 0
                    break;

                // Code 0 is index 126 and names 250000 in DDRRef.
                case 0x11://VCC_DDR
                    nPos = vt.DDRRefToSMBVal.IndexOf(0);// 2.5V is default = 0
                    break;

                // 0x80 is the code getVol substitutes for a read of 0. In DDRRef2 it is the first
                // upper-half entry: index 96 when the lower half has 96 entries, as in the
                // 60000-base trace.
                case 0x12://DDR VREF
                case 0x13://DDR VREF CA
                    nPos = vt.DDRRef2ToSMBVal.IndexOf(0x80);// Dynamic is default = 0
                    break;

                // Code 0 is index 40 and names 100000 in DDRRef4.
                case 0x14://VCCSA
                    nPos = vt.DDRRef4ToSMBVal.IndexOf(0);// 1.05V is default = 0
                    break;

                // DDRRef5 also starts with -1 from buildRefVolTable5, so base_val5 becomes -1 and
                // the default is index 0.
                case 0x15://VCC_OC
                    long base_val5 = 100000;
                    if (vt.DDRRef5.ElementAt<long>(0) < 0) base_val5 = -1;
                    nPos = vt.DDRRef5.IndexOf(base_val5);// 1.00V is default = 0
                    break;

                // Code 0 is index 40 in DDRRef6ToSMBVal.
                case 0x16://VCCSA2
                    nPos = vt.DDRRef6ToSMBVal.IndexOf(0);// 1.05V is default = 0
                    break;

                // 0x80 is index 40 in DDRRef7ToSMBVal and names 100000.
                case 0x17://VCC_3.3_PLL
                    nPos = vt.DDRRef7ToSMBVal.IndexOf(0x80);// 3.3V is default = 0
                    break;

                // Code 0 is index 40 in DDRRef8ToSMBVal.
                case 0x18://DRAM_CH1
                    nPos = vt.DDRRef8ToSMBVal.IndexOf(0);// 1.05V is default = 0
                    break;

                // Code 0 is index 35 in DDRRef9ToSMBVal and names 95000.
                case 0x19://DRAM_CH2
                    nPos = vt.DDRRef9ToSMBVal.IndexOf(0);// 1.05V is default = 0
                    break;

                // Code 0 is index 10 in DDRRef10ToSMBVal and names 330000.
                case 0x1a://VCCDSW3.3
                    nPos = vt.DDRRef10ToSMBVal.IndexOf(0);// 3.3V is default = 0
                    break;

                // All offset items share one answer from VolOffset2, where value 0 is index 0. If
                // VolOffset2 was not built, every offset item gets -1.
                case 0x1b:
                case 0x1c:
                case 0x1d:
                case 0x1e:
                case 0x1f:
                case 0x20:
                    nPos = vt.VolOffset2.IndexOf(0);// 0V is default = 0
                    break;
            }
            return nPos;
        }
        /// <summary>
        /// Tells whether the table entry at pos reaches the item's upper bound. pos must be a valid
        /// index for that item's table. Ids without a case, including 0x19 and 0x1a, return false.
        /// Offset items share tables here: 0x1b and 0x1c use VolOffset2, and 0x1e to 0x20 use
        /// VolOffset4.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bRet = false;

            switch (Vtype)
            {
                case 0x05://FSB
                    // FSB checks both bounds, so an entry of 104 or 96 warns while 97 and 103 do
                    // not.
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower) bRet = true;
                    break;

                case 0x06://VDD
                    // For VDD the warning starts at Vol1 index 153 (136000); the leading -1 entry
                    // does not warn.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bRet = true;
                    break;

                case 0x07://VNN
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bRet = true;
                    break;

                case 0x08://VAA
                    // Vol3 runs from 60000 to 200000 in steps of 1000, so 116000 and above warn.
                    // That is code 21 (95000 + 21 * 1000), at index 56.
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bRet = true;
                    break;

                case 0x09://VCCST
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bRet = true;
                    break;

                case 0x0A://VCCIN
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bRet = true;
                    break;

                case 0x0B://VCC3.3
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bRet = true;
                    break;

                case 0x11://VCC_DDR
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bRet = true;
                    break;

                case 0x12://DDR VREF
                case 0x13://DDR VREF CA
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bRet = true;
                    break;

                case 0x14://VCCSA
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        bRet = true;
                    break;

                case 0x15://VCC_OC
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        bRet = true;
                    break;

                case 0x16://VCCSA2
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        bRet = true;
                    break;

                case 0x17://VCC_3.3_PLL
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        bRet = true;
                    break;

                case 0x18://DRAM_CH1
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        bRet = true;
                    break;

                // 0x1b and 0x1c warn from 5000, which is index 50 of VolOffset2.
                case 0x1b:
                case 0x1c:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        bRet = true;
                    break;

                // 0x1d warns from 10000, which is index 100 of VolOffset3.
                case 0x1d:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        bRet = true;
                    break;

                // The last three offset items warn from 20000, which is index 200 of VolOffset4.
                case 0x1e:
                case 0x1f:
                case 0x20:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bRet = true;
                    break;
            }
            return bRet;
        }

        /// <summary>
        /// Returns the index range an item is allowed. For every voltage and offset item minIndex
        /// is 0, and maxIndex is the index of the entry GetVoltageDiscount ranks lowest against the
        /// item's upper bound. When IndexOf misses, voltage items fall back to index 0 and offset
        /// items to the last index. A table that buildTable skipped is empty, and First then throws
        /// InvalidOperationException. Ids with no case leave both ref values as passed.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string s_tmp = "";
            int tmpInt = 0;
            switch (Vtype)
            {
                case 0x05://FSB
                    // FSB uses the literal bounds 97 and 103; a missing 97 widens the range to
                    // index 0, and a missing 103 widens it to the last index.
                    minIndex = vt.FSB.IndexOf(97) > -1 ? vt.FSB.IndexOf(97) : 0;
                    maxIndex = vt.FSB.IndexOf(103) > -1 ? vt.FSB.IndexOf(103) : vt.FSB.Count - 1;
                    break;

                case 0x06://VDD
                    //get max
                    s_tmp = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    tmpInt = (int)Convert.ToDouble(s_tmp);
                    if (vt.Vol1.IndexOf(tmpInt) > -1) maxIndex = vt.Vol1.IndexOf(tmpInt); 
                    else maxIndex = 0;

                    //get min
                    minIndex = 0;
                    break;

                case 0x07://VNN
                    //get max
                    tmpInt = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf(tmpInt) > -1) maxIndex = vt.Vol2.IndexOf(tmpInt); 
                    else maxIndex = 0;

                    //get min
                    minIndex = 0;
                    break;

                case 0x08://VAA
                    //get max
                    tmpInt = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(tmpInt) > -1) maxIndex = vt.Vol3.IndexOf(tmpInt); 
                    else maxIndex = 0;

                    //get min
                    minIndex = 0;
                    break;

                case 0x09://VCCST
                    //get max
                    tmpInt = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(tmpInt) > -1) maxIndex = vt.Vol4.IndexOf(tmpInt); 
                    else maxIndex = 0;

                    //get min
                    minIndex = 0;
                    break;

                case 0x0A://VCCIN
                    //get max
                    tmpInt = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(tmpInt) > -1) maxIndex = vt.Vol5.IndexOf(tmpInt);
                    else maxIndex = 0;

                    //get min
                    minIndex = 0;
                    break;

                case 0x0B://VCC3.3
                    //get max
                    tmpInt = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(tmpInt) > -1) maxIndex = vt.Vol6.IndexOf(tmpInt);
                    else maxIndex = 0;

                    //get min
                    minIndex = 0;
                    break;

                case 0x11://VCC_DDR
                    //get max
                    tmpInt = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(tmpInt) > -1) maxIndex = vt.DDRRef.IndexOf(tmpInt); 
                    else maxIndex = 0;

                    //get min
                    minIndex = 0;
                    break;

                case 0x12://DDR VREF
                case 0x13://DDR VREF CA
                    //get max
                    tmpInt = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    if (vt.DDRRef2.IndexOf(tmpInt) > -1) maxIndex = vt.DDRRef2.IndexOf(tmpInt); 
                    else maxIndex = 0;

                    //get min
                    minIndex = 0;
                    break;

                case 0x14://VCCSA
                    //get max
                    tmpInt = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    if (vt.DDRRef4.IndexOf(tmpInt) > -1) maxIndex = vt.DDRRef4.IndexOf(tmpInt); 
                    else maxIndex = 0;

                    //get min
                    minIndex = 0;
                    break;

                case 0x15://VCC_OC
                    //get max
                    tmpInt = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(tmpInt) > -1) maxIndex = vt.DDRRef5.IndexOf(tmpInt); 
                    else maxIndex = 0;

                    //get min
                    minIndex = 0;
                    break;

                case 0x16://VCCSA2
                    //get max
                    tmpInt = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    if (vt.DDRRef6.IndexOf(tmpInt) > -1) maxIndex = vt.DDRRef6.IndexOf(tmpInt); 
                    else maxIndex = 0;

                    //get min
                    minIndex = 0;
                    break;

                case 0x17://VCC_3.3_PLL
                    //get max
                    tmpInt = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    if (vt.DDRRef7.IndexOf(tmpInt) > -1) maxIndex = vt.DDRRef7.IndexOf(tmpInt); 
                    else maxIndex = 0;

                    //get min
                    minIndex = 0;
                    break;

                case 0x18://DRAM_CH1
                    //get max
                    tmpInt = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                    if (vt.DDRRef8.IndexOf(tmpInt) > -1) maxIndex = vt.DDRRef8.IndexOf(tmpInt); 
                    else maxIndex = 0;

                    //get min
                    minIndex = 0;
                    break;

                case 0x1b:
                case 0x1c:
                    // 0x1b and 0x1c take their bound from VolOffset1, while IsWarningLevel checks
                    // VolOffset2. Both tables hold the same i * 100 values, so the index agrees.
                    tmpInt = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf(tmpInt) > -1) maxIndex = vt.VolOffset1.IndexOf(tmpInt); 
                    else maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;

                case 0x1d:
                    tmpInt = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    if (vt.VolOffset3.IndexOf(tmpInt) > -1) maxIndex = vt.VolOffset3.IndexOf(tmpInt); 
                    else maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;

                case 0x1e:
                case 0x1f:
                case 0x20:
                    tmpInt = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf(tmpInt) > -1) maxIndex = vt.VolOffset4.IndexOf(tmpInt); 
                    else maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }
        }

        #region BUILD VOLTAGE TABLE
        /// <summary>
        /// Fills Vol1 with a -1 placeholder followed by 60000 to 152000 in steps of 500, 186
        /// entries in all. The do-while stops only when temp equals maxTmp exactly, so maxTmp -
        /// basicVal must stay a multiple of 500 or the loop does not end. The builders only append,
        /// so each must run once per table.
        /// </summary>
        private void buildVolTable1()//5
        {
            long basicVal = 60000;
            long maxTmp = 152000;
            long temp = 0;
            int i = 0;
            vt.Vol1.Add(-1);
            do
            {
                temp = basicVal + 500 * i;
                vt.Vol1.Add(temp);
                i++;
            } while (temp != maxTmp);
        }
        /// <summary>
        /// Fills Vol2 with 60000 to 200000 in steps of 1000, 141 entries, with no placeholder, so
        /// getVolDefault keeps its 105000 base for this table. The exit test again needs the range
        /// to be a multiple of the step.
        /// </summary>
        private void buildVolTable2()//3.3
        {
            long basicVal = 60000;
            long maxTmp = 200000;
            long temp = 0;
            long j = 0;
            while (true)
            {
                temp = basicVal + 1000 * j;
                vt.Vol2.Add(temp);
                j++;

                if (temp == maxTmp)
                    break;
            }
        }
        /// <summary>
        /// Builds two parallel lists: register codes in Vol3ToSMBVal and values in Vol3 at the same
        /// index. Codes 163 down to 129 give 60000 to 94000, and codes 0 to 105 give 95000 to
        /// 200000, each step adding 1000, so values rise with the index even though the codes do
        /// not. The integer math comes out exact: for code 150, (150 - 163) * 34000 / -34 is 13000,
        /// giving 73000.
        /// </summary>
        private void buildVolTable3()
        {
            int i = 163;

            while (i >= 129)
            {
                vt.Vol3ToSMBVal.Add((int)i);
                vt.Vol3.Add((int)(60000 + Math.Abs((i - 163) * (94000 - 60000) / (129 - 163))));
                i--;
            }

            // Code 128 is not in this table; getVol turns a read of 0x80 into 0, so that read
            // lands on index 35.
            i = 0;
            while (i <= 105)
            {
                vt.Vol3ToSMBVal.Add((int)i);
                vt.Vol3.Add((int)(95000 + Math.Abs((i - 0) * (200000 - 95000) / (105 - 0))));
                i++;
            }
        }
        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000, and codes 0 to 100 give 100000 to 200000: 141
        /// entries at 1000 each, with code 0 at index 40.
        /// </summary>
        private void buildVolTable4()
        {
            int i = 168;

            while (i >= 129)
            {
                vt.Vol4ToSMBVal.Add((int)i);
                vt.Vol4.Add((int)(60000 + Math.Abs((i - 168) * (99000 - 60000) / (129 - 168))));
                i--;
            }

            i = 0;
            while (i <= 100)
            {
                vt.Vol4ToSMBVal.Add((int)i);
                vt.Vol4.Add((int)(100000 + Math.Abs((i - 0) * (200000 - 100000) / (100 - 0))));
                i++;
            }
        }
        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000, and codes 0 to 30 give 120000 to 150000: 91
        /// entries, with code 0 at index 60.
        /// </summary>
        private void buildVolTable5()
        {
            int i = 188;

            while (i >= 129)
            {
                vt.Vol5ToSMBVal.Add((int)i);
                vt.Vol5.Add((int)(60000 + Math.Abs((i - 188) * (119000 - 60000) / (129 - 188))));
                i--;
            }

            i = 0;
            while (i <= 30)
            {
                vt.Vol5ToSMBVal.Add((int)i);
                vt.Vol5.Add((int)(120000 + Math.Abs((i - 0) * (150000 - 120000) / (30 - 0))));
                i++;
            }
        }
        /// <summary>
        /// Same lower half as buildVolTable5, then codes 0 to 100 give 120000 to 220000, 161
        /// entries in all. buildRefVolTable2 halves one of these entries, so its base lies between
        /// 30000 and 110000.
        /// </summary>
        private void buildVolTable6()
        {
            int i = 188;

            while (i >= 129)
            {
                vt.Vol6ToSMBVal.Add((int)i);
                vt.Vol6.Add((int)(60000 + Math.Abs((i - 188) * (119000 - 60000) / (129 - 188))));
                i--;
            }

            i = 0;
            while (i <= 100)
            {
                vt.Vol6ToSMBVal.Add((int)i);
                vt.Vol6.Add((int)(120000 + Math.Abs((i - 0) * (220000 - 120000) / (100 - 0))));
                i++;
            }
        }

        /// <summary>
        /// Codes 0 to 990 map to offsets 0 to 99000 in steps of 100, 991 entries. The code equals
        /// the index, so getVol's IndexOf on an offset value gives value / 100; for example, 5000
        /// gives 50.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            int i = 0;

            while (i <= 990)
            {
                vt.VolOffset1ToSMBVal.Add((int)i);
                vt.VolOffset1.Add((int)(i * 100));
                i++;
            }
        }

        /// <summary>
        /// Same layout as buildVolOffsetTable1. VolOffset2 is also the table that getVolDefault and
        /// IsWarningLevel use for several offset items.
        /// </summary>
        private void buildVolOffsetTable2()
        {
            int i = 0;

            while (i <= 990)
            {
                vt.VolOffset2ToSMBVal.Add((int)i);
                vt.VolOffset2.Add((int)(i * 100));
                i++;
            }
        }

        /// <summary>
        /// Feeds item 0x1d, whose warning index is 100.
        /// </summary>
        private void buildVolOffsetTable3()
        {
            int i = 0;

            while (i <= 990)
            {
                vt.VolOffset3ToSMBVal.Add((int)i);
                vt.VolOffset3.Add((int)(i * 100));
                i++;
            }
        }

        /// <summary>
        /// Feeds 0x1e in getVol and setVol; IsWarningLevel and getWarningLevel use this table for
        /// 0x1e through 0x20.
        /// </summary>
        private void buildVolOffsetTable4()
        {
            int i = 0;

            while (i <= 990)
            {
                vt.VolOffset4ToSMBVal.Add((int)i);
                vt.VolOffset4.Add((int)(i * 100));
                i++;
            }
        }

        /// <summary>
        /// Feeds 0x1f in getVol and setVol.
        /// </summary>
        private void buildVolOffsetTable5()
        {
            int i = 0;

            while (i <= 990)
            {
                vt.VolOffset5ToSMBVal.Add((int)i);
                vt.VolOffset5.Add((int)(i * 100));
                i++;
            }
        }

        /// <summary>
        /// Item 0x20 lies outside the constructor's loop, and its gate SystemInfor(32) is empty, so
        /// the constructor does not fill this table.
        /// </summary>
        private void buildVolOffsetTable6()
        {
            int i = 0;

            while (i <= 990)
            {
                vt.VolOffset6ToSMBVal.Add((int)i);
                vt.VolOffset6.Add((int)(i * 100));
                i++;
            }
        }
        #endregion 

        /// <summary>
        /// Fills the vt table for one item id and skips voltage items whose SystemInfor gate is
        /// empty, so on this board most voltage tables stay empty. Ratio tables are built only
        /// while still empty, BuildFSBTable is called on every call with no such check, and the
        /// other builders append.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                #region BUILD RATIO TABLE
                case 0x00://GPU Ratio
                    // The CPU object fills the ratio tables through ref arguments; the Count check
                    // skips the call once a table has entries.
                    if (vt.GPURatio.Count == 0) this.CPU.BuildGPURatioTable(ref  vt.GPURatio);
                    break;
                case 0x03://Ring Ratio
                    if (vt.RingRatio.Count == 0) this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case 0x04://CPU Ratio
                    if (vt.Multiplier.Count == 0) this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                #endregion //BUILD RATIO TABLE

                #region FSB Table
                case 0x05:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                #endregion //FSB Table

                #region VOLTAGE TABLE
                // Each voltage id is tested with SystemInfor of the same number: 0x06 is 6, 0x0B
                // is 11, 0x15 is 21 and 0x17 is 23. Among the voltage items, 0x0B and 0x17 have
                // gates that always return a label, 0x06 and 0x15 build only when sMB contains
                // "Z3", and the rest have empty gates.
                case 0x06://VDD 
                    if (SystemInfor(0x06) != "")
                        buildVolTable1();
                    break;
                case 0x07://VNN
                    if (SystemInfor(0x07) != "")
                        buildVolTable2();
                    break;

                case 0x08://VAA
                    if (SystemInfor(0x08) != "")
                        buildVolTable3();
                    break;

                case 0x09://VCCST
                    if (SystemInfor(0x09) != "")
                        buildVolTable4();
                    break;

                case 0x0A://VCCIN
                    if (SystemInfor(0x0A) != "")
                        buildVolTable5();
                    break;

                case 0x0B://PCH Core
                    if (SystemInfor(0x0B) != "")
                        buildVolTable6();
                    break;//VCC3.3

                case 0x11://VCC_DDR
                    if (SystemInfor(0x11) != "")
                        buildRefVolTable();
                    break;

                // buildRefVolTable2 depends on the VCC3.3 reading and the Vol6 tables, but its
                // gate SystemInfor(18) is empty, so it does not run from the constructor.
                case 0x12://DDR VREF                    
                    if (SystemInfor(0x12) != "")
                        buildRefVolTable2();
                    break;

                case 0x13://DDR VREF CA
                    if (SystemInfor(0x13) != "")
                        buildRefVolTable3();
                    break;

                case 0x14://VCCSA
                    if (SystemInfor(0x14) != "")
                        buildRefVolTable4();
                    break;

                case 0x15://VCC_OC
                    if (SystemInfor(0x15) != "")
                        buildRefVolTable5();
                    break;

                case 0x16://VCCSA2
                    if (SystemInfor(0x16) != "")
                        buildRefVolTable6();
                    break;

                case 0x17://VCC_3.3_PLL
                    if (SystemInfor(0x17) != "")
                        buildRefVolTable7();
                    break;

                case 0x18://DRAM_CH1
                    if (SystemInfor(0x18) != "")
                        buildRefVolTable8();
                    break;

                case 0x19://DRAM_CH2
                    if (SystemInfor(0x19) != "")
                        buildRefVolTable9();
                    break;

                case 0x1a://VCCDSW3.3
                    if (SystemInfor(0x1a) != "")
                        buildRefVolTable10();
                    break;

                case 0x1b:
                    if (SystemInfor(0x1b) != "")
                        buildVolOffsetTable1();
                    break;

                case 0x1c:
                    if (SystemInfor(0x1c) != "")
                        buildVolOffsetTable2();
                    break;

                case 0x1d:
                    if (SystemInfor(0x1d) != "")
                        buildVolOffsetTable3();
                    break;

                case 0x1e:
                    if (SystemInfor(0x1e) != "")
                        buildVolOffsetTable4();
                    break;

                case 0x1f:
                    if (SystemInfor(0x1f) != "")
                        buildVolOffsetTable5();
                    break;

                case 0x20:
                    if (SystemInfor(0x20) != "")
                        buildVolOffsetTable6();
                    break;
                #endregion //VOLTAGE TABLE

                #region FAN TABLE
                // Fan threshold labels run from "100 rpm" to "5000 rpm" in steps of 100, 50
                // entries. Id 0x21 is 33, above the constructor's range.
                case 0x21://Coolpump aberration
                    string s0;
                    for (int i = 1; i <= 50; i++)
                    {
                        s0 = i * 100 + " rpm";
                        csFanThreshold.Add(s0);
                    }
                    break;

                // Both fan-control ids append the same four percentage labels to the one csFanCtl
                // list, so each call adds four entries.
                case 0x3b://CPU Fan Control
                case 0x3c://SYS Fan Control
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                #endregion //FAN TABLE
            }
        }

        /// <summary>
        /// Codes 254 down to 129 give 124000 to 249000, and codes 0 to 127 give 250000 to 377000:
        /// 254 entries at 1000 apiece, with code 0 at index 126.
        /// </summary>
        private void buildRefVolTable()//VCC_DDR
        {
            int i = 254;

            while (i >= 129)
            {
                vt.DDRRefToSMBVal.Add((int)(i));
                vt.DDRRef.Add((int)(124000 + Math.Abs((i - 254) * (249000 - 124000) / (129 - 254))));
                i--;
            }

            i = 0;
            while (i <= 127)
            {
                vt.DDRRefToSMBVal.Add((int)(i));
                vt.DDRRef.Add((int)(250000 + Math.Abs((i - 0) * (377000 - 250000) / (127 - 0))));

                i++;
            }
        }
        /// <summary>
        /// Builds DDRRef2 around half of the current VCC3.3 entry. The lower half covers 12000 up
        /// to base - 500, and the upper half covers base up to 123500, both in steps of 500. Codes
        /// count down from iLowPortionStart to 1 and up from 128.
        /// </summary>
        private void buildRefVolTable2()//DDR VREF
        {
            //get default value
            int nPos = 0;
            // A live read through getVol, which also refreshes m_Vol6 as a side effect; a read
            // that matches no code gives -1 here.
            getVol(0x0B, ref nPos, true);

            // With index 60, Vol6[60] is 120000 and the base is 60000. The index must lie within
            // Vol6, and -1 falls back to a base of 60000.
            long dBaseVal = (nPos >= 0 ? vt.Vol6[nPos] / 2 : 60000);
            const long TMIN = 1;
            long dMinMaxGap = dBaseVal - 500; long TableHalf = 128;

            long dMaximum = dBaseVal;
            // Lower portion of each table uses up to 0x7F instead of 0xFF; clear the tables before filling them
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // With a 60000 base the gap is 59500 and the start is (59500 - 12000) / 500 + 1 = 96,
            // so codes 96 down to 1 hold 12000 up to 59500, rising 500 per step.
            int iLowPortionStart = (int)((dMinMaxGap - 12000) / 500) + 1;

            for (int i = iLowPortionStart; i >= TMIN; i--)
            {
                // Codes above 127 are stored as 127, so a lower half longer than 127 entries
                // repeats that code, and IndexOf finds only the first of them.
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                vt.DDRRef2.Add((int)((12000 + Math.Abs((i - iLowPortionStart) * (dMinMaxGap - 12000) / (TMIN - iLowPortionStart)))));
            }

            // With a 60000 base the end is (123500 - 60000) / 500 + 128 = 255, so codes 128 to 255
            // hold 60000 to 123500 in steps of 500.
            int iHighPortionEnd = (int)((123500 - dMaximum) / 500) + (int)TableHalf;
            for (int i = (int)TableHalf; i <= iHighPortionEnd; i++)
            {
                // Codes above 254 are stored as 254, so with a 60000 base the last entry shares
                // code 254 with the one before it. With a lower base more entries share it, and a
                // read of 254 resolves to the first of them.
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef2.Add((int)(dMaximum + Math.Abs((i - TableHalf) * (123500 - dMaximum) / (iHighPortionEnd - TableHalf))));
            }
        }

        /// <summary>
        /// Stores the layout that buildRefVolTable2 produces for a 60000 base, but in the DDRRef3
        /// lists and without the 254 cap. Codes 96 down to 1 give 12000 to 59500, and codes 128 to
        /// 255 give 60000 to 123500, in steps of 500.
        /// </summary>
        private void buildRefVolTable3()//DDR VREF CA
        {
            int i = 96;

            while (i >= 1)
            {
                vt.DDRRef3ToSMBVal.Add((int)(i));
                vt.DDRRef3.Add((int)(12000 + Math.Abs((i - 96) * (59500 - 12000) / (1 - 96))));
                i--;
            }

            i = 128;
            while (i <= 255)
            {
                vt.DDRRef3ToSMBVal.Add((int)(i));
                vt.DDRRef3.Add((int)(60000 + Math.Abs((i - 128) * (123500 - 60000) / (255 - 128))));

                i++;
            }

        }

        /// <summary>
        /// Same layout as buildVolTable4: codes 168..129 then 0..100 cover 60000 to 200000, with
        /// code 0 at index 40.
        /// </summary>
        private void buildRefVolTable4()//RefVol4
        {
            int i = 168;

            while (i >= 129)
            {
                vt.DDRRef4ToSMBVal.Add((int)i);
                vt.DDRRef4.Add((int)(60000 + Math.Abs((i - 168) * (99000 - 60000) / (129 - 168))));
                i--;
            }

            i = 0;
            while (i <= 100)
            {
                vt.DDRRef4ToSMBVal.Add((int)i);
                vt.DDRRef4.Add((int)(100000 + Math.Abs((i - 0) * (200000 - 100000) / (100 - 0))));

                i++;
            }
        }

        /// <summary>
        /// Same layout as buildVolTable1, including the leading -1 placeholder that makes
        /// getVolDefault return index 0. The exit test needs 152000 - 60000 to stay a multiple of
        /// 500.
        /// </summary>
        private void buildRefVolTable5()//VCC_OC
        {
            long basicVal = 60000;
            long temp = 0;
            long maxTmp = 152000;
            int i = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                temp = basicVal + 500 * i;
                vt.DDRRef5.Add(temp);
                i++;
            } while (temp != maxTmp);
        }

        /// <summary>
        /// Same layout as buildRefVolTable4, with code 0 at index 40.
        /// </summary>
        private void buildRefVolTable6()//RefVol6
        {
            int i = 168;

            while (i >= 129)
            {
                vt.DDRRef6ToSMBVal.Add((int)i);
                vt.DDRRef6.Add((int)(60000 + Math.Abs((i - 168) * (99000 - 60000) / (129 - 168))));
                i--;
            }

            i = 0;
            while (i <= 100)
            {
                vt.DDRRef6ToSMBVal.Add((int)i);
                vt.DDRRef6.Add((int)(100000 + Math.Abs((i - 0) * (200000 - 100000) / (100 - 0))));

                i++;
            }
        }

        /// <summary>
        /// Codes 40 down to 1 give 60000 to 99000, and codes 128 to 228 give 100000 to 200000, 141
        /// entries. Code 128 (0x80) is index 40, the code getVol and setVol swap with 0. The
        /// trailing - 0 inside Math.Abs leaves the value as it is.
        /// </summary>
        private void buildRefVolTable7()//RefVol7
        {
            int i = 40;

            while (i >= 1)
            {
                vt.DDRRef7ToSMBVal.Add((int)i);
                vt.DDRRef7.Add((int)(60000 + Math.Abs((i - 40) * (99000 - 60000) / (1 - 40))));
                i--;
            }

            i = 128;
            while (i <= 228)
            {
                vt.DDRRef7ToSMBVal.Add((int)i);
                vt.DDRRef7.Add((int)(100000 + Math.Abs((i - 128) * (200000 - 100000) / (228 - 128) - 0)));
                i++;
            }
        }

        /// <summary>
        /// Same layout as buildRefVolTable4, with code 0 at index 40.
        /// </summary>
        private void buildRefVolTable8()//RefVol8
        {
            int i = 168;

            while (i >= 129)
            {
                vt.DDRRef8ToSMBVal.Add((int)i);
                vt.DDRRef8.Add((int)(60000 + Math.Abs((i - 168) * (99000 - 60000) / (129 - 168))));
                i--;
            }

            i = 0;
            while (i <= 100)
            {
                vt.DDRRef8ToSMBVal.Add((int)i);
                vt.DDRRef8.Add((int)(100000 + Math.Abs((i - 0) * (200000 - 100000) / (100 - 0))));

                i++;
            }
        }

        /// <summary>
        /// Same layout as buildVolTable3: codes 163..129 then 0..105 cover 60000 to 200000, with
        /// code 0 at index 35.
        /// </summary>
        private void buildRefVolTable9()//DRAM_CH2
        {
            int i = 163;

            while (i >= 129)
            {
                vt.DDRRef9ToSMBVal.Add((int)i);
                vt.DDRRef9.Add((int)(60000 + Math.Abs((i - 163) * (94000 - 60000) / (129 - 163))));
                i--;
            }

            i = 0;
            while (i <= 105)
            {
                vt.DDRRef9ToSMBVal.Add((int)i);
                vt.DDRRef9.Add((int)(95000 + Math.Abs((i - 0) * (200000 - 95000) / (105 - 0))));

                i++;
            }
        }

        /// <summary>
        /// Codes 138 down to 129 give 320000 to 329000, and codes 0 to 80 give 330000 to 410000: 91
        /// entries, with code 0 at index 10.
        /// </summary>
        private void buildRefVolTable10()//RefVol10
        {
            int i = 138;

            while (i >= 129)
            {
                vt.DDRRef10ToSMBVal.Add((int)i);
                vt.DDRRef10.Add((int)(320000 + Math.Abs((i - 138) * (329000 - 320000) / (129 - 138))));
                i--;
            }

            i = 0;
            while (i <= 80)
            {
                vt.DDRRef10ToSMBVal.Add((int)i);
                vt.DDRRef10.Add((int)(330000 + Math.Abs((i - 0) * (410000 - 330000) / (80 - 0))));

                i++;
            }
        }

        /// <summary>
        /// Writes the table entry at pos for the item, the inverse of getVol. pos must be a valid
        /// index for that item's table. Nothing is written when the SystemInfor gate is empty,
        /// apart from the GPIO call the DDR items make first. For the register items, an entry code
        /// of 0x80 is written as 0, matching getVol's read-side mapping.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 0x03://Ring Ratio
                    if (SystemInfor(0x03) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;

                case 0x06://VDD
                    if (SystemInfor(0x06) != "")
                    {
                        // Writes the same value through setVol1 and setRingVol, then sets the INI
                        // "CPU" flag to "on", so later getVol(0x06) calls skip the BIOS and use
                        // getVCoreOffset.
                        setVol1((int)vt.Vol1[pos]);
                        setRingVol((int)vt.Vol1[pos]);
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;

                case 0x07://VNN
                    // The entry is divided by 100 for the register, so 105000 is written as 1050,
                    // which getVol multiplies back.
                    if (SystemInfor(0x07) != "") 
                        pv3203.setVolReg(0x20, (int)vt.Vol2[pos]/100);
                    break;

                case 0x08://VAA
                    // Vol3ToSMBVal holds no 0x80, so the code is written unchanged. The
                    // substitution matters only for DDRRef2 and DDRRef7, the tables that contain
                    // code 128.
                    if (SystemInfor(0x08) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x02, vt.Vol3ToSMBVal[pos] != 0x80 ? vt.Vol3ToSMBVal[pos] : 0);
                    break;

                case 0x09://VCCST
                    if (SystemInfor(0x09) != "")
                        Class_MSISMBService.ByteWrite(0x2a, 0x02, vt.Vol4ToSMBVal[pos] != 0x80 ? vt.Vol4ToSMBVal[pos] : 0);
                    break;

                case 0x0A://VCCIN
                    if (SystemInfor(0x0A) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x03, vt.Vol5ToSMBVal[pos] != 0x80 ? vt.Vol5ToSMBVal[pos] : 0);
                    break;

                // Moves the VCC3.3 register toward pos by at most five table positions per write,
                // after reading the current index first. From 60 to 72 it writes indexes 65, 70
                // and 72; from 60 to 48 it writes 55, 50 and 48. When pos equals the current
                // index, the ascending branch writes once. The writes follow one another with no
                // pause between steps.
                case 0x0B:
                    if (SystemInfor(0x0B) != "")
                    {
                        int cur_pos = 0;
                        // Re-reads the hardware to find the starting index. A read with no table
                        // match gives -1, and pos is then written directly.
                        this.getVol(0x0B, ref cur_pos, true);
                        if (cur_pos < 0)
                            cur_pos = pos;
                        if (pos >= cur_pos)
                        {
                            do
                            {
                                cur_pos = pos > cur_pos + 5 ? cur_pos + 5 : pos;
                                Class_MSISMBService.ByteWrite(0x26, 0x01, vt.Vol6ToSMBVal[cur_pos] != 0x80 ? vt.Vol6ToSMBVal[cur_pos] : 0);
                            } while (pos != cur_pos);
                        }
                        else
                        {
                            do
                            {
                                cur_pos = pos < cur_pos - 5 ? cur_pos - 5 : pos;
                                Class_MSISMBService.ByteWrite(0x26, 0x01, vt.Vol6ToSMBVal[cur_pos] != 0x80 ? vt.Vol6ToSMBVal[cur_pos] : 0);
                            } while (pos != cur_pos);
                        }
                    }
                    break;

                case 0x11://VCC_DDR
                    // The GPIO call runs before the gate check, so it happens even though
                    // SystemInfor(17) is empty and no byte is written.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(0x11) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x03, vt.DDRRefToSMBVal[pos] != 0x80 ? vt.DDRRefToSMBVal[pos] : 0);
                       
                    break;

                // Writes the DDRRef2 code for pos; code 128 goes out as 0, the value getVol maps
                // back to 0x80. The GPIO call again comes before the empty gate.
                case 0x12://DDR VREF
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(0x12) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x01, vt.DDRRef2ToSMBVal[pos] != 0x80 ? vt.DDRRef2ToSMBVal[pos] : 0);
                    break;

                // Uses DDRRef2's codes for register 0x28/0x02, matching getVol's lookup for this
                // item.
                case 0x13://DDR VREF CA
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(0x13) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x02, vt.DDRRef2ToSMBVal[pos] != 0x80 ? vt.DDRRef2ToSMBVal[pos] : 0);
                    break;

                case 0x14://VCCSA(VCCST)
                    if (SystemInfor(0x14) != "")
                        Class_MSISMBService.ByteWrite(0x2a, 0x01, vt.DDRRef4ToSMBVal[pos] != 0x80 ? vt.DDRRef4ToSMBVal[pos] : 0);
                    break;

                // setGTVol receives the entry, and the INI "GPU" flag is set to "on", after which
                // getVol(0x15) reads getGTOffset rather than the BIOS. At index 0 the value passed
                // is the -1 placeholder.
                case 0x15://KAB GT(VCC_OC)
                    if (SystemInfor(0x15) != "")
                    {
                        setGTVol((int)vt.DDRRef5[pos]);
                        read_INI.IniWriteValue("VOL", "GPU", "on");
                    }
                    break;

                case 0x16://VCCSA2
                    if (SystemInfor(0x16) != "")
                        Class_MSISMBService.ByteWrite(0x2a, 0x03, vt.DDRRef6ToSMBVal[pos] != 0x80 ? vt.DDRRef6ToSMBVal[pos] : 0);
                    break;

                case 0x17://VCC_3.3_PLL
                    // Code 128 is written as 0, and getVol reads 0 back as 0x80, which is index
                    // 40.
                    if (SystemInfor(0x17) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x02, vt.DDRRef7ToSMBVal[pos] != 0x80 ? vt.DDRRef7ToSMBVal[pos] : 0);
                    break;

                case 0x18://DRAM_CH1
                    if (SystemInfor(0x18) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x03, vt.DDRRef8ToSMBVal[pos] != 0x80 ? vt.DDRRef8ToSMBVal[pos] : 0);
                    break;

                case 0x19://DRAM_CH2
                    if (SystemInfor(0x19) != "")
                        Class_MSISMBService.ByteWrite(0x2a, 0x03, vt.DDRRef9ToSMBVal[pos] != 0x80 ? vt.DDRRef9ToSMBVal[pos] : 0);
                    break;

                case 0x1a://VCCDSW3.3
                    if (SystemInfor(0x1a) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x01, vt.DDRRef10ToSMBVal[pos] != 0x80 ? vt.DDRRef10ToSMBVal[pos] : 0);
                    break;

                // The offset indexes passed to setVolOffset follow getVol's mapping: 0x1b uses 0,
                // 0x1c uses 2, 0x1d uses 1, and the rest use 3 to 5. The value sent is the table
                // entry, so pos 50 sends 5000.
                case 0x1b:
                    if (SystemInfor(0x1b) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;

                case 0x1c:
                    if (SystemInfor(0x1c) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;

                case 0x1d:
                    if (SystemInfor(0x1d) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;

                case 0x1e:
                    if (SystemInfor(0x1e) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;

                case 0x1f:
                    if (SystemInfor(0x1f) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;

                case 0x20:
                    if (SystemInfor(0x20) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Answers feature queries by id. A non-empty string enables an item and doubles as its
        /// label, an empty one disables it, and an id without a case returns empty. getVol, setVol,
        /// getTemp and buildTable pass their hex item ids here, so those ids land on the decimal
        /// cases below; for example, 0x0B lands on case 11.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string value = "";

            switch (info)
            {
                // Ids 100 to 105 return fixed identification strings, except 101 and 103, which
                // return sMB, and 105, which returns GetSuperIO's result.
                case 100:
                    value = "Intel";
                    break;
                case 101:
                    value = sMB;
                    break;
                case 102:
                    value = "Intel";
                    break;
                case 103:
                    value = sMB;
                    break;
                case 104:
                    value = "Nuvoton";
                    break;
                case 105:
                    value = GetSuperIO();
                    break;

                // Ring Ratio is hidden whenever LockMailBox returns true; the same test hides its
                // label in OC_HW_Item.
                case 3://"Ring Ratio" ： AC01   
                    value = this.CPU.LockMailBox() ?  "" : "Ring Ratio";
                    break;

                case 4://"CPU Ratio" ： AC02
                    value = "CPU Ratio";
                    break;

                case 1:
                    value = "1";
                    break;

                case 2:
                    value = "1";
                    break;

                // Items gated on sMB containing "Z3" (ids 5, 6, 21 and 77) are enabled only when
                // sMB holds that substring.
                case 5:// "x35 show FSB overclocking range,others show base clock" ： AC19 
                    value = sMB.Contains("Z3") ? "Base Clock (MHz)" : "";
                    break;

                case 36://"VAA+Offset"
                    value = "1";
                    break;

                case 39://"DRAM+Offset"
                    value = "1";
                    break;

                case 6: //"CPU Core"
                    value = sMB.Contains("Z3") ? "CPU Core voltage" : "";
                    break;
                    
                // An id whose case only breaks returns empty, which disables the matching getVol,
                // setVol and buildTable paths; for example, 7 covers VNN (0x07) and 17 covers
                // VCC_DDR (0x11).
                case 7://"CPU Ringbus"
                    break;

                case 8://"CPU S.A."
                    break;

                case 9://"CPU I/O"
                    break;
                    
                case 10://"PCH Core"
                    break;

                case 11://"DRAM"
                    value = "DRAM voltage";
                    break;

                case 16://"DDR VREF"
                    value = "DDR VREF";
                    break;
                    
                case 17://"CPU Standard"
                    break;
                    
                case 18://"DDR VTT"
                    break;
                    
                case 19://"DDR VTTCA"
                    break;
                    
                case 20://"VCCSA"
                    break;
                    
                case 21://"GT voltage"
                    value = sMB.Contains("Z3") ? "GT voltage" : "";
                    break;
                    
                case 22://"VCCAUX"
                    break;
                    
                case 23://"PCH voltage"
                    value = "PCH voltage";
                    break;
                    
                case 24://"CPU PLL Freqn"
                    break;
                    
                case 25://"MC PLL Reqn"
                    break;
                    
                case 26://"CPU RPLL V Freqn"
                    break;
                    
                case 27://"Vcore+Offset"
                    break;
                    
                case 28://"VCNN+Offset"
                    break;
                    
                case 29://"VAA+Offset"
                    break;
                    
                case 30://"VCCSA+Offset"
                    break;
                    
                case 31://"VCCIO+Offset"
                    break;
                    
                case 32://"DRAM+Offset"
                    break;
                    
                case 42://"V_DDR_MEAS" M7i CHA DDR4 Channel 1
                    break;
                    
                case 43://"V_DDRD2_MEAS" M7i CHA DDR4 Channel 2
                    break;
                    
                case 44://"CPU VTT_DDR CPU(IMC) DRAM Vtt ,VCC 0.600 nominal， M7i CPU VTT_DDR
                    break;
                    
                case 45://"VPP" CPU VPP ,VCC = 2.500 nominal，
                    break;
                    
                case 46://"VDD2_IMC(VCCIO)"
                    break;
                    
                case 47://"CPU VCCSA"
                    break;
                    
                case 48://"CPU GT" M7i CHB DDR4 Channel 1
                    break;
                    
                case 33://"CPU_GT"
                    break;
                    
                case 59://"CPU 1 Fan"
                    value = "CPU fan 1";
                    break;
                    
                case 60://"CPU 2 Fan"
                    break;
                    
                case 61://"System 1 Fan"
                    value = "SYS fan 1";
                    break;
                    
                case 62://"System 2 Fan"
                    break;
                    
                case 63://"System 3 Fan"
                    break;
                    
                case 64://"System 4 Fan"
                    break;
                    
                case 65://"System 5 Fan"
                    break;
                    
                case 70://USB PD chip,For M7i，BridgeChip：FE273
                    break;
                    
                // Case 76 enables the voltage section as a whole, while 77, the offsets, also
                // needs "Z3" in sMB.
                case 76://Voltage all
                    value = "1";
                    break;
                    
                case 77://Voltage Offset
                    value = sMB.Contains("Z3") ? "1" : "";
                    break;
                    
                case 79://LED Control
                    value = "";
                    break;
                    
                // Labels 81, 82, 83 and 93 are the gates for getTemp's 0x51, 0x52, 0x53 and 0x5d;
                // ids 84 to 87 have no case, so SYSTEM 2 to 5 are not read.
                case 81://Temperature Monitors [ CPU ]
                    value = "CPU";
                    break;
                    
                case 93://Temperature Monitors [ CPU socket2 ]
                    value = "CPU socket";
                    break;
                    
                case 82://Temperature Monitors [ SYSTEM ]
                    value = "System";
                    break;
                    
                case 83://Temperature Monitors [ NB ] M7i NB
                    value = "MOS";
                    break;

                case 96:
                    value = "Realtek";
                    break;   // Sound Chipset

                case 97:
                    break;

                case 99:
                    value = "Realtek";
                    break;   // Network Chipset

                case 109:
                    value = "1";
                    break;         
                // Case 111 tests the top bit of the byte from get_NewBios: 0x85 >> 7 is 1 and
                // gives "1", while 0x7F gives "". NewBios is declared here but is scoped to the
                // whole switch block, so case 110 assigns it without declaring it again.
                case 111:

                    byte NewBios = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    value = (NewBios >> 7) == 1 ? "1" : "";
                    break;
                case 110:
                    // Case 110 masks bit 6 before shifting, so any byte with 0x40 set gives "1";
                    // for example, 0x4C & 0x40 is 0x40, and 0x40 >> 6 is 1.
                    NewBios = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    NewBios &= 0x40;
                    value = (NewBios >> 6) == 1 ? "1" : "";
                    break;             
            }
            return value;
        }

        /// <summary>
        /// Returns the display label for an item id, or empty to hide it. The Ring Ratio and "Z3"
        /// tests follow SystemInfor, but most ids, including 4 and 5, return empty here. Localized
        /// labels come from WPF application resources, so FindResource throws if a key is missing,
        /// and the string cast needs the resource to be a string.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string value = "";

            switch (info)
            {
                case 3://"Ring Ratio" ： AC01
                    value = this.CPU.LockMailBox() ? "" : (string)Application.Current.FindResource("m_Ringratio");
                    break;

                case 6: //"CPU Core"
                    value = sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_CPUCore_V") : "";
                    break;
                    
                case 7://"CPU Ringbus"
                    break;

                case 8://"CPU S.A."
                    break;

                case 9://"CPU I/O"
                    break;
                    
                case 10://"PCH Core"
                    break;

                case 11://"DRAM"
                    value = (string)Application.Current.FindResource("m_DRAM_V");
                    break;

                case 16://"DDR VREF"
                    value = "DDR VREF";
                    break;
                    
                case 17://"CPU Standard"
                    break;
                    
                case 18://"DDR VTT"
                    break;
                    
                case 19://"DDR VTTCA"
                    break;
                    
                case 20://"VCCSA"
                    break;
                    
                case 21://"GT voltage"
                    value = sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_GT_V") : "";
                    break;
                    
                case 22://"VCCAUX"
                    break;
                    
                case 23://"PCH voltage"
                    value = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                    
                case 24://"CPU PLL Freqn"
                    break;
                    
                case 25://"MC PLL Reqn"
                    break;
                    
                case 26://"CPU RPLL V Freqn"
                    break;
                    
                case 27://"Vcore+Offset"
                    break;
                    
                case 28://"VCNN+Offset"
                    break;
                    
                case 29://"VAA+Offset"
                    break;
                    
                case 30://"VCCSA+Offset"
                    break;
                    
                case 31://"VCCIO+Offset"
                    break;

                case 32://"DRAM+Offset"
                    break;

                case 42://"V_DDR_MEAS" M7i CHA DDR4 Channel 1
                    break;
                    
                case 43://"V_DDRD2_MEAS" M7i CHA DDR4 Channel 2
                    break;
                    
                case 44://"CPU VTT_DDR CPU(IMC) DRAM Vtt ,VCC 0.600 nominal， M7i CPU VTT_DDR
                    break;
                    
                case 45://"VPP" CPU VPP ,VCC = 2.500 nominal，
                    break;
                    
                case 46://"VDD2_IMC(VCCIO)"
                    break;
                    
                case 47://"CPU VCCSA"
                    break;
                    
                case 48://"CPU GT" nM7i CHB DDR4 Channel 1
                    break;

                case 59://"CPU 1 Fan"
                    value = "CPU fan 1";
                    break;

                case 60://"CPU 2 Fan"
                    break;

                case 61://"System 1 Fan"
                    value = "SYS fan 1";
                    break;
                    
                case 62://"System 2 Fan"
                    break;
                    
                case 63://"System 3 Fan"
                    break;
                    
                case 64://"System 4 Fan"
                    break;
                    
                case 65://"System 5 Fan"
                    break;
                    
                // Some labels differ from SystemInfor's for the same id, as here with "CPU core"
                // against "CPU". Id 82 is localized here but fixed text in SystemInfor.
                case 81://"CPU Core" based on hw_chipmonitor detected  Temperature Monitors [ CPU ]
                    value = "CPU core";
                    break;

                case 93://Temperature Monitors [ CPU socket2 ]
                    value = "CPU socket";
                    break;

                case 82://Temperature Monitors [ SYSTEM ]
                    value = (string)Application.Current.FindResource("m_SYS");
                    break;
                    
                case 83://Temperature Monitors [ MOS ]
                    value = "MOS";
                    break;
                    
                // Ids 4 and 5 are enabled in SystemInfor (5 only with "Z3") yet have no label
                // here.
                case 4://"CPU Ratio" ： AC02
                    break;

                case 5://"x35 show FSB overclocking range,others show base clock" ： AC19
                    break;

                case 12://"CPU Ringbus"
                    break;

                case 13://"CPU S.A."
                    break;

                case 14://"CPU I/O"
                    break;

                case 15://"PCH Core"
                    break;

                case 33://"CPU GT"
                    break;

                case 34://"Vcore+Offset"
                    break;

                case 35://"VCNN+Offset"
                    break;

                case 36://"VAA+Offset"
                    break;

                case 37://"VCCSA+Offset"
                    break;

                case 38://"VCCIO+Offset"
                    break;

                case 39://"DRAM+Offset"
                    break;

                case 40://"VCCSA2"
                    break;

                case 41://"PCH_3.3V_AUX"
                    break;

                case 49://"V_DDR_MEAS" M7i CHA DDR4 Channel 1
                    break;

                case 50://"V_DDRD2_MEAS" M7i CHA DDR4 Channel 2
                    break;

                case 51://"VTT_DDR" CPU(M7i IMC_DRAM) side
                    break;

                case 52://"VPP" CPU(M7i IMC_DRAM) side
                    break;

                case 53://"VDD2_IMC(VCCIO)"
                    break;

                case 54://"VCCSA" CPU side
                    break;

                case 55://"VCCGT" CPU(M7i IMC_GT) side
                    break;

                case 56://"VCC_3.3V_AUX" CPU side
                    break;

                case 57://"RSVD_DIMM_GH"
                    break;

                case 58://"RSVD_DIMM_JK"
                    break;

                case 66://"System 1 Fan Always Max"
                    break;

                case 67://"System 2 Fan Always Max"
                    break;

                case 68://"System 3 Fan Always Max"
                    break;

                case 69://"System 4 Fan Always Max"
                    break;

                case 70://"System 5 Fan Always Max"
                    break;

                case 71://"CPU Fan Always Max"
                    break;

                case 72://"CPU2 Fan Always Max"
                    break;
                    
                case 73://"Type C ?PSI_N Pin"
                    break;
                    
                case 74://"Type C ?RNDIS Switch"
                    break;
                    
                case 75://"Tick Every Step / 0: Tick Every Second"
                    break;
                    
                case 76://"Voltage all"
                    break;
                    
                case 77://"Voltage Offset" Remove to Utility
                    break;

                case 78://"PD_ I_Vnet Voltage mode" Remove to Utility
                    break;
                    
                case 79://"LED Control"
                    break;
                    
                case 80://"Fan Control"
                    break;

            }
            return value;
        }
    }
}
