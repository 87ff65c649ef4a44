/*
 * Translates between voltages and the register codes that set them for one mainboard model, and
 * also handles ratio, fan-table and feature queries. The constructor fills paired lists in vt, one
 * build per control index and all running in parallel. In each pair, entry i of a voltage list
 * holds a value and entry i of the matching ...ToSMBVal list holds the byte written to the
 * regulator for it. getVol reads hardware and reports the matching index through pos1, and setVol
 * writes the code at a chosen index. getVolDefault, IsWarningLevel and getWarningLevel answer
 * index questions against the same lists. SystemInfor gates every control: an empty string means
 * skip it. Voltages are kept in units of 1/100000 V, so 120000 means 1.2 V.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommandCenter.Class;
using CommandCenter.MB;
using System.Windows;

namespace CommandCenter.MB.H110
{
    /// <summary>
    /// The integer index passed to getVol, setVol, buildTable, getVolDefault, IsWarningLevel,
    /// getWarningLevel and SystemInfor names the same control in each method, so 11 is the
    /// VCCST/DRAM rail and 17 the GT rail throughout this class. A new control has to be added to
    /// every one of these switches, or some paths will silently skip it.
    /// </summary>
    internal class MS7A49_1 : Mainboard
    {        
        // Lookup table of slave addresses
        enum DEVICE_SLAVE_ADDRESS
        {
            /// <summary>
            /// Members pair a _SLV bus slave address with a _PORT register offset. setVol casts
            /// these to int. getVol uses the same numbers as literals (for example 0x2A with
            /// register 2 for VOL4), so editing a member here changes only the writes. Several
            /// members share a value, which C# allows because the enum is only ever used through
            /// int casts.
            /// </summary>
            CLOCK_GEN = 0xD2,   // 210, CPU CLK Generator        

            /// <summary>
            /// VOL1 and REFVOL5 (0x80 with offsets 0 and 1) are the same pairs that the isl95858
            /// calls use for the CPU core and GT rails when bSupportISL is set.
            /// </summary>
            VOL1_SLV = 0x80,    // 128, Before Board ID 0xA1
            VOL1_PORT = 0,      //  offset  0, Before Board ID 0xA1

            VOL2_SLV = 0x20,    //  32, After Board ID 0xA2
            VOL2_PORT = 1,      // offset  1,

            VOL3_SLV = 0x20,    //  32,
            VOL3_PORT = 2,      //  offset 2,

            VOL4_SLV = 0x2A,    //  42,
            VOL4_PORT = 2,      //  offset 2, Before Board ID A5

            VOL5_SLV = 0x26,    //  38,
            VOL5_PORT = 3,      // offset  3,

            VOL6_SLV = 0x26,    //  38, 
            VOL6_PORT = 1,      // offset 1,

            REFVOL1_SLV = 0x28,    //  40,
            REFVOL1_PORT = 3,      // offset 3,

            REFVOL2_SLV = 0x28,    //  40, 
            REFVOL2_PORT = 1,      // offset 1,
            
            REFVOL3_SLV = 0x28,    //  40, 
            REFVOL3_PORT = 2,      // offset 2,

            REFVOL4_SLV = 0x2A,    //  42, 
            REFVOL4_PORT = 1,      // offset 1, Before Board ID A5

            REFVOL5_SLV = 0x80,    //  128, 
            REFVOL5_PORT = 1,      // offset 1, After Board ID A2 : DDR_REF5

            REFVOL6_SLV = 0x2A,    //  42, 
            REFVOL6_PORT = 3,      // offset 3, Before Board ID A5, After Board ID A3, A5: MCH2_REF

            REFVOL7_SLV = 0x26,    //  38, 
            REFVOL7_PORT = 2,      // offset 2, After Board ID A3

            REFVOL8_SLV = 0x20,    //  32, 
            REFVOL8_PORT = 3,      // offset 3, After Board ID A5

            HW_MONITOR2 = 0x5C,    //  92, 
            HW_MONITOR3 = 0x5A     //  90, 
        }

        /// <summary>
        /// Voltage limits use the table unit of 1/100000 V, so Vol1_Upper of 136000 is 1.36 V. The
        /// FSB limits are compared directly with vt.FSB entries. FSB_Lower is the only _Lower
        /// member read in this class, and every _Lower value evaluates to 0.
        /// </summary>
        enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 103,
            FSB_Lower = 97,

            Vol1_Upper = 136000,
            Vol1_Lower = -1 * 0,

            Vol2_Upper = 121000,
            Vol2_Lower = -1 * 0,

            Vol3_Upper = 116000,
            Vol3_Lower = -1 * 0,

            Vol4_Upper = 131000,
            Vol4_Lower = -1 * 0,

            Vol5_Upper = 131000,
            Vol5_Lower = -1 * 0,

            Vol6_Upper = 180000,
            Vol6_Lower = -1 * 0,

            /// <summary>
            /// DDRRef entries run from 124000 to 377000, and 281000 sits at index 157 (126
            /// lower-half entries plus 31 steps of 1000 above 250000). Indices from there up count
            /// as warnings.
            /// </summary>
            RefVol_Upper = 281000,
            RefVol_Lower = -1 * 0,

            /// <summary>
            /// RefVol2 and RefVol3 limits apply to the DDRRef2 lists, which indices 14 and 15
            /// share.
            /// </summary>
            RefVol2_Upper = 81000,
            RefVol2_Lower = -1 * 0,

            RefVol3_Upper = 81000,
            RefVol3_Lower = -1 * 0,

            RefVol4_Upper = 131000,
            RefVol4_Lower = -1 * 0,

            RefVol5_Upper = 136000,
            RefVol5_Lower = -1 * 0,

            RefVol6_Upper = 131000,
            RefVol6_Lower = -1 * 0,

            RefVol7_Upper = 121000,
            RefVol7_Lower = -1 * 0,

            RefVol8_Upper = 131000,
            RefVol8_Lower = -1 * 0,

            /// <summary>
            /// Offset limits use the same unit: 5000 is 0.05 V. In the offset tables it sits at
            /// index 50, because entry i holds i*100.
            /// </summary>
            VolOffset1_Upper = 5000,
            VolOffset1_Lower = -1 * 0,

            VolOffset2_Upper = 5000,
            VolOffset2_Lower = -1 * 0,

            VolOffset3_Upper = 10000,
            VolOffset3_Lower = -1 * 0,

            VolOffset4_Upper = 20000,
            VolOffset4_Lower = -1 * 0,

            VolOffset5_Upper = 20000,
            VolOffset5_Lower = -1 * 0,

            VolOffset6_Upper = 20000,
            VolOffset6_Lower = -1 * 0,
        }

        /// <summary>
        /// Opens the INI file that records whether CPU and GT voltages were set from here, asks
        /// isl95858 whether it answers at 0x80 offset 0, and then fills the lookup lists before
        /// setting the fan fields.
        /// </summary>
        public MS7A49_1()
        {
            // read_INI is used only for the VOL section keys CPU and GPU. setVol writes them for
            // indices 6 and 17, and getVol reads them for the same indices.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");
            // bSupportISL chooses the path used later for indices 6 and 17. When true, getVol and
            // setVol use isl95858 register access. When false, they use setVol1/setGTVol, BIOS
            // values and the INI flag.
            bSupportISL = isl95858.CheckSupport(0x80, 0);
            // Each iteration logs the index under its SYSTEMINFOR name and then builds that
            // control's lists.
            Action<int> act = i =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", (SYSTEMINFOR)i), false);
                buildTable(i);
            };       

            int maxT = 28;

            // Parallel.For runs indices 0 through 27 (the upper bound is exclusive) on several
            // threads and blocks until all of them finish. Because List<T> is not safe with
            // concurrent writers, each buildTable case must only touch its own lists. Indices such
            // as 28, 29, 52 and 53 are not passed here.
            System.Threading.Tasks.Parallel.For(0, maxT, act);

            // These fan fields are assigned only after Parallel.For has returned, so the table
            // builds never see them.
            nSysFan1 = 0xC0;
            nSysFan2 = 0xC4;

            nSysFan1_Bank = 1;
            nSysFan2_Bank = 3;
            nSysFan1_Speed = 1;
            nSysFan2_Speed = 0x11;

            nDefaultSysFan_1 = 0;
            nDefaultSysFan_2 = 0x12;

            nDefaultSysFanSpeed_1 = 0x36;
            nDefaultSysFanSpeed_2 = 0x38;
        }

        /// <summary>
        /// Both auto-fan hooks delegate to the Super I/O service's variant 4 routines.
        /// setAutoFanEnd passes that call's result straight back.
        /// </summary>
        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan4();
        }

        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }

        /// <summary>
        /// Returns the control's value in volts (table units divided by 100000) and reports its
        /// table index through pos1, which is reset to 0 on entry. With bHWAction false nothing is
        /// read: the cached m_ field is returned and pos1 stays 0. With bHWAction true and a
        /// non-empty SystemInfor, the hardware is read, the value is mapped to an index, and the
        /// cache is refreshed only when that index is in range. An unknown code therefore leaves
        /// the old cached voltage in place while pos1 is -1.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float fVol = 0;
            byte nTemp = 0;
            List<string> csTemp = new List<string>();

            string sTemp = "";
            bool bTemp = false;
            float temp;

            pos1 = 0;
            switch (Vol)
            {
                case 3://CLR1
                    if (bHWAction == true)
                    {
                        if (SystemInfor(3) != "")
                        {
                            temp = getRingsetMutilper(true);
                            // A ring multiplier of 0 or 83 is turned into -1 before the lookup, so
                            // pos1 becomes -1 unless RingRatio happens to contain -1.
                            temp = (temp == 0 || temp == 83) ? -1 : temp;
                            pos1 = vt.RingRatio.IndexOf(temp);
                        }
                    }
                    // For this control fVol carries the index, not a voltage, so the method
                    // returns pos1 divided by 100000.
                    fVol = pos1;
                    break;
                case 6: //VCCIN
                    if (bHWAction == true)
                    {
                        if (SystemInfor(6) != "")
                        {
                            
                            // The ISL path needs an exact match. If the register value is not in
                            // Vol1, pos1 is -1 and m_Vol1 keeps the raw register value.
                            if (bSupportISL)
                            {
                                m_Vol1 = isl95858.getVolReg(0x80, 0);
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                            else
                            {
                                // setVol case 6 writes VOL/CPU as "on". Until that happens, the
                                // BIOS setting is preferred; afterwards getVCoreOffset is read
                                // directly.
                                string result = read_INI.IniReadValue("VOL", "CPU");
                                if (result.Equals("on") == false)
                                {

                                    csTemp.Clear();
                                    sTemp = "";
                                    bTemp = false;

                                    // GetBIOSC sets bTemp when it finds a stored value. A positive
                                    // result is scaled by 100 into table units, so a stored 1200
                                    // becomes 120000 (1.2 V).
                                    sTemp = Class_MSIBIOSDataService.GetBIOSC(ref csTemp, "CPU Core Voltage ", "Overclocking", ref bTemp, "false");
                                    //上次記錄的值大於0  設置為上次的記錄
                                    if (bTemp == true)
                                    {
                                        try
                                        {
                                            // A parse failure goes to the catch and falls back to
                                            // getVCoreOffset, the same fallback used for a zero or
                                            // negative value.
                                            int voltage = (int)Class_LogMessage.StringToInt(sTemp);
                                            m_Vol1 = voltage > 0 ? voltage * 100 : getVCoreOffset();
                                        }
                                        catch (Exception e)
                                        {
                                            m_Vol1 = getVCoreOffset();
                                        }
                                        
                                    }
                                    //大於 上次記錄的值小於0 或檔案不存在  獲取目前電壓 
                                    else
                                    {
                                        m_Vol1 = getVCoreOffset();
                                    }
                                }
                                else
                                    m_Vol1 = getVCoreOffset();
                                // Snaps the value to the Vol1 entry that GetVoltageDiscount ranks
                                // first, then stores that entry back into m_Vol1, so on this path
                                // the cache holds a table value. First() throws on an empty Vol1,
                                // so the table must be built.
                                pos1 = vt.Vol1.IndexOf(
                                                       vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First()
                                                       );
                                if (pos1 >= 0 && pos1 < vt.Vol1.Count) m_Vol1 = vt.Vol1[pos1];
                            }
                        }
                    }
                    fVol = m_Vol1;
                    break;
                case 7: //VDD2->VDG
                    if (bHWAction == true)
                    {
                        if (SystemInfor(7) != "")
                        {
                            // The regulator treats 0 and 0x80 as the same setting. Vol2ToSMBVal
                            // lists 128 but not 0, so a raw 0 is turned into 0x80 before the
                            // lookup. This mirrors setVol, which writes 0 for code 128.
                            nTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 1));
                            if (nTemp == 0) nTemp = 0x80;
                            pos1 = vt.Vol2ToSMBVal.IndexOf(nTemp);
                            if (pos1 >= 0 && pos1 < Convert.ToInt32(vt.Vol2.Count())) m_Vol2 = vt.Vol2[pos1];
                        }
                    }
                    fVol = m_Vol2;
                    break;
                case 8: //VDDQ
                    if (bHWAction == true)
                    {
                        if (SystemInfor(8) != "")
                        {
                            // Vol3ToSMBVal holds 0 but not 128, so here 128 is folded to 0. For
                            // example, a read of 0 finds index 35, which is 95000 (0.95 V).
                            nTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 2));
                            if (nTemp == 128) nTemp = 0;
                            pos1 = vt.Vol3ToSMBVal.IndexOf(nTemp);
                            if (pos1 >= 0 && pos1 < Convert.ToInt32(vt.Vol3.Count())) m_Vol3 = vt.Vol3[pos1];
                        }
                    }
                    fVol = m_Vol3;
                    break;
                case 9: //MCH Voltage,MCH HALF
                    if (bHWAction == true)
                    {
                        if (SystemInfor(9) != "")
                        {
                            // Reads register 2 of slave 0x2A, the pair that setVol writes through
                            // VOL4. A code of 5 maps to index 45 (40 lower codes, then 0 to 5),
                            // which is 105000.
                            nTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 2));
                            if (nTemp == 128) nTemp = 0;
                            pos1 = vt.Vol4ToSMBVal.IndexOf(nTemp);
                            if (pos1 >= 0 && pos1 < Convert.ToInt32(vt.Vol4.Count())) m_Vol4 = vt.Vol4[pos1];
                        }
                    }
                    fVol = m_Vol4;
                    break;
                case 10: //PCH 1V
                    if (bHWAction == true)
                    {
                        if (SystemInfor(10) != "")
                        {
                            // Reads the same pair as VOL5 (0x26, register 3). Code 0 sits at index
                            // 60 and maps to 120000.
                            nTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 3));
                            if (nTemp == 128) nTemp = 0;
                            pos1 = vt.Vol5ToSMBVal.IndexOf(nTemp);
                            if (pos1 >= 0 && pos1 < Convert.ToInt32(vt.Vol5.Count())) m_Vol5 = vt.Vol5[pos1];
                        }
                    }
                    fVol = m_Vol5;
                    break;
                case 11: //DRAM
                    if (bHWAction == true)
                    {
                        if (SystemInfor(11) != "")
                        {
                            // Slave 0x26 register 1 is the VOL6 pair. setVol ramps it in steps,
                            // and buildRefVolTable2 reads it through this case to centre the
                            // DDRRef2 table.
                            nTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 1));
                            if (nTemp == 128) nTemp = 0;
                            pos1 = vt.Vol6ToSMBVal.IndexOf(nTemp);
                            if (pos1 >= 0 && pos1 < Convert.ToInt32(vt.Vol6.Count())) m_Vol6 = vt.Vol6[pos1];
                        }
                    }
                    fVol = m_Vol6;
                    break;


                case 13: //DDR_REF,DDRA1
                    if (bHWAction == true)
                    {
                        if (SystemInfor(13) != "")
                        {
                            // Reads the REFVOL1 pair (0x28, register 3). DDRRefToSMBVal runs 254
                            // down to 129 and then 0 to 127, so code 0 is index 126, which is
                            // 250000.
                            nTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 3));
                            if (nTemp == 128) nTemp = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(nTemp);
                            if (pos1 >= 0 && pos1 < Convert.ToInt32(vt.DDRRef.Count())) m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }
                    fVol = m_RefVol1;
                    break;
                case 14: //Memory VREF,CHA_DRAM_REF
                    if (bHWAction == true)
                    {
                        if (SystemInfor(14) != "")
                        {
                            // DDRRef2ToSMBVal starts its upper half at code 128, so a raw 0 is
                            // folded to 0x80 to land on that first upper entry.
                            nTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 1));
                            if (nTemp == 0) nTemp = 0x80;
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(nTemp);

                            if (pos1 >= 0 && pos1 < Convert.ToInt32(vt.DDRRef2.Count())) m_RefVol2 = vt.DDRRef2[pos1];
                        }
                    }
                    fVol = m_RefVol2;
                    break;
                case 15: //Memory VREF,CHB_DRAM_REF
                    if (bHWAction == true)
                    {
                        if (SystemInfor(15) != "")
                        {
                            // Reads register 2 of 0x28 and looks it up in the same DDRRef2 lists
                            // as index 14, caching the result in m_RefVol3.
                            nTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 2));
                            if (nTemp == 0) nTemp = 0x80;
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(nTemp);

                            if (pos1 >= 0 && pos1 < Convert.ToInt32(vt.DDRRef2.Count())) m_RefVol3 = vt.DDRRef2[pos1];
                        }
                    }
                    fVol = m_RefVol3;
                    break;
                case 16: //MCH_REF
                    if (bHWAction == true)
                    {
                        if (SystemInfor(16) != "")
                        {
                            // Reads the REFVOL4 pair (0x2A, register 1) against the DDRRef4 lists,
                            // which share the Vol4 layout, so code 0 is index 40.
                            nTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 1));
                            if (nTemp == 128) nTemp = 0;
                            pos1 = vt.DDRRef4ToSMBVal.IndexOf(nTemp);
                            if (pos1 >= 0 && pos1 < Convert.ToInt32(vt.DDRRef4.Count())) m_RefVol4 = vt.DDRRef4[pos1];
                        }
                    }
                    fVol = m_RefVol4;
                    break;
                case 17: //DDR_REF5
                    if (bHWAction == true)
                    {
                        if (SystemInfor(17) != "")
                        {
                            
                            // Follows the same two paths as index 6, using the INI key VOL/GPU,
                            // the BIOS item "CPU GT Voltage " and getGTOffset as the fallback.
                            // setVol case 17 writes that INI key.
                            if (bSupportISL)
                            {
                                m_RefVol5 = isl95858.getVolReg(0x80, 1);
                                pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                            }
                            else
                            {
                                string result = read_INI.IniReadValue("VOL", "GPU");
                                if (result.Equals("on") == false)
                                {

                                    csTemp.Clear();
                                    sTemp = "";
                                    bTemp = false;

                                    sTemp = Class_MSIBIOSDataService.GetBIOSC(ref csTemp, "CPU GT Voltage ", "Overclocking", ref bTemp, "false");
                                    if (bTemp == true)
                                    {
                                        try
                                        {
                                            int voltage = (int)Class_LogMessage.StringToInt(sTemp);
                                            m_RefVol5 = voltage > 0 ? voltage * 100 : getGTOffset();
                                        }
                                        catch (Exception e)
                                        {
                                            m_RefVol5 = getGTOffset();
                                        }
                                    }
                                    else
                                        m_RefVol5 = getGTOffset();
                                }
                                else
                                    m_RefVol5 = getGTOffset();
                                // Snaps m_RefVol5 to the DDRRef5 entry that GetVoltageDiscount
                                // ranks first, the same way index 6 does with Vol1. An empty
                                // DDRRef5 makes First() throw.
                                pos1 = vt.DDRRef5.IndexOf(
                                                       vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First()
                                                       );
                                if (pos1 >= 0 && pos1 < Convert.ToInt32(vt.DDRRef5.Count())) m_RefVol5 = vt.DDRRef5[pos1];
                            }
                        }
                    }
                    fVol = m_RefVol5;
                    break;
                case 18: //MCH_REF2
                    if (bHWAction == true)
                    {
                        if (SystemInfor(18) != "")
                        {
                            // Reads the REFVOL6 pair (0x2A, register 3) against the DDRRef6 lists.
                            nTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 3));
                            if (nTemp == 128) nTemp = 0;
                            pos1 = vt.DDRRef6ToSMBVal.IndexOf(nTemp);
                            if (pos1 >= 0 && pos1 < Convert.ToInt32(vt.DDRRef6.Count())) m_RefVol6 = vt.DDRRef6[pos1];
                        }
                    }
                    fVol = m_RefVol6;
                    break;
                case 19://PCH
                    if (bHWAction == true)
                    {
                        if (SystemInfor(19) != "")
                        {
                            // DDRRef7ToSMBVal holds only codes 128 to 148, so a raw 0 is folded to
                            // 0x80: index 0, 100000 (1.0 V).
                            nTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 2));
                            if (nTemp == 0) nTemp = 0x80;
                            pos1 = vt.DDRRef7ToSMBVal.IndexOf(nTemp);
                            if (pos1 >= 0 && pos1 < Convert.ToInt32(vt.DDRRef7.Count())) m_RefVol7 = vt.DDRRef7[pos1];

                        }
                    }
                    fVol = m_RefVol7;
                    break;
                case 20://CHC
                    if (bHWAction == true)
                    {
                        if (SystemInfor(20) != "")
                        {
                            // Reads the REFVOL8 pair (0x20, register 3) against the DDRRef8 lists,
                            // which use the Vol4 layout.
                            nTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 3));
                            if (nTemp == 128) nTemp = 0;
                            pos1 = vt.DDRRef8ToSMBVal.IndexOf(nTemp);
                            if (pos1 >= 0 && pos1 < Convert.ToInt32(vt.DDRRef8.Count())) m_RefVol8 = vt.DDRRef8[pos1];
                        }
                    }
                    fVol = m_RefVol8;
                    break;

                case 23://Vcore Offset1
                    if (bHWAction == true)
                    {
                        if (SystemInfor(23) != "")
                        {
                            // getVolOffset takes a channel number that does not follow index
                            // order: 23 uses 0, 24 uses 2, 25 uses 1, and 26 to 28 use 3 to 5.
                            // setVol uses the same mapping. The offset tables hold i*100 at index
                            // i, so a value of 5000 is found at index 50, and IndexOf only finds
                            // exact matches.
                            m_VolOffset1 = getVolOffset(0);
                            pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                        }
                    }
                    fVol = m_VolOffset1;
                    break;

                case 24: //Vcore Offset2
                    if (bHWAction == true)
                    {
                        if (SystemInfor(24) != "")
                        {
                            m_VolOffset2 = getVolOffset(2);
                            pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                        }
                    }
                    fVol = m_VolOffset2;
                    break;

                case 25: //VccIn Offset
                    if (bHWAction == true)
                    {
                        if (SystemInfor(25) != "")
                        {
                            m_VolOffset3 = getVolOffset(1);
                            pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                        }
                    }
                    fVol = m_VolOffset3;
                    break;

                case 26://VDD2 Offset
                    if (bHWAction == true)
                    {
                        if (SystemInfor(26) != "")
                        {
                            m_VolOffset4 = getVolOffset(3);
                            pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                        }
                    }
                    fVol = m_VolOffset4;
                    break;

                case 27://VDDQ Offset
                    if (bHWAction == true)
                    {
                        if (SystemInfor(27) != "")
                        {
                            m_VolOffset5 = getVolOffset(4);
                            pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                        }
                    }
                    fVol = m_VolOffset5;
                    break;

                case 28: //IMPH Offset
                    if (bHWAction == true)
                    {
                        if (SystemInfor(28) != "")
                        {
                            m_VolOffset6 = getVolOffset(5);
                            pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                        }
                    }
                    fVol = m_VolOffset6;
                    break;

                case 38: //GFX_IO
                    if (bHWAction == true)
                    {
                        if (SystemInfor(38) != "")
                        {
                            // No retry loop here, unlike indices 39 to 44. The reading is
                            // multiplied by 100 below and divided by 100000 on return, so 1050
                            // comes back as 1.05.
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                        }
                    }
                    fVol = m_HWVol1 * 100;
                    break;
                case 39: //DRAM VOLTAGE
                    if (bHWAction == true)
                    {
                        if (SystemInfor(39) != "")
                        {
                            // Re-reads while the value is zero or negative, up to seven reads in
                            // total. cot reaches 6 after six retries, and the break fires after
                            // the seventh read, which keeps that last value even if it is still
                            // not positive.
                            int cot = 0;
                            do
                            {
                                // This rail's reading is doubled, as is the one for index 42. A
                                // reading of 600 becomes 1200, which is returned as 1.2.
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                                if (cot > 5)
                                {
                                    break;
                                }
                                cot++;
                            } while (m_HWVol2 <= 0);
                        }
                    }
                    fVol = m_HWVol2 * 100;
                    break;
                case 40: //CPU_IO
                    if (bHWAction == true)
                    {
                        if (SystemInfor(40) != "")
                        {
                            int cot = 0;
                            do
                            {
                                // Indices 40, 43 and 44 all read channel 0x86. They differ only in
                                // which m_HWVol field caches the result.
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (cot > 5)
                                {
                                    break;
                                }
                                cot++;
                            } while (m_HWVol3 <= 0);
                        }
                    }
                    fVol = m_HWVol3 * 100;
                    break;
                case 41: //CPU_SA
                    if (bHWAction == true)
                    {
                        if (SystemInfor(41) != "")
                        {
                            int cot = 0;
                            do
                            {
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                                if (cot > 5)
                                {
                                    break;
                                }
                                cot++;
                            } while (m_HWVol4 <= 0);
                        }
                    }
                    fVol = m_HWVol4 * 100;
                    break;
                case 42: //3VDUAL
                    if (bHWAction == true)
                    {
                        if (SystemInfor(42) != "")
                        {
                            int cot = 0;
                            do
                            {
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                                if (cot > 5)
                                {
                                    break;
                                }
                                cot++;
                            } while (m_HWVol5 <= 0);
                        }
                    }
                    fVol = m_HWVol5 * 100;
                    break;
                case 43: //3V
                    if (bHWAction == true)
                    {
                        if (SystemInfor(43) != "")
                        {
                            int cot = 0;
                            do
                            {
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (cot > 5)
                                {
                                    break;
                                }
                                cot++;
                            } while (m_HWVol6 <= 0);
                        }
                    }
                    fVol = m_HWVol6 * 100;
                    break;
                case 44: //5VSB_PER
                    if (bHWAction == true)
                    {
                        if (SystemInfor(44) != "")
                        {
                            int cot = 0;
                            do
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (cot > 5)
                                {
                                    break;
                                }
                                cot++;
                            } while (m_HWVol7 <= 0);
                        }
                    }
                    fVol = m_HWVol7 * 100;
                    break;
            }

            // Every branch leaves fVol in table units (hardware readings after the *100 scaling),
            // so this divide gives volts. An unhandled Vol returns 0.
            return fVol / 100000;
        }

        /// <summary>
        /// Returns the table index of the control's default setting, or -1 when the index is
        /// unhandled or the value is missing from its list. For the bus-written rails, the default
        /// is the index of the code that setVol sends to the regulator as 0 (code 0 itself, or
        /// 128).
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double nVol = -1;
            switch (Vol)
            {
                case 3:
                    float dMulTemp = 0;
                    dMulTemp = getDefaultRingMutilper();
                    // A default ratio of 0 or 83 yields index 0 here, whereas getVol maps the same
                    // values to -1.
                    if (((int)dMulTemp) == 0 || ((int)dMulTemp) == 83)
                    {
                        nVol = 0;
                    }
                    else
                    {
                        nVol = vt.RingRatio.IndexOf((float)((int)dMulTemp));
                    }
                    break;
                case 4:
                    int nTemp1 = 0, nTemp2 = 0;
                    // nTemp1, the first value filled by the call, is the one looked up in
                    // Multiplier. A ratio missing from the table gives -1.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref nTemp1, ref nTemp2);
                    nVol = vt.Multiplier.IndexOf((float)nTemp1);
                    break;
                case 0://GPU
                    if (SystemInfor(1) != "")
                    {
                        // Reads an integer from a fixed physical address and looks it up in
                        // GPURatio. A value outside the table gives -1.
                        int nValue = Class_PELRAVELCommService.readMemory(0xFED15998);
                        nVol = Convert.ToDouble(vt.GPURatio.IndexOf(nValue));
                    }
                    break;
                case 6:
                    // buildVolTable1 always puts -1 at index 0, so once the table exists this
                    // picks index 0. The 120000 branch applies only if the first entry is not
                    // negative. An empty Vol1 makes the [0] access throw.
                    long vol1 = 120000;
                    if (vt.Vol1[0] < 0) vol1 = -1;
                    nVol = vt.Vol1.IndexOf(vol1);
                    break;
                case 7:
                    // Vol2ToSMBVal has 45 descending codes before 128, so the default is index 45,
                    // which Vol2 maps to 105000.
                    nVol = vt.Vol2ToSMBVal.IndexOf(128);
                    break;
                case 8:
                    // Code 0 comes after 35 descending codes, giving index 35, which is 95000.
                    nVol = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case 9:
                    // Code 0 comes after 40 descending codes, giving index 40, which is 100000.
                    nVol = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case 10:
                    // Code 0 comes after 60 descending codes, giving index 60, which is 120000.
                    nVol = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case 11:
                    nVol = vt.Vol6ToSMBVal.IndexOf(0);
                    break;
                case 13:
                    // Code 0 comes after the 126 codes from 254 to 129, giving index 126, which is
                    // 250000.
                    nVol = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 14:
                    // Code 128 opens the upper half of DDRRef2. Its voltage is pos_start, which
                    // buildRefVolTable2 derives from the VCCST reading.
                    nVol = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;
                case 15:
                    nVol = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;
                case 16:
                    nVol = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case 17:
                    // Same rule as index 6: buildRefVolTable5 also starts with -1, so this gives
                    // index 0.
                    long ref5 = 100000;
                    if (vt.DDRRef5[0] < 0) ref5 = -1;
                    nVol = vt.DDRRef5.IndexOf(ref5);
                    break;
                case 18:
                    nVol = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case 19:
                    // DDRRef7 starts at code 128, so the default is index 0, which is 100000.
                    nVol = vt.DDRRef7ToSMBVal.IndexOf(128);
                    break;
                case 20:
                    nVol = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                case 23:
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                    // All six offset controls use VolOffset2's index of 0. That is 0 whenever
                    // VolOffset2 has been built and -1 otherwise.
                    nVol = vt.VolOffset2.IndexOf(0);
                    break;
                default:
                    nVol = -1;
                    break;
            }
            return nVol;
        }

        /// <summary>
        /// Reports whether the entry at pos is at or above the control's upper limit; for FSB,
        /// whether it lies outside 97 to 103. pos must be valid for the list being checked,
        /// otherwise the indexer throws. An unhandled Vtype is never a warning. Example: Vol2 index
        /// 61 holds 121000, equal to Vol2_Upper, so it warns.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bWarning = false;
            switch (Vtype)
            {
                case 5://Sys_FSB
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        bWarning = true;
                    break;
                case 6:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bWarning = true;
                    break;
                case 7:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bWarning = true;
                    break;
                case 8:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bWarning = true;
                    break;
                case 9:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bWarning = true;
                    break;
                case 10:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bWarning = true;
                    break;
                case 11:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bWarning = true;
                    break;

                case 13:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bWarning = true;
                    break;
                case 14:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bWarning = true;
                    break;
                case 15:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol3_Upper)
                        bWarning = true;
                    break;
                case 16:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        bWarning = true;
                    break;
                case 17:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        bWarning = true;
                    break;
                case 18:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        bWarning = true;
                    break;
                case 19:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        bWarning = true;
                    break;
                case 20:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        bWarning = true;
                    break;
                case 23:
                    // Indices 23 and 24 both check VolOffset2, and 26 to 28 all check VolOffset4,
                    // each against its own limit. With the i*100 layout, index 50 and above warns
                    // for a 5000 limit.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset1_Upper)
                        bWarning = true;
                    break;
                case 24:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        bWarning = true;
                    break;
                case 25:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        bWarning = true;
                    break;
                case 26:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bWarning = true;
                    break;
                case 27:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset5_Upper)
                        bWarning = true;
                    break;
                case 28:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset6_Upper)
                        bWarning = true;
                    break;
            }
            return bWarning;
        }

        /// <summary>
        /// Sets index bounds to go with IsWarningLevel. For every voltage control, minIndex is 0
        /// and maxIndex is the index of the entry that GetVoltageDiscount ranks first against that
        /// control's upper threshold. For FSB, both bounds come from exact IndexOf lookups, falling
        /// back to the list ends. An unhandled Vtype leaves both ref values unchanged.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case 5://SYS FSB
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count() - 1;
                    break;

                case 6://VCCIN
                    {
                        bool bPositive = true;
                        // The chosen entry is converted to string, then to double, then to int for
                        // IndexOf. Since it came from the list, it is found again, so the else
                        // branch matters only if the value changes in conversion. First() throws
                        // on an empty table. If the 136000 entry ranks first, maxIndex is 153: the
                        // -1 entry plus 152 steps of 500 from 60000.
                        var nearestN = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();//get maxmun voltage
                        string  nearest = nearestN.ToString();
                        
                        int number = (int)Convert.ToDouble(nearest);

                        if (vt.Vol1.IndexOf(number) > -1)
                            maxIndex = vt.Vol1.IndexOf(number);
                        else
                            maxIndex = 0;
                        bPositive = false;

                        minIndex = 0;
                        break;
                    }
                case 7://DDR
                    {
                        // Vol2 reaches 121000 at code 144, so if that entry ranks first, maxIndex
                        // is 61 (45 lower entries plus 16).
                        var nearestN = vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();//get maxmun voltage
                        string nearest = nearestN.ToString();
                        int number = (int)Convert.ToDouble(nearest);

                        if (vt.Vol2.IndexOf(number) > -1)
                            maxIndex = vt.Vol2.IndexOf(number);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                        break;
                    }

                case 8://DDR VDD2
                    {
                        var nearestN = vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();//get maxmun voltage
                        string nearest = nearestN.ToString();
                        int number = (int)Convert.ToDouble(nearest);

                        if (vt.Vol3.IndexOf(number) > -1)
                            maxIndex = vt.Vol3.IndexOf(number);
                        else
                            maxIndex = 0;


                        minIndex = 0;
                        break;
                    }

                case 9://CPU
                    {
                        var nearestN = vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();//get maxmun voltage
                        string nearest = nearestN.ToString();
                        int number = (int)Convert.ToDouble(nearest);

                        if (vt.Vol4.IndexOf(number) > -1)
                            maxIndex = vt.Vol4.IndexOf(number);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                        break;
                    }
                case 10://CPU VDDQ
                    {
                        var nearestN = vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();//get maxmun voltage
                        string nearest = nearestN.ToString();
                        int number = (int)Convert.ToDouble(nearest);

                        if (vt.Vol5.IndexOf(number) > -1)
                            maxIndex = vt.Vol5.IndexOf(number);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                        break;
                    } 
                case 11://CPU VDDQ half
                    {
                        var nearestN = vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();//get maxmun voltage
                        string nearest = nearestN.ToString();
                        int number = (int)Convert.ToDouble(nearest);

                        if (vt.Vol6.IndexOf(number) > -1)
                            maxIndex = vt.Vol6.IndexOf(number);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                        break;
                    }

                case 13: 
                    {
                        var nearestN = vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();//get maxmun voltage
                        string nearest = nearestN.ToString();
                        int number = (int)Convert.ToDouble(nearest);

                        if (vt.DDRRef.IndexOf(number) > -1)
                            maxIndex = vt.DDRRef.IndexOf(number);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                        break;
                    }

                case 14: 
                case 15: 
                    {
                        string nearest = "";
                        var nearestN = vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();//get maxmun voltage
                        nearest = nearestN.ToString();
                        int number = (int)Convert.ToDouble(nearest);

                        if (vt.DDRRef2.IndexOf(number) > -1)
                            maxIndex = vt.DDRRef2.IndexOf(number);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                        break;
                    }

                case 16: 
                    {
                        var nearestN = vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();//get maxmun voltage
                        string nearest = nearestN.ToString();
                        int number = (int)Convert.ToDouble(nearest);

                        if (vt.DDRRef4.IndexOf(number) > -1)
                            maxIndex = vt.DDRRef4.IndexOf(number);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                        break;
                    }

                case 17: 
                    {
                        var nearestN = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();//get maxmun voltage
                        string nearest = nearestN.ToString();
                        int number = (int)Convert.ToDouble(nearest);

                        if (vt.DDRRef5.IndexOf(number) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(number);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                        break;
                    }

                case 18: 
                    {
                        var nearestN = vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();//get maxmun voltage
                        string nearest = nearestN.ToString();
                        int number = (int)Convert.ToDouble(nearest);

                        if (vt.DDRRef6.IndexOf(number) > -1)
                            maxIndex = vt.DDRRef6.IndexOf(number);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                        break;
                    }

                case 19: 
                    {
                        var nearestN = vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();//get maxmun voltage
                        string nearest = nearestN.ToString();
                        int number = (int)Convert.ToDouble(nearest);

                        if (vt.DDRRef7.IndexOf(number) > -1)
                            maxIndex = vt.DDRRef7.IndexOf(number);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                        break;
                    }

                case 20: 
                    {
                        var nearestN = vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();//get maxmun voltage
                        string nearest = nearestN.ToString();
                        int number = (int)Convert.ToDouble(nearest);

                        if (vt.DDRRef8.IndexOf(number) > -1)
                            maxIndex = vt.DDRRef8.IndexOf(number);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                        break;
                    }
                case 23:
                case 24:
                    {
                        // Offset cases fall back to the last index, not 0, when the lookup misses.
                        // Indices 23 and 24 both use VolOffset1 with VolOffset1_Upper, where a
                        // 5000 match is index 50.
                        var nearestN = vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();//get maxmun voltage
                        string nearest = nearestN.ToString();
                        int number = (int)Convert.ToDouble(nearest);

                        if (vt.VolOffset1.IndexOf(number) > -1)
                            maxIndex = vt.VolOffset1.IndexOf(number);
                        else
                            maxIndex = vt.VolOffset1.Count() - 1;

                        minIndex = 0;
                        break;
                    }

                case 25:
                    {
                        var nearestN = vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();//get maxmun voltage
                        string nearest = nearestN.ToString();
                        int number = (int)Convert.ToDouble(nearest);

                        if (vt.VolOffset3.IndexOf(number) > -1)
                            maxIndex = vt.VolOffset3.IndexOf(number);
                        else
                            maxIndex = vt.VolOffset3.Count() - 1;
                        minIndex = 0;
                        break;
                    }

                case 26: 
                case 27: 
                case 28:
                    {
                        // Indices 26 to 28 share VolOffset4 and the 20000 limit, which matches at
                        // index 200.
                        var nearestN = vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();//get maxmun voltage
                        string nearest = nearestN.ToString();
                        int number = (int)Convert.ToDouble(nearest);
                        
                        if (vt.VolOffset4.IndexOf(number) > -1)
                            maxIndex = vt.VolOffset4.IndexOf(number);
                        else
                            maxIndex = vt.VolOffset4.Count() - 1;

                        minIndex = 0;
                        break;
                    }
            }
        }

        //Vol1
        private void buildVolTable1()
        {
            // Builds Vol1 as -1 followed by 60000 to 155000 in steps of 500: 192 entries in all.
            // The loop stops only when lVol equals Max_Vol exactly, so Max_Vol must stay 60000
            // plus a multiple of 500 or the loop never ends.
            long lVol = 0;
            long nVol = 60000;
            long Max_Vol = 155000;
            int n = 0;
            // The leading -1 is the entry that getVolDefault checks so that it selects index 0 as
            // the default.
            vt.Vol1.Add(-1);

            do
            {
                lVol = nVol + ((long)(500 * n));
                vt.Vol1.Add(lVol);
                n++;
            }
            while (lVol != Max_Vol);
        }

        /// <summary>
        /// Adds codes in ascending voltage order. Codes 45 down to 1 give 60000 to 104000, and
        /// codes 128 to 223 give 105000 to 200000, at 1000 per step: 141 entries. Example: code 30
        /// gives 60000 + |(30-45)*44000/-44| = 75000. Integer division is exact because each ratio
        /// is 1000.
        /// </summary>
        private void buildVolTable2()
        {
            int i;
            for (i = 45; i >= 0x1; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(60000 + Math.Abs((i - 45) * 44000 / -44));
            }

            for (i = 128; i <= 223; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(105000 + Math.Abs((i - 128) * 95000 / 95));
            }
        }

        /// <summary>
        /// Codes 163 down to 129 give 60000 to 94000, and codes 0 to 105 give 95000 to 200000: 141
        /// entries. For example, code 140 gives 83000.
        /// </summary>
        private void buildVolTable3()
        {
            int i;
            for (i = 163; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(60000 + Math.Abs((i - 163) * 34000 / -34));
            }

            for (i = 0; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000 + Math.Abs(i * 105000 / 105));
            }
        }

        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000, and codes 0 to 100 give 100000 to 200000: 141
        /// entries. DDRRef4, DDRRef6 and DDRRef8 repeat this layout.
        /// </summary>
        private void buildVolTable4()
        {
            int i;
            for (i = 168; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + Math.Abs((i - 168) * 39000 / -39));
            }

            for (i = 0; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + Math.Abs(i * 100000 / 100));
            }
        }

        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000, and codes 0 to 80 give 120000 to 200000: 141
        /// entries.
        /// </summary>
        private void buildVolTable5()
        {
            int i;
            for (i = 188; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + Math.Abs((i - 188) * 59000 / -59));
            }

            for (i = 0; i <= 80; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + Math.Abs(i * 80000 / 80));
            }
        }

        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000, and codes 0 to 40 give 120000 to 160000: 101
        /// entries. setVol ramps through this table, and buildRefVolTable2 halves its current
        /// entry.
        /// </summary>
        private void buildVolTable6()
        {
            int i;
            for (i = 188; i >= 129; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(60000 + Math.Abs((i - 188) * 59000 / -59));
            }

            for (i = 0; i <= 40; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(120000 + Math.Abs(i * 40000 / 40));
            }
        }

        /// <summary>
        /// Code and index coincide: entry i has code i and value i*100, covering 0 to 99000 in 991
        /// entries. The next five builders repeat this for their own lists.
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
        /// VolOffset2 also supplies the default index for all offset controls and the warning check
        /// for indices 23 and 24.
        /// </summary>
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

        /// <summary>
        /// VolOffset4 is also the list that warnings and bounds for indices 27 and 28 are checked
        /// against.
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
        /// Fills the lists for one control index. The constructor calls it from several threads at
        /// once. Voltage tables are built only when SystemInfor reports the control. Count guards
        /// keep the CPU-built ratio tables from being filled twice, but the FSB and fan cases have
        /// no guard and append on every call.
        /// </summary>
        private void buildTable(int Vol)
        {

            switch (Vol)
            {
                case 0://GPU Ratio
                    // The CPU object builds the ratio tables. The Count == 0 checks leave an
                    // already filled table as it is.
                    if (vt.GPURatio.Count == 0) this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case 3:
                    if (vt.RingRatio.Count == 0) this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case 4://Sys_Multipler
                    if (vt.Multiplier.Count == 0) this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case 5://FSB
                    // With no guard, each call passes vt.FSB to BuildFSBTable again.
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case 6://Vol1 CPU VCCIN
                    // Vol1 is built only when SystemInfor(6) is non-empty, which happens only when
                    // sMB contains "Z1".
                    if (SystemInfor(6) != "") buildVolTable1();
                    break;
                case 7://Vol2 DDR VDD2 DDR
                    if (SystemInfor(7) != "") buildVolTable2();
                    break;
                case 8://Vol3 DDR VDDQ DDR
                    if (SystemInfor(8) != "") buildVolTable3();
                    break;
                case 9://Vol4 CPU VCCIO CPU
                    if (SystemInfor(9) != "") buildVolTable4();
                    break;
                case 10://Vol5 CPU VCCSA CPU SA
                    if (SystemInfor(10) != "") buildVolTable5();
                    break;
                case 11://Vol6 VCCST
                    if (SystemInfor(11) != "") buildVolTable6();
                    break;

                case 13:
                    if (SystemInfor(13) != "") buildRefVolTable();
                    break;
                case 14:
                    if (SystemInfor(14) != "") buildRefVolTable2();
                    break;
                case 15:
                    if (SystemInfor(15) != "") buildRefVolTable3();
                    break;
                case 16:
                    if (SystemInfor(16) != "") buildRefVolTable4();
                    break;
                case 17:
                    // Like index 6, DDRRef5 is built only when sMB contains "Z1".
                    if (SystemInfor(17) != "") buildRefVolTable5();
                    break;
                case 18:
                    if (SystemInfor(18) != "") buildRefVolTable6();
                    break;
                case 19:
                    if (SystemInfor(19) != "") buildRefVolTable7();
                    break;
                case 20:
                    if (SystemInfor(20) != "") buildRefVolTable8();
                    break;
                case 23://CPU offset1
                    if (SystemInfor(23) != "") buildVolOffsetTable1();
                    break;
                case 24://CPU offset2
                    if (SystemInfor(24) != "") buildVolOffsetTable2();
                    break;
                case 25://CPU offset3
                    if (SystemInfor(25) != "") buildVolOffsetTable3();
                    break;
                case 26://Sys_DVID1 offset
                    if (SystemInfor(26) != "") buildVolOffsetTable4();
                    break;
                case 27://Sys_DVID2 offset
                    if (SystemInfor(27) != "") buildVolOffsetTable5();
                    break;
                case 28://Sys_DVID3_102 offset
                    if (SystemInfor(28) != "") buildVolOffsetTable6();
                    break;
                case 29:
                    string csTemp;
                    // Produces "100 rpm" to "5000 rpm" in steps of 100: 50 entries.
                    for (int nTemp = 1; nTemp <= 50; nTemp++)
                    {
                        csTemp = (nTemp * 100) + " rpm";
                        this.csFanThreshold.Add(csTemp);


                    }
                    break;
                case 52://CPU Fan Ctrl
                case 53://SYS Fan Ctrl
                    // Indices 52 and 53 append the same four percentages, from 100 down to 25, to
                    // csFanCtl.
                    this.csFanCtl.Add("100");
                    this.csFanCtl.Add("75");
                    this.csFanCtl.Add("50");
                    this.csFanCtl.Add("25");
                    break;

            }


        }

        /// <summary>
        /// Codes 254 down to 129 give 124000 to 249000, and codes 0 to 127 give 250000 to 377000,
        /// at 1000 per step: 254 entries.
        /// </summary>
        private void buildRefVolTable()
        {
            int i;
            for (i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs((i - 254) * 125000 / -125));
            }

            for (i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs(i * 127000 / 127));
            }
        }

        /// <summary>
        /// Centres the DDRRef2 table on half the current VCCST voltage. The lower half runs codes
        /// neg_start2 down to 1 (capped at 127), from 12000 up to pos_step. The upper half runs
        /// codes 128 to pos_end (capped at 254), from pos_start up to 123500. Both halves use steps
        /// of 500.
        /// </summary>
        private void buildRefVolTable2()
        {
            int nVol = 0;
            // Performs a live bus read through getVol. If the Vol6 lists are still empty or the
            // code is unknown, nVol is -1 and the 60000 fallback is used.
            getVol(11, ref nVol, true);//get m_Vol6

            // Example: with VCCST at 120000, nRef5000 is 60000 and pos_step is 59500.
            long nRef5000 = nVol >= 0 ? vt.Vol6[nVol] / 2 : 60000;

            int i;
            long neg_step = 1;
            long pos_step = nRef5000 - 500;
            int neg_start = 128;
            long pos_start = nRef5000;

            // Clearing first means a rebuild replaces the lists instead of appending to them.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            // neg_start2 is one more than the number of 500 steps from 12000 to pos_step, so the
            // lower half ends exactly at pos_step. In the example, (59500-12000)/500+1 = 96, and
            // code 1 maps to 59500. If nRef5000 is below 13000, neg_start2 is 1, the divisor is
            // zero and the division throws.
            int neg_start2 = ((int)(pos_step - 12000) / 500)+1;
            for (i = neg_start2; i >= neg_step; i--)
            {
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                vt.DDRRef2.Add(12000 + Math.Abs((i - neg_start2) * (pos_step - 12000) / (neg_step - neg_start2)));
            }

            // pos_end adds one code for every 500 from pos_start up to 123500. In the example,
            // (123500-60000)/500+128 = 255. Because codes above 254 are capped, the last two
            // entries share 254, and IndexOf on read-back finds the first one. A pos_start of
            // exactly 123500 makes the divisor zero.
            int pos_end = (int)((123500 - pos_start) / 500) + (int)neg_start;

            for (i = (int)neg_start; i <= pos_end; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef2.Add(pos_start + Math.Abs((i - neg_start) * (123500 - pos_start) / (pos_end - neg_start)));
            }
        }

        /// <summary>
        /// Codes 96 down to 1 give 12000 to 59500, and codes 128 to 255 give 60000 to 123500, in
        /// steps of 500. This is the layout buildRefVolTable2 produces for a 60000 centre, except
        /// code 255 is not capped. It fills DDRRef3; the handlers for index 15 read the DDRRef2
        /// lists instead.
        /// </summary>
        private void buildRefVolTable3()
        {
            int i;
            for (i = 96; i >= 0x1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs((i - 96) * 47500 / -95));
            }

            for (i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs((i - 128) * 63500 / 127));
            }
        }

        private void buildRefVolTable4()
        {
            int i;
            for (i = 168; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + Math.Abs((i - 168) * 39000 / -39));
            }

            for (i = 0; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + Math.Abs(i * 100000 / 100));
            }
        }

        /// <summary>
        /// Same layout and exact-equality stop as buildVolTable1: -1 followed by 60000 to 155000 in
        /// steps of 500, 192 entries.
        /// </summary>
        private void buildRefVolTable5()
        {

            long Vol = 0;
            long Min_Vol = 60000;
            long Max_Vol = 155000;
            int n = 0;
            vt.DDRRef5.Add(-1);

            do
            {
                Vol = Min_Vol + ((long)(500 * n));
                vt.DDRRef5.Add(Vol);
                n++;
            }
            while (Vol != Max_Vol);
        }

        private void buildRefVolTable6()
        {
            int i;
            for (i = 168; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + Math.Abs((i - 168) * 39000 / -39));
            }

            for (i = 0; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + Math.Abs(i * 100000 / 100));
            }
        }

        /// <summary>
        /// Codes 128 to 148 give 100000 to 120000 in steps of 1000: 21 entries. That is why getVol
        /// folds a raw 0 to 0x80 for this control.
        /// </summary>
        private void buildRefVolTable7()
        {
            for (int i = 128; i <= 148; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(100000 + Math.Abs((i - 128) * 20000 / 20));
            }
        }

        private void buildRefVolTable8()
        {
            int i;
            for (i = 168; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + Math.Abs((i - 168) * 39000 / -39));
            }

            for (i = 0; i <= 100; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(100000 + Math.Abs(i * 100000 / 100));
            }
        }

        /// <summary>
        /// Writes the entry at pos for the given control to the hardware. pos is not range-checked,
        /// so an out-of-range value throws from the list indexer before that control's write. Apart
        /// from the GPIO call for 13 to 15, nothing is done when SystemInfor returns empty.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 3:
                    if (SystemInfor(3) != "") setRingMutilper(vt.RingRatio[pos]);
                    break;
                case 6://CPU VCCIN
                    if (SystemInfor(6) != "")
                    {
                        
                        if (bSupportISL)
                        {
                            // The ISL path writes the register directly and leaves the INI flag
                            // untouched.
                            isl95858.setVolReg(0x80, (int)vt.Vol1[pos], 0);
                        }
                        else
                        {
                            setVol1((int)vt.Vol1[pos]);
                            setRingVol((int)vt.Vol1[pos]);//Set Ring and System agent voltage 
							// Once VOL/CPU is "on", getVol(6) reads getVCoreOffset instead of the
							// BIOS-stored voltage.
							read_INI.IniWriteValue("VOL", "CPU", "on");
                        }
                    }
                    break;
                case 7://DDR VDD2
                    // Code 128 is sent as 0, the inverse of getVol mapping a read 0 back to 0x80.
                    // All other codes are sent unchanged.
                    if (SystemInfor(7) != "") Class_MSISMBService.ByteWrite(0x20, 1, vt.Vol2ToSMBVal[pos] == 128 ? 0 : vt.Vol2ToSMBVal[pos]);
                    break;
                case 8://DDR VDDQ
                    if (SystemInfor(8) != "") Class_MSISMBService.ByteWrite(0x20, 2, vt.Vol3ToSMBVal[pos] == 128 ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;
                case 9://CPU VCCIO
                    // Uses the VOL4 enum pair, which matches the literal slave 0x2A register 2
                    // that getVol(9) reads.
                    if (SystemInfor(9) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 128 ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;
                case 10://CPU VCCSA
                    if (SystemInfor(10) != "") Class_MSISMBService.ByteWrite(0x26, 3, vt.Vol5ToSMBVal[pos] == 128 ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;
                case 11://VCCST
                    if (SystemInfor(11) != "")
                    {
                        // Moves VCCST from the current index to pos, at most 5 indices per write,
                        // and writes each intermediate code. Example: from 60 to 72 it writes
                        // indices 65, 70, 72; from 72 to 60 it writes 67, 62, 60. If the current
                        // reading is not in the table, n becomes pos and only one write is made.
                        int n = 0;
                        getVol(11, ref n, true);
                        if (n < 0)
                            n = pos;

                        if (pos >= n)
                        {
                            while (true)
                            {
                                n = pos > n + 5 ? n + 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[n] == 128 ? 0 : vt.Vol6ToSMBVal[n]);
                                if (pos == n) break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                n = pos < n - 5 ? n - 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[n] == 128 ? 0 : vt.Vol6ToSMBVal[n]);
                                if (pos == n) break;
                            }
                        }
                    }
                    break;

                case 13:
                    // The GPIO call sits before the SystemInfor check, so for indices 13 to 15 it
                    // runs even when the bus write is skipped.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);
                    if (SystemInfor(13) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case 14:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);
                    if (SystemInfor(14) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 15:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);
                    // Index 15 writes to REFVOL3 (register 2 of 0x28) with codes from the DDRRef2
                    // lists, the same lists getVol(15) reads against.
                    if (SystemInfor(15) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 16:
                    if (SystemInfor(16) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 128 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                case 17:
                    if (SystemInfor(17) != "") {

                        if (bSupportISL)
                        {
                            isl95858.setVolReg(0x80, (int)vt.DDRRef5[pos], 1);
                        }
                        else
                        {
                            setGTVol((int)vt.DDRRef5[pos]);
							// Marks VOL/GPU as "on", so later getVol(17) calls read getGTOffset
							// rather than the BIOS value.
							read_INI.IniWriteValue("VOL", "GPU", "on");
                        }
                    }
                    break;
                case 18:
                    if (SystemInfor(18) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case 19:
                    if (SystemInfor(19) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 128 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case 20:
                    if (SystemInfor(20) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case 23://Vcore Offset 1
                    // The offset channels use the same non-sequential mapping as getVol: 23 to 0,
                    // 24 to 2, 25 to 1, 26 to 3, 27 to 4 and 28 to 5.
                    if (SystemInfor(23) != "") setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case 24://Vcore Offset 2
                    if (SystemInfor(24) != "") setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case 25://VccIn Offset
                    if (SystemInfor(25) != "") setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case 26://VDD2 Offset
                    if (SystemInfor(26) != "") setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case 27://VDDQ Offset
                    if (SystemInfor(27) != "") setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case 28: //IMPH Offset
                    if (SystemInfor(28) != "") setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }

        }

        /// <summary>
        /// Returns a label or flag for each index, and every caller in this class treats an empty
        /// string as "not present on this board". Some answers depend on sMB containing "Z1" (6,
        /// 17, 60) or on live state (3, 80, 81). Unhandled indices return empty.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string csTemp = "";
            byte nTemp = 0;

            switch (info)
            {

                // Fixed vendor and model strings. Indices 72 and 74 return the board name held in
                // sMB.
                case 71:
                    csTemp = "Intel";
                    break;
                case 72:
                    csTemp = sMB;
                    break;
                case 73:
                    csTemp = "Intel";
                    break;
                case 74:
                    csTemp = sMB;
                    break;
                case 75:
                    csTemp = "Nuvoton";
                    break;
                case 76:
                    csTemp = "NCT6793D";
                    break;
                case 3:
                    // Empty when the CPU mailbox is locked. Otherwise it returns "Ring Ratio" only
                    // if the last Multiplier entry equals 83, which relies on case 4 of buildTable
                    // having filled Multiplier.
                    csTemp = this.CPU.LockMailBox() ? "" : (vt.Multiplier[vt.Multiplier.Count - 1].Equals(83) ? "Ring Ratio" : "");
                    break;
                case 4:
                    csTemp = "CPU Ratio";
                    break;
                case 1:
                    csTemp = "1";
                    break;
                case 2:
                    csTemp = "1";
                    break;
                case 5:
                    break;
                case 32:
                    csTemp = "1";
                    break;
                case 35:
                    csTemp = "1";
                    break;
                case 6://CPU VCCIN
                    csTemp = sMB.Contains("Z1") ? "CPU Core voltage" : "";
                    break;
                // Among indices 7 to 28, only 11, 12, 19 and, when sMB contains "Z1", 17 return a
                // label. buildTable, the hardware reads in getVol and the writes in setVol skip
                // all the other controls.
                case 7://DDR VDD2
                    break;
                case 8://DDR VDDQ
                    break;
                case 9://CPU VCCIO
                    break;
                case 10://CPU VCCSA
                    break;
                case 11://VCCST
                    csTemp = "DRAM voltage";
                    break;
                case 12://Ref Voltages
                    csTemp = "DDR VREF";
                    break;
                case 13://VDDREF
                    break;
                case 14:
                    break;
                case 15:
                    break;
                case 16:
                    break;
                case 17:
                    csTemp = sMB.Contains("Z1") ? "GT voltage" : "";
                    break;
                case 18:
                    break;
                case 19://VCCPCH
                    csTemp = "PCH voltage";
                    break;
                case 20:
                    break;
                case 23://CPU Vcore Offset1
                    break;
                case 24://CPU Vcore Offset2
                    break;
                case 25:
                    break;
                case 26:
                    break;
                case 27:
                    break;
                case 28:
                    break;
                case 38:
                    csTemp = "GT voltage";
                    break;
                case 39:
                    csTemp = "DRAM voltage";
                    break;
                case 40:
                    csTemp = "CPU IO voltage";
                    break;
                case 41:
                    csTemp = "CPU SA voltage";
                    break;
                case 42:
                    break;
                case 43:
                    break;
                case 44:
                    break;
                case 29:
                    break;
                case 52:
                    csTemp = "CPU fan 1";
                    break;
                case 53:
                    break;
                case 54:
                    csTemp = "SYS fan 1";
                    break;
                case 55:
                    csTemp = "SYS fan 2";
                    break;
                case 56:
                    break;
                case 57:
                    break;
                case 59:
                    csTemp = "1";
                    break;
                case 60:
                    csTemp = sMB.Contains("Z1") ? "1" : "";
                    break;
                case 61:
                    csTemp = "1";
                    break;
                case 63:
                    csTemp = "CPU";
                    break;
                case 64:
                    csTemp = "System";
                    break;
                case 65:
                    csTemp = "";
                    break;
                case 68:
                    csTemp = "Realtek";
                    break;
                case 70:
                    csTemp = "Realtek";
                    break;
                case 81:
                    // Returns "1" when bit 7 of the byte is set: 0x80 and 0xC0 qualify, 0x7F does
                    // not.
                    nTemp = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    csTemp = (nTemp >> 7) == 1 ? "1" : "";

                    break;
                case 80:
                    // Masks bit 6 before shifting, so 0x40 or 0xC0 gives "1" and 0x80 gives an
                    // empty string.
                    nTemp = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    nTemp &= 0x40;
                    csTemp = (nTemp >> 6) == 1 ? "1" : "";

                    break;
            }
            return csTemp;
        }
    }
}
