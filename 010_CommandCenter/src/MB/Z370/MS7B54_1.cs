/*
 * Implements the board-specific voltage, monitoring and label layer for one mainboard model. It
 * builds lookup tables that pair each selectable voltage with the raw byte written to a regulator
 * over SMBus, reads the current setting back and maps it to a table index, writes a chosen index
 * to hardware, and reports defaults, warning ranges and display labels. The constructor builds the
 * tables by calling buildTable for SYSTEMINFOR values 0 to 31 in parallel, then creates the up9506
 * helper and reads the DRAM frequency that later picks some defaults. SystemInfor is the support
 * gate that most voltage cases test before using a channel's table or register. Callers work in
 * table indexes: getVol, setVol, getVolDefault, IsWarningLevel and getWarningLevel all read or
 * return positions in the same vt lists, so those lists must be built before any of these methods
 * runs.
 */
using CommandCenter.Class;
using CommandCenter.UPI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CommandCenter.MB.Z370
{
    /// <summary>
    /// Apart from fdramfreq, the vt lists, the cached m_Vol, m_RefVol, m_VolOffset and m_HWVol
    /// values, the fan fields and the service objects used here are inherited from Mainboard. Table
    /// positions are what these methods pass to each other, so the order in which a builder adds
    /// entries decides what an index means to every other method.
    /// </summary>
    class MS7B54_1 : Mainboard
    {
        /// <summary>
        /// Pairs each regulator channel with an SMBus slave address (_SLV) and register (_PORT).
        /// The pairs match the literal arguments used in getVol and setVol: for example, VOL2
        /// 0x20/0x01 is the SA register and REFVOL8 0x20/0x03 is the VREF8 register. Several names
        /// share a value, which C# allows in an enum.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS : int
        {
            CLOCK_GEN = 0xd2,
            //VOL 1 /////////////////
            VOL1_SLV = 0x8a,
            /// <summary>
            /// VOL1 and REFVOL5 use the 0x8a address that the VCore and GT paths pass to up9506,
            /// rather than a byte register read through Class_MSISMBService.
            /// </summary>
            VOL1_PORT = 0xFF,
            //VOL 2 /////////////////
            VOL2_SLV = 0x20,
            VOL2_PORT = 0x01,
            //VOL 3 /////////////////
            VOL3_SLV = 0x20,
            VOL3_PORT = 0x02,
            //VOL 4 /////////////////
            VOL4_SLV = 0x2a,
            VOL4_PORT = 0x02,
            //VOL 5 /////////////////
            VOL5_SLV = 0x26,
            VOL5_PORT = 0x03,
            //VOL 6 /////////////////
            VOL6_SLV = 0x26,
            VOL6_PORT = 0x01,
            //Ref Vol 1 /////////////////
            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 0x03,
            //Ref Vol 2 /////////////////
            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 0x01,
            //Ref Vol 3 /////////////////
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 0x02,
            //Ref Vol 4 /////////////////
            REFVOL4_SLV = 0x2a,
            REFVOL4_PORT = 0x01,
            //Ref Vol 5 /////////////////
            REFVOL5_SLV = 0x8a,
            REFVOL5_PORT = 0xff,
            //Ref Vol 6 /////////////////
            REFVOL6_SLV = 0x2a,
            REFVOL6_PORT = 0x03,
            //Ref Vol 7 /////////////////
            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 0x02,
            //Ref Vol 8 /////////////////
            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 0x03,
            //Ref Vol 9 /////////////////
            REFVOL9_SLV = 0x2a,
            REFVOL9_PORT = 0x03,
            //Ref Vol 10 ////////////////
            REFVOL10_SLV = 0x26,
            REFVOL10_PORT = 0x01,

            HW_MONITOR2 = 0x5c,
            HW_MONITOR3 = 0x5a,
        }
        /// <summary>
        /// Limits use the same units as the voltage tables, where 100000 is 1.0 V, because getVol
        /// divides table values by 100000. FSB limits use the FSB table's own units. IsWarningLevel
        /// compares against the _Upper values, and FSB is the one channel checked on both sides.
        /// </summary>
        private enum VOLTAGE_THRESHOLD : int
        {
            /// <summary>
            /// Values above 103 or below 97 are flagged, so 97 to 103 inclusive raises no warning.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,
            /// <summary>
            /// 136000 is 1.36 V. In Vol1 it sits at index 153, which is 1 + (136000 - 60000) / 500.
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
            /// Offset limits refer to the 0..99000 step-100 offset tables, so 5000 is index 50
            /// there and 20000 is index 200.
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
        /// The DRAM frequency is read once, as the constructor's last step, and stays 0 until then.
        /// getVolDefault compares it against 2300 to choose the SA and IO defaults.
        /// </summary>
        private float fdramfreq = 0;

        public MS7B54_1()
        {
            double fddClockGenValue;

            // getVol's ring case later reads the VOL/Ring key through read_INI. The file path is
            // built from MOTHERBOARD_VARIABLE.strWindir.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg"); //init class_ini that contains main board voltage supporting information 

            // buildTable runs once for each value 0 to 31, because the end bound of Parallel.For
            // is exclusive. Tables whose SYSTEMINFOR value lies outside that range are not built
            // by this constructor.
            int start = 0;
            int end = 32;
            // Each index is logged by its SYSTEMINFOR name before its table is built. The
            // iterations run concurrently, so log lines and table builds finish in no fixed order.
            Action<int> body = i =>
            {
                Class_LogMessage.WriteLog(String.Format("Motherboard check table : {0}", ((Mainboard.SYSTEMINFOR)i).ToString()), false);  //write log the item index

                buildTable(i); //main function that build the voltage table
            };
            System.Threading.Tasks.Parallel.For(start, end, body);

            // up9506 is assigned only after the parallel build. Table building must therefore not
            // reach the getVol or setVol cases for VCore or DDR_VREF5, which call up9506.
            up9506 = new uP9506(Class_MSISMBService);

            nCPUFan2 = 196;
            nSysFan1 = 200;

            nCPUFan2_Bank = 3;
            nSysFan1_Bank = 9;

            nCPUFan2_Speed = 17;
            nSysFan1_Speed = 21;

            nDefaultCPUFan_2 = 18;
            nDefaultSysFan_1 = 36;

            nDefaultCPUFanSpeed_2 = 65;
            nDefaultSysFanSpeed_1 = 67;

            fddClockGenValue = 0;
            // getCPUClock(true) is passed to GetDRAMFrequency, and the frequency it returns is
            // kept in fdramfreq for the default choices in getVolDefault.
            fdramfreq = GetDRAMFrequency(ref fddClockGenValue, getCPUClock(true));
        }
        /// <summary>
        /// Returns one channel's current value scaled from table units to volts (dRtn / 100000, so
        /// 120000 gives 1.2f) and sets pos1 to its table index. With bHWAction false no hardware is
        /// read and the cached field is returned. With bHWAction true and a supported channel, the
        /// register byte or regulator reading is looked up in the channel's tables. For register
        /// channels the cache changes only on a match, so an unknown byte keeps the old value and
        /// leaves pos1 at -1.
        /// </summary>
        public override float getVol(int Vol, ref int pos1,bool bHWAction = false)
        {
            float dRtn = 0;
            byte vref = 0;

            List<string> list = new List<string>();
            string strBIOS = "";

            bool GetBIOSMode = false;
            int n1 = 0;
            // pos1 is reset before the switch, so every path that skips the lookup reports index
            // 0. Unlisted Vol values also return 0.
            pos1 = 0;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.POS_RING:
                    // The INI value takes priority; the BIOS is queried only when VOL/Ring is
                    // blank. The ratio's index in RingRatio becomes both pos1 and dRtn, so pos1 is
                    // the useful result, and the returned float is that index divided by 100000.
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.POS_RING, 0) != "")
                        {
                            strBIOS = read_INI.IniReadValue("VOL", "Ring");
                            if (string.IsNullOrWhiteSpace(strBIOS))
                            {
                                // If GetBIOS leaves GetBIOSMode false, or StringToInt throws, the
                                // ratio becomes -1. IndexOf then gives pos1 = -1 unless RingRatio
                                // contains -1.
                                strBIOS = Class_MSIBIOSDataService.GetBIOS(ref list, "Ring Ratio", ref GetBIOSMode);

                                if (GetBIOSMode)
                                {
                                    try
                                    {
                                        dRtn = Class_LogMessage.StringToInt(strBIOS);
                                    }
                                    catch (Exception ex)
                                    {
                                        dRtn = -1;
                                    }
                                }
                                else
                                    dRtn = -1;
                            }
                            else
                            {
                                // INI text is parsed with Convert.ToInt16 outside any try block,
                                // so the key must hold a plain integer such as 45 or getVol
                                // throws.
                                dRtn = Convert.ToInt16(strBIOS);
                            }


                            // This is an exact float match, so a ratio that is not in RingRatio
                            // gives pos1 = -1.
                            pos1 = vt.RingRatio.IndexOf((float)dRtn);
                        }
                    }
                    dRtn = pos1;
                    break;
                case (int)SYSTEMINFOR.POS_VCORE: //cpu voltage//
                    //CPU VOLTAGE//
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.POS_VCORE, 0) != "")
                        {
                            // VCore comes from the up9506 regulator at 0x8a rather than from a
                            // register byte, and the reading is compared directly with Vol1
                            // entries.
                            m_Vol1 = up9506.getVCoreVoltage(0x8a);
                            // Entries are ordered by GetVoltageDiscount against the reading and
                            // the first one is taken. OrderBy is stable, so ties go to the lower
                            // index. Vol1 must be non-empty or First throws. The cached value is
                            // then replaced by the chosen table entry.
                            pos1 = vt.Vol1.IndexOf((long)vt.Vol1.OrderBy(p=>GetVoltageDiscount(m_Vol1,p)).First());

                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];
                        }
                    }
                    dRtn = m_Vol1;

                    break;

                case (int)SYSTEMINFOR.POS_SA: //SA voltage//
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.POS_SA, 0) != "")
                        {
                            // This is register 0x01 on address 0x20. The table stores the 105000
                            // step as 0x80, while setVol writes that step as 0, so a raw 0 is
                            // mapped to 0x80 before the lookup. Example: a read of 0x8A is index
                            // 55, 115000, returned as 1.15.
                            vref = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x01));
                            if (vref == 0)
                                vref = 0x80;

                            pos1 = vt.Vol2ToSMBVal.IndexOf((int)vref);

                            if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                                m_Vol2 = vt.Vol2[pos1];
                        }
                    }
                    dRtn = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.POS_IO: //IO voltage//
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.POS_IO, 0) != "")
                        {
                            // Vol3ToSMBVal has no 0x80 entry, so a read of 0x80 is treated as byte
                            // 0, which is index 35, 95000. Example: 0x0F is index 50, 110000.
                            vref = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x02));
                            if (vref == 0x80)
                                vref = 0;

                            pos1 = vt.Vol3ToSMBVal.IndexOf((int)vref);

                            if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                                m_Vol3 = vt.Vol3[pos1];
                        }
                    }
                    dRtn = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.POS_GT: //GT voltage//
                    //GT VOLTAGE//
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.POS_GT, 0) != "")
                        {
                            // Uses the same scheme as IO, on register 0x02 of 0x2a with Vol4. A
                            // read of 0x80 becomes 0 (index 40, 100000), and bytes 0x81 to 0xA8
                            // cover 99000 down to 60000.
                            vref = Convert.ToByte(Class_MSISMBService.ByteRead(0x2a, 0x02));
                            if (vref == 0x80)
                                vref = 0;

                            pos1 = vt.Vol4ToSMBVal.IndexOf((int)vref);

                            if (pos1 >= 0 && pos1 < vt.Vol4.Count)
                                m_Vol4 = vt.Vol4[pos1];
                        }
                    }
                    dRtn = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.POS_PLL_OC: //PLL_OC voltage//
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.POS_PLL_OC, 0) != "")
                        {
                            // This is register 0x03 on 0x26. Bytes 0xBC down to 0x81 are 60000 to
                            // 119000, and bytes 0 to 0x50 are 120000 to 200000, so 0x0A reads as
                            // index 70, 130000.
                            vref = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x03));
                            if (vref == 0x80)
                                vref = 0;

                            pos1 = vt.Vol5ToSMBVal.IndexOf((int)vref);

                            if (pos1 >= 0 && pos1 < vt.Vol5.Count)
                                m_Vol5 = vt.Vol5[pos1];
                        }
                    }
                    dRtn = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.POS_DRAM: //DRAM voltage//
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.POS_DRAM, 0) != "")
                        {
                            // DRAM is register 0x01 on 0x26, and as with SA a raw 0 is mapped to
                            // 0x80 (index 60, 120000). setVol and buildRefVolTable2 both call this
                            // case to learn the current DRAM index.
                            vref = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01));
                            if (vref == 0)
                                vref = 0x80;

                            pos1 = vt.Vol6ToSMBVal.IndexOf((int)vref);
                            if (pos1 >= 0 && pos1 < vt.Vol6.Count)
                                m_Vol6 = vt.Vol6[pos1];

                        }
                    }
                    dRtn = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF: //DDR VREF voltage//
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.POS_DDR_VREF, 0) != "")
                        {
                            // In DDRRef, bytes 0xFE down to 0x81 give 124000 to 249000 and bytes 0
                            // to 0x7F give 250000 to 377000. A read of 0x80 is treated as 0, which
                            // is index 126.
                            vref = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x03));
                            if (vref == 0x80)
                                vref = 0;

                            pos1 = vt.DDRRefToSMBVal.IndexOf((int)vref);

                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count)
                                m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }
                    dRtn = m_RefVol1;



                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF2: //DDR VREF2 voltage//
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.POS_DDR_VREF2, 0) != "")
                        {
                            // DDRRef2 is built from the DRAM voltage, so the same byte can mean a
                            // different voltage once DRAM changes and the table is rebuilt. A raw
                            // 0 is looked up as 0x80.
                            vref = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x01));
                            if (vref == 0)
                                vref = 0x80;

                            pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)vref);

                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count)
                                m_RefVol2 = vt.DDRRef2[pos1];
                        }
                    }
                    dRtn = m_RefVol2;


                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF3: //DDR VREF3 voltage//
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.POS_DDR_VREF3, 0) != "")
                        {
                            // VREF3 uses register 0x02 but decodes through the DDRRef2 tables.
                            // setVol, getVolDefault, IsWarningLevel and getWarningLevel do the
                            // same for VREF3, so any change to DDRRef2's layout moves both VREF2
                            // and VREF3.
                            vref = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x02));
                            if (vref == 0)
                                vref = 0x80;

                            pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)vref);

                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count)
                                m_RefVol3 = vt.DDRRef2[pos1];
                        }
                    }
                    dRtn = m_RefVol3;

                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF4: //DDR VREF4 voltage//
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.POS_DDR_VREF4, 0) != "")
                        {
                            // This is register 0x01 of 0x2a, using the same byte layout as GT
                            // (Vol4): 0x80 reads as 0, index 40, 100000.
                            vref = Convert.ToByte(Class_MSISMBService.ByteRead(0x2a, 0x01));
                            if (vref == 0x80)
                                vref = 0;

                            pos1 = vt.DDRRef4ToSMBVal.IndexOf((int)vref);

                            if (pos1 >= 0 && pos1 < vt.DDRRef4.Count)
                                m_RefVol4 = vt.DDRRef4[pos1];
                        }
                    }
                    dRtn = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF5: //DDR VREF5 voltage//
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.POS_DDR_VREF5, 0) != "")
                        {
                            // This channel is read from the up9506 GT rail at 0x8a and matched to
                            // DDRRef5 by the same nearest-entry ordering as VCore. DDRRef5 must be
                            // non-empty or First throws.
                            m_RefVol5 = up9506.getGPUVoltage(0x8a);
                            pos1 = vt.DDRRef5.IndexOf((long)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());

                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                                m_RefVol5 = vt.DDRRef5[pos1];

                        }
                    }

                    dRtn = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF6: //DDR VREF6 voltage//
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.POS_DDR_VREF6, 0) != "")
                        {
                            // This is register 0x03 of 0x2a, decoded with DDRRef6, whose bytes and
                            // voltages match Vol4.
                            vref = Convert.ToByte(Class_MSISMBService.ByteRead(0x2a, 0x03));
                            if (vref == 0x80)
                                vref = 0;

                            pos1 = vt.DDRRef6ToSMBVal.IndexOf((int)vref);

                            if (pos1 >= 0 && pos1 < vt.DDRRef6.Count)
                                m_RefVol6 = vt.DDRRef6[pos1];
                        }
                    }

                    dRtn = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF7: //DDR VREF7 voltage//
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.POS_DDR_VREF7, 0) != "")
                        {
                            // Bytes 0x28 down to 0x01 give 60000 to 99000, and 0x80 to 0xE4 give
                            // 100000 to 200000. A raw 0 is looked up as 0x80, index 40.
                            vref = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x02));
                            if (vref == 0)
                                vref = 0x80;

                            pos1 = vt.DDRRef7ToSMBVal.IndexOf((int)vref);

                            if (pos1 >= 0 && pos1 < vt.DDRRef7.Count)
                                m_RefVol7 = vt.DDRRef7[pos1];
                        }
                    }


                    dRtn = m_RefVol7;
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF8: //DDR VREF8 voltage//
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.POS_DDR_VREF8, 0) != "")
                        {
                            // Bytes 0xAD down to 0x81 give 60000 to 104000, and 0 to 0x5F give
                            // 105000 to 200000. A read of 0x80 is treated as 0, index 45.
                            vref = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x03));
                            if (vref == 0x80)
                                vref = 0;

                            pos1 = vt.DDRRef8ToSMBVal.IndexOf((int)vref);

                            if (pos1 >= 0 && pos1 < vt.DDRRef8.Count)
                                m_RefVol8 = vt.DDRRef8[pos1];
                        }
                    }

                    dRtn = m_RefVol8;
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF9: //DDR VREF9 voltage//
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.POS_DDR_VREF9, 0) != "")
                        {
                            // Reads the same address and register as the VREF6 case, but decodes
                            // with the DDRRef9 table, whose byte layout matches Vol3.
                            vref = Convert.ToByte(Class_MSISMBService.ByteRead(0x2a, 0x03));
                            if (vref == 0x80)
                                vref = 0;

                            pos1 = vt.DDRRef9ToSMBVal.IndexOf((int)vref);

                            if (pos1 >= 0 && pos1 < vt.DDRRef9.Count)
                                m_RefVol9 = vt.DDRRef9[pos1];

                        }
                    }

                    dRtn = m_RefVol9;
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF10: //DDR VREF10 voltage//
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.POS_DDR_VREF10, 0) != "")
                        {
                            // Reads register 0x01 of 0x26, the same pair the DRAM case reads, but
                            // decodes with DDRRef10. Bytes 0x8A to 0x81 give 320000 to 329000, and
                            // 0 to 0x50 give 330000 to 410000.
                            vref = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01));
                            if (vref == 0x80)
                                vref = 0;

                            pos1 = vt.DDRRef10ToSMBVal.IndexOf((int)vref);

                            if (pos1 >= 0 && pos1 < vt.DDRRef10.Count)
                                m_RefVol10 = vt.DDRRef10[pos1];
                        }
                    }

                    dRtn = m_RefVol10;
                    break;
                case (int)SYSTEMINFOR.POS_VOL_OFS_CPU_CORE: //CPU Curve VOLTAGE//
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.POS_VOL_OFS_CPU_CORE, 0) != "")
                        {
                            // Offset channels are read through getVolOffset with core 0, IO 1, SA
                            // 2, GT 3, PLL OC 4 and DRAM 5; setVol passes the same numbers to
                            // setVolOffset. The value is cached even when it has no exact entry in
                            // the step-100 table, in which case pos1 is -1.
                            m_VolOffset1 = getVolOffset(0);
                            pos1 = vt.VolOffset1.IndexOf((long)m_VolOffset1);
                        }
                    }

                    dRtn = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.POS_VOL_OFS_SA: //SA Curve VOLTAGE//
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.POS_VOL_OFS_SA, 0) != "")
                        {
                            m_VolOffset2 = getVolOffset(2);
                            pos1 = vt.VolOffset2.IndexOf((long)m_VolOffset2);
                        }
                    }

                    dRtn = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.POS_VOL_OFS_IO: //IO Curve VOLTAGE//
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.POS_VOL_OFS_IO, 0) != "")
                        {
                            m_VolOffset3 = getVolOffset(1);
                            pos1 = vt.VolOffset3.IndexOf((long)m_VolOffset3);
                        }
                    }

                    dRtn = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.POS_VOL_OFS_GT: //GT Curve VOLTAGE//
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.POS_VOL_OFS_GT, 0) != "")
                        {
                            m_VolOffset4 = getVolOffset(3);
                            pos1 = vt.VolOffset4.IndexOf((long)m_VolOffset4);
                        }
                    }

                    dRtn = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.POS_VOL_OFS_PLLOC: //PLLOC Curve VOLTAGE//
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.POS_VOL_OFS_PLLOC, 0) != "")
                        {
                            m_VolOffset5 = getVolOffset(4);
                            pos1 = vt.VolOffset5.IndexOf((long)m_VolOffset5); ;
                        }
                    }

                    dRtn = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.POS_VOL_OFS_DRAM: //DRAM Curve VOLTAGE//
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.POS_VOL_OFS_DRAM, 0) != "")
                        {
                            m_VolOffset6 = getVolOffset(5);
                            pos1 = vt.VolOffset6.IndexOf((long)m_VolOffset6);
                        }
                    }

                    dRtn = m_VolOffset6;
                    break;
                case (int)SYSTEMINFOR.HW_CPU_GT_VOLTAGE: //CPU GT Monitor VOLTAGE//
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_CPU_GT_VOLTAGE, 0) != "")
                        {
                            // The value comes from hw_GetnVolt with a single read and no retry. It
                            // is multiplied by 100 here and divided by 100000 below, so overall it
                            // is divided by 1000: a reading of 1200 returns 1.2.
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                        }
                    }

                    dRtn = m_HWVol1 * 100;

                    break;
                case (int)SYSTEMINFOR.HW_DRAM_VOLTAGE: //DRAM Monitor VOLTAGE//
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_DRAM_VOLTAGE, 0) != "")
                        {
                            // The read is retried while the result is zero or negative. n1 counts
                            // attempts and the loop breaks once n1 passes 5, so there are at most
                            // seven reads, and a final non-positive reading is kept. The raw value
                            // is doubled before scaling, so a raw 600 returns 1.2.
                            do
                            {
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;

                                if (n1 > 5)
                                    break;

                                n1++;
                            } while (m_HWVol2 <= 0);
                        }
                    }

                    dRtn = m_HWVol2 * 100;

                    break;
                case (int)SYSTEMINFOR.HW_CPU_IO_VOLTAGE: //CPU IO Monitor VOLTAGE//
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_CPU_IO_VOLTAGE, 0) != "")
                        {
                            // Uses the same bounded retry as the DRAM monitor, without doubling.
                            // n1 is shared by all the monitor cases, but only one case runs per
                            // call, so each call starts counting from 0.
                            do
                            {
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);

                                if (n1 > 5)
                                    break;

                                n1++;
                            } while (m_HWVol3 <= 0);
                        }
                    }

                    dRtn = m_HWVol3 * 100;

                    break;
                case (int)SYSTEMINFOR.HW_CPU_VID_VOLTAGE: //CPU Core Monitor VOLTAGE//
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_CPU_VID_VOLTAGE, 0) != "")
                        {
                            do
                            {
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);

                                if (n1 > 5)
                                    break;

                                n1++;
                            } while (m_HWVol4 <= 0);
                        }
                    }

                    dRtn = m_HWVol4 * 100;

                    break;
                case (int)SYSTEMINFOR.HW_CPU_PLL_VOLTAGE: //CPU PLL Monitor VOLTAGE//
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_CPU_PLL_VOLTAGE, 0) != "")
                        {
                            do
                            {
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);

                                if (n1 > 5)
                                    break;

                                n1++;
                            } while (m_HWVol5 <= 0);
                        }
                    }

                    dRtn = m_HWVol5 * 100;

                    break;
                case (int)SYSTEMINFOR.HW_PCH_VOLTAGE: //PCH Monitor VOLTAGE//
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_PCH_VOLTAGE, 0) != "")
                        {
                            do
                            {
                                // The PCH and VCC 1.8 cases read the same hw_GetnVolt argument as
                                // the CPU IO case, each into its own cached field.
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);

                                if (n1 > 5)
                                    break;

                                n1++;
                            } while (m_HWVol6 <= 0);
                        }
                    }

                    dRtn = m_HWVol6 * 100;

                    break;
                case (int)SYSTEMINFOR.HW_CPU_VCC_1p8: //SYS VCCST Monitor VOLTAGE//
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_CPU_VCC_1p8, 0) != "")
                        {
                            do
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);

                                if (n1 > 5)
                                    break;

                                n1++;
                            } while (m_HWVol7 <= 0);

                        }
                    }

                    dRtn = m_HWVol7 * 100;
                    break;
            }
            // dRtn is in table units, so 135000 becomes 1.35f. For the monitor cases, dRtn was
            // already multiplied by 100.
            float value = dRtn / 100000;
            return value;
        }

        /// <summary>
        /// Returns a default as a table index stored in a double, not as a voltage. -1 means the
        /// Vol is not handled here or the default value is missing from its table. The listed
        /// tables must already be built.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double defaultVol = -1;

            switch (Vol)
            {
                case (int)SYSTEMINFOR.POS_RING:
                    defaultVol = 0;
                    break;
                case (int)SYSTEMINFOR.POS_MULTIPLIER:  //cpu ratio
                    int multiOut = 0;
                    int multiOut2 = 0;
                    // getCPUMaxMinNonTurboRatio fills two ratios, and the default is the index of
                    // the first one in Multiplier.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref multiOut, ref multiOut2);
                    defaultVol = vt.Multiplier.IndexOf(multiOut);
                    break;
                case (int)SYSTEMINFOR.POS_GPU_RATIO: // GPU_Ratio
                    // SystemInfor(1, 0) returns "1" in this class, so this branch runs. The ratio
                    // read from memory is looked up in GPURatio, and an unknown ratio gives -1.
                    if (SystemInfor(1, 0) != "")
                    {
                        int GPURatio = 0;
                        GPURatio = Class_PELRAVELCommService.readMemory(0xFEDC9198);
                        defaultVol = Convert.ToDouble(vt.GPURatio.IndexOf(GPURatio));
                    }
                    break;
                case (int)SYSTEMINFOR.POS_VCORE:
                    long cpuVol = 120000; //1.2v

                    // When built, Vol1 starts with -1, so this test picks -1 and the default
                    // becomes index 0. 120000 (index 121) is looked up only when the first entry
                    // is not negative. Vol1 must be non-empty or the indexer throws.
                    if (vt.Vol1[0] < 0)
                        cpuVol = -1;

                    defaultVol = vt.Vol1.IndexOf(cpuVol);
                    break;
                case (int)SYSTEMINFOR.POS_SA:
                    // fdramfreq from the constructor decides the default. At 2300 or above it is
                    // 115000 (index 55); below that it is the 0x80 entry, index 45, 105000.
                    if (fdramfreq >= 2300)
                    {
                        defaultVol = vt.Vol2.IndexOf(115000);
                    }
                    else
                        defaultVol = vt.Vol2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.POS_IO:
                    // At 2300 or above the default is 110000 (index 50); below that it is the
                    // byte-0 entry, index 35, 95000.
                    if (fdramfreq >= 2300)
                    {
                        defaultVol = vt.Vol3.IndexOf(110000);
                    }
                    else
                        defaultVol = vt.Vol3ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.POS_GT:
                    // Byte 0 in Vol4 is index 40, 100000.
                    defaultVol = vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.POS_PLL_OC:
                    // bNewCPU selects 130000 (index 70) instead of 120000 (index 60).
                    defaultVol = vt.Vol5.IndexOf((MOTHERBOARD_VARIABLE.bNewCPU ? 130000 : 120000));
                    break;
                case (int)SYSTEMINFOR.POS_DRAM:
                    // Byte 0x80 in Vol6 is index 60, 120000.
                    defaultVol = vt.Vol6ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF:
                    // Byte 0 in DDRRef is index 126, 250000.
                    defaultVol = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF3:
                case (int)SYSTEMINFOR.POS_DDR_VREF2:
                    // VREF2 and VREF3 share the 0x80 entry of DDRRef2. With DRAM at 120000, that
                    // entry is index 96, 60000.
                    defaultVol = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF4:
                    defaultVol = vt.DDRRef4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF5:
                    long testggvol = 100000;
                    // DDRRef5 is built like Vol1 and begins with -1, so the default resolves to
                    // index 0 rather than to 100000 at index 81.
                    if (vt.DDRRef5[0] < 0)
                        testggvol = -1;

                    defaultVol = vt.DDRRef5.IndexOf(testggvol);
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF6:
                    defaultVol = vt.DDRRef6ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF7:
                    // Byte 0x80 in DDRRef7 is index 40, 100000.
                    defaultVol = vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF8:
                    // Byte 0 in DDRRef8 is index 45, 105000.
                    defaultVol = vt.DDRRef8ToSMBVal.IndexOf(0x00); 
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF9:
                    // Byte 0 in DDRRef9 is index 35, 95000.
                    defaultVol = vt.DDRRef9ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF10:
                    // Byte 0 in DDRRef10 is index 10, 330000.
                    defaultVol = vt.DDRRef10ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.POS_VOL_OFS_CPU_CORE:
                case (int)SYSTEMINFOR.POS_VOL_OFS_SA:
                case (int)SYSTEMINFOR.POS_VOL_OFS_IO:
                case (int)SYSTEMINFOR.POS_VOL_OFS_GT:
                case (int)SYSTEMINFOR.POS_VOL_OFS_PLLOC:
                case (int)SYSTEMINFOR.POS_VOL_OFS_DRAM:
                    // All six offset channels take the index of 0 in VolOffset2. The offset
                    // builders all start at 0 with the same layout, so this is index 0.
                    defaultVol = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return defaultVol;
        }

        /// <summary>
        /// Reports whether the table value at pos is at or above the channel's upper limit; for
        /// FSB, whether it lies outside 97 to 103. pos must be a valid index for the table read, or
        /// the indexer throws. Unlisted Vtype values, including VREF9 and VREF10, return false.
        /// Example: Vol1[153] is 136000, so VCore indexes 153 and above warn.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool value = false;

            switch (Vtype)
            {
                case (int)SYSTEMINFOR.POS_FSB: //fsb= clock2
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        value = true;
                    break;
                case (int)SYSTEMINFOR.POS_VCORE:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        value = true;
                    break;
                case (int)SYSTEMINFOR.POS_SA:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        value = true;
                    break;
                case (int)SYSTEMINFOR.POS_IO:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        value = true;
                    break;
                case (int)SYSTEMINFOR.POS_GT:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        value = true;
                    break;
                case (int)SYSTEMINFOR.POS_PLL_OC:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        value = true;
                    break;
                case (int)SYSTEMINFOR.POS_DRAM:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        value = true;
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        value = true;
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF2:
                case (int)SYSTEMINFOR.POS_DDR_VREF3:
                    // VREF2 and VREF3 both check DDRRef2 against 81000. With DRAM at 120000, that
                    // limit is index 138 (96 + 42).
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        value = true;
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF4:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        value = true;
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF5:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        value = true;
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF6:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        value = true;
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF7:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        value = true;
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF8:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        value = true;
                    break;
                case (int)SYSTEMINFOR.POS_VOL_OFS_CPU_CORE:
                    // The core offset is checked in VolOffset2. The offset tables hold identical
                    // values, so index 50 (5000) is the first warning step for both core and SA.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset1_Upper)
                        value = true;
                    break;
                case (int)SYSTEMINFOR.POS_VOL_OFS_SA:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        value = true;
                    break;
                case (int)SYSTEMINFOR.POS_VOL_OFS_IO:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        value = true;
                    break;
                case (int)SYSTEMINFOR.POS_VOL_OFS_GT:
                case (int)SYSTEMINFOR.POS_VOL_OFS_PLLOC:
                case (int)SYSTEMINFOR.POS_VOL_OFS_DRAM:
                    // GT, PLL OC and DRAM offsets share VolOffset4 and the 20000 limit, which is
                    // index 200.
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        value = true;
                    break;
            }


            return value;
        }

        /// <summary>
        /// Gives the index range that shows no warning. minIndex is 0, and maxIndex is the entry
        /// that GetVoltageDiscount ranks first against the upper limit. An unlisted Vtype leaves
        /// both refs as the caller passed them. Each listed table must be non-empty, because First
        /// throws on an empty sequence.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string strTemp;
            int intTemp, intTemp0908, intTemp1, intTemp2, intTemp3, intTemp4, intTemp5, intTemp6, intTemp7, intTemp8, intTemp9, intTemp10, intTemp11, intTemp12, intTemp13, intTemp14, intTemp15;
            bool getMax = true;

            switch (Vtype)
            {
                case (int)SYSTEMINFOR.POS_FSB: //fsb thresholde 97-103
                    // Uses the index of 97 for the minimum and of 103 for the maximum, both by
                    // exact float match. If a value is missing, the bound falls back to the ends
                    // of the table.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)SYSTEMINFOR.POS_VCORE:
                    getMax = true;

                    // The limit is picked from Vol1 itself, so IndexOf finds it. If the exact
                    // 136000 entry is chosen, maxIndex is 153.
                    strTemp = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    intTemp0908 = Convert.ToInt32(strTemp); //convert to voltage that is close to up limit
                    if (vt.Vol1.IndexOf(intTemp0908) > -1)
                        maxIndex = vt.Vol1.IndexOf(intTemp0908);
                    else
                        maxIndex = 0;

                    getMax = false;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.POS_SA:
                    getMax = true;

                    // For SA, 121000 is index 61 (45 + 16) when the ranking picks the exact entry.
                    intTemp1 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf(intTemp1) > -1)
                        maxIndex = vt.Vol2.IndexOf(intTemp1);
                    else
                        maxIndex = 0;

                    getMax = false;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.POS_IO://IO
                    getMax = true;

                    // For IO, 116000 is index 56 (35 + 21).
                    intTemp2 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(intTemp2) > -1)
                        maxIndex = vt.Vol3.IndexOf(intTemp2);
                    else
                        maxIndex = 0;

                    getMax = false;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.POS_GT:
                    getMax = true;

                    // For GT, 131000 is index 71 (40 + 31).
                    intTemp3 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(intTemp3) > -1)
                        maxIndex = vt.Vol4.IndexOf(intTemp3);
                    else
                        maxIndex = 0;

                    getMax = false;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.POS_PLL_OC:
                    getMax = true;

                    // For PLL OC, 131000 is index 71 (60 + 11).
                    intTemp4 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First(); ;
                    if (vt.Vol5.IndexOf(intTemp4) > -1)
                        maxIndex = vt.Vol5.IndexOf(intTemp4);
                    else
                        maxIndex = 0;

                    getMax = false;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.POS_DRAM:
                    getMax = true;

                    // For DRAM, 146000 is index 86 (60 + 26).
                    intTemp5 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(intTemp5) > -1)
                        maxIndex = vt.Vol6.IndexOf(intTemp5);
                    else
                        maxIndex = 0;

                    getMax = false;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF:
                    getMax = true;

                    // For DDRRef, 281000 is index 157 (126 + 31).
                    intTemp6 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(intTemp6) > -1)
                        maxIndex = vt.DDRRef.IndexOf(intTemp6);
                    else
                        maxIndex = 0;

                    getMax = false;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF2:
                case (int)SYSTEMINFOR.POS_DDR_VREF3:
                    getMax = true;

                    intTemp7 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    if (vt.DDRRef2.IndexOf(intTemp7) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(intTemp7);
                    else
                        maxIndex = 0;

                    getMax = false;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF4:
                    getMax = true;

                    // For VREF4, 131000 is index 71, the same position as in Vol4.
                    intTemp8 = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    if (vt.DDRRef4.IndexOf(intTemp8) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(intTemp8);
                    else
                        maxIndex = 0;

                    getMax = false;

                    minIndex = 0;



                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF5:
                    getMax = true;

                    // For VREF5, 136000 is index 153, the same position as in Vol1.
                    intTemp9 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(intTemp9) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(intTemp9);
                    else
                        maxIndex = 0;

                    getMax = false;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF6:
                    getMax = true;

                    intTemp10 = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    if (vt.DDRRef6.IndexOf(intTemp10) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(intTemp10);
                    else
                        maxIndex = 0;

                    getMax = false;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF7:
                    getMax = true;

                    // For VREF7, 121000 is index 61 (40 + 21).
                    intTemp11 = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    if (vt.DDRRef7.IndexOf(intTemp11) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(intTemp11);
                    else
                        maxIndex = 0;

                    getMax = false;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF8:
                    getMax = true;

                    // For VREF8, 131000 is index 71 (45 + 26).
                    intTemp12 = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                    if (vt.DDRRef8.IndexOf(intTemp12) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(intTemp12);
                    else
                        maxIndex = 0;

                    getMax = false;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.POS_VOL_OFS_CPU_CORE:
                case (int)SYSTEMINFOR.POS_VOL_OFS_SA:
                    getMax = true;
                    // Core and SA offsets use VolOffset1 with 5000, which is index 50. Unlike the
                    // voltage cases, a missing value falls back to the last index rather than to
                    // 0.
                    intTemp15 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf(intTemp15) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(intTemp15);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;

                    getMax = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.POS_VOL_OFS_IO:


                    getMax = true;
                    // For the IO offset, 10000 is index 100.
                    intTemp15 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    if (vt.VolOffset3.IndexOf(intTemp15) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(intTemp15);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;

                    getMax = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.POS_VOL_OFS_GT:
                case (int)SYSTEMINFOR.POS_VOL_OFS_PLLOC:
                case (int)SYSTEMINFOR.POS_VOL_OFS_DRAM:
                    getMax = true;
                    // For GT, PLL OC and DRAM offsets, 20000 is index 200.
                    intTemp15 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf(intTemp15) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(intTemp15);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;

                    getMax = false;
                    minIndex = 0;
                    break;
            }

        }
        //// MB SETTINNG VOLTAGE FUCTION ////

        /// SETTING VOLTAGE TABLE ///
        private void buildVolTable1() //CPU VOLTAGE//
        {
            // Index 0 holds -1, followed by 60000 to 155000 in steps of 500, 192 entries in all,
            // so a value v sits at 1 + (v - 60000) / 500. The loop stops on exact equality, so x
            // and y must differ by a multiple of 500.
            long x = 60000; //60000


            long y = 155000;//155000
            long value;
            int n1 = 0;

            vt.Vol1.Add(-1);
            do
            {
                value = x + 500 * n1;
                vt.Vol1.Add(value);
                n1 += 1;
            } while (value != y);
        }

        /// <summary>
        /// Builds the SA table in two runs with 1000 steps. Bytes 0x2D down to 0x01 give 60000 to
        /// 104000 (indices 0 to 44), and 0x80 to 0xDF give 105000 to 200000 (indices 45 to 140).
        /// Vol2 and Vol2ToSMBVal are filled together, so index i pairs a voltage with its byte.
        /// </summary>
        private void buildVolTable2() //SA VOLTAGE//
        {
            int n1 = 0x2d;
            for (; n1 >= 0x01; n1--)
            {
                vt.Vol2ToSMBVal.Add(n1);
                // The product is formed before the division, so the integer result is exact. For
                // example, n1 = 44 gives (-1 * 44000) / -44 = 1000, so the entry is 61000.
                vt.Vol2.Add(60000 + Math.Abs((n1 - 45) * (104000 - 60000) / (1 - 45)));
               

            }

            n1 = 0x80;
            for (; n1 <= 0xDF; n1++)
            {

                vt.Vol2ToSMBVal.Add(n1);
                // (n1 - 128) * 95000 / 95 adds 1000 per byte, so 0x8A gives 115000.
                vt.Vol2.Add(105000 + Math.Abs((n1 - 128) * (200000 - 105000) / (223 - 128)));


            }
        }

        /// <summary>
        /// Builds the IO table. Bytes 0xA3 down to 0x81 give 60000 to 94000 (indices 0 to 34), and
        /// 0 to 0x69 give 95000 to 200000 (indices 35 to 140). There is no 0x80 entry, which is why
        /// getVol turns a 0x80 read into 0.
        /// </summary>
        private void buildVolTable3() //IO VOLTAGE//
        {
            int n1 = 0xa3;
            for (; n1 >= 0x81; n1--)
            {
                vt.Vol3ToSMBVal.Add(n1);
                vt.Vol3.Add(60000 + Math.Abs((n1 - 0xA3) * (94000 - 60000) / (0x81 - 0xA3)));
            }

            n1 = 0;
            for (; n1 <= 0x69; n1++)
            {
                vt.Vol3ToSMBVal.Add(n1);
                vt.Vol3.Add(95000 + Math.Abs(n1 * (200000 - 95000) / (0x69 - 0)));
            }
          
        }

        /// <summary>
        /// Builds the GT table. Bytes 0xA8 down to 0x81 give 60000 to 99000 (indices 0 to 39), and
        /// 0 to 0x64 give 100000 to 200000 (indices 40 to 140). DDRRef4 and DDRRef6 use the same
        /// formula.
        /// </summary>
        private void buildVolTable4()  //GT VOLTAGE//
        {
            int n1 = 0xa8;
            for (; n1 >= 0x81; n1--)
            {
                vt.Vol4ToSMBVal.Add(n1);
                vt.Vol4.Add(60000 + Math.Abs((n1 - 0xA8) * (99000 - 60000) / (0x81 - 0xA8)));
            }

            n1 = 0;
            for (; n1 <= 0x64; n1++)
            {
                vt.Vol4ToSMBVal.Add(n1);
                vt.Vol4.Add(100000 + Math.Abs(n1 * (200000 - 100000) / (0x64 - 0)));
            }

        }

        /// <summary>
        /// Builds the PLL OC table. Bytes 188 (0xBC) down to 0x81 give 60000 to 119000 (indices 0
        /// to 59), and 0 to 0x50 give 120000 to 200000 (indices 60 to 140).
        /// </summary>
        private void buildVolTable5() //PLLOC VOLTAGE//
        {
            int n1 = 188;
            for (; n1 >= 0x81; n1--)
            {
                vt.Vol5ToSMBVal.Add(n1);
                vt.Vol5.Add(60000 + Math.Abs((n1 - 188) * (119000 - 60000) / (0x81 - 188)));
            }

            n1 = 0;

            for (; n1 <= 0x50; n1++)
            {
                vt.Vol5ToSMBVal.Add(n1);
                vt.Vol5.Add(120000 + Math.Abs(n1 * (200000 - 120000) / (0x50 - 0)));
            }
        }

        /// <summary>
        /// Builds the DRAM table in 1000 steps. Bytes 0x3C down to 0x01 give 60000 to 119000
        /// (indices 0 to 59), and 0x80 to 0xBC give 120000 to 180000 (indices 60 to 120).
        /// </summary>
        private void buildVolTable6() //DRAM VOLTAGE//
        {

            int n1 = 0x3C;

            for (; n1 >= 0x01; n1--)
            {
                vt.Vol6ToSMBVal.Add(n1);
                vt.Vol6.Add(60000 + Math.Abs((n1 - 60) * (119000 - 60000) / (1 - 60)));
            }

            n1 = 0x80;

            for (; n1 <= 0xBC; n1++)
            {
                vt.Vol6ToSMBVal.Add(n1);
                vt.Vol6.Add(120000 + Math.Abs((n1 - 128) * (180000 - 120000) / (188 - 128)));
            }
        }

        /// <summary>
        /// Pairs index x with raw value x and offset x * 100, giving 991 entries from 0 to 99000.
        /// An offset v is therefore at index v / 100 when v is a multiple of 100. The six offset
        /// builders produce identical contents in separate lists.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int x = 0; x <= 990; x++)
            {
                vt.VolOffset1ToSMBVal.Add(x);
                vt.VolOffset1.Add(x * 100);
            }




        }

        private void buildVolOffsetTable2()
        {
            for (int x = 0; x <= 990; x++)
            {
                vt.VolOffset2ToSMBVal.Add(x);
                vt.VolOffset2.Add(x * 100);
            }
        }

        private void buildVolOffsetTable3()
        {

            for (int x = 0; x <= 990; x++)
            {
                vt.VolOffset3ToSMBVal.Add(x);
                vt.VolOffset3.Add(x * 100);
            }
        }

        private void buildVolOffsetTable4()
        {
            for (int x = 0; x <= 990; x++)
            {
                vt.VolOffset4ToSMBVal.Add(x);
                vt.VolOffset4.Add(x * 100);
            }
        }

        private void buildVolOffsetTable5()
        {
            for (int x = 0; x <= 990; x++)
            {
                vt.VolOffset5ToSMBVal.Add(x);
                vt.VolOffset5.Add(x * 100);
            }
        }

        private void buildVolOffsetTable6()
        {
            for (int x = 0; x <= 990; x++)
            {
                vt.VolOffset6ToSMBVal.Add(x);
                vt.VolOffset6.Add(x * 100);
            }
        }

        /// SETTING VOLTAGE TABLE ///
        private void buildTable(int Vol)
        {
            // Fills the table for one SYSTEMINFOR value by appending to the vt lists. The voltage
            // and fan builders append on every call, and only buildRefVolTable2 clears its lists
            // first, so each value is meant to be built once. A voltage channel that SystemInfor
            // reports as unsupported is skipped, so its lists stay empty.
            switch (Vol)
            {
                case (int)SYSTEMINFOR.POS_GPU_RATIO:
                    // Ratio tables come from CPU helpers and are filled only while empty, so
                    // repeat calls leave them unchanged. FSB has no such check here.
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.POS_RING:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.POS_MULTIPLIER:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.POS_FSB:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.POS_VCORE: //VCCCPU
                    if (SystemInfor((int)SYSTEMINFOR.POS_VCORE, 0) != "")
                    {
                        buildVolTable1();
                    }
                    break;
                case (int)SYSTEMINFOR.POS_SA:
                    if (SystemInfor((int)SYSTEMINFOR.POS_SA, 0) != "")
                    {
                        buildVolTable2();

                    }
                    break;
                case (int)SYSTEMINFOR.POS_IO:
                    if (SystemInfor((int)SYSTEMINFOR.POS_IO, 0) != "")
                    {
                        buildVolTable3();

                    }
                    break;
                case (int)SYSTEMINFOR.POS_GT:
                    if (SystemInfor((int)SYSTEMINFOR.POS_GT, 0) != "")
                    {
                        buildVolTable4();

                    }
                    break;
                case (int)SYSTEMINFOR.POS_PLL_OC:
                    if (SystemInfor((int)SYSTEMINFOR.POS_PLL_OC, 0) != "")
                    {
                        buildVolTable5();
                    }
                    break;
                case (int)SYSTEMINFOR.POS_DRAM:
                    if (SystemInfor((int)SYSTEMINFOR.POS_DRAM, 0) != "")
                    {
                        buildVolTable6();
                    }
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF:
                    if (SystemInfor((int)SYSTEMINFOR.POS_DDR_VREF, 0) != "")
                    {
                        buildRefVolTable();
                    }
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF2:
                    if (SystemInfor((int)SYSTEMINFOR.POS_DDR_VREF2, 0) != "")
                    {
                        buildRefVolTable2();
                    }
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF3:
                    if (SystemInfor((int)SYSTEMINFOR.POS_DDR_VREF3, 0) != "")
                    {
                        buildRefVolTable3();
                    }
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF4:
                    if (SystemInfor((int)SYSTEMINFOR.POS_DDR_VREF4, 0) != "")
                    {
                        buildRefVolTable4();

                    }
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF5:
                    if (SystemInfor((int)SYSTEMINFOR.POS_DDR_VREF5, 0) != "")
                    {
                        buildRefVolTable5();
                    }
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF6:
                    if (SystemInfor((int)SYSTEMINFOR.POS_DDR_VREF6, 0) != "")
                    {
                        buildRefVolTable6();

                    }
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF7:
                    if (SystemInfor((int)SYSTEMINFOR.POS_DDR_VREF7, 0) != "")
                    {
                        buildRefVolTable7();

                    }
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF8:
                    if (SystemInfor((int)SYSTEMINFOR.POS_DDR_VREF8, 0) != "")
                    {
                        buildRefVolTable8();

                    }
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF9:
                    if (SystemInfor((int)SYSTEMINFOR.POS_DDR_VREF9, 0) != "")
                    {
                        buildRefVolTable9();

                    }
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF10:
                    if (SystemInfor((int)SYSTEMINFOR.POS_DDR_VREF10, 0) != "")
                    {
                        buildRefVolTable10();
                    }
                    break;
                case (int)SYSTEMINFOR.POS_VOL_OFS_CPU_CORE:
                    if (SystemInfor((int)SYSTEMINFOR.POS_VOL_OFS_CPU_CORE, 0) != "")
                    {
                        buildVolOffsetTable1();
                    }
                    break;
                case (int)SYSTEMINFOR.POS_VOL_OFS_SA:
                    if (SystemInfor((int)SYSTEMINFOR.POS_VOL_OFS_SA, 0) != "")
                    {
                        buildVolOffsetTable2();
                    }
                    break;
                case (int)SYSTEMINFOR.POS_VOL_OFS_IO:
                    if (SystemInfor((int)SYSTEMINFOR.POS_VOL_OFS_IO, 0) != "")
                    {
                        buildVolOffsetTable3();
                    }
                    break;
                case (int)SYSTEMINFOR.POS_VOL_OFS_GT:
                    if (SystemInfor((int)SYSTEMINFOR.POS_VOL_OFS_GT, 0) != "")
                    {
                        buildVolOffsetTable4();
                    }
                    break;
                case (int)SYSTEMINFOR.POS_VOL_OFS_PLLOC:
                    if (SystemInfor((int)SYSTEMINFOR.POS_VOL_OFS_PLLOC, 0) != "")
                    {
                        buildVolOffsetTable5();
                    }
                    break;
                case (int)SYSTEMINFOR.POS_VOL_OFS_DRAM:
                    if (SystemInfor((int)SYSTEMINFOR.POS_VOL_OFS_DRAM, 0) != "")
                    {
                        buildVolOffsetTable6();
                    }
                    break;
                case (int)SYSTEMINFOR.POS_FANCTL_THRESHOLD:

                    // Builds 50 fan threshold strings, from "100 rpm" to "5000 rpm" in steps of
                    // 100.
                    for (int x = 1; x <= 50; x++)
                    {
                        string item01 = String.Concat(x * 100, " rpm");
                        csFanThreshold.Add(item01);
                    }

                    break;
                case (int)SYSTEMINFOR.FAN_CONTROL:
                case (int)SYSTEMINFOR.FAN_CONTROL_2:
                    // Both fan-control values append the same four strings to the single csFanCtl
                    // list.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// Builds the DDR VREF table in 1000 steps. Bytes 0xFE down to 0x81 give 124000 to 249000
        /// (indices 0 to 125), and 0 to 0x7F give 250000 to 377000 (indices 126 to 253).
        /// </summary>
        private void buildRefVolTable()
        {
            int n1 = 0xFE;

            for (; n1 >= 0x81; n1--)
            {
                vt.DDRRefToSMBVal.Add(n1);
                vt.DDRRef.Add(124000 + Math.Abs((n1 - 254) * (249000 - 124000) / (0x81 - 254)));
            }

            n1 = 0;

            for (; n1 <= 0x7F; n1++)
            {
                vt.DDRRefToSMBVal.Add(n1);
                vt.DDRRef.Add(250000 + Math.Abs(n1 * (377000 - 250000) / (127 - 0)));
            }


        }

        /// <summary>
        /// Builds DDRRef2 in 500 steps around half the current DRAM voltage. The lower run counts
        /// bytes down from q to 1, ending 500 below that half; the upper run starts at the half on
        /// byte 128 and climbs to 123500. Example with DRAM at 120000: half is 60000 and q is 96.
        /// Bytes 96..1 give 12000..59500 (indices 0 to 95), and bytes 128..255 give 60000..123500
        /// (indices 96 to 223).
        /// </summary>
        private void buildRefVolTable2()
        {
            int x = 0;
            // Reads the live DRAM register through getVol. If Vol6 has no entry for that byte,
            // including when Vol6 is still empty, x is -1 and 60000 is used as the half.
            getVol((int)SYSTEMINFOR.POS_DRAM, ref x, true);

            // Vol6[x] / 2 is integer division, so DRAM at 135000 gives 67500.
            long valFirst = (x >= 0) ? vt.Vol6[x] / 2 : 60000;  //60000 default

            long min = 1;
            long minv = valFirst-500;
            long mid = 128;
            long midv = valFirst; 

            // Clearing first lets this builder run again after a DRAM change without duplicating
            // entries.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // q is the number of bytes in the lower run, chosen so that byte q lands on 12000 and
            // byte 1 lands on minv. With minv 59500, q = 95 + 1 = 96.
            int q = (int)((minv-12000) / 500) + 1;



            int y = q;
            for (; y >= min; y--)
            {
                // Lower bytes are clamped at 127 so the run stays below 0x80. If q exceeds 127,
                // the first entries share byte 127, and a read of 127 resolves to the first of
                // them.
                vt.DDRRef2ToSMBVal.Add(y > 127 ? 127 : y);
                vt.DDRRef2.Add(12000 + Math.Abs((y - q) * (minv-12000) / (min - q)));
            }

            // m1 is the last byte of the upper run: 128 plus the number of 500 steps from midv to
            // 123500. With midv 60000, m1 = 127 + 128 = 255.
            int m1 = (int)((123500 - midv) / 500) + (int)mid;

            y = (int)mid;
            for (; y <= m1; y++)
            {
                // Upper bytes are clamped at 254. With m1 = 255, the last two entries (123000 and
                // 123500) both carry 254, and a read of 254 decodes as 123000.
                vt.DDRRef2ToSMBVal.Add(y > 254 ? 254 : y);
                vt.DDRRef2.Add(midv + Math.Abs((y - mid) * (123500-midv) / (m1 - mid)));
            }


        }

        /// <summary>
        /// Bytes 0x60 down to 0x01 give 12000 to 59500, and 0x80 to 0xFF give 60000 to 123500, in
        /// 500 steps. This matches DDRRef2 built with DRAM at 120000, apart from that table's byte
        /// clamp.
        /// </summary>
        private void buildRefVolTable3()
        {
            int n1 = 0x60;

            for (; n1 >= 0x01; n1--)
            {
                vt.DDRRef3ToSMBVal.Add(n1);
                vt.DDRRef3.Add(12000 + Math.Abs((n1 - 0x60) * (59500 - 12000) / (0x01-0x60)));
            }

            n1 = 0x80;
            for (; n1 <= 0xFF; n1++)
            {
                vt.DDRRef3ToSMBVal.Add(n1);
                vt.DDRRef3.Add(60000+ Math.Abs((n1 - 128) * (123500 - 60000) / (255 - 128)));
            }
        }

        /// <summary>
        /// Uses the Vol4 layout: bytes 0xA8..0x81 give 60000..99000, and 0..0x64 give
        /// 100000..200000.
        /// </summary>
        private void buildRefVolTable4()
        {

            int n1 = 0xa8;

            for (; n1 >= 0x81; n1--)
            {
                vt.DDRRef4ToSMBVal.Add(n1);
                vt.DDRRef4.Add(60000 + Math.Abs((n1 - 0xA8) * (99000 - 60000) / (0x81 - 0xA8)));
            }

            n1 = 0;
            for (; n1 <= 0x64; n1++)
            {
                vt.DDRRef4ToSMBVal.Add(n1);
                vt.DDRRef4.Add(100000 + Math.Abs(n1 * (200000 - 100000) / (0x64 - 0)));
            }


        }

        /// <summary>
        /// Uses the Vol1 layout: -1 at index 0, then 60000..155000 in 500 steps, 192 entries.
        /// setVol passes the chosen value straight to up9506.setVccGT.
        /// </summary>
        private void buildRefVolTable5()
        {
            long x = 60000; //60000


            long y = 155000;//155000
            long value;
            int n1 = 0;

            vt.DDRRef5.Add(-1);
            do
            {
                value = x + 500 * n1;
                vt.DDRRef5.Add(value);
                n1 += 1;
            } while (value != y);
        }

        /// <summary>
        /// Uses the same byte layout and voltages as Vol4 and DDRRef4.
        /// </summary>
        private void buildRefVolTable6()
        {

            int n1 = 0xa8;


            for (; n1 >= 0x81; n1--)
            {
                vt.DDRRef6ToSMBVal.Add(n1);
                vt.DDRRef6.Add(60000 + Math.Abs((n1 - 0xA8) * (99000 - 60000) / (0x81 - 0xA8)));
            }

            n1 = 0;
            for (; n1 <= 0x64; n1++)
            {
                vt.DDRRef6ToSMBVal.Add(n1);
                vt.DDRRef6.Add(100000 + Math.Abs(n1 * (200000 - 100000) / (0x64 - 0)));
            }

        }

        /// <summary>
        /// Bytes 0x28 down to 0x01 give 60000 to 99000 (indices 0 to 39), and 0x80 to 0xE4 give
        /// 100000 to 200000 (indices 40 to 140).
        /// </summary>
        private void buildRefVolTable7()//DDR_VREF7
        {
            int n1 = 0x28;

            for (; n1 >= 0x01; n1--)
            {
                vt.DDRRef7ToSMBVal.Add(n1);
                vt.DDRRef7.Add(60000 + Math.Abs((n1 - 0x28) * (99000 - 60000) / (0x01 - 0x28)));
            }

            n1 = 0x80;
            for (; n1 <= 0xE4; n1++)
            {
                vt.DDRRef7ToSMBVal.Add(n1);
                vt.DDRRef7.Add(100000 + Math.Abs((n1 - 128) * (200000 - 100000) / (0xE4 - 128)));
            }

        }

        /// <summary>
        /// Bytes 0xAD down to 0x81 give 60000 to 104000 (indices 0 to 44), and 0 to 0x5F give
        /// 105000 to 200000 (indices 45 to 140).
        /// </summary>
        private void buildRefVolTable8()
        {
            int n1 = 0xAD;

            for (; n1 >= 0x81; n1--)
            {
                vt.DDRRef8ToSMBVal.Add(n1);
                vt.DDRRef8.Add(60000 + Math.Abs((n1 - 0xAD) * (104000 - 60000) / (0x81 - 0xAD)));
            }

            n1 = 0;
            for (; n1 <= 0x5F; n1++)
            {
                vt.DDRRef8ToSMBVal.Add(n1);
                vt.DDRRef8.Add(105000 + Math.Abs(n1 * (200000 - 105000) / (0x5F - 0)));
            }
        }

        /// <summary>
        /// Uses the Vol3 layout: bytes 0xA3..0x81 give 60000..94000, and 0..0x69 give
        /// 95000..200000.
        /// </summary>
        private void buildRefVolTable9()
        {
            int n1 = 0xA3;

            for (; n1 >= 0x81; n1--)
            {
                vt.DDRRef9ToSMBVal.Add(n1);
                vt.DDRRef9.Add(60000 + Math.Abs((n1 - 0xA3) * (94000 - 60000) / (0x81 - 0xA3)));
            }

            n1 = 0;
            for (; n1 <= 0x69; n1++)
            {
                vt.DDRRef9ToSMBVal.Add(n1);
                vt.DDRRef9.Add(95000 + Math.Abs(n1 * (200000 - 95000) / (0x69 - 0)));
            }
        }

        /// <summary>
        /// Bytes 0x8A down to 0x81 give 320000 to 329000 (indices 0 to 9), and 0 to 0x50 give
        /// 330000 to 410000 (indices 10 to 90).
        /// </summary>
        private void buildRefVolTable10() //DDR_VREF10
        {
            int n1 = 0x8A;

            for (; n1 >= 0x81; n1--)
            {
                vt.DDRRef10ToSMBVal.Add(n1);
                vt.DDRRef10.Add(320000 + Math.Abs((n1 - 0x8A) * (329000 - 320000) / (0x81 - 0x8A)));
            }

            n1 = 0;
            for (; n1 <= 0x50; n1++)
            {
                vt.DDRRef10ToSMBVal.Add(n1);
                vt.DDRRef10.Add(330000 + Math.Abs(n1 * (410000 - 330000) / (0x50 - 0)));
            }

        }

        /// <summary>
        /// SETTING MB VOLTAGE FUCTION
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            // Writes the setting at table index pos to the channel's regulator. pos must be a
            // valid index into the table that getVol and getVolDefault use, or the list indexer
            // throws. Nothing is written for an unsupported or unlisted channel. Register writes
            // turn a stored 0x80 into 0, the inverse of getVol's 0-to-0x80 mapping for SA, DRAM,
            // VREF2, VREF3 and VREF7.
            switch (Vol)
            {
                case (int)SYSTEMINFOR.POS_RING:
                    // The ratio value itself, not its index, is passed to setRingMutilper.
                    if (SystemInfor((int)SYSTEMINFOR.POS_RING, 0) != "")
                    {
                        setRingMutilper(vt.RingRatio[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.POS_VCORE:
                    if (SystemInfor((int)SYSTEMINFOR.POS_VCORE, 0) != "")
                    {
                        // Index 0 of Vol1 is -1, so choosing it sends -1 to setVCore.
                        int val = (int)vt.Vol1[pos];
                        up9506.setVCore(0x8a, val);
                    }
                    break;
                case (int)SYSTEMINFOR.POS_SA:
                    if (SystemInfor((int)SYSTEMINFOR.POS_SA, 0) != "")
                    {
                        // SA index 45, whose stored byte is 0x80, is written as 0.
                        Class_MSISMBService.ByteWrite(0x20, 0x01, (vt.Vol2ToSMBVal[pos] == 0x80) ? 0 : vt.Vol2ToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.POS_IO:
                    if (SystemInfor((int)SYSTEMINFOR.POS_IO, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x20, 0x02, (vt.Vol3ToSMBVal[pos] == 0x80) ? 0 : vt.Vol3ToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.POS_GT:
                    if (SystemInfor((int)SYSTEMINFOR.POS_GT, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x2a, 0x02, (vt.Vol4ToSMBVal[pos] == 0x80) ? 0 : vt.Vol4ToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.POS_PLL_OC:
                    if (SystemInfor((int)SYSTEMINFOR.POS_PLL_OC, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x26, 0x03, (vt.Vol5ToSMBVal[pos] == 0x80) ? 0 : vt.Vol5ToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.POS_DRAM:
                    if (SystemInfor((int)SYSTEMINFOR.POS_DRAM, 0) != "")
                    {
                        int j = 0;

                        // The current DRAM index is read back from hardware first, so the stepping
                        // below starts where the regulator currently is.
                        getVol((int)SYSTEMINFOR.POS_DRAM, ref j, true);
                        if (j < 0)
                            j = pos;
                        if (pos >= j)
                        {
                            while (true)
                            {
                                // This moves at most 5 table steps (5000, i.e. 0.05 V) per write
                                // until pos is reached. Example: going from index 60 (120000) to
                                // 72 writes indices 65, 70 and 72. If the current value was not
                                // found, j is -1 and pos is written directly.
                                j = (pos > (j + 5)) ? (j + 5) : pos;
                                Class_MSISMBService.ByteWrite(0x26, 0x01, (vt.Vol6ToSMBVal[j] == 0x80) ? 0 : vt.Vol6ToSMBVal[j]);
                                if (pos == j) break;
                            }
                        }
                        else
                        {
                            // The downward path mirrors the upward one, lowering the index by at
                            // most 5 per write until pos. Going from 72 to 60 writes 67, 62 and
                            // 60.
                            while (true)
                            {
                                j = (pos < (j - 5)) ? (j - 5) : pos;
                                Class_MSISMBService.ByteWrite(0x26, 0x01, (vt.Vol6ToSMBVal[j] == 0x80) ? 0 : vt.Vol6ToSMBVal[j]);
                                if (pos == j) break;
                            }
                        }
                    }
                    break;

                case (int)SYSTEMINFOR.POS_DDR_VREF:
                    // This GPIO call runs for VREF, VREF2 and VREF3 before the support check, so
                    // it happens even when SystemInfor hides the channel.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.POS_DDR_VREF, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x28, 0x03, (vt.DDRRefToSMBVal[pos] == 0x80) ? 0 : vt.DDRRefToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.POS_DDR_VREF2, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x28, 0x01, (vt.DDRRef2ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF3:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.POS_DDR_VREF3, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x28, 0x02, (vt.DDRRef2ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF4:
                    if (SystemInfor((int)SYSTEMINFOR.POS_DDR_VREF4, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x2a, 0x01, (vt.DDRRef4ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF5:
                    if (SystemInfor((int)SYSTEMINFOR.POS_DDR_VREF5, 0) != "")
                    {
                        // The value itself is passed to setVccGT, so index 0 sends -1.
                        int val = (int)vt.DDRRef5[pos];
                        up9506.setVccGT(0x8a, val);
                    }
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF6:
                    if (SystemInfor((int)SYSTEMINFOR.POS_DDR_VREF6, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x2a, 0x03, (vt.DDRRef6ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF7:
                    if (SystemInfor((int)SYSTEMINFOR.POS_DDR_VREF7, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x26, 0x02, (vt.DDRRef7ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF8:
                    if (SystemInfor((int)SYSTEMINFOR.POS_DDR_VREF8, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x20, 0x03, (vt.DDRRef8ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF9:
                    if (SystemInfor((int)SYSTEMINFOR.POS_DDR_VREF9, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x2a, 0x03, (vt.DDRRef9ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef9ToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF10:
                    if (SystemInfor((int)SYSTEMINFOR.POS_DDR_VREF10, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x26, 0x01, (vt.DDRRef10ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef10ToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.POS_VOL_OFS_CPU_CORE:
                    if (SystemInfor((int)SYSTEMINFOR.POS_VOL_OFS_CPU_CORE, 0) != "")
                    {
                        // Offsets go to setVolOffset with the same channel numbers getVol uses for
                        // getVolOffset: core 0, IO 1, SA 2, GT 3, PLL OC 4, DRAM 5.
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.POS_VOL_OFS_SA:
                    if (SystemInfor((int)SYSTEMINFOR.POS_VOL_OFS_SA, 0) != "")
                    {
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.POS_VOL_OFS_IO:
                    if (SystemInfor((int)SYSTEMINFOR.POS_VOL_OFS_IO, 0) != "")
                    {
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.POS_VOL_OFS_GT:
                    if (SystemInfor((int)SYSTEMINFOR.POS_VOL_OFS_GT, 0) != "")
                    {
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.POS_VOL_OFS_PLLOC:
                    if (SystemInfor((int)SYSTEMINFOR.POS_VOL_OFS_PLLOC, 0) != "")
                    {
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.POS_VOL_OFS_DRAM:
                    if (SystemInfor((int)SYSTEMINFOR.POS_VOL_OFS_DRAM, 0) != "")
                    {
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    }
                    break;
            }
        }

        /// <summary>
        /// Duplicate the function of MainBoard Util.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            // Returns a display label or a "1" flag for one SYSTEMINFOR value. The empty string
            // means unsupported or hidden, and it is what getVol, setVol and buildTable test
            // before using a voltage channel. Unlisted values fall to the default and return
            // empty.
            string output = "";

            switch (info)
            {
                case (int)SYSTEMINFOR.ID_VENDOR_BRAND:
                    output = "Intel";
                    break;
                case (int)SYSTEMINFOR.ID_NAME://sys name
                    output = sMB;
                    break;
                case (int)SYSTEMINFOR.VENDOR_ID_VENDER:
                    output = "Intel";
                    break;
                case (int)SYSTEMINFOR.VENDOR_ID_BRAND:
                    output = sMB;
                    break;
                case (int)SYSTEMINFOR.VENDOR_ID_BRAND2:
                    output = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.VENDOR_ID_BRAND3: //super io
                    output = GetSuperIO();
                    break;
                // The ring ratio is hidden whenever CPU.LockMailBox() returns true.
                case (int)SYSTEMINFOR.POS_RING:
                    output = CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;
                case (int)SYSTEMINFOR.POS_MULTIPLIER://cpu ratio
                    output = "CPU Ratio";
                    break;
                // The bare numbers 1, 2, 36, 39, 70 and 76 return "1". getVolDefault relies on
                // SystemInfor(1, 0) being non-empty.
                case 1:
                case 2:
                    output = "1";
                    break;
                // Labels gated on the board name appear only when sMB contains "Z3"; otherwise the
                // item is reported as unsupported.
                case (int)SYSTEMINFOR.POS_FSB:
                    output = (sMB.Contains("Z3") == true) ? "Base Clock (MHz)" : "";
                    break;
                case 36:
                case 39:
                    output = "1";
                    break;
                case (int)SYSTEMINFOR.POS_VCORE:
                    output = (sMB.Contains("Z3") == true) ? "CPU Core voltage" : "";
                    break;
                case (int)SYSTEMINFOR.POS_SA:
                    output = "SA voltage";
                    break;
                case (int)SYSTEMINFOR.POS_IO:
                    output = "IO voltage";
                    break;
                case (int)SYSTEMINFOR.POS_PLL_OC:
                    output = "PLL OC voltage";
                    break;
                case (int)SYSTEMINFOR.POS_DRAM:
                    output = "DRAM voltage";
                    break;
                case 16:
                    output = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF5:
                    output = (sMB.Contains("Z3") == true) ? "GT voltage" : "";
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF7:
                    output = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF8:
                    output = "ST PLL voltage";
                    break;
                case (int)SYSTEMINFOR.POS_FANCTL_THRESHOLD:
                    output = "";
                    break;

                case (int)SYSTEMINFOR.HW_CPU_GT_VOLTAGE:
                    output = "GT voltage";
                    break;
                case (int)SYSTEMINFOR.HW_DRAM_VOLTAGE:
                    output = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.HW_CPU_IO_VOLTAGE:
                    output = "CPU IO voltage";
                    break;
                case (int)SYSTEMINFOR.HW_CPU_VID_VOLTAGE:
                    output = "CPU SA voltage";
                    break;
                case (int)SYSTEMINFOR.HW_CPU_PLL_VOLTAGE:
                    output = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.HW_PCH_VOLTAGE:
                    output = "";
                    break;
                case (int)SYSTEMINFOR.HW_CPU_VCC_1p8:
                    output = "";
                    break;

                case (int)SYSTEMINFOR.FAN_CONTROL:
                    output = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN_CONTROL_2:
                    output = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN_CONTROL_3:
                    output = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN_CONTROL_4:
                    output = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.FAN_CONTROL_5:
                    output = "";//others fan
                    break;
                case (int)SYSTEMINFOR.FAN_CONTROL_6:
                    output = "";//others fan
                    break;
                case (int)SYSTEMINFOR.FAN_CONTROL_7:
                    output = "";//others fan
                    break;
                case 70:
                case 76:
                    output = "1";
                    break;

                case (int)SYSTEMINFOR.FAN_CONTROL_SPEACTIVE:
                    // Returns "1" only when sMB contains "Z3" and bAIO is false.
                    output = (sMB.Contains("Z3") == true) ? ((MOTHERBOARD_VARIABLE.bAIO == true) ? "" : "1") : "";
                    break;

                case (int)SYSTEMINFOR.FAN_CONTROL_CPUSENSOR:
                    output = "CPU";
                    break;
                case (int)SYSTEMINFOR.FAN_CONTROL_SYSSENSOR:
                    output = "System";
                    break;
                case (int)SYSTEMINFOR.POS_VENDER_INTEL:
                    output = "Intel";
                    break;

                case (int)SYSTEMINFOR.POS_VENDER_KERNAL:
                    output = "";
                    break;

                case (int)SYSTEMINFOR.POS_VENDER_REALTEK:
                    output = "Realtek";
                    break;

                case (int)SYSTEMINFOR.VOLOFFSET_READONLY2:
                    output = "1";
                    break;
                case (int)SYSTEMINFOR.FAN_STATUS:
                    // Tests bit 7 of the byte from get_NewBios: 0x80 gives "1" and 0x7F gives "".
                    // Convert.ToByte throws if the value does not fit in a byte.
                    byte fanWord = System.Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    output = ((fanWord >> 7) == 0x01) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.POS_PIC: //boot logo
                    // Masks bit 6 of get_NewFlag. For 0xC0, 0xC0 & 0x40 = 0x40, shifted right by 6
                    // gives 1, so the result is "1"; 0x80 gives "".
                    byte temp = System.Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    temp = (byte)(temp & 0x40); //0100 0000
                    output = ((temp >> 6) == 0x01) ? "1" : "";
                    break;
                default:
                    output = "";
                    break;
            }
            return output;
        }

        /// <summary>
        /// OCTUNING V1 TITLE
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            // Works like SystemInfor but for the tuning view. Voltage labels come from application
            // resources through WPF FindResource, which throws if a key is missing, while fan
            // labels are literal strings. Empty means the item is not shown, and unlisted values
            // return empty.
            string output = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.POS_RING:
                    // Uses the same LockMailBox and "Z3" gates as SystemInfor, so both methods
                    // hide the same ring, VCore and GT items.
                    output = CPU.LockMailBox() ? "" : (string)App.Current.FindResource("m_Ringratio");
                    break;
                case (int)SYSTEMINFOR.POS_VCORE:
                    output = (sMB.Contains("Z3") == true) ? (string)App.Current.FindResource("m_CPUCore_V") : "";
                    break;
                case (int)SYSTEMINFOR.POS_SA:
                    output = (string)App.Current.FindResource("m_SA_V");
                    break;

                case (int)SYSTEMINFOR.POS_IO:
                    output = (string)App.Current.FindResource("m_IO_V");
                    break;
                case (int)SYSTEMINFOR.POS_PLL_OC:
                    output = (string)App.Current.FindResource("m_PLLOC_V");
                    break;
                case (int)SYSTEMINFOR.POS_DRAM:
                    output = (string)App.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF5:
                    output = (sMB.Contains("Z3") == true) ? (string)App.Current.FindResource("m_GT_V") : "";
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF7:
                    output = (string)App.Current.FindResource("m_PCH_V");
                    break;
                case (int)SYSTEMINFOR.POS_DDR_VREF8:
                    output = (string)App.Current.FindResource("m_STPLL_V");
                    break;
                case (int)SYSTEMINFOR.HW_CPU_GT_VOLTAGE:
                    output = (string)App.Current.FindResource("m_GT_V");
                    break;
                case (int)SYSTEMINFOR.HW_DRAM_VOLTAGE:
                    output = (string)App.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.HW_CPU_IO_VOLTAGE:
                    output = (string)App.Current.FindResource("m_IO_V");
                    break;
                case (int)SYSTEMINFOR.HW_CPU_VID_VOLTAGE:
                    output = (string)App.Current.FindResource("m_SA_V");
                    break;
                case (int)SYSTEMINFOR.HW_CPU_PLL_VOLTAGE:
                    output = (string)App.Current.FindResource("m_PCH_V");
                    break;
                case (int)SYSTEMINFOR.HW_CPU_VCC_1p8:
                    output = "";
                    break;

                case (int)SYSTEMINFOR.FAN_CONTROL:
                    output = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN_CONTROL_2:
                    output = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN_CONTROL_3:
                    output = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN_CONTROL_4:
                    output = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.FAN_CONTROL_5:
                    output = "";
                    break;
                case (int)SYSTEMINFOR.FAN_CONTROL_6:
                    output = "";
                    break;
                case (int)SYSTEMINFOR.FAN_CONTROL_7:
                    output = "";
                    break;

                case (int)SYSTEMINFOR.FAN_CONTROL_CPUSENSOR:
                    output = (string)App.Current.FindResource("m_CPU");
                    break;

                case (int)SYSTEMINFOR.FAN_CONTROL_SYSSENSOR:
                    output = (string)App.Current.FindResource("m_SYS");
                    break;

                case (int)SYSTEMINFOR.FAN_CONTROL_SPEACTIVE:
                    output = "";
                    break;

                default:
                    output = "";
                    break;
            }
            return output;
        }

    }
}
