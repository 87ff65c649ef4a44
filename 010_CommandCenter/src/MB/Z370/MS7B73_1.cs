/*
 * Translates between table positions and hardware register codes for one mainboard's adjustable
 * voltages, ratios and monitor readings. The constructor fills the lookup tables through
 * buildTable, then creates the uP9506 controller object and caches the DRAM frequency. After that,
 * getVol reads a rail over SMBus, through the uP9506 object or through the Super I/O, and returns
 * its table position and a voltage; setVol writes the code or value stored at a given position.
 * Table values use 100000 per volt, so 120000 is 1.20 V. SystemInfor returns a non-empty string
 * only for items this board offers, and buildTable, getVol and setVol test that string before
 * touching an item. getVolDefault, IsWarningLevel and getWarningLevel answer in positions of the
 * same tables, so the tables must be built before they are called.
 */
namespace CommandCenter.MB.Z370
{
    using CommandCenter.UPI;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using WinFormsApplication = System.Windows.Application;

    /// <summary>
    /// Z370 Gaming M5 (MS-7B73_1.0)
    /// Status : OK  
    /// </summary>
    internal class MS7B73_1 : Mainboard
    {

        /// <summary>
        /// Pairs of SMBus slave address and register index used by ByteRead and ByteWrite. The
        /// address is cast to byte, and the register is turned into an sbyte by parsing the
        /// member's decimal text, so a register above 127 would throw OverflowException there.
        /// Several members share a numeric value, which C# enums allow; code compares the numbers,
        /// never the names.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            /// <summary>
            /// Clock Gen
            /// </summary>
            CLOCK_GEN = 0xD2,

            /// <summary> 
            ///  Vol 1
            /// </summary>
            VOL1_SLV = 0x8a,
            /// <summary>
            /// VOL1 and REFVOL5 share slave 0x8A with register 0xFF. The core and GT cases reach
            /// 0x8A through the uP9506 object and a literal address, not through ByteRead, so 0xFF
            /// never passes the sbyte conversion.
            /// </summary>
            VOL1_PORT = 0xff,

            /// <summary> 
            /// Vol 2
            /// </summary>
            VOL2_SLV = 0x20,
            /// <summary>
            /// SA (VOL2) and IO (VOL3) use the same slave 0x20, so only the register index decides
            /// which rail a byte reaches.
            /// </summary>
            VOL2_PORT = 0x01,

            /// <summary>
            /// Vol 3
            /// </summary>
            VOL3_SLV = 0x20,
            VOL3_PORT = 0x02,

            /// <summary> 
            /// Vol 4
            /// </summary>
            VOL4_SLV = 0x2a,
            VOL4_PORT = 0x02,

            /// <summary>
            /// Vol 5
            /// </summary>
            VOL5_SLV = 0x26,
            VOL5_PORT = 0x03,

            /// <summary>
            /// Vol 6
            /// </summary>
            VOL6_SLV = 0x26,
            VOL6_PORT = 0x01,

            /// <summary> 
            /// Ref Vol 1 
            /// </summary>
            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 0x03,

            /// <summary> 
            /// Ref Vol 2
            /// </summary>
            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 0x01,
            /// <summary> 
            /// Ref Vol 3
            /// </summary>
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 0x02,

            /// <summary>
            /// Ref Vol 4
            /// </summary>
            REFVOL4_SLV = 0x2A,
            REFVOL4_PORT = 0x01,

            /// <summary> 
            /// Ref Vol 5 
            /// </summary>
            REFVOL5_SLV = 0x8A,
            REFVOL5_PORT = 0xff,

            /// <summary> 
            /// Ref Vol 6
            /// </summary>
            REFVOL6_SLV = 0x2A,
            REFVOL6_PORT = 0x03,

            /// <summary>
            /// Ref Vol 7
            /// </summary>
            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 0x02,

            /// <summary>
            /// Ref Vol 8
            /// </summary>
            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 0x03,

            /// <summary>
            /// Ref Vol 9
            /// </summary>
            REFVOL9_SLV = 0x2A,
            REFVOL9_PORT = 0x03,

            /// <summary> 
            /// Ref Vol 10
            /// </summary>
            REFVOL10_SLV = 0x26,
            REFVOL10_PORT = 0x01,

            /// <summary>
            /// HW Monitor2 410
            /// </summary>
            HW_MONITOR2 = 0x5C,

            /// <summary>
            /// HW Monitor 310
            /// </summary>
            HW_MONITOR3 = 0x5A
        }

        /// <summary>
        /// Limits in the same units as the tables: 100000 per volt for rails and offsets, and FSB
        /// in the units of vt.FSB. Only FSB is checked on both sides. Every voltage item is
        /// compared against its _Upper value alone, in IsWarningLevel and getWarningLevel.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {

            /// <summary>
            /// Freq. Upper
            /// </summary>
            FSB_Upper = 103,
            /// <summary>
            /// Freq. Lower
            /// </summary>
            FSB_Lower = 97,

            /// <summary>
            /// Vol1 Threshold
            /// </summary>
            Vol1_Upper = 136000,
            Vol1_Lower = 0,

            /// <summary>
            /// Vol2 Threshold
            /// </summary>
            Vol2_Upper = 121000,
            Vol2_Lower = 0,
            /// <summary>
            /// Vol3 Threshold
            /// </summary>
            Vol3_Upper = 116000,
            Vol3_Lower = 0,
            /// <summary>
            /// Vol4 Threshold
            /// </summary>
            Vol4_Upper = 131000,
            Vol4_Lower = 0,
            /// <summary>
            /// Vol5 Threshold
            /// </summary>
            Vol5_Upper = 131000,
            Vol5_Lower = 0,
            /// <summary>
            /// Vol6 Threshold
            /// </summary>
            Vol6_Upper = 146000,
            Vol6_Lower = 0,

            /// <summary>
            /// Refrence 1
            /// </summary>
            RefVol_Upper = 281000,
            /// <summary>
            /// 281000 is 2.81 V, which falls inside the 1.24–3.77 V DRAM_VREF1 table at position
            /// 157.
            /// </summary>
            RefVol_Lower = 0,
            /// <summary>
            /// Refrence 2
            /// </summary>
            RefVol2_Upper = 81000,
            RefVol2_Lower = 0,
            /// <summary>
            /// Refrence 3
            /// </summary>
            RefVol3_Upper = 81000,
            RefVol3_Lower = 0,
            /// <summary>
            /// Refrence 4
            /// </summary>
            RefVol4_Upper = 131000,
            RefVol4_Lower = 0,
            /// <summary>
            /// Refrence 5
            /// </summary>
            RefVol5_Upper = 136000,
            RefVol5_Lower = 0,
            /// <summary>
            /// Refrence 6
            /// </summary>
            RefVol6_Upper = 131000,
            RefVol6_Lower = 0,
            /// <summary>
            /// Refrence 7
            /// </summary>
            RefVol7_Upper = 121000,
            RefVol7_Lower = 0,
            /// <summary>
            /// Refrence 8
            /// </summary>
            RefVol8_Upper = 131000,
            RefVol8_Lower = 0,
            /// <summary>
            /// Refrence 9
            /// </summary>
            RefVol9_Upper = 116000,
            RefVol9_Lower = 0,
            /// <summary>
            /// Refrence 10
            /// </summary>
            RefVol10_Upper = 350000,
            RefVol10_Lower = 0,

            /// <summary>
            /// Is Vol Offset 1
            /// </summary>
            VolOffset1_Upper = 5000,
            /// <summary>
            /// Offset limits: 5000 is 0.05 V, which is position 50 of a 1 mV offset table.
            /// getWarningLevel reads VolOffset1_Upper for the core and SA offsets, and
            /// IsWarningLevel reads VolOffset2_Upper for them. Both are 5000, so the two methods
            /// agree.
            /// </summary>
            VolOffset1_Lower = 0,

            /// <summary>
            /// The Vol Offset 2
            /// </summary>
            VolOffset2_Upper = 5000,
            VolOffset2_Lower = 0,

            /// <summary>
            /// The Vol Offset 3
            /// </summary>
            VolOffset3_Upper = 10000,
            VolOffset3_Lower = 0,

            /// <summary>
            /// Is Vol Offset 4
            /// </summary>
            VolOffset4_Upper = 20000,
            VolOffset4_Lower = 0,

            /// <summary>
            /// Is Vol Offset 5
            /// </summary>
            VolOffset5_Upper = 20000,
            VolOffset5_Lower = 0,

