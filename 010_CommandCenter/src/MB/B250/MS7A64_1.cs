/*
 * Provides the overclocking back end for one board model on top of Mainboard. The constructor
 * fills the shared vt lookup tables in parallel. After that, getVol, setVol, getVolDefault,
 * IsWarningLevel and getWarningLevel all work with table positions rather than raw values. Most
 * tables pair a list of setting values, scaled so that 100000 comes back from getVol as 1.0, with
 * a parallel list of register codes. A byte read over SMBus therefore becomes a position and then
 * a value, and a chosen position becomes a code to write back. SystemInfor returns a label or an
 * empty string for each item, and an empty string skips that item's reads, writes and table
 * builds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CommandCenter.MB.B250
{
    /// <summary>
    /// None of the fields this class uses (vt, the m_ cached values, read_INI, csFanThreshold,
    /// csFanCtl, CPU, sMB) is declared here. This class only fills them and interprets them for
    /// this board.
    /// </summary>
    internal class MS7A64_1 : Mainboard
    {
        /// <summary>
        /// The settings file is opened before the tables are built, so read_INI is ready by the
        /// time getVol or setVol runs.
        /// </summary>
        public MS7A64_1()
        {
            // The path is strWindir joined directly to a relative path with no separator added, so
            // strWindir must already end with one. The VOL section of this file holds the CPU, GPU
            // and Ring keys that getVol reads; setVol writes CPU and GPU.
            read_INI = new Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");

            // Build all hardware tables for each system component
            Parallel.For(0, 32, (i) =>
            {
                // Runs for indices 0 through 31 on parallel workers, so log lines and table builds
                // happen in no fixed order. The index is cast to SYSTEMINFOR only for the log
                // text; buildTable matches the int against its own cases.
                Class_LogMessage.WriteLog($"Motherboard check table : {((SYSTEMINFOR)i).ToString()}");
                // An index that matches no case in buildTable falls through and changes nothing.
                buildTable(i);
            });
        }

        /// <summary>
        /// Returns the setting for one COMPONENT id as a float, equal to the internal value divided
        /// by 100000, and reports its table position through pos1. With bHWAction false nothing is
        /// read: pos1 is 0 and the last cached m_ value is returned, so state comes from hardware
        /// only after a call with true. For register-backed rails, a code that is not in the table
        /// gives pos1 = -1 and leaves the cached value unchanged.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // Holds a value on the 100000-per-unit scale until the final division, except in the
            // RING case, where it ends up holding a position.
            float result = 0f;
            byte readVal = 0x00;
            // Passed by reference to the BIOS data service on each lookup; this method never
            // inspects its contents.
            List<string> pelravelErrList = new List<string>();
            string sTemp = "";
            bool bResult = false;

            // Reset first, so every path that skips the hardware read reports position 0 rather
            // than whatever the caller passed in.
            pos1 = 0;

            switch (Vol)
            {
                // Ring ratio: a non-blank Ring value in the INI file wins over the BIOS. The BIOS
                // item is read only when that key is blank, and a failed or unparsable read gives
                // -1. That -1 makes pos1 -1 unless vt.RingRatio itself contains -1.
                case (int)COMPONENT.RING:
                    if (bHWAction && SystemInfor(3) != "")
                    {
                        // A non-blank INI value is converted with Convert.ToInt16 outside any try
                        // block, so a non-numeric entry throws out of getVol.
                        sTemp = read_INI.IniReadValue("VOL", "Ring");
                        if (String.IsNullOrWhiteSpace(sTemp))
                        {
                            sTemp = Class_MSIBIOSDataService.GetBIOS(ref pelravelErrList, "Ring Ratio", ref bResult);
                            if (bResult)
                            {
                                try{
                                    // The parsed number is cast to float so it can be searched for
                                    // in vt.RingRatio. Any exception from parsing turns into -1
                                    // instead of escaping.
                                    result = (float)Class_LogMessage.StringToInt(sTemp);
                                }catch (Exception){
                                    result = -1;
                                }
                            }
                            else result = -1;
                        }
                        else result = Convert.ToInt16(sTemp);
                        pos1 = vt.RingRatio.IndexOf(result);
                    }
                    // RING returns the position, not the ratio. result is overwritten with pos1,
                    // so position 5 comes back as 5 / 100000 = 0.00005, and callers should read
                    // pos1 instead.
                    result = pos1;
                    break;
                case (int)COMPONENT.VOLT0:
                    if (bHWAction && SystemInfor(6) != "")
                    { 
                        // CPU core: once setVol has written "on" to the CPU key, the BIOS is no
                        // longer consulted and getVCoreOffset supplies the value. Before that, the
                        // BIOS item is tried by name, then through GetBIOSC within the
                        // Overclocking group. Any failure, exception, zero or negative result
                        // falls back to getVCoreOffset.
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            sTemp = Class_MSIBIOSDataService.GetBIOS(ref pelravelErrList, "CPU Core Voltage", ref bResult);
                            // bResult from the first lookup decides whether the GetBIOSC fallback
                            // runs. The fallback overwrites the same bResult, which then decides
                            // whether the parse below runs.
                            if (!bResult)
                                sTemp = Class_MSIBIOSDataService.GetBIOSC(ref pelravelErrList, "CPU Core Voltage ", "Overclocking", ref bResult, "", "", 1);
                            if (bResult)
                            {
                                try{
                                    int nTemp = (int)(Class_LogMessage.StringToInt(sTemp));
                                    // A positive BIOS number is multiplied by 100 before it is
                                    // matched against vt.Vol1. Zero or a negative number is
                                    // treated like a failed read.
                                    m_Vol1 = nTemp > 0 ? nTemp * 100 : getVCoreOffset();
                                }catch (Exception){
                                    m_Vol1 = getVCoreOffset();
                                }
                            }
                            else m_Vol1 = getVCoreOffset();
                        }
                        else m_Vol1 = getVCoreOffset();
                        // The core rail has no code table, so the value is matched to the vt.Vol1
                        // entry that GetVoltageDiscount ranks first. OrderBy is stable, so the
                        // earliest entry wins a tie. First throws on an empty vt.Vol1, which
                        // buildTable fills only under the same SystemInfor(6) gate used here.
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());

                        // Replaces the raw value with the chosen entry, so m_Vol1 and the returned
                        // value always sit on a table step: either -1 or a value from 60000 to
                        // 215500 in steps of 500.
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count) m_Vol1 = vt.Vol1[pos1];
                    }
                    result = m_Vol1;
                    break;
                case (int)COMPONENT.VOLT1:
                    if (bHWAction && SystemInfor(7) != "")
                    {
                        // Register-backed rail: reads one byte from this rail's SMBus slave and
                        // register, finds the code in the rail's code list, and takes the value at
                        // the same position. Convert.ToByte throws if ByteRead returns anything
                        // outside 0 to 255.
                        readVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV,
                                                                                     (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        // vt.Vol2 has code 128 (position 45, value 105000) but no code 0, and
                        // setVol writes code 128 as 0. A reading of 0 is therefore mapped back to
                        // 128, so it returns 105000, which is 1.05.
                        if (readVal == 0) readVal = 128;
                        // IndexOf gives -1 for a code between the two ranges 1..45 and 128..223.
                        // For example, a reading of 60 finds no entry.
                        pos1 = vt.Vol2ToSMBVal.IndexOf(readVal);
                        // When the code was not found, the bounds check keeps the previous m_Vol2,
                        // while pos1 still reports -1 to the caller.
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count()) m_Vol2 = vt.Vol2[pos1];
                    }
                    result = m_Vol2;
                    break;
                case (int)COMPONENT.VOLT2:
                    if (bHWAction && SystemInfor(8) != "")
                    {
                        readVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV,
                                                                                     (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        // vt.Vol3 codes run from 163 down to 129 and from 0 up to 105, with no
                        // 128. A reading of 128 is treated as code 0, which is position 35, value
                        // 95000.
                        if (readVal == 128) readVal = 0;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(readVal);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count()) m_Vol3 = vt.Vol3[pos1];
                    }
                    result = m_Vol3;
                    break;
                case (int)COMPONENT.VOLT3:
                    if (bHWAction && SystemInfor(9) != "")
                    {
                        readVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV,
                                                                                     (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));

                        // Same 128-to-0 rule. In vt.Vol4, code 0 is position 40, value 100000.
                        if (readVal == 128) readVal = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(readVal);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count()) m_Vol4 = vt.Vol4[pos1];
                    }
                    result = m_Vol4;
                    break;
                case (int)COMPONENT.VOLT4:
                    if (bHWAction && SystemInfor(10) != "")
                    {
                        readVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV,
                                                                                         (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));

                        // In vt.Vol5, code 0 is position 60, value 120000. The next case has the
                        // same position and value in vt.Vol6.
                        if (readVal == 128) readVal = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(readVal);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count()) m_Vol5 = vt.Vol5[pos1];
                    }
                    result = m_Vol5;
                    break;
                case (int)COMPONENT.VOLT5:
                    if (bHWAction && SystemInfor(11) != "")
                    {
                        readVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV,
                                                                                     (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));

                        if (readVal == 128) readVal = 0;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(readVal);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count()) m_Vol6 = vt.Vol6[pos1];
                    }
                    result = m_Vol6;
                    break;
                case (int)COMPONENT.VOLT6:
                    if (bHWAction && SystemInfor(17) != "")
                    {
                        readVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV,
                                                                                     (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));

                        // In vt.DDRRef, code 0 follows the 126 codes from 254 down to 129, so it
                        // is position 126, value 250000 (2.5).
                        if (readVal == 128) readVal = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(readVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol1 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol1;
                    break;
                case (int)COMPONENT.VOLT7:
                    if (bHWAction && SystemInfor(18) != "")
                    {
                        readVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV,
                                                                                     (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        // vt.DDRRef2 contains code 128 but no code 0, so a reading of 0 becomes
                        // 128. Code 128 sits right after the low block; with a DRAM setting of
                        // 120000 that is position 96, value 60000.
                        if (readVal == 0) readVal = 128;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(readVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    result = m_RefVol2;
                    break;
                case (int)COMPONENT.VOLT8:
                    if (bHWAction && SystemInfor(19) != "")
                    {
                        readVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV,
                                                                                     (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (readVal == 0) readVal = 128;
                        // Reads the REFVOL3 register but decodes it with vt.DDRRef2, the table the
                        // VOLT7 case uses, and caches the result in m_RefVol3.
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(readVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    result = m_RefVol3;
                    break;
                case (int)COMPONENT.VOLT9:
                    if (bHWAction && SystemInfor(20) != "")
                    {
                        readVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV,
                                                                                     (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (readVal == 128) readVal = 0;
                        // In vt.DDRRef4, code 0 is position 40, value 100000.
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(readVal);

                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count()) m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    result = m_RefVol4;
                    break;
                case (int)COMPONENT.VOLT10:
                    if (bHWAction && SystemInfor(21) != "")
                    {
                        // GT rail: same sequence as the core rail, with the GPU key, getGTOffset
                        // as the fallback and an extra "false" argument to GetBIOSC.
                        if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                        {
                            sTemp = Class_MSIBIOSDataService.GetBIOS(ref pelravelErrList, "CPU GT Voltage", ref bResult);
                            if (!bResult)
                                sTemp = Class_MSIBIOSDataService.GetBIOSC(ref pelravelErrList, "CPU GT Voltage ", "Overclocking", ref bResult, "false", "", 1);
                            if (bResult)
                            {
                                try{
                                    int nTemp = (int)(Class_LogMessage.StringToInt(sTemp));
                                    m_RefVol5 = nTemp > 0 ? nTemp * 100 : getGTOffset();
                                }catch (Exception){
                                    m_RefVol5 = getGTOffset();
                                }
                            }
                            else m_RefVol5 = getGTOffset();
                        }
                        else m_RefVol5 = getGTOffset();
                        // vt.DDRRef5 has the same layout as vt.Vol1 (-1, then 60000 to 215500 in
                        // steps of 500). The value is matched to the entry GetVoltageDiscount
                        // ranks first, with ties going to the earliest entry.
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count) m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    result = m_RefVol5;
                    break;
                case (int)COMPONENT.VOLT11:
                    if (bHWAction && SystemInfor(22) != "")
                    {
                        readVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV,
                                                                                     (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));

                        if (readVal == 128) readVal = 0;
                        // In vt.DDRRef6, code 0 is position 40, value 100000.
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(readVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count()) m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    result = m_RefVol6;
                    break;
                case (int)COMPONENT.VOLT12:
                    if (bHWAction && SystemInfor(23) != "")
                    {
                        readVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV,
                                                                                     (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        // vt.DDRRef7 has code 128 (position 40, value 100000) and no code 0, so a
                        // reading of 0 is looked up as 128.
                        if (readVal == 0) readVal = 128;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(readVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count()) m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    result = m_RefVol7;
                    break;
                case (int)COMPONENT.VOLT13:
                    if (bHWAction && SystemInfor(24) != "")
                    {
                        readVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV,
                                                                                     (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        if (readVal == 128) readVal = 0;
                        // In vt.DDRRef8, code 0 is position 40, value 100000. The following VOLT14
                        // case gives position 35, value 95000 in vt.DDRRef9.
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(readVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count()) m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    result = m_RefVol8;
                    
                    break;
                case (int)COMPONENT.VOLT14:
                    if (bHWAction && SystemInfor(25) != "")
                    {
                        readVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV,
                                                                                     (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));

                        if (readVal == 128) readVal = 0;
                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(readVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count()) m_RefVol9 = vt.DDRRef9[pos1];
                    }
                    result = m_RefVol9;
                    break;
                case (int)COMPONENT.VOLT15:
                    if (bHWAction && SystemInfor(26) != "")
                    {
                        readVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV,
                                                                                     (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));

                        if (readVal == 128) readVal = 0;
                        // In vt.DDRRef10, codes 138 down to 129 come first, so code 0 is position
                        // 10, value 330000, returned as 3.3.
                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(readVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count()) m_RefVol10 = vt.DDRRef10[pos1];
                    }
                    result = m_RefVol10;
                    break;
                case (int)COMPONENT.VOLT16:
                    if (bHWAction && SystemInfor(27) != "")
                    {
                        // Offset rails cache and return whatever getVolOffset gives, in or out of
                        // the table. pos1 is -1 unless the value is a multiple of 100 from 0 to
                        // 99000. The slot order 0, 2, 1, 3, 4, 5 for VOLT16 to VOLT21 matches the
                        // slots setVol passes to setVolOffset and must stay paired with it.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf(m_VolOffset1);
                    }
                    result = m_VolOffset1;
                    break;
                case (int)COMPONENT.VOLT17:
                    if (bHWAction && SystemInfor(28) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf(m_VolOffset2);
                    }
                    result = m_VolOffset2;
                    break;
                case (int)COMPONENT.VOLT18:
                    if (bHWAction && SystemInfor(29) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf(m_VolOffset3);
                    }
                    result = m_VolOffset3;
                    break;
                case (int)COMPONENT.VOLT19:
                    if (bHWAction && SystemInfor(30) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf(m_VolOffset4);
                    }
                    result = m_VolOffset4;
                    break;
                case (int)COMPONENT.VOLT20:
                    if (bHWAction && SystemInfor(31) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf(m_VolOffset5);
                    }
                    result = m_VolOffset5;
                    break;
                case (int)COMPONENT.VOLT21:
                    if (bHWAction && SystemInfor(32) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf(m_VolOffset6);
                    }
                    result = m_VolOffset6;
                    break;
                case (int)COMPONENT.VOLT27:
                    if (bHWAction && SystemInfor(42) != "")
                    {
                        // Monitor readings are not matched to any table, so pos1 stays 0.
                        // Multiplying by 100 here and dividing by 100000 at the end divides the
                        // reading by 1000 overall.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)NUVOTON_PORT_ADDRESS.CHIP0_VOLT0_VALUE);
                    }
                    result = m_HWVol1 * 100f;
                    break;
                case (int)COMPONENT.VOLT28:
                    if (bHWAction && SystemInfor(43) != "")
                    {
                        // Retries while the reading is zero or negative. The read runs with ntry
                        // from 0 through 6, so there are at most seven reads, and a final
                        // non-positive reading is still cached and returned.
                        int ntry = 0;
                        do
                        {
                            // This reading is doubled before caching, so the returned value is
                            // twice the raw reading divided by 1000.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)NUVOTON_PORT_ADDRESS.CHIP0_VOLT2_VALUE) * 2f;
                            if (ntry > 5) break;
                            ntry++;
                        } while (m_HWVol2 <= 0f);
                    }
                    result = m_HWVol2 * 100f;
                    break;
                case (int)COMPONENT.VOLT29:
                    if (bHWAction && SystemInfor(44) != "")
                    {
                        int ntry = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)NUVOTON_PORT_ADDRESS.CHIP0_VOLT7_VALUE);
                            if (ntry > 5) break;
                            ntry++;
                        } while (m_HWVol3 <= 0f);
                    }
                    result = m_HWVol3 * 100f;
                    break;
                case (int)COMPONENT.VOLT30:
                    if (bHWAction && SystemInfor(45) != "")
                    {
                        int ntry = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)NUVOTON_PORT_ADDRESS.CHIP0_VOLT5_VALUE);
                            if (ntry > 5) break;
                            ntry++;
                        } while (m_HWVol4 <= 0f);
                    }
                    result = m_HWVol4 * 100f;
                    break;
                case (int)COMPONENT.VOLT31:
                    if (bHWAction && SystemInfor(46) != "")
                    {
                        int ntry = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)NUVOTON_PORT_ADDRESS.CHIP0_VOLT4_VALUE);
                            if (ntry > 5) break;
                            ntry++;
                        } while (m_HWVol5 <= 0f);
                    }
                    result = m_HWVol5 * 100f;
                    break;
                case (int)COMPONENT.VOLT32:
                    if (bHWAction && SystemInfor(47) != "")
                    {
                        int ntry = 0;
                        do
                        {
                            // VOLT32 and VOLT33 read the same port as VOLT29, and each caches the
                            // result in its own field.
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)NUVOTON_PORT_ADDRESS.CHIP0_VOLT7_VALUE);
                            if (ntry > 5) break;
                            ntry++;
                        } while (m_HWVol6 <= 0f);
                    }
                    result = m_HWVol6 * 100f;
                    break;
                case (int)COMPONENT.VOLT33:
                    if (bHWAction && SystemInfor(48) != "")
                    {
                        int ntry = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)NUVOTON_PORT_ADDRESS.CHIP0_VOLT7_VALUE);
                            if (ntry > 5) break;
                            ntry++;
                        } while (m_HWVol7 <= 0f);
                    }
                    result = m_HWVol7 * 100f;
                    break;
            }
            // Common scaling step: a table value of 120000 returns 1.2. An id with no case leaves
            // result at 0 and returns 0.
            float nVol = result / 100000f;

            return (float)nVol;
        }

        /// <summary>
        /// Returns the table position of each item's default setting as a double. It returns -1 for
        /// an id with no case, an unsupported GPU item, or a default that is not in the table. It
        /// only reads tables, so they must already be built; vt.Vol1[0] and vt.DDRRef5[0] throw on
        /// an empty table.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double result = -1;

            switch (Vol)
            {
                case (int)COMPONENT.RING:
                    // The RING default is position 0, whatever vt.RingRatio holds.
                    result = (double)0;
                    break;
                case (int)COMPONENT.CPU:
                    {
                        int temp1 = 0, temp2 = 0;
                        // The helper fills both refs. Only the first is looked up, cast to float,
                        // in vt.Multiplier.
                        Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref temp1, ref temp2);
                        result = vt.Multiplier.IndexOf((float)temp1);
                    }
                    break;
                case (int)COMPONENT.GPU:
                    {
                        if (SystemInfor(1) != "")
                        {
                            int nTemp;
                            // Reads a fixed physical address through the comm service and looks
                            // the value up in vt.GPURatio. A value not in the table gives -1.
                            nTemp = Class_PELRAVELCommService.readMemory(0xFED15998);
                            result = Convert.ToDouble(vt.GPURatio.IndexOf(nTemp));
                        }
                    }
                    break;
                case (int)COMPONENT.VOLT0:
                    {
                        long nTemp = 120000;
                        // buildVolTable1 always puts -1 at position 0, so on a built table this
                        // switches the default to -1 and returns position 0. The 120000 entry
                        // (position 121) is used only when the first entry is not negative.
                        if (vt.Vol1[0] < 0) nTemp = -1;

                        result = vt.Vol1.IndexOf(nTemp);

                    }
                    break;
                case (int)COMPONENT.VOLT1:
                    // Code 128 is position 45 of vt.Vol2, value 105000.
                    result = vt.Vol2ToSMBVal.IndexOf(128);
                    break;
                case (int)COMPONENT.VOLT2:
                    // Code 0 is position 35 (95000) here. VOLT3, VOLT4 and VOLT5 below give
                    // positions 40 (100000), 60 (120000) and 60 (120000).
                    result = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case (int)COMPONENT.VOLT3:
                    result = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)COMPONENT.VOLT4:
                    result = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (int)COMPONENT.VOLT5:
                    result = vt.Vol6ToSMBVal.IndexOf(0);
                    break;
                case (int)COMPONENT.VOLT6:
                    // Code 0 in vt.DDRRefToSMBVal is position 126, value 250000.
                    result = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)COMPONENT.VOLT7:
                case (int)COMPONENT.VOLT8:
                    // VOLT7 and VOLT8 both default to code 128 in vt.DDRRef2. Its position equals
                    // centerPos1 from the last rebuild, for example 96 (value 60000) when the DRAM
                    // setting was 120000.
                    result = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;
                case (int)COMPONENT.VOLT9:
                    result = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case (int)COMPONENT.VOLT10:
                    {
                        long nTemp = 100000;
                        // Same sentinel rule as VOLT0: buildRefVolTable5 starts with -1, so this
                        // returns 0. Otherwise 100000 would be position 81.
                        if (vt.DDRRef5[0] < 0) nTemp = -1;

                        result = vt.DDRRef5.IndexOf(nTemp);
                    }
                    break;
                case (int)COMPONENT.VOLT11:
                    result = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case (int)COMPONENT.VOLT12:
                    // Code 128 in vt.DDRRef7ToSMBVal is position 40, value 100000.
                    result = vt.DDRRef7ToSMBVal.IndexOf(128);
                    break;
                case (int)COMPONENT.VOLT13:
                    result = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                case (int)COMPONENT.VOLT14:
                    result = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                case (int)COMPONENT.VOLT15:
                    // Code 0 is position 10 of vt.DDRRef10, value 330000.
                    result = vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;
                case (int)COMPONENT.VOLT16:
                case (int)COMPONENT.VOLT17:
                case (int)COMPONENT.VOLT18:
                case (int)COMPONENT.VOLT19:
                case (int)COMPONENT.VOLT20:
                case (int)COMPONENT.VOLT21:
                    // All six offset items look up 0 in vt.VolOffset2. Every offset table has the
                    // same 0 to 99000 layout, so the answer is 0 for each, but it is -1 whenever
                    // vt.VolOffset2 itself was not built.
                    result = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return result;
        }
        /// <summary>
        /// Reports whether the value at position pos is at or above the item's upper limit; for
        /// FSB, whether it falls outside the lower-to-upper range. pos indexes the list directly,
        /// so -1 or a position past the end throws. Ids with no case, including VOLT14 and VOLT15,
        /// return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool result = false;
            switch (Vtype)
            {
                case (int)COMPONENT.FSB:
                    // FSB bounds are strict on both sides: 97 through 103 pass, while 96 and 104
                    // warn.
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper ||
                        vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower) result = true;
                    break;
                case (int)COMPONENT.VOLT0:
                    // vt.Vol1 is -1 followed by 60000 plus 500 per step, so the 136000 limit is
                    // position 153, and it and every later position warn.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper) result = true;
                    break;
                case (int)COMPONENT.VOLT1:
                    // In vt.Vol2 the 121000 limit is code 144, at position 61.
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper) result = true;
                    break;
                case (int)COMPONENT.VOLT2:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper) result = true;
                    break;
                case (int)COMPONENT.VOLT3:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper) result = true;
                    break;
                case (int)COMPONENT.VOLT4:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper) result = true;
                    break;
                case (int)COMPONENT.VOLT5:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper) result = true;
                    break;
                case (int)COMPONENT.VOLT6:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper) result = true;
                    break;
                case (int)COMPONENT.VOLT7:
                case (int)COMPONENT.VOLT8:
                    // VOLT7 and VOLT8 both test vt.DDRRef2 against 81000. Which positions warn
                    // therefore depends on the DRAM setting used when that table was last rebuilt.
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper) result = true;
                    break;
                case (int)COMPONENT.VOLT9:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper) result = true;
                    break;
                case (int)COMPONENT.VOLT10:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper) result = true;
                    break;
                case (int)COMPONENT.VOLT11:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper) result = true;
                    break;
                case (int)COMPONENT.VOLT12:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper) result = true;
                    break;
                case (int)COMPONENT.VOLT13:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper) result = true;
                    break;
                case (int)COMPONENT.VOLT16:
                case (int)COMPONENT.VOLT17:
                    // VOLT16 and VOLT17 test vt.VolOffset2 against 5000, which warns from position
                    // 50 up. VOLT19 to VOLT21 below use vt.VolOffset4 with 20000, which warns from
                    // position 200 up.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper) result = true;
                    break;
                case (int)COMPONENT.VOLT18:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper) result = true;
                    break;
                case (int)COMPONENT.VOLT19:
                case (int)COMPONENT.VOLT20:
                case (int)COMPONENT.VOLT21:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper) result = true;
                    break;
            }
            return result;
        }
        /// <summary>
        /// Gives the position range a caller can treat as within limits. minIndex is 0 for every
        /// voltage case, and maxIndex is the position of the entry GetVoltageDiscount ranks first
        /// against the item's upper limit. Because that entry comes from the same list, IndexOf
        /// always finds it on a non-empty list, and on an empty list First throws first. An id with
        /// no case leaves both refs as passed in.
        /// </summary>
        public override void getWarningLevel(int Vtype,ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case (int)COMPONENT.FSB:
                    // FSB works differently: it needs the exact threshold values in vt.FSB. For
                    // whichever bound is missing it falls back to the table ends, 0 or Count - 1.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)COMPONENT.VOLT0:
                    {
                        bool bresult = true;
                        var sTemp = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).
                            First().ToString();
                        int nTemp = (int)Convert.ToDouble(sTemp);
                        if (vt.Vol1.IndexOf(nTemp) > -1) maxIndex = vt.Vol1.IndexOf(nTemp);
                        else maxIndex = 0;
                        bresult = false;

                        minIndex = 0;
                    }
                    break;
                case (int)COMPONENT.VOLT1:
                    {
                        bool bresult = true;
                        // Same pattern for the other rails. Only the list and the limit change;
                        // for example, the 121000 limit in vt.Vol2 gives maxIndex 61.
                        var nTemp = vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).
                            First();
                        if (vt.Vol2.IndexOf(nTemp) > -1) maxIndex = vt.Vol2.IndexOf(nTemp);
                        else maxIndex = 0;
                        bresult = false;
                        minIndex = 0;
                    }
                    break;
                case (int)COMPONENT.VOLT2:
                    {
                        bool bresult = true;
                        var nTemp = vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                        if (vt.Vol3.IndexOf(nTemp) > -1) maxIndex = vt.Vol3.IndexOf(nTemp);
                        else maxIndex = 0;
                        bresult = false;

                        minIndex = 0;
                    }
                    break;
                case (int)COMPONENT.VOLT3:
                    {
                        bool bresult = true;
                        var nTemp = vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                        if (vt.Vol4.IndexOf(nTemp) > -1) maxIndex = vt.Vol4.IndexOf(nTemp);
                        else maxIndex = 0;
                        bresult = false;
                        minIndex = 0;
                    }
                    break;
                case (int)COMPONENT.VOLT4:
                    {
                        bool bresult = true;
                        var nTemp = vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                        if (vt.Vol5.IndexOf(nTemp) > -1) maxIndex = vt.Vol5.IndexOf(nTemp);
                        else maxIndex = 0;
                        bresult = false;
                        minIndex = 0;
                    }
                    break;
                case (int)COMPONENT.VOLT5:
                    {
                        bool bresult = true;
                        var nTemp = vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                        if (vt.Vol6.IndexOf(nTemp) > -1) maxIndex = vt.Vol6.IndexOf(nTemp);
                        else maxIndex = 0;
                        bresult = false;
                        minIndex = 0;
                    }
                    break;
                case (int)COMPONENT.VOLT6:
                    {
                        bool bresult = true;
                        // The 281000 limit falls in the second block of vt.DDRRef (250000 plus
                        // 1000 per code), which is code 31, at position 157.
                        var nTemp = vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                        if (vt.DDRRef.IndexOf(nTemp) > -1) maxIndex = vt.DDRRef.IndexOf(nTemp);
                        else maxIndex = 0;
                        bresult = false;
                        minIndex = 0;
                    }
                    break;
                case (int)COMPONENT.VOLT7:
                case (int)COMPONENT.VOLT8:
                    {
                        bool bresult = true;
                        // The maximum for both VOLT7 and VOLT8 comes from vt.DDRRef2 as currently
                        // built, so it moves when that table is rebuilt for a new DRAM setting.
                        var nTemp = vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                        if (vt.DDRRef2.IndexOf(nTemp) > -1) maxIndex = vt.DDRRef2.IndexOf(nTemp);
                        else maxIndex = 0;
                        bresult = false;

                        minIndex = 0;
                    }
                    break;
                case (int)COMPONENT.VOLT9:
                    {
                        bool bresult = true;
                        var nTemp = vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                        if (vt.DDRRef4.IndexOf(nTemp) > -1) maxIndex = vt.DDRRef4.IndexOf(nTemp);
                        else maxIndex = 0;
                        bresult = false;
                        minIndex = 0;
                    }
                    break;
                case (int)COMPONENT.VOLT10:
                    {
                        bool bresult = true;
                        var nTemp = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                        if (vt.DDRRef5.IndexOf(nTemp) > -1) maxIndex = vt.DDRRef5.IndexOf(nTemp);
                        else maxIndex = 0;
                        bresult = false;
                        minIndex = 0;
                    }
                    break;
                case (int)COMPONENT.VOLT11:
                    {
                        bool bresult = true;
                        var nTemp = vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                        if (vt.DDRRef6.IndexOf(nTemp) > -1) maxIndex = vt.DDRRef6.IndexOf(nTemp);
                        else maxIndex = 0;
                        bresult = false;
                        minIndex = 0;
                    }
                    break;
                case (int)COMPONENT.VOLT12:
                    {
                        bool bresult = true;
                        var nTemp = vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                        if (vt.DDRRef7.IndexOf(nTemp) > -1) maxIndex = vt.DDRRef7.IndexOf(nTemp);
                        else maxIndex = 0;
                        bresult = false;
                        minIndex = 0;
                    }
                    break;
                case (int)COMPONENT.VOLT13:
                    {
                        bool bresult = true;
                        var nTemp = vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                        if (vt.DDRRef8.IndexOf(nTemp) > -1) maxIndex = vt.DDRRef8.IndexOf(nTemp);
                        else maxIndex = 0;
                        bresult = false;
                        minIndex = 0;
                    }
                    break;
                case (int)COMPONENT.VOLT16:
                case (int)COMPONENT.VOLT17:
                    {
                        bool bresult = true;
                        // Measures vt.VolOffset1 against the VolOffset2 limit. All offset tables
                        // hold 0 to 99000 in steps of 100, so 5000 is entry 50 in each. Unlike the
                        // voltage cases, a missing entry would fall back to the last position, not
                        // 0.
                        var nTemp = vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset2_Upper, p)).First();
                        if (vt.VolOffset1.IndexOf(nTemp) > -1) maxIndex = vt.VolOffset1.IndexOf(nTemp);
                        else maxIndex = vt.VolOffset1.Count - 1;
                        bresult = false;
                        minIndex = 0;
                    }
                    break;
                case (int)COMPONENT.VOLT18:
                    {
                        bool bresult = true;
                        // The 10000 limit is entry 100 of vt.VolOffset3.
                        var nTemp = vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                        if (vt.VolOffset3.IndexOf(nTemp) > -1) maxIndex = vt.VolOffset3.IndexOf(nTemp);
                        else maxIndex = vt.VolOffset3.Count - 1;
                        bresult = false;
                        minIndex = 0;
                    }
                    break;
                case (int)COMPONENT.VOLT19:
                case (int)COMPONENT.VOLT20:
                case (int)COMPONENT.VOLT21:
                    {
                        bool bresult = true;
                        // The 20000 limit is entry 200 of vt.VolOffset4.
                        var nTemp = vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                        if (vt.VolOffset4.IndexOf(nTemp) > -1) maxIndex = vt.VolOffset4.IndexOf(nTemp);
                        else maxIndex = vt.VolOffset4.Count - 1;
                        bresult = false;
                        minIndex = 0;
                    }
                    break;
            }
        }
        /// <summary>
        /// Fills vt.Vol1 with -1 followed by 60000 to 215500 in steps of 500, 313 entries in all.
        /// The loop stops only on exact equality, so the two constants must differ by a multiple of
        /// 500. This is a value-only table: the core rail is written through setVol1, not through
        /// an SMBus code.
        /// </summary>
        private void buildVolTable1()
        {
            const long smallVoltage = 60000;
            const long maxVoltage = 215500;
            long presentVoltage = 0;
            int i = 0;
            // The -1 at position 0 is what makes getVolDefault return 0 for VOLT0. It also gives
            // getVol a possible match for a -1 value.
            vt.Vol1.Add(-1);
            do
            {
                presentVoltage = smallVoltage + (500 * i);
                vt.Vol1.Add(presentVoltage);
                i++;
            } while (presentVoltage != maxVoltage);
        }
        /// <summary>
        /// Fills the code and value lists in step, so one index always refers to the same setting
        /// in both. Codes 45 down to 1 give 60000 up to 104000, and codes 128 to 223 give 105000 to
        /// 200000, all in steps of 1000, 141 entries. Like the other builders except
        /// buildRefVolTable2, it appends without clearing, so it must run only once.
        /// </summary>
        private void buildVolTable2()
        {
            for (int i = 45; i >= 1; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                // (i - 45) * 44000 / -44 is a whole 1000 per code. For example, code 30 gives
                // 60000 + 15000 = 75000.
                vt.Vol2.Add(60000 + Math.Abs((i - 45) * (104000 - 60000) / (-44)));
            }

            for (int i = 128; i <= 223; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                // Code 128 starts the upper block at 105000, and code 223 gives 105000 + 95 * 1000
                // = 200000.
                vt.Vol2.Add(105000 + (Math.Abs(i - 128) * 95000 / 95));
            }
        }
        /// <summary>
        /// Codes 163 down to 129 give 60000 to 94000, and codes 0 to 105 give 95000 to 200000, in
        /// steps of 1000 (141 entries). No code 128 exists, which is why getVol reads 128 as 0.
        /// </summary>
        private void buildVolTable3()
        {
            for (int i = 163; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(60000 + Math.Abs((i - 163) * 34000 / (-34)));
            }
            for (int i = 0; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000 + (Math.Abs(i) * 105000 / 105));
            }
        }
        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000, and codes 0 to 100 give 100000 to 200000, in
        /// steps of 1000 (141 entries).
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
                vt.Vol4.Add(100000 + (Math.Abs(i) * 100000 / 100));
            }
        }
        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000, and codes 0 to 30 give 120000 to 150000, in
        /// steps of 1000 (91 entries).
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + Math.Abs((i - 188) * 59000 / -59));
            }
            for (int i = 0; i <= 30; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + (Math.Abs(i) * 30000 / 30));
            }
        }
        /// <summary>
        /// Same lower block as buildVolTable5, but the upper block runs codes 0 to 40, up to 160000
        /// (101 entries). setVol's stepped DRAM writes index into this table.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(60000 + Math.Abs((i - 188) * 59000 / -59));
            }
            for (int i = 0; i <= 40; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(120000 + (Math.Abs(i) * 40000 / 40));
            }
        }
        /// <summary>
        /// Both lists get 991 entries: code i stands for value i * 100, from 0 to 99000. getVol and
        /// setVol use only the value list for offset rails. buildVolOffsetTable2 to
        /// buildVolOffsetTable6 below repeat this layout for their own lists.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add((long)i * 100);
            }
        }
        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add((long)i * 100);
            }
        }
        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add((long)i * 100);
            }
        }
        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add((long)i * 100);
            }
        }
        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add((long)i * 100);
            }
        }
        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add((long)i * 100);
            }
        }
        /// <summary>
        /// Fills one table or list for a SYSTEMINFOR index and is called in parallel from the
        /// constructor. The CPU object builds the CPU ratio, ring and GPU ratio tables only while
        /// they are still empty. The FSB table is built on every call, and each voltage table is
        /// built only when its SystemInfor gate is non-empty.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPU:
                    // Passing the vt field by ref lets the CPU builder fill the list in place or
                    // replace it.
                    if (vt.GPURatio.Count == 0) this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.Ring:
                    if (vt.RingRatio.Count == 0) this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.CPU:
                    if (vt.Multiplier.Count == 0) this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.FSB:
                    // There is no emptiness check here, so what a repeat call does depends
                    // entirely on BuildFSBTable.
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.VOLT0:
                    // An empty gate leaves the table empty. The matching getVol and setVol cases
                    // check the same SystemInfor value before touching vt.Vol1.
                    if (SystemInfor(6) != "") buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.VOLT1:
                    if (SystemInfor(7) != "") buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.VOLT2:
                    if (SystemInfor(8) != "") buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.VOLT3:
                    if (SystemInfor(9) != "") buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.VOLT4:
                    if (SystemInfor(10) != "") buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.VOLT5:
                    if (SystemInfor(11) != "") buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.REFVOL1:
                    if (SystemInfor(17) != "") buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.REFVOL2:
                    // This table depends on the DRAM register read through getVol, unlike the
                    // fixed builders around it.
                    if (SystemInfor(18) != "") buildRefVolTable2();
                    break;
                case (int)SYSTEMINFOR.REFVOL3:
                    if (SystemInfor(19) != "") buildRefVolTable3();
                    break;
                case (int)SYSTEMINFOR.REFVOL4:
                    if (SystemInfor(20) != "") buildRefVolTable4();
                    break;
                case (int)SYSTEMINFOR.REFVOL5:
                    if (SystemInfor(21) != "") buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.REFVOL6:
                    if (SystemInfor(22) != "") buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.REFVOL7:
                    if (SystemInfor(23) != "") buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.REFVOL8:
                    if (SystemInfor(24) != "") buildRefVolTable8();
                    break;
                case (int)SYSTEMINFOR.REFVOL9:
                    if (SystemInfor(25) != "") buildRefVolTable9();
                    break;
                case (int)SYSTEMINFOR.REFVOL10:
                    if (SystemInfor(26) != "") buildRefVolTable10();
                    break;
                case (int)SYSTEMINFOR.VOLT0OFFSET:
                    if (SystemInfor(27) != "") buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.VOLT1OFFSET:
                    if (SystemInfor(28) != "") buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.VOLT2OFFSET:
                    if (SystemInfor(29) != "") buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.REFVOL1OFFSET:
                    if (SystemInfor(30) != "") buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.REFVOL2OFFSET:
                    if (SystemInfor(31) != "") buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.REFVOL3OFFSET:
                    if (SystemInfor(32) != "") buildVolOffsetTable6();
                    break;
                case (int)SYSTEMINFOR.FANFIXSPEED:
                    {
                        string sTemp2;
                        // Adds "100 rpm" through "5000 rpm" in steps of 100, 50 strings.
                        for (int i = 1; i <= 50; i++)
                        {
                            sTemp2 = (i * 100).ToString() + " rpm";
                            csFanThreshold.Add(sTemp2);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.FanCPU:
                case (int)SYSTEMINFOR.FanPump:
                    // FanCPU and FanPump share this case, so each index that reaches it appends
                    // the four duty values again; two calls leave eight strings.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }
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
                vt.DDRRef.Add(250000 + (Math.Abs(i) * 127000 / 127));
            }
        }
        /// <summary>
        /// Builds vt.DDRRef2 around half of the present DRAM setting rather than fixed numbers.
        /// Codes centerPos1 down to 1 cover 12000 up to 500 below the centre, and codes 128 up to
        /// maxHighPos cover the centre up to 123500, both in steps of 500. Both lists are cleared
        /// first, so rerunning it replaces the table instead of appending.
        /// </summary>
        private void buildRefVolTable2()
        {
            #region Remap table
            int ncurntPos = 0;
            // getVol with bHWAction true reads the DRAM register and puts its vt.Vol6 position in
            // ncurntPos, or -1 if the code is unknown. The float it returns is discarded.
            getVol((int)COMPONENT.VOLT5, ref ncurntPos, true);
            // A position of -1 falls back to a centre of 60000. Examples: a DRAM setting of 120000
            // gives 60000, and 135000 gives 67500.
            long tableCenterValue = ncurntPos >= 0 ? vt.Vol6[ncurntPos] / 2 : 60000;
            long minVoltage = 1;
            //Normal calculate

            long lowerVolt = 12000;
            long smallVoltage = tableCenterValue - 500;
            long centerOxValue = 128;
            long highVolt = tableCenterValue;

            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // With a centre of 67500, smallVoltage is 67000 and (67000 - 12000) / 500 + 1 = 111
            // codes in the low block.
            int centerPos1 = (int)((smallVoltage - lowerVolt) / 500) + 1; //((60000-12000)/500======center = 96
            int pos1 = centerPos1;
            for (; pos1 >= minVoltage; pos1--)
            {
                // Codes are clamped to 127 only when centerPos1 is 128 or more, which needs a
                // centre of 76000 or more.
                vt.DDRRef2ToSMBVal.Add((pos1 > 127) ? 127 : pos1);
                // Code centerPos1 gets lowerVolt, and each step down adds (smallVoltage - 12000) /
                // (centerPos1 - 1). With centre 60000 that is 47500 / 95 = 500, so code 96 is
                // 12000 and code 1 is 59500.
                vt.DDRRef2.Add(lowerVolt + Math.Abs((pos1 - centerPos1) * (smallVoltage - lowerVolt) / (minVoltage - centerPos1)));
            }

            // With centre 60000, (123500 - 60000) / 500 + 128 = 255. With centre 67500 it is 112 +
            // 128 = 240.
            int maxHighPos = (int)((123500 - highVolt) / 500) + (int)centerOxValue;
            for (pos1 = (int)centerOxValue; pos1 <= maxHighPos; pos1++)
            {
                // With maxHighPos 255, the last code is clamped to 254. Code 254 then appears for
                // both 123000 and 123500, and IndexOf returns the first of them.
                vt.DDRRef2ToSMBVal.Add((pos1 > 254) ? 254 : pos1);
                // Code 128 gets the centre itself, which is the default position getVolDefault
                // looks up for VOLT7 and VOLT8. Each later code adds (123500 - centre) /
                // (maxHighPos - 128), 500 in both examples above.
                vt.DDRRef2.Add(highVolt + Math.Abs(pos1 - centerOxValue) * (123500 - highVolt) / (maxHighPos - centerOxValue));
            }
            #endregion
        }

        /// <summary>
        /// Fixed version of the same shape: codes 96 down to 1 give 12000 to 59500, and codes 128
        /// to 255 give 60000 to 123500, in steps of 500 (224 entries). The divisions come out exact
        /// because 47500 / 95 and 63500 / 127 are both 500.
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
                vt.DDRRef3.Add(60000 + (Math.Abs(i - 128) * 63500 / 127));
            }
        }
        /// <summary>
        /// Same code-to-value layout as buildVolTable4: 168..129 map to 60000..99000, and 0..100
        /// map to 100000..200000.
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
                vt.DDRRef4.Add(100000 + (Math.Abs(i) * 100000 / 100));
            }
        }
        /// <summary>
        /// Same layout as buildVolTable1, for the GT rail: -1, then 60000 to 215500 in steps of
        /// 500. The -1 sentinel drives getVolDefault's VOLT10 case to position 0.
        /// </summary>
        private void buildRefVolTable5()
        {
            const long smallVoltage = 60000;
            const long maxVoltage = 215500;
            long presentVoltage = 0;
            int i = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                presentVoltage = smallVoltage + (500 * i);
                vt.DDRRef5.Add(presentVoltage);
                i++;
            } while (presentVoltage != maxVoltage);
        }
        /// <summary>
        /// Same layout as buildVolTable4: codes 168..129, then 0..100, covering 60000 to 200000.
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
                vt.DDRRef6.Add(100000 + (Math.Abs(i) * 100000 / 100));
            }
        }
        /// <summary>
        /// Codes 40 down to 1 give 60000 to 99000, and codes 128 to 228 give 100000 to 200000. Code
        /// 128 at position 40 is the default and the replacement for a reading of 0.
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
                vt.DDRRef7.Add(100000 + (Math.Abs(i - 128) * 100000 / 100));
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
                vt.DDRRef8.Add(100000 + (Math.Abs(i) * 100000 / 100));
            }
        }
        /// <summary>
        /// Same layout as buildVolTable3: codes 163..129, then 0..105, covering 60000 to 200000.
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
                vt.DDRRef9.Add(95000 + (Math.Abs(i) * 105000 / 105));
            }
        }
        /// <summary>
        /// Codes 138 down to 129 give 320000 to 329000, and codes 0 to 80 give 330000 to 410000, in
        /// steps of 1000 (91 entries).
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
                vt.DDRRef10.Add(330000 + (Math.Abs(i) * 80000 / 80));
            }
        }
        /// <summary>
        /// Applies the setting at position pos for one COMPONENT id. pos indexes the lists
        /// directly, so it must be a valid position in the same table, or the indexer throws.
        /// Register rails write the code at pos, turning 128 into 0 to match getVol's read side.
        /// The core and GT rails go through setVol1, setRingVol and setGTVol and mark the INI;
        /// offset rails go through setVolOffset.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)COMPONENT.RING:
                    // Passes the ratio value from vt.RingRatio, not the position, to
                    // setRingMutilper.
                    if (SystemInfor(3) != "") setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)COMPONENT.VOLT0:
                    if (SystemInfor(6) != "")
                    {
                        // The same core value is sent to both setVol1 and setRingVol.
                        setVol1((int)vt.Vol1[pos]); setRingVol((int)vt.Vol1[pos]);
                        // Once this key is "on", getVol's VOLT0 case skips the BIOS and uses
                        // getVCoreOffset.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case (int)COMPONENT.VOLT1:
                    // For example, position 45 (code 128, value 105000) is written as 0, and
                    // getVol turns a reading of 0 back into 128.
                    if (SystemInfor(7) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV,
                        (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 128 ? 0 : vt.Vol2ToSMBVal[pos]);
                    break;
                case (int)COMPONENT.VOLT2:
                    if (SystemInfor(8) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV,
                        (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 128 ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)COMPONENT.VOLT3:
                    if (SystemInfor(9) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV,
                         (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 128 ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)COMPONENT.VOLT4:
                    if (SystemInfor(10) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV,
                        (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 128 ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)COMPONENT.VOLT5:
                    if (SystemInfor(11) != "")
                    {
                        int ncnt = 0;
                        // ncnt is the present DRAM index. If the reading is not in vt.Vol6 it is
                        // -1, and pos is then written directly.
                        getVol((int)COMPONENT.VOLT5, ref ncnt, true);
                        if (ncnt < 0) ncnt = pos;

                        // DRAM changes are stepped, moving at most five positions per write toward
                        // pos. From 60 to 72, the codes at positions 65, 70 and 72 are written;
                        // from 72 to 60, those at 67, 62 and 60. The do-while still writes once
                        // when pos already equals the present position.
                        if (pos >= ncnt)
                        {
                            do
                            {
                                ncnt = pos > (ncnt + 5) ? ncnt + 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV,
                                    (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[ncnt] == 128 ? 0 : vt.Vol6ToSMBVal[ncnt]);
                            } while (pos != ncnt);
                        }
                        else //ncnt > pos
                        {
                            do
                            {
                                ncnt = pos < (ncnt - 5) ? ncnt - 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV,
                                    (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[ncnt] == 128 ? 0 : vt.Vol6ToSMBVal[ncnt]);
                            } while (pos != ncnt);
                        }
                    }
                    break;
                case (int)COMPONENT.VOLT6:
                    #region Override vrefio enable
                    // The VREF enable GPIO is driven before the SystemInfor check, so it runs even
                    // when the register write below is skipped.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO((int)NUVOTON_PORT_ADDRESS.CHIP0_VREFIO_ENABLE, 3, 0, -1, -1, -1);
                    #endregion
                    if (SystemInfor(17) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT,
                            vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)COMPONENT.VOLT7:
                    #region Override vrefio enable
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO((int)NUVOTON_PORT_ADDRESS.CHIP0_VREFIO_ENABLE, 3, 0, -1, -1, -1);
                    #endregion
                    if (SystemInfor(18) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT,
                            vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)COMPONENT.VOLT8:
                    #region Override vrefio enable
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO((int)NUVOTON_PORT_ADDRESS.CHIP0_VREFIO_ENABLE, 3, 0, -1, -1, -1);
                    #endregion
                    // Writes a code from vt.DDRRef2, the table getVol also uses for this item, to
                    // the REFVOL3 register.
                    if (SystemInfor(19) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT,
                            vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)COMPONENT.VOLT9:
                    if (SystemInfor(20) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT,
                            vt.DDRRef4ToSMBVal[pos] == 128 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (int)COMPONENT.VOLT10:
                    if (SystemInfor(21) != "")
                    {
                        // Passes the GT value, not the position, to setGTVol. The GPU key written
                        // next makes later getVol reads use getGTOffset.
                        setGTVol((int)vt.DDRRef5[pos]);
                        read_INI.IniWriteValue("VOL", "GPU", "on");
                    }
                    break;
                case (int)COMPONENT.VOLT11:
                    if (SystemInfor(22) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT,
                            vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)COMPONENT.VOLT12:
                    if (SystemInfor(23) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT,
                            vt.DDRRef7ToSMBVal[pos] == 128 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)COMPONENT.VOLT13:
                    if (SystemInfor(24) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT,
                            vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case (int)COMPONENT.VOLT14:
                    if (SystemInfor(25) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT,
                            vt.DDRRef9ToSMBVal[pos] == 128 ? 0 : vt.DDRRef9ToSMBVal[pos]);
                    break;
                case (int)COMPONENT.VOLT15:
                    if (SystemInfor(26) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT,
                            vt.DDRRef10ToSMBVal[pos] == 128 ? 0 : vt.DDRRef10ToSMBVal[pos]);
                    break;
                case (int)COMPONENT.VOLT16:
                    if (SystemInfor(27) != "")
                    {
                        // Slot numbers follow the same order as getVol (0, 2, 1, 3, 4, 5 for
                        // VOLT16 to VOLT21). Each passes the table value i * 100, not the
                        // position.
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    }
                    break;
                case (int)COMPONENT.VOLT17:
                    if (SystemInfor(28) != "")
                    {
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    }
                    break;
                case (int)COMPONENT.VOLT18:
                    if (SystemInfor(29) != "")
                    {
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    }
                    break;
                case (int)COMPONENT.VOLT19:
                    if (SystemInfor(30) != "")
                    {
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    }
                    break;
                case (int)COMPONENT.VOLT20:
                    if (SystemInfor(31) != "")
                    {
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    }
                    break;
                case (int)COMPONENT.VOLT21:
                    if (SystemInfor(32) != "")
                    {
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    }
                    break;
            }
        }
        /// <summary>
        /// Returns a label when the item exists on this board and an empty string when it does not.
        /// getVol, setVol and buildTable treat the empty string as "skip this item". Most answers
        /// are fixed. Some depend on sMB containing "Z2", the ring item on CPU.LockMailBox()
        /// returning false, and the two firmware flags on a single bit each.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string result = "";

            byte readVal;
            switch (info)
            {
                case (int)SYSTEMINFOR.CPU_INFOR:
                    result = "Intel";
                    break;
                case (int)SYSTEMINFOR.MB_INFOR:
                    result = sMB;
                    break;
                case (int)SYSTEMINFOR.SENSOR_TEMP0:
                    result = "Intel";
                    break;
                case (int)SYSTEMINFOR.SENSOR_TEMP1:
                    result = sMB;
                    break;
                case (int)SYSTEMINFOR.People:
                    result = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.SuperIO:
                    result = GetSuperIO();
                    break;
                case (int)SYSTEMINFOR.Ring:
                    // A locked mailbox hides the ring item, which also blocks the ring reads and
                    // writes in getVol and setVol.
                    result = this.CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;
                case (int)SYSTEMINFOR.CPU:
                    result = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.CPUFan:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.PUMPFan:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.FSB:
                    // FSB, CPU core voltage, GT voltage and FreqMax are offered only when sMB
                    // contains "Z2". Otherwise their tables and getVol and setVol cases are
                    // skipped too.
                    result = sMB.Contains("Z2") ? "Base Clock (MHz)" : "";
                    break;
                case (int)SYSTEMINFOR.CPUTemp:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.TAT:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.VOLT0:
                    result = sMB.Contains("Z2") ? "CPU Core voltage" : "";
                    break;
                case (int)SYSTEMINFOR.VOLT1:
                    result = "SA voltage";
                    break;
                case (int)SYSTEMINFOR.VOLT2:
                    result = "IO voltage";
                    break;
                case (int)SYSTEMINFOR.VOLT3:
                    break;
                case (int)SYSTEMINFOR.VOLT4:
                    break;
                case (int)SYSTEMINFOR.VOLT5:
                    result = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.DDRVREF:
                    result = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.VOLT6:
                    break;
                case (int)SYSTEMINFOR.VOLT7:
                    break;
                case (int)SYSTEMINFOR.VOLT8:
                    break;
                case (int)SYSTEMINFOR.VOLT9:
                    break;
                case (int)SYSTEMINFOR.VOLT10:
                    result = sMB.Contains("Z2") ? "GT voltage" : "";
                    break;
                case (int)SYSTEMINFOR.VOLT11:
                    break;
                case (int)SYSTEMINFOR.VOLT12:
                    result = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.VOLT13:
                    result = "ST PLL voltage";
                    break;
                case (int)SYSTEMINFOR.VOLT14:
                    break;
                case (int)SYSTEMINFOR.VOLT15:
                    break;
                case (int)SYSTEMINFOR.VOLT16:
                    break;
                case (int)SYSTEMINFOR.VOLT17:
                    break;
                case (int)SYSTEMINFOR.VOLT18:
                    break;
                case (int)SYSTEMINFOR.VOLT19:
                    break;
                case (int)SYSTEMINFOR.VOLT20:
                    break;
                case (int)SYSTEMINFOR.VOLT21:
                    break;
                case (int)SYSTEMINFOR.VOLT27:
                    break;
                case (int)SYSTEMINFOR.VOLT28:
                    result = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.VOLT29:
                    result = "CPU IO voltage";
                    break;
                case (int)SYSTEMINFOR.VOLT30:
                    result = "CPU SA voltage";
                    break;
                case (int)SYSTEMINFOR.VOLT31:
                    result = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.VOLT32:
                    break;
                case (int)SYSTEMINFOR.VOLT33:
                    break;
                case (int)SYSTEMINFOR.FANFIXSPEED:
                    break;
                case (int)SYSTEMINFOR.FanCPU:
                    result = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.FanPump:
                    result = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.FanSys1:
                    result = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.FanSys2:
                    result = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.FanSys3:
                    result = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.FanSys4:
                    result = "SYS fan 4";
                    break;
                case (int)SYSTEMINFOR.OCDetail:
                    break;
                case (int)SYSTEMINFOR.GPURATIO:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.FREQ_MASK:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.FreqMax:
                    result = sMB.Contains("Z2") ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.GT_FREQ:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.VCCTEMP1:
                    result = "CPU";
                    break;
                case (int)SYSTEMINFOR.VCCTEMP2:
                    result = "System";
                    break;
                case (int)SYSTEMINFOR.VRSENSOR:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.SENSOR_OEM:
                    result = "Intel";
                    break;
                case (int)SYSTEMINFOR.VOLT22:
                    break;
                case (int)SYSTEMINFOR.OC_Mode:
                    result = "Realtek";
                    break;
                case (int)SYSTEMINFOR.PROFILE_NUM:
                    break;
                case (int)SYSTEMINFOR.DISABLE_FW_ACCESS:
                    // Only bit 7 decides: 0x80 or 0xC0 shift down to 1 and give "1", while 0x7F
                    // gives 0 and "". Convert.ToByte throws for a value outside 0 to 255.
                    readVal = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    result = (readVal >> 7) == 1 ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.DISABLE_SMI_WRITE:
                    readVal = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Every bit except bit 6 is masked off first, so 0x40 and 0xC0 both shift to 1
                    // and give "1".
                    readVal &= 0x40;
                    result = (readVal >> 6) == 1 ? "1" : "";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Get item information about OC hardware, which item that supported OC
        /// </summary>
        /// <param name="info">item number</param>
        /// <returns>item string</returns>
        public override string OC_HW_Item(int info)
        {
            // Returns localized display text from the WPF application's resources, and an empty
            // string for items not shown. FindResource throws when a key is missing and needs
            // Application.Current, so this works only inside the running UI application. Fan names
            // stay literal strings.
            string result = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.Ring:
                    // The ring, core and GT items use the same LockMailBox and "Z2" conditions as
                    // SystemInfor, so they disappear together.
                    result = this.CPU.LockMailBox() ? "" : (string)System.Windows.Application.Current.FindResource("m_Ringratio");
                    break;
                case (int)SYSTEMINFOR.VOLT0:
                    result = sMB.Contains("Z2") ? (string)System.Windows.Application.Current.FindResource("m_CPUCore_V") : "";
                    break;
                case (int)SYSTEMINFOR.VOLT1:
                    result = (string)System.Windows.Application.Current.FindResource("m_SA_V");
                    break;
                case (int)SYSTEMINFOR.VOLT2:
                    result = (string)System.Windows.Application.Current.FindResource("m_IO_V");
                    break;
                case (int)SYSTEMINFOR.VOLT3:
                    break;
                case (int)SYSTEMINFOR.VOLT4:
                    break;
                case (int)SYSTEMINFOR.VOLT5:
                    result = (string)System.Windows.Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.VOLT6:
                    break;
                case (int)SYSTEMINFOR.VOLT7:
                    break;
                case (int)SYSTEMINFOR.VOLT8:
                    break;
                case (int)SYSTEMINFOR.VOLT9:
                    break;
                case (int)SYSTEMINFOR.VOLT10:
                    result = sMB.Contains("Z2") ? (string)System.Windows.Application.Current.FindResource("m_GT_V") : "";
                    break;
                case (int)SYSTEMINFOR.VOLT11:
                    break;
                case (int)SYSTEMINFOR.VOLT12:
                    result = (string)System.Windows.Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)SYSTEMINFOR.VOLT13:
                    result = (string)System.Windows.Application.Current.FindResource("m_STPLL_V");
                    break;
                case (int)SYSTEMINFOR.VOLT14:
                    break;
                case (int)SYSTEMINFOR.VOLT15:
                    break;
                case (int)SYSTEMINFOR.VOLT16:
                    break;
                case (int)SYSTEMINFOR.VOLT17:
                    break;
                case (int)SYSTEMINFOR.VOLT18:
                    break;
                case (int)SYSTEMINFOR.VOLT19:
                    break;
                case (int)SYSTEMINFOR.VOLT20:
                    break;
                case (int)SYSTEMINFOR.VOLT21:
                    break;
                case (int)SYSTEMINFOR.VOLT27:
                    break;
                case (int)SYSTEMINFOR.VOLT28:
                    result = (string)System.Windows.Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.VOLT29:
                    result = (string)System.Windows.Application.Current.FindResource("m_IO_V");
                    break;
                case (int)SYSTEMINFOR.VOLT30:
                    result = (string)System.Windows.Application.Current.FindResource("m_SA_V");
                    break;
                case (int)SYSTEMINFOR.VOLT31:
                    result = (string)System.Windows.Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)SYSTEMINFOR.VOLT32:
                    break;
                case (int)SYSTEMINFOR.VOLT33:
                    break;
                case (int)SYSTEMINFOR.FanCPU:
                    result = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.FanPump:
                    result = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.FanSys1:
                    result = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.FanSys2:
                    result = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.FanSys3:
                    result = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.FanSys4:
                    result = "SYS fan 4";
                    break;
                case (int)SYSTEMINFOR.OCDetail:
                    break;
                case (int)SYSTEMINFOR.VCCTEMP1:
                    result = (string)System.Windows.Application.Current.FindResource("m_CPU");
                    break;
                case (int)SYSTEMINFOR.VCCTEMP2:
                    result = (string)System.Windows.Application.Current.FindResource("m_SYS");
                    break;
                case (int)SYSTEMINFOR.VRSENSOR:
                    break;
                case (int)SYSTEMINFOR.CPU:
                    break;
                case (int)SYSTEMINFOR.FSB:
                    break;
                case (int)SYSTEMINFOR.CPUTemp:
                    break;
                case (int)SYSTEMINFOR.TAT:
                    break;
                case (int)SYSTEMINFOR.FANFIXSPEED:
                    break;
            }
            return result;
        }
        /// <summary>
        /// SMBus slave addresses and register numbers for each rail, passed as ints to ByteRead and
        /// ByteWrite. Several rails share a slave address and differ only by register, and C#
        /// allows enum members to share values.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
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
            REFVOL1_PORT = 0x03,
            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 0x01,
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 0x02,
            REFVOL4_SLV = 0x2A,
            REFVOL4_PORT = 0x01,
            REFVOL5_SLV = 0x80,
            REFVOL5_PORT = 0x01,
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
            HW_MONITOR3 = 0x5A
        }

        /// <summary>
        /// Warning limits on the same scale as the value tables; 136000 reads as 1.36 from getVol.
        /// FSB limits are compared against vt.FSB entries instead.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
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
            RefVol9_Upper = 116000,
            RefVol9_Lower = 0,
            RefVol10_Upper = 350000,
            RefVol10_Lower = 0,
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
        /// Port ids for the Super I/O service, numbered upward from 10700000, so CHIP0_VOLT0_VALUE
        /// is 10700001 and CHIP0_VOLT4_VALUE is 10700005. Inserting a member shifts every later
        /// value.
        /// </summary>
        public enum NUVOTON_PORT_ADDRESS
        {
            CHIP0_VREFIO_ENABLE = 10700000,
            CHIP0_VOLT0_VALUE,
            CHIP0_VOLT2_VALUE,
            CHIP0_VOLT7_VALUE,
            CHIP0_VOLT5_VALUE,
            CHIP0_VOLT4_VALUE
        }
        /// <summary>
        /// Item ids that callers pass to getVol, setVol, getVolDefault and the warning methods.
        /// They are numbered from 10600000 in declaration order, not name order: VOLT1 is 10600000,
        /// VOLT5 is 10600001 and RING is 10600003. Reordering or inserting members changes the ids
        /// callers send.
        /// </summary>
        public enum COMPONENT
        {
            VOLT1 = 10600000,
            VOLT5,
            VOLT2,
            RING,
            VOLT0,
            VOLT3,
            VOLT4,
            VOLT6,
            VOLT7,
            VOLT8,
            VOLT9,
            VOLT10,
            VOLT11,
            VOLT12,
            VOLT13,
            VOLT14,
            VOLT15,
            VOLT16,
            VOLT17,
            VOLT18,
            VOLT19,
            VOLT20,
            VOLT21,
            VOLT27,
            VOLT28,
            VOLT29,
            VOLT30,
            VOLT31,
            VOLT32,
            VOLT33,
            CPU,
            GPU,
            FSB
        }
    }
}
