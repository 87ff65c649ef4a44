/*
 * Reads and writes one board's overclocking settings: CPU ratios, voltages held as SMBus codes,
 * voltage offsets, Super I/O readings and fan lists. The constructor fills lookup tables in the vt
 * lists through buildTable, which pairs each selectable level with the raw code for that level.
 * getVol reads the hardware or BIOS, sets pos1 to the matching table index and returns the level
 * divided by 100000. setVol takes such an index and writes the matching code or level back, while
 * getVolDefault, IsWarningLevel and getWarningLevel return or test indexes into the same tables.
 * SystemInfor and OC_HW_Item give a label per item, and an empty string means the item is not
 * offered and its table is never built.
 */
#region Header

using System;
using System.Linq;
using System.Windows;
using CommandCenter.Class;
using System.IO.MemoryMappedFiles;
using VersionApp;
using System.Threading.Tasks;

#endregion

namespace CommandCenter.MB.B360
{
    /// <summary>
    /// Declares only the two enums below; the vt tables, the m_ cached levels, read_INI, CPU, sMB
    /// and the fan lists come from Mainboard. Every index passed between getVol, setVol,
    /// getVolDefault and the warning methods is a position in one of the vt lists, so a level list
    /// and its ToSMBVal twin must keep the same length and order.
    /// </summary>
    internal class MS7B23_2 : Mainboard
    {
        #region "Variable"
        /// <summary>
        /// The _SLV members are passed as the first argument and the _PORT members as the second to
        /// Class_MSISMBService.ByteRead and ByteWrite, one pair per setting. Enum members may share
        /// values and several do: VOL3 and VOL5 are both 38 and 3, VOL2 equals REFVOL7 and VOL6
        /// equals REFVOL10, so those items read and write the same location.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 210,
            VOL1_SLV = 128,
            VOL1_PORT = 0,
            VOL2_SLV = 38,
            VOL2_PORT = 2,
            VOL3_SLV = 38,
            VOL3_PORT = 3,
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
            REFVOL9_SLV = 42,
            REFVOL9_PORT = 3,
            REFVOL10_SLV = 38,
            REFVOL10_PORT = 1,
            HW_MONITOR2 = 92,
            HW_MONITOR3 = 90,
        }
        /// <summary>
        /// Limits are in the units of the vt tables, so 136000 is compared with a Vol1 entry of
        /// 136000, which getVol would return as 1.36. IsWarningLevel and getWarningLevel compare
        /// voltages against the _Upper members. FSB_Upper and FSB_Lower bound the base clock from
        /// both sides. Every value fits in int, the enum's underlying type, which the (long)(int)
        /// casts elsewhere depend on.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// vt.FSB entries are compared as floats against 103 and 97.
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
            /// The VolOffset tables step by 100, so 5000 is entry 50, 10000 is entry 100 and 20000
            /// is entry 200 of any of them.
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
        #endregion

        #region "Private Functions"

        #region "OC Setting Relative"
        /// <summary>
        /// read_INI has to be set before any getVol or setVol call reads or writes the VOL section,
        /// so it is opened before the tables are built.
        /// </summary>
        public MS7B23_2()
        {
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");

            int fix1 = 0;
            ushort fix2 = 32;

            // Runs buildTable for the values 0 through 31, because the upper bound of Parallel.For
            // is exclusive. Iterations can run concurrently and in any order, so no table build
            // can count on another having finished first.
            Parallel.For(fix1, fix2, i =>
            {
                // Casting i to SYSTEMINFOR makes the log show the member name, or just the number
                // when no member has that value.
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", (SYSTEMINFOR)i), false);
                buildTable(i);
            });
        }

        /// <summary>
        /// With bHWAction false, or when SystemInfor gives an empty label for the item, no hardware
        /// is read: the cached m_ field is returned and pos1 stays 0. With bHWAction true the
        /// cached field is refreshed first, so later calls with false return the last hardware
        /// reading. An item without a case returns 0 and leaves pos1 at 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float retVal = 0;
            byte data = 0;

            // Clearing pos1 means a caller's input is never echoed back. The reading paths
            // overwrite it, and a -1 from IndexOf is passed through when a reading has no table
            // entry.
            pos1 = 0;
            retVal = 0;
            data = 0;
            var para = new System.Collections.Generic.List<string>();

            string valueText = "";
            bool found = false;

            switch (Vol)
            {
                case (int)MS7B23_2.SYSTEMINFOR.CPU_GEAR:
                    // A VOL/Ring value in the INI wins over the BIOS. Convert.ToInt16 has no try
                    // around it, so INI text that is not an integer throws out of getVol. A
                    // missing BIOS entry or a parse failure sets retVal to -1, and IndexOf is then
                    // asked for -1.
                    if (bHWAction && SystemInfor((int)MS7B23_2.SYSTEMINFOR.CPU_GEAR, 0) != "")
                    {
                        valueText = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(valueText))
                        {
                            valueText = Class_MSIBIOSDataService.GetBIOS(ref para, "Ring Ratio", ref found);
                            if (found)
                            {
                                try
                                {
                                    retVal = (float)Class_LogMessage.StringToInt(valueText);
                                }
                                catch (Exception ex1)
                                {
                                    retVal = -1;
                                }
                            }
                            else
                                retVal = -1;
                        }
                        else
                            retVal = Convert.ToInt16(valueText);

                        // RingRatio is searched for the exact ratio. A ratio that
                        // BuildRingRatioTable did not add gives -1.
                        pos1 = vt.RingRatio.IndexOf(retVal);
                    }


                    // This case returns the index, not the ratio, and the index still goes through
                    // the final division, so index 30 comes back as 0.0003. Callers get the plain
                    // index from pos1.
                    retVal = pos1;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.CPU_VOL:
                    if (bHWAction && SystemInfor((int)MS7B23_2.SYSTEMINFOR.CPU_VOL, 0) != "")
                    {
                        // setVol writes "on" to VOL/CPU after applying a core voltage. From then
                        // on the BIOS lookup is skipped and getVCoreOffset supplies the level.
                        if (!(read_INI.IniReadValue("VOL", "CPU").Equals("on")))
                        {
                            // The first lookup uses the plain name. If it fails, GetBIOSC retries
                            // with a trailing space in the name under "Overclocking". Both lookups
                            // report success through found.
                            valueText = Class_MSIBIOSDataService.GetBIOS(ref para, "CPU Core Voltage", ref found);
                            if (found == false)
                                valueText = Class_MSIBIOSDataService.GetBIOSC(ref para, "CPU Core Voltage ", "Overclocking", ref found, "", "", 1);

                            if (found)
                            {
                                try
                                {
                                    // A positive BIOS value is multiplied by 100 into table units:
                                    // 1200 becomes 120000 and is returned as 1.2. Zero, a negative
                                    // value or a parse exception falls back to getVCoreOffset.
                                    int tmp = (int)Class_LogMessage.StringToInt(valueText);
                                    if (tmp > 0)
                                        m_Vol1 = tmp * 100;
                                    else
                                        m_Vol1 = getVCoreOffset();
                                }
                                catch (Exception ex1)
                                {
                                    m_Vol1 = getVCoreOffset();
                                }
                            }
                            else
                                m_Vol1 = getVCoreOffset();
                        }
                        else
                            m_Vol1 = getVCoreOffset();

                        // Snaps the level to the Vol1 entry ranked first by GetVoltageDiscount
                        // against m_Vol1, then looks up that entry's position. OrderBy is stable,
                        // so on a tie the earliest entry wins. First throws
                        // InvalidOperationException on an empty Vol1; buildTable builds Vol1 under
                        // the same SystemInfor check that guards this branch.
                        pos1 = vt.Vol1.IndexOf((long)vt.Vol1.OrderBy(p => GetVoltageDiscount((int)m_Vol1, p)).First());

                        // When the position is valid, m_Vol1 becomes that exact table entry, so
                        // the returned level matches the entry at pos1.
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }

                    retVal = m_Vol1;

                    break;
                case (int)MS7B23_2.SYSTEMINFOR.SA_BIAS:

