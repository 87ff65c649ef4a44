/*
 * Turns one mainboard's voltage, ratio and fan settings into list-based lookup tables. Each
 * controllable item, chosen by a VOL id, owns a list of values in vt; items on byte-register
 * devices also own a parallel list of register codes at the same indexes. The constructor fills
 * the tables through buildTable. getVol turns a hardware or BIOS reading into a table index and
 * value, setVol writes the entry at a chosen index back to the device, and getVolDefault,
 * IsWarningLevel and getWarningLevel answer in those same indexes. SystemInfor gates most reads,
 * writes and builds by returning an empty or non-empty string per item.
 */
using CommandCenter.Class;
using CommandCenter.CPU;
using CommandCenter.MB.B150;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CommandCenter.MB.B150
{
    /// <summary>
    /// Mainboard subclass whose tables live in the inherited vt object. Fields such as m_Vol1 and
    /// m_RefVol5 keep the last value read for each item, so getVol can return them without touching
    /// hardware when bHWAction is false.
    /// </summary>
    class MS7A46_1 : Mainboard
    {
        /// <summary>
        /// Opens the INI store used by the VOL1 and DDR_REF5 fallback paths, probes the regulator,
        /// then runs buildTable for ids 0 through 27 on parallel threads, logging the SYSTEMINFOR
        /// name of each id first. Parallel.For fixes no order between iterations, so tables are not
        /// filled in any set sequence.
        /// </summary>
        public MS7A46_1()
        {
            // The VOL section of this INI file holds the "on" flags for CPU and GPU that setVol
            // writes and getVol reads.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");
            // The probe uses the same 128 and 0 pair that VOL1_SLV and VOL1_PORT name. The flag is
            // decided once here and picks, for VOL1 and DDR_REF5 in both getVol and setVol,
            // between the isl95858 register path and the BIOS and INI path.
            bSupportISL = isl95858.CheckSupport(128, 0);

            Parallel.For(0, 28, i =>
            {
                // The id is cast to SYSTEMINFOR only to get a readable name for the log entry
                // before its table is built.
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });
        }

        /// <summary>
        /// Returns the item's stored value divided by 100000 and reports its table index through
        /// pos1, which is reset to 0 on every call. When bHWAction is false, or SystemInfor gives
        /// an empty string for the id, no device is touched: the cached m_* value is returned and
        /// pos1 stays 0. An entry of 107000 therefore comes back as 1.07. Ids with no case return
        /// 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float volF = 0;
            byte volB = 0;

            pos1 = 0;

            switch (Vol)
            {
                case (int)VOL.Ring_Ratio:
                    // The voltage is associated with the multipliers high enough or not.
                    if (bHWAction && (SystemInfor((int)VOL.Ring_Ratio) != ""))
                    {
                        float m_MultiplierCPU = getRingsetMutilper(true);

                        // A multiplier of 0 or 83 is looked up as -1 instead of as a ratio. For
                        // Ring_Ratio the value returned is the index itself over 100000, not the
                        // multiplier.
                        m_MultiplierCPU = ((m_MultiplierCPU == 0.0) || (m_MultiplierCPU == 83.0)) ? -1 : m_MultiplierCPU;
                        pos1 = vt.RingRatio.IndexOf(m_MultiplierCPU);
                    }

                    volF = pos1;
                    break;
                case (int)VOL.VOL1:
                    if (bHWAction && (SystemInfor((int)VOL.VOL1) != ""))
                    {
                        if (bSupportISL == true)
                        {
                            // On the regulator path the reading must equal a Vol1 entry exactly;
                            // otherwise IndexOf leaves pos1 at -1 while m_Vol1 keeps the raw
                            // reading.
                            m_Vol1 = isl95858.getVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                        }
                        else
                        {
                            // setVol writes "on" to CPU under VOL after a software set. Once that
                            // flag is present, the BIOS setting is skipped and getVCoreOffset
                            // supplies the value.
                            string strVal = read_INI.IniReadValue("VOL", "CPU");
                            string bios_vcc;
                            bool bFound = false;
                            List<string> bios_vcc_list = new List<string>();

                            if (strVal.Equals("on") == false)
                            {
                                // Looks up the BIOS setting "CPU Core Voltage " in the
                                // Overclocking group; bFound tells whether it exists, and the
                                // returned string is parsed below.
                                bios_vcc = Class_MSIBIOSDataService.GetBIOSC(ref bios_vcc_list, "CPU Core Voltage ", "Overclocking", ref bFound);

                                if (bFound == true)
                                {
                                    try
                                    {
                                        // A positive BIOS value is scaled by 100 into table units,
                                        // so 1200 becomes 120000. A zero or negative value, or any
                                        // exception from the parse, falls back to getVCoreOffset.
                                        int biosv = (int)Class_LogMessage.StringToInt(bios_vcc);
                                        m_Vol1 = (biosv > 0) ? biosv * 100 : getVCoreOffset();
                                    }
                                    catch (Exception e)
                                    {
                                        m_Vol1 = getVCoreOffset();
                                    }
                                }
                                else
                                    m_Vol1 = getVCoreOffset();
                            }
                            else
                                m_Vol1 = getVCoreOffset();

                            // Snaps m_Vol1 to a table entry: the entries are ordered by
                            // GetVoltageDiscount against m_Vol1, and the index of the first one
                            // becomes pos1. OrderBy is stable, so ties keep table order. For
                            // reference, 120000 sits at index 121, because index 0 holds -1 and
                            // the entries then run from 60000 in steps of 500.
                            pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());

                            // Replacing m_Vol1 with the chosen entry keeps the cache equal to a
                            // selectable step, so a later call without bHWAction returns exactly
                            // what pos1 points to.
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count())
                                m_Vol1 = vt.Vol1[pos1];
                        }
                    }
                    volF = m_Vol1;
                    break;
                case (int)VOL.VOL2:
                    if (bHWAction && (SystemInfor((int)VOL.VOL2) != ""))
                    {
                        // A read of 0 is stored as 128 because Vol2 codes are 47..1 and 128..221,
                        // with no 0. setVol writes 128 back as 0, so both codes mean the 107000
                        // entry at index 47.
                        volB = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));

                        if (volB == 0)
                            volB = 128;

                        // A code absent from the table leaves pos1 at -1. The bounds check then
                        // skips the update, and m_Vol2 keeps its previous value.
                        pos1 = vt.Vol2ToSMBVal.IndexOf(volB);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }

                    volF = m_Vol2;
                    break;
                case (int)VOL.VOL3:
                    if (bHWAction && (SystemInfor((int)VOL.VOL3) != ""))
                    {
                        // Vol3 folds the other way: a read of 128 becomes 0. Codes are 163..129
                        // and then 0..105, so 0 is the 95000 entry at index 35.
                        volB = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));

                        if (volB == 128)
                            volB = 0;

                        pos1 = vt.Vol3ToSMBVal.IndexOf(volB);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }

                    volF = m_Vol3;
                    break;
                case (int)VOL.VOL4:
                    if (bHWAction && (SystemInfor((int)VOL.VOL4) != ""))
                    {
                        // The slave is given as the literal 42, the same number as VOL4_SLV. Code
                        // 0 is the 100000 entry at index 40.
                        volB = Convert.ToByte(Class_MSISMBService.ByteRead(42, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));

                        if (volB == 128)  // After change zero to 128, range from 0x81 change to 0xFF as define, 0XFF means no support.
                            volB = 0;

                        pos1 = vt.Vol4ToSMBVal.IndexOf(volB); 
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }

                    volF = m_Vol4;
                    break;
                case (int)VOL.VOL5:
                    if (bHWAction && (SystemInfor((int)VOL.VOL5) != ""))
                    {
                        // A read of 128 becomes 0. Codes are 188..129 and then 0..30, so 0 is the
                        // 120000 entry at index 60.
                        volB = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));

                        if (volB == 128)  // After change zero to 128, range from 0x81 change to 0xFF as define, 0XFF means no support.
                            volB = 0;

                        pos1 = vt.Vol5ToSMBVal.IndexOf(volB); 
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }

                    volF = m_Vol5;
                    break;
                case (int)VOL.VOL6:
                    if (bHWAction && (SystemInfor((int)VOL.VOL6) != ""))
                    {
                        // Vol6 codes are 60..1 and then 128..168, so a read of 0 is treated as
                        // 128, the 120000 entry at index 60. setVol does the reverse when writing.
                        volB = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));

                        if (volB == 0)
                            volB = 128;

                        pos1 = vt.Vol6ToSMBVal.IndexOf(volB); 
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }

                    volF = m_Vol6;
                    break;
                case (int)VOL.DDR_REF:
                    if (bHWAction && (SystemInfor((int)VOL.DDR_REF) != ""))
                    {
                        // DDRRef codes are 254..129 and then 0..127, so 128 is folded to 0, the
                        // 250000 entry at index 126.
                        volB = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));

                        if (volB == 128)
                            volB = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(volB);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }

                    volF = m_RefVol1;
                    break;
                case (int)VOL.DDR_REF2:
                    if (bHWAction && (SystemInfor((int)VOL.DDR_REF2) != ""))
                    {
                        // DDRRef2 is built around the VOL6 state. With VOL6 at 120000 its codes
                        // are 96..1 and then 128..254, so 0 is folded to 128, which is then the
                        // 60000 entry at index 96.
                        volB = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));

                        if (volB == 0)
                            volB = 128;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(volB);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }

                    volF = m_RefVol2;
                    break;
                case (int)VOL.DDR_REF3:
                    if (bHWAction && (SystemInfor((int)VOL.DDR_REF3) != ""))
                    {
                        // DDR_REF3 reads its own slave and port but looks the code up in DDRRef2
                        // and caches the result in m_RefVol3. setVol also writes DDRRef2 codes for
                        // this id.
                        volB = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));

                        if (volB == 0)
                            volB = 128;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(volB);  // Use same table with VOL.DDR_REF2
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }

                    volF = m_RefVol3;
                    break;
                case (int)VOL.DDR_REF4:
                    if (bHWAction && SystemInfor((int)VOL.DDR_REF4) != "")
                    {
                        // Same layout as Vol4, with codes 168..129 and then 0..100: 128 is folded
                        // to 0, the 100000 entry at index 40.
                        volB = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));

                        if (volB == 128)
                            volB = 0;

                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(volB);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }

                    volF = m_RefVol4;
                    break;
                case (int)VOL.DDR_REF5:
                    if (bHWAction && (SystemInfor((int)VOL.DDR_REF5) != ""))
                    {
                        if (bSupportISL == true)
                        {
                            // Regulator path through slave 128 and port 1. The reading must equal
                            // a DDRRef5 entry exactly for pos1 to be found.
                            m_RefVol5 = isl95858.getVolReg((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT);
                            pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                        }
                        else
                        {
                            // setVol sets GPU under VOL to "on" after a software write. When it is
                            // "on", the BIOS "CPU GT Voltage " setting is skipped and getGTOffset
                            // supplies the value.
                            string strVal = read_INI.IniReadValue("VOL", "GPU");
                            string bios_gtv;
                            bool bFound = false;
                            List<string> bios_gtv_list = new List<string>();

                            if (strVal.Equals("on") == false)
                            {
                                bios_gtv = Class_MSIBIOSDataService.GetBIOSC(ref bios_gtv_list, "CPU GT Voltage ", "Overclocking", ref bFound);

                                if (bFound == true)
                                {
                                    try
                                    {
                                        // Same scaling as VOL1: a positive BIOS value times 100.
                                        // Otherwise getGTOffset is used, including when the parse
                                        // throws.
                                        int gtv = (int)Class_LogMessage.StringToInt(bios_gtv);
                                        m_RefVol5 = (gtv > 0) ? gtv * 100 : getGTOffset();
                                    }
                                    catch (Exception e)
                                    {
                                        m_RefVol5 = getGTOffset();
                                    }
                                }
                                else
                                    m_RefVol5 = getGTOffset();
                            }
                            else
                                m_RefVol5 = getGTOffset();

                            // Snaps to a DDRRef5 entry the same way VOL1 does. The table has the
                            // Vol1 layout, so 100000 would sit at index 81.
                            pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());

                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count())
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }

                    volF = m_RefVol5;
                    break;
                case (int)VOL.DDR_REF6:
                    if (bHWAction && (SystemInfor((int)VOL.DDR_REF6) != ""))
                    {
                        // Layout 168..129 and then 0..100, as for Vol4, so a read of 128 is taken
                        // as 0.
                        volB = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));

                        if (volB == 128)
                            volB = 0;

                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(volB);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }

                    volF = m_RefVol6;
                    break;
                case (int)VOL.DDR_REF7:
                    if (bHWAction && (SystemInfor((int)VOL.DDR_REF7) != ""))
                    {
                        // DDRRef7 codes run 40..1 and then 128..228, so a read of 0 is taken as
                        // 128, the 100000 entry at index 40.
                        volB = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));

                        if (volB == 0)
                            volB = 128;

                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(volB);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }

                    volF = m_RefVol7;
                    break;
                case (int)VOL.DDR_REF8:
                    if (bHWAction && (SystemInfor((int)VOL.DDR_REF8) != ""))
                    {
                        // Layout 168..129 and then 0..100, so a read of 128 is taken as 0.
                        volB = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));

                        if (volB == 128)
                            volB = 0;

                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(volB);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }

                    volF = m_RefVol8;
                    break;
                case (int)VOL.VOL1_OFFSET:
                    if (bHWAction && (SystemInfor((int)VOL.VOL1_OFFSET) != ""))
                    {
                        // Each offset item reads one getVolOffset channel: VOL1 through VOL6 use
                        // 0, 2, 1, 3, 4 and 5. setVol passes the same numbers to setVolOffset, so
                        // the two sides must change together.
                        m_VolOffset1 = getVolOffset(0);
                        // The offset tables hold i*100 for i from 0 to 990. A reading that, after
                        // the cast to long, is not a multiple of 100 between 0 and 99000 gives
                        // pos1 = -1.
                        pos1 = vt.VolOffset1.IndexOf((long)m_VolOffset1);
                    }

                    volF = m_VolOffset1;
                    break;
                case (int)VOL.VOL2_OFFSET:
                    if (bHWAction && (SystemInfor((int)VOL.VOL2_OFFSET) != ""))
                    {
                        m_VolOffset2 = getVolOffset(2);  // HW case, need to align with real control, #22467.
                        pos1 = vt.VolOffset2.IndexOf((long)m_VolOffset2);
                    }

                    volF = m_VolOffset2;
                    break;
                case (int)VOL.VOL3_OFFSET:
                    if (bHWAction && (SystemInfor((int)VOL.VOL3_OFFSET) != ""))
                    {
                        m_VolOffset3 = getVolOffset(1);  // HW case, need to align with real control, #22467.
                        pos1 = vt.VolOffset3.IndexOf((long)m_VolOffset3);
                    }

                    volF = m_VolOffset3;
                    break;
                case (int)VOL.VOL4_OFFSET:
                    if (bHWAction && (SystemInfor((int)VOL.VOL4_OFFSET) != ""))
                    {
                        m_VolOffset4 = getVolOffset(3);  // HW case, need to align with real control, #22467.
                        pos1 = vt.VolOffset4.IndexOf((long)m_VolOffset4);
                    }

                    volF = m_VolOffset4;
                    break;
                case (int)VOL.VOL5_OFFSET:
                    if (bHWAction && (SystemInfor((int)VOL.VOL5_OFFSET) != ""))
                    {
                        m_VolOffset5 = getVolOffset(4);  // HW case, need to align with real control, #22467.
                        pos1 = vt.VolOffset5.IndexOf((long)m_VolOffset5);
                    }

                    volF = m_VolOffset5;
                    break;
                case (int)VOL.VOL6_OFFSET:
                    if (bHWAction && (SystemInfor((int)VOL.VOL6_OFFSET) != ""))
                    {
                        m_VolOffset6 = getVolOffset(5);  // HW case, need to align with real control, #22467.
                        pos1 = vt.VolOffset6.IndexOf((long)m_VolOffset6);
                    }

                    volF = m_VolOffset6;
                    break;
                case (int)VOL.VOL1_HW:
                    if (bHWAction && SystemInfor((int)VOL.VOL1_HW) != "")
                    {
                        // VOL1_HW reads its channel once, while the other HW items retry. The
                        // channel code is passed through as is.
                        m_HWVol1 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }

                    volF = m_HWVol1 * 100.0F;
                    break;
                case (int)VOL.VOL2_HW:
                    if (bHWAction && SystemInfor((int)VOL.VOL2_HW) != "")
                    {
                        // Makes up to seven attempts, for i from 0 to 6, and stops at the first
                        // positive reading. If all seven return 0 or less, the last reading is
                        // kept. This reading is doubled before it is stored.
                        for (var i = 0; int.Equals(i, 7) == false; i++)
                        {
                            m_HWVol2 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;

                            if (m_HWVol2 > 0)
                                break;
                        }
                    }

                    volF = m_HWVol2 * 100.0F;
                    break;
                case (int)VOL.VOL3_HW:
                    if (bHWAction && SystemInfor((int)VOL.VOL3_HW) != "")
                    {
                        for (var i = 0; int.Equals(i, 7) == false; i++)
                        {
                            // Same seven-attempt retry without doubling. VOL6_HW and VOL7_HW read
                            // the same channel code as this item.
                            m_HWVol3 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);

                            if (m_HWVol3 > 0)
                                break;
                        }
                    }

                    volF = m_HWVol3 * 100.0F;
                    break;
                case (int)VOL.VOL4_HW:
                    if (bHWAction && SystemInfor((int)VOL.VOL4_HW) != "")
                    {
                        for (var i = 0; int.Equals(i, 7) == false; i++)
                        {
                            m_HWVol4 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);

                            if (m_HWVol4 > 0)
                                break;
                        }
                    }

                    volF = m_HWVol4 * 100.0F;
                    break;
                case (int)VOL.VOL5_HW:
                    if (bHWAction && SystemInfor((int)VOL.VOL5_HW) != "")
                    {
                        for (var i = 0; int.Equals(i, 7) == false; i++)
                        {
                            // Doubled like VOL2_HW, with the same seven-attempt retry.
                            m_HWVol5 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;

                            if (m_HWVol5 > 0)
                                break;
                        }
                    }
                    volF = m_HWVol5 * 100.0F;
                    break;
                case (int)VOL.VOL6_HW:
                    if (bHWAction && SystemInfor((int)VOL.VOL6_HW) != "")
                    {
                        for (var i = 0; int.Equals(i, 7) == false; i++)
                        {
                            m_HWVol6 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);

                            if (m_HWVol6 > 0)
                                break;
                        }
                    }

                    volF = m_HWVol6 * 100.0F;
                    break;
                case (int)VOL.VOL7_HW:
                    if (bHWAction && SystemInfor((int)VOL.VOL7_HW) != "")
                    {
                        for (var i = 0; int.Equals(i, 7) == false; i++)
                        {
                            m_HWVol7 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);

                            if (m_HWVol7 > 0)
                                break;
                        }
                    }

                    volF = m_HWVol7 * 100.0F;
                    break;
            }

            // Single scaling point for every branch. For example, m_Vol6 = 135000 returns 1.35,
            // and an m_HWVol1 of 1200 returns 1200 * 100 / 100000 = 1.2.
            return volF / 100000;
        }

        /// <summary>
        /// Returns the table index of the item's default setting as a double; it is -1 for ids with
        /// no case or when the lookup fails. For register-coded items the default is picked by
        /// code, 0 or 128, whichever opens the table's second segment: VOL3 code 0 is index 35
        /// (95000) and VOL6 code 128 is index 60 (120000). Only the GPU case consults SystemInfor.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double volF = -1;

            switch (Vol)
            {
                case (int)VOL.Ring_Ratio:
                    float mRatio = 0;
                    mRatio = getDefaultRingMutilper();

                    // A default ring multiplier of 0 or 83 is reported as index 0. Otherwise the
                    // multiplier, truncated to int, is looked up in RingRatio.
                    if ((int)mRatio == 0 || (int)mRatio == 83)
                        volF = 0;
                    else
                        volF = (vt.RingRatio.IndexOf((int)mRatio));

                    break;
                case (int)VOL.CPU_Ratio:
                    {
                        int i_MaxNonTurboRatio = 0, i_MinNonTurboRatio = 0;

                        // The default CPU ratio is the maximum non-turbo ratio; only that value of
                        // the pair is used.
                        Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref i_MaxNonTurboRatio,
                            ref i_MinNonTurboRatio);
                        volF = vt.Multiplier.IndexOf((float)i_MaxNonTurboRatio);
                        break;
                    }
                case (int)VOL.GPU:
                    {
                        // The GPU default is read from a fixed memory address and looked up in
                        // GPURatio. This happens only when SystemInfor reports SI.PLL1, which this
                        // class returns as the constant "1".
                        if (SystemInfor((int)SI.PLL1) != "")
                        {
                            int gpuR_plat = 0;
                            gpuR_plat = Class_PELRAVELCommService.readMemory(0xFED15998);
                            volF = (vt.GPURatio.IndexOf(gpuR_plat));
                        }
                    }
                    break;
                case (int)VOL.VOL1:
                    {
                        // The default core voltage would be 120000, at index 121. buildVolTable1
                        // puts -1 at index 0, though, so with that table the lookup is of -1 and
                        // resolves to index 0, the no-value entry.
                        long defVol = 120000L;

                        if (vt.Vol1[0] < 0)  // Assume no value to mark type of voltage.
                            defVol = -1;
                        
                        volF = vt.Vol1.IndexOf(defVol);
                    }
                    break;
                case (int)VOL.VOL2:
                    // Code 128 is index 47 of Vol2ToSMBVal, the 107000 setting.
                    volF = vt.Vol2ToSMBVal.IndexOf((int)128);
                    break;
                case (int)VOL.VOL3:
                    volF = vt.Vol3ToSMBVal.IndexOf((int)0);
                    break;
                case (int)VOL.VOL4:
                    volF = vt.Vol4ToSMBVal.IndexOf((int)0);
                    break;
                case (int)VOL.VOL5:
                    volF = vt.Vol5ToSMBVal.IndexOf((int)0);
                    break;
                case (int)VOL.VOL6:
                    volF = vt.Vol6ToSMBVal.IndexOf((int)128);
                    break;
                case (int)VOL.DDR_REF:
                    volF = vt.DDRRefToSMBVal.IndexOf((int)0);
                    break;
                case (int)VOL.DDR_REF2:
                case (int)VOL.DDR_REF3:
                    // Both DDR_REF2 and DDR_REF3 default to code 128 of DDRRef2. That is index 96
                    // (60000) when VOL6 sits at 120000.
                    volF = vt.DDRRef2ToSMBVal.IndexOf((int)128);
                    break;
                case (int)VOL.DDR_REF4:
                    volF = vt.DDRRef4ToSMBVal.IndexOf((int)0);
                    break;
                case (int)VOL.DDR_REF5:
                    // Same rule as VOL1: 100000 would be index 81, but buildRefVolTable5 puts -1
                    // at index 0, so the lookup is of -1 and yields 0.
                    long ddrRef5 = 100000L;

                    if (vt.DDRRef5[0] < 0)  // Assume no value to mark type of voltage.
                        ddrRef5 = -1;
                    
                    volF = vt.DDRRef5.IndexOf(ddrRef5);
                    break;
                case (int)VOL.DDR_REF6:
                    volF = vt.DDRRef6ToSMBVal.IndexOf((int)0);
                    break;
                case (int)VOL.DDR_REF7:
                    volF = vt.DDRRef7ToSMBVal.IndexOf((int)128);
                    break;
                case (int)VOL.DDR_REF8:
                    volF = vt.DDRRef8ToSMBVal.IndexOf((int)0);
                    break;
                case (int)VOL.VOL1_OFFSET:
                case (int)VOL.VOL2_OFFSET:
                case (int)VOL.VOL3_OFFSET:
                case (int)VOL.VOL4_OFFSET:
                case (int)VOL.VOL5_OFFSET:
                case (int)VOL.VOL6_OFFSET:
                    // All six offset items default to index 0 of VolOffset2, the entry 0. Every
                    // offset table uses the same i*100 layout, so the index is the same whichever
                    // table is meant.
                    volF = vt.VolOffset2.IndexOf((long)0);
                    break;
                default:
                    break;
            }

            return volF;
        }

        /// <summary>
        /// Tells whether the entry at pos reaches or exceeds the item's upper threshold; for FSB it
        /// is whether the entry lies outside 97..103. pos must be a valid index into that table.
        /// For example, Vol2 entries rise 1000 per code from 107000 at index 47, so 121000 is index
        /// 61 and every pos from 61 up warns. Ids with no case return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool regB = false;

            switch (Vtype)
            {
                case (int)VOL.FSB:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper ||
                        vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower
                        )
                        regB = true;
                    break;
                case (int)VOL.VOL1:
                    // Vol1 steps by 500 from 60000 at index 1, so 136000 is index 153. The -1
                    // entry at index 0 never warns.
                    if (vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper)
                        regB = true;
                    break;
                case (int)VOL.VOL2:
                    if (vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper)
                        regB = true;
                    break;
                case (int)VOL.VOL3:
                    if (vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper)
                        regB = true;
                    break;
                case (int)VOL.VOL4:
                    if (vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper)
                        regB = true;
                    break;
                case (int)VOL.VOL5:
                    if (vt.Vol5[pos] >= (long)VOLTAGE_THRESHOLD.Vol5_Upper)
                        regB = true;
                    break;
                case (int)VOL.VOL6:
                    if (vt.Vol6[pos] >= (long)VOLTAGE_THRESHOLD.Vol6_Upper)
                        regB = true;
                    break;
                case (int)VOL.DDR_REF:
                    // DDRRef reaches 281000 at index 126 + 31 = 157, and every position from there
                    // up to the 377000 top warns.
                    if (vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        regB = true;
                    break;
                case (int)VOL.DDR_REF2:
                case (int)VOL.DDR_REF3:
                    // DDR_REF3 is judged against DDRRef2, as in getVol and setVol. With VOL6 at
                    // 120000, DDRRef2 reaches 81000 at index 96 + 42 = 138.
                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        regB = true;
                    break;
                case (int)VOL.DDR_REF4:
                    if (vt.DDRRef4[pos] >= (long)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        regB = true;
                    break;
                case (int)VOL.DDR_REF5:
                    if (vt.DDRRef5[pos] >= (long)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        regB = true;
                    break;
                case (int)VOL.DDR_REF6:
                    if (vt.DDRRef6[pos] >= (long)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        regB = true;
                    break;
                case (int)VOL.DDR_REF7:
                    if (vt.DDRRef7[pos] >= (long)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        regB = true;
                    break;
                case (int)VOL.DDR_REF8:
                    if (vt.DDRRef8[pos] >= (long)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        regB = true;
                    break;
                case (int)VOL.VOL1_OFFSET:
                case (int)VOL.VOL2_OFFSET:
                    // VOL1_OFFSET shares VolOffset2 and its 5000 limit, which is index 50 with
                    // i*100 entries. VolOffset3 warns from index 100, and VOL4 to VOL6 share
                    // VolOffset4 with its 20000 limit, index 200.
                    if (vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        regB = true;
                    break;
                case (int)VOL.VOL3_OFFSET:
                    if (vt.VolOffset3[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        regB = true;
                    break;
                case (int)VOL.VOL4_OFFSET:
                case (int)VOL.VOL5_OFFSET:
                case (int)VOL.VOL6_OFFSET:
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        regB = true;
                    break;
            }

            return regB;
        }

        /// <summary>
        /// Returns, through the refs, the index range below warning level. minIndex is 0. maxIndex
        /// is the index of the entry that comes first when the table is ordered by
        /// GetVoltageDiscount against the upper threshold. If that lookup fails, the fallback is 0
        /// for voltages and the last index for offsets. Ids with no case leave both refs unchanged.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string strX;
            int intX1;

            switch (Vtype)
            {
                case (int)VOL.FSB:
                    // FSB needs exact matches of 97 and 103. When either is missing, the range
                    // opens to the first or the last index.
                    minIndex = (vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1) ?
                        vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = (vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1) ?
                        vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count() - 1;
                    break;
                case (int)VOL.VOL1:
                    strX = vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    intX1 = (int)Convert.ToDouble(strX);
                    maxIndex = (vt.Vol1.IndexOf((long)intX1) > -1) ?
                        vt.Vol1.IndexOf((long)intX1) : (int)0;

                    minIndex = (int)0;

                    break;
                case (int)VOL.VOL2:
                    intX1 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    maxIndex = (vt.Vol2.IndexOf((long)intX1) > -1) ?
                        vt.Vol2.IndexOf((long)intX1) : (int)0;

                    minIndex = (int)0;

                    break;
                case (int)VOL.VOL3:
                    intX1 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    maxIndex = (vt.Vol3.IndexOf((long)intX1) > -1) ?
                        vt.Vol3.IndexOf((long)intX1) : (int)0;

                    minIndex = (int)0;

                    break;
                case (int)VOL.VOL4:
                    intX1 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    maxIndex = (vt.Vol4.IndexOf((long)intX1) > -1) ?
                        vt.Vol4.IndexOf((long)intX1) : (int)0;
                    minIndex = (int)0;

                    break;
                case (int)VOL.VOL5:
                    intX1 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    maxIndex = (vt.Vol5.IndexOf((long)intX1) > -1) ?
                        vt.Vol5.IndexOf((long)intX1) : (int)0;
                    minIndex = (int)0;

                    break;
                case (int)VOL.VOL6:
                    intX1 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    maxIndex = (vt.Vol6.IndexOf((long)intX1) > -1) ?
                        vt.Vol6.IndexOf((long)intX1) : (int)0;
                    minIndex = (int)0;

                    break;
                case (int)VOL.DDR_REF:
                    intX1 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    maxIndex = (vt.DDRRef.IndexOf((long)intX1) > -1) ?
                        vt.DDRRef.IndexOf((long)intX1) : (int)0;

                    minIndex = (int)0;

                    break;
                case (int)VOL.DDR_REF2:
                case (int)VOL.DDR_REF3:
                    intX1 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    maxIndex = (vt.DDRRef2.IndexOf((long)intX1) > -1) ?
                        vt.DDRRef2.IndexOf((long)intX1) : (int)0;

                    minIndex = (int)0;

                    break;
                case (int)VOL.DDR_REF4:
                    intX1 = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();

                    maxIndex = (vt.DDRRef4.IndexOf((long)intX1) > -1) ?
                        vt.DDRRef4.IndexOf((long)intX1) : (int)0;
                    minIndex = (int)0;

                    break;
                case (int)VOL.DDR_REF5:
                    intX1 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    maxIndex = (vt.DDRRef5.IndexOf((long)intX1) > -1) ?
                        vt.DDRRef5.IndexOf((long)intX1) : (int)0;

                    minIndex = (int)0;

                    break;
                case (int)VOL.DDR_REF6:
                    intX1 = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    maxIndex = (vt.DDRRef6.IndexOf((long)intX1) > -1) ?
                        vt.DDRRef6.IndexOf((long)intX1) : (int)0;
                    minIndex = (int)0;

                    break;
                case (int)VOL.DDR_REF7:
                    intX1 = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    maxIndex = (vt.DDRRef7.IndexOf((long)intX1) > -1) ?
                        vt.DDRRef7.IndexOf((long)intX1) : (int)0;

                    minIndex = (int)0;

                    break;
                case (int)VOL.DDR_REF8:
                    intX1 = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                    maxIndex = (vt.DDRRef8.IndexOf((long)intX1) > -1) ?
                        vt.DDRRef8.IndexOf((long)intX1) : (int)0;

                    minIndex = (int)0;

                    break;
                case (int)VOL.VOL1_OFFSET:
                case (int)VOL.VOL2_OFFSET:
                    // VOL1_OFFSET uses the VolOffset1 table with the VolOffset2 limit. Both tables
                    // hold i*100, so an exact match of 5000 is index 50.
                    intX1 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset2_Upper, p)).First();
                    maxIndex = (vt.VolOffset1.IndexOf((long)intX1) > -1) ?
                        vt.VolOffset1.IndexOf((long)intX1) : vt.VolOffset1.Count() - 1;

                    minIndex = (int)0;

                    break;
                case (int)VOL.VOL3_OFFSET:
                    intX1 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    maxIndex = (vt.VolOffset3.IndexOf((long)intX1) > -1) ?
                        vt.VolOffset3.IndexOf((long)intX1) : vt.VolOffset3.Count() - 1;

                    minIndex = (int)0;

                    break;
                case (int)VOL.VOL4_OFFSET:
                case (int)VOL.VOL5_OFFSET:
                case (int)VOL.VOL6_OFFSET:
                    intX1 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    maxIndex = (vt.VolOffset4.IndexOf((long)intX1) > -1) ?
                        vt.VolOffset4.IndexOf((long)intX1) : vt.VolOffset4.Count() - 1;

                    minIndex = (int)0;

                    break;
            }
        }

        /// <summary>
        /// Fills Vol1 with a leading -1 placeholder followed by 60000 to 155000 in steps of 500,
        /// 192 entries in all. The do-while stops only when temp equals ed exactly, which holds
        /// because 95000 is a multiple of 500. A start, end or step that broke this would never
        /// stop. Vol1 has no code list, because its value is written directly.
        /// </summary>
        void buildVolTable1()
        {
            long st = (long)60 * 1000, ed = (long)155 * 1000, temp = 0;
            int i = 0;

            vt.Vol1.Add(-1);  // Storage value smaller than zero means no real value to select.
            do
            {
                temp = st + 500 * i;
                vt.Vol1.Add(temp);
                i++;

            } while (temp != ed);
        }

        /// <summary>
        /// Builds Vol2 and its register codes in two segments at 1000 per step. Codes 47 down to 1
        /// give 60000 to 106000 (47 entries); codes 128 to 221 give 107000 to 200000 (94 entries).
        /// Index i in Vol2 and in Vol2ToSMBVal always describes the same setting.
        /// </summary>
        void buildVolTable2()
        {
            int i = 0;

            for (i = 47; i >= 1; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                // Exact integer math: 60000 + |(i - 47) * 46000 / 46|, so code 40 gives 60000 + 7
                // * 1000 = 67000.
                vt.Vol2.Add((long)(60 * 1000 + System.Math.Abs((i - 47) * (106000 - 60000) / (47 - 1))));
            }

            for (i = 128; i <= 0xdd; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add((long)107000 + System.Math.Abs((i - 128) * (200000 - 107000) / (0xdd - 128)));
            }
        }

        /// <summary>
        /// Codes 163 down to 129 map to 60000..94000 (35 entries), and codes 0..105 map to
        /// 95000..200000 (106 entries), each step 1000. Code 128 has no entry, which is why getVol
        /// turns a 128 reading into 0.
        /// </summary>
        void buildVolTable3()
        {
            int i = 0;

            for (i = 0xa3; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add((long)(60 * 1000 + System.Math.Abs((i - 0xa3) * (94000 - 60000) / (0xa3 - 129))));
            }

            for (i = 0; i <= 0X69; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add((long)95000 + System.Math.Abs(i * (200000 - 95000) / (0X69 - 0)));
            }
        }

        /// <summary>
        /// Codes 168..129 give 60000..99000 (40 entries) and 0..100 give 100000..200000 (101
        /// entries), 1000 per step. For example, code 150 is 60000 + 18 * 1000 = 78000.
        /// </summary>
        void buildVolTable4()
        {
            int i = 0;

            for (i = 168; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add((long)(60 * 1000 + System.Math.Abs((i - 168) * (99000 - 60000) / (168 - 129))));
            }

            for (i = 0; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add((long)100000 + System.Math.Abs(i * (200000 - 100000) / (100 - 0)));
            }
        }

        /// <summary>
        /// Codes 188..129 give 60000..119000 (60 entries) and 0..30 give 120000..150000 (31
        /// entries), 1000 per step.
        /// </summary>
        void buildVolTable5()
        {
            int i = 0;

            for (i = 188; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add((long)(60 * 1000 + System.Math.Abs((i - 188) * (119000 - 60000) / (188 - 129))));
            }

            for (i = 0; i <= 30; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add((long)120000 + System.Math.Abs(i * (150000 - 120000) / (30 - 0)));
            }
        }

        /// <summary>
        /// Codes 60..1 give 60000..119000 (60 entries) and 128..168 give 120000..160000 (41
        /// entries). Index 60 holds 120000, which buildRefVolTable2 halves to 60000 as its split
        /// point.
        /// </summary>
        void buildVolTable6()
        {
            int i = 0;

            for (i = 60; i >= 1; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add((long)(60 * 1000 + System.Math.Abs((i - 60) * (119000 - 60000) / (60 - 1))));
            }

            for (i = 128; i <= 168; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add((long)120000 + System.Math.Abs((i - 128) * (160000 - 120000) / (168 - 128)));
            }
        }

        /// <summary>
        /// Code and index are equal: entry i is i*100, giving 991 entries from 0 to 99000. The
        /// other five offset builders use the same layout, which getVolDefault and getWarningLevel
        /// rely on when one table answers for several items.
        /// </summary>
        void buildVolOffsetTable1()
        {
            int i = 0;

            for (i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add((long)(i * 100));
            }
        }

        void buildVolOffsetTable2()
        {
            int i = 0;

            for (i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add((long)(i * 100));
            }
        }

        void buildVolOffsetTable3()
        {
            int i = 0;

            for (i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add((long)(i * 100));
            }
        }


        void buildVolOffsetTable4()
        {
            int i = 0;

            for (i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add((long)(i * 100));
            }
        }

        void buildVolOffsetTable5()
        {
            int i = 0;

            for (i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add((long)(i * 100));
            }
        }

        void buildVolOffsetTable6()
        {
            int i = 0;

            for (i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add((long)(i * 100));
            }
        }

        /// <summary>
        /// Fills the list or lists for one VOL id. The CPU-derived tables for GPU, Ring_Ratio and
        /// CPU_Ratio are built only while empty; the other cases have no such guard and append on
        /// each call. Voltage tables are built only when SystemInfor returns non-empty for the id,
        /// and BLCK, HT and the PLL ids build nothing.
        /// </summary>
        void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)VOL.GPU:
                    // The GPU ratio table must be built only once.
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);

                    break;
                case (int)VOL.Ring_Ratio:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);

                    break;
                case (int)VOL.CPU_Ratio:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)VOL.FSB:
                    // The FSB table has no emptiness check and is passed to BuildFSBTable on every
                    // call.
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)VOL.VOL1:
                    if (SystemInfor((int)VOL.VOL1) != "") buildVolTable1();
                    break;
                case (int)VOL.VOL2:
                    if (SystemInfor((int)VOL.VOL2) != "") buildVolTable2();
                    break;
                case (int)VOL.VOL3:
                    if (SystemInfor((int)VOL.VOL3) != "") buildVolTable3();
                    break;
                case (int)VOL.VOL4:
                    if (SystemInfor((int)VOL.VOL4) != "") buildVolTable4();
                    break;
                case (int)VOL.VOL5:
                    if (SystemInfor((int)VOL.VOL5) != "") buildVolTable5();
                    break;
                case (int)VOL.VOL6:
                    if (SystemInfor((int)VOL.VOL6) != "") buildVolTable6();
                    break;
                case (int)VOL.DDR_REF:
                    if (SystemInfor((int)VOL.DDR_REF) != "") buildRefVolTable();
                    break;
                case (int)VOL.DDR_REF2:
                    if (SystemInfor((int)VOL.DDR_REF2) != "") buildRefVolTable2();
                    break;
                case (int)VOL.DDR_REF3:
                    if (SystemInfor((int)VOL.DDR_REF3) != "") buildRefVolTable3();
                    break;
                case (int)VOL.DDR_REF4:
                    if (SystemInfor((int)VOL.DDR_REF4) != "") buildRefVolTable4();
                    break;
                case (int)VOL.DDR_REF5:
                    if (SystemInfor((int)VOL.DDR_REF5) != "") buildRefVolTable5();
                    break;
                case (int)VOL.DDR_REF6:
                    if (SystemInfor((int)VOL.DDR_REF6) != "") buildRefVolTable6();
                    break;
                case (int)VOL.DDR_REF7:
                    if (SystemInfor((int)VOL.DDR_REF7) != "") buildRefVolTable7();
                    break;
                case (int)VOL.DDR_REF8:
                    if (SystemInfor((int)VOL.DDR_REF8) != "") buildRefVolTable8();
                    break;
                case (int)VOL.VOL1_OFFSET:
                    if (SystemInfor((int)VOL.VOL1_OFFSET) != "") buildVolOffsetTable1();
                    break;
                case (int)VOL.VOL2_OFFSET:
                    if (SystemInfor((int)VOL.VOL2_OFFSET) != "") buildVolOffsetTable2();
                    break;
                case (int)VOL.VOL3_OFFSET:
                    if (SystemInfor((int)VOL.VOL3_OFFSET) != "") buildVolOffsetTable3();
                    break;
                case (int)VOL.VOL4_OFFSET:
                    if (SystemInfor((int)VOL.VOL4_OFFSET) != "") buildVolOffsetTable4();
                    break;
                case (int)VOL.VOL5_OFFSET:
                    if (SystemInfor((int)VOL.VOL5_OFFSET) != "") buildVolOffsetTable5();
                    break;
                case (int)VOL.VOL6_OFFSET:
                    if (SystemInfor((int)VOL.VOL6_OFFSET) != "") buildVolOffsetTable6();
                    break;
                case (int)VOL.FAN1:
                    {
                        string msg;

                        // Fan threshold choices are 50 strings, from "100 rpm" to "5000 rpm" in
                        // steps of 100.
                        for (int k = 1; k <= 50; k++)
                        {
                            msg = (k * 100) + " rpm";
                            csFanThreshold.Add(msg);
                        }
                    }
                    break;
                case (int)VOL.FAN4_MOD1:
                case (int)VOL.FAN5_MOD1:
                    {
                        // Both fan ids append these four strings to the single csFanCtl list.
                        csFanCtl.Add("100");
                        csFanCtl.Add("75");
                        csFanCtl.Add("50");
                        csFanCtl.Add("25");
                    }
                    break;
                case (int)VOL.BLCK:
                    break;
                case (int)VOL.HT:
                    break;
                case (int)VOL.PLL1:
                    break;
                case (int)VOL.PLL2:
                    break;
                case (int)VOL.PLL3:
                    break;
            }
        }

        /// <summary>
        /// Codes 254..129 give 124000..249000 (126 entries) and 0..127 give 250000..377000 (128
        /// entries), 1000 per step. For example, code 200 is 124000 + 54 * 1000 = 178000.
        /// </summary>
        void buildRefVolTable()
        {
            int i = 0;

            for (i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add((long)(124 * 1000 + System.Math.Abs((i - 254) * (249 * 1000 - 124 * 1000) / (254 - 129))));
            }

            for (i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add((long)250 * 1000 + System.Math.Abs(i * (377 * 1000 - 250 * 1000) / (127 - 0)));
            }

        }

        /// <summary>
        /// Rebuilds DDRRef2 around half the current VOL6 value. Both lists are cleared first, so
        /// repeated calls replace the table rather than append to it. The lower segment runs from
        /// 12000 in steps of 500 up to ed - 500, on codes sIndex down to 1. The upper segment runs
        /// from ed up to 123500, on codes starting at 128 and capped at 254.
        /// </summary>
        void buildRefVolTable2()
        {
            int currentMax = 0;
            getVol((int)VOL.VOL6, ref currentMax, true);
            // A Vol6 position of 60 (120000) gives a split point of 60000. A negative position
            // falls back to 60000 directly.
            currentMax = currentMax >= 0 ? (int)(vt.Vol6[currentMax] / 2) : (int)(60 * 1000);

            // end is the lowest code of the lower segment, and boundst is the first code of the
            // upper segment.
            long end = 1, st = currentMax - 500, boundst = 128, ed = currentMax;

            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            // With ed = 60000: st = 59500 and sIndex = (59500 - 12000) / 500 + 1 = 96, so codes
            // 96..1 map to 12000..59500. The +1 gives 96 entries over a 47500 span, which makes
            // each step exactly 500.
            int sIndex = (int)((st - 12000) / 500) + 1;

            for (int value = sIndex; value >= end; value--)
            {
                // Codes above 127 are capped at 127. That happens only when ed is high enough to
                // push sIndex past 127.
                vt.DDRRef2ToSMBVal.Add((int)(value > 127 ? 127 : value));
                vt.DDRRef2.Add((long)(12000 + System.Math.Abs((value - sIndex) * (st - 12000) / (end - sIndex))));
            }

            // With ed = 60000, endIndex = (123500 - 60000) / 500 + 128 = 255. Codes 128..255 then
            // map to 60000..123500 in steps of 500, and the cap to 254 gives the last two entries
            // the same code.
            int endIndex = (int)(((123500 - ed) / 500) + boundst);

            for (int value = (int)boundst; value <= endIndex; value++)
            {
                vt.DDRRef2ToSMBVal.Add((int)(value > 254 ? 254 : value));
                // The step is exactly 500 because ed, half of a Vol6 entry, is a multiple of 500,
                // and endIndex was derived from the same span divided by 500.
                vt.DDRRef2.Add((long)(ed + System.Math.Abs((value - boundst) * (123500 - ed) / (endIndex - boundst))));
            }
        }

        /// <summary>
        /// Fixed layout: codes 96..1 give 12000..59500 and 128..255 give 60000..123500, both 500
        /// per step. This equals what buildRefVolTable2 produces with VOL6 at 120000, except that
        /// code 255 is not capped here.
        /// </summary>
        void buildRefVolTable3()
        {
            int i = 0;

            for (i = 96; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add((long)(12 * 1000 + System.Math.Abs((i - 96) * (59500 - 12000) / (96 - 1))));
            }

            for (i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add((long)60 * 1000 + System.Math.Abs((i - 128) * (123500 - 60000) / (255 - 128)));
            }
        }

        /// <summary>
        /// Same layout and formulas as buildVolTable4: codes 168..129 for 60000..99000 and 0..100
        /// for 100000..200000.
        /// </summary>
        void buildRefVolTable4()
        {
            int i;

            for (i = 168; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add((long)(60 * 1000 + System.Math.Abs((i - 168) * (99000 - 60000) / (168 - 129))));
            }

            for (i = 0; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add((long)100000 + System.Math.Abs(i * (200000 - 100000) / (100 - 0)));
            }
        }

        /// <summary>
        /// Same list as Vol1: a -1 placeholder, then 60000 to 155000 in steps of 500, ending when
        /// temp reaches ed exactly. DDRRef5 has no code list because its value is written directly
        /// by the regulator or by setGTVol.
        /// </summary>
        void buildRefVolTable5()
        {
            long st = 60 * 1000, ed = 155 * 1000, temp = 0;
            int i = 0;

            vt.DDRRef5.Add(-1);  // Storage value smaller than zero means no real value to select.
            do
            {
                temp = st + 500 * i;

                vt.DDRRef5.Add((long)temp);
                i++;

            } while (temp != ed);
        }

        /// <summary>
        /// Same 168..129 and 0..100 layout as DDRRef4 and DDRRef8.
        /// </summary>
        void buildRefVolTable6()
        {
            int i;

            for (i = 168; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add((int)i);
                vt.DDRRef6.Add((long)(60 * 1000 + System.Math.Abs((i - 168) * (99000 - 60000) / (168 - 129))));
            }

            for (i = 0; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add((int)i);
                vt.DDRRef6.Add((long)100000 + System.Math.Abs(i * (200000 - 100000) / (100 - 0)));
            }
        }

        /// <summary>
        /// Codes 40..1 give 60000..99000 (40 entries) and 128..228 give 100000..200000 (101
        /// entries), 1000 per step.
        /// </summary>
        void buildRefVolTable7()
        {
            int i = 0;

            for (i = 40; i >= 1; i--)
            {
                vt.DDRRef7ToSMBVal.Add((int)i);
                vt.DDRRef7.Add((long)(60 * 1000 + System.Math.Abs((i - 40) * (99000 - 60000) / (40 - 1))));
            }

            for (i = 128; i <= 228; i++)
            {
                vt.DDRRef7ToSMBVal.Add((int)i);
                vt.DDRRef7.Add((long)100000 + System.Math.Abs((i - 128) * (200000 - 100000) / (228 - 128)));
            }
        }

        void buildRefVolTable8()
        {
            int i;

            for (i = 168; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add((long)(60 * 1000 + System.Math.Abs((i - 168) * (99000 - 60000) / (168 - 129))));
            }

            for (i = 0; i <= 100; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add((long)100000 + System.Math.Abs(i * (200000 - 100000) / (100 - 0)));
            }
        }

        /// <summary>
        /// Writes the setting at index pos of the item's table to its device; pos must be a valid
        /// index into that table. Register-coded items write the code from the matching ToSMBVal
        /// list, sending 128 as 0, the inverse of the folding getVol does on read. VOL1 and
        /// DDR_REF5 write a value instead of a code. Ids with no case do nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)VOL.Ring_Ratio:
                    // Passes the ratio value itself, not its index.
                    if (SystemInfor((int)VOL.Ring_Ratio) != "") setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)VOL.VOL1:
                    if ((SystemInfor((int)VOL.VOL1) != ""))
                    {
                        if (bSupportISL == true)
                        {
                            isl95858.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV,
                            (int)vt.Vol1[pos], (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                        }
                        else
                        {
                            // Sets the core and ring voltage to the same value, then marks CPU as
                            // "on" under VOL. From then on getVol takes the value from
                            // getVCoreOffset instead of the BIOS setting.
                            setVol1((int)vt.Vol1[pos]);
                            setRingVol((int)vt.Vol1[pos]);
                            read_INI.IniWriteValue("VOL", "CPU", "on");
                        }
                    }
                    break;
                case (int)VOL.VOL2:
                    // Code 128 goes out as 0. Vol2 codes are 47..1 and 128..221, so index 47
                    // writes 0.
                    if ((SystemInfor((int)VOL.VOL2) != ""))
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 128 ? 0 : (int)vt.Vol2ToSMBVal[pos]);
                    break;
                case (int)VOL.VOL3:
                    if (SystemInfor((int)VOL.VOL3) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 128 ? 0 : (int)vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)VOL.VOL4:
                    if ((SystemInfor((int)VOL.VOL4) != ""))
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 128 ? 0 : (int)vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)VOL.VOL5:
                    if (SystemInfor((int)VOL.VOL5) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV,
                        (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 128 ? 0 : (int)vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)VOL.VOL6:
                    // The voltage can't be transferred to the target level directly, step by at most 5 entries.
                    if (SystemInfor((int)VOL.VOL6) != "")
                    {
                        // VOL6 is ramped. The current index comes from a hardware read, and when
                        // it is not found (-1) the target is written in one step. Each write moves
                        // at most 5 indexes, which is 5000 on the Vol6 scale. For example, going
                        // from 60 to 72 writes 65, 70 and then 72. When pos already equals the
                        // current index, the do-while still writes once.
                        int currentPos = 0;
                        getVol(Vol, ref currentPos, true);
                        if (currentPos < 0) currentPos = pos;

                        if (pos >= currentPos)
                        {
                            do
                            {
                                // Clamping to pos makes the last step land exactly on the target,
                                // which ends the loop.
                                currentPos = (pos > (currentPos + 5)) ? currentPos + 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV,
                                    (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[currentPos] == 128 ? 0 : (int)vt.Vol6ToSMBVal[currentPos]);
                            }
                            while (pos != currentPos);
                        }
                        else
                        {
                            // Downward ramp mirrors the upward one. Going from 72 to 60 writes 67,
                            // 62 and then 60.
                            do
                            {
                                currentPos = (pos < (currentPos - 5)) ? currentPos - 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV,
                                    (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[currentPos] == 128 ? 0 : (int)vt.Vol6ToSMBVal[currentPos]);
                            }
                            while (pos != currentPos);
                        }
                    }
                    break;
                case (int)VOL.DDR_REF:
                    // The GPIO output call runs before the SystemInfor check, so DDR_REF, DDR_REF2
                    // and DDR_REF3 make it whatever SystemInfor returns.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);

                    if (SystemInfor((int)VOL.DDR_REF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 128 ? 0 : (int)vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)VOL.DDR_REF2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);

                    if (SystemInfor((int)VOL.DDR_REF2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : (int)vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)VOL.DDR_REF3:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);

                    // Writes DDRRef2 codes to the REFVOL3 slave and port, matching getVol's lookup
                    // for this id.
                    if (SystemInfor((int)VOL.DDR_REF3) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : (int)vt.DDRRef2ToSMBVal[pos]);

                    break;
                case (int)VOL.DDR_REF4:
                    if (SystemInfor((int)VOL.DDR_REF4) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 128 ? 0 : (int)vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (int)VOL.DDR_REF5:
                    if (SystemInfor((int)VOL.DDR_REF5) != "")
                    {
                        // Regulator path writes the value itself, as for VOL1.
                        if (bSupportISL == true)
                        {
                            isl95858.setVolReg((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV,
                                (int)vt.DDRRef5[pos], (int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT);
                        }
                        else
                        {
                            // Writes the GT value, then sets GPU to "on" under VOL, so getVol uses
                            // getGTOffset instead of the BIOS setting.
                            setGTVol((int)vt.DDRRef5[pos]);
                            read_INI.IniWriteValue("VOL", "GPU", "on");
                        }
                    }
                    break;
                case (int)VOL.DDR_REF6:
                    if (SystemInfor((int)VOL.DDR_REF6) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : (int)vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)VOL.DDR_REF7:
                    if (SystemInfor((int)VOL.DDR_REF7) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 128 ? 0 : (int)vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)VOL.DDR_REF8:
                    if (SystemInfor((int)VOL.DDR_REF8) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : (int)vt.DDRRef8ToSMBVal[pos]);
                    break;
                case (int)VOL.VOL1_OFFSET:
                    // Channel numbers match getVol: 0 for VOL1_OFFSET, 2 and 1 for VOL2 and VOL3,
                    // then 3, 4 and 5.
                    if (SystemInfor((int)VOL.VOL1_OFFSET) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)VOL.VOL2_OFFSET:
                    if (SystemInfor((int)VOL.VOL2_OFFSET) != "") setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)VOL.VOL3_OFFSET:
                    if (SystemInfor((int)VOL.VOL3_OFFSET) != "") setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)VOL.VOL4_OFFSET:
                    if (SystemInfor((int)VOL.VOL4_OFFSET) != "") setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)VOL.VOL5_OFFSET:
                    if (SystemInfor((int)VOL.VOL5_OFFSET) != "") setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)VOL.VOL6_OFFSET:
                    if (SystemInfor((int)VOL.VOL6_OFFSET) != "") setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Answers a feature or label query for an SI id: a display label or "1" marks the item as
        /// offered, and an empty string marks it as not offered. Several entries depend on sMB
        /// containing "Z1". Ids with no case, and cases that only break, return an empty string.
        /// </summary>
        public override String SystemInfor(int info, int index = 0)
        {
            String regS = "";
            byte mByte;

            switch (info)
            {
                // Vendor information
                case (int)SI.Vendor_CPU:
                    regS = "Intel";
                    break;
                case (int)SI.Vendor_CPU_Model:
                    regS = sMB;
                    break;
                case (int)SI.Vendor_LEC_CPU:
                    regS = "Intel";
                    break;
                case (int)SI.Vendor_LEC_CPU_Model:
                    regS = sMB;
                    break;
                case (int)SI.Vendor_SIO:
                    regS = "Nuvoton";
                    break;
                case (int)SI.Model_SIO:
                    regS = "NCT5563D";
                    break;

                case (int)SI.MP:
                    // Ring Ratio is offered only when LockMailBox returns false and the last
                    // Multiplier entry equals 83.0.
                    if (this.CPU.LockMailBox())
                        regS = "";
                    else
                        regS = (vt.Multiplier.Last().Equals(83.0F) ? "Ring Ratio" : "");
                    break;
                case (int)SI.MP_CPU:
                    regS = (this.CPU.LockMailBox()) ? "" : "CPU Ratio";
                    break;
                case (int)SI.PLL1:
                    regS = "1";
                    break;
                case (int)SI.PLL2:
                    regS = "1";
                    break;
                case (int)SI.BLCK:
                    // Base clock, core voltage, GT voltage and GPU core are offered only when sMB
                    // contains "Z1".
                    regS = sMB.Contains("Z1") ? "Base Clock (MHz)" : "";
                    break;
                // Voltage part.
                case (int)SI.PLL3:
                    regS = "1";
                    break;
                case (int)SI.PLK4:
                    regS = "1";
                    break;
                case (int)SI.VOL1:
                    regS = sMB.Contains("Z1") ? "CPU Core voltage" : "";
                    break;
                case (int)SI.VOL2:
                    break;
                case (int)SI.VOL3:
                    break;
                case (int)SI.VOL4:
                    break;
                case (int)SI.VOL5:
                    break;
                case (int)SI.VOL6:
                    regS = "DRAM voltage";
                    break;
                case (int)SI.DDR_VREF:
                    regS = "DDR VREF";
                    break;
                case (int)SI.DDR_REF:
                    break;
                case (int)SI.DDR_REF2:
                    break;
                case (int)SI.DDR_REF3:
                    break;
                case (int)SI.DDR_REF4:
                    break;
                case (int)SI.DDR_REF5:
                    regS = sMB.Contains("Z1") ? "GT voltage" : "";
                    break;
                case (int)SI.DDR_REF6:
                    break;
                case (int)SI.DDR_REF7:
                    regS = "PCH voltage";
                    break;
                case (int)SI.DDR_REF8:
                    break;
                case (int)SI.VOL1_OFFSET:
                    break;
                case (int)SI.VOL2_OFFSET:
                    break;
                case (int)SI.VOL3_OFFSET:
                    break;
                case (int)SI.VOL4_OFFSET:
                    break;
                case (int)SI.VOL5_OFFSET:
                    break;
                case (int)SI.VOL6_OFFSET:
                    break;
                case (int)SI.VOL1_HW:
                    regS = "GT voltage";
                    break;
                case (int)SI.VOL2_HW:
                    regS = "DRAM voltage";
                    break;
                case (int)SI.VOL3_HW:
                    regS = "CPU IO voltage";
                    break;
                case (int)SI.VOL4_HW:
                    regS = "CPU SA voltage";
                    break;
                case (int)SI.VOL5_HW:
                    break;
                case (int)SI.VOL6_HW:
                    break;
                case (int)SI.VOL7_HW:
                    break;
                case (int)SI.FAN1:
                    break;
                case (int)SI.FAN4_MOD1:
                    regS = "CPU fan 1";
                    break;
                case (int)SI.FAN4_MOD2:
                    break;
                case (int)SI.FAN5_MOD1:
                    regS = "SYS fan 1";
                    break;
                case (int)SI.FAN5_MOD2:
                    regS = "SYS fan 2";
                    break;
                case (int)SI.FAN4:
                    break;
                case (int)SI.FAN5:
                    break;
                case (int)SI.GPU:
                    regS = "1";
                    break;
                case (int)SI.GPU_CORE:
                    regS = sMB.Contains("Z1") ? "1" : "";

                    break;
                case (int)SI.GPU_MODE:
                    regS = "1";
                    break;
                case (int)SI.LC_CPU_MP:
                    regS = "CPU";
                    break;
                case (int)SI.LC_CPU_GPUC:
                    regS = "System";
                    break;
                case (int)SI.LC_PCH:
                    regS = "";
                    break;
                case (int)SI.LAN_MB:
                    regS = "Realtek";
                    break;
                case (int)SI.AUDIO_MB:
                    regS = "Realtek";
                    break;
                case (int)SI.OTV:
                    // Offered when bit 7 of the byte is set. For example, 0x80 shifts to 1 and
                    // gives "1", while 0x7F shifts to 0 and gives "".
                    mByte = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    regS = ((mByte >> 7) == 0x01) ? "1" : "";
                    break;
                case (int)SI.SHIELD:
                    mByte = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masking with 0x40 first leaves only bit 6, so the shifted value is 1 exactly
                    // when that bit is set, whatever the other bits hold.
                    mByte &= 0x40;
                    regS = ((mByte >> 6) == 0x01) ? "1" : "";
                    break;
            }

            return regS;
        }

        /// <summary>
        /// Slave and port pairs passed together to ByteRead and ByteWrite. Slaves 32, 38, 40 and 42
        /// each serve several items that differ only by port, so a register is identified by the
        /// pair, not by the slave alone. Slave 128 serves VOL1 and DDR_REF5 through isl95858
        /// instead.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS : int
        {
            CLOCK_GEN = 210,
            VOL1_SLV = 128,
            VOL1_PORT = 0,
            VOL2_SLV = 32,
            VOL2_PORT = 1,
            VOL3_SLV = 32,
            VOL3_PORT = 2,
            VOL4_SLV = 42,
            VOL4_PORT = 2,
            VOL5_SLV = 38,
            VOL5_PORT = 3,
            VOL6_SLV = 38,
            VOL6_PORT = 1,
            REFVOL1_SLV = 40,
            REFVOL1_PORT = 3,
            REFVOL2_SLV = 40,
            REFVOL2_PORT = 1,
            REFVOL3_SLV = 40,
            REFVOL3_PORT = 2,
            REFVOL4_SLV = 42,
            REFVOL4_PORT = 1,
            REFVOL5_SLV = 128,
            REFVOL5_PORT = 1,
            REFVOL6_SLV = 42,
            REFVOL6_PORT = 3,
            REFVOL7_SLV = 38,
            REFVOL7_PORT = 2,
            REFVOL8_SLV = 32,
            REFVOL8_PORT = 3,
            HW_MONITOR2 = 92,
            HW_MONITOR3 = 90,
        }

        /// <summary>
        /// Limits in the same units as the tables, where 100000 becomes 1.0 in getVol's result, and
        /// in FSB table units for FSB. IsWarningLevel flags a value at or above an Upper entry, and
        /// getWarningLevel turns the same Upper entries into a maximum index.
        /// </summary>
        private enum VOLTAGE_THRESHOLD : int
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
        /// SI ids are consecutive from 10400000 and serve as the case labels of SystemInfor.
        /// Inserting or reordering members shifts the number of every later one.
        /// </summary>
        public enum SI
        {
            Vendor_CPU = 10400000,
            Vendor_CPU_Model,
            Vendor_LEC_CPU,
            Vendor_LEC_CPU_Model,
            Vendor_SIO,
            Model_SIO,
            MP,
            MP_CPU,
            PLL1,
            PLL2,
            BLCK,
            PLL3,
            PLK4,
            VOL1,
            VOL2,
            VOL3,
            VOL4,
            VOL5,
            VOL6,
            DDR_VREF,
            DDR_REF,
            DDR_REF2,
            DDR_REF3,
            DDR_REF4,
            DDR_REF5,
            DDR_REF6,
            DDR_REF7,
            DDR_REF8,
            VOL1_OFFSET,
            VOL2_OFFSET,
            VOL3_OFFSET,
            VOL4_OFFSET,
            VOL5_OFFSET,
            VOL6_OFFSET,
            VOL1_HW,
            VOL2_HW,
            VOL3_HW,
            VOL4_HW,
            VOL5_HW,
            VOL6_HW,
            VOL7_HW,
            FAN1,
            FAN4_MOD1,
            FAN4_MOD2,
            FAN5_MOD1,
            FAN5_MOD2,
            FAN4,
            FAN5,
            GPU,
            GPU_CORE,
            GPU_MODE,
            LC_CPU_MP,
            LC_CPU_GPUC,
            LC_PCH,
            LAN_MB,
            AUDIO_MB,
            OTV,
            SHIELD
        }
        /// <summary>
        /// VOL ids are consecutive from 10300000 and select the case in getVol, setVol,
        /// getVolDefault, IsWarningLevel, getWarningLevel and buildTable. Inserting or reordering
        /// members changes the number each name stands for.
        /// </summary>
        public enum VOL
        {
            GPU = 10300000,
            Ring_Ratio,
            CPU_Ratio,
            FSB,
            VOL1,
            VOL2,
            VOL3,
            VOL4,
            VOL5,
            VOL6,
            DDR_REF,
            DDR_REF2,
            DDR_REF3,
            DDR_REF4,
            DDR_REF5,
            DDR_REF6,
            DDR_REF7,
            DDR_REF8,
            VOL1_OFFSET,
            VOL2_OFFSET,
            VOL3_OFFSET,
            VOL4_OFFSET,
            VOL5_OFFSET,
            VOL6_OFFSET,
            FAN1,
            FAN4_MOD1,
            FAN5_MOD1,
            BLCK,
            HT,
            PLL1,
            PLL2,
            PLL3,
            VOL1_HW,
            VOL2_HW,
            VOL3_HW,
            VOL4_HW,
            VOL5_HW,
            VOL6_HW,
            VOL7_HW
        }
    }
}
