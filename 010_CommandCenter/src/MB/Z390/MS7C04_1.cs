/*
 * Per-board voltage control that builds lookup tables pairing each selectable setting, in units
 * where 100000 reads back as 1.0 from getVol, with the raw code or value a regulator expects, then
 * reads and writes hardware through those tables. The constructor fills the vt tables in parallel
 * through buildTable, and each builder is gated by SystemInfor, which returns an empty string for
 * items the class treats as absent and a label for the rest. getVol reads a regulator by bus byte,
 * helper object or monitor channel, turns the reading into a table index returned in pos1, caches
 * it in an m_ field and returns it scaled down by 100000. setVol runs the other way, from an index
 * to a write. getVolDefault, IsWarningLevel and getWarningLevel work only on the tables and the
 * VOLTAGE_THRESHOLD limits, so the tables must be built before they are called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CommandCenter.UPI;

namespace CommandCenter.MB.Z390
{
#region;MS-7C02_1

    /// <summary>
    /// Mainboard subclass whose overrides exchange table indexes rather than raw voltages: getVol
    /// reports an index in pos1, setVol takes one, and the default and warning queries answer in
    /// indexes too. The builders and the regulator reads and writes sit behind SystemInfor checks,
    /// so the same capability strings decide both whether a table exists and whether it is touched;
    /// the GPIO call in the DDR VREF cases of setVol is the exception.
    /// </summary>
    class MS7C04_1 : Mainboard
    {
        /// <summary>
        /// Bus targets: each _SLV member is a device address and its _PORT partner is the register
        /// handed with it to ByteRead or ByteWrite. Several members share a number, for example
        /// VOL2_SLV and VOL3_SLV are both 0x20 and differ only by port 1 and 2, which C# allows;
        /// ToString on a shared value may return any of the names. VOL1_SLV goes to the helper
        /// object, not to ByteRead, for both the core and the GT voltage.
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
            REFVOL5_PORT = 0xFF,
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
        /// voltage upper / lower threshold
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// Limits in the same units as the vt tables, so Vol1_Upper 136000 is compared directly
            /// with core entries between 60000 and 152000. IsWarningLevel flags an entry at or
            /// above an _Upper member and getWarningLevel turns an _Upper member into a table
            /// index; the FSB pair instead bounds the FSB table from both sides. Some limits serve
            /// more than one item: the CB check uses RefVol3_Upper on the CA table, and
            /// VolOffset4_Upper covers offsets 4 to 6.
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

            Vol6_Upper = 146000,
            Vol6_Lower = 0,

            /// <summary>
            /// 281000 lies in the upper half of the DDR VREF table from buildRefVolTable, where
            /// code 0 is 250000 and each code adds 1000, so it is code 31 at index 157 and
            /// positions from 157 upward warn.
            /// </summary>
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

            /// <summary>
            /// Offset limits use the 100-per-entry units of the offset tables, so 5000 is entry 50,
            /// 10000 entry 100 and 20000 entry 200 of a table running from 0 to 99000.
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
            VolOffset6_Lower = 0

        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public MS7C04_1() : base()
        {
            // Opens the configuration file that getVol reads for a stored ring ratio; the path is
            // the Windows directory from MOTHERBOARD_VARIABLE with a fixed relative path appended.
            read_INI = new Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");
            // The loop bounds are enum values: BASICOVERCLOCKINGITEM.GPU_RATIO is 24500001 and
            // OCHWITEM.OCHW_VOLOFFSET6 is 24600019, and Parallel.For excludes its upper bound, so
            // every integer from 24500001 to 24600018 is passed to buildTable, which ignores any
            // value that matches none of its cases.
            int ArrayLowerBounds = (int)BASICOVERCLOCKINGITEM.GPU_RATIO;
            int ArrayUpperbounds = (int)OCHWITEM.OCHW_VOLOFFSET6;

            // Iterations run on pool threads in no fixed order and may overlap, so no builder can
            // count on another table already being filled when it runs. Each iteration logs the
            // value cast to SYSTEMINFOR; a value with no member name prints as its bare number.
            Parallel.For(ArrayLowerBounds, ArrayUpperbounds, (Action<int>)((i) =>
             {
                 Class_LogMessage.WriteLog(String.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()),false);
                 buildTable(i);
             }));


            // Created after the tables; getVol's core and GT reads and setVol's core and GT writes
            // go through this object, which is built over the same bus service object used for
            // ByteRead and ByteWrite.
            up9506 = new uP9506(Class_MSISMBService);
        }

        /// <summary>
        /// Get motherboard voltage.
        /// </summary>
        /// <param name="Vol">
        /// 3 : Ring performance index
        /// 6 : CPU core voltage in μV performance index
        /// 7 : SA voltage in μV performance index
        /// 8 : IO voltage in μV performance index
        /// 9 : ST voltage in μV performance index
        /// 10 : PLL OC voltage in μV performance index
        /// 11 : DRAM voltage in μV performance index
        /// 17 : DDR VREF in μV performance index
        /// 18 : DDR VREF CA in μV performance index
        /// 19 : DDR VREF CB in μV performance index
        /// 20 : DDR VREF CD in μV performance index
        /// 21 : GT voltage performance index
        /// 22 : ST PLL voltage performance index
        /// 23 : PCH voltage in μV performance index
        /// 24 : ST PLL voltage in μV performance index
        /// 25 : S LDO voltage in μV performance index
        /// 26 : PLL SFR voltage in μV performance index
        /// 27 : Core Offset Voltage Real-Time in μV
        /// 28 : SA Offset Voltage Real-Time in μV
        /// 29 : IO Offset Voltage Real-Time in μV
        /// 30 : ST Offset Voltage Real-Time in μV
        /// 31 : PLL OC Offset Voltage Real-Time in μV
        /// 32 : DRAM Offset Voltage Real-Time in μV
        /// </param>
        /// <param name="bHWAction">true : Read value from hardware, false : only return value.</param>
        /// <returns>μV</returns>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // Every voltage branch has one shape: when bHWAction is true and SystemInfor reports
            // the item, read the hardware, find the reading's index in the matching table, put it
            // in pos1 and refresh an m_ cache field, then return that cache. A call with bHWAction
            // false therefore reports the last value read and leaves pos1 at 0.
            float ret = 0;
            byte readValue = 0;
            var GTList = new List<string>();
            string readStr = "";
            bool bIsSuccess = false;
            // pos1 is reset first so skipped reads and the default case report index 0; when a
            // reading has no match IndexOf leaves -1 here, which setVol's DRAM path tests for.
            pos1 = 0;
            switch (Vol)
            {
                // Ring ratio comes from the configuration file's VOL/Ring key when that key holds
                // text, otherwise from the BIOS data service's Ring Ratio entry; -1 marks a failed
                // BIOS read or a value StringToInt could not parse.
                case (int)BASICOVERCLOCKINGITEM.RING_RATIO:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.RING_RATIO_ITEM) != "")
                        {
                            readStr = read_INI.IniReadValue("VOL", "Ring");
                            if (string.IsNullOrWhiteSpace(readStr))
                            {
                                readStr = Class_MSIBIOSDataService.GetBIOS(ref GTList, "Ring Ratio", ref bIsSuccess);
                                if (bIsSuccess)
                                {
                                    try
                                    {
                                        ret = Class_LogMessage.StringToInt(readStr);

                                    }
                                    catch (Exception)
                                    {
                                        ret = -1;
                                    }
                                }
                                else
                                {
                                    ret = -1;
                                }
                            }
                            else
                            {
                                // The configuration value is parsed outside any try block, so text
                                // that Convert.ToInt16 cannot parse throws out of getVol instead
                                // of becoming -1.
                                ret = Convert.ToInt16(readStr);
                            }
                            // The ratio is looked up in vt.RingRatio by its float value; -1 or a
                            // ratio missing from the table gives pos1 = -1.
                            pos1 = vt.RingRatio.IndexOf((float)ret);
                        }
                    }
                    // This branch returns the index, not the ratio: ret is replaced by pos1, so
                    // ratio index 8 comes back as 8 / 100000 = 0.00008 while the usable index
                    // travels in pos1. With bHWAction false both are 0.
                    ret = pos1;

                    break;
                case (int)OCHWITEM.OCHW_VCORE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_VCORE_ITEM) != "")
                        {
                            // The helper returns a core reading for address VOL1_SLV, which is
                            // then snapped to the table: OrderBy ranks every vt.Vol1 entry by
                            // GetVoltageDiscount against the reading and First takes the top one,
                            // so ties keep table order. First throws InvalidOperationException on
                            // an empty table, so this depends on buildVolTable1 having run under
                            // the same CPU_VCORE_ITEM check.
                            m_Vol1 = up9506.getVCoreVoltage((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV);
                            pos1 = vt.Vol1.IndexOf((Int64)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                            // m_Vol1 is replaced by the matched table entry, so the cached core
                            // value is one setVol can write back through vt.Vol1.
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count())
                                m_Vol1 = vt.Vol1[pos1];
                        }
                    }
                    ret = m_Vol1;
                    break;
                case (int)OCHWITEM.OCHW_SA:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SA_VOLTAGE_ITEM) != "")
                        {
                            // SA bus codes follow a sign-and-magnitude pattern: codes 0 to 95 sit
                            // at 105000 and up in steps of 1000, and 0x80 + n sits n steps below
                            // 105000. 0x80 is thus a second form of the 105000 point and is folded
                            // to 0, the only form the code list holds. A read of 0x81 lands at
                            // index 44, which is 104000.
                            readValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                            if (readValue == 0x80)
                                readValue = 0;
                            pos1 = vt.Vol2ToSMBVal.IndexOf(readValue);
                            if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                                m_Vol2 = vt.Vol2[pos1];
                        }
                    }
                    ret = m_Vol2;
                    break;
                case (int)OCHWITEM.OCHW_IO:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.IO_VOLTAGE_ITEM) != "")
                        {
                            // IO uses the same folding; code 0 is 95000 at index 35, codes 129 to
                            // 163 step down to 60000 and codes 1 to 105 step up to 200000.
                            readValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                            if (readValue == 0x80)
                                readValue = 0;
                            pos1 = vt.Vol3ToSMBVal.IndexOf(readValue);
                            if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                                m_Vol3 = vt.Vol3[pos1];
                        }
                    }
                    ret = m_Vol3;
                    break;
                case (int)OCHWITEM.OCHW_ST:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.ST_VOLTAGE_ITEM) != "")
                        {
                            // ST table: code 0 is 100000 at index 40, codes 129 to 168 reach down
                            // to 60000 and 1 to 100 up to 200000. SystemInfor gives an empty
                            // string for ST, so this read is skipped and m_Vol4 comes back
                            // unchanged.
                            readValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                            if (readValue == 0x80)
                                readValue = 0;
                            pos1 = vt.Vol4ToSMBVal.IndexOf(readValue);
                            if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                                m_Vol4 = vt.Vol4[pos1];
                        }
                    }
                    ret = m_Vol4;
                    break;
                case (int)OCHWITEM.OCHW_PLLOC:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PLLOC_VOLTAGE_ITEM) != "")
                        {
                            // PLL OC table: code 0 is 120000 at index 60, codes 129 to 188 reach
                            // down to 60000 and 1 to 30 up to 150000.
                            readValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                            if (readValue == 0x80)
                                readValue = 0;
                            pos1 = vt.Vol5ToSMBVal.IndexOf(readValue);
                            if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                                m_Vol5 = vt.Vol5[pos1];
                        }
                    }
                    ret = m_Vol5;
                    break;
                case (int)OCHWITEM.OCHW_DRAM:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE_ITEM) != "")
                        {
                            // DRAM table: code 0 is 120000 at index 60 and codes 1 to 100 reach
                            // 220000. setVol and buildRefVolTable2 call this branch with bHWAction
                            // true to learn the current DRAM position.
                            readValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                            if (readValue == 0x80)
                                readValue = 0;
                            pos1 = vt.Vol6ToSMBVal.IndexOf(readValue);
                            if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                                m_Vol6 = vt.Vol6[pos1];
                        }
                    }
                    ret = m_Vol6;
                    break;
                case (int)OCHWITEM.OCHW_DDR_VREF:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DDR_VREF_ITEM) != "")
                        {
                            // DDR VREF table: code 0 is 250000 at index 126, codes 129 to 254
                            // reach down to 124000 and 1 to 127 up to 377000.
                            readValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                            if (readValue == 0x80)
                                readValue = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(readValue);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }
                    ret = m_RefVol1;

                    break;
                case (int)OCHWITEM.OCHW_DDR_VREF_CA:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DDR_VREF_CA_ITEM) != "")
                        {
                            readValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                            // The CA table is built with 0x80 as its midpoint code, so the folding
                            // runs the other way: a read of 0 becomes 0x80 before the lookup, and
                            // setVol turns 0x80 back into 0 on write. SystemInfor gives an empty
                            // string for CA, so this read is skipped.
                            if (readValue == 0x00)
                                readValue = 0x80;
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(readValue);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                                m_RefVol2 = vt.DDRRef2[pos1];
                        }
                    }
                    ret = m_RefVol2;
                    break;
                case (int)OCHWITEM.OCHW_DDR_VREF_CB:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DDR_VREF_CB_ITEM) != "")
                        {
                            // Reads register REFVOL3 but resolves the code through DDRRef2ToSMBVal
                            // and DDRRef2, the CA lists, with the same 0 to 0x80 folding;
                            // SystemInfor gives an empty string for CB, so the read is skipped.
                            readValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                            if (readValue == 0x00)
                                readValue = 0x80;
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(readValue);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                                m_RefVol3 = vt.DDRRef2[pos1];
                        }
                    }
                    ret = m_RefVol3;
                    break;
                case (int)OCHWITEM.OCHW_DDR_VREF_CD:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DDR_VREF_CD_ITEM) != "")
                        {
                            // CD uses a table laid out like ST, code 0 at index 40 meaning 100000;
                            // SystemInfor reports CD absent, so m_RefVol4 is returned as cached.
                            readValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                            if (readValue == 0x80)
                                readValue = 0;
                            pos1 = vt.DDRRef4ToSMBVal.IndexOf(readValue);
                            if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                                m_RefVol4 = vt.DDRRef4[pos1];
                        }
                    }
                    ret = m_RefVol4;
                    break;
                case (int)OCHWITEM.OCHW_GT:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.GT_VOLTAGE_ITEM) != "")
                        {
                            // Uses the same helper address as the core voltage but the GT getter,
                            // and snaps the reading to vt.DDRRef5 the same way, by
                            // GetVoltageDiscount ranking; that table holds -1 then 60000 to 172000
                            // in steps of 500.
                            m_RefVol5 = up9506.getGPUVoltage((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV);
                            pos1 = vt.DDRRef5.IndexOf((Int64)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count())
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }
                    ret = m_RefVol5;
                    break;
                case (int)OCHWITEM.OCHW_ST_PLL:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.ST_PLL_VOLTAGE_ITEM) != "")
                        {
                            // ST PLL has the ST layout, code 0 at index 40; SystemInfor reports it
                            // absent, so m_RefVol6 stays as cached.
                            readValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                            if (readValue == 0x80)
                                readValue = 0;
                            pos1 = vt.DDRRef6ToSMBVal.IndexOf(readValue);
                            if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                                m_RefVol6 = vt.DDRRef6[pos1];
                        }
                    }
                    ret = m_RefVol6;
                    break;
                case (int)OCHWITEM.OCHW_PCH:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PCH_VOLTAGE_ITEM) != "")
                        {
                            // PCH shares CA's midpoint convention: 0x80 is 105000 at index 45,
                            // codes 1 to 45 run from 104000 down to 60000 and 129 to 223 up to
                            // 200000, so a read of 0 is turned into 0x80 first.
                            readValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                            if (readValue == 0x00)
                                readValue = 0x80;
                            pos1 = vt.DDRRef7ToSMBVal.IndexOf(readValue);
                            if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                                m_RefVol7 = vt.DDRRef7[pos1];
                        }
                    }
                    ret = m_RefVol7;
                    break;
                case (int)OCHWITEM.OCHW_STPLL:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.ST_PLL2_VOLTAGE_ITEM) != "")
                        {
                            // The second ST PLL item uses the SA layout: code 0 is 105000 at index
                            // 45, codes 129 to 173 reach down to 60000 and 1 to 95 up to 200000.
                            readValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                            if (readValue == 0x80)
                                readValue = 0;
                            pos1 = vt.DDRRef8ToSMBVal.IndexOf(readValue);
                            if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                                m_RefVol8 = vt.DDRRef8[pos1];
                        }
                    }
                    ret = m_RefVol8;
                    break;
                case (int)OCHWITEM.OCHW_S_LDO:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.S_LDO_VOLTAGE_ITEM) != "")
                        {
                            // S-LDO has the IO layout, code 0 at index 35; SystemInfor reports it
                            // absent, so this read is skipped.
                            readValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
                            if (readValue == 0x80)
                                readValue = 0;
                            pos1 = vt.DDRRef9ToSMBVal.IndexOf(readValue);
                            if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                                m_RefVol9 = vt.DDRRef9[pos1];
                        }
                    }
                    ret = m_RefVol9;
                    break;
                case (int)OCHWITEM.OCHW_PLL_SFR:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PLLSFR_VOLTAGE_ITEM) != "")
                        {
                            // PLL SFR table: code 0 is 330000 at index 10, codes 129 to 138 reach
                            // down to 320000 and 1 to 80 up to 410000; SystemInfor reports it
                            // absent.
                            readValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
                            if (readValue == 0x80)
                                readValue = 0;
                            pos1 = vt.DDRRef10ToSMBVal.IndexOf(readValue);
                            if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                                m_RefVol10 = vt.DDRRef10[pos1];
                        }
                    }
                    ret = m_RefVol10;
                    break;
                case (int)OCHWITEM.OCHW_VOLOFFSET:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_VCORE_OFFSET_ITEM) != "")
                        {
                            // Offsets are read by channel number: core uses 0, SA 2, IO 1, ST 3,
                            // PLL OC 4 and DRAM 5, the same numbers setVol passes to setVolOffset.
                            // The reading must equal an entry exactly, a multiple of 100 up to
                            // 99000, or pos1 becomes -1. SystemInfor gives an empty string for all
                            // six offset items, so these reads are skipped.
                            m_VolOffset1 = getVolOffset(0);
                            pos1 = vt.VolOffset1.IndexOf((Int64)m_VolOffset1);
                        }
                    }
                    ret = m_VolOffset1;
                    break;
                case (int)OCHWITEM.OCHW_VOLOFFSET2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SA_VOLTAGE_OFFSET_ITEM) != "")
                        {
                            m_VolOffset2 = getVolOffset(2);
                            pos1 = vt.VolOffset2.IndexOf((Int64)m_VolOffset2);
                        }
                    }
                    ret = m_VolOffset2;
                    break;
                case (int)OCHWITEM.OCHW_VOLOFFSET3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.IO_VOLTAGE_OFFSET_ITEM) != "")
                        {
                            m_VolOffset3 = getVolOffset(1);
                            pos1 = vt.VolOffset3.IndexOf((Int64)m_VolOffset3);
                        }
                    }
                    ret = m_VolOffset3;
                    break;
                case (int)OCHWITEM.OCHW_VOLOFFSET4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.ST_VOLTAGE_OFFSET_ITEM) != "")
                        {
                            m_VolOffset4 = getVolOffset(3);
                            pos1 = vt.VolOffset4.IndexOf((Int64)m_VolOffset4);
                        }
                    }
                    ret = m_VolOffset4;
                    break;
                case (int)OCHWITEM.OCHW_VOLOFFSET5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PLLOC_VOLTAGE_OFFSET_ITEM) != "")
                        {
                            m_VolOffset5 = getVolOffset(4);
                            pos1 = vt.VolOffset5.IndexOf((Int64)m_VolOffset5);
                        }
                    }
                    ret = m_VolOffset5;
                    break;
                case (int)OCHWITEM.OCHW_VOLOFFSET6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE_OFFSET_ITEM) != "")
                        {
                            m_VolOffset6 = getVolOffset(5);
                            pos1 = vt.VolOffset6.IndexOf((Int64)m_VolOffset6);
                        }
                    }
                    ret = m_VolOffset6;
                    break;
                case (int)OCHWITEM.OCHW_DRAM1_VOL:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_VCCSA_ITEM) != "")
                        {
                            // The monitor branches read numbered channels and store the reading
                            // times 100 before the shared division, so a reading of 1200 returns
                            // 1.2; none of them sets pos1. This branch reads once with no retry.
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                        }
                    }
                    ret = m_HWVol1 * 100;
                    break;
                case (int)OCHWITEM.OCHW_DRAM2_VOL:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE_ITEM_AD) != "")
                        {
                            // Reads up to seven times: the loop leaves as soon as a reading is
                            // above zero, and otherwise breaks once retryTimes passes 5 after the
                            // seventh read, keeping that last reading. This channel's reading is
                            // doubled before caching.
                            int retryTimes = 0;
                            do
                            {
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                                if (retryTimes > 5)
                                    break;
                                ++retryTimes;

                            } while (m_HWVol2 <= 0);
                        }
                    }
                    ret = m_HWVol2 * 100;
                    break;
                case (int)OCHWITEM.OCHW_DRAM3_VOL:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CHIPSET_VOLTAGE_ITEM_AD) != "")
                        {
                            int retryTimes = 0;
                            do
                            {
                                // Channel 134 is also read by the VTT and VSA branches, each
                                // keeping its own cache field, with the same seven-read limit.
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                                if (retryTimes > 5)
                                    break;
                                ++retryTimes;
                            } while (m_HWVol3 <= 0);

                        }
                    }
                    ret = m_HWVol3 * 100;
                    break;
                case (int)OCHWITEM.OCHW_CPU_VOL:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_VCCSA_ITEM_AD) != "")
                        {
                            int retryTimes = 0;
                            do
                            {
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                                if (retryTimes > 5)
                                    break;
                                ++retryTimes;
                            } while (m_HWVol4 <= 0);
                        }
                    }
                    ret = m_HWVol4 * 100;
                    break;
                case (int)OCHWITEM.OCHW_PCH_VOL:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PCH_VOLTAGE_ITEM_AD) != "")
                        {
                            int retryTimes = 0;
                            do
                            {
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                                if (retryTimes > 5)
                                    break;
                                ++retryTimes;
                            } while (m_HWVol5 <= 0);
                        }
                    }

                    ret = m_HWVol5 * 100;
                    break;
                case (int)OCHWITEM.OCHW_VTT_VOL:
                    if (bHWAction)
                    {
                        // Gated by CPU_LOAD_LINE_ITEM_AD here and CPU_GT_VOLTAGE_ITEM_AD for VSA,
                        // both of which SystemInfor returns as empty, so these two report their
                        // cached fields unchanged.
                        if (SystemInfor((int)SYSTEMINFOR.CPU_LOAD_LINE_ITEM_AD) != "")
                        {
                            int retryTimes = 0;
                            do
                            {
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                                if (retryTimes > 5)
                                    break;
                                ++retryTimes;
                            } while (m_HWVol6 <= 0);
                        }
                    }
                    ret = m_HWVol6 * 100;
                    break;
                case (int)OCHWITEM.OCHW_VSA_VOL:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_GT_VOLTAGE_ITEM_AD) != "")
                        {
                            int retryTimes = 0;
                            do
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                                if (retryTimes > 5)
                                    break;
                                ++retryTimes;
                            } while (m_HWVol7 <= 0);
                        }
                    }
                    ret = m_HWVol7 * 100;
                    break;

                default:
                    // Unknown items return 0 with pos1 left at 0.
                    ret = 0.0f;
                    break;
            }
            // Shared scaling for every branch: a table entry of 152000 returns 1.52, and the -1
            // placeholder at index 0 of the core and GT tables returns -0.00001.
            float retval = ret / 100000;
            return retval;
        }


        /// <summary>
        /// Return motherboard voltage default value.
        /// </summary>
        /// <param name="Vol">The value you want to get.</param>
        /// <returns>Default value which to be said.</returns>
        public override double getVolDefault(int Vol)
        {
            // Returns a table index as a double, not a voltage; -1 means no default, either for an
            // item with no case or because IndexOf found nothing, for instance in a table that was
            // never built. For most regulator items the default is the index of the code-0 point,
            // or of 0x80 for CA, CB and PCH, matching the folding getVol applies on read.
            double value = -1;
            switch (Vol)
            {

                //Base Clock (MHz)
                case (int)BASICOVERCLOCKINGITEM.BASE_CLOCK:
                    // The base clock default is index 0 of the FSB table.
                    value = 0;
                    break;

                //CPU Ratio Min.
                case (int)BASICOVERCLOCKINGITEM.CPU_RATIO:
                    int minNonTurboRatio = 0;
                    int maxNonTurboRatio = 0;
                    // Asks the CPU service for its minimum and maximum non-turbo ratios and
                    // returns the minimum's index in vt.Multiplier, or -1 when that ratio is not
                    // in the table.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref minNonTurboRatio, ref maxNonTurboRatio);
                    value = vt.Multiplier.IndexOf(minNonTurboRatio);
                    break;

                //GPU Ratio default.
                case (int)BASICOVERCLOCKINGITEM.GPU_RATIO:
                    if (SystemInfor((int)SYSTEMINFOR.GPU_RATIO_ITEM) != "")
                    {
                        int readValue = 0;
                        // Reads a value from a fixed memory address and returns its index in
                        // vt.GPURatio; SystemInfor returns "1" for GPU_RATIO_ITEM, so this read
                        // always runs for this item.
                        readValue = Class_PELRAVELCommService.readMemory(0xFED15998);
                        value = Convert.ToInt32(vt.GPURatio.IndexOf(readValue));
                    }
                    break;

                // CPU Core Voltage default.
                case (int)OCHWITEM.OCHW_VCORE:
                    // Once buildVolTable1 has run, vt.Vol1[0] is the -1 placeholder, so defaultVer
                    // becomes -1 and the default resolves to index 0 instead of the 120000 entry
                    // at index 121. An empty vt.Vol1 makes the indexer throw here.
                    long defaultVer = 120000;
                    if (vt.Vol1[0] < 0)
                        defaultVer = -1;
                    value = vt.Vol1.IndexOf(defaultVer);
                    break;
                //CPU SA defalut.
                case (int)OCHWITEM.OCHW_SA:
                    // Code 0 is index 45 of the SA table, meaning 105000.
                    value = vt.Vol2ToSMBVal.IndexOf(0);
                    break;
                //CPU IO default.
                case (int)OCHWITEM.OCHW_IO:
                    // Code 0 is index 35 of the IO table, meaning 95000.
                    value = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                //CPU ST default.
                case (int)OCHWITEM.OCHW_ST:
                    // Code 0 is index 40 of the ST table, meaning 100000.
                    value = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                //CPU PPL OC default.
                case (int)OCHWITEM.OCHW_PLLOC:
                    // The PLL OC default follows the CPU flag: 130000 is index 70 and 120000 is
                    // index 60 of vt.Vol5.
                    value = vt.Vol5.IndexOf(MOTHERBOARD_VARIABLE.bNewCPU ? 130000 : 120000);
                    break;
                //CPU DRAMdefault.
                case (int)OCHWITEM.OCHW_DRAM:
                    // Code 0 is index 60 of the DRAM table, meaning 120000.
                    value = vt.Vol6ToSMBVal.IndexOf(0);
                    break;
                //CPU DDR VREF default.
                case (int)OCHWITEM.OCHW_DDR_VREF:
                    // Code 0 is index 126 of the DDR VREF table, meaning 250000.
                    value = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                //CPU DDR VREF CA default.
                case (int)OCHWITEM.OCHW_DDR_VREF_CA:
                    // CA and CB both default to the CA table's 0x80 entry, which is the midpoint
                    // derived from the DRAM voltage, index 96 when that midpoint is 60000.
                    value = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                //CPU DDR VREF CB default.
                case (int)OCHWITEM.OCHW_DDR_VREF_CB:
                    value = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                //CPU DDR VREF CD default.
                case (int)OCHWITEM.OCHW_DDR_VREF_CD:
                    // Code 0 is index 40 of the CD table, meaning 100000.
                    value = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                //CPU GT default.
                case (int)OCHWITEM.OCHW_GT:
                    // Same placeholder rule as the core voltage: index 0 holds -1, so the default
                    // is index 0 rather than the 100000 entry at index 81.
                    long defaultVerGT = 100000;
                    if (vt.DDRRef5[0] < 0)
                        defaultVerGT = -1;
                    value = vt.DDRRef5.IndexOf(defaultVerGT);
                    break;
                //CPU ST PLL default.
                case (int)OCHWITEM.OCHW_ST_PLL:
                    // Code 0 is index 40 of the ST PLL table.
                    value = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case (int)OCHWITEM.OCHW_PCH:
                    // 0x80 is index 45 of the PCH table, meaning 105000.
                    value = vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;
                case (int)OCHWITEM.OCHW_STPLL:
                    // Code 0 is index 45 of the second ST PLL table, meaning 105000.
                    value = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                case (int)OCHWITEM.OCHW_S_LDO:
                    // Code 0 is index 35 of the S-LDO table, meaning 95000.
                    value = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                case (int)OCHWITEM.OCHW_PLL_SFR:
                    // Code 0 is index 10 of the PLL SFR table, meaning 330000.
                    value = vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;

                //Real-time voltage.
                case (int)OCHWITEM.OCHW_VOLOFFSET:
                case (int)OCHWITEM.OCHW_VOLOFFSET2:
                case (int)OCHWITEM.OCHW_VOLOFFSET3:
                case (int)OCHWITEM.OCHW_VOLOFFSET4:
                case (int)OCHWITEM.OCHW_VOLOFFSET5:
                case (int)OCHWITEM.OCHW_VOLOFFSET6:
                    // All six offsets share one default taken from vt.VolOffset2: index 0, an
                    // offset of 0, when that table exists, otherwise -1.
                    value = vt.VolOffset2.IndexOf(0);
                    break;
                default:
                    break;
            }
            return value;
        }


        /// <summary>
        /// Check current pos is or not in the warning level.
        /// </summary>
        /// <param name="pos">positon</param>
        /// <param name="Vtype">voltage type.</param>
        /// <returns></returns>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            // Indexes the item's table with pos directly, so pos must be a valid index for that
            // table or the List indexer throws. Items with no case, such as S-LDO, PLL SFR and the
            // ratios, never warn.
            bool isWarning = false;
            switch (Vtype)
            {
                //Base Clock (MHz)
                case (int)BASICOVERCLOCKINGITEM.BASE_CLOCK:
                    // Base clock warns outside 97 to 103 inclusive, so an FSB entry of 104 or 96
                    // warns and 100 does not.
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        isWarning = true;
                    break;

                //CPU Core Voltage.
                case (int)OCHWITEM.OCHW_VCORE:
                    // Core voltage warns from 136000 upward, which is index 153 of vt.Vol1, from 1
                    // + (136000 - 60000) / 500.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        isWarning = true;
                    break;
                //CPU SA
                case (int)OCHWITEM.OCHW_SA:
                    // SA warns from 121000, index 61 (code-0 index 45 plus 16 steps of 1000).
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        isWarning = true;
                    break;
                //CPU IO
                case (int)OCHWITEM.OCHW_IO:
                    // IO warns from 116000, index 56 (35 plus 21).
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        isWarning = true;
                    break;
                //CPU ST
                case (int)OCHWITEM.OCHW_ST:
                    // ST warns from 131000, index 71 (40 plus 31).
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        isWarning = true;
                    break;
                //CPU PLL OC
                case (int)OCHWITEM.OCHW_PLLOC:
                    // PLL OC warns from 131000, index 71 (60 plus 11).
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        isWarning = true;
                    break;
                //CPU DRAM
                case (int)OCHWITEM.OCHW_DRAM:
                    // DRAM warns from 146000, index 86 (60 plus 26).
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        isWarning = true;
                    break;
                //CPU DDR VREF
                case (int)OCHWITEM.OCHW_DDR_VREF:
                    // DDR VREF warns from index 157 onward, where 281000 sits.
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        isWarning = true;
                    break;
                //CPU DDR VREF CA
                case (int)OCHWITEM.OCHW_DDR_VREF_CA:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        isWarning = true;
                    break;
                //CPU DDR VREF CB
                case (int)OCHWITEM.OCHW_DDR_VREF_CB:
                    // CB reads the CA table with the CB limit; both limits are 81000, which with a
                    // 60000 midpoint is index 138 of the CA table.
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol3_Upper)
                        isWarning = true;
                    break;
                //CPU DDR VREF CD
                case (int)OCHWITEM.OCHW_DDR_VREF_CD:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        isWarning = true;
                    break;
                //CPU GT
                case (int)OCHWITEM.OCHW_GT:
                    // GT warns from 136000, index 153 of vt.DDRRef5, counted the same way as the
                    // core table.
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        isWarning = true;
                    break;
                //CPU ST PLL
                case (int)OCHWITEM.OCHW_ST_PLL:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        isWarning = true;
                    break;
                //CPU PCH
                case (int)OCHWITEM.OCHW_PCH:
                    // PCH warns from 121000, index 61, which is code 144.
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        isWarning = true;
                    break;
                //CPU ST PLL
                case (int)OCHWITEM.OCHW_STPLL:
                    // The second ST PLL item warns from 131000, index 71 of its SA-shaped table.
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        isWarning = true;
                    break;

                //Offset voltage Vcore
                case (int)OCHWITEM.OCHW_VOLOFFSET:
                //Offset voltage sa
                case (int)OCHWITEM.OCHW_VOLOFFSET2:
                    // Core and SA offsets both use vt.VolOffset2 and the 5000 limit, so entry 50
                    // and above warn.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset1_Upper)
                        isWarning = true;
                    break;
                //Offset voltage io
                case (int)OCHWITEM.OCHW_VOLOFFSET3:
                    // IO offsets warn from 10000, entry 100.
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        isWarning = true;
                    break;
                //Offset voltage st
                case (int)OCHWITEM.OCHW_VOLOFFSET4:
                //Offset voltage pll oc
                case (int)OCHWITEM.OCHW_VOLOFFSET5:
                //Offset voltage dram
                case (int)OCHWITEM.OCHW_VOLOFFSET6:
                    // ST, PLL OC and DRAM offsets are all judged on vt.VolOffset4 against 20000,
                    // that is from entry 200.
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        isWarning = true;
                    break;
                default:
                    break;
            }
            return isWarning;

        }

        /// <summary>
        /// Get voltage upper or lower.
        /// </summary>
        /// <param name="Vtype">voltage type</param>
        /// <param name="minIndex">min</param>
        /// <param name="maxIndex">max</param>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            // Fills minIndex and maxIndex with a range of table indexes bounded by the item's
            // thresholds. For voltages minIndex is 0 and maxIndex is the index of the entry that
            // GetVoltageDiscount ranks first against the item's _Upper limit; items with no case
            // leave both refs as the caller passed them.
            switch (Vtype)
            {

                //Base Clock (MHz)
                case (int)BASICOVERCLOCKINGITEM.BASE_CLOCK:
                    //回傳最小值
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    //回傳最大值
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : (vt.FSB.Count - 1);
                    break;
                //CPU Core Voltage
                case (int)OCHWITEM.OCHW_VCORE:
                    // The chosen entry goes through ToString and Convert.ToInt32 before IndexOf;
                    // since it was taken from vt.Vol1, the lookup finds it.
                    var readString = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    int readValue = Convert.ToInt32(readString);

                    if (vt.Vol1.IndexOf(readValue) > -1)
                        maxIndex = vt.Vol1.IndexOf(readValue);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                //CPU SA
                case (int)OCHWITEM.OCHW_SA:
                    // Each voltage case from here repeats one recipe: rank the table by
                    // GetVoltageDiscount against the limit, cast the first entry to int and use
                    // its index as maxIndex; First throws on an empty table.
                    int saValue = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();

                    if (vt.Vol2.IndexOf(saValue) > -1)
                        maxIndex = vt.Vol2.IndexOf(saValue);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                //CPU IO
                case (int)OCHWITEM.OCHW_IO:
                    int ioValue = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();

                    if (vt.Vol3.IndexOf(ioValue) > -1)
                        maxIndex = vt.Vol3.IndexOf(ioValue);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                //CPU ST
                case (int)OCHWITEM.OCHW_ST:
                    int stValue = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();

                    if (vt.Vol4.IndexOf(stValue) > -1)
                        maxIndex = vt.Vol4.IndexOf(stValue);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                //CPU PLL OC
                case (int)OCHWITEM.OCHW_PLLOC:
                    int pllocValue = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();

                    if (vt.Vol5.IndexOf(pllocValue) > -1)
                        maxIndex = vt.Vol5.IndexOf(pllocValue);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                //CPU DRAM
                case (int)OCHWITEM.OCHW_DRAM:
                    int dramValue = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();

                    if (vt.Vol6.IndexOf(dramValue) > -1)
                        maxIndex = vt.Vol6.IndexOf(dramValue);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                //CPU DDR VREF
                case (int)OCHWITEM.OCHW_DDR_VREF:
                    int refValue = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();

                    if (vt.DDRRef.IndexOf(refValue) > -1)
                        maxIndex = vt.DDRRef.IndexOf(refValue);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                //CPU DDR VREF CA
                case (int)OCHWITEM.OCHW_DDR_VREF_CA:
                //CPU DDR VREF CB
                case (int)OCHWITEM.OCHW_DDR_VREF_CB:
                    // CA and CB share the CA table and RefVol2_Upper, so both get the same range.
                    int refValue2 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();

                    if (vt.DDRRef2.IndexOf(refValue2) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(refValue2);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                //CPU DDR VREF CD
                case (int)OCHWITEM.OCHW_DDR_VREF_CD:
                    int refValue3 = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();

                    if (vt.DDRRef4.IndexOf(refValue3) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(refValue3);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                //CPU GT
                case (int)OCHWITEM.OCHW_GT:
                    int refValue4 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();

                    if (vt.DDRRef5.IndexOf(refValue4) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(refValue4);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                //CPU ST PLL
                case (int)OCHWITEM.OCHW_ST_PLL:
                    int refValue5 = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();

                    if (vt.DDRRef6.IndexOf(refValue5) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(refValue5);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                //CPU PCH
                case (int)OCHWITEM.OCHW_PCH:
                    int refValue6 = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();

                    if (vt.DDRRef7.IndexOf(refValue6) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(refValue6);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                //CPU ST PLL
                case (int)OCHWITEM.OCHW_STPLL:
                    int refValue7 = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();

                    if (vt.DDRRef8.IndexOf(refValue7) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(refValue7);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                //Offset Vcore
                case (int)OCHWITEM.OCHW_VOLOFFSET:
                //Offset SA
                case (int)OCHWITEM.OCHW_VOLOFFSET2:
                    // For offsets the fallback is the last index rather than 0, and core and SA
                    // use vt.VolOffset1 here while IsWarningLevel reads vt.VolOffset2; the shown
                    // builders fill both with the same 0 to 99000 in steps of 100.
                    int volOffsetValue = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();

                    if (vt.VolOffset1.IndexOf(volOffsetValue) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(volOffsetValue);
                    else
                        maxIndex = vt.VolOffset1.Count() - 1;
                    minIndex = 0;
                    break;
                //Offset io
                case (int)OCHWITEM.OCHW_VOLOFFSET3:
                    int volOffsetValue3 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();

                    if (vt.VolOffset3.IndexOf(volOffsetValue3) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(volOffsetValue3);
                    else
                        maxIndex = vt.VolOffset3.Count() - 1;
                    minIndex = 0;
                    break;
                //Offset st
                case (int)OCHWITEM.OCHW_VOLOFFSET4:
                //Offset pll oc
                case (int)OCHWITEM.OCHW_VOLOFFSET5:
                //Offset dram
                case (int)OCHWITEM.OCHW_VOLOFFSET6:
                    // ST, PLL OC and DRAM offsets share vt.VolOffset4 and the 20000 limit.
                    int volOffsetValue4 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();

                    if (vt.VolOffset4.IndexOf(volOffsetValue4) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(volOffsetValue4);
                    else
                        maxIndex = vt.VolOffset4.Count() - 1;
                    minIndex = 0;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Build CPU vcore voltage table.
        /// </summary>
        private void buildVolTable1()
        {
            // Index 0 gets a -1 placeholder, then 60000 to 152000 in steps of 500 follow, 186
            // entries in all, so index n from 1 up holds 60000 + 500 × (n − 1).
            long lowerVoltage1 = 00000 + 60000;
            long upperVoltage1 = 00000 + 152000;
            long actVolt1 = 0;

            //Fill invalid data
            vt.Vol1.Add(-1);

            int i1 = 0;
            do
            {
                // (1 * 2) * 250 is a step of 500. The loop ends only on exact equality with
                // upperVoltage1, so the span 152000 − 60000 must stay a multiple of 500 or it
                // never ends.
                actVolt1 = lowerVoltage1 + (1 * 2) * 250 * i1;
                vt.Vol1.Add(actVolt1);
                i1++;

            }
            while (actVolt1 != upperVoltage1);
        }

        /// <summary>
        /// Build CPU sa voltage table.
        /// </summary>
        private void buildVolTable2()
        {
            // First block: codes 173 down to 129 give 60000 up to 104000; (i − 173) × 44000 / −44
            // is exactly (173 − i) × 1000, so each code 0x80 + n sits n × 1000 below 105000. The
            // code list and the voltage list grow in step, one code per voltage at the same index.
            for (int i = 173; i >= 129; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add((60000) + Math.Abs((((i - 173) * (44000)) / (-44))));
            }
            // Second block: codes 0 to 95 give 105000 to 200000, so the table rises steadily over
            // 141 entries with code 0 at index 45.
            for (int i = 0; i <= 95; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add((105000) + Math.Abs(((i) * (95000)) / (95)));
            }
        }

        /// <summary>
        /// Build CPU IO voltage table.
        /// </summary>
        private void buildVolTable3()
        {
            // Codes 163 down to 129 give 60000 to 94000, 35 entries.
            for (int i = 163; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add((60000) + Math.Abs((((i - 163) * (34000)) / (-34))));
            }
            // Codes 0 to 105 give 95000 to 200000, so code 0 lands at index 35.
            for (int i = 0; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add((95000) + Math.Abs(((i) * (105000)) / (105)));
            }
        }

        /// <summary>
        /// Build CPU ST voltage table.
        /// </summary>
        private void buildVolTable4()
        {
            // Codes 168 down to 129 give 60000 to 99000, 40 entries.
            for (int i = 168; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add((60000) + Math.Abs((((i - 168) * (39000)) / (-39))));
            }
            // Codes 0 to 100 give 100000 to 200000, code 0 at index 40.
            for (int i = 0; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add((100000) + Math.Abs(((i) * (100000)) / (100)));
            }
        }

        /// <summary>
        /// Build CPU PLL OC voltage table.
        /// </summary>
        private void buildVolTable5()
        {
            // Codes 188 down to 129 give 60000 to 119000, 60 entries.
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add((60000) + Math.Abs((((i - 188) * (59000)) / (-59))));
            }
            // Codes 0 to 30 give 120000 to 150000, code 0 at index 60.
            for (int i = 0; i <= 30; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add((120000) + Math.Abs(((i) * (30000)) / (30)));
            }
        }

        /// <summary>
        /// Build CPU DRAM voltage table.
        /// </summary>
        private void buildVolTable6()
        {
            // Same lower block as PLL OC: codes 188 down to 129 give 60000 to 119000.
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add((60000) + Math.Abs((((i - 188) * (59000)) / (-59))));
            }
            // Codes 0 to 100 give 120000 to 220000, so each DRAM index is 1000 apart across the
            // whole table.
            for (int i = 0; i <= 100; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add((120000) + Math.Abs(((i) * (100000)) / (100)));
            }
        }



        /// <summary>
        /// Build Core offset voltage table.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            // 991 entries, an offset of 0 to 99000 in steps of 100, with the code list holding the
            // plain index, so code n means n × 100; the five offset builders below fill their own
            // lists the same way.
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add((100) * i);
            }
        }

        /// <summary>
        /// Build SA offset voltage table.
        /// </summary>
        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add((100) * i);
            }
        }

        /// <summary>
        /// Build IO offset voltage table.
        /// </summary>
        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add((100) * i);
            }
        }

        /// <summary>
        /// Build ST offset voltage table.
        /// </summary>
        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add((100) * i);
            }
        }

        /// <summary>
        /// Build PLL OC offset voltage table.
        /// </summary>
        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add((100) * i);
            }
        }

        /// <summary>
        /// Build DRAM offset voltage table.
        /// </summary>
        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add((100) * i);
            }
        }

        /// <summary>
        /// Build register table by system infomation.
        /// </summary>
        /// <param name="Vol"></param>
        private void buildTable(int Vol)
        {
            // Handles one constructor iteration: the cases mix BASICOVERCLOCKINGITEM.GPU_RATIO
            // with SYSTEMINFOR values, and any other value falls to default. Voltage builders run
            // only when SystemInfor reports the item, the same kind of check getVol and setVol
            // make before touching hardware.
            switch (Vol)
            {
                //GPU Ratio
                case (int)BASICOVERCLOCKINGITEM.GPU_RATIO:
                    // The ratio tables are filled only while empty, so a repeated call leaves them
                    // alone; the FSB table below has no such check and is passed to BuildFSBTable
                    // each time its case is hit.
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                //Ring Ratio
                case (int)SYSTEMINFOR.RING_RATIO_ITEM:

                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                //CPU(Core) Ratio
                case (int)SYSTEMINFOR.CPU_RATIO_ITEM:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                //FSB table.
                case (int)SYSTEMINFOR.BASE_CLOCK_ITEM:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                //Build CPU Core Vol table
                case (int)SYSTEMINFOR.CPU_VCORE_ITEM:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VCORE_ITEM) != "")
                        buildVolTable1();
                    break;
                //Build CPU SA Vol table
                case (int)SYSTEMINFOR.SA_VOLTAGE_ITEM:
                    if (SystemInfor((int)SYSTEMINFOR.SA_VOLTAGE_ITEM) != "")
                        buildVolTable2();
                    break;
                //Build CPU IO Vol table
                case (int)SYSTEMINFOR.IO_VOLTAGE_ITEM:
                    if (SystemInfor((int)SYSTEMINFOR.IO_VOLTAGE_ITEM) != "")
                        buildVolTable3();
                    break;
                //Build CPU ST Vol table
                case (int)SYSTEMINFOR.ST_VOLTAGE_ITEM:
                    if (SystemInfor((int)SYSTEMINFOR.ST_VOLTAGE_ITEM) != "")
                        buildVolTable4();
                    break;
                //Build CPU PLL OC Vol table
                case (int)SYSTEMINFOR.PLLOC_VOLTAGE_ITEM:
                    if (SystemInfor((int)SYSTEMINFOR.PLLOC_VOLTAGE_ITEM) != "")
                        buildVolTable5();

                    break;
                //Build CPU DRAM Vol table
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_ITEM:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE_ITEM) != "")
                        buildVolTable6();

                    break;
                //Build CPU DDR VREF table
                case (int)SYSTEMINFOR.DDR_VREF_ITEM:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF_ITEM) != "")
                        buildRefVolTable();

                    break;
                //Build CPU DDR VREF CA table
                case (int)SYSTEMINFOR.DDR_VREF_CA_ITEM:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF_CA_ITEM) != "")
                        buildRefVolTable2();

                    break;
                //Build CPU DDR VREF CB table
                case (int)SYSTEMINFOR.DDR_VREF_CB_ITEM:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF_CB_ITEM) != "")
                        buildRefVolTable3();

                    break;
                //Build CPU DDR VREF CD table
                case (int)SYSTEMINFOR.DDR_VREF_CD_ITEM:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF_CD_ITEM) != "")
                        buildRefVolTable4();

                    break;
                //Build CPU GT table
                case (int)SYSTEMINFOR.GT_VOLTAGE_ITEM:
                    if (SystemInfor((int)SYSTEMINFOR.GT_VOLTAGE_ITEM) != "")
                        buildRefVolTable5();

                    break;
                //Build CPU ST PLL table

                case (int)SYSTEMINFOR.ST_PLL_VOLTAGE_ITEM:
                    if (SystemInfor((int)SYSTEMINFOR.ST_PLL_VOLTAGE_ITEM) != "")
                        buildRefVolTable6();

                    break;

                //Build CPU PCH table

                case (int)SYSTEMINFOR.PCH_VOLTAGE_ITEM:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_VOLTAGE_ITEM) != "")
                        buildRefVolTable7();

                    break;

                //Build CPU ST PLL table

                case (int)SYSTEMINFOR.ST_PLL2_VOLTAGE_ITEM:
                    if (SystemInfor((int)SYSTEMINFOR.ST_PLL2_VOLTAGE_ITEM) != "")
                        buildRefVolTable8();

                    break;

                //Build CPU S-LDO VCCIN AUX table
                case (int)SYSTEMINFOR.S_LDO_VOLTAGE_ITEM:
                    if (SystemInfor((int)SYSTEMINFOR.S_LDO_VOLTAGE_ITEM) != "")
                        buildRefVolTable9();

                    break;
                //Build CPU PLL SRF table

                case (int)SYSTEMINFOR.PLLSFR_VOLTAGE_ITEM:
                    if (SystemInfor((int)SYSTEMINFOR.PLLSFR_VOLTAGE_ITEM) != "")
                        buildRefVolTable10();

                    break;
                //Build CPU Core Offset Vol table	
                case (int)SYSTEMINFOR.CPU_VCORE_OFFSET_ITEM:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VCORE_OFFSET_ITEM) != "")
                        buildVolOffsetTable1();
                    break;

                //Build CPU SA Offset Vol table
                case (int)SYSTEMINFOR.SA_VOLTAGE_OFFSET_ITEM:
                    if (SystemInfor((int)SYSTEMINFOR.SA_VOLTAGE_OFFSET_ITEM) != "")
                        buildVolOffsetTable2();
                    break;

                //Build CPU IO Offset Vol table
                case (int)SYSTEMINFOR.IO_VOLTAGE_OFFSET_ITEM:
                    if (SystemInfor((int)SYSTEMINFOR.IO_VOLTAGE_OFFSET_ITEM) != "")
                        buildVolOffsetTable3();
                    break;
                //Build CPU ST Offset Vol table
                case (int)SYSTEMINFOR.ST_VOLTAGE_OFFSET_ITEM:
                    if (SystemInfor((int)SYSTEMINFOR.ST_VOLTAGE_OFFSET_ITEM) != "")
                        buildVolOffsetTable4();
                    break;
                //Build CPU Core PLL OC Offset Vol table
                case (int)SYSTEMINFOR.PLLOC_VOLTAGE_OFFSET_ITEM:
                    if (SystemInfor((int)SYSTEMINFOR.PLLOC_VOLTAGE_OFFSET_ITEM) != "")
                        buildVolOffsetTable5();

                    break;
                //Build CPU DRAM Offset Vol table
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_OFFSET_ITEM:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE_OFFSET_ITEM) != "")
                        buildVolOffsetTable6();
                    break;

                //Build CPU fan rpm table
                case (int)SYSTEMINFOR.SMART_FAN_TEMP_ITEM:
                    {
                        // Adds 50 labels from "100 rpm" to "5000 rpm" in steps of 100.
                        string readRPM;
                        for (int i = 1; i <= 50; i++)
                        {
                            readRPM = (i * 100) + " rpm";
                            csFanThreshold.Add(readRPM);
                        }
                    }
                    break;

                //Build CPU fan ctl table
                case (int)SYSTEMINFOR.CPU_FAN_CTL2_ITEM:
                // Both fan-control items append the same four duty strings, so each matching call
                // adds four more entries to csFanCtl.
                case (int)SYSTEMINFOR.SYSTEM_FAN_CTL1_ITEM:
                    {
                        csFanCtl.Add("100");
                        csFanCtl.Add("75");
                        csFanCtl.Add("50");
                        csFanCtl.Add("25");
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Build DDR VREF voltage table.
        /// </summary>
        private void buildRefVolTable()
        {
            // Codes 254 down to 129 give 124000 to 249000, 126 entries, then codes 0 to 127 give
            // 250000 to 377000, putting code 0 at index 126.
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add((124000) + Math.Abs((((i - 254) * (125000)) / (-125))));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add((250000) + Math.Abs(((i) * (127000)) / (127)));
            }
        }

        /// <summary>
        /// Build DDR VREF CA voltage table from the current DRAM voltage.
        /// </summary>
        private void buildRefVolTable2()
        {
            // Builds the CA table from the live DRAM voltage, so it reads hardware through getVol
            // while it runs; SystemInfor reports CA absent, so buildTable does not call it on this
            // board.
            int dramPos = 0;
            getVol((int)OCHWITEM.OCHW_DRAM, ref dramPos, true);
            // The midpoint is half the DRAM value, or 60000 when the read found no index; DRAM at
            // 120000 (index 60) also gives a midpoint of 60000.
            long midVoltage = dramPos >= 0 ? vt.Vol6[dramPos] / 2 : 60000;
            long lowerEndIndex = 1;
            long lowerTopVoltage = midVoltage - 500;
            long upperStartIndex = 128;
            long upperBaseVoltage = midVoltage;

            // Clearing first lets the table be rebuilt for a new DRAM voltage rather than having a
            // second copy appended.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // Lower half: with a 60000 midpoint, lowerTopVoltage is 59500 and lowerStartIndex is
            // (59500 − 12000) / 500 + 1 = 96, so codes 96 down to 1 give 12000 up to 59500 in
            // steps of 500; codes above 127 are clamped to 127.
            int lowerStartIndex = (int)((lowerTopVoltage - 12000) / 500) + 1;
            int i = lowerStartIndex;
            for (; i >= lowerEndIndex; i--)
            {
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                // The divisor lowerEndIndex − lowerStartIndex is negative and Math.Abs restores
                // the sign: for i = 1 it is |(1 − 96) × 47500 / (1 − 96)| = 47500, giving 59500.
                vt.DDRRef2.Add((12000) + Math.Abs(((i - lowerStartIndex) * (lowerTopVoltage - 12000)) / (lowerEndIndex - lowerStartIndex)));
            }

            // Upper half: codes run from 128 to (123500 − mid) / 500 + 128, which is 255 for a
            // 60000 midpoint; code 128 is the midpoint itself and the last entry is 123500, with
            // codes above 254 clamped to 254. A higher midpoint leaves fewer upper entries.
            int upperEndIndex = (int)((123500 - upperBaseVoltage) / 500) + (int)upperStartIndex;
            for (i = (int)upperStartIndex; i <= upperEndIndex; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef2.Add(upperBaseVoltage + Math.Abs(((i - upperStartIndex) * (123500 - upperBaseVoltage)) / (upperEndIndex - upperStartIndex)));
            }
        }

        /// <summary>
        /// Build DDR VREF CB voltage table.
        /// </summary>
        private void buildRefVolTable3()
        {
            // Codes 96 down to 1 give 12000 to 59500 in steps of 500, and codes 128 to 255 give
            // 60000 to 123500, the same values the CA builder makes for a 60000 midpoint but with
            // code 255 kept as is.
            for (int i = 96; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add((12000) + Math.Abs((((i - 96) * (47500)) / (-95))));
            }
            for (int i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add((60000) + Math.Abs(((i - 128) * (63500)) / (127)));
            }
        }

        /// <summary>
        /// Build DDR VREF CD voltage table.
        /// </summary>
        private void buildRefVolTable4()
        {
            // Same layout as the ST table: 60000 to 99000 for codes 168 down to 129, then 100000
            // to 200000 for 0 to 100.
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add((60000) + Math.Abs((((i - 168) * (39000)) / (-39))));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add((100000) + Math.Abs(((i) * (100000)) / (100)));
            }
        }

        /// <summary>
        /// Build GT voltage table.
        /// </summary>
        private void buildRefVolTable5()
        {
            // Same layout as the core table: -1 at index 0, then 60000 to 172000 in steps of 500,
            // 226 entries. The loop ends only on exact equality, so the span must stay a multiple
            // of 500.
            long lowerVoltage5 = 60000;
            long upperVoltage5 = 172000;
            long actVolt5 = 0;

            //Fill invalid data
            vt.DDRRef5.Add(-1);

            int i5 = 0;
            do
            {
                actVolt5 = lowerVoltage5 + 500 * i5;
                vt.DDRRef5.Add(actVolt5);
                i5++;

            }
            while (actVolt5 != upperVoltage5);
        }

        /// <summary>
        /// Build ST PLL voltage table.
        /// </summary>
        private void buildRefVolTable6()
        {
            // Same ST layout again, code 0 at index 40.
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add((60000) + Math.Abs((((i - 168) * (39000)) / (-39))));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add((100000) + Math.Abs(((i) * (100000)) / (100)));
            }
        }

        /// <summary>
        /// Build PCH voltage table.
        /// </summary>
        private void buildRefVolTable7()
        {
            // Codes 45 down to 1 give 60000 to 104000, then codes 128 to 223 give 105000 to
            // 200000, so 0x80, not 0, is the 105000 point at index 45.
            for (int i = 45; i >= 1; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add((60000) + Math.Abs((((i - 45) * (44000)) / (-44))));
            }
            for (int i = 128; i <= 223; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add((105000) + Math.Abs(((i - 128) * (95000)) / (95)));
            }
        }

        /// <summary>
        /// Build ST PLL voltage table.
        /// </summary>
        private void buildRefVolTable8()
        {
            // Same layout as the SA table, code 0 at index 45.
            for (int i = 173; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add((60000) + Math.Abs((((i - 173) * (44000)) / (-44))));
            }
            for (int i = 0; i <= 95; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add((105000) + Math.Abs(((i) * (95000)) / (95)));
            }
        }

        /// <summary>
        /// Build S-LDO voltage table.
        /// </summary>
        private void buildRefVolTable9()
        {
            // Same layout as the IO table, code 0 at index 35.
            for (int i = 163; i >= 129; i--)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add((60000) + Math.Abs((((i - 163) * (34000)) / (-34))));
            }
            for (int i = 0; i <= 105; i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add((95000) + Math.Abs(((i) * (105000)) / (105)));
            }
        }

        /// <summary>
        /// Build PLL SFR voltage table.
        /// </summary>
        private void buildRefVolTable10()
        {
            // Codes 138 down to 129 give 320000 to 329000 and 0 to 80 give 330000 to 410000, with
            // code 0 at index 10.
            for (int i = 138; i >= 129; i--)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add((320000) + Math.Abs((((i - 138) * (9000)) / (-9))));
            }
            for (int i = 0; i <= 80; i++)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add((330000) + Math.Abs(((i) * (80000)) / (80)));
            }
        }

        /// <summary>
        /// Set motherboard voltage , GPU , RAM.
        /// </summary>
        /// <param name="Vol">
        /// 3 : Ring performance index
        /// 6 : CPU core voltage in μV performance index
        /// 7 : SA voltage in μV performance index
        /// 8 : IO voltage in μV performance index
        /// 9 : ST voltage in μV performance index
        /// 10 : PLL OC voltage in μV performance index
        /// 11 : DRAM voltage in μV performance index
        /// 17 : DDR VREF in μV performance index
        /// 18 : DDR VREF CA in μV performance index
        /// 19 : DDR VREF CB in μV performance index
        /// 20 : DDR VREF CD in μV performance index
        /// 21 : GT voltage performance index
        /// 22 : ST PLL voltage performance index
        /// 23 : PCH voltage in μV performance index
        /// 24 : ST PLL voltage in μV performance index
        /// 27 : Core Offset Voltage Real-Time in μV
        /// 28 : SA Offset Voltage Real-Time in μV
        /// 29 : IO Offset Voltage Real-Time in μV
        /// 30 : ST Offset Voltage Real-Time in μV
        /// 31 : PLL OC Offset Voltage Real-Time in μV
        /// 32 : DRAM Offset Voltage Real-Time in μV
        /// </param>
        /// <param name="pos">position</param>
        public override void setVol(int Vol, int pos)
        {
            // Takes a table index, as produced by getVol's pos1 or getVolDefault, and writes the
            // matching code or value; pos must be valid for the item's table or the List indexer
            // throws.
            switch (Vol)
            {
                //set Ring Ratio
                case (int)BASICOVERCLOCKINGITEM.RING_RATIO:
                    // Passes the ratio stored at pos, not the index, to setRingMutilper; skipped
                    // while LockMailBox returns true, since SystemInfor then reports ring ratio
                    // absent.
                    if (SystemInfor((int)SYSTEMINFOR.RING_RATIO_ITEM) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;

                //Set CPU core VR Voltage
                case (int)OCHWITEM.OCHW_VCORE:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VCORE_ITEM) != "")
                    {
                        
                        // Sends the table value itself, for example 120000 at index 121, to the
                        // helper rather than a bus code; index 0 would send the -1 placeholder.
                        int sendWord1 = (int)vt.Vol1[pos];
                         up9506.setVCore((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, sendWord1);
                    }
                    break;

                //Set CPU SA VR Voltage
                case (int)OCHWITEM.OCHW_SA:
                    // SA is the one case that writes code 0 as 0x80; getVol folds 0x80 back to 0
                    // on read, so the write reads back as index 45.
                    if (SystemInfor((int)SYSTEMINFOR.SA_VOLTAGE_ITEM) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 0 ? 0x80 : vt.Vol2ToSMBVal[pos]);
                    break;

                //Set CPU IO VR Voltage
                case (int)OCHWITEM.OCHW_IO:
                    // From here on a code of 0x80 is written as 0, the reverse of SA; in these
                    // sign-and-magnitude tables both bytes mean the same code-0 voltage.
                    if (SystemInfor((int)SYSTEMINFOR.IO_VOLTAGE_ITEM) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 0x80 ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;

                //Set CPU ST VR Voltage
                case (int)OCHWITEM.OCHW_ST:
                    // SystemInfor reports ST absent, so nothing is written for this item.
                    if (SystemInfor((int)SYSTEMINFOR.ST_VOLTAGE_ITEM) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 0x80 ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;

                //Set CPU PLL OC VR Voltage
                case (int)OCHWITEM.OCHW_PLLOC:
                    if (SystemInfor((int)SYSTEMINFOR.PLLOC_VOLTAGE_ITEM) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 0x80 ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;

                //Set CPU DRAM VR Voltage
                case (int)OCHWITEM.OCHW_DRAM:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE_ITEM) != "")
                    {
                        // Reads the current DRAM position from hardware first, which also
                        // refreshes m_Vol6, and then walks from there toward pos.
                        int currentSMBPos1 = 0;
                        getVol((int)OCHWITEM.OCHW_DRAM, ref currentSMBPos1, true);
                        if (currentSMBPos1 < 0)
                            currentSMBPos1 = pos;

                        if (pos >= currentSMBPos1)
                        {
                            do
                            {

                                // Moves at most 5 table positions per write until the target is
                                // reached, so one call makes several bus writes. Each DRAM
                                // position is 1000 in table units, so no single write moves more
                                // than 5000. Going from index 60 (120000) to 72 writes 65, then
                                // 70, then 72. If the current code was not found, currentSMBPos1
                                // is -1 and pos is written directly.
                                currentSMBPos1 = pos > (currentSMBPos1 + 5) ? (currentSMBPos1 + 5) : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[currentSMBPos1] == 0x80 ? 0 : vt.Vol6ToSMBVal[currentSMBPos1]);

                            } while (pos != currentSMBPos1);
                        }
                        else
                        {
                            do
                            {

                                // Mirror of the upward walk: going from index 72 to 60 writes 67,
                                // then 62, then 60, each write at most five positions below the
                                // last.
                                currentSMBPos1 = pos < (currentSMBPos1 - 5) ? (currentSMBPos1 - 5) : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[currentSMBPos1] == 0x80 ? 0 : vt.Vol6ToSMBVal[currentSMBPos1]);

                            } while (pos != currentSMBPos1);

                        }
                    }
                    break;

                //Set CPU DDR VREF VR Voltage
                case (int)OCHWITEM.OCHW_DDR_VREF:
                    // Drives a GPIO output before the write; this call sits outside the
                    // SystemInfor check, so it runs even when the VREF item is reported absent.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF_ITEM) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 0x80 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;

                //Set CPU DDR VREF CA VR Voltage
                case (int)OCHWITEM.OCHW_DDR_VREF_CA:
                    // CA and CB write the CA table's code, turning 0x80 into 0 to mirror getVol's
                    // read; SystemInfor reports both absent, so only the GPIO call runs.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF_CA_ITEM) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;

                //Set CPU DDR VREF CB VR Voltage
                case (int)OCHWITEM.OCHW_DDR_VREF_CB:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF_CB_ITEM) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;

                //Set CPU DDR VREF CD VR Voltage
                case (int)OCHWITEM.OCHW_DDR_VREF_CD:
                    // CD is reported absent, so no write happens.
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF_CD_ITEM) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;

                //Set CPU GT VR Voltage
                case (int)OCHWITEM.OCHW_GT:
                    if (SystemInfor((int)SYSTEMINFOR.GT_VOLTAGE_ITEM) != "")
                    {
                        // GT, like the core voltage, sends the table value to the helper at
                        // VOL1_SLV, here through the GT setter; index 0 would send -1.
                        int sendWord1 = (int)vt.DDRRef5[pos];
                        up9506.setVccGT((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, sendWord1);
                    }
                    break;

                //Set CPU ST PLL VR Voltage
                case (int)OCHWITEM.OCHW_ST_PLL:
                    if (SystemInfor((int)SYSTEMINFOR.ST_PLL_VOLTAGE_ITEM) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                //Set CPU PCH VR Voltage
                case (int)OCHWITEM.OCHW_PCH:
                    // PCH codes include 0x80 (105000 at index 45), which is written as 0, matching
                    // getVol turning a read of 0 back into 0x80.
                    if (SystemInfor((int)SYSTEMINFOR.PCH_VOLTAGE_ITEM) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                //Set CPU ST PLL VR Voltage
                case (int)OCHWITEM.OCHW_STPLL:
                    if (SystemInfor((int)SYSTEMINFOR.ST_PLL2_VOLTAGE_ITEM) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                //Set CPU S-LDO VR Voltage
                case (int)OCHWITEM.OCHW_S_LDO:
                    if (SystemInfor((int)SYSTEMINFOR.S_LDO_VOLTAGE_ITEM) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, vt.DDRRef9ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef9ToSMBVal[pos]);
                    break;
                //Set CPU PLL SRF VR Voltage
                case (int)OCHWITEM.OCHW_PLL_SFR:
                    if (SystemInfor((int)SYSTEMINFOR.PLLSFR_VOLTAGE_ITEM) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, vt.DDRRef10ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef10ToSMBVal[pos]);
                    break;

                //Set Core Offset Voltage Real-Time
                case (int)OCHWITEM.OCHW_VOLOFFSET:
                    // Offsets pass the value, n × 100, to setVolOffset with the same channel
                    // numbers getVol uses; all six offset items are reported absent, so nothing is
                    // written.
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VCORE_OFFSET_ITEM) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                //Set SA Offset Voltage Real-Time
                case (int)OCHWITEM.OCHW_VOLOFFSET2:
                    if (SystemInfor((int)SYSTEMINFOR.SA_VOLTAGE_OFFSET_ITEM) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                //Set IO Offset Voltage Real-Time
                case (int)OCHWITEM.OCHW_VOLOFFSET3:
                    if (SystemInfor((int)SYSTEMINFOR.IO_VOLTAGE_OFFSET_ITEM) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                //Set ST Offset Voltage Real-Time
                case (int)OCHWITEM.OCHW_VOLOFFSET4:
                    if (SystemInfor((int)SYSTEMINFOR.ST_VOLTAGE_OFFSET_ITEM) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;

                //Set PLL OC Offset Voltage Real-Time
                case (int)OCHWITEM.OCHW_VOLOFFSET5:
                    if (SystemInfor((int)SYSTEMINFOR.PLLOC_VOLTAGE_OFFSET_ITEM) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;

                //Set DRAM Offset Voltage Real-Time
                case (int)OCHWITEM.OCHW_VOLOFFSET6:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE_OFFSET_ITEM) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Get motherboard info by enum SYSTEMINFOR.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="index">default : 0</param>
        /// <returns></returns>
        public override string SystemInfor(int info, int index = 0)
        {
            // Serves as the board's capability table: a non-empty string marks an item as present
            // and doubles as its label, an empty string marks it absent, and buildTable, getVol
            // and setVol test for "" before acting. Items with no case fall to default and return
            // "".
            string ret = "";
            byte readValue;
            switch (info)
            {
                #region // Component Identify
                // Vendor and chipset entries return fixed strings, with both chipset names taken
                // from sMB.
                case (int)SYSTEMINFOR.CPU_CHIPSET_VENDER_ITEM:
                    ret = "Intel";
                    break;
                case (int)SYSTEMINFOR.CPU_CHIPSET_ITEM:
                    ret = sMB;
                    break;
                case (int)SYSTEMINFOR.PCH_VENDER_ITEM:
                    ret = "Intel";
                    break;
                case (int)SYSTEMINFOR.PCH_CHIPSET_ITEM:
                    ret = sMB;
                    break;
                case (int)SYSTEMINFOR.SUPERIO_VENDER_ITEM:
                    ret = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.SUPERIO_CHIPSET_ITEM:
                    ret = GetSuperIO();
                    break;

                #endregion
                #region // Basic OC
                case (int)SYSTEMINFOR.RING_RATIO_ITEM:
                    // Ring ratio is reported only while CPU.LockMailBox() returns false.
                    ret = (this.CPU.LockMailBox()) == true ? "" : "Ring Ratio";
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO_ITEM:
                    ret = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.GPU_RATIO_ITEM:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.GPU_BASE_ITEM:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.BASE_CLOCK_ITEM:
                    // Base clock, core voltage and GT voltage are reported only when sMB contains
                    // "Z3"; for core and GT that also decides whether their tables are built and
                    // whether their hardware is read or written.
                    ret = (sMB.Contains("Z3")) ? "Base Clock (MHz)" : "";
                    break;
                case (int)SYSTEMINFOR.MEMORY_RATIO_ITEM:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.MEMORY_TIMINGS_ITEM:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.CPU_VCORE_ITEM:
                    ret = (sMB.Contains("Z3")) ? "CPU Core voltage" : "";
                    break;
                case (int)SYSTEMINFOR.SA_VOLTAGE_ITEM:
                    ret = "SA voltage";
                    break;
                case (int)SYSTEMINFOR.IO_VOLTAGE_ITEM:
                    ret = "IO voltage";
                    break;
                case (int)SYSTEMINFOR.ST_VOLTAGE_ITEM:
                    // Several items return "" outright, among them ST, DDR VREF CA, CB and CD, ST
                    // PLL, S-LDO, PLL SFR and all six offsets, which switches off their builders
                    // and hardware access in this class.
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.PLLOC_VOLTAGE_ITEM:
                    ret = "PLL OC voltage";
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_ITEM:
                    ret = "DRAM voltage";
                    break;

                case (int)SYSTEMINFOR.DDR_VREF_ITEM:
                    ret = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_CA_ITEM:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_CB_ITEM:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_CD_ITEM:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.GT_VOLTAGE_ITEM:
                    ret = (sMB.Contains("Z3")) ? "GT voltage" : "";
                    break;
                case (int)SYSTEMINFOR.ST_PLL_VOLTAGE_ITEM:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.PCH_VOLTAGE_ITEM:
                    ret = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.ST_PLL2_VOLTAGE_ITEM:
                    ret = "ST PLL voltage";
                    break;
                case (int)SYSTEMINFOR.S_LDO_VOLTAGE_ITEM:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.PLLSFR_VOLTAGE_ITEM:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.CPU_VCORE_OFFSET_ITEM:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.SA_VOLTAGE_OFFSET_ITEM:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.IO_VOLTAGE_OFFSET_ITEM:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.ST_VOLTAGE_OFFSET_ITEM:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.PLLOC_VOLTAGE_OFFSET_ITEM:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_OFFSET_ITEM:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.MEMORY_TIMINGS_SPD_ITEM:
                    ret = "";
                    break;
                #endregion
                #region // Advanced OC
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_ITEM_AD:
                    ret = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.CHIPSET_VOLTAGE_ITEM_AD:
                    ret = "CPU IO voltage";
                    break;
                case (int)SYSTEMINFOR.CPU_VCCSA_ITEM_AD:
                    ret = "CPU SA voltage";
                    break;
                case (int)SYSTEMINFOR.PCH_VOLTAGE_ITEM_AD:
                    ret = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.CPU_LOAD_LINE_ITEM_AD:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.CPU_GT_VOLTAGE_ITEM_AD:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.AMP_VOLT_ITEM16_AD:
                    ret = "";
                    break;
                #endregion
                #region // Fan Control
                case (int)SYSTEMINFOR.CPU_FAN_SPEED_ITEM1:
                    ret = "CPU fan 1";
                    break;

                case (int)SYSTEMINFOR.CPU_FAN_SPEED_ITEM2:
                    ret = "PUMP fan 1";
                    break;

                case (int)SYSTEMINFOR.SYSTEM_FAN_SPEED_ITEM1:
                    ret = "SYS fan 1";
                    break;

                case (int)SYSTEMINFOR.SYSTEM_FAN_SPEED_ITEM2:
                    ret = "";
                    break;

                case (int)SYSTEMINFOR.PUMP_FAN_SPEED_ITEM1:
                    ret = "";
                    break;

                case (int)SYSTEMINFOR.PUMP_FAN_SPEED_ITEM2:
                    ret = "";
                    break;

                case (int)SYSTEMINFOR.CPU_FAN_CTL1_ITEM:
                    ret = "";
                    break;

                case (int)SYSTEMINFOR.CPU_FAN_CTL2_ITEM:
                    ret = "";
                    break;

                case (int)SYSTEMINFOR.CPU_FAN_PERFORM1_ITEM:
                    ret = "";
                    break;

                case (int)SYSTEMINFOR.CPU_FAN_PERFORM2_ITEM:
                    ret = "";
                    break;

                case (int)SYSTEMINFOR.SYSTEM_FAN_PERFORM1_ITEM:
                    ret = "";
                    break;

                case (int)SYSTEMINFOR.SYSTEM_FAN_PERFORM2_ITEM:
                    ret = "";
                    break;

                case (int)SYSTEMINFOR.PUMP_FAN_PERFORM1_ITEM:
                    ret = "";
                    break;

                case (int)SYSTEMINFOR.PUMP_FAN_PERFORM2_ITEM:
                    ret = "";
                    break;
                #endregion
                #region // Temp.
                case (int)SYSTEMINFOR.CPU_TEMPERATURE_ITEM:
                    ret = "CPU";
                    break;

                case (int)SYSTEMINFOR.CPU_TEMPERATURE_ITEM2:
                    ret = "CPU socket";
                    break;

                case (int)SYSTEMINFOR.SYSTEM_TEMPERATURE_ITEM:
                    ret = "System";
                    break;

                case (int)SYSTEMINFOR.SYSTEM_TEMPERATURE_ITEM2:
                    ret = "MOS";
                    break;
                #endregion
                #region // Memory XMP Support
                case (int)SYSTEMINFOR.CPU_CHIPSET_VENDER_XMP_SUPPORT_ITEM:
                    ret = "Intel";
                    break;
                case (int)SYSTEMINFOR.ROM_BOOT_BLOCK_SIG_XMP_SUPPORT_ITEM:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.DEVICE_NAME_ITEM_MEMORY_SUPPORT:
                    ret = "Realtek";
                    break;
                case (int)SYSTEMINFOR.ONTHERUS_ITEM_MEMORY_SUPPORT:
                    ret = "1";
                    break;
                #endregion
                #region // MC

                case (int)SYSTEMINFOR.MC_ITEM:
                    // Bit 7 of the byte from get_NewBios decides MC_ITEM: a byte from 0x80 to 0xFF
                    // gives "1" and anything lower gives "".
                    readValue = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    ret = ((readValue >> 7) == 1) ? "1" : "";
                    break;

                case (int)SYSTEMINFOR.NEW_CPU_ITEM:
                    // NEW_CPU_ITEM keeps only bit 6 (0x40) of get_NewFlag, so 0x40 or 0xC0 gives
                    // "1" while 0x80 gives "".
                    readValue = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    readValue = (byte)(readValue & 0x40);
                    ret = ((readValue >> 6) == 1) ? "1" : "";
                    break;
                #endregion
                default:
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Get motherboard overclocking hw names.
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public override string OC_HW_Item(int info)
        {
            // Returns display labels for the items, applying the same conditions as SystemInfor
            // for ring ratio, core and GT voltage. Most labels come from
            // Application.Current.FindResource, which needs a running WPF application and throws
            // when a key is missing.
            string ret = "";
            switch (info)
            {
                #region // Basic OC
                case (int)SYSTEMINFOR.RING_RATIO_ITEM:
                    ret = (this.CPU.LockMailBox()) == true ? "" : (string)System.Windows.Application.Current.FindResource("m_Ringratio");
                    break;
                case (int)SYSTEMINFOR.CPU_VCORE_ITEM:
                    ret = (sMB.Contains("Z3")) ? (string)System.Windows.Application.Current.FindResource("m_CPUCore_V") : "";
                    break;
                case (int)SYSTEMINFOR.SA_VOLTAGE_ITEM:
                    ret = (string)System.Windows.Application.Current.FindResource("m_SA_V");
                    break;
                case (int)SYSTEMINFOR.IO_VOLTAGE_ITEM:
                    ret = (string)System.Windows.Application.Current.FindResource("m_IO_V");
                    break;
                case (int)SYSTEMINFOR.ST_VOLTAGE_ITEM:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.PLLOC_VOLTAGE_ITEM:
                    ret = (string)System.Windows.Application.Current.FindResource("m_PLLOC_V");
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_ITEM:
                    ret = (string)System.Windows.Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_ITEM:
                    // A few labels are literal strings rather than resources: DDR VREF, the fan
                    // names and some temperature names.
                    ret = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_CA_ITEM:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_CB_ITEM:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_CD_ITEM:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.GT_VOLTAGE_ITEM:
                    ret = (sMB.Contains("Z3")) ? (string)System.Windows.Application.Current.FindResource("m_GT_V") : "";
                    break;
                case (int)SYSTEMINFOR.ST_PLL_VOLTAGE_ITEM:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.PCH_VOLTAGE_ITEM:
                    ret = (string)System.Windows.Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)SYSTEMINFOR.ST_PLL2_VOLTAGE_ITEM:
                    ret = (string)System.Windows.Application.Current.FindResource("m_STPLL_V");
                    break;
                case (int)SYSTEMINFOR.S_LDO_VOLTAGE_ITEM:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.PLLSFR_VOLTAGE_ITEM:
                    ret = "";
                    break;
                #endregion
                #region // Advanced OC
                // Advanced items reuse the basic labels: DRAM, IO for the chipset item, SA for the
                // VCCSA item, and PCH.
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_ITEM_AD:
                    ret = (string)System.Windows.Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.CHIPSET_VOLTAGE_ITEM_AD:
                    ret = (string)System.Windows.Application.Current.FindResource("m_IO_V");
                    break;
                case (int)SYSTEMINFOR.CPU_VCCSA_ITEM_AD:
                    ret = (string)System.Windows.Application.Current.FindResource("m_SA_V");
                    break;
                case (int)SYSTEMINFOR.PCH_VOLTAGE_ITEM_AD:
                    ret = (string)System.Windows.Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)SYSTEMINFOR.CPU_LOAD_LINE_ITEM_AD:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.CPU_GT_VOLTAGE_ITEM_AD:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.AMP_VOLT_ITEM16_AD:
                    ret = "";
                    break;
                #endregion
                #region // Fan Control
                case (int)SYSTEMINFOR.CPU_FAN_SPEED_ITEM1:
                    ret = "CPU fan 1";
                    break;

                case (int)SYSTEMINFOR.CPU_FAN_SPEED_ITEM2:
                    ret = "PUMP fan 1";
                    break;

                case (int)SYSTEMINFOR.SYSTEM_FAN_SPEED_ITEM1:
                    ret = "SYS fan 1";
                    break;

                case (int)SYSTEMINFOR.SYSTEM_FAN_SPEED_ITEM2:
                    ret = "";
                    break;

                case (int)SYSTEMINFOR.PUMP_FAN_SPEED_ITEM1:
                    ret = "";
                    break;

                case (int)SYSTEMINFOR.PUMP_FAN_SPEED_ITEM2:
                    ret = "";
                    break;

                case (int)SYSTEMINFOR.CPU_FAN_CTL1_ITEM:
                    ret = "";
                    break;

                case (int)SYSTEMINFOR.CPU_FAN_CTL2_ITEM:
                    ret = "";
                    break;

                case (int)SYSTEMINFOR.CPU_FAN_PERFORM1_ITEM:
                    ret = "";
                    break;

                case (int)SYSTEMINFOR.CPU_FAN_PERFORM2_ITEM:
                    ret = "";
                    break;

                case (int)SYSTEMINFOR.SYSTEM_FAN_PERFORM1_ITEM:
                    ret = "";
                    break;

                case (int)SYSTEMINFOR.SYSTEM_FAN_PERFORM2_ITEM:
                    ret = "";
                    break;

                case (int)SYSTEMINFOR.PUMP_FAN_PERFORM1_ITEM:
                    ret = "";
                    break;

                case (int)SYSTEMINFOR.PUMP_FAN_PERFORM2_ITEM:
                    ret = "";
                    break;

                case (int)SYSTEMINFOR.SMART_FAN_TEMP_ITEM:
                    ret = "";
                    break;
                #endregion
                #region // Temp.
                case (int)SYSTEMINFOR.CPU_TEMPERATURE_ITEM:
                    ret = "CPU core";
                    break;

                case (int)SYSTEMINFOR.CPU_TEMPERATURE_ITEM2:
                    ret = "CPU socket";
                    break;

                case (int)SYSTEMINFOR.SYSTEM_TEMPERATURE_ITEM:
                    ret = (string)System.Windows.Application.Current.FindResource("m_SYS");
                    break;

                case (int)SYSTEMINFOR.SYSTEM_TEMPERATURE_ITEM2:
                    ret = "MOS";
                    break;
                #endregion
                default:
                    break;
            }
            return ret;
        }
    #endregion
        /// <summary>
        /// Values start at 24600000 and rise by one per member in declaration order, so
        /// OCHW_VOLOFFSET6 is 24600019; adding or reordering members shifts every later value, the
        /// switch labels that use them and the constructor's loop bound.
        /// </summary>
        public enum OCHWITEM
        {
            OCHW_VCORE = 24600000,
            OCHW_SA,
            OCHW_IO,
            OCHW_ST,
            OCHW_PLLOC,
            OCHW_DRAM,
            OCHW_DDR_VREF,
            OCHW_DDR_VREF_CA,
            OCHW_DDR_VREF_CB,
            OCHW_DDR_VREF_CD,
            OCHW_GT,
            OCHW_ST_PLL,
            OCHW_PCH,
            OCHW_STPLL,
            OCHW_VOLOFFSET,
            OCHW_VOLOFFSET2,
            OCHW_VOLOFFSET3,
            OCHW_VOLOFFSET4,
            OCHW_VOLOFFSET5,
            OCHW_VOLOFFSET6,
            OCHW_S_LDO,
            OCHW_PLL_SFR,
            OCHW_DRAM1_VOL,
            OCHW_DRAM2_VOL,
            OCHW_DRAM3_VOL,
            OCHW_CPU_VOL,
            OCHW_PCH_VOL,
            OCHW_VTT_VOL,
            OCHW_VSA_VOL
        }
        /// <summary>
        /// Runs from 24500000 to 24500003; GPU_RATIO, at 24500001, is the constructor loop's lower
        /// bound, so BASE_CLOCK is outside that loop.
        /// </summary>
        public enum BASICOVERCLOCKINGITEM
        {
            BASE_CLOCK = 24500000,
            GPU_RATIO,
            RING_RATIO,
            CPU_RATIO
        }
    }
}
