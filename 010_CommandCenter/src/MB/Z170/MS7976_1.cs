/*
 * Reads and writes one mainboard's voltage settings by table index. It builds lookup tables that
 * pair each selectable voltage with the raw code its regulator or SMBus device takes, reads
 * current settings into cached fields, and writes new ones. The constructor fills the tables in
 * parallel through buildTable, and getVol, setVol, getVolDefault and the warning helpers index
 * those lists in vt. Voltages are integers where 100000 stands for 1.0 in getVol's float result.
 * An empty string from SystemInfor switches off that item's table building and hardware access.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

namespace CommandCenter.MB.Z170
{
    /// <summary>
    /// The vt tables and the m_ cache fields used throughout are inherited from Mainboard, since
    /// this class declares neither; every method below reads or writes those shared lists and
    /// fields rather than keeping its own copies.
    /// </summary>
    class MS7976_1 : Mainboard
    {
        //Declare internal value
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// The FSB bounds are compared with FSB table entries unscaled: an entry of 104 or 96
            /// warns, anything from 97 through 103 does not.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,
            Vol1_Upper = 136000,
            Vol1_Lower = 0000,
            Vol2_Upper = 121000,
            Vol2_Lower = 0000,
            Vol3_Upper = 116000,
            Vol3_Lower = 0000,
            Vol4_Upper = 131000,
            Vol4_Lower = 0000,
            Vol5_Upper = 131000,
            Vol5_Lower = 0000,
            Vol6_Upper = 141000,
            Vol6_Lower = 0000,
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
            /// Offset limits use the VolOffset tables' scale, where each index adds 100, so 5000 is
            /// reached at index 50, 10000 at index 100 and 20000 at index 200.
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
        /// Each regulator is reached by a _SLV address plus the matching _PORT number, passed
        /// together to the SMBus and chip helpers. Several members share a value, which a C# enum
        /// allows, so the same address on another port reaches a different output. The port members
        /// are small integers kept in the same enum as the addresses.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0XD2,

            VOL1_SLV = 0X80,
            VOL1_PORT = 0,

            VOL2_SLV = 0X20,
            VOL2_PORT = 1,

            VOL3_SLV = 0X20,
            VOL3_PORT = 2,

            VOL4_SLV = 0X2A,
            VOL4_PORT = 2,

            VOL5_SLV = 0X26,
            VOL5_PORT = 3,

            VOL6_SLV = 0X42,
            VOL6_PORT = 1,

            /// <summary>
            /// REFVOL2 and REFVOL3 are also read by the DRAM voltage case of setVol, which saves
            /// both channel settings before the DDRRef2 table is rebuilt.
            /// </summary>
            REFVOL1_SLV = 0X28,
            REFVOL1_PORT = 3,
            
            REFVOL2_SLV = 0X28,
            REFVOL2_PORT = 1,
            
            REFVOL3_SLV = 0X28,
            REFVOL3_PORT = 2,
            
            REFVOL4_SLV = 0X2A,
            REFVOL4_PORT = 1,
            
            REFVOL5_SLV = 0X80,
            REFVOL5_PORT = 1,
            
            REFVOL6_SLV = 0X2A,
            REFVOL6_PORT = 3,
            
            REFVOL7_SLV = 0X26,
            REFVOL7_PORT = 2,

            REFVOL8_SLV = 0X20,
            REFVOL8_PORT = 3,

            HW_MONITOR2 = 0X5C,
            HW_MONITOR3 = 0X5A
            
        }

        //Declare local variable
        private Boolean bBuildVol6 = false;

        /// <summary>
        /// Guards buildVolTable6 together with the bBuildVol6 flag. The constructor's parallel loop
        /// can reach Vol6 from two indices, the DRAM voltage item and buildRefVolTable2, and the
        /// lock makes the first caller fill the list while the second finds it already marked as
        /// built.
        /// </summary>
        private readonly object thisLock = new object();


        //Create Construction
        public MS7976_1()
        {


            // Runs buildTable for indices 0 through 27 on pool threads in no fixed order;
            // Parallel.For returns only after every iteration ends, so the tables are complete
            // when the constructor returns. An exception in any iteration comes out of the
            // constructor wrapped in an AggregateException.
            Parallel.For(0, 28, i =>
            {
                // The cast turns the loop index into its SYSTEMINFOR name for the log; lines from
                // different iterations may appear in any order.
                Class_LogMessage.WriteLog("Motherboard-" + ((SYSTEMINFOR)i).ToString(), false);
                buildTable(i);
            });
        }

        #region Overide Function

        /// <summary>
        /// Get system voltage
        /// </summary>
        /// <param name="Vol">Voltage type</param>
        /// <param name="pos1">Voltage position index</param>
        /// <param name="bHWAction">true:read hardware. false:from database</param>
        /// <returns>voltage</returns>
        override public float getVol(int Vol, ref int pos1, Boolean bHWAction = false)
        {
            // The switch below leaves a raw value here in table scale, and the last line divides
            // it by 100000, so a cached 120000 comes back as 1.2.
            float retValue = 0;
            int i = 0;
            Byte bValue = 0;

            // pos1 is cleared first so it stays 0 whenever no hardware read happens: bHWAction
            // false, an empty SystemInfor label, or an unlisted Vol. After a read it holds the
            // table index, or -1 when List.IndexOf finds no match.
            pos1 = 0;
            switch (Vol)
            {
                #region case 3 : refclk base clock
                case (int)SYSTEMINFOR.REF_CLK:
                    // Ring ratio item: a hardware read turns the current ratio into its RingRatio
                    // index; SystemInfor(3) here depends on vt.Multiplier already holding entries.
                    if (bHWAction && SystemInfor(3) != "")
                    {
                        float ratio = this.getRingsetMutilper(true);
                        // Ratios 0 and 83 are looked up as -1 rather than by value, so both
                        // resolve to wherever RingRatio holds -1, or to -1 when it holds none.
                        float buffer = (ratio == 0 || ratio == 83) ? -1 : ratio;
                        pos1 = vt.RingRatio.IndexOf(buffer);
                    }

                    // This item returns the index itself, which then goes through the same final
                    // division as the voltages: index 12 comes back as 0.00012.
                    retValue = pos1;
                    break;
                #endregion
                #region case 6 : CPU voltage
                case (int)SYSTEMINFOR.CPU_VOLTAGE:
                    // With bHWAction false the m_Vol1 cached by an earlier read is returned
                    // unchanged, the pattern every case below follows.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VOLTAGE) != "")
                    {
                        // The result of getVolReg is matched directly against Vol1 entries, the
                        // same scale setVol hands to setVolReg; a value off the 500-step grid
                        // leaves pos1 at -1 but is still cached and returned.
                        m_Vol1 = isl95858.getVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV,(int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                        pos1 = vt.Vol1.IndexOf(m_Vol1);
                    }

                    retValue = m_Vol1;
                    break;
                #endregion
                #region case 7 : SA voltage
                case (int)SYSTEMINFOR.SYSTEM_V2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTEM_V2) != "")
                    {
                        // The SMBus byte becomes an index through Vol2ToSMBVal, and that index
                        // selects the voltage from Vol2; the two lists are built side by side, so
                        // equal positions belong together.
                        bValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));

                        // Vol2ToSMBVal holds 128 but not 0, so a raw 0 is read as 128, the 105000
                        // entry at index 45; setVol writes 0 when it meets that 128, so reading
                        // and writing agree.
                        if (bValue == 0)
                            bValue = 0x80;

                        pos1 = vt.Vol2ToSMBVal.IndexOf(bValue);

                        // An unknown byte gives -1, which this bound check catches; m_Vol2 then
                        // keeps its previous value while pos1 reports -1.
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }

                    retValue = m_Vol2;
                    break;
                #endregion
                #region case 8 : IO voltage
                case (int)SYSTEMINFOR.SYSTEM_V3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTEM_V3) != "")
                    {
                        bValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));

                        // Vol3's code table runs 163 down to 129 and then 0 up to 105, holding 0
                        // but not 0x80, so a raw 0x80 is read as 0, the 95000 entry at index 35.
                        if (bValue == 0x80)
                            bValue = 0;

                        pos1 = vt.Vol3ToSMBVal.IndexOf(bValue);


                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }

                    retValue = m_Vol3;
                    break;
                #endregion
                #region case 9 : PLL voltage
                case (int)SYSTEMINFOR.SYSTEM_V4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTEM_V4) != "")
                    {
                        bValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));

                        // A raw 0x80 is read as 0, which sits at index 40 of Vol4ToSMBVal and
                        // stands for 100000.
                        if (bValue == 0x80)
                            bValue = 0;

                        pos1 = vt.Vol4ToSMBVal.IndexOf(bValue);

                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }

                    retValue = m_Vol4;
                    break;
                #endregion
                #region case 10 : PLL OC voltage
                case (int)SYSTEMINFOR.SYSTEM_V5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTEM_V5) != "")
                    {
                        bValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));

                        // A raw 0x80 is read as 0, index 60 of Vol5ToSMBVal, which stands for
                        // 120000.
                        if (bValue == 0x80)
                            bValue = 0;

                        pos1 = vt.Vol5ToSMBVal.IndexOf(bValue);

                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }

                    retValue = m_Vol5;
                    break;
                #endregion
                #region case 11 : DRAM voltage
                case (int)SYSTEMINFOR.SYSTEM_V6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTEM_V6) != "")
                    {
                        // The register value is multiplied by 100 into table scale; setVol divides
                        // Vol6 entries by 100 on the way out, so a register value of 1200 becomes
                        // 120000 here.
                        m_Vol6 = pv3203.getVolReg((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV) * 100;
                        // The reading is snapped to the Vol6 entry that GetVoltageDiscount ranks
                        // first against it, so m_Vol6 holds an entry of the table and the IndexOf
                        // below finds it; First throws InvalidOperationException if Vol6 is empty.
                        m_Vol6 = vt.Vol6.OrderBy(p => GetVoltageDiscount(m_Vol6, p)).First();

                        pos1 = vt.Vol6.IndexOf(m_Vol6);
                    }

                    retValue = m_Vol6;
                    break;
                #endregion
                #region case 13 : DRAM VPP
                case (int)SYSTEMINFOR.DDR_REF1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_REF1) != "")
                    {
                        bValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));

                        // DDRRefToSMBVal runs 254 down to 129 and then 0 up to 127, with no 128,
                        // so a raw 128 is read as 0, the 250000 entry at index 126.
                        if (bValue == 128)
                            bValue = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(bValue);

                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];

                    }

                    retValue = m_RefVol1;
                    break;
                #endregion
                #region case 14 : CH_A REF voltage
                case (int)SYSTEMINFOR.DDR_REF2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_REF2) != "")
                    {
                        bValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));

                        // The channel table uses 128 for its midpoint entry, so a raw 0 is read as
                        // 128; with DRAM at 120000 that is index 96, whose value 60000 is half the
                        // DRAM voltage.
                        if (bValue == 0)
                            bValue = 128;


                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(bValue);

                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }

                    retValue = m_RefVol2;
                    break;
                #endregion
                #region case 15 : CH_B REF voltage
                case (int)SYSTEMINFOR.DDR_REF3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_REF3) != "")
                    {
                        // Channel B is decoded with the same DDRRef2 lists as channel A, the lists
                        // buildRefVolTable2 rebuilds whenever the DRAM voltage changes.
                        bValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));

                        if (bValue == 0)
                            bValue = 128;


                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(bValue);

                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }

                    retValue = m_RefVol3;
                    break;
                #endregion
                #region case 16 : ST voltage
                case (int)SYSTEMINFOR.DDR_REF4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_REF4) != "")
                    {
                        bValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));

                        // Same layout as Vol4: a raw 0x80 is read as 0, index 40, which stands for
                        // 100000.
                        if (bValue == 0x80)
                            bValue = 0;

                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(bValue);

                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];

                    }

                    retValue = m_RefVol4;
                    break;
                #endregion
                #region case 17 : GT voltage
                case (int)SYSTEMINFOR.DDR_REF5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_REF5) != "")
                    {
                        // Like the CPU voltage item, the value from getVolReg is matched directly
                        // against DDRRef5 entries, which step by 500 after a leading -1.
                        m_RefVol5 = isl95858.getVolReg((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV,(int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT);
                        pos1 = vt.DDRRef5.IndexOf(m_RefVol5);

                    }

                    retValue = m_RefVol5;
                    break;
                #endregion
                #region case 18 : ST V6 voltage
                case (int)SYSTEMINFOR.DDR_REF6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_REF6) != "")
                    {
                        bValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));

                        // A raw 0x80 is read as 0, index 40 of DDRRef6ToSMBVal, the 100000 entry.
                        if (bValue == 0x80)
                            bValue = 0;

                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(bValue);

                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];

                    }

                    retValue = m_RefVol6;
                    break;
                #endregion
                #region case 19 : PCH voltage
                case (int)SYSTEMINFOR.DDR_REF7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_REF7) != "")
                    {
                        bValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));

                        // A raw 0x80 is read as 0, index 40 of DDRRef7ToSMBVal, the 100000 entry.
                        if (bValue == 0x80)
                            bValue = 0;

                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(bValue);

                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }

                    retValue = m_RefVol7;
                    break;
                #endregion
                #region case 20 : PCH CLK voltage
                case (int)SYSTEMINFOR.DDR_REF8:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_REF8) != "")
                    {
                        bValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));

                        // A raw 0x80 is read as 0, index 40 of DDRRef8ToSMBVal, the 100000 entry.
                        if (bValue == 0x80)
                            bValue = 0;

                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(bValue);

                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }

                    retValue = m_RefVol8;
                    break;
                #endregion
                #region case 23 :
                case (int)SYSTEMINFOR.SYSTEM_V2_OFFSET:
                    // SystemInfor returns an empty string for all six offset items, so none of
                    // these hardware reads runs on this board and the cached offset is returned
                    // with pos1 at 0.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTEM_V2_OFFSET) != "")
                    {
                        // The offset channel numbers are 0 here, 2 for SYSTEM_V3_OFFSET, 1 for
                        // SYSTEM_V4_OFFSET, then 3, 4 and 5; setVol passes the same numbers to
                        // setVolOffset, so a value written through one path is read back through
                        // the other.
                        m_VolOffset1 = getVolOffset(0);

                        // The offset is cast to int for the lookup; VolOffset entries step by 100,
                        // so an offset of 1500 gives index 15.
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }

                    retValue = m_VolOffset1;
                    break;
                #endregion
                #region case 24:
                case (int)SYSTEMINFOR.SYSTEM_V3_OFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTEM_V3_OFFSET) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);

                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }

                    retValue = m_VolOffset2;
                    break;
                #endregion
                #region case 25 :
                case (int)SYSTEMINFOR.SYSTEM_V4_OFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTEM_V4_OFFSET) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);

                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }

                    retValue = m_VolOffset3;
                    break;
                #endregion
                #region case 26:
                case (int)SYSTEMINFOR.SYSTEM_V5_OFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTEM_V5_OFFSET) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);

                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }

                    retValue = m_VolOffset4;
                    break;
                #endregion
                #region case 27 :
                case (int)SYSTEMINFOR.SYSTEM_V6_OFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTEM_V6_OFFSET) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);

                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }

                    retValue = m_VolOffset5;
                    break;
                #endregion
                #region case 28 :
                case (int)SYSTEMINFOR.DDR_REF2_OFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_REF2_OFFSET) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);

                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }

                    retValue = m_VolOffset6;
                    break;
                #endregion            
                #region case 38 : GT voltage
                case (int)SYSTEMINFOR.HW_V1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_V1) != "")
                    {
                        // HW_V1 takes a single reading with no retry, unlike the items below.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    // Multiplying by 100 before the shared division by 100000 gives a net scale of
                    // one thousandth: a reading of 1200 returns 1.2.
                    retValue = (float)m_HWVol1 * 100;
                    break;
                #endregion
                #region case 39 : DRAM voltage
                case (int)SYSTEMINFOR.HW_V2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_V2) != "")
                    {
                        i = 0;
                        // Retries while the reading is zero or negative. Reads happen at i = 0
                        // through 6, and the break after the seventh read ends the loop whatever
                        // it returned, so a value of 0 or below can still be cached.
                        do
                        {
                            // This reading is doubled before caching, as is HW_V5's; a raw 600
                            // therefore reports 1.2.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (i > 5) break;
                            i++;
                        }
                        while (m_HWVol2 <= 0);
                    }

                    retValue = (float)m_HWVol2 * 100;
                    break;
                #endregion
                #region case 40 : CPU IO voltage
                case (int)SYSTEMINFOR.HW_V3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_V3) != "")
                    {
                        // Same bounded retry as HW_V2, at most seven reads, but the reading is
                        // cached without doubling.
                        i = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5) break;
                            i++;
                        }
                        while (m_HWVol3 <= 0);
                    }

                    retValue = (float)m_HWVol3 * 100;
                    break;
                #endregion
                #region case 41 : CPU SA voltage
                case (int)SYSTEMINFOR.HW_V4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_V4) != "")
                    {
                        // Same bounded retry of at most seven reads; a reading of 1050 reports
                        // 1.05.
                        i = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                            if (i > 5) break;
                            i++;
                        }
                        while (m_HWVol4 <= 0);
                    }

                    retValue = (float)m_HWVol4 * 100;
                    break;
                #endregion
                #region case 42 :
                case (int)SYSTEMINFOR.HW_V5:
                    // SystemInfor returns an empty string for HW_V5, HW_V6 and HW_V7, so these
                    // loops do not run and their cached fields are returned.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_V5) != "")
                    {
                        i = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                            if (i > 5) break;
                            i++;
                        }
                        while (m_HWVol5 <= 0);
                    }

                    retValue = (float)m_HWVol5 * 100;
                    break;
                #endregion
                #region case 43 :
                case (int)SYSTEMINFOR.HW_V6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_V6) != "")
                    {
                        i = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5) break;
                            i++;
                        }
                        while (m_HWVol6 <= 0);
                    }
                    retValue = (float)m_HWVol6 * 100;
                    break;
                #endregion
                #region case 44 :
                case (int)SYSTEMINFOR.HW_V7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_V7) != "")
                    {
                        i = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5) break;
                            i++;
                        }
                        while (m_HWVol7 <= 0);
                    }

                    retValue = (float)m_HWVol7 * 100;
                    break;
                #endregion
                // Any other Vol leaves retValue at 0, so the call returns 0 with pos1 at 0.
                default:
                    break;
            }
            return retValue / 100000;
        }

        /// <summary>
        /// Get system default voltage
        /// </summary>
        /// <param name="Vol">Voltage type</param>
        /// <returns>default voltage</returns>
        override public double getVolDefault(int Vol)
        {

            // Returns a table index rather than a voltage, or -1 when the item is unhandled or its
            // default value is missing from the table; every branch stores a whole number though
            // the type is double.
            double ret = -1;
            switch (Vol)
            {
                #region case 3 : refclk base clock
                case (int)SYSTEMINFOR.REF_CLK:

                    float buffer = 0;
                    // The ring multiplier is truncated to int; 0 and 83 give index 0, and any
                    // other ratio is looked up by value in RingRatio.
                    buffer = getDefaultRingMutilper();
                    if ((int)buffer == 0 || (int)buffer == 83)
                    {
                        ret = 0;
                    }
                    else
                    {
                        ret = vt.RingRatio.IndexOf((int)buffer);
                    }

                    break;
                #endregion
                case (int)SYSTEMINFOR.CPU_MULTIPLIER:

                    int maxRatio = 0;
                    int minRatio = 0;
                    // The default is the index of the maximum non-turbo ratio in Multiplier, -1 if
                    // that ratio is missing from it.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref maxRatio, ref minRatio);

                    ret = vt.Multiplier.IndexOf((int)maxRatio);
                    break;
                #region case 0 : iGPU frequency
                case (int)SYSTEMINFOR.GPU_MULTIPLIER:
                    // SystemInfor(1) always answers "1", so the memory read always runs; the value
                    // read is looked up as is in GPURatio, and a value missing from it returns -1.
                    if (SystemInfor(1) != "")
                    {
                        int readValue = 0;
                        readValue = Class_PELRAVELCommService.readMemory(0xFEE250C8);
                        ret = Convert.ToDouble(vt.GPURatio.IndexOf(readValue));

                    }
                    break;
                #endregion
                #region case 6 : CPU voltage
                case (int)SYSTEMINFOR.CPU_VOLTAGE:
                    // buildVolTable1 puts -1 first, so once Vol1 is built this always takes the
                    // else branch and returns index 0, the -1 entry; Vol1[0] throws if the table
                    // is empty.
                    if (vt.Vol1[0] >= 0)
                        ret = vt.Vol1.IndexOf((Int64)120000);
                    else
                        ret = vt.Vol1.IndexOf((Int64)(-1));

                    break;

                #endregion
                #region case 7 : SA voltage
                case (int)SYSTEMINFOR.SYSTEM_V2:

                    // 128 sits at index 45 of Vol2ToSMBVal, the 105000 entry, the same code getVol
                    // reports for a raw 0.
                    ret = vt.Vol2ToSMBVal.IndexOf(0x80);
                    break;
                #endregion
                #region case 8 : IO voltage
                case (int)SYSTEMINFOR.SYSTEM_V3:

                    // 0 sits at index 35 of Vol3ToSMBVal, the 95000 entry.
                    ret = vt.Vol3ToSMBVal.IndexOf(0x00);
                    break;
                #endregion
                #region case 9 : PLL voltage
                case (int)SYSTEMINFOR.SYSTEM_V4:

                    // 0 sits at index 40 of Vol4ToSMBVal, the 100000 entry.
                    ret = vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;
                #endregion
                #region case 10 : PLL OC voltage
                case (int)SYSTEMINFOR.SYSTEM_V5:

                    // 0 sits at index 60 of Vol5ToSMBVal, the 120000 entry.
                    ret = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                #endregion
                #region case 11 : DRAM voltage
                case (int)SYSTEMINFOR.SYSTEM_V6:

                    // Vol6 starts at 60000 with no -1 entry, so this looks up 120000, found at
                    // index 60 because it lies on the 1000-step grid.
                    if (vt.Vol6[0] >= 0)
                        ret = vt.Vol6.IndexOf((Int64)120000);
                    else
                        ret = vt.Vol6.IndexOf((Int64)(-1));


                    break;
                #endregion
                #region case 13 : DRAM VPP
                case (int)SYSTEMINFOR.DDR_REF1:
                    // 0 sits at index 126 of DDRRefToSMBVal, the 250000 entry.
                    ret = vt.DDRRefToSMBVal.IndexOf(0x00);

                    break;
                #endregion
                #region case 14 : CH_A REF voltage
                case (int)SYSTEMINFOR.DDR_REF2:

                    // 128 is the first code of the second run in buildRefVolTable2, at index
                    // maxCount: 96 when DRAM is at 120000, with a value of half the DRAM voltage.
                    ret = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                #endregion
                #region case 15 : CH_B REF voltage
                case (int)SYSTEMINFOR.DDR_REF3:

                    // Channel B's default uses the channel A code table, the same index as
                    // DDR_REF2.
                    ret = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                #endregion
                #region case 16 : ST voltage
                case (int)SYSTEMINFOR.DDR_REF4:

                    // 0 sits at index 40 of DDRRef4ToSMBVal, the 100000 entry.
                    ret = vt.DDRRef4ToSMBVal.IndexOf(0x00);
                    break;
                #endregion
                #region case 17 : GT voltage
                case (int)SYSTEMINFOR.DDR_REF5:
                    // DDRRef5 also begins with -1, so once built this returns index 0.
                    if (vt.DDRRef5[0] >= 0)
                        ret = vt.DDRRef5.IndexOf((Int64)100000);
                    else
                        ret = vt.DDRRef5.IndexOf((Int64)(-1));

                    break;
                #endregion
                #region case 18 : ST V6 voltage
                case (int)SYSTEMINFOR.DDR_REF6:

                    // 0 sits at index 40 of DDRRef6ToSMBVal, the 100000 entry.
                    ret = vt.DDRRef6ToSMBVal.IndexOf(0x00);
                    break;
                #endregion
                #region case 19 : PCH voltage
                case (int)SYSTEMINFOR.DDR_REF7:

                    // 0 sits at index 40 of DDRRef7ToSMBVal, the 100000 entry.
                    ret = vt.DDRRef7ToSMBVal.IndexOf(0x00);
                    break;
                #endregion
                #region case 20 : PCH CLK voltage
                case (int)SYSTEMINFOR.DDR_REF8:

                    // 0 sits at index 40 of DDRRef8ToSMBVal, the 100000 entry.
                    ret = vt.DDRRef8ToSMBVal.IndexOf(0x00);
                    break;
                #endregion
                #region case 23
                case (int)SYSTEMINFOR.SYSTEM_V2_OFFSET:

                    // SystemInfor returns an empty string for all six offset items, so buildTable
                    // leaves their tables unfilled; VolOffset2 is then empty and each of these
                    // offset lookups returns -1.
                    ret = vt.VolOffset2.IndexOf((Int64)0000);
                    break;
                #endregion
                #region case 24
                case (int)SYSTEMINFOR.SYSTEM_V3_OFFSET:

                    ret = vt.VolOffset2.IndexOf((Int64)0000);
                    break;
                #endregion
                #region case 25
                case (int)SYSTEMINFOR.SYSTEM_V4_OFFSET:

                    ret = vt.VolOffset2.IndexOf((Int64)0000);
                    break;
                #endregion

                #region case 26
                case (int)SYSTEMINFOR.SYSTEM_V5_OFFSET:

                    ret = vt.VolOffset2.IndexOf((Int64)0000);
                    break;
                #endregion
                #region case 27
                case (int)SYSTEMINFOR.SYSTEM_V6_OFFSET:

                    ret = vt.VolOffset2.IndexOf((Int64)0000);
                    break;
                #endregion
                #region case 28
                case (int)SYSTEMINFOR.DDR_REF2_OFFSET:

                    ret = vt.VolOffset2.IndexOf((Int64)0000);
                    break;
                #endregion
                default:
                    break;
            }


            return ret;

        }
        /// <summary>
        /// Check level
        /// </summary>
        /// <param name="pos">Voltage index number</param>
        /// <param name="Vtype">Voltage type</param>
        /// <returns>true:warning,  false is safe</returns>
        override public bool IsWarningLevel(int pos, int Vtype)
        {
            // pos must be a valid index into the item's table; the indexer throws otherwise,
            // including for a -1 that getVol can report. Unlisted types return false.
            bool ret = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB_CLOCK:
                    // FSB warns outside 97 through 103 on either side.
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.CPU_VOLTAGE:
                    // Voltage items warn at or above the Upper limit only, so Vol1's -1 entry
                    // never warns. Vol1 reaches 136000 at index 1 + 76000 / 500 = 153, so 153 and
                    // every higher index warn.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.SYSTEM_V2:
                    // Vol2 reaches 121000 at index 45 + 16 = 61; index 60 is 120000 and does not
                    // warn.
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.SYSTEM_V3:
                    // Vol3 reaches 116000 at index 35 + 21 = 56.
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.SYSTEM_V4:
                    // Vol4 reaches 131000 at index 40 + 31 = 71.
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.SYSTEM_V5:
                    // Vol5 reaches 131000 at index 60 + 11 = 71.
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.SYSTEM_V6:

                    // Vol6 reaches 141000 at index 81.
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.DDR_REF1:
                    // DDRRef reaches 281000 at index 126 + 31 = 157.
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.DDR_REF2:
                    // The index where DDRRef2 reaches 81000 moves whenever buildRefVolTable2
                    // rebuilds the table for a new DRAM voltage; with DRAM at 120000 it is 96 + 42
                    // = 138.
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.DDR_REF3:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol3_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.DDR_REF4:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.DDR_REF5:
                    // DDRRef5 reaches 136000 at index 153, as Vol1 does, since both tables share
                    // one layout.
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.DDR_REF6:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.DDR_REF7:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.DDR_REF8:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.SYSTEM_V2_OFFSET:
                    // Offset entries step by 100, so VolOffset2 reaches 5000 at index 50,
                    // VolOffset3 reaches 10000 at index 100 and VolOffset4 reaches 20000 at index
                    // 200.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.SYSTEM_V3_OFFSET:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.SYSTEM_V4_OFFSET:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.SYSTEM_V5_OFFSET:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.SYSTEM_V6_OFFSET:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.DDR_REF2_OFFSET:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        ret = true;
                    break;
                default:
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Get voltage threshold
        /// </summary>
        /// <param name="Vtype">Voltage type</param>
        /// <param name="minIndex">Receive voltage minmum index</param>
        /// <param name="maxIndex">Receive voltage maxmum index</param>
        override public void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            // For each voltage item minIndex is 0 and maxIndex is the index of the entry that
            // GetVoltageDiscount ranks first against the item's Upper limit, written below as a
            // literal matching VOLTAGE_THRESHOLD. Unlisted types leave both ref arguments
            // unchanged.
            int buffer = 0;
            Boolean first = true;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB_CLOCK:
                    // FSB uses exact matches of 97 and 103, falling back to the first and last
                    // index when a bound is missing from the table.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : (vt.FSB.Count() - 1);
                    break;
                case (int)SYSTEMINFOR.CPU_VOLTAGE:
                    first = true;
                    // OrderBy(...).First() picks the best-ranked entry and throws
                    // InvalidOperationException on an empty table; the entry is cast to int and
                    // looked up again, so if an exact match ranks first this gives index 153.
                    buffer = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount(136000, p)).First();
                    // A miss here gives maxIndex 0 for voltage items, whereas the offset items
                    // below fall back to the last index.
                    if (vt.Vol1.IndexOf(buffer) > -1)
                        maxIndex = vt.Vol1.IndexOf(buffer);
                    else
                        maxIndex = 0;
                    first = false;
                    minIndex = 0;

                    break;
                case (int)SYSTEMINFOR.SYSTEM_V2:
                    first = true;
                    // If the exact value ranks first, 121000 is index 61 of Vol2.
                    buffer = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount(121000, p)).First();
                    if (vt.Vol2.IndexOf(buffer) > -1)
                        maxIndex = vt.Vol2.IndexOf(buffer);
                    else
                        maxIndex = 0;
                    first = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.SYSTEM_V3:
                    first = true;
                    // If the exact value ranks first, 116000 is index 56 of Vol3.
                    buffer = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount(116000, p)).First();
                    if (vt.Vol3.IndexOf(buffer) > -1)
                        maxIndex = vt.Vol3.IndexOf(buffer);
                    else
                        maxIndex = 0;
                    first = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.SYSTEM_V4:
                    first = true;
                    // If the exact value ranks first, 131000 is index 71 of Vol4.
                    buffer = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                    if (vt.Vol4.IndexOf(buffer) > -1)
                        maxIndex = vt.Vol4.IndexOf(buffer);
                    else
                        maxIndex = 0;
                    first = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.SYSTEM_V5:
                    first = true;
                    // If the exact value ranks first, 131000 is index 71 of Vol5.
                    buffer = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                    if (vt.Vol5.IndexOf(buffer) > -1)
                        maxIndex = vt.Vol5.IndexOf(buffer);
                    else
                        maxIndex = 0;
                    first = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.SYSTEM_V6:
                    first = true;
                    // If the exact value ranks first, 141000 is index 81 of Vol6.
                    buffer = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount(141000, p)).First();
                    if (vt.Vol6.IndexOf(buffer) > -1)
                        maxIndex = vt.Vol6.IndexOf(buffer);
                    else
                        maxIndex = 0;
                    first = false;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DDR_REF1:
                    first = true;
                    // If the exact value ranks first, 281000 is index 157 of DDRRef.
                    buffer = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount(281000, p)).First();
                    if (vt.DDRRef.IndexOf(buffer) > -1)
                        maxIndex = vt.DDRRef.IndexOf(buffer);
                    else
                        maxIndex = 0;
                    first = false;
                    minIndex = 0;

                    break;
                case (int)SYSTEMINFOR.DDR_REF2:
                case (int)SYSTEMINFOR.DDR_REF3:
                    first = true;
                    // Both channels share the DDRRef2 table and the 81000 limit; with DRAM at
                    // 120000 an exact match is index 138.
                    buffer = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount(81000, p)).First();
                    if (vt.DDRRef2.IndexOf(buffer) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(buffer);
                    else
                        maxIndex = 0;
                    first = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDR_REF4:
                    first = true;
                    // If the exact value ranks first, 131000 is index 71 of DDRRef4.
                    buffer = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                    if (vt.DDRRef4.IndexOf(buffer) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(buffer);
                    else
                        maxIndex = 0;
                    first = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDR_REF5:
                    first = true;
                    // DDRRef5 has Vol1's layout, so 136000 is index 153 if the exact value ranks
                    // first.
                    buffer = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(136000, p)).First();
                    if (vt.DDRRef5.IndexOf(buffer) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(buffer);
                    else
                        maxIndex = 0;
                    first = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDR_REF6:
                    first = true;
                    // If the exact value ranks first, 131000 is index 71 of DDRRef6.
                    buffer = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                    if (vt.DDRRef6.IndexOf(buffer) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(buffer);
                    else
                        maxIndex = 0;
                    first = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDR_REF7:
                    first = true;
                    // If the exact value ranks first, 121000 is index 61 of DDRRef7.
                    buffer = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount(121000, p)).First();
                    if (vt.DDRRef7.IndexOf(buffer) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(buffer);
                    else
                        maxIndex = 0;
                    first = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDR_REF8:
                    first = true;
                    // If the exact value ranks first, 131000 is index 71 of DDRRef8.
                    buffer = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                    if (vt.DDRRef8.IndexOf(buffer) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(buffer);
                    else
                        maxIndex = 0;
                    first = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.SYSTEM_V2_OFFSET:
                case (int)SYSTEMINFOR.SYSTEM_V3_OFFSET:
                    first = true;
                    // Both items here rank VolOffset1 against 5000, index 50 when the table is
                    // built.
                    buffer = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount(5000, p)).First();
                    if (vt.VolOffset1.IndexOf(buffer) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(buffer);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    first = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.SYSTEM_V4_OFFSET:
                    first = true;
                    // 10000 sits at index 100 of VolOffset3 when the table is built.
                    buffer = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount(10000, p)).First();
                    if (vt.VolOffset3.IndexOf(buffer) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(buffer);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    first = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.SYSTEM_V5_OFFSET:
                case (int)SYSTEMINFOR.SYSTEM_V6_OFFSET:
                case (int)SYSTEMINFOR.DDR_REF2_OFFSET:
                    first = true;
                    // Three items share VolOffset4 and the 20000 limit, index 200 when the table
                    // is built.
                    buffer = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount(20000, p)).First();
                    if (vt.VolOffset4.IndexOf(buffer) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(buffer);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    first = false;
                    minIndex = 0;
                    break;
                default:
                    break;
            }

        }
        #endregion

        #region Build Table
        /// <summary>
        /// Fills Vol1 with -1 followed by 60000 to 230000 in steps of 500, 342 entries in all. The
        /// loop stops on exact equality with end, which it reaches because 170000 is a whole number
        /// of 500 steps; an end off that grid would never stop the loop.
        /// </summary>
        private void buildVolTable1()
        {
            Int64 start = 60000;
            Int64 end = 230000;
            Int64 current = 0;
            int count = 0;
            // The leading -1 takes index 0, which getVolDefault returns as the CPU voltage
            // default.
            vt.Vol1.Add(-1);

            do
            {
                current = start + 500 * count;
                vt.Vol1.Add(current);
                count++;
            }
            while (current != end);

        }
        /// <summary>
        /// Builds 141 code and voltage pairs in 1000 steps: codes 45 down to 1 give 60000 to
        /// 104000, then codes 128 up to 223 give 105000 to 200000. Integer multiplication runs
        /// before division, so 44000 / 44 yields exactly 1000 per code.
        /// </summary>
        private void buildVolTable2()
        {
            for (int i = 45; i > 0; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                // Example: code 40 is 60000 + 5 × 1000 = 65000, at index 5.
                vt.Vol2.Add(60000 + (Math.Abs(i - 45) * 44000 / 44));
            }

            for (int i = 128; i <= 223; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                // Example: code 150 is 105000 + 22 × 1000 = 127000, at index 45 + 22 = 67.
                vt.Vol2.Add(105000 + (Math.Abs(i - 128) * 95000 / 95));
            }
        }
        /// <summary>
        /// Codes 163 down to 129 cover 60000 to 94000, then codes 0 to 105 cover 95000 to 200000:
        /// 141 entries in 1000 steps.
        /// </summary>
        private void buildVolTable3()
        {
            for (int i = 163; i >= 129; i--) // 163 ~ 129
            {
                vt.Vol3ToSMBVal.Add(i);

                vt.Vol3.Add(60000 + (Math.Abs(i - 163) * 34000 / 34));
            }

            for (int i = 0; i <= 105; i++) //0~105
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000 + (Math.Abs(i) * 105000 / 105));
            }
        }
        /// <summary>
        /// Codes 168 down to 129 cover 60000 to 99000, then codes 0 to 100 cover 100000 to 200000:
        /// 141 entries in 1000 steps.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 168; i >= 129; i--) // 168~129
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + (Math.Abs(i - 168) * 39000 / 39));
            }

            for (int i = 0; i <= 100; i++) //0~100
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + (Math.Abs(i) * 100000 / 100));
            }
        }
        /// <summary>
        /// Codes 188 down to 129 cover 60000 to 119000, then codes 0 to 80 cover 120000 to 200000:
        /// 141 entries in 1000 steps.
        /// </summary>
        private void buildVolTable5()
        {

            for (int i = 188; i >= 129; i--) // 188~129
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + (Math.Abs(i - 188) * 59000 / 59));
            }

            for (int i = 0; i <= 80; i++) //0~80
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + (Math.Abs(i) * 80000 / 80));
            }


        }
        /// <summary>
        /// Fills Vol6 with 60000 to 220000 in steps of 1000, 161 entries, at most once per
        /// instance, with no leading -1.
        /// </summary>
        private void buildVolTable6()
        {
            lock (thisLock)
            {
                // Checking and setting the flag inside the lock lets a second caller, from the
                // DRAM item or from buildRefVolTable2, find the table present and return without
                // appending duplicates; the lock keeps that caller waiting until the fill ends.
                if (!bBuildVol6)
                {
                    bBuildVol6 = true;

                    Int64 start = 60000;
                    Int64 end = 220000;
                    Int64 current = 0;
                    int count = 0;

                    do
                    {
                        current = start + 1000 * count;
                        vt.Vol6.Add(current);

                        count++;
                    }
                    while (current != end);
                }
            }
        }

        /// <summary>
        /// Pairs code i with value i × 100 for i from 0 to 990, giving 991 entries from 0 to 99000;
        /// the six offset builders differ only in the lists they fill.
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
        /// Called once per index from the constructor's parallel loop; each case fills its own
        /// lists, and most are gated on SystemInfor returning a non-empty label for that item. The
        /// GPU, ring and CPU ratio tables are built only while still empty, but FSB is passed to
        /// BuildFSBTable every time.
        /// </summary>
        private void buildTable(int Vol)
        {

            switch (Vol)
            {
                #region case 0
                case (int)SYSTEMINFOR.GPU_MULTIPLIER:
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                #endregion
                #region case 3
                case (int)SYSTEMINFOR.REF_CLK:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                #endregion
                #region case 4
                case (int)SYSTEMINFOR.CPU_MULTIPLIER:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                #endregion
                #region case 5
                case (int)SYSTEMINFOR.FSB_CLOCK:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                #endregion
                #region case 6 - CPU
                case (int)SYSTEMINFOR.CPU_VOLTAGE:
                    if (SystemInfor(6) != "")
                        buildVolTable1();
                    break;
                #endregion
                #region case 7
                case (int)SYSTEMINFOR.SYSTEM_V2:
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEM_V2) != "")
                        buildVolTable2();
                    break;
                #endregion
                #region case 8
                case (int)SYSTEMINFOR.SYSTEM_V3:
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEM_V3) != "")
                        buildVolTable3();
                    break;
                #endregion
                #region case 9
                case (int)SYSTEMINFOR.SYSTEM_V4:
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEM_V4) != "")
                        buildVolTable4();
                    break;
                #endregion
                #region case 10
                case (int)SYSTEMINFOR.SYSTEM_V5:
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEM_V5) != "")
                        buildVolTable5();
                    break;
                #endregion
                #region case 11
                case (int)SYSTEMINFOR.SYSTEM_V6:
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEM_V6) != "")
                        buildVolTable6();
                    break;
                #endregion
                #region case 13
                case (int)SYSTEMINFOR.DDR_REF1:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_REF1) != "")
                        buildRefVolTable();
                    break;
                #endregion
                #region case 14
                case (int)SYSTEMINFOR.DDR_REF2:
                    // buildRefVolTable2 reads the live DRAM voltage from the regulator, so this
                    // index does hardware access during construction.
                    if (SystemInfor((int)SYSTEMINFOR.DDR_REF2) != "")
                        buildRefVolTable2();
                    break;
                #endregion
                #region case 15
                case (int)SYSTEMINFOR.DDR_REF3:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_REF3) != "")
                        buildRefVolTable3();
                    break;
                #endregion
                #region case 16
                case (int)SYSTEMINFOR.DDR_REF4:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_REF4) != "")
                        buildRefVolTable4();
                    break;
                #endregion
                #region case 17
                case (int)SYSTEMINFOR.DDR_REF5:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_REF5) != "")
                        buildRefVolTable5();
                    break;
                #endregion
                #region case 18
                case (int)SYSTEMINFOR.DDR_REF6:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_REF6) != "")
                        buildRefVolTable6();
                    break;
                #endregion
                #region case 19
                case (int)SYSTEMINFOR.DDR_REF7:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_REF7) != "")
                        buildRefVolTable7();
                    break;
                #endregion
                #region case 20
                case (int)SYSTEMINFOR.DDR_REF8:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_REF8) != "")
                        buildRefVolTable8();
                    break;
                #endregion
                #region case 23
                // SystemInfor returns an empty string for the six offset items, so none of their
                // tables is built.
                case (int)SYSTEMINFOR.SYSTEM_V2_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEM_V2_OFFSET) != "")
                        buildVolOffsetTable1();
                    break;
                #endregion
                #region case 24
                case (int)SYSTEMINFOR.SYSTEM_V3_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEM_V3_OFFSET) != "")
                        buildVolOffsetTable2();
                    break;
                #endregion
                #region case 25
                case (int)SYSTEMINFOR.SYSTEM_V4_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEM_V4_OFFSET) != "")
                        buildVolOffsetTable3();
                    break;
                #endregion
                #region case 26
                case (int)SYSTEMINFOR.SYSTEM_V5_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEM_V5_OFFSET) != "")
                        buildVolOffsetTable4();
                    break;
                #endregion
                #region case 27
                case (int)SYSTEMINFOR.SYSTEM_V6_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEM_V6_OFFSET) != "")
                        buildVolOffsetTable5();
                    break;
                #endregion
                #region case 28
                case (int)SYSTEMINFOR.DDR_REF2_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_REF2_OFFSET) != "")
                        buildVolOffsetTable6();
                    break;
                #endregion
                #region case 29 - FAN Threshold
                // Appends 50 labels from 100 rpm to 5000 rpm to csFanThreshold with no SystemInfor
                // check; each call appends again.
                case (int)SYSTEMINFOR.CPU_THRESHOLD:

                    string tmpString;
                    for (int i = 1; i <= 50; i++)
                    {
                        tmpString = i * 100 + " rpm";
                        csFanThreshold.Add(tmpString);
                    }
                    break;
                #endregion
                #region case 52 - CPU duty
                case (int)SYSTEMINFOR.CPU_FAN1_DUTY:
                // Both fan duty items append the four labels 100, 75, 50 and 25 to the one
                // csFanCtl list.
                case (int)SYSTEMINFOR.CPU_FAN2_DUTY:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                #endregion
                // Indices 1, 2, 12, 21 and 22 have nothing to build.
                case 1: break;
                case 2: break;
                case 12: break;
                case 21: break;
                case 22: break;
            }           

        }
        /// <summary>
        /// Codes 254 down to 129 give 124000 to 249000, then codes 0 to 127 give 250000 to 377000:
        /// 254 entries in 1000 steps, with code 128 absent.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + (Math.Abs(i - 254) * 125000 / 125));
            }

            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + (Math.Abs(i) * 127000 / 127));
            }
        }
        /// <summary>
        /// Builds the channel VREF table from the current DRAM voltage, so it must run again after
        /// each DRAM change, as setVol's DRAM case does. Half the DRAM voltage becomes the
        /// midpoint: the first run steps by 500 from 12000 up to 500 below it, the second from it
        /// up to 123500.
        /// </summary>
        private void buildRefVolTable2()
        {
            int index = 0;
            // getVol below picks a Vol6 entry with First(), which throws on an empty sequence, so
            // Vol6 must be filled before the read. buildVolTable6 checks the flag under its lock.
            buildVolTable6();

            // index becomes the current DRAM table index; a -1 from a failed lookup falls back to
            // a 60000 midpoint.
            getVol(11, ref  index, true);
            // Example: DRAM at 120000 gives n6600 = 60000, n500100 = 59500 and n6600_2 = 60000.
            long n6600 = index >= 0 ? (vt.Vol6[index] / 2) : 60000;

            long n1 = 1;
            long n500100 = (n6600 - 500);
            long x128 = 128;
            long n6600_2 = (n6600);

            // Clearing first makes a rebuild replace rather than extend the previous table.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // maxCount is the count of 500 steps from 12000 to n500100, plus one: (59500 - 12000)
            // / 500 + 1 = 96 in the example.
            int maxCount = (int)((n500100 - 12000) / 500) + 1;
            int tmpI1 = maxCount;
            for (; tmpI1 >= n1; tmpI1--)
            {
                // Codes count down from maxCount to 1 and are capped at 127, so a midpoint that
                // needs more than 127 codes repeats 127 at the top.
                vt.DDRRef2ToSMBVal.Add((tmpI1 > 127) ? 127 : tmpI1);
                // The value rises 500 per code as codes fall: in the example code 96 gives 12000
                // and code 1 gives 12000 + 95 × 47500 / 95 = 59500.
                vt.DDRRef2.Add(12000 + Math.Abs((tmpI1 - maxCount) * (n500100 - 12000) / (n1 - maxCount)));
            }

            // maxCount2 = (123500 - 60000) / 500 + 128 = 255 in the example, so codes run from
            // 128, the midpoint 60000, up to 123500 at the last code.
            int maxCount2 = (int)((123500 - n6600_2) / 500) + (int)x128;
            tmpI1 = (int)x128;
            for (; tmpI1 <= maxCount2; tmpI1++)
            {
                // Codes above 254 are written as 254; in the example code 255 is stored as 254.
                vt.DDRRef2ToSMBVal.Add((tmpI1 > 254) ? 254 : tmpI1);
                // Example: code 130 gives 60000 + 2 × 63500 / 127 = 61000.
                vt.DDRRef2.Add(n6600_2 + Math.Abs((tmpI1 - x128) * (123500 - n6600_2) / (maxCount2 - x128)));
            }

        }
        /// <summary>
        /// Codes 96 down to 1 give 12000 up to 59500 in 500 steps, then codes 128 to 255 give 60000
        /// to 123500, the layout buildRefVolTable2 yields for a 120000 DRAM voltage apart from its
        /// 254 cap.
        /// </summary>
        private void buildRefVolTable3()
        {
            for (int i = 96; i >= 1; i--) // 96 ~ 1
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + (Math.Abs(i - 96) * 47500 / 95));
            }

            for (int i = 128; i <= 255; i++) // 128 ~ 255
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + (Math.Abs(i - 128) * 63500 / 127));
            }
        }
        /// <summary>
        /// Same layout as Vol4: codes 168 down to 129 cover 60000 to 99000, then codes 0 to 100
        /// cover 100000 to 200000.
        /// </summary>
        private void buildRefVolTable4()
        {
            for (int i = 168; i >= 129; i--) // 168 ~ 129
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + (Math.Abs(i - 168) * 39000 / 39));
            }

            for (int i = 0; i <= 100; i++) // 0~100
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + (Math.Abs(i) * 100000 / 100));
            }
        }
        /// <summary>
        /// Same layout as Vol1: a leading -1, then 60000 to 230000 in steps of 500, 342 entries;
        /// the loop again ends on exact equality with end.
        /// </summary>
        private void buildRefVolTable5()
        {
            Int64 start = 60000;
            Int64 end = 230000;
            Int64 current = 0;
            int count = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                current = start + 500 * count;
                vt.DDRRef5.Add(current);

                count++;
            }
            while (current != end);
        }
        /// <summary>
        /// Same layout as DDRRef4: 141 entries from 60000 to 200000 in 1000 steps.
        /// </summary>
        private void buildRefVolTable6()
        {
            for (int i = 168; i >= 129; i--) // 168 ~ 129
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + (Math.Abs(i - 168) * 39000 / 39));
            }

            for (int i = 0; i <= 100; i++) // 0~100
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + (Math.Abs(i) * 100000 / 100));
            }
        }
        /// <summary>
        /// Same layout as DDRRef4: 141 entries from 60000 to 200000 in 1000 steps.
        /// </summary>
        private void buildRefVolTable7()
        {
            for (int i = 168; i >= 129; i--) // 168 ~ 129
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(60000 + (Math.Abs(i - 168) * 39000 / 39));
            }

            for (int i = 0; i <= 100; i++) // 0~100
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(100000 + (Math.Abs(i) * 100000 / 100));
            }
        }
        /// <summary>
        /// Same layout as DDRRef4: 141 entries from 60000 to 200000 in 1000 steps.
        /// </summary>
        private void buildRefVolTable8()
        {
            for (int i = 168; i >= 129; i--) // 168 ~ 129
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + (Math.Abs(i - 168) * 39000 / 39));
            }

            for (int i = 0; i <= 100; i++) // 0~100
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(100000 + (Math.Abs(i) * 100000 / 100));
            }
        }

        #endregion

        #region Setting voltage
        /// <summary>
        /// Writes the setting at table index pos for item Vol; pos indexes the same tables getVol
        /// and getVolDefault report, and an index outside a table throws from its indexer. Items
        /// with an empty SystemInfor label are skipped, and unlisted Vol values do nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                #region case 3 : refclk base clock
                case (int)SYSTEMINFOR.REF_CLK:
                    if (SystemInfor((int)SYSTEMINFOR.REF_CLK) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                #endregion
                #region case 6 : CPU voltage
                case (int)SYSTEMINFOR.CPU_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VOLTAGE) != "")
                        isl95858.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)vt.Vol1[pos], (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                    break;
                #endregion
                #region case 7 : SA voltage
                case (int)SYSTEMINFOR.SYSTEM_V2:
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEM_V2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol2ToSMBVal[pos]);
                    break;
                #endregion
                #region case 8 : IO voltage
                case (int)SYSTEMINFOR.SYSTEM_V3:
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEM_V3) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol3ToSMBVal[pos]);
                    break;
                #endregion
                #region case 9 : PLL voltage
                case (int)SYSTEMINFOR.SYSTEM_V4:
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEM_V4) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol4ToSMBVal[pos]);
                    break;
                #endregion
                #region case 10 : PLL OC voltage
                case (int)SYSTEMINFOR.SYSTEM_V5:
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEM_V5) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol5ToSMBVal[pos]);
                    break;
                #endregion
                #region case 11 : DRAM voltage
                case (int)SYSTEMINFOR.SYSTEM_V6:
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEM_V6) != "")
                    {
                        // Changing the DRAM voltage moves the channel VREF midpoint, so the
                        // current channel A and B codes are read and turned into voltages with the
                        // old DDRRef2 table before anything is written.
                        int readValue = 0;
                        Byte byteValue = 0x00;
                        Byte byteValue2 = 0x00;

                        byteValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        int index = vt.DDRRef2ToSMBVal.IndexOf(byteValue);
                        if (index >= 0 && index < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[index];

                        byteValue2 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        int index2 = vt.DDRRef2ToSMBVal.IndexOf(byteValue2);
                        if (index2 >= 0 && index2 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[index2];

                        readValue = 0;
                        // readValue becomes the current DRAM index read from the regulator; the
                        // loops below walk from it to pos.
                        getVol(11, ref readValue, true);
                        // The regulator is walked toward the target five table steps, 5000 units,
                        // at a time, writing each intermediate value. Example: from index 60 to 72
                        // the writes go to 65, 70 and then 72, clamped once the next step would
                        // pass pos; a pos equal to the current index writes once.
                        if (pos >= readValue)
                        {
                            while (true)
                            {
                                readValue += 5;

                                if (pos <= readValue)
                                    readValue = pos;

                                // Vol6 entries are divided by 100 for the register, the inverse of
                                // getVol's multiplication: 125000 is written as 1250.
                                pv3203.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)vt.Vol6[readValue] / 100);
                                if (pos == readValue)
                                    break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                // Going down, the walk steps by 5 and clamps at pos from below:
                                // from 60 to 52 it writes 55 and then 52.
                                readValue -= 5;

                                if (pos >= readValue)
                                    readValue = pos;

                                pv3203.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)vt.Vol6[readValue] / 100);
                                if (pos == readValue)
                                    break;
                            }
                        }

                        // Rebuilds DDRRef2 around the new DRAM voltage, which reads the regulator
                        // again through getVol.
                        buildRefVolTable2();

                        // A channel whose code read as 0, which getVol decodes as the midpoint, is
                        // left at that code and so follows the new midpoint; otherwise the
                        // channel's earlier voltage is looked up in the rebuilt table and written
                        // back at its new code.
                        if (byteValue != 0)
                        {
                            index = vt.DDRRef2.IndexOf(m_RefVol2);
                            setVol((int)SYSTEMINFOR.DDR_REF2, index);
                        }

                        if (byteValue2 != 0)
                        {
                            index2 = vt.DDRRef2.IndexOf(m_RefVol3);
                            setVol((int)SYSTEMINFOR.DDR_REF3, index2);
                        }

                    }
                    break;
                #endregion
                #region case 13 : DRAM VPP
                case (int)SYSTEMINFOR.DDR_REF1:
                    // The GPIO call runs before, and regardless of, the SystemInfor check, and the
                    // three DRAM reference items each make it.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 0x03, 0x00, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DDR_REF1) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                #endregion
                #region case 14 : CH_A REF voltage
                case (int)SYSTEMINFOR.DDR_REF2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 0x03, 0x00, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DDR_REF2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                #endregion
                #region case 15 : CH_B REF voltage
                case (int)SYSTEMINFOR.DDR_REF3:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 0x03, 0x00, -1, -1, -1);
                    // Channel B uses the DDRRef2 code table, like channel A.
                    if (SystemInfor((int)SYSTEMINFOR.DDR_REF3) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                #endregion
                #region case 16 : ST voltage
                case (int)SYSTEMINFOR.DDR_REF4:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_REF4) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                #endregion
                #region case 17 : GT voltage
                case (int)SYSTEMINFOR.DDR_REF5:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_REF5) != "")
                        isl95858.setVolReg((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV,(int)vt.DDRRef5[pos], (int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT);
                    break;
                #endregion
                #region case 18 : ST V6 voltage
                case (int)SYSTEMINFOR.DDR_REF6:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_REF6) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                #endregion
                #region case 19 : PCH voltage
                case (int)SYSTEMINFOR.DDR_REF7:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_REF7) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                #endregion
                #region case 20 : PCH CLK voltage
                case (int)SYSTEMINFOR.DDR_REF8:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_REF8) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                #endregion
                #region case 23
                case (int)SYSTEMINFOR.SYSTEM_V2_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEM_V2_OFFSET) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                #endregion
                #region case 24
                case (int)SYSTEMINFOR.SYSTEM_V3_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEM_V3_OFFSET) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                #endregion
                #region case 25
                case (int)SYSTEMINFOR.SYSTEM_V4_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEM_V4_OFFSET) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);

                    break;
                #endregion
                #region case 26
                case (int)SYSTEMINFOR.SYSTEM_V5_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEM_V5_OFFSET) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                #endregion
                #region case 27
                case (int)SYSTEMINFOR.SYSTEM_V6_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEM_V6_OFFSET) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                #endregion
                #region case 28
                case (int)SYSTEMINFOR.DDR_REF2_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_REF2_OFFSET) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
                    #endregion
            }

        }
        #endregion

        /// <summary>
        /// Get system Infromation
        /// </summary>
        /// <param name="info">Voltage type</param>
        /// <param name="index">equements index</param>
        /// <returns>name or flag of the item, empty when not supported</returns>
        override public string SystemInfor(int info, int index = 0)
        {
            // Each item maps to a fixed label, a flag such as "1", or an empty string; the rest of
            // the class treats an empty result as unsupported and skips that item's tables and
            // hardware access. Unlisted info values return an empty string.
            string ret = "";
            Byte bValue = 0x00;
            switch (info)
            {
                case (int)SYSTEMINFOR.VENDOR_CPU:
                    ret = "Intel";
                    break;
                // The chip and BIOS entries return sMB; the other vendor entries are fixed
                // strings.
                case (int)SYSTEMINFOR.VENDOR_CHIP:
                    ret = this.sMB;
                    break;
                case (int)SYSTEMINFOR.VENDOR_PCH:
                    ret = "Intel";
                    break;
                case (int)SYSTEMINFOR.VENDOR_BIOS:
                    ret = this.sMB;
                    break;
                case (int)SYSTEMINFOR.VENDOR_HW:
                    ret = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.VENDOR_HW_TYPE:
                    ret = "NCT6793D";
                    break;
                case (int)SYSTEMINFOR.REF_CLK:
                    // The ring ratio item is offered only when CPU.LockMailBox() returns false and
                    // the last Multiplier entry equals 83; since it reads vt.Multiplier, the CPU
                    // ratio table must already be built.
                    ret = this.CPU.LockMailBox() ? "" : (vt.Multiplier[vt.Multiplier.Count - 1].Equals(83) ? "Ring Ratio" : "");
                    break;
                case (int)SYSTEMINFOR.CPU_MULTIPLIER:
                    ret = "CPU Ratio";
                    break;
                case 1:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.RING_MULTIPLIER:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.FSB_CLOCK:
                    // The base clock label, and the BCLK flag further down, appear only when sMB
                    // contains "Z1".
                    ret = sMB.Contains("Z1") ? "Base Clock (MHz)" : "";
                    break;
                case (int)SYSTEMINFOR.HyperThreading:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.Clock_Gen:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.CPU_VOLTAGE:
                    ret = "CPU Core voltage";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_V2:
                    ret = "SA voltage";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_V3:
                    ret = "IO voltage";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_V4:
                    ret = "PLL voltage";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_V5:
                    ret = "PLL OC voltage";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_V6:
                    ret = "DRAM voltage";
                    break;
                case 12:
                    ret = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.DDR_REF1:
                    ret = "DRAM VPP voltage";
                    break;
                case (int)SYSTEMINFOR.DDR_REF2:
                    ret = "DRAM CH__A VREF (V)";
                    break;
                case (int)SYSTEMINFOR.DDR_REF3:
                    ret = "DRAM CH__B VREF (V)";
                    break;
                case (int)SYSTEMINFOR.DDR_REF4:
                    ret = "ST voltage";
                    break;
                case (int)SYSTEMINFOR.DDR_REF5:
                    ret = "GT voltage";
                    break;
                case (int)SYSTEMINFOR.DDR_REF6:
                    ret = "ST V6 voltage";
                    break;
                case (int)SYSTEMINFOR.DDR_REF7:
                    ret = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.DDR_REF8:
                    ret = "PCH CLK voltage";
                    break;
                // The six offset items are unsupported here, which switches off their tables,
                // reads and writes elsewhere in the class.
                case (int)SYSTEMINFOR.SYSTEM_V2_OFFSET:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_V3_OFFSET:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_V4_OFFSET:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_V5_OFFSET:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_V6_OFFSET:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.DDR_REF2_OFFSET:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.HW_V1:
                    ret = "GT voltage";
                    break;
                case (int)SYSTEMINFOR.HW_V2:
                    ret = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.HW_V3:
                    ret = "CPU IO voltage";
                    break;
                case (int)SYSTEMINFOR.HW_V4:
                    ret = "CPU SA voltage";
                    break;
                // HW_V5 to HW_V7 return empty, so getVol serves only their cached values.
                case (int)SYSTEMINFOR.HW_V5:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.HW_V6:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.HW_V7:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.CPU_THRESHOLD:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.CPU_FAN1_DUTY:
                    ret = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2_DUTY:
                    ret = "CPU fan 2";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1_DUTY:
                    ret = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN2_DUTY:
                    ret = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN3_DUTY:
                    ret = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.HW_FAN1:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.MIN_PROC_RTOS_SW_SMI_NO:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.MIN_BCLK_SW_SMI_NO:
                    ret = sMB.Contains("Z1") ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.MIN_CLDEM_SW_SMI_NO:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.MIN_TJMAX_SW_SMI_NO:
                    ret = "CPU";
                    break;
                case (int)SYSTEMINFOR.MIN_PCH_TJMAX_SW_SMI_NO:
                    ret = "System";
                    break;
                case (int)SYSTEMINFOR.MIN_VIDEO_CHIP_SW_SMI_NO:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.MIN_PM_CAP_SW_SMI_NO:
                    ret = "Killer";
                    break;
                case (int)SYSTEMINFOR.EC_CTRL_SW_SMI_NO:
                    ret = "Realtek";
                    break;
                #region case 81 : new BIOS flag
                case (int)SYSTEMINFOR.FLAG_NEW_BIOS:
                    // Bit 7 decides the flag, so any value of 0x80 or above gives "1".
                    bValue = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    ret = ((bValue & 0x80) >> 7) == 1 ? "1" : "";
                    break;
                #endregion
                #region case 80 : read bios mode
                case (int)SYSTEMINFOR.SET_BIOS_MODE:
                    // Only bit 6 of the value matters: 0x41 yields "1", while 0x80 yields an empty
                    // string.
                    bValue = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    bValue = (Byte)(bValue & 0x40);
                    ret = (bValue >> 6) == 1 ? "1" : "";
                    break;
                #endregion
            }
            return ret;
        }

    }
}
