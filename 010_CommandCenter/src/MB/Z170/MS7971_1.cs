/*
 * Describes one mainboard to the rest of the program. It builds lookup tables that pair each
 * selectable voltage, offset or ratio with the raw code sent to or read from the board, then
 * converts between table positions and hardware through SMBus byte reads and writes, CPU helpers,
 * a hardware-monitor service and BIOS strings. SystemInfor acts as the capability switch: an item
 * whose label is empty gets no table, is not read by getVol and is not written by setVol. Callers
 * work in table positions, and cached m_ fields hold the last reading. An INI flag records that
 * core or GT voltage was written, so later reads stop trusting the BIOS string.
 */
using CommandCenter.Class;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace CommandCenter.MB.Z170
{
    /// <summary>
    /// The tables in vt, the cached m_ readings, read_INI, bSupportISL, sMB and the fan lists are
    /// not declared in this class, so they come from the Mainboard base. This class only fills and
    /// interprets them through the overrides below.
    /// </summary>
    class MS7971_1 : Mainboard
    {
        /// <summary>
        /// Holds address and register numbers as named values. getVol and setVol pass the same
        /// numbers as literals, for example 0x20 with registers 1, 2 and 3, and 0x26 (written as 38
        /// in some calls) with registers 1, 2 and 3. Several members share one value, which C#
        /// allows, but converting such a value back to a name gives only one of them.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS :int
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x80,
            VOL1_PORT = 0X00,
            VOL2_SLV = 0x20,
            VOL2_PORT = 0X01,
            VOL3_SLV = 0x20,
            VOL3_PORT = 0X02,
            VOL4_SLV = 0x2A,
            VOL4_PORT = 0X02,
            VOL5_SLV = 0x26,
            VOL5_PORT = 0X0003,
            VOL6_SLV = 0x26,
            VOL6_PORT = 0X0001,
            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 0x03,
            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 0x1,
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 0x2,
            REFVOL4_SLV = 0x2A,
            REFVOL4_PORT = 0x1,
            REFVOL5_SLV = 0x80,
            REFVOL5_PORT = 0x1,
            REFVOL6_SLV = 0x2A,
            REFVOL6_PORT = 0x3,
            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 0x2,
            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 0x3,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        }
        //Set Vol Threshold Lower or Upper.
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// Upper limits use the same units as the table entries. A Vol1 entry of 136000 is the
            /// value getVol reports as 1.36. IsWarningLevel flags an entry at or above its _Upper
            /// value, and getWarningLevel searches for the entry nearest to it. FSB is compared
            /// directly with FSB table values, so 97 and 103 bound the accepted base clock range.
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
            /// Offset tables step by 100 per position, so 5000 sits at position 50, 10000 at
            /// position 100 and 20000 at position 200 of any VolOffset table.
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
        public MS7971_1()
        {

            // The config file keeps the "VOL" section flags that setVol writes and getVol reads.
            // It must be opened before any getVol or setVol call that takes the non-ISL path.
            read_INI = new Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");
            // Chooses, for the rest of the object's life, whether core and GT voltages are read
            // and written through getVolReg and setVolReg or through the BIOS string, INI flag and
            // offset helpers.
            bSupportISL = isl95858.CheckSupport();

            #region Construct VolTable
            // The upper bound of Parallel.For is exclusive, so indices 0 to 27 are built, possibly
            // all at once on different threads. Each index fills its own lists. Tables that a
            // getVol call inside a builder depends on, such as Vol6 for buildRefVolTable2, are not
            // guaranteed to be finished first.
            System.Threading.Tasks.Parallel.For(0, 28, i =>
            {
                // Logs the SYSTEMINFOR name whose numeric value equals i. If no member has that
                // value, ToString prints the bare number.
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()));
                buildTable(i);
            });
            #endregion
        }
        /// <summary>
        /// Returns the item's current value divided by 100000 and passes its table position out
        /// through pos1. Hardware is touched only when bHWAction is true and SystemInfor gives the
        /// item a non-empty label. Otherwise the cached m_ field is returned and pos1 stays 0. In a
        /// hardware read, a code missing from the table leaves pos1 at -1 and keeps the old cached
        /// value. Vol values not handled by the switch return 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            int temp;
            pos1 = 0;
            float tmp = 0;
            byte volVal;
            float temp2;
            int i = 0;
            List<string> bios0 = new List<string>();
            string Value11 = "";
            bool find = false;
            switch (Vol)
            {
                case 3:
                    // Ring ratio returns a position, not a voltage. tmp takes pos1, so the caller
                    // receives the index divided by 100000 and should use pos1 instead.
                    if (bHWAction && SystemInfor(((int)SYSTEMINFOR.CSI_RING_RATIO)) != "")
                    {
                        temp2 = getRingsetMutilper();
                        // Readings of 0 or 83 are looked up as -1 in RingRatio rather than as
                        // themselves.
                        float neg = (temp2 == 0 || temp2 == 83) ? -1 : temp2;
                        pos1 = vt.RingRatio.IndexOf(neg);
                    }
                    tmp = pos1;
                    break;
                case 6:
                    if (bHWAction && SystemInfor(((int)SYSTEMINFOR.CSI_CORE_VOLTAGE)) != "")
                    {
                        // The ISL path needs an exact match in Vol1. A register value between
                        // table steps leaves pos1 at -1, and m_Vol1 keeps the raw value.
                        if (bSupportISL)
                        {
                            m_Vol1 = isl95858.getVolReg();
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                        }
                        else
                        {
                            // Until setVol has written the "on" flag, the BIOS string is taken as
                            // the current core voltage. After a write, only getVCoreOffset is
                            // used.
                            if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                            {//Not ever change CPU Vol.

                                //get current CPU Vol.
                                Value11 = Class_MSIBIOSDataService.GetBIOSC(ref bios0, "CPU Core Voltage ", "Overclocking", ref find);
                                if (find)
                                {
                                    try
                                    {
                                        // The parsed BIOS value is scaled by 100 to table units,
                                        // so a parse result of 1250 becomes 125000. A non-positive
                                        // result or an exception from parsing falls back to
                                        // getVCoreOffset.
                                        i = (int)Class_LogMessage.StringToInt(Value11);
                                        m_Vol1 = (i > 0) ? i * 100 : getVCoreOffset();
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
                            // Snaps the reading to the Vol1 entry that GetVoltageDiscount ranks
                            // first, with ties going to the earlier entry because OrderBy is
                            // stable. For example, 125000 is Vol1 position 131, since position n
                            // holds 60000 + 500*(n-1). The table cannot be empty here, because
                            // buildTable uses the same CSI_CORE_VOLTAGE label to decide whether to
                            // build it.
                            pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                            //Write back

                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];
                        }

                    }
                    tmp = m_Vol1;
                    break;
                case 7:
                    if (bHWAction && SystemInfor(((int)SYSTEMINFOR.CSI_SA_VOLTAGE)) != "")
                    {
                        // The table lists code 128 but setVol writes 0 in its place. A read of 0
                        // is therefore mapped back to 128, so position 50 (110000) round-trips
                        // through the hardware.
                        volVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 1));
                        if (volVal == 0)
                            volVal = 128;
                        pos1 = vt.Vol2ToSMBVal.IndexOf(volVal);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    tmp = m_Vol2;
                    break;
                case 8:
                    if (bHWAction && SystemInfor(((int)SYSTEMINFOR.CSI_IO_VOLTAGE)) != "")
                    {
                        // The Vol3 codes run 163 to 129 and then 0 to 105, so a read of 128 is
                        // folded to 0, which is position 35 (95000).
                        volVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 2));
                        if (volVal == 128)
                            volVal = 0;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(volVal);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    tmp = m_Vol3;
                    break;
                case 9:
                    if (bHWAction && SystemInfor(((int)SYSTEMINFOR.CSI_PLLOC_VOLTAGE)) != "")
                    {
                        // Same folding as Vol3, with the Vol4 layout: codes 168 to 129 and then 0
                        // to 100, where 0 is position 40 (100000).
                        volVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 2));
                        if (volVal == 128)
                            volVal = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(volVal);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    tmp = m_Vol4;
                    break;
                case 10:

                    if (bHWAction && SystemInfor(((int)SYSTEMINFOR.CSI_PLL_OC_VOLTAGE)) != "")
                    {
                        //get value
                        volVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 3));
                        if (volVal == 128)
                            volVal = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(volVal);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    tmp = m_Vol5;
                    break;
                case 11:
                    #region Vol6
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CSI_DRAM_VOLATAGE) != "")
                    {
                        // Address 38 is the same device (0x26) that setVol writes for this item.
                        // As with SA voltage, a read of 0 is taken as table code 128, which is
                        // position 60 (120000).
                        volVal = Convert.ToByte(Class_MSISMBService.ByteRead(38, 1));
                        if (volVal == 0)
                            volVal = 128;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(volVal);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    tmp = m_Vol6;
                    break;
                #endregion
                case 13:
                    #region RefVol1
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CSI_VREF_VOLTATGE) != "")
                    {
                        //read from SMBus
                        volVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 3));
                        if (volVal == 128)
                            volVal = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(volVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }

                    tmp = m_RefVol1;
                    break;
                #endregion
                case 14:
                    #region RefVol2
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REF_VOLTAGE_CH_B_MEM_CTRL_ABC_DEF) != "")
                    {
                        //read from SMBus
                        volVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 1));
                        if (volVal == 0)
                            volVal = 128;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(volVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }

                    tmp = m_RefVol2;
                    break;
                #endregion
                case 15:
                    #region RefVol3
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REF_VOLTAGE_CH_A_MEM_CTRL_ABC_DEF) != "")
                    {
                        //read from SMBus
                        volVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 2));
                        if (volVal == 0)
                            volVal = 128;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(volVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }


                    tmp = m_RefVol3;
                    break;
                #endregion
                case 16:
                    #region RefVol4
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CHANNEL_A_B_DATA_VREF_VOLATGEA_B) != "")
                    {
                        //read from SMBus
                        volVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 1));
                        if (volVal == 128)
                            volVal = 0;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(volVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }


                    tmp = m_RefVol4;
                    break;
                #endregion
                case 17:
                    #region RefVol5
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CSI_GT_VOLTAGE) != "")
                    {
                        if (bSupportISL)
                        {
                            // GT voltage through the ISL path, also matched exactly against
                            // DDRRef5. A value between steps leaves pos1 at -1.
                            m_RefVol5 = isl95858.getVolReg(128, 1);
                            pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                        }
                        else
                        {
                            if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                            {//Not ever change GPU Vol.

                                //get current GPU Vol.
                                Value11 = Class_MSIBIOSDataService.GetBIOSC(ref bios0, "CPU GT Voltage ", "Overclocking", ref find);
                                if (find)
                                {
                                    try
                                    {
                                        i = (int)Class_LogMessage.StringToInt(Value11);
                                        m_RefVol5 = (i > 0) ? i * 100 : getGTOffset();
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
                            // DDRRef5 has the same layout as Vol1, so the nearest-entry search and
                            // snap-back behave the same way, for example 100000 at position 81.
                            pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                            //Write back
                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }

                    tmp = m_RefVol5;
                    break;
                #endregion
                case 18:
                    #region RefVol6
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CSI_GTIO_CPU_VOLTAGE) != "")
                    {
                        //read from SMBus
                        volVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 3));
                        if (volVal == 128)
                            volVal = 0;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(volVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    tmp = m_RefVol6;


                    #endregion
                    break;
                case 19:
                    #region RefVol7
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CSI_PCH_IO_VOLTAGE) != "")
                    {
                        //read from SMBus
                        volVal = Convert.ToByte(Class_MSISMBService.ByteRead(38, 2));
                        if (volVal == 128)
                            volVal = 0;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(volVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }


                    tmp = m_RefVol7;
                    break;
                #endregion
                case 20:
                    #region RefVol8
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CSI_ST_PLL_VOLTAGE) != "")
                    {

                        //read from SMBus
                        volVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 3));
                        if (volVal == 128)
                            volVal = 0;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(volVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    tmp = m_RefVol8;
                    #endregion
                    break;

                case 23:
                    #region VolOffset1
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CSI_VCORE_R_VOLTAGE_OFFSET) != "")
                    {
                        // Offsets come from getVolOffset keyed by the EnuVolOffsetType constant
                        // and must match a VolOffset entry exactly, which means a multiple of 100
                        // from 0 to 99000.
                        m_VolOffset1 = getVolOffset(MS7971_CFG.EnuVolOffsetType.VolOffset_IA);
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    tmp = m_VolOffset1;
                    #endregion
                    break;
                case 24:
                    #region VolOffset2
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CSI_VCORE_V_VOLTAGE_OFFSET) != "")
                    {
                        m_VolOffset2 = getVolOffset(MS7971_CFG.EnuVolOffsetType.VolOffset_Core);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    tmp = m_VolOffset2;
                    #endregion
                    break;
                case 25:
                    #region VolOffset3
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CSI_VCORE_VCCU_GT) != "")
                    {

                        m_VolOffset3 = getVolOffset(MS7971_CFG.EnuVolOffsetType.VolOffset_GT);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    tmp = m_VolOffset3;
                    #endregion
                    break;
                case 26:
                    #region VolOffset4
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CSI_VCORE_VCCS) != "")
                    {

                        m_VolOffset4 = getVolOffset(MS7971_CFG.EnuVolOffsetType.VolOffset_GTIO);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    tmp = m_VolOffset4;
                    #endregion
                    break;
                case 27:
                    #region VolOffset5
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CSI_VCORE_VCCSFR) != "")
                    {

                        m_VolOffset5 = getVolOffset(MS7971_CFG.EnuVolOffsetType.VolOffset_GTIO_VCCSFR);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    tmp = m_VolOffset5;
                    #endregion
                    break;
                case 28:
                    #region VolOffset6
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CSI_VCORE_OLTAGE_OFFSET_CSI) != "")
                    {
                        m_VolOffset6 = getVolOffset(MS7971_CFG.EnuVolOffsetType.VolOffset_GTIO_VCCIN_AUX);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    tmp = m_VolOffset6;
                    #endregion
                    break;
                case 38:
                    #region HW_Voltage1
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CSI_HW_VOLTAGE_GT) != "")
                    {

                        // The hardware-monitor read is done once here, while the other monitor
                        // cases retry.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);

                    }
                    tmp = m_HWVol1 * 100;
                    #endregion
                    break;
                case 39:
                    #region HW_Voltage2
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CSI_HW_VOLTAGE_DRAM) != "")
                    {
                        // Retries while the reading is zero or negative and stops after at most
                        // seven reads: j runs 0 to 6 and breaks once it passes 5. A reading that
                        // stays non-positive is kept as it is.
                        int j = 0;
                        do
                        {
                            // Doubled after each read. The retry test therefore applies to the
                            // doubled value, which has the same sign.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (j > 5)
                                break;
                            j++;

                        } while (m_HWVol2 <= 0);
                    }
                    // The monitor readings are multiplied by 100 here and divided by 100000 at
                    // return, so the net scale is 1/1000 of the cached value.
                    tmp = m_HWVol2 * 100;
                    #endregion
                    break;
                case 40:
                    #region HW_Voltage3  
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CSI_HW_VOLTAGE_CPU_IO) != "")
                    {
                        int j = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);//VCCIO
                            if (j > 5)
                                break;
                            j++;

                        } while (m_HWVol3 <= 0);
                    }
                    tmp = m_HWVol3 * 100;
                    #endregion
                    break;
                case 41:
                    #region HW_Voltage4
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CSI_HW_VOLTAGE_CPU_SA) != "")
                    {
                        int j = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);//VCCSA
                            if (j > 5)
                                break;
                            j++;

                        } while (m_HWVol4 <= 0);
                    }
                    tmp = m_HWVol4 * 100;
                    #endregion
                    break;
                case 42:
                    #region HW_Voltage4
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CSI_HW_CPU_VOLTAGE) != "")
                    {
                        int j = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                            if (j > 5)
                                break;
                            j++;

                        } while (m_HWVol5 <= 0);
                    }
                    tmp = m_HWVol5 * 100;
                    #endregion
                    break;
                case 43:
                    #region HW_Voltage5
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CSI_HW_ICC_LIMITER) != "")
                    {
                        int j = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (j > 5)
                                break;
                            j++;

                        } while (m_HWVol6 <= 0);
                    }
                    tmp = m_HWVol6 * 100;
                    #endregion
                    break;
                case 44:
                    #region HW_Voltage6               
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CSI_HW_ICC_TDC_LIMITER) != "")
                    {
                        int j = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (j > 5)
                                break;
                            j++;

                        } while (m_HWVol7 <= 0);
                    }
                    tmp = m_HWVol7 * 100;
                    #endregion
                    break;
            }
            // All table-backed cases share this scaling. An entry of 120000 is returned as 1.2,
            // and the -1 entry of Vol1 or DDRRef5 as -0.00001.
            return tmp / 100000;
        }
        /// <summary>
        /// Returns a table position as a double, not a value. -1 means the item is not handled here
        /// or its default code is missing from the table, for example when the table was never
        /// built.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double val = -1;
            switch (Vol)
            {
                case 3:

                    float tmp = 0;
                    // The default ring multiplier is truncated to an integer. The special values 0
                    // and 83 give position 0 without a lookup.
                    tmp = (int)getDefaultRingMutilper();
                    if (tmp == 0 || tmp == 83)
                    {
                        val = 0;
                    }
                    else
                    {
                        val = vt.RingRatio.IndexOf(tmp);
                    }
                    break;
                case 4:
                    int a1 = 0;
                    int b1 = 0;
                    // Only the first value returned by getCPUMaxMinNonTurboRatio is used, and its
                    // position in Multiplier is the default.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref a1, ref b1);
                    val = vt.Multiplier.IndexOf(a1);
                    break;
                case 0:
                    if (SystemInfor(((int)SYSTEMINFOR.CSI_HARDWARE_MONITOR_VOLTAGE_0x28)) != "")
                    {
                        int tmp2 = 0;
                        // Reads a fixed physical address and looks the result up in GPURatio. This
                        // happens only when the hardware-monitor label for this item is non-empty.
                        tmp2 = Class_PELRAVELCommService.readMemory((UInt32)0xFED15998);
                        val = Convert.ToDouble(vt.GPURatio.IndexOf(tmp2));
                    }
                    break;
                case 6:
                    long val1 = 120000;
                    // buildVolTable1 always puts -1 first, so this case picks position 0 whenever
                    // the table is built. Reading Vol1[0] needs a non-empty table.
                    if (vt.Vol1[0] < 0)
                        val1 = -1;
                    val = vt.Vol1.IndexOf(val1);
                    break;
                case 7:
                    // The default is the code that stands for 0 on the wire, 128, which is
                    // position 50 (110000).
                    val = vt.Vol2ToSMBVal.IndexOf(128);
                    break;
                case 8:
                    // Code 0 is position 35 in Vol3 (95000). Vol4 and Vol5 below give positions 40
                    // (100000) and 60 (120000) the same way.
                    val = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case 9:
                    val = vt.Vol4ToSMBVal.IndexOf(0);
                    break;

                case 10:
                    val = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case 11:
                    // Code 128 sits right after the 60 codes from 60 down to 1, so the default is
                    // position 60 (120000).
                    val = vt.Vol6ToSMBVal.IndexOf(128);
                    break;
                case 13:
                    // Code 0 follows the 126 codes from 254 down to 129, giving position 126
                    // (250000).
                    val = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 14:
                case 15:
                    // Both items use the DDRRef2 tables, so they share one default. It depends on
                    // the DRAM reading taken when that table was built.
                    val = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;
                case 16:
                    val = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case 17:
                    long val2 = 100000;
                    // Like case 6, the leading -1 entry makes this position 0. The 100000 target
                    // is used only if that first entry is not negative.
                    if (vt.DDRRef5[0] < 0)
                        val2 = -1;
                    val = vt.DDRRef5.IndexOf(val2);
                    break;
                case 18:
                    val = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case 19:
                    val = vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;
                case 20:
                    val = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                case 23:
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                    // Every VolOffset table starts with 0 at position 0, so VolOffset2 gives the
                    // same answer for all six items, as long as it was built.
                    val = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return val;
        }

        /// <summary>
        /// Looks up the entry at pos in the item's table and reports whether it is at or above the
        /// item's upper limit. FSB instead checks both of its limits. pos must be a valid index
        /// into that table. Unlisted types return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {

            bool Warning = false;
            switch (Vtype)
            {
                case 5:
                    // Base clock entries outside 97 to 103 inclusive are flagged.
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        Warning = true;
                    break;
                case 6:
                    // The check is "not below", so hitting the limit counts. Vol1 position 153
                    // holds 136000 and is flagged, while position 152 (135500) is not.
                    if (!(vt.Vol1[pos] < (int)VOLTAGE_THRESHOLD.Vol1_Upper))
                        Warning = true;
                    break;
                case 7:
                    if (!(vt.Vol2[pos] < (int)VOLTAGE_THRESHOLD.Vol2_Upper))
                        Warning = true;
                    break;
                case 8:
                    if (!(vt.Vol3[pos] < (int)VOLTAGE_THRESHOLD.Vol3_Upper))
                        Warning = true;
                    break;
                case 9:
                    if (!(vt.Vol4[pos] < (int)VOLTAGE_THRESHOLD.Vol4_Upper))
                        Warning = true;
                    break;
                case 10:
                    if (!(vt.Vol5[pos] < (int)VOLTAGE_THRESHOLD.Vol5_Upper))
                        Warning = true;
                    break;
                case 11:
                    if (!(vt.Vol6[pos] < (int)VOLTAGE_THRESHOLD.Vol6_Upper))
                        Warning = true;
                    break;

                case 13:
                    // DDRRef values of 281000 and above are flagged. That is position 157 onward,
                    // since position 126 is 250000 and each later step adds 1000.
                    if (!(vt.DDRRef[pos] < (int)VOLTAGE_THRESHOLD.RefVol_Upper))
                        Warning = true;
                    break;
                case 14:
                case 15:
                    if (!(vt.DDRRef2[pos] < (int)VOLTAGE_THRESHOLD.RefVol2_Upper))
                        Warning = true;
                    break;
                case 16:
                    if (!(vt.DDRRef4[pos] < (int)VOLTAGE_THRESHOLD.RefVol4_Upper))
                        Warning = true;
                    break;
                case 17:
                    if (!(vt.DDRRef5[pos] < (int)VOLTAGE_THRESHOLD.RefVol5_Upper))
                        Warning = true;
                    break;
                case 18:
                    if (!(vt.DDRRef6[pos] < (int)VOLTAGE_THRESHOLD.RefVol6_Upper))
                        Warning = true;
                    break;
                case 19:
                    if (!(vt.DDRRef7[pos] < (int)VOLTAGE_THRESHOLD.RefVol7_Upper))
                        Warning = true;
                    break;
                case 20:
                    if (!(vt.DDRRef8[pos] < (int)VOLTAGE_THRESHOLD.RefVol8_Upper))
                        Warning = true;
                    break;

                case 23:
                case 24:
                    // Both items read VolOffset2 against the 5000 limit, so positions 50 and above
                    // are flagged. The offset tables are built identically, so the table choice
                    // only matters if one was not built.
                    if (!(vt.VolOffset2[pos] < (int)VOLTAGE_THRESHOLD.VolOffset1_Upper))
                        Warning = true;
                    break;
                case 25:
                    if (!(vt.VolOffset3[pos] < (int)VOLTAGE_THRESHOLD.VolOffset3_Upper))
                        Warning = true;
                    break;
                case 26:
                case 27:
                case 28:
                    // Items 26 to 28 all read VolOffset4 against the 20000 limit, which is
                    // position 200.
                    if (!(vt.VolOffset4[pos] < (int)VOLTAGE_THRESHOLD.VolOffset5_Upper))
                        Warning = true;
                    break;
            }
            return Warning;
        }
        /// <summary>
        /// Fills minIndex and maxIndex with the range of positions a caller should treat as safe.
        /// minIndex is 0 except for FSB. Both refs are left untouched for unhandled types. The
        /// nearest-entry searches call First on the table, so the item's table must be non-empty or
        /// an exception is thrown.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string tmp;
            int tt = 0;
            switch (Vtype)
            {
                case 5:
                    // Uses the positions of 97 and 103 in the FSB table. It falls back to the
                    // first or last position when either value is missing.
                    minIndex = (vt.FSB.IndexOf(97) > -1) ? vt.FSB.IndexOf(97) : 0;
                    maxIndex = (vt.FSB.IndexOf(103) > -1) ? vt.FSB.IndexOf(103) : vt.FSB.Count - 1;
                    break;
                case 6:
                    // Finds the Vol1 entry GetVoltageDiscount ranks closest to 136000, then turns
                    // it into an int through a string and a double before looking up its position.
                    // For an exact match this gives 153. An entry missing from the list falls back
                    // to position 0.
                    tmp = (vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First()).ToString();
                    tt = (int)Convert.ToDouble(tmp);
                    if (vt.Vol1.IndexOf(tt) > -1)
                        maxIndex = vt.Vol1.IndexOf(tt);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 7:
                    // For Vol2 an exact match for 121000 exists at position 61 (code 139), so
                    // maxIndex becomes 61.
                    tt = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf(tt) > -1)
                        maxIndex = vt.Vol2.IndexOf(tt);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 8:
                    tt = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(tt) > -1)
                        maxIndex = vt.Vol3.IndexOf(tt);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 9:
                    tt = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(tt) > -1)
                        maxIndex = vt.Vol4.IndexOf(tt);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 10:
                    tt = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(tt) > -1)
                        maxIndex = vt.Vol5.IndexOf(tt);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 11:
                    tt = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(tt) > -1)
                        maxIndex = vt.Vol6.IndexOf(tt);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case 13:
                    // The nearest entry to 281000 in DDRRef is position 157 when
                    // GetVoltageDiscount ranks the exact value first.
                    tt = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(tt) > -1)
                        maxIndex = vt.DDRRef.IndexOf(tt);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 14:
                case 15:
                    tt = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    if (vt.DDRRef2.IndexOf(tt) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(tt);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 16:
                    tt = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    if (vt.DDRRef4.IndexOf(tt) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(tt);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 17:
                    tt = (int)(vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First());
                    if (vt.DDRRef5.IndexOf(tt) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(tt);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 18:
                    tt = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    if (vt.DDRRef6.IndexOf(tt) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(tt);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 19:
                    tt = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    if (vt.DDRRef7.IndexOf(tt) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(tt);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 20:
                    tt = (int)(vt.DDRRef8.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First());
                    if (vt.DDRRef8.IndexOf(tt) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(tt);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case 23:
                case 24:
                    // Unlike the voltage cases, a miss in the offset tables falls back to the last
                    // position rather than 0. The 5000 limit maps to position 50.
                    tt = (int)(vt.VolOffset1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First());
                    if (vt.VolOffset1.IndexOf(tt) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(tt);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case 25:
                    tt = (int)(vt.VolOffset3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First());
                    if (vt.VolOffset3.IndexOf(tt) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(tt);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case 26:
                case 27:
                case 28:
                    // Uses the VolOffset4_Upper limit of 20000, which is the same as for
                    // VolOffset5 and VolOffset6, so the answer is position 200.
                    tt = (int)(vt.VolOffset4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First());
                    if (vt.VolOffset4.IndexOf(tt) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(tt);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }

        }
        /// <summary>
        /// Fills Vol1 with a leading -1 and then 60000 to 152000 in steps of 500, 186 entries in
        /// all. The loop ends only when val equals up exactly, so up - low must stay a multiple of
        /// 500 or it never stops.
        /// </summary>
        private void buildVolTable1()
        {

            long low = 60000;
            long up = 152000;
            long val = 0;
            int k = 0;
            // The -1 entry at position 0 is what getVolDefault selects for this item.
            vt.Vol1.Add(-1);
            do
            {
                val = low + 500 * k;
                vt.Vol1.Add(val);
                k++;
            } while (val != up);

        }
        /// <summary>
        /// Vol2ToSMBVal and Vol2 grow in step, so a position means the same entry in both lists.
        /// Codes 50 down to 1 give 60000 to 109000, and codes 128 to 218 give 110000 to 200000,
        /// each step adding 1000.
        /// </summary>
        private void buildVolTable2()
        {
            for (int i = 50; i >= 1; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                // Integer division is exact here because 49000 / 49 is 1000. Math.Abs turns the
                // negative product over a negative divisor into a positive step: code 50 gives
                // 60000 and code 1 gives 109000.
                vt.Vol2.Add(60000 + Math.Abs((i - 50) * (49000) / (-49)));
            }
            for (int i = 128; i <= 218; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(110000 + Math.Abs((i - 128) * (90000) / (90)));
            }


        }
        /// <summary>
        /// Codes 163 down to 129 give 60000 to 94000, then codes 0 to 105 give 95000 to 200000, 141
        /// entries with a 1000 step.
        /// </summary>
        private void buildVolTable3()
        {
            for (int i = 163; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(60000 + Math.Abs((i - 163) * (34000) / (-34)));
            }
            for (int i = 0; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000 + Math.Abs(i * (105000) / 105));
            }

        }
        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000, then codes 0 to 100 give 100000 to 200000.
        /// The DDRRef4, 6, 7 and 8 tables use the same layout.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + Math.Abs((i - 168) * (39000) / (-39)));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + Math.Abs(i * (100000) / 100));
            }


        }
        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000, then codes 0 to 30 give 120000 to 150000.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + Math.Abs((i - 188) * (59000) / (-59)));
            }
            for (int i = 0; i <= 30; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + Math.Abs(i * (30000) / 30));
            }


        }
        /// <summary>
        /// Codes 60 down to 1 give 60000 to 119000, then codes 128 to 228 give 120000 to 220000.
        /// Position 60 is code 128, which is written to the hardware as 0.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 60; i >= 1; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(60000 + Math.Abs((i - 60) * (59000) / (-59)));
            }
            for (int i = 128; i <= 228; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(120000 + Math.Abs((i - 128) * (100000) / 100));
            }


        }

        /// <summary>
        /// The code equals the position, and each position adds 100. That makes 991 entries from 0
        /// to 99000. The five other offset builders are identical, each writing its own lists.
        /// </summary>
        private void buildVolOffsetTable1()
        {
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
        /// Builds the lists for one item index. Ratio tables are built only while empty, and FSB is
        /// rebuilt on every call. Each voltage table is filled only when SystemInfor gives its item
        /// a non-empty label, so unsupported items keep empty lists. Those lists must not reach
        /// code that indexes them or calls First.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case 0:
                    // The empty checks keep repeated calls from appending duplicate ratio entries.
                    // The voltage builders have no such check and append on each call.
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case 3:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case 4:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier);
                    break;

                case 5:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case 6:
                    #region Vol_1
                    // Uses the same label test as getVol and setVol, so a table exists exactly
                    // when those methods will try to use it.
                    if (SystemInfor(((int)SYSTEMINFOR.CSI_CORE_VOLTAGE)) != "")//0X06
                        buildVolTable1();
                    #endregion
                    break;
                case 7:
                    #region Vol_2
                    if (SystemInfor(((int)SYSTEMINFOR.CSI_SA_VOLTAGE)) != "")//0X07
                        buildVolTable2();
                    #endregion
                    break;
                case 8:
                    #region Vol_3
                    if (SystemInfor((int)SYSTEMINFOR.CSI_IO_VOLTAGE) != "")//0X08
                        buildVolTable3();
                    #endregion
                    break;
                case 9:
                    #region Vol_4
                    if (SystemInfor(((int)SYSTEMINFOR.CSI_PLLOC_VOLTAGE)) != "")//0X09 
                        buildVolTable4();
                    #endregion
                    break;
                case 10:
                    #region Vol_5
                    if (SystemInfor(((int)SYSTEMINFOR.CSI_PLL_OC_VOLTAGE)) != "")//0X0A
                        buildVolTable5();
                    #endregion
                    break;
                case 11:
                    #region Vol_6
                    if (SystemInfor((int)SYSTEMINFOR.CSI_DRAM_VOLATAGE) != "")
                        buildVolTable6();
                    #endregion
                    break;
                case 13:
                    #region RefVol_1
                    if (SystemInfor((int)SYSTEMINFOR.CSI_VREF_VOLTATGE) != "")
                        buildRefVolTable();
                    #endregion
                    break;
                case 14:
                    #region RefVol_2
                    if (SystemInfor((int)SYSTEMINFOR.REF_VOLTAGE_CH_B_MEM_CTRL_ABC_DEF) != "")
                        buildRefVolTable2();
                    #endregion
                    break;
                case 15:
                    #region RefVol_3
                    if (SystemInfor((int)SYSTEMINFOR.REF_VOLTAGE_CH_A_MEM_CTRL_ABC_DEF) != "")
                        buildRefVolTable3();
                    #endregion
                    break;
                case 16:
                    #region RefVol_4
                    if (SystemInfor((int)SYSTEMINFOR.CHANNEL_A_B_DATA_VREF_VOLATGEA_B) != "")
                        buildRefVolTable4();
                    #endregion
                    break;
                case 17:
                    #region RefVol_5
                    if (SystemInfor((int)SYSTEMINFOR.CSI_GT_VOLTAGE) != "")
                        buildRefVolTable5();
                    #endregion
                    break;
                case 18:
                    #region RefVol_6
                    if (SystemInfor((int)SYSTEMINFOR.CSI_GTIO_CPU_VOLTAGE) != "")
                        buildRefVolTable6();
                    #endregion
                    break;
                case 19:
                    #region RefVol_7
                    if (SystemInfor((int)SYSTEMINFOR.CSI_PCH_IO_VOLTAGE) != "")
                        buildRefVolTable7();
                    #endregion
                    break;
                case 20:
                    #region RefVol_8
                    if (SystemInfor((int)SYSTEMINFOR.CSI_ST_PLL_VOLTAGE) != "")
                        buildRefVolTable8();
                    #endregion
                    break;

                case 23:
                    #region VolOffset1
                    if (SystemInfor((int)SYSTEMINFOR.CSI_VCORE_R_VOLTAGE_OFFSET) != "")
                        buildVolOffsetTable1();
                    #endregion
                    break;
                case 24:
                    #region VolOffset2
                    if (SystemInfor((int)SYSTEMINFOR.CSI_VCORE_V_VOLTAGE_OFFSET) != "")
                        buildVolOffsetTable2();
                    #endregion
                    break;
                case 25:
                    #region VolOffset3
                    if (SystemInfor((int)SYSTEMINFOR.CSI_VCORE_VCCU_GT) != "")
                        buildVolOffsetTable3();
                    #endregion
                    break;
                case 26:
                    #region VolOffset4
                    if (SystemInfor((int)SYSTEMINFOR.CSI_VCORE_VCCS) != "")
                        buildVolOffsetTable4();
                    #endregion
                    break;
                case 27:
                    #region VolOffset5
                    if (SystemInfor((int)SYSTEMINFOR.CSI_VCORE_VCCSFR) != "")
                        buildVolOffsetTable5();
                    #endregion
                    break;
                case 28:
                    #region VolOffset6
                    if (SystemInfor((int)SYSTEMINFOR.CSI_VCORE_OLTAGE_OFFSET_CSI) != "")
                        buildVolOffsetTable6();
                    #endregion
                    break;
                case 29:
                    #region FanThreshold
                    // Adds 50 labels from "100 rpm" to "5000 rpm" in steps of 100.
                    for (int i = 1; i <= 50; i++)
                    {
                        string a = (i * 100) + " rpm";
                        csFanThreshold.Add(a);
                    }
                    #endregion
                    break;
                case 52:
                case 53:
                    #region CPU_Fan_CTL
                    // The fan-control choices are added in falling order, so position 0 is "100"
                    // and position 3 is "25".
                    csFanCtl.Add("100"); csFanCtl.Add("75"); csFanCtl.Add("50"); csFanCtl.Add("25");
                    #endregion
                    break;
            }
        }
        /// <summary>
        /// Codes 254 down to 129 give 124000 to 249000, and codes 0 to 127 give 250000 to 377000.
        /// Code 0 at position 126 is this item's default.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs((i - 254) * (125000) / (-125)));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs(i * (127000) / 127));
            }


        }
        /// <summary>
        /// Builds DDRRef2 around half of the present DRAM voltage. The lower segment climbs from
        /// 12000 to 500 below that midpoint, and the upper segment climbs from the midpoint to
        /// 123500, both in steps of 500.
        /// </summary>
        private void buildRefVolTable2()
        {

            int memctrlAop = 0;
            // Reads the live DRAM setting, which needs the Vol6 tables to be filled. A code that
            // is not in them, or an empty table, leaves the position at -1 and the 60000 fallback
            // below.
            getVol(11, ref memctrlAop, true);
            // Example: position 60 holds 120000, so voltAopt is 60000, the same as the fallback.
            // Then up is 59500 and high1 is 60000.
            Int64 voltAopt = (memctrlAop >= 0) ? vt.Vol6[memctrlAop] / 2 : 60000;
            Int64 low = 1;
            Int64 up = voltAopt - 500;
            Int64 val = 128;
            Int64 high1 = voltAopt;
            // Clearing first lets the table be rebuilt around a new DRAM reading instead of
            // appending to the old entries.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            // With up 59500, priRange is (59500 - 12000) / 500 + 1 = 96. Codes 96 down to 1 then
            // map to 12000 through 59500.
            int priRange = (int)((up - 12000) / 500) + 1;
            for (int i = priRange; i >= low; i--)
            {
                // Codes above 127 are clamped. A higher DRAM voltage can then give several entries
                // code 127, and IndexOf on that code returns only the first of them.
                vt.DDRRef2ToSMBVal.Add((i > 127) ? 127 : i);
                vt.DDRRef2.Add(12000 + Math.Abs((i - priRange) * (up - 12000) / (low - priRange)));
            }
            // With high1 60000, secRange is 127 + 128 = 255, so codes 128 to 255 map to 60000
            // through 123500 in steps of 500.
            int secRange = (int)((123500 - high1) / 500) + (int)val;
            for (int i = (int)val; i <= secRange; i++)
            {
                // The last code, 255, is clamped to 254, so two entries share 254. A read of 254
                // resolves to the earlier one.
                vt.DDRRef2ToSMBVal.Add((i > 254) ? 254 : i);
                vt.DDRRef2.Add(high1 + Math.Abs((i - val) * (123500 - high1) / (secRange - val)));
            }
        }
        /// <summary>
        /// A fixed table with the same shape the DRAM-based builder produces when the midpoint is
        /// 60000: codes 96 to 1 give 12000 to 59500, and 128 to 255 give 60000 to 123500. It fills
        /// the DDRRef3 lists.
        /// </summary>
        private void buildRefVolTable3()
        {
            for (int i = 96; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs((i - 96) * (47500) / (-95)));
            }
            for (int i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs((i - 128) * (63500) / 127));
            }


        }
        /// <summary>
        /// Same layout as Vol4: 40 codes below 0 and 101 codes from 0, with code 0 at position 40
        /// (100000).
        /// </summary>
        private void buildRefVolTable4()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + Math.Abs((i - 168) * (39000) / (-39)));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + Math.Abs(i * (100000) / 100));
            }


        }
        /// <summary>
        /// Same contents as Vol1, a -1 entry followed by 60000 to 152000 in steps of 500. The same
        /// exact-end rule applies to the loop.
        /// </summary>
        private void buildRefVolTable5()
        {
            long low = 60000;
            long up = 152000;
            long val = 0;
            int k = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                val = low + 500 * k;
                vt.DDRRef5.Add(val);
                k++;
            } while (val != up);
        }
        /// <summary>
        /// Same layout as Vol4. Code 0 at position 40 is the default.
        /// </summary>
        private void buildRefVolTable6()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + Math.Abs((i - 168) * (39000) / (-39)));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + Math.Abs(i * (100000) / 100));
            }


        }
        /// <summary>
        /// Same layout as Vol4. Code 0 at position 40 is the default.
        /// </summary>
        private void buildRefVolTable7()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(60000 + Math.Abs((i - 168) * (39000) / (-39)));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(100000 + Math.Abs(i * (100000) / 100));
            }


        }
        /// <summary>
        /// Same layout as Vol4. Code 0 at position 40 is the default.
        /// </summary>
        private void buildRefVolTable8()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + Math.Abs((i - 168) * (39000) / (-39)));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(100000 + Math.Abs(i * (100000) / 100));
            }

        }
        #region SET_VALUE
        /// <summary>
        /// Applies the entry at pos of the item's table to the hardware. Each case runs only when
        /// SystemInfor labels the item, and pos must be valid for that table. Raw SMBus codes of
        /// 128 are sent as 0, the form getVol turns back into 128, so a write followed by a read
        /// returns the same position.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 3:
                    if (SystemInfor(((int)SYSTEMINFOR.CSI_RING_RATIO)) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case 6:
                    if (SystemInfor(((int)SYSTEMINFOR.CSI_CORE_VOLTAGE)) != "")
                    {
                        if (bSupportISL)
                        {
                            // Sends the table value straight to setVolReg. No INI flag is written
                            // on this path, because getVol reads the register back directly.
                            isl95858.setVolReg(128, (int)vt.Vol1[pos], 0);
                        }
                        else
                        {
                            // Applies the same value to core and ring voltage. It then sets the
                            // INI flag so getVol stops using the BIOS string and asks
                            // getVCoreOffset instead.
                            setVol1((int)vt.Vol1[pos]);
                            setRingVol((int)vt.Vol1[pos]);
                            read_INI.IniWriteValue("VOL", "CPU", "on");
                        }
                    }
                    break;
                case 7:
                    if (SystemInfor(((int)SYSTEMINFOR.CSI_SA_VOLTAGE)) != "")
                        Class_MSISMBService.ByteWrite(0x20, 1, (vt.Vol2ToSMBVal[pos] == 128) ? 0 : vt.Vol2ToSMBVal[pos]);
                    break;
                case 8:
                    if (SystemInfor(((int)SYSTEMINFOR.CSI_IO_VOLTAGE)) != "")
                        Class_MSISMBService.ByteWrite(0x20, 2, (vt.Vol3ToSMBVal[pos] == 128) ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;
                case 9:
                    if (SystemInfor(((int)SYSTEMINFOR.CSI_PLLOC_VOLTAGE)) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 2, (vt.Vol4ToSMBVal[pos] == 128) ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;
                case 10:
                    if (SystemInfor(((int)SYSTEMINFOR.CSI_PLL_OC_VOLTAGE)) != "")
                        Class_MSISMBService.ByteWrite(0x26, 3, (vt.Vol5ToSMBVal[pos] == 128) ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;
                case 11:
                    #region Vol6
                    if (SystemInfor((int)SYSTEMINFOR.CSI_DRAM_VOLATAGE) != "")
                    {
                        //step towards the target in small increments
                        int cur = 0;
                        // Reads the live DRAM position so the change can start from it. This also
                        // refreshes m_Vol6 as a side effect.
                        getVol(11, ref cur, true);
                        if (cur < 0) cur = pos;
                        if (pos >= cur)
                        {
                            do
                            {
                                // Example: cur 10 and pos 22 writes positions 15, 20 and 22. If
                                // the code read back is not in the table, cur is -1 and pos is
                                // written directly.
                                cur = (pos > cur + 5) ? cur + 5 : pos;
                                Class_MSISMBService.ByteWrite(0x26, 1, (vt.Vol6ToSMBVal[cur] == 128) ? 0 : vt.Vol6ToSMBVal[cur]);
                            } while (pos != cur);
                        }
                        else
                        {
                            do
                            {
                                // Steps down the same way. Going from 22 to 10 writes 17, 12 and
                                // 10. When pos already equals cur, the loop writes it once.
                                cur = (pos < cur - 5) ? cur - 5 : pos;
                                Class_MSISMBService.ByteWrite(0x26, 1, (vt.Vol6ToSMBVal[cur] == 128) ? 0 : vt.Vol6ToSMBVal[cur]);
                            } while (pos != cur);
                        }
                    }
                    #endregion
                    break;
                case 13:
                    // The GPIO call runs before the label test, so it happens even when the
                    // register write below is skipped.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.CSI_VREF_VOLTATGE) != "")
                        Class_MSISMBService.ByteWrite(0x28, 3, (vt.DDRRefToSMBVal[pos] == 128) ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case 14:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.REF_VOLTAGE_CH_B_MEM_CTRL_ABC_DEF) != "")
                        Class_MSISMBService.ByteWrite(0x28, 1, (vt.DDRRef2ToSMBVal[pos] == 128) ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 15:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.REF_VOLTAGE_CH_A_MEM_CTRL_ABC_DEF) != "")
                        Class_MSISMBService.ByteWrite(0x28, 2, (vt.DDRRef2ToSMBVal[pos] == 128) ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 16:
                    if (SystemInfor((int)SYSTEMINFOR.CHANNEL_A_B_DATA_VREF_VOLATGEA_B) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 1, (vt.DDRRef4ToSMBVal[pos] == 128) ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                case 17:
                    if (SystemInfor((int)SYSTEMINFOR.CSI_GT_VOLTAGE) != "")
                    {
                        setGTVol((int)vt.DDRRef5[pos]);
                        // Marks that the GT voltage has been changed, so getVol no longer
                        // trusts the BIOS string.
                        if (!bSupportISL)
                            read_INI.IniWriteValue("VOL", "GPU", "on");
                    }
                    break;
                case 18:
                    if (SystemInfor((int)SYSTEMINFOR.CSI_GTIO_CPU_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 3, (vt.DDRRef6ToSMBVal[pos] == 128) ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case 19:
                    if (SystemInfor((int)SYSTEMINFOR.CSI_PCH_IO_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite(0x26, 2, (vt.DDRRef7ToSMBVal[pos] == 128) ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case 20:
                    if (SystemInfor((int)SYSTEMINFOR.CSI_ST_PLL_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite(0x20, 3, (vt.DDRRef8ToSMBVal[pos] == 128) ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case 23:
                    if (SystemInfor((int)SYSTEMINFOR.CSI_VCORE_R_VOLTAGE_OFFSET) != "")
                        setVolOffset(MS7971_CFG.EnuVolOffsetType.VolOffset_IA, (int)vt.VolOffset1[pos]);
                    break;
                case 24:
                    if (SystemInfor((int)SYSTEMINFOR.CSI_VCORE_V_VOLTAGE_OFFSET) != "")
                        setVolOffset(MS7971_CFG.EnuVolOffsetType.VolOffset_Core, (int)vt.VolOffset2[pos]);
                    break;
                case 25:
                    if (SystemInfor((int)SYSTEMINFOR.CSI_VCORE_VCCU_GT) != "")
                        setVolOffset(MS7971_CFG.EnuVolOffsetType.VolOffset_GT, (int)vt.VolOffset3[pos]);
                    break;
                case 26:
                    if (SystemInfor((int)SYSTEMINFOR.CSI_VCORE_VCCS) != "")
                        setVolOffset(MS7971_CFG.EnuVolOffsetType.VolOffset_GTIO, (int)vt.VolOffset4[pos]);
                    break;
                case 27:
                    if (SystemInfor((int)SYSTEMINFOR.CSI_VCORE_VCCSFR) != "")
                        setVolOffset(MS7971_CFG.EnuVolOffsetType.VolOffset_GTIO_VCCSFR, (int)vt.VolOffset5[pos]);
                    break;
                case 28:
                    if (SystemInfor((int)SYSTEMINFOR.CSI_VCORE_OLTAGE_OFFSET_CSI) != "")
                        setVolOffset(MS7971_CFG.EnuVolOffsetType.VolOffset_GTIO_VCCIN_AUX, (int)vt.VolOffset6[pos]);
                    break;
            }
        }
        /// <summary>
        /// Returns the label or flag for an info item. An empty string means the item is
        /// unsupported, which every builder, getter and setter in this class checks. Unlisted items
        /// and the cases that only break return "". index is not used by these cases.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string csiVal = "";
            byte val;
            switch (info)
            {
                case (int)SYSTEMINFOR.CSI_CPU_ID:
                    csiVal = "Intel";
                    break;
                case (int)SYSTEMINFOR.CSI_SYSTEM_ID:
                    csiVal = sMB;
                    break;
                case (int)SYSTEMINFOR.CSI_CPU:
                    csiVal = "Intel";
                    break;
                case (int)SYSTEMINFOR.CSI_SYSTEM:
                    csiVal = sMB;
                    break;
                case (int)SYSTEMINFOR.CSI_HARDWARE_MONITOR_VENDOR_ID1:
                    csiVal = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.CSI_HARDWARE_MONITOR_CHIP_NAME1:
                    csiVal = "NCT6793D";
                    break;
                case (int)SYSTEMINFOR.CSI_RING_RATIO:
                    // Empty while CPU.LockMailBox is true. Otherwise it is offered only when the
                    // last Multiplier entry equals 83f under Equals. The Multiplier list must be
                    // non-empty here.
                    csiVal = (CPU.LockMailBox()) ? "" : (vt.Multiplier[vt.Multiplier.Count - 1].Equals(83f) ? "Ring Ratio" : "");
                    break;

                case (int)SYSTEMINFOR.CSI_CPU_RATIO:
                    csiVal = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.CSI_HARDWARE_MONITOR_VOLTAGE_0x28:
                    csiVal =  "1";
                    break;
                case (int)SYSTEMINFOR.CSI_HARDWARE_MONITOR_VOLTAGE_0x2d:
                    csiVal =  "1";
                    break;

                case (int)SYSTEMINFOR.CSI_FSB_HEADER:
                    // Several items depend on sMB containing this substring. On other boards those
                    // items get no table and no hardware access.
                    csiVal = (sMB.Contains("Z1")) ? "Base Clock (MHz)" : "";
                    break;
                case (int)SYSTEMINFOR.CSI_HARDWARE_MONITOR_VOLTAGE_0x2e:
                    csiVal = "1";
                    break;
                case (int)SYSTEMINFOR.CSI_HARDWARE_MONITOR_VOLTAGE_0x2f:
                    csiVal = "1";
                    break;
                case (int)SYSTEMINFOR.CSI_CORE_VOLTAGE:
                    csiVal = (sMB.Contains("Z1")) ? "CPU Core voltage" : "";
                    break;
                case (int)SYSTEMINFOR.CSI_SA_VOLTAGE:
                    csiVal = "SA voltage";
                    break;
                case (int)SYSTEMINFOR.CSI_IO_VOLTAGE:
                    csiVal = "IO voltage";
                    break;
                case (int)SYSTEMINFOR.CSI_PLLOC_VOLTAGE:
                    // Returns "" so the PLL OC table, getVol read and setVol write for this item
                    // are all skipped. The other bare cases below behave the same way.
                    break;
                case (int)SYSTEMINFOR.CSI_PLL_OC_VOLTAGE:
                    csiVal = "PLL OC voltage";
                    break;
                case (int)SYSTEMINFOR.CSI_DRAM_VOLATAGE:
                    csiVal = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.CSI_RESERVED1:
                    csiVal = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.CSI_VREF_VOLTATGE:
                    break;
                case (int)SYSTEMINFOR.REF_VOLTAGE_CH_A_MEM_CTRL_ABC_DEF:
                    break;
                case (int)SYSTEMINFOR.REF_VOLTAGE_CH_B_MEM_CTRL_ABC_DEF:
                    break;
                case (int)SYSTEMINFOR.CHANNEL_A_B_DATA_VREF_VOLATGEA_B:
                    break;
                case (int)SYSTEMINFOR.CSI_GT_VOLTAGE:
                    csiVal = (sMB.Contains("Z1")) ? "GT voltage" : "";
                    break;
                case (int)SYSTEMINFOR.CSI_PCH_IO_VOLTAGE:
                    csiVal = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.CSI_ST_PLL_VOLTAGE:
                    csiVal = "ST PLL Voltage";
                    break;
                /*Offset*/
                case (int)SYSTEMINFOR.CSI_VCORE_R_VOLTAGE_OFFSET:
                    break;
                case (int)SYSTEMINFOR.CSI_VCORE_V_VOLTAGE_OFFSET:
                    break;
                case (int)SYSTEMINFOR.CSI_VCORE_VCCU_GT:
                    break;
                case (int)SYSTEMINFOR.CSI_VCORE_VCCS:
                    break;
                case (int)SYSTEMINFOR.CSI_VCORE_VCCSFR:
                    break;
                case (int)SYSTEMINFOR.CSI_VCORE_OLTAGE_OFFSET_CSI:
                    break;
                /*HardWare Monitor*/
                case (int)SYSTEMINFOR.CSI_HW_VOLTAGE_GT:
                    csiVal = "GT voltage";
                    break;
                case (int)SYSTEMINFOR.CSI_HW_VOLTAGE_DRAM:
                    csiVal = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.CSI_HW_VOLTAGE_CPU_IO:
                    csiVal = "CPU IO voltage";
                    break;
                case (int)SYSTEMINFOR.CSI_HW_VOLTAGE_CPU_SA:
                    csiVal = "CPU SA voltage";
                    break;
                case (int)SYSTEMINFOR.CSI_HW_CPU_VOLTAGE:
                    // The monitor items set to "" here are never read, so their m_HWVol fields are
                    // returned unchanged by getVol.
                    csiVal = "";
                    break;
                case (int)SYSTEMINFOR.CSI_HW_ICC_LIMITER:
                    csiVal =  "";
                    break;
                case (int)SYSTEMINFOR.CSI_HW_ICC_TDC_LIMITER:
                    csiVal =  "";
                    break;

                /*Fan Control*/
                case (int)SYSTEMINFOR.CSI_CPU_FAN_THRESHOLD:
                    break;
                case (int)SYSTEMINFOR.CSI_CPU_FAN_CONTROL:
                    csiVal = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.CSI_SYSTEM_FAN_SPEED_1:
                    csiVal = "CPU fan 2";
                    break;
                case (int)SYSTEMINFOR.CSI_SYSTEM_FAN_SPEED_2:
                    csiVal = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.CSI_SYSTEM_FAN_SPEED_3:
                    csiVal = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.CSI_CPU_FAN_SPEED:
                    csiVal = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.CSI_PWM_1_FAIL_FLAG:
                    break;
                /*Misc*/
                case (int)SYSTEMINFOR.CSI_PIC_VERSION:
                    csiVal =  "1";
                    break;
                case (int)SYSTEMINFOR.CSI_CFG_PORT:
                    break;
                case (int)SYSTEMINFOR.CSI_POWER_CONTROL:

                    csiVal =  (sMB.Contains("Z1")) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.CSI_POWER_CONTROL_SW_CH:
                    csiVal = "1";
                    break;
                case (int)SYSTEMINFOR.CSI_CPU_MAX_TEMP:
                    csiVal = "CPU";
                    break;
                case (int)SYSTEMINFOR.CSI_SYSTEM_MAX_TEMP:
                    csiVal = "System";
                    break;

                case (int)SYSTEMINFOR.CSI_UNUSED1:
                    csiVal = "";
                    break;
                case (int)SYSTEMINFOR.CSI_ICC_LIMITER_SETTING:
                    csiVal = "Realtek";
                    break;
                case (int)SYSTEMINFOR.CSI_ICC_TDC_LIMITER_SETTING:
                    csiVal = "Realtek";
                    break;

                /* The Intergate GFX status.*/
                case (int)SYSTEMINFOR.CSI_IGFX_FAILSAFE:
                    {
                        val = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                        // Reports "1" only when bit 7 of the byte is set, since shifting a byte
                        // right by 7 leaves just that bit.
                        csiVal = ((val >> 7) == 1) ? "1" : "";
                    }
                    break;
                case (int)SYSTEMINFOR.CSI_XTU_CFG_STATE:
                    {
                        val = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                        // Masks everything but bit 6 before shifting, so the result is 1 exactly
                        // when that bit is set.
                        val &= 0x40;
                        csiVal = ((val >> 6) == 1) ? "1" : "";
                    }
                    break;
            }
            return csiVal;
        }
        #endregion
        /// <summary>
        /// Holds the six consecutive type selectors that getVolOffset and setVolOffset receive.
        /// Offset items 23 to 28 each pass their own one.
        /// </summary>
        public static class MS7971_CFG
        {
            public static class EnuVolOffsetType
            {
                public const int VolOffset_IA = 20800000;
                public const int VolOffset_Core = 20800001;
                public const int VolOffset_GT = 20800002;
                public const int VolOffset_GTIO = 20800003;
                public const int VolOffset_GTIO_VCCSFR = 20800004;
                public const int VolOffset_GTIO_VCCIN_AUX = 20800005;
            }
        }
    }
}
