/*
 * Models one mainboard for the rest of the program by building lookup tables when it is
 * constructed. Each table pairs a selectable voltage level with the raw register code that sets
 * it. getVol finds the current setting from a ByteRead register, a BIOS text value, an INI
 * override or a sensor channel, maps it to a table index, and returns the stored level divided by
 * 100000. setVol goes the other way and writes the code, or the value, held at a chosen index.
 * SystemInfor gates most items, because an empty string there skips both building the table and
 * touching the hardware. getVolDefault, IsWarningLevel and getWarningLevel then work against the
 * same tables, so the constructor's table pass has to finish before they are used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using CommandCenter.Class;
using System.Threading.Tasks;

namespace CommandCenter.MB.H310
{
    /// <summary>
    /// Board-specific subclass of Mainboard; the shared state it relies on (vt, read_INI, m_Vol*
    /// and m_RefVol* caches, csFanThreshold, csFanCtl, fan fields) lives in the base class and is
    /// filled or updated by the methods here.
    /// </summary>
    class MS7B75_1 : Mainboard
    {

        /// <summary>
        /// Device address and register-port pairs. getVol and setVol use the same numbers as
        /// literals, for example 0x20 with port 0x02 for VOL3 and 0x28 with port 0x03 for REFVOL1.
        /// Some pairs coincide: REFVOL6 and REFVOL9 are both 0x2A/0x03, and VOL6 and REFVOL10 are
        /// both 0x26/0x01. Items built on a shared pair therefore drive the same register.
        /// Duplicate values are legal in a C# enum, but converting such a value back to a name
        /// picks only one of them.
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
            REFVOL9_SLV = 0x2A,
            REFVOL9_PORT = 0x03,
            REFVOL10_SLV = 0x26,
            REFVOL10_PORT = 0x01,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        }

        /// <summary>
        /// Warning limits in the same units as the table entries, so they can be compared directly
        /// with vt values. Only the FSB pair is used as a real range; for every other item,
        /// IsWarningLevel and getWarningLevel read only the _Upper member, and the zero _Lower
        /// members are never consulted.
        /// </summary>
        private enum VOLTAGE_THRESHOLD : int
        {
            /// <summary>
            /// FSB entries strictly above 103 or strictly below 97 count as warnings, so 97 through
            /// 103 inclusive are quiet.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,

            /// <summary>
            /// 136000 lands exactly on a Vol1 entry: Vol1 holds -1 at index 0 and then 60000 plus
            /// 500 per step, so index 153 holds 136000 and is the first index that warns.
            /// </summary>
            Vol1_Upper = 136000,
            Vol1_Lower = 00000,

            Vol2_Upper = 121000,
            Vol2_Lower = 00000,

            Vol3_Upper = 116000,
            Vol3_Lower = 00000,

            Vol4_Upper = 131000,
            Vol4_Lower = 00000,

            Vol5_Upper = 131000,
            Vol5_Lower = 00000,

            Vol6_Upper = 146000,
            Vol6_Lower = 00000,

            /// <summary>
            /// DDRRef runs from 124000 to 377000 in 1000 steps, so 281000 is a real table entry.
            /// </summary>
            RefVol_Upper = 281000,
            RefVol_Lower = 00000,

            RefVol2_Upper = 81000,
            RefVol2_Lower = 00000,

            RefVol3_Upper = 81000,
            RefVol3_Lower = 00000,

            RefVol4_Upper = 131000,
            RefVol4_Lower = 00000,

            RefVol5_Upper = 136000,
            RefVol5_Lower = 00000,

            RefVol6_Upper = 131000,
            RefVol6_Lower = 00000,

            RefVol7_Upper = 121000,
            RefVol7_Lower = 00000,

            RefVol8_Upper = 131000,
            RefVol8_Lower = 00000,

            RefVol9_Upper = 116000,
            RefVol9_Lower = 00000,

            RefVol10_Upper = 350000,
            RefVol10_Lower = 00000,

            /// <summary>
            /// Offset tables hold i*100 for i from 0 to 990. The limits 5000, 10000 and 20000
            /// therefore sit at indexes 50, 100 and 200.
            /// </summary>
            VolOffset1_Upper = 5000,
            VolOffset1_Lower = 00000,

            VolOffset2_Upper = 5000,
            VolOffset2_Lower = 00000,

            VolOffset3_Upper = 10000,
            VolOffset3_Lower = 00000,

            VolOffset4_Upper = 20000,
            VolOffset4_Lower = 00000,

            VolOffset5_Upper = 20000,
            VolOffset5_Lower = 00000,

            VolOffset6_Upper = 20000,
            VolOffset6_Lower = 00000,
        }

        /// <summary>
        /// Sets up the INI reader and builds every lookup table before any getVol or setVol call
        /// can use them.
        /// </summary>
        public MS7B75_1()
        {
            // The config path is strWindir joined directly to a relative folder, so strWindir must
            // already end with a path separator.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");

            // Runs buildTable for each integer 0 through 0x1F, cast to SYSTEMINFOR, on pool
            // threads. The log lines can therefore appear in any order, and the loop returns only
            // after every index has been processed.
            Parallel.For(0, 0x20, i =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((MB.Mainboard.SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });

            // The system fan fields are assigned only after all tables exist; their numeric values
            // are kept as given.
            nSysFan1 = 0xC0;
            nSysFan1_Bank = 1;
            nSysFan1_Speed = 1;
            nDefaultSysFan_1 = 0;
            nDefaultSysFanSpeed_1 = 0x3F;

        }

        /// <summary>
        /// Returns the current level for item Vol scaled by 1/100000 and reports its table index in
        /// pos1. When bHWAction is false, or SystemInfor disables the item, no hardware is touched:
        /// pos1 stays 0 and the cached m_* value from an earlier read is returned. A code that has
        /// no table entry gives pos1 = -1 and also leaves the cache unchanged.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float fV = 0.0f;
            // pos1 is reset first so callers never see a stale index from an earlier call when the
            // selected case skips the hardware read.
            pos1 = 0;
            byte nV = 0x00;
            List<string> sReaded = new List<string>();
            string sV = "";
            bool bOk = false;
            // The case labels are plain integers that buildRefVolTable2 and setVol also rely on;
            // case 11 in particular is called by number from both.
            switch (Vol)
            {
                // Ring ratio source order: an INI "Ring" value wins, then the BIOS "Ring Ratio"
                // text; a failed or unparsable BIOS read becomes -1, which then matches no
                // RingRatio entry.
                case 3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Ring_ratio, 0) != "")
                    {
                        // A whitespace-only INI value counts as absent. A non-numeric INI value
                        // reaches Convert.ToInt16 outside any try block, and that throws out of
                        // getVol.
                        sV = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(sV))
                        {
                            sV = Class_MSIBIOSDataService.GetBIOS(ref sReaded, "Ring Ratio", ref bOk);
                            if (bOk)
                            {
                                try
                                {
                                    // StringToInt failures are caught here only, so a bad BIOS
                                    // string turns into -1 rather than an exception.
                                    fV = Class_LogMessage.StringToInt(sV);
                                }
                                catch (Exception)
                                {
                                    fV = -1;
                                }
                            }
                            else
                                fV = -1;
                        }
                        else
                            fV = Convert.ToInt16(sV);
                        // pos1 becomes the position of the ratio in RingRatio, or -1 when the
                        // ratio is not listed.
                        pos1 = vt.RingRatio.IndexOf(fV);
                    }
                    // For this item the returned number is the index, not a level. Index 12 comes
                    // back as 12/100000 = 0.00012, and the skipped path gives 0.
                    fV = pos1;

                    break;
                case 6:
                    // CPU core voltage: once setVol has written CPU=on to the INI, the BIOS is
                    // skipped and the level comes from getVCoreOffset() instead.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vcore, 0) != "")
                    {
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            sV = Class_MSIBIOSDataService.GetBIOS(ref sReaded, "CPU Core Voltage", ref bOk);
                            // The fallback lookup passes the label with a trailing space plus the
                            // "Overclocking" section; both lookups share sReaded.
                            if (!bOk) sV = Class_MSIBIOSDataService.GetBIOSC(ref sReaded, "CPU Core Voltage ", "Overclocking", ref bOk, "", "");
                            if (bOk)
                            {
                                try
                                {
                                    int nV1 = (int)(Class_LogMessage.StringToInt(sV));
                                    // A positive BIOS number is scaled by 100 to match table
                                    // units, so "1200" becomes 120000. Zero or negative, like a
                                    // parse exception, falls back to getVCoreOffset().
                                    m_Vol1 = nV1 > 0 ? nV1 * 100 : getVCoreOffset();
                                }
                                catch (Exception)
                                {
                                    m_Vol1 = getVCoreOffset();
                                }
                            }
                            else
                                m_Vol1 = getVCoreOffset();
                        }
                        else
                            m_Vol1 = (int)getVCoreOffset();

                        // Snaps the raw level to the Vol1 entry with the smallest
                        // GetVoltageDiscount key against it; OrderBy is stable, so ties keep the
                        // earlier entry. First() throws if Vol1 is empty, but this branch runs
                        // only under the same SystemInfor check that buildTable uses before
                        // filling Vol1.
                        pos1 = vt.Vol1.IndexOf((int)(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First()));
                        // Replaces the raw reading with the snapped table value, so the cache
                        // always holds an exact table entry.
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[(int)pos1];
                    }

                    // Returned even when the branch above is skipped, so this reports the last
                    // cached level.
                    fV = m_Vol1;

                    break;
                case 7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vccgt, 0) != "")
                    {

                        // The register reading is scaled by 100 into table units and then snapped
                        // to the nearest Vol2 entry, the same way Vcore is handled.
                        m_Vol2 = pv3203.getVolReg((byte)(0x20)) * 100;

                        m_Vol2 = vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First();

                        // Since m_Vol2 now comes from Vol2 itself, IndexOf finds it unless Vol2
                        // holds duplicates.
                        pos1 = vt.Vol2.IndexOf(m_Vol2);
                    }

                    fV = m_Vol2;

                    break;
                case 8:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VccIOA_OC, 0) != "")
                    {
                        // Pattern for the register-backed items: read one byte from a device and
                        // port, normalise it, look up its index in the code list, and copy the
                        // matching level into the cache.
                        nV = Convert.ToByte(Class_MSISMBService.ByteRead((byte)(0x20), 0x02));
                        // No code list of this shape contains 0x80; its low segment starts at 129.
                        // A raw 0x80 is therefore folded onto 0x00, which is the base entry, as
                        // getVolDefault also assumes.
                        if (nV == 0x80)
                            nV = 0x00;

                        // Worked lookup: code 0 is index 35 and gives 95000; code 130 is index 33
                        // and gives 93000; an unlisted code gives -1.
                        pos1 = vt.Vol3ToSMBVal.IndexOf(nV);
                        // The range check keeps a -1 from IndexOf from indexing the list; the
                        // previous m_Vol3 is kept instead.
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[(int)pos1];
                    }

                    fV = m_Vol3;

                    break;
                case 9:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VccIOD_OC, 0) != "")
                    {
                        // Same pattern as the case above on device 0x2A port 0x02 with the Vol4
                        // tables, where code 0 maps to 100000.
                        nV = Convert.ToByte(Class_MSISMBService.ByteRead((byte)(0x2A), 0x02));
                        if (nV == 0x80)
                            nV = 0x00;

                        pos1 = vt.Vol4ToSMBVal.IndexOf(nV);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[(int)pos1];
                    }

                    fV = m_Vol4;

                    break;
                case 10:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VccSA_OC, 0) != "")
                    {
                        // Device 0x26 port 0x03 with the Vol5 tables: codes 188..129 give
                        // 60000..119000 and codes 0..30 give 120000..150000.
                        nV = Convert.ToByte(Class_MSISMBService.ByteRead((byte)(0x26), 0x03));
                        if (nV == 0x80)
                            nV = 0x00;

                        pos1 = vt.Vol5ToSMBVal.IndexOf(nV);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[(int)pos1];
                    }

                    fV = m_Vol5;

                    break;
                case 11:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE, 0) != "")
                    {
                        // Device 0x26 port 0x01 with the Vol6 tables. buildRefVolTable2 and setVol
                        // call this case by number to find the current DRAM index.
                        nV = Convert.ToByte(Class_MSISMBService.ByteRead((byte)(0x26), 0x01));
                        if (nV == 0x80)
                            nV = 0x00;

                        pos1 = vt.Vol6ToSMBVal.IndexOf(nV);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[(int)pos1];
                    }

                    fV = m_Vol6;

                    break;
                case 17:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_Channel_A, 0) != "")
                    {
                        // Device 0x28 port 0x03 with the DDRRef tables, where code 0 maps to
                        // 250000 and 129 maps to 249000.
                        nV = Convert.ToByte(Class_MSISMBService.ByteRead((byte)(0x28), 0x03));
                        if (nV == 0x80)
                            nV = 0x00;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(nV);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[(int)pos1];
                    }

                    fV = m_RefVol1;

                    break;
                case 18:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_Control_A, 0) != "")
                    {
                        nV = Convert.ToByte(Class_MSISMBService.ByteRead((byte)(0x28), 0x01));
                        // The fold is reversed here, 0x00 to 0x80, because DDRRef2's codes start
                        // at 1 and include 128 but never 0. A zero read is resolved to the 128
                        // entry, matching setVol, which writes that entry as 0x00.
                        if (nV == 0x00)
                            nV = 0x80;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(nV);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[(int)pos1];
                    }

                    fV = m_RefVol2;

                    break;
                case 19:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_Control_B, 0) != "")
                    {
                        // Port 0x02 on device 0x28 is decoded with the same DDRRef2 tables as port
                        // 0x01, so both items share one code-to-level map but keep separate
                        // caches.
                        nV = Convert.ToByte(Class_MSISMBService.ByteRead((byte)(0x28), 0x02));
                        if (nV == 0x00)
                            nV = 0x80;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(nV);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[(int)pos1];
                    }

                    fV = m_RefVol3;

                    break;
                case 20:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_Data_A, 0) != "")
                    {
                        // Device 0x2A port 0x01 with the DDRRef4 tables, which match Vol4:
                        // 168..129 give 60000..99000 and 0..100 give 100000..200000.
                        nV = Convert.ToByte(Class_MSISMBService.ByteRead((byte)(0x2A), 0x01));
                        if (nV == 0x80)
                            nV = 0x00;

                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(nV);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[(int)pos1];
                    }

                    fV = m_RefVol4;

                    break;
                case 21:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VccGT_OC, 0) != "")
                    {
                        // GT voltage follows the same path as CPU core voltage in case 6, with the
                        // INI key "GPU", BIOS label "CPU GT Voltage" and getGTOffset() as the
                        // fallback. DDRRef5 is built like Vol1, with -1 first and 60000..152000 in
                        // 500 steps.
                        if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                        {
                            sV = Class_MSIBIOSDataService.GetBIOS(ref sReaded, "CPU GT Voltage", ref bOk);
                            if (!bOk) sV = Class_MSIBIOSDataService.GetBIOSC(ref sReaded, "CPU GT Voltage ", "Overclocking", ref bOk, "false", "");
                            if (bOk)
                            {
                                try
                                {
                                    int nV1 = (int)(Class_LogMessage.StringToInt(sV));
                                    // A parsed "1000" becomes 100000, which is the value
                                    // getVolDefault picks as the GT default.
                                    m_RefVol5 = nV1 > 0 ? nV1 * 100 : getGTOffset();
                                }
                                catch (Exception)
                                {
                                    m_RefVol5 = getGTOffset();
                                }
                            }
                            else
                                m_RefVol5 = getGTOffset();
                        }
                        else
                            m_RefVol5 = (int)getGTOffset();

                        // Snaps to the nearest DDRRef5 entry by GetVoltageDiscount and then stores
                        // that entry, so m_RefVol5 always ends up as a table value.
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[(int)pos1];
                    }

                    fV = m_RefVol5;

                    break;
                case 22:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_Data_C, 0) != "")
                    {
                        // Device 0x2A port 0x03 read through the DDRRef6 tables; case 25 reads the
                        // same register through DDRRef9.
                        nV = Convert.ToByte(Class_MSISMBService.ByteRead((byte)(0x2A), 0x03));
                        if (nV == 0x80)
                            nV = 0x00;

                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(nV);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[(int)pos1];

                    }

                    fV = m_RefVol6;

                    break;
                case 23:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VccSTG_CPU, 0) != "")
                    {
                        nV = Convert.ToByte(Class_MSISMBService.ByteRead((byte)(0x26), 0x02));
                        // DDRRef7 holds only codes 128..163, so zero is folded to 0x80. That lands
                        // on index 0, the 105000 entry, and is the reverse of setVol's
                        // 0x80-to-0x00 write.
                        if (nV == 0x00)
                            nV = 0x80;

                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(nV);

                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[(int)pos1];
                    }

                    fV = m_RefVol7;

                    break;
                case 24:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_Data_B, 0) != "")
                    {
                        // Device 0x20 port 0x03 with the DDRRef8 tables, built like Vol4.
                        nV = Convert.ToByte(Class_MSISMBService.ByteRead((byte)(0x20), 0x03));
                        if (nV == 0x80)
                            nV = 0x00;

                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(nV);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[(int)pos1];
                    }

                    fV = m_RefVol8;

                    break;
                case 25:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_Data_D, 0) != "")
                    {
                        // Same register as case 22, decoded with DDRRef9, which is built like Vol3
                        // (code 0 maps to 95000), so the two items can report different levels for
                        // one byte.
                        nV = Convert.ToByte(Class_MSISMBService.ByteRead((byte)(0x2A), 0x03));
                        if (nV == 0x80)
                            nV = 0x00;

                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(nV);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                            m_RefVol9 = vt.DDRRef9[(int)pos1];
                    }
                    fV = m_RefVol9;
                    break;
                case 26:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VccSTG_GPU, 0) != "")
                    {
                        // Device 0x26 port 0x01, the register case 11 also reads, decoded with
                        // DDRRef10: 138..129 give 320000..329000 and 0..80 give 330000..410000.
                        nV = Convert.ToByte(Class_MSISMBService.ByteRead((byte)(0x26), 0x01));
                        if (nV == 0x80)
                            nV = 0x00;

                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(nV);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                            m_RefVol10 = vt.DDRRef10[pos1];
                    }
                    fV = m_RefVol10;

                    break;

                case 27:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VccIN_AUX, 0) != "")
                    {
                        // Offset items call getVolOffset with a slot number that is not in case
                        // order: 27→0, 28→2, 29→1, 30→3, 31→4, 32→5. setVol uses the same mapping,
                        // and changing one side without the other would read a different slot than
                        // the one written.
                        m_VolOffset1 = getVolOffset(0);
                        // This is an exact match, so an offset that is not a multiple of 100
                        // within 0..99000 gives pos1 = -1.
                        pos1 = vt.VolOffset1.IndexOf((int)(m_VolOffset1));
                    }
                    fV = m_VolOffset1;
                    break;
                case 28:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VccIN_AUX_OC, 0) != "")
                    {
                        m_VolOffset2 = (int)getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)((m_VolOffset2)));
                    }
                    fV = m_VolOffset2;
                    break;
                case 29:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCCSA, 0) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)(m_VolOffset3));
                    }
                    fV = m_VolOffset3;

                    break;
                case 30:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCC_IOC_CORE, 0) != "")
                    {
                        m_VolOffset4 = (int)getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)((m_VolOffset4)));
                    }
                    fV = m_VolOffset4;
                    break;
                case 31:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCCSA_OC, 0) != "")
                    {
                        m_VolOffset5 = (int)getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)((m_VolOffset5)));
                    }
                    fV = m_VolOffset5;
                    break;
                case 32:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCC_IOC_CORE_OC, 0) != "")
                    {
                        m_VolOffset6 = (int)getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)((m_VolOffset6)));
                    }
                    fV = m_VolOffset6;
                    break;
                case 42:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCC12, 0) != "")
                    {
                        // A single sensor read of channel 0x8B with no retry, unlike the cases
                        // below.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    fV = m_HWVol1 * 100f;
                    break;
                case 43:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE_SENSOR, 0) != "")
                    {
                        // Re-reads up to seven times (i = 0..6) and stops early on the first
                        // positive value. After the seventh read it stops regardless, so the cache
                        // can still hold zero or a negative reading.
                        for (int i = 0; ; i++)
                        {
                            // This channel's reading is doubled before it is cached; a reading of
                            // 600 is stored as 1200.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2f;
                            if (i > 5)
                                break;
                            if (m_HWVol2 > 0.0f)
                                break;
                        }
                    }
                    // Multiplying by 100 here and dividing by 100000 at the end means the caller
                    // gets the sensor value divided by 1000, so 1200 comes back as 1.2.
                    fV = m_HWVol2 * 100f;
                    break;
                case 44:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCCCore, 0) != "")
                    {
                        for (int i = 0; ; i++)
                        {
                            // Same retry loop on channel 0x86. Cases 47 and 48 read that same
                            // channel into their own caches.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5)
                                break;
                            if (m_HWVol3 > 0.0f)
                                break;
                        }
                    }
                    fV = m_HWVol3 * 100f;
                    break;
                case 45:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCCGT, 0) != "")
                    {
                        for (int i = 0; ; i++)
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                            if (i > 5)
                                break;
                            if (m_HWVol4 > 0.0f)
                                break;
                        }
                    }
                    fV = m_HWVol4 * 100f;
                    break;
                case 46:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCCIOA_SENSOR, 0) != "")
                    {
                        for (int i = 0; ; i++)
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (i > 5)
                                break;
                            if (m_HWVol5 > 0.0f)
                                break;
                        }
                    }
                    fV = m_HWVol5 * 100f;
                    break;
                case 47:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VccSA_SENSOR, 0) != "")
                    {
                        for (int i = 0; ; i++)
                        {
                            // Same channel as case 44 with the same retry; only the cache field
                            // and the SystemInfor gate differ.
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5)
                                break;
                            if (m_HWVol6 > 0.0f)
                                break;
                        }
                    }
                    fV = m_HWVol6 * 100f;
                    break;
                case 48:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCCIOD_SENSOR, 0) != "")
                    {
                        for (int i = 0; ; i++)
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5)
                                break;
                            if (m_HWVol7 > 0.0f)
                                break;
                        }
                    }
                    fV = m_HWVol7 * 100f;
                    break;
            }
            // Common exit: every cached level is divided by 100000, so a table entry of 120000
            // comes back as 1.2. Unmatched case numbers return 0 with pos1 = 0.
            float fV1 = fV / 100000f;
            return fV1;
        }

        /// <summary>
        /// Returns the table index of the item's default level, or -1 for an unmatched item or a
        /// default that is not in the table. Apart from the CPU ratio and GPU clock cases, the
        /// answer comes from the lookup tables alone, without touching hardware.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double index = -1.0;
            switch (Vol)
            {
                #region Vol
                case (int)SYSTEMINFOR.Ring_ratio:
                    {
                        // The ring ratio default is simply the first list position.
                        index = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.Multi:
                    {
                        int Max = 0, Min = 0;
                        // The default multiplier is the highest non-turbo ratio reported by the
                        // CPU service, located in Multiplier; it is -1 if that ratio is not
                        // listed.
                        Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref Max, ref Min);
                        index = vt.Multiplier.IndexOf(Max);
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_CLOCK:
                    if (SystemInfor((int)SYSTEMINFOR.GPUOC, 0) != "")
                    {
                        int nIndex = 0;
                        {
                            // The current GPU ratio is read from a fixed memory address and
                            // returned as its index in GPURatio, not as the ratio itself.
                            nIndex = Convert.ToInt32(Class_PELRAVELCommService.readMemory(0xFED15998));
                            index = Convert.ToDouble(vt.GPURatio.IndexOf(nIndex));
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.Vcore:
                    {
                        // When Vol1 starts with its -1 entry, as buildVolTable1 makes it, the
                        // target becomes -1 and the default index is 0. The 120000 target is used
                        // only for a table without that leading entry.
                        long nvid = 120000;
                        if (vt.Vol1[0] < 0)
                            nvid = -1;
                        index = vt.Vol1.IndexOf(nvid);
                    }
                    break;
                case (int)SYSTEMINFOR.Vccgt:
                    {
                        // Vol2 starts at 60000, so the 105000 target stays and resolves to index
                        // (105000 - 60000) / 1000 = 45.
                        long nvid = 105000;
                        if (vt.Vol2[0] < 0)
                            nvid = -1;
                        index = vt.Vol2.IndexOf(nvid);
                    }
                    break;
                case (int)SYSTEMINFOR.VccIOA_OC:
                    // Defaults for the register-backed tables are the entry whose code is zero,
                    // which is the base of the upward segment. For Vol3 that is index 35 at 95000.
                    index = vt.Vol3ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.VccIOD_OC:
                    index = vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.VccSA_OC:
                    index = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                    index = vt.Vol6ToSMBVal.IndexOf(0x00);
                    break;

                case (int)SYSTEMINFOR.DRAM_Channel_A:
                    index = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.DRAM_Control_A:
                    // DDRRef2 has no zero code; 0x80 is its base entry, and setVol writes it to
                    // the device as 0x00.
                    index = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.DRAM_Control_B:
                    index = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.DRAM_Data_A:
                    index = vt.DDRRef4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.VccGT_OC:
                    {
                        long nvid = 100000;
                        // Same leading -1 rule as Vcore, since DDRRef5 is built the same way as
                        // Vol1, so the default is index 0.
                        if (vt.DDRRef5[0] < 0)
                            nvid = -1;
                        index = vt.DDRRef5.IndexOf(nvid); ;
                    }
                    break;
                case (int)SYSTEMINFOR.DRAM_Data_C:
                    index = vt.DDRRef6ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.VccSTG_CPU:
                    // DDRRef7 starts at code 128, so 0x80 is index 0, the 105000 entry.
                    index = vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.DRAM_Data_B:
                    index = vt.DDRRef8ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.DRAM_Data_D:
                    index = vt.DDRRef9ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.VccSTG_GPU:
                    index = vt.DDRRef10ToSMBVal.IndexOf(0x00);
                    break;

                case (int)SYSTEMINFOR.VccIN_AUX:
                case (int)SYSTEMINFOR.VccIN_AUX_OC:
                case (int)SYSTEMINFOR.VCCSA:
                case (int)SYSTEMINFOR.VCC_IOC_CORE:
                case (int)SYSTEMINFOR.VCCSA_OC:
                case (int)SYSTEMINFOR.VCC_IOC_CORE_OC:
                    // All six offset tables have the same shape, so looking up zero in VolOffset2
                    // gives index 0 for any of them.
                    index = vt.VolOffset2.IndexOf(0);
                    break;
                    #endregion
            }
            return index;
        }

        /// <summary>
        /// Reports whether the entry at pos in the item's table reaches the warning limit; pos must
        /// be a valid index into that table. An unlisted Vtype returns false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bolB = false;
            switch (Vtype)
            {

                case (int)VTYPE.vFsb:
                    // FSB is the only type checked against both bounds; every other type is
                    // checked only against its upper limit, with >=.
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        bolB = true;
                    break;
                case (int)VTYPE.CPU:
                    // With Vol1's layout, pos 153 (136000) and above warn, and pos 0, the -1
                    // entry, never does.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bolB = true;
                    break;
                case (int)VTYPE.Vgt:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bolB = true;
                    break;
                case (int)VTYPE.SA:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bolB = true;
                    break;
                case (int)VTYPE.pVol4:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bolB = true;
                    break;
                case (int)VTYPE.pVol5:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bolB = true;
                    break;
                case (int)VTYPE.pVol6:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bolB = true;
                    break;
                case (int)VTYPE.DDR_A:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bolB = true;
                    break;
                // DDR_C and DDR_D share the DDRRef2 table and its 81000 limit, matching getVol's
                // shared decoding of both ports.
                case (int)VTYPE.DDR_C:
                case (int)VTYPE.DDR_D:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bolB = true;
                    break;
                case (int)VTYPE.DDR_B:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        bolB = true;
                    break;
                case (int)VTYPE.pVol5_1:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        bolB = true;
                    break;
                case (int)VTYPE.DDR_F:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        bolB = true;
                    break;
                case (int)VTYPE.pVol6_1:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        bolB = true;
                    break;
                case (int)VTYPE.DDR_E:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        bolB = true;
                    break;

                // Both aux types are checked against VolOffset2 and its 5000 limit, that is pos 50
                // and up.
                case (int)VTYPE.VCCIN_AUX:
                case (int)VTYPE.VCCIN_AUX_OC:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        bolB = true;
                    break;
                case (int)VTYPE.VCCSA:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        bolB = true;
                    break;
                // Three types share VolOffset4's 20000 limit, so pos 200 and above warns for each
                // of them.
                case (int)VTYPE.VCC_IOC_CORE:
                case (int)VTYPE.VCCSA_OC:
                case (int)VTYPE.VCC_IOC_CORE_OC:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bolB = true;
                    break;
            }
            // Switch values are VTYPE numbers, not SYSTEMINFOR numbers; mixing the two enums
            // silently falls through to false.
            return bolB;

        }

        /// <summary>
        /// get min/ max warning index of voltage value in table
        /// </summary>
        /// <param name="Vtype"></param>
        /// <param name="minIndex"></param>
        /// <param name="maxIndex"></param>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            // Every non-FSB branch below takes the table entry that GetVoltageDiscount ranks
            // closest to the type's upper limit, uses its index as maxIndex, and always sets
            // minIndex to 0. The local bChk flag plays no part in the result.
            switch (Vtype)
            {
                case (int)VTYPE.vFsb:
                    // Each FSB bound falls back when its value is not listed: the lower one to
                    // index 0 and the upper one to the last index.
                    minIndex = vt.FSB.IndexOf((int)(VOLTAGE_THRESHOLD.FSB_Lower)) > -1 ? vt.FSB.IndexOf((int)(VOLTAGE_THRESHOLD.FSB_Lower)) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)(VOLTAGE_THRESHOLD.FSB_Upper)) : vt.FSB.Count() - 1;
                    break;
                case (int)VTYPE.CPU:
                    {
                        bool bChk = true;
                        // The chosen entry is turned into text and parsed back into a whole
                        // number, so pos is the entry's own value and IndexOf finds its first
                        // occurrence.
                        string sf = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)(VOLTAGE_THRESHOLD.Vol1_Upper), p)).First().ToString();
                        int pos = (int)Convert.ToDouble(sf);
                        // If the ranked value is somehow absent, maxIndex becomes 0; for the
                        // offset types below the fallback is the last index instead.
                        if (vt.Vol1.IndexOf(pos) > -1)
                            maxIndex = vt.Vol1.IndexOf(pos);
                        else
                            maxIndex = 0;
                        bChk = false;

                        // The lower warning index is always 0 here, even though Vol1 index 0 is
                        // the -1 entry.
                        minIndex = 0;
                    }

                    break;
                case (int)VTYPE.Vgt:
                    {
                        bool bChk = true;
                        // The literal 121000 is the same number as Vol2_Upper; Vol2 steps by 1000
                        // from 60000, so an exact match sits at index 61.
                        double nf = vt.Vol2.OrderBy(p => GetVoltageDiscount(121000, p)).First();
                        int pos = (int)(nf);
                        if (vt.Vol2.IndexOf(pos) > -1)
                            maxIndex = vt.Vol2.IndexOf(pos);
                        else
                            maxIndex = 0;
                        bChk = false;
                        minIndex = 0;
                    }

                    break;
                case (int)VTYPE.SA:
                    {
                        bool bChk = true;
                        // Vol3 holds 116000 at index 56: codes 0..105 start at index 35 with 95000
                        // and rise by 1000 per index.
                        long nf = vt.Vol3.OrderBy(p => GetVoltageDiscount((int)(VOLTAGE_THRESHOLD.Vol3_Upper), p)).First();
                        int pos = (int)(nf);
                        if (vt.Vol3.IndexOf(pos) > -1)
                            maxIndex = vt.Vol3.IndexOf(pos);
                        else
                            maxIndex = 0;
                        bChk = false;
                        minIndex = 0;
                    }
                    break;
                case (int)VTYPE.pVol4:
                    {
                        bool bChk = true;
                        long f = vt.Vol4.OrderBy(p => GetVoltageDiscount((int)(VOLTAGE_THRESHOLD.Vol4_Upper), p)).First();
                        int pos = (int)(f);
                        if (vt.Vol4.IndexOf(pos) > -1)
                            maxIndex = vt.Vol4.IndexOf(pos);
                        else
                            maxIndex = 0;
                        bChk = false;
                        minIndex = 0;

                    }
                    break;
                case (int)VTYPE.pVol5:
                    {
                        bool bChk = true;
                        long f = vt.Vol5.OrderBy(p => GetVoltageDiscount((int)(VOLTAGE_THRESHOLD.Vol5_Upper), p)).First();
                        int pos = (int)(f);
                        if (vt.Vol5.IndexOf(pos) > -1)
                            maxIndex = vt.Vol5.IndexOf(pos);
                        else
                            maxIndex = 0;
                        bChk = false;
                        minIndex = 0;
                    }
                    break;
                case (int)VTYPE.pVol6:
                    {
                        bool bChk = true;
                        long f = vt.Vol6.OrderBy(p => GetVoltageDiscount((int)(VOLTAGE_THRESHOLD.Vol6_Upper), p)).First();
                        int pos = (int)(f);
                        if (vt.Vol6.IndexOf(pos) > -1)
                            maxIndex = vt.Vol6.IndexOf(pos);
                        else
                            maxIndex = 0;
                        bChk = false;
                        minIndex = 0;
                    }
                    break;
                case (int)VTYPE.DDR_A:
                    {
                        bool bChk = true;
                        // DDRRef holds 281000 at index 126 + 31 = 157.
                        long f = vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)(VOLTAGE_THRESHOLD.RefVol_Upper), p)).First();
                        int pos = (int)(f);
                        if (vt.DDRRef.IndexOf(pos) > -1)
                            maxIndex = vt.DDRRef.IndexOf(pos);
                        else
                            maxIndex = 0;
                        bChk = false;
                        minIndex = 0;
                    }
                    break;
                case (int)VTYPE.DDR_C:
                case (int)VTYPE.DDR_D:
                    {
                        bool bChk = true;
                        // DDRRef2 entries depend on the DRAM level read when the table was built,
                        // so this index can move whenever buildRefVolTable2 rebuilds the list.
                        long f = vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)(VOLTAGE_THRESHOLD.RefVol2_Upper), p)).First();
                        int pos = (int)(f);
                        if (vt.DDRRef2.IndexOf(pos) > -1)
                            maxIndex = vt.DDRRef2.IndexOf(pos);
                        else
                            maxIndex = 0;
                        bChk = false;
                        minIndex = 0;
                    }
                    break;
                case (int)VTYPE.DDR_B:
                    {
                        bool bChk = true;
                        long f = vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)(VOLTAGE_THRESHOLD.RefVol4_Upper), p)).First();
                        int pos = (int)(f);
                        if (vt.DDRRef4.IndexOf(pos) > -1)
                            maxIndex = vt.DDRRef4.IndexOf(pos);
                        else
                            maxIndex = 0;
                        bChk = false;
                        minIndex = 0;
                    }
                    break;
                case (int)VTYPE.pVol5_1:
                    {
                        bool bChk = true;
                        long f = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)(VOLTAGE_THRESHOLD.RefVol5_Upper), p)).First();
                        int pos = (int)(f);
                        if (vt.DDRRef5.IndexOf(pos) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(pos);
                        else
                            maxIndex = 0;
                        bChk = false;
                        minIndex = 0;
                    }
                    break;
                case (int)VTYPE.DDR_F:
                    {
                        bool bChk = true;
                        long f = vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)(VOLTAGE_THRESHOLD.RefVol6_Upper), p)).First();
                        int pos = (int)(f);
                        if (vt.DDRRef6.IndexOf(pos) > -1)
                            maxIndex = vt.DDRRef6.IndexOf(pos);
                        else
                            maxIndex = 0;
                        bChk = false;
                        minIndex = 0;
                    }
                    break;
                case (int)VTYPE.pVol6_1:
                    {
                        bool bChk = true;
                        long f = vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)(VOLTAGE_THRESHOLD.RefVol7_Upper), p)).First();
                        int pos = (int)(f);
                        if (vt.DDRRef7.IndexOf(pos) > -1)
                            maxIndex = vt.DDRRef7.IndexOf(pos);
                        else
                            maxIndex = 0;
                        bChk = false;
                        minIndex = 0;
                    }
                    break;
                case (int)VTYPE.DDR_E:
                    {
                        bool bChk = true;
                        long f = vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)(VOLTAGE_THRESHOLD.RefVol8_Upper), p)).First();
                        int pos = (int)(f);
                        if (vt.DDRRef8.IndexOf(pos) > -1)
                            maxIndex = vt.DDRRef8.IndexOf(pos);
                        else
                            maxIndex = 0;
                        bChk = false;
                        minIndex = 0;
                    }
                    break;
                case (int)VTYPE.VCCIN_AUX:
                case (int)VTYPE.VCCIN_AUX_OC:
                    {
                        bool bChk = true;
                        // The aux types rank against VolOffset1 and VolOffset1_Upper, while
                        // IsWarningLevel checks VolOffset2; both tables and limits have identical
                        // values, so they agree.
                        long f = vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)(VOLTAGE_THRESHOLD.VolOffset1_Upper), p)).First();
                        int pos = (int)(f);
                        // Offsets fall back to the top index rather than 0 when no match exists.
                        if (vt.VolOffset1.IndexOf(pos) > -1)
                            maxIndex = vt.VolOffset1.IndexOf(pos);
                        else
                            maxIndex = vt.VolOffset1.Count - 1;
                        bChk = false;
                        minIndex = 0;
                    }
                    break;
                case (int)VTYPE.VCCSA:
                    {
                        bool bChk = true;
                        // The 10000 limit gives index 100 in the 0..99000 offset list.
                        long f = vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)(VOLTAGE_THRESHOLD.VolOffset3_Upper), p)).First();
                        int pos = (int)(f);
                        if (vt.VolOffset3.IndexOf(pos) > -1)
                            maxIndex = vt.VolOffset3.IndexOf(pos);
                        else
                            maxIndex = vt.VolOffset3.Count - 1;
                        bChk = false;
                        minIndex = 0;
                    }
                    break;
                case (int)VTYPE.VCC_IOC_CORE:
                case (int)VTYPE.VCCSA_OC:
                case (int)VTYPE.VCC_IOC_CORE_OC:
                    {
                        bool bChk = true;
                        // Three types share VolOffset4's limit of 20000, which is index 200.
                        long f = vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)(VOLTAGE_THRESHOLD.VolOffset4_Upper), p)).First();
                        int pos = (int)(f);
                        if (vt.VolOffset4.IndexOf(pos) > -1)
                            maxIndex = vt.VolOffset4.IndexOf(pos);
                        else
                            maxIndex = vt.VolOffset4.Count - 1;
                        bChk = false;
                        minIndex = 0;
                    }
                    break;
            }

        }
        /// <summary>
        /// Fills Vol1 with a leading -1 entry followed by 60000 to 152000 in 500 steps, 186 entries
        /// in all.
        /// </summary>
        private void buildVolTable1()
        {
            long offset = 60000;
            long max = 152000;
            long TmepVal = 0;
            int i = 0;
            // The -1 entry is the one getVolDefault selects for Vcore, and IsWarningLevel never
            // flags it.
            vt.Vol1.Add(-1);
            do
            {
                // The loop ends only when the value equals max exactly, so (max - offset) must
                // stay a multiple of the step or the loop never terminates: 92000 / 500 = 184
                // steps here.
                TmepVal = offset + 500 * i++;
                vt.Vol1.Add(TmepVal);
            } while (TmepVal != max);
        }

        /// <summary>
        /// Fills Vol2 with 60000 to 200000 in 1000 steps, 141 entries with no -1 entry; the same
        /// exact-end rule applies.
        /// </summary>
        private void buildVolTable2()
        {
            long offset = 60000;
            long max = 200000;
            long TmepVal = 0;
            int i = 0;

            do
            {
                TmepVal = offset + 1000 * i++;
                vt.Vol2.Add(TmepVal);
            } while (TmepVal != max);

        }

        /// <summary>
        /// Builds the code list and level list in step so that index k of one pairs with index k of
        /// the other. Codes 163 down to 129 give 60000 up to 94000, then codes 0 to 105 give 95000
        /// up to 200000, 141 entries in all. A code of 128+k therefore means k steps below the
        /// 95000 base.
        /// </summary>
        private void buildVolTable3()
        {
            #region dynamic
            int nMax = 163;
            for (int i = nMax; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                // 34000 / (-34) is -1000 in integer arithmetic, so this is 60000 + (163 - i) *
                // 1000; for i = 130 it gives 93000.
                vt.Vol3.Add(60000 + Math.Abs((i - nMax) * (34000 / (-34))));
            }
            for (int i = 0; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                // 105000 / 105 is 1000, so code i maps to 95000 + i * 1000; code 105 gives 200000.
                vt.Vol3.Add(95000 + Math.Abs(i * (105000 / 105)));
            }
            #endregion
        }

        /// <summary>
        /// Same scheme with base 100000: codes 168..129 give 60000..99000 and codes 0..100 give
        /// 100000..200000, 141 entries.
        /// </summary>
        private void buildVolTable4()
        {
            #region dynamic
            int nMax = 168;
            for (int i = nMax; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + Math.Abs((i - nMax) * (39000 / (-39))));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + Math.Abs(i * (100000 / 100)));
            }
            #endregion

        }

        /// <summary>
        /// Base 120000: codes 188..129 give 60000..119000 and codes 0..30 give 120000..150000, 91
        /// entries.
        /// </summary>
        private void buildVolTable5()
        {
            #region dynamic
            int nMax = 188;
            for (int i = nMax; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + Math.Abs((i - nMax) * (59000 / (-59))));
            }
            for (int i = 0; i <= 30; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + Math.Abs(i * (30000 / 30)));
            }
            #endregion
        }

        /// <summary>
        /// Like the previous table but with codes 0..100 reaching 220000, 161 entries.
        /// buildRefVolTable2 halves a value taken from this list.
        /// </summary>
        private void buildVolTable6()
        {
            #region dynamic
            int nMax = 188;
            for (int i = nMax; i >= 129; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(60000 + Math.Abs((i - nMax) * (59000 / (-59))));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(120000 + Math.Abs(i * (100000 / 100)));
            }
            #endregion

        }

        /// <summary>
        /// Offset tables pair code i with level i*100 for i = 0..990 (0x3DE). The six builders are
        /// identical, so any offset value from 0 to 99000 in steps of 100 has an exact entry.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 0x3DE; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100);
            }
        }

        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 0x3DE; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100);
            }
        }

        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 0x3DE; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100);
            }
        }

        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 0x3DE; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100);
            }
        }
        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 0x3DE; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100);
            }
        }
        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 0x3DE; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
            }
        }

        /// <summary>
        /// Builds the table or list for one SYSTEMINFOR value. Most voltage tables are built only
        /// when SystemInfor reports the item as available, which is the same check getVol and
        /// setVol apply before touching those tables. Unlisted values do nothing.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.CPU_CLOCK:
                    // The CPU ratio tables are built only while empty, so a repeat call does not
                    // append a second copy; BCLK has no such check.
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.Ring_ratio:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.Multi:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.BCLK:
                    // The FSB table is rebuilt by the CPU object each time this case runs.
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.Vcore:
                    // For this board SystemInfor returns non-empty for Vcore only when sMB
                    // contains "Z3", so Vol1 stays empty otherwise.
                    if (SystemInfor((int)SYSTEMINFOR.Vcore, 0) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.Vccgt:
                    if (SystemInfor((int)SYSTEMINFOR.Vccgt, 0) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.VccIOA_OC:
                    if (SystemInfor((int)SYSTEMINFOR.VccIOA_OC, 0) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.VccIOD_OC:
                    if (SystemInfor((int)SYSTEMINFOR.VccIOD_OC, 0) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.VccSA_OC:
                    if (SystemInfor((int)SYSTEMINFOR.VccSA_OC, 0) != "")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE, 0) != "")
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.DRAM_Channel_A:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_Channel_A, 0) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.DRAM_Control_A:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_Control_A, 0) != "")
                        buildRefVolTable2();
                    break;
                case (int)SYSTEMINFOR.DRAM_Control_B:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_Control_B, 0) != "")
                        buildRefVolTable3();
                    break;
                case (int)SYSTEMINFOR.DRAM_Data_A:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_Data_A, 0) != "")
                        buildRefVolTable4();
                    break;
                case (int)SYSTEMINFOR.VccGT_OC:
                    if (SystemInfor((int)SYSTEMINFOR.VccGT_OC, 0) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.DRAM_Data_C:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_Data_C, 0) != "")
                        buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.VccSTG_CPU:
                    if (SystemInfor((int)SYSTEMINFOR.VccSTG_CPU, 0) != "")
                        buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.DRAM_Data_B:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_Data_B, 0) != "")
                        buildRefVolTable8();
                    break;
                case (int)SYSTEMINFOR.DRAM_Data_D:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_Data_D, 0) != "")
                        buildRefVolTable9();
                    break;
                case (int)SYSTEMINFOR.VccSTG_GPU:
                    if (SystemInfor((int)SYSTEMINFOR.VccSTG_GPU, 0) != "")
                        buildRefVolTable10();
                    break;

                case (int)SYSTEMINFOR.VccIN_AUX:
                    if (SystemInfor((int)SYSTEMINFOR.VccIN_AUX, 0) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.VccIN_AUX_OC:
                    if (SystemInfor((int)SYSTEMINFOR.VccIN_AUX_OC, 0) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.VCCSA:
                    if (SystemInfor((int)SYSTEMINFOR.VCCSA, 0) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.VCC_IOC_CORE:
                    if (SystemInfor((int)SYSTEMINFOR.VCC_IOC_CORE, 0) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.VCCSA_OC:
                    if (SystemInfor((int)SYSTEMINFOR.VCCSA_OC, 0) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.VCC_IOC_CORE_OC:
                    if (SystemInfor((int)SYSTEMINFOR.VCC_IOC_CORE_OC, 0) != "")
                        buildVolOffsetTable6();
                    break;
                case (int)SYSTEMINFOR.FAN_THRESHOLD:
                    string sT;
                    // Adds 50 thresholds from "100 rpm" to "5000 rpm" in 100 rpm steps.
                    for (int i = 1; i <= 50; i++)
                    {
                        sT = i * 100 + " rpm";
                        csFanThreshold.Add(sT);
                    }
                    break;
                case (int)SYSTEMINFOR.CPUFAN_CTL:
                case (int)SYSTEMINFOR.SYSFAN_CTL:
                    // Both fan-control cases append the same four percentage strings to the one
                    // csFanCtl list.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// Codes 254..129 give 124000..249000 (126 entries) and codes 0..127 give 250000..377000
        /// (128 entries). Code 0 sits at index 126, the getVolDefault choice.
        /// </summary>
        private void buildRefVolTable()
        {
            #region dynamic
            int nMax = 254;
            for (int i = nMax; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs((i - nMax) * (125000 / (-125))));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs(i * (127000 / 127)));
            }
            #endregion
        }

        /// <summary>
        /// Builds DDRRef2 around half of the current DRAM level, so this table depends on live
        /// hardware and not just on constants. The first segment runs from 12000 up to just under
        /// that midpoint using codes counting down to 1, and the second runs from the midpoint up
        /// to 123500 using codes counting up from 128.
        /// </summary>
        private void buildRefVolTable2()
        {
            #region dynamic
            int index = 0;
            // Reads the live DRAM register through getVol case 11; only the index written to index
            // is used, not the returned level.
            getVol(11, ref index, true);
            // The midpoint is half the DRAM entry: index 60 (120000) gives 60000. An unmatched
            // read (-1) also falls back to 60000.
            long vol_2xDDR = index >= 0 ? vt.Vol6[index] / 2 : 60000;
            long nBeginDDRRef2 = 1;

            // The top of the lower segment stops 500 short of the midpoint, so the 128 code alone
            // carries the midpoint itself.
            long vol_Max = vol_2xDDR - 500;
            long vol_Min = 123500;
            long vol_max_Vaule = 128;
            long vol_Natural = vol_2xDDR;


            // Clearing first makes a rebuild replace the list rather than append to it, unlike the
            // other builders.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // Number of 500-unit steps from 12000 up to vol_Max, plus one. For a 59500 top this is
            // 95 + 1 = 96, so codes 96..1 are produced.
            int nRefHPointStart = (int)(((vol_Max - 12000) / 500) + 1);
            int nRefHPoint = nRefHPointStart;
            for (long i = nRefHPoint; i >= nBeginDDRRef2; i--)
            {
                // Codes above 127 are capped at 127. A high DRAM level, such as 220000 giving a
                // midpoint of 110000 and a start of 196, therefore produces repeated 127 codes,
                // and IndexOf finds only the first of them.
                vt.DDRRef2ToSMBVal.Add((int)(i > 127 ? 127 : i));
                // Linear spread from 12000 at the start code to vol_Max at code 1. With a start of
                // 96 it is 12000 + (96 - i) * 500, so code 96 gives 12000 and code 1 gives 59500.
                // Across Vol6's range the divisor never reaches zero.
                vt.DDRRef2.Add((int)(12000 + Math.Abs((i - nRefHPointStart) * (vol_Max - 12000) / (nBeginDDRRef2 - nRefHPointStart))));
            }

            // The last code of the upper segment: 128 plus the number of 500-unit steps from the
            // midpoint to 123500. A 60000 midpoint gives 127 + 128 = 255.
            int nRefLPointStart = ((int)((vol_Min - vol_Natural) / 500) + (int)vol_max_Vaule);
            int nRefLPoint = (int)vol_max_Vaule;
            for (long i = nRefLPoint; i <= nRefLPointStart; i++)
            {
                // Codes are capped at 254, so with a 60000 midpoint both 254 and 255 write 254; a
                // read of 254 resolves to the earlier of the two entries.
                vt.DDRRef2ToSMBVal.Add((int)(i > 254 ? 254 : i));
                // Linear spread from the midpoint at code 128 up to 123500. With a 60000 midpoint
                // it is 60000 + (i - 128) * 500, so code 200 gives 96000.
                vt.DDRRef2.Add((int)(vol_Natural + Math.Abs((i - vol_max_Vaule) * (vol_Min - vol_Natural) / (nRefLPointStart - vol_max_Vaule))));
            }
            #endregion
        }

        /// <summary>
        /// Fixed version of the DDRRef2 layout for a 60000 midpoint: codes 96..1 give 12000..59500
        /// and codes 128..255 give 60000..123500, in 500 steps.
        /// </summary>
        private void buildRefVolTable3()
        {
            #region dynamic
            int nMax = 96;
            for (int i = nMax; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs((i - nMax) * (47500 / (-95))));
            }
            for (int i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs((i - 128) * (63500 / 127)));
            }
            #endregion
        }

        /// <summary>
        /// Same codes and levels as Vol4: 168..129 give 60000..99000 and 0..100 give
        /// 100000..200000.
        /// </summary>
        private void buildRefVolTable4()
        {
            #region dynamic
            int nMax = 168;
            for (int i = nMax; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + Math.Abs((i - nMax) * (39000 / (-39))));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + Math.Abs(i * (100000 / 100)));
            }
            #endregion
        }

        /// <summary>
        /// Same layout as Vol1: a leading -1 entry, then 60000 to 152000 in 500 steps. The equality
        /// loop relies on 92000 being a multiple of 500.
        /// </summary>
        private void buildRefVolTable5()
        {
            long offset = 60000;
            long max = 152000;
            long TmepVal = 0;
            int i = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                TmepVal = offset + 500 * i++;
                vt.DDRRef5.Add(TmepVal);
            } while (TmepVal != max);
        }

        /// <summary>
        /// Same layout as Vol4, feeding the register at device 0x2A port 0x03.
        /// </summary>
        private void buildRefVolTable6()
        {
            #region dynamic
            int nMax = 168;
            for (int i = nMax; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + Math.Abs((i - nMax) * (39000 / (-39))));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + Math.Abs(i * (100000 / 100)));
            }
            #endregion
        }

        /// <summary>
        /// Upward-only table: codes 128..163 give 105000..140000 in 1000 steps, 36 entries, with no
        /// zero code.
        /// </summary>
        private void buildRefVolTable7()
        {
            #region dynamic
            for (int i = 128; i <= 163; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(105000 + Math.Abs((i - 128) * (35000 / 35)));
            }
            #endregion
        }

        /// <summary>
        /// Same layout as Vol4, feeding device 0x20 port 0x03.
        /// </summary>
        private void buildRefVolTable8()
        {
            #region dynamic
            int nMax = 168;
            for (int i = nMax; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + Math.Abs((i - nMax) * (39000 / (-39))));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(100000 + Math.Abs(i * (100000 / 100)));
            }
            #endregion

        }

        /// <summary>
        /// Same layout as Vol3, with code 0 at 95000, decoding the register shared with DDRRef6.
        /// </summary>
        private void buildRefVolTable9()
        {
            #region dynamic
            int nMax = 163;
            for (int i = nMax; i >= 129; i--)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(60000 + Math.Abs((i - nMax) * (34000 / (-34))));
            }
            for (int i = 0; i <= 105; i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(95000 + Math.Abs(i * (105000 / 105)));
            }
            #endregion
        }

        /// <summary>
        /// Codes 138..129 give 320000..329000 and codes 0..80 give 330000..410000, 91 entries with
        /// code 0 at index 10.
        /// </summary>
        private void buildRefVolTable10()
        {
            #region dynamic
            int nMax = 138;
            for (int i = nMax; i >= 129; i--)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(320000 + Math.Abs((i - nMax) * (9000 / (-9))));
            }
            for (int i = 0; i <= 80; i++)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(330000 + Math.Abs(i * (80000 / 80)));
            }
            #endregion
        }

        /// <summary>
        /// Applies the table entry at pos for the item; pos must be a valid index into that item's
        /// table. Register-backed items write the code at pos, folding 0x80 to 0x00. Other items
        /// pass the level itself to a setter.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.Ring_ratio:
                    // RingRatio[pos] is passed as the multiplier value itself, not as its index.
                    if (SystemInfor((int)SYSTEMINFOR.Ring_ratio, 0) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;

                case (int)SYSTEMINFOR.Vcore:
                    if (SystemInfor((int)SYSTEMINFOR.Vcore, 0) != "")
                    {
                        // The same Vol1 value is applied as both the core level and the ring
                        // level. A -1 at pos 0 is passed on unchanged.
                        setVol1((int)vt.Vol1[pos]);
                        setRingVol((int)vt.Vol1[pos]);
                        // Marks the core level as user-set; getVol case 6 then takes it from
                        // getVCoreOffset() instead of the BIOS text.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case (int)SYSTEMINFOR.Vccgt:
                    if (SystemInfor((int)SYSTEMINFOR.Vccgt, 0) != "")
                        pv3203.setVolReg((byte)(0x20), (int)vt.Vol2[pos] / 100);
                    break;
                case (int)SYSTEMINFOR.VccIOA_OC:
                    if (SystemInfor((int)SYSTEMINFOR.VccIOA_OC, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)(0x20), 0x02, vt.Vol3ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VccIOD_OC:
                    if (SystemInfor((int)SYSTEMINFOR.VccIOD_OC, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)(0x2A), 0x02, vt.Vol4ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VccSA_OC:
                    if (SystemInfor((int)SYSTEMINFOR.VccSA_OC, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)(0x26), 0x03, vt.Vol5ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE, 0) != "")
                    {
                        // The current DRAM index is read back first so the level can be moved in
                        // bounded steps; an unmatched read (-1) makes it jump straight to pos in a
                        // single write.
                        int index = 0; getVol(11, ref index, true);
                        if (index < 0)
                            index = pos;
                        // Chooses the walking direction; when pos equals the current index, a
                        // single write of that same entry still happens.
                        if (pos >= index)
                        {
                            for (int i = index; ; )
                            {
                                // Advances at most five entries, 5000 units, per write and clamps
                                // the last step to pos. From index 60 to 72 it writes 65, 70 and
                                // then 72.
                                i = pos > i + 5 ? i + 5 : pos;
                                Class_MSISMBService.ByteWrite((byte)(0x26), 0x01, vt.Vol6ToSMBVal[(int)i] == 0x80 ? 0x00 : vt.Vol6ToSMBVal[(int)i]);
                                if (pos == i)
                                    break;
                            }
                        }
                        else
                        {
                            for (int i = index; ; )
                            {
                                // The downward walk mirrors the upward one: from index 72 to 60 it
                                // writes 67, 62 and then 60.
                                i = pos < i - 5 ? i - 5 : pos;
                                Class_MSISMBService.ByteWrite((byte)(0x26), 0x01, vt.Vol6ToSMBVal[(int)i] == 0x80 ? 0x00 : vt.Vol6ToSMBVal[(int)i]);
                                if (pos == i)
                                    break;
                            }
                        }
                    }
                    break;

                case (int)SYSTEMINFOR.DRAM_Channel_A:
                    // This GPIO output call runs before, and regardless of, the SystemInfor
                    // availability check.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_Channel_A, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)(0x28), 0x03, vt.DDRRefToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAM_Control_A:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_Control_A, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)(0x28), 0x01, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAM_Control_B:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_Control_B, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)(0x28), 0x02, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAM_Data_A:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_Data_A, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)(0x2A), 0x01, vt.DDRRef4ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VccGT_OC:
                    if (SystemInfor((int)SYSTEMINFOR.VccGT_OC, 0) != "")
                    {
                        // GT level goes through setGTVol with the table value, and the INI flag
                        // makes getVol case 21 stop reading the BIOS text from then on.
                        setGTVol((int)vt.DDRRef5[pos]);
                        read_INI.IniWriteValue("VOL", "GPU", "on");
                    }
                    break;
                case (int)SYSTEMINFOR.DRAM_Data_C:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_Data_C, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)(0x2A), 0x03, vt.DDRRef6ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VccSTG_CPU:
                    if (SystemInfor((int)SYSTEMINFOR.VccSTG_CPU, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)(0x26), 0x02, vt.DDRRef7ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAM_Data_B:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_Data_B, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)(0x20), 0x03, vt.DDRRef8ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAM_Data_D:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_Data_D, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)(0x2A), 0x03, vt.DDRRef9ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef9ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VccSTG_GPU:
                    if (SystemInfor((int)SYSTEMINFOR.VccSTG_GPU, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)(0x26), 0x01, vt.DDRRef10ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef10ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.VccIN_AUX:
                    if (SystemInfor((int)SYSTEMINFOR.VccIN_AUX, 0) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.VccIN_AUX_OC:
                    if (SystemInfor((int)SYSTEMINFOR.VccIN_AUX_OC, 0) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.VCCSA:
                    if (SystemInfor((int)SYSTEMINFOR.VCCSA, 0) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.VCC_IOC_CORE:
                    if (SystemInfor((int)SYSTEMINFOR.VCC_IOC_CORE, 0) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.VCCSA_OC:
                    if (SystemInfor((int)SYSTEMINFOR.VCCSA_OC, 0) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.VCC_IOC_CORE_OC:
                    if (SystemInfor((int)SYSTEMINFOR.VCC_IOC_CORE_OC, 0) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;

            }

        }

        /// <summary>
        /// Reports each item as a label or "1" when this board supports it, and as an empty string
        /// when it does not; other methods treat empty as "not available". Several items depend on
        /// sMB containing "Z3", so those tables and controls exist only on such products.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string strReturn = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.CPU_SEKCET_MANUFACTURER:
                    strReturn = "Intel";
                    break;
                case (int)SYSTEMINFOR.CPU_SEKCET_PRODUCT:
                    strReturn = sMB;
                    break;
                case (int)SYSTEMINFOR.CPU_MANUFACTURER:
                    strReturn = "Intel";
                    break;
                case (int)SYSTEMINFOR.CPU_PRODUCT:
                    strReturn = sMB;
                    break;
                case (int)SYSTEMINFOR.CPU_VOLTAGE_REGULATOR:
                    strReturn = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.Mem_VOLTAGE_REGULATOR:
                    strReturn = GetSuperIO();
                    break;
                case (int)SYSTEMINFOR.Ring_ratio:
                    // The ring ratio is offered only while CPU.LockMailBox() returns false.
                    strReturn = this.CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;
                case (int)SYSTEMINFOR.Multi:
                    strReturn = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.GPUOC:
                    strReturn = "1";
                    break;
                case (int)SYSTEMINFOR.GPU_CLOCK:
                    strReturn = "1";
                    break;
                case (int)SYSTEMINFOR.BCLK:
                    // Base clock, core voltage, GT voltage and OC support share the same "Z3" test
                    // on sMB.
                    strReturn = sMB.Contains("Z3") ? "Base Clock (MHz)" : "";
                    break;
                case (int)SYSTEMINFOR.PEG:
                    strReturn = "1";
                    break;
                case (int)SYSTEMINFOR.Bclk_TurboRatio:
                    strReturn = "1";
                    break;
                case (int)SYSTEMINFOR.Vcore:
                    strReturn = sMB.Contains("Z3") ? "CPU Core voltage" : "";
                    break;
                case (int)SYSTEMINFOR.Vccgt:
                    // These bare break cases leave the result empty and so mark the item
                    // unavailable, which also stops buildTable from building its table.
                    break;

                case (int)SYSTEMINFOR.VccIOA_OC:
                    break;

                case (int)SYSTEMINFOR.VccIOD_OC:
                    break;
                case (int)SYSTEMINFOR.VccSA_OC:
                    break;

                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                    strReturn = "DRAM voltage";
                    break;

                case (int)SYSTEMINFOR.DDR_REF:
                    strReturn = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.DRAM_Channel_A:
                    break;
                case (int)SYSTEMINFOR.DRAM_Control_A:
                    break;
                case (int)SYSTEMINFOR.DRAM_Control_B:
                    break;
                case (int)SYSTEMINFOR.DRAM_Data_A:
                    break;
                case (int)SYSTEMINFOR.VccGT_OC:
                    strReturn = sMB.Contains("Z3") ? "GT voltage" : "";
                    break;
                case (int)SYSTEMINFOR.DRAM_Data_C:
                    break;
                case (int)SYSTEMINFOR.VccSTG_CPU:
                    strReturn = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.DRAM_Data_B:
                    break;
                case (int)SYSTEMINFOR.DRAM_Data_D:
                    break;
                case (int)SYSTEMINFOR.VccSTG_GPU:
                    break;

                case (int)SYSTEMINFOR.VccIN_AUX:
                    break;

                case (int)SYSTEMINFOR.VccIN_AUX_OC:
                    break;
                case (int)SYSTEMINFOR.VCCSA:
                    break;
                case (int)SYSTEMINFOR.VCC_IOC_CORE:
                    break;
                case (int)SYSTEMINFOR.VCCSA_OC:
                    break;
                case (int)SYSTEMINFOR.VCC_IOC_CORE_OC:
                    break;
                case (int)SYSTEMINFOR.VCC12:
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_SENSOR:
                    strReturn = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.VCCIOA_SENSOR:
                    strReturn = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.VCCCore:
                case (int)SYSTEMINFOR.VCCGT:
                case (int)SYSTEMINFOR.VccSA_SENSOR:
                case (int)SYSTEMINFOR.VCCIOD_SENSOR:
                    break;
                case (int)SYSTEMINFOR.FAN_THRESHOLD:
                    break;
                case (int)SYSTEMINFOR.Multi_TurboRatio:
                    strReturn = "";
                    break;

                case (int)SYSTEMINFOR.CPUFAN_1:
                    strReturn = "CPU fan 1";
                    break;

                case (int)SYSTEMINFOR.CPUFAN_1_RPM:
                case (int)SYSTEMINFOR.CPUFAN_2_RPM:
                case (int)SYSTEMINFOR.CPUFAN_3_RPM:
                case (int)SYSTEMINFOR.CPUFAN_4_RPM:
                    break;

                case (int)SYSTEMINFOR.SYSFAN_1:
                    strReturn = "SYS fan 1";
                    break;

                case (int)SYSTEMINFOR.SYSFAN_1_RPM:
                case (int)SYSTEMINFOR.SYSFAN_2_RPM:
                case (int)SYSTEMINFOR.SYSFAN_3_RPM:
                case (int)SYSTEMINFOR.SYSFAN_4_RPM:
                case (int)SYSTEMINFOR.FAN_THRESHOLD_VALUE:
                    break;

                case (int)SYSTEMINFOR.SMART_FAN:
                    strReturn = "1";
                    break;
                case (int)SYSTEMINFOR.OC_SUPPORT:
                    strReturn = sMB.Contains("Z3") ? "1" : "";
                    break;

                case (int)SYSTEMINFOR.CPU_TEMP:
                    strReturn = "";
                    break;
                case (int)SYSTEMINFOR.CPU_Core:
                    strReturn = "CPU";
                    break;
                case (int)SYSTEMINFOR.CPU_SOC_SOCKET:
                    strReturn = "CPU socket";
                    break;
                case (int)SYSTEMINFOR.System:
                    strReturn = "System";
                    break;
                case (int)SYSTEMINFOR.PCH:
                case (int)SYSTEMINFOR.PCH_Temp:
                    strReturn = "";
                    break;
                case (int)SYSTEMINFOR.LANCONTROLLER:
                    strReturn = "Realtek";
                    break;
                case (int)SYSTEMINFOR.LANCONTROLLER_MACADDRESS:
                    break;
                case (int)SYSTEMINFOR.LANCONTROLLER_CRACKING:
                    strReturn = "Realtek";
                    break;
                case (int)SYSTEMINFOR.TB_VID:
                    strReturn = "1";
                    break;
                case (int)SYSTEMINFOR.New_BIOS_Detect:
                    byte newBios = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // A byte shifted right by 7 leaves only its top bit: 0x85 gives 1 and returns
                    // "1", while 0x05 gives 0 and returns empty.
                    strReturn = ((newBios >> 7) == 1) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.TB_OC:
                    byte tbOCIndicator = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    tbOCIndicator &= 0x40;
                    // After masking with 0x40 and shifting by 6, the result is 1 exactly when bit
                    // 6 was set.
                    strReturn = ((tbOCIndicator >> 6) == 1) ? "1" : "";
                    break;
            }
            return strReturn;
        }

        /// <summary>
        /// Returns a display label for an item, mostly taken from application resources by key and
        /// cast to string. Empty means no label, and the Ring_ratio and "Z3" conditions match those
        /// in SystemInfor.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string strReturn = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.Ring_ratio:
                    // FindResource throws if the key is not present in the application's
                    // resources, so each key used here must exist.
                    strReturn = this.CPU.LockMailBox() ? "" : (string)Application.Current.FindResource("m_Ringratio");
                    break;
                case (int)SYSTEMINFOR.Multi:
                    break;
                case (int)SYSTEMINFOR.GPUOC:
                    break;
                case (int)SYSTEMINFOR.GPU_CLOCK:
                    break;
                case (int)SYSTEMINFOR.BCLK:
                    break;
                case (int)SYSTEMINFOR.PEG:
                    break;
                case (int)SYSTEMINFOR.Bclk_TurboRatio:
                    break;
                case (int)SYSTEMINFOR.Vcore:
                    strReturn = sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_CPUCore_V") : "";
                    break;
                case (int)SYSTEMINFOR.Vccgt:
                    break;

                case (int)SYSTEMINFOR.VccIOA_OC:
                    break;

                case (int)SYSTEMINFOR.VccIOD_OC:
                    break;
                case (int)SYSTEMINFOR.VccSA_OC:
                    break;

                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                    strReturn = (string)Application.Current.FindResource("m_DRAM_V");
                    break;

                case (int)SYSTEMINFOR.DDR_REF:
                    strReturn = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.DRAM_Channel_A:
                    break;
                case (int)SYSTEMINFOR.DRAM_Control_A:
                    break;
                case (int)SYSTEMINFOR.DRAM_Control_B:
                    break;
                case (int)SYSTEMINFOR.DRAM_Data_A:
                    break;
                case (int)SYSTEMINFOR.VccGT_OC:
                    strReturn = sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_GT_V") : "";
                    break;
                case (int)SYSTEMINFOR.DRAM_Data_C:
                    break;
                case (int)SYSTEMINFOR.VccSTG_CPU:
                    strReturn = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)SYSTEMINFOR.DRAM_Data_B:
                    break;
                case (int)SYSTEMINFOR.DRAM_Data_D:
                    break;
                case (int)SYSTEMINFOR.VccSTG_GPU:
                    break;

                case (int)SYSTEMINFOR.VccIN_AUX:
                    break;

                case (int)SYSTEMINFOR.VccIN_AUX_OC:
                    break;
                case (int)SYSTEMINFOR.VCCSA:
                    break;
                case (int)SYSTEMINFOR.VCC_IOC_CORE:
                    break;
                case (int)SYSTEMINFOR.VCCSA_OC:
                    break;
                case (int)SYSTEMINFOR.VCC_IOC_CORE_OC:
                    break;
                case (int)SYSTEMINFOR.VCC12:
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_SENSOR:
                    strReturn = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.VCCIOA_SENSOR:
                    strReturn = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)SYSTEMINFOR.VCCCore:
                case (int)SYSTEMINFOR.VCCGT:
                case (int)SYSTEMINFOR.VccSA_SENSOR:
                case (int)SYSTEMINFOR.VCCIOD_SENSOR:
                    break;
                case (int)SYSTEMINFOR.FAN_THRESHOLD:
                    break;
                case (int)SYSTEMINFOR.Multi_TurboRatio:
                    break;

                case (int)SYSTEMINFOR.CPUFAN_1:
                    strReturn = "CPU fan 1";
                    break;

                case (int)SYSTEMINFOR.CPUFAN_1_RPM:
                case (int)SYSTEMINFOR.CPUFAN_2_RPM:
                case (int)SYSTEMINFOR.CPUFAN_3_RPM:
                case (int)SYSTEMINFOR.CPUFAN_4_RPM:
                    break;

                case (int)SYSTEMINFOR.SYSFAN_1:
                    strReturn = "SYS fan 1";
                    break;

                case (int)SYSTEMINFOR.SYSFAN_1_RPM:
                case (int)SYSTEMINFOR.SYSFAN_2_RPM:
                case (int)SYSTEMINFOR.SYSFAN_3_RPM:
                case (int)SYSTEMINFOR.SYSFAN_4_RPM:
                case (int)SYSTEMINFOR.FAN_THRESHOLD_VALUE:
                    break;

                case (int)SYSTEMINFOR.CPU_TEMP:
                    break;
                case (int)SYSTEMINFOR.CPU_Core:
                    strReturn = "CPU core";
                    break;
                case (int)SYSTEMINFOR.CPU_SOC_SOCKET:
                    strReturn = "CPU socket";
                    break;
                case (int)SYSTEMINFOR.System:
                    strReturn = (string)Application.Current.FindResource("m_SYS");
                    break;
                case (int)SYSTEMINFOR.PCH:
                case (int)SYSTEMINFOR.PCH_Temp:
                    break;
                case (int)SYSTEMINFOR.LANCONTROLLER:
                    break;
                case (int)SYSTEMINFOR.LANCONTROLLER_MACADDRESS:
                    break;
                case (int)SYSTEMINFOR.LANCONTROLLER_CRACKING:
                    break;
                case (int)SYSTEMINFOR.TB_VID:
                    break;
                case (int)SYSTEMINFOR.New_BIOS_Detect:
                    break;
                case (int)SYSTEMINFOR.TB_OC:
                    break;
            }
            return strReturn;
        }

        /// <summary>
        /// Warning type numbers used by IsWarningLevel and getWarningLevel. Members count up from
        /// 14300000, so DDR_A is 14300020, and inserting a member renumbers every member after it.
        /// </summary>
        public enum VTYPE
        {
            DDR_C = 14300000,
            DDR_D,
            DDR_B,
            pVol5_1,
            DDR_F,
            pVol6_1,
            DDR_E,
            VCCIN_AUX,
            VCCIN_AUX_OC,
            VCCSA,
            VCC_IOC_CORE,
            VCCSA_OC,
            VCC_IOC_CORE_OC,
            vFsb,
            CPU,
            Vgt,
            SA,
            pVol4,
            pVol5,
            pVol6,
            DDR_A
        }
    }
}