            VolOffset6_Upper = 20000,
            VolOffset6_Lower = 0
        }

        #region proprieties
        /// <summary>
        /// DRAM frequency, set once by the constructor. getVolDefault compares it with 2300 to
        /// choose higher SA and IO defaults. Nothing in this class refreshes it.
        /// </summary>
        float fdramfreq = 0;

        #endregion

        #region constructor
        /// <summary>
        /// This is the constructor of the motherboard with 300 series chipset
        /// </summary>
        public MS7B73_1()
        {
            // Settings file built from MOTHERBOARD_VARIABLE.strWindir plus a fixed subpath. The
            // concatenation adds no separator, so strWindir must end with one. getVol's ring case
            // reads the VOL/Ring entry from it before it asks the BIOS service.
            read_INI = new CommandCenter.Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\" + "MSICTL.cfg");


            #region Build table
            // The upper bound is exclusive. Items with SYSTEMINFOR values from 0 up to, but not
            // including, DRAM_VOLTAGEOFFSET reach buildTable; that item and any higher value do
            // not. Iterations run concurrently, and Parallel.For returns only when all of them are
            // done. buildTable calls SystemInfor, which for RING_V calls CPU.LockMailBox, so the
            // CPU object must already be usable.
            Parallel.For(0, (int)Mainboard.SYSTEMINFOR.DRAM_VOLTAGEOFFSET, i =>
          {
              // One log line per item index. Because the iterations run in parallel, the lines can
              // appear in any order.
              Class_LogMessage.WriteLog("Motherboard check table : " + ((SYSTEMINFOR)i).ToString(), false);
              buildTable(i);
          });
            #endregion
            #region Init Voltage Objects

            // Created after the tables. buildTable never needs it, because the only builder that
            // reads hardware goes through the DRAM SMBus path. getVol and setVol use it for the
            // core and GT rails.
            up9506 = new uP9506(Class_MSISMBService);
            #endregion

            double dummy = 0.0;
            // GetDRAMFrequency also fills a ref argument, which is discarded here; only its return
            // value is cached. It receives getCPUClock(true) as its clock argument.
            fdramfreq = GetDRAMFrequency(ref dummy, getCPUClock(true));
        }

        #endregion

        #region public method

        /// <summary>
        /// GetVol
        /// </summary>
        /// <param name="Vol"></param>
        /// <returns></returns>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // Result in table units. The shared division at the end turns it into volts, so each
            // case must leave a value scaled 100000 per volt.
            float getVol = 0F;
            byte bVal = 0;
            List<string> m_pList = new List<string>();
            string sVal = "";
            bool bSuccess = false;

            // Position stays 0 when a case skips the hardware read. A case that reads may set it
            // to -1 when the register code or value is not in its table.
            pos1 = 0;


            // Each case reads hardware only when bHWAction is true and SystemInfor gives the item
            // a label. Otherwise it returns the m_ field left by the previous read, or that
            // field's initial value.
            switch (Vol)
            {

                case (int)SYSTEMINFOR.RING_V:
                    // The ring ratio comes from settings, not from a register. The INI entry wins,
                    // and the BIOS data service is the fallback.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RING_V, 0) != "")
                    {
                        // A non-empty entry goes to Convert.ToInt16 below, which throws out of
                        // getVol if the text is not a whole number.
                        sVal = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(sVal))
                        {
                            // Asks the BIOS data for "Ring Ratio". A failed lookup or a text that
                            // StringToInt cannot convert leaves -1 as the ratio.
                            sVal = Class_MSIBIOSDataService.GetBIOS(ref m_pList, "Ring Ratio", ref bSuccess);
                            if (bSuccess)
                            {
                                try
                                {
                                    getVol = Class_LogMessage.StringToInt(sVal);
                                }
                                catch (Exception)
                                {
                                    getVol = -1;
                                }

                            }
                            else
                                getVol = -1;

                        }
                        else
                            getVol = Convert.ToInt16(sVal);

                        // Looks the ratio up in RingRatio. A ratio that is not in the table,
                        // including the -1 failure value, gives position -1.
                        pos1 = vt.RingRatio.IndexOf(getVol);
                    }
                    // This case returns the position, not the ratio, and the shared division then
                    // scales it like a voltage. For the ring, the meaningful result is pos1.
                    getVol = pos1;

                    break;

                case (int)SYSTEMINFOR.CPUCORE_V:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPUCORE_V, 0) != "")
                    {
                        // Live core voltage from the uP9506 at 0x8A, the same address listed as
                        // VOL1_SLV.
                        m_Vol1 = up9506.getVCoreVoltage(0x8A);

                        // Snaps the reading to the Vol1 entry that sorts first by
                        // GetVoltageDiscount against it. OrderBy is stable, so among equal scores
                        // the earlier entry wins. The -1 entry at position 0 also takes part in
                        // the search.
                        pos1 = (vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First()));
                        // Replaces the raw reading with the chosen table entry, so the returned
                        // voltage is a table value.
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];

                    }

                    getVol = m_Vol1;
                    break;

                case (int)SYSTEMINFOR.SA_V:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SA_V, 0) != "")
                    {
                        // A zero-extended byte from slave 0x20, register 1. The register index
                        // goes through the enum-to-text-to-sbyte conversion used by every SMBus
                        // call in this class.
                        bVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, sbyte.Parse(((int)DEVICE_SLAVE_ADDRESS.VOL2_PORT).ToString())));
                        // Register 0 and table code 128 are the same setting. The SA table holds
                        // codes 45..1 and 128..223 and never 0, and setVol writes 128 as 0. A raw
                        // 0 is therefore read as 128, the 1.05 V entry at position 45.
                        if (bVal == 0)
                            bVal = 128;

                        // A code outside the table leaves pos1 at -1 and keeps the previous
                        // m_Vol2.
                        pos1 = vt.Vol2ToSMBVal.IndexOf(bVal);

                        if (pos1 >= 0 && pos1 < (int)vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }

                    getVol = m_Vol2;
                    break;

                case (int)SYSTEMINFOR.IO_V:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.IO_V, 0) != "")
                    {
                        bVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, sbyte.Parse(((int)DEVICE_SLAVE_ADDRESS.VOL3_PORT).ToString())));
                        // The IO table's upper segment uses codes 0..105 and holds no 128, so a
                        // raw 128 is folded to 0: position 35, 0.95 V.
                        if (bVal == 128)
                            bVal = 0;

                        pos1 = vt.Vol3ToSMBVal.IndexOf(bVal);
                        if (pos1 >= 0 && pos1 < (int)vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    getVol = m_Vol3;
                    break;

                case (int)SYSTEMINFOR.SW_V://SW
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SW_V, 0) != "")
                    {

                        // SW_V has an empty SystemInfor label on this board, so this read does not
                        // run and the case returns the current m_Vol4.
                        bVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, sbyte.Parse(((int)DEVICE_SLAVE_ADDRESS.VOL4_PORT).ToString())));
                        if (bVal == 128)
                            bVal = 0;

                        pos1 = vt.Vol4ToSMBVal.IndexOf(bVal);
                        if (pos1 >= 0 && pos1 < (int)vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }

                    getVol = m_Vol4;
                    break;

                case (int)SYSTEMINFOR.PLLOC_V:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PLLOC_V, 0) != "")
                    {
                        // PLL codes 188..129 give 0.60–1.19 V and codes 0..80 give 1.20–2.00 V. A
                        // raw 128 becomes code 0: position 60, 1.20 V.
                        bVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, sbyte.Parse(((int)DEVICE_SLAVE_ADDRESS.VOL5_PORT).ToString())));
                        if (bVal == 128)
                            bVal = 0;

                        pos1 = vt.Vol5ToSMBVal.IndexOf(bVal);
                        if (pos1 >= 0 && pos1 < (int)vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    getVol = m_Vol5;
                    break;

                case (int)SYSTEMINFOR.DRAM_V:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_V, 0) != "")
                    {
                        bVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, sbyte.Parse(((int)DEVICE_SLAVE_ADDRESS.VOL6_PORT).ToString())));
                        // Like SA, the DRAM table keeps 128 for 1.20 V (position 60) and never
                        // holds 0, so a raw 0 is read as 128.
                        if (bVal == 0)
                            bVal = 128;

                        pos1 = vt.Vol6ToSMBVal.IndexOf(bVal);
                        if (pos1 >= 0 && pos1 < (int)vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }

                    getVol = m_Vol6;
                    break;

                case (int)SYSTEMINFOR.DRAM_VREF1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_VREF1, 0) != "")
                    {
                        // DRAM_VREF1 has no label here, so this read does not run. The 128-to-0
                        // folding matches its table, whose upper segment starts at code 0.
                        bVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, sbyte.Parse(((int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT).ToString())));
                        if (bVal == 128)
                            bVal = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(bVal);
                        if (pos1 >= 0 && pos1 < (int)vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }

                    getVol = m_RefVol1;
                    break;

                case (int)SYSTEMINFOR.CPU_VREF:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VREF, 0) != "")
                    {
                        // The CPU_VREF table keeps 128 for the first entry of its upper segment,
                        // so a raw 0 is read as 128.
                        bVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, sbyte.Parse(((int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT).ToString())));
                        if (bVal == 0)
                            bVal = 128;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(bVal);
                        if (pos1 >= 0 && pos1 < (int)vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    getVol = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.CHAB_VREF:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CHAB_VREF, 0) != "")
                    {
                        // CHAB_VREF reads register 2 of the same slave as CPU_VREF and maps the
                        // code through the DDRRef2 lists, the same lists CPU_VREF uses.
                        bVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, sbyte.Parse(((int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT).ToString())));//CHA
                        if (bVal == 0)
                            bVal = 128;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(bVal);
                        if (pos1 >= 0 && pos1 < (int)vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    getVol = m_RefVol3;

                    break;

                case (int)SYSTEMINFOR.ST_PLL_V:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.ST_PLL_V, 0) != "")
                    {
                        // ST PLL codes 168..129 and 0..100. A raw 128 becomes code 0: position 40,
                        // 1.00 V.
                        bVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, sbyte.Parse(((int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT).ToString())));
                        if (bVal == 128)
                            bVal = 0;

                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(bVal);
                        if (pos1 >= 0 && pos1 < (int)vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }

                    getVol = m_RefVol4;
                    break;


                case (int)SYSTEMINFOR.CLR_CBO_V:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CLR_CBO_V, 0) != "")
                    {
                        // The GT rail comes from the same uP9506 at 0x8A. It is snapped to DDRRef5
                        // in the same way as the core voltage, so the -1 entry at position 0 is
                        // also a candidate.
                        m_RefVol5 = up9506.getGPUVoltage(0x8A);

                        pos1 = (vt.DDRRef5.IndexOf((int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First()));
                        if (pos1 >= 0 && pos1 < (int)vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];

                    }
                    getVol = m_RefVol5;
                    break;

                case (int)SYSTEMINFOR.DDRREF_V:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRREF_V, 0) != "")
                    {
                        // DDRREF_V has no label here, so this read does not run. Its table uses
                        // the same codes as the ST PLL table.
                        bVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, sbyte.Parse(((int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT).ToString())));
                        if (bVal == 128)
                            bVal = 0;

                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(bVal);
                        if (pos1 >= 0 && pos1 < (int)vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }

                    getVol = m_RefVol6;
                    break;

                case (int)SYSTEMINFOR.PCH_V:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PCH_V, 0) != "")
                    {
                        // PCH codes 40..1 give 0.60–0.99 V and codes 128..228 give 1.00–2.00 V. A
                        // raw 0 becomes 128: position 40, 1.00 V.
                        bVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, sbyte.Parse(((int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT).ToString())));
                        if (bVal == 0)
                            bVal = 128;

                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(bVal);
                        if (pos1 >= 0 && pos1 < (int)vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }

                    getVol = m_RefVol7;
                    break;

                case (int)SYSTEMINFOR.ST_V:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.ST_V, 0) != "")
                    {
                        // ST codes 173..129 give 0.60–1.04 V and codes 0..95 give 1.05–2.00 V, so
                        // a raw 128 becomes code 0 at position 45.
                        bVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, sbyte.Parse(((int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT).ToString())));
                        if (bVal == 128)
                            bVal = 0;

                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(bVal);
                        if (pos1 >= 0 && pos1 < (int)vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }

                    getVol = m_RefVol8;
                    break;

                case (int)SYSTEMINFOR.CPUAUX_V:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPUAUX_V, 0) != "")
                    {
                        // CPU AUX uses the IO layout: codes 163..129, then 0..105. The item has no
                        // label here, so this read does not run.
                        bVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, sbyte.Parse(((int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT).ToString())));
                        if (bVal == 128)
                            bVal = 0;

                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(bVal);
                        if (pos1 >= 0 && pos1 < (int)vt.DDRRef9.Count())
                            m_RefVol9 = vt.DDRRef9[pos1];
                    }

                    getVol = m_RefVol9;
                    break;

                case (int)SYSTEMINFOR.VCC5_V:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCC5_V, 0) != "")
                    {
                        // VCC5 codes 138..129 give 3.20–3.29 V and codes 0..80 give 3.30–4.10 V.
                        // The item has no label here, so this read does not run.
                        bVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, sbyte.Parse(((int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT).ToString())));
                        if (bVal == 128)
                            bVal = 0;

                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(bVal);
                        if (pos1 >= 0 && pos1 < (int)vt.DDRRef10.Count())
                            m_RefVol10 = vt.DDRRef10[pos1];
                    }

                    getVol = m_RefVol10;
                    break;

                case (int)SYSTEMINFOR.CPUCORE_VOLTAGEOFFSET:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPUCORE_VOLTAGEOFFSET, 0) != "")
                    {

                        // Offset plane numbers are 0 for core, 2 for SA, 1 for IO, 3 for SW, 4 for
                        // PLL and 5 for DRAM. setVol passes the same numbers to setVolOffset, so
                        // the two lists must change together.
                        m_VolOffset1 = getVolOffset(0);
                        // The offset is truncated to int and looked up in a grid of 0..99000 in
                        // steps of 100. A value off that grid gives -1.
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }

                    getVol = m_VolOffset1;
                    break;

                case (int)SYSTEMINFOR.SA_VOLTAGEOFFSET:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SA_VOLTAGEOFFSET, 0) != "")
                    {

                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    getVol = m_VolOffset2;
                    break;

                case (int)SYSTEMINFOR.IO_VOLTAGEOFFSET:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.IO_VOLTAGEOFFSET, 0) != "")
                    {

                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    getVol = m_VolOffset3;

                    break;

                case (int)SYSTEMINFOR.SW_VOLTAGEOFFSET://SW:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SW_VOLTAGEOFFSET, 0) != "")
                    {

                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    getVol = m_VolOffset4;

                    break;

                case (int)SYSTEMINFOR.PLLOC_VOLTAGEOFFSET:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PLLOC_VOLTAGEOFFSET, 0) != "")
                    {

                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    getVol = m_VolOffset5;

                    break;

                case (int)SYSTEMINFOR.DRAM_VOLTAGEOFFSET:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGEOFFSET, 0) != "")
                    {

                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    getVol = m_VolOffset6;

                    break;

                case (int)SYSTEMINFOR.HWMON_VOL1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HWMON_VOL1, 0) != "")
                    {

                        // HWMON_VOL1 is read once, with no retry loop, unlike the other monitor
                        // inputs.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);

                       
                    }
                    // Monitor readings are multiplied by 100 here and divided by 100000 at the
                    // end, a net division by 1000. A reading of 1350 returns 1.35.
                    getVol = m_HWVol1 * 100;
                    break;
                case (int)SYSTEMINFOR.HWMON_VOL2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HWMON_VOL2, 0) != "")
                    {
                        int temp1 = 0;
                        // Reads until the value is positive, at most seven times. The
                        // post-increment test breaks after the read made while temp1 is 6. If
                        // every read is zero or negative, the last one is kept.
                        do
                        {
                            // This input is doubled before scaling, so a reading of 600 returns
                            // 1.2.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (temp1++ > 5) break;
                        } while (m_HWVol2 <= 0);
                    }
                    getVol = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.HWMON_VOL3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HWMON_VOL3, 0) != "")
                    {
                        int temp1 = 0;
                        do
                        {
                            // HWMON_VOL3, HWMON_VOL6 and HWMON_VOL7 all read Super I/O input 0x86.
                            // The latter two have empty labels here, so only HWMON_VOL3 reaches
                            // the hardware.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (temp1++ > 5) break;
                        } while (m_HWVol3 <= 0);
                    }
                    getVol = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.HWMON_VOL4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HWMON_VOL4, 0) != "")
                    {
                        int temp1 = 0;
                        do
                        {
                            // This 0x8A goes to the Super I/O service, not to the uP9506 object
                            // that the core and GT cases use with the same number.
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                            if (temp1++ > 5) break;
                        } while (m_HWVol4 <= 0);
                    }
                    getVol = m_HWVol4 * 100;
                    break;
                case (int)SYSTEMINFOR.HWMON_VOL5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HWMON_VOL5, 0) != "")
                    {
                        int temp1 = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (temp1++ > 5) break;
                        } while (m_HWVol5 <= 0);

                    }
                    getVol = m_HWVol5 * 100;
                    break;
                case (int)SYSTEMINFOR.HWMON_VOL6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HWMON_VOL6, 0) != "")
                    {
                        int temp1 = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (temp1++ > 5) break;
                        } while (m_HWVol6 <= 0);
                    }
                    getVol = m_HWVol6 * 100;
                    break;

                case (int)SYSTEMINFOR.HWMON_VOL7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HWMON_VOL7, 0) != "")
                    {
                        int temp1 = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (temp1++ > 5) break;
                        } while (m_HWVol7 <= 0);
                    }
                    getVol = m_HWVol7 * 100;
                    break;
            }
            // Shared scaling for every case, 100000 table units per volt. An item with no case
            // returns 0.
            getVol /= 1000 * 100;

            return getVol;
        }

        /// <summary>
        /// get Volage default
        /// </summary>
        /// <param name="Vol"></param>
        /// <returns></returns>
        public override double getVolDefault(int Vol)
        {
            // -1 is returned for items without a case and wherever IndexOf misses. A list that
            // buildTable left empty because the item has no label gives -1 for the same reason.
            double dValor = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_V:
                    // The ring default is position 0, the first ratio in RingRatio.
                    dValor = 0;
                    break;

                case (int)SYSTEMINFOR.CPU_V:

                    int iMaxMul = 0, iMinMul = 0;
                    // Takes the highest non-turbo ratio reported by the CPU service and returns
                    // its position in the multiplier table.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref iMaxMul, ref iMinMul);
                    dValor = vt.Multiplier.IndexOf(iMaxMul);
                    break;
                case (int)SYSTEMINFOR.GFX_MULT:
                    // The case is keyed on GFX_MULT but checks support through GFX_RATIO, which
                    // SystemInfor answers with "1" unconditionally. The GPU ratio is read from
                    // address 0xFED15998 and looked up in GPURatio.
                    if (SystemInfor((int)SYSTEMINFOR.GFX_RATIO, 0) != "")
                    {

                        int rc = 0;

                        rc = Class_PELRAVELCommService.readMemory(0xFED15998u);
                        dValor = vt.GPURatio.IndexOf(rc);

                    }
                    break;
                case (int)SYSTEMINFOR.CPUCORE_V:
                    long iCpuCoreDefault = 120000;
                    // buildVolTable1 puts -1 at position 0, so once the table is built this test
                    // is true and the default is position 0 rather than 1.20 V. An empty table
                    // makes the indexer throw.
                    if (vt.Vol1[0] < 0)
                        iCpuCoreDefault = -1;
                    dValor = vt.Vol1.IndexOf(iCpuCoreDefault);
                    break;

                case (int)SYSTEMINFOR.SA_V:
                    // With memory at 2300 or more, the default is 1.15 V: position 55, which is 45
                    // lower entries plus code 138 − 128. Below that, the default is code 128:
                    // position 45, 1.05 V.
                    if (fdramfreq >= 2300.0F)
                        dValor = vt.Vol2.IndexOf(115000);//1.15V
                    else
                        dValor = vt.Vol2ToSMBVal.IndexOf(128);

                    break;

                case (int)SYSTEMINFOR.IO_V:
                    // IO works the same way. The fast-memory default is 1.10 V at position 50 (35
                    // lower entries plus code 15); otherwise it is code 0 at position 35, 0.95 V.
                    if (fdramfreq >= 2300.0F)
                        dValor = vt.Vol3.IndexOf(110000);
                    else
                        dValor = vt.Vol3ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.SW_V:
                    // Code 0 starts the SW upper segment, giving position 40, 1.00 V, in a built
                    // table.
                    dValor = vt.Vol4ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.PLLOC_V:
                    // New CPUs default to 1.30 V (position 70) and others to 1.20 V (position 60).
                    dValor = vt.Vol5.IndexOf(MOTHERBOARD_VARIABLE.bNewCPU ? 130000 : 120000);
                    break;

                case (int)SYSTEMINFOR.DRAM_V:
                    // Code 128 is position 60, 1.20 V.
                    dValor = vt.Vol6ToSMBVal.IndexOf(128);
                    break;

                case (int)SYSTEMINFOR.DRAM_VREF1:
                    // In a built table, code 0 is position 126, 2.50 V.
                    dValor = vt.DDRRefToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.CPU_VREF:
                case (int)SYSTEMINFOR.CHAB_VREF:
                    // Code 128 starts the upper segment of DDRRef2, so the default is the first
                    // entry at or above half the DRAM voltage. With DRAM at 1.20 V, that is
                    // position 96, 0.60 V.
                    dValor = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;

                case (int)SYSTEMINFOR.ST_PLL_V:
                    // Position 40, 1.00 V, in a built table.
                    dValor = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.CLR_CBO_V:
                    long iGT_VDefault = 100000;
                    // Same rule as the core voltage: DDRRef5 starts with -1, so the default
                    // resolves to position 0.
                    if (vt.DDRRef5[0] < 0)
                        iGT_VDefault = -1;
                    dValor = vt.DDRRef5.IndexOf(iGT_VDefault);
                    break;

                case (int)SYSTEMINFOR.DDRREF_V:
                    // Position 40, 1.00 V, in a built table.
                    dValor = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.PCH_V:
                    // Position 40, 1.00 V.
                    dValor = vt.DDRRef7ToSMBVal.IndexOf(128);
                    break;

                case (int)SYSTEMINFOR.ST_V:
                    // Position 45, 1.05 V.
                    dValor = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.CPUAUX_V:
                    // Position 35, 0.95 V, in a built table.
                    dValor = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.VCC5_V:
                    // Position 10, 3.30 V, in a built table.
                    dValor = vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.CPUCORE_VOLTAGEOFFSET:

                case (int)SYSTEMINFOR.SA_VOLTAGEOFFSET:

                case (int)SYSTEMINFOR.IO_VOLTAGEOFFSET:

                case (int)SYSTEMINFOR.SW_VOLTAGEOFFSET://SW:

                case (int)SYSTEMINFOR.PLLOC_VOLTAGEOFFSET:

                case (int)SYSTEMINFOR.DRAM_VOLTAGEOFFSET:
                    // Every offset item takes its default from VolOffset2, which holds 0 at
                    // position 0 once built. buildTable fills it only when SA_VOLTAGEOFFSET has a
                    // label; otherwise the list is empty and the result is -1.
                    dValor = vt.VolOffset2.IndexOf(0);
                    break;

            }
            return dValor;
        }

        /// <summary>
        /// SystemInfor
        /// </summary>
        /// <param name="info"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public override string SystemInfor(int info, int index = 0)
        {
            // An empty string marks an item as not offered. getVol, setVol and buildTable only
            // compare the result with "", so any non-empty text enables an item.
            string SIRes = "";
            byte MNU_Val;

            switch (info)
            {
                // Fixed board facts come first: bus and chipset vendor, board name from sMB, and
                // Super I/O vendor and chip.
                case (int)SYSTEMINFOR.MNU_Bus_Type:
                    SIRes = "Intel";
                    break;

                case (int)SYSTEMINFOR.MNU_Binary_status:
                    SIRes = sMB;
                    break;
                case (int)SYSTEMINFOR.MOTHERBOARD_MNU0:
                    SIRes = "Intel";
                    break;

                case (int)SYSTEMINFOR.MOTHERBOARD_MNU1:
                    SIRes = sMB;
                    break;

                case (int)SYSTEMINFOR.SUPERIO_MNU0:
                    SIRes = "Nuvoton";
                    break;

                case (int)SYSTEMINFOR.SUPERIO_MNU1:
                    SIRes = GetSuperIO();
                    break;

                case (int)SYSTEMINFOR.RING_V:
                    // The ring item is offered only while CPU.LockMailBox() returns false. A
                    // locked mailbox therefore hides it from buildTable, getVol and setVol at the
                    // same time.
                    SIRes = CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;

                case (int)SYSTEMINFOR.CPU_V:
                    SIRes = "CPU Ratio";
                    break;

                case (int)SYSTEMINFOR.GFX_RATIO:
                    SIRes = "1";
                    break;

                case (int)SYSTEMINFOR.GFX_FREQ:
                    SIRes = "1";
                    break;

                case (int)SYSTEMINFOR.FSB_MULT:
                    // Items tied to sMB containing "Z3" are the base clock, core voltage, GT
                    // voltage and DRAM VTT. All four lose their label for any other board string.
                    SIRes = sMB.Contains("Z3") ? "Base Clock (MHz)" : "";
                    break;

                case (int)SYSTEMINFOR.FSB_FREQ:
                    SIRes = "1";
                    break;

                case (int)SYSTEMINFOR.DRAM_FREQ:
                    SIRes = "1";
                    break;

                case (int)SYSTEMINFOR.CPUCORE_V:
                    SIRes = sMB.Contains("Z3") ? "CPU Core voltage" : "";
                    break;

                case (int)SYSTEMINFOR.SA_V:
                    SIRes = "SA voltage";
                    break;

                case (int)SYSTEMINFOR.IO_V:
                    SIRes = "IO voltage";
                    break;

                case (int)SYSTEMINFOR.SW_V:
                    // A bare break leaves the empty string, which marks the item as not offered.
                    // The same holds for every case below that only breaks.
                    break;

                case (int)SYSTEMINFOR.PLLOC_V:
                    SIRes = "PLL OC voltage";
                    break;

                case (int)SYSTEMINFOR.DRAM_V:
                    SIRes = "DRAM voltage";
                    break;

                case (int)SYSTEMINFOR.DDR_VREF:
                    SIRes = "DDR VREF";
                    break;

                case (int)SYSTEMINFOR.DRAM_VREF1:
                    break;

                case (int)SYSTEMINFOR.CPU_VREF:
                    break;

                case (int)SYSTEMINFOR.CHAB_VREF:
                    break;

                case (int)SYSTEMINFOR.ST_PLL_V:
                    break;

                case (int)SYSTEMINFOR.CLR_CBO_V:
                    SIRes = sMB.Contains("Z3") ? "GT voltage" : "";
                    break;

                case (int)SYSTEMINFOR.DDRREF_V:
                    break;

                case (int)SYSTEMINFOR.PCH_V:
                    SIRes = "PCH voltage";
                    break;

                case (int)SYSTEMINFOR.ST_V:
                    SIRes = "ST PLL voltage";
                    break;

                case (int)SYSTEMINFOR.CPUAUX_V:
                    break;

                case (int)SYSTEMINFOR.VCC5_V:
                    break;

                case (int)SYSTEMINFOR.CPUCORE_VOLTAGEOFFSET:
                    break;

                case (int)SYSTEMINFOR.SA_VOLTAGEOFFSET:
                    break;

                case (int)SYSTEMINFOR.IO_VOLTAGEOFFSET:
                    break;

                case (int)SYSTEMINFOR.SW_VOLTAGEOFFSET:
                    break;

                case (int)SYSTEMINFOR.PLLOC_VOLTAGEOFFSET:
                    break;

                case (int)SYSTEMINFOR.DRAM_VOLTAGEOFFSET:
                    break;

                case (int)SYSTEMINFOR.HWMON_VOL1:
                    // Monitor labels. HWMON_VOL1 to HWMON_VOL5 are named; HWMON_VOL6 and
                    // HWMON_VOL7 stay empty, which also keeps getVol from reading them.
                    SIRes = "GT voltage";

                    break;
                case (int)SYSTEMINFOR.HWMON_VOL2:
                    SIRes = "DRAM voltage";

                    break;
                case (int)SYSTEMINFOR.HWMON_VOL3:

                    SIRes = "CPU IO voltage";
                    break;
                case (int)SYSTEMINFOR.HWMON_VOL4:
                    SIRes = "CPU SA voltage";

                    break;
                case (int)SYSTEMINFOR.HWMON_VOL5:
                    SIRes = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.HWMON_VOL6:
                    break;
                case (int)SYSTEMINFOR.HWMON_VOL7:
                    break;

                case (int)SYSTEMINFOR.HWMON_RPM_THRESHOLD:
                    break;

                case (int)SYSTEMINFOR.HWMON_RPM1:
                    // Fan channel names. HWMON_RPM7 stays empty.
                    SIRes = "CPU fan 1";
                    break;

                case (int)SYSTEMINFOR.HWMON_RPM2:
                    SIRes = "PUMP fan 1";
                    break;

                case (int)SYSTEMINFOR.HWMON_RPM3:
                    SIRes = "SYS fan 1";
                    break;

                case (int)SYSTEMINFOR.HWMON_RPM4:
                    SIRes = "SYS fan 2";
                    break;

                case (int)SYSTEMINFOR.HWMON_RPM5:
                    SIRes = "SYS fan 3";
                    break;

                case (int)SYSTEMINFOR.HWMON_RPM6:
                    SIRes = "SYS fan 4";
                    break;

                case (int)SYSTEMINFOR.HWMON_RPM7:
                    break;

                case (int)SYSTEMINFOR.TS_THERMAL_THRESHOLD:
                    // Here "1" serves only as a non-empty flag.
                    SIRes = "1";
                    break;

                case (int)SYSTEMINFOR.PLL_VCTRL:
                    SIRes = "1";
                    break;

                case (int)SYSTEMINFOR.DRAM_VTT:
                    SIRes = sMB.Contains("Z3") ? "1" : "";
                    break;

                case (int)SYSTEMINFOR.ICC_BOOST:
                    SIRes = "";
                    break;

                case (int)SYSTEMINFOR.RAIL_VOLT_LEV:
                    SIRes = "";
                    break;

                case (int)SYSTEMINFOR.RAIL_VOLT_LCOR:
                    SIRes = "CPU";
                    break;

                case (int)SYSTEMINFOR.RAIL_SWITCHPERCENT:
                    SIRes = "System";
                    break;

                case (int)SYSTEMINFOR.CPU_VENDOR:
                    SIRes = "Intel";
                    break;

                case (int)SYSTEMINFOR.AUDIO:
                    break;

                case (int)SYSTEMINFOR.GBE:
                    SIRes = "Realtek";
                    break;

                case (int)SYSTEMINFOR.PS2_LED:
                    SIRes = "1";//ps2 LED
                    break;

                case (int)SYSTEMINFOR.NEW_BIOS:

                    MNU_Val = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // Only bit 7 decides: bytes 128..255 give "1".
                    SIRes = (MNU_Val >> 7) == 1 ? "1" : "";
                    break;

                case (int)SYSTEMINFOR.NEW_CPU:

                    MNU_Val = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masking bit 6 (0x40) lets the shift leave only 0 or 1. A flag byte of 0x45
                    // gives "1" and 0x85 gives "".
                    MNU_Val &= 0x40;
                    SIRes = (MNU_Val >> 6) == 1 ? "1" : "";
                    break;

            }


            return SIRes;
        }

        /// <summary>
        /// OC_HW_Item
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public override string OC_HW_Item(int info)
        {
            // Display label for an item, taken from the current application's resources. An empty
            // string means the item is not shown. FindResource throws when a key is missing, and
            // the cast throws when the resource is not a string.
            string sItem = "";
            switch (info)
            {
               

                case (int)SYSTEMINFOR.RING_V:
                    // Uses the same mailbox test as SystemInfor, so the label and the ring item's
                    // availability agree.
                    sItem =CPU.LockMailBox()?"": (string)WinFormsApplication.Current.FindResource("m_Ringratio");
                    break;

                case (int)SYSTEMINFOR.CPU_V:
                    break;

             

                case (int)SYSTEMINFOR.FSB_MULT:

                    break;

                case (int)SYSTEMINFOR.CPUCORE_V:
                    // Uses the same "Z3" test as SystemInfor for the core voltage.
                    sItem = sMB.Contains("Z3") ? (string)WinFormsApplication.Current.FindResource("m_CPUCore_V") : "";
                    break;

                case (int)SYSTEMINFOR.SA_V:
                    sItem = (string)WinFormsApplication.Current.FindResource("m_SA_V");
                    break;

                case (int)SYSTEMINFOR.IO_V:
                    sItem = (string)WinFormsApplication.Current.FindResource("m_IO_V");
                    break;

                case (int)SYSTEMINFOR.SW_V:

                    break;

                case (int)SYSTEMINFOR.PLLOC_V:
                    sItem = (string)WinFormsApplication.Current.FindResource("m_PLLOC_V");
                    break;

                case (int)SYSTEMINFOR.DRAM_V:
                    sItem = (string)WinFormsApplication.Current.FindResource("m_DRAM_V");
                    break;

              

                case (int)SYSTEMINFOR.DRAM_VREF1:
                    break;

                case (int)SYSTEMINFOR.CPU_VREF:
                    break;

                case (int)SYSTEMINFOR.CHAB_VREF:
                    break;

                case (int)SYSTEMINFOR.ST_PLL_V:
                    break;

                case (int)SYSTEMINFOR.CLR_CBO_V:
                    sItem = sMB.Contains("Z3") ? (string)WinFormsApplication.Current.FindResource("m_GT_V") : "";
                    break;

                case (int)SYSTEMINFOR.DDRREF_V:
                    break;

                case (int)SYSTEMINFOR.PCH_V:
                    sItem = (string)WinFormsApplication.Current.FindResource("m_PCH_V");
                    break;

                case (int)SYSTEMINFOR.ST_V:
                    sItem = (string)WinFormsApplication.Current.FindResource("m_STPLL_V");
                    break;

                case (int)SYSTEMINFOR.CPUAUX_V:
                    break;

                case (int)SYSTEMINFOR.VCC5_V:
                    break;

            

                case (int)SYSTEMINFOR.CPUCORE_VOLTAGEOFFSET:
                    break;

                case (int)SYSTEMINFOR.SA_VOLTAGEOFFSET:
                    break;

                case (int)SYSTEMINFOR.IO_VOLTAGEOFFSET:
                    break;

                case (int)SYSTEMINFOR.SW_VOLTAGEOFFSET:
                    break;

                case (int)SYSTEMINFOR.PLLOC_VOLTAGEOFFSET:
                    break;

                case (int)SYSTEMINFOR.DRAM_VOLTAGEOFFSET:
                    break;

                case (int)SYSTEMINFOR.HWMON_VOL1:

                    // The monitor entries reuse the voltage labels: GT for HWMON_VOL1, then DRAM,
                    // IO, SA and PCH for HWMON_VOL2 to HWMON_VOL5, matching SystemInfor's texts.
                    sItem = (string)WinFormsApplication.Current.FindResource("m_GT_V");
                    break;
                case (int)SYSTEMINFOR.HWMON_VOL2:
                    sItem = (string)WinFormsApplication.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.HWMON_VOL3:
                    sItem = (string)WinFormsApplication.Current.FindResource("m_IO_V");
                    break;
                case (int)SYSTEMINFOR.HWMON_VOL4:
                    sItem = (string)WinFormsApplication.Current.FindResource("m_SA_V");
                    break;
                case (int)SYSTEMINFOR.HWMON_VOL5:
                    sItem = (string)WinFormsApplication.Current.FindResource("m_PCH_V");
                    break;
                case (int)SYSTEMINFOR.HWMON_VOL6:
                    break;
                case (int)SYSTEMINFOR.HWMON_VOL7:
                    break;

                case (int)SYSTEMINFOR.HWMON_RPM1:
                    // Fan names are literal strings, not resource lookups.
                    sItem = "CPU fan 1";
                    break;

                case (int)SYSTEMINFOR.HWMON_RPM2:
                    sItem = "PUMP fan 1";
                    break;

                case (int)SYSTEMINFOR.HWMON_RPM3:
                    sItem = "SYS fan 1";
                    break;

                case (int)SYSTEMINFOR.HWMON_RPM4:
                    sItem = "SYS fan 2";
                    break;

                case (int)SYSTEMINFOR.HWMON_RPM5:
                    sItem = "SYS fan 3";
                    break;

                case (int)SYSTEMINFOR.HWMON_RPM6:
                    sItem = "SYS fan 4";
                    break;

                case (int)SYSTEMINFOR.HWMON_RPM7:
                    break;

               

                case (int)SYSTEMINFOR.RAIL_VOLT_LEV:
                    break;

                case (int)SYSTEMINFOR.RAIL_VOLT_LCOR:
                    // The rail entries resolve resource keys, while SystemInfor returns the plain
                    // words "CPU" and "System".
                    sItem = (string)WinFormsApplication.Current.FindResource("m_CPU");
                    break;

                case (int)SYSTEMINFOR.RAIL_SWITCHPERCENT:
                    sItem = (string)WinFormsApplication.Current.FindResource("m_SYS");
                    break;

                case (int)SYSTEMINFOR.AUDIO:
                    break;

            }
            return sItem;
        }

        #endregion

        #region private  method

        /// <summary>
        /// This method to test if the POSITION on the X axis is the warning level
        /// </summary>
        /// <param name="pos"></param>
        /// <returns></returns>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            // True when the value at pos reaches the item's upper threshold. pos must be a valid
            // index into that item's table, or the list indexer throws. Items without a case
            // return false.
            bool chechvol = false;
            switch (Vtype)
            {

                case (int)SYSTEMINFOR.FSB_MULT:
                    // FSB is the only two-sided check. Values above 103 or below 97 warn; the
                    // limits themselves do not.
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower) chechvol = true;
                    break;

                case (int)SYSTEMINFOR.CPUCORE_V:
                    // Position 0 holds -1 and never warns. 1.36 V, at position 153, is the first
                    // warning position.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper) chechvol = true;
                    break;

                case (int)SYSTEMINFOR.SA_V:
                    // SA warns from 1.21 V, at position 61.
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper) chechvol = true;
                    break;

                case (int)SYSTEMINFOR.IO_V:
                    // IO warns from 1.16 V, at position 56.
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper) chechvol = true;
                    break;

                case (int)SYSTEMINFOR.SW_V:
                    // SW warns from 1.31 V, at position 71.
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper) chechvol = true;
                    break;

                case (int)SYSTEMINFOR.PLLOC_V:
                    // PLL warns from 1.31 V, at position 71.
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper) chechvol = true;
                    break;
                case (int)SYSTEMINFOR.DRAM_V:

                    // DRAM warns from 1.46 V, at position 86.
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper) chechvol = true;
                    break;

                case (int)SYSTEMINFOR.DRAM_VREF1:
                    // DRAM_VREF1 warns from 2.81 V, at position 157.
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper) chechvol = true;
                    break;

                case (int)SYSTEMINFOR.CPU_VREF:
                case (int)SYSTEMINFOR.CHAB_VREF:
                    // Both VREF items share the DDRRef2 table and the 0.81 V limit. With DRAM at
                    // 1.20 V, that limit is position 138.
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper) chechvol = true;
                    break;

                case (int)SYSTEMINFOR.ST_PLL_V:
                    // Warns from 1.31 V, at position 71.
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper) chechvol = true;
                    break;

                case (int)SYSTEMINFOR.CLR_CBO_V:
                    // GT warns from 1.36 V, at position 153, the same as the core voltage.
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper) chechvol = true;
                    break;

                case (int)SYSTEMINFOR.DDRREF_V:
                    // Warns from 1.31 V, at position 71.
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper) chechvol = true;
                    break;

                case (int)SYSTEMINFOR.PCH_V:
                    // PCH warns from 1.21 V, at position 61.
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper) chechvol = true;
                    break;

                case (int)SYSTEMINFOR.ST_V:
                    // ST warns from 1.31 V, at position 71.
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper) chechvol = true;
                    break;

                case (int)SYSTEMINFOR.CPUCORE_VOLTAGEOFFSET:
                case (int)SYSTEMINFOR.SA_VOLTAGEOFFSET:
                    // Core and SA offsets share VolOffset2 and its 0.05 V limit, position 50.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper) chechvol = true;
                    break;

                case (int)SYSTEMINFOR.IO_VOLTAGEOFFSET:
                    // The IO offset warns from 0.10 V, at position 100.
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper) chechvol = true;
                    break;

                case (int)SYSTEMINFOR.SW_VOLTAGEOFFSET:
                case (int)SYSTEMINFOR.PLLOC_VOLTAGEOFFSET:
                case (int)SYSTEMINFOR.DRAM_VOLTAGEOFFSET:
                    // SW, PLL and DRAM offsets share VolOffset4 and its 0.20 V limit, position
                    // 200.
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper) chechvol = true;
                    break;

            }

            return chechvol;
        }


        /// <summary>
        /// getWarningLevel
        /// </summary>
        /// <param name="Vtype"></param>
        /// <param name="minIndex"></param>
        /// <param name="maxIndex"></param>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            // Returns the range of positions below the warning level. minIndex is 0 for voltages,
            // and maxIndex is the position of the entry that sorts first by GetVoltageDiscount
            // against the upper threshold. Items without a case leave both ref arguments
            // unchanged. First() throws on a table that buildTable left empty.
            switch (Vtype)
            {
                //frequency
                case (int)SYSTEMINFOR.FSB_MULT:

                    // Positions of 97 and 103 in the FSB table. When a value is missing, the range
                    // falls back to the first or last position.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;


                //voltage
                case (int)SYSTEMINFOR.CPUCORE_V:

                    bool bMaxFlag = true;

                    // The chosen entry is converted to text, parsed as a double and truncated,
                    // which for these whole-number entries gives the same value. 136000 is itself
                    // an entry, at position 153.
                    int iMaxVol = (int)Convert.ToDouble(vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString());


                    // The value came from Vol1 itself, so IndexOf finds its first occurrence.
                    if (vt.Vol1.IndexOf(iMaxVol) > -1)
                        maxIndex = vt.Vol1.IndexOf(iMaxVol);
                    else
                        maxIndex = 0;

                    bMaxFlag = false;
                    minIndex = 0;

                    break;

                case (int)SYSTEMINFOR.SA_V:

                    bMaxFlag = true;
                    int i_MaxVol2;

                    // 1.21 V is an SA entry, at position 61: 45 lower entries plus code 144 − 128.
                    i_MaxVol2 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();


                    if (vt.Vol2.IndexOf(i_MaxVol2) > -1)
                        maxIndex = vt.Vol2.IndexOf(i_MaxVol2);
                    else
                        maxIndex = 0;


                    bMaxFlag = false;
                    minIndex = 0;

                    break;

                case (int)SYSTEMINFOR.IO_V:

                    bMaxFlag = true;
                    int i_MaxVol3;

                    // 1.16 V is an IO entry, at position 56: 35 lower entries plus code 21.
                    i_MaxVol3 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();


                    if (vt.Vol3.IndexOf(i_MaxVol3) > -1)
                        maxIndex = vt.Vol3.IndexOf(i_MaxVol3);
                    else
                        maxIndex = 0;



                    bMaxFlag = false;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.SW_V://SW
                    bMaxFlag = true;
                    int i_MaxVol4;

                    // Vol4 is built only when SW_V has a label. When it does, 1.31 V sits at
                    // position 71.
                    i_MaxVol4 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();


                    if (vt.Vol4.IndexOf(i_MaxVol4) > -1)
                        maxIndex = vt.Vol4.IndexOf(i_MaxVol4);
                    else
                        maxIndex = 0;

                    bMaxFlag = false;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.PLLOC_V:

                    bMaxFlag = true;
                    int i_MaxVol5;

                    // 1.31 V is a PLL entry, at position 71: 60 lower entries plus code 11.
                    i_MaxVol5 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();


                    if (vt.Vol5.IndexOf(i_MaxVol5) > -1)
                        maxIndex = vt.Vol5.IndexOf(i_MaxVol5);
                    else
                        maxIndex = 0;

                    bMaxFlag = false;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DRAM_V:

                    bMaxFlag = true;
                    int i_MaxVol6;


                    // 1.46 V is a DRAM entry, at position 86: 60 lower entries plus code 154 −
                    // 128.
                    i_MaxVol6 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();


                    if (vt.Vol6.IndexOf(i_MaxVol6) > -1)
                        maxIndex = vt.Vol6.IndexOf(i_MaxVol6);
                    else
                        maxIndex = 0;

                    bMaxFlag = false;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DRAM_VREF1:

                    bMaxFlag = true;
                    int i_MaxVolRef1;

                    // 2.81 V sits at position 157: 126 lower entries plus code 31.
                    i_MaxVolRef1 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();

                    if (vt.DDRRef.IndexOf(i_MaxVolRef1) > -1)
                        maxIndex = vt.DDRRef.IndexOf(i_MaxVolRef1);
                    else
                        maxIndex = 0;


                    bMaxFlag = false;
                    minIndex = 0;

                    break;

                case (int)SYSTEMINFOR.CPU_VREF:
                case (int)SYSTEMINFOR.CHAB_VREF:

                    bMaxFlag = true;
                    int i_MaxVolRef2;

                    // The DDRRef2 layout depends on the DRAM voltage when it was built. With DRAM
                    // at 1.20 V, 0.81 V is at position 138.
                    i_MaxVolRef2 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();


                    if (vt.DDRRef2.IndexOf(i_MaxVolRef2) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(i_MaxVolRef2);
                    else
                        maxIndex = 0;

                    bMaxFlag = false;
                    minIndex = 0;

                    break;

                case (int)SYSTEMINFOR.ST_PLL_V:

                    bMaxFlag = true;
                    int i_MaxVolRef4;

                    // 1.31 V is at position 71: 40 lower entries plus code 31.
                    i_MaxVolRef4 = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();


                    if (vt.DDRRef4.IndexOf(i_MaxVolRef4) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(i_MaxVolRef4);
                    else
                        maxIndex = 0;


                    bMaxFlag = false;
                    minIndex = 0;

                    break;

                case (int)SYSTEMINFOR.CLR_CBO_V:

                    bMaxFlag = true;
                    int i_MaxVolRef5;

                    // Same layout as the core table, so 1.36 V is at position 153.
                    i_MaxVolRef5 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();

                    if (vt.DDRRef5.IndexOf(i_MaxVolRef5) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(i_MaxVolRef5);
                    else
                        maxIndex = 0;


                    bMaxFlag = false;
                    minIndex = 0;

                    break;

                case (int)SYSTEMINFOR.DDRREF_V:

                    bMaxFlag = true;
                    int i_MaxVolRef6;
                    // 1.31 V is at position 71 in the layout shared with the ST PLL table.
                    i_MaxVolRef6 = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();


                    if (vt.DDRRef6.IndexOf(i_MaxVolRef6) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(i_MaxVolRef6);
                    else
                        maxIndex = 0;

                    bMaxFlag = false;
                    minIndex = 0;

                    break;

                case (int)SYSTEMINFOR.PCH_V:

                    bMaxFlag = true;
                    int i_MaxVolRef7;

                    // 1.21 V is at position 61: 40 lower entries plus code 149 − 128.
                    i_MaxVolRef7 = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();

                    if (vt.DDRRef7.IndexOf(i_MaxVolRef7) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(i_MaxVolRef7);
                    else
                        maxIndex = 0;


                    bMaxFlag = false;
                    minIndex = 0;

                    break;

                case (int)SYSTEMINFOR.ST_V:

                    bMaxFlag = true;
                    int i_MaxVolRef8;
                    // 1.31 V is at position 71: 45 lower entries plus code 26.
                    i_MaxVolRef8 = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();

                    if (vt.DDRRef8.IndexOf(i_MaxVolRef8) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(i_MaxVolRef8);
                    else
                        maxIndex = 0;


                    bMaxFlag = false;
                    minIndex = 0;

                    break;

                case (int)SYSTEMINFOR.CPUCORE_VOLTAGEOFFSET:
                case (int)SYSTEMINFOR.SA_VOLTAGEOFFSET:

                    bMaxFlag = true;
                    int i_MaxVolOffset1;

                    // Offsets fall back to the last position instead of 0. The core and SA offsets
                    // use VolOffset1 here and VolOffset2 in IsWarningLevel; both limits are 5000,
                    // which is position 50.
                    i_MaxVolOffset1 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();

                    if (vt.VolOffset1.IndexOf(i_MaxVolOffset1) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(i_MaxVolOffset1);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;

                    bMaxFlag = false;
                    minIndex = 0;

                    break;

                case (int)SYSTEMINFOR.IO_VOLTAGEOFFSET:

                    bMaxFlag = true;
                    int i_MaxVolOffset2;

                    // The 0.10 V limit is position 100 of the offset grid.
                    i_MaxVolOffset2 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();

                    if (vt.VolOffset3.IndexOf(i_MaxVolOffset2) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(i_MaxVolOffset2);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;

                    bMaxFlag = false;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.SW_VOLTAGEOFFSET:
                case (int)SYSTEMINFOR.PLLOC_VOLTAGEOFFSET:
                case (int)SYSTEMINFOR.DRAM_VOLTAGEOFFSET:

                    bMaxFlag = true;
                    int i_MaxVolOffset3;

                    // The 0.20 V limit is position 200 of the offset grid.
                    i_MaxVolOffset3 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();


                    if (vt.VolOffset4.IndexOf(i_MaxVolOffset3) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(i_MaxVolOffset3);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;

                    bMaxFlag = false;
                    minIndex = 0;
                    break;


            }
        }


        /// <summary>
        /// 此方法建立CPU Core Voltage表, 範圍為0.6~1.55V
        /// </summary>
        private void buildVolTable1()
        {
            // Position 0 is -1, followed by 60000 to 155000 in steps of 500, that is 5 mV. That
            // gives 191 voltages and 192 entries, with no code list, because setVol hands the
            // value itself to the uP9506.
            long value = 60000;//VoltageStart
            long vEnd = 155000;//VoltageEnd
            long valADD = 0;
            int i = 0;
            vt.Vol1.Add(-1);
            do
            {
                valADD = value + (500 * i);
                vt.Vol1.Add(valADD);
                // The loop stops only on exact equality with vEnd, so the end must be reachable
                // from the start in whole steps of 500.
                i += 1;
            } while (valADD != vEnd);

        }

        /// <summary>
        /// 此方法建立SA Voltage表, 範圍為0.6~2.0V
        /// </summary>
        private void buildVolTable2()
        {

            // Two linear segments, each pairing a register code with a voltage. Codes 45 down to 1
            // give 0.60–1.04 V (positions 0–44), and codes 128 up to 223 give 1.05–2.00 V
            // (positions 45–140), both in 10 mV steps.
            int h = 45;

            for (; h >= 1; h--)
            {
                vt.Vol2ToSMBVal.Add(h);
                // With integer arithmetic, (h − 45) × 44000 / −44 is exactly (45 − h) × 1000, so
                // code 45 gives 60000 and code 1 gives 104000. The quotient is never negative, so
                // Abs changes nothing.
                vt.Vol2.Add(60000 + Math.Abs(((h - 45) * (104000 - 60000) / (1 - 45))));

            }
            //SA
            h = 128;
            for (; h <= 223; h++)
            {
                vt.Vol2ToSMBVal.Add(h);
                // Code 128 is 1.05 V and each code above it adds 1000, so code 223 is 2.00 V at
                // position 140.
                vt.Vol2.Add(105000 + Math.Abs((h - 128) * (200000 - 105000) / (223 - 128)));
            }






        }

        /// <summary>
        /// 此方法建立IO Voltage表, 範圍為0.6~2.0V
        /// </summary>
        private void buildVolTable3()
        {
            // Codes 163..129 give 0.60–0.94 V (positions 0–34), and codes 0..105 give 0.95–2.00 V
            // (positions 35–140).
            int h = 163;
            for (; h >= 129; h--)
            {
                vt.Vol3ToSMBVal.Add(h);
                vt.Vol3.Add(60000 + Math.Abs((h - 163) * (94000 - 60000) / (129 - 163)));
            }

            h = 0;
            for (; h <= 105; h++)
            {
                vt.Vol3ToSMBVal.Add(h);
                // h × 105000 / 105 is h × 1000, so code 15 is 1.10 V at position 50.
                vt.Vol3.Add(95000 + Math.Abs(h * (200000 - 95000) / (105)));
            }



        }

        /// <summary>
        /// 此方法建立SW Voltage表, 範圍為0.6~2.0V
        /// </summary>
        private void buildVolTable4()
        {
            // Codes 168..129 give 0.60–0.99 V (positions 0–39), and codes 0..100 give 1.00–2.00 V
            // (positions 40–140).
            int h = 168;
            for (; h >= 129; h--)
            {
                vt.Vol4ToSMBVal.Add(h);
                vt.Vol4.Add(60000 + Math.Abs((h - 168) * (99000 - 60000) / (129 - 168)));
            }

            h = 0;
            for (; h <= 100; h++)
            {
                vt.Vol4ToSMBVal.Add(h);
                vt.Vol4.Add(100000 + Math.Abs(h * 100000 / (100)));
            }



        }

        /// <summary>
        /// 此方法建立PLL Voltage表, 範圍為0.6~2.0V
        /// </summary>
        private void buildVolTable5()
        {
            // Codes 188..129 give 0.60–1.19 V (positions 0–59), and codes 0..80 give 1.20–2.00 V
            // (positions 60–140).
            int h = 188;
            for (; h >= 129; h--)
            {
                vt.Vol5ToSMBVal.Add(h);
                vt.Vol5.Add(60000 + Math.Abs((h - 188) * (119000 - 60000) / (129 - 188)));
            }

            h = 0;
            for (; h <= 80; h++)
            {
                vt.Vol5ToSMBVal.Add(h);
                vt.Vol5.Add(120000 + Math.Abs(h * 80000 / (80)));
            }



        }
        /// <summary>
        /// 此方法建立DRAM Voltage表, 範圍為0.6~1.8V
        /// </summary>
        private void buildVolTable6()
        {
            // Codes 60..1 give 0.60–1.19 V (positions 0–59), and codes 128..188 give 1.20–1.80 V
            // (positions 60–120).
            int h = 60;
            for (; h >= 1; h--)
            {
                vt.Vol6ToSMBVal.Add(h);
                vt.Vol6.Add(60000 + Math.Abs((h - 60) * (119000 - 60000) / (1 - 60)));
            }

            h = 128;
            for (; h <= 188; h++)
            {
                vt.Vol6ToSMBVal.Add(h);
                // (h − 128) × 60000 / 60 adds 1000 per code, so code 188 is 1.80 V. setVol's DRAM
                // ramp moves five positions per write through this table, which is 50 mV.
                vt.Vol6.Add(120000 + Math.Abs((h - 128) * 60000 / 60));
            }



        }

        /// <summary>
        /// Offsets run from 0 to 99000 in steps of 100 (0 to 0.99 V in 1 mV steps), with codes
        /// 0..990 equal to the position, for 991 entries. The five builders below use the same
        /// grid.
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
        /// Same grid. IsWarningLevel and getVolDefault also use this table for the core offset.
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
        /// Same grid. The IO offset uses it for reads, writes and warnings.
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
        /// Same grid. Its warning limit also covers the PLL and DRAM offsets.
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
        /// Same grid. Only the PLL offset's reads and writes index it.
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
        /// Same grid. Only the DRAM offset's reads and writes index it.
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
        /// Fills the tables for one item. Ratio tables come from the CPU object and are skipped
        /// once they hold entries. Voltage tables are built only when SystemInfor gives the item a
        /// label, and they are appended to, so a second call for the same item would add the
        /// entries again; buildRefVolTable2 clears first.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
               

                case (int)SYSTEMINFOR.GFX_MULT:
                    {
                        // The Count checks let repeated calls skip ratio tables that are already
                        // filled.
                        if (vt.GPURatio.Count == 0) this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    }
                    break;

                case (int)SYSTEMINFOR.RING_V:
                    {
                        if (vt.RingRatio.Count == 0) this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    }
                    break;

                case (int)SYSTEMINFOR.CPU_V:
                    {
                        if (vt.Multiplier.Count == 0) this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    }
                    break;

                case (int)SYSTEMINFOR.FSB_MULT:
                    {

                        // The FSB table goes to the CPU object on every call, with no Count check.
                        this.CPU.BuildFSBTable(ref vt.FSB);

                    }
                    break;

                case (int)SYSTEMINFOR.CPUCORE_V:
                    // The core voltage table depends on the "Z3" board test inside SystemInfor.
                    if (SystemInfor((int)SYSTEMINFOR.CPUCORE_V, 0) != "")
                        buildVolTable1();
                    break;

                case (int)SYSTEMINFOR.SA_V:
                    if (SystemInfor((int)SYSTEMINFOR.SA_V, 0) != "")
                        buildVolTable2();
                    break;

                case (int)SYSTEMINFOR.IO_V:
                    if (SystemInfor((int)SYSTEMINFOR.IO_V, 0) != "")
                        buildVolTable3();
                    break;

                case (int)SYSTEMINFOR.SW_V://SW
                    if (SystemInfor((int)SYSTEMINFOR.SW_V, 0) != "")
                        buildVolTable4();
                    break;

                case (int)SYSTEMINFOR.PLLOC_V:
                    if (SystemInfor((int)SYSTEMINFOR.PLLOC_V, 0) != "")
                        buildVolTable5();
                    break;

                case (int)SYSTEMINFOR.DRAM_V:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_V, 0) != "")
                        buildVolTable6();
                    break;

                case (int)SYSTEMINFOR.DRAM_VREF1:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VREF1, 0) != "")
                        buildRefVolTable();
                    break;

                case (int)SYSTEMINFOR.CPU_VREF:
                    // CPU_VREF has no label on this board, so the DRAM-dependent builder is not
                    // reached from here.
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VREF, 0) != "")
                        buildRefVolTable2();
                    break;

                case (int)SYSTEMINFOR.CHAB_VREF:
                    // This would fill DDRRef3, which is a separate list from the DDRRef2 lists
                    // that CHAB_VREF's getVol and setVol cases index.
                    if (SystemInfor((int)SYSTEMINFOR.CHAB_VREF, 0) != "")
                        buildRefVolTable3();
                    break;

                case (int)SYSTEMINFOR.ST_PLL_V:

                    if (SystemInfor((int)SYSTEMINFOR.ST_PLL_V, 0) != "")
                        buildRefVolTable4();
                    break;

                case (int)SYSTEMINFOR.CLR_CBO_V:

                    if (SystemInfor((int)SYSTEMINFOR.CLR_CBO_V, 0) != "")
                        buildRefVolTable5();
                    break;

                case (int)SYSTEMINFOR.DDRREF_V:

                    if (SystemInfor((int)SYSTEMINFOR.DDRREF_V, 0) != "")
                        buildRefVolTable6();
                    break;

                case (int)SYSTEMINFOR.PCH_V:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_V, 0) != "")
                        buildRefVolTable7();
                    break;

                case (int)SYSTEMINFOR.ST_V:
                    if (SystemInfor((int)SYSTEMINFOR.ST_V, 0) != "")
                        buildRefVolTable8();
                    break;

                case (int)SYSTEMINFOR.CPUAUX_V:

                    if (SystemInfor((int)SYSTEMINFOR.CPUAUX_V, 0) != "")
                        buildRefVolTable9();
                    break;

                case (int)SYSTEMINFOR.VCC5_V:
                    if (SystemInfor((int)SYSTEMINFOR.VCC5_V, 0) != "")
                        buildRefVolTable10();
                    break;

                case (int)SYSTEMINFOR.CPUCORE_VOLTAGEOFFSET:

                    // None of the offset items has a label here, so these builders are not
                    // reached. DRAM_VOLTAGEOFFSET also lies outside the constructor's loop range.
                    if (SystemInfor((int)SYSTEMINFOR.CPUCORE_VOLTAGEOFFSET, 0) != "")
                        buildVolOffsetTable1();
                    break;

                case (int)SYSTEMINFOR.SA_VOLTAGEOFFSET:

                    if (SystemInfor((int)SYSTEMINFOR.SA_VOLTAGEOFFSET, 0) != "")
                        buildVolOffsetTable2();
                    break;

                case (int)SYSTEMINFOR.IO_VOLTAGEOFFSET:

                    if (SystemInfor((int)SYSTEMINFOR.IO_VOLTAGEOFFSET, 0) != "")
                        buildVolOffsetTable3();
                    break;

                case (int)SYSTEMINFOR.SW_VOLTAGEOFFSET://SW:

                    if (SystemInfor((int)SYSTEMINFOR.SW_VOLTAGEOFFSET, 0) != "")
                        buildVolOffsetTable4();
                    break;

                case (int)SYSTEMINFOR.PLLOC_VOLTAGEOFFSET:

                    if (SystemInfor((int)SYSTEMINFOR.PLLOC_VOLTAGEOFFSET, 0) != "")
                        buildVolOffsetTable5();
                    break;

                case (int)SYSTEMINFOR.DRAM_VOLTAGEOFFSET:

                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGEOFFSET, 0) != "")
                        buildVolOffsetTable6();
                    break;


                case (int)SYSTEMINFOR.HWMON_RPM_THRESHOLD:
                    {
                        // Fan speed thresholds from 100 rpm to 5000 rpm in steps of 100, stored as
                        // display text such as "100 rpm". Unlike the voltage cases, this case does
                        // not check SystemInfor.
                        for (int i = 1; i <= 50; i++)
                        {
                            string sFanTableValue = i * 100 + " rpm";
                            csFanThreshold.Add(sFanTableValue);
                        }
                        break;
                    }

                case (int)SYSTEMINFOR.HWMON_RPM1:
                case (int)SYSTEMINFOR.HWMON_RPM2:
                    {

                        // Fan duty choices as text, highest first. HWMON_RPM1 and HWMON_RPM2 each
                        // append the same four entries to csFanCtl.
                        csFanCtl.Add("100");
                        csFanCtl.Add("75");
                        csFanCtl.Add("50");
                        csFanCtl.Add("25");
                        break;
                    }
                   

            }

        }

        /// <summary>
        /// 此方法建立DDR Ref Voltage表, 範圍為1.24~3.77V
        /// </summary>
        private void buildRefVolTable()
        {
            // Codes 254 down to 129 give 1.24–2.49 V (positions 0–125), and codes 0..127 give
            // 2.50–3.77 V (positions 126–253), at 10 mV per code.
            int j = 254;

            for (; j >= 129; j--)
            {
                vt.DDRRefToSMBVal.Add(j);
                // (j − 254) × 125000 / −125 is (254 − j) × 1000, so code 129 gives 249000.
                vt.DDRRef.Add(124000 + Math.Abs((j - 254) * (249000 - 124000) / (129 - 254)));
                

            }

            j = 0;
            for (; j <= 127; j++)
            {
                vt.DDRRefToSMBVal.Add(j);
                vt.DDRRef.Add(250000 + Math.Abs(j * (377000 - 250000) / 127));
            }


        }

        /// <summary>
        /// 此方法建立DramRef表, 以DRAM電壓的一半為中心, 範圍為0.12~1.235V
        /// </summary>
        private void buildRefVolTable2()
        {
            // Reads the live DRAM position through a hardware read, so the DRAM table and SMBus
            // must be ready. If the read gives -1, the table is centred on 0.60 V instead of half
            // the DRAM voltage.
            int iDRAM = 0;
            getVol((int)SYSTEMINFOR.DRAM_V, ref iDRAM, true);
            // Half the DRAM value: 1.20 V at position 60 gives 60000, and 1.35 V gives 67500.
            long Value = iDRAM >= 0 ? ((vt.Vol6[iDRAM] / 2)) : 60000;
            long j = 1;
            // The lower segment ends 5 mV below the centre, and the upper segment starts at the
            // centre.
            long iMaxDivk = Value - 500;
            long iMinDivk = 128;
            long Latter = Value;
            // Unlike the other builders, this one clears its lists first, so running it again
            // replaces the table instead of appending to it.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();


            // Number of 5 mV steps from 0.12 V to the end of the lower segment, plus one. For
            // 60000: (59500 − 12000) / 500 + 1 = 96.
            int Stnum = (int)((iMaxDivk - 12000) / 500) + 1;
            for (int i = Stnum; i >= j; i--)
            {
                // Codes count down from Stnum to 1 while voltages rise from 0.12 V by 500 per
                // entry. Codes above 127 are clamped to 127, which happens once half the DRAM
                // voltage is 0.76 V or more.
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                // For Stnum 96, i = 96 gives 12000, and i = 1 gives 12000 + (−95 × 47500 / −95) =
                // 59500.
                vt.DDRRef2.Add(12000 + Math.Abs((i - Stnum) * (iMaxDivk - 12000) / (j - Stnum)));

            }
            // Top code of the upper segment: the half-steps from the centre to 1.235 V, added to
            // 128. For 60000 that is 127 + 128 = 255; for 67500 it is 112 + 128 = 240.
            int iMax = (int)((123500 - Latter) / 500) + (int)iMinDivk;
            for (int i = (int)iMinDivk; i <= iMax; i++)
            {
                // Codes above 254 are clamped. At a centre of 60000, the last two entries, 1.230 V
                // and 1.235 V, are therefore both written as code 254.
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                // Because iMax was derived from the same span, (i − 128) × (123500 − Latter) /
                // (iMax − 128) reduces to (i − 128) × 500.
                vt.DDRRef2.Add(Latter + Math.Abs((i - iMinDivk) * (123500 - Latter) / (iMax - iMinDivk)));

            }


        }

        /// <summary>
        /// 此方法建立DramRef表, 範圍為0.12~1.235V
        /// </summary>
        private void buildRefVolTable3()
        {
            // A fixed version of the same layout. Codes 96..1 give 0.12–0.595 V in 5 mV steps, and
            // codes 128..255 give 0.60–1.235 V. It equals buildRefVolTable2's result for DRAM at
            // 1.20 V, except that code 255 is kept rather than clamped.
            int j = 96;
            for (; j >= 1; j--)
            {
                vt.DDRRef3ToSMBVal.Add(j);
                vt.DDRRef3.Add(12000 + Math.Abs((j - 96) * (59500 - 12000) / (1 - 96)));
            }

            j = 128;
            for (; j <= 255; j++)
            {
                vt.DDRRef3ToSMBVal.Add(j);
                vt.DDRRef3.Add(60000 + Math.Abs((j - 128) * (123500 - 60000) / (255 - 128)));
            }



        }

        /// <summary>
        /// 此方法建立ST PLL Voltage表, 範圍為0.6~2.0V
        /// </summary>
        private void buildRefVolTable4()
        {
            // Codes 168..129 give 0.60–0.99 V (positions 0–39), and codes 0..100 give 1.00–2.00 V
            // (positions 40–140), the same layout as the SW table.
            int j = 168;
            for (; j >= 129; j--)
            {
                vt.DDRRef4ToSMBVal.Add(j);
                vt.DDRRef4.Add(60000 + Math.Abs((j - 168) * (99000 - 60000) / (129 - 168)));
            }

            j = 0;
            for (; j <= 100; j++)
            {
                vt.DDRRef4ToSMBVal.Add(j);
                vt.DDRRef4.Add(100000 + Math.Abs(j * (200000 - 100000) / (100)));
            }


        }

        /// <summary>
        /// 此方法建立GT Voltage表, 範圍為0.6~1.55V
        /// </summary>
        private void buildRefVolTable5()
        {
            // Same layout as the core table: -1 at position 0, then 0.60–1.55 V in 5 mV steps. The
            // values go directly to the uP9506 GT setter.
            long value = 60000;//VoltageStart
            long vEnd = 155000;//VoltageEnd
            long valADD = 0;
            int i = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                valADD = value + (500 * i);
                vt.DDRRef5.Add(valADD);
                i += 1;
            } while (valADD != vEnd);

        }

        /// <summary>
        /// 此方法建立Vtt Voltage表, 範圍為0.6~2.0V
        /// </summary>
        private void buildRefVolTable6()
        {
            // Same codes and voltages as the ST PLL table: 168..129, then 0..100.
            int j = 168;
            for (; j >= 129; j--)
            {
                vt.DDRRef6ToSMBVal.Add(j);
                vt.DDRRef6.Add(60000 + Math.Abs((j - 168) * (99000 - 60000) / (129 - 168)));
            }

            j = 0;
            for (; j <= 100; j++)
            {
                vt.DDRRef6ToSMBVal.Add(j);
                vt.DDRRef6.Add(100000 + Math.Abs(j * (200000 - 100000) / (100)));
            }

        }

        /// <summary>
        /// 此方法建立PCH Voltage表, 範圍為0.6~2.0V
        /// </summary>
        private void buildRefVolTable7()
        {
            // Codes 40..1 give 0.60–0.99 V (positions 0–39), and codes 128..228 give 1.00–2.00 V
            // (positions 40–140). (j − 40) × 39000 / −39 is (40 − j) × 1000.
            int j = 40;
            for (; j >= 1; j--)
            {
                vt.DDRRef7ToSMBVal.Add(j);
                vt.DDRRef7.Add(60000 + Math.Abs((j - 40) * (99000 - 60000) / (1 - 40)));
            }

            j = 128;
            for (; j <= 228; j++)
            {
                vt.DDRRef7ToSMBVal.Add(j);
                vt.DDRRef7.Add(100000 + Math.Abs((j - 128) * (200000 - 100000) / (228 - 128)));
            }

        }
        /// <summary>
        /// 此方法建立ST Voltage表, 範圍為0.6~2.0V
        /// </summary>
        private void buildRefVolTable8()
        {
            // Codes 173..129 give 0.60–1.04 V (positions 0–44), and codes 0..95 give 1.05–2.00 V
            // (positions 45–140).
            int j = 173;
            for (; j >= 129; j--)
            {
                vt.DDRRef8ToSMBVal.Add(j);
                vt.DDRRef8.Add(60000 + Math.Abs((j - 173) * (104000 - 60000) / (129 - 173)));
            }

            j = 0;
            for (; j <= 95; j++)
            {
                vt.DDRRef8ToSMBVal.Add(j);
                vt.DDRRef8.Add(105000 + Math.Abs(j * (200000 - 105000) / (95)));
            }

        }

        /// <summary>
        /// 此方法建立CPU AUX Voltage表, 範圍為0.6~2.0V
        /// </summary>
        private void buildRefVolTable9()
        {
            // Same layout as the IO table: codes 163..129 for 0.60–0.94 V, then codes 0..105 for
            // 0.95–2.00 V.
            int h = 163;
            for (; h >= 129; h--)
            {
                vt.DDRRef9ToSMBVal.Add(h);
                vt.DDRRef9.Add(60000 + Math.Abs((h - 163) * (94000 - 60000) / (129 - 163)));
            }

            h = 0;
            for (; h <= 105; h++)
            {
                vt.DDRRef9ToSMBVal.Add(h);
                vt.DDRRef9.Add(95000 + Math.Abs(h * (200000 - 95000) / (105)));
            }



        }

        /// <summary>
        ///  此方法建立 VCC5 Voltage表, 範圍為3.2~4.1V
        /// </summary>
        private void buildRefVolTable10()
        {
            // Codes 138..129 give 3.20–3.29 V (positions 0–9), and codes 0..80 give 3.30–4.10 V
            // (positions 10–90).
            int h = 138;
            for (; h >= 129; h--)
            {
                vt.DDRRef10ToSMBVal.Add(h);
                vt.DDRRef10.Add(320000 + Math.Abs((h - 138) * (329000 - 320000) / (129 - 138)));
            }

            h = 0;
            for (; h <= 80; h++)
            {
                vt.DDRRef10ToSMBVal.Add(h);
                vt.DDRRef10.Add(330000 + Math.Abs(h * 80000 / (80)));
            }

        }
        /// <summary>
        /// this method set the voltage 
        /// </summary>
        /// <param name="Vol">voltage type</param>
        /// <param name="pos">position in m_Vol</param>
        public override void setVol(int Vol, int pos)
        {
            // Writes the setting stored at position pos of the item's table. No range check is
            // made, so an index outside the table throws. Apart from the GPIO calls in the three
            // VREF cases, every case does nothing when SystemInfor gives the item no label.
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_V:
                    if (SystemInfor((int)SYSTEMINFOR.RING_V, 0) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;

                case (int)SYSTEMINFOR.CPUCORE_V:
                    if (SystemInfor((int)SYSTEMINFOR.CPUCORE_V, 0) != "")
                    {
                        // Position 0 of Vol1 is -1, which is passed to setVCore unchanged.
                        int ivalue = (int)vt.Vol1[pos];
                        up9506.setVCore(0x8A, ivalue);
                    }

                    break;

                case (int)SYSTEMINFOR.SA_V:
                    if (SystemInfor((int)SYSTEMINFOR.SA_V, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, sbyte.Parse(((int)DEVICE_SLAVE_ADDRESS.VOL2_PORT).ToString()), vt.Vol2ToSMBVal[pos] == 128 ? 0 : vt.Vol2ToSMBVal[pos]);

                    break;

                case (int)SYSTEMINFOR.IO_V:
                    if (SystemInfor((int)SYSTEMINFOR.IO_V, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, sbyte.Parse(((int)DEVICE_SLAVE_ADDRESS.VOL3_PORT).ToString()), vt.Vol3ToSMBVal[pos] == 128 ? 0 : vt.Vol3ToSMBVal[pos]);

                    break;

                case (int)SYSTEMINFOR.SW_V://SW
                    if (SystemInfor((int)SYSTEMINFOR.SW_V, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, sbyte.Parse(((int)DEVICE_SLAVE_ADDRESS.VOL4_PORT).ToString()), vt.Vol4ToSMBVal[pos] == 128 ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.PLLOC_V:
                    if (SystemInfor((int)SYSTEMINFOR.PLLOC_V, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, sbyte.Parse(((int)DEVICE_SLAVE_ADDRESS.VOL5_PORT).ToString()), vt.Vol5ToSMBVal[pos] == 128 ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DRAM_V:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_V, 0) != "")
                    {
                        // u is the largest step, in positions, per write. d is the next position
                        // to be written.
                        int i = 0, u = 5, d = 0;

                        // The start position comes from a live read. If the register code is not
                        // in Vol6ToSMBVal, i is -1 and pos is then written directly.
                        getVol((int)SYSTEMINFOR.DRAM_V, ref i, true);
                        if (i < 0)
                            i = pos;

                        // Upward ramp. From position 60 (1.20 V) to 75 (1.35 V), the writes go to
                        // 65, 70 and 75: three SMBus writes, 50 mV apart.
                        if (pos >= i)
                        {
                            while (true)
                            {
                                d = pos > (i + u) ? (i + u) : pos;

                                Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, sbyte.Parse(((int)DEVICE_SLAVE_ADDRESS.VOL6_PORT).ToString()), vt.Vol6ToSMBVal[d] == 128 ? 0 : vt.Vol6ToSMBVal[d]);
                                // Stops once the target itself has been written. When pos equals
                                // the start, exactly one write of pos is made.
                                if (pos == d)
                                    break;
                                i = d;
                            }

                        }
                        else
                        {
                            // The downward ramp mirrors it: from 75 to 60 the writes go to 70, 65
                            // and 60.
                            while (true)
                            {
                                d = pos < (i - u) ? (i - u) : pos;
                                Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, sbyte.Parse(((int)DEVICE_SLAVE_ADDRESS.VOL6_PORT).ToString()), vt.Vol6ToSMBVal[d] == 128 ? 0 : vt.Vol6ToSMBVal[d]);
                                if (pos == d)
                                    break;
                                i = d;
                            }


                        }
                    }
                    break;

                case (int)SYSTEMINFOR.DRAM_VREF1:
                    // The GPIO output is set before the label check. DRAM_VREF1 has no label on
                    // this board, so only this GPIO call happens.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 0x03, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VREF1, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, sbyte.Parse(((int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT).ToString()), vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.CPU_VREF:
                    // Same GPIO call as DRAM_VREF1, again before the label check.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 0x03, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VREF, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, sbyte.Parse(((int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT).ToString()), vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);

                    break;

                case (int)SYSTEMINFOR.CHAB_VREF:
                    // CHAB_VREF writes codes from the DDRRef2 table to register 2 of the REFVOL3
                    // slave.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 0x03, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.CHAB_VREF, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, sbyte.Parse(((int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT).ToString()), vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.ST_PLL_V:

                    if (SystemInfor((int)SYSTEMINFOR.ST_PLL_V, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, sbyte.Parse(((int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT).ToString()), vt.DDRRef4ToSMBVal[pos] == 128 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.CLR_CBO_V:
                    if (SystemInfor((int)SYSTEMINFOR.CLR_CBO_V, 0) != "")
                    {
                        int ivalue = (int)vt.DDRRef5[pos];
                        // The GT value goes to the uP9506 at 0x8A as a value, like the core
                        // voltage. Position 0 passes -1.
                        up9506.setVccGT(0x8A, ivalue);
                    }
                    break;

                case (int)SYSTEMINFOR.DDRREF_V:
                    if (SystemInfor((int)SYSTEMINFOR.DDRREF_V, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, sbyte.Parse(((int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT).ToString()), vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]);

                    break;

                case (int)SYSTEMINFOR.PCH_V:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_V, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, sbyte.Parse(((int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT).ToString()), vt.DDRRef7ToSMBVal[pos] == 128 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.ST_V:
                    if (SystemInfor((int)SYSTEMINFOR.ST_V, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, sbyte.Parse(((int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT).ToString()), vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.CPUAUX_V:
                    if (SystemInfor((int)SYSTEMINFOR.CPUAUX_V, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, sbyte.Parse(((int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT).ToString()), vt.DDRRef9ToSMBVal[pos] == 128 ? 0 : vt.DDRRef9ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.VCC5_V:
                    if (SystemInfor((int)SYSTEMINFOR.VCC5_V, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, sbyte.Parse(((int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT).ToString()), vt.DDRRef10ToSMBVal[pos] == 128 ? 0 : vt.DDRRef10ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.CPUCORE_VOLTAGEOFFSET:

                    if (SystemInfor((int)SYSTEMINFOR.CPUCORE_VOLTAGEOFFSET, 0) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;

                case (int)SYSTEMINFOR.SA_VOLTAGEOFFSET:

                    if (SystemInfor((int)SYSTEMINFOR.SA_VOLTAGEOFFSET, 0) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;

                case (int)SYSTEMINFOR.IO_VOLTAGEOFFSET:

                    if (SystemInfor((int)SYSTEMINFOR.IO_VOLTAGEOFFSET, 0) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;

                case (int)SYSTEMINFOR.SW_VOLTAGEOFFSET://SW:

                    if (SystemInfor((int)SYSTEMINFOR.SW_VOLTAGEOFFSET, 0) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;

                case (int)SYSTEMINFOR.PLLOC_VOLTAGEOFFSET:

                    if (SystemInfor((int)SYSTEMINFOR.PLLOC_VOLTAGEOFFSET, 0) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;

                case (int)SYSTEMINFOR.DRAM_VOLTAGEOFFSET:

                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGEOFFSET, 0) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;

            }



        }



        #endregion

    }
}
