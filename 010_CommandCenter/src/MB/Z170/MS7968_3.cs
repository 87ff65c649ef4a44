/*
 * Builds per-setting lookup tables for one mainboard model, then uses them to translate between
 * table indices, stored values and raw bus or register codes when reading, defaulting and writing
 * voltages, ratios and a few fan options. The constructor fills the tables in parallel through
 * buildTable, and a setting's table is built only when SystemInfor returns a non-empty label for
 * it. getVol, getVolDefault, IsWarningLevel, getWarningLevel and setVol all index into those same
 * lists through the inherited vt object, so the tables must exist before any of them runs. getVol
 * caches each reading in the inherited m_ fields, and when the hardware is not read it returns the
 * cached value. A DRAM voltage write rebuilds the DRAM reference table and rewrites both reference
 * voltages so that they keep the same value after the change.
 */
using System;
using System.Linq;
using System.Data;

namespace CommandCenter.MB.Z170
{
    /// <summary>
    /// Create MS-7968 Based on Intel Z170 Express.
    /// </summary>
    class MS7968_3 : Mainboard
    {
        /// <summary>
        /// Set once, under thisLock, so the DRAM voltage list is appended only one time.
        /// buildVolTable6 is reached both from the DRAM_Voltage case of buildTable and from
        /// buildRefVolTable2, and buildRefVolTable2 runs again after every DRAM voltage write.
        /// </summary>
        private bool bBuildVol6 = false;
        /// <summary>
        /// Guards the check-and-set of bBuildVol6, because the parallel constructor can run the
        /// DRAM_Voltage and Reference_Voltage_2 builds at the same time, and both of them call
        /// buildVolTable6.
        /// </summary>
        private object thisLock = new object();

        /// <summary>
        /// Create MS-7968 Based MB.
        /// </summary>
        public MS7968_3()
        {
            // Runs buildTable for every integer from 0 to 27, since the upper bound is exclusive,
            // treating each as a SYSTEMINFOR value. Builds run concurrently in no fixed order, so
            // a table that needs another table, as the DRAM reference table needs Vol6, has to
            // build it itself. Values with no case in buildTable do nothing.
            System.Threading.Tasks.Parallel.For(0, 28, (i) =>
            {
                // Each index logs its enum name before its table is built, so the order of these
                // log lines follows thread scheduling, not the numeric order.
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });
        }

        #region [voltage]

        /// <summary>
        /// Get CPU Sensor Voltage.
        /// </summary>
        /// <param name="bHWAction">
        /// true: Hardware Sensor; false: Setting Value.
        /// </param>
        /// <returns>
        /// Returns the sensor value of current CPU.
        /// </returns>
        public override float getCPUSensorVolt(Boolean bHWAction = false)
        {
            // When bHWAction is false, the sensor is not touched and the last cached reading comes
            // back unchanged.
            if (bHWAction == true)
            {
                int iCallcnt = 0;
                // Retries while the reading is zero or negative. iCallcnt is tested before it is
                // incremented, so there are at most seven reads. If the first six reads are
                // non-positive, the seventh pass stores 1 and leaves the loop.
                do
                {
                    // The cast to float comes before the arithmetic, so the division is not
                    // truncated. For example, a raw reading of 1000 gives 1000 / 8 = 125, then 125
                    // × 96 = 12000, then 12000 / 10000 = 1.2.
                    m_CPUSensorVolt = ((float)Class_PELRAVELSuperIOService.hw_GetnVolt(128) / 8 * 96 / 10000);
                    //if Fan Controll service busy, return 1 to avoid deadlock
                    if (iCallcnt > 5)
                    {
                        m_CPUSensorVolt = 1;
                        break;
                    }
                    iCallcnt++;
                } while (m_CPUSensorVolt <= 0);
            }
            return m_CPUSensorVolt;
        }

        /// <summary>
        /// Get Voltage Value
        /// </summary>
        /// <param name="Vol">
        /// Indicated which voltage to aquire.
        /// </param>
        /// <param name="pos1">
        /// Indicated which index in the adapter table.
        /// </param>
        /// <param name="bHWAction">
        /// true: Hardware Sensor; false: Setting Value.
        /// </param>
        /// <returns>
        /// Returns the sensor value of designated voltage.
        /// </returns>
        public override float getVol(int Vol, ref int pos1, Boolean bHWAction = false)
        {
            // pos1 starts at 0 so that a caller gets index 0 whenever the hardware branch of the
            // chosen case is skipped. Cases that use IndexOf can also leave -1 here when the value
            // or code is not in the table.
            pos1 = 0;
            float fResult = 0;
            Byte bTemp = 0;

            // Each case first checks bHWAction and the SystemInfor label for its setting. Only
            // when both pass does it read the hardware, refresh the matching cached field and set
            // pos1. Otherwise it just returns the cached field.
            switch (Vol)
            {
                case (int)SYSTEMINFOR.Ring_Ratio:
                    // The ring ratio case returns an index rather than a value. fResult becomes
                    // pos1, which is then divided by 100000 at the end, so callers should use pos1
                    // itself.
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.Ring_Ratio) != "")
                    {
                        float fTemp = getRingsetMutilper(true);
                        // A ring reading of 0 or 83 is turned into -1 before the lookup. If the
                        // ring table holds no -1 entry, IndexOf then gives pos1 = -1.
                        fTemp = (fTemp == 0 || fTemp == 83) ? -1 : fTemp;
                        pos1 = vt.RingRatio.IndexOf(fTemp);
                    }
                    fResult = pos1;
                    break;

