/*
 * Controls one mainboard model's voltage, ratio and fan settings. For each item it keeps parallel
 * lists in vt, so an index picked in the interface maps to a voltage in 1/100000 V and to the byte
 * written over SMBus. The constructor fills these lists once, in parallel. getVol with bHWAction
 * set reads the hardware, BIOS or INI file and caches the result in the inherited m_ fields;
 * setVol writes a chosen index back; the warning methods compare indices against
 * VOLTAGE_THRESHOLD. SystemInfor gates each of these steps: an empty label marks an item as
 * absent, so its table is not built and its register is neither read nor written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using CommandCenter.Class;
using MessageBox = System.Windows.MessageBox;
using System.ServiceProcess;
using System.Management;
using System.Threading.Tasks;
using System.Windows.Interop;
using System.Windows.Forms;

namespace CommandCenter.MB.B360
{
    /// <summary>
    /// Board-specific Mainboard subclass. vt, read_INI, CPU, sMB and the m_ cache fields are not
    /// declared here, so they come from the base class. Every public method apart from the
    /// constructor is an override keyed by a SYSTEMINFOR value cast to int.
    /// </summary>
    class MS7C11_1 : Mainboard
    {

        #region Motherboard Enum
        /// <summary>
        /// Address and register pairs, one _SLV/_PORT pair per regulator output. getVol and setVol
        /// use the same pairs as literals; for example, DRAM_V reads address 0x26 register 1, which
        /// is VOL6. Several entries share a numeric value, so casting a number back to this enum
        /// gives an ambiguous member name.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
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
            /// <summary>
            /// REFVOL6 and REFVOL9 name the same pair, 0x2A register 3. GFX_Slice and SA_PLL_V in
            /// getVol and setVol both use that pair, so those two items share one register.
            /// </summary>
            REFVOL6_SLV = 0x2A,
            REFVOL6_PORT = 3,
            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 2,
            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 3,
            REFVOL9_SLV = 0x2A,
            REFVOL9_PORT = 3,
            /// <summary>
            /// REFVOL10 names the same pair as VOL6 (0x26, register 1). Vol7_V and DRAM_V therefore
            /// share a register but decode its codes through different tables.
            /// </summary>
            REFVOL10_SLV = 0x26,
            REFVOL10_PORT = 1,
            HW_MONITOR2 = 0x5C, //92
            HW_MONITOR3 = 0x5A, //90
        }


        /// <summary>
        /// voltage of the threshold.
        /// Note 1 :1.8v == 180000 == 1.8*100000
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// Base clock bounds, compared directly as floats with the entries of vt.FSB. Unlike
            /// the voltage entries below, they are not on the 1/100000 V scale.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,
            /// <summary>
            /// Voltage limits use the table scale from the note above, so 136000 is 1.36 V.
            /// IsWarningLevel flags an entry at or above the _Upper value, and getWarningLevel
            /// turns the _Upper value into a table index.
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
            /// RefVol_Upper (2.81 V) is the limit for VGA_DDR_V's DDRRef list. RefVol2_Upper (0.81
            /// V) serves both System_Agent and PCH_V, because both items use DDRRef2.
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
            /// WARNING LEVEL OF VOLTAGE OFFSET
            /// </summary>
            VolOffset1_Upper = 5000,
            VolOffset1_Lower = 0,


            /// <summary>
            /// Offset limits are in the units of the offset tables, whose entries step by 100. So
            /// 5000 is reached at index 50, 10000 at index 100 and 20000 at index 200.
            /// </summary>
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

        #region Constructor
        // preload the tables
        public MS7C11_1()
        {
            #region create INI Reading Object
            // This INI file holds the VOL/CPU and VOL/GPU flags that setVol writes and getVol
            // checks. It also holds an optional VOL/Ring value that getVol prefers over the BIOS
            // ring ratio.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");
            #endregion
            // The end bound of Parallel.For is exclusive, so indices 0 to 31 are each handed to
            // buildTable. An index with no case there builds nothing and only writes the log line.
            int cnt = 0;
            int end = 32;
            // Parallel.For runs the indices on the thread pool in no fixed order and blocks until
            // all are done, so every table that is going to exist is filled once the constructor
            // returns.
            Parallel.For(cnt, end, (i) => {

                // (SYSTEMINFOR)i formats as the enum member name, or as the bare number when i
                // matches no member.
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", (SYSTEMINFOR)i), false);
                this.buildTable(i);
            });
        }
        #endregion

        #region Get Voltage information

        /// <summary>
        /// Get the Target voltage.
        /// Vol:
        /// CPU core              = 6 
        /// DRAM                  = 11
        /// ring Ratio 	          = 3
        /// </summary>
        /// <param name="Vol"></param>
        /// <returns></returns>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // Every branch leaves val in 1/100000 V, and the return divides it by 100000, so
            // 120000 returns 1.2. When bHWAction is false, or SystemInfor gives the item an empty
            // label, nothing is read and the cached m_ value is returned. Only Ring_V, CPU_V,
            // DRAM_V, CPU_GT_V, SA_IO_V, hw_DIMMVolt and hw_CPUVccSAVolt have a label that lets
            // them reach the hardware. An unhandled Vol returns 0.
            float val = 0;
            // pos1 is reset so the caller gets 0 unless a hardware read finds a table index. If
            // the read code is not in the table, IndexOf leaves pos1 at -1 and the cached value
            // stays unchanged.
            pos1 = 0;
            val = 0;
            byte SMBVal = 0;
            List<string> settingarr = new List<string>();
            string busret = "";
            bool bret = false;
            switch (Vol)
            {
                // For the ring ratio the result is the table index, not a voltage. val is
                // overwritten with pos1 before the shared division, so index 5 returns 0.00005 and
                // the useful output is pos1.
                case (int)SYSTEMINFOR.Ring_V: //Ring

                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Ring_V) != "")
                        {
                            // A Ring value stored in the INI file takes precedence over the BIOS.
                            // It is parsed with Convert.ToInt16 outside any try block, so text
                            // that is not a number raises FormatException to the caller.
                            busret = read_INI.IniReadValue("VOL", "Ring");
                            if ((string.IsNullOrWhiteSpace(busret)))
                            {
                                // The BIOS lookup sets bret on success. A failed lookup or
                                // unparsable text yields -1, and pos1 then becomes -1 unless
                                // RingRatio holds that value.
                                busret = Class_MSIBIOSDataService.GetBIOS(ref settingarr, "Ring Ratio", ref bret);
                                if (bret == true)
                                {
                                    try
                                    {
                                        val = Class_LogMessage.StringToInt(busret);
                                    }
                                    catch (System.Exception)
                                    {
                                        val = -1;
                                    }
                                }
                                else
                                    val = -1;

                            }
                            else
                                val = Convert.ToInt16(busret);

                            // The ratio is matched exactly, so a value missing from RingRatio
                            // gives pos1 = -1.
                            pos1 = vt.RingRatio.IndexOf(val);


                        }
                    }
                    val = pos1;
                    break;
                case (int)SYSTEMINFOR.CPU_V://'(int)CPU Core

                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_V) != "")
                        {
                            // After setVol stores a core voltage it writes VOL/CPU=on. From then
                            // on this branch skips the BIOS and takes getVCoreOffset.
                            if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                            { 
                                busret = Class_MSIBIOSDataService.GetBIOS(ref settingarr, "CPU Core Voltage", ref bret);
                                // If the plain item name is not found, GetBIOSC retries with the
                                // name followed by a trailing space, under the Overclocking group.
                                if (!bret)
                                    busret = Class_MSIBIOSDataService.GetBIOSC(ref settingarr, "CPU Core Voltage ", "Overclocking", ref bret);
                                if (bret == true)
                                {
                                    try
                                    {
                                        int nVal = (int)Class_LogMessage.StringToInt(busret);
                                        // A positive BIOS number is multiplied by 100 to reach
                                        // table units, so 1250 becomes 125000 (1.25 V). Zero or a
                                        // negative number falls back to getVCoreOffset, as does a
                                        // parse failure in the catch below.
                                        m_Vol1 = (nVal > 0) ? nVal * 100 : getVCoreOffset(); 
                                    }
                                    catch (System.Exception)
                                    {
                                        m_Vol1 = getVCoreOffset();
                                    }
                                }
                                else
                                    m_Vol1 = getVCoreOffset();
                            }
                            else
                                m_Vol1 = getVCoreOffset();

                            // The raw value is snapped to the table entry that GetVoltageDiscount
                            // ranks first against it. OrderBy is stable, so on a tie the earlier
                            // entry wins. The table is built under the same SystemInfor condition
                            // that guards this branch. m_Vol1 is then replaced by the table value,
                            // so later calls return a value the table can show.
                            pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count) m_Vol1 = vt.Vol1[pos1]; // Edit value
                        }
                    }
                    val = m_Vol1;
                    break;
                case (int)SYSTEMINFOR.VGA_V:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VGA_V) != "")
                        {
                            // Reads the regulator code at 0x20 register 1 (VOL2) and looks it up
                            // in Vol2ToSMBVal. A code of 0 is treated as 0x80, the code for 105000
                            // (1.05 V), because the table has codes 45..1 and 0x80..0xDF but no 0.
                            SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 01));
                            if (SMBVal == 0) SMBVal = 0x80;
                            pos1 = vt.Vol2ToSMBVal.IndexOf(SMBVal);
                            if (pos1 >= 0 && pos1 < vt.Vol2.Count) m_Vol2 = vt.Vol2[pos1];
                        }
                    }
                    val = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.CPU_IO_V:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_IO_V) != "")
                        {
                            // The folding here runs the other way: 0x80 is treated as 0, because
                            // Vol3ToSMBVal holds codes 163..129 and 0..105, and code 0 is 95000
                            // (0.95 V).
                            SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 02));
                            if (SMBVal == 0x80) SMBVal = 0;
                            pos1 = vt.Vol3ToSMBVal.IndexOf(SMBVal);
                            if (pos1 >= 0 && pos1 < vt.Vol3.Count) m_Vol3 = vt.Vol3[pos1];
                        }
                    }
                    val = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.High_Speed_V:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.High_Speed_V) != "")
                        {
                            // Vol4ToSMBVal holds 168..129 for 0.60–0.99 V and 0..100 for 1.00–2.00
                            // V, so 0x80 is folded into 0, the 1.00 V code.
                            SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 02));
                            if (SMBVal == 0x80) SMBVal = 0;
                            pos1 = vt.Vol4ToSMBVal.IndexOf(SMBVal);
                            if (pos1 >= 0 && pos1 < vt.Vol4.Count) m_Vol4 = vt.Vol4[pos1];
                        }
                    }
                    val = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.CPU_PLL_V:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_PLL_V) != "")
                        {
                            // Vol5ToSMBVal holds 188..129 for 0.60–1.19 V and 0..30 for 1.20–1.50
                            // V, so 0x80 is folded into 0, the 1.20 V code.
                            SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 03));
                            if (SMBVal == 0x80) SMBVal = 0;
                            pos1 = vt.Vol5ToSMBVal.IndexOf(SMBVal);
                            if (pos1 >= 0 && pos1 < vt.Vol5.Count) m_Vol5 = vt.Vol5[pos1];
                        }
                    }
                    val = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.DRAM_V: //DRAM
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAM_V) != "")
                        {
                            // DRAM_V always has a SystemInfor label, so this read runs whenever
                            // bHWAction is set. setVol and buildRefVolTable2 call it to learn the
                            // current index. Code 10, for example, is index 70, which is 130000
                            // (1.30 V).
                            SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 01));
                            if (SMBVal == 0x80) SMBVal = 0;
                            pos1 = vt.Vol6ToSMBVal.IndexOf(SMBVal);
                            if (pos1 >= 0 && pos1 < vt.Vol6.Count) m_Vol6 = vt.Vol6[pos1];
                        }
                    }
                    val = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.VGA_DDR_V:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VGA_DDR_V) != "")
                        {
                            // DDRRefToSMBVal holds 254..129 for 1.24–2.49 V and 0..127 for
                            // 2.50–3.77 V, so 0x80 is folded into 0, the 2.50 V code.
                            SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 03));
                            if (SMBVal == 0x80) SMBVal = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(SMBVal);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count) m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }
                    val = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.System_Agent:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.System_Agent) != "")
                        {
                            // Decoded through DDRRef2, the table built around half the DRAM
                            // voltage. A register value of 0 is treated as 0x80, the first code of
                            // the upper part, whose value equals that half voltage. This matches
                            // setVol, which writes code 0x80 as 0.
                            SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 01));
                            if (SMBVal == 0) SMBVal = 0x80;
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(SMBVal);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count) m_RefVol2 = vt.DDRRef2[pos1];
                        }
                    }
                    val = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.PCH_V:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PCH_V) != "")
                        {
                            // PCH_V reads its own register (0x28 register 2) but decodes it
                            // through the same DDRRef2 lists as System_Agent, storing the result
                            // in m_RefVol3.
                            SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 02));
                            if (SMBVal == 0) SMBVal = 0x80;
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(SMBVal);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count) m_RefVol3 = vt.DDRRef2[pos1];
                        }
                    }
                    val = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.CPU_L2_V:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_L2_V) != "")
                        {
                            // Same code layout as High_Speed_V: 168..129 and 0..100 cover
                            // 0.60–2.00 V in 0.01 V steps.
                            SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 01));
                            if (SMBVal == 0x80) SMBVal = 0;
                            pos1 = vt.DDRRef4ToSMBVal.IndexOf(SMBVal);
                            if (pos1 >= 0 && pos1 < vt.DDRRef4.Count) m_RefVol4 = vt.DDRRef4[pos1];
                        }
                    }
                    val = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.CPU_GT_V: //GT
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_GT_V) != "")
                        {
                            // Same scheme as CPU_V, using the VOL/GPU flag, the "CPU GT Voltage"
                            // BIOS item and getGTOffset. The GetBIOSC retry here also passes
                            // "false" as an extra argument. The result is snapped to the nearest
                            // DDRRef5 entry, which has the same auto-plus-0.60–1.52 V layout as
                            // Vol1.
                            if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                            {
                                busret = Class_MSIBIOSDataService.GetBIOS(ref settingarr, "CPU GT Voltage", ref bret);
                                if (!bret)
                                    busret = Class_MSIBIOSDataService.GetBIOSC(ref settingarr, "CPU GT Voltage ", "Overclocking", ref bret, "false");
                                if (bret == true)
                                {
                                    try
                                    {
                                        int nVal = (int)Class_LogMessage.StringToInt(busret);
                                        m_RefVol5 = (nVal > 0) ? nVal * 100 : getGTOffset();
                                    }
                                    catch (System.Exception)
                                    {
                                        m_RefVol5 = getGTOffset();
                                    }
                                }
                                else
                                    m_RefVol5 = getGTOffset();
                            }
                            else
                                m_RefVol5 = getGTOffset();

                            pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count) m_RefVol5 = vt.DDRRef5[pos1]; // Edit value
                        }
                    }
                    val = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.GFX_Slice:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.GFX_Slice) != "")
                        {
                            // GFX_Slice reads 0x2A register 3, the same pair SA_PLL_V uses below,
                            // and decodes it through DDRRef6, which has the same layout as Vol4.
                            SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 03));
                            if (SMBVal == 0x80) SMBVal = 0;
                            pos1 = vt.DDRRef6ToSMBVal.IndexOf(SMBVal);
                            if (pos1 >= 0 && pos1 < vt.DDRRef6.Count) m_RefVol6 = vt.DDRRef6[pos1];
                        }
                    }
                    val = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.SA_IO_V:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SA_IO_V) != "")
                        {
                            // SA_IO_V has a SystemInfor label, so this read is live. DDRRef7 holds
                            // codes 40..1 for 0.60–0.99 V and 0x80..228 for 1.00–2.00 V, and a
                            // register value of 0 is treated as 0x80 (1.00 V).
                            SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 02));
                            if (SMBVal == 0) SMBVal = 0x80;
                            pos1 = vt.DDRRef7ToSMBVal.IndexOf(SMBVal);
                            if (pos1 >= 0 && pos1 < vt.DDRRef7.Count) m_RefVol7 = vt.DDRRef7[pos1];
                        }
                    }
                    val = m_RefVol7;
                    break;
                case (int)SYSTEMINFOR.GFX_Unslice_V:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.GFX_Unslice_V) != "")
                        {
                            // Register 0x20 register 3 is decoded through DDRRef8, which is laid
                            // out like Vol4.
                            SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 03));
                            if (SMBVal == 0x80) SMBVal = 0;
                            pos1 = vt.DDRRef8ToSMBVal.IndexOf(SMBVal);
                            if (pos1 >= 0 && pos1 < vt.DDRRef8.Count) m_RefVol8 = vt.DDRRef8[pos1];
                        }
                    }
                    val = m_RefVol8;
                    break;
                case (int)SYSTEMINFOR.SA_PLL_V:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SA_PLL_V) != "")
                        {
                            // Same register pair as GFX_Slice, but decoded with DDRRef9, which is
                            // laid out like Vol3. One code can therefore show two voltages: code
                            // 150 reads as 73000 here and as 78000 for GFX_Slice.
                            SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 03));
                            if (SMBVal == 0x80) SMBVal = 0;
                            pos1 = vt.DDRRef9ToSMBVal.IndexOf(SMBVal);
                            if (pos1 >= 0 && pos1 < vt.DDRRef9.Count) m_RefVol9 = vt.DDRRef9[pos1];
                        }
                    }
                    val = m_RefVol9;
                    break;
                case (int)SYSTEMINFOR.Vol7_V:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Vol7_V) != "")
                        {
                            // Reads the same pair as DRAM_V but decodes through DDRRef10: codes
                            // 138..129 give 3.20–3.29 V and codes 0..80 give 3.30–4.10 V.
                            SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 01));
                            if (SMBVal == 0x80) SMBVal = 0;
                            pos1 = vt.DDRRef10ToSMBVal.IndexOf(SMBVal);
                            if (pos1 >= 0 && pos1 < vt.DDRRef10.Count) m_RefVol10 = vt.DDRRef10[pos1];
                        }
                    }
                    val = m_RefVol10;
                    break;
                case (int)SYSTEMINFOR.VGA_V_Offset:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VGA_V_Offset) != "")
                        {
                            // Offsets come from getVolOffset with a channel number. The pairs used
                            // here (VGA 0, SA 1, VGA DDR 2, CPU PLL 3, CPU IO 4, input 5) are the
                            // same ones setVol passes to setVolOffset. The value is matched
                            // exactly against 0, 100 … 99000, so an offset that is not a multiple
                            // of 100 gives pos1 = -1.
                            m_VolOffset1 = getVolOffset(0);
                            pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                        }
                    }
                    val = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.VGA_DDR_V_Offset:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VGA_DDR_V_Offset) != "")
                        {
                            m_VolOffset2 = getVolOffset(2);
                            pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                        }
                    }
                    val = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.SA_V_Offset:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SA_V_Offset) != "")
                        {
                            m_VolOffset3 = getVolOffset(1);
                            pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                        }
                    }
                    val = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.CPU_PLL_V_Offset:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_PLL_V_Offset) != "")
                        {
                            m_VolOffset4 = getVolOffset(3);
                            pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                        }
                    }
                    val = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.CPU_IO_V_Offset:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_IO_V_Offset) != "")
                        {
                            m_VolOffset5 = getVolOffset(4);
                            pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                        }
                    }
                    val = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.Intput_Volt_Offset:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Intput_Volt_Offset) != "")
                        {
                            m_VolOffset6 = getVolOffset(5);
                            pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                        }
                    }
                    val = m_VolOffset6;
                    break;
                case (int)SYSTEMINFOR.hw_CPUCoreVolt://(int)CPU Core, real HW voltage
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.hw_CPUCoreVolt) != "")
                        {
                            // A single raw super I/O reading with no retry. After the ×100 below
                            // and the final division, the method returns reading/1000, so a
                            // reading of 1200 returns 1.2.
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                        }
                    }
                    val = m_HWVol1 * 100;
                    break;
                case (int)SYSTEMINFOR.hw_DIMMVolt://(int)DIMM

                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.hw_DIMMVolt) != "")
                        {
                            // The reading is doubled and re-read while it is zero or negative. The
                            // check after each read stops once retry exceeds 5, so at most seven
                            // reads happen and a last non-positive value is kept. A raw 600 thus
                            // returns 1.2.
                            int retry = 0;
                            do
                            {
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                                if (retry > 5)
                                    break;
                                retry++;
                            }
                            while (m_HWVol2 <= 0);
                        }
                    }
                    val = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.hw_PCH12V:

                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.hw_PCH12V) != "")
                        {
                            int retry = 0;
                            do
                            {
                                // hw_PCH12V, hw_PCH3VVolt and hw_PCH3V3Volt all pass 0x86, so the
                                // three items read the same input. Each uses the same retry
                                // pattern as the DIMM case, without the doubling.
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (retry > 5)
                                    break;
                                retry++;
                            }
                            while (m_HWVol3 <= 0);
                        }
                    }
                    val = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.hw_CPUVccIOVolt://(int)VCCIO

                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.hw_CPUVccIOVolt) != "")
                        {
                            int retry = 0;
                            do
                            {
                                // VCCIO and VCCSA use their own inputs with the same
                                // up-to-seven-read retry. Of the two, only hw_CPUVccSAVolt has a
                                // SystemInfor label.
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                                if (retry > 5)
                                    break;
                                retry++;
                            }
                            while (m_HWVol4 <= 0);
                        }
                    }
                    val = m_HWVol4 * 100;
                    break;
                case (int)SYSTEMINFOR.hw_CPUVccSAVolt://(int)VCCSA

                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.hw_CPUVccSAVolt) != "")
                        {
                            int retry = 0;
                            do
                            {
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                                if (retry > 5)
                                    break;
                                retry++;
                            }
                            while (m_HWVol5 <= 0);
                        }
                    }
                    val = m_HWVol5 * 100;
                    break;
                case (int)SYSTEMINFOR.hw_PCH3VVolt://(int)3.3V dual
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.hw_PCH3VVolt) != "")
                        {
                            int retry = 0;
                            do
                            {
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (retry > 5)
                                    break;
                                retry++;
                            }
                            while (m_HWVol6 <= 0);
                        }
                    }
                    val = m_HWVol6 * 100;
                    break;
                case (int)SYSTEMINFOR.hw_PCH3V3Volt://(int) 3.3V main
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.hw_PCH3V3Volt) != "")
                        {
                            int retry = 0;
                            do
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (retry > 5)
                                    break;
                                retry++;
                            }
                            while (m_HWVol7 <= 0);
                        }
                    }
                    val = m_HWVol7 * 100;
                    break;
            }

            // Hardware readings were scaled by 100 above, so every value is in 1/100000 V at this
            // point, and the float division turns it into volts.
            float v = val / 100000;
            return v;
        }

        /// <summary>
        /// Get default value of the specified Item
        /// </summary>
        /// <param name="Vol">the item</param>
        /// <returns></returns>
        public override double getVolDefault(int Vol)
        {
            // Returns a list index, not a voltage, and -1 for items with no case. Unlike getVol it
            // does not check SystemInfor, so IndexOf on an item whose list was never filled gives
            // -1.
            double ret = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.Ring_V:
                    ret = 0;
                    break;
                case (int)SYSTEMINFOR.CPU: //CPU
                    {
                        int maxmul = 0;
                        int minnonmul = 0;
                        // The default CPU ratio is the highest non-turbo multiplier, located by
                        // value in vt.Multiplier. The result is -1 if the table lacks it.
                        Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref maxmul, ref minnonmul);
                        ret = vt.Multiplier.IndexOf(maxmul);
                    }
                    break; 
                case (int)SYSTEMINFOR.GPU: //GPU ratio
                    // SystemInfor returns "1" for GPU_V, so this branch runs. The current ratio is
                    // read with readMemory at a fixed address and located in vt.GPURatio.
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.GPU_V) != "")
                    {

                        int data1 = 0;
                        data1 = Class_PELRAVELCommService.readMemory(0xFECEFCD8);
                        ret = Convert.ToDouble(vt.GPURatio.IndexOf(data1));
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_V:  //(int)CPU Core
                    // With the table as built, Vol1[0] is the -1 auto entry, so the default is
                    // index 0 (auto). Only a table without that entry would use the 120000 (1.20
                    // V) entry, which sits at index 121.
                    long volval = 120000;
                    if (vt.Vol1[0] < 0) volval = -1;
                    ret = vt.Vol1.IndexOf(volval);
                    break;
                case (int)SYSTEMINFOR.VGA_V:
                    // Defaults for the register-coded items are the index of a fixed code. 0x80 is
                    // index 45 here (1.05 V). Code 0 below is index 35 in Vol3 (0.95 V), 40 in
                    // Vol4 (1.00 V) and 60 in Vol5 (1.20 V).
                    ret = vt.Vol2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.CPU_IO_V:
                    ret = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.High_Speed_V:
                    ret = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.CPU_PLL_V:
                    ret = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.DRAM_V:  //DRAM
                    // DRAM defaults to 1.30 V (index 70) when MOTHERBOARD_VARIABLE.bNewCPU is set
                    // and to 1.20 V (index 60) otherwise. It is located by voltage rather than by
                    // code.
                    ret = vt.Vol6.IndexOf((long)(MOTHERBOARD_VARIABLE.bNewCPU ? 130000 : 120000));
                    break;
                case (int)SYSTEMINFOR.VGA_DDR_V:
                    // Code 0 is index 126 in DDRRef, which is 2.50 V.
                    ret = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.System_Agent:
                case (int)SYSTEMINFOR.PCH_V:
                    // Code 0x80 is the first upper entry of DDRRef2, whose value is half the DRAM
                    // voltage read when the table was built. With a 1.20 V DRAM that is index 96,
                    // 0.60 V.
                    ret = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.CPU_L2_V:
                    // Code 0 is index 40 (1.00 V) in DDRRef4, DDRRef6 and DDRRef8, index 35 (0.95
                    // V) in DDRRef9 and index 10 (3.30 V) in DDRRef10.
                    ret = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.CPU_GT_V: //GT
                    // As for CPU_V: with the auto entry at index 0 of DDRRef5 the default is auto,
                    // and otherwise 1.00 V at index 81.
                    long gtval = 100000;
                    if (vt.DDRRef5[0] < 0) gtval = -1;
                    ret = vt.DDRRef5.IndexOf(gtval);
                    break;
                case (int)SYSTEMINFOR.GFX_Slice:
                    ret = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.SA_IO_V:
                    // Code 0x80 is index 40 in DDRRef7, which is 1.00 V.
                    ret = vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.GFX_Unslice_V:
                    ret = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.SA_PLL_V:
                    ret = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.Vol7_V:
                    ret = vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.VGA_V_Offset:
                case (int)SYSTEMINFOR.VGA_DDR_V_Offset:
                case (int)SYSTEMINFOR.SA_V_Offset:
                case (int)SYSTEMINFOR.CPU_PLL_V_Offset:
                case (int)SYSTEMINFOR.CPU_IO_V_Offset:
                case (int)SYSTEMINFOR.Intput_Volt_Offset:
                    // All six offset items share one default, the position of 0 in VolOffset2,
                    // which is index 0. The six offset tables are built identically, so that index
                    // fits each of them.
                    ret = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Returns true when the table value at pos is at or above the item's _Upper threshold, or
        /// outside FSB_Lower..FSB_Upper for the base clock. pos must be a valid index for that
        /// table. Items with no case, such as SA_PLL_V or Vol7_V, return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool val = false;

            switch (Vtype)
            {
                case (int)SYSTEMINFOR.bcl_select:
                    // Both bounds are used here: a value above 103 or below 97 warns, while 97 and
                    // 103 themselves do not.
                    if (vt.FSB[pos] > (float)VOLTAGE_THRESHOLD.FSB_Upper
                        || vt.FSB[pos] < (float)VOLTAGE_THRESHOLD.FSB_Lower)
                    {
                        val = true; //over limit
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_V:
                    // Vol1 index k holds 60000 + (k-1)*500, so 136000 sits at index 153 and every
                    // pos from 153 up warns. The auto entry, -1, never reaches the limit.
                    if (vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper)
                    {
                        val = true;
                    }
                    break;
                case (int)SYSTEMINFOR.VGA_V:
                    // VGA_V warns from 121000, which is index 61 in Vol2: 45 low codes come first,
                    // then 105000 at index 45, rising by 1000 per index.
                    if (vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper)
                    {
                        val = true;
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_IO_V:
                    // Vol3 warns from 1.16 V (index 56), Vol4 and Vol5 from 1.31 V (index 71), and
                    // Vol6 from 1.46 V (index 86).
                    if (vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper)
                    {
                        val = true;
                    }
                    break; 
                case (int)SYSTEMINFOR.High_Speed_V:
                    if (vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper)
                    {
                        val = true;
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_PLL_V:
                    if (vt.Vol5[pos] >= (long)VOLTAGE_THRESHOLD.Vol5_Upper)
                    {
                        val = true;
                    }
                    break;
                case (int)SYSTEMINFOR.DRAM_V:
                    if (vt.Vol6[pos] >= (long)VOLTAGE_THRESHOLD.Vol6_Upper)
                    {
                        val = true;
                    }
                    break;

                case (int)SYSTEMINFOR.VGA_DDR_V:
                    // DDRRef warns from 2.81 V, which is index 157: 126 low entries come first,
                    // then 250000 at index 126.
                    if (vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                    {
                        val = true;
                    }
                    break;
                case (int)SYSTEMINFOR.System_Agent:
                case (int)SYSTEMINFOR.PCH_V:
                    // System_Agent and PCH_V share DDRRef2 and its 0.81 V limit. Where that limit
                    // falls depends on the DRAM voltage the table was built around: with a 1.20 V
                    // DRAM it is index 138.
                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol2_Upper)
                    {
                        val = true;
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_L2_V:
                    if (vt.DDRRef4[pos] >= (long)VOLTAGE_THRESHOLD.RefVol4_Upper)
                    {
                        val = true;
                    }
                    break;

                case (int)SYSTEMINFOR.CPU_GT_V:
                    // GT uses DDRRef5, laid out like Vol1, so 1.36 V is again index 153.
                    if (vt.DDRRef5[pos] >= (long)VOLTAGE_THRESHOLD.RefVol5_Upper)
                    {
                        val = true;
                    }
                    break;
                case (int)SYSTEMINFOR.GFX_Slice:
                    // DDRRef6 and DDRRef8 warn from 1.31 V (index 71), and DDRRef7 from 1.21 V
                    // (index 61).
                    if (vt.DDRRef6[pos] >= (long)VOLTAGE_THRESHOLD.RefVol6_Upper)
                    {
                        val = true;
                    }
                    break;
                case (int)SYSTEMINFOR.SA_IO_V:
                    if (vt.DDRRef7[pos] >= (long)VOLTAGE_THRESHOLD.RefVol7_Upper)
                    {
                        val = true;
                    }
                    break;
                case (int)SYSTEMINFOR.GFX_Unslice_V:
                    if (vt.DDRRef8[pos] >= (long)VOLTAGE_THRESHOLD.RefVol8_Upper)
                    {
                        val = true;
                    }
                    break;
                case (int)SYSTEMINFOR.VGA_V_Offset:
                // Both VGA offsets are judged on VolOffset2 with the 5000 limit, so pos 50 and
                // above warns. VolOffset1 and VolOffset2 hold the same values.
                case (int)SYSTEMINFOR.VGA_DDR_V_Offset:
                    if (vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                    {
                        val = true;
                    }
                    break;
                case (int)SYSTEMINFOR.SA_V_Offset:
                    if (vt.VolOffset3[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                    {
                        val = true;
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_PLL_V_Offset:
                // The three remaining offsets share VolOffset4 and its 20000 limit, so pos 200 and
                // above warns.
                case (int)SYSTEMINFOR.CPU_IO_V_Offset:
                case (int)SYSTEMINFOR.Intput_Volt_Offset:
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                    {
                        val = true;
                    }
                    break;

            }
            return val;
        }

        /// <summary>
        /// Get warning level of voltage.
        /// </summary>
        /// <param name="Vtype">voltage type.</param>
        /// <param name="minIndex">the index of minimum value</param>
        /// <param name="maxIndex">the index of maxmum value</param>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.bcl_select:
                    // Each bound is searched by exact float value. If 97 or 103 is absent, the
                    // range opens to the first or last entry.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : (vt.FSB.Count - 1);
                    break;
                case (int)SYSTEMINFOR.CPU_V:
                    {
                        bool hasval = true;
                        String strv;
                        int v;

                        // If the entry ranked first is 136000 itself, maxIndex is 153. If the
                        // round-tripped value is not found, maxIndex falls back to 0, the auto
                        // entry.
                        strv = vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                        v = (int)Convert.ToDouble(strv);

                        if (vt.Vol1.IndexOf(v) > -1)
                            maxIndex = vt.Vol1.IndexOf(v);
                        else
                            maxIndex = 0;
                        hasval = false;

                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.VGA_V:
                    {
                        bool hasval = true;
                        String strv;
                        int v;

                        // If the exact 121000 entry is chosen, maxIndex is 61; the same pattern
                        // follows for each voltage table below.
                        strv = vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First().ToString();
                        v = (int)Convert.ToDouble(strv);

                        if (vt.Vol2.IndexOf(v) > -1)
                            maxIndex = vt.Vol2.IndexOf(v);
                        else
                            maxIndex = 0;
                        hasval = false;

                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_IO_V:
                    {
                        bool hasval = true;
                        String strv;
                        int v;

                        strv = vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First().ToString();
                        v = (int)Convert.ToDouble(strv);

                        if (vt.Vol3.IndexOf(v) > -1)
                            maxIndex = vt.Vol3.IndexOf(v);
                        else
                            maxIndex = 0;
                        hasval = false;

                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.High_Speed_V:
                    {
                        bool hasval = true;
                        String strv;
                        int v;

                        strv = vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First().ToString();
                        v = (int)Convert.ToDouble(strv);

                        if (vt.Vol4.IndexOf(v) > -1)
                            maxIndex = vt.Vol4.IndexOf(v);
                        else
                            maxIndex = 0;
                        hasval = false;

                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_PLL_V:
                    {
                        bool hasval = true;
                        String strv;
                        int v;
                        strv = vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First().ToString();
                        v = (int)Convert.ToDouble(strv);

                        if (vt.Vol5.IndexOf(v) > -1)
                            maxIndex = vt.Vol5.IndexOf(v);
                        else
                            maxIndex = 0;
                        hasval = false;

                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.DRAM_V:
                    {
                        bool hasval = true;
                        String strv;
                        int v;
                        strv = vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First().ToString();
                        v = (int)Convert.ToDouble(strv);

                        if (vt.Vol6.IndexOf(v) > -1)
                            maxIndex = vt.Vol6.IndexOf(v);
                        else
                            maxIndex = 0;
                        hasval = false;

                        minIndex = 0;
                    }
                    break;

                case (int)SYSTEMINFOR.VGA_DDR_V:
                    {
                        bool hasval = true;
                        String strv;
                        int v;
                        // If the exact 2.81 V entry is chosen, maxIndex is 157.
                        strv = vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First().ToString();
                        v = (int)Convert.ToDouble(strv);

                        if (vt.DDRRef.IndexOf(v) > -1)
                            maxIndex = vt.DDRRef.IndexOf(v);
                        else
                            maxIndex = 0;
                        hasval = false;

                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.System_Agent:
                case (int)SYSTEMINFOR.PCH_V:
                    {
                        bool hasval = true;
                        String strv;
                        int v;
                        // The index depends on the half-DRAM layout of DDRRef2; with a 1.20 V DRAM
                        // the 81000 entry is index 138.
                        strv = vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First().ToString();
                        v = (int)Convert.ToDouble(strv);

                        if (vt.DDRRef2.IndexOf(v) > -1)
                            maxIndex = vt.DDRRef2.IndexOf(v);
                        else
                            maxIndex = 0;
                        hasval = false;

                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_L2_V:
                    {
                        bool hasval = true;
                        String strv;
                        int v;
                        strv = vt.DDRRef4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First().ToString();
                        v = (int)Convert.ToDouble(strv);

                        if (vt.DDRRef4.IndexOf(v) > -1)
                            maxIndex = vt.DDRRef4.IndexOf(v);
                        else
                            maxIndex = 0;
                        hasval = false;

                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_GT_V:
                    {
                        bool hasval = true;
                        String strv;
                        int v;
                        strv = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First().ToString();
                        v = (int)Convert.ToDouble(strv);

                        if (vt.DDRRef5.IndexOf(v) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(v);
                        else
                            maxIndex = 0;
                        hasval = false;

                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.GFX_Slice:
                    {
                        bool hasval = true;
                        String strv;
                        int v;
                        strv = vt.DDRRef6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First().ToString();
                        v = (int)Convert.ToDouble(strv);

                        if (vt.DDRRef6.IndexOf(v) > -1)
                            maxIndex = vt.DDRRef6.IndexOf(v);
                        else
                            maxIndex = 0;
                        hasval = false;

                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.SA_IO_V:
                    {
                        bool hasval = true;
                        String strv;
                        int v;
                        strv = vt.DDRRef7.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First().ToString();
                        v = (int)Convert.ToDouble(strv);

                        if (vt.DDRRef7.IndexOf(v) > -1)
                            maxIndex = vt.DDRRef7.IndexOf(v);
                        else
                            maxIndex = 0;
                        hasval = false;

                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.GFX_Unslice_V:
                    {
                        bool hasval = true;
                        String strv;
                        int v;
                        strv = vt.DDRRef8.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First().ToString();
                        v = (int)Convert.ToDouble(strv);

                        if (vt.DDRRef8.IndexOf(v) > -1)
                            maxIndex = vt.DDRRef8.IndexOf(v);
                        else
                            maxIndex = 0;
                        hasval = false;

                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.VGA_V_Offset:
                case (int)SYSTEMINFOR.VGA_DDR_V_Offset:
                    {
                        bool hasval = true;
                        String strv;
                        int v;
                        // For offsets an unmatched value widens maxIndex to the last entry instead
                        // of 0. With 100-step tables and the 5000 limit, an exact match gives 50.
                        strv = vt.VolOffset1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First().ToString();
                        v = (int)Convert.ToDouble(strv);

                        if (vt.VolOffset1.IndexOf(v) > -1)
                            maxIndex = vt.VolOffset1.IndexOf(v);
                        else
                            maxIndex = vt.VolOffset1.Count - 1;

                        hasval = false;

                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.SA_V_Offset:
                    {
                        bool hasval = true;
                        String strv;
                        int v;
                        // The 10000 limit matches index 100 in VolOffset3.
                        strv = vt.VolOffset3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First().ToString();
                        v = (int)Convert.ToDouble(strv);

                        if (vt.VolOffset3.IndexOf(v) > -1)
                            maxIndex = vt.VolOffset3.IndexOf(v);
                        else
                            maxIndex = vt.VolOffset3.Count - 1;
                        hasval = false;

                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_PLL_V_Offset:
                case (int)SYSTEMINFOR.CPU_IO_V_Offset:
                case (int)SYSTEMINFOR.Intput_Volt_Offset:
                    {
                        bool hasval = true;
                        String strv;
                        int v;
                        // The 20000 limit matches index 200, shared by all three items that use
                        // VolOffset4.
                        strv = vt.VolOffset4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First().ToString();
                        v = (int)Convert.ToDouble(strv);

                        if (vt.VolOffset4.IndexOf(v) > -1)
                            maxIndex = vt.VolOffset4.IndexOf(v);
                        else
                            maxIndex = vt.VolOffset4.Count - 1;
                        hasval = false;

                        minIndex = 0;
                    }
                    break;

            }
        }

        /// <summary>
        /// Fills Vol1 with an auto marker (-1) at index 0, then 60000 to 152000 in steps of 500
        /// (0.005 V), 186 entries in all. The loop stops only when value equals max exactly, so max
        /// - min must stay a multiple of 500. There is no code list, because core voltage is
        /// applied through setVol1 and setRingVol.
        /// </summary>
        private void buildVolTable1()
        {
            long min = 60000;
            long max = 152000;
            long value = 0;
            int counter = 0;


            vt.Vol1.Add(-1); // auto
            do
            {
                value = min + (500 * counter);
                vt.Vol1.Add(value);
                counter++;
            } while (value != max);
        }

        /// <summary>
        /// Builds two parallel lists that must stay the same length, because an index into Vol2
        /// also indexes Vol2ToSMBVal. Codes 45 down to 1 give 60000 + (45 - code)*1000, so 45 is
        /// 0.60 V and 1 is 1.04 V. Codes 0x80 to 0xDF continue from 105000 up to 200000, making 141
        /// entries.
        /// </summary>
        private void buildVolTable2()
        {
            int max = 0x2D; //45
            while (max >= 1)
            {
                vt.Vol2ToSMBVal.Add(max);
                // Math.Abs turns the negative distance below 45 into a positive step. The
                // multiplication happens before the division, in long arithmetic, so 44000/44
                // yields exact 1000 steps.
                vt.Vol2.Add(60000 + Math.Abs((max - 45L) * 44000 / 44));
                max--;
            }
            max = 0x80; //128

            while (max <= 0xDF) //223
            {
                vt.Vol2ToSMBVal.Add(max);
                vt.Vol2.Add(105000 + Math.Abs((max - 128L) * 95000 / 95));
                max++;
            }
        }

        /// <summary>
        /// Codes 163 down to 129 give 0.60–0.94 V and codes 0 to 105 give 0.95–2.00 V, both in 1000
        /// steps, 141 entries. Code 0x80 is absent, which is why getVol folds it into 0.
        /// </summary>
        private void buildVolTable3()
        {
            int max = 0xA3;//163
            while (max >= 129)
            {
                vt.Vol3ToSMBVal.Add(max);
                vt.Vol3.Add(60000 + Math.Abs((max - 163L) * 34000 / 34));
                max--;
            }
            max = 0;
            while (max <= 105)
            {
                vt.Vol3ToSMBVal.Add(max);
                vt.Vol3.Add(95000 + Math.Abs(max * 105000L / 105));
                max++;
            }
        }

        /// <summary>
        /// Same shape with the split at 1.00 V: codes 168..129 cover 0.60–0.99 V and codes 0..100
        /// cover 1.00–2.00 V, 141 entries.
        /// </summary>
        private void buildVolTable4()
        {
            int max = 0xA8;//168
            while (max >= 129)
            {
                vt.Vol4ToSMBVal.Add(max);
                vt.Vol4.Add(60000 + Math.Abs((max - 168L) * 39000 / 39));
                max--;
            }
            max = 0;
            while (max <= 100)
            {
                vt.Vol4ToSMBVal.Add(max);
                vt.Vol4.Add(100000 + Math.Abs(max * 100000L / 100));
                max++;
            }
        }

        /// <summary>
        /// Codes 188..129 cover 0.60–1.19 V and codes 0..30 cover 1.20–1.50 V, 91 entries.
        /// </summary>
        private void buildVolTable5()
        {
            int max = 0xBC;//188
            while (max >= 129)
            {
                vt.Vol5ToSMBVal.Add(max);
                vt.Vol5.Add(60000 + Math.Abs((max - 188L) * 59000 / 59));
                max--;
            }
            max = 0;
            while (max <= 30)
            {
                vt.Vol5ToSMBVal.Add(max);
                vt.Vol5.Add(120000 + Math.Abs(max * 30000L / 30));
                max++;
            }
        }

        /// <summary>
        /// Codes 188..129 cover 0.60–1.19 V and codes 0..100 cover 1.20–2.20 V, 161 entries. Each
        /// index is 0.01 V, so setVol's ramp of five indices moves at most 0.05 V per write.
        /// </summary>
        private void buildVolTable6()
        {
            int max = 0xBC;//188
            while (max >= 129)
            {
                vt.Vol6ToSMBVal.Add(max);
                vt.Vol6.Add(60000 + Math.Abs((max - 188L) * 59000 / 59));
                max--;
            }
            max = 0;
            while (max <= 100)
            {
                vt.Vol6ToSMBVal.Add(max);
                vt.Vol6.Add(120000 + Math.Abs(max * 100000L / 100));
                max++;
            }
        }

        /// <summary>
        /// Each offset table pairs index i with code i and value i*100, giving 991 entries from 0
        /// to 99000. getVol locates values here, and setVol passes the value, not the code, to
        /// setVolOffset.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100);
            }
        }

        /// <summary>
        /// Same content as VolOffset1. getVolDefault and IsWarningLevel read this list on behalf of
        /// both VGA offset items.
        /// </summary>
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
        /// Builds the list for one item; the constructor calls it once per index. The CPU object
        /// fills the ratio tables only while they are still empty, and the FSB table is built on
        /// every call. Voltage tables are built only when SystemInfor gives the item a label. Every
        /// voltage builder except buildRefVolTable2 appends without clearing.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPU:
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.Ring_V:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.CPU:  //CPU 
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.bcl_select: //BCLK   
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                // With SystemInfor as written, the CPU_V and CPU_GT_V tables exist only on boards
                // whose name contains "Z3", and the DRAM_V and SA_IO_V tables always exist. The
                // other register-coded items and the offset items get no table.
                case (int)SYSTEMINFOR.CPU_V: //'(int)CPU Core 
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_V) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.VGA_V:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VGA_V) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.CPU_IO_V:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_IO_V) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.High_Speed_V:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.High_Speed_V) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.CPU_PLL_V:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_PLL_V) != "")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.DRAM_V: //DRAM
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.DRAM_V) != "")
                        buildVolTable6();
                    break;

                case (int)SYSTEMINFOR.VGA_DDR_V:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VGA_DDR_V) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.System_Agent:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.System_Agent) != "")
                        buildRefVolTable2();
                    break;
                case (int)SYSTEMINFOR.PCH_V:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.PCH_V) != "")
                        buildRefVolTable3();
                    break;
                case (int)SYSTEMINFOR.CPU_L2_V:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_L2_V) != "")
                        buildRefVolTable4();
                    break;

                case (int)SYSTEMINFOR.CPU_GT_V:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_GT_V) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.GFX_Slice:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.GFX_Slice) != "")
                        buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.SA_IO_V:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SA_IO_V) != "")
                        buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.GFX_Unslice_V:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.GFX_Unslice_V) != "")
                        buildRefVolTable8();
                    break;
                case (int)SYSTEMINFOR.SA_PLL_V:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SA_PLL_V) != "")
                        buildRefVolTable9();
                    break;
                case (int)SYSTEMINFOR.Vol7_V:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.Vol7_V) != "")
                        buildRefVolTable10();
                    break;

                case (int)SYSTEMINFOR.VGA_V_Offset:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VGA_V_Offset) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.VGA_DDR_V_Offset:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.VGA_DDR_V_Offset) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.SA_V_Offset:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SA_V_Offset) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.CPU_PLL_V_Offset:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_PLL_V_Offset) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.CPU_IO_V_Offset:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.CPU_IO_V_Offset) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.Intput_Volt_Offset:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.Intput_Volt_Offset) != "")
                        buildVolOffsetTable6();
                    break;
                 
                // Adds 50 labels to csFanThreshold, "100 rpm" to "5000 rpm" in 100 rpm steps.
                case (int)SYSTEMINFOR.hwmFANCPUspeed: //(int)CPU fan speed
                    String Rpm;
                    for (int counter = 1; counter <= 50; counter++)
                    {

                        Rpm = (counter * 100) + " rpm";
                        csFanThreshold.Add(Rpm);
                    }
                    break;
                // Both threshold items append the same four percentages to the shared csFanCtl
                // list, so each call adds four more entries.
                case (int)SYSTEMINFOR.hwmFANCPUThreshold: //(int)CPU threshold setting
                case (int)SYSTEMINFOR.hwmFANSYSThreshold: //(int)SYS threshold setting
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// Codes 254 down to 129 give 124000 + (254 - code)*1000, which is 1.24–2.49 V. Codes 0 to
        /// 127 give 2.50–3.77 V, making 254 entries.
        /// </summary>
        private void buildRefVolTable()
        {
            int max = 0xFE;//254
            while (max >= 129)
            {
                vt.DDRRefToSMBVal.Add(max);
                vt.DDRRef.Add(124000 + Math.Abs((max - 254L) * 125000 / 125));
                max--;
            }
            max = 0;
            while (max <= 127)
            {
                vt.DDRRefToSMBVal.Add(max);
                vt.DDRRef.Add(250000 + Math.Abs(max * 127000L / 127));
                max++;
            }
        }

        /// <summary>
        /// Table around half of the current DRAM voltage.
        /// </summary>
        private void buildRefVolTable2()
        {
            // Reads the live DRAM index through getVol, so vt.Vol6 must already be filled. An
            // unknown code gives -1, and the half voltage then falls back to 60000 (0.60 V). For a
            // 1.20 V DRAM (index 60), halfVol is 60000. Both lists are cleared first, so a rebuild
            // after a DRAM change replaces them.
            int curPos = 0;
            getVol((int)SYSTEMINFOR.DRAM_V, ref curPos, true);
            long halfVol = curPos >= 0 ? vt.Vol6[curPos] / 2 : 60000;
            long lowFirst = 1;
            // Entries below the half voltage stop 500 under it, and those from it upward start
            // exactly at it, so the code-128 entry equals halfVol.
            long lowTop = halfVol - 500;
            long highFirst = 128;
            long highBottom = halfVol;
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // below the half voltage
            int lowLast = (int)((lowTop - 12000) / 500) + 1;
            // lowLast is the number of 500-unit steps from 12000 up to lowTop, plus one. With
            // halfVol 60000, lowTop is 59500 and lowLast is 96, so codes 96 down to 1 map 0.12 V
            // to 0.595 V.
            int step = lowLast;
            while (step >= lowFirst)
            {
                // Codes above 127 are clamped to 127. Once lowLast passes 127, which happens when
                // halfVol is 76000 or more, several entries carry the same code and IndexOf finds
                // the first of them.
                vt.DDRRef2ToSMBVal.Add(step > 127 ? 127 : step);
                // The value interpolates linearly from 12000 at lowLast to lowTop at code 1. If
                // the span is not a multiple of 500 per step, integer division rounds each value
                // toward zero.
                vt.DDRRef2.Add(12000 + Math.Abs((step - lowLast) * (lowTop - 12000) / (lowFirst - lowLast)));
                step--;
            }

            // from the half voltage up
            int highLast = (int)((123500 - highBottom) / 500) + (int)highFirst;
            step = (int)highFirst;
            while (step <= highLast)
            {
                vt.DDRRef2ToSMBVal.Add(step > 254 ? 254 : step);
                // Linear from highBottom at step 128 to 123500 at highLast. With halfVol 60000,
                // each step adds 500.
                vt.DDRRef2.Add(highBottom + Math.Abs((step - highFirst) * (123500 - highBottom) / (highLast - highFirst)));
                step++;
            }
        }

        /// <summary>
        /// A fixed layout equal to what buildRefVolTable2 produces for a 1.20 V DRAM: codes 96..1
        /// give 0.12–0.595 V (47500/95 = 500 per code) and codes 128..255 give 0.60–1.235 V
        /// (63500/127 = 500), 224 entries. Here code 255 is kept rather than clamped.
        /// </summary>
        private void buildRefVolTable3()
        {
            int max = 0x60;//96
            while (max >= 1)
            {
                vt.DDRRef3ToSMBVal.Add(max);
                vt.DDRRef3.Add(12000 + Math.Abs((max - 96L) * 47500 / 95));
                max--;
            }
            max = 0x80;//128
            while (max <= 255)
            {
                vt.DDRRef3ToSMBVal.Add(max);
                vt.DDRRef3.Add(60000 + Math.Abs((max - 128L) * 63500 / 127));
                max++;
            }
        }

        /// <summary>
        /// Same layout as buildVolTable4, used for CPU_L2_V.
        /// </summary>
        private void buildRefVolTable4()
        {
            int max = 0xA8;//168
            while (max >= 129)
            {
                vt.DDRRef4ToSMBVal.Add(max);
                vt.DDRRef4.Add(60000 + Math.Abs((max - 168L) * 39000 / 39));
                max--;
            }
            max = 0;
            while (max <= 100)
            {
                vt.DDRRef4ToSMBVal.Add(max);
                vt.DDRRef4.Add(100000 + Math.Abs(max * 100000L / 100));
                max++;
            }
        }

        /// <summary>
        /// Same layout as buildVolTable1: auto plus 0.60–1.52 V in 0.005 V steps, 186 entries. It
        /// likewise has no code list, because GT voltage is applied through setGTVol.
        /// </summary>
        private void buildRefVolTable5()
        {

            long min = 60000;
            long max = 152000;
            long value = 0;
            int counter = 0;


            vt.DDRRef5.Add(-1); // auto
            do
            {
                value = min + (500 * counter);
                vt.DDRRef5.Add(value);
                counter++;
            } while (value != max);
        }

        /// <summary>
        /// Same layout as buildVolTable4, used for GFX_Slice.
        /// </summary>
        private void buildRefVolTable6()
        {
            int max = 0xA8;//168
            while (max >= 129)
            {
                vt.DDRRef6ToSMBVal.Add(max);
                vt.DDRRef6.Add(60000 + Math.Abs((max - 168L) * 39000 / 39));
                max--;
            }
            max = 0;
            while (max <= 100)
            {
                vt.DDRRef6ToSMBVal.Add(max);
                vt.DDRRef6.Add(100000 + Math.Abs(max * 100000L / 100));
                max++;
            }
        }

        /// <summary>
        /// Codes 40 down to 1 give 0.60–0.99 V and codes 0x80 to 228 give 1.00–2.00 V, 141 entries.
        /// There is no code 0, so getVol treats a register value of 0 as 0x80 and setVol writes
        /// 0x80 as 0.
        /// </summary>
        private void buildRefVolTable7()
        {
            int max = 0x28;//40
            while (max >= 1)
            {
                vt.DDRRef7ToSMBVal.Add(max);
                vt.DDRRef7.Add(60000 + Math.Abs((max - 40L) * 39000 / 39));
                max--;
            }
            max = 0x80;//128
            while (max <= 228)
            {
                vt.DDRRef7ToSMBVal.Add(max);
                vt.DDRRef7.Add(100000 + Math.Abs((max - 128L) * 100000 / 100));
                max++;
            }
        }

        /// <summary>
        /// Same layout as buildVolTable4, used for GFX_Unslice_V.
        /// </summary>
        private void buildRefVolTable8()
        {
            int max = 0xA8;//168
            while (max >= 129)
            {
                vt.DDRRef8ToSMBVal.Add(max);
                vt.DDRRef8.Add(60000 + Math.Abs((max - 168L) * 39000 / 39));
                max--;
            }
            max = 0;
            while (max <= 100)
            {
                vt.DDRRef8ToSMBVal.Add(max);
                vt.DDRRef8.Add(100000 + Math.Abs(max * 100000L / 100));
                max++;
            }
        }

        /// <summary>
        /// Same layout as buildVolTable3, used for SA_PLL_V.
        /// </summary>
        private void buildRefVolTable9()
        {
            int max = 0xA3;//163
            while (max >= 129)
            {
                vt.DDRRef9ToSMBVal.Add(max);
                vt.DDRRef9.Add(60000 + Math.Abs((max - 163L) * 34000 / 34));
                max--;
            }
            max = 0;
            while (max <= 105)
            {
                vt.DDRRef9ToSMBVal.Add(max);
                vt.DDRRef9.Add(95000 + Math.Abs(max * 105000L / 105));
                max++;
            }
        }

        /// <summary>
        /// Codes 138 down to 129 give 3.20–3.29 V and codes 0 to 80 give 3.30–4.10 V, 91 entries.
        /// </summary>
        private void buildRefVolTable10()
        {
            int max = 0x8A;//138
            while (max >= 129)
            {
                vt.DDRRef10ToSMBVal.Add(max);
                vt.DDRRef10.Add(320000 + Math.Abs((max - 138L) * 9000 / 9));
                max--;
            }
            max = 0;
            while (max <= 80)
            {
                vt.DDRRef10ToSMBVal.Add(max);
                vt.DDRRef10.Add(330000 + Math.Abs(max * 80000L / 80));
                max++;
            }
        }
        #endregion

        #region Set Method
        /// <summary>
        /// Set Voltage with user specified value.
        /// </summary>
        /// <param name="Vol">the item to be set.</param>
        /// <param name="pos">the index of the value to be set.</param>
        public override void setVol(int Vol, int pos)
        {
            // pos indexes the item's lists as built by buildTable, and nothing here checks its
            // range. Items without a SystemInfor label are skipped, except for the GPIO output set
            // for VGA_DDR_V, System_Agent and PCH_V.
            switch (Vol)
            {

                case (int)SYSTEMINFOR.Ring_V:// 
                    // The ratio value, not the index, goes to setRingMutilper. The label is empty
                    // while CPU.LockMailBox() returns true, so a locked mailbox skips the write.
                    if (SystemInfor((int)SYSTEMINFOR.Ring_V) != "") setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)SYSTEMINFOR.CPU_V:  //CPU Volt
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_V) != "")
                        {
                            // Core voltage goes to both setVol1 and setRingVol with the same table
                            // value, and the -1 auto entry is passed as -1. Writing VOL/CPU=on
                            // makes later getVol calls read getVCoreOffset instead of the BIOS.
                            setVol1((int)vt.Vol1[pos]);
                            setRingVol((int)vt.Vol1[pos]);
                            read_INI.IniWriteValue("VOL", "CPU", "on");
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.VGA_V:
                    if (SystemInfor((int)SYSTEMINFOR.VGA_V) != "")
                        Class_MSISMBService.ByteWrite(0x20, 01, vt.Vol2ToSMBVal[pos] == 0 ? 0x80 : vt.Vol2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.CPU_IO_V:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_IO_V) != "")
                        Class_MSISMBService.ByteWrite(0x20, 02, vt.Vol3ToSMBVal[pos] == 0x80 ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.High_Speed_V:
                    if (SystemInfor((int)SYSTEMINFOR.High_Speed_V) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 02, vt.Vol4ToSMBVal[pos] == 0x80 ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.CPU_PLL_V:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PLL_V) != "")
                        Class_MSISMBService.ByteWrite(0x26, 03, vt.Vol5ToSMBVal[pos] == 0x80 ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAM_V:  //DRAM, stepped by 5
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_V) != "")
                        {
                            int curPos=0;
                            // The start point is read back from the regulator. A code not in the
                            // table leaves curPos at -1, and pos is then written directly.
                            getVol((int)SYSTEMINFOR.DRAM_V, ref curPos, true);
                            if (curPos < 0) curPos = pos;
                        // Moves toward pos by at most five table indices (0.05 V) per write. From
                        // index 60 (1.20 V) to 72, the writes are 65, 70 and 72. At least one
                        // write happens even when pos already equals the current index.
                        if (pos >= curPos)
                        {
                            while (true)
                            {
                                // Each pass advances five indices or lands on pos, whichever comes
                                // first, and the loop ends on the write that reaches pos.
                                curPos = pos > (curPos + 5) ? curPos + 5 : pos;
                                Class_MSISMBService.ByteWrite(0x26, 01, vt.Vol6ToSMBVal[curPos] == 0x80 ? 0 : vt.Vol6ToSMBVal[curPos]);
                                if (pos == curPos)
                                    break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                // Downward moves are symmetric: from 72 to 60 the writes are 67,
                                // 62 and 60.
                                curPos = pos < (curPos - 5) ? curPos - 5 : pos;
                                Class_MSISMBService.ByteWrite(0x26, 01, vt.Vol6ToSMBVal[curPos] == 0x80 ? 0 : vt.Vol6ToSMBVal[curPos]);
                                if (pos == curPos)
                                    break;
                            }
                        }
                    }
                    break;


                case (int)SYSTEMINFOR.VGA_DDR_V:  //VGA_DDR
                    // This GPIO output is set before the SystemInfor check, and regardless of its
                    // result, on every VGA_DDR_V, System_Agent and PCH_V write.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.VGA_DDR_V) != "")
                        Class_MSISMBService.ByteWrite(0x28, 03, vt.DDRRefToSMBVal[pos] == 0x80 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.System_Agent:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.System_Agent) != "")
                        Class_MSISMBService.ByteWrite(0x28, 01, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.PCH_V:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.PCH_V) != "")
                        Class_MSISMBService.ByteWrite(0x28, 02, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.CPU_L2_V:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_L2_V) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 01, vt.DDRRef4ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.CPU_GT_V:  //GT
                    if (SystemInfor((int)SYSTEMINFOR.CPU_GT_V) != "")
                    {
                        // setGTVol receives the voltage value. Setting VOL/GPU=on then makes
                        // getVol take getGTOffset instead of the BIOS.
                        setGTVol((int)vt.DDRRef5[pos]);
                        read_INI.IniWriteValue("VOL", "GPU", "on");
                    }
                    break;
                case (int)SYSTEMINFOR.GFX_Slice:
                    if (SystemInfor((int)SYSTEMINFOR.GFX_Slice) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 03, vt.DDRRef6ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.SA_IO_V:
                    if (SystemInfor((int)SYSTEMINFOR.SA_IO_V) != "")
                        Class_MSISMBService.ByteWrite(0x26, 02, vt.DDRRef7ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.GFX_Unslice_V:
                    if (SystemInfor((int)SYSTEMINFOR.GFX_Unslice_V) != "")
                        Class_MSISMBService.ByteWrite(0x20, 03, vt.DDRRef8ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.SA_PLL_V:
                    if (SystemInfor((int)SYSTEMINFOR.SA_PLL_V) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 03, vt.DDRRef9ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef9ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Vol7_V:
                    // Writes the same register pair as DRAM_V, but in a single step and with
                    // DDRRef10 codes.
                    if (SystemInfor((int)SYSTEMINFOR.Vol7_V) != "")
                        Class_MSISMBService.ByteWrite(0x26, 01, vt.DDRRef10ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef10ToSMBVal[pos]);
                    break;


                case (int)SYSTEMINFOR.VGA_V_Offset:  //VGA offset
                    if (SystemInfor((int)SYSTEMINFOR.VGA_V_Offset) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.VGA_DDR_V_Offset:  //VGA DDR offset
                    if (SystemInfor((int)SYSTEMINFOR.VGA_DDR_V_Offset) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.SA_V_Offset:  //SA offset
                    if (SystemInfor((int)SYSTEMINFOR.SA_V_Offset) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.CPU_PLL_V_Offset:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_PLL_V_Offset) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.CPU_IO_V_Offset:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_IO_V_Offset) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.Intput_Volt_Offset:  
                    if (SystemInfor((int)SYSTEMINFOR.Intput_Volt_Offset) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }
        #endregion

        #region System Infomation
        /// <summary>
        /// Returns a label for each item the board offers, and "" for anything else, including
        /// every item with no case. The rest of the class treats "" as absent, so this switch
        /// decides which tables are built and which registers getVol and setVol touch.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string result = "";
            switch (info)
            {
                case (int)Mainboard.SYSTEMINFOR.NB_Vendor:
                    result = "Intel";
                    break;
                case (int)Mainboard.SYSTEMINFOR.NB_Name:
                    result = sMB;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SB_Vendor:
                    result = "Intel";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SB_Name:
                    result = sMB;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SIO_Vendor:
                    result = "Nuvoton";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SIO_Name:
                    result = GetSuperIO();
                    break;
                case (int)Mainboard.SYSTEMINFOR.Ring_V:
                    // The ring ratio is offered only while CPU.LockMailBox() returns false.
                    result = CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPU: //CPU
                    result = "CPU Ratio";
                    break;
                case (int)Mainboard.SYSTEMINFOR.GPU_V:
                case (int)Mainboard.SYSTEMINFOR.TVB_Mul_PE:
                    // GPU_V and TVB_Mul_PE return "1" as a flag rather than a label. getVolDefault
                    // relies on the GPU_V flag before it reads the GPU ratio.
                    result = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.bcl_select: //BCLK
                    // Base clock, core voltage, GT voltage and GT voltage adapt are offered only
                    // when the board name in sMB contains "Z3".
                    result = (sMB.Contains("Z3") ? "Base Clock (MHz)" : "");
                    break;
                case (int)Mainboard.SYSTEMINFOR.GT_Core1:
                case (int)SYSTEMINFOR.GT_XTAL:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.CPU_V://CPU_V 
                    result = (sMB.Contains("Z3") ? "CPU Core voltage" : "");
                    break;
                case (int)SYSTEMINFOR.DRAM_V:
                    result = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.DDR_REF:
                    result = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.CPU_GT_V:
                    result = (sMB.Contains("Z3") ? "GT voltage" : "");
                    break;
                case (int)SYSTEMINFOR.SA_IO_V:
                    // SA_IO_V is labelled here, so its DDRRef7 table is built and its register is
                    // read and written.
                    result = "PCH voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.hw_DIMMVolt://DIMM
                    result = "DRAM voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.hw_CPUVccSAVolt:
                    result = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.hwmFANCPUThreshold:
                    result = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.hwmFANSYSspeed:
                    result = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.hwmFANSYS2speed:
                    result = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.GT_Ratio1:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.GT_VoltageAdapt:
                    result = sMB.Contains("Z3") ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.GT_OCmode:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.hw_VCORE: //CPU core
                    result = "CPU";
                    break;
                case (int)SYSTEMINFOR.hw_VGA: //CPU Socket
                    result = "CPU socket";
                    break;
                case (int)SYSTEMINFOR.hw_VCCSA://System
                    result = "System";
                    break;
                case (int)SYSTEMINFOR.hw_VOLTAGE:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.AudioCodecID: //Audio_CodecID
                    result = "Realtek";
                    break;
                case (int)SYSTEMINFOR.hw_AudioCodecID: //Audio_CodecID
                    result = "";
                    break;
                case (int)SYSTEMINFOR.AudioCodecID2: //Audio_CodecID
                    result = "Realtek";
                    break;
                case (int)SYSTEMINFOR.GT_OverVoltOverride:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.Has_OCMode:
                    {
                        // The top bit of the byte from get_NewBios decides the flag: 0x85 shifts
                        // to 1 and gives "1", while 0x7F shifts to 0 and gives "".
                        byte b = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                        result = (b >> 7) == 1 ? "1" : "";
                        
                    }
                    break;
                case (int)SYSTEMINFOR.Has_OCMode_PopUp:
                    {
                        byte NewFlag = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                        // Only bit 6 counts. Masking with 0x40 and shifting by 6 leaves 1 or 0, so
                        // 0x41 gives "1" and 0x3F gives "".
                        NewFlag = (byte)(NewFlag & 0x40);
                        result = (NewFlag >> 6) == 1? "1" : "";
                    }                    
                    break;
            }
            return result;
        }
        #endregion

        #region OC Item
        /// <summary>
        /// Returns the display text for an item, or "" to hide it. Localised entries come from
        /// FindResource, which needs a running WPF Application.Current and throws
        /// ResourceReferenceKeyNotFoundException when a key is missing.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string result = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.Ring_V:
                    // Follows the same gating as SystemInfor: the ring ratio is hidden while the
                    // mailbox is locked, and core and GT voltage appear only on "Z3" boards.
                    result = CPU.LockMailBox()?"":(string)System.Windows.Application.Current.FindResource("m_Ringratio");
                    break;
                case (int)SYSTEMINFOR.CPU_V:
                    result = (sMB.Contains("Z3") ? (string)System.Windows.Application.Current.FindResource("m_CPUCore_V") : "");
                    break;
                case (int)SYSTEMINFOR.hw_DIMMVolt:
                    // hw_DIMMVolt and DRAM_V share the m_DRAM_V text, and hw_CPUVccSAVolt and
                    // SA_IO_V share m_PCH_V.
                    result = (string)System.Windows.Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.hw_PCH12V:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.hw_CPUVccIOVolt:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.hw_CPUVccSAVolt:
                    result = (string)System.Windows.Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)SYSTEMINFOR.hw_PCH3VVolt:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.hw_PCH3V3Volt:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.DRAM_V:
                    result = (string)System.Windows.Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.DDR_REF:
                    result = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.High_Speed_V:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.VGA_DDR_V:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.CPU_GT_V:
                    result = (sMB.Contains("Z3") ? (string)System.Windows.Application.Current.FindResource("m_GT_V") : "");
                    break;
                case (int)SYSTEMINFOR.GFX_Slice:
                    result = "";                    
                    break;
                case (int)SYSTEMINFOR.SA_IO_V:
                    result = (string)System.Windows.Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)SYSTEMINFOR.GFX_Unslice_V:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.System_Agent:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.Vol7_V:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.PCH_V:
                    result = "";
                    break;

                case (int)SYSTEMINFOR.VGA_V_Offset:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.VGA_DDR_V_Offset:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.CPU_IO_V_Offset:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.CPU_PLL_V_Offset:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.SA_V_Offset:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.Intput_Volt_Offset:
                    result = "";
                    break;                

                case (int)SYSTEMINFOR.hwmFANCPUThreshold:
                    result = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.hwmFANSYSThreshold:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.hwmFANSYSspeed://(int)SYS fan 1
                    result = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.hwmFANSYS2speed://(int)SYS fan 2
                    result = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.hwmFANnoname:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.hwmFANWarnCPU://(int)CPU fan warn recover
                    result = "";
                    break;
                case (int)SYSTEMINFOR.hwmFANWarnSYS://(int)SYS fan warn recover
                    result = "";
                    break;
                case (int)SYSTEMINFOR.hwmFANRecover://(int)FAN warn recover
                    result = "";
                    break;

                case (int)SYSTEMINFOR.hw_VCORE://(int)CPU core
                    // The literal English labels here are not looked up in the resources, unlike
                    // the FindResource entries.
                    result = "CPU core";
                    break;

                case (int)SYSTEMINFOR.hw_VGA://(int)CPU socket
                    result = "CPU socket";
                    break;

                case (int)SYSTEMINFOR.hw_VCCSA://(int)System Agent
                    result = (string)System.Windows.Application.Current.FindResource("m_SYS");
                    break;                

                case (int)SYSTEMINFOR.hw_VOLTAGE://(int)Vinput
                    result = "";
                    break;
            }
            return result;
        }
        #endregion
    }
}
