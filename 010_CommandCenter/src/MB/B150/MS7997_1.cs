/*
 * Models one mainboard's overclocking controls. It builds lookup tables that pair each selectable
 * voltage, ratio or offset with the raw code a regulator register uses, then reads and writes
 * those registers by table index. The constructor builds the tables through buildTable. getVol
 * reads hardware, maps the raw code to an index and caches the value in the m_ fields. setVol
 * takes an index from the same table and writes its code back, while getVolDefault, IsWarningLevel
 * and getWarningLevel also answer in indexes. SystemInfor gates nearly every step: an empty string
 * for an item skips building, reading and writing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using CommandCenter.Class;
using CommandCenter.MB.B150;
using System.Threading.Tasks;


//////////////////////////////////////////////////////////////////////////
//*** B150M B250M H170 B150 Z170 ***
//*** H110M H170 H110 Q150 H150M Q170 ***
//*** MS-7A34 MS-7A35 ***
//*** CR 2.0.0.32 and later ***
//*** 8 series *** B150M-A ***
//*** B150M-P34 B150M-A55 H110I Z170A-ACK ***
//*** B250M-P35 B250M-A55 H110M-A ***
//////////////////////////////////////////////////////////////////////////
namespace CommandCenter.MB.B150
{
    /// <summary>
    /// Board-specific subclass of Mainboard; the tables, cached m_ values, read_INI, bSupportISL
    /// and fan fields it uses are declared outside this class, and the two private enums below
    /// supply register addresses and warning limits.
    /// </summary>
    class MS7997_1 : Mainboard
    {
        /// <summary>
        /// Order matters: read_INI and bSupportISL are set before any table is built, so they are
        /// ready for anything the builders call, and the fan fields are assigned after Parallel.For
        /// returns, which it does only once every iteration has finished.
        /// </summary>
        public MS7997_1()
        {
            // Settings file whose VOL section gets CPU or GPU set to "on" once setVol has written
            // those voltages directly; getVol checks it to decide whether to consult the BIOS
            // setting.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");

            // Probed once; when true, the VCore and GT OC items are read and written through
            // isl95858 register calls, with 0 as the last argument for VCore and 1 for GT OC,
            // instead of the BIOS and INI path.
            bSupportISL = isl95858.CheckSupport(0x80, 0);

            // Runs buildTable for each SYSTEMINFOR value from 0 up to, but not including,
            // E_VOLTAGE_T6, logging the value's name first. Iterations may run concurrently and in
            // no fixed order, and values without a case in buildTable do nothing.
            Parallel.For(0, (int)SYSTEMINFOR.E_VOLTAGE_T6, i =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()));

                buildTable(i);
            });

            // Register, bank and speed values for two system fans, stored in inherited fields;
            // nothing in this class reads them.
            nSysFan1 = 0xC0;
            nSysFan2 = 0xC4;
            nSysFan1_Bank = 1;
            nSysFan2_Bank = 3;
            nSysFan1_Speed = 0x01;
            nSysFan2_Speed = 0x11;

            // Default register and speed values for the same two fans.
            nDefaultSysFan_1 = 0;
            nDefaultSysFan_2 = 0x12;

            nDefaultSysFanSpeed_1 = 0x36;
            nDefaultSysFanSpeed_2 = 0x38;
        }

        /// <summary>
        /// Pairs of slave address and register port passed to ByteRead and ByteWrite. Several items
        /// share a slave address and differ only in port. Which item a pair serves is fixed by the
        /// getVol and setVol cases that use it, not by the trailing notes.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x80, //VDD
            VOL1_PORT = 0x00, //VDD

            VOL2_SLV = 0x26, //VCCIN_AUX
            VOL2_PORT = 0x03,

            VOL3_SLV = 0x20, //VCCGT
            VOL3_PORT = 0x02,

            VOL4_SLV = 0x2A, //VCCSA
            VOL4_PORT = 0x02,

            VOL5_SLV = 0x26, //VCCIO
            VOL5_PORT = 0x03,

            VOL6_SLV = 0x26, //VDRAM
            VOL6_PORT = 0x01,

            REFVOL1_SLV = 0x28, //VDDQ
            REFVOL1_PORT = 0x03,

            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 0x01,

            REFVOL3_SLV = 0x28, //VCCPLL
            REFVOL3_PORT = 0x02,

            REFVOL4_SLV = 0x2A,
            REFVOL4_PORT = 0x01,

            REFVOL5_SLV = 0x80, //VOLTAGE_REF_CH_C
            REFVOL5_PORT = 0x01,

            REFVOL6_SLV = 0x2A, //VCCST
            REFVOL6_PORT = 0x03,

            REFVOL7_SLV = 0x26, //VDDQ_AUX
            REFVOL7_PORT = 0x02,

            REFVOL8_SLV = 0x20, //VOLTAGE_REF_CH_H
            REFVOL8_PORT = 0x03,

            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        };

        /// <summary>
        /// Warning limits in the same scale as the voltage tables, so 136000 is compared against
        /// entries like those buildVolTable1 produces (60000 to 155000). IsWarningLevel and
        /// getWarningLevel compare against the Upper members; the FSB pair bounds both sides.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// FSB limits are compared with raw FSB table entries; a value above 103 or below 97
            /// counts as a warning.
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
            /// Offset limits are in the VolOffset scale, where index k holds k*100, so 5000 sits at
            /// index 50, 10000 at index 100 and 20000 at index 200.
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
        /// Hands automatic fan control to hw_setnAutoFan4; no state is kept here.
        /// </summary>
        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan4();
        }

        /// <summary>
        /// Returns whatever hw_SetnAutoFanEnd4 reports, unchanged.
        /// </summary>
        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }

        /// <summary>
        /// Returns the item's value divided by 100000 and sets pos1 to its table index. With
        /// bHWAction true and a non-empty SystemInfor gate, the hardware is read and the matching
        /// m_ field updated; otherwise the last cached m_ value is returned. For the register-table
        /// items, a raw code missing from the table leaves pos1 at -1 and the cached value
        /// unchanged.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float nVol = 0.0f;
            byte cData = 0;
            List<string> HexList = new List<string>();
            string VoltageValue = "";
            bool found = false;
            // Reset so that every path which does not look anything up reports index 0, including
            // every call with bHWAction false.
            pos1 = 0;
            switch (Vol)
            {
                // nVol is set to the RingRatio index itself rather than to a voltage, so this case
                // returns that index divided by 100000.
                case (int)SYSTEMINFOR.E_RING_VOLTAGE:
                    if (bHWAction)
                    {
                        if (SystemInfor(3) != "")
                        {
                            float multipleRecord = getRingsetMutilper(true);
                            // A recorded multiplier of 0 or 83 is looked up as -1; if RingRatio
                            // holds no -1 entry, pos1 becomes -1.
                            float multiple = (multipleRecord == 0f || multipleRecord == 83f) ? -1f : multipleRecord;
                            pos1 = vt.RingRatio.IndexOf(multiple);
                        }
                    }

                    nVol = pos1;
                    break;

                // With isl95858 support the register value must match a Vol1 entry exactly;
                // otherwise the value comes from the BIOS setting or from getVCoreOffset and is
                // snapped to a table entry.
                case (int)SYSTEMINFOR.E_VCORE_VOLTAGE:
                    if (bHWAction)
                    {
                        if (SystemInfor(6) != "")
                        {
                            // m_Vol1 takes the raw register value even when it is absent from
                            // Vol1, in which case pos1 is -1.
                            if (bSupportISL)
                            {
                                m_Vol1 = isl95858.getVolReg(0x80, 0);
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                            else
                            {
                                // Once setVol has written VCore directly it stores CPU=on in the
                                // INI file, and from then on the BIOS setting is skipped in favour
                                // of getVCoreOffset.
                                if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                                {
                                    // The code treats found as whether the named setting was
                                    // located and parses VoltageValue only in that case.
                                    VoltageValue = Class_MSIBIOSDataService.GetBIOSC(ref HexList, "CPU Core Voltage ", "Overclocking", ref found);
                                    if (found)
                                    {
                                        try
                                        {
                                            int Voltage = (int)Class_LogMessage.StringToInt(VoltageValue);
                                            // The BIOS value is scaled by 100 into table units, so
                                            // a parsed 1250 becomes 125000; zero, a negative value
                                            // or a parse exception caught below falls back to
                                            // getVCoreOffset.
                                            m_Vol1 = ((Voltage > 0) ? (Voltage * 100) : getVCoreOffset());
                                        }
                                        catch (Exception caught)
                                        {
                                            m_Vol1 = getVCoreOffset();
                                        }
                                    }
                                    else
                                        m_Vol1 = getVCoreOffset();
                                }
                                else
                                    m_Vol1 = getVCoreOffset();

                                // Picks the Vol1 entry ranked first by GetVoltageDiscount against
                                // m_Vol1 and takes its index. OrderBy is stable, so ties go to the
                                // earlier entry, and First throws if Vol1 is empty.
                                pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                                // m_Vol1 is replaced by the chosen entry, so on this path the
                                // cached value is always a table value.
                                if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                    m_Vol1 = vt.Vol1[pos1];
                            }
                        }
                    }

                    nVol = m_Vol1;
                    break;

                // The ByteRead result is converted to a byte and looked up in Vol2ToSMBVal. A raw
                // 0 is read as 0x80 because that table holds 128 (index 50, value 110000) but no
                // 0, and setVol sends 0x80 entries to the register as 0x00.
                case (int)SYSTEMINFOR.E_VCCIN_AUX_VOLTAGE:
                    if (bHWAction)
                    {
                        if (SystemInfor(7) != "")
                        {
                            cData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                            if (cData == 0)
                                cData = 0x80;
                            pos1 = vt.Vol2ToSMBVal.IndexOf(cData);
                            if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                                m_Vol2 = vt.Vol2[pos1];
                        }
                    }

                    nVol = m_Vol2;
                    break;

                // The reverse folding: Vol3ToSMBVal holds 0 (index 35, value 95000) but no 128, so
                // a raw 0x80 is looked up as 0.
                case (int)SYSTEMINFOR.E_VCCGT_VOLTAGE:
                    if (bHWAction)
                    {
                        if (SystemInfor(8) != "")
                        {
                            cData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                            if (cData == 0x80)
                                cData = 0;
                            pos1 = vt.Vol3ToSMBVal.IndexOf(cData);
                            if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                                m_Vol3 = vt.Vol3[pos1];
                        }
                    }

                    nVol = m_Vol3;
                    break;

                // Same folding as VCCGT; in Vol4ToSMBVal, code 0 is index 40, value 100000.
                case (int)SYSTEMINFOR.E_VCCSA_VOLTAGE:
                    if (bHWAction)
                    {
                        if (SystemInfor(9) != "")
                        {
                            cData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                            if (cData == 0x80)
                                cData = 0;
                            pos1 = vt.Vol4ToSMBVal.IndexOf(cData);
                            if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                                m_Vol4 = vt.Vol4[pos1];
                        }
                    }

                    nVol = m_Vol4;
                    break;

                // Same folding; in Vol5ToSMBVal, code 0 is index 60, value 120000.
                case (int)SYSTEMINFOR.E_VCCIO_VOLTAGE:
                    if (bHWAction)
                    {
                        if (SystemInfor(10) != "")
                        {
                            cData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                            if (cData == 0x80)
                                cData = 0;
                            pos1 = vt.Vol5ToSMBVal.IndexOf(cData);
                            if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                                m_Vol5 = vt.Vol5[pos1];
                        }
                    }

                    nVol = m_Vol5;
                    break;

                // Vol6ToSMBVal holds 128 but no 0, so a raw 0 is read as 0x80, which is index 60,
                // value 120000. setVol calls this case to learn where its stepped write starts.
                case (int)SYSTEMINFOR.E_VDRAM_VOLTAGE:
                    if (bHWAction)
                    {
                        if (SystemInfor(11) != "")
                        {
                            cData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                            if (cData == 0)
                                cData = 0x80;
                            pos1 = vt.Vol6ToSMBVal.IndexOf(cData);
                            if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                                m_Vol6 = vt.Vol6[pos1];
                        }
                    }

                    nVol = m_Vol6;
                    break;

                // DDRRefToSMBVal holds 0 but no 128; code 0 is index 126, value 250000.
                case (int)SYSTEMINFOR.E_VDDQ_VOLTAGE:
                    if (bHWAction)
                    {
                        if (SystemInfor(13) != "")
                        {
                            cData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                            if (cData == 0x80)
                                cData = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(cData);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }

                    nVol = m_RefVol1;
                    break;

                // Looked up in the DDRRef2 lists, which buildRefVolTable2 derives from a Vol6
                // value, so the same raw code can map to a different value after that table is
                // rebuilt.
                case (int)SYSTEMINFOR.E_VCCPLL_OC_VOLTAGE:
                    if (bHWAction)
                    {
                        if (SystemInfor(14) != "")
                        {
                            cData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                            if (cData == 0)
                                cData = 0x80;
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(cData);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                                m_RefVol2 = vt.DDRRef2[pos1];
                        }
                    }

                    nVol = m_RefVol2;
                    break;

                // Reads a different address and port but resolves through the same DDRRef2 lists
                // as the case above.
                case (int)SYSTEMINFOR.E_VCCIO_PLL_VOLTAGE:
                    if (bHWAction)
                    {
                        if (SystemInfor(15) != "")
                        {
                            cData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                            if (cData == 0)
                                cData = 0x80;
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(cData);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                                m_RefVol3 = vt.DDRRef2[pos1];
                        }
                    }

                    nVol = m_RefVol3;
                    break;

                // DDRRef4ToSMBVal has the Vol4 layout: a raw 0x80 is folded to 0, and code 0 is
                // index 40, value 100000.
                case (int)SYSTEMINFOR.E_VCCST_VOLTAGE:
                    if (bHWAction)
                    {
                        if (SystemInfor(16) != "")
                        {
                            cData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                            if (cData == 0x80)
                                cData = 0;
                            pos1 = vt.DDRRef4ToSMBVal.IndexOf(cData);
                            if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                                m_RefVol4 = vt.DDRRef4[pos1];
                        }
                    }

                    nVol = m_RefVol4;
                    break;

                // Mirrors the VCore case, using DDRRef5, the GPU key in the INI file, the BIOS
                // setting for GT voltage, and getGTOffset as the fallback.
                case (int)SYSTEMINFOR.E_VCCGT_OC_VOLTAGE:
                    if (bHWAction)
                    {
                        if (SystemInfor(17) != "")
                        {
                            if (bSupportISL)
                            {
                                m_RefVol5 = isl95858.getVolReg(0x80, 1);
                                pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                            }
                            else
                            {
                                if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                                {
                                    VoltageValue = Class_MSIBIOSDataService.GetBIOSC(ref HexList, "CPU GT Voltage ", "Overclocking", ref found);
                                    if (found)
                                    {
                                        try
                                        {
                                            int Voltage = (int)Class_LogMessage.StringToInt(VoltageValue);
                                            m_RefVol5 = ((Voltage > 0) ? (Voltage * 100) : getGTOffset());
                                        }
                                        catch (Exception caught)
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
                                if (pos1 >= 0 && pos1 < vt.DDRRef5.Count())
                                    m_RefVol5 = vt.DDRRef5[pos1];
                            }
                        }
                    }

                    nVol = m_RefVol5;
                    break;

                // DDRRef6 here and DDRRef7 and DDRRef8 below share the Vol4 layout, so a raw 0x80
                // is folded to 0 and code 0 lands at index 40.
                case (int)SYSTEMINFOR.E_VDDQ_AUX_VOLTAGE:
                    if (bHWAction)
                    {
                        if (SystemInfor(18) != "")
                        {
                            cData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                            if (cData == 0x80)
                                cData = 0;
                            pos1 = vt.DDRRef6ToSMBVal.IndexOf(cData);
                            if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                                m_RefVol6 = vt.DDRRef6[pos1];
                        }
                    }

                    nVol = m_RefVol6;
                    break;

                case (int)SYSTEMINFOR.E_VREF_CHANNEL_H:
                    if (bHWAction)
                    {
                        if (SystemInfor(19) != "")
                        {
                            cData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                            if (cData == 0x80)
                                cData = 0;
                            pos1 = vt.DDRRef7ToSMBVal.IndexOf(cData);
                            if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                                m_RefVol7 = vt.DDRRef7[pos1];
                        }
                    }

                    nVol = m_RefVol7;
                    break;

                case (int)SYSTEMINFOR.E_VREF_CHANNEL_C:
                    if (bHWAction)
                    {
                        if (SystemInfor(20) != "")
                        {
                            cData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                            if (cData == 0x80)
                                cData = 0;
                            pos1 = vt.DDRRef8ToSMBVal.IndexOf(cData);
                            if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                                m_RefVol8 = vt.DDRRef8[pos1];
                        }
                    }

                    nVol = m_RefVol8;
                    break;

                // Offsets come from getVolOffset by slot number rather than from a register.
                // m_VolOffset1 is updated even when the value has no exact match, leaving pos1 at
                // -1. Values step by 100, so 2500 resolves to index 25.
                case (int)SYSTEMINFOR.E_VOLTAGE_T1:
                    if (bHWAction)
                    {
                        if (SystemInfor(23) != "")
                        {
                            m_VolOffset1 = getVolOffset(0);
                            pos1 = vt.VolOffset1.IndexOf((long)m_VolOffset1);
                        }
                    }

                    nVol = m_VolOffset1;
                    break;

                // T3 reads slot 2 and T2 reads slot 1; setVol writes the same crossed slots, so
                // reads and writes stay paired.
                case (int)SYSTEMINFOR.E_VOLTAGE_T3:
                    if (bHWAction)
                    {
                        if (SystemInfor(24) != "")
                        {
                            m_VolOffset2 = getVolOffset(2);
                            pos1 = vt.VolOffset2.IndexOf((long)m_VolOffset2);
                        }
                    }

                    nVol = m_VolOffset2;
                    break;

                case (int)SYSTEMINFOR.E_VOLTAGE_T2:
                    if (bHWAction)
                    {
                        if (SystemInfor(25) != "")
                        {
                            m_VolOffset3 = getVolOffset(1);
                            pos1 = vt.VolOffset3.IndexOf((long)m_VolOffset3);
                        }
                    }

                    nVol = m_VolOffset3;
                    break;

                case (int)SYSTEMINFOR.E_VOLTAGE_T4:
                    if (bHWAction)
                    {
                        if (SystemInfor(26) != "")
                        {
                            m_VolOffset4 = getVolOffset(3);
                            pos1 = vt.VolOffset4.IndexOf((long)m_VolOffset4);
                        }
                    }

                    nVol = m_VolOffset4;
                    break;

                case (int)SYSTEMINFOR.E_VOLTAGE_T5:
                    if (bHWAction)
                    {
                        if (SystemInfor(27) != "")
                        {
                            m_VolOffset5 = getVolOffset(4);
                            pos1 = vt.VolOffset5.IndexOf((long)m_VolOffset5);
                        }
                    }

                    nVol = m_VolOffset5;
                    break;

                case (int)SYSTEMINFOR.E_VOLTAGE_T6:
                    if (bHWAction)
                    {
                        if (SystemInfor(28) != "")
                        {
                            m_VolOffset6 = getVolOffset(5);
                            pos1 = vt.VolOffset6.IndexOf((long)m_VolOffset6);
                        }
                    }

                    nVol = m_VolOffset6;
                    break;

                // A single read; m_HWVol1 is scaled by 100 before the final division, so a reading
                // of 1200 is returned as 1.2.
                case (int)SYSTEMINFOR.E_VOLTAGE_H1:
                    if (bHWAction)
                    {
                        if (SystemInfor(38) != "")
                        {
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                        }
                    }
                    nVol = m_HWVol1 * 100;

                    break;

                case (int)SYSTEMINFOR.E_VOLTAGE_H2:
                    if (bHWAction)
                    {
                        if (SystemInfor(39) != "")
                        {
                            // Reads until a positive value arrives or the counter passes 5. i runs
                            // from 0 to 6, so there are at most seven reads, and the seventh
                            // result is kept even if it is zero.
                            for (int i = 0; ; i++)
                            {
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D);
                                if (i > 5)
                                    break;
                                if (m_HWVol2 > 0)
                                    break;
                            }
                        }
                    }
                    nVol = m_HWVol2 * 100;
                    break;

                case (int)SYSTEMINFOR.E_VOLTAGE_H3:
                    if (bHWAction)
                    {
                        if (SystemInfor(40) != "")
                        {
                            for (int i = 0; ; i++)
                            {
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (i > 5)
                                    break;
                                if (m_HWVol3 > 0)
                                    break;
                            }
                        }
                    }
                    nVol = m_HWVol3 * 100;
                    break;

                case (int)SYSTEMINFOR.E_VOLTAGE_H4:
                    if (bHWAction)
                    {
                        if (SystemInfor(41) != "")
                        {
                            for (int i = 0; ; i++)
                            {
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                                if (i > 5)
                                    break;
                                if (m_HWVol4 > 0)
                                    break;
                            }
                        }
                    }
                    nVol = m_HWVol4 * 100;
                    break;

                case (int)SYSTEMINFOR.E_VOLTAGE_H5:
                    if (bHWAction)
                    {
                        if (SystemInfor(42) != "")
                        {
                            for (int i = 0; ; i++)
                            {
                                // The reading is doubled on every attempt before the positive
                                // check, so a raw 600 becomes 1200 and is returned as 1.2.
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                                if (i > 5)
                                    break;
                                if (m_HWVol5 > 0)
                                    break;
                            }
                        }
                    }
                    nVol = m_HWVol5 * 100;
                    break;

                case (int)SYSTEMINFOR.E_VOLTAGE_H6:
                    if (bHWAction)
                    {
                        if (SystemInfor(43) != "")
                        {
                            for (int i = 0; ; i++)
                            {
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (i > 5)
                                    break;
                                if (m_HWVol6 > 0)
                                    break;
                            }
                        }
                    }
                    nVol = m_HWVol6 * 100;
                    break;

                case (int)SYSTEMINFOR.E_VOLTAGE_H7:
                    if (bHWAction)
                    {
                        if (SystemInfor(44) != "")
                        {
                            for (int i = 0; ; i++)
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (i > 5)
                                    break;
                                if (m_HWVol7 > 0)
                                    break;
                            }
                        }
                    }
                    nVol = m_HWVol7 * 100;
                    break;
                // These paths leave nVol at 0, so the method returns 0 and pos1 stays 0.
                case (int)SYSTEMINFOR.E_FAN:
                    break;
                default:
                    break;
            }

            // Float division by 100000 turns table units into the returned value; 136000 becomes
            // 1.36.
            float d = nVol / 100000;
            return d;
        }

        /// <summary>
        /// Returns the table index of an item's default, or -1 when that default is not in the
        /// table or the item has no case. Register-table items are located by their default raw
        /// code, not by a voltage.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double nPos1 = -1;

            switch (Vol)
            {
                // A default multiplier of 0 or 83 maps to index 0; any other value is truncated to
                // int before the RingRatio lookup.
                case (int)SYSTEMINFOR.E_RING_VOLTAGE:
                    float multiple = 0;
                    multiple = getDefaultRingMutilper();
                    if ((int)multiple == 0 || (int)multiple == 83)
                        nPos1 = 0;
                    else
                    {
                        nPos1 = vt.RingRatio.IndexOf((int)multiple);
                    }

                    break;
                // Uses the maximum non-turbo ratio from getCPUMaxMinNonTurboRatio; the minimum it
                // also returns plays no part.
                case (int)SYSTEMINFOR.E_CPU_RATIO:
                    int _multiple = 0;
                    int _multiple_min = 0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref _multiple, ref _multiple_min);
                    nPos1 = vt.Multiplier.IndexOf(_multiple);
                    break;

                // Gated on SystemInfor, so an empty reply leaves the result at -1; otherwise a
                // value from readMemory is looked up in GPURatio.
                case (int)SYSTEMINFOR.E_GPU_RATIO:
                    if (SystemInfor(1) != "")
                    {
                        int GPU_Ratio = 0;
                        GPU_Ratio = Class_PELRAVELCommService.readMemory(0xFED15998);
                        nPos1 = Convert.ToDouble(vt.GPURatio.IndexOf(GPU_Ratio));
                    }

                    break;

                // The nominal default is 120000, but buildVolTable1 puts -1 at the front of Vol1,
                // so the check switches the default to -1 and the result is index 0. Vol1 must be
                // non-empty here.
                case (int)SYSTEMINFOR.E_VCORE_VOLTAGE:
                    long VCore = 120000;
                    if (vt.Vol1[0] < 0)
                        VCore = -1;
                    nPos1 = vt.Vol1.IndexOf(VCore);
                    break;
                // Code 0x80 sits at index 50 of Vol2ToSMBVal, value 110000; when the table was
                // never built, IndexOf gives -1.
                case (int)SYSTEMINFOR.E_VCCIN_AUX_VOLTAGE:

                    nPos1 = vt.Vol2ToSMBVal.IndexOf(0x80);
                    break;
                // Code 0 is index 35 of Vol3ToSMBVal, value 95000; the next two cases resolve the
                // same way, to index 40 (100000) and index 60 (120000).
                case (int)SYSTEMINFOR.E_VCCGT_VOLTAGE:
                    nPos1 = vt.Vol3ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.E_VCCSA_VOLTAGE:
                    nPos1 = vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.E_VCCIO_VOLTAGE:
                    nPos1 = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                // Code 0x80 is index 60 of Vol6ToSMBVal, value 120000.
                case (int)SYSTEMINFOR.E_VDRAM_VOLTAGE:
                    nPos1 = vt.Vol6ToSMBVal.IndexOf(0x80);
                    break;
                // Code 0 is index 126, value 250000, the start of the upper DDRRef segment.
                case (int)SYSTEMINFOR.E_VDDQ_VOLTAGE:
                    nPos1 = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                // Code 0x80 is the first entry of the upper DDRRef2 segment, which holds half the
                // Vol6 value; with a Vol6 value of 120000 that is index 96, value 60000.
                case (int)SYSTEMINFOR.E_VCCPLL_OC_VOLTAGE:
                case (int)SYSTEMINFOR.E_VCCIO_PLL_VOLTAGE:
                    nPos1 = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.E_VCCST_VOLTAGE:
                    nPos1 = vt.DDRRef4ToSMBVal.IndexOf(0x00);
                    break;
                // Same rule as VCore: DDRRef5 starts with -1, so the default resolves to index 0.
                case (int)SYSTEMINFOR.E_VCCGT_OC_VOLTAGE:
                    long VCCGTVolDefaultValue = 100000;
                    if (vt.DDRRef5[0] < 0)
                        VCCGTVolDefaultValue = -1;
                    nPos1 = vt.DDRRef5.IndexOf(VCCGTVolDefaultValue);
                    break;
                case (int)SYSTEMINFOR.E_VDDQ_AUX_VOLTAGE:
                    nPos1 = vt.DDRRef6ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.E_VREF_CHANNEL_H:
                    nPos1 = vt.DDRRef7ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.E_VREF_CHANNEL_C:
                    nPos1 = vt.DDRRef8ToSMBVal.IndexOf(0x00);
                    break;
                // All six offsets search VolOffset2, whose value 0 is at index 0; the other offset
                // tables have the same layout.
                case (int)SYSTEMINFOR.E_VOLTAGE_T1:
                case (int)SYSTEMINFOR.E_VOLTAGE_T3:
                case (int)SYSTEMINFOR.E_VOLTAGE_T2:
                case (int)SYSTEMINFOR.E_VOLTAGE_T4:
                case (int)SYSTEMINFOR.E_VOLTAGE_T5:
                case (int)SYSTEMINFOR.E_VOLTAGE_T6:
                    nPos1 = vt.VolOffset2.IndexOf(0);
                    break;
            }
            // -1 is also the result for any Vol without a case.
            return nPos1;
        }

        /// <summary>
        /// Returns true when the entry at pos in the item's table reaches its Upper threshold, or
        /// for FSB when it lies outside 97 to 103. pos must be a valid index for that table; an
        /// unmatched Vtype returns false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool s = false;

            switch (Vtype)
            {
                case (int)SYSTEMINFOR.E_FSB_VOLTAGE:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper ||
                        vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        s = true;
                    break;
                // The Vol1 entry at index k (k >= 1) is 60000 + 500*(k-1), so 136000 is index 153
                // and every index from 153 up warns.
                case (int)SYSTEMINFOR.E_VCORE_VOLTAGE:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        s = true;
                    break;
                // 121000 is index 61 of Vol2 (index 50 is 110000, then 1000 per step), so indexes
                // 61 and above warn.
                case (int)SYSTEMINFOR.E_VCCIN_AUX_VOLTAGE:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        s = true;
                    break;
                case (int)SYSTEMINFOR.E_VCCGT_VOLTAGE:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        s = true;
                    break;
                case (int)SYSTEMINFOR.E_VCCSA_VOLTAGE:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        s = true;
                    break;
                case (int)SYSTEMINFOR.E_VCCIO_VOLTAGE:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        s = true;
                    break;
                case (int)SYSTEMINFOR.E_VDRAM_VOLTAGE:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        s = true;
                    break;
                // In DDRRef, 281000 sits at index 157 (index 126 is 250000, then 1000 per step).
                case (int)SYSTEMINFOR.E_VDDQ_VOLTAGE:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        s = true;
                    break;
                case (int)SYSTEMINFOR.E_VCCPLL_OC_VOLTAGE:
                case (int)SYSTEMINFOR.E_VCCIO_PLL_VOLTAGE:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        s = true;
                    break;
                case (int)SYSTEMINFOR.E_VCCST_VOLTAGE:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        s = true;
                    break;

                case (int)SYSTEMINFOR.E_VCCGT_OC_VOLTAGE:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        s = true;
                    break;
                case (int)SYSTEMINFOR.E_VDDQ_AUX_VOLTAGE:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        s = true;
                    break;
                case (int)SYSTEMINFOR.E_VREF_CHANNEL_H:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        s = true;
                    break;
                case (int)SYSTEMINFOR.E_VREF_CHANNEL_C:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        s = true;
                    break;
                // T1 and T3 share VolOffset2 and its 5000 limit at index 50; T4 to T6 all use
                // VolOffset4 with 20000 at index 200.
                case (int)SYSTEMINFOR.E_VOLTAGE_T1:
                case (int)SYSTEMINFOR.E_VOLTAGE_T3:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        s = true;
                    break;
                case (int)SYSTEMINFOR.E_VOLTAGE_T2:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        s = true;
                    break;
                case (int)SYSTEMINFOR.E_VOLTAGE_T4:
                case (int)SYSTEMINFOR.E_VOLTAGE_T5:
                case (int)SYSTEMINFOR.E_VOLTAGE_T6:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        s = true;
                    break;
            }
            return s;
        }

        /// <summary>
        /// Sets minIndex to 0 and maxIndex to the index of the entry that GetVoltageDiscount ranks
        /// first against the Upper threshold. If that entry, cast to int, is not found, maxIndex
        /// falls back to 0 for voltages and to the last index for offsets. FSB instead looks up
        /// both thresholds exactly, and an unmatched Vtype leaves both refs as they were.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string thresholdStr;
            int thresholdInt;
            switch (Vtype)
            {
                // Each FSB threshold that is missing falls back to the table's first or last
                // index; IndexOf runs twice per bound.
                case (int)SYSTEMINFOR.E_FSB_VOLTAGE:
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count() - 1;
                    break;
                case (int)SYSTEMINFOR.E_VCORE_VOLTAGE:
                    // The chosen Vol1 entry passes through a string and a double before the int
                    // cast, which leaves whole numbers unchanged.
                    thresholdStr = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    thresholdInt = (int)Convert.ToDouble(thresholdStr);

                    // When the chosen entry is 136000 itself, this finds index 153.
                    if (vt.Vol1.IndexOf(thresholdInt) > -1)
                        maxIndex = vt.Vol1.IndexOf(thresholdInt);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    
                    break;
                case (int)SYSTEMINFOR.E_VCCIN_AUX_VOLTAGE:
                    thresholdInt = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf(thresholdInt) > -1)
                        maxIndex = vt.Vol2.IndexOf(thresholdInt);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.E_VCCGT_VOLTAGE:
                    thresholdInt = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(thresholdInt) > -1)
                        maxIndex = vt.Vol3.IndexOf(thresholdInt);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.E_VCCSA_VOLTAGE:
                    thresholdInt = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(thresholdInt) > -1)
                        maxIndex = vt.Vol4.IndexOf(thresholdInt);
                    else
                        maxIndex = 0;
                    minIndex = 0;

                    break;
                case (int)SYSTEMINFOR.E_VCCIO_VOLTAGE:
                    thresholdInt = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(thresholdInt) > -1)
                        maxIndex = vt.Vol5.IndexOf(thresholdInt);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.E_VDRAM_VOLTAGE:
                    thresholdInt = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(thresholdInt) > -1)
                        maxIndex = vt.Vol6.IndexOf(thresholdInt);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.E_VDDQ_VOLTAGE:
                    thresholdInt = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(thresholdInt) > -1)
                        maxIndex = vt.DDRRef.IndexOf(thresholdInt);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.E_VCCPLL_OC_VOLTAGE:
                case (int)SYSTEMINFOR.E_VCCIO_PLL_VOLTAGE:
                    thresholdInt = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    if (vt.DDRRef2.IndexOf(thresholdInt) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(thresholdInt);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.E_VCCST_VOLTAGE:
                    thresholdInt = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    if (vt.DDRRef4.IndexOf(thresholdInt) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(thresholdInt);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.E_VCCGT_OC_VOLTAGE:
                    thresholdInt = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(thresholdInt) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(thresholdInt);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.E_VDDQ_AUX_VOLTAGE:
                    thresholdInt = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    if (vt.DDRRef6.IndexOf(thresholdInt) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(thresholdInt);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.E_VREF_CHANNEL_H:
                    thresholdInt = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    if (vt.DDRRef7.IndexOf(thresholdInt) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(thresholdInt);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.E_VREF_CHANNEL_C:
                    thresholdInt = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                    if (vt.DDRRef8.IndexOf(thresholdInt) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(thresholdInt);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                // Offset tables fall back to the last index rather than 0, so an unmatched
                // threshold leaves the range spanning the whole table.
                case (int)SYSTEMINFOR.E_VOLTAGE_T1:
                case (int)SYSTEMINFOR.E_VOLTAGE_T3:
                    thresholdInt = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset2_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf(thresholdInt) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(thresholdInt);
                    else
                        maxIndex = vt.VolOffset1.Count() - 1;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.E_VOLTAGE_T2:
                    thresholdInt = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    if (vt.VolOffset3.IndexOf(thresholdInt) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(thresholdInt);
                    else
                        maxIndex = vt.VolOffset3.Count() - 1;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.E_VOLTAGE_T4:
                case (int)SYSTEMINFOR.E_VOLTAGE_T5:
                case (int)SYSTEMINFOR.E_VOLTAGE_T6:
                    thresholdInt = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf(thresholdInt) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(thresholdInt);
                    else
                        maxIndex = vt.VolOffset4.Count() - 1;
                    minIndex = 0;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Fills Vol1 with -1 followed by 60000 to 155000 in steps of 500, 192 entries in all.
        /// There is no raw-code list; writes send the value itself through setVol1 or isl95858.
        /// </summary>
        private void buildVolTable1()
        {
            long data = 60000;
            long lower = 155000;
            long offset = 0;
            int i = 0;

            vt.Vol1.Add(-1);
            do
            {
                // The loop stops on exact equality with 155000, which is reached because the span
                // of 95000 is a multiple of 500.
                offset = data + (500) * i;
                vt.Vol1.Add(offset);
                i++;
            }
            while (offset != lower);
        }

        /// <summary>
        /// Two segments with a gap in codes: codes 50 down to 1 give 60000 to 109000, then codes
        /// 128 to 218 give 110000 to 200000, 1000 per step, 141 entries. Descending codes in the
        /// first loop keep the values ascending across the list.
        /// </summary>
        private void buildVolTable2()
        {
            for (int i = 50; i >= 1; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                // (i - 50) * 49000 / -49 is exact integer arithmetic equal to (50 - i) * 1000; for
                // i = 1 it gives 49000, so the entry is 109000.
                vt.Vol2.Add(60000 + System.Math.Abs((i - 50) * (49000) / (-49)));
            }

            for (int i = 128; i <= 218; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(110000 + System.Math.Abs((i - 128) * (90000) / (90)));
            }
        }
        /// <summary>
        /// Codes 163 down to 129 give 60000 to 94000, then codes 0 to 105 give 95000 to 200000,
        /// 1000 per step, 141 entries.
        /// </summary>
        private void buildVolTable3()
        {
            for (int i = 163; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(60000 + System.Math.Abs((i - 163) * (34000) / (-34)));
            }

            for (int i = 0; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000 + System.Math.Abs(i * (105000) / (105)));
            }
        }
        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000, then codes 0 to 100 give 100000 to 200000,
        /// 141 entries. buildRefVolTable4, 6, 7 and 8 build the same layout into their own lists.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + System.Math.Abs((i - 168) * (39000) / (-39)));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + System.Math.Abs(i * (100000) / (100)));
            }
        }
        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000, then codes 0 to 30 give 120000 to 150000, 91
        /// entries.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + System.Math.Abs((i - 188) * (59000) / (-59)));
            }
            for (int i = 0; i <= 30; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + System.Math.Abs(i * (30000) / (30)));
            }
        }

        /// <summary>
        /// h and n are the last code and its value. Codes 60 down to 1 give 60000 to 119000, then
        /// codes 128 to 228 give 120000 to 220000, 1000 per step, 161 entries.
        /// </summary>
        private void buildVolTable6()
        {
            long h = (long)228;
            long n = (long)220000;
            for (int i = 60; i >= 1; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(60000 + System.Math.Abs((i - 60) * (59000) / (-59)));
            }
            for (int i = 128; i <= (int)h; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                // (i - 128) * (n - 120000) / (h - 128) works out to 1000 per code; changing h or n
                // changes the step, and it stays exact only while n - 120000 is a multiple of h -
                // 128.
                vt.Vol6.Add(120000 + System.Math.Abs((i - 128) * (n - 120000) / (h - 128)));
            }
        }

        /// <summary>
        /// Each offset table pairs code k with value k*100 for k from 0 to 990, giving 991 entries
        /// up to 99000, so index, code and value/100 coincide. The five builders that follow are
        /// identical but fill their own lists.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int data = 0; data <= 990; data++)
            {
                vt.VolOffset1ToSMBVal.Add(data);
                vt.VolOffset1.Add(data * 100);
            }
        }
        private void buildVolOffsetTable2()
        {
            for (int data = 0; data <= 990; data++)
            {
                vt.VolOffset2ToSMBVal.Add(data);
                vt.VolOffset2.Add(data * 100);
            }
        }
        private void buildVolOffsetTable3()
        {
            for (int data = 0; data <= 990; data++)
            {
                vt.VolOffset3ToSMBVal.Add(data);
                vt.VolOffset3.Add(data * 100);
            }
        }
        private void buildVolOffsetTable4()
        {
            for (int data = 0; data <= 990; data++)
            {
                vt.VolOffset4ToSMBVal.Add(data);
                vt.VolOffset4.Add(data * 100);
            }
        }
        private void buildVolOffsetTable5()
        {
            for (int data = 0; data <= 990; data++)
            {
                vt.VolOffset5ToSMBVal.Add(data);
                vt.VolOffset5.Add(data * 100);
            }
        }
        private void buildVolOffsetTable6()
        {
            for (int data = 0; data <= 990; data++)
            {
                vt.VolOffset6ToSMBVal.Add(data);
                vt.VolOffset6.Add(data * 100);
            }
        }

        /// <summary>
        /// Builds the table for one item when called from the constructor's Parallel.For. The
        /// numeric SystemInfor checks decide whether a voltage or offset table is built at all.
        /// </summary>
        private void buildTable(int Vol)
        {
            string data;

            switch (Vol)
            {
                // Ratio tables are built only when empty, so a second call leaves them as they
                // are.
                case (int)SYSTEMINFOR.E_GPU_RATIO:

                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;

                case (int)SYSTEMINFOR.E_RING_VOLTAGE:

                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;

                case (int)SYSTEMINFOR.E_CPU_RATIO:

                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;

                // The FSB table has no emptiness check and is passed to BuildFSBTable on every
                // call.
                case (int)SYSTEMINFOR.E_FSB_VOLTAGE:

                    CPU.BuildFSBTable(ref vt.FSB);
                    break;

                // Voltage and offset tables are built only when their SystemInfor call returns a
                // non-empty string; every builder appends without clearing except
                // buildRefVolTable2.
                case (int)SYSTEMINFOR.E_VCORE_VOLTAGE:

                    if (SystemInfor(6) != "")
                        buildVolTable1();
                    break;

                case (int)SYSTEMINFOR.E_VCCIN_AUX_VOLTAGE:

                    if (SystemInfor(7) != "")
                        buildVolTable2();
                    break;

                case (int)SYSTEMINFOR.E_VCCGT_VOLTAGE:

                    if (SystemInfor(8) != "")
                        buildVolTable3();
                    break;

                case (int)SYSTEMINFOR.E_VCCSA_VOLTAGE:

                    if (SystemInfor(9) != "")
                        buildVolTable4();
                    break;

                case (int)SYSTEMINFOR.E_VCCIO_VOLTAGE:

                    if (SystemInfor(10) != "")
                        buildVolTable5();
                    break;

                case (int)SYSTEMINFOR.E_VDRAM_VOLTAGE:

                    if (SystemInfor(11) != "")
                        buildVolTable6();
                    break;

                case (int)SYSTEMINFOR.E_VDDQ_VOLTAGE:

                    if (SystemInfor(13) != "")
                        buildRefVolTable();
                    break;

                case (int)SYSTEMINFOR.E_VCCPLL_OC_VOLTAGE:

                    if (SystemInfor(14) != "")
                        buildRefVolTable2();
                    break;

                case (int)SYSTEMINFOR.E_VCCIO_PLL_VOLTAGE:

                    if (SystemInfor(15) != "")
                        buildRefVolTable3();
                    break;

                case (int)SYSTEMINFOR.E_VCCST_VOLTAGE:

                    if (SystemInfor(16) != "")
                        buildRefVolTable4();
                    break;

                case (int)SYSTEMINFOR.E_VCCGT_OC_VOLTAGE:

                    if (SystemInfor(17) != "")
                        buildRefVolTable5();
                    break;

                case (int)SYSTEMINFOR.E_VDDQ_AUX_VOLTAGE:

                    if (SystemInfor(18) != "")
                        buildRefVolTable6();
                    break;

                case (int)SYSTEMINFOR.E_VREF_CHANNEL_H:

                    if (SystemInfor(19) != "")
                        buildRefVolTable7();
                    break;

                case (int)SYSTEMINFOR.E_VREF_CHANNEL_C:

                    if (SystemInfor(20) != "")
                        buildRefVolTable8();
                    break;

                case (int)SYSTEMINFOR.E_VOLTAGE_T1:
                    if (SystemInfor(23) != "")
                        buildVolOffsetTable1();
                    break;

                case (int)SYSTEMINFOR.E_VOLTAGE_T3:
                    if (SystemInfor(24) != "")
                        buildVolOffsetTable2();
                    break;

                case (int)SYSTEMINFOR.E_VOLTAGE_T2:
                    if (SystemInfor(25) != "")
                        buildVolOffsetTable3();
                    break;

                case (int)SYSTEMINFOR.E_VOLTAGE_T4:
                    if (SystemInfor(26) != "")
                        buildVolOffsetTable4();
                    break;

                case (int)SYSTEMINFOR.E_VOLTAGE_T5:
                    if (SystemInfor(27) != "")
                        buildVolOffsetTable5();
                    break;

                case (int)SYSTEMINFOR.E_VOLTAGE_T6:
                    if (SystemInfor(28) != "")
                        buildVolOffsetTable6();
                    break;

                // Appends 50 threshold strings to csFanThreshold, "100 rpm" through "5000 rpm" in
                // steps of 100.
                case (int)SYSTEMINFOR.E_FAN:

                    for (int i = 1; i <= 50; i++)
                    {
                        data = i * 100 + " rpm";
                        csFanThreshold.Add(data);
                    }
                    break;

                // Both CPU fan items append the same four duty strings to csFanCtl, and each call
                // appends them again.
                case (int)SYSTEMINFOR.E_CPUFAN_1:
                case (int)SYSTEMINFOR.E_CPUFAN_2:

                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// Codes 254 down to 129 give 124000 to 249000, then codes 0 to 127 give 250000 to 377000,
        /// 1000 per step, 254 entries.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + System.Math.Abs((i - 254) * (125000) / (-125)));
            }

            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + System.Math.Abs(i * (127000) / (127)));
            }

        }

        /// <summary>
        /// Builds DDRRef2 around half of a Vol6 value: a lower segment from 12000 up to that half
        /// minus 500, and an upper segment from the half up to 123500, both in steps of 500. With a
        /// Vol6 value of 120000 the lower part uses codes 96 down to 1 and the upper part codes 128
        /// to 255, the same values buildRefVolTable3 produces.
        /// </summary>
        private void buildRefVolTable2()
        {
            int vdram_index = 0;
            // getVol starts pos1 at 0, so vdram_index is 0 unless the call finds a position, and
            // -1 when the code it reads is not in its table.
            getVol(11, ref vdram_index, true);
            // A -1 position falls back to 60000, which is used as the already-halved value rather
            // than as a Vol6 entry.
            long vdram = vdram_index >= 0 ? vt.Vol6[vdram_index] / 2 : 60000;
            long step = 1;
            long lower = vdram - 500;
            long refVolt = 128;
            long upper = vdram;

            // Cleared first, unlike the other builders, so running this again replaces the table
            // instead of appending to it.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            // Add the lower part DDRRef2ToSMBVal and DDRRef2
            int lowerInitial = (int)((lower - 12000) / 500) + 1;
            // lowerInitial = (lower - 12000) / 500 + 1, which is 96 for lower 59500. Each code is
            // capped at 0x7F, which matters only when lowerInitial exceeds 127; then several
            // entries share code 127 and IndexOf finds the first of them.
            for (int i = lowerInitial; i >= step; i--)
            {
                vt.DDRRef2ToSMBVal.Add(i > 0x7F ? 0x7F : i);
                vt.DDRRef2.Add(12000 + System.Math.Abs((i - lowerInitial) * (lower - 12000) / (step - lowerInitial)));
            }

            // upperInitial = (123500 - upper) / 500 + 128, which is 255 for upper 60000, so codes
            // 128 to 255 give 60000 to 123500 in steps of 500.
            int upperInitial = (int)((123500 - upper) / 500) + (int)refVolt;
            // Add the upper part DDRRef2ToSMBVal and DDRRef2
            for (int i = (int)refVolt; i <= upperInitial; i++)
            {
                // Codes above 0xFE are capped, so with upperInitial 255 the last two entries both
                // use code 254, and a read of 254 resolves to the earlier one.
                vt.DDRRef2ToSMBVal.Add(i > 0xFE ? 0xFE : i);
                vt.DDRRef2.Add(upper + System.Math.Abs((i - refVolt) * (123500 - upper) / (upperInitial - refVolt)));
            }

        }

        /// <summary>
        /// Codes 96 down to 1 give 12000 to 59500, then codes 128 to 255 give 60000 to 123500, 500
        /// per step, 224 entries in DDRRef3.
        /// </summary>
        private void buildRefVolTable3()
        {
            for (int i = 96; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + System.Math.Abs((i - 96) * (47500) / (-95)));
            }

            for (int i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + System.Math.Abs((i - 128) * (63500) / (127)));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable4: index 40 is code 0, value 100000.
        /// </summary>
        private void buildRefVolTable4()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + System.Math.Abs((i - 168) * (39000) / (-39)));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + System.Math.Abs(i * (100000) / (100)));
            }
        }

        /// <summary>
        /// Same values as Vol1: -1, then 60000 to 155000 in steps of 500, with no code list; the -1
        /// entry is the one getVolDefault selects.
        /// </summary>
        private void buildRefVolTable5()
        {
            // Create default line of voltage
            long data = 60000;
            long lower = 155000;
            long offset = 0;
            int i = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                offset = data + (500) * i;
                vt.DDRRef5.Add(offset);
                i++;
            }
            while (offset != lower);
        }

        /// <summary>
        /// This builder and the next two repeat the Vol4 layout in their own lists: codes 168 down
        /// to 129, then 0 to 100.
        /// </summary>
        private void buildRefVolTable6()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + System.Math.Abs((i - 168) * (39000) / (-39)));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + System.Math.Abs(i * (100000) / (100)));
            }
        }

        private void buildRefVolTable7()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(60000 + System.Math.Abs((i - 168) * (39000) / (-39)));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(100000 + System.Math.Abs(i * (100000) / (100)));
            }
        }

        private void buildRefVolTable8()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + System.Math.Abs((i - 168) * (39000) / (-39)));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(100000 + System.Math.Abs(i * (100000) / (100)));
            }
        }

        /// <summary>
        /// Applies the table entry at pos for one item. Register-table items write the entry's raw
        /// code, VCore and GT OC write the voltage through isl95858 or helper methods, and offsets
        /// go through setVolOffset. pos must be valid for that item's table, and most cases do
        /// nothing when their SystemInfor gate is empty.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                // Passes the RingRatio entry itself, so pos must index the same RingRatio list
                // that getVol uses.
                case (int)SYSTEMINFOR.E_RING_VOLTAGE:

                    if (SystemInfor(3) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;

                case (int)SYSTEMINFOR.E_VCORE_VOLTAGE:
                    if (SystemInfor(6) != "")
                    {
                        // The value is written to the register with last argument 0; no INI flag
                        // is set, so getVol keeps reading the register back.
                        if (bSupportISL)
                        {
                            isl95858.setVolReg(0x80, (int)vt.Vol1[pos], 0);
                        }
                        else
                        {
                            // The same value goes to setVol1 and setRingVol, then CPU=on is saved
                            // so later getVol calls use getVCoreOffset instead of the BIOS
                            // setting.
                            setVol1((int)vt.Vol1[pos]);
                            setRingVol((int)vt.Vol1[pos]);
                            read_INI.IniWriteValue("VOL", "CPU", "on");
                        }                       
                    }
                    break;

                // A table code of 0x80 is sent as 0x00 and every other code as is; getVol reverses
                // this by reading a raw 0 as 0x80 for tables that hold 128. Tables with no 128
                // entry never trigger the substitution.
                case (int)SYSTEMINFOR.E_VCCIN_AUX_VOLTAGE:
                    if (SystemInfor(7) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, (byte)(vt.Vol2ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol2ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.E_VCCGT_VOLTAGE:
                    if (SystemInfor(8) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, (byte)(vt.Vol3ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol3ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.E_VCCSA_VOLTAGE:
                    if (SystemInfor(9) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, (byte)(vt.Vol4ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol4ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.E_VCCIO_VOLTAGE:
                    if (SystemInfor(10) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, (byte)(vt.Vol5ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol5ToSMBVal[pos]));
                    break;
                // Moves the code toward pos in jumps of at most five table indexes, writing each
                // intermediate code rather than jumping straight to the target.
                case (int)SYSTEMINFOR.E_VDRAM_VOLTAGE:
                    if (SystemInfor(11) != "")
                    {
                        int current_index = 0;
                        // The current position is read back from the regulator first. If that code
                        // is not in the table, the position is -1 and pos is written directly.
                        getVol((int)SYSTEMINFOR.E_VDRAM_VOLTAGE, ref current_index, true);
                        if (current_index < 0) current_index = pos;

                        // Upward example: from index 60 to 72 the writes go to 65, 70 and then 72,
                        // and the loop stops on reaching pos.
                        if (current_index < pos)
                        {
                            while (true)
                            {
                                current_index = (pos > (current_index + 5)) ? (current_index + 5) : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (byte)(vt.Vol6ToSMBVal[current_index] == 0x80 ? 0x00 : vt.Vol6ToSMBVal[current_index]));
                                if (pos == current_index)
                                    break;
                            }
                        }
                        else
                        {
                            // Downward or equal: from 72 to 60 the writes go to 67, 62 and 60;
                            // when current_index already equals pos, a single write of pos is
                            // made.
                            while (true)
                            {
                                current_index = (pos < (current_index - 5)) ? (current_index - 5) : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (byte)(vt.Vol6ToSMBVal[current_index] == 0x80 ? 0x00 : vt.Vol6ToSMBVal[current_index]));
                                if (pos == current_index)
                                    break;
                            }
                        }
                    }
                    break;

                // The GPIO output is set before the gate check, so it runs even when SystemInfor
                // reports the item empty; the same call comes first in the two PLL cases.
                case (int)SYSTEMINFOR.E_VDDQ_VOLTAGE:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);

                    if (SystemInfor(13) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, (byte)(vt.DDRRefToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRefToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.E_VCCPLL_OC_VOLTAGE:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);

                    if (SystemInfor(14) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, (byte)(vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef2ToSMBVal[pos]));
                    break;
                // Written to the REFVOL3 address using the DDRRef2 code list, the same pairing
                // getVol reads back.
                case (int)SYSTEMINFOR.E_VCCIO_PLL_VOLTAGE:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);

                    if (SystemInfor(15) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, (byte)(vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef2ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.E_VCCST_VOLTAGE:
                    if (SystemInfor(16) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, (byte)(vt.DDRRef4ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef4ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.E_VCCGT_OC_VOLTAGE:
                    if (SystemInfor(17) != "")
                    {
                        // GT OC uses isl95858 with last argument 1, or setGTVol plus GPU=on in the
                        // INI file, mirroring VCore.
                        if (bSupportISL)
                        {
                            isl95858.setVolReg(0x80, (int)vt.DDRRef5[pos], 1);
                        }
                        else
                        {
                            setGTVol((int)vt.DDRRef5[pos]);
                            read_INI.IniWriteValue("VOL", "GPU", "on");
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.E_VDDQ_AUX_VOLTAGE:
                    if (SystemInfor(18) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, (byte)(vt.DDRRef6ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef6ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.E_VREF_CHANNEL_H:
                    if (SystemInfor(19) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, (byte)(vt.DDRRef7ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef7ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.E_VREF_CHANNEL_C:
                    if (SystemInfor(20) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, (byte)(vt.DDRRef8ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef8ToSMBVal[pos]));
                    break;

                // Offset slots mirror getVol: T1 uses 0, T2 uses 1, T3 uses 2, T4 uses 3, T5 uses
                // 4, T6 uses 5.
                case (int)SYSTEMINFOR.E_VOLTAGE_T1:
                    if (SystemInfor(23) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;

                case (int)SYSTEMINFOR.E_VOLTAGE_T3:
                    if (SystemInfor(24) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;

                case (int)SYSTEMINFOR.E_VOLTAGE_T2:
                    if (SystemInfor(25) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;

                case (int)SYSTEMINFOR.E_VOLTAGE_T4:
                    if (SystemInfor(26) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;

                case (int)SYSTEMINFOR.E_VOLTAGE_T5:
                    if (SystemInfor(27) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;

                case (int)SYSTEMINFOR.E_VOLTAGE_T6:
                    if (SystemInfor(28) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Returns the label or flag string for an item; every caller in this class treats an empty
        /// string as meaning the item is absent. Several labels depend on whether sMB contains
        /// "Z1", and two flags come from single bits of values from the BIOS service.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string result = "";
            byte tempData;

            switch (info)
            {
                case (int)SYSTEMINFOR.E_CPU_MANUFACTURER:
                    result = "Intel";
                    break;
                case (int)SYSTEMINFOR.E_MAINBOARD_MODULE:
                    result = sMB;
                    break;
                case (int)SYSTEMINFOR.E_CPU_MANUFACTURER2:
                    result = "Intel";
                    break;
                case (int)SYSTEMINFOR.E_MAINBOARD_MODULE2:
                    result = sMB;
                    break;
                case (int)SYSTEMINFOR.E_CHIP_MANUFACTURER:
                    result = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.E_CHIP:
                    result = "NCT6793D";
                    break;
                case (int)SYSTEMINFOR.E_RING_VOLTAGE:
                    // Empty when CPU.LockMailBox() returns true; otherwise "Ring Ratio" is
                    // returned only when the last Multiplier entry equals 83f.
                    result = CPU.LockMailBox() ? "" : (vt.Multiplier[vt.Multiplier.Count - 1].Equals(83f) ? "Ring Ratio" : "");
                    break;
                case (int)SYSTEMINFOR.E_CPU_RATIO:
                    // Also empty when CPU.LockMailBox() returns true.
                    result = CPU.LockMailBox() ? "" : "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.E_VRM_T_CPU:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.E_VRM_H_CPU:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.E_FSB_VOLTAGE:
                    //H170M和H110M配套BIOS 2.55 系统要求ext_clk锁死97-103，故关闭顶超FSB调节项
                    result = sMB.Contains("Z1") ? "Base Clock (MHz)" : "";
                    break;
                case (int)SYSTEMINFOR.E_VRM_T_GPU:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.E_VRM_H_GPU:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.E_VCORE_VOLTAGE:
                    // The VCore and GT labels, like the FSB label and the Combo_Temp_Sensor1 flag,
                    // are returned only when sMB contains "Z1".
                    result = sMB.Contains("Z1") ? "CPU Core voltage" : "";
                    break;
                // Cases that just break return the empty string, so those items are reported as
                // absent.
                case (int)SYSTEMINFOR.E_VCCIN_AUX_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.E_VCCGT_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.E_VCCSA_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.E_VCCIO_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.E_VDRAM_VOLTAGE:
                    // DRAM voltage, DDR VREF and PCH voltage return their labels regardless of
                    // sMB.
                    result = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.E_DDRVREF_VOLTAGE:
                    result = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.E_VDDQ_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.E_VCCPLL_OC_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.E_VCCIO_PLL_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.E_VCCST_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.E_VCCGT_OC_VOLTAGE:
                    result = sMB.Contains("Z1") ? "GT voltage" : "";
                    break;
                case (int)SYSTEMINFOR.E_VDDQ_AUX_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.E_VREF_CHANNEL_H:
                    result = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.E_VREF_CHANNEL_C:
                    break;
                case (int)SYSTEMINFOR.E_VOLTAGE_T1:
                    break;
                case (int)SYSTEMINFOR.E_VOLTAGE_T2:
                    break;
                case (int)SYSTEMINFOR.E_VOLTAGE_T3:
                    break;
                case (int)SYSTEMINFOR.E_VOLTAGE_T4:
                    break;
                case (int)SYSTEMINFOR.E_VOLTAGE_T5:
                    break;
                case (int)SYSTEMINFOR.E_VOLTAGE_T6:
                    break;
                case (int)SYSTEMINFOR.E_VOLTAGE_H1:
                    break;
                case (int)SYSTEMINFOR.E_VOLTAGE_H2:
                    result = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.E_VOLTAGE_H3:
                    result = "CPU IO voltage";
                    break;
                case (int)SYSTEMINFOR.E_VOLTAGE_H4:
                    result = "CPU SA voltage";
                    break;
                case (int)SYSTEMINFOR.E_VOLTAGE_H5:
                    break;
                case (int)SYSTEMINFOR.E_VOLTAGE_H6:
                    break;
                case (int)SYSTEMINFOR.E_VOLTAGE_H7:
                    break;
                case (int)SYSTEMINFOR.E_FAN:
                    break;
                case (int)SYSTEMINFOR.E_CPUFAN_1:
                    result = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.E_CPUFAN_2:
                    break;
                case (int)SYSTEMINFOR.E_SYSFAN_1:
                    result = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.E_SYSFAN_2:
                    result = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.E_SYSFAN_3:
                    break;
                case (int)SYSTEMINFOR.E_SYSFAN_4:
                    break;
                case (int)SYSTEMINFOR.E_Combo_Temp_Sensor:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.E_Combo_Temp_Sensor1:
                    result = sMB.Contains("Z1") ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.E_Combo_Temp_Sensor2:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.E_CPUTEMP_TMP1:
                    result = "CPU";
                    break;
                case (int)SYSTEMINFOR.E_SYSTEMP_TMP2:
                    result = "System";
                    break;
                case (int)SYSTEMINFOR.E_PCHTEMP_TMP3:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.E_CPUManufacturer_HD_ABCD:
                    result = "Intel";
                    break;
                case (int)SYSTEMINFOR.E_CPUManufacturer_HD_AB:
                    result = "Realtek";
                    break;
                case (int)SYSTEMINFOR.E_bTSensor_Sel_BIOS:
                    tempData = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // The flag is "1" when bit 7 of the byte is set, so any value from 0x80 up
                    // yields "1".
                    result = ((tempData >> 7) == 0x1) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.E_bSwitch_enable_BIOS:
                    // Keeps bit 6 only: 0x40 gives "1", while 0xBF, whose bit 6 is clear, gives an
                    // empty string.
                    tempData = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    tempData &= 0x40;
                    result = ((tempData >> 6) == 0x1) ? "1" : "";
                    break;
            }
            return result;
        }
    }
}
