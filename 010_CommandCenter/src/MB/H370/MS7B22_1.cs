/*
 * Drives a board's tunable and monitored items, keyed by integer opcode, through SMB register
 * access, BIOS setting lookups, an INI file and sensor reads. The constructor runs buildTable for
 * opcodes 0 to 31 in parallel. Most voltage tables pair a ...ToSMBVal list of register codes with
 * a list of values in 1/100000 units of getVol's result, so one position links a code to its
 * value. getVol reads the live setting and reports that position through pos1, and setVol writes
 * back whatever a position maps to. SystemInfor returns an empty string for items the board lacks,
 * and most branches check it first.
 */
using CommandCenter.Class;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace CommandCenter.MB.H370
{
    /// <summary>
    /// Keeps no state of its own. The lookup lists live in the inherited vt object, and the last
    /// readings live in inherited fields such as m_Vol1 and m_RefVol5. getVol refreshes those
    /// fields only when bHWAction is true and otherwise returns them as they stand.
    /// </summary>
    class MS7B22_1:Mainboard
    {
        /// <summary>
        /// SMB device addresses, passed as ints to ByteRead and ByteWrite; the register within each
        /// device is given separately at each call. Several members share a value, which a C# enum
        /// permits. Code here uses them only through int casts, so two names with one value reach
        /// the same device.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS {
            CLOCK_GEN =0xD2,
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
        /// Limits in the same units as the matching vt tables. IsWarningLevel flags a table value
        /// at or above an _Upper member, and getWarningLevel ranks each table against that member
        /// with GetVoltageDiscount. The FSB pair is compared with vt.FSB entries directly and is
        /// the only pair checked at both ends.
        /// </summary>
        private enum VOLTAGE_THRESHOLD {
            FSB_Upper = 103,
            FSB_Lower = 97,

            /// <summary>
            /// Dividing by 100000 gives 1.36. In Vol1, index i from 1 holds 60000 + 500 × (i − 1),
            /// so 136000 sits at index 153, and IsWarningLevel flags CPU V positions 153 and above.
            /// Index 0, which holds −1, never warns.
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

            Vol6_Upper = 146000,
            Vol6_Lower = 0,

            /// <summary>
            /// In DDRRef, 250000 sits at index 126 and each later index adds 1000, so 281000 is
            /// index 157, and DRAM CHA REF positions from 157 up count as warnings.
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
            /// Offset tables hold x × 100 at index x, so 5000 is index 50, 10000 is index 100 and
            /// 20000 is index 200.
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
        /// Takes no arguments. Once it returns, buildTable has run for every index 0 to 31, so the
        /// other methods can index the vt lists that were built. An exception in any builder
        /// surfaces from the constructor as an AggregateException.
        /// </summary>
        public MS7B22_1()
        {
            // Opens the INI-style settings file under MOTHERBOARD_VARIABLE.strWindir. getVol reads
            // its VOL section to decide whether to consult the BIOS, and setVol writes the CPU and
            // GPU flags there.
            read_INI = new CommandCenter.Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");
            // Logs the loop index under its SYSTEMINFOR name, then builds that index's table. The
            // cast only shapes the log text; buildTable matches the same number against OPCODE
            // values.
            Action<int> buildActoin = delegate(int i ){
                     Class_LogMessage.WriteLog(string.Format(@"Motherboard check table : {0}", ((Mainboard.SYSTEMINFOR)i).ToString()), false);
                     buildTable(i);
                 };
            // Parallel.For blocks until all 32 iterations finish, but runs them in no fixed order
            // and possibly on several threads. Opcodes whose numeric value lies outside 0 to 31
            // never get a table here. The returned loop result is not inspected.
            var result = Parallel.For(0, 32, buildActoin);
        }
        /// <summary>
        /// Returns the value of opcode Vol divided by 100000 and, through pos1, its position in the
        /// matching vt table. With bHWAction true and the item supported, the value is re-read from
        /// a BIOS setting, an SMB register or a sensor, and most cases cache it in an m_ field.
        /// Otherwise the cached value comes back (0 for the ring item) and pos1 stays 0. An opcode
        /// with no case returns 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float factor = 0;
            byte vol;
            // value is a scratch list passed by reference to every BIOS lookup in this call, and
            // isVoltageEnable carries each lookup's enabled flag into the test that follows it.
            System.Collections.Generic.List<string> value = new System.Collections.Generic.List<string>();
            string tmpValue = "";
            bool isVoltageEnable = false;

            // Every path that skips the hardware read therefore reports position 0, while a failed
            // table lookup leaves −1 from IndexOf.
            pos1 = 0;
            switch (Vol)
            {
                case (int)Mainboard.OPCODE.VDDQ_RINGVOLT:  //RING V
                    // The ring setting comes from the INI value VOL/Ring when that value is not
                    // blank. Only a blank value falls back to the BIOS Ring Ratio setting. A
                    // disabled or unparsable BIOS value becomes −1, which IndexOf then looks up
                    // like any other ratio.
                    if (bHWAction == true && SystemInfor((int)Mainboard.OPCODE.VDDQ_RINGVOLT) != "")
                    {

                        tmpValue = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(tmpValue))
                        {
                            tmpValue = Class_MSIBIOSDataService.GetBIOS(ref value, "Ring Ratio", ref isVoltageEnable);
                            if (isVoltageEnable == true)
                            {
                                try
                                {
                                    // Any exception while parsing the BIOS string is swallowed and
                                    // treated the same as a disabled setting, giving −1.
                                    factor = Class_LogMessage.StringToInt(tmpValue);
                                }
                                catch (Exception)
                                {
                                    factor = -1;
                                }

                            }
                            else
                            {
                                factor = -1;
                            }
                        }
                        else
                        {
                            // Convert.ToInt16 throws FormatException on a non-numeric INI value
                            // and OverflowException outside −32768 to 32767. Neither is caught
                            // here, so the exception leaves getVol.
                            factor = Convert.ToInt16(tmpValue);
                        }
                        pos1 = vt.RingRatio.IndexOf(factor);
                    }

                    // For the ring item the returned float is the position itself divided by
                    // 100000, for example 0.00012 for index 12. Callers therefore use pos1 rather
                    // than the value.
                    factor = (float)pos1;
                    break;
                case 6:  //CPU V      
                    // When the INI flag VOL/CPU is "on", which setVol writes after changing this
                    // voltage, the BIOS is skipped and getVCoreOffset supplies the value.
                    // Otherwise a positive BIOS value is scaled by 100. Anything else, whether
                    // disabled, unparsable, zero or negative, falls back to getVCoreOffset.
                    if (bHWAction == true && SystemInfor((int)Mainboard.OPCODE.CPUCORE_V) != "")
                    {

                        if (read_INI.IniReadValue("VOL", "CPU").Equals("on") == false)
                        {
                            tmpValue = Class_MSIBIOSDataService.GetBIOS(ref value, "CPU Core Voltage", ref isVoltageEnable);
                            // If the first lookup reports the setting disabled, a second lookup
                            // through GetBIOSC under the Overclocking group is tried, and it
                            // updates the same isVoltageEnable flag.
                            if (isVoltageEnable == false) tmpValue = Class_MSIBIOSDataService.GetBIOSC(ref value, "CPU Core Voltage ", "Overclocking", ref isVoltageEnable);
                            if (isVoltageEnable == true)
                            {
                                try
                                {
                                    int coreValue = (int)Class_LogMessage.StringToInt(tmpValue);
                                    // A BIOS value of 1250 becomes 125000, which Vol1 holds at
                                    // index 131, and the method would return 1.25.
                                    m_Vol1 = coreValue > 0 ? coreValue * 100 : getVCoreOffset();
                                }
                                catch (Exception)
                                {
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

                        // Picks the entry that GetVoltageDiscount ranks lowest against m_Vol1.
                        // OrderBy is stable, so ties keep table order, and IndexOf returns the
                        // first position holding that entry. An empty Vol1 makes First throw
                        // InvalidOperationException, so this branch needs buildVolTable1 to have
                        // run.
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        // Snaps the cached value to the chosen table entry, so later calls without
                        // a hardware read return a value that has a position.
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];

                    }
                    factor = m_Vol1;
                    break;
                case (int)Mainboard.OPCODE.VDDQ_SAVOLT:  //SA V
                    // Register-backed items follow one pattern: read the register, fold one alias
                    // code onto the code the table stores, and find that code in the ...ToSMBVal
                    // list. If it is found, the value at the same position in the value list is
                    // cached. A code absent from the table leaves pos1 at −1 and keeps the old
                    // cached value.
                    if (bHWAction == true && SystemInfor((int)Mainboard.OPCODE.VDDQ_SAVOLT) != "")
                    {
                        // Each register read passes through Convert.ToByte, so a wider value from
                        // the service must lie in 0 to 255 or the conversion throws.
                        vol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x1));
                        // The SA table stores 0x80 but not 0, so a zero read is looked up as 0x80.
                        // That code sits at index 45, whose value 105000 returns as 1.05.
                        if (vol == 0x0) vol = 0x80;
                        // IndexOf returns the first position holding the code, or −1; the bounds
                        // check below then leaves m_Vol2 unchanged.
                        pos1 = vt.Vol2ToSMBVal.IndexOf(vol);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    factor = m_Vol2;
                    break;
                case (int)Mainboard.OPCODE.VDDQ_IOVOLT:  //IO V
                    if (bHWAction == true && SystemInfor((int)Mainboard.OPCODE.VDDQ_IOVOLT) != "")
                    {
                        // The IO table stores 0 but not 0x80, so 0x80 read back is looked up as 0.
                        // That is index 35, returning 95000 / 100000 = 0.95.
                        vol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, 0x2));
                        if (vol == 0x80) vol = 0x0;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(vol);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    factor = m_Vol3;
                    break;
                case (int)Mainboard.OPCODE.VDDQ_PLLOC:  //PLLOC V
                    if (bHWAction == true && SystemInfor((int)Mainboard.OPCODE.VDDQ_PLLOC) != "")
                    {
                        // Vol4 holds 60000 to 99000 for codes 168 down to 129 and 100000 to 200000
                        // for codes 0 to 100. A read of 0x80 therefore maps to code 0 at index 40,
                        // returning 1.0.
                        vol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0x2));
                        if (vol == 0x80) vol = 0x0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(vol);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    factor = m_Vol4;
                    break;
                case (int)Mainboard.OPCODE.VDDQ_GT:  //GT V
                    if (bHWAction == true && SystemInfor((int)Mainboard.OPCODE.VDDQ_GT) != "")
                    {
                        // In Vol5, code 0 is index 60 with value 120000, and code 10 is index 70
                        // with value 130000.
                        vol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, 0x3));
                        if (vol == 0x80) vol = 0x0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(vol);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    factor = m_Vol5;
                    break;
                case (int)Mainboard.OPCODE.VDDQ_DRAMVOLT:  //DRAM V
                    if (bHWAction == true && SystemInfor((int)Mainboard.OPCODE.VDDQ_DRAMVOLT) != "")
                    {
                        // DRAM V stores 0x80 but not 0, so reading 0 resolves to index 60, value
                        // 120000. setVol reads this same position back to start its stepped ramp,
                        // and buildRefVolTable2 uses it to size DDRRef2.
                        vol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, 0x1));
                        if (vol == 0x0) vol = 0x80;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(vol);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    factor = m_Vol6;
                    break;
                case (int)Mainboard.OPCODE.VDDQ_DDR_VREF1:  //DRAM CHA REF V
                    if (bHWAction == true && SystemInfor((int)Mainboard.OPCODE.VDDQ_DDR_VREF1) != "")
                    {
                        // Reading either 0x80 or 0 resolves to DDRRef index 126, value 250000,
                        // returned as 2.5.
                        vol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, 0x3));
                        if (vol == 0x80) vol = 0x0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(vol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    factor = m_RefVol1;
                    break;
                case (int)Mainboard.OPCODE.VDDQ_DDR_VREF2:  //DRAM CHB REF V
                    if (bHWAction == true && SystemInfor((int)Mainboard.OPCODE.VDDQ_DDR_VREF2) != "")
                    {
                        // DDRRef2 is rebuilt by buildRefVolTable2 from the position getVol(11)
                        // reports in Vol6, so the value a code maps to here depends on that
                        // reading at build time.
                        vol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, 0x1));
                        if (vol == 0x0) vol = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(vol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    factor = m_RefVol2;
                    break;
                case (int)Mainboard.OPCODE.VDDQ_DDR_VREF3:  //DRAM CHC REF V N/A
                    if (bHWAction == true && SystemInfor((int)Mainboard.OPCODE.VDDQ_DDR_VREF3) != "")
                    {
                        vol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, 0x2));
                        if (vol == 0x0) vol = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(vol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    factor = m_RefVol3;
                    break;
                case (int)Mainboard.OPCODE.VDDQ_DDR_VREF4:  //DRAM CHD REF V
                    if (bHWAction == true && SystemInfor((int)Mainboard.OPCODE.VDDQ_DDR_VREF4) != "")
                    {
                        // In DDRRef4, code 0 is index 40 with value 100000, returned as 1.0.
                        vol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, 0x1));
                        if (vol == 0x80) vol = 0x0;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(vol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    factor = m_RefVol4;
                    break;
                case (int)Mainboard.OPCODE.VDDQ_PMIC:  //PMIC V
                    // Mirrors the CPU V case with the INI flag VOL/GPU, which setVol writes after
                    // a change, and the BIOS GT voltage setting. getGTOffset is the fallback, and
                    // the result is snapped to the nearest DDRRef5 entry.
                    if (bHWAction == true && SystemInfor((int)Mainboard.OPCODE.VDDQ_PMIC) != "")
                    { 
                        if (read_INI.IniReadValue("VOL", "GPU").Equals("on") == false)
                        {
                            tmpValue = Class_MSIBIOSDataService.GetBIOS(ref value, "CPU GT Voltage", ref isVoltageEnable);
                            if (isVoltageEnable == false) tmpValue = Class_MSIBIOSDataService.GetBIOSC(ref value, "CPU GT Voltage ", "Overclocking", ref isVoltageEnable,"false");
                            if (isVoltageEnable == true)
                            {
                                try
                                {
                                    int gtValue = (int)Class_LogMessage.StringToInt(tmpValue);
                                    // A BIOS value of 1000 becomes 100000, index 81 of DDRRef5.
                                    // Zero, negative, unparsable or disabled values fall back to
                                    // getGTOffset.
                                    m_RefVol5 = gtValue > 0 ? gtValue * 100 : getGTOffset();

                                }
                                catch (Exception)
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

                        // Same nearest-entry choice as for Vol1. An empty DDRRef5 makes First
                        // throw, so buildRefVolTable5 must have run.
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    factor = m_RefVol5;
                    break;
                case (int)Mainboard.OPCODE.VDDQ_MC_GT_VREF:  //GT VREF V
                    if (bHWAction == true && SystemInfor((int)Mainboard.OPCODE.VDDQ_MC_GT_VREF) != "")
                    {
                        // DDRRef6 has the Vol4 layout, so a read of 0x80 or 0 resolves to index 40
                        // and 100000.
                        vol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, 0x3));
                        if (vol == 0x80) vol = 0x0;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(vol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    factor = m_RefVol6;
                    break;
                case (int)Mainboard.OPCODE.VDDQ_CPURVRCA_VREF: //CPU RVR CA REF V             
                    if (bHWAction == true && SystemInfor((int)Mainboard.OPCODE.VDDQ_CPURVRCA_VREF) != "")
                    {
                        // DDRRef7 has the Vol2 layout and, unlike most REF items, folds 0 onto
                        // 0x80, which sits at index 45 with value 105000.
                        vol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, 0x2));
                        if (vol == 0x0) vol = 0x80;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(vol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    factor = m_RefVol7;
                    break;
                case (int)Mainboard.OPCODE.VDDQ_CPURVRCB_VREF: //CPU RVR CB REF V
                    if (bHWAction == true && SystemInfor((int)Mainboard.OPCODE.VDDQ_CPURVRCB_VREF) != "")
                    {
                        // In DDRRef8, codes 173 down to 129 give 60000 to 104000 and codes 0 to 95
                        // give 105000 to 200000, so code 0 is index 45.
                        vol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 0x3));
                        if (vol == 0x80) vol = 0x0;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(vol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    factor = m_RefVol8;
                    break;
                case (int)Mainboard.OPCODE.VDDQ_CPURVRGT_VREF: //CPU RVR GT REF V
                    if (bHWAction == true && SystemInfor((int)Mainboard.OPCODE.VDDQ_CPURVRGT_VREF) != "")
                    {
                        // DDRRef9 has the Vol3 layout, so code 0 is index 35 with value 95000.
                        vol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, 0x3));
                        if (vol == 0x80) vol = 0x0;
                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(vol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                            m_RefVol9 = vt.DDRRef9[pos1];
                    }
                    factor = m_RefVol9;
                    break;
                case (int)Mainboard.OPCODE.VDDQ_VCCST_PLL_VREF: //DRAM DB REF V
                    if (bHWAction == true && SystemInfor((int)Mainboard.OPCODE.VDDQ_VCCST_PLL_VREF) != "")
                    {
                        // DDRRef10 spans 320000 to 410000, and code 0 is index 10, returned as
                        // 3.3.
                        vol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, 0x1));
                        if (vol == 0x80) vol = 0x0;
                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(vol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                            m_RefVol10 = vt.DDRRef10[pos1];
                    }
                    factor = m_RefVol10;
                    break;
                case (int)Mainboard.OPCODE.VDDQ_GT_OC:
                    if (bHWAction == true && SystemInfor((int)Mainboard.OPCODE.VDDQ_GT_OC) != "")
                    {
                        // The number passed to getVolOffset selects the domain: 0 here, 2 for
                        // PLLOC, 1 for BLCK, 3 for RING, 4 for SA and 5 for IO. setVolOffset uses
                        // the same numbers, so a pair must change together.
                        m_VolOffset1 = getVolOffset(0);
                        // IndexOf needs an exact match, and offsets exist only at multiples of 100
                        // from 0 to 99000. So 2500 gives index 25 and a returned 0.025, while 2550
                        // gives −1.
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    factor = m_VolOffset1;
                    break;
                case (int)Mainboard.OPCODE.VDDQ_PLLOC_OC:
                    if (bHWAction == true && SystemInfor((int)Mainboard.OPCODE.VDDQ_PLLOC_OC) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    factor = m_VolOffset2;
                    break;
                case (int)Mainboard.OPCODE.VDDQ_BLCK_OC:
                    if (bHWAction == true && SystemInfor((int)Mainboard.OPCODE.VDDQ_BLCK_OC) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    factor = m_VolOffset3;
                    break;
                case (int)Mainboard.OPCODE.VDDQ_RING_OC:
                    if (bHWAction == true && SystemInfor((int)Mainboard.OPCODE.VDDQ_RING_OC) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    factor = m_VolOffset4;
                    break;
                case (int)Mainboard.OPCODE.VDDQ_SA_OC:
                    if (bHWAction == true && SystemInfor((int)Mainboard.OPCODE.VDDQ_SA_OC) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    factor = m_VolOffset5;
                    break;
                case (int)Mainboard.OPCODE.VDDQ_IO_OC:
                    if (bHWAction == true && SystemInfor((int)Mainboard.OPCODE.VDDQ_IO_OC) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    factor = m_VolOffset6;
                    break;
                case 42: //+12         
                    // The +12 sensor is read once with no retry. A reading r returns r × 100 /
                    // 100000, that is r / 1000.
                    if (bHWAction == true && SystemInfor(42) != "")
                    {
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    factor = m_HWVol1 * 100;
                    break;
                case 43: //+5            
                    if (bHWAction == true && SystemInfor(43) != "")
                    {
                        // Re-reads while the value is zero or negative. The break test follows the
                        // read and comes before x is incremented, so it fires on the seventh read,
                        // when x is 6. At most seven reads happen, and the last one stands even if
                        // it is still not positive.
                        int x = 0;
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D);
                            // Each raw reading is doubled before the positivity test. A reading of
                            // 2500 becomes 5000, and the method returns 5000 × 100 / 100000 = 5.0.
                            m_HWVol2 = m_HWVol2 * 2.0F;
                            if (x > 5) break;
                            x++;

                        }
                        while (m_HWVol2 <= 0);
                    }
                    factor = m_HWVol2 * 100;
                    break;
                case 44: //CPU VIO V
                    if (bHWAction == true && SystemInfor(44) != "")
                    {
                        // Same bounded retry as above without the doubling. A reading of 1050
                        // returns 1.05.
                        int x = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (x > 5) break;
                            x++;
                        }
                        while (m_HWVol3 <= 0);
                    }
                    factor = m_HWVol3 * 100;
                    break;
                case 45: //CPU VSA V
                    if (bHWAction == true && SystemInfor(45) != "")
                    {
                        int x = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8a);
                            if (x > 5) break;
                            x++;

                        }
                        while (m_HWVol4 <= 0);
                    }
                    factor = m_HWVol4 * 100;
                    break;
                case 46: //AVSB V PCH                  
                    if (bHWAction == true && SystemInfor(46) != "")
                    {
                        int x = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (x > 5) break;
                            x++;
                        }
                        while (m_HWVol5 <= 0);
                    }
                    factor = m_HWVol5 * 100;
                    break;
                case (int)Mainboard.OPCODE.HW_DIMMTT://DIMM
                    if (bHWAction == true && SystemInfor((int)Mainboard.OPCODE.HW_DIMMTT) != "")
                    {
                        int x = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (x > 5) break;
                            x++;
                        }
                        while (m_HWVol6 <= 0);
                    }
                    factor = m_HWVol6 * 100;
                    break;
                case 48://N/A?            
                    if (bHWAction == true && SystemInfor(48) != "")
                    {
                        int x = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (x > 5) break;
                            x++;
                        }
                        while (m_HWVol7 <= 0);

                    }
                    factor = m_HWVol7 * 100;
                    break;
            }
            // Every case ends here, so table values such as 120000 return as 1.2. The × 100
            // applied to sensor readings makes their overall scale a division by 1000.
            float value2 = factor / 100000;


            return value2;
        }
        /// <summary>
        /// Returns the default as a table position, not a value, so callers index the same vt list.
        /// −1 means no default is known, either because the opcode has no case or because IndexOf
        /// found nothing.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double val1 = -1;
            switch (Vol)
            {
                case (int)Mainboard.OPCODE.VDDQ_RINGVOLT:  //RING V
                    val1 = 0;
                    break;
                case (int)Mainboard.OPCODE.CPU_RATIO:  //CPU FACTOR
                    int maxRatio = 0, minRatio = 0;
                    // Looks up the maximum ratio from getCPUMaxMinNonTurboRatio in the Multiplier
                    // table; an empty or non-matching table gives −1.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref maxRatio,ref minRatio);
                    val1 = vt.Multiplier.IndexOf(maxRatio);
                    break;
                case (int)Mainboard.OPCODE.GPU_RATIO:  //GPU FACTOR
                    if (SystemInfor((int)Mainboard.OPCODE.GPU_RATIO) != "")
                    {
                        int val = 0;
                        // The int read from this fixed memory address is looked up in GPURatio.
                        // When the item is unsupported, the method keeps −1.
                        val = Class_PELRAVELCommService.readMemory(0xFED15998);
                        val1 = Convert.ToDouble(vt.GPURatio.IndexOf(val));
                    }
                    break;
                case (int)Mainboard.OPCODE.CPUCORE_V:  //CPU V
                    // Vol1 built by buildVolTable1 starts with −1, so the default becomes −1 and
                    // resolves to index 0. 120000, at index 121, is used only when the first entry
                    // is not negative. Indexing [0] throws on an empty Vol1.
                    long core_v_default = 120000;
                    if (vt.Vol1[0] < 0) core_v_default = -1;
                    val1 = vt.Vol1.IndexOf(core_v_default);
                    break;
                case (int)Mainboard.OPCODE.VDDQ_SAVOLT:  //SA V			
                    // 0x80 is index 45 of Vol2ToSMBVal, whose value 105000 reads as 1.05.
                    val1 = vt.Vol2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)Mainboard.OPCODE.VDDQ_IOVOLT:  //IO V
                    // Code 0 is index 35 of Vol3ToSMBVal, value 95000.
                    val1 = vt.Vol3ToSMBVal.IndexOf(0x0);
                    break;
                case (int)Mainboard.OPCODE.VDDQ_PLLOC:  //PLLOC V
                    val1 = vt.Vol4ToSMBVal.IndexOf(0x0);
                    break;
                case (int)Mainboard.OPCODE.VDDQ_GT:  //GT V
                    // bNewCPU picks 130000 at index 70 over 120000 at index 60. The lookup is by
                    // value, not by register code like the neighbouring cases.
                    val1 = vt.Vol5.IndexOf(
                        MOTHERBOARD_VARIABLE.bNewCPU == true ? 130000 : 120000);
                    break;
                case (int)Mainboard.OPCODE.VDDQ_DRAMVOLT:  //DRAM V
                    // 0x80 is index 60 of Vol6ToSMBVal, value 120000.
                    val1 = vt.Vol6ToSMBVal.IndexOf(0x80);
                    break;
                case (int)Mainboard.OPCODE.VDDQ_DDR_VREF1:  //DRAM CHA REF V
                    // Code 0 is index 126 of DDRRefToSMBVal, value 250000.
                    val1 = vt.DDRRefToSMBVal.IndexOf(0x0);
                    break;
                case (int)Mainboard.OPCODE.VDDQ_DDR_VREF2:  //DRAM CHB REF V
                    // 0x80 always starts the upper segment of DDRRef2 and maps to Volt itself;
                    // with Volt 60000 that is index 96 and value 60000.
                    val1 = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)Mainboard.OPCODE.VDDQ_DDR_VREF3:  //DRAM CHC REF V
                    val1 = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)Mainboard.OPCODE.VDDQ_DDR_VREF4:  //DRAM CHD REF V
                    // Code 0 is index 40 of DDRRef4ToSMBVal, value 100000.
                    val1 = vt.DDRRef4ToSMBVal.IndexOf(0x0);
                    break;
                case (int)Mainboard.OPCODE.VDDQ_PMIC:  //PMIC V
                    // As for CPU V, DDRRef5 starts with −1, so this default resolves to index 0.
                    // 100000 at index 81 is used only when the first entry is not negative.
                    long core_pmic_default = 100000;
                    if (vt.DDRRef5[0] < 0) core_pmic_default = -1;
                    val1 = vt.DDRRef5.IndexOf(core_pmic_default);
                    break;
                case (int)Mainboard.OPCODE.VDDQ_MC_GT_VREF: //GT VREF V
                    // Code 0 is index 40 of DDRRef6ToSMBVal, value 100000.
                    val1 = vt.DDRRef6ToSMBVal.IndexOf(0x0);
                    break;
                case (int)Mainboard.OPCODE.VDDQ_CPURVRCA_VREF: //CPU RVR CA REF V
                    // 0x80 is index 45 of DDRRef7ToSMBVal, value 105000.
                    val1 = vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;
                case (int)Mainboard.OPCODE.VDDQ_CPURVRCB_VREF: //CPU RVR CB REF V
                    // Code 0 is index 45 of DDRRef8ToSMBVal, value 105000.
                    val1 = vt.DDRRef8ToSMBVal.IndexOf(0x0);
                    break;
                case (int)Mainboard.OPCODE.VDDQ_CPURVRGT_VREF: //CPU RVR GT REF V
                    // Code 0 is index 35 of DDRRef9ToSMBVal, value 95000.
                    val1 = vt.DDRRef9ToSMBVal.IndexOf(0x0);
                    break;
                case (int)Mainboard.OPCODE.VDDQ_VCCST_PLL_VREF: //VCCST_PLL V
                    // Code 0 is index 10 of DDRRef10ToSMBVal, value 330000.
                    val1 = vt.DDRRef10ToSMBVal.IndexOf(0x0);
                    break;
                case (int)Mainboard.OPCODE.VDDQ_GT_OC:
                case (int)Mainboard.OPCODE.VDDQ_PLLOC_OC:
                case (int)Mainboard.OPCODE.VDDQ_BLCK_OC:
                case (int)Mainboard.OPCODE.VDDQ_RING_OC:
                case (int)Mainboard.OPCODE.VDDQ_SA_OC:
                case (int)Mainboard.OPCODE.VDDQ_IO_OC:
                    // Every offset table has the same layout, so index 0, value 0, is the default
                    // for each. The position is taken from VolOffset2 and is −1 if that list is
                    // empty.
                    val1 = vt.VolOffset2.IndexOf(0);
                    break;

            }
            return val1;
        }
        /// <summary>
        /// Reports whether position pos of the table for Vtype lies in the warning zone: at or
        /// above the _Upper threshold or, for FSB, outside 97 to 103. pos must be a valid index of
        /// that table, or the list indexer throws ArgumentOutOfRangeException. Opcodes without a
        /// case return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bVal = false;
            switch (Vtype)
            {
                case (int)Mainboard.OPCODE.BCLK_CPU: // FSB                
                    // The comparisons are strict, so an entry of 103.5 warns while 103 and 97
                    // themselves do not.
                    if ((vt.FSB[pos] > (float)VOLTAGE_THRESHOLD.FSB_Upper) 
                        || (vt.FSB[pos] < (float)VOLTAGE_THRESHOLD.FSB_Lower)) bVal = true;
                    break;
                case (int)Mainboard.OPCODE.CPUCORE_V: // CPU V
                    if (vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper) bVal = true;

                    break;
                case (int)Mainboard.OPCODE.VDDQ_SAVOLT: // System Agent V
                    // Vol2 reaches 121000 at index 61 (105000 at index 45 plus 16 steps of 1000),
                    // so SA positions from 61 up warn.
                    if (vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper) bVal = true;

                    break;

                case (int)Mainboard.OPCODE.VDDQ_IOVOLT: // IO V
                    // Vol3 holds 95000 at index 35 and adds 1000 per index, so the 116000 limit
                    // starts at index 56.
                    if (vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper) bVal = true;
                    break;

                case (int)Mainboard.OPCODE.VDDQ_PLLOC: // PLLOC V
                    // Vol4 holds 100000 at index 40, so 131000 is reached at index 71.
                    if (vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper) bVal = true;
                    break;

                case (int)Mainboard.OPCODE.VDDQ_GT: // GT V
                    // Vol5 holds 120000 at index 60, so the 131000 limit starts at index 71.
                    if (vt.Vol5[pos] >= (long)VOLTAGE_THRESHOLD.Vol5_Upper) bVal = true;
                    break;

                case (int)Mainboard.OPCODE.VDDQ_DRAMVOLT: // DRAM V
                    // Vol6 holds 120000 at index 60, so 146000 is index 86.
                    if (vt.Vol6[pos] >= (long)VOLTAGE_THRESHOLD.Vol6_Upper) bVal = true;
                    break;

                case (int)Mainboard.OPCODE.VDDQ_DDR_VREF1: // DRAM CHA REF V
                    if (vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper) bVal = true;
                    break;

                case (int)Mainboard.OPCODE.VDDQ_DDR_VREF2: // DRAM CHB REF V1
                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol2_Upper) bVal = true;
                    break;

                case (int)Mainboard.OPCODE.VDDQ_DDR_VREF3: // DRAM CHC REF V2
                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol3_Upper) bVal = true;
                    break;

                case (int)Mainboard.OPCODE.VDDQ_DDR_VREF4: // DRAM CHD REF V
                    // DDRRef4 and DDRRef6 share the Vol4 layout, so both reach 131000 at index 71.
                    if (vt.DDRRef4[pos] >= (long)VOLTAGE_THRESHOLD.RefVol4_Upper) bVal = true;
                    break;

                case (int)Mainboard.OPCODE.VDDQ_PMIC: // SYS V
                    // DDRRef5 has the Vol1 layout, so 136000 sits at index 153.
                    if (vt.DDRRef5[pos] >= (long)VOLTAGE_THRESHOLD.RefVol5_Upper) bVal = true;
                    break;

                case (int)Mainboard.OPCODE.VDDQ_MC_GT_VREF: // CPU GT REF V
                    if (vt.DDRRef6[pos] >= (long)VOLTAGE_THRESHOLD.RefVol6_Upper) bVal = true;
                    break;

                case (int)Mainboard.OPCODE.VDDQ_CPURVRCA_VREF: // CPU RVR CA REF V
                    // DDRRef7 has the Vol2 layout, so 121000 is index 61.
                    if (vt.DDRRef7[pos] >= (long)VOLTAGE_THRESHOLD.RefVol7_Upper) bVal = true;
                    break;


                case (int)Mainboard.OPCODE.VDDQ_CPURVRCB_VREF: // CPU RVR CB REF V
                    // DDRRef8 holds 105000 at index 45, so 131000 is index 71.
                    if (vt.DDRRef8[pos] >= (long)VOLTAGE_THRESHOLD.RefVol8_Upper) bVal = true;
                    break;

                case (int)Mainboard.OPCODE.VDDQ_GT_OC: // CPU GT OFFSET
                    if (vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset1_Upper) bVal = true;
                    break;

                case (int)Mainboard.OPCODE.VDDQ_PLLOC_OC: // CPU PLLOC OFFSET
                    if (vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset2_Upper) bVal = true;
                    break;

                case (int)Mainboard.OPCODE.VDDQ_BLCK_OC: // CPU BLCK OFFSET
                    // VolOffset3 reaches 10000 at index 100.
                    if (vt.VolOffset3[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset3_Upper) bVal = true;
                    break;

                case (int)Mainboard.OPCODE.VDDQ_RING_OC: // CPU RING OFFSET
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset4_Upper) bVal = true;
                    break;

                case (int)Mainboard.OPCODE.VDDQ_SA_OC: // CPU SA OFFSET
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset5_Upper) bVal = true;
                    break;

                case (int)Mainboard.OPCODE.VDDQ_IO_OC: // CPU IO OFFSET
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset6_Upper) bVal = true;
                    break;

            }
            return bVal;
        }
        /// <summary>
        /// Returns through minIndex and maxIndex a pair of table positions bounding the non-warning
        /// range. minIndex is 0 for voltages, and maxIndex is the position of the entry
        /// GetVoltageDiscount ranks first against the upper threshold. For an opcode without a
        /// case, both ref arguments keep the values the caller passed in.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string Min, Max;
            int min, max;
            switch (Vtype)
            {
                case (int)Mainboard.OPCODE.BCLK_CPU: // FSB               
                   
                    // IndexOf is evaluated twice per bound. When 97 or 103 is not an exact FSB
                    // entry, the bound falls back to the first or last index.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? 
                        vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ?
                        vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : (vt.FSB.Count - 1);

                    break;
                case (int)Mainboard.OPCODE.CPUCORE_V: // CPU V
                    // upper and getVol are declared in this section but scoped to the whole switch
                    // block, which lets later sections assign them without redeclaring. OrderBy is
                    // lazy and the lambda captures upper as a variable, so the First call right
                    // after each assignment fixes the threshold used.
                    VOLTAGE_THRESHOLD upper = VOLTAGE_THRESHOLD.Vol1_Upper;
                    IEnumerable<long> getVol = vt.Vol1.OrderBy(p => GetVoltageDiscount((long)upper, p));
                    Min = getVol.First().ToString();
                    // The entry passes through a string and a double before the int cast, and the
                    // resulting number is the same entry, which IndexOf then locates.
                    min = (int)Convert.ToDouble(Min);
                    // If the ranked entry could not be found again, maxIndex would become 0 rather
                    // than the last index.
                    maxIndex = (vt.Vol1.IndexOf(min) > -1) ? vt.Vol1.IndexOf(min) : 0;
                    minIndex = 0;
                    break;
                case (int)Mainboard.OPCODE.VDDQ_SAVOLT: // SYS V
                    upper = VOLTAGE_THRESHOLD.Vol2_Upper;
                    getVol = vt.Vol2.OrderBy(p => GetVoltageDiscount((long)upper, p));
                    // The int cast is lossless for these tables, whose largest entries are at most
                    // 410000. An empty table makes First throw InvalidOperationException.
                    max = (int)getVol.First();
                    maxIndex = (vt.Vol2.IndexOf(max) > -1) ? vt.Vol2.IndexOf(max) : 0;
                    minIndex = 0;
                    break;

                case (int)Mainboard.OPCODE.VDDQ_IOVOLT: // CPU IO V
                    upper = VOLTAGE_THRESHOLD.Vol3_Upper;
                    getVol = vt.Vol3.OrderBy(p => GetVoltageDiscount((long)upper, p));
                    max = (int)getVol.First();
                    maxIndex = (vt.Vol3.IndexOf(max) > -1) ? vt.Vol3.IndexOf(max) : 0;
                    minIndex = 0;
                    break;

                case (int)Mainboard.OPCODE.VDDQ_PLLOC: // CPU PLLOC V
                    upper = VOLTAGE_THRESHOLD.Vol4_Upper;
                    getVol = vt.Vol4.OrderBy(p => GetVoltageDiscount((long)upper, p));
                    max = (int)getVol.First();
                    maxIndex = (vt.Vol4.IndexOf(max) > -1) ? vt.Vol4.IndexOf(max) : 0;
                    minIndex = 0;
                    break;

                case (int)Mainboard.OPCODE.VDDQ_GT: // CPU GT V
                    upper = VOLTAGE_THRESHOLD.Vol5_Upper;
                    getVol = vt.Vol5.OrderBy(p => GetVoltageDiscount((long)upper, p));
                    max = (int)getVol.First();
                    maxIndex = (vt.Vol5.IndexOf(max) > -1) ? vt.Vol5.IndexOf(max) : 0;
                    minIndex = 0;
                    break;

                case (int)Mainboard.OPCODE.VDDQ_DRAMVOLT: // CPU DRAM V
                    upper = VOLTAGE_THRESHOLD.Vol6_Upper;
                    getVol = vt.Vol6.OrderBy(p => GetVoltageDiscount((long)upper, p));
                    max = (int)getVol.First();
                    maxIndex = (vt.Vol6.IndexOf(max) > -1) ? vt.Vol6.IndexOf(max) : 0;
                    minIndex = 0;
                    break;

                case (int)Mainboard.OPCODE.VDDQ_DDR_VREF1: // DRAM CHA REF V
                    upper = VOLTAGE_THRESHOLD.RefVol_Upper;
                    getVol = vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)upper, p));
                    max = (int)getVol.First();
                    maxIndex = (vt.DDRRef.IndexOf(max) > -1) ? vt.DDRRef.IndexOf(max) : 0;
                    minIndex = 0;
                    break;

                case (int)Mainboard.OPCODE.VDDQ_DDR_VREF2: // DRAM CHB REF V
                    upper = VOLTAGE_THRESHOLD.RefVol2_Upper;
                    getVol = vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)upper, p));
                    max = (int)getVol.First();
                    maxIndex = (vt.DDRRef2.IndexOf(max) > -1) ? vt.DDRRef2.IndexOf(max) : 0;
                    minIndex = 0;
                    break;

                case (int)Mainboard.OPCODE.VDDQ_DDR_VREF3: // DRAM CHC REF V
                    upper = VOLTAGE_THRESHOLD.RefVol3_Upper;
                    getVol = vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)upper, p));
                    max = (int)getVol.First();
                    maxIndex = (vt.DDRRef2.IndexOf(max) > -1) ? vt.DDRRef2.IndexOf(max) : 0;
                    minIndex = 0;
                    break;

                case (int)Mainboard.OPCODE.VDDQ_DDR_VREF4: // DRAM CHD REF V
                    upper = VOLTAGE_THRESHOLD.RefVol4_Upper;
                    getVol = vt.DDRRef4.OrderBy(p => GetVoltageDiscount((long)upper, p));
                    max = (int)getVol.First();
                    maxIndex = (vt.DDRRef4.IndexOf(max) > -1) ? vt.DDRRef4.IndexOf(max) : 0;
                    minIndex = 0;
                    break;

                case (int)Mainboard.OPCODE.VDDQ_PMIC: // SYS V
                    upper = VOLTAGE_THRESHOLD.RefVol5_Upper;
                    getVol = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)upper, p));
                    max = (int)getVol.First();
                    // DDRRef5 holds −1 at index 0, and that entry takes part in the ranking
                    // against 136000 like any other.
                    maxIndex = (vt.DDRRef5.IndexOf(max) > -1) ? vt.DDRRef5.IndexOf(max) : 0;
                    minIndex = 0;
                    break;

                case (int)Mainboard.OPCODE.VDDQ_MC_GT_VREF: // CPU GT REF V
                    upper = VOLTAGE_THRESHOLD.RefVol6_Upper;
                    getVol = vt.DDRRef6.OrderBy(p => GetVoltageDiscount((long)upper, p));
                    max = (int)getVol.First();
                    maxIndex = (vt.DDRRef6.IndexOf(max) > -1) ? vt.DDRRef6.IndexOf(max) : 0;
                    minIndex = 0;
                    break;

                case (int)Mainboard.OPCODE.VDDQ_CPURVRCA_VREF: // CPU RVR CA REF V
                    upper = VOLTAGE_THRESHOLD.RefVol7_Upper;
                    getVol = vt.DDRRef7.OrderBy(p => GetVoltageDiscount((long)upper, p));
                    max = (int)getVol.First();
                    maxIndex = (vt.DDRRef7.IndexOf(max) > -1) ? vt.DDRRef7.IndexOf(max) : 0;
                    minIndex = 0;
                    break;


                case (int)Mainboard.OPCODE.VDDQ_CPURVRCB_VREF: // CPU RVR CB REF V
                    upper = VOLTAGE_THRESHOLD.RefVol8_Upper;
                    getVol = vt.DDRRef8.OrderBy(p => GetVoltageDiscount((long)upper, p));
                    max = (int)getVol.First();
                    maxIndex = (vt.DDRRef8.IndexOf(max) > -1) ? vt.DDRRef8.IndexOf(max) : 0;
                    minIndex = 0;
                    break;

                case (int)Mainboard.OPCODE.VDDQ_GT_OC: // CPU GT OFFSET
                case (int)Mainboard.OPCODE.VDDQ_PLLOC_OC: // CPU PLLOC OFFSET
                    // The GT and PLLOC offsets share VolOffset1 and its 5000 limit, which sits at
                    // index 50.
                    upper = VOLTAGE_THRESHOLD.VolOffset1_Upper;
                    getVol = vt.VolOffset1.OrderBy(p => GetVoltageDiscount((long)upper, p));
                    max = (int)getVol.First();
                    // Unlike the voltage cases, an entry that IndexOf cannot find falls back to
                    // the last index rather than 0.
                    maxIndex = (vt.VolOffset1.IndexOf(max) > -1) ? vt.VolOffset1.IndexOf(max) : (vt.VolOffset1.Count - 1);
                    minIndex = 0;
                    break;

                case (int)Mainboard.OPCODE.VDDQ_BLCK_OC: // CPU BLCK OFFSET
                    upper = VOLTAGE_THRESHOLD.VolOffset3_Upper;
                    getVol = vt.VolOffset3.OrderBy(p => GetVoltageDiscount((long)upper, p));
                    max = (int)getVol.First();
                    maxIndex = (vt.VolOffset3.IndexOf(max) > -1) ? vt.VolOffset3.IndexOf(max) : (vt.VolOffset3.Count-1);
                    minIndex = 0;
                    break;

                case (int)Mainboard.OPCODE.VDDQ_RING_OC: // CPU RING OFFSET
                case (int)Mainboard.OPCODE.VDDQ_SA_OC: // CPU SA OFFSET
                case (int)Mainboard.OPCODE.VDDQ_IO_OC: // CPU IO OFFSET
                    // The RING, SA and IO offsets all rank VolOffset4 against the 20000 limit,
                    // which the table holds at index 200.
                    upper = VOLTAGE_THRESHOLD.VolOffset4_Upper;
                    getVol = vt.VolOffset4.OrderBy(p => GetVoltageDiscount((long)upper, p));
                    max = (int)getVol.First();
                    maxIndex = (vt.VolOffset4.IndexOf(max) > -1) ? vt.VolOffset4.IndexOf(max) : (vt.VolOffset4.Count - 1);
                    minIndex = 0;
                    break;

            }
        }
        /// <summary>
        /// Fills Vol1 with −1 followed by 60000 to 152000 in steps of 500, giving 186 entries. The
        /// loop stops only when result equals Vol1_MAX exactly, so Vol1_MAX − Vol1_MIN must stay a
        /// multiple of 500. Entries are appended, so Vol1 must be empty when this runs.
        /// </summary>
        private void buildVolTable1()
        {
            Int64 Vol1_MIN = 60000;
            Int64 Vol1_MAX = 152000;
            Int64 result = 0;
            int i = 0;
            // Index 0 holds −1, which getVolDefault tests when choosing the default position.
            vt.Vol1.Add(-1);
            do
            {
                // For example, i = 120 gives 120000, stored at index 121 because of the leading
                // −1.
                result = Vol1_MIN + 500 * i;
                vt.Vol1.Add(result);
                i++;
            } while (result != Vol1_MAX);
        }
        /// <summary>
        /// Builds the SA tables in two segments: codes 45 down to 1 map to 60000 to 104000, and
        /// codes 128 to 223 map to 105000 to 200000, both in steps of 1000. That gives 141
        /// positions whose values rise steadily with the index, with code 0x80 at index 45.
        /// </summary>
        private void buildVolTable2()
        {
            int x = 45;
            while (x >= 1)
            {
                vt.Vol2ToSMBVal.Add(x);
                // The slope term (x − 45) × 44000 / −44 is an exact multiple of 1000, so code 44
                // gives 61000 and code 1 gives 104000. Math.Abs keeps the offset from 60000
                // positive whatever the signs of the terms.
                vt.Vol2.Add(60000 + Math.Abs((x - 45) * (105000 - 61000) / (1 - 45)));
                x--;
            }
            x = 128;
            while (x <= 223)
            {
                vt.Vol2ToSMBVal.Add(x);
                // In integer arithmetic, (x − 128) × 95000 / 95 adds 1000 per code, so code 223
                // maps to 200000 at index 140.
                vt.Vol2.Add(105000 + Math.Abs((x - 128) * (200000 - 105000) / (223 - 128)));
                x++;
            }
        }
        /// <summary>
        /// Builds the IO tables: codes 163 down to 129 give 60000 to 94000 (35 positions), and
        /// codes 0 to 105 give 95000 to 200000, in steps of 1000. Code 0 is index 35.
        /// </summary>
        private void buildVolTable3()
        {
            int x = 163;
            while (x >= 129)
            {
                vt.Vol3ToSMBVal.Add(x);
                // (x − 163) × 34000 / −34 adds 1000 for each code below 163, so code 129 gives
                // 94000.
                vt.Vol3.Add(60000 + Math.Abs((x - 163) * (94000 - 60000) / (129 - 163)));
                x--;
            }
            x = 0;
            while (x <= 105)
            {
                vt.Vol3ToSMBVal.Add(x);
                // x × 105000 / 105 adds 1000 per code, so code 105 ends the table at 200000.
                vt.Vol3.Add(95000 + Math.Abs((x) * (200000 - 95000) / (105 - 0)));
                x++;
            }
        }
        /// <summary>
        /// Builds the PLLOC tables: codes 168 down to 129 give 60000 to 99000 (40 positions), and
        /// codes 0 to 100 give 100000 to 200000. Code 0 is index 40, and there are 141 positions in
        /// all.
        /// </summary>
        private void buildVolTable4()
        {
            int x = 168;
            while (x >= 129)
            {
                vt.Vol4ToSMBVal.Add(x);
                vt.Vol4.Add(60000 + Math.Abs((x - 168) * (99000 - 60000) / (129 - 168)));
                x--;
            }
            x = 0;
            while (x <= 100)
            {
                vt.Vol4ToSMBVal.Add(x);
                vt.Vol4.Add(100000 + Math.Abs((x) * (200000 - 100000) / (100 - 0)));
                x++;
            }
        }
        /// <summary>
        /// Builds the GT tables: codes 188 down to 129 give 60000 to 119000 (60 positions), and
        /// codes 0 to 30 give 120000 to 150000, making 91 positions.
        /// </summary>
        private void buildVolTable5()
        {
            int x = 188;
            while (x >= 129)
            {
                vt.Vol5ToSMBVal.Add(x);
                vt.Vol5.Add(60000 + Math.Abs((x - 188) * (119000 - 60000) / (129 - 188)));
                x--;
            }
            x = 0;
            while (x <= 30)
            {
                vt.Vol5ToSMBVal.Add(x);
                vt.Vol5.Add(120000 + Math.Abs((x) * (150000 - 120000) / (30 - 0)));
                x++;
            }
        }
        /// <summary>
        /// Builds the DRAM tables: codes 60 down to 1 give 60000 to 119000 (60 positions), and
        /// codes 128 to 228 give 120000 to 220000, making 161 positions. Code 0x80 is index 60, and
        /// setVol ramps through these positions five at a time.
        /// </summary>
        private void buildVolTable6()
        {
            int x = 60;
            while (x >= 1)
            {
                vt.Vol6ToSMBVal.Add(x);
                vt.Vol6.Add(60000 + Math.Abs((x - 60) * (119000 - 60000) / (1 - 60)));
                x--;
            }
            x = 128;
            while (x <= 228)
            {
                vt.Vol6ToSMBVal.Add(x);
                // Code 228 is the last entry, at index 160 with value 220000.
                vt.Vol6.Add(120000 + Math.Abs((x - 128) * (220000 - 120000) / (228 - 128)));
                x++;
            }
        }
        /// <summary>
        /// Offset tables store code x and value x × 100 at index x, for x from 0 to 990. Position
        /// and code are equal, and the value is 100 times larger. The five builders that follow are
        /// identical apart from the lists they fill.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            int x = 0;
            while (x <= 990)
            {
                vt.VolOffset1ToSMBVal.Add(x);
                // Index 990 holds 99000, the largest offset any of these tables offers.
                vt.VolOffset1.Add(((int)(x) * 100));
                x++;
            }
        }
        /// <summary>
        /// Fills VolOffset2, the list getVolDefault consults for every offset opcode.
        /// </summary>
        private void buildVolOffsetTable2()
        {
            int x = 0;
            while (x <= 990)
            {
                vt.VolOffset2ToSMBVal.Add(x);
                vt.VolOffset2.Add(((int)(x) * 100));
                x++;
            }
        }
        private void buildVolOffsetTable3()
        {
            int x = 0;
            while (x <= 990)
            {
                vt.VolOffset3ToSMBVal.Add(x);
                vt.VolOffset3.Add(((int)(x) * 100));
                x++;
            }
        }
        private void buildVolOffsetTable4()
        {
            int x = 0;
            while (x <= 990)
            {
                vt.VolOffset4ToSMBVal.Add(x);
                vt.VolOffset4.Add(((int)(x) * 100));
                x++;
            }
        }
        private void buildVolOffsetTable5()
        {
            int x = 0;
            while (x <= 990)
            {
                vt.VolOffset5ToSMBVal.Add(x);
                vt.VolOffset5.Add(((int)(x) * 100));
                x++;
            }
        }
        private void buildVolOffsetTable6()
        {
            int x = 0;
            while (x <= 990)
            {
                vt.VolOffset6ToSMBVal.Add(x);
                vt.VolOffset6.Add(((int)(x) * 100));
                x++;
            }
        }
        /// <summary>
        /// Creates the table for one opcode. Ratio tables are filled only while empty, and the FSB
        /// builder is called without that check. The voltage builders append without clearing,
        /// except buildRefVolTable2, which clears its lists first; they rely on each index being
        /// handled once, as the constructor's single pass does.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)Mainboard.OPCODE.GPU_RATIO:  //GPU FACTOR
                    // The Count check keeps a second call from appending another copy of the ratio
                    // list.
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)Mainboard.OPCODE.VDDQ_RINGVOLT:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)Mainboard.OPCODE.CPU_RATIO:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)Mainboard.OPCODE.BCLK_CPU:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)Mainboard.OPCODE.CPUCORE_V:
                    // Each voltage table is built only when SystemInfor reports the item. For
                    // hidden items the lists stay empty, and methods that index or rank them must
                    // not be reached for those items.
                    if (SystemInfor((int)Mainboard.OPCODE.CPUCORE_V) != "")
                        buildVolTable1();
                    break;
                case (int)Mainboard.OPCODE.VDDQ_SAVOLT:
                    if (SystemInfor((int)Mainboard.OPCODE.VDDQ_SAVOLT) != "")
                        buildVolTable2();
                    break;
                case (int)Mainboard.OPCODE.VDDQ_IOVOLT:
                    if (SystemInfor((int)Mainboard.OPCODE.VDDQ_IOVOLT) != "")
                        buildVolTable3();
                    break;
                case (int)Mainboard.OPCODE.VDDQ_PLLOC:
                    if (SystemInfor((int)Mainboard.OPCODE.VDDQ_PLLOC) != "")
                        buildVolTable4();
                    break;
                case (int)Mainboard.OPCODE.VDDQ_GT:
                    if (SystemInfor((int)Mainboard.OPCODE.VDDQ_GT) != "")
                        buildVolTable5();
                    break;
                case (int)Mainboard.OPCODE.VDDQ_DRAMVOLT:
                    if (SystemInfor((int)Mainboard.OPCODE.VDDQ_DRAMVOLT) != "")
                        buildVolTable6();
                    break;
                case (int)Mainboard.OPCODE.VDDQ_DDR_VREF1:  //DRAM CHA REF V
                    if (SystemInfor((int)Mainboard.OPCODE.VDDQ_DDR_VREF1) != "")
                        buildRefVolTable();
                    break;
                case (int)Mainboard.OPCODE.VDDQ_DDR_VREF2:  //DRAM CHB REF V
                    if (SystemInfor((int)Mainboard.OPCODE.VDDQ_DDR_VREF2) != "")
                        buildRefVolTable2();
                    break;
                case (int)Mainboard.OPCODE.VDDQ_DDR_VREF3:  //DRAM CHB REF V
                    if (SystemInfor((int)Mainboard.OPCODE.VDDQ_DDR_VREF3) != "")
                        buildRefVolTable3();
                    break;
                case (int)Mainboard.OPCODE.VDDQ_DDR_VREF4:  //DRAM CHC REF V
                    if (SystemInfor((int)Mainboard.OPCODE.VDDQ_DDR_VREF4) != "")
                        buildRefVolTable4();
                    break;
                case (int)Mainboard.OPCODE.VDDQ_PMIC:  //DRAM CHC REF V
                    if (SystemInfor((int)Mainboard.OPCODE.VDDQ_PMIC) != "")
                        buildRefVolTable5();
                    break;
                case (int)Mainboard.OPCODE.VDDQ_MC_GT_VREF:  //GT REF V
                    if (SystemInfor((int)Mainboard.OPCODE.VDDQ_MC_GT_VREF) != "")
                        buildRefVolTable6();
                    break;
                case (int)Mainboard.OPCODE.VDDQ_CPURVRCA_VREF:  //GT REF V
                    if (SystemInfor((int)Mainboard.OPCODE.VDDQ_CPURVRCA_VREF) != "")
                        buildRefVolTable7();
                    break;
                case (int)Mainboard.OPCODE.VDDQ_CPURVRCB_VREF:  //GT REF V
                    if (SystemInfor((int)Mainboard.OPCODE.VDDQ_CPURVRCB_VREF) != "")
                        buildRefVolTable8();
                    break;
                case (int)Mainboard.OPCODE.VDDQ_CPURVRGT_VREF:  //GT REF V
                    if (SystemInfor((int)Mainboard.OPCODE.VDDQ_CPURVRGT_VREF) != "")
                        buildRefVolTable9();
                    break;
                case (int)Mainboard.OPCODE.VDDQ_VCCST_PLL_VREF:  //DB REF V
                    if (SystemInfor((int)Mainboard.OPCODE.VDDQ_VCCST_PLL_VREF) != "")
                        buildRefVolTable10();
                    break;
                case (int)Mainboard.OPCODE.VDDQ_GT_OC:
                    if (SystemInfor((int)Mainboard.OPCODE.VDDQ_GT_OC) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)Mainboard.OPCODE.VDDQ_PLLOC_OC:
                    if (SystemInfor((int)Mainboard.OPCODE.VDDQ_PLLOC_OC) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)Mainboard.OPCODE.VDDQ_BLCK_OC:
                    if (SystemInfor((int)Mainboard.OPCODE.VDDQ_BLCK_OC) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)Mainboard.OPCODE.VDDQ_RING_OC:
                    if (SystemInfor((int)Mainboard.OPCODE.VDDQ_RING_OC) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)Mainboard.OPCODE.VDDQ_SA_OC:
                    if (SystemInfor((int)Mainboard.OPCODE.VDDQ_SA_OC) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)Mainboard.OPCODE.VDDQ_IO_OC:
                    if (SystemInfor((int)Mainboard.OPCODE.VDDQ_IO_OC) != "")
                        buildVolOffsetTable6();
                    break;
                case (int)Mainboard.OPCODE.FAN_CTRL:
                    // Adds 50 labels to csFanThreshold, "100 rpm" through "5000 rpm", in steps of
                    // 100.
                    for (int i = 1; i < 51; i++)
                    {
                        string temp = i * 100 + " rpm";
                        csFanThreshold.Add(temp);
                    }
                    break;
                case (int)Mainboard.OPCODE.CPUFAN_MODE:
                case (int)Mainboard.OPCODE.PUMPFAN_MODE:
                    // Both fan-mode opcodes add the same four percentage strings, in descending
                    // order, to csFanCtl.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }
        /// <summary>
        /// Builds the DRAM CHA REF tables: codes 254 down to 129 give 124000 to 249000 (126
        /// positions), and codes 0 to 127 give 250000 to 377000, in steps of 1000. Code 0 is index
        /// 126.
        /// </summary>
        private void buildRefVolTable()
        {
            int x = 254;

            while (x >= 129)
            {
                vt.DDRRefToSMBVal.Add(x);
                // Code 129 ends this segment at index 125 with value 249000.
                vt.DDRRef.Add(124000 + Math.Abs((x - 254) * (249000 - 124000) / (129 - 254)));
                x--;
            }

            x = 0;
            while (x <= 127)
            {
                vt.DDRRefToSMBVal.Add(x);
                // Code 127 ends the table at index 253 with value 377000.
                vt.DDRRef.Add(250000 + Math.Abs((x) * (377000 - 250000) / (127 - 0)));
                x++;
            }


        }
        /// <summary>
        /// Codes 96 down to 1 give 12000 to 59500, and codes 128 to 255 give 60000 to 123500. Both
        /// segments step by 500, because 47500 / 95 and 63500 / 127 are exactly 500.
        /// </summary>
        private void buildRefVolTable3()
        {
            int x = 96;
            while (x >= 1)
            {
                vt.DDRRef3ToSMBVal.Add(x);
                vt.DDRRef3.Add(12000 + Math.Abs((x - 96) * (59500 - 12000) / (1 - 96)));
                x--;
            }
            x = 128;
            while (x <= 255)
            {
                vt.DDRRef3ToSMBVal.Add(x);
                vt.DDRRef3.Add(60000 + Math.Abs((x - 128) * (123500 - 60000) / (255 - 128)));
                x++;
            }
        }
        /// <summary>
        /// Builds DDRRef2 around Volt, half of a Vol6 entry. The lower segment counts codes down
        /// from (Volt − 500 − 12000) / 500 + 1 to 1, with values rising from 12000 to Volt − 500.
        /// The upper segment counts codes up from 128, with values from Volt to 123500 in steps of
        /// 500. With Volt 60000 this gives codes 96..1 for 12000..59500 and codes 128..255 for
        /// 60000..123500.
        /// </summary>
        private void buildRefVolTable2()
        {
            int Vol6_MIN = 128;
            int countX = 0;
            int val = 0;
            // Reads opcode 11 from hardware to get a position in Vol6; a negative position makes
            // Volt fall back to 60000.
            getVol(11, ref val, true);
            // Vol6 index 60 holds 120000, so Volt is 60000; index 86, holding 146000, gives a Volt
            // of 73000.
            Int64 Volt = val >= 0 ? vt.Vol6[val] / 2 : (Int64)60000;
            Int64 rangeMin = 1;
            // The lower segment ends 500 below Volt and the upper segment starts at Volt, so
            // values stay continuous across the jump in codes to 128.
            Int64 rangeMax = Volt - 500;
            countX = Vol6_MIN;

            Int64 rangeMin2 = Volt;
            Int64 rangeMax2 = 123500;
            int countX2 = countX;
            // Both lists are cleared first, so unlike the other builders this one can run again
            // and replace its tables.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // With rangeMax 59500 this is 47500 / 500 + 1 = 96, the number of lower-segment
            // positions.
            int warningMinVal = (int)((rangeMax - 12000) / 500) + 1;
            int warningMin = warningMinVal;
            while (warningMin >= rangeMin)
            {
                // Codes are capped at 127. For Volt 80000 the segment starts at code 136, so the
                // positions for 136 down to 127 all carry 127, and IndexOf in getVol returns the
                // first of them. For Volt 73000 the segment starts at 122, under the cap.
                vt.DDRRef2ToSMBVal.Add(warningMin > 127 ? 127 : warningMin);
                // The divisor 1 − warningMinVal is negative like the numerator, and Math.Abs keeps
                // each step positive. With warningMinVal 96, each code below 96 adds 500.
                vt.DDRRef2.Add(12000 + Math.Abs((warningMin - warningMinVal) * (rangeMax - 12000) / (rangeMin - warningMinVal)));
                warningMin--;
            }


            // For Volt 60000 this is (123500 − 60000) / 500 + 128 = 255, so the upper segment
            // covers 128 positions.
            int warningMaxVal = (int)((rangeMax2 - rangeMin2) / 500) + countX2;
            warningMin = countX2;
            while (warningMin <= warningMaxVal)
            {
                // Codes above 254 are written as 254, so with Volt 60000 the last two positions
                // both carry 254, with values 123000 and 123500.
                vt.DDRRef2ToSMBVal.Add(warningMin > 254 ? 254 : warningMin);
                // The step is (123500 − Volt) divided by the segment length minus one; for Volt
                // 60000 that is 63500 / 127 = 500.
                vt.DDRRef2.Add(rangeMin2 + Math.Abs((warningMin - countX2) * (rangeMax2 - rangeMin2) / (warningMaxVal - countX2)));
                warningMin++;
            }

        }
        /// <summary>
        /// DDRRef4 uses the PLLOC layout: codes 168 down to 129 give 60000 to 99000, and codes 0 to
        /// 100 give 100000 to 200000.
        /// </summary>
        private void buildRefVolTable4()
        {
            int x = 168;
            while (x >= 129)
            {
                vt.DDRRef4ToSMBVal.Add(x);
                vt.DDRRef4.Add(60000 + Math.Abs((x - 168) * (99000 - 60000) / (129 - 168)));
                x--;
            }
            x = 0;
            while (x <= 100)
            {
                vt.DDRRef4ToSMBVal.Add(x);
                vt.DDRRef4.Add(100000 + Math.Abs((x) * (200000 - 100000) / (100 - 0)));
                x++;
            }
        }
        /// <summary>
        /// DDRRef5 copies the Vol1 layout: −1 at index 0, then 60000 to 152000 in steps of 500,
        /// making 186 entries. It likewise stops only on an exact hit of the upper bound.
        /// </summary>
        private void buildRefVolTable5()
        {
            long Vol6_MIN = 60000;
            long Vol6_MAX = 152000;
            long result = 0;
            int i = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                // i = 80 gives 100000 at index 81, the value getVolDefault looks for when the
                // first entry is not negative.
                result = Vol6_MIN + 500 * i;
                vt.DDRRef5.Add(result);
                i++;
            } while (result != Vol6_MAX);
        }
        /// <summary>
        /// DDRRef6 also uses the PLLOC layout: 141 positions with code 0 at index 40.
        /// </summary>
        private void buildRefVolTable6()
        {
            int x = 168;
            while (x >= 129)
            {
                vt.DDRRef6ToSMBVal.Add(x);
                vt.DDRRef6.Add(60000 + Math.Abs((x - 168) * (99000 - 60000) / (129 - 168)));
                x--;
            }
            x = 0;
            while (x <= 100)
            {
                vt.DDRRef6ToSMBVal.Add(x);
                vt.DDRRef6.Add(100000 + Math.Abs((x) * (200000 - 100000) / (100 - 0)));
                x++;
            }
        }
        /// <summary>
        /// DDRRef7 repeats the SA layout: 141 positions with code 0x80 at index 45.
        /// </summary>
        private void buildRefVolTable7()
        {
            int x = 45;
            while (x >= 1)
            {
                vt.DDRRef7ToSMBVal.Add(x);
                vt.DDRRef7.Add(60000 + Math.Abs((x - 45) * (105000 - 61000) / (1 - 45)));
                x--;
            }
            x = 128;
            while (x <= 223)
            {
                vt.DDRRef7ToSMBVal.Add(x);
                vt.DDRRef7.Add(105000 + Math.Abs((x - 128) * (200000 - 105000) / (223 - 128)));
                x++;
            }
        }
        /// <summary>
        /// Codes 173 down to 129 give 60000 to 104000 (45 positions), and codes 0 to 95 give 105000
        /// to 200000, making 141 positions.
        /// </summary>
        private void buildRefVolTable8()
        {
            int x = 173;
            while (x >= 129)
            {
                vt.DDRRef8ToSMBVal.Add(x);
                vt.DDRRef8.Add(60000 + Math.Abs((x - 173) * (104000 - 60000) / (129 - 173)));
                x--;
            }
            x = 0;
            while (x <= 95)
            {
                vt.DDRRef8ToSMBVal.Add(x);
                vt.DDRRef8.Add(105000 + Math.Abs((x) * (200000 - 105000) / (95 - 0)));
                x++;
            }
        }
        /// <summary>
        /// DDRRef9 repeats the IO layout: 141 positions with code 0 at index 35.
        /// </summary>
        private void buildRefVolTable9()
        {
            int x = 163;
            while (x >= 129)
            {
                vt.DDRRef9ToSMBVal.Add(x);
                vt.DDRRef9.Add(60000 + Math.Abs((x - 163) * (94000 - 60000) / (129 - 163)));
                x--;
            }
            x = 0;
            while (x <= 105)
            {
                vt.DDRRef9ToSMBVal.Add(x);
                vt.DDRRef9.Add(95000 + Math.Abs((x) * (200000 - 95000) / (105 - 0)));
                x++;
            }
        }
        /// <summary>
        /// Codes 138 down to 129 give 320000 to 329000 (10 positions), and codes 0 to 80 give
        /// 330000 to 410000, making 91 positions; code 0 is index 10.
        /// </summary>
        private void buildRefVolTable10()
        {
            int x = 138;
            while (x >= 129)
            {
                vt.DDRRef10ToSMBVal.Add(x);
                vt.DDRRef10.Add(320000 + Math.Abs((x - 138) * (329000 - 320000) / (129 - 138)));
                x--;
            }
            x = 0;
            while (x <= 80)
            {
                vt.DDRRef10ToSMBVal.Add(x);
                vt.DDRRef10.Add(330000 + Math.Abs((x) * (410000 - 330000) / (80 - 0)));
                x++;
            }
        }
        /// <summary>
        /// Applies table position pos to opcode Vol, turning it into a register code, a ratio, a
        /// voltage value or an offset depending on the item. pos must be a valid index of that
        /// item's table, or the list indexer throws. Unsupported items and opcodes without a case
        /// are ignored, except that the first three DRAM REF cases still set the GPIO.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)Mainboard.OPCODE.VDDQ_RINGVOLT:  //RING V
                    if (SystemInfor((int)Mainboard.OPCODE.VDDQ_RINGVOLT) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case 6://CPU V          
                    if (SystemInfor(6) != "")
                    {
                        // The same Vol1 value goes to both setVol1 and setRingVol, and the −1
                        // entry at index 0 passes through as −1.
                        setVol1((int)vt.Vol1[pos]);
                        setRingVol((int)vt.Vol1[pos]);
                        // Marking VOL/CPU "on" makes later getVol calls skip the BIOS reading and
                        // take the value from getVCoreOffset instead.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case (int)Mainboard.OPCODE.VDDQ_SAVOLT:  //SA V
                    // Writes the code at pos to register 1 of the SA device. A stored 0x00 would
                    // be sent as 0x80, the same pairing getVol folds on reads.
                    if (SystemInfor((int)Mainboard.OPCODE.VDDQ_SAVOLT) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x1, vt.Vol2ToSMBVal[pos] == 0x00 ? 0x80 : vt.Vol2ToSMBVal[pos]);

                    break;
                case (int)Mainboard.OPCODE.VDDQ_IOVOLT:  //IO V
                    // The remaining register items write the code at pos to the same device and
                    // register that getVol reads, sending 0 in place of 0x80 to match getVol's
                    // treatment of those two codes as one.
                    if (SystemInfor((int)Mainboard.OPCODE.VDDQ_IOVOLT) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, 0x2, vt.Vol3ToSMBVal[pos] == 0x80 ? 0x0 : vt.Vol3ToSMBVal[pos]);

                    break;
                case (int)Mainboard.OPCODE.VDDQ_PLLOC:  //PLLOC V
                    if (SystemInfor((int)Mainboard.OPCODE.VDDQ_PLLOC) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0x2, vt.Vol4ToSMBVal[pos] == 0x80 ? 0x0 : vt.Vol4ToSMBVal[pos]);

                    break;
                case (int)Mainboard.OPCODE.VDDQ_GT:  //GT V
                    if (SystemInfor((int)Mainboard.OPCODE.VDDQ_GT) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, 0x3, vt.Vol5ToSMBVal[pos] == 0x80 ? 0x0 : vt.Vol5ToSMBVal[pos]);

                    break;
                case (int)Mainboard.OPCODE.VDDQ_DRAMVOLT:  //DRAM V
                    if (SystemInfor((int)Mainboard.OPCODE.VDDQ_DRAMVOLT) != "")
                    {
                        //防止突然上升導致跳電，所以改成5步驟往上升
                        int currEndPosition = 0;
                        // The ramp starts from the position read back from the register. If the
                        // register holds a code that is not in the table, this is -1, and pos is
                        // then written directly.
                        getVol(11, ref currEndPosition, true);
                        if (currEndPosition < 0) currEndPosition = pos;

                        // Moves toward pos five table positions at a time and writes each step.
                        // From 60 to 72 it writes positions 65, 70 and 72; from 72 to 60 it writes
                        // 67, 62 and 60. When pos equals the current position, a single write of
                        // pos occurs.
                        if (pos >= currEndPosition)
                        {
                            while (true)
                            {
                                // The conditional clamps the last step to pos, which is what lets
                                // the equality test below end the loop.
                                currEndPosition = pos > currEndPosition + 5 ? currEndPosition + 5 : pos;
                                // Each step writes the code at the intermediate position, with
                                // 0x80 sent as 0 as in the other register writes.
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, 0x1, vt.Vol6ToSMBVal[currEndPosition] == 0x80 ? 0x0 : vt.Vol6ToSMBVal[currEndPosition]);
                                if (pos == currEndPosition)
                                    break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                currEndPosition = pos < currEndPosition - 5 ? currEndPosition - 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, 0x1, vt.Vol6ToSMBVal[currEndPosition] == 0x80 ? 0x0 : vt.Vol6ToSMBVal[currEndPosition]);
                                if (pos == currEndPosition)
                                    break;

                            }
                        }
                    }
                    break;
                case (int)Mainboard.OPCODE.VDDQ_DDR_VREF1:  //DRAM CHA REF V //SMB ADDRESS 0XC8/0XC9/0XCA
                    // The GPIO output is set before the SystemInfor check, so it happens even when
                    // the register write below is skipped; VREF2 and VREF3 repeat the same call.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)Mainboard.OPCODE.VDDQ_DDR_VREF1) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, 0x3, vt.DDRRefToSMBVal[pos] == 0x80 ? 0x0 : vt.DDRRefToSMBVal[pos]);


                    break;
                case (int)Mainboard.OPCODE.VDDQ_DDR_VREF2:  //DRAM CHB REF V
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)Mainboard.OPCODE.VDDQ_DDR_VREF2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, 0x1, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x0 : vt.DDRRef2ToSMBVal[pos]);

                    break;
                case (int)Mainboard.OPCODE.VDDQ_DDR_VREF3:  //DRAM CHB REF V
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)Mainboard.OPCODE.VDDQ_DDR_VREF3) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, 0x2, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x0 : vt.DDRRef2ToSMBVal[pos]);

                    break;
                case (int)Mainboard.OPCODE.VDDQ_DDR_VREF4:  //DRAM CHC REF V
                    if (SystemInfor((int)Mainboard.OPCODE.VDDQ_DDR_VREF4) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, 0x1, vt.DDRRef4ToSMBVal[pos] == 0x80 ? 0x0 : vt.DDRRef4ToSMBVal[pos]);

                    break;
                case (int)Mainboard.OPCODE.VDDQ_PMIC:  //DRAM CHC REF V       //PMIC
                    if (SystemInfor((int)Mainboard.OPCODE.VDDQ_PMIC) != "")
                    {
                        // PMIC positions carry voltage values, not register codes, so the DDRRef5
                        // value goes to setGTVol, and index 0 passes −1.
                        setGTVol((int)vt.DDRRef5[pos]);
                        // Marking VOL/GPU "on" makes getVol's PMIC case use getGTOffset instead of
                        // the BIOS setting.
                        read_INI.IniWriteValue("VOL", "GPU", "on");
                    }
                    break;
                case (int)Mainboard.OPCODE.VDDQ_MC_GT_VREF: // GT VREF V
                    if (SystemInfor((int)Mainboard.OPCODE.VDDQ_MC_GT_VREF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, 0x3, vt.DDRRef6ToSMBVal[pos] == 0x80 ? 0x0 : vt.DDRRef6ToSMBVal[pos]);

                    break;
                case (int)Mainboard.OPCODE.VDDQ_CPURVRCA_VREF: // CPU RVR CA REF V
                    if (SystemInfor((int)Mainboard.OPCODE.VDDQ_CPURVRCA_VREF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, 0x2, vt.DDRRef7ToSMBVal[pos] == 0x80 ? 0x0 : vt.DDRRef7ToSMBVal[pos]);

                    break;
                case (int)Mainboard.OPCODE.VDDQ_CPURVRCB_VREF: // CPU RVR CB REF V
                    if (SystemInfor((int)Mainboard.OPCODE.VDDQ_CPURVRCB_VREF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 0x3, vt.DDRRef8ToSMBVal[pos] == 0x80 ? 0x0 : vt.DDRRef8ToSMBVal[pos]);

                    break;
                case (int)Mainboard.OPCODE.VDDQ_CPURVRGT_VREF: // CPU RVR GT REF V
                    if (SystemInfor((int)Mainboard.OPCODE.VDDQ_CPURVRGT_VREF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, 0x3, vt.DDRRef9ToSMBVal[pos] == 0x80 ? 0x0 : vt.DDRRef9ToSMBVal[pos]);

                    break;
                case (int)Mainboard.OPCODE.VDDQ_VCCST_PLL_VREF: // VCCST_PLL_VREF V
                    if (SystemInfor((int)Mainboard.OPCODE.VDDQ_VCCST_PLL_VREF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, 0x1, vt.DDRRef10ToSMBVal[pos] == 0x80 ? 0x0 : vt.DDRRef10ToSMBVal[pos]);

                    break;
                case (int)Mainboard.OPCODE.VDDQ_GT_OC: // GT OFFSET V
                    // Passes the offset value, x × 100 for position x, with the same domain number
                    // that getVol uses for this opcode.
                    if (SystemInfor((int)Mainboard.OPCODE.VDDQ_GT_OC) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)Mainboard.OPCODE.VDDQ_PLLOC_OC: // PLLOC OFFSET V
                    if (SystemInfor((int)Mainboard.OPCODE.VDDQ_PLLOC_OC) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)Mainboard.OPCODE.VDDQ_BLCK_OC: // BLCK OFFSET V
                    if (SystemInfor((int)Mainboard.OPCODE.VDDQ_BLCK_OC) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)Mainboard.OPCODE.VDDQ_RING_OC: // RING OFFSET V
                    if (SystemInfor((int)Mainboard.OPCODE.VDDQ_RING_OC) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)Mainboard.OPCODE.VDDQ_SA_OC: // SA OFFSET V
                    if (SystemInfor((int)Mainboard.OPCODE.VDDQ_SA_OC) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)Mainboard.OPCODE.VDDQ_IO_OC: // IO OFFSET V
                    if (SystemInfor((int)Mainboard.OPCODE.VDDQ_IO_OC) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }
        /// <summary>
        /// Answers both fixed vendor queries and feature gates for opcode info. A non-empty string,
        /// whether a label or "1", means the item is present; an empty string hides it from getVol,
        /// setVol and buildTable. Opcodes without a case return an empty string.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string value = "";
            byte val;
            switch (info)
            {
                case (int)Mainboard.SYSTEMINFOR.GPU_VENDOR: // GPU VENDOR ID
                    // Vendor answers are fixed strings, and the _2 variants return sMB unchanged.
                    value = "Intel";
                    break;
                case (int)Mainboard.SYSTEMINFOR.GPU_VENDOR_2: // GPU VENDOR ID
                    value = sMB;
                    break;
                case (int)Mainboard.SYSTEMINFOR.MEM_VENDOR: // MEM VENDOR ID
                    value= "Intel";
                    break;
                case (int)Mainboard.SYSTEMINFOR.MEM_VENDOR_2: // MEM VENDOR ID
                    value = sMB;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SIO_VENDOR: // SIO VENDOR ID
                    value = "Nuvoton";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SIO_NANME: // SIO NAME   
                    // The Super I/O name comes from GetSuperIO on every call, not from a stored
                    // value.
                    value = GetSuperIO();
                    break;
                /*Clock*/
                case (int)Mainboard.OPCODE.VDDQ_RINGVOLT:  //RING V
                    // The ring item is exposed only while CPU.LockMailBox returns false, and that
                    // call is made each time this opcode is queried.
                    value = this.CPU.LockMailBox() ? "":"Ring Ratio";
                    break;
                case (int)Mainboard.OPCODE.CPU_RATIO:  //CPU FACTOR
                    value = "CPU Ratio";
                    break;
                case (int)Mainboard.OPCODE.GPU_RATIO:  //GPU FACTOR
                    value = "1";
                    break;
                case (int)Mainboard.OPCODE.GT_RATIO:  //GT FACTOR
                    value = "1";
                    break;
                case (int)Mainboard.OPCODE.BCLK_CPU:  //BCLK CPU
                    // Base clock here, and CPU core voltage, GT voltage and the LED item below,
                    // depend on sMB containing the substring tested. On other boards they return
                    // empty, so their voltage tables are never built and getVol and setVol skip
                    // them.
                    value = sMB.Contains("Z3")? "Base Clock (MHz)":"";
                    break;
                case (int)Mainboard.OPCODE.MEM_FREQ:  //MEM FREQ
                    value = "1";
                    break;
                case (int)Mainboard.OPCODE.DRAM_TIMING:  //DRAM_TIMING
                    value = "1";
                    break;
                /*Voltage*/
                case (int)Mainboard.OPCODE.CPUCORE_V:  //CPU V                
                    value = sMB.Contains("Z3") ? "CPU Core voltage" : "";
                    break;
                case (int)Mainboard.OPCODE.VDDQ_SAVOLT:  //SA V
                    value = "SA voltage";
                    break;
                case (int)Mainboard.OPCODE.VDDQ_IOVOLT:  //IO V
                    value = "IO voltage";
                    break;
                case (int)Mainboard.OPCODE.VDDQ_PLLOC:  //PLLOC V
                    value = "";
                    break;
                case (int)Mainboard.OPCODE.VDDQ_PLLOC_2:  //PLLOC V
                    value = "PLL OC voltage";
                    break;
                case (int)Mainboard.OPCODE.VDDQ_DRAMVOLT:  //DRAM V
                    value = "DRAM voltage";
                    break;
                case (int)Mainboard.OPCODE.VDDQ_DDR_VREF:  //DRAM V
                    value = "DDR VREF";
                    break;
                case (int)Mainboard.OPCODE.VDDQ_DDR_VREF1:  //DRAM CHA REF V
                    value = "";
                    break;
                case (int)Mainboard.OPCODE.VDDQ_DDR_VREF2:  //DRAM CHB REF V
                    value = "";
                    break;
                case (int)Mainboard.OPCODE.VDDQ_DDR_VREF3:  //DRAM CHC REF V
                    value = "";

                    break;
                case (int)Mainboard.OPCODE.VDDQ_DDR_VREF4:  //DRAM CHD REF V
                    value = "";
                    break;
                case (int)Mainboard.OPCODE.VDDQ_PMIC:  //PMIC V
                    value = sMB.Contains("Z3") ? "GT voltage" : "";
                    break;
                case (int)Mainboard.OPCODE.VDDQ_MC_GT_VREF: // GT VREF V
                    value = "";
                    break;
                case (int)Mainboard.OPCODE.VDDQ_CPURVRCA_VREF: // CPU RVR CA REF V
                    value = "";
                    break;
                case (int)Mainboard.OPCODE.VDDQ_CPURVRCB_VREF: // CPU RVR CB REF V
                    value = "PCH voltage";
                    break;
                case (int)Mainboard.OPCODE.VDDQ_CPURVRGT_VREF: // CPU RVR GT REF V
                    value = "ST PLL voltage";
                    break;
                case (int)Mainboard.OPCODE.VDDQ_VCCST_PLL_VREF: // VCCST_PLL_VREF V
                    value = "";
                    break;
                case (int)Mainboard.OPCODE.VDDQ_GT_OC: // GT OFFSET V
                    value = "";
                    break;
                case (int)Mainboard.OPCODE.VDDQ_PLLOC_OC: // PLLOC OFFSET V
                    value = "";
                    break;
                case (int)Mainboard.OPCODE.VDDQ_BLCK_OC: // BLCK OFFSET V
                    value = "";
                    break;
                case (int)Mainboard.OPCODE.VDDQ_RING_OC: // RING OFFSET V
                    value = "";
                    break;
                case (int)Mainboard.OPCODE.VDDQ_SA_OC: // SA OFFSET V
                    value = "";
                    break;
                case (int)Mainboard.OPCODE.VDDQ_IO_OC: // IO OFFSET V
                    value = "";
                    break;
                case 42: //+12               
                    value = "";
                    break;
                case 43: //+5                
                    value = "DRAM voltage";
                    break;
                case 44: //CPU VIO V
                    value = "CPU IO voltage";
                    break;
                case 45: //CPU VSA V
                    value = "CPU SA voltage"; 
                    break;
                case 46: //AVSB V PCH                
                    value = "PCH voltage"; 
                    break;
                case (int)Mainboard.OPCODE.HW_DIMMTT://DIMM
                    value = ""; 
                    break;
                case 48://N/A?             
                    value = "";
                    break;     
                /*FAN*/
                case (int)Mainboard.OPCODE.FAN_CTRL:  //FAN RPM
                    value = "";
                    break;
                case (int)Mainboard.OPCODE.CPUFAN_RPM:  //CPU RPM 1
                    // Fan labels are the same fixed English strings in SystemInfor and OC_HW_Item,
                    // not resource lookups.
                    value = "CPU fan 1";
                    break;
                case (int)Mainboard.OPCODE.PUMPFAN_RPM:  //PUMP RPM 1
                    value = "PUMP fan 1";
                    break;
                case (int)Mainboard.OPCODE.SYSFAN1_RPM:  //SYS RPM 1
                    value = "SYS fan 1";
                    break;
                case (int)Mainboard.OPCODE.SYSFAN2_RPM:  //SYS RPM 2
                    value = "SYS fan 2";
                    break;
                case (int)Mainboard.OPCODE.SYSFAN3_RPM:  //SYS RPM 3
                    value = "SYS fan 3";
                    break;
                case (int)Mainboard.OPCODE.SYSFAN4_RPM:  //SYS RPM 4
                    value = "SYS fan 4";
                    break;
                case (int)Mainboard.OPCODE.SYSFAN5_RPM:  //SYS RPM 5
                    value = "SYS fan 5";
                    break;
                /*Hwmonitor*/
                case (int)Mainboard.OPCODE.HW_CPUTT:
                    // Within this class only emptiness is tested, so "1" and a label both enable
                    // an item.
                    value = "1";
                    break;
                /*LED*/
                case (int)Mainboard.OPCODE.LED_BTN:
                    value = "1";
                    break;
                case (int)Mainboard.OPCODE.LED:
                    value = sMB.Contains("Z3") ?  "1" : "";
                    break;
                case (int)Mainboard.OPCODE.LED_EffectType:
                    value = "";
                    break;
                case (int)Mainboard.OPCODE.LED_Country:
                    value = "";
                    break;
                case (int)Mainboard.OPCODE.LED_CPY:
                    value = "";
                    break;
                case (int)Mainboard.OPCODE.LED_MOBO:
                    value = "";
                    break;
                case (int)Mainboard.OPCODE.LED_GPU:
                    value = "";
                    break;
                /*Hide*/
                case (int)Mainboard.OPCODE.HW_TEMPTT_CPU:
                    // Temperature items return display names rather than "1", while HW_TEMPTT_PCH
                    // returns empty.
                    value = "CPU";
                    break;
                case (int)Mainboard.OPCODE.HW_TEMPTT_CPU_CR:
                    value = "CPU socket";
                    break;
                case (int)Mainboard.OPCODE.HW_TEMPTT_MB:
                    value = "System";
                    break;
                case (int)Mainboard.OPCODE.HW_TEMPTT_PCH:
                    value = "";
                    break;
                /*G-Sensor*/
                case (int)Mainboard.SYSTEMINFOR.G_VENDOR:
                    value = "Intel";
                    break;
                case (int)Mainboard.OPCODE.GSENSOR:
                    value = "";
                    break;
                /*Audio*/
                case (int)Mainboard.SYSTEMINFOR.AUDIO_VENDOR:
                    value = "Realtek";
                    break;
                /*NCT*/
                case (int)Mainboard.OPCODE.HW_MONITOR1:
                    value = "1";
                    break;
                case 111://BIOS新版機種舊版程式
                    //BIOS如果是新的
                    val = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // For a byte, val >> 7 is 0 or 1, so this tests only bit 7: 0x80 or 0xC0 give
                    // "1", and 0x7F gives empty. Convert.ToByte throws if the service's value
                    // cannot be represented as a byte.
                    value = (val >> 7) == 0x1 ? "1" : "";
                    break;
                case 110://New Flag 新版機種新版程式
                    val = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masking first isolates bit 6. Without it, 0xC0 >> 6 would be 3 and fail the
                    // equality; with it, both 0x40 and 0xC0 give "1".
                    val = (byte)(val & 0x40);
                    value = (val >> 6) == 0x1 ? "1" : "";
                    break;
            }


            return value;
        }
        /// <summary>
        /// Returns the display label for opcode info, mostly localized strings from the application
        /// resources, and an empty string where no label is shown. Its choices largely follow
        /// SystemInfor's empty and non-empty answers. FindResource throws
        /// ResourceReferenceKeyNotFoundException for a missing key, so every key used here must
        /// exist in the application resources.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string value = "";
            switch (info)
            {
                /*Clock*/
                case (int)Mainboard.OPCODE.VDDQ_RINGVOLT:  //RING V
                    // Uses the same LockMailBox test as SystemInfor, so the label and the gate
                    // agree.
                    value = this.CPU.LockMailBox() ? "" : (string)Application.Current.FindResource("m_Ringratio");
                    break;
                /*Voltage*/
                case (int)Mainboard.OPCODE.CPUCORE_V:  //CPU V                
                    // The CPU core and GT voltage labels need the same sMB substring as their
                    // SystemInfor gates.
                    value = sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_CPUCore_V"):"";
                    break;
                case (int)Mainboard.OPCODE.VDDQ_SAVOLT:  //SA V
                    // Several keys are reused: m_SA_V and m_IO_V also label sensor cases 45 and
                    // 44, and m_DRAM_V also labels case 43.
                    value = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case (int)Mainboard.OPCODE.VDDQ_IOVOLT:  //IO V
                    value = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case (int)Mainboard.OPCODE.VDDQ_PLLOC:  //PLLOC V
                    value = "";
                    break;
                case (int)Mainboard.OPCODE.VDDQ_PLLOC_2:  //PLLOC V
                    value = (string)Application.Current.FindResource("m_PLLOC_V");
                    break;
                case (int)Mainboard.OPCODE.VDDQ_DRAMVOLT:  //DRAM V
                    value = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)Mainboard.OPCODE.VDDQ_DDR_VREF:  //DRAM V
                    value = "DDR VREF";
                    break;
                case (int)Mainboard.OPCODE.VDDQ_DDR_VREF1:  //DRAM CHA REF V
                    value = "";
                    break;
                case (int)Mainboard.OPCODE.VDDQ_DDR_VREF2:  //DRAM CHB REF V
                    value = "";
                    break;
                case (int)Mainboard.OPCODE.VDDQ_DDR_VREF3:  //DRAM CHC REF V
                    value = "";
                    break;
                case (int)Mainboard.OPCODE.VDDQ_DDR_VREF4:  //DRAM CHD REF V
                    value = "";
                    break;
                case (int)Mainboard.OPCODE.VDDQ_PMIC:  //PMIC V
                    value = sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_GT_V") : "";
                    break;
                case (int)Mainboard.OPCODE.VDDQ_MC_GT_VREF: // GT VREF V
                    value = "";
                    break;
                case (int)Mainboard.OPCODE.VDDQ_CPURVRCA_VREF: // CPU RVR CA REF V
                    value = "";
                    break;
                case (int)Mainboard.OPCODE.VDDQ_CPURVRCB_VREF: // CPU RVR CB REF V
                    value = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)Mainboard.OPCODE.VDDQ_CPURVRGT_VREF: // CPU RVR GT REF V
                    value = (string)Application.Current.FindResource("m_STPLL_V");
                    break;
                case (int)Mainboard.OPCODE.VDDQ_VCCST_PLL_VREF: // VCCST_PLL_VREF V
                    value = "";
                    break;
                case 42: //+12               
                    value = "";
                    break;
                case 43: //+5                
                    value = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case 44: //CPU VIO V
                    value = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case 45: //CPU VSA V
                    value = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case 46: //AVSB V PCH                  
                    value = (string)Application.Current.FindResource("m_PCH_V"); 
                    break;
                case (int)Mainboard.OPCODE.HW_DIMMTT://DIMM
                    value = ""; 
                    break;
                case 48://N/A?             
                    value = "";
                    break;
                 /*FAN*/
                case (int)Mainboard.OPCODE.FAN_CTRL:  //FAN RPM
                    value = "";
                    break;
                case (int)Mainboard.OPCODE.CPUFAN_RPM:  //CPU RPM 1
                    value = "CPU fan 1";
                    break;
                case (int)Mainboard.OPCODE.PUMPFAN_RPM:  //PUMP RPM 1
                    value = "PUMP fan 1";
                    break;
                case (int)Mainboard.OPCODE.SYSFAN1_RPM:  //SYS RPM 1
                    value = "SYS fan 1";
                    break;
                case (int)Mainboard.OPCODE.SYSFAN2_RPM:  //SYS RPM 2
                    value = "SYS fan 2";
                    break;
                case (int)Mainboard.OPCODE.SYSFAN3_RPM:  //SYS RPM 3
                    value = "SYS fan 3";
                    break;
                case (int)Mainboard.OPCODE.SYSFAN4_RPM:  //SYS RPM 4
                    value = "SYS fan 4";
                    break;
                case (int)Mainboard.OPCODE.SYSFAN5_RPM:  //SYS RPM 5
                    value = "SYS fan 5";
                    break;
                /*Hide*/
                case (int)Mainboard.OPCODE.HW_TEMPTT_CPU:
                    value = "CPU core";
                    break;
                case (int)Mainboard.OPCODE.HW_TEMPTT_CPU_CR:
                    value = "CPU socket";
                    break;
                case (int)Mainboard.OPCODE.HW_TEMPTT_MB:
                    // Only the system temperature label is localized; the two CPU temperature
                    // labels are fixed English text.
                    value = (string)Application.Current.FindResource("m_SYS");
                    break;
                case (int)Mainboard.OPCODE.HW_TEMPTT_PCH:
                    value = "";
                    break;
                // These clock, monitor, LED and vendor items get no label here, even where
                // SystemInfor reports them as present.
                case (int)Mainboard.OPCODE.CPU_RATIO:/*Clock*/
                case (int)Mainboard.OPCODE.BCLK_CPU:
                case (int)Mainboard.OPCODE.GPU_RATIO:  
                case (int)Mainboard.OPCODE.GT_RATIO:  
                case (int)Mainboard.OPCODE.MEM_FREQ:  
                case (int)Mainboard.OPCODE.DRAM_TIMING:
                case (int)Mainboard.OPCODE.HW_CPUTT:/*Hwmonitor*/
                case (int)Mainboard.OPCODE.LED_CPY: /*LED*/
                case (int)Mainboard.OPCODE.LED_MOBO:
                case (int)Mainboard.OPCODE.LED_GPU:
                case (int)Mainboard.SYSTEMINFOR.GPU_VENDOR:/*GPU_VENDOR*/
                case (int)Mainboard.SYSTEMINFOR.GPU_VENDOR_2:
                case (int)Mainboard.SYSTEMINFOR.MEM_VENDOR: /*MEM_VENDOR*/
                case (int)Mainboard.SYSTEMINFOR.MEM_VENDOR_2:
                case (int)Mainboard.SYSTEMINFOR.SIO_VENDOR:/*SIO_VENDOR*/
                case (int)Mainboard.SYSTEMINFOR.SIO_NANME:/*SIO_NANME*/
                case (int)Mainboard.SYSTEMINFOR.G_VENDOR:/*G_VENDOR*/
                case (int)Mainboard.OPCODE.GSENSOR:/*G-Sensor*/
                case (int)Mainboard.SYSTEMINFOR.AUDIO_VENDOR:/*AUDIO_VENDOR*/
                case (int)Mainboard.OPCODE.LED_BTN:/*LED*/
                case (int)Mainboard.OPCODE.LED:
                case (int)Mainboard.OPCODE.LED_EffectType:
                case (int)Mainboard.OPCODE.LED_Country:
                case (int)Mainboard.OPCODE.HW_MONITOR1:/*Hwmonitor*/
                    value = "";
                    break;



            }

            return value;
        }
    }
}