                    if (bHWAction && SystemInfor((int)MS7B23_2.SYSTEMINFOR.SA_BIAS, 0) != "")
                    {
                        // Reads one byte from the VOL2 location. Convert.ToByte throws if the read
                        // does not fit a byte. A raw 0 is read as code 128, because Vol2ToSMBVal
                        // holds 45 down to 1 and 128 to 223 and has no 0. Code 128 is index 45,
                        // level 105000, returned as 1.05.
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)MS7B23_2.DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)MS7B23_2.DEVICE_SLAVE_ADDRESS.VOL2_PORT));

                        if (data == 0)
                            data = 128;

                        // A code outside the table gives -1, and the bounds check below then keeps
                        // the previous m_Vol2.
                        pos1 = vt.Vol2ToSMBVal.IndexOf((int)data);

                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }

                    retVal = m_Vol2;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.SA_BIAS2:
                    if (bHWAction && SystemInfor((int)MS7B23_2.SYSTEMINFOR.SA_BIAS2, 0) != "")
                    {
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)MS7B23_2.DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)MS7B23_2.DEVICE_SLAVE_ADDRESS.VOL3_PORT));

                        // The folding runs the other way here: 128 becomes 0, because Vol3ToSMBVal
                        // holds 163 down to 129 and then 0 to 105, with no 128. Code 0 is index
                        // 35, level 95000.
                        if (data == 128)
                            data = 0;

                        pos1 = vt.Vol3ToSMBVal.IndexOf((int)data);

                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }

                    retVal = m_Vol3;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.PLL_BIAS2_OFFSET:
                    if (bHWAction && SystemInfor((int)MS7B23_2.SYSTEMINFOR.PLL_BIAS2_OFFSET, 0) != "")
                    {
                        // Vol4ToSMBVal holds 168 down to 129 and then 0 to 100. A raw 128 is
                        // folded to 0, which is index 40, level 100000.
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)MS7B23_2.DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)MS7B23_2.DEVICE_SLAVE_ADDRESS.VOL4_PORT));

                        if (data == 128)
                            data = 0;

                        pos1 = vt.Vol4ToSMBVal.IndexOf((int)data);

                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }

                    retVal = m_Vol4;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.CFG_BIAS:
                    if (bHWAction && SystemInfor((int)MS7B23_2.SYSTEMINFOR.CFG_BIAS, 0) != "")
                    {
                        // Vol5ToSMBVal holds 188 down to 129 and then 0 to 30. A raw 128 is folded
                        // to 0, which is index 60, level 120000.
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)MS7B23_2.DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)MS7B23_2.DEVICE_SLAVE_ADDRESS.VOL5_PORT));

                        if (data == 128)
                            data = 0;

                        pos1 = vt.Vol5ToSMBVal.IndexOf((int)data);

                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }

                    retVal = m_Vol5;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.DRAM_BIAS:

                    if (bHWAction && SystemInfor((int)MS7B23_2.SYSTEMINFOR.DRAM_BIAS, 0) != "")
                    {
                        // Vol6ToSMBVal holds 60 down to 1 and then 128 to 228, so a raw 0 is read
                        // as 128: index 60, level 120000. setVol folds 128 back to 0 when it
                        // writes this item, so reading and writing pair up.
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)MS7B23_2.DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)MS7B23_2.DEVICE_SLAVE_ADDRESS.VOL6_PORT));

                        if (data == 0)
                            data = 128;

                        pos1 = vt.Vol6ToSMBVal.IndexOf((int)data);

                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }

                    retVal = m_Vol6;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.DDR_VREF:
                    if (bHWAction && SystemInfor((int)MS7B23_2.SYSTEMINFOR.DDR_VREF, 0) != "")
                    {
                        // DDRRefToSMBVal holds 254 down to 129 and then 0 to 127. A raw 128 is
                        // folded to 0, which is index 126, level 250000.
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)MS7B23_2.DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)MS7B23_2.DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));

                        if (data == 128)
                            data = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)data);

                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }

                    retVal = m_RefVol1;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.DDR_D_VREF:
                    if (bHWAction && SystemInfor((int)MS7B23_2.SYSTEMINFOR.DDR_D_VREF, 0) != "")
                    {
                        // Uses the same 0-to-128 folding as DRAM_BIAS, against DDRRef2ToSMBVal.
                        // That list's codes and levels depend on the DRAM level seen when
                        // buildRefVolTable2 last ran.
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)MS7B23_2.DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)MS7B23_2.DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));

                        if (data == 0)
                            data = 128;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)data);

                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }

                    retVal = m_RefVol2;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.DDR_C_VREF:
                    if (bHWAction && SystemInfor((int)MS7B23_2.SYSTEMINFOR.DDR_C_VREF, 0) != "")
                    {
                        // Reads the REFVOL3 location but resolves the code through the DDRRef2
                        // lists, the same lists DDR_D_VREF uses. setVol, getVolDefault and both
                        // warning methods use DDRRef2 for this item as well.
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)MS7B23_2.DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)MS7B23_2.DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));

                        if (data == 0)
                            data = 128;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)data);

                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];

                    }

                    retVal = m_RefVol3;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.DDR_OVER_VREF:
                    if (bHWAction && SystemInfor((int)MS7B23_2.SYSTEMINFOR.DDR_OVER_VREF, 0) != "")
                    {
                        // DDRRef4 has Vol4's layout: 168 down to 129 and then 0 to 100. A raw 128
                        // folds to 0 and lands on 100000.
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)MS7B23_2.DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)MS7B23_2.DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));

                        if (data == 128)
                            data = 0;

                        pos1 = vt.DDRRef4ToSMBVal.IndexOf((int)data);

                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];

                    }

                    retVal = m_RefVol4;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.GT_VOL:
                    if (bHWAction && SystemInfor((int)MS7B23_2.SYSTEMINFOR.GT_VOL, 0) != "")
                    {
                        // Follows the CPU_VOL path with the VOL/GPU key, the "CPU GT Voltage" BIOS
                        // names and getGTOffset. The level is stored in m_RefVol5 and snaps onto
                        // DDRRef5, which has the same layout as Vol1: -1 first, then 500 steps.
                        if (!(read_INI.IniReadValue("VOL", "GPU").Equals("on")))
                        {
                            valueText = Class_MSIBIOSDataService.GetBIOS(ref para, "CPU GT Voltage", ref found);
                            if (!found)
                                valueText = Class_MSIBIOSDataService.GetBIOSC(ref para, "CPU GT Voltage ", "Overclocking", ref found, "false", "", 1);

                            if (found)
                            {
                                try
                                {
                                    int tmp = (int)Class_LogMessage.StringToInt(valueText);
                                    if (tmp > 0)
                                        m_RefVol5 = tmp * 100;
                                    else
                                        m_RefVol5 = getGTOffset();
                                }
                                catch (Exception ex1)
                                {
                                    m_RefVol5 = getGTOffset();
                                }
                            }
                            else
                                m_RefVol5 = getGTOffset();
                        }
                        else
                            m_RefVol5 = getGTOffset();

                        // Same nearest-entry snap as CPU_VOL. First needs DDRRef5 to be non-empty,
                        // and buildTable fills it under the same label check.
                        pos1 = vt.DDRRef5.IndexOf((long)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)m_RefVol5, p)).First());

                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }

                    retVal = m_RefVol5;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.SA_BIAS3:
                    if (bHWAction && SystemInfor((int)MS7B23_2.SYSTEMINFOR.SA_BIAS3, 0) != "")
                    {
                        // DDRRef6 has Vol4's layout, so a raw 128 folds to 0, which maps to
                        // 100000.
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)MS7B23_2.DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)MS7B23_2.DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));

                        if (data == 128)
                            data = 0;

                        pos1 = vt.DDRRef6ToSMBVal.IndexOf((int)data);

                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];

                    }

                    retVal = m_RefVol6;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.PLL_BIAS_OFFSET:
                    if (bHWAction && SystemInfor((int)MS7B23_2.SYSTEMINFOR.PLL_BIAS_OFFSET, 0) != "")
                    {
                        // DDRRef7 has Vol2's layout: 45 down to 1 and then 128 to 223. A raw 0 is
                        // read as 128, level 105000.
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)MS7B23_2.DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)MS7B23_2.DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));

                        if (data == 0)
                            data = 128;

                        pos1 = vt.DDRRef7ToSMBVal.IndexOf((int)data);

                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];

                    }

                    retVal = m_RefVol7;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.PCH_0_95V:
                    if (bHWAction && SystemInfor((int)MS7B23_2.SYSTEMINFOR.PCH_0_95V, 0) != "")
                    {
                        // DDRRef8 has Vol4's layout. A raw 128 folds to 0, level 100000.
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)MS7B23_2.DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)MS7B23_2.DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));

                        if (data == 128)
                            data = 0;

                        pos1 = vt.DDRRef8ToSMBVal.IndexOf((int)data);

                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];

                    }

                    retVal = m_RefVol8;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.PCH_1_05V:
                    if (bHWAction && SystemInfor((int)MS7B23_2.SYSTEMINFOR.PCH_1_05V, 0) != "")
                    {
                        // DDRRef9 has Vol3's layout: 163 down to 129 and then 0 to 105. A raw 128
                        // folds to 0, level 95000.
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)MS7B23_2.DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)MS7B23_2.DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));

                        if (data == 128)
                            data = 0;

                        pos1 = vt.DDRRef9ToSMBVal.IndexOf((int)data);

                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                            m_RefVol9 = vt.DDRRef9[pos1];

                    }

                    retVal = m_RefVol9;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.EXTERN_VREF:
                    if (bHWAction && SystemInfor((int)MS7B23_2.SYSTEMINFOR.EXTERN_VREF, 0) != "")
                    {
                        // DDRRef10 holds 138 down to 129 for 320000 to 329000, then 0 to 80 for
                        // 330000 to 410000. A raw 128 folds to 0, level 330000.
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)MS7B23_2.DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)MS7B23_2.DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));

                        if (data == 128)
                            data = 0;

                        pos1 = vt.DDRRef10ToSMBVal.IndexOf((int)data);

                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                            m_RefVol10 = vt.DDRRef10[pos1];

                    }

                    retVal = m_RefVol10;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.CPU_VOL_OFFSET:
                    if (bHWAction && SystemInfor((int)MS7B23_2.SYSTEMINFOR.CPU_VOL_OFFSET, 0) != "")
                    {
                        // getVolOffset takes a slot number, and each item uses the same slot in
                        // setVol: 0 here, 2 for USER_CPU_VOL_OFFSET, 1 for the AVX offset, 3 for
                        // ring, 4 for GT and 5 for user GT. pos1 is -1 unless the value is exactly
                        // a multiple of 100 from 0 to 99000. Unlike the SMBus cases, the field
                        // keeps the raw value either way.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf((long)(int)m_VolOffset1);
                    }

                    retVal = m_VolOffset1;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.USER_CPU_VOL_OFFSET:
                    if (bHWAction && SystemInfor((int)MS7B23_2.SYSTEMINFOR.USER_CPU_VOL_OFFSET, 0) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((long)(int)m_VolOffset2);
                    }

                    retVal = m_VolOffset2;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.USER_CPU_AVX_VOL_OFFSET:
                    if (bHWAction && SystemInfor((int)MS7B23_2.SYSTEMINFOR.USER_CPU_AVX_VOL_OFFSET, 0) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((long)(int)m_VolOffset3);
                    }
                    retVal = m_VolOffset3;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.RING_VOL_OFFSET:
                    if (bHWAction && SystemInfor((int)MS7B23_2.SYSTEMINFOR.RING_VOL_OFFSET, 0) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((long)(int)m_VolOffset4);
                    }
                    retVal = m_VolOffset4;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.GT_VOL_OFFSET:
                    if (bHWAction && SystemInfor((int)MS7B23_2.SYSTEMINFOR.GT_VOL_OFFSET, 0) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((long)(int)m_VolOffset5);
                    }
                    retVal = m_VolOffset5;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.USER_GT_VOL_OFFSET:
                    if (bHWAction && SystemInfor((int)MS7B23_2.SYSTEMINFOR.USER_GT_VOL_OFFSET, 0) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((long)(int)m_VolOffset6);
                    }
                    retVal = m_VolOffset6;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.V1:
                    if (bHWAction && SystemInfor((int)MS7B23_2.SYSTEMINFOR.V1, 0) != "")
                    {
                        // Super I/O readings are multiplied by 100 before the shared division, so
                        // a reading of 1200 returns 1.2. V1 reads once and does not retry.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    }
                    retVal = m_HWVol1 * 100;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.V2:
                    if (bHWAction && SystemInfor((int)MS7B23_2.SYSTEMINFOR.V2, 0) != "")
                    {
                        // Reads again while the value is not positive, making at most seven reads.
                        // The counter is checked after each read and the loop breaks once the
                        // counter has passed 5. A final non-positive reading is kept and returned.
                        int tryAgain2 = 0;
                        do
                        {
                            // The raw reading is doubled, so 600 becomes 1200 and getVol returns
                            // 1.2.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                            if (tryAgain2 > 5)
                                break;
                            tryAgain2++;
                        }
                        while (m_HWVol2 <= 0);
                    }
                    retVal = m_HWVol2 * 100;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.V3:
                    if (bHWAction && SystemInfor((int)MS7B23_2.SYSTEMINFOR.V3, 0) != "")
                    {
                        // Same retry pattern as V2, without the doubling. V3, V6 and V7 all pass
                        // 134 to hw_GetnVolt.
                        int tryAgain3 = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (tryAgain3 > 5)
                                break;
                            tryAgain3++;
                        } while (m_HWVol3 <= 0);
                    }
                    retVal = m_HWVol3 * 100;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.V4:
                    if (bHWAction && SystemInfor((int)MS7B23_2.SYSTEMINFOR.V4, 0) != "")
                    {
                        int tryAgain4 = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                            if (tryAgain4 > 5)
                                break;
                            tryAgain4++;
                        } while (m_HWVol4 <= 0);
                    }
                    retVal = m_HWVol4 * 100;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.V5:
                    if (bHWAction && SystemInfor((int)MS7B23_2.SYSTEMINFOR.V5, 0) != "")
                    {
                        int tryAgain5 = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                            if (tryAgain5 > 5)
                                break;
                            tryAgain5++;
                        } while (m_HWVol5 <= 0);
                    }
                    retVal = m_HWVol5 * 100;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.V6:
                    if (bHWAction && SystemInfor((int)MS7B23_2.SYSTEMINFOR.V6, 0) != "")
                    {
                        int tryAgain6 = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (tryAgain6 > 5)
                                break;
                            tryAgain6++;
                        } while (m_HWVol6 <= 0);
                    }
                    retVal = m_HWVol6 * 100;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.V7:
                    if (bHWAction && SystemInfor((int)MS7B23_2.SYSTEMINFOR.V7, 0) != "")
                    {
                        int tryAgain7 = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (tryAgain7 > 5)
                                break;
                            tryAgain7++;
                        }
                        while (m_HWVol7 <= 0);
                    }
                    retVal = m_HWVol7 * 100;
                    break;
            }

            // Every case shares this scaling: a table level of 120000 comes back as 1.2.
            float result = (float)retVal / 100000;
            return result;
        }

        /// <summary>
        /// Returns, as a double, the table index of an item's default level. It returns -1 when the
        /// item has no case or the default is not in its table. The codes it looks up follow the
        /// same folding as getVol, so SA_BIAS defaults to code 128 and SA_BIAS2 to code 0.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double result = -1;

            switch (Vol)
            {
                case (int)SYSTEMINFOR.CPU_GEAR:
                    // The default ring index is 0, the first entry of RingRatio.
                    result = 0;
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    int ratio = 0;
                    int non_turbo = 0;
                    // Only the first out-parameter is used. Its index in Multiplier is the
                    // default, or -1 if that ratio is absent. Multiplier is searched by exact
                    // float equality.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref ratio, ref non_turbo);
                    result = (double)vt.Multiplier.IndexOf((float)ratio);
                    break;
                case (int)SYSTEMINFOR.IGPU_RATIO:
                    // This branch is gated on IGPU_MAX_CLOCK, not on IGPU_RATIO, and SystemInfor
                    // gives "1" for it. The current ratio is read from a fixed physical address,
                    // and its index in GPURatio is the default.
                    if (SystemInfor((int)SYSTEMINFOR.IGPU_MAX_CLOCK, 0) != "")
                    {
                        int curIGPURatio = 0;
                        curIGPURatio = Class_PELRAVELCommService.readMemory(0xFED15998);
                        result = (double)vt.GPURatio.IndexOf(curIGPURatio);
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_VOL:
                    // When buildVolTable1 has filled Vol1, entry 0 is -1, so this branch returns
                    // index 0. 120000 is searched only if Vol1 starts with a non-negative entry.
                    // Vol1[0] throws ArgumentOutOfRangeException while Vol1 is empty.
                    long test1 = 120000;

                    if (vt.Vol1[0] < 0)
                        test1 = -1;
                    result = (double)vt.Vol1.IndexOf((long)test1);
                    break;
                case (int)SYSTEMINFOR.SA_BIAS:
                    // Code 128 is index 45 of Vol2ToSMBVal, level 105000.
                    result = (double)vt.Vol2ToSMBVal.IndexOf((int)128);
                    break;
                case (int)SYSTEMINFOR.SA_BIAS2:
                    // Code 0 is index 35 of Vol3ToSMBVal, level 95000.
                    result = (double)vt.Vol3ToSMBVal.IndexOf((int)0);
                    break;
                case (int)SYSTEMINFOR.PLL_BIAS2_OFFSET:
                    // Code 0 is index 40, level 100000.
                    result = (double)vt.Vol4ToSMBVal.IndexOf((int)0);
                    break;
                case (int)SYSTEMINFOR.CFG_BIAS:
                    // Code 0 is index 60 of Vol5ToSMBVal, level 120000.
                    result = (double)vt.Vol5ToSMBVal.IndexOf((int)0);
                    break;
                case (int)SYSTEMINFOR.DRAM_BIAS:
                    // This case searches for the level, not the code. In Vol6, 120000 is index 60
                    // and 130000 is index 70; bNewCPU chooses between them.
                    result = (double)vt.Vol6.IndexOf(MOTHERBOARD_VARIABLE.bNewCPU ? (long)130000 : (long)120000);
                    break;
                case (int)SYSTEMINFOR.DDR_VREF:
                    // Code 0 is index 126, level 250000.
                    result = (double)vt.DDRRefToSMBVal.IndexOf((int)0);
                    break;
                case (int)SYSTEMINFOR.DDR_D_VREF:
                    // Code 128 sits at index lowerTopCode, right after the lower half. At a DRAM
                    // level of 120000 that is index 96, whose level is 60000, half the DRAM level.
                    result = (double)vt.DDRRef2ToSMBVal.IndexOf((int)128);
                    break;
                case (int)SYSTEMINFOR.DDR_C_VREF:
                    result = (double)vt.DDRRef2ToSMBVal.IndexOf((int)128);
                    break;
                case (int)SYSTEMINFOR.DDR_OVER_VREF:
                    // Code 0 is index 40, level 100000.
                    result = (double)vt.DDRRef4ToSMBVal.IndexOf((int)0);
                    break;
                case (int)SYSTEMINFOR.GT_VOL:
                    // Same rule as CPU_VOL: once DDRRef5 is built, entry 0 is -1 and index 0 is
                    // returned.
                    long test4 = 100000;

                    if (vt.DDRRef5[0] < 0)
                        test4 = -1;

                    result = (double)vt.DDRRef5.IndexOf((long)test4);
                    break;
                case (int)SYSTEMINFOR.SA_BIAS3:
                    // Code 0 is index 40 of DDRRef6ToSMBVal.
                    result = (double)vt.DDRRef6ToSMBVal.IndexOf((int)0);
                    break;
                case (int)SYSTEMINFOR.PLL_BIAS_OFFSET:
                    // Code 128 is index 45 of DDRRef7ToSMBVal, level 105000.
                    result = (double)vt.DDRRef7ToSMBVal.IndexOf((int)128);
                    break;
                case (int)SYSTEMINFOR.PCH_0_95V:
                    // Code 0 is index 40 of DDRRef8ToSMBVal.
                    result = (double)vt.DDRRef8ToSMBVal.IndexOf((int)0);
                    break;
                case (int)SYSTEMINFOR.PCH_1_05V:
                    // Code 0 is index 35 of DDRRef9ToSMBVal, level 95000.
                    result = (double)vt.DDRRef9ToSMBVal.IndexOf((int)0);
                    break;
                case (int)SYSTEMINFOR.EXTERN_VREF:
                    // Code 0 is index 10 of DDRRef10ToSMBVal, level 330000.
                    result = (double)vt.DDRRef10ToSMBVal.IndexOf((int)0);
                    break;
                case (int)SYSTEMINFOR.CPU_VOL_OFFSET:
                case (int)SYSTEMINFOR.USER_CPU_VOL_OFFSET:
                case (int)SYSTEMINFOR.USER_CPU_AVX_VOL_OFFSET:
                case (int)SYSTEMINFOR.RING_VOL_OFFSET:
                case (int)SYSTEMINFOR.GT_VOL_OFFSET:
                case (int)SYSTEMINFOR.USER_GT_VOL_OFFSET:
                    // All six offset items take their default from VolOffset2, so an unbuilt
                    // VolOffset2 gives -1 for all of them. The six offset tables are built alike,
                    // and 0 is index 0 in each.
                    result = (double)vt.VolOffset2.IndexOf((long)0);
                    break;
            }
            return result;
        }

        /// <summary>
        /// pos must be a valid index into the list the case reads, or the List indexer throws
        /// ArgumentOutOfRangeException. Items without a case return false, including PCH_1_05V and
        /// EXTERN_VREF.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool result = false;

            switch (Vtype)
            {
                case (int)MS7B23_2.SYSTEMINFOR.BASE_CLOCK:
                    // Both bounds are strict, so 97 and 103 themselves do not warn.
                    if (vt.FSB[pos] > (float)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (float)VOLTAGE_THRESHOLD.FSB_Lower)
                        result = true;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.CPU_VOL:
                    // Vol1 rises in 500 steps from index 1, so 136000 is index 153 and every index
                    // from there up warns. Index 0, holding -1, never warns.
                    if (vt.Vol1[pos] >= (long)(int)MS7B23_2.VOLTAGE_THRESHOLD.Vol1_Upper)
                        result = true;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.SA_BIAS:
                    // Vol2 rises by 1000 from 60000, so the threshold 121000 is index 61.
                    if (vt.Vol2[pos] >= (long)(int)MS7B23_2.VOLTAGE_THRESHOLD.Vol2_Upper)
                        result = true;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.SA_BIAS2:
                    if (vt.Vol3[pos] >= (long)(int)MS7B23_2.VOLTAGE_THRESHOLD.Vol3_Upper)
                        result = true;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.PLL_BIAS2_OFFSET:
                    if (vt.Vol4[pos] >= (long)(int)MS7B23_2.VOLTAGE_THRESHOLD.Vol4_Upper)
                        result = true;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.CFG_BIAS:
                    if (vt.Vol5[pos] >= (long)(int)MS7B23_2.VOLTAGE_THRESHOLD.Vol5_Upper)
                        result = true;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.DRAM_BIAS:
                    if (vt.Vol6[pos] >= (long)(int)MS7B23_2.VOLTAGE_THRESHOLD.Vol6_Upper)
                        result = true;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.DDR_VREF:
                    if (vt.DDRRef[pos] >= (long)(int)MS7B23_2.VOLTAGE_THRESHOLD.RefVol_Upper)
                        result = true;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.DDR_D_VREF:
                // Both DDR VREF items test DDRRef2 against 81000. At a DRAM level of 120000 that
                // list starts at 12000 and rises by 500, which puts 81000 at index 138.
                case (int)MS7B23_2.SYSTEMINFOR.DDR_C_VREF:
                    if (vt.DDRRef2[pos] >= (long)(int)MS7B23_2.VOLTAGE_THRESHOLD.RefVol2_Upper)
                        result = true;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.DDR_OVER_VREF:
                    if (vt.DDRRef4[pos] >= (long)(int)MS7B23_2.VOLTAGE_THRESHOLD.RefVol4_Upper)
                        result = true;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.GT_VOL:
                    if (vt.DDRRef5[pos] >= (long)(int)MS7B23_2.VOLTAGE_THRESHOLD.RefVol5_Upper)
                        result = true;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.SA_BIAS3:
                    if (vt.DDRRef6[pos] >= (long)(int)MS7B23_2.VOLTAGE_THRESHOLD.RefVol6_Upper)
                        result = true;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.PLL_BIAS_OFFSET:
                    if (vt.DDRRef7[pos] >= (long)(int)MS7B23_2.VOLTAGE_THRESHOLD.RefVol7_Upper)
                        result = true;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.PCH_0_95V:
                    if (vt.DDRRef8[pos] >= (long)(int)MS7B23_2.VOLTAGE_THRESHOLD.RefVol8_Upper)
                        result = true;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.CPU_VOL_OFFSET:
                case (int)MS7B23_2.SYSTEMINFOR.USER_CPU_VOL_OFFSET:
                    // Both CPU offset items test VolOffset2 against 5000, which is index 50.
                    if (vt.VolOffset2[pos] >= (long)(int)MS7B23_2.VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        result = true;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.USER_CPU_AVX_VOL_OFFSET:
                    if (vt.VolOffset3[pos] >= (long)(int)MS7B23_2.VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        result = true;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.RING_VOL_OFFSET:
                case (int)MS7B23_2.SYSTEMINFOR.GT_VOL_OFFSET:
                case (int)MS7B23_2.SYSTEMINFOR.USER_GT_VOL_OFFSET:
                    // Ring and both GT offsets share VolOffset4 and its 20000 limit, index 200.
                    if (vt.VolOffset4[pos] >= (long)(int)MS7B23_2.VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        result = true;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Gives the index range that can be chosen without warning. minIndex is 0 except for
        /// BASE_CLOCK. maxIndex is the position of the entry ranked first by GetVoltageDiscount
        /// against the item's upper limit. Items without a case leave both references untouched.
        /// First throws InvalidOperationException on an empty list, so the item's table must
        /// already be built.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string text;

            int vol1Limit;
            int vol2Limit;

            switch (Vtype)
            {
                case (int)MS7B23_2.SYSTEMINFOR.BASE_CLOCK:
                    // Looks for exact float matches of 97 and 103 in FSB. If either is missing,
                    // the range opens to the first or last entry.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ?
                        vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ?
                        vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.CPU_VOL:
                    // The chosen entry is turned into text and back into a number; for these whole
                    // levels the round trip gives the same value as the direct casts used in the
                    // other cases.
                    text = vt.Vol1.OrderBy(p => GetVoltageDiscount((long)(int)MS7B23_2.VOLTAGE_THRESHOLD.Vol1_Upper, p)).First() + "";
                    vol1Limit = (int)Convert.ToDouble(text);

                    // If the entry is not found, maxIndex falls back to 0, leaving only index 0
                    // selectable. The offset cases below fall back to the last index instead.
                    if (vt.Vol1.IndexOf(vol1Limit) > -1)
                        maxIndex = vt.Vol1.IndexOf(vol1Limit);
                    else
                        maxIndex = 0;
                    minIndex = 0;

                    break;
                case (int)MS7B23_2.SYSTEMINFOR.SA_BIAS:
                    vol2Limit = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((long)(int)MS7B23_2.VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();

                    if (vt.Vol2.IndexOf(vol2Limit) > -1)
                        maxIndex = vt.Vol2.IndexOf(vol2Limit);
                    else
                        maxIndex = 0;

                    minIndex = 0;

                    break;
                case (int)MS7B23_2.SYSTEMINFOR.SA_BIAS2:
                    int vol3Limit = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((long)(int)MS7B23_2.VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();

                    if (vt.Vol3.IndexOf(vol3Limit) > -1)
                        maxIndex = vt.Vol3.IndexOf(vol3Limit);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.PLL_BIAS2_OFFSET:
                    int vol4Limit = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((long)(int)MS7B23_2.VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();

                    if (vt.Vol4.IndexOf(vol4Limit) > -1)
                        maxIndex = vt.Vol4.IndexOf(vol4Limit);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.CFG_BIAS:
                    int vol5Limit = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)(int)MS7B23_2.VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();

                    if (vt.Vol5.IndexOf(vol5Limit) > -1)
                        maxIndex = vt.Vol5.IndexOf(vol5Limit);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.DRAM_BIAS:
                    int vol6Limit = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)(int)MS7B23_2.VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();

                    if (vt.Vol6.IndexOf(vol6Limit) > -1)
                        maxIndex = vt.Vol6.IndexOf(vol6Limit);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.DDR_VREF:
                    int ddrRefLimit = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)(int)MS7B23_2.VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();

                    if (vt.DDRRef.IndexOf(ddrRefLimit) > -1)
                        maxIndex = vt.DDRRef.IndexOf(ddrRefLimit);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.DDR_D_VREF:
                case (int)MS7B23_2.SYSTEMINFOR.DDR_C_VREF:

                    int ddrRef2Limit = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)(int)MS7B23_2.VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();

                    if (vt.DDRRef2.IndexOf(ddrRef2Limit) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(ddrRef2Limit);
                    else
                        maxIndex = 0;


                    minIndex = 0;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.DDR_OVER_VREF:
                    int ddrRef4Limit = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((long)(int)MS7B23_2.VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();

                    if (vt.DDRRef4.IndexOf(ddrRef4Limit) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(ddrRef4Limit);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.GT_VOL:
                    int ddrRef5Limit = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)(int)MS7B23_2.VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();

                    if (vt.DDRRef5.IndexOf(ddrRef5Limit) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(ddrRef5Limit);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.SA_BIAS3:
                    int ddrRef6Limit = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((long)(int)MS7B23_2.VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();

                    if (vt.DDRRef6.IndexOf(ddrRef6Limit) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(ddrRef6Limit);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.PLL_BIAS_OFFSET:

                    int ddrRef7Limit = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((long)(int)MS7B23_2.VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();

                    if (vt.DDRRef7.IndexOf(ddrRef7Limit) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(ddrRef7Limit);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.PCH_0_95V:
                    int ddrRef8Limit = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((long)(int)MS7B23_2.VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();

                    if (vt.DDRRef8.IndexOf(ddrRef8Limit) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(ddrRef8Limit);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.CPU_VOL_OFFSET:
                case (int)MS7B23_2.SYSTEMINFOR.USER_CPU_VOL_OFFSET:

                    // Both CPU offset items take their limit from VolOffset1 here, while
                    // IsWarningLevel uses VolOffset2. The tables are built alike and both limits
                    // are 5000, so the index is 50 either way.
                    int volOffset1Limit = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((long)(int)MS7B23_2.VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();

                    if (vt.VolOffset1.IndexOf(volOffset1Limit) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(volOffset1Limit);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;

                    minIndex = 0;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.USER_CPU_AVX_VOL_OFFSET:
                    int volOffset3Limit = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((long)(int)MS7B23_2.VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();

                    if (vt.VolOffset3.IndexOf(volOffset3Limit) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(volOffset3Limit);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;

                    minIndex = 0;
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.RING_VOL_OFFSET:
                case (int)MS7B23_2.SYSTEMINFOR.GT_VOL_OFFSET:
                case (int)MS7B23_2.SYSTEMINFOR.USER_GT_VOL_OFFSET:

                    int volOffset4Limit = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((long)(int)MS7B23_2.VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();

                    if (vt.VolOffset4.IndexOf(volOffset4Limit) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(volOffset4Limit);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;

                    minIndex = 0;
                    break;
            }
            return;
        }

        /// <summary>
        /// Index 0 holds -1, followed by 185 levels from 60000 to 152000, 186 entries in all. Vol1
        /// has no code list: setVol passes the level itself to setVol1 and setRingVol.
        /// </summary>
        private void buildVolTable1()
        {
            long start = 60000L;
            long end = 152000L;
            long item = 0L;
            int stepIndex = 0;
            vt.Vol1.Add(-1);
            // The loop stops only when item equals end exactly, so end - start must stay a
            // multiple of 500.
            do
            {
                item = start + 500L * stepIndex;
                vt.Vol1.Add(item);
                stepIndex++;
            }
            while (item != end);
        }

        /// <summary>
        /// Fills Vol2 and its code list together, so index i of one matches index i of the other.
        /// In the first loop the negative product over -44 under Math.Abs reduces to 60000 + (45 -
        /// num) * 1000, mapping codes 45 down to 1 to 60000 up to 104000. The second loop maps
        /// codes 128 to 223 to 105000 up to 200000, giving 141 levels that rise by 1000 without a
        /// gap.
        /// </summary>
        private void buildVolTable2()
        {
            int num = 45;
            while (num >= 1)
            {
                vt.Vol2ToSMBVal.Add(num);
                vt.Vol2.Add(60000L + Math.Abs((long)(num - 45) * 44000L / -44L));
                num--;
            }
            num = 128;
            while (num <= 223)
            {
                vt.Vol2ToSMBVal.Add(num);
                vt.Vol2.Add(105000L + Math.Abs((long)(num - 128) * 95000L / 95L));
                num++;
            }
        }

        /// <summary>
        /// Codes 163 down to 129 give 60000 to 94000, then codes 0 to 105 give 95000 to 200000.
        /// That makes 141 entries rising by 1000, and every product divides exactly, so nothing is
        /// rounded.
        /// </summary>
        private void buildVolTable3()
        {
            int num = 163;
            while (num >= 129)
            {
                vt.Vol3ToSMBVal.Add(num);
                vt.Vol3.Add(60000L + Math.Abs((long)(num - 163) * 34000L / -34L));
                num--;
            }
            num = 0;
            while (num <= 105)
            {
                vt.Vol3ToSMBVal.Add(num);
                vt.Vol3.Add(95000L + Math.Abs((long)num * 105000L / 105L));
                num++;
            }
        }

        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000, then codes 0 to 100 give 100000 to 200000:
        /// 141 entries in 1000 steps.
        /// </summary>
        private void buildVolTable4()
        {
            int num = 168;
            while (num >= 129)
            {
                vt.Vol4ToSMBVal.Add(num);
                vt.Vol4.Add(60000L + Math.Abs((long)(num - 168) * 39000L / -39L));
                num--;
            }
            num = 0;
            while (num <= 100)
            {
                vt.Vol4ToSMBVal.Add(num);
                vt.Vol4.Add(100000L + Math.Abs((long)num * 100000L / 100L));
                num++;
            }
        }

        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000, then codes 0 to 30 give 120000 to 150000: 91
        /// entries in 1000 steps.
        /// </summary>
        private void buildVolTable5()
        {
            int num = 188;
            while (num >= 129)
            {
                vt.Vol5ToSMBVal.Add(num);
                vt.Vol5.Add(60000L + Math.Abs((long)(num - 188) * 59000L / -59L));
                num--;
            }
            num = 0;
            while (num <= 30)
            {
                vt.Vol5ToSMBVal.Add(num);
                vt.Vol5.Add(120000L + Math.Abs((long)num * 30000L / 30L));
                num++;
            }
        }

        /// <summary>
        /// Codes 60 down to 1 give 60000 to 119000, then codes 128 to 228 give 120000 to 220000:
        /// 161 entries. Every level is a multiple of 1000, which keeps the halving in
        /// buildRefVolTable2 exact.
        /// </summary>
        private void buildVolTable6()
        {
            int num = 60;
            while (num >= 1)
            {
                vt.Vol6ToSMBVal.Add(num);
                vt.Vol6.Add(60000L + Math.Abs((long)(num - 60) * 59000L / -59L));
                num--;
            }
            num = 128;
            while (num <= 228)
            {
                vt.Vol6ToSMBVal.Add(num);
                vt.Vol6.Add(120000L + Math.Abs((long)(num - 128) * 100000L / 100L));
                num++;
            }
        }

        /// <summary>
        /// Fills 991 parallel entries that pair code n with level n * 100, from 0 to 99000. The six
        /// offset builders differ only in the lists they fill.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            int num = 0;
            while (num <= 990)
            {
                vt.VolOffset1ToSMBVal.Add(num);
                vt.VolOffset1.Add((long)(num * 100));
                num++;
            }
        }

        /// <summary>
        /// Same layout as VolOffset1. getVolDefault and IsWarningLevel read this list for several
        /// offset items.
        /// </summary>
        private void buildVolOffsetTable2()
        {
            int num = 0;
            while (num <= 990)
            {
                vt.VolOffset2ToSMBVal.Add(num);
                vt.VolOffset2.Add((long)(num * 100));
                num++;
            }
        }

        /// <summary>
        /// Same layout; USER_CPU_AVX_VOL_OFFSET indexes this list in getVol, setVol and both
        /// warning methods.
        /// </summary>
        private void buildVolOffsetTable3()
        {
            int num = 0;
            while (num <= 990)
            {
                vt.VolOffset3ToSMBVal.Add(num);
                vt.VolOffset3.Add((long)(num * 100));
                num++;
            }
        }

        /// <summary>
        /// Same layout; IsWarningLevel and getWarningLevel also read this list for the GT offset
        /// items.
        /// </summary>
        private void buildVolOffsetTable4()
        {
            int num = 0;
            while (num <= 990)
            {
                vt.VolOffset4ToSMBVal.Add(num);
                vt.VolOffset4.Add((long)(num * 100));
                num++;
            }
        }

        /// <summary>
        /// Same layout; getVol and setVol use it for GT_VOL_OFFSET.
        /// </summary>
        private void buildVolOffsetTable5()
        {
            int num = 0;
            while (num <= 990)
            {
                vt.VolOffset5ToSMBVal.Add(num);
                vt.VolOffset5.Add((long)(num * 100));
                num++;
            }
        }

        /// <summary>
        /// Same layout; getVol and setVol use it for USER_GT_VOL_OFFSET.
        /// </summary>
        private void buildVolOffsetTable6()
        {
            int num = 0;
            while (num <= 990)
            {
                vt.VolOffset6ToSMBVal.Add(num);
                vt.VolOffset6.Add((long)(num * 100));
                num++;
            }
        }

        /// <summary>
        /// Values with no case are ignored. Voltage and offset tables are built only when
        /// SystemInfor gives a non-empty label. getVol and setVol check the same label, so they do
        /// not index a table that was never built.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.IGPU_RATIO:
                    // The three CPU ratio tables are filled only while empty, so a second call
                    // adds no duplicates.
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.CPU_GEAR:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.BASE_CLOCK:
                    // The FSB table is built with no emptiness check and is passed by reference.
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.CPU_VOL:
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.CPU_VOL, 0) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.SA_BIAS:
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.SA_BIAS, 0) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.SA_BIAS2:
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.SA_BIAS2, 0) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.PLL_BIAS2_OFFSET:
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.PLL_BIAS2_OFFSET, 0) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.CFG_BIAS:
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.CFG_BIAS, 0) != "")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.DRAM_BIAS:
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.DRAM_BIAS, 0) != "")
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.DDR_VREF:
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.DDR_VREF, 0) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.DDR_D_VREF:
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.DDR_D_VREF, 0) != "")
                        buildRefVolTable2();
                    break;
                case (int)SYSTEMINFOR.DDR_C_VREF:
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.DDR_C_VREF, 0) != "")
                        buildRefVolTable3();
                    break;
                case (int)SYSTEMINFOR.DDR_OVER_VREF:
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.DDR_OVER_VREF, 0) != "")
                        buildRefVolTable4();
                    break;
                case (int)SYSTEMINFOR.GT_VOL:
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.GT_VOL, 0) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.SA_BIAS3:
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.SA_BIAS3, 0) != "")
                        buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.PLL_BIAS_OFFSET:
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.PLL_BIAS_OFFSET, 0) != "")
                        buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.PCH_0_95V:
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.PCH_0_95V, 0) != "")
                        buildRefVolTable8();
                    break;
                case (int)SYSTEMINFOR.PCH_1_05V:
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.PCH_1_05V, 0) != "")
                        buildRefVolTable9();
                    break;
                case (int)SYSTEMINFOR.EXTERN_VREF:
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.EXTERN_VREF, 0) != "")
                        buildRefVolTable10();
                    break;
                case (int)SYSTEMINFOR.CPU_VOL_OFFSET:
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.CPU_VOL_OFFSET, 0) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.USER_CPU_VOL_OFFSET:
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.USER_CPU_VOL_OFFSET, 0) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.USER_CPU_AVX_VOL_OFFSET:
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.USER_CPU_AVX_VOL_OFFSET, 0) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.RING_VOL_OFFSET:
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.RING_VOL_OFFSET, 0) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.GT_VOL_OFFSET:
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.GT_VOL_OFFSET, 0) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.USER_GT_VOL_OFFSET:
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.USER_GT_VOL_OFFSET, 0) != "")
                        buildVolOffsetTable6();
                    break;
                case (int)SYSTEMINFOR.FAN_REMINDER:
                    // Adds 50 labels, "100 rpm" to "5000 rpm" in 100 rpm steps, to csFanThreshold.
                    string temp = null;
                    for (int i = 1; i <= 50; i++)
                    {
                        temp = ((long)(i * 100)).ToString() + " rpm";
                        csFanThreshold.Add(temp);
                    }
                    break;
                // FAN_CONTROL1 and FAN_CONTROL2 share this case. Each run appends four duty labels
                // to the same csFanCtl, so building both leaves eight entries.
                case (int)SYSTEMINFOR.FAN_CONTROL1:
                case (int)SYSTEMINFOR.FAN_CONTROL2:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// Codes 254 down to 129 give 124000 to 249000, then codes 0 to 127 give 250000 to 377000:
        /// 254 entries rising by 1000.
        /// </summary>
        private void buildRefVolTable()
        {
            int num = 254;
            while (num >= 129)
            {
                vt.DDRRefToSMBVal.Add(num);
                vt.DDRRef.Add(124000L + Math.Abs((long)(num - 254) * 125000L / -125L));
                num--;
            }
            num = 0;
            while (num <= 127)
            {
                vt.DDRRefToSMBVal.Add(num);
                vt.DDRRef.Add(250000L + Math.Abs((long)num * 127000L / 127L));
                num++;
            }
        }

        /// <summary>
        /// Unlike the fixed tables, this one is derived from the current DRAM level: it reads
        /// DRAM_BIAS from the hardware and places code 128 at half that level. Both lists are
        /// cleared first, so calling it again replaces the table instead of appending to it.
        /// </summary>
        private void buildRefVolTable2()
        {
            int pos = 0;
            // getVol needs Vol6 to be built before it can find a position.
            getVol((int)SYSTEMINFOR.DRAM_BIAS, ref pos, true);

            // If the reading has no table entry, pos is -1 and halfDram takes 60000, the value a
            // DRAM level of 120000 would give.
            long halfDram = (pos >= 0) ? vt.Vol6[pos] / 2 : 60000;
            long lowestCode = 1;
            long lowerTop = halfDram - 500;
            long upperFirstCode = 128;
            long upperStart = halfDram;
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            // Example with DRAM at 120000: halfDram is 60000, lowerTop is 59500 and lowerTopCode is (59500 - 12000)
            // / 500 + 1 = 96. The first loop gives codes 96 down to 1 with 12000 to 59500. The
            // second loop has upperLastCode = (123500 - 60000) / 500 + 128 = 255 and gives codes 128 to 255
            // with 60000 to 123500. All steps are 500.
            int lowerTopCode = (int)((lowerTop - 12000L) / 500L) + 1;
            for (int i = lowerTopCode; i >= (int)lowestCode; i--)
            {
                // Codes are capped at 127 so the lower half never sets bit 7. From a DRAM level of
                // 152000 up, lowerTopCode exceeds 127, several entries share code 127, and IndexOf finds
                // only the first of them.
                vt.DDRRef2ToSMBVal.Add((i > 127) ? 127 : i);
                // Neither divisor can reach zero for any Vol6 level: lowerTopCode is at least 36 (DRAM
                // 60000) and upperLastCode - 128 is at least 27 (DRAM 220000). Every Vol6 level is a
                // multiple of 1000, so each step divides out to exactly 500.
                vt.DDRRef2.Add(12000L + Math.Abs((long)(i - lowerTopCode) * (lowerTop - 12000L) / (lowestCode - (long)lowerTopCode)));
            }
            // At a DRAM level of 140000, upperStart is 70000 and upperLastCode is 53500 / 500 +
            // 128 = 235, giving codes 128 to 235 for 70000 to 123500. The lower half then runs
            // codes 116 down to 1.
            int upperLastCode = (int)((123500L - upperStart) / 500L) + (int)upperFirstCode;
            for (int j = (int)upperFirstCode; j <= upperLastCode; j++)
            {
                // At a DRAM level of 120000 or below, upperLastCode reaches 255 or more. Those top
                // entries are written as code 254, so 254 can appear more than once, and IndexOf
                // finds the first.
                vt.DDRRef2ToSMBVal.Add((j > 254) ? 254 : j);
                vt.DDRRef2.Add(upperStart + Math.Abs((long)(j - (int)upperFirstCode) * (123500L - upperStart) / (upperLastCode - (long)((int)upperFirstCode))));
            }
        }

        /// <summary>
        /// Fixed form of the DDRRef2 layout for a DRAM level of 120000. Codes 96 down to 1 give
        /// 12000 to 59500 and codes 128 to 255 give 60000 to 123500, all in 500 steps. Code 255 is
        /// kept as it is here.
        /// </summary>
        private void buildRefVolTable3()
        {
            int num = 96;
            while (num >= 1)
            {
                vt.DDRRef3ToSMBVal.Add(num);
                vt.DDRRef3.Add(12000L + Math.Abs((long)(num - 96) * 47500L / -95L));
                num--;
            }
            num = 128;
            while (num <= 255)
            {
                vt.DDRRef3ToSMBVal.Add(num);
                vt.DDRRef3.Add(60000L + Math.Abs((long)(num - 128) * 63500L / 127L));
                num++;
            }
        }

        /// <summary>
        /// Same codes and levels as Vol4: 168 down to 129 for 60000 to 99000, then 0 to 100 for
        /// 100000 to 200000.
        /// </summary>
        private void buildRefVolTable4()
        {
            int num = 168;
            while (num >= 129)
            {
                vt.DDRRef4ToSMBVal.Add(num);
                vt.DDRRef4.Add(60000L + Math.Abs((long)(num - 168) * 39000L / -39L));
                num--;
            }
            num = 0;
            while (num <= 100)
            {
                vt.DDRRef4ToSMBVal.Add(num);
                vt.DDRRef4.Add(100000L + Math.Abs((long)num * 100000L / 100L));
                num++;
            }
        }

        /// <summary>
        /// Same levels as Vol1, -1 followed by 60000 to 152000 in 500 steps. There is no code list,
        /// because setVol hands the level to setGTVol.
        /// </summary>
        private void buildRefVolTable5()
        {
            long start = 60000L;
            long end = 152000L;
            long item = 0L;
            int stepIndex = 0;
            vt.DDRRef5.Add(-1);
            // The loop ends only when item equals end exactly, so the span must stay a multiple of
            // 500, as in buildVolTable1.
            do
            {
                item = start + 500L * stepIndex;
                vt.DDRRef5.Add(item);
                stepIndex++;
            }
            while (item != end);
        }

        /// <summary>
        /// Same codes and levels as Vol4.
        /// </summary>
        private void buildRefVolTable6()
        {
            int num = 168;
            while (num >= 129)
            {
                vt.DDRRef6ToSMBVal.Add(num);
                vt.DDRRef6.Add(60000L + Math.Abs((long)(num - 168) * 39000L / -39L));
                num--;
            }
            num = 0;
            while (num <= 100)
            {
                vt.DDRRef6ToSMBVal.Add(num);
                vt.DDRRef6.Add(100000L + Math.Abs((long)num * 100000L / 100L));
                num++;
            }
        }

        /// <summary>
        /// Same codes and levels as Vol2: 45 down to 1 for 60000 to 104000, then 128 to 223 for
        /// 105000 to 200000.
        /// </summary>
        private void buildRefVolTable7()
        {
            int num = 45;
            while (num >= 1)
            {
                vt.DDRRef7ToSMBVal.Add(num);
                vt.DDRRef7.Add(60000L + Math.Abs((long)(num - 45) * 44000L / -44L));
                num--;
            }
            num = 128;
            while (num <= 223)
            {
                vt.DDRRef7ToSMBVal.Add(num);
                vt.DDRRef7.Add(105000L + Math.Abs((long)(num - 128) * 95000L / 95L));
                num++;
            }
        }

        /// <summary>
        /// Same codes and levels as Vol4.
        /// </summary>
        private void buildRefVolTable8()
        {
            int num = 168;
            while (num >= 129)
            {
                vt.DDRRef8ToSMBVal.Add(num);
                vt.DDRRef8.Add(60000L + Math.Abs((long)(num - 168) * 39000L / -39L));
                num--;
            }
            num = 0;
            while (num <= 100)
            {
                vt.DDRRef8ToSMBVal.Add(num);
                vt.DDRRef8.Add(100000L + Math.Abs((long)num * 100000L / 100L));
                num++;
            }
        }

        /// <summary>
        /// Same codes and levels as Vol3: 163 down to 129 for 60000 to 94000, then 0 to 105 for
        /// 95000 to 200000.
        /// </summary>
        private void buildRefVolTable9()
        {
            int num = 163;
            while (num >= 129)
            {
                vt.DDRRef9ToSMBVal.Add(num);
                vt.DDRRef9.Add(60000L + Math.Abs((long)(num - 163) * 34000L / -34L));
                num--;
            }
            num = 0;
            while (num <= 105)
            {
                vt.DDRRef9ToSMBVal.Add(num);
                vt.DDRRef9.Add(95000L + Math.Abs((long)num * 105000L / 105L));
                num++;
            }
        }

        /// <summary>
        /// Codes 138 down to 129 give 320000 to 329000, then codes 0 to 80 give 330000 to 410000:
        /// 91 entries in 1000 steps.
        /// </summary>
        private void buildRefVolTable10()
        {
            int num = 138;
            while (num >= 129)
            {
                vt.DDRRef10ToSMBVal.Add(num);
                vt.DDRRef10.Add(320000L + Math.Abs((long)(num - 138) * 9000L / -9L));
                num--;
            }
            num = 0;
            while (num <= 80)
            {
                vt.DDRRef10ToSMBVal.Add(num);
                vt.DDRRef10.Add(330000L + Math.Abs((long)num * 80000L / 80L));
                num++;
            }
        }

        /// <summary>
        /// pos is an index from getVol, getVolDefault or getWarningLevel. An index outside the
        /// table throws ArgumentOutOfRangeException from the List indexer. Each case is skipped
        /// when SystemInfor gives an empty label, except that the three DDR VREF cases set a Super
        /// I/O GPIO output first regardless. No case checks the result of its write.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)MS7B23_2.SYSTEMINFOR.CPU_GEAR:
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.CPU_GEAR, 0) != "")
                        setRingMutilper((float)vt.RingRatio[pos]);
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.CPU_VOL:
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.CPU_VOL, 0) != "")
                    {
                        // The same level goes to setVol1 and to setRingVol. The INI flag written
                        // after them makes later getVol calls take the level from getVCoreOffset.
                        setVol1((int)vt.Vol1[pos]);
                        setRingVol((int)vt.Vol1[pos]);
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.SA_BIAS:
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.SA_BIAS, 0) != "")
                        Class_MSISMBService.ByteWrite((int)MS7B23_2.DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)MS7B23_2.DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 0 ? 128 : vt.Vol2ToSMBVal[pos]);
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.SA_BIAS2:
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.SA_BIAS2, 0) != "")
                        Class_MSISMBService.ByteWrite((int)MS7B23_2.DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)MS7B23_2.DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 128 ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.PLL_BIAS2_OFFSET:
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.PLL_BIAS2_OFFSET, 0) != "")
                        Class_MSISMBService.ByteWrite((int)MS7B23_2.DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)MS7B23_2.DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 128 ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.CFG_BIAS:
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.CFG_BIAS, 0) != "")
                        Class_MSISMBService.ByteWrite((int)MS7B23_2.DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)MS7B23_2.DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 128 ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.DRAM_BIAS:
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.DRAM_BIAS, 0) != "")
                    {
                        int pos1 = 0;
                        // Reads the current DRAM position, then moves toward pos by at most five
                        // table positions per SMBus write. From 60 to 72 it writes 65, 70 and then
                        // 72; from 72 to 60 it writes 67, 62 and then 60. If the current position
                        // is unknown, pos1 becomes pos and one write is made.
                        getVol((int)MS7B23_2.SYSTEMINFOR.DRAM_BIAS, ref pos1, true);
                        if (pos1 < 0) pos1 = pos;
                        if (pos >= pos1)
                        {
                            while (true)
                            {
                                // pos1 + 5 is used only while pos lies beyond it, so the last step
                                // lands exactly on pos and ends the loop. A target equal to the
                                // current position is still written once.
                                pos1 = pos > pos1 + 5 ? pos1 + 5 : pos;
                                Class_MSISMBService.ByteWrite((int)MS7B23_2.DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)MS7B23_2.DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[pos1] == 128 ? 0 : vt.Vol6ToSMBVal[pos1]);
                                if (pos == pos1)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                pos1 = pos < pos1 - 5 ? pos1 - 5 : pos;
                                Class_MSISMBService.ByteWrite((int)MS7B23_2.DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)MS7B23_2.DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[pos1] == 128 ? 0 : vt.Vol6ToSMBVal[pos1]);
                                if (pos == pos1)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.DDR_VREF:
                    // Runs before the label check, so the GPIO output is set even when the write
                    // below is skipped.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.DDR_VREF, 0) != "")
                        Class_MSISMBService.ByteWrite((int)MS7B23_2.DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)MS7B23_2.DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.DDR_D_VREF:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.DDR_D_VREF, 0) != "")
                        Class_MSISMBService.ByteWrite((int)MS7B23_2.DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)MS7B23_2.DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.DDR_C_VREF:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    // Writes to the REFVOL3 location, but takes its code from DDRRef2ToSMBVal, the
                    // list DDR_D_VREF uses.
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.DDR_C_VREF, 0) != "")
                        Class_MSISMBService.ByteWrite((int)MS7B23_2.DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)MS7B23_2.DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.DDR_OVER_VREF:
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.DDR_OVER_VREF, 0) != "")
                        Class_MSISMBService.ByteWrite((int)MS7B23_2.DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)MS7B23_2.DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 128 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.GT_VOL:
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.GT_VOL, 0) != "")
                    {
                        // Writes the level itself and then sets VOL/GPU to "on", so getVol's
                        // GT_VOL case afterwards reads getGTOffset instead of the BIOS.
                        setGTVol((int)vt.DDRRef5[pos]);
                        read_INI.IniWriteValue("VOL", "GPU", "on");
                    }
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.SA_BIAS3:
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.SA_BIAS3, 0) != "")
                        Class_MSISMBService.ByteWrite((int)MS7B23_2.DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)MS7B23_2.DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.PLL_BIAS_OFFSET:
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.PLL_BIAS_OFFSET, 0) != "")
                        Class_MSISMBService.ByteWrite((int)MS7B23_2.DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)MS7B23_2.DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 128 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.PCH_0_95V:
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.PCH_0_95V, 0) != "")
                        Class_MSISMBService.ByteWrite((int)MS7B23_2.DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)MS7B23_2.DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.PCH_1_05V:
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.PCH_1_05V, 0) != "")
                        Class_MSISMBService.ByteWrite((int)MS7B23_2.DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)MS7B23_2.DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, vt.DDRRef9ToSMBVal[pos] == 128 ? 0 : vt.DDRRef9ToSMBVal[pos]);
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.EXTERN_VREF:
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.EXTERN_VREF, 0) != "")
                        Class_MSISMBService.ByteWrite((int)MS7B23_2.DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)MS7B23_2.DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, vt.DDRRef10ToSMBVal[pos] == 128 ? 0 : vt.DDRRef10ToSMBVal[pos]);
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.CPU_VOL_OFFSET:
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.CPU_VOL_OFFSET, 0) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.USER_CPU_VOL_OFFSET:
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.USER_CPU_VOL_OFFSET, 0) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.USER_CPU_AVX_VOL_OFFSET:
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.USER_CPU_AVX_VOL_OFFSET, 0) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.RING_VOL_OFFSET:
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.RING_VOL_OFFSET, 0) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.GT_VOL_OFFSET:
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.GT_VOL_OFFSET, 0) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)MS7B23_2.SYSTEMINFOR.USER_GT_VOL_OFFSET:
                    if (SystemInfor((int)MS7B23_2.SYSTEMINFOR.USER_GT_VOL_OFFSET, 0) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
                default:
                    break;
            }
            return;
        }

        /// <summary>
        /// buildTable, getVol and setVol all test for "" before touching an item, so an empty
        /// result turns the item off. Items without a case, and cases that only break, return "".
        /// </summary>
        public override String SystemInfor(int info, int index = 0)
        {
            string result = "";

            switch (info)
            {
                case (int)SYSTEMINFOR.CPU_MANUF:
                    result = "Intel";
                    break;
                case (int)SYSTEMINFOR.MB_MANUF:
                    // IGPU_CURRENT_CLOCK also returns sMB, so both are non-empty whenever the
                    // board name is.
                    result = sMB;
                    break;
                case (int)SYSTEMINFOR.IGPU_MANUF:
                    result = "Intel";
                    break;
                case (int)SYSTEMINFOR.IGPU_CURRENT_CLOCK:
                    result = sMB;
                    break;
                case (int)SYSTEMINFOR.TS_TEMPURATURE:
                    result = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.GPU_TEMPURATURE:
                    result = GetSuperIO();
                    break;
                case (int)SYSTEMINFOR.CPU_GEAR:
                    // LockMailBox is called on every request, including each buildTable, getVol
                    // and setVol on CPU_GEAR. The ring item is hidden while it returns true.
                    result = this.CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    result = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.IGPU_MAX_CLOCK:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.IGPU_TURBO_VOL:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.BASE_CLOCK:
                    // Base clock, core voltage, GT voltage and PLL overvoltage are offered only
                    // when sMB contains "Z3". That test is an ordinal, case-sensitive match.
                    result = sMB.Contains("Z3")?"Base Clock (MHz)":"";
                    break;
                case (int)SYSTEMINFOR.CPU_CORE_EXTENSION_MODE:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.DC_RUNTIME_MAX_GPU_CLOCK:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.CPU_VOL:
                    result = sMB.Contains("Z3") ? "CPU Core voltage" : "";
                    break;
                case (int)SYSTEMINFOR.SA_BIAS:
                    result = "SA voltage";
                    break;
                case (int)SYSTEMINFOR.SA_BIAS2:
                    result = "IO voltage";
                    break;
                case (int)SYSTEMINFOR.PLL_BIAS2_OFFSET:
                    break;
                case (int)SYSTEMINFOR.CFG_BIAS:
                    break;
                case (int)SYSTEMINFOR.DRAM_BIAS:
                    result = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_CTRL:
                    result = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.DDR_VREF:
                    break;
                case (int)SYSTEMINFOR.DDR_D_VREF:
                    break;
                case (int)SYSTEMINFOR.DDR_C_VREF:
                    break;
                case (int)SYSTEMINFOR.DDR_OVER_VREF:
                    break;
                case (int)SYSTEMINFOR.GT_VOL:
                    result = sMB.Contains("Z3") ? "GT voltage" : "";
                    break;
                case (int)SYSTEMINFOR.SA_BIAS3:
                    break;
                case (int)SYSTEMINFOR.PLL_BIAS_OFFSET:
                    break;
                case (int)SYSTEMINFOR.PCH_0_95V:
                    break;
                case (int)SYSTEMINFOR.PCH_1_05V:
                    break;
                case (int)SYSTEMINFOR.EXTERN_VREF:
                    break;
                case (int)SYSTEMINFOR.CPU_VOL_OFFSET:
                    break;
                case (int)SYSTEMINFOR.USER_CPU_VOL_OFFSET:
                    break;
                case (int)SYSTEMINFOR.USER_CPU_AVX_VOL_OFFSET:
                    break;
                case (int)SYSTEMINFOR.RING_VOL_OFFSET:
                    break;
                case (int)SYSTEMINFOR.GT_VOL_OFFSET:
                    break;
                case (int)SYSTEMINFOR.USER_GT_VOL_OFFSET:
                    break;
                case (int)SYSTEMINFOR.V1:
                    break;
                case (int)SYSTEMINFOR.V2:
                    result = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.V3:
                    result = "CPU IO voltage";
                    break;
                case (int)SYSTEMINFOR.V4:
                    result = "CPU SA voltage";
                    break;
                case (int)SYSTEMINFOR.V5:
                    break;
                case (int)SYSTEMINFOR.V6:
                    break;
                case (int)SYSTEMINFOR.V7:
                    break;
                case (int)SYSTEMINFOR.FAN_REMINDER:
                    break;
                case (int)SYSTEMINFOR.FAN_CONTROL1:
                    result = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN_CONTROL2:
                    break;
                case (int)SYSTEMINFOR.FAN_CONTROL3_SEL:
                    result = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN_CONTROL4_SEL:
                    result = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.FAN_CONTROL5_SEL:
                    result = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.FAN_CONTROL6_SEL:
                    break;
                case (int)SYSTEMINFOR.FAN_CONTROL7_SEL:
                    break;
                case (int)SYSTEMINFOR.FAN_CONTROL_AUTO_SEL:
                    break;
                case (int)SYSTEMINFOR.LAN_DEVICE_SELECT:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.PLL_OVERVOL:
                    result = sMB.Contains("Z3") ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.BIOS_PASSWORD:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.VCC_OFFSET_CHANGE:
                    result = "CPU";
                    break;
                case (int)SYSTEMINFOR.IA_VCCIN_AUXOFFSET_CHANGE:
                    result = "CPU socket";
                    break;
                case (int)SYSTEMINFOR.POWER_PREF_CHANGE:
                    result = "System";
                    break;
                case (int)SYSTEMINFOR.WL_LIMIT_CHANGE:
                    break;
                case (int)SYSTEMINFOR.CPU_VENDOR2:
                    result = "Intel";
                    break;
                case (int)SYSTEMINFOR.iGPU_INTERFACE:
                    break;
                case (int)SYSTEMINFOR.LAN_INTERFACE:
                    result = "Realtek";
                    break;
                case (int)SYSTEMINFOR.Enable_SPEA:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.BIOS_FLAG_1:
                    // Bit 7 of the byte from get_NewBios decides the flag: 0x80 gives 1 and "1",
                    // 0x7F gives 0 and "". Convert.ToByte throws if the value does not fit a byte,
                    // so the shift only ever yields 0 or 1.
                    int bios1 = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    result = ((bios1 >> 7) == 1) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.BIOS_FLAG_2:
                    int newFlag = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masking with 0x40 leaves only bit 6 before the shift: 0xC0 gives 0x40 and
                    // "1", while 0x80 gives 0 and "".
                    newFlag &= 0x40;
                    result = ((newFlag >> 6) == 1) ? "1" : "";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Gives display text for an item, mostly from the WPF application's resources, behind the
        /// same "Z3" and LockMailBox gates as SystemInfor. FindResource throws
        /// ResourceReferenceKeyNotFoundException when a key is missing, and the (string) cast
        /// throws InvalidCastException when a resource is not a string.
        /// </summary>
        public override String OC_HW_Item(int info)
        {
            string result = "";

            switch (info)
            {
                case (int)SYSTEMINFOR.CPU_GEAR:
                    result = this.CPU.LockMailBox() ? "" : (string)Application.Current.FindResource("m_Ringratio");
                    break;
                case (int)SYSTEMINFOR.CPU_VOL:
                    result = sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_CPUCore_V") : "";
                    break;
                case (int)SYSTEMINFOR.SA_BIAS:
                    result = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case (int)SYSTEMINFOR.SA_BIAS2:
                    result = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case (int)SYSTEMINFOR.PLL_BIAS2_OFFSET:
                    break;
                case (int)SYSTEMINFOR.CFG_BIAS:
                    break;
                case (int)SYSTEMINFOR.DRAM_BIAS:
                    result = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_CTRL:
                    result = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.DDR_VREF:
                    break;
                case (int)SYSTEMINFOR.DDR_D_VREF:
                    break;
                case (int)SYSTEMINFOR.DDR_C_VREF:
                    break;
                case (int)SYSTEMINFOR.DDR_OVER_VREF:
                    break;
                case (int)SYSTEMINFOR.GT_VOL:
                    result = sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_GT_V") : "";
                    break;
                case (int)SYSTEMINFOR.SA_BIAS3:
                    break;
                case (int)SYSTEMINFOR.PLL_BIAS_OFFSET:
                    break;
                case (int)SYSTEMINFOR.PCH_0_95V:
                    break;
                case (int)SYSTEMINFOR.PCH_1_05V:
                    break;
                case (int)SYSTEMINFOR.EXTERN_VREF:
                    break;
                case (int)SYSTEMINFOR.CPU_VOL_OFFSET:
                    break;
                case (int)SYSTEMINFOR.USER_CPU_VOL_OFFSET:
                    break;
                case (int)SYSTEMINFOR.USER_CPU_AVX_VOL_OFFSET:
                    break;
                case (int)SYSTEMINFOR.RING_VOL_OFFSET:
                    break;
                case (int)SYSTEMINFOR.GT_VOL_OFFSET:
                    break;
                case (int)SYSTEMINFOR.USER_GT_VOL_OFFSET:
                    break;
                case (int)SYSTEMINFOR.V1:
                    break;
                case (int)SYSTEMINFOR.V2:
                    // V2, V3 and V4 reuse the resource keys of DRAM_BIAS, SA_BIAS2 and SA_BIAS.
                    result = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.V3:
                    result = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case (int)SYSTEMINFOR.V4:
                    result = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case (int)SYSTEMINFOR.V5:
                    break;
                case (int)SYSTEMINFOR.V6:
                    break;
                case (int)SYSTEMINFOR.V7:
                    break;
                case (int)SYSTEMINFOR.FAN_REMINDER:
                    break;
                case (int)SYSTEMINFOR.FAN_CONTROL1:
                    result = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN_CONTROL2:
                    break;
                case (int)SYSTEMINFOR.FAN_CONTROL3_SEL:
                    result = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN_CONTROL4_SEL:
                    result = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.FAN_CONTROL5_SEL:
                    result = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.FAN_CONTROL6_SEL:
                    break;
                case (int)SYSTEMINFOR.FAN_CONTROL7_SEL:
                    break;
                case (int)SYSTEMINFOR.FAN_CONTROL_AUTO_SEL:
                    break;
                case (int)SYSTEMINFOR.VCC_OFFSET_CHANGE:
                    // The text here differs from SystemInfor: VCC_OFFSET_CHANGE is "CPU core" here
                    // but "CPU" there, and POWER_PREF_CHANGE comes from a resource instead of a
                    // fixed string.
                    result = "CPU core";
                    break;
                case (int)SYSTEMINFOR.IA_VCCIN_AUXOFFSET_CHANGE:
                    result = "CPU socket";
                    break;
                case (int)SYSTEMINFOR.POWER_PREF_CHANGE:
                    result = (string)Application.Current.FindResource("m_SYS");
                    break;
                case (int)SYSTEMINFOR.WL_LIMIT_CHANGE:
                    break;
            }
            return result;
        }
        #endregion

        #endregion
    }//class MS7B23_2
}//namespace
