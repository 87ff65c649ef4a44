/*
 * Reads, sets and labels voltages, ratios, fan settings and board capabilities for one mainboard
 * type, built on the Mainboard base class. The constructor builds lookup tables in parallel. Each
 * voltage table is a value list paired with a list of raw register bytes, and getVol, setVol,
 * getVolDefault, IsWarningLevel and getWarningLevel all pass table indexes between them.
 * SystemInfor acts as the capability gate: an item whose string is empty gets no table and is
 * skipped by getVol and setVol. getVol caches each reading in inherited fields, so calls with
 * bHWAction false return the last cached value without touching hardware.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CommandCenter.Class;
using System.Threading.Tasks;
namespace CommandCenter.MB.B150
{
    /// <summary>
    /// Voltage tables use the scale shown by the inline comments, 60000 for 0.6V. getVol divides by
    /// 100000 before returning, so a table value of 120000 comes back as 1.2 and a cached value of
    /// 95000 as 0.95.
    /// </summary>
    class MS7A13_1 : Mainboard
    {
        /// <summary>
        /// Parallel.For returns only after every iteration has finished, so all tables the loop
        /// covers are filled when the constructor returns. The fan fields are set afterwards and do
        /// not depend on them.
        /// </summary>
        public MS7A13_1()
            : base()
        {
            
            // The settings file holds the VOL section keys CPU and GPU. setVol writes "on" there
            // after a software voltage change, and getVol then stops reading the BIOS option for
            // that rail and uses the offset getter instead.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");
            // The probe runs once per instance. When it succeeds, the CPUCORE and Dual_Ch_DDR_C1
            // items read and write through isl95858 with second arguments 0 and 1, and skip the
            // BIOS, INI and offset paths entirely.
            bSupportISL = isl95858.CheckSupport(128, 0);
            // Each iteration receives one SYSTEMINFOR integer, logs its enum name and fills that
            // item's table. An integer with no matching case in buildTable only produces the log
            // line.
            Action<int> act = state =>
            {
                Class_LogMessage.WriteLog(String.Format("Motherboard-{0}", ((Mainboard.SYSTEMINFOR)state).ToString()), false);
                buildTable(state);
            };
            // The bounds cover SYSTEMINFOR integers 0 through 27, 28 iterations in all. A
            // buildTable case whose enum value lies outside this range is never run by the
            // constructor.
            int fromInclusive = 0;
            int toExclusive = 28;
            // Iterations may run at the same time on different threads and in no fixed order. The
            // call blocks until all of them have completed.
            Parallel.For(fromInclusive, toExclusive, act);
            // Fixed values for this board's system fan, stored in inherited fields. They are
            // assigned after the tables are built and are independent of them.
            nSystemp = 146;
            nSysFan1 = 192;
            nSysFan2 = 196;
            nSysFan1_Bank = 1;
            nSysFan2_Bank = 3;
            nSysFan1_Speed = 1;
            nSysFan2_Speed = 17;
            nDefaultSysFan_1 = 0;
            nDefaultSysFan_2 = 18;
            nDefaultSysFanSpeed_1 = 54;
            nDefaultSysFanSpeed_2 = 56;
        }

        /// <summary>
        /// Delegates straight to the service's hw_setnAutoFan4 and keeps no state in this class.
        /// </summary>
        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan4();
        }

        /// <summary>
        /// Returns whatever hw_SetnAutoFanEnd4 reports; nothing is cached here.
        /// </summary>
        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }

        /// <summary>
        /// Returns one item's voltage as a float where 1.0 equals table value 100000, and reports
        /// the item's table index through pos1. pos1 is 0 when nothing was read and -1 when a value
        /// read back is not in the table. With bHWAction true and a non-empty SystemInfor string, a
        /// case reads hardware, maps the raw byte through its ...ToSMBVal list to an index and
        /// refreshes its cache only when that index is in range. An unknown Vol returns 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float vol = 0f; byte val = 0;
            // pos1 is cleared so that a call which skips the hardware read reports index 0 and not
            // the value the caller passed in.
            pos1 = 0;
            List<string> bioslist = new List<string>();
            string bios_target = "";
            bool ok = false;
            switch (Vol)
            {
                // The ring case returns a position, not a ratio. vol is set to pos1, so the float
                // result is pos1 / 100000: index 5 gives 0.00005. Callers that need the position
                // should take it from pos1.
                case (int)SYSTEMINFOR.RING:
                    {
                        if (bHWAction == true)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.RING) != "")
                            {
                                float ratio = getRingsetMutilper(true);
                                // A ratio of 0 or 0x53 (83, the same value getVolDefault handles
                                // specially) is looked up as -1. pos1 is then the index of a -1
                                // entry if RingRatio holds one, and -1 otherwise.
                                float m_retio = ratio == 0 || ratio == 0x53 ? -1 : ratio;
                                pos1 = vt.RingRatio.IndexOf(m_retio);
                            }
                        }
                        vol = pos1;
                        break;
                    }
                case (int)SYSTEMINFOR.CPUCORE:
                    {
                        if (bHWAction == true)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.CPUCORE) != "")
                            {
                                // On the regulator path the register value is matched exactly
                                // against Vol1. A value that falls between table steps leaves pos1
                                // at -1, while m_Vol1 still keeps the raw value.
                                if (bSupportISL)
                                {
                                    m_Vol1 = (long)isl95858.getVolReg(128, 0);
                                    pos1 = vt.Vol1.IndexOf(m_Vol1);
                                }
                                else
                                {                                    
                                    // The INI key reads "on" only after setVol has changed core
                                    // voltage by software. Until then the BIOS option is preferred
                                    // over getVCoreOffset().
                                    if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                                    {
                                        #region 非Rgion -- BIOS option
                                        // GetBIOSC sets ok when the named option is found. The
                                        // parsed number is then multiplied by 100, so a BIOS value
                                        // of 1250 becomes 125000, which getVol returns as 1.25.
                                        bios_target =
                                        Class_MSIBIOSDataService.GetBIOSC(
                                        ref bioslist,
                                        @"CPU Core Voltage ",
                                        "Overclocking",
                                        ref ok,
                                        "false");
                                        if (ok)
                                        {
                                            try
                                            {
                                                int bios_val = (int)Class_LogMessage.StringToInt(bios_target);
                                                // A BIOS value of zero or less falls back to
                                                // getVCoreOffset(), and so does a parse that throws
                                                // in the catch below.
                                                m_Vol1 = bios_val > 0 ? bios_val * 100 : (long)getVCoreOffset();
                                            }
                                            catch (Exception ex)
                                            {
                                                m_Vol1 = (long)getVCoreOffset();
                                            }
                                        }
                                        else
                                            m_Vol1 = (long)getVCoreOffset();
                                        #endregion
                                    }
                                    else
                                        m_Vol1 = (long)getVCoreOffset();

                                    // Snaps the value onto the table. Vol1 is ordered by
                                    // GetVoltageDiscount against m_Vol1, the first entry is taken,
                                    // and m_Vol1 is replaced by it, so on this path the cache
                                    // always holds a table value. First() throws on an empty Vol1,
                                    // which is the state when buildTable skipped CPUCORE.
                                    pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount((int)m_Vol1, p)).First());
                                    if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                        m_Vol1 = vt.Vol1[pos1];
                                }
                            }
                        }
                        vol = m_Vol1;
                        break;
                    }
                case (int)SYSTEMINFOR.CPUMISC:
                    {
                        if (bHWAction == true)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.CPUMISC) != "")
                            {
                                // ByteRead(32, 1) matches VOL2_SLV (0x20) and VOL2_PORT in
                                // DEVICE_SLAVE_ADDRESS. A raw 0 is looked up as 128, because
                                // Vol2ToSMBVal stores 128 for the 105000 step and setVol sends
                                // that step as 0. Bytes outside 1–45 and 128–223 give pos1 -1 and
                                // leave m_Vol2 unchanged.
                                val = Convert.ToByte(Class_MSISMBService.ByteRead(32, 1));
                                if (val == 0) val = 128;
                                pos1 = vt.Vol2ToSMBVal.IndexOf(val);
                                if (pos1 >= 0 && pos1 < vt.Vol2.Count) m_Vol2 = vt.Vol2[pos1];
                            }
                        }
                        vol = m_Vol2;
                        break;
                    }
                case (int)SYSTEMINFOR.CPURING:
                    {
                        if (bHWAction == true)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.CPURING) != "")
                            {
                                val = Convert.ToByte(Class_MSISMBService.ByteRead(32, 2));
                                // This table stores 0 for the 95000 step and never 128, so a raw
                                // 128 is folded to 0 before the lookup. Raw 0 and raw 128
                                // therefore both read as index 35, and raw 129 to 163 cover the
                                // steps below it.
                                if (val == 128) val = 0;
                                pos1 = vt.Vol3ToSMBVal.IndexOf(val);
                                if (pos1 >= 0 && pos1 < vt.Vol3.Count) m_Vol3 = vt.Vol3[pos1];
                            }
                        }
                        vol = m_Vol3;
                        break;
                    }
                case (int)SYSTEMINFOR.PCHCORE:
                    {
                        if (bHWAction == true)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.PCHCORE) != "")
                            {
                                // The arguments match VOL4_SLV (0x2A) and VOL4_PORT. Raw 0 and 128
                                // both resolve to index 40, the 100000 entry; raw 1 gives index
                                // 41, 101000.
                                val = Convert.ToByte(Class_MSISMBService.ByteRead(42, 2));
                                if (val == 128) val = 0;
                                pos1 = vt.Vol4ToSMBVal.IndexOf(val);
                                if (pos1 >= 0 && pos1 < vt.Vol4.Count) m_Vol4 = vt.Vol4[pos1];
                            }
                        }
                        vol = m_Vol4;
                        break;
                    }
                case (int)SYSTEMINFOR.CPUIOA:
                    {
                        if (bHWAction == true)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.CPUIOA) != "")
                            {
                                // The arguments match VOL5_SLV (0x26) and VOL5_PORT. Raw 0 or 128
                                // resolve to index 60, 120000, and raw 80 to the top entry,
                                // 200000.
                                val = Convert.ToByte(Class_MSISMBService.ByteRead(38, 3));
                                if (val == 128) val = 0;
                                pos1 = vt.Vol5ToSMBVal.IndexOf(val);
                                if (pos1 >= 0 && pos1 < vt.Vol5.Count) m_Vol5 = vt.Vol5[pos1];
                            }
                        }
                        vol = m_Vol5;
                        break;
                    }
                case (int)SYSTEMINFOR.CPUIOD:
                    {
                        if (bHWAction == true)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.CPUIOD) != "")
                            {
                                // The arguments match VOL6_SLV and VOL6_PORT. Raw 0 or 128 give
                                // index 60 (120000) and raw 40 gives 160000; bytes 41–127 and
                                // 189–255 give -1. buildRefVolTable2 and the ramp in setVol both
                                // call this case to learn the current index.
                                val = Convert.ToByte(Class_MSISMBService.ByteRead(38, 1));
                                if (val == 128) val = 0;
                                pos1 = vt.Vol6ToSMBVal.IndexOf(val);
                                if (pos1 >= 0 && pos1 < vt.Vol6.Count) m_Vol6 = vt.Vol6[pos1];
                            }
                        }
                        vol = m_Vol6;
                        break;
                    }
                case (int)SYSTEMINFOR.Bank2_REF_DDRK:
                    {
                        if (bHWAction == true)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Bank2_REF_DDRK) != "")
                            {
                                // The arguments match REFVOL1_SLV (0x28) and REFVOL1_PORT. Raw 128
                                // folds to 0, which sits at index 126, the 250000 entry.
                                val = Convert.ToByte(Class_MSISMBService.ByteRead(40, 3));
                                if (val == 128) val = 0;
                                pos1 = vt.DDRRefToSMBVal.IndexOf(val);
                                if (pos1 >= 0 && pos1 < vt.DDRRef.Count) m_RefVol1 = vt.DDRRef[pos1];
                            }
                        }
                        vol = m_RefVol1;
                        break;
                    }
                case (int)SYSTEMINFOR.Bank3_REF_DDRK:
                    {
                        if (bHWAction == true)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Bank3_REF_DDRK) != "")
                            {
                                // The arguments match REFVOL2_SLV and REFVOL2_PORT. A raw 0
                                // becomes 128, which buildRefVolTable2 places at the entry equal
                                // to half the CPUIOD value read while the table was built.
                                val = Convert.ToByte(Class_MSISMBService.ByteRead(40, 1));
                                if (val == 0) val = 128;
                                pos1 = vt.DDRRef2ToSMBVal.IndexOf(val);
                                if (pos1 >= 0 && pos1 < vt.DDRRef2.Count) m_RefVol2 = vt.DDRRef2[pos1];
                            }
                        }
                        vol = m_RefVol2;
                        break;
                    }
                case (int)SYSTEMINFOR.Bank3_REF_DDRD:
                    {
                        if (bHWAction == true)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Bank3_REF_DDRD) != "")
                            {
                                // Reads port 2 of the same device as the previous case and applies
                                // the same raw-0-to-128 fold before the lookup.
                                val = Convert.ToByte(Class_MSISMBService.ByteRead(40, 2));
                                if (val == 0) val = 128;
                                pos1 = vt.DDRRef2ToSMBVal.IndexOf(val);
                                if (pos1 >= 0 && pos1 < vt.DDRRef2.Count) m_RefVol3 = vt.DDRRef2[pos1];
                            }
                        }
                        vol = m_RefVol3;
                        break;
                    }
                case (int)SYSTEMINFOR.Dual_Ch_DDR_A23:
                    {
                        if (bHWAction == true)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Dual_Ch_DDR_A23) != "")
                            {
                                // The arguments match REFVOL4_SLV (0x2A) and REFVOL4_PORT. Raw 0
                                // or 128 give index 40, the 100000 entry.
                                val = Convert.ToByte(Class_MSISMBService.ByteRead(42, 1));
                                if (val == 128) val = 0;
                                pos1 = vt.DDRRef4ToSMBVal.IndexOf(val);
                                if (pos1 >= 0 && pos1 < vt.DDRRef4.Count) m_RefVol4 = vt.DDRRef4[pos1];
                            }
                        }
                        vol = m_RefVol4;
                        break;
                    }
                case (int)SYSTEMINFOR.Dual_Ch_DDR_C1:
                    {
                        if (bHWAction == true)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Dual_Ch_DDR_C1) != "")
                            {

                                // Works like the CPUCORE case, but on the regulator's second
                                // channel (getVolReg(128, 1)). It uses the INI key GPU and the
                                // BIOS option "CPU GT Voltage ", and its fallbacks go to
                                // getGTOffset().
                                if (bSupportISL)
                                {
                                    m_RefVol5 = (long)isl95858.getVolReg(128, 1);
                                    pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                                }
                                else
                                {
                                    if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                                    {
                                        #region 非Rgion -- BIOS option
                                        bios_target =
                                        Class_MSIBIOSDataService.GetBIOSC(
                                        ref bioslist,
                                        @"CPU GT Voltage ",
                                        "Overclocking",
                                        ref ok,
                                        "false");
                                        if (ok)
                                        {
                                            try
                                            {
                                                int bios_val = (int)Class_LogMessage.StringToInt(bios_target);
                                                m_RefVol5 = bios_val > 0 ? bios_val * 100 : (long)getGTOffset();
                                            }
                                            catch (Exception ex)
                                            {
                                                m_RefVol5 = (long)getGTOffset();
                                            }
                                        }
                                        else
                                            m_RefVol5 = (long)getGTOffset();
                                        #endregion
                                    }
                                    else
                                        m_RefVol5 = (long)getGTOffset();

                                    // Snaps the value the same way as for CPUCORE. DDRRef5 has the
                                    // same layout as Vol1: a leading -1, then 60000 to 155000 in
                                    // steps of 500.
                                    pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)m_RefVol5, p)).First());
                                    if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                                        m_RefVol5 = vt.DDRRef5[pos1];
                                }
                            }
                        }
                        vol = m_RefVol5;
                        break;
                    }
                case (int)SYSTEMINFOR.Dual_Ch_DDR_C4:
                    {
                        if (bHWAction == true)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Dual_Ch_DDR_C4) != "")
                            {
                                // The arguments match REFVOL6_SLV and REFVOL6_PORT. Raw 0 or 128
                                // give index 40, the 100000 entry.
                                val = Convert.ToByte(Class_MSISMBService.ByteRead(42, 3));
                                if (val == 128) val = 0;
                                pos1 = vt.DDRRef6ToSMBVal.IndexOf(val);
                                if (pos1 >= 0 && pos1 < vt.DDRRef6.Count) m_RefVol6 = vt.DDRRef6[pos1];
                            }
                        }
                        vol = m_RefVol6;
                        break;
                    }
                case (int)SYSTEMINFOR.Dual_Ch_DDR_C23:
                    {
                        if (bHWAction == true)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Dual_Ch_DDR_C23) != "")
                            {
                                // The arguments match REFVOL7_SLV (0x26) and REFVOL7_PORT. Here
                                // the table stores 128 for 100000, so a raw 0 becomes 128 and
                                // resolves to index 40.
                                val = Convert.ToByte(Class_MSISMBService.ByteRead(38, 2));
                                if (val == 0) val = 128;
                                pos1 = vt.DDRRef7ToSMBVal.IndexOf(val);
                                if (pos1 >= 0 && pos1 < vt.DDRRef7.Count) m_RefVol7 = vt.DDRRef7[pos1];
                            }
                        }
                        vol = m_RefVol7;
                        break;
                    }
                case (int)SYSTEMINFOR.Dual_Ch_DDR_CD:
                    {
                        if (bHWAction == true)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Dual_Ch_DDR_CD) != "")
                            {
                                // The arguments match REFVOL8_SLV (0x20) and REFVOL8_PORT. Raw 0
                                // or 128 give index 40, the 100000 entry.
                                val = Convert.ToByte(Class_MSISMBService.ByteRead(32, 3));
                                if (val == 128) val = 0;
                                pos1 = vt.DDRRef8ToSMBVal.IndexOf(val);
                                if (pos1 >= 0 && pos1 < vt.DDRRef8.Count) m_RefVol8 = vt.DDRRef8[pos1];
                            }
                        }
                        vol = m_RefVol8;
                        break;
                    }
                case (int)SYSTEMINFOR.CPUCOREOFFSET:
                    {
                        // Offset items read through getVolOffset with selector 0 for core, 2 for
                        // misc, 1 for ring, and 3, 4 and 5 for the rest; setVol uses the same
                        // selectors, so change both together. The lookup casts to int and needs an
                        // exact match in tables that step by 100.
                        if (bHWAction == true) { if (SystemInfor((int)SYSTEMINFOR.CPUCOREOFFSET) != "") { m_VolOffset1 = getVolOffset(0); pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1); } }
                        vol = m_VolOffset1;
                        break;
                    }
                case (int)SYSTEMINFOR.CPUMISCOFFSET:
                    {
                        // Selector 2 belongs to the misc offset, matching setVolOffset(2, ...) in
                        // setVol.
                        if (bHWAction == true) { if (SystemInfor((int)SYSTEMINFOR.CPUMISCOFFSET) != "") { m_VolOffset2 = getVolOffset(2); pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2); } }
                        vol = m_VolOffset2;
                        break;
                    }
                case (int)SYSTEMINFOR.CPURINGOFFSET:
                    {
                        // Selector 1 belongs to the ring offset, matching setVolOffset(1, ...) in
                        // setVol.
                        if (bHWAction == true) { if (SystemInfor((int)SYSTEMINFOR.CPURINGOFFSET) != "") { m_VolOffset3 = getVolOffset(1); pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3); } }
                        vol = m_VolOffset3;
                        break;
                    }
                case (int)SYSTEMINFOR.PCHCOREOFFSET:
                    {
                        if (bHWAction == true) { if (SystemInfor((int)SYSTEMINFOR.PCHCOREOFFSET) != "") { m_VolOffset4 = getVolOffset(3); pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4); } }
                        vol = m_VolOffset4;
                        break;
                    }
                case (int)SYSTEMINFOR.CPUIOAOFFSET:
                    {
                        if (bHWAction == true) { if (SystemInfor((int)SYSTEMINFOR.CPUIOAOFFSET) != "") { m_VolOffset5 = getVolOffset(4); pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5); } }
                        vol = m_VolOffset5;
                        break;
                    }
                case (int)SYSTEMINFOR.CPUIODOFFSET:
                    {
                        if (bHWAction == true) { if (SystemInfor((int)SYSTEMINFOR.CPUIODOFFSET) != "") { m_VolOffset6 = getVolOffset(5); pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6); } }
                        vol = m_VolOffset6;
                        break;
                    }
                case (int)SYSTEMINFOR.Monitor_VCCcore:
                    {
                        if (bHWAction == true)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Monitor_VCCcore) != "")
                            {
                                // Monitor items return a live reading rather than a table entry.
                                // The reading is multiplied by 100 here and divided by 100000 at
                                // the end, so a reading of 1200 comes back as 1.2.
                                m_HWVol1 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                            }
                        }
                        vol = m_HWVol1 * 100f;
                        break;
                    }
                case (int)SYSTEMINFOR.Monitor_VCCMisc:
                    {
                        if (bHWAction == true)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Monitor_VCCMisc) != "")
                            {
                                // The read repeats while the value is zero or negative. i is
                                // tested before it increments, so the loop stops after at most
                                // seven reads, and a value that is still not positive is cached
                                // and returned as it is.
                                int i = 0;
                                do
                                {
                                    // The reading is doubled before scaling, so a raw reading of
                                    // 600 returns 1.2 (600 × 2 × 100 / 100000).
                                    m_HWVol2 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2f;
                                    if (i++ > 5)
                                        // gauranteed the number of times can't more than 5 for avoid emeny loop
                                        break;
                                } while (m_HWVol2 <= 0);
                            }

                        }
                        vol = m_HWVol2 * 100f;
                        break;
                    }
                case (int)SYSTEMINFOR.Monitor_VCCIayz:
                    {
                        if (bHWAction == true)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Monitor_VCCIayz) != "")
                            {
                                int i = 0;
                                do
                                {
                                    // Same retry rule as above: up to seven reads until the value
                                    // is positive. There is no doubling, so 1000 returns 1.0.
                                    m_HWVol3 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                                    if (i++ > 5)
                                        // gauranteed the number of times can't more than 5 for avoid emeny loop
                                        break;
                                } while (m_HWVol3 <= 0);
                            }
                        }
                        vol = m_HWVol3 * 100f;
                        break;
                    }
                case (int)SYSTEMINFOR.Monitor_VCCIOD:
                    {
                        if (bHWAction == true)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Monitor_VCCIOD) != "")
                            {
                                int i = 0;
                                do
                                {
                                    // Same retry and scaling as the other monitor cases, with the
                                    // reading used undoubled.
                                    m_HWVol4 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                                    if (i++ > 5)
                                        // gauranteed the number of times can't more than 5 for avoid emeny loop
                                        break;
                                } while (m_HWVol4 <= 0);
                            }

                        }
                        vol = m_HWVol4 * 100f;
                        break;
                    }
                case (int)SYSTEMINFOR.Monitor_DDR:
                    {
                        if (bHWAction == true)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Monitor_DDR) != "")
                            {
                                int i = 0;
                                do
                                {
                                    // Doubled like the misc reading, so a raw 675 returns 1.35.
                                    m_HWVol5 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(128) * 2f;
                                    if (i++ > 5)
                                        // gauranteed the number of times can't more than 5 for avoid emeny loop
                                        break;
                                } while (m_HWVol5 <= 0);
                            }
                        }
                        vol = m_HWVol5 * 100f;
                        break;
                    }
                case (int)SYSTEMINFOR.Monitor_VCCIOF:
                    {
                        if (bHWAction == true)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Monitor_VCCIOF) != "")
                            {
                                int i = 0;
                                do
                                {
                                    // Same retry rule; the reading stays undoubled and is cached
                                    // in its own field m_HWVol6.
                                    m_HWVol6 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                                    if (i++ > 5)
                                        // gauranteed the number of times can't more than 5 for avoid emeny loop
                                        break;
                                } while (m_HWVol6 <= 0);
                            }

                        }
                        vol = m_HWVol6 * 100f;
                        break;
                    }
                case (int)SYSTEMINFOR.Monitor_vSAP:
                    {
                        if (bHWAction == true)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Monitor_vSAP) != "")
                            {
                                int i = 0;
                                do
                                {
                                    // Same retry rule; the result is cached in m_HWVol7 and scaled
                                    // like the other monitor cases.
                                    m_HWVol7 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                                    if (i++ > 5)
                                        // gauranteed the number of times can't more than 5 for avoid emeny loop
                                        break;
                                } while (m_HWVol7 <= 0);
                            }

                        }
                        vol = m_HWVol7 * 100f;
                        break;
                    }
            }
            // One common scale applies to every case, 100000 per 1.0. For example, m_Vol2 = 105000
            // returns 1.05.
            float ret = vol / 100000.0f;
            return ret;
        }

        /// <summary>
        /// Default
        /// </summary>
        /// <param name="Vol"></param>
        /// <returns></returns>
        public override double getVolDefault(int Vol)
        {
            // Returns the default table index for an item as a double. -1 means no default was
            // found, which also covers an empty table and a Vol with no case.
            double pos = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPURATIOSET:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.GPUCORE) != "")
                        {
                            // Reads the current GPU ratio from a fixed memory address and returns
                            // its position in GPURatio. The GPUCORE check always passes here,
                            // since SystemInfor returns "1" for it.
                            int pos1 = Convert.ToInt32(Class_PELRAVELCommService.readMemory(0xFED15998));
                            pos = (int)Convert.ToDouble(vt.GPURatio.IndexOf(pos1));
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.RING:
                    {
                        float val = 0;
                        val = getDefaultRingMutilper();
                        // Ratios 0 and 83 select index 0. The break inside the braces leaves the
                        // switch, so the IndexOf below is skipped for them.
                        if ((int)val == 0 || (int)val == 83)
                        {
                            pos = 0; break;
                        }
                        pos = vt.RingRatio.IndexOf((int)val);

                    }
                    break;
                case (int)SYSTEMINFOR.CPU:
                    {
                        int maxMub = 0;
                        int minMub = 0;
                        // The default CPU ratio is the highest non-turbo ratio reported by
                        // getCPUMaxMinNonTurboRatio, expressed as an index into Multiplier; a
                        // ratio missing from that list gives -1.
                        Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref maxMub, ref minMub);
                        pos = vt.Multiplier.IndexOf(maxMub);
                    }
                    break;
                case (int)SYSTEMINFOR.CPUCORE:
                    {
                        // With Vol1 filled by buildVolTable1, element 0 is -1, so the default is
                        // that entry at index 0; 120000 is looked up only when the first entry is
                        // not negative. An empty Vol1 makes Vol1[0] throw.
                        long tmp = 120000;
                        if (vt.Vol1[0] < 0)
                            tmp = -1;
                        pos = vt.Vol1.IndexOf(tmp);
                    }
                    break;
                case (int)SYSTEMINFOR.CPUMISC:
                    {
                        // Each default is the entry whose raw byte puts 0 on the wire. CPUMISC
                        // stores this as 128, at index 45 (105000). CPURING, PCHCORE, CPUIOA and
                        // CPUIOD store it as 0, at indexes 35, 40, 60 and 60.
                        pos = vt.Vol2ToSMBVal.IndexOf(128);
                    }
                    break;
                case (int)SYSTEMINFOR.CPURING:
                    {
                        pos = vt.Vol3ToSMBVal.IndexOf(0);
                    }
                    break;
                case (int)SYSTEMINFOR.PCHCORE:
                    {
                        pos = vt.Vol4ToSMBVal.IndexOf(0);
                    }
                    break;
                case (int)SYSTEMINFOR.CPUIOA:
                    {
                        pos = vt.Vol5ToSMBVal.IndexOf(0);
                    }
                    break;
                case (int)SYSTEMINFOR.CPUIOD:
                    {
                        pos = vt.Vol6ToSMBVal.IndexOf(0);
                    }
                    break;
                case (int)SYSTEMINFOR.Bank2_REF_DDRK:
                    {
                        // Gives index 126, the 250000 entry, when DDRRef is built.
                        pos = vt.DDRRefToSMBVal.IndexOf(0);
                    }
                    break;
                case (int)SYSTEMINFOR.Bank3_REF_DDRK:
                case (int)SYSTEMINFOR.Bank3_REF_DDRD:
                    {
                        // Both Bank3 items default to the 128 entry. In a table from
                        // buildRefVolTable2 it equals half the CPUIOD value measured at build
                        // time, index 96 when that value is 120000.
                        pos = vt.DDRRef2ToSMBVal.IndexOf(128);
                    }
                    break;
                case (int)SYSTEMINFOR.Dual_Ch_DDR_A23:
                    {
                        pos = vt.DDRRef4ToSMBVal.IndexOf(0);
                    }
                    break;
                case (int)SYSTEMINFOR.Dual_Ch_DDR_C1:
                    {
                        // Uses the same rule as CPUCORE: the leading -1 entry at index 0 when
                        // DDRRef5 starts with -1, otherwise the 100000 entry.
                        long tmp = 100000;
                        if (vt.DDRRef5[0] < 0)
                            tmp = -1;
                        pos = vt.DDRRef5.IndexOf(tmp);
                    }
                    break;
                case (int)SYSTEMINFOR.Dual_Ch_DDR_C4:
                    {
                        pos = vt.DDRRef6ToSMBVal.IndexOf(0);
                    }
                    break;
                case (int)SYSTEMINFOR.Dual_Ch_DDR_C23:
                    {
                        // Index 40 (100000) in the DDRRef7 table built here.
                        pos = vt.DDRRef7ToSMBVal.IndexOf(128);
                    }
                    break;
                case (int)SYSTEMINFOR.Dual_Ch_DDR_CD:
                    {
                        pos = vt.DDRRef8ToSMBVal.IndexOf(0);
                    }
                    break;
                case (int)SYSTEMINFOR.CPUCOREOFFSET:
                case (int)SYSTEMINFOR.CPUMISCOFFSET:
                case (int)SYSTEMINFOR.CPURINGOFFSET:
                case (int)SYSTEMINFOR.PCHCOREOFFSET:
                case (int)SYSTEMINFOR.CPUIOAOFFSET:
                case (int)SYSTEMINFOR.CPUIODOFFSET:
                    {
                        // All offset items look up 0 in VolOffset2. The result is index 0 when
                        // that list is built and -1 when it is empty.
                        pos = vt.VolOffset2.IndexOf(0);
                        break;
                    }
            }
            return pos;
        }

        /// <summary>
        /// Returns true when the value at index pos reaches the item's _Upper threshold, or for
        /// HOSTBUS lies outside 97–103. pos must be a valid index into that table or the indexer
        /// throws; an unknown Vtype returns false. Example: CPUCORE warns from index 153 (136000)
        /// upward, and the -1 entry at index 0 never warns.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool ans = false;

            switch (Vtype)
            {
                case (int)SYSTEMINFOR.HOSTBUS:
                    {
                        if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                            ans = true;
                    }
                    break;
                case (int)SYSTEMINFOR.CPUCORE:
                    {
                        if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                            ans = true;
                    }
                    break;
                case (int)SYSTEMINFOR.CPUMISC:
                    {
                        // In Vol2, 121000 is at index 61 (raw byte 144), so that index and every
                        // index above it warn.
                        if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                            ans = true;
                    }
                    break;
                case (int)SYSTEMINFOR.CPURING:
                    {
                        if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                            ans = true;
                    }
                    break;
                case (int)SYSTEMINFOR.PCHCORE:
                    {
                        // In Vol4, 131000 is at index 71, so index 70 (130000) is the last one
                        // that does not warn.
                        if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                            ans = true;
                    }
                    break;
                case (int)SYSTEMINFOR.CPUIOA:
                    {
                        if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                            ans = true;
                    }
                    break;
                case (int)SYSTEMINFOR.CPUIOD:
                    {
                        // In Vol6, 141000 is at index 81 (raw byte 21); the top entry, 160000, is
                        // at index 100.
                        if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                            ans = true;
                    }
                    break;
                case (int)SYSTEMINFOR.Bank2_REF_DDRK:
                    {
                        // In DDRRef, 281000 is at index 157, the raw byte 31 entry of the upper
                        // range.
                        if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                            ans = true;
                    }
                    break;
                case (int)SYSTEMINFOR.Bank3_REF_DDRK:
                case (int)SYSTEMINFOR.Bank3_REF_DDRD:
                    {
                        // In a DDRRef2 table built with mut 60000, 81000 falls at index 138. The
                        // threshold therefore moves when the CPUIOD value used at build time
                        // changes.
                        if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                            ans = true;
                    }
                    break;
                case (int)SYSTEMINFOR.Dual_Ch_DDR_A23:
                    {
                        if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                            ans = true;
                    }
                    break;
                case (int)SYSTEMINFOR.Dual_Ch_DDR_C1:
                    {
                        if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                            ans = true;
                    }
                    break;
                case (int)SYSTEMINFOR.Dual_Ch_DDR_C4:
                    {
                        if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                            ans = true;
                    }
                    break;
                case (int)SYSTEMINFOR.Dual_Ch_DDR_C23:
                    {
                        if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                            ans = true;
                    }
                    break;
                case (int)SYSTEMINFOR.Dual_Ch_DDR_CD:
                    {
                        if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                            ans = true;
                    }
                    break;
                case (int)SYSTEMINFOR.CPUCOREOFFSET:
                case (int)SYSTEMINFOR.CPUMISCOFFSET:
                    {
                        if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset1_Upper)
                            ans = true;
                    }
                    break;
                case (int)SYSTEMINFOR.CPURINGOFFSET:
                    {
                        // Offsets step by 100, so 10000 is index 100 in VolOffset3.
                        if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                            ans = true;
                    }
                    break;
                case (int)SYSTEMINFOR.PCHCOREOFFSET:
                case (int)SYSTEMINFOR.CPUIOAOFFSET:
                case (int)SYSTEMINFOR.CPUIODOFFSET:
                    {
                        if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                            ans = true;
                    }
                    break;
            }
            return ans;
        }

        /// <summary>
        /// Gives the index range the UI treats as normal: minIndex is the lower bound and maxIndex
        /// is the table entry chosen for the upper threshold. For voltage tables the entry that
        /// GetVoltageDiscount ranks first against the _Upper value is used, and an empty table
        /// makes First() throw. An unknown Vtype leaves both ref values unchanged.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.HOSTBUS:
                    {
                        // The FSB bounds come from exact matches of 97 and 103. A missing value
                        // widens the range to the first or last index rather than failing.
                        minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0; ;
                        maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    }
                    break;
                case (int)SYSTEMINFOR.CPUCORE:
                    {
                        string var = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                        int t = (int)Convert.ToDouble(var);
                        if (vt.Vol1.IndexOf(t) > -1)
                            maxIndex = vt.Vol1.IndexOf(t);
                        else maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.CPUMISC:
                    {
                        // If GetVoltageDiscount ranks the exact value 121000 first, the chosen
                        // entry is at index 61 and maxIndex becomes 61.
                        int var = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                        if (vt.Vol2.IndexOf(var) > -1)
                            maxIndex = vt.Vol2.IndexOf(var);
                        else maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.CPURING:
                    {
                        int var = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                        if (vt.Vol3.IndexOf(var) > -1)
                            maxIndex = vt.Vol3.IndexOf(var);
                        else maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.PCHCORE:
                    {
                        int var = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                        if (vt.Vol4.IndexOf(var) > -1)
                            maxIndex = vt.Vol4.IndexOf(var);
                        else maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.CPUIOA:
                    {
                        int var = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                        if (vt.Vol5.IndexOf(var) > -1)
                            maxIndex = vt.Vol5.IndexOf(var);
                        else maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.CPUIOD:
                    {
                        // With 141000 ranked first, maxIndex is 81 out of Vol6's 101 entries.
                        int var = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                        if (vt.Vol6.IndexOf(var) > -1)
                            maxIndex = vt.Vol6.IndexOf(var);
                        else maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.Bank2_REF_DDRK:
                    {
                        int var = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                        if (vt.DDRRef.IndexOf(var) > -1)
                            maxIndex = vt.DDRRef.IndexOf(var);
                        else maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.Bank3_REF_DDRK:
                case (int)SYSTEMINFOR.Bank3_REF_DDRD:
                    {
                        // DDRRef2's content depends on the CPUIOD value read at build time, so
                        // this upper index can differ from one run to the next.
                        int var = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                        if (vt.DDRRef2.IndexOf(var) > -1)
                            maxIndex = vt.DDRRef2.IndexOf(var);
                        else maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.Dual_Ch_DDR_A23:
                    {
                        int var = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                        if (vt.DDRRef4.IndexOf(var) > -1)
                            maxIndex = vt.DDRRef4.IndexOf(var);
                        else maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.Dual_Ch_DDR_C1:
                    {
                        int var = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                        if (vt.DDRRef5.IndexOf(var) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(var);
                        else maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.Dual_Ch_DDR_C4:
                    {
                        int var = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                        if (vt.DDRRef6.IndexOf(var) > -1)
                            maxIndex = vt.DDRRef6.IndexOf(var);
                        else maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.Dual_Ch_DDR_C23:
                    {
                        int var = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                        if (vt.DDRRef7.IndexOf(var) > -1)
                            maxIndex = vt.DDRRef7.IndexOf(var);
                        else maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.Dual_Ch_DDR_CD:
                    {
                        int var = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                        if (vt.DDRRef8.IndexOf(var) > -1)
                            maxIndex = vt.DDRRef8.IndexOf(var);
                        else maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.CPUCOREOFFSET:
                case (int)SYSTEMINFOR.CPUMISCOFFSET:
                    {
                        // Offset tables fall back to the last index instead of 0 when the chosen
                        // value is not found, which leaves the whole range available.
                        int var = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                        if (vt.VolOffset1.IndexOf(var) > -1)
                            maxIndex = vt.VolOffset1.IndexOf(var);
                        else maxIndex = vt.VolOffset1.Count - 1;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.CPURINGOFFSET:
                    {
                        int var = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                        if (vt.VolOffset3.IndexOf(var) > -1)
                            maxIndex = vt.VolOffset3.IndexOf(var);
                        else maxIndex = vt.VolOffset3.Count - 1;
                        minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.PCHCOREOFFSET:
                case (int)SYSTEMINFOR.CPUIOAOFFSET:
                case (int)SYSTEMINFOR.CPUIODOFFSET:
                    {
                        int var = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                        if (vt.VolOffset4.IndexOf(var) > -1)
                            maxIndex = vt.VolOffset4.IndexOf(var);
                        else maxIndex = vt.VolOffset4.Count - 1;
                        minIndex = 0;
                    }
                    break;
            }
        }

        /// <summary>
        /// Fills Vol1 with a leading -1 entry, then 60000 to 155000 in steps of 500, 192 entries in
        /// all. The loop stops only on exact equality with maxV, so maxV minus minV must stay a
        /// multiple of the step or the loop never ends.
        /// </summary>
        private void buildVolTable1()
        {
            long minV = 60000, maxV = 155000, tmp = 0;
            int count = 0;
            vt.Vol1.Add(-1);
            do
            {
                tmp = minV + 500 * count;
                vt.Vol1.Add(tmp);
                count++;
            }
            while (tmp != maxV);
        }

        /// <summary>
        /// Builds two lists that share indexes. Raw bytes 45 down to 1 give 60000 to 104000, then
        /// bytes 128 to 223 give 105000 to 200000, 1000 apart, 141 entries. getVol and setVol
        /// translate between the lists by index, so both must keep the same length and order.
        /// </summary>
        private void buildVolTable2()
        {
            int step = 45;
            //low range
            for (; step >= 1; step--)
            {
                this.vt.Vol2ToSMBVal.Add(
                    step);
                // (step - 45) * 44000 / -44 works out to (45 - step) * 1000, so step 30 gives
                // 75000. Math.Abs only removes the sign.
                this.vt.Vol2.Add(60000 /*0.6V*/
                    + (Math.Abs(
                    (step - 45) * 44000 / -44
                    )));
            }
            //high range
            for (step = 128;
                step <= 223; step++)
            {
                this.vt.Vol2ToSMBVal.Add(
                    step);
                this.vt.Vol2.Add(105000 /*1.05V*/
                    + (Math.Abs(
                    (step - 128) * 95000 / 95
                    )));
            }
        }

        /// <summary>
        /// Raw bytes 163 down to 129 give 60000 to 94000 (35 entries). Raw 0 to 105 give 95000 to
        /// 200000 (106 entries), 141 in all.
        /// </summary>
        private void buildVolTable3()
        {
            int step = 163;
            //low range
            for (; step >= 129; step--)
            {
                this.vt.Vol3ToSMBVal.Add(
                    step);
                this.vt.Vol3.Add(60000 /*0.6V*/
                    + (Math.Abs(
                    (step - 163) * 34000 / -34
                    )));
            }
            //high range
            step = 0;
            for (; step <= 105; step++)
            {
                this.vt.Vol3ToSMBVal.Add(
                    step);
                this.vt.Vol3.Add(95000 /*0.95V*/
                    + ((Math.Abs(
                    (step * 105000 / 105)
                    ))));
            }
        }

        /// <summary>
        /// Raw bytes 168 down to 129 give 60000 to 99000 (40 entries). Raw 0 to 100 give 100000 to
        /// 200000 (101 entries), all 1000 apart.
        /// </summary>
        private void buildVolTable4()
        {
            int step = 168;
            //low range
            for (; step >= 129; step--)
            {
                this.vt.Vol4ToSMBVal.Add(
                    step);
                this.vt.Vol4.Add(60000 /*0.6V*/
                    + (Math.Abs(
                    (step - 168) * 39000 / -39
                    )));
            }
            //high range
            step = 0;
            for (; step <= 100; step++)
            {
                this.vt.Vol4ToSMBVal.Add(
                    step);
                this.vt.Vol4.Add(100000 /*1.0V*/
                    + ((Math.Abs(
                    (step * 100000 /*1.0V*/ / 100)
                    ))));
            }
        }

        /// <summary>
        /// Raw bytes 188 down to 129 give 60000 to 119000 (60 entries). Raw 0 to 80 give 120000 to
        /// 200000 (81 entries).
        /// </summary>
        private void buildVolTable5()
        {
            int step = 188;
            //low range
            for (; step >= 129; step--)
            {
                this.vt.Vol5ToSMBVal.Add(
                    step);
                this.vt.Vol5.Add(60000 /*0.6V*/
                    + (Math.Abs(
                    (step - 188) * 59000 / -59
                    )));
            }
            //high range
            step = 0;
            for (; step <= 80; step++)
            {
                this.vt.Vol5ToSMBVal.Add(
                    step);
                this.vt.Vol5.Add(120000 /*1.2V*/
                    + ((Math.Abs(
                    (step * 80000 /*0.8V*/ / 80)
                    ))));
            }
        }

        /// <summary>
        /// Raw bytes 188 down to 129 give 60000 to 119000, and raw 0 to 40 give 120000 to 160000,
        /// 101 entries in all. This is the list setVol ramps through five indexes at a time.
        /// </summary>
        private void buildVolTable6()
        {
            int step = 188;
            //low range
            for (; step >= 129; step--)
            {
                this.vt.Vol6ToSMBVal.Add(
                    step);
                this.vt.Vol6.Add(60000 /*0.6V*/
                    + (Math.Abs(
                    (step - 188) * 59000 / -59
                    )));
            }
            //high range
            step = 0;
            for (; step <= 40; step++)
            {
                this.vt.Vol6ToSMBVal.Add(
                    step);
                this.vt.Vol6.Add(120000 /*1.2V*/
                    + ((Math.Abs(
                    (step * 40000 /*0.4V*/ / 40)
                    ))));
            }
        }

        /// <summary>
        /// 991 entries, where the index equals the raw value and the value is step × 100, from 0 to
        /// 99000. Index 50 is 5000, the VolOffset1_Upper threshold. The other five offset tables
        /// below use the same layout.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int step = 0; step <= 990; step++)
            {
                this.vt.VolOffset1ToSMBVal.Add(step);
                this.vt.VolOffset1.Add(step * 100);
            }
        }

        private void buildVolOffsetTable2()
        {
            for (int step = 0; step <= 990; step++)
            {
                this.vt.VolOffset2ToSMBVal.Add(step);
                this.vt.VolOffset2.Add(step * 100);
            }
        }

        private void buildVolOffsetTable3()
        {
            for (int step = 0; step <= 990; step++)
            {
                this.vt.VolOffset3ToSMBVal.Add(step);
                this.vt.VolOffset3.Add(step * 100);
            }
        }

        private void buildVolOffsetTable4()
        {
            for (int step = 0; step <= 990; step++)
            {
                this.vt.VolOffset4ToSMBVal.Add(step);
                this.vt.VolOffset4.Add(step * 100);
            }
        }

        private void buildVolOffsetTable5()
        {
            for (int step = 0; step <= 990; step++)
            {
                this.vt.VolOffset5ToSMBVal.Add(step);
                this.vt.VolOffset5.Add(step * 100);
            }
        }

        private void buildVolOffsetTable6()
        {
            for (int step = 0; step <= 990; step++)
            {
                this.vt.VolOffset6ToSMBVal.Add(step);
                this.vt.VolOffset6.Add(step * 100);
            }
        }

        /// <summary>
        /// Builds the table for one SYSTEMINFOR item and is called once per integer by the
        /// constructor's parallel loop. Ratio tables come from the CPU helper and are skipped when
        /// already filled. Voltage tables are built only when SystemInfor is non-empty, so disabled
        /// items keep empty lists and getVolDefault returns -1 for them. The fan cases append
        /// display strings to csFanThreshold and csFanCtl.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPURATIOSET:
                    if (this.vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref this.vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.RING:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref this.vt.RingRatio); 
                    break;
                case (int)SYSTEMINFOR.CPU:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref this.vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.HOSTBUS:
                    // Unlike the ratio cases, this one has no count check before the CPU helper
                    // fills FSB.
                    this.CPU.BuildFSBTable(ref this.vt.FSB);
                    break;
                case (int)SYSTEMINFOR.CPUCORE:
                    {
                        // The gating strings come from SystemInfor below. Here CPUCORE is
                        // non-empty only when sMB contains "Z1".
                        if (SystemInfor((int)SYSTEMINFOR.CPUCORE) != "")
                            buildVolTable1();
                        break;
                    }
                case (int)SYSTEMINFOR.CPUMISC:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPUMISC) != "")
                            buildVolTable2();
                        break;
                    }
                case (int)SYSTEMINFOR.CPURING:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPURING) != "")
                            buildVolTable3();
                        break;
                    }
                case (int)SYSTEMINFOR.PCHCORE:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PCHCORE) != "")
                            buildVolTable4();
                        break;
                    }
                case (int)SYSTEMINFOR.CPUIOA:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPUIOA) != "")
                            buildVolTable5();
                        break;
                    }
                case (int)SYSTEMINFOR.CPUIOD:
                    {
                        // SystemInfor always returns text for CPUIOD, so Vol6 is always built.
                        // buildRefVolTable2 reads from Vol6.
                        if (SystemInfor((int)SYSTEMINFOR.CPUIOD) != "")
                            buildVolTable6();
                        break;
                    }
                case (int)SYSTEMINFOR.Bank2_REF_DDRK:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Bank2_REF_DDRK) != "")
                            buildRefVolTable();
                        break;
                    }
                case (int)SYSTEMINFOR.Bank3_REF_DDRK:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Bank3_REF_DDRK) != "")
                            buildRefVolTable2();
                        break;
                    }
                case (int)SYSTEMINFOR.Bank3_REF_DDRD:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Bank3_REF_DDRD) != "")
                            buildRefVolTable3();
                        break;
                    }
                case (int)SYSTEMINFOR.Dual_Ch_DDR_A23:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Dual_Ch_DDR_A23) != "")
                            buildRefVolTable4();
                        break;
                    }
                case (int)SYSTEMINFOR.Dual_Ch_DDR_C1:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Dual_Ch_DDR_C1) != "")
                            buildRefVolTable5();
                        break;
                    }
                case (int)SYSTEMINFOR.Dual_Ch_DDR_C4:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Dual_Ch_DDR_C4) != "")
                            buildRefVolTable6();
                        break;
                    }
                case (int)SYSTEMINFOR.Dual_Ch_DDR_C23:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Dual_Ch_DDR_C23) != "")
                            buildRefVolTable7();
                        break;
                    }
                case (int)SYSTEMINFOR.Dual_Ch_DDR_CD:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Dual_Ch_DDR_CD) != "")
                            buildRefVolTable8();
                        break;
                    }
                case (int)SYSTEMINFOR.CPUCOREOFFSET:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPUCOREOFFSET) != "")
                            buildVolOffsetTable1();
                        break;
                    }
                case (int)SYSTEMINFOR.CPUMISCOFFSET:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPUMISCOFFSET) != "")
                            buildVolOffsetTable2();
                        break;
                    }
                case (int)SYSTEMINFOR.CPURINGOFFSET:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPURINGOFFSET) != "")
                            buildVolOffsetTable3();
                        break;
                    }
                case (int)SYSTEMINFOR.PCHCOREOFFSET:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PCHCOREOFFSET) != "")
                            buildVolOffsetTable4();
                        break;
                    }
                case (int)SYSTEMINFOR.CPUIOAOFFSET:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPUIOAOFFSET) != "")
                            buildVolOffsetTable5();
                        break;
                    }
                case (int)SYSTEMINFOR.CPUIODOFFSET:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPUIODOFFSET) != "")
                            buildVolOffsetTable6();
                        break;
                    }
                case (int)SYSTEMINFOR.SETFANSPEEDRPM:
                    {
                        // Fifty choices, "100 rpm" through "5000 rpm", in ascending order.
                        for (int step = 1; step <= 50; step++)
                            this.csFanThreshold.Add((step * 100).ToString() + " rpm");
                        break;
                    }
                case (int)SYSTEMINFOR.SYSFANAUTOTMPSEL:
                case (int)SYSTEMINFOR.SYSFANAUTOTMPSELDevice:
                    {
                        // The four percentages are added in descending order, "100" first.
                        this.csFanCtl.Add("100");
                        this.csFanCtl.Add("75");
                        this.csFanCtl.Add("50");
                        this.csFanCtl.Add("25");
                        break;
                    }
            }
        }

        /// <summary>
        /// Raw bytes 254 down to 129 give 124000 to 249000, then raw 0 to 127 give 250000 to
        /// 377000, 1000 apart, 254 entries. Raw 128 never appears, and getVol folds it to 0.
        /// </summary>
        private void buildRefVolTable()
        {
            int step = 254;
            //low range
            for (; step >= 129; step--)
            {
                this.vt.DDRRefToSMBVal.Add(
                    step);
                this.vt.DDRRef.Add(124000 
                    + (Math.Abs(
                    (step - 254) * 125000 / -125
                    )));
            }
            //high range
            step = 0;
            for (; step <= 127; step++)
            {
                this.vt.DDRRefToSMBVal.Add(
                    step);
                this.vt.DDRRef.Add(250000 /*2.5V*/
                    + (Math.Abs(
                    (step * 127000 /*1.27V*/ / 127)
                    )));
            }
        }

        /// <summary>
        /// Builds a table centred on half the current CPUIOD value. Values below the centre run
        /// from 12000 to mut - 500 and values above from mut to 123500, all 500 apart. Both lists
        /// are cleared first, so a rebuild replaces the entries instead of appending to them.
        /// </summary>
        private void buildRefVolTable2()
        {
            int vcc_mutfactor = 0;

            // Reads the CPUIOD byte from hardware. vcc_mutfactor receives its Vol6 index, or -1
            // when the byte is not in the table, and Vol6 must already be filled for the indexer
            // below.
            getVol((int)SYSTEMINFOR.CPUIOD, ref vcc_mutfactor, true);

            // Example: raw byte 0 maps to Vol6 index 60, which is 120000, so mut is 60000. An
            // unmatched byte also gives 60000.
            long mut = vcc_mutfactor >= 0 ? vt.Vol6[vcc_mutfactor] / 2 : 60000;
            long maxVcCIO = 500, lowVcIO = 1, highVcIO = 128, undefVcIO = mut;
            long highVcIOMax = 123500, lowVcIOMin = 12000, undefVcIOMax = mut - 500;

            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // With mut 60000, undefVcIOMax is 59500 and stepMax is (59500 - 12000) / 500 + 1 = 96.
            // Bytes 96 down to 1 then give 12000 to 59500, and any step above 127 would be stored
            // as 127.
            int stepMax = (int)((undefVcIOMax - lowVcIOMin) / maxVcCIO) + 1;
            for (int step = stepMax;
                step >= lowVcIO; step--)
            {
                this.vt.DDRRef2ToSMBVal.Add(
                    step > 127 ?
                    127 : step);
                this.vt.DDRRef2.Add(lowVcIOMin
                    + (Math.Abs(
                    (step - stepMax) * (undefVcIOMax - lowVcIOMin) / (lowVcIO - stepMax))));
            }

            // With mut 60000 the upper end is (123500 - 60000) / 500 + 128 = 255, so bytes 128 to
            // 255 give 60000 to 123500. The byte list clamps 255 to 254, so the last two entries
            // share raw 254, and a read of 254 resolves to the first of them, 123000.
            int highstepMax = (int)((highVcIOMax - undefVcIO) / maxVcCIO) + (int)highVcIO; ;

            for (int step = (int)highVcIO;
                step <= highstepMax; step++)
            {
                this.vt.DDRRef2ToSMBVal.Add(
                    step > 254 ?
                    254 : step);
                // The entry at byte 128 equals mut exactly. That is why getVol folds raw 0 to 128
                // and setVol writes 128 as 0 for this item.
                this.vt.DDRRef2.Add(undefVcIO
                    + (Math.Abs(
                    (step - highVcIO) * (highVcIOMax - undefVcIO) / (highstepMax - highVcIO))));
            }
        }

        /// <summary>
        /// Fills DDRRef3 with bytes 96 down to 1 giving 12000 to 59500 and bytes 128 to 255 giving
        /// 60000 to 123500, 500 apart. This is the same shape buildRefVolTable2 produces when mut
        /// is 60000, except that the last byte here is 255.
        /// </summary>
        private void buildRefVolTable3()
        {
            int step = 96;
            //low range
            for (; step >= 1; step--)
            {
                this.vt.DDRRef3ToSMBVal.Add(
                    step);
                this.vt.DDRRef3.Add(12000 
                    + (Math.Abs(
                    (step - 96) * 47500 /*0.475V*/ / -95
                    )));
            }
            //high range
            step = 128;
            for (; step <= 255; step++)
            {
                this.vt.DDRRef3ToSMBVal.Add(
                    step);
                this.vt.DDRRef3.Add(60000 /*0.6V*/
                    + ((Math.Abs(
                    (step - 128) * 63500 /*0.635V*/ / 127
                    ))));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable4: bytes 168 down to 129 give 60000 to 99000, and bytes 0 to
        /// 100 give 100000 to 200000.
        /// </summary>
        private void buildRefVolTable4()
        {
            int step = 168;
            //low range
            for (; step >= 129; step--)
            {
                this.vt.DDRRef4ToSMBVal.Add(
                    step);
                this.vt.DDRRef4.Add(60000 /*0.6V*/
                    + (Math.Abs(
                    (step - 168) * 39000 / -39
                    )));
            }
            //high range
            step = 0;
            for (; step <= 100; step++)
            {
                this.vt.DDRRef4ToSMBVal.Add(
                    step);
                this.vt.DDRRef4.Add(100000 /*1.0V*/
                    + (Math.Abs(
                    (step) * 100000 /*1.0V*/ / 100
                    )));
            }
        }

        /// <summary>
        /// Same layout and stopping rule as buildVolTable1: a leading -1, then 60000 to 155000 in
        /// steps of 500, 192 entries. getVol and getVolDefault rely on the leading -1.
        /// </summary>
        private void buildRefVolTable5()
        {
            long minV = 60000, maxV = 155000, tmp = 0;
            int count = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                tmp = minV + 500 * count;
                vt.DDRRef5.Add(tmp);
                count++;
            }
            while (tmp != maxV);
        }

        /// <summary>
        /// Same layout as buildRefVolTable4, with bytes 0 to 100 above 128 to 168.
        /// </summary>
        private void buildRefVolTable6()
        {
            int step = 168;
            //low range
            for (; step >= 129; step--)
            {
                this.vt.DDRRef6ToSMBVal.Add(
                    step);
                this.vt.DDRRef6.Add(60000 /*0.6V*/
                    + (Math.Abs(
                    (step - 168) * 39000 / -39
                    )));
            }
            //high range
            step = 0;
            for (; step <= 100; step++)
            {
                this.vt.DDRRef6ToSMBVal.Add(
                    step);
                this.vt.DDRRef6.Add(100000 /*1.0V*/
                    + (Math.Abs(
                    (step) * 100000 /*1.0V*/ / 100
                    )));
            }
        }

        /// <summary>
        /// Bytes 40 down to 1 give 60000 to 99000, and bytes 128 to 228 give 100000 to 200000, 141
        /// entries. Here 128 stands for 100000, so it is sent as 0.
        /// </summary>
        private void buildRefVolTable7()
        {
            int step = 40;
            //low range
            for (; step >= 1; step--)
            {
                this.vt.DDRRef7ToSMBVal.Add(
                    step);
                this.vt.DDRRef7.Add(60000 /*0.6V*/
                    + (Math.Abs(
                    (step - 40) * 39000 / -39
                    )));
            }
            //high range
            step = 128;
            for (; step <= 228; step++)
            {
                this.vt.DDRRef7ToSMBVal.Add(
                    step);
                this.vt.DDRRef7.Add(100000 /*1.0V*/
                    + (Math.Abs(
                    (step - 128) * 100000 /*1.0V*/ / 100
                    )));
            }
        }

        /// <summary>
        /// Same layout as buildRefVolTable4. The raw 0 entry sits at index 40 (100000).
        /// </summary>
        private void buildRefVolTable8()
        {
            int step = 168;
            //low range
            for (; step >= 129; step--)
            {
                this.vt.DDRRef8ToSMBVal.Add(
                    step);
                this.vt.DDRRef8.Add(60000 /*0.6V*/
                    + (Math.Abs(
                    (step - 168) * 39000 / -39
                    )));
            }
            //high range
            step = 0;
            for (; step <= 100; step++)
            {
                this.vt.DDRRef8ToSMBVal.Add(
                    step);
                this.vt.DDRRef8.Add(100000 /*1.0V*/
                    + (Math.Abs(
                    (step) * 100000 /*1.0V*/ / 100
                    )));
            }
        }

        /// <summary>
        /// Writes the value at table index pos for one item, and pos must be a valid index into
        /// that item's table or the indexer throws. Items with an empty SystemInfor string are
        /// skipped, except that the Bank2/Bank3 cases first call hw_setOutputGPIO regardless.
        /// Byte-register items write the table's raw byte and send 128 as 0, the reverse of the
        /// fold getVol applies.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.RING) != "")
                            setRingMutilper(vt.RingRatio[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.CPUCORE:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPUCORE) != "")
                        {
                            if (bSupportISL)
                            {
                                // The regulator path writes the table value directly and sets no
                                // INI flag, so getVol keeps reading back from the regulator.
                                isl95858.setVolReg(128, (int)vt.Vol1[pos]);
                            }
                            else
                            {
                                // The software path sets core and ring voltage to the same value,
                                // then marks the INI. From then on getVol skips the BIOS option
                                // and reads getVCoreOffset().
                                setVol1((int)vt.Vol1[pos]);
                                setRingVol((int)vt.Vol1[pos]);
                                read_INI.IniWriteValue("VOL", "CPU", "on");
                            }
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.CPUMISC:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPUMISC) != "")
                            Class_MSISMBService.ByteWrite(32, 1, vt.Vol2ToSMBVal[pos] == 128 ? 0 : vt.Vol2ToSMBVal[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.CPURING:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPURING) != "")
                            Class_MSISMBService.ByteWrite(32, 2, vt.Vol3ToSMBVal[pos] == 128 ? 0 : vt.Vol3ToSMBVal[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.PCHCORE:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PCHCORE) != "")
                            Class_MSISMBService.ByteWrite(42, 2, vt.Vol4ToSMBVal[pos] == 128 ? 0 : vt.Vol4ToSMBVal[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.CPUIOA:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPUIOA) != "")
                            Class_MSISMBService.ByteWrite(38, 3, vt.Vol5ToSMBVal[pos] == 128 ? 0 : vt.Vol5ToSMBVal[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.CPUIOD:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPUIOD) != "")
                        {
                            // Moves toward the target in steps of at most five table indexes, with
                            // one ByteWrite per step, starting from the index just read back.
                            // Example: from 60 to 72 the writes go to 65, 70 and 72; from 72 to 60
                            // they go to 67, 62 and 60. Equal indexes write once.
                            int step = 0;
                            // Current index from hardware. If the byte is not in the table, this
                            // is -1, and pos is then written directly in a single step.
                            getVol((int)SYSTEMINFOR.CPUIOD, ref step, true);
                            if (step < 0)
                                step = pos;

                            if (pos >= step)
                            {
                                while(true)
                                {
                                    // The comparison picks step + 5 while the target is more than
                                    // five away, and otherwise lands on pos, so the loop always
                                    // ends at pos.
                                    step = pos > step + 5 ? step + 5 : pos;
                                    Class_MSISMBService.ByteWrite(38, 1, vt.Vol6ToSMBVal[step] == 128 ? 0 : vt.Vol6ToSMBVal[step]);
                                    if (pos == step)
                                        break;
                                }
                            }
                            else
                            {
                                while (true)
                                {
                                    step = pos < step - 5 ? step - 5 : pos;
                                    Class_MSISMBService.ByteWrite(38, 1, vt.Vol6ToSMBVal[step] == 128 ? 0 : vt.Vol6ToSMBVal[step]);
                                    if (pos == step)
                                        break;
                                }
                            }                            
                        }                            
                        break;
                    }
                case (int)SYSTEMINFOR.Bank2_REF_DDRK:
                    {
                        // The GPIO call runs before the capability check, so it happens even when
                        // the byte write below is skipped.
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                        if (SystemInfor((int)SYSTEMINFOR.Bank2_REF_DDRK) != "")
                            Class_MSISMBService.ByteWrite(40, 3, vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.Bank3_REF_DDRK:
                    {
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                        // Uses the DDRRef2 byte list, so what lands on the wire depends on the
                        // CPUIOD value read when that table was built.
                        if (SystemInfor((int)SYSTEMINFOR.Bank3_REF_DDRK) != "")
                            Class_MSISMBService.ByteWrite(40, 1, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.Bank3_REF_DDRD:
                    {
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                        if (SystemInfor((int)SYSTEMINFOR.Bank3_REF_DDRD) != "")
                            Class_MSISMBService.ByteWrite(40, 2, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.Dual_Ch_DDR_A23:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Dual_Ch_DDR_A23) != "")
                            Class_MSISMBService.ByteWrite(42, 1, vt.DDRRef4ToSMBVal[pos] == 128 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.Dual_Ch_DDR_C1:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Dual_Ch_DDR_C1) != "")
                        {
                            if (bSupportISL)
                            {
                                // Second regulator channel, matching getVolReg(128, 1) in getVol.
                                isl95858.setVolReg(128, (int)vt.DDRRef5[pos], 1);
                            }
                            else
                            {
                                // Marks GPU in the INI, so later getVol calls use getGTOffset()
                                // instead of the BIOS option.
                                setGTVol((int)vt.DDRRef5[pos]);
                                read_INI.IniWriteValue("VOL", "GPU", "on");
                            }
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.Dual_Ch_DDR_C4:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Dual_Ch_DDR_C4) != "")
                            Class_MSISMBService.ByteWrite(42, 3, vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.Dual_Ch_DDR_C23:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Dual_Ch_DDR_C23) != "")
                            Class_MSISMBService.ByteWrite(38, 2, vt.DDRRef7ToSMBVal[pos] == 128 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.Dual_Ch_DDR_CD:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Dual_Ch_DDR_CD) != "")
                            Class_MSISMBService.ByteWrite(32, 3, vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.CPUCOREOFFSET:
                    {
                        // Selector numbers match getVol: 0 core, 2 misc, 1 ring, 3 PCH core, 4
                        // IOA, 5 IOD. The value passed is pos × 100.
                        if (SystemInfor((int)SYSTEMINFOR.CPUCOREOFFSET) != "")
                            setVolOffset(0, (int)vt.VolOffset1[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.CPUMISCOFFSET:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPUMISCOFFSET) != "")
                            setVolOffset(2, (int)vt.VolOffset2[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.CPURINGOFFSET:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPURINGOFFSET) != "")
                            setVolOffset(1, (int)vt.VolOffset3[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.PCHCOREOFFSET:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PCHCOREOFFSET) != "")
                            setVolOffset(3, (int)vt.VolOffset4[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.CPUIOAOFFSET:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPUIOAOFFSET) != "")
                            setVolOffset(4, (int)vt.VolOffset5[pos]);
                        break;
                    }
                case (int)SYSTEMINFOR.CPUIODOFFSET:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPUIODOFFSET) != "")
                            setVolOffset(5, (int)vt.VolOffset6[pos]);
                        break;
                    }
            }
        }

        /// <summary>
        /// Capability table: a non-empty string switches an item on for buildTable, getVol and
        /// setVol and supplies its label. Cases that break reach the final empty return. As
        /// written, voltage items return text only for CPUIOD and Dual_Ch_DDR_C23, and for CPUCORE
        /// and Dual_Ch_DDR_C1 when sMB contains "Z1".
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            switch (info)
            {
                case (int)SYSTEMINFOR.GPU: { return "Intel"; }
                case (int)SYSTEMINFOR.GPUDevice: { return sMB; }
                case (int)SYSTEMINFOR.CONFIGGPU: { return "Intel"; }
                case (int)SYSTEMINFOR.CONFIGGPUDevice: { return sMB; }
                case (int)SYSTEMINFOR.CPUSUPPORT30RATIO: { return "Nuvoton"; }
                case (int)SYSTEMINFOR.CPUSUPPORT30RATIODEVICE: { return "NCT5563D"; }
                case (int)SYSTEMINFOR.RING:
                    {
                        // Ring control needs LockMailBox() to be false and the last Multiplier
                        // entry to equal 83f. An empty Multiplier makes the index -1, and the
                        // indexer throws.
                        return (this.CPU.LockMailBox() == true) ? "" : (vt.Multiplier[vt.Multiplier.Count - 1].Equals(83f) ? "Ring Ratio" : "");
                    }
                case (int)SYSTEMINFOR.CPU: { return "CPU Ratio"; }
                case (int)SYSTEMINFOR.GPUCORE: { return "1"; }
                case (int)SYSTEMINFOR.CONFIGGPUCORE: { return "1"; }
                case (int)SYSTEMINFOR.HOSTBUS: { break; }
                case (int)SYSTEMINFOR.MEMRATIO: { return "1"; }
                case (int)SYSTEMINFOR.SETMEMNTF: { return "1"; }
                // Core voltage is offered only when sMB contains "Z1". Otherwise Vol1 stays empty
                // and getVol skips the case.
                case (int)SYSTEMINFOR.CPUCORE: { return sMB.Contains("Z1") ? "CPU Core voltage" : ""; }
                case (int)SYSTEMINFOR.CPUMISC: { break; }
                case (int)SYSTEMINFOR.CPURING: { break; }
                case (int)SYSTEMINFOR.PCHCORE: { break; }
                case (int)SYSTEMINFOR.CPUIOA: { break; }
                // Always non-empty, which keeps Vol6 built and the CPUIOD ramp in setVol
                // reachable.
                case (int)SYSTEMINFOR.CPUIOD: { return "DRAM voltage"; }
                case (int)SYSTEMINFOR.DDRVREF: { return "DDR VREF"; }
                case (int)SYSTEMINFOR.Bank2_REF_DDRK: { break; }
                case (int)SYSTEMINFOR.Bank3_REF_DDRK: { break; }
                case (int)SYSTEMINFOR.Bank3_REF_DDRD: { break; }
                case (int)SYSTEMINFOR.Dual_Ch_DDR_A23: { break; }
                // Uses the same "Z1" test as CPUCORE, which also gates DDRRef5 and the regulator's
                // second channel.
                case (int)SYSTEMINFOR.Dual_Ch_DDR_C1: { return sMB.Contains("Z1") ? "GT voltage" : ""; }
                case (int)SYSTEMINFOR.Dual_Ch_DDR_C4: { break; }
                case (int)SYSTEMINFOR.Dual_Ch_DDR_C23: { return "PCH voltage"; }
                case (int)SYSTEMINFOR.Dual_Ch_DDR_CD: { break; }
                case (int)SYSTEMINFOR.CPUCOREOFFSET: { break; }
                case (int)SYSTEMINFOR.CPUMISCOFFSET: { break; }
                case (int)SYSTEMINFOR.CPURINGOFFSET: { break; }
                case (int)SYSTEMINFOR.PCHCOREOFFSET: { break; }
                case (int)SYSTEMINFOR.CPUIOAOFFSET: { break; }
                case (int)SYSTEMINFOR.CPUIODOFFSET: { break; }
                case (int)SYSTEMINFOR.Monitor_VCCcore: { break; }
                case (int)SYSTEMINFOR.Monitor_VCCMisc: { break; }
                case (int)SYSTEMINFOR.Monitor_VCCIayz: { break; }
                case (int)SYSTEMINFOR.Monitor_VCCIOD: { break; }
                case (int)SYSTEMINFOR.Monitor_DDR: { break; }
                case (int)SYSTEMINFOR.Monitor_VCCIOF: { break; }
                case (int)SYSTEMINFOR.Monitor_vSAP: { break; }
                case (int)SYSTEMINFOR.SETFANSPEEDRPM: { break; }
                case (int)SYSTEMINFOR.SYSFANAUTOTMPSEL: { return "CPU fan 1"; }
                case (int)SYSTEMINFOR.SYSFANAUTOTMPSELDevice: { return ""; }
                case (int)SYSTEMINFOR.SYSFANSEL: { return "SYS fan 1"; }
                case (int)SYSTEMINFOR.SYSTEMPSEL: { break; }
                case (int)SYSTEMINFOR.SYSTEMPSELDevice: { return ""; }
                case (int)SYSTEMINFOR.TEMPSENSORFSB: { return "1"; }
                //MB Temperature
                case (int)SYSTEMINFOR.TEMPSENSORMB2FSB: { return sMB.Contains("Z1") ? "1" : ""; }
                //CPU Temperature
                case (int)SYSTEMINFOR.TEMPSENSORCPUFSB: { return "1"; }
                case (int)SYSTEMINFOR.TEMP1SELDevice: { return "CPU"; }
                case (int)SYSTEMINFOR.TEMP2SELDevice: { return "System"; }
                case (int)SYSTEMINFOR.TEMP3SELDevice: { return ""; }
                case (int)SYSTEMINFOR.GLANDISABLEDDevice: { return "Realtek"; }
                case (int)SYSTEMINFOR.ONBOARDLANDevice: { return "Realtek"; }
                case (int)SYSTEMINFOR.NEWBIOS:
                    {
                        byte flag = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                        // Tests only the top bit of the flag byte: values 128 to 255 give "1", and
                        // everything below gives "".
                        return (flag >> 7) == 1 ? "1" : "";
                    }
                case (int)SYSTEMINFOR.NEWFLAG:
                    {
                        byte flag = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                        // Keeps bit 6 only. For example, 0x45 masks to 0x40, shifts to 1 and gives
                        // "1"; 0x3F gives "".
                        flag &= 64;
                        return (flag >> 6) == 1 ? "1" : "";
                    }
            }
            return "";
        }

        /// <summary>
        /// Address and port pairs. The literal arguments of ByteRead and ByteWrite in getVol and
        /// setVol equal these in decimal; for example, VOL6 0x26/1 is (38, 1) for CPUIOD. Several
        /// members share a value, so converting a value back to a name does not identify one
        /// member.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x80, VOL1_PORT = 0x00,
            VOL2_SLV = 0x20, VOL2_PORT = 0x01,
            VOL3_SLV = 0x20, VOL3_PORT = 0x02,
            VOL4_SLV = 0x2A, VOL4_PORT = 0x02,
            VOL5_SLV = 0x26, VOL5_PORT = 0x03,
            VOL6_SLV = 0x26, VOL6_PORT = 0x01,
            REFVOL1_SLV = 0x28, REFVOL1_PORT = 0x03,
            REFVOL2_SLV = 0x28, REFVOL2_PORT = 0x01,
            REFVOL3_SLV = 0x28, REFVOL3_PORT = 0x02,
            REFVOL4_SLV = 0x2A, REFVOL4_PORT = 0x01,
            REFVOL5_SLV = 0x80, REFVOL5_PORT = 0x01,
            REFVOL6_SLV = 0x2A, REFVOL6_PORT = 0x03,
            REFVOL7_SLV = 0x26, REFVOL7_PORT = 0x02,
            REFVOL8_SLV = 0x20, REFVOL8_PORT = 0x03,
            HW_MONITOR2 = 92,
            HW_MONITOR3 = 90
        }
        /// <summary>
        /// Upper limits are in table units, 100000 per 1.0 in getVol's result. The exception is
        /// FSB, which is compared with FSB entries directly. IsWarningLevel and getWarningLevel
        /// read the _Upper members and the FSB pair.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 103,
            FSB_Lower = 97,
            /// <summary>
            /// 136000 is index 153 in Vol1 and DDRRef5, counting the leading -1 entry.
            /// </summary>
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
            /// <summary>
            /// Offsets use 100 per table step, so 5000 is index 50, 10000 is index 100 and 20000 is
            /// index 200 in the offset tables.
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
    }
}
