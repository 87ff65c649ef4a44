/*
 * Builds lookup tables that pair hardware register codes with integer setting values, reads the
 * current settings from SMBus devices, BIOS data, INI flags and Super I/O sensors, and writes new
 * settings back. getVol divides each value by 100000, so 120000 comes out as 1.2. Callers work in
 * table positions: getVol turns a reading into a position and a value, setVol takes a position and
 * writes its code, getVolDefault and getWarningLevel return positions, and IsWarningLevel tests
 * one position. Most reads, writes and table builds first check SystemInfor, and an item whose
 * label is empty is skipped. The tables live in the shared vt object, and the m_ fields cache the
 * last values read; getVol returns these when no hardware read is requested.
 */
using CommandCenter.Class;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CommandCenter.MB.Z270
{
    /// <summary>
    /// Board class for this Z270 model. It fills the base-class lists in vt, caches readings in the
    /// inherited m_ fields and answers label queries, all keyed by the nested VOLTAGE_ID and
    /// MBVolRange values. The constructor assigns read_INI, which getVol and setVol use, so it must
    /// finish before either is called.
    /// </summary>
    internal class MS7A69_1 : Mainboard
    {
        /// <summary>
        /// SMBus addresses used by getVol and setVol in _SLV and _PORT pairs: each voltage item
        /// reads or writes one byte at its slave and port. Members may share a value. REFVOL6 and
        /// REFVOL9 are both slave 42 port 3, so Vol22 and Vol25 address the same byte.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 210,
            VOL1_SLV = 138,
            VOL1_PORT = 255,
            /// <summary>
            /// Slave 32 serves VOL2, VOL3 and REFVOL8 on ports 1, 2 and 3; only the port tells
            /// these items apart.
            /// </summary>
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
            REFVOL5_SLV = 138,
            REFVOL5_PORT = 255,
            REFVOL6_SLV = 42,
            REFVOL6_PORT = 3,
            REFVOL7_SLV = 38,
            REFVOL7_PORT = 2,
            REFVOL8_SLV = 32,
            REFVOL8_PORT = 3,
            REFVOL9_SLV = 42,
            REFVOL9_PORT = 3,
            REFVOL10_SLV = 38,
            REFVOL10_PORT = 1,
            HW_MONITOR2 = 92,
            HW_MONITOR3 = 90
        }

        /// <summary>
        /// Warning bounds in the same integer units as the tables, so Vol1_Upper 136000 matches a
        /// getVol result of 1.36. IsWarningLevel and getWarningLevel compare against the FSB pair
        /// and the _Upper members. For the voltage ranges, the lower end comes from index 0 rather
        /// than from a _Lower member.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// FSB bounds are compared directly with entries of vt.FSB, with no scaling; an entry
            /// below 97 or above 103 counts as a warning.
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

            Vol6_Upper = 141000,
            Vol6_Lower = 0,

            /// <summary>
            /// Checked against vt.DDRRef, which runs from 124000 to 377000; 281000 sits at index
            /// 157 of that table.
            /// </summary>
            RefVol_Upper = 281000,
            RefVol_Lower = 0,

            /// <summary>
            /// Serves both MVolRange_Vol8 and MVolRange_Vol9, which share vt.DDRRef2. Where 81000
            /// falls depends on the DRAM reading taken when DDRRef2 was built.
            /// </summary>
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
            /// The offset bounds apply to tables that hold 0 to 99000 in steps of 100, so 5000 is
            /// index 50, 10000 is index 100 and 20000 is index 200.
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

        /// <summary>
        /// Creates the INI accessor, runs buildTable once for each integer from 0 through 31, then
        /// sets the inherited system fan fields. read_INI must exist before getVol or setVol runs,
        /// because both use its VOL section.
        /// </summary>
        public MS7A69_1()
        {
            // The INI file holds the VOL keys Ring, CPU and GPU. setVol sets CPU and GPU to on,
            // and that value decides whether getVol reads the BIOS or calls the offset helpers.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");
            // Parallel.For hands each integer from 0 through 31 to buildTable on pool threads, so
            // the calls run in no fixed order. Each value is first logged under its SYSTEMINFOR
            // name.
            Parallel.For(0, 32, i =>
            {
                Class_LogMessage.WriteLog($"Motherboard check table : {((SYSTEMINFOR)i).ToString()}", false);
                buildTable(i);
            });

            // Board constants for the three system fans, set once here: each group of three fields
            // holds one value per fan, in fan 1, 2, 3 order.
            nSysFan1 = 200;
            nSysFan2 = 196;
            nSysFan3 = 198;

            nSysFan1_Bank = 9;
            nSysFan2_Bank = 3;
            nSysFan3_Bank = 8;

            nSysFan1_Speed = 21;
            nSysFan2_Speed = 17;
            nSysFan3_Speed = 19;

            nDefaultSysFan_1 = 36;
            nDefaultSysFan_2 = 18;
            nDefaultSysFan_3 = 27;

            nDefaultSysFanSpeed_1 = 67;
            nDefaultSysFanSpeed_2 = 65;
            nDefaultSysFanSpeed_3 = 66;
        }

        /// <summary>
        /// Returns an item's current setting as its value divided by 100000 and reports the table
        /// index through pos1. When bHWAction is true and the SystemInfor label is non-empty, the
        /// case reads the hardware, BIOS or INI, snaps the reading to its table and updates its m_
        /// cache. Otherwise the cached m_ value is returned and pos1 stays 0. In the SMBus cases, a
        /// code missing from the table leaves pos1 at -1 and the cache unchanged.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float nReturnData = 0;
            byte b_data = 0;
            List<string> lsBIOSData = new List<string>();
            string sBIOS = "";
            bool bRet = false;

            // Reset before the switch, so cases that read nothing and lookups that are skipped
            // report position 0.
            pos1 = 0;

            switch (Vol)
            {
                // Vol0, Vol1 and Vol2 are not read here; like the default case they leave
                // nReturnData at 0, so getVol returns 0.
                case (int)VOLTAGE_ID.Vol0:
                    break;
                case (int)VOLTAGE_ID.Vol1:
                    break;
                case (int)VOLTAGE_ID.Vol2:
                    break;
                case (int)VOLTAGE_ID.Vol3:
                    // Ring ratio: a value stored under the INI key Ring takes precedence over the
                    // BIOS, and the ratio found is then located in vt.RingRatio.
                    if (bHWAction && SystemInfor((int)VOLTAGE_ID.Vol3) != "")
                    {
                        // A non-empty INI value goes straight to Convert.ToInt16, which throws on
                        // text that is not a number; only the BIOS path below catches parse
                        // errors.
                        sBIOS = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(sBIOS))
                        {
                            // bRet reports whether the BIOS lookup found the item. A miss or a
                            // parse failure leaves -1 as the ratio to look up.
                            sBIOS = Class_MSIBIOSDataService.GetBIOS(ref lsBIOSData, "Ring Ratio", ref bRet);
                            if (bRet)
                                try
                                {
                                    nReturnData = (float)Class_LogMessage.StringToInt(sBIOS);
                                }
                                catch (Exception)
                                {
                                    nReturnData = -1;
                                }
                            else
                                nReturnData = -1;
                        }
                        else
                            nReturnData = Convert.ToInt16(sBIOS);

                        // IndexOf yields -1 when the ratio is not in vt.RingRatio.
                        pos1 = vt.RingRatio.IndexOf(nReturnData);
                    }

                    // This case returns the table index, not the ratio, so the caller receives
                    // pos1 divided by 100000; with bHWAction false that is 0.
                    nReturnData = pos1;
                    break;
                case (int)VOLTAGE_ID.Vol6:
                    if (bHWAction && SystemInfor((int)VOLTAGE_ID.Vol6) != "")
                    {
                        // Until setVol writes CPU=on, core voltage comes from the BIOS item, first
                        // by plain lookup and then by the Overclocking page lookup. After that, or
                        // when the BIOS gives nothing usable, getVCoreOffset supplies m_Vol1.
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            sBIOS = Class_MSIBIOSDataService.GetBIOS(ref lsBIOSData, "CPU Core Voltage", ref bRet);
                            if (!bRet)
                                sBIOS = Class_MSIBIOSDataService.GetBIOSC(ref lsBIOSData, "CPU Core Voltage ", "Overclocking", ref bRet);
                            
                            if (bRet)
                                try
                                {
                                    int nVol = (int)Class_LogMessage.StringToInt(sBIOS);
                                    // A positive BIOS number is scaled by 100 into table units:
                                    // 1200 becomes 120000, and getVol returns 1.2. Zero or less
                                    // falls back to getVCoreOffset.
                                    m_Vol1 = nVol > 0 ? nVol * 100 : getVCoreOffset();
                                }
                                catch (Exception)
                                {
                                    m_Vol1 = getVCoreOffset();
                                }
                            else
                                m_Vol1 = getVCoreOffset();
                        }
                        else
                            m_Vol1 = getVCoreOffset();
                        
                        // Picks the Vol1 entry that GetVoltageDiscount ranks lowest against
                        // m_Vol1. OrderBy is stable, so ties go to the earlier entry; an empty
                        // table makes First throw InvalidOperationException.
                        pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());

                        // Replaces m_Vol1 with the chosen entry, so the cache holds a value the
                        // user can select and pos1 points at it.
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    nReturnData = m_Vol1;
                    break;
                case (int)VOLTAGE_ID.Vol7:
                    if (bHWAction && SystemInfor((int)VOLTAGE_ID.Vol7) != "")
                    {
                        // SA voltage reads one byte from its SMBus slave and port, then maps it to
                        // a position through Vol2ToSMBVal.
                        b_data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        // Vol2ToSMBVal holds 128 for its 105000 entry but no 0, and setVol writes
                        // 0 in place of 128, so a 0 read back becomes 0x80. Example: 0 becomes
                        // 128, index 45, m_Vol2 105000, result 1.05.
                        if (b_data == 0)
                            b_data = 0x80;
                        pos1 = vt.Vol2ToSMBVal.IndexOf(b_data);

                        // Only a code found in the table updates m_Vol2; an unknown code leaves
                        // pos1 at -1 and the old cache in place.
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    nReturnData = m_Vol2;
                    break;
                case (int)VOLTAGE_ID.Vol8:
                    if (bHWAction && SystemInfor((int)VOLTAGE_ID.Vol8) != "")
                    {
                        b_data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        // The reverse case: Vol3ToSMBVal holds 0 (95000, index 35) but no 128, so
                        // a read of 0x80 is folded to 0.
                        if (b_data == 0x80)
                            b_data = 0;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(b_data);

                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    nReturnData = m_Vol3;
                    break;
                case (int)VOLTAGE_ID.Vol9:
                    if (bHWAction && SystemInfor((int)VOLTAGE_ID.Vol9) != "")
                    {
                        b_data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        // Vol4ToSMBVal holds 0 for 100000 at index 40 and no 128, so 0x80 is
                        // folded to 0.
                        if (b_data == 0x80)
                            b_data = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(b_data);

                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    nReturnData = m_Vol4;
                    break;
                case (int)VOLTAGE_ID.Vol10:
                    if (bHWAction && SystemInfor((int)VOLTAGE_ID.Vol10) != "")
                    {
                        b_data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        // Vol5ToSMBVal holds 0 for 120000 at index 60 and no 128, so 0x80 is
                        // folded to 0.
                        if (b_data == 0x80)
                            b_data = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(b_data);

                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    nReturnData = m_Vol5;
                    break;
                case (int)VOLTAGE_ID.Vol11:
                    if (bHWAction && SystemInfor((int)VOLTAGE_ID.Vol11) != "")
                    {
                        b_data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        // The DRAM table Vol6ToSMBVal holds 128 for 120000 at index 60 and no 0,
                        // so a 0 read becomes 0x80. setVol depends on this read to find the
                        // current DRAM position before it steps.
                        if (b_data == 0x00)
                            b_data = 0x80;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(b_data);

                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    nReturnData = m_Vol6;
                    break;
                case (int)VOLTAGE_ID.Vol17:
                    if (bHWAction && SystemInfor((int)VOLTAGE_ID.Vol17) != "")
                    {
                        b_data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        // DDRRefToSMBVal holds 0 for 250000 at index 126, so 0x80 is folded to 0.
                        if (b_data == 0x80)
                            b_data = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(b_data);

                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    nReturnData = m_RefVol1;
                    break;
                case (int)VOLTAGE_ID.Vol18:
                    if (bHWAction && SystemInfor((int)VOLTAGE_ID.Vol18) != "")
                    {
                        b_data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        // DDRRef2ToSMBVal starts its upper half at 128 and has no 0, so a 0 read
                        // becomes 0x80.
                        if (b_data == 0x00)
                            b_data = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(b_data);

                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    nReturnData = m_RefVol2;
                    break;
                case (int)VOLTAGE_ID.Vol19:
                    if (bHWAction && SystemInfor((int)VOLTAGE_ID.Vol19) != "")
                    {
                        b_data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (b_data == 0x00)
                            b_data = 0x80;
                        // Vol19 reads its own slave and port but decodes through DDRRef2ToSMBVal
                        // and DDRRef2, the same tables Vol18 uses; setVol and getVolDefault also
                        // use DDRRef2 for it.
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(b_data);

                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    nReturnData = m_RefVol3;
                    break;
                case (int)VOLTAGE_ID.Vol20:
                    if (bHWAction && SystemInfor((int)VOLTAGE_ID.Vol20) != "")
                    {
                        b_data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        // DDRRef4ToSMBVal holds 0 for 100000 at index 40, so 0x80 is folded to 0.
                        if (b_data == 0x80)
                            b_data = 0;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(b_data);

                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    nReturnData = m_RefVol4;
                    break;
                case (int)VOLTAGE_ID.Vol21:
                    if (bHWAction && SystemInfor((int)VOLTAGE_ID.Vol21) != "")
                    {
                        // GT voltage follows the same order as core voltage: the BIOS value until
                        // setVol writes GPU=on, then getGTOffset. The fallback BIOS call passes an
                        // extra "false" argument that the core case does not.
                        if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                        {
                            sBIOS = Class_MSIBIOSDataService.GetBIOS(ref lsBIOSData, "CPU GT Voltage", ref bRet);
                            if (!bRet)
                                sBIOS = Class_MSIBIOSDataService.GetBIOSC(ref lsBIOSData, "CPU GT Voltage ", "Overclocking", ref bRet, "false");
                            if (bRet)
                                try
                                {
                                    int nVol = (int)Class_LogMessage.StringToInt(sBIOS);
                                    // Same scaling as the core case: a BIOS value of 1100 becomes
                                    // 110000; zero or less falls back to getGTOffset.
                                    m_RefVol5 = nVol > 0 ? nVol * 100 : getGTOffset();
                                }
                                catch (Exception)
                                {
                                    m_RefVol5 = getGTOffset();
                                }
                            else
                                m_RefVol5 = getGTOffset();
                        }
                        else
                            m_RefVol5 = getGTOffset();

                        // Snaps m_RefVol5 to the DDRRef5 entry that GetVoltageDiscount ranks
                        // lowest. DDRRef5 begins with -1 and then runs from 60000 to 215500 in
                        // steps of 500.
                        pos1 = vt.DDRRef5.IndexOf((int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());

                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }

                    nReturnData = m_RefVol5;
                    break;
                case (int)VOLTAGE_ID.Vol22:
                    if (bHWAction && SystemInfor((int)VOLTAGE_ID.Vol22) != "")
                    {
                        b_data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        // DDRRef6ToSMBVal holds 0 for 100000 at index 40, so 0x80 is folded to 0.
                        if (b_data == 0x80)
                            b_data = 0x00;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(b_data);

                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    nReturnData = m_RefVol6;
                    break;
                case (int)VOLTAGE_ID.Vol23:
                    if (bHWAction && SystemInfor((int)VOLTAGE_ID.Vol23) != "")
                    {
                        b_data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        // DDRRef7ToSMBVal holds 128 for 100000 at index 40 and no 0, so a 0 read
                        // becomes 0x80.
                        if (b_data == 0x00)
                            b_data = 0x80;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(b_data);

                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    nReturnData = m_RefVol7;
                    break;
                case (int)VOLTAGE_ID.Vol24:
                    if (bHWAction && SystemInfor((int)VOLTAGE_ID.Vol24) != "")
                    {
                        b_data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        // DDRRef8ToSMBVal holds 0 for 100000 at index 40, so 0x80 is folded to 0.
                        if (b_data == 0x80)
                            b_data = 0;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(b_data);

                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    nReturnData = m_RefVol8;
                    break;
                case (int)VOLTAGE_ID.Vol25:
                    if (bHWAction && SystemInfor((int)VOLTAGE_ID.Vol25) != "")
                    {
                        b_data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
                        // DDRRef9ToSMBVal holds 0 for 95000 at index 35, so 0x80 is folded to 0.
                        if (b_data == 0x80)
                            b_data = 0;
                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(b_data);

                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                            m_RefVol9 = vt.DDRRef9[pos1];
                    }
                    nReturnData = m_RefVol9;
                    break;
                case (int)VOLTAGE_ID.Vol26:
                    if (bHWAction && SystemInfor((int)VOLTAGE_ID.Vol26) != "")
                    {
                        b_data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
                        // DDRRef10ToSMBVal holds 0 for 330000 at index 10, so 0x80 is folded to 0.
                        if (b_data == 0x80)
                            b_data = 0;
                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(b_data);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                            m_RefVol10 = vt.DDRRef10[pos1];
                    }
                    nReturnData = m_RefVol10;
                    break;
                case (int)VOLTAGE_ID.Vol27:
                    if (bHWAction && SystemInfor((int)VOLTAGE_ID.Vol27) != "")
                    {
                        // Offset items call getVolOffset with an index that does not follow item
                        // order: Vol27 uses 0, Vol28 uses 2, Vol29 uses 1, and Vol30 to Vol32 use
                        // 3 to 5. setVol uses the same mapping, so the two must change together.
                        m_VolOffset1 = getVolOffset(0);
                        // The offset tables hold i*100 at index i, so a reading of 5000 lands at
                        // index 50. A value that is not a multiple of 100, or is above 99000,
                        // gives -1.
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    nReturnData = m_VolOffset1;
                    break;
                case (int)VOLTAGE_ID.Vol28:
                    if (bHWAction && SystemInfor((int)VOLTAGE_ID.Vol28) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    nReturnData = m_VolOffset2;
                    break;
                case (int)VOLTAGE_ID.Vol29:
                    if (bHWAction && SystemInfor((int)VOLTAGE_ID.Vol29) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    nReturnData = m_VolOffset3;
                    break;
                case (int)VOLTAGE_ID.Vol30:
                    if (bHWAction && SystemInfor((int)VOLTAGE_ID.Vol30) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    nReturnData = m_VolOffset4;
                    break;
                case (int)VOLTAGE_ID.Vol31:
                    if (bHWAction && SystemInfor((int)VOLTAGE_ID.Vol31) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    nReturnData = m_VolOffset5;
                    break;
                case (int)VOLTAGE_ID.Vol32:
                    if (bHWAction && SystemInfor((int)VOLTAGE_ID.Vol32) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    nReturnData = m_VolOffset6;
                    break;

                case (int)VOLTAGE_ID.Vol42:
                    if (bHWAction && SystemInfor((int)VOLTAGE_ID.Vol42) != "")
                    {
                        // The GT sensor is read once, without the retry loop the following cases
                        // use.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }

                    // Multiplying by 100 here and dividing by 100000 at the exit together divide
                    // the sensor reading by 1000, so 1200 returns 1.2.
                    nReturnData = (float)m_HWVol1 * 100;
                    break;
                case (int)VOLTAGE_ID.Vol43:
                    if (bHWAction && SystemInfor((int)VOLTAGE_ID.Vol43) != "")
                    {
                        // Retries while the reading is zero or negative, for up to seven reads in
                        // all. The nTried > 5 check ends the loop on the seventh attempt and keeps
                        // whatever that read returned.
                        int nTried = 0;
                        do
                        {
                            // The DRAM sensor reading is doubled before it is cached, so a raw 600
                            // becomes 1200 and getVol returns 1.2.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2.0f;

                            if (nTried > 5)
                            {
                                break;
                            }
                            nTried++;

                        } while (m_HWVol2 <= 0.0f);
                    }
                    nReturnData = (float)m_HWVol2 * 100;
                    break;
                case (int)VOLTAGE_ID.Vol44:
                    if (bHWAction && SystemInfor((int)VOLTAGE_ID.Vol44) != "")
                    {
                        int nTried = 0;
                        do
                        {
                            // CPU IO reads sensor input 0x86. Vol47 and Vol48 read the same input
                            // with the same retry, each into its own cache field.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);

                            if (nTried > 5)
                            {
                                break;
                            }
                            nTried++;

                        } while (m_HWVol3 <= 0.0f);
                    }
                    nReturnData = (float)m_HWVol3 * 100;
                    break;
                case (int)VOLTAGE_ID.Vol45:
                    if (bHWAction && SystemInfor((int)VOLTAGE_ID.Vol45) != "")
                    {
                        int nTried = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);

                            if (nTried > 5)
                            {
                                break;
                            }
                            nTried++;

                        } while (m_HWVol4 <= 0.0f);
                    }
                    nReturnData = (float)m_HWVol4 * 100;
                    break;
                case (int)VOLTAGE_ID.Vol46:
                    if (bHWAction && SystemInfor((int)VOLTAGE_ID.Vol46) != "")
                    {
                        int nTried = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);

                            if (nTried > 5)
                            {
                                break;
                            }
                            nTried++;

                        } while (m_HWVol5 <= 0.0f);
                    }
                    nReturnData = (float)m_HWVol5 * 100;
                    break;
                case (int)VOLTAGE_ID.Vol47:
                    if (bHWAction && SystemInfor((int)VOLTAGE_ID.Vol47) != "")
                    {
                        int nTried = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);

                            if (nTried > 5)
                            {
                                break;
                            }
                            nTried++;

                        } while (m_HWVol6 <= 0.0f);
                    }
                    nReturnData = (float)m_HWVol6 * 100;
                    break;
                case (int)VOLTAGE_ID.Vol48:
                    if (bHWAction && SystemInfor((int)VOLTAGE_ID.Vol48) != "")
                    {
                        int nTried = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);

                            if (nTried > 5)
                            {
                                break;
                            }
                            nTried++;

                        } while (m_HWVol7 <= 0.0f);
                    }
                    nReturnData = (float)m_HWVol7 * 100;
                    break;
                default:
                    break;
            }
                
            // Common exit: every case's value is divided by 100000, so a table entry such as
            // 120000 comes out as 1.2.
            float tmp = nReturnData / 100000f;
            return tmp;
        }

        /// <summary>
        /// Returns the table index of an item's default setting, or -1 for items that are not
        /// listed and for values that are not found. For SMBus items the default is the code that
        /// opens the upper half of the table (0 or 128), so the index equals the length of the
        /// lower half.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double value = -1;

            switch (Vol)
            {
                case (int)VOLTAGE_ID.Vol3:
                    // The ring ratio default is index 0.
                    value = 0;
                    break;
                case (int)VOLTAGE_ID.Vol4:
                    int cpuMax = 0, cpuMin = 0;

                    // Fills cpuMax and cpuMin from the CPU. The default multiplier is the position
                    // of the maximum non-turbo ratio in vt.Multiplier, or -1 if that ratio is
                    // absent.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref cpuMax, ref cpuMin);
                    value = vt.Multiplier.IndexOf(cpuMax);
                    break;
                case (int)VOLTAGE_ID.Vol0:
                    // Gated on the SystemInfor label for Vol1, which is "1" on this board, rather
                    // than on Vol0.
                    if (SystemInfor((int)VOLTAGE_ID.Vol1) != "")
                    {
                        uint uiGPUFreq = 0xFED15998;
                        int GPURatio = 0;

                        // Reads the value at a fixed memory address through the comm service and
                        // looks it up in vt.GPURatio; a value missing from the table gives -1.
                        GPURatio = (Class_PELRAVELCommService.readMemory(uiGPUFreq));
                        value = (double)vt.GPURatio.IndexOf(GPURatio);
                    }
                    break;
                case (int)VOLTAGE_ID.Vol6:
                    {
                        // The core default is 120000 unless the table starts with a negative
                        // entry, in which case it is that entry. buildVolTable1 always puts -1
                        // first, so the result is index 0, and an empty Vol1 makes the index
                        // access throw.
                        long v1 = 120000;

                        if (vt.Vol1[0] < 0)
                            v1 = -1;

                        value = vt.Vol1.IndexOf(v1);
                    }
                    break;
                case (int)VOLTAGE_ID.Vol7:
                    // Code 128 comes after the 45 lower-half codes, giving index 45 (105000).
                    value = vt.Vol2ToSMBVal.IndexOf(128);
                    break;
                case (int)VOLTAGE_ID.Vol8:
                    // Code 0 comes after 35 lower codes, giving index 35 (95000).
                    value = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case (int)VOLTAGE_ID.Vol9:
                    // Code 0 comes after 40 lower codes, giving index 40 (100000).
                    value = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)VOLTAGE_ID.Vol10:
                    // Code 0 comes after 60 lower codes, giving index 60 (120000).
                    value = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (int)VOLTAGE_ID.Vol11:
                    // Code 128 gives index 60 (120000), the same position the DRAM stepping
                    // example in setVol starts from.
                    value = vt.Vol6ToSMBVal.IndexOf(128);
                    break;

                case (int)VOLTAGE_ID.Vol17:
                    // Code 0 comes after 126 lower codes, giving index 126 (250000).
                    value = vt.DDRRefToSMBVal.IndexOf(0);
                    break;

                case (int)VOLTAGE_ID.Vol18:
                case (int)VOLTAGE_ID.Vol19:
                    // Both items use DDRRef2, and the index equals the nTotalPoints count from
                    // buildRefVolTable2: 96 when DRAM was read as 120000.
                    value = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;

                case (int)VOLTAGE_ID.Vol20:
                    // Code 0 gives index 40 (100000).
                    value = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;

                case (int)VOLTAGE_ID.Vol21:
                    {
                        // Same rule as core voltage, with 100000; buildRefVolTable5 puts -1 first,
                        // so the index is 0.
                        long v1 = 100000;

                        if (vt.DDRRef5[0] < 0)
                            v1 = -1;

                        value = vt.DDRRef5.IndexOf(v1);
                    }
                    break;
                case (int)VOLTAGE_ID.Vol22:
                    // Code 0 gives index 40 (100000).
                    value = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;

                case (int)VOLTAGE_ID.Vol23:
                    // Code 128 gives index 40 (100000).
                    value = vt.DDRRef7ToSMBVal.IndexOf(128);
                    break;

                case (int)VOLTAGE_ID.Vol24:
                    // Code 0 gives index 40 (100000).
                    value = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                case (int)VOLTAGE_ID.Vol25:
                    // Code 0 gives index 35 (95000).
                    value = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                case (int)VOLTAGE_ID.Vol26:
                    // Code 0 gives index 10 (330000).
                    value = vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;
                case (int)VOLTAGE_ID.Vol27:
                case (int)VOLTAGE_ID.Vol28:
                case (int)VOLTAGE_ID.Vol29:
                case (int)VOLTAGE_ID.Vol30:
                case (int)VOLTAGE_ID.Vol31:
                case (int)VOLTAGE_ID.Vol32:
                    // All six offset items report the index of 0 in VolOffset2, which is 0; every
                    // offset table starts at 0, so the position is the same for each.
                    value = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return value;
        }

        /// <summary>
        /// Reports whether the table entry at pos is at or above the item's upper bound; for FSB,
        /// whether it lies outside 97 to 103. pos indexes the list directly, so a value outside the
        /// table throws ArgumentOutOfRangeException, and an unlisted Vtype returns false. Example:
        /// MVolRange_Vol2 at pos 61 is 121000, equal to Vol2_Upper, so it warns.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bRet = false;

            switch (Vtype)
            {
                case (int)MBVolRange.MVolRange_FSB:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        bRet = true;
                    break;

                case (int)MBVolRange.MVolRange_Vol1:
                    // The leading -1 entry of Vol1 never warns; 136000 sits at index 153, and
                    // every index from there on warns.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bRet = true;
                    break;

                case (int)MBVolRange.MVolRange_Vol2:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bRet = true;
                    break;

                case (int)MBVolRange.MVolRange_Vol3:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bRet = true;
                    break;

                case (int)MBVolRange.MVolRange_Vol4:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bRet = true;
                    break;

                case (int)MBVolRange.MVolRange_Vol5:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bRet = true;
                    break;

                case (int)MBVolRange.MVolRange_Vol6:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bRet = true;
                    break;

                case (int)MBVolRange.MVolRange_Vol7:
                    // From here on, the MVolRange numbers no longer match the table names
                    // (MVolRange_Vol7 reads DDRRef), so check this mapping when adding items.
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bRet = true;
                    break;

                case (int)MBVolRange.MVolRange_Vol8:
                // Two ranges share DDRRef2 and one bound.
                case (int)MBVolRange.MVolRange_Vol9:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bRet = true;
                    break;

                case (int)MBVolRange.MVolRange_Vol10:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        bRet = true;
                    break;

                case (int)MBVolRange.MVolRange_Vol11:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        bRet = true;
                    break;

                case (int)MBVolRange.MVolRange_Vol12:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        bRet = true;
                    break;

                case (int)MBVolRange.MVolRange_Vol13:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        bRet = true;
                    break;

                case (int)MBVolRange.MVolRange_Vol14:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        bRet = true;
                    break;

                case (int)MBVolRange.MVolRange_Vol16:
                case (int)MBVolRange.MVolRange_Vol17:
                    // MVolRange_Vol16 and Vol17 test VolOffset2 against VolOffset1_Upper; both
                    // offset tables hold the same values, so index 50 (5000) and above warns.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset1_Upper)
                        bRet = true;
                    break;

                case (int)MBVolRange.MVolRange_Vol18:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        bRet = true;
                    break;

                case (int)MBVolRange.MVolRange_Vol19:
                case (int)MBVolRange.MVolRange_Vol20:
                case (int)MBVolRange.MVolRange_Vol21:
                    // Three ranges share VolOffset4 and its 20000 bound, which sits at index 200.
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bRet = true;
                    break;
            }
            
            return bRet;
        }

        /// <summary>
        /// Returns the selectable range for an item as indexes: minIndex is 0, and maxIndex is the
        /// table entry GetVoltageDiscount ranks lowest against the upper bound. FSB looks for its
        /// exact bounds instead and falls back to the full table. An unlisted Vtype leaves both ref
        /// values as the caller passed them.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string strValue;
            int tmp, tmp3, tmp5, tmp7, tmp9, tmp11;
            int tmp13, tmp15, tmp17, tmp19, tmp21, tmp23;
            int tmptemp, tmp11tmp, tmp14tmp, tmp16tm;
            bool bDefault;
            switch (Vtype)
            {
                case (int)MBVolRange.MVolRange_FSB:
                    // A missing 97 gives index 0, and a missing 103 gives the last index.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;

                case (int)MBVolRange.MVolRange_Vol1:
                    bDefault = true;
                    // The candidate comes from the table itself; an empty table makes First throw
                    // before IndexOf is reached. The value is converted to a string and then a
                    // double before the int cast.
                    strValue = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    tmp = (int)Convert.ToDouble(strValue);

                    if (vt.Vol1.IndexOf(tmp) > -1)
                        maxIndex = vt.Vol1.IndexOf(tmp);
                    else
                        maxIndex = 0;

                    bDefault = false;
                    // Lower ends start at index 0, which for Vol1 is the -1 entry.
                    minIndex = 0;
                    break;

                case (int)MBVolRange.MVolRange_Vol2:
                    bDefault = true;
                    // If GetVoltageDiscount ranks an exact match lowest, maxIndex is 61, where
                    // 121000 sits in the SA table.
                    tmp3 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();

                    if (vt.Vol2.IndexOf(tmp3) > -1)
                        maxIndex = vt.Vol2.IndexOf(tmp3);
                    else
                        maxIndex = 0;

                    bDefault = false;
                    minIndex = 0;
                    break;

                case (int)MBVolRange.MVolRange_Vol3:
                    bDefault = true;
                    tmp5 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();

                    if (vt.Vol3.IndexOf(tmp5) > -1)
                        maxIndex = vt.Vol3.IndexOf(tmp5);
                    else
                        maxIndex = 0;

                    bDefault = false;
                    minIndex = 0;
                    break;

                case (int)MBVolRange.MVolRange_Vol4:
                    bDefault = true;
                    tmp7 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();

                    if (vt.Vol4.IndexOf(tmp7) > -1)
                        maxIndex = vt.Vol4.IndexOf(tmp7);
                    else
                        maxIndex = 0;

                    bDefault = false;
                    minIndex = 0;
                    break;

                case (int)MBVolRange.MVolRange_Vol5:
                    bDefault = true;
                    tmp9 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();

                    if (vt.Vol5.IndexOf(tmp9) > -1)
                        maxIndex = vt.Vol5.IndexOf(tmp9);
                    else
                        maxIndex = 0;

                    bDefault = false;
                    minIndex = 0;
                    break;

                case (int)MBVolRange.MVolRange_Vol6:
                    bDefault = true;
                    tmp11 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();

                    if (vt.Vol6.IndexOf(tmp11) > -1)
                        maxIndex = vt.Vol6.IndexOf(tmp11);
                    else
                        maxIndex = 0;

                    bDefault = false;
                    minIndex = 0;
                    break;

                case (int)MBVolRange.MVolRange_Vol7:
                    bDefault = true;
                    tmp13 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();

                    if (vt.DDRRef.IndexOf(tmp13) > -1)
                        maxIndex = vt.DDRRef.IndexOf(tmp13);
                    else
                        maxIndex = 0;

                    bDefault = false;
                    minIndex = 0;
                    break;


                case (int)MBVolRange.MVolRange_Vol8:
                case (int)MBVolRange.MVolRange_Vol9:
                    bDefault = true;
                    // DDRRef2 depends on the DRAM reading taken when it was built; with a 120000
                    // reading, 81000 sits at index 138.
                    tmp15 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();

                    if (vt.DDRRef2.IndexOf(tmp15) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(tmp15);
                    else
                        maxIndex = 0;

                    bDefault = false;
                    minIndex = 0;
                    break;

                case (int)MBVolRange.MVolRange_Vol10:
                    bDefault = true;
                    tmp17 = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();

                    if (vt.DDRRef4.IndexOf(tmp17) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(tmp17);
                    else
                        maxIndex = 0;

                    bDefault = false;
                    minIndex = 0;
                    break;
                case (int)MBVolRange.MVolRange_Vol11:
                    bDefault = true;
                    tmp19 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();

                    if (vt.DDRRef5.IndexOf(tmp19) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(tmp19);
                    else
                        maxIndex = 0;

                    bDefault = false;
                    minIndex = 0;
                    break;

                case (int)MBVolRange.MVolRange_Vol12:
                    bDefault = true;
                    tmp21 = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();

                    if (vt.DDRRef6.IndexOf(tmp21) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(tmp21);
                    else
                        maxIndex = 0;

                    bDefault = false;
                    minIndex = 0;
                    break;

                case (int)MBVolRange.MVolRange_Vol13:
                    bDefault = true;
                    tmp23 = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();

                    if (vt.DDRRef7.IndexOf(tmp23) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(tmp23);
                    else
                        maxIndex = 0;

                    bDefault = false;
                    minIndex = 0;
                    break;

                case (int)MBVolRange.MVolRange_Vol14:
                    bDefault = true;
                    tmptemp = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();

                    if (vt.DDRRef8.IndexOf(tmptemp) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(tmptemp);
                    else
                        maxIndex = 0;

                    bDefault = false;
                    minIndex = 0;
                    break;

                case (int)MBVolRange.MVolRange_Vol16:
                case (int)MBVolRange.MVolRange_Vol17:
                    bDefault = true;
                    tmp11tmp = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();

                    // For offsets, a miss falls back to the last index instead of 0. These ranges
                    // read VolOffset1 while IsWarningLevel reads VolOffset2, and the two lists
                    // hold identical values.
                    if (vt.VolOffset1.IndexOf(tmp11tmp) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(tmp11tmp);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;

                    bDefault = false;
                    minIndex = 0;
                    break;
                case (int)MBVolRange.MVolRange_Vol18:
                    bDefault = true;
                    tmp14tmp = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();

                    if (vt.VolOffset3.IndexOf(tmp14tmp) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(tmp14tmp);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;

                    bDefault = false;
                    minIndex = 0;
                    break;
                case (int)MBVolRange.MVolRange_Vol19:
                case (int)MBVolRange.MVolRange_Vol20:
                case (int)MBVolRange.MVolRange_Vol21:
                    bDefault = true;
                    tmp16tm = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();

                    if (vt.VolOffset4.IndexOf(tmp16tm) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(tmp16tm);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;

                    bDefault = false;
                    minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Core voltage table: a leading -1 entry, then 60000 to 152000 in steps of 500, 186
        /// entries in all. getVolDefault depends on the -1 sitting at index 0.
        /// </summary>
        private void buildVolTable1()
        {
            long nStart = 60000;
            long nStop = 152000;

            long nStep = 500;
            long nTemp = 0;

            int i = 0;

            vt.Vol1.Add(-1);

            // Entry k after the -1 is 60000 + 500*(k-1). The loop stops only when nTemp equals
            // nStop exactly, so nStop must be reachable from nStart in whole steps.
            do
            {
                nTemp = nStart + (nStep * i);
                vt.Vol1.Add(nTemp);
                i++;
            } while (nTemp != nStop);
        }

        /// <summary>
        /// SA table in two halves, with codes and values appended in step. Codes 45 down to 1 give
        /// 60000 to 104000, then codes 128 up to 223 give 105000 to 200000, 1000 per step. Index 45
        /// (code 128) is the default, which setVol writes as 0.
        /// </summary>
        private void buildVolTable2()
        {
            long start = 0;
            long end = 0;
            long step_negative = 0;
            long step = 0;
            int i;

            start = 45;
            end = 1;
            step_negative = -44;
            step = 44000;

            for (i = (int)start; i >= (int)end; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                // (i - start) is zero or negative and step_negative is negative, so the term
                // equals (45 - i) * 1000 before Math.Abs: i = 45 gives 60000 and i = 1 gives
                // 104000.
                vt.Vol2.Add(60000 + Math.Abs(((i - start) * step) / step_negative));
            }

            start = 128;
            end = 223;
            step_negative = 95;
            step = 95000;

            for (i = (int)start; i <= (int)end; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                // i = 128 gives 105000 and i = 223 gives 200000.
                vt.Vol2.Add(105000 + Math.Abs(((i - start) * step) / step_negative));
            }

        }

        /// <summary>
        /// IO table: codes 163 down to 129 give 60000 to 94000, and codes 0 to 105 give 95000 to
        /// 200000; 141 entries, default index 35.
        /// </summary>
        private void buildVolTable3()
        {
            long start = 0;
            long end = 0;
            long step_negative = 0;
            long step = 0;
            int i;

            start = 163;
            end = 129;
            step_negative = -34;
            step = 34000;

            for (i = (int)start; i >= (int)end; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(60000 + Math.Abs(((i - start) * step) / step_negative));
            }

            start = 0;
            end = 105;
            step_negative = 105;
            step = 105000;

            for (i = (int)start; i <= (int)end; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000 + Math.Abs((i * step) / step_negative));
            }
        }

        /// <summary>
        /// Vol9 table: codes 168 down to 129 give 60000 to 99000, and codes 0 to 100 give 100000 to
        /// 200000; 141 entries, default index 40.
        /// </summary>
        private void buildVolTable4()
        {
            long start = 0;
            long end = 0;
            long step_negative = 0;
            long step = 0; ;
            int i;

            start = 168;
            end = 129;
            step_negative = -39;
            step = 39000;

            for (i = (int)start; i >= (int)end; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + Math.Abs(((i - start) * step) / step_negative));
            }

            start = 0;
            end = 100;
            step_negative = 100;
            step = 100000;

            for (i = (int)start; i <= (int)end; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + Math.Abs((i * step) / step_negative));
            }
        }

        /// <summary>
        /// PLL OC table: codes 188 down to 129 give 60000 to 119000, and codes 0 to 80 give 120000
        /// to 200000; 141 entries, default index 60.
        /// </summary>
        private void buildVolTable5()
        {
            long start = 0;
            long end = 0;
            long step_negative = 0;
            long step = 0;
            int i;

            start = 188;
            end = 129;
            step_negative = -59;
            step = 59000;

            for (i = (int)start; i >= (int)end; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + Math.Abs(((i - start) * step) / step_negative));
            }

            start = 0;
            end = 80;
            step_negative = 80;
            step = 80000;

            for (i = (int)start; i <= (int)end; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + Math.Abs((i * step) / step_negative));
            }
        }

        /// <summary>
        /// DRAM table: codes 60 down to 1 give 60000 to 119000, and codes 128 to 228 give 120000 to
        /// 220000; 161 entries. setVol steps through this table five positions at a time, and
        /// buildRefVolTable2 halves its current entry.
        /// </summary>
        private void buildVolTable6()
        {
            long start = 0;
            long end = 0;
            long step_negative = 0;
            long step = 0;
            int i;

            start = 60;
            end = 1;
            step_negative = -59;
            step = 59000;

            for (i = (int)start; i >= (int)end; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(60000 + Math.Abs(((i - start) * step) / step_negative));
            }

            start = 128;
            end = 228;
            step_negative = 100;
            step = 100000;

            for (i = (int)start; i <= (int)end; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(120000 + Math.Abs(((i - start) * step) / step_negative));
            }
        }

        /// <summary>
        /// Offset tables: code i maps to i * 100 for i from 0 to 990, so index, code and value/100
        /// coincide; 991 entries. The six offset builders fill separate lists with the same
        /// contents.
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
        /// Dispatches one VOLTAGE_ID value to the builder for its list. The CPU ratio lists are
        /// built only while empty, and FSB is rebuilt on every call. The voltage and offset tables
        /// need a non-empty SystemInfor label, while the fan lists are filled without a check.
        /// Every voltage builder except buildRefVolTable2 appends without clearing first.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)VOLTAGE_ID.Vol0:
                    // The Count == 0 check stops a second call from rebuilding the CPU-derived
                    // ratio lists.
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)VOLTAGE_ID.Vol3:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;

                case (int)VOLTAGE_ID.Vol4:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;

                case (int)VOLTAGE_ID.Vol5:
                    // FSB is handed to the CPU builder on each call, with no check for an empty
                    // list.
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;

                case (int)VOLTAGE_ID.Vol6:
                    if (SystemInfor((int)VOLTAGE_ID.Vol6) != "")
                        buildVolTable1();
                    break;
                case (int)VOLTAGE_ID.Vol7:
                    if (SystemInfor((int)VOLTAGE_ID.Vol7) != "")
                        buildVolTable2();
                    break;
                case (int)VOLTAGE_ID.Vol8:
                    if (SystemInfor((int)VOLTAGE_ID.Vol8) != "")
                        buildVolTable3();
                    break;
                case (int)VOLTAGE_ID.Vol9:
                    if (SystemInfor((int)VOLTAGE_ID.Vol9) != "")
                        buildVolTable4();
                    break;
                case (int)VOLTAGE_ID.Vol10:
                    if (SystemInfor((int)VOLTAGE_ID.Vol10) != "")
                        buildVolTable5();
                    break;
                case (int)VOLTAGE_ID.Vol11:
                    if (SystemInfor((int)VOLTAGE_ID.Vol11) != "")
                        buildVolTable6();
                    break;

                case (int)VOLTAGE_ID.Vol17:
                    if (SystemInfor((int)VOLTAGE_ID.Vol17) != "")
                        buildRefVolTable();
                    break;

                case (int)VOLTAGE_ID.Vol18:
                    // Building this table reads the DRAM voltage through getVol, so the DRAM table
                    // (Vol11) should be built first; without it, the midpoint falls back to 60000.
                    if (SystemInfor((int)VOLTAGE_ID.Vol18) != "")
                        buildRefVolTable2();
                    break;

                case (int)VOLTAGE_ID.Vol19:
                    if (SystemInfor((int)VOLTAGE_ID.Vol19) != "")
                        buildRefVolTable3();
                    break;

                case (int)VOLTAGE_ID.Vol20:
                    if (SystemInfor((int)VOLTAGE_ID.Vol20) != "")
                        buildRefVolTable4();
                    break;

                case (int)VOLTAGE_ID.Vol21:
                    if (SystemInfor((int)VOLTAGE_ID.Vol21) != "")
                        buildRefVolTable5();
                    break;

                case (int)VOLTAGE_ID.Vol22:
                    if (SystemInfor((int)VOLTAGE_ID.Vol22) != "")
                        buildRefVolTable6();
                    break;

                case (int)VOLTAGE_ID.Vol23:
                    if (SystemInfor((int)VOLTAGE_ID.Vol23) != "")
                        buildRefVolTable7();
                    break;

                case (int)VOLTAGE_ID.Vol24:
                    if (SystemInfor((int)VOLTAGE_ID.Vol24) != "")
                        buildRefVolTable8();
                    break;

                case (int)VOLTAGE_ID.Vol25:
                    if (SystemInfor((int)VOLTAGE_ID.Vol25) != "")
                        buildRefVolTable9();
                    break;

                case (int)VOLTAGE_ID.Vol26:
                    if (SystemInfor((int)VOLTAGE_ID.Vol26) != "")
                        buildRefVolTable10();
                    break;

                case (int)VOLTAGE_ID.Vol27:
                    if (SystemInfor((int)VOLTAGE_ID.Vol27) != "")
                        buildVolOffsetTable1();
                    break;

                case (int)VOLTAGE_ID.Vol28:
                    if (SystemInfor((int)VOLTAGE_ID.Vol28) != "")
                        buildVolOffsetTable2();
                    break;

                case (int)VOLTAGE_ID.Vol29:
                    if (SystemInfor((int)VOLTAGE_ID.Vol29) != "")
                        buildVolOffsetTable3();
                    break;

                case (int)VOLTAGE_ID.Vol30:
                    if (SystemInfor((int)VOLTAGE_ID.Vol30) != "")
                        buildVolOffsetTable4();
                    break;

                case (int)VOLTAGE_ID.Vol31:
                    if (SystemInfor((int)VOLTAGE_ID.Vol31) != "")
                        buildVolOffsetTable5();
                    break;

                case (int)VOLTAGE_ID.Vol32:
                    if (SystemInfor((int)VOLTAGE_ID.Vol32) != "")
                        buildVolOffsetTable6();
                    break;

                case (int)VOLTAGE_ID.Fan33:
                    string strRPM;

                    // Fan thresholds from "100 rpm" to "5000 rpm" in steps of 100, 50 strings.
                    for (int i = 1; i <= 50; i++)
                    {
                        strRPM = (i * 100 + " rpm");
                        csFanThreshold.Add(strRPM);
                    }
                    break;
                case (int)VOLTAGE_ID.Fan59:
                case (int)VOLTAGE_ID.Fan60:
                    // Fan control choices as the strings 100, 75, 50 and 25, largest first.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }
        /// <summary>
        /// DDR reference table for Vol17: codes 254 down to 129 give 124000 to 249000, and codes 0
        /// to 127 give 250000 to 377000, 1000 per step; 254 entries, default index 126.
        /// </summary>
        private void buildRefVolTable()
        {
            long start = 0;
            long end = 0;
            long step_negative = 0;
            long step = 0;
            int i;

            start = 254;
            end = 129;
            step_negative = -125;
            step = 125000;

            for (i = (int)start; i >= (int)end; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs((i - start) * step / step_negative));
            }

            start = 0;
            end = 127;
            step_negative = 127;
            step = 127000;

            for (i = (int)start; i <= (int)end; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs(i * step / step_negative));
            }
        }

        /// <summary>
        /// Builds DDRRef2 around half the present DRAM voltage. The lower half runs from 12000 up
        /// to one step below that midpoint, and the upper half runs from the midpoint to 123500,
        /// both in steps of 500. With DRAM at 120000 the midpoint is 60000, giving 96 lower codes
        /// (96 down to 1) and 128 upper codes (128 to 255, the last capped at 254).
        /// </summary>
        private void buildRefVolTable2()
        {
            int i;

            int pos = 0;
            // Reads DRAM from hardware; this also refreshes m_Vol6 when the code it reads is in
            // the table.
            getVol((int)VOLTAGE_ID.Vol11, ref pos, true);

            // Halves the DRAM entry, so 135000 gives 67500. pos is -1 when the code is unknown or
            // the DRAM table is empty, and then 60000 is used.
            long tmp = pos >= 0 ? vt.Vol6[pos] / 2 : 60000;

            long DStart = 1;
            // The lower half ends one step (500) below the midpoint, so the two halves never
            // repeat a value.
            long DEnd = tmp - 500;

            long UIStart = 128;
            long UIEnd = tmp;

            // Clears both lists first, so a repeat call replaces the table rather than extending
            // it.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // The number of 500 steps from 12000 to DEnd, plus one: a DEnd of 59500 gives 95 + 1 =
            // 96.
            int nTotalPoints = (int)((DEnd - 12000) / 500) + 1;


            // Down bound
            for (i = nTotalPoints; i >= DStart; i--)
            {
                // Codes are capped at 0x7F once nTotalPoints exceeds 127, that is, for a midpoint
                // above 75500. Capped codes repeat, and IndexOf in getVol then finds the first of
                // them.
                vt.DDRRef2ToSMBVal.Add(i > 0x7F ? 0x7F : i);
                // Entries ascend: i = nTotalPoints adds 12000 first and i = 1 adds DEnd last; with
                // 96 points each entry is 12000 + (96 - i) * 500.
                vt.DDRRef2.Add(12000 + Math.Abs((i - nTotalPoints) * (DEnd - 12000) / (DStart - nTotalPoints)));
            }

            // Up bound
            int UITotalPoints = (int)((123500 - UIEnd) / 500) + (int)UIStart;

            // UITotalPoints is the last code: 128 plus the number of 500 steps from the midpoint
            // to 123500, so a 60000 midpoint gives 128 + 127 = 255.
            for (i = (int)UIStart; i <= UITotalPoints; i++)
            {
                // Codes are capped at 0xFE; with a 60000 midpoint only the last code, 255, becomes
                // 254, so 254 then appears twice.
                vt.DDRRef2ToSMBVal.Add(i > 0xFE ? 0xFE : i);
                // Linear from UIEnd at code 128 to 123500 at the last code; for a 60000 midpoint
                // each entry is 60000 + (i - 128) * 500.
                vt.DDRRef2.Add(UIEnd + Math.Abs((i - UIStart) * (123500 - UIEnd) / (UITotalPoints - UIStart)));
            }
        }

        /// <summary>
        /// Fixed layout for DDRRef3: codes 96 down to 1 give 12000 to 59500, and codes 128 to 255
        /// give 60000 to 123500, 500 per step. These are the values buildRefVolTable2 derives from
        /// a 120000 DRAM reading, without the 254 cap.
        /// </summary>
        private void buildRefVolTable3()
        {
            long start = 0;
            long end = 0;
            long step_negative = 0;
            long step = 0;
            int i;

            start = 96;
            end = 1;
            step_negative = -95;
            step = 47500;

            for (i = (int)start; i >= (int)end; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs((i - start) * step / step_negative));
            }

            start = 128;
            end = 255;
            step_negative = 127;
            step = 63500;

            for (i = (int)start; i <= (int)end; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs((i - start) * step / step_negative));
            }
        }

        /// <summary>
        /// DDRRef4: codes 168 down to 129 give 60000 to 99000, and codes 0 to 100 give 100000 to
        /// 200000, the same layout as the Vol9 table.
        /// </summary>
        private void buildRefVolTable4()
        {
            long start = 0;
            long end = 0;
            long step_negative = 0;
            long step = 0;
            int i;

            start = 168;
            end = 129;
            step_negative = -39;
            step = 39000;

            for (i = (int)start; i >= (int)end; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + Math.Abs((i - start) * step / step_negative));
            }

            start = 0;
            end = 100;
            step_negative = 100;
            step = 100000;

            for (i = (int)start; i <= (int)end; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + Math.Abs(i * step / step_negative));
            }
        }

        /// <summary>
        /// DDRRef5 for GT voltage: a leading -1, then 60000 to 215500 in steps of 500, 313 entries.
        /// getVolDefault depends on the -1 at index 0, and the loop needs nStop to be reachable in
        /// whole steps.
        /// </summary>
        private void buildRefVolTable5()
        {
            long nStart = 60000;
            long nStop = 215500;

            long nStep = 500;
            int i = 0;

            long nTemp = 0;

            vt.DDRRef5.Add(-1);

            do
            {
                nTemp = nStart + (nStep * i);
                vt.DDRRef5.Add(nTemp);
                i++;
            } while (nTemp != nStop);
        }

        /// <summary>
        /// DDRRef6: the same codes and values as DDRRef4, default code 0 at index 40.
        /// </summary>
        private void buildRefVolTable6()
        {
            long start = 0;
            long end = 0;
            long step_negative = 0;
            long step = 0;
            int i;

            start = 168;
            end = 129;
            step_negative = -39;
            step = 39000;

            for (i = (int)start; i >= (int)end; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + Math.Abs(((i - start) * step) / step_negative));
            }

            start = 0;
            end = 100;
            step_negative = 100;
            step = 100000;

            for (i = (int)start; i <= (int)end; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + Math.Abs((i * step) / step_negative));
            }
        }

        /// <summary>
        /// DDRRef7: codes 40 down to 1 give 60000 to 99000, and codes 128 to 228 give 100000 to
        /// 200000; 141 entries, with code 128 as the default at index 40.
        /// </summary>
        private void buildRefVolTable7()
        {
            long start = 0;
            long end = 0;
            long step_negative = 0;
            long step = 0;
            int i;

            start = 40;
            end = 1;
            step_negative = -39;
            step = 39000;

            for (i = (int)start; i >= (int)end; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(60000 + Math.Abs(((i - start) * step) / step_negative));
            }

            start = 128;
            end = 228;
            step_negative = 100;
            step = 100000;

            for (i = (int)start; i <= (int)end; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(100000 + Math.Abs(((i - start) * step) / step_negative));
            }

        }

        /// <summary>
        /// DDRRef8: the same layout as DDRRef4 and DDRRef6.
        /// </summary>
        private void buildRefVolTable8()
        {
            long start = 0;
            long end = 0;
            long step_negative = 0;
            long step = 0;
            int i;

            start = 168;
            end = 129;
            step_negative = -39;
            step = 39000;

            for (i = (int)start; i >= (int)end; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + Math.Abs(((i - start) * step) / step_negative));
            }

            start = 0;
            end = 100;
            step_negative = 100;
            step = 100000;

            for (i = (int)start; i <= (int)end; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(100000 + Math.Abs((i * step) / step_negative));
            }
        }

        /// <summary>
        /// DDRRef9: the same layout as the IO table, default code 0 at index 35.
        /// </summary>
        private void buildRefVolTable9()
        {
            long start = 0;
            long end = 0;
            long step_negative = 0;
            long step = 0;
            int i;

            start = 163;
            end = 129;
            step_negative = -34;
            step = 34000;

            for (i = (int)start; i >= (int)end; i--)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(60000 + Math.Abs(((i - start) * step) / step_negative));
            }

            start = 0;
            end = 105;
            step_negative = 105;
            step = 105000;

            for (i = (int)start; i <= (int)end; i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(95000 + Math.Abs((i * step) / step_negative));
            }
        }

        /// <summary>
        /// DDRRef10: codes 138 down to 129 give 320000 to 329000, and codes 0 to 80 give 330000 to
        /// 410000; 91 entries, default index 10.
        /// </summary>
        private void buildRefVolTable10()
        {
            long start = 0;
            long end = 0;
            long step_negative = 0;
            long step = 0;
            int i;

            start = 138;
            end = 129;
            step_negative = -9;
            step = 9000;

            for (i = (int)start; i >= (int)end; i--)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(320000 + Math.Abs(((i - start) * step) / step_negative));
            }

            start = 0;
            end = 80;
            step_negative = 80;
            step = 80000;

            for (i = (int)start; i <= (int)end; i++)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(330000 + Math.Abs((i * step) / step_negative));
            }
        }

        /// <summary>
        /// Applies the table entry at pos to the hardware. pos indexes the item's list directly, so
        /// it must be a valid position or the indexer throws. Each case checks the SystemInfor
        /// label first, except the GPIO call for Vol17 to Vol19.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)VOLTAGE_ID.Vol3:
                    // Passes the ratio stored at pos, not pos itself.
                    if (SystemInfor((int)VOLTAGE_ID.Vol3) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;

                case (int)VOLTAGE_ID.Vol6:
                    if (SystemInfor((int)VOLTAGE_ID.Vol6) != "")
                    {
                        // The same core value goes to setVol1 and setRingVol; writing CPU=on
                        // afterwards makes getVol stop reading core voltage from the BIOS.
                        setVol1((int)vt.Vol1[pos]);
                        setRingVol((int)vt.Vol1[pos]);
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;

                case (int)VOLTAGE_ID.Vol7:
                    // Code 128 is written as 0, which getVol turns back into 0x80 when it reads
                    // this device; other codes are written as stored.
                    if (SystemInfor((int)VOLTAGE_ID.Vol7) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 128 ? 0 : vt.Vol2ToSMBVal[pos]);
                    break;

                case (int)VOLTAGE_ID.Vol8:
                    if (SystemInfor((int)VOLTAGE_ID.Vol8) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 128 ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;

                case (int)VOLTAGE_ID.Vol9:
                    if (SystemInfor((int)VOLTAGE_ID.Vol9) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 128 ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;

                case (int)VOLTAGE_ID.Vol10:
                    if (SystemInfor((int)VOLTAGE_ID.Vol10) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 128 ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;

                case (int)VOLTAGE_ID.Vol11:
                    if (SystemInfor((int)VOLTAGE_ID.Vol11) != "")
                    {
                        // DRAM moves from the current setting to pos in steps of at most 5 table
                        // positions, writing each intermediate code. Example: from index 60
                        // (120000) to 72 (132000) it writes 65, 70, then 72. If the current code
                        // is not in the table, _pos is -1 and pos is written directly.
                        int _pos = 0;
                        // This read also refreshes m_Vol6 when the current code is in the table.
                        float tmp = getVol((int)VOLTAGE_ID.Vol11, ref _pos, true);
                        if (_pos < 0) _pos = pos;

                        // Steps upward when the target is at or above the current position and
                        // downward otherwise; each loop writes at least once, so asking for the
                        // current position still rewrites it.
                        if (pos >= _pos)
                        {
                            while (true)
                            {
                                _pos = pos > (_pos + 5) ? (_pos + 5) : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[_pos] == 128 ? 0 : vt.Vol6ToSMBVal[_pos]);

                                if (pos == _pos)
                                    break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                _pos = pos < (_pos - 5) ? (_pos - 5) : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[_pos] == 128 ? 0 : vt.Vol6ToSMBVal[_pos]);

                                if (pos == _pos)
                                    break;
                            }
                        }
                    }
                    break;
                case (int)VOLTAGE_ID.Vol17:
                    // Sets a Super I/O GPIO output before the label check. SystemInfor returns
                    // empty for Vol17 to Vol19, so on this board only the GPIO call runs for these
                    // items.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);
                    
                    if (SystemInfor((int)VOLTAGE_ID.Vol17) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)VOLTAGE_ID.Vol18:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);

                    if (SystemInfor((int)VOLTAGE_ID.Vol18) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)VOLTAGE_ID.Vol19:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);

                    // Writes Vol19's own slave and port with a code from DDRRef2ToSMBVal, the
                    // table getVol also uses for this item.
                    if (SystemInfor((int)VOLTAGE_ID.Vol19) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;

                case (int)VOLTAGE_ID.Vol20:
                    if (SystemInfor((int)VOLTAGE_ID.Vol20) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 128 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (int)VOLTAGE_ID.Vol21:
                    if (SystemInfor((int)VOLTAGE_ID.Vol21) != "")
                    {
                        // GT voltage goes through setGTVol with the DDRRef5 value, and GPU=on then
                        // switches getVol from the BIOS value to getGTOffset.
                        setGTVol((int)vt.DDRRef5[pos]);
                        read_INI.IniWriteValue("VOL", "GPU", "on");
                    }
                    break;

                case (int)VOLTAGE_ID.Vol22:
                    if (SystemInfor((int)VOLTAGE_ID.Vol22) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;

                case (int)VOLTAGE_ID.Vol23:
                    if (SystemInfor((int)VOLTAGE_ID.Vol23) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 128 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)VOLTAGE_ID.Vol24:
                    if (SystemInfor((int)VOLTAGE_ID.Vol24) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case (int)VOLTAGE_ID.Vol25:
                    if (SystemInfor((int)VOLTAGE_ID.Vol25) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, vt.DDRRef9ToSMBVal[pos] == 128 ? 0 : vt.DDRRef9ToSMBVal[pos]);
                    break;

                case (int)VOLTAGE_ID.Vol26:
                    if (SystemInfor((int)VOLTAGE_ID.Vol26) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, vt.DDRRef10ToSMBVal[pos] == 128 ? 0 : vt.DDRRef10ToSMBVal[pos]);
                    break;
                case (int)VOLTAGE_ID.Vol27:
                    // The offset index mapping matches getVol: Vol27 uses 0, Vol28 uses 2, Vol29
                    // uses 1, and Vol30 to Vol32 use 3 to 5. The value written is pos * 100.
                    if (SystemInfor((int)VOLTAGE_ID.Vol27) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)VOLTAGE_ID.Vol28:
                    if (SystemInfor((int)VOLTAGE_ID.Vol28) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)VOLTAGE_ID.Vol29:
                    if (SystemInfor((int)VOLTAGE_ID.Vol29) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)VOLTAGE_ID.Vol30:
                    if (SystemInfor((int)VOLTAGE_ID.Vol30) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)VOLTAGE_ID.Vol31:
                    if (SystemInfor((int)VOLTAGE_ID.Vol31) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)VOLTAGE_ID.Vol32:
                    if (SystemInfor((int)VOLTAGE_ID.Vol32) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Returns a label or flag for an item. A non-empty result marks the item as present, and
        /// getVol, setVol and buildTable test exactly that before touching hardware. Some answers
        /// depend on the mailbox lock, on sMB containing Z2, or on bits of BIOS flag bytes.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string value = "";
            byte tmp;

            // The case labels mix SYSTEMINFOR, VOLTAGE_ID and MBVolRange values; the compiler
            // rejects duplicate labels, so these values cannot collide within this switch.
            switch (info)
            {
                case (int)SYSTEMINFOR.MB_Vendor:
                    value = "Intel";
                    break;
                case (int)SYSTEMINFOR.MB_Model:
                    value = sMB;
                    break;
                case (int)SYSTEMINFOR.CPU_Vendor:
                    value = "Intel";
                    break;
                case (int)SYSTEMINFOR.CPU_Model:
                    value = sMB;
                    break;
                case (int)SYSTEMINFOR.IO_Vendor:
                    value = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.IO_Model:
                    value = GetSuperIO();
                    break;
                case (int)VOLTAGE_ID.Vol3: //OC_HW_Item-> Ring ratio
                    // The ring ratio is offered only while CPU.LockMailBox returns false.
                    value = CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;
                case (int)VOLTAGE_ID.Vol4:
                    value = "CPU Ratio";
                    break;
                case (int)VOLTAGE_ID.Vol1:
                    value = "1";
                    break;
                case (int)VOLTAGE_ID.Vol2:
                    value = "1";
                    break;
                case (int)MBVolRange.MVolRange_FSB:
                    // FSB, core voltage, GT voltage and CPU PLL are offered only when sMB contains
                    // Z2.
                    value = sMB.Contains("Z2") ? "Base Clock (MHz)" : "";
                    break;
                case (int)VOLTAGE_ID.Vol36:
                    value = "1";
                    break;
                case (int)VOLTAGE_ID.Vol39:
                    value = "1";
                    break;
                case (int)VOLTAGE_ID.Vol6:
                    value = sMB.Contains("Z2") ? "CPU Core voltage" : ""; 
                    break;
                case (int)VOLTAGE_ID.Vol7:
                    value = "SA voltage";
                    break;
                case (int)VOLTAGE_ID.Vol8:
                    value = "IO voltage";
                    break;
                // Cases that assign nothing return empty, which disables the item wherever this
                // result is checked.
                case (int)VOLTAGE_ID.Vol9:
                    break;
                case (int)VOLTAGE_ID.Vol10:
                    value = "PLL OC voltage";
                    break;
                case (int)VOLTAGE_ID.Vol11:
                    value = "DRAM voltage";
                    break;
                case (int)VOLTAGE_ID.Vol12:
                    break;
                case (int)VOLTAGE_ID.Vol13:
                    break;
                case (int)VOLTAGE_ID.Vol14:
                    break;
                case (int)VOLTAGE_ID.Vol15:
                    break;
                case (int)VOLTAGE_ID.Vol16:
                    value = "DDR VREF";
                    break;
                case (int)VOLTAGE_ID.Vol17:
                    break;
                case (int)VOLTAGE_ID.Vol18:
                    break;
                case (int)VOLTAGE_ID.Vol19:
                    break;
                case (int)VOLTAGE_ID.Vol20:
                    break;
                case (int)VOLTAGE_ID.Vol21:
                    value = sMB.Contains("Z2") ? "GT voltage" : "";
                    break;
                case (int)VOLTAGE_ID.Vol22:
                    break;
                case (int)VOLTAGE_ID.Vol23:
                    value = "PCH voltage";
                    break;
                case (int)VOLTAGE_ID.Vol24:
                    value = "ST PLL voltage";
                    break;
                case (int)VOLTAGE_ID.Vol25:
                    break;
                case (int)VOLTAGE_ID.Vol26:
                    break;
                case (int)VOLTAGE_ID.Vol27:
                    break;
                case (int)VOLTAGE_ID.Vol28:
                    break;
                case (int)VOLTAGE_ID.Vol29:
                    break;
                case (int)VOLTAGE_ID.Vol30:
                    break;
                case (int)VOLTAGE_ID.Vol31:
                    break;
                case (int)VOLTAGE_ID.Vol32:
                    break;

                case (int)VOLTAGE_ID.Vol42:
                    value = "GT voltage";
                    break;
                case (int)VOLTAGE_ID.Vol43:
                    value = "DRAM voltage";
                    break;
                case (int)VOLTAGE_ID.Vol44:
                    value = "CPU IO voltage";
                    break;
                case (int)VOLTAGE_ID.Vol45:
                    value = "CPU SA voltage";
                    break;
                case (int)VOLTAGE_ID.Vol46:
                    value = "PCH voltage";
                    break;
                case (int)VOLTAGE_ID.Vol47:
                    break;
                case (int)VOLTAGE_ID.Vol48:
                    break;

                case (int)VOLTAGE_ID.Fan33:
                    break;
                case (int)VOLTAGE_ID.Fan59:
                    value = "CPU fan 1";
                    break;
                case (int)VOLTAGE_ID.Fan60:
                    break;
                case (int)VOLTAGE_ID.Fan61:
                    value = "SYS fan 1";
                    break;
                case (int)VOLTAGE_ID.Fan62:
                    value = "SYS fan 2";
                    break;
                case (int)VOLTAGE_ID.Fan63:
                    value = "SYS fan 3";
                    break;
                case (int)VOLTAGE_ID.Fan64:
                    break;
                case (int)VOLTAGE_ID.Fan65:
                    value = "";
                    break;
                case (int)VOLTAGE_ID.Fan70:
                    value = "";
                    break;
                case (int)VOLTAGE_ID.OC_HW_Item_AutoPLL:
                    value = "1";
                    break;
                case (int)VOLTAGE_ID.OC_HW_Item_CPUPLL:
                    value = sMB.Contains("Z2") ? "1" : "";
                    break;
                case (int)VOLTAGE_ID.OC_HW_Item_Reset:
                    value = "";
                    break;
                case (int)MBVolRange.MVolChange_VolName:
                    value = "CPU";
                    break;
                case (int)MBVolRange.MVolChange_FanName:
                    value = "System";
                    break;
                case (int)MBVolRange.MVolChange_TempName:
                    value = "";
                    break;
                case (int)SYSTEMINFOR.Audio_Vendor:
                    value = "Realtek";
                    break;
                case (int)SYSTEMINFOR.Audio_Model:
                    value = "";
                    break;
                case (int)SYSTEMINFOR.LAN_Vendor:
                    value = "Realtek";
                    break;
                case (int)SYSTEMINFOR.battery_Name:
                    value = "1";
                    break;
                case (int)VOLTAGE_ID.OC_ACT_CPUPLL:
                    // Bit 7 of the new-BIOS byte decides: 0x80 or above gives "1".
                    tmp = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    value = ((tmp >> 7) == 1) ? "1" : "";
                    break;
                case (int)VOLTAGE_ID.OC_ACT_AutoPLL:
                    // Bit 6 is masked first, so only that bit decides: 0x40 or 0xC0 gives "1", and
                    // 0x80 gives empty.
                    tmp = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    tmp = (byte)(tmp & 0x40);
                    value = ((tmp >> 6) == 1) ? "1" : "";
                    break;
            }
            return value;
        }

        /// <summary>
        /// Returns the display label for an item, mostly looked up from the WPF application
        /// resources, with the same ring ratio, core and GT voltage gating as SystemInfor.
        /// FindResource throws when a key is missing, and Application.Current must exist.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string value = "";
            switch (info)
            {
                case (int)VOLTAGE_ID.Vol3: //OC_HW_Item-> Ring ratio
                    value = CPU.LockMailBox() ? "" : (string)System.Windows.Application.Current.FindResource("m_Ringratio");
                    break;
                case (int)VOLTAGE_ID.Vol6:
                    value = sMB.Contains("Z2") ? (string)System.Windows.Application.Current.FindResource("m_CPUCore_V") : "";
                    break;
                case (int)VOLTAGE_ID.Vol7:
                    value = (string)System.Windows.Application.Current.FindResource("m_SA_V");
                    break;
                case (int)VOLTAGE_ID.Vol8:
                    value = (string)System.Windows.Application.Current.FindResource("m_IO_V");
                    break;
                case (int)VOLTAGE_ID.Vol9:
                    break;
                case (int)VOLTAGE_ID.Vol10:
                    value = (string)System.Windows.Application.Current.FindResource("m_PLLOC_V");
                    break;
                case (int)VOLTAGE_ID.Vol11:
                    value = (string)System.Windows.Application.Current.FindResource("m_DRAM_V");
                    break;

                case (int)VOLTAGE_ID.Vol17:
                    break;

                case (int)VOLTAGE_ID.Vol18:
                    break;

                case (int)VOLTAGE_ID.Vol19:
                    break;

                case (int)VOLTAGE_ID.Vol20:
                    break;
                case (int)VOLTAGE_ID.Vol21:
                    value = sMB.Contains("Z2") ? (string)System.Windows.Application.Current.FindResource("m_GT_V") : "";
                    break;
                case (int)VOLTAGE_ID.Vol22:
                    break;
                case (int)VOLTAGE_ID.Vol23:
                    value = (string)System.Windows.Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)VOLTAGE_ID.Vol24:
                    value = (string)System.Windows.Application.Current.FindResource("m_STPLL_V");
                    break;
                case (int)VOLTAGE_ID.Vol25:
                    break;
                case (int)VOLTAGE_ID.Vol26:
                    break;
                case (int)VOLTAGE_ID.Vol27:
                    break;
                case (int)VOLTAGE_ID.Vol28:
                    break;
                case (int)VOLTAGE_ID.Vol29:
                    break;
                case (int)VOLTAGE_ID.Vol30:
                    break;
                case (int)VOLTAGE_ID.Vol31:
                    break;
                case (int)VOLTAGE_ID.Vol32:
                    break;

                case (int)VOLTAGE_ID.Vol42:
                    value = (string)System.Windows.Application.Current.FindResource("m_GT_V");
                    break;
                case (int)VOLTAGE_ID.Vol43:
                    value = (string)System.Windows.Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)VOLTAGE_ID.Vol44:
                    value = (string)System.Windows.Application.Current.FindResource("m_IO_V");
                    break;
                case (int)VOLTAGE_ID.Vol45:
                    value = (string)System.Windows.Application.Current.FindResource("m_SA_V");
                    break;
                case (int)VOLTAGE_ID.Vol46:
                    value = (string)System.Windows.Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)VOLTAGE_ID.Vol47:
                    break;
                case (int)VOLTAGE_ID.Vol48:
                    break;

                case (int)VOLTAGE_ID.Fan33:
                    break;
                case (int)VOLTAGE_ID.Fan59:
                    // The fan labels are literal strings, not resource lookups.
                    value = "CPU fan 1";
                    break;
                case (int)VOLTAGE_ID.Fan60:
                    break;
                case (int)VOLTAGE_ID.Fan61:
                    value = "SYS fan 1";
                    break;
                case (int)VOLTAGE_ID.Fan62:
                    value = "SYS fan 2";
                    break;
                case (int)VOLTAGE_ID.Fan63:
                    value = "SYS fan 3";
                    break;
                case (int)VOLTAGE_ID.Fan64:
                    break;
                case (int)VOLTAGE_ID.Fan65:
                    break;
                case (int)MBVolRange.MVolChange_VolName:
                    value = (string)System.Windows.Application.Current.FindResource("m_CPU");
                    break;
                case (int)MBVolRange.MVolChange_FanName:
                    value = (string)System.Windows.Application.Current.FindResource("m_SYS");
                    break;
                case (int)MBVolRange.MVolChange_TempName:
                    break;
                case (int)VOLTAGE_ID.Vol0:
                    break;
                case (int)MBVolRange.MVolRange_FSB:
                    break;
                case (int)VOLTAGE_ID.Vol4:
                    break;
                case (int)VOLTAGE_ID.Vol12:
                    break;
                case (int)VOLTAGE_ID.Vol13:
                    break;
                case (int)VOLTAGE_ID.Vol14:
                    break;
                case (int)VOLTAGE_ID.Vol15:
                    break;
                case (int)VOLTAGE_ID.Vol16:
                    break;
                case (int)VOLTAGE_ID.Vol33:
                    break;
                case (int)VOLTAGE_ID.Vol34:
                    break;
                case (int)VOLTAGE_ID.Vol35:
                    break;
                case (int)VOLTAGE_ID.Vol36:
                    break;
                case (int)VOLTAGE_ID.Vol37:
                    break;
                case (int)VOLTAGE_ID.Vol38:
                    break;
                case (int)VOLTAGE_ID.Vol39:
                    break;
                case (int)VOLTAGE_ID.Vol40:
                    break;
                case (int)VOLTAGE_ID.Vol41:
                    break;
                case (int)VOLTAGE_ID.Vol49:
                    break;
                case (int)VOLTAGE_ID.Vol50:
                    break;
                case (int)VOLTAGE_ID.Vol51:
                    break;
                case (int)VOLTAGE_ID.Vol52:
                    break;
                case (int)VOLTAGE_ID.Vol53:
                    break;
                case (int)VOLTAGE_ID.Vol54:
                    break;
                case (int)VOLTAGE_ID.Vol55:
                    break;
                case (int)VOLTAGE_ID.Vol56:
                    break;
                case (int)VOLTAGE_ID.Vol57:
                    break;
                case (int)VOLTAGE_ID.Vol58:
                    break;
            }
            return value;
        }
        /// <summary>
        /// Item identifiers numbered from 21600000 in declaration order, not by the number in each
        /// name: Vol3 is 21600001 and Vol1 is 21600029. Inserting or reordering members shifts
        /// every later value.
        /// </summary>
        public enum VOLTAGE_ID
        {
            Vol0 = 21600000,
            Vol3,
            Vol4,
            Vol5,
            Vol6,
            Vol7,
            Vol8,
            Vol9,
            Vol10,
            Vol11,
            Vol17,
            Vol18,
            Vol19,
            Vol20,
            Vol21,
            Vol22,
            Vol23,
            Vol24,
            Vol25,
            Vol26,
            Vol27,
            Vol28,
            Vol29,
            Vol30,
            Vol31,
            Vol32,
            Fan33,
            Fan59,
            Fan60,
            Vol1,
            Vol2,
            Vol36,
            Vol39,
            Vol12,
            Vol13,
            Vol14,
            Vol15,
            Vol16,
            Vol42,
            Vol43,
            Vol44,
            Vol45,
            Vol46,
            Vol47,
            Vol48,
            Fan61,
            Fan62,
            Fan63,
            Fan64,
            Fan65,
            Fan70,
            OC_HW_Item_AutoPLL,
            OC_HW_Item_CPUPLL,
            OC_HW_Item_Reset,
            OC_ACT_CPUPLL,
            OC_ACT_AutoPLL,
            Vol33,
            Vol34,
            Vol35,
            Vol37,
            Vol38,
            Vol40,
            Vol41,
            Vol49,
            Vol50,
            Vol51,
            Vol52,
            Vol53,
            Vol54,
            Vol55,
            Vol56,
            Vol57,
            Vol58
        }
        /// <summary>
        /// Range identifiers numbered from 21500000 in declaration order, so MVolRange_FSB is
        /// 21500016 and MVolRange_Vol1 is 21500020; reordering shifts every later value.
        /// </summary>
        public enum MBVolRange
        {
            MVolRange_Vol5 = 21500000,
            MVolRange_Vol6,
            MVolRange_Vol7,
            MVolRange_Vol8,
            MVolRange_Vol9,
            MVolRange_Vol10,
            MVolRange_Vol11,
            MVolRange_Vol12,
            MVolRange_Vol13,
            MVolRange_Vol14,
            MVolRange_Vol16,
            MVolRange_Vol17,
            MVolRange_Vol18,
            MVolRange_Vol19,
            MVolRange_Vol20,
            MVolRange_Vol21,
            MVolRange_FSB,
            MVolChange_VolName,
            MVolChange_FanName,
            MVolChange_TempName,
            MVolRange_Vol1,
            MVolRange_Vol2,
            MVolRange_Vol3,
            MVolRange_Vol4
        }
    }
}
