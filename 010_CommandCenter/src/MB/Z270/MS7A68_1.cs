/*
 * Supplies the overclocking items for the MS7A68_1 board. Builders fill paired lists that tie each
 * selectable position to a scaled voltage and, for bus-attached regulators, to the register code
 * that selects it. getVol, setVol, getVolDefault, IsWarningLevel and getWarningLevel read, write,
 * default and range-check each item through those lists, so the constructor has to fill them
 * first. Each item is built and touched only when SystemInfor gives it a non-empty label, the same
 * test on both sides. Readings are cached in m_ fields, so a call without hardware action returns
 * the last cached value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;
using System.Threading.Tasks;

namespace CommandCenter.MB.Z270
{
    /// <summary>
    /// List values use a scale 100000 times the float that getVol returns, so 120000 comes back as
    /// 1.2; the threshold enum and the literal limits in getWarningLevel use that same scale.
    /// </summary>
    class MS7A68_1 : Mainboard
    {

        /// <summary>
        /// Slave address and register for each item; the literal pairs passed to ByteRead and
        /// ByteWrite below match these entries, for example VOL2 at 0x20 and 0x01. C# allows
        /// duplicate enum values, and several pairs coincide: REFVOL6 and REFVOL9 both name
        /// 0x2A/0x03, and VOL6 and REFVOL10 both name 0x26/0x01, so those items share one register.
        /// The two 0x8A entries with port 0xff line up with the two items handled through up9506 at
        /// 0x8A.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x8A,
            VOL1_PORT = 0xff,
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
            REFVOL5_SLV = 0x8A,
            REFVOL5_PORT = 0xff,
            REFVOL6_SLV = 0x2A,
            REFVOL6_PORT = 0x03,
            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 0x02,
            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 0x03,
            REFVOL9_SLV = 0x2A,
            REFVOL9_PORT = 0x03,
            REFVOL10_SLV = 0x26,
            REFVOL10_PORT = 0x01,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A
        }

        /// <summary>
        /// Warning limits on the list scale, so Vol1_Upper 136000 stands for 1.36 as getVol reports
        /// it; the FSB limits are plain list values. IsWarningLevel compares only against the Upper
        /// entries, except for FSB, where both ends are checked, and every Lower entry is 0.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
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
            RefVol9_Upper = 116000,
            RefVol9_Lower = 0,
            RefVol10_Upper = 350000,
            RefVol10_Lower = 0,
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
        /// Creates up9506 over the shared SMBus service before any list is filled, because the VOL1
        /// and REFVOL5 paths of getVol and setVol call it.
        /// </summary>
        public MS7A68_1()
        {
            up9506 = new UPI.uP9506(Class_MSISMBService);
            // Logs the index under its SYSTEMINFOR name and fills that item's lists; an index with
            // no case in buildTable fills nothing.
            Action<int> buildtable = i =>
            {
                Class_LogMessage.WriteLog($"Motherboard check table : {((SYSTEMINFOR)i).ToString()}");
                buildTable(i);
            };

            // Runs buildTable for indices 0 through 31 on parallel iterations, so only SYSTEMINFOR
            // items whose integer value lies in that range get lists from the constructor.
            System.Threading.Tasks.Parallel.For(0, 32, buildtable);
        }

        /// <summary>
        /// Returns the item's value divided by 100000 and sets pos1 to its list position. pos1 is
        /// reset to 0 first, so when bHWAction is false or the label is empty, the cached value
        /// comes back with position 0. Register items read a code, find it in the code list and
        /// take the value at the same position of the value list. An unknown code leaves pos1 at -1
        /// and the cached value unchanged.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float fValue = 0;
            byte ByteValue = 0;
            List<string> ConfInfo = new List<string>();
            string sValue = "";
            bool success = false;

            pos1 = 0;

            switch (Vol)
            {
                case (int)SYSTEMINFOR.VOL_RATIO:
                    // Ring ratio comes from the INI key Ring in section VOL when that key is set.
                    // Otherwise it comes from the BIOS setting named Ring Ratio, and becomes -1
                    // when that query fails or its text does not convert.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_RATIO) != "")
                    {
                        sValue = read_INI.IniReadValue("VOL", "Ring");

                        if (String.IsNullOrWhiteSpace(sValue))
                        {
                            sValue = Class_MSIBIOSDataService.GetBIOS(ref ConfInfo, "Ring Ratio", ref success);
                            if (success)
                            {
                                try
                                {
                                    fValue = Class_LogMessage.StringToInt(sValue);
                                }
                                catch (Exception)
                                {
                                    fValue = -1;
                                }
                            }
                            else
                                fValue = -1;
                        }
                        else
                            fValue = Convert.ToInt16(sValue);

                        // A -1 from a failed read gives position -1 unless -1 is itself an entry
                        // of RingRatio.
                        pos1 = vt.RingRatio.IndexOf(fValue);
                    }

                    // This item returns its position, not the ratio: a ratio found at index 40
                    // returns 40 / 100000 = 0.0004, and without a hardware read it returns 0.
                    fValue = pos1;
                    break;
                case (int)SYSTEMINFOR.VOL1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL1) != "")
                    {
                        // The core value comes from up9506 at 0x8A rather than from a register
                        // code, so the reading need not fall exactly on a list step.
                        m_Vol1 = up9506.getVCoreVoltage(0x8A);

                        // Snaps the reading to the Vol1 entry that GetVoltageDiscount ranks first
                        // against it. OrderBy is stable, so on a tie the earlier entry wins. In
                        // the list built by buildVolTable1, an exact 120000 sits at index 121.
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());


                        // The bounds test guards the indexer; after it, m_Vol1 holds the snapped
                        // list value instead of the raw reading.
                        if ((pos1 >= 0) && (pos1 < vt.Vol1.Count))
                            m_Vol1 = vt.Vol1[pos1];
                    }

                    fValue = m_Vol1;

                    break;
                case (int)SYSTEMINFOR.VOL2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL2) != "")
                    {
                        // VOL2's code is held in register 0x01 at slave 0x20.
                        ByteValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x01));

                        // The VOL2 code list lacks 0 but starts its upper run at 128, and setVol
                        // writes code 128 as 0. A read of 0 is therefore folded back to 128, which
                        // gives position 45, value 105000.
                        if (ByteValue == 0)
                            ByteValue = 128;

                        // IndexOf returns the first match, or -1 for a code outside 1..45 and
                        // 128..223; with -1 the cached m_Vol2 is left as it was.
                        pos1 = vt.Vol2ToSMBVal.IndexOf(ByteValue);

                        if ((pos1 >= 0) && (pos1 < vt.Vol2.Count()))
                            m_Vol2 = vt.Vol2[pos1];
                    }

                    fValue = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.VOL3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL3) != "")
                    {
                        // VOL3's code is held in register 0x02 at slave 0x20.
                        ByteValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x02));

                        // VOL3 codes run 163..129 and then 0..105, so 128 never appears; a read of
                        // 128 is treated as 0, which gives position 35, value 95000.
                        if (ByteValue == 128)
                            ByteValue = 0;

                        pos1 = vt.Vol3ToSMBVal.IndexOf(ByteValue);

                        if ((pos1 >= 0) && (pos1 < vt.Vol3.Count()))
                            m_Vol3 = vt.Vol3[pos1];
                    }

                    fValue = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.VOL4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL4) != "")
                    {
                        // Same fold as VOL3 for slave 0x2A register 0x02. Codes run 168..129 and
                        // then 0..100, so a read of 0 or 128 gives position 40, value 100000.
                        ByteValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x02));

                        if (ByteValue == 128)
                            ByteValue = 0;

                        pos1 = vt.Vol4ToSMBVal.IndexOf(ByteValue);

                        if ((pos1 >= 0) && (pos1 < vt.Vol4.Count()))
                            m_Vol4 = vt.Vol4[pos1];
                    }

                    fValue = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.VOL5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL5) != "")
                    {
                        // Slave 0x26 register 0x03; codes run 188..129 and then 0..80, so 0 or 128
                        // gives position 60, value 120000.
                        ByteValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x03));

                        if (ByteValue == 128)
                            ByteValue = 0;

                        pos1 = vt.Vol5ToSMBVal.IndexOf(ByteValue);

                        if ((pos1 >= 0) && (pos1 < vt.Vol5.Count()))
                            m_Vol5 = vt.Vol5[pos1];
                    }

                    fValue = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.VOL6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL6) != "")
                    {
                        // Slave 0x26 register 0x01. VOL6 codes run 60..1 and then 128..228, so
                        // this list holds 128 but not 0, and 0 is folded up to 128, giving
                        // position 60, value 120000.
                        ByteValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01));

                        if (ByteValue == 0)
                            ByteValue = 128;

                        pos1 = vt.Vol6ToSMBVal.IndexOf(ByteValue);

                        if ((pos1 >= 0) && (pos1 < vt.Vol6.Count()))
                            m_Vol6 = vt.Vol6[pos1];
                    }

                    fValue = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.REFVOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL) != "")
                    {
                        // Slave 0x28 register 0x03. Codes run 254..129 and then 0..127, so 128
                        // folds to 0, giving position 126, value 250000.
                        ByteValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x03));

                        if (ByteValue == 128)
                            ByteValue = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(ByteValue);

                        if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
                            m_RefVol1 = vt.DDRRef[pos1];
                    }

                    fValue = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.REFVOL2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL2) != "")
                    {
                        // Slave 0x28 register 0x01. The DDRRef2 code list from buildRefVolTable2
                        // starts its upper run at 128, so 0 is folded up to 128.
                        ByteValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x01));

                        if (ByteValue == 0)
                            ByteValue = 128;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(ByteValue);

                        if ((pos1 >= 0) && (pos1 < vt.DDRRef2.Count()))
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }

                    fValue = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.REFVOL3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL3) != "")
                    {
                        // Register 0x02 at slave 0x28 is decoded with the DDRRef2 code and value
                        // lists, the same ones REFVOL2 uses. Its positions and values therefore
                        // follow whatever buildRefVolTable2 produced, not the DDRRef3 lists.
                        ByteValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x02));

                        if (ByteValue == 0)
                            ByteValue = 128;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(ByteValue);

                        if ((pos1 >= 0) && (pos1 < vt.DDRRef2.Count()))
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }

                    fValue = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.REFVOL4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL4) != "")
                    {
                        // Slave 0x2A register 0x01; codes run 168..129 and then 0..100, so 128
                        // folds to 0.
                        ByteValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x01));

                        if (ByteValue == 128)
                            ByteValue = 0;

                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(ByteValue);

                        if ((pos1 >= 0) && (pos1 < vt.DDRRef4.Count()))
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }

                    fValue = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.REFVOL5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL5) != "")
                    {
                        // Read through up9506 at 0x8A and then snapped onto DDRRef5 the same way
                        // as VOL1. That list holds -1 and 60000 to 215500 in steps of 500.
                        m_RefVol5 = up9506.getGPUVoltage(0x8A);

                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());


                        if ((pos1 >= 0) && (pos1 < vt.DDRRef5.Count))
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }

                    fValue = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.REFVOL6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL6) != "")
                    {
                        // Slave 0x2A register 0x03, the register REFVOL9 also reads; decoded with
                        // DDRRef6 codes 168..129 and then 0..100.
                        ByteValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x03));

                        if (ByteValue == 128)
                            ByteValue = 0;

                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(ByteValue);

                        if ((pos1 >= 0) && (pos1 < vt.DDRRef6.Count()))
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }

                    fValue = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.REFVOL7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL7) != "")
                    {
                        // Slave 0x26 register 0x02. Codes run 40..1 and then 128..228, so 0 folds
                        // up to 128, giving position 40, value 100000.
                        ByteValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x02));

                        if (ByteValue == 0)
                            ByteValue = 128;

                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(ByteValue);

                        if ((pos1 >= 0) && (pos1 < vt.DDRRef7.Count()))
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }

                    fValue = m_RefVol7;
                    break;
                case (int)SYSTEMINFOR.REFVOL8:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL8) != "")
                    {
                        // Slave 0x20 register 0x03; codes run 168..129 and then 0..100, so 128
                        // folds to 0.
                        ByteValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x03));

                        if (ByteValue == 128)
                            ByteValue = 0;

                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(ByteValue);

                        if ((pos1 >= 0) && (pos1 < vt.DDRRef8.Count()))
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }

                    fValue = m_RefVol8;
                    break;
                case (int)SYSTEMINFOR.REFVOL9:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL9) != "")
                    {
                        // Reads the same register as REFVOL6 but decodes it with DDRRef9 codes
                        // 163..129 and then 0..105, so one raw code means a different value here.
                        // Raw code 10 is 105000 here and 110000 under REFVOL6.
                        ByteValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x03));

                        if (ByteValue == 128)
                            ByteValue = 0;

                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(ByteValue);

                        if ((pos1 >= 0) && (pos1 < vt.DDRRef9.Count()))
                            m_RefVol9 = vt.DDRRef9[pos1];
                    }

                    fValue = m_RefVol9;
                    break;
                case (int)SYSTEMINFOR.REFVOL10:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL10) != "")
                    {
                        // Reads the VOL6 register (slave 0x26, 0x01) but folds 128 down to 0, to
                        // match DDRRef10 codes 138..129 and then 0..80.
                        ByteValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01));

                        if (ByteValue == 128)
                            ByteValue = 0;

                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(ByteValue);

                        if ((pos1 >= 0) && (pos1 < vt.DDRRef10.Count()))
                            m_RefVol10 = vt.DDRRef10[pos1];
                    }

                    fValue = m_RefVol10;
                    break;
                case (int)SYSTEMINFOR.VolOffset1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset1) != "")
                    {
                        // getVolOffset takes a channel number. getVol and setVol map VolOffset1→0,
                        // VolOffset2→2, VolOffset3→1, VolOffset4→3, VolOffset5→4 and VolOffset6→5,
                        // and the two methods must keep this mapping identical.
                        m_VolOffset1 = getVolOffset(0);


                        // Offset lists hold 0, 100, … 99000, so an offset of 5000 gives position
                        // 50. A value between steps or beyond 99000 gives -1, and the int cast
                        // drops any fraction before the lookup.
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }

                    // Unlike the register items, the offset is not replaced by a list entry, so an
                    // off-list reading is still returned as read.
                    fValue = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.VolOffset2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset2) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);

                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }

                    fValue = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.VolOffset3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset3) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);

                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }

                    fValue = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.VolOffset4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset4) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);

                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }

                    fValue = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.VolOffset5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset5) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);

                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }

                    fValue = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.VolOffset6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset6) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);

                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }

                    fValue = m_VolOffset6;
                    break;
                case (int)SYSTEMINFOR.Hw_V1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Hw_V1) != "")
                    {
                        // A single read with no retry, unlike Hw_V2 to Hw_V7.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    // Hardware-monitor values are multiplied by 100 here and divided by 100000 on
                    // return, a net division by 1000: a reading of 1200 returns 1.2.
                    fValue = m_HWVol1 * 100;
                    break;
                case (int)SYSTEMINFOR.Hw_V2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Hw_V2) != "")
                    {
                        int i = 0;
                        // Retries while the reading is zero or negative. The counter test sits
                        // after the read, so at most seven reads are made (i from 0 to 6), and the
                        // last reading is kept even if it is still not positive.
                        do
                        {
                            // The 0x8D reading is doubled before it is cached, so m_HWVol2 holds
                            // twice the raw value.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;

                            if (i > 5) { break; }
                            i++;
                        } while (m_HWVol2 <= 0);
                    }
                    fValue = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.Hw_V3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Hw_V3) != "")
                    {
                        int i = 0;
                        do
                        {
                            // Hw_V3, Hw_V6 and Hw_V7 all read the same input 0x86, each into its
                            // own cached field.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);

                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol3 <= 0);
                    }
                    fValue = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.Hw_V4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Hw_V4) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);

                            if (i > 5) { break; }
                            i++;
                        } while (m_HWVol4 <= 0);
                    }
                    fValue = m_HWVol4 * 100;
                    break;
                case (int)SYSTEMINFOR.Hw_V5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Hw_V5) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);

                            if (i > 5) { break; }
                            i++;
                        } while (m_HWVol5 <= 0);
                    
                    }
                    fValue = m_HWVol5 * 100;
                    break;
                case (int)SYSTEMINFOR.Hw_V6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Hw_V6) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);

                            if (i > 5) { break; }
                            i++;
                        } while (m_HWVol6 <= 0);
                    
                    }
                    fValue = m_HWVol6 * 100;
                    break;
                case (int)SYSTEMINFOR.Hw_V7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Hw_V7) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);

                            if (i > 5) { break; }
                            i++;
                        } while (m_HWVol7 <= 0);
                    }
                    fValue = m_HWVol7 * 100;
                    break;

            }
            // Each branch leaves fValue on the list scale, so 120000 returns 1.2. A Vol with no
            // case leaves fValue at 0, so the method returns 0 with pos1 0.
            return fValue / 100000;
        }

        /// <summary>
        /// Returns the list position of each item's default, or -1 for an item with no case.
        /// Register items look up their neutral code, 0 or 128 (whichever the code list holds), so
        /// the default follows the list layout rather than a stored index.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double Val = -1;

            switch (Vol)
            {
                //Voltage
                case (int)SYSTEMINFOR.VOL_RATIO:
                    Val = 0;
                    break;
                case (int)SYSTEMINFOR.MULTIPLIER:
                    int CPURatioMax = 0, CPURatioMin = 0;
                    // Default multiplier is the CPU's maximum non-turbo ratio, located in
                    // Multiplier; -1 if it is not there.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref CPURatioMax, ref CPURatioMin);
                    Val = vt.Multiplier.IndexOf(CPURatioMax);
                    break;
                case (int)SYSTEMINFOR.GPURATIO:
                    // SystemInfor(1) returns "1" unconditionally in this class, so this branch
                    // runs whenever the GPU ratio default is requested.
                    if (SystemInfor(1) != "")
                    {
                        int CfgAdd = 0;
                        // The value read from this fixed physical address is located in GPURatio,
                        // and a value not in the list yields -1.
                        CfgAdd = Class_PELRAVELCommService.readMemory((uint)0xFED15998);

                        Val = Convert.ToDouble(vt.GPURatio.IndexOf(CfgAdd));
                    }
                    break;



                case (int)SYSTEMINFOR.VOL1:
                    long Vol1Value = 120 * 1000;

                    // The list from buildVolTable1 holds -1 at index 0, so this test turns the
                    // target into -1 and the default becomes position 0. Without that leading -1,
                    // 120000 would be looked up instead.
                    if (vt.Vol1[0] < 0)
                        Vol1Value = -1;

                    Val = vt.Vol1.IndexOf(Vol1Value);
                    break;
                case (int)SYSTEMINFOR.VOL2:
                    // Code 128 is the first of VOL2's upper run: position 45, value 105000.
                    Val = vt.Vol2ToSMBVal.IndexOf(128);
                    break;
                case (int)SYSTEMINFOR.VOL3:
                    // Code 0 is at position 35 of VOL3 (95000). The same lookup gives position 40
                    // for VOL4 (100000) and 60 for VOL5 (120000).
                    Val = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.VOL4:
                    Val = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.VOL5:
                    Val = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.VOL6:
                    // Code 128 is at position 60 of VOL6, value 120000.
                    Val = vt.Vol6ToSMBVal.IndexOf(128);
                    break;

                //Refvoltage 
                case (int)SYSTEMINFOR.REFVOL:
                    // Code 0 is at position 126, value 250000.
                    Val = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.REFVOL2:
                case (int)SYSTEMINFOR.REFVOL3:
                    // REFVOL2 and REFVOL3 share the DDRRef2 lists. If VOL6 read 120000 when the
                    // lists were built, code 128 is at position 96, value 60000.
                    Val = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;
                case (int)SYSTEMINFOR.REFVOL4:
                    Val = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.REFVOL5:
                    long RefVol5Value = 100000;

                    // As for VOL1, the leading -1 in DDRRef5 makes the default position 0.
                    // Otherwise 100000 would be found at position 81.
                    if (vt.DDRRef5[0] < 0)
                        RefVol5Value = -1;

                    Val = vt.DDRRef5.IndexOf(RefVol5Value);
                    break;
                case (int)SYSTEMINFOR.REFVOL6:
                    // Code 0 is at position 40 of DDRRef6, value 100000; REFVOL8 and REFVOL4 use
                    // the same layout.
                    Val = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.REFVOL7:
                    // Code 128 is at position 40 of DDRRef7, value 100000.
                    Val = vt.DDRRef7ToSMBVal.IndexOf(128);
                    break;
                case (int)SYSTEMINFOR.REFVOL8:
                    Val = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.REFVOL9:
                    // Code 0 is at position 35 of DDRRef9, value 95000.
                    Val = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.REFVOL10:
                    // Code 0 is at position 10 of DDRRef10, value 330000.
                    Val = vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;



                case (int)SYSTEMINFOR.VolOffset1:
                case (int)SYSTEMINFOR.VolOffset2:
                case (int)SYSTEMINFOR.VolOffset3:
                case (int)SYSTEMINFOR.VolOffset4:
                case (int)SYSTEMINFOR.VolOffset5:
                case (int)SYSTEMINFOR.VolOffset6:
                    // All six offsets take their default from the VolOffset2 list, where 0 sits at
                    // position 0. The six offset lists are filled identically, so the result is
                    // the same for each.
                    Val = vt.VolOffset2.IndexOf(0);
                    break;


            }

            return Val;
        }

        /// <summary>
        /// Reports whether the entry at position pos reaches the item's upper limit. FSB warns
        /// outside 97..103, and items with no case, such as REFVOL9 and REFVOL10, never warn. pos
        /// is used directly as an index and has to be valid for the list named in its case.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool IsWarning = false;

            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB:
                    // Both ends are strict comparisons, so 97 and 103 themselves do not warn.
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        IsWarning = true;
                    break;
                case (int)SYSTEMINFOR.VOL1:
                    // In the Vol1 list, 136000 is the first warning entry, at position 153;
                    // position 0 holds -1 and never warns.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        IsWarning = true;
                    break;
                case (int)SYSTEMINFOR.VOL2:
                    // The first VOL2 warning entry is 121000, at position 61.
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        IsWarning = true;
                    break;
                case (int)SYSTEMINFOR.VOL3:
                    // The first VOL3 warning entry is 116000, at position 56.
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        IsWarning = true;
                    break;
                case (int)SYSTEMINFOR.VOL4:
                    // The first VOL4 warning entry is 131000, at position 71.
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        IsWarning = true;
                    break;
                case (int)SYSTEMINFOR.VOL5:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        IsWarning = true;
                    break;
                case (int)SYSTEMINFOR.VOL6:
                    // The first VOL6 warning entry is 141000, at position 81.
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        IsWarning = true;
                    break;
                case (int)SYSTEMINFOR.REFVOL:
                    // The first REFVOL warning entry is 281000, at position 157.
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        IsWarning = true;
                    break;
                case (int)SYSTEMINFOR.REFVOL2:
                case (int)SYSTEMINFOR.REFVOL3:
                    // DDRRef2 depends on VOL6 at build time. With a 60000 midpoint, 81000 is at
                    // position 138.
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        IsWarning = true;
                    break;
                case (int)SYSTEMINFOR.REFVOL4:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        IsWarning = true;
                    break;
                case (int)SYSTEMINFOR.REFVOL5:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        IsWarning = true;
                    break;
                case (int)SYSTEMINFOR.REFVOL6:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        IsWarning = true;
                    break;
                case (int)SYSTEMINFOR.REFVOL7:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        IsWarning = true;
                    break;
                case (int)SYSTEMINFOR.REFVOL8:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        IsWarning = true;
                    break;
                case (int)SYSTEMINFOR.VolOffset1:
                case (int)SYSTEMINFOR.VolOffset2:
                    // VolOffset1 and VolOffset2 are both checked against the VolOffset2 list; 5000
                    // is at position 50. VolOffset3 warns from position 100, and offsets 4 to 6
                    // warn from position 200.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        IsWarning = true;
                    break;
                case (int)SYSTEMINFOR.VolOffset3:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        IsWarning = true;
                    break;
                case (int)SYSTEMINFOR.VolOffset4:
                case (int)SYSTEMINFOR.VolOffset5:
                case (int)SYSTEMINFOR.VolOffset6:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        IsWarning = true;
                    break;

            }

            return IsWarning;
        }

        /// <summary>
        /// Sets minIndex and maxIndex for an item. minIndex is 0 for every voltage and offset case.
        /// maxIndex is the position of the entry that GetVoltageDiscount ranks first against a
        /// literal equal to the item's VOLTAGE_THRESHOLD upper value, for example 1360 * 100 =
        /// Vol1_Upper. For an item with no case, both ref values stay as passed in.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB:
                    // FSB runs from the position of 97 to the position of 103, and either end
                    // falls back to the edge of the list when its value is absent.
                    minIndex = vt.FSB.IndexOf(97) > -1 ? vt.FSB.IndexOf(97) : 0;
                    maxIndex = vt.FSB.IndexOf(103) > -1 ? vt.FSB.IndexOf(103) : vt.FSB.Count() - 1;
                    break;
                case (int)SYSTEMINFOR.VOL1:
                    // The chosen entry is converted to a string and back to an int before the
                    // lookup; with the Vol1 list it is 136000, so maxIndex becomes 153.
                    string Vol_Value = vt.Vol1.OrderBy(p => GetVoltageDiscount(1360 * 100, p)).First().ToString();
                    int MthUpper = (int)Convert.ToDouble(Vol_Value);

                    if (vt.Vol1.IndexOf(MthUpper) > -1)
                        maxIndex = vt.Vol1.IndexOf(MthUpper);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL2:
                    // With the VOL2 list, the entry nearest 121000 is 121000 itself, so maxIndex
                    // becomes 61.
                    int Vol2_Upper = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount(1210 * 100, p)).First();
                    if (vt.Vol2.IndexOf(Vol2_Upper) > -1)
                        maxIndex = vt.Vol2.IndexOf(Vol2_Upper);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL3:
                    int Vol3_Upper = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount(1160 * 100, p)).First();
                    if (vt.Vol3.IndexOf(Vol3_Upper) > -1)
                        maxIndex = vt.Vol3.IndexOf(Vol3_Upper);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL4:
                    int Vol4_Upper = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount(1310 * 100, p)).First();
                    if (vt.Vol4.IndexOf(Vol4_Upper) > -1)
                        maxIndex = vt.Vol4.IndexOf(Vol4_Upper);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL5:
                    int Vol5_Upper = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount(1310 * 100, p)).First();
                    if (vt.Vol5.IndexOf(Vol5_Upper) > -1)
                        maxIndex = vt.Vol5.IndexOf(Vol5_Upper);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL6:
                    // With the VOL6 list, the entry nearest 141000 gives maxIndex 81.
                    int Vol6_Upper = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount(1410 * 100, p)).First();
                    if (vt.Vol6.IndexOf(Vol6_Upper) > -1)
                        maxIndex = vt.Vol6.IndexOf(Vol6_Upper);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.REFVOL:
                    // 2810 * 100 equals RefVol_Upper 281000, which is at position 157.
                    int RefVol_Upper = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount(2810 * 100, p)).First();
                    if (vt.DDRRef.IndexOf(RefVol_Upper) > -1)
                        maxIndex = vt.DDRRef.IndexOf(RefVol_Upper);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.REFVOL2:
                case (int)SYSTEMINFOR.REFVOL3:
                    // The DDRRef2 lists move with the VOL6 reading taken at build time. With a
                    // 60000 midpoint, the entry nearest 81000 gives maxIndex 138.
                    int RefVol2_Upper = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount(810 * 100, p)).First();
                    if (vt.DDRRef2.IndexOf(RefVol2_Upper) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(RefVol2_Upper);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.REFVOL4:
                    int RefVol4_Upper = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount(1310 * 100, p)).First();
                    if (vt.DDRRef4.IndexOf(RefVol4_Upper) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(RefVol4_Upper);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.REFVOL5:
                    int RefVol5_Upper = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(1360 * 100, p)).First();
                    if (vt.DDRRef5.IndexOf(RefVol5_Upper) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(RefVol5_Upper);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.REFVOL6:
                    int RefVol6_Upper = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount(1310 * 100, p)).First();
                    if (vt.DDRRef6.IndexOf(RefVol6_Upper) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(RefVol6_Upper);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.REFVOL7:
                    int RefVol7_Upper = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount(1210 * 100, p)).First();
                    if (vt.DDRRef7.IndexOf(RefVol7_Upper) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(RefVol7_Upper);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.REFVOL8:
                    int RefVol8_Upper = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount(1310 * 100, p)).First();
                    if (vt.DDRRef8.IndexOf(RefVol8_Upper) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(RefVol8_Upper);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VolOffset1:
                case (int)SYSTEMINFOR.VolOffset2:
                    // 0050 is decimal 50 in C#, which has no octal literals, so the limit is 5000
                    // and maxIndex is 50. Offset items fall back to the last position, not 0, when
                    // the entry is not found.
                    int VolOffset2_Upper = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount(0050 * 100, p)).First();
                    if (vt.VolOffset1.IndexOf(VolOffset2_Upper) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(VolOffset2_Upper);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VolOffset3:
                    // 0100 * 100 is 10000, position 100 of the VolOffset3 list.
                    int VolOffset3_Upper = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount(0100 * 100, p)).First();
                    if (vt.VolOffset3.IndexOf(VolOffset3_Upper) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(VolOffset3_Upper);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VolOffset4:
                case (int)SYSTEMINFOR.VolOffset5:
                case (int)SYSTEMINFOR.VolOffset6:
                    // 0200 * 100 is 20000, position 200; VolOffset4, 5 and 6 all use the
                    // VolOffset4 list.
                    int VolOffset4_Upper = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount(0200 * 100, p)).First();
                    if (vt.VolOffset4.IndexOf(VolOffset4_Upper) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(VolOffset4_Upper);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }

        }

        /// <summary>
        /// Appends -1 and then 60000, 60500, … 152000, 186 entries, and the -1 at position 0 is
        /// what getVolDefault yields for VOL1. The loop stops only on exact equality with MaxVal.
        /// Steps of 500 from 60000 reach it, and a start or step that skipped over MaxVal would
        /// never end the loop.
        /// </summary>
        private void buildVolTable1()
        {
            long i = 600 * 100, MaxVal = 1520 * 100, MthVal = 0;
            int x = 0;

            vt.Vol1.Add(-1);

            do
            {
                MthVal = i + (5 * 100 * x);
                vt.Vol1.Add(MthVal);
                x = x + 1;
            } while (MthVal != MaxVal);
        }

        /// <summary>
        /// Fills the VOL2 code and value lists so that each code and its value share a position.
        /// Codes 45 down to 1 give 60000 to 104000, and codes 128 to 223 give 105000 to 200000, all
        /// in steps of 1000. That makes 141 entries in ascending value order.
        /// </summary>
        private void buildVolTable2()
        {
            // The initial 0x2d (45) is replaced by the loop start.
            long i = 0x2d;

            for (i = 45; (i >= 1); i--)
            {
                vt.Vol2ToSMBVal.Add((int)i);
                // In long arithmetic, (i - 45) * 44000 / -44 equals (45 - i) * 1000, and Math.Abs
                // keeps it non-negative; i = 40 gives 65000.
                vt.Vol2.Add(600 * 100 + Math.Abs((i - 45) * 440 * 100 / -44));
            }

            for (i = 128; i <= 223; i++)
            {
                vt.Vol2ToSMBVal.Add((int)i);
                // i = 150 gives 105000 + 22 * 1000 = 127000.
                vt.Vol2.Add(1050 * 100 + Math.Abs((i - 128) * 950 * 100 / 95));
            }
        }

        /// <summary>
        /// Codes 163 down to 129 give 60000 to 94000, then codes 0 to 105 give 95000 to 200000, 141
        /// entries. Code 128 is absent, which is why getVol folds a read of 128 to 0.
        /// </summary>
        private void buildVolTable3()
        {
            long i;
            for (i = 163; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add((int)i);
                vt.Vol3.Add(600 * 100 + Math.Abs((i - 163) * (340 * 100) / -34));
            }

            for (i = 0; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add((int)i);
                vt.Vol3.Add(950 * 100 + Math.Abs(i * (1050 * 100) / 105));
            }


        }

        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000, then codes 0 to 100 give 100000 to 200000,
        /// 141 entries; buildRefVolTable4, 6 and 8 produce the same layout.
        /// </summary>
        private void buildVolTable4()
        {
            long i;
            for (i = 168; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add((int)i);
                vt.Vol4.Add(600 * 100 + Math.Abs((i - 168) * (390 * 100) / -39));
            }

            for (i = 0; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add((int)i);
                vt.Vol4.Add(1000 * 100 + Math.Abs(i * (1000 * 100) / 100));
            }

        }

        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000, then codes 0 to 80 give 120000 to 200000,
        /// 141 entries.
        /// </summary>
        private void buildVolTable5()
        {
            long i;
            for (i = 188; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add((int)i);
                vt.Vol5.Add(600 * 100 + Math.Abs((i - 188) * (590 * 100) / -59));
            }

            for (i = 0; i <= 80; i++)
            {
                vt.Vol5ToSMBVal.Add((int)i);
                vt.Vol5.Add(1200 * 100 + Math.Abs(i * (800 * 100) / 80));
            }
        }

        /// <summary>
        /// Codes 60 down to 1 give 60000 to 119000, then codes 128 to 228 give 120000 to 220000,
        /// 161 entries. setVol steps through this list, and buildRefVolTable2 halves the entry at
        /// the current VOL6 position.
        /// </summary>
        private void buildVolTable6()
        {
            long i;
            for (i = 60; (i >= 1); i--)
            {
                vt.Vol6ToSMBVal.Add((int)i);
                vt.Vol6.Add(600 * 100 + Math.Abs((i - 60) * (590 * 100) / -59));
            }
            for (i = 128; i <= 228; i++)
            {
                vt.Vol6ToSMBVal.Add((int)i);
                vt.Vol6.Add(1200 * 100 + Math.Abs((i - 128) * (1000 * 100) / 100));
            }
        }

        /// <summary>
        /// Position, code and value advance together: position n has code n and value n * 100 for n
        /// from 0 to 990, so values run 0 to 99000 in 991 entries. The six offset builders differ
        /// only in the lists they fill.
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
        /// getVolDefault uses these lists for all six offsets, and IsWarningLevel uses them for
        /// VolOffset1 and VolOffset2.
        /// </summary>
        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100);
            }
        }

        /// <summary>
        /// These lists are read only for VolOffset3.
        /// </summary>
        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100);
            }
        }

        /// <summary>
        /// IsWarningLevel and getWarningLevel use these lists for VolOffset4, 5 and 6.
        /// </summary>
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
        /// Fills the lists for one item; register and offset lists are filled only when the item's
        /// label is non-empty, the same test getVol and setVol make before indexing. Apart from
        /// buildRefVolTable2, the builders append without clearing, so a second call for the same
        /// item would duplicate its entries.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPURATIO:
                    // The Count checks stop the CPU-built ratio lists from being filled twice; FSB
                    // has no such check.
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.VOL_RATIO:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.MULTIPLIER:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier,true); 
                    break;
                case (int)SYSTEMINFOR.FSB:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.VOL1:
                    if ((SystemInfor((int)SYSTEMINFOR.VOL1)) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.VOL2:
                    if ((SystemInfor((int)SYSTEMINFOR.VOL2)) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.VOL3:
                    if ((SystemInfor((int)SYSTEMINFOR.VOL3)) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.VOL4:
                    if ((SystemInfor((int)SYSTEMINFOR.VOL4)) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.VOL5:
                    if ((SystemInfor((int)SYSTEMINFOR.VOL5)) != "")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.VOL6:
                    if ((SystemInfor((int)SYSTEMINFOR.VOL6)) != "")
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.REFVOL:
                    if ((SystemInfor((int)SYSTEMINFOR.REFVOL)) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.REFVOL2:
                    if ((SystemInfor((int)SYSTEMINFOR.REFVOL2)) != "")
                        buildRefVolTable2();
                    break;
                case (int)SYSTEMINFOR.REFVOL3:
                    if ((SystemInfor((int)SYSTEMINFOR.REFVOL3)) != "")
                        buildRefVolTable3();
                    break;
                case (int)SYSTEMINFOR.REFVOL4:
                    if ((SystemInfor((int)SYSTEMINFOR.REFVOL4)) != "")
                        buildRefVolTable4();
                    break;
                case (int)SYSTEMINFOR.REFVOL5:
                    if ((SystemInfor((int)SYSTEMINFOR.REFVOL5)) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.REFVOL6:
                    if ((SystemInfor((int)SYSTEMINFOR.REFVOL6)) != "")
                        buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.REFVOL7:
                    if ((SystemInfor((int)SYSTEMINFOR.REFVOL7)) != "")
                        buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.REFVOL8:
                    if ((SystemInfor((int)SYSTEMINFOR.REFVOL8)) != "")
                        buildRefVolTable8();
                    break;
                case (int)SYSTEMINFOR.REFVOL9:
                    if ((SystemInfor((int)SYSTEMINFOR.REFVOL9)) != "")
                        buildRefVolTable9();
                    break;
                case (int)SYSTEMINFOR.REFVOL10:
                    if ((SystemInfor((int)SYSTEMINFOR.REFVOL10)) != "")
                        buildRefVolTable10();
                    break;
                case (int)SYSTEMINFOR.VolOffset1:
                    if ((SystemInfor((int)SYSTEMINFOR.VolOffset1)) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.VolOffset2:
                    if ((SystemInfor((int)SYSTEMINFOR.VolOffset2)) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.VolOffset3:
                    if ((SystemInfor((int)SYSTEMINFOR.VolOffset3)) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.VolOffset4:
                    if ((SystemInfor((int)SYSTEMINFOR.VolOffset4)) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.VolOffset5:
                    if ((SystemInfor((int)SYSTEMINFOR.VolOffset5)) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.VolOffset6:
                    if ((SystemInfor((int)SYSTEMINFOR.VolOffset6)) != "")
                        buildVolOffsetTable6();
                    break;
                case (int)SYSTEMINFOR.FanThreshold:
                    // Adds 50 labels, "100 rpm" through "5000 rpm".
                    for (int i = 1; i <= 50; i++)
                    {
                        string Value = (i * 100) + " rpm";
                        csFanThreshold.Add(Value);
                    }
                    break;
                // Both fan-control items share this case, and each run appends the same four duty
                // strings to csFanCtl.
                case (int)SYSTEMINFOR.FanCtrl_Item1:
                case (int)SYSTEMINFOR.FanCtrl_Item2:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// Codes 254 down to 129 give 124000 to 249000, then codes 0 to 127 give 250000 to 377000,
        /// 254 entries. 128 is absent, to match the fold in getVol.
        /// </summary>
        private void buildRefVolTable()
        {
            long i;

            for (i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add((int)i);
                vt.DDRRef.Add(1240 * 100 + Math.Abs((i - 254) * (1250 * 100) / -125));
            }

            for (i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add((int)i);
                vt.DDRRef.Add(2500 * 100 + Math.Abs(i * (1270 * 100) / 127));
            }
        }

        /// <summary>
        /// Builds DDRRef2 around half the current VOL6 value, so it needs the VOL6 register to be
        /// readable and the Vol6 lists to be filled. REFVOL2 and REFVOL3 both read and write
        /// through the result.
        /// </summary>
        private void buildRefVolTable2()
        {
            long MthVolat1_2 = 0;
            int Ptr1_2 = 0;
            // A hardware read of VOL6: Ptr1_2 is its position in the Vol6 list, or -1 when the
            // register code is not there, in which case 60000 is used.
            getVol((int)SYSTEMINFOR.VOL6, ref Ptr1_2, true);

            if (Ptr1_2 >= 0)
                MthVolat1_2 = vt.Vol6[Ptr1_2] / 2;
            else
                MthVolat1_2 = 600 * 100;

            long i = 1;
            // The lower run ends 500 below the midpoint, and the upper run starts at the midpoint.
            long Vol1_2StartP1 = MthVolat1_2 - 5 * 100;
            long Vol1_2MidP = 0x80;      //0x80h = 128d  
            long Vol2_2StartP2 = MthVolat1_2;

            // Clearing first makes a rebuild replace the lists instead of extending them.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // x is the number of 500-steps from 12000 up to the lower end, plus one: with a 60000
            // midpoint, (59500 - 12000) / 500 + 1 = 96.
            int x = (int)((Vol1_2StartP1 - (120 * 100)) / (5 * 100)) + 1;
            int mthx = x;
            for (; mthx >= i; mthx--)
            {
                // Codes run from x down to 1, capped at 127 so they stay below the upper run,
                // while values rise from 12000 to the lower end.
                vt.DDRRef2ToSMBVal.Add(mthx > 127 ? 127 : mthx);
                // Multiplication comes before the integer division. With x = 96, code 96 gives
                // 12000 and code 1 gives 12000 + 95 * 47500 / 95 = 59500.
                vt.DDRRef2.Add(120 * 100 + Math.Abs((mthx - x) * (Vol1_2StartP1 - (120 * 100)) / (i - x)));
            }

            // y is the last code of the upper run: 128 plus the 500-steps from the midpoint to
            // 123500. With a 60000 midpoint, (123500 - 60000) / 500 + 128 = 255.
            int y = (int)(((1235 * 100) - Vol2_2StartP2) / (5 * 100)) + (int)Vol1_2MidP;
            mthx = (int)Vol1_2MidP;
            for (; mthx <= y; mthx++)
            {
                // Codes are capped at 254, so when y is 255 the last two entries both carry code
                // 254, and IndexOf in getVol finds the first of them (value 123000).
                vt.DDRRef2ToSMBVal.Add(mthx > 254 ? 254 : mthx);
                // Values climb from the midpoint to 123500 in equal integer steps; with a 60000
                // midpoint, code 130 gives 60000 + 2 * 63500 / 127 = 61000.
                vt.DDRRef2.Add((long)Vol2_2StartP2 + Math.Abs((mthx - Vol1_2MidP) * ((1235 * 100) - (Vol2_2StartP2)) / (y - Vol1_2MidP)));
            }
        }

        /// <summary>
        /// Codes 96 down to 1 give 12000 to 59500 in steps of 500, then codes 128 to 255 give 60000
        /// to 123500. That matches what buildRefVolTable2 yields for a 60000 midpoint, except that
        /// code 255 is kept as is.
        /// </summary>
        private void buildRefVolTable3()
        {
            long i;
            for (i = 96; (i >= 1); i--)
            {
                vt.DDRRef3ToSMBVal.Add((int)i);
                vt.DDRRef3.Add(120 * 100 + Math.Abs((i - 96) * (475 * 100) / -95));
            }

            for (i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add((int)i);
                vt.DDRRef3.Add(600 * 100 + Math.Abs((i - 128) * (635 * 100) / 127));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable4: codes 168 to 129 and then 0 to 100, values 60000 to
        /// 200000.
        /// </summary>
        private void buildRefVolTable4()
        {
            long i;
            for (i = 168; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add((int)i);
                vt.DDRRef4.Add(600 * 100 + Math.Abs((i - 168) * (390 * 100) / -39));
            }

            for (i = 0; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add((int)i);
                vt.DDRRef4.Add(1000 * 100 + Math.Abs(i * (1000 * 100) / 100));
            }
        }

        /// <summary>
        /// Appends -1 and then 60000 to 215500 in steps of 500, 313 entries. getVol snaps up9506
        /// readings onto this list, and setVol passes the chosen entry to up9506.setVccGT,
        /// including the -1 at position 0.
        /// </summary>
        private void buildRefVolTable5()
        {
            long i = 600 * 100, MaxVal = 2155 * 100, MthVal = 0;
            int x = 0;

            vt.DDRRef5.Add(-1);

            do
            {
                MthVal = i + (5 * 100 * x);
                vt.DDRRef5.Add(MthVal);
                x = x + 1;
            } while (MthVal != MaxVal);
        }

        /// <summary>
        /// Same layout as buildVolTable4, decoding the register that REFVOL9 also reads.
        /// </summary>
        private void buildRefVolTable6()
        {
            long i;
            for (i = 168; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add((int)i);
                vt.DDRRef6.Add(600 * 100 + Math.Abs((i - 168) * (390 * 100) / -39));
            }

            for (i = 0; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add((int)i);
                vt.DDRRef6.Add(1000 * 100 + Math.Abs(i * (1000 * 100) / 100));
            }
        }

        /// <summary>
        /// Codes 40 down to 1 give 60000 to 99000, then codes 128 to 228 give 100000 to 200000, 141
        /// entries.
        /// </summary>
        private void buildRefVolTable7()
        {
            long i;
            for (i = 40; (i >= 1); i--)
            {
                vt.DDRRef7ToSMBVal.Add((int)i);
                vt.DDRRef7.Add(600 * 100 + Math.Abs((i - 40) * (390 * 100) / -39));
            }

            for (i = 128; i <= 228; i++)
            {
                vt.DDRRef7ToSMBVal.Add((int)i);
                vt.DDRRef7.Add(1000 * 100 + Math.Abs((i - 128) * (1000 * 100) / 100));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable4 for the REFVOL8 register.
        /// </summary>
        private void buildRefVolTable8()
        {
            long i;
            for (i = 168; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add((int)i);
                vt.DDRRef8.Add(600 * 100 + Math.Abs((i - 168) * (390 * 100) / -39));
            }

            for (i = 0; i <= 100; i++)
            {
                vt.DDRRef8ToSMBVal.Add((int)i);
                vt.DDRRef8.Add(1000 * 100 + Math.Abs(i * (1000 * 100) / 100));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable3: 60000 to 200000 over 141 entries, with code 128 absent.
        /// </summary>
        private void buildRefVolTable9()
        {
            long i;
            for (i = 163; i >= 129; i--)
            {
                vt.DDRRef9ToSMBVal.Add((int)i);
                vt.DDRRef9.Add(600 * 100 + Math.Abs((i - 163) * (340 * 100) / -34));
            }

            for (i = 0; i <= 105; i++)
            {
                vt.DDRRef9ToSMBVal.Add((int)i);
                vt.DDRRef9.Add(950 * 100 + Math.Abs(i * (1050 * 100) / 105));
            }
        }

        /// <summary>
        /// Codes 138 down to 129 give 320000 to 329000, since (i - 138) * 9000 / -9 is (138 - i) *
        /// 1000; codes 0 to 80 then give 330000 to 410000, 91 entries.
        /// </summary>
        private void buildRefVolTable10()
        {
            long i;
            for (i = 138; i >= 129; i--)
            {
                vt.DDRRef10ToSMBVal.Add((int)i);
                vt.DDRRef10.Add(3200 * 100 + Math.Abs((i - 138) * (90 * 100) / -9));
            }

            for (i = 0; i <= 80; i++)
            {
                vt.DDRRef10ToSMBVal.Add((int)i);
                vt.DDRRef10.Add(3300 * 100 + Math.Abs(i * (800 * 100) / 80));
            }
        }


        /// <summary>
        /// Applies the entry at position pos for an item, writing only when the item's label is
        /// non-empty. Register items write the code found at pos, with code 128 written as 0, the
        /// inverse of the fold in getVol, so a position survives a write followed by a read. pos is
        /// not range-checked here and must come from the same list.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.VOL_RATIO:
                    if ((SystemInfor((int)SYSTEMINFOR.VOL_RATIO)) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL1:
                    if ((SystemInfor((int)SYSTEMINFOR.VOL1)) != "")
                    {
                        // Position 0 of the Vol1 list is -1, and that value is passed to
                        // up9506.setVCore like any other.
                        int mth = (int)vt.Vol1[pos];
                        up9506.setVCore(0x8A, mth);
                    }
                    break;
                case (int)SYSTEMINFOR.VOL2:
                    if ((SystemInfor((int)SYSTEMINFOR.VOL2)) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x01, (int)(vt.Vol2ToSMBVal[pos] == 128 ? 0 : vt.Vol2ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.VOL3:
                    if ((SystemInfor((int)SYSTEMINFOR.VOL3)) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x02, (int)(vt.Vol3ToSMBVal[pos] == 128 ? 0 : vt.Vol3ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.VOL4:
                    if ((SystemInfor((int)SYSTEMINFOR.VOL4)) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 0x02, (int)(vt.Vol4ToSMBVal[pos] == 128 ? 0 : vt.Vol4ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.VOL5:
                    if ((SystemInfor((int)SYSTEMINFOR.VOL5)) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x03, (int)(vt.Vol5ToSMBVal[pos] == 128 ? 0 : vt.Vol5ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.VOL6:
                    if ((SystemInfor((int)SYSTEMINFOR.VOL6)) != "")
                    {
                        int mth = 0;
                        // The start position comes from a fresh hardware read. It is -1 when the
                        // register value is not in the table, and pos is then written directly.
                        getVol((int)SYSTEMINFOR.VOL6, ref mth, true);
                        if (mth < 0) mth = pos;
                        int Temppos = 0;

                        // Moves toward pos at most five positions per write, so each write shifts
                        // VOL6 by no more than five list steps. From position 60 to 72, the writes
                        // go to 65, 70 and then 72.
                        if (pos >= mth)
                        {
                            while (true)
                            {
                                // Each pass moves by up to five positions or lands on pos, so the
                                // loop always reaches pos. When pos equals the current position,
                                // one write of the same code is still made.
                                Temppos = pos > (mth + 5) ? mth + 5 : pos;
                                Class_MSISMBService.ByteWrite(0x26, 0x01, (int)(vt.Vol6ToSMBVal[Temppos] == 128 ? 0 : vt.Vol6ToSMBVal[Temppos]));
                                mth = Temppos;

                                if (pos == Temppos)
                                    break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                // Downward mirror of the loop above: from 60 to 50, the writes go
                                // to 55 and then 50.
                                Temppos = pos < (mth - 5) ? mth - 5 : pos;
                                Class_MSISMBService.ByteWrite(0x26, 0x01, (int)(vt.Vol6ToSMBVal[Temppos] == 128 ? 0 : vt.Vol6ToSMBVal[Temppos]));
                                mth = Temppos;

                                if (pos == Temppos)
                                    break;
                            }
                        }

                    }
                    break;
                case (int)SYSTEMINFOR.REFVOL:
                    // This GPIO call runs before the label test, so for REFVOL, REFVOL2 and
                    // REFVOL3 it happens even when the register write is skipped.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);
                    if ((SystemInfor((int)SYSTEMINFOR.REFVOL)) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x03, (int)(vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.REFVOL2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);
                    if ((SystemInfor((int)SYSTEMINFOR.REFVOL2)) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x01, (int)(vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.REFVOL3:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);
                    if ((SystemInfor((int)SYSTEMINFOR.REFVOL3)) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x02, (int)(vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.REFVOL4:
                    if ((SystemInfor((int)SYSTEMINFOR.REFVOL4)) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 0x01, (int)(vt.DDRRef4ToSMBVal[pos] == 128 ? 0 : vt.DDRRef4ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.REFVOL5:
                    if ((SystemInfor((int)SYSTEMINFOR.REFVOL5)) != "")
                    {
                        int mth = (int)vt.DDRRef5[pos];
                        // The DDRRef5 entry, -1 at position 0, goes to up9506.setVccGT at 0x8A.
                        up9506.setVccGT(0x8A, mth);
                    }
                    break;
                case (int)SYSTEMINFOR.REFVOL6:
                    if ((SystemInfor((int)SYSTEMINFOR.REFVOL6)) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 0x03, (int)(vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.REFVOL7:
                    if ((SystemInfor((int)SYSTEMINFOR.REFVOL7)) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x02, (int)(vt.DDRRef7ToSMBVal[pos] == 128 ? 0 : vt.DDRRef7ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.REFVOL8:
                    if ((SystemInfor((int)SYSTEMINFOR.REFVOL8)) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x03, (int)(vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : vt.DDRRef8ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.REFVOL9:
                    if ((SystemInfor((int)SYSTEMINFOR.REFVOL9)) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 0x03, (int)(vt.DDRRef9ToSMBVal[pos] == 128 ? 0 : vt.DDRRef9ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.REFVOL10:
                    if ((SystemInfor((int)SYSTEMINFOR.REFVOL10)) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x01, (int)(vt.DDRRef10ToSMBVal[pos] == 128 ? 0 : vt.DDRRef10ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.VolOffset1:
                    if ((SystemInfor((int)SYSTEMINFOR.VolOffset1)) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset2:
                    if ((SystemInfor((int)SYSTEMINFOR.VolOffset2)) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset3:
                    if ((SystemInfor((int)SYSTEMINFOR.VolOffset3)) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset4:
                    if ((SystemInfor((int)SYSTEMINFOR.VolOffset4)) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset5:
                    if ((SystemInfor((int)SYSTEMINFOR.VolOffset5)) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset6:
                    if ((SystemInfor((int)SYSTEMINFOR.VolOffset6)) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Returns a label or flag string for a numeric item. The empty string means the item is
        /// not offered, and the rest of the class tests for exactly that before filling lists or
        /// touching hardware. Numbers with no case, and the cases that only break, return the empty
        /// string.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string strBoard = "";
            byte ByteValue;

            switch (info)
            {
                // Cases 96 and 99 to 105 return fixed vendor names, or the board and Super I/O
                // names from sMB and GetSuperIO.
                case 100:
                    strBoard = "Intel";
                    break;
                case 101:
                    strBoard = sMB;
                    break;
                case 102:
                    strBoard = "Intel";
                    break;
                case 103:
                    strBoard = sMB;
                    break;
                case 104:
                    strBoard = "Nuvoton";
                    break;
                case 105:
                    strBoard = GetSuperIO();
                    break;

                case 3:
                    // The ring-ratio label is empty whenever CPU.LockMailBox() returns true.
                    strBoard = CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;
                case 4:
                    strBoard = "CPU Ratio";
                    break;
                case 1:
                    // Several items return "1" rather than a display label; within this class,
                    // callers only test whether the string is non-empty.
                    strBoard = "1";
                    break;
               case 2:
                    strBoard = "1";
                    break;
                case 5:
                    // Items 5, 6, 21 and 77 are offered only when sMB contains Z2.
                    strBoard = sMB.Contains("Z2")?"Base Clock (MHz)":"";
                    break;
                case 36:
                    strBoard = "1";
                    break;
                case 39:
                    strBoard = "1";
                    break;
                case 6:
                    strBoard = sMB.Contains("Z2") ? "CPU Core voltage" : "";
                    break;
                case 7:
                    strBoard = "SA voltage";
                    break;
                case 8:
                    strBoard = "IO voltage";
                    break;
                case 9:
                    break;
                case 10:
                    strBoard = "PLL OC voltage";
                    break;
                case 11:
                    strBoard = "DRAM voltage";
                    break;
                case 16:
                    strBoard = "DDR VREF";
                    break;
                case 17:
                    break;
                case 18:
                    break;
                case 19:
                    break;
                case 20:
                    break;
                case 21:
                    strBoard = sMB.Contains("Z2") ? "GT voltage" : "";
                    break;
                case 22:
                    break;
                case 23:
                    strBoard = "PCH voltage";
                    break;
                case 24:
                    strBoard = "ST PLL voltage";
                    break;
                case 25:
                    break;
                case 26:
                    break;
                case 27:
                    break;
                case 28:
                    break;
                case 29:
                    break;
                case 30:
                    break;
                case 31:
                    break;
                case 32:
                    break;
                case 42:
                    strBoard = "GT voltage";
                    break;
                case 43:
                    strBoard = "DRAM voltage";
                    break;
                case 44:
                    strBoard = "CPU IO voltage";
                    break;
                case 45:
                    strBoard = "CPU SA voltage";
                    break;
                case 46:
                    strBoard = "PCH voltage";
                    break;
                case 47:
                    break;
                case 48:
                    break;
                case 33:
                    break;
                case 59:
                    strBoard = "CPU fan 1";
                    break;
                case 60:
                    strBoard = "PUMP fan 1";
                    break;
                case 61:
                    strBoard = "SYS fan 1";
                    break;
                case 62:
                    strBoard = "SYS fan 2";
                    break;
                case 63:
                    strBoard = "SYS fan 3";
                    break;
                case 64:
                    strBoard = "SYS fan 4";
                    break;
                case 65:
                    break;
                case 70:
                    strBoard = "1";
                    break;
                case 76:
                    strBoard = "1";
                    break;
                case 77:
                    strBoard = sMB.Contains("Z2") ? "1" : "";
                    break;
                case 79:
                    strBoard = "";
                    break;
                case 81://CPU temperature
                    strBoard = "CPU";
                    break;
                case 82:
                    strBoard = "System";
                    break;
                case 83:
                    strBoard = "";
                    break;
                case 96:
                    strBoard = "Intel";
                    break;
                case 97:
                    strBoard = "";
                    break;
                case 99:
                    strBoard = "Realtek";
                    break;
                case 109:
                    strBoard = "1";
                    break;
                case 111://Flag
                    ByteValue = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // Shifting right by 7 leaves only bit 7, so 0x85 gives "1" and 0x7F gives "".
                    strBoard = (ByteValue >> 7) == 1 ? "1" : "";
                    break;
                case 110://Flag
                    ByteValue = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Keeps only bit 6 and shifts it down, so 0x40 or 0xC5 give "1" and 0x80 gives
                    // "".
                    ByteValue = (byte)(ByteValue & 0x40);
                    strBoard = (ByteValue >> 6) == 1 ? "1" : "";
                    break;
            }

            return strBoard;
        }

        /// <summary>
        /// Returns the display name for an item. Voltage and temperature names are looked up in the
        /// application's resources, while fan names are literal strings. Items 3, 6 and 21 follow
        /// the same LockMailBox and Z2 conditions as SystemInfor, so a name is hidden in both
        /// places together, and unlisted numbers or cases that only break return the empty string.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string strSensor = "";
            switch (info)
            {
                //   [Voltage]
                case 3:
                    strSensor = CPU.LockMailBox() ? "" : (string)Application.Current.FindResource("m_Ringratio");
                    break;
                case 6:
                    strSensor = sMB.Contains("Z2") ? (string)Application.Current.FindResource("m_CPUCore_V") : ""; // Core
                    break;
                case 7:
                    strSensor = (string)Application.Current.FindResource("m_SA_V"); //System Agent voltage
                    break;
                case 8:
                    strSensor = (string)Application.Current.FindResource("m_IO_V"); //IO voltage
                    break;
                case 9:
                    break;
                case 10:
                    strSensor = (string)Application.Current.FindResource("m_PLLOC_V"); //PLL Over Clocking voltage
                    break;
                case 11:
                    strSensor = (string)Application.Current.FindResource("m_DRAM_V"); //DRAM voltage
                    break;
                case 17:
                    break;
                case 18:
                    break;
                case 19:
                    break;
                case 20:
                    break;
                case 21:
                    strSensor = sMB.Contains("Z2") ? (string)Application.Current.FindResource("m_GT_V") : ""; //GT voltage
                    break;
                case 22:
                    break;
                case 23:
                    strSensor = (string)Application.Current.FindResource("m_PCH_V"); //PCH voltage
                    break;
                case 24:
                    strSensor = (string)Application.Current.FindResource("m_STPLL_V"); //System Agent PLL voltage
                    break;
                case 25:
                    break;
                case 26:
                    break;
                case 27:
                    break;
                case 28:
                    break;
                case 29:
                    break;
                case 30:
                    break;
                case 31:
                    break;
                case 32:
                    break;
                case 42:
                    strSensor = (string)Application.Current.FindResource("m_GT_V"); //GT voltage
                    break;
                case 43:
                    strSensor = (string)Application.Current.FindResource("m_DRAM_V"); //DRAM voltage
                    break;
                case 44:
                    strSensor = (string)Application.Current.FindResource("m_IO_V"); //CPU IO voltage
                    break;
                case 45:
                    strSensor = (string)Application.Current.FindResource("m_SA_V"); //CPU SA voltage
                    break;
                case 46:
                    strSensor = (string)Application.Current.FindResource("m_PCH_V"); //PCH voltage
                    break;
                case 47:
                    break;
                case 48:
                    break;
                case 59:
                    // Fan names are literal strings, not resource lookups, and they match the
                    // SystemInfor labels for 59 to 64.
                    strSensor = "CPU fan 1";
                    break;
                case 60:
                    strSensor = "PUMP fan 1";
                    break;
                case 61:
                    strSensor = "SYS fan 1";
                    break;
                case 62:
                    strSensor = "SYS fan 2"; 
                    break;
                case 63:
                    strSensor = "SYS fan 3";
                    break;
                case 64:
                    strSensor = "SYS fan 4";
                    break;
                case 65:
                    break;
                case 81://CPU temperature
                    strSensor = (string)Application.Current.FindResource("m_CPU");
                    break;
                case 82://PCH temperature
                    // Item 82 uses the m_SYS resource, which pairs with the System label in
                    // SystemInfor.
                    strSensor = (string)Application.Current.FindResource("m_SYS");
                    break;
                case 83:
                    strSensor = "";
                    break;
                //  [Others...]
                case 4://Multipler
                    break;
                case 5://BCLK
                    break;
                case 12://DRAM freq
                    break;
                case 13://DRAM Timing
                    break;
                case 14://GPU Freq
                    break;
                case 15://GPU Multiple
                    break;
                case 16://DDR Offsets
                    break;
                case 33://Bracket

                    break;
                case 34://Fan control
                    break;
                case 35://Fan CPU
                    break;
                case 36://HTT
                    break;
                case 37://DRAM timing
                    break;
                case 38://iGPU OC
                    break;
                case 39://HT ratio link
                    break;
                case 40://HT OC
                    break;
                case 41://VC OC
                    break;
                case 49://HDC
                    break;
                case 50://Normal OC
                    break;
                case 51://Turbo Boost power
                    break;
                case 52://TDP Power
                    break;
                case 53://Load-line
                    break;
                case 54://C1E
                    break;
                case 55://C-Offset
                    break;
                case 56://Duty Cycke
                    break;
                case 57://Uncore OC
                    break;
                case 58://Vid OC
                    break;
            }

            return strSensor;
        }
    }
}
