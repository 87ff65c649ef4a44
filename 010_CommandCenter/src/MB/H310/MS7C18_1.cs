/*
 * Provides the board-specific side of the Mainboard contract. It builds lookup tables that pair
 * each selectable voltage with the raw code a register holds. It also reads temperatures and
 * voltages through the super-I/O, ByteRead/ByteWrite, BIOS-data and CPU services, and writes new
 * settings back. SystemInfor acts as the gate: most hardware reads, writes and table builds are
 * skipped when it returns an empty string for an item id. getVol turns a raw reading into a
 * position in a vt list, returned through pos1, plus a value. setVol, getVolDefault,
 * IsWarningLevel and getWarningLevel all work in those same positions. An INI file records when
 * the core or GT voltage was set through setVol, and that flag changes where getVol(6) and
 * getVol(21) take their values from.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

using CommandCenter.Class;

namespace CommandCenter.MB.H310
{
    /// <summary>
    /// Every override switches on an integer item id, and an id that matches no case gets a neutral
    /// result. That result is 0 from getTemp and getVol, -1 from getVolDefault, false from
    /// IsWarningLevel, an empty string from SystemInfor and OC_HW_Item, and untouched ref arguments
    /// from getWarningLevel. The vt lists are filled once in the constructor, and every later
    /// lookup depends on them being populated first.
    /// </summary>
    internal class MS7C18_1:Mainboard
    {
        /// <summary>
        /// control mode check table.
        /// </summary>
        public MS7C18_1()
        {
            // Hold the raw fan-mode bytes read from registers 93 and 94, so they can be masked and
            // written back unchanged apart from one bit.
            int nPWM = 0, nSWM = 0;

            // getVol cases 3, 6 and 21 read this file and setVol cases 6 and 21 write it, so it
            // must exist before any of them runs. The constructor creates it ahead of the table
            // build.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");

          
            // Runs buildTable for item ids 0 through 31, because the upper bound of Parallel.For
            // is exclusive. Iterations may run concurrently and in any order, and Parallel.For
            // returns only after all of them finish. As a result, the fan register writes below
            // always see completed tables.
            Parallel.For(0, 32, i =>
            {
                // Casting the id to SYSTEMINFOR gives the member name in the log. An id with no
                // named member prints as its plain number, because that is what Enum.ToString
                // does.
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });

            //CPU FAN1 PWM
            nPWM = Class_PELRAVELSuperIOService.hw_getnFanMode(0, 93);

            //SYS FAN1 PWM
            nSWM = Class_PELRAVELSuperIOService.hw_getnFanMode(0, 94);

            // 0xF7 clears bit 3 and keeps the other seven bits. For example, 0x0C becomes 0x04,
            // and 0x07 stays 0x07.
            nPWM &= 0xF7;
            nSWM &= 0xF7;

            // Writes the masked values back to the same bank-0 registers, 93 and 94, that were
            // read above. Because this is a read-modify-write, only bit 3 changes.
            Class_PELRAVELSuperIOService.hw_setnFanMode(0,93,nPWM);
            Class_PELRAVELSuperIOService.hw_setnFanMode(0, 94, nSWM);

            // These register numbers feed getTemp. nCPUtemp2 is read for id 93 and nNBtemp for id
            // 83, both through hw_GetnVolt.
            nCPUtemp2 = 0x91;
            nNBtemp = 0x92;

            // System fan 1 is described by a register number, a bank and a speed value, which are
            // stored together here.
            nSysFan1 = 0xC0;
            nSysFan1_Bank = (byte)1;
            nSysFan1_Speed = (byte)0x01;

            // Default fan state for system fan 1 is mode 0 with a speed value of 63.
            nDefaultSysFan_1 = 0;  //default mode
            nDefaultSysFanSpeed_1 = 63;
        }


        /// <summary>
        /// With bHWAction false, each case returns the value cached from the last hardware read,
        /// without touching hardware. With it true, the reading is refreshed first, but only when
        /// SystemInfor reports the item as supported. Ids 94 and 95 always query the CPU service
        /// directly, and an unknown id returns 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int iRet = 0;

            switch (Temp)
            {
                case 81: // Get CPU1 Temperature
                    if (bHWAction)
                    {
                        // When SystemInfor returns an empty string for the id, the sensor is
                        // skipped and the previous cached value is returned.
                        if (SystemInfor(81) != "")
                        {
                            m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp);
                            // Treats a raw reading of 0 or 0xFF as invalid and replaces it with
                            // the CPU service's Tjmax minus its core reading. For example, 100 and
                            // 55 give 45.
                            if (m_CPUTemp == 0 || m_CPUTemp == 0xff) m_CPUTemp =  Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();  
                        }
                    }

                    iRet = m_CPUTemp;
                    break;
                case 93: // Get CPU2 Temperature
                    if (bHWAction)
                    {
                        if (SystemInfor(93) != "")
                        {
                            m_CPUTemp2 = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp2);
                            // Uses the same invalid-reading fallback as the CPU1 case, but reads
                            // from the register held in nCPUtemp2.
                            if (m_CPUTemp2 == 0 || m_CPUTemp2 == 0xff) m_CPUTemp2 = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp(); 
                        }
                    }

                    iRet = m_CPUTemp2;
                    break;
                case 82: // Get SYSTemperature1 Temperature
                    if (bHWAction)
                    {
                        if (SystemInfor(82) != "")
                        {
                            // Unlike the other system sensors, this one is read with
                            // hw7_GetTemperature rather than hw_GetnVolt. iRet is reused as
                            // scratch here and is overwritten by the cached value below.
                            iRet = Class_PELRAVELSuperIOService.hw7_GetTemperature(0);

                            // A reading of 255 or more is rejected and the earlier value is kept.
                            // So a raw 255 leaves, say, a cached 41 in place, while 40 replaces
                            // it.
                            m_SYSTemp = iRet < 255 ? iRet : m_SYSTemp;
                        }
                    }

                    iRet = m_SYSTemp;
                    break;
                case 83: // Get NB Temperature
                    if (bHWAction)
                    {
                        if (SystemInfor(83) != "")
                        {
                            iRet = Class_PELRAVELSuperIOService.hw_GetnVolt(nNBtemp);
                            // Applies the same rule of rejecting 255 and above, so a failed read
                            // never overwrites a good cached reading.
                            m_NBTemp = iRet < 255 ? iRet : m_NBTemp;
                        }
                    }

                    iRet = m_NBTemp;
                    break;
                case 84: // Get SYSTemperature2 Temperature
                    if (bHWAction)
                    {
                        if (SystemInfor(84) != "")
                        {
                            // The system sensors 2 to 5 read the register numbers held in
                            // nSystemp2 to nSystemp5, each with its own cache field.
                            iRet = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp2);
                            m_SYSTemp2 = iRet < 255 ? iRet : m_SYSTemp2;
                        }
                    }

                    iRet = m_SYSTemp2;
                    break;
                case 85: // Get SYSTemperature3 Temperature
                    if (bHWAction)
                    {
                        if (SystemInfor(85) != "")
                        {
                            iRet = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp3);
                            m_SYSTemp3 = iRet < 255 ? iRet : m_SYSTemp3;
                        }
                    }

                    iRet = m_SYSTemp3;
                    break;
                case 86: // Get SYSTemperature4 Temperature
                    if (bHWAction)
                    {
                        if (SystemInfor(86) != "")
                        {
                            iRet = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp4);
                            m_SYSTemp4 = iRet < 255 ? iRet : m_SYSTemp4;
                        }
                    }

                    iRet = m_SYSTemp4;
                    break;
                case 87: // Get SYSTemperature5 Temperature
                    if(bHWAction)
                    {
                        if (SystemInfor(87) != "")
                        {
                            iRet = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp5);
                            m_SYSTemp5 = iRet < 255 ? iRet : m_SYSTemp5;
                        }
                    }  

                    iRet = m_SYSTemp5;
                    break;  
                case 94: // Get Current CPU Temperature
                        // Ids 94 and 95 ignore bHWAction and the SystemInfor gate and always make
                        // a live query.
                        iRet = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case 95: // Get CPU Temperature TJ-MAX
                        iRet = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;  

            }

            return iRet;
        }

        /// <summary>
        /// Each case refreshes a cached field when bHWAction is true and the item is supported. It
        /// also sets pos1 to that value's index in the matching vt list, so setVol can later be
        /// called with the same index. pos1 stays 0 when nothing is read and becomes -1 when a
        /// reading is not in the table. The result is the cached value divided by 100000, so 120000
        /// comes back as 1.2.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float fRet = 0;
            byte bSMBCode=0;
            List<string> bRegCode = new List<string>();
            string strRet = "";
            bool bFind = false;

            // Resets pos1 so a skipped or unmatched case reports index 0 instead of whatever the
            // caller passed in.
            pos1 = 0; // default value for 'index' from cpu ring/GT ratio

            switch (Vol)
            {
                case 3: // Get Ring Ratio index

                    if (bHWAction)
                    {
                        if (SystemInfor(3) != "")
                        {
                            // An INI value in the VOL section takes priority. The BIOS is queried
                            // only when that entry is blank or whitespace.
                            strRet = read_INI.IniReadValue("VOL", "Ring");
                            if (string.IsNullOrWhiteSpace(strRet))
                            {
                                // GetBIOS sets bFind to say whether the named item exists. When it
                                // does not, or when the text cannot be parsed, the ratio becomes
                                // -1.
                                strRet = Class_MSIBIOSDataService.GetBIOS(ref bRegCode, "Ring Ratio", ref bFind);

                                if (bFind)
                                {
                                    try
                                    {
                                        fRet = Class_LogMessage.StringToInt(strRet); 

                                    }
                                    catch (Exception)
                                    {
                                        fRet = -1;
                                    }
                                }
                                else
                                {
                                    fRet = -1;
                                }
                            }
                            else
                            {
                                // Convert.ToInt16 parses the INI text. This sits outside the try
                                // block, so non-numeric text there throws out of getVol.
                                fRet = Convert.ToInt16(strRet);
                            }

                            // Finds the ratio's position in RingRatio. A ratio of -1, or one not
                            // in the list, gives -1.
                            pos1 = vt.RingRatio.IndexOf(fRet);
                        }
                    }

                    // fRet is the index here, not a voltage, and the shared division at the end
                    // still applies. Index 12 therefore comes back as 0.00012, and callers get the
                    // plain index from pos1.
                    fRet = pos1;
                    break;
                case 6: // Get CPU core voltage

                    if (bHWAction)
                    {
                        if (SystemInfor(6) != "")
                        {
                            // The "on" flag is written by setVol case 6. Once it is set, the BIOS
                            // value is ignored and getVCoreOffset supplies the reading.
                            if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                            {
                                strRet = Class_MSIBIOSDataService.GetBIOS(ref bRegCode, "CPU Core Voltage", ref bFind);

                                if (!bFind)
                                {
                                    // The second lookup uses the item name with a trailing space,
                                    // under the "Overclocking" group, through GetBIOSC.
                                    strRet = Class_MSIBIOSDataService.GetBIOSC(ref bRegCode, "CPU Core Voltage ", "Overclocking", ref bFind);
                                }

                                if (bFind)
                                {
                                    try
                                    {
                                        int iVol = (int)Class_LogMessage.StringToInt(strRet);

                                        // A positive parsed value is scaled by 100 into table
                                        // units, so 1200 becomes 120000 and is returned as 1.2.
                                        // Zero, a negative value or a parse failure falls back to
                                        // getVCoreOffset.
                                        m_Vol1 = iVol > 0 ? iVol * 100 : getVCoreOffset();
                                    }
                                    catch (Exception)
                                    {
                                        m_Vol1 = getVCoreOffset();
                                    }
                                }
                                else
                                {
                                    m_Vol1 = getVCoreOffset();
                                }
                            }
                            else
                            {
                                m_Vol1 = getVCoreOffset();
                            }

                            // Snaps the value to the Vol1 entry that GetVoltageDiscount ranks
                            // lowest against it, then takes that entry's index. First throws on an
                            // empty list, so Vol1 must already be built. buildTable builds it
                            // under the same SystemInfor(6) check.
                            pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());

                            // The stored value is replaced by the table entry itself, so later
                            // reads return exactly a selectable step.
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            {
                                m_Vol1 = vt.Vol1[pos1];                      
                            }

                        }
                    }

                    fRet = m_Vol1;

                    break;
                case 7: // Get CPU core voltage

                    if (bHWAction)
                    {
                        if (SystemInfor(7) != "")
                        {
                            // The register value is scaled by 100 into table units and snapped to
                            // the nearest Vol2 entry. setVol case 7 divides by 100 when writing it
                            // back.
                            m_Vol2 = pv3203.getVolReg(0x20) * 100;
                            m_Vol2 = vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First();
                            pos1 = vt.Vol2.IndexOf(m_Vol2);
                        }
                    }

                    fRet = m_Vol2;
                    break;
                case 8: // Get GT Voltage

                    if (bHWAction)
                    {
                        if (SystemInfor(8) != "")
                        {
                            // The raw code is looked up in Vol3ToSMBVal, whose codes run 163 down
                            // to 129 and then 0 to 105. Code 0x80 is not in that list, so it is
                            // read as 0, which is index 35, or 95000.
                            bSMBCode = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 2));
                            if (bSMBCode == 0x80) bSMBCode = 0;
                            pos1 = vt.Vol3ToSMBVal.IndexOf(bSMBCode);
                            // A code not found gives pos1 -1, and the bounds check then keeps the
                            // previous m_Vol3.
                            if (pos1 >= 0 && pos1 < vt.Vol3.Count()) m_Vol3 = vt.Vol3[pos1];
                        }
                    }

                    fRet = m_Vol3;
                    break;
                case 9: // Get CPU PLL(SA) Voltage

                    if (bHWAction)
                    {
                        if (SystemInfor(9) != "")
                        {
                            bSMBCode = Convert.ToByte(Class_MSISMBService.ByteRead(0x2a, 2));
                            if (bSMBCode == 0x80) bSMBCode = 0;
                            pos1 = vt.Vol4ToSMBVal.IndexOf(bSMBCode);
                            if (pos1 >= 0 && pos1 < vt.Vol4.Count()) m_Vol4 = vt.Vol4[pos1];

                        }
                    }

                    fRet = m_Vol4;

                    break;
                case 10: // Get PCH voltage

                    if (bHWAction)
                    {
                        if (SystemInfor(10) != "")
                        {
                            // Cases 10, 11, 23 and 26 all read ports on the 38 address. Case 11
                            // and case 26 read the same port, 1, and interpret it through
                            // different tables.
                            bSMBCode = Convert.ToByte(Class_MSISMBService.ByteRead(38, 3));
                            if (bSMBCode == 0x80) bSMBCode = 0;
                            pos1 = vt.Vol5ToSMBVal.IndexOf(bSMBCode);
                            if (pos1 >= 0 && pos1 < vt.Vol5.Count()) m_Vol5 = vt.Vol5[pos1];
                        }
                    }

                    fRet = m_Vol5;

                    break;
                case 11: // Get DRAM Voltage

                    if (bHWAction)
                    {
                        if (SystemInfor(11) != "")
                        {
                            // Example: code 150 is index 38 in Vol6ToSMBVal, because 188 minus 150
                            // is 38. That entry is 98000, so the call returns 0.98. Code 0, or
                            // 0x80 read as 0, is index 60, which is 120000.
                            bSMBCode = Convert.ToByte(Class_MSISMBService.ByteRead(38, 1));
                            if (bSMBCode == 0x80) bSMBCode = 0;
                            pos1 = vt.Vol6ToSMBVal.IndexOf(bSMBCode);
                            if (pos1 >= 0 && pos1 < vt.Vol6.Count()) m_Vol6 = vt.Vol6[pos1];
                        }

                    }

                    fRet = m_Vol6;
                    break;
                case 17: // Get VDDC_CPU_IO

                    if (bHWAction)
                    {
                        if (SystemInfor(17) != "")
                        {
                            bSMBCode = Convert.ToByte(Class_MSISMBService.ByteRead(40, 3));
                            if (bSMBCode == 0x80) bSMBCode = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(bSMBCode);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }

                    fRet = m_RefVol1;

                    break;
                case 18: // Get VCORE_SW_BIAS

                    if (bHWAction)
                    {
                        if (SystemInfor(18) != "")
                        {
                            bSMBCode = Convert.ToByte(Class_MSISMBService.ByteRead(40, 1));
                            // This table maps the other way, turning a read of 0 into 0x80. In
                            // DDRRef2ToSMBVal, 0x80 is the first code of the upper segment, so a
                            // zero read lands on the midpoint, for example index 96 and 60000.
                            // setVol case 18 turns 0x80 back into 0 when writing.
                            if (bSMBCode == 0) bSMBCode = 0x80;
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(bSMBCode);    
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol2 = vt.DDRRef2[pos1];
  
                        }
                    }

                    fRet = m_RefVol2;
                    break;
                case 19: // Get VCCSFA of Ring

                    if (bHWAction)
                    {
                        if (SystemInfor(19) != "")
                        {
                            // Case 19 shares the DDRRef2 table and its 0-to-0x80 rule with case
                            // 18. It reads port 2 of the 40 address instead of port 1.
                            bSMBCode = Convert.ToByte(Class_MSISMBService.ByteRead(40, 2));
                            if (bSMBCode == 0) bSMBCode = 0x80;
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(bSMBCode); 
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol3 = vt.DDRRef2[pos1];
                        }
                    }

                    fRet = m_RefVol3;
                    break;
                case 20: // Get VCCIO

                    if (bHWAction)
                    {
                        if (SystemInfor(20) != "")
                        {
                            bSMBCode = Convert.ToByte(Class_MSISMBService.ByteRead(42, 1));
                            if (bSMBCode == 0x80) bSMBCode = 0;
                            pos1 = vt.DDRRef4ToSMBVal.IndexOf(bSMBCode);  
                            if (pos1 >= 0 && pos1 < vt.DDRRef4.Count()) m_RefVol4 = vt.DDRRef4[pos1];
                        }
                    }

                    fRet = m_RefVol4;
                    break;
                case 21: // Get GT Voltage offset

                    if (bHWAction)
                    {
                        if (SystemInfor(21) != "")
                        {
                            // Mirrors case 6 for the GT value. The "on" flag comes from setVol
                            // case 21, and getGTOffset is the fallback whenever the BIOS is not
                            // used or gives nothing positive.
                            if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                            {
                                strRet = Class_MSIBIOSDataService.GetBIOS(ref bRegCode, "CPU GT Voltage", ref bFind);

                                if (!bFind)
                                {
                                    strRet = Class_MSIBIOSDataService.GetBIOSC(ref bRegCode, "CPU GT Voltage ", "Overclocking", ref bFind, "false");
                                }

                                if (bFind)
                                {
                                    try
                                    {
                                        int iVol = (int)Class_LogMessage.StringToInt(strRet);

                                        // A parsed value of 1000 becomes 100000, which is returned
                                        // as 1.0. Any non-positive value uses getGTOffset instead.
                                        m_RefVol5 = iVol > 0 ? iVol * 100 : getGTOffset();
                                    }
                                    catch (Exception)
                                    {
                                        m_RefVol5 = getGTOffset();
                                    }
                                }
                                else
                                {
                                    m_RefVol5 = getGTOffset();
                                }
                            }
                            else
                            {
                                m_RefVol5 = getGTOffset();
                            }


                            // Snaps to the DDRRef5 entry ranked lowest by GetVoltageDiscount.
                            // DDRRef5 is built by buildRefVolTable5 with a leading -1 entry, so
                            // position 0 is that entry.
                            pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());

                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count())
                            {
                                m_RefVol5 = vt.DDRRef5[pos1];
                            }
                        }
                    }

                    fRet = m_RefVol5;
                    break;
                case 22: // Get VCCST

                    if (bHWAction)
                    {
                        if (SystemInfor(22) != "")
                        {
                            bSMBCode = Convert.ToByte(Class_MSISMBService.ByteRead(42, 3));
                            if (bSMBCode == 0x80) bSMBCode = 0;
                            pos1 = vt.DDRRef6ToSMBVal.IndexOf(bSMBCode);
                            if (pos1 >= 0 && pos1 < vt.DDRRef6.Count()) m_RefVol6 = vt.DDRRef6[pos1];
                        }
                    }

                    fRet = m_RefVol6;
                    break;
                case 23:  // Get VSA
                    if (bHWAction)
                    {
                        if (SystemInfor(23) != "")
                        {
                            bSMBCode = Convert.ToByte(Class_MSISMBService.ByteRead(38, 2));
                            // Zero is mapped to 0x80, which is index 40 in DDRRef7ToSMBVal and
                            // reads back as 100000.
                            if (bSMBCode == 0) bSMBCode = 0x80;
                            pos1 = vt.DDRRef7ToSMBVal.IndexOf(bSMBCode);
                            if (pos1 >= 0 && pos1 < vt.DDRRef7.Count()) m_RefVol7 = vt.DDRRef7[pos1];
                        }
                    }

                    fRet = m_RefVol7;
                    break;
                case 24:  // Get VCCAUX
                    if (bHWAction)
                    {
                        if (SystemInfor(24) != "")
                        {
                            bSMBCode = Convert.ToByte(Class_MSISMBService.ByteRead(32, 3));
                            if (bSMBCode == 0x80) bSMBCode = 0;
                            pos1 = vt.DDRRef8ToSMBVal.IndexOf(bSMBCode);
                            if (pos1 >= 0 && pos1 < vt.DDRRef8.Count()) m_RefVol8 = vt.DDRRef8[pos1];
                        }
                    }

                    fRet = m_RefVol8;
                    break;
                case 25: // Get ProcHot

                    if (bHWAction)
                    {
                        if (SystemInfor(25) != "")
                        {
                            // This is the same register, port 3 of the 42 address, that case 22
                            // reads. Here the code is interpreted through the DDRRef9 table.
                            bSMBCode = Convert.ToByte(Class_MSISMBService.ByteRead(42, 3));
                            if (bSMBCode == 0x80) bSMBCode = 0;
                            pos1 = vt.DDRRef9ToSMBVal.IndexOf(bSMBCode);
                            if (pos1 >= 0 && pos1 < vt.DDRRef9.Count()) m_RefVol9 = vt.DDRRef9[pos1];
                        }
                    }

                    fRet = m_RefVol9;
                    break;
                case 26:  // Get EIST
                    if (bHWAction)
                    {
                        if (SystemInfor(26) != "")
                        {
                            // This is the same register that case 11 reads. The code goes through
                            // DDRRef10, whose entries start at 320000.
                            bSMBCode = Convert.ToByte(Class_MSISMBService.ByteRead(38, 1));
                            if (bSMBCode == 0x80) bSMBCode = 0;
                            pos1 = vt.DDRRef10ToSMBVal.IndexOf(bSMBCode);
                            if (pos1 >= 0 && pos1 < vt.DDRRef10.Count()) m_RefVol10 = vt.DDRRef10[pos1];
                        }
                    }

                    fRet = m_RefVol10;
                    break;

                case 27: // Get CPU core voltage offset

                    if (bHWAction)
                    {
                        if (SystemInfor(27) != "")
                        {
                            // getVolOffset takes a channel id. Cases 27 to 32 pass 0, 2, 1, 3, 4
                            // and 5, and setVol cases 27 to 32 use the same pairing.
                            m_VolOffset1 = getVolOffset(0);

                            // IndexOf needs an exact match. The offset tables hold multiples of
                            // 100 from 0 to 99000, so a reading such as 250 gives pos1 -1.
                            pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                        }
                    }

                    fRet = m_VolOffset1;

                    break;
                case 28: // Get CPU core voltage offset

                    if (bHWAction)
                    {
                        if (SystemInfor(28) != "")
                        {
                            m_VolOffset2 = getVolOffset(2);

                            pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                        }
                    }

                    fRet = m_VolOffset2;
                    break;
                case 29:  // Get GT voltage offset

                    if (bHWAction)
                    {
                        if (SystemInfor(29) != "")
                        {
                            m_VolOffset3 = getVolOffset(1);

                            pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                        }
                    }

                    fRet = m_VolOffset3;
                    break;
                case 30:   // Get VCCST_OC voltage offset

                    if (bHWAction)
                    {
                        if (SystemInfor(30) != "")
                        {
                            m_VolOffset4 = getVolOffset(0x03);

                            pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                        }
                    }

                    fRet = m_VolOffset4;
                    break;

                case 31: // Get VCCPLL voltage offset

                    if (bHWAction)
                    {
                        if (SystemInfor(31) != "")
                        {
                            m_VolOffset5 = getVolOffset(0x04);

                            pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                        }
                    }

                    fRet = m_VolOffset5;
                    break;
                case 32: // Get CPU VCCSA Voltage

                    if (bHWAction)
                    {
                        if (SystemInfor(32) != "")
                        {
                            m_VolOffset6 = getVolOffset(0x05);
                            pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                        }
                    }

                    fRet = m_VolOffset6;
                    break;

                case 42: // Get CPU VCORE_OC_CONTROL

                    if (bHWAction)
                    {
                        if (SystemInfor(42) != "")
                        {

                            // Reads once with no retry, and the value is scaled by 100 before the
                            // common division. A raw 1200 is therefore returned as 1.2.
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8b);
                        }
                    }

                    fRet = m_HWVol1 * 100;
                    break;
                case 43: // Get VDDQ_B_BIAS_OC

                    if (bHWAction)
                    {
                        if (SystemInfor(43) != "")
                        {
                            int iIdxGetVol2 = 0;

                            // Retries while the reading is zero or negative. The counter breaks
                            // after the read made at count 6, so there are at most seven reads,
                            // and the last one is kept even if it is still not positive.
                            do
                            {

                                // This channel's raw reading is doubled, so a raw 600 is stored as
                                // 1200 and returned as 1.2.
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8d) * 2f;

                                if (iIdxGetVol2 > 5) break;

                                iIdxGetVol2 = iIdxGetVol2 + 1;

                            } while (m_HWVol2 <= 0);
                        }
                    }

                    fRet = m_HWVol2 * 100;
                    break;
                case 44: // Get VCCIN_SVID_CONTROL

                    if (bHWAction)
                    {
                        if (SystemInfor(44) != "")
                        {                        
                            int iIdxGetVol3 = 0;

                            do
                            {
                                // Cases 44, 47 and 48 all read register 0x86 with the same retry
                                // loop, into separate cache fields.
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);

                                if (iIdxGetVol3 > 5) break;

                                iIdxGetVol3 = iIdxGetVol3 + 1;

                            } while (m_HWVol3 <= 0);   
                 
                        }
                    }

                    fRet = m_HWVol3 * 100;
                    break;

                case 45: // Get CPU VCORE_SW_BIAS
                    if (bHWAction)
                    {
                        if (SystemInfor(45) != "")
                        {
                            int iIdxGetVol4 = 0;

                            do
                            {
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8a);

                                if (iIdxGetVol4 > 5) break;

                                iIdxGetVol4 = iIdxGetVol4 + 1;

                            } while (m_HWVol4 <= 0); 


                        }
                    }

                    fRet = m_HWVol4 * 100;
                    break;
                case 46: // Get VCCSFA_OC

                    if (bHWAction)
                    {
                        if (SystemInfor(46) != "")
                        {
                            int iIdxGetVol5 = 0;

                            do
                            {
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8c);

                                if (iIdxGetVol5 > 5) break;

                                iIdxGetVol5 = iIdxGetVol5 + 1;

                            } while (m_HWVol5 <= 0);
                        }
                    }

                    fRet = m_HWVol5 * 100;
                    break;
                case 47: // Get CPU VCCSA_OC

                    if (bHWAction)
                    {
                        if (SystemInfor(47) != "")
                        {
                            int iIdxGetVol6 = 0;

                            do
                            {
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);

                                if (iIdxGetVol6 > 5) break;

                                iIdxGetVol6 = iIdxGetVol6 + 1;

                            } while (m_HWVol6 <= 0);        
                        }
                    }

                    fRet = m_HWVol6 * 100;
                    break;
                case 48: // Get VCCIO_OC

                    if (bHWAction)
                    {
                        if (SystemInfor(48) != "")
                        {
                            int iIdxGetVol7 = 0;

                            do
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);

                                if (iIdxGetVol7 > 5) break;

                                iIdxGetVol7 = iIdxGetVol7 + 1;

                            } while (m_HWVol7 <= 0);

                        }
                    }

                    fRet = m_HWVol7 * 100;

                    break;
            }

            // Every case leaves fRet in table units, and dividing by 100000 gives the caller's
            // scale. For example, 95000 becomes 0.95.
            return fRet / 100000f;
        }

        /// <summary>
        /// Returns the list position of each item's default setting as a double, or -1 for an
        /// unlisted id. SMBus-coded items default to the position of code 0, or 0x80 for tables
        /// that use the reversed rule. A missing value gives -1, because that is what IndexOf
        /// returns.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double index = -1;

            switch (Vol)
            {
                case 3:
                    index = 0;
                    break;
                case 4:
                    int maxratio = 0;
                    int minratio = 0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref maxratio, ref minratio);
                    // The default multiplier is the CPU's maximum non-turbo ratio, looked up in
                    // the Multiplier list.
                    index = vt.Multiplier.IndexOf(maxratio);
                    break;
                case 0:
                    if (SystemInfor(1) != "")
                    {
                        int GPUVol = 0;
                        // The value read from a fixed physical address is looked up in GPURatio.
                        // The lookup runs only when SystemInfor(1) is non-empty and otherwise
                        // leaves -1.
                        GPUVol = Class_PELRAVELCommService.readMemory(0xFED15998);
                    
                        index = Convert.ToDouble(vt.GPURatio.IndexOf(GPUVol));
                    }
                    break;

                case 6:
                    long val = 120000;
                    // buildVolTable1 puts -1 at position 0. When that entry is present, the
                    // default becomes the -1 entry and resolves to index 0; otherwise 120000 is
                    // searched for.
                    if (vt.Vol1[0] < 0) val = -1;
                    index = vt.Vol1.IndexOf(val);
                    break;
                case 7:
                    long val2 = 105000;
                    // Vol2 begins at 60000, so 105000 is searched for and, in a table built by
                    // buildVolTable2, is found at index 45.
                    if (vt.Vol2[0] < 0) val2 = -1;
                    index = vt.Vol2.IndexOf(val2);
                    break;
                case 8:
                    // Positions of code 0 in the tables built here: Vol3 gives 35 (95000), Vol4
                    // gives 40 (100000), Vol5 and Vol6 give 60 (120000), and DDRRef gives 126
                    // (250000).
                    index = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case 9:
                    index = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case 10:
                    index = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case 11:
                    index = vt.Vol6ToSMBVal.IndexOf(0);
                    break;
                case 17:
                    index = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 18:
                case 19:
                    // Ids 18 and 19 share DDRRef2, whose default is code 0x80. For example, with a
                    // DRAM entry of 120000 that is index 96, or 60000.
                    index = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case 20:
                    index = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;

                case 21:
                    long val1 = 100000;
                    if (vt.DDRRef5[0] < 0) val1 = -1;
                    // DDRRef5 is built with -1 first, so this normally resolves to index 0.
                    index = vt.DDRRef5.IndexOf(val1);
                    break;
                case 22:
                    index = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case 23:
                    index = vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;
                case 24:
                    index = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                case 25:
                    index = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                case 26:
                    index = vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;
                case 27:
                case 28:
                case 29:
                case 30:
                case 31:
                case 32:
                    // All six offset ids use VolOffset2, where value 0 sits at index 0.
                    index = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return index;
        }

        /// <summary>
        /// Reports whether the table entry at pos reaches the item's upper threshold, or for id 5
        /// falls outside the FSB band. pos is used as a list index without a check, so it must be a
        /// valid position. Ids 25, 26 and any unlisted id return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bRet = false;

            switch (Vtype)
            {
                case 5:
                    // Values exactly 97 or 103 are inside the band. Only values strictly outside
                    // it give true.
                    if ((vt.FSB[pos] > (float)VOLTAGE_THRESHOLD.FSB_Upper) || (vt.FSB[pos] < (float)VOLTAGE_THRESHOLD.FSB_Lower))
                        bRet = true;    
                    break;
                case 6:
                    // !(x < upper) means x is at or above the upper limit. With Vol1_Upper at
                    // 136000, entry 136000 warns and 135500 does not.
                    if (!(vt.Vol1[pos] < (long)VOLTAGE_THRESHOLD.Vol1_Upper))
                        bRet = true;
                    break;
                case 7:
                    if (!(vt.Vol2[pos] < (long)VOLTAGE_THRESHOLD.Vol2_Upper))
                        bRet = true;
                    break;
                case 8:
                    // Vol3 reaches 116000 at index 56, because 35 lower entries are followed by
                    // 95000 plus 21 steps of 1000. So index 56 and above warn.
                    if (!(vt.Vol3[pos] < (long)VOLTAGE_THRESHOLD.Vol3_Upper))
                        bRet = true;
                    break;
                case 9:
                    if (!(vt.Vol4[pos] < (long)VOLTAGE_THRESHOLD.Vol4_Upper))
                        bRet = true;
                    break;
                case 10:
                    if (!(vt.Vol5[pos] < (long)VOLTAGE_THRESHOLD.Vol5_Upper))
                        bRet = true;
                    break;
                case 11:
                    // Vol6 reaches 146000 at index 86, because 120000 is at index 60 plus 26 steps
                    // of 1000. Index 85 (145000) does not warn.
                    if (!(vt.Vol6[pos] < (long)VOLTAGE_THRESHOLD.Vol6_Upper))
                        bRet = true;
                    break;
                case 17:
                    if (!(vt.DDRRef[pos] < (long)VOLTAGE_THRESHOLD.RefVol_Upper))
                        bRet = true;
                    break;
                case 18:
                case 19:
                    if (!(vt.DDRRef2[pos] < (long)VOLTAGE_THRESHOLD.RefVol3_Upper))
                        bRet = true;
                    break;
                case 20:
                    if (!(vt.DDRRef4[pos] < (long)VOLTAGE_THRESHOLD.RefVol4_Upper))
                        bRet = true;
                    break;

                case 21:
                    if (!(vt.DDRRef5[pos] < (long)VOLTAGE_THRESHOLD.RefVol5_Upper))
                        bRet = true;
                    break;
                case 22:
                    if (!(vt.DDRRef6[pos] < (long)VOLTAGE_THRESHOLD.RefVol6_Upper))
                        bRet = true;
                    break;
                case 23:
                    if (!(vt.DDRRef7[pos] < (long)VOLTAGE_THRESHOLD.RefVol7_Upper))
                        bRet = true;
                    break;
                case 24:
                    if (!(vt.DDRRef8[pos] < (long)VOLTAGE_THRESHOLD.RefVol8_Upper))
                        bRet = true;
                    break;

                case 27:
                case 28:
                    // Ids 27 and 28 check VolOffset2 against VolOffset1_Upper (5000). Entry 50,
                    // which holds 5000, is the first that warns.
                    if (!(vt.VolOffset2[pos] < (long)VOLTAGE_THRESHOLD.VolOffset1_Upper))
                        bRet = true;
                        break;
                case 29:
                    if (!(vt.VolOffset3[pos] < (long)VOLTAGE_THRESHOLD.VolOffset3_Upper))
                        bRet = true;
                        break;
                case 30:
                case 31:
                case 32:
                    // Ids 30 to 32 share VolOffset4 and its 20000 limit. Entry 200 is the first
                    // that warns.
                    if (!(vt.VolOffset4[pos] < (long)VOLTAGE_THRESHOLD.VolOffset4_Upper))
                        bRet = true;
                        break;
    
            }

            return bRet;
        }

         /// <summary>
         /// Sets maxIndex to the position of the entry that GetVoltageDiscount ranks lowest against
         /// the item's upper threshold, and sets minIndex to 0. For id 5, exact FSB matches are
         /// used instead. An id with no case leaves both refs as the caller passed them.
         /// OrderBy(...).First() throws on an empty list, so the table for the id must be built.
         /// </summary>
         public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            

            switch (Vtype)
            {
                case 5:
                    // When a bound is not an exact FSB entry, the range falls back to the whole
                    // list: 0 for the minimum and Count-1 for the maximum.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case 6:

                    bool bl6 = true;

                    // The chosen entry goes through a string and a double before becoming an int.
                    // The resulting number is the same one the other cases get with a direct cast.
                    string strLimit1 = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();   
                    int index6 = (int)Convert.ToDouble(strLimit1);

                    // If the entry is not found again, maxIndex falls back to 0, not to the last
                    // index.
                    if (vt.Vol1.IndexOf(index6) > -1)
                        maxIndex = vt.Vol1.IndexOf(index6);
                    else
                        maxIndex = 0;

                    bl6 = false;
                    minIndex = 0;

                    break;
                case 7:

                    bool bl7 = true;

                    int index7 =(int) vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();

                    if (vt.Vol2.IndexOf(index7) > -1)
                        maxIndex = vt.Vol2.IndexOf(index7);
                    else
                        maxIndex = 0;

                    bl7 = false;
                    minIndex = 0;

                    break;
                case 8:

                    bool bl8 = true;

                    // If the entry nearest 116000 is exactly 116000, maxIndex becomes 56, which
                    // matches the first index IsWarningLevel flags.
                    int index8 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();

                    if (vt.Vol3.IndexOf(index8) > -1)
                        maxIndex = vt.Vol3.IndexOf(index8);
                    else
                        maxIndex = 0;

                    bl8 = false;
                    minIndex = 0;

                    break;
                case 9:
                
                    bool bl9 = true;

                    int index9 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();

                    if (vt.Vol4.IndexOf(index9) > -1)
                        maxIndex = vt.Vol4.IndexOf(index9);
                    else
                        maxIndex = 0;

                    bl9 = false;
                    minIndex = 0;
                    
                    break;
                case 10:

                    bool bl10 = true;

                    int index10 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();

                    if (vt.Vol5.IndexOf(index10) > -1)
                        maxIndex = vt.Vol5.IndexOf(index10);
                    else
                        maxIndex = 0;

                    bl10 = false;
                    minIndex = 0;

                    break;
                case 11:

                    bool bl11 = true;

                    // If the entry nearest 146000 is exactly 146000, maxIndex becomes 86 in a Vol6
                    // table built by buildVolTable6.
                    int index11 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();

                    if (vt.Vol6.IndexOf(index11) > -1)
                        maxIndex = vt.Vol6.IndexOf(index11);
                    else
                        maxIndex = 0;

                    bl11 = false;
                    minIndex = 0;
                    break;
                case 17:

                    bool bl17 = true;

                    int index17 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();

                    if (vt.DDRRef.IndexOf(index17) > -1)
                        maxIndex = vt.DDRRef.IndexOf(index17);
                    else
                        maxIndex = 0;

                    bl17 = false;
                    minIndex = 0;

                    break;
                case 18:
                case 19:

                    bool bl18 = true;

                    // Ids 18 and 19 measure against RefVol2_Upper (81000). In a DDRRef2 table
                    // built from a 120000 DRAM entry, 81000 sits at index 138: 96 lower entries
                    // followed by 42 steps of 500 above 60000.
                    int index18 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();

                    if (vt.DDRRef2.IndexOf(index18) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(index18);
                    else
                        maxIndex = 0;

                    bl18 = false;
                    minIndex = 0;

                    break;
                case 20:

                    bool bl20 = true;

                    int index20 = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();

                    if (vt.DDRRef4.IndexOf(index20) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(index20);
                    else
                        maxIndex = 0;

                    bl20 = false;
                    minIndex = 0;

                    break;

                case 21:

                    bool bl21 = true;

                    int index21 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();

                    if (vt.DDRRef5.IndexOf(index21) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(index21);
                    else
                        maxIndex = 0;

                    bl21 = false;
                    minIndex = 0;

                    break;
                case 22:

                    bool bl22 = true;

                    int index22 = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();

                    if (vt.DDRRef6.IndexOf(index22) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(index22);
                    else
                        maxIndex = 0;

                    bl22 = false;
                    minIndex = 0;

                    break;
                case 23:

                    bool bl23 = true;

                    int index23 = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();

                    if (vt.DDRRef7.IndexOf(index23) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(index23);
                    else
                        maxIndex = 0;

                    bl23 = false;
                    minIndex = 0;

                    break;
                case 24:

                    bool bl24 = true;

                    int index24 = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();

                    if (vt.DDRRef8.IndexOf(index24) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(index24);
                    else
                        maxIndex = 0;

                    bl24 = false;
                    minIndex = 0;

                    break;

                case 27:
                case 28:

                    bool bl27 = true;

                    // The offset cases fall back to the last index instead of 0. With
                    // VolOffset1_Upper at 5000, an exact match is entry 50.
                    int index27 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();

                    if (vt.VolOffset1.IndexOf(index27) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(index27);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;

                    bl27 = false;
                    minIndex = 0;

                    break;
                case 29:

                    bool bl29 = true;

                    int index29 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();

                    if (vt.VolOffset3.IndexOf(index29) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(index29);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;

                    bl29 = false;
                    minIndex = 0;

                    break;
                case 30:
                case 31:
                case 32:
                    bool bl30 = true;

                    int index30 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();

                    if (vt.VolOffset4.IndexOf(index30) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(index30);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;

                    bl30 = false;
                    minIndex = 0;

                    break;
            }
        }

        /// <summary>
        /// Builds 186 entries: a leading -1, then 60000 to 152000 in steps of 500. Position 0 is
        /// therefore the -1 entry, and 120000 is at index 121.
        /// </summary>
        private void buildVolTable1()
        {
            long min = 60000;
            long max = 152000;
            long val = 0;


            int index = 0;
            vt.Vol1.Add(-1);
            // The loop stops only when val equals max exactly. max minus min must stay a multiple
            // of the step, or the loop never ends.
            do
            {
                val = min + 500 * index;
                vt.Vol1.Add(val);
                index++;
            } while (val != max);
        }

        /// <summary>
        /// Builds 141 entries from 60000 to 200000 in steps of 1000, with no leading -1. The same
        /// exact-equality stop rule applies.
        /// </summary>
        private void buildVolTable2()
        {
            long min = 60000;
            long max = 200000;
            long val = 0;


            int index = 0;
            do
            {
                val = min + 1000 * index;
                vt.Vol2.Add(val);
                index++;
            } while (val != max);
        }

        /// <summary>
        /// Builds two segments in voltage order. Codes 163 down to 129 give 60000 to 94000, and
        /// codes 0 to 105 give 95000 to 200000. Index i of Vol3ToSMBVal and index i of Vol3 always
        /// describe the same setting.
        /// </summary>
        private void buildVolTable3()
        {
            int Vol3tSMBVal = 163;
            for (; Vol3tSMBVal >= 129; Vol3tSMBVal--)
            {
                vt.Vol3ToSMBVal.Add(Vol3tSMBVal);
                // The integer expression reduces to 60000 + (163 - code) * 1000. For example, code
                // 160 gives 63000, and code 129 gives 94000.
                vt.Vol3.Add(60000 + Math.Abs((Vol3tSMBVal - 163) * (34000) / -34));
            }

            for (Vol3tSMBVal = 0; Vol3tSMBVal <= 105; Vol3tSMBVal++)
            {
                vt.Vol3ToSMBVal.Add(Vol3tSMBVal);
                vt.Vol3.Add(95000 + Math.Abs((Vol3tSMBVal * (105000)) / 105));
            }
        }

        /// <summary>
        /// Codes 168 down to 129 map to 60000 through 99000 (40 entries), then codes 0 to 100 map
        /// to 100000 through 200000. Code 0 is therefore index 40.
        /// </summary>
        private void buildVolTable4()
        {
            int Vol4ToSMBVal = 168;
            for (; Vol4ToSMBVal >= 129; Vol4ToSMBVal--)
            {
                vt.Vol4ToSMBVal.Add(Vol4ToSMBVal);
                vt.Vol4.Add(60000 + Math.Abs((Vol4ToSMBVal - 168) * (39000) / -39));
            }

            for (Vol4ToSMBVal = 0; Vol4ToSMBVal <= 100; Vol4ToSMBVal++)
            {
                vt.Vol4ToSMBVal.Add(Vol4ToSMBVal);
                vt.Vol4.Add(100000 + Math.Abs((Vol4ToSMBVal * (100000)) / 100));
            }
        }

        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000 (60 entries), then codes 0 to 30 give 120000
        /// to 150000. That is 91 entries in all.
        /// </summary>
        private void buildVolTable5()
        {
            int Vol5ToSMBVal = 188;
            for (; Vol5ToSMBVal >= 129; Vol5ToSMBVal--)
            {
                vt.Vol5ToSMBVal.Add(Vol5ToSMBVal);
                vt.Vol5.Add(60000 + Math.Abs((Vol5ToSMBVal - 188) * (59000) / -59));
            }

            for (Vol5ToSMBVal = 0; Vol5ToSMBVal <= 30; Vol5ToSMBVal++)
            {
                vt.Vol5ToSMBVal.Add(Vol5ToSMBVal);
                vt.Vol5.Add(120000 + Math.Abs((Vol5ToSMBVal * (30000)) / 30));
            }
        }

        /// <summary>
        /// Same lower segment as Vol5, but the upper segment runs codes 0 to 100, for 120000 to
        /// 220000. That is 161 entries in all, with code 0 at index 60.
        /// </summary>
        private void buildVolTable6()
        {
            int Vol6ToSMBVal = 188;
            for (; Vol6ToSMBVal >= 129; Vol6ToSMBVal--)
            {
                vt.Vol6ToSMBVal.Add(Vol6ToSMBVal);
                vt.Vol6.Add(60000 + Math.Abs((Vol6ToSMBVal - 188) * (59000) / -59));
            }

            for (Vol6ToSMBVal = 0; Vol6ToSMBVal <= 100; Vol6ToSMBVal++)
            {
                vt.Vol6ToSMBVal.Add(Vol6ToSMBVal);
                vt.Vol6.Add(120000 + Math.Abs((Vol6ToSMBVal * (100000)) / 100));
            }
        }


        /// <summary>
        /// Each offset table holds 991 entries. Both the code and the position equal i, and the
        /// value is i * 100, from 0 to 99000. So entry 50 is 5000.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int VolOffset1ToSMBVal = 0; VolOffset1ToSMBVal <= 990; VolOffset1ToSMBVal++)
            {
                vt.VolOffset1ToSMBVal.Add(VolOffset1ToSMBVal);
                vt.VolOffset1.Add(VolOffset1ToSMBVal * 100);
            }
        }

        private void buildVolOffsetTable2()
        {
            for (int VolOffset2ToSMBVal = 0; VolOffset2ToSMBVal <= 990; VolOffset2ToSMBVal++)
            {
                vt.VolOffset2ToSMBVal.Add(VolOffset2ToSMBVal);
                vt.VolOffset2.Add(VolOffset2ToSMBVal * 100);
            }
        }

        private void buildVolOffsetTable3()
        {
            for (int VolOffset3ToSMBVal = 0; VolOffset3ToSMBVal <= 990; VolOffset3ToSMBVal++)
            {
                vt.VolOffset3ToSMBVal.Add(VolOffset3ToSMBVal);
                vt.VolOffset3.Add(VolOffset3ToSMBVal * 100);
            }
        }

        private void buildVolOffsetTable4()
        {
            for (int VolOffset4ToSMBVal = 0; VolOffset4ToSMBVal <= 990; VolOffset4ToSMBVal++)
            {
                vt.VolOffset4ToSMBVal.Add(VolOffset4ToSMBVal);
                vt.VolOffset4.Add(VolOffset4ToSMBVal * 100);
            }
        }

        private void buildVolOffsetTable5()
        {
            for (int VolOffset5ToSMBVal = 0; VolOffset5ToSMBVal <= 990; VolOffset5ToSMBVal++)
            {
                vt.VolOffset5ToSMBVal.Add(VolOffset5ToSMBVal);
                vt.VolOffset5.Add(VolOffset5ToSMBVal * 100);
            }
        }

        private void buildVolOffsetTable6()
        {
            for (int VolOffset6ToSMBVal = 0; VolOffset6ToSMBVal <= 990; VolOffset6ToSMBVal++)
            {
                vt.VolOffset6ToSMBVal.Add(VolOffset6ToSMBVal);
                vt.VolOffset6.Add(VolOffset6ToSMBVal * 100);
            }
        }

   

 

        #region Table

        /// <summary>
        /// Fills the list for one item id. Each voltage table is built only when SystemInfor
        /// reports that item as non-empty. Every builder appends, so running the same id twice
        /// would double the list, except for the ratio tables, which are guarded by their Count.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.iFWGPUV:
                    // The ratio tables are filled only while they are empty, so a repeat call
                    // leaves them unchanged.
                    if (vt.GPURatio.Count == 0)
                    {
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    }
                    break;
                case (int)SYSTEMINFOR.iFWRingV:
                    if (vt.RingRatio.Count == 0)
                    {
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    }
                    break;
                case (int)SYSTEMINFOR.iFWCPUV:
                    if (vt.Multiplier.Count == 0)
                    {
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    }
                    break;
                case (int)SYSTEMINFOR.iFWBCLKV:
                    // FSB is rebuilt through the CPU object on every call, without a Count check.
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.iFWVol1V:
                    if (SystemInfor(6) != "")
                    {
                        buildVolTable1();
                    }
                    break;
                case (int)SYSTEMINFOR.iFWVol2V:
                    if (SystemInfor(7) != "")
                    {
                        buildVolTable2();                    
                    }
                    break;
                case (int)SYSTEMINFOR.iFWVol3V:
                    if (SystemInfor(8) != "")
                    {
                        buildVolTable3();                    
                    }
                    break;
                case (int)SYSTEMINFOR.iFWVol4V:
                    if (SystemInfor(9) != "")
                    {
                        buildVolTable4();                    
                    }
                    break;
                case (int)SYSTEMINFOR.iFWVol5V:
                    if (SystemInfor(10) != "")
                    {
                        buildVolTable5();
                    }
                    break;
                case (int)SYSTEMINFOR.iFWVol6V:
                    if (SystemInfor(11) != "")
                    {
                        buildVolTable6();
                    }
                    break;
                case (int)SYSTEMINFOR.iFWRefV:
                    if (SystemInfor(17) != "")
                    {
                        buildRefVolTable();
                    }
                    break;
                case (int)SYSTEMINFOR.iFWRefV2:
                    if (SystemInfor(18) != "")
                    {
                        buildRefVolTable2();
                    }
                    break;
                case (int)SYSTEMINFOR.iFWRefV3:
                    if (SystemInfor(19) != "")
                    {
                        buildRefVolTable3();
                    }
                    break;
                case (int)SYSTEMINFOR.iFWRefV4:
                    if (SystemInfor(20) != "")
                    {
                        buildRefVolTable4();
                    }
                    break;
                case (int)SYSTEMINFOR.iFWRefV5:
                    if (SystemInfor(21) != "")
                    {
                        buildRefVolTable5();
                    }
                    break;
                case (int)SYSTEMINFOR.iFWRefV6:
                    if (SystemInfor(22) != "")
                    {
                        buildRefVolTable6();
                    }
                    break;
                case (int)SYSTEMINFOR.iFWRefV7:
                    if (SystemInfor(23) != "")
                    {
                        buildRefVolTable7();
                    }
                    break;
                case (int)SYSTEMINFOR.iFWRefV8:
                    if (SystemInfor(24) != "")
                    {
                        buildRefVolTable8();
                    }
                    break;
                case (int)SYSTEMINFOR.iFWRefV9:
                    if (SystemInfor(25) != "")
                    {
                        buildRefVolTable9();
                    }
                    break;
                case (int)SYSTEMINFOR.iFWRefV10:
                    if (SystemInfor(26) != "")
                    {
                        buildRefVolTable10();
                    }
                    break;

                case (int)SYSTEMINFOR.iFWVolOffset1:
                    if (SystemInfor(27) != "")
                    {
                        buildVolOffsetTable1();
                    }
                    break;
                case (int)SYSTEMINFOR.iFWVolOffset2:
                    if (SystemInfor(28) != "")
                    {
                        buildVolOffsetTable2();
                    }
                    break;
                case (int)SYSTEMINFOR.iFWVolOffset3:
                    if (SystemInfor(29) != "")
                    {
                        buildVolOffsetTable3();
                    }
                    break;
                case (int)SYSTEMINFOR.iFWVolOffset4:
                    if (SystemInfor(30) != "")
                    {
                        buildVolOffsetTable4();
                    }
                    break;
                case (int)SYSTEMINFOR.iFWVolOffset5:
                    if (SystemInfor(31) != "")
                    {
                        buildVolOffsetTable5();
                    }
                    break;
                case (int)SYSTEMINFOR.iFWVolOffset6:
                    if (SystemInfor(32) != "")
                    {
                        buildVolOffsetTable6();
                    }
                    break;

                // Adds 50 threshold labels, from "100 rpm" through "5000 rpm", in steps of 100.
                case (int)SYSTEMINFOR_FAN_CONTROL.iFWFanTable: 
                    string set;

                    for (int i = 1; i <= 50; i++)
                    {
                        set = (i * 100) + " rpm";
                        csFanThreshold.Add(set);
                    }

                    break;

                // Both CPU fan ids append the same four duty values. If both ids are dispatched,
                // csFanCtl holds eight entries.
                case (int)SYSTEMINFOR_FAN_CONTROL.iFWCPUFan1: 
                case (int)SYSTEMINFOR_FAN_CONTROL.iFWCPUFan2: 
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;

               
            }
        }

        /// <summary>
        /// Codes 254 down to 129 give 124000 to 249000 (126 entries), then codes 0 to 127 give
        /// 250000 to 377000. Code 0 is therefore index 126.
        /// </summary>
        private void buildRefVolTable()
        {
            int VTBLVal = 254;
            for (; VTBLVal >= 129; VTBLVal--)
            {
                vt.DDRRefToSMBVal.Add(VTBLVal);
                vt.DDRRef.Add(124000 + Math.Abs((VTBLVal - 254) * (125000) / -125));
            }

            for (VTBLVal = 0; VTBLVal <= 127; VTBLVal++)
            {
                vt.DDRRefToSMBVal.Add(VTBLVal);
                vt.DDRRef.Add(250000 + Math.Abs((VTBLVal * (127000)) / 127));
            }    
        }


        /// <summary>
        /// Derives this table from the current DRAM setting, so it changes with DRAM. The lower
        /// half runs from 12000 up to just under half the DRAM value, and the upper half runs from
        /// that half up to 123500, in steps of 500. Both lists are cleared first, so rebuilding
        /// replaces the table instead of appending.
        /// </summary>
        private void buildRefVolTable2()
        {
            int CPUCompare = 0;
            // getVol(11) with bHWAction true reads the DRAM code from hardware and also refreshes
            // m_Vol6. The index it returns selects the DRAM entry.
            getVol(11, ref CPUCompare, true);
            // A DRAM index of -1 falls back to 60000. An index of 60 (120000) also gives 60000.
            long ref2 = CPUCompare >= 0 ? vt.Vol6[CPUCompare] / 2 : 60000;

            long min = 1;         
            long max = ref2 - 500;
            long mid = 128;
            long val = ref2;

            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // With max at 59500, offset is (59500 - 12000) / 500 + 1, which is 96. The lower loop
            // therefore runs codes 96 down to 1.
            int offset = (((int)max - 12000) / 500) + 1;

            int VTBLVal2 = offset;
            for (; VTBLVal2 >= min; VTBLVal2--)
            {
                // Codes are capped at 127, so an offset above 127 would repeat 127 for several
                // entries.
                vt.DDRRef2ToSMBVal.Add(VTBLVal2 > 127 ? 127 : VTBLVal2);
                // With the example numbers, this reduces to 12000 + (96 - code) * 500. Code 96
                // gives 12000, and code 1 gives 59500.
                vt.DDRRef2.Add((long)(12000 + Math.Abs((VTBLVal2 - offset) * (max - 12000) / (min - offset))));
            }

            int total2 = 123500;
            // With val at 60000, offset2 is (123500 - 60000) / 500 + 128, which is 255. Codes 128
            // to 255 then give 60000 to 123500 in steps of 500.
            int offset2 = ((total2 - (int)val) / 500) + (int)mid;

            VTBLVal2 = (int)mid;
            for (; VTBLVal2 <= offset2; VTBLVal2++)
            {
                // Codes are capped at 254, so in the example the last two entries both hold code
                // 254. IndexOf finds the first of them.
                vt.DDRRef2ToSMBVal.Add(VTBLVal2 > 254 ? 254 : VTBLVal2);             
                vt.DDRRef2.Add((long)(val + Math.Abs((VTBLVal2 - mid) * (total2 - val) / (offset2 - mid))));
            }
        }

        /// <summary>
        /// Codes 96 down to 1 give 12000 to 59500, and codes 128 to 255 give 60000 to 123500, both
        /// in steps of 500. This is the same layout buildRefVolTable2 produces from a 120000 DRAM
        /// entry.
        /// </summary>
        private void buildRefVolTable3()
        {
            int i = 96;
            for (; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add( 12000 + Math.Abs((i - 96) * (47500) / -95));
            }

            for (i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs((i - 128) * (63500) / 127));
            }    
        }

        /// <summary>
        /// Same layout as Vol4. Codes 168 to 129 give 60000 to 99000, and codes 0 to 100 give
        /// 100000 to 200000.
        /// </summary>
        private void buildRefVolTable4()
        {
            int VTBLVal4 = 168;
            for (; VTBLVal4 >= 129; VTBLVal4--)
            {
                vt.DDRRef4ToSMBVal.Add(VTBLVal4);
                vt.DDRRef4.Add(60000 + Math.Abs((VTBLVal4 - 168) * (39000) / -39)); 
            }

            for (VTBLVal4 = 0; VTBLVal4 <= 100; VTBLVal4++)
            {
                vt.DDRRef4ToSMBVal.Add(VTBLVal4);
                vt.DDRRef4.Add(100000 + Math.Abs((VTBLVal4 * (100000)) / 100));
            }
   
        }         

        /// <summary>
        /// Same layout as Vol1, and this list has no separate code list. It holds -1, then 60000 to
        /// 152000 in steps of 500, and getVol(21) snaps readings onto it.
        /// </summary>
        private void buildRefVolTable5()
        {
            long min = 60000;
            long max = 152000;
            long val = 0;


            int index = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                val = min + 500 * index;
                vt.DDRRef5.Add(val);
                index++;
            } while (val != max);
        }

        /// <summary>
        /// Same layout as Vol4, so code 0 is index 40 and reads as 100000.
        /// </summary>
        private void buildRefVolTable6()
        {
            int VTBLVal6 = 168;
            for (; VTBLVal6 >= 129; VTBLVal6--)
            {
                vt.DDRRef6ToSMBVal.Add(VTBLVal6);
                vt.DDRRef6.Add(60000 + Math.Abs((VTBLVal6 - 168) * (39000) / -39));
            }

            for (VTBLVal6 = 0; VTBLVal6 <= 100; VTBLVal6++)
            {
                vt.DDRRef6ToSMBVal.Add(VTBLVal6);
                vt.DDRRef6.Add(100000 + Math.Abs((VTBLVal6 * (100000)) / 100));
            }
    
        }

        /// <summary>
        /// Codes 40 down to 1 give 60000 to 99000, and codes 128 to 228 give 100000 to 200000. Code
        /// 0x80 (128) is index 40.
        /// </summary>
        private void buildRefVolTable7()
        {
            int VTBLVal7 = 40;
            for (; VTBLVal7 >= 1; VTBLVal7--)
            {
                vt.DDRRef7ToSMBVal.Add(VTBLVal7);
                vt.DDRRef7.Add(60000 + Math.Abs((VTBLVal7 - 40) * (39000) / -39));
            }

            for (VTBLVal7 = 128; VTBLVal7 <= 228 ; VTBLVal7++)
            {
                vt.DDRRef7ToSMBVal.Add(VTBLVal7);
                vt.DDRRef7.Add(100000 + Math.Abs((VTBLVal7 - 128) * (100000) / 100));
            }
    
        }

        /// <summary>
        /// Same layout as Vol4, with 141 entries.
        /// </summary>
        private void buildRefVolTable8()
        {
            int VTBLVal8 = 168;
            for (; VTBLVal8 >= 129; VTBLVal8--)
            {
                vt.DDRRef8ToSMBVal.Add(VTBLVal8);
                vt.DDRRef8.Add(60000 + Math.Abs((VTBLVal8 - 168) * (39000) / -39));
            }

            for (VTBLVal8 = 0; VTBLVal8 <= 100; VTBLVal8++)
            {
                vt.DDRRef8ToSMBVal.Add(VTBLVal8);
                vt.DDRRef8.Add(100000 + Math.Abs((VTBLVal8 * (100000)) / 100));
            }  
        }
        /// <summary>
        /// Same layout as Vol3. Codes 163 to 129 give 60000 to 94000, and codes 0 to 105 give 95000
        /// to 200000.
        /// </summary>
        private void buildRefVolTable9()
        {
            int VTBLVal9 = 163;
            for (; VTBLVal9 >= 129; VTBLVal9--)
            {
                vt.DDRRef9ToSMBVal.Add(VTBLVal9);
                vt.DDRRef9.Add(60000 + Math.Abs((VTBLVal9 - 163) * (34000) / -34));
            }

            for (VTBLVal9 = 0; VTBLVal9 <= 105; VTBLVal9++)
            {
                vt.DDRRef9ToSMBVal.Add(VTBLVal9);
                vt.DDRRef9.Add(95000 + Math.Abs((VTBLVal9 * (105000)) / 105));
            }

            
        }

        /// <summary>
        /// Codes 138 down to 129 give 320000 to 329000 (10 entries), and codes 0 to 80 give 330000
        /// to 410000. Code 0 is therefore index 10.
        /// </summary>
        private void buildRefVolTable10()
        {
            int VTBLVal = 138;
            for (; VTBLVal >= 129; VTBLVal--)
            {
                vt.DDRRef10ToSMBVal.Add(VTBLVal);
                vt.DDRRef10.Add(320000 + Math.Abs((VTBLVal - 138) * (9000) / -9));
            }

            for (VTBLVal = 0; VTBLVal <= 80; VTBLVal++)
            {
                vt.DDRRef10ToSMBVal.Add(VTBLVal);
                vt.DDRRef10.Add(330000 + Math.Abs((VTBLVal * (80000)) / 80));
            }
        }



        #endregion

        #region Table function

        /// <summary>
        /// Writes the setting at index pos of the item's table. pos is the same kind of position
        /// getVol returns in pos1 and getVolDefault returns. No range check is made, so an
        /// out-of-range pos fails at the list access.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 3: //RingMultiplierTable [pos];
                    if (SystemInfor(3) != "")
                    {
                         // Passes the ratio value stored at pos, not the index itself.
                         setRingMutilper(vt.RingRatio[pos]);
                    }
                    break;

                case 6: //CPUVoltTable [pos]; 
                    if (SystemInfor(6) != "")
                    {

                        // Applies one table value to both the core and the ring setting. The INI
                        // flag written next makes later getVol(6) calls use getVCoreOffset instead
                        // of the BIOS value.
                        setVol1((int)vt.Vol1[pos]);
                        setRingVol((int)vt.Vol1[pos]);

                        read_INI.IniWriteValue("VOL", "CPU", "on");
                       
                    }
                    break;
                case 7:
                     if (SystemInfor(7) != "")
                     {

                         // Divides by 100 to undo the scaling that getVol(7) applies to the
                         // register reading.
                         pv3203.setVolReg(32, (int)vt.Vol2[pos] / 100);
     
                     }
                     break;
                case 8:
                    if (SystemInfor(8) != "")
                    {
                        // 32 is the same address as the 0x20 that getVol(8) reads. Code 0x80 is
                        // written as 0, matching the read side, where 0x80 is treated as 0.
                        Class_MSISMBService.ByteWrite(32, 2, (vt.Vol3ToSMBVal[pos] == 0x80) ? 0 : vt.Vol3ToSMBVal[pos]);
  
                    }
                    break;
                case 9:
                    if (SystemInfor(9) != "")
                    {
                        // 42 is the 0x2a address that getVol(9) reads from, port 2.
                        Class_MSISMBService.ByteWrite(42, 2, (vt.Vol4ToSMBVal[pos] == 0x80) ? 0 : vt.Vol4ToSMBVal[pos]);
  
                    }
                    break;
                case 10:
                    if (SystemInfor(10) != "")
                    {
                        Class_MSISMBService.ByteWrite(38, 3, (vt.Vol5ToSMBVal[pos] == 0x80) ? 0 : vt.Vol5ToSMBVal[pos]);
  
                    }

                    break;
                case 11:
                    if (SystemInfor(11) != "")
                    {


                        int iCPUCompareVal = 0;
                        // Reads the DRAM position currently in hardware, so the stepping below
                        // starts from the live value. The call also refreshes m_Vol6.
                        getVol(11, ref iCPUCompareVal, true);
                        if (iCPUCompareVal < 0)
                            iCPUCompareVal = pos;


                        // Moves at most 5 table entries per write, which is 5000 units or 0.05 V,
                        // and always ends exactly on pos. Because it steps by index, it follows
                        // voltage order, so crossing the point where codes jump from 129 to 0
                        // still goes in 0.05 V steps. Example: going from 60 to 72 writes 65, 70
                        // and 72; going from 72 to 60 writes 67, 62 and 60. If the current value
                        // is not in the table, the index is -1 and pos is written directly.
                        if (pos >= iCPUCompareVal)
                        {
                            // step up 5 entries at a time until the target is reached.
                            do
                            {
                                iCPUCompareVal = (pos > iCPUCompareVal + 5) ? iCPUCompareVal + 5 : pos; 
  
                                Class_MSISMBService.ByteWrite(38, 1, (vt.Vol6ToSMBVal[iCPUCompareVal] == 0x80) ? 0 : vt.Vol6ToSMBVal[iCPUCompareVal]);

                            } while (pos != iCPUCompareVal);

                        }
                        else
                        { 
                            do
                            {
                                iCPUCompareVal = (pos < iCPUCompareVal - 5) ? iCPUCompareVal - 5 : pos;

                                Class_MSISMBService.ByteWrite(38, 1, (vt.Vol6ToSMBVal[iCPUCompareVal] == 0x80) ? 0 : vt.Vol6ToSMBVal[iCPUCompareVal]);

                            } while (pos != iCPUCompareVal);

                        }
  
                    }


                    break;

                case 17:
                    {

                        // The GPIO output is set before the SystemInfor check, so it changes even
                        // when the item is reported unsupported. Cases 18 and 19 do the same.
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);
                        if (SystemInfor(17) != "")
                        {
                            Class_MSISMBService.ByteWrite(40, 3, (vt.DDRRefToSMBVal[pos] == 0x80) ? 0 : vt.DDRRefToSMBVal[pos]);
  
                        }
                    }
                    break;
                case 18:
                    {

                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);
                        if (SystemInfor(18) != "")
                        {
                            // 0x80 is written as 0, the inverse of getVol(18), which reads 0 as
                            // 0x80.
                            Class_MSISMBService.ByteWrite(40, 1, (vt.DDRRef2ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef2ToSMBVal[pos]);

                        }
                    }

    
                    break;
                case 19:
                    {

                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);

                        if (SystemInfor(19) != "")
                        {
                            Class_MSISMBService.ByteWrite(40, 2, (vt.DDRRef2ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef2ToSMBVal[pos]);

                        }
                    }
                    break;
                case 20:
                    if (SystemInfor(20) != "")
                    {
                        Class_MSISMBService.ByteWrite(42, 1, (vt.DDRRef4ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef4ToSMBVal[pos]);

                    }

                    break;
                case 21:

                    if (SystemInfor(21) != "")
                    {
                        // The INI flag marks the GT value as set here, so getVol(21) then uses
                        // getGTOffset instead of the BIOS value.
                        setGTVol((int)vt.DDRRef5[pos]);

                        read_INI.IniWriteValue("VOL", "GPU", "on");

                    }
                    break;
                case 22:
                    if (SystemInfor(22) != "")
                    {
                        Class_MSISMBService.ByteWrite(42, 3, (vt.DDRRef6ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef6ToSMBVal[pos]);

                    }
                    break;
                case 23:

                  
                    if (SystemInfor(23) != "")
                    {
                        Class_MSISMBService.ByteWrite(38, 2, (vt.DDRRef7ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef7ToSMBVal[pos]);

                    }
         
                    break;
                case 24:
                    if (SystemInfor(24) != "")
                    {
                        Class_MSISMBService.ByteWrite(32, 3, (vt.DDRRef8ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef8ToSMBVal[pos]);

                    }
                    break;
                case 25:
                    if (SystemInfor(25) != "")
                    {
                        Class_MSISMBService.ByteWrite(42, 3, (vt.DDRRef9ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef9ToSMBVal[pos]);

                    }
                    break;
                case 26:
                    if (SystemInfor(26) != "")
                    {
                        Class_MSISMBService.ByteWrite(38, 1, (vt.DDRRef10ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef10ToSMBVal[pos]);

                    }
                    break;

                case 27:
                    if (SystemInfor(27) != "")
                    {
                        // The channel ids passed to setVolOffset pair with ids 27 to 32 exactly as
                        // in getVol: 0, 2, 1, 3, 4 and 5.
                        setVolOffset(0, (int)vt.VolOffset1[pos]);

                    }
                    break;
                case 28:
                    if (SystemInfor(28) != "")
                    {
                        setVolOffset(2, (int)vt.VolOffset2[pos]);

                    }
                    break;
                case 29:
                    if (SystemInfor(29) != "")
                    {
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
  
                    }
                    break;
                case 30:
                    if (SystemInfor(30) != "")
                    {
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
  
                    }
                    break;
                case 31:
                    if (SystemInfor(31) != "")
                    {
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
  
                    }
                    break;
                case 32:
                    if (SystemInfor(32) != "")
                    {
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
  
                    }
                    break;

            }
        }

        #endregion

        #region Hardware Monitor and Information

        /// <summary>
        /// Returns a label or "1" for a supported item, and an empty string for an unsupported one.
        /// The rest of the class treats the empty string as "skip this item". index is not used by
        /// any case.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string strRet = "";
            byte bNewBios;

            switch (info)
            {
                case (int)SYSTEMINFOR.iMBChipV:
                    strRet = "Intel";

                    break;
                case (int)SYSTEMINFOR.iMBChipID:
                    strRet = sMB;

                    break;
                case (int)SYSTEMINFOR.iFWMBChipV:
                    strRet = "Intel";
                    break;
                case (int)SYSTEMINFOR.iFWMBChipID:
                    strRet = sMB;
                    break;
                case (int)SYSTEMINFOR.iFWSBChipV:
                    strRet = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.iFWSBChipID:
                    strRet = GetSuperIO();
                    break;
                case (int)SYSTEMINFOR.iFWRingV: //3
                    // When LockMailBox returns true, the ring ratio is reported unsupported, so
                    // getVol(3) and setVol(3) do nothing.
                    strRet = this.CPU.LockMailBox() == true ? "" : "Ring Ratio";
                    break;
                case (int)SYSTEMINFOR.iFWCPUV: //4
                    strRet = "CPU Ratio"; 
                    break;
                case (int)SYSTEMINFOR.iFWPWMCPU_V: //1
                    strRet = "1";
                   break;
                case (int)SYSTEMINFOR.iFWPWMSYS_V: //2
                    strRet = "1"; 
                    break;                
                case (int)SYSTEMINFOR.iFWBCLKV: //5
                    // Several items are offered only when sMB contains "Z3". Otherwise they return
                    // an empty string and are hidden.
                    strRet = (sMB.Contains("Z3")) ? "Base Clock (MHz)" : "";
                   break;
                case (int)SYSTEMINFOR.iFWPIMAXV:
                    strRet = "1";
                    break;   
                case (int)SYSTEMINFOR.iFWLiveUpdateV:
                    strRet = "1";
                    break;              
                case (int)SYSTEMINFOR.iFWVol1V: //6
                    strRet = (sMB.Contains("Z3")) ? "CPU Core voltage" : "";
                     break;
                case (int)SYSTEMINFOR.iFWVol2V: //7
                    // A case with only break returns the initial empty string, which marks the
                    // item unsupported.
                    break;
                case (int)SYSTEMINFOR.iFWVol3V: //8
                    break;
                case (int)SYSTEMINFOR.iFWVol4V: //9
                    break;
                case (int)SYSTEMINFOR.iFWVol5V: //10                  
                    break;
                case (int)SYSTEMINFOR.iFWVol6V: //11
                   strRet = "DRAM voltage"; 
                
                break;
                case (int)SYSTEMINFOR.iFWVol8V: //16
                    strRet = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.iFWRefV: //17
                    strRet = "";
                    break;
                case (int)SYSTEMINFOR.iFWRefV2: //18
                    strRet = "";
                    break;
                case (int)SYSTEMINFOR.iFWRefV3: //19
                    strRet = "";
                    break;
                case (int)SYSTEMINFOR.iFWRefV4: //20
                    strRet = "";
                    break;


                case (int)SYSTEMINFOR.iFWRefV5: //21
                    strRet = (sMB.Contains("Z3")) ? "GT voltage" : "";
                    break;
                case (int)SYSTEMINFOR.iFWRefV6: //22
                    strRet = "";
                    break;
                case (int)SYSTEMINFOR.iFWRefV7: //23
                    strRet = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.iFWRefV8: //24
                     strRet = "";
                    break;
                case (int)SYSTEMINFOR.iFWRefV9: //25
                    strRet = "";
                    break;
                case (int)SYSTEMINFOR.iFWRefV10: //26
                    strRet = "";
                    break;
                case (int)SYSTEMINFOR.iFWVolOffset1: //27
                    strRet = "";
                    break;
                case (int)SYSTEMINFOR.iFWVolOffset2: //28
                    strRet = "";
                    break;
                case (int)SYSTEMINFOR.iFWVolOffset3: //29
                    strRet = "";
                    break;
                case (int)SYSTEMINFOR.iFWVolOffset4: //30
                    strRet = "";
                    break;
                case (int)SYSTEMINFOR.iFWVolOffset5: //31
                    strRet = "";
                    break;
                case (int)SYSTEMINFOR.iFWVolOffset6: //32
                    strRet = "";
                    break;

                // Ids 33 and 42 to 48 return an empty string. getVol therefore skips the hardware
                // read for 42 to 48 and returns the stored field, scaled.
                case 42:
                    break;
                case 43:
                    break;
                case 44:
                    break;
                case 45:
                    break;
                case 46:
                    break;
                case 47:
                    break;
                case 48:
                    break;
                case 33:
                    break;


                case (int)SYSTEMINFOR_FAN_CONTROL.iFWCPUFan1: //59
                    strRet = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR_FAN_CONTROL.iFWCPUFan2: //60
                    strRet = "";
                    break;

                case (int)SYSTEMINFOR_FAN_CONTROL.iFWSYSFan1: //61
                    strRet = "SYS fan 1";
                     break;
                case (int)SYSTEMINFOR_FAN_CONTROL.iFWSYSFan2: //62
                    strRet = "";
                       break;
                case (int)SYSTEMINFOR_FAN_CONTROL.iFWSYSFan3: //63
                   strRet = "";
                   break;
                case (int)SYSTEMINFOR_FAN_CONTROL.iFWSYSFan4: //64
                   strRet = "";
                   break;
                case (int)SYSTEMINFOR_FAN_CONTROL.iFWSYSFan5: //65
                    strRet = "";
                    break;
                case (int)SYSTEMINFOR_FAN_CONTROL.iFWSYSFan4Real: //70
                    strRet = "";
                    break;
                // Ids 76, 77 and 79 are plain numeric cases. 77 follows the same "Z3" test as the
                // voltage items.
                case 76:
                    strRet = "1";
                    break;
                case 77:
                    strRet = (sMB.Contains("Z3")) ? "1" : "";
                    break;
                case 79:
                    strRet = "";
                    break;
                // These ids come from the large SYSTEMINFOR_MONITOR range, not from the small
                // numbers the temperature methods pass in.
                case (int)SYSTEMINFOR_MONITOR.iFWTempVolCPUCore: //81
                    strRet = "CPU";
                    break;
                case (int)SYSTEMINFOR_MONITOR.iFWTempVolCPUSocket: //93
                    strRet = "CPU socket";
                    break;
                case (int)SYSTEMINFOR_MONITOR.iFWTempVolSYSTEM: //82
                    strRet = "System";
                    break;
                case (int)SYSTEMINFOR_MONITOR.iFWTempVolNB: //83
                    strRet = "MOS";
                    break;

                case (int)SYSTEMINFOR_MONITOR.iFWAudioCodecRealTK:
                    strRet = "Realtek";
                    break;
                case (int)SYSTEMINFOR_MONITOR.iFWAudioCodecADAO:                    
                    break;
                case (int)SYSTEMINFOR_MONITOR.iFWAudioCodecRealVista:
                    strRet = "Realtek";
                    break;

                    
                case (int)SYSTEMINFOR.iFWBIOSMode:  //109
                   strRet = "1";
                    break;
                case (int)SYSTEMINFOR.iFWBIOSCheck: //111
                    // Only bit 7 of the returned byte is tested. For example, 0x80 or 0xC1 gives
                    // "1", and 0x7F gives an empty string.
                    bNewBios = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    strRet = ((bNewBios >> 7) == 1) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.iFWLiveUpdateCheck: //110
                    bNewBios = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masks bit 6 and then shifts it down. For example, 0x41 becomes 0x40 and then
                    // 1, so the result is "1".
                    bNewBios = (byte)(((int)bNewBios) & (0x40));
                    strRet = ((bNewBios >> 6) == 1) ? "1" : "";
                    break;
          

            }

            return strRet;
        }


        #endregion

        #region MsCenter OC Function Item

        /// <summary>
        /// Returns the display text for each overclocking item, or an empty string to hide it. It
        /// follows the same supported-or-empty rules as SystemInfor, but several labels come from
        /// WPF resources.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string strRet = "";

            switch (info)
            {              
                case (int)SYSTEMINFOR.iFWRingV: //3

                    // Application.Current.FindResource throws if the key is missing. It also needs
                    // a running WPF application, because Application.Current is null otherwise.
                    strRet = this.CPU.LockMailBox() == true ? "" : (string)System.Windows.Application.Current.FindResource("m_Ringratio");

                    break;

                case (int)SYSTEMINFOR.iFWVol1V: //6       
                    strRet = (sMB.Contains("Z3")) ? (string)System.Windows.Application.Current.FindResource("m_CPUCore_V") : "";
                    break;
                case (int)SYSTEMINFOR.iFWVol2V: //7
                    break;
                case (int)SYSTEMINFOR.iFWVol3V: //8
                    break;
                case (int)SYSTEMINFOR.iFWVol4V: //9
                    break;
                case (int)SYSTEMINFOR.iFWVol5V: //10                  
                    break;
                case (int)SYSTEMINFOR.iFWVol6V: //11
                    strRet = (string)System.Windows.Application.Current.FindResource("m_DRAM_V");

                    break;
                case (int)SYSTEMINFOR.iFWVol7V:
                    break;
                case (int)SYSTEMINFOR.iFWVol8V: //16
                     strRet = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.iFWRefV: //17
                    strRet = "";
                    break;
                case (int)SYSTEMINFOR.iFWRefV2: //18
                    strRet = "";
                break;
                case (int)SYSTEMINFOR.iFWRefV3: //19
                    strRet = "";
                    break;
                case (int)SYSTEMINFOR.iFWRefV4: //20
                    strRet = "";
                     break;


                case (int)SYSTEMINFOR.iFWRefV5: //21
                    strRet = (sMB.Contains("Z3")) ? (string)System.Windows.Application.Current.FindResource("m_GT_V") : "";
                    break;
                case (int)SYSTEMINFOR.iFWRefV6: //22
                     strRet = "";
                    break;
                case (int)SYSTEMINFOR.iFWRefV7: //23
                    strRet = (string)System.Windows.Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)SYSTEMINFOR.iFWRefV8: //24
                    strRet = "";
                    break;
                case (int)SYSTEMINFOR.iFWRefV9: //25
                    strRet = "";
                    break;
                case (int)SYSTEMINFOR.iFWRefV10: //26
                    strRet = "";
                    break;
                case (int)SYSTEMINFOR.iFWVolOffset1: //27
                    strRet = "";
                    break;
                case (int)SYSTEMINFOR.iFWVolOffset2: //28
                    strRet = "";
                    break;
                case (int)SYSTEMINFOR.iFWVolOffset3: //29
                    strRet = "";
                    break;
                case (int)SYSTEMINFOR.iFWVolOffset4: //30
                    strRet = "";
                    break;
                case (int)SYSTEMINFOR.iFWVolOffset5: //31
                    strRet = "";
                    break;
                case (int)SYSTEMINFOR.iFWVolOffset6: //32
                    strRet = "";
                    break;

                case (int)SYSTEMINFOR.iFWVol1H:
                    strRet = "";
                    break;
                case (int)SYSTEMINFOR.iFWVol2H:
                    strRet = "";
                    break;
                case (int)SYSTEMINFOR.iFWVol3H:
                    strRet = "";
                    break;
                case (int)SYSTEMINFOR.iFWVol4H:
                    strRet = "";
                    break;
                case (int)SYSTEMINFOR.iFWVol5H:
                    strRet = "";
                    break;
                case (int)SYSTEMINFOR.iFWVol6H:
                    strRet = "";
                 break;

                case (int)SYSTEMINFOR.iFWRefH:
                    strRet = "";
                    break;
                case (int)SYSTEMINFOR.iFWRefH2:
                    strRet = "";
                    break;
                case (int)SYSTEMINFOR.iFWRefH3:
                    strRet = "";
                 break;
                case (int)SYSTEMINFOR.iFWRefH4:
                    strRet = "";
                 break;
                case (int)SYSTEMINFOR.iFWRefH5:
                    strRet = "";
                     break;
                case (int)SYSTEMINFOR.iFWRefH6:
                    strRet = "";
                     break;
                case (int)SYSTEMINFOR.iFWRefH7:
                    strRet = "";
                     break;
                case (int)SYSTEMINFOR.iFWRefH8:
                    strRet = "";
                     break;
                case (int)SYSTEMINFOR.iFWRefH9:
                    strRet = "";
                     break;
                case (int)SYSTEMINFOR.iFWRefH10:
                    strRet = "";
                     break;
                case (int)SYSTEMINFOR.iFWVolOffsetH1:
                    strRet = "";
                     break;
                case (int)SYSTEMINFOR.iFWVolOffsetH2:
                    strRet = "";
                     break;
                case (int)SYSTEMINFOR.iFWVolOffsetH3:
                    strRet = "";
                     break;
                case (int)SYSTEMINFOR.iFWVolOffsetH4:
                    strRet = "";
                     break;
                case (int)SYSTEMINFOR.iFWVolOffsetH5:
                    strRet = "";
                     break;
                case (int)SYSTEMINFOR.iFWVolOffsetH6:
                    strRet = "";
                     break;


                case (int)SYSTEMINFOR_FAN_CONTROL.iFWCPUFan1: //59
                    strRet = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR_FAN_CONTROL.iFWCPUFan2: //60
                    strRet = "";
                    break;

                case (int)SYSTEMINFOR_FAN_CONTROL.iFWSYSFan1: //61
                    strRet = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR_FAN_CONTROL.iFWSYSFan2: //62
                    strRet = "";
                    break;
                case (int)SYSTEMINFOR_FAN_CONTROL.iFWSYSFan3: //63
                    strRet = "";
                    break;
                case (int)SYSTEMINFOR_FAN_CONTROL.iFWSYSFan4: //64
                    strRet = "";
                    break;
                case (int)SYSTEMINFOR_FAN_CONTROL.iFWSYSFan5: //65
                    strRet = "";
                    break;
                case (int)SYSTEMINFOR_MONITOR.iFWTempVolCPUCore: //81
                   strRet = "CPU core";
                 break;
                case (int)SYSTEMINFOR_MONITOR.iFWTempVolCPUSocket: //93
                    strRet = "CPU socket";
                break;
                case (int)SYSTEMINFOR_MONITOR.iFWTempVolSYSTEM: //82
                    strRet = (string)System.Windows.Application.Current.FindResource("m_SYS");
                 break;
                case (int)SYSTEMINFOR_MONITOR.iFWTempVolNB: //83
                    strRet = "MOS";
                break;

                case (int)SYSTEMINFOR.iFWCPUV: //4
                    strRet = "";
                    break;

                case (int)SYSTEMINFOR.iFanCPUModeSelect:
                    strRet = "";
                    break;
                case (int)SYSTEMINFOR.iFanSYSModeSelect:
                    strRet = "";
                    break;

                case (int)SYSTEMINFOR.iFWBCLKV: //5
                    strRet = "";
                    break;

                case (int)SYSTEMINFOR.iFanPWMCPU:
                    strRet = "";
                    break;
                case (int)SYSTEMINFOR.iFanPWMSYS:
                    strRet = "";
                    break;
          
            }

            return strRet;
        }

        #endregion

        /// <summary>
        /// Pairs each channel with an address and a port. These match the literal arguments used in
        /// getVol and setVol: VOL6 is 0x26 port 1, the (38, 1) register. Duplicate values such as
        /// the two 0x20 entries are legal in a C# enum.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS : int
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x80,
            VOL1_PORT = 0,
            VOL2_SLV = 0x20,
            VOL2_PORT = 1,
            VOL3_SLV = 0x20,
            VOL3_PORT = 2,
            VOL4_SLV = 0x2a,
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
            REFVOL4_SLV = 0x2a,
            REFVOL4_PORT = 1,
            REFVOL5_SLV = 0x80,
            REFVOL5_PORT = 1,
            REFVOL6_SLV = 0x2a,
            REFVOL6_PORT = 3,
            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 2,
            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 3,
            REFVOL9_SLV = 0x2a,
            REFVOL9_PORT = 3,
            REFVOL10_SLV = 0x26,
            REFVOL10_PORT = 1,

            HW_MONITOR2 = 0x5c,
            HW_MONITOR3 = 0x5a,
        }

        /// <summary>
        /// Limits are in the same units as the table entries, not the divided getVol result.
        /// Vol6_Upper of 146000 is compared with Vol6 entries such as 146000, which getVol reports
        /// as 1.46.
        /// </summary>
        private enum VOLTAGE_THRESHOLD : int
        {
            FSB_Upper = 103,
            FSB_Lower = 97,

            Vol1_Upper = 136 * 1000,// CPU core voltage upper limits (mV)
            Vol1_Lower = 0,

            Vol2_Upper = 121 * 1000,// CPU VTT1 voltage upper limits (mV)
            Vol2_Lower = 0,

            Vol3_Upper = 116 * 1000, // GT Voltage upper limits (mV)
            Vol3_Lower = 0,

            Vol4_Upper = 131 * 1000, // CPU SA Voltage upper limits (mV)
            Vol4_Lower = 0,

            Vol5_Upper = 131 * 1000, // PCH Voltage upper limits (mV)
            Vol5_Lower = 0,

            Vol6_Upper = 146 * 1000, // DRAM Voltage upper limits (mV)
            Vol6_Lower = 0,

            RefVol_Upper = 281 * 1000, // DDR VREF upper limits (mV)
            RefVol_Lower = 0,

            RefVol2_Upper = 81 * 1000, // GTV_CPU_VID upper limits (mV)
            RefVol2_Lower = 0,
    
            RefVol3_Upper = 81 * 1000, // GT Ref Voltage upper limits (mV)
            RefVol3_Lower = 0, 

            RefVol4_Upper = 131 * 1000, // PCH Ref Voltage upper limits (mV)
            RefVol4_Lower = 0,

            RefVol5_Upper = 136 * 1000, // DRAM Ref Voltage upper limits (mV)
            RefVol5_Lower = 0,

            RefVol6_Upper = 131 * 1000, // CPU2 VccSFA Ref Voltage upper limits (mV)
            RefVol6_Lower = 0,

            RefVol7_Upper = 121 * 1000, // VccSA Ref Voltage upper limits (mV)
            RefVol7_Lower = 0,

            RefVol8_Upper = 131 * 1000, // GT1 VDD Ref Voltage upper limits (mV)
            RefVol8_Lower = 0,

            RefVol9_Upper = 116 * 1000, // GT2 VDD Ref Voltage upper limits (mV)
            RefVol9_Lower = 0,

            RefVol10_Upper = (350) * 1000, // PROCHOT Ref Voltage upper limits (mV)
            RefVol10_Lower = 0,

            /// <summary>
            /// The offset limits use the offset tables' units. 5000 is entry 50, 10000 is entry
            /// 100, and 20000 is entry 200.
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
        /// Members count up one at a time from 14900000, so the socket id is 14900001 and the
        /// system id is 14900002.
        /// </summary>
        public enum SYSTEMINFOR_MONITOR
        {
            iFWTempVolCPUCore = 14900000,
            iFWTempVolCPUSocket,
            iFWTempVolSYSTEM,
            iFWTempVolNB,
            iFWAudioCodecRealTK,
            iFWAudioCodecADAO,
            iFWAudioCodecRealVista
        }
        /// <summary>
        /// Counts up from 14800000. iFWCPUFan1 is 14800001 and iFWSYSFan4Real is 14800008, so the
        /// range stays clear of SYSTEMINFOR_MONITOR.
        /// </summary>
        public enum SYSTEMINFOR_FAN_CONTROL
        {
            iFWFanTable = 14800000,
            iFWCPUFan1,
            iFWCPUFan2,
            iFWSYSFan1,
            iFWSYSFan2,
            iFWSYSFan3,
            iFWSYSFan4,
            iFWSYSFan5,
            iFWSYSFan4Real
        }
    }
}
