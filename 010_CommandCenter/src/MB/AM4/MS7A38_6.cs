/*
 * Supplies one mainboard model's voltage tables, memory-clock decoding and item labels by
 * overriding the Mainboard base class. The constructor opens the settings file and calls
 * buildTable, whose builders fill the lists in vt. Each table pairs a list of setting values,
 * scaled so that dividing by 100000 gives the displayed number (90000 shows as 0.9000), with a
 * list of raw register codes at the same indices. getVolCount turns a table into display strings,
 * getVol reads the current code from the SMB service, the Super I/O service or BIOS data and maps
 * it back to a table index, and setVol writes the code stored at a chosen index. SystemInfor
 * returns a non-empty label for each item the board offers, and most reads, writes and table
 * builds are skipped when that label is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace CommandCenter.MB.AM4
{
    /// <summary>
    /// Most state lives in inherited fields: vt, the cached readings m_Vol1 to m_HWVol7, read_INI
    /// and bFirstGetVol. getVol refreshes those caches only when bHWAction is true. Called without
    /// it, getVol returns the last value read, or the field's initial value if nothing has been
    /// read yet.
    /// </summary>
    class MS7A38_6 : Mainboard
    {
        /// <summary>
        /// Text that getVol's GPU case parses as a frequency, after removing any "MHz", when the
        /// CMOS code gives no usable value. A value equal to the localized Auto string, or an empty
        /// one, falls through to the live graphics frequency instead.
        /// </summary>
        private string GPUEngine = "";
        /// <summary>
        /// Holds SMB device addresses (the _SLV names) and register offsets (the _PORT names) in
        /// one enum, so several names share a value; each is cast to byte where it is used. getVol
        /// reads through these pairs while SetVCore, SetNBVol and setVol write with literal
        /// numbers. For example, VOL3 is device 0x26 register 1, the same pair setVol's VolIOD1
        /// case writes. An address changed here must also be changed in those literals.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x40,
            /// <summary>
            /// Decimal 19 is 0x13, the register SetVCore writes the Vol1 code to, so the value read
            /// back here is the code that was written.
            /// </summary>
            VOL1_PORT = 19,
            VOL2_SLV = 0x40,
            /// <summary>
            /// Decimal 50 is 0x32, the register SetNBVol writes. getVol also reads VOL2_PORT − 0x12
            /// = 0x20, the control register whose bit 5 SetNBVol sets or clears.
            /// </summary>
            VOL2_PORT = 50,
            VOL3_SLV = 0x26,
            VOL3_PORT = 1,
            VOL4_SLV = 0x26,
            VOL4_PORT = 3,
            VOL5_SLV = 0x50,
            VOL5_PORT = 0x02,
            /// <summary>
            /// getVol's DDRVref6 case reads through this pair, and setVol's DDRVref6 case writes to
            /// the same 0xFF/0xFF pair by literal value.
            /// </summary>
            VOL6_SLV = 0xFF,
            VOL6_PORT = 0xFF,
            REFVOL1_SLV = 0x22,
            REFVOL1_PORT = 0x02,
            REFVOL2_SLV = 0x22,
            REFVOL2_PORT = 0x03,
            REFVOL3_SLV = 0x24,
            REFVOL3_PORT = 0x01,
            REFVOL4_SLV = 0x24,
            REFVOL4_PORT = 0x02,
            REFVOL5_SLV = 0x20,
            REFVOL5_PORT = 0x03,
            REFVOL6_SLV = 0xFF,
            REFVOL6_PORT = 0xFF,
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
        /// Limits on the same scale as the vt tables (145000 is 1.4500). IsWarningLevel compares
        /// table entries against the _Upper members, and getWarningLevel picks the table entries
        /// ranked first by GetVoltageDiscount against the _Upper and some _Lower members. C# has no
        /// octal literals, so a value written with a leading zero such as 081000 is simply 81000.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// getWarningLevel's FSB case searches for the literals 100 and 110, not these members,
            /// so editing them here does not move the FSB range.
            /// </summary>
            FSB_Upper = 110,
            FSB_Lower = 100,
            Vol1_Upper = 145000,
            Vol1_Lower = 000000,
            /// <summary>
            /// The largest entry buildVolTable2 creates is 130000, so no Vol2 entry reaches this
            /// limit and IsWarningLevel never flags Vol2.
            /// </summary>
            Vol2_Upper = 999999,
            Vol2_Lower = 000000,
            Vol3_Upper = 120000,
            Vol3_Lower = 000000,
            Vol4_Upper = 146000,
            Vol4_Lower = 000000,
            Vol5_Upper = 180700,
            Vol5_Lower = 081000,
            Vol6_Upper = 247100,
            Vol6_Lower = 110800,
            /// <summary>
            /// buildRefVolTable's entries run from 43500 to 112500, which lies inside this pair.
            /// IsWarningLevel therefore never flags DDRVref1–4, and getWarningLevel's picks depend
            /// on how GetVoltageDiscount ranks values outside the table.
            /// </summary>
            RefVol_Upper = 990000,
            RefVol_Lower = 010000,
            RefVol2_Upper = 081000,
            RefVol2_Lower = 000000,
            RefVol3_Upper = 081000,
            RefVol3_Lower = 000000,
            RefVol4_Upper = 131000,
            RefVol4_Lower = 000000,
            RefVol5_Upper = 136000,
            RefVol5_Lower = 000000,
            RefVol6_Upper = 131000,
            RefVol6_Lower = 000000,
            RefVol7_Upper = 121000,
            RefVol7_Lower = 000000,
            RefVol8_Upper = 131000,
            RefVol8_Lower = 000000,
            RefVol9_Upper = 116000,
            RefVol9_Lower = 000000,
            RefVol10_Upper = 350000,
            RefVol10_Lower = 000000,
        }
        /// <summary>
        /// Sets up the settings file reader, runs buildTable for indices 0 to 31, then reads the
        /// CPU fan mode to adjust nCPUtemp. The reader has to exist before getVol or setVol handle
        /// Vol1, because both read or write the [VOL] CPU key through it.
        /// </summary>
        public MS7A38_6()
        {
            read_INI = new Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");

            // Parallel.For runs iterations on pool threads in no fixed order. The log lines can
            // appear out of sequence, and buildTable calls for different indices can run at the
            // same time, each appending to the lists its case touches.
            Parallel.For(0, 32, i =>
            {
                // The index is cast to SYSTEMINFOR only to put that member's name in the log line.
                // buildTable receives the plain integer.
                Class_LogMessage.WriteLog(String.Format("Motherboard check table : {0}", ((Mainboard.SYSTEMINFOR)i).ToString()));
                buildTable(i);
            });

            // The service result is cast to byte, keeping its low 8 bits, and only the low nibble
            // is tested below. For example, a mode of 0x32 masks to 2 and sets nCPUtemp to 145.
            byte nMode = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(nCPUFan_Bank, 0);

            // Only nibble values 2 and 8 change nCPUtemp; any other mode leaves the inherited
            // value as it was.
            switch ((byte)(nMode & 0x0F))
            {
                case 2:
                    nCPUtemp = 145;
                    break;
                case 8:
                    nCPUtemp = 9;
                    break;
            }
        }

        #region Override
        /// <summary>
        /// Decodes the memory ratio and frequency from a register code. One path, taken when the
        /// CPU name contains the checked string, reads PCI configuration registers; the other reads
        /// READ_SMU. Whole-number codes use ratio × 2 × blck; the others use (ratio × 2 × 13333 +
        /// 5) × blck / 10000, about ratio × 2.6667 × blck. The int cast truncates. ratio is written
        /// only for a matched code. The result is 0 for an unmatched code on the first path or
        /// after any exception.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int nMemFreq = 0;
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
            {
                // CPUID leaf 1. The mask 0xFF0FF0 keeps EAX bits 4–11 and 16–23 and clears bits
                // 0–3 and 12–15 before the signature comparisons.
                UInt32[] cpuInfo = new UInt32[4];
                Class_MSICPUService.CPUID(ref cpuInfo, 1);
                int nStepping = 0;
                UInt32 uiSignature = 0;
                if (cpuInfo != null) uiSignature = cpuInfo[0] & 0xFF0FF0;
                // nStepping only matters in the retry below, where the value 2 selects the
                // alternate offset 0x194. A signature not listed leaves it at 0.
                if (uiSignature == 0x610F00) nStepping = 1;
                else if (uiSignature == 0x610F30) nStepping = 2;
                else if (uiSignature == 0x630F00 || uiSignature == 0x630F80) nStepping = 3;
                else if (uiSignature == 0x700F00) nStepping = 4;
                // Read-modify-write. The AND with 0xF8 keeps bits 3–7 and clears bits 0–2 and
                // everything above bit 7 before the value is written back. The same variable is
                // reused below, so the later ORs start from this cleared value.
                UInt32 NCLK_BYPASS = Class_PELRAVELCommService.readPCICFG(0, 1, 0x018, 0x10C, false);
                NCLK_BYPASS &= 0x000000F8;
                Class_PELRAVELCommService.writePCICFG(0, 1, 0x018, 0x10C, NCLK_BYPASS, false);
                UInt32 MemClockValue = 0;
                MemClockValue = Class_PELRAVELCommService.readPCICFG(0, 2, 0x18, 0x94, false);
                // ~0xFFFFFFE0 equals 0x1F, so only the low five bits survive; every case label
                // below lies in 0–0x1F.
                MemClockValue &= ~(uint)0xFFFFFFE0;
                // A zero code triggers one retry. The code sets bit 0 (nStepping 2) or bits 0–1
                // (any other stepping) in the bypass value, writes it, and reads again. Nothing
                // restores the bypass register afterwards, so the written value stays in effect
                // once the method returns.
                if (MemClockValue == 0)
                {
                    if (nStepping == 2)
                    {
                        NCLK_BYPASS |= 0x00000001;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 0x018, 0x10C, NCLK_BYPASS, false);
                        // With nStepping 2 the second read uses offset 0x194 instead of 0x94; the
                        // same five-bit mask is applied afterwards.
                        MemClockValue = Class_PELRAVELCommService.readPCICFG(0, 2, 0x18, 0x194, false);
                    }
                    else
                    {
                        NCLK_BYPASS |= 0x00000003;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 0x018, 0x10C, NCLK_BYPASS, false);
                        MemClockValue = Class_PELRAVELCommService.readPCICFG(0, 2, 0x18, 0x94, false);
                    }
                    MemClockValue &= ~(uint)0xFFFFFFE0;
                }
                // Worked example with blck 100: code 0x12 gives ratio 8.0 and 8 × 2 × 100 = 1600.
                // Code 0x1A also gives ratio 8.0 but uses the other formula: (8 × 2 × 13333 + 5) ×
                // 100 / 10000 = 2133.33, truncated to 2133. A code with no case leaves nMemFreq at
                // 0 and ratio as the caller passed it.
                try
                {
                    switch (MemClockValue)
                    {
                        case 0x00000002:
                            ratio = 1.0;
                            nMemFreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x00000004:
                            ratio = 2.5;
                            nMemFreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x00000006:
                            ratio = 4.0;
                            nMemFreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x0000000A:
                            ratio = 4.0;
                            nMemFreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x0000000E:
                            ratio = 5.0;
                            nMemFreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x00000012:
                            ratio = 8.0;
                            nMemFreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x00000016:
                            ratio = 7.0;
                            nMemFreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x00000019:
                            ratio = 10.5;
                            nMemFreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x0000001A:
                            ratio = 8.0;
                            nMemFreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x0000001F:
                            ratio = 12.0;
                            nMemFreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                    }
                }
                catch
                {
                    // Any exception during the conversion yields 0, the same result as an
                    // unmatched code.
                    nMemFreq = 0;
                }
            }
            else
            {
                UInt32 nDramClkDivder = 0;
                // Keeps the low seven bits of the first address. If that is 0, the second address
                // is read. A zero from both reaches the default case below.
                nDramClkDivder = Class_MSICPUService.READ_SMU(0x0050200, 0) & 0x7F;
                if (nDramClkDivder == 0) nDramClkDivder = Class_MSICPUService.READ_SMU(0x0150200, 0) & 0x7F;
                try
                {
                    // This switch has a default, so every code yields a positive frequency for a
                    // positive blck. Examples with blck 100: 0x24 is ratio 12.0, giving 12 × 2 ×
                    // 100 = 2400; 0x28 is ratio 10.0, giving (10 × 2 × 13333 + 5) × 100 / 10000 =
                    // 2666.65, truncated to 2666.
                    switch (nDramClkDivder)
                    {
                        case 0x00000014:
                            ratio = 5.0;
                            nMemFreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x00000018:
                            ratio = 8.0;
                            nMemFreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x0000001C:
                            ratio = 7.0;
                            nMemFreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x00000020:
                            ratio = 8.0;
                            nMemFreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x00000024:
                            ratio = 12.0;
                            nMemFreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x00000028:
                            ratio = 10.0;
                            nMemFreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x00000029:
                            ratio = 10.25;
                            nMemFreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x0000002A:
                            ratio = 14.0;
                            nMemFreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x0000002B:
                            ratio = 10.75;
                            nMemFreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x0000002C:
                            ratio = 11.0;
                            nMemFreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x0000002D:
                            ratio = 15.0;
                            nMemFreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x0000002E:
                            ratio = 11.5;
                            nMemFreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x0000002F:
                            ratio = 11.75;
                            nMemFreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x00000030:
                            ratio = 16.0;
                            nMemFreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x00000031:
                            ratio = 12.25;
                            nMemFreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x00000032:
                            ratio = 12.5;
                            nMemFreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x00000033:
                            ratio = 17.0;
                            nMemFreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x00000034:
                            ratio = 13.0;
                            nMemFreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x00000035:
                            ratio = 13.25;
                            nMemFreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x00000036:
                            ratio = 18.0;
                            nMemFreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x00000037:
                            ratio = 13.75;
                            nMemFreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x00000038:
                            ratio = 14.0;
                            nMemFreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x00000039:
                            ratio = 19.0;
                            nMemFreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x0000003A:
                            ratio = 14.5;
                            nMemFreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x0000003B:
                            ratio = 14.75;
                            nMemFreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x0000003C:
                            ratio = 20.0;
                            nMemFreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x0000003D:
                            ratio = 15.25;
                            nMemFreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x0000003E:
                            ratio = 15.0;
                            nMemFreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 0x0000003F:
                            ratio = 21.0;
                            nMemFreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        // Covers every unlisted code, including 0: ratio 8.0 gives 2133 at blck
                        // 100.
                        default:
                            ratio = 8.0;
                            nMemFreq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                    }
                }
                catch
                {
                    nMemFreq = 0;
                }
            }
            return nMemFreq;
        }
        /// <summary>
        /// Clears csItem and refills it with display strings for one table, returning the table
        /// length. Insert(i, …) on the emptied list appends in order, so csItem[i] is the text for
        /// table index i. Voltages are divided by 100000 and shown with four decimals, so 121000
        /// becomes "1.2100". An entry of -1 shows the localized Auto string. A type with no case
        /// returns 0 and leaves csItem empty.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int nVolCount = 0;
            string str;
            switch (Vol)
            {
                case (int)Vol_Type.GPU:
                    // GPU ratios are shown with one decimal and CPU multipliers with two, using
                    // the current culture's decimal separator.
                    nVolCount = vt.GPURatio.Count();
                    for (int i = 0; i < nVolCount; i++)
                    {
                        str = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)Vol_Type.CPUMult:
                    nVolCount = vt.Multiplier.Count();
                    for (int i = 0; i < nVolCount; i++)
                    {
                        str = string.Format("{0:0.00}", vt.Multiplier[i]);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)Vol_Type.FSB:
                    nVolCount = vt.FSB.Count();
                    for (int i = 0; i < nVolCount; i++)
                    {
                        str = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)Vol_Type.Vol1:
                    nVolCount = vt.Vol1.Count();
                    for (int i = 0; i < nVolCount; i++)
                    {
                        // -1 is the Auto entry that buildVolTable1 and buildVolTable2 place at
                        // index 0. Application.Current.FindResource throws if the key is missing,
                        // and the cast requires the resource to be a string.
                        if (vt.Vol1[i] == -1)
                            str = String.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            str = string.Format("{0:0.0000}", vt.Vol1[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)Vol_Type.Vol2:
                    nVolCount = vt.Vol2.Count();
                    for (int i = 0; i < nVolCount; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            str = String.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            str = string.Format("{0:0.0000}", vt.Vol2[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)Vol_Type.VolIOD1:
                    nVolCount = vt.Vol3.Count();
                    for (int i = 0; i < nVolCount; i++)
                    {
                        str = string.Format("{0:0.0000}", vt.Vol3[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)Vol_Type.VolIOD2:
                    nVolCount = vt.Vol4.Count();
                    for (int i = 0; i < nVolCount; i++)
                    {
                        str = string.Format("{0:0.0000}", vt.Vol4[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)Vol_Type.VolSB:
                    nVolCount = vt.Vol5.Count();
                    for (int i = 0; i < nVolCount; i++)
                    {
                        str = string.Format("{0:0.0000}", vt.Vol5[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)Vol_Type.VolGT:
                    nVolCount = vt.Vol6.Count();
                    for (int i = 0; i < nVolCount; i++)
                    {
                        str = string.Format("{0:0.0000}", vt.Vol6[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                // These eight types all read the one DDRRef table, so they offer the same choices
                // at the same indices.
                case (int)Vol_Type.DDRVref1:
                case (int)Vol_Type.DDRVref2:
                case (int)Vol_Type.DDRVref3:
                case (int)Vol_Type.DDRVref4:
                case (int)Vol_Type.DDRVref6:
                case (int)Vol_Type.DDR5Vref4:
                case (int)Vol_Type.DDR5Vref8:
                case (int)Vol_Type.DDRVref10:
                    nVolCount = vt.DDRRef.Count();
                    for (int i = 0; i < nVolCount; i++)
                    {
                        str = string.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)Vol_Type.DDRVref5:
                    nVolCount = vt.DDRRef5.Count();
                    for (int i = 0; i < nVolCount; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            str = String.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            str = string.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                // csItem is filled from csFanCtl here, but nVolCount is not set, so the method
                // returns 0 while csItem holds csFanCtl.Count entries. Each buildTable call for a
                // fixed-fan type adds four entries.
                case (int)SB_IB_type.FIXED_SB_FAN_1:
                case (int)SB_IB_type.FIXED_PCH_FAN:
                case (int)SB_IB_type.AUTO_SB_FAN_1:
                case (int)SB_IB_type.AUTO_SB_FAN_2:
                case (int)SB_IB_type.AUTO_SB_FAN_3:
                case (int)SB_IB_type.AUTO_SB_FAN_4:
                    for (int i = 0; i < csFanCtl.Count; i++) csItem.Insert(i, csFanCtl[i]);
                    break;
                // These types have no table; they return 0 with csItem left empty.
                case (int)Vol_Type.GPUCtrl1:

                    break;
                case (int)Vol_Type.GPUCtrl2:

                    break;
                case (int)Vol_Type.GPUCtrl3:

                    break;
                case (int)Vol_Type.CPUCoreDelta:

                    break;
                case (int)Vol_Type.NBDelta:

                    break;
                case (int)Vol_Type.DDRDELTA:

                    break;
                case (int)Vol_Type.GPUCoreDark:

                    break;
                case (int)Vol_Type.AutoPhaseCore:

                    break;
                case (int)Vol_Type.AutoPhaseNB:

                    break;
                case (int)Vol_Type.AutoPhaseProCore:

                    break;
                case (int)Vol_Type.AutoPhaseProNB:

                    break;
            }
            return nVolCount;
        }
        /// <summary>
        /// Returns one type's setting divided by 100000 and sets pos1 to its table index, or to -1
        /// when a code read back is not in the table. If bHWAction is false, or the type's
        /// SystemInfor label is empty, no hardware is touched: the cached m_ field is returned and
        /// pos1 stays 0. A hardware read updates the cache only when the index is in range, so an
        /// unknown code keeps the previous value.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // pos1 is reset first, so every path that does no lookup reports index 0.
            pos1 = 0;
            float retVolt = 0;
            byte readVal = 0;
            switch (Vol)
            {
                case (int)Vol_Type.GPU:
                    if (bHWAction && !(SystemInfor((int)SYSTEMINFOR.GPU) == ""))
                    {
                        try
                        {
                            string tmp = "";
                            // getCMOSFunc's return value chooses the source. A code above 0 other
                            // than 0x7F drives the divider calculation. Otherwise the frequency
                            // comes from the GPUEngine text or from the live graphics clock.
                            int nCode = getCMOSFunc((byte)CMOS_FUNCTION.GPU_ENGINE_DATAINITAL, ref tmp);
                            tmp = GPUEngine;
                            if (nCode != 0x7F && nCode > 0)
                            {
                                uint[] cpuInfo = new uint[4];
                                Class_MSICPUService.CPUID(ref cpuInfo, 1);
                                int PackageType = 0;
                                uint uiSignature = 0;
                                if (cpuInfo != null)
                                {
                                    uiSignature = cpuInfo[0] & 0xFF0FF0;
                                }
                                if (uiSignature == 0x610F00) PackageType = 1;
                                else if (uiSignature == 0x610F30) PackageType = 2;
                                else if (uiSignature == 0x630F00 || uiSignature == 0x630F80) PackageType = 3;
                                else if (uiSignature == 0x700F00) PackageType = 4;
                                else PackageType = 0;
                                // nPptFrq is bits 13–18 of the READ_SMU value plus 16, multiplied
                                // by getCPUClock(true). For example, a field of 24 and a clock of
                                // 40 give (24 + 16) × 40 = 1600.
                                uint nClkIdAddr = 0xC001400C;
                                uint nClkId = Class_MSICPUService.READ_SMU(nClkIdAddr, 0);
                                nClkId = (nClkId >> 13) & 0x3F;
                                Single nPptFrq = (nClkId + 16) * (Single)getCPUClock(true);
                                uint nMclk = Class_MSICPUService.READ_SMU(0xC00160D8, 0);
                                nMclk = ((nMclk & (0xFE000000)) >> 25);

                                // Rounds nPptFrq / (nCode × 25) half up, carrying two extra
                                // decimal digits. With nPptFrq 1600 and nCode 16: 16000000 / 400 =
                                // 40000, remainder 0, result 400. With 1000 and 3: 10000000 / 75 =
                                // 133333, remainder 33, result 1333. The cast binds before the
                                // multiply, so the product is an int and only fits while nPptFrq
                                // is below 214748.
                                int nDiv = (int)nPptFrq * 10000 / (nCode * 25);
                                if (nDiv % 100 >= 50) nDiv += 100;
                                nDiv = nDiv / 100;
                                m_GPUFrequency = nDiv * VOLT_UNIT;

                            }
                            else if (!tmp.Equals((string)Application.Current.FindResource("m_Auto")) && !string.IsNullOrEmpty(tmp))
                            {
                                // A value such as "800MHz" becomes 800 × 100000, and the final
                                // division by 100000 returns 800. float.Parse uses the current
                                // culture and throws on non-numeric text; the catch below turns
                                // that into 0.
                                tmp = tmp.Replace("MHz", "");
                                m_GPUFrequency = float.Parse(tmp) * 100000;
                            }
                            else
                            {
                                // The live graphics frequency is scaled by 100000, like the other
                                // sources, so the final division returns it unchanged.
                                m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000;
                            }
                        }
                        catch
                        {
                            // Any exception on the GPU path, including a parse failure, leaves the
                            // reported frequency at 0.
                            m_GPUFrequency = 0;
                        }
                    }
                    retVolt = m_GPUFrequency;
                    break;
                case (int)Vol_Type.Vol1:
                    if (bHWAction && !(SystemInfor((int)SYSTEMINFOR.VDDCR_CPU) == ""))
                    {
                        // setVol writes "on" to this key after SetVCore. Until then Vol1 comes
                        // from BIOS data (or -1); afterwards it comes from the controller over the
                        // SMB service.
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            #region BIOS Data
                            // bBIOSRead captures bFirstGetVol before the BIOS block clears it, so
                            // the ×10 retry after the lookup runs only on the call that actually
                            // read BIOS data.
                            bool bBIOSRead = bFirstGetVol;
                            // BIOS data is read only when bSupportRaven is set, and only on the
                            // first such call. Later calls keep the m_Vol1 found then. Without
                            // bSupportRaven, m_Vol1 is -1, the Auto entry.
                            if (MOTHERBOARD_VARIABLE.bSupportRaven)
                            {
                                if (bFirstGetVol)
                                {
                                    List<string> csItem = new List<string>();
                                    bool bTask1 = false, bTask2 = false, bTask3 = false, bTask4 = false, bTask5 = false, bTask6 = false, bTask7 = false;
                                    string strVal = "0", strVal1 = "0", strVal2 = "0", strVal3 = "0", strVal4 = "0", strVal5 = "0", strVal6 = "0";
                                    // The override item is queried first. If bTask4 comes back
                                    // set, indices 2–4 of that item are read; otherwise the plain
                                    // item is read at its default index and at 2 and 3. Join on
                                    // the current thread simply waits out its timeout, so this
                                    // first call blocks for 150 ms (override path) or 350 ms
                                    // (plain path), plus the request times.
                                    strVal3 = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "Override CPU Core Voltage", "Overclocking", ref bTask4);
                                    System.Threading.Thread.CurrentThread.Join(50);
                                    if (bTask4)
                                    {
                                        strVal4 = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "Override CPU Core Voltage", "Overclocking", ref bTask5, "false", "false", 2);
                                        System.Threading.Thread.CurrentThread.Join(50);
                                        strVal5 = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "Override CPU Core Voltage", "Overclocking", ref bTask6, "false", "false", 3);
                                        System.Threading.Thread.CurrentThread.Join(50);
                                        strVal6 = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "Override CPU Core Voltage", "Overclocking", ref bTask7, "false", "false", 4);
                                    }
                                    else
                                    {
                                        strVal = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "CPU Core Voltage", "Overclocking", ref bTask1);
                                        System.Threading.Thread.CurrentThread.Join(100);
                                        strVal1 = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "CPU Core Voltage", "Overclocking", ref bTask2, "false", "false", 2);
                                        System.Threading.Thread.CurrentThread.Join(100);
                                        strVal2 = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "CPU Core Voltage", "Overclocking", ref bTask3, "false", "false", 3);
                                        System.Threading.Thread.CurrentThread.Join(100);
                                    }
                                    // When any request reports success, the first string that is
                                    // neither "0" nor "Auto" wins, checked from strVal to strVal6.
                                    // It goes through StringToInt and is multiplied by 10. Strings
                                    // never requested keep their "0" start value and are skipped.
                                    // If no usable string is found, m_Vol1 is 0.
                                    if (bTask1 || bTask2 || bTask3 || bTask4 || bTask5 || bTask6 || bTask7)
                                    {
                                        if (!strVal.Equals("0") && !strVal.Equals("Auto")) m_Vol1 = Class_LogMessage.StringToInt(strVal) * 10;
                                        else if (!strVal1.Equals("0") && !strVal1.Equals("Auto")) m_Vol1 = Class_LogMessage.StringToInt(strVal1) * 10;
                                        else if (!strVal2.Equals("0") && !strVal2.Equals("Auto")) m_Vol1 = Class_LogMessage.StringToInt(strVal2) * 10;
                                        else if (!strVal3.Equals("0") && !strVal3.Equals("Auto")) m_Vol1 = Class_LogMessage.StringToInt(strVal3) * 10;
                                        else if (!strVal4.Equals("0") && !strVal4.Equals("Auto")) m_Vol1 = Class_LogMessage.StringToInt(strVal4) * 10;
                                        else if (!strVal5.Equals("0") && !strVal5.Equals("Auto")) m_Vol1 = Class_LogMessage.StringToInt(strVal5) * 10;
                                        else if (!strVal6.Equals("0") && !strVal6.Equals("Auto")) m_Vol1 = Class_LogMessage.StringToInt(strVal6) * 10;
                                        else m_Vol1 = 0;
                                    }
                                    else m_Vol1 = 0;
                                    bFirstGetVol = false;
                                }
                            }
                            else
                            {
                                m_Vol1 = -1;
                            }
                            #endregion
                            // Example: if StringToInt returns 12000, m_Vol1 is 120000, found at
                            // index 25 (24 steps of 1250 above 90000, plus the Auto entry). If it
                            // returns 1200, m_Vol1 is 12000 and is not found, so it is multiplied
                            // by 10 to 120000 and index 25 is used. A value of -1 finds the Auto
                            // entry at index 0.
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                            if (bBIOSRead && m_Vol1 > 0 && pos1 < 0)
                            {
                                m_Vol1 *= 10;
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                        }
                        else
                        {
                            // Tests bit 5 of register 0x00 on device 0x40, the bit SetVCore sets
                            // for a fixed value and clears for Auto. When it is set, register 0x13
                            // holds the code, looked up in Vol1ToSMBVal. A code not in the table
                            // gives pos1 = -1 and leaves m_Vol1 unchanged.
                            readVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x00));
                            readVal = (byte)(readVal & 0x20);
                            if ((readVal >> 5) == 0x01)
                            {
                                readVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL1_PORT));
                                pos1 = vt.Vol1ToSMBVal.IndexOf(readVal);
                                if (pos1 >= 0 && pos1 < vt.Vol1.Count()) m_Vol1 = vt.Vol1[pos1];
                            }
                            else
                            {
                                // A cleared bit means Auto: m_Vol1 becomes -1 and pos1 becomes its
                                // index, 0.
                                m_Vol1 = -1;
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                        }
                    }
                    retVolt = m_Vol1;
                    break;
                case (int)Vol_Type.Vol2:
                    if (bHWAction && !(SystemInfor((int)SYSTEMINFOR.CPUNBSOC) == ""))
                    {
                        // Follows Vol1's SMB path using registers 0x20 and 0x32, the pair SetNBVol
                        // writes. A cleared bit 5 sets m_Vol2 to -1 and leaves pos1 at 0, which is
                        // the Auto entry's index.
                        readVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT - 0x12));
                        readVal = (byte)(readVal & 0x20);
                        if ((readVal >> 5) == 0x01)
                        {
                            readVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                            pos1 = vt.Vol2ToSMBVal.IndexOf(readVal);
                            if (pos1 >= 0 && pos1 < vt.Vol2.Count()) m_Vol2 = vt.Vol2[pos1];
                        }
                        else m_Vol2 = -1;
                    }
                    retVolt = m_Vol2;
                    break;
                case (int)Vol_Type.VolIOD1:
                    if (bHWAction && !(SystemInfor((int)SYSTEMINFOR.VDDP) == ""))
                    {
                        // 0 is not in Vol3ToSMBVal, whose codes stop at 0x01 in the lower segment.
                        // A zero readback is therefore taken as 0x80, the code getVolDefault
                        // reports as the VolIOD1 default.
                        readVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        if (readVal == 0) readVal = 0x80;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(readVal);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count()) m_Vol3 = vt.Vol3[pos1];
                    }
                    retVolt = m_Vol3;
                    break;
                case (int)Vol_Type.VolIOD2:
                    if (bHWAction && !(SystemInfor((int)SYSTEMINFOR.VDDIO_MEM) == ""))
                    {
                        // 0 is not in Vol4ToSMBVal either, so a zero readback maps to 0x80, which
                        // is 136000, the first entry of the upper segment.
                        readVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (readVal == 0) readVal = 0x80;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(readVal);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count()) m_Vol4 = vt.Vol4[pos1];
                    }
                    retVolt = m_Vol4;
                    break;
                case (int)Vol_Type.VolSB:
                    if (bHWAction && !(SystemInfor((int)SYSTEMINFOR.CPU_VID_voltage) == ""))
                    {
                        // 0x80 is not in Vol5ToSMBVal, whose codes run 0x81–0x9F and 0x00–0x7F. It
                        // is read as 0x00, index 31, worth 120000, the VolSB default.
                        readVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (readVal == 0x80) readVal = 0x00;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(readVal);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count()) m_Vol5 = vt.Vol5[pos1];
                    }
                    retVolt = m_Vol5;
                    break;
                case (int)Vol_Type.VolGT:
                    if (bHWAction && !(SystemInfor((int)SYSTEMINFOR.GPU_SOC_VOLTAGE) == ""))
                    {
                        // Vol6 has no code list. The Super I/O value is used directly as the table
                        // index, so 200 gives 150000.
                        pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count()) m_Vol6 = vt.Vol6[pos1];
                    }
                    retVolt = m_Vol6;
                    break;
                case (int)Vol_Type.DDRVref1:
                    if (bHWAction && !(SystemInfor((int)SYSTEMINFOR.DDR_REFA_VREF1) == ""))
                    {
                        // 0x40 is the one code between the two DDRRef segments (0x00–0x3F and
                        // 0x41–0x4F). It reads as 0x00, index 63, worth 75000, the index
                        // getVolDefault returns for these types.
                        readVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (readVal == 0x40) readVal = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(readVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol1 = vt.DDRRef[pos1];
                    }
                    retVolt = m_RefVol1;
                    break;
                case (int)Vol_Type.DDRVref2:
                    if (bHWAction && !(SystemInfor((int)SYSTEMINFOR.DDR_REFB_VREF2) == ""))
                    {
                        readVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (readVal == 0x40) readVal = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(readVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol2 = vt.DDRRef[pos1];
                    }
                    retVolt = m_RefVol2;
                    break;
                case (int)Vol_Type.DDRVref3:
                    if (bHWAction && !(SystemInfor((int)SYSTEMINFOR.DDR_REFC_VREF3) == ""))
                    {
                        readVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (readVal == 0x40) readVal = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(readVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol3 = vt.DDRRef[pos1];
                    }
                    retVolt = m_RefVol3;
                    break;
                case (int)Vol_Type.DDRVref4:
                    if (bHWAction && !(SystemInfor((int)SYSTEMINFOR.DDR_REFD_VREF4) == ""))
                    {
                        readVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (readVal == 0x40) readVal = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(readVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol4 = vt.DDRRef[pos1];
                    }
                    retVolt = m_RefVol4;
                    break;
                case (int)Vol_Type.DDRVref5:
                    // The branch is empty, so DDRVref5 always returns the cached m_RefVol5, and
                    // pos1 stays 0.
                    if (bHWAction && !(SystemInfor((int)SYSTEMINFOR.DDR_REFE_VREF5) == ""))
                    {
                    }
                    retVolt = m_RefVol5;
                    break;
                case (int)Vol_Type.DDRVref6:
                    if (bHWAction && !(SystemInfor((int)SYSTEMINFOR.DDR_REFF_VREF6) == ""))
                    {
                        readVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        if (readVal == 0x40) readVal = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(readVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol6 = vt.DDRRef[pos1];
                    }
                    retVolt = m_RefVol6;
                    break;
                case (int)Vol_Type.HWMon1:
                    if (bHWAction && !(SystemInfor((int)SYSTEMINFOR.HWMON1) == ""))
                    {
                        // A single read with no retry. The result is scaled by 100 here and
                        // divided by 100000 at the end, so overall the reading is divided by 1000:
                        // 1200 returns 1.2.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    retVolt = m_HWVol1 * 100;
                    break;
                case (int)Vol_Type.HWMon2:
                    if (bHWAction && !(SystemInfor((int)SYSTEMINFOR.HWMON2) == ""))
                    {
                        // Repeats the read while the value is zero or negative. nRetry is tested
                        // before it is incremented, so the read runs at most seven times (nRetry 0
                        // to 6), and the last reading is kept even if it is still ≤ 0. HWMon2
                        // doubles each reading before the test.
                        int nRetry = 0;
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (nRetry > 5)
                                break;
                            nRetry++;
                        } while (m_HWVol2 <= 0.0);
                    }
                    retVolt = m_HWVol2 * 100;
                    break;
                case (int)Vol_Type.HWMon3:
                    if (bHWAction && !(SystemInfor((int)SYSTEMINFOR.HWMON3) == ""))
                    {
                        int nRetry = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (nRetry > 5)
                                break;
                            nRetry++;
                        } while (m_HWVol3 <= 0.0);
                    }
                    retVolt = m_HWVol3 * 100;
                    break;
                case (int)Vol_Type.HWMon4:
                    if (bHWAction && !(SystemInfor((int)SYSTEMINFOR.HWMON4) == ""))
                    {
                        int nRetry = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                            if (nRetry > 5)
                                break;
                            nRetry++;
                        } while (m_HWVol4 <= 0.0);
                    }
                    retVolt = m_HWVol4 * 100;
                    break;
                case (int)Vol_Type.HWMon5:
                    if (bHWAction && !(SystemInfor((int)SYSTEMINFOR.HWMON5) == ""))
                    {
                        int nRetry = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (nRetry > 5)
                                break;
                            nRetry++;
                        } while (m_HWVol5 <= 0.0);
                    }
                    retVolt = m_HWVol5 * 100;
                    break;
                case (int)Vol_Type.HWMon6:
                    if (bHWAction && !(SystemInfor((int)SYSTEMINFOR.HWMON6) == ""))
                    {
                        int nRetry = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (nRetry > 5)
                                break;
                            nRetry++;
                        } while (m_HWVol6 <= 0.0);
                    }
                    retVolt = m_HWVol6 * 100;
                    break;
                case (int)Vol_Type.HWMon7:
                    if (bHWAction && !(SystemInfor((int)SYSTEMINFOR.HWMON7) == ""))
                    {
                        int nRetry = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (nRetry > 5)
                                break;
                            nRetry++;
                        } while (m_HWVol7 <= 0.0);
                    }
                    retVolt = m_HWVol7 * 100;
                    break;
            }
            // Every case shares this final division. Table values, GPU frequencies and the ×100
            // Super I/O readings all come back on the displayed scale.
            return retVolt / 100000;
        }
        /// <summary>
        /// Returns the table index of a type's default, as a double, or -1 when the type has no
        /// case or the value is not in the table. Vol1 and Vol2 default to the Auto entry at index
        /// 0. VolIOD1's code 0x80 is at index 20 of Vol3 in the default layout and index 5 in the
        /// alternate layout. VolIOD2's 121000 is index 41, VolSB's code 0x00 is index 31, VolGT's
        /// 150000 is index 200, and DDRRef's 0x00 is index 63.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double retIndex = -1;
            switch (Vol)
            {
                case (int)Vol_Type.CPUMult:
                    // Looks up the CPU's default ratio in Multiplier; a ratio missing from the
                    // table gives -1.
                    retIndex = vt.Multiplier.IndexOf(CPU.GetCPUDefaultRatio());
                    break;
                case (int)Vol_Type.Vol1:
                    retIndex = vt.Vol1.IndexOf(-1);
                    break;
                case (int)Vol_Type.Vol2:
                    retIndex = vt.Vol2.IndexOf(-1);
                    break;
                case (int)Vol_Type.VolIOD1:
                    retIndex = vt.Vol3ToSMBVal.IndexOf(0x80);
                    break;
                case (int)Vol_Type.VolIOD2:
                    retIndex = vt.Vol4.IndexOf(121000);
                    break;
                case (int)Vol_Type.VolSB:
                    retIndex = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case (int)Vol_Type.VolGT:
                    retIndex = vt.Vol6.IndexOf(150000);
                    break;
                case (int)Vol_Type.DDRVref1:
                case (int)Vol_Type.DDRVref2:
                case (int)Vol_Type.DDRVref3:
                case (int)Vol_Type.DDRVref4:
                case (int)Vol_Type.DDRVref6:
                    retIndex = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case (int)Vol_Type.DDRVref5:
                    retIndex = vt.DDRRef5ToSMBVal.IndexOf(0x00);
                    break;
            }
            return retIndex;
        }
        /// <summary>
        /// Reports whether the entry at pos reaches the type's upper limit; Vol1 through VolIOD2
        /// use &gt;=, the rest use &gt;. pos must be a valid index or the list indexer throws.
        /// Example: Vol1 reaches 145000 at index 45 (44 steps of 1250 above 90000, plus the Auto
        /// entry), so indices 45–49 warn, while the Auto entry, -1, never does. FSB, DDRVref6 and
        /// types with no case return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool retVal = false;
            switch (Vtype)
            {
                case (int)Vol_Type.FSB:
                    break;
                case (int)Vol_Type.Vol1:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper) retVal = true;
                    break;
                case (int)Vol_Type.Vol2:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper) retVal = true;
                    break;
                case (int)Vol_Type.VolIOD1:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper) retVal = true;
                    break;
                case (int)Vol_Type.VolIOD2:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper) retVal = true;
                    break;
                case (int)Vol_Type.VolSB:
                    if (vt.Vol5[pos] > (int)VOLTAGE_THRESHOLD.Vol5_Upper) retVal = true;
                    break;
                case (int)Vol_Type.VolGT:
                    if (vt.Vol6[pos] > (int)VOLTAGE_THRESHOLD.Vol6_Upper) retVal = true;
                    break;
                case (int)Vol_Type.DDRVref1:
                case (int)Vol_Type.DDRVref2:
                case (int)Vol_Type.DDRVref3:
                case (int)Vol_Type.DDRVref4:
                    if (vt.DDRRef[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper) retVal = true;
                    break;
                case (int)Vol_Type.DDRVref5:
                    if (vt.DDRRef5[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper) retVal = true;
                    break;
                case (int)Vol_Type.DDRVref6:
                    retVal = false;
                    break;
            }
            return retVal;
        }
        /// <summary>
        /// Sets the index range of a type's safe band. For most types the chosen entry is the first
        /// of the table sorted by GetVoltageDiscount(limit, entry). OrderBy is stable, so among
        /// equal keys the earlier entry wins, and First throws on an empty table. Types with no
        /// case leave both refs unchanged. Types with only an upper limit set minIndex to 0.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case (int)Vol_Type.FSB:
                    // Searches for the literal values 100 and 110; either one missing falls back
                    // to the first or last index, so the band widens to the whole table.
                    minIndex = vt.FSB.IndexOf(100) > -1 ? vt.FSB.IndexOf(100) : 0;
                    maxIndex = vt.FSB.IndexOf(110) > -1 ? vt.FSB.IndexOf(110) : vt.FSB.Count - 1;
                    break;
                case (int)Vol_Type.Vol1:
                    // The selected entry is cast to int and located again with IndexOf, which
                    // returns its first position. A failed lookup falls back to index 0.
                    int retUV = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                    if (vt.Vol1.IndexOf(retUV) > -1) maxIndex = vt.Vol1.IndexOf(retUV);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)Vol_Type.Vol2:
                    // Vol2 gets a zero-width range; both indices point at the Auto entry.
                    maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)Vol_Type.VolIOD1:
                    int retUV1 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(retUV1) > -1) maxIndex = vt.Vol3.IndexOf(retUV1);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)Vol_Type.VolIOD2:
                    int retUV2 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(retUV2) > -1) maxIndex = vt.Vol4.IndexOf(retUV2);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)Vol_Type.VolSB:
                    int retUV3 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(retUV3) > -1) maxIndex = vt.Vol5.IndexOf(retUV3);
                    else maxIndex = 0;

                    // VolSB is the first type in this method that also derives minIndex, from the
                    // entry ranked first against Vol5_Lower (81000).
                    int retUV33 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Lower, p)).First();
                    if (vt.Vol5.IndexOf(retUV33) > -1) minIndex = vt.Vol5.IndexOf(retUV33);
                    else minIndex = 0;
                    break;
                case (int)Vol_Type.VolGT:
                    int retUV4 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(retUV4) > -1) maxIndex = vt.Vol6.IndexOf(retUV4);
                    else maxIndex = 0;

                    // VolGT's lower bound is the entry ranked first against Vol6_Lower (110800).
                    int retUV44 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Lower, p)).First();
                    if (vt.Vol6.IndexOf(retUV44) > -1) minIndex = vt.Vol6.IndexOf(retUV44);
                    else minIndex = 0;
                    break;
                case (int)Vol_Type.DDRVref1:
                case (int)Vol_Type.DDRVref2:
                case (int)Vol_Type.DDRVref3:
                case (int)Vol_Type.DDRVref4:
                    int retUV5 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(retUV5) > -1) maxIndex = vt.DDRRef.IndexOf(retUV5);
                    else maxIndex = 0;

                    // The DDRRef lower bound is the entry ranked first against RefVol_Lower
                    // (10000).
                    int retUV55 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Lower, p)).First();
                    if (vt.DDRRef.IndexOf(retUV55) > -1) minIndex = vt.DDRRef.IndexOf(retUV55);
                    else minIndex = 0;
                    break;
                case (int)Vol_Type.DDRVref5:
                    int retUV6 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(retUV6) > -1) maxIndex = vt.DDRRef5.IndexOf(retUV6);
                    else maxIndex = 0;

                    int retUV66 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(retUV66) > -1) minIndex = vt.DDRRef5.IndexOf(retUV66);
                    else minIndex = 0;
                    break;
            }
        }
        /// <summary>
        /// Builds Vol1: the Auto entry (-1, code 0xFF) followed by 49 linear steps. Codes 0x68 down
        /// to 0x08, in steps of 2, map from 90000 up to 150000, 1250 per step. Example: 0x66 gives
        /// 90000 + |(0x66 − 0x68) × 60000 / (0x08 − 0x68)| = 90000 + 120000 / 96 = 91250. Values
        /// and codes are added in pairs so the indices line up. The method appends, so a second
        /// call would duplicate the table.
        /// </summary>
        private void buildVolTable1()
        {
            long low = 0x68, high = 0x08;
            long dNomVal = 90000, dHighVal = 150000;
            vt.Vol1.Add(-1);
            vt.Vol1ToSMBVal.Add(0xFF);
            for (int i = (int)low; i >= (int)high; i -= 2)
            {
                vt.Vol1ToSMBVal.Add((byte)i);
                vt.Vol1.Add((long)(dNomVal + Math.Abs((i - low) * (dHighVal - dNomVal) / (high - low))));
            }
        }

        /// <summary>
        /// Same layout as Vol1 over a narrower range: Auto at index 0, then codes 0x68 down to 0x28
        /// in steps of 2 (33 entries), from 90000 to 130000 at 1250 per step. Example: 0x28 gives
        /// 90000 + |(40 − 104) × 40000 / −64| = 130000.
        /// </summary>
        private void buildVolTable2()
        {
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(0xFF);
            for (int i = 0x68; i >= 0x28; i -= 2)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add((long)(90000 + Math.Abs((i - 104) * 40000 / -64)));
            }
        }

        /// <summary>
        /// Two code segments joined into one scale of 1000 per step. Codes 0x14 down to 0x01 give
        /// 85000–104000, and codes 0x80–0xAD give 105000–150000. When the CPU name contains either
        /// of the two checked strings, the segments become 0x05–0x01 for 85000–89000 and 0x80–0xBC
        /// for 90000–150000. There is no Auto entry; 0x80 starts the second segment in both
        /// layouts.
        /// </summary>
        private void buildVolTable3()
        {
            long low = 0x14, high = 0x01;
            long dNomVal = 85000, dHighVal = 104000;
            long low1 = 0x80, high1 = 0xAD;
            long dNomVal1 = 105000, dHighVal1 = 150000;

            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
            {
                low = 0x05; high = 0x01;
                dNomVal = 85000; dHighVal = 89000;
                low1 = 0x80; high1 = 0xBC;
                dNomVal1 = 90000; dHighVal1 = 150000;
            }
            // Example for the default layout: code 0x01 gives 85000 + |(1 − 20) × 19000 / (1 −
            // 20)| = 104000, the last entry before 0x80.
            for (int i = (int)low; i >= (int)high; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add((long)(dNomVal + Math.Abs((i - low) * (dHighVal - dNomVal) / (high - low))));
            }
            for (int i = (int)low1; i <= (int)high1; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add((long)(dNomVal1 + Math.Abs((i - low1) * (dHighVal1 - dNomVal1) / (high1 - low1))));
            }
        }

        /// <summary>
        /// Codes 0x38 down to 0x01 give 80000–135000, and codes 0x80–0x8E give 136000–150000, 1000
        /// per code, 71 entries in total. Example: 0x0F gives 80000 + |(15 − 56) × 55000 / −55| =
        /// 121000 at index 41, the VolIOD2 default.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 0x38; i >= 0x01; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add((long)(80000 + Math.Abs((i - 56) * 55000 / -55)));
            }
            for (int i = 0x80; i <= 0x8E; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add((long)(136000 + Math.Abs((i - 128) * 14000 / 14)));
            }
        }
        /// <summary>
        /// Codes 0x9F down to 0x81 give 78600 to 118600, and codes 0x00–0x7F give 120000 to 289300,
        /// 159 entries in total. Integer division truncates each value, so the steps are uneven:
        /// 0x9E gives 78600 + 40000 / 30 = 79933, and 0x01 gives 120000 + 169300 / 127 = 121333.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 0x9F; i >= 0x81; i--)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add((long)(78600 + Math.Abs((i - 159) * 40000 / -30)));
            }
            for (int i = 0x00; i <= 0x7F; i++)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add((long)(120000 + Math.Abs(i * 169300 / 127)));
            }
        }
        /// <summary>
        /// 508 entries with no code list; the index itself is what the hardware uses. The formula
        /// is computed in int arithmetic: index 0 gives 16666, index 200 gives 150000 (the VolGT
        /// default), and index 507 gives 354666.
        /// </summary>
        private void buildVolTable6()
        {
            long nVolt;
            for (int i = 0; i < 508; ++i)
            {
                nVolt = ((i - 200) * 400 + 90000) * 5 / 3;
                vt.Vol6.Add(nVolt);
            }
        }
        /// <summary>
        /// Fills the table for one type, with the integer matched against Vol_Type and SB_IB_type
        /// values. Voltage tables are built only when SystemInfor gives the type a non-empty label.
        /// SystemInfor in this class returns empty strings for CPU_VID_voltage, GPU_SOC_VOLTAGE,
        /// DDR_REFA_VREF1 and DDR_REFE_VREF5, so this method leaves Vol5, Vol6, DDRRef and DDRRef5
        /// unbuilt. Every builder appends, so repeat calls for a type duplicate entries.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)Vol_Type.GPU:
                    CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)Vol_Type.CPUMult:
                    // Passes true only when the Northbridge_Ext_INFO string, upper-cased, equals
                    // the checked board name.
                    CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor((int)SYSTEMINFOR.Northbridge_Ext_INFO).ToUpper() == "Z68");
                    break;
                case (int)Vol_Type.FSB:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)Vol_Type.Vol1:
                    if (SystemInfor((int)SYSTEMINFOR.VDDCR_CPU) != "") buildVolTable1();
                    break;
                case (int)Vol_Type.Vol2:
                    if (SystemInfor((int)SYSTEMINFOR.CPUNBSOC) != "") buildVolTable2();
                    break;
                case (int)Vol_Type.VolIOD1:
                    if (SystemInfor((int)SYSTEMINFOR.VDDP) != "") buildVolTable3();
                    break;
                case (int)Vol_Type.VolIOD2:
                    if (SystemInfor((int)SYSTEMINFOR.VDDIO_MEM) != "") buildVolTable4();
                    break;
                case (int)Vol_Type.VolSB:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VID_voltage) != "") buildVolTable5();
                    break;
                case (int)Vol_Type.VolGT:
                    if (SystemInfor((int)SYSTEMINFOR.GPU_SOC_VOLTAGE) != "") buildVolTable6();
                    break;
                case (int)Vol_Type.DDRVref1:
                    // DDRVref1 alone builds DDRRef, which DDRVref2–4 and DDRVref6 also use for
                    // display, reads, writes and defaults.
                    if (SystemInfor((int)SYSTEMINFOR.DDR_REFA_VREF1) != "") buildRefVolTable();
                    break;
                case (int)Vol_Type.DDRVref5:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_REFE_VREF5) != "") buildRefVolTable5();
                    break;
                case (int)SB_IB_type.RPMThreshold_SB_FAN_1:
                    // Fifty threshold strings from "100 rpm" to "5000 rpm" in steps of 100.
                    for (int nRPM = 1; nRPM <= 50; nRPM++)
                    {
                        string csTmp = String.Concat(nRPM * 100, " rpm");
                        csFanThreshold.Add(csTmp);
                    }
                    break;
                case (int)SB_IB_type.FIXED_SB_FAN_1:
                case (int)SB_IB_type.FIXED_PCH_FAN:
                    // Four duty choices in descending order. Both fixed-fan types share csFanCtl,
                    // so building both gives eight entries.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                case (int)Vol_Type.GPUCtrl1:

                    break;
                case (int)Vol_Type.GPUCtrl2:

                    break;
                case (int)Vol_Type.GPUCtrl3:

                    break;
                case (int)Vol_Type.CPUCoreDelta:

                    break;
                case (int)Vol_Type.NBDelta:

                    break;
                case (int)Vol_Type.DDRDELTA:

                    break;
                case (int)Vol_Type.GPUCoreDark:

                    break;
                case (int)Vol_Type.AutoPhaseCore:

                    break;
                case (int)Vol_Type.AutoPhaseNB:

                    break;
                case (int)Vol_Type.AutoPhaseProCore:

                    break;
                case (int)Vol_Type.AutoPhaseProNB:

                    break;
            }
        }
        /// <summary>
        /// Codes 0x3F down to 0x00 (64 entries) give 43500–75000 in steps of 500. Codes 0x41–0x4F
        /// (15 entries) then give 77500–112500 in steps of 2500. Code 0x40 is left out, and getVol
        /// reads it as 0x00. Example: 0x00 gives 43500 + |(0 − 63) × 31500 / (0 − 63)| = 75000 at
        /// index 63; 0x42 gives 77500 + 35000 / 14 = 80000.
        /// </summary>
        private void buildRefVolTable()
        {
            long low = 0x3F, high = 0x00;
            long dNomVal = 43500;
            long dHighVal = 75000;
            for (int i = 0x3F; i >= 0x00; i--)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add((long)(dNomVal + Math.Abs((i - low) * (dHighVal - dNomVal) / (high - low))));
            }
            low = 0x41; high = 0x4F;
            dNomVal = 77500;
            dHighVal = 112500;
            for (int i = 0x41; i < 0x50; i++)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add((long)(dNomVal + Math.Abs((i - low) * (dHighVal - dNomVal) / (high - low))));
            }
        }
        /// <summary>
        /// Adds no entries, so DDRRef5 is not filled here and getVolCount lists no choices for
        /// DDRVref5.
        /// </summary>
        private void buildRefVolTable5()
        {
        }
        /// <summary>
        /// Writes the Vol1 setting at index pos to device 0x40. The write of 0x5A to register 0x53
        /// comes first and the write of 0xFF comes last, with every change between them, so that
        /// bracket must stay in place. pos must be within Vol1ToSMBVal. Example: pos 25 writes
        /// 0x38, which is 120000.
        /// </summary>
        public void SetVCore(int pos)
        {
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5A);
            // Read-modify-write, so only bit 5 of register 0x00 changes. It is set for a fixed
            // value and cleared with mask 0xDF for index 0, and getVol tests the same bit.
            byte csVal = (byte)Class_MSISMBService.ByteRead(0x40, 0x00);
            if (pos > 0) csVal |= (1 << 5);
            else csVal &= 0xDF;
            Class_MSISMBService.ByteWrite(0x40, 0x00, csVal);
            // Index 0 is the Auto entry. Instead of its table code 0xFF, the fixed value 0x58 is
            // written to register 0x13.
            if (pos == 0) Class_MSISMBService.ByteWrite(0x40, 0x13, 0x58);
            else Class_MSISMBService.ByteWrite(0x40, 0x13, vt.Vol1ToSMBVal[pos]);

            Class_MSISMBService.ByteWrite(0x40, 0x53, 0xFF);
        }
        /// <summary>
        /// Same bracket and bit-5 handling as SetVCore, using control register 0x20 and code
        /// register 0x32 with the Vol2 table. For example, pos 1 writes 0x68, which is 90000.
        /// </summary>
        public void SetNBVol(int pos)
        {
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5A);
            byte csVal = (byte)Class_MSISMBService.ByteRead(0x40, 0x20);
            if (pos > 0) csVal |= (1 << 5);
            else csVal &= 0xDF;
            Class_MSISMBService.ByteWrite(0x40, 0x20, csVal);
            if (pos == 0) Class_MSISMBService.ByteWrite(0x40, 0x32, 0x58);
            else Class_MSISMBService.ByteWrite(0x40, 0x32, vt.Vol2ToSMBVal[pos]);

            Class_MSISMBService.ByteWrite(0x40, 0x53, 0xFF);
        }
        /// <summary>
        /// Writes the code at index pos for one type. It only checks the label; there is no
        /// bHWAction flag. Codes are written as stored, so getVol's readback substitutions (0 to
        /// 0x80, 0x40 to 0x00) never apply here. An out-of-range pos makes the indexer throw before
        /// anything is written. VolGT and DDRVref5 write nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)Vol_Type.Vol1:
                    if (!(SystemInfor((int)SYSTEMINFOR.VDDCR_CPU) == ""))
                    {
                        SetVCore(pos);
                        // This key switches getVol's Vol1 case from BIOS data to the SMB readback.
                        // It is written after SetVCore returns, so an exception in SetVCore leaves
                        // the key unchanged.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case (int)Vol_Type.Vol2:
                    if (!(SystemInfor((int)SYSTEMINFOR.CPUNBSOC) == "")) SetNBVol(pos);
                    break;
                case (int)Vol_Type.VolIOD1:
                    // Device 0x26 register 0x01 is the VOL3 pair that getVol reads; VolIOD2 below
                    // uses register 0x03, the VOL4 pair.
                    if (!(SystemInfor((int)SYSTEMINFOR.VDDP) == "")) Class_MSISMBService.ByteWrite(0x26, 0x01, vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)Vol_Type.VolIOD2:
                    if (!(SystemInfor((int)SYSTEMINFOR.VDDIO_MEM) == "")) Class_MSISMBService.ByteWrite(0x26, 0x03, vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)Vol_Type.VolSB:
                    if (!(SystemInfor((int)SYSTEMINFOR.CPU_VID_voltage) == "")) Class_MSISMBService.ByteWrite(0x50, 0x02, vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)Vol_Type.VolGT:
                    break;
                case (int)Vol_Type.DDRVref1:
                    // Each DDR reference write uses the REFVOL pair that getVol reads for the same
                    // type.
                    if (!(SystemInfor((int)SYSTEMINFOR.DDR_REFA_VREF1) == "")) Class_MSISMBService.ByteWrite(0x22, 0x02, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Vol_Type.DDRVref2:
                    if (!(SystemInfor((int)SYSTEMINFOR.DDR_REFB_VREF2) == "")) Class_MSISMBService.ByteWrite(0x22, 0x03, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Vol_Type.DDRVref3:
                    if (!(SystemInfor((int)SYSTEMINFOR.DDR_REFC_VREF3) == "")) Class_MSISMBService.ByteWrite(0x24, 0x01, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Vol_Type.DDRVref4:
                    if (!(SystemInfor((int)SYSTEMINFOR.DDR_REFD_VREF4) == "")) Class_MSISMBService.ByteWrite(0x24, 0x02, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Vol_Type.DDRVref5:
                    break;
                case (int)Vol_Type.DDRVref6:
                    if (!(SystemInfor((int)SYSTEMINFOR.DDR_REFF_VREF6) == "")) Class_MSISMBService.ByteWrite(0xFF, 0xFF, vt.DDRRefToSMBVal[pos]);
                    break;
            }
        }
        #region Override Information
        /// <summary>
        /// Returns a label or flag string for one item. An empty string means the board does not
        /// offer the item, and the voltage methods check for that before touching hardware or
        /// building tables. Items with no case also return an empty string.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string retStr = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.Vendor:
                    retStr = "AMD";
                    break;
                case (int)SYSTEMINFOR.Northbridge_Ext_INFO:
                    // sMB, the board identifier string, is returned for both chipset detail items
                    // and is also tested by the CPU_Clock and System_Temperature_3 cases.
                    retStr = sMB;
                    break;
                case (int)SYSTEMINFOR.Southbridge_VendorStr:
                    retStr = "AMD";
                    break;
                case (int)SYSTEMINFOR.Southbridge_Ext_INFO:
                    retStr = sMB;
                    break;
                case (int)SYSTEMINFOR.SuperIO_VendorStr:
                    retStr = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.SuperIO:
                    retStr = GetSuperIO();
                    break;
                case (int)SYSTEMINFOR.CPU_Clock:
                    // Non-empty only when the OS string contains one of the two checked 64-bit
                    // Windows names. Even then the label is empty when the CPU name or sMB matches
                    // a checked string.
                    if (MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") || MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit"))
                        retStr = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || sMB.Contains("A320")) ? "" : "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.CPUBUS:
                    break;
                case (int)SYSTEMINFOR.Mem_Freq:
                    break;
                case (int)SYSTEMINFOR.Mem_Timing:
                    break;
                case (int)SYSTEMINFOR.Command_Retest_Rate:
                    break;
                case (int)SYSTEMINFOR.VDDCR_CPU:
                    retStr = "CPU Core voltage";
                    break;
                case (int)SYSTEMINFOR.CPUNBSOC:
                    retStr = "CPU NB/Soc voltage";
                    break;
                case (int)SYSTEMINFOR.VDDP:
                    // Non-empty only when the CPU name contains one of three checked strings. This
                    // label gates VolIOD1 in buildTable, getVol and setVol.
                    retStr = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? "CPU VDDP voltage" : "";
                    break;
                case (int)SYSTEMINFOR.VDDIO_MEM:
                    retStr = "DRAM voltage";
                    break;
                // These two labels are empty, so VolSB and VolGT are never read, written or built
                // by this class's methods.
                case (int)SYSTEMINFOR.CPU_VID_voltage:
                    break;
                case (int)SYSTEMINFOR.GPU_SOC_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.DDR_VREF:
                    retStr = "DDR VREF";
                    break;
                // All DDR reference labels are empty, so the DDRVref reads, writes and table
                // builds above are skipped.
                case (int)SYSTEMINFOR.DDR_REFA_VREF1:
                    break;
                case (int)SYSTEMINFOR.DDR_REFB_VREF2:
                    break;
                case (int)SYSTEMINFOR.DDR_REFC_VREF3:
                    break;
                case (int)SYSTEMINFOR.DDR_REFD_VREF4:
                    break;
                case (int)SYSTEMINFOR.DDR_REFE_VREF5:
                    break;
                case (int)SYSTEMINFOR.DDR_REFF_VREF6:
                    break;
                case (int)SYSTEMINFOR.HWMON1:
                    break;
                case (int)SYSTEMINFOR.HWMON2:
                    // The HWMON labels gate the Super I/O reads in getVol. HWMON1 and HWMON5–7
                    // have empty labels, so those cases return cached values.
                    retStr = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.HWMON3:
                    retStr = "CPU NB/Soc voltage";
                    break;
                case (int)SYSTEMINFOR.HWMON4:
                    retStr = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? "CPU VDDP voltage" : "";
                    break;
                case (int)SYSTEMINFOR.HWMON5:
                    break;
                case (int)SYSTEMINFOR.HWMON6:
                    break;
                case (int)SYSTEMINFOR.HWMON7:
                    break;
                case (int)SYSTEMINFOR.CPU_Temperature:
                    break;
                case (int)SYSTEMINFOR.CPU_Fan_Duty_Cycle:
                    retStr = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.CPU_Fan_Speed:
                    break;
                case (int)SYSTEMINFOR.System_Fan_Duty_Cycle:
                    retStr = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.System_Fan_Duty_Cycle_2:
                    retStr = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.System_Fan_Speed_RPM_1:
                    break;
                case (int)SYSTEMINFOR.System_Fan_Speed_RPM_2:
                    break;
                case (int)SYSTEMINFOR.System_Fan_Speed_RPM_3:
                    break;
                case (int)SYSTEMINFOR.System_Temperature_1:
                    retStr = "1";
                    break;
                case (int)SYSTEMINFOR.System_Temperature_2:
                    retStr = "1";
                    break;
                case (int)SYSTEMINFOR.System_Temperature_3:
                    // Empty when sMB or the CPU name contains one of the checked strings; "1"
                    // otherwise.
                    retStr = !(sMB.Contains("A320") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.System_Temperature_4:
                    break;
                case (int)SYSTEMINFOR.Temperature_header_type_1:
                    retStr = "CPU";
                    break;
                case (int)SYSTEMINFOR.Temperature_header_type_3:
                    break;
                case (int)SYSTEMINFOR.Temperature_header_type_2:
                    retStr = "System";
                    break;
                case (int)SYSTEMINFOR.Temperature_header_type_4:
                    retStr = "";
                    break;
                case (int)SYSTEMINFOR.Realtek_Version:
                    retStr = "Realtek";
                    break;
                case (int)SYSTEMINFOR.Realtek_OEMT_UID:
                    break;
                case (int)SYSTEMINFOR.FreeBSD:
                    retStr = "Realtek";
                    break;
                case (int)SYSTEMINFOR.Fan_Task_Pause_Timer:
                    retStr = "1";
                    break;
                case (int)SYSTEMINFOR.Bios_Overclocking:
                    // Tests bit 7 of the flag value: 0x80 gives "1" and 0x7F gives "".
                    // Convert.ToByte(uint) throws OverflowException for values above 255, and this
                    // method does not catch it.
                    uint neweFlag = (uint)Class_PELRAVELCommService.get_NewBios();
                    byte newBios = Convert.ToByte(neweFlag);
                    newBios = (byte)(newBios >> 7);
                    retStr = newBios == 1 ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.BiosOverDrive:
                    // Tests bit 6: 0x40 gives "1" and 0xBF gives "". The same Convert.ToByte
                    // overflow rule applies.
                    uint newFlag = (uint)Class_PELRAVELCommService.get_NewFlag();
                    byte nflag = Convert.ToByte(newFlag);
                    nflag = (byte)(nflag & 0x40);
                    retStr = (nflag >> 6) == 1 ? "1" : "";
                    break;
                // The SB_IB_type items all return an empty string from this class.
                case (int)SB_IB_type.Amd_Project:
                    break;
                case (int)SB_IB_type.OC_Profile_Name:
                    break;
                case (int)SB_IB_type.OC_Version:
                    break;
                case (int)SB_IB_type.Bios_Oc_Menu_Name:
                    break;
                case (int)SB_IB_type.Bios_Oc_Menu_Name_Z:
                    break;
                case (int)SB_IB_type.Bios_Oc_Menu_Name_Detail:
                    break;
                case (int)SB_IB_type.Bios_Oc_Support_Init:
                    break;
                case (int)SB_IB_type.Bios_Oc_Function_Init:
                    break;
                case (int)SB_IB_type.Bios_Nb_Override_Vol:
                    break;
                case (int)SB_IB_type.Bios_Nb_Override_Vol_ab:
                    break;
                case (int)SB_IB_type.Bios_Nb_Override_Vol_cd:
                    break;
                case (int)SB_IB_type.Bios_Nb_Override_Vol_ef:
                    break;
                case (int)SB_IB_type.Bios_Core_Override_Vol:
                    break;
                case (int)SB_IB_type.Bios_Core_Override_Vol_ab:
                    break;
                case (int)SB_IB_type.Bios_Core_Override_Vol_cd:
                    break;
                case (int)SB_IB_type.Bios_Core_Override_Vol_ef:
                    break;
                case (int)SB_IB_type.Bios_Gfx_Override_Vol:
                    break;
                case (int)SB_IB_type.Bios_Gfx_Override_Vol_ab:
                    break;
                case (int)SB_IB_type.Bios_Gfx_Override_Vol_cd:
                    break;
                case (int)SB_IB_type.Bios_Gfx_Override_Vol_ef:
                    break;
                case (int)SB_IB_type.Bios_Dram_Override_Vol:
                    break;
                case (int)SB_IB_type.Bios_Dram_Override_Vol_ab:
                    break;
                case (int)SB_IB_type.Bios_Dram_Override_Vol_cd:
                    break;
                case (int)SB_IB_type.Bios_Dram_Override_Vol_ef:
                    break;
                case (int)SB_IB_type.Bios_SOC_Override_Vol:
                    break;
                case (int)SB_IB_type.Bios_SOC_Override_Vol_ab:
                    break;
                case (int)SB_IB_type.Bios_SOC_Override_Vol_cd:
                    break;
                case (int)SB_IB_type.Bios_SOC_Override_Vol_ef:
                    break;
                case (int)SB_IB_type.PowerLevelMode:
                    break;
                case (int)SB_IB_type.Global_CO_Magnitude:
                    break;
                case (int)SB_IB_type.Global_CO_Magnitude_1:
                    break;
            }
            return retStr;
        }

        /// <summary>
        /// Returns localized display names for the same items, fetched from application resources.
        /// FindResource throws if a key is missing, and the cast requires each resource to be a
        /// string. Fan names and the fourth header are fixed strings, and items with no case return
        /// an empty string.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string retStr = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.Mem_Freq:
                    break;
                case (int)SYSTEMINFOR.VDDCR_CPU:
                    retStr = (string)Application.Current.FindResource("m_CPUCore_V");
                    break;
                case (int)SYSTEMINFOR.CPUNBSOC:
                    retStr = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case (int)SYSTEMINFOR.VDDP:
                    // Uses the same three CPU-name checks as SystemInfor's VDDP case, so the
                    // display name and the label appear together.
                    retStr = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? (string)Application.Current.FindResource("m_CPUVDDP_V"): "";
                    break;
                case (int)SYSTEMINFOR.VDDIO_MEM:
                    retStr = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.CPU_VID_voltage:
                    break;
                case (int)SYSTEMINFOR.GPU_SOC_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.DDR_REFA_VREF1:
                    break;
                case (int)SYSTEMINFOR.DDR_REFB_VREF2:
                    break;
                case (int)SYSTEMINFOR.DDR_REFC_VREF3:
                    break;
                case (int)SYSTEMINFOR.DDR_REFD_VREF4:
                    break;
                case (int)SYSTEMINFOR.DDR_REFE_VREF5:
                    break;
                case (int)SYSTEMINFOR.DDR_REFF_VREF6:
                    break;
                case (int)SYSTEMINFOR.HWMON1:
                    break;
                case (int)SYSTEMINFOR.HWMON2:
                    retStr = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.HWMON3:
                    retStr = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case (int)SYSTEMINFOR.HWMON4:
                    retStr = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case (int)SYSTEMINFOR.HWMON5:
                    break;
                case (int)SYSTEMINFOR.HWMON6:
                    break;
                case (int)SYSTEMINFOR.HWMON7:
                    break;
                case (int)SYSTEMINFOR.CPU_Fan_Duty_Cycle:
                    retStr = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.CPU_Fan_Speed:
                    break;
                case (int)SYSTEMINFOR.System_Fan_Duty_Cycle:
                    retStr = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.System_Fan_Duty_Cycle_2:
                    retStr = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.System_Fan_Speed_RPM_1:
                    break;
                case (int)SYSTEMINFOR.System_Fan_Speed_RPM_2:
                    break;
                case (int)SYSTEMINFOR.System_Fan_Speed_RPM_3:
                    break;
                case (int)SYSTEMINFOR.Temperature_header_type_1:
                    retStr = (string)Application.Current.FindResource("m_CPU");
                    break;
                case (int)SYSTEMINFOR.Temperature_header_type_3:
                    break;
                case (int)SYSTEMINFOR.Temperature_header_type_2:
                    retStr = (string)Application.Current.FindResource("m_SYS");
                    break;
                case (int)SYSTEMINFOR.Temperature_header_type_4:
                    retStr = "";
                    break;
            }
            return retStr;
        }
#endregion
        #endregion
        /// <summary>
        /// Its single member is passed, cast to byte, as the function number in getVol's GPU case.
        /// </summary>
        public enum CMOS_FUNCTION
        {
            GPU_ENGINE_DATAINITAL = 0
        }
        /// <summary>
        /// Runs from 2400000 to 2400037. Members of this enum and Vol_Type are cast to int in the
        /// same switch statements, so the two ranges must not overlap, or duplicate case labels
        /// stop the build.
        /// </summary>
        public enum SB_IB_type
        {
            RPMThreshold_SB_FAN_1 = 2400000,
            FIXED_SB_FAN_1,
            FIXED_PCH_FAN,
            Amd_Project,
            OC_Profile_Name,
            OC_Version,
            Bios_Oc_Menu_Name,
            Bios_Oc_Menu_Name_Z,
            Bios_Oc_Menu_Name_Detail,
            Bios_Oc_Support_Init,
            Bios_Oc_Function_Init,
            Bios_Nb_Override_Vol,
            Bios_Nb_Override_Vol_ab,
            Bios_Nb_Override_Vol_cd,
            Bios_Nb_Override_Vol_ef,
            Bios_Core_Override_Vol,
            Bios_Core_Override_Vol_ab,
            Bios_Core_Override_Vol_cd,
            Bios_Core_Override_Vol_ef,
            Bios_Gfx_Override_Vol,
            Bios_Gfx_Override_Vol_ab,
            Bios_Gfx_Override_Vol_cd,
            Bios_Gfx_Override_Vol_ef,
            Bios_Dram_Override_Vol,
            Bios_Dram_Override_Vol_ab,
            Bios_Dram_Override_Vol_cd,
            Bios_Dram_Override_Vol_ef,
            Bios_SOC_Override_Vol,
            Bios_SOC_Override_Vol_ab,
            Bios_SOC_Override_Vol_cd,
            Bios_SOC_Override_Vol_ef,
            PowerLevelMode,
            Global_CO_Magnitude,
            Global_CO_Magnitude_1,
            AUTO_SB_FAN_1,
            AUTO_SB_FAN_2,
            AUTO_SB_FAN_3,
            AUTO_SB_FAN_4
        }
        /// <summary>
        /// Runs from 2300000 to 2300035. Vol2 comes first, so Vol1 is 2300012. Members take
        /// consecutive values, so inserting one shifts every member after it.
        /// </summary>
        public enum Vol_Type
        {
            Vol2 = 2300000,
            VolIOD1,
            VolIOD2,
            VolSB,
            VolGT,
            DDRVref1,
            DDRVref2,
            DDRVref3,
            DDRVref4,
            DDRVref5,
            DDRVref6,
            FSB,
            Vol1,
            GPU,
            CPUMult,
            GPUCtrl1,
            GPUCtrl2,
            GPUCtrl3,
            CPUCoreDelta,
            NBDelta,
            DDRDELTA,
            GPUCoreDark,
            AutoPhaseCore,
            AutoPhaseNB,
            AutoPhaseProCore,
            AutoPhaseProNB,
            DDR5Vref4,
            DDR5Vref8,
            DDRVref10,
            HWMon1,
            HWMon2,
            HWMon3,
            HWMon4,
            HWMon5,
            HWMon6,
            HWMon7
        }
    }
}
