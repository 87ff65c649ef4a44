/*
 * Adapts the Mainboard base class to one board. It builds lookup tables that pair each adjustable
 * setting value with the raw code sent through the SMBus service, reads and writes those settings,
 * and reports defaults and warning limits as positions in the same tables. SystemInfor gates
 * everything: a setting whose label comes back empty gets no table, no hardware read and no write.
 * getVol turns a hardware code or register reading into a table index (pos1) and a cached m_
 * value, and setVol takes an index and sends the matching code. getVolDefault, IsWarningLevel and
 * getWarningLevel all answer in indices into those same lists, so every method depends on the
 * tables keeping their build order.
 */
using CommandCenter.Class;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace CommandCenter.MB.H110
{

    /// <summary>
    /// Every getVol and setVol path branches on read_INI and bSupportISL, so both must be set by
    /// the constructor before any other member is used.
    /// </summary>
    internal class MSB153_1 : Mainboard
    {
        /// <summary>
        /// Each adjustable setting uses one _SLV and one _PORT member as the first two arguments of
        /// ByteRead and ByteWrite. Several members share a value, for example VOL2_SLV and VOL3_SLV
        /// are both 32, so converting a value back to a name is ambiguous.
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
            VOL6_SLV = 38,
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
            HW_MONITOR2 = 0x5c,     //92
            HW_MONITOR3 = 0x5a,     //90
        }

        /// <summary>
        /// The upper limits use the same scale as the table entries they are compared with.
        /// Vol1_Upper 136000 equals vt.Vol1 entry 136000 at index 153, because index 0 holds -1 and
        /// the entries then run from 60000 in steps of 500. FSB_Upper and FSB_Lower are compared
        /// directly with FSB table entries.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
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
            Vol6_Upper = 180000,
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
        /// Loads the configuration file, probes for register support, then runs the table build
        /// pass and sets the fan defaults. The later setters rely on the INI object opened here to
        /// keep their "on" flags.
        /// </summary>
        public MSB153_1()
        {
            // read_INI holds the VOL/CPU and VOL/GPU keys. setVol writes "on" to them, and getVol
            // reads them to decide whether to consult BIOS data again.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");
            // The result of this probe stays fixed for the life of the object and decides whether
            // Vol1 and RefVol5 go through register reads and writes or through the BIOS/offset
            // path.
            bSupportISL = isl95858.CheckSupport(128, 0);

            // Indices 0 to 27 are each logged, using the cast to SYSTEMINFOR as the label, and
            // then passed to buildTable. The iterations run concurrently in no fixed order, so a
            // builder cannot count on another builder having finished first.
            Parallel.For(0, 28, (i) =>
            {
                Class_LogMessage.WriteLog($"Motherboard-{(SYSTEMINFOR)i}", false);
                buildTable(i);
            });

            // These assignments run only after Parallel.For returns, because Parallel.For blocks
            // until every iteration has completed.
            nSystemp = 146;
            nSysFan1 = 192;
            nSysFan1_Bank = 1; nSysFan1_Speed = 1;
            nDefaultSysFan_1 = 0;
            nDefaultSysFanSpeed_1 = 54;
        }

        /// <summary>
        /// Hands automatic fan control to the Super I/O service; nothing is kept on this object.
        /// </summary>
        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan4();
        }

        /// <summary>
        /// Returns the service's own success flag unchanged.
        /// </summary>
        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }

        /// <summary>
        /// Returns the setting selected by Vol as the stored value divided by 100000, and reports
        /// its table index through pos1. Cached m_ fields are refreshed from hardware only when
        /// bHWAction is true and SystemInfor gives a non-empty label. Otherwise the last cached
        /// value is returned and pos1 stays 0. An unknown Vol gives 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float Result = 0;
            byte data;
            System.Collections.Generic.List<string> lstString = new System.Collections.Generic.List<string>();
            string retString = "";
            bool retMatch = false;
            // pos1 is cleared first, so any path that does not look up an index reports 0, not the
            // caller's old value. A failed lookup leaves -1, from IndexOf.
            pos1 = 0;
            switch (Vol)
            {
                // Unlike the other cases, this case reports a table index rather than a setting
                // value.
                case (int)VTYPE.RingRatio:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RingRatio) != "")
                    {
                        float RingRatio = getRingsetMutilper(true);
                        // A ratio of 0 or 83 is looked up as -1, so it maps to whatever position
                        // the ring ratio table gives -1, or to -1 when that list holds no -1.
                        float fDefaultRingRatio = (RingRatio == 0 || RingRatio == 83) ? -1 : RingRatio;
                        pos1 = vt.RingRatio.IndexOf(fDefaultRingRatio);
                    }
                    // Result holds the index itself. It still goes through the final division, so
                    // the returned float is pos1 / 100000, and callers wanting the index should
                    // read pos1.
                    Result = pos1;
                    break;
                case (int)VTYPE.Vol1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL1) != "")
                    {
                        // The register path takes the value as read and uses an exact IndexOf. A
                        // reading that is not a table entry leaves pos1 at -1 while m_Vol1 still
                        // holds the raw value.
                        if (bSupportISL)
                        {
                            m_Vol1 = isl95858.getVolReg(0x80, 0);
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                        }
                        else
                        {
                            // Once setVol has written "on" under VOL/CPU, the BIOS setting is no
                            // longer trusted and the value comes from getVCoreOffset instead.
                            if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                            {
                                // retMatch reports whether the BIOS data held the named item. The
                                // trailing space in the label is part of the text that is matched.
                                retString = Class_MSIBIOSDataService.GetBIOSC(ref lstString, "CPU Core Voltage ", "Overclocking", ref retMatch);
                                if (retMatch)
                                {
                                    try
                                    {
                                        // A parsed value greater than 0 is scaled by 100, so
                                        // "1250" becomes 125000, which is index 131 in vt.Vol1 and
                                        // returns 1.25. Zero or a negative value falls back to
                                        // getVCoreOffset.
                                        int offset_mV = (int)Class_LogMessage.StringToInt(retString);
                                        m_Vol1 = (offset_mV > 0) ? (offset_mV * 100) : getVCoreOffset();
                                    }
                                    catch (Exception ex)
                                    {
                                        // A string that StringToInt cannot convert lands here and
                                        // is treated the same as a missing BIOS item.
                                        m_Vol1 = getVCoreOffset();
                                    }
                                }
                                else
                                {
                                    m_Vol1 = getVCoreOffset();
                                }
                            }
                            else
                            {
                                m_Vol1 = getVCoreOffset();
                            }

                            // Snaps the value to the table entry that GetVoltageDiscount ranks
                            // first. OrderBy is a stable sort, so a tie goes to the earlier entry.
                            // The result is always an entry of vt.Vol1, so IndexOf finds it
                            // whenever the list is non-empty.
                            pos1 = vt.Vol1.IndexOf(System.Linq.Enumerable.First(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p))));
                            // After the snap, m_Vol1 is replaced by the table entry, so the cached
                            // value and the reported index always agree on this path.
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];
                        }
                    }
                    Result = m_Vol1;
                    break;
                case (int)VTYPE.Vol2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL2) != "")
                    {
                        // The device byte is read at the VOL2 slave/port pair and converted to
                        // byte before the lookup.
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        // For this table, a device value of 0 and table code 128 are the same
                        // setting: setVol writes 0 for code 128, so a read of 0 is turned back
                        // into 128 before the lookup. Code 128 sits at index 45, value 105000.
                        if (data == 0)
                            data = 128;

                        // pos1 comes from the code list, but the value is taken from the parallel
                        // Vol2 list at the same position, so the two lists must stay the same
                        // length and order.
                        pos1 = vt.Vol2ToSMBVal.IndexOf(data);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    Result = m_Vol2;
                    break;
                case (int)VTYPE.Vol3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL3) != "")
                    {
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        // The Vol3 code list holds no 128: it runs 163 down to 129 and then 0
                        // upward. A read of 128 is therefore treated as 0, which is index 35,
                        // value 95000.
                        if (data == 128)
                            data = 0;

                        pos1 = vt.Vol3ToSMBVal.IndexOf(data);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    Result = m_Vol3;
                    break;
                case (int)VTYPE.Vol4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL4) != "")
                    {
                        // Same 128-to-0 mapping against the Vol4 lists, where code 0 sits at index
                        // 40 with value 100000. Codes that are not in the list leave m_Vol4
                        // unchanged and pos1 at -1.
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (data == 128)
                            data = 0;

                        pos1 = vt.Vol4ToSMBVal.IndexOf(data);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    Result = m_Vol4;
                    break;
                case (int)VTYPE.Vol5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL5) != "")
                    {
                        // Same mapping for the Vol5 lists, where code 0 is index 60, value 120000.
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (data == 128)
                            data = 0;

                        pos1 = vt.Vol5ToSMBVal.IndexOf(data);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    Result = m_Vol5;
                    break;
                case (int)VTYPE.Vol6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL6) != "")
                    {
                        // Same mapping for the Vol6 lists, where code 0 is index 15, value 150000.
                        // setVol also calls this case to find its starting position before
                        // stepping.
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        if (data == 128)
                            data = 0;

                        pos1 = vt.Vol6ToSMBVal.IndexOf(data);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count)
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    Result = m_Vol6;
                    break;
                case (int)VTYPE.RefVol1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol1) != "")
                    {
                        // Same mapping for the DDRRef lists, where code 0 is index 126, value
                        // 250000.
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (data == 128)
                            data = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(data);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count)
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    Result = m_RefVol1;
                    break;
                case (int)VTYPE.RefVol2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol2) != "")
                    {
                        // Like Vol2, a read of 0 stands for code 128, which in the DDRRef2 code
                        // list is the first code of the upper run.
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (data == 0)
                            data = 128;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(data);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count)
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    Result = m_RefVol2;
                    break;
                case (int)VTYPE.RefVol3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol3) != "")
                    {
                        // RefVol3 reads its own slave/port pair but decodes it through the DDRRef2
                        // lists, and caches the result in m_RefVol3.
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (data == 0)
                            data = 128;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(data);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count)
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    Result = m_RefVol3;
                    break;
                case (int)VTYPE.RefVol4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol4) != "")
                    {
                        // Same 128-to-0 mapping for the DDRRef4 lists, which are built with the
                        // same formula as Vol4.
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (data == 128)
                            data = 0;

                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(data);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count)
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    Result = m_RefVol4;
                    break;
                case (int)VTYPE.RefVol5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol5) != "")
                    {
                        // The register path mirrors Vol1 but reads register selector 1 instead of
                        // 0, with an exact IndexOf on the DDRRef5 list.
                        if (bSupportISL)
                        {
                            m_RefVol5 = isl95858.getVolReg(0x80, 1);
                            pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                        }
                        else
                        {
                            // The VOL/GPU flag works like VOL/CPU: once setVol has written "on",
                            // BIOS data is skipped and getGTOffset supplies the value.
                            if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                            {
                                // The BIOS label and scaling (value times 100 when positive)
                                // follow the Vol1 case. Parse failures and missing items fall back
                                // to getGTOffset.
                                retString = Class_MSIBIOSDataService.GetBIOSC(ref lstString, "CPU GT Voltage ", "Overclocking", ref retMatch);
                                if (retMatch)
                                {
                                    try
                                    {
                                        int offset_mV = (int)Class_LogMessage.StringToInt(retString);
                                        m_RefVol5 = (offset_mV > 0) ? (offset_mV * 100) : getGTOffset();
                                    }
                                    catch (Exception ex)
                                    {
                                        m_RefVol5 = getGTOffset();
                                    }
                                }
                                else
                                {
                                    m_RefVol5 = getGTOffset();
                                }
                            }
                            else
                            {
                                m_RefVol5 = getGTOffset();
                            }

                            // Snaps to the nearest DDRRef5 entry as GetVoltageDiscount ranks it,
                            // with ties resolved to the earlier entry, then replaces the cached
                            // value with that entry.
                            pos1 = vt.DDRRef5.IndexOf(System.Linq.Enumerable.First(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p))));
                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }
                    Result = m_RefVol5;
                    break;
                case (int)VTYPE.RefVol6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol6) != "")
                    {
                        // RefVol6, RefVol7 and RefVol8 repeat the 128-to-0 mapping on their own
                        // lists, each built like Vol4, so code 0 is index 40, value 100000.
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (data == 128)
                            data = 0;

                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(data);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count)
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    Result = m_RefVol6;
                    break;
                case (int)VTYPE.RefVol7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol7) != "")
                    {
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        if (data == 128)
                            data = 0;

                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(data);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count)
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    Result = m_RefVol7;
                    break;
                case (int)VTYPE.RefVol8:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol8) != "")
                    {
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        if (data == 128)
                            data = 0;

                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(data);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count)
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    Result = m_RefVol8;
                    break;
                case (int)VTYPE.VolOffset1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset1) != "")
                    {
                        // getVolOffset takes a selector that is not in VTYPE order: VolOffset1
                        // uses 0, VolOffset2 uses 2 and VolOffset3 uses 1. setVol uses the same
                        // selectors, so the getter and setter must be changed together.
                        m_VolOffset1 = getVolOffset(0);
                        // Offset entries are multiples of 100 from 0 to 99000, so an offset of
                        // 2500 is found at index 25. A value off that grid gives -1.
                        pos1 = vt.VolOffset1.IndexOf(m_VolOffset1);
                    }

                    Result = m_VolOffset1;
                    break;
                case (int)VTYPE.VolOffset2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset2) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf(m_VolOffset2);
                    }

                    Result = m_VolOffset2;
                    break;
                case (int)VTYPE.VolOffset3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset3) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf(m_VolOffset3);
                    }

                    Result = m_VolOffset3;
                    break;
                case (int)VTYPE.VolOffset4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset4) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf(m_VolOffset4);
                    }

                    Result = m_VolOffset4;
                    break;
                case (int)VTYPE.VolOffset5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset5) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf(m_VolOffset5);
                    }

                    Result = m_VolOffset5;
                    break;
                case (int)VTYPE.VolOffset6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset6) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf(m_VolOffset6);
                    }

                    Result = m_VolOffset6;
                    break;
                case (int)VTYPE.CPU:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU) != "")
                    {
                        // This reading is not retried. Multiplying by 100 and then dividing by
                        // 100000 means the returned value is the reading / 1000, so 1200 returns
                        // 1.2.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }

                    Result = m_HWVol1 * 100;
                    break;
                case (int)VTYPE.System:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.System) != "")
                    {
                        // The loop reads up to seven times and stops early on the first positive
                        // reading. If every read stays at 0 or below, the last reading is kept.
                        int detect = 0;
                        do
                        {
                            // This channel's reading is doubled before it is cached, so a reading
                            // of 600 returns 1.2.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (detect > 5)
                            {
                                break;
                            }
                            detect++;
                        } while (m_HWVol2 <= 0);
                    }

                    Result = m_HWVol2 * 100;
                    break;
                case (int)VTYPE.PCH1_0:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PCH1_0) != "")
                    {
                        int detect = 0;
                        do
                        {
                            // PCH1_0, PCH1_8 and VCCSA all read the same channel (0x86), but each
                            // caches its reading in its own m_HWVol field.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (detect > 5)
                            {
                                break;
                            }
                            detect++;
                        } while (m_HWVol3 <= 0);
                    }

                    Result = m_HWVol3 * 100;
                    break;
                case (int)VTYPE.DRAM:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM) != "")
                    {
                        int detect = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                            if (detect > 5)
                            {
                                break;
                            }
                            detect++;
                        } while (m_HWVol4 <= 0);
                    }

                    Result = m_HWVol4 * 100;
                    break;
                case (int)VTYPE.BCKL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.BCKL) != "")
                    {
                        int detect = 0;
                        do
                        {
                            // Doubled like the System reading before it is cached.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                            if (detect > 5)
                            {
                                break;
                            }
                            detect++;
                        } while (m_HWVol5 <= 0);
                    }

                    Result = m_HWVol5 * 100;
                    break;
                case (int)VTYPE.PCH1_8:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PCH1_8) != "")
                    {
                        int detect = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (detect > 5)
                            {
                                break;
                            }
                            detect++;
                        } while (m_HWVol6 <= 0);
                    }

                    Result = m_HWVol6 * 100;
                    break;
                case (int)VTYPE.VCCSA:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCCSA) != "")
                    {
                        int detect = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (detect > 5)
                            {
                                break;
                            }
                            detect++;
                        } while (m_HWVol7 <= 0);
                    }

                    Result = m_HWVol7 * 100;
                    break;
            }
            // Every case ends here, so the 100000 scale also applies to the ring ratio index and
            // to the hardware readings that were already multiplied by 100.
            float result = Result / 100000;
            return result;
        }

        /// <summary>
        /// Returns the table index of the default setting for Vol, or -1.0 for any type without a
        /// case. Voltage defaults are found by looking up a fixed code in the code list, so they
        /// shift if a builder's order changes.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double Result = -1.0;
            switch (Vol)
            {
                case (int)VTYPE.RingRatio:
                    float RingRatio = 0;
                    RingRatio = getDefaultRingMutilper();
                    // The ratio is truncated to int before it is compared, so 83.4 also counts as
                    // 83. Both 0 and 83 report index 0 instead of being looked up.
                    if ((int)RingRatio == 0 || (int)RingRatio == 83)
                    {
                        Result = 0;
                    }
                    else
                    {
                        Result = vt.RingRatio.IndexOf((int)RingRatio);
                    }
                    break;
                case (int)VTYPE.Multiplier:                    
                    int unChange = 0;
                    int mbUnChange = 0;
                    // Only unChange feeds the result: its index in vt.Multiplier after conversion
                    // to float, or -1 when the list does not contain it.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref unChange, ref mbUnChange);
                    Result = vt.Multiplier.IndexOf((float)(unChange));
                    break;
                case (int)VTYPE.GT:
                    if (this.SystemInfor((int)SYSTEMINFOR.GPUClockRatio) != "")
                    {
                        int gtMax = 0;
                        // The value read from this fixed memory address is looked up in
                        // vt.GPURatio. Without a match the result is -1, and when the label is
                        // empty the result stays -1.0.
                        gtMax = Class_PELRAVELCommService.readMemory(0xFED15998);
                        Result = Convert.ToDouble(vt.GPURatio.IndexOf(gtMax));
                    }
                    break;
                case (int)VTYPE.Vol1:
                    long CoreDefault = (long)120000;
                    // buildVolTable1 always puts -1 first, so a table built here yields index 0.
                    // The 120000 default, at index 121, applies only to a table whose first entry
                    // is not negative.
                    if (vt.Vol1[0] < 0)
                        CoreDefault = -1;

                    Result = (double)vt.Vol1.IndexOf(CoreDefault);
                    break;
                case (int)VTYPE.Vol2:
                    // Code 128 sits after the 45 lower codes, giving index 45 and value 105000.
                    // This matches the 0-to-128 mapping in getVol.
                    Result = vt.Vol2ToSMBVal.IndexOf(128);
                    break;
                case (int)VTYPE.Vol3:
                    // Code 0 is the first code of the upper run. That is index 35 for Vol3
                    // (95000), index 40 for Vol4 (100000), index 60 for Vol5 (120000) and index 15
                    // for Vol6 (150000).
                    Result = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case (int)VTYPE.Vol4:
                    Result = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)VTYPE.Vol5:
                    Result = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (int)VTYPE.Vol6:
                    Result = vt.Vol6ToSMBVal.IndexOf(0);
                    break;
                case (int)VTYPE.RefVol1:
                    // Code 0 follows the 126 lower codes, giving index 126 and value 250000.
                    Result = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)VTYPE.RefVol2:
                case (int)VTYPE.RefVol3:
                    // Both settings share the DDRRef2 lists. Code 128 opens the upper run, so with
                    // the 67500 midpoint traced under buildRefVolTable2 it is index 111.
                    Result = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;
                case (int)VTYPE.RefVol4:
                    Result = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case (int)VTYPE.RefVol5:
                    // Works like Vol1: the -1 first entry makes the result index 0. Otherwise
                    // 100000 would be index 81.
                    long GTDefault = (long)100000;
                    if (vt.DDRRef5[0] < 0)
                        GTDefault = -1;

                    Result = (double)vt.DDRRef5.IndexOf(GTDefault);
                    break;
                case (int)VTYPE.RefVol6:
                    Result = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case (int)VTYPE.RefVol7:
                    Result = vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;
                case (int)VTYPE.RefVol8:
                    Result = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                case (int)VTYPE.VolOffset1:
                case (int)VTYPE.VolOffset2:
                case (int)VTYPE.VolOffset3:
                case (int)VTYPE.VolOffset4:
                case (int)VTYPE.VolOffset5:
                case (int)VTYPE.VolOffset6:
                    // Every offset type reports the index of 0 in vt.VolOffset2, which is index 0
                    // as built, so all six share the same default position.
                    Result = (double)vt.VolOffset2.IndexOf(0);
                    break;
                default:
                    break;
            }

            return Result;
        }

        /// <summary>
        /// Reports whether the table entry at pos lies past the warning limit for Vtype. Enum
        /// GetHashCode returns the underlying value, so each comparison uses the number declared in
        /// VOLTAGE_THRESHOLD. pos is used as a direct index, so it must be a valid position in the
        /// selected list.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool Result = false;
            switch (Vtype)
            {
                case (int)VTYPE.FSB:
                    // FSB is the only type that checks both bounds: any entry outside 97..103
                    // warns.
                    if (vt.FSB[pos] > (VOLTAGE_THRESHOLD.FSB_Upper.GetHashCode()) || vt.FSB[pos] < (VOLTAGE_THRESHOLD.FSB_Lower.GetHashCode()))
                        Result = true;

                    break;
                case (int)VTYPE.Vol1:
                    // The limit counts as reached when the entry equals it. Index 153 holds
                    // 136000, so it warns and index 152 (135500) does not.
                    if (vt.Vol1[pos] >= (VOLTAGE_THRESHOLD.Vol1_Upper.GetHashCode()))
                        Result = true;

                    break;
                case (int)VTYPE.Vol2:
                    if (vt.Vol2[pos] >= (VOLTAGE_THRESHOLD.Vol2_Upper.GetHashCode()))
                        Result = true;

                    break;
                case (int)VTYPE.Vol3:
                    if (vt.Vol3[pos] >= (VOLTAGE_THRESHOLD.Vol3_Upper.GetHashCode()))
                        Result = true;

                    break;
                case (int)VTYPE.Vol4:
                    if (vt.Vol4[pos] >= (VOLTAGE_THRESHOLD.Vol4_Upper.GetHashCode()))
                        Result = true;

                    break;
                case (int)VTYPE.Vol5:
                    if (vt.Vol5[pos] >= (VOLTAGE_THRESHOLD.Vol5_Upper.GetHashCode()))
                        Result = true;

                    break;
                case (int)VTYPE.Vol6:
                    if (vt.Vol6[pos] >= (VOLTAGE_THRESHOLD.Vol6_Upper.GetHashCode()))
                        Result = true;

                    break;
                case (int)VTYPE.RefVol1:
                    if (vt.DDRRef[pos] >= (VOLTAGE_THRESHOLD.RefVol_Upper.GetHashCode()))
                        Result = true;

                    break;
                case (int)VTYPE.RefVol2:
                case (int)VTYPE.RefVol3:
                    // RefVol2 and RefVol3 share the DDRRef2 list and its 81000 limit. With the
                    // 67500 midpoint, that entry is index 138.
                    if (vt.DDRRef2[pos] >= (VOLTAGE_THRESHOLD.RefVol2_Upper.GetHashCode()))
                        Result = true;

                    break;
                case (int)VTYPE.RefVol4:
                    if (vt.DDRRef4[pos] >= (VOLTAGE_THRESHOLD.RefVol4_Upper.GetHashCode()))
                        Result = true;

                    break;
                case (int)VTYPE.RefVol5:
                    if (vt.DDRRef5[pos] >= (VOLTAGE_THRESHOLD.RefVol5_Upper.GetHashCode()))
                        Result = true;

                    break;
                case (int)VTYPE.RefVol6:
                    if (vt.DDRRef6[pos] >= (VOLTAGE_THRESHOLD.RefVol6_Upper.GetHashCode()))
                        Result = true;

                    break;
                case (int)VTYPE.RefVol7:
                    if (vt.DDRRef7[pos] >= (VOLTAGE_THRESHOLD.RefVol7_Upper.GetHashCode()))
                        Result = true;

                    break;
                case (int)VTYPE.RefVol8:
                    if (vt.DDRRef8[pos] >= (VOLTAGE_THRESHOLD.RefVol8_Upper.GetHashCode()))
                        Result = true;

                    break;
                case (int)VTYPE.VolOffset1:
                case (int)VTYPE.VolOffset2:
                    // VolOffset1 and VolOffset2 are both checked against the VolOffset2 list and
                    // its limit. VolOffset4, 5 and 6 all use the VolOffset4 list and its limit.
                    if (vt.VolOffset2[pos] >= (VOLTAGE_THRESHOLD.VolOffset2_Upper.GetHashCode()))
                        Result = true;

                    break;
                case (int)VTYPE.VolOffset3:
                    if (vt.VolOffset3[pos] >= (VOLTAGE_THRESHOLD.VolOffset3_Upper.GetHashCode()))
                        Result = true;

                    break;
                case (int)VTYPE.VolOffset4:
                case (int)VTYPE.VolOffset5:
                case (int)VTYPE.VolOffset6:
                    if (vt.VolOffset4[pos] >= (VOLTAGE_THRESHOLD.VolOffset4_Upper.GetHashCode()))
                        Result = true;

                    break;
                default:
                    break;
            }
            return Result;
        }

        /// <summary>
        /// Gives the index range the caller can treat as safe for Vtype. minIndex is 0 for every
        /// voltage type, and maxIndex is the position of the entry closest to the upper limit as
        /// ranked by GetVoltageDiscount. Types without a case leave both ref values untouched.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string str;
            int tmp;
            switch (Vtype)
            {
                case (int)VTYPE.FSB:
                    // If 97 or 103 is not in the FSB table, the range falls back to the first or
                    // last position.
                    minIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : (vt.FSB.Count - 1);
                    break;
                case (int)VTYPE.Vol1:
                    // This case converts the chosen entry to a string and back before casting to
                    // int. The value is unchanged, so IndexOf finds the same entry, for example
                    // 136000 at index 153.
                    str = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString(); ;
                    tmp = (int)Convert.ToDouble(str);
                    if (vt.Vol1.IndexOf(tmp) > -1)
                        maxIndex = vt.Vol1.IndexOf(tmp);
                    else
                        maxIndex = 0;

                    minIndex = 0;

                    break;
                case (int)VTYPE.Vol2:
                    // The chosen entry comes from the list itself, so IndexOf normally finds it.
                    // For Vol2 the limit 121000 is an exact entry at code 144, which is index 61.
                    tmp = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf(tmp) > -1)
                        maxIndex = vt.Vol2.IndexOf(tmp);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)VTYPE.Vol3:
                    tmp = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(tmp) > -1)
                        maxIndex = vt.Vol3.IndexOf(tmp);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)VTYPE.Vol4:
                    tmp = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(tmp) > -1)
                        maxIndex = vt.Vol4.IndexOf(tmp);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)VTYPE.Vol5:
                    tmp = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(tmp) > -1)
                        maxIndex = vt.Vol5.IndexOf(tmp);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)VTYPE.Vol6:
                    tmp = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(tmp) > -1)
                        maxIndex = vt.Vol6.IndexOf(tmp);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)VTYPE.RefVol1:
                    // The DDRRef limit of 281000 is the entry for code 31 in the upper run, index
                    // 157.
                    tmp = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(tmp) > -1)
                        maxIndex = vt.DDRRef.IndexOf(tmp);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)VTYPE.RefVol2:
                case (int)VTYPE.RefVol3:
                    tmp = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    if (vt.DDRRef2.IndexOf(tmp) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(tmp);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)VTYPE.RefVol4:
                    tmp = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    if (vt.DDRRef4.IndexOf(tmp) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(tmp);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)VTYPE.RefVol5:
                    tmp = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(tmp) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(tmp);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)VTYPE.RefVol6:
                    tmp = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    if (vt.DDRRef6.IndexOf(tmp) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(tmp);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)VTYPE.RefVol7:
                    tmp = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    if (vt.DDRRef7.IndexOf(tmp) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(tmp);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)VTYPE.RefVol8:
                    tmp = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                    if (vt.DDRRef8.IndexOf(tmp) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(tmp);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)VTYPE.VolOffset1:
                case (int)VTYPE.VolOffset2:
                    // Offset types fall back to the last position instead of 0. The VolOffset2
                    // limit of 5000 is index 50, VolOffset3's 10000 is index 100 and VolOffset4's
                    // 20000 is index 200.
                    tmp = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset2_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf(tmp) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(tmp);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;

                    minIndex = 0;
                    break;
                case (int)VTYPE.VolOffset3:
                    tmp = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    if (vt.VolOffset3.IndexOf(tmp) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(tmp);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;

                    minIndex = 0;
                    break;
                case (int)VTYPE.VolOffset4:
                case (int)VTYPE.VolOffset5:
                case (int)VTYPE.VolOffset6:
                    tmp = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf(tmp) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(tmp);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;

                    minIndex = 0;
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Fills vt.Vol1 with a -1 first entry, then every value from 60000 to 155000 in steps of
        /// 500: 192 entries in all. Entry k for k &gt;= 1 is 60000 + 500 * (k - 1).
        /// </summary>
        private void buildVolTable1()
        {
            long Vol = 60000;
            uint Vol_Max = (uint)155000;
            long calVol;
            int i = 0;
            // getVolDefault checks this leading -1 to pick index 0 as the default, so removing it
            // changes the default and shifts every other index by one.
            vt.Vol1.Add(-1);

            // The loop ends only when calVol equals Vol_Max exactly. Vol_Max minus Vol must remain
            // a multiple of 500, or the loop never stops.
            do
            {
                calVol = Vol + 500 * i;
                vt.Vol1.Add(calVol);
                i++;
            } while (calVol != Vol_Max);
        }

        /// <summary>
        /// Builds two parallel lists, one of codes and one of values. Codes 45 down to 1 give 60000
        /// up to 104000 in steps of 1000, then codes 128 to 223 give 105000 up to 200000. That
        /// makes 141 entries, with code 130 mapping to 107000.
        /// </summary>
        private void buildVolTable2()
        {
            int i;
            for (i = 45; i >= 1; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                // The formula reduces to 60000 + (45 - i) * 1000. The integer division is exact
                // because 44000 / 44 is 1000.
                vt.Vol2.Add(60000 + Math.Abs((i - 45) * (44000) / (-44)));
            }
            for (i = 128; i <= 223; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(105000 + Math.Abs((i - 128) * (95000) / (95)));
            }
        }

        /// <summary>
        /// Codes 163 down to 129 give 60000 to 94000, then codes 0 to 105 give 95000 to 200000, all
        /// in steps of 1000, for 141 entries. The lower run uses codes with the top bit set, and
        /// code 0 is the midpoint.
        /// </summary>
        private void buildVolTable3()
        {
            long Vol_Min = 60000;
            long Vol_Max = 95000;

            int i;
            for (i = 163; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(Vol_Min + Math.Abs((i - 163) * (34000) / (-34)));
            }
            for (i = 0; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(Vol_Max + Math.Abs(i * (105000) / (105)));
            }
        }

        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000, then codes 0 to 100 give 100000 to 200000:
        /// 141 entries in steps of 1000. The RefVol4, 6, 7 and 8 builders use the same formula.
        /// </summary>
        private void buildVolTable4()
        {
            long Vol_Min = 60000;
            long Vol_Max = 100000;

            int i;
            for (i = 168; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(Vol_Min + Math.Abs((i - 168) * (39000) / (-39)));
            }
            for (i = 0; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(Vol_Max + Math.Abs(i * (100000) / (100)));
            }
        }

        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000, then codes 0 to 80 give 120000 to 200000:
        /// 141 entries in steps of 1000.
        /// </summary>
        private void buildVolTable5()
        {
            long Vol_Min = 60000;
            long Vol_Max = 120000;
            int i;
            for (i = 188; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(Vol_Min + Math.Abs((i - 188) * (59000) / (-59)));
            }
            for (i = 0; i <= 80; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(Vol_Max + Math.Abs(i * (80000) / (80)));
            }
        }

        /// <summary>
        /// Codes 143 down to 129 give 135000 to 149000, then codes 0 to 30 give 150000 to 180000:
        /// 46 entries. setVol moves through this list at most five positions per write.
        /// </summary>
        private void buildVolTable6()
        {
            long Vol_Min = 135000;
            long Vol_Max = 150000;
            int i;
            for (i = 143; i >= 129; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(Vol_Min + Math.Abs((i - 143) * (14000) / (-14)));
            }
            for (i = 0; i <= 30; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(Vol_Max + Math.Abs(i * (30000) / (30)));
            }
        }

        /// <summary>
        /// Adds 991 entries: code i pairs with offset i * 100, from 0 to 99000, so the index, the
        /// code and the offset / 100 are all the same number. The five builders that follow are
        /// identical apart from their lists.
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
        /// Fills the lists for one setting type and does nothing for types without a case. Most
        /// builders append without clearing, so a second call for the same type doubles its lists.
        /// GT, RingRatio and Multiplier skip when their list already has entries, and RefVol2
        /// clears its lists first.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)VTYPE.GT:
                    // The Count check makes these three builds happen once, even if buildTable is
                    // called again.
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)VTYPE.RingRatio:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)VTYPE.Multiplier:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)VTYPE.FSB:
                    // FSB has no Count guard and no SystemInfor gate, so BuildFSBTable runs on
                    // every call for this type.
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)VTYPE.Vol1:
                    // Each voltage table is built only when its setting has a label, which keeps
                    // the tables empty for settings this board does not expose.
                    if (SystemInfor((int)SYSTEMINFOR.VOL1) != "")
                        buildVolTable1();
                    break;
                case (int)VTYPE.Vol2:
                    if (SystemInfor((int)SYSTEMINFOR.VOL2) != "")
                        buildVolTable2();
                    break;
                case (int)VTYPE.Vol3:
                    if (SystemInfor((int)SYSTEMINFOR.VOL3) != "")
                        buildVolTable3();
                    break;
                case (int)VTYPE.Vol4:
                    if (SystemInfor((int)SYSTEMINFOR.VOL4) != "")
                        buildVolTable4();
                    break;
                case (int)VTYPE.Vol5:
                    if (SystemInfor((int)SYSTEMINFOR.VOL5) != "")
                        buildVolTable5();
                    break;
                case (int)VTYPE.Vol6:
                    if (SystemInfor((int)SYSTEMINFOR.VOL6) != "")
                        buildVolTable6();
                    break;
                case (int)VTYPE.RefVol1:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol1) != "")
                        buildRefVolTable();
                    break;
                case (int)VTYPE.RefVol2:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol2) != "")
                        buildRefVolTable2();
                    break;
                case (int)VTYPE.RefVol3:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol3) != "")
                        buildRefVolTable3();
                    break;
                case (int)VTYPE.RefVol4:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol4) != "")
                        buildRefVolTable4();
                    break;
                case (int)VTYPE.RefVol5:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol5) != "")
                        buildRefVolTable5();
                    break;
                case (int)VTYPE.RefVol6:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol6) != "")
                        buildRefVolTable6();
                    break;
                case (int)VTYPE.RefVol7:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol7) != "")
                        buildRefVolTable7();
                    break;
                case (int)VTYPE.RefVol8:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol8) != "")
                        buildRefVolTable8();
                    break;
                case (int)VTYPE.VolOffset1:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset1) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)VTYPE.VolOffset2:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset2) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)VTYPE.VolOffset3:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset3) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)VTYPE.VolOffset4:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset4) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)VTYPE.VolOffset5:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset5) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)VTYPE.VolOffset6:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset6) != "")
                        buildVolOffsetTable6();
                    break;
                case (int)VTYPE.Threshold:
                    string str;
                    // Adds the 50 strings "100 rpm" to "5000 rpm" in steps of 100 to
                    // csFanThreshold.
                    for (int i = 1; i <= 50; i++)
                    {
                        str = (i * 100) + " rpm";
                        csFanThreshold.Add(str);
                    }
                    break;
                case (int)VTYPE.FanCPUInput:
                case (int)VTYPE.FanSYSInput:
                    // Both fan input types append the same four strings, so if both cases run,
                    // csFanCtl ends up with eight entries.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                case (int)VTYPE.dGT_Slider:
                case (int)VTYPE.dMultiplier_Slider:
                case (int)VTYPE.CoresInfo:
                case (int)VTYPE.BUSMulitple:
                case (int)VTYPE.CorsI:
                case (int)VTYPE.CorsII:
                case (int)VTYPE.CPUInfo:
                case (int)VTYPE.CPUIConsumption:
                default:
                    break;
            }
        }

        /// <summary>
        /// Codes 254 down to 129 give 124000 to 249000, then codes 0 to 127 give 250000 to 377000,
        /// all in steps of 1000: 254 entries. Code 0 is at index 126.
        /// </summary>
        private void buildRefVolTable()
        {
            int i;

            for (i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs((i - 254) * (125000) / -125));
            }
            for (i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs(i * 127000 / 127));
            }
        }

        /// <summary>
        /// Builds the DDRRef2 lists around a midpoint taken from the current Vol6 value, so the
        /// table depends on getVol and on the Vol6 lists. The lower run goes from 12000 up to just
        /// below the midpoint, and the upper run goes from the midpoint to 123500, both in steps of
        /// 500.
        /// </summary>
        private void buildRefVolTable2()
        {
            int mbIndex = 0;
            long fMBMax, fMax, fMin, Min, Mid, Index, Max;

            // mbIndex receives getVol's pos1. That is 0 when the hardware branch does not run, and
            // -1 when the code read back is not in the Vol6 code list.
            getVol((int)VTYPE.Vol6, ref mbIndex, true);
            // Half of the Vol6 value at that index becomes the midpoint. For example, index 0
            // holds 135000, giving 67500. A negative index falls back to 60000.
            fMBMax = (mbIndex >= 0) ? vt.Vol6[mbIndex] / 2 : 60000;

            fMax = 123500;
            fMin = 12000;
            Min = 1;
            Mid = 128;

            // Clearing first lets this table be rebuilt without duplicating entries, unlike the
            // other builders.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            int i;
            // With a midpoint of 67500: Index = (67500 - 500 - 12000) / 500 + 1 = 111. Codes 111
            // down to 1 then give 12000 up to 67000 in steps of 500.
            Index = (fMBMax - 500 - fMin) / 500 + 1;
            for (i = (int)Index; i >= Min; i--)
            {
                // Codes above 127 are clamped so that the lower run never reaches 128. The clamp
                // applies only when the midpoint is high enough for Index to pass 127.
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                vt.DDRRef2.Add(fMin + Math.Abs((i - Index) * (fMBMax - 500 - fMin) / (Min - Index)));
            }

            // With a midpoint of 67500: Max = (123500 - 67500) / 500 + 128 = 240, so codes 128 to
            // 240 give 67500 to 123500. With the 60000 fallback, Max is 255 and the clamp makes
            // the last two entries share code 254.
            Max = (fMax - fMBMax) / 500 + Mid;
            for (i = (int)Mid; i <= Max; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef2.Add(fMBMax + Math.Abs((i - Mid) * (fMax - fMBMax) / (Max - Mid)));
            }
        }

        /// <summary>
        /// Fills the DDRRef3 lists: codes 96 down to 1 give 12000 to 59500, then codes 128 to 255
        /// give 60000 to 123500, in steps of 500. These are the values buildRefVolTable2 produces
        /// for a 60000 midpoint.
        /// </summary>
        private void buildRefVolTable3()
        {
            int i;
            for (i = 96; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs((i - 96) * (47500) / -95));
            }
            for (i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs((i - 128) * (63500) / 127));
            }
        }

        /// <summary>
        /// Same values as buildVolTable4: codes 168 down to 129 give 60000 to 99000, and codes 0 to
        /// 100 give 100000 to 200000.
        /// </summary>
        private void buildRefVolTable4()
        {
            long Vol_Max;
            long Vol_Min;

            Vol_Min = 60000;
            Vol_Max = 100000;

            int i;
            for (i = 168; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(Vol_Min + Math.Abs((i - 168) * (39000) / (-39)));
            }
            for (i = 0; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(Vol_Max + Math.Abs(i * (100000) / (100)));
            }
        }

        /// <summary>
        /// Same values as buildVolTable1, including the leading -1, so getVolDefault reports index
        /// 0 for RefVol5 as well.
        /// </summary>
        private void buildRefVolTable5()
        {
            long Vol = 60000;
            uint Vol_Max = (uint)155000;
            long calVol;
            int i = 0;
            vt.DDRRef5.Add(-1);

            do
            {
                calVol = Vol + 500 * i;
                vt.DDRRef5.Add(calVol);
                i++;
            } while (calVol != Vol_Max);
        }

        /// <summary>
        /// Same formula as buildVolTable4, stored in the DDRRef6 lists.
        /// </summary>
        private void buildRefVolTable6()
        {
            long Vol_Max;
            long Vol_Min;

            Vol_Min = 60000;
            Vol_Max = 100000;

            int i;
            for (i = 168; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(Vol_Min + Math.Abs((i - 168) * (39000) / (-39)));
            }
            for (i = 0; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(Vol_Max + Math.Abs(i * (100000) / (100)));
            }
        }

        /// <summary>
        /// Same formula as buildVolTable4, stored in the DDRRef7 lists.
        /// </summary>
        private void buildRefVolTable7()
        {
            long Vol_Max;
            long Vol_Min;

            Vol_Min = 60000;
            Vol_Max = 100000;

            int i;
            for (i = 168; i >= 129; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(Vol_Min + Math.Abs((i - 168) * (39000) / (-39)));
            }
            for (i = 0; i <= 100; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(Vol_Max + Math.Abs(i * (100000) / (100)));
            }
        }

        /// <summary>
        /// Same formula as buildVolTable4, stored in the DDRRef8 lists.
        /// </summary>
        private void buildRefVolTable8()
        {
            long Vol_Max;
            long Vol_Min;

            Vol_Min = 60000;
            Vol_Max = 100000;

            int i;
            for (i = 168; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(Vol_Min + Math.Abs((i - 168) * (39000) / (-39)));
            }
            for (i = 0; i <= 100; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(Vol_Max + Math.Abs(i * (100000) / (100)));
            }
        }

        /// <summary>
        /// Applies the entry at index pos for the setting Vol. Every case except RefVol1 to RefVol3
        /// writes only when SystemInfor gives a label. pos must be a valid index into the lists
        /// that getVol reports against, because the value or code is taken at that position without
        /// a range check.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)VTYPE.RingRatio:
                    // The value passed is the ring ratio entry itself, not its index.
                    if (SystemInfor((int)SYSTEMINFOR.RingRatio) != "")
                        setRingMutilper(vt.RingRatio[pos]);

                    break;
                case (int)VTYPE.Vol1:
                    if (SystemInfor((int)SYSTEMINFOR.VOL1) != "")
                    {
                        // The register path writes selector 0 with the table value and leaves the
                        // INI flag alone, so the BIOS path in getVol is unaffected.
                        if (bSupportISL)
                        {
                            isl95858.setVolReg(0x80, (int)vt.Vol1[pos], 0);
                        }
                        else
                        {
                            // The same value goes to both the core and ring helpers. Then VOL/CPU
                            // is set to "on", which makes later getVol calls use getVCoreOffset
                            // instead of BIOS data.
                            setVol1((int)vt.Vol1[pos]);
                            setRingVol((int)vt.Vol1[pos]);
                            read_INI.IniWriteValue("VOL", "CPU", "on");
                        }
                    }

                    break;
                case (int)VTYPE.Vol2:
                    if (SystemInfor((int)SYSTEMINFOR.VOL2) != "")
                    {
                        // Code 128 is sent as 0, which is the reverse of the 0-to-128 mapping
                        // getVol applies to Vol2.
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, ((vt.Vol2ToSMBVal[pos] == 128) ? 0 : vt.Vol2ToSMBVal[pos]));
                    }

                    break;
                case (int)VTYPE.Vol3:
                    if (SystemInfor((int)SYSTEMINFOR.VOL3) != "")
                    {
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, ((vt.Vol3ToSMBVal[pos] == 128) ? 0 : vt.Vol3ToSMBVal[pos]));
                    }

                    break;
                case (int)VTYPE.Vol4:
                    if (SystemInfor((int)SYSTEMINFOR.VOL4) != "")
                    {
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, ((vt.Vol4ToSMBVal[pos] == 128) ? 0 : vt.Vol4ToSMBVal[pos]));
                    }

                    break;
                case (int)VTYPE.Vol5:
                    if (SystemInfor((int)SYSTEMINFOR.VOL5) != "")
                    {
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, ((vt.Vol5ToSMBVal[pos] == 128) ? 0 : vt.Vol5ToSMBVal[pos]));
                    }

                    break;
                case (int)VTYPE.Vol6:
                    if (SystemInfor((int)SYSTEMINFOR.VOL6) != "")
                    {
                        // Vol6 is written in steps of at most five table positions, starting from
                        // the position getVol reads back. Going from 10 to 22 writes positions 15,
                        // 20 and 22. Going from 22 down to 10 writes 17, 12 and 10.
                        int CurrentPos = 0;
                        // If the current code is not in the table, CurrentPos becomes -1, and pos
                        // is then written directly.
                        getVol(Vol, ref CurrentPos, true);
                        if (CurrentPos < 0)
                            CurrentPos = pos;

                        // When pos already equals CurrentPos, this branch still writes once and
                        // then stops.
                        if (pos >= CurrentPos)
                        {
                            while (true)
                            {
                                CurrentPos = pos > CurrentPos + 5 ? CurrentPos + 5 : pos;

                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, ((vt.Vol6ToSMBVal[CurrentPos] == 128) ? 0 : vt.Vol6ToSMBVal[CurrentPos]));
                                if (pos == CurrentPos)
                                    break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                CurrentPos = pos < CurrentPos - 5 ? CurrentPos - 5 : pos;

                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, ((vt.Vol6ToSMBVal[CurrentPos] == 128) ? 0 : vt.Vol6ToSMBVal[CurrentPos]));
                                if (pos == CurrentPos)
                                    break;
                            }
                        }
                    }

                    break;
                case (int)VTYPE.RefVol1:
                    // The GPIO output call runs before the label check, so it happens even when
                    // RefVol1, RefVol2 or RefVol3 has no label and nothing is then written.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.RefVol1) != "")
                    {
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, ((vt.DDRRefToSMBVal[pos] == 128) ? 0 : vt.DDRRefToSMBVal[pos]));
                    }

                    break;
                case (int)VTYPE.RefVol2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.RefVol2) != "")
                    {
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, ((vt.DDRRef2ToSMBVal[pos] == 128) ? 0 : vt.DDRRef2ToSMBVal[pos]));
                    }

                    break;
                case (int)VTYPE.RefVol3:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.RefVol3) != "")
                    {
                        // RefVol3 takes its code from the DDRRef2 code list, which is the same
                        // list getVol uses to decode it.
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, ((vt.DDRRef2ToSMBVal[pos] == 128) ? 0 : vt.DDRRef2ToSMBVal[pos]));
                    }

                    break;
                case (int)VTYPE.RefVol4:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol4) != "")
                    {
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, ((vt.DDRRef4ToSMBVal[pos] == 128) ? 0 : vt.DDRRef4ToSMBVal[pos]));
                    }
                    break;
                case (int)VTYPE.RefVol5:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol5) != "")
                    {
                        if (bSupportISL)
                        {
                            // Register selector 1 matches the one getVol reads for RefVol5.
                            isl95858.setVolReg(0x80, (int)vt.DDRRef5[pos], 1);
                        }
                        else
                        {
                            // As with Vol1, VOL/GPU is set to "on" after the write, so later reads
                            // use getGTOffset instead of BIOS data.
                            setGTVol((int)vt.DDRRef5[pos]);
                            read_INI.IniWriteValue("VOL", "GPU", "on");
                        }
                    }
                    break;
                case (int)VTYPE.RefVol6:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol6) != "")
                    {
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, ((vt.DDRRef6ToSMBVal[pos] == 128) ? 0 : vt.DDRRef6ToSMBVal[pos]));
                    }

                    break;
                case (int)VTYPE.RefVol7:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol7) != "")
                    {
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, ((vt.DDRRef7ToSMBVal[pos] == 128) ? 0 : vt.DDRRef7ToSMBVal[pos]));
                    }

                    break;
                case (int)VTYPE.RefVol8:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol8) != "")
                    {
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, ((vt.DDRRef8ToSMBVal[pos] == 128) ? 0 : vt.DDRRef8ToSMBVal[pos]));
                    }

                    break;
                case (int)VTYPE.VolOffset1:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset1) != "")
                    {
                        // The selectors match getVol exactly (VolOffset1 uses 0, VolOffset2 uses
                        // 2, VolOffset3 uses 1, and 4, 5 and 6 use 3, 4 and 5), and the value
                        // written is the offset entry itself.
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    }

                    break;
                case (int)VTYPE.VolOffset2:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset2) != "")
                    {
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    }

                    break;
                case (int)VTYPE.VolOffset3:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset3) != "")
                    {
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    }

                    break;
                case (int)VTYPE.VolOffset4:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset4) != "")
                    {
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    }

                    break;
                case (int)VTYPE.VolOffset5:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset5) != "")
                    {
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    }

                    break;
                case (int)VTYPE.VolOffset6:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset6) != "")
                    {
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    }

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns the label or flag for one item, and an empty string means the board does not
        /// offer it. The other methods compare against "" to decide whether to build, read or
        /// write, so changing a value here turns features on or off. index is not used by any case.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string result = "";
            byte data;

            #region Static
            switch (info)
            {
                case (int)SYSTEMINFOR.CPUType:
                    result = "Intel";
                    break;
                case (int)SYSTEMINFOR.CPUName:
                    result = this.sMB;
                    break;
                case (int)SYSTEMINFOR.MCHType:
                    result = "Intel";
                    break;
                case (int)SYSTEMINFOR.MCHName:
                    result = this.sMB;
                    break;
                case (int)SYSTEMINFOR.Standardheader_6:
                    result = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.Standardheader_7:
                    result = "NCT5563D";
                    break;
                case (int)SYSTEMINFOR.RingRatio:
                    // Empty when CPU.LockMailBox() returns true. Otherwise the item is offered
                    // only when the last vt.Multiplier entry equals 83, so the Multiplier table
                    // must exist before this is asked.
                    result = CPU.LockMailBox() ? "" : (vt.Multiplier[vt.Multiplier.Count - 1].Equals(83) ? "Ring Ratio" : "");
                    break;
                case (int)SYSTEMINFOR.CPURatio:
                    result = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.GPUClockRatio:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.HasGTMulti:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.FSB:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.CPUVolOffset:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.GTVolOffset:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.VOL1:
                    // CPU core voltage, GT voltage (RefVol5) and the CPU fan input are offered
                    // only when sMB contains "Z1". On other boards those settings get no table and
                    // no hardware access.
                    result = (sMB.Contains("Z1")) ? "CPU Core voltage" : "";
                    break;
                case (int)SYSTEMINFOR.VOL2:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.VOL3:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.VOL4:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.VOL5:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.VOL6:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.VOL7:
                    result = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.RefVol1:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.RefVol2:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.RefVol3:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.RefVol4:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.RefVol5:
                    result = (sMB.Contains("Z1")) ? "GT voltage" : "";
                    break;
                case (int)SYSTEMINFOR.RefVol6:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.RefVol7:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.RefVol8:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.VolOffset1:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.VolOffset2:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.VolOffset3:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.VolOffset4:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.VolOffset5:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.VolOffset6:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.CPU:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.System:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.PCH1_0:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.DRAM:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.BCKL:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.PCH1_8:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.VCCSA:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.Threshold:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.FAN_SPEED1:
                    result = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN_THRESHOLD1:
                    result = ""; //Threshold
                    break;
                case (int)SYSTEMINFOR.FAN_SPEED2:
                    result = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN_THRESHOLD2:
                    result = ""; //Threshold
                    break;
                case (int)SYSTEMINFOR.FAN_SPEED3:
                    result = ""; //CPUFAN2
                    break;
                case (int)SYSTEMINFOR.FAN_CONTROL3:
                    result = ""; //CPUFAN2 CONTROL
                    break;
                case (int)SYSTEMINFOR.FAN_SPEED4:
                    result = ""; //VGAFAN
                    break;
                case (int)SYSTEMINFOR.FAN_CONTROL4:
                    result = ""; //VGAFAN CONTROL
                    break;
                case (int)SYSTEMINFOR.dGT_Slider:
                    result = "";// UI config
                    break;
                case (int)SYSTEMINFOR.dMultiplier_Slider:
                    result = "";// UI config 
                    break;
                case (int)SYSTEMINFOR.FanCPUInput:
                    result = sMB.Contains("Z1") ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.FanSYSInput:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.CoresInfo:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.BUSMulitple:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.CorsI:
                    result = "CPU";
                    break;
                case (int)SYSTEMINFOR.CorsII:
                    result = "System";
                    break;
                case (int)SYSTEMINFOR.CPUInfo:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.SystemDetail:
                    result = "Intel";
                    break;
                case (int)SYSTEMINFOR.GraphicsDetail:
                    result = "Realtek";
                    break;
                case (int)SYSTEMINFOR.OCGenie5Support:
                    // Set to "1" only when the top bit, bit 7, of the converted byte is 1.
                    data = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    result = (data >> 7) == 1 ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.OCGEnie3:
                    // Masks with 0x40 and shifts right by 6, so the result is "1" exactly when bit
                    // 6 is set.
                    data = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    data &= 0x40;
                    result = (data >> 6) == 1 ? "1" : "";
                    break;
                default:
                    break;
            }
            #endregion
            return result;
        }
        /// <summary>
        /// This nested enum hides any VTYPE of the same name in the base class inside this class,
        /// and its members take consecutive values from 13900000: VolOffset6 is 13900001, GT is
        /// 13900002, and so on. Inserting or reordering a member changes every value after it,
        /// including the values callers pass to getVol and setVol.
        /// </summary>
        public enum VTYPE
        {
            VolOffset5 = 13900000,
            VolOffset6,
            GT,
            RingRatio,
            Multiplier,
            FSB,
            Vol1,
            Vol2,
            Vol3,
            Vol4,
            Vol5,
            Vol6,
            RefVol1,
            RefVol2,
            RefVol3,
            RefVol4,
            RefVol5,
            RefVol6,
            RefVol7,
            RefVol8,
            VolOffset1,
            VolOffset2,
            VolOffset3,
            VolOffset4,
            Threshold,
            FanCPUInput,
            FanSYSInput,
            dGT_Slider,
            dMultiplier_Slider,
            CoresInfo,
            BUSMulitple,
            CorsI,
            CorsII,
            CPUInfo,
            CPUIConsumption,
            CPU,
            System,
            PCH1_0,
            DRAM,
            BCKL,
            PCH1_8,
            VCCSA
        }
    }
}
