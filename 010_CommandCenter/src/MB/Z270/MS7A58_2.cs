/*
 * Drives the voltage and ratio controls of one mainboard model. It builds lookup tables that pair
 * each selectable value with the raw register value a regulator expects, reads the present
 * hardware setting back as a table index, and writes a chosen index out through SMBus byte writes,
 * the super I/O service or pv3203. The constructor samples two GPIO lines into bGP80 and bSeparate
 * before filling the tables in parallel, because table ranges and which controls exist depend on
 * them. Callers pass one integer index to SystemInfor, getVol, getVolDefault, setVol and the
 * warning methods. An empty SystemInfor string marks an index as unsupported, which keeps its
 * table unbuilt and its hardware untouched. Table entries are integers that getVol divides by
 * 100000 before returning.
 */
using CommandCenter.CPU;
using CommandCenter.MB;
using CommandCenter.Class;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace CommandCenter.MB.Z270
{
    /// <summary>
    /// Works on members inherited from Mainboard: the vt lists, the cached m_ readings, sMB and the
    /// fan lists. Every method here fills or reads those, so their layout is fixed by the base
    /// class.
    /// </summary>
    class MS7A58_2 : Mainboard
    {
        #region Class
        #region Private

        /// <summary>
        /// Pairs of SMBus slave address and register, where each _SLV member goes with the _PORT
        /// member of the same name; several members share numeric values, which C# enums allow.
        /// setVol writes through these members, but getVol reads the same pairs as literal numbers,
        /// so editing an entry here changes writes only.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            /// <summary>
            /// Besides VOL1_PORT, this slave also takes VID register 0xE4 for GT and flag register
            /// 0xE5, whose bit 7 adds a half step to the core value and bit 6 to the GT value.
            /// </summary>
            VOL1_SLV = 0xE0,
            VOL1_PORT = 0xE3,
            VOL2_SLV = 0x44,
            VOL2_PORT = 0x1,
            VOL3_SLV = 0x20,
            VOL3_PORT = 0x2,
            VOL4_SLV = 0x2A,
            VOL4_PORT = 0x2,
            VOL5_SLV = 0x26,
            VOL5_PORT = 0x3,
            VOL6_SLV = 0x42,
            VOL6_PORT = 0x1,
            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 0x3,
            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 0x1,
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 0x2,
            REFVOL4_SLV = 0x2A,
            REFVOL4_PORT = 0x1,
            REFVOL5_SLV = 0xE0,
            REFVOL5_PORT = 0xE4,
            REFVOL6_SLV = 0x20,
            REFVOL6_PORT = 0x1,
            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 0x2,
            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 0x3,
            REFVOL9_SLV = 0x2A,
            REFVOL9_PORT = 0x3,
            REFVOL10_SLV = 0x26,
            REFVOL10_PORT = 0x1,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A
        }
        /// <summary>
        /// Warning limits on the table scale; divide by 100000 for what getVol returns, so
        /// Vol1_Upper 136000 is 1.36. IsWarningLevel tests only the _Upper members except for the
        /// FSB pair, and getWarningLevel repeats these numbers as literals instead of reading this
        /// enum.
        /// </summary>
        enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// Compared with vt.FSB entries as they stand, without the 100000 scaling used for
            /// voltages.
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
            RefVol9_Upper = 116000,
            RefVol9_Lower = 0,
            RefVol10_Upper = 350000,
            RefVol10_Lower = 0,
            /// <summary>
            /// Offset tables hold i * 100 for register i, so a 5000 limit is entry 50 of any offset
            /// table.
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
        #endregion
        #endregion
        #region Constructor
        /// <summary>
        /// get motherboard info and CPU/IGPU range
        /// </summary>
        public MS7A58_2()
            : base()
        {
            // Bit 7 of super I/O register 0x2A is set by read-modify-write, so the register's
            // other bits keep their values.
            int ret = 0;
            ret = Class_PELRAVELSuperIOService.hw_ReadSuperIO(0x2A);
            ret |= 0x80;
            Class_PELRAVELSuperIOService.hw_WriteSuperIO(0x2A, ret);
            // bGP80 is true only when GPIO (8, 0) reads exactly 1. It must be set before
            // Parallel.For runs, because buildVolTable3, buildVolTable4, buildRefVolTable4 and
            // buildRefVolTable6 pick their register ranges from it.
            bGP80 = Class_PELRAVELSuperIOService.hw_getGPIO(8, 0) == 1;

            // bSeparate is the inverse of the G_21 GPIO. SystemInfor uses it to offer or hide
            // indices 9 and 22, which decides whether buildTable fills those tables, so it too
            // must come before the build.
            bSeparate = !Class_PELRAVELCommService.GetIntelGPIO(Class_PELRAVELCommService.GPP_G.G_21);
            // Each iteration logs the index under its Mainboard.SYSTEMINFOR name, then fills that
            // index's tables.
            Action<int> action = i =>
            {
                Class_LogMessage.WriteLog(
                    string.Format("Motherboard check table : {0}", (Mainboard.SYSTEMINFOR)i).ToString(), false);
                buildTable(i);
            };
            // Runs buildTable for indices 0 through 31, since the upper bound is exclusive, on
            // pool threads, and returns only when all have finished. Indices 11 and 18 both need
            // vt.Vol6, so buildVolTable6 and buildRefVolTable2 take thisLock. An exception in any
            // iteration comes out of this call as an AggregateException.
            ParallelLoopResult result = Parallel.For(0, 32, action);
        }
        #endregion
        #region Private

        /// <summary>
        /// Inverted G_21 GPIO sampled at construction. It gates PLL voltage (9) and ST V6 (22) in
        /// SystemInfor and OC_HW_Item, and through them in buildTable, getVol and setVol.
        /// </summary>
        bool bSeparate = false;
        /// <summary>
        /// True when GPIO (8, 0) read 1 at construction. It selects the wider register ranges of
        /// the IO, PLL, ST and ST V6 tables.
        /// </summary>
        bool bGP80 = false;
        /// <summary>
        /// Guards bBuildVol6 and the vt.Vol6 fill. Field initializers run before the constructor
        /// body, so the lock object exists before Parallel.For starts.
        /// </summary>
        object thisLock = new Object();
        /// <summary>
        /// Set once vt.Vol6 is being filled, so the DRAM voltage list is appended only once even
        /// when index 11 and index 18 both ask for it.
        /// </summary>
        bool bBuildVol6 = false;
        #endregion
        #region Public
        /// <summary>
        /// Returns the cached m_CPUSensorVolt unless bHWAction is true. In that case it reads super
        /// I/O channel 0x80 and scales it, so a raw 1000 gives 1000 / 8 * 96 / 10000 = 1.2.
        /// </summary>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int tmp = 0;
                // Makes at most seven reads and stops at the first positive one. If six reads in a
                // row are zero or negative, the seventh reading is discarded and the result is
                // forced to 1.
                while (true)
                {
                    m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) / 8f * 96f / 10000f;
                    if (tmp > 5)
                    {
                        m_CPUSensorVolt = 1;
                        break;
                    }
                    tmp++;
                    if (m_CPUSensorVolt > 0)
                        break;
                }
            }
            return m_CPUSensorVolt;
        }
        /// <summary>
        /// get voltage by (BASE+(pos*step))
        /// </summary>
        /// <param name="Vol">index of voltage like CPU_V, PCH_V and BCLK_101_V</param>
        /// <param name="pos1">return index from BASE+(pos1*step)</param>
        /// <returns>return voltage value.</returns>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float volt = 0f;
            // pos1 is reset first, so when bHWAction is false or the index is unsupported, the
            // caller gets index 0 and the cached field value.
            pos1 = 0;
            Byte byteData = 0;
            List<string> listv = new List<string>();
            string strdata = "";
            bool bDefault = false;
            // Each case leaves volt on the table scale and the division after the switch converts
            // it, so 120000 returns as 1.2. An index with no case returns 0.
            switch (Vol)
            {
                case 3:// Ring ratio  
                    if (bHWAction)
                    {
                        // SystemInfor(3) is empty while CPU.LockMailBox() returns true. In that
                        // case no lookup is made and pos1 stays 0.
                        if (SystemInfor(3) != "")
                        {
                            // A non-blank INI value under VOL/Ring takes priority. Only when it is
                            // blank is the BIOS setting asked for, and a reply that leaves
                            // bDefault false, or that fails to parse, gives -1.
                            strdata = read_INI.IniReadValue("VOL", "Ring");
                            if (String.IsNullOrWhiteSpace(strdata))
                            {
                                strdata = Class_MSIBIOSDataService.GetBIOS(ref listv, "Ring Ratio", ref bDefault);
                                if (bDefault)
                                { try { volt = (float)Class_LogMessage.StringToInt(strdata); } catch (Exception) { volt = -1; } }
                                else
                                    volt = -1;
                            }
                            else
                                volt = Convert.ToInt16(strdata);

                            // pos1 becomes -1 when the ratio is not an entry of vt.RingRatio.
                            pos1 = vt.RingRatio.IndexOf(volt);
                        }
                    }
                    // This case hands back the ratio's index, not the ratio, through volt as well
                    // as pos1. The shared division after the switch still applies to it.
                    volt = pos1;
                    break;
                case 6:// CPU core voltage
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol) != "")
                        {
                            int vid, EA;
                            // The core VID byte comes from register 0xE3, and bit 7 of register
                            // 0xE5 adds half a step. For example, vid 120 with the bit set gives
                            // (1200 + 5) * 100 = 120500, returned as 1.205, which is the exact
                            // inverse of setVol case 6.
                            vid = Class_MSISMBService.ByteRead(0xE0, 0xE3);
                            EA = Class_MSISMBService.ByteRead(0xE0, 0xE5);
                            EA = (EA & 0x80) >> 7;
                            m_Vol1 = (vid * 10 + EA * 5) * 100;
                            // A zero reading becomes -1, the same marker buildVolTable1 puts at
                            // index 0 of vt.Vol1. setVol turns that marker back into zero writes.
                            m_Vol1 = m_Vol1 == 0 ? -1 : m_Vol1;
                            // The reading is snapped to the vt.Vol1 entry with the lowest
                            // GetVoltageDiscount score. m_Vol1 then takes that entry's value, so
                            // later cached returns are table values.
                            pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];
                        }
                    }
                    volt = m_Vol1;
                    break;
                case 7:// SA voltage
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol) != "")
                        {
                            // pv3203.getVolReg(0x44) times 100 gives the table scale, where 0x44
                            // is the VOL2_SLV address setVol writes. The result is replaced by the
                            // vt.Vol2 entry with the lowest GetVoltageDiscount score, so the
                            // IndexOf that follows finds an exact entry.
                            m_Vol2 = (pv3203.getVolReg(0x44) * 100);
                            m_Vol2 = vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First();
                            pos1 = vt.Vol2.IndexOf(m_Vol2);

                        }
                    }
                    volt = m_Vol2;
                    break;
                case 8:// IO voltage
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol) != "")
                        {
                            // The raw IO register is looked up in vt.Vol3ToSMBVal, whose positions
                            // match vt.Vol3, and a raw 0x80 is looked up as 0. A value absent from
                            // the table leaves pos1 at -1 and m_Vol3 unchanged. With bGP80 false,
                            // register 163 means 60000 and register 0 means 95000.
                            byteData = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x2));
                            if (byteData == 0x80) byteData = 0;
                            pos1 = vt.Vol3ToSMBVal.IndexOf(byteData);
                            if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                                m_Vol3 = vt.Vol3[pos1];
                        }
                    }
                    volt = m_Vol3;
                    break;
                case 9:// PLL voltage
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol) != "")
                        {
                            // Same lookup for PLL. With bGP80 false, the table maps registers
                            // 168..129 to 60000..99000 and 0..100 to 100000..200000.
                            byteData = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x2));
                            if (byteData == 0x80) byteData = 0;
                            pos1 = vt.Vol4ToSMBVal.IndexOf(byteData);
                            if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                                m_Vol4 = vt.Vol4[pos1];
                        }
                    }
                    volt = m_Vol4;
                    break;
                case 10:// PLL OC voltage
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol) != "")
                        {
                            // The PLL OC ranges do not depend on bGP80: registers 188..129 map to
                            // 60000..119000 and registers 0..30 to 120000..150000.
                            byteData = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x3));
                            if (byteData == 0x80) byteData = 0;
                            pos1 = vt.Vol5ToSMBVal.IndexOf(byteData);
                            if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                                m_Vol5 = vt.Vol5[pos1];
                        }
                    }
                    volt = m_Vol5;
                    break;
                case 11:// DDR voltage
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol) != "")
                        {
                            // DRAM voltage is read through pv3203 like SA, at 0x42 (VOL6_SLV).
                            // buildRefVolTable2 and setVol case 11 both call this case to learn
                            // the current DRAM index.
                            m_Vol6 = pv3203.getVolReg(0x42) * 100;
                            m_Vol6 = vt.Vol6.OrderBy(p => GetVoltageDiscount(m_Vol6, p)).First();
                            pos1 = vt.Vol6.IndexOf(m_Vol6);
                        }
                    }
                    volt = m_Vol6;
                    break;
                case 17:// DDR Vref
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol) != "")
                        {
                            // DRAM VPP registers 254..129 map to 124000..249000, and registers
                            // 0..127 map to 250000..377000.
                            byteData = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x3));
                            if (byteData == 0x80) byteData = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(byteData);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }
                    volt = m_RefVol1;
                    break;
                case 18:// Vref A
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol) != "")
                        {
                            // The mapping runs the other way here: a raw 0 is looked up as 0x80.
                            // vt.DDRRef2ToSMBVal lists 128 for the half-DRAM-voltage entry and
                            // holds no 0, and setVol writes that entry as 0.
                            byteData = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x1));
                            if (byteData == 0) byteData = 0x80;
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(byteData);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                                m_RefVol2 = vt.DDRRef2[pos1];
                        }
                    }
                    volt = m_RefVol2;
                    break;
                case 19:// Vref B
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol) != "")
                        {
                            // Channel B uses vt.DDRRef2 just as channel A does, so both are
                            // decoded against the table built from the present DRAM voltage.
                            byteData = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x2));
                            if (byteData == 0) byteData = 0x80;
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(byteData);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                                m_RefVol3 = vt.DDRRef2[pos1];
                        }
                    }
                    volt = m_RefVol3;
                    break;
                case 20:// ST
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol) != "")
                        {
                            // The ST register at (0x2A, 0x1) is decoded with the bGP80-dependent
                            // ranges that buildRefVolTable4 chooses.
                            byteData = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x1));
                            if (byteData == 0x80) byteData = 0;
                            pos1 = vt.DDRRef4ToSMBVal.IndexOf(byteData);
                            if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                                m_RefVol4 = vt.DDRRef4[pos1];
                        }
                    }
                    volt = m_RefVol4;
                    break;
                case 21:// GT
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol) != "")
                        {
                            int vid, EA;
                            // GT uses the core regulator's encoding with VID register 0xE4 and bit
                            // 6 of 0xE5 for the half step, mirroring setVol case 21.
                            vid = Class_MSISMBService.ByteRead(0xE0, 0xE4);
                            EA = Class_MSISMBService.ByteRead(0xE0, 0xE5);
                            EA = (EA & 0x40) >> 6;
                            m_RefVol5 = (vid * 10 + EA * 5) * 100;
                            m_RefVol5 = m_RefVol5 == 0 ? -1 : m_RefVol5;
                            pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }
                    volt = m_RefVol5;
                    break;
                case 22:// ST v6
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol) != "")
                        {
                            // ST V6 is decoded with buildRefVolTable6's ranges, which match ST's.
                            byteData = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x1));
                            if (byteData == 0x80) byteData = 0;
                            pos1 = vt.DDRRef6ToSMBVal.IndexOf(byteData);
                            if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                                m_RefVol6 = vt.DDRRef6[pos1];
                        }
                    }
                    volt = m_RefVol6;
                    break;
                case 23:// PCH
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol) != "")
                        {
                            // PCH also reads a raw 0 as 0x80. vt.DDRRef7ToSMBVal holds 128 for
                            // 100000 and no 0, so a raw 0 gives index 40.
                            byteData = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x2));
                            if (byteData == 0) byteData = 0x80;
                            pos1 = vt.DDRRef7ToSMBVal.IndexOf(byteData);
                            if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                                m_RefVol7 = vt.DDRRef7[pos1];
                        }
                    }
                    volt = m_RefVol7;
                    break;
                case 24:// PCH CLK
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol) != "")
                        {
                            // PCH CLK registers 168..129 map to 60000..99000, and registers 0..100
                            // map to 100000..200000.
                            byteData = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x3));
                            if (byteData == 0x80) byteData = 0;
                            pos1 = vt.DDRRef8ToSMBVal.IndexOf(byteData);
                            if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                                m_RefVol8 = vt.DDRRef8[pos1];
                        }
                    }
                    volt = m_RefVol8;
                    break;
                case 25:// DMI
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol) != "")
                        {
                            // DMI registers 163..129 map to 60000..94000, and registers 0..105 map
                            // to 95000..200000.
                            byteData = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x3));
                            if (byteData == 0x80) byteData = 0;
                            pos1 = vt.DDRRef9ToSMBVal.IndexOf(byteData);
                            if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                                m_RefVol9 = vt.DDRRef9[pos1];
                        }
                    }
                    volt = m_RefVol9;
                    break;
                case 26:// DDR2
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol) != "")
                        {
                            // DDR2 registers 138..129 map to 320000..329000, and registers 0..80
                            // map to 330000..410000.
                            byteData = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x1));
                            if (byteData == 0x80) byteData = 0;
                            pos1 = vt.DDRRef10ToSMBVal.IndexOf(byteData);
                            if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                                m_RefVol10 = vt.DDRRef10[pos1];
                        }
                    }
                    volt = m_RefVol10;
                    break;
                case 27:// BCLK offset
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol) != "")
                        {
                            // getVolOffset takes a channel number that does not follow case order:
                            // BCLK 0, PCH 1, EDRAM 2, CORE 3, MS 4, EM 5, and setVol uses the same
                            // numbers. SystemInfor returns empty for 27 to 32, so with this class
                            // these reads are skipped.
                            m_VolOffset1 = getVolOffset(0);
                            pos1 = vt.VolOffset1.IndexOf(m_VolOffset1);
                        }
                    }
                    volt = m_VolOffset1;
                    break;
                case 28:// EDRAM offset
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol) != "")
                        {
                            m_VolOffset2 = getVolOffset(2);
                            pos1 = vt.VolOffset2.IndexOf(m_VolOffset2);
                        }
                    }
                    volt = m_VolOffset2;
                    break;
                case 29:// PCH offset
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol) != "")
                        {
                            m_VolOffset3 = getVolOffset(1);
                            pos1 = vt.VolOffset3.IndexOf(m_VolOffset3);
                        }
                    }
                    volt = m_VolOffset3;
                    break;
                case 30:// CORE offset
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol) != "")
                        {
                            m_VolOffset4 = getVolOffset(3);
                            pos1 = vt.VolOffset4.IndexOf(m_VolOffset4);
                        }
                    }
                    volt = m_VolOffset4;
                    break;
                case 31:// MS offset
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol) != "")
                        {
                            m_VolOffset5 = getVolOffset(4);
                            pos1 = vt.VolOffset5.IndexOf(m_VolOffset5);
                        }
                    }
                    volt = m_VolOffset5;
                    break;
                case 32:// EM offset
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol) != "")
                        {
                            m_VolOffset6 = getVolOffset(5);
                            pos1 = vt.VolOffset6.IndexOf(m_VolOffset6);
                        }
                    }
                    volt = m_VolOffset6;
                    break;
                case 42: // read VCCGT
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol) != "")
                        {
                            // VCCGT is read once, without the retry loop the cases below use.
                            // Multiplying by 100 before the shared division means a raw 1200
                            // returns 1.2.
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                        }
                    }
                    volt = m_HWVol1 * 100;
                    break;
                case 43: // read DRAM VIN
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol) != "")
                        {
                            int cnt = 0;
                            while (true)
                            {
                                // The DRAM input reading is doubled, so raw 600 becomes 1200 and
                                // returns 1.2. Like the other monitor reads, the loop stops at the
                                // first positive value or after seven reads, and it keeps the last
                                // value even if that is not positive.
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                                if (cnt > 5)
                                {
                                    break;
                                }
                                cnt++;
                                if (m_HWVol2 > 0) break;
                            }

                        }
                    }
                    volt = m_HWVol2 * 100;
                    break;
                case 44: // read IO V
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol) != "")
                        {
                            int cnt = 0;
                            while (true)
                            {
                                // IO, VCCRING and VCCSA all read super I/O channel 0x86, while SA
                                // reads 0x8A and PCH reads 0x8C.
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (cnt > 5)
                                {
                                    break;
                                }
                                cnt++;
                                if (m_HWVol3 > 0) break;
                            }
                        }
                    }
                    volt = m_HWVol3 * 100;
                    break;
                case 45: // read SA V
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol) != "")
                        {
                            int cnt = 0;
                            while (true)
                            {
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                                if (cnt > 5)
                                {
                                    break;
                                }
                                cnt++;
                                if (m_HWVol4 > 0) break;
                            }
                        }
                    }

                    volt = m_HWVol4 * 100;
                    break;
                case 46: // read PCH voltage
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol) != "")
                        {
                            int cnt = 0;
                            while (true)
                            {
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                                if (cnt > 5)
                                {
                                    break;
                                }
                                cnt++;
                                if (m_HWVol5 > 0) break;
                            }
                        }
                    }

                    volt = m_HWVol5 * 100;
                    break;
                case 47://read VCCRING
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol) != "")
                        {
                            int cnt = 0;
                            while (true)
                            {
                                // SystemInfor returns empty for 47 and 48, so with this class
                                // these reads are skipped and the stored m_HWVol6 or m_HWVol7 is
                                // returned.
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (cnt > 5)
                                {
                                    break;
                                }
                                cnt++;
                                if (m_HWVol6 > 0) break;
                            }
                        }
                    }
                    volt = m_HWVol6 * 100;
                    break;
                case 48://read VCCSA
                    if (bHWAction)
                    {
                        if (SystemInfor(Vol) != "")
                        {
                            int cnt = 0;
                            while (true)
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (cnt > 5)
                                {
                                    break;
                                }
                                cnt++;
                                if (m_HWVol7 > 0) break;
                            }
                        }
                    }
                    volt = m_HWVol7 * 100;
                    break;
            }
            volt = volt / 100000;
            return volt;
        }
        /// <summary>
        /// get default value index according to voltage index   set variable bDefaultFound
        /// </summary>
        /// <param name="Vol">index of parameter</param>
        /// <returns>return default value</returns>
        public override double getVolDefault(int Vol)
        {
            // Returns the table index of a control's default. It returns -1 for indices without a
            // case, and also when IndexOf cannot find the default value.
            Double ret = -1;
            switch (Vol)
            {
                case 3: // Ring ratio  
                    // The ring ratio default is index 0, without looking at vt.RingRatio.
                    ret = 0;
                    break;
                case 4: // CPU ratio     
                    int cpuratio = 0;
                    int maxratio = 0;
                    // The first value filled by getCPUMaxMinNonTurboRatio is the one looked up in
                    // vt.Multiplier.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref cpuratio, ref maxratio);
                    ret = vt.Multiplier.IndexOf(cpuratio);
                    break;
                case 0:// GPU ratio
                    if (SystemInfor(1) != "")
                    {
                        int tmp = 0;
                        // The GPU default is read from a fixed physical memory address and looked
                        // up in vt.GPURatio. SystemInfor(1) returns "1" here, so this branch runs
                        // on every call for index 0.
                        tmp = Class_PELRAVELCommService.readMemory(0xFEDC0018);
                        ret = Convert.ToDouble(vt.GPURatio.IndexOf(tmp));
                    }
                    break;
                case 6:// CPU core voltage
                    // buildVolTable1 puts -1 at index 0, so once the table is built this test
                    // holds and the default is index 0. The value 120000 is used only for a table
                    // without that marker.
                    long tmp1 = 120000;
                    if (vt.Vol1[0] < 0) tmp1 = -1;
                    ret = vt.Vol1.IndexOf(tmp1);
                    break;
                case 7:// SA voltage
                    // vt.Vol2 starts at 60000 and rises in steps of 1000, so 105000 is index 45.
                    long tmp2 = 105000;
                    if (vt.Vol2[0] < 0) tmp2 = -1;
                    ret = vt.Vol2.IndexOf(tmp2);
                    break;
                case 8:// IO voltage
                    // The IO default is the entry for register 0. That is index 35 (95000) with
                    // bGP80 false, or index 60 (120000) with it true.
                    ret = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case 9:// PLL voltage
                    ret = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case 10:// PLL OC voltage
                    ret = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case 11:// DDR voltage
                    // vt.Vol6 starts at 60000 and rises in steps of 1000, so 120000 is index 60.
                    long tmp3 = 120000;
                    if (vt.Vol6[0] < 0) tmp3 = -1;
                    ret = vt.Vol6.IndexOf(tmp3);
                    break;
                case 17:// DDR Vref
                    ret = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 18:// Vref A
                case 19:// Vref B
                    // For every vt.Vol6 entry, buildRefVolTable2 lays out 12000 to 123500 in steps
                    // of 500, so 60000 is found at index 96 whatever the DRAM voltage; only the
                    // register value behind it changes.
                    ret = vt.DDRRef2.IndexOf(60000);
                    break;
                case 20:// ST
                    ret = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case 21:// GT
                    long tmp4 = 100000;
                    // vt.DDRRef5 also begins with the -1 marker, so the GT default is index 0 once
                    // the table is built.
                    if (vt.DDRRef5[0] < 0) tmp4 = -1;
                    ret = vt.DDRRef5.IndexOf(tmp4);
                    break;
                case 22:// ST v6
                    ret = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case 23:// PCH
                    // PCH defaults to the 0x80 entry (index 40, 100000), matching how getVol
                    // decodes a raw 0.
                    ret = vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;
                case 24:// PCH CLK
                    ret = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                case 25:// DMI
                    ret = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                case 26:// DDR2
                    ret = vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;
                case 27:// BCLK Offset
                case 28:// EDRAM Offset
                case 29:// PCH Offset
                case 30:// CORE Offset
                case 31:// MS Offset
                case 32:// EM Offset
                    // All six offset tables are filled the same way, 0 to 99000 in steps of 100,
                    // so the index of 0 in vt.VolOffset2 serves for each. It is -1 while that
                    // table is empty.
                    ret = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return ret;
        }
        //Add warning min / max
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            // True when the entry at pos is at or above its _Upper limit. Only BCLK also checks a
            // lower bound, being flagged when it lies strictly outside 97..103. pos must be a
            // valid index of the chosen table, and indices without a case, such as 25 and 26, are
            // never flagged.
            bool Hit = false;
            switch (Vtype)
            {
                case 5://BCLK
                    if ((vt.FSB[pos] > (float)VOLTAGE_THRESHOLD.FSB_Upper) || (vt.FSB[pos] < (float)VOLTAGE_THRESHOLD.FSB_Lower))
                        Hit = true;
                    break;
                case 6://Vol1
                    if ((vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper))
                        Hit = true;
                    break;
                case 7://Vol2
                    if ((vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper))
                        Hit = true;
                    break;
                case 8://Vol3
                    if ((vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper))
                        Hit = true;
                    break;
                case 9://Vol4
                    if ((vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper))
                        Hit = true;
                    break;
                case 10://Vol5
                    if ((vt.Vol5[pos] >= (long)VOLTAGE_THRESHOLD.Vol5_Upper))
                        Hit = true;
                    break;
                case 11://Vol6
                    if ((vt.Vol6[pos] >= (long)VOLTAGE_THRESHOLD.Vol6_Upper))
                        Hit = true;
                    break;
                case 17://VREF
                    if ((vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper))
                        Hit = true;
                    break;
                case 18://VREFA
                    if ((vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol2_Upper))
                        Hit = true;
                    break;
                // Vref B is checked in vt.DDRRef2, the table it shares with Vref A, against the
                // RefVol3 limit, which equals RefVol2's.
                case 19://VREFB
                    if ((vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol3_Upper))
                        Hit = true;
                    break;
                case 20://RefVol4
                    if ((vt.DDRRef4[pos] >= (long)VOLTAGE_THRESHOLD.RefVol4_Upper))
                        Hit = true;
                    break;
                case 21://RefVol5
                    if ((vt.DDRRef5[pos] >= (long)VOLTAGE_THRESHOLD.RefVol5_Upper))
                        Hit = true;
                    break;
                case 22://RefVol6
                    if ((vt.DDRRef6[pos] >= (long)VOLTAGE_THRESHOLD.RefVol6_Upper))
                        Hit = true;
                    break;
                case 23://RefVol7
                    if ((vt.DDRRef7[pos] >= (long)VOLTAGE_THRESHOLD.RefVol7_Upper))
                        Hit = true;
                    break;
                case 24://RefVol8  
                    if ((vt.DDRRef8[pos] >= (long)VOLTAGE_THRESHOLD.RefVol8_Upper))
                        Hit = true;
                    break;
                // BCLK and EDRAM offsets are checked in vt.VolOffset2, and CORE, MS and EM offsets
                // in vt.VolOffset4. The offset tables are identical, so only the limits differ.
                case 27://OC BCLK offset
                case 28://EDRAM offset
                    if ((vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset2_Upper))
                        Hit = true;
                    break;
                case 29://PCH offset 
                    if ((vt.VolOffset3[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset3_Upper))
                        Hit = true;
                    break;
                case 30://CORE offset
                case 31://MS offset
                case 32://EM offset
                    if ((vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset4_Upper))
                        Hit = true;
                    break;
            }
            return Hit;

        }
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            // Gives the index range a control can use below its warning level. minIndex is 0, and
            // maxIndex is the entry with the lowest GetVoltageDiscount score against a limit
            // repeated from VOLTAGE_THRESHOLD. Indices without a case leave both refs as they
            // were.
            int intdata;
            switch (Vtype)
            {
                case 5://BCLK
                    // BCLK looks for exact entries 97 and 103, and falls back to the first or last
                    // index of vt.FSB when either is missing.
                    minIndex = vt.FSB.IndexOf(97) > -1 ? vt.FSB.IndexOf(97) : 0;
                    maxIndex = vt.FSB.IndexOf(103) > -1 ? vt.FSB.IndexOf(103) : vt.FSB.Count - 1;
                    break;
                case 6://Vol1
                    minIndex = 0;
                    // Vol1's chosen entry goes through a string and a double before the int cast.
                    // The limit 136000 is itself entry 1 + (136000 - 60000) / 500 = 153 of
                    // vt.Vol1, counting the -1 marker.
                    string str = vt.Vol1.OrderBy(p => GetVoltageDiscount(136000, p)).First().ToString();
                    intdata = (int)Convert.ToDouble(str);
                    if (vt.Vol1.IndexOf(intdata) > -1)
                        maxIndex = vt.Vol1.IndexOf(intdata);
                    else
                        maxIndex = 0;
                    break;
                case 7://Vol2
                    minIndex = 0;
                    // The limit 121000 is entry (121000 - 60000) / 1000 = 61 of vt.Vol2. If the
                    // chosen entry cannot be found again, maxIndex falls back to 0.
                    intdata = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount(121000, p)).First();
                    if (vt.Vol2.IndexOf(intdata) > -1)
                        maxIndex = vt.Vol2.IndexOf(intdata);
                    else
                        maxIndex = 0;
                    break;
                case 8://Vol3
                    minIndex = 0;
                    intdata = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount(116000, p)).First();
                    if (vt.Vol3.IndexOf(intdata) > -1)
                        maxIndex = vt.Vol3.IndexOf(intdata);
                    else
                        maxIndex = 0;
                    break;
                case 9://Vol4
                    minIndex = 0;
                    intdata = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                    if (vt.Vol4.IndexOf(intdata) > -1)
                        maxIndex = vt.Vol4.IndexOf(intdata);
                    else
                        maxIndex = 0;
                    break;
                case 10://Vol5
                    minIndex = 0;
                    intdata = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                    if (vt.Vol5.IndexOf(intdata) > -1)
                        maxIndex = vt.Vol5.IndexOf(intdata);
                    else
                        maxIndex = 0;

                    break;
                case 11://Vol6
                    minIndex = 0;
                    // The limit 141000 is entry (141000 - 60000) / 1000 = 81 of vt.Vol6.
                    intdata = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount(141000, p)).First();
                    if (vt.Vol6.IndexOf(intdata) > -1)
                        maxIndex = vt.Vol6.IndexOf(intdata);
                    else
                        maxIndex = 0;
                    break;
                case 17://VREF
                    minIndex = 0;
                    // The limit 281000 lies in the second segment of vt.DDRRef: 126 entries come
                    // first, so it is entry 126 + (281000 - 250000) / 1000 = 157.
                    intdata = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount(281000, p)).First();
                    if (vt.DDRRef.IndexOf(intdata) > -1)
                        maxIndex = vt.DDRRef.IndexOf(intdata);
                    else
                        maxIndex = 0;

                    break;
                case 18://VREFA
                    minIndex = 0;
                    // vt.DDRRef2 runs 12000, 12500, ... 123500 in order for any DRAM setting, so
                    // the limit 81000 is entry (81000 - 12000) / 500 = 138 each time.
                    intdata = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount(81000, p)).First();
                    if (vt.DDRRef2.IndexOf(intdata) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(intdata);
                    else
                        maxIndex = 0;

                    break;
                case 19://VREFB
                    minIndex = 0;
                    intdata = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount(81000, p)).First();
                    if (vt.DDRRef2.IndexOf(intdata) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(intdata);
                    else
                        maxIndex = 0;

                    break;
                case 20://RefVol4
                    minIndex = 0;
                    intdata = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                    if (vt.DDRRef4.IndexOf(intdata) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(intdata);
                    else
                        maxIndex = 0;

                    break;
                case 21://RefVol5
                    minIndex = 0;
                    intdata = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(136000, p)).First();
                    if (vt.DDRRef5.IndexOf(intdata) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(intdata);
                    else
                        maxIndex = 0;

                    break;
                case 22://RefVol6
                    minIndex = 0;
                    intdata = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                    if (vt.DDRRef6.IndexOf(intdata) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(intdata);
                    else
                        maxIndex = 0;
                    break;
                case 23://RefVol7
                    minIndex = 0;
                    intdata = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount(121000, p)).First();
                    if (vt.DDRRef7.IndexOf(intdata) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(intdata);
                    else
                        maxIndex = 0;

                    break;
                case 24://RefVol8  
                    minIndex = 0;
                    intdata = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                    if (vt.DDRRef8.IndexOf(intdata) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(intdata);
                    else
                        maxIndex = 0;


                    break;
                case 27://OC BCLK offset
                case 28://EDRAM offset
                    minIndex = 0;
                    // Offset ranges fall back to the last index rather than 0 when the chosen
                    // entry is not found.
                    intdata = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount(5000, p)).First();
                    if (vt.VolOffset1.IndexOf(intdata) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(intdata);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    break;
                case 29://PCH offset  
                    minIndex = 0;
                    intdata = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount(10000, p)).First();
                    if (vt.VolOffset3.IndexOf(intdata) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(intdata);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    break;
                case 30://CORE offset
                case 31://MS offset
                case 32://EM offset
                    minIndex = 0;
                    intdata = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount(20000, p)).First();
                    if (vt.VolOffset4.IndexOf(intdata) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(intdata);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;

                    break;
            }
        }
        #region Vol-Array
        /// <summary>
        /// Fills vt.Vol1 with the -1 marker, then 60000 to 215500 in steps of 500: 312 values, 313
        /// entries. The loop ends only on an exact hit of the maximum, so base and maximum must
        /// differ by a multiple of the step. The list is not cleared first, so a second call would
        /// append a second copy.
        /// </summary>
        private void buildVolTable1()
        {
            long Vol6Base = 60000, Vol6Max = 215500;
            long Voltmp;
            int count;

            vt.Vol1.Add(-1);
            count = 0;
            do
            {
                Voltmp = Vol6Base + (500 * count);
                vt.Vol1.Add(Voltmp);
                count++;
            } while (Voltmp != Vol6Max);
        }
        private void buildVolTable2()
        {
            // vt.Vol2 gets 60000 to 200000 in steps of 1000, 141 entries with no marker. The loop
            // ends on an exact hit of the maximum, as in buildVolTable1.
            long Vol7Base = 60000, Vol7Max = 200000;
            long VolOfs, Voltmp;
            int count;

            VolOfs = Vol7Base;
            count = 0;
            do
            {
                Voltmp = VolOfs + (1000 * count);
                vt.Vol2.Add(Voltmp);
                count++;
            } while (Voltmp != Vol7Max);
        }
        private void buildVolTable3()
        {
            long vout;
            // Builds two segments that together rise in steps of 1000. First, registers counted
            // down from VidMax to VidMin map to vidVoltMax..vidVoltMin; then registers counted up
            // from vidOffset to vidOffVoltMax map to vidOffVoltMin..vidOffsetMax. With bGP80 false
            // that is 163..129 for 60000..94000, then 0..105 for 95000..200000.
            long VidMax = 163, VidMin = 129, vidVoltMax = 60000, vidVoltMin = 94000, vidOffset = 0, vidOffVoltMax = 105, vidOffVoltMin = 95000, vidOffsetMax = 200000;

            if (bGP80)
            {
                // With bGP80 set, the ranges become 188..129 for 60000..119000 and 0..80 for
                // 120000..200000.
                VidMax = 188; VidMin = 129; vidVoltMax = 60000; vidVoltMin = 119000; vidOffset = 0; vidOffVoltMax = 80; vidOffVoltMin = 120000; vidOffsetMax = 200000;
            }

            for (int i = (int)VidMax; i >= VidMin; i--)
            {
                // The register list and the value list gain one entry per pass, so index i of one
                // always pairs with index i of the other.
                vt.Vol3ToSMBVal.Add(i);
                // The ratio's sign is negative and Math.Abs makes it positive. For i = 150: |(150
                // - 163) * 34000 / -34| = 13000, giving 73000. The divisions are exact for these
                // constants, so the steps do not drift.
                vout = vidVoltMax + Math.Abs((i - VidMax) * (vidVoltMin - vidVoltMax) / (VidMin - VidMax));
                vt.Vol3.Add(vout);
            }
            for (int i = (int)vidOffset; i <= vidOffVoltMax; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vout = vidOffVoltMin + Math.Abs((i - vidOffset) * (vidOffsetMax - vidOffVoltMin) / (vidOffVoltMax - vidOffset));
                vt.Vol3.Add(vout);
            }
        }
        private void buildVolTable4()
        {
            long vout;
            // Same two-segment scheme as buildVolTable3. With bGP80 false, registers 168..129 map
            // to 60000..99000 and 0..100 to 100000..200000; with it set, the ranges equal
            // buildVolTable3's.
            long VidMax = 168, VidMin = 129, vidVoltMax = 60000, vidVoltMin = 99000, vidOffset = 0, vidOffVoltMax = 100, vidOffVoltMin = 100000, vidOffsetMax = 200000;

            if (bGP80)
            {
                VidMax = 188; VidMin = 129; vidVoltMax = 60000; vidVoltMin = 119000; vidOffset = 0; vidOffVoltMax = 80; vidOffVoltMin = 120000; vidOffsetMax = 200000;
            }

            for (int i = (int)VidMax; i >= VidMin; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vout = vidVoltMax + Math.Abs((i - VidMax) * (vidVoltMin - vidVoltMax) / (VidMin - VidMax));
                vt.Vol4.Add(vout);
            }
            for (int i = (int)vidOffset; i <= vidOffVoltMax; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vout = vidOffVoltMin + Math.Abs((i - vidOffset) * (vidOffsetMax - vidOffVoltMin) / (vidOffVoltMax - vidOffset));
                vt.Vol4.Add(vout);
            }
        }
        private void buildVolTable5()
        {
            long vout;
            // These ranges are fixed and ignore bGP80: registers 188..129 map to 60000..119000 at
            // 1000 per register, then 0..30 map to 120000..150000.
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vout = 60000 + Math.Abs((i - 188) * 59000 / (-59));
                vt.Vol5.Add(vout);
            }
            for (int i = 0; i <= 30; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vout = 120000 + Math.Abs((i - 0) * 30000 / (30 - 0));
                vt.Vol5.Add(vout);
            }
        }
        private void buildVolTable6()
        {
            // Index 11 and buildRefVolTable2 (index 18) can both ask for this from different
            // Parallel.For threads. The flag is set inside the lock before filling, and any other
            // caller waits on the lock until the list is complete, so the fill happens once.
            lock (thisLock)
            {
                if (!bBuildVol6)
                {
                    bBuildVol6 = true;
                    // vt.Vol6 gets 60000 to 220000 in steps of 1000, 161 entries.
                    long Vol6Base = 60000, Vol6Max = 220000;
                    long Voltmp;

                    int count;

                    count = 0;
                    do
                    {
                        Voltmp = Vol6Base + (1000 * count);
                        vt.Vol6.Add(Voltmp);
                        count++;
                    } while (Voltmp != Vol6Max);
                }
            }
        }
        #endregion
        #region Vol offset
        /// <summary>
        /// Pairs registers 0 to 990 with values 0 to 99000 in steps of 100, 991 entries. The six
        /// offset builders differ only in the lists they fill.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            int i = 0;
            for (i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100);
            }
        }
        private void buildVolOffsetTable2()
        {
            int i = 0;
            for (i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100);
            }
        }
        private void buildVolOffsetTable3()
        {
            int i = 0;
            for (i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100);
            }
        }
        private void buildVolOffsetTable4()
        {
            int i = 0;
            for (i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100);
            }
        }
        private void buildVolOffsetTable5()
        {
            int i = 0;
            for (i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100);
            }
        }
        private void buildVolOffsetTable6()
        {
            int i = 0;
            for (i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
            }
        }
        #endregion
        /// <summary>
        /// Fills the lists for one index and is called concurrently by the constructor, so each
        /// case must touch only its own lists or take thisLock. The ratio tables are skipped when
        /// already filled, but the voltage builders append without clearing and so depend on one
        /// call per index.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case 0://GPU ratio
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case 3: // Ring ratio  
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case 4: // CPU ratio          
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case 5: // BCLK base clock          
                    // The FSB table is rebuilt on every call, with no Count check.
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case 6:// CPU core voltage
                    // A voltage table is built only for an index SystemInfor reports. With this
                    // class's SystemInfor, that excludes 6 and 21 unless sMB contains "Z2", 9 and
                    // 22 unless bSeparate is set, and 26 to 32 in every case.
                    if (SystemInfor(Vol) != "")
                        buildVolTable1();
                    break;
                case 7:// SA voltage
                    if (SystemInfor(Vol) != "")
                        buildVolTable2();
                    break;
                case 8:// IO voltage
                    if (SystemInfor(Vol) != "")
                        buildVolTable3();
                    break;
                case 9:// PLL voltage
                    if (SystemInfor(Vol) != "")
                        buildVolTable4();
                    break;
                case 10:// PLL OC voltage
                    if (SystemInfor(Vol) != "")
                        buildVolTable5();
                    break;
                case 11:// DDR voltage
                    if (SystemInfor(Vol) != "")
                        buildVolTable6();
                    break;
                case 17:// DDR Vref
                    if (SystemInfor(Vol) != "")
                        buildRefVolTable();
                    break;
                case 18:// Vref A
                    if (SystemInfor(Vol) != "")
                        buildRefVolTable2();
                    break;
                case 19:// Vref B
                    if (SystemInfor(Vol) != "")
                        buildRefVolTable3();
                    break;
                case 20:// ST
                    if (SystemInfor(Vol) != "")
                        buildRefVolTable4();
                    break;
                case 21:// GT
                    if (SystemInfor(Vol) != "")
                        buildRefVolTable5();
                    break;
                case 22://ST v6
                    if (SystemInfor(Vol) != "")
                        buildRefVolTable6();
                    break;
                case 23:// PCH
                    if (SystemInfor(Vol) != "")
                        buildRefVolTable7();
                    break;
                case 24:// PCH CLK
                    if (SystemInfor(Vol) != "")
                        buildRefVolTable8();
                    break;
                case 25:// DMI
                    if (SystemInfor(Vol) != "")
                        buildRefVolTable9();
                    break;
                case 26:// DDR2
                    if (SystemInfor(Vol) != "")
                        buildRefVolTable10();
                    break;
                case 27:// BCLK offset
                    if (SystemInfor(Vol) != "")
                        buildVolOffsetTable1();
                    break;
                case 28:// EDRAM offset
                    if (SystemInfor(Vol) != "")
                        buildVolOffsetTable2();
                    break;
                case 29:// PCH offset
                    if (SystemInfor(Vol) != "")
                        buildVolOffsetTable3();
                    break;
                case 30:// CORE offset
                    if (SystemInfor(Vol) != "")
                        buildVolOffsetTable4();
                    break;
                case 31:// MS offset
                    if (SystemInfor(Vol) != "")
                        buildVolOffsetTable5();
                    break;
                case 32:// EM offset
                    if (SystemInfor(Vol) != "")
                        buildVolOffsetTable6();
                    break;
                case 33:// Fan percent
                    string stra;
                    // Appends 50 strings to csFanThreshold, from "100 rpm" to "5000 rpm" in steps
                    // of 100.
                    for (int i = 1; i <= 50; i++)
                    {
                        stra = string.Concat(i * 100, " rpm");
                        csFanThreshold.Add(stra);
                    }

                    break;
                // 59 and 60 append the same four percentages to the shared csFanCtl list, so
                // building both leaves eight entries.
                case 59:
                case 60:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                // These indices need no table.
                case 1://BIOS version get bdefaultFound==true
                    break;
                case 2://Model
                    break;
                case 12://Track CPU/IGP
                    break;
                case 13://IGPU voltage
                    break;
                case 14://IGPU freq
                    break;
                case 15://DDR clock
                    break;
                case 16://Mem timing
                    break;
            }
        }
        /// <summary>
        /// build Vref / SA for 10mV / 5mV
        /// </summary>
        private void buildRefVolTable()
        {
            // Registers 254..129 map to 124000..249000, then registers 0..127 map to
            // 250000..377000, both in steps of 1000. The default register 0 is therefore index
            // 126.
            long vout;
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vout = 124000 + Math.Abs((i - 254) * 125000 / (-125));
                vt.DDRRef.Add(vout);
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vout = 250000 + Math.Abs((i - 0) * 127000 / (127 - 0));
                vt.DDRRef.Add(vout);
            }
        }
        /// <summary>
        /// build Vref A / SB for 5mV
        /// </summary>
        private void buildRefVolTable2()
        {
            // Builds the Vref A/B table around half the current DRAM voltage, so it needs vt.Vol6
            // and a hardware read of the DRAM setting. setVol case 11 runs it again after each
            // DRAM change.
            int intData = 0;
            // Makes sure vt.Vol6 exists before getVol(11) snaps the reading to it, even when this
            // runs on a Parallel.For thread ahead of index 11. C# locks are re-entrant for the
            // same thread, so buildVolTable6 can take thisLock again.
            lock (thisLock)
            {
                if (!bBuildVol6)
                    buildVolTable6();
            }
            // getVol case 11 reads the regulator and returns the matching vt.Vol6 index in
            // intData.
            getVol(11, ref intData, true);

            long RefParam, OffsetParam, VmaxIndex, VminIndex, DefaultIndexTable;
            // OffsetParam is half the DRAM value, so 120000 gives 60000. Register 128 will carry
            // this midpoint.
            if (intData >= 0)
                OffsetParam = vt.Vol6[intData] / 2;
            else
                OffsetParam = 60000; // DDR_V / 2
            RefParam = 1;
            // The lower segment ends one step, 500, below the midpoint, and the upper segment
            // starts at it.
            VminIndex = OffsetParam - 500;
            DefaultIndexTable = 128;

            VmaxIndex = OffsetParam;
            // Both lists are cleared first because setVol case 11 calls this again; without
            // clearing they would grow on every DRAM change.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // In the lower segment, registers from VvcoreIndexMin down to 1 map to 12000 up to
            // OffsetParam - 500, in steps of 500. For 120000 DRAM, VvcoreIndexMin = (59500 -
            // 12000) / 500 + 1 = 96, so register 96 is 12000 and register 1 is 59500. Register
            // numbers above 127 are stored as 127.
            int VvcoreIndexMin = (int)((VminIndex - 12000) / 500) + 1;
            for (int i = VvcoreIndexMin; i >= RefParam; i--)
            {
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                vt.DDRRef2.Add(12000 + Math.Abs((i - VvcoreIndexMin) * (VminIndex - 12000) / (RefParam - VvcoreIndexMin)));
            }

            // In the upper segment, registers 128 up to VvcoreIndexMax map to OffsetParam up to
            // 123500, in steps of 500. For OffsetParam 60000 the top is (123500 - 60000) / 500 +
            // 128 = 255, stored as 254, so 254 appears twice and IndexOf finds the first of the
            // two.
            int VvcoreIndexMax = (int)((123500 - VmaxIndex) / 500) + (int)DefaultIndexTable;
            for (int i = (int)DefaultIndexTable; i <= VvcoreIndexMax; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef2.Add(((VmaxIndex) + Math.Abs((i - DefaultIndexTable) * (123500 - (VmaxIndex)) / (VvcoreIndexMax - DefaultIndexTable))));
            }
        }
        private void buildRefVolTable3()
        {
            long vout;

            // Fixed layout equal to what buildRefVolTable2 produces for 120000 DRAM, written to
            // vt.DDRRef3. Registers 96..1 map to 12000..59500 and 128..255 to 60000..123500, in
            // steps of 500.
            for (int i = 96; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vout = 12000 + Math.Abs((i - 96) * 47500 / (-95));
                vt.DDRRef3.Add(vout);
            }
            for (int i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vout = 60000 + Math.Abs((i - 128) * 63500 / (127));
                vt.DDRRef3.Add(vout);
            }
        }
        private void buildRefVolTable4()
        {
            long vout;
            // Same ranges as buildVolTable4, including the bGP80 switch, but for the ST lists.
            long VidMax = 168, VidMin = 129, vidVoltMax = 60000, vidVoltMin = 99000, vidOffset = 0, vidOffVoltMax = 100, vidOffVoltMin = 100000, vidOffsetMax = 200000;

            if (bGP80)
            {
                VidMax = 188; VidMin = 129; vidVoltMax = 60000; vidVoltMin = 119000; vidOffset = 0; vidOffVoltMax = 80; vidOffVoltMin = 120000; vidOffsetMax = 200000;
            }

            for (int i = (int)VidMax; i >= VidMin; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vout = vidVoltMax + Math.Abs((i - VidMax) * (vidVoltMin - vidVoltMax) / (VidMin - VidMax));
                vt.DDRRef4.Add(vout);
            }
            for (int i = (int)vidOffset; i <= vidOffVoltMax; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vout = vidOffVoltMin + Math.Abs((i - vidOffset) * (vidOffsetMax - vidOffVoltMin) / (vidOffVoltMax - vidOffset));
                vt.DDRRef4.Add(vout);
            }
        }
        private void buildRefVolTable5()
        {
            // Same layout as buildVolTable1: the -1 marker, then 60000 to 215500 in steps of 500.
            // The 500 step matches the half-step encoding GT shares with core voltage in setVol.
            long Vol7Base = 60000, Vol7Max = 215500;
            long Voltmp;
            int count;

            vt.DDRRef5.Add(-1);
            count = 0;
            do
            {
                Voltmp = Vol7Base + (500 * count);
                vt.DDRRef5.Add(Voltmp);
                count++;
            } while (Voltmp != Vol7Max);
        }
        private void buildRefVolTable6()
        {
            long vout;
            // Same ranges as buildRefVolTable4, for the ST V6 lists.
            long VidMax = 168, VidMin = 129, vidVoltMax = 60000, vidVoltMin = 99000, vidOffset = 0, vidOffVoltMax = 100, vidOffVoltMin = 100000, vidOffsetMax = 200000;

            if (bGP80)
            {
                VidMax = 188; VidMin = 129; vidVoltMax = 60000; vidVoltMin = 119000; vidOffset = 0; vidOffVoltMax = 80; vidOffVoltMin = 120000; vidOffsetMax = 200000;
            }
            for (int i = (int)VidMax; i >= VidMin; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vout = vidVoltMax + Math.Abs((i - VidMax) * (vidVoltMin - vidVoltMax) / (VidMin - VidMax));
                vt.DDRRef6.Add(vout);
            }
            for (int i = (int)vidOffset; i <= vidOffVoltMax; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vout = vidOffVoltMin + Math.Abs((i - vidOffset) * (vidOffsetMax - vidOffVoltMin) / (vidOffVoltMax - vidOffset));
                vt.DDRRef6.Add(vout);
            }
        }
        private void buildRefVolTable7()
        {
            long vout;
            // Registers 40..1 map to 60000..99000, and registers 128..228 map to 100000..200000.
            // Register 128 is the entry getVol uses for a raw 0 and the one setVol writes as 0.
            for (int i = 40; i >= 1; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vout = 60000 + Math.Abs((i - 40) * 39000 / (-39));
                vt.DDRRef7.Add(vout);
            }
            for (int i = 128; i <= 228; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vout = 100000 + Math.Abs((i - 128) * 100000 / (100));
                vt.DDRRef7.Add(vout);
            }
        }
        private void buildRefVolTable8()
        {
            long vout;
            // Registers 168..129 map to 60000..99000, and registers 0..100 map to 100000..200000.
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vout = 60000 + Math.Abs((i - 168) * 39000 / (-39));
                vt.DDRRef8.Add(vout);
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vout = 100000 + Math.Abs(i * 100000 / (100));
                vt.DDRRef8.Add(vout);
            }
        }
        private void buildRefVolTable9()
        {
            long vout;

            // Registers 163..129 map to 60000..94000, and registers 0..105 map to 95000..200000.
            for (int i = 163; i >= 129; i--)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vout = 60000 + Math.Abs((i - 163) * 34000 / (-34));
                vt.DDRRef9.Add(vout);
            }
            for (int i = 0; i <= 105; i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vout = 95000 + Math.Abs(i * 105000 / (105));
                vt.DDRRef9.Add(vout);
            }
        }
        private void buildRefVolTable10()
        {
            long vout;

            // Registers 138..129 map to 320000..329000, and registers 0..80 map to 330000..410000.
            for (int i = 138; i >= 129; i--)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vout = 320000 + Math.Abs((i - 138) * 9000 / (-9));
                vt.DDRRef10.Add(vout);
            }
            for (int i = 0; i <= 80; i++)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vout = 330000 + Math.Abs(i * 80000 / (80));
                vt.DDRRef10.Add(vout);
            }
        }
        /// <summary>
        /// According to pos and Vol set voltage index set at voltagetool
        /// </summary>
        /// <param name="Vol">index of parameter</param>
        /// <param name="pos">index of parameter by value "-" means disable</param>
        public override void setVol(int Vol, int pos)
        {

            // pos is an index into the chosen control's table and is used without a range check,
            // so it must come from the same tables. Each case writes only when SystemInfor offers
            // the index, except the GPIO call in cases 17 to 19.
            switch (Vol)
            {
                case 3:// Ring ratio         
                    // setRingMutilper receives the ratio value, not its index.
                    if (SystemInfor(Vol) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case 6:// CPU core voltage
                    if (SystemInfor(Vol) != "")
                    {
                        // This is the inverse of getVol case 6. 120500 becomes 1205, which is odd,
                        // so 5 is taken off and bit 7 of 0xE5 is set, leaving vid 1200 / 10 = 120.
                        // 120000 becomes 1200, which is even, so the bit is cleared. Entries are
                        // multiples of 500, so the hundredth value ends in 0 or 5, and parity
                        // picks out the half steps.
                        Int32 vData = (Int32)vt.Vol1[pos];
                        if (vData > 0)
                        {
                            vData = vData / 100;
                            bool mOdd = false;
                            int EA;
                            if (vData % 2 == 1)
                                mOdd = true;
                            // 0xE5 is read first so that only bit 7 changes, because the GT case
                            // keeps its own half-step flag in bit 6 of the same register.
                            EA = Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE5);
                            if (mOdd)
                            {
                                vData = vData - 5;
                                EA = EA | 0x80;
                            }
                            else
                            {
                                EA = EA & 0x7f;
                            }
                            int vid = vData / 10;
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT, vid);
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE5, EA);
                        }
                        else
                        {
                            // The -1 entry writes VID 0 and clears bit 7, which getVol reads back
                            // as -1.
                            int EA;
                            EA = Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE5);
                            EA = EA & 0x7f;
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT, 0);
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE5, EA);
                        }
                    }
                    break;
                case 7:// SA voltage
                    if (SystemInfor(Vol) != "")
                        pv3203.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, ((int)vt.Vol2[pos] / 100));

                    break;
                case 8:// IO voltage
                    // Register values are written as listed, except that 0x80 goes out as 0,
                    // matching the read mapping in getVol.
                    if (SystemInfor(Vol) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, (vt.Vol3ToSMBVal[pos] == 0x80 ? 0 : vt.Vol3ToSMBVal[pos]));
                    break;
                case 9:// PLL voltage
                    if (SystemInfor(Vol) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, (vt.Vol4ToSMBVal[pos] == 0x80 ? 0 : vt.Vol4ToSMBVal[pos]));
                    break;
                case 10:// PLL OC voltage
                    if (SystemInfor(Vol) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, (vt.Vol5ToSMBVal[pos] == 0x80 ? 0 : vt.Vol5ToSMBVal[pos]));
                    break;
                case 11:// DDR voltage
                    if (SystemInfor(Vol) != "")
                    {
                        Byte byteData = 0;
                        // Before DRAM voltage changes, the current Vref A/B registers are decoded
                        // with the table built for the old DRAM voltage, so the same values can be
                        // put back after the rebuild.
                        byteData = Convert.ToByte(Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        int pos2 = vt.DDRRef2ToSMBVal.IndexOf(byteData);
                        if (pos2 >= 0 && pos2 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos2];

                        Byte byteData2 = 0;
                        byteData2 = Convert.ToByte(Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        int pos3 = vt.DDRRef2ToSMBVal.IndexOf(byteData2);
                        if (pos3 >= 0 && pos3 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos3];

                        // tmp becomes the current DRAM index read from hardware. The loops below
                        // move toward pos by at most 5 entries (5000 on the table scale) per
                        // write: from 10 to 23 the writes are 15, 20, 23, and from 23 to 10 they
                        // are 18, 13, 10.
                        int tmp = 0;
                        getVol(11, ref tmp, true);
                        if (pos >= tmp)
                        {
                            while (true)
                            {
                                tmp = (pos > tmp + 5 ? tmp + 5 : pos); pv3203.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, ((int)vt.Vol6[tmp] / 100));
                                if (pos == tmp)
                                    break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                tmp = (pos < tmp - 5 ? tmp - 5 : pos); pv3203.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, ((int)vt.Vol6[tmp] / 100));
                                if (pos == tmp)
                                    break;
                            }
                        }

                        // Rebuilds vt.DDRRef2 around the new DRAM voltage, so the same register
                        // now means a different Vref value.
                        buildRefVolTable2();
                        // A raw 0 stands for register 128, the half-DRAM entry, which follows the
                        // new DRAM voltage by itself. Only non-zero registers are rewritten: the
                        // saved value is found in the rebuilt table and written through setVol 18
                        // or 19.
                        if (byteData != 0)
                        {
                            pos2 = vt.DDRRef2.IndexOf(m_RefVol2);
                            setVol(18, pos2);
                        }
                        if (byteData2 != 0)
                        {
                            pos3 = vt.DDRRef2.IndexOf(m_RefVol3);
                            setVol(19, pos3);
                        }
                    }
                    break;
                case 17://DDR Vref
                    // The super I/O GPIO output is set before each of the three reference writes,
                    // even when SystemInfor leaves the index unsupported.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(Vol) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, (vt.DDRRefToSMBVal[pos] == 0x80 ? 0 : vt.DDRRefToSMBVal[pos]));
                    break;
                case 18://Vref A
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(Vol) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, (vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]));
                    break;
                case 19://Vref B
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(Vol) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, (vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]));
                    break;
                case 20://ST
                    if (SystemInfor(Vol) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, (vt.DDRRef4ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef4ToSMBVal[pos]));
                    break;
                case 21://GT
                    if (SystemInfor(Vol) != "")
                    {
                        // Same encoding as case 6, but on VID register 0xE4 with bit 6 (0x40) of
                        // 0xE5. Masking with 0xbf clears only that bit, so the core half-step bit
                        // survives.
                        Int32 vData = (Int32)vt.DDRRef5[pos];
                        if (vData > 0)
                        {
                            vData = vData / 100;
                            bool mOdd = false;
                            int EA;
                            if (vData % 2 == 1)
                                mOdd = true;
                            EA = Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE5);
                            if (mOdd)
                            {
                                vData = vData - 5;
                                EA = EA | 0x40;
                            }
                            else
                            {
                                EA = EA & 0xbf;
                            }
                            int vid = vData / 10;
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE4, vid);
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE5, EA);
                        }
                        else
                        {
                            int EA;
                            EA = Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE5);
                            EA = EA & 0xbf;
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE4, 0);
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE5, EA);
                        }
                    }

                    break;
                case 22://ST v6
                    if (SystemInfor(Vol) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, (vt.DDRRef6ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef6ToSMBVal[pos]));
                    break;
                case 23:// PCH
                    if (SystemInfor(Vol) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, (vt.DDRRef7ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef7ToSMBVal[pos]));
                    break;
                case 24:// PCH CLK
                    if (SystemInfor(Vol) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, (vt.DDRRef8ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef8ToSMBVal[pos]));
                    break;
                case 25://DMI
                    if (SystemInfor(Vol) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, (vt.DDRRef9ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef9ToSMBVal[pos]));
                    break;
                case 26://DDR2
                    if (SystemInfor(Vol) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, (vt.DDRRef10ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef10ToSMBVal[pos]));
                    break;
                case 27://BCLK offset
                    if (SystemInfor(Vol) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case 28://EDRAM offset
                    if (SystemInfor(Vol) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case 29://PCH offset
                    if (SystemInfor(Vol) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case 30://CORE offset
                    if (SystemInfor(Vol) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case 31://MS offset
                    if (SystemInfor(Vol) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case 32://EM offset
                    if (SystemInfor(Vol) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }
        /// <summary>
        /// Get system info   	
        /// </summary>
        /// <param name="info">
        /// cpu = 100,         ///< CPU Type            
        /// mb = 101,          ///< Mainboard Name   
        /// cpu2,           ///< CPU Type default     
        /// mb2,            ///< Default Mainboard    
        /// superio = 105,     ///< SuperIO type         
        /// mp,             ///< mailbox control      
        /// ring,           ///< ring ration control  
        /// cpur,           ///< CPU ratio control    
        /// igpu,           ///< iGPU control         
        /// igpur = 5,         ///< iGPU ratio control   
        /// vid = 6,           ///< Vol 0                
        /// vid1 = 7,          ///< Vol 1                
        /// vid2 = 8,          ///< Vol 2                
        /// vid3 = 9,          ///< Vol 3                
        /// vid4 = 10,          ///< Vol 4                
        /// vid5 = 11,          ///< Vol 5                
        /// vid6,           ///< Vol 6                
        /// vid7,           ///< Vol 7                
        /// vid8,           ///< Vol 8                
        /// vid9,           ///< Vol 9                
        /// ir = 17,           ///< Ref.1 volt           
        /// irA = 18,          ///< Ref.2 volt           
        /// irB = 19,          ///< Ref.3 volt           
        /// irC = 20,          ///< Ref.4 volt           
        /// irD = 21,          ///< Ref.5 volt           
        /// irE = 22,          ///< Ref.6 volt           
        /// irF = 23,          ///< Ref.7 volt           
        /// irG = 24,          ///< Ref.8 volt           
        /// irH = 25,          ///< Ref.9 volt           
        /// irI = 26,          ///< Ref.10 volt          
        /// ofs1 = 27,         ///< offset 1             
        /// ofs2 = 28,         ///< offset 2             
        /// ofs3 = 29,         ///< offset 3             
        /// ofs4 = 30,         ///< offset 4             
        /// ofs5 = 31,         ///< offset 5             
        /// ofs6 = 32,         ///< offset 6             
        /// vidmin = 33,       ///< vid for minimum ctrl 
        /// vidult = 34,       ///< vid for ultra ctrl   
        /// vidport = 35,      ///< vid for port ctrl    
        /// gain = 36,         ///< gain adj ctrl        
        /// freqCtrl = 37,     ///< base freq ctrl       
        /// freqCap = 38,      ///< base freq cap        
        /// freqFloor = 39,    ///< base freq filter     
        /// refctrl = 40,      ///< ref freq ctrl        
        /// blclkcctrl = 41,   ///< blck clk ctrl        
        /// blclkc = 42,       ///< blck clk adj ctrl    
        /// refclk = 43,       ///< ref clk adj ctrl     
        /// flatctrl = 44,     ///< flat clock ctrl      
        /// flat = 45,         ///< flat clock           
        /// fanauto = 46,      ///< fan auto ctrl        
        /// fancool = 47,      ///< fan full speed       
        /// fanpercent = 48,   ///< fan percent          
        /// tray = 49,         ///< show in tray         
        /// trayopt = 50,      ///< tray option          
        /// vrm = 51,          ///< multi vrm ctrl       
        /// phasectrl = 52,    ///< multi phase ctrl     
        /// phase = 53,        ///< multi phase option   
        /// fixratio = 54,     ///< fix ratio option     
        /// istepup = 55,      ///< single/mult step up  
        /// istepdown = 56,    ///< single/mult step down
        /// up = 57,            ///< percent up step up
        /// down = 58,           ///<percent down step down 
        /// fan1ctl = 59,           ///<cpu fan ctrl 
        /// fan2ctl = 60,           ///<pump fan ctrl
        /// fan3ctl = 61,           ///<SYS_FAN1 ctrl
        /// fan4ctl = 62,           ///<SYS_FAN2 ctrl
        /// fan5ctl = 63,           ///<SYS_FAN3 ctrl
        /// fan6ctl = 64,           ///<SYS_FAN4 ctrl
        /// fan3ctl_custom = 65,    ///<Custom SYS_FAN1 ctrl
        /// ghz,            ///< ghz support          
        /// ins,            ///< install              
        /// ovt,            ///< Over temp            
        /// MSRW,           ///< MSR control          
        /// EC,             ///< EC control           
        /// WMI,            ///< WMI control          
        /// beatp,          ///< battery protect      
        /// beat = 71,         ///< beat light           
        /// tp = 72,           ///< Touch Panel          
        /// beep,           ///< Beep->reserve        
        /// unde,           ///< Fan under speed      
        /// key,            ///< fan key              
        /// mbled,           ///< mainboard led        
        /// vrtt = 77,         ///< vrm temp             
        /// idcf,           ///< mouse idcs           
        /// show = 79,         ///< show message on/off  
        /// cpu_v = 81,        ///< CPU IN voltage       
        /// pch_v,          ///< PCH IN voltage       
        /// igpu_fq = 14,      ///< iGPU clock           
        /// ddr_fq,          ///< DDR clock            
        /// mem_timing,     ///< Mem Timing when DDR on 
        /// igpu_v = 13,       ///< iGPU IN voltage      
        /// wk, //wake up
        /// r_intel = 96, //rw intel always
        /// fan_m=99, //Realtek chipset controlfan
        /// win=109,            ///< wndows is win10
        /// bios9e = 110        ///  0x9e reg.7 more1g 
        /// bios9de = 111        /// 0x9e reg.7 win10 
        ///</param>
        /// <param name="index">index of parameter by value "-" means disable</param>
        /// <returns>true means get correct info</returns>
        public override string SystemInfor(int info, int index = 0)
        {
            // Returns a display label or flag string for an index. An empty string means the
            // feature is not offered, and the rest of this class checks for that before building
            // tables, reading or writing. Indices without a case return empty.
            string rtsname = "";
            Byte temp;
            switch (info)
            {
                case 100: // CPU Type            
                    rtsname = "Intel";
                    break;
                case 101: // Mainboard Name   
                    rtsname = sMB;
                    break;
                case 102: // CPU Type default     
                    rtsname = "Intel";
                    break;
                case 103: // Default Mainboard    
                    rtsname = sMB;
                    break;
                case 104:///< NCT Chipset
                    rtsname = "Nuvoton";
                    break;
                case 105:///< SuperIO type         
                    rtsname = GetSuperIO();
                    break;
                case 3: // ring ration control  
                    // The ring ratio is hidden while CPU.LockMailBox() reports true, which also
                    // stops getVol and setVol from acting on index 3.
                    rtsname = ((CPU.LockMailBox()) ? "" : "Ring Ratio");
                    break;
                case 4: // CPU ratio control    
                    rtsname = "CPU Ratio";
                    break;
                case 1: // iGPU control         
                    rtsname = "1"; // iGPU support
                    break;
                case 2: // Vol 0               
                    rtsname = "1";
                    break;
                case 5: // iGPU ratio control 
                    // A plain substring test on the inherited sMB name; core voltage, GT and item
                    // 77 use the same test.
                    rtsname = (sMB.Contains("Z2")) ? "Base Clock (MHz)" : "";
                    break;
                case 36://gain adj ctrl        
                    rtsname = "1";
                    break;
                case 39: // base freq filter   
                    rtsname = "1";
                    break;
                case 6:// CPU core voltage
                    rtsname = (sMB.Contains("Z2")) ? "CPU Core voltage" : "";
                    break;
                case 7:// SA voltage
                    rtsname = "SA voltage";
                    break;
                case 8:// IO voltage
                    rtsname = "IO voltage";
                    break;
                case 9:// PLL voltage
                    // PLL and ST V6 are offered only when bSeparate was set at construction.
                    rtsname = bSeparate ? "PLL voltage" : "";
                    break;
                case 10:// PLL OC voltage
                    rtsname = "PLL OC voltage";
                    break;
                case 11:// DDR voltage
                    rtsname = "DRAM voltage";
                    break;
                case 16:// DDR VREF
                    rtsname = "DDR VREF";
                    break;
                case 17:// DDR Vref
                    rtsname = "DRAM VPP voltage";
                    break;
                case 18:// Vref A
                    rtsname = "DRAM CH__A VREF (V)";
                    break;
                case 19:// Vref B
                    rtsname = "DRAM CH__B VREF (V)";
                    break;
                case 20:// ST
                    rtsname = "ST voltage";
                    break;
                case 21:// GT
                    rtsname = (sMB.Contains("Z2")) ? "GT voltage" : "";
                    break;
                case 22://ST v6
                    rtsname = bSeparate ? "ST V6 voltage" : "";
                    break;
                case 23:// PCH
                    rtsname = "PCH voltage";
                    break;
                case 24:// PCH CLK
                    rtsname = "PCH CLK voltage";
                    break;
                case 25:// DMI
                    rtsname = "DMI voltage";
                    break;
                case 26:// DDR2
                    // Returning empty for 26 to 32 means their tables are never built and their
                    // reads and writes are skipped.
                    break;
                case 27:// BCLK offset
                    break;
                case 28:// EDRAM offset
                    break;
                case 29:// PCH offset
                    break;
                case 30:// CORE offset
                    break;
                case 31:// MS offset
                    break;
                case 32:// EM offset
                    break;
                case 42:// read VCCGT
                    rtsname = "GT voltage";
                    break;
                case 43:// read DRAM VIN
                    rtsname = "DRAM voltage";
                    break;
                case 44:// read IO V
                    rtsname = "CPU IO voltage";
                    break;
                case 45:// read SA V
                    rtsname = "CPU SA voltage";
                    break;
                case 46://PCH
                    rtsname = "PCH voltage";
                    break;
                case 47://read VCCRING
                    break;
                case 48://read VCCSA
                    break;
                case 33:// Fan percent
                    break;
                case 59:// cpu fan ctrl 
                    rtsname = "CPU fan 1";
                    break;
                case 60:// pump fan ctrl
                    rtsname = "PUMP fan 1";
                    break;
                case 61:// SYS_FAN1 ctrl
                    rtsname = "SYS fan 1";
                    break;
                case 62:// SYS_FAN2 ctrl
                    rtsname = "SYS fan 2";
                    break;
                case 63:// SYS_FAN3 ctrl
                    rtsname = "SYS fan 3";
                    break;
                case 64:// SYS_FAN4 ctrl
                    rtsname = "SYS fan 4";
                    break;
                case 65:// Custom SYS_FAN1 ctrl
                    break;
                case 70:// ghz support          
                    rtsname = "1";
                    break;
                case 76://vrm temp             
                    rtsname = "1";
                    break;
                case 77://mouse idcs           
                    rtsname = (sMB.Contains("Z2")) ? "1" : "";
                    break;
                case 79://show message on/off  
                    rtsname = "";
                    break;
                case 81:// CPU IN voltage       
                    rtsname = "CPU";
                    break;
                case 82:// PCH IN voltage       
                    rtsname = "System";
                    break;
                case 83://show message on/off  
                    rtsname = "";
                    break;
                case 96: //rw intel always
                    rtsname = "Intel";
                    break;
                case 97: //rw intel always
                    rtsname = "Intel";
                    break;
                case 99: // Realtek chipset controlfan
                    rtsname = "Realtek";
                    break;
                case 109://  win10
                    rtsname = "1";
                    break;
                case 111:
                    // Convert.ToByte needs the flag value to fit in 0..255. The result is "1" only
                    // when bit 7 of it is set.
                    temp = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    rtsname = ((temp >> 7) == 1) ? "1" : ""; ;
                    break;
                case 110:
                    temp = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Only bit 6 is kept and shifted down, so the result is "1" exactly when that
                    // bit is set.
                    temp = (Byte)(temp & 0x40);
                    rtsname = ((temp >> 6) == 1) ? "1" : ""; ;
                    break;
            }
            return rtsname;
        }
        /// <summary>
        /// Get OC item
        /// </summary>
        /// <param name="info">index of OC item</param>
        /// <returns>display name of the item, empty when not supported</returns>
        public override string OC_HW_Item(int info)
        {
            // Returns the localized name for an item from application resources. Items 3, 6, 9, 21
            // and 22 are gated exactly as in SystemInfor, so hidden controls get no label, and the
            // fan items use fixed text. FindResource throws when a key is missing, so every key
            // used here must exist in the resources.
            string str = "";
            switch (info)
            {
                case 3: // ring ration control  
                    str = ((CPU.LockMailBox()) ? "" : (string)Application.Current.FindResource("m_Ringratio"));
                    break;
                case 6:// CPU core voltage
                    str = (sMB.Contains("Z2")) ? (string)Application.Current.FindResource("m_CPUCore_V") : ""; ;
                    break;
                case 7:// SA voltage
                    str = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case 8:// IO voltage
                    str = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case 9:// PLL voltage
                    str = bSeparate ? (string)Application.Current.FindResource("m_PLL_V") : "";
                    break;
                case 10:// PLL OC voltage
                    str = (string)Application.Current.FindResource("m_PLLOC_V");
                    break;
                case 11:// DDR voltage
                    str = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case 17:// DDR Vref
                    str = (string)Application.Current.FindResource("m_DRAMVPP_V");
                    break;
                case 18:// Vref A
                    str = (string)Application.Current.FindResource("m_DRAM_A_VREF_V");
                    break;
                case 19:// Vref B
                    str = (string)Application.Current.FindResource("m_DRAM_B_VREF_V");
                    break;
                case 20:// ST
                    str = (string)Application.Current.FindResource("m_ST_V");
                    break;
                case 21:// GT
                    str = (sMB.Contains("Z2")) ? (string)Application.Current.FindResource("m_GT_V") : ""; ;
                    break;
                case 22:// ST v6
                    str = bSeparate ? (string)Application.Current.FindResource("m_STV6_V") : "";
                    break;
                case 23:// PCH
                    str = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case 24:// PCH CLK
                    str = (string)Application.Current.FindResource("m_PCHCLK_V");
                    break;
                case 25:// DMI
                    str = (string)Application.Current.FindResource("m_DMI_V");
                    break;
                case 26:// DDR2
                    // Items with empty cases, including 26 to 32 and the monitor reads 47 and 48,
                    // get an empty name, as do indices without a case.
                    break;
                case 27:// offset 1
                    break;
                case 28:// offset 2
                    break;
                case 29:// offset 3
                    break;
                case 30:// offset 4
                    break;
                case 31:// offset 5
                    break;
                case 32:// offset 6
                    break;
                case 42:// read VCCGT
                    str = (string)Application.Current.FindResource("m_GT_V");
                    break;
                case 43:// read DRAM VIN
                    str = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case 44:// read IO V
                    str = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case 45:// read SA V
                    str = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case 46:// read PCH voltage
                    str = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case 47:// read VCCRING
                    break;
                case 48:// read VCCSA
                    break;
                case 59:// cpu fan ctrl
                    str = "CPU fan 1";
                    break;
                case 60:// pump fan ctrl
                    str = "PUMP fan 1";
                    break;
                case 61:// SYS_FAN1 ctrl
                    str = "SYS fan 1";
                    break;
                case 62:// SYS_FAN2 ctrl
                    str = "SYS fan 2";
                    break;
                case 63:// SYS_FAN3 ctrl
                    str = "SYS fan 3";
                    break;
                case 64:// SYS_FAN4 ctrl
                    str = "SYS fan 4";
                    break;
                case 65:// Custom SYS_FAN1 ctrl
                    break;
                case 81:// CPU IN voltage       
                    str = (string)Application.Current.FindResource("m_CPU");
                    break;
                case 82:// PCH IN voltage       
                    str = (string)Application.Current.FindResource("m_SYS");
                    break;
                case 83:
                    break;
                case 4:// CPU ratio control
                    break;
                case 5:// iGPU ratio control
                    break;
                case 12://track cpu/igpu
                    break;
                case 13:// iGPU IN voltage
                    break;
                case 14:// iGPU clock
                    break;
                case 15:// DDR clock
                    break;
                case 16:// Mem Timing when DDR ON
                    break;
                case 33:// vid for minimum ctrl 
                    break;
                case 34:// vid for ultra ctrl   
                    break;
                case 35:// vid for port ctrl    
                    break;
                case 36:// gain adj ctrl
                    break;
                case 37:// base freq ctrl    
                    break;
                case 38:// base freq cap         
                    break;
                case 39:// base freq filter     
                    break;
                case 40:// ref freq ctrl        
                    break;
                case 41:// blck clk ctrl        
                    break;
                case 49:// show in tray         
                    break;
                case 50:// tray option          
                    break;
                case 51:// multi vrm ctrl       
                    break;
                case 52:// multi phase ctrl     
                    break;
                case 53:// multi phase option   
                    break;
                case 54:// fix ratio option     
                    break;
                case 55:// single/mult step up  
                    break;
                case 56:// single/mult step down
                    break;
                case 57:// percent up step up
                    break;
                case 58://percent down step down 
                    break;
            }
            return str;
        }
        #endregion
    }
}
