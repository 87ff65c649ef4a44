/*
 * Implements one mainboard profile. It reports which tuning and monitoring items the board offers
 * and builds a lookup table for each item. It reads and writes voltages through SMBus byte access,
 * a voltage-regulator helper, BIOS settings, the Super I/O sensor service and CPU ratio helpers.
 * The constructor fills the shared vt tables in parallel by calling buildTable per item index, and
 * the other methods then work in table positions. getVol turns a hardware reading into a position
 * and a value, setVol writes the code stored at a position, and getVolDefault, IsWarningLevel and
 * getWarningLevel pick positions from the same tables. SystemInfor gates the voltage items: an
 * empty label makes buildTable skip the table and getVol and setVol skip their SMBus or regulator
 * access.
 */
using System.Linq;

namespace CommandCenter.MB.Z170
{
    internal class MS7984_1 : Mainboard
    {
        public MS7984_1()
        {
            // The INI file holds the VOL/CPU flag. setVol writes this flag, and getVol reads it to
            // choose where the core voltage comes from.
            read_INI = new Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");
            #region Build Table.
            // Runs buildTable for each item index below VOL_ZR_A6 on pool threads. Parallel.For
            // returns only after every iteration has finished, so the tables are complete when the
            // constructor returns.
            System.Threading.Tasks.Parallel.For(0, (int)SYSTEMINFOR.VOL_ZR_A6, i =>
            {
                // The log line is written before each build, so log order follows thread
                // scheduling, not index order.
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });
            #endregion
        }
        #region Base Virtual Function.
        /// <summary>
        /// Reads one item and scales the result by the final division by 100000; table entries are
        /// in 0.00001 V steps, as the Vol1 table summary shows. If bHWAction is false, or
        /// SystemInfor gives the item an empty label, no hardware is touched. In that case pos1
        /// stays 0 and the cached m_ field from the last successful read is returned. If a raw code
        /// is missing from its table, pos1 becomes -1 and the cached value is kept.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            pos1 = 0;
            float ReturnValue = 0f;
            float tmpRing;
            byte tempVol;
            string strVid = "";
            bool bReadVid = false;
            // GetBIOSC fills this list by reference; this method itself uses only the returned
            // string and the bReadVid flag.
            var _BIOS_Voltages = new System.Collections.Generic.List<string>();
            switch (Vol)
            {
                case (int)SYSTEMINFOR.VOL_VRING:
                    // For the ring ratio, ReturnValue is the position found in RingRatio (or 0
                    // when skipped), so the caller receives that index divided by 100000.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_VRING) != "")
                    {
                        tmpRing = getRingsetMutilper(true);
                        // A reading of 0 or 83 is replaced with -1 before the lookup, so pos1 is
                        // the index of -1 in RingRatio, or -1 if the table has no such entry.
                        tmpRing = (tmpRing == 0f || tmpRing == 83f) ? -1f : tmpRing;
                        pos1 = vt.RingRatio.IndexOf(tmpRing);
                    }
                    ReturnValue = pos1;
                    break;
                case (int)SYSTEMINFOR.VOL_V0V0:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_V0V0) != "")
                    {
                        // setVol writes this flag as on after it programs the core voltage. Until
                        // then the value comes from the BIOS option; afterwards it is read back
                        // from the regulator register.
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            #region "取得BIOS Offset Value"
                            // Looks up the BIOS option named "CPU Core Voltage " (the name keeps
                            // its trailing space) on the Overclocking page; bReadVid reports
                            // whether it was found.
                            strVid = Class_MSIBIOSDataService.GetBIOSC(ref _BIOS_Voltages, "CPU Core Voltage ", "Overclocking", ref bReadVid);
                            if (bReadVid)
                            {
                                try
                                {
                                    int tmpOffset = (int)Class_LogMessage.StringToInt(strVid);
                                    // A positive BIOS value is scaled by 100 into table units.
                                    // Example: 1200 becomes 120000, which sits at Vol1 index 121,
                                    // because index 0 is -1 and then each step adds 500 from
                                    // 60000. Zero or negative values fall back to getVCoreOffset.
                                    m_Vol1 = (tmpOffset > 0) ? (tmpOffset * 100) : getVCoreOffset();
                                }
                                catch (System.Exception ex)
                                {
                                    // A parse failure falls back to the regulator register. The
                                    // same source is used when the BIOS option is missing or the
                                    // INI flag is on.
                                    m_Vol1 = isl95858.getVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV);
                                }
                            }
                            else
                                m_Vol1 = isl95858.getVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV);
                            #endregion
                        }
                        else
                            m_Vol1 = isl95858.getVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV);

                        // Vol1 holds -1 followed by 60000..155000 in steps of 500. A value off
                        // that grid or outside the range leaves pos1 at -1, while m_Vol1 still
                        // holds the value.
                        pos1 = vt.Vol1.IndexOf(m_Vol1);
                    }
                    ReturnValue = m_Vol1;
                    break;
                case (int)SYSTEMINFOR.VOL_V1V1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_V1V1) != "")
                    {
                        // SMBus items read a raw byte code and find its position in the matching
                        // ...ToSMBVal list. Convert.ToByte throws OverflowException if ByteRead
                        // returns a value outside 0..255.
                        tempVol = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        // setVol writes code 128 as 0, so a raw 0 is read back as 128. Example:
                        // raw 0 becomes 128, which is index 50, and Vol2[50] = 110000 is returned
                        // as 1.1.
                        tempVol = (tempVol == 0) ? (byte)128 : tempVol;
                        pos1 = vt.Vol2ToSMBVal.IndexOf(tempVol);
                        // The bounds check leaves m_Vol2 unchanged when IndexOf returns -1 for an
                        // unknown code.
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    ReturnValue = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.VOL_V2V2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_V2V2) != "")
                    {
                        tempVol = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        // Here the mapping runs the other way: a raw 128 is looked up as code 0.
                        // Vol3ToSMBVal holds 163..129 and 0..105 and has no 128, so raw 0 or 128
                        // both give index 35, where Vol3[35] = 95000.
                        tempVol = (tempVol == 128) ? (byte)0 : tempVol;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(tempVol);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    ReturnValue = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.VOL_V3V3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_V3V3) != "")
                    {
                        tempVol = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        // This uses the same 128-to-0 mapping. Vol4ToSMBVal has no 128, so raw 0
                        // or 128 both land on index 40, where Vol4[40] = 100000.
                        tempVol = (tempVol == 128) ? (byte)0 : tempVol;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(tempVol);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    ReturnValue = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.VOL_V4V4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_V4V4) != "")
                    {
                        //Adjust PLL OC Voltage.
                        tempVol = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        // Raw 0 or 128 become code 0, which is index 60 in Vol5ToSMBVal, where
                        // Vol5[60] = 120000.
                        tempVol = (tempVol == 128) ? (byte)0 : tempVol;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(tempVol);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    ReturnValue = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.VOL_V5V5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_V5V5) != "")
                    {
                        tempVol = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        // As with Vol2, the table stores 128 where the register reads 0. Raw 0
                        // becomes 128, which is index 60, and Vol6[60] = 120000 is returned as
                        // 1.2.
                        tempVol = (tempVol == 0) ? (byte)128 : tempVol;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(tempVol);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    ReturnValue = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.VOL_REFCH_A:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_REFCH_A) != "")
                    {
                        tempVol = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        // DDRRefToSMBVal lists 254..129 and then 0..127, so raw 0 or 128 map to
                        // index 126, where DDRRef[126] = 250000.
                        tempVol = (tempVol == 128) ? (byte)0 : tempVol;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(tempVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    ReturnValue = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.VOL_REFCH_A3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_REFCH_A3) != "")
                    {
                        tempVol = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        // DDRRef2ToSMBVal is the list that buildRefVolTable2 derives from the DRAM
                        // voltage. In its default layout, code 128 sits at index 96, where
                        // DDRRef2[96] = 60000.
                        tempVol = (tempVol == 0) ? (byte)128 : tempVol;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(tempVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    ReturnValue = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.VOL_REFCH_B:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_REFCH_B) != "")
                    {
                        tempVol = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        tempVol = (tempVol == 0) ? (byte)128 : tempVol;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(tempVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    ReturnValue = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.VOL_REFCH_B3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_REFCH_B3) != "")
                    {
                        tempVol = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        tempVol = (tempVol == 128) ? (byte)0 : tempVol;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(tempVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    ReturnValue = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.VOL_REFCH_B4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_REFCH_B4) != "")
                    {
                        // This item goes through the regulator helper with an explicit port. Its
                        // value is looked up directly in DDRRef5, which has the same layout as
                        // Vol1: -1, then 60000..155000 in steps of 500.
                        m_RefVol5 = isl95858.getVolReg((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT);
                        pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                    }
                    ReturnValue = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.VOL_V7REF2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_V7REF2) != "")
                    {
                        tempVol = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        tempVol = (tempVol == 128) ? (byte)0 : tempVol;
                        // DDRRef6, DDRRef7 and DDRRef8 share the Vol4 layout: codes 168..129 for
                        // 60000..99000, then codes 0..100 for 100000..200000. So raw 0 or 128 give
                        // index 40 (100000).
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(tempVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    ReturnValue = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.VOL_V7REF3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_V7REF3) != "")
                    {
                        //Adjust PCH(VPP) Voltage.
                        tempVol = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        tempVol = (tempVol == 128) ? (byte)0 : tempVol;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(tempVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    ReturnValue = m_RefVol7;
                    break;
                case (int)SYSTEMINFOR.VOL_V7REF5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_V7REF5) != "")
                    {
                        //Adjust VCCST_PLL Voltage.
                        tempVol = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        tempVol = (tempVol == 128) ? (byte)0 : tempVol;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(tempVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    ReturnValue = m_RefVol8;
                    break;
                case (int)SYSTEMINFOR.VOL_ZR_A1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_ZR_A1) != "")
                    {
                        // The offset items map to getVolOffset/setVolOffset indices 0, 2, 1, 3, 4,
                        // 5 for ZR_A1..ZR_A6, and setVol uses the same mapping. The reading is
                        // truncated to int for the lookup; VolOffset tables hold i*100 at index i,
                        // so 2500 is index 25.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    ReturnValue = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.VOL_ZR_A2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_ZR_A2) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    ReturnValue = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.VOL_ZR_A3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_ZR_A3) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    ReturnValue = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.VOL_ZR_A4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_ZR_A4) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    ReturnValue = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.VOL_ZR_A5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_ZR_A5) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    ReturnValue = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.VOL_ZR_A6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_ZR_A6) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    ReturnValue = m_VolOffset6;
                    break;
                #region HWMonitor
                case (int)SYSTEMINFOR.VOL_GT:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_GT) != "")
                    {
                        // GT is read once with no retry. Sensor readings are multiplied by 100 so
                        // that the shared division by 100000 leaves the reading divided by 1000.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    ReturnValue = m_HWVol1 * 100;
                    break;
                case (int)SYSTEMINFOR.VOL_DRAM:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_DRAM) != "")
                    {
                        // Retries while the reading is zero or negative. Because i is tested
                        // before it increments, the loop breaks after the seventh read at most and
                        // keeps whatever that read returned.
                        int i = 0;
                        do
                        {
                            // This reading is doubled before it is stored, as is VCORE_SENSE; the
                            // other channels are used as read.
                            m_HWVol2 = (Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2f);
                            if (i++ > 5)
                                break;
                        } while (m_HWVol2 <= 0f);
                    }
                    ReturnValue = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.VOL_CPUIO:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_CPUIO) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i++ > 5)
                                break;
                        } while (m_HWVol3 <= 0f);
                    }
                    ReturnValue = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.VOL_CPUSA:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_CPUSA) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                            if (i++ > 5)
                                break;
                        } while (m_HWVol4 <= 0f);
                    }
                    ReturnValue = m_HWVol4 * 100;
                    break;
                case (int)SYSTEMINFOR.VOL_VCORE_SENSE:
                    // With the labels SystemInfor returns, VCORE_SENSE, CPU_SENSE and 12V have
                    // empty labels. Their reads are skipped and the cached fields (initially
                    // default) are returned.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_VCORE_SENSE) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol5 = (Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2f);
                            if (i++ > 5)
                                break;
                        } while (m_HWVol5 <= 0f);
                    }
                    ReturnValue = m_HWVol5 * 100;
                    break;
                case (int)SYSTEMINFOR.VOL_CPU_SENSE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_CPU_SENSE) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i++ > 5)
                                break;
                        } while (m_HWVol6 <= 0f);
                    }
                    ReturnValue = m_HWVol6 * 100;
                    break;
                case (int)SYSTEMINFOR.VOL_12V:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL_12V) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i++ > 5)
                                break;
                        } while (m_HWVol7 <= 0f);
                    }
                    ReturnValue = m_HWVol7 * 100;
                    break;

                #endregion
            }
            // Example: a Vol1 entry of 120000 returns 1.2f, and a monitor reading of 1200 also
            // returns 1.2f after the ×100 above.
            return (ReturnValue) / 100000;
        }
        /// <summary>
        /// Returns the table position treated as the default, as a double. It returns -1 for items
        /// without a case or when the looked-up value is absent. For SMBus items it is the position
        /// of code 0 or 128, which are the codes getVol uses for a zero register read.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double tmp = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.VOL_VRING:
                    float tmpRingRatio = 0;
                    tmpRingRatio = getDefaultRingMutilper();
                    // Ratios 0 and 83 select position 0. Any other ratio is truncated and looked
                    // up, which gives -1 if it is absent.
                    if ((int)tmpRingRatio == 0 || (int)tmpRingRatio == 83)
                    {
                        tmp = 0;
                    }
                    else
                    {
                        tmp = vt.RingRatio.IndexOf((float)(int)tmpRingRatio);
                    }
                    break;
                case (int)SYSTEMINFOR.VOL_VCORE:
                    int maxRatio = 0;
                    int minRatio = 0;
                    // The default CPU ratio is the highest non-turbo ratio reported by the CPU
                    // service, found by value in Multiplier.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref maxRatio, ref minRatio);
                    tmp = vt.Multiplier.IndexOf((float)maxRatio);
                    break;
                case (int)SYSTEMINFOR.VOL_VGPU:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_VGPU_RATIO) != "")
                    {
                        int raw = 0;
                        // Reads a raw ratio from a fixed physical address and finds it in
                        // GPURatio. The read is skipped and -1 stays when VOL_VGPU_RATIO has an
                        // empty label.
                        raw = Class_PELRAVELCommService.readMemory(0xFED15998);
                        tmp = System.Convert.ToDouble(vt.GPURatio.IndexOf(raw));
                    }
                    break;
                case (int)SYSTEMINFOR.VOL_V0V0:
                    long defaultVcore = 120000;
                    // As built, Vol1 starts with -1, so the default becomes -1 and resolves to
                    // index 0. 120000 (index 121) is looked up only when the first entry is not
                    // negative.
                    if (vt.Vol1[0] < 0)
                        defaultVcore = -1;
                    tmp = vt.Vol1.IndexOf(defaultVcore);
                    break;
                case (int)SYSTEMINFOR.VOL_V1V1:
                    // Code 128 is index 50, where Vol2[50] = 110000.
                    tmp = vt.Vol2ToSMBVal.IndexOf(128);
                    break;
                case (int)SYSTEMINFOR.VOL_V2V2:
                    // Code 0 is index 35 (95000). The Vol4 and Vol5 cases below give index 40
                    // (100000) and index 60 (120000).
                    tmp = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.VOL_V3V3:
                    tmp = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.VOL_V4V4:
                    tmp = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.VOL_V5V5:
                    // Code 128 is index 60, where Vol6[60] = 120000.
                    tmp = vt.Vol6ToSMBVal.IndexOf(128);
                    break;
                case (int)SYSTEMINFOR.VOL_REFCH_A:
                    // Code 0 is index 126, where DDRRef[126] = 250000.
                    tmp = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.VOL_REFCH_A3:
                case (int)SYSTEMINFOR.VOL_REFCH_B:
                    // REFCH_A3 and REFCH_B share this lookup. With the layout built from VCCSAVal
                    // 60000, code 128 is index 96 (60000).
                    tmp = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;
                case (int)SYSTEMINFOR.VOL_REFCH_B3:
                    tmp = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.VOL_REFCH_B4:
                    // This follows the Vol1 pattern: DDRRef5 starts with -1, so the default
                    // resolves to index 0, and 100000 would be index 81.
                    long defaultDRAM = 100000;
                    if (vt.DDRRef5[0] < 0)
                        defaultDRAM = -1;
                    tmp = vt.DDRRef5.IndexOf(defaultDRAM);
                    break;
                case (int)SYSTEMINFOR.VOL_V7REF2:
                    tmp = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.VOL_V7REF3:
                    tmp = vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.VOL_V7REF5:
                    tmp = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.VOL_ZR_A1:
                case (int)SYSTEMINFOR.VOL_ZR_A2:
                case (int)SYSTEMINFOR.VOL_ZR_A3:
                case (int)SYSTEMINFOR.VOL_ZR_A4:
                case (int)SYSTEMINFOR.VOL_ZR_A5:
                case (int)SYSTEMINFOR.VOL_ZR_A6:
                    // All six offset items take the position of 0 in VolOffset2, which is index 0.
                    tmp = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return tmp;
        }
        /// <summary>
        /// Returns true when the table value at pos reaches the item's upper threshold, or, for the
        /// base clock, lies outside FSB_Lower..FSB_Upper. pos must be a valid index, or the list
        /// indexer throws. Example: Vol1 index 153 holds 136000, equal to Vol1_Upper, so it warns;
        /// index 152 (135500) does not.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool ret = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB_CLOCK:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.VOL_V0V0:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.VOL_V1V1:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.VOL_V2V2:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.VOL_V3V3:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.VOL_V4V4:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.VOL_V5V5:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.VOL_REFCH_A:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.VOL_REFCH_A3:
                case (int)SYSTEMINFOR.VOL_REFCH_B:
                    // REFCH_A3 and REFCH_B share the DDRRef2 list and threshold, as they do in
                    // getVolDefault and getWarningLevel.
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.VOL_REFCH_B3:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.VOL_REFCH_B4:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.VOL_V7REF2:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.VOL_V7REF3:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.VOL_V7REF5:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.VOL_ZR_A1:
                // ZR_A1 and ZR_A2 both check VolOffset2, ZR_A3 checks VolOffset3, and ZR_A4..ZR_A6
                // check VolOffset4. Each offset table holds i*100 at index i, so the 5000 limit
                // warns from index 50 and the 20000 limit from index 200.
                case (int)SYSTEMINFOR.VOL_ZR_A2:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.VOL_ZR_A3:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.VOL_ZR_A4:
                case (int)SYSTEMINFOR.VOL_ZR_A5:
                case (int)SYSTEMINFOR.VOL_ZR_A6:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        ret = true;
                    break;
            }
            return ret;
        }
        /// <summary>
        /// Gives the slider range for an item: minIndex is 0 and maxIndex is a position chosen
        /// against the upper threshold. Each table is sorted by GetVoltageDiscount(threshold,
        /// entry), and the first entry's position becomes maxIndex. OrderBy is stable, so ties go
        /// to the earlier entry. First throws InvalidOperationException on an empty table, such as
        /// one whose build was skipped. Items without a case leave both refs as passed.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string tmp;
            int index = 0;
            int index1 = 0;
            int index2 = 0;
            int index3 = 0;
            int index4 = 0;
            int index5 = 0;
            int index6 = 0;
            int index7 = 0;
            int index8 = 0;
            int index9 = 0;
            int index10 = 0;
            int index11 = 0;
            int index12 = 0;
            int index13 = 0;
            int index14 = 0;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB_CLOCK:
                    // The base clock range spans the positions of FSB_Lower and FSB_Upper in FSB.
                    // It falls back to 0 or the last index when either value is absent.
                    minIndex = (vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1) ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = (vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1) ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)SYSTEMINFOR.VOL_V0V0:
                    minIndex = 0;
                    tmp = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    index = (int)System.Convert.ToDouble(tmp);
                    if (vt.Vol1.IndexOf(index) > -1)
                        maxIndex = vt.Vol1.IndexOf(index);
                    else
                        maxIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL_V1V1:
                    minIndex = 0;
                    // The table entries are whole numbers, so the cast to int keeps the value, and
                    // IndexOf returns the first position that holds it.
                    index1 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf(index1) > -1)
                        maxIndex = vt.Vol2.IndexOf(index1);
                    else
                        maxIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL_V2V2:
                    minIndex = 0;
                    index2 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(index2) > -1)
                        maxIndex = vt.Vol3.IndexOf(index2);
                    else
                        maxIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL_V3V3:
                    minIndex = 0;
                    index3 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(index3) > -1)
                        maxIndex = vt.Vol4.IndexOf(index3);
                    else
                        maxIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL_V4V4:
                    minIndex = 0;
                    index4 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(index4) > -1)
                        maxIndex = vt.Vol5.IndexOf(index4);
                    else
                        maxIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL_V5V5:
                    minIndex = 0;
                    index5 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(index5) > -1)
                        maxIndex = vt.Vol6.IndexOf(index5);
                    else
                        maxIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL_REFCH_A:
                    minIndex = 0;
                    index6 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(index6) > -1)
                        maxIndex = vt.DDRRef.IndexOf(index6);
                    else
                        maxIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL_REFCH_A3:
                case (int)SYSTEMINFOR.VOL_REFCH_B:
                    minIndex = 0;
                    index7 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    if (vt.DDRRef2.IndexOf(index7) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(index7);
                    else
                        maxIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL_REFCH_B3:
                    minIndex = 0;
                    index8 = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    if (vt.DDRRef4.IndexOf(index8) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(index8);
                    else
                        maxIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL_REFCH_B4:
                    minIndex = 0;
                    index9 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(index9) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(index9);
                    else
                        maxIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL_V7REF2:
                    minIndex = 0;
                    index10 = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    if (vt.DDRRef6.IndexOf(index10) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(index10);
                    else
                        maxIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL_V7REF3:
                    minIndex = 0;
                    index11 = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    if (vt.DDRRef7.IndexOf(index11) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(index11);
                    else
                        maxIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL_V7REF5:
                    minIndex = 0;
                    index12 = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                    if (vt.DDRRef8.IndexOf(index12) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(index12);
                    else
                        maxIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL_ZR_A1:
                case (int)SYSTEMINFOR.VOL_ZR_A2:
                    minIndex = 0;
                    // ZR_A1 and ZR_A2 use VolOffset1 with the VolOffset2 threshold. The offset
                    // cases fall back to the last index instead of 0 when the lookup fails.
                    index13 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset2_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf(index13) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(index13);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    break;
                case (int)SYSTEMINFOR.VOL_ZR_A3:
                    minIndex = 0;
                    index14 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    if (vt.VolOffset3.IndexOf(index14) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(index14);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    break;
                case (int)SYSTEMINFOR.VOL_ZR_A4:
                case (int)SYSTEMINFOR.VOL_ZR_A5:
                case (int)SYSTEMINFOR.VOL_ZR_A6:
                    minIndex = 0;
                    index14 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf(index14) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(index14);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    break;
            }
        }
        #region Build Table Function.
        /// <summary>
        /// 0.60000V to 1.55000V,level Interval:0.00500V
        /// </summary>
        private void buildVolTable1()
        {
            // Appends -1 first, then 60000..155000 in steps of 500, which gives 192 entries. The
            // loop stops only when d equals end exactly, so end must stay on the start-plus-500
            // grid. The list is not cleared, so it is built once per instance.
            long start = (int)60000;
            long end = (int)155000;
            long d = 0;
            int i = 0;
            vt.Vol1.Add(-1);
            do
            {
                d = start + (500 * i);
                vt.Vol1.Add(d);
                i++;
            } while (d != end);
        }
        /// <summary>
        /// Fills two runs with value and code kept at the same index. Codes 50 down to 1 give 60000
        /// + (50 - i) * 1000, i.e. 60000..109000. Codes 128..218 give 110000..200000. That makes
        /// 141 entries in steps of 1000.
        /// </summary>
        private void buildVolTable2()
        {
            for (int i = 50; i >= 1; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(((int)60000 + System.Math.Abs((i - 50) * (49000) / (-49))));
            }
            for (int i = 128; i <= 218; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add((int)110000 + (System.Math.Abs(i - 128) * (90000) / (90)));
            }
        }
        /// <summary>
        /// Codes 163..129 give 60000..94000, and codes 0..105 give 95000..200000, both in steps of
        /// 1000; 141 entries.
        /// </summary>
        private void buildVolTable3()
        {
            for (int i = 163; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(((int)60000 + System.Math.Abs((i - 163) * (34000) / (-34))));
            }
            for (int i = 0; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add((int)95000 + (System.Math.Abs(i) * (105000) / (105)));
            }
        }
        /// <summary>
        /// Codes 168..129 map to 60000..99000, and codes 0..100 map to 100000..200000, in steps of
        /// 1000; 141 entries.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(((int)60000 + System.Math.Abs((i - 168) * (39000) / (-39))));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add((int)100000 + (System.Math.Abs(i) * (100000) / (100)));
            }
        }
        /// <summary>
        /// Codes 188..129 give 60000..119000, and codes 0..80 give 120000..200000; 141 entries in
        /// steps of 1000.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(((int)60000 + System.Math.Abs((i - 188) * (59000) / (-59))));
            }
            for (int i = 0; i <= 80; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add((int)120000 + (System.Math.Abs(i) * (80000) / (80)));
            }
        }
        /// <summary>
        /// Codes 60..1 give 60000..119000, and codes 128..228 give 120000..220000; 161 entries in
        /// steps of 1000. setVol walks this table in steps of five positions.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 60; i >= 1; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(((int)60000 + System.Math.Abs((i - 60) * (59000) / (-59))));
            }
            for (int i = 128; i <= 228; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add((int)120000 + (System.Math.Abs(i - 128) * (100000) / (100)));
            }
        }
        private void buildVolOffsetTable1()
        {
            // The code and the value share the index: code i holds i*100, which gives 991 entries
            // from 0 to 99000. The other five offset builders repeat this layout for their own
            // lists.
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
        /// 依照要求的項目，建立table
        /// </summary>
        private void buildTable(int Vol)
        {
            // Called from the constructor's parallel loop with one item index. CPU-derived ratio
            // tables are filled only when empty. Voltage tables are built only for items with a
            // non-empty SystemInfor label, and the lists of unsupported items stay empty.
            switch (Vol)
            {
                case (int)SYSTEMINFOR.VOL_VGPU:
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.VOL_VRING:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.VOL_VCORE:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.FSB_CLOCK:
                    // FSB is built unconditionally, unlike the other CPU tables, which are built
                    // only when their list is empty.
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.VOL_V0V0:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_V0V0) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.VOL_V1V1:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_V1V1) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.VOL_V2V2:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_V2V2) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.VOL_V3V3:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_V3V3) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.VOL_V4V4:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_V4V4) != "")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.VOL_V5V5:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_V5V5) != "")
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.VOL_REFCH_A:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_REFCH_A) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.VOL_REFCH_A3:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_REFCH_A3) != "")
                        buildRefVolTable2();
                    break;
                case (int)SYSTEMINFOR.VOL_REFCH_B:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_REFCH_B) != "")
                        buildRefVolTable3();
                    break;
                case (int)SYSTEMINFOR.VOL_REFCH_B3:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_REFCH_B3) != "")
                        buildRefVolTable4();
                    break;
                case (int)SYSTEMINFOR.VOL_REFCH_B4:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_REFCH_B4) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.VOL_V7REF2:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_V7REF2) != "")
                        buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.VOL_V7REF3:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_V7REF3) != "")
                        buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.VOL_V7REF5:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_V7REF5) != "")
                        buildRefVolTable8();
                    break;
                case (int)SYSTEMINFOR.VOL_ZR_A1:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_ZR_A1) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.VOL_ZR_A2:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_ZR_A2) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.VOL_ZR_A3:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_ZR_A3) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.VOL_ZR_A4:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_ZR_A4) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.VOL_ZR_A5:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_ZR_A5) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.VOL_ZR_A6:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_ZR_A6) != "")
                        buildVolOffsetTable6();
                    break;
                case (int)SYSTEMINFOR.FAN_NORMAL_OFFSET:
                    string strTmp;
                    // Adds 50 labels, from "100 rpm" to "5000 rpm" in steps of 100.
                    for (int i = 1; i <= 50; i++)
                    {
                        strTmp = (i * 100) + " rpm";
                        csFanThreshold.Add(strTmp);
                    }
                    break;
                // Both fan items append the same four percentage strings to csFanCtl.
                case (int)SYSTEMINFOR.FAN_6DDCSC_1:
                case (int)SYSTEMINFOR.FAN_6DDCSC_2:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }
        private void buildRefVolTable()
        {
            // Codes 254..129 give 124000..249000, and codes 0..127 give 250000..377000, in steps
            // of 1000; 254 entries.
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(((int)124000 + System.Math.Abs((i - 254) * (125000) / (-125))));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add((int)250000 + (System.Math.Abs(i) * (127000) / (127)));
            }
        }
        private void buildRefVolTable2()
        {
            // Derives the table from the current DRAM setting. VCCSAVal is half the Vol6 value at
            // the position getVol reports, or 60000 when that position is negative. Below VCCSAVal
            // the codes count down to 1 in 500 steps from 12000; from VCCSAVal up to 123500 the
            // codes count up from 128. Both lists are cleared first, so a second call replaces the
            // table instead of appending.
            int tmpIndex = 0;

            // With bHWAction true, getVol reads the SMBus register, so this build accesses
            // hardware and needs vt.Vol6 to be filled before the position can index it.
            getVol((int)SYSTEMINFOR.VOL_V5V5, ref tmpIndex, true);
            long VCCSAVal = (tmpIndex >= 0) ? vt.Vol6[tmpIndex] / 2 : 60000L;

            long minVol = 12000;
            long Var1Max = 1;
            long Var1Min = VCCSAVal - 500;
            long Var2Max = 128;
            long Var2Min = VCCSAVal;
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            //計算Table
            int i1 = (int)((Var1Min - minVol) / 500) + 1;//數量
            for (int i = i1; i >= (int)Var1Max; i--)
            {
                // Codes above 0x7f are clamped, so a high VCCSAVal makes several lower entries
                // share code 0x7f. Example: VCCSAVal 110000 gives i1 = 196, and codes 196..128 all
                // become 0x7f.
                vt.DDRRef2ToSMBVal.Add((i > 0x7f) ? 0x7f : i);
                vt.DDRRef2.Add((int)minVol + System.Math.Abs((i - i1) * (Var1Min - minVol) / (Var1Max - i1)));
            }

            // Upper run. With VCCSAVal 60000, i2 = (123500 - 60000) / 500 + 128 = 255, so codes
            // 128..255 give 60000 + (i - 128) * 500 up to 123500. Code 255 is clamped to 0xfe.
            int i2 = (int)((123500L - Var2Min) / 500L) + (int)Var2Max;//數量
            for (int i = (int)Var2Max; i <= i2; i++)
            {
                vt.DDRRef2ToSMBVal.Add((i > 0xfe) ? 0xfe : i);
                vt.DDRRef2.Add((int)Var2Min + (System.Math.Abs(i - Var2Max) * (123500L - Var2Min) / (i2 - Var2Max)));
            }
        }
        private void buildRefVolTable3()
        {
            // Codes 96..1 give 12000 + (96 - i) * 500, i.e. 12000..59500. Codes 128..255 give
            // 60000..123500 in steps of 500. This is the layout buildRefVolTable2 produces for
            // VCCSAVal 60000, except that code 255 is not clamped here.
            for (int i = 96; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add((int)12000L + System.Math.Abs((i - 96) * (47500L) / (-95)));
            }
            for (int i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add((int)60000L + (System.Math.Abs(i - 128) * (63500L) / (127)));
            }
        }
        private void buildRefVolTable4()
        {
            // Same layout as buildVolTable4: codes 168..129 for 60000..99000, then codes 0..100
            // for 100000..200000.
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(((int)60000 + System.Math.Abs((i - 168) * (39000) / (-39))));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add((int)100000 + (System.Math.Abs(i) * (100000) / (100)));
            }
        }
        private void buildRefVolTable5()
        {
            // Uses the same -1 plus 60000..155000 grid as buildVolTable1, with the same exact-end
            // loop condition.
            long start = 60000;
            long end = 155000;
            long d = 0;
            int i = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                d = start + (500 * i);
                vt.DDRRef5.Add(d);
                i++;
            } while (d != end);
        }
        private void buildRefVolTable6()
        {
            // buildRefVolTable6, 7 and 8 repeat the buildRefVolTable4 layout, each for its own
            // pair of lists.
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(((int)60000 + System.Math.Abs((i - 168) * (39000) / (-39))));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add((int)100000 + (System.Math.Abs(i) * (100000) / (100)));
            }
        }
        private void buildRefVolTable7()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(((int)60000 + System.Math.Abs((i - 168) * (39000) / (-39))));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add((int)100000 + (System.Math.Abs(i) * (100000) / (100)));
            }
        }
        private void buildRefVolTable8()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(((int)60000 + System.Math.Abs((i - 168) * (39000) / (-39))));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add((int)100000 + (System.Math.Abs(i) * (100000) / (100)));
            }
        }
        #endregion
        /// <summary>
        /// Writes the value stored at table position pos for one item. pos is not range-checked, so
        /// an index outside the list makes the indexer throw before any write. SMBus items write
        /// the stored code, with 128 written as 0 to match how getVol reads the register back.
        /// Unsupported items do nothing, except for the GPIO call on three REF items.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.VOL_VRING:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_VRING) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_V0V0:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_V0V0) != "")
                    {
                        // Writes the core voltage value itself; for example, position 121 writes
                        // 120000. It then sets the INI flag, which makes getVol read this register
                        // instead of the BIOS option.
                        isl95858.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)vt.Vol1[pos]);
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case (int)SYSTEMINFOR.VOL_V1V1:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_V1V1) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, (vt.Vol2ToSMBVal[pos] == 128) ? 0 : vt.Vol2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_V2V2:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_V2V2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, (vt.Vol3ToSMBVal[pos] == 128) ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_V3V3:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_V3V3) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, (vt.Vol4ToSMBVal[pos] == 128) ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_V4V4:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_V4V4) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, (vt.Vol5ToSMBVal[pos] == 128) ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_V5V5:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_V5V5) != "")
                    {
                        int CurrentVal = 0;
                        // Reads the current DRAM position first, so that the change can be walked
                        // in steps.
                        getVol((int)SYSTEMINFOR.VOL_V5V5, ref CurrentVal, true);
                        if (CurrentVal < 0) CurrentVal = pos;
                        // Moves at most 5 table positions per write, which is 0.05 V with this
                        // table, until pos is reached. Example: from position 60 to 72 it writes
                        // 65, 70, 72; from 72 to 60 it writes 67, 62, 60.
                        if (pos >= CurrentVal)
                        {
                            do
                            {
                                // When the current reading was not found, CurrentVal is -1 and pos
                                // is written directly.
                                CurrentVal = ((pos > (CurrentVal + 5)) ? (CurrentVal + 5) : pos);
                                // Each intermediate write looks up the code at that position and
                                // applies the same 128-to-0 translation as a single write.
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (vt.Vol6ToSMBVal[CurrentVal] == 128) ? 0 : vt.Vol6ToSMBVal[CurrentVal]);
                            } while (pos != CurrentVal);
                        }
                        else
                        {
                            do
                            {
                                CurrentVal = ((pos < (CurrentVal - 5)) ? (CurrentVal - 5) : pos);
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (vt.Vol6ToSMBVal[CurrentVal] == 128) ? 0 : vt.Vol6ToSMBVal[CurrentVal]);
                            } while (pos != CurrentVal);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.VOL_REFCH_A:
                    // The GPIO output is set before the capability check, so it runs even when the
                    // item's label is empty.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);
                    if (SystemInfor((int)SYSTEMINFOR.VOL_REFCH_A) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, (vt.DDRRefToSMBVal[pos] == 128) ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_REFCH_A3:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);
                    if (SystemInfor((int)SYSTEMINFOR.VOL_REFCH_A3) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, (vt.DDRRef2ToSMBVal[pos] == 128) ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_REFCH_B:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);
                    if (SystemInfor((int)SYSTEMINFOR.VOL_REFCH_B) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, (vt.DDRRef2ToSMBVal[pos] == 128) ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_REFCH_B3:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_REFCH_B3) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, (vt.DDRRef4ToSMBVal[pos] == 128) ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_REFCH_B4:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_REFCH_B4) != "")
                        isl95858.setVolReg((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (int)vt.DDRRef5[pos], (int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT);
                    break;
                case (int)SYSTEMINFOR.VOL_V7REF2:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_V7REF2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, (vt.DDRRef6ToSMBVal[pos] == 128) ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_V7REF3:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_V7REF3) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, (vt.DDRRef7ToSMBVal[pos] == 128) ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_V7REF5:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_V7REF5) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, (vt.DDRRef8ToSMBVal[pos] == 128) ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_ZR_A1:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_ZR_A1) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_ZR_A2:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_ZR_A2) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_ZR_A3:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_ZR_A3) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_ZR_A4:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_ZR_A4) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_ZR_A5:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_ZR_A5) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_ZR_A6:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_ZR_A6) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }
        /// <summary>
        /// Returns a label or flag for each item. An empty string means unsupported, and the other
        /// methods here check for it before building tables or accessing voltage hardware. Several
        /// answers depend on sMB containing "Z1".
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string ret = "";
            byte tmpFlag;
            switch (info)
            {
                #region Static Part.
                case (int)SYSTEMINFOR.CPU_BRAND:
                    ret = "Intel";
                    break;
                case (int)SYSTEMINFOR.CPU_NAME:
                    ret = sMB;
                    break;
                case (int)SYSTEMINFOR.MB_BRAND:
                    ret = "Intel";
                    break;
                case (int)SYSTEMINFOR.MB_MODEL:
                    ret = sMB;
                    break;
                case (int)SYSTEMINFOR.CHIP_NAME:
                    ret = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.CHIP_MODEL:
                    ret = "NCT6793D";
                    break;
                case (int)SYSTEMINFOR.VOL_VRING:
                    // Empty when the CPU mailbox is locked. Otherwise the item is offered only if
                    // the last Multiplier entry equals 83, so vt.Multiplier must already be filled
                    // or the indexer throws.
                    ret = (this.CPU.LockMailBox()) ? "" : (vt.Multiplier[vt.Multiplier.Count - 1].Equals(83f)) ? "Ring Ratio" : "";
                    break;
                case (int)SYSTEMINFOR.VOL_VCORE:
                    ret = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.VOL_VGPU_RATIO:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.VOL_VGPU_VOL:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.FSB_CLOCK:
                    // The base clock, the core voltage, the REFCH_B4 entry and the second CPU fan
                    // threshold are offered only when sMB contains "Z1".
                    ret = (sMB.Contains("Z1")) ? "Base Clock (MHz)" : "";
                    break;
                case (int)SYSTEMINFOR.FUNC_SUPPORT_1:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.FUNC_SUPPORT_2:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.VOL_V0V0:
                    ret = (sMB.Contains("Z1")) ? "CPU Core voltage" : "";
                    break;
                case (int)SYSTEMINFOR.VOL_V1V1:
                    ret = "SA voltage";
                    break;
                case (int)SYSTEMINFOR.VOL_V2V2:
                    ret = "IO voltage";
                    break;
                // Items with an empty label here, or with no case at all, are unsupported:
                // buildTable skips their tables, and getVol and setVol skip their register access.
                case (int)SYSTEMINFOR.VOL_V3V3:
                    break;
                case (int)SYSTEMINFOR.VOL_V4V4:
                    ret = "PLL OC voltage";
                    break;
                case (int)SYSTEMINFOR.VOL_V5V5:
                    ret = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.VOL_DDR_VREF:
                    ret = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.VOL_REFCH_A:
                    break;
                case (int)SYSTEMINFOR.VOL_REFCH_A3:
                    break;
                case (int)SYSTEMINFOR.VOL_REFCH_B:
                    break;
                case (int)SYSTEMINFOR.VOL_REFCH_B3:
                    break;
                case (int)SYSTEMINFOR.VOL_REFCH_B4:
                    // REFCH_B4 carries the GT voltage label and is driven through the regulator
                    // helper in getVol and setVol.
                    ret = (sMB.Contains("Z1")) ? "GT voltage" : "";
                    break;
                case (int)SYSTEMINFOR.VOL_V7REF2:
                    break;
                case (int)SYSTEMINFOR.VOL_V7REF3:
                    ret = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.VOL_V7REF5:
                    ret = "ST PLL Voltage";
                    break;
                case (int)SYSTEMINFOR.VOL_ZR_A1:
                    break;
                case (int)SYSTEMINFOR.VOL_GT:
                    ret = "GT voltage";
                    break;
                case (int)SYSTEMINFOR.VOL_DRAM:
                    ret = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.VOL_CPUIO:
                    ret = "CPU IO voltage";
                    break;
                case (int)SYSTEMINFOR.VOL_CPUSA:
                    ret = "CPU SA voltage";
                    break;
                case (int)SYSTEMINFOR.VOL_VCORE_SENSE:
                    break;
                case (int)SYSTEMINFOR.VOL_CPU_SENSE:
                    break;
                case (int)SYSTEMINFOR.VOL_12V:
                    break;
                case (int)SYSTEMINFOR.FAN_NORMAL_OFFSET:
                    break;
                case (int)SYSTEMINFOR.FAN_6DDCSC_1:
                    ret = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN_6DDCSC_2:
                    ret = "CPU fan 2";
                    break;
                case (int)SYSTEMINFOR.FAN_6DDCPSC_1:
                    ret = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN_6DDCPSC_2:
                    ret = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.FAN_6DDCPSC_3:
                    ret = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.FAN_OLDMODE:
                    break;
                case (int)SYSTEMINFOR.FAN_6DDCTH11:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.FAN_6DDCTH21:
                    ret = (sMB.Contains("Z1")) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.TEMP_CPUCORE:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.TEMP_CPU:
                    ret = "CPU";
                    break;
                case (int)SYSTEMINFOR.TEMP_SYSALERT:
                    ret = "System";
                    break;
                case (int)SYSTEMINFOR.TEMP_VRDTEMP:
                    ret = "";
                    break;
                #endregion
                #region LAN、Audio、GPU Part.
                case (int)SYSTEMINFOR.LAN_BRAND:
                    ret = "Intel";
                    break;
                case (int)SYSTEMINFOR.AUDIO_BRAND:
                    ret = "Realtek";
                    break;
                #endregion
                case (int)SYSTEMINFOR.NEW_BIOS:
                    // Convert.ToByte throws OverflowException for a value outside 0..255. Bit 7
                    // decides the result: 0x80 or 0xC0 shift to 1 and give "1", while 0x7F shifts
                    // to 0.
                    tmpFlag = System.Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    ret = (tmpFlag >> 7 == 1) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.NEW_FLAG:
                    tmpFlag = System.Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masking with 64 keeps only bit 6, so the shift gives 1 exactly when that bit
                    // is set. Example: 0x41 becomes 0x40, which shifts to 1.
                    tmpFlag &= 64;
                    ret = (tmpFlag >> 6 == 1) ? "1" : "";
                    break;
            }
            return ret;
        }
        #endregion
        #region "Enum List."
        /// <summary>
        /// SMBus slave addresses and register numbers, used in pairs by getVol and setVol. Several
        /// items share a slave (0x20, 0x26, 0x28, 0x2A) and are told apart by port. VOL1_SLV and
        /// REFVOL5 are passed to the regulator helper instead of to byte access.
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
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A
        }
        /// <summary>
        /// Warning limits in the same units as the tables: voltage limits in 0.00001 V steps, and
        /// base clock limits in FSB table units. IsWarningLevel compares against the _Upper values
        /// and, for the base clock, FSB_Lower.
        /// </summary>
        private enum VOLTAGE_THRESHOLD : int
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
            VolOffset6_Lower = 0
        }
        #endregion
    }
}
