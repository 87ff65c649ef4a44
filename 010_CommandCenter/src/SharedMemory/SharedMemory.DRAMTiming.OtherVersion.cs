/*
 * Waits until a registry value reads "on", then fills the shared block's DRAM timing entries
 * (Channel, Command Rate, TCL, TRCD, TRP, TRAS and TWCL) from option lists returned by range
 * queries. Each entry gets a name, index limits, a format, a float table of option values parsed
 * from the option strings, a selected index (dwData), a current index (dwCurrentData), a group, an
 * ID and a default index. The Channel entry is filled first. Its first table value decides how
 * each later entry finds its selection, and its selected value builds the heading used as the key
 * for BIOS table lookups. The lists csDDRItem and bDIMM are shared and are cleared before each
 * query. On AMD CPUs the entries' group is set to 0, and apart from Channel their tables are not
 * filled. Two completion flags are set at the end.
 */
using Microsoft.Win32;
using System;

namespace CommandCenter.SharedMemory
{
    internal partial class SharedMemory
    {
        /// <summary>
        /// The method finishes in one pass once the registry wait ends, but it blocks the calling
        /// thread for as long as the value is not "on". Every index field it writes (dwMinLimit,
        /// dwMaxLimit, dwData, dwCurrentData, dwDefault) is a position in csDDRItem, and
        /// SrcAlldata[i] holds the numeric form of option i.
        /// </summary>
        private void TD_INIT_DRAMTiming()
        {
            // The poll has no timeout. If the value never reads "on", the method never returns and
            // no entry is filled.
            while (true)
            {
                // The comparison is exact and case-sensitive, so "On" or " on" keeps the loop
                // running.
                if (CRegistry.GetRegString(@"Software\PELRAVEL\MSIDDR_CC", "End", "", RegistryHive.LocalMachine, false) == "on")
                {
                    break;
                }
                // Join on the current thread with a timeout cannot succeed, because a thread
                // cannot end while it waits on itself. The call therefore waits the full 500 ms
                // before the next poll.
                System.Threading.Thread.CurrentThread.Join(500);
            }

            UndoSetValue = 1;
            /*表頭*/
            string strTableHeadDRAM = "";

            /*Channel*/

            csDDRItem.Clear(); bDIMM.Clear();
            // Channel options come from sMB.GetTimingRange, while every later entry uses
            // Class_MSIDDRService.GetRange. Both fill csDDRItem with the strings that the loops
            // below convert.
            sMB.GetTimingRange((int)DDR3_TimingID.INF_DRAM_CHANNEL, ref csDDRItem, ref bDIMM);


            // With an empty list, every Channel field keeps whatever it held before.
            if (csDDRItem.Count > 0)
            {
                gpSharedBlock.Channel.szSrcName = "Channel";
                gpSharedBlock.Channel.dwMinLimit = 0;
                // The limits are indexes into the option list, not channel values. With four
                // options the range is 0 to 3.
                gpSharedBlock.Channel.dwMaxLimit = (uint)(csDDRItem.Count - 1);
                gpSharedBlock.Channel.szRecommendedFormat = "%.0f";

                // The array length is fixed at 2080 whatever Count is. Only the first Count slots
                // are written and the rest stay 0.
                gpSharedBlock.Channel.SrcAlldata = new float[2080];
                Class_LogMessage.WriteLog("SaredMemory-Channel-on");


                for (int i = 0; i < csDDRItem.Count; i++)
                {
                    // On X99, "1", "2" and "3" become 6, 7 and 8, and any other string becomes 9.
                    // Elsewhere "A" becomes 6, "B" 7, "AB" 10 and "All" 5, and any other string is
                    // parsed as a number. Later sections test SrcAlldata[0] against 6 and 7, so
                    // these codes choose their branches.
                    if (sMB.SystemInfor((int)SYSINFO.INF_PRODUCT_SELECT, 0) == "X99")
                        gpSharedBlock.Channel.SrcAlldata[i] = (csDDRItem[i] == "1") ? 6 : (csDDRItem[i] == "2") ? 7 : (csDDRItem[i] == "3") ? 8 : 9;
                    else
                        gpSharedBlock.Channel.SrcAlldata[i] = (csDDRItem[i] == "A") ? 6 : (csDDRItem[i] == "B") ? 7 : (csDDRItem[i] == "AB") ? 10 : (csDDRItem[i] == "All") ? 5 : (float)StringToDouble(csDDRItem[i]);
                }
                // Progress is logged per section as -on, -step1, -step2 and -ok. A missing -ok
                // marker in the log shows which section did not finish.
                Class_LogMessage.WriteLog("SaredMemory-Channel-ok");

                // Channel always starts on the first option. That is why the heading below and the
                // branch tests in later sections read SrcAlldata[0].
                gpSharedBlock.Channel.dwData = 0;
                gpSharedBlock.Channel.dwCurrentData = gpSharedBlock.Channel.dwData;
                gpSharedBlock.Channel.dwGroup = 3;
                gpSharedBlock.Channel.dwID = 35;
                gpSharedBlock.Channel.dwDefault = 0;
                // The AMD check has to come after the group assignment above, or that assignment
                // would stand. It resets the group to 0 after it was set to 3.
                if (sMB.SystemInfor((int)SYSINFO.INF_CPU_DETECT_VENDORID, 0).IndexOf("AMD") != -1)
                    gpSharedBlock.Channel.dwGroup = 0;
            }
            // With dwData 0 and SrcAlldata[0] equal to 6, the heading is "Channel 6 DRAM
            // Configuration". It is passed as the table name to every
            // Class_MSIBIOSDataService.GetTimingValue lookup below, so the Channel section must
            // run before those sections.
            strTableHeadDRAM = "Channel " + ((int)gpSharedBlock.Channel.SrcAlldata[gpSharedBlock.Channel.dwData]).ToString() + " DRAM Configuration";


            /*Command Rate*/
            csDDRItem.Clear(); bDIMM.Clear();
            // Every timing section follows the same pattern. It clears the shared lists, fetches
            // the options for one timing ID, and fills the entry only when the vendor string lacks
            // "AMD" and the list is not empty.
            Class_MSIDDRService.GetRange((int)DDR3_TimingID.Command_Rate_CR, ref csDDRItem, ref bDIMM);

            // On AMD only the group is cleared. The name, limits and data keep their previous
            // values.
            if (sMB.SystemInfor((int)SYSINFO.INF_CPU_DETECT_VENDORID, 0).IndexOf("AMD") != -1)
                gpSharedBlock.CommandRate.dwGroup = 0;
            else
            {
                #region CR
                if (csDDRItem.Count > 0)
                {

                    gpSharedBlock.CommandRate.szSrcName = "Command Rate";
                    gpSharedBlock.CommandRate.dwMinLimit = 0;
                    gpSharedBlock.CommandRate.dwMaxLimit = (uint)(csDDRItem.Count - 1);
                    gpSharedBlock.CommandRate.szSrcUnits = "T";
                    gpSharedBlock.CommandRate.szRecommendedFormat = "%.0f";
                    Class_LogMessage.WriteLog("SaredMemory-Command Rate-on");
                    gpSharedBlock.CommandRate.SrcAlldata = new float[2080];
                    // Besides AMD, this test also excludes X99. On X99 the Command Rate table and
                    // indexes are therefore not filled, but the entry still gets its name, limits,
                    // group, ID and default.
                    if (sMB.SystemInfor((int)SYSINFO.INF_CPU_DETECT_VENDORID, 0).IndexOf("AMD") == -1 &&
                       sMB.SystemInfor((int)SYSINFO.INF_PRODUCT_SELECT, 0).IndexOf("X99") == -1
                        )
                    {
                        for (int i = 0; i < csDDRItem.Count; i++)
                        {
                            // Option strings become numbers. "Auto" maps to 0, "2T" has its T
                            // removed and is parsed as 2, and any other string is parsed as it
                            // stands.
                            if (csDDRItem[i].Equals("Auto"))
                                gpSharedBlock.CommandRate.SrcAlldata[i] = 0;
                            else if (csDDRItem[i].IndexOf("T") != -1)
                            {
                                String x = csDDRItem[i].Replace("T", "");
                                gpSharedBlock.CommandRate.SrcAlldata[i] = (float)StringToDouble(x);
                            }
                            else
                                gpSharedBlock.CommandRate.SrcAlldata[i] = (float)StringToDouble(csDDRItem[i]);
                        }
                        Class_LogMessage.WriteLog("SaredMemory-Command Rate-step1");
                        // c ends as the index of the last option whose value equals the BIOS table
                        // value. If no option matches, c stays 0 and the first option is selected.
                        int c = 0;
                        // Channel codes below 6 can only come from the non-X99 mapping ("All" or a
                        // parsed number), and these read the selection from the BIOS table under
                        // the heading. Codes of 6 and above read the live value from sMB instead.
                        if ((int)gpSharedBlock.Channel.SrcAlldata[0] < 6)
                        {
                            for (int i = 0; i < csDDRItem.Count; i++)
                            {
                                // Both lookups run again on every iteration, and a later match
                                // overwrites an earlier one, so duplicate options resolve to the
                                // highest index. dwCurrentData changes only on an exact string
                                // match with sMB's reading for argument 1. Otherwise it keeps its
                                // prior value.
                                if (Class_MSIBIOSDataService.GetTimingValue("Command Rate", strTableHeadDRAM) == gpSharedBlock.CommandRate.SrcAlldata[i]) c = i;
                                if (sMB.GetTimingValue((int)DDR3_TimingID.Command_Rate_CR, 1) == csDDRItem[i]) gpSharedBlock.CommandRate.dwCurrentData = (uint)i;
                            }
                            // In this branch dwData comes from the BIOS table match and
                            // dwCurrentData from the live reading, so the two can differ.
                            gpSharedBlock.CommandRate.dwData = (uint)c;
                        }
                        else
                        {
                            // The second argument is 1 when the first channel code is 7 and 0 for
                            // any other code. For example, "B" maps to 7 and gives 1, while "A"
                            // maps to 6 and gives 0.
                            string x = sMB.GetTimingValue((int)DDR3_TimingID.Command_Rate_CR, ((int)gpSharedBlock.Channel.SrcAlldata[0] == 7) ? 1 : 0);
                            for (int i = 0; i < csDDRItem.Count; i++)
                            {
                                // A blank reading resets the selection to the first option.
                                // Otherwise the integer parts of x and each option are compared
                                // and the last match wins. With no match, dwData keeps its earlier
                                // value.
                                if (string.IsNullOrWhiteSpace(x)) gpSharedBlock.CommandRate.dwData = 0;
                                else
                                {
                                    if ((int)StringToDouble(x) == (int)StringToDouble(csDDRItem[i])) gpSharedBlock.CommandRate.dwData = (uint)i;
                                }
                            }
                            Class_LogMessage.WriteLog("SaredMemory-Command Rate-step2");
                            // In this branch the current index is simply copied from the selected
                            // one.
                            gpSharedBlock.CommandRate.dwCurrentData = gpSharedBlock.CommandRate.dwData;
                        }
                    }

                    Class_LogMessage.WriteLog("SaredMemory-Command Rate-ok");


                    // Command Rate goes into group 3 only on X79 boards (either product string) or
                    // when the CPU name is HasWell. Every other non-AMD system gets group 0.
                    if (sMB.SystemInfor((int)SYSINFO.INF_PRODUCT_SELECT, 0) == "Intel X79 Express" ||
                        sMB.SystemInfor((int)SYSINFO.INF_PRODUCT_SELECT, 0) == "X79" ||
                        MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell"))
                        gpSharedBlock.CommandRate.dwGroup = 3;
                    else
                        gpSharedBlock.CommandRate.dwGroup = 0;

                    // IDs run from 35 for Channel to 41 for TWCL, one per entry in this method.
                    gpSharedBlock.CommandRate.dwID = 36;
                    gpSharedBlock.CommandRate.dwDefault = 0;
                }
                #endregion
            }


            /*TCL*/
            csDDRItem.Clear(); bDIMM.Clear();
            Class_MSIDDRService.GetRange((int)DDR3_TimingID.Primary_tCL, ref csDDRItem, ref bDIMM);
            if (sMB.SystemInfor((int)SYSINFO.INF_CPU_DETECT_VENDORID, 0).IndexOf("AMD") != -1)
                gpSharedBlock.TCL.dwGroup = 0;
            else
            {
                // With an empty list, every TCL field keeps its previous value.
                if (csDDRItem.Count > 0)
                {

                    gpSharedBlock.TCL.szSrcName = "TCL";
                    gpSharedBlock.TCL.dwMinLimit = 0;
                    gpSharedBlock.TCL.dwMaxLimit = (uint)(csDDRItem.Count - 1);
                    gpSharedBlock.TCL.szSrcUnits = "";
                    gpSharedBlock.TCL.szRecommendedFormat = "%.0f";

                    Class_LogMessage.WriteLog("SaredMemory-TCL-on");
                    gpSharedBlock.TCL.SrcAlldata = new float[2080];

                    if (sMB.SystemInfor((int)SYSINFO.INF_CPU_DETECT_VENDORID, 0).IndexOf("AMD") == -1)
                    {
                        #region
                        for (int i = 0; i < csDDRItem.Count; i++)
                        {
                            if (csDDRItem[i].Equals("Auto"))
                                gpSharedBlock.TCL.SrcAlldata[i] = 0;
                            else if (csDDRItem[i].Contains("T"))
                            {
                                String x = csDDRItem[i].Replace("T", "");
                                gpSharedBlock.TCL.SrcAlldata[i] = (float)StringToDouble(x);
                            }
                            else
                                gpSharedBlock.TCL.SrcAlldata[i] = (float)StringToDouble(csDDRItem[i]);
                        }
                        Class_LogMessage.WriteLog("SaredMemory-TCL-step1");

                        // X99 is tested before the channel code, so on X99 the BIOS table branch
                        // is never taken for TCL.
                        if (sMB.SystemInfor((int)SYSINFO.INF_PRODUCT_SELECT, 0).IndexOf("X99") != -1)
                        {
                            // dwData starts at the last option, so a reading that matches no
                            // option leaves this fallback in place.
                            gpSharedBlock.TCL.dwData = (uint)(csDDRItem.Count - 1);
                            // This maps the X99 channel codes to 1-based positions: 6 gives 1, 7
                            // gives 2, 8 gives 3 and 9 gives 4.
                            string x = sMB.GetTimingValue((int)DDR3_TimingID.Primary_tCL, (int)gpSharedBlock.Channel.SrcAlldata[0] - 6 + 1);
                            for (int i = 0; i < csDDRItem.Count; i++)
                            {
                                // A blank reading falls back to the last option here, not to the
                                // first as in Command Rate.
                                if (string.IsNullOrWhiteSpace(x)) gpSharedBlock.TCL.dwData = (uint)(csDDRItem.Count - 1);
                                else
                                {
                                    if ((int)StringToDouble(x) == (int)StringToDouble(csDDRItem[i])) gpSharedBlock.TCL.dwData = (uint)i;
                                }
                            }
                            Class_LogMessage.WriteLog("SaredMemory-TCL-step2");
                            gpSharedBlock.TCL.dwCurrentData = gpSharedBlock.TCL.dwData;
                        }
                        else if ((int)gpSharedBlock.Channel.SrcAlldata[0] < 6)
                        {
                            int c = 0;
                            for (int i = 0; i < csDDRItem.Count; i++)
                            {
                                // The table value is compared with the option value truncated to
                                // an int, so an option of 15.0 matches 15 and "Auto", stored as 0,
                                // matches 0. The last matching index wins and the default is 0.
                                if (Class_MSIBIOSDataService.GetTimingValue("tCL", strTableHeadDRAM) == (int)Convert.ToDouble(gpSharedBlock.TCL.SrcAlldata[i])) c = i;
                                // As in Command Rate, only an exact string match with the live
                                // reading moves dwCurrentData.
                                if (sMB.GetTimingValue((int)DDR3_TimingID.Primary_tCL, 1) == csDDRItem[i]) gpSharedBlock.TCL.dwCurrentData = (uint)i;
                            }
                            gpSharedBlock.TCL.dwData = (uint)c;
                        }
                        else
                        {
                            // Argument 1 is used only for channel code 7. A blank result falls
                            // back to the last option, as in the X99 branch.
                            string x = sMB.GetTimingValue((int)DDR3_TimingID.Primary_tCL, ((int)gpSharedBlock.Channel.SrcAlldata[0] == 7) ? 1 : 0);
                            for (int i = 0; i < csDDRItem.Count; i++)
                            {
                                if (string.IsNullOrWhiteSpace(x)) gpSharedBlock.TCL.dwData = (uint)(csDDRItem.Count - 1);
                                else
                                {
                                    if ((int)StringToDouble(x) == (int)StringToDouble(csDDRItem[i])) gpSharedBlock.TCL.dwData = (uint)i;
                                }
                            }
                            gpSharedBlock.TCL.dwCurrentData = gpSharedBlock.TCL.dwData;
                        }
                        #endregion
                    }

                    Class_LogMessage.WriteLog("SaredMemory-TCL-ok");
                    // TCL is always in group 3 on non-AMD systems, unlike Command Rate and TWCL,
                    // whose group depends on the board and CPU.
                    gpSharedBlock.TCL.dwGroup = 3;
                    gpSharedBlock.TCL.dwID = 37;
                    // Defaults are option indexes. X79 takes 0, HasWell and any other CPU take
                    // Count minus 5 (index 15 with 20 options), and HasWell_EP takes the last
                    // option. CPU_Name is compared case-sensitively.
                    if (sMB.SystemInfor((int)SYSINFO.INF_PRODUCT_SELECT, 0) == "Intel X79 Express" ||
                        sMB.SystemInfor((int)SYSINFO.INF_PRODUCT_SELECT, 0) == "X79")
                        gpSharedBlock.TCL.dwDefault = 0;
                    else if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell"))
                        gpSharedBlock.TCL.dwDefault = (uint)(csDDRItem.Count - 5);
                    else if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell_EP"))
                        gpSharedBlock.TCL.dwDefault = (uint)(csDDRItem.Count - 1);
                    else
                        gpSharedBlock.TCL.dwDefault = (uint)(csDDRItem.Count - 1 - 4);

                    if (sMB.SystemInfor((int)SYSINFO.INF_CPU_DETECT_VENDORID, 0).IndexOf("AMD") != -1)
                        gpSharedBlock.TCL.dwGroup = 0;
                }
            }

            /*TRCD*/
            csDDRItem.Clear(); bDIMM.Clear();
            // TRCD has the same shape as TCL. Only the fallback index differs: Count minus 17
            // replaces the last option, both for the X99 starting value and for blank readings.
            Class_MSIDDRService.GetRange((int)DDR3_TimingID.tRCD, ref csDDRItem, ref bDIMM);
            if (sMB.SystemInfor((int)SYSINFO.INF_CPU_DETECT_VENDORID, 0).IndexOf("AMD") != -1)
                gpSharedBlock.TRCD.dwGroup = 0;
            else
            {
                if (csDDRItem.Count > 0)
                {
                    gpSharedBlock.TRCD.szSrcName = "TRCD";
                    gpSharedBlock.TRCD.dwMinLimit = 0;
                    gpSharedBlock.TRCD.dwMaxLimit = (uint)(csDDRItem.Count - 1);
                    gpSharedBlock.TRCD.szSrcUnits = "";
                    gpSharedBlock.TRCD.szRecommendedFormat = "%.0f";
                    Class_LogMessage.WriteLog("SaredMemory-TRCD-on");
                    gpSharedBlock.TRCD.SrcAlldata = new float[2080];
                    if (sMB.SystemInfor((int)SYSINFO.INF_CPU_DETECT_VENDORID, 0).IndexOf("AMD") == -1)
                    {
                        #region
                        for (int i = 0; i < csDDRItem.Count; i++)
                        {
                            if (csDDRItem[i].Equals("Auto"))
                                gpSharedBlock.TRCD.SrcAlldata[i] = 0;
                            else if (csDDRItem[i].Contains("T"))
                            {
                                String x = csDDRItem[i].Replace("T", "");
                                gpSharedBlock.TRCD.SrcAlldata[i] = (float)StringToDouble(x);
                            }
                            else
                                gpSharedBlock.TRCD.SrcAlldata[i] = (float)StringToDouble(csDDRItem[i]);
                        }

                        Class_LogMessage.WriteLog("SaredMemory-TRCD-step1");
                        if (sMB.SystemInfor((int)SYSINFO.INF_PRODUCT_SELECT, 0).IndexOf("X99") != -1)
                        {
                            // With 30 options the fallback is index 13.
                            gpSharedBlock.TRCD.dwData = (uint)(csDDRItem.Count - 17);
                            // This uses the same 1-based channel position as in TCL: code 6 gives
                            // 1, and so on.
                            string x = sMB.GetTimingValue((int)DDR3_TimingID.tRCD, (int)gpSharedBlock.Channel.SrcAlldata[0] - 6 + 1);
                            for (int i = 0; i < csDDRItem.Count; i++)
                            {
                                if (string.IsNullOrWhiteSpace(x)) gpSharedBlock.TRCD.dwData = (uint)(csDDRItem.Count - 17);
                                else
                                {
                                    if ((int)StringToDouble(x) == (int)StringToDouble(csDDRItem[i])) gpSharedBlock.TRCD.dwData = (uint)i;
                                }
                            }
                            Class_LogMessage.WriteLog("SaredMemory-TRCD-step2");
                            gpSharedBlock.TRCD.dwCurrentData = gpSharedBlock.TRCD.dwData;
                        }
                        else if ((int)gpSharedBlock.Channel.SrcAlldata[0] < 6)
                        {
                            int c = 0;
                            for (int i = 0; i < csDDRItem.Count; i++)
                            {
                                // The table key is "tRCD". The last option whose truncated value
                                // equals the table value becomes dwData.
                                if (Class_MSIBIOSDataService.GetTimingValue("tRCD", strTableHeadDRAM) == (int)Convert.ToDouble(gpSharedBlock.TRCD.SrcAlldata[i])) c = i;
                                if (sMB.GetTimingValue((int)DDR3_TimingID.tRCD, 1) == csDDRItem[i]) gpSharedBlock.TRCD.dwCurrentData = (uint)i;
                            }
                            gpSharedBlock.TRCD.dwData = (uint)c;
                        }
                        else
                        {
                            string x = sMB.GetTimingValue((int)DDR3_TimingID.tRCD, ((int)gpSharedBlock.Channel.SrcAlldata[0] == 7) ? 1 : 0);
                            for (int i = 0; i < csDDRItem.Count; i++)
                            {
                                // Here a blank reading also falls back to Count minus 17, not to
                                // the first option.
                                if (string.IsNullOrWhiteSpace(x)) gpSharedBlock.TRCD.dwData = (uint)(csDDRItem.Count - 17);
                                else
                                {
                                    if ((int)StringToDouble(x) == (int)StringToDouble(csDDRItem[i])) gpSharedBlock.TRCD.dwData = (uint)i;
                                }
                            }
                            gpSharedBlock.TRCD.dwCurrentData = gpSharedBlock.TRCD.dwData;
                        }
                        #endregion
                    }
                    Class_LogMessage.WriteLog("SaredMemory-TRCD-ok");
                    gpSharedBlock.TRCD.dwGroup = 3;
                    gpSharedBlock.TRCD.dwID = 38;
                    // Defaults are 0 on X79, Count minus 5 for HasWell and any other CPU, and
                    // Count minus 17 for HasWell_EP, which equals the blank-reading fallback.
                    if (sMB.SystemInfor((int)SYSINFO.INF_PRODUCT_SELECT, 0) == "Intel X79 Express" ||
                        sMB.SystemInfor((int)SYSINFO.INF_PRODUCT_SELECT, 0) == "X79")
                        gpSharedBlock.TRCD.dwDefault = 0;
                    else if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell"))
                        gpSharedBlock.TRCD.dwDefault = (uint)(csDDRItem.Count - 5);
                    else if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell_EP"))
                        gpSharedBlock.TRCD.dwDefault = (uint)(csDDRItem.Count - 17);
                    else
                        gpSharedBlock.TRCD.dwDefault = (uint)(csDDRItem.Count - 1 - 4);

                    if (sMB.SystemInfor((int)SYSINFO.INF_CPU_DETECT_VENDORID, 0).IndexOf("AMD") != -1)
                        gpSharedBlock.TRCD.dwGroup = 0;

                }
            }

            /*TRP*/
            csDDRItem.Clear(); bDIMM.Clear();
            // TRP repeats TRCD step for step, including the Count minus 17 fallbacks and the
            // defaults. It differs only in the timing ID, the table key "tRP" and dwID 39.
            Class_MSIDDRService.GetRange((int)DDR3_TimingID.tRP, ref csDDRItem, ref bDIMM);
            if (sMB.SystemInfor((int)SYSINFO.INF_CPU_DETECT_VENDORID, 0).IndexOf("AMD") != -1)
                gpSharedBlock.TRP.dwGroup = 0;
            else
            {
                if (csDDRItem.Count > 0)
                {

                    gpSharedBlock.TRP.szSrcName = "TRP";
                    gpSharedBlock.TRP.dwMinLimit = 0;
                    gpSharedBlock.TRP.dwMaxLimit = (uint)(csDDRItem.Count - 1);
                    gpSharedBlock.TRP.szSrcUnits = "";
                    gpSharedBlock.TRP.szRecommendedFormat = "%.0f";
                    Class_LogMessage.WriteLog("SaredMemory-TRP-on");
                    gpSharedBlock.TRP.SrcAlldata = new float[2080];
                    if (sMB.SystemInfor((int)SYSINFO.INF_CPU_DETECT_VENDORID, 0).IndexOf("AMD") == -1)
                    {
                        #region
                        for (int i = 0; i < csDDRItem.Count; i++)
                        {
                            if (csDDRItem[i].Equals("Auto"))
                                gpSharedBlock.TRP.SrcAlldata[i] = 0;
                            else if (csDDRItem[i].Contains("T"))
                            {
                                String x = csDDRItem[i].Replace("T", "");
                                gpSharedBlock.TRP.SrcAlldata[i] = (float)StringToDouble(x);
                            }
                            else
                                gpSharedBlock.TRP.SrcAlldata[i] = (float)StringToDouble(csDDRItem[i]);
                        }

                        Class_LogMessage.WriteLog("SaredMemory-TRP-step1");

                        if (sMB.SystemInfor((int)SYSINFO.INF_PRODUCT_SELECT, 0).IndexOf("X99") != -1)
                        {
                            gpSharedBlock.TRP.dwData = (uint)(csDDRItem.Count - 17);
                            string x = sMB.GetTimingValue((int)DDR3_TimingID.tRP, (int)gpSharedBlock.Channel.SrcAlldata[0] - 6 + 1);
                            for (int i = 0; i < csDDRItem.Count; i++)
                            {
                                if (string.IsNullOrWhiteSpace(x)) gpSharedBlock.TRP.dwData = (uint)(csDDRItem.Count - 17);
                                else
                                {
                                    if ((int)StringToDouble(x) == (int)StringToDouble(csDDRItem[i])) gpSharedBlock.TRP.dwData = (uint)i;
                                }
                            }
                            Class_LogMessage.WriteLog("SaredMemory-TRP-step2");
                            gpSharedBlock.TRP.dwCurrentData = gpSharedBlock.TRP.dwData;
                        }
                        else if ((int)gpSharedBlock.Channel.SrcAlldata[0] < 6)
                        {

                            int c = 0;
                            for (int i = 0; i < csDDRItem.Count; i++)
                            {
                                // The lookup keys on "tRP" under the same Channel heading.
                                if (Class_MSIBIOSDataService.GetTimingValue("tRP", strTableHeadDRAM) == (int)Convert.ToDouble(gpSharedBlock.TRP.SrcAlldata[i])) c = i;
                                if (sMB.GetTimingValue((int)DDR3_TimingID.tRP, 1) == csDDRItem[i]) gpSharedBlock.TRP.dwCurrentData = (uint)i;
                            }
                            gpSharedBlock.TRP.dwData = (uint)c;
                        }
                        else
                        {
                            string x = sMB.GetTimingValue((int)DDR3_TimingID.tRP, ((int)gpSharedBlock.Channel.SrcAlldata[0] == 7) ? 1 : 0);
                            for (int i = 0; i < csDDRItem.Count; i++)
                            {
                                if (string.IsNullOrWhiteSpace(x)) gpSharedBlock.TRP.dwData = (uint)(csDDRItem.Count - 17);
                                else
                                {
                                    if ((int)StringToDouble(x) == (int)StringToDouble(csDDRItem[i])) gpSharedBlock.TRP.dwData = (uint)i;
                                }
                            }
                            gpSharedBlock.TRP.dwCurrentData = gpSharedBlock.TRP.dwData;
                        }
                        #endregion
                    }
                    Class_LogMessage.WriteLog("SaredMemory-TRP-ok");
                    gpSharedBlock.TRP.dwGroup = 3;
                    gpSharedBlock.TRP.dwID = 39;

                    // The TRP defaults match TRCD's: 0 on X79, Count minus 5 for HasWell and other
                    // CPUs, and Count minus 17 for HasWell_EP.
                    if (sMB.SystemInfor((int)SYSINFO.INF_PRODUCT_SELECT, 0) == "Intel X79 Express" ||
                        sMB.SystemInfor((int)SYSINFO.INF_PRODUCT_SELECT, 0) == "X79")
                        gpSharedBlock.TRP.dwDefault = 0;
                    else if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell"))
                        gpSharedBlock.TRP.dwDefault = (uint)(csDDRItem.Count - 5);
                    else if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell_EP"))
                        gpSharedBlock.TRP.dwDefault = (uint)(csDDRItem.Count - 17);
                    else
                        gpSharedBlock.TRP.dwDefault = (uint)(csDDRItem.Count - 1 - 4);

                    if (sMB.SystemInfor((int)SYSINFO.INF_CPU_DETECT_VENDORID, 0).IndexOf("AMD") != -1)
                        gpSharedBlock.TRP.dwGroup = 0;

                }
            }
            /*TRAS*/
            csDDRItem.Clear(); bDIMM.Clear();
            // TRAS follows the same pattern, but its fallback for X99 and for blank readings is
            // Count minus 28. For example, 40 options give index 12.
            Class_MSIDDRService.GetRange((int)DDR3_TimingID.tRAS, ref csDDRItem, ref bDIMM);
            if (sMB.SystemInfor((int)SYSINFO.INF_CPU_DETECT_VENDORID, 0).IndexOf("AMD") != -1)
                gpSharedBlock.TRAS.dwGroup = 0;
            else
            {
                if (csDDRItem.Count > 0)
                {

                    gpSharedBlock.TRAS.szSrcName = "TRAS";
                    gpSharedBlock.TRAS.dwMinLimit = 0;
                    gpSharedBlock.TRAS.dwMaxLimit = (uint)(csDDRItem.Count - 1);
                    gpSharedBlock.TRAS.szSrcUnits = "";
                    gpSharedBlock.TRAS.szRecommendedFormat = "%.0f";

                    Class_LogMessage.WriteLog("SaredMemory-TRAS-on");
                    gpSharedBlock.TRAS.SrcAlldata = new float[2080];
                    if (sMB.SystemInfor((int)SYSINFO.INF_CPU_DETECT_VENDORID, 0).IndexOf("AMD") == -1)
                    {
                        #region
                        for (int i = 0; i < csDDRItem.Count; i++)
                        {
                            if (csDDRItem[i].Equals("Auto"))
                                gpSharedBlock.TRAS.SrcAlldata[i] = 0;
                            else if (csDDRItem[i].Contains("T"))
                            {
                                String x = csDDRItem[i].Replace("T", "");
                                gpSharedBlock.TRAS.SrcAlldata[i] = (float)StringToDouble(x);
                            }
                            else
                                gpSharedBlock.TRAS.SrcAlldata[i] = (float)StringToDouble(csDDRItem[i]);
                        }
                        Class_LogMessage.WriteLog("SaredMemory-TRAS-step1");
                        if (sMB.SystemInfor((int)SYSINFO.INF_PRODUCT_SELECT, 0).IndexOf("X99") != -1)
                        {
                            // This starting value stands if the live reading matches no option.
                            gpSharedBlock.TRAS.dwData = (uint)(csDDRItem.Count - 28);
                            string x = sMB.GetTimingValue((int)DDR3_TimingID.tRAS, (int)gpSharedBlock.Channel.SrcAlldata[0] - 6 + 1);
                            for (int i = 0; i < csDDRItem.Count; i++)
                            {
                                if (string.IsNullOrWhiteSpace(x)) gpSharedBlock.TRAS.dwData = (uint)(csDDRItem.Count - 28);
                                else
                                {
                                    if ((int)StringToDouble(x) == (int)StringToDouble(csDDRItem[i])) gpSharedBlock.TRAS.dwData = (uint)i;
                                }
                            }
                            Class_LogMessage.WriteLog("SaredMemory-TRAS-step2");
                            gpSharedBlock.TRAS.dwCurrentData = gpSharedBlock.TRAS.dwData;
                        }
                        else if ((int)gpSharedBlock.Channel.SrcAlldata[0] < 6)
                        {
                            int c = 0;
                            for (int i = 0; i < csDDRItem.Count; i++)
                            {
                                // The table key is "tRAS", and the last match wins as in the other
                                // lookups.
                                if (Class_MSIBIOSDataService.GetTimingValue("tRAS", strTableHeadDRAM) == (int)Convert.ToDouble(gpSharedBlock.TRAS.SrcAlldata[i])) c = i;
                                if (sMB.GetTimingValue((int)DDR3_TimingID.tRAS, 1) == csDDRItem[i]) gpSharedBlock.TRAS.dwCurrentData = (uint)i;
                            }
                            gpSharedBlock.TRAS.dwData = (uint)c;
                        }
                        else
                        {
                            string x = sMB.GetTimingValue((int)DDR3_TimingID.tRAS, ((int)gpSharedBlock.Channel.SrcAlldata[0] == 7) ? 1 : 0);
                            for (int i = 0; i < csDDRItem.Count; i++)
                            {
                                if (string.IsNullOrWhiteSpace(x)) gpSharedBlock.TRAS.dwData = (uint)(csDDRItem.Count - 28);
                                else
                                {
                                    if ((int)StringToDouble(x) == (int)StringToDouble(csDDRItem[i])) gpSharedBlock.TRAS.dwData = (uint)i;
                                }
                            }
                            gpSharedBlock.TRAS.dwCurrentData = gpSharedBlock.TRAS.dwData;
                        }
                        #endregion
                    }
                    Class_LogMessage.WriteLog("SaredMemory-TRAS-ok");
                    gpSharedBlock.TRAS.dwGroup = 3;
                    gpSharedBlock.TRAS.dwID = 40;

                    // Defaults are 0 on X79, Count minus 13 (Count - 1 - 12) for HasWell and any
                    // other CPU, and Count minus 28 for HasWell_EP. With 40 options, HasWell gets
                    // index 27.
                    if (sMB.SystemInfor((int)SYSINFO.INF_PRODUCT_SELECT, 0) == "Intel X79 Express" ||
                        sMB.SystemInfor((int)SYSINFO.INF_PRODUCT_SELECT, 0) == "X79")
                        gpSharedBlock.TRAS.dwDefault = 0;
                    else if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell"))
                        gpSharedBlock.TRAS.dwDefault = (uint)(csDDRItem.Count - 13);
                    else if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell_EP"))
                        gpSharedBlock.TRAS.dwDefault = (uint)(csDDRItem.Count - 28);
                    else
                        gpSharedBlock.TRAS.dwDefault = (uint)(csDDRItem.Count - 1 - 12);

                    if (sMB.SystemInfor((int)SYSINFO.INF_CPU_DETECT_VENDORID, 0).IndexOf("AMD") != -1)
                        gpSharedBlock.TRAS.dwGroup = 0;
                }
            }

            /*TWCL*/
            csDDRItem.Clear(); bDIMM.Clear();
            // For TWCL, the range and every reading below are requested with EWX_FORCEIFHUNG as
            // the timing ID.
            Class_MSIDDRService.GetRange(EWX_FORCEIFHUNG, ref csDDRItem, ref bDIMM);
            // TWCL is skipped on X99 as well as on AMD, and in both cases only its group is
            // cleared.
            if (sMB.SystemInfor((int)SYSINFO.INF_CPU_DETECT_VENDORID, 0).IndexOf("AMD") != -1 ||
                sMB.SystemInfor((int)SYSINFO.INF_PRODUCT_SELECT, 0).IndexOf("X99") != -1)
                gpSharedBlock.TWCL.dwGroup = 0;
            else
            {
                if (csDDRItem.Count > 0)
                {
                    gpSharedBlock.TWCL.szSrcName = "TWCL";
                    gpSharedBlock.TWCL.dwMinLimit = 0;
                    gpSharedBlock.TWCL.dwMaxLimit = (uint)(csDDRItem.Count - 1);
                    gpSharedBlock.TWCL.szSrcUnits = "";
                    gpSharedBlock.TWCL.szRecommendedFormat = "%.0f";
                    Class_LogMessage.WriteLog("SaredMemory-TWCL-on");
                    gpSharedBlock.TWCL.SrcAlldata = new float[2080];

                    if (sMB.SystemInfor((int)SYSINFO.INF_CPU_DETECT_VENDORID, 0).IndexOf("AMD") == -1)
                    {
                        #region
                        for (int i = 0; i < csDDRItem.Count; i++)
                        {
                            if (csDDRItem[i].Equals("Auto"))
                                gpSharedBlock.TWCL.SrcAlldata[i] = 0;
                            else if (csDDRItem[i].Contains("T"))
                            {
                                String x = csDDRItem[i].Replace("T", "");
                                gpSharedBlock.TWCL.SrcAlldata[i] = (float)StringToDouble(x);
                            }
                            else
                                gpSharedBlock.TWCL.SrcAlldata[i] = (float)StringToDouble(csDDRItem[i]);
                        }
                        Class_LogMessage.WriteLog("SaredMemory-TWCL-step1");

                        if (sMB.SystemInfor((int)SYSINFO.INF_PRODUCT_SELECT, 0).IndexOf("X99") != -1)
                        {
                            gpSharedBlock.TWCL.dwData = (uint)(csDDRItem.Count - 1 - 4);
                            string x = sMB.GetTimingValue(EWX_FORCEIFHUNG, (int)gpSharedBlock.Channel.SrcAlldata[0] - 6 + 1);
                            for (int i = 0; i < csDDRItem.Count; i++)
                            {
                                if (string.IsNullOrWhiteSpace(x)) gpSharedBlock.TWCL.dwData = (uint)(csDDRItem.Count - 8);
                                else
                                {
                                    if ((int)StringToDouble(x) == (int)StringToDouble(csDDRItem[i])) gpSharedBlock.TWCL.dwData = (uint)i;
                                }
                            }
                            Class_LogMessage.WriteLog("SaredMemory-TWCL-step2");
                            gpSharedBlock.TWCL.dwCurrentData = gpSharedBlock.TWCL.dwData;
                        }
                        else if ((int)gpSharedBlock.Channel.SrcAlldata[0] < 6)
                        {
                            int c = 0;
                            for (int i = 0; i < csDDRItem.Count; i++)
                            {
                                // The table key is "tWCL". The last option whose truncated value
                                // equals the table value is selected.
                                if (Class_MSIBIOSDataService.GetTimingValue("tWCL", strTableHeadDRAM) == (int)Convert.ToDouble(gpSharedBlock.TWCL.SrcAlldata[i])) c = i;
                                if (sMB.GetTimingValue(EWX_FORCEIFHUNG, 1) == csDDRItem[i]) gpSharedBlock.TWCL.dwCurrentData = (uint)i;
                            }
                            gpSharedBlock.TWCL.dwData = (uint)c;

                        }
                        else
                        {
                            string x = sMB.GetTimingValue(EWX_FORCEIFHUNG, ((int)gpSharedBlock.Channel.SrcAlldata[0] == 7) ? 1 : 0);
                            for (int i = 0; i < csDDRItem.Count; i++)
                            {
                                // A blank reading falls back to Count minus 8. For example, 12
                                // options give index 4.
                                if (string.IsNullOrWhiteSpace(x)) gpSharedBlock.TWCL.dwData = (uint)(csDDRItem.Count - 8);
                                else
                                {
                                    if ((int)StringToDouble(x) == (int)StringToDouble(csDDRItem[i])) gpSharedBlock.TWCL.dwData = (uint)i;
                                }
                            }
                            gpSharedBlock.TWCL.dwCurrentData = gpSharedBlock.TWCL.dwData;

                        }
                        #endregion
                    }
                    Class_LogMessage.WriteLog("SaredMemory-TWCL-ok");
                    // As with Command Rate, TWCL is shown in group 3 only on X79 boards or HasWell
                    // CPUs. All others get group 0.
                    if (sMB.SystemInfor((int)SYSINFO.INF_PRODUCT_SELECT, 0) == "Intel X79 Express" ||
                        sMB.SystemInfor((int)SYSINFO.INF_PRODUCT_SELECT, 0) == "X79" ||
                         MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell"))
                        gpSharedBlock.TWCL.dwGroup = 3;
                    else
                        gpSharedBlock.TWCL.dwGroup = 0;

                    gpSharedBlock.TWCL.dwID = 41;

                    // Defaults are 0 on X79, Count minus 8 for HasWell, and Count minus 5 for any
                    // other CPU. HasWell_EP has no case of its own here, so it also gets Count
                    // minus 5.
                    if (sMB.SystemInfor((int)SYSINFO.INF_PRODUCT_SELECT, 0) == "Intel X79 Express" ||
                        sMB.SystemInfor((int)SYSINFO.INF_PRODUCT_SELECT, 0) == "X79")
                        gpSharedBlock.TWCL.dwDefault = 0;
                    else if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell"))
                        gpSharedBlock.TWCL.dwDefault = (uint)(csDDRItem.Count - 8);
                    else
                        gpSharedBlock.TWCL.dwDefault = (uint)(csDDRItem.Count - 1 - 4);

                    if (sMB.SystemInfor((int)SYSINFO.INF_CPU_DETECT_VENDORID, 0).IndexOf("AMD") != -1)
                        gpSharedBlock.TWCL.dwGroup = 0;

                }
            }

            // Both flags are set only here, after the registry wait and every section have
            // finished. Nothing in this method clears them.
            bCreateEnd = true;
            binit1end = true;
        }
    }
}
