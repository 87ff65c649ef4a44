/*
 * Implements voltage, ratio and fan handling for one mainboard by overriding the Mainboard base
 * class. The constructor opens an INI file, probes the voltage regulator through isl95858, and
 * builds lookup tables in parallel. Most tables pair a list of values with a list of raw register
 * codes at the same index, where 100000 value units equal 1.0 in getVol's return. getVol turns a
 * register read into a table index and a cached value, setVol writes the code or value at a given
 * index, and getVolDefault and the warning methods pick indices in the same tables. SystemInfor
 * returns a label per item, and an empty label switches that item off in table building, reads and
 * writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CommandCenter.MB.B150
{
    /// <summary>
    /// The class reads and writes the base class's lists, its cached m_ fields and its flags.
    /// getVol with bHWAction false only returns these caches, so a caller that needs a fresh
    /// hardware value must pass true.
    /// </summary>
    class MS7981_2 : Mainboard
    {
        /// <summary>
        /// Each *_SLV and *_PORT pair is passed together as the address and port arguments of
        /// ByteRead and ByteWrite. Several members share a value (VOL2_SLV, VOL3_SLV and
        /// REFVOL8_SLV are all 0x20), which C# enums allow, so casting a number back to this enum
        /// yields only one of those names.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,   // Clock Generator Device Slave Address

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

            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A
        }

        // Threshold of each Voltage and FSB
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// FSB bounds are compared directly against entries of the FSB list. IsWarningLevel
            /// flags any entry above 103 or below 97.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,

            /// <summary>
            /// Voltage limits use the same units as the value lists, so 136000 corresponds to a
            /// getVol result of 1.36. IsWarningLevel and getWarningLevel compare against the _Upper
            /// members, and an entry equal to or above the limit counts as a warning.
            /// </summary>
            Vol1_Upper = 136000,
            Vol1_Lower = 0000,

            Vol2_Upper = 121000,
            Vol2_Lower = 0000,

            Vol3_Upper = 116000,
            Vol3_Lower = 0000,

            Vol4_Upper = 131000,
            Vol4_Lower = 0000,

            Vol5_Upper = 131000,
            Vol5_Lower = 0000,

            Vol6_Upper = 180000,
            Vol6_Lower = 0000,

            RefVol_Upper = 281000,
            RefVol_Lower = 0000,

            RefVol2_Upper = 81000,
            RefVol2_Lower = 0000,

            RefVol3_Upper = 81000,
            RefVol3_Lower = 0000,

            RefVol4_Upper = 131000,
            RefVol4_Lower = 0000,

            RefVol5_Upper = 136000,
            RefVol5_Lower = 0000,

            RefVol6_Upper = 131000,
            RefVol6_Lower = 0000,

            RefVol7_Upper = 121000,
            RefVol7_Lower = 0000,

            RefVol8_Upper = 131000,
            RefVol8_Lower = 0000,

            /// <summary>
            /// Offset limits are in the units of the offset lists, which step by 100, so 5000 is at
            /// index 50 and 20000 is at index 200.
            /// </summary>
            VolOffset1_Upper = 5000,
            VolOffset1_Lower = 0000,

            VolOffset2_Upper = 5000,
            VolOffset2_Lower = 0000,

            VolOffset3_Upper = 10000,
            VolOffset3_Lower = 0000,

            VolOffset4_Upper = 20000,
            VolOffset4_Lower = 0000,

            VolOffset5_Upper = 20000,
            VolOffset5_Lower = 0000,

            VolOffset6_Upper = 20000,
            VolOffset6_Lower = 0000
        }

        /// <summary>
        /// read_INI and bSupportISL are assigned before the tables are built. The VCL and VGT paths
        /// of getVol and setVol consult both of them.
        /// </summary>
        public MS7981_2()
            : base()
        {
            // The INI path is the folder from MOTHERBOARD_VARIABLE.strWindir joined with a
            // relative file name. The file holds the [VOL] CPU and GPU flags that setVol writes
            // and getVol reads.
            read_INI = new CommandCenter.Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");

            // CheckSupport probes address 0x80, port 0x00, the same pair as VOL1. When it returns
            // true, the CPU core and GT voltages go through isl95858 getVolReg and setVolReg
            // instead of the BIOS and offset paths.
            bSupportISL = isl95858.CheckSupport(0x80, 0x00);

            // Each iteration logs the SYSTEMINFOR name for its index and then builds that item's
            // table. An index with no case in buildTable only produces the log line.
            Action<int> action = delegate(int i)
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            };

            // Parallel.For runs indices 0 through 27 on pool threads in no fixed order and returns
            // only after every iteration finishes. Only SYSTEMINFOR items whose numeric value lies
            // in that range get a table here, and no builder may rely on another having run first.
            Parallel.For(0, 28, action);



            // The temperature and fan register numbers, banks and default values below are
            // assigned after the tables are built. buildTable does not read them.
            nSystemp = 0x92;
            nSysFan1 = 0xC0;
            nSysFan2 = 0xC4;
            nSysFan1_Bank = 0x01;
            nSysFan2_Bank = 0x03;
            nSysFan1_Speed = 0x01;
            nSysFan2_Speed = 0x11;
            nDefaultSysFan_1 = 0;
            nDefaultSysFan_2 = 18;
            nDefaultSysFanSpeed_1 = 54;
            nDefaultSysFanSpeed_2 = 56;
        }
        /// <summary>
        /// Delegates to hw_setnAutoFan4. setAutoFanEnd calls the matching hw_SetnAutoFanEnd4 and
        /// passes its bool result back unchanged.
        /// </summary>
        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan4();

        }
        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }

        /// <summary>
        /// Returns the selected voltage as a float equal to the table units divided by 100000, so a
        /// Vol2 entry of 105000 returns 1.05, and sets pos1 to that entry's index in its list. pos1
        /// starts at 0 on every call. When bHWAction is false or the item's SystemInfor label is
        /// empty, no hardware is touched, pos1 stays 0 and the last cached m_ value is returned. An
        /// unknown Vol falls through the switch and returns 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            pos1 = 0;
            float f = 0.0f;
            byte pos = 0x00;
            List<string> Temp = new List<string>();
            string sTemp = "";
            bool flag = false;
            switch (Vol)
            {

                case (int)SYSTEMINFOR.RV:
                    if (bHWAction == true)
                    {
                        // An empty RV label means CPU.LockMailBox() returned true or the last
                        // Multiplier entry is not 83. In either case the ring ratio is not read.
                        if (SystemInfor((int)SYSTEMINFOR.RV) != "")
                        {
                            float ringMut = 0;
                            ringMut = getRingsetMutilper(true);
                            // Multipliers of 0 and 83 become -1 before the lookup, so pos1 is the
                            // index of -1 in RingRatio, or -1 when the list has no such entry.
                            if (ringMut == 0.0f || ringMut == 83.0f)
                                ringMut = -1.0f;
                            pos1 = vt.RingRatio.IndexOf(ringMut);
                        }
                    }
                    // For RV the index itself goes through the shared scaling, so index 12 returns
                    // 0.00012. The same index is also available in pos1.
                    f = pos1;
                    break;

                case (int)SYSTEMINFOR.VCL:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VCL) != "")
                        {
                            // On the regulator path the register value is looked up exactly. A
                            // value not present in Vol1 leaves pos1 at -1, while m_Vol1 keeps the
                            // raw reading.
                            if (bSupportISL == true)
                            {
                                m_Vol1 = isl95858.getVolReg(0x80, 0x00);
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                            else
                            {
                                // The INI flag is "on" once setVol has written a CPU core voltage,
                                // and from then on the BIOS setting is skipped in favour of
                                // getVCoreOffset. Otherwise the BIOS value is read and, if found
                                // and positive, multiplied by 100, so a BIOS value of 1200 gives
                                // 120000. Zero, a negative value, a missing entry or a parse
                                // exception all fall back to getVCoreOffset.
                                if (read_INI.IniReadValue("VOL", "CPU").Equals("on") == false)
                                {
                                    sTemp = Class_MSIBIOSDataService.GetBIOSC(ref Temp, "CPU Core Voltage ", "Overclocking", ref flag, "false", "", 1);
                                    if (flag == true)
                                    {
                                        try
                                        {
                                            int BIOS_Vol = (int)Class_LogMessage.StringToInt(sTemp);
                                            m_Vol1 = BIOS_Vol > 0 ? BIOS_Vol * 100 : getVCoreOffset();
                                        }
                                        catch (Exception ex)
                                        {
                                            m_Vol1 = getVCoreOffset();
                                        }
                                    }
                                    else
                                        m_Vol1 = getVCoreOffset();
                                }
                                else
                                    m_Vol1 = getVCoreOffset();
                                // Snaps the value onto the table. Entries are ordered by
                                // GetVoltageDiscount against m_Vol1, the first is taken, and its
                                // index becomes pos1. m_Vol1 is then replaced by that table value,
                                // so later calls without bHWAction return a value that exists in
                                // Vol1. On an empty Vol1, First throws.
                                pos1 = vt.Vol1.IndexOf(Convert.ToInt32(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First()));
                                if (pos1 < vt.Vol1.Count && pos1 >= 0)
                                    m_Vol1 = vt.Vol1[pos1];
                            }
                        }
                    }
                    f = m_Vol1;
                    break;

                case (int)SYSTEMINFOR.VI:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VI) != "")
                        {
                            // Reads the current code from the VOL2 pair. Vol2ToSMBVal holds 0x2D
                            // down to 0x01 and then 0x80 to 0xDF, but never 0x00. A read of 0x00
                            // is therefore treated as 0x80, the code that setVol writes as 0, and
                            // both give index 45 with value 105000.
                            pos = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                            if (pos == 0x00)
                                pos = 0x80;

                            pos1 = vt.Vol2ToSMBVal.IndexOf((int)pos);
                            // The index is checked against Vol2 before use. A code not in the list
                            // gives -1, so m_Vol2 keeps its previous value while pos1 is returned
                            // as -1.
                            if (pos1 < System.Linq.Enumerable.Count(vt.Vol2) && pos1 >= 0)
                                m_Vol2 = vt.Vol2[pos1];
                        }
                    }
                    f = m_Vol2;
                    break;

                case (int)SYSTEMINFOR.VA:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VA) != "")
                        {
                            // The VA list holds 0xA3 down to 0x81 and then 0x00 to 0x69. Here 0x80
                            // is the code missing from the list, so it is read as 0x00, the entry
                            // at index 35 worth 95000.
                            pos = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                            if (pos == 0x80)
                                pos = 0x00;
                            pos1 = vt.Vol3ToSMBVal.IndexOf((int)pos);
                            if (pos1 < System.Linq.Enumerable.Count(vt.Vol3) && pos1 >= 0)
                                m_Vol3 = vt.Vol3[pos1];
                        }
                    }
                    f = m_Vol3;
                    break;

                case (int)SYSTEMINFOR.HW_VCC18:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_VCC18) != "")
                        {
                            // Same pattern for the VOL4 pair. Codes run 0xA8 down to 0x81 and then
                            // 0x00 upward, so 0x80 maps to 0x00 at index 40, value 100000.
                            pos = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                            if (pos == 0x80)
                                pos = 0x00;
                            pos1 = vt.Vol4ToSMBVal.IndexOf((int)pos);
                            if (pos1 < System.Linq.Enumerable.Count(vt.Vol4) && pos1 >= 0)
                                m_Vol4 = vt.Vol4[pos1];
                        }
                    }
                    f = m_Vol4;
                    break;

                case (int)SYSTEMINFOR.HW_VCCSA:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_VCCSA) != "")
                        {
                            // For the VOL5 pair, 0x00 sits at index 60 with value 120000, because
                            // the 60 codes 0xBC down to 0x81 come before it.
                            pos = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                            if (pos == 0x80)
                                pos = 0x00;
                            pos1 = vt.Vol5ToSMBVal.IndexOf((int)pos);
                            if (pos1 < System.Linq.Enumerable.Count(vt.Vol5) && pos1 >= 0)
                                m_Vol5 = vt.Vol5[pos1];
                        }
                    }
                    f = m_Vol5;
                    break;

                case (int)SYSTEMINFOR.HW_VCCST:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_VCCST) != "")
                        {
                            // VOL6 pair for the item labelled DRAM voltage. Here 0x00 is index 15
                            // with value 150000. setVol for this item and buildRefVolTable2 both
                            // call this case to learn the current index.
                            pos = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                            if (pos == 0x80)
                                pos = 0x00;
                            pos1 = vt.Vol6ToSMBVal.IndexOf((int)pos);
                            if (pos1 < System.Linq.Enumerable.Count(vt.Vol6) && pos1 >= 0)
                                m_Vol6 = vt.Vol6[pos1];
                        }
                    }
                    f = m_Vol6;
                    break;

                case (int)SYSTEMINFOR.VDDMR:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VDDMR) != "")
                        {
                            // REFVOL1 pair against the DDRRef list. There 0x00 follows the 126
                            // codes 0xFE down to 0x81, so it sits at index 126 with value 250000.
                            pos = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                            if (pos == 0x80)
                                pos = 0x00;
                            pos1 = vt.DDRRefToSMBVal.IndexOf((int)pos);
                            if (pos1 < System.Linq.Enumerable.Count(vt.DDRRef) && pos1 >= 0)
                                m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }
                    f = m_RefVol1;
                    break;

                case (int)SYSTEMINFOR.DdrRef27:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DdrRef27) != "")
                        {
                            // DDRRef2 codes run from 1 upward and then from 128 upward, so 0x00 is
                            // absent and is treated as 0x80. buildRefVolTable2 rebuilds this list,
                            // so the index for a given code depends on the DRAM voltage at build
                            // time.
                            pos = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                            if (pos == 0x00)
                                pos = 0x80;
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)pos);
                            if (pos1 < System.Linq.Enumerable.Count(vt.DDRRef2) && pos1 >= 0)
                                m_RefVol2 = vt.DDRRef2[pos1];
                        }
                    }
                    f = m_RefVol2;
                    break;

                case (int)SYSTEMINFOR.DDR_C1_S0_VREF:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DDR_C1_S0_VREF) != "")
                        {
                            // Reads address REFVOL2_SLV with port REFVOL3_PORT and looks the code
                            // up in the DDRRef2 lists, storing the result in m_RefVol3.
                            pos = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                            if (pos == 0x00)
                                pos = 0x80;
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)pos);
                            if (pos1 < System.Linq.Enumerable.Count(vt.DDRRef2) && pos1 >= 0)
                                m_RefVol3 = vt.DDRRef2[pos1];
                        }
                    }
                    f = m_RefVol3;
                    break;

                case (int)SYSTEMINFOR.VCCSA:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VCCSA) != "")
                        {
                            // REFVOL4 pair, with the same code layout as Vol4: 0xA8 down to 0x81,
                            // then 0x00 to 0x64.
                            pos = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                            if (pos == 0x80)
                                pos = 0x00;
                            pos1 = vt.DDRRef4ToSMBVal.IndexOf((int)pos);
                            if (pos1 < System.Linq.Enumerable.Count(vt.DDRRef4) && pos1 >= 0)
                                m_RefVol4 = vt.DDRRef4[pos1];
                        }
                    }
                    f = m_RefVol4;
                    break;

                case (int)SYSTEMINFOR.VGT:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VGT) != "")
                        {
                            // Same flow as VCL, using the regulator's port 0x01, the [VOL] GPU
                            // flag, the BIOS "CPU GT Voltage " setting and getGTOffset as the
                            // fallback. The result is snapped onto DDRRef5.
                            if (bSupportISL == true)
                            {
                                m_RefVol5 = isl95858.getVolReg(0x80, 0x01);
                                pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                            }
                            else
                            {
                                if (read_INI.IniReadValue("VOL", "GPU").Equals("on") == false)
                                {
                                    sTemp = Class_MSIBIOSDataService.GetBIOSC(ref Temp, "CPU GT Voltage ", "Overclocking", ref flag, "false", "", 1);
                                    if (flag == true)
                                    {
                                        try
                                        {
                                            int BIOS_Vol = (int)Class_LogMessage.StringToInt(sTemp);
                                            m_RefVol5 = BIOS_Vol > 0 ? BIOS_Vol * 100 : getGTOffset();
                                        }
                                        catch (Exception ex)
                                        {
                                            m_RefVol5 = getGTOffset();
                                        }
                                    }
                                    else
                                        m_RefVol5 = getGTOffset();
                                }
                                else
                                    m_RefVol5 = getGTOffset();
                                // As for VCL, whenever the snapped index is in range, m_RefVol5
                                // ends up equal to a DDRRef5 entry, so the cached value is one the
                                // table can select again.
                                pos1 = vt.DDRRef5.IndexOf(Convert.ToInt32(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First()));
                                if (pos1 < vt.DDRRef5.Count && pos1 >= 0)
                                    m_RefVol5 = vt.DDRRef5[pos1];
                            }
                        }
                    }
                    f = m_RefVol5;
                    break;

                case (int)SYSTEMINFOR.HW_VDD18:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_VDD18) != "")
                        {
                            // HW_VDD18, VCH and VC_S1_VREF_OFFSET_4 use three more address and
                            // port pairs with the same layout (0xA8 down to 0x81, then 0x00 to
                            // 0x64). For each of them, 0x80 is mapped to 0x00.
                            pos = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                            if (pos == 0x80)
                                pos = 0x00;
                            pos1 = vt.DDRRef6ToSMBVal.IndexOf((int)pos);
                            if (pos1 < System.Linq.Enumerable.Count(vt.DDRRef6) && pos1 >= 0)
                                m_RefVol6 = vt.DDRRef6[pos1];
                        }
                    }
                    f = m_RefVol6;
                    break;

                case (int)SYSTEMINFOR.VCH:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VCH) != "")
                        {
                            pos = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                            if (pos == 0x80)
                                pos = 0x00;
                            pos1 = vt.DDRRef7ToSMBVal.IndexOf((int)pos);
                            if (pos1 < System.Linq.Enumerable.Count(vt.DDRRef7) && pos1 >= 0)
                                m_RefVol7 = vt.DDRRef7[pos1];
                        }
                    }
                    f = m_RefVol7;
                    break;

                case (int)SYSTEMINFOR.VC_S1_VREF_OFFSET_4:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VC_S1_VREF_OFFSET_4) != "")
                        {
                            pos = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                            if (pos == 0x80)
                                pos = 0x00;
                            pos1 = vt.DDRRef8ToSMBVal.IndexOf((int)pos);
                            if (pos1 < System.Linq.Enumerable.Count(vt.DDRRef8) && pos1 >= 0)
                                m_RefVol8 = vt.DDRRef8[pos1];
                        }
                    }
                    f = m_RefVol8;
                    break;

                case (int)SYSTEMINFOR.VOffset1:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOffset1) != "")
                        {
                            // Offsets are read through getVolOffset with a channel number. The
                            // channels used here (0x00, 0x02, 0x01, 0x03, 0x04, 0x05 for VOffset1
                            // to VOffset6) match the ones setVol passes to setVolOffset. The value
                            // is looked up exactly in a list stepping by 100, so 2500 gives index
                            // 25, and a value not on a 100 step gives -1.
                            m_VolOffset1 = getVolOffset(0x00);
                            pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                        }
                    }
                    f = m_VolOffset1;
                    break;

                case (int)SYSTEMINFOR.VOffset2:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOffset2) != "")
                        {
                            m_VolOffset2 = getVolOffset(0x02);
                            pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                        }
                    }
                    f = m_VolOffset2;
                    break;

                case (int)SYSTEMINFOR.VOffset3:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOffset3) != "")
                        {
                            m_VolOffset3 = getVolOffset(0x01);
                            pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                        }
                    }
                    f = m_VolOffset3;
                    break;

                case (int)SYSTEMINFOR.VOffset4:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOffset4) != "")
                        {
                            m_VolOffset4 = getVolOffset(0x03);
                            pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                        }
                    }
                    f = m_VolOffset4;
                    break;

                case (int)SYSTEMINFOR.VOffset5:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOffset5) != "")
                        {
                            m_VolOffset5 = getVolOffset(0x04);
                            pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                        }
                    }
                    f = m_VolOffset5;
                    break;

                case (int)SYSTEMINFOR.VOffset6:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOffset6) != "")
                        {
                            m_VolOffset6 = getVolOffset(0x05);
                            pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                        }
                    }
                    f = m_VolOffset6;
                    break;

                case (int)SYSTEMINFOR.HW_Vcore:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_Vcore) != "")
                        {
                            // The HW_ cases read monitor channels through hw_GetnVolt and leave
                            // pos1 at 0. The reading is multiplied by 100 and later divided by
                            // 100000, a net division by 1000, so a reading of 1200 returns 1.2.
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                        }
                    }
                    f = (m_HWVol1 * 100);
                    break;

                case (int)SYSTEMINFOR.HW_Vdimm12v_1:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_Vdimm12v_1) != "")
                        {
                            // Retries while the reading is zero or negative. The read happens
                            // before the count test, so there are at most seven reads (count 0 to
                            // 6), and the last one is kept even if it is still not positive. This
                            // channel's reading is doubled first, so a raw 600 is stored as 1200
                            // and returned as 1.2.
                            int count = 0;
                            do
                            {
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2.0f;
                                if (count > 5)
                                    break;
                                count += 1;
                            } while (m_HWVol2 <= 0);
                        }
                    }
                    f = (m_HWVol2 * 100);
                    break;

                case (int)SYSTEMINFOR.HW_Vcc_DDR:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_Vcc_DDR) != "")
                        {
                            int count = 0;
                            do
                            {
                                // Same retry loop on channel 0x86, without doubling. HW_VCC_12V
                                // and HW_VCC_DDR_1 below read the same channel with the same loop,
                                // each into its own cache field.
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (count > 5)
                                    break;
                                count += 1;
                            } while (m_HWVol3 <= 0);
                        }
                    }
                    f = (m_HWVol3 * 100);
                    break;

                case (int)SYSTEMINFOR.HW_VCC_1:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_VCC_1) != "")
                        {
                            int count = 0;
                            do
                            {
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                                if (count > 5)
                                    break;
                                count += 1;
                            } while (m_HWVol4 <= 0);
                        }
                    }
                    f = (m_HWVol4 * 100);
                    break;

                case (int)SYSTEMINFOR.HW_VCC_5V:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_VCC_5V) != "")
                        {
                            int count = 0;
                            do
                            {
                                // Doubled like HW_Vdimm12v_1, on channel 0x80.
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2.0f;
                                if (count > 5)
                                    break;
                                count += 1;
                            } while (m_HWVol5 <= 0);
                        }
                    }
                    f = (m_HWVol5 * 100);
                    break;

                case (int)SYSTEMINFOR.HW_VCC_12V:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_VCC_12V) != "")
                        {
                            int count = 0;
                            do
                            {
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (count > 5)
                                    break;
                                count += 1;
                            } while (m_HWVol6 <= 0);
                        }
                    }
                    f = (m_HWVol6 * 100);
                    break;

                case (int)SYSTEMINFOR.HW_VCC_DDR_1:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_VCC_DDR_1) != "")
                        {
                            int count = 0;
                            do
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (count > 5)
                                    break;
                                count += 1;
                            } while (m_HWVol7 <= 0);
                        }
                    }
                    f = (m_HWVol7 * 100);
                    break;



            }
            // Every case exits through this one scaling, 100000 table units per returned unit. For
            // example, a Vol1 entry of 120000 returns 1.2.
            return (f / 100000);
        }

        /// <summary>
        /// Returns the index of each item's default entry as a double. It returns -1 for an item
        /// without a case, or when the default is not found in the list. Only GPU_RATIO checks a
        /// SystemInfor label here.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double pos = -1.0;

            switch (Vol)
            {
                case (int)SYSTEMINFOR.RV:

                    float ringMut = 0;
                    ringMut = getDefaultRingMutilper();
                    // Multipliers that truncate to 0 or 83 give index 0. Any other value is cast
                    // to int and back before the lookup, so 35.5 looks up 35.0.
                    if ((int)ringMut == 0 || (int)ringMut == 83)
                    {
                        pos = 0x00;
                    }
                    else
                    {
                        pos = vt.RingRatio.IndexOf((float)((int)ringMut));
                    }

                    break;

                case (int)SYSTEMINFOR.CLR:
                    int ratio1 = 0;
                    int ratio2 = 0;
                    // ratio1, the first value filled by getCPUMaxMinNonTurboRatio, is located in
                    // the Multiplier list. ratio2 is not used for the lookup.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref ratio1, ref ratio2);
                    pos = vt.Multiplier.IndexOf((float)ratio1);
                    break;

                case (int)SYSTEMINFOR.GPU_RATIO:
                    // Gated by the GPU_RATIO_1 label, which this class returns as "1". The ratio
                    // is read from a fixed memory address through readMemory and then located in
                    // GPURatio.
                    if (SystemInfor((int)SYSTEMINFOR.GPU_RATIO_1) != "")
                    {
                        int ratio = 0x00;
                        ratio = Class_PELRAVELCommService.readMemory(0xFED15998);
                        pos = Convert.ToDouble(vt.GPURatio.IndexOf(ratio));
                    }
                    break;

                case (int)SYSTEMINFOR.VCL:
                    long defVol1 = 120000;
                    // buildVolTable1 puts -1 at index 0, so once the list is built the default is
                    // that -1 entry at index 0. 120000 is used only if the first entry is not
                    // negative. An empty Vol1 makes the [0] access throw.
                    if (vt.Vol1[0] < 0) defVol1 = -1;
                    pos = vt.Vol1.IndexOf(defVol1);//120000
                    break;

                case (int)SYSTEMINFOR.VI:
                    // Defaults are looked up by code. In the VI list, 0x80 is index 45, value
                    // 105000.
                    pos = vt.Vol2ToSMBVal.IndexOf((int)0x80);
                    break;

                case (int)SYSTEMINFOR.VA:
                    // 0x00 gives index 35 (95000) for VA, 40 (100000) for HW_VCC18, 60 (120000)
                    // for HW_VCCSA and 15 (150000) for HW_VCCST.
                    pos = vt.Vol3ToSMBVal.IndexOf((int)0x00);
                    break;

                case (int)SYSTEMINFOR.HW_VCC18:
                    pos = vt.Vol4ToSMBVal.IndexOf((int)0x00);
                    break;

                case (int)SYSTEMINFOR.HW_VCCSA:
                    pos = vt.Vol5ToSMBVal.IndexOf((int)0x00);
                    break;

                case (int)SYSTEMINFOR.HW_VCCST:
                    pos = vt.Vol6ToSMBVal.IndexOf((int)0x00);
                    break;

                case (int)SYSTEMINFOR.VDDMR:
                    // 0x00 is index 126 (250000) in DDRRef. When that list was never filled, the
                    // lookup returns -1.
                    pos = vt.DDRRefToSMBVal.IndexOf((int)0x00);
                    break;

                case (int)SYSTEMINFOR.DdrRef27:
                case (int)SYSTEMINFOR.DDR_C1_S0_VREF:
                    // Both items share the DDRRef2 lists, and the index of 0x80 depends on the
                    // last buildRefVolTable2 run. With a DRAM entry of 150000 its first loop adds
                    // 126 codes, so 0x80 is index 126. With the 60000 fallback it adds 96, giving
                    // index 96.
                    pos = vt.DDRRef2ToSMBVal.IndexOf((int)0x80);
                    break;

                case (int)SYSTEMINFOR.VCCSA:
                    pos = vt.DDRRef4ToSMBVal.IndexOf((int)0x00);
                    break;

                case (int)SYSTEMINFOR.VGT:
                    long defVol5 = 100000;
                    // Same rule as VCL: DDRRef5 starts with -1, so once built the default is index
                    // 0.
                    if (vt.DDRRef5[0] < 0) defVol5 = -1;
                    pos = vt.DDRRef5.IndexOf(defVol5);
                    break;

                case (int)SYSTEMINFOR.HW_VDD18:
                    pos = vt.DDRRef6ToSMBVal.IndexOf((int)0x00);
                    break;

                case (int)SYSTEMINFOR.VCH:
                    pos = vt.DDRRef7ToSMBVal.IndexOf((int)0x00);
                    break;

                case (int)SYSTEMINFOR.VC_S1_VREF_OFFSET_4:
                    pos = vt.DDRRef8ToSMBVal.IndexOf((int)0x00);
                    break;

                case (int)SYSTEMINFOR.VOffset1:
                case (int)SYSTEMINFOR.VOffset2:
                case (int)SYSTEMINFOR.VOffset3:
                case (int)SYSTEMINFOR.VOffset4:
                case (int)SYSTEMINFOR.VOffset5:
                case (int)SYSTEMINFOR.VOffset6:
                    // All six offset items look up 0 in the VolOffset2 list, where it sits at
                    // index 0. The offset builders all produce identical lists, so that index
                    // holds for each of them once filled.
                    pos = vt.VolOffset2.IndexOf((int)0);
                    break;
            }

            return pos;
        }

        /// <summary>
        /// Returns true when the entry at pos in the item's list is at or above its _Upper limit,
        /// or, for FSB, when the entry lies outside 97 to 103. pos must be a valid index, since
        /// List indexing throws otherwise, and unknown items give false. Example: VI index 45 holds
        /// 105000, below 121000, so the result is false; index 61 holds 121000, so the result is
        /// true.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool warning = false;

            switch (Vtype)
            {
                case (int)SYSTEMINFOR._FSB_:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        warning = true;
                    break;

                case (int)SYSTEMINFOR.VCL:
                    if (vt.Vol1[pos] < (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        warning = false;
                    else
                        warning = true;
                    break;

                case (int)SYSTEMINFOR.VI:
                    if (vt.Vol2[pos] < (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        warning = false;
                    else
                        warning = true;
                    break;

                case (int)SYSTEMINFOR.VA:
                    if (vt.Vol3[pos] < (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        warning = false;
                    else
                        warning = true;
                    break;

                case (int)SYSTEMINFOR.HW_VCC18:
                    if (vt.Vol4[pos] < (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        warning = false;
                    else
                        warning = true;
                    break;

                case (int)SYSTEMINFOR.HW_VCCSA:
                    if (vt.Vol5[pos] < (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        warning = false;
                    else
                        warning = true;
                    break;

                case (int)SYSTEMINFOR.HW_VCCST:
                    if (vt.Vol6[pos] < (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        warning = false;
                    else
                        warning = true;
                    break;

                case (int)SYSTEMINFOR.VDDMR:
                    if (vt.DDRRef[pos] < (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        warning = false;
                    else
                        warning = true;
                    break;

                case (int)SYSTEMINFOR.DdrRef27:
                case (int)SYSTEMINFOR.DDR_C1_S0_VREF:
                    if (vt.DDRRef2[pos] < (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        warning = false;
                    else
                        warning = true;
                    break;

                case (int)SYSTEMINFOR.VCCSA:
                    if (vt.DDRRef4[pos] < (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        warning = false;
                    else
                        warning = true;
                    break;

                case (int)SYSTEMINFOR.VGT:
                    if (vt.DDRRef5[pos] < (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        warning = false;
                    else
                        warning = true;
                    break;

                case (int)SYSTEMINFOR.HW_VDD18:
                    if (vt.DDRRef6[pos] < (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        warning = false;
                    else
                        warning = true;
                    break;

                case (int)SYSTEMINFOR.VCH:
                    if (vt.DDRRef7[pos] < (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        warning = false;
                    else
                        warning = true;
                    break;

                case (int)SYSTEMINFOR.VC_S1_VREF_OFFSET_4:
                    if (vt.DDRRef8[pos] < (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        warning = false;
                    else
                        warning = true;
                    break;

                case (int)SYSTEMINFOR.VOffset1:
                // VOffset1 and VOffset2 share the VolOffset2 list and the 5000 limit: index 49
                // (4900) is no warning, index 50 (5000) is.
                case (int)SYSTEMINFOR.VOffset2:
                    if (vt.VolOffset2[pos] < (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        warning = false;
                    else
                        warning = true;
                    break;

                case (int)SYSTEMINFOR.VOffset3:
                    if (vt.VolOffset3[pos] < (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        warning = false;
                    else
                        warning = true;
                    break;

                case (int)SYSTEMINFOR.VOffset4:
                // The last three offsets share VolOffset4 and its 20000 limit, which is reached at
                // index 200.
                case (int)SYSTEMINFOR.VOffset5:
                case (int)SYSTEMINFOR.VOffset6:
                    if (vt.VolOffset4[pos] < (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        warning = false;
                    else
                        warning = true;
                    break;
            }

            return warning;
        }

        /// <summary>
        /// Sets minIndex and maxIndex for an item. For voltage items, minIndex is 0 and maxIndex is
        /// the index of the entry that GetVoltageDiscount ranks first against the item's _Upper
        /// limit. That entry is turned into text and parsed back through a double into an int
        /// before the lookup. A miss sets maxIndex to 0, or to the last index for the offset lists.
        /// Both refs are left untouched for unknown items.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            String Vol = "";
            int v = 0;

            switch (Vtype)
            {
                case (int)SYSTEMINFOR._FSB_:
                    // The FSB bounds are exact lookups of 97 and 103. A missing bound widens the
                    // range to the list's first or last index.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;

                case (int)SYSTEMINFOR.VCL:
                    // For Vol1 with limit 136000: if the entry ranked first is 136000, maxIndex
                    // becomes its index, 153, since -1 occupies index 0 and the steps are 500.
                    Vol = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    // The text round trip ends in an int cast. Entries are built as whole numbers,
                    // so the value is unchanged and the IndexOf finds it.
                    v = (int)Convert.ToDouble(Vol);
                    if (vt.Vol1.IndexOf((int)v) > -1)
                        maxIndex = vt.Vol1.IndexOf((int)v);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.VI:
                    Vol = vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First().ToString();
                    v = (int)Convert.ToDouble(Vol);
                    if (vt.Vol2.IndexOf((int)v) > -1)
                        maxIndex = vt.Vol2.IndexOf((int)v);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.VA:
                    Vol = vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First().ToString();
                    v = (int)Convert.ToDouble(Vol);
                    if (vt.Vol3.IndexOf((int)v) > -1)
                        maxIndex = vt.Vol3.IndexOf((int)v);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.HW_VCC18:
                    Vol = vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First().ToString();
                    v = (int)Convert.ToDouble(Vol);
                    if (vt.Vol4.IndexOf((int)v) > -1)
                        maxIndex = vt.Vol4.IndexOf((int)v);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.HW_VCCSA:
                    Vol = vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First().ToString();
                    v = (int)Convert.ToDouble(Vol);
                    if (vt.Vol5.IndexOf((int)v) > -1)
                        maxIndex = vt.Vol5.IndexOf((int)v);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.HW_VCCST:
                    Vol = vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First().ToString();
                    v = (int)Convert.ToDouble(Vol);
                    if (vt.Vol6.IndexOf((int)v) > -1)
                        maxIndex = vt.Vol6.IndexOf((int)v);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.VDDMR:
                    Vol = vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First().ToString();
                    v = (int)Convert.ToDouble(Vol);
                    if (vt.DDRRef.IndexOf((int)v) > -1)
                        maxIndex = vt.DDRRef.IndexOf((int)v);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DdrRef27:
                case (int)SYSTEMINFOR.DDR_C1_S0_VREF:
                    Vol = vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First().ToString();
                    v = (int)Convert.ToDouble(Vol);
                    if (vt.DDRRef2.IndexOf((int)v) > -1)
                        maxIndex = vt.DDRRef2.IndexOf((int)v);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.VCCSA:
                    Vol = vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First().ToString();
                    v = (int)Convert.ToDouble(Vol);
                    if (vt.DDRRef4.IndexOf((int)v) > -1)
                        maxIndex = vt.DDRRef4.IndexOf((int)v);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.VGT:
                    Vol = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First().ToString();
                    v = (int)Convert.ToDouble(Vol);
                    if (vt.DDRRef5.IndexOf((int)v) > -1)
                        maxIndex = vt.DDRRef5.IndexOf((int)v);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.HW_VDD18:
                    Vol = vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First().ToString();
                    v = (int)Convert.ToDouble(Vol);
                    if (vt.DDRRef6.IndexOf((int)v) > -1)
                        maxIndex = vt.DDRRef6.IndexOf((int)v);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.VCH:
                    Vol = vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First().ToString();
                    v = (int)Convert.ToDouble(Vol);
                    if (vt.DDRRef7.IndexOf((int)v) > -1)
                        maxIndex = vt.DDRRef7.IndexOf((int)v);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.VC_S1_VREF_OFFSET_4:
                    Vol = vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First().ToString();
                    v = (int)Convert.ToDouble(Vol);
                    if (vt.DDRRef8.IndexOf((int)v) > -1)
                        maxIndex = vt.DDRRef8.IndexOf((int)v);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.VOffset1:
                case (int)SYSTEMINFOR.VOffset2:
                    // The first two offsets use VolOffset1 and the 5000 limit. If the ranked entry
                    // is in the list, maxIndex is its index, 50 for 5000; otherwise it is the last
                    // index, 990 for a full list.
                    Vol = vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First().ToString();
                    v = (int)Convert.ToDouble(Vol);
                    if (vt.VolOffset1.IndexOf((int)v) > -1)
                        maxIndex = vt.VolOffset1.IndexOf((int)v);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.VOffset3:
                    Vol = vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First().ToString();
                    v = (int)Convert.ToDouble(Vol);
                    if (vt.VolOffset3.IndexOf((int)v) > -1)
                        maxIndex = vt.VolOffset3.IndexOf((int)v);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.VOffset4:
                case (int)SYSTEMINFOR.VOffset5:
                case (int)SYSTEMINFOR.VOffset6:
                    Vol = vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First().ToString();
                    v = (int)Convert.ToDouble(Vol);
                    if (vt.VolOffset4.IndexOf((int)v) > -1)
                        maxIndex = vt.VolOffset4.IndexOf((int)v);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Fills Vol1 with a leading -1 followed by 60000 up to 155000 in steps of 500, 192 entries
        /// in all. Value v sits at index 1 + (v - 60000) / 500, so 120000 is index 121. The loop
        /// stops only when an entry equals Min exactly, so Min minus Max must stay a multiple of
        /// 500. No code list is built, because setVol sends Vol1 values as they are.
        /// </summary>
        private void buildVolTable1()
        {
            long Max = 60000;
            long Min = 155000;
            long defVol = 0;
            int j = 0;
            // Index 0 holds -1, the entry getVolDefault returns for VCL whenever the list is
            // built.
            vt.Vol1.Add(-1);
            do
            {
                defVol = Max + (500 * j);
                vt.Vol1.Add(defVol);            //[Vol1]SMBus 0x80
                j++;
            } while (defVol != Min);
        }

        /// <summary>
        /// Builds the VI lists in step, so index k of Vol2ToSMBVal holds the register code for
        /// Vol2[k]. Dividing by -44 and taking Abs turns (i - 0x2D) * 44000 into (0x2D - i) * 1000.
        /// Codes 0x2D down to 0x01 therefore give 60000 to 104000, and codes 0x80 to 0xDF give
        /// 105000 to 200000: 141 entries ascending by 1000.
        /// </summary>
        private void buildVolTable2()
        {
            for (int i = 0x2D; i >= 0x01; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(60000 + (Math.Abs((i - 0x2D) * (44000) / (-44))));
            }
            for (int i = 0x80; i <= 0xDF; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(105000 + (Math.Abs((i - 0x80) * (95000) / (95))));
            }
        }

        /// <summary>
        /// Same shape for VA: 0xA3 down to 0x81 give 60000 to 94000, then 0x00 to 0x69 give 95000
        /// to 200000, 141 entries. Dividing by 105 is exact, so the steps are 1000.
        /// </summary>
        private void buildVolTable3()
        {
            for (int i = 0xA3; i >= 0x81; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(60000 + (Math.Abs((i - 0xA3) * (34000) / (-34))));
            }
            for (int i = 0x00; i <= 0x69; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000 + (Math.Abs((i * (105000) / (105)))));
            }
        }

        /// <summary>
        /// HW_VCC18: 0xA8 down to 0x81 give 60000 to 99000 (40 entries), then 0x00 to 0x64 give
        /// 100000 to 200000, 141 entries in all.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 0xA8; i >= 0x81; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + (Math.Abs((i - 0xA8) * (39000) / (-39))));
            }
            for (int i = 0x00; i <= 0x64; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + (Math.Abs((i * (100000) / (100)))));
            }
        }

        /// <summary>
        /// HW_VCCSA: 0xBC down to 0x81 give 60000 to 119000, then 0x00 to 0x50 give 120000 to
        /// 200000, 141 entries in all.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 0xBC; i >= 0x81; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + (Math.Abs((i - 0xBC) * (59000) / (-59))));
            }
            for (int i = 0x00; i <= 0x50; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + (Math.Abs((i * (80000) / (80)))));
            }
        }

        /// <summary>
        /// HW_VCCST: 0x8F down to 0x81 give 135000 to 149000, then 0x00 to 0x1E give 150000 to
        /// 180000, 46 entries. setVol moves through these indices at most five at a time.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 0x8F; i >= 0x81; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(135000 + (Math.Abs((i - 0x8F) * (14000) / (-14))));
            }
            for (int i = 0x00; i <= 0x1E; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(150000 + (Math.Abs((i * (30000) / (30)))));
            }
        }

        /// <summary>
        /// Each offset list pairs codes 0 to 990 with values 0 to 99000 in steps of 100, 991
        /// entries. The six offset builders differ only in which lists they fill.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0x00; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100);
            }
        }

        private void buildVolOffsetTable2()
        {
            for (int i = 0x00; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100);
            }
        }

        private void buildVolOffsetTable3()
        {
            for (int i = 0x00; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100);
            }
        }

        private void buildVolOffsetTable4()
        {
            for (int i = 0x00; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100);
            }
        }

        private void buildVolOffsetTable5()
        {
            for (int i = 0x00; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100);
            }
        }

        private void buildVolOffsetTable6()
        {
            for (int i = 0x00; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
            }
        }
        /// <summary>
        /// Fills the tables for one item and is called once per index by the constructor's
        /// Parallel.For. Ratio tables are built only while empty, FSB on every call, and voltage
        /// tables only when SystemInfor gives a non-empty label. With this class's labels, the VI,
        /// VA, HW_VCC18, HW_VCCSA, VDDMR, DdrRef27, DDR_C1_S0_VREF, VCCSA, HW_VDD18,
        /// VC_S1_VREF_OFFSET_4 and offset builders are skipped, and VCL and VGT depend on sMB
        /// containing "Z1".
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {

                case (int)SYSTEMINFOR.GPU_RATIO:
                    // The Count checks stop an already filled ratio list from being appended to
                    // again. The voltage builders other than buildRefVolTable2 append without
                    // clearing, so a second call would double those lists.
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;

                case (int)SYSTEMINFOR.CLR:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;

                case (int)SYSTEMINFOR.RV:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;

                case (int)SYSTEMINFOR._FSB_:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;

                case (int)SYSTEMINFOR.VCL:
                    if (SystemInfor((int)SYSTEMINFOR.VCL) != "")
                        buildVolTable1();
                    break;

                case (int)SYSTEMINFOR.VI:
                    if (SystemInfor((int)SYSTEMINFOR.VI) != "")
                        buildVolTable2();
                    break;

                case (int)SYSTEMINFOR.VA:
                    if (SystemInfor((int)SYSTEMINFOR.VA) != "")
                        buildVolTable3();
                    break;

                case (int)SYSTEMINFOR.HW_VCC18:
                    if (SystemInfor((int)SYSTEMINFOR.HW_VCC18) != "")
                        buildVolTable4();
                    break;

                case (int)SYSTEMINFOR.HW_VCCSA:
                    if (SystemInfor((int)SYSTEMINFOR.HW_VCCSA) != "")
                        buildVolTable5();
                    break;

                case (int)SYSTEMINFOR.HW_VCCST:
                    if (SystemInfor((int)SYSTEMINFOR.HW_VCCST) != "")
                        buildVolTable6();
                    break;

                case (int)SYSTEMINFOR.VDDMR:
                    if (SystemInfor((int)SYSTEMINFOR.VDDMR) != "")
                        buildRefVolTable();
                    break;

                case (int)SYSTEMINFOR.DdrRef27:
                    if (SystemInfor((int)SYSTEMINFOR.DdrRef27) != "")
                        buildRefVolTable2();
                    break;

                case (int)SYSTEMINFOR.DDR_C1_S0_VREF:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_C1_S0_VREF) != "")
                        buildRefVolTable3();
                    break;

                case (int)SYSTEMINFOR.VCCSA:
                    if (SystemInfor((int)SYSTEMINFOR.VCCSA) != "")
                        buildRefVolTable4();
                    break;

                case (int)SYSTEMINFOR.VGT:
                    if (SystemInfor((int)SYSTEMINFOR.VGT) != "")
                        buildRefVolTable5();
                    break;

                case (int)SYSTEMINFOR.HW_VDD18:
                    if (SystemInfor((int)SYSTEMINFOR.HW_VDD18) != "")
                        buildRefVolTable6();
                    break;

                case (int)SYSTEMINFOR.VCH:
                    if (SystemInfor((int)SYSTEMINFOR.VCH) != "")
                        buildRefVolTable7();
                    break;

                case (int)SYSTEMINFOR.VC_S1_VREF_OFFSET_4:
                    if (SystemInfor((int)SYSTEMINFOR.VC_S1_VREF_OFFSET_4) != "")
                        buildRefVolTable8();
                    break;

                case (int)SYSTEMINFOR.VOffset1:
                    if (SystemInfor((int)SYSTEMINFOR.VOffset1) != "")
                        buildVolOffsetTable1();
                    break;

                case (int)SYSTEMINFOR.VOffset2:
                    if (SystemInfor((int)SYSTEMINFOR.VOffset2) != "")
                        buildVolOffsetTable2();
                    break;

                case (int)SYSTEMINFOR.VOffset3:
                    if (SystemInfor((int)SYSTEMINFOR.VOffset3) != "")
                        buildVolOffsetTable3();
                    break;

                case (int)SYSTEMINFOR.VOffset4:
                    if (SystemInfor((int)SYSTEMINFOR.VOffset4) != "")
                        buildVolOffsetTable4();
                    break;

                case (int)SYSTEMINFOR.VOffset5:
                    if (SystemInfor((int)SYSTEMINFOR.VOffset5) != "")
                        buildVolOffsetTable5();
                    break;

                case (int)SYSTEMINFOR.VOffset6:
                    if (SystemInfor((int)SYSTEMINFOR.VOffset6) != "")
                        buildVolOffsetTable6();
                    break;

                case (int)SYSTEMINFOR.CPU_FAN_Threshold:
                    // Adds 50 labels, "100 rpm" up to "5000 rpm", one per 100 rpm step.
                    for (int i = 0x01; i <= 50; i++)
                    {
                        String rpm = (i * 100) + " rpm";
                        csFanThreshold.Add(rpm);
                    }
                    break;

                // Both fan mode cases append the same four strings, so when both indices run,
                // csFanCtl holds them twice, in whatever order the threads reach them.
                case (int)SYSTEMINFOR.FAN1_MODE:
                case (int)SYSTEMINFOR.FAN2_MODE:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }

        }

        /// <summary>
        /// VDDMR lists: codes 0xFE down to 0x81 give 124000 to 249000 in steps of 1000 (126
        /// entries), then 0x00 to 0x7F give 250000 to 377000 (128 entries).
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 0xFE; i >= 0x81; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + (Math.Abs((i - 0xFE) * (125000) / (-125))));
            }
            for (int i = 0x00; i <= 0x7F; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + (Math.Abs((i * (127000) / (127)))));
            }
        }

        /// <summary>
        /// Builds the DDRRef2 lists around half of the current DRAM voltage. It reads the VOL6 code
        /// through getVol and takes half of that Vol6 entry as _2_Upper. It falls back to 60000
        /// when the index is -1, which also happens when the Vol6 lists are still empty. The lists
        /// are cleared first, so calling it again replaces rather than appends.
        /// </summary>
        private void buildRefVolTable2()
        {
            int vol = 0;
            getVol((int)SYSTEMINFOR.HW_VCCST, ref vol, true);
            long _2_Upper = vol >= 0 ? (vt.Vol6[vol] / 2) : 60000;
            long _2_Lower = 0x01;
            // M_1250 is the last value of the lower run, one 500 step below _2_Upper. For example,
            // a Vol6 entry of 150000 gives _2_Upper 75000 and M_1250 74500.
            long M_1250 = _2_Upper - 500;

            long Muti_Lower = 128;
            long Muti_Upper = _2_Upper;

            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            // The lower run has one entry per 500 from 12000 to M_1250: (74500 - 12000) / 500 + 1
            // = 126. Codes count down from _FixCount to 1, capped at 127. The divisor _2_Lower -
            // _FixCount is negative, so Abs yields 12000 + (_FixCount - i) * 500.
            int _FixCount = (int)((M_1250 - 12000) / 500) + 1;
            for (int i = _FixCount; i >= _2_Lower; i--)
            {
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                vt.DDRRef2.Add(12000 + Math.Abs((i - _FixCount) * (M_1250 - 12000) / (_2_Lower - _FixCount)));
            }
            // The upper run starts at code 128 and covers _2_Upper to 123500 in steps of 500. With
            // 75000 that is 97 steps, so _MutiCount is 225 and codes 128 to 225 give 75000 to
            // 123500. With the 60000 fallback _MutiCount is 255, which the cap turns into a second
            // code 254; IndexOf on 254 returns the first of the two.
            int _MutiCount = (int)((123500 - Muti_Upper) / 500) + (int)Muti_Lower;
            for (int i = (int)Muti_Lower; i <= _MutiCount; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef2.Add(Muti_Upper + Math.Abs((i - Muti_Lower) * (123500 - Muti_Upper) / (_MutiCount - Muti_Lower)));
            }
        }

        /// <summary>
        /// Fills the DDRRef3 lists. Codes 0x60 down to 0x01 give 12000 to 59500 in steps of 500,
        /// then 0x80 to 0xFF give 60000 to 123500. These are the same values buildRefVolTable2
        /// produces with its 60000 fallback, without the cap at 254.
        /// </summary>
        private void buildRefVolTable3()
        {
            for (int i = 0x60; i >= 0x01; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + (Math.Abs((i - 0x60) * (47500) / (-95))));
            }
            for (int i = 0x80; i <= 0xFF; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + (Math.Abs((i - 0x80) * (63500) / (127))));
            }
        }

        /// <summary>
        /// VCCSA lists, with the same codes and values as Vol4: code 0x00 is at index 40 with value
        /// 100000.
        /// </summary>
        private void buildRefVolTable4()
        {
            for (int i = 0xA8; i >= 0x81; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + (Math.Abs((i - 0xA8) * (39000) / (-39))));
            }
            for (int i = 0x00; i <= 0x64; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + (Math.Abs((i * (100000) / (100)))));
            }
        }

        /// <summary>
        /// Same list as Vol1, used for the GT voltage: -1 at index 0, then 60000 to 155000 in steps
        /// of 500. Values go to setGTVol or setVolReg directly, so no code list exists.
        /// </summary>
        private void buildRefVolTable5()            //VGT
        {
            long Max = 60000;
            long Min = 155000;
            long defVol = 0;
            int j = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                defVol = Max + (500 * j);
                vt.DDRRef5.Add(defVol);
                j++;
            } while (defVol != Min);
        }

        /// <summary>
        /// HW_VDD18 lists, with the same layout and values as Vol4 and DDRRef4.
        /// </summary>
        private void buildRefVolTable6()
        {
            for (int i = 0xA8; i >= 0x81; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + (Math.Abs((i - 0xA8) * (39000) / (-39))));
            }
            for (int i = 0x00; i <= 0x64; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + (Math.Abs((i * (100000) / (100)))));
            }
        }

        /// <summary>
        /// VCH lists, again with the Vol4 layout: 0xA8 down to 0x81 for 60000 to 99000, then 0x00
        /// to 0x64 for 100000 to 200000.
        /// </summary>
        private void buildRefVolTable7()
        {
            for (int i = 0xA8; i >= 0x81; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(60000 + (Math.Abs((i - 0xA8) * (39000) / (-39))));
            }
            for (int i = 0x00; i <= 0x64; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(100000 + (Math.Abs((i * (100000) / (100)))));
            }
        }

        /// <summary>
        /// VC_S1_VREF_OFFSET_4 lists, with the same Vol4 layout; getVol reads them through the
        /// REFVOL8 pair.
        /// </summary>
        private void buildRefVolTable8()
        {
            for (int i = 0xA8; i >= 0x81; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + (Math.Abs((i - 0xA8) * (39000) / (-39))));
            }
            for (int i = 0x00; i <= 0x64; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(100000 + (Math.Abs((i * (100000) / (100)))));
            }
        }
        /// <summary>
        /// Applies list entry pos for an item. pos must be a valid index of the lists used, since
        /// List indexing throws otherwise. Items with an empty SystemInfor label are skipped,
        /// except that the VDDMR and the two DDR reference items still make their GPIO call first.
        /// Unknown items do nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RV:
                    if (SystemInfor((int)SYSTEMINFOR.RV) != "")
                        setRingMutilper((vt.RingRatio[pos]));
                    break;

                case (int)SYSTEMINFOR.VCL:
                    if (SystemInfor((int)SYSTEMINFOR.VCL) != "")
                    {
                        // With the regulator, the Vol1 value goes straight to port 0x00. Otherwise
                        // the value is applied through setVol1 and setRingVol, and the INI [VOL]
                        // CPU flag is set to "on", which makes later getVol calls use
                        // getVCoreOffset instead of the BIOS setting. The entry at index 0 is
                        // passed on as -1.
                        if (bSupportISL == true)
                        {
                            isl95858.setVolReg(0x80, (int)vt.Vol1[pos], 0x00);
                        }
                        else
                        {
                            setVol1((int)vt.Vol1[pos]);
                            setRingVol((int)vt.Vol1[pos]);
                            read_INI.IniWriteValue("VOL", "CPU", "on");
                        }
                    }
                    break;

                case (int)SYSTEMINFOR.VI:
                    // The code 0x80 is written as 0, the inverse of getVol's read mapping. For VI
                    // and the DDRRef2 items 0x80 is in the list. The lists that run from 0x81
                    // downward and from 0x00 upward never contain it, so their codes are written
                    // unchanged.
                    if (SystemInfor((int)SYSTEMINFOR.VI) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, (int)vt.Vol2ToSMBVal[pos] == 0x80 ? 0 : (int)vt.Vol2ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.VA:
                    if (SystemInfor((int)SYSTEMINFOR.VA) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, (int)vt.Vol3ToSMBVal[pos] == 0x80 ? 0 : (int)vt.Vol3ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.HW_VCC18:
                    if (SystemInfor((int)SYSTEMINFOR.HW_VCC18) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, (int)vt.Vol4ToSMBVal[pos] == 0x80 ? 0 : (int)vt.Vol4ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.HW_VCCSA:
                    if (SystemInfor((int)SYSTEMINFOR.HW_VCCSA) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, (int)vt.Vol5ToSMBVal[pos] == 0x80 ? 0 : (int)vt.Vol5ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.HW_VCCST:
                    if (SystemInfor((int)SYSTEMINFOR.HW_VCCST) != "")
                    {
                        // This is the current position read back from the device. If the code is
                        // not in the table it is -1, and pos is then written directly.
                        int preVol = 0;
                        getVol((int)SYSTEMINFOR.HW_VCCST, ref preVol, true);
                        if (preVol < 0) preVol = pos;
                        // Moves towards the target at most five list positions per write. Example:
                        // going from index 10 to 22 writes the codes for 15, 20 and 22, and going
                        // from 22 to 10 writes those for 17, 12 and 10. When pos already equals
                        // the current index, a single write of pos happens.
                        if (pos >= preVol)
                        {
                            do
                            {
                                preVol = pos > (preVol + 5) ? (preVol + 5) : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (int)vt.Vol6ToSMBVal[preVol] == 0x80 ? 0 : (int)vt.Vol6ToSMBVal[preVol]);
                            }
                            while (pos != preVol);
                        }
                        else
                        {
                            do
                            {
                                preVol = pos < (preVol - 5) ? (preVol - 5) : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (int)vt.Vol6ToSMBVal[preVol] == 0x80 ? 0 : (int)vt.Vol6ToSMBVal[preVol]);
                            }
                            while (pos != preVol);
                        }
                    }
                    break;

                case (int)SYSTEMINFOR.VDDMR:
                    // The GPIO call runs before the label check, so it is issued even when the
                    // item's label is empty, as it is for VDDMR in this class.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0x00, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.VDDMR) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, (int)vt.DDRRefToSMBVal[pos] == 0x80 ? 0 : (int)vt.DDRRefToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DdrRef27:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0x00, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DdrRef27) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, (int)vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : (int)vt.DDRRef2ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DDR_C1_S0_VREF:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0x00, -1, -1, -1);
                    // Writes through the REFVOL3 pair using the DDRRef2 code list, the same list
                    // getVol reads for this item.
                    if (SystemInfor((int)SYSTEMINFOR.DDR_C1_S0_VREF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, (int)vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : (int)vt.DDRRef2ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.VCCSA:
                    if (SystemInfor((int)SYSTEMINFOR.VCCSA) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, (int)vt.DDRRef4ToSMBVal[pos] == 0x80 ? 0 : (int)vt.DDRRef4ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.VGT:
                    if (SystemInfor((int)SYSTEMINFOR.VGT) != "")
                    {
                        // As for VCL, but on port 0x01 with setGTVol and the [VOL] GPU flag;
                        // getVol then uses that flag to skip the BIOS GT setting.
                        if (bSupportISL == true)
                        {
                            isl95858.setVolReg(0x80, (int)vt.DDRRef5[pos], 0x01);
                        }
                        else
                        {
                            setGTVol((int)vt.DDRRef5[pos]);
                            read_INI.IniWriteValue("VOL", "GPU", "on");
                        }
                    }
                    break;

                case (int)SYSTEMINFOR.HW_VDD18:
                    if (SystemInfor((int)SYSTEMINFOR.HW_VDD18) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, (int)vt.DDRRef6ToSMBVal[pos] == 0x80 ? 0 : (int)vt.DDRRef6ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.VCH:
                    if (SystemInfor((int)SYSTEMINFOR.VCH) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, (int)vt.DDRRef7ToSMBVal[pos] == 0x80 ? 0 : (int)vt.DDRRef7ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.VC_S1_VREF_OFFSET_4:
                    if (SystemInfor((int)SYSTEMINFOR.VC_S1_VREF_OFFSET_4) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, (int)vt.DDRRef8ToSMBVal[pos] == 0x80 ? 0 : (int)vt.DDRRef8ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.VOffset1:
                    if (SystemInfor((int)SYSTEMINFOR.VOffset1) != "")
                        setVolOffset(0x00,(int)vt.VolOffset1[pos]);
                    break;

                case (int)SYSTEMINFOR.VOffset2:
                    if (SystemInfor((int)SYSTEMINFOR.VOffset2) != "")
                        setVolOffset(0x02, (int)vt.VolOffset2[pos]);
                    break;

                case (int)SYSTEMINFOR.VOffset3:
                    if (SystemInfor((int)SYSTEMINFOR.VOffset3) != "")
                        setVolOffset(0x01, (int)vt.VolOffset3[pos]);
                    break;

                case (int)SYSTEMINFOR.VOffset4:
                    if (SystemInfor((int)SYSTEMINFOR.VOffset4) != "")
                        setVolOffset(0x03, (int)vt.VolOffset4[pos]);
                    break;

                case (int)SYSTEMINFOR.VOffset5:
                    if (SystemInfor((int)SYSTEMINFOR.VOffset5) != "")
                        setVolOffset(0x04, (int)vt.VolOffset5[pos]);
                    break;

                case (int)SYSTEMINFOR.VOffset6:
                    if (SystemInfor((int)SYSTEMINFOR.VOffset6) != "")
                        setVolOffset(0x05, (int)vt.VolOffset6[pos]);
                    break;
            }


        }

        /// <summary>
        /// Returns a label or flag string per item, with an empty string meaning the item is
        /// unavailable. getVol, setVol, getVolDefault and buildTable test for empty before using an
        /// item, and unknown items return empty.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            String s = "";
            byte tmp;
            switch (info)
            {
                case (int)SYSTEMINFOR.CPU_VENDORS:
                    s = "Intel";
                    break;

                case (int)SYSTEMINFOR.MB_VENDORS:
                    s = sMB;
                    break;

                case (int)SYSTEMINFOR.CPU_VENDORS1:
                    s = "Intel";
                    break;

                case (int)SYSTEMINFOR.MB_VENDORS1:
                    s = sMB;
                    break;

                case (int)SYSTEMINFOR.CHIP_VENDORS:
                    s = "Nuvoton";
                    break;

                case (int)SYSTEMINFOR.CHIP_NAME:
                    s = "NCT5563D";
                    break;

                case (int)SYSTEMINFOR.RV:
                    // Ring ratio is offered only when CPU.LockMailBox() returns false and the last
                    // Multiplier entry equals 83.0f. In that case Multiplier must be non-empty,
                    // since index Count - 1 would otherwise be -1 and throw.
                    s = CPU.LockMailBox() ? "" : vt.Multiplier[vt.Multiplier.Count - 1].Equals(83.0f) ? "Ring Ratio" : "";
                    break;

                case (int)SYSTEMINFOR.CLR:
                    s = "CPU Ratio";
                    break;

                case (int)SYSTEMINFOR.GPU_RATIO_1:
                    s = "1";
                    break;

                case (int)SYSTEMINFOR.GPU_RATIO_2:
                    s = "1";
                    break;

                case (int)SYSTEMINFOR._FSB_:
                    break;

                case (int)SYSTEMINFOR.HW_Sensor1:
                    s = "1";
                    break;

                case (int)SYSTEMINFOR.HW_Sensor2:
                    s = "1";
                    break;

                case (int)SYSTEMINFOR.VCL:
                    // VCL, VGT and DDR_54_OK depend on the board string sMB containing "Z1";
                    // without it they return empty and are switched off.
                    s = sMB.Contains("Z1") ? "CPU Core voltage" : "";
                    break;

                case (int)SYSTEMINFOR.VI:
                    break;

                case (int)SYSTEMINFOR.VA:
                    break;

                case (int)SYSTEMINFOR.HW_VCC18:
                    break;

                case (int)SYSTEMINFOR.HW_VCCSA:
                    break;

                case (int)SYSTEMINFOR.HW_VCCST:
                    // HW_VCCST always has a label, so getVol reads it whenever bHWAction is true;
                    // buildRefVolTable2 and setVol depend on that read.
                    s = "DRAM voltage";
                    break;

                case (int)SYSTEMINFOR.DDR_VREF:
                    s = "DDR VREF";
                    break;

                case (int)SYSTEMINFOR.VDDMR:
                    break;

                case (int)SYSTEMINFOR.DdrRef27:
                    break;

                case (int)SYSTEMINFOR.DDR_C1_S0_VREF:
                    break;

                case (int)SYSTEMINFOR.VCCSA:
                    break;

                case (int)SYSTEMINFOR.VGT:
                    s = sMB.Contains("Z1") ? "GT voltage" : "";
                    break;

                case (int)SYSTEMINFOR.HW_VDD18:
                    break;

                case (int)SYSTEMINFOR.VCH:
                    s = "PCH voltage";
                    break;

                case (int)SYSTEMINFOR.VC_S1_VREF_OFFSET_4:
                    break;

                case (int)SYSTEMINFOR.VOffset1:
                    break;

                case (int)SYSTEMINFOR.VOffset2:
                    break;

                case (int)SYSTEMINFOR.VOffset3:
                    break;

                case (int)SYSTEMINFOR.VOffset4:
                    break;

                case (int)SYSTEMINFOR.VOffset5:
                    break;

                case (int)SYSTEMINFOR.VOffset6:
                    break;

                case (int)SYSTEMINFOR.HW_Vcore:
                case (int)SYSTEMINFOR.HW_Vdimm12v_1:
                case (int)SYSTEMINFOR.HW_Vcc_DDR:
                case (int)SYSTEMINFOR.HW_VCC_1:
                case (int)SYSTEMINFOR.HW_VCC_5V:
                case (int)SYSTEMINFOR.HW_VCC_12V:
                case (int)SYSTEMINFOR.HW_VCC_DDR_1:
                    break;

                case (int)SYSTEMINFOR.CPU_FAN_Threshold:
                    break;

                case (int)SYSTEMINFOR.FAN1_MODE:
                    s = "CPU fan 1";
                    break;

                case (int)SYSTEMINFOR.FAN2_MODE:
                    break;

                case (int)SYSTEMINFOR.FAN3_MODE:
                    s = "SYS fan 1";
                    break;

                case (int)SYSTEMINFOR.FAN4_MODE:
                    break;

                case (int)SYSTEMINFOR.FAN5_MODE:
                    break;

                case (int)SYSTEMINFOR.FAN6_MODE:
                    break;

                case (int)SYSTEMINFOR.DDR_85_OK:
                    s = "1";
                    break;

                case (int)SYSTEMINFOR.DDR_54_OK:
                    s = sMB.Contains("Z1") ? "1" : "";
                    break;

                case (int)SYSTEMINFOR.EPU:
                    s = "1";
                    break;

                case (int)SYSTEMINFOR.OC_From_OSD:
                    s = "CPU";
                    break;

                case (int)SYSTEMINFOR.AutoOC_State:
                    s = "System";
                    break;

                case (int)SYSTEMINFOR.AutoOC_Level:
                    break;

                case (int)SYSTEMINFOR.NICOne:
                    s = "Realtek";
                    break;

                case (int)SYSTEMINFOR.NICTwo:
                    s = "Realtek";
                    break;

                case (int)SYSTEMINFOR.NewBios:
                    tmp = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // Takes bit 7 of the returned byte, so 0x80 or above gives "1" and anything
                    // below gives empty.
                    s = ((tmp >> 7) == 1) ? "1" : "";
                    break;

                case (int)SYSTEMINFOR.NewFlag:
                    tmp = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masks bit 6 and shifts it down, so 0x40 or 0xC0 give "1" and 0x80 gives
                    // empty.
                    tmp = (byte)(tmp & 0x40);
                    s = ((tmp >> 6) == 1) ? "1" : "";
                    break;

            }

            return s;
        }



    }

}
