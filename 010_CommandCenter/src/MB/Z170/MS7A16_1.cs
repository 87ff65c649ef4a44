/*
 * Implements one mainboard's overclocking controls on top of the Mainboard base. It builds lookup
 * tables in vt that pair each selectable list position with a scaled voltage value and, for most
 * rails, the raw byte written to a bus device, and then translates between positions, hardware
 * readings and register writes. getVol reads a rail from hardware when bHWAction is set, snaps the
 * reading onto its table and caches it in an m_ field, while setVol takes a table position and
 * writes the matching byte or value. getVolDefault, IsWarningLevel and getWarningLevel answer in
 * table positions, and an empty SystemInfor label switches off table building, reads and writes
 * for that id. The constructor fills the tables before anything else can use them, and a DRAM
 * voltage change rebuilds the channel VREF table, because that table is derived from the live DRAM
 * setting.
 */
using CommandCenter.UPI;
using System;
using System.Linq;
using System.Threading.Tasks;
using static CommandCenter.MB.Mainboard;

namespace CommandCenter.MB.Z170
{
    class MS7A16_1 : Mainboard
    {

        /// <summary>
        /// Set once the DRAM voltage table has been filled, so buildVolTable6 appends its entries
        /// only once even though both buildTable and buildRefVolTable2 call it. It is read and
        /// written only while thisLock is held.
        /// </summary>
        private bool bBuildVol6 = false;
        /// <summary>
        /// Guards bBuildVol6 and the Vol6 fill. The constructor runs buildTable on parallel
        /// workers, so the DRAM rail's build and buildRefVolTable2 may reach buildVolTable6 from
        /// different threads.
        /// </summary>
        private Object thisLock = new Object();

        /// <summary>
        /// Builds the controller object first and then prebuilds every table, so getVol, setVol and
        /// the warning methods find their lists filled when they are called.
        /// </summary>
        public MS7A16_1()
        {
            // up9506 wraps the shared SMB service; the core and GT rails read and write through it
            // rather than through single bytes.
            up9506 = new uP9506(Class_MSISMBService);

            #region 預載入OC Table
            // Parallel.For treats its upper bound as exclusive, so buildTable runs for every
            // integer id from GPU_INFO up to but not including VOLOFFSET6_INFO, on worker threads
            // in no fixed order. Ids in that range that buildTable does not handle fall through
            // its switch and do nothing.
            Parallel.For((int)SYSTEMINFOR.GPU_INFO, (int)SYSTEMINFOR.VOLOFFSET6_INFO, i =>
            {
                // One log line per id, named by casting the integer back to SYSTEMINFOR; with
                // parallel workers the lines can appear in any order.
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            }
            );
            #endregion

        }

        /// <summary>
        /// Bus addresses and the port or register numbers that go with them, used as _SLV and _PORT
        /// pairs in ByteRead and ByteWrite calls. Several members share a value, such as VOL2_SLV
        /// and VOL3_SLV, which C# enums allow; the code only ever casts these members to int.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x8A,
            VOL1_PORT = 0xFF,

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

            REFVOL5_SLV = 0x8A,
            REFVOL5_PORT = 0xFF,

            REFVOL6_SLV = 0x2A,
            REFVOL6_PORT = 0x03,

            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 0x02,

            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 0x03,

            HW_MONITOR2= 0x5C,
            HW_MONITOR3 = 0x5A,

        }

        /// <summary>
        /// Warning limits compared with table entries. The Vol and RefVol bounds are written as a
        /// base figure times 100, which is the scale the tables use: getVol divides by 100000, so
        /// Vol1_Upper of 136000 reads back as 1.36. The VolOffset bounds are already in table
        /// units, and the FSB bounds are compared directly with FSB table entries.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {

            FSB_Upper = 103,
            FSB_Lower = 97,

            Vol1_Upper = 1360*100,
            Vol1_Lower = 0 * 100,
            Vol2_Upper = 1210 * 100,
            Vol2_Lower = 0 * 100,
            Vol3_Upper = 1160 * 100,
            Vol3_Lower = 0 * 100,
            Vol4_Upper = 1310 * 100,
            Vol4_Lower = 0 * 100,
            Vol5_Upper = 1310 * 100,
            Vol5_Lower = 0 * 100,
            Vol6_Upper = 1410 * 100,
            Vol6_Lower = 0 * 100,