                case (int)SYSTEMINFOR.SA_Voltage:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.SA_Voltage) != "")
                    {
                        // The register value is multiplied by 100 to reach table units. For
                        // example, 1050 becomes 105000, which getVol finally reports as 1.05.
                        m_Vol2 = (long)(pv3203.getVolReg(68)) * 100;
                        // Snaps the reading to the table entry that gets the smallest
                        // GetVoltageDiscount result. OrderBy is stable, so ties keep the first
                        // entry in list order. First throws if the table is empty.
                        m_Vol2 = vt.Vol2.OrderBy(p =>
                               GetVoltageDiscount(m_Vol2, p)
                           ).First();
                        // The snapped value is itself a table element, so this IndexOf always
                        // finds it and returns its first occurrence.
                        pos1 = vt.Vol2.IndexOf(m_Vol2);
                    }
                    fResult = (float)m_Vol2;
                    break;
                case (int)SYSTEMINFOR.DRAM_Voltage:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.DRAM_Voltage) != "")
                    {
                        m_Vol6 = (long)(pv3203.getVolReg(66)) * 100;
                        m_Vol6 = vt.Vol6.OrderBy(p =>
                               GetVoltageDiscount(m_Vol6, p)
                           ).First();
                        pos1 = vt.Vol6.IndexOf(m_Vol6);
                    }
                    fResult = (float)m_Vol6;
                    break;
                case (int)SYSTEMINFOR.CPU_Voltage:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.CPU_Voltage) != "")
                    {
                        // Rebuilds the value from two bytes at the same device address that setVol
                        // writes. The byte at 227 supplies tenths and bit 7 of the byte at 229
                        // adds a half step, and the total is scaled by 100. For example, byte 120
                        // with bit 7 set gives (1200 + 5) × 100 = 120500.
                        m_Vol1 = ((long)(Class_MSISMBService.ByteRead(224, 227) * 10 +
                            ((Class_MSISMBService.ByteRead(224, 229) & 128) >> 7) * 5)) * 100;
                        m_Vol1 = m_Vol1 == 0 ? -1 : m_Vol1; //workaround AC power supplied, m_Vol1 always read as 0, causing Core vol AC is always 0

                        // With the zero reading turned into -1, the snap lands on the -1 entry
                        // that buildVolTable1 places first, so pos1 becomes 0.
                        m_Vol1 = vt.Vol1.OrderBy(p =>
                                GetVoltageDiscount(m_Vol1, p)
                            ).First();

                        pos1 = vt.Vol1.IndexOf(m_Vol1);
                    }
                    fResult = (float)m_Vol1;
                    break;
                case (int)SYSTEMINFOR.IO_Voltage:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.IO_Voltage) != "")
                    {
                        // IO, PLL and PLL OC readings are raw codes, so they are looked up in the
                        // code list, and the value at the same position is taken from the paired
                        // value list.
                        bTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x02));
                        // Code 0x80 is read back as 0, which mirrors setVol writing 0 whenever the
                        // code list holds 128.
                        bTemp = bTemp == 0x80 ? (byte)0 : bTemp;
                        // When the code is missing from the list, pos1 is -1. The range check
                        // below then keeps the old cached value instead of indexing out of range.
                        pos1 = vt.Vol3ToSMBVal.IndexOf(bTemp);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    fResult = (float)m_Vol3;
                    break;
                case (int)SYSTEMINFOR.PLL_Voltage:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.PLL_Voltage) != "")
                    {
                        bTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x02));
                        bTemp = bTemp == 0x80 ? (byte)0 : bTemp;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(bTemp);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    fResult = (float)m_Vol4;
                    break;
                case (int)SYSTEMINFOR.PLL_OC_Voltage:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.PLL_OC_Voltage) != "")
                    {
                        bTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x03));
                        bTemp = bTemp == 0x80 ? (byte)0 : bTemp;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(bTemp);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    fResult = (float)m_Vol5;
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.Reference_Voltage) != "")
                    {
                        // The reference voltage works like IO: the raw code is mapped through
                        // DDRRefToSMBVal to its position, and from there to the DDRRef value.
                        bTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x03));
                        bTemp = bTemp == 0x80 ? (byte)0 : bTemp;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(bTemp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }

                    fResult = (float)m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage_2:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.Reference_Voltage_2) != "")
                    {
                        bTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x01));
                        // These two reference channels reverse the usual remapping: a raw 0 is
                        // treated as 128. That is the first code of the second segment built by
                        // buildRefVolTable2, and setVol writes 128 back as 0.
                        bTemp = bTemp == 0 ? (byte)0x80 : bTemp;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(bTemp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    fResult = (float)m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage_3:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.Reference_Voltage_3) != "")
                    {
                        bTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x02));
                        bTemp = bTemp == 0 ? (byte)0x80 : bTemp;
                        // Channel 3 is decoded through the DDRRef2 lists, the same ones channel 2
                        // uses, and not through DDRRef3.
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(bTemp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    fResult = (float)m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage_4:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.Reference_Voltage_4) != "")
                    {
                        bTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x01));
                        bTemp = bTemp == 0x80 ? (byte)0 : bTemp;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(bTemp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    fResult = (float)m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage_5:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.Reference_Voltage_5) != "")
                    {
                        // Encoded like the CPU voltage, but the half step comes from bit 6 of the
                        // byte at 0xE5, and the tenths come from register 0xE4 at the same device
                        // address 0xE0.
                        m_RefVol5 = ((long)(Class_MSISMBService.ByteRead(0xE0, 0xE4) * 10 +
                            ((Class_MSISMBService.ByteRead(0xE0, 0xE5) & 64) >> 6) * 5)) * 100;
                        // A zero reading becomes -1 so that the snap lands on the leading -1 entry
                        // of DDRRef5.
                        m_RefVol5 = m_RefVol5 == 0 ? -1 : m_RefVol5;
                        m_RefVol5 = vt.DDRRef5.OrderBy(p =>
                                GetVoltageDiscount(m_RefVol5, p)
                            ).First();
                        pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                    }
                    fResult = (float)m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage_6:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.Reference_Voltage_6) != "")
                    {
                        bTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x03));
                        bTemp = bTemp == 0x80 ? (byte)0 : bTemp;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(bTemp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    fResult = (float)m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage_7:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.Reference_Voltage_7) != "")
                    {
                        bTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x02));
                        bTemp = bTemp == 0x80 ? (byte)0 : bTemp;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(bTemp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    fResult = (float)m_RefVol7;
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage_8:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.Reference_Voltage_8) != "")
                    {
                        bTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x03));
                        bTemp = bTemp == 0x80 ? (byte)0 : bTemp;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(bTemp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    fResult = (float)m_RefVol8;
                    break;

                case (int)SYSTEMINFOR.Core_Offset_Voltage:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.Core_Offset_Voltage) != "")
                    {
                        // The offset channel numbers passed to getVolOffset are 0 for core, 2 for
                        // SA, 1 for IO, 3 for PLL, 4 for PLL OC and 5 for reference. setVolOffset
                        // uses the same numbering.
                        m_VolOffset1 = getVolOffset(0);
                        // Offset tables hold multiples of 100 from 0 to 99000. Any offset outside
                        // that range, or not a multiple of 100, gives pos1 = -1.
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    fResult = (float)m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.SA_Offset_Voltage:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.SA_Offset_Voltage) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    fResult = (float)m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.IO_Offset_Voltage:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.IO_Offset_Voltage) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    fResult = (float)m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.PLL_Offset_Voltage:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.PLL_Offset_Voltage) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    fResult = (float)m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.PLL_OC_Offset_Voltage:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.PLL_OC_Offset_Voltage) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    fResult = (float)m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.Reference_Offset_Voltage:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.Reference_Offset_Voltage) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    fResult = (float)m_VolOffset6;
                    break;
                case (int)SYSTEMINFOR.GT_Voltage:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.GT_Voltage) != "")
                    {
                        // This sensor is read once, with no retry. The ×100 here and the ÷100000
                        // at the end mean the method returns the raw reading divided by 1000.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    }
                    fResult = m_HWVol1 * 100;
                    break;
                case (int)SYSTEMINFOR.DRAM_Voltage_CPU:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.DRAM_Voltage_CPU) != "")
                    {
                        // Same bounded retry as getCPUSensorVolt, with at most seven reads. Unlike
                        // that method, a reading that is still non-positive is kept as it is
                        // rather than replaced.
                        int iCallcnt = 0;
                        do
                        {
                            // The reading is doubled before caching. For example, a raw 600
                            // becomes 1200, and the method returns 1200 × 100 / 100000 = 1.2.
                            m_HWVol2 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                            //if Fan Controll service busy, return 0 to avoid deadlock
                            if (iCallcnt > 5)
                                break;
                            iCallcnt++;
                        } while (m_HWVol2 <= 0);
                    }
                    fResult = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.CPU_IO_Voltage:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.CPU_IO_Voltage) != "")
                    {
                        int iCallcnt = 0;
                        do
                        {
                            // CPU IO, DDR1 and DDR2 all read sensor channel 134. They differ only
                            // in which cached field stores the result.
                            m_HWVol3 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            //if Fan Controll service busy, return 0 to avoid deadlock
                            if (iCallcnt > 5)
                                break;
                            iCallcnt++;
                        } while (m_HWVol3 <= 0);
                    }
                    fResult = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.CPU_SA_Voltage:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.CPU_SA_Voltage) != "")
                    {
                        int iCallcnt = 0;
                        do
                        {
                            m_HWVol4 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                            //if Fan Controll service busy, return 0 to avoid deadlock
                            if (iCallcnt > 5)
                                break;
                            iCallcnt++;
                        } while (m_HWVol4 <= 0);
                    }
                    fResult = m_HWVol4 * 100;
                    break;
                case (int)SYSTEMINFOR.DDR0_Voltage:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.DDR0_Voltage) != "")
                    {
                        int iCallcnt = 0;
                        do
                        {
                            // DDR0 reads channel 128, the same channel as getCPUSensorVolt. Here
                            // the reading is only doubled, with none of the /8 × 96 / 10000
                            // scaling.
                            m_HWVol5 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(128) * 2;
                            //if Fan Controll service busy, return 0 to avoid deadlock
                            if (iCallcnt > 5)
                                break;
                            iCallcnt++;
                        } while (m_HWVol5 <= 0);
                    }
                    fResult = m_HWVol5 * 100;
                    break;
                case (int)SYSTEMINFOR.DDR1_Voltage:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.DDR1_Voltage) != "")
                    {
                        int iCallcnt = 0;
                        do
                        {
                            m_HWVol6 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            //if Fan Controll service busy, return 0 to avoid deadlock
                            if (iCallcnt > 5)
                                break;
                            iCallcnt++;
                        } while (m_HWVol6 <= 0);
                    }
                    fResult = m_HWVol6 * 100;
                    break;
                case (int)SYSTEMINFOR.DDR2_Voltage:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.DDR2_Voltage) != "")
                    {
                        int iCallcnt = 0;
                        do
                        {
                            m_HWVol7 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            //if Fan Controll service busy, return 0 to avoid deadlock
                            if (iCallcnt > 5)
                                break;
                            iCallcnt++;
                        } while (m_HWVol7 <= 0);
                    }
                    fResult = m_HWVol7 * 100;
                    break;
            }
            // Every case is divided by 100000 here, so a table value such as 120000 comes back as
            // 1.2 and an index such as the ring ratio's 5 comes back as 0.00005.
            return fResult / 100000;
        }
        #endregion

        /// <summary>
        /// Get Default Voltage.
        /// </summary>
        /// <param name="Vol">
        /// Indicated which voltage to aquire.
        /// </param>
        /// <returns>
        /// Returns the default value of designated voltage.
        /// </returns>
        public override double getVolDefault(int Vol)
        {
            // Returns an index into the setting's table, not a value. Settings with no case return
            // -1.
            double Result = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.Ring_Ratio:
                    float fTemp = 0;

                    // A default ring ratio of 0 or 83 means index 0. Any other ratio is looked up
                    // with its fractional part dropped by the int cast.
                    fTemp = getDefaultRingMutilper();
                    if ((int)fTemp == 0 || (int)fTemp == 83)
                    {
                        Result = 0;
                    }
                    else
                    {
                        Result = vt.RingRatio.IndexOf((int)fTemp);
                    }

                    break;
                case (int)SYSTEMINFOR.CPU_Ratio:
                    int iMaxRatio = 0;
                    int iMinRatio = 0;
                    // The default CPU ratio is the position of the maximum non-turbo ratio in the
                    // multiplier table, or -1 if that ratio is missing.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref iMaxRatio, ref iMinRatio);
                    Result = vt.Multiplier.IndexOf(iMaxRatio);
                    break;
                case (int)SYSTEMINFOR.GPU_Ratio:
                    // The gate checks GFX_Ratio, which SystemInfor always returns as "1", so this
                    // path runs every time. Result stays -1 only if it does not.
                    if (SystemInfor((int)SYSTEMINFOR.GFX_Ratio) != "")
                    {
                        int iTemp = 0;
                        // Reads a value from a fixed physical memory address and returns its
                        // position in GPURatio, or -1 if the value is not listed.
                        iTemp = Class_PELRAVELCommService.readMemory(0xFED15998);
                        Result = Convert.ToDouble(vt.GPURatio.IndexOf(iTemp));
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_Voltage:
                    // buildVolTable1 always puts -1 first, so whenever the table is built the
                    // default becomes -1 and the result is index 0. The 120000 value applies only
                    // if that first entry is not negative.
                    Int64 _CPU_Vol = 120000;
                    if (vt.Vol1[0] < 0)
                        _CPU_Vol = -1;
                    Result = vt.Vol1.IndexOf(_CPU_Vol);
                    break;
                case (int)SYSTEMINFOR.SA_Voltage:
                    // Tests the first Vol2 entry but searches Vol6. Vol2 starts at 60000, so
                    // 105000 is searched in Vol6 (60000 upward in steps of 1000), which gives
                    // index 45.
                    Int64 _SA_Vol = 105000;
                    if (vt.Vol2[0] < 0)
                        _SA_Vol = -1;
                    Result = vt.Vol6.IndexOf(_SA_Vol);
                    break;
                case (int)SYSTEMINFOR.IO_Voltage:
                    // The default is the position of raw code 0. The code list holds 35 codes (163
                    // down to 129) before code 0, so the result is index 35, whose value is 95000.
                    Result = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.PLL_Voltage:
                    // Code 0 follows 40 codes (168 down to 129), so the result is index 40, whose
                    // value is 100000.
                    Result = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.PLL_OC_Voltage:
                    // Code 0 follows 60 codes (188 down to 129), so the result is index 60, whose
                    // value is 120000.
                    Result = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.DRAM_Voltage:
                    // Vol6 starts at 60000 in steps of 1000, so 120000 is found at index 60.
                    Int64 _DRAM_Vol = 120000;
                    if (vt.Vol6[0] < 0)
                        _DRAM_Vol = -1;
                    Result = vt.Vol6.IndexOf(_DRAM_Vol);
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage:
                    // Code 0 follows the 126 codes from 254 down to 129, so the result is index
                    // 126, whose value is 250000.
                    Result = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage_2://issue when >80
                case (int)SYSTEMINFOR.Reference_Voltage_3:
                    // Code 128 is the first entry of the second segment of buildRefVolTable2, so
                    // the default value is half of the DRAM voltage read while that table was
                    // built.
                    Result = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage_4:
                    Result = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage_5:
                    // As with the CPU voltage, DDRRef5 starts with -1, so once it is built the
                    // default becomes -1 and the result is index 0.
                    Int64 _VccSA_Vol = 100000;
                    if (vt.DDRRef5[0] < 0)
                        _VccSA_Vol = -1;
                    Result = vt.DDRRef5.IndexOf(_VccSA_Vol);
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage_6:
                    Result = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage_7:
                    Result = vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage_8:
                    Result = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.Core_Offset_Voltage:
                case (int)SYSTEMINFOR.SA_Offset_Voltage:
                case (int)SYSTEMINFOR.IO_Offset_Voltage:
                case (int)SYSTEMINFOR.PLL_Offset_Voltage:
                case (int)SYSTEMINFOR.PLL_OC_Offset_Voltage:
                case (int)SYSTEMINFOR.Reference_Offset_Voltage:
                    // All six offset settings share one answer: the position of 0 in VolOffset2.
                    // That is 0 when the table is built and -1 when it is empty.
                    Result = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return Result;
        }

        /// <summary>
        /// Determine Whether to Reveal Warning with r, g, b color.
        /// </summary>
        /// <param name="pos">
        /// Designated the index of threshold to be determined.
        /// </param>
        /// <param name="Vtype">
        /// Indicated which type/threshold array to be used.
        /// </param>
        /// <returns>
        /// Returns true when current value to be determined exceeded the threshold.
        /// </returns>
        public override Boolean IsWarningLevel(int pos, int Vtype)
        {
            // pos must be a valid index into the chosen table, because the List indexer throws
            // otherwise. Settings with no case never warn.
            Boolean bResult = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB:
                    // FSB is the only setting checked against a lower bound as well. Values
                    // strictly above 103 or strictly below 97 warn.
                    if (vt.FSB[pos] > (float)VOLTAGE_THRESHOLD.FSB_Upper
                        || vt.FSB[pos] < (float)VOLTAGE_THRESHOLD.FSB_Lower)
                        bResult = true;
                    break;
                case (int)SYSTEMINFOR.CPU_Voltage:
                    // The comparison is >=, so the threshold itself already warns. In Vol1, 136000
                    // sits at index 1 + (136000 − 60000) / 500 = 153, and every index from there
                    // up warns.
                    if (vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bResult = true;
                    break;
                case (int)SYSTEMINFOR.SA_Voltage:
                    if (vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bResult = true;
                    break;
                case (int)SYSTEMINFOR.IO_Voltage:
                    if (vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bResult = true;
                    break;
                case (int)SYSTEMINFOR.PLL_Voltage:
                    if (vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bResult = true;
                    break;
                case (int)SYSTEMINFOR.PLL_OC_Voltage:
                    if (vt.Vol5[pos] >= (long)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bResult = true;
                    break;
                case (int)SYSTEMINFOR.DRAM_Voltage:
                    if (vt.Vol6[pos] >= (long)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bResult = true;
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage:
                    if (vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bResult = true;
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage_2:
                case (int)SYSTEMINFOR.Reference_Voltage_3:
                    // Both DRAM reference channels are checked against DDRRef2 with the RefVol2
                    // bound. For example, any entry of 81000 or more warns.
                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bResult = true;
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage_4:
                    if (vt.DDRRef4[pos] >= (long)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        bResult = true;
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage_5:
                    if (vt.DDRRef5[pos] >= (long)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        bResult = true;
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage_6:
                    if (vt.DDRRef6[pos] >= (long)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        bResult = true;
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage_7:
                    if (vt.DDRRef7[pos] >= (long)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        bResult = true;
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage_8:
                    if (vt.DDRRef8[pos] >= (long)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        bResult = true;
                    break;
                case (int)SYSTEMINFOR.Core_Offset_Voltage:
                case (int)SYSTEMINFOR.SA_Offset_Voltage:
                    // Core and SA offsets are both checked in VolOffset2 against VolOffset1_Upper,
                    // which is 5000. Offsets from index 50 upward warn.
                    if (vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset1_Upper)
                        bResult = true;
                    break;
                case (int)SYSTEMINFOR.IO_Offset_Voltage:
                    if (vt.VolOffset3[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        bResult = true;
                    break;
                case (int)SYSTEMINFOR.PLL_Offset_Voltage:
                case (int)SYSTEMINFOR.PLL_OC_Offset_Voltage:
                case (int)SYSTEMINFOR.Reference_Offset_Voltage:
                    // The PLL, PLL OC and reference offsets are all checked in VolOffset4 against
                    // 20000, which is index 200 of that table.
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bResult = true;
                    break;

            }
            return bResult;
        }

        /// <summary>
        /// Designate the warning thereshold(High/Normal/Low).
        /// </summary>
        /// <param name="Vtype">
        /// Indicated which type/threshold array to be used.
        /// </param>
        /// <param name="minIndex">
        /// Indicated the low threshold.
        /// </param>
        /// <param name="maxIndex">
        /// Indicated the high threshold.
        /// </param>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            // Gives the index range a caller treats as normal for the setting. minIndex is 0 for
            // every voltage, and maxIndex is the position nearest the upper threshold. Settings
            // with no case leave both ref arguments as the caller passed them.
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB:
                    // FSB needs exact matches of 97 and 103 in the table. When a value is missing,
                    // the bound falls back to the first or last index.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ?
                        vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ?
                        vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count() - 1;
                    break;
                case (int)SYSTEMINFOR.CPU_Voltage:
                    // The nearest entry is turned into a string, parsed back to a double and cast
                    // to int before the lookup. The index found is the same as in the other cases,
                    // as long as the value fits in an int.
                    var _index = vt.Vol1.OrderBy(p =>
                                GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)
                            ).First().ToString();
                    var index = (int)Convert.ToDouble(_index);
                    maxIndex = vt.Vol1.IndexOf(index) > -1 ?
                        vt.Vol1.IndexOf(index) : 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.SA_Voltage:
                    var _index1 = vt.Vol2.OrderBy(p =>
                                GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)
                            ).First();
                    // The snapped value is a table element, so IndexOf finds it, and the 0
                    // fallback applies only when the lookup misses.
                    maxIndex = vt.Vol2.IndexOf(_index1) > -1 ?
                        vt.Vol2.IndexOf(_index1) : 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.IO_Voltage:
                    var _index2 = vt.Vol3.OrderBy(p =>
                                GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)
                            ).First();
                    maxIndex = vt.Vol3.IndexOf(_index2) > -1 ?
                        vt.Vol3.IndexOf(_index2) : 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.PLL_Voltage:
                    var _index3 = vt.Vol4.OrderBy(p =>
                                GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)
                            ).First();
                    maxIndex = vt.Vol4.IndexOf(_index3) > -1 ?
                        vt.Vol4.IndexOf(_index3) : 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.PLL_OC_Voltage:
                    var _index4 = vt.Vol5.OrderBy(p =>
                                GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)
                            ).First();
                    maxIndex = vt.Vol5.IndexOf(_index4) > -1 ?
                        vt.Vol5.IndexOf(_index4) : 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DRAM_Voltage:
                    var _index5 = vt.Vol6.OrderBy(p =>
                                GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)
                            ).First();
                    maxIndex = vt.Vol6.IndexOf(_index5) > -1 ?
                       vt.Vol6.IndexOf(_index5) : 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage:
                    var _index6 = vt.DDRRef.OrderBy(p =>
                                GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)
                            ).First();
                    maxIndex = vt.DDRRef.IndexOf(_index6) > -1 ?
                       vt.DDRRef.IndexOf(_index6) : 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage_2:
                case (int)SYSTEMINFOR.Reference_Voltage_3:
                    var _index7 = vt.DDRRef2.OrderBy(p =>
                                GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)
                            ).First();
                    maxIndex = vt.DDRRef2.IndexOf(_index7) > -1 ?
                       vt.DDRRef2.IndexOf(_index7) : 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage_4:
                    var _index8 = vt.DDRRef4.OrderBy(p =>
                                GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)
                            ).First();
                    maxIndex = vt.DDRRef4.IndexOf(_index8) > -1 ?
                       vt.DDRRef4.IndexOf(_index8) : 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage_5:
                    var _index9 = vt.DDRRef5.OrderBy(p =>
                                GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)
                            ).First();
                    maxIndex = vt.DDRRef5.IndexOf(_index9) > -1 ?
                        vt.DDRRef5.IndexOf(_index9) : 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage_6:
                    var _index10 = vt.DDRRef6.OrderBy(p =>
                                GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)
                            ).First();
                    maxIndex = vt.DDRRef6.IndexOf(_index10) > -1 ?
                        vt.DDRRef6.IndexOf(_index10) : 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage_7:
                    var _index11 = vt.DDRRef7.OrderBy(p =>
                                GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)
                            ).First();
                    maxIndex = vt.DDRRef7.IndexOf(_index11) > -1 ?
                        vt.DDRRef7.IndexOf(_index11) : 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage_8:
                    var _index12 = vt.DDRRef8.OrderBy(p =>
                                GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)
                            ).First();
                    maxIndex = vt.DDRRef8.IndexOf(_index12) > -1 ?
                       vt.DDRRef8.IndexOf(_index12) : 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Core_Offset_Voltage:
                case (int)SYSTEMINFOR.SA_Offset_Voltage:
                    var _index13 = vt.VolOffset1.OrderBy(p =>
                                GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)
                            ).First();
                    // Core and SA offsets take their upper index from VolOffset1. For offsets, a
                    // missing match falls back to the last index instead of 0.
                    maxIndex = vt.VolOffset1.IndexOf(_index13) > -1 ?
                       vt.VolOffset1.IndexOf(_index13) : vt.VolOffset1.Count() - 1;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.IO_Offset_Voltage:
                    var _index14 = vt.VolOffset3.OrderBy(p =>
                                GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)
                            ).First();
                    maxIndex = vt.VolOffset3.IndexOf(_index14) > -1 ?
                        vt.VolOffset3.IndexOf(_index14) : vt.VolOffset3.Count() - 1;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.PLL_Offset_Voltage:
                case (int)SYSTEMINFOR.PLL_OC_Offset_Voltage:
                case (int)SYSTEMINFOR.Reference_Offset_Voltage:
                    var _index15 = vt.VolOffset4.OrderBy(p =>
                                GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)
                            ).First();
                    maxIndex = vt.VolOffset4.IndexOf(_index15) > -1 ?
                        vt.VolOffset4.IndexOf(_index15) : vt.VolOffset4.Count() - 1;
                    minIndex = 0;
                    break;
            }
        }

        #region [Build Tables]

        /// <summary>
        /// Fills Vol1 with a -1 entry followed by 60000 to 230000 in steps of 500, which is 342
        /// entries in all. It appends without clearing, so it relies on being run once.
        /// </summary>
        private void buildVolTable1() //CPU core voltage
        {
            Int64 vMin1 = 60000;
            Int64 vMax1 = 230000;
            Int64 vTemp1 = 0;
            int i = 0;
            vt.Vol1.Add(-1);
            do
            {
                // The loop stops on an exact match with vMax1, which works because the range of
                // 170000 divides evenly by the step of 500. Changing either number so that the
                // step does not divide the range would make the loop run past the maximum.
                vTemp1 = vMin1 + 500 * i;
                vt.Vol1.Add(vTemp1);
                i++;
            }
            while (vTemp1 != vMax1);
        }

        /// <summary>
        /// Fills Vol2 with 60000 to 200000 in steps of 1000, 141 entries with no -1 entry. setVol
        /// divides these by 100 for the register.
        /// </summary>
        private void buildVolTable2() //SA voltage
        {
            Int64 vMin1 = 60000;
            Int64 vMax1 = 200000;
            Int64 vTemp1 = 0;
            int i = 0;

            do
            {
                vTemp1 = vMin1 + 1000 * i;
                vt.Vol2.Add(vTemp1);
                i++;
            }
            while (vTemp1 != vMax1);
        }

        /// <summary>
        /// Two segments whose raw code lists and value lists stay aligned by position, because
        /// setVol and getVol rely on the same index in both.
        /// </summary>
        private void buildVolTable3() //IO voltage
        {
            // Codes 163 down to 129 give rising values. (163 − i) × 34000 / 34 adds 1000 per step,
            // so code 163 gives 60000 and code 129 gives 94000.
            for (int i = 163; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(60000 + Math.Abs((i - 163) * 34000 / (129 - 163)));
            }
            // Codes 0 to 105 continue from 95000 to 200000 in steps of 1000, so code 0 is the
            // first code of this upper segment.
            for (int i = 0; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000 + Math.Abs(i * (200000 - 95000) / (105)));
            }
        }

        /// <summary>
        /// Same two-segment layout as IO: codes 168 down to 129 give 60000 to 99000, and codes 0 to
        /// 100 give 100000 to 200000, all in steps of 1000.
        /// </summary>
        private void buildVolTable4() //PLL voltage
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + Math.Abs((i - 168) * 39000 / (129 - 168)));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + Math.Abs(i * (200000 - 100000) / (100)));
            }
        }

        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000, and codes 0 to 80 give 120000 to 200000, in
        /// steps of 1000 (80000 / 80 = 1000).
        /// </summary>
        private void buildVolTable5() //PLL OC voltage
        {
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + Math.Abs((i - 188) * 59000 / (129 - 188)));
            }
            for (int i = 0; i <= 80; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + Math.Abs(i * (200000 - 120000) / (80)));
            }
        }

        /// <summary>
        /// Fills Vol6 with 60000 to 220000 in steps of 1000, 161 entries. Both buildRefVolTable2
        /// and the DRAM steps in setVol index this list.
        /// </summary>
        private void buildVolTable6() //DRAM voltage
        {
            // The lock and flag make the first caller build the list while any other caller waits
            // and then skips, so nobody sees a half-built or doubled Vol6.
            lock (thisLock)
            {
                if (bBuildVol6 == false)
                {
                    bBuildVol6 = true;

                    Int64 vMin1 = 60000;
                    Int64 vMax1 = 220000;
                    Int64 vTemp1 = 0;
                    int i = 0;

                    do
                    {
                        vTemp1 = vMin1 + 1000 * i;
                        vt.Vol6.Add(vTemp1);
                        i++;
                    }
                    while (vTemp1 != vMax1);
                }
            }
        }

        /// <summary>
        /// Each offset table pairs code i with value i × 100 for i from 0 to 990, which is 991
        /// entries from 0 to 99000. The five functions below use the same layout.
        /// </summary>
        private void buildVolOffsetTable1() //Core offset voltage
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100);
            }
        }

        private void buildVolOffsetTable2() //SA offset voltage
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100);
            }
        }

        private void buildVolOffsetTable3() // IO offset voltage
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100);
            }
        }

        private void buildVolOffsetTable4() // PLL offset voltage
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100);
            }
        }

        private void buildVolOffsetTable5() // PLL OC offset voltage
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100);
            }
        }

        private void buildVolOffsetTable6() // Ref offset voltage
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
            }
        }

        /// <summary>
        /// Build different table depending on designated index.
        /// </summary>
        /// <param name="Vol">
        /// Designated which table to be build.
        /// </param>
        private void buildTable(int Vol)
        {
            // Each case fills only its own lists. The ratio tables are filled only while empty,
            // but the FSB and voltage tables are appended unconditionally.
            switch (Vol)
            {   //build RatioTable
                case (int)SYSTEMINFOR.GPU_Ratio:
                    if ((vt.GPURatio.Count() == 0))
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.Ring_Ratio:
                    if (vt.RingRatio.Count() == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.CPU_Ratio:
                    if ((vt.Multiplier.Count() == 0))
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                // The FSB table is rebuilt through the CPU object with no emptiness check.
                case (int)SYSTEMINFOR.FSB:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                // Each voltage table is built only when SystemInfor gives the setting a label,
                // which is the same gate getVol and setVol check before they index the table.
                case (int)SYSTEMINFOR.CPU_Voltage:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_Voltage) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.SA_Voltage:
                    if (SystemInfor((int)SYSTEMINFOR.SA_Voltage) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.IO_Voltage:
                    if (SystemInfor((int)SYSTEMINFOR.IO_Voltage) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.PLL_Voltage:
                    if (SystemInfor((int)SYSTEMINFOR.PLL_Voltage) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.PLL_OC_Voltage:
                    if (SystemInfor((int)SYSTEMINFOR.PLL_OC_Voltage) != "")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.DRAM_Voltage:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_Voltage) != "")
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage:
                    if (SystemInfor((int)SYSTEMINFOR.Reference_Voltage) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage_2:
                    if (SystemInfor((int)SYSTEMINFOR.Reference_Voltage_2) != "")
                        buildRefVolTable2();
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage_3:
                    if (SystemInfor((int)SYSTEMINFOR.Reference_Voltage_3) != "")
                        buildRefVolTable3();
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage_4:
                    if (SystemInfor((int)SYSTEMINFOR.Reference_Voltage_4) != "")
                        buildRefVolTable4();
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage_5:
                    if (SystemInfor((int)SYSTEMINFOR.Reference_Voltage_5) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage_6:
                    if (SystemInfor((int)SYSTEMINFOR.Reference_Voltage_6) != "")
                        buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage_7:
                    if (SystemInfor((int)SYSTEMINFOR.Reference_Voltage_7) != "")
                        buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage_8:
                    if (SystemInfor((int)SYSTEMINFOR.Reference_Voltage_8) != "")
                        buildRefVolTable8();
                    break;

                // SystemInfor returns an empty string for all six offset settings, so with the
                // labels as they stand these offset tables are not built here.
                case (int)SYSTEMINFOR.Core_Offset_Voltage:
                    if (SystemInfor((int)SYSTEMINFOR.Core_Offset_Voltage) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.SA_Offset_Voltage:
                    if (SystemInfor((int)SYSTEMINFOR.SA_Offset_Voltage) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.IO_Offset_Voltage:
                    if (SystemInfor((int)SYSTEMINFOR.IO_Offset_Voltage) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.PLL_Offset_Voltage:
                    if (SystemInfor((int)SYSTEMINFOR.PLL_Offset_Voltage) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.PLL_OC_Offset_Voltage:
                    if (SystemInfor((int)SYSTEMINFOR.PLL_OC_Offset_Voltage) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.Reference_Offset_Voltage:
                    if (SystemInfor((int)SYSTEMINFOR.Reference_Offset_Voltage) != "")
                        buildVolOffsetTable6();
                    break;

                // Adds 50 entries from "100 rpm" to "5000 rpm".
                case (int)SYSTEMINFOR.CPU_Fan_Cli_Fan_Threshold:
                    for (int i = 1; i <= 50; i++)
                    {
                        string str = i * 100 + " rpm";
                        csFanThreshold.Add(str);
                    }
                    break;
                // Each of the two controller cases appends the same four percentage strings.
                case (int)SYSTEMINFOR.CPU_Fan_Cli_Controller:
                case (int)SYSTEMINFOR.CPU_Fan2_Cli_Controller:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// Build Ref voltage table for Mem CH__A voltage.
        /// </summary>
        private void buildRefVolTable()
        {
            // Codes 254 down to 129 give 124000 to 249000. (254 − i) × 125000 / 125 adds 1000 per
            // code.
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs((i - 254) * 125000 / (129 - 254)));
            }
            // Codes 0 to 127 give 250000 to 377000 in steps of 1000, so the table holds 254
            // entries.
            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs(i * 127000 / (127)));
            }
        }

        /// <summary>
        /// Build Ref voltage table for Mem CH__B voltage.
        /// </summary>
        private void buildRefVolTable2()
        {
            // Builds the DRAM reference table around the DRAM voltage currently on the hardware.
            // That is why setVol calls it again after changing the DRAM voltage.
            int iDRAMV = 0;
            // Makes sure Vol6 exists first, because both getVol and the line below index it. The
            // lock makes this safe while the constructor is running in parallel.
            buildVolTable6();
            // Reads the hardware DRAM voltage. pos1 becomes its index in Vol6, and stays 0 if the
            // DRAM label check in getVol fails.
            getVol((int)SYSTEMINFOR.DRAM_Voltage, ref iDRAMV, true);
            // The centre of the table is half the DRAM voltage. For example, DRAM 120000 gives
            // iDefaultV = 60000.
            Int64 iDefaultV = iDRAMV >= 0 ? vt.Vol6[iDRAMV] / 2 : 60000;

            Int64 vMinR = iDefaultV - 5 * 100;

            Int64 vStartR = 128;
            Int64 vStartI = iDefaultV;

            // Unlike the other builders, this one clears its lists first, so it can be called
            // again without duplicating entries.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // Counts the lower-segment steps from 12000 up to vMinR in steps of 500. With vMinR =
            // 59500, i = (47500 / 500) + 1 = 96.
            int i = (int)((vMinR - 12000) / 500) + 1;
            int is2 = i;


            for (; i >= 1; i--)
            {
                // Codes above 127 are clamped to 127. For high DRAM voltages several leading
                // entries then share code 127, and a lookup by code finds only the first of them.
                vt.DDRRef2ToSMBVal.Add((i > 127 ? 127 : i));
                // Values rise as codes fall: code is2 gives 12000 and code 1 gives vMinR. With is2
                // = 96, each step adds 47500 / 95 = 500.
                vt.DDRRef2.Add(12000 + Math.Abs((i - is2) * (vMinR - 12000) / (1 - is2)));
            }

            // The upper segment starts at code 128 with half the DRAM voltage and ends at 123500.
            // With iDefaultV = 60000, iEnd = 127 + 128 = 255.
            int iEnd = (int)((123500 - vStartI) / 500) + (int)vStartR;
            for (i = (int)vStartR; i <= iEnd; i++)
            {
                // Code 255 is clamped to 254, so in the example the last two entries both carry
                // code 254.
                vt.DDRRef2ToSMBVal.Add((i > 254 ? 254 : i));
                // Values go from iDefaultV up to 123500. In the example each code adds 63500 / 127
                // = 500.
                vt.DDRRef2.Add(vStartI + Math.Abs((i - vStartR) * (123500 - vStartI) / (iEnd - vStartR)));
            }
        }

        /// <summary>
        /// Build Ref voltage table for CPU VCCIO.
        /// </summary>
        private void buildRefVolTable3()
        {
            // Same layout as buildRefVolTable2 fixed at the 60000 centre: codes 96 down to 1 give
            // 12000 to 59500, and codes 128 to 255 give 60000 to 123500, in steps of 500. getVol
            // and setVol read the DDRRef2 lists for channel 3, not these.
            for (int i = 96; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs((i - 96) * 47500 / (1 - 96)));
            }
            for (int i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs((i - 128) * 63500 / 127));
            }
        }

        /// <summary>
        /// Build Ref voltage table for Mem CH__A VREF B.
        /// </summary>
        private void buildRefVolTable4()
        {
            // Codes 168 down to 129 give 60000 to 99000, and codes 0 to 100 give 100000 to 200000,
            // in steps of 1000. The lists for reference channels 6, 7 and 8 below repeat this
            // layout.
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + Math.Abs((i - 168) * 39000 / (129 - 168)));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + Math.Abs(i * (200000 - 100000) / 100));
            }
        }

        /// <summary>
        /// Build Ref voltage table for Memory.
        /// </summary>
        private void buildRefVolTable5()
        {
            // Same content as Vol1: a -1 entry, then 60000 to 230000 in steps of 500. setVol
            // relies on the -1 entry to select its reset branch.
            Int64 vMin1 = 60000;
            Int64 vMax1 = 230000;
            Int64 vTemp1 = 0;
            int i = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                vTemp1 = vMin1 + 500 * i;
                vt.DDRRef5.Add(vTemp1);
                i++;
            }
            while (vTemp1 != vMax1);
        }

        /// <summary>
        /// Build Ref voltage table for Memory.
        /// </summary>
        private void buildRefVolTable6()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + Math.Abs((i - 168) * 39000 / (129 - 168)));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + Math.Abs(i * (200000 - 100000) / 100));
            }
        }

        /// <summary>
        /// Build Ref voltage table for PCH.
        /// </summary>
        private void buildRefVolTable7()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(60000 + Math.Abs((i - 168) * 39000 / (129 - 168)));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(100000 + Math.Abs(i * (200000 - 100000) / 100));
            }
        }

        /// <summary>
        /// Build Ref voltage table for Mem CH__A.
        /// </summary>
        private void buildRefVolTable8()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + Math.Abs((i - 168) * 39000 / (129 - 168)));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(100000 + Math.Abs(i * (200000 - 100000) / 100));
            }
        }
        #endregion

        #region [Set Voltage]
        /// <summary>
        /// Set Designated Voltage.
        /// </summary>
        /// <param name="Vol">
        /// Indicate Designated Voltage to Set.
        /// </param>
        /// <param name="pos">
        /// Indicate Designated Voltage Adapter Table Address.
        /// </param>
        public override void setVol(int Vol, int pos)
        {
            // pos is an index into the tables built above. Each case indexes without a range
            // check, so an index outside the table throws.
            switch (Vol)
            {
                case (int)SYSTEMINFOR.Ring_Ratio:
                    if (SystemInfor((int)SYSTEMINFOR.Ring_Ratio) != "")
                    {
                        // Passes the ratio stored at pos in the ring table to setRingMutilper.
                        setRingMutilper(vt.RingRatio[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_Voltage:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_Voltage) != "")
                    {
                        // Any positive value is encoded as tenths plus a half-step bit, which is
                        // the inverse of getVol's decoding. The -1 entry at index 0 takes the else
                        // branch.
                        int temp = (int)vt.Vol1[pos];
                        if (temp > 0)
                        {
                            // Table entries are multiples of 500, so after dividing by 100 the
                            // number is a multiple of 5. It is odd exactly when it ends in 5,
                            // which means a half step.
                            temp = temp / 100;
                            Boolean bResult = (temp % 2) == 1;

                            // Read-modify-write of the shared byte at 0xE5 on device 0xE0. Bit 7
                            // belongs to the CPU voltage and bit 6 to Reference_Voltage_5, so only
                            // this setting's bit may change.
                            Byte alert = (byte)Class_MSISMBService.ByteRead(224, 229);
                            if (bResult == true)
                            {
                                // For example, 120500 → 1205 is odd, so 5 is removed to give 1200,
                                // bit 7 is set, and 120 is written. 121000 → 1210 is even, so bit
                                // 7 is cleared and 121 is written.
                                temp -= 5;
                                alert |= (Byte)(1 << 7);
                            }
                            else
                            {
                                alert &= (Byte)0x7F;
                            }

                            // The value register is written before the half-step flag byte.
                            int vTemp = temp / 10;
                            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL1_PORT, vTemp);
                            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE5, alert);
                        }
                        else//resume valt to 0 before re-enable AVS
                        {
                            // The -1 entry writes a value of 0 and clears the half-step bit, which
                            // getVol later reads back as -1, that is index 0.
                            Byte alert = (byte)Class_MSISMBService.ByteRead(224, 229);
                            alert &= (Byte)0x7F;
                            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL1_PORT, 0);
                            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE5, alert);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.SA_Voltage:
                    if (SystemInfor((int)SYSTEMINFOR.SA_Voltage) != "")
                    {
                        // Writes the table value divided by 100 to register 68. For example,
                        // 105000 becomes 1050, and getVol multiplies it back by 100.
                        pv3203.setVolReg(68, (int)vt.Vol2[pos] / 100);
                    }
                    break;
                case (int)SYSTEMINFOR.IO_Voltage:
                    // Writes the raw code at pos to its device register, sending 0 in place of
                    // 128, which getVol reads back as 0x80.
                    if (SystemInfor((int)SYSTEMINFOR.IO_Voltage) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 128 ? (byte)0 : vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.PLL_Voltage:
                    if (SystemInfor((int)SYSTEMINFOR.PLL_Voltage) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 128 ? (byte)0 : vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.PLL_OC_Voltage:
                    if (SystemInfor((int)SYSTEMINFOR.PLL_OC_Voltage) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 128 ? (byte)0 : vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAM_Voltage:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_Voltage) != "")
                    {
                        Byte bTemp = 0;
                        // Before the DRAM voltage changes, the current codes of both DRAM
                        // reference channels are resolved to values through the current DDRRef2
                        // table. Codes absent from the table leave the cached values unchanged.
                        bTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x01));
                        int i = vt.DDRRef2ToSMBVal.IndexOf(bTemp);
                        if (i >= 0 && i < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[i];

                        Byte bTemp2 = 0;
                        bTemp2 = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x02));
                        int j = vt.DDRRef2ToSMBVal.IndexOf(bTemp2);
                        if (j >= 0 && j < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[j];

                        int iDRAMV = 0;
                        // Starts from the DRAM index currently on the hardware, so the walk below
                        // begins where the hardware actually is.
                        getVol((int)SYSTEMINFOR.DRAM_Voltage, ref iDRAMV, true);
                        // Moves the DRAM voltage toward pos by at most 5 table steps (5000 units)
                        // per register write. For example, going from index 60 to 72 writes 65,
                        // then 70, then 72. If pos already equals the current index, it writes
                        // once.
                        if (pos >= iDRAMV)
                        {
                            while (true)
                            {
                                iDRAMV = pos > iDRAMV + 5 ? iDRAMV + 5 : pos;
                                pv3203.setVolReg(66, (int)vt.Vol6[iDRAMV] / 100);
                                if (pos == iDRAMV)
                                    break;
                            }
                        }
                        else // (pos < iDRAMV)
                        {
                            while (true)
                            {
                                // The downward walk mirrors the upward one. For example, going
                                // from 72 to 60 writes 67, then 62, then 60.
                                iDRAMV = pos < iDRAMV - 5 ? iDRAMV - 5 : pos;
                                pv3203.setVolReg(66, (int)vt.Vol6[iDRAMV] / 100);
                                if (pos == iDRAMV)
                                    break;
                            }
                        }

                        // Rebuilds DDRRef2 around the new DRAM voltage, which buildRefVolTable2
                        // reads back from the hardware. This is why the DRAM write comes before
                        // the rebuild.
                        buildRefVolTable2();
                        // A channel whose earlier code was 0 is left alone. Otherwise its earlier
                        // value is found in the rebuilt table and written again, so the reference
                        // keeps its level while its code changes.
                        if ((int)(bTemp) != 0)
                        {
                            i = vt.DDRRef2.IndexOf(m_RefVol2);
                            setVol((int)SYSTEMINFOR.Reference_Voltage_2, i);
                        }
                        if ((int)(bTemp2) != 0)
                        {
                            j = vt.DDRRef2.IndexOf(m_RefVol3);
                            setVol((int)SYSTEMINFOR.Reference_Voltage_3, j);
                        }
                    }

                    break;
                case (int)SYSTEMINFOR.Reference_Voltage:
                    // This GPIO output is set before the label check, so it happens even when the
                    // setting has no label. The same applies to the next two cases.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.Reference_Voltage) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 128 ? (byte)0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage_2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    // Both DRAM reference channels index DDRRef2ToSMBVal. Code 128 is sent as 0,
                    // which getVol turns back into 128.
                    if (SystemInfor((int)SYSTEMINFOR.Reference_Voltage_2) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? (byte)0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage_3:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.Reference_Voltage_3) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? (byte)0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage_4:
                    if (SystemInfor((int)SYSTEMINFOR.Reference_Voltage_4) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 128 ? (byte)0 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage_5:
                    if (SystemInfor((int)SYSTEMINFOR.Reference_Voltage_5) != "")
                    {
                        // Uses the same encoding as the CPU voltage, but the half step is bit 6 of
                        // the shared byte at 0xE5, and the tenths go to register 0xE4 on the same
                        // device.
                        int temp = (int)vt.DDRRef5[pos];
                        if (temp > 0)
                        {
                            temp = temp / 100;
                            Boolean bResult = (temp % 2) == 1;

                            Byte alert = (byte)Class_MSISMBService.ByteRead(224, 229);
                            if (bResult == true)
                            {
                                temp -= 5;
                                // Sets only bit 6 of the value read, and the mask 0xBF in the
                                // other branch clears only bit 6, so the CPU voltage's bit 7 in
                                // the same byte is kept.
                                alert |= (Byte)(1 << 6);
                            }
                            else
                            {
                                alert &= (Byte)0xBF;
                            }
                            int vTemp = temp / 10;
                            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT, vTemp);
                            // The alert byte goes to device 0xE0, register 0xE5, which is the same
                            // byte the CPU voltage case writes.
                            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE5, alert);
                        }
                        else//resume valt to 0 before re-enable POVR
                        {
                            Byte alert = (byte)Class_MSISMBService.ByteRead(224, 229);
                            alert &= (Byte)0xBF;
                            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT, 0);
                            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE5, alert);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage_6:
                    if (SystemInfor((int)SYSTEMINFOR.Reference_Voltage_6) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 128 ? (byte)0 : vt.DDRRef6ToSMBVal[pos]);//REFMC10
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage_7:
                    if (SystemInfor((int)SYSTEMINFOR.Reference_Voltage_7) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 128 ? (byte)0 : vt.DDRRef7ToSMBVal[pos]);//REFMC11
                    break;
                case (int)SYSTEMINFOR.Reference_Voltage_8:
                    if (SystemInfor((int)SYSTEMINFOR.Reference_Voltage_8) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 128 ? (byte)0 : vt.DDRRef8ToSMBVal[pos]);//REFMA10
                    break;

                case (int)SYSTEMINFOR.Core_Offset_Voltage:
                    // The table value at pos is sent as the offset. The channel numbers follow
                    // getVol's mapping, with SA as 2 and IO as 1.
                    if (SystemInfor((int)SYSTEMINFOR.Core_Offset_Voltage) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.SA_Offset_Voltage:
                    if (SystemInfor((int)SYSTEMINFOR.SA_Offset_Voltage) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.IO_Offset_Voltage:
                    if (SystemInfor((int)SYSTEMINFOR.IO_Offset_Voltage) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.PLL_Offset_Voltage:
                    if (SystemInfor((int)SYSTEMINFOR.PLL_Offset_Voltage) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.PLL_OC_Offset_Voltage:
                    if (SystemInfor((int)SYSTEMINFOR.PLL_OC_Offset_Voltage) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.Reference_Offset_Voltage:
                    if (SystemInfor((int)SYSTEMINFOR.Reference_Offset_Voltage) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;

            }

        }

        #endregion

        /// <summary>
        /// CPU HW Info.
        /// </summary>
        /// <param name="info">
        /// Indicated Which HW-Info to aquire.
        /// </param>
        /// <returns>
        /// Return the string of designated HW-Info.
        /// </returns>
        public override string SystemInfor(int info, int index = 0)
        {
            // Besides display text, the result acts as the enable switch for most settings
            // elsewhere in this class: an empty string makes buildTable, getVol and setVol skip
            // that setting.
            string sResult = "";
            switch ((SYSTEMINFOR)info)
            {
                case SYSTEMINFOR.System_Chipset:
                    sResult = "Intel";
                    break;
                case SYSTEMINFOR.System_Motherboard:
                    sResult = sMB;
                    break;
                case SYSTEMINFOR.CPU_Chipset:
                    sResult = "Intel";
                    break;
                case SYSTEMINFOR.CPU_Motherboard:
                    sResult = sMB;
                    break;
                case SYSTEMINFOR.Clock_generator:
                    sResult = "Nuvoton";
                    break;
                case SYSTEMINFOR.Smart_Fan_function:
                    sResult = "NCT6793D";
                    break;
                case SYSTEMINFOR.Ring_Ratio:
                    // Empty when CPU.LockMailBox() returns true. Otherwise "Ring Ratio" appears
                    // only if the last multiplier entry equals 83, and reading that entry needs
                    // the multiplier table to be non-empty.
                    sResult = this.CPU.LockMailBox() ? "" : vt.Multiplier[vt.Multiplier.Count - 1].Equals((float)83) ? "Ring Ratio" : "";
                    break;
                case SYSTEMINFOR.CPU_Ratio:
                    sResult = "CPU Ratio";
                    break;
                case SYSTEMINFOR.Compatible:
                    sResult = "1";
                    break;
                case SYSTEMINFOR.GFX_Ratio:
                    sResult = "1";
                    break;
                case SYSTEMINFOR.FSB:
                    // The base clock label, and with it the FSB support in this class, depends on
                    // the board string containing "Z1".
                    sResult = sMB.Contains("Z1") ? "Base Clock (MHz)" : "";
                    break;
                case SYSTEMINFOR.Smart_Fan_Voltage_No_Standalone:
                    sResult = "1";
                    break;
                case SYSTEMINFOR.Smart_Standalone_CPU_Voltage:
                    sResult = "1";
                    break;
                case SYSTEMINFOR.CPU_Voltage:
                    sResult = "CPU Core voltage";
                    break;
                case SYSTEMINFOR.SA_Voltage:
                    sResult = "SA voltage";
                    break;
                case SYSTEMINFOR.IO_Voltage:
                    sResult = "IO voltage";
                    break;
                case SYSTEMINFOR.PLL_Voltage:
                    sResult = "PLL voltage";
                    break;
                case SYSTEMINFOR.PLL_OC_Voltage:
                    sResult = "PLL OC voltage";
                    break;
                case SYSTEMINFOR.DRAM_Voltage:
                    sResult = "DRAM voltage";
                    break;
                case SYSTEMINFOR.DDR_VREF_Voltage:
                    sResult = "DDR VREF";
                    break;
                case SYSTEMINFOR.Reference_Voltage:
                    sResult = "DRAM VPP voltage";
                    break;
                case SYSTEMINFOR.Reference_Voltage_2:
                    sResult = "DRAM CH__A VREF (V)";
                    break;
                case SYSTEMINFOR.Reference_Voltage_3:
                    sResult = "DRAM CH__B VREF (V)";
                    break;
                case SYSTEMINFOR.Reference_Voltage_4:
                    sResult = "ST voltage";
                    break;
                case SYSTEMINFOR.Reference_Voltage_5:
                    sResult = "GT voltage";
                    break;
                case SYSTEMINFOR.Reference_Voltage_6:
                    sResult = "ST V6 voltage";
                    break;
                case SYSTEMINFOR.Reference_Voltage_7:
                    sResult = "PCH voltage";
                    break;
                case SYSTEMINFOR.Reference_Voltage_8:
                    sResult = "PCH CLK voltage";
                    break;
                // The six offset settings and the three DDR sensor settings fall through with an
                // empty string, which disables their branches in buildTable, getVol and setVol.
                case SYSTEMINFOR.Core_Offset_Voltage:
                    break;
                case SYSTEMINFOR.SA_Offset_Voltage:
                    break;
                case SYSTEMINFOR.IO_Offset_Voltage:
                    break;
                case SYSTEMINFOR.PLL_Offset_Voltage:
                    break;
                case SYSTEMINFOR.PLL_OC_Offset_Voltage:
                    break;
                case SYSTEMINFOR.Reference_Offset_Voltage:
                    break;
                case SYSTEMINFOR.GT_Voltage:
                    sResult = "GT voltage";
                    break;
                case SYSTEMINFOR.DRAM_Voltage_CPU:
                    sResult = "DRAM voltage";
                    break;
                case SYSTEMINFOR.CPU_IO_Voltage:
                    sResult = "CPU IO voltage";
                    break;
                case SYSTEMINFOR.CPU_SA_Voltage:
                    sResult = "CPU SA voltage";
                    break;
                case SYSTEMINFOR.DDR0_Voltage:
                    break;
                case SYSTEMINFOR.DDR1_Voltage:
                    break;
                case SYSTEMINFOR.DDR2_Voltage:
                    break;
                case SYSTEMINFOR.EC_Firmware_Fan_Hysteresis:
                    break;
                case SYSTEMINFOR.CPU_Fan_Speed:
                    sResult = "CPU fan 1";
                    break;
                case SYSTEMINFOR.CPU_Fan2_Speed:
                    sResult = "CPU fan 2";
                    break;
                case SYSTEMINFOR.SYS_Fan1_Speed:
                    sResult = "SYS fan 1";
                    break;
                case SYSTEMINFOR.SYS_Fan2_Speed:
                    sResult = "SYS fan 2";
                    break;
                case SYSTEMINFOR.SYS_Fan3_Speed:
                    sResult = "SYS fan 3";
                    break;
                case SYSTEMINFOR.EC_Firmware_Version:
                    break;
                case SYSTEMINFOR.EC_Firmware_Buildday:
                    sResult = "1";
                    break;
                case SYSTEMINFOR.EC_Firmware_Releasenote:
                    sResult = sMB.Contains("Z1") ? "1" : "";
                    break;
                case SYSTEMINFOR.PCH_Chipset:
                    sResult = "1";
                    break;
                case SYSTEMINFOR.CPU:
                    sResult = "CPU";
                    break;
                case SYSTEMINFOR.System:
                    sResult = "System";
                    break;
                case SYSTEMINFOR.Plateform:
                    sResult = "";
                    break;
                case SYSTEMINFOR.Intel:
                    sResult = "Intel";
                    break;
                case SYSTEMINFOR.Realtek:
                    sResult = "Realtek";
                    break;

                case SYSTEMINFOR.New_Bios_Normal_Flag:
                    {
                        // Masks bit 6 of the flag byte and returns "1" when it is set, or an empty
                        // string otherwise.
                        var newflag = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                        newflag = (Byte)(newflag & 0x40);

                        if ((newflag >> 6) == 1)
                        {
                            sResult = "1";
                        }

                        break;
                    }

                case SYSTEMINFOR.New_Bios_Unlocek_Status:
                    {
                        // Shifting the byte right by 7 leaves only bit 7, so "1" means that bit is
                        // set.
                        var newbios = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());

                        if ((newbios >> 7) == 1)
                        {
                            sResult = "1";
                        }

                        break;

                    }
            }
            return sResult;
        }

        /// <summary>
        /// Pairs of device address and register used for bus writes. Several settings share a
        /// device and differ by register: for example, reference channels 1, 2 and 3 all sit at
        /// 0x28, on registers 3, 1 and 2. The read paths in getVol use the same pairs as numeric
        /// literals.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0xE0,
            VOL1_PORT = 0xE3,
            VOL2_SLV = 0x44,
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
            REFVOL5_SLV = 0xE0,
            REFVOL5_PORT = 0xE4,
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
        /// Thresholds in the same units as the voltage tables. For example, 136000 corresponds to
        /// 1.36 once getVol divides by 100000. FSB_Upper and FSB_Lower are compared with the FSB
        /// table entries directly.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 103,
            FSB_Lower = 97,
            Vol1_Upper = 136000,
            Vol1_Lower = 000,
            Vol2_Upper = 121000,
            Vol2_Lower = 000,
            Vol3_Upper = 116000,
            Vol3_Lower = 000,
            Vol4_Upper = 131000,
            Vol4_Lower = 000,
            Vol5_Upper = 131000,
            Vol5_Lower = 000,
            Vol6_Upper = 141000,
            Vol6_Lower = 000,
            RefVol_Upper = 281000,
            RefVol_Lower = 000,
            RefVol2_Upper = 81000,
            RefVol2_Lower = 000,
            RefVol3_Upper = 81000,
            RefVol3_Lower = 000,
            RefVol4_Upper = 131000,
            RefVol4_Lower = 000,
            RefVol5_Upper = 136000,
            RefVol5_Lower = 000,
            RefVol6_Upper = 131000,
            RefVol6_Lower = 000,
            RefVol7_Upper = 121000,
            RefVol7_Lower = 000,
            RefVol8_Upper = 131000,
            RefVol8_Lower = 000,
            /// <summary>
            /// Offset limits are in offset table units: 5000 is index 50 and 20000 is index 200 of
            /// an offset table.
            /// </summary>
            VolOffset1_Upper = 5000,
            VolOffset1_Lower = 000,
            VolOffset2_Upper = 5000,
            VolOffset2_Lower = 000,
            VolOffset3_Upper = 10000,
            VolOffset3_Lower = 000,
            VolOffset4_Upper = 20000,
            VolOffset4_Lower = 000,
            VolOffset5_Upper = 20000,
            VolOffset5_Lower = 000,
            VolOffset6_Upper = 20000,
            VolOffset6_Lower = 000
        }
    }
}
