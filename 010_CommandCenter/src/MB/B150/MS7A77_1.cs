/*
 * Builds per-channel lookup tables in the shared vt object for one board, where each position
 * pairs a voltage value with the device code or value written for it, and then reads, defaults,
 * writes and range-checks every setting through those positions. Hardware is reached in one of
 * three ways per channel: single-byte register access by slave address and port, the isl95858
 * regulator when bSupportISL is set, or, for core and GT voltage without it, a BIOS setting or an
 * offset that an INI flag switches to once setVol has written the value. SystemInfor also acts as
 * the feature switch, because an empty string for an item skips its table build in buildTable and
 * its hardware access in getVol and setVol. The constructor must finish filling the tables before
 * positions are passed to getVol, setVol, getVolDefault, IsWarningLevel or getWarningLevel, since
 * all of them index vt lists directly.
 */
namespace CommandCenter.MB.B150
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using CommandCenter.Class;
    using CommandCenter.MB;

    /// <summary>
    /// Positions passed in and out of these overrides are list indexes into vt, not voltages;
    /// stored values are in units where 100000 comes back from getVol as 1.0.
    /// </summary>
    internal class MS7A77_1 : Mainboard
    {
        /// <summary>
        /// Order matters here: read_INI and bSupportISL are set before the tables are built,
        /// because buildRefVolTable2 calls getVol, which can read the INI file and branches on
        /// bSupportISL.
        /// </summary>
        public MS7A77_1()
        {
            // read_INI holds the VOL/CPU and VOL/GPU flags that setVol writes as "on" and getVol
            // checks before trusting the BIOS value.
            read_INI = new Class_INI(@MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL" + "\\" + @"Command Center" + "\\" + "MSICTL.cfg");
            // Probes the VOL1 address and port once; the result picks the isl95858 path for both
            // CPU core voltage and IGPU voltage in getVol and setVol for the life of the object.
            bSupportISL = isl95858.CheckSupport((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);

            // Runs buildTable for each integer from GPU_MULTIPLIER up to but not including
            // MEMORY_VREF_OFFSET, since Parallel.For treats its second bound as exclusive, so
            // which items get tables depends on how SYSTEMINFOR orders its members. Iterations run
            // concurrently and in no fixed order, and Parallel.For returns only after every
            // iteration has finished.
            Parallel.For((int)SYSTEMINFOR.GPU_MULTIPLIER, (int)SYSTEMINFOR.MEMORY_VREF_OFFSET, i =>
            {
                // Writes the item name to the log before building; lines from different iterations
                // can appear in any order.
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()), false);
                this.buildTable(i);
            });

            // Fixed fan and temperature settings for this board, assigned once after the parallel
            // table build has returned.
            this.nSystemp = 146;
            this.nSysFan1 = 0xC0;
            this.nSysFan2 = 0xC4;
            this.nSysFan1_Bank = 1;
            this.nSysFan2_Bank = 3;
            this.nSysFan1_Speed = 1;
            this.nSysFan2_Speed = 17;
            this.nDefaultSysFan_1 = 0;
            this.nDefaultSysFan_2 = 18;
            this.nDefaultSysFanSpeed_1 = 54;
            this.nDefaultSysFanSpeed_2 = 56;
        }

        /// <summary>
        /// Each channel has a bus address (_SLV) and a port (_PORT) that are always passed together
        /// to ByteRead, ByteWrite or isl95858. Several channels share an address and differ only by
        /// port, for example VOL5, VOL6 and REFVOL7 all use 38 on ports 3, 1 and 2, so values
        /// repeat in this enum and turning a number back into a name is ambiguous.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 210,
            /// <summary>
            /// VOL1 is also the address and port the constructor probes to decide bSupportISL.
            /// </summary>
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
            /// <summary>
            /// Used by the IGPU_VOLTAGE case; it shares address 128 with VOL1 and differs only in
            /// port 1.
            /// </summary>
            REFVOL5_SLV = 128,
            REFVOL5_PORT = 1,
            REFVOL6_SLV = 42,
            REFVOL6_PORT = 3,
            REFVOL7_SLV = 38,
            REFVOL7_PORT = 2,
            REFVOL8_SLV = 32,
            REFVOL8_PORT = 3,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A
        }

        /// <summary>
        /// Warning limits in the same units as the vt tables. Only the FSB pair uses its lower
        /// bound; the voltage checks in IsWarningLevel and getWarningLevel compare against the
        /// Upper member alone.
        /// </summary>
        enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// FSB entries from 97 to 103 inclusive count as normal; anything above or below is a
            /// warning.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,

            /// <summary>
            /// Vol1 holds 136000 at index 153 (index 1 is 60000, then 500 per step), so CPU core
            /// positions 153 and up report a warning.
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

            /// <summary>
            /// The DRAM table holds 141000 at index 81: 60 entries below 120000, then 21 steps of
            /// 1000.
            /// </summary>
            Vol6_Upper = 141000,
            Vol6_Lower = 0,

            /// <summary>
            /// The DDRRef table holds 281000 at index 157, which is 31 steps of 1000 above the
            /// 250000 entry at index 126.
            /// </summary>
            RefVol_Upper = 281000,
            RefVol_Lower = 0,

            /// <summary>
            /// With DRAM at 120000, the VREF2 table holds 81000 at index 138, which is 42 steps of
            /// 500 above the 60000 entry at index 96.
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
            /// Offset tables step by 100 per position, so 5000 is position 50, 10000 is position
            /// 100 and 20000 is position 200.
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
        /// Switches fans to automatic control through the fourth variant of the
        /// Class_PELRAVELSuperIOService routines; setAutoFanEnd is its counterpart.
        /// </summary>
        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan4();
        }

        /// <summary>
        /// Ends automatic fan control through the matching service call and passes its success flag
        /// back to the caller.
        /// </summary>
        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }

        /// <summary>
        /// Returns a setting's current value divided by 100000 and sets pos1 to its vt index. With
        /// bHWAction false no hardware is touched: the cached m_ field from the last read comes
        /// back and pos1 stays 0. Each case also skips hardware when SystemInfor returns an empty
        /// string for it. When a read is not in the table, pos1 becomes -1 and register channels
        /// keep their previous cached value. An unmatched Vol returns 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float rVal = 0;
            byte sliRegVal = 0;
            // reSplit, returns and nHas are filled only by GetBIOSC in the core and GT voltage
            // cases.
            List<string> reSplit = new List<string>();
            string returns = "";
            bool nHas = false;
            // Reset first so callers get 0 whenever the chosen case does not read the hardware.
            pos1 = 0;

            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_MULTIPLIER:

                    // Reads the live ring ratio; 0 and 83 are both looked up as -1 in RingRatio,
                    // and any value not found leaves pos1 at -1.
                    if (bHWAction
                        && SystemInfor((int)SYSTEMINFOR.RING_MULTIPLIER) != "")
                    {
                        float hw_Val = getRingsetMutilper(true);
                        float hw_Val2 = hw_Val == 0
                            || hw_Val == 83
                            ? -1
                            : hw_Val;
                        pos1 = vt.RingRatio.IndexOf(hw_Val2);
                    }

                    // This case returns the position rather than a ratio, so after the shared
                    // division position 5 comes back as 0.00005.
                    rVal = pos1;
                    break;
                case (int)SYSTEMINFOR.CPU_CORE_VOLTAGE:
                    if (bHWAction
                        && SystemInfor((int)SYSTEMINFOR.CPU_CORE_VOLTAGE) != "")
                    {
                        // With the regulator, the register value is taken as is and matched
                        // exactly, so pos1 is -1 when the value is not on the 500-step grid.
                        if (bSupportISL)
                        {
                            m_Vol1 = isl95858.getVolReg((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);

                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                        }
                        else
                        {
                            // Without the regulator, the BIOS value is used only until setVol has
                            // written core voltage and stored "on" under VOL/CPU; after that,
                            // getVCoreOffset supplies the value.
                            if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                            {
                                // GetBIOSC looks up the named setting under the named group and
                                // sets nHas to report whether it was found.
                                returns = Class_MSIBIOSDataService.GetBIOSC(ref reSplit, "CPU Core Voltage ", "Overclocking", ref nHas);

                                if (nHas)
                                {
                                    try
                                    {
                                        // A positive BIOS number is scaled by 100 into table
                                        // units, so 1200 becomes 120000, which getVol returns as
                                        // 1.2. Zero, a negative value or a conversion exception
                                        // all fall back to getVCoreOffset.
                                        int v = (int)Class_LogMessage.StringToInt(returns);
                                        m_Vol1 = v > 0 ? v * 100 : getVCoreOffset();
                                    }
                                    catch (Exception ex)
                                    {
                                        ex.ToString();
                                        m_Vol1 = getVCoreOffset(); //設定offset
                                    }
                                }
                                else
                                    m_Vol1 = getVCoreOffset(); //設定offset
                            }
                            else
                                m_Vol1 = getVCoreOffset(); //設定offset

                            // Snaps the value to the Vol1 entry that sorts first by
                            // GetVoltageDiscount against it and then stores that entry, so m_Vol1
                            // ends on a table value. OrderBy is stable, so on a tie the earlier
                            // entry wins, and First throws if Vol1 is empty.
                            pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];
                        }
                    }

                    rVal = m_Vol1;
                    break;
                case (int)SYSTEMINFOR.CPU_AUXILIARY_VOLTAGE:

                    if (bHWAction
                        && SystemInfor((int)SYSTEMINFOR.CPU_AUXILIARY_VOLTAGE) != "")
                    {
                        // The device holds 0 where the table uses code 128, because setVol writes
                        // 0 for that code, so a read of 0 is turned back into 128. Code 128 sits
                        // at index 45 of Vol2ToSMBVal, which holds the value 105000.
                        sliRegVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));

                        if (sliRegVal == 0)
                            sliRegVal = 128;

                        // Vol2ToSMBVal and Vol2 are parallel lists, so the index of the code is
                        // also the index of its value.
                        pos1 = vt.Vol2ToSMBVal.IndexOf((int)sliRegVal);

                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }

                    rVal = m_Vol2;

                    break;
                case (int)SYSTEMINFOR.CPU_AUXILIARY_VOLTAGE2:

                    if (bHWAction
                        && SystemInfor((int)SYSTEMINFOR.CPU_AUXILIARY_VOLTAGE2) != "")
                    {
                        // For this channel the mapping runs the other way: the Vol3 codes run 163
                        // down to 129 and then 0 to 105 and never include 128, so a read of 128 is
                        // treated as code 0, index 35, value 95000.
                        sliRegVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));

                        if (sliRegVal == 128)
                            sliRegVal = 0;

                        pos1 = vt.Vol3ToSMBVal.IndexOf((int)sliRegVal);

                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }

                    rVal = m_Vol3;

                    break;
                case (int)SYSTEMINFOR.CPU_ANALOG_IO_VOLTAGE:

                    if (bHWAction
                        && SystemInfor((int)SYSTEMINFOR.CPU_ANALOG_IO_VOLTAGE) != "")
                    {
                        // Codes 168 down to 129 cover 60000 to 99000 and codes 0 to 100 cover
                        // 100000 to 200000; a read of 128 is taken as code 0, index 40.
                        sliRegVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));

                        if (sliRegVal == 128)
                            sliRegVal = 0;

                        pos1 = vt.Vol4ToSMBVal.IndexOf((int)sliRegVal);

                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }

                    rVal = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.IMC_VOLTAGE:
                    if (bHWAction
                        && SystemInfor((int)SYSTEMINFOR.IMC_VOLTAGE) != "")
                    {
                        // Codes 188 down to 129 cover 60000 to 119000 and codes 0 to 80 cover
                        // 120000 to 200000; a read of 128 is taken as code 0, index 60.
                        sliRegVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));

                        if (sliRegVal == 128)
                            sliRegVal = 0;

                        pos1 = vt.Vol5ToSMBVal.IndexOf((int)sliRegVal);

                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }

                    rVal = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                    if (bHWAction
                        && SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE) != "")
                    {
                        // Besides reporting DRAM voltage, this read gives setVol the starting
                        // point for its stepped DRAM writes and gives buildRefVolTable2 the DRAM
                        // value its VREF table is based on.
                        sliRegVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));

                        if (sliRegVal == 128)
                            sliRegVal = 0;

                        pos1 = vt.Vol6ToSMBVal.IndexOf((int)sliRegVal);

                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }

                    rVal = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.MEMORY_VREF:
                    if (bHWAction
                        && SystemInfor((int)SYSTEMINFOR.MEMORY_VREF) != "")
                    {
                        // Codes 254 down to 129 cover 124000 to 249000 and codes 0 to 127 cover
                        // 250000 to 377000; a read of 128 is taken as code 0, index 126.
                        sliRegVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));

                        if (sliRegVal == 128)
                            sliRegVal = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)sliRegVal);

                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }

                    rVal = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.MEMORY_VREF2:
                    if (bHWAction
                        && SystemInfor((int)SYSTEMINFOR.MEMORY_VREF2) != "")
                    {
                        // The codes come from buildRefVolTable2, whose upper segment starts at
                        // code 128; a read of 0 is taken as 128 to match setVol writing 0 for that
                        // code. Because that table clamps codes, several positions can share one
                        // code, and IndexOf then returns the first of them.
                        sliRegVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));

                        if (sliRegVal == 0)
                            sliRegVal = 128;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)sliRegVal);

                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }

                    rVal = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.MEMORY_VREF3:
                    if (bHWAction
                        && SystemInfor((int)SYSTEMINFOR.MEMORY_VREF3) != "")
                    {
                        // VREF3 reads its own address and port but looks up and reports through
                        // the DDRRef2 lists, the same lists setVol uses to write it.
                        sliRegVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));

                        if (sliRegVal == 0)
                            sliRegVal = 128;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)sliRegVal);

                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }

                    rVal = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.MEMORY_VREF4:
                    if (bHWAction
                        && SystemInfor((int)SYSTEMINFOR.MEMORY_VREF4) != "")
                    {
                        // Same code layout as the analog I/O channel: codes 168 to 129 then 0 to
                        // 100, with a read of 128 taken as code 0, index 40.
                        sliRegVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));

                        if (sliRegVal == 128)
                            sliRegVal = 0;

                        pos1 = vt.DDRRef4ToSMBVal.IndexOf((int)sliRegVal);

                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }

                    rVal = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.IGPU_VOLTAGE:

                    if (bHWAction
                            && SystemInfor((int)SYSTEMINFOR.IGPU_VOLTAGE) != "")
                    {
                        // Same three-way choice as CPU core voltage: the regulator register, the
                        // BIOS GT value, or getGTOffset once setVol has stored "on" under VOL/GPU.
                        if (bSupportISL)
                        {
                            m_RefVol5 = isl95858.getVolReg((byte)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT);

                            pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                        }
                        else
                        {
                            if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                            {
                                returns = Class_MSIBIOSDataService.GetBIOSC(ref reSplit, "CPU GT Voltage ", "Overclocking", ref nHas);

                                if (nHas)
                                {
                                    try
                                    {
                                        // A BIOS value of 1000 becomes 100000, which is the
                                        // DDRRef5 entry getVolDefault reports as the default when
                                        // the table has no leading -1.
                                        int v = (int)Class_LogMessage.StringToInt(returns);
                                        m_RefVol5 = v > 0 ? v * 100 : getGTOffset();
                                    }
                                    catch (Exception ex)
                                    {
                                        ex.ToString();
                                        m_RefVol5 = getGTOffset(); //設定offset
                                    }
                                }
                                else
                                    m_RefVol5 = getGTOffset(); //設定offset
                            }
                            else
                                m_RefVol5 = getGTOffset(); //設定offset

                            // Snapped to a DDRRef5 entry by the same GetVoltageDiscount ordering
                            // used for core voltage, then stored so m_RefVol5 holds a table value.
                            pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }

                    rVal = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.PCH_IO_VOLTAGE:
                    if (bHWAction
                        && SystemInfor((int)SYSTEMINFOR.PCH_IO_VOLTAGE) != "")
                    {
                        // Codes 168 to 129 then 0 to 100; a read of 128 is taken as code 0, index
                        // 40, value 100000.
                        sliRegVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));

                        if (sliRegVal == 128)
                            sliRegVal = 0;

                        pos1 = vt.DDRRef6ToSMBVal.IndexOf((int)sliRegVal);

                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }

                    rVal = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.PCH_1P05_VOLTAGE:
                    if (bHWAction
                        && SystemInfor((int)SYSTEMINFOR.PCH_1P05_VOLTAGE) != "")
                    {
                        // This table has only codes 128 to 148 (100000 to 120000); the device
                        // holds 0 for code 128, so a read of 0 is taken as 128, index 0.
                        sliRegVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));

                        if (sliRegVal == 0)
                            sliRegVal = 128;

                        pos1 = vt.DDRRef7ToSMBVal.IndexOf((int)sliRegVal);

                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }

                    rVal = m_RefVol7;
                    break;
                case (int)SYSTEMINFOR.PCH_PLL1_VOLTAGE:
                    if (bHWAction
                        && SystemInfor((int)SYSTEMINFOR.PCH_PLL1_VOLTAGE) != "")
                    {
                        // Same code layout and 128-to-0 handling as the PCH I/O channel.
                        sliRegVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));

                        if (sliRegVal == 128)
                            sliRegVal = 0;

                        pos1 = vt.DDRRef8ToSMBVal.IndexOf((int)sliRegVal);

                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }

                    rVal = m_RefVol8;
                    break;
                // Offsets are read through getVolOffset with a channel number that does not follow
                // SYSTEMINFOR order (auxiliary voltage 2 is 2, analog I/O is 1); setVol passes the
                // same numbers to setVolOffset.
                case (int)SYSTEMINFOR.CPU_CORE_VOLTAGE_OFFSET:

                    if (bHWAction
                            && SystemInfor((int)SYSTEMINFOR.CPU_CORE_VOLTAGE_OFFSET) != "")
                    {
                        m_VolOffset1 = getVolOffset(0);

                        // The offset is cast to int and matched exactly; a position is the value
                        // divided by 100, so 5000 is position 50, and a value off the 100-step
                        // grid gives -1.
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }

                    rVal = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.CPU_AUXILIARY_VOLTAGE_OFFSET2:

                    if (bHWAction
                            && SystemInfor((int)SYSTEMINFOR.CPU_AUXILIARY_VOLTAGE_OFFSET2) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);

                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }

                    rVal = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.CPU_ANALOG_IO_VOLTAGE_OFFSET:

                    if (bHWAction
                            && SystemInfor((int)SYSTEMINFOR.CPU_ANALOG_IO_VOLTAGE_OFFSET) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);

                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }

                    rVal = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.IMC_VOLTAGE_OFFSET:

                    if (bHWAction
                            && SystemInfor((int)SYSTEMINFOR.IMC_VOLTAGE_OFFSET) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);

                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }

                    rVal = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_OFFSET:

                    if (bHWAction
                            && SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE_OFFSET) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);

                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }

                    rVal = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.MEMORY_VREF_OFFSET:

                    if (bHWAction
                            && SystemInfor((int)SYSTEMINFOR.MEMORY_VREF_OFFSET) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);

                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }

                    rVal = m_VolOffset6;
                    break;
                case (int)SYSTEMINFOR.CPU_CORE_VOLTAGE_MONITOR:
                    if (bHWAction
                            && SystemInfor((int)SYSTEMINFOR.CPU_CORE_VOLTAGE_MONITOR) != "")
                    {
                        // Monitor readings come straight from hw_GetnVolt; multiplying by 100 and
                        // then dividing by 100000 returns the reading divided by 1000.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }

                    rVal = m_HWVol1 * 100.0f;
                    break;
                case (int)SYSTEMINFOR.CPU_AUXILIARY_VOLTAGE_MONITOR:
                    if (bHWAction
                            && SystemInfor((int)SYSTEMINFOR.CPU_AUXILIARY_VOLTAGE_MONITOR) != "")
                    {
                        // Retries while the reading is zero or negative. The break is tested after
                        // each read, so the loop stops after at most seven reads and can leave a
                        // non-positive value in the cached field.
                        int Counter = 0;
                        do
                        {
                            // This channel's reading is doubled before the retry test and before
                            // the shared scaling.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2.0f; ;

                            if (Counter > 5) break;
                            Counter++;
                        } while (m_HWVol2 <= 0.0f);
                    }

                    rVal = m_HWVol2 * 100.0f;
                    break;
                case (int)SYSTEMINFOR.CPU_AUXILIARY_VOLTAGE2_MONITOR:
                    if (bHWAction
                            && SystemInfor((int)SYSTEMINFOR.CPU_AUXILIARY_VOLTAGE2_MONITOR) != "")
                    {
                        int Counter = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86); ;

                            if (Counter > 5) break;
                            Counter++;
                        } while (m_HWVol3 <= 0.0f);
                    }

                    rVal = m_HWVol3 * 100.0f;
                    break;
                case (int)SYSTEMINFOR.CPU_ANALOG_IO_VOLTAGE_MONITOR:
                    if (bHWAction
                            && SystemInfor((int)SYSTEMINFOR.CPU_ANALOG_IO_VOLTAGE_MONITOR) != "")
                    {
                        int Counter = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A); ;

                            if (Counter > 5) break;
                            Counter++;
                        } while (m_HWVol4 <= 0.0f);
                    }

                    rVal = m_HWVol4 * 100.0f;
                    break;
                case (int)SYSTEMINFOR.IMC_VOLTAGE_MONITOR:
                    if (bHWAction
                            && SystemInfor((int)SYSTEMINFOR.IMC_VOLTAGE_MONITOR) != "")
                    {
                        int Counter = 0;
                        do
                        {
                            // Doubled like the auxiliary monitor, so the result is twice the raw
                            // reading divided by 1000.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2.0f; ;

                            if (Counter > 5) break;
                            Counter++;
                        } while (m_HWVol5 <= 0.0f);
                    }

                    rVal = m_HWVol5 * 100.0f;
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_MONITOR:
                    if (bHWAction
                            && SystemInfor((int)SYSTEMINFOR.DDR_VOLTAGE_MONITOR) != "")
                    {
                        int Counter = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86); ;

                            if (Counter > 5) break;
                            Counter++;
                        } while (m_HWVol6 <= 0.0f);
                    }

                    rVal = m_HWVol6 * 100.0f;
                    break;
                case (int)SYSTEMINFOR.PCH_1P05V_MONITOR:
                    if (bHWAction
                            && SystemInfor((int)SYSTEMINFOR.PCH_1P05V_MONITOR) != "")
                    {
                        int Counter = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86); ;

                            if (Counter > 5) break;
                            Counter++;
                        } while (m_HWVol7 <= 0.0f);
                    }

                    rVal = m_HWVol7 * 100.0f;
                    break;
            }

            // Every case ends with this division, so a table value of 120000 returns 1.2 and a
            // cached value of 0 returns 0.
            float rVal2 = rVal / 100000.0f;
            return rVal2;
        }
        /// <summary>
        /// Returns the vt position, as a double, that stands for each setting's default, or -1 when
        /// Vol has no case here, the default is not in the table, or the table is empty. Register
        /// channels look up a fixed device code instead of a voltage, so the default follows the
        /// code table.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double rVal = -1;

            switch (Vol)
            {
                // 0 and 83 from getDefaultRingMutilper both map to position 0; any other ratio is
                // truncated to int and looked up in RingRatio.
                case (int)SYSTEMINFOR.RING_MULTIPLIER:
                    float mt = 0.0f;
                    mt = getDefaultRingMutilper();

                    if ((int)mt == 0 || (int)mt == 83)
                    {
                        rVal = 0;
                    }
                    else
                    {
                        rVal = vt.RingRatio.IndexOf((int)mt);
                    }

                    break;
                case (int)SYSTEMINFOR.CPU_MULTIPLIER:
                    int defaultVal = 0;
                    int MinVal = 0;

                    // getCPUMaxMinNonTurboRatio fills defaultVal and MinVal; only defaultVal is
                    // used, as the value to find in Multiplier.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref defaultVal, ref MinVal);

                    rVal = vt.Multiplier.IndexOf(defaultVal);
                    break;
                case (int)SYSTEMINFOR.GPU_MULTIPLIER:
                    // The ratio is read from a fixed memory address and looked up in GPURatio; the
                    // VENDOR check passes because SystemInfor returns "1" for VENDOR.
                    if (SystemInfor((int)SYSTEMINFOR.VENDOR) != "")
                    {
                        int i = 0;

                        i = (int)Class_PELRAVELCommService.readMemory(0xFED15998);

                        rVal = Convert.ToDouble(vt.GPURatio.IndexOf(i));
                    }
                    break;
                // buildVolTable1 puts -1 first, so the default resolves to -1 at position 0;
                // 120000 is looked up only for a table without that leading entry. Vol1[0] throws
                // if the table is empty.
                case (int)SYSTEMINFOR.CPU_CORE_VOLTAGE:
                    long volDef = 120000;
                    if (vt.Vol1[0] < 0)
                        volDef = -1;

                    rVal = vt.Vol1.IndexOf(volDef);
                    break;
                // Code 128 is at index 45 of Vol2ToSMBVal, value 105000.
                case (int)SYSTEMINFOR.CPU_AUXILIARY_VOLTAGE:
                    long vol2Def = 128;

                    rVal = vt.Vol2ToSMBVal.IndexOf((int)vol2Def);
                    break;
                // Code 0 is at index 35, value 95000, right after the 35 codes from 163 down to
                // 129.
                case (int)SYSTEMINFOR.CPU_AUXILIARY_VOLTAGE2:
                    long vol3Def = 0;

                    rVal = vt.Vol3ToSMBVal.IndexOf((int)vol3Def);
                    break;
                // Code 0 is at index 40, value 100000.
                case (int)SYSTEMINFOR.CPU_ANALOG_IO_VOLTAGE:
                    long vol4Def = 0;

                    rVal = vt.Vol4ToSMBVal.IndexOf((int)vol4Def);
                    break;
                // Code 0 is at index 60, value 120000.
                case (int)SYSTEMINFOR.IMC_VOLTAGE:
                    long vol5Def = 0;

                    rVal = vt.Vol5ToSMBVal.IndexOf((int)vol5Def);
                    break;
                // Code 0 is at index 60, value 120000; this is also the position setVol starts
                // from if the DRAM register cannot be matched.
                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                    long vol6Def = 0;

                    rVal = vt.Vol6ToSMBVal.IndexOf((int)vol6Def);
                    break;
                // Code 0 is at index 126, value 250000.
                case (int)SYSTEMINFOR.MEMORY_VREF:
                    long refvol1Def = 0;

                    rVal = vt.DDRRefToSMBVal.IndexOf((int)refvol1Def);
                    break;
                // VREF2 and VREF3 share the DDRRef2 codes. Code 128 is the first entry of the
                // upper segment, whose value is half the DRAM value read when the table was built,
                // e.g. index 96 holding 60000 when DRAM was at 120000.
                case (int)SYSTEMINFOR.MEMORY_VREF2:
                case (int)SYSTEMINFOR.MEMORY_VREF3:
                    long refvol2Def = 128;

                    rVal = vt.DDRRef2ToSMBVal.IndexOf((int)refvol2Def);
                    break;
                // Code 0 is at index 40, value 100000.
                case (int)SYSTEMINFOR.MEMORY_VREF4:
                    long refvol4Def = 0;

                    rVal = vt.DDRRef4ToSMBVal.IndexOf((int)refvol4Def);
                    break;
                // Same leading -1 rule as CPU core voltage; 100000 is looked up only when DDRRef5
                // does not start with -1.
                case (int)SYSTEMINFOR.IGPU_VOLTAGE:
                    long refvol5Def = 1 * 100000;
                    if (vt.DDRRef5[0] < 0)
                        refvol5Def = -1;

                    rVal = vt.DDRRef5.IndexOf(refvol5Def);
                    break;
                // Code 0 is at index 40, value 100000.
                case (int)SYSTEMINFOR.PCH_IO_VOLTAGE:
                    long refvol6Def = 0;

                    rVal = vt.DDRRef6ToSMBVal.IndexOf((int)refvol6Def);
                    break;
                // Code 128 is the first entry, index 0, value 100000.
                case (int)SYSTEMINFOR.PCH_1P05_VOLTAGE:
                    long refvol7Def = 128;

                    rVal = vt.DDRRef7ToSMBVal.IndexOf((int)refvol7Def);
                    break;
                // Code 0 is at index 40, value 100000.
                case (int)SYSTEMINFOR.PCH_PLL1_VOLTAGE:
                    long refvol8Def = 0;

                    rVal = vt.DDRRef8ToSMBVal.IndexOf((int)refvol8Def);
                    break;
                // All six offsets report the position of 0 in VolOffset2; every offset table is
                // built with 0 at index 0, so a built table gives position 0.
                case (int)SYSTEMINFOR.CPU_CORE_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.CPU_AUXILIARY_VOLTAGE_OFFSET2:
                case (int)SYSTEMINFOR.CPU_ANALOG_IO_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.IMC_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.MEMORY_VREF_OFFSET:
                    long Offsetdef = 0;

                    rVal = vt.VolOffset2.IndexOf(Offsetdef);
                    break;
            }

            return rVal;
        }

        /// <summary>
        /// Reports whether the table value at pos reaches the channel's upper limit; FSB instead
        /// checks for a value outside its band. Vtype is a TYPE_VOLTAGE value, not SYSTEMINFOR. pos
        /// must be a valid index because List indexing throws outside 0 to Count-1, and an
        /// unmatched Vtype returns false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool rVal = false;

            switch (Vtype)
            {
                // FSB is the only two-sided check: values above 103 or below 97 warn.
                case (int)TYPE_VOLTAGE.FSB:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        rVal = true;
                    break;
                case (int)TYPE_VOLTAGE.CPU_CORE_VOLTAGE:
                    // Example: position 153 holds 136000, which equals the limit, so it warns;
                    // position 152 holds 135500 and does not.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        rVal = true;
                    break;
                case (int)TYPE_VOLTAGE.CPU_AUXILIARY_VOLTAGE:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        rVal = true;
                    break;
                case (int)TYPE_VOLTAGE.CPU_AUXILIARY_VOLTAGE2:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        rVal = true;
                    break;
                case (int)TYPE_VOLTAGE.CPU_ANALOG_IO_VOLTAGE:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        rVal = true;
                    break;
                case (int)TYPE_VOLTAGE.IMC_VOLTAGE:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        rVal = true;
                    break;
                case (int)TYPE_VOLTAGE.DRAM_VOLTAGE:
                    // Position 81 holds 141000 and warns; position 80 holds 140000 and does not.
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        rVal = true;
                    break;
                case (int)TYPE_VOLTAGE.MEMORY_VREF:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        rVal = true;
                    break;
                // VREF2 and VREF3 share DDRRef2 and its 81000 limit; with DRAM at 120000 that
                // limit is position 138.
                case (int)TYPE_VOLTAGE.MEMORY_VREF2:
                case (int)TYPE_VOLTAGE.MEMORY_VREF3:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        rVal = true;
                    break;
                case (int)TYPE_VOLTAGE.MEMORY_VREF4:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        rVal = true;
                    break;
                case (int)TYPE_VOLTAGE.IGPU_VOLTAGE:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        rVal = true;
                    break;
                case (int)TYPE_VOLTAGE.PCH_IO_VOLTAGE:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        rVal = true;
                    break;
                case (int)TYPE_VOLTAGE.PCH_1P05_VOLTAGE:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        rVal = true;
                    break;
                case (int)TYPE_VOLTAGE.PCH_PLL1_VOLTAGE:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        rVal = true;
                    break;
                // Core and auxiliary-2 offsets are both checked against VolOffset2 with the 5000
                // limit, so positions 50 and up warn.
                case (int)TYPE_VOLTAGE.CPU_CORE_VOLTAGE_OFFSET:
                case (int)TYPE_VOLTAGE.CPU_AUXILIARY_VOLTAGE_OFFSET2:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        rVal = true;
                    break;
                // Analog I/O offsets warn from 10000, position 100.
                case (int)TYPE_VOLTAGE.CPU_ANALOG_IO_VOLTAGE_OFFSET:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        rVal = true;
                    break;
                // The last three offsets share VolOffset4 and its 20000 limit, so positions 200
                // and up warn.
                case (int)TYPE_VOLTAGE.IMC_VOLTAGE_OFFSET:
                case (int)TYPE_VOLTAGE.DRAM_VOLTAGE_OFFSET:
                case (int)TYPE_VOLTAGE.MEMORY_VREF_OFFSET:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        rVal = true;
                    break;
            }

            return rVal;
        }
        /// <summary>
        /// Returns through minIndex and maxIndex the range of positions up to the warning limit.
        /// minIndex is 0 except for FSB, and maxIndex is the position of the table value that sorts
        /// first by GetVoltageDiscount against the upper limit, with ties going to the earlier
        /// entry because OrderBy is stable. If that value cannot be found again, maxIndex falls
        /// back to 0 for voltages and to the last position for offsets; an unmatched Vtype leaves
        /// both refs unchanged.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string rVal = "";

            switch (Vtype)
            {
                case (int)TYPE_VOLTAGE.FSB:
                    // FSB uses exact matches for 97 and 103, widening to the first or last
                    // position when either value is missing.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count() - 1;
                    break;
                case (int)TYPE_VOLTAGE.CPU_CORE_VOLTAGE:
                    rVal = vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    int l_nVal = (int)Convert.ToDouble(rVal);

                    if (vt.Vol1.IndexOf(l_nVal) > -1)
                        maxIndex = vt.Vol1.IndexOf(l_nVal);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)TYPE_VOLTAGE.CPU_AUXILIARY_VOLTAGE:
                    // vmaxIndex holds a table value, not a position; the IndexOf below turns it
                    // into one. First throws if Vol2 is empty.
                    int vmaxIndex = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();

                    if (vt.Vol2.IndexOf(vmaxIndex) > -1)
                        maxIndex = vt.Vol2.IndexOf(vmaxIndex);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)TYPE_VOLTAGE.CPU_AUXILIARY_VOLTAGE2:
                    int vmaxIndex2 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();

                    if (vt.Vol3.IndexOf(vmaxIndex2) > -1)
                        maxIndex = vt.Vol3.IndexOf(vmaxIndex2);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)TYPE_VOLTAGE.CPU_ANALOG_IO_VOLTAGE:
                    int vmaxIndex3 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();

                    if (vt.Vol4.IndexOf(vmaxIndex3) > -1)
                        maxIndex = vt.Vol4.IndexOf(vmaxIndex3);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)TYPE_VOLTAGE.IMC_VOLTAGE:
                    int vmaxIndex4 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();

                    if (vt.Vol5.IndexOf(vmaxIndex4) > -1)
                        maxIndex = vt.Vol5.IndexOf(vmaxIndex4);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)TYPE_VOLTAGE.DRAM_VOLTAGE:
                    // If GetVoltageDiscount ranks 141000 itself first, maxIndex becomes 81.
                    int vmaxIndex5 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();

                    if (vt.Vol6.IndexOf(vmaxIndex5) > -1)
                        maxIndex = vt.Vol6.IndexOf(vmaxIndex5);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)TYPE_VOLTAGE.MEMORY_VREF:
                    int vmaxIndex6 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();

                    if (vt.DDRRef.IndexOf(vmaxIndex6) > -1)
                        maxIndex = vt.DDRRef.IndexOf(vmaxIndex6);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)TYPE_VOLTAGE.MEMORY_VREF2:
                case (int)TYPE_VOLTAGE.MEMORY_VREF3:
                    // VREF2 and VREF3 share the DDRRef2 list, which depends on the DRAM value read
                    // when it was built, so this position moves with DRAM.
                    int vmaxIndex7 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();

                    if (vt.DDRRef2.IndexOf(vmaxIndex7) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(vmaxIndex7);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)TYPE_VOLTAGE.MEMORY_VREF4:
                    int vmaxIndex8 = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();

                    if (vt.DDRRef4.IndexOf(vmaxIndex8) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(vmaxIndex8);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)TYPE_VOLTAGE.IGPU_VOLTAGE:
                    int vmaxIndex9 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();

                    if (vt.DDRRef5.IndexOf(vmaxIndex9) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(vmaxIndex9);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)TYPE_VOLTAGE.PCH_IO_VOLTAGE:
                    int vmaxIndex10 = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();

                    if (vt.DDRRef6.IndexOf(vmaxIndex10) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(vmaxIndex10);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)TYPE_VOLTAGE.PCH_1P05_VOLTAGE:
                    int vmaxIndex11 = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();

                    if (vt.DDRRef7.IndexOf(vmaxIndex11) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(vmaxIndex11);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)TYPE_VOLTAGE.PCH_PLL1_VOLTAGE:
                    int vmaxIndex12 = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();

                    if (vt.DDRRef8.IndexOf(vmaxIndex12) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(vmaxIndex12);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)TYPE_VOLTAGE.CPU_CORE_VOLTAGE_OFFSET:
                case (int)TYPE_VOLTAGE.CPU_AUXILIARY_VOLTAGE_OFFSET2:
                    // Both offsets use VolOffset1 and its 5000 limit here; every offset table
                    // holds the same values, so this gives the same position as the VolOffset2
                    // check in IsWarningLevel.
                    int omaxIndex = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();

                    if (vt.VolOffset1.IndexOf(omaxIndex) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(omaxIndex);
                    else
                        maxIndex = vt.VolOffset1.Count -1;

                    minIndex = 0;
                    break;
                case (int)TYPE_VOLTAGE.CPU_ANALOG_IO_VOLTAGE_OFFSET:
                    int omaxIndex2 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();

                    if (vt.VolOffset3.IndexOf(omaxIndex2) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(omaxIndex2);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;

                    minIndex = 0;
                    break;
                case (int)TYPE_VOLTAGE.IMC_VOLTAGE_OFFSET:
                case (int)TYPE_VOLTAGE.DRAM_VOLTAGE_OFFSET:
                case (int)TYPE_VOLTAGE.MEMORY_VREF_OFFSET:
                    // The IMC, DRAM and VREF offsets share VolOffset4 and the 20000 limit,
                    // matching IsWarningLevel.
                    int omaxIndex3 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();

                    if (vt.VolOffset4.IndexOf(omaxIndex3) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(omaxIndex3);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Fills Vol1 with a leading -1 followed by 60000 to 155000 in steps of 500, 192 entries in
        /// all. The loop stops only when buildVol equals rmax exactly, so rmax - rmin must remain a
        /// multiple of 500 or it never ends.
        /// </summary>
        private void buildVolTable1()
        {
            long rmin = 60000;
            long rmax = 155000;
            long buildVol = 0;
            int buildIdx = 0;

            // The -1 at index 0 is the entry getVolDefault picks as the core voltage default, and
            // all real voltages start at index 1.
            vt.Vol1.Add(-1);

            while (true)
            {
                buildVol = rmin + 500 * buildIdx;

                vt.Vol1.Add(buildVol);

                buildIdx++;

                if (buildVol == rmax) break;
            }
        }

        /// <summary>
        /// Builds parallel lists: Vol2ToSMBVal holds device codes and Vol2 holds the value at the
        /// same index. Codes 45 down to 1 give 60000 to 104000 and codes 128 to 223 give 105000 to
        /// 200000, 141 entries at 1000 per code.
        /// </summary>
        private void buildVolTable2()
        {
            for (int buildVol = 45; buildVol >= 1; buildVol--)
            {
                vt.Vol2ToSMBVal.Add(buildVol);
                // Multiplies before dividing, so the step is exactly 1000 per code: code 44 gives
                // 60000 + |(-1 * 44000) / -44| = 61000.
                vt.Vol2.Add(60000 + Math.Abs((buildVol - 45) * 44000 / -44));
            }

            for (int buildVol = 128; buildVol <= 223; buildVol++)
            {
                vt.Vol2ToSMBVal.Add(buildVol);
                // Code 128 gives 105000, code 129 gives 106000 and code 223 gives 200000.
                vt.Vol2.Add(105000 + Math.Abs((buildVol - 128) * 95000 / 95));
            }
        }

        /// <summary>
        /// Codes 163 down to 129 map to 60000 to 94000 and codes 0 to 105 map to 95000 to 200000,
        /// 141 entries. Code 128 is not in the list, which is why getVol reads a 128 as code 0.
        /// </summary>
        private void buildVolTable3()
        {
            for (int buildVol = 163; buildVol >= 129; buildVol--)
            {
                vt.Vol3ToSMBVal.Add(buildVol);
                vt.Vol3.Add(60000 + Math.Abs((buildVol - 163) * 34000 / -34));
            }

            for (int buildVol = 0; buildVol <= 105; buildVol++)
            {
                vt.Vol3ToSMBVal.Add(buildVol);
                vt.Vol3.Add(95000 + Math.Abs((buildVol) * 105000 / 105));
            }
        }

        /// <summary>
        /// Codes 168 down to 129 map to 60000 to 99000 and codes 0 to 100 map to 100000 to 200000,
        /// 141 entries at 1000 per code.
        /// </summary>
        private void buildVolTable4()
        {
            for (int buildVol = 168; buildVol >= 129; buildVol--)
            {
                vt.Vol4ToSMBVal.Add(buildVol);
                vt.Vol4.Add(60000 + Math.Abs((buildVol - 168) * 39000 / -39));
            }

            for (int buildVol = 0; buildVol <= 100; buildVol++)
            {
                vt.Vol4ToSMBVal.Add(buildVol);
                vt.Vol4.Add(100000 + Math.Abs((buildVol) * 100000 / 100));
            }
        }

        /// <summary>
        /// Codes 188 down to 129 map to 60000 to 119000 and codes 0 to 80 map to 120000 to 200000,
        /// 141 entries.
        /// </summary>
        private void buildVolTable5()
        {
            for (int buildVol = 188; buildVol >= 129; buildVol--)
            {
                vt.Vol5ToSMBVal.Add(buildVol);
                vt.Vol5.Add(60000 + Math.Abs((buildVol - 188) * 59000 / -59));
            }

            for (int buildVol = 0; buildVol <= 80; buildVol++)
            {
                vt.Vol5ToSMBVal.Add(buildVol);
                vt.Vol5.Add(120000 + Math.Abs((buildVol) * 80000 / 80));
            }
        }


        /// <summary>
        /// Codes 188 down to 129 map to 60000 to 119000 and codes 0 to 40 map to 120000 to 160000,
        /// 101 entries, so DRAM positions run from 0 to 100. Half of this range, 30000 to 80000,
        /// bounds the base of buildRefVolTable2.
        /// </summary>
        private void buildVolTable6()
        {
            for (int buildVol = 188; buildVol >= 129; buildVol--)
            {
                vt.Vol6ToSMBVal.Add(buildVol);
                vt.Vol6.Add(60000 + Math.Abs((buildVol - 188) * 59000 / -59));
            }

            for (int buildVol = 0; buildVol <= 40; buildVol++)
            {
                vt.Vol6ToSMBVal.Add(buildVol);
                vt.Vol6.Add(120000 + Math.Abs((buildVol) * 40000 / 40));
            }
        }

        /// <summary>
        /// Each offset table maps code n to value n * 100 for n from 0 to 990, 991 entries, so
        /// position, code and value divided by 100 are the same number; position 50 is 5000.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int buildVol = 0; buildVol <= 990; buildVol++)
            {
                vt.VolOffset1ToSMBVal.Add(buildVol);
                vt.VolOffset1.Add(buildVol * 100);
            }
        }

        /// <summary>
        /// Same layout; VolOffset2 is also the list getVolDefault uses for every offset default and
        /// IsWarningLevel uses for the core and auxiliary-2 offsets.
        /// </summary>
        private void buildVolOffsetTable2()
        {
            for (int buildVol = 0; buildVol <= 990; buildVol++)
            {
                vt.VolOffset2ToSMBVal.Add(buildVol);
                vt.VolOffset2.Add(buildVol * 100);
            }
        }

        /// <summary>
        /// Same layout, for the analog I/O offset that getVolOffset and setVolOffset address as
        /// channel 1.
        /// </summary>
        private void buildVolOffsetTable3()
        {
            for (int buildVol = 0; buildVol <= 990; buildVol++)
            {
                vt.VolOffset3ToSMBVal.Add(buildVol);
                vt.VolOffset3.Add(buildVol * 100);
            }
        }

        /// <summary>
        /// Same layout; VolOffset4 also backs the DRAM and VREF offset checks in IsWarningLevel and
        /// getWarningLevel.
        /// </summary>
        private void buildVolOffsetTable4()
        {
            for (int buildVol = 0; buildVol <= 990; buildVol++)
            {
                vt.VolOffset4ToSMBVal.Add(buildVol);
                vt.VolOffset4.Add(buildVol * 100);
            }
        }

        /// <summary>
        /// Same layout, for the DRAM offset, channel 4 in getVolOffset and setVolOffset.
        /// </summary>
        private void buildVolOffsetTable5()
        {
            for (int buildVol = 0; buildVol <= 990; buildVol++)
            {
                vt.VolOffset5ToSMBVal.Add(buildVol);
                vt.VolOffset5.Add(buildVol * 100);
            }
        }

        /// <summary>
        /// Same layout, for the memory VREF offset, channel 5 in getVolOffset and setVolOffset.
        /// </summary>
        private void buildVolOffsetTable6()
        {
            for (int buildVol = 0; buildVol <= 990; buildVol++)
            {
                vt.VolOffset6ToSMBVal.Add(buildVol);
                vt.VolOffset6.Add(buildVol * 100);
            }
        }

        /// <summary>
        /// Fills the vt list for one SYSTEMINFOR item. Voltage and offset tables are built only
        /// when SystemInfor names the item, so unsupported channels keep empty lists. The ratio
        /// builders run only while their list is empty, but the voltage builders append, so a
        /// second call for a voltage item would add duplicate entries, except buildRefVolTable2,
        /// which clears first.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPU_MULTIPLIER:
                    // The CPU helpers fill the ratio lists through ref; the empty check makes a
                    // repeated call leave an existing table alone.
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.RING_MULTIPLIER:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.CPU_MULTIPLIER:
                    if (vt.Multiplier.Count == 0)
                    {
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    }
                    break;
                case (int)SYSTEMINFOR.FSB:
                    // FSB has no empty check and calls the builder every time.
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.CPU_CORE_VOLTAGE:
                    // For this board SystemInfor names CPU core and IGPU voltage only when sMB
                    // contains "Z1", names DRAM and PCH 1.05 V always, and returns empty for the
                    // other voltage and offset items, so only those tables are built.
                    if (SystemInfor((int)SYSTEMINFOR.CPU_CORE_VOLTAGE) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.CPU_AUXILIARY_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_AUXILIARY_VOLTAGE) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.CPU_AUXILIARY_VOLTAGE2:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_AUXILIARY_VOLTAGE2) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.CPU_ANALOG_IO_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_ANALOG_IO_VOLTAGE) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.IMC_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.IMC_VOLTAGE) != "")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE) != "")
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.MEMORY_VREF:
                    if (SystemInfor((int)SYSTEMINFOR.MEMORY_VREF) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.MEMORY_VREF2:
                    if (SystemInfor((int)SYSTEMINFOR.MEMORY_VREF2) != "")
                        buildRefVolTable2();
                    break;
                case (int)SYSTEMINFOR.MEMORY_VREF3:
                    if (SystemInfor((int)SYSTEMINFOR.MEMORY_VREF3) != "")
                        buildRefVolTable3();
                    break;
                case (int)SYSTEMINFOR.MEMORY_VREF4:
                    if (SystemInfor((int)SYSTEMINFOR.MEMORY_VREF4) != "")
                        buildRefVolTable4();
                    break;
                case (int)SYSTEMINFOR.IGPU_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.IGPU_VOLTAGE) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.PCH_IO_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_IO_VOLTAGE) != "")
                        buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.PCH_1P05_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_1P05_VOLTAGE) != "")
                        buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.PCH_PLL1_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_PLL1_VOLTAGE) != "")
                        buildRefVolTable8();
                    break;
                case (int)SYSTEMINFOR.CPU_CORE_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_CORE_VOLTAGE_OFFSET) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.CPU_AUXILIARY_VOLTAGE_OFFSET2:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_AUXILIARY_VOLTAGE_OFFSET2) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.CPU_ANALOG_IO_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_ANALOG_IO_VOLTAGE_OFFSET) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.IMC_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.IMC_VOLTAGE_OFFSET) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE_OFFSET) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.MEMORY_VREF_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.MEMORY_VREF_OFFSET) != "")
                        buildVolOffsetTable6();
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN_THRESHOLD:
                    string ret;
                    // Adds 50 labels, from 100 rpm to 5000 rpm in steps of 100.
                    for (int i = 1; i <= 50; i++)
                    {
                        ret = (i * 100) + " rpm";
                        csFanThreshold.Add(ret);
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_FAN_CONTROL:
                case (int)SYSTEMINFOR.CPU_FAN_CONTROL2:
                    // Both CPU fan items share this case and the csFanCtl list, so building both
                    // adds the four percentage labels twice.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                // These items have no table to build.
                case (int)SYSTEMINFOR.VENDOR:
                    break;
                case (int)SYSTEMINFOR.PRODUCTNAME:
                    break;
                case (int)SYSTEMINFOR.DDR_VREF:
                    break;
                case (int)SYSTEMINFOR.CHID:
                    break;
                case (int)SYSTEMINFOR.OS64Bit:
                    break;

            }
        }

        /// <summary>
        /// Codes 254 down to 129 give 124000 to 249000 and codes 0 to 127 give 250000 to 377000,
        /// 254 entries at 1000 per code.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int buildVol = 254; buildVol >= 129; buildVol--)
            {
                vt.DDRRefToSMBVal.Add(buildVol);
                vt.DDRRef.Add(124000 + Math.Abs((buildVol - 254) * 125000 / -125));
            }

            for (int buildVol = 0; buildVol <= 127; buildVol++)
            {
                vt.DDRRefToSMBVal.Add(buildVol);
                vt.DDRRef.Add(250000 + Math.Abs((buildVol) * 127000 / 127));
            }
        }

        /// <summary>
        /// Builds the VREF2 table relative to the live DRAM setting: half the DRAM value becomes
        /// nVal, or 60000 when the DRAM register is not in the table. The lower segment runs from
        /// 12000 to nVal - 500 in steps of 500 with codes maxDig down to 1, and the upper one from
        /// nVal to 123500 with codes from 128. At DRAM 120000, codes 96 to 1 give 12000 to 59500
        /// and codes 128 to 255 give 60000 to 123500, with 255 clamped to 254.
        /// </summary>
        private void buildRefVolTable2()
        {
            int base_nVal = 0;

            // Reads the DRAM register with hardware access; vt.Vol6 must already be filled, since
            // the position read here indexes it.
            getVol((int)SYSTEMINFOR.DRAM_VOLTAGE, ref base_nVal, true);
            long nVal = base_nVal >= 0 ? vt.Vol6[base_nVal] / 2 : 60000;
            long rmin = 1;
            long rmax = nVal - 500;
            long rmid = 128;
            long rmidMax = nVal;

            // Clearing first means a repeated call replaces the table rather than appending to it.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // With Vol6 limited to 60000 to 160000, nVal lies between 30000 and 80000, so maxDig
            // lies between 36 and 136 and neither divisor in the two loops reaches zero.
            int maxDig = ((int)((rmax - 12000) / 500)) + 1;
            for (int buildVol = maxDig; buildVol >= rmin; buildVol--)
            {
                // Codes above 127 are clamped to 127, so when maxDig exceeds 127 the leading
                // entries share code 127 and a later IndexOf finds only the first of them.
                vt.DDRRef2ToSMBVal.Add(buildVol > 127 ? 127 : buildVol);
                // Multiplies before dividing; nVal comes from a 1000-step DRAM value halved, so
                // rmax - 12000 is a multiple of 500 and each step is exactly 500.
                vt.DDRRef2.Add(12000 + Math.Abs((buildVol - maxDig) * (rmax - 12000) / (rmin - maxDig)));
            }

            // midDig is the code reached after stepping 500 per code from nVal up to 123500; at
            // nVal 30000 it is 315, and codes above 254 are written as 254.
            int midDig = (int)((123500 - rmidMax) / 500 + rmid);

            for (int buildVol = (int)rmid; buildVol <= midDig; buildVol++)
            {
                vt.DDRRef2ToSMBVal.Add(buildVol > 254 ? 254 : buildVol);
                vt.DDRRef2.Add(rmidMax + Math.Abs((buildVol - rmid) * (123500 - rmidMax) / (midDig - rmid)));
            }
        }

        /// <summary>
        /// Fixed version of the same shape as buildRefVolTable2 at DRAM 120000: codes 96 down to 1
        /// give 12000 to 59500 and codes 128 to 255 give 60000 to 123500, each 500 apart.
        /// </summary>
        private void buildRefVolTable3()
        {
            for (int buildVol = 96; buildVol >= 1; buildVol--)
            {
                vt.DDRRef3ToSMBVal.Add(buildVol);
                vt.DDRRef3.Add(12000 + Math.Abs((buildVol - 96) * 47500 / -95));
            }

            for (int buildVol = 128; buildVol <= 255; buildVol++)
            {
                vt.DDRRef3ToSMBVal.Add(buildVol);
                vt.DDRRef3.Add(60000 + Math.Abs((buildVol - 128) * 63500 / 127));
            }
        }
        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000 and codes 0 to 100 give 100000 to 200000, 141
        /// entries.
        /// </summary>
        private void buildRefVolTable4()
        {
            for (int buildVol = 168; buildVol >= 129; buildVol--)
            {
                vt.DDRRef4ToSMBVal.Add(buildVol);
                vt.DDRRef4.Add(60000 + Math.Abs((buildVol - 168) * 39000 / -39));
            }

            for (int buildVol = 0; buildVol <= 100; buildVol++)
            {
                vt.DDRRef4ToSMBVal.Add(buildVol);
                vt.DDRRef4.Add(100000 + Math.Abs((buildVol) * 100000 / 100));
            }
        }

        /// <summary>
        /// Same grid as Vol1: -1 followed by 60000 to 155000 in steps of 500, 192 entries. The
        /// exact-equality stop needs rmax - rmin to stay a multiple of 500.
        /// </summary>
        private void buildRefVolTable5()
        {
            long rmin = 60000;
            long rmax = 155000;
            long buildVol = 0;
            int buildIdx = 0;

            vt.DDRRef5.Add(-1);

            while (true)
            {
                buildVol = rmin + 500 * buildIdx;

                vt.DDRRef5.Add(buildVol);

                buildIdx++;

                if (buildVol == rmax) break;
            }
        }

        /// <summary>
        /// Same codes and values as buildRefVolTable4.
        /// </summary>
        private void buildRefVolTable6()
        {
            for (int buildVol = 168; buildVol >= 129; buildVol--)
            {
                vt.DDRRef6ToSMBVal.Add(buildVol);
                vt.DDRRef6.Add(60000 + Math.Abs((buildVol - 168) * 39000 / -39));
            }

            for (int buildVol = 0; buildVol <= 100; buildVol++)
            {
                vt.DDRRef6ToSMBVal.Add(buildVol);
                vt.DDRRef6.Add(100000 + Math.Abs((buildVol) * 100000 / 100));
            }
        }
        /// <summary>
        /// A single segment: codes 128 to 148 give 100000 to 120000, 21 entries, and code 128 is
        /// written to the device as 0.
        /// </summary>
        private void buildRefVolTable7()
        {
            for (int buildVol = 128; buildVol <= 148; buildVol++)
            {
                vt.DDRRef7ToSMBVal.Add(buildVol);
                vt.DDRRef7.Add(100000 + Math.Abs((buildVol - 128) * 20000 / 20));
            }
        }

        /// <summary>
        /// Same codes and values as buildRefVolTable4 and buildRefVolTable6.
        /// </summary>
        private void buildRefVolTable8()
        {
            for (int buildVol = 168; buildVol >= 129; buildVol--)
            {
                vt.DDRRef8ToSMBVal.Add(buildVol);
                vt.DDRRef8.Add(60000 + Math.Abs((buildVol - 168) * 39000 / -39));
            }

            for (int buildVol = 0; buildVol <= 100; buildVol++)
            {
                vt.DDRRef8ToSMBVal.Add(buildVol);
                vt.DDRRef8.Add(100000 + Math.Abs((buildVol) * 100000 / 100));
            }
        }

        /// <summary>
        /// Writes the setting at vt position pos to hardware. Register channels write that
        /// position's device code, with code 128 sent as 0 to match the read-side mapping in
        /// getVol, and pos must be valid for that channel's table or the List indexer throws. Items
        /// whose SystemInfor string is empty are skipped, except that the memory VREF cases set the
        /// GPIO output first either way.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                // Sends the ratio value at pos, not the position.
                case (int)SYSTEMINFOR.RING_MULTIPLIER:
                    if (SystemInfor((int)SYSTEMINFOR.RING_MULTIPLIER) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)SYSTEMINFOR.CPU_CORE_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_CORE_VOLTAGE) != "")
                    {
                        if (bSupportISL)
                        {
                            // The regulator receives the table value itself, so position 121 sends
                            // 120000.
                            isl95858.setVolReg((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)vt.Vol1[pos], (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                        }
                        else
                        {
                            // Without the regulator the same value goes to setVol1 and setRingVol,
                            // and storing "on" makes later getVol calls use getVCoreOffset instead
                            // of the BIOS value.
                            setVol1((int)vt.Vol1[pos]);
                            setRingVol((int)vt.Vol1[pos]);
                            read_INI.IniWriteValue("VOL", "CPU", "on");
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_AUXILIARY_VOLTAGE:
                    // Position 45 holds code 128, so 0 is written; position 46 writes 129.
                    if (SystemInfor((int)SYSTEMINFOR.CPU_AUXILIARY_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, (vt.Vol2ToSMBVal[pos] == 128 ? (int)0 : vt.Vol2ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.CPU_AUXILIARY_VOLTAGE2:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_AUXILIARY_VOLTAGE2) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, (vt.Vol3ToSMBVal[pos] == 128 ? (int)0 : vt.Vol3ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.CPU_ANALOG_IO_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_ANALOG_IO_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, (vt.Vol4ToSMBVal[pos] == 128 ? (int)0 : vt.Vol4ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.IMC_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.IMC_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, (vt.Vol5ToSMBVal[pos] == 128 ? (int)0 : vt.Vol5ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE) != "")
                    {
                        int base_nVal = 0;

                        // getVol with bHWAction true also refreshes m_Vol6 when the register
                        // matches a table entry.
                        getVol(Vol, ref base_nVal, true);

                        // Moves the DRAM regulator at most 5 table steps (50 mV) per write,
                        // starting from the current register position and ending on pos. For
                        // example, going from index 60 (1.20 V) to 72 writes 65, 70 and then 72.
                        // When the current register is not in the table, base_nVal is -1 and
                        // pos is written directly.
                        if (base_nVal < 0)
                            base_nVal = pos;

                        if (pos >= base_nVal)
                        {
                            while (true)
                            {
                                // Each pass moves at most five positions toward pos and writes
                                // that position's code; the loop ends only on reaching pos, so pos
                                // must be a valid index.
                                base_nVal = pos > base_nVal + 5 ? base_nVal + 5 : pos;
                                Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (vt.Vol6ToSMBVal[base_nVal] == 128 ? (int)0 : vt.Vol6ToSMBVal[base_nVal]));

                                if (pos == base_nVal)
                                    break;
                            }
                        }
                        else
                        {
                            // Mirror of the upward loop: going from 72 down to 60 writes 67, 62
                            // and then 60.
                            while (true)
                            {
                                base_nVal = pos < base_nVal - 5 ? base_nVal - 5 : pos;
                                Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (vt.Vol6ToSMBVal[base_nVal] == 128 ? (int)0 : vt.Vol6ToSMBVal[base_nVal]));

                                if (pos == base_nVal)
                                    break;
                            }
                        }


                    }
                    break;
                case (int)SYSTEMINFOR.MEMORY_VREF:
                    // hw_setOutputGPIO runs before the SystemInfor check, so it happens even when
                    // the VREF write is skipped.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x1, 0x3, 0x0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.MEMORY_VREF) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, (vt.DDRRefToSMBVal[pos] == 128 ? (int)0 : vt.DDRRefToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.MEMORY_VREF2:
                    // Same GPIO step as MEMORY_VREF, then the DDRRef2 code for pos; this table's
                    // code 128 is the entry whose value equals half the DRAM value.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x1, 0x3, 0x0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.MEMORY_VREF2) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, (vt.DDRRef2ToSMBVal[pos] == 128 ? (int)0 : vt.DDRRef2ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.MEMORY_VREF3:
                    // VREF3 writes a DDRRef2 code, matching the lists getVol uses to read it back.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x1, 0x3, 0x0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.MEMORY_VREF3) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, (vt.DDRRef2ToSMBVal[pos] == 128 ? (int)0 : vt.DDRRef2ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.MEMORY_VREF4:
                    // Position 40 holds code 0 (100000); position 0 writes 168.
                    if (SystemInfor((int)SYSTEMINFOR.MEMORY_VREF4) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, (vt.DDRRef4ToSMBVal[pos] == 128 ? (int)0 : vt.DDRRef4ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.IGPU_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.IGPU_VOLTAGE) != "")
                    {
                        if (bSupportISL)
                        {
                            // With the regulator, the DDRRef5 value is sent, so position 81 sends
                            // 100000.
                            isl95858.setVolReg((byte)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (int)vt.DDRRef5[pos], (int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT);
                        }
                        else
                        {
                            // Without the regulator, setGTVol gets the value, and "on" under
                            // VOL/GPU makes later getVol calls use getGTOffset.
                            setGTVol((int)vt.DDRRef5[pos]);
                            read_INI.IniWriteValue("VOL", "GPU", "on");
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.PCH_IO_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_IO_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, (vt.DDRRef6ToSMBVal[pos] == 128 ? (int)0 : vt.DDRRef6ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.PCH_1P05_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_1P05_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, (vt.DDRRef7ToSMBVal[pos] == 128 ? (int)0 : vt.DDRRef7ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.PCH_PLL1_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_PLL1_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, (vt.DDRRef8ToSMBVal[pos] == 128 ? (int)0 : vt.DDRRef8ToSMBVal[pos]));
                    break;
                case (int)SYSTEMINFOR.CPU_CORE_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_CORE_VOLTAGE_OFFSET) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.CPU_AUXILIARY_VOLTAGE_OFFSET2:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_AUXILIARY_VOLTAGE_OFFSET2) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.CPU_ANALOG_IO_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_ANALOG_IO_VOLTAGE_OFFSET) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.IMC_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.IMC_VOLTAGE_OFFSET) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE_OFFSET) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.MEMORY_VREF_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.MEMORY_VREF_OFFSET) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }
        /// <summary>
        /// Returns a label or flag for each item, and an empty string means the item is not offered
        /// on this board; buildTable, getVol and setVol treat a non-empty value as permission to
        /// build tables and touch hardware. Some answers are fixed strings, some depend on sMB
        /// containing "Z1", and the firmware flags are read from hardware on every call. Items
        /// without a case return an empty string.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string rVal = "";

            byte tmp;

            switch (info)
            {
                // Fixed vendor and chip names for this board, returned for every sMB value.
                case (int)SYSTEMINFOR.MANUFACTURER:
                    rVal = "Intel";
                    break;
                case (int)SYSTEMINFOR.BASE_BOARD_MANUFACTURER:
                    rVal = sMB;
                    break;
                case (int)SYSTEMINFOR.MB_MANUFACTURER:
                    rVal = "Intel";
                    break;
                case (int)SYSTEMINFOR.MB_PRODUCT:
                    rVal = sMB;
                    break;
                case (int)SYSTEMINFOR.HW_VENDOR:
                    rVal = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.HW_CHIP:
                    rVal = "NCT5563D";
                    break;
                case (int)SYSTEMINFOR.RING_MULTIPLIER:
                    // Empty when CPU.LockMailBox() returns true; otherwise non-empty only if the
                    // last Multiplier entry equals 83f. Multiplier must already be filled, because
                    // Count - 1 is -1 on an empty list and the indexer throws.
                    rVal = this.CPU.LockMailBox() ? "" :
                        vt.Multiplier[vt.Multiplier.Count - 1].Equals(83f) ? "Ring Ratio" : "";
                    break;
                case (int)SYSTEMINFOR.CPU_MULTIPLIER:
                    rVal = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.VENDOR:
                    rVal = "1";
                    break;
                case (int)SYSTEMINFOR.PRODUCTNAME:
                    rVal = "1";
                    break;
                case (int)SYSTEMINFOR.FSB:
                    break;
                case (int)SYSTEMINFOR.ENHANCE_ONLINESERVICE:
                    rVal = "1";
                    break;
                case (int)SYSTEMINFOR.LIMIT_CTRL:
                    rVal = "1";
                    break;
                case (int)SYSTEMINFOR.CPU_CORE_VOLTAGE:
                    // CPU core voltage, IGPU voltage and ONLINESERVICE are offered only when sMB
                    // contains "Z1"; otherwise their tables stay empty and getVol returns cached
                    // values for them.
                    rVal = sMB.Contains("Z1") ? "CPU Core voltage" : "";
                    break;
                // An empty string for this item keeps buildTable, getVol and setVol away from the
                // channel.
                case (int)SYSTEMINFOR.CPU_AUXILIARY_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.CPU_AUXILIARY_VOLTAGE2:
                    break;
                case (int)SYSTEMINFOR.CPU_ANALOG_IO_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.IMC_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                    // DRAM voltage always returns a label, so its table is always built and its
                    // register is read and written.
                    rVal = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.DDR_VREF:
                    rVal = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.MEMORY_VREF:
                    break;
                case (int)SYSTEMINFOR.MEMORY_VREF2:
                    break;
                case (int)SYSTEMINFOR.MEMORY_VREF3:
                    break;
                case (int)SYSTEMINFOR.MEMORY_VREF4:
                    break;
                case (int)SYSTEMINFOR.IGPU_VOLTAGE:
                    rVal = sMB.Contains("Z1") ? "GT voltage" : "";
                    break;
                case (int)SYSTEMINFOR.PCH_IO_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.PCH_1P05_VOLTAGE:
                    // Always named, so the 21-entry PCH 1.05 V table is built and used.
                    rVal = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.PCH_PLL1_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.CPU_CORE_VOLTAGE_OFFSET:
                    break;
                case (int)SYSTEMINFOR.CPU_AUXILIARY_VOLTAGE_OFFSET2:
                    break;
                case (int)SYSTEMINFOR.CPU_ANALOG_IO_VOLTAGE_OFFSET:
                    break;
                case (int)SYSTEMINFOR.IMC_VOLTAGE_OFFSET:
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_OFFSET:
                    break;
                case (int)SYSTEMINFOR.MEMORY_VREF_OFFSET:
                    break;
                case (int)SYSTEMINFOR.CPU_CORE_VOLTAGE_MONITOR:
                    break;
                case (int)SYSTEMINFOR.CPU_AUXILIARY_VOLTAGE_MONITOR:
                    break;
                case (int)SYSTEMINFOR.CPU_AUXILIARY_VOLTAGE2_MONITOR:
                    break;
                case (int)SYSTEMINFOR.CPU_ANALOG_IO_VOLTAGE_MONITOR:
                    break;
                case (int)SYSTEMINFOR.IMC_VOLTAGE_MONITOR:
                    break;
                case (int)SYSTEMINFOR.DDR_VOLTAGE_MONITOR:
                    break;
                case (int)SYSTEMINFOR.PCH_1P05V_MONITOR:
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN_THRESHOLD:
                    break;
                case (int)SYSTEMINFOR.CPU_FAN_CONTROL:
                    rVal = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.CPU_FAN_CONTROL2:
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN_CONTROL:
                    rVal = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN_CONTROL2:
                    break;
                case (int)SYSTEMINFOR.SYSTEM_FAN_CONTROL3:
                    break;
                case (int)SYSTEMINFOR.EXTREME_INFO:
                    rVal = "1";
                    break;
                case (int)SYSTEMINFOR.ONLINESERVICE:
                    rVal = sMB.Contains("Z1") ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.ON_LED:
                    rVal = "1";
                    break;
                case (int)SYSTEMINFOR.ALC1220:
                    rVal = "Realtek";
                    break;
                case (int)SYSTEMINFOR.CPU_STRING:
                    rVal = "CPU";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_STRING:
                    rVal = "System";
                    break;
                case (int)SYSTEMINFOR.GRAPHICS_STRING:
                    rVal = "";
                    break;
                case (int)SYSTEMINFOR.FAN_CONTROL_BTN:
                    break;
                case (int)SYSTEMINFOR.SOUND_CARD:
                    rVal = "Realtek";
                    break;
                case (int)SYSTEMINFOR.FIRMWARE_CODE:

                    // Bit 7 of the byte from get_NewBios decides the result: 0x80 to 0xFF give "1"
                    // and 0x00 to 0x7F give an empty string.
                    tmp = System.Convert.ToByte(Class_PELRAVELCommService.get_NewBios());

                    rVal = (tmp >> 7) == 1 ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.OPEN_FIRMWARE:

                    tmp = System.Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());

                    // Masks bit 6 before shifting, so only that bit decides the result: 0x45 gives
                    // "1" and 0x3F gives an empty string.
                    tmp = (byte)(tmp & 0x40);

                    rVal = (tmp >> 6) == 1 ? "1" : "";

                    break;
            }

            return rVal;
        }
        /// <summary>
        /// Voltage kinds for IsWarningLevel and getWarningLevel, numbered from 10500000 upward in
        /// declaration order, so FSB is 10500017 and CPU_CORE_VOLTAGE is 10500018. Inserting or
        /// reordering members shifts every later number, and with it the Vtype values callers pass
        /// in.
        /// </summary>
        public enum TYPE_VOLTAGE
        {
            CPU_ANALOG_IO_VOLTAGE = 10500000,
            IMC_VOLTAGE,
            DRAM_VOLTAGE,
            MEMORY_VREF,
            MEMORY_VREF2,
            MEMORY_VREF3,
            MEMORY_VREF4,
            IGPU_VOLTAGE,
            PCH_IO_VOLTAGE,
            PCH_1P05_VOLTAGE,
            PCH_PLL1_VOLTAGE,
            CPU_CORE_VOLTAGE_OFFSET,
            CPU_AUXILIARY_VOLTAGE_OFFSET2,
            CPU_ANALOG_IO_VOLTAGE_OFFSET,
            IMC_VOLTAGE_OFFSET,
            DRAM_VOLTAGE_OFFSET,
            MEMORY_VREF_OFFSET,
            FSB,
            CPU_CORE_VOLTAGE,
            CPU_AUXILIARY_VOLTAGE,
            CPU_AUXILIARY_VOLTAGE2
        }
    }
}
