/*
 * Reads and writes the voltage, ratio and fan settings of one mainboard model by converting
 * between list positions, voltage values and raw bus bytes. The build routines fill paired lists
 * such as Vol2 and Vol2ToSMBVal. One list holds voltages in units where 100000 means 1.0, and its
 * twin holds, at the same position, the byte that a bus register uses for that voltage. getVol,
 * setVol, getVolDefault, IsWarningLevel and getWarningLevel then work only with positions into
 * those lists, so the lists must be filled before any position is used. Almost every hardware path
 * first asks SystemInfor for a label, and an empty label turns that item into a no-op.
 * buildRefVolTable2 derives its list from a live reading of the VOL_ST item, so it depends on Vol6
 * already existing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Win32;
using System.Windows;


using CommandCenter.CPU.Intel;
using CommandCenter.Class;
using CommandCenter.CPU;
using System.Management;
using CommandCenter.UPI;



namespace CommandCenter.MB.Z370
{
    class MS7B46_2:Mainboard
    {
        // local variable for storage memory frequency info.
        float fdramfreq = 0;
        /// <summary>
        /// Order matters here. The INI reader and up9506 are created before anything can call
        /// getVol, and fdramfreq is computed last, so it is still 0 while the table loop runs.
        /// getVolDefault later compares fdramfreq with 2300 to choose the SA and IO defaults.
        /// </summary>
        public MS7B46_2()
        {
            // getVol consults this INI file before the BIOS for the ring ratio. The path is
            // strWindir joined directly to a fixed relative path, so strWindir has to end with a
            // separator for the result to name the intended file.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");
            // Calls buildTable for each index from 0 to 31 on thread-pool threads, and logs each
            // index cast to SYSTEMINFOR before building. The calls run in no fixed order and may
            // overlap one another.
            Parallel.For(0, 32, (i) => { Class_LogMessage.WriteLog(String.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false); buildTable(i); });
            // This controller wrapper shares the SMBus service. getVol reads core and GT voltage
            // through it, and setVol writes them through it.
            up9506 = new CommandCenter.UPI.uP9506(Class_MSISMBService);
            double v = 0;
            // GetDRAMFrequency also fills v through its ref parameter, but only the float return
            // is kept, in fdramfreq.
            fdramfreq = GetDRAMFrequency(ref v, getCPUClock(true));
        }
        /// <summary>
        /// Returns the value for item Vol divided by 100000 and reports the item's list position
        /// through pos1. When bHWAction is false, no hardware is touched: pos1 stays 0 and the
        /// method returns the m_ field cached by the last hardware read. When bHWAction is true and
        /// SystemInfor labels the item, the case reads the device, turns the raw byte into a
        /// position through the matching ToSMBVal list, and caches the voltage at that position. A
        /// byte not found in the list sets pos1 to -1 and leaves the cache unchanged.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float ret = 0;
            List<string> OutputList = new List<string>();
            String strTemp = "";
            bool bBailOut = false;
            // The reset comes first so that every path skipping the hardware reports position 0
            // rather than whatever the caller passed in.
            pos1 = 0;
            byte m_SMBVal = 0;
            switch (Vol)
            {
                case (int)MOTHERBOARD_VOLTAGE.VOL_RING:
                    if (bHWAction && SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_RING) != "")
                    {
                        // A non-blank INI value takes priority over the BIOS. It goes through
                        // Convert.ToInt16 outside any try block, so text that is not a 16-bit
                        // integer throws out of getVol, while a bad BIOS string is caught below.
                        strTemp = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(strTemp))
                        {
                            // A true bBailOut marks a usable reply, and only then is the text
                            // parsed. A parse exception or a false flag both set ret to -1.
                            strTemp = Class_MSIBIOSDataService.GetBIOS(ref OutputList, "Ring Ratio", ref bBailOut);
                            if (bBailOut)
                            {
                                try
                                {
                                    ret = Class_LogMessage.StringToInt(strTemp);
                                }
                                catch (Exception)
                                {
                                    ret = -1;
                                }
                            }
                            else
                                ret = -1;
                        }
                        else
                            ret = Convert.ToInt16(strTemp);

                        // The ratio becomes its position in RingRatio. A -1 ratio, or any ratio
                        // missing from the list, gives position -1.
                        pos1 = vt.RingRatio.IndexOf(ret);
                    }
                    // The ring case returns its position rather than a ratio, so the float return
                    // is pos1 divided by 100000.
                    ret = pos1;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUCORE1:
                    if (bHWAction && SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_CPUCORE1) != "")
                    {
                        // Reads the core voltage from the controller at 0x8A, the same value as
                        // VOL1_SLV. It then snaps the reading to the Vol1 entry with the smallest
                        // GetVoltageDiscount key. OrderBy is stable, so on a tie the earliest
                        // entry wins, and First throws if Vol1 is still empty.
                        m_Vol1 = up9506.getVCoreVoltage(0x8A);
                        pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        // When the snapped entry is found, the cache stores that exact list value
                        // instead of the raw controller reading.
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count) m_Vol1 = vt.Vol1[pos1];
                    }
                    ret = m_Vol1;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUSA1:
                    if (bHWAction && SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_CPUSA1) != "")
                    {
                        // The SA list codes its 105000 entry as 128, while the register reports
                        // that setting as 0. A read of 0 is therefore mapped to 128 before the
                        // lookup, and setVol maps 128 back to 0 on write.
                        m_SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        if (m_SMBVal == 0) m_SMBVal = 128; // prevent
                        // Worked example: byte 0 becomes 128, which is found at index 45; Vol2[45]
                        // is 105000, returned as 1.05. A byte outside both code runs, such as 50,
                        // gives -1.
                        pos1 = vt.Vol2ToSMBVal.IndexOf(m_SMBVal);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count()) m_Vol2 = vt.Vol2[pos1];
                    }
                    ret = m_Vol2;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUIO1:
                    if (bHWAction && SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_CPUIO1) != "")
                    {
                        // The IO list contains code 0 and no 128, so the mapping runs the other
                        // way here: a read of 128 is looked up as 0, which sits at index 35 with
                        // 95000.
                        m_SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        if (m_SMBVal == 128) m_SMBVal = 0; // prevent
                        // Vol3ToSMBVal holds codes 163 down to 129, then 0 up to 105. Any byte
                        // between 106 and 127, or above 163, finds no position.
                        pos1 = vt.Vol3ToSMBVal.IndexOf(m_SMBVal);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count()) m_Vol3 = vt.Vol3[pos1];
                    }
                    ret = m_Vol3;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_PLLOC:
                    if (bHWAction && SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_PLLOC) != "")
                    {
                        // Same mapping as the IO case. Code 0 sits at index 40 of Vol4 and pairs
                        // with 100000.
                        m_SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (m_SMBVal == 128) m_SMBVal = 0; // prevent
                        pos1 = vt.Vol4ToSMBVal.IndexOf(m_SMBVal);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count()) m_Vol4 = vt.Vol4[pos1];

                    }
                    ret = m_Vol4;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM:
                    if (bHWAction && SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_DRAM) != "")
                    {
                        // Same 128-to-0 mapping. In Vol5, code 0 sits at index 60 with 120000, the
                        // first entry of the upper run.
                        m_SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (m_SMBVal == 128) m_SMBVal = 0; // prevent
                        pos1 = vt.Vol5ToSMBVal.IndexOf(m_SMBVal);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count()) m_Vol5 = vt.Vol5[pos1];
                    }
                    ret = m_Vol5;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_ST:
                    if (bHWAction && SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_ST) != "")
                    {
                        // The ST list follows the SA convention: a read of 0 becomes 128, found at
                        // index 60 of Vol6 with 120000. setVol reads this same cache when it steps
                        // the voltage.
                        m_SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        if (m_SMBVal == 0) m_SMBVal = 128; // prevent
                        pos1 = vt.Vol6ToSMBVal.IndexOf(m_SMBVal);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count()) m_Vol6 = vt.Vol6[pos1];
                    }
                    ret = m_Vol6;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF1:
                    if (bHWAction && SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF1) != "")
                    {
                        // A read of 128 becomes 0. In DDRRef, code 0 sits at index 126 with
                        // 250000.
                        m_SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (m_SMBVal == 128) m_SMBVal = 0; // prevent
                        pos1 = vt.DDRRefToSMBVal.IndexOf(m_SMBVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol1 = vt.DDRRef[pos1];

                    }
                    ret = m_RefVol1;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF2:
                    if (bHWAction && SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF2) != "")
                    {
                        // The position here depends on the list that buildRefVolTable2 built from
                        // the VOL_ST reading. With a base of 60000, code 128 sits at index 96 and
                        // pairs with 60000.
                        m_SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (m_SMBVal == 0) m_SMBVal = 128; // prevent
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(m_SMBVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    ret = m_RefVol2;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF3:
                    if (bHWAction && SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF3) != "")
                    {
                        // This case reads its own register but looks the byte up in the DDRRef2
                        // lists, the same lists the REF2 case uses, and caches the result in
                        // m_RefVol3.
                        m_SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (m_SMBVal == 0) m_SMBVal = 128; // prevent
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(m_SMBVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    ret = m_RefVol3;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF4:
                    if (bHWAction && SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF4) != "")
                    {
                        // A read of 128 becomes 0, which sits at index 40 of DDRRef4 with 100000.
                        m_SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (m_SMBVal == 128) m_SMBVal = 0; // prevent
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(m_SMBVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count()) m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    ret = m_RefVol4;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUGT:
                    if (bHWAction && SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_CPUGT) != "")
                    {
                        // GT uses the same nearest-entry snap as the core case, on DDRRef5, whose
                        // index 0 is the -1 entry. First throws if DDRRef5 was never filled.
                        m_RefVol5 = up9506.getGPUVoltage(0x8A);
                        pos1 = vt.DDRRef5.IndexOf((int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count) m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    ret = m_RefVol5;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_PCH:
                    if (bHWAction && SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_PCH) != "")
                    {
                        // A read of 128 becomes 0, which sits at index 40 of DDRRef6 with 100000.
                        m_SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (m_SMBVal == 128) m_SMBVal = 0; // prevent
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(m_SMBVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count()) m_RefVol6 = vt.DDRRef6[pos1];

                    }
                    ret = m_RefVol6;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_STPLL:
                    if (bHWAction && SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_STPLL) != "")
                    {
                        // A read of 0 becomes 128, which sits at index 40 of DDRRef7 with 100000.
                        m_SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        if (m_SMBVal == 0) m_SMBVal = 128; // prevent
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(m_SMBVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count()) m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    ret = m_RefVol7;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF0:
                    if (bHWAction && SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF0) != "")
                    {
                        // A read of 128 becomes 0, which sits at index 45 of DDRRef8 with 105000.
                        m_SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        if (m_SMBVal == 128) m_SMBVal = 0; // prevent
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(m_SMBVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count()) m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    ret = m_RefVol8;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF5:
                    if (bHWAction && SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF5) != "")
                    {
                        // A read of 128 becomes 0, which sits at index 35 of DDRRef9 with 95000.
                        m_SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
                        if (m_SMBVal == 128) m_SMBVal = 0; // prevent
                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(m_SMBVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count()) m_RefVol9 = vt.DDRRef9[pos1];

                    }
                    ret = m_RefVol9;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF6:
                    if (bHWAction && SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF6) != "")
                    {
                        // A read of 128 becomes 0, which sits at index 10 of DDRRef10 with 330000,
                        // just above the ten entries from 320000 to 329000.
                        m_SMBVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
                        if (m_SMBVal == 128) m_SMBVal = 0; // prevent
                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(m_SMBVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count()) m_RefVol10 = vt.DDRRef10[pos1];

                    }
                    ret = m_RefVol10;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUCORE_OFFSET:
                    if (bHWAction && SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_CPUCORE_OFFSET) != "")
                    {
                        // getVolOffset takes a selector: 0x0 here, then 0x2, 0x1, 0x3, 0x4 and 0x5
                        // in the following cases, the same numbers setVol writes with. The result
                        // is truncated to int and located in an offset list whose entries step by
                        // 100, so 5000 lands at index 50. A value off that grid gives -1.
                        m_VolOffset1 = getVolOffset(0x0);
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    ret = m_VolOffset1;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUCORE_OFFSET1:
                    if (bHWAction && SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_CPUCORE_OFFSET1) != "")
                    {
                        m_VolOffset2 = getVolOffset(0x2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    ret = m_VolOffset2;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUGT_OFFSET:
                    if (bHWAction && SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_CPUGT_OFFSET) != "")
                    {
                        m_VolOffset3 = getVolOffset(0x1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    ret = m_VolOffset3;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_VDDQ_OFFSET:
                    if (bHWAction && SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_VDDQ_OFFSET) != "")
                    {
                        m_VolOffset4 = getVolOffset(0x3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    ret = m_VolOffset4;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_PLLOC_OFFSET:
                    if (bHWAction && SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_PLLOC_OFFSET) != "")
                    {
                        m_VolOffset5 = getVolOffset(0x4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    ret = m_VolOffset5;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_STPLL_OFFSET:
                    if (bHWAction && SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_STPLL_OFFSET) != "")
                    {
                        m_VolOffset6 = getVolOffset(0x5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    ret = m_VolOffset6;
                    break;
                // --- read only ---
                case (int)MOTHERBOARD_VOLTAGE.VOL_GT_H:
                    if (bHWAction && SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_GT_H) != "")
                    {
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    // Read-only sensors: the super I/O reading is cached without a retry and
                    // multiplied by 100, so the shared division by 100000 returns the reading
                    // divided by 1000. For example, 1200 returns as 1.2.
                    ret = m_HWVol1 * 100;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUCORE1_H:
                    if (bHWAction && SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_CPUCORE1_H) != "")
                    {
                        // The loop re-reads while the value is zero or negative. It ends on the
                        // first positive reading or when the counter check fires, and whatever was
                        // read last is cached, even if still zero.
                        for (int i = 0; ; i++)
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2f; // measured value differentiate with reported value about 2 times.
                            if (i > 5) { break; } // only can try 5 times.
                            if (m_HWVol2 > 0f) { break; }
                        }
                    }
                    ret = m_HWVol2 * 100;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_H:
                    if (bHWAction && SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_DRAM_H) != "")
                    {
                        for (int i = 0; ; i++)
                        {
                            // Channel 0x86 is also read by the PCH_H and DRAM1_H cases. Each case
                            // keeps its own cached field, so the three can differ only by when
                            // they were last read.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5) { break; } // only can try 5 times.
                            if (m_HWVol3 > 0f) { break; }
                        }
                    }
                    ret = m_HWVol3 * 100;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUSA1_H:
                    if (bHWAction && SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_CPUSA1_H) != "")
                    {
                        for (int i = 0; ; i++)
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                            if (i > 5) { break; } // only can try 5 times.
                            if (m_HWVol4 > 0f) { break; }
                        }
                    }
                    ret = m_HWVol4 * 100;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUIO1_H:
                    if (bHWAction && SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_CPUIO1_H) != "")
                    {
                        for (int i = 0; ; i++)
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (i > 5) { break; } // only can try 5 times.
                            if (m_HWVol5 > 0f) { break; }
                        }
                    }
                    ret = m_HWVol5 * 100;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_PCH_H:
                    if (bHWAction && SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_PCH_H) != "")
                    {
                        for (int i = 0; ; i++)
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86) * 1;
                            if (i > 5) { break; } // only can try 5 times.
                            if (m_HWVol6 > 0f) { break; }
                        }
                    }
                    ret = m_HWVol6 * 100;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM1_H:
                    if (bHWAction && SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_DRAM1_H) != "")
                    {
                        for (int i = 0; ; i++)
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5) { break; } // only can try 5 times.
                            if (m_HWVol7 > 0f) { break; }
                        }
                    }
                    ret = m_HWVol7 * 100;
                    break;
            }      
            // One scaling step serves every case, so list values such as 120000 come back as 1.2
            // and 95000 as 0.95.
            float i_ret = ret / 100000;
            return i_ret;
        }

        /// <summary>
        /// Returns the list position of the default setting for item Vol as a double. It returns -1
        /// when the item has no case, when its default value is missing from the list, or, for
        /// VOL_GT, when SystemInfor gives no label. Every position comes from IndexOf on the same
        /// lists that getVol and setVol use, so the tables must be built first.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double ret = -1;
            switch (Vol)
            {
                case (int)MOTHERBOARD_VOLTAGE.VOL_RING:
                    ret = 0;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_MULTIPLIER:
                    // The default multiplier position is the position of the maximum non-turbo
                    // ratio that the CPU service reports, found in the Multiplier list.
                    int m_CPUMaxRatio = 0, m_CPUMinRatio = 0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref m_CPUMaxRatio, ref m_CPUMinRatio);
                    ret = vt.Multiplier.IndexOf(m_CPUMaxRatio);
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_GT:
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_GT) != "")
                    {
                        int m_g = 0; // GT value of hardware. this could be meaning for what reference in software table.
                        // Reads the current GT ratio from a fixed physical address through the
                        // comm service and converts it to a position in GPURatio. A ratio not in
                        // the list gives -1.
                        m_g = Class_PELRAVELCommService.readMemory(0xFED15998);
                        ret = Convert.ToDouble(vt.GPURatio.IndexOf(m_g));
                    }
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUCORE1:
                    // buildVolTable1 always puts -1 at index 0, so with that table this check
                    // picks -1 and the default becomes position 0. Reading Vol1[0] throws if the
                    // table is still empty.
                    long defaultVol = 120000;
                    if (vt.Vol1[0] < 0) defaultVol = -1;
                    ret = vt.Vol1.IndexOf(defaultVol); // if ever change default value of voltage please notice "auto" menu item.
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUSA1:
                    // fdramfreq decides the SA default. At 2300 or above, the default is the
                    // 115000 entry at index 55; otherwise it is code 128 at index 45, with 105000.
                    if (fdramfreq >= 2300f)
                    {
                        ret = vt.Vol2.IndexOf(115000);
                    }
                    else
                        ret = vt.Vol2ToSMBVal.IndexOf(128);
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUIO1:
                    // For IO, an fdramfreq of 2300 or more picks 110000 at index 50; lower values
                    // pick code 0 at index 35.
                    if (fdramfreq >= 2300f)
                    {
                        ret = vt.Vol3.IndexOf(110000);
                    }
                    else
                        ret = vt.Vol3ToSMBVal.IndexOf(0); // 0.95
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_PLLOC:
                    // Code 0 sits at index 40 of Vol4, with 100000.
                    ret = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM:
                    // bNewCPU selects 130000, at index 70 of Vol5, rather than 120000 at index 60.
                    ret = vt.Vol5.IndexOf(MOTHERBOARD_VARIABLE.bNewCPU ? 130000 : 120000);
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_ST:
                    // Code 128 sits at index 60 of Vol6, with 120000.
                    ret = vt.Vol6ToSMBVal.IndexOf(128);
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF1:
                    // Code 0 sits at index 126 of DDRRef, with 250000.
                    ret = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF2:
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF3:
                    // REF2 and REF3 share the DDRRef2 default. Code 128 marks the first entry at
                    // the base taken from VOL_ST, which is index 96 when the base is 60000.
                    ret = vt.DDRRef2ToSMBVal.IndexOf(128);

                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF4:
                    // Code 0 sits at index 40 of DDRRef4, with 100000.
                    ret = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUGT:
                    // Same rule as the core default. DDRRef5 starts with -1, so the default is
                    // position 0, and DDRRef5[0] throws on an empty list.
                    long defaultGTVol = 100000;
                    if (vt.DDRRef5[0] < 0) defaultGTVol = -1;
                    ret = vt.DDRRef5.IndexOf(defaultGTVol); // if ever change default value of voltage please notice "auto" menu item.
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_PCH:
                    // Code 0 sits at index 40 of DDRRef6.
                    ret = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_STPLL:
                    // Code 128 sits at index 40 of DDRRef7.
                    ret = vt.DDRRef7ToSMBVal.IndexOf(128); // 1.0
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF0:
                    // Code 0 sits at index 45 of DDRRef8, with 105000.
                    ret = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF5:
                    // Code 0 sits at index 35 of DDRRef9, with 95000.
                    ret = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF6:
                    // Code 0 sits at index 10 of DDRRef10, with 330000.
                    ret = vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;
                // A default label placed between cases does not change matching. Ids with no case
                // fall through here and keep -1.
                default:
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUCORE_OFFSET:
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUCORE_OFFSET1:
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUGT_OFFSET:
                case (int)MOTHERBOARD_VOLTAGE.VOL_VDDQ_OFFSET:
                case (int)MOTHERBOARD_VOLTAGE.VOL_PLLOC_OFFSET:
                case (int)MOTHERBOARD_VOLTAGE.VOL_STPLL_OFFSET:
                    // All six offset items take the zero entry of VolOffset2. That entry is index
                    // 0, and the six offset lists are built identically, so position 0 means no
                    // offset in each of them.
                    ret = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return ret;
        }
        /// <summary>
        /// Returns true when the entry at pos reaches the item's upper threshold; for FSB it also
        /// returns true below the lower one. pos indexes the list directly, so a position outside
        /// the list throws, and items without a case return false. Example: Vol1 position 153 holds
        /// 60000 + 152 × 500 = 136000, which equals Vol1_Upper, so it warns.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool RetVal = false;
            switch (Vtype)
            {
                case (int)MOTHERBOARD_VOLTAGE.VOL_FSB:
                    // With FSB_Lower 97 and FSB_Upper 103, the entries 97 through 103 pass, while
                    // 96 or 104 warn.
                    if ((vt.FSB[pos] > (int)(VOLTAGE_THRESHOLD.FSB_Upper))
                        || (vt.FSB[pos] < (int)(VOLTAGE_THRESHOLD.FSB_Lower)))
                        RetVal = true;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUCORE1:
                    if (vt.Vol1[pos] >= (int)(VOLTAGE_THRESHOLD.Vol1_Upper)) RetVal = true;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUSA1:
                    if (vt.Vol2[pos] >= (int)(VOLTAGE_THRESHOLD.Vol2_Upper)) RetVal = true;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUIO1:
                    if (vt.Vol3[pos] >= (int)(VOLTAGE_THRESHOLD.Vol3_Upper)) RetVal = true;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_PLLOC:
                    if (vt.Vol4[pos] >= (int)(VOLTAGE_THRESHOLD.Vol4_Upper)) RetVal = true;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM:
                    if (vt.Vol5[pos] >= (int)(VOLTAGE_THRESHOLD.Vol5_Upper)) RetVal = true;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_ST:
                    if (vt.Vol6[pos] >= (int)(VOLTAGE_THRESHOLD.Vol6_Upper)) RetVal = true;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF1:
                    if (vt.DDRRef[pos] >= (int)(VOLTAGE_THRESHOLD.RefVol_Upper)) RetVal = true;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF2:
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF3:
                    if (vt.DDRRef2[pos] >= (int)(VOLTAGE_THRESHOLD.RefVol2_Upper)) RetVal = true;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF4:
                    if (vt.DDRRef4[pos] >= (int)(VOLTAGE_THRESHOLD.RefVol4_Upper)) RetVal = true;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUGT:
                    if (vt.DDRRef5[pos] >= (int)(VOLTAGE_THRESHOLD.RefVol5_Upper)) RetVal = true;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_PCH:
                    if (vt.DDRRef6[pos] >= (int)(VOLTAGE_THRESHOLD.RefVol6_Upper)) RetVal = true;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_STPLL:
                    if (vt.DDRRef7[pos] >= (int)(VOLTAGE_THRESHOLD.RefVol7_Upper)) RetVal = true;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF0:
                    if (vt.DDRRef8[pos] >= (int)(VOLTAGE_THRESHOLD.RefVol8_Upper)) RetVal = true;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUCORE_OFFSET:
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUCORE_OFFSET1:
                    // Both core offset items are judged against VolOffset2, whose 5000 limit sits
                    // at index 50.
                    if (vt.VolOffset2[pos] >= (int)(VOLTAGE_THRESHOLD.VolOffset2_Upper)) RetVal = true;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUGT_OFFSET:
                    // VolOffset3's 10000 limit sits at index 100.
                    if (vt.VolOffset3[pos] >= (int)(VOLTAGE_THRESHOLD.VolOffset3_Upper)) RetVal = true;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_VDDQ_OFFSET:
                case (int)MOTHERBOARD_VOLTAGE.VOL_PLLOC_OFFSET:
                case (int)MOTHERBOARD_VOLTAGE.VOL_STPLL_OFFSET:
                    // The remaining three offset items share VolOffset4 and its 20000 limit at
                    // index 200.
                    if (vt.VolOffset4[pos] >= (int)(VOLTAGE_THRESHOLD.VolOffset4_Upper)) RetVal = true;
                    break;
            }
            return RetVal;
        }
        /// <summary>
        /// Fills minIndex and maxIndex with the list range treated as safe for item Vtype. minIndex
        /// is 0, and maxIndex is the position of the entry with the smallest GetVoltageDiscount key
        /// against the item's upper threshold. Items without a case leave both refs unchanged.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                // FSB uses exact matches instead. A missing lower bound falls back to 0 and a
                // missing upper bound to the last index; when 97 and 103 are both in the list, the
                // range is exactly their two positions.
                case (int)MOTHERBOARD_VOLTAGE.VOL_FSB: minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0; maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1; break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUCORE1:
                    // Picks the Vol1 entry ranked first against Vol1_Upper and converts it through
                    // a string and a double to an int before locating it again. First throws on an
                    // empty list.
                    string s1 = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    Int32 val1 = (int)Convert.ToDouble(s1);
                    // IndexOf returns the first position that holds the chosen value. A miss falls
                    // back to 0, which collapses the range to its first entry.
                    if (vt.Vol1.IndexOf(val1) > -1)
                        maxIndex = vt.Vol1.IndexOf(val1);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUSA1:
                    // The lists below use the same search without the string step, each against
                    // its own upper threshold, with 0 as the fallback.
                    int val2 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf(val2) > -1)
                        maxIndex = vt.Vol2.IndexOf(val2);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUIO1:
                    int val3 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(val3) > -1)
                        maxIndex = vt.Vol3.IndexOf(val3);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_PLLOC:
                    int val4 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(val4) > -1)
                        maxIndex = vt.Vol4.IndexOf(val4);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM:
                    int val5 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(val5) > -1)
                        maxIndex = vt.Vol5.IndexOf(val5);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_ST:
                    int val6 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(val6) > -1)
                        maxIndex = vt.Vol6.IndexOf(val6);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF1:
                    int valRef1 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(valRef1) > -1)
                        maxIndex = vt.DDRRef.IndexOf(valRef1);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF2:
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF3:
                    // REF2 and REF3 both use DDRRef2 and RefVol2_Upper. That list is rebuilt from
                    // the VOL_ST reading, so the resulting maxIndex moves with it.
                    int valRef2 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    if (vt.DDRRef2.IndexOf(valRef2) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(valRef2);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF4:
                    int valRef4 = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    if (vt.DDRRef4.IndexOf(valRef4) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(valRef4);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUGT:
                    int valRef5 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(valRef5) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(valRef5);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_PCH:
                    int valRef6 = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    if (vt.DDRRef6.IndexOf(valRef6) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(valRef6);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_STPLL:
                    int valRef7 = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    if (vt.DDRRef7.IndexOf(valRef7) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(valRef7);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF0:
                    int valRef8 = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                    if (vt.DDRRef8.IndexOf(valRef8) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(valRef8);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUCORE_OFFSET:
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUCORE_OFFSET1:
                    {
                        // The offset items fall back to the last index rather than 0 when the
                        // search misses, which leaves the whole list open. The core offsets use
                        // VolOffset1 here, where 5000 is index 50.
                        int valRef9 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                        if (vt.VolOffset1.IndexOf(valRef9) > -1)
                            maxIndex = vt.VolOffset1.IndexOf(valRef9);
                        else
                            maxIndex = vt.VolOffset1.Count - 1;

                        minIndex = 0;
                        break;
                    }
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUGT_OFFSET:
                    {
                        // For VolOffset3, 10000 would be index 100.
                        int valRef9 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                        if (vt.VolOffset3.IndexOf(valRef9) > -1)
                            maxIndex = vt.VolOffset3.IndexOf(valRef9);
                        else
                            maxIndex = vt.VolOffset3.Count - 1;

                        minIndex = 0;
                        break;
                    }
                case (int)MOTHERBOARD_VOLTAGE.VOL_VDDQ_OFFSET:
                case (int)MOTHERBOARD_VOLTAGE.VOL_PLLOC_OFFSET:
                case (int)MOTHERBOARD_VOLTAGE.VOL_STPLL_OFFSET:
                    {
                        // For VolOffset4, 20000 would be index 200.
                        int valRef9 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                        if (vt.VolOffset4.IndexOf(valRef9) > -1)
                            maxIndex = vt.VolOffset4.IndexOf(valRef9);
                        else
                            maxIndex = vt.VolOffset4.Count - 1;

                        minIndex = 0;
                        break;
                    }
                default:
                    break;
            }
        }
        /// <summary>
        /// Use for define what Voltage will used. this information would be use by DLL.
        /// </summary>
        private void buildVolTable1()
        {
            // Fills Vol1 with a -1 entry followed by 60000 to 155000 in steps of 500, 192 entries
            // in all, so position k ≥ 1 holds 60000 + 500 × (k − 1). The loop stops only when temp
            // equals i_max exactly, so i_max must be i_min plus a multiple of 500. Vol1 has no
            // ToSMBVal twin, because setVol sends the value itself to up9506.
            int i_max = 155000, i_min = 60000;
            long temp = 0;
            int i = 0;
            vt.Vol1.Add(-1); // VR Fail
            do
            {
                temp = i_min + 500 * i;
                vt.Vol1.Add(temp);
                i++;
            } while (temp != i_max);

        }
        /// <summary>
        /// Use for define what Voltage infor would be used. this information would be use by DLL.
        /// </summary>
        private void buildVolTable2()
        {
            // Two runs keep the twin lists aligned by position. Codes 45 down to 1 give 60000 to
            // 104000, then codes 128 to 223 give 105000 to 200000, both in steps of 1000, for 141
            // entries in rising voltage order. Each formula is a straight line between its end
            // points, and the integer division is exact because each span divides evenly by its
            // code count.
            for (int i = 45; i >= 1; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(60000 + Math.Abs((i - 45) * (44000 - 0) / (-44)));
            }

            for (int i = 128; i <= 223; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(105000 + Math.Abs((i - 128) * (200000 - 105000) / (223 - 128)));
            }
        }
        /// <summary>
        /// Use for define what Voltage infor would be used. this information would be use by DLL.
        /// </summary>
        private void buildVolTable3()
        {
            // Codes 163 down to 129 give 60000 to 94000 (35 entries), then codes 0 to 105 give
            // 95000 to 200000, all in steps of 1000, so code 0 sits at position 35.
            for (int i = 163; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(60000 + Math.Abs((i - 163) * (94000 - 60000) / (-34)));
            }

            for (int i = 0; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000 + Math.Abs((i - 0) * (200000 - 95000) / (105)));
            }
        }
        /// <summary>
        /// Use for define what Voltage infor would be used. this information would be use by DLL.
        /// </summary>
        private void buildVolTable4()
        {
            // Codes 168 down to 129 give 60000 to 99000 (40 entries), then codes 0 to 100 give
            // 100000 to 200000, so position 40 holds code 0.
            for (int i = 168; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + Math.Abs((i - 168) * (99000 - 60000) / (-39)));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + Math.Abs((i - 0) * (200000 - 100000) / (100)));
            }
        }
        /// <summary>
        /// Use for define what Voltage infor would be used. this information would be use by DLL.
        /// </summary>
        private void buildVolTable5()
        {
            // Codes 188 down to 129 give 60000 to 119000 (60 entries), then codes 0 to 80 give
            // 120000 to 200000; position 60 holds code 0 and 120000.
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + Math.Abs((i - 188) * (119000 - 60000) / (-59)));
            }

            for (int i = 0; i <= 80; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + Math.Abs((i - 0) * (200000 - 120000) / (80)));
            }
        }
        /// <summary>
        /// Use for define what Voltage infor would be used. this information would be use by DLL.
        /// </summary>
        private void buildVolTable6()
        {
            // Codes 60 down to 1 give 60000 to 119000, then codes 128 to 188 give 120000 to
            // 180000, for 121 entries. Position 60 holds code 128, and each position differs from
            // the next by 1000, which setVol's five-step limit relies on.
            for (int i = 60; i >= 1; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(60000 + Math.Abs((i - 60) * (119000 - 60000) / (-59)));
            }

            for (int i = 128; i <= 188; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(120000 + Math.Abs((i - 128) * (180000 - 120000) / (188 - 128)));
            }
        }
        /// <summary>
        /// Fills 991 entries, pairing codes 0 to 990 with values 0 to 99000 in steps of 100, so the
        /// code, the position and the value divided by 100 all coincide.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 99 * 10; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100);
            }
        }
        /// <summary>
        /// Same as buildVolOffsetTable1 but fills VolOffset2, the list that getVolDefault and
        /// IsWarningLevel consult for several offset items.
        /// </summary>
        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 99 * 10; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100);
            }
        }
        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 99 * 10; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100);
            }
        }
        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 99 * 10; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100);
            }
        }
        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 99 * 10; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100);
            }
        }
        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 99 * 10; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
            }
        }
        /// <summary>
        /// Sends one item id to the builder of its lists. The ratio lists are built by the CPU
        /// object only while they are empty, and FSB is rebuilt on every call. Voltage lists are
        /// built only when SystemInfor labels the item. Apart from buildRefVolTable2, these
        /// builders append without clearing, so a second call for the same id adds a second copy of
        /// its entries.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                // The empty-count checks make repeated calls for the three ratio items harmless.
                case (int)MOTHERBOARD_VOLTAGE.VOL_GT:
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);       
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_RING:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;                                    
                case (int)MOTHERBOARD_VOLTAGE.VOL_MULTIPLIER:
                    if (vt.Multiplier.Count == 0) 
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true); 
                    break;                                        
                case (int)MOTHERBOARD_VOLTAGE.VOL_FSB:
                    // The FSB list is handed to the CPU object by ref on every call, with no
                    // emptiness check.
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break; 
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUCORE1:
                    // Each voltage item checks its label before building, so an item that
                    // SystemInfor leaves empty keeps empty lists, and its later IndexOf lookups
                    // return -1.
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_CPUCORE1) != "") buildVolTable1(); 
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUSA1:
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_CPUSA1) != "") buildVolTable2(); 
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUIO1:
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_CPUIO1) != "") buildVolTable3(); 
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_PLLOC:
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_PLLOC) != "") buildVolTable4(); 
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM:
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_DRAM) != "") buildVolTable5(); 
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_ST:
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_ST) != "") buildVolTable6();
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF1:
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF1) != "") buildRefVolTable(); 
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF2:
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF2) != "") buildRefVolTable2(); 
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF3:
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF3) != "") buildRefVolTable3();
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF4:
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF4) != "") buildRefVolTable4();
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUGT:
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_CPUGT) != "") buildRefVolTable5(); 
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_PCH:
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_PCH) != "") buildRefVolTable6(); 
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_STPLL:
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_STPLL) != "") buildRefVolTable7(); 
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF0:
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF0) != "") buildRefVolTable8();
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF5:
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF5) != "") buildRefVolTable9();
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF6:
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF6) != "") buildRefVolTable10();
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUCORE_OFFSET:
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_CPUCORE_OFFSET) != "") buildVolOffsetTable1();
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUCORE_OFFSET1:
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_CPUCORE_OFFSET1) != "") buildVolOffsetTable2();
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUGT_OFFSET:
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_CPUGT_OFFSET) != "") buildVolOffsetTable3();
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_VDDQ_OFFSET:
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_VDDQ_OFFSET) != "") buildVolOffsetTable4();
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_PLLOC_OFFSET:
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_PLLOC_OFFSET) != "") buildVolOffsetTable5();
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_STPLL_OFFSET:
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_STPLL_OFFSET) != "") buildVolOffsetTable6();
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUFAN1_FANSPEED:
                    // Adds 50 threshold labels, from 100 rpm to 5000 rpm, to csFanThreshold on
                    // each call.
                    for (int i = 1; i <= 50; i++)
                    {
                        string s = (i * 100) + " rpm";
                        csFanThreshold.Add(s);
                    }
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_M1_CPUFAN1_CONTROL:
                case (int)MOTHERBOARD_VOLTAGE.VOL_M1_PUMP1_CONTROL:
                    // Duty labels in falling order, shared by the CPU fan and pump items; each
                    // call appends four more.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                // The ids listed from here on have nothing to build.
                case (int)MOTHERBOARD_VOLTAGE.VOL_SA: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_MULTIPLIER1: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CLOCKSPREAD: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_FSB: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUCORE1_HW: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUCORE2_HW: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_HW: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPU_FAN1: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPU_FAN2: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPU_FAN3: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPU_FAN4: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPU_FAN5: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_MAR: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_ECC: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_CHA_H_BWR: break;
            }
        }

        /// <summary>
        /// Codes 254 down to 129 give 124000 to 249000, then codes 0 to 127 give 250000 to 377000,
        /// each in steps of 1000. That makes 254 entries, with the default code 0 at position 126.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs((i - 254) * (249000 - 124000) / (254 - 129)));
            }

            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs((i - 0) * (377000 - 250000) / (127)));
            }
        }
        /// <summary>
        /// Unlike the fixed builders, this one clears DDRRef2 and rebuilds it around half of the
        /// current VOL_ST voltage. It therefore needs Vol6 to be filled and performs a live
        /// register read each time it runs.
        /// </summary>
        private void buildRefVolTable2()
        {
            int index = 0;
            // getVol with bHWAction set reads the ST register and, as a side effect, updates the
            // m_Vol6 cache.
            getVol((int)MOTHERBOARD_VOLTAGE.VOL_ST, ref index, true); // calc based on current voltage
            // A negative index means the ST byte was not found in Vol6, and 60000 is used as the
            // base instead. For example, code 128 at index 60 gives 120000 / 2 = 60000 as well.
            long baseVol = index >= 0? vt.Vol6[index] / 2 : 60000;
            long minimum = 1;
            long max = baseVol - 500;
            long Index = 128;
            long Offset = baseVol;

            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // idx is the number of 500 steps from 12000 up to max, plus one. With a base of 60000,
            // max is 59500 and idx is 96, so codes 96 down to 1 give 12000 to 59500 in steps of
            // 500.
            int idx = (int)((max - 12000) / 500) + 1;
            for (int i = idx; i >= minimum; i--)
            {
                // Codes are capped at 127 so the lower run cannot reach into the range from 128 up
                // that the upper run uses.
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                vt.DDRRef2.Add(12000 + Math.Abs((i - idx) * (max - 12000) / (minimum - idx)));
            }

            // idx2 ends the upper run where the value reaches 123500. With a base of 60000 it is
            // 127 + 128 = 255, so codes 128 to 255 give 60000 to 123500 in steps of 500.
            int idx2 = (int)((123500 - Offset) / 500) + (int)Index;
            for (int i = (int)Index; i <= idx2; i++)
            {
                // Code 255 is capped to 254, so the positions for i = 254 and i = 255 share code
                // 254, and IndexOf on that code finds the first of them.
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef2.Add(Offset + Math.Abs((i - Index) * (123500 - Offset) / (idx2 - Index)));
            }
        }
        /// <summary>
        /// A fixed version of the DDRRef2 layout for a 60000 base: codes 96 down to 1 give 12000 to
        /// 59500, and codes 128 to 255 give 60000 to 123500, both in steps of 500. The result fills
        /// DDRRef3.
        /// </summary>
        private void buildRefVolTable3()
        {
            for (int i = 96; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs((i - 96) * (59500 - 12000) / (-95)));
            }

            for (int i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs((i - 128) * (123500 - 60000) / (255 - 128)));
            }
        }
        /// <summary>
        /// Same layout as Vol4: codes 168 down to 129, then 0 to 100, covering 60000 to 200000 with
        /// code 0 at position 40.
        /// </summary>
        private void buildRefVolTable4()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + Math.Abs((i - 168) * (99000 - 60000) / (-39)));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + Math.Abs((i - 0) * (200000 - 100000) / (100)));
            }
        }
        /// <summary>
        /// Same layout as Vol1: a -1 entry, then 60000 to 155000 in steps of 500, 192 entries.
        /// setVol sends these values straight to up9506.
        /// </summary>
        private void buildRefVolTable5()
        {
            int i_max = 155000, i_min = 60000;
            long temp = 0;
            int i = 0;
            vt.DDRRef5.Add(-1); //VR Fail
            do
            {
                temp = i_min + 500 * i;
                vt.DDRRef5.Add(temp);
                i++;
            } while (temp != i_max);
        }

        /// <summary>
        /// Same layout as Vol4, with code 0 and 100000 at position 40.
        /// </summary>
        private void buildRefVolTable6()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + Math.Abs((i - 168) * (99000 - 60000) / (-39)));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + Math.Abs((i - 0) * (200000 - 100000) / (100)));
            }

        }
        /// <summary>
        /// Codes 40 down to 1 give 60000 to 99000, then codes 128 to 228 give 100000 to 200000, so
        /// code 128 sits at position 40.
        /// </summary>
        private void buildRefVolTable7()
        {
            for (int i = 40; i >= 1; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(60000 + Math.Abs((i - 40) * (99000 - 60000) / (-39)));
            }

            for (int i = 128; i <= 228; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(100000 + Math.Abs((i - 128) * (200000 - 100000) / (228 - 128)));
            }
        }
        /// <summary>
        /// Codes 173 down to 129 give 60000 to 104000 (45 entries), then codes 0 to 95 give 105000
        /// to 200000.
        /// </summary>
        private void buildRefVolTable8()
        {
            for (int i = 173; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + Math.Abs((i - 173) * (104000 - 60000) / (-44)));
            }

            for (int i = 0; i <= 95; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(105000 + Math.Abs((i - 0) * (200000 - 105000) / (95)));
            }
        }
        /// <summary>
        /// Same layout as Vol3, with code 0 and 95000 at position 35.
        /// </summary>
        private void buildRefVolTable9()
        {
            for (int i = 163; i >= 129; i--)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(60000 + Math.Abs((i - 163) * (94000 - 60000) / (-34)));
            }

            for (int i = 0; i <= 105; i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(95000 + Math.Abs((i - 0) * (200000 - 95000) / (105)));
            }
        }
        /// <summary>
        /// Codes 138 down to 129 give 320000 to 329000 (10 entries), then codes 0 to 80 give 330000
        /// to 410000, all in steps of 1000.
        /// </summary>
        private void buildRefVolTable10()
        {
            for (int i = 138; i >= 129; i--)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(320000 + Math.Abs((i - 138) * (329000 - 320000) / (-9)));
            }

            for (int i = 0; i <= 80; i++)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(330000 + Math.Abs((i - 0) * (410000 - 330000) / (80)));
            }
        }

        /// <summary>
        /// Applies the list entry at pos for item Vol. Each voltage case writes only when
        /// SystemInfor labels the item, and pos indexes the list directly, so a position out of
        /// range throws. Byte-coded lists go through ByteWrite with table code 128 sent as 0, the
        /// inverse of getVol's read mapping. Core and GT instead send the voltage value itself to
        /// up9506.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)MOTHERBOARD_VOLTAGE.VOL_RING:
                    // setRingMutilper receives the ratio value stored at pos, not the position.
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_RING) != "") setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUCORE1:
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_CPUCORE1) != "")
                    {
                        // The value comes from Vol1, so position 0 passes the leading -1 entry on
                        // to setVCore.
                        int val = (int)vt.Vol1[pos];
                        up9506.setVCore((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, val);
                    }
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUSA1:
                    // Example: Vol2 position 45 holds code 128, so 0 is written; position 46
                    // writes 129.
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_CPUSA1) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 128 ? (int)0 : vt.Vol2ToSMBVal[pos]);
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUIO1:
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_CPUIO1) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 128 ? (int)0 : vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_PLLOC:
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_PLLOC) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 128 ? (int)0 : vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM:
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_DRAM) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 128 ? (int)0 : vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_ST:
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_ST) != "")
                    {
                        int dif = 0;
                        // Reads the current ST position first, then moves toward pos by at most
                        // five positions per write, writing each intermediate code along the way.
                        getVol((int)MOTHERBOARD_VOLTAGE.VOL_ST, ref dif, true); // calc based on current voltage
                        if (dif < 0)
                            dif = pos;
                        // Worked example: going from 60 to 72 writes 65, 70 and 72; going from 72
                        // down to 60 writes 67, 62 and 60. Vol6 changes by 1000 per position, so
                        // each write moves the voltage by no more than 5000.
                        if (pos >= dif)
                        {
                            while (true)
                            {
                                // If the byte read back is not in the table, dif comes back as -1
                                // and pos is then written directly.
                                dif = pos > (dif + 5) ? (dif + 5) : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[dif] == 128 ? (int)0 : vt.Vol6ToSMBVal[dif]);
                                if (pos == dif) break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                dif = pos < (dif - 5) ? (dif - 5) : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[dif] == 128 ? (int)0 : vt.Vol6ToSMBVal[dif]);
                                if (pos == dif) break;
                            }
                        }
                    }
                    break;                
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF1:
                    // The GPIO call comes before the label check, so it runs even when the write
                    // below is skipped; the REF2 and REF3 cases do the same.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1); // To avoid BIOS error! forece GPIO H
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF1) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 128 ? (int)0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1); // To avoid BIOS error! forece GPIO H
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF2) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? (int)0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF3:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1); // To avoid BIOS error! forece GPIO H
                    // This case writes to its own register, using a code taken from the DDRRef2
                    // lists, which matches getVol's lookup for this item.
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF3) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? (int)0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF4:
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF4) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 128 ? (int)0 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUGT:
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_CPUGT) != "")
                    {
                        int val = (int)vt.DDRRef5[pos];
                        // GT voltage goes to up9506 with the same slave constant as the core case.
                        up9506.setVccGT((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, val);
                    }
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_PCH:
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_PCH) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 128 ? (int)0 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_STPLL:
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_STPLL) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 128 ? (int)0 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF0:
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF0) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 128 ? (int)0 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF5:
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF5) != "")
                    {
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, vt.DDRRef9ToSMBVal[pos] == 128 ? 0 : (int)vt.DDRRef9ToSMBVal[pos]);
                    }
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF6:
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF6) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, vt.DDRRef10ToSMBVal[pos] == 128 ? (int)0 : vt.DDRRef10ToSMBVal[pos]);
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUCORE_OFFSET:
                    // Offset writes pass the value, which is pos × 100, with the same selector
                    // numbers that getVol reads; position 50, for example, sends 5000.
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_CPUCORE_OFFSET) != "") setVolOffset(0x0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUCORE_OFFSET1:
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_CPUCORE_OFFSET1) != "") setVolOffset(0x2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUGT_OFFSET:
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_CPUGT_OFFSET) != "") setVolOffset(0x1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_VDDQ_OFFSET:
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_VDDQ_OFFSET) != "") setVolOffset(0x3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_PLLOC_OFFSET:
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_PLLOC_OFFSET) != "") setVolOffset(0x4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_STPLL_OFFSET:
                    if (SystemInfor((int)MOTHERBOARD_VOLTAGE.VOL_STPLL_OFFSET) != "") setVolOffset(0x5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }
        /// <summary>
        /// This is Motherboard text shown. Due to every motherboard did not define all text.
        /// So search BIOS or Register to use particular data. 
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            // An empty string means the item is absent. getVol, setVol, buildTable and the VOL_GT
            // default all test for an empty label before touching hardware, so changing a label
            // here turns that item on or off. Ids with no case, such as VOL_DRAM_REF1 to
            // VOL_DRAM_REF4, also return an empty string.
            string v = "";
            byte o;
            switch (info)
            {
                // Fixed identity strings; the chipset entries return sMB unchanged.
                case (int)SYSTEMINFOR.SYSTEMINFOR_CPUTYPE: v = "Intel"; break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_CHIPSETTYPE: v = sMB; break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_CPUMANUFACTURE: v = "Intel"; break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_CHIPSETMANUFACTURE: v = sMB; break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_MBMANUFACTURE: v = "Nuvoton"; break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_MBTYPE: v = GetSuperIO(); break;

                // The ring item exists only while CPU.LockMailBox() returns false. The check runs
                // again on every call, so the label tests in getVol and setVol follow the current
                // lock state.
                case (int)MOTHERBOARD_VOLTAGE.VOL_RING: v = !this.CPU.LockMailBox() ? "Ring Ratio" : ""; break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_MULTIPLIER: v = "CPU Ratio"; break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_GT: v = "1"; break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_SA: v = "1"; break;
                // Items that depend on sMB containing "Z3" disappear on other chipsets, together
                // with their tables and hardware access.
                case (int)MOTHERBOARD_VOLTAGE.VOL_FSB: v = sMB.Contains("Z3")?"Base Clock (MHz)":""; break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_MULTIPLIER1: v = "1"; break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CLOCKSPREAD: v = "1"; break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUCORE1: v = sMB.Contains("Z3") ? "CPU Core voltage" : ""; break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUSA1: v = "SA voltage"; break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUIO1: v = "IO voltage"; break;
                // A case that only breaks leaves v empty, which disables the item everywhere a
                // label is required.
                case (int)MOTHERBOARD_VOLTAGE.VOL_PLLOC: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM: v = "PLL OC voltage"; break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_ST: v = "DRAM voltage"; break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_MAR: v = "DDR VREF"; break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_ECC: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_CHA_H_BWR: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUGT: v = sMB.Contains("Z3") ? "GT voltage" : ""; break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_PCH: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_STPLL: v = "PCH voltage"; break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF0: v = "ST PLL voltage"; break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF5: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF6: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUCORE_OFFSET: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUCORE_OFFSET1: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUGT_OFFSET: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_VDDQ_OFFSET: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_PLLOC_OFFSET: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_STPLL_OFFSET: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_GT_H: v = "GT voltage"; break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUCORE1_H: v = "DRAM voltage"; break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_H: v = "CPU IO voltage"; break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUSA1_H: v = "CPU SA voltage"; break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUIO1_H: v = "PCH voltage"; break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_PCH_H: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM1_H: break;
                
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUFAN1_FANSPEED: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_M1_CPUFAN1_CONTROL: v = "CPU fan 1"; break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_M1_PUMP1_CONTROL: v = "PUMP fan 1"; break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_M1_SYSFAN1_CONTROL: v = "SYS fan 1"; break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_M1_SYSFAN2_CONTROL: v = "SYS fan 2"; break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_M1_SYSFAN3_CONTROL: v = "SYS fan 3"; break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_M1_SYSFAN4_CONTROL: v = "SYS fan 4"; break;

                case (int)MOTHERBOARD_VOLTAGE.VOL_M1_SYSFAN5_CONTROL: break;

                case (int)MOTHERBOARD_VOLTAGE.VOL_CPU_FAN1: v = "1"; break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPU_FAN2: v = "1"; break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPU_FAN3: v = "1"; break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPU_FAN4: v = "1"; break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPU_FAN5: v = sMB.Contains("Z3") ? "1" : ""; break;

                case (int)SYSTEMINFOR.SYSTEMINFOR_LINUX: v = ""; break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_LEDLINE_CPU: v = "CPU"; break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_LEDLINE_SYS: v = "System"; break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_MB: v = ""; break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_CPUMANUFACTURE2: v = "Intel"; break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_SUPPORT: break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_LANDRVTYPE: v = "Realtek"; break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_USEMAX5485LAN: v = "1"; break;
                // Tests bit 7 of the get_NewBios byte: values from 0x80 to 0xFF give "1", and
                // lower values give an empty string.
                case (int)SYSTEMINFOR.SYSTEMINFOR_MB_BIOSVERSION_SENSE: o = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    v = ((o >> 7) == 1 ? "1" : "");
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_MB_FANSTOPEXIST: o = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masks bit 6 of the get_NewFlag byte, so 0x40 or 0xC0 give "1" while 0x80
                    // gives an empty string.
                    o = (byte)( o & 0x40);
                    v = ((o >> 6) == 1 ? "1" : "");
                    break;
            }
            return v;
        }

        /// <summary>
        /// Returns display text for items, mostly looked up by key in the WPF application
        /// resources. FindResource throws if a key is missing, and the string cast throws if the
        /// resource is not a string. Items with no case, or whose case only breaks, return an empty
        /// string.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string v = "";
            switch (info)
            {
                // The ring label is gated on LockMailBox in the same way as in SystemInfor, so the
                // two methods agree on whether the item exists.
                case (int)MOTHERBOARD_VOLTAGE.VOL_RING: v = (!this.CPU.LockMailBox()) ? (string)Application.Current.FindResource("m_Ringratio") : ""; break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_MULTIPLIER: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_GT: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_SA: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_FSB: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_MULTIPLIER1: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CLOCKSPREAD: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUCORE1: v = (sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_CPUCore_V") : ""); break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUSA1: v = (string)Application.Current.FindResource("m_SA_V"); break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUIO1: v = (string)Application.Current.FindResource("m_IO_V"); break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_PLLOC: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM: v = (string)Application.Current.FindResource("m_PLLOC_V"); break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_ST: v = (string)Application.Current.FindResource("m_DRAM_V"); break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_MAR: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_ECC: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_CHA_H_BWR: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUGT: v = (sMB.Contains("Z3")) ? (string)Application.Current.FindResource("m_GT_V") : ""; break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_PCH: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_STPLL: v = (string)Application.Current.FindResource("m_PCH_V"); break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF0: v = (string)Application.Current.FindResource("m_STPLL_V"); break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF5: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_REF6: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUCORE_OFFSET: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUCORE_OFFSET1: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUGT_OFFSET: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_VDDQ_OFFSET: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_PLLOC_OFFSET: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_STPLL_OFFSET: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_GT_H: v = (string)Application.Current.FindResource("m_GT_V"); break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUCORE1_H: v = (string)Application.Current.FindResource("m_DRAM_V"); break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM_H: v = (string)Application.Current.FindResource("m_IO_V"); break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUSA1_H: v = (string)Application.Current.FindResource("m_SA_V"); break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUIO1_H: v = (string)Application.Current.FindResource("m_PCH_V"); break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_PCH_H: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_DRAM1_H: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPUFAN1_FANSPEED: break;
                // Fan labels are literal text here rather than resource lookups, and they match
                // SystemInfor's strings.
                case (int)MOTHERBOARD_VOLTAGE.VOL_M1_CPUFAN1_CONTROL: v = "CPU fan 1"; break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_M1_PUMP1_CONTROL: v = "PUMP fan 1"; break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_M1_SYSFAN1_CONTROL: v = "SYS fan 1"; break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_M1_SYSFAN2_CONTROL: v = "SYS fan 2"; break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_M1_SYSFAN3_CONTROL: v = "SYS fan 3"; break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_M1_SYSFAN4_CONTROL: v = "SYS fan 4"; break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_M1_SYSFAN5_CONTROL: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPU_FAN1: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPU_FAN2: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPU_FAN3: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPU_FAN4: break;
                case (int)MOTHERBOARD_VOLTAGE.VOL_CPU_FAN5: break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_LEDLINE_CPU: v = (string)Application.Current.FindResource("m_CPU"); break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_LEDLINE_SYS: v = (string)Application.Current.FindResource("m_SYS"); break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_MB: break;
            }
            return v;
        }

        ///// <summary>
        ///// Use for define hardware SMBus info.
        ///// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            /// <summary>
            /// Each setting is identified by a SLV and PORT pair taken together, so several names
            /// share a slave value, which C# allows in an enum. VOL1_SLV and REFVOL5_SLV equal the
            /// 0x8A that getVol passes to up9506.
            /// </summary>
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
        /// Use for define what Voltage thrhole value used to check if voltage data reasonable. this information would be use by DLL.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// These values use the same units as the lists they are compared with. Vol1_Upper
            /// 136000 is position 153 of Vol1, and VolOffset4_Upper 20000 is position 200 of the
            /// offset lists. IsWarningLevel compares with &gt;=, so an entry equal to an Upper
            /// value already warns.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,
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
            VolOffset6_Lower = 00000
        }
        public enum MOTHERBOARD_VOLTAGE
        {
            /// <summary>
            /// Only the first member has an explicit value; each later member is one more than the
            /// one before, so VOL_DRAM_REF0 is 22600001. Inserting or reordering members therefore
            /// shifts every id after that point and changes which case each switch here matches.
            /// Inside this class, this nested enum takes precedence over any outer type with the
            /// same name.
            /// </summary>
            VOL_STPLL = 22600000,
            VOL_DRAM_REF0,
            VOL_DRAM_REF5,
            VOL_DRAM_REF6,
            VOL_CPUCORE_OFFSET,
            VOL_CPUCORE_OFFSET1,
            VOL_CPUGT_OFFSET,
            VOL_VDDQ_OFFSET,
            VOL_PLLOC_OFFSET,
            VOL_STPLL_OFFSET,
            VOL_CPUFAN1_FANSPEED,
            VOL_M1_CPUFAN1_CONTROL,
            VOL_M1_PUMP1_CONTROL,
            VOL_SA,
            VOL_MULTIPLIER1,
            VOL_CLOCKSPREAD,
            VOL_DRAM_FSB,
            VOL_CPUCORE1_HW,
            VOL_CPUCORE2_HW,
            VOL_DRAM_HW,
            VOL_CPU_FAN1,
            VOL_CPU_FAN2,
            VOL_CPU_FAN3,
            VOL_CPU_FAN4,
            VOL_CPU_FAN5,
            VOL_MAR,
            VOL_ECC,
            VOL_DRAM_CHA_H_BWR,
            VOL_CPUSA1,
            VOL_ST,
            VOL_CPUIO1,
            VOL_RING,
            VOL_CPUCORE1,
            VOL_PLLOC,
            VOL_DRAM,
            VOL_DRAM_REF1,
            VOL_DRAM_REF2,
            VOL_DRAM_REF3,
            VOL_DRAM_REF4,
            VOL_CPUGT,
            VOL_PCH,
            VOL_MULTIPLIER,
            VOL_GT,
            VOL_FSB,
            VOL_GT_H,
            VOL_CPUCORE1_H,
            VOL_DRAM_H,
            VOL_CPUSA1_H,
            VOL_CPUIO1_H,
            VOL_PCH_H,
            VOL_DRAM1_H,
            VOL_M1_SYSFAN1_CONTROL,
            VOL_M1_SYSFAN2_CONTROL,
            VOL_M1_SYSFAN3_CONTROL,
            VOL_M1_SYSFAN4_CONTROL,
            VOL_M1_SYSFAN5_CONTROL
        }
    }
}
