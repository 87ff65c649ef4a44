using System;
using System.Threading;
using Microsoft.Win32;

namespace CommandCenter.SharedMemory
{
    internal partial class SharedMemory
    {
        /// <summary>
        /// Fills the DRAM timing entries of gpSharedBlock (Channel, Command Rate, TCL, TRCD, TRP,
        /// TRAS, TWCL) in that fixed order, each from its own GetRange call. Later sections depend
        /// on Channel.SrcAlldata[0] and on str, so Channel must stay first. Any exception is logged
        /// and ends the method early; bCreateEnd is set only when every section has run, while
        /// binit1end and bCreateDRAMTimingEnd are always set.
        /// </summary>
        private void TD_INIT_DRAMTiming()
        {
            // Blocks this thread with no timeout until the registry value "End" under LocalMachine
            // reads exactly "on" (case-sensitive). A missing value falls back to the empty default
            // and keeps the loop going.
            while (true)
            {
                if (CRegistry.GetRegString("Software\\PELRAVEL\\MSIDDR_CC", "End", string.Empty, RegistryHive.LocalMachine, false).Equals("on"))
                {
                    break;
                }
                // Waits 500 ms between registry polls. A thread joining itself only returns when
                // the timeout ends.
                Thread.CurrentThread.Join(500);
            }
            try
            {
                string str = string.Empty;
                bool oversea = false;
                this.csDDRItem.Clear();
                this.bDIMM.Clear();
                this.sMB.GetTimingRange(0, ref this.csDDRItem, ref this.bDIMM);
                int num;
                if (this.csDDRItem.Count > 0)
                {
                  
                    this.gpSharedBlock.Channel.szSrcName = "Channel";
                    this.gpSharedBlock.Channel.dwMinLimit = 0U;
                    this.gpSharedBlock.Channel.dwMaxLimit = (uint)(this.csDDRItem.Count - 1);
                    this.gpSharedBlock.Channel.szRecommendedFormat = "%.0f";
                    // Fixed capacity of 2080 values. A longer range throws, and the catch then
                    // skips every section after this one. The same size is used in each section
                    // below.
                    this.gpSharedBlock.Channel.SrcAlldata = new float[2080];
                    Class_LogMessage.WriteLog("SaredMemory-Channel-step1");

                    num = 0;
                    for (; num < this.csDDRItem.Count; ++num)
                    {
                        // Maps each channel label from GetTimingRange to a numeric code. On
                        // SkyLake-X and Cascade Lake-X: "1"→6, "2"→7, "3"→8, anything else→9. On
                        // X299: "C"→8 and "D"→9 when TwoDRAMVol is set, otherwise "A"→6 and "B"→7;
                        // anything else→5. Elsewhere: "A"→6, "B"→7, "AB"→10, "All"→5, and any
                        // other label is parsed as a number. Later sections branch on these codes:
                        // below 6 uses the BIOS lookup, and 7 selects read slot 1.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
                            this.gpSharedBlock.Channel.SrcAlldata[num] = (this.csDDRItem[num] == "1" ? 6 : (this.csDDRItem[num] == "2" ? 7 : (this.csDDRItem[num] == "3" ? 8 : 9)));
                        else if (this.sMB.SystemInfor(101, 0) == "X299")
                        {
                            if (MOTHERBOARD_VARIABLE.TwoDRAMVol)
                                this.gpSharedBlock.Channel.SrcAlldata[num] = this.csDDRItem[num] == "C" ? 8f : (this.csDDRItem[num] == "D" ? 9f : 5f);
                            else
                                this.gpSharedBlock.Channel.SrcAlldata[num] = this.csDDRItem[num] == "A" ? 6f : (this.csDDRItem[num] == "B" ? 7f : 5f);
                        }
                        else
                            this.gpSharedBlock.Channel.SrcAlldata[num] = (float)(this.csDDRItem[num] == "A" ? 6 : (this.csDDRItem[num] == "B" ? 7 : (this.csDDRItem[num] == "AB" ? 10 : (this.csDDRItem[num] == "All" ? 5 : this.StringToDouble(this.csDDRItem[num])))));
                    }
                    // On these CPUs, with more than one channel, one extra code 5 is appended
                    // after the last label and the upper limit is raised so it can be selected.
                    // For example, labels "1","2" give [6,7,5] with dwMaxLimit 2. A single label
                    // gets no extra entry.
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
                    {
                        if (this.csDDRItem.Count > 1)
                        {
                            this.gpSharedBlock.Channel.SrcAlldata[this.csDDRItem.Count] = 5f;
                            ++this.gpSharedBlock.Channel.dwMaxLimit;
                        }
                    }
                    Class_LogMessage.WriteLog("SaredMemory-Channel-step2");
                    // The first entry is always the selected and current channel. The BIOS key in
                    // str depends on this.
                    this.gpSharedBlock.Channel.dwData = 0U;
                    this.gpSharedBlock.Channel.dwCurrentData = this.gpSharedBlock.Channel.dwData;
                    this.gpSharedBlock.Channel.dwGroup = 3U;
                    this.gpSharedBlock.Channel.dwID = 35U;
                    this.gpSharedBlock.Channel.dwDefault = 0U;
                    // A match for "AMD" in SystemInfor(100, 0) clears the channel group after the
                    // group was set to 3 above.
                    if (!this.sMB.SystemInfor(100, 0).IndexOf("AMD").Equals(-1))
                    {
                        this.gpSharedBlock.Channel.dwGroup = 0U;
                    }
                }
                // Turns the first channel code into the slot number passed to the SkyLake-X and
                // Cascade Lake-X reads: 6→1, 7→2, 8→3, 9→4. Any other code (5, 10 or a parsed
                // number) stays as its truncated value. Channel.SrcAlldata must already exist
                // here; Channel.SrcAlldata[0] is read again in every later section.
                int index1 = (int)this.gpSharedBlock.Channel.SrcAlldata[0];
                switch (index1)
                {
                    case 6:
                        index1 = 1;
                        break;
                    case 7:
                        index1 = 2;
                        break;
                    case 8:
                        index1 = 3;
                        break;
                    case 9:
                        index1 = 4;
                        break;
                }
                // Builds the section key for the Class_MSIBIOSDataService lookups from the code at
                // the selected channel index. For example, a code of 6 gives "Channel 6 DRAM
                // Configuration". With dwData set to 0 above, this is always the first code.
                str = string.Format("Channel {0} DRAM Configuration", (int)this.gpSharedBlock.Channel.SrcAlldata[(int)this.gpSharedBlock.Channel.dwData]);
                this.csDDRItem.Clear();
                this.bDIMM.Clear();
                // csDDRItem and bDIMM are cleared before each GetRange call so that each section
                // only sees its own range.
                Class_MSIDDRService.GetRange(1, ref this.csDDRItem, ref this.bDIMM);
                // Command Rate is skipped entirely when SystemInfor(100, 0) contains "AMD". Only
                // dwGroup is cleared, and name, limits and data stay untouched.
                if (!this.sMB.SystemInfor(100, 0).IndexOf("AMD").Equals(-1))
                {
                    this.gpSharedBlock.CommandRate.dwGroup = 0U;
                }
                else if (this.csDDRItem.Count > 0)
                {
                    this.gpSharedBlock.CommandRate.szSrcName = "Command Rate";
                    this.gpSharedBlock.CommandRate.dwMinLimit = 0U;
                    this.gpSharedBlock.CommandRate.dwMaxLimit = (uint)(this.csDDRItem.Count - 1);
                    this.gpSharedBlock.CommandRate.szSrcUnits = "T";
                    this.gpSharedBlock.CommandRate.szRecommendedFormat = "%.0f";
                    Class_LogMessage.WriteLog("SaredMemory-Command Rate-step1");
                    this.gpSharedBlock.CommandRate.SrcAlldata = new float[2080];
                    if (this.sMB.SystemInfor(100, 0).IndexOf("AMD").Equals(-1))
                    {
                        // Shifted layout: slot 0 is reserved as 0 and range entry i is stored at
                        // i+1, so the upper limit grows by one. For example, items "1","2" give
                        // [0,1,2] with dwMaxLimit 2. Index lookups in this layout add 1 to the
                        // list position.
                        if (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake"))
                        {
                            this.gpSharedBlock.CommandRate.SrcAlldata[0] = 0.0f;
                            ++this.gpSharedBlock.CommandRate.dwMaxLimit;

                            num = 0;
                            for (; num < this.csDDRItem.Count; ++num)
                            {
                                this.gpSharedBlock.CommandRate.SrcAlldata[num + 1] =(float) this.StringToDouble(this.csDDRItem[num]);
                            }
                        }
                        else
                        {

                            num = 0;
                            for (; num < this.csDDRItem.Count; ++num)
                            {
                                // Unshifted layout: "Auto" is stored as 0, a "T" suffix is
                                // stripped before parsing ("2T" becomes 2), and the list position
                                // equals the array index.
                                if (this.csDDRItem[num].Equals("Auto"))
                                    this.gpSharedBlock.CommandRate.SrcAlldata[num] = 0.0f;
                                else if (this.csDDRItem[num].Contains("T"))
                                {
                                    string str2 = this.csDDRItem[num].Replace("T", "");
                                    this.gpSharedBlock.CommandRate.SrcAlldata[num] = (float)this.StringToDouble(str2);
                                }
                                else
                                    this.gpSharedBlock.CommandRate.SrcAlldata[num] = (float)this.StringToDouble(this.csDDRItem[num]);
                            }
                        }

                        Class_LogMessage.WriteLog("SaredMemory-Command Rate-step2");
                        // Channel codes below 6 take the BIOS-data path. dwData becomes the last
                        // index whose value equals the BIOS value for the channel key in str, or 0
                        // when none matches, because the loop does not stop at the first hit.
                        // dwCurrentData is set only on an exact string match with
                        // GetTimingValue(1, 1). Without a match it keeps whatever it held before.
                        if (gpSharedBlock.Channel.SrcAlldata[0] < 6f)
                        {
                            int num2 = 0;
                            int shift = MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") ? 1 : 0;
                            for (num = 0; num < csDDRItem.Count; num++)
                            {
                                if (Class_MSIBIOSDataService.GetTimingValue("Command Rate", str, ref oversea, 1) == this.gpSharedBlock.CommandRate.SrcAlldata[num + shift])
                                {
                                    num2 = num + shift;
                                }
                                if (sMB.GetTimingValue(1, 1) == csDDRItem[num])
                                    this.gpSharedBlock.CommandRate.dwCurrentData = (uint)(num + shift);
                            }
                            this.gpSharedBlock.CommandRate.dwData = (uint)num2;
                        }
                        else
                        {
                            string item;
                            string str2;
                            // On SkyLake-X and Cascade Lake-X the read slot is index1.
                            // dwCurrentData follows GetSetTimingValue and dwData follows
                            // GetTimingValue. Both compare truncated integer values, take the
                            // first match, and add 1 to skip the reserved slot 0. When nothing
                            // matches, the field keeps its previous value.
                            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
                            {
                                item = this.sMB.GetSetTimingValue(1, index1, false);
                                str2 = this.sMB.GetTimingValue(1, index1);
                                num = 0;
                                while (num < this.csDDRItem.Count)
                                {
                                    if ((int)this.StringToDouble(item) == (int)this.StringToDouble(this.csDDRItem[num]))
                                    {
                                        this.gpSharedBlock.CommandRate.dwCurrentData = (uint)(num + 1);
                                        break;
                                    }
                                    ++num;
                                }
                                num = 0;
                                while (num < this.csDDRItem.Count)
                                {
                                    if ((int)this.StringToDouble(str2) == (int)this.StringToDouble(this.csDDRItem[num]))
                                    {
                                        this.gpSharedBlock.CommandRate.dwData = (uint)(num + 1);
                                        break;
                                    }
                                    ++num;
                                }
                                Class_LogMessage.WriteLog("SaredMemory-Command Rate-SkyLake-X");
                            }
                            else if (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake"))
                            {
                                // Reads slot 1 when the first channel code is 7, otherwise slot 0,
                                // so codes 6, 8, 9 and 10 all read slot 0.
                                item = this.sMB.GetSetTimingValue(1, ((int)this.gpSharedBlock.Channel.SrcAlldata[0] == 7) ? 1 : 0, false);
                                str2 = this.sMB.GetTimingValue(1, ((int)this.gpSharedBlock.Channel.SrcAlldata[0] == 7) ? 1 : 0);
                                num = 0;
                                while (num < this.csDDRItem.Count)
                                {
                                    if ((int)this.StringToDouble(item) == (int)this.StringToDouble(this.csDDRItem[num]))
                                    {
                                        this.gpSharedBlock.CommandRate.dwCurrentData = (uint)(num + 1);
                                        break;
                                    }
                                    ++num;
                                }
                                num = 0;
                                while (num < this.csDDRItem.Count)
                                {
                                    if ((int)this.StringToDouble(str2) == (int)this.StringToDouble(this.csDDRItem[num]))
                                    {
                                        this.gpSharedBlock.CommandRate.dwData = (uint)(num + 1);
                                        break;
                                    }
                                    ++num;
                                }
                                Class_LogMessage.WriteLog("SaredMemory-Command Rate-step3");
                            }
                            else
                            {
                                // dwData ends at the last matching index. A blank reading forces
                                // it to 0. dwCurrentData then mirrors dwData, because only one
                                // value is read on this path.
                                str2 = this.sMB.GetTimingValue(1, ((int)this.gpSharedBlock.Channel.SrcAlldata[0] == 7) ? 1 : 0);
                                for (num = 0; num < this.csDDRItem.Count; ++num)
                                {
                                    if (string.IsNullOrWhiteSpace(str2))
                                    {
                                        this.gpSharedBlock.CommandRate.dwData = 0U;
                                    }
                                    else
                                    {
                                        if ((int)this.StringToDouble(str2) == (int)this.StringToDouble(this.csDDRItem[num]))
                                            this.gpSharedBlock.CommandRate.dwData = (uint)num;
                                    }
                                }
                                Class_LogMessage.WriteLog("SaredMemory-Command Rate-step4");
                                this.gpSharedBlock.CommandRate.dwCurrentData = this.gpSharedBlock.CommandRate.dwData;
                            }
                        }
                    }
                    Class_LogMessage.WriteLog("SaredMemory-Command Rate-step5");
                    // dwGroup is 3 only when CPU_Name contains "SkyLake", otherwise 0. This
                    // overrides nothing set earlier in this section.
                    if (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake"))
                        this.gpSharedBlock.CommandRate.dwGroup = 3U;
                    else
                        this.gpSharedBlock.CommandRate.dwGroup = 0U;
                    this.gpSharedBlock.CommandRate.dwID = 36U;
                    this.gpSharedBlock.CommandRate.dwDefault = 0U;
                }





                csDDRItem.Clear();
                bDIMM.Clear();
                Class_MSIDDRService.GetRange(2, ref csDDRItem, ref bDIMM);

                if (csDDRItem.Count > 0)
                {
                    // When SystemInfor(100, 0) contains "AMD", dwGroup is cleared unless sNBVender
                    // is "AMD" and AMDSpecial.CheckAODInstall() reports true.
                    if (!sMB.SystemInfor(100, 0).IndexOf("AMD").Equals(-1))
                    {
                        if (!MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD") || !AMDSpecial.CheckAODInstall())
                            gpSharedBlock.TCL.dwGroup = 0U;
                    }
                    gpSharedBlock.TCL.szSrcName = "TCL";
                    gpSharedBlock.TCL.dwMinLimit = 0U;
                    gpSharedBlock.TCL.dwMaxLimit = (uint)(csDDRItem.Count - 1);
                    gpSharedBlock.TCL.szSrcUnits = "";
                    gpSharedBlock.TCL.szRecommendedFormat = "%.0f";
                    Class_LogMessage.WriteLog("SaredMemory-TCL-step1");

                    gpSharedBlock.TCL.SrcAlldata = new float[2080];
                    // The shifted layout with a reserved 0 at slot 0 applies to SkyLake and also
                    // to an AMD sNBVender, unlike Command Rate, which shifts only for SkyLake.
                    if (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") || MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD"))
                    {
                        gpSharedBlock.TCL.SrcAlldata[0] = 0.0f;
                        ++gpSharedBlock.TCL.dwMaxLimit;
                      
                        for (num = 0; num < csDDRItem.Count; num++)
                        {
                            gpSharedBlock.TCL.SrcAlldata[num + 1] = (float)StringToDouble(csDDRItem[num]);
                        }
                    }
                    else
                    {
                      
                        for (num = 0; num < csDDRItem.Count; num++)
                        {
                            if (csDDRItem[num].Equals("Auto"))
                                gpSharedBlock.TCL.SrcAlldata[num] = 0.0f;
                            else if (csDDRItem[num].Contains("T"))
                            {
                                string str2 = csDDRItem[num].Replace("T", "");
                                gpSharedBlock.TCL.SrcAlldata[num] = (float)StringToDouble(str2);
                            }
                            else
                                gpSharedBlock.TCL.SrcAlldata[num] = (float)StringToDouble(csDDRItem[num]);
                        }
                    }
                    Class_LogMessage.WriteLog("SaredMemory-TCL-step2");
                    // X99 path: dwData starts at the last entry (Count-1) and also falls back to
                    // it when the reading is blank. The read slot is the channel code minus 5, so
                    // code 6 gives slot 1 and code 7 gives slot 2. A later match overrides an
                    // earlier one. dwCurrentData mirrors dwData.
                    if (!sMB.SystemInfor(101, 0).IndexOf("X99").Equals(-1))
                    {
                        gpSharedBlock.TCL.dwData = (uint)(csDDRItem.Count - 1);
                        var str2 = sMB.GetTimingValue(2, (int)gpSharedBlock.Channel.SrcAlldata[0] - 6 + 1);
                    
                        for (num = 0; num < csDDRItem.Count; num++)
                        {
                            if (string.IsNullOrWhiteSpace(str2))
                                gpSharedBlock.TCL.dwData = (uint)(csDDRItem.Count - 1);
                            else
                            {
                                if ((int)StringToDouble(str2) == (int)StringToDouble(csDDRItem[num]))
                                    gpSharedBlock.TCL.dwData = (uint)num;
                            }
                        }
                        Class_LogMessage.WriteLog("SaredMemory-TCL-step3");
                        gpSharedBlock.TCL.dwCurrentData = gpSharedBlock.TCL.dwData;
                    }
                    else if (gpSharedBlock.Channel.SrcAlldata[0] < 6f)
                    {
                        int num2 = 0;
                        int shift = (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") || MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD")) ? 1 : 0;
                        for (num = 0; num < csDDRItem.Count; num++)
                        {
                            // The float value is truncated to int before it is compared with the
                            // BIOS value. For example, 15.0 compares as 15. The last equal index
                            // wins.
                            if (Class_MSIBIOSDataService.GetTimingValue("tCL", str, ref oversea, 1) == (int)Convert.ToDouble(gpSharedBlock.TCL.SrcAlldata[num + shift]))
                            {
                                num2 = num + shift;
                            }
                            if (sMB.GetTimingValue(2, 1) == csDDRItem[num])
                                gpSharedBlock.TCL.dwCurrentData = (uint)(num + shift);
                        }
                        gpSharedBlock.TCL.dwData = (uint)num2;
                    }
                    else
                    {
                        string item;
                        string str2;
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
                        {
                            item = sMB.GetSetTimingValue(2, index1, false);
                            str2 = sMB.GetTimingValue(2, index1);

                            num = 0;
                            while (num < csDDRItem.Count)
                            {
                                if ((int)StringToDouble(item) == (int)StringToDouble(csDDRItem[num]))
                                {
                                    gpSharedBlock.TCL.dwCurrentData = (uint)(num + 1);
                                    break;
                                }
                                ++num;
                            }

                            num = 0;
                            while (num < csDDRItem.Count)
                            {
                                if ((int)StringToDouble(str2) == (int)StringToDouble(csDDRItem[num]))
                                {
                                    gpSharedBlock.TCL.dwData = (uint)(num + 1);
                                    break;
                                }
                                ++num;
                            }
                            Class_LogMessage.WriteLog("SaredMemory-TCL-SkyLake-X");
                        }
                        else if (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") || MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD"))
                        {
                            // The third argument is true only when sNBVender is "AMD". Command
                            // Rate always passes false here.
                            item = sMB.GetSetTimingValue(2, ((int)gpSharedBlock.Channel.SrcAlldata[0] == 7) ? 1 : 0, MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD"));
                            str2 = sMB.GetTimingValue(2, ((int)gpSharedBlock.Channel.SrcAlldata[0] == 7) ? 1 : 0);

                            num = 0;
                            while (num < csDDRItem.Count)
                            {
                                if ((int)StringToDouble(item) == (int)StringToDouble(csDDRItem[num]))
                                {
                                    gpSharedBlock.TCL.dwCurrentData = (uint)(num + 1);
                                    break;
                                }
                                ++num;
                            }

                            num = 0;
                            while (num < csDDRItem.Count)
                            {
                                if ((int)StringToDouble(str2) == (int)StringToDouble(csDDRItem[num]))
                                {
                                    gpSharedBlock.TCL.dwData = (uint)(num + 1);
                                    break;
                                }
                                ++num;
                            }
                            Class_LogMessage.WriteLog("SaredMemory-TCL-step4");
                        }
                        else
                        {
                            str2 = sMB.GetTimingValue(2, (int)gpSharedBlock.Channel.SrcAlldata[0] == 7 ? 1 : 0);
                            for (num = 0; num < csDDRItem.Count; num++)
                            {
                                // A blank reading sets dwData to the last entry, Count-1.
                                // Otherwise the last index with an equal truncated value wins.
                                if (string.IsNullOrWhiteSpace(str2))
                                    gpSharedBlock.TCL.dwData = (uint)(csDDRItem.Count - 1);
                                else
                                {
                                    if ((int)StringToDouble(str2) == (int)StringToDouble(csDDRItem[num]))
                                        gpSharedBlock.TCL.dwData = (uint)num;
                                }
                            }
                            gpSharedBlock.TCL.dwCurrentData = gpSharedBlock.TCL.dwData;
                        }
                    }
                    Class_LogMessage.WriteLog("SaredMemory-TCL-step5");
                    // dwGroup is set to 3 here unless the AMD check at the top of this section
                    // cleared it.
                    if (sMB.SystemInfor(100, 0).IndexOf("AMD").Equals(-1) || (MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD") && AMDSpecial.CheckAODInstall()))
                        gpSharedBlock.TCL.dwGroup = 3U;
                    gpSharedBlock.TCL.dwID = 37U;
                    // Default index: 0 (the reserved slot) for SkyLake or an AMD sNBVender.
                    // Count-5 when CPU_Name is exactly "HasWell". Count-1 for other names
                    // containing "HasWell". Count-5 otherwise. For example, Count 20 gives 15. A
                    // Count under 5 makes a negative int that wraps to a large uint in the default
                    // unchecked context.
                    if (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") || MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD"))
                        gpSharedBlock.TCL.dwDefault = 0U;
                    else if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell"))
                        gpSharedBlock.TCL.dwDefault = (uint)(csDDRItem.Count - 5);
                    else if (MOTHERBOARD_VARIABLE.CPU_Name.Contains("HasWell"))
                        gpSharedBlock.TCL.dwDefault = (uint)(csDDRItem.Count - 1);
                    else
                        gpSharedBlock.TCL.dwDefault = (uint)(csDDRItem.Count - 1 - 4);
                }




                csDDRItem.Clear();
                bDIMM.Clear();
                Class_MSIDDRService.GetRange(3, ref csDDRItem, ref bDIMM);
                // For an AMD sNBVender, GetRange(4) runs on the same list right after GetRange(3),
                // with no Clear in between, so its result is what this section uses.
                if (MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD"))
                    Class_MSIDDRService.GetRange(4, ref csDDRItem, ref bDIMM);
                if (csDDRItem.Count > 0)
                {
                    if (!sMB.SystemInfor(100, 0).IndexOf("AMD").Equals(-1))
                    {
                        if (!MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD") || !AMDSpecial.CheckAODInstall())
                            gpSharedBlock.TRCD.dwGroup = 0U;

                    }
                    gpSharedBlock.TRCD.szSrcName = "TRCD";
                    gpSharedBlock.TRCD.dwMinLimit = 0U;
                    gpSharedBlock.TRCD.dwMaxLimit = (uint)(csDDRItem.Count - 1);
                    gpSharedBlock.TRCD.szSrcUnits = "";
                    gpSharedBlock.TRCD.szRecommendedFormat = "%.0f";
                    Class_LogMessage.WriteLog("SaredMemory-TRCD-step1");
                    gpSharedBlock.TRCD.SrcAlldata = new float[2080];
                    if (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") || MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD"))
                    {
                        gpSharedBlock.TRCD.SrcAlldata[0] = 0.0f;
                        ++gpSharedBlock.TRCD.dwMaxLimit;

                        for (num = 0; num < csDDRItem.Count; num++)
                        {
                            gpSharedBlock.TRCD.SrcAlldata[num + 1] = (float)StringToDouble(csDDRItem[num]);
                        }
                    }
                    else
                    {
                        for (num = 0; num < csDDRItem.Count; num++)
                        {
                            if (csDDRItem[num].Equals("Auto"))
                                gpSharedBlock.TRCD.SrcAlldata[num] = 0.0f;
                            else if (csDDRItem[num].Contains("T"))
                            {
                                string str2 = csDDRItem[num].Replace("T", "");
                                gpSharedBlock.TRCD.SrcAlldata[num] = (float)StringToDouble(str2);
                            }
                            else
                                gpSharedBlock.TRCD.SrcAlldata[num] = (float)StringToDouble(csDDRItem[num]);
                        }
                    }
                    Class_LogMessage.WriteLog("SaredMemory-TRCD-step2");
                    if (!sMB.SystemInfor(101, 0).IndexOf("X99").Equals(-1))
                    {
                        // X99 path: the starting and blank-reading default is Count-17. For
                        // example, Count 30 gives 13. A Count under 17 wraps to a large uint.
                        gpSharedBlock.TRCD.dwData = (uint)(csDDRItem.Count - 17);
                        string str2 = sMB.GetTimingValue(3, (int)gpSharedBlock.Channel.SrcAlldata[0] - 6 + 1);

                        for (num = 0; num < csDDRItem.Count; num++)
                        {
                            if (string.IsNullOrWhiteSpace(str2))
                                gpSharedBlock.TRCD.dwData = (uint)(csDDRItem.Count - 17);
                            else
                            {
                                if ((int)StringToDouble(str2) == (int)StringToDouble(csDDRItem[num]))
                                    gpSharedBlock.TRCD.dwData = (uint)num;
                            }
                        }
                        Class_LogMessage.WriteLog("SaredMemory-TRCD-step3");
                        gpSharedBlock.TRCD.dwCurrentData = gpSharedBlock.TRCD.dwData;
                    }
                    else if (gpSharedBlock.Channel.SrcAlldata[0] < 6f)
                    {
                        int num2 = 0;
                        int shift = (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") || MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD")) ? 1 : 0;
                        for (num = 0; num < csDDRItem.Count; num++)
                        {
                            if (Class_MSIBIOSDataService.GetTimingValue("tRCD", str, ref oversea, 1) == (int)Convert.ToDouble(gpSharedBlock.TRCD.SrcAlldata[num + shift]))
                            {
                                num2 = num + shift;
                            }
                            if (sMB.GetTimingValue(3, 1) == csDDRItem[num])
                                gpSharedBlock.TRCD.dwCurrentData = (uint)(num + shift);
                        }
                        gpSharedBlock.TRCD.dwData = (uint)num2;
                    }
                    else
                    {
                        string item;
                        string str2;
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
                        {
                            item = sMB.GetSetTimingValue(3, index1, false);
                            // For an AMD sNBVender the reads switch to item 4, slot 0, with the
                            // AMD flag set. This matches the extra GetRange(4) above. The "AMD特殊"
                            // note marks the same special case.
                            str2 = sMB.GetTimingValue(3, index1);
                            //AMD特殊
                            if (MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD"))
                            {
                                item = sMB.GetSetTimingValue(4, 0, true);
                                str2 = sMB.GetTimingValue(4, 0);
                            }
                            num = 0;
                            while (num < csDDRItem.Count)
                            {
                                if ((int)StringToDouble(item) == (int)StringToDouble(csDDRItem[num]))
                                {
                                    gpSharedBlock.TRCD.dwCurrentData = (uint)(num + 1);
                                    break;
                                }
                                ++num;
                            }

                            num = 0;
                            while (num < csDDRItem.Count)
                            {
                                if ((int)StringToDouble(str2) == (int)StringToDouble(csDDRItem[num]))
                                {
                                    gpSharedBlock.TRCD.dwData = (uint)(num + 1);
                                    break;
                                }
                                ++num;
                            }
                            Class_LogMessage.WriteLog("SaredMemory-TRCD-SkyLake-X");
                        }
                        else if (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") || MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD"))
                        {
                            item = sMB.GetSetTimingValue(3, ((int)gpSharedBlock.Channel.SrcAlldata[0] == 7) ? 1 : 0, false);
                            str2 = sMB.GetTimingValue(3, (int)gpSharedBlock.Channel.SrcAlldata[0] == 7 ? 1 : 0);
                            //AMD特殊
                            if (MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD"))
                            {
                                item = sMB.GetSetTimingValue(4, 0, true);
                                str2 = sMB.GetTimingValue(4, 0);
                            }
                            num = 0;
                            while (num < csDDRItem.Count)
                            {
                                if ((int)StringToDouble(item) == (int)StringToDouble(csDDRItem[num]))
                                {
                                    gpSharedBlock.TRCD.dwCurrentData = (uint)(num + 1);
                                    break;
                                }
                                ++num;
                            }

                            num = 0;
                            while (num < csDDRItem.Count)
                            {
                                if ((int)StringToDouble(str2) == (int)StringToDouble(csDDRItem[num]))
                                {
                                    gpSharedBlock.TRCD.dwData = (uint)(num + 1);
                                    break;
                                }
                                ++num;
                            }
                            Class_LogMessage.WriteLog("SaredMemory-TRCD-step4");
                        }
                        else
                        {
                            str2 = sMB.GetTimingValue(3, (int)gpSharedBlock.Channel.SrcAlldata[0] == 7 ? 1 : 0);
                            for (num = 0; num < csDDRItem.Count; num++)
                            {
                                if (string.IsNullOrWhiteSpace(str2))
                                    gpSharedBlock.TRCD.dwData = (uint)(csDDRItem.Count - 17);
                                else
                                {
                                    if ((int)StringToDouble(str2) == (int)StringToDouble(csDDRItem[num]))
                                        gpSharedBlock.TRCD.dwData = (uint)num;
                                }
                            }
                            gpSharedBlock.TRCD.dwCurrentData = gpSharedBlock.TRCD.dwData;
                        }
                    }
                    Class_LogMessage.WriteLog("SaredMemory-TRCD-step5");
                    if (sMB.SystemInfor(100, 0).IndexOf("AMD").Equals(-1) || (MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD") && AMDSpecial.CheckAODInstall()))
                        gpSharedBlock.TRCD.dwGroup = 3U;
                    gpSharedBlock.TRCD.dwID = 38U;
                    // Default index: 0 for SkyLake or an AMD sNBVender. Count-5 for CPU_Name
                    // exactly "HasWell". Count-17 for other "HasWell" names. Count-5 otherwise.
                    if (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") || MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD"))
                        gpSharedBlock.TRCD.dwDefault = 0U;
                    else if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell"))
                        gpSharedBlock.TRCD.dwDefault = (uint)(csDDRItem.Count - 5);
                    else if (MOTHERBOARD_VARIABLE.CPU_Name.Contains("HasWell"))
                        gpSharedBlock.TRCD.dwDefault = (uint)(csDDRItem.Count - 17);
                    else
                        gpSharedBlock.TRCD.dwDefault = (uint)(csDDRItem.Count - 1 - 4);
                }






                csDDRItem.Clear();
                bDIMM.Clear();
                Class_MSIDDRService.GetRange(6, ref csDDRItem, ref bDIMM);

                if (csDDRItem.Count > 0)
                {
                    if (!sMB.SystemInfor(100, 0).IndexOf("AMD").Equals(-1))
                    {
                        if (!MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD") || !AMDSpecial.CheckAODInstall())
                            gpSharedBlock.TRP.dwGroup = 0U;
                    }
                    gpSharedBlock.TRP.szSrcName = "TRP";
                    gpSharedBlock.TRP.dwMinLimit = 0U;
                    gpSharedBlock.TRP.dwMaxLimit = (uint)(csDDRItem.Count - 1);
                    gpSharedBlock.TRP.szSrcUnits = "";
                    gpSharedBlock.TRP.szRecommendedFormat = "%.0f";
                    Class_LogMessage.WriteLog("SaredMemory-TRP-step1");

                    gpSharedBlock.TRP.SrcAlldata = new float[2080];
                    if (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") || MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD"))
                    {
                        gpSharedBlock.TRP.SrcAlldata[0] = 0.0f;
                        ++gpSharedBlock.TRP.dwMaxLimit;
                     
                        for (num = 0; num < csDDRItem.Count; num++)
                        {
                            gpSharedBlock.TRP.SrcAlldata[num + 1] = (float)StringToDouble(csDDRItem[num]);
                        }
                    }
                    else
                    {
                      
                        for (num = 0; num < csDDRItem.Count; num++)
                        {
                            if (csDDRItem[num].Equals("Auto"))
                                gpSharedBlock.TRP.SrcAlldata[num] = 0.0f;
                            else if (csDDRItem[num].Contains("T"))
                            {
                                string str2 = csDDRItem[num].Replace("T", "");
                                gpSharedBlock.TRP.SrcAlldata[num] = (float)StringToDouble(str2);
                            }
                            else
                                gpSharedBlock.TRP.SrcAlldata[num] = (float)StringToDouble(csDDRItem[num]);
                        }
                    }
                    Class_LogMessage.WriteLog("SaredMemory-TRP-step2");
                    if (!sMB.SystemInfor(101, 0).IndexOf("X99").Equals(-1))
                    {
                        // Same layout and selection rules as TRCD, without the item 4 switch. X99
                        // and blank readings fall back to Count-17.
                        gpSharedBlock.TRP.dwData = (uint)(csDDRItem.Count - 17);
                        string str2 = sMB.GetTimingValue(6, (int)gpSharedBlock.Channel.SrcAlldata[0] - 6 + 1);
                     
                        for (num = 0; num < csDDRItem.Count; num++)
                        {
                            if (string.IsNullOrWhiteSpace(str2))
                                gpSharedBlock.TRP.dwData = (uint)(csDDRItem.Count - 17);
                            else
                            {
                                if ((int)StringToDouble(str2) == (int)StringToDouble(csDDRItem[num]))
                                    gpSharedBlock.TRP.dwData = (uint)num;
                            }
                        }
                        Class_LogMessage.WriteLog("SaredMemory-TRP-step3");
                        gpSharedBlock.TRP.dwCurrentData = gpSharedBlock.TRP.dwData;
                    }
                    else if (gpSharedBlock.Channel.SrcAlldata[0] < 6f)
                    {
                        int num2 = 0;
                        int shift = (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") || MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD")) ? 1 : 0;
                        for (num = 0; num < csDDRItem.Count; num++)
                        {
                            if (Class_MSIBIOSDataService.GetTimingValue("tRP", str, ref oversea, 1) == (int)Convert.ToDouble(gpSharedBlock.TRP.SrcAlldata[num + shift]))
                            {
                                num2 = num + shift;
                            }
                            if (sMB.GetTimingValue(6, 1) == csDDRItem[num])
                                gpSharedBlock.TRP.dwCurrentData = (uint)(num + shift);
                        }
                        gpSharedBlock.TRP.dwData = (uint)num2;
                    }
                    else
                    {
                        string item;
                        string str2;
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
                        {
                            item = sMB.GetSetTimingValue(6, index1, false);
                            str2 = sMB.GetTimingValue(6, index1);

                            num = 0;
                            while (num < csDDRItem.Count)
                            {
                                if ((int)StringToDouble(item) == (int)StringToDouble(csDDRItem[num]))
                                {
                                    gpSharedBlock.TRP.dwCurrentData = (uint)(num + 1);
                                    break;
                                }
                                ++num;
                            }

                            num = 0;
                            while (num < csDDRItem.Count)
                            {
                                if ((int)StringToDouble(str2) == (int)StringToDouble(csDDRItem[num]))
                                {
                                    gpSharedBlock.TRP.dwData = (uint)(num + 1);
                                    break;
                                }
                                ++num;
                            }
                            Class_LogMessage.WriteLog("SaredMemory-TRP-step4");
                        }
                        else if (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") || MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD"))
                        {
                            item = sMB.GetSetTimingValue(6, ((int)gpSharedBlock.Channel.SrcAlldata[0] == 7) ? 1 : 0, MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD"));
                            str2 = sMB.GetTimingValue(6, ((int)gpSharedBlock.Channel.SrcAlldata[0] == 7) ? 1 : 0);

                            num = 0;
                            while (num < csDDRItem.Count)
                            {
                                if ((int)StringToDouble(item) == (int)StringToDouble(csDDRItem[num]))
                                {
                                    gpSharedBlock.TRP.dwCurrentData = (uint)(num + 1);
                                    break;
                                }
                                ++num;
                            }

                            num = 0;
                            while (num < csDDRItem.Count)
                            {
                                if ((int)StringToDouble(str2) == (int)StringToDouble(csDDRItem[num]))
                                {
                                    gpSharedBlock.TRP.dwData = (uint)(num + 1);
                                    break;
                                }
                                ++num;
                            }
                            Class_LogMessage.WriteLog("SaredMemory-TRP-step4");
                        }
                        else
                        {
                            str2 = sMB.GetTimingValue(6, (int)gpSharedBlock.Channel.SrcAlldata[0] == 7 ? 1 : 0);
                            for (num = 0; num < csDDRItem.Count; num++)
                            {
                                if (string.IsNullOrWhiteSpace(str2))
                                    gpSharedBlock.TRP.dwData = (uint)(csDDRItem.Count - 17);
                                else
                                {
                                    if ((int)StringToDouble(str2) == (int)StringToDouble(csDDRItem[num]))
                                        gpSharedBlock.TRP.dwData = (uint)num;
                                }
                            }
                            gpSharedBlock.TRP.dwCurrentData = gpSharedBlock.TRP.dwData;
                        }
                    }
                    Class_LogMessage.WriteLog("SaredMemory-TRP-step5");
                    if (sMB.SystemInfor(100, 0).IndexOf("AMD").Equals(-1) || (MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD") && AMDSpecial.CheckAODInstall()))
                        gpSharedBlock.TRP.dwGroup = 3U;
                    gpSharedBlock.TRP.dwID = 39U;
                    // Same default rule as TRCD: 0, Count-5, Count-17 or Count-5 depending on the
                    // CPU family.
                    if (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") || MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD"))
                        gpSharedBlock.TRP.dwDefault = 0U;
                    else if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell"))
                        gpSharedBlock.TRP.dwDefault = (uint)(csDDRItem.Count - 5);
                    else if (MOTHERBOARD_VARIABLE.CPU_Name.Contains("HasWell"))
                        gpSharedBlock.TRP.dwDefault = (uint)(csDDRItem.Count - 17);
                    else
                        gpSharedBlock.TRP.dwDefault = (uint)(csDDRItem.Count - 1 - 4);
                }





                csDDRItem.Clear();
                bDIMM.Clear();
                Class_MSIDDRService.GetRange(7, ref csDDRItem, ref bDIMM);

                if (csDDRItem.Count > 0)
                {
                    if (!sMB.SystemInfor(100, 0).IndexOf("AMD").Equals(-1))
                    {
                        if (!MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD") || !AMDSpecial.CheckAODInstall())
                            gpSharedBlock.TRAS.dwGroup = 0U;
                    }
                    gpSharedBlock.TRAS.szSrcName = "TRAS";
                    gpSharedBlock.TRAS.dwMinLimit = 0U;
                    gpSharedBlock.TRAS.dwMaxLimit = (uint)(csDDRItem.Count - 1);
                    gpSharedBlock.TRAS.szSrcUnits = "";
                    gpSharedBlock.TRAS.szRecommendedFormat = "%.0f";
                    Class_LogMessage.WriteLog("SaredMemory-TRAS-step1");

                    gpSharedBlock.TRAS.SrcAlldata = new float[2080];
                    if (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") || MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD"))
                    {
                        gpSharedBlock.TRAS.SrcAlldata[0] = 0.0f;
                        ++gpSharedBlock.TRAS.dwMaxLimit;
                       
                        for (num = 0; num < csDDRItem.Count; num++)
                        {
                            gpSharedBlock.TRAS.SrcAlldata[num + 1] = (float)StringToDouble(csDDRItem[num]);
                        }
                    }
                    else
                    {
                     
                        for (num = 0; num < csDDRItem.Count; num++)
                        {
                            if (csDDRItem[num].Equals("Auto"))
                                gpSharedBlock.TRAS.SrcAlldata[num] = 0.0f;
                            else if (csDDRItem[num].Contains("T"))
                            {
                                string str2 = csDDRItem[num].Replace("T", "");
                                gpSharedBlock.TRAS.SrcAlldata[num] = (float)StringToDouble(str2);
                            }
                            else
                                gpSharedBlock.TRAS.SrcAlldata[num] = (float)StringToDouble(csDDRItem[num]);
                        }
                    }
                    Class_LogMessage.WriteLog("SaredMemory-TRAS-step2");
                    if (!sMB.SystemInfor(101, 0).IndexOf("X99").Equals(-1))
                    {
                        // X99 path: the starting and blank-reading default is Count-28. For
                        // example, Count 40 gives 12. A Count under 28 wraps to a large uint.
                        gpSharedBlock.TRAS.dwData = (uint)(csDDRItem.Count - 28);
                        string str2 = sMB.GetTimingValue(7, (int)gpSharedBlock.Channel.SrcAlldata[0] - 6 + 1);
                    
                        for (num = 0; num < csDDRItem.Count; num++)
                        {
                            if (string.IsNullOrWhiteSpace(str2))
                                gpSharedBlock.TRAS.dwData = (uint)(csDDRItem.Count - 28);
                            else
                            {
                                if ((int)StringToDouble(str2) == (int)StringToDouble(csDDRItem[num]))
                                    gpSharedBlock.TRAS.dwData = (uint)num;
                            }
                        }
                        Class_LogMessage.WriteLog("SaredMemory-TRAS-step3");
                        gpSharedBlock.TRAS.dwCurrentData = gpSharedBlock.TRAS.dwData;
                    }
                    else if (gpSharedBlock.Channel.SrcAlldata[0] < 6f)
                    {
                        int num2 = 0;
                        int shift = (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") || MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD")) ? 1 : 0;
                        for (num = 0; num < csDDRItem.Count; num++)
                        {
                            if (Class_MSIBIOSDataService.GetTimingValue("tRAS", str, ref oversea, 1) == (int)Convert.ToDouble(gpSharedBlock.TRAS.SrcAlldata[num + shift]))
                            {
                                num2 = num + shift;
                            }
                            if (sMB.GetTimingValue(7, 1) == csDDRItem[num])
                                gpSharedBlock.TRAS.dwCurrentData = (uint)(num + shift);
                        }
                        gpSharedBlock.TRAS.dwData = (uint)num2;
                    }
                    else
                    {
                        string item;
                        string str2;
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
                        {
                            item = sMB.GetSetTimingValue(7, index1, false);
                            str2 = sMB.GetTimingValue(7, index1);
                            num = 0;
                            while (num < csDDRItem.Count)
                            {
                                if ((int)StringToDouble(item) == (int)StringToDouble(csDDRItem[num]))
                                {
                                    gpSharedBlock.TRAS.dwCurrentData = (uint)(num + 1);
                                    break;
                                }
                                ++num;
                            }
                            num = 0;
                            while (num < csDDRItem.Count)
                            {
                                if ((int)StringToDouble(str2) == (int)StringToDouble(csDDRItem[num]))
                                {
                                    gpSharedBlock.TRAS.dwData = (uint)(num + 1);
                                    break;
                                }
                                ++num;
                            }
                            Class_LogMessage.WriteLog("SaredMemory-TRAS-step4");
                        }
                        else if (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") || MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD"))
                        {
                            item = sMB.GetSetTimingValue(7, ((int)gpSharedBlock.Channel.SrcAlldata[0] == 7) ? 1 : 0, MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD"));
                            str2 = sMB.GetTimingValue(7, ((int)gpSharedBlock.Channel.SrcAlldata[0] == 7) ? 1 : 0);
                            num = 0;
                            while (num < csDDRItem.Count)
                            {
                                if ((int)StringToDouble(item) == (int)StringToDouble(csDDRItem[num]))
                                {
                                    gpSharedBlock.TRAS.dwCurrentData = (uint)(num + 1);
                                    break;
                                }
                                ++num;
                            }
                            
                            num = 0;
                            while (num < csDDRItem.Count)
                            {
                                if ((int)StringToDouble(str2) == (int)StringToDouble(csDDRItem[num]))
                                {
                                    gpSharedBlock.TRAS.dwData = (uint)(num + 1);
                                    break;
                                }
                                ++num;
                            }
                            Class_LogMessage.WriteLog("SaredMemory-TRAS-step4");
                        }
                        else
                        {
                            str2 = sMB.GetTimingValue(7, ((int)gpSharedBlock.Channel.SrcAlldata[0] == 7) ? 1 : 0);
                            for (num = 0; num < csDDRItem.Count; num++)
                            {
                                if (string.IsNullOrWhiteSpace(str2))
                                    gpSharedBlock.TRAS.dwData = (uint)(csDDRItem.Count - 28);
                                else
                                {
                                    if ((int)StringToDouble(str2) == (int)StringToDouble(csDDRItem[num]))
                                        gpSharedBlock.TRAS.dwData = (uint)num;
                                }
                            }
                            gpSharedBlock.TRAS.dwCurrentData = gpSharedBlock.TRAS.dwData;
                        }
                    }
                    Class_LogMessage.WriteLog("SaredMemory-TRAS-step5");
                    if (sMB.SystemInfor(100, 0).IndexOf("AMD").Equals(-1) || (MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD") && AMDSpecial.CheckAODInstall()))
                        gpSharedBlock.TRAS.dwGroup = 3U;
                    gpSharedBlock.TRAS.dwID = 40U;
                    // Default index: 0 for SkyLake or an AMD sNBVender. Count-13 for CPU_Name
                    // exactly "HasWell". Count-28 for other "HasWell" names. Count-13 otherwise.
                    if (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") || MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD"))
                        gpSharedBlock.TRAS.dwDefault = 0U;
                    else if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell"))
                        gpSharedBlock.TRAS.dwDefault = (uint)(csDDRItem.Count - 13);
                    else if (MOTHERBOARD_VARIABLE.CPU_Name.Contains("HasWell"))
                        gpSharedBlock.TRAS.dwDefault = (uint)(csDDRItem.Count - 28);
                    else
                        gpSharedBlock.TRAS.dwDefault = (uint)(csDDRItem.Count - 1 - 12);
                }





                csDDRItem.Clear();
                bDIMM.Clear();
                Class_MSIDDRService.GetRange(16, ref csDDRItem, ref bDIMM);

                // TWCL is cleared to group 0 and skipped when SystemInfor(100, 0) contains "AMD"
                // or SystemInfor(101, 0) contains "X99". It never uses the shifted layout.
                if (!sMB.SystemInfor(100, 0).IndexOf("AMD").Equals(-1) || !sMB.SystemInfor(101, 0).IndexOf("X99").Equals(-1))
                    gpSharedBlock.TWCL.dwGroup = 0U;
                else if (csDDRItem.Count > 0)
                {
                    gpSharedBlock.TWCL.szSrcName = "TWCL";
                    gpSharedBlock.TWCL.dwMinLimit = 0U;
                    gpSharedBlock.TWCL.dwMaxLimit = (uint)(csDDRItem.Count - 1);
                    gpSharedBlock.TWCL.szSrcUnits = "";
                    gpSharedBlock.TWCL.szRecommendedFormat = "%.0f";
                    Class_LogMessage.WriteLog("SaredMemory-TWCL-step1");

                    gpSharedBlock.TWCL.SrcAlldata = new float[2080];
                    if (sMB.SystemInfor(100, 0).IndexOf("AMD").Equals(-1))
                    {
                       
                        for (num = 0; num < csDDRItem.Count; num++)
                        {
                            if (csDDRItem[num].Equals("Auto"))
                                gpSharedBlock.TWCL.SrcAlldata[num] = 0.0f;
                            else if (csDDRItem[num].Contains("T"))
                            {
                                string str2 = csDDRItem[num].Replace("T", "");
                                gpSharedBlock.TWCL.SrcAlldata[num] = (float)StringToDouble(str2);
                            }
                            else
                                gpSharedBlock.TWCL.SrcAlldata[num] = (float)StringToDouble(csDDRItem[num]);
                        }
                        Class_LogMessage.WriteLog("SaredMemory-TWCL-step2");
                        if (!sMB.SystemInfor(101, 0).IndexOf("X99").Equals(-1))
                        {
                            gpSharedBlock.TWCL.dwData = (uint)(csDDRItem.Count - 1 - 4);
                            string str2 = sMB.GetTimingValue(16, (int)gpSharedBlock.Channel.SrcAlldata[0] - 6 + 1);
                        
                            for (num = 0; num < csDDRItem.Count; num++)
                            {
                                if (string.IsNullOrWhiteSpace(str2))
                                    gpSharedBlock.TWCL.dwData = (uint)(csDDRItem.Count - 8);
                                else
                                {
                                    if ((int)StringToDouble(str2) == (int)StringToDouble(csDDRItem[num]))
                                        gpSharedBlock.TWCL.dwData = (uint)num;
                                }
                            }
                            Class_LogMessage.WriteLog("SaredMemory-TWCL-step3");
                            gpSharedBlock.TWCL.dwCurrentData = gpSharedBlock.TWCL.dwData;
                        }
                        else if (gpSharedBlock.Channel.SrcAlldata[0] < 6f)
                        {
                            int num2 = 0;
                            for (num = 0; num < csDDRItem.Count; num++)
                            {
                                if (Class_MSIBIOSDataService.GetTimingValue("tWCL", str, ref oversea, 1) == (int)Convert.ToDouble(gpSharedBlock.TWCL.SrcAlldata[num]))
                                {
                                    num2 = num;
                                }
                                if (sMB.GetTimingValue(16, 1) == csDDRItem[num])
                                    gpSharedBlock.TWCL.dwCurrentData = (uint)num;
                            }
                            gpSharedBlock.TWCL.dwData = (uint)num2;
                        }
                        else
                        {
                            // A blank reading sets dwData to Count-8. Otherwise the last index
                            // with an equal truncated value wins, and dwCurrentData mirrors it.
                            string str2 = sMB.GetTimingValue(16, ((int)gpSharedBlock.Channel.SrcAlldata[0] == 7) ? 1 : 0);
                            for (num = 0; num < csDDRItem.Count; num++)
                            {
                                if (string.IsNullOrWhiteSpace(str2))
                                {
                                    gpSharedBlock.TWCL.dwData = (uint)(csDDRItem.Count - 8);
                                }
                                else
                                {
                                    if ((int)StringToDouble(str2) == (int)StringToDouble(csDDRItem[num]))
                                        gpSharedBlock.TWCL.dwData = (uint)num;
                                }
                            }
                            gpSharedBlock.TWCL.dwCurrentData = gpSharedBlock.TWCL.dwData;
                        }
                    }
                    Class_LogMessage.WriteLog("SaredMemory-TWCL-step4");
                    // TWCL is shown in group 3 only on the two X79 names or when CPU_Name is
                    // exactly "HasWell".
                    if (sMB.SystemInfor(101, 0) == "Intel X79 Express" || sMB.SystemInfor(101, 0) == "X79" || MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell"))
                        gpSharedBlock.TWCL.dwGroup = 3U;
                    else
                        gpSharedBlock.TWCL.dwGroup = 0U;
                    gpSharedBlock.TWCL.dwID = 41U;
                    // Default index: 0 on X79, Count-8 for CPU_Name exactly "HasWell", Count-5
                    // otherwise. For example, Count 12 gives 4 on HasWell and 7 otherwise.
                    if (sMB.SystemInfor(101, 0) == "Intel X79 Express" || sMB.SystemInfor(101, 0) == "X79")
                        gpSharedBlock.TWCL.dwDefault = 0U;
                    else if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell"))
                        gpSharedBlock.TWCL.dwDefault = (uint)(csDDRItem.Count - 8);
                    else
                        gpSharedBlock.TWCL.dwDefault = (uint)(csDDRItem.Count - 1 - 4);
                    if (!sMB.SystemInfor(100, 0).IndexOf("AMD").Equals(-1))
                        gpSharedBlock.TWCL.dwGroup = 0U;
                }
                // Set only when every section has run without throwing.
                bCreateEnd = true;
            }
            catch (Exception ex)
            {
                // The exception is only logged. Fields filled before it keep their values, and
                // later sections stay as they were.
                Class_LogMessage.WriteLog(ex.ToString());
            }
            // Set whether or not an exception ended the sections early, so waiting code stops
            // waiting even when the data is incomplete.
            binit1end = true;
            bCreateDRAMTimingEnd = true;
        }
    }
}