            RefVol_Upper = 2810 * 100,
            RefVol_Lower = 0 * 100,
            RefVol2_Upper = 810 * 100,
            RefVol2_Lower = 0 * 100,
            RefVol3_Upper = 810 * 100,
            RefVol3_Lower = 0 * 100,
            RefVol4_Upper = 1310 * 100,
            RefVol4_Lower = 0 * 100,
            RefVol5_Upper = 1360 * 100,
            RefVol5_Lower = 0 * 100,
            RefVol6_Upper = 1310 * 100,
            RefVol6_Lower = 0 * 100,
            RefVol7_Upper = 1210 * 100,
            RefVol7_Lower = 0 * 100,
            RefVol8_Upper = 1310 * 100,
            RefVol8_Lower = 0 * 100,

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
        /// Returns one rail's setting as its table value divided by 100000 and sets pos1 to the
        /// table position. With bHWAction true and a non-empty label, it reads the hardware, maps
        /// the reading onto a table position and refreshes the cached m_ field. Otherwise it
        /// returns the cached value with pos1 left at 0. Ids with no case return 0. Example: a
        /// cached m_Vol2 of 111000 returns 1.11.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float fSetting = 0f;
            byte bSet = 0;
            // pos1 starts at 0, so callers get a defined position even when no hardware read
            // happens. It can still become -1 when a byte that was read is missing from the rail's
            // key list.
            pos1 = 0;
            switch (Vol)
            {
                // For the ring id the result is the table position itself, not a ratio: fSetting
                // takes pos1, so the return value is that index divided by 100000, like every
                // other case.
                case (int)SYSTEMINFOR.RING_INFO:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.RING_INFO) != "")
                        {
                            float fRings = getRingsetMutilper(true);
                            // A reading of 0 or 83 is looked up as -1 rather than as the ratio.
                            // Both values therefore map to wherever -1 sits in RingRatio, or to
                            // position -1 if it is absent.
                            float val = fRings == 0 || fRings == 83 ? -1 : fRings;

                            pos1 = vt.RingRatio.IndexOf(val);
                        }
                        
                        fSetting = pos1;
                    }
                    else
                        fSetting =pos1;
                    break;

                case (int)SYSTEMINFOR.VOL1_INFO:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOL1_INFO) != "")
                        {
                            // The controller reading is snapped to the Vol1 entry that
                            // GetVoltageDiscount ranks first. OrderBy is stable, so ties go to the
                            // earlier entry, and the -1 sentinel at index 0 takes part in the
                            // ranking. The cached value is then replaced by that table entry, so
                            // later calls without a hardware read return an exact table value.
                            m_Vol1 = up9506.getVCoreVoltage((int)(DEVICE_SLAVE_ADDRESS.VOL1_SLV));
                            pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count) m_Vol1 = vt.Vol1[pos1];
                        }
                    }
                    fSetting = m_Vol1;
                    break;

                case (int)SYSTEMINFOR.VOL2_INFO:
                    if(bHWAction)
                    {
                        if(SystemInfor((int)SYSTEMINFOR.VOL2_INFO) != "")
                        {
                            // The second ByteRead argument equals VOL2_PORT. A read of 0 is stored
                            // as 128 because the SA table keys that step as 128, and setVol writes
                            // 128 out as 0. A read of 0 therefore finds position 51, value 111000,
                            // returned as 1.11. A byte missing from Vol2ToSMBVal leaves pos1 at -1
                            // and m_Vol2 unchanged.
                            bSet = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)(DEVICE_SLAVE_ADDRESS.VOL2_SLV), 1));
                            if (bSet == 0x00) bSet = 128;
                            pos1 = vt.Vol2ToSMBVal.IndexOf(bSet);
                            if (pos1 >= 0 && pos1 < vt.Vol2.Count()) m_Vol2 = vt.Vol2[pos1];
                        }
                    }
                    fSetting = m_Vol2;
                    break;

                case (int)SYSTEMINFOR.VOL3_INFO:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOL3_INFO) != "")
                        {
                            // The mapping runs the other way here. The IO table keys that step as
                            // 0 and contains no 128, so a read of 128 is folded to 0 before the
                            // lookup; 0 sits at position 35 with value 95000. The argument 2
                            // equals VOL3_PORT.
                            bSet = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)(DEVICE_SLAVE_ADDRESS.VOL3_SLV), 2));
                            if (bSet == 128) bSet = 0;
                            pos1 = vt.Vol3ToSMBVal.IndexOf(bSet);
                            if (pos1 >= 0 && pos1 < vt.Vol3.Count()) m_Vol3 = vt.Vol3[pos1];
                        }
                    }
                    fSetting = m_Vol3;
                    break;

                case (int)SYSTEMINFOR.VOL4_INFO:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOL4_INFO) != "")
                        {
                            // Same folding as the IO rail: 128 becomes 0, which the PLL table
                            // holds at position 40, value 100000. The argument 2 equals VOL4_PORT.
                            bSet = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)(DEVICE_SLAVE_ADDRESS.VOL4_SLV), 2));
                            if (bSet == 128) bSet = 0;
                            pos1 = vt.Vol4ToSMBVal.IndexOf(bSet);
                            if (pos1 >= 0 && pos1 < vt.Vol4.Count()) m_Vol4 = vt.Vol4[pos1];
                        }
                    }
                    fSetting = m_Vol4;
                    break;

                case (int)SYSTEMINFOR.VOL5_INFO:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOL5_INFO) != "")
                        {
                            // 128 folds to 0, which sits at position 60, value 120000, in the PLL
                            // OC table. The argument 3 equals VOL5_PORT.
                            bSet = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)(DEVICE_SLAVE_ADDRESS.VOL5_SLV), 3));
                            if (bSet == 128) bSet = 0;
                            pos1 = vt.Vol5ToSMBVal.IndexOf(bSet);
                            if (pos1 >= 0 && pos1 < vt.Vol5.Count()) m_Vol5 = vt.Vol5[pos1];
                        }
                    }
                    fSetting = m_Vol5;
                    break;

                case (int)SYSTEMINFOR.VOL6_INFO:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOL6_INFO) != "")
                        {
                            // The pv3203 register value is multiplied by 100 into table units and
                            // then snapped to the Vol6 entry ranked first. Because m_Vol6 is then
                            // a table element, IndexOf finds it. For example, a register value of
                            // 1350 becomes 135000, at position 75. setVol and buildRefVolTable2
                            // use this position as the current DRAM step.
                            m_Vol6 = pv3203.getVolReg(0x42) * 100;
                            m_Vol6 = vt.Vol6.OrderBy(p => GetVoltageDiscount(m_Vol6, p)).First();
                            pos1 = vt.Vol6.IndexOf(m_Vol6);
                        }
                    }
                    fSetting = m_Vol6;
                    break;

                case (int)SYSTEMINFOR.REFVOL1_INFO:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.REFVOL1_INFO) != "")
                        {
                            // 128 folds to 0, which is the byte at position 126 of DDRRef (value
                            // 250000, returned as 2.5). The argument 3 equals REFVOL1_PORT.
                            bSet = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)(DEVICE_SLAVE_ADDRESS.REFVOL1_SLV), 3));
                            if (bSet == 128) bSet = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(bSet);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }
                    fSetting = m_RefVol1;
                    break;

                case (int)SYSTEMINFOR.REFVOL2_INFO:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.REFVOL2_INFO) != "")
                        {
                            // As on the SA rail, a read of 0 is looked up as 128, because the
                            // channel VREF table keys that step as 128 and setVol writes it as 0.
                            // The table is rebuilt from the DRAM setting, so the same byte can map
                            // to a different value after a DRAM change.
                            bSet = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)(DEVICE_SLAVE_ADDRESS.REFVOL2_SLV), 1));
                            if (bSet == 0x00) bSet = 128;
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(bSet);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol2 = vt.DDRRef2[pos1];
                        }
                    }
                    fSetting = m_RefVol2;
                    break;

                case (int)SYSTEMINFOR.REFVOL3_INFO:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.REFVOL3_INFO) != "")
                        {
                            // Channel B shares the DDRRef2 lists with channel A but reads its own
                            // register, with the argument 2 equal to REFVOL3_PORT, and caches into
                            // m_RefVol3.
                            bSet = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)(DEVICE_SLAVE_ADDRESS.REFVOL3_SLV), 2));
                            if (bSet == 0x00) bSet = 128;
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(bSet);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol3 = vt.DDRRef2[pos1];
                        }
                    }
                    fSetting = m_RefVol3;
                    break;

                case (int)SYSTEMINFOR.REFVOL4_INFO:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.REFVOL4_INFO) != "")
                        {
                            // 128 folds to 0, which the ST table holds at position 40, value
                            // 100000.
                            bSet = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)(DEVICE_SLAVE_ADDRESS.REFVOL4_SLV), 1));
                            if (bSet == 128) bSet = 0;
                            pos1 = vt.DDRRef4ToSMBVal.IndexOf(bSet);
                            if (pos1 >= 0 && pos1 < vt.DDRRef4.Count()) m_RefVol4 = vt.DDRRef4[pos1];
                        }
                    }
                    fSetting = m_RefVol4;
                    break;

                case (int)SYSTEMINFOR.REFVOL5_INFO:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.REFVOL5_INFO) != "")
                        {
                            // Read through up9506 as a value rather than a byte, then snapped to
                            // DDRRef5 the same way as the core rail, with its -1 sentinel taking
                            // part.
                            m_RefVol5 = up9506.getGPUVoltage((int)(DEVICE_SLAVE_ADDRESS.REFVOL5_SLV));
                            pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count) m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }
                    fSetting = m_RefVol5;
                    break;

                case (int)SYSTEMINFOR.REFVOL6_INFO:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.REFVOL6_INFO) != "")
                        {
                            // 128 folds to 0, at position 40 (100000) of DDRRef6. The argument 3
                            // equals REFVOL6_PORT.
                            bSet = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)(DEVICE_SLAVE_ADDRESS.REFVOL6_SLV), 3));
                            if (bSet == 128) bSet = 0;
                            pos1 = vt.DDRRef6ToSMBVal.IndexOf(bSet);
                            if (pos1 >= 0 && pos1 < vt.DDRRef6.Count()) m_RefVol6 = vt.DDRRef6[pos1];
                        }
                    }
                    fSetting = m_RefVol6;
                    break;

                case (int)SYSTEMINFOR.REFVOL7_INFO:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.REFVOL7_INFO) != "")
                        {
                            // 0 is looked up as 128, which the PCH table holds at position 40,
                            // value 100000, after its 40 lower steps.
                            bSet = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)(DEVICE_SLAVE_ADDRESS.REFVOL7_SLV), 2));
                            if (bSet == 0x00) bSet = 128;
                            pos1 = vt.DDRRef7ToSMBVal.IndexOf(bSet);
                            if (pos1 >= 0 && pos1 < vt.DDRRef7.Count()) m_RefVol7 = vt.DDRRef7[pos1];
                        }
                    }
                    fSetting = m_RefVol7;
                    break;

                case (int)SYSTEMINFOR.REFVOL8_INFO:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.REFVOL8_INFO) != "")
                        {
                            // 128 folds to 0, at position 40 (100000) of DDRRef8. The argument 3
                            // equals REFVOL8_PORT.
                            bSet = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)(DEVICE_SLAVE_ADDRESS.REFVOL8_SLV), 3));
                            if (bSet == 128) bSet = 0;
                            pos1 = vt.DDRRef8ToSMBVal.IndexOf(bSet);
                            if (pos1 >= 0 && pos1 < vt.DDRRef8.Count()) m_RefVol8 = vt.DDRRef8[pos1];
                        }
                    }
                    fSetting = m_RefVol8;
                    break;

                case (int)SYSTEMINFOR.VOLOFFSET1_INFO:
                    if(bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET1_INFO) != "")
                        {
                            // getVolOffset takes a rail index that does not follow the id order:
                            // VOLOFFSET1 uses 0, VOLOFFSET2 uses 2 and VOLOFFSET3 uses 1, and
                            // setVol uses the same pairing. The value is looked up as an int, so
                            // any value off the 100 grid leaves pos1 at -1.
                            m_VolOffset1 = getVolOffset(0);
                            pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                        }
                    }
                    fSetting = m_VolOffset1;
                    break;

                case (int)SYSTEMINFOR.VOLOFFSET2_INFO:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET2_INFO) != "")
                        {
                            m_VolOffset2 = getVolOffset(2);
                            pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                        }
                    }
                    fSetting = m_VolOffset2;
                    break;

                case (int)SYSTEMINFOR.VOLOFFSET3_INFO:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET3_INFO) != "")
                        {
                            m_VolOffset3 = getVolOffset(1);
                            pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                        }
                    }
                    fSetting = m_VolOffset3;
                    break;

                case (int)SYSTEMINFOR.VOLOFFSET4_INFO:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET4_INFO) != "")
                        {
                            m_VolOffset4 = getVolOffset(3);
                            pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                        }
                    }
                    fSetting = m_VolOffset4;
                    break;

                case (int)SYSTEMINFOR.VOLOFFSET5_INFO:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET5_INFO) != "")
                        {
                            m_VolOffset5 = getVolOffset(4);
                            pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                        }
                    }
                    fSetting = m_VolOffset5;
                    break;

                case (int)SYSTEMINFOR.VOLOFFSET6_INFO:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET6_INFO) != "")
                        {
                            m_VolOffset6 = getVolOffset(5);
                            pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                        }
                    }
                    fSetting = m_VolOffset6;
                    break;

                #region Super IO
                case (int)SYSTEMINFOR.HW_VOL1_INFO:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_VOL1_INFO) != "")
                        {
                            // The Super IO readings have no table. They are cached as read and
                            // multiplied by 100 here, so after the final division by 100000 the
                            // net effect is dividing the reading by 1000; a reading of 1200
                            // returns 1.2. The channel numbers are passed through as given.
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                        }
                    }

                    fSetting = m_HWVol1 * 100;
                    break;

                case (int)SYSTEMINFOR.HW_VOL2_INFO:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_VOL2_INFO) != "")
                        {
                            // Retries while the reading is zero or negative. The counter is
                            // checked after each read and the loop breaks once it exceeds 5, so
                            // there are at most seven reads; a last non-positive reading is kept.
                            int i = 0;
                            do
                            {
                                // This channel's reading is doubled before it is cached, as is
                                // HW_VOL5's; the other Super IO channels are cached unscaled.
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;

                                if (i > 5)
                                {
                                    break;
                                }
                                i++;
                            } while (m_HWVol2 <= 0);
                        }
                    }
                    fSetting = m_HWVol2 * 100;
                    break;

                case (int)SYSTEMINFOR.HW_VOL3_INFO:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_VOL3_INFO) != "")
                        {
                            int i = 0;
                            do
                            {
                                // Same bounded retry as above, without doubling.
                                m_HWVol3 =  Class_PELRAVELSuperIOService.hw_GetnVolt(134);

                                if (i > 5)
                                {
                                    break;
                                }
                                i++;
                            } while (m_HWVol3 <= 0);
                        }
                    }
                    fSetting = m_HWVol3 * 100;
                    break;

                case (int)SYSTEMINFOR.HW_VOL4_INFO:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_VOL4_INFO) != "")
                        {
                            int i = 0;
                            do
                            {
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);

                                if (i > 5)
                                {
                                    break;
                                }
                                i++;
                            } while (m_HWVol4 <= 0);
                        }
                    }
                    fSetting = m_HWVol4 * 100;
                    break;

                case (int)SYSTEMINFOR.HW_VOL5_INFO:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_VOL5_INFO) != "")
                        {
                            int i = 0;
                            do
                            {
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(128) * 2;

                                if (i > 5)
                                {
                                    break;
                                }
                                i++;
                            } while (m_HWVol5 <= 0);
                        }
                    }
                    fSetting = m_HWVol5 * 100;
                    break;

                case (int)SYSTEMINFOR.HW_VOL6_INFO:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_VOL6_INFO) != "")
                        {
                            int i = 0;
                            do
                            {
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);

                                if (i > 5)
                                {
                                    break;
                                }
                                i++;
                            } while (m_HWVol6 <= 0);
                        }
                    }
                    fSetting = m_HWVol6 * 100;
                    break;

                case (int)SYSTEMINFOR.HW_VOL7_INFO:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_VOL7_INFO) != "")
                        {
                            int i = 0;
                            do
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);

                                if (i > 5)
                                {
                                    break;
                                }
                                i++;
                            } while (m_HWVol7 <= 0);
                        }
                    }
                    fSetting = m_HWVol7 * 100;
                    break;
                #endregion

            }
            // Single exit for every case. Table values are at 100000 per unit, so 120000 returns
            // 1.2 and 60000 returns 0.6.
            return fSetting / 100000;
        }

        /// <summary>
        /// Returns the table position of each rail's default setting, or -1 when the id has no case
        /// or the lookup misses. For ring, CPU and GPU it first obtains a ratio from another call
        /// and looks that ratio up; the voltage cases only search the tables built by buildTable.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double result = -1;
            switch (Vol)
            {

                case (int)SYSTEMINFOR.RING_INFO:
                    float fRings = 0;
                    fRings = getDefaultRingMutilper();

                    // Ratios are truncated to int before the comparison and the lookup. 0 or 83
                    // give position 0, and any other ratio gives its RingRatio position, or -1 if
                    // absent.
                    if ((int)fRings == 0 || (int)fRings == 83)
                    {
                        result = 0;
                    }
                    else
                    {
                        result = vt.RingRatio.IndexOf((int)fRings);
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_INFO:
                    int cpuMaxRatio = 0;
                    int cpuMinRatio = 0;

                    // The maximum non-turbo ratio comes back through the ref argument and is
                    // searched in Multiplier, giving -1 if the table lacks it.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref cpuMaxRatio,ref cpuMinRatio);

                    result = vt.Multiplier.IndexOf(cpuMaxRatio);
                    break;
                case (int)SYSTEMINFOR.GPU_INFO:      
                    if (SystemInfor((int)SYSTEMINFOR.GPU_CLOCK_INFO) != "")
                    {
                        int iGPURatio = 0;
                        // The ratio read from memory is searched in GPURatio, and a ratio missing
                        // from the table gives -1. This case runs only while the GPU clock label
                        // is non-empty.
                        iGPURatio = Class_PELRAVELCommService.readMemory(0xFED15998);
                        result = System.Convert.ToDouble(vt.GPURatio.IndexOf(iGPURatio));
                    }
                    break;
                case (int)SYSTEMINFOR.VOL1_INFO:
                    // The core default is 120000 unless the table starts with a negative sentinel,
                    // in which case -1 is searched. buildVolTable1 always puts -1 first, so once
                    // the table is built the default is position 0, the sentinel itself.
                    long val = 120000;
                    if (vt.Vol1[0] < 0) val = -1;
                    result = vt.Vol1.IndexOf(val);
                    break;
                case (int)SYSTEMINFOR.VOL2_INFO:
                    // 128 is the SA table key for the register byte 0 (see getVol), found at
                    // position 51, value 111000.
                    result = vt.Vol2ToSMBVal.IndexOf(128);
                    break;
                case (int)SYSTEMINFOR.VOL3_INFO:
                    // The byte 0 sits at position 35 of the IO table (95000). The same search
                    // gives 40 for PLL (100000) and 60 for PLL OC (120000).
                    result = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.VOL4_INFO:
                    result = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.VOL5_INFO:
                    result = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.VOL6_INFO:
                    // Vol6 has no sentinel, so 120000 is searched and found at position 60, since
                    // entries start at 60000 and rise by 1000.
                    long val6 = 120000;
                    if (vt.Vol6[0] < 0) val6 = -1;
                    result = vt.Vol6.IndexOf(val6);
                    break;
                case (int)SYSTEMINFOR.REFVOL1_INFO:
                    // Byte 0 of the VPP table sits at position 126, value 250000.
                    result = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.REFVOL2_INFO:
                case (int)SYSTEMINFOR.REFVOL3_INFO:
                    // Both channels share one list. 128 is the first entry of its upper run, whose
                    // value is half the DRAM setting captured when the table was built, for
                    // example 60000 for a DRAM value of 120000.
                    result = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;
                case (int)SYSTEMINFOR.REFVOL4_INFO:
                    result = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.REFVOL5_INFO:
                    // As with the core rail, the leading -1 makes the default position 0.
                    long val5 = 100000;
                    if (vt.DDRRef5[0] < 0) val5 = -1;
                    result = vt.DDRRef5.IndexOf(val5);
                    break;
                case (int)SYSTEMINFOR.REFVOL6_INFO:
                    result = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.REFVOL7_INFO:
                    result = vt.DDRRef7ToSMBVal.IndexOf(128);
                    break;
                case (int)SYSTEMINFOR.REFVOL8_INFO:
                    result = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                // All six offsets answer from VolOffset2, where value 0 is at position 0.
                case (int)SYSTEMINFOR.VOLOFFSET1_INFO:
                case (int)SYSTEMINFOR.VOLOFFSET2_INFO:
                case (int)SYSTEMINFOR.VOLOFFSET3_INFO:
                case (int)SYSTEMINFOR.VOLOFFSET4_INFO:
                case (int)SYSTEMINFOR.VOLOFFSET5_INFO:
                case (int)SYSTEMINFOR.VOLOFFSET6_INFO:
                    result = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Returns true when table position pos of the given rail is at or above its upper limit.
        /// FSB is the only id whose lower bound is also checked, so entries outside 97 to 103 warn.
        /// pos indexes the rail's list directly and must be in range. Example: Vol1 position 153
        /// holds 136000, the first core entry that warns.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool blnResult = false;


            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB_INFO:
                    // Strict comparisons here, so the entries 97 and 103 themselves do not warn,
                    // unlike the voltage cases below, which use greater-or-equal.
                    if(vt.FSB[pos]>(int)VOLTAGE_THRESHOLD.FSB_Upper ||vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        blnResult = true;
                    break;
                case (int)SYSTEMINFOR.VOL1_INFO:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        blnResult = true;
                    break;
                case (int)SYSTEMINFOR.VOL2_INFO:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        blnResult = true;
                    break;
                case (int)SYSTEMINFOR.VOL3_INFO:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        blnResult = true;
                    break;
                case (int)SYSTEMINFOR.VOL4_INFO:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        blnResult = true;
                    break;
                case (int)SYSTEMINFOR.VOL5_INFO:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        blnResult = true;
                    break;
                case (int)SYSTEMINFOR.VOL6_INFO:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        blnResult = true;
                    break;

                case (int)SYSTEMINFOR.REFVOL1_INFO:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        blnResult = true;
                    break;
                case (int)SYSTEMINFOR.REFVOL2_INFO:
                // Both channel VREF ids share DDRRef2 and one limit of 81000; the position where
                // that value falls depends on the DRAM setting the table was built from.
                case (int)SYSTEMINFOR.REFVOL3_INFO:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        blnResult = true;
                    break;
                case (int)SYSTEMINFOR.REFVOL4_INFO:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        blnResult = true;
                    break;
                case (int)SYSTEMINFOR.REFVOL5_INFO:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        blnResult = true;
                    break;
                case (int)SYSTEMINFOR.REFVOL6_INFO:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        blnResult = true;
                    break;
                case (int)SYSTEMINFOR.REFVOL7_INFO:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        blnResult = true;
                    break;
                case (int)SYSTEMINFOR.REFVOL8_INFO:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        blnResult = true;
                    break;
                // Offsets 1 and 2 are checked against VolOffset2 with a limit of 5000, reached at
                // position 50. Offset 3 uses 10000, at position 100, and offsets 4 to 6 use
                // VolOffset4 with 20000, at position 200.
                case (int)SYSTEMINFOR.VOLOFFSET1_INFO:
                case (int)SYSTEMINFOR.VOLOFFSET2_INFO:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        blnResult = true;
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET3_INFO:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        blnResult = true;
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET4_INFO:
                case (int)SYSTEMINFOR.VOLOFFSET5_INFO:
                case (int)SYSTEMINFOR.VOLOFFSET6_INFO:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        blnResult = true;
                    break;
            }
            return blnResult;
        }

        /// <summary>
        /// Gives the range of positions to show as safe. For FSB it runs from the entry 97 to the
        /// entry 103, falling back to the list ends when either is missing. For voltage rails
        /// minIndex is 0 and maxIndex is the position of the entry GetVoltageDiscount ranks closest
        /// to the rail's upper limit. Ids with no case leave both ref arguments unchanged.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB_INFO:
                    // IndexOf is called twice per bound; both calls return the same position, and
                    // a miss selects the fallback.
                    minIndex = (vt.FSB.IndexOf(97) > -1 ? vt.FSB.IndexOf(97) : 0);
                    maxIndex = (vt.FSB.IndexOf(103) > -1 ? vt.FSB.IndexOf(103) : vt.FSB.Count - 1);
                    break;
                case (int)SYSTEMINFOR.VOL1_INFO:
                    string val1 = vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    int rVal1 = (int)Convert.ToDouble(val1);
                    if (vt.Vol1.IndexOf(rVal1) > -1) maxIndex = vt.Vol1.IndexOf(rVal1);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL2_INFO:
                    // If the closest SA entry is the exact limit 121000, maxIndex is 61: 51 lower
                    // entries, then values from 111000 rising by 1000.
                    var val2 = vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf(val2) > -1) maxIndex = vt.Vol2.IndexOf(val2);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL3_INFO:
                    // An exact 116000 would give 56 for IO. The PLL and PLL OC limits of 131000
                    // would give 71 in both tables, and DRAM's 141000 would give 81.
                    var val3 = vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(val3) > -1) maxIndex = vt.Vol3.IndexOf(val3);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL4_INFO:
                    var val4 = vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(val4) > -1) maxIndex = vt.Vol4.IndexOf(val4);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL5_INFO:
                    var val5 = vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(val5) > -1) maxIndex = vt.Vol5.IndexOf(val5);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL6_INFO:
                    var val6 = vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(val6) > -1) maxIndex = vt.Vol6.IndexOf(val6);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.REFVOL1_INFO:
                    // An exact 281000 would give position 157 in the VPP table: 126 lower entries,
                    // then 250000 rising by 1000.
                    var valRef = vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(valRef) > -1) maxIndex = vt.DDRRef.IndexOf(valRef);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.REFVOL2_INFO:
                case (int)SYSTEMINFOR.REFVOL3_INFO:
                    // The channel limit of 81000 is searched in the table as last rebuilt from the
                    // DRAM value, so maxIndex moves when DRAM changes.
                    var valRef2 = vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    if (vt.DDRRef2.IndexOf(valRef2) > -1) maxIndex = vt.DDRRef2.IndexOf(valRef2);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.REFVOL4_INFO:
                    // ST, GT, ST V6, PCH and PCH CLK follow the same pattern with their own lists.
                    // Exact limits would give 71 for ST and ST V6, 153 for GT, 61 for PCH and 71
                    // for PCH CLK.
                    var valRef4 = vt.DDRRef4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    if (vt.DDRRef4.IndexOf(valRef4) > -1) maxIndex = vt.DDRRef4.IndexOf(valRef4);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.REFVOL5_INFO:
                    var valRef5 = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(valRef5) > -1) maxIndex = vt.DDRRef5.IndexOf(valRef5);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.REFVOL6_INFO:
                    var valRef6 = vt.DDRRef6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    if (vt.DDRRef6.IndexOf(valRef6) > -1) maxIndex = vt.DDRRef6.IndexOf(valRef6);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.REFVOL7_INFO:
                    var valRef7 = vt.DDRRef7.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    if (vt.DDRRef7.IndexOf(valRef7) > -1) maxIndex = vt.DDRRef7.IndexOf(valRef7);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.REFVOL8_INFO:
                    var valRef8 = vt.DDRRef8.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                    if (vt.DDRRef8.IndexOf(valRef8) > -1) maxIndex = vt.DDRRef8.IndexOf(valRef8);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET1_INFO:
                case (int)SYSTEMINFOR.VOLOFFSET2_INFO:
                    // Unlike the rails above, the offset cases fall back to the last position
                    // rather than 0. An exact 5000 entry in VolOffset1 gives position 50.
                    var valVolOffset2 = vt.VolOffset1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset2_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf(valVolOffset2) > -1) maxIndex = vt.VolOffset1.IndexOf(valVolOffset2);
                    else maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET3_INFO:
                    // An exact 10000 gives position 100, and below, an exact 20000 in VolOffset4
                    // gives position 200.
                    var valVolOffset3 = vt.VolOffset3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    if (vt.VolOffset3.IndexOf(valVolOffset3) > -1) maxIndex = vt.VolOffset3.IndexOf(valVolOffset3);
                    else maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET4_INFO:
                case (int)SYSTEMINFOR.VOLOFFSET5_INFO:
                case (int)SYSTEMINFOR.VOLOFFSET6_INFO:
                    var valVolOffset4 = vt.VolOffset4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf(valVolOffset4) > -1) maxIndex = vt.VolOffset4.IndexOf(valVolOffset4);
                    else maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }
        }


        #region VID Control Table

        /// <summary>
        /// Fills Vol1 with a -1 sentinel followed by 60000 to 215500 in steps of 500, 313 entries
        /// in all; position n from 1 holds 60000 + 500 × (n − 1). No byte list is kept, because
        /// this rail is written as a value through up9506.
        /// </summary>
        private void buildVolTable1()
        {
            long ivVccId_min = 60000;//600
            long ivVccId_max = 215500;//2155
            long Volt = 0;
            int ivSetSMBVal_Vol1 = 0;
            //second Source Address: 0x8A, Port:0xFF ,VCCIn
            vt.Vol1.Add(-1);
            // The loop ends when Volt equals the maximum exactly, which 500 steps reach, since
            // (215500 − 60000) / 500 is 311.
            do
            {
                Volt = ivVccId_min + (500 * ivSetSMBVal_Vol1);
                vt.Vol1.Add(Volt);
                ivSetSMBVal_Vol1 = ivSetSMBVal_Vol1 + 1;
            } while (Volt != ivVccId_max);
        }

        /// <summary>
        /// Builds the SA table as two runs in ascending value: bytes 51 down to 1 give 60000 to
        /// 110000, then bytes 128 to 217 give 111000 to 200000, each step 1000, 141 entries.
        /// Dividing the negative product by −50 and taking Abs yields a positive offset; for
        /// example, byte 41 gives 60000 + 10000 = 70000.
        /// </summary>
        private void buildVolTable2()
        {
            //first Source Address: 0x20, Port:0x01 ,VCCSA
            int ivSet_Vol2UnSigned = 51;


            for (; ivSet_Vol2UnSigned >= 1; ivSet_Vol2UnSigned--)
            {

                vt.Vol2ToSMBVal.Add(ivSet_Vol2UnSigned);
                vt.Vol2.Add(60000 + System.Math.Abs((ivSet_Vol2UnSigned - 51) * 50000 / -50));

            }//SA +VID Value

            ivSet_Vol2UnSigned = 128;
            for (; ivSet_Vol2UnSigned <= 217; ivSet_Vol2UnSigned++)
            {

                vt.Vol2ToSMBVal.Add(ivSet_Vol2UnSigned);
                vt.Vol2.Add(111000 + System.Math.Abs((ivSet_Vol2UnSigned - 128) * 89000 / 89));

            }//SA -VID Value

        }

        /// <summary>
        /// Bytes 163 down to 129 give 60000 to 94000, then bytes 0 to 105 give 95000 to 200000, all
        /// in steps of 1000; 141 entries, with byte 0 at position 35.
        /// </summary>
        private void buildVolTable3()
        {
            //first Source Address: 0x20, Port:0x02 ,VCCIO
            int ivSet_Vol3UnSigned = 163;


            for (; ivSet_Vol3UnSigned >= 129; ivSet_Vol3UnSigned--)
            {

                vt.Vol3ToSMBVal.Add(ivSet_Vol3UnSigned);
                vt.Vol3.Add(60000 + System.Math.Abs((ivSet_Vol3UnSigned - 163) * 34000 / -34));

            }

            ivSet_Vol3UnSigned = 0;
            for (; ivSet_Vol3UnSigned <= 105; ivSet_Vol3UnSigned++)
            {
                vt.Vol3ToSMBVal.Add(ivSet_Vol3UnSigned);
                vt.Vol3.Add(95000 + System.Math.Abs((ivSet_Vol3UnSigned) * 105000 / 105));
            }
            return;
        }

        /// <summary>
        /// Bytes 168 down to 129 give 60000 to 99000, then bytes 0 to 100 give 100000 to 200000,
        /// steps of 1000; 141 entries, with byte 0 at position 40.
        /// </summary>
        private void buildVolTable4()
        {
            //first Source Address: 0x2A, Port:0x02 ,PLL
            int ivSet_Vol4UnSigned = 168;
            int ivSet_Vol4SigNed = 0;

            for (; ivSet_Vol4UnSigned >= 129; ivSet_Vol4UnSigned--)
            {
                vt.Vol4ToSMBVal.Add(ivSet_Vol4UnSigned);
                vt.Vol4.Add(60000 + System.Math.Abs((ivSet_Vol4UnSigned - 168) * 39000 / -39));
            }

            for (; ivSet_Vol4SigNed <= 100; ivSet_Vol4SigNed++)
            {
                vt.Vol4ToSMBVal.Add(ivSet_Vol4SigNed);
                vt.Vol4.Add(100000 + System.Math.Abs((ivSet_Vol4SigNed) * 100000 / 100));
            }
            return;
        }

        /// <summary>
        /// Bytes 188 down to 129 give 60000 to 119000, then bytes 0 to 80 give 120000 to 200000,
        /// steps of 1000; 141 entries, with byte 0 at position 60.
        /// </summary>
        private void buildVolTable5()
        {
            //first Source Address: 0x26, Port:0x03 ,PLLOC
            int ivSet_Vol5UnSigned = 188;
            int ivSet_Vol5SigNed = 0;

            for (; ivSet_Vol5UnSigned >= 129; ivSet_Vol5UnSigned--)
            {
                vt.Vol5ToSMBVal.Add(ivSet_Vol5UnSigned);
                vt.Vol5.Add(60000 + System.Math.Abs((ivSet_Vol5UnSigned - 188) * 59000 / -59));
            }

            for (; ivSet_Vol5SigNed <= 80; ivSet_Vol5SigNed++)
            {
                vt.Vol5ToSMBVal.Add(ivSet_Vol5SigNed);
                vt.Vol5.Add(120000 + System.Math.Abs((ivSet_Vol5SigNed) * 80000 / 80));
            }
        }

        /// <summary>
        /// Fills Vol6 with 60000 to 220000 in steps of 1000, 161 entries and no sentinel. Because
        /// of the lock and the flag, repeat calls add nothing. There is no byte list: getVol and
        /// setVol convert between entries and pv3203 register values by a factor of 100.
        /// </summary>
        private void buildVolTable6()
        {
            lock (thisLock)
            {
                if (!bBuildVol6)
                {
                    bBuildVol6 = true;
                    //second Source Address: 0x42, Port:0x01 ,DRAM voltage
                    long ivVccId_min = 60000;//600
                    long ivVccId_max = 220000;//2200
                    long Volt = 0;
                    int ivSetSMBVal_Vol6 = 0;

                    do
                    {
                        Volt = ivVccId_min + (1000 * ivSetSMBVal_Vol6);
                        vt.Vol6.Add(Volt);
                        ivSetSMBVal_Vol6 = ivSetSMBVal_Vol6 + 1;
                    } while (Volt != ivVccId_max);
                }
            } 

        }

        /// <summary>
        /// Each offset builder makes a 991-entry table where the byte equals the position and the
        /// value is byte × 100, from 0 to 99000. The other five builders below repeat this layout
        /// for their own lists.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int ivSet_VolOffset1SigNed = 0; ivSet_VolOffset1SigNed <= 990; ivSet_VolOffset1SigNed++)
            {
                vt.VolOffset1ToSMBVal.Add(ivSet_VolOffset1SigNed);
                vt.VolOffset1.Add(ivSet_VolOffset1SigNed * 100);
            }
            return;
        }

        private void buildVolOffsetTable2()
        {
            for (int ivSet_VolOffset2SigNed = 0; ivSet_VolOffset2SigNed <= 990; ivSet_VolOffset2SigNed++)
            {
                vt.VolOffset2ToSMBVal.Add(ivSet_VolOffset2SigNed);
                vt.VolOffset2.Add(ivSet_VolOffset2SigNed * 100);
            }
            return;
        }

        private void buildVolOffsetTable3()
        {
            for (int ivSet_VolOffset3SigNed = 0; ivSet_VolOffset3SigNed <= 990; ivSet_VolOffset3SigNed++)
            {
                vt.VolOffset3ToSMBVal.Add(ivSet_VolOffset3SigNed);
                vt.VolOffset3.Add(ivSet_VolOffset3SigNed * 100);
            }
            return;
        }
        private void buildVolOffsetTable4()
        {
            for (int ivSet_VolOffset4SigNed = 0; ivSet_VolOffset4SigNed <= 990; ivSet_VolOffset4SigNed++)
            {
                vt.VolOffset4ToSMBVal.Add(ivSet_VolOffset4SigNed);
                vt.VolOffset4.Add(ivSet_VolOffset4SigNed * 100);
            }
            return;
        }

        private void buildVolOffsetTable5()
        {
            for (int ivSet_VolOffset5SigNed = 0; ivSet_VolOffset5SigNed <= 990; ivSet_VolOffset5SigNed++)
            {
                vt.VolOffset5ToSMBVal.Add(ivSet_VolOffset5SigNed);
                vt.VolOffset5.Add(ivSet_VolOffset5SigNed * 100);
            }
            return;
        }

        private void buildVolOffsetTable6()
        {
            for (int ivSet_VolOffset6SigNed = 0; ivSet_VolOffset6SigNed <= 990; ivSet_VolOffset6SigNed++)
            {
                vt.VolOffset6ToSMBVal.Add(ivSet_VolOffset6SigNed);
                vt.VolOffset6.Add(ivSet_VolOffset6SigNed * 100);
            }
            return;
        }
        #endregion

        /// <summary>
        /// Fills the tables for one id; the constructor calls it for each id in its range. Ratio
        /// tables are built only while empty, so a second call leaves them alone, whereas FSB is
        /// handed to CPU.BuildFSBTable on every call. Voltage tables are built only when
        /// SystemInfor gives a non-empty label for that id.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPU_INFO:
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.RING_INFO:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;

                case (int)SYSTEMINFOR.CPU_INFO:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.FSB_INFO:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.VOL1_INFO:
                    if (SystemInfor((int)SYSTEMINFOR.VOL1_INFO) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.VOL2_INFO:
                    if (SystemInfor((int)SYSTEMINFOR.VOL2_INFO) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.VOL3_INFO:
                    if (SystemInfor((int)SYSTEMINFOR.VOL3_INFO) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.VOL4_INFO:
                    if (SystemInfor((int)SYSTEMINFOR.VOL4_INFO) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.VOL5_INFO:
                    if (SystemInfor((int)SYSTEMINFOR.VOL5_INFO) != "")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.VOL6_INFO:
                    if (SystemInfor((int)SYSTEMINFOR.VOL6_INFO) != "")
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.REFVOL1_INFO:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL1_INFO) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.REFVOL2_INFO:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL2_INFO) != "")
                        buildRefVolTable2();
                    break;
                case (int)SYSTEMINFOR.REFVOL3_INFO:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL3_INFO) != "")
                        buildRefVolTable3();
                    break;
                case (int)SYSTEMINFOR.REFVOL4_INFO:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL4_INFO) != "")
                        buildRefVolTable4();
                    break;
                case (int)SYSTEMINFOR.REFVOL5_INFO:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL5_INFO) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.REFVOL6_INFO:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL6_INFO) != "")
                        buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.REFVOL7_INFO:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL7_INFO) != "")
                        buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.REFVOL8_INFO:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL8_INFO) != "")
                        buildRefVolTable8();
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET1_INFO:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET1_INFO) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET2_INFO:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET2_INFO) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET3_INFO:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET3_INFO) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET4_INFO:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET4_INFO) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET5_INFO:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET5_INFO) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET6_INFO:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET6_INFO) != "")
                        buildVolOffsetTable6();
                    break;
                //Build fan threshold
                case (int)SYSTEMINFOR.FANTHRESHOLD_INFO:
                    {
                        string s;

                        // Appends 50 strings, from "100 rpm" to "5000 rpm" in steps of 100, to
                        // csFanThreshold.
                        for (int i = 1; i <= 50; i++)
                        {
                            s = (i * 100) + " rpm";
                            csFanThreshold.Add(s);
                        }
                    }
                    break;

                case (int)SYSTEMINFOR.CPU_FANCTL:
                case (int)SYSTEMINFOR.SYS_FANCTL:
                    // Each call for either fan id appends the four duty strings 100, 75, 50 and 25
                    // to csFanCtl.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;              

                // These ids have an explicit case that does nothing, as they need no table.
                case (int)SYSTEMINFOR.GPU_CLOCK_INFO:
                case (int)SYSTEMINFOR.GPU_TEMP_INFO:
                case (int)SYSTEMINFOR.VOL7_INFO:
                case (int)SYSTEMINFOR.REFVOL9_INFO:
                case (int)SYSTEMINFOR.REFVOL10_INFO:
                    break;
            }
        }
        #region Ref Vol
        private void buildRefVolTable()
        {
            //first Source Address: 0x28, Port:0x03 ,RefVol
            int ivSet_RefVol1SigNed = 254;

            // Bytes 254 down to 129 give 124000 to 249000, then bytes 0 to 127 give 250000 to
            // 377000, all in steps of 1000; 254 entries, with byte 0 at position 126.
            for (; ivSet_RefVol1SigNed >= 129; ivSet_RefVol1SigNed--)
            {
                vt.DDRRefToSMBVal.Add(ivSet_RefVol1SigNed);
                vt.DDRRef.Add(124000 + System.Math.Abs((ivSet_RefVol1SigNed - 254) * 125000 / -125));
            }

            ivSet_RefVol1SigNed = 0;
            for (; ivSet_RefVol1SigNed <= 127; ivSet_RefVol1SigNed++)
            {
                vt.DDRRefToSMBVal.Add(ivSet_RefVol1SigNed);
                vt.DDRRef.Add(250000 + System.Math.Abs(ivSet_RefVol1SigNed * 127000 / 127));
            }
            return;
        }

        private void buildRefVolTable2()
        {
            //one start setting value is 1,first define it that min set value
            
            int iVol6Setting = 0;
            // The channel VREF values depend on the DRAM setting, so this makes sure the DRAM
            // table exists and then reads the current DRAM position from hardware.
            buildVolTable6();
            getVol((int)SYSTEMINFOR.VOL6_INFO, ref iVol6Setting, true);
            // The midpoint is half the current DRAM value; for example, 120000 gives 60000. A
            // negative position falls back to 60000.
            long baseValue = iVol6Setting >= 0 ? vt.Vol6[iVol6Setting] / 2 : 60000;

            long val_min2 = 1;
            // The lower run tops out one 500 step below the midpoint.
            long val_max2 = baseValue - 500;
            //one start setting value is 128,first define it that min set value
            long ivSet_RefVol2SigNed = 128;

            long bv = baseValue;

            // Clears both lists first, because setVol calls this method again after every DRAM
            // change and entries from the old midpoint would not match the new one.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // VID-1 = 127
            int max = (int)((val_max2 - 12000) / 500) + 1;
            // Lower run: bytes from max down to 1, with values rising evenly from 12000 to
            // val_max2. With a midpoint of 60000, max is (59500 − 12000) / 500 + 1 = 96, and byte
            // i holds 12000 + (96 − i) × 500. Bytes above 127 are clamped to 127; this starts at a
            // DRAM value of 152000, and from then on several positions share byte 127.
            for (int i = max; i >= val_min2; i--)
            {
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                vt.DDRRef2.Add(12000 + System.Math.Abs((i - max) * (val_max2 - 12000) / (val_min2 - max)));
            }

            //VID >= 128
            int max2 = (int)((123500 - bv) / 500) + (int)ivSet_RefVol2SigNed;
            // Upper run: bytes from 128, with values from the midpoint up to 123500 in steps of
            // 500. With a midpoint of 60000, max2 is 127 + 128 = 255, giving 128 entries, and byte
            // 255 is clamped to 254, which it then shares with the entry before. IndexOf returns
            // the first match, so getVol reads a shared byte as the lower entry.
            for (int i = (int)ivSet_RefVol2SigNed; i <= max2; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef2.Add(bv + System.Math.Abs((i - ivSet_RefVol2SigNed) * (123500 - bv) / (max2 - ivSet_RefVol2SigNed)));
            }
        }

        private void buildRefVolTable3()
        {
            //first Source Address: 0x28, Port:0x02 ,RefVol3
            int ivSet_RefVol3SigNed = 96;

            // Bytes 96 down to 1 give 12000 to 59500, then bytes 128 to 255 give 60000 to 123500,
            // steps of 500, filling DDRRef3 and its byte list. These are the values the channel
            // table takes at a DRAM value of 120000, with the last byte left at 255.
            for (; ivSet_RefVol3SigNed >= 1; ivSet_RefVol3SigNed--)
            {
                vt.DDRRef3ToSMBVal.Add(ivSet_RefVol3SigNed);
                vt.DDRRef3.Add(12000 + System.Math.Abs((ivSet_RefVol3SigNed - 96) * 47500 / -95));
            }
            //first Source Address: 0x28, Port:0x02 ,RefVo3l
            ivSet_RefVol3SigNed = 128;

            for (; ivSet_RefVol3SigNed <= 255; ivSet_RefVol3SigNed++)
            {
                vt.DDRRef3ToSMBVal.Add(ivSet_RefVol3SigNed);
                vt.DDRRef3.Add(60000 + System.Math.Abs((ivSet_RefVol3SigNed - 128) * 63500 / 127));
            }
            return;
        }

        private void buildRefVolTable4()
        {
            //first Source Address: 0x2A, Port:0x01 ,RefVol4
            int ivSet_RefVol4UnSigned = 168;
            int ivSet_RefVol4SigNed = 0;

            // Same layout as the PLL table: bytes 168 down to 129 give 60000 to 99000, then bytes
            // 0 to 100 give 100000 to 200000; 141 entries.
            for (; ivSet_RefVol4UnSigned >= 129; ivSet_RefVol4UnSigned--)
            {
                vt.DDRRef4ToSMBVal.Add(ivSet_RefVol4UnSigned);
                vt.DDRRef4.Add(60000 + System.Math.Abs((ivSet_RefVol4UnSigned - 168) * 39000 / -39));
            }

            for (; ivSet_RefVol4SigNed <= 100; ivSet_RefVol4SigNed++)
            {
                vt.DDRRef4ToSMBVal.Add(ivSet_RefVol4SigNed);
                vt.DDRRef4.Add(100000 + System.Math.Abs((ivSet_RefVol4SigNed) * 100000 / 100));
            }
            return;
        }

        /// <summary>
        /// Same shape as the core table: a -1 sentinel, then 60000 to 215500 by 500, 313 entries,
        /// written as a value through up9506 rather than as a byte.
        /// </summary>
        private void buildRefVolTable5()
        {
            //first Source Address: 0x8A, Port:0xFF
            long ivVccSt_min = 60000;//600
            long ivVccSt_max = 215500;//2155
            long Volt = 0;
            int ivRefSetSMBVal_Vol = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                Volt = ivVccSt_min + (500 * ivRefSetSMBVal_Vol);
                vt.DDRRef5.Add(Volt);
                ivRefSetSMBVal_Vol = ivRefSetSMBVal_Vol + 1;
            } while (Volt != ivVccSt_max);
            return;
        }

        private void buildRefVolTable6()
        {
            //first Source Address: 0x2A, Port:0x03 ,RefVol6
            int ivSet_RefVol6 = 168;
            int ivSet_RefVol6SigNed = 0;

            // Same layout as the PLL table; byte 0 sits at position 40, value 100000.
            for (; ivSet_RefVol6 >= 129; ivSet_RefVol6--)
            {
                vt.DDRRef6ToSMBVal.Add(ivSet_RefVol6);
                vt.DDRRef6.Add(60000 + System.Math.Abs((ivSet_RefVol6 - 168) * 39000 / -39));
            }
            for (; ivSet_RefVol6SigNed <= 100; ivSet_RefVol6SigNed++)
            {
                vt.DDRRef6ToSMBVal.Add(ivSet_RefVol6SigNed);
                vt.DDRRef6.Add(100000 + System.Math.Abs((ivSet_RefVol6SigNed) * 100000 / 100));
            }
            return;
        }

        private void buildRefVolTable7()
        {
            //first Source Address: 0x26, Port:0x02 ,RefVol7
            int ivSet_RefVol7_Vol = 40;

            // Bytes 40 down to 1 give 60000 to 99000, then bytes 128 to 228 give 100000 to 200000,
            // steps of 1000; 141 entries, with byte 128 at position 40.
            for (; ivSet_RefVol7_Vol >= 1; ivSet_RefVol7_Vol--)
            {
                vt.DDRRef7ToSMBVal.Add(ivSet_RefVol7_Vol);
                vt.DDRRef7.Add(60000 + System.Math.Abs((ivSet_RefVol7_Vol - 40) * 39000 / -39));
            }

            ivSet_RefVol7_Vol = 128;
            for (; ivSet_RefVol7_Vol <= 228; ivSet_RefVol7_Vol++)
            {
                vt.DDRRef7ToSMBVal.Add(ivSet_RefVol7_Vol);
                vt.DDRRef7.Add(100000 + System.Math.Abs((ivSet_RefVol7_Vol - 128) * 100000 / 100));
            }
            return;
        }

        private void buildRefVolTable8()
        {
            //first Source Address: 0x20, Port:0x03 ,RefVol8
            int ivSet_RefVol8 = 168;
            int ivSet_RefVol8SigNed = 0;

            // Same layout as the PLL table; byte 0 sits at position 40, value 100000.
            for (; ivSet_RefVol8 >= 129; ivSet_RefVol8--)
            {
                vt.DDRRef8ToSMBVal.Add(ivSet_RefVol8);
                vt.DDRRef8.Add(60000 + System.Math.Abs((ivSet_RefVol8 - 168) * 39000 / -39));
            }
            for (; ivSet_RefVol8SigNed <= 100; ivSet_RefVol8SigNed++)
            {
                vt.DDRRef8ToSMBVal.Add(ivSet_RefVol8SigNed);
                vt.DDRRef8.Add(100000 + System.Math.Abs((ivSet_RefVol8SigNed) * 100000 / 100));
            }
            return;
        }

        #endregion
        /// <summary>
        /// Applies table position pos of one rail to the hardware. Byte rails write the stored byte
        /// to their _SLV and _PORT pair, sending a stored 128 as 0 to match getVol's read mapping.
        /// Value rails pass the table value to up9506, pv3203 or setVolOffset. Writes happen only
        /// when the rail's label is non-empty, and pos indexes the list directly, so it must be in
        /// range.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_INFO:
                    if (SystemInfor((int)SYSTEMINFOR.RING_INFO) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                // External Voltages
                case (int)SYSTEMINFOR.VOL1_INFO:
                    if (SystemInfor((int)SYSTEMINFOR.VOL1_INFO) != "")
                    {
                        // The table value goes to up9506 as an int; position 0 passes the -1
                        // sentinel through as it is.
                        int vcc = (int)vt.Vol1[pos];
                        up9506.setVCore((int)(DEVICE_SLAVE_ADDRESS.VOL1_SLV), vcc);
                    }
                    break;
                // System Agent Voltage
                case (int)SYSTEMINFOR.VOL2_INFO:
                    if (SystemInfor((int)SYSTEMINFOR.VOL2_INFO) != "")
                        //To Program sa voltage
                        Class_MSISMBService.ByteWrite((int)(DEVICE_SLAVE_ADDRESS.VOL2_SLV), (int)(DEVICE_SLAVE_ADDRESS.VOL2_PORT), vt.Vol2ToSMBVal[pos] == 128 ? 0 : vt.Vol2ToSMBVal[pos]);
                    break;
                // PCH I/O Voltage
                case (int)SYSTEMINFOR.VOL3_INFO:
                    if (SystemInfor((int)SYSTEMINFOR.VOL3_INFO) != "")
                        Class_MSISMBService.ByteWrite((int)(DEVICE_SLAVE_ADDRESS.VOL3_SLV), (int)(DEVICE_SLAVE_ADDRESS.VOL3_PORT), vt.Vol3ToSMBVal[pos] == 128 ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;
                // PLL Voltage  
                case (int)SYSTEMINFOR.VOL4_INFO:
                    if (SystemInfor((int)SYSTEMINFOR.VOL4_INFO) != "")
                        Class_MSISMBService.ByteWrite((int)(DEVICE_SLAVE_ADDRESS.VOL4_SLV), (int)(DEVICE_SLAVE_ADDRESS.VOL4_PORT), vt.Vol4ToSMBVal[pos] == 128 ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;
                // PLL OC Voltage
                case (int)SYSTEMINFOR.VOL5_INFO:
                    if (SystemInfor((int)SYSTEMINFOR.VOL5_INFO) != "")
                        Class_MSISMBService.ByteWrite((int)(DEVICE_SLAVE_ADDRESS.VOL5_SLV), (int)(DEVICE_SLAVE_ADDRESS.VOL5_PORT), vt.Vol5ToSMBVal[pos] == 128 ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;
                // DRAM Voltage
                case (int)SYSTEMINFOR.VOL6_INFO:
                    if (SystemInfor((int)SYSTEMINFOR.VOL6_INFO) != "")
                    {
                        int Value = 0;

                        // Before DRAM moves, both channel VREF bytes are read, and their values in
                        // the current DDRRef2 table are saved into m_RefVol2 and m_RefVol3,
                        // because the table is about to be rebuilt around the new DRAM value. A
                        // byte of 0 matches no entry here, so the cached value stays as it was and
                        // the rewrite below is skipped.
                        Value = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)(DEVICE_SLAVE_ADDRESS.REFVOL2_SLV), 1));
                        int iVref2 = vt.DDRRef2ToSMBVal.IndexOf(Value);
                        if (iVref2 >= 0 && iVref2 < vt.DDRRef2.Count()) m_RefVol2 = vt.DDRRef2[iVref2];
                        int Value3 = 0;
                        Value3 = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)(DEVICE_SLAVE_ADDRESS.REFVOL3_SLV), 2));
                        int iVref3 = vt.DDRRef2ToSMBVal.IndexOf(Value3);
                        if (iVref3 >= 0 && iVref3 < vt.DDRRef2.Count()) m_RefVol3 = vt.DDRRef2[iVref3];

                        int iCurPos = 0;
                        // The starting DRAM position comes from a fresh hardware read rather than
                        // the cache.
                        getVol((int)SYSTEMINFOR.VOL6_INFO, ref iCurPos, true);

                        // Moves toward the target by at most five positions per write, which is
                        // 5000 in table units. From 60 to 72 it writes 65, 70, then 72; from 72
                        // down to 60 it writes 67, 62, then 60. When pos already equals the
                        // current position, the loop still writes that value once.
                        if (pos >= iCurPos)
                        {
                            do
                            {
                                iCurPos = (pos > (iCurPos + 5)) ? (iCurPos + 5) : pos;
                                // pv3203 takes the table value divided by 100, so 125000 is
                                // written as 1250, the inverse of getVol's scaling.
                                pv3203.setVolReg(0x42, (int)vt.Vol6[iCurPos] / 100);
                            }
                            while (pos != iCurPos);
                        }
                        else
                        {
                            do
                            {
                                iCurPos = (pos < (iCurPos - 5)) ? (iCurPos - 5) : pos;
                                pv3203.setVolReg(0x42, (int)vt.Vol6[iCurPos] / 100);
                            }
                            while (pos != iCurPos);
                        }

                        // Rebuilds the channel VREF table around the new DRAM value. Each channel
                        // whose byte was non-zero is then rewritten at the position that now holds
                        // its saved value.
                        buildRefVolTable2();
                        if (Value != 0)
                        {
                            iVref2 = vt.DDRRef2.IndexOf(m_RefVol2);
                            setVol((int)SYSTEMINFOR.REFVOL2_INFO, iVref2);
                        }
                        if (Value3 != 0)
                        {
                            iVref3 = vt.DDRRef2.IndexOf(m_RefVol3);
                            setVol((int)SYSTEMINFOR.REFVOL3_INFO, iVref3);
                        }

                    }
                    break;

                case (int)SYSTEMINFOR.REFVOL1_INFO:
                    // The GPIO output is set through the Super IO service before every VPP and
                    // channel VREF write, even when the label check then skips the byte write.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL1_INFO) != "")
                        Class_MSISMBService.ByteWrite((int)(DEVICE_SLAVE_ADDRESS.REFVOL1_SLV), (int)(DEVICE_SLAVE_ADDRESS.REFVOL1_PORT), vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;

                // CH_A VREF
                case (int)SYSTEMINFOR.REFVOL2_INFO:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    // Channel A writes from the current DDRRef2 byte list; a stored 128 goes out
                    // as 0, matching getVol's read of 0 as 128.
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL2_INFO) != "")
                        Class_MSISMBService.ByteWrite((int)(DEVICE_SLAVE_ADDRESS.REFVOL2_SLV), (int)(DEVICE_SLAVE_ADDRESS.REFVOL2_PORT), vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                // CH_B VREF
                case (int)SYSTEMINFOR.REFVOL3_INFO:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL3_INFO) != "")
                        Class_MSISMBService.ByteWrite((int)(DEVICE_SLAVE_ADDRESS.REFVOL3_SLV), (int)(DEVICE_SLAVE_ADDRESS.REFVOL3_PORT), vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.REFVOL4_INFO:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL4_INFO) != "")
                        Class_MSISMBService.ByteWrite((int)(DEVICE_SLAVE_ADDRESS.REFVOL4_SLV), (int)(DEVICE_SLAVE_ADDRESS.REFVOL4_PORT), vt.DDRRef4ToSMBVal[pos] == 128 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.REFVOL5_INFO:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL5_INFO) != "")
                    {
                        int vcc = (int)vt.DDRRef5[pos];
                        // GT writes through up9506.setVccGT with the VOL1_SLV address; the value
                        // is the DDRRef5 entry, sentinel included.
                        up9506.setVccGT((int)(DEVICE_SLAVE_ADDRESS.VOL1_SLV), vcc);
                    }
                    break;
                case (int)SYSTEMINFOR.REFVOL6_INFO:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL6_INFO) != "")
                        Class_MSISMBService.ByteWrite((int)(DEVICE_SLAVE_ADDRESS.REFVOL6_SLV), (int)(DEVICE_SLAVE_ADDRESS.REFVOL6_PORT), vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.REFVOL7_INFO:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL7_INFO) != "")
                        Class_MSISMBService.ByteWrite((int)(DEVICE_SLAVE_ADDRESS.REFVOL7_SLV), (int)(DEVICE_SLAVE_ADDRESS.REFVOL7_PORT), vt.DDRRef7ToSMBVal[pos] == 128 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.REFVOL8_INFO:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL8_INFO) != "")
                        Class_MSISMBService.ByteWrite((int)(DEVICE_SLAVE_ADDRESS.REFVOL8_SLV), (int)(DEVICE_SLAVE_ADDRESS.REFVOL8_PORT), vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                // VOLOFFSET1
                case (int)SYSTEMINFOR.VOLOFFSET1_INFO:
                    // The offset index pairing matches getVol: 0, 2, 1, 3, 4 and 5 for offsets one
                    // to six.
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET1_INFO) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                // VOLOFFSET2
                case (int)SYSTEMINFOR.VOLOFFSET2_INFO:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET2_INFO) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                // VOLOFFSET3
                case (int)SYSTEMINFOR.VOLOFFSET3_INFO:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET3_INFO) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                // VOLOFFSET4
                case (int)SYSTEMINFOR.VOLOFFSET4_INFO:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET4_INFO) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                // VOLOFFSET5
                case (int)SYSTEMINFOR.VOLOFFSET5_INFO:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET5_INFO) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET6_INFO:
                    if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET6_INFO) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }
        /// <summary>
        /// Returns a display label or flag string per id. An empty string means the feature is
        /// absent, and the other methods test for that before building tables, reading or writing.
        /// Most ids return a fixed string; a few depend on sMB, the CPU mailbox lock, the
        /// Multiplier table or flag bytes from the comm service.
        /// </summary>
        public override string SystemInfor(int info,int index = 0)
        {
            string returnStr = "";
            byte Fl;
            switch (info)
            {
                case (int)SYSTEMINFOR.CPU_MFR_INFO:
                    returnStr = "Intel";
                    break;
                case (int)SYSTEMINFOR.CPU_MODEL_INFO:
                    returnStr = sMB;
                    break;
                case (int)SYSTEMINFOR.MOTHERBOARD_MFR_INFO:
                    returnStr = "Intel";
                    break;
                case (int)SYSTEMINFOR.MOTHERBOARD_MODEL_INFO:
                    returnStr = sMB;
                    break;
                case (int)SYSTEMINFOR.DISPLAY_MFR_INFO:
                    returnStr = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.DISPLAY_MODEL_INFO:
                    returnStr = "NCT6793D";
                    break;
                case (int)SYSTEMINFOR.RING_INFO:
                    // Ring is offered only when the CPU mailbox is not locked and the last
                    // Multiplier entry equals 83 as a float. This reads vt.Multiplier, so the CPU
                    // ratio table must be built and non-empty first.
                    returnStr = this.CPU.LockMailBox() ? "" : vt.Multiplier[vt.Multiplier.Count - 1].Equals(83F) ? "Ring Ratio" : "";
                    break;
                case (int)SYSTEMINFOR.CPU_INFO:
                    returnStr = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.GPU_CLOCK_INFO:
                    returnStr = "1";
                    break;
                case (int)SYSTEMINFOR.GPU_TEMP_INFO:
                    returnStr = "1";
                    break;
                case (int)SYSTEMINFOR.FSB_INFO:
                    // Base clock, and below the semi-thermal status, are offered only when the
                    // model string sMB contains "Z1".
                    returnStr = sMB.Contains("Z1") ? "Base Clock (MHz)" : "";
                    break;
                case (int)SYSTEMINFOR.VT1_TEMP_INFO:
                    returnStr = "1";
                    break;
                case (int)SYSTEMINFOR.VT2_TEMP_INFO:
                    returnStr = "1";
                    break;
                case (int)SYSTEMINFOR.VOL1_INFO:
                    returnStr = "CPU Core voltage";
                    break;
                case (int)SYSTEMINFOR.VOL2_INFO:
                    returnStr = "SA voltage";
                    break;
                case (int)SYSTEMINFOR.VOL3_INFO:
                    returnStr = "IO voltage";
                    break;
                case (int)SYSTEMINFOR.VOL4_INFO:
                    returnStr = "PLL voltage";
                    break;
                case (int)SYSTEMINFOR.VOL5_INFO:
                    returnStr = "PLL OC voltage";
                    break;
                case (int)SYSTEMINFOR.VOL6_INFO:
                    returnStr = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.VOL7_INFO:
                    returnStr = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.REFVOL1_INFO:
                    returnStr = "DRAM VPP voltage";
                    break;
                case (int)SYSTEMINFOR.REFVOL2_INFO:
                    returnStr = "DRAM CH__A VREF (V)";
                    break;
                case (int)SYSTEMINFOR.REFVOL3_INFO:
                    returnStr = "DRAM CH__B VREF (V)";
                    break;
                case (int)SYSTEMINFOR.REFVOL4_INFO:
                    returnStr = "ST voltage";
                    break;
                case (int)SYSTEMINFOR.REFVOL5_INFO:
                    returnStr = "GT voltage";
                    break;
                case (int)SYSTEMINFOR.REFVOL6_INFO:
                    returnStr = "ST V6 voltage";
                    break;
                case (int)SYSTEMINFOR.REFVOL7_INFO:
                    returnStr = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.REFVOL8_INFO:
                    returnStr = "PCH CLK voltage";
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET1_INFO:
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET2_INFO:
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET3_INFO:
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET4_INFO:
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET5_INFO:
                    break;
                case (int)SYSTEMINFOR.VOLOFFSET6_INFO:
                    break;                
                case (int)SYSTEMINFOR.HW_VOL1_INFO:
                    returnStr = "GT voltage";
                    break;
                case (int)SYSTEMINFOR.HW_VOL2_INFO:
                    returnStr = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.HW_VOL3_INFO:
                    returnStr = "CPU IO voltage";
                    break;
                case (int)SYSTEMINFOR.HW_VOL4_INFO:
                    returnStr = "CPU SA voltage";
                    break;
                case (int)SYSTEMINFOR.HW_VOL5_INFO:
                    break;
                case (int)SYSTEMINFOR.HW_VOL6_INFO:
                    break;
                case (int)SYSTEMINFOR.HW_VOL7_INFO:
                    break;
                case (int)SYSTEMINFOR.FANTHRESHOLD_INFO:
                    break;
                case (int)SYSTEMINFOR.CPU_FANCTL:
                    returnStr = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.SYS_FANCTL:
                    returnStr = "CPU fan 2";
                    break;
                case (int)SYSTEMINFOR.SYSFANCTL1:
                    returnStr = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.SYSFANCTL2:
                    returnStr = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.SYSFANCTL3:
                    returnStr = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.FANSPEED_CPUSTATUS:
                    break;
                case (int)SYSTEMINFOR.CPUTEMP_STATUS:
                    returnStr = "1";
                    break;
                case (int)SYSTEMINFOR.SEMITHERMALSENSE_STATUS:
                    returnStr = sMB.Contains("Z1") ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.BUSDETECT_STATUS:
                    returnStr = "1";
                    break;
                case (int)SYSTEMINFOR.CPUNAME_STATUS:
                    returnStr = "CPU";
                    break;
                case (int)SYSTEMINFOR.SYSTEMNAME_STATUS:
                    returnStr = "System";
                    break;
                case (int)SYSTEMINFOR.CPUMAXRATIO_STATUS:
                    returnStr = "";
                    break;
                case (int)SYSTEMINFOR.GPUNAME_STATUS:
                    returnStr = "Intel";
                    break;
                case (int)SYSTEMINFOR.LANNAME_STATUS:
                    returnStr = "Realtek";
                    break;
                case (int)SYSTEMINFOR.BIOS_INFO:
                    // The flag is bit 7 of the byte from get_NewBios: shifting right by 7 leaves
                    // only that bit, so 0x80 or 0xFF give "1" and 0x7F gives an empty string.
                    Fl = System.Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    returnStr = ((Fl >> 7) == 1) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.MEMORYBIOS_INFO:
                    // Bit 6 of the get_NewFlag byte: masking with 0x40 before the shift isolates
                    // it, so 0xC0 gives "1" and 0x80 gives an empty string.
                    Fl = System.Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    Fl &= 0x40;
                    returnStr = ((Fl >> 6) == 1) ? "1" : "";
                    break;
            }
            return returnStr;
        }
    }
}
