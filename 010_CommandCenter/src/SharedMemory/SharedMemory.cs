/*
 * Waits until a LocalMachine registry value named End reads "on", then fills the DRAM timing
 * entries of gpSharedBlock in fixed sections: Channel, Command Rate, TCL, TRCD, TRP, TRAS and
 * TWCL. Each section clears the shared csDDRItem and bDIMM lists, fetches that timing's items,
 * turns them into the float table SrcAlldata, and then picks two indexes into that table: dwData,
 * the value to apply, and dwCurrentData, the running value. The picks come from BIOS data, from
 * per-slot reads through sMB, or from both. Which way is used depends on the first Channel code,
 * the platform string from SystemInfor, CPU_Name, CPU_Real_Name and sNBVender. Each section
 * finishes by setting dwGroup, dwID and dwDefault. The completion flags at the end are the only
 * signal callers get.
 */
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
        /// on Channel.SrcAlldata[0] and on channelSection, so Channel must stay first. Any exception is logged
        /// and ends the method early; bCreateEnd is set only when every section has run, while
        /// binit1end and bCreateDRAMTimingEnd are always set.
        /// </summary>
        private void TD_INIT_DRAMTiming()
        {
            // The loop has no exit other than the registry value reading "on", so until then the
            // calling thread blocks here and none of the completion flags at the end of the method
            // gets set. Joining the current thread with a 500 ms timeout just waits out that
            // timeout, so the value is checked twice a second.
            while (true)
            {
                // string.Equals(string) is an ordinal, case-sensitive compare, so only the exact
                // text "on" ends the wait; "On" or "ON" keeps the loop polling.
                if (CRegistry.GetRegString("Software\\PELRAVEL\\MSIDDR_CC", "End", string.Empty, RegistryHive.LocalMachine, false).Equals("on"))
                {
                    break;
                }
                Thread.CurrentThread.Join(500);
            }
            try
            {
                // channelSection stays empty until it is built right after the Channel section;
                // every later BIOS-path lookup passes it as the section key. oversea is passed by
                // ref to each BIOS lookup, so whatever one call leaves in it is what the next call
                // receives.
                string channelSection = string.Empty;
                bool oversea = false;
                // csDDRItem and bDIMM are instance lists shared by every section. Each section
                // clears both before its own fetch, so no earlier section's items are left in the
                // list when the next fetch fills it. bDIMM is filled by each fetch but not read in
                // this method.
                this.csDDRItem.Clear();
                this.bDIMM.Clear();
                // Channel items come from sMB.GetTimingRange with index 0, while every later
                // section fetches through Class_MSIDDRService.GetRange with its own index.
                this.sMB.GetTimingRange(0, ref this.csDDRItem, ref this.bDIMM);
                int i;
                // With an empty list the whole Channel setup is skipped. The code after this block
                // still reads Channel.SrcAlldata[0] and dwData from whatever the block held
                // before. If that array is null, the indexing throws and the catch ends the
                // method.
                if (this.csDDRItem.Count > 0)
                {
                  
                    this.gpSharedBlock.Channel.szSrcName = "Channel";
                    this.gpSharedBlock.Channel.dwMinLimit = 0U;
                    // dwMaxLimit is the highest valid index into SrcAlldata. For example, three
                    // items give the range 0..2.
                    this.gpSharedBlock.Channel.dwMaxLimit = (uint)(this.csDDRItem.Count - 1);
                    this.gpSharedBlock.Channel.szRecommendedFormat = "%.0f";
                    // Each call allocates a new zero-filled array, so slots past the last item
                    // read 0. The Command Rate, TCL, TRCD, TRP and TRAS sections do the same for
                    // their own tables.
                    this.gpSharedBlock.Channel.SrcAlldata = new float[2080];
                    Class_LogMessage.WriteLog("SaredMemory-Channel-step1");

                    i = 0;
                    for (; i < this.csDDRItem.Count; ++i)
                    {
                        // Each item becomes a numeric channel code. On SkyLake-X or Cascade
                        // Lake-X, "1", "2" and "3" give 6, 7 and 8, and any other text gives 9, so
                        // this path only ever produces codes 6 to 9.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
                            this.gpSharedBlock.Channel.SrcAlldata[i] = (this.csDDRItem[i] == "1" ? 6 : (this.csDDRItem[i] == "2" ? 7 : (this.csDDRItem[i] == "3" ? 8 : 9)));
                        else if (this.sMB.SystemInfor(101, 0) == "X299")
                        {
                            if (MOTHERBOARD_VARIABLE.TwoDRAMVol)
                                this.gpSharedBlock.Channel.SrcAlldata[i] = this.csDDRItem[i] == "C" ? 8f : (this.csDDRItem[i] == "D" ? 9f : 5f);
                            else
                                this.gpSharedBlock.Channel.SrcAlldata[i] = this.csDDRItem[i] == "A" ? 6f : (this.csDDRItem[i] == "B" ? 7f : 5f);
                        }
                        else
                            this.gpSharedBlock.Channel.SrcAlldata[i] = (float)(this.csDDRItem[i] == "A" ? 6 : (this.csDDRItem[i] == "B" ? 7 : (this.csDDRItem[i] == "AB" ? 10 : (this.csDDRItem[i] == "All" ? 5 : this.StringToDouble(this.csDDRItem[i])))));
                    }
                    // The extra entry only exists when there are at least two items. It holds code
                    // 5 and is placed after the last item, and dwMaxLimit grows by one so it can
                    // be selected. Example: items "1" and "2" give [6, 7, 5] with dwMaxLimit 2. A
                    // single item gets no extra entry.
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
                    // channelSection depends on this.
                    this.gpSharedBlock.Channel.dwData = 0U;
                    this.gpSharedBlock.Channel.dwCurrentData = this.gpSharedBlock.Channel.dwData;
                    // dwGroup defaults to 3, and the AMD test below resets it to 0. dwID 35 tags
                    // this entry; the later sections use 36 to 41 in order.
                    this.gpSharedBlock.Channel.dwGroup = 3U;
                    this.gpSharedBlock.Channel.dwID = 35U;
                    this.gpSharedBlock.Channel.dwDefault = 0U;
                    // IndexOf returning anything other than -1 means SystemInfor(100, 0) contains
                    // "AMD". Every later section repeats this same test to decide its group or to
                    // skip its setup.
                    if (!this.sMB.SystemInfor(100, 0).IndexOf("AMD").Equals(-1))
                    {
                        this.gpSharedBlock.Channel.dwGroup = 0U;
                    }
                }
                // readSlot turns a channel code into a slot number: 6 becomes 1, 7 becomes 2, 8
                // becomes 3 and 9 becomes 4. Any other code passes through unchanged. Only the
                // SkyLake-X and Cascade Lake-X branches of later sections pass readSlot to sMB.
                int readSlot = (int)this.gpSharedBlock.Channel.SrcAlldata[0];
                switch (readSlot)
                {
                    case 6:
                        readSlot = 1;
                        break;
                    case 7:
                        readSlot = 2;
                        break;
                    case 8:
                        readSlot = 3;
                        break;
                    case 9:
                        readSlot = 4;
                        break;
                }
                // dwData is 0 at this point whenever the Channel block ran, so the key is built
                // from the first code. Example: a first item "0" gives "Channel 0 DRAM
                // Configuration", and "All" gives "Channel 5 DRAM Configuration".
                channelSection = string.Format("Channel {0} DRAM Configuration", (int)this.gpSharedBlock.Channel.SrcAlldata[(int)this.gpSharedBlock.Channel.dwData]);
                this.csDDRItem.Clear();
                this.bDIMM.Clear();
                // Index 1 fills the list with the Command Rate items. The same index is passed to
                // the sMB slot reads in this section.
                Class_MSIDDRService.GetRange(1, ref this.csDDRItem, ref this.bDIMM);
                // On AMD only dwGroup is cleared. The name, limits, table and indexes of
                // CommandRate keep whatever they held before this call.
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
                        // On a SkyLake CPU_Name, slot 0 is reserved with value 0 and each item
                        // moves up one slot, so Count items fill 1..Count and dwMaxLimit becomes
                        // Count. Example: items "1" and "2" give [0, 1, 2] with dwMaxLimit 2.
                        if (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake"))
                        {
                            this.gpSharedBlock.CommandRate.SrcAlldata[0] = 0.0f;
                            ++this.gpSharedBlock.CommandRate.dwMaxLimit;

                            i = 0;
                            for (; i < this.csDDRItem.Count; ++i)
                            {
                                this.gpSharedBlock.CommandRate.SrcAlldata[i + 1] =(float) this.StringToDouble(this.csDDRItem[i]);
                            }
                        }
                        else
                        {

                            // Without the reserved slot, items map in place. "Auto" gives 0, an
                            // item containing "T" has every T removed before parsing, so "2T"
                            // gives 2, and anything else is parsed as it stands. Example: ["Auto",
                            // "1T", "2T"] gives [0, 1, 2].
                            i = 0;
                            for (; i < this.csDDRItem.Count; ++i)
                            {
                                if (this.csDDRItem[i].Equals("Auto"))
                                    this.gpSharedBlock.CommandRate.SrcAlldata[i] = 0.0f;
                                else if (this.csDDRItem[i].Contains("T"))
                                {
                                    string digits = this.csDDRItem[i].Replace("T", "");
                                    this.gpSharedBlock.CommandRate.SrcAlldata[i] = (float)this.StringToDouble(digits);
                                }
                                else
                                    this.gpSharedBlock.CommandRate.SrcAlldata[i] = (float)this.StringToDouble(this.csDDRItem[i]);
                            }
                        }

                        Class_LogMessage.WriteLog("SaredMemory-Command Rate-step2");
                        // Channel codes below 6 take the BIOS-data path. dwData becomes the last
                        // index whose value equals the BIOS value for the channel key in channelSection, or 0
                        // when none matches, because the loop does not stop at the first hit.
                        // dwCurrentData is set only on an exact string match with
                        // GetTimingValue(1, 1). Without a match it keeps whatever it held before.
                        if (gpSharedBlock.Channel.SrcAlldata[0] < 6f)
                        {
                            int biosIndex = 0;
                            // shift makes the loop compare against the table as stored: with the
                            // reserved slot, item i sits at SrcAlldata[i + 1], and the chosen
                            // index must point there too.
                            int shift = MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") ? 1 : 0;
                            for (i = 0; i < csDDRItem.Count; i++)
                            {
                                // This compares the BIOS value directly against the float entry,
                                // whereas the later sections truncate the entry to int first.
                                // Example with shift 1 and items "1", "2": a BIOS value of 2
                                // matches at i = 1, because SrcAlldata[2] is 2, so biosIndex
                                // becomes 2.
                                if (Class_MSIBIOSDataService.GetTimingValue("Command Rate", channelSection, ref oversea, 1) == this.gpSharedBlock.CommandRate.SrcAlldata[i + shift])
                                {
                                    biosIndex = i + shift;
                                }
                                // This compares raw strings, not parsed values, so a read of "2"
                                // does not match an item "2T". The slot read is always 1 here,
                                // whatever the channel code.
                                if (sMB.GetTimingValue(1, 1) == csDDRItem[i])
                                    this.gpSharedBlock.CommandRate.dwCurrentData = (uint)(i + shift);
                            }
                            this.gpSharedBlock.CommandRate.dwData = (uint)biosIndex;
                        }
                        else
                        {
                            string item;
                            string timingValue;
                            // On SkyLake-X and Cascade Lake-X the slot read is readSlot.
                            // dwCurrentData follows GetSetTimingValue and dwData follows
                            // GetTimingValue. Both compare truncated integer values, take the
                            // first match, and add 1 to skip the reserved slot 0. When nothing
                            // matches, the field keeps its previous value.
                            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
                            {
                                // The read fills item, which drives dwCurrentData, and
                                // GetTimingValue fills timingValue, which drives dwData. Both read
                                // the slot derived from the first channel code, e.g. code 7 reads
                                // slot 2.
                                item = this.sMB.GetSetTimingValue(1, readSlot, false);
                                timingValue = this.sMB.GetTimingValue(1, readSlot);
                                i = 0;
                                while (i < this.csDDRItem.Count)
                                {
                                    // The (int) cast truncates toward zero, so parsed values of
                                    // 1.9 and 1 both become 1 and count as a match.
                                    if ((int)this.StringToDouble(item) == (int)this.StringToDouble(this.csDDRItem[i]))
                                    {
                                        // i + 1 points past the reserved slot 0. Example: a match
                                        // on the second item (i = 1) gives dwCurrentData 2, which
                                        // is the slot holding that item in SrcAlldata.
                                        this.gpSharedBlock.CommandRate.dwCurrentData = (uint)(i + 1);
                                        break;
                                    }
                                    ++i;
                                }
                                i = 0;
                                while (i < this.csDDRItem.Count)
                                {
                                    if ((int)this.StringToDouble(timingValue) == (int)this.StringToDouble(this.csDDRItem[i]))
                                    {
                                        this.gpSharedBlock.CommandRate.dwData = (uint)(i + 1);
                                        break;
                                    }
                                    ++i;
                                }
                                Class_LogMessage.WriteLog("SaredMemory-Command Rate-SkyLake-X");
                            }
                            else if (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake"))
                            {
                                // Outside SkyLake-X and Cascade Lake-X, the slot is 1 when the
                                // first channel code is 7 (item "B") and 0 for any other code;
                                // readSlot is not used.
                                item = this.sMB.GetSetTimingValue(1, ((int)this.gpSharedBlock.Channel.SrcAlldata[0] == 7) ? 1 : 0, false);
                                timingValue = this.sMB.GetTimingValue(1, ((int)this.gpSharedBlock.Channel.SrcAlldata[0] == 7) ? 1 : 0);
                                i = 0;
                                while (i < this.csDDRItem.Count)
                                {
                                    if ((int)this.StringToDouble(item) == (int)this.StringToDouble(this.csDDRItem[i]))
                                    {
                                        this.gpSharedBlock.CommandRate.dwCurrentData = (uint)(i + 1);
                                        break;
                                    }
                                    ++i;
                                }
                                i = 0;
                                while (i < this.csDDRItem.Count)
                                {
                                    if ((int)this.StringToDouble(timingValue) == (int)this.StringToDouble(this.csDDRItem[i]))
                                    {
                                        this.gpSharedBlock.CommandRate.dwData = (uint)(i + 1);
                                        break;
                                    }
                                    ++i;
                                }
                                Class_LogMessage.WriteLog("SaredMemory-Command Rate-step3");
                            }
                            else
                            {
                                // No reserved slot on this path, so dwData is a raw item index. A
                                // blank read sets dwData to 0 on every pass. Otherwise the loop
                                // does not break, so the last matching item wins, and with no
                                // match dwData keeps its earlier value. dwCurrentData is then
                                // copied from it.
                                timingValue = this.sMB.GetTimingValue(1, ((int)this.gpSharedBlock.Channel.SrcAlldata[0] == 7) ? 1 : 0);
                                for (i = 0; i < this.csDDRItem.Count; ++i)
                                {
                                    if (string.IsNullOrWhiteSpace(timingValue))
                                    {
                                        this.gpSharedBlock.CommandRate.dwData = 0U;
                                    }
                                    else
                                    {
                                        if ((int)this.StringToDouble(timingValue) == (int)this.StringToDouble(this.csDDRItem[i]))
                                            this.gpSharedBlock.CommandRate.dwData = (uint)i;
                                    }
                                }
                                Class_LogMessage.WriteLog("SaredMemory-Command Rate-step4");
                                this.gpSharedBlock.CommandRate.dwCurrentData = this.gpSharedBlock.CommandRate.dwData;
                            }
                        }
                    }
                    Class_LogMessage.WriteLog("SaredMemory-Command Rate-step5");
                    // Group 3 only for a SkyLake CPU_Name; every other non-AMD CPU gets group 0
                    // for Command Rate.
                    if (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake"))
                        this.gpSharedBlock.CommandRate.dwGroup = 3U;
                    else
                        this.gpSharedBlock.CommandRate.dwGroup = 0U;
                    this.gpSharedBlock.CommandRate.dwID = 36U;
                    this.gpSharedBlock.CommandRate.dwDefault = 0U;
                }





                csDDRItem.Clear();
                bDIMM.Clear();
                // Index 2 fills the list with the TCL items. TCL, TRCD, TRP and TRAS follow the
                // same outline: group check, table build, X99 path, BIOS path, per-slot path, then
                // group, ID and default.
                Class_MSIDDRService.GetRange(2, ref csDDRItem, ref bDIMM);

                if (csDDRItem.Count > 0)
                {
                    // On an AMD platform string the group is cleared unless sNBVender is "AMD" and
                    // CheckAODInstall returns true. The rest of the section still runs and fills
                    // the entry either way.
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
                    // SkyLake names and AMD vendors get the reserved slot 0 with items at 1..Count
                    // and one extra step of dwMaxLimit, as in the SkyLake Command Rate table.
                    if (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") || MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD"))
                    {
                        gpSharedBlock.TCL.SrcAlldata[0] = 0.0f;
                        ++gpSharedBlock.TCL.dwMaxLimit;
                      
                        for (i = 0; i < csDDRItem.Count; i++)
                        {
                            gpSharedBlock.TCL.SrcAlldata[i + 1] = (float)StringToDouble(csDDRItem[i]);
                        }
                    }
                    else
                    {
                      
                        for (i = 0; i < csDDRItem.Count; i++)
                        {
                            if (csDDRItem[i].Equals("Auto"))
                                gpSharedBlock.TCL.SrcAlldata[i] = 0.0f;
                            else if (csDDRItem[i].Contains("T"))
                            {
                                string digits = csDDRItem[i].Replace("T", "");
                                gpSharedBlock.TCL.SrcAlldata[i] = (float)StringToDouble(digits);
                            }
                            else
                                gpSharedBlock.TCL.SrcAlldata[i] = (float)StringToDouble(csDDRItem[i]);
                        }
                    }
                    Class_LogMessage.WriteLog("SaredMemory-TCL-step2");
                    // The X99 test on SystemInfor(101, 0) takes precedence, so on X99 the channel
                    // code never selects the BIOS path for TCL.
                    if (!sMB.SystemInfor(101, 0).IndexOf("X99").Equals(-1))
                    {
                        gpSharedBlock.TCL.dwData = (uint)(csDDRItem.Count - 1);
                        // The slot is the channel code minus 5: code 6 reads slot 1, code 7 slot 2
                        // and code 9 slot 4, matching readSlot for those codes. dwData starts at
                        // the last index, a blank read keeps it there, and otherwise the last item
                        // whose truncated value matches wins.
                        var timingValue = sMB.GetTimingValue(2, (int)gpSharedBlock.Channel.SrcAlldata[0] - 6 + 1);
                    
                        for (i = 0; i < csDDRItem.Count; i++)
                        {
                            if (string.IsNullOrWhiteSpace(timingValue))
                                gpSharedBlock.TCL.dwData = (uint)(csDDRItem.Count - 1);
                            else
                            {
                                if ((int)StringToDouble(timingValue) == (int)StringToDouble(csDDRItem[i]))
                                    gpSharedBlock.TCL.dwData = (uint)i;
                            }
                        }
                        Class_LogMessage.WriteLog("SaredMemory-TCL-step3");
                        gpSharedBlock.TCL.dwCurrentData = gpSharedBlock.TCL.dwData;
                    }
                    else if (gpSharedBlock.Channel.SrcAlldata[0] < 6f)
                    {
                        int biosIndex = 0;
                        // shift is 1 exactly when the table was built with the reserved slot, so
                        // the BIOS value is compared with the entry that item i actually occupies.
                        int shift = (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") || MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD")) ? 1 : 0;
                        for (i = 0; i < csDDRItem.Count; i++)
                        {
                            // The "tCL" value under channelSection is compared with the table
                            // entry truncated to int, e.g. 15.0 becomes 15. Without a loop break
                            // the last match wins, and with no match dwData ends at 0.
                            if (Class_MSIBIOSDataService.GetTimingValue("tCL", channelSection, ref oversea, 1) == (int)Convert.ToDouble(gpSharedBlock.TCL.SrcAlldata[i + shift]))
                            {
                                biosIndex = i + shift;
                            }
                            // This is the same raw-string compare on slot 1 as in Command Rate,
                            // shifted by one when the table has the reserved slot.
                            if (sMB.GetTimingValue(2, 1) == csDDRItem[i])
                                gpSharedBlock.TCL.dwCurrentData = (uint)(i + shift);
                        }
                        gpSharedBlock.TCL.dwData = (uint)biosIndex;
                    }
                    else
                    {
                        string item;
                        string timingValue;
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
                        {
                            // The SkyLake-X branch passes false as the third argument for TCL,
                            // while the SkyLake/AMD branch below passes true on AMD vendors.
                            item = sMB.GetSetTimingValue(2, readSlot, false);
                            timingValue = sMB.GetTimingValue(2, readSlot);

                            i = 0;
                            while (i < csDDRItem.Count)
                            {
                                if ((int)StringToDouble(item) == (int)StringToDouble(csDDRItem[i]))
                                {
                                    gpSharedBlock.TCL.dwCurrentData = (uint)(i + 1);
                                    break;
                                }
                                ++i;
                            }

                            i = 0;
                            while (i < csDDRItem.Count)
                            {
                                if ((int)StringToDouble(timingValue) == (int)StringToDouble(csDDRItem[i]))
                                {
                                    gpSharedBlock.TCL.dwData = (uint)(i + 1);
                                    break;
                                }
                                ++i;
                            }
                            Class_LogMessage.WriteLog("SaredMemory-TCL-SkyLake-X");
                        }
                        else if (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") || MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD"))
                        {
                            // The slot is 1 for channel code 7 and 0 otherwise. The third argument
                            // is true only when sNBVender is "AMD".
                            item = sMB.GetSetTimingValue(2, ((int)gpSharedBlock.Channel.SrcAlldata[0] == 7) ? 1 : 0, MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD"));
                            timingValue = sMB.GetTimingValue(2, ((int)gpSharedBlock.Channel.SrcAlldata[0] == 7) ? 1 : 0);

                            i = 0;
                            while (i < csDDRItem.Count)
                            {
                                if ((int)StringToDouble(item) == (int)StringToDouble(csDDRItem[i]))
                                {
                                    gpSharedBlock.TCL.dwCurrentData = (uint)(i + 1);
                                    break;
                                }
                                ++i;
                            }

                            i = 0;
                            while (i < csDDRItem.Count)
                            {
                                if ((int)StringToDouble(timingValue) == (int)StringToDouble(csDDRItem[i]))
                                {
                                    gpSharedBlock.TCL.dwData = (uint)(i + 1);
                                    break;
                                }
                                ++i;
                            }
                            Class_LogMessage.WriteLog("SaredMemory-TCL-step4");
                        }
                        else
                        {
                            // Without a reserved slot, a blank read sets dwData to the last index
                            // on every pass; otherwise the last matching item wins and
                            // dwCurrentData copies dwData.
                            timingValue = sMB.GetTimingValue(2, (int)gpSharedBlock.Channel.SrcAlldata[0] == 7 ? 1 : 0);
                            for (i = 0; i < csDDRItem.Count; i++)
                            {
                                if (string.IsNullOrWhiteSpace(timingValue))
                                    gpSharedBlock.TCL.dwData = (uint)(csDDRItem.Count - 1);
                                else
                                {
                                    if ((int)StringToDouble(timingValue) == (int)StringToDouble(csDDRItem[i]))
                                        gpSharedBlock.TCL.dwData = (uint)i;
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
                    // Example with 20 items: SkyLake or an AMD vendor gives 0, the reserved slot.
                    // A CPU_Name exactly equal to "HasWell" gives 15. A name that contains
                    // "HasWell" but is not equal to it gives 19. Every other name gives 15.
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
                // Index 3 fills the list with the TRCD items.
                Class_MSIDDRService.GetRange(3, ref csDDRItem, ref bDIMM);
                // On an AMD vendor, index 4 is fetched with no Clear in between, so any items that
                // index 3 left in the list are still there when index 4 is fetched. Count and
                // every index below then cover both fetches.
                if (MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD"))
                    Class_MSIDDRService.GetRange(4, ref csDDRItem, ref bDIMM);
                if (csDDRItem.Count > 0)
                {
                    // The group rule is the same as for TCL: an AMD platform string clears it
                    // unless the vendor is AMD and CheckAODInstall returns true.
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

                        for (i = 0; i < csDDRItem.Count; i++)
                        {
                            gpSharedBlock.TRCD.SrcAlldata[i + 1] = (float)StringToDouble(csDDRItem[i]);
                        }
                    }
                    else
                    {
                        for (i = 0; i < csDDRItem.Count; i++)
                        {
                            if (csDDRItem[i].Equals("Auto"))
                                gpSharedBlock.TRCD.SrcAlldata[i] = 0.0f;
                            else if (csDDRItem[i].Contains("T"))
                            {
                                string digits = csDDRItem[i].Replace("T", "");
                                gpSharedBlock.TRCD.SrcAlldata[i] = (float)StringToDouble(digits);
                            }
                            else
                                gpSharedBlock.TRCD.SrcAlldata[i] = (float)StringToDouble(csDDRItem[i]);
                        }
                    }
                    Class_LogMessage.WriteLog("SaredMemory-TRCD-step2");
                    if (!sMB.SystemInfor(101, 0).IndexOf("X99").Equals(-1))
                    {
                        // The TRCD, TRP and TRAS X99 branches use fixed offsets from the end as
                        // their starting index and as their fallback for a blank read. Example: 30
                        // items give a TRCD start of 13.
                        gpSharedBlock.TRCD.dwData = (uint)(csDDRItem.Count - 17);
                        string timingValue = sMB.GetTimingValue(3, (int)gpSharedBlock.Channel.SrcAlldata[0] - 6 + 1);

                        for (i = 0; i < csDDRItem.Count; i++)
                        {
                            if (string.IsNullOrWhiteSpace(timingValue))
                                gpSharedBlock.TRCD.dwData = (uint)(csDDRItem.Count - 17);
                            else
                            {
                                if ((int)StringToDouble(timingValue) == (int)StringToDouble(csDDRItem[i]))
                                    gpSharedBlock.TRCD.dwData = (uint)i;
                            }
                        }
                        Class_LogMessage.WriteLog("SaredMemory-TRCD-step3");
                        gpSharedBlock.TRCD.dwCurrentData = gpSharedBlock.TRCD.dwData;
                    }
                    else if (gpSharedBlock.Channel.SrcAlldata[0] < 6f)
                    {
                        // This BIOS path looks up "tRCD" under channelSection, with the same shift
                        // and truncating compare as TCL, and reads slot 1 for dwCurrentData.
                        int biosIndex = 0;
                        int shift = (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") || MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD")) ? 1 : 0;
                        for (i = 0; i < csDDRItem.Count; i++)
                        {
                            if (Class_MSIBIOSDataService.GetTimingValue("tRCD", channelSection, ref oversea, 1) == (int)Convert.ToDouble(gpSharedBlock.TRCD.SrcAlldata[i + shift]))
                            {
                                biosIndex = i + shift;
                            }
                            if (sMB.GetTimingValue(3, 1) == csDDRItem[i])
                                gpSharedBlock.TRCD.dwCurrentData = (uint)(i + shift);
                        }
                        gpSharedBlock.TRCD.dwData = (uint)biosIndex;
                    }
                    else
                    {
                        string item;
                        string timingValue;
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
                        {
                            item = sMB.GetSetTimingValue(3, readSlot, false);
                            timingValue = sMB.GetTimingValue(3, readSlot);
                            //AMD特殊
                            if (MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD"))
                            {
                                // On an AMD vendor both values are re-read from index 4, slot 0,
                                // with the third argument true. This replaces the index-3 reads
                                // just made, so the slot chosen above has no effect there.
                                item = sMB.GetSetTimingValue(4, 0, true);
                                timingValue = sMB.GetTimingValue(4, 0);
                            }
                            i = 0;
                            while (i < csDDRItem.Count)
                            {
                                if ((int)StringToDouble(item) == (int)StringToDouble(csDDRItem[i]))
                                {
                                    gpSharedBlock.TRCD.dwCurrentData = (uint)(i + 1);
                                    break;
                                }
                                ++i;
                            }

                            i = 0;
                            while (i < csDDRItem.Count)
                            {
                                if ((int)StringToDouble(timingValue) == (int)StringToDouble(csDDRItem[i]))
                                {
                                    gpSharedBlock.TRCD.dwData = (uint)(i + 1);
                                    break;
                                }
                                ++i;
                            }
                            Class_LogMessage.WriteLog("SaredMemory-TRCD-SkyLake-X");
                        }
                        else if (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") || MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD"))
                        {
                            // Unlike the TCL and TRP branches, the index-3 read here always passes
                            // false; the AMD override below supplies the true read for AMD
                            // vendors.
                            item = sMB.GetSetTimingValue(3, ((int)gpSharedBlock.Channel.SrcAlldata[0] == 7) ? 1 : 0, false);
                            timingValue = sMB.GetTimingValue(3, (int)gpSharedBlock.Channel.SrcAlldata[0] == 7 ? 1 : 0);
                            //AMD特殊
                            if (MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD"))
                            {
                                item = sMB.GetSetTimingValue(4, 0, true);
                                timingValue = sMB.GetTimingValue(4, 0);
                            }
                            i = 0;
                            while (i < csDDRItem.Count)
                            {
                                if ((int)StringToDouble(item) == (int)StringToDouble(csDDRItem[i]))
                                {
                                    gpSharedBlock.TRCD.dwCurrentData = (uint)(i + 1);
                                    break;
                                }
                                ++i;
                            }

                            i = 0;
                            while (i < csDDRItem.Count)
                            {
                                if ((int)StringToDouble(timingValue) == (int)StringToDouble(csDDRItem[i]))
                                {
                                    gpSharedBlock.TRCD.dwData = (uint)(i + 1);
                                    break;
                                }
                                ++i;
                            }
                            Class_LogMessage.WriteLog("SaredMemory-TRCD-step4");
                        }
                        else
                        {
                            // A blank read sets dwData to Count - 17 on every pass; otherwise the
                            // last matching item wins. dwCurrentData copies the result.
                            timingValue = sMB.GetTimingValue(3, (int)gpSharedBlock.Channel.SrcAlldata[0] == 7 ? 1 : 0);
                            for (i = 0; i < csDDRItem.Count; i++)
                            {
                                if (string.IsNullOrWhiteSpace(timingValue))
                                    gpSharedBlock.TRCD.dwData = (uint)(csDDRItem.Count - 17);
                                else
                                {
                                    if ((int)StringToDouble(timingValue) == (int)StringToDouble(csDDRItem[i]))
                                        gpSharedBlock.TRCD.dwData = (uint)i;
                                }
                            }
                            gpSharedBlock.TRCD.dwCurrentData = gpSharedBlock.TRCD.dwData;
                        }
                    }
                    Class_LogMessage.WriteLog("SaredMemory-TRCD-step5");
                    if (sMB.SystemInfor(100, 0).IndexOf("AMD").Equals(-1) || (MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD") && AMDSpecial.CheckAODInstall()))
                        gpSharedBlock.TRCD.dwGroup = 3U;
                    gpSharedBlock.TRCD.dwID = 38U;
                    // Example with 30 items: SkyLake or an AMD vendor gives 0. A CPU_Name exactly
                    // "HasWell" gives 25. A name only containing "HasWell" gives 13. Every other
                    // name gives 25.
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
                // Index 6 fills the list with the TRP items. Apart from the lookup key "tRP" and
                // dwID 39, the flow matches the TRCD section without the index-4 fetch.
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
                     
                        for (i = 0; i < csDDRItem.Count; i++)
                        {
                            gpSharedBlock.TRP.SrcAlldata[i + 1] = (float)StringToDouble(csDDRItem[i]);
                        }
                    }
                    else
                    {
                      
                        for (i = 0; i < csDDRItem.Count; i++)
                        {
                            if (csDDRItem[i].Equals("Auto"))
                                gpSharedBlock.TRP.SrcAlldata[i] = 0.0f;
                            else if (csDDRItem[i].Contains("T"))
                            {
                                string digits = csDDRItem[i].Replace("T", "");
                                gpSharedBlock.TRP.SrcAlldata[i] = (float)StringToDouble(digits);
                            }
                            else
                                gpSharedBlock.TRP.SrcAlldata[i] = (float)StringToDouble(csDDRItem[i]);
                        }
                    }
                    Class_LogMessage.WriteLog("SaredMemory-TRP-step2");
                    if (!sMB.SystemInfor(101, 0).IndexOf("X99").Equals(-1))
                    {
                        // On X99, dwData starts at Count - 17, e.g. 13 for 30 items, and is read
                        // from the slot given by the channel code minus 5.
                        gpSharedBlock.TRP.dwData = (uint)(csDDRItem.Count - 17);
                        string timingValue = sMB.GetTimingValue(6, (int)gpSharedBlock.Channel.SrcAlldata[0] - 6 + 1);
                     
                        for (i = 0; i < csDDRItem.Count; i++)
                        {
                            if (string.IsNullOrWhiteSpace(timingValue))
                                gpSharedBlock.TRP.dwData = (uint)(csDDRItem.Count - 17);
                            else
                            {
                                if ((int)StringToDouble(timingValue) == (int)StringToDouble(csDDRItem[i]))
                                    gpSharedBlock.TRP.dwData = (uint)i;
                            }
                        }
                        Class_LogMessage.WriteLog("SaredMemory-TRP-step3");
                        gpSharedBlock.TRP.dwCurrentData = gpSharedBlock.TRP.dwData;
                    }
                    else if (gpSharedBlock.Channel.SrcAlldata[0] < 6f)
                    {
                        int biosIndex = 0;
                        int shift = (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") || MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD")) ? 1 : 0;
                        for (i = 0; i < csDDRItem.Count; i++)
                        {
                            // The "tRP" BIOS value is matched against the truncated entry at i +
                            // shift; the last match wins, and with no match dwData is 0.
                            if (Class_MSIBIOSDataService.GetTimingValue("tRP", channelSection, ref oversea, 1) == (int)Convert.ToDouble(gpSharedBlock.TRP.SrcAlldata[i + shift]))
                            {
                                biosIndex = i + shift;
                            }
                            if (sMB.GetTimingValue(6, 1) == csDDRItem[i])
                                gpSharedBlock.TRP.dwCurrentData = (uint)(i + shift);
                        }
                        gpSharedBlock.TRP.dwData = (uint)biosIndex;
                    }
                    else
                    {
                        string item;
                        string timingValue;
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
                        {
                            item = sMB.GetSetTimingValue(6, readSlot, false);
                            timingValue = sMB.GetTimingValue(6, readSlot);

                            i = 0;
                            while (i < csDDRItem.Count)
                            {
                                if ((int)StringToDouble(item) == (int)StringToDouble(csDDRItem[i]))
                                {
                                    gpSharedBlock.TRP.dwCurrentData = (uint)(i + 1);
                                    break;
                                }
                                ++i;
                            }

                            i = 0;
                            while (i < csDDRItem.Count)
                            {
                                if ((int)StringToDouble(timingValue) == (int)StringToDouble(csDDRItem[i]))
                                {
                                    gpSharedBlock.TRP.dwData = (uint)(i + 1);
                                    break;
                                }
                                ++i;
                            }
                            Class_LogMessage.WriteLog("SaredMemory-TRP-step4");
                        }
                        else if (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") || MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD"))
                        {
                            // Like TCL, the third argument is true only for an AMD vendor, and the
                            // slot is 1 only for channel code 7.
                            item = sMB.GetSetTimingValue(6, ((int)gpSharedBlock.Channel.SrcAlldata[0] == 7) ? 1 : 0, MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD"));
                            timingValue = sMB.GetTimingValue(6, ((int)gpSharedBlock.Channel.SrcAlldata[0] == 7) ? 1 : 0);

                            i = 0;
                            while (i < csDDRItem.Count)
                            {
                                if ((int)StringToDouble(item) == (int)StringToDouble(csDDRItem[i]))
                                {
                                    gpSharedBlock.TRP.dwCurrentData = (uint)(i + 1);
                                    break;
                                }
                                ++i;
                            }

                            i = 0;
                            while (i < csDDRItem.Count)
                            {
                                if ((int)StringToDouble(timingValue) == (int)StringToDouble(csDDRItem[i]))
                                {
                                    gpSharedBlock.TRP.dwData = (uint)(i + 1);
                                    break;
                                }
                                ++i;
                            }
                            Class_LogMessage.WriteLog("SaredMemory-TRP-step4");
                        }
                        else
                        {
                            timingValue = sMB.GetTimingValue(6, (int)gpSharedBlock.Channel.SrcAlldata[0] == 7 ? 1 : 0);
                            for (i = 0; i < csDDRItem.Count; i++)
                            {
                                if (string.IsNullOrWhiteSpace(timingValue))
                                    gpSharedBlock.TRP.dwData = (uint)(csDDRItem.Count - 17);
                                else
                                {
                                    if ((int)StringToDouble(timingValue) == (int)StringToDouble(csDDRItem[i]))
                                        gpSharedBlock.TRP.dwData = (uint)i;
                                }
                            }
                            gpSharedBlock.TRP.dwCurrentData = gpSharedBlock.TRP.dwData;
                        }
                    }
                    Class_LogMessage.WriteLog("SaredMemory-TRP-step5");
                    if (sMB.SystemInfor(100, 0).IndexOf("AMD").Equals(-1) || (MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD") && AMDSpecial.CheckAODInstall()))
                        gpSharedBlock.TRP.dwGroup = 3U;
                    gpSharedBlock.TRP.dwID = 39U;
                    // TRP uses the same default offsets as TRCD: 0, Count - 5, Count - 17 or Count
                    // - 5, chosen in that order of tests.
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
                // Index 7 fills the list with the TRAS items. The flow matches TRP, with a larger
                // offset from the end, 28, for the X99 start and the blank-read fallback.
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
                       
                        for (i = 0; i < csDDRItem.Count; i++)
                        {
                            gpSharedBlock.TRAS.SrcAlldata[i + 1] = (float)StringToDouble(csDDRItem[i]);
                        }
                    }
                    else
                    {
                     
                        for (i = 0; i < csDDRItem.Count; i++)
                        {
                            if (csDDRItem[i].Equals("Auto"))
                                gpSharedBlock.TRAS.SrcAlldata[i] = 0.0f;
                            else if (csDDRItem[i].Contains("T"))
                            {
                                string digits = csDDRItem[i].Replace("T", "");
                                gpSharedBlock.TRAS.SrcAlldata[i] = (float)StringToDouble(digits);
                            }
                            else
                                gpSharedBlock.TRAS.SrcAlldata[i] = (float)StringToDouble(csDDRItem[i]);
                        }
                    }
                    Class_LogMessage.WriteLog("SaredMemory-TRAS-step2");
                    if (!sMB.SystemInfor(101, 0).IndexOf("X99").Equals(-1))
                    {
                        // Example: 40 items give a starting dwData of 12 on X99. The slot read is
                        // again the channel code minus 5.
                        gpSharedBlock.TRAS.dwData = (uint)(csDDRItem.Count - 28);
                        string timingValue = sMB.GetTimingValue(7, (int)gpSharedBlock.Channel.SrcAlldata[0] - 6 + 1);
                    
                        for (i = 0; i < csDDRItem.Count; i++)
                        {
                            if (string.IsNullOrWhiteSpace(timingValue))
                                gpSharedBlock.TRAS.dwData = (uint)(csDDRItem.Count - 28);
                            else
                            {
                                if ((int)StringToDouble(timingValue) == (int)StringToDouble(csDDRItem[i]))
                                    gpSharedBlock.TRAS.dwData = (uint)i;
                            }
                        }
                        Class_LogMessage.WriteLog("SaredMemory-TRAS-step3");
                        gpSharedBlock.TRAS.dwCurrentData = gpSharedBlock.TRAS.dwData;
                    }
                    else if (gpSharedBlock.Channel.SrcAlldata[0] < 6f)
                    {
                        int biosIndex = 0;
                        int shift = (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") || MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD")) ? 1 : 0;
                        for (i = 0; i < csDDRItem.Count; i++)
                        {
                            // The "tRAS" BIOS value is matched against the truncated entry at i +
                            // shift. The last match sets dwData, and no match leaves it at 0.
                            if (Class_MSIBIOSDataService.GetTimingValue("tRAS", channelSection, ref oversea, 1) == (int)Convert.ToDouble(gpSharedBlock.TRAS.SrcAlldata[i + shift]))
                            {
                                biosIndex = i + shift;
                            }
                            if (sMB.GetTimingValue(7, 1) == csDDRItem[i])
                                gpSharedBlock.TRAS.dwCurrentData = (uint)(i + shift);
                        }
                        gpSharedBlock.TRAS.dwData = (uint)biosIndex;
                    }
                    else
                    {
                        string item;
                        string timingValue;
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
                        {
                            item = sMB.GetSetTimingValue(7, readSlot, false);
                            timingValue = sMB.GetTimingValue(7, readSlot);
                            i = 0;
                            while (i < csDDRItem.Count)
                            {
                                if ((int)StringToDouble(item) == (int)StringToDouble(csDDRItem[i]))
                                {
                                    gpSharedBlock.TRAS.dwCurrentData = (uint)(i + 1);
                                    break;
                                }
                                ++i;
                            }
                            i = 0;
                            while (i < csDDRItem.Count)
                            {
                                if ((int)StringToDouble(timingValue) == (int)StringToDouble(csDDRItem[i]))
                                {
                                    gpSharedBlock.TRAS.dwData = (uint)(i + 1);
                                    break;
                                }
                                ++i;
                            }
                            Class_LogMessage.WriteLog("SaredMemory-TRAS-step4");
                        }
                        else if (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") || MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD"))
                        {
                            // The slot is 1 for channel code 7 and 0 otherwise. The third argument
                            // is true only when sNBVender is "AMD".
                            item = sMB.GetSetTimingValue(7, ((int)gpSharedBlock.Channel.SrcAlldata[0] == 7) ? 1 : 0, MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD"));
                            timingValue = sMB.GetTimingValue(7, ((int)gpSharedBlock.Channel.SrcAlldata[0] == 7) ? 1 : 0);
                            i = 0;
                            while (i < csDDRItem.Count)
                            {
                                if ((int)StringToDouble(item) == (int)StringToDouble(csDDRItem[i]))
                                {
                                    gpSharedBlock.TRAS.dwCurrentData = (uint)(i + 1);
                                    break;
                                }
                                ++i;
                            }
                            
                            i = 0;
                            while (i < csDDRItem.Count)
                            {
                                if ((int)StringToDouble(timingValue) == (int)StringToDouble(csDDRItem[i]))
                                {
                                    gpSharedBlock.TRAS.dwData = (uint)(i + 1);
                                    break;
                                }
                                ++i;
                            }
                            Class_LogMessage.WriteLog("SaredMemory-TRAS-step4");
                        }
                        else
                        {
                            // Without a reserved slot, a blank read sets dwData to Count - 28 on
                            // every pass; otherwise the last matching item wins and dwCurrentData
                            // copies dwData.
                            timingValue = sMB.GetTimingValue(7, ((int)gpSharedBlock.Channel.SrcAlldata[0] == 7) ? 1 : 0);
                            for (i = 0; i < csDDRItem.Count; i++)
                            {
                                if (string.IsNullOrWhiteSpace(timingValue))
                                    gpSharedBlock.TRAS.dwData = (uint)(csDDRItem.Count - 28);
                                else
                                {
                                    if ((int)StringToDouble(timingValue) == (int)StringToDouble(csDDRItem[i]))
                                        gpSharedBlock.TRAS.dwData = (uint)i;
                                }
                            }
                            gpSharedBlock.TRAS.dwCurrentData = gpSharedBlock.TRAS.dwData;
                        }
                    }
                    Class_LogMessage.WriteLog("SaredMemory-TRAS-step5");
                    if (sMB.SystemInfor(100, 0).IndexOf("AMD").Equals(-1) || (MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD") && AMDSpecial.CheckAODInstall()))
                        gpSharedBlock.TRAS.dwGroup = 3U;
                    gpSharedBlock.TRAS.dwID = 40U;
                    // Example with 40 items: SkyLake or an AMD vendor gives 0. A CPU_Name exactly
                    // "HasWell" gives 27. A name only containing "HasWell" gives 12. Every other
                    // name gives 27.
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
                // Index 16 fills the list with the TWCL items. The fetch runs even when the test
                // below then skips the setup.
                Class_MSIDDRService.GetRange(16, ref csDDRItem, ref bDIMM);

                // An AMD platform string or an X99 one only clears the group; the other TWCL
                // fields keep their previous contents, and bCreateEnd is still set afterwards.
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
                       
                        // TWCL never reserves slot 0, whatever the CPU, so items always map in
                        // place with the "Auto" and "T" rules used by the other sections.
                        for (i = 0; i < csDDRItem.Count; i++)
                        {
                            if (csDDRItem[i].Equals("Auto"))
                                gpSharedBlock.TWCL.SrcAlldata[i] = 0.0f;
                            else if (csDDRItem[i].Contains("T"))
                            {
                                string digits = csDDRItem[i].Replace("T", "");
                                gpSharedBlock.TWCL.SrcAlldata[i] = (float)StringToDouble(digits);
                            }
                            else
                                gpSharedBlock.TWCL.SrcAlldata[i] = (float)StringToDouble(csDDRItem[i]);
                        }
                        Class_LogMessage.WriteLog("SaredMemory-TWCL-step2");
                        if (!sMB.SystemInfor(101, 0).IndexOf("X99").Equals(-1))
                        {
                            gpSharedBlock.TWCL.dwData = (uint)(csDDRItem.Count - 1 - 4);
                            string timingValue = sMB.GetTimingValue(16, (int)gpSharedBlock.Channel.SrcAlldata[0] - 6 + 1);
                        
                            for (i = 0; i < csDDRItem.Count; i++)
                            {
                                if (string.IsNullOrWhiteSpace(timingValue))
                                    gpSharedBlock.TWCL.dwData = (uint)(csDDRItem.Count - 8);
                                else
                                {
                                    if ((int)StringToDouble(timingValue) == (int)StringToDouble(csDDRItem[i]))
                                        gpSharedBlock.TWCL.dwData = (uint)i;
                                }
                            }
                            Class_LogMessage.WriteLog("SaredMemory-TWCL-step3");
                            gpSharedBlock.TWCL.dwCurrentData = gpSharedBlock.TWCL.dwData;
                        }
                        else if (gpSharedBlock.Channel.SrcAlldata[0] < 6f)
                        {
                            // This BIOS path looks up "tWCL" without any shift, so dwData and
                            // dwCurrentData are raw item indexes. The last BIOS match wins, and
                            // with no match dwData is 0.
                            int biosIndex = 0;
                            for (i = 0; i < csDDRItem.Count; i++)
                            {
                                if (Class_MSIBIOSDataService.GetTimingValue("tWCL", channelSection, ref oversea, 1) == (int)Convert.ToDouble(gpSharedBlock.TWCL.SrcAlldata[i]))
                                {
                                    biosIndex = i;
                                }
                                if (sMB.GetTimingValue(16, 1) == csDDRItem[i])
                                    gpSharedBlock.TWCL.dwCurrentData = (uint)i;
                            }
                            gpSharedBlock.TWCL.dwData = (uint)biosIndex;
                        }
                        else
                        {
                            // The slot is 1 for channel code 7 and 0 otherwise. A blank read sets
                            // dwData to Count - 8 on every pass. Otherwise the last truncated
                            // match wins, and dwCurrentData copies dwData.
                            string timingValue = sMB.GetTimingValue(16, ((int)gpSharedBlock.Channel.SrcAlldata[0] == 7) ? 1 : 0);
                            for (i = 0; i < csDDRItem.Count; i++)
                            {
                                if (string.IsNullOrWhiteSpace(timingValue))
                                {
                                    gpSharedBlock.TWCL.dwData = (uint)(csDDRItem.Count - 8);
                                }
                                else
                                {
                                    if ((int)StringToDouble(timingValue) == (int)StringToDouble(csDDRItem[i]))
                                        gpSharedBlock.TWCL.dwData = (uint)i;
                                }
                            }
                            gpSharedBlock.TWCL.dwCurrentData = gpSharedBlock.TWCL.dwData;
                        }
                    }
                    Class_LogMessage.WriteLog("SaredMemory-TWCL-step4");
                    // Group 3 only when SystemInfor(101, 0) is exactly one of the two X79 strings
                    // or CPU_Name is exactly "HasWell"; any other board gets group 0.
                    if (sMB.SystemInfor(101, 0) == "Intel X79 Express" || sMB.SystemInfor(101, 0) == "X79" || MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell"))
                        gpSharedBlock.TWCL.dwGroup = 3U;
                    else
                        gpSharedBlock.TWCL.dwGroup = 0U;
                    gpSharedBlock.TWCL.dwID = 41U;
                    // Example with 16 items: X79 gives 0, a CPU_Name exactly "HasWell" gives 8,
                    // and any other gives 11 (Count - 1 - 4).
                    if (sMB.SystemInfor(101, 0) == "Intel X79 Express" || sMB.SystemInfor(101, 0) == "X79")
                        gpSharedBlock.TWCL.dwDefault = 0U;
                    else if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell"))
                        gpSharedBlock.TWCL.dwDefault = (uint)(csDDRItem.Count - 8);
                    else
                        gpSharedBlock.TWCL.dwDefault = (uint)(csDDRItem.Count - 1 - 4);
                    if (!sMB.SystemInfor(100, 0).IndexOf("AMD").Equals(-1))
                        gpSharedBlock.TWCL.dwGroup = 0U;
                }
                // This is reached only when no section threw. After an exception the flag is left
                // untouched and keeps whatever value it had before.
                bCreateEnd = true;
            }
            catch (Exception ex)
            {
                // The full exception text is logged and the remaining sections are skipped.
                // Entries already written to gpSharedBlock stay as they are, including any
                // half-filled section.
                Class_LogMessage.WriteLog(ex.ToString());
            }
            // Both flags are set after a normal finish and after a caught exception, so code
            // waiting on them learns the method ended even when it failed. They are never set
            // while the registry wait at the top is still looping.
            binit1end = true;
            bCreateDRAMTimingEnd = true;
        }
    }
}
