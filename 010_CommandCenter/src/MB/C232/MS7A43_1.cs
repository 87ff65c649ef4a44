/*
 * Reads and sets one board's CPU ratios, regulator voltages, voltage offsets and fan settings by
 * turning a table index chosen by the caller into a hardware write, and a hardware read back into
 * an index. The constructor fills the lookup tables in vt. Most voltage lists are paired index for
 * index with a ...ToSMBVal list of register bytes, so one position names both a voltage and the
 * byte that produces it. SystemInfor gives a non-empty label for each item the board offers, and
 * the builders, getters and setters check that label before touching hardware, so an empty label
 * turns an item off. getVolDefault, IsWarningLevel and getWarningLevel only translate between
 * indices, table values and the VOLTAGE_THRESHOLD limits, and setVol and IsWarningLevel index the
 * tables without range checks, so the tables must be filled first.
 */
using System;
using System.Linq;
using System.Threading.Tasks;


namespace CommandCenter.MB.C232
{
    /// <summary>
    /// The fields used here (vt, the m_ caches, isl95858, sMB, csFanThreshold and csFanCtl) are not
    /// declared in this class, so they come from Mainboard; this class fills and reads them but
    /// does not create them.
    /// </summary>
    class MS7A43_1 : Mainboard
    {
        #region Local variables
        /// <summary>
        /// Slave address and register (PORT) pairs for each output. The same number appears under
        /// several names, which C# allows for enum members, and in this class every member is only
        /// cast to int before it is passed to Class_MSISMBService or isl95858.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS : int
        {
            CLOCK_GEN = 0xD2,//SlaveAddress of Clock generator

            //Processor's voltage
            VOL1_SLV = 0x80,
            VOL1_PORT = 0x00,

            //PCIE Group's voltage
            VOL2_SLV = 0x20,
            VOL2_PORT = 0x01,

            //DRAM Group's Voltage
            VOL3_SLV = 0x20,
            VOL3_PORT = 0x02,

            /// <summary>
            /// VOL4 to VOL6 serve DRAM_GROUP_2 to DRAM_GROUP_4 in getVol and setVol; VOL5 and VOL6
            /// share slave 0x26 but use different registers.
            /// </summary>
            VOL4_SLV = 0x2A,
            VOL4_PORT = 0x02,

            VOL5_SLV = 0x26,
            VOL5_PORT = 0x03,

            VOL6_SLV = 0x26,
            VOL6_PORT = 0x01,

            //FSB VREF & DDR VREF
            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 0x03,

            /// <summary>
            /// REFVOL2 and REFVOL3 are the addresses for DRAM_REF_VALT_2 and DRAM_REF_VALT_3, and
            /// both items look their bytes up in the DDRRef2 tables.
            /// </summary>
            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 0x01,

            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 0x02,

            REFVOL4_SLV = 0x2A,
            REFVOL4_PORT = 0x01,

            /// <summary>
            /// REFVOL5 is the only reference pair handed to isl95858 together with its register;
            /// the other REFVOL pairs go through single SMBus byte reads and writes.
            /// </summary>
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
        /// Limits are on the same scale as the voltage tables, where 60000 is 600 mV, so Vol1_Upper
        /// 136000 is 1360 mV; the FSB limits are compared with FSB table entries directly.
        /// getWarningLevel repeats the Upper numbers as literals, so a changed limit here needs the
        /// matching literal changed there as well.
        /// </summary>
        private enum VOLTAGE_THRESHOLD : int
        {
            /// <summary>
            /// FSB is the only pair whose lower limit is read: IsWarningLevel flags an entry above
            /// 103 or below 97, and getWarningLevel looks up both numbers as exact entries.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,

            //Processor
            Vol1_Upper = 136000,
            Vol1_Lower = 0,

            //PCIE Group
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

            //DRAM Group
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
            /// The offset tables hold i × 100, so 5000 is entry 50, 10000 is entry 100 and 20000 is
            /// entry 200 of each offset table.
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
        #endregion

        /// <summary>
        /// Every table the getters and setters index is filled here when the board object is
        /// created.
        /// </summary>
        public MS7A43_1()
        {
            Action<int> action = (i) =>
            {
                // Iterations log their own item name, so with parallel iterations these log lines
                // interleave in no fixed order.
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()));
                buildTable(i);
            };
            
            // Parallel.For excludes its upper bound, so buildTable runs once for every SYSTEMINFOR
            // value from 0 up to, but not including, PLL_OC_VOLTAGE_OFFSET, each on a pool thread
            // with no ordering between them.
            Parallel.For(0, (int)SYSTEMINFOR.PLL_OC_VOLTAGE_OFFSET, action);
        }
        /// <summary>
        /// Returns the item's value on the table scale divided by 100000, so a cached 120000
        /// returns 1.2, and passes back in pos1 that value's index in its table. With bHWAction
        /// false, or for an item whose label is empty, it only reports the cached m_ field. With
        /// bHWAction true and a label present, it reads the hardware first, refreshes the cache and
        /// looks up the index, which is -1 when the value read is not a table entry. An item with
        /// no case returns 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // pos1 is reset first, so a call that skips the hardware read reports index 0 whatever
            // the cached value is.
            pos1 = 0;
            float f1 = 0;
            byte byGet = 0;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_MULITPLIER:
                    // The current ring ratio is read only when the ring label is present. A ratio
                    // of 0 or 83 is replaced by -1 before the lookup, so pos1 becomes the index of
                    // -1 in RingRatio, or -1 when that list has no such entry.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RING_MULITPLIER) != "")
                    {
                        float Current_Ring_Ratio = getRingsetMutilper(true);

                        //If CPU was locked, must to set value with 0 or 83
                        Current_Ring_Ratio = Current_Ring_Ratio == 0 || Current_Ring_Ratio == 83 ? -1 : Current_Ring_Ratio;
                        pos1 = vt.RingRatio.IndexOf(Current_Ring_Ratio);
                    }
                    // For this item f1 carries the table index rather than a ratio, and it goes
                    // through the same final division as the voltages, so index 5 returns 0.00005.
                    f1 = pos1;
                    break;
                case (int)SYSTEMINFOR.CORE_VOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CORE_VOLTAGE) != "")
                    {
                        // getVolReg gets only the slave address here. Its result is cached in
                        // m_Vol1 and matched exactly against Vol1, so a value between the 500-wide
                        // steps gives pos1 -1.
                        m_Vol1 = isl95858.getVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV);
                        pos1 = vt.Vol1.IndexOf(m_Vol1);
                    }
                    f1 = m_Vol1;
                    break;

                //PCIe
                case (int)SYSTEMINFOR.PCIE_GROUP_1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PCIE_GROUP_1) != "")
                    {
                        // Vol2ToSMBVal has no 0 entry but has 128: indices 0 to 45 hold bytes 46
                        // down to 1 and index 46 holds 128. That is why a read of 0 is looked up
                        // as 128, which gives index 46 and a value of 106000.
                        byGet = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        if (byGet == 0) byGet = 128;
                        pos1 = vt.Vol2ToSMBVal.IndexOf(byGet);
                        // When the byte is not in the table, pos1 stays -1 and m_Vol2 keeps its
                        // last value, so the value returned is the previous one rather than zero.
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count()) m_Vol2 = vt.Vol2[pos1];
                    }
                    f1 = m_Vol2;
                    break;

                case (int)SYSTEMINFOR.DRAM_GROUP_1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_GROUP_1) != "")
                    {
                        byGet = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        // Vol3ToSMBVal holds bytes 0 to 105 but no 128, so the reverse
                        // substitution is used: a read of 128 becomes 0, which is index 35 with a
                        // value of 95000.
                        if (byGet == 128) byGet = 0;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(byGet);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count()) m_Vol3 = vt.Vol3[pos1];
                    }
                    f1 = m_Vol3;
                    break;

                case (int)SYSTEMINFOR.DRAM_GROUP_2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_GROUP_2) != "")
                    {
                        byGet = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        // Same 128-to-0 rule; byte 0 is index 40 of Vol4ToSMBVal and pairs with
                        // 100000.
                        if (byGet == 128) byGet = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(byGet);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count()) m_Vol4 = vt.Vol4[pos1];
                    }
                    f1 = m_Vol4;
                    break;

                case (int)SYSTEMINFOR.DRAM_GROUP_3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_GROUP_3) != "")
                    {
                        byGet = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        // Byte 0 is index 60 of Vol5ToSMBVal and pairs with 120000.
                        if (byGet == 128) byGet = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(byGet);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count()) m_Vol5 = vt.Vol5[pos1];
                    }
                    f1 = m_Vol5;
                    break;

                case (int)SYSTEMINFOR.DRAM_GROUP_4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_GROUP_4) != "")
                    {
                        byGet = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        // Vol6ToSMBVal, like Vol2ToSMBVal, stores 128 instead of 0, so 0 is looked
                        // up as 128: index 60, value 120000. setVol and buildRefVolTable2 call
                        // this case with bHWAction true to learn the regulator's present index.
                        if (byGet == 0) byGet = 128;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(byGet);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count()) m_Vol6 = vt.Vol6[pos1];
                    }
                    f1 = m_Vol6;
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_REF_VALT_1) != "")
                    {
                        byGet = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        // DDRRefToSMBVal holds 254 down to 129 and then 0 to 127, so 128 is folded
                        // to 0, which is index 126 with a value of 250000.
                        if (byGet == 128) byGet = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(byGet);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol1 = vt.DDRRef[pos1];
                    }
                    f1 = m_RefVol1;
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_REF_VALT_2) != "")
                    {
                        byGet = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        // The upper segment of DDRRef2ToSMBVal starts at 128, so a read of 0 is
                        // looked up as 128.
                        if (byGet == 0) byGet = 128;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(byGet);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    f1 = m_RefVol2;
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_REF_VALT_3) != "")
                    {
                        byGet = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (byGet == 0) byGet = 128;
                        // DRAM_REF_VALT_3 reads its own register but looks the byte up in the
                        // DDRRef2 tables, the same tables that setVol, getVolDefault and
                        // IsWarningLevel use for this item.
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(byGet);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    f1 = m_RefVol3;
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_REF_VALT_4) != "")
                    {
                        byGet = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        // Byte 0 is index 40 of DDRRef4ToSMBVal, paired with 100000.
                        if (byGet == 128) byGet = 0;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(byGet);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count()) m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    f1 = m_RefVol4;
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_REF_VALT_5) != "")
                    {
                        // Like CORE_VOLTAGE, this item reads through isl95858, here with both
                        // slave and register, and the value is matched directly against DDRRef5
                        // with no byte table between them.
                        m_RefVol5 = isl95858.getVolReg((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT);
                        pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                    }
                    f1 = m_RefVol5;
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_REF_VALT_6) != "")
                    {
                        byGet = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        // Same layout as DDRRef4: 128 folds to 0, which is index 40.
                        if (byGet == 128) byGet = 0;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(byGet);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count()) m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    f1 = m_RefVol6;
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_REF_VALT_7) != "")
                    {
                        byGet = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        // DDRRef7ToSMBVal stores 128 at index 40 (100000), so a read of 0 is
                        // looked up as 128.
                        if (byGet == 0) byGet = 128;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(byGet);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count()) m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    f1 = m_RefVol7;
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_8:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_REF_VALT_8) != "")
                    {
                        byGet = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        // Same byte layout as DDRRef4 and DDRRef6, so byte 0 is index 40.
                        if (byGet == 128) byGet = 0;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(byGet);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count()) m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    f1 = m_RefVol8;
                    break;

                case (int)SYSTEMINFOR.CORE_VOLTAGE_OFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CORE_VOLTAGE_OFFSET) != "")
                    {
                        // getVolOffset takes a slot number that does not follow the item order:
                        // core 0, IO 1, SA 2, IMC 3, GT 4, PLL 5. setVol passes the same numbers
                        // to setVolOffset. The result is cast to long for the lookup, and only
                        // multiples of 100 up to 99000 are entries, so any other value gives pos1
                        // -1.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf((long)m_VolOffset1);
                    }
                    f1 = m_VolOffset1;
                    break;

                case (int)SYSTEMINFOR.CPU_SA_VOLTAGE_OFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_SA_VOLTAGE_OFFSET) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((long)m_VolOffset2);
                    }
                    f1 = m_VolOffset2;
                    break;

                case (int)SYSTEMINFOR.IO_VOLTAGE_OFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.IO_VOLTAGE_OFFSET) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((long)m_VolOffset3);
                    }
                    f1 = m_VolOffset3;
                    break;

                case (int)SYSTEMINFOR.DRAM_IMC_VOLTAGE_OFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_IMC_VOLTAGE_OFFSET) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((long)m_VolOffset4);
                    }
                    f1 = m_VolOffset4;
                    break;

                case (int)SYSTEMINFOR.VCCGT_OFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCCGT_OFFSET) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((long)m_VolOffset5);
                    }
                    f1 = m_VolOffset5;
                    break;

                case (int)SYSTEMINFOR.PLL_OC_VOLTAGE_OFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PLL_OC_VOLTAGE_OFFSET) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((long)m_VolOffset6);
                    }
                    f1 = m_VolOffset6;
                    break;

                case (int)SYSTEMINFOR.CPU_VCC:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VCC) != "")
                    {
                        // The Super I/O items never set pos1, so it stays 0. The reading is
                        // multiplied by 100 here and divided by 100000 at the end, a net division
                        // by 1000: a reading of 1200 returns 1.2. This item is read once, with no
                        // retry.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    f1 = m_HWVol1 * 100;
                    break;

                case (int)SYSTEMINFOR.DRAM_VCC:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_VCC) != "")
                    {
                        int temp = 0;
                        // The read repeats while the reading is zero or negative, up to seven
                        // times. temp is tested before it is incremented, so the break comes on
                        // the seventh pass, and the last reading is kept even if it is still not
                        // positive.
                        do
                        {
                            // The reading from this register is doubled before it is cached.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (temp > 5) break;
                            temp++;
                        }
                        while(m_HWVol2 <= 0);
                    }
                        f1 = (float)m_HWVol2 * 100;
                    break;

                case (int)SYSTEMINFOR.DRAM_VCCIO:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_VCCIO) != "")
                    {
                        int temp = 0;
                        do
                        {
                            // Register 0x86 is also read for DRAM_CPU_VCCIO and PCH_VCC, so these
                            // three items report the same input.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (temp > 5) break;
                            temp++;
                        }
                        while (m_HWVol3 <= 0);
                    }
                    f1 = (float)m_HWVol3 * 100;
                    break;

                case (int)SYSTEMINFOR.CPU_IO_VOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_IO_VOLTAGE) != "")
                    {
                        int temp = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                            if (temp > 5) break;
                            temp++;
                        }
                        while (m_HWVol4 <= 0);
                    }
                    f1 = (float)m_HWVol4 * 100;
                    break;

                case (int)SYSTEMINFOR.CPU_SA_VOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_SA_VOLTAGE) != "")
                    {
                        int temp = 0;
                        do
                        {
                            // Doubled in the same way as the DRAM_VCC reading.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                            if (temp > 5) break;
                            temp++;
                        }
                        while (m_HWVol5 <= 0);
                    }
                    f1 = (float)m_HWVol5 * 100;
                    break;

                case (int)SYSTEMINFOR.DRAM_CPU_VCCIO:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_CPU_VCCIO) != "")
                    {
                        int temp = 0;
                        do
                        {
                            // Same register and the same seven-read retry as DRAM_VCCIO.
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (temp > 5) break;
                            temp++;
                        }
                        while (m_HWVol6 <= 0);
                    }
                    f1 = (float)m_HWVol6 * 100;
                    break;

                case (int)SYSTEMINFOR.PCH_VCC:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PCH_VCC) != "")
                    {
                        int temp = 0;
                        do
                        {
                            // Same register and retry again, cached in its own field.
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (temp > 5) break;
                            temp++;
                        }
                        while (m_HWVol7 <= 0);
                    }
                    f1 = (float)m_HWVol7 * 100;
                    break;

            }

            // Every case leaves f1 on the table scale, so this division turns 60000 into 0.6.
            return f1 / 100000;
        }
        /// <summary>
        /// Returns the table index of an item's default setting, or -1 for an item with no case or
        /// a default that is not in its table. Only the ring, CPU-ratio and GPU-ratio cases query
        /// the CPU or memory; the rest are pure table lookups.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double ret = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_MULITPLIER:

                    float defaultRingRatio = 0;
                    defaultRingRatio = getDefaultRingMutilper();

                    // The cast to int comes before the test, so a default ratio of 83.5 also
                    // counts as locked. The locked case returns index 0, the first ring entry.
                    if ((int)defaultRingRatio == 0 || (int)defaultRingRatio == 83)
                    {
                        //locked CPU,  enable dropup,  disable dropdown
                        ret = 0;
                    }
                    else
                    {
                        ret = vt.RingRatio.IndexOf((int)defaultRingRatio);
                    }
                    break;

                case (int)SYSTEMINFOR.MULTIPLIER:
                    int multipMax = 0;
                    int defaultMultiper = 0;
                    // Both refs are filled, only the first is used, and the default is that
                    // ratio's position in Multiplier.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref multipMax, ref defaultMultiper);
                    ret = vt.Multiplier.IndexOf(multipMax);
                    break;

                case (int)SYSTEMINFOR.GFX_MULITPLIER:
                    // With an empty GFX label ret stays -1. The value read must appear exactly in
                    // GPURatio, or IndexOf gives -1.
                    if (SystemInfor((int)SYSTEMINFOR.GFX_MULITPLIER) != "")
                    {
                        int g = Class_PELRAVELCommService.readMemory(0xfef98018);
                        ret = Convert.ToDouble(vt.GPURatio.IndexOf(g));
                    }
                    break;

                case (int)SYSTEMINFOR.CORE_VOLTAGE:
                    // buildVolTable1 always puts -1 at index 0, so once the table is built Vol1[0]
                    // is negative, sDefault becomes -1 and the result is index 0. 120000 is looked
                    // for only in a Vol1 without that leading entry, and an empty Vol1 cannot be
                    // indexed here.
                    long sDefault = (long)120000;
                    if (vt.Vol1[0] < 0) sDefault = (long)-1;
                    ret = vt.Vol1.IndexOf(sDefault);
                    break;

                //PCIe
                case (int)SYSTEMINFOR.PCIE_GROUP_1:
                    // Each SMBus-backed default is the entry holding the table's zero byte, 128
                    // for tables that store 128 and 0 for tables that store 0. Here that is index
                    // 46, value 106000.
                    ret = vt.Vol2ToSMBVal.IndexOf(128);
                    break;

                case (int)SYSTEMINFOR.DRAM_GROUP_1:
                    // Index 35, value 95000.
                    ret = vt.Vol3ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.DRAM_GROUP_2:
                    // Index 40, value 100000.
                    ret = vt.Vol4ToSMBVal.IndexOf(0);
                    break;

                 case (int)SYSTEMINFOR.DRAM_GROUP_3:
                    // Index 60, value 120000.
                    ret = vt.Vol5ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.DRAM_GROUP_4:
                    // Index 60, value 120000, the same position getVol reports for a read of 0.
                    ret = vt.Vol6ToSMBVal.IndexOf(128);
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_1:
                    // Index 126, value 250000.
                    ret = vt.DDRRefToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_2:
                case (int)SYSTEMINFOR.DRAM_REF_VALT_3:
                    // Both reference items share DDRRef2; for a 60000 midpoint, byte 128 is index
                    // 96 with a value of 60000.
                    ret = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_4:
                    ret = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_5:
                    // Same leading -1 rule as CORE_VOLTAGE, so a built DDRRef5 gives index 0.
                    long sDefault5 = (long)100000;
                    if (vt.DDRRef5[0] < 0) sDefault5 = (long)-1;
                    ret = vt.DDRRef5.IndexOf(sDefault5);
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_6:
                    ret = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_7:
                    ret = vt.DDRRef7ToSMBVal.IndexOf(128);
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_8:
                    ret = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;


                case (int)SYSTEMINFOR.CORE_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.CPU_SA_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.IO_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.DRAM_IMC_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.VCCGT_OFFSET:
                case (int)SYSTEMINFOR.PLL_OC_VOLTAGE_OFFSET:
                    // All six offset items use this lookup in VolOffset2. Because 0 is the first
                    // entry of that table, the result is 0 once the table is built and -1 if it is
                    // empty.
                    ret = vt.VolOffset2.IndexOf((long)0);
                    break;
            }

            return ret;
        }
        /// <summary>
        /// Tells whether table entry pos of an item is at or above its upper limit, or outside 97
        /// to 103 for FSB. pos is used as an index without a range check, so it must be valid for
        /// that item's table. An item with no case returns false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool ret = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB_SET_GET:
                    // An FSB entry of 104 or of 96 is flagged; 97 and 103 are not.
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        ret = true;
                    break;

                case (int)SYSTEMINFOR.CORE_VOLTAGE:
                    // Vol1 rises by 500 from index 1, so the first flagged index is 153 (60000 +
                    // 500 × 152 = 136000). The -1 at index 0 is never flagged.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        ret = true;
                    break;

                case (int)SYSTEMINFOR.PCIE_GROUP_1:
                    // Vol2 rises by 1000 per index, and 121000 is index 61 (index 46 is 106000,
                    // plus 15 steps), so index 61 and above are flagged.
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        ret = true;
                    break;

                case (int)SYSTEMINFOR.DRAM_GROUP_1:
                    // 116000 is index 56 of Vol3 (index 35 is 95000, plus 21 steps).
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        ret = true;
                    break;

                case (int)SYSTEMINFOR.DRAM_GROUP_2:
                    // 131000 is index 71 of Vol4 (index 40 is 100000, plus 31 steps).
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        ret = true;
                    break;

                case (int)SYSTEMINFOR.DRAM_GROUP_3:
                    // 131000 is index 71 of Vol5 (index 60 is 120000, plus 11 steps).
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        ret = true;
                    break;

                case (int)SYSTEMINFOR.DRAM_GROUP_4:
                    // 141000 is index 81 of Vol6 (index 60 is 120000, plus 21 steps).
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        ret = true;
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_1:
                    // 281000 is index 157 of DDRRef (index 126 is 250000, plus 31 steps).
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        ret = true;
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_2:
                case (int)SYSTEMINFOR.DRAM_REF_VALT_3:
                    // Both items share DDRRef2, whose values depend on the DRAM voltage read when
                    // it was built. With a 60000 midpoint, 81000 is index 138.
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        ret = true;
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_4:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        ret = true;
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_5:
                    // DDRRef5 has the same layout as Vol1, so index 153 (136000) is the first one
                    // flagged.
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        ret = true;
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_6:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        ret = true;
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_7:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        ret = true;
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_8:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        ret = true;
                    break;


                // Core and SA offsets share VolOffset2 and its 5000 limit, so index 50 and above
                // are flagged.
                case (int)SYSTEMINFOR.CORE_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.CPU_SA_VOLTAGE_OFFSET:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        ret = true;
                    break;

                 // The IO offset flags from index 100 (10000) upward.
                 case (int)SYSTEMINFOR.IO_VOLTAGE_OFFSET:
                     if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                         ret = true;
                     break;

                case (int)SYSTEMINFOR.DRAM_IMC_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.VCCGT_OFFSET:
                case (int)SYSTEMINFOR.PLL_OC_VOLTAGE_OFFSET:
                     // The IMC, GT and PLL offsets share VolOffset4 and flag from index 200
                     // (20000) upward.
                     if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                         ret = true;
                     break;
            }
            return ret;
        }
        /// <summary>
        /// Sets through the refs the index range for an item: minIndex is 0 for every voltage, and
        /// maxIndex is the index of the entry that GetVoltageDiscount ranks first against the
        /// item's limit. An item with no case leaves both refs as the caller passed them.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string currentV;
            int i = 0;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB_SET_GET:
                    // FSB uses exact lookups. When 97 or 103 is missing from the FSB table, the
                    // range opens to the first or last entry instead.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;

                case (int)SYSTEMINFOR.CORE_VOLTAGE:
                    // The chosen entry passes through a string and a double before it becomes an
                    // int, and IndexOf then finds its first position; maxIndex falls back to 0
                    // when it is not found.
                    currentV = vt.Vol1.OrderBy(p => GetVoltageDiscount(136000, p)).First().ToString();
                    i = Convert.ToInt32(Convert.ToDouble(currentV));
                    if (vt.Vol1.IndexOf(i) > -1) maxIndex = vt.Vol1.IndexOf(i); else maxIndex = 0;
                    minIndex = 0;
                    break;

                //PCIe
                case (int)SYSTEMINFOR.PCIE_GROUP_1:
                    // 121000 is a copy of Vol2_Upper. OrderBy is a stable sort, so among entries
                    // that GetVoltageDiscount ranks equally, the one with the lowest index comes
                    // first.
                    int Vol2Max = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount(121000, p)).First();
                    if (vt.Vol2.IndexOf(Vol2Max) > -1) maxIndex = vt.Vol2.IndexOf(Vol2Max); else maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DRAM_GROUP_1:
                    // Literal copy of Vol3_Upper; the same fallback to 0 applies.
                    int Vol3Max = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount(116000, p)).First();
                    if (vt.Vol3.IndexOf(Vol3Max) > -1) maxIndex = vt.Vol3.IndexOf(Vol3Max); else maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DRAM_GROUP_2:
                    int Vol4Max = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                    if (vt.Vol4.IndexOf(Vol4Max) > -1) maxIndex = vt.Vol4.IndexOf(Vol4Max); else maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DRAM_GROUP_3:
                    int Vol5Max = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                    if (vt.Vol5.IndexOf(Vol5Max) > -1) maxIndex = vt.Vol5.IndexOf(Vol5Max); else maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DRAM_GROUP_4:
                    // Literal copy of Vol6_Upper, applied to the 161-entry Vol6 table.
                    int Vol6Max = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount(141000, p)).First();
                    if (vt.Vol6.IndexOf(Vol6Max) > -1) maxIndex = vt.Vol6.IndexOf(Vol6Max); else maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_1:
                    int IndexMin = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount(281000, p)).First();
                    if (vt.DDRRef.IndexOf(IndexMin) > -1) maxIndex = vt.DDRRef.IndexOf(IndexMin); else maxIndex = 0;
                    minIndex = 0;
                    
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_2:
                case (int)SYSTEMINFOR.DRAM_REF_VALT_3:
                    // Both reference items read DDRRef2, matching getVol and setVol.
                    int IndexMin2 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount(81000, p)).First();
                    if (vt.DDRRef2.IndexOf(IndexMin2) > -1) maxIndex = vt.DDRRef2.IndexOf(IndexMin2); else maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_4:
                    int IndexMn4 = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                    if (vt.DDRRef4.IndexOf(IndexMn4) > -1) maxIndex = vt.DDRRef4.IndexOf(IndexMn4); else maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_5:
                    // DDRRef5 starts with -1 like Vol1, and the same ranking applies to it.
                    int IndexMin5 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(136000, p)).First();
                    if (vt.DDRRef5.IndexOf(IndexMin5) > -1) maxIndex = vt.DDRRef5.IndexOf(IndexMin5); else maxIndex = 0;
                     minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_6:
                    int IndexMin6 = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                    if (vt.DDRRef6.IndexOf(IndexMin6) > -1) maxIndex = vt.DDRRef6.IndexOf(IndexMin6); else maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_7:
                    int IndexMin7 = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount(121000, p)).First();
                    if (vt.DDRRef7.IndexOf(IndexMin7) > -1) maxIndex = vt.DDRRef7.IndexOf(IndexMin7); else maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_8:
                    int IndexMin8 = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                    if (vt.DDRRef8.IndexOf(IndexMin8) > -1) maxIndex = vt.DDRRef8.IndexOf(IndexMin8); else maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.CORE_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.CPU_SA_VOLTAGE_OFFSET:
                    // Core and SA offsets read VolOffset1 here but VolOffset2 in IsWarningLevel;
                    // both are built the same way, so the indices agree once both exist. When the
                    // chosen value is not found, maxIndex is the last index (990 for a full table)
                    // rather than 0.
                    int IndexMin9 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount(5000, p)).First();
                    if (vt.VolOffset1.IndexOf(IndexMin9) > -1) maxIndex = vt.VolOffset1.IndexOf(IndexMin9); else maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.IO_VOLTAGE_OFFSET:
                    // 10000 is an exact entry of VolOffset3, at index 100.
                    int IndexMin10 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount(10000, p)).First();
                    if (vt.VolOffset3.IndexOf(IndexMin10) > -1) maxIndex = vt.VolOffset3.IndexOf(IndexMin10); else maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DRAM_IMC_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.VCCGT_OFFSET:
                case (int)SYSTEMINFOR.PLL_OC_VOLTAGE_OFFSET:
                    // 20000 is an exact entry of VolOffset4, at index 200.
                    int IndexMin11 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount(20000, p)).First();
                    if (vt.VolOffset4.IndexOf(IndexMin11) > -1) maxIndex = vt.VolOffset4.IndexOf(IndexMin11); else maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    
                    break;
            }
        }
        #region Build Voltage/DramRefVoltage/VoltOffset Table
        /// <summary>
        /// Appends -1 and then 60000 to 155000 in steps of 500, 192 entries in all; setVol sends
        /// these values to the regulator unchanged. The loop ends only when nextV equals toV
        /// exactly, so toV minus fromV must stay a multiple of 500 or the loop never stops.
        /// </summary>
        private void buildVolTable1()
        {
            long fromV = 60000;    //600mV
            long toV = 155000;    //1550mV
            long nextV = 0;
            int j = 0;
            // The -1 at index 0 is the entry getVolDefault returns as the default once the table
            // exists, and setVol writes it like any other entry.
            vt.Vol1.Add(-1);
            do
            {
                nextV = fromV + (500 * j);
                vt.Vol1.Add(nextV);
                j = j + 1;
            }
            while (nextV != toV);
        }
        /// <summary>
        /// Builds two parallel lists: bytes 46 down to 1 give 60000 to 105000, then bytes 128 to
        /// 222 give 106000 to 200000. That is 141 entries with voltages rising by 1000, and
        /// position k in Vol2 and Vol2ToSMBVal always names the same step.
        /// </summary>
        private void buildVolTable2()
        {
            //PCIE_GROUP_1
            for (int i = 46; i >= 1; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                // Integer linear interpolation: for i = 45, (45 − 46) × 45000 / (1 − 46) = 1000,
                // so each byte step adds exactly 1000, and Math.Abs removes the sign of the
                // descending range.
                vt.Vol2.Add(60000 + Math.Abs(((i - 46) * (105000 - 60000) / (1 - 46))));
            }
            for (int i = 128; i <= 222; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                // For i = 150, 22 × 94000 / 94 = 22000, so byte 150 pairs with 128000.
                vt.Vol2.Add(106000 + Math.Abs(((i - 128) * (200000 - 106000) / (222 - 128))));
            }
        }
        /// <summary>
        /// Bytes 163 down to 129 give 60000 to 94000 (35 entries), then bytes 0 to 105 give 95000
        /// to 200000, 141 entries rising by 1000.
        /// </summary>
        private void buildVolTable3()
        {
            //DRAM_GROUP_1
            for (int i = 163; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(60000 + Math.Abs(((i - 163) * (94000 - 60000) / (129 - 163))));
            }
            for (int i = 0; i <= 105; i++) 
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000 + Math.Abs((i*(200000 - 95000)  / 105)));
            }
        }
        /// <summary>
        /// Bytes 168 down to 129 give 60000 to 99000 (40 entries), then bytes 0 to 100 give 100000
        /// to 200000, 141 entries in all.
        /// </summary>
        private void buildVolTable4()
        {
            //DRAM_GROUP_2
            for (int i = 168; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + Math.Abs(((i - 168) * (99000 - 60000) / (129 - 168))));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + Math.Abs((i * (200000 - 100000) / 100)));
            }
        }
        /// <summary>
        /// Bytes 188 down to 129 give 60000 to 119000 (60 entries), then bytes 0 to 80 give 120000
        /// to 200000 (81 entries).
        /// </summary>
        private void buildVolTable5()
        {
            //DRAM_GROUP_3
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + Math.Abs(((i - 188) * (119000 - 60000) / (129 - 188))));
            }
            for (int i = 0; i <= 80; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + Math.Abs((i * (200000 - 120000) / 80)));
            }
        }
        /// <summary>
        /// Bytes 60 down to 1 give 60000 to 119000 (60 entries), then bytes 128 to 228 give 120000
        /// to 220000 (101 entries), 161 in all.
        /// </summary>
        private void buildVolTable6()
        {
            //DRAM_GROUP_4
            for (int i = 60; i >= 1; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(60000 + Math.Abs(((i - 60) * (119000 - 60000) / (1 - 60))));
            }
            for (int i = 128; i <= 228; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(120000 + Math.Abs(((i - 128) * (220000 - 120000) / (228 - 128))));
            }
        }
        /// <summary>
        /// Bytes 254 down to 129 give 124000 to 249000 (126 entries), then bytes 0 to 127 give
        /// 250000 to 377000 (128 entries), all 1000 apart.
        /// </summary>
        private void buildRefVolTable()
        {
            //DRAM_REF_VALT_1
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs(((i - 254) * (249000 - 124000) / (129 - 254))));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs((i * (377000 - 250000) / 127)));
            }
        }
        /// <summary>
        /// Builds the DDRRef2 tables around half of the present DRAM_GROUP_4 voltage. Bytes below
        /// 128 count in 500 steps from 12000 up to just under that midpoint, and bytes from 128 up
        /// count in 500 steps from the midpoint to 123500. Both lists are cleared first, so unlike
        /// the other builders this one can run again to follow a changed DRAM voltage.
        /// </summary>
        private void buildRefVolTable2()
        {
            //DRAM_REF_VALT_2-3
            int index = 0;
            // getVol with bHWAction true reads the DRAM_GROUP_4 regulator and gives its index in
            // Vol6, so this relies on the Vol6 tables already being filled; an unmatched read
            // gives -1.
            getVol((int)SYSTEMINFOR.DRAM_GROUP_4, ref index, bHWAction: true);
            // Example: index 60 is 120000, so volValue is 60000. With no match the midpoint is
            // also 60000.
            long volValue = index >= 0 ? vt.Vol6[index] / 2 : 60000;
            long vMin = 1;
            long etcLow = volValue - 500;
            long etcHi = 128;
            long vMax = volValue;
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            int i;
            // Trace for volValue 60000: etcLow is 59500, and (59500 − 12000) / 500 + 1 = 96, so i
            // runs from 96 down to 1 and the values go 12000, 12500 and so on up to 59500. Bytes
            // above 127 are stored as 127.
            for (i = (int)((etcLow - 12000) / 500) + 1; i >= vMin; i--)
            {
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                // Same interpolation form as the fixed tables, with N + 1 as the start and vMin as
                // the end; the divisor is minus the step count, which makes each byte worth 500.
                vt.DDRRef2.Add(12000 + Math.Abs(((i - (int)((etcLow - 12000) / 500) - 1) * (etcLow - 12000) / (vMin - (int)((etcLow - 12000) / 500) - 1))));
            }
            // Upper segment for vMax 60000: (123500 − 60000) / 500 = 127, so i runs from 128 to
            // 255 and the values go from 60000 to 123500 in 500 steps. Byte 255 is stored as 254.
            for (i = (int)etcHi; i <= ((int)((123500 - vMax) / 500) + etcHi); i++)
            {
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                // + etcHi − etcHi cancels, so the divisor is just the step count, 127 in the trace
                // above.
                vt.DDRRef2.Add(vMax + Math.Abs((i - etcHi) * (123500 - vMax) / ((int)((123500 - vMax) / 500) + etcHi - etcHi)));
            }
        }
        /// <summary>
        /// Fills DDRRef3 with the layout buildRefVolTable2 gives for a 60000 midpoint: bytes 96
        /// down to 1 give 12000 to 59500, and bytes 128 to 255 give 60000 to 123500, each step 500.
        /// Here byte 255 is kept as 255.
        /// </summary>
        private void buildRefVolTable3()
        {
            //DRAM_REF_VALT_2-3
            for (int i = 96; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs(((i - 96) * (59500 - 12000) / (1 - 96))));
            }
            for (int i = 128; i <= 255; i++)//0x80~0xFF, total 127 step
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs(((i - 128) * (123500 - 60000) / (255 - 128))));
            }
        }
        /// <summary>
        /// Same byte-to-voltage layout as Vol4: byte 0 at index 40 is 100000 and the top byte 100
        /// is 200000.
        /// </summary>
        private void buildRefVolTable4()
        {
            //DRAM_REF_VALT_4
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + Math.Abs(((i - 168) * (99000 - 60000) / (129 - 168))));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + Math.Abs((i * (200000 - 100000) / 100)));
            }
        }
        /// <summary>
        /// Same list as Vol1: -1 and then 60000 to 155000 by 500, with the same exact-equality
        /// stop. isl95858 receives these values unchanged.
        /// </summary>
        private void buildRefVolTable5()
        {
            //DRAM_REF_VALT_5
            long fromV = 60000;    //600mV
            long toV = 155000;    //1550mV
            long nextV = 0;
            int j = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                nextV = fromV + (500 * j);
                vt.DDRRef5.Add(nextV);
                j = j + 1;
            }
            while (nextV != toV);
        }
        /// <summary>
        /// Same layout as Vol4 and DDRRef4.
        /// </summary>
        private void buildRefVolTable6()
        {
            //DRAM_REF_VALT_6
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + Math.Abs(((i - 168) * (99000 - 60000) / (129 - 168))));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + Math.Abs((i * (200000 - 100000) / 100)));
            }
        }
        /// <summary>
        /// Bytes 40 down to 1 give 60000 to 99000, then bytes 128 to 228 give 100000 to 200000, 141
        /// entries rising by 1000.
        /// </summary>
        private void buildRefVolTable7()
        {
            //DRAM_REF_VALT_7
            for (int i = 40; i >= 1; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(60000 + Math.Abs(((i - 40) * (99000 - 60000) / (1 - 40))));
            }
            for (int i = 128; i <= 228; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(100000 + Math.Abs(((i - 128) * (200000 - 100000) / (228 - 128))));
            }
        }
        /// <summary>
        /// Same layout as Vol4, DDRRef4 and DDRRef6.
        /// </summary>
        private void buildRefVolTable8()
        {
            //DRAM_REF_VALT_8
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + Math.Abs(((i - 168) * (99000 - 60000) / (129 - 168))));
            }
            for (int i = 0; i <= 100; i++)
            { 
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(100000 + Math.Abs((i * (200000 - 100000) / 100)));
            }
        }
        /// <summary>
        /// 991 entries in which byte i pairs with offset i × 100, from 0 to 99000; setVol passes
        /// the offset value, not the byte, to setVolOffset.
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
        /// Same 0 to 99000 layout, filling the second offset pair.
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
        /// Same layout again, filling the third offset pair.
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
        /// Same layout again, filling the fourth offset pair.
        /// </summary>
        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100);
            }
        }
        /// <summary>
        /// Same layout again, filling the fifth offset pair.
        /// </summary>
        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100);
            }
        }
        /// <summary>
        /// Same layout again, filling the sixth offset pair.
        /// </summary>
        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
            }
        }
        /// <summary>
        /// Fills the table for one item. The CPU ratio tables are filled only when empty, FSB is
        /// filled on every call, and each voltage builder runs only when SystemInfor gives its item
        /// a label. Apart from buildRefVolTable2, the voltage builders append without clearing, so
        /// a second call for the same item duplicates its entries.
        /// </summary>
        private void buildTable(int Vol)
        {
            string s;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GFX_MULITPLIER:
                    // The Count check keeps a repeated call from adding another copy of the
                    // CPU-derived list.
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;

                case (int)SYSTEMINFOR.RING_MULITPLIER:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;

                case (int)SYSTEMINFOR.MULTIPLIER:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;

                case (int)SYSTEMINFOR.FSB_SET_GET:
                    // No emptiness check here, so whether a repeated call duplicates entries is
                    // decided inside CPU.BuildFSBTable.
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.CORE_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.CORE_VOLTAGE) != "")
                        buildVolTable1();
                    break;

                case (int)SYSTEMINFOR.PCIE_GROUP_1:
                    if (SystemInfor((int)SYSTEMINFOR.PCIE_GROUP_1) != "")
                        buildVolTable2();
                    break;

                case (int)SYSTEMINFOR.DRAM_GROUP_1:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_GROUP_1) != "")
                        buildVolTable3();
                    break;

                case (int)SYSTEMINFOR.DRAM_GROUP_2:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_GROUP_2) != "")
                        buildVolTable4();
                    break;

                case (int)SYSTEMINFOR.DRAM_GROUP_3:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_GROUP_3) != "")
                        buildVolTable5();
                    break;

                case (int)SYSTEMINFOR.DRAM_GROUP_4:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_GROUP_4) != "")
                        buildVolTable6();
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_1:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_REF_VALT_1) != "")
                        buildRefVolTable();
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_2:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_REF_VALT_2) != "")
                        buildRefVolTable2();
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_3:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_REF_VALT_3) != "")
                        buildRefVolTable3();
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_4:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_REF_VALT_4) != "")
                        buildRefVolTable4();
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_5:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_REF_VALT_5) != "")
                        buildRefVolTable5();
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_6:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_REF_VALT_6) != "")
                        buildRefVolTable6();
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_7:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_REF_VALT_7) != "")
                        buildRefVolTable7();
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_8:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_REF_VALT_8) != "")
                        buildRefVolTable8();
                    break;


                case (int)SYSTEMINFOR.CORE_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.CORE_VOLTAGE_OFFSET) != "")
                        buildVolOffsetTable1();
                    break;

                case (int)SYSTEMINFOR.CPU_SA_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_SA_VOLTAGE_OFFSET) != "")
                        buildVolOffsetTable2();
                    break;

                case (int)SYSTEMINFOR.IO_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.IO_VOLTAGE_OFFSET) != "")
                        buildVolOffsetTable3();
                    break;

                case (int)SYSTEMINFOR.DRAM_IMC_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_IMC_VOLTAGE_OFFSET) != "")
                        buildVolOffsetTable4();
                    break;

                case (int)SYSTEMINFOR.VCCGT_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.VCCGT_OFFSET) != "")
                        buildVolOffsetTable5();
                    break;

                case (int)SYSTEMINFOR.PLL_OC_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.PLL_OC_VOLTAGE_OFFSET) != "")
                        buildVolOffsetTable6();
                    break;

                case (int)SYSTEMINFOR.CPU_FAN:
                    // Adds 50 strings, from 100 rpm to 5000 rpm in steps of 100.
                    for (int i = 1; i <= 50; i++)
                    {
                        s = (i * 100) + " rpm";
                        csFanThreshold.Add(s);
                    }
                    break;

                case (int)SYSTEMINFOR.CONTROL_FAN1:
                case (int)SYSTEMINFOR.CONTROL_FAN2:
                    // Either fan ID appends the same four levels, in descending order, to the
                    // single csFanCtl list; nothing here clears it.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }
        #endregion
        #region Set/Get Voltage
        /// <summary>
        /// Applies table entry pos of an item to the hardware, with no range check on pos. Each
        /// write is skipped when the item's SystemInfor label is empty, except for the GPIO call
        /// made for the first three DRAM reference items.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_MULITPLIER:
                    if (SystemInfor((int)SYSTEMINFOR.RING_MULITPLIER) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;

                case (int)SYSTEMINFOR.CORE_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.CORE_VOLTAGE) != "")
                        isl95858.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)vt.Vol1[pos]);
                    break;

                //PCIe
                case (int)SYSTEMINFOR.PCIE_GROUP_1:
                    // Vol2ToSMBVal stores 128 for the step the device holds as 0, so 128 is
                    // written as 0; getVol undoes this by reading 0 as 128.
                    if (SystemInfor((int)SYSTEMINFOR.PCIE_GROUP_1) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 128 ? 0 : vt.Vol2ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DRAM_GROUP_1:
                    // Vol3ToSMBVal contains no 128, so this substitution leaves the byte
                    // unchanged.
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_GROUP_1) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 128 ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DRAM_GROUP_2:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_GROUP_2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 128 ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DRAM_GROUP_3:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_GROUP_3) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 128 ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DRAM_GROUP_4:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_GROUP_4) != "")
                    {
                        int indexMin = 0;
                        // The present DRAM_GROUP_4 index is read first so the change can be made
                        // in steps from where the regulator is now.
                        getVol((int)SYSTEMINFOR.DRAM_GROUP_4, ref indexMin, bHWAction: true);
                        // An unknown byte read back ramps from the default entry instead.
                        if (indexMin < 0) indexMin = vt.Vol6ToSMBVal.IndexOf(128);
                        // The value moves at most 5 table indices per write: going from index 60
                        // to pos 72 writes 65, 70 and then 72. A pos equal to the present index
                        // writes once.
                        if (pos >= indexMin)
                        {
                            while (true)
                            {
                                // Each step adds at most 5; once pos is within 5, the target
                                // itself is written and the loop ends.
                                indexMin = pos > (indexMin + 5) ? indexMin + 5 : pos;
                                // Each intermediate byte gets the same 128-to-0 substitution as
                                // the single-write cases.
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[indexMin] == 128 ? 0 : vt.Vol6ToSMBVal[indexMin]);
                                if (pos == indexMin) break;
                            }
                        }
                        else
                        {
                            // Downward ramp: going from 60 to pos 50 writes 55 and then 50.
                            while (true)
                            {
                                indexMin = pos < (indexMin - 5) ? indexMin - 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[indexMin] == 128 ? 0 : vt.Vol6ToSMBVal[indexMin]);
                                if (pos == indexMin) break;
                            }
                        }
                    }
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_1:
                    // The GPIO output is set before the label check, so it happens even when the
                    // write below is skipped.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_REF_VALT_1) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_REF_VALT_2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_3:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_REF_VALT_3) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_4:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_REF_VALT_4) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 128 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_5:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_REF_VALT_5) != "")
                        isl95858.setVolReg((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (int)vt.DDRRef5[pos], (int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT);
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_6:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_REF_VALT_6) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_7:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_REF_VALT_7) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 128 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VALT_8:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_REF_VALT_8) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.CORE_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.CORE_VOLTAGE_OFFSET) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;

                case (int)SYSTEMINFOR.CPU_SA_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_SA_VOLTAGE_OFFSET) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;

                case (int)SYSTEMINFOR.IO_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.IO_VOLTAGE_OFFSET) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;

                case (int)SYSTEMINFOR.DRAM_IMC_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_IMC_VOLTAGE_OFFSET) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;

                case (int)SYSTEMINFOR.VCCGT_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.VCCGT_OFFSET) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;

                case (int)SYSTEMINFOR.PLL_OC_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.PLL_OC_VOLTAGE_OFFSET) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }
        #endregion
        /// <summary>
        /// Returns an item's label, or "1" for a yes/no capability, and an empty string when the
        /// board does not offer the item; the getters, setters and builders test for that before
        /// touching hardware. Several answers depend on whether sMB contains "Z1".
        /// </summary>
        public override String SystemInfor(int info, int index = 0)
        {
            String str = "";
            byte byGet;
            switch ((SYSTEMINFOR)info)
            {
                case SYSTEMINFOR.CHIP_VENDOR: str = "Intel"; break;
                // sMB, inherited from the base class, is returned for both chip items and is
                // tested for "Z1" further down.
                case SYSTEMINFOR.CHIP: str = this.sMB; break;
                case SYSTEMINFOR.SOFTWARE_CHIP_VENDOR: str = "Intel"; break;
                case SYSTEMINFOR.SOFTWARE_CHIP:  str = this.sMB; break;
                case SYSTEMINFOR.SUPERIO_CHIP_VENDOR: str = "Nuvoton"; break;
                case SYSTEMINFOR.SUPERIO_CHIP: str = "NCT6793D"; break;
                // The result is empty when CPU.LockMailBox returns true. Otherwise the label
                // appears only if the last Multiplier entry is 83, so Multiplier must already be
                // filled, because its last element is indexed.
                case SYSTEMINFOR.RING_MULITPLIER: str = CPU.LockMailBox() == true ? "" : vt.Multiplier[vt.Multiplier.Count - 1].Equals(83) ? "Ring Ratio" : ""; break;
                case SYSTEMINFOR.MULTIPLIER: str = "CPU Ratio"; break;
                case SYSTEMINFOR.GFX_MULITPLIER: break;
                // FSB, core voltage, GT voltage and the system temperature alarm are offered only
                // when sMB contains "Z1".
                case SYSTEMINFOR.FSB_SET_GET: str = this.sMB.Contains("Z1") ? "Base Clock (MHz)" : ""; break;
                case SYSTEMINFOR.FSB_SET_GET2: break;
                // "1" here means the item is supported; there is no text label for it.
                case SYSTEMINFOR.FSB_GET: str = "1"; break;
                case SYSTEMINFOR.MEM_RATIO: str = "1"; break;
                case SYSTEMINFOR.MEM_TIMINGS: break;
                case SYSTEMINFOR.CORE_VOLTAGE: str = this.sMB.Contains("Z1") ? "CPU Core voltage" : ""; break;
                // Labels do not follow the slot names: PCIE_GROUP_1 returns SA voltage,
                // DRAM_GROUP_1 IO voltage and DRAM_GROUP_3 PLL OC voltage.
                case SYSTEMINFOR.PCIE_GROUP_1: str = "SA voltage"; break;
                case SYSTEMINFOR.DRAM_GROUP_1: str = "IO voltage"; break;
                case SYSTEMINFOR.DRAM_GROUP_2: break;
                case SYSTEMINFOR.DRAM_GROUP_3: str = "PLL OC voltage"; break;
                case SYSTEMINFOR.DRAM_GROUP_4: str = "DRAM voltage"; break;
                case SYSTEMINFOR.DRAM_REF_VALT: str = "DDR VREF"; break;
                // Items left without a label here skip their table build and their hardware reads
                // and writes, so giving one a label turns on all three.
                case SYSTEMINFOR.DRAM_REF_VALT_1: break;
                case SYSTEMINFOR.DRAM_REF_VALT_2: break;
                case SYSTEMINFOR.DRAM_REF_VALT_3: break;
                case SYSTEMINFOR.DRAM_REF_VALT_4: break;
                case SYSTEMINFOR.DRAM_REF_VALT_5: str = this.sMB.Contains("Z1") ? "GT voltage" : ""; break;
                case SYSTEMINFOR.DRAM_REF_VALT_6: break;
                case SYSTEMINFOR.DRAM_REF_VALT_7: str = "PCH voltage"; break;
                case SYSTEMINFOR.DRAM_REF_VALT_8: str = "ST PLL Voltage"; break;
                // The six offset items return no label, so buildTable skips their tables and their
                // getVol and setVol cases do not touch hardware.
                case SYSTEMINFOR.CORE_VOLTAGE_OFFSET: break;
                case SYSTEMINFOR.CPU_SA_VOLTAGE_OFFSET: break;
                case SYSTEMINFOR.IO_VOLTAGE_OFFSET: break;
                case SYSTEMINFOR.DRAM_IMC_VOLTAGE_OFFSET: break;
                case SYSTEMINFOR.VCCGT_OFFSET: break;
                case SYSTEMINFOR.PLL_OC_VOLTAGE_OFFSET: break;
                case SYSTEMINFOR.CPU_VCC: break;
                case SYSTEMINFOR.DRAM_VCC: str = "DRAM voltage"; break;
                // DRAM_VCCIO returns CPU IO voltage, and CPU_IO_VOLTAGE returns CPU SA voltage.
                case SYSTEMINFOR.DRAM_VCCIO: str = "CPU IO voltage"; break;
                case SYSTEMINFOR.CPU_IO_VOLTAGE: str = "CPU SA voltage"; break;
                case SYSTEMINFOR.CPU_SA_VOLTAGE: break;
                case SYSTEMINFOR.DRAM_CPU_VCCIO: break;
                case SYSTEMINFOR.PCH_VCC: break;
                case SYSTEMINFOR.CPU_FAN:    break;
                case SYSTEMINFOR.CONTROL_FAN1: str = "CPU fan 1"; break;
                case SYSTEMINFOR.CONTROL_FAN2: str = "CPU fan 2"; break;
                case SYSTEMINFOR.CONTROL_FAN3: str = "SYS fan 1"; break;
                case SYSTEMINFOR.CONTROL_FAN4: str = "SYS fan 2"; break;
                case SYSTEMINFOR.CONTROL_FAN5: str = "SYS fan 3"; break;
                case SYSTEMINFOR.ALARM_SIGN: break;
                case SYSTEMINFOR.ALARM_CPU_TEMP: str = "1"; break;        //support the action of temp alert
                case SYSTEMINFOR.ALARM_SYSTEM_TEMP: str = this.sMB.Contains("Z1") ? "1": ""; break;   //support the action of temp alert
                case SYSTEMINFOR.ALARM_PCH_TEMP: str = "1"; break;    //support Temp overtemp alert
                case SYSTEMINFOR.OVERTEMP_RB: str = "CPU";break;
                case SYSTEMINFOR.OVERTEMP_RB2: str = "System"; break;
                case SYSTEMINFOR.OVERTEMP_BEEP: str = ""; break;
                case SYSTEMINFOR.LAN_CHIP_VENDOR: str = "Intel"; break;        //Vendor of LAN Chip
                case SYSTEMINFOR.LAN_CHIP: str = "Realtek"; break;

                case SYSTEMINFOR.BIOS_BACKUP:
                    {
                        // Bit 7 of the value from get_NewBios decides the answer: a byte shifted
                        // right by 7 is 1 only when that bit is set, so 0x80 gives "1" and 0x7F
                        // gives "".
                        byGet = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                        str = ((byGet >> 7) == 1) ? "1" : "";
                        break;
                    }

                case SYSTEMINFOR.BIOS_BACKUP_EMPTY:
                    {
                        byGet = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                        // Masking with 0x40 first leaves only bit 6, so the shift gives 0 or 1;
                        // 0x40 and 0xC0 both give "1".
                        byGet = (byte)(byGet & 0x40);
                        str = ((byGet >> 6) == 1) ? "1" : "";
                        break;
                    }
            }
            return str;
        }
    }
}
