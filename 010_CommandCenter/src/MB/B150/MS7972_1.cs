/*
 * Board-specific voltage, ratio and fan support for one mainboard, built on the Mainboard base
 * class. The vt lists pair each selectable voltage with the code written to an SMBus regulator.
 * Voltages use units where 100000 is 1 V. getVol, setVol, getVolDefault, IsWarningLevel and
 * getWarningLevel all work by position in those lists. SystemInfor doubles as a feature gate: an
 * empty string means a kind is unsupported, and building, reading and writing are skipped for it.
 * Core and GT voltage go either through the isl95858 helper or through BIOS settings plus VOL
 * flags in MSICTL.cfg that setVol writes and getVol reads back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CommandCenter.Class;

namespace CommandCenter.MB.B150
{
    /// <summary>
    /// Relies on inherited state throughout: vt holds the paired value and code lists, the m_
    /// fields cache the last reading of each kind, CPU builds the ratio tables, and sMB decides
    /// several SystemInfor answers through its "Z1" substring.
    /// </summary>
    class MS7972_1 : Mainboard
    {

        /// <summary>
        /// Opens the config file, decides once whether the isl95858 path is used, runs buildTable
        /// for indices 0 to 27 and then stores the system fan settings. bSupportISL is fixed here,
        /// so getVol and setVol never probe for the regulator again.
        /// </summary>
        public MS7972_1()
        {
            //***   20140321, add the logic for judging CPU support ISL95858   ***//
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");
            // CheckSupport gets the VOL1 slave and port; REFVOL5, the other kind with an isl95858
            // path, uses the same slave on its own port.
            bSupportISL = isl95858.CheckSupport(Convert.ToInt32(DEVICE_SLAVE_ADDRESS.VOL1_SLV), (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
            // Iterations run concurrently and in no fixed order, so no index may rely on another
            // having been handled first. Each iteration logs its index, cast to the base class
            // SYSTEMINFOR enum, before calling buildTable.
            Parallel.For(0, 28, i =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((Mainboard.SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });
            // Board values for the two system fans go into inherited fields; no method in this
            // class reads them back.
            nSysFan1 = 0xC0;
            nSysFan2 = 0xC4;
            nSysFan1_Bank = 1;
            nSysFan2_Bank = 3;
            nSysFan1_Speed = 1;
            nSysFan2_Speed = 17;
            nDefaultSysFan_1 = 0;
            nDefaultSysFan_2 = 18;
            nDefaultSysFanSpeed_1 = 54;
            nDefaultSysFanSpeed_2 = 56;
        }

        #region override

        
        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan4();
        }

        /// <summary>
        /// Pairs with setAutoFan; both call the same numbered variant of the Super I/O service, and
        /// this one passes its result back unchanged.
        /// </summary>
        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }

        /// <summary>
        /// 取得電壓
        /// </summary>
        /// <param name="Vol">電壓種類</param>
        /// <param name="pos1">Vol list中的位置</param>
        /// <param name="bHWAction">是否硬體讀取 fasle: 用緩衝, true: 硬體讀取</param>
        /// <returns></returns>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // Every branch leaves its value in rtn in table units, and the one division at the end
            // turns it into volts: a cached m_Vol2 of 110000 returns 1.1. Hardware is touched only
            // when bHWAction is true and SystemInfor gives the kind a non-empty label. Otherwise
            // the last cached m_ value comes back.
            float rtn = 0.0f;
            int index = 0;
            byte Vol_Word = 0;
            List<string> listBIOSModuleName = new List<string>();
            string tmp = "";
            bool tmpBool = false;
            float rGT = 0.0f;

            // pos1 starts at 0 and only a hardware read changes it, so a cached read, an
            // unsupported kind or an unknown Vol all report position 0. A failed lookup leaves
            // IndexOf's -1 in it. An unknown Vol also returns 0.
            pos1 = 0;
            switch (Vol)
            {
                case (int)VOLTAGE_INDEX.RING_RATIO:
                    // The ring ratio gate is asked through SYSTEM_INFOR_TYPE, while the voltage
                    // kinds below ask with their own VOLTAGE_INDEX value.
                    if (bHWAction && (SystemInfor((int)SYSTEM_INFOR_TYPE.SUPPORT_RING_RATIO) != ""))
                    {
                        rGT = getRingsetMutilper(true);
                        // Multipliers 0 and 83 are both turned into -1 before the lookup, so they
                        // find a position only if RingRatio holds a -1 entry; otherwise pos1 is
                        // -1.
                        if (rGT == 0 || rGT == 83)
                            rGT = -1.0f;
                        pos1 = vt.RingRatio.IndexOf(rGT);
                    }
                    // For ring ratio rtn carries the list position, not a voltage, and it still
                    // passes through the final division by 100000.
                    rtn = pos1;
                    break;

                /*   ***20140303, modify for new chip following QA suggest, 只要顯示CPU corevoltage即可   ***/
                case (int)VOLTAGE_INDEX.VOL1:
                    if (bHWAction && (SystemInfor((int)VOLTAGE_INDEX.VOL1) != ""))
                    {
                        //***   20140401, add logic for new ISL platform   ***//
                        if (bSupportISL)
                        {
                            // The regulator value is matched exactly in Vol1. A value with no
                            // entry gives pos1 = -1, while m_Vol1 keeps the raw reading.
                            m_Vol1 = isl95858.getVolReg(Convert.ToInt32(DEVICE_SLAVE_ADDRESS.VOL1_SLV), (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                        }
                        else
                        {
                            //***   20140306, 只在CPU Vcore Voltage沒有改的時候，才用硬體讀的值   ***//
                            if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                            {
                                // The BIOS setting is consulted only while the VOL/CPU flag is not
                                // "on". setVol turns that flag on after writing core voltage, and
                                // from then on getVCoreOffset supplies the value. tmpBool, filled
                                // by GetBIOSC, decides whether tmp is parsed.
                                tmp = Class_MSIBIOSDataService.GetBIOSC(ref listBIOSModuleName, "CPU Core Voltage ", "Overclocking", ref tmpBool);
                                if (tmpBool)
                                {
                                    try
                                    {
                                        int tmpValue = (int)Class_LogMessage.StringToInt(tmp);
                                        // A positive BIOS number is scaled by 100 into table
                                        // units, so 1250 becomes 125000, which returns as 1.25.
                                        // Zero, a negative number, a parse exception or a missing
                                        // setting all fall back to getVCoreOffset.
                                        m_Vol1 = tmpValue > 0 ? tmpValue * 100 : getVCoreOffset();
                                    }
                                    catch (Exception ex)
                                    {
                                        m_Vol1 = getVCoreOffset();
                                    }
                                }
                                else
                                {
                                    m_Vol1 = getVCoreOffset();
                                }
                            }
                            else
                            {
                                m_Vol1 = getVCoreOffset();
                            }
                            //***   20140821, modify for WHLK Device Fundamentals Memory   ***//
                            pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];
                        }
                    }
                    rtn = m_Vol1;
                    break;

                case (int)VOLTAGE_INDEX.VOL2:
                    if (bHWAction && (SystemInfor((int)VOLTAGE_INDEX.VOL2) != ""))
                    {
                        Vol_Word = Convert.ToByte(Class_MSISMBService.ByteRead(Convert.ToInt32(DEVICE_SLAVE_ADDRESS.VOL2_SLV), (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        // A raw 0 is read as code 128, the first up-branch code of Vol2 (110000,
                        // 1.10 V). setVol writes code 128 as 0, so a write and a later read agree.
                        Vol_Word = Vol_Word == 0 ? (byte)128 : Vol_Word;
                        // A code missing from Vol2ToSMBVal gives pos1 = -1, and m_Vol2 then keeps
                        // its previous value.
                        pos1 = vt.Vol2ToSMBVal.IndexOf(Vol_Word);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    rtn = m_Vol2;
                    break;

                case (int)VOLTAGE_INDEX.VOL3:
                    if (bHWAction && (SystemInfor((int)VOLTAGE_INDEX.VOL3) != ""))
                    {
                        Vol_Word = Convert.ToByte(Class_MSISMBService.ByteRead(Convert.ToInt32(DEVICE_SLAVE_ADDRESS.VOL3_SLV), (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        // This regulator folds the other way: a raw 128 is read as code 0, which
                        // starts Vol3's up branch at index 35 (95000). Vol3 has no entry for code
                        // 128 itself.
                        Vol_Word = Vol_Word == 128 ? (byte)0 : Vol_Word;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(Vol_Word);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    rtn = m_Vol3;
                    break;

                case (int)VOLTAGE_INDEX.VOL4:
                    if (bHWAction && (SystemInfor((int)VOLTAGE_INDEX.VOL4) != ""))
                    {
                        Vol_Word = Convert.ToByte(Class_MSISMBService.ByteRead(Convert.ToInt32(DEVICE_SLAVE_ADDRESS.VOL4_SLV), (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        // Same 128-to-0 folding as VOL3; code 0 sits at index 40 of Vol4 with
                        // value 100000.
                        Vol_Word = Vol_Word == 128 ? (byte)0 : Vol_Word;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(Vol_Word);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    rtn = m_Vol4;
                    break;
                case (int)VOLTAGE_INDEX.VOL5:
                    if (bHWAction && (SystemInfor((int)VOLTAGE_INDEX.VOL5) != ""))
                    {
                        Vol_Word = Convert.ToByte(Class_MSISMBService.ByteRead(Convert.ToInt32(DEVICE_SLAVE_ADDRESS.VOL5_SLV), (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        // Code 0 sits at index 60 of Vol5, value 120000.
                        Vol_Word = Vol_Word == 128 ? (byte)0 : Vol_Word;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(Vol_Word);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    rtn = m_Vol5;
                    break;

                //***   20140227, add for new chip   ***//
                case (int)VOLTAGE_INDEX.VOL6:
                    if (bHWAction && (SystemInfor((int)VOLTAGE_INDEX.VOL6) != ""))
                    {
                        Vol_Word = Convert.ToByte(Class_MSISMBService.ByteRead(Convert.ToInt32(DEVICE_SLAVE_ADDRESS.VOL6_SLV), (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        // Folds raw 0 to code 128 like VOL2; code 128 is index 15 of Vol6, value
                        // 150000.
                        Vol_Word = Vol_Word == 0 ? (byte)128 : Vol_Word;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(Vol_Word);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    rtn = m_Vol6;
                    break;

                #region REFVOL

                case (int)VOLTAGE_INDEX.REFVOL1:
                    if (bHWAction && (SystemInfor((int)VOLTAGE_INDEX.REFVOL1) != ""))
                    {
                        Vol_Word = Convert.ToByte(Class_MSISMBService.ByteRead(Convert.ToInt32(DEVICE_SLAVE_ADDRESS.REFVOL1_SLV), (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        // Raw 128 folds to code 0, which is index 126 of DDRRef with value 250000.
                        Vol_Word = Vol_Word == 128 ? (byte)0 : Vol_Word;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(Vol_Word);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    rtn = m_RefVol1;
                    break;

                case (int)VOLTAGE_INDEX.REFVOL2:
                    if (bHWAction && (SystemInfor((int)VOLTAGE_INDEX.REFVOL2) != ""))
                    {
                        Vol_Word = Convert.ToByte(Class_MSISMBService.ByteRead(Convert.ToInt32(DEVICE_SLAVE_ADDRESS.REFVOL2_SLV), (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        // REFVOL2 and REFVOL3 both decode through the DDRRef2 lists.
                        // buildRefVolTable2 derives those lists from a Vol6 entry, so the position
                        // of a given code moves whenever they are rebuilt.
                        Vol_Word = Vol_Word == 0 ? (byte)128 : Vol_Word;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(Vol_Word);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    rtn = m_RefVol2;
                    break;

                case (int)VOLTAGE_INDEX.REFVOL3:
                    if (bHWAction && (SystemInfor((int)VOLTAGE_INDEX.REFVOL3) != ""))
                    {
                        Vol_Word = Convert.ToByte(Class_MSISMBService.ByteRead(Convert.ToInt32(DEVICE_SLAVE_ADDRESS.REFVOL3_SLV), (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        Vol_Word = Vol_Word == 0 ? (byte)128 : Vol_Word;
                        // Reads the DDRRef2 lists into m_RefVol3; the DDRRef3 lists that
                        // buildRefVolTable3 fills are not consulted here.
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(Vol_Word);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    rtn = m_RefVol3;
                    break;

                case (int)VOLTAGE_INDEX.REFVOL4:
                    if (bHWAction && (SystemInfor((int)VOLTAGE_INDEX.REFVOL4) != ""))
                    {
                        Vol_Word = Convert.ToByte(Class_MSISMBService.ByteRead(Convert.ToInt32(DEVICE_SLAVE_ADDRESS.REFVOL4_SLV), (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        Vol_Word = Vol_Word == 128 ? (byte)0 : Vol_Word;
                        // Same 128-to-0 folding as VOL4, on the DDRRef4 lists, where code 0 is
                        // index 40 with 100000; REFVOL6, 7 and 8 below repeat this on their own
                        // lists.
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(Vol_Word);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    rtn = m_RefVol4;
                    break;

                case (int)VOLTAGE_INDEX.REFVOL5:
                    if (bHWAction && (SystemInfor((int)VOLTAGE_INDEX.REFVOL5) != ""))
                    {
                        //***   20140401, add for new ISL platform   ***//
                        if (bSupportISL)
                        {
                            // GT voltage mirrors core voltage: the ISL path reads the REFVOL5 pair
                            // and matches the value exactly in DDRRef5.
                            m_RefVol5 = isl95858.getVolReg(Convert.ToInt32(DEVICE_SLAVE_ADDRESS.REFVOL5_SLV), (int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT);
                            pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                        }
                        else
                        {
                            //***   20140306, 只在GPU Voltage沒有改的時候，才用硬體讀的值   ***//
                            if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                            {
                                // Falls back like VOL1, but keyed on the VOL/GPU flag and the BIOS
                                // setting "CPU GT Voltage ", passed with its trailing space, with
                                // getGTOffset as the default. setVol turns the GPU flag on after
                                // writing GT voltage.
                                tmp = Class_MSIBIOSDataService.GetBIOSC(ref listBIOSModuleName, "CPU GT Voltage ", "Overclocking", ref tmpBool);
                                if (tmpBool)
                                {
                                    try
                                    {
                                        int tmpValue = (int)Class_LogMessage.StringToInt(tmp);
                                        m_RefVol5 = tmpValue > 0 ? tmpValue * 100 : getGTOffset();
                                    }
                                    catch (Exception ex)
                                    {
                                        m_RefVol5 = getGTOffset();
                                    }
                                }
                                else
                                {
                                    m_RefVol5 = getGTOffset();
                                }
                            }
                            else
                            {
                                m_RefVol5 = getGTOffset();
                            }
                            // Snapped to the DDRRef5 entry GetVoltageDiscount ranks first, exactly
                            // as for Vol1. DDRRef5 has the same layout: -1, then 60000 to 155000
                            // in steps of 500.
                            pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }
                    rtn = m_RefVol5;
                    break;

                case (int)VOLTAGE_INDEX.REFVOL6:
                    if (bHWAction && (SystemInfor((int)VOLTAGE_INDEX.REFVOL6) != ""))
                    {
                        Vol_Word = Convert.ToByte(Class_MSISMBService.ByteRead(Convert.ToInt32(DEVICE_SLAVE_ADDRESS.REFVOL6_SLV), (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        Vol_Word = Vol_Word == 128 ? (byte)0 : Vol_Word;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(Vol_Word);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    rtn = m_RefVol6;
                    break;

                case (int)VOLTAGE_INDEX.REFVOL7:
                    if (bHWAction && (SystemInfor((int)VOLTAGE_INDEX.REFVOL7) != ""))
                    {
                        Vol_Word = Convert.ToByte(Class_MSISMBService.ByteRead(Convert.ToInt32(DEVICE_SLAVE_ADDRESS.REFVOL7_SLV), (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        Vol_Word = Vol_Word == 128 ? (byte)0 : Vol_Word;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(Vol_Word);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    rtn = m_RefVol7;
                    break;

                case (int)VOLTAGE_INDEX.REFVOL8:
                    if (bHWAction && (SystemInfor((int)VOLTAGE_INDEX.REFVOL8) != ""))
                    {
                        Vol_Word = Convert.ToByte(Class_MSISMBService.ByteRead(Convert.ToInt32(DEVICE_SLAVE_ADDRESS.REFVOL8_SLV), (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        Vol_Word = Vol_Word == 128 ? (byte)0 : Vol_Word;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(Vol_Word);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    rtn = m_RefVol8;
                    break;
                #endregion

                #region VolOffset

                //***   20140227, add for new chip   ***//
                case (int)VOLTAGE_INDEX.VOLOFFSET1:
                    if (bHWAction && (SystemInfor((int)VOLTAGE_INDEX.VOLOFFSET1) != ""))
                    {
                        // Offset kinds reach getVolOffset out of order: VOLOFFSET1 goes to 0,
                        // VOLOFFSET2 to 2, VOLOFFSET3 to 1, then 3, 4 and 5. setVol uses the same
                        // mapping, so changing only one side would read and write different
                        // offsets.
                        m_VolOffset1 = getVolOffset(0);
                        // The float is truncated to int for an exact match in VolOffset1, whose
                        // entries are multiples of 100.
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    rtn = m_VolOffset1;
                    break;

                case (int)VOLTAGE_INDEX.VOLOFFSET2:
                    if (bHWAction && (SystemInfor((int)VOLTAGE_INDEX.VOLOFFSET2) != ""))
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    rtn = m_VolOffset2;
                    break;

                case (int)VOLTAGE_INDEX.VOLOFFSET3:
                    if (bHWAction && (SystemInfor((int)VOLTAGE_INDEX.VOLOFFSET3) != ""))
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    rtn = m_VolOffset3;
                    break;

                case (int)VOLTAGE_INDEX.VOLOFFSET4:
                    if (bHWAction && (SystemInfor((int)VOLTAGE_INDEX.VOLOFFSET4) != ""))
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    rtn = m_VolOffset4;
                    break;

                case (int)VOLTAGE_INDEX.VOLOFFSET5:
                    if (bHWAction && (SystemInfor((int)VOLTAGE_INDEX.VOLOFFSET5) != ""))
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    rtn = m_VolOffset5;
                    break;

                case (int)VOLTAGE_INDEX.VOLOFFSET6:
                    if (bHWAction && (SystemInfor((int)VOLTAGE_INDEX.VOLOFFSET6) != ""))
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    rtn = m_VolOffset6;
                    break;

                #endregion

                #region SensorParam

                case (int)VOLTAGE_INDEX.HW_Vol1:
                    if (bHWAction && (SystemInfor((int)VOLTAGE_INDEX.HW_Vol1) != ""))
                    {
                        // HW_Vol1 is read once; the monitor kinds below retry.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    }
                    // Monitor readings are multiplied by 100 so that the common division leaves a
                    // factor of 1/1000: a reading of 1200 returns 1.2.
                    rtn = m_HWVol1 * 100;
                    break;

                case (int)VOLTAGE_INDEX.HW_Vol2:
                    if (bHWAction && (SystemInfor((int)VOLTAGE_INDEX.HW_Vol2) != ""))
                    {
                        // Retries while the reading is zero or negative. The read runs at count 0
                        // through 6, so at most seven reads, and the last one is kept even if it
                        // is still not positive. HW_Vol2 and HW_Vol5 double the reading before the
                        // check.
                        int count = 0;
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                            if (count > 5)
                                break;
                            count++;
                        } while (m_HWVol2 <= 0);
                    }
                    rtn = m_HWVol2 * 100;
                    break;

                case (int)VOLTAGE_INDEX.HW_Vol3:
                    if (bHWAction && (SystemInfor((int)VOLTAGE_INDEX.HW_Vol3) != ""))
                    {
                        int count = 0;
                        do
                        {
                            // HW_Vol3, HW_Vol6 and HW_Vol7 all read channel number 134, each into
                            // its own cache field.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (count > 5)
                                break;
                            count++;
                        } while (m_HWVol3 <= 0);
                    }
                    rtn = m_HWVol3 * 100;
                    break;

                case (int)VOLTAGE_INDEX.HW_Vol4:
                    if (bHWAction && (SystemInfor((int)VOLTAGE_INDEX.HW_Vol4) != ""))
                    {
                        int count = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                            if (count > 5)
                                break;
                            count++;
                        } while (m_HWVol4 <= 0);
                    }
                    rtn = m_HWVol4 * 100;
                    break;

                case (int)VOLTAGE_INDEX.HW_Vol5:
                    if (bHWAction && (SystemInfor((int)VOLTAGE_INDEX.HW_Vol5) != ""))
                    {
                        int count = 0;
                        do
                        {
                            // Doubled like HW_Vol2. SystemInfor gives HW_Vol5, HW_Vol6 and HW_Vol7
                            // no label, so in this class their branches return the cached value
                            // without a read.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(128) * 2;
                            if (count > 5)
                                break;
                            count++;
                        } while (m_HWVol5 <= 0);
                    }
                    rtn = m_HWVol5 * 100;
                    break;

                case (int)VOLTAGE_INDEX.HW_Vol6:
                    if (bHWAction && (SystemInfor((int)VOLTAGE_INDEX.HW_Vol6) != ""))
                    {
                        int count = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (count > 5)
                                break;
                            count++;
                        } while (m_HWVol6 <= 0);
                    }
                    rtn = m_HWVol6 * 100;
                    break;

                case (int)VOLTAGE_INDEX.HW_Vol7:
                    if (bHWAction && (SystemInfor((int)VOLTAGE_INDEX.HW_Vol7) != ""))
                    {
                        int count = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (count > 5)
                                break;
                            count++;
                        } while (m_HWVol7 <= 0);
                    }
                    rtn = m_HWVol7 * 100;
                    break;

                #endregion

            }

            rtn /= 100000.0f;
            return rtn;
        }

        /// <summary>
        /// Returns the list position of the kind's default as a double. It is -1 when the default
        /// is missing, the list is empty or Vol has no case. Defaults are fixed codes or values.
        /// The ring, CPU and GPU ratio defaults are the exception: they come from CPU or memory
        /// reads.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double rtn = -1.0f;
            switch (Vol)
            {
                case (int)VOLTAGE_INDEX.RING_RATIO:
                    float rGT = 0;
                    rGT = getDefaultRingMutilper();
                    // Multipliers 0 and 83 report position 0. Any other multiplier is cast to int
                    // before the lookup, dropping any fraction.
                    if ((int)rGT == 0 || (int)rGT == 83)
                    {
                        rtn = 0.0;
                    }
                    else
                    {
                        rtn = vt.RingRatio.IndexOf((int)rGT);
                    }
                    break;
                case (int)VOLTAGE_INDEX.RATIO:
                    int ratio0 = 0;
                    int ratio1 = 0;
                    // Only ratio0 of the pair is used; its position in Multiplier becomes the
                    // default.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref ratio0, ref ratio1);
                    rtn = 0.0 + vt.Multiplier.IndexOf(ratio0);
                    break;

                // Case 0 handles the GPU ratio by reading a fixed memory address and finding the
                // value in GPURatio. This class answers "1" for SUPPORT_GPU_RATIO, so the read
                // runs. If the gate answered "", rtn would stay -1.
                case 0:
                    if (SystemInfor((int)SYSTEM_INFOR_TYPE.SUPPORT_GPU_RATIO) != "")
                    {
                        int YYY = 0;
                        YYY = Class_PELRAVELCommService.readMemory(0xFEDC0818);
                        rtn = 0.0 + vt.GPURatio.IndexOf(YYY);
                    }
                    break;

                case (int)VOLTAGE_INDEX.VOL1:
                    long vol1 = 1200 * 100;	// Intel Vcc=1.200
                    // buildVolTable1 puts -1 first, so once Vol1 exists this test holds. The
                    // default is then index 0, the -1 placeholder, rather than the 120000 entry at
                    // index 121. An empty Vol1 makes this indexer throw.
                    if (vt.Vol1[0] < 0)
                        vol1 = -1;
                    rtn = 0.0 + vt.Vol1.IndexOf(vol1);
                    break;
                case (int)VOLTAGE_INDEX.VOL2:
                    // Code 128 follows the 50 down-branch codes, so it is index 50, the 110000
                    // entry.
                    rtn = 0.0 + vt.Vol2ToSMBVal.IndexOf(128);
                    break;
                case (int)VOLTAGE_INDEX.VOL3:
                    // Code 0 follows 35 down-branch codes: index 35, value 95000. VOL4 and VOL5
                    // below give index 40 (100000) and index 60 (120000).
                    rtn = 0.0 + vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case (int)VOLTAGE_INDEX.VOL4:
                    rtn = 0.0 + vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)VOLTAGE_INDEX.VOL5:
                    rtn = 0.0 + vt.Vol5ToSMBVal.IndexOf(0);
                    break;

                    //***   20140227, add for new chip   ***//
                case (int)VOLTAGE_INDEX.VOL6:
                    // Code 128 follows 15 down-branch codes: index 15, value 150000.
                    rtn = 0.0 + vt.Vol6ToSMBVal.IndexOf(128);
                    break;

                case (int)VOLTAGE_INDEX.REFVOL1:
                    // Index 126, value 250000, after the 126 codes from 254 down to 129.
                    rtn = 0.0 + vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)VOLTAGE_INDEX.REFVOL2:
                case (int)VOLTAGE_INDEX.REFVOL3:
                    // Both kinds take the position of code 128 in DDRRef2ToSMBVal.
                    // buildRefVolTable2 places that code right after the down branch, with value
                    // rGT; for rGT 67500 it is index 111.
                    rtn = 0.0 + vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;
                case (int)VOLTAGE_INDEX.REFVOL4:
                    // Index 40, value 100000, as for VOL4.
                    rtn = 0.0 + vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;

                case (int)VOLTAGE_INDEX.REFVOL5:
                    long vol5 = 1000 * 100; //1.000
                    // Same rule as VOL1: buildRefVolTable5 starts with -1, so the default resolves
                    // to index 0, while 100000 itself sits at index 81.
                    if (vt.DDRRef5[0] < 0)
                        vol5 = -1;
                    rtn = 0.0 + vt.DDRRef5.IndexOf(vol5);
                    break;

                //***   20140227, add for new chip   ***//
                case (int)VOLTAGE_INDEX.REFVOL6:
                    rtn = 0.0 + vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;

                case (int)VOLTAGE_INDEX.REFVOL7:
                    rtn = 0.0 + vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;

                case (int)VOLTAGE_INDEX.REFVOL8:
                    rtn = 0.0 + vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;

                //***   20140227, add for new chip   ***//
                case (int)VOLTAGE_INDEX.VOLOFFSET1:
                case (int)VOLTAGE_INDEX.VOLOFFSET2:
                case (int)VOLTAGE_INDEX.VOLOFFSET3:
                case (int)VOLTAGE_INDEX.VOLOFFSET4:
                case (int)VOLTAGE_INDEX.VOLOFFSET5:
                case (int)VOLTAGE_INDEX.VOLOFFSET6:
                    // All six offset kinds look in VolOffset2, where 0 is the first entry. The
                    // default is index 0 if that list was built and -1 if not.
                    rtn = 0.0 + vt.VolOffset2.IndexOf(0);
                    break;
            }
            return rtn;
        }
        
        /// <summary>
        /// True when the entry at pos in the kind's list is at or above its upper threshold; FSB
        /// also warns below its lower one. pos must be a valid index, or the indexer throws.
        /// Example: Vol1 index 153 holds 136000, equal to Vol1_Upper, so it and every later index
        /// warn.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool ans = false;
            switch (Vtype)
            {
                case (int)VOLTAGE_INDEX.FSB:
                    // FSB is the only two-sided band: values above 103 or below 97 warn, and the
                    // bounds themselves do not, unlike the >= tests below.
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        ans = true;
                    break;

                case (int)VOLTAGE_INDEX.VOL1:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        ans = true;
                    break;
                case (int)VOLTAGE_INDEX.VOL2:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        ans = true;
                    break;
                case (int)VOLTAGE_INDEX.VOL3:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        ans = true;
                    break;
                case (int)VOLTAGE_INDEX.VOL4:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        ans = true;
                    break;
                case (int)VOLTAGE_INDEX.VOL5:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        ans = true;
                    break;

                //***   20140227, add for new chip   ***//
                case (int)VOLTAGE_INDEX.VOL6:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        ans = true;
                    break;

                case (int)VOLTAGE_INDEX.REFVOL1:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        ans = true;
                    break;
                case (int)VOLTAGE_INDEX.REFVOL2:
                // REFVOL2 and REFVOL3 share the DDRRef2 list and the RefVol2_Upper limit.
                case (int)VOLTAGE_INDEX.REFVOL3:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        ans = true;
                    break;
                case (int)VOLTAGE_INDEX.REFVOL4:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        ans = true;
                    break;
                case (int)VOLTAGE_INDEX.REFVOL5:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        ans = true;
                    break;
                //***   20140227, add for new chip   ***//
                case (int)VOLTAGE_INDEX.REFVOL6:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        ans = true;
                    break;

                case (int)VOLTAGE_INDEX.REFVOL7:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        ans = true;
                    break;

                case (int)VOLTAGE_INDEX.REFVOL8:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        ans = true;
                    break;

                //***   20140227, add for new chip   ***//
                case (int)VOLTAGE_INDEX.VOLOFFSET1:
                // Offsets are grouped. Kinds 1 and 2 check VolOffset2 against 5000, kind 3 checks
                // VolOffset3 against 10000, and kinds 4 to 6 check VolOffset4 against 20000. With
                // entries of i*100, the first warning positions are 50, 100 and 200.
                case (int)VOLTAGE_INDEX.VOLOFFSET2:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        ans = true;
                    break;

                case (int)VOLTAGE_INDEX.VOLOFFSET3:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        ans = true;
                    break;

                case (int)VOLTAGE_INDEX.VOLOFFSET4:
                case (int)VOLTAGE_INDEX.VOLOFFSET5:
                case (int)VOLTAGE_INDEX.VOLOFFSET6:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        ans = true;
                    break;
            }
            return ans;
        }

        /// <summary>
        /// Gives a position range per kind. minIndex is 0 for every voltage and offset kind.
        /// maxIndex is the position of the entry GetVoltageDiscount ranks first against the upper
        /// threshold. FSB uses the exact positions of its two bounds instead. A Vtype with no case
        /// leaves both ref arguments as passed in.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string tmp;
            int index = 0;

            switch (Vtype)
            {
                case (int)VOLTAGE_INDEX.FSB:
                    // Exact lookups; a bound missing from FSB falls back to the first or the last
                    // index.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)VOLTAGE_INDEX.VOL1:
                    tmp = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    index = (int)Convert.ToDouble(tmp);
                    if (vt.Vol1.IndexOf(index) > -1)
                        maxIndex = vt.Vol1.IndexOf(index);
                    else
                        maxIndex = 0;
                    // For voltages, a chosen value that cannot be found after the int cast sends
                    // maxIndex to 0.
                    minIndex = 0;
                    break;
                case (int)VOLTAGE_INDEX.VOL2:
                    index = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf(index) > -1)
                        maxIndex = vt.Vol2.IndexOf(index);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)VOLTAGE_INDEX.VOL3:
                    index = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(index) > -1)
                        maxIndex = vt.Vol3.IndexOf(index);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)VOLTAGE_INDEX.VOL4:
                    index = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(index) > -1)
                        maxIndex = vt.Vol4.IndexOf(index);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)VOLTAGE_INDEX.VOL5:
                    index = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(index) > -1)
                        maxIndex = vt.Vol5.IndexOf(index);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                //***   20140227, add for new chip   ***//
                case (int)VOLTAGE_INDEX.VOL6:
                    index = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(index) > -1)
                        maxIndex = vt.Vol6.IndexOf(index);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                #region REFVOL
                case (int)VOLTAGE_INDEX.REFVOL1:
                    // DDRRef's 281000 threshold lies on its 1000 step, at index 157 (31 codes past
                    // the up-branch start at 126).
                    index = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(index) > -1)
                        maxIndex = vt.DDRRef.IndexOf(index);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)VOLTAGE_INDEX.REFVOL2:
                case (int)VOLTAGE_INDEX.REFVOL3:
                    // DDRRef2's contents depend on the Vol6 entry used when it was built, so this
                    // maximum can move between rebuilds.
                    index = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    if (vt.DDRRef2.IndexOf(index) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(index);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)VOLTAGE_INDEX.REFVOL4:
                    index = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    if (vt.DDRRef4.IndexOf(index) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(index);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)VOLTAGE_INDEX.REFVOL5:
                    index = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(index) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(index);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                //***   20140227, add for new chip   ***//
                case (int)VOLTAGE_INDEX.REFVOL6:
                    index = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    if (vt.DDRRef6.IndexOf(index) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(index);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)VOLTAGE_INDEX.REFVOL7:
                    index = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    if (vt.DDRRef7.IndexOf(index) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(index);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)VOLTAGE_INDEX.REFVOL8:
                    index = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                    if (vt.DDRRef8.IndexOf(index) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(index);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                #endregion

                //***   20140227, add for new chip   ***//
                case (int)VOLTAGE_INDEX.VOLOFFSET1:
                case (int)VOLTAGE_INDEX.VOLOFFSET2:
                    // VOLOFFSET1 and 2 use VolOffset1 and its 5000 threshold here, while
                    // IsWarningLevel checks them on VolOffset2; both lists hold i*100. For
                    // offsets, a missing value falls back to the last index instead of 0.
                    index = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf(index) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(index);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;

                case (int)VOLTAGE_INDEX.VOLOFFSET3:
                    index = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    if (vt.VolOffset3.IndexOf(index) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(index);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;

                case (int)VOLTAGE_INDEX.VOLOFFSET4:
                case (int)VOLTAGE_INDEX.VOLOFFSET5:
                case (int)VOLTAGE_INDEX.VOLOFFSET6:
                    index = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf(index) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(index);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Fills Vol1 with a -1 placeholder followed by 60000 to 155000 in steps of 500, 192
        /// entries in all. getVolDefault relies on that placeholder being at index 0. The do-while
        /// stops only when Val equals end exactly, so end minus start must stay a multiple of 500.
        /// </summary>
        void buildVolTable1()
        {

            //***   20140228, add for new chip following QA xls   ***//
            long start = 60000;
            long end = 155000;
            long Val = 0;
            int i = 0;
            //***   20140331, modify for foolproof lable   ***//
            vt.Vol1.Add(-1);
            do
            {
                Val = start + 500 * i;
                vt.Vol1.Add(Val);
                i++;
            } while (Val != end);
        }

        /// <summary>
        /// Codes 50 down to 1 map to 60000 up to 109000, then codes 128 to 218 map to 110000 up to
        /// 200000, 1000 per code; 141 entries. Values rise with position while codes fall and then
        /// jump, so the rest of the class compares positions, not codes. For code 20:
        /// (20-50)*49000/(-49) = 30000, giving 90000.
        /// </summary>
        void buildVolTable2()
        {
            int low_branch = 50;
            int up_branch = 128;
            //down, from 50 to 1
            for (long i = low_branch; i >= 1; i--)
            {
                vt.Vol2ToSMBVal.Add((int)i);
                vt.Vol2.Add(60000 + Math.Abs((i - 50) * (109000 - 60000) / (-49)));
            }
            // up, from 128 to 218
            for (long i = up_branch; i <= 218; i++)
            {
                vt.Vol2ToSMBVal.Add((int)i);
                vt.Vol2.Add(110000 + Math.Abs((i - 128) * (200000 - 110000) / 90));
            }
        }

        /// <summary>
        /// Codes 163 down to 129 give 60000 to 94000, and codes 0 to 105 give 95000 to 200000, in
        /// 1000 steps; 141 entries. Code 128 has no entry, while code 0 does, which is what
        /// getVol's 128-to-0 folding lands on.
        /// </summary>
        void buildVolTable3()
        {
            int low_branch = 163;
            int up_branch = 0;
            //down, from 163 to 129
            for (long i = low_branch; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add((int)i);
                vt.Vol3.Add(60000 + Math.Abs((i - 163) * (94000 - 60000) / (-34)));
            }
            // up, from 0x00 to 0x69
            for (long i = up_branch; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add((int)i);
                vt.Vol3.Add(95000 + Math.Abs(i * (200000 - 95000) / 105));
            }
        }

        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000 and codes 0 to 100 give 100000 to 200000; 141
        /// entries, with code 0 at index 40. buildRefVolTable4, 6, 7 and 8 build the same shape on
        /// their own lists.
        /// </summary>
        void buildVolTable4()
        {
            int low_branch = 168;
            int up_branch = 0;
            //down, from 168 to 129
            for (long i = low_branch; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add((int)i);
                vt.Vol4.Add(60000 + Math.Abs((i - 168) * (99000 - 60000) / (-39)));
            }
            // up, from 0x00 to 0x64
            for (long i = up_branch; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add((int)i);
                vt.Vol4.Add(100000 + Math.Abs(i * (200000 - 100000) / 100));
            }
        }

        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000, and codes 0 to 80 give 120000 to 200000; 141
        /// entries, with code 0 at index 60. For code 150: (150-188)*59000/(-59) = 38000, giving
        /// 98000.
        /// </summary>
        void buildVolTable5()
        {
            int low_branch = 188;
            int up_branch = 0;
            //down, from 188 to 129
            for (long i = low_branch; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add((int)i);

                vt.Vol5.Add(60000 + Math.Abs((i - 188) * (119000 - 60000) / (-59)));
            }
            // up, from 0x00 to 0x50
            for (long i = up_branch; i <= 80; i++)
            {
                vt.Vol5ToSMBVal.Add((int)i);
                vt.Vol5.Add(120000 + Math.Abs(i * (200000 - 120000) / 80));
            }
        }

        //***   20140227, add for new chip   ***//
        void buildVolTable6()
        {
            // Codes 15 down to 1 give 135000 to 149000, and codes 128 to 158 give 150000 to
            // 180000; 46 entries. Vol6_Upper equals the last value, so only the final position
            // warns.
            int low_branch = 15;
            int up_branch = 128;
            //down, from 15 to 1
            for (long i = low_branch; i >= 1; i--)
            {
                vt.Vol6ToSMBVal.Add((int)i);
                vt.Vol6.Add(135000 + Math.Abs((i - 15) * (149000 - 135000) / (-14)));
            }
            // up, from 128 to 158
            for (long i = up_branch; i <= 158; i++)
            {
                vt.Vol6ToSMBVal.Add((int)i);
                vt.Vol6.Add(150000 + Math.Abs((i - 128) * (180000 - 150000) / 30));
            }
        }

        //***   20140227, add for new chip   ***//
        void buildVolOffsetTable1()
        {
            // Code i pairs with value i*100 for i from 0 to 990, 991 entries covering 0 to 99000;
            // the five offset builders below repeat this on their own lists.
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100);
            }
        }

        //***   20140227, add for new chip   ***//
        void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                // setVol passes the value from this list, not the code, to setVolOffset.
                vt.VolOffset2.Add(i * 100);
            }
        }

        //***   20140227, add for new chip   ***//
        void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100);
            }
        }

        //***   20140227, add for new chip   ***//
        void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100);
            }
        }

        //***   20140227, add for new chip   ***//
        void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100);
            }
        }

        //***   20140227, add for new chip   ***//
        void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
            }
        }

        /// <summary>
        /// Fills the lists for one kind. Ratio tables are built only while empty, so repeated calls
        /// keep the first result, while FSB is handed to BuildFSBTable on every call. Voltage and
        /// offset lists are built only when SystemInfor gives the kind a label. Their builders
        /// append without clearing, except buildRefVolTable2. Kinds without a case, and the last
        /// five listed, do nothing.
        /// </summary>
        void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)VOLTAGE_INDEX.GPU_RATIO:
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)VOLTAGE_INDEX.RING_RATIO:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)VOLTAGE_INDEX.RATIO:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)VOLTAGE_INDEX.FSB:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;


                /*   ***20140303, modify for new chip following QA suggest, 只要顯示CPU corevoltage即可   ***/
                case (int)VOLTAGE_INDEX.VOL1:
                    // VOL1's label requires "Z1" in sMB, so on other boards Vol1 stays empty.
                    if (SystemInfor((int)VOLTAGE_INDEX.VOL1) != "")
                        buildVolTable1();
                    break;

                case (int)VOLTAGE_INDEX.VOL2:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOL2) != "")
                        buildVolTable2();
                    break;

                case (int)VOLTAGE_INDEX.VOL3:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOL3) != "")
                        buildVolTable3();
                    break;

                // This class's SystemInfor returns "" for VOL4, REFVOL1 to REFVOL4, REFVOL6 and
                // every offset kind. Their builders are therefore not reached through this switch.
                case (int)VOLTAGE_INDEX.VOL4:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOL4) != "")
                        buildVolTable4();
                    break;

                case (int)VOLTAGE_INDEX.VOL5:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOL5) != "")
                        buildVolTable5();
                    break;

                //***   20140227, add for new chip   ***//
                case (int)VOLTAGE_INDEX.VOL6:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOL6) != "")
                        buildVolTable6();
                    break;

                //***   20140227, add for new chip   ***//
                case (int)VOLTAGE_INDEX.REFVOL1:
                    if (SystemInfor((int)VOLTAGE_INDEX.REFVOL1) != "")
                        buildRefVolTable();
                    break;
                case (int)VOLTAGE_INDEX.REFVOL2:
                    if (SystemInfor((int)VOLTAGE_INDEX.REFVOL2) != "")
                        buildRefVolTable2();
                    break;
                case (int)VOLTAGE_INDEX.REFVOL3:
                    if (SystemInfor((int)VOLTAGE_INDEX.REFVOL3) != "")
                        buildRefVolTable3();
                    break;
                case (int)VOLTAGE_INDEX.REFVOL4:
                    if (SystemInfor((int)VOLTAGE_INDEX.REFVOL4) != "")
                        buildRefVolTable4();
                    break;
                case (int)VOLTAGE_INDEX.REFVOL5:
                    if (SystemInfor((int)VOLTAGE_INDEX.REFVOL5) != "")
                        buildRefVolTable5();
                    break;
                //***   20140227, add for new chip   ***//
                case (int)VOLTAGE_INDEX.REFVOL6:
                    if (SystemInfor((int)VOLTAGE_INDEX.REFVOL6) != "")
                        buildRefVolTable6();
                    break;

                case (int)VOLTAGE_INDEX.REFVOL7:
                    if (SystemInfor((int)VOLTAGE_INDEX.REFVOL7) != "")
                        buildRefVolTable7();
                    break;

                case (int)VOLTAGE_INDEX.REFVOL8:
                    if (SystemInfor((int)VOLTAGE_INDEX.REFVOL8) != "")
                        buildRefVolTable8();
                    break;

                case (int)VOLTAGE_INDEX.VOLOFFSET1:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLOFFSET1) != "")
                        buildVolOffsetTable1();
                    break;

                case (int)VOLTAGE_INDEX.VOLOFFSET2:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLOFFSET2) != "")
                        buildVolOffsetTable2();
                    break;

                case (int)VOLTAGE_INDEX.VOLOFFSET3:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLOFFSET3) != "")
                        buildVolOffsetTable3();
                    break;

                case (int)VOLTAGE_INDEX.VOLOFFSET4:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLOFFSET4) != "")
                        buildVolOffsetTable4();
                    break;

                case (int)VOLTAGE_INDEX.VOLOFFSET5:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLOFFSET5) != "")
                        buildVolOffsetTable5();
                    break;

                case (int)VOLTAGE_INDEX.VOLOFFSET6:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLOFFSET6) != "")
                        buildVolOffsetTable6();
                    break;

                case (int)VOLTAGE_INDEX.SM_BIOS_FATAN:
                    {
                        string tmp;
                        // Appends 50 strings, "100 rpm" up to "5000 rpm", to csFanThreshold on
                        // each call.
                        for (int i = 1; i <= 50; i++)
                        {
                            tmp = (i * 100).ToString() + " rpm";
                            csFanThreshold.Add(tmp);
                        }
                    }
                    break;
                case (int)VOLTAGE_INDEX.SM_BIOS_FATN_CTL:
                // Both fan-control kinds append the same four percentages to the single csFanCtl
                // list, so building both leaves each entry twice.
                case (int)VOLTAGE_INDEX.SM_OC_FATN_CTL:
                    {
                        csFanCtl.Add("100");
                        csFanCtl.Add("75");
                        csFanCtl.Add("50");
                        csFanCtl.Add("25");
                        break;
                    }

                case (int)VOLTAGE_INDEX.GPU_L3:
                    break;
                case (int)VOLTAGE_INDEX.CLOCK_CHIP:
                    break;
                case (int)VOLTAGE_INDEX.BILL:
                    break;
                case (int)VOLTAGE_INDEX.SM_BIOS_PWM_UPPER:
                    break;
                case (int)VOLTAGE_INDEX.SM_OC_PWM_UPPER:
                    break;
            }
        }

        /// <summary>
        /// Codes 254 down to 129 give 124000 to 249000, then codes 0 to 127 give 250000 to 377000,
        /// 1000 per code; 254 entries, with code 0 at index 126.
        /// </summary>
        void buildRefVolTable()
        {
            int low_branch = 254;
            int up_branch = 0;
            //down, from 254 to 129
            for (long i = low_branch; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add((int)i);
                vt.DDRRef.Add(124000 + Math.Abs((i - 254) * (249000 - 124000) / (-125)));
            }
            // up, from 0 to 127
            for (long i = up_branch; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add((int)i);
                vt.DDRRef.Add(250000 + Math.Abs(i * (377000 - 250000) / 127));
            }
        }

        /// <summary>
        /// Rebuilds DDRRef2 around a pivot rGT: half the Vol6 entry at the position getVol reports,
        /// or 60000 if that position is negative. Both lists are cleared first, so it may run again
        /// after Vol6 changes. Vol6 must hold an entry at that position or the indexer throws.
        /// Below the pivot, values rise from 12000 to rGT-500 as codes fall toward 1. From code 128
        /// they run from rGT to 123500, 500 per step.
        /// </summary>
        void buildRefVolTable2()
        {
            int pos1 = 0;
            // Called with code 11 and a hardware read only for the position it writes into pos1;
            // the returned value is discarded.
            getVol(11, ref pos1, true);
            // Example: position 0 holds Vol6's 135000, so rGT is 67500.
            long rGT = pos1 >= 0 ? vt.Vol6[pos1] / 2 : 60000;
            long end_step1 = 1;
            long start_step1 = rGT - 500;
            long start_step2 = 128;
            long end_step2 = rGT;
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            
            //down, from start_step1_pos to 1 , down to rGT-500
            int start_step1_pos = (int)((start_step1 - 12000) / 500) + 1;
            int tmpEndStep1 = start_step1_pos;
            for (long i = start_step1_pos; i >= end_step1; i--)
            {
                // Codes above 127 are clamped to 127. From an rGT of 76000 upward, several
                // down-branch entries share code 127, and IndexOf finds only the first of them.
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : (int)i);
                // Linear interpolation between the branch ends: i = start_step1_pos gives 12000
                // and i = 1 gives start_step1. For rGT 67500 that is 67000, in 500 steps.
                vt.DDRRef2.Add(12000 + Math.Abs((i-tmpEndStep1) * (start_step1 - 12000) / (end_step1-tmpEndStep1)));
            }
            // up, from 128 to 254, from rGT to 123500
            int end_step2_pos = (int)((123500 - end_step2) / 500) + (int)start_step2;
            
            // The up branch ends at code 128 + (123500 - rGT)/500, which is 240 for rGT 67500,
            // giving 113 entries. Codes above 254 are clamped, which happens only for an rGT of
            // 60000 or less, such as the fallback.
            for (long i = start_step2; i <= end_step2_pos; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : (int)i);
                // With rGT 67500 each code adds 56000/112 = 500, so code 200 maps to 67500 +
                // 72*500 = 103500.
                vt.DDRRef2.Add(end_step2 + Math.Abs((i - start_step2) * (123500 - end_step2) / (end_step2_pos - start_step2)));
            }
        }

        /// <summary>
        /// Fills the DDRRef3 lists: codes 96 down to 1 give 12000 to 59500, and codes 128 to 255
        /// give 60000 to 123500, 500 per code; 224 entries. Code 50 maps to 12000 + 46*500 = 35000.
        /// REFVOL3 is read, written and checked through the DDRRef2 lists instead.
        /// </summary>
        void buildRefVolTable3()
        {
            int low_branch = 96;
            int up_branch = 128;
            //down, from 96 to 1           
            for (long i = low_branch; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add((int)i);
                vt.DDRRef3.Add(12000 + Math.Abs((i - 96) * (59500 - 12000) / (-95)));
            }
            // up,  from 128 to 255          
            for (long i = up_branch; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add((int)i);
                vt.DDRRef3.Add(60000 + Math.Abs((i - 128) * (123500 - 60000) / 127));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable4 on the DDRRef4 lists, with code 0 at index 40 and value
        /// 100000.
        /// </summary>
        void buildRefVolTable4()
        {
            int low_branch = 168;
            int up_branch = 0;
            //down, from 168 to 129
            for (long i = low_branch; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add((int)i);
                vt.DDRRef4.Add(60000 + Math.Abs((i - 168) * (99000 - 60000) / (-39)));
            }
            // up, from 0x00 to 0x64
            for (long i = up_branch; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add((int)i);
                vt.DDRRef4.Add(100000 + Math.Abs(i * (200000 - 100000) / 100));
            }
        }

        /// <summary>
        /// Same -1 placeholder and 60000 to 155000 in 500 steps as buildVolTable1, here for GT
        /// voltage. It has 192 entries, and its do-while has the same exact-end rule.
        /// </summary>
        void buildRefVolTable5()
        {
            //***   20140321, modify for new chip following QA suggest   ***//
            long start = 60000;
            long end = 155000;
            long Val = 0;
            int i = 0;
            //***   20140401, modify for foolproof lable   ***//
            vt.DDRRef5.Add(-1);
            do
            {
                Val = start + 500 * i;
                vt.DDRRef5.Add(Val);
                i++;
            } while (Val != end);
        }

        //***   20140227, add for new chip   ***//
        void buildRefVolTable6()
        {
            // Copy of the buildRefVolTable4 layout on the DDRRef6 lists; the next two builders
            // repeat it for DDRRef7 and DDRRef8.
            int low_branch = 168;
            int up_branch = 0;
            //down, from 168 to 129
            for (long i = low_branch; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add((int)i);
                vt.DDRRef6.Add(60000 + Math.Abs((i - 168) * (99000 - 60000) / (-39)));
            }
            // up, from 0x00 to 0x64
            for (long i = up_branch; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add((int)i);
                vt.DDRRef6.Add(100000 + Math.Abs(i * (200000 - 100000) / 100));
            }
        }

        /// <summary>
        /// Same 141-entry layout for DDRRef7, whose code 0 at index 40 is the REFVOL7 default.
        /// </summary>
        void buildRefVolTable7()
        {
            int low_branch = 168;
            int up_branch = 0;
            //down, from 168 to 129
            for (long i = low_branch; i >= 129; i--)
            {
                vt.DDRRef7ToSMBVal.Add((int)i);
                vt.DDRRef7.Add(60000 + Math.Abs((i - 168) * (99000 - 60000) / (-39)));
            }
            // up, from 0x00 to 0x64
            for (long i = up_branch; i <= 100; i++)
            {
                vt.DDRRef7ToSMBVal.Add((int)i);
                vt.DDRRef7.Add(100000 + Math.Abs(i * (200000 - 100000) / 100));
            }
        }

        /// <summary>
        /// Same 141-entry layout for DDRRef8.
        /// </summary>
        void buildRefVolTable8()
        {
            int low_branch = 168;
            int up_branch = 0;
            //down, from 168 to 129
            for (long i = low_branch; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add((int)i);
                vt.DDRRef8.Add(60000 + Math.Abs((i - 168) * (99000 - 60000) / (-39)));
            }
            // up, from 0x00 to 0x64
            for (long i = up_branch; i <= 100; i++)
            {
                vt.DDRRef8ToSMBVal.Add((int)i);
                vt.DDRRef8.Add(100000 + Math.Abs(i * (200000 - 100000) / 100));
            }
        }

        /// <summary>
        /// Applies the entry at position pos of the kind's list. pos must be in range, since every
        /// branch indexes without a check. Kinds with an empty label write nothing, except REFVOL1
        /// to REFVOL3, whose GPIO call comes before the label check. Regulator codes go out through
        /// ByteWrite with code 128 sent as 0, the inverse of getVol's 0-to-128 folding for VOL2,
        /// VOL6, REFVOL2 and REFVOL3.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)VOLTAGE_INDEX.RING_RATIO:
                    // The ring ratio gate is the SYSTEM_INFOR_TYPE entry, which also needs a
                    // non-empty Multiplier list.
                    if (SystemInfor((int)SYSTEM_INFOR_TYPE.SUPPORT_RING_RATIO) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;

                /*   ***20140303, modify for new chip following QA suggest, 只要顯示CPU corevoltage即可   ***/
                case (int)VOLTAGE_INDEX.VOL1:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOL1) != "")
                    {
                        if (bSupportISL)
                        {
                            // The ISL path writes the table value to the VOL1 pair and leaves the
                            // config flag unchanged.
                            isl95858.setVolReg(Convert.ToInt32(DEVICE_SLAVE_ADDRESS.VOL1_SLV), (int)vt.Vol1[pos], (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                        }
                        else
                        {
                            // Core voltage and ring voltage get the same value. The flag written
                            // afterward makes later hardware reads in getVol skip the BIOS setting
                            // and use getVCoreOffset. Position 0 passes the -1 placeholder through
                            // as is.
                            setVol1((int)vt.Vol1[pos]);
                            setRingVol((int)vt.Vol1[pos]);
                            read_INI.IniWriteValue("VOL", "CPU", "on");
                        }
                    }
                    break;
                case (int)VOLTAGE_INDEX.VOL2:
                    // Example: pos 50 is code 128 (110000) and is written as 0; getVol later reads
                    // 0 back as 128 and returns 1.1.
                    if (SystemInfor((int)VOLTAGE_INDEX.VOL2) != "")
                        Class_MSISMBService.ByteWrite(Convert.ToInt32(DEVICE_SLAVE_ADDRESS.VOL2_SLV), (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, (vt.Vol2ToSMBVal[pos] == 128 ? 0 : vt.Vol2ToSMBVal[pos]));
                    break;
                case (int)VOLTAGE_INDEX.VOL3:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOL3) != "")
                        Class_MSISMBService.ByteWrite(Convert.ToInt32(DEVICE_SLAVE_ADDRESS.VOL3_SLV), (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, (vt.Vol3ToSMBVal[pos] == 128 ? 0 : vt.Vol3ToSMBVal[pos]));
                    break;
                case (int)VOLTAGE_INDEX.VOL4:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOL4) != "")
                        Class_MSISMBService.ByteWrite(Convert.ToInt32(DEVICE_SLAVE_ADDRESS.VOL4_SLV), (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, (vt.Vol4ToSMBVal[pos] == 128 ? 0 : vt.Vol4ToSMBVal[pos]));
                    break;
                case (int)VOLTAGE_INDEX.VOL5:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOL5) != "")
                        Class_MSISMBService.ByteWrite(Convert.ToInt32(DEVICE_SLAVE_ADDRESS.VOL5_SLV), (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, (vt.Vol5ToSMBVal[pos] == 128 ? 0 : vt.Vol5ToSMBVal[pos]));
                    break;

                //***   20140227, add for new chip   ***//
                case (int)VOLTAGE_INDEX.VOL6:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOL6) != "")
                    {
                        // Finds the current position through getVol with code 11 and a hardware
                        // read. A negative result makes the ramp start at the target.
                        int pos1 = 0;
                        getVol(11, ref pos1, true);
                        if (pos1 < 0) pos1 = pos;
                        // Moves toward pos at most 5 positions per write and writes every step.
                        // From 0 to 12 it writes positions 5, 10 and 12. If pos already equals the
                        // start, a single write of pos happens.
                        if (pos >= pos1)
                        {
                            do
                            {
                                pos1 = pos > pos1 + 5 ? (pos1 + 5) : pos;
                                Class_MSISMBService.ByteWrite(Convert.ToInt32(DEVICE_SLAVE_ADDRESS.VOL6_SLV), (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (vt.Vol6ToSMBVal[pos1] == 128 ? 0 : vt.Vol6ToSMBVal[pos1]));
                            } while (pos != pos1);
                        }
                        else
                        {
                            // Downward mirror of the ramp: from 20 to 8 it writes 15, 10 and 8.
                            do
                            {
                                pos1 = pos < pos1 - 5 ? (pos1 - 5) : pos;
                                Class_MSISMBService.ByteWrite(Convert.ToInt32(DEVICE_SLAVE_ADDRESS.VOL6_SLV), (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (vt.Vol6ToSMBVal[pos1] == 128 ? 0 : vt.Vol6ToSMBVal[pos1]));
                            } while (pos != pos1);
                        }
                    }
                    break;

                case (int)VOLTAGE_INDEX.REFVOL1:
                    // The GPIO call runs whether or not the kind has a label; REFVOL2 and REFVOL3
                    // below repeat it with the REFVOL1 port.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, 0, -1, -1, -1);    //***20140226, need to set bit3 of DB2. 0---->bypass the change VCC to I/O path   ***//
                    if (SystemInfor((int)VOLTAGE_INDEX.REFVOL1) != "")
                        Class_MSISMBService.ByteWrite(Convert.ToInt32(DEVICE_SLAVE_ADDRESS.REFVOL1_SLV), (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, (vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]));
                    break;

                case (int)VOLTAGE_INDEX.REFVOL2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, 0, -1, -1, -1);    //***20140226, need to set bit3 of DB2. 0---->bypass the change VCC to I/O path   ***//
                    // REFVOL2 and REFVOL3 both take codes from DDRRef2ToSMBVal and write them to
                    // their own slave and port pairs.
                    if (SystemInfor((int)VOLTAGE_INDEX.REFVOL2) != "")
                        Class_MSISMBService.ByteWrite(Convert.ToInt32(DEVICE_SLAVE_ADDRESS.REFVOL2_SLV), (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, (vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]));
                    break;
                case (int)VOLTAGE_INDEX.REFVOL3:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, 0, -1, -1, -1);    //***20140226, need to set bit3 of DB2. 0---->bypass the change VCC to I/O path   ***//
                    if (SystemInfor((int)VOLTAGE_INDEX.REFVOL3) != "")
                        Class_MSISMBService.ByteWrite(Convert.ToInt32(DEVICE_SLAVE_ADDRESS.REFVOL3_SLV), (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, (vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]));
                    break;
                case (int)VOLTAGE_INDEX.REFVOL4:
                    if (SystemInfor((int)VOLTAGE_INDEX.REFVOL4) != "")
                        Class_MSISMBService.ByteWrite(Convert.ToInt32(DEVICE_SLAVE_ADDRESS.REFVOL4_SLV), (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, (vt.DDRRef4ToSMBVal[pos] == 128 ? 0 : vt.DDRRef4ToSMBVal[pos]));
                    break;

                case (int)VOLTAGE_INDEX.REFVOL5:
                    if (SystemInfor((int)VOLTAGE_INDEX.REFVOL5) != "")
                    {

                        //***   20140401, add for new ISL platform   ***//
                        if (bSupportISL)
                        {
                            // GT voltage follows the same two paths as core voltage and sets the
                            // VOL/GPU flag only on the non-ISL path.
                            isl95858.setVolReg(Convert.ToInt32(DEVICE_SLAVE_ADDRESS.REFVOL5_SLV), (int)vt.DDRRef5[pos], (int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT);
                        }
                        else
                        {
                            setGTVol((int)vt.DDRRef5[pos]);
                            read_INI.IniWriteValue("VOL", "GPU", "on");
                        }
                    }
                    break;
                //***   20140227, add for new chip   ***//
                case (int)VOLTAGE_INDEX.REFVOL6:
                    if (SystemInfor((int)VOLTAGE_INDEX.REFVOL6) != "")
                        Class_MSISMBService.ByteWrite(Convert.ToInt32(DEVICE_SLAVE_ADDRESS.REFVOL6_SLV), (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, (vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]));
                    break;

                case (int)VOLTAGE_INDEX.REFVOL7:
                    if (SystemInfor((int)VOLTAGE_INDEX.REFVOL7) != "")
                        Class_MSISMBService.ByteWrite(Convert.ToInt32(DEVICE_SLAVE_ADDRESS.REFVOL7_SLV), (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, (vt.DDRRef7ToSMBVal[pos] == 128 ? 0 : vt.DDRRef7ToSMBVal[pos]));
                    break;

                case (int)VOLTAGE_INDEX.REFVOL8:
                    if (SystemInfor((int)VOLTAGE_INDEX.REFVOL8) != "")
                        Class_MSISMBService.ByteWrite(Convert.ToInt32(DEVICE_SLAVE_ADDRESS.REFVOL8_SLV), (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, (vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : vt.DDRRef8ToSMBVal[pos]));
                    break;

                //***   20140227, add for new chip   ***//
                case (int)VOLTAGE_INDEX.VOLOFFSET1:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLOFFSET1) != "")
                    {
                        // Same index mapping as getVol: VOLOFFSET2 goes to 2 and VOLOFFSET3 to 1.
                        // The value passed is pos*100 from the list, not the code.
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    }
                    break;

                //***   20140227, add for new chip   ***//
                case (int)VOLTAGE_INDEX.VOLOFFSET2:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLOFFSET2) != "")
                    {
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    }
                    break;

                //***   20140227, add for new chip   ***//
                case (int)VOLTAGE_INDEX.VOLOFFSET3:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLOFFSET3) != "")
                    {
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    }
                    break;

                //***   20140227, add for new chip   ***//
                case (int)VOLTAGE_INDEX.VOLOFFSET4:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLOFFSET4) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;

                //***   20140227, add for new chip   ***//
                case (int)VOLTAGE_INDEX.VOLOFFSET5:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLOFFSET5) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;

                //***   20140227, add for new chip   ***//
                case (int)VOLTAGE_INDEX.VOLOFFSET6:
                    if (SystemInfor((int)VOLTAGE_INDEX.VOLOFFSET6) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Answers both descriptive questions and feature gates. A non-empty string means the kind
        /// is supported and often serves as its label, while "" means it is not. Values from
        /// SYSTEM_INFOR_TYPE, VOLTAGE_INDEX and SYSTEM_INFOR_INDEX share one switch, kept apart by
        /// their separate bases. Unlisted values, and several listed ones, return "".
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string rtn = "";
            byte newTerm;
            switch (info)
            {
                case (int)SYSTEM_INFOR_TYPE.CPU_MANU:
                    rtn = "Intel";
                    break;
                case (int)SYSTEM_INFOR_TYPE.CPU_NAME:
                    rtn = sMB;
                    break;
                case (int)SYSTEM_INFOR_TYPE.MB_MANU:
                    rtn = "Intel";
                    break;
                case (int)SYSTEM_INFOR_TYPE.MB_NAME:
                    rtn = sMB;
                    break;
                case (int)SYSTEM_INFOR_TYPE.SB_MANU:
                    rtn = "Nuvoton";
                    break;
                case (int)SYSTEM_INFOR_TYPE.SB_NAME:
                    rtn = "NCT6793D";
                    break;

                case (int)SYSTEM_INFOR_TYPE.SUPPORT_RING_RATIO:
                    // Ring ratio is offered only when CPU.LockMailBox() is false and the last
                    // Multiplier entry equals 83.0f. When the mailbox is not locked, Multiplier
                    // must not be empty, since its last element is read.
                    rtn = this.CPU.LockMailBox() ? "" : (vt.Multiplier[vt.Multiplier.Count - 1].Equals(83.0f) ? "Ring Ratio" : "");
                    break;
                case (int)SYSTEM_INFOR_TYPE.SUPPORT_RATIO:
                    rtn = this.CPU.LockMailBox() ? "" : "CPU Ratio";
                    break;
                case (int)SYSTEM_INFOR_TYPE.SUPPORT_GPU_RATIO:
                    rtn = "1";
                    break;
                case (int)SYSTEM_INFOR_TYPE.SUPPORT_OC_MASK:
                    rtn = "1";
                    break;
                case (int)SYSTEM_INFOR_TYPE.SUPPORT_FSB:
                    // Base clock, core voltage, GT voltage and SUPPORT_90OFFSET are enabled only
                    // when sMB contains "Z1".
                    rtn = sMB.Contains("Z1") ? "Base Clock (MHz)" : "";
                    break;
                case (int)SYSTEM_INFOR_TYPE.SUPPORT_RESET_DEFAULT:
                    rtn = "1";
                    break;
                case (int)SYSTEM_INFOR_TYPE.SUPPORT_LED_MODE:
                    rtn = "1";
                    break;

                case (int)VOLTAGE_INDEX.VOL1:
                    rtn = sMB.Contains("Z1") ? "CPU Core voltage" : "";
                    break;
                case (int)VOLTAGE_INDEX.VOL2:
                    rtn = "SA voltage";
                    break;
                case (int)VOLTAGE_INDEX.VOL3:
                    rtn = "IO voltage";
                    break;
                // VOL4 and the kinds that fall through below return "". These are REFVOL1 to
                // REFVOL4, REFVOL6, all offsets and HW_Vol5 to HW_Vol7. buildTable and getVol
                // therefore skip them.
                case (int)VOLTAGE_INDEX.VOL4:
                    break;
                case (int)VOLTAGE_INDEX.VOL5:
                    rtn = "PLL OC voltage";
                    break;
                case (int)VOLTAGE_INDEX.VOL6:
                    rtn = "DRAM voltage";
                    break;
                // BILL gets a label, but buildTable has nothing to build for it.
                case (int)VOLTAGE_INDEX.BILL:
                    rtn = "DDR VREF";
                    break;
                case (int)VOLTAGE_INDEX.REFVOL1:
                case (int)VOLTAGE_INDEX.REFVOL2:
                case (int)VOLTAGE_INDEX.REFVOL3:
                case (int)VOLTAGE_INDEX.REFVOL4:
                    break;
                case (int)VOLTAGE_INDEX.REFVOL5:
                    rtn = sMB.Contains("Z1") ? "GT voltage" : "";
                    break;
                case (int)VOLTAGE_INDEX.REFVOL6:
                    break;
                case (int)VOLTAGE_INDEX.REFVOL7:
                    rtn = "PCH voltage";
                    break;
                case (int)VOLTAGE_INDEX.REFVOL8:
                    rtn = "ST PLL Voltage";
                    break;

                case (int)VOLTAGE_INDEX.VOLOFFSET1:
                case (int)VOLTAGE_INDEX.VOLOFFSET2:
                case (int)VOLTAGE_INDEX.VOLOFFSET3:
                case (int)VOLTAGE_INDEX.VOLOFFSET4:
                case (int)VOLTAGE_INDEX.VOLOFFSET5:
                case (int)VOLTAGE_INDEX.VOLOFFSET6:
                    break;

                // HW_Vol1 uses the text "GT voltage", the same text REFVOL5 gets on "Z1" boards.
                case (int)VOLTAGE_INDEX.HW_Vol1:
                    rtn = "GT voltage";
                    break;
                case (int)VOLTAGE_INDEX.HW_Vol2:
                    rtn = "DRAM voltage";
                    break;
                case (int)VOLTAGE_INDEX.HW_Vol3:
                    rtn = "CPU IO voltage";
                    break;
                case (int)VOLTAGE_INDEX.HW_Vol4:
                    rtn = "CPU SA voltage";
                    break;
                case (int)VOLTAGE_INDEX.HW_Vol5:
                case (int)VOLTAGE_INDEX.HW_Vol6:
                case (int)VOLTAGE_INDEX.HW_Vol7:
                    break;

                case (int)SYSTEM_INFOR_TYPE.SM_BIOS_FATAN:
                    rtn = "";
                    break;

                case (int)SYSTEM_INFOR_TYPE.SM_BIOS_FATN_CTL:
                    rtn = "CPU fan 1";
                    break;
                case (int)SYSTEM_INFOR_TYPE.SM_OC_FATN_CTL:
                    rtn = "";
                    break;
                case (int)SYSTEM_INFOR_TYPE.SM_BIOS_FATN_CTL1:
                    rtn = "SYS fan 1";
                    break;
                case (int)SYSTEM_INFOR_TYPE.SM_BIOS_FATN_CTL2:
                    rtn = "SYS fan 2";
                    break;
                case (int)SYSTEM_INFOR_TYPE.SM_OC_FATN_CTL1:
                    rtn = "";
                    break;
                case (int)SYSTEM_INFOR_TYPE.SM_OC_FATN_CTL2:
                    rtn = "";
                    break;

                case (int)SYSTEM_INFOR_TYPE.SUPPORT_GT_RATIO:
                    rtn = "1";
                    break;
                case (int)SYSTEM_INFOR_TYPE.SUPPORT_90OFFSET:
                    rtn = sMB.Contains("Z1") ? "1" : "";
                    break;
                case (int)SYSTEM_INFOR_TYPE.SUPPORT_800SOFT_STR:
                    rtn = "1";
                    break;

                case (int)SYSTEM_INFOR_INDEX.FAN_CPU:
                    rtn = "CPU";
                    break;
                case (int)SYSTEM_INFOR_INDEX.FAN_SYSTEM:
                    rtn = "System";
                    break;
                case (int)SYSTEM_INFOR_TYPE.FAN_INFO:
                    rtn = "";
                    break;

                case (int)SYSTEM_INFOR_TYPE.LAN_MANU_INTEL:
                    rtn = "Realtek";
                    break;
                case (int)SYSTEM_INFOR_TYPE.LAN_MANU_REALTECK:
                    rtn = "Realtek";
                    break;

                case (int)SYSTEM_INFOR_TYPE.OC_V2:
                    // Bit 7 of the byte from get_NewBios decides: 0x80 or above gives "1". A
                    // returned value outside 0 to 255 makes Convert.ToByte throw.
                    newTerm = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    rtn = (newTerm >> 7) == 1 ? "1" : "";
                    break;
                case (int)SYSTEM_INFOR_TYPE.SUPPORT_B150_UI:
                    newTerm = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masking with 0x40 keeps bit 6 alone, so shifting by 6 yields 0 or 1. A flag
                    // of 0xC0 gives 0x40 and "1", while 0x80 gives "".
                    newTerm &= 0x40;
                    rtn = (newTerm >> 6) == 1 ? "1" : "";
                    break;
            }
            return rtn;
        }

        #endregion

        #region DEVICE_SLAVE_ADDRESS
        /// <summary>
        /// DEVICE_SLAVE_ADDRESS,厂商提供
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
        {
            /// <summary>
            /// Each kind pairs a slave value (_SLV) with a port (_PORT), passed together to
            /// ByteRead, ByteWrite or the isl95858 calls. Several kinds share a slave and differ
            /// only in port. For example, VOL2, VOL3 and REFVOL8 all use 0x20, on ports 1, 2 and 3.
            /// </summary>
            CLOCK_GEN = 0xD2,

            VOL1_SLV = 0x80,
            /// <summary>
            /// VOL1 and REFVOL5 share slave 0x80 on ports 0 and 1; they are the two kinds with an
            /// isl95858 path.
            /// </summary>
            VOL1_PORT = 0, 

            VOL2_SLV = 0x20,
            VOL2_PORT = 1,

            VOL3_SLV = 0x20,
            VOL3_PORT = 2,

            VOL4_SLV = 0x2a,
            VOL4_PORT = 2,

            VOL5_SLV = 0x26,
            VOL5_PORT = 3,

            //***   20140227, add for new chip   ***//
            VOL6_SLV = 0x26,
            VOL6_PORT = 1,


            REFVOL1_SLV = 0x28,
            /// <summary>
            /// setVol also hands REFVOL1's port to hw_setOutputGPIO for REFVOL1, REFVOL2 and
            /// REFVOL3.
            /// </summary>
            REFVOL1_PORT = 3,

            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 1,

            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 2,

            REFVOL4_SLV = 0x2A,
            REFVOL4_PORT = 1,

            REFVOL5_SLV = 0x80,
            REFVOL5_PORT = 1,

            //***   20140227, add for new chip   ***//
            REFVOL6_SLV = 0x2A,
            REFVOL6_PORT = 3,

            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 2,

            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 3,

            HW_MONITOR2 = 0x5c,
            HW_MONITOR3 = 0x5a
        }
        #endregion IO_CHIP_SLAVE_ADDRESS

        #region VOLTAGE_THRESHOLD
        /// <summary>
        /// VOLTAGE_THRESHOLD
        /// </summary>
        enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// Thresholds use the same table units as vt, so Vol1_Upper 136000 is 1.36 after
            /// getVol's division; FSB values are compared with FSB entries directly. IsWarningLevel
            /// compares entries against the Upper values with &gt;=. getWarningLevel uses them to
            /// pick maxIndex.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,

            Vol1_Upper = 136000,
            Vol1_Lower = 000000,

            Vol2_Upper = 121000,
            Vol2_Lower = 000000,

            Vol3_Upper = 116000,
            Vol3_Lower = 000000,

            Vol4_Upper = 131000,
            Vol4_Lower = 000000,

            Vol5_Upper = 131000,
            Vol5_Lower = 000000,

            //***   20140227, add for new chip   ***//
            Vol6_Upper = 180000,
            Vol6_Lower = 000000,


            RefVol_Upper = 281000,
            RefVol_Lower = 000000,

            /// <summary>
            /// With rGT 67500, the 81000 limit falls in DDRRef2's up branch at code 155, index 138.
            /// </summary>
            RefVol2_Upper = 81000,
            RefVol2_Lower = 000000,

            RefVol3_Upper = 81000,
            RefVol3_Lower = 000000,

            RefVol4_Upper = 131000,
            RefVol4_Lower = 000000,

            RefVol5_Upper = 136000,
            RefVol5_Lower = 000000,

            //***   20140227, add for new chip   ***//
            RefVol6_Upper = 131000,
            RefVol6_Lower = 000000,

            RefVol7_Upper = 121000,
            RefVol7_Lower = 000000,

            RefVol8_Upper = 131000,
            RefVol8_Lower = 000000,

            //***   20140227, add for new chip   ***//
            VolOffset1_Upper = 5000,
            VolOffset1_Lower = 000000,

            VolOffset2_Upper = 5000,
            VolOffset2_Lower = 000000,

            VolOffset3_Upper = 10000,
            VolOffset3_Lower = 000000,

            VolOffset4_Upper = 20000,
            VolOffset4_Lower = 000000,

            VolOffset5_Upper = 20000,
            VolOffset5_Lower = 000000,

            VolOffset6_Upper = 20000,
            VolOffset6_Lower = 000000
        }
        #endregion VOLTAGE_THRESHOLD
        /// <summary>
        /// Starts at 9300000, above the SYSTEM_INFOR_TYPE and VOLTAGE_INDEX bases, so all three can
        /// be case labels in SystemInfor; FAN_SYSTEM follows as 9300001.
        /// </summary>
        public enum SYSTEM_INFOR_INDEX
        {
            FAN_CPU = 9300000,
            FAN_SYSTEM
        }
        /// <summary>
        /// 28 consecutive values from 9200000. New members must stay below 9300000 so they do not
        /// collide with SYSTEM_INFOR_INDEX in SystemInfor's switch.
        /// </summary>
        public enum SYSTEM_INFOR_TYPE
        {
            SUPPORT_RING_RATIO = 9200000,
            CPU_MANU,
            CPU_NAME,
            MB_MANU,
            MB_NAME,
            SB_MANU,
            SB_NAME,
            SUPPORT_RATIO,
            SUPPORT_GPU_RATIO,
            SUPPORT_OC_MASK,
            SUPPORT_FSB,
            SUPPORT_RESET_DEFAULT,
            SUPPORT_LED_MODE,
            SM_BIOS_FATAN,
            SM_BIOS_FATN_CTL,
            SM_OC_FATN_CTL,
            SM_BIOS_FATN_CTL1,
            SM_BIOS_FATN_CTL2,
            SM_OC_FATN_CTL1,
            SM_OC_FATN_CTL2,
            SUPPORT_GT_RATIO,
            SUPPORT_90OFFSET,
            SUPPORT_800SOFT_STR,
            FAN_INFO,
            LAN_MANU_INTEL,
            LAN_MANU_REALTECK,
            OC_V2,
            SUPPORT_B150_UI
        }
        /// <summary>
        /// Kind codes passed as Vol or Vtype to the table methods and to SystemInfor: 39
        /// consecutive values from 9100000. SM_BIOS_FATAN and the fan-control names also exist in
        /// SYSTEM_INFOR_TYPE with other values. buildTable switches on these, and SystemInfor on
        /// those.
        /// </summary>
        public enum VOLTAGE_INDEX
        {
            GPU_RATIO = 9100000,
            RING_RATIO,
            RATIO,
            FSB,
            VOL1,
            VOL2,
            VOL3,
            VOL4,
            VOL5,
            VOL6,
            REFVOL1,
            REFVOL2,
            REFVOL3,
            REFVOL4,
            REFVOL5,
            REFVOL6,
            REFVOL7,
            REFVOL8,
            VOLOFFSET1,
            VOLOFFSET2,
            VOLOFFSET3,
            VOLOFFSET4,
            VOLOFFSET5,
            VOLOFFSET6,
            SM_BIOS_FATAN,
            SM_BIOS_FATN_CTL,
            SM_OC_FATN_CTL,
            GPU_L3,
            CLOCK_CHIP,
            BILL,
            SM_BIOS_PWM_UPPER,
            SM_OC_PWM_UPPER,
            HW_Vol1,
            HW_Vol2,
            HW_Vol3,
            HW_Vol4,
            HW_Vol5,
            HW_Vol6,
            HW_Vol7
        }
    }
}
