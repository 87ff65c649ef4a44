/*
 * Describes one mainboard model to the shared Mainboard base. It builds lookup lists that pair
 * register codes with setting values, reads current settings from hardware or firmware into list
 * positions, writes chosen positions back, and reports labels and warning ranges. The constructor
 * fills the lists through buildTable; getVol, setVol, getVolDefault, IsWarningLevel and
 * getWarningLevel then index those same lists, so a list must be built before any of them touch
 * its setting. SystemInfor acts as a gate: an empty label makes buildTable, getVol and setVol skip
 * that setting. Readings are kept in m_Vol, m_RefVol, m_VolOffset and m_HWVol fields, and values
 * use a scale where 100000 becomes 1.0 in getVol's result.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using System.ServiceProcess;
using System.Windows;
using CommandCenter.Class;

namespace CommandCenter.MB.B150
{
    /// <summary>
    /// The class is not partial and declares no fields, so read_INI, bSupportISL, the cached
    /// readings, the fan values and the lists it fills all come from Mainboard. The two nested
    /// enums supply the thresholds and bus addresses that the methods compare and pass on.
    /// </summary>
    class MS7994_1 : Mainboard
    {
        /// <summary>
        /// The steps run in a fixed order: the base constructor, then the settings file and the
        /// regulator probe, then the table build, then the fan values. The table build goes through
        /// SystemInfor, and buildRefVolTable2 would also perform a hardware read, so the probe
        /// result has to be in place before the lists are built.
        /// </summary>
        public MS7994_1()
            : base()
        {
            // This file holds the "VOL" section with the keys "CPU" and "GPU". setVol writes "on"
            // to them, and after that getVol stops asking the firmware for the core and GT
            // settings and uses the offset readers instead.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");
            // The probe passes 128 and 0, the same numbers as VOL1_SLV (0x80) and VOL1_PORT. When
            // it returns true, the core and GT settings are read and written through isl95858
            // instead of through the firmware and offset calls.
            bSupportISL = isl95858.CheckSupport(128, 0);
            // Parallel.For excludes its upper bound, so buildTable receives each SYSTEMINFOR value
            // from 0 up to but not including Index_VOL_OFFSET_CFG_LKMD. The calls run on pool
            // threads in no fixed order, and the constructor continues only after all of them
            // finish.
            Parallel.For(0, (int)SYSTEMINFOR.Index_VOL_OFFSET_CFG_LKMD, i =>
            {
                // The log names each index as its build starts, so a slow or failing builder can
                // be matched to its index.
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });
            // These fan register, bank and speed values are plain assignments made after the table
            // build. No list in this class is derived from them.
            nSysFan1 = 0xc0;
            nSysFan2 = 0xc4;
            nSysFan1_Bank = 1;
            nSysFan2_Bank = 3;
            nSysFan1_Speed = 0x01;
            nSysFan2_Speed = 0x11;
            nDefaultSysFan_1 = 0x00;
            nDefaultSysFan_2 = 0x12;
            nDefaultSysFanSpeed_1 = 0x36;
            nDefaultSysFanSpeed_2 = 0x38;
        }
        /// <summary>
        /// Delegates straight to the fourth auto-fan variant of the super I/O service. No state in
        /// this class changes.
        /// </summary>
        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan4();
        }

        /// <summary>
        /// The service result is passed through unchanged.
        /// </summary>
        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }
        /// <summary>
        /// Maps a SYSTEMINFOR index to that setting's current value. With bHWAction true and a
        /// non-empty label, it reads the device or firmware, stores the matching list entry in the
        /// setting's cache field and reports the list position through pos1. Otherwise pos1 stays 0
        /// and the cache field is returned as it was last stored. The float result is the chosen
        /// value divided by 100000, so an entry of 120000 returns 1.2. Indexes without a case
        /// return 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float value = 0;
            // nresult holds the raw byte from ByteRead. strBiosValue, btmp and bNULL serve only
            // the firmware queries in the core and GT cases.
            byte nresult = 0x00;
            List<string> strBiosValue = new List<string>();
            string btmp = "";
            bool bNULL = false;
            // pos1 is reset first, so a path that does no lookup reports 0. A lookup that misses
            // its list sets pos1 to -1 instead.
            pos1 = 0;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.Index_Multiplier_RingRatio:
                    if (bHWAction)
                    {
                        // The ring ratio is read only while its label is shown; SystemInfor hides
                        // it while the CPU mailbox is locked.
                        if (SystemInfor((int)SYSTEMINFOR.Index_Multiplier_RingRatio) != "")
                        {
                            float ring = getRingsetMutilper(true);
                            // Raw ratios of 0 and 0x53 are looked up as -1 rather than as
                            // themselves, and any other value is looked up directly. A value
                            // missing from RingRatio leaves pos1 at -1.
                            float r = ((ring == 0x00) || ring == 0x53) ? -1 : ring;
                            pos1 = vt.RingRatio.IndexOf(r);
                        }
                    }
                    // This case yields a position, not a setting value. value takes pos1, so the
                    // float result is pos1 / 100000, and the list position itself comes back
                    // through pos1.
                    value = pos1;
                    break;
                // The CPU ratio is never read here: the result is 0 and pos1 stays 0.
                case (int)SYSTEMINFOR.Index_Multiplier_CPURatio:
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_CPUVGT:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Index_VCORE_CPUVGT) != "")
                        {
                            // On the isl95858 path the register value must equal a Vol1 entry
                            // exactly. If it does not, pos1 becomes -1 and m_Vol1 keeps the raw
                            // value without snapping.
                            if (bSupportISL)
                            {
                                m_Vol1 = isl95858.getVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                            else
                            {
                                // Once setVol has written "on" under VOL/CPU, the firmware query
                                // is skipped on every later read and getVCoreOffset alone supplies
                                // m_Vol1.
                                if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                                {
                                    // GetBIOSC returns the setting as text in btmp and sets bNULL.
                                    // Only when bNULL is true is the text parsed; otherwise
                                    // getVCoreOffset is used.
                                    btmp = Class_MSIBIOSDataService.GetBIOSC(ref strBiosValue, "CPU Core Voltage ", "Overclocking", ref bNULL, "false");
                                    if (bNULL)
                                    {
                                        try
                                        {
                                            int nbtmp = (int)Class_LogMessage.StringToInt(btmp);
                                            // A parsed value above zero is scaled by 100 into list
                                            // units, so firmware text of 1200 becomes 120000,
                                            // which getVol returns as 1.2. Zero or a negative
                                            // value falls back to getVCoreOffset.
                                            m_Vol1 = nbtmp > 0 ? nbtmp * 100 : getVCoreOffset();
                                        }
                                        catch (Exception ex)
                                        {
                                            // A parse exception also falls back to getVCoreOffset,
                                            // so bad firmware text does not escape from getVol.
                                            m_Vol1 = getVCoreOffset();
                                        }
                                    }
                                    else
                                        m_Vol1 = getVCoreOffset();
                                }
                                else
                                    m_Vol1 = getVCoreOffset();

                                // The firmware or offset value need not lie on the 500-step grid,
                                // so the entry that GetVoltageDiscount ranks lowest against m_Vol1
                                // is chosen. OrderBy is stable, so among equal ranks the earliest
                                // entry wins. Vol1 must be non-empty, or First throws.
                                pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                                // m_Vol1 is then snapped to that entry, so on this path the cached
                                // and returned value matches a Vol1 entry.
                                if ((pos1 < vt.Vol1.Count) && (pos1>=0))
                                    m_Vol1 = vt.Vol1[pos1];
                            }
                        }
                    }
                    value = m_Vol1;
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_SAVoltage:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Index_VCORE_SAVoltage) != "")
                        {
                            // ByteRead's result is narrowed with Convert.ToByte, which throws if
                            // the value does not fit in 0 to 255.
                            nresult = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                            // A raw 0 becomes code 0x80, which Vol2 pairs with 110000 at position
                            // 50. setVol does the reverse and writes 0 for 0x80, so a written
                            // value reads back as the same position.
                            nresult = nresult == 0 ? (byte)0x80 : nresult;
                            pos1 = vt.Vol2ToSMBVal.IndexOf(nresult);
                            // The bounds check keeps a -1 miss from indexing Vol2. In that case
                            // m_Vol2 keeps its previous value while pos1 reports -1.
                            if ((pos1 >= 0) && (pos1 < vt.Vol2.Count()))
                                m_Vol2 = vt.Vol2[pos1];
                        }
                    }
                    value = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_DRAMVoltage:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Index_VCORE_DRAMVoltage) != "")
                        {
                            nresult = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                            // Here the mapping runs the other way: a raw 0x80 is looked up as code
                            // 0, which Vol3 pairs with 95000 at position 35.
                            nresult = nresult == 0x80 ? (byte)0x0 : nresult;
                            pos1 = vt.Vol3ToSMBVal.IndexOf(nresult);
                            if ((pos1 >= 0) && (pos1 < vt.Vol3.Count()))
                                m_Vol3 = vt.Vol3[pos1];
                        }
                    }
                    value = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_CPUSAVoltage:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Index_VCORE_CPUSAVoltage) != "")
                        {
                            nresult = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                            // A raw 0x80 is looked up as code 0, which is Vol4's 100000 at
                            // position 40.
                            nresult = nresult == 0x80 ? (byte)0x0 : nresult;
                            pos1 = vt.Vol4ToSMBVal.IndexOf(nresult);
                            if ((pos1 >= 0) && (pos1 < vt.Vol4.Count()))
                                m_Vol4 = vt.Vol4[pos1];
                        }
                    }
                    value = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_CPUVDD2Voltage:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Index_VCORE_CPUVDD2Voltage) != "")
                        {
                            nresult = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                            // A raw 0x80 is looked up as code 0, which is Vol5's 120000 at
                            // position 60.
                            nresult = nresult == 0x80 ? (byte)0x0 : nresult;
                            pos1 = vt.Vol5ToSMBVal.IndexOf(nresult);
                            if ((pos1 >= 0) && (pos1 < vt.Vol5.Count()))
                                m_Vol5 = vt.Vol5[pos1];
                        }
                    }
                    value = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_PCHVoltage:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Index_VCORE_PCHVoltage) != "")
                        {
                            nresult = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                            // A raw 0x80 is looked up as code 0, which is Vol6's 120000 at
                            // position 60. buildRefVolTable2 and setVol both start from the
                            // position found here.
                            nresult = nresult == 0x80 ? (byte)0x0 : nresult;
                            pos1 = vt.Vol6ToSMBVal.IndexOf(nresult);
                            if ((pos1 >= 0) && (pos1 < vt.Vol6.Count()))
                                m_Vol6 = vt.Vol6[pos1];
                        }
                    }
                    value = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_DDR3RefVoltage:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Index_VCORE_DDR3RefVoltage) != "")
                        {
                            nresult = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                            // A raw 0x80 is looked up as code 0, which DDRRef pairs with 250000 at
                            // position 126.
                            nresult = nresult == 0x80 ? (byte)0x0 : nresult;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(nresult);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
                                m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }
                    value = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_DDR3CHANARefVoltage:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Index_VCORE_DDR3CHANARefVoltage) != "")
                        {
                            nresult = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                            // A raw 0 becomes code 0x80. In DDRRef2 that code starts the upper
                            // range; when the list is built with minv 60000, it sits at position
                            // 96 with the value 60000.
                            nresult = nresult == 0x00 ? (byte)0x80 : nresult;
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(nresult);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef2.Count()))
                                m_RefVol2 = vt.DDRRef2[pos1];
                        }
                    }
                    value = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_DDR3CHANBRefVoltage:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Index_VCORE_DDR3CHANBRefVoltage) != "")
                        {
                            nresult = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                            nresult = nresult == 0x00 ? (byte)0x80 : nresult;
                            // Channel B looks its code up in the DDRRef2 lists, the same ones
                            // channel A uses, but caches the result separately in m_RefVol3.
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(nresult);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef2.Count()))
                                m_RefVol3 = vt.DDRRef2[pos1];
                        }
                    }
                    value = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_DDR4RefVoltage:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Index_VCORE_DDR4RefVoltage) != "")
                        {
                            nresult = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                            // A raw 0x80 is looked up as code 0, which is DDRRef4's 100000 at
                            // position 40.
                            nresult = nresult == 0x80 ? (byte)0x0 : nresult;
                            pos1 = vt.DDRRef4ToSMBVal.IndexOf(nresult);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef4.Count()))
                                m_RefVol4 = vt.DDRRef4[pos1];
                        }
                    }
                    value = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_APDDRVoltageHub:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Index_VCORE_APDDRVoltageHub) != "")
                        {
                            // The GT setting follows the same scheme as the core setting, using
                            // the "GPU" key, "CPU GT Voltage " in the firmware query, getGTOffset
                            // as the fallback and DDRRef5 as the list.
                            if (bSupportISL)
                            {
                                m_RefVol5 = isl95858.getVolReg((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT);
                                pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                            }
                            else
                            {
                                if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                                {
                                    btmp = Class_MSIBIOSDataService.GetBIOSC(ref strBiosValue, "CPU GT Voltage ", "Overclocking", ref bNULL, "false");
                                    if (bNULL)
                                    {
                                        try
                                        {
                                            int nbtmp = (int)Class_LogMessage.StringToInt(btmp);
                                            // As with the core setting, firmware text is
                                            // multiplied by 100, so 1000 becomes 100000, and a
                                            // non-positive value or a parse failure falls back to
                                            // getGTOffset.
                                            m_RefVol5 = nbtmp > 0 ? nbtmp * 100 : getGTOffset();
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

                                // The value is snapped to the DDRRef5 entry that
                                // GetVoltageDiscount ranks lowest, with the earliest entry winning
                                // ties. DDRRef5 must be non-empty for First.
                                pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                                if ((pos1 >= 0) && (pos1 < vt.DDRRef5.Count))
                                    m_RefVol5 = vt.DDRRef5[pos1];
                            }
                        }
                    }
                    value = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_APDDRVoltageDataCHAB:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Index_VCORE_APDDRVoltageDataCHAB) != "")
                        {
                            nresult = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                            // A raw 0x80 is looked up as code 0, which is DDRRef6's 100000 at
                            // position 40.
                            nresult = nresult == 0x80 ? (byte)0x0 : nresult;
                            pos1 = vt.DDRRef6ToSMBVal.IndexOf(nresult);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef6.Count()))
                                m_RefVol6 = vt.DDRRef6[pos1];
                        }
                    }
                    value = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_APDDRVoltageCommandCHAB:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Index_VCORE_APDDRVoltageCommandCHAB) != "")
                        {
                            nresult = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                            // A raw 0 becomes code 0x80, which DDRRef7 pairs with 100000 at
                            // position 40, matching setVol's write of 0 for 0x80.
                            nresult = nresult == 0x00 ? (byte)0x80 : nresult;
                            pos1 = vt.DDRRef7ToSMBVal.IndexOf(nresult);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef7.Count()))
                                m_RefVol7 = vt.DDRRef7[pos1];
                        }
                    }
                    value = m_RefVol7;
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_APDDRVoltageControlCHAB:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Index_VCORE_APDDRVoltageControlCHAB) != "")
                        {
                            nresult = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                            // A raw 0x80 is looked up as code 0, which is DDRRef8's 100000 at
                            // position 40.
                            nresult = nresult == 0x80 ? (byte)0x0 : nresult;
                            pos1 = vt.DDRRef8ToSMBVal.IndexOf(nresult);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef8.Count()))
                                m_RefVol8 = vt.DDRRef8[pos1];
                        }
                    }
                    value = m_RefVol8;
                    break;
                // getVolOffset takes a mode number. Mode1 uses 0, Mode2 uses 1 and Mode3 uses 2,
                // but Mode3 stores into m_VolOffset2 and VolOffset2 while Mode2 stores into
                // m_VolOffset3 and VolOffset3. setVol uses the same pairing, so both methods must
                // change together.
                case (int)SYSTEMINFOR.Index_VOL_OFFSET_Mode1Reserved:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Index_VOL_OFFSET_Mode1Reserved) != "")
                        {
                            m_VolOffset1 = getVolOffset(0);
                            // The offset is cast to int and must equal an entry, a multiple of 100
                            // from 0 to 99000, for pos1 to be found. Otherwise pos1 is -1 and the
                            // raw offset is still returned.
                            pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                        }
                    }
                    value = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.Index_VOL_OFFSET_Mode3Reserved:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Index_VOL_OFFSET_Mode3Reserved) != "")
                        {
                            m_VolOffset2 = getVolOffset(2);
                            pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                        }
                    }
                    value = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.Index_VOL_OFFSET_Mode2Reserved:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Index_VOL_OFFSET_Mode2Reserved) != "")
                        {
                            m_VolOffset3 = getVolOffset(1);
                            pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                        }
                    }
                    value = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.Index_VOL_OFFSET_Mode4Reserved:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Index_VOL_OFFSET_Mode4Reserved) != "")
                        {
                            m_VolOffset4 = getVolOffset(3);
                            pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                        }
                    }
                    value = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.Index_VOL_OFFSET_Mode5Reserved:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Index_VOL_OFFSET_Mode5Reserved) != "")
                        {
                            m_VolOffset5 = getVolOffset(4);
                            pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                        }
                    }
                    value = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.Index_VOL_OFFSET_CFG_LKMD:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Index_VOL_OFFSET_CFG_LKMD) != "")
                        {
                            m_VolOffset6 = getVolOffset(5);
                            pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                        }
                    }
                    value = m_VolOffset6;
                    break;
                case (int)SYSTEMINFOR.Index_HW_VCORE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Index_HW_VCORE) != "")
                        {
                            // Read once, without retry. The reading is multiplied by 100 and later
                            // divided by 100000, so a sensor value of 1200 returns 1.2.
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0 + 139);
                        }
                    }
                    value = m_HWVol1 * 100;
                    break;
                case (int)SYSTEMINFOR.Index_HW_DRAM:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Index_HW_DRAM) != "")
                        {
                            // The sensor is retried while the reading is zero or negative. The
                            // break after the seventh read (at i = 6) ends the loop even if every
                            // reading stayed at or below zero, and the last reading is kept.
                            int i = 0;
                            do
                            {
                                // The DRAM reading is doubled before scaling, so a sensor value of
                                // 600 becomes 1200 and returns 1.2.
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0 + 141) * 2;
                                if (i > 5)
                                    break;
                                i++;
                            } while (m_HWVol2 <= 0);
                        }
                    }
                    value = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.Index_HW_IGPU:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Index_HW_IGPU) != "")
                        {
                            int i = 0;
                            do
                            {
                                // IGPU, APDDR and display PLL all pass the same channel number,
                                // 134, and each keeps its own cache field with the same retry
                                // rule.
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0 + 134);
                                if (i > 5)
                                    break;
                                i++;
                            } while (m_HWVol3 <= 0);
                        }
                    }
                    value = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.Index_HW_SAVOLTAGE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Index_HW_SAVOLTAGE) != "")
                        {
                            int i = 0;
                            do
                            {
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0 + 138);
                                if (i > 5)
                                    break;
                                i++;
                            } while (m_HWVol4 <= 0);
                        }
                    }
                    value = m_HWVol4 * 100;
                    break;
                case (int)SYSTEMINFOR.Index_HW_CPUPLLVOLTAGE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Index_HW_CPUPLLVOLTAGE) != "")
                        {
                            int i = 0;
                            do
                            {
                                // The CPU PLL reading is doubled as well, like the DRAM reading.
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0 + 128) * 2;
                                if (i > 5)
                                    break;
                                i++;
                            } while (m_HWVol5 <= 0);
                        }
                    }
                    value = m_HWVol5 * 100;
                    break;
                case (int)SYSTEMINFOR.Index_HW_APDDR:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Index_HW_APDDR) != "")
                        {
                            int i = 0;
                            do
                            {
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0 + 134);
                                if (i > 5)
                                    break;
                                i++;
                            } while (m_HWVol6 <= 0);
                        }
                    }
                    value = m_HWVol6 * 100;
                    break;
                case (int)SYSTEMINFOR.Index_HW_DISPLAYPLLVOLTAGE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Index_HW_DISPLAYPLLVOLTAGE) != "")
                        {
                            int i = 0;
                            do
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0 + 134);
                                if (i > 5)
                                    break;
                                i++;
                            } while (m_HWVol7 <= 0);
                        }
                    }
                    value = m_HWVol7*100;
                    break;
            }
            // Every case shares this divisor. The hardware-monitor cases multiply by 100 first, so
            // their readings reach the same scale as the list values.
            return value / 100000;
        }
        /// <summary>
        /// Returns the list position of each setting's default value, or -1 for an unlisted index
        /// and for a default missing from its list. For the ring ratio, the CPU ratio and the GPU
        /// ratio it queries a service or memory; otherwise it only searches the lists.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double value = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.Index_Multiplier_RingRatio:
                    float bString1 = 0.0f;
                    bString1 = getDefaultRingMutilper();
                    // Raw ratios of 0 and 0x53 give position 0. Any other value is cast to int and
                    // looked up in RingRatio.
                    if (((int)bString1 == 0) || (int)bString1 ==0x53)
                    {
                        value = 0;
                    }
                    else
                    {
                        value = vt.RingRatio.IndexOf((int)bString1);
                    }
                    break;
                case (int)SYSTEMINFOR.Index_Multiplier_CPURatio:
                    int m_nMultiplier1 = 0;
                    int maxRatio = 0;
                    // Only the first reference value from getCPUMaxMinNonTurboRatio is used as the
                    // default; maxRatio is discarded.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref m_nMultiplier1, ref maxRatio);
                    value = vt.Multiplier.IndexOf(m_nMultiplier1);
                    break;
                case (int)SYSTEMINFOR.Index_GPU_Max_Min_Ratio:
                    // The guard tests the label of Index_GPU_Ratio, which SystemInfor returns as
                    // "1". The value read from the fixed memory address must appear in GPURatio,
                    // or the result is -1.
                    if (SystemInfor((int)SYSTEMINFOR.Index_GPU_Ratio) != "")
                    {
                        int m_nMultiplier2 = 0;
                        m_nMultiplier2 = Class_PELRAVELCommService.readMemory(0xFED15998);
                        value = vt.GPURatio.IndexOf(m_nMultiplier2);
                    }
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_CPUVGT:
                    // buildVolTable1 always puts -1 at position 0. When that entry is present the
                    // default is position 0, not position 121, where 120000 sits (1 + 60000 /
                    // 500). Vol1 must hold an entry for Vol1[0].
                    long m_nVol1 = 120000;
                    if (vt.Vol1[0] < 0) m_nVol1 = -1;
                    value = vt.Vol1.IndexOf(m_nVol1);
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_SAVoltage:
                    // The default code 0x80 is position 50, value 110000.
                    value = vt.Vol2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_DRAMVoltage:
                    // The default code 0 is position 35, value 95000.
                    value = vt.Vol3ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_CPUSAVoltage:
                    // The default code 0 is position 40, value 100000.
                    value = vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_CPUVDD2Voltage:
                    // The default code 0 is position 60, value 120000.
                    value = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_PCHVoltage:
                    // The default code 0 is position 60, value 120000.
                    value = vt.Vol6ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_DDR3RefVoltage:
                    // The default code 0 is position 126, value 250000.
                    value = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_DDR3CHANARefVoltage:
                    // The default position of code 0x80 depends on minv in buildRefVolTable2: with
                    // minv 60000 it is 96, because 96 lower-range entries come first.
                    value = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_DDR3CHANBRefVoltage:
                    // Channel B's default is searched in channel A's DDRRef2ToSMBVal list.
                    value = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_DDR4RefVoltage:
                    // The default code 0 is position 40, value 100000.
                    value = vt.DDRRef4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_APDDRVoltageHub:
                    // As with Vol1, the leading -1 of DDRRef5 makes the default position 0 instead
                    // of position 81, where 100000 sits.
                    long m_nRefVol5 = 100000;
                    if (vt.DDRRef5[0] < 0) m_nRefVol5 = -1;
                    value = vt.DDRRef5.IndexOf(m_nRefVol5);
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_APDDRVoltageDataCHAB:
                    // The default code 0 is position 40, value 100000.
                    value = vt.DDRRef6ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_APDDRVoltageCommandCHAB:
                    // The default code 0x80 is position 40, value 100000.
                    value = vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_APDDRVoltageControlCHAB:
                    // The default code 0 is position 40, value 100000.
                    value = vt.DDRRef8ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.Index_VOL_OFFSET_Mode1Reserved:
                case (int)SYSTEMINFOR.Index_VOL_OFFSET_Mode3Reserved:
                case (int)SYSTEMINFOR.Index_VOL_OFFSET_Mode2Reserved:
                case (int)SYSTEMINFOR.Index_VOL_OFFSET_Mode4Reserved:
                case (int)SYSTEMINFOR.Index_VOL_OFFSET_Mode5Reserved:
                case (int)SYSTEMINFOR.Index_VOL_OFFSET_CFG_LKMD:
                    // All six offset indexes search VolOffset2. Once it is built this yields 0,
                    // because entry 0 holds 0; while it is empty the result is -1.
                    value = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return value;
        }
        /// <summary>
        /// Reports whether position pos of the list chosen by Vtype is at or above that list's
        /// upper threshold. Type 5 (FSB) instead warns outside 97 to 103 on either side. Types with
        /// an empty case return false. pos must be a valid index into the chosen list, or the
        /// indexer throws.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bFlag = false;
            switch (Vtype)
            {
                case 0:
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
                case 4:
                    break;
                case 5:
                    // Both FSB limits are strict, so the values 97 and 103 themselves do not warn.
                    if ((vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper) || (vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower))
                        bFlag = true;
                    break;
                case 6:
                    // Vol1 holds 136000 at position 153 (the leading -1, then 60000 + 152 × 500),
                    // so positions 153 and above warn.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bFlag = true;
                    break;
                case 7:
                    // Vol2 reaches 121000 at position 61 (110000 at 50 plus 11 steps of 1000).
                    // Vol3 reaches 116000 at 56, and Vol4 and Vol5 reach 131000 at 71.
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bFlag = true;
                    break;
                case 8:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bFlag = true;
                    break;
                case 9:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bFlag = true;
                    break;
                case 10:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bFlag = true;
                    break;
                case 11:
                    // Vol6 reaches 141000 at position 81 (120000 at 60 plus 21 steps).
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bFlag = true;
                    break;
                case 12:
                    break;
                case 13:
                    // DDRRef reaches 281000 at position 157 (250000 at 126 plus 31 steps).
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bFlag = true;
                    break;
                case 14:
                    // Types 14 and 15 both test DDRRef2. With minv 60000, 81000 sits at position
                    // 138 (96 lower entries, then 42 steps of 500).
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bFlag = true;
                    break;
                case 15:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol3_Upper)
                        bFlag = true;
                    break;
                case 16:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        bFlag = true;
                    break;
                case 17:
                    // DDRRef5 uses the same grid as Vol1, so 136000 is again position 153. DDRRef6
                    // and DDRRef8 reach 131000 at 71, and DDRRef7 reaches 121000 at 61.
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        bFlag = true;
                    break;
                case 18:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        bFlag = true;
                    break;
                case 19:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        bFlag = true;
                    break;
                case 20:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        bFlag = true;
                    break;
                case 21:
                    break;
                case 22:
                    break;
                case 23:
                    // The offset lists hold i × 100 at position i, so 5000 is position 50, 10000
                    // is position 100 and 20000 is position 200. Types 23 and 24 both test
                    // VolOffset2, and types 26 to 28 all test VolOffset4.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        bFlag = true;
                    break;
                case 24:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        bFlag = true;
                    break;
                case 25:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        bFlag = true;
                    break;
                case 26:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bFlag = true;
                    break;
                case 27:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bFlag = true;
                    break;
                case 28:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bFlag = true;
                    break;
                case 29:
                    break;
                case 30:
                    break;
                case 31:
                    break;
            }
            return bFlag;
        }
        /// <summary>
        /// Writes the warning range for Vtype into minIndex and maxIndex. For FSB both ends come
        /// from exact matches of 97 and 103. For the voltage and offset types minIndex is 0 and
        /// maxIndex is the position of the entry that GetVoltageDiscount ranks nearest the upper
        /// threshold. Types with an empty case body keep whatever values the caller passed in.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case 0:
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
                case 4:
                    break;
                case 5:
                    // IndexOf runs twice per bound. A missing 97 gives 0 and a missing 103 gives
                    // Count - 1, so an empty FSB list yields -1 for maxIndex.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count-1;
                    break;
                case 6:
                    // The nearest entry is turned into text and parsed back as a double before the
                    // int cast, while the other cases cast directly. OrderBy(...).First() throws
                    // on an empty list, so the list must be built before this runs.
                    string arr1 = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    int i1 = (int)Convert.ToDouble(arr1);
                    // The value came from Vol1, so IndexOf finds it; maxIndex falls back to 0 only
                    // if the lookup misses.
                    if (vt.Vol1.IndexOf(i1) > -1)
                        maxIndex = vt.Vol1.IndexOf(i1);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 7:
                    // Each voltage case follows the same pattern: the nearest entry is cast to
                    // int, its first position becomes maxIndex, and a miss gives 0.
                    int i2 = (int)(vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First());
                    if (vt.Vol2.IndexOf(i2) > -1)
                        maxIndex = vt.Vol2.IndexOf(i2);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 8:
                    int i3 = (int)(vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First());
                    if (vt.Vol3.IndexOf(i3) > -1)
                        maxIndex = vt.Vol3.IndexOf(i3);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 9:
                    int i4 = (int)(vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First());
                    if (vt.Vol4.IndexOf(i4) > -1)
                        maxIndex = vt.Vol4.IndexOf(i4);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 10:
                    int i5 = (int)(vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First());
                    if (vt.Vol5.IndexOf(i5) > -1)
                        maxIndex = vt.Vol5.IndexOf(i5);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 11:
                    int i6 = (int)(vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First());
                    if (vt.Vol6.IndexOf(i6) > -1)
                        maxIndex = vt.Vol6.IndexOf(i6);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 12:
                    break;
                case 13:
                    int i9 = (int)(vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First());
                    if (vt.DDRRef.IndexOf(i9) > -1)
                        maxIndex = vt.DDRRef.IndexOf(i9);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 14:
                    int i10 = (int)(vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First());
                    if (vt.DDRRef2.IndexOf(i10) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(i10);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 15:
                    int i11 = (int)(vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol3_Upper, p)).First());
                    if (vt.DDRRef2.IndexOf(i11) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(i11);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 16:
                    int i12 = (int)(vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First());
                    if (vt.DDRRef4.IndexOf(i12) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(i12);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 17:
                    int i13 = (int)(vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First());
                    if (vt.DDRRef5.IndexOf(i13) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(i13);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 18:
                    int i14 = (int)(vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First());
                    if (vt.DDRRef6.IndexOf(i14) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(i14);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 19:
                    int i15 = (int)(vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First());
                    if (vt.DDRRef7.IndexOf(i15) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(i15);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 20:
                    int i16 = (int)(vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First());
                    if (vt.DDRRef8.IndexOf(i16) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(i16);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 21:
                    break;
                case 22:
                    break;
                case 23:
                case 24:
                    // Types 23 and 24 share VolOffset1 and its threshold. Unlike the voltage
                    // cases, a miss puts maxIndex at the last entry instead of 0. An exact 5000
                    // sits at position 50.
                    int i21 = (int)(vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First());
                    if (vt.VolOffset1.IndexOf(i21) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(i21);
                    else maxIndex = vt.VolOffset1.Count-1;
                    minIndex = 0;
                    break;
                case 25:
                    // An exact 10000 sits at position 100 of VolOffset3.
                    int i23 = (int)(vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First());
                    if (vt.VolOffset3.IndexOf(i23) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(i23);
                    else maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case 26:
                case 27:
                case 28:
                    // Types 26 to 28 share VolOffset4, where an exact 20000 sits at position 200.
                    int i26 = (int)(vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First());
                    if (vt.VolOffset4.IndexOf(i26) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(i26);
                    else maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }
        }
        /// <summary>
        /// Fills Vol1 with a leading -1 entry, then 60000, 60500 and so on up to 155000 in steps of
        /// 500 (0x1F4), 192 entries in all. The loop stops only on exact equality, so the start,
        /// step and end must stay on the same 500 grid. Entries are appended, so a second call
        /// duplicates them.
        /// </summary>
        private void buildVolTable1()
        {
            long nVol_Upper = 60000;
            long nVol_Lower = 155000;
            long tmp = 0;
            int i = 0;
            // getVolDefault's Vol1[0] < 0 test relies on this -1 at position 0.
            vt.Vol1.Add(-1);
            do
            {
                // tmp is recomputed from the start value each time rather than accumulated: at i =
                // 190 it is 60000 + 95000 = 155000, which ends the loop.
                tmp = nVol_Upper + ((int)0x1F4 * i);
                vt.Vol1.Add(tmp);
                i++;
            } while (tmp != nVol_Lower);
        }
        /// <summary>
        /// Builds paired lists in which Vol2ToSMBVal holds the register code and Vol2 the value at
        /// the same position. Codes 50 down to 1 give 60000 to 109000, then codes 0x80 to 0xDA give
        /// 110000 to 200000, both in steps of 1000: 141 entries, ascending by value.
        /// </summary>
        private void buildVolTable2()
        {
            int i = 0x32;
            while (i >= 1)
            {
                vt.Vol2ToSMBVal.Add(i);
                // (i - 50) × 49000 / -49 equals (50 - i) × 1000, and the division is exact, so
                // code 49 gives 61000 and code 1 gives 109000.
                vt.Vol2.Add((long)0xEA60 + (long)(Math.Abs(((i - 0x32) * 49000) / -49)));
                i--;
            }
            i = 0x80;
            while (i <= 0xDA)
            {
                vt.Vol2ToSMBVal.Add(i);
                // 0x15F90 / 0x5A is 90000 / 90, so each code above 0x80 adds 1000: 0x81 gives
                // 111000 and 0xDA gives 200000.
                vt.Vol2.Add((long)110000 + (long)(Math.Abs(((i - 0x00000080) * 0x15F90) / 0x0000005A)));
                i++;
            }
        }
        /// <summary>
        /// Codes 0xA3 down to 0x81 give 60000 to 94000 (35 entries), then codes 0 to 0x69 give
        /// 95000 to 200000 (106 entries). Code 0 therefore sits at position 35.
        /// </summary>
        private void buildVolTable3()
        {
            int i = 0xA3;
            while (i >= 0x81)
            {
                vt.Vol3ToSMBVal.Add(i);
                // 0x84D0 is 34000, so the added term is (0xA3 - i) × 1000.
                vt.Vol3.Add((long)0xEA60 + (long)(Math.Abs(((i - 0x000000A3) * 0x84D0) / -34)));
                i--;
            }
            i = 0;
            while (i <= 0x69)
            {
                vt.Vol3ToSMBVal.Add(i);
                // 0x19A28 / 0x69 is 105000 / 105, one step of 1000 per code.
                vt.Vol3.Add((long)95000 + (long)(Math.Abs(((i - 0) * 0x0000019A28) / 0x00000069)));
                i++;
            }
        }
        /// <summary>
        /// Codes 0xA8 down to 0x81 give 60000 to 99000 (40 entries), then codes 0 to 0x64 give
        /// 100000 (0x186A0) to 200000 (101 entries). buildRefVolTable4, buildRefVolTable6 and
        /// buildRefVolTable8 build the same layout into their own lists.
        /// </summary>
        private void buildVolTable4()
        {
            int i = 0xA8;
            while (i >= 0x81)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add((long)0xEA60 + (long)(Math.Abs(((i - 0x000000A8) * 39000L) / -39L)));
                i--;
            }
            i = 0;
            while (i <= 0x64)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add((long)0x186A0 + (long)(Math.Abs(((i - 0) * 100000L) / 0x00000064)));
                i++;
            }
        }
        /// <summary>
        /// Codes 0xBC down to 0x81 give 60000 to 119000 (60 entries), then codes 0 to 0x1E give
        /// 120000 (0x1D4C0) to 150000 (31 entries), 91 in all.
        /// </summary>
        private void buildVolTable5()
        {
            int i = 0xBC;
            while (i >= 0x81)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add((long)0xEA60 + (long)(Math.Abs(((i - 0x000000BC) * 59000) / -59)));
                i--;
            }
            i = 0;
            while (i <= 0x1E)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add((long)0x1D4C0 + (long)(Math.Abs(((i - 0) * 30000L) / 0x0000001E)));
                i++;
            }
        }
        /// <summary>
        /// The first range is the same as in buildVolTable5; the second runs codes 0 to 0x28 up to
        /// 160000, 101 entries in all, with 120000 at position 60. buildRefVolTable2 halves the
        /// Vol6 entry at the position read back from hardware.
        /// </summary>
        private void buildVolTable6()
        {
            int i = 0xBC;
            while (i >= 0x81)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add((long)0xEA60 + (long)(Math.Abs(((i - 0x000000BC) * 59000) / -59)));
                i--;
            }
            i = 0;
            while (i <= 0x28)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add((long)0x1D4C0 + (long)(Math.Abs(((i - 0) * 40000L) / 0x00000028)));
                i++;
            }
        }
        /// <summary>
        /// Pairs code i with value i × 100 for i = 0 to 990: 991 entries from 0 to 99000. The
        /// position therefore equals the code, and the value is 100 times it.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            int i = 0;
            while (i <= 990)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i*100);
                i++;
            }
        }
        /// <summary>
        /// Same layout, into the VolOffset2 lists that getVolDefault searches for all six offset
        /// indexes.
        /// </summary>
        private void buildVolOffsetTable2()
        {
            int i = 0;
            while (i <= 990)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100);
                i++;
            }
        }
        /// <summary>
        /// Built for Index_VOL_OFFSET_Mode2Reserved, matching getVol's pairing of Mode2 with
        /// VolOffset3.
        /// </summary>
        private void buildVolOffsetTable3()
        {
            int i = 0;
            while (i <= 990)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100);
                i++;
            }
        }
        /// <summary>
        /// Built for Index_VOL_OFFSET_Mode4Reserved, into VolOffset4; getWarningLevel also uses
        /// this list for types 26 to 28.
        /// </summary>
        private void buildVolOffsetTable4()
        {
            int i = 0;
            while (i <= 990)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100);
                i++;
            }
        }
        /// <summary>
        /// Built for Index_VOL_OFFSET_Mode5Reserved, into VolOffset5.
        /// </summary>
        private void buildVolOffsetTable5()
        {
            int i = 0;
            while (i <= 990)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100);
                i++;
            }
        }
        /// <summary>
        /// Built for Index_VOL_OFFSET_CFG_LKMD. The constructor's loop stops before that index, so
        /// this runs only if buildTable is called with it directly.
        /// </summary>
        private void buildVolOffsetTable6()
        {
            int i = 0;
            while (i <= 990)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
                i++;
            }
        }
        /// <summary>
        /// Builds the list for one SYSTEMINFOR index. Voltage and offset lists are built only while
        /// SystemInfor gives a non-empty label, the ratio lists only while still empty, and the FSB
        /// list on every call. The voltage, offset and fan builders in this class append rather
        /// than replace, except buildRefVolTable2, so repeated calls for the same index grow those
        /// lists.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                // Index_GPU_Max_Min_Ratio fills GPURatio, which getVolDefault searches under that
                // index.
                case (int)SYSTEMINFOR.Index_GPU_Max_Min_Ratio:
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.Index_GPU_Ratio:
                    break;
                case (int)SYSTEMINFOR.Index_Multiplier_RingRatio:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.Index_Multiplier_CPURatio:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.Index_FSB:
                        CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_CPUVGT:
                    if (SystemInfor((int)SYSTEMINFOR.Index_VCORE_CPUVGT) != "") 
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_SAVoltage:
                    if (SystemInfor((int)SYSTEMINFOR.Index_VCORE_SAVoltage) != "") 
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_DRAMVoltage:
                    if (SystemInfor((int)SYSTEMINFOR.Index_VCORE_DRAMVoltage) != "") 
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_CPUSAVoltage:
                    if (SystemInfor((int)SYSTEMINFOR.Index_VCORE_CPUSAVoltage) != "") 
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_CPUVDD2Voltage:
                    if (SystemInfor((int)SYSTEMINFOR.Index_VCORE_CPUVDD2Voltage) != "") 
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_PCHVoltage:
                    if (SystemInfor((int)SYSTEMINFOR.Index_VCORE_PCHVoltage) != "") 
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_DDR3RefVoltage:
                    if (SystemInfor((int)SYSTEMINFOR.Index_VCORE_DDR3RefVoltage) != "") 
                        buildRefVolTable();
                    break;
                // The SystemInfor in this class returns "" for this index, so buildRefVolTable2 is
                // not run from here.
                case (int)SYSTEMINFOR.Index_VCORE_DDR3CHANARefVoltage:
                    if (SystemInfor((int)SYSTEMINFOR.Index_VCORE_DDR3CHANARefVoltage) != "") 
                        buildRefVolTable2();
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_DDR3CHANBRefVoltage:
                    if (SystemInfor((int)SYSTEMINFOR.Index_VCORE_DDR3CHANBRefVoltage) != "")
                        buildRefVolTable3();
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_DDR4RefVoltage:
                    if (SystemInfor((int)SYSTEMINFOR.Index_VCORE_DDR4RefVoltage) != "") 
                        buildRefVolTable4();
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_APDDRVoltageHub:
                    if (SystemInfor((int)SYSTEMINFOR.Index_VCORE_APDDRVoltageHub) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_APDDRVoltageDataCHAB:
                    if (SystemInfor((int)SYSTEMINFOR.Index_VCORE_APDDRVoltageDataCHAB) != "")
                        buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_APDDRVoltageCommandCHAB:
                    if (SystemInfor((int)SYSTEMINFOR.Index_VCORE_APDDRVoltageCommandCHAB) != "")
                        buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_APDDRVoltageControlCHAB:
                    if (SystemInfor((int)SYSTEMINFOR.Index_VCORE_APDDRVoltageControlCHAB) != "")
                        buildRefVolTable8();
                    break;
                case (int)SYSTEMINFOR.Index_VOL_OFFSET_Mode1Reserved:
                    if (SystemInfor((int)SYSTEMINFOR.Index_VOL_OFFSET_Mode1Reserved) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.Index_VOL_OFFSET_Mode3Reserved:
                    if (SystemInfor((int)SYSTEMINFOR.Index_VOL_OFFSET_Mode3Reserved) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.Index_VOL_OFFSET_Mode2Reserved:
                    if (SystemInfor((int)SYSTEMINFOR.Index_VOL_OFFSET_Mode2Reserved) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.Index_VOL_OFFSET_Mode4Reserved:
                    if (SystemInfor((int)SYSTEMINFOR.Index_VOL_OFFSET_Mode4Reserved) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.Index_VOL_OFFSET_Mode5Reserved:
                    if (SystemInfor((int)SYSTEMINFOR.Index_VOL_OFFSET_Mode5Reserved) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.Index_VOL_OFFSET_CFG_LKMD:
                    if (SystemInfor((int)SYSTEMINFOR.Index_VOL_OFFSET_CFG_LKMD) != "")
                        buildVolOffsetTable6();
                    break;
                case (int)SYSTEMINFOR.Index_Fan_Threshold:
                    string FanStr;
                    // Builds 50 strings, "100 rpm" through "5000 rpm", and appends them to
                    // csFanThreshold on every call.
                    for (int i = 1; i <= 50; i++)
                    {
                        FanStr = (int)(i*100) + " rpm";
                        csFanThreshold.Add(FanStr);
                    }
                    break;
                // Both fan indexes append the same four percentage strings to csFanCtl, so a call
                // for each index leaves eight entries.
                case (int)SYSTEMINFOR.Index_CPU_FAN_Ctl:
                case (int)SYSTEMINFOR.Index_CPU_FAN:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }
        /// <summary>
        /// Codes 0xFE down to 0x81 give 124000 to 249000 (126 entries), then codes 0 to 0x7F give
        /// 250000 (0x3D090) to 377000 (128 entries): 254 in all, with code 0 at position 126.
        /// </summary>
        private void buildRefVolTable()
        {
            int i = 0xFE;
            while (i >= 0x81)
            {
                vt.DDRRefToSMBVal.Add(i);
                // (i - 0xFE) × 125000 / -125 equals (0xFE - i) × 1000, so the value rises by 1000
                // as the code falls.
                vt.DDRRef.Add((long)124000 + (long)(Math.Abs(((i - 0x000000FE) * 125000) / -125)));
                i--;
            }
            i = 0;
            while (i <= 0x7F)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add((long)0x3D090 + (long)(Math.Abs(((i - 0) * 127000) / 0x0000007F)));
                i++;
            }
        }
        /// <summary>
        /// Builds the DDRRef2 lists around a midpoint minv taken from hardware: half the Vol6 entry
        /// at the position read back, or 60000 when that position is -1. Codes R2L1 down to 1 run
        /// from 12000 up to minv - 500, and codes 128 to R2L2 run from minv up to 123500, both in
        /// steps of 500.
        /// </summary>
        private void buildRefVolTable2()
        {
            int refBasisVol = 0;
            // This call performs a hardware read of the PCH setting, and its position then indexes
            // Vol6, so the Vol6 lists must already be built.
            getVol((int)SYSTEMINFOR.Index_VCORE_PCHVoltage, ref refBasisVol, true);
            // For example, position 60 holds 120000, so minv is 60000 and upper1 is 59500.
            long minv = refBasisVol >= 0 ? (vt.Vol6[refBasisVol] / 2) : 60000;
            long lower1 = 1;
            long upper1 = minv - 500;
            long lower2 = 128;
            long upper2 = minv;

            // Clearing first makes a rebuild replace the lists instead of appending to them.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            // With minv 60000, R2L1 is (59500 - 12000) / 500 + 1 = 96, so codes 96 down to 1 give
            // 12000, 12500 and so on up to 59500.
            int R2L1 = (int)((upper1 - 12000) / 500) + 1;
            int i = R2L1;
            while (i >= lower1)
            {
                // Codes above 0x7F are stored as 0x7F. When minv is high enough for R2L1 to pass
                // 127, several entries share code 0x7F, and a reverse IndexOf finds the first of
                // them.
                vt.DDRRef2ToSMBVal.Add(i > 0x0000007F ? 0x7F : i);
                vt.DDRRef2.Add((long)12000 + (long)(Math.Abs(((i - R2L1) * (upper1 - 12000)) / (lower1 - R2L1))));
                i--;
            }
            // With minv 60000, R2L2 is (123500 - 60000) / 500 + 128 = 255, so codes 128 to 255
            // give 60000 to 123500.
            int R2L2 = (int)((123500 - upper2) / 500) + (int)lower2;
            i = (int)lower2;
            while (i <= R2L2)
            {
                // Codes above 0xFE are stored as 0xFE, so in the example code 255 is stored like
                // 254, and IndexOf on 0xFE returns the earlier position.
                vt.DDRRef2ToSMBVal.Add(i > 0x000000FE ? 0xFE : i);
                // Each code adds (123500 - upper2) / (R2L2 - lower2); in the example that is 63500
                // / 127 = 500.
                vt.DDRRef2.Add(upper2 + (long)(Math.Abs(((i - lower2) * (123500 - upper2)) / (R2L2 - lower2))));
                i++;
            }
        }
        /// <summary>
        /// Fills DDRRef3 with codes 0x60 down to 1 for 12000 to 59500, then codes 0x80 to 0xFF for
        /// 60000 to 123500, in steps of 500. This is the layout buildRefVolTable2 gives when minv
        /// is 60000, except that code 0xFF is kept rather than capped.
        /// </summary>
        private void buildRefVolTable3()
        {
            int i = 0x60;
            while (i >= 1)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add((long)12000 + (long)(Math.Abs(((i - 0x00000060) * 47500) / -95)));
                i--;
            }
            i = 0x80;
            while (i <= 0xFF)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add((long)0xEA60 + (long)(Math.Abs(((i - 0x00000080) * 63500) / 0x0000007F)));
                i++;
            }
        }
        /// <summary>
        /// Same layout as buildVolTable4, into the DDRRef4 lists.
        /// </summary>
        private void buildRefVolTable4()
        {
            int i = 0xA8;
            while (i >= 0x81)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add((long)0xEA60 + (long)(Math.Abs(((i - 0x000000A8) * 39000L) / -39L)));
                i--;
            }
            i = 0;
            while (i <= 0x64)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add((long)0x186A0 + (long)(Math.Abs(((i - 0) * 100000L) / 0x00000064)));
                i++;
            }
        }
        /// <summary>
        /// Same values as buildVolTable1, into DDRRef5: -1, then 60000 to 155000 in steps of 500,
        /// 192 entries. getVolDefault relies on the leading -1.
        /// </summary>
        private void buildRefVolTable5()
        {
            long nVol_Upper = 60000;
            long nVol_Lower = 155000;
            long tmp = 0;
            int i = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                tmp = nVol_Upper + ((int)0x1F4 * i);
                vt.DDRRef5.Add(tmp);
                i++;
            } while (tmp != nVol_Lower);
        }
        /// <summary>
        /// Same layout as buildVolTable4, into the DDRRef6 lists.
        /// </summary>
        private void buildRefVolTable6()
        {
            int i = 0xA8;
            while (i >= 0x81)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add((long)0xEA60 + (long)(Math.Abs(((i - 0x000000A8) * 39000L) / -39L)));
                i--;
            }
            i = 0;
            while (i <= 0x64)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add((long)0x186A0 + (long)(Math.Abs(((i - 0) * 100000L) / 0x00000064)));
                i++;
            }
        }
        /// <summary>
        /// Codes 0x28 down to 1 give 60000 to 99000 (40 entries), then codes 0x80 to 0xE4 give
        /// 100000 to 200000 (101 entries). Code 0x80 at position 40 is the one getVol's 0-to-0x80
        /// mapping lands on.
        /// </summary>
        private void buildRefVolTable7()
        {
            int i = 0x28;
            while (i >= 1)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add((long)0xEA60 + (long)(Math.Abs(((i - 0x00000028) * 39000L) / -39)));
                i--;
            }
            i = 0x80;
            while (i <= 0xE4)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add((long)0x186A0 + (long)(Math.Abs(((i - 0x00000080) * 100000L) / 0x00000064)));
                i++;
            }
        }
        /// <summary>
        /// Same layout as buildVolTable4, into the DDRRef8 lists.
        /// </summary>
        private void buildRefVolTable8()
        {
            int i = 0xA8;
            while (i >= 0x81)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add((long)0xEA60 + (long)(Math.Abs(((i - 0x000000A8) * 39000L) / -39L)));
                i--;
            }
            i = 0;
            while (i <= 0x64)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add((long)0x186A0 + (long)(Math.Abs(((i - 0) * 100000L) / 0x00000064)));
                i++;
            }
        }
        /// <summary>
        /// Writes the setting at list position pos for the given index. Each case indexes its list
        /// with pos without a range check, so pos must be valid for that list. Writes are skipped
        /// while the label is empty; the three DDR3 reference cases are the exception, because
        /// their GPIO call comes before the check.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.Index_Multiplier_RingRatio:
                    // RingRatio must hold pos, or the indexer throws before anything is written.
                    if (SystemInfor((int)SYSTEMINFOR.Index_Multiplier_RingRatio) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_CPUVGT:
                    if (SystemInfor((int)SYSTEMINFOR.Index_VCORE_CPUVGT) != "")
                    {
                        // The isl95858 path writes the list value itself, not a register code, and
                        // does not set the INI key.
                        if (bSupportISL)
                        {
                            isl95858.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)vt.Vol1[pos], (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                        }
                        else
                        {
                            // Without isl95858 the same value goes to both setVol1 and setRingVol,
                            // and then VOL/CPU is marked "on", so later getVol calls take the
                            // value from getVCoreOffset instead of the firmware.
                            setVol1((int)vt.Vol1[pos]);
                            setRingVol((int)vt.Vol1[pos]);
                            read_INI.IniWriteValue("VOL", "CPU", "on");
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_SAVoltage:
                    // Code 0x80 is written as 0, the inverse of getVol's read mapping for this
                    // setting.
                    if (SystemInfor((int)SYSTEMINFOR.Index_VCORE_SAVoltage) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 0x80 ? (byte)0x0 : vt.Vol2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_DRAMVoltage:
                    if (SystemInfor((int)SYSTEMINFOR.Index_VCORE_DRAMVoltage) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 0x80 ? (byte)0x0 : vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_CPUSAVoltage:
                    if (SystemInfor((int)SYSTEMINFOR.Index_VCORE_CPUSAVoltage) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 0x80 ? (byte)0x0 : vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_CPUVDD2Voltage:
                    if (SystemInfor((int)SYSTEMINFOR.Index_VCORE_CPUVDD2Voltage) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 0x80 ? (byte)0x0 : vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_PCHVoltage:
                    if (SystemInfor((int)SYSTEMINFOR.Index_VCORE_PCHVoltage) != "")
                    {
                        // curPos is the current table position read back from the device. It is -1
                        // when the register code is not in Vol6ToSMBVal; pos is then written
                        // directly.
                        int curPos = 0;
                        // Reading the current position also refreshes m_Vol6 as a side effect of
                        // getVol.
                        getVol((int)SYSTEMINFOR.Index_VCORE_PCHVoltage, ref curPos, true);
                        if (curPos < 0) curPos = pos;
                        // The register moves toward pos by at most 5 positions per write. From 60
                        // to 72 it writes 65, 70 and then 72; from 72 to 60 it writes 67, 62 and
                        // then 60. When pos already equals the current position, one write is
                        // made.
                        if (pos >= curPos)
                        {
                            do
                            {
                                curPos = pos > curPos + 5 ? curPos + 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[curPos] == 0x80 ? (byte)0x0 : vt.Vol6ToSMBVal[curPos]);
                            } while (pos != curPos);
                        }
                        else
                        {
                            do
                            {
                                curPos = pos < curPos - 5 ? curPos - 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[curPos] == 0x80 ? (byte)0x0 : vt.Vol6ToSMBVal[curPos]);
                            } while (pos != curPos);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_DDR3RefVoltage:
                    // The GPIO output is set on every call for the three DDR3 reference indexes,
                    // even when the label is empty and no byte follows.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);
                    if (SystemInfor((int)SYSTEMINFOR.Index_VCORE_DDR3RefVoltage) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 0x80 ? (byte)0x0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_DDR3CHANARefVoltage:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);
                    if (SystemInfor((int)SYSTEMINFOR.Index_VCORE_DDR3CHANARefVoltage) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? (byte)0x00 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_DDR3CHANBRefVoltage:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);
                    if (SystemInfor((int)SYSTEMINFOR.Index_VCORE_DDR3CHANBRefVoltage) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? (byte)0x00 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_DDR4RefVoltage:
                    if (SystemInfor((int)SYSTEMINFOR.Index_VCORE_DDR4RefVoltage) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 0x80 ? (byte)0x00 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_APDDRVoltageHub:
                    if (SystemInfor((int)SYSTEMINFOR.Index_VCORE_APDDRVoltageHub) != "")
                    {
                        // The isl95858 path writes the list value directly. The other path goes
                        // through setGTVol and marks VOL/GPU "on", which switches getVol to
                        // getGTOffset.
                        if (bSupportISL) 
                        {
                            isl95858.setVolReg((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (int)vt.DDRRef5[pos], (int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT);
                        }
                        else
                        {
                            setGTVol((int)vt.DDRRef5[pos]);
                            read_INI.IniWriteValue("VOL", "GPU", "on");
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_APDDRVoltageDataCHAB:
                    if (SystemInfor((int)SYSTEMINFOR.Index_VCORE_APDDRVoltageDataCHAB) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 0x80 ? (byte)0x00 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_APDDRVoltageCommandCHAB:
                    if (SystemInfor((int)SYSTEMINFOR.Index_VCORE_APDDRVoltageCommandCHAB) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 0x80 ? (byte)0x00 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_APDDRVoltageControlCHAB:
                    if (SystemInfor((int)SYSTEMINFOR.Index_VCORE_APDDRVoltageControlCHAB) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 0x80 ? (byte)0x00 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Index_VOL_OFFSET_Mode1Reserved:
                    if (SystemInfor((int)SYSTEMINFOR.Index_VOL_OFFSET_Mode1Reserved) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.Index_VOL_OFFSET_Mode3Reserved:
                    if (SystemInfor((int)SYSTEMINFOR.Index_VOL_OFFSET_Mode3Reserved) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.Index_VOL_OFFSET_Mode2Reserved:
                    if (SystemInfor((int)SYSTEMINFOR.Index_VOL_OFFSET_Mode2Reserved) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.Index_VOL_OFFSET_Mode4Reserved:
                    if (SystemInfor((int)SYSTEMINFOR.Index_VOL_OFFSET_Mode4Reserved) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.Index_VOL_OFFSET_Mode5Reserved:
                    if (SystemInfor((int)SYSTEMINFOR.Index_VOL_OFFSET_Mode5Reserved) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.Index_VOL_OFFSET_CFG_LKMD:
                    if (SystemInfor((int)SYSTEMINFOR.Index_VOL_OFFSET_CFG_LKMD) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }
        /// <summary>
        /// Returns the display label for a SYSTEMINFOR index, or "" when the entry is not offered.
        /// buildTable, getVol and setVol treat "" as a reason to leave that setting alone. Several
        /// labels depend on whether sMB contains "Z1", and the two ratio labels are hidden while
        /// CPU.LockMailBox returns true. Indexes without a case return "".
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string tmp = "";
            byte nDefValue = 0x00;
            switch (info)
            {
                case (int)SYSTEMINFOR.Index_CPU:
                    tmp = "Intel";
                    break;
                case (int)SYSTEMINFOR.Index_MB:
                    tmp = this.sMB;
                    break;
                case (int)SYSTEMINFOR.Index_CPU2:
                    tmp = "Intel";
                    break;
                case (int)SYSTEMINFOR.Index_MB2:
                    tmp = this.sMB;
                    break;
                case (int)SYSTEMINFOR.Index_IO_CHIP:
                    tmp = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.Index_HW_CPU:
                    tmp = "NCT6793D";
                    break;
                case (int)SYSTEMINFOR.Index_Multiplier_RingRatio:
                    // Needs Multiplier to hold at least one entry, because the last one is read;
                    // the label appears only when that entry equals 83f.
                    tmp = (CPU.LockMailBox()) ? "" : vt.Multiplier[vt.Multiplier.Count - 1].Equals(83f) ? "Ring Ratio" : "";
                    break;
                case (int)SYSTEMINFOR.Index_Multiplier_CPURatio:
                    // The CPU ratio label is hidden on the same lock check as the ring ratio.
                    tmp = (CPU.LockMailBox()) ? "" : "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.Index_Multiplier:
                    tmp = "1";
                    break;
                case (int)SYSTEMINFOR.Index_GPU_Ratio:
                    tmp = "1";
                    break;
                case (int)SYSTEMINFOR.Index_FSB:
                    // Without "Z1" in sMB, the labels for FSB, core voltage, GT voltage and PCIe
                    // detection are empty, which also stops buildTable and getVol from touching
                    // the core and GT settings.
                    tmp = this.sMB.Contains("Z1") ? "Base Clock (MHz)" : "";
                    break;
                case (int)SYSTEMINFOR.Index_GPU:
                    tmp = "1";
                    break;
                case (int)SYSTEMINFOR.Index_VCORE:
                    tmp = "1";
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_CPUVGT:
                    tmp = this.sMB.Contains("Z1") ? "CPU Core voltage" : "";
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_SAVoltage:
                    tmp = "SA voltage";
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_DRAMVoltage:
                    tmp = "";
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_CPUSAVoltage:
                    tmp = "";
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_CPUVDD2Voltage:
                    tmp = "";
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_PCHVoltage:
                    tmp = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_DDRVREF:
                    tmp = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_DDR3RefVoltage:
                    tmp = "";
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_DDR3CHANARefVoltage:
                    tmp = "";
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_DDR3CHANBRefVoltage:
                    tmp = "";
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_DDR4RefVoltage:
                    tmp = "";
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_APDDRVoltageHub:
                    tmp = this.sMB.Contains("Z1") ? "GT voltage" : "";
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_APDDRVoltageDataCHAB:
                    tmp = "";
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_APDDRVoltageCommandCHAB:
                    tmp = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.Index_VCORE_APDDRVoltageControlCHAB:
                    tmp = "";
                    break;
                case (int)SYSTEMINFOR.Index_VOL_OFFSET_Mode1Reserved:
                    tmp = "";
                    break;
                case (int)SYSTEMINFOR.Index_VOL_OFFSET_Mode3Reserved:
                    tmp = "";
                    break;
                case (int)SYSTEMINFOR.Index_VOL_OFFSET_Mode2Reserved:
                    tmp = "";
                    break;
                case (int)SYSTEMINFOR.Index_VOL_OFFSET_Mode4Reserved:
                    tmp = "";
                    break;
                case (int)SYSTEMINFOR.Index_VOL_OFFSET_Mode5Reserved:
                    tmp = "";
                    break;
                case (int)SYSTEMINFOR.Index_VOL_OFFSET_CFG_LKMD:
                    tmp = "";
                    break;
                case (int)SYSTEMINFOR.Index_HW_VCORE:
                    tmp = "";
                    break;
                case (int)SYSTEMINFOR.Index_HW_DRAM:
                    tmp = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.Index_HW_IGPU:
                    tmp = "";
                    break;
                case (int)SYSTEMINFOR.Index_HW_SAVOLTAGE:
                    tmp = "CPU SA voltage";
                    break;
                case (int)SYSTEMINFOR.Index_HW_CPUPLLVOLTAGE:
                    tmp = "";
                    break;
                case (int)SYSTEMINFOR.Index_HW_APDDR:
                    tmp = "";
                    break;
                case (int)SYSTEMINFOR.Index_HW_DISPLAYPLLVOLTAGE:
                    tmp = "";
                    break;
                case (int)SYSTEMINFOR.Index_Fan_Threshold:
                    tmp = "";
                    break;
                case (int)SYSTEMINFOR.Index_CPU_FAN_Ctl:
                    tmp = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.Index_CPU_FAN:
                    tmp = "";
                    break;
                case (int)SYSTEMINFOR.Index_SYS_FAN1_Ctl:
                    tmp = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.Index_SYS_FAN2_Ctl:
                    tmp = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.Index_SYS_FAN1:
                    tmp = "";
                    break;
                case (int)SYSTEMINFOR.Index_SYS_FAN2:
                    tmp = "";
                    break;
                case (int)SYSTEMINFOR.Index_CPU_DETECT:
                    tmp = "1";
                    break;
                case (int)SYSTEMINFOR.Index_PCIE_DETECT:
                    tmp = this.sMB.Contains("Z1") ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.Index_CPU_OC:
                    tmp = "1";
                    break;
                case (int)SYSTEMINFOR.Index_Vendor_Supported_SW_Search_CPU:
                    tmp = "CPU";
                    break;
                case (int)SYSTEMINFOR.Index_Vendor_Supported_SW_Search_MB:
                    tmp = "System";
                    break;
                case (int)SYSTEMINFOR.Index_Vendor_Supported_SW_Search_OS_VGA:
                    tmp = "";
                    break;
                case (int)SYSTEMINFOR.Index_CPU_Vendor_ID:
                    tmp = "Intel";
                    break;
                case (int)SYSTEMINFOR.Index_Audio_Vendor_ID:
                    tmp = "Realtek";
                    break;
                case (int)SYSTEMINFOR.Index_TSA:
                    // TSA is on when bit 7 of get_NewBios's value is set. Convert.ToByte requires
                    // that value to fit in 0 to 255.
                    nDefValue = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    tmp = (nDefValue>>7) == 1 ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.Index_TPU:
                    nDefValue = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masking with 0x40 and shifting right by 6 tests bit 6 of get_NewFlag's
                    // value, so the result is "1" only when that bit is set.
                    nDefValue = (byte)(nDefValue & 0x40);
                    tmp = (nDefValue >> 6) == 1 ? "1" : "";
                    break;
            }
            return tmp;
        }

        /// <summary>
        /// Limits in list units that IsWarningLevel and getWarningLevel compare with list entries.
        /// The FSB limits apply to FSB values; the others apply to the voltage, reference and
        /// offset lists, for example 136000 against Vol1 and DDRRef5.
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
        /// Slave and port pairs passed to ByteRead and ByteWrite as their first two arguments. VOL1
        /// and REFVOL5 share slave 0x80 and go to isl95858 instead. Members share values, which C#
        /// enums allow, and every use in this class is an int cast.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x80,
            VOL1_PORT = 0,
            VOL2_SLV = 0x26,
            VOL2_PORT = 3,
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
            REFVOL5_SLV = 0x80,      /* GT */
            REFVOL5_PORT = 1,
            /*Advanced PDDR*/
            REFVOL6_SLV = 0x2A,  /* DataCHABVTT */
            REFVOL6_PORT = 3,
            REFVOL7_SLV = 0x26,  /* CommandCHABVTT */
            REFVOL7_PORT = 2,
            REFVOL8_SLV = 0x20,  /* ControlCHABVTT */
            REFVOL8_PORT = 3,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        }
    }
}
