/*
 * Copies board sensor readings from sMB into fixed slots of gpSharedBlock. Each slot it fills gets
 * a display name, a units string, a printf-style format, the value, a group number and a numeric
 * ID. A slot is written only when its source reports something: a positive reading, or a non-empty
 * SystemInfor string. Otherwise the slot keeps whatever it held before. Unless SystemInfor(128, 0)
 * returns exactly "AMD", the per-core frequency list is then refreshed and copied into up to 32
 * core slots. The method logs a message and sets binit7end only after every write.
 */
using System;
using CommandCenter.MB;
using CommandCenter.SharedMemory;

namespace CommandCenter.SharedMemory
{
    partial class SharedMemory
    {
        /// <summary>
        /// Every block below queries sMB on its own and writes one gpSharedBlock slot, so the
        /// blocks do not depend on each other, with one exception: the CoreIndex variable. IDs run
        /// 42–45 for the fixed rails, 56 for phases, 57–64 for the named voltages, 65–67 for the
        /// clock and ratios, 68–99 for core frequencies and 100 for the iGPU frequency. Group 1 is
        /// used for the "V" entries, group 2 for the MHz and ratio entries, and group 4 for the
        /// phase entry.
        /// </summary>
        void TD_INIT_Other()
        {
            // Passed by ref to every getVol call, so its value can change after each call. Each
            // block resets it to 0 before calling getVol, except the CPUPLL block, which receives
            // whatever value the preceding getVol call left in it.
            int CoreIndex = 0;

           #region

            // A reading of zero or below leaves the CPUSensorVolt slot untouched. The stored value
            // comes from a second call to the same getter, not from the value tested here.
            if (sMB.getCPUSensorVolt(true) > 0)
            {
                // Only the exact string "1" selects "VCCIN". Any other result, including an empty
                // string, gives "VCore".
                gpSharedBlock.CPUSensorVolt.szSrcName = (sMB.SystemInfor(46, 0) == "1" ? "VCCIN" : "VCore");
                gpSharedBlock.CPUSensorVolt.szSrcUnits = "V";
                // printf-style format string for whoever reads the slot: three decimals, so 1.25
                // displays as "1.250".
                gpSharedBlock.CPUSensorVolt.szRecommendedFormat = "%.3f";
                // The same getter the condition used, called a second time; this value is the one
                // that is stored.
                gpSharedBlock.CPUSensorVolt.fData = sMB.getCPUSensorVolt(true);
                gpSharedBlock.CPUSensorVolt.dwGroup = 1;
                // IDs 42 to 45 go to the four fixed rails in the order CPU, 3.3 V, 5 V, 12 V.
                gpSharedBlock.CPUSensorVolt.dwID = 42;
            }

            // Same positive-only pattern as the CPU voltage; the name is a fixed string rather
            // than one taken from SystemInfor.
            if (sMB.get33SensorVolt(true) > 0)
            {
                gpSharedBlock.V33SensorVolt.szSrcName = "3.3 V";
                gpSharedBlock.V33SensorVolt.szSrcUnits = "V";
                gpSharedBlock.V33SensorVolt.szRecommendedFormat = "%.3f";
                gpSharedBlock.V33SensorVolt.fData = sMB.get33SensorVolt(true);
                gpSharedBlock.V33SensorVolt.dwGroup = 1;
                gpSharedBlock.V33SensorVolt.dwID = 43;
            }

            // Same pattern for the 5 V rail, ID 44.
            if (sMB.get5SensorVolt(true) > 0)
            {
                gpSharedBlock.V5SensorVolt.szSrcName = "5 V";
                gpSharedBlock.V5SensorVolt.szSrcUnits = "V";
                gpSharedBlock.V5SensorVolt.szRecommendedFormat = "%.3f";
                gpSharedBlock.V5SensorVolt.fData = sMB.get5SensorVolt(true);
                gpSharedBlock.V5SensorVolt.dwGroup = 1;
                gpSharedBlock.V5SensorVolt.dwID = 44;
            }

            // Same pattern for the 12 V rail, ID 45. A missing or zero reading again leaves the
            // slot as it was.
            if (sMB.get12SensorVolt(true) > 0)
            {
                gpSharedBlock.V12SensorVolt.szSrcName = "12 V";
                gpSharedBlock.V12SensorVolt.szSrcUnits = "V";
                gpSharedBlock.V12SensorVolt.szRecommendedFormat = "%.3f";
                gpSharedBlock.V12SensorVolt.fData = sMB.get12SensorVolt(true);
                gpSharedBlock.V12SensorVolt.dwGroup = 1;
                gpSharedBlock.V12SensorVolt.dwID = 45;
            }

            // The phase slot is gated on a non-empty string for key 60, and getPhase is then asked
            // for the same key.
            if (sMB.SystemInfor(60, 0) != "")
            {
                // Receives the text result that getPhase writes through its ref parameter. Nothing
                // in this method reads it afterwards; only the numeric return value is stored.
                string szData = "";
                gpSharedBlock.CPUPhase.szSrcName = "CPU Phase";
                gpSharedBlock.CPUPhase.szSrcUnits = "Phase";
                // Zero decimals, so a phase count such as 12.0 displays as "12".
                gpSharedBlock.CPUPhase.szRecommendedFormat = "%.0f";
                gpSharedBlock.CPUPhase.fData = sMB.getPhase(60, ref szData, true);
                gpSharedBlock.CPUPhase.dwGroup = 4;
                // The phase entry is the only one in group 4.
                gpSharedBlock.CPUPhase.dwID = 56;
            }

            // HMVol1 has a preferred key (39) and a fallback key (8). The slot is filled when
            // either one returns a non-empty string.
            if (sMB.SystemInfor(39, 0) != "" ||
                sMB.SystemInfor(8, 0) != "")
            {
                // The name comes from key 39 when that is non-empty, otherwise from key 8. For
                // example, if key 39 gives "" and key 8 gives "Vx", the name is "Vx".
                gpSharedBlock.HMVol1.szSrcName = (sMB.SystemInfor(39, 0) == "" ? sMB.SystemInfor(8, 0) : sMB.SystemInfor(39, 0));
                // Any chosen name containing "GPU" is replaced with the fixed label "iGPU
                // Voltage". String.IndexOf(string) matches case-sensitively under the current
                // culture, so "gpu" would not match.
                if (gpSharedBlock.HMVol1.szSrcName.IndexOf("GPU") != -1)
                    gpSharedBlock.HMVol1.szSrcName = "iGPU Voltage";
                gpSharedBlock.HMVol1.szSrcUnits = "V";
                // Minimum width 2 with three decimals. Any value printed with three decimals
                // already exceeds two characters, so 1.2 displays as "1.200".
                gpSharedBlock.HMVol1.szRecommendedFormat = "%2.3f";
                // Reset so that getVol starts from 0 for this slot.
                CoreIndex = 0;
                // The outer condition guarantees that one of the two keys is non-empty, so one of
                // these branches assigns fData. The primary key passes true as the last argument
                // and the fallback passes false, and the same split repeats for HMVol2 to HMVol4.
                if (sMB.SystemInfor(39, 0) != "")
                {
                    float fData = sMB.getVol(39, ref CoreIndex, true);
                    gpSharedBlock.HMVol1.fData = fData;
                }
                else if (sMB.SystemInfor(8, 0) != "")
                {
                    // Fallback read for key 8, reached only when key 39 returned an empty string.
                    float fData = sMB.getVol(8, ref CoreIndex, false);
                    gpSharedBlock.HMVol1.fData = fData;
                }
                gpSharedBlock.HMVol1.dwGroup = 1;
                gpSharedBlock.HMVol1.dwID = 57;
                // A negative HMVol1 reading moves the slot to group 0 while keeping its ID of 57.
                // HMVol2 to HMVol7 have no such check and stay in group 1 whatever their value.
                if (gpSharedBlock.HMVol1.fData < 0)
                    gpSharedBlock.HMVol1.dwGroup = 0;
            }

            // Same preferred/fallback pattern with keys 40 and 9, ID 58, but without the "GPU"
            // renaming.
            if (sMB.SystemInfor(40, 0) != "" ||
                sMB.SystemInfor(9, 0) != "")
            {
                gpSharedBlock.HMVol2.szSrcName = (sMB.SystemInfor(40, 0) == "" ? sMB.SystemInfor(9, 0) : sMB.SystemInfor(40, 0));
                gpSharedBlock.HMVol2.szSrcUnits = "V";
                gpSharedBlock.HMVol2.szRecommendedFormat = "%2.3f";
                CoreIndex = 0;
                // The key whose string was non-empty decides which getVol key is read, with 40
                // first.
                if (sMB.SystemInfor(40, 0) != "")
                {
                    float fData = sMB.getVol(40, ref CoreIndex, true);
                    gpSharedBlock.HMVol2.fData = fData;
                }
                else if (sMB.SystemInfor(9, 0) != "")
                {
                    float fData = sMB.getVol(9, ref CoreIndex, false);
                    gpSharedBlock.HMVol2.fData = fData;
                }
                gpSharedBlock.HMVol2.dwGroup = 1;
                gpSharedBlock.HMVol2.dwID = 58;

            }

            // Same pattern with keys 41 and 10, ID 59.
            if (sMB.SystemInfor(41, 0) != "" ||
                sMB.SystemInfor(10, 0) != "")
            {
                gpSharedBlock.HMVol3.szSrcName = (sMB.SystemInfor(41, 0) == "" ? sMB.SystemInfor(10, 0) : sMB.SystemInfor(41, 0));
                gpSharedBlock.HMVol3.szSrcUnits = "V";
                gpSharedBlock.HMVol3.szRecommendedFormat = "%2.3f";
                CoreIndex = 0;
                // Key 41 is preferred and key 10 is used only when 41 returns an empty string.
                if (sMB.SystemInfor(41, 0) != "")
                {
                    float fData = sMB.getVol(41, ref CoreIndex, true);
                    gpSharedBlock.HMVol3.fData = fData;
                }
                else if (sMB.SystemInfor(10, 0) != "")
                {
                    float fData = sMB.getVol(10, ref CoreIndex, false);
                    gpSharedBlock.HMVol3.fData = fData;
                }
                gpSharedBlock.HMVol3.dwGroup = 1;
                gpSharedBlock.HMVol3.dwID = 59;

            }

            // Same pattern with keys 42 and 11, ID 60.
            if (sMB.SystemInfor(42, 0) != "" ||
                sMB.SystemInfor(11, 0) != "")
            {
                gpSharedBlock.HMVol4.szSrcName = (sMB.SystemInfor(42, 0) == "" ? sMB.SystemInfor(11, 0) : sMB.SystemInfor(42, 0));
                gpSharedBlock.HMVol4.szSrcUnits = "V";
                gpSharedBlock.HMVol4.szRecommendedFormat = "%2.3f";
                CoreIndex = 0;
                // Key 42 is preferred and key 11 is used only when 42 returns an empty string.
                if (sMB.SystemInfor(42, 0) != "")
                {
                    float fData = sMB.getVol(42, ref CoreIndex, true);
                    gpSharedBlock.HMVol4.fData = fData;
                }
                else if (sMB.SystemInfor(11, 0) != "")
                {
                    float fData = sMB.getVol(11, ref CoreIndex, false);
                    gpSharedBlock.HMVol4.fData = fData;
                }
                gpSharedBlock.HMVol4.dwGroup = 1;
                gpSharedBlock.HMVol4.dwID = 60;

            }

            // HMVol5 to HMVol7 use a single key each (43, 44, 45) with no fallback, and always
            // pass true to getVol. The SystemInfor string itself becomes the display name.
            if (sMB.SystemInfor(43, 0) != "")
            {
                gpSharedBlock.HMVol5.szSrcName = sMB.SystemInfor(43, 0);
                gpSharedBlock.HMVol5.szSrcUnits = "V";
                gpSharedBlock.HMVol5.szRecommendedFormat = "%2.3f";
                CoreIndex = 0;
                float fData = sMB.getVol(43, ref CoreIndex, true);
                gpSharedBlock.HMVol5.fData = fData;
                gpSharedBlock.HMVol5.dwGroup = 1;
                gpSharedBlock.HMVol5.dwID = 61;

            }

            // Key 44 feeds this slot and is tested again by the CPUPLL block below.
            if (sMB.SystemInfor(44, 0) != "")
            {
                gpSharedBlock.HMVol6.szSrcName = sMB.SystemInfor(44, 0);
                gpSharedBlock.HMVol6.szSrcUnits = "V";
                gpSharedBlock.HMVol6.szRecommendedFormat = "%2.3f";
                CoreIndex = 0;
                float fData = sMB.getVol(44, ref CoreIndex, true);
                gpSharedBlock.HMVol6.fData = fData;
                gpSharedBlock.HMVol6.dwGroup = 1;
                gpSharedBlock.HMVol6.dwID = 62;

            }

            // Last of the single-key voltages, ID 63.
            if (sMB.SystemInfor(45, 0) != "")
            {
                gpSharedBlock.HMVol7.szSrcName = sMB.SystemInfor(45, 0);
                gpSharedBlock.HMVol7.szSrcUnits = "V";
                gpSharedBlock.HMVol7.szRecommendedFormat = "%2.3f";
                CoreIndex = 0;
                float fData = sMB.getVol(45, ref CoreIndex, true);
                gpSharedBlock.HMVol7.fData = fData;
                gpSharedBlock.HMVol7.dwGroup = 1;
                gpSharedBlock.HMVol7.dwID = 63;

            }

            // The CPUPLL slot reads the same key 44 as HMVol6, and is written only when that name
            // contains "PLL". When it matches, the same source shows up twice, under IDs 62 and
            // 64. An empty string never contains "PLL", so nothing is written in that case.
            if (sMB.SystemInfor(44, 0).IndexOf("PLL") != -1)
            {
                gpSharedBlock.CPUPLL.szSrcName = sMB.SystemInfor(44, 0);
                gpSharedBlock.CPUPLL.szSrcUnits = "V";
                gpSharedBlock.CPUPLL.szRecommendedFormat = "%2.3f";
                // CoreIndex is not reset before this call, so getVol receives the value the HMVol7
                // call, or the last earlier getVol call, left in it.
                float fData = sMB.getVol(44, ref CoreIndex, true);
                gpSharedBlock.CPUPLL.fData = fData;
                gpSharedBlock.CPUPLL.dwGroup = 1;
                gpSharedBlock.CPUPLL.dwID = 64;

            }

            // Key 6 only gates the slot. The value comes from getCPUClock and is cast to float, so
            // 100.03 displays as "100.0" with "%.1f".
            if (sMB.SystemInfor(6, 0) != "")
            {
                gpSharedBlock.BCLK.szSrcName = "Base Clock";
                gpSharedBlock.BCLK.szSrcUnits = "MHz";
                gpSharedBlock.BCLK.szRecommendedFormat = "%.1f";
                // The float cast means a wider return type loses precision to float here.
                gpSharedBlock.BCLK.fData = (float)sMB.getCPUClock(true);
                gpSharedBlock.BCLK.dwGroup = 2;
                gpSharedBlock.BCLK.dwID = 65;
            }
            // The ratio slot's name is the SystemInfor string for key 5 itself. The units are
            // empty because the value is a multiplier, not a frequency.
            if (sMB.SystemInfor(5, 0) != "")
            {
                gpSharedBlock.MCPURatio.szSrcName = sMB.SystemInfor(5, 0);
                gpSharedBlock.MCPURatio.szSrcUnits = "";
                gpSharedBlock.MCPURatio.szRecommendedFormat = "%.0f";
                gpSharedBlock.MCPURatio.fData = sMB.getCPUMutilper(true);
                gpSharedBlock.MCPURatio.dwGroup = 2;
                gpSharedBlock.MCPURatio.dwID = 66;
            }

            // Same layout as the CPU ratio, using key 4 and getRingMutilper, ID 67.
            if (sMB.SystemInfor(4, 0) != "")
            {
                gpSharedBlock.MRingRatio.szSrcName = sMB.SystemInfor(4, 0);
                gpSharedBlock.MRingRatio.szSrcUnits = "";
                gpSharedBlock.MRingRatio.szRecommendedFormat = "%.0f";
                gpSharedBlock.MRingRatio.fData = sMB.getRingMutilper(true);
                gpSharedBlock.MRingRatio.dwGroup = 2;
                gpSharedBlock.MRingRatio.dwID = 67;
            }

            // The iGPU frequency is gated on key 1, and its value is read with getVol(1, ...) even
            // though it is labelled in MHz.
            if (sMB.SystemInfor(1, 0) != "")
            {
                // When SystemInfor(128, 0) is exactly "Intel", the slot also needs the field
                // fGPUFreq to be above zero. This method only reads that field, so its value
                // depends on code that runs before this.
                if (sMB.SystemInfor(128, 0) == "Intel")
                {
                    if (fGPUFreq > 0)
                    {
                        gpSharedBlock.GPUFrequency.szSrcName = "iGPU Frequency";
                        gpSharedBlock.GPUFrequency.szSrcUnits = "MHz";
                        gpSharedBlock.GPUFrequency.szRecommendedFormat = "%.1f";
                        CoreIndex = 0;
                        gpSharedBlock.GPUFrequency.fData = sMB.getVol(1, ref CoreIndex, true);
                        gpSharedBlock.GPUFrequency.dwGroup = 2;
                        gpSharedBlock.GPUFrequency.dwID = 100;
                    }
                }
                else
                {
                    // Any other string, including "AMD" or an empty one, writes the slot without
                    // the fGPUFreq check. The fields written are identical to the Intel branch.
                    gpSharedBlock.GPUFrequency.szSrcName = "iGPU Frequency";
                    gpSharedBlock.GPUFrequency.szSrcUnits = "MHz";
                    gpSharedBlock.GPUFrequency.szRecommendedFormat = "%.1f";
                    CoreIndex = 0;
                    gpSharedBlock.GPUFrequency.fData = sMB.getVol(1, ref CoreIndex, true);
                    gpSharedBlock.GPUFrequency.dwGroup = 2;
                    gpSharedBlock.GPUFrequency.dwID = 100;
                }

            }

            #endregion

            // Per-core frequencies are skipped only for the exact, case-sensitive string "AMD".
            // Anything else, including an empty string, takes this path.
            if (sMB.SystemInfor(128, 0) != "AMD")
            {
                // Clears the previous list object before the field is replaced. Any other holder
                // of that same object will see it empty afterwards.
                if (GetCurrentCoreFrequency != null)
                    if (GetCurrentCoreFrequency.Count > 0)
                        GetCurrentCoreFrequency.Clear();
                // CPUCore tells the library how many cores to report. The ladder below indexes the
                // returned list up to CPUCore - 1, to a maximum of 31.
                GetCurrentCoreFrequency = sMB.GetCurrentCoreFrequency(CPUCore);

                // Each step writes slot n-1 from list index n-1 once CPUCore reaches n, and the
                // steps are cumulative. For example, CPUCore = 6 fills slots 0 to 5 with IDs 68 to
                // 73. Slots at or beyond CPUCore keep their earlier contents, and nothing past
                // slot 31 is written even if CPUCore is larger.
                if (CPUCore >= 1)
                {
                    gpSharedBlock.CPUCoreFrequency_0.szSrcName = "CPU Core 0 Frequency";
                    gpSharedBlock.CPUCoreFrequency_0.szSrcUnits = "MHz";
                    gpSharedBlock.CPUCoreFrequency_0.szRecommendedFormat = "%.1f";
                    // The list element is cast to float to fit fData. The ID for slot k is 68 + k.
                    gpSharedBlock.CPUCoreFrequency_0.fData = (float)GetCurrentCoreFrequency[0];
                    gpSharedBlock.CPUCoreFrequency_0.dwGroup = 2;
                    gpSharedBlock.CPUCoreFrequency_0.dwID = 68;
                }
                if (CPUCore >= 2)
                {
                    gpSharedBlock.CPUCoreFrequency_1.szSrcName = "CPU Core 1 Frequency";
                    gpSharedBlock.CPUCoreFrequency_1.szSrcUnits = "MHz";
                    gpSharedBlock.CPUCoreFrequency_1.szRecommendedFormat = "%.1f";
                    gpSharedBlock.CPUCoreFrequency_1.fData = (float)GetCurrentCoreFrequency[1];
                    gpSharedBlock.CPUCoreFrequency_1.dwGroup = 2;
                    gpSharedBlock.CPUCoreFrequency_1.dwID = 69;
                }
                if (CPUCore >= 3)
                {
                    gpSharedBlock.CPUCoreFrequency_2.szSrcName = "CPU Core 2 Frequency";
                    gpSharedBlock.CPUCoreFrequency_2.szSrcUnits = "MHz";
                    gpSharedBlock.CPUCoreFrequency_2.szRecommendedFormat = "%.1f";
                    gpSharedBlock.CPUCoreFrequency_2.fData = (float)GetCurrentCoreFrequency[2];
                    gpSharedBlock.CPUCoreFrequency_2.dwGroup = 2;
                    gpSharedBlock.CPUCoreFrequency_2.dwID = 70;
                }
                if (CPUCore >= 4)
                {
                    gpSharedBlock.CPUCoreFrequency_3.szSrcName = "CPU Core 3 Frequency";
                    gpSharedBlock.CPUCoreFrequency_3.szSrcUnits = "MHz";
                    gpSharedBlock.CPUCoreFrequency_3.szRecommendedFormat = "%.1f";
                    gpSharedBlock.CPUCoreFrequency_3.fData = (float)GetCurrentCoreFrequency[3];
                    gpSharedBlock.CPUCoreFrequency_3.dwGroup = 2;
                    gpSharedBlock.CPUCoreFrequency_3.dwID = 71;
                }
                if (CPUCore >= 5)
                {
                    gpSharedBlock.CPUCoreFrequency_4.szSrcName = "CPU Core 4 Frequency";
                    gpSharedBlock.CPUCoreFrequency_4.szSrcUnits = "MHz";
                    gpSharedBlock.CPUCoreFrequency_4.szRecommendedFormat = "%.1f";
                    gpSharedBlock.CPUCoreFrequency_4.fData = (float)GetCurrentCoreFrequency[4];
                    gpSharedBlock.CPUCoreFrequency_4.dwGroup = 2;
                    gpSharedBlock.CPUCoreFrequency_4.dwID = 72;
                }
                if (CPUCore >= 6)
                {
                    gpSharedBlock.CPUCoreFrequency_5.szSrcName = "CPU Core 5 Frequency";
                    gpSharedBlock.CPUCoreFrequency_5.szSrcUnits = "MHz";
                    gpSharedBlock.CPUCoreFrequency_5.szRecommendedFormat = "%.1f";
                    gpSharedBlock.CPUCoreFrequency_5.fData = (float)GetCurrentCoreFrequency[5];
                    gpSharedBlock.CPUCoreFrequency_5.dwGroup = 2;
                    gpSharedBlock.CPUCoreFrequency_5.dwID = 73;
                }
                if (CPUCore >= 7)
                {
                    gpSharedBlock.CPUCoreFrequency_6.szSrcName = "CPU Core 6 Frequency";
                    gpSharedBlock.CPUCoreFrequency_6.szSrcUnits = "MHz";
                    gpSharedBlock.CPUCoreFrequency_6.szRecommendedFormat = "%.1f";
                    gpSharedBlock.CPUCoreFrequency_6.fData = (float)GetCurrentCoreFrequency[6];
                    gpSharedBlock.CPUCoreFrequency_6.dwGroup = 2;
                    gpSharedBlock.CPUCoreFrequency_6.dwID = 74;
                }
                if (CPUCore >= 8)
                {
                    gpSharedBlock.CPUCoreFrequency_7.szSrcName = "CPU Core 7 Frequency";
                    gpSharedBlock.CPUCoreFrequency_7.szSrcUnits = "MHz";
                    gpSharedBlock.CPUCoreFrequency_7.szRecommendedFormat = "%.1f";
                    // Slot 7 gets ID 75, which is 68 + 7, keeping the mapping from core index to
                    // ID.
                    gpSharedBlock.CPUCoreFrequency_7.fData = (float)GetCurrentCoreFrequency[7];
                    gpSharedBlock.CPUCoreFrequency_7.dwGroup = 2;
                    gpSharedBlock.CPUCoreFrequency_7.dwID = 75;
                }
                if (CPUCore >= 9)
                {
                    gpSharedBlock.CPUCoreFrequency_8.szSrcName = "CPU Core 8 Frequency";
                    gpSharedBlock.CPUCoreFrequency_8.szSrcUnits = "MHz";
                    gpSharedBlock.CPUCoreFrequency_8.szRecommendedFormat = "%.1f";
                    gpSharedBlock.CPUCoreFrequency_8.fData = (float)GetCurrentCoreFrequency[8];
                    gpSharedBlock.CPUCoreFrequency_8.dwGroup = 2;
                    gpSharedBlock.CPUCoreFrequency_8.dwID = 76;
                }
                if (CPUCore >= 10)
                {
                    gpSharedBlock.CPUCoreFrequency_9.szSrcName = "CPU Core 9 Frequency";
                    gpSharedBlock.CPUCoreFrequency_9.szSrcUnits = "MHz";
                    gpSharedBlock.CPUCoreFrequency_9.szRecommendedFormat = "%.1f";
                    gpSharedBlock.CPUCoreFrequency_9.fData = (float)GetCurrentCoreFrequency[9];
                    gpSharedBlock.CPUCoreFrequency_9.dwGroup = 2;
                    gpSharedBlock.CPUCoreFrequency_9.dwID = 77;
                }
                if (CPUCore >= 11)
                {
                    gpSharedBlock.CPUCoreFrequency_10.szSrcName = "CPU Core 10 Frequency";
                    gpSharedBlock.CPUCoreFrequency_10.szSrcUnits = "MHz";
                    gpSharedBlock.CPUCoreFrequency_10.szRecommendedFormat = "%.1f";
                    gpSharedBlock.CPUCoreFrequency_10.fData = (float)GetCurrentCoreFrequency[10];
                    gpSharedBlock.CPUCoreFrequency_10.dwGroup = 2;
                    gpSharedBlock.CPUCoreFrequency_10.dwID = 78;
                }
                if (CPUCore >= 12)
                {
                    gpSharedBlock.CPUCoreFrequency_11.szSrcName = "CPU Core 11 Frequency";
                    gpSharedBlock.CPUCoreFrequency_11.szSrcUnits = "MHz";
                    gpSharedBlock.CPUCoreFrequency_11.szRecommendedFormat = "%.1f";
                    gpSharedBlock.CPUCoreFrequency_11.fData = (float)GetCurrentCoreFrequency[11];
                    gpSharedBlock.CPUCoreFrequency_11.dwGroup = 2;
                    gpSharedBlock.CPUCoreFrequency_11.dwID = 79;
                }
                if (CPUCore >= 13)
                {
                    gpSharedBlock.CPUCoreFrequency_12.szSrcName = "CPU Core 12 Frequency";
                    gpSharedBlock.CPUCoreFrequency_12.szSrcUnits = "MHz";
                    gpSharedBlock.CPUCoreFrequency_12.szRecommendedFormat = "%.1f";
                    gpSharedBlock.CPUCoreFrequency_12.fData = (float)GetCurrentCoreFrequency[12];
                    gpSharedBlock.CPUCoreFrequency_12.dwGroup = 2;
                    gpSharedBlock.CPUCoreFrequency_12.dwID = 80;
                }
                if (CPUCore >= 14)
                {
                    gpSharedBlock.CPUCoreFrequency_13.szSrcName = "CPU Core 13 Frequency";
                    gpSharedBlock.CPUCoreFrequency_13.szSrcUnits = "MHz";
                    gpSharedBlock.CPUCoreFrequency_13.szRecommendedFormat = "%.1f";
                    gpSharedBlock.CPUCoreFrequency_13.fData = (float)GetCurrentCoreFrequency[13];
                    gpSharedBlock.CPUCoreFrequency_13.dwGroup = 2;
                    gpSharedBlock.CPUCoreFrequency_13.dwID = 81;
                }
                if (CPUCore >= 15)
                {
                    gpSharedBlock.CPUCoreFrequency_14.szSrcName = "CPU Core 14 Frequency";
                    gpSharedBlock.CPUCoreFrequency_14.szSrcUnits = "MHz";
                    gpSharedBlock.CPUCoreFrequency_14.szRecommendedFormat = "%.1f";
                    gpSharedBlock.CPUCoreFrequency_14.fData = (float)GetCurrentCoreFrequency[14];
                    gpSharedBlock.CPUCoreFrequency_14.dwGroup = 2;
                    gpSharedBlock.CPUCoreFrequency_14.dwID = 82;
                }
                // Unlike its neighbours, this step's threshold is the constant EWX_FORCEIFHUNG
                // rather than a literal. Slot 15 is written whenever CPUCore reaches that
                // constant's value, independently of the 15 and 17 steps on either side.
                if (CPUCore >= EWX_FORCEIFHUNG)
                {
                    gpSharedBlock.CPUCoreFrequency_15.szSrcName = "CPU Core 15 Frequency";
                    gpSharedBlock.CPUCoreFrequency_15.szSrcUnits = "MHz";
                    gpSharedBlock.CPUCoreFrequency_15.szRecommendedFormat = "%.1f";
                    // Reads index 15 of the list, the same position the ID formula gives: 68 + 15
                    // = 83.
                    gpSharedBlock.CPUCoreFrequency_15.fData = (float)GetCurrentCoreFrequency[15];
                    gpSharedBlock.CPUCoreFrequency_15.dwGroup = 2;
                    gpSharedBlock.CPUCoreFrequency_15.dwID = 83;
                }
                // From here the literal thresholds resume, with slot 16 written at 17 cores.
                if (CPUCore >= 17)
                {
                    gpSharedBlock.CPUCoreFrequency_16.szSrcName = "CPU Core 16 Frequency";
                    gpSharedBlock.CPUCoreFrequency_16.szSrcUnits = "MHz";
                    gpSharedBlock.CPUCoreFrequency_16.szRecommendedFormat = "%.1f";
                    gpSharedBlock.CPUCoreFrequency_16.fData = (float)GetCurrentCoreFrequency[16];
                    gpSharedBlock.CPUCoreFrequency_16.dwGroup = 2;
                    gpSharedBlock.CPUCoreFrequency_16.dwID = 84;
                }
                if (CPUCore >= 18)
                {
                    gpSharedBlock.CPUCoreFrequency_17.szSrcName = "CPU Core 17 Frequency";
                    gpSharedBlock.CPUCoreFrequency_17.szSrcUnits = "MHz";
                    gpSharedBlock.CPUCoreFrequency_17.szRecommendedFormat = "%.1f";
                    gpSharedBlock.CPUCoreFrequency_17.fData = (float)GetCurrentCoreFrequency[17];
                    gpSharedBlock.CPUCoreFrequency_17.dwGroup = 2;
                    gpSharedBlock.CPUCoreFrequency_17.dwID = 85;
                }
                if (CPUCore >= 19)
                {
                    gpSharedBlock.CPUCoreFrequency_18.szSrcName = "CPU Core 18 Frequency";
                    gpSharedBlock.CPUCoreFrequency_18.szSrcUnits = "MHz";
                    gpSharedBlock.CPUCoreFrequency_18.szRecommendedFormat = "%.1f";
                    gpSharedBlock.CPUCoreFrequency_18.fData = (float)GetCurrentCoreFrequency[18];
                    gpSharedBlock.CPUCoreFrequency_18.dwGroup = 2;
                    gpSharedBlock.CPUCoreFrequency_18.dwID = 86;
                }
                if (CPUCore >= 20)
                {
                    gpSharedBlock.CPUCoreFrequency_19.szSrcName = "CPU Core 19 Frequency";
                    gpSharedBlock.CPUCoreFrequency_19.szSrcUnits = "MHz";
                    gpSharedBlock.CPUCoreFrequency_19.szRecommendedFormat = "%.1f";
                    gpSharedBlock.CPUCoreFrequency_19.fData = (float)GetCurrentCoreFrequency[19];
                    gpSharedBlock.CPUCoreFrequency_19.dwGroup = 2;
                    gpSharedBlock.CPUCoreFrequency_19.dwID = 87;
                }
                if (CPUCore >= 21)
                {
                    gpSharedBlock.CPUCoreFrequency_20.szSrcName = "CPU Core 20 Frequency";
                    gpSharedBlock.CPUCoreFrequency_20.szSrcUnits = "MHz";
                    gpSharedBlock.CPUCoreFrequency_20.szRecommendedFormat = "%.1f";
                    gpSharedBlock.CPUCoreFrequency_20.fData = (float)GetCurrentCoreFrequency[20];
                    gpSharedBlock.CPUCoreFrequency_20.dwGroup = 2;
                    gpSharedBlock.CPUCoreFrequency_20.dwID = 88;
                }
                if (CPUCore >= 22)
                {
                    gpSharedBlock.CPUCoreFrequency_21.szSrcName = "CPU Core 21 Frequency";
                    gpSharedBlock.CPUCoreFrequency_21.szSrcUnits = "MHz";
                    gpSharedBlock.CPUCoreFrequency_21.szRecommendedFormat = "%.1f";
                    gpSharedBlock.CPUCoreFrequency_21.fData = (float)GetCurrentCoreFrequency[21];
                    gpSharedBlock.CPUCoreFrequency_21.dwGroup = 2;
                    gpSharedBlock.CPUCoreFrequency_21.dwID = 89;
                }
                if (CPUCore >= 23)
                {
                    gpSharedBlock.CPUCoreFrequency_22.szSrcName = "CPU Core 22 Frequency";
                    gpSharedBlock.CPUCoreFrequency_22.szSrcUnits = "MHz";
                    gpSharedBlock.CPUCoreFrequency_22.szRecommendedFormat = "%.1f";
                    gpSharedBlock.CPUCoreFrequency_22.fData = (float)GetCurrentCoreFrequency[22];
                    gpSharedBlock.CPUCoreFrequency_22.dwGroup = 2;
                    gpSharedBlock.CPUCoreFrequency_22.dwID = 90;
                }
                if (CPUCore >= 24)
                {
                    gpSharedBlock.CPUCoreFrequency_23.szSrcName = "CPU Core 23 Frequency";
                    gpSharedBlock.CPUCoreFrequency_23.szSrcUnits = "MHz";
                    gpSharedBlock.CPUCoreFrequency_23.szRecommendedFormat = "%.1f";
                    gpSharedBlock.CPUCoreFrequency_23.fData = (float)GetCurrentCoreFrequency[23];
                    gpSharedBlock.CPUCoreFrequency_23.dwGroup = 2;
                    gpSharedBlock.CPUCoreFrequency_23.dwID = 91;
                }
                if (CPUCore >= 25)
                {
                    gpSharedBlock.CPUCoreFrequency_24.szSrcName = "CPU Core 24 Frequency";
                    gpSharedBlock.CPUCoreFrequency_24.szSrcUnits = "MHz";
                    gpSharedBlock.CPUCoreFrequency_24.szRecommendedFormat = "%.1f";
                    gpSharedBlock.CPUCoreFrequency_24.fData = (float)GetCurrentCoreFrequency[24];
                    gpSharedBlock.CPUCoreFrequency_24.dwGroup = 2;
                    gpSharedBlock.CPUCoreFrequency_24.dwID = 92;
                }
                if (CPUCore >= 26)
                {
                    gpSharedBlock.CPUCoreFrequency_25.szSrcName = "CPU Core 25 Frequency";
                    gpSharedBlock.CPUCoreFrequency_25.szSrcUnits = "MHz";
                    gpSharedBlock.CPUCoreFrequency_25.szRecommendedFormat = "%.1f";
                    gpSharedBlock.CPUCoreFrequency_25.fData = (float)GetCurrentCoreFrequency[25];
                    gpSharedBlock.CPUCoreFrequency_25.dwGroup = 2;
                    gpSharedBlock.CPUCoreFrequency_25.dwID = 93;
                }
                if (CPUCore >= 27)
                {
                    gpSharedBlock.CPUCoreFrequency_26.szSrcName = "CPU Core 26 Frequency";
                    gpSharedBlock.CPUCoreFrequency_26.szSrcUnits = "MHz";
                    gpSharedBlock.CPUCoreFrequency_26.szRecommendedFormat = "%.1f";
                    gpSharedBlock.CPUCoreFrequency_26.fData = (float)GetCurrentCoreFrequency[26];
                    gpSharedBlock.CPUCoreFrequency_26.dwGroup = 2;
                    gpSharedBlock.CPUCoreFrequency_26.dwID = 94;
                }
                if (CPUCore >= 28)
                {
                    gpSharedBlock.CPUCoreFrequency_27.szSrcName = "CPU Core 27 Frequency";
                    gpSharedBlock.CPUCoreFrequency_27.szSrcUnits = "MHz";
                    gpSharedBlock.CPUCoreFrequency_27.szRecommendedFormat = "%.1f";
                    gpSharedBlock.CPUCoreFrequency_27.fData = (float)GetCurrentCoreFrequency[27];
                    gpSharedBlock.CPUCoreFrequency_27.dwGroup = 2;
                    gpSharedBlock.CPUCoreFrequency_27.dwID = 95;
                }
                if (CPUCore >= 29)
                {
                    gpSharedBlock.CPUCoreFrequency_28.szSrcName = "CPU Core 28 Frequency";
                    gpSharedBlock.CPUCoreFrequency_28.szSrcUnits = "MHz";
                    gpSharedBlock.CPUCoreFrequency_28.szRecommendedFormat = "%.1f";
                    gpSharedBlock.CPUCoreFrequency_28.fData = (float)GetCurrentCoreFrequency[28];
                    gpSharedBlock.CPUCoreFrequency_28.dwGroup = 2;
                    gpSharedBlock.CPUCoreFrequency_28.dwID = 96;
                }
                if (CPUCore >= 30)
                {
                    gpSharedBlock.CPUCoreFrequency_29.szSrcName = "CPU Core 29 Frequency";
                    gpSharedBlock.CPUCoreFrequency_29.szSrcUnits = "MHz";
                    gpSharedBlock.CPUCoreFrequency_29.szRecommendedFormat = "%.1f";
                    gpSharedBlock.CPUCoreFrequency_29.fData = (float)GetCurrentCoreFrequency[29];
                    gpSharedBlock.CPUCoreFrequency_29.dwGroup = 2;
                    gpSharedBlock.CPUCoreFrequency_29.dwID = 97;
                }
                if (CPUCore >= 31)
                {
                    gpSharedBlock.CPUCoreFrequency_30.szSrcName = "CPU Core 30 Frequency";
                    gpSharedBlock.CPUCoreFrequency_30.szSrcUnits = "MHz";
                    gpSharedBlock.CPUCoreFrequency_30.szRecommendedFormat = "%.1f";
                    gpSharedBlock.CPUCoreFrequency_30.fData = (float)GetCurrentCoreFrequency[30];
                    gpSharedBlock.CPUCoreFrequency_30.dwGroup = 2;
                    gpSharedBlock.CPUCoreFrequency_30.dwID = 98;
                }
                // The final step: a 32-core count fills slots 0 to 31, ending at ID 99, one below
                // the iGPU entry's 100.
                if (CPUCore >= 32)
                {
                    gpSharedBlock.CPUCoreFrequency_31.szSrcName = "CPU Core 31 Frequency";
                    gpSharedBlock.CPUCoreFrequency_31.szSrcUnits = "MHz";
                    gpSharedBlock.CPUCoreFrequency_31.szRecommendedFormat = "%.1f";
                    gpSharedBlock.CPUCoreFrequency_31.fData = (float)GetCurrentCoreFrequency[31];
                    gpSharedBlock.CPUCoreFrequency_31.dwGroup = 2;
                    gpSharedBlock.CPUCoreFrequency_31.dwID = 99;
                }
            }
            // Logged only after every slot write above has returned, for both the AMD and non-AMD
            // paths.
            Class_LogMessage.WriteLog("SaredMemory-Other-ok", false);

            // Set as the last statement, so anything polling binit7end sees it only after all
            // writes. If any call above throws, the method exits before reaching this line and the
            // flag is left unchanged.
            binit7end = true;
        }
    }
}
