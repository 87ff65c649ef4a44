/*
 * Maps one board's voltage, ratio and fan controls onto lookup tables and onto raw hardware reads
 * and writes. The constructor opens an INI file, asks isl95858 whether it supports the core slave,
 * and runs buildTable over the integers 0 to 27 in parallel. Each builder fills lists on vt: a
 * value list and, for bus-driven channels, a code list whose entries line up with it index for
 * index. getVol turns a raw code or register value into a list position and a scaled value, and
 * setVol takes a position and writes the matching code back. getVolDefault, IsWarningLevel and
 * getWarningLevel answer positions and limits from the same lists, and most reads, writes and
 * builds first require a non-empty SystemInfor label for the channel.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;

using CommandCenter.Class;
using System.Management;

namespace CommandCenter.MB.Z170
{
    /// <summary>
    /// All state this class reads and changes (vt lists, m_Vol*, m_RefVol*, m_VolOffset*, m_HWVol*,
    /// read_INI, bSupportISL, csFanCtl, csFanThreshold) is declared outside it. getVol caches its
    /// last reading in those m_ fields, and setVol reaches hardware only through indices into the
    /// vt lists.
    /// </summary>
    class MS7980_1 : Mainboard
    {
        /// <summary>
        /// Each channel is a pair of values: the _SLV member goes to the bus calls as a ushort
        /// slave and the _PORT member as a byte port. C# allows duplicate enum values, so several
        /// channels share one slave and differ only by port. For example, VOL2 and VOL3 share a
        /// slave and use ports 1 and 2.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS : int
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

            //Monitor SLV
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        };

        /// <summary>
        /// Warning limits in the same integer units as the vt value lists, where 100000 comes back
        /// from getVol as 1.0. For example, Vol1_Upper 136000 matches vt.Vol1 index 153: (136000 −
        /// 60000) / 500 steps plus one for the leading -1. Only the FSB pair bounds a range on both
        /// sides. For the other channels IsWarningLevel compares against the _Upper value with ≥.
        /// </summary>
        private enum VOLTAGE_THRESHOLD : int
        {
            FSB_Upper   = 103,
            FSB_Lower   = 97,
            Vol1_Upper  = 136000,
            Vol1_Lower  = 0,
            Vol2_Upper  = 121000,
            Vol2_Lower  = 0,
            Vol3_Upper  = 116000,
            Vol3_Lower  = 0,
            Vol4_Upper  = 131000,
            Vol4_Lower  = 0,
            Vol5_Upper  = 131000,
            Vol5_Lower  = 0,
            Vol6_Upper  = 141000,
            Vol6_Lower  = 0,
            RefVol_Upper  = 281000,
            RefVol_Lower  = 0,
            RefVol2_Upper  = 81000,
            RefVol2_Lower  = 0,
            RefVol3_Upper  = 81000,
            RefVol3_Lower  = 0,
            RefVol4_Upper  = 131000,
            RefVol4_Lower  = 0,
            RefVol5_Upper  = 136000,
            RefVol5_Lower  = 0,
            RefVol6_Upper  = 131000,
            RefVol6_Lower  = 0,
            RefVol7_Upper  = 121000,
            RefVol7_Lower  = 0,
            RefVol8_Upper  = 131000,
            RefVol8_Lower  = 0,
            VolOffset1_Upper  = 5000,
            VolOffset1_Lower  = 0,
            VolOffset2_Upper  = 5000,
            VolOffset2_Lower  = 0,
            VolOffset3_Upper  = 10000,
            VolOffset3_Lower  = 0,
            VolOffset4_Upper  = 20000,
            VolOffset4_Lower  = 0,
            VolOffset5_Upper  = 20000,
            VolOffset5_Lower  = 0,
            VolOffset6_Upper  = 20000,
            VolOffset6_Lower  = 0,

        };

        /// <summary>
        /// The INI path is strWindir with a fixed relative path appended directly, so strWindir
        /// must end with a directory separator for the path to resolve.
        /// </summary>
        public MS7980_1()
        {
            read_INI = new Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");

            // The result decides, in getVol and setVol for the core (6) and GT (17) channels,
            // between direct register access through isl95858 and the BIOS / INI / offset route.
            bSupportISL = isl95858.CheckSupport((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);

            // Parallel.For treats end as exclusive, so buildTable receives each integer from 0
            // through 27 exactly once.
            int begin = 0;
            int end = 28;

            #region Parallel

            // Each iteration logs the index cast to SYSTEMINFOR and then builds with the same
            // index. Iterations run concurrently on pool threads, so builder cases that append to
            // the same list can interleave.
            Action<int> action = (int i) =>
            {
                Class_LogMessage.WriteLog(String.Format("Motherboard-{0}", (SYSTEMINFOR)i), false);
                buildTable(i);

            };

            // Parallel.For returns only after every iteration has completed, so the fan fields
            // below are assigned after all buildTable calls have finished.
            Parallel.For(begin, end, action);

            #endregion

            // Fixed fan settings for this board, taken as given. They are assigned after the table
            // build and do not depend on it.
            nSystemp = 146;
            nSysFan1 = 192;
            nSysFan2 = 196;
            nSysFan1_Bank = 1;
            nSysFan2_Bank = 3;
            nSysFan1_Speed = 1;
            nSysFan2_Speed = 17;
            nDefaultSysFan_1 = 0;
            nDefaultSysFan_2 = 18;
            nDefaultSysFanSpeed_1 = 54;
            nDefaultSysFanSpeed_2 = 56;
        }

        /// <summary>
        /// Both fan hooks pass straight through to the service's hw_setnAutoFan4 and
        /// hw_SetnAutoFanEnd4. setAutoFanEnd returns that call's result unchanged.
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
        /// Vol is a small integer selector: 3, 6–11, 13–20, 23–28 or 38–44. Any other value returns
        /// 0 with pos1 at 0. With bHWAction false no hardware is touched, and the cached m_ field
        /// is returned as it stands. The final division by 100000 means a table entry of 120000
        /// comes back as 1.2.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // pos1 starts at 0, so a caller gets position 0 whenever the chosen case does no read,
            // either because bHWAction is false or because the channel's SystemInfor label is
            // empty.
            pos1 = 0;
            float vol = 0.0f;
            #region Setting variables
            // readString, checkBios and found only feed the GetBIOSC lookups in cases 6 and 17.
            // volSMBVal holds the raw byte in the bus-read cases.
            byte volSMBVal = 0;
            List<string> readString = new List<string>();
            string checkBios = "";
            bool found = false;
            #endregion

            switch (Vol)
            {
                case 3:
                    if (bHWAction)
                    {
                        // SystemInfor gives Ring a label only when LockMailBox returns false and
                        // the last vt.Multiplier entry equals 83.0f. Otherwise this case returns
                        // 0.
                        if (SystemInfor((int)Assignment.Ring, 0) != "")
                        {
                            var ring = getRingsetMutilper(true);
                            // A ring of 0 or 83 becomes -1 before the lookup. pos1 is then the
                            // index of a -1 entry in vt.RingRatio if the list has one, and -1 from
                            // IndexOf if not.
                            float realRing = (ring == 0.0f || ring == 83.0f) ? -1 : ring;
                            pos1 = vt.RingRatio.IndexOf(realRing);

                        }
                    }
                    // This case returns the position, not a voltage. Position 12 comes back as 12
                    // / 100000 = 0.00012.
                    vol = pos1;
                    break;
                case 6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Assignment.CPU, 0) != "")
                        {
                            if (bSupportISL == true)
                            {
                                // The register value is used as is and looked up by exact match. A
                                // value absent from vt.Vol1 leaves pos1 at -1, while m_Vol1 still
                                // holds the raw register value and is returned.
                                m_Vol1 = isl95858.getVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                            else
                            {
                                // setVol case 6 stores "on" under VOL/CPU on the non-ISL route.
                                // From the first such write on, this branch skips the BIOS item
                                // and takes getVCoreOffset instead.
                                if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                                {

                                    // found and checkBios come back by reference from GetBIOSC.
                                    // found decides below whether checkBios is parsed. The label
                                    // text, trailing space included, is passed exactly as written.
                                    checkBios = Class_MSIBIOSDataService.GetBIOSC(ref readString, "CPU Core Voltage ", "Overclocking",
                                        ref found, "false", "", 1);
                                    #region CPU Voltage
                                    if (found)
                                    {
                                        try
                                        {
                                            // A positive parsed value is multiplied by 100 into
                                            // table units: 1250 becomes 125000, which this method
                                            // returns as 1.25. Zero or a negative value falls back
                                            // to getVCoreOffset.
                                            int bios_volt = (int)Class_LogMessage.StringToInt(checkBios);
                                            m_Vol1 = bios_volt > 0 ? bios_volt * 100 : getVCoreOffset();
                                        }
                                        catch (Exception ex)
                                        {
                                            // Any exception from the parse also falls back to
                                            // getVCoreOffset, so a malformed BIOS string still
                                            // yields a value rather than an exception from getVol.
                                            m_Vol1 = getVCoreOffset();
                                        }
                                    }
                                    #region Setting overclocking cpu voltage - originalcpu voltage
                                    else
                                        m_Vol1 = getVCoreOffset();
                                    #endregion
                                    #endregion
                                }
                                #region Overcloking Cpu voltage
                                else
                                    m_Vol1 = getVCoreOffset();
                                #endregion

                                // Picks the vt.Vol1 entry that GetVoltageDiscount ranks lowest
                                // against m_Vol1. OrderBy is stable, so on a tie the earlier entry
                                // wins. First throws on an empty sequence, so this route needs
                                // vt.Vol1 to be built.
                                pos1 = (vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First()));

                                // After this, m_Vol1 is an exact table entry rather than the raw
                                // BIOS or offset figure. getVol and setVol therefore stay on the
                                // same 500-unit grid.
                                if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                    m_Vol1 = vt.Vol1[pos1];

                            }
                        }
                    }
                    vol = m_Vol1;
                    break;
                case 7:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Assignment.SA1, 0) != "")
                        {
                            // Reads one raw byte from the VOL2 slave and port. 0x80 is folded to 0
                            // because the SA code list has no 128: its codes run 176 down to 129,
                            // then 0 to 25. Example: 0x80 → 0 → index 48 → vt.Vol2[48] = 108000,
                            // returned as 1.08.
                            volSMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((ushort)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                            if (volSMBVal == 0x80)
                                volSMBVal = 0;
                            // The code list and value list are parallel, so the index found among
                            // the codes selects the value. An unknown code gives -1, which fails
                            // the bounds check. In that case m_Vol2 keeps its previous value, and
                            // pos1 is returned as -1.
                            pos1 = vt.Vol2ToSMBVal.IndexOf(volSMBVal);
                            if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                                m_Vol2 = vt.Vol2[pos1];
                        }
                    }
                    vol = m_Vol2;
                    break;
                case 8:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Assignment.SA2, 0) != "")
                        {
                            // Same read, fold and map as case 7, for the IO lists. Code 0 sits at
                            // index 35, after codes 163 down to 129, and maps to vt.Vol3[35] =
                            // 95000.
                            volSMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((ushort)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                            if (volSMBVal == 0x80)
                                volSMBVal = 0;
                            pos1 = vt.Vol3ToSMBVal.IndexOf(volSMBVal);
                            if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                                m_Vol3 = vt.Vol3[pos1];
                        }
                    }
                    vol = m_Vol3;
                    break;
                case 9:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Assignment.System1, 0) != "")
                        {
                            // Same pattern over the Vol4 lists. Codes 168 down to 129 fill indices
                            // 0–39, so code 0 is index 40 with value 100000.
                            volSMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((ushort)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                            if (volSMBVal == 0x80)
                                volSMBVal = 0;
                            pos1 = vt.Vol4ToSMBVal.IndexOf(volSMBVal);
                            if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                                m_Vol4 = vt.Vol4[pos1];
                        }
                    }
                    vol = m_Vol4;
                    break;
                case 10:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Assignment.PLL, 0) != "")
                        {
                            // Same pattern over the Vol5 lists. Codes 188 down to 129 fill indices
                            // 0–59, so code 0 is index 60 (120000) and code 30 is index 90
                            // (150000).
                            volSMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((ushort)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                            if (volSMBVal == 0x80)
                                volSMBVal = 0;
                            pos1 = vt.Vol5ToSMBVal.IndexOf(volSMBVal);
                            if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                                m_Vol5 = vt.Vol5[pos1];
                        }
                    }
                    vol = m_Vol5;
                    break;
                case 11:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Assignment.DRAM, 0) != "")
                        {   // Change Vdimm will cause a System reboot. 
                            // Same pattern over the Vol6 lists. The last code, 100, is index 160
                            // with value 220000, which comes back as 2.2.
                            volSMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((ushort)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                            if (volSMBVal == 0x80)
                                volSMBVal = 0;
                            pos1 = vt.Vol6ToSMBVal.IndexOf(volSMBVal);
                            if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                                m_Vol6 = vt.Vol6[pos1];
                        }
                    }
                    vol = m_Vol6;
                    break;

                case 13: //DDR Ref Volt
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Assignment.DDRREF1, 0) != "")
                        {
                            // DDRRef codes run 254 down to 129 (126 entries) and then 0 to 127.
                            // Code 0 is index 126 with value 250000, and code 127 is index 253
                            // with value 377000.
                            volSMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((ushort)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                            if (volSMBVal == 0x80)
                                volSMBVal = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(volSMBVal);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }
                    vol = m_RefVol1;
                    break;

                case 14:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Assignment.DDRREF2Channel0, 0) != "")
                        {
                            volSMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((ushort)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                            // The fold goes the other way here. A read of 0 becomes 0x80, because
                            // vt.DDRRef2ToSMBVal has no 0 code (its lower run stops at 1) and its
                            // upper run starts at 128. setVol sends 0 for code 0x80, so reads and
                            // writes agree.
                            if (volSMBVal == 0x00)
                                volSMBVal = 0x80;
                            // IndexOf returns the first match. When buildRefVolTable2 caps two
                            // upper codes at 254, a read of 254 resolves to the earlier of the two
                            // entries.
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(volSMBVal);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                                m_RefVol2 = vt.DDRRef2[pos1];
                        }
                    }
                    vol = m_RefVol2;
                    break;
                case 15:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Assignment.DDRREF2Channel1, 0) != "")
                        {
                            // Reads the REFVOL3 slave and port but maps through the same DDRRef2
                            // lists as case 14, with the same 0 → 0x80 fold.
                            volSMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((ushort)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                            if (volSMBVal == 0x00)
                                volSMBVal = 0x80;
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(volSMBVal);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                                m_RefVol3 = vt.DDRRef2[pos1];
                        }
                    }
                    vol = m_RefVol3;
                    break;
                case 16:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Assignment.DDRREF4, 0) != "")
                        {
                            // Same pattern over the DDRRef4 lists, which have the Vol4 layout:
                            // code 0 → index 40 → 100000.
                            volSMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((ushort)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                            if (volSMBVal == 0x80)
                                volSMBVal = 0;
                            pos1 = vt.DDRRef4ToSMBVal.IndexOf(volSMBVal);
                            if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                                m_RefVol4 = vt.DDRRef4[pos1];
                        }
                    }
                    vol = m_RefVol4;
                    break;

                case 17: //VccGT
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Assignment.VGT, 0) != "")
                        {
                            if (bSupportISL == true)
                            {
                                // Same as the core ISL route, with the REFVOL5 slave and port and
                                // an exact lookup in vt.DDRRef5. A miss leaves pos1 at -1.
                                m_RefVol5 = isl95858.getVolReg((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT);

                                pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                            }
                            else
                            {
                                // Mirror of case 6 for GT. setVol for VGT stores "on" under
                                // VOL/GPU, and after that this branch uses getGTOffset instead of
                                // the BIOS item.
                                if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                                {
                                    checkBios = Class_MSIBIOSDataService.GetBIOSC(ref readString, "CPU GT Voltage ", "Overclocking",
                                            ref found, "false", "", 1);
                                    #region GT Voltage
                                    if (found)
                                    {
                                        try
                                        {
                                            // Positive values are scaled by 100, so 1100 becomes
                                            // 110000 and returns as 1.1. Zero, negative, a missing
                                            // item and a parse exception all use getGTOffset.
                                            int bios_volt = (int)Class_LogMessage.StringToInt(checkBios);
                                            m_RefVol5 = bios_volt > 0 ? bios_volt * 100 : getGTOffset();
                                        }
                                        catch (Exception ex)
                                        {
                                            m_RefVol5 = getGTOffset();
                                        }
                                    }
                                    else
                                        m_RefVol5 = getGTOffset();
                                    #endregion
                                }
                                else
                                {
                                    m_RefVol5 = getGTOffset();

                                }

                                // Snaps m_RefVol5 to the lowest-ranked vt.DDRRef5 entry, as case 6
                                // does for the core. buildRefVolTable5 gives this list the same
                                // -1, 60000 to 152000 layout as vt.Vol1, and First needs it to be
                                // non-empty.
                                pos1 = (vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First()));

                                if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                                    m_RefVol5 = vt.DDRRef5[pos1];
                            }
                        }
                    }
                    vol = m_RefVol5;
                    break;
                case 18:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Assignment.DDRREF6, 0) != "")
                        {
                            // DDRRef6 has the Vol4 layout: codes 168–129 give 60000–99000, and
                            // codes 0–100 give 100000–200000.
                            volSMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((ushort)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                            if (volSMBVal == 0x80)
                                volSMBVal = 0;
                            pos1 = vt.DDRRef6ToSMBVal.IndexOf(volSMBVal);
                            if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                                m_RefVol6 = vt.DDRRef6[pos1];
                        }
                    }
                    vol = m_RefVol6;
                    break;
                case 19:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Assignment.DDRREF7, 0) != "")
                        {
                            // Same layout and read pattern for the DDRRef7 lists: code 0 → index
                            // 40 → 100000.
                            volSMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((ushort)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                            if (volSMBVal == 0x80)
                                volSMBVal = 0;
                            pos1 = vt.DDRRef7ToSMBVal.IndexOf(volSMBVal);
                            if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                                m_RefVol7 = vt.DDRRef7[pos1];
                        }
                    }
                    vol = m_RefVol7;
                    break;
                case 20:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Assignment.DDRREF8, 0) != "")
                        {
                            // Same layout and read pattern for the DDRRef8 lists.
                            volSMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((ushort)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                            if (volSMBVal == 0x80)
                                volSMBVal = 0;
                            pos1 = vt.DDRRef8ToSMBVal.IndexOf(volSMBVal);
                            if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                                m_RefVol8 = vt.DDRRef8[pos1];
                        }
                    }
                    vol = m_RefVol8;
                    break;


                case 23:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Assignment.CPU1, 0) != "")
                        {
                            // getVolOffset takes a slot number that does not follow case order: 23
                            // → 0, 24 → 2, 25 → 1, 26 → 3, 27 → 4, 28 → 5. setVol uses the same
                            // slot for each channel. The value is cast to int and matched exactly.
                            // Offset lists hold multiples of 100, so 5000 lands at index 50 and a
                            // non-multiple gives -1.
                            m_VolOffset1 = getVolOffset(0);
                            pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                        }
                    }
                    vol = m_VolOffset1;
                    break;
                case 24:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Assignment.Ring1, 0) != "")
                        {
                            // Slot 2 for the Ring1 channel, the same slot setVol writes.
                            m_VolOffset2 = getVolOffset(2);
                            pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                        }
                    }

                    vol = m_VolOffset2;
                    break;
                case 25:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Assignment.SA, 0) != "")
                        {
                            // Slot 1 for the SA channel, the same slot setVol writes.
                            m_VolOffset3 = getVolOffset(1);
                            pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                        }
                    }

                    vol = m_VolOffset3;
                    break;
                case 26:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Assignment.System, 0) != "")
                        {
                            m_VolOffset4 = getVolOffset(3);
                            pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                        }
                    }

                    vol = m_VolOffset4;
                    break;
                case 27:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Assignment.PLL1, 0) != "")
                        {
                            m_VolOffset5 = getVolOffset(4);
                            pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                        }
                    }

                    vol = m_VolOffset5;
                    break;
                case 28:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Assignment.DRAM1, 0) != "")
                        {
                            m_VolOffset6 = getVolOffset(5);
                            pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                        }
                    }

                    vol = m_VolOffset6;
                    break;
                #region extralVol
                case 38:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Assignment.CPUVID, 0) != "")
                        {
                            // A single read with no retry. The reading is multiplied by 100 below
                            // and divided by 100000 on return, so 1200 gives 1.2.
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                        }
                    }
                    vol = m_HWVol1 * 100;
                    break;
                case 39:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Assignment.SACurrent, 0) != "")
                        {
                            // Loops until a positive reading or until i exceeds 5, so at most
                            // seven reads (i = 0 to 6). A reading that stays at 0 or below is
                            // returned as is. The value is doubled before scaling, so a reading of
                            // 600 returns 1.2.
                            for (int i = 0; ; i++)
                            {
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                                if (i > 5) break;
                                else if (m_HWVol2 > 0) break;
                            }
                        }
                    }
                    vol = m_HWVol2 * 100;
                    break;
                case 40:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Assignment.SystemVoltage, 0) != "")
                        {
                            for (int i = 0; ; i++)
                            {
                                // Same retry rule as case 39, without doubling.
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (i > 5) break;
                                else if (m_HWVol3 > 0) break;
                            }
                        }
                    }
                    vol = m_HWVol3 * 100;
                    break;
                case 41:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Assignment.PLLVoltage, 0) != "")
                        {
                            for (int i = 0; ; i++)
                            {
                                // Same retry rule as case 39, without doubling.
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8a);
                                if (i > 5) break;
                                else if (m_HWVol4 > 0) break;
                            }
                        }
                    }
                    vol = m_HWVol4 * 100;
                    break;
                case 42:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Assignment.VccPLLOCVoltage, 0) != "")
                        {
                            for (int i = 0; ; i++)
                            {
                                // Same retry rule as case 39, and the reading is doubled as in
                                // case 39.
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                                if (i > 5) break;
                                else if (m_HWVol5 > 0) break;
                            }
                        }
                    }
                    vol = m_HWVol5 * 100;
                    break;
                case 43:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Assignment.DRAMVoltage, 0) != "")
                        {
                            for (int i = 0; ; i++)
                            {
                                // Same retry rule as case 39, without doubling.
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (i > 5) break;
                                else if (m_HWVol6 > 0) break;
                            }
                        }
                    }
                    vol = m_HWVol6 * 100;
                    break;
                case 44:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)Assignment.RingVoltage, 0) != "")
                        {
                            for (int i = 0; ; i++)
                            {
                                // Same retry rule as case 39, without doubling.
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (i > 5) break;
                                else if (m_HWVol7 > 0) break;
                            }
                        }
                    }
                    vol = m_HWVol7 * 100;
                    break;
                #endregion
            }
            // Every case ends here. For cases 38–44 the earlier ×100 makes the net divisor 1000.
            return vol / 100000;
        }

        /// <summary>
        /// Returns a list index as a double, not a voltage. It is -1 for any selector not listed,
        /// and also -1 when IndexOf does not find the default value.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double i = -1;
            switch (Vol)
            {
                case 3: // Ring                                                   
                    float rm = 0.0f;
                    rm = getDefaultRingMutilper();
                    // The multiplier is truncated to int both for this test and for the lookup, so
                    // 40.7 is looked up as 40.0f.
                    if ((int)rm == 0 || (int)rm == 83)
                    {   // for Low version of CPU which unable to OC 
                        i = 0;// ->min ring
                    }
                    else
                    {
                        i = vt.RingRatio.IndexOf((float)(int)rm);
                    }
                    break;
                case 4: // Multplier
                    int MaxRatio = 0, MinRatio = 0;
                    // Only MaxRatio is used: the default is the position of the maximum non-turbo
                    // ratio in vt.Multiplier.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref MaxRatio, ref MinRatio);
                    i = vt.Multiplier.IndexOf(MaxRatio);

                    break;
                case 0: //memory multi
                    int m = 0;
                    // SystemInfor always returns "1" for IGPUMutilper, so this branch always reads
                    // the fixed physical address through readMemory and looks the result up in
                    // vt.GPURatio.
                    if (SystemInfor((int)Assignment.IGPUMutilper, 0) != "")
                    {
                        m = Class_PELRAVELCommService.readMemory(0xFED15998);
                        i = Convert.ToDouble(vt.GPURatio.IndexOf(m));
                    }
                    break;
                case 6: // VccCore
                    // buildVolTable1 always puts -1 at index 0, so with that table this case
                    // answers 0. 120000 is looked up only if the first entry is non-negative.
                    // Reading vt.Vol1[0] requires the list to be non-empty.
                    long defvol1 = 120000;
                    if (vt.Vol1[0] < 0)
                        defvol1 = -1;

                    i = vt.Vol1.IndexOf(defvol1);

                    break;
                case 7: // VccSA
                    // Bus channels default to the position of raw code 0: 48 for SA (108000), 35
                    // for IO (95000), 40 for VccST (100000), and 60 for PLL and DRAM (120000).
                    i = vt.Vol2ToSMBVal.IndexOf(0);
                    break;
                case 8: // VccIO Voltage
                    i = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case 9: // VccST Voltage   
                    i = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case 10: // VccPLL OC Voltage
                    i = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case 11: // VccDRAM Voltage       
                    i = vt.Vol6ToSMBVal.IndexOf(0);
                    break;


                case 13: // VccDDR Ref Volt
                    // Code 0 is index 126 of the DDR reference lists, with value 250000.
                    i = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 14:
                case 15:
                    // 14 and 15 share vt.DDRRef2ToSMBVal, whose neutral code is 0x80, matching the
                    // fold in getVol. With a half value of 60000, 0x80 is index 96 and maps to
                    // 60000.
                    i = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case 16:
                    i = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case 17: // VccGT Voltage             
                    // Same sentinel rule as case 6, over vt.DDRRef5, with 100000 as the default
                    // when the first entry is non-negative.
                    long defvol2 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        defvol2 = -1;
                    i = vt.DDRRef5.IndexOf(defvol2);
                    break;
                case 18:
                    i = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case 19: // VccPCH Voltage
                    i = vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;
                case 20:
                    i = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;

                case 23: // VccIA Overcloak    
                case 24: // VccGT OverClock
                case 25: // VccSA OverClock
                case 26: // VccST OverClock
                case 27: // VccPLL OverClock
                case 28: // VccDRAM OverClock
                    // All six offset channels take VolOffset2's index of 0. Every offset table
                    // holds i × 100 at index i, so 0 is index 0 for each of them.
                    i = vt.VolOffset2.IndexOf(0);

                    break;
            }
            return i;
        }

        /// <summary>
        /// pos indexes the value list that belongs to Vtype and must be in range for it. Unlisted
        /// Vtype values return false. Example: vt.Vol2[61] is 121000, equal to Vol2_Upper, so
        /// position 61 warns, while position 60 (120000) does not.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            Boolean bRet = false;
            switch (Vtype)
            {
                case 5: //FSB
                    // The only two-sided check, and both comparisons are strict, so exactly 97 and
                    // 103 do not warn.
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        bRet = true;
                    break;

                case 6: //Vol
                    // With the sentinel layout, positions 153 (136000) and above warn.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bRet = true;
                    break;

                case 7: //SA
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bRet = true;
                    break;

                case 8: //IO
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bRet = true;
                    break;

                case 9: //ST
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bRet = true;
                    break;

                case 10: //PLL
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bRet = true;
                    break;

                case 11: //DRAM
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bRet = true;
                    break;

                case 13: //DDR REF
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bRet = true;
                    break;

                case 14: //DDR REF2
                case 15:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bRet = true;
                    break;

                case 16: //DDR REF4
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        bRet = true;
                    break;

                case 17: //VccGT
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        bRet = true;
                    break;

                case 18: //DDR REF6
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        bRet = true;
                    break;

                case 19: //DDR REF7
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        bRet = true;
                    break;

                case 20: //DDR REF8
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        bRet = true;
                    break;

                case 23: //VolOffset1
                case 24: //VolOffset2
                    // 23 and 24 both read vt.VolOffset2 against the 5000 limit. Since each offset
                    // table holds i × 100 at index i, position 50 is the first that warns.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset1_Upper)
                        bRet = true;
                    break;

                case 25: //VolOffset3
                    // Limit 10000, so positions 100 and above warn.
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        bRet = true;
                    break;

                case 26: //VolOffset4
                case 27: //VolOffset5
                case 28: //VolOffset6
                    // 26–28 share vt.VolOffset4 and the 20000 limit, so positions 200 and above
                    // warn.
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bRet = true;
                    break;
            }
            return bRet;
        }

        /// <summary>
        /// Produces an index range [minIndex, maxIndex] for a channel's picker. For voltages,
        /// minIndex is 0 and maxIndex is the position of the entry GetVoltageDiscount ranks lowest
        /// against the _Upper threshold. Vtype values not listed leave both ref arguments
        /// untouched.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                #region For Setting FSB range
                case 5: // FSB
                    // Positions of the exact FSB_Lower and FSB_Upper values in vt.FSB. When either
                    // value is absent, that end falls back to the whole list, 0 or Count − 1.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;

                    break;
                #region Setting CPU Core voltage
                case 6: // VCORE 
                    string v1 = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    int vol1;
                    vol1 = (int)Convert.ToDouble(v1);

                    if (vt.Vol1.IndexOf(vol1) > -1)
                        maxIndex = vt.Vol1.IndexOf(vol1);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                #endregion
                case 7: // VCCSA
                    // Vol2 holds the threshold 121000 itself at index 61: 48 lower codes plus 13
                    // steps of 1000 from 108000.
                    string v2 = vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First().ToString();

                    int vol2;
                    vol2 = (int)Convert.ToDouble(v2);

                    if (vt.Vol2.IndexOf(vol2) > -1)
                        maxIndex = vt.Vol2.IndexOf(vol2);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case 8: // VCCIO
                    // Vol3 holds 116000 at index 56: 35 lower codes plus 21 steps from 95000.
                    string v3 = vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First().ToString();

                    int vol3;
                    vol3 = (int)Convert.ToDouble(v3);

                    if (vt.Vol3.IndexOf(vol3) > -1)
                        maxIndex = vt.Vol3.IndexOf(vol3);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 9: // VCCSTG
                    // Vol4 holds 131000 at index 71: 40 lower codes plus 31 steps from 100000.
                    string v4 = vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First().ToString();
                    int vol4;
                    vol4 = (int)Convert.ToDouble(v4);

                    if (vt.Vol4.IndexOf(vol4) > -1)
                        maxIndex = vt.Vol4.IndexOf(vol4);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case 10: // PLL
                    // Vol5 holds 131000 at index 71: 60 lower codes plus 11 steps from 120000.
                    string v5 = vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First().ToString();
                    int vol5;
                    vol5 = (int)Convert.ToDouble(v5);

                    if (vt.Vol5.IndexOf(vol5) > -1)
                        maxIndex = vt.Vol5.IndexOf(vol5);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case 11: // DRAM
                    // Vol6 holds 141000 at index 81: 60 lower codes plus 21 steps from 120000.
                    string v6 = vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First().ToString();
                    int vol6;
                    vol6 = (int)Convert.ToDouble(v6);

                    if (vt.Vol6.IndexOf(vol6) > -1)
                        maxIndex = vt.Vol6.IndexOf(vol6);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;

                case 13: // DDR REF
                    // DDRRef holds 281000 at index 157: 126 lower codes plus 31 steps from 250000.
                    string v7 = vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First().ToString();
                    int vref1;
                    vref1 = (int)Convert.ToDouble(v7);

                    if (vt.DDRRef.IndexOf(vref1) > -1)
                        maxIndex = vt.DDRRef.IndexOf(vref1);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;

                case 14: // DDR REF2
                case 15:
                    // Both DDR reference 2 channels share one list. Its values depend on the DRAM
                    // setting at build time, so this bound can move whenever buildRefVolTable2
                    // runs again.
                    string v8 = vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First().ToString();
                    int vref2;
                    vref2 = (int)Convert.ToDouble(v8);

                    if (vt.DDRRef2.IndexOf(vref2) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(vref2);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case 16: // DDR REF4
                    string v9 = vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First().ToString();
                    int vref4;
                    vref4 = (int)Convert.ToDouble(v9);

                    if (vt.DDRRef4.IndexOf(vref4) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(vref4);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case 17: // VccGT
                    // vt.DDRRef5 has the core layout, so 136000 is at index 153 here as well.
                    string v10 = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First().ToString();
                    int vref5;
                    vref5 = (int)Convert.ToDouble(v10);

                    if (vt.DDRRef5.IndexOf(vref5) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(vref5);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;

                case 18: // DDR REF6
                    string v11 = vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First().ToString();
                    int vref6;
                    vref6 = (int)Convert.ToDouble(v11);

                    if (vt.DDRRef6.IndexOf(vref6) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(vref6);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case 19: // DDR REF7
                    string v12 = vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First().ToString();
                    int vref7;
                    vref7 = (int)Convert.ToDouble(v12);

                    if (vt.DDRRef7.IndexOf(vref7) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(vref7);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case 20: // DDR REF8
                    string v13 = vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First().ToString();
                    int vref8;
                    vref8 = (int)Convert.ToDouble(v13);

                    if (vt.DDRRef8.IndexOf(vref8) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(vref8);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case 23: // VccIA Overclocking default
                case 24: // GT Overclocking default
                    // The limit comes from vt.VolOffset1, while IsWarningLevel checks
                    // vt.VolOffset2. Both tables are built the same way, so 5000 is index 50 in
                    // either.
                    string v17 = vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First().ToString();
                    int vol23;
                    vol23 = (int)Convert.ToDouble(v17);
                    if (vt.VolOffset1.IndexOf(vol23) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(vol23);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;

                    minIndex = 0;

                    break;

                case 25: // SA Overclocking default
                    // Limit 10000 in vt.VolOffset3, which is index 100.
                    string v18 = vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First().ToString();
                    int vol25;
                    vol25 = (int)Convert.ToDouble(v18);
                    if (vt.VolOffset3.IndexOf(vol25) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(vol25);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;

                    break;

                case 26: // System Overclocking default
                case 27: // Ring Overclocking default
                case 28: // DRAM Overclocking default
                    // 26–28 all take the 20000 limit from vt.VolOffset4, which is index 200.
                    string v19 = vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First().ToString();
                    int vol26;
                    vol26 = (int)Convert.ToDouble(v19);
                    if (vt.VolOffset4.IndexOf(vol26) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(vol26);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
                #endregion
            }
        }
        /// <summary>
        /// Fills vt.Vol1 with -1 followed by 60000 to 152000 in steps of 500, giving 186 entries,
        /// so 120000 sits at index 121. The loop stops only on exact equality with endV, so endV −
        /// startV must stay a multiple of 500. No code list is built: the core channel is written
        /// through isl95858 or setVol1, not as a bus byte.
        /// </summary>
        private void buildVolTable1()
        {   // Core Voltage
            long startV = 60000;
            long endV = 152000;
            long curV = 0;
            int count = 0;
            vt.Vol1.Add(-1);
            while (true)
            {
                curV = startV + 500 * count;
                vt.Vol1.Add(curV);

                if (curV == endV) break;
                count++;
            }
        }

        /// <summary>
        /// Builds the code and value lists side by side, so one index names both a raw code and its
        /// value. Codes 176 down to 129 give (176 − i) × 1000 above 60000; the integer division is
        /// exact. Codes 0 to 25 continue from 108000, so 74 entries form one run from 60000 to
        /// 133000 in 1000 steps.
        /// </summary>
        private void buildVolTable2()
        {   // VCCSA
            for (int i = 176; i >= 129; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(60 * 1000 + Math.Abs((i - 176) * (107 - 60) * 1000 / (129 - 176)));
            }
            for (int i = 0; i <= 0x19; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(108 * 1000 + Math.Abs(i * (133 - 108) * 1000 / 25));
            }

        }

        /// <summary>
        /// Codes 163 down to 129 give 60000 to 94000, and codes 0 to 105 give 95000 to 200000. That
        /// is 141 entries in 1000 steps.
        /// </summary>
        private void buildVolTable3()
        {   // VCCIO
            for (int i = 163; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(60 * 1000 + Math.Abs((i - 163) * (94 - 60) * 1000 / (129 - 163)));
            }
            for (int i = 0; i <= 0x69; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95 * 1000 + Math.Abs(i * (200 - 95) * 1000 / 105)); //200 = the maximum UI voltage
            }

        }

        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000, and codes 0 to 100 give 100000 to 200000.
        /// That is 141 entries in 1000 steps.
        /// </summary>
        private void buildVolTable4()
        {   // System Agent(VCCST)
            for (int i = 168; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60 * 1000 + Math.Abs((i - 168) * (99 - 60) * 1000 / (129 - 168)));
            }
            for (int i = 0; i <= 0x64; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100 * 1000 + Math.Abs(i * (200 - 100) * 1000 / 100));
            }

        }

        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000, and codes 0 to 30 give 120000 to 150000.
        /// That is 91 entries.
        /// </summary>
        private void buildVolTable5()
        {   // VccPLL1
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60 * 1000 + Math.Abs((i - 188) * (119 - 60) * 1000 / (129 - 188)));
            }

            for (int i = 0; i <= 30; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120 * 1000 + Math.Abs(i * (150 - 120) * 1000 / 30));
            }

        }

        /// <summary>
        /// Same lower run as buildVolTable5. Codes 0 to 100 then give 120000 to 220000, for 161
        /// entries.
        /// </summary>
        private void buildVolTable6()
        {   // VccDdr
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(60 * 1000 + Math.Abs((i - 188) * (119 - 60) * 1000 / (129 - 188)));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(120 * 1000 + Math.Abs(i * (220 - 120) * 1000 / 100));
            }

        }

        /// <summary>
        /// The code at index i is i itself, and the value is i × 100. That gives 991 entries from 0
        /// to 99000.
        /// </summary>
        private void buildVolOffsetTable1()
        {   // VccIA Voltage Overclocking
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 1000 / 10);
            }

        }

        /// <summary>
        /// Built the same way as buildVolOffsetTable1, for the VolOffset2 lists.
        /// </summary>
        private void buildVolOffsetTable2()
        {   //  VccGT voltage Overclocking
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 1000 / 10);
            }

        }

        /// <summary>
        /// Built the same way as buildVolOffsetTable1, for the VolOffset3 lists.
        /// </summary>
        private void buildVolOffsetTable3()
        {   //   VccSA  Overclocking
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 1000 / 10);
            }

        }

        /// <summary>
        /// Built the same way as buildVolOffsetTable1, for the VolOffset4 lists.
        /// </summary>
        private void buildVolOffsetTable4()
        {   //  VccST  Overcloking
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 1000 / 10);
            }

        }

        /// <summary>
        /// Built the same way as buildVolOffsetTable1, for the VolOffset5 lists.
        /// </summary>
        private void buildVolOffsetTable5()
        {   // VccPLL Overcloking
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 1000 / 10);
            }

        }

        /// <summary>
        /// Built the same way as buildVolOffsetTable1, for the VolOffset6 lists.
        /// </summary>
        private void buildVolOffsetTable6()
        {   // VccDDR voltage
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 1000 / 10);
            }

        }

        /// <summary>
        /// Runs one builder per selector. The GPU, ring and CPU ratio lists are filled only while
        /// still empty. vt.FSB goes to BuildFSBTable with no emptiness check. The voltage and fan
        /// cases append without clearing, so each should run once per object. A voltage list is
        /// built only when SystemInfor labels its channel, so System1, DDRREF1, both DDRREF2
        /// channels, DDRREF4, DDRREF6 and the six offset channels are skipped here.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case 0:
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)Assignment.Ring:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;

                case (int)Assignment.CPUFrequency:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;

                case (int)Assignment.BCLK:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;

                case (int)Assignment.CPU:
                    if (SystemInfor((int)Assignment.CPU, 0) != "")
                        buildVolTable1();
                    break;

                case (int)Assignment.SA1:
                    if (SystemInfor((int)Assignment.SA1, 0) != "")
                        buildVolTable2();
                    break;

                case (int)Assignment.SA2:
                    if (SystemInfor((int)Assignment.SA2, 0) != "")
                        buildVolTable3();
                    break;

                case (int)Assignment.System1:
                    if (SystemInfor((int)Assignment.System1, 0) != "")
                        buildVolTable4();
                    break;

                case (int)Assignment.PLL:
                    if (SystemInfor((int)Assignment.PLL, 0) != "")
                        buildVolTable5();
                    break;

                case (int)Assignment.DRAM:
                    if (SystemInfor((int)Assignment.DRAM, 0) != "")
                        buildVolTable6();
                    break;

                case (int)Assignment.DDRREF1:
                    if (SystemInfor((int)Assignment.DDRREF1, 0) != "")
                        buildRefVolTable();
                    break;

                case (int)Assignment.DDRREF2Channel0: //VORMASTERVOLTAGE
                    if (SystemInfor((int)Assignment.DDRREF2Channel0, 0) != "")
                        buildRefVolTable2();
                    break;

                case (int)Assignment.DDRREF2Channel1: //VDQML1
                    if (SystemInfor((int)Assignment.DDRREF2Channel1, 0) != "")
                        buildRefVolTable3();
                    break;

                case (int)Assignment.DDRREF4:
                    if (SystemInfor((int)Assignment.DDRREF4, 0) != "")
                        buildRefVolTable4();
                    break;

                case (int)Assignment.VGT:
                    if (SystemInfor((int)Assignment.VGT, 0) != "")
                        buildRefVolTable5();
                    break;

                case (int)Assignment.DDRREF6:
                    if (SystemInfor((int)Assignment.DDRREF6, 0) != "")
                        buildRefVolTable6();
                    break;

                case (int)Assignment.DDRREF7:
                    if (SystemInfor((int)Assignment.DDRREF7, 0) != "")
                        buildRefVolTable7();
                    break;

                case (int)Assignment.DDRREF8:
                    if (SystemInfor((int)Assignment.DDRREF8, 0) != "")
                        buildRefVolTable8();
                    break;

                case (int)Assignment.CPU1:
                    if (SystemInfor((int)Assignment.CPU1, 0) != "")
                        buildVolOffsetTable1();
                    break;

                case (int)Assignment.Ring1:
                    if (SystemInfor((int)Assignment.Ring1, 0) != "")
                        buildVolOffsetTable2();
                    break;

                case (int)Assignment.SA:
                    if (SystemInfor((int)Assignment.SA, 0) != "")
                        buildVolOffsetTable3();
                    break;

                case (int)Assignment.System:
                    if (SystemInfor((int)Assignment.System, 0) != "")
                        buildVolOffsetTable4();
                    break;

                case (int)Assignment.PLL1:
                    if (SystemInfor((int)Assignment.PLL1, 0) != "")
                        buildVolOffsetTable5();
                    break;

                case (int)Assignment.DRAM1:
                    if (SystemInfor((int)Assignment.DRAM1, 0) != "")
                        buildVolOffsetTable6();
                    break;
                #region Liberate fancontrol
                //不管主機板在 M7817 加入 Fan control 選項下是否有檢查到 fan 存在，都依據型號直接在 Fan control 中新增 Fan control 選項。
                case (int)Assignment.FANSpeedThreshold:
                    // Fifty strings, from "100 rpm" to "5000 rpm" in 100-rpm steps.
                    string s;
                    for (int i = 1; i <= 50; i++)
                    {
                        s = i * 100 + " rpm";
                        csFanThreshold.Add(s);
                    }
                    break;

                // CPU and system fan control share csFanCtl, so each of these cases that runs
                // appends the four duty strings again.
                case (int)Assignment.CPUFANCTL:
                case (int)Assignment.SYSFANCTL:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;

                #endregion
            }
        }

        /// <summary>
        /// Codes 254 down to 129 give 124000 to 249000, and codes 0 to 127 give 250000 to 377000.
        /// That is 254 entries in one 1000-step run. Code 128 is absent, which is why getVol folds
        /// 0x80 to 0.
        /// </summary>
        private void buildRefVolTable()
        {   // DRAM Reference Voltage
            int max = 254;
            for (int i = max; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add((124) * 1000 + Math.Abs((i - max) * (249 - 124) * 1000 / (129 - 254)));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250 * 1000 + Math.Abs(i * (377 - 250) * 1000 / 127));
            }

        }

        /// <summary>
        /// Unlike the other builders, this one clears both lists first and takes its range from the
        /// current DRAM setting. The half value is vt.Vol6 at the position getVol reports, or 60000
        /// when that position is negative, so vt.Vol6 must already hold that index. The lower run
        /// counts codes down to 1, capped at 127. The upper run starts at code 128 with the half
        /// value and climbs to 123500, with codes capped at 254.
        /// </summary>
        private void buildRefVolTable2()
        {   // DDR Ref Voltage 2
            int volVal = 0;
            getVol((int)Assignment.DRAM, ref volVal, true);
            long ddrNonetopVol = volVal >= 0 ? vt.Vol6[volVal] / 2 : 60000;
            long start = 1;
            long end = ddrNonetopVol - 500;
            long startVal = 128;
            long minSMBvol = ddrNonetopVol;
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            // With a half value of 60000: end = 59500 and count = (59500 − 12000) / 500 + 1 = 96.
            // Codes 96 down to 1 then map to 12000 through 59500 in 500 steps.
            int count = (int)((end - 12000) / 500) + 1;
            for (int i = count; i >= start; i--)
            {
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                vt.DDRRef2.Add(12 * 1000 + Math.Abs((i - count) * (end - 12 * 1000) / (start - count)));
            }
            // With a half value of 60000: countEnd = 63500 / 500 + 128 = 255. Codes 128 to 255 map
            // to 60000 through 123500 in 500 steps, and the cap stores 254 for both of the last
            // two entries.
            int countEnd = (int)((123500 - minSMBvol) / 500) + (int)startVal;
            for (int i = (int)startVal; i <= countEnd; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef2.Add(minSMBvol + Math.Abs((i - startVal) * (123500 - minSMBvol) / (countEnd - startVal)));
            }

        }

        /// <summary>
        /// A fixed table of the same shape as buildRefVolTable2 at a half value of 60000. Codes 96
        /// down to 1 give 12000 to 59500, and codes 128 to 255 give 60000 to 123500, with no
        /// capping. It fills the DDRRef3 lists.
        /// </summary>
        private void buildRefVolTable3()
        {   // Channel A Vdimm
            for (int i = 96; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12 * 1000 + Math.Abs((i - 96) * 47500 / (1 - 96)));
            }
            for (int i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60 * 1000 + Math.Abs((i - 128) * 63500 / 127));
            }

        }

        /// <summary>
        /// Same layout as buildVolTable4: codes 168–129 give 60000–99000, and codes 0–100 give
        /// 100000–200000.
        /// </summary>
        private void buildRefVolTable4()
        {   // VccA TERM or VccB Vdimm
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60 * 1000 + Math.Abs((i - 168) * (99 - 60) * 1000 / (129 - 168)));
            }
            for (int i = 0; i <= 0x64; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100 * 1000 + Math.Abs(i * (200 - 100) * 1000 / 100));
            }

        }

        /// <summary>
        /// Same -1 sentinel and 60000 to 152000 grid as buildVolTable1, with the same
        /// exact-equality stop, for the GT channel.
        /// </summary>
        private void buildRefVolTable5()
        {   // VccGT Voltage
            long startV = 60000;
            long endV = 152000;
            long curV = 0;
            int count = 0;
            vt.DDRRef5.Add(-1);
            while (true)
            {
                curV = startV + 500 * count;
                vt.DDRRef5.Add(curV);

                if (curV == endV) break;
                count++;
            }
        }

        /// <summary>
        /// Same layout as buildVolTable4, for the DDRRef6 lists.
        /// </summary>
        private void buildRefVolTable6()
        {   // VccHDT
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60 * 1000 + Math.Abs((i - 168) * (99 - 60) * 1000 / (129 - 168)));
            }
            for (int i = 0; i <= 0x64; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100 * 1000 + Math.Abs(i * (200 - 100) * 1000 / 100));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable4, for the DDRRef7 lists.
        /// </summary>
        private void buildRefVolTable7()
        {   // SPD VDDQ voltage setting//Dram Voltage
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(60 * 1000 + Math.Abs((i - 168) * (99 - 60) * 1000 / (129 - 168)));
            }
            for (int i = 0; i <= 0x64; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(100 * 1000 + Math.Abs(i * (200 - 100) * 1000 / 100));
            }

        }

        /// <summary>
        /// Same layout as buildVolTable4, for the DDRRef8 lists.
        /// </summary>
        private void buildRefVolTable8()
        {   //DDR Reference for VDIMM
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60 * 1000 + Math.Abs((i - 168) * (99 - 60) * 1000 / (129 - 168)));
            }
            for (int i = 0; i <= 0x64; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(100 * 1000 + Math.Abs(i * (200 - 100) * 1000 / 100));
            }

        }

        /// <summary>
        /// pos is a list index of the kind getVol, getVolDefault or getWarningLevel returns, and it
        /// must be in range for the channel's lists. Selectors 3 and 6 are small integers, while
        /// the other cases compare against Assignment values. A write happens only when SystemInfor
        /// labels the channel, except that the three DDR reference cases drive the GPIO before
        /// checking.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 3:  // Ring Ratio
                    if (SystemInfor((int)Assignment.Ring, 0) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;

                case 6: // VCORE
                    if (SystemInfor((int)Assignment.CPU, 0) != "")
                    {
                        if (bSupportISL == true)
                        {
                            // The ISL route writes the table value to the register and records no
                            // INI flag, so getVol keeps reading this channel back from isl95858.
                            isl95858.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)vt.Vol1[pos], (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                        }
                        else
                        {
                            #region Set value to monitoring chip
                            // Writes the same value through setVol1 and setRingVol, then stores
                            // "on" under VOL/CPU. From then on, getVol reads the offset instead of
                            // the BIOS setting.
                            setVol1((int)vt.Vol1[pos]);
                            setRingVol((int)vt.Vol1[pos]);
                            read_INI.IniWriteValue("VOL", "CPU", "on");
                            #endregion
                        }
                    }
                    break;

                case (int)Assignment.SA1:
                    if (SystemInfor((int)Assignment.SA1, 0) != "")
                        Class_MSISMBService.ByteWrite((ushort)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 0x80 ? 0 : vt.Vol2ToSMBVal[pos]);
                    break;

                case (int)Assignment.SA2:
                    if (SystemInfor((int)Assignment.SA2, 0) != "")
                        Class_MSISMBService.ByteWrite((ushort)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 0x80 ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;

                case (int)Assignment.System1:
                    if (SystemInfor((int)Assignment.System1, 0) != "")
                        Class_MSISMBService.ByteWrite((ushort)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 0x80 ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;

                case (int)Assignment.PLL:
                    if (SystemInfor((int)Assignment.PLL, 0) != "")
                        Class_MSISMBService.ByteWrite((ushort)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 0x80 ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;

                case (int)Assignment.DRAM:
                    if (SystemInfor((int)Assignment.DRAM, 0) != "")
                    {
                        // Change Vdimm will cause a System reboot. 
                        int oldPos = 0;
                        // The current DRAM position from getVol is the starting point for the
                        // stepped writes below.
                        getVol((int)Assignment.DRAM, ref oldPos, true);
                        // An unknown current position (-1) is replaced by the target, so exactly
                        // one write follows.
                        if (oldPos < 0) oldPos = pos;
                        #region if...else...
                        // Moves at most five table positions per write. From 60 to 72 the writes
                        // go to 65, 70 and then 72; from 72 to 60 they go to 67, 62 and then 60.
                        // When pos equals oldPos, one write happens.
                        if (pos >= oldPos)
                        {
                            for (; ; )
                            {
                                oldPos = (pos > (oldPos + 5)) ? oldPos + 5 : pos;
                                Class_MSISMBService.ByteWrite((ushort)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[oldPos] == 0x80 ? 0 : vt.Vol6ToSMBVal[oldPos]);
                                if (pos == oldPos) break;
                            }
                        }
                        else
                        {
                            for (; ; )
                            {
                                oldPos = (pos < (oldPos - 5)) ? oldPos - 5 : pos;
                                Class_MSISMBService.ByteWrite((ushort)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[oldPos] == 0x80 ? 0 : vt.Vol6ToSMBVal[oldPos]);
                                if (pos == oldPos) break;
                            }
                        }
                        #endregion
                    }
                    break;

                case (int)Assignment.DDRREF1:
                    // The GPIO call comes before the label check, so it runs even when the channel
                    // has no label.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)Assignment.DDRREF1, 0) != "")
                        Class_MSISMBService.ByteWrite((ushort)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 0x80 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;

                case (int)Assignment.DDRREF2Channel0: //VORMASTERVOLTAGE
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    // Sends 0 for code 0x80 and the raw code otherwise. getVol reverses this by
                    // reading 0 as 0x80.
                    if (SystemInfor((int)Assignment.DDRREF2Channel0, 0) != "")
                        Class_MSISMBService.ByteWrite((ushort)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;

                case (int)Assignment.DDRREF2Channel1: //VDQML1
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    // Writes to the REFVOL3 slave and port with a code from the shared DDRRef2
                    // lists, matching how case 15 of getVol reads it back.
                    if (SystemInfor((int)Assignment.DDRREF2Channel1, 0) != "")
                        Class_MSISMBService.ByteWrite((ushort)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;

                case (int)Assignment.DDRREF4:  //VCCA term Voltage
                    if (SystemInfor((int)Assignment.DDRREF4, 0) != "")
                        Class_MSISMBService.ByteWrite((ushort)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;

                case (int)Assignment.VGT:
                    if (SystemInfor((int)Assignment.VGT, 0) != "")
                    {
                        if (bSupportISL == true)
                        {
                            // ISL route for GT, with no INI flag recorded, as in case 6.
                            isl95858.setVolReg((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (int)vt.DDRRef5[pos], (int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT);
                        }
                        else
                        {
                            #region Set value to monitoring chip
                            // Stores "on" under VOL/GPU after the write, so getVol case 17 uses
                            // getGTOffset from then on.
                            setGTVol((int)vt.DDRRef5[pos]);
                            read_INI.IniWriteValue("VOL", "GPU", "on");
                            #endregion
                        }
                    }
                    break;

                case (int)Assignment.DDRREF6:
                    if (SystemInfor((int)Assignment.DDRREF6, 0) != "")
                        Class_MSISMBService.ByteWrite((ushort)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;

                case (int)Assignment.DDRREF7:
                    if (SystemInfor((int)Assignment.DDRREF7, 0) != "")
                        Class_MSISMBService.ByteWrite((ushort)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;

                case (int)Assignment.DDRREF8:
                    if (SystemInfor((int)Assignment.DDRREF8, 0) != "")
                        Class_MSISMBService.ByteWrite((ushort)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;

                case (int)Assignment.CPU1: //0, 0
                    if (SystemInfor((int)Assignment.CPU1, 0) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;

                case (int)Assignment.Ring1: //1, 2
                    if (SystemInfor((int)Assignment.Ring1, 0) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;

                case (int)Assignment.SA: //1, 1
                    if (SystemInfor((int)Assignment.SA, 0) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;

                case (int)Assignment.System: //1, 3
                    if (SystemInfor((int)Assignment.System, 0) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;

                case (int)Assignment.PLL1: //1, 4
                    if (SystemInfor((int)Assignment.PLL1, 0) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;

                case (int)Assignment.DRAM1: //1, 5
                    if (SystemInfor((int)Assignment.DRAM1, 0) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }
        /// <summary>
        /// Returns a display label or flag for a selector, and "" when the selector is switched off
        /// for this board. The rest of the class treats "" as "skip this channel" when reading,
        /// writing and building tables.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string s = "";
            byte bios;
            switch (info)
            {
                case (int)Assignment.CPUName:
                    s = "Intel";
                    break;
                case (int)Assignment.MBName:
                    s = sMB;
                    break;
                case (int)Assignment.CPUModel:
                    s = "Intel";
                    break;
                case (int)Assignment.MBModel:
                    s = sMB;
                    break;
                case (int)Assignment.MBChipset:
                    s = "Nuvoton";
                    break;
                case 76:
                    s = "NCT5563D";
                    break;

                case (int)Assignment.Ring:   //ringsetMutilper
                    // LockMailBox is checked first. Only when it returns false is the last
                    // vt.Multiplier entry compared with 83.0f, and that access needs a non-empty
                    // list.
                    s = (this.CPU.LockMailBox() == true) ? "" : (vt.Multiplier[vt.Multiplier.Count - 1].Equals(83.0f)) ? "Ring Ratio" : "";
                    break;
                case (int)Assignment.CPUFrequency:
                    s = "CPU Ratio";
                    break;
                case (int)Assignment.IGPUFrequency:
                    s = "1";
                    break;
                case (int)Assignment.IGPUMutilper:
                    s = "1";
                    break;
                case (int)Assignment.BCLK:
                    // BCLK, CPU core voltage, GT voltage and Current_OverClocking all depend on
                    // the board name sMB containing "Z1".
                    s = (sMB.Contains("Z1")) ? "Base Clock (MHz)" : "";
                    break;

                case (int)Assignment.MULTIPLIER:
                    s = "1";
                    break;

                case (int)Assignment.SPECRATIO:
                    s = "1";
                    break;

                case (int)Assignment.CPU:
                    s = (sMB.Contains("Z1")) ? "CPU Core voltage" : "";
                    break;

                case (int)Assignment.SA1:
                    s = "SA voltage";
                    break;

                case (int)Assignment.SA2:
                    s = "IO voltage";
                    break;

                // Cases with no assignment return "", which switches the matching channel off in
                // getVol, setVol and buildTable.
                case (int)Assignment.System1:
                    break;

                case (int)Assignment.PLL:
                    s = "PLL OC voltage";
                    break;

                case (int)Assignment.DRAM:
                    s = "DRAM voltage";
                    break;

                case 12:
                    s = "DDR VREF";
                    break;

                case (int)Assignment.DDRREF1:
                    break;

                case (int)Assignment.DDRREF2Channel0:
                    break;

                case (int)Assignment.DDRREF2Channel1:
                    break;

                case (int)Assignment.DDRREF4:
                    break;

                case (int)Assignment.VGT:
                    s = (sMB.Contains("Z1")) ? "GT voltage" : "";
                    break;

                case (int)Assignment.DDRREF6:
                    break;

                case (int)Assignment.DDRREF7:
                    s = "PCH voltage";
                    break;

                case (int)Assignment.DDRREF8:
                    s = "ST PLL Voltage";
                    break;

                case (int)Assignment.CPU1:
                    break;

                case (int)Assignment.Ring1:
                    break;

                case (int)Assignment.SA:
                    break;

                case (int)Assignment.System:
                    break;

                case (int)Assignment.PLL1:
                    break;

                case (int)Assignment.DRAM1:
                    break;

                case (int)Assignment.CPUVID:
                    break;

                case (int)Assignment.SACurrent:
                    break;

                case (int)Assignment.SystemVoltage:
                    break;

                case (int)Assignment.PLLVoltage:
                    break;

                case (int)Assignment.VccPLLOCVoltage:
                    break;

                case (int)Assignment.DRAMVoltage:
                    break;

                case (int)Assignment.RingVoltage:
                    break;

                case (int)Assignment.FANSpeedThreshold:
                    break;

                case (int)Assignment.CPUFANCTL:
                    s = "CPU fan 1";
                    break;

                case (int)Assignment.SYSFANCTL:
                    break;

                case (int)Assignment.SYSFANSpeed1:
                    s = "SYS fan 1";
                    break;

                case (int)Assignment.SYSFANSpeed2:
                    break;

                case (int)Assignment.SYSFANCV:
                    break;

                case (int)Assignment.CPUFANCV:
                    break;

                case (int)Assignment.ICC_OverClocking:
                    s = "1";
                    break;

                case (int)Assignment.Current_OverClocking:
                    s = (sMB.Contains("Z1")) ? "1" : "";
                    break;

                case (int)Assignment.PowerLimit2:
                    s = "1";
                    break;

                case (int)Assignment.OCDetect:
                    s = "CPU";
                    break;

                case (int)Assignment.FANDetect:
                    s = "System";
                    break;

                case (int)Assignment.USBType:
                    s = "";
                    break;

                case (int)Assignment.NIC:
                    s = "Intel";
                    break;

                case (int)Assignment.NewIGPUMutilper:
                    s = "Realtek";
                    break;

                case (int)Assignment.BOOSTER:
                    // BOOSTER is the top bit of the byte from get_NewBios. 0xC5 >> 7 is 1, giving
                    // "1", and any value below 0x80 gives "".
                    bios = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    s = ((byte)(bios >> 7)) == 1 ? "1" : "";
                    break;

                case (int)Assignment.OverClockingDetect:
                    // OverClockingDetect is bit 6 of get_NewFlag. Masking with 0x40 and shifting
                    // by 6 leaves 0 or 1: 0xC5 & 0x40 = 0x40, which becomes 1 and so "1".
                    bios = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    bios = (byte)(bios & 0x40);
                    s = ((byte)(bios >> 6)) == 1 ? "1" : "";
                    break;
            }

            return s;
        }

        /// <summary>
        /// Ring is 21200000 and each later member is one higher, so DRAM is 21200008 and DRAM1 is
        /// 21200022. Inserting or reordering members shifts every later value, and with it what the
        /// casts in buildTable, setVol and SystemInfor compare against.
        /// </summary>
        public enum Assignment
        {
            Ring = 21200000,
            CPUFrequency,
            BCLK,
            CPU,
            SA1,
            SA2,
            System1,
            PLL,
            DRAM,
            DDRREF1,
            DDRREF2Channel0,
            DDRREF2Channel1,
            DDRREF4,
            VGT,
            DDRREF6,
            DDRREF7,
            DDRREF8,
            CPU1,
            Ring1,
            SA,
            System,
            PLL1,
            DRAM1,
            FANSpeedThreshold,
            CPUFANCTL,
            SYSFANCTL,
            CPUName,
            MBName,
            CPUModel,
            MBModel,
            MBChipset,
            IGPUFrequency,
            IGPUMutilper,
            MULTIPLIER,
            SPECRATIO,
            CPUVID,
            SACurrent,
            SystemVoltage,
            PLLVoltage,
            VccPLLOCVoltage,
            DRAMVoltage,
            RingVoltage,
            SYSFANSpeed1,
            SYSFANSpeed2,
            SYSFANCV,
            CPUFANCV,
            ICC_OverClocking,
            Current_OverClocking,
            PowerLimit2,
            OCDetect,
            FANDetect,
            USBType,
            NIC,
            NewIGPUMutilper,
            BOOSTER,
            OverClockingDetect
        }
    }
}
