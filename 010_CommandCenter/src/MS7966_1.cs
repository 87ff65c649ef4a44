/*
 * Maps one board's adjustable and monitored voltages between hardware register values and display
 * tables held in the shared vt object. The constructor fills those tables in parallel through
 * buildTable. SystemInfor gates each table: it returns a label or flag for each feature and an
 * empty string for anything unsupported. getVol reads a register, converts it to a table entry and
 * index, and caches the value in an m_ field; setVol writes the register value found at a given
 * table index. getVolDefault, IsWarningLevel and getWarningLevel answer default and warning
 * positions from the same tables, and changing the AUX6 (DRAM) voltage rebuilds the VREF table
 * whose midpoint is half that voltage.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;

namespace CommandCenter
{
    namespace MB.Z170
    {
        /// <summary>
        /// Board-specific Mainboard subclass: every public override dispatches on a SYSTEMINFOR
        /// value cast to int, and the inherited vt tables, m_ caches and helper objects are shared
        /// by all of them. Tables must exist before getVol, setVol or the warning methods index
        /// into them, which the constructor arranges.
        /// </summary>
        class MS7966_1 : Mainboard
        {
            /// <summary>
            /// Pairs of bus address and register for each adjustable rail. They match the literals
            /// passed to ByteRead and ByteWrite below, for example 0x20/0x01 for AUX2 and 0x28/0x03
            /// for REF1, and 0x80 equals the 128 passed to getVolReg for AUX1 and REF5. C# allows
            /// duplicate enum values, so names sharing a value, such as VOL2_SLV and VOL3_SLV, are
            /// aliases and ToString cannot tell them apart.
            /// </summary>
            enum DEVICE_SLAVE_ADDRESS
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
                VOL6_SLV = 0x42,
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
                HW_MONITOR3 = 0x5A,
            }
            /// <summary>
            /// Warning limits in the same units as the voltage tables, so 136000 compares against
            /// the table entry 136000 that getVol reports as 1.36. Of the lower limits only
            /// FSB_Lower is read; the other checks use just the Upper members, and several
            /// SYSTEMINFOR cases share one member.
            /// </summary>
            enum VOLTAGE_THRESHOLD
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
            /// Set once buildVolTable6 has filled vt.Vol6, so a later call, such as the one from
            /// buildRefVolTable2, adds nothing. Read and written only inside lock (thisLock).
            /// </summary>
            private bool bBuildVol6 = false;
            /// <summary>
            /// Guards bBuildVol6 and the Vol6 build, because the constructor runs buildTable
            /// iterations on several threads at once.
            /// </summary>
            private object thisLock = new Object();

            /// <summary>
            /// Builds the tables at construction so later calls can index them. Each iteration logs
            /// the SYSTEMINFOR name of its index and then calls buildTable, which does nothing for
            /// indices without a case.
            /// </summary>
            public MS7966_1():base()
            {
                Action<int> action = (i) =>
                    {
                        Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((Mainboard.SYSTEMINFOR)(i)).ToString()), false);
                        buildTable(i);
                    };
                // Runs indices 0 through 27 concurrently with no ordering, so a table build must
                // not rely on another having finished unless it builds that table itself, as
                // buildRefVolTable2 does for Vol6. Parallel.For returns only after all iterations
                // end, and an exception in any of them surfaces as an AggregateException from the
                // constructor.
                Parallel.For(0, 28, action);
            }

            /// <summary>
            /// Returns the value for one SYSTEMINFOR item divided by 100000 and reports its table
            /// index through pos1. With bHWAction true and a non-empty SystemInfor label the
            /// hardware is read and the matching m_ field updated; otherwise the last cached m_
            /// value is returned and pos1 stays 0. Vol values without a case return 0.
            /// </summary>
            override public float getVol(int Vol, ref int pos1, Boolean bHWAction = false)
            {
                float fResult = 0;
                Byte bSrc = 0;

                // Reset so every path that skips the hardware read reports index 0, never a value
                // the caller passed in.
                pos1 = 0;

                switch (Vol)
                {
                    //Ring ratio
                    case (int)SYSTEMINFOR.VOL_RING_RATIO:
                        // Ring ratio reports an index rather than a voltage: pos1 becomes its
                        // position in vt.RingRatio and the same number, divided by 100000, is
                        // returned.
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_RING_RATIO) != "")
                        {
                            float tempRingRatio = getRingsetMutilper(true);

                            // A multiplier of 0 or 83 becomes -1 before the lookup, so it only
                            // matches if RingRatio holds a -1 entry; otherwise IndexOf gives -1.
                            float fRR = (tempRingRatio == 0 || tempRingRatio == 83) ? -1 : tempRingRatio;
                            pos1 = vt.RingRatio.IndexOf(fRR);
                        }
                        fResult = pos1;
                        break;

                    #region AUX Voltage

                    case (int)SYSTEMINFOR.VOL_AUXVOLTAGE1:
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_AUXVOLTAGE1) != "")
                        {
                            // The reading is used as the value itself and looked up by exact
                            // match; a reading that is not one of the 500-step entries gives pos1
                            // of -1, while a reading of -1 matches the leading entry at index 0.
                            m_Vol1 = isl95858.getVolReg(128, 0);
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                        }
                        fResult = m_Vol1;
                        break;

                    case (int)SYSTEMINFOR.VOL_AUXVOLTAGE2:
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_AUXVOLTAGE2) != "")
                        {
                            bSrc = Convert.ToByte(Class_MSISMBService.ByteRead(32, 1));
                            // Register value 0 is listed as code 128 in Vol2ToSMBVal, the entry
                            // for 105000. Mapping it here mirrors setVol, which writes 0 when the
                            // table code is 128.
                            if (bSrc == 0)
                                bSrc = 128;

                            pos1 = vt.Vol2ToSMBVal.IndexOf(bSrc);
                            // pos1 is -1 when the byte is absent from the table; the range check
                            // then leaves m_Vol2 at its previous value, so the returned value can
                            // be stale while pos1 signals no match.
                            if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                                m_Vol2 = vt.Vol2[pos1];
                        }
                        fResult = m_Vol2;
                        break;

                    case (int)SYSTEMINFOR.VOL_AUXVOLTAGE3:
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_AUXVOLTAGE3) != "")
                        {
                            // For AUX3 and the rails below the mapping runs the other way: a read
                            // of 128 is treated as 0, which in Vol3ToSMBVal is the first entry of
                            // the upper segment, 95000. A read of 0 stays 0.
                            bSrc = Convert.ToByte(Class_MSISMBService.ByteRead(32, 2));
                            if (bSrc == 128)
                                bSrc = 0;

                            pos1 = vt.Vol3ToSMBVal.IndexOf(bSrc);
                            if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                                m_Vol3 = vt.Vol3[pos1];
                        }
                        fResult = m_Vol3;
                        break;

                    case (int)SYSTEMINFOR.VOL_AUXVOLTAGE4:
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_AUXVOLTAGE4) != "")
                        {
                            // Address 0x2A here matches the decimal 42 that setVol passes to
                            // ByteWrite for this rail; likewise 0x26 here and 38 there for AUX5.
                            bSrc = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 2));
                            if (bSrc == 128)
                                bSrc = 0;

                            pos1 = vt.Vol4ToSMBVal.IndexOf(bSrc);
                            if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                                m_Vol4 = vt.Vol4[pos1];
                        }
                        fResult = m_Vol4;
                        break;

                    case (int)SYSTEMINFOR.VOL_AUXVOLTAGE5:
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_AUXVOLTAGE5) != "")
                        {
                            bSrc = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 3));
                            if (bSrc == 128)
                                bSrc = 0;

                            pos1 = vt.Vol5ToSMBVal.IndexOf(bSrc);
                            if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                                m_Vol5 = vt.Vol5[pos1];
                        }
                        fResult = m_Vol5;
                        break;

                    case (int)SYSTEMINFOR.VOL_AUXVOLTAGE6:
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_AUXVOLTAGE6) != "")
                        {
                            // getVolReg works at one hundredth of the table's units, so
                            // multiplying by 100 puts the reading on the Vol6 scale; setVol
                            // divides by 100 when writing.
                            m_Vol6 = pv3203.getVolReg(0x42) * 100;
                            // Snaps the reading to the Vol6 entry that GetVoltageDiscount ranks
                            // lowest, so pos1 is found whenever Vol6 is non-empty. OrderBy is
                            // stable, so equal ranks keep the earlier, lower entry; First throws
                            // on an empty Vol6.
                            m_Vol6 = vt.Vol6.OrderBy((p)=>GetVoltageDiscount(m_Vol6,p)).First();
                            pos1 = vt.Vol6.IndexOf(m_Vol6);
                        }
                        fResult = m_Vol6;
                        break;
                    #endregion

                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE1:
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_REFVOLTAGE1) != "")
                        {
                            // REF1 uses the DDRRef table, where bus code 0 is the entry for 250000
                            // at index 126.
                            bSrc = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 3));
                            if (bSrc == 128)
                                bSrc = 0;

                            pos1 = vt.DDRRefToSMBVal.IndexOf(bSrc);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol1 = vt.DDRRef[pos1];
                        }
                        fResult = m_RefVol1;
                        break;

                    #region Ref Voltage

                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE2:
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_REFVOLTAGE2) != "")
                        {
                            // REF2 uses the AUX2-style mapping: a read of 0 becomes 128, the code
                            // of the DDRRef2 midpoint, which equals half the DRAM voltage. The
                            // table is rebuilt whenever buildRefVolTable2 runs, so the value found
                            // depends on the DRAM setting at that time.
                            bSrc = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 1));
                            if (bSrc == 0)
                                bSrc = 128;

                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(bSrc);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                                m_RefVol2 = vt.DDRRef2[pos1];
                        }
                        fResult = m_RefVol2;
                        break;

                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE3:
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_REFVOLTAGE3) != "")
                        {
                            bSrc = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 2));
                            if (bSrc == 0)
                                bSrc = 128;

                            // REF3 shares DDRRef2 and its codes with REF2; only the register
                            // differs, port 2 instead of port 1 at 0x28.
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(bSrc);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                                m_RefVol3 = vt.DDRRef2[pos1];
                        }
                        fResult = m_RefVol3;
                        break;

                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE4:
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_REFVOLTAGE4) != "")
                        {
                            bSrc = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 1));
                            if (bSrc == 128)
                                bSrc = 0;

                            pos1 = vt.DDRRef4ToSMBVal.IndexOf(bSrc);
                            if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                                m_RefVol4 = vt.DDRRef4[pos1];
                        }
                        fResult = m_RefVol4;
                        break;

                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE5:
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_REFVOLTAGE5) != "")
                        {
                            // Same device and method as AUX1 but channel 1, looked up in DDRRef5,
                            // which has the same layout as Vol1.
                            m_RefVol5 = isl95858.getVolReg(128, 1);
                            pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                        }
                        fResult = m_RefVol5;
                        break;

                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE6:
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_REFVOLTAGE6) != "")
                        {
                            bSrc = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 3));
                            if (bSrc == 128)
                                bSrc = 0;

                            pos1 = vt.DDRRef6ToSMBVal.IndexOf(bSrc);
                            if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                                m_RefVol6 = vt.DDRRef6[pos1];
                        }
                        fResult = m_RefVol6;
                        break;

                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE7:
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_REFVOLTAGE7) != "")
                        {
                            bSrc = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 2));
                            if (bSrc == 128)
                                bSrc = 0;

                            pos1 = vt.DDRRef7ToSMBVal.IndexOf(bSrc);
                            if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                                m_RefVol7 = vt.DDRRef7[pos1];
                        }
                        fResult = m_RefVol7;
                        break;

                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE8:
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_REFVOLTAGE8) != "")
                        {
                            bSrc = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 3));
                            if (bSrc == 128)
                                bSrc = 0;

                            pos1 = vt.DDRRef8ToSMBVal.IndexOf(bSrc);
                            if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                                m_RefVol8 = vt.DDRRef8[pos1];
                        }
                        fResult = m_RefVol8;
                        break;
                    #endregion

                    #region offset voltage voltage

                    case (int)SYSTEMINFOR.VOL_OFFSET1:
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_OFFSET1) != "")
                        {
                            // Offset channels are not in order: OFFSET1 uses channel 0, OFFSET2
                            // channel 2, OFFSET3 channel 1, and OFFSET4 to 6 channels 3 to 5;
                            // setVol uses the same mapping. While SystemInfor returns an empty
                            // string for these items, the read is skipped and the cached value
                            // returned.
                            m_VolOffset1 = getVolOffset(0);

                            pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                        }
                        fResult = m_VolOffset1;
                        break;

                    case (int)SYSTEMINFOR.VOL_OFFSET2:
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_OFFSET2) != "")
                        {
                            m_VolOffset2 = getVolOffset(2);

                            pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                        }
                        fResult = m_VolOffset2;
                        break;

                    case (int)SYSTEMINFOR.VOL_OFFSET3:
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_OFFSET3) != "")
                        {
                            m_VolOffset3 = getVolOffset(1);

                            pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                        }
                        fResult = m_VolOffset3;
                        break;

                    case (int)SYSTEMINFOR.VOL_OFFSET4:
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_OFFSET4) != "")
                        {
                            m_VolOffset4 = getVolOffset(3);

                            pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                        }
                        fResult = m_VolOffset4;
                        break;

                    case (int)SYSTEMINFOR.VOL_OFFSET5:
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_OFFSET5) != "")
                        {
                            m_VolOffset5 = getVolOffset(4);

                            pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                        }
                        fResult = m_VolOffset5;
                        break;

                    case (int)SYSTEMINFOR.VOL_OFFSET6:
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_OFFSET6) != "")
                        {
                            m_VolOffset6 = getVolOffset(5);

                            pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                        }

                        fResult = m_VolOffset6;
                        break;
                    #endregion

                    #region HW Monitor
                    case (int)SYSTEMINFOR.HW_VOLTAGE1:
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOLTAGE1) != "")
                        {
                            // Read once without retry; the result is multiplied by 100 here and
                            // divided by 100000 on return, so a raw reading of 1050 yields 1.05.
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                        }
                        fResult = m_HWVol1 * 100;
                        break;

                    case (int)SYSTEMINFOR.HW_VOLTAGE2:
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOLTAGE2) != "")
                        {
                            int iCount = 0;
                            // Retries while the reading is zero or negative. The counter check
                            // comes after each read, so at most seven reads happen (iCount 0 to
                            // 6), and after the last one the value is kept even if still not
                            // positive.
                            do
                            {
                                // Doubled before caching, so a raw 600 is stored as 1200 and
                                // returned as 1.2; HW_VOLTAGE5 applies the same doubling.
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                                if (iCount > 5)
                                    break;

                                iCount++;
                            } while (m_HWVol2 <= 0);
                        }

                        fResult = m_HWVol2 * 100;
                        break;

                    case (int)SYSTEMINFOR.HW_VOLTAGE3:
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOLTAGE3) != "")
                        {
                            int iCount = 0;
                            do
                            {
                                // HW_VOLTAGE3, 6 and 7 all read register 0x86 and differ only in
                                // which m_ field caches the result.
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (iCount > 5)
                                    break;

                                iCount++;
                            } while (m_HWVol3 <= 0);
                        }
                        fResult = m_HWVol3 * 100;
                        break;

                    case (int)SYSTEMINFOR.HW_VOLTAGE4:
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOLTAGE4) != "")
                        {
                            int iCount = 0;
                            do
                            {
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                                if (iCount > 5)
                                    break;

                                iCount++;
                            } while (m_HWVol4 <= 0);
                        }
                        fResult = m_HWVol4 * 100;
                        break;

                    case (int)SYSTEMINFOR.HW_VOLTAGE5:
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOLTAGE5) != "")
                        {
                            int iCount = 0;
                            do
                            {
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                                if (iCount > 5)
                                    break;

                                iCount++;
                            } while (m_HWVol5 <= 0);
                        }
                        fResult = m_HWVol5 * 100;
                        break;

                    case (int)SYSTEMINFOR.HW_VOLTAGE6:
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOLTAGE6) != "")
                        {
                            int iCount = 0;
                            do
                            {
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (iCount > 5)
                                    break;

                                iCount++;
                            } while (m_HWVol6 <= 0);
                        }
                        fResult = m_HWVol6 * 100;
                        break;

                    case (int)SYSTEMINFOR.HW_VOLTAGE7:
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOLTAGE7) != "")
                        {
                            int iCount = 0;
                            do
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (iCount > 5)
                                    break;

                                iCount++;
                            } while (m_HWVol7 <= 0);
                        }
                        fResult = m_HWVol7 * 100;
                        break;
                        #endregion
                }

                // Single scaling point for every case: table and cached values are in units of
                // 1/100000, so 120000 becomes 1.2 and a ring ratio index of 12 becomes 0.00012.
                return fResult / 100000;
            }

            /// <summary>
            /// Returns the table index of the default setting for an item, or -1 for items without
            /// a case. Most cases locate the bus code the hardware uses for its default, so they
            /// depend on the same tables that getVol and setVol use.
            /// </summary>
            override public double getVolDefault(int Vol)
            {
                double result = -1;

                switch (Vol)
                {
                    //Ring Ratio
                    case (int)SYSTEMINFOR.VOL_RING_RATIO:
                        float mutiper = 0;
                        mutiper = getDefaultRingMutilper();
                        // A default multiplier of 0 or 83 maps to index 0; anything else is
                        // truncated to a whole number before the float lookup, so 42.7 looks up
                        // 42.
                        if (((int)mutiper == 0) || ((int)mutiper == 83))
                            result = 0;
                        else
                            result = vt.RingRatio.IndexOf((float)(int)mutiper);
                        break;
                    case (int)SYSTEMINFOR.VOL_CPU_RATIO:
                        int maxRatio, minRatio;
                        maxRatio = minRatio = 0;
                        // maxRatio starts at 0, and after the call the largest non-turbo ratio is
                        // located by exact match in Multiplier.
                        Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref maxRatio, ref minRatio);
                        result = vt.Multiplier.IndexOf(maxRatio);
                        break;
                    case (int)SYSTEMINFOR.VOL_GPU_RATIO:
                        if (SystemInfor((int)SYSTEMINFOR.VOL_GPU_SUPPORT) != "")
                        {
                            int gdefMul = 0;
                            // Reads one integer from a fixed memory address and looks it up in
                            // GPURatio; a value not in the table gives -1. The guard passes in
                            // every case here, since SystemInfor returns "1" for GPU support.
                            gdefMul = Class_PELRAVELCommService.readMemory(0xFED15998);
                            result = Convert.ToDouble(vt.GPURatio.IndexOf(gdefMul));
                        }
                        break;
                    //AUX Voltage
                    case (int)SYSTEMINFOR.VOL_AUXVOLTAGE1:
                        // Aims at 120000, but Vol1 as built starts with the -1 entry, so tmp1
                        // becomes -1 and the default index is 0. Reading Vol1[0] requires the
                        // table to be non-empty.
                        long tmp1 = 120000; if (vt.Vol1[0] < 0) tmp1 = -1;
                        result = vt.Vol1.IndexOf(tmp1);
                        break;

                    case (int)SYSTEMINFOR.VOL_AUXVOLTAGE2:
                        // Code 128 is the first entry of Vol2's upper segment: index 45, value
                        // 105000.
                        result = vt.Vol2ToSMBVal.IndexOf(128);
                        break;

                    case (int)SYSTEMINFOR.VOL_AUXVOLTAGE3:
                        // Code 0 starts the upper segment after the 35 low entries: index 35,
                        // value 95000. AUX4 gives index 40 (100000) and AUX5 index 60 (120000) the
                        // same way.
                        result = vt.Vol3ToSMBVal.IndexOf(0);
                        break;

                    case (int)SYSTEMINFOR.VOL_AUXVOLTAGE4:
                        result = vt.Vol4ToSMBVal.IndexOf(0);
                        break;

                    case (int)SYSTEMINFOR.VOL_AUXVOLTAGE5:
                        result = vt.Vol5ToSMBVal.IndexOf(0);
                        break;

                    case (int)SYSTEMINFOR.VOL_AUXVOLTAGE6:
                        // Vol6 has no -1 entry and starts at 60000, so tmp6 stays 120000 and the
                        // index is 60.
                        long tmp6 = 120000; if (vt.Vol6[0] < 0) tmp6 = -1;
                        result = vt.Vol6.IndexOf(tmp6);
                        break;

                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE1:
                        // Code 0 follows the 126 entries for codes 254 down to 129, giving index
                        // 126, value 250000.
                        result = vt.DDRRefToSMBVal.IndexOf(0);
                        break;

                    //Ref Voltage
                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE2:
                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE3:
                        // Code 128 is the first entry after the lower DDRRef2 segment, and its
                        // value is half the current DRAM voltage; with DRAM at 120000 that is
                        // index 96, value 60000.
                        result = vt.DDRRef2ToSMBVal.IndexOf(128);
                        break;

                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE4:
                        result = vt.DDRRef4ToSMBVal.IndexOf(0);
                        break;

                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE5:
                        // As with AUX1, DDRRef5 begins with -1, so tmp5 becomes -1 and the default
                        // index is 0 rather than the entry for 100000.
                        long tmp5 = 100000; if (vt.DDRRef5[0] < 0) tmp5 = -1;
                        result = vt.DDRRef5.IndexOf(tmp5);
                        break;

                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE6:
                        result = vt.DDRRef6ToSMBVal.IndexOf(0);
                        break;

                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE7:
                        result = vt.DDRRef7ToSMBVal.IndexOf(0);
                        break;

                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE8:
                        result = vt.DDRRef8ToSMBVal.IndexOf(0);
                        break;

                    //offset voltage
                    case (int)SYSTEMINFOR.VOL_OFFSET1:
                    case (int)SYSTEMINFOR.VOL_OFFSET2:
                    case (int)SYSTEMINFOR.VOL_OFFSET3:
                    case (int)SYSTEMINFOR.VOL_OFFSET4:
                    case (int)SYSTEMINFOR.VOL_OFFSET5:
                    case (int)SYSTEMINFOR.VOL_OFFSET6:
                        // All six offsets use VolOffset2, where 0 is at index 0; if that table was
                        // never built, IndexOf on the empty list gives -1.
                        result = vt.VolOffset2.IndexOf(0);
                        break;
                }
                return result;
            }

            /// <summary>
            /// Tells whether the entry at pos lies in the warning zone. pos must be a valid index
            /// into the table for Vtype or the indexer throws; Vtype values without a case return
            /// false.
            /// </summary>
            override public bool IsWarningLevel(int pos, int Vtype)
            {
                bool bResult = false;
                switch (Vtype)
                {
                    //FSB
                    case (int)SYSTEMINFOR.VOL_BCLK:
                        // FSB warns outside the closed range 97 to 103, so 103 itself passes but
                        // 104 warns.
                        if ((vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper) ||
                            (vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower))
                            bResult = true;
                        break;

                    case (int)SYSTEMINFOR.VOL_AUXVOLTAGE1:
                        // Voltages warn at or above the upper limit only: 136000 in Vol1 warns
                        // while 135500 does not, and the -1 entry never does.
                        if (vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper)
                            bResult = true;
                        break;

                    case (int)SYSTEMINFOR.VOL_AUXVOLTAGE2:
                        if (vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper)
                            bResult = true;
                        break;

                    case (int)SYSTEMINFOR.VOL_AUXVOLTAGE3:
                        if (vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper)
                            bResult = true;
                        break;

                    case (int)SYSTEMINFOR.VOL_AUXVOLTAGE4:
                        if (vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper)
                            bResult = true;
                        break;

                    case (int)SYSTEMINFOR.VOL_AUXVOLTAGE5:
                        if (vt.Vol5[pos] >= (long)VOLTAGE_THRESHOLD.Vol5_Upper)
                            bResult = true;
                        break;

                    case (int)SYSTEMINFOR.VOL_AUXVOLTAGE6:
                        if (vt.Vol6[pos] >= (long)VOLTAGE_THRESHOLD.Vol6_Upper)
                            bResult = true;
                        break;

                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE1:
                        if (vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                            bResult = true;
                        break;

                    //Ref Voltage
                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE2:
                    // Both VREF channels check DDRRef2 against 81000, so after a DRAM change
                    // rebuilds DDRRef2 the same pos can move in or out of the warning zone.
                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE3:
                        if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol2_Upper)
                            bResult = true;
                        break;

                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE4:
                        if (vt.DDRRef4[pos] >= (long)VOLTAGE_THRESHOLD.RefVol4_Upper)
                            bResult = true;
                        break;

                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE5:
                        if (vt.DDRRef5[pos] >= (long)VOLTAGE_THRESHOLD.RefVol5_Upper)
                            bResult = true;
                        break;

                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE6:
                        if (vt.DDRRef6[pos] >= (long)VOLTAGE_THRESHOLD.RefVol6_Upper)
                            bResult = true;
                        break;

                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE7:
                        if (vt.DDRRef7[pos] >= (long)VOLTAGE_THRESHOLD.RefVol7_Upper)
                            bResult = true;
                        break;

                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE8:
                        if (vt.DDRRef8[pos] >= (long)VOLTAGE_THRESHOLD.RefVol8_Upper)
                            bResult = true;
                        break;

                    //offset voltage offset1~6
                    case (int)SYSTEMINFOR.VOL_OFFSET1:
                    // OFFSET1 checks the VolOffset2 table and its 5000 limit; the values equal
                    // VolOffset1's, since all offset tables are built alike.
                    case (int)SYSTEMINFOR.VOL_OFFSET2:
                        if (vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                            bResult = true;
                        break;

                    case (int)SYSTEMINFOR.VOL_OFFSET3:
                        if (vt.VolOffset3[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                            bResult = true;
                        break;

                    case (int)SYSTEMINFOR.VOL_OFFSET4:
                    case (int)SYSTEMINFOR.VOL_OFFSET5:
                    // OFFSET4 to 6 share VolOffset4 and its 20000 limit, so entries from index 200
                    // (value 20000) upward warn.
                    case (int)SYSTEMINFOR.VOL_OFFSET6:
                        if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                            bResult = true;
                        break;
                }

                return bResult;
            }

            /// <summary>
            /// Sets the index range treated as normal for Vtype. For voltages minIndex is 0 and
            /// maxIndex is the index of the entry GetVoltageDiscount ranks first against the upper
            /// threshold; Vtype values without a case leave both refs unchanged.
            /// </summary>
            override public void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
            {
                switch (Vtype)
                {
                    //FSB
                    case (int)SYSTEMINFOR.VOL_BCLK:
                        // Indices of 97 and 103 in FSB, falling back to the first and last index
                        // when either value is missing.
                        minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                        maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                        break;

                    case (int)SYSTEMINFOR.VOL_AUXVOLTAGE1:
                        bool bReset = true;
                        // The chosen entry is formatted, parsed back as a double and truncated to
                        // int before the lookup. If the ranking puts the exact match first, 136000
                        // is found at index 153: 152 steps of 500 above 60000 plus one for the
                        // leading -1.
                        string sTemp = vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                        int tmp = (int)Convert.ToDouble(sTemp); if (vt.Vol1.IndexOf(tmp) > -1) maxIndex = vt.Vol1.IndexOf(tmp); else maxIndex = 0;
                        bReset = false;
                        minIndex = 0;
                        break;

                    case (int)SYSTEMINFOR.VOL_AUXVOLTAGE2:
                        bReset = true;
                        // The int cast is exact because table values are far below int's range. If
                        // 121000 ranks first it sits 16 codes into the upper segment, at index 45
                        // + 16 = 61.
                        tmp = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First(); if (vt.Vol2.IndexOf(tmp) > -1) maxIndex = vt.Vol2.IndexOf(tmp); else maxIndex = 0;
                        bReset = false;
                        minIndex = 0;
                        break;

                    case (int)SYSTEMINFOR.VOL_AUXVOLTAGE3:
                        bReset = true;
                        tmp = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First(); if (vt.Vol3.IndexOf(tmp) > -1) maxIndex = vt.Vol3.IndexOf(tmp); else maxIndex = 0;
                        bReset = false;
                        minIndex = 0;
                        break;

                    case (int)SYSTEMINFOR.VOL_AUXVOLTAGE4:
                        bReset = true;
                        tmp = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First(); if (vt.Vol4.IndexOf(tmp) > -1) maxIndex = vt.Vol4.IndexOf(tmp); else maxIndex = 0;
                        bReset = false;
                        minIndex = 0;
                        break;

                    case (int)SYSTEMINFOR.VOL_AUXVOLTAGE5:
                        bReset = true;
                        tmp = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First(); if (vt.Vol5.IndexOf(tmp) > -1) maxIndex = vt.Vol5.IndexOf(tmp); else maxIndex = 0;
                        bReset = false;
                        minIndex = 0;
                        break;

                    case (int)SYSTEMINFOR.VOL_AUXVOLTAGE6:
                        bReset = true;
                        tmp = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First(); if (vt.Vol6.IndexOf(tmp) > -1) maxIndex = vt.Vol6.IndexOf(tmp); else maxIndex = 0;
                        bReset = false;
                        minIndex = 0;
                        break;

                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE1:
                        bReset = true;
                        tmp = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First(); if (vt.DDRRef.IndexOf(tmp) > -1) maxIndex = vt.DDRRef.IndexOf(tmp); else maxIndex = 0;
                        bReset = false;
                        minIndex = 0;
                        break;

                    //Ref Voltage
                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE2:
                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE3:
                        bReset = true;
                        // Depends on DDRRef2 as last rebuilt: with DRAM 120000 the upper segment
                        // starts at index 96 with 60000, so 81000 is (81000 - 60000) / 500 = 42
                        // entries further, index 138.
                        tmp = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First(); if (vt.DDRRef2.IndexOf(tmp) > -1) maxIndex = vt.DDRRef2.IndexOf(tmp); else maxIndex = 0;
                        bReset = false;
                        minIndex = 0;
                        break;

                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE4:
                        bReset = true;
                        tmp = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First(); if (vt.DDRRef4.IndexOf(tmp) > -1) maxIndex = vt.DDRRef4.IndexOf(tmp); else maxIndex = 0;
                        bReset = false;
                        minIndex = 0;
                        break;

                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE5:
                        bReset = true;
                        tmp = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First(); if (vt.DDRRef5.IndexOf(tmp) > -1) maxIndex = vt.DDRRef5.IndexOf(tmp); else maxIndex = 0;
                        bReset = false;
                        minIndex = 0;
                        break;

                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE6:
                        bReset = true;
                        tmp = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First(); if (vt.DDRRef6.IndexOf(tmp) > -1) maxIndex = vt.DDRRef6.IndexOf(tmp); else maxIndex = 0;
                        bReset = false;
                        minIndex = 0;
                        break;

                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE7:
                        bReset = true;
                        tmp = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First(); if (vt.DDRRef7.IndexOf(tmp) > -1) maxIndex = vt.DDRRef7.IndexOf(tmp); else maxIndex = 0;
                        bReset = false;
                        minIndex = 0;
                        break;

                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE8:
                        bReset = true;
                        tmp = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First(); if (vt.DDRRef8.IndexOf(tmp) > -1) maxIndex = vt.DDRRef8.IndexOf(tmp); else maxIndex = 0;
                        bReset = false;
                        minIndex = 0;
                        break;

                    case (int)SYSTEMINFOR.VOL_OFFSET1:
                    case (int)SYSTEMINFOR.VOL_OFFSET2:
                        bReset = true;
                        // For offsets a missing match falls back to the last index, not 0. In the
                        // 100-step table 5000 sits at index 50.
                        tmp = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First(); if (vt.VolOffset1.IndexOf(tmp) > -1) maxIndex = vt.VolOffset1.IndexOf(tmp); else maxIndex = vt.VolOffset1.Count - 1;
                        bReset = false;
                        minIndex = 0;
                        break;

                    case (int)SYSTEMINFOR.VOL_OFFSET3:
                        bReset = true;
                        tmp = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First(); if (vt.VolOffset3.IndexOf(tmp) > -1) maxIndex = vt.VolOffset3.IndexOf(tmp); else maxIndex = vt.VolOffset3.Count - 1;
                        bReset = false;
                        minIndex = 0;
                        break;

                    case (int)SYSTEMINFOR.VOL_OFFSET4:
                    case (int)SYSTEMINFOR.VOL_OFFSET5:
                    case (int)SYSTEMINFOR.VOL_OFFSET6:
                        bReset = true;
                        tmp = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First(); if (vt.VolOffset4.IndexOf(tmp) > -1) maxIndex = vt.VolOffset4.IndexOf(tmp); else maxIndex = vt.VolOffset4.Count - 1;
                        bReset = false;
                        minIndex = 0;
                        break;
                }
            }


            #region Build Voltage Table

            /// <summary>
            /// Fills Vol1 with a leading -1 and then 60000 to 155000 in steps of 500, 192 entries
            /// in all. The loop ends only on exact equality with max, so max must be reachable from
            /// the start value in whole steps.
            /// </summary>
            private void buildVolTable1()
            {
                long voltageValue = 60000;
                long max = 155000;
                long tempData = 0;
                int j = 0;

                // The -1 entry sits at index 0 and shifts every real value up by one;
                // getVolDefault relies on it being there.
                vt.Vol1.Add(-1);
                do
                {
                    tempData = voltageValue + 500 * j;
                    vt.Vol1.Add(tempData);
                    j++;
                } while (tempData != max);
            }

            /// <summary>
            /// Builds Vol2 and its codes in two segments: codes 45 down to 1 give 60000 to 104000
            /// and codes 128 to 223 give 105000 to 200000, both in steps of 1000. (t - 45) * 44000
            /// / -44 equals (45 - t) * 1000, so t = 1 gives 44000 and the value 104000.
            /// </summary>
            private void buildVolTable2()
            {
                Int32 tempData = 45;
                for (; tempData >= 1; tempData--)
                {
                    vt.Vol2ToSMBVal.Add(tempData);
                    vt.Vol2.Add(60000 + (Math.Abs((tempData - 45) * (44000) / -44)));
                }

                // Codes 46 to 127 are absent, so a register holding one of them has no table
                // index. Code 128 stands for register value 0, as getVol and setVol translate it.
                tempData = 128;
                for (; tempData <= 223; tempData++)
                {
                    vt.Vol2ToSMBVal.Add(tempData);
                    vt.Vol2.Add(105000 + (Math.Abs((tempData - 128) * (95000) / 95)));
                }
            }

            /// <summary>
            /// Codes 163 down to 129 give 60000 to 94000 and codes 0 to 105 give 95000 to 200000,
            /// 141 entries; here register value 0 is itself the first upper code.
            /// </summary>
            private void buildVolTable3()
            {
                Int32 tempData = 163;
                for (; tempData >= 129; tempData--)
                {
                    vt.Vol3ToSMBVal.Add(tempData);
                    vt.Vol3.Add(60000 + (Math.Abs((tempData - 163) * 34000 / -34)));
                }

                tempData = 0;
                for (; tempData <= 105; tempData++)
                {
                    vt.Vol3ToSMBVal.Add(tempData);
                    vt.Vol3.Add(95000 + (Math.Abs(tempData * 105000 / 105)));
                }
            }

            /// <summary>
            /// Codes 168 down to 129 give 60000 to 99000 and codes 0 to 100 give 100000 to 200000,
            /// 141 entries; buildRefVolTable4, 6, 7 and 8 produce the same layout for their tables.
            /// </summary>
            private void buildVolTable4()
            {
                Int32 tempData = 168;
                for (; tempData >= 129; tempData--)
                {
                    vt.Vol4ToSMBVal.Add(tempData);
                    vt.Vol4.Add(60000 + (Math.Abs((tempData - 168) * 39000 / -39)));
                }

                tempData = 0;
                for (; tempData <= 100; tempData++)
                {
                    vt.Vol4ToSMBVal.Add(tempData);
                    vt.Vol4.Add(100000 + (Math.Abs(tempData * 100000 / 100)));
                }
            }

            /// <summary>
            /// Codes 188 down to 129 give 60000 to 119000 and codes 0 to 80 give 120000 to 200000,
            /// 141 entries.
            /// </summary>
            private void buildVolTable5()
            {
                Int32 tempData = 188;
                for (; tempData >= 129; tempData--)
                {
                    vt.Vol5ToSMBVal.Add(tempData);
                    vt.Vol5.Add(60000 + (Math.Abs((tempData - 188) * 59000 / -59)));
                }

                tempData = 0;
                for (; tempData <= 80; tempData++)
                {
                    vt.Vol5ToSMBVal.Add(tempData);
                    vt.Vol5.Add(120000 + (Math.Abs(tempData * 80000 / 80)));
                }
            }

            /// <summary>
            /// Vol6 has no code list: values 60000 to 220000 in steps of 1000, 161 entries, matched
            /// by value in getVol and written as value / 100 in setVol.
            /// </summary>
            private void buildVolTable6()
            {
                lock (thisLock)
                {

                    // Check and set happen under the lock, so of any concurrent callers only the
                    // first appends; both the AUX6 iteration and buildRefVolTable2 reach this
                    // method.
                    if (!bBuildVol6)
                    {
                        bBuildVol6 = true;
                        long voltageValue = 60000;
                        long max = 220000;
                        long tempData = 0;
                        int j = 0;

                        do
                        {
                            tempData = voltageValue + 1000 * j;
                            vt.Vol6.Add(tempData);
                            j++;
                        } while (tempData != max);
                    }
                }
            }


            /// <summary>
            /// Each offset table holds 991 entries, code j and value j * 100, so 0 to 99000.
            /// buildVolOffsetTable2 to 6 are identical apart from their target lists.
            /// </summary>
            private void buildVolOffsetTable1()
            {
                for (int j = 0; j <= 990; j++)
                {
                    vt.VolOffset1ToSMBVal.Add(j);
                    vt.VolOffset1.Add((long)(j * 100));
                }
            }

            private void buildVolOffsetTable2()
            {
                for (int j = 0; j <= 990; j++)
                {
                    vt.VolOffset2ToSMBVal.Add(j);
                    vt.VolOffset2.Add((long)(j * 100));
                }
            }

            private void buildVolOffsetTable3()
            {
                for (int j = 0; j <= 990; j++)
                {
                    vt.VolOffset3ToSMBVal.Add(j);
                    vt.VolOffset3.Add((long)(j * 100));
                }
            }

            private void buildVolOffsetTable4()
            {
                for (int j = 0; j <= 990; j++)
                {
                    vt.VolOffset4ToSMBVal.Add(j);
                    vt.VolOffset4.Add((long)(j * 100));
                }
            }

            private void buildVolOffsetTable5()
            {
                for (int j = 0; j <= 990; j++)
                {
                    vt.VolOffset5ToSMBVal.Add(j);
                    vt.VolOffset5.Add((long)(j * 100));
                }
            }

            private void buildVolOffsetTable6()
            {
                for (int j = 0; j <= 990; j++)
                {
                    vt.VolOffset6ToSMBVal.Add(j);
                    vt.VolOffset6.Add((long)(j * 100));
                }
            }


            /// <summary>
            /// Fills the table belonging to one SYSTEMINFOR item. Ratio tables are filled only
            /// while empty, voltage tables only when SystemInfor gives a label, and the fan lists
            /// without a check; values with no case do nothing.
            /// </summary>
            private void buildTable(int Vol)
            {
                switch (Vol)
                {
                    case (int)SYSTEMINFOR.VOL_GPU_RATIO:
                        // The Count check leaves an already filled list untouched, so repeated
                        // calls do not append twice.
                        if (vt.GPURatio.Count == 0)
                            CPU.BuildGPURatioTable(ref vt.GPURatio);
                        break;
                    //Ring Ratio
                    case (int)SYSTEMINFOR.VOL_RING_RATIO:
                        if (vt.RingRatio.Count == 0)
                            CPU.BuildRingRatioTable(ref vt.RingRatio);
                        break;

                    case (int)SYSTEMINFOR.VOL_CPU_RATIO:
                        if (vt.Multiplier.Count == 0)
                            CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                        break;

                    case (int)SYSTEMINFOR.VOL_BCLK:
                        // Unlike the ratio tables, FSB is built without an emptiness check;
                        // whether repeated calls append is up to BuildFSBTable.
                        CPU.BuildFSBTable(ref vt.FSB);
                        break;

                    //Aux Voltage
                    case (int)SYSTEMINFOR.VOL_AUXVOLTAGE1:
                        // An empty label marks the rail as unsupported and leaves its table empty,
                        // so later lookups on that rail find nothing.
                        if (SystemInfor((int)SYSTEMINFOR.VOL_AUXVOLTAGE1) != "")
                            buildVolTable1();
                        break;

                    case (int)SYSTEMINFOR.VOL_AUXVOLTAGE2:
                        if (SystemInfor((int)SYSTEMINFOR.VOL_AUXVOLTAGE2) != "")
                            buildVolTable2();
                        break;

                    case (int)SYSTEMINFOR.VOL_AUXVOLTAGE3:
                        if (SystemInfor((int)SYSTEMINFOR.VOL_AUXVOLTAGE3) != "")
                            buildVolTable3();
                        break;

                    case (int)SYSTEMINFOR.VOL_AUXVOLTAGE4:
                        if (SystemInfor((int)SYSTEMINFOR.VOL_AUXVOLTAGE4) != "")
                            buildVolTable4();
                        break;

                    case (int)SYSTEMINFOR.VOL_AUXVOLTAGE5:
                        if (SystemInfor((int)SYSTEMINFOR.VOL_AUXVOLTAGE5) != "")
                            buildVolTable5();
                        break;

                    case (int)SYSTEMINFOR.VOL_AUXVOLTAGE6:
                        if (SystemInfor((int)SYSTEMINFOR.VOL_AUXVOLTAGE6) != "")
                            buildVolTable6();
                        break;

                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE1:
                        if (SystemInfor((int)SYSTEMINFOR.VOL_REFVOLTAGE1) != "")
                            buildRefVolTable();
                        break;

                    //Ref Voltage
                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE2:
                        if (SystemInfor((int)SYSTEMINFOR.VOL_REFVOLTAGE2) != "")
                            buildRefVolTable2();
                        break;

                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE3:
                        if (SystemInfor((int)SYSTEMINFOR.VOL_REFVOLTAGE3) != "")
                            buildRefVolTable3();
                        break;

                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE4:
                        if (SystemInfor((int)SYSTEMINFOR.VOL_REFVOLTAGE4) != "")
                            buildRefVolTable4();
                        break;

                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE5:
                        if (SystemInfor((int)SYSTEMINFOR.VOL_REFVOLTAGE5) != "")
                            buildRefVolTable5();
                        break;

                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE6:
                        if (SystemInfor((int)SYSTEMINFOR.VOL_REFVOLTAGE6) != "")
                            buildRefVolTable6();
                        break;

                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE7:
                        if (SystemInfor((int)SYSTEMINFOR.VOL_REFVOLTAGE7) != "")
                            buildRefVolTable7();
                        break;

                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE8:
                        if (SystemInfor((int)SYSTEMINFOR.VOL_REFVOLTAGE8) != "")
                            buildRefVolTable8();
                        break;

                    //offset voltage
                    case (int)SYSTEMINFOR.VOL_OFFSET1:
                        // SystemInfor returns an empty string for all six offset items, so with
                        // its current switch none of the offset tables is built.
                        if (SystemInfor((int)SYSTEMINFOR.VOL_OFFSET1) != "")
                            buildVolOffsetTable1();
                        break;

                    case (int)SYSTEMINFOR.VOL_OFFSET2:
                        if (SystemInfor((int)SYSTEMINFOR.VOL_OFFSET2) != "")
                            buildVolOffsetTable2();
                        break;

                    case (int)SYSTEMINFOR.VOL_OFFSET3:
                        if (SystemInfor((int)SYSTEMINFOR.VOL_OFFSET3) != "")
                            buildVolOffsetTable3();
                        break;

                    case (int)SYSTEMINFOR.VOL_OFFSET4:
                        if (SystemInfor((int)SYSTEMINFOR.VOL_OFFSET4) != "")
                            buildVolOffsetTable4();
                        break;

                    case (int)SYSTEMINFOR.VOL_OFFSET5:
                        if (SystemInfor((int)SYSTEMINFOR.VOL_OFFSET5) != "")
                            buildVolOffsetTable5();
                        break;

                    case (int)SYSTEMINFOR.VOL_OFFSET6:
                        if (SystemInfor((int)SYSTEMINFOR.VOL_OFFSET6) != "")
                            buildVolOffsetTable6();
                        break;

                    case (int)SYSTEMINFOR.HW_TEMPERATURE1:
                        string strFans;
                        // Builds 50 threshold labels, 100 rpm to 5000 rpm in steps of 100, under
                        // the HW_TEMPERATURE1 item.
                        for (int tempData = 1; tempData <= 50; tempData++)
                        {
                            strFans = tempData * 100 + " rpm";
                            csFanThreshold.Add(strFans);
                        }
                        break;

                    case (int)SYSTEMINFOR.VOL_CPUFANSPEED:
                    // Both fan items append the same four percentages, so whenever both cases run
                    // the list receives the four strings once per item, in whatever order the
                    // threads reach it.
                    case (int)SYSTEMINFOR.VOL_REARFANSPEED1:
                        csFanCtl.Add("100");
                        csFanCtl.Add("75");
                        csFanCtl.Add("50");
                        csFanCtl.Add("25");
                        break;
                }
            }

            /// <summary>
            /// Codes 254 down to 129 give 124000 to 249000 and codes 0 to 127 give 250000 to
            /// 377000, 254 entries in steps of 1000; code 0 maps to 250000.
            /// </summary>
            private void buildRefVolTable()
            {
                Int32 tempData = 254;
                for (; tempData >= 129; tempData--)
                {
                    vt.DDRRefToSMBVal.Add(tempData);
                    vt.DDRRef.Add(124000 + (Math.Abs((tempData - 254) * 125000 / -125)));
                }

                tempData = 0;
                for (; tempData <= 127; tempData++)
                {
                    vt.DDRRefToSMBVal.Add(tempData);
                    vt.DDRRef.Add(250000 + (Math.Abs(tempData * 127000 / 127)));
                }
            }

            /// <summary>
            /// Rebuilds the VREF table shared by REF2 and REF3 around half of the current DRAM
            /// (AUX6) voltage. Codes from count down to 1 run from 12000 to just below that
            /// midpoint in 500 steps, and codes from 128 run from the midpoint up to 123500. It
            /// clears and refills, so setVol can call it again after changing DRAM.
            /// </summary>
            private void buildRefVolTable2()
            {
                int tPos = 0;
                // Vol6 must exist before the DRAM voltage can be read back and indexed.
                // buildVolTable6 checks the flag under thisLock, because the constructor's
                // AUX6 iteration may be building the table at the same moment.
                buildVolTable6();
                // Forces a hardware read so tPos is the snapped Vol6 index of the live DRAM
                // setting; this also refreshes m_Vol6, and since the constructor's REF2 iteration
                // calls this method, construction performs that read too.
                getVol((int)SYSTEMINFOR.VOL_AUXVOLTAGE6, ref tPos, true);
                // With DRAM at 120000, tValue is 60000; a negative tPos falls back to 60000.
                long tValue = tPos >= 0 ? vt.Vol6[tPos] / 2 : 60000;
                long min = 1;
                long Max = tValue - 500;
                long iZero = 128;
                long ZeroData = tValue;

                // Cleared first, because the table is rebuilt on each DRAM change and must not
                // keep entries from the previous midpoint.
                vt.DDRRef2ToSMBVal.Clear();
                vt.DDRRef2.Clear();


                // Number of lower entries: for tValue 60000, Max is 59500 and count is (59500 -
                // 12000) / 500 + 1 = 96, so codes 96 down to 1 map to 12000 up to 59500. The
                // divisor min - iCount is negative, which turns the descending code into a
                // 500-per-code ascending value.
                int count = (int)((Max - 12000) / 500) + 1;
                int iCount = count;
                for (int tempData = count; tempData >= min; tempData--)
                {
                    // Codes above 127 are clamped to 127, which starts once tValue reaches 76000;
                    // several entries then share code 127 and IndexOf returns the first.
                    vt.DDRRef2ToSMBVal.Add((tempData > 127) ? 127 : tempData);
                    vt.DDRRef2.Add(12000 + (Math.Abs((tempData - iCount) * (Max - 12000) / (min - iCount))));
                }

                // Upper segment length: for tValue 60000, count is (123500 - 60000) / 500 + 128 =
                // 255, so codes 128 to 255 map to 60000 to 123500 in 500 steps; a higher DRAM
                // voltage gives fewer upper entries.
                count = (int)((123500 - ZeroData) / 500) + (int)iZero;
                for (int tempData = (int)iZero; tempData <= count; tempData++) //Zero to Maximum
                {
                    // Code 255 is clamped to 254, so at the 60000 midpoint the last two entries
                    // both carry 254 and a read of 254 finds the earlier one.
                    vt.DDRRef2ToSMBVal.Add((tempData > 254) ? 254 : tempData);
                    vt.DDRRef2.Add(ZeroData + (Math.Abs((tempData - iZero) * (123500 - ZeroData) / (count - iZero))));
                }
            }

            /// <summary>
            /// Fixed VREF layout: codes 96 down to 1 give 12000 to 59500 and codes 128 to 255 give
            /// 60000 to 123500, the values buildRefVolTable2 yields with a 60000 midpoint, but
            /// filling DDRRef3 and leaving code 255 unclamped.
            /// </summary>
            private void buildRefVolTable3()
            {
                Int32 tempData = 96;
                for (; tempData >= 1; tempData--)
                {
                    vt.DDRRef3ToSMBVal.Add(tempData);
                    vt.DDRRef3.Add(12000 + (Math.Abs((tempData - 96) * (47500) / -95)));
                }

                tempData = 128;
                for (; tempData <= 255; tempData++)
                {
                    vt.DDRRef3ToSMBVal.Add(tempData);
                    vt.DDRRef3.Add(60000 + (Math.Abs((tempData - 128) * (63500) / 127)));
                }
            }

            /// <summary>
            /// Same values and codes as buildVolTable4: 60000 to 99000 for codes 168 down to 129,
            /// 100000 to 200000 for codes 0 to 100, default index 40.
            /// </summary>
            private void buildRefVolTable4()
            {
                Int32 tempData = 168;
                for (; tempData >= 129; tempData--)
                {
                    vt.DDRRef4ToSMBVal.Add(tempData);
                    vt.DDRRef4.Add(60000 + (Math.Abs((tempData - 168) * 39000 / -39)));
                }

                tempData = 0;
                for (; tempData <= 100; tempData++)
                {
                    vt.DDRRef4ToSMBVal.Add(tempData);
                    vt.DDRRef4.Add(100000 + (Math.Abs(tempData * 100000 / 100)));
                }
            }

            /// <summary>
            /// Same contents as Vol1: a leading -1 followed by 60000 to 155000 in 500 steps, which
            /// makes the REF5 default index 0.
            /// </summary>
            private void buildRefVolTable5()
            {
                long voltageValue = 60000;
                long max = 155000;
                long tempData = 0;
                int j = 0;

                vt.DDRRef5.Add(-1);
                do
                {
                    tempData = voltageValue + 500 * j;
                    vt.DDRRef5.Add(tempData);
                    j++;
                } while (tempData != max);
            }

            /// <summary>
            /// Same layout as buildRefVolTable4, filling DDRRef6.
            /// </summary>
            private void buildRefVolTable6()
            {
                Int32 tempData = 168;
                for (; tempData >= 129; tempData--)
                {
                    vt.DDRRef6ToSMBVal.Add(tempData);
                    vt.DDRRef6.Add(60000 + (Math.Abs((tempData - 168) * 39000 / -39)));
                }

                tempData = 0;
                for (; tempData <= 100; tempData++)
                {
                    vt.DDRRef6ToSMBVal.Add(tempData);
                    vt.DDRRef6.Add(100000 + (Math.Abs(tempData * 100000 / 100)));
                }
            }

            /// <summary>
            /// Same layout as buildRefVolTable4, filling DDRRef7.
            /// </summary>
            private void buildRefVolTable7()
            {
                Int32 tempData = 168;
                for (; tempData >= 129; tempData--)
                {
                    vt.DDRRef7ToSMBVal.Add(tempData);
                    vt.DDRRef7.Add(60000 + (Math.Abs((tempData - 168) * 39000 / -39)));
                }

                tempData = 0;
                for (; tempData <= 100; tempData++)
                {
                    vt.DDRRef7ToSMBVal.Add(tempData);
                    vt.DDRRef7.Add(100000 + (Math.Abs(tempData * 100000 / 100)));
                }
            }

            /// <summary>
            /// Same layout as buildRefVolTable4, filling DDRRef8.
            /// </summary>
            private void buildRefVolTable8()
            {
                Int32 tempData = 168;
                for (; tempData >= 129; tempData--)
                {
                    vt.DDRRef8ToSMBVal.Add(tempData);
                    vt.DDRRef8.Add(60000 + (Math.Abs((tempData - 168) * 39000 / -39)));
                }

                tempData = 0;
                for (; tempData <= 100; tempData++)
                {
                    vt.DDRRef8ToSMBVal.Add(tempData);
                    vt.DDRRef8.Add(100000 + (Math.Abs(tempData * 100000 / 100)));
                }
            }
            #endregion

            /// <summary>
            /// Writes the setting found at table index pos for one item. pos is used as given, so
            /// it must come from the same table that getVol or getVolDefault used; rails with an
            /// empty SystemInfor label are skipped, and each bus write sends code 128 as 0.
            /// </summary>
            override public void setVol(int Vol, int pos)
            {
                switch (Vol)
                {
                    //Ring Ratio
                    case (int)SYSTEMINFOR.VOL_RING_RATIO:
                        // Ring ratio is written as the multiplier value at pos, not as an index.
                        if (SystemInfor((int)SYSTEMINFOR.VOL_RING_RATIO) != "")
                            setRingMutilper(vt.RingRatio[pos]);
                        break;

                    //Aux Voltage
                    case (int)SYSTEMINFOR.VOL_AUXVOLTAGE1:
                        // AUX1 and REF5 send the table value itself through setVolReg, the
                        // counterpart of getVolReg in getVol.
                        if (SystemInfor((int)SYSTEMINFOR.VOL_AUXVOLTAGE1) != "")
                            isl95858.setVolReg(128, (int)vt.Vol1[pos], 0);
                        break;

                    case (int)SYSTEMINFOR.VOL_AUXVOLTAGE2:
                        // Decimal 32, 42 and 38 in these writes are the addresses 0x20, 0x2A and
                        // 0x26 that getVol reads. Code 128 goes out as 0, the inverse of getVol's
                        // 0-to-128 mapping for AUX2.
                        if (SystemInfor((int)SYSTEMINFOR.VOL_AUXVOLTAGE2) != "")
                            Class_MSISMBService.ByteWrite(32, 1, ((vt.Vol2ToSMBVal[pos] == 128) ? 0 : vt.Vol2ToSMBVal[pos]));
                        break;

                    case (int)SYSTEMINFOR.VOL_AUXVOLTAGE3:
                        if (SystemInfor((int)SYSTEMINFOR.VOL_AUXVOLTAGE3) != "")
                            Class_MSISMBService.ByteWrite(32, 2, ((vt.Vol3ToSMBVal[pos] == 128) ? 0 : vt.Vol3ToSMBVal[pos]));
                        break;

                    case (int)SYSTEMINFOR.VOL_AUXVOLTAGE4:
                        if (SystemInfor((int)SYSTEMINFOR.VOL_AUXVOLTAGE4) != "")
                            Class_MSISMBService.ByteWrite(42, 2, ((vt.Vol4ToSMBVal[pos] == 128) ? 0 : vt.Vol4ToSMBVal[pos]));
                        break;

                    case (int)SYSTEMINFOR.VOL_AUXVOLTAGE5:
                        if (SystemInfor((int)SYSTEMINFOR.VOL_AUXVOLTAGE5) != "")
                            Class_MSISMBService.ByteWrite(38, 3, ((vt.Vol5ToSMBVal[pos] == 128) ? 0 : vt.Vol5ToSMBVal[pos]));
                        break;

                    case (int)SYSTEMINFOR.VOL_AUXVOLTAGE6:
                        if (SystemInfor((int)SYSTEMINFOR.VOL_AUXVOLTAGE6) != "")
                        {
                            //Ref Voltage
                            Byte bRef2_P1 = 0;
                            // Before DRAM changes, the current VREF codes are read and their
                            // values cached from the DDRRef2 table that matches the old midpoint.
                            // A raw 0 is not a code in that table, so the cache stays as it was
                            // and the restore below is skipped for that channel.
                            bRef2_P1 = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 1));
                            int reg1 = vt.DDRRef2ToSMBVal.IndexOf(bRef2_P1);
                            if (reg1 >= 0 && reg1 < vt.DDRRef2.Count())
                                m_RefVol2 = vt.DDRRef2[reg1];

                            Byte bRef2_P2 = 0;
                            bRef2_P2 = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 2));
                            int reg2 = vt.DDRRef2ToSMBVal.IndexOf(bRef2_P2);
                            if (reg2 >= 0 && reg2 < vt.DDRRef2.Count())
                                m_RefVol3 = vt.DDRRef2[reg2];

                            // Current DRAM index from a live read; the new setting is approached
                            // from it step by step.
                            int tPos = 0;
                            getVol((int)SYSTEMINFOR.VOL_AUXVOLTAGE6, ref tPos, true);
                            if (pos >= tPos)
                            {
                                while (true)
                                {
                                    // Moves at most five entries (5000 units) per write: from
                                    // index 60 to 72 it writes 65, 70, then 72, and from 72 down
                                    // to 60 it writes 67, 62, 60. When pos equals tPos it writes
                                    // once.
                                    tPos = pos > tPos + 5 ? tPos + 5 : pos;
                                    // Table values are 100 times the register scale used by
                                    // getVolReg, so 120000 is written as 1200.
                                    pv3203.setVolReg(0x42, (int)vt.Vol6[tPos] / 100);
                                    if (pos == tPos)
                                        break;
                                }
                            }
                            else
                            {
                                while (true)
                                {
                                    tPos = pos < tPos - 5 ? tPos - 5 : pos;
                                    pv3203.setVolReg(0x42, (int)vt.Vol6[tPos] / 100);
                                    if (pos == tPos)
                                        break;
                                }
                            }

                            // Rebuilds DDRRef2 around the new midpoint, which repeats the DRAM
                            // read inside buildRefVolTable2.
                            buildRefVolTable2();

                            // A non-zero VREF code means a non-default setting: its cached value
                            // is looked up in the rebuilt table and written back, so the absolute
                            // VREF is kept. A register at 0 stays at the default, which now
                            // follows half the new DRAM voltage.
                            if (bRef2_P1 != 0)
                            {
                                reg1 = vt.DDRRef2.IndexOf(m_RefVol2);
                                setVol((int)SYSTEMINFOR.VOL_REFVOLTAGE2, reg1);
                            }
                            if (bRef2_P2 != 0)
                            {
                                reg2 = vt.DDRRef2.IndexOf(m_RefVol3);
                                setVol((int)SYSTEMINFOR.VOL_REFVOLTAGE3, reg2);
                            }
                        }
                        break;

                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE1:
                        // REF1 to REF3 call hw_setOutputGPIO with fixed arguments before the label
                        // check, so the GPIO call happens even when the write is skipped.
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                        if (SystemInfor((int)SYSTEMINFOR.VOL_REFVOLTAGE1) != "")
                            Class_MSISMBService.ByteWrite(0x28, 3, ((vt.DDRRefToSMBVal[pos] == 128) ? 0 : vt.DDRRefToSMBVal[pos]));
                        break;

                    //Ref Voltage
                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE2:
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                        if (SystemInfor((int)SYSTEMINFOR.VOL_REFVOLTAGE2) != "")
                            Class_MSISMBService.ByteWrite(0x28, 1, ((vt.DDRRef2ToSMBVal[pos] == 128) ? 0 : vt.DDRRef2ToSMBVal[pos]));
                        break;

                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE3:
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                        if (SystemInfor((int)SYSTEMINFOR.VOL_REFVOLTAGE3) != "")
                            Class_MSISMBService.ByteWrite(0x28, 2, ((vt.DDRRef2ToSMBVal[pos] == 128) ? 0 : vt.DDRRef2ToSMBVal[pos]));
                        break;

                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE4:
                        if (SystemInfor((int)SYSTEMINFOR.VOL_REFVOLTAGE4) != "")
                            Class_MSISMBService.ByteWrite(0x2A, 1, ((vt.DDRRef4ToSMBVal[pos] == 128) ? 0 : vt.DDRRef4ToSMBVal[pos]));
                        break;

                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE5:
                        // REF5 goes through setVolReg on channel 1, the same channel getVol reads
                        // for it.
                        if (SystemInfor((int)SYSTEMINFOR.VOL_REFVOLTAGE5) != "")
                            isl95858.setVolReg(128, (int)vt.DDRRef5[pos], 1);
                        break;

                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE6:
                        if (SystemInfor((int)SYSTEMINFOR.VOL_REFVOLTAGE6) != "")
                            Class_MSISMBService.ByteWrite(0x2A, 3, ((vt.DDRRef6ToSMBVal[pos] == 128) ? 0 : vt.DDRRef6ToSMBVal[pos]));
                        break;

                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE7:
                        if (SystemInfor((int)SYSTEMINFOR.VOL_REFVOLTAGE7) != "")
                            Class_MSISMBService.ByteWrite(0x26, 2, ((vt.DDRRef7ToSMBVal[pos] == 128) ? 0 : vt.DDRRef7ToSMBVal[pos]));
                        break;

                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE8:
                        if (SystemInfor((int)SYSTEMINFOR.VOL_REFVOLTAGE8) != "")
                            Class_MSISMBService.ByteWrite(0x20, 3, ((vt.DDRRef8ToSMBVal[pos] == 128) ? 0 : vt.DDRRef8ToSMBVal[pos]));
                        break;

                    //offset voltage
                    case (int)SYSTEMINFOR.VOL_OFFSET1:
                        // Same channel order as getVol: OFFSET2 uses channel 2 and OFFSET3 channel
                        // 1.
                        if (SystemInfor((int)SYSTEMINFOR.VOL_OFFSET1) != "")
                            setVolOffset(0, (int)vt.VolOffset1[pos]);
                        break;

                    case (int)SYSTEMINFOR.VOL_OFFSET2:
                        if (SystemInfor((int)SYSTEMINFOR.VOL_OFFSET2) != "")
                            setVolOffset(2, (int)vt.VolOffset2[pos]);
                        break;

                    case (int)SYSTEMINFOR.VOL_OFFSET3:
                        if (SystemInfor((int)SYSTEMINFOR.VOL_OFFSET3) != "")
                            setVolOffset(1, (int)vt.VolOffset3[pos]);
                        break;

                    case (int)SYSTEMINFOR.VOL_OFFSET4:
                        if (SystemInfor((int)SYSTEMINFOR.VOL_OFFSET4) != "")
                            setVolOffset(3, (int)vt.VolOffset4[pos]);
                        break;

                    case (int)SYSTEMINFOR.VOL_OFFSET5:
                        if (SystemInfor((int)SYSTEMINFOR.VOL_OFFSET5) != "")
                            setVolOffset(4, (int)vt.VolOffset5[pos]);
                        break;

                    case (int)SYSTEMINFOR.VOL_OFFSET6:
                        if (SystemInfor((int)SYSTEMINFOR.VOL_OFFSET6) != "")
                            setVolOffset(5, (int)vt.VolOffset6[pos]);
                        break;
                }
            }






            /// <summary>
            /// Gives the display label or flag for each item; an empty string means unsupported,
            /// which buildTable, getVol and setVol treat as the signal to skip the rail.
            /// </summary>
            override public string SystemInfor(int info, int index = 0)
            {
                string strResult = "";
                Byte bflag;
                switch (info)
                {
                    // Processor, board type and I/O chip names are fixed strings, with sMB
                    // supplying the board name.
                    case (int)SYSTEMINFOR.SYSTEM_PROCESSOR1:
                        strResult = "Intel";
                        break;
                    case (int)SYSTEMINFOR.SYSTEM_PROCESSOR2:
                        strResult = sMB;
                        break;
                    case (int)SYSTEMINFOR.SYSTEM_TYPE1:
                        strResult = "Intel";
                        break;
                    case (int)SYSTEMINFOR.SYSTEM_TYPE2:
                        strResult = sMB;
                        break;
                    case (int)SYSTEMINFOR.SYSTEM_IO:
                        strResult = "Nuvoton";
                        break;
                    case (int)SYSTEMINFOR.SYSTEM_IO2:
                        strResult = "NCT6793D";
                        break;
                    case (int)SYSTEMINFOR.VOL_RING_RATIO:
                        // Empty when CPU.LockMailBox returns true; otherwise labelled only if the
                        // last Multiplier entry equals 83 as a float. Multiplier is filled in the
                        // constructor's parallel loop, so this depends on that list having been
                        // built.
                        strResult = (CPU.LockMailBox() == true) ? "" : vt.Multiplier[vt.Multiplier.Count - 1].Equals((float)83) ? "Ring Ratio" : "";
                        break;
                    case (int)SYSTEMINFOR.VOL_CPU_RATIO:
                        strResult = "CPU Ratio";
                        break;
                    case (int)SYSTEMINFOR.VOL_GPU_SUPPORT:
                        strResult = "1";
                        break;
                    case (int)SYSTEMINFOR.VOL_GPU_VOLTAGE:
                        strResult = "1";
                        break;
                    case (int)SYSTEMINFOR.VOL_BCLK:
                        // Base clock and fan control 3 are offered only when the board name
                        // contains "Z1".
                        strResult = (sMB.Contains("Z1")) ? "Base Clock (MHz)" : "";
                        break;
                    case (int)SYSTEMINFOR.VOL_BCLK_PLL:
                        strResult = "1";
                        break;
                    case (int)SYSTEMINFOR.VOL_BCLK_STRAP:
                        strResult = "1";
                        break;
                    case (int)SYSTEMINFOR.VOL_AUXVOLTAGE1:
                        strResult = "CPU Core voltage";
                        break;
                    case (int)SYSTEMINFOR.VOL_AUXVOLTAGE2:
                        strResult = "SA voltage";
                        break;
                    case (int)SYSTEMINFOR.VOL_AUXVOLTAGE3:
                        strResult = "IO voltage";
                        break;
                    case (int)SYSTEMINFOR.VOL_AUXVOLTAGE4:
                        strResult = "PLL voltage";
                        break;
                    case (int)SYSTEMINFOR.VOL_AUXVOLTAGE5:
                        strResult = "PLL OC voltage";
                        break;
                    case (int)SYSTEMINFOR.VOL_AUXVOLTAGE6:
                        strResult = "DRAM voltage";
                        break;
                    case (int)SYSTEMINFOR.VOL_DDRVOLTAGE:
                        strResult = "DDR VREF";
                        break;
                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE1:
                        strResult = "DRAM VPP voltage";
                        break;
                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE2:
                        strResult = "DRAM CH__A VREF (V)";
                        break;
                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE3:
                        strResult = "DRAM CH__B VREF (V)";
                        break;
                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE4:
                        strResult = "ST voltage";
                        break;
                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE5:
                        strResult = "GT voltage";
                        break;
                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE6:
                        strResult = "ST V6 voltage";
                        break;
                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE7:
                        strResult = "PCH voltage";
                        break;
                    case (int)SYSTEMINFOR.VOL_REFVOLTAGE8:
                        strResult = "PCH CLK voltage";
                        break;
                    // Offset items return empty, which disables their tables, hardware reads and
                    // writes.
                    case (int)SYSTEMINFOR.VOL_OFFSET1:
                        break;
                    case (int)SYSTEMINFOR.VOL_OFFSET2:
                        break;
                    case (int)SYSTEMINFOR.VOL_OFFSET3:
                        break;
                    case (int)SYSTEMINFOR.VOL_OFFSET4:
                        break;
                    case (int)SYSTEMINFOR.VOL_OFFSET5:
                        break;
                    case (int)SYSTEMINFOR.VOL_OFFSET6:
                        break;

                    //HW Monitor2
                    case (int)SYSTEMINFOR.HW_VOLTAGE1:
                        strResult = "GT voltage";
                        break;
                    case (int)SYSTEMINFOR.HW_VOLTAGE2:
                        strResult = "DRAM voltage";
                        break;
                    case (int)SYSTEMINFOR.HW_VOLTAGE3:
                        strResult = "CPU IO voltage";
                        break;
                    case (int)SYSTEMINFOR.HW_VOLTAGE4:
                        strResult = "CPU SA voltage";
                        break;
                    // HW_VOLTAGE5 to 7 and HW_TEMPERATURE1 return empty, so getVol never reads
                    // them; buildTable's HW_TEMPERATURE1 case does not check this label and still
                    // builds the fan threshold list.
                    case (int)SYSTEMINFOR.HW_VOLTAGE5:
                        break;
                    case (int)SYSTEMINFOR.HW_VOLTAGE6:
                        break;
                    case (int)SYSTEMINFOR.HW_VOLTAGE7:
                        break;
                    case (int)SYSTEMINFOR.HW_TEMPERATURE1:
                        break;

                    //HW Monitor3
                    case (int)SYSTEMINFOR.VOL_CPUFANSPEED:
                        strResult = "CPU fan 1";
                        break;
                    case (int)SYSTEMINFOR.VOL_REARFANSPEED1:
                        strResult = "CPU fan 2";
                        break;
                    case (int)SYSTEMINFOR.VOL_SYSFANSPEED1:
                        strResult = "SYS fan 1";
                        break;
                    case (int)SYSTEMINFOR.VOL_SYSFANSPEED2:
                        strResult = "SYS fan 2";
                        break;
                    case (int)SYSTEMINFOR.VOL_SYSFANSPEED3:
                        strResult = "SYS fan 3";
                        break;
                    case (int)SYSTEMINFOR.VOL_REARFANSPEED2:
                        break;
                    case (int)SYSTEMINFOR.VOL_FANCONTROL2:
                        strResult = "1";
                        break;
                    case (int)SYSTEMINFOR.VOL_FANCONTROL3:
                        strResult = (sMB.Contains("Z1")) ? "1" : "";
                        break;
                    case (int)SYSTEMINFOR.VOL_FANCONTROL4:
                        strResult = "1";
                        break;
                    case (int)SYSTEMINFOR.VOL_TEMPERATURE1:
                        strResult = "CPU";
                        break;
                    case (int)SYSTEMINFOR.VOL_TEMPERATURE2:
                        strResult = "System";
                        break;
                    case (int)SYSTEMINFOR.VOL_TEMPERATURE3:
                        strResult = "";
                        break;
                    case (int)SYSTEMINFOR.VOL_MB_USB:
                        strResult = "Killer";
                        break;
                    case (int)SYSTEMINFOR.VOL_XTREME2:
                        strResult = "Xtreme";
                        break;


                    case (int)SYSTEMINFOR.VOL_AC_BOOST:
                        {
                            // Supported when bit 7 of the byte from get_NewBios is set; shifting a
                            // byte right by 7 leaves only that bit, so values 128 to 255 give "1".
                            bflag = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());

                            if ((bflag >> 7) == 1)
                                strResult = "1";                               
                            else
                                strResult = "";
                        }
                        break;
                    case (int)SYSTEMINFOR.VOL_Power_Cut_Off:
                        {
                           
                            bflag = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                            // Masks bit 6 (0x40) and shifts it down, so the flag is "1" exactly
                            // when that bit is set; both 0x40 and 0xC0 qualify.
                            bflag = (byte)(bflag & 0x40);

                            if ((bflag >> 6) == 1)
                                strResult = "1";                            
                            else
                                strResult = "";
                        }
                        break;


                        
                }
                // Items without a case, and those whose case sets nothing, return the empty
                // string.
                return strResult;
            }
        }
    }
}
