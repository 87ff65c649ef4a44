/*
 * Implements the Mainboard overrides for one board: it builds lists that pair each selectable rail
 * value with the register code a device takes, reads current settings from SMBus devices,
 * regulator helpers and the Super I/O chip, writes chosen settings back, and answers label
 * queries. Items are addressed by integer codes from VoltageIndex, SysIndex and VTIndex, and a
 * non-empty SystemInfor string is the gate that buildTable, getVol and setVol test before acting.
 * The other public methods work with positions into the lists that buildTable fills. List values
 * are integers that getVol divides by 100000, so 120000 comes back as 1.2.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

namespace CommandCenter.MB.Z170
{
    class MS7976_2 : Mainboard
    {
        /// <summary>
        /// Set as Vol6 starts to fill. It is checked and set under thisLock in
        /// buildVolTable6.
        /// </summary>
        bool bBuildVol6 = false;
        /// <summary>
        /// Private monitor taken only by buildVolTable6, so holding it blocks nothing else in this
        /// class.
        /// </summary>
        object thisLock = new object();

        /// <summary>
        /// Runs buildTable for each integer 0 through 27 on the thread pool, logging each as its
        /// Mainboard.SYSTEMINFOR name first. The calls may run in any order and at the same time,
        /// and buildVolTable6 is the list filler here that takes a lock against such overlap.
        /// </summary>
        public MS7976_2()
        {
            // Parallel.For returns only after every iteration has finished, and an exception
            // thrown in any buildTable call surfaces from the constructor wrapped in an
            // AggregateException.
            Parallel.For(0, 28, i =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((Mainboard.SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });
        }

        /// <summary>
        /// Numeric device addresses handed to Class_MSISMBService.ByteRead and ByteWrite; the
        /// register number is passed separately as a literal at each call. Several names share a
        /// value (VOL2_SLV and VOL3_SLV are both 32, REFVOL1_SLV to REFVOL3_SLV are all 40), so
        /// different rails can sit on one address and differ only in register. C# allows such
        /// duplicate values, but Enum.ToString on a shared value may return any of the matching
        /// names.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 210,
            VOL1_SLV = 128,
            VOL1_PORT = 0,
            VOL2_SLV = 32,
            VOL2_PORT = 1,
            VOL3_SLV = 32,
            VOL3_PORT = 2,
            VOL4_SLV = 42,
            VOL4_PORT = 2,
            VOL5_SLV = 38,
            VOL5_PORT = 3,
            VOL6_SLV = 66,
            VOL6_PORT = 1,
            REFVOL1_SLV = 40,
            REFVOL1_PORT = 3,
            REFVOL2_SLV = 40,
            REFVOL2_PORT = 1,
            REFVOL3_SLV = 40,
            REFVOL3_PORT = 2,
            REFVOL4_SLV = 42,
            REFVOL4_PORT = 1,
            REFVOL5_SLV = 128,
            REFVOL5_PORT = 1,
            REFVOL6_SLV = 42,
            REFVOL6_PORT = 3,
            REFVOL7_SLV = 38,
            REFVOL7_PORT = 2,
            REFVOL8_SLV = 32,
            REFVOL8_PORT = 3,
            HW_MONITOR2 = 92,
            HW_MONITOR3 = 90
        }

        /// <summary>
        /// Limits in the same integer units as the lists, so 120000 means 1.2 after getVol's
        /// division. IsWarningLevel compares list entries with the _Upper members using &gt;=, and
        /// getWarningLevel picks maxIndex from the same _Upper members.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// The base-clock bounds are compared as floats with strict &lt; and &gt;, so 97 and
            /// 103 themselves do not warn.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,
            /// <summary>
            /// 136000 is 60000 + 500 × 152, Vol1 position 153, the first CPU core position
            /// IsWarningLevel flags; every higher position holds a larger value and flags too.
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

            /// <summary>
            /// 281000 is DDRRef position 157: the 126 entries below 250000, then code 31 at 250000
            /// + 31 × 1000.
            /// </summary>
            RefVol_Upper = 281000,
            RefVol_Lower = 0,
            /// <summary>
            /// In DDRRef2 the position of 81000 depends on the DRAM voltage the list was built
            /// around; at DRAM 120000 it is the entry for code 170, position 96 + 42 = 138.
            /// </summary>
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
            /// Offset lists step by 100 from 0, so 5000 sits at position 50, 10000 at 100 and 20000
            /// at 200.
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
        /// Returns the current value of item Vol as list units divided by 100000 and sets pos1 to
        /// its position in that item's list. With bHWAction false, or when SystemInfor gives the
        /// item an empty label, hardware is left alone: pos1 stays 0 and the value comes from the
        /// inherited cache field (m_Vol1, m_RefVol2, m_HWVol3 and so on) left by an earlier read or
        /// by setVol. A reading that matches no entry gives pos1 -1, and for the code-mapped rails
        /// the cached value is then kept. Unknown codes return 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float buff = 0;
            byte targetVal = 0;
            // Reset first so every path that skips hardware reports position 0 rather than
            // whatever the caller passed in.
            pos1 = 0;

            switch (Vol)
            {
                case VoltageIndex.RINGVOLTAGE:              // Ring Voltage
                    if (bHWAction == true && SystemInfor(VoltageIndex.RINGVOLTAGE) != "")
                    {
                        var nValue = getRingsetMutilper(true);
                        // A multiplier of 0 or 0x53 is searched as -1 instead, so pos1 is the
                        // position of a -1 entry if RingRatio holds one and -1 otherwise;
                        // getVolDefault maps the same two values to position 0.
                        if (nValue == 0x00 || nValue == 0x53)
                        {
                            nValue = -1;
                        }
                        pos1 = vt.RingRatio.IndexOf(nValue);
                    }

                    // For the ring ratio buff takes the position itself rather than a list value
                    // before the common division at the end.
                    buff = pos1;
                    break;

                case VoltageIndex.VCORE1:               // Vcore voltage
                    if (bHWAction == true && SystemInfor(VoltageIndex.VCORE1) != "")
                    {
                        // The helper's reading is cached as is and searched directly in Vol1 with
                        // no code mapping; only a value equal to an entry (60000, 60500, … 230000)
                        // gives a position other than -1.
                        m_Vol1 = isl95858.getVolReg(128, 0);
                        pos1 = vt.Vol1.IndexOf(m_Vol1);
                    }

                    buff = m_Vol1;
                    break;

                case VoltageIndex.VCCSA:                // SA voltage
                    if (bHWAction == true && SystemInfor(VoltageIndex.VCCSA) != "")
                    {
                        // Vol2ToSMBVal stores 128 where the register holds 0, so a raw 0 becomes
                        // 128 before the lookup, and setVol turns 128 back into 0 when writing.
                        // Example: raw 0 → code 128 → position 45 → 105000, returned as 1.05.
                        byte targetVal2 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x01));
                        if (targetVal2 == 0) targetVal2 = 128;
                        pos1 = vt.Vol2ToSMBVal.IndexOf(targetVal2);
                        // The bounds check leaves m_Vol2 unchanged when the code is not in the
                        // list, since IndexOf then gives -1.
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }

                    buff = m_Vol2;
                    break;

                case VoltageIndex.VCCIO:                // IO voltage
                    if (bHWAction == true && SystemInfor(VoltageIndex.VCCIO) != "")
                    {
                        // Here the mapping runs the other way: Vol3ToSMBVal has no 128 but uses
                        // code 0 for its 95000 entry, so a raw 128 is read as 0. Example: raw 0 or
                        // 128 → position 35 → 95000, returned as 0.95.
                        targetVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, 0x02));
                        if (targetVal == 128) targetVal = 0;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(targetVal);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }

                    buff = m_Vol3;
                    break;

                case VoltageIndex.VCCPLL:              // PLL voltage
                    if (bHWAction == true && SystemInfor(VoltageIndex.VCCPLL) != "")
                    {
                        // Same mapping as the IO rail: raw 128 is read as code 0, which Vol4
                        // places at position 40 with value 100000.
                        targetVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0x02));
                        if (targetVal == 128) targetVal = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(targetVal);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }

                    buff = m_Vol4;
                    break;

                case VoltageIndex.VCCPLL_OC:            // PLL OC voltage
                    if (bHWAction == true && SystemInfor(VoltageIndex.VCCPLL_OC) != "")
                    {
                        // Register 0x03 at VOL5_SLV; raw 128 is read as code 0, which Vol5 places
                        // at position 60 with value 120000.
                        targetVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, 0x03));
                        if (targetVal == 128) targetVal = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(targetVal);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }

                    buff = m_Vol5;
                    break;

                case VoltageIndex.VCCDDR:             // DRAM voltage
                    if (bHWAction == true && SystemInfor(VoltageIndex.VCCDDR) != "")
                    {
                        // The register value is scaled by 100 into list units, the inverse of
                        // setVol's division by 100, then replaced by the Vol6 entry that sorts
                        // first by GetVoltageDiscount against it, so m_Vol6 holds a Vol6 member
                        // and pos1 finds it. First() throws when Vol6 is empty, so the DRAM list
                        // must be built before any hardware read. Example: register 1200 → 120000
                        // → position 60.
                        m_Vol6 = pv3203.getVolReg(0x42) * 100;
                        m_Vol6 = vt.Vol6.OrderBy(p => GetVoltageDiscount(m_Vol6, p)).First();

                        pos1 = vt.Vol6.IndexOf(m_Vol6);
                    }
                    buff = m_Vol6;
                    break;

                case VoltageIndex.VCCDDR_REF_CPU:       // DDR VREF
                    if (bHWAction == true && SystemInfor(VoltageIndex.VCCDDR_REF_CPU) != "")
                    {
                        // Register 0x03 at REFVOL1_SLV; raw 128 is read as code 0, which DDRRef
                        // places at position 126 with value 250000, returned as 2.5.
                        byte targetRef = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, 0x03));
                        if (targetRef == 128) targetRef = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(targetRef);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }

                    buff = m_RefVol1;
                    break;

                case VoltageIndex.VCCDDR_VREFCA:        // DRAM channel A VREF
                    if (bHWAction == true && SystemInfor(VoltageIndex.VCCDDR_VREFCA) != "")
                    {
                        // Channel A codes live in DDRRef2, whose second run starts at code 128,
                        // the code setVol writes to the register as 0; hence a raw 0 becomes 128
                        // here.
                        byte targetRef2 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, 0x01));
                        if (targetRef2 == 0) targetRef2 = 128;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(targetRef2);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }

                    buff = m_RefVol2;
                    break;

                case VoltageIndex.DRAM_VOLTAGE:         // DRAM channel B VREF
                    if (bHWAction == true && SystemInfor(VoltageIndex.DRAM_VOLTAGE) != "")
                    {
                        // Channel B is read from REFVOL3_SLV register 0x02 but shares the DDRRef2
                        // lists with channel A; REFVOL3_SLV has the same value 40 as REFVOL2_SLV,
                        // the address setVol writes for this item.
                        byte targetRef3 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, 0x02));
                        if (targetRef3 == 0) targetRef3 = 128;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(targetRef3);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }

                    buff = m_RefVol3;
                    break;

                case VoltageIndex.VCCST:             // ST voltage
                    if (bHWAction == true && SystemInfor(VoltageIndex.VCCST) != "")
                    {
                        // Register 0x01 at REFVOL4_SLV; DDRRef4 uses code 0 for 100000 at position
                        // 40, so a raw 128 is read as 0.
                        byte target4 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, 0x01));
                        if (target4 == 128) target4 = 0;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(target4);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }

                    buff = m_RefVol4;
                    break;

                case VoltageIndex.VCCGT:             // GT voltage
                    if (bHWAction == true && SystemInfor(VoltageIndex.VCCGT) != "")
                    {
                        // Same helper and first argument as VCORE1 but with last argument 1; the
                        // value is cached unmapped and searched in DDRRef5, which has the same
                        // layout as Vol1.
                        m_RefVol5 = isl95858.getVolReg(128, 1);
                        pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                    }

                    buff = m_RefVol5;
                    break;

                case VoltageIndex.VCCST_V6:           // ST V6 voltage
                    if (bHWAction == true && SystemInfor(VoltageIndex.VCCST_V6) != "")
                    {
                        // Same 128-to-0 step as the other fixed rails; DDRRef6, DDRRef7 and
                        // DDRRef8 all place code 0 at position 40 with 100000.
                        byte targetRef6 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, 0x03));
                        if (targetRef6 == 128) targetRef6 = 0;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(targetRef6);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }

                    buff = m_RefVol6;
                    break;

                case VoltageIndex.VCCPCH:          // PCH voltage
                    if (bHWAction == true && SystemInfor(VoltageIndex.VCCPCH) != "")
                    {
                        byte targetRef7 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, 0x02));
                        if(targetRef7 == 128) targetRef7 = 0;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(targetRef7);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }

                    buff = m_RefVol7;
                    break;

                case VoltageIndex.VCC1_8A:          // PCH CLK voltage
                    if (bHWAction == true && SystemInfor(VoltageIndex.VCC1_8A) != "")
                    {
                        byte targetRef8 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 0x03));
                        if (targetRef8 == 128) targetRef8 = 0;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(targetRef8);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }

                    buff = m_RefVol8;
                    break;

                case VoltageIndex.VCCSA_IO_OC:                // SA IO OC voltage
                    if (bHWAction == true && SystemInfor(VoltageIndex.VCCSA_IO_OC) != "")
                    {
                        // getVolOffset's result is searched in VolOffset1, whose entries are
                        // multiples of 100 from 0 to 99000; any other value gives position -1. The
                        // selectors are 0 here, 2 for VCCIO_OC, 1 for VCCPLL_OC2, then 3, 4 and 5,
                        // the same numbers setVol passes to setVolOffset. SystemInfor gives all
                        // six offset items an empty label, so these reads are skipped and the
                        // cached fields returned.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf((long)m_VolOffset1);
                    }

                    buff = m_VolOffset1;
                    break;

                case VoltageIndex.VCCIO_OC:                         // IO OC voltage
                    if (bHWAction == true && SystemInfor(VoltageIndex.VCCIO_OC) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((long)m_VolOffset2);
                    }

                    buff = m_VolOffset2;
                    break;

                case VoltageIndex.VCCPLL_OC2:                         // PLL OC voltage
                    if (bHWAction == true && SystemInfor(VoltageIndex.VCCPLL_OC2) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((long)m_VolOffset3);
                    }

                    buff = m_VolOffset3;
                    break;

                case VoltageIndex.RINGVOLTAGE_OC:
                    if (bHWAction == true && SystemInfor(VoltageIndex.RINGVOLTAGE_OC) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((long)m_VolOffset4);
                    }

                    buff = m_VolOffset4;
                    break;

                case VoltageIndex.VCCSA_OC:                         // VCCSA OC voltage
                    if (bHWAction == true && SystemInfor(VoltageIndex.VCCSA_OC) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((long)m_VolOffset5);
                    }

                    buff = m_VolOffset5;
                    break;

                case VoltageIndex.VCCIO_OC2:                         // VCCIO OC voltage
                    if (bHWAction == true && SystemInfor(VoltageIndex.VCCIO_OC2) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((long)m_VolOffset6);
                    }

                    buff = m_VolOffset6;
                    break;

                // Monitoring
                case VoltageIndex.VCC_0_75V_DDR_REF_CPU:
                    // Super I/O readings have no list: pos1 stays 0 and the cached reading is
                    // multiplied by 100 before the final division by 100000, so a reading of 1200
                    // comes back as 1.2. This channel is read once, with no retry.
                    if (bHWAction == true && SystemInfor(VoltageIndex.VCC_0_75V_DDR_REF_CPU) != "")
                    {
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    buff = m_HWVol1 * 100;
                    break;

                case VoltageIndex.VCC_1_35V_AUX_VBAT_DDR:
                    if (bHWAction == true && SystemInfor(VoltageIndex.VCC_1_35V_AUX_VBAT_DDR) != "")
                    {
                        // The reading is retried while it is zero or negative; the check before
                        // rpt++ ends the loop after the seventh read (rpt 0 to 6), keeping
                        // whatever the last read gave. This channel doubles the raw value, so raw
                        // 600 becomes 1200 and returns 1.2.
                        int rpt = 0;
                        do
                        {
                            m_HWVol2 = (Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2);

                            if (rpt > 5)
                                break;

                            rpt++;
                        } while (m_HWVol2 <= 0);
                    }
                    buff = m_HWVol2 * 100;
                    break;

                case VoltageIndex.VCC_12V_DUAL:
                    if (bHWAction == true && SystemInfor(VoltageIndex.VCC_12V_DUAL) != "")
                    {
                        int rpt = 0;
                        do
                        {
                            // Retried the same way, without doubling. Input 0x86 is also read for
                            // VCCSA_CPU and VCC_0_825_V_SYS_AGENT, each into its own cache field.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);

                            if (rpt > 5)
                                break;

                            rpt++;
                        } while (m_HWVol3 <= 0);
                    }
                    buff = m_HWVol3 * 100;
                    break;

                case VoltageIndex.VCCIO_CPU:                        // VCCIO_CPU
                    if (bHWAction == true && SystemInfor(VoltageIndex.VCCIO_CPU) != "")
                    {
                        int rpt = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);

                            if (rpt > 5)
                                break;

                            rpt++;
                        } while (m_HWVol4 <= 0);
                    }
                    buff = m_HWVol4 * 100;
                    break;

                case VoltageIndex.CPU_CORE:                         // CPU_CORE
                    // SystemInfor gives CPU_CORE, VCCSA_CPU and VCC_0_825_V_SYS_AGENT empty
                    // labels, so their reads are skipped and the cached fields are returned as
                    // they stand.
                    if (bHWAction == true && SystemInfor(VoltageIndex.CPU_CORE) != "")
                    {
                        int rpt = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;

                            if (rpt > 5)
                                break;

                            rpt++;
                        } while (m_HWVol5 <= 0);
                    }
                    buff = m_HWVol5 * 100;
                    break;

                case VoltageIndex.VCCSA_CPU:
                    if (bHWAction == true && SystemInfor(VoltageIndex.VCCSA_CPU) != "")
                    {
                        int rpt = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);

                            if (rpt > 5)
                                break;

                            rpt++;
                        } while (m_HWVol6 <= 0);
                    }
                    buff = m_HWVol6 * 100;
                    break;

                case VoltageIndex.VCC_0_825_V_SYS_AGENT:
                    if (bHWAction == true && SystemInfor(VoltageIndex.VCC_0_825_V_SYS_AGENT) != "")
                    {
                        int rpt = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);

                            if (rpt > 5)
                                break;

                            rpt++;
                        } while (m_HWVol7 <= 0);
                    }
                    buff = m_HWVol7 * 100;
                    break;
            }

            // Every case shares this divisor, so list entries such as 120000 come back as 1.2f and
            // monitor readings as their value over 1000.
            return buff / 100000;
        }

        /// <summary>
        /// Returns, as a double, the list position that counts as the default for item Vol, or -1
        /// when the code has no case here or the default value is not in the list. The code-mapped
        /// rails default to the position whose code setVol writes to the register as 0, that is
        /// code 0 or code 128 depending on the list.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double nIndex = -1;
            switch (Vol)
            {
                case VoltageIndex.RINGVOLTAGE:              // Ring Voltage
                    float nDefault = 0;
                    nDefault = getDefaultRingMutilper();
                    // A default multiplier of 0 or 0x53 maps to position 0; any other value is
                    // truncated to int and searched in RingRatio as a float.
                    if ((int)nDefault == 0 || (int)nDefault == 0x53)
                    {
                        nIndex = 0;
                    }
                    else
                    {
                        nIndex = vt.RingRatio.IndexOf((float)(int)nDefault);
                    }
                    break;

                case VoltageIndex.CPUV:                 // CPU ratio
                    int nCPUmax = 0;
                    int nCPUmin = 0;
                    // Only the maximum non-turbo ratio is used; its position in Multiplier is the
                    // default, -1 if it is not there.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref nCPUmax, ref nCPUmin);
                    nIndex = vt.Multiplier.IndexOf(nCPUmax);
                    break;

                case VoltageIndex.GTV:                  // GTV
                    // SystemInfor always answers "1" for GTV2, so this runs whenever Vol is GTV;
                    // the integer read from the fixed physical address is searched in GPURatio.
                    if (SystemInfor(VoltageIndex.GTV2) != "")
                    {
                        int nGPUIndex = 0;
                        int nValue = 0;
                        nValue = Class_PELRAVELCommService.readMemory(0xFED15998);
                        nGPUIndex = vt.GPURatio.IndexOf(nValue);
                        nIndex = Convert.ToDouble(nGPUIndex);
                    }
                    break;

                case VoltageIndex.VCORE1:               // Vcore voltage
                    // Vol1 filled by buildVolTable1 starts with -1, so Vol1[0] < 0 holds and the
                    // default becomes that -1 entry at position 0; without the leading -1 the
                    // search is for 120000. Vol1[0] needs the list to have at least one entry.
                    long nV1 = 120000;
                    if (vt.Vol1[0] < 0)
                        nV1 = -1;
                    nIndex = vt.Vol1.IndexOf(nV1);
                    break;

                case VoltageIndex.VCCSA:                // SA voltage
                    // Code 128 is position 45 in Vol2ToSMBVal, the 105000 entry.
                    nIndex = vt.Vol2ToSMBVal.IndexOf(128);
                    break;

                case VoltageIndex.VCCIO:                // IO voltage
                    // Code 0 is position 35, the 95000 entry.
                    nIndex = vt.Vol3ToSMBVal.IndexOf(0);
                    break;

                case VoltageIndex.VCCPLL:               // PLL voltage
                    // Code 0 is position 40, the 100000 entry.
                    nIndex = vt.Vol4ToSMBVal.IndexOf(0);
                    break;

                case VoltageIndex.VCCPLL_OC:            // PLL OC voltage
                    // Code 0 is position 60, the 120000 entry.
                    nIndex = vt.Vol5ToSMBVal.IndexOf(0);
                    break;

                case VoltageIndex.VCCDDR:               // DDR voltage
                    // Vol6 starts at 60000 with no -1, so the default is 120000 at position 60,
                    // which getVol returns as 1.2.
                    long nV5 = 120000;
                    if (vt.Vol6[0] < 0)
                        nV5 = -1;
                    nIndex = vt.Vol6.IndexOf(nV5);
                    break;  

                case VoltageIndex.VCCDDR_REF_CPU:       // DDR VREF
                    // Code 0 is DDRRef position 126, the 250000 entry.
                    nIndex = vt.DDRRefToSMBVal.IndexOf(0);
                    break;

                case VoltageIndex.VCCDDR_VREFCA:        // DRAM channel A VREF
                    // Code 128 starts the second run of DDRRef2, so the default is half the DRAM
                    // voltage the list was built around: at DRAM 120000, position 96 with 60000.
                    // Channel B uses the same lists and gets the same position.
                    nIndex = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;

                case VoltageIndex.DRAM_VOLTAGE:         // DRAM channel B VREF
                    nIndex = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;

                case VoltageIndex.VCCST:             // ST voltage
                    // Code 0 is DDRRef4 position 40, the 100000 entry.
                    nIndex = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;

                case VoltageIndex.VCCGT:             // GT voltage
                    // Same pattern as VCORE1: the leading -1 of DDRRef5 makes the default position
                    // 0; without it 100000 is searched.
                    long nV2 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        nV2 = -1;
                    nIndex = vt.DDRRef5.IndexOf(nV2);
                    break;

                case VoltageIndex.VCCST_V6:           // ST V6 voltage
                    // DDRRef6, DDRRef7 and DDRRef8 all hold code 0 at position 40, the 100000
                    // entry.
                    nIndex = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;

                case VoltageIndex.VCCPCH:          // PCH voltage
                    nIndex = vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;

                case VoltageIndex.VCC1_8A:          // PCH CLK voltage
                    nIndex = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;

                #region OC (Overclock) Voltage and Offset Voltage
                case VoltageIndex.VCCSA_IO_OC:
                    // Each offset item takes the position of 0 in VolOffset2, which is 0 when that
                    // list was filled by buildVolOffsetTable2.
                    nIndex = vt.VolOffset2.IndexOf(0);
                    break;

                case VoltageIndex.VCCIO_OC:
                    nIndex = vt.VolOffset2.IndexOf(0);
                    break;

                case VoltageIndex.VCCPLL_OC2:
                    nIndex = vt.VolOffset2.IndexOf(0);
                    break;

                case VoltageIndex.RINGVOLTAGE_OC:
                    nIndex = vt.VolOffset2.IndexOf(0);
                    break;

                case VoltageIndex.VCCSA_OC:
                    nIndex = vt.VolOffset2.IndexOf(0);
                    break;

                case VoltageIndex.VCCIO_OC2:
                    nIndex = vt.VolOffset2.IndexOf(0);
                    break;
                #endregion
            }

            return nIndex;
        }

        /// <summary>
        /// Tells whether the entry at position pos of the item's list reaches the item's upper
        /// threshold; codes without a case give false. pos is used as an index with no range check,
        /// so it must be valid for that list. Example: VCCSA position 61 holds 121000, equal to
        /// Vol2_Upper, so it warns; position 60 holds 120000 and does not.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bWarning = false;
            switch (Vtype)
            {
                case VoltageIndex.FSB_CLOCK:                    // Base Clock
                    // The base clock warns on either side of the 97 to 103 band, both ends
                    // included in the band.
                    if (vt.FSB[pos] > (float)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (float)VOLTAGE_THRESHOLD.FSB_Lower)
                        bWarning = true;
                    break;

                case VoltageIndex.VCORE1:                   // CPU Core voltage
                    // The voltage checks use >=, so landing exactly on the threshold already
                    // warns; the -1 entry at position 0 never does.
                    if (vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bWarning = true;
                    break;

                case VoltageIndex.VCCSA:                    // CPU SA voltage
                    if (vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bWarning = true;
                    break;

                case VoltageIndex.VCCIO:                    // IO voltage
                    if (vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bWarning = true;
                    break;

                case VoltageIndex.VCCPLL:                    // PLL voltage
                    if (vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bWarning = true;
                    break;

                case VoltageIndex.VCCPLL_OC:              // PLL OC voltage
                    if (vt.Vol5[pos] >= (long)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bWarning = true;
                    break;

                case VoltageIndex.VCCDDR:             // DRAM voltage
                    if (vt.Vol6[pos] >= (long)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bWarning = true;
                    break;

                case VoltageIndex.VCCDDR_REF_CPU:        // DDR VREF
                    if (vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bWarning = true;
                    break;

                case VoltageIndex.VCCDDR_VREFCA:         // DRAM channel A VREF
                    // Both channel VREF items read DDRRef2, so which positions warn moves with the
                    // DRAM voltage the list was last built around; at DRAM 120000, 81000 is
                    // position 138.
                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bWarning = true;
                    break;

                case VoltageIndex.DRAM_VOLTAGE:          // DRAM channel B VREF
                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol3_Upper)
                        bWarning = true;
                    break;

                case VoltageIndex.VCCST:             // ST voltage
                    if (vt.DDRRef4[pos] >= (long)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        bWarning = true;
                    break;

                case VoltageIndex.VCCGT:             // GT voltage
                    if (vt.DDRRef5[pos] >= (long)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        bWarning = true;
                    break;

                case VoltageIndex.VCCST_V6:           // ST V6 voltage
                    if (vt.DDRRef6[pos] >= (long)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        bWarning = true;
                    break;

                case VoltageIndex.VCCPCH:             // PCH voltage
                    if (vt.DDRRef7[pos] >= (long)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        bWarning = true;
                    break;

                case VoltageIndex.VCC1_8A:           // PCH CLK voltage
                    if (vt.DDRRef8[pos] >= (long)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        bWarning = true;
                    break;

                case VoltageIndex.VCCSA_IO_OC:
                    // Offset entries are 100 × position, so 5000 is first reached at position 50,
                    // 10000 at 100 and 20000 at 200.
                    if (vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset1_Upper)
                        bWarning = true;
                    break;

                case VoltageIndex.VCCIO_OC:
                    if (vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        bWarning = true;
                    break;

                case VoltageIndex.VCCPLL_OC2:
                    if (vt.VolOffset3[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        bWarning = true;
                    break;

                case VoltageIndex.RINGVOLTAGE_OC:
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bWarning = true;
                    break;

                case VoltageIndex.VCCSA_OC:
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset5_Upper)
                        bWarning = true;
                    break;

                case VoltageIndex.VCCIO_OC2:
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset6_Upper)
                        bWarning = true;
                    break;
            }

            return bWarning;
        }

        /// <summary>
        /// Sets minIndex and maxIndex to the range of positions for item Vtype. For every voltage
        /// and offset item minIndex is 0 and maxIndex is the position of the list entry that sorts
        /// first by GetVoltageDiscount against the item's upper threshold. Codes without a case
        /// leave both arguments as the caller passed them.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            bool bWarningVolt;
            switch (Vtype)
            {
                case VoltageIndex.FSB_CLOCK:
                    // When 97 or 103 is not itself an FSB entry, the range falls back to the first
                    // or the last position.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count() - 1;
                    break;

                case VoltageIndex.VCORE1:                   // CPU Core voltage                                                    
                    {
                        bWarningVolt = true;

                        // The chosen value comes from Vol1 and every entry buildVolTable1 adds
                        // fits in an int, so the second IndexOf finds it. First() throws if Vol1
                        // is empty, so the list must be built before this is asked.
                        var smBusSet1 = (vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First()).ToString();
                        var targetSet = (int)Convert.ToDouble(smBusSet1);
                        if (vt.Vol1.IndexOf(targetSet) > -1)
                            maxIndex = vt.Vol1.IndexOf(targetSet);
                        else
                            maxIndex = 0;
                        bWarningVolt = false;
                        minIndex = 0;
                        break;
                    }

                case VoltageIndex.VCCSA:                    // CPU SA voltage
                    {
                        bWarningVolt = true;
                        var smBusSet2 = (vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First());
                        var targetSet = (int)smBusSet2;
                        if (vt.Vol2.IndexOf(targetSet) > -1)
                            maxIndex = vt.Vol2.IndexOf(targetSet);
                        else
                            maxIndex = 0;
                        bWarningVolt = false;
                        minIndex = 0;
                        break;
                    }

                case VoltageIndex.VCCIO:                        // IO voltage
                    {
                        bWarningVolt = true;
                        var smBusSet3 = (vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First());
                        var targetSet = (int)smBusSet3;
                        if (vt.Vol3.IndexOf(targetSet) > -1)
                            maxIndex = vt.Vol3.IndexOf(targetSet);
                        else
                            maxIndex = 0;
                        bWarningVolt = false;
                        minIndex = 0;
                        break;
                    }

                case VoltageIndex.VCCPLL:                        // PLL voltage
                    {
                        bWarningVolt = true;
                        var smBusSet4 = (vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First());
                        var targetSet = (int)smBusSet4;
                        if (vt.Vol4.IndexOf(targetSet) > -1)
                            maxIndex = vt.Vol4.IndexOf(targetSet);
                        else
                            maxIndex = 0;
                        bWarningVolt = false;
                        minIndex = 0;
                        break;
                    }

                case VoltageIndex.VCCPLL_OC:                  // PLL OC voltage
                    {
                        bWarningVolt = true;
                        var smBusSet5 = (vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First());
                        var targetSet = (int)smBusSet5;
                        if (vt.Vol5.IndexOf(targetSet) > -1)
                            maxIndex = vt.Vol5.IndexOf(targetSet);
                        else
                            maxIndex = 0;
                        bWarningVolt = false;
                        minIndex = 0;
                        break;
                    }

                case VoltageIndex.VCCDDR:                 // DRAM voltage
                    {
                        bWarningVolt = true;
                        var smBusSet6 = (vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First());
                        var targetSet = (int)smBusSet6;
                        if (vt.Vol6.IndexOf(targetSet) > -1)
                            maxIndex = vt.Vol6.IndexOf(targetSet);
                        else
                            maxIndex = 0;
                        bWarningVolt = false;
                        minIndex = 0;
                        break;
                    }

                case VoltageIndex.VCCDDR_REF_CPU:             // DDR VREF
                    {
                        bWarningVolt = true;
                        var smBusSet7 = (vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First());
                        var targetSet = (int)smBusSet7;
                        if (vt.DDRRef.IndexOf(targetSet) > -1)
                            maxIndex = vt.DDRRef.IndexOf(targetSet);
                        else
                            maxIndex = 0;
                        bWarningVolt = false;
                        minIndex = 0;
                        break;
                    }

                // Both channel VREF items share DDRRef2 and the channel A threshold RefVol2_Upper,
                // so they get the same range.
                case VoltageIndex.VCCDDR_VREFCA:         // DRAM channel A VREF
                case VoltageIndex.DRAM_VOLTAGE:          // DRAM channel B VREF
                    {
                        bWarningVolt = true;
                        var smBusSet8 = (vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First());
                        var targetSet = (int)smBusSet8;
                        if (vt.DDRRef2.IndexOf(targetSet) > -1)
                            maxIndex = vt.DDRRef2.IndexOf(targetSet);
                        else
                            maxIndex = 0;
                        bWarningVolt = false;
                        minIndex = 0;
                        break;
                    }

                case VoltageIndex.VCCST:                 // ST voltage
                    {
                        bWarningVolt = true;
                        var smBusSet10 = (vt.DDRRef4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First());
                        var targetSet = (int)smBusSet10;
                        if (vt.DDRRef4.IndexOf(targetSet) > -1)
                            maxIndex = vt.DDRRef4.IndexOf(targetSet);
                        else
                            maxIndex = 0;
                        bWarningVolt = false;
                        minIndex = 0;
                        break;
                    }

                case VoltageIndex.VCCGT:                   // GT voltage
                    {
                        bWarningVolt = true;
                        var smBusSet11 = (vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First());
                        var targetSet = (int)smBusSet11;
                        if (vt.DDRRef5.IndexOf(targetSet) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(targetSet);
                        else
                            maxIndex = 0;
                        bWarningVolt = false;
                        minIndex = 0;
                        break;
                    }

                case VoltageIndex.VCCST_V6:               // ST V6 voltage
                    {
                        bWarningVolt = true;
                        var smBusSet12 = (vt.DDRRef6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First());
                        var targetSet = (int)smBusSet12;
                        if (vt.DDRRef6.IndexOf(targetSet) > -1)
                            maxIndex = vt.DDRRef6.IndexOf(targetSet);
                        else
                            maxIndex = 0;
                        bWarningVolt = false;
                        minIndex = 0;
                        break;
                    }

                case VoltageIndex.VCCPCH:             // PCH voltage
                    {
                        bWarningVolt = true;
                        var smBusSet13 = (vt.DDRRef7.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First());
                        var targetSet = (int)smBusSet13;
                        if (vt.DDRRef7.IndexOf(targetSet) > -1)
                            maxIndex = vt.DDRRef7.IndexOf(targetSet);
                        else
                            maxIndex = 0;
                        bWarningVolt = false;
                        minIndex = 0;
                        break;
                    }

                case VoltageIndex.VCC1_8A:           // PCH CLK voltage
                    {
                        bWarningVolt = true;
                        var smBusSet14 = (vt.DDRRef8.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First());
                        var targetSet = (int)smBusSet14;
                        if (vt.DDRRef8.IndexOf(targetSet) > -1)
                            maxIndex = vt.DDRRef8.IndexOf(targetSet);
                        else
                            maxIndex = 0;
                        bWarningVolt = false;
                        minIndex = 0;
                        break;
                    }
                #region OC (Overclock) Voltage and Offset Voltage
                // For offset items a value not found gives the last position instead of 0, so
                // maxIndex falls back to the top of the list. VCCSA_IO_OC and VCCIO_OC both use
                // VolOffset1 and its 5000 threshold, position 50.
                case VoltageIndex.VCCSA_IO_OC:
                case VoltageIndex.VCCIO_OC:
                    {
                        bWarningVolt = true;
                        var smBusSet14 = (vt.VolOffset1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First());
                        var targetSet = (int)smBusSet14;
                        if (vt.VolOffset1.IndexOf(targetSet) > -1)
                            maxIndex = vt.VolOffset1.IndexOf(targetSet);
                        else
                            maxIndex = vt.VolOffset1.Count()-1;
                        bWarningVolt = false;
                        minIndex = 0;
                        break;
                    }

                case VoltageIndex.VCCPLL_OC2:
                    {
                        bWarningVolt = true;
                        var smBusSet14 = (vt.VolOffset3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First());
                        var targetSet = (int)smBusSet14;
                        if (vt.VolOffset3.IndexOf(targetSet) > -1)
                            maxIndex = vt.VolOffset3.IndexOf(targetSet);
                        else
                            maxIndex = vt.VolOffset3.Count() - 1;
                        bWarningVolt = false;
                        minIndex = 0;
                        break;
                    }

                // The three remaining offset items share VolOffset4 and the 20000 threshold,
                // position 200.
                case VoltageIndex.RINGVOLTAGE_OC:
                case VoltageIndex.VCCSA_OC:
                case VoltageIndex.VCCIO_OC2:
                    {
                        bWarningVolt = true;
                        var smBusSet14 = (vt.VolOffset4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First());
                        var targetSet = (int)smBusSet14;
                        if (vt.VolOffset4.IndexOf(targetSet) > -1)
                            maxIndex = vt.VolOffset4.IndexOf(targetSet);
                        else
                            maxIndex = vt.VolOffset4.Count() - 1;
                        bWarningVolt = false;
                        minIndex = 0;
                        break;
                    }
                    #endregion
            }

        }

        /// <summary>
        /// Appends a leading -1 and then 60000 to 230000 in steps of 500, 342 entries in all;
        /// position p ≥ 1 holds 60000 + 500 × (p − 1). The do-while stops only when vt1 equals v2
        /// exactly, so v2 − v1 must stay a multiple of step. There is no code list: setVol passes
        /// the value itself to the regulator helper.
        /// </summary>
        private void buildVolTable1()
        {
            long step = 500;
            long v1 = 60000;
            long v2 = 230000;
            long vt1 = 0;
            int n = 0;

            // Position 0 holds -1, the VCORE1 default that getVolDefault returns, and setVol hands
            // it to the helper unchanged.
            vt.Vol1.Add(-1);
            do
            {
                vt1 = v1 + step * n;
                vt.Vol1.Add(vt1);
                n++;
            } while (vt1 != v2);
        }

        /// <summary>
        /// Builds the SA lists in two runs that pair each register code with a value: codes 45 down
        /// to 1 give 60000 to 104000 (positions 0–44), codes 128 to 223 give 105000 to 200000
        /// (positions 45–140). The divisors only cancel the factors, so each step is exactly 1000,
        /// and Math.Abs removes the sign of the first run. Both lists must grow in lockstep so one
        /// position indexes both.
        /// </summary>
        private void buildVolTable2()
        {
            for (int n = 45; n >= 1; n--)
            {
                vt.Vol2ToSMBVal.Add(n);
                vt.Vol2.Add(60000 + Math.Abs((n - 45) * 44000 / -44));
            }

            for (int n = 128; n <= 223; n++)
            {
                vt.Vol2ToSMBVal.Add(n);
                vt.Vol2.Add(105000 + Math.Abs((n - 128) * 95000 / 95));
            }
        }

        /// <summary>
        /// Codes 163 down to 129 give 60000 to 94000 (positions 0–34), codes 0 to 105 give 95000 to
        /// 200000 (positions 35–140); like the other code-mapped rails, 141 entries in steps of
        /// 1000.
        /// </summary>
        private void buildVolTable3()
        {
            for (int n = 163; n >= 129; n--)
            {
                vt.Vol3ToSMBVal.Add(n);
                vt.Vol3.Add(60000 + Math.Abs((n - 163) * 34000 / -34));
            }

            for (int nn = 0; nn <= 105; nn++)
            {
                vt.Vol3ToSMBVal.Add(nn);
                vt.Vol3.Add(95000 + Math.Abs(nn * 105000 / 105));
            }
        }

        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000 (positions 0–39), codes 0 to 100 give 100000
        /// to 200000 (positions 40–140).
        /// </summary>
        private void buildVolTable4()
        {
            for (int n = 168; n >= 129; n--)
            {
                vt.Vol4ToSMBVal.Add(n);
                vt.Vol4.Add(60000 + Math.Abs((n - 168) * 39000 / -39));
            }

            for (int nn = 0; nn <= 100; nn++)
            {
                vt.Vol4ToSMBVal.Add(nn);
                vt.Vol4.Add(100000 + Math.Abs(nn * 100000 / 100));
            }
        }

        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000 (positions 0–59), codes 0 to 80 give 120000
        /// to 200000 (positions 60–140).
        /// </summary>
        private void buildVolTable5()
        {
            for (int n = 188; n >= 129; n--)
            {
                vt.Vol5ToSMBVal.Add(n);
                vt.Vol5.Add(60000 + Math.Abs((n - 188) * 59000 / -59));
            }

            for (int nn = 0; nn <= 80; nn++)
            {
                vt.Vol5ToSMBVal.Add(nn);
                vt.Vol5.Add(120000 + Math.Abs(nn * 80000 / 80));
            }
        }

        /// <summary>
        /// Fills Vol6 once per object with 60000 to 220000 in steps of 1000, 161 entries and no
        /// code list; setVol writes each value divided by 100. The flag is checked and set inside
        /// the lock, so when buildTable for VCCDDR and buildRefVolTable2 arrive together only one
        /// fills the list and the other returns after the fill is done.
        /// </summary>
        private void buildVolTable6()
        {
            lock (this.thisLock)
            {
                if (bBuildVol6 == false)
                {
                    // The flag is set before the fill, but other callers cannot see it until they
                    // take the lock, by which time the fill has finished.
                    bBuildVol6 = true;

                    long step = 1000;
                    long v1 = 60000;
                    long v2 = 220000;
                    long vt1 = 0;
                    int n = 0;

                    do
                    {
                        vt1 = v1 + step * n;
                        vt.Vol6.Add(vt1);
                        n++;
                    } while (vt1 != v2);
                }
            }
        }

        /// <summary>
        /// Pairs codes 0 to 990 with values 0 to 99000 in steps of 100, 991 entries, so a value's
        /// position is value / 100.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int n = 0; n <= 990; n++)
            {
                vt.VolOffset1ToSMBVal.Add(n);
                vt.VolOffset1.Add(n * 100);
            }
        }

        /// <summary>
        /// Same layout as VolOffset1; getVolDefault takes the default position of every offset item
        /// from this list, and setVol uses it with selector 2.
        /// </summary>
        private void buildVolOffsetTable2()
        {
            for (int n = 0; n <= 990; n++)
            {
                vt.VolOffset2ToSMBVal.Add(n);
                vt.VolOffset2.Add(n * 100);
            }
        }

        /// <summary>
        /// Same layout, read and written for VCCPLL_OC2 with offset selector 1.
        /// </summary>
        private void buildVolOffsetTable3()
        {
            for (int n = 0; n <= 990; n++)
            {
                vt.VolOffset3ToSMBVal.Add(n);
                vt.VolOffset3.Add(n * 100);
            }
        }

        /// <summary>
        /// Same layout, used for RINGVOLTAGE_OC with selector 3 and by getWarningLevel for three
        /// offset items.
        /// </summary>
        private void buildVolOffsetTable4()
        {
            for (int n = 0; n <= 990; n++)
            {
                vt.VolOffset4ToSMBVal.Add(n);
                vt.VolOffset4.Add(n * 100);
            }
        }

        /// <summary>
        /// Same layout, used for VCCSA_OC with selector 4.
        /// </summary>
        private void buildVolOffsetTable5()
        {
            for (int n = 0; n <= 990; n++)
            {
                vt.VolOffset5ToSMBVal.Add(n);
                vt.VolOffset5.Add(n * 100);
            }
        }

        /// <summary>
        /// Same layout, used for VCCIO_OC2 with selector 5.
        /// </summary>
        private void buildVolOffsetTable6()
        {
            for (int n = 0; n <= 990; n++)
            {
                vt.VolOffset6ToSMBVal.Add(n);
                vt.VolOffset6.Add(n * 100);
            }
        }

        /// <summary>
        /// Fills the lists behind one item code. The ratio lists built by CPU helpers are filled
        /// only while empty, FSB is passed to CPU.BuildFSBTable on every call with no such check,
        /// and each voltage list is built only when SystemInfor gives its item a label. The voltage
        /// builders append without clearing, except buildRefVolTable2 and the guarded
        /// buildVolTable6, so building one twice leaves repeated entries and IndexOf then returns
        /// the first match.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                // Voltage
                case VoltageIndex.GTV:              // GTV
                    // The Count check keeps a second call for the same code from appending the
                    // ratios again.
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;

                case VoltageIndex.RINGVOLTAGE:       // Ring ratio
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;

                case VoltageIndex.CPUV:              // CPUV
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;

                // Unlike the ratio lists, FSB gets no emptiness check here.
                case VoltageIndex.FSB_CLOCK:              // Bclk
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;

                case VoltageIndex.VCORE1:          // Vcore
                    // The VCORE1 and VCCGT labels need sMB to contain "Z1", so on other boards
                    // their lists stay empty.
                    if (SystemInfor(VoltageIndex.VCORE1) != "")
                        buildVolTable1();
                    break;

                case VoltageIndex.VCCSA:           // SA
                    if (SystemInfor(VoltageIndex.VCCSA) != "")
                        buildVolTable2();
                    break;

                case VoltageIndex.VCCIO:           // CPU IO
                    if (SystemInfor(VoltageIndex.VCCIO) != "")
                        buildVolTable3();
                    break;

                case VoltageIndex.VCCPLL:          // CPU PLL
                    if (SystemInfor(VoltageIndex.VCCPLL) != "")
                        buildVolTable4();
                    break;

                case VoltageIndex.VCCPLL_OC:        // PLL OC
                    if (SystemInfor(VoltageIndex.VCCPLL_OC) != "")
                        buildVolTable5();
                    break;

                case VoltageIndex.VCCDDR:         // DRAM
                    if (SystemInfor(VoltageIndex.VCCDDR) != "")
                        buildVolTable6();
                    break;

                case VoltageIndex.VCCDDR_REF_CPU:    // DDR VREF
                    if (SystemInfor(VoltageIndex.VCCDDR_REF_CPU) != "")
                        buildRefVolTable();
                    break;

                case VoltageIndex.VCCDDR_VREFCA:     // DRAM channel A VREF
                    if (SystemInfor(VoltageIndex.VCCDDR_VREFCA) != "")
                        buildRefVolTable2();
                    break;

                case VoltageIndex.DRAM_VOLTAGE:       // DRAM channel B VREF
                    if (SystemInfor(VoltageIndex.DRAM_VOLTAGE) != "")
                        buildRefVolTable3();
                    break;

                case VoltageIndex.VCCST:             // ST voltage
                    if (SystemInfor(VoltageIndex.VCCST) != "")
                        buildRefVolTable4();
                    break;

                case VoltageIndex.VCCGT:             // GT voltage
                    if (SystemInfor(VoltageIndex.VCCGT) != "")
                        buildRefVolTable5();
                    break;

                case VoltageIndex.VCCST_V6:           // ST V6 voltage
                    if (SystemInfor(VoltageIndex.VCCST_V6) != "")
                        buildRefVolTable6();
                    break;

                case VoltageIndex.VCCPCH:             // PCH voltage
                    if (SystemInfor(VoltageIndex.VCCPCH) != "")
                        buildRefVolTable7();
                    break;

                case VoltageIndex.VCC1_8A:           // PCH CLK voltage
                    if (SystemInfor(VoltageIndex.VCC1_8A) != "")
                        buildRefVolTable8();
                    break;

                // Overclock Voltage
                case VoltageIndex.VCCSA_IO_OC:
                    // SystemInfor returns an empty string for all six offset items, so these
                    // branches do not run their builders.
                    if (SystemInfor(VoltageIndex.VCCSA_IO_OC) != "")
                        buildVolOffsetTable1();
                    break;

                case VoltageIndex.VCCIO_OC:
                    if (SystemInfor(VoltageIndex.VCCIO_OC) != "")
                        buildVolOffsetTable2();
                    break;

                case VoltageIndex.VCCPLL_OC2:
                    if (SystemInfor(VoltageIndex.VCCPLL_OC2) != "")
                        buildVolOffsetTable3();
                    break;

                case VoltageIndex.RINGVOLTAGE_OC:
                    if (SystemInfor(VoltageIndex.RINGVOLTAGE_OC) != "")
                        buildVolOffsetTable4();
                    break;

                case VoltageIndex.VCCSA_OC:
                    if (SystemInfor(VoltageIndex.VCCSA_OC) != "")
                        buildVolOffsetTable5();
                    break;

                case VoltageIndex.VCCIO_OC2:
                    if (SystemInfor(VoltageIndex.VCCIO_OC2) != "")
                        buildVolOffsetTable6();
                    break;

                // Fan
                case VoltageIndex.FAN_CPU_SPEED_THRESHOLD:
                    // Adds "100 rpm" through "5000 rpm" in steps of 100, 50 strings.
                    string strFanThreshold;
                    for (int i = 1; i <= 50; i++)
                    {
                        strFanThreshold = String.Concat((i * 100), " rpm");
                        csFanThreshold.Add(strFanThreshold);
                    }
                    break;

                // Both fan codes append the same four duty strings, so building both puts eight
                // entries in csFanCtl.
                case VoltageIndex.FAN_CPU_FPC:
                case VoltageIndex.FAN_SYS_FPC:
                    {
                        csFanCtl.Add("100");
                        csFanCtl.Add("75");
                        csFanCtl.Add("50");
                        csFanCtl.Add("25");
                        break;
                    }
            }
        }

        /// <summary>
        /// Codes 254 down to 129 give 124000 to 249000 (positions 0–125) and codes 0 to 127 give
        /// 250000 to 377000 (positions 126–253), steps of 1000.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int n = 254; n >= 129; n--)
            {
                vt.DDRRefToSMBVal.Add(n);
                vt.DDRRef.Add(124000 + Math.Abs((n - 254) * 125000 / -125));
            }
            for (int n = 0; n <= 127; n++)
            {
                vt.DDRRefToSMBVal.Add(n);
                vt.DDRRef.Add(250000 + Math.Abs(n * 127000 / 127));
            }
        }

        /// <summary>
        /// Rebuilds the channel VREF lists around half the DRAM voltage now in hardware, so it must
        /// run after the DRAM value changes, as setVol does. It makes sure Vol6 exists, reads the
        /// DRAM position through getVol and takes end = Vol6[position] / 2, or 60000 if no position
        /// is found. Codes val5 down to 1 then cover 12000 to end − 500, codes 128 upward cover end
        /// to 123500, steps of 500. At DRAM 120000: end 60000, positions 0–95 hold 12000–59500,
        /// positions 96–223 hold 60000–123500.
        /// </summary>
        private void buildRefVolTable2()
        {
            int val = 0;

            buildVolTable6();

            getVol(VoltageIndex.VCCDDR, ref val, true);

            long end = val >= 0 ? vt.Vol6[val] / 2 : 60000;
            long step = 1;
            long val2 = end - 500;
            long val3 = 128;
            long val4 = end;

            // Both lists are cleared first, so the result does not depend on earlier builds; the
            // channel reads in getVol and the channel writes in setVol index whatever this last
            // produced.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // val5 counts the 500-steps from 12000 to val2, plus one, so the first run ends
            // exactly at val2: at end 60000, (59500 − 12000) / 500 + 1 = 96.
            var val5 = (int)((val2 - 12000) / 500) + 1;
            for (int n = val5; n >= step; n--)
            {
                // Codes are clamped to 127 so they stay below the second run's 128; when val5
                // exceeds 127 the leading entries all carry 127 and IndexOf on that code finds
                // only the first of them.
                vt.DDRRef2ToSMBVal.Add(n > 127 ? 127 : n);
                // Position 0 is code val5 with 12000 and the last is code 1 with val2. At n = 95
                // with val5 96: (−1 × 47500) / −95 = 500, so position 1 holds 12500.
                vt.DDRRef2.Add(12000 + Math.Abs((n - val5) * (val2 - 12000) / (step - val5)));
            }

            // val6 adds to 128 the number of 500-steps from end to 123500: at end 60000, 127 + 128
            // = 255.
            var val6 = (int)((123500 - val4) / 500) + (int)val3;
            for (int n = (int)val3; n <= val6; n++)
            {
                // Codes above 254 are clamped to 254; at end 60000 the last two positions (123000
                // and 123500) both carry 254.
                vt.DDRRef2ToSMBVal.Add(n > 254 ? 254 : n);
                vt.DDRRef2.Add(val4 + Math.Abs(((n - val3) * (123500 - val4)) / (val6 - val3)));
            }
        }

        /// <summary>
        /// A fixed layout for the DDRRef3 lists: codes 96 down to 1 give 12000 to 59500 and codes
        /// 128 to 255 give 60000 to 123500, steps of 500. These are the values buildRefVolTable2
        /// produces for DRAM 120000, but with code 255 left unclamped.
        /// </summary>
        private void buildRefVolTable3()
        {
            for (int n = 96; n >= 1; n--)
            {
                vt.DDRRef3ToSMBVal.Add(n);
                vt.DDRRef3.Add(12000 + Math.Abs((n - 96) * 47500 / -95));
            }
            for (int n = 128; n <= 255; n++)
            {
                vt.DDRRef3ToSMBVal.Add(n);
                vt.DDRRef3.Add(60000 + Math.Abs((n - 128) * 63500 / 127));
            }
        }

        /// <summary>
        /// Same values as Vol4, with codes counted down as 168 − n: codes 168 to 129 carry 60000 to
        /// 99000 (positions 0–39), codes 0 to 100 carry 100000 to 200000 (positions 40–140).
        /// </summary>
        private void buildRefVolTable4()
        {
            for (int n = 0; n <= 39; n++)
            {
                vt.DDRRef4ToSMBVal.Add(168 - n);
                vt.DDRRef4.Add(60000 + Math.Abs(n * 39000 / 39));
            }

            for (int n = 0; n <= 100; n++)
            {
                vt.DDRRef4ToSMBVal.Add(n);
                vt.DDRRef4.Add(100000 + Math.Abs(n * 100000 / 100));
            }
        }

        /// <summary>
        /// Same values as Vol1: a leading -1, then 60000 to 230000 by 500; setVol passes the value
        /// itself to the regulator helper.
        /// </summary>
        private void buildRefVolTable5()
        {
            long step = 500;
            long v1 = 60000;
            long v2 = 230000;
            long vt1 = 0;
            int n = 0;

            vt.DDRRef5.Add(-1);
            do
            {
                vt1 = v1 + step * n;
                vt.DDRRef5.Add(vt1);
                n++;
            } while (vt1 != v2);
        }

        /// <summary>
        /// Same layout as DDRRef4, read and written through register 0x03 at REFVOL6_SLV.
        /// </summary>
        private void buildRefVolTable6()
        {
            for (int n = 0; n <= 39; n++)
            {
                vt.DDRRef6ToSMBVal.Add(168 - n);
                vt.DDRRef6.Add(60000 + Math.Abs(n * 39000 / 39));
            }

            for (int n = 0; n <= 100; n++)
            {
                vt.DDRRef6ToSMBVal.Add(n);
                vt.DDRRef6.Add(100000 + Math.Abs(n * 100000 / 100));
            }
        }

        /// <summary>
        /// Same layout as DDRRef4, read and written through register 0x02 at REFVOL7_SLV.
        /// </summary>
        private void buildRefVolTable7()
        {
            for (int n = 0; n <= 39; n++)
            {
                vt.DDRRef7ToSMBVal.Add(168 - n);
                vt.DDRRef7.Add(60000 + Math.Abs(n * 39000 / 39));
            }

            for (int n = 0; n <= 100; n++)
            {
                vt.DDRRef7ToSMBVal.Add(n);
                vt.DDRRef7.Add(100000 + Math.Abs(n * 100000 / 100));
            }
        }

        /// <summary>
        /// Same layout as DDRRef4, read and written through register 0x03 at REFVOL8_SLV.
        /// </summary>
        private void buildRefVolTable8()
        {
            for (int n = 0; n <= 39; n++)
            {
                vt.DDRRef8ToSMBVal.Add(168 - n);
                vt.DDRRef8.Add(60000 + Math.Abs(n * 39000 / 39));
            }

            for (int n = 0; n <= 100; n++)
            {
                vt.DDRRef8ToSMBVal.Add(n);
                vt.DDRRef8.Add(100000 + Math.Abs(n * 100000 / 100));
            }
        }

        /// <summary>
        /// Applies the entry at position pos of item Vol's list to hardware; pos comes from the
        /// same lists getVol and getVolDefault index and is used without a range check. Code-mapped
        /// rails write the paired register code, turning code 128 into register value 0 to match
        /// the reverse step in getVol; VCORE1, VCCGT and the offset items pass the value itself.
        /// Items with an empty SystemInfor label write nothing, though the three VREF items make
        /// their GPIO call first.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                // Voltage
                case VoltageIndex.RINGVOLTAGE:              // Ring Voltage
                    if (SystemInfor(VoltageIndex.RINGVOLTAGE) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;

               case VoltageIndex.VCORE1:           // CPU Core voltage
                    // Position 0 of Vol1 holds -1, which is passed to the helper as is.
                    if (SystemInfor(VoltageIndex.VCORE1) != "")
                        isl95858.setVolReg(128, (int)vt.Vol1[pos], 0);
                    break;

                case VoltageIndex.VCCSA:            // CPU SA voltage
                    // Example: position 45 carries code 128, so register 0x01 at address 32
                    // receives 0; position 46 carries code 129 and writes 129.
                    if (SystemInfor(VoltageIndex.VCCSA) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x01, vt.Vol2ToSMBVal[pos] == 128 ? 0 : vt.Vol2ToSMBVal[pos]);
                    break;

                case VoltageIndex.VCCIO:            // IO voltage
                    if (SystemInfor(VoltageIndex.VCCIO) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, 0x02, vt.Vol3ToSMBVal[pos] == 128 ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;

                case VoltageIndex.VCCPLL:           // PLL  voltage
                    if (SystemInfor(VoltageIndex.VCCPLL) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0x02, vt.Vol4ToSMBVal[pos] == 128 ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;

                case VoltageIndex.VCCPLL_OC:         // PLL OC voltage
                    if (SystemInfor(VoltageIndex.VCCPLL_OC) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, 0x03, vt.Vol5ToSMBVal[pos] == 128 ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;

                case VoltageIndex.VCCDDR:          // DRAM voltage
                    if (SystemInfor(VoltageIndex.VCCDDR) != "")
                    {
                        // The two channel VREF settings are captured as values before the DRAM
                        // change, because buildRefVolTable2 below replaces the lists that
                        // translate register codes into values; afterwards the old codes could
                        // stand for different voltages.
                        int preSetting = 0;
                        preSetting = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, 0x01));
                        var targetVal2 = (int)vt.DDRRef2ToSMBVal.IndexOf(preSetting);
                        if (targetVal2 >= 0 && targetVal2 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[targetVal2];

                        int preSetting2 = 0;
                        // Channel B is read from REFVOL3_SLV register 0x02, the same place getVol
                        // reads it.
                        preSetting2 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, 0x02));
                        var targetVal3 = (int)vt.DDRRef2ToSMBVal.IndexOf(preSetting2);
                        if (targetVal3 >= 0 && targetVal3 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[targetVal3];

                        int cur = 0;
                        // getVol refreshes m_Vol6 and puts the current DRAM position in cur.
                        getVol(VoltageIndex.VCCDDR, ref cur, true);
                        // Moves the DRAM voltage at most 5 positions (5000 units, 0.05 after
                        // getVol's division) per write until it reaches pos, in either direction;
                        // each write sends Vol6[cur] / 100, the inverse of getVol's × 100.
                        // Example: from position 60 (120000) to 75 writes 65, 70 and 75; from 75
                        // to 72 writes 72 once.
                        while (true)
                        {
                            if (pos >= cur)
                                cur = pos > cur + (5) ? cur + 5 : pos;
                            else
                                cur = pos < cur - (5) ? cur - 5 : pos;

                            pv3203.setVolReg(0x42, (int)(vt.Vol6[cur] / 100));
                            if (pos == cur)
                                break;
                        }
                        
                        // Runs after the last write so the new lists are centred on the voltage
                        // now in hardware, which buildRefVolTable2 reads back through getVol.
                        buildRefVolTable2();

                        // A raw register value of 0 before the change skips the restore for that
                        // channel. Otherwise the saved value is searched in the rebuilt list and
                        // written back through setVol, so the channel keeps its voltage even
                        // though its code may now differ.
                        if (preSetting != 0)
                        {
                            targetVal2 = (int)vt.DDRRef2.IndexOf(m_RefVol2);
                            setVol(VoltageIndex.VCCDDR_VREFCA, targetVal2);
                        }

                        if (preSetting2 != 0)
                        {
                            targetVal3 = (int)vt.DDRRef2.IndexOf(m_RefVol3);
                            setVol(VoltageIndex.DRAM_VOLTAGE, targetVal3);
                        }
                    }
                    break;

                case VoltageIndex.VCCDDR_REF_CPU:   // DDR VREF
                    // This GPIO output call runs every time for this item, before and regardless
                    // of the SystemInfor check; the channel A and B cases make the same call.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x0, -1, -1, -1);
                    if (SystemInfor(VoltageIndex.VCCDDR_REF_CPU) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, 0x03, vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;

                case VoltageIndex.VCCDDR_VREFCA:    // DRAM channel A VREF
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x0, -1, -1, -1);
                    if (SystemInfor(VoltageIndex.VCCDDR_VREFCA) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, 0x01, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;

                case VoltageIndex.DRAM_VOLTAGE:        // DRAM channel B VREF
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x0, -1, -1, -1);
                    // Writes register 0x02 at REFVOL2_SLV, which has the same value 40 as
                    // REFVOL3_SLV where getVol and the VCCDDR case read channel B.
                    if (SystemInfor(VoltageIndex.DRAM_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, 0x02, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;

                case VoltageIndex.VCCST:      // ST voltage
                    if (SystemInfor(VoltageIndex.VCCST) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, 0x01, vt.DDRRef4ToSMBVal[pos] == 128 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;

                case VoltageIndex.VCCGT:       // GT voltage
                    // The value itself goes to the helper with last argument 1, matching the read
                    // in getVol; position 0 is the -1 entry.
                    if (SystemInfor(VoltageIndex.VCCGT) != "")
                        isl95858.setVolReg(128, (int)vt.DDRRef5[pos], 1);
                    break;

                case VoltageIndex.VCCST_V6:    // ST V6 voltage
                    if (SystemInfor(VoltageIndex.VCCST_V6) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, 0x03, vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;

                case VoltageIndex.VCCPCH:    
                    if (SystemInfor(VoltageIndex.VCCPCH) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, 0x02, vt.DDRRef7ToSMBVal[pos] == 128 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;

                case VoltageIndex.VCC1_8A:
                    if (SystemInfor(VoltageIndex.VCC1_8A) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 0x03, vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;

                // Overclocking
                case VoltageIndex.VCCSA_IO_OC:
                    // The selectors 0, 2, 1, 3, 4 and 5 for the six offset items are the same
                    // numbers getVol passes to getVolOffset, so a value written here reads back
                    // from the same place.
                    if (SystemInfor(VoltageIndex.VCCSA_IO_OC) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;

                case VoltageIndex.VCCIO_OC:
                    if (SystemInfor(VoltageIndex.VCCIO_OC) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;

                case VoltageIndex.VCCPLL_OC2:
                    if (SystemInfor(VoltageIndex.VCCPLL_OC2) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;

                case VoltageIndex.RINGVOLTAGE_OC:
                    if (SystemInfor(VoltageIndex.RINGVOLTAGE_OC) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;

                case VoltageIndex.VCCSA_OC:
                    if (SystemInfor(VoltageIndex.VCCSA_OC) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;

                case VoltageIndex.VCCIO_OC2:
                    if (SystemInfor(VoltageIndex.VCCIO_OC2) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Returns a label or flag for an item code; an empty string is what buildTable, getVol and
        /// setVol take as "skip this item". SysIndex, VTIndex and VoltageIndex codes share this one
        /// switch, so their values must stay distinct across all three classes or the switch will
        /// not compile. Codes without a case return an empty string.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string strInfor = "";
            byte nGPIO80;
            switch (info)
            {
                case SysIndex._IO_SB_VENDER:        // IO SB Vendor
                    strInfor = "Intel";
                    break;

                case SysIndex._IO_SB_MODEL:         // IO SB Model
                    strInfor = sMB;
                    break;

                case SysIndex._IO_NB_VENDER:       // IO NB Vendor
                    strInfor = "Intel";
                    break;

                case SysIndex._IO_NB_MODEL:        // IO NB Model
                    strInfor = sMB;
                    break;

                case SysIndex._IO_SIO_VENDER:      // IO SIO Vendor
                    strInfor = "Nuvoton";
                    break;

                case SysIndex._IO_SIO_MODEL:       // IO SIO Model
                    strInfor = "NCT6793D";
                    break;

                case VoltageIndex.RINGVOLTAGE:      // Ring Voltage
                    // Empty while CPU.LockMailBox() is true; otherwise labelled only when the last
                    // Multiplier entry is 83. The last element is read by index, so the Multiplier
                    // list must be built first.
                    strInfor = CPU.LockMailBox() ? "" : vt.Multiplier[(vt.Multiplier.Count - 1)] == 83 ? "Ring Ratio" : "";
                    break;

                case VoltageIndex.CPUV:             // CPU Multiplier
                    strInfor = "CPU Ratio";
                    break;

                case VoltageIndex.GTV2:
                    strInfor = "1";
                    break;

                case VoltageIndex.CPUV2:            // CPU Multiplier support C-state Control
                    strInfor = "1"; 
                    break;

                case VoltageIndex.FSB_CLOCK:        // Base clock
                    // sMB containing "Z1" enables the base clock, CPU core and GT items and
                    // ETHERNET_CHIP3; on any other sMB these return empty and their lists are not
                    // built.
                    strInfor = sMB.Contains("Z1") ? "Base Clock (MHz)" : "";
                    break;

                case VoltageIndex.FSB_CLOCK2:
                    strInfor = "1";
                    break;

                case VoltageIndex.FSB_CLOCK3:
                    strInfor = "1";
                    break;

                case VoltageIndex.VCORE1:           // CPU Core voltage
                    strInfor = sMB.Contains("Z1") ? "CPU Core voltage" : "";
                    break;

                case VoltageIndex.VCCSA:            // CPU SA voltage
                    strInfor = "SA voltage";
                    break;

                case VoltageIndex.VCCIO:            // CPU IO Voltage
                    strInfor = "IO voltage";
                    break;

                case VoltageIndex.VCCPLL:            // CPU PLL Voltage
                    strInfor = "PLL voltage";
                    break;

                case VoltageIndex.VCCPLL_OC:            // CPU OC Voltage
                    strInfor = "PLL OC voltage";
                    break;

                case VoltageIndex.VCCDDR:           // DRAM Voltage
                    strInfor = "DRAM voltage";
                    break;

                case VoltageIndex.VCCDDR_VREF:
                    strInfor = "DDR VREF";
                    break;

                case VoltageIndex.VCCDDR_REF_CPU:
                    strInfor = "DRAM VPP voltage";
                    break;

                case VoltageIndex.VCCDDR_VREFCA:     // DRAM channel A VREF
                    strInfor = "DRAM CH__A VREF (V)";
                    break;

                case VoltageIndex.DRAM_VOLTAGE:     // DRAM channel B VREF
                    strInfor = "DRAM CH__B VREF (V)";
                    break;

                case VoltageIndex.VCCST:      // ST voltage
                    strInfor = "ST voltage";
                    break;

                case VoltageIndex.VCCGT:       // GT voltage
                    strInfor = sMB.Contains("Z1") ? "GT voltage" : "";
                    break;

                case VoltageIndex.VCCST_V6:       // ST V6 voltage
                    strInfor = "ST V6 voltage";
                    break;

                case VoltageIndex.VCCPCH:        // PCH voltage
                    strInfor = "PCH voltage";
                    break;

                case VoltageIndex.VCC1_8A:    // PCH CLK voltage
                    strInfor = "PCH CLK voltage";
                    break;

                case VoltageIndex.VCCSA_IO_OC:
                    strInfor = "";
                    break;

                case VoltageIndex.VCCIO_OC:
                    strInfor = "";
                    break;

                case VoltageIndex.VCCPLL_OC2:
                    strInfor = "";
                    break;

                case VoltageIndex.RINGVOLTAGE_OC:
                    strInfor = "";
                    break;

                case VoltageIndex.VCCSA_OC:
                    strInfor = "";
                    break;

                case VoltageIndex.VCCIO_OC2:
                    strInfor = "";
                    break;

                //NCT6793D monitor
                case VoltageIndex.VCC_0_75V_DDR_REF_CPU:
                    // Labels for the Super I/O readings in getVol; the three below with empty
                    // labels make getVol return their cached readings without reading hardware.
                    strInfor = "GT voltage";
                    break;

                case VoltageIndex.VCC_1_35V_AUX_VBAT_DDR:
                    strInfor = "DRAM voltage";
                    break;

                case VoltageIndex.VCC_12V_DUAL:
                    strInfor = "CPU IO voltage";
                    break;

                case VoltageIndex.VCCIO_CPU:
                    strInfor = "CPU SA voltage";
                    break;

                case VoltageIndex.CPU_CORE:
                    strInfor = "";
                    break;

                case VoltageIndex.VCCSA_CPU:
                    strInfor = "";
                    break;

                case VoltageIndex.VCC_0_825_V_SYS_AGENT:
                    strInfor = "";
                    break;

                case VoltageIndex.FAN_CPU_SPEED_THRESHOLD:
                    strInfor = "";
                    break;

                case VoltageIndex.FAN_CPU_FPC:
                    strInfor = "CPU fan 1";
                    break;

                case VoltageIndex.FAN_SYS_FPC:
                    strInfor = "CPU fan 2";
                    break;

                case VoltageIndex.FAN_SYS1_FPC:
                    strInfor = "SYS fan 1";
                    break;

                case VoltageIndex.FAN_SYS2_FPC:
                    strInfor = "SYS fan 2";
                    break;

                case VoltageIndex.FAN_SYS3_FPC:
                    strInfor = "SYS fan 3";
                    break;

                case VoltageIndex.ETHERNET_CHIP:      // Onboard Chips
                    strInfor = "1";
                    break;

                case VoltageIndex.ETHERNET_CHIP3:     // Onboard Chips
                    strInfor = sMB.Contains("Z1") ? "1" : "";
                    break;

                case VoltageIndex.ETHERNET_CHIP2:     // Onboard Chips
                    strInfor = "1";
                    break;

                case VoltageIndex.FAN_CPU_FAN_TYPE:
                    strInfor = "CPU";
                    break;

                case VoltageIndex.FAN_SYS1_FAN_TYPE:
                    strInfor = "System";
                    break;

                case VoltageIndex.FAN_SYS2_FAN_TYPE:
                    strInfor = "";
                    break;

                case VoltageIndex.Max_System_Power:
                    strInfor = "Killer";
                    break;

                case VoltageIndex.Audio_Renease:
                    strInfor = "Realtek";
                    break;

                case VTIndex._BIOS_Publish:      
                    {
                        // Only the top bit matters: for a byte, nGPIO80 >> 7 is 1 exactly when bit
                        // 7 is set.
                        nGPIO80 = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                        strInfor = (nGPIO80 >> 7 == 1) ? "1" : "";
                        break;
                    }

                case SysIndex._BIOS_Security_Platform:
                    {
                        // Masking with 0x40 keeps only bit 6, so the shift by 6 gives 1 exactly
                        // when that bit is set.
                        nGPIO80 = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                        nGPIO80 &= 0x40;
                        strInfor = (nGPIO80 >> 6 == 1) ? "1" : "";
                        break;
                    }
            }
            return strInfor;
        }
        /// <summary>
        /// Code for the BIOS publish flag in SystemInfor; 21100000 lies outside the SysIndex and
        /// VoltageIndex ranges, as the shared switch requires.
        /// </summary>
        public static class VTIndex
        {
            public const int _BIOS_Publish = 21100000;
        }
        /// <summary>
        /// Codes for the chipset, Super I/O and BIOS security entries, numbered consecutively from
        /// 21000000.
        /// </summary>
        public static class SysIndex
        {
            public const int _IO_SB_VENDER = 21000000;
            public const int _IO_SB_MODEL = 21000001;
            public const int _IO_NB_VENDER = 21000002;
            public const int _IO_NB_MODEL = 21000003;
            public const int _IO_SIO_VENDER = 21000004;
            public const int _IO_SIO_MODEL = 21000005;
            public const int _BIOS_Security_Platform = 21000006;
        }
        /// <summary>
        /// Item codes for the tunable rails, ratios, Super I/O readings, fans and onboard-chip
        /// flags, numbered consecutively from 20900000. getVol, setVol, getVolDefault,
        /// IsWarningLevel, getWarningLevel, buildTable and SystemInfor all switch on them, so a new
        /// item needs a distinct value here and a case in each method that should handle it.
        /// </summary>
        public static class VoltageIndex
        {
            public const int VCCSA_IO_OC = 20900000;
            public const int VCCIO_OC = 20900001;
            public const int VCCPLL_OC2 = 20900002;
            public const int RINGVOLTAGE_OC = 20900003;
            public const int VCCSA_OC = 20900004;
            public const int VCCIO_OC2 = 20900005;
            public const int GTV = 20900006;
            public const int RINGVOLTAGE = 20900007;
            public const int CPUV = 20900008;
            public const int FSB_CLOCK = 20900009;
            public const int VCORE1 = 20900010;
            public const int VCCSA = 20900011;
            public const int VCCIO = 20900012;
            public const int VCCPLL = 20900013;
            public const int VCCPLL_OC = 20900014;
            public const int VCCDDR = 20900015;
            public const int VCCDDR_REF_CPU = 20900016;
            public const int VCCDDR_VREFCA = 20900017;
            public const int DRAM_VOLTAGE = 20900018;
            public const int VCCST = 20900019;
            public const int VCCGT = 20900020;
            public const int VCCST_V6 = 20900021;
            public const int VCCPCH = 20900022;
            public const int VCC1_8A = 20900023;
            public const int FAN_CPU_SPEED_THRESHOLD = 20900024;
            public const int FAN_CPU_FPC = 20900025;
            public const int FAN_SYS_FPC = 20900026;
            public const int GTV2 = 20900027;
            public const int CPUV2 = 20900028;
            public const int FSB_CLOCK2 = 20900029;
            public const int FSB_CLOCK3 = 20900030;
            public const int VCCDDR_VREF = 20900031;
            public const int VCC_0_75V_DDR_REF_CPU = 20900032;
            public const int VCC_1_35V_AUX_VBAT_DDR = 20900033;
            public const int VCC_12V_DUAL = 20900034;
            public const int VCCIO_CPU = 20900035;
            public const int CPU_CORE = 20900036;
            public const int VCCSA_CPU = 20900037;
            public const int VCC_0_825_V_SYS_AGENT = 20900038;
            public const int FAN_SYS1_FPC = 20900039;
            public const int FAN_SYS2_FPC = 20900040;
            public const int FAN_SYS3_FPC = 20900041;
            public const int ETHERNET_CHIP = 20900042;
            public const int ETHERNET_CHIP3 = 20900043;
            public const int ETHERNET_CHIP2 = 20900044;
            public const int FAN_CPU_FAN_TYPE = 20900045;
            public const int FAN_SYS1_FAN_TYPE = 20900046;
            public const int FAN_SYS2_FAN_TYPE = 20900047;
            public const int Max_System_Power = 20900048;
            public const int Audio_Renease = 20900049;
        }
    }
}
