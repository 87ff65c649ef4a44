/*
 * Handles voltage, clock-ratio and fan settings for one mainboard variant, building on the
 * Mainboard base class. The constructor fills value lists in parallel through buildTable. getVol
 * reads a raw register or sensor value and finds its list position, and setVol writes the value or
 * code stored at a chosen position. getVolDefault, IsWarningLevel and getWarningLevel answer
 * questions about positions in those same lists. Each kind of setting is keyed by a SYSTEMINFOR
 * value, and SystemInfor also acts as a gate: an empty string for a kind makes buildTable skip its
 * list and getVol and setVol skip the hardware access. Voltages are held as integers scaled so
 * that 100000 becomes 1.0 in getVol's float result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CommandCenter.MB.Z170
{
    /// <summary>
    /// Positions passed between getVol, setVol and the warning queries are indexes into lists
    /// reached through vt, not voltages. For most kinds a code list (…ToSMBVal) and a value list
    /// are filled together and must stay index-aligned.
    /// </summary>
    class MS7977_1 : Mainboard
    {
        /// <summary>
        /// Pairs each device address (an _SLV member) with the port argument passed beside it (the
        /// matching _PORT member). Several members share one number: VOL2_SLV and VOL3_SLV are both
        /// 0x20, and VOL3_PORT and VOL4_PORT are both 0x02. C# allows this, but turning such a
        /// number back into a name may give either member, so these are only ever cast to int.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,

            /// <summary>
            /// VOL1 is written through isl95858.setVolReg with this pair, but getVol reads it back
            /// with isl95858.getVolReg(128) rather than with this pair.
            /// </summary>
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

            /// <summary>
            /// REFVOL5 is both read and written through isl95858 with this pair, not through
            /// ByteRead and ByteWrite.
            /// </summary>
            REFVOL5_SLV = 0x80,
            REFVOL5_PORT = 0x01,

            REFVOL6_SLV = 0x2A,
            REFVOL6_PORT = 0x03,

            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 0x02,

            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 0x03,
            
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A
        };

        /// <summary>
        /// Warning limits use the same scaled units as the voltage lists, so Vol2_Upper 121000
        /// corresponds to 1.21 once getVol divides by 100000. For voltages, IsWarningLevel compares
        /// list entries with &gt;= against the _Upper members.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// FSB limits are cast to float and compared with FSB list entries. getWarningLevel
            /// also searches for them exactly and falls back to the ends of the list when they are
            /// absent.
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
            /// Checked against DDRRef, whose entries run from 124000 to 377000 as built by
            /// buildRefVolTable.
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

            /// <summary>
            /// Offset lists rise by 100 from 0, so VolOffset1_Upper 5000 is first reached at index
            /// 50 and VolOffset4_Upper 20000 at index 200.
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
        };


        /// <summary>
        /// Opens the settings file at a path built from MOTHERBOARD_VARIABLE.strWindir. read_INI
        /// later carries the VOL/CPU flag that setVol writes and getVol reads for MICIF_VID.
        /// </summary>
        public MS7977_1()
        {
            read_INI = new Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");

            // Parallel.For treats its upper bound as exclusive, so buildTable runs for each index
            // from 0 up to one less than PCH_VM1_VID_OFFSET. Iterations run in no fixed order, so
            // no buildTable case may depend on another case's list having been built first.
            Parallel.For(0, (int)SYSTEMINFOR.PCH_VM1_VID_OFFSET, i =>
            {
                // Logging happens inside the parallel body, so the log order follows thread
                // scheduling rather than enum order.
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", (SYSTEMINFOR)i), false);
                buildTable(i);
            });
        }
        /// <summary>
        /// Returns the setting's value divided by 100000 and reports its list position through
        /// pos1. With bHWAction false, or with an empty SystemInfor label for the kind, no hardware
        /// is touched: pos1 stays 0 and the m_ field cached by an earlier read is returned. A read
        /// value missing from its list gives pos1 -1, and for ByteRead kinds the cached field keeps
        /// its old value.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // Reset first, so every path that skips the hardware reports position 0.
            pos1 = 0;
            float volume = 0;

            byte temp = 0;

            // element and IsInitFailure are filled only by GetBIOSC in the MICIF_VID case.
            List<String> element = new List<string>();


            string element2 = "";
            bool IsInitFailure = false;

            switch (Vol)
            {
                // For this kind the returned number is the ring-ratio position itself, so the
                // caller gets pos1 / 100000; for example, position 12 returns 0.00012.
                case (int)SYSTEMINFOR.GFX_FREQ:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GFX_FREQ) != "")
                    {
                        float currentRatio = getRingsetMutilper(true);
                        // Ratios of 0 and 83 are looked up as -1. getVolDefault treats those same
                        // two ratios as position 0.
                        float ringRatio =(( 0.0f == currentRatio || currentRatio == 83.0)  ? -1.0f : currentRatio );

                        // IndexOf uses exact float equality, so a ratio not present in RingRatio
                        // yields -1.
                        pos1 = vt.RingRatio.IndexOf(ringRatio);
                    }
                    volume = pos1;
                    break;
                case (int)SYSTEMINFOR.MICIF_VID:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MICIF_VID) != "")
                    {
                        int vCoreOffset = 0;

                        // setVol stores VOL/CPU = on after writing MICIF_VID. From then on the
                        // value is read back from the isl95858 register; any other INI value takes
                        // the BIOS path below.
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            // GetBIOSC returns the named item's text and sets IsInitFailure. The
                            // text is parsed only when that flag comes back true; otherwise the
                            // register is read.
                            element2 = Class_MSIBIOSDataService.GetBIOSC(ref element, "CPU Core Voltage ", "Overclocking", ref IsInitFailure);
                            
                            if (IsInitFailure)
                            {
                                try
                                {
                                    // If StringToInt or getVCoreOffset throws, the catch below
                                    // answers with the register reading instead.
                                    vCoreOffset = (int)Class_LogMessage.StringToInt(element2);
                                    // A positive parsed value is multiplied by 100 into table
                                    // units, so 1200 becomes 120000. Zero or a negative value
                                    // falls back to getVCoreOffset().
                                    m_Vol1 = (vCoreOffset > 0) ? (vCoreOffset * 100) : getVCoreOffset();
                                }
                                catch (Exception e)
                                {
                                    // The exception object is not examined; any failure in the try
                                    // block leads to the register read.
                                    m_Vol1 = (int)isl95858.getVolReg(128);
                                }
                            }
                            else
                            {
                                m_Vol1 = (int)isl95858.getVolReg(128);
                            }
                        }
                        else
                        {
                            m_Vol1 = (int)isl95858.getVolReg(128);
                        }

                        // Vol1 holds a leading -1 followed by 500-step values from 60000 to
                        // 155000, so a value off that grid gives pos1 -1.
                        pos1 = vt.Vol1.IndexOf(m_Vol1);
                    }
                    volume = m_Vol1;
                    break;
                case (int)SYSTEMINFOR.SA_VID:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SA_VID) != "")
                    {
                        // Convert.ToByte throws OverflowException if ByteRead's result does not
                        // fit in a byte.
                        temp = Convert.ToByte(Class_MSISMBService.ByteRead(
                            (int)DEVICE_SLAVE_ADDRESS.VOL2_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        // Raw 0 is not among the codes buildVolTable2 stores (50..1 and 128..218),
                        // so it is read as code 128, the start of the upper run at 110000. setVol
                        // does the reverse and writes 0 whenever the target code is 128.
                        if (temp == 0x00)
                        {
                            temp = 0x80;
                        }
                        // The code list and Vol2 are index-aligned, so a code's position is also
                        // its voltage's position. Code 128 sits at index 50, and Vol2[50] is
                        // 110000, which getVol returns as 1.1.
                        pos1 = vt.Vol2ToSMBVal.IndexOf(temp);
                        // The range check keeps a missing code (-1) from indexing Vol2; in that
                        // case m_Vol2 keeps its previous value.
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                        {
                            m_Vol2 = vt.Vol2[pos1];
                        }
                    }
                    volume = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.SETV_O:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SETV_O) != "")
                    {
                        temp = Convert.ToByte(Class_MSISMBService.ByteRead(
                            (int)DEVICE_SLAVE_ADDRESS.VOL3_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));

                        // Here the substitution runs the other way. Vol3 codes are 163..129 and
                        // 0..105, so raw 0x80 is mapped onto code 0, which buildVolTable3 pairs
                        // with 95000.
                        if (temp == 0x80)
                        {
                            temp = 0x00;
                        }
                        pos1 = vt.Vol3ToSMBVal.IndexOf(temp);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                        {
                            m_Vol3 = vt.Vol3[pos1];
                        }
                    }
                    volume = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.GT_VID:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GT_VID) != "")
                    {
                        temp = Convert.ToByte(Class_MSISMBService.ByteRead(
                            (int)DEVICE_SLAVE_ADDRESS.VOL4_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        // Vol4 codes are 168..129 and 0..100, so raw 0x80 becomes code 0, paired
                        // with 100000.
                        if (temp == 0x80)
                        {
                            temp = 0x00;
                        }
                        pos1 = vt.Vol4ToSMBVal.IndexOf(temp);
                        // The non-short-circuit & evaluates both comparisons. Neither has side
                        // effects, so the result matches &&.
                        if (pos1 >= 0 & pos1 < vt.Vol4.Count())
                        {
                            m_Vol4 = vt.Vol4[pos1];
                        }
                    }
                    volume = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.BCLK_VID:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.BCLK_VID) != "")
                    {

                        temp = Convert.ToByte(Class_MSISMBService.ByteRead(
                            (int)DEVICE_SLAVE_ADDRESS.VOL5_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        // Vol5 codes are 188..129 and 0..80, so raw 0x80 becomes code 0, paired
                        // with 120000.
                        if (temp == 0x80)
                        {
                            temp = 0x00;
                        }
                        pos1 = vt.Vol5ToSMBVal.IndexOf(temp);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                        {
                            m_Vol5 = vt.Vol5[pos1];
                        }
                    }
                    volume = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.PCH_VMU1_VID:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PCH_VMU1_VID) != "")
                    {
                        temp = Convert.ToByte(Class_MSISMBService.ByteRead(
                           (int)DEVICE_SLAVE_ADDRESS.VOL6_SLV,
                           (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));

                        // Vol6 codes are 60..1 and 128..228, with no 0, so raw 0 is read as code
                        // 128, paired with 120000.
                        if (temp == 0x00)
                        {
                            temp = 0x80;
                        }
                        // buildRefVolTable2 and the stepping in setVol both call this case to
                        // learn the current Vol6 position.
                        pos1 = vt.Vol6ToSMBVal.IndexOf(temp);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                        {
                            m_Vol6 = vt.Vol6[pos1];
                        }
                    }
                    volume = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.DDRREF_VID:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRREF_VID) != "")
                    {
                        temp = Convert.ToByte(Class_MSISMBService.ByteRead(
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        // DDRRef codes are 254..129 and 0..127, so raw 0x80 becomes code 0, paired
                        // with 250000.
                        if (temp == 0x80)
                        {
                            temp = 0x00;
                        }
                        pos1 = vt.DDRRefToSMBVal.IndexOf(temp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                        {
                            m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }
                    volume = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.DDRCD_VREF_DATA2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRCD_VREF_DATA2) != "")
                    {
                        temp = Convert.ToByte(Class_MSISMBService.ByteRead(
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        // buildRefVolTable2's upper run starts at code 128 and its lower run holds
                        // only codes from 1 upward, so raw 0 is read as 128.
                        if (temp == 0x00)
                        {
                            temp = 0x80;
                        }
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(temp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                        {
                            m_RefVol2 = vt.DDRRef2[pos1];
                        }
                    }
                    volume = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.DDRAB_VREF_DATA2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRAB_VREF_DATA2) != "")
                    {
                        // Reads the REFVOL3 device but resolves the code through the DDRRef2
                        // lists, the same mapping used by DDRCD_VREF_DATA2. The result is stored
                        // in m_RefVol3.
                        temp = Convert.ToByte(Class_MSISMBService.ByteRead(
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (temp == 0x00)
                        {
                            temp = 0x80;
                        }
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(temp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                        {
                            m_RefVol3 = vt.DDRRef2[pos1];
                        }
                    }
                    volume = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.DDRAB_VREF_DATA:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRAB_VREF_DATA) != "")
                    {
                        temp = Convert.ToByte(Class_MSISMBService.ByteRead(
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        // DDRRef4 has the same code layout as Vol4 (168..129, 0..100), so raw 0x80
                        // is read as code 0.
                        if (temp == 0x80)
                        {
                            temp = 0x00;
                        }
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(temp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                        {
                            m_RefVol4 = vt.DDRRef4[pos1];
                        }
                    }
                    volume = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.DDRCD_VREF_DATA:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRCD_VREF_DATA) != "")
                    {
                        // This kind is read as a whole value through isl95858, not as a byte code.
                        // The value is truncated to int and looked up directly in DDRRef5, the
                        // 500-step list with a leading -1.
                        m_RefVol5 = (int)isl95858.getVolReg(
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT);
                        pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                    }
                    volume = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.DDRAB_VREF_CMD:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRAB_VREF_CMD) != "")
                    {
                        temp = Convert.ToByte(Class_MSISMBService.ByteRead(
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        // DDRRef6, DDRRef7 and DDRRef8 share Vol4's code layout, so this case and
                        // the next two map raw 0x80 to code 0.
                        if (temp == 0x80)
                        {
                            temp = 0x00;
                        }
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(temp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                        {
                            m_RefVol6 = vt.DDRRef6[pos1];
                        }
                    }
                    volume = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.DDRCD_VREF_CMD:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRCD_VREF_CMD) != "")
                    {
                        temp = Convert.ToByte(Class_MSISMBService.ByteRead(
                             (int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV,
                             (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        if (temp == 0x80)
                        {
                            temp = 0x00;
                        }
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(temp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                        {
                            m_RefVol7 = vt.DDRRef7[pos1];
                        }
                    }
                    volume = m_RefVol7;
                    break;
                case (int)SYSTEMINFOR.CPU_LATE_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_LATE_VOL) != "")
                    {
                        temp = Convert.ToByte(Class_MSISMBService.ByteRead(
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        if (temp == 0x80)
                        {
                            temp = 0x00;
                        }
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(temp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                        {
                            m_RefVol8 = vt.DDRRef8[pos1];
                        }
                    }
                    volume = m_RefVol8;
                    break;
                case (int)SYSTEMINFOR.MICIF_VID_OFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MICIF_VID_OFFSET) != "")
                    {
                        // getVolOffset's argument selects which offset is read. setVol passes the
                        // same number to setVolOffset for each kind (0 MICIF, 2 GFX, 1 SA, 3 GT, 4
                        // BCLK, 5 PCH), so the two methods must keep that pairing.
                        m_VolOffset1 = getVolOffset(0);
                        // Offset lists step by 100 from 0, so an offset of 2500 is found at index
                        // 25, and any value not a multiple of 100 gives -1.
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    volume = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.GFX_VID_OFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GFX_VID_OFFSET) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    volume = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.SA_VID_OFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SA_VID_OFFSET) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    volume = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.GT_VID_OFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GT_VID_OFFSET) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    volume = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.BCLK_VID_OFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.BCLK_VID_OFFSET) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    volume = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.PCH_VM1_VID_OFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PCH_VM1_VID_OFFSET) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    volume = m_VolOffset6;
                    break;
                case (int)SYSTEMINFOR.GT_IO:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GT_IO) != "")
                    {
                        // The sensor reading is cached as is and multiplied by 100 before the
                        // shared division, so a reading of 1200 returns 1.2. This kind has no
                        // retry.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    volume = m_HWVol1 * 100;
                    break;
                case (int)SYSTEMINFOR.DRAM_ACDC:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_ACDC) != "")
                    {
                        // Repeats the read while the result is zero or negative. The counter is
                        // checked after each read, so at most seven reads happen (i from 0 to 6),
                        // and the last result stands even if it is still not positive.
                        int i = 0;
                        do
                        {
                            // The reading is doubled before the retry test and before caching; for
                            // example, 600 becomes 1200 and returns 1.2.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol2 <= 0);
                    }
                    volume = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.CPU_LATE_IO:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_LATE_IO) != "")
                    {
                        int i = 0;
                        do
                        {
                            // The same input number 0x86 is also read by CPU_IO and CPU_SA, each
                            // caching into its own field.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol3 <= 0);
                    }
                    volume = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.PCH_VNN:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PCH_VNN) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol4 <= 0);
                    }
                    volume = m_HWVol4 * 100;
                    break;
                case (int)SYSTEMINFOR.CPU_CORE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_CORE) != "")
                    {
                        int i = 0;
                        do
                        {
                            // Doubled like DRAM_ACDC, inside the same bounded retry.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol5 <= 0);
                    }
                    volume = m_HWVol5 * 100;
                    break;
                case (int)SYSTEMINFOR.CPU_IO:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_IO) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol6 <= 0);
                    }
                    volume = m_HWVol6 * 100;
                    break;
                case (int)SYSTEMINFOR.CPU_SA:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_SA) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol7 <= 0);
                    }
                    volume = m_HWVol7 * 100;
                    break;
            }
            // Each branch leaves volume in units where 100000 is 1.0. A Vol matching no case
            // leaves 0, so the method returns 0.
            return (volume / 100000f);
        }
        /// <summary>
        /// Returns the list position of a kind's default setting as a double, or -1.0 when the kind
        /// is not handled. A default missing from its list also yields -1 through IndexOf. For
        /// ByteRead kinds the default is the position of the reset code that getVol substitutes for
        /// an empty register reading.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double defaultPos = -1.0;

            switch (Vol)
            {
                case (int)SYSTEMINFOR.GFX_FREQ:
                    float tempMutilper = 0;

                    tempMutilper = getDefaultRingMutilper();

                    // Truncates before comparing, so any ratio from 83.0 up to but not including
                    // 84 also counts as 83. Both special ratios map to position 0.
                    if ((int)tempMutilper == 0 || (int)tempMutilper == 83)
                    {
                        defaultPos = 0;
                    }
                    else
                    {
                        // Searches for the whole-number part of the ratio, so a default of 42.5 is
                        // searched as 42.0.
                        defaultPos = vt.RingRatio.IndexOf((float)((int)tempMutilper));
                    }
                    
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    int max = 0;
                    int min = 0;

                    // Only max is used: the highest non-turbo ratio is taken as the default and
                    // must be present in Multiplier as an exact float.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref max, ref min);

                    defaultPos = vt.Multiplier.IndexOf((float)max);
                    break;

                case (int)SYSTEMINFOR.GT_RATIO:
                    // This class's SystemInfor returns "1" for OC_VALID, so this branch is taken
                    // here.
                    if (SystemInfor((int)SYSTEMINFOR.OC_VALID) != "")
                    {
                        int data = 0;
                        // The value read from this fixed address is looked up unchanged in
                        // GPURatio.
                        data = Class_PELRAVELCommService.readMemory(0xFED15998);

                        defaultPos = Convert.ToDouble(vt.GPURatio.IndexOf(data));
                    }
                    break;

                case (int)SYSTEMINFOR.MICIF_VID:
                    // The default is 120000 unless the list starts with a negative entry.
                    // buildVolTable1 puts -1 first, so a built list resolves to index 0. The test
                    // reads Vol1[0], so the list must not be empty.
                    long u32Vol1Volt = 120000;
                    if (vt.Vol1[0] < 0)
                    {
                        u32Vol1Volt = -1;
                    }
                    defaultPos = vt.Vol1.IndexOf(u32Vol1Volt);
                    break;
                case (int)SYSTEMINFOR.SA_VID:
                    // Code 128 follows the 50 codes 50..1, so this returns 50, whose Vol2 entry is
                    // 110000.
                    defaultPos = vt.Vol2ToSMBVal.IndexOf(128);
                    break;
                case (int)SYSTEMINFOR.SETV_O:
                    // Code 0 follows the 35 codes 163..129, so this returns 35, whose Vol3 entry
                    // is 95000.
                    defaultPos = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.GT_VID:
                    // Code 0 follows the 40 codes 168..129: the result is 40, value 100000.
                    defaultPos = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.BCLK_VID:
                    // Code 0 follows the 60 codes 188..129: the result is 60, value 120000.
                    defaultPos = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.PCH_VMU1_VID:
                    // Code 128 follows the 60 codes 60..1: the result is 60, value 120000.
                    defaultPos = vt.Vol6ToSMBVal.IndexOf(128);
                    break;
                case (int)SYSTEMINFOR.DDRREF_VID:
                    // Code 0 follows the 126 codes 254..129: the result is 126, value 250000.
                    defaultPos = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.DDRCD_VREF_DATA2:
                    // Where code 128 lands depends on how many lower codes buildRefVolTable2
                    // produced from the Vol6 reading; with a 60000 midpoint it is 96.
                    defaultPos = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;
                case (int)SYSTEMINFOR.DDRAB_VREF_DATA2:
                    // Shares DDRRef2's codes with DDRCD_VREF_DATA2, so both kinds report the same
                    // default.
                    defaultPos = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;
                case (int)SYSTEMINFOR.DDRAB_VREF_DATA:
                    defaultPos = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.DDRCD_VREF_DATA:
                    // As with MICIF_VID, buildRefVolTable5 starts the list with -1, so a built
                    // list resolves the default to index 0.
                    long u32RefVol5Volt = 100000;
                    if (vt.DDRRef5[0] < 0)
                    {
                        u32RefVol5Volt = -1;
                    }
                    defaultPos = vt.DDRRef5.IndexOf(u32RefVol5Volt);
                    break;
                case (int)SYSTEMINFOR.DDRAB_VREF_CMD:
                    defaultPos = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.DDRCD_VREF_CMD:
                    defaultPos = vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.CPU_LATE_VOL:
                    defaultPos = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.MICIF_VID_OFFSET:
                case (int)SYSTEMINFOR.GFX_VID_OFFSET:
                case (int)SYSTEMINFOR.SA_VID_OFFSET:
                case (int)SYSTEMINFOR.GT_VID_OFFSET:
                case (int)SYSTEMINFOR.BCLK_VID_OFFSET:
                case (int)SYSTEMINFOR.PCH_VM1_VID_OFFSET:
                     // All six offset kinds take VolOffset2's position of 0. That is index 0 once
                     // the list is built and -1 while it is empty.
                     defaultPos = vt.VolOffset2.IndexOf(0);
                    break;
            }

            return defaultPos;
        }
        /// <summary>
        /// Reports whether the entry at pos lies at or above the kind's upper limit, or outside
        /// 97..103 for FSB. pos indexes the list directly and must be in range. Kinds not listed
        /// return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool result = false;

            switch (Vtype)
            {
                case (int)SYSTEMINFOR.MICIF_FSB:
                    // FSB is checked on both sides with strict comparisons, so 97 and 103
                    // themselves raise no warning.
                    if ((vt.FSB[pos] > (float)VOLTAGE_THRESHOLD.FSB_Upper) || (vt.FSB[pos] < (float)VOLTAGE_THRESHOLD.FSB_Lower))
                    {
                        result = true;
                    }
                    break;
                case (int)SYSTEMINFOR.MICIF_VID:
                    // Voltage limits are inclusive. With Vol1's leading -1 and 500 steps, 136000
                    // sits at index 153, and that entry already warns.
                    if (vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper)
                    {
                        result = true;
                    }
                    break;
                case (int)SYSTEMINFOR.SA_VID:
                    // Example: Vol2 index 60 holds 120000 (no warning), while index 61 holds
                    // 121000, the first entry that warns.
                    if (vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper)
                    {
                        result = true;
                    }
                    break;
                case (int)SYSTEMINFOR.SETV_O:
                    if (vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper)
                    {
                        result = true;
                    }
                    break;
                case (int)SYSTEMINFOR.GT_VID:
                    if (vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper)
                    {
                        result = true;
                    }
                    break;
                case (int)SYSTEMINFOR.BCLK_VID:
                    if (vt.Vol5[pos] >= (long)VOLTAGE_THRESHOLD.Vol5_Upper)
                    {
                        result = true;
                    }
                    break;
                case (int)SYSTEMINFOR.PCH_VMU1_VID:
                    if (vt.Vol6[pos] >= (long)VOLTAGE_THRESHOLD.Vol6_Upper)
                    {
                        result = true;
                    }
                    break;
                case (int)SYSTEMINFOR.DDRREF_VID:
                    if (vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                    {
                        result = true;
                    }
                    break;
                case (int)SYSTEMINFOR.DDRCD_VREF_DATA2:
                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol2_Upper)
                    {
                        result = true;
                    }
                    break;
                case (int)SYSTEMINFOR.DDRAB_VREF_DATA2:
                    // Uses the same DDRRef2 list as the case above but against RefVol3_Upper; both
                    // limits are 81000.
                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol3_Upper)
                    {
                        result = true;
                    }
                    break;
                case (int)SYSTEMINFOR.DDRAB_VREF_DATA:
                    if (vt.DDRRef4[pos] >= (long)VOLTAGE_THRESHOLD.RefVol4_Upper)
                    {
                        result = true;
                    }
                    break;
                case (int)SYSTEMINFOR.DDRCD_VREF_DATA:
                    if (vt.DDRRef5[pos] >= (long)VOLTAGE_THRESHOLD.RefVol5_Upper)
                    {
                        result = true;
                    }
                    break;
                case (int)SYSTEMINFOR.DDRAB_VREF_CMD:
                    if (vt.DDRRef6[pos] >= (long)VOLTAGE_THRESHOLD.RefVol6_Upper)
                    {
                        result = true;
                    }
                    break;
                case (int)SYSTEMINFOR.DDRCD_VREF_CMD:
                    if (vt.DDRRef7[pos] >= (long)VOLTAGE_THRESHOLD.RefVol7_Upper)
                    {
                        result = true;
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_LATE_VOL:
                    if (vt.DDRRef8[pos] >= (long)VOLTAGE_THRESHOLD.RefVol8_Upper)
                    {
                        result = true;
                    }
                    break;
                case (int)SYSTEMINFOR.MICIF_VID_OFFSET:
                // MICIF and GFX offsets are both judged on VolOffset2 against 5000, so index 50
                // and above warn.
                case (int)SYSTEMINFOR.GFX_VID_OFFSET:
                    if (vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                    {
                        result = true;
                    }
                    break;
                case (int)SYSTEMINFOR.SA_VID_OFFSET:
                    if (vt.VolOffset3[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                    {
                        result = true;
                    }
                    break;
                case (int)SYSTEMINFOR.GT_VID_OFFSET:
                // GT, BCLK and PCH offsets share VolOffset4 and its 20000 limit, so index 200 and
                // above warn.
                case (int)SYSTEMINFOR.BCLK_VID_OFFSET:
                case (int)SYSTEMINFOR.PCH_VM1_VID_OFFSET:
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                    {
                        result = true;
                    }
                    break;
            }

            return result;
        }
        /// <summary>
        /// Returns through the two refs the index range a caller can use before warnings begin. For
        /// FSB the range is bounded by the positions of 97 and 103. For the other kinds minIndex is
        /// 0 and maxIndex is the position of the entry ranked first by GetVoltageDiscount against
        /// the kind's upper limit. Unlisted kinds leave both refs unchanged.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string numStr;

            switch (Vtype)
            {
                case (int)SYSTEMINFOR.MICIF_FSB:
                    // If 97 is absent the range starts at 0; if 103 is absent it ends at the last
                    // index.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;

                case (int)SYSTEMINFOR.MICIF_VID:
                    {
                        // OrderBy is stable, so among equal keys the earliest entry wins, and
                        // First throws InvalidOperationException on an empty list. The chosen
                        // value is turned into a string and parsed back before it is used as an
                        // int.
                        numStr = (vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p))).First().ToString();
                        int curpos = (int)Convert.ToDouble(numStr);
                        // If the chosen value cannot be found again, maxIndex falls back to 0,
                        // which in Vol1 is the -1 entry.
                        maxIndex = (vt.Vol1.IndexOf(curpos) > -1) ? (vt.Vol1.IndexOf(curpos)) : (0);
                        minIndex = 0;
                    }
                    break;

                case (int)SYSTEMINFOR.SA_VID:
                    {
                        // The chosen entry is truncated to int so that IndexOf can turn it back
                        // into a position; entries in these lists stay far below int limits.
                        int nowpos = (int)(vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p))).First();
                        maxIndex = (vt.Vol2.IndexOf(nowpos) > -1) ? (vt.Vol2.IndexOf(nowpos)) : (0);
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.SETV_O:
                    {
                        int nowpos = (int)(vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p))).First();
                        maxIndex = (vt.Vol3.IndexOf(nowpos) > -1) ? (vt.Vol3.IndexOf(nowpos)) : (0);
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.GT_VID:
                    {
                        int nowpos = (int)(vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p))).First();
                        maxIndex = (vt.Vol4.IndexOf(nowpos) > -1) ? (vt.Vol4.IndexOf(nowpos)) : (0);
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.BCLK_VID:
                    {
                        int nowpos = (int)(vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p))).First();
                        maxIndex = (vt.Vol5.IndexOf(nowpos) > -1) ? (vt.Vol5.IndexOf(nowpos)) : (0);
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.PCH_VMU1_VID:
                    {
                        int nowpos = (int)(vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p))).First();
                        maxIndex = (vt.Vol6.IndexOf(nowpos) > -1) ? (vt.Vol6.IndexOf(nowpos)) : (0);
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.DDRREF_VID:
                    {
                        int nowpos = (int)(vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p))).First();
                        maxIndex = (vt.DDRRef.IndexOf(nowpos) > -1) ? (vt.DDRRef.IndexOf(nowpos)) : (0);
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.DDRCD_VREF_DATA2:
                case (int)SYSTEMINFOR.DDRAB_VREF_DATA2:
                    {
                        // Both data-2 kinds share DDRRef2 and RefVol2_Upper here.
                        int nowpos = (int)(vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p))).First();
                        maxIndex = (vt.DDRRef2.IndexOf(nowpos) > -1) ? (vt.DDRRef2.IndexOf(nowpos)) : (0);
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.DDRAB_VREF_DATA:
                    {
                        int nowpos = (int)(vt.DDRRef4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol4_Upper, p))).First();
                        maxIndex = (vt.DDRRef4.IndexOf(nowpos) > -1) ? (vt.DDRRef4.IndexOf(nowpos)) : (0);
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.DDRCD_VREF_DATA:
                    {
                        int nowpos = (int)(vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p))).First();
                        maxIndex = (vt.DDRRef5.IndexOf(nowpos) > -1) ? (vt.DDRRef5.IndexOf(nowpos)) : (0);
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.DDRAB_VREF_CMD:
                    {
                        int nowpos = (int)(vt.DDRRef6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p))).First();
                        maxIndex = (vt.DDRRef6.IndexOf(nowpos) > -1) ? (vt.DDRRef6.IndexOf(nowpos)) : (0);
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.DDRCD_VREF_CMD:
                    {
                        int nowpos = (int)(vt.DDRRef7.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p))).First();
                        maxIndex = (vt.DDRRef7.IndexOf(nowpos) > -1) ? (vt.DDRRef7.IndexOf(nowpos)) : (0);
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_LATE_VOL:
                    {
                        int nowpos = (int)(vt.DDRRef8.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol8_Upper, p))).First();
                        maxIndex = (vt.DDRRef8.IndexOf(nowpos) > -1) ? (vt.DDRRef8.IndexOf(nowpos)) : (0);
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.MICIF_VID_OFFSET:
                case (int)SYSTEMINFOR.GFX_VID_OFFSET:
                    {
                        // This uses VolOffset1 and VolOffset1_Upper, whereas IsWarningLevel uses
                        // VolOffset2. Both lists come from identical loops and both limits are
                        // 5000, so the positions agree once both lists are built.
                        int nowpos = (int)(vt.VolOffset1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset1_Upper, p))).First();
                        // Offset kinds fall back to the last index rather than 0 when the chosen
                        // value is not found.
                        maxIndex = (vt.VolOffset1.IndexOf(nowpos) > -1) ? (vt.VolOffset1.IndexOf(nowpos)) : (vt.VolOffset1.Count - 1);
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.SA_VID_OFFSET:
                    {
                        int nowpos = (int)(vt.VolOffset3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p))).First();
                        maxIndex = (vt.VolOffset3.IndexOf(nowpos) > -1) ? (vt.VolOffset3.IndexOf(nowpos)) : (vt.VolOffset3.Count - 1);
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.GT_VID_OFFSET:
                case (int)SYSTEMINFOR.BCLK_VID_OFFSET:
                case (int)SYSTEMINFOR.PCH_VM1_VID_OFFSET:
                    {
                        int nowpos = (int)(vt.VolOffset4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p))).First();
                        maxIndex = (vt.VolOffset4.IndexOf(nowpos) > -1) ? (vt.VolOffset4.IndexOf(nowpos)) : (vt.VolOffset4.Count - 1);
                        minIndex = 0;
                    }
                    break;
            }
        }

        /// <summary>
        /// Fills Vol1 with a leading -1 and then 60000, 60500, up to 155000: 191 grid values, 192
        /// entries in all.
        /// </summary>
        private void buildVolTable1()
        {
            long max = 155000;
            long min = 60000;

            long curpos = 0;
            long step = 500;
            int counter = 0;

            vt.Vol1.Add(-1);
            // The loop stops only when curpos equals max exactly, so max - min must be a multiple
            // of step; here 95000 / 500 gives 190 steps.
            do
            {
                curpos = min + step * counter;
                vt.Vol1.Add(curpos);
                counter++;
            } while (curpos != max);
        }

        /// <summary>
        /// Fills Vol2ToSMBVal and the aligned Vol2 in two runs. Codes 50 down to 1 give 60000 to
        /// 109000, and codes 128 up to 218 give 110000 to 200000, 1000 per code, for 141 entries.
        /// </summary>
        private void buildVolTable2()
        {
            int i = 50;
            for (; i >= 1; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                // (i - 50) * 49000 / -49 is exact integer arithmetic equal to (50 - i) * 1000; for
                // example, code 45 gives 65000.
                vt.Vol2.Add(60000 + (Math.Abs((i - 50) * 49000 / (-49))));
            }

            i = 128;
            for (; i <= 218; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                // For example, code 130 gives 110000 + 2000 = 112000.
                vt.Vol2.Add(110000 + (Math.Abs((i - 128) * 90000 / 90)));
            }
        }
        /// <summary>
        /// Codes 163 down to 129 give 60000 to 94000, then codes 0 to 105 give 95000 to 200000,
        /// 1000 per code, for 141 entries; code 128 does not appear.
        /// </summary>
        private void buildVolTable3()
        {
            int i = 163;

            for (; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                // For example, code 160 gives 60000 + 3 * 1000 = 63000.
                vt.Vol3.Add(60000 + (Math.Abs((i - 163) * 34000 / (-34))));
            }

            i = 0;
            for (; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000 + (Math.Abs(i * 105000 / 105)));
            }
        }
        /// <summary>
        /// Codes 168..129 give 60000..99000 and codes 0..100 give 100000..200000, 1000 per code,
        /// for 141 entries.
        /// </summary>
        private void buildVolTable4()
        {
            int i = 168;
            for (; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + (Math.Abs((i - 168) * 39000 / (-39))));
            }

            i = 0;
            for (; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + (Math.Abs(i * 100000 / 100)));
            }

        }

        /// <summary>
        /// Codes 188..129 give 60000..119000 and codes 0..80 give 120000..200000, 1000 per code,
        /// for 141 entries.
        /// </summary>
        private void buildVolTable5()
        {
            int i = 188;
            for (; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + (Math.Abs((i - 188) * 59000 / (-59))));
            }

            i = 0;
            for (; i <= 80; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + (Math.Abs(i * 80000 / 80)));
            }
        }
        /// <summary>
        /// Codes 60..1 give 60000..119000 and codes 128..228 give 120000..220000, for 161 entries.
        /// No code 0 is stored, which is why getVol reads raw 0 as 128.
        /// </summary>
        private void buildVolTable6()
        {
            int i = 60;
            for (; i >= 1; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(60000 + (Math.Abs((i - 60) * 59000 / (-59))));
            }

            i = 128;
            for (; i <= 228; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(120000 + (Math.Abs((i - 128) * 100000 / 100)));
            }
        }

        /* VOL OFFSET */
        private void buildVolOffsetTable1()
        {
            // Each offset table pairs codes 0..990 (equal to their own index) with values 0..99000
            // in steps of 100, for 991 entries. The six offset builders use the same loop.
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
        /// Fills the list for one kind. Ratio lists are built only while empty, FSB is rebuilt on
        /// every call, and fan lists are appended to. Voltage lists are built only when SystemInfor
        /// gives the kind a non-empty label. With this class's labels, GT_VID, DDRREF_VID, both
        /// DATA2 kinds, DDRAB_VREF_DATA, DDRAB_VREF_CMD and all six offset kinds stay unbuilt, and
        /// MICIF_VID and DDRCD_VREF_DATA depend on sMB containing "Z1".
        /// </summary>
        private void buildTable(int Vol)
        {
            switch(Vol)
            {
                 case (int)SYSTEMINFOR.GT_RATIO:
                    if (vt.GPURatio.Count == 0)
                    {
                        // Passed by ref, so the callee may fill or replace GPURatio.
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    }
                    break;
                case (int)SYSTEMINFOR.GFX_FREQ:
                    if (vt.RingRatio.Count == 0)
                    {
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    if (vt.Multiplier.Count == 0)
                    {
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    }
                    break;
                case (int)SYSTEMINFOR.MICIF_FSB:
                    // There is no emptiness check here, so each call to this case runs
                    // BuildFSBTable again.
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.MICIF_VID:
                    if (SystemInfor((int)SYSTEMINFOR.MICIF_VID) != "")
                    {
                        buildVolTable1();
                    }
                    break;
                case (int)SYSTEMINFOR.SA_VID:
                    if (SystemInfor((int)SYSTEMINFOR.SA_VID) != "")
                    {
                        buildVolTable2();
                    }
                    break;
                case (int)SYSTEMINFOR.SETV_O:
                    if (SystemInfor((int)SYSTEMINFOR.SETV_O) != "")
                    {
                        buildVolTable3();
                    }
                    break;
                case (int)SYSTEMINFOR.GT_VID:
                    if (SystemInfor((int)SYSTEMINFOR.GT_VID) != "")
                    {
                        buildVolTable4();
                    }
                    break;
                case (int)SYSTEMINFOR.BCLK_VID:
                    if (SystemInfor((int)SYSTEMINFOR.BCLK_VID) != "")
                    {
                        buildVolTable5();
                    }
                    break;
                case (int)SYSTEMINFOR.PCH_VMU1_VID:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_VMU1_VID) != "")
                    {
                        buildVolTable6();
                    }
                    break;
                case (int)SYSTEMINFOR.DDRREF_VID:
                    if (SystemInfor((int)SYSTEMINFOR.DDRREF_VID) != "")
                    {
                        buildRefVolTable();
                    }
                    break;
                case (int)SYSTEMINFOR.DDRCD_VREF_DATA2:
                    if (SystemInfor((int)SYSTEMINFOR.DDRCD_VREF_DATA2) != "")
                    {
                        buildRefVolTable2();
                    }
                    break;
                case (int)SYSTEMINFOR.DDRAB_VREF_DATA2:
                    if (SystemInfor((int)SYSTEMINFOR.DDRAB_VREF_DATA2) != "")
                    {
                        buildRefVolTable3();
                    }
                    break;
                case (int)SYSTEMINFOR.DDRAB_VREF_DATA:
                    if (SystemInfor((int)SYSTEMINFOR.DDRAB_VREF_DATA) != "")
                    {
                        buildRefVolTable4();
                    }
                    break;
                case (int)SYSTEMINFOR.DDRCD_VREF_DATA:
                    if (SystemInfor((int)SYSTEMINFOR.DDRCD_VREF_DATA) != "")
                    {
                        buildRefVolTable5();
                    }
                    break;
                case (int)SYSTEMINFOR.DDRAB_VREF_CMD:
                    if (SystemInfor((int)SYSTEMINFOR.DDRAB_VREF_CMD) != "")
                    {
                        buildRefVolTable6();
                    }
                    break;
                case (int)SYSTEMINFOR.DDRCD_VREF_CMD:
                    if (SystemInfor((int)SYSTEMINFOR.DDRCD_VREF_CMD) != "")
                    {
                        buildRefVolTable7();
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_LATE_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_LATE_VOL) != "")
                    {
                        buildRefVolTable8();
                    }
                    break;
                case (int)SYSTEMINFOR.MICIF_VID_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.MICIF_VID_OFFSET) != "")
                    {
                        buildVolOffsetTable1();
                    }
                    break;
                case (int)SYSTEMINFOR.GFX_VID_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.GFX_VID_OFFSET) != "")
                    {
                        buildVolOffsetTable2();
                    }
                    break;
                case (int)SYSTEMINFOR.SA_VID_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.SA_VID_OFFSET) != "")
                    {
                        buildVolOffsetTable3();
                    }
                    break;
                case (int)SYSTEMINFOR.GT_VID_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.GT_VID_OFFSET) != "")
                    {
                        buildVolOffsetTable4();
                    }
                    break;
                case (int)SYSTEMINFOR.BCLK_VID_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.BCLK_VID_OFFSET) != "")
                    {
                        buildVolOffsetTable5();
                    }
                    break;
                case (int)SYSTEMINFOR.PCH_VM1_VID_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_VM1_VID_OFFSET) != "")
                    {
                        buildVolOffsetTable6();
                    } 
                    break;
                case (int)SYSTEMINFOR.CPU_FAN_THRE:
                    string str;
                    // Adds 50 labels, "100 rpm" through "5000 rpm", in steps of 100.
                    int i = 1;
                    do
                    {
                        str = (i * 100) + " rpm";
                        csFanThreshold.Add(str);
                        i++;
                    } while (i <= 50);
                    break;

                // Both fan kinds append the same four percentages, so each call for either kind
                // adds four more entries to csFanCtl.
                case (int)SYSTEMINFOR.CPU_FAN_FULL:
                case (int)SYSTEMINFOR.SYS_FAN1_FULL:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }


        /// <summary>
        /// Codes 254 down to 129 give 124000..249000, then codes 0..127 give 250000..377000, 1000
        /// per code, for 254 entries. Codes 128 and 255 are absent, so getVol reads raw 0x80 as
        /// code 0.
        /// </summary>
        private void buildRefVolTable()
        {
            int i = 254;
            for (; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs((i - 254) * 125000 / (-125)));
            }

            i = 0;
            for (; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs((i * 127000) / 127));
            }
        }

        /// <summary>
        /// Builds DDRRef2 around half of the current Vol6 voltage: below that midpoint the values
        /// fall in 500 steps to 12000, and above it they rise in 500 steps to 123500. The lists are
        /// cleared first, so the build can be repeated.
        /// </summary>
        private void buildRefVolTable2()
        {
            int innum = 0;
            // Reads the hardware through getVol. If the current code is not in Vol6, innum is -1
            // and the midpoint falls back to 60000; otherwise, for example, a Vol6 entry of 120000
            // gives 60000.
            getVol((int)SYSTEMINFOR.PCH_VMU1_VID, ref innum, true);

            long baseVol = ((innum >= 0) ? (vt.Vol6[innum] / 2) : (60000));

            // tMin is the lowest code and tRefPt the first code of the upper run. cmpMin is the
            // voltage at tMin, 500 below the midpoint cmpRefPt.
            long tMin = 1, cmpMin = (baseVol - 500), tRefPt = 128, cmpRefPt = (baseVol);
            int i;

            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            /* Min -> RefPt */
            int minTmp = (int)((cmpMin - 12000) / (double)(500)) + 1;
            // Worked example with a 60000 midpoint: cmpMin is 59500 and minTmp is (59500 - 12000)
            // / 500 + 1 = 96. Code 96 therefore gives 12000 and code 1 gives 59500, 500 apart per
            // code.
            for (i = minTmp; i >= tMin; i--)
            {
                // Codes are capped at 127 so that the lower run never reaches the upper run's 128.
                // When the cap applies, several positions share code 127 and IndexOf finds the
                // first of them.
                vt.DDRRef2ToSMBVal.Add(((i > 127) ? (127) : (i)));
                vt.DDRRef2.Add(12000 + (Math.Abs((i - minTmp) * (cmpMin - 12000) / (tMin - minTmp))));
            }

            /* RefPt -> Max */
            int maxTmp = (int)((123500 - cmpRefPt) / (double)(500)) + (int)(tRefPt);
            // Continuing the example: maxTmp = (123500 - 60000) / 500 + 128 = 255, so i from 128
            // to 255 gives 60000 to 123500 in 500 steps.
            for (i = (int)(tRefPt); i <= maxTmp; i++)
            {
                // With the cap at 254, i = 254 and i = 255 both store code 254; getVol's IndexOf
                // resolves code 254 to the first of them.
                vt.DDRRef2ToSMBVal.Add(((i > 254) ? (254) : (i)));

                // The division by (maxTmp - tRefPt) is integer division, so values fall exactly on
                // the 500 grid only when the span divides evenly, as it does in the example.
                vt.DDRRef2.Add(cmpRefPt + (Math.Abs((i - tRefPt) * (123500 - cmpRefPt) / (maxTmp - tRefPt))));
            }
        }
        /// <summary>
        /// Fills DDRRef3: codes 96..1 give 12000..59500 and codes 128..255 give 60000..123500, 500
        /// per code. These are the values buildRefVolTable2 produces for a 60000 midpoint, but
        /// without the cap at 254.
        /// </summary>
        private void buildRefVolTable3()
        {
            int i = 96;
            for (; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                // (i - 96) * 47500 / -95 equals (96 - i) * 500; for example, code 90 gives 15000.
                vt.DDRRef3.Add(12000 + (Math.Abs((i - 96) * 47500 / (-95))));
            }

            i = 128;
            for (; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + (Math.Abs((i - 128) * 63500 / 127)));
            }
        }

        /// <summary>
        /// Same codes and values as buildVolTable4: 168..129 for 60000..99000 and 0..100 for
        /// 100000..200000.
        /// </summary>
        private void buildRefVolTable4()
        {
            int i = 168;
            for (; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + (Math.Abs((i - 168) * 39000 / (-39))));
            }

            i = 0;
            for (; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + (Math.Abs(i * 100000 / 100)));
            }

        }
        /// <summary>
        /// Same grid as Vol1: a leading -1, then 60000 to 155000 in 500 steps. max - min must stay
        /// a multiple of step for the loop to end.
        /// </summary>
        private void buildRefVolTable5()
        {
            long max = 155000;
            long min = 60000;

            long curpos = 0;
            long step = 500;
            int counter = 0;

            vt.DDRRef5.Add(-1);
            do
            {
                curpos = min + step * counter;
                vt.DDRRef5.Add(curpos);
                counter++;
            } while (curpos != max);
        }

        /// <summary>
        /// buildRefVolTable7 and buildRefVolTable8 below fill DDRRef7 and DDRRef8 with this same
        /// layout.
        /// </summary>
        private void buildRefVolTable6()
        {
            int i = 168;
            for (; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + (Math.Abs((i - 168) * 39000 / (-39))));
            }

            i = 0;
            for (; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + (Math.Abs(i * 100000 / 100)));
            }
        }
        private void buildRefVolTable7()
        {
            int i = 168;
            for (; i >= 129; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(60000 + (Math.Abs((i - 168) * 39000 / (-39))));
            }

            i = 0;
            for (; i <= 100; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(100000 + (Math.Abs(i * 100000 / 100)));
            }
        }
        private void buildRefVolTable8()
        {
            int i = 168;
            for (; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + (Math.Abs((i - 168) * 39000 / (-39))));
            }

            i = 0;
            for (; i <= 100; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(100000 + (Math.Abs(i * 100000 / 100)));
            }
        }

        /// <summary>
        /// Writes the entry at pos for a kind to the hardware. pos indexes the kind's list directly
        /// and must be in range. Nothing is cached here, so the m_ fields refresh only on the next
        /// getVol call with bHWAction true.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GFX_FREQ:
                    if (SystemInfor((int)SYSTEMINFOR.GFX_FREQ) != "")
                    {
                        setRingMutilper(vt.RingRatio[pos]);
                    }
                    break;

                case (int)SYSTEMINFOR.MICIF_VID:
                    if (SystemInfor((int)SYSTEMINFOR.MICIF_VID) != "")
                    {
                        // setVolReg takes the value between the address and the port. Position 0
                        // sends the leading -1 of Vol1.
                        isl95858.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV,
                            (int)vt.Vol1[pos],
                            (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);

                        // Records that MICIF_VID was written here, which switches getVol's read
                        // for this kind from the BIOS value to the register.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case (int)SYSTEMINFOR.SA_VID:
                    if (SystemInfor((int)SYSTEMINFOR.SA_VID) != "")
                    {
                        // Code 128 is written as 0, undoing getVol's mapping of raw 0 to 128;
                        // every other code is written unchanged.
                        Class_MSISMBService.ByteWrite(
                            (int)DEVICE_SLAVE_ADDRESS.VOL2_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT,
                            (int)(vt.Vol2ToSMBVal[pos] == 128 ? 0 : vt.Vol2ToSMBVal[pos]));
                    }
                    break;
                case (int)SYSTEMINFOR.SETV_O:
                    if (SystemInfor((int)SYSTEMINFOR.SETV_O) != "")
                    {
                        // Vol3's code list contains no 128, so every code here is written
                        // unchanged.
                        Class_MSISMBService.ByteWrite(
                            (int)DEVICE_SLAVE_ADDRESS.VOL3_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT,
                            (int)(vt.Vol3ToSMBVal[pos] == 128 ? 0 : vt.Vol3ToSMBVal[pos]));
                    }
                    break;
                case (int)SYSTEMINFOR.GT_VID:
                    if (SystemInfor((int)SYSTEMINFOR.GT_VID) != "")
                    {
                        Class_MSISMBService.ByteWrite(
                            (int)DEVICE_SLAVE_ADDRESS.VOL4_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT,
                            (int)(vt.Vol4ToSMBVal[pos] == 128 ? 0 : vt.Vol4ToSMBVal[pos]));
                    }
                    break;
                case (int)SYSTEMINFOR.BCLK_VID:
                    if (SystemInfor((int)SYSTEMINFOR.BCLK_VID) != "")
                    {
                        Class_MSISMBService.ByteWrite(
                            (int)DEVICE_SLAVE_ADDRESS.VOL5_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT,
                            (int)(vt.Vol5ToSMBVal[pos] == 128 ? 0 : vt.Vol5ToSMBVal[pos]));
                    }
                    break;
                case (int)SYSTEMINFOR.PCH_VMU1_VID:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_VMU1_VID) != "")
                    {
                        // Moves the register toward the target in steps of at most five list
                        // positions, writing each intermediate code instead of jumping straight
                        // there.
                        int current_index = 0;

                        getVol((int)SYSTEMINFOR.PCH_VMU1_VID, ref current_index, true);
                        // If the current code is not found (-1), the walk starts at the target and
                        // makes a single write.
                        if (current_index < 0) current_index = pos;
                        if (pos < current_index)
                        {
                            do
                            {
                                // Example: going from position 10 to 22 writes 15, 20 and then 22;
                                // going from 22 to 10 writes 17, 12 and then 10.
                                if (pos < current_index - 5)
                                {
                                    current_index -= 5;
                                }
                                else
                                {
                                    current_index = pos;
                                }


                                Class_MSISMBService.ByteWrite(
                                    (int)DEVICE_SLAVE_ADDRESS.VOL6_SLV,
                                    (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT,
                                    (int)(vt.Vol6ToSMBVal[current_index] == 128 ? 0 : vt.Vol6ToSMBVal[current_index]));

                            } while (pos != current_index);
                        }
                        else
                        {
                            // This branch also covers pos equal to the current position, which
                            // writes that code once.
                            do
                            {
                                if (pos > current_index + 5)
                                {
                                    current_index += 5;
                                }
                                else
                                {
                                    current_index = pos;
                                }

                                Class_MSISMBService.ByteWrite(
                                    (int)DEVICE_SLAVE_ADDRESS.VOL6_SLV,
                                    (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT,
                                    (int)(vt.Vol6ToSMBVal[current_index] == 128 ? 0 : vt.Vol6ToSMBVal[current_index]));

                            } while (pos != current_index);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.DDRREF_VID:
                    // The GPIO output call runs before the label check, so it happens even when
                    // the write below is skipped. The same call comes first in both DATA2 cases.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);

                    if (SystemInfor((int)SYSTEMINFOR.DDRREF_VID) != "")
                    {
                        Class_MSISMBService.ByteWrite(
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT,
                            (int)(vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]));
                    }
                    break;

                case (int)SYSTEMINFOR.DDRCD_VREF_DATA2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);

                    if (SystemInfor((int)SYSTEMINFOR.DDRCD_VREF_DATA2) != "")
                    {
                        Class_MSISMBService.ByteWrite(
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT,
                            (int)(vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]));
                    }
                    break;
                case (int)SYSTEMINFOR.DDRAB_VREF_DATA2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);

                    if (SystemInfor((int)SYSTEMINFOR.DDRAB_VREF_DATA2) != "")
                    {
                        // Writes the REFVOL3 device using DDRRef2's codes, the same lookup getVol
                        // uses for this kind.
                        Class_MSISMBService.ByteWrite(
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT,
                            (int)(vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]));
                    }
                    break;
                case (int)SYSTEMINFOR.DDRAB_VREF_DATA:
                    if (SystemInfor((int)SYSTEMINFOR.DDRAB_VREF_DATA) != "")
                    {
                        Class_MSISMBService.ByteWrite(
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT,
                            (int)(vt.DDRRef4ToSMBVal[pos] == 128 ? 0 : vt.DDRRef4ToSMBVal[pos]));
                    }
                    break;
                case (int)SYSTEMINFOR.DDRCD_VREF_DATA:
                    if (SystemInfor((int)SYSTEMINFOR.DDRCD_VREF_DATA) != "")
                    {
                        // The voltage value itself, not a code, is sent through isl95858, matching
                        // how getVol reads this kind.
                        isl95858.setVolReg((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV,
                            (int)vt.DDRRef5[pos],
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT);
                    }
                    break;
                case (int)SYSTEMINFOR.DDRAB_VREF_CMD:
                    if (SystemInfor((int)SYSTEMINFOR.DDRAB_VREF_CMD) != "")
                    {
                        Class_MSISMBService.ByteWrite(
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT,
                            (int)(vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]));
                    }
                    break;
                case (int)SYSTEMINFOR.DDRCD_VREF_CMD:
                    if (SystemInfor((int)SYSTEMINFOR.DDRCD_VREF_CMD) != "")
                    {
                        Class_MSISMBService.ByteWrite(
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT,
                            (int)(vt.DDRRef7ToSMBVal[pos] == 128 ? 0 : vt.DDRRef7ToSMBVal[pos]));
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_LATE_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_LATE_VOL) != "")
                    {
                        Class_MSISMBService.ByteWrite(
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT,
                            (int)(vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : vt.DDRRef8ToSMBVal[pos]));
                    }
                    break;
                case (int)SYSTEMINFOR.MICIF_VID_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.MICIF_VID_OFFSET) != "")
                    {
                        // These offset index numbers must match getVol's getVolOffset calls for
                        // the same kind.
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.GFX_VID_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.GFX_VID_OFFSET) != "")
                    {
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.SA_VID_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.SA_VID_OFFSET) != "")
                    {
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.GT_VID_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.GT_VID_OFFSET) != "")
                    {
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.BCLK_VID_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.BCLK_VID_OFFSET) != "")
                    {
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.PCH_VM1_VID_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_VM1_VID_OFFSET) != "")
                    {
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns a display label or flag string for a kind. An empty string means the kind has no
        /// label on this board, and buildTable, getVol and setVol check for it before touching
        /// their lists or the hardware.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string result = "";
            // temp holds a status byte for the two bit-flag cases at the end.
            byte temp;

            switch (info)
            {
                // BIOS string
                case (int)SYSTEMINFOR.BIOS_VENDER:
                    result = "Intel";
                    break;

                case (int)SYSTEMINFOR.BIOS_REVISION:
                    result = sMB;
                    break;

                case (int)SYSTEMINFOR.PROCESSOR_VENDOR:
                    result = "Intel";
                    break;

                case (int)SYSTEMINFOR.PROCESSOR_REVISION:
                    result = sMB;
                    break;

                // SIO string
                case (int)SYSTEMINFOR.SIO_VENDOR:
                    result = "Nuvoton";
                    break;

                case (int)SYSTEMINFOR.SIO_NAME:
                    result = "NCT6793D";
                    break;

                // otherdata
                case (int)SYSTEMINFOR.GFX_FREQ:
                    // Empty while CPU.LockMailBox() returns true. Otherwise the label appears only
                    // when the last Multiplier entry is exactly 83, which needs Multiplier to be
                    // non-empty.
                    result = this.CPU.LockMailBox() ? "" : vt.Multiplier[vt.Multiplier.Count - 1].Equals(83f) ? "Ring Ratio" : "";
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    result = "CPU Ratio";
                    break;

                // The constant "1" makes getVolDefault's GT_RATIO branch run.
                case (int)SYSTEMINFOR.OC_VALID:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.MEM_OC_VALID:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.MICIF_FSB:
                    // Several labels depend on sMB containing "Z1". When it does not, the matching
                    // lists are not built and their reads and writes are skipped.
                    result = (sMB.Contains("Z1")) ? "Base Clock (MHz)" : "";
                    break;
                case (int)SYSTEMINFOR.OC_OTHERS:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.OC_OTHERS_VALUE:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.MICIF_VID:
                    result = (sMB.Contains("Z1")) ? "CPU Core voltage" : "";
                    break;
                case (int)SYSTEMINFOR.SA_VID:
                    result = "SA voltage";
                    break;
                case (int)SYSTEMINFOR.SETV_O:
                    result = "IO voltage";
                    break;
                case (int)SYSTEMINFOR.GT_VID:
                    // An empty label turns GT_VID off in buildTable, getVol and setVol.
                    result = "";
                    break;
                case (int)SYSTEMINFOR.BCLK_VID:
                    result = "PLL OC voltage";
                    break;
                case (int)SYSTEMINFOR.PCH_VMU1_VID:
                    result = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.DDR_VREF:
                    result = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.DDRREF_VID:
                    // The DDR kinds with empty labels are skipped by buildTable, getVol and
                    // setVol. setVol still makes its GPIO call for DDRREF_VID and both DATA2
                    // kinds.
                    result = "";
                    break;
                case (int)SYSTEMINFOR.DDRCD_VREF_DATA2:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.DDRAB_VREF_DATA2:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.DDRAB_VREF_DATA:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.DDRCD_VREF_DATA:
                    result = (sMB.Contains("Z1")) ? "GT voltage" : "";
                    break;
                case (int)SYSTEMINFOR.DDRAB_VREF_CMD:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.DDRCD_VREF_CMD:
                    result = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.CPU_LATE_VOL:
                    result = "ST PLL Voltage";
                    break;
                // Empty labels for all six offset kinds keep their offset lists empty, so
                // getVolDefault reports -1 for them.
                case (int)SYSTEMINFOR.MICIF_VID_OFFSET:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.GFX_VID_OFFSET:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.SA_VID_OFFSET:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.GT_VID_OFFSET:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.BCLK_VID_OFFSET:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.PCH_VM1_VID_OFFSET:
                    result = "";
                    break;
                // These labels gate the sensor reads in getVol; CPU_CORE, CPU_IO and CPU_SA have
                // empty labels, so their reads do not run.
                case (int)SYSTEMINFOR.GT_IO:
                    result = "GT voltage";
                    break;
                case (int)SYSTEMINFOR.DRAM_ACDC:
                    result = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.CPU_LATE_IO:
                    result = "CPU IO voltage";
                    break;
                case (int)SYSTEMINFOR.PCH_VNN:
                    result = "CPU SA voltage";
                    break;
                case (int)SYSTEMINFOR.CPU_CORE:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.CPU_IO:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.CPU_SA:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.CPU_FAN_THRE:
                    result = "";
                    break;

                case (int)SYSTEMINFOR.CPU_FAN_FULL:
                    result = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1_FULL:
                    result = "CPU fan 2";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN2_FULL:
                    result = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN3_FULL:
                    result = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN4_FULL:
                    result = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN5_FULL:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN6_FULL:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.MICIF_VID_DISP:
                    result = (sMB.Contains("Z1")) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.GFX_VID_DISP:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.CPU_FAN_SPEED:
                    result = "CPU";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1_SPEED:
                    result = "System";
                    break;
                case (int)SYSTEMINFOR.TEMP1_CTL:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.RLTKWAKEONLAN:
                    result = "Killer";
                    break;
                case (int)SYSTEMINFOR.RLTKPWRONBYPCIE:
                    result = "Realtek";
                    break;
                case (int)SYSTEMINFOR.NEWBIOS:
                    temp = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // Tests the top bit: (temp >> 7) is 1 exactly when bit 7 is set, so 0x80 or
                    // 0xC3 give "1" and 0x7F gives "".
                    result = ((temp >> 7) == 1) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.METCOEXIST_ONLY:
                    temp = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masks to bit 6 before shifting, so only that bit decides: 0x40 or 0x7F give
                    // "1", and 0x80 gives "".
                    temp = (byte)(temp & 0x40);
                    result = ((temp >> 6) == 1) ? "1" : "";
                    break;
            }

            // Kinds matched by no case return the empty string, which the gates in this class
            // treat as turned off.
            return result;
        }
    }
}
