/*
 * Gets one DRAM timing value for one memory channel from the BIOS data service, and in set mode
 * replaces it with a value returned by the set path. getSkylakeTimingValue first reads "DRAM
 * Timing Mode" and may return 0 at once. It then picks a configuration section name and an index
 * (iSetIDX) from the board type, the channel and the Link mode, and a switch maps the numeric
 * Timing code to a BIOS item name. Each case tries GetTimingValue at a chosen index, retries at
 * index 1 if the found flag stays false, and with bset runs a four-step GetsetBIOSC/GetBIOSC chain
 * steered by bChange. The getLst list and the bChange flag are shared by every service call in one
 * invocation.
 */
using System;
using System.Collections.Generic;

namespace CommandCenter.DDR.Timing
{
    public partial class DDRTIMING
    {
        // << SMART DDR >> 取得Skylake內部時序函式
        // Timing 時序代號
        // iChannel Channel 通道 (0 A / 1 B)
        // bset 用於判定為SET BIOS
        // bAB 用於判定BIOS顯示AB
        public int getSkylakeTimingValue(int Timing, int iChannel, bool bset = false, bool bAB = false)
        {
            // Only result of the method. It stays 0 when the early Link check returns, or when
            // Timing matches no case label. In those cases no timing lookup is made at all.
            int iGetout = 0;
            // Every branch of the board-type if/else chain below assigns this. By the time the
            // switch runs it always holds either the shared "Advanced DRAM Configuration" name or
            // a per-channel "Channel A/B DRAM Configuration" name.
            string AdvancedDRAMConfiguration = "";
            // Passed by reference to GetBIOS and to every GetsetBIOSC and GetBIOSC call. Whatever
            // one call leaves in it is seen by the next call within the same invocation.
            List<string> getLst = new List<string>();
            // Also handed to GetBIOS on the first service call, so it is not guaranteed to be
            // false when the set chain starts. Each !bChange test in the chain reads the variable
            // as the call just before it left it.
            bool bChange = false;
            // Starts false and is passed by reference to GetTimingValue. The second GetTimingValue
            // call with index 1 is made only if it is still false after the first call.
            bool bFonude = false;
            // True only when the "DRAM Timing Mode" text equals "Link" exactly. String.Equals
            // compares ordinally and is case-sensitive, so "link" or "Link " leaves it false.
            bool Link = false;

            // This read happens on every call, before the early-return test, because both that
            // test and the section-name choice below depend on Link.
            Link = Class_MSIBIOSDataService.GetBIOS(ref getLst, "DRAM Timing Mode", ref bChange).Equals("Link");
            // After the double negation the test is bset && bAB && !Link. Example: bset=true,
            // bAB=false goes on whatever Link is. bset=false always goes on.
            if (!(!(bset && bAB != false) || Link != false))
                return iGetout;//bset 與 bAB 且非 Link 情況下不進入 , 直接回傳

            // 非SET IDX = 2 (標準 A or B)
            int iSetIDX = 2;

            // X299 與 CoffeeLake 直接判定
            if (sNBChip == "X299")
            {
                // On X299 the shared section name is used whether or not bset, bAB or Link are
                // set. The channel is chosen only through the index.
                AdvancedDRAMConfiguration = "Advanced DRAM Configuration";
                // Only iChannel == 1 moves the index to 4. Channel 0, or any other value, keeps
                // the default of 2. Example: X299 channel B, tCL → GetTimingValue("tCL", "Advanced
                // DRAM Configuration", …, 4).
                if (iChannel == 1) // B
                    iSetIDX = 4;
            }
            else if (MOTHERBOARD_VARIABLE.bRealCoffeeLake)
            {
                // Tested only when sNBChip is not "X299", so a board that matches both conditions
                // takes the X299 branch.
                AdvancedDRAMConfiguration = "Advanced DRAM Configuration";
                // The index follows the raw channel value: channel 0 → 1, channel 1 → 2. For
                // channel 0 the index-1 fallbacks in each case therefore repeat the first request.
                iSetIDX = iChannel + 1;
            }
            else
            {
                // On other boards the index stays 2 for both channels, so the channel is carried
                // only by the section name when the per-channel name is picked. Outside set mode
                // the shared name needs both bAB and Link. Example: bAB=true, Link=false still
                // reads "Channel A DRAM Configuration" for channel 0.
                if (bset)
                {                    
                    // Because bset && bAB && !Link has already returned, this branch reaches the
                    // shared name only when Link is true. iChannel 0 maps to "A" and any other
                    // value maps to "B". Example: bset=true, bAB=false, Link=false, iChannel=1 →
                    // "Channel B DRAM Configuration".
                    AdvancedDRAMConfiguration = (!bAB && !Link  ? string.Format("Channel {0} DRAM Configuration", iChannel == 0 ? "A" : "B")
                        : "Advanced DRAM Configuration"); //SET STEP3 設定ALL時 或 SET BIOS DRAM Timing Mode : Link
                }
                else
                    AdvancedDRAMConfiguration = (bAB && Link != false
                        ? "Advanced DRAM Configuration" : string.Format("Channel {0} DRAM Configuration", iChannel == 0 ? "A" : "B")) ;  //BIOS讀取AB = Advanced DRAM Configuration or A及B各別
            }


            // Timing codes with no label here, such as 4, 5, 16, 19, 20, 53, 58 and 62, skip every
            // lookup and return 0. The order of the labels does not affect matching. Index rules
            // differ by group: codes 1–17 use iSetIDX; 18 reads with iSetIDX but sets with an
            // X299-only index; 21–24 use X299 ? iSetIDX : 2; codes 49 and up use (X299 or
            // CoffeeLake) ? iSetIDX : 2.
            switch (Timing)
            {
                // The item name here is "Command Rate" rather than a short t-prefixed name. Apart
                // from that it follows the per-channel iSetIDX pattern shared by codes 1 to 17.
                case 1 : //tCR
                    // Example: on a plain board, channel A, read mode, bAB=false, this requests
                    // "Command Rate" in "Channel A DRAM Configuration" at index 2.
                    iGetout = Class_MSIBIOSDataService.GetTimingValue("Command Rate", AdvancedDRAMConfiguration, ref bFonude, iSetIDX);
                    if (!bFonude) iGetout = Class_MSIBIOSDataService.GetTimingValue("Command Rate", AdvancedDRAMConfiguration, ref bFonude, 1); // [修正]首次嘗試A或B
                    // In set mode the value just read is always overwritten by the first set-chain
                    // call, whatever bFonude ended up as.
                    if (bset)
                    {
                        // GetsetBIOSC returns text, which StringToInt converts; the result is cast
                        // to int. The empty strings passed before the index are the same in every
                        // call of this method.
                        iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "Command Rate", AdvancedDRAMConfiguration, ref bChange, "", "", iSetIDX));
                        // Runs only if bChange is false after GetsetBIOSC. It repeats the same
                        // item, section and index through GetBIOSC.
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "Command Rate", AdvancedDRAMConfiguration, ref bChange, "", "", iSetIDX));
                        // Third step: back to GetsetBIOSC, now at index 1, the same fallback index
                        // the read path uses.
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "Command Rate", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                        // Last step. If bChange is still false after this call, iGetout keeps this
                        // call's converted value and no further attempt is made.
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "Command Rate", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                    }                   
                    break;
                
                // tCL uses the same per-channel iSetIDX pattern and the same four-step set chain.
                // Example: X299 channel B reads index 4 first, then index 1 if the found flag
                // stays false.
                case 2: //tCL

                    iGetout = Class_MSIBIOSDataService.GetTimingValue("tCL", AdvancedDRAMConfiguration, ref bFonude, iSetIDX);
                    if (!bFonude) iGetout = Class_MSIBIOSDataService.GetTimingValue("tCL", AdvancedDRAMConfiguration, ref bFonude, 1);
                    // On success the set chain stops after its first call; each later step is
                    // skipped as soon as bChange turns true.
                    if (bset)
                    {
                        iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tCL", AdvancedDRAMConfiguration, ref bChange, "", "", iSetIDX));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tCL", AdvancedDRAMConfiguration, ref bChange, "", "", iSetIDX));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tCL", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tCL", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                    }
                    break;

                // tRCD. Example: CoffeeLake channel B gives section "Advanced DRAM Configuration"
                // and index 2 for both the read and the first two set steps.
                case 3://tRCD
                
                    iGetout = Class_MSIBIOSDataService.GetTimingValue("tRCD", AdvancedDRAMConfiguration, ref bFonude, iSetIDX);
                    // The retry at index 1 happens only when the first read left bFonude false; a
                    // found value from index iSetIDX is kept.
                    if (!bFonude) iGetout = Class_MSIBIOSDataService.GetTimingValue("tRCD", AdvancedDRAMConfiguration, ref bFonude, 1);
                    if (bset)
                    {
                        iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tRCD", AdvancedDRAMConfiguration, ref bChange, "", "", iSetIDX));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tRCD", AdvancedDRAMConfiguration, ref bChange, "", "", iSetIDX));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tRCD", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tRCD", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                    }
                    break;

                // Code 6 requests tRP. Codes 4 and 5 have no label, so they return 0 with no
                // service calls.
                case 6://tRP
                    iGetout = Class_MSIBIOSDataService.GetTimingValue("tRP", AdvancedDRAMConfiguration, ref bFonude, iSetIDX);
                    if (!bFonude) iGetout = Class_MSIBIOSDataService.GetTimingValue("tRP", AdvancedDRAMConfiguration, ref bFonude, 1);
                    // As in the cases above, bset makes the returned value come from the set
                    // chain, not from GetTimingValue.
                    if (bset)
                    {
                        iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tRP", AdvancedDRAMConfiguration, ref bChange, "", "", iSetIDX));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tRP", AdvancedDRAMConfiguration, ref bChange, "", "", iSetIDX));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tRP", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tRP", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                    }
                    break;

                // tRAS, still indexed by iSetIDX. Example: plain board channel A in set mode with
                // Link true uses "Advanced DRAM Configuration" at index 2.
                case 7://tRAS
                    iGetout = Class_MSIBIOSDataService.GetTimingValue("tRAS", AdvancedDRAMConfiguration, ref bFonude, iSetIDX);
                    if (!bFonude) iGetout = Class_MSIBIOSDataService.GetTimingValue("tRAS", AdvancedDRAMConfiguration, ref bFonude, 1);
                    if (bset)
                    {
                        iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tRAS", AdvancedDRAMConfiguration, ref bChange, "", "", iSetIDX));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tRAS", AdvancedDRAMConfiguration, ref bChange, "", "", iSetIDX));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tRAS", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tRAS", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                    }
                    break;

                // tRFC follows the same read-then-fallback and set-chain pattern, with iSetIDX at
                // every first attempt.
                case 8://tRFC
                    iGetout = Class_MSIBIOSDataService.GetTimingValue("tRFC", AdvancedDRAMConfiguration, ref bFonude, iSetIDX);
                    if (!bFonude) iGetout = Class_MSIBIOSDataService.GetTimingValue("tRFC", AdvancedDRAMConfiguration, ref bFonude, 1);
                    if (bset)
                    {
                        // The first set-chain attempt uses iSetIDX, so on X299 channel B it asks
                        // for index 4 before falling back to 1.
                        iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tRFC", AdvancedDRAMConfiguration, ref bChange, "", "", iSetIDX));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tRFC", AdvancedDRAMConfiguration, ref bChange, "", "", iSetIDX));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tRFC", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tRFC", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                    }
                    break;

                // tWR. Per-channel index as above; on a plain board both channels use index 2 and
                // differ only in section name unless the shared name was picked.
                case 9://tWR
                    iGetout = Class_MSIBIOSDataService.GetTimingValue("tWR", AdvancedDRAMConfiguration, ref bFonude, iSetIDX);
                    if (!bFonude) iGetout = Class_MSIBIOSDataService.GetTimingValue("tWR", AdvancedDRAMConfiguration, ref bFonude, 1);
                    if (bset)
                    {
                        iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tWR", AdvancedDRAMConfiguration, ref bChange, "", "", iSetIDX));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tWR", AdvancedDRAMConfiguration, ref bChange, "", "", iSetIDX));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tWR", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tWR", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                    }
                    break;
                // tWTR. Code 11 below requests the separate "tWTR_L" item, so the two codes can
                // return different values.
                case 10://tWTR
                    iGetout = Class_MSIBIOSDataService.GetTimingValue("tWTR", AdvancedDRAMConfiguration, ref bFonude, iSetIDX);
                    if (!bFonude) iGetout = Class_MSIBIOSDataService.GetTimingValue("tWTR", AdvancedDRAMConfiguration, ref bFonude, 1);
                    if (bset)
                    {
                        iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tWTR", AdvancedDRAMConfiguration, ref bChange, "", "", iSetIDX));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tWTR", AdvancedDRAMConfiguration, ref bChange, "", "", iSetIDX));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tWTR", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tWTR", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                    }
                    break;
                // Requests "tWTR_L"; the label text and the item name differ only in the
                // underscore.
                case 11://tWTR L
                    iGetout = Class_MSIBIOSDataService.GetTimingValue("tWTR_L", AdvancedDRAMConfiguration, ref bFonude, iSetIDX);
                    if (!bFonude) iGetout = Class_MSIBIOSDataService.GetTimingValue("tWTR_L", AdvancedDRAMConfiguration, ref bFonude, 1);
                    if (bset)
                    {
                        iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tWTR_L", AdvancedDRAMConfiguration, ref bChange, "", "", iSetIDX));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tWTR_L", AdvancedDRAMConfiguration, ref bChange, "", "", iSetIDX));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tWTR_L", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tWTR_L", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                    }
                    break;
                // tRRD. Its long variant "tRRD_L" is code 13.
                case 12://tRRD
                    iGetout = Class_MSIBIOSDataService.GetTimingValue("tRRD", AdvancedDRAMConfiguration, ref bFonude, iSetIDX);
                    if (!bFonude) iGetout = Class_MSIBIOSDataService.GetTimingValue("tRRD", AdvancedDRAMConfiguration, ref bFonude, 1);
                    if (bset)
                    {
                        iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tRRD", AdvancedDRAMConfiguration, ref bChange, "", "", iSetIDX));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tRRD", AdvancedDRAMConfiguration, ref bChange, "", "", iSetIDX));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tRRD", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tRRD", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                    }
                    break;
                // Requests "tRRD_L" with the same iSetIDX-based indexing as the codes before it.
                case 13://tRRD L
                    iGetout = Class_MSIBIOSDataService.GetTimingValue("tRRD_L", AdvancedDRAMConfiguration, ref bFonude, iSetIDX);
                    if (!bFonude) iGetout = Class_MSIBIOSDataService.GetTimingValue("tRRD_L", AdvancedDRAMConfiguration, ref bFonude, 1);
                    if (bset)
                    {
                        iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tRRD_L", AdvancedDRAMConfiguration, ref bChange, "", "", iSetIDX));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tRRD_L", AdvancedDRAMConfiguration, ref bChange, "", "", iSetIDX));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tRRD_L", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tRRD_L", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                    }
                    break;
                // tRTP. Same pattern; example: CoffeeLake channel A uses index 1 for the first
                // read, so the fallback read repeats it.
                case 14://tRTP
                    iGetout = Class_MSIBIOSDataService.GetTimingValue("tRTP", AdvancedDRAMConfiguration, ref bFonude, iSetIDX);
                    if (!bFonude) iGetout = Class_MSIBIOSDataService.GetTimingValue("tRTP", AdvancedDRAMConfiguration, ref bFonude, 1);
                    if (bset)
                    {
                        iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tRTP", AdvancedDRAMConfiguration, ref bChange, "", "", iSetIDX));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tRTP", AdvancedDRAMConfiguration, ref bChange, "", "", iSetIDX));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tRTP", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tRTP", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                    }
                    break;
                // tFAW, the last code before the gap at 16, which has no label and returns 0.
                case 15://tFAW
                    iGetout = Class_MSIBIOSDataService.GetTimingValue("tFAW", AdvancedDRAMConfiguration, ref bFonude, iSetIDX);
                    if (!bFonude) iGetout = Class_MSIBIOSDataService.GetTimingValue("tFAW", AdvancedDRAMConfiguration, ref bFonude, 1);
                    if (bset)
                    {
                        iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tFAW", AdvancedDRAMConfiguration, ref bChange, "", "", iSetIDX));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tFAW", AdvancedDRAMConfiguration, ref bChange, "", "", iSetIDX));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tFAW", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tFAW", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                    }
                    break;
                // tCWL (code 17) is the last case that uses iSetIDX unchanged in every first
                // attempt, for the read and for the set chain.
                case 17://tCWL
                    iGetout = Class_MSIBIOSDataService.GetTimingValue("tCWL", AdvancedDRAMConfiguration, ref bFonude, iSetIDX);
                    if (!bFonude) iGetout = Class_MSIBIOSDataService.GetTimingValue("tCWL", AdvancedDRAMConfiguration, ref bFonude, 1);
                    if (bset)
                    {
                        iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tCWL", AdvancedDRAMConfiguration, ref bChange, "", "", iSetIDX));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tCWL", AdvancedDRAMConfiguration, ref bChange, "", "", iSetIDX));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tCWL", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tCWL", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                    }
                    break;
                // tCKE reads with iSetIDX, but its set chain uses iSetIDX only on X299 and
                // otherwise fixes the index at 2.
                case 18://tCKE
                    iGetout = Class_MSIBIOSDataService.GetTimingValue("tCKE", AdvancedDRAMConfiguration, ref bFonude, iSetIDX);
                    if (!bFonude) iGetout = Class_MSIBIOSDataService.GetTimingValue("tCKE", AdvancedDRAMConfiguration, ref bFonude, 1);
                    if (bset)
                    {
                        // Example: CoffeeLake channel A reads at index 1 first, but the set chain
                        // tries index 2 and only then index 1. On X299 channel B both paths start
                        // at 4.
                        iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tCKE", AdvancedDRAMConfiguration, ref bChange, "", "", sNBChip == "X299" ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tCKE", AdvancedDRAMConfiguration, ref bChange, "", "", sNBChip == "X299" ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tCKE", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tCKE", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                    }
                    break;
                // tCCD. Codes 19 and 20 have no label. From here on the first read also uses X299
                // ? iSetIDX : 2, so CoffeeLake channel A starts at 2 rather than 1.
                case 21://tCCD
                    // On a plain board this is 2, the same as iSetIDX; the conditional changes the
                    // result only on CoffeeLake channel A.
                    iGetout = Class_MSIBIOSDataService.GetTimingValue("tCCD", AdvancedDRAMConfiguration, ref bFonude, sNBChip == "X299" ? iSetIDX : 2);
                    if (!bFonude) iGetout = Class_MSIBIOSDataService.GetTimingValue("tCCD", AdvancedDRAMConfiguration, ref bFonude, 1);
                    if (bset)
                    {
                        iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tCCD", AdvancedDRAMConfiguration, ref bChange, "", "", sNBChip == "X299" ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tCCD", AdvancedDRAMConfiguration, ref bChange, "", "", sNBChip == "X299" ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tCCD", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tCCD", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                    }
                    break;
                // "tCCD_L" uses the same X299-only index rule as code 21, for the read and for the
                // set chain.
                case 22://tCCD L
                    iGetout = Class_MSIBIOSDataService.GetTimingValue("tCCD_L", AdvancedDRAMConfiguration, ref bFonude, sNBChip == "X299" ? iSetIDX : 2);
                    if (!bFonude) iGetout = Class_MSIBIOSDataService.GetTimingValue("tCCD_L", AdvancedDRAMConfiguration, ref bFonude, 1);
                    if (bset)
                    {
                        iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tCCD_L", AdvancedDRAMConfiguration, ref bChange, "", "", sNBChip == "X299" ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tCCD_L", AdvancedDRAMConfiguration, ref bChange, "", "", sNBChip == "X299" ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tCCD_L", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tCCD_L", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                    }
                    break;
                // "tCCD_WR". Example: CoffeeLake channel B gives index 2 from the conditional,
                // which equals its iSetIDX of 2 anyway.
                case 23://tCCD_WR
                    iGetout = Class_MSIBIOSDataService.GetTimingValue("tCCD_WR", AdvancedDRAMConfiguration, ref bFonude, sNBChip == "X299" ? iSetIDX : 2);
                    if (!bFonude) iGetout = Class_MSIBIOSDataService.GetTimingValue("tCCD_WR", AdvancedDRAMConfiguration, ref bFonude, 1);
                    if (bset)
                    {
                        iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tCCD_WR", AdvancedDRAMConfiguration, ref bChange, "", "", sNBChip == "X299" ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tCCD_WR", AdvancedDRAMConfiguration, ref bChange, "", "", sNBChip == "X299" ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tCCD_WR", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tCCD_WR", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                    }
                    break;
                // "tCCD_WR_L", the last of the X299-only group. Codes 25 to 48 have no label and
                // return 0.
                case 24://tCCD_WR L
                    iGetout = Class_MSIBIOSDataService.GetTimingValue("tCCD_WR_L", AdvancedDRAMConfiguration, ref bFonude, sNBChip == "X299" ? iSetIDX : 2);
                    if (!bFonude) iGetout = Class_MSIBIOSDataService.GetTimingValue("tCCD_WR_L", AdvancedDRAMConfiguration, ref bFonude, 1);
                    if (bset)
                    {
                        iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tCCD_WR_L", AdvancedDRAMConfiguration, ref bChange, "", "", sNBChip == "X299" ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tCCD_WR_L", AdvancedDRAMConfiguration, ref bChange, "", "", sNBChip == "X299" ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tCCD_WR_L", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tCCD_WR_L", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                    }
                    break;
                // Code 76, "tRDRDSG". From here the index rule is (X299 or CoffeeLake) ? iSetIDX :
                // 2, so CoffeeLake channel A uses 1 again and plain boards use 2.
                case 76://tRDRD SG
                    // Example: X299 channel B → index 4; CoffeeLake channel A → 1; plain board
                    // channel B → 2 with "Channel B DRAM Configuration" when the per-channel name
                    // applies.
                    iGetout = Class_MSIBIOSDataService.GetTimingValue("tRDRDSG", AdvancedDRAMConfiguration, ref bFonude, (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2);
                    if (!bFonude) iGetout = Class_MSIBIOSDataService.GetTimingValue("tRDRDSG", AdvancedDRAMConfiguration, ref bFonude, 1);
                    if (bset)
                    {
                        iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tRDRDSG", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tRDRDSG", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tRDRDSG", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tRDRDSG", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                    }
                    break;
                // Code 77, "tRDRDDG", same board-dependent index rule as code 76.
                case 77://tRDRD DG 
                    iGetout = Class_MSIBIOSDataService.GetTimingValue("tRDRDDG", AdvancedDRAMConfiguration, ref bFonude, (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2);
                    if (!bFonude) iGetout = Class_MSIBIOSDataService.GetTimingValue("tRDRDDG", AdvancedDRAMConfiguration, ref bFonude, 1);
                    if (bset)
                    {
                        iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tRDRDDG", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tRDRDDG", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tRDRDDG", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tRDRDDG", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                    }
                    break;
                // Codes 49 and 78 reach the same "tRDRDDR" item, so both return the same value for
                // the same channel and mode.
                case 49://TRDRDDR
                case 78:
                    // The index conditional is evaluated again in each call, but nothing in the
                    // method changes sNBChip between calls, so every first attempt in one case
                    // uses the same index.
                    iGetout = Class_MSIBIOSDataService.GetTimingValue("tRDRDDR", AdvancedDRAMConfiguration, ref bFonude, (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2);
                    if (!bFonude) iGetout = Class_MSIBIOSDataService.GetTimingValue("tRDRDDR", AdvancedDRAMConfiguration, ref bFonude, 1);
                    if (bset)
                    {
                        iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tRDRDDR", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tRDRDDR", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tRDRDDR", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tRDRDDR", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                    }
                    break;
                // Codes 50 and 79 share the "tRDRDDD" item, the same pairing pattern as 49 and 78.
                case 50://tRDRD DD 
                case 79:
                    iGetout = Class_MSIBIOSDataService.GetTimingValue("tRDRDDD", AdvancedDRAMConfiguration, ref bFonude, (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2);
                    if (!bFonude) iGetout = Class_MSIBIOSDataService.GetTimingValue("tRDRDDD", AdvancedDRAMConfiguration, ref bFonude, 1);
                    if (bset)
                    {
                        iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tRDRDDD", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tRDRDDD", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tRDRDDD", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tRDRDDD", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                    }
                    break;
                // Code 51, "tRDRDDS", has only one label. Its long variant is code 52.
                case 51://tRDRD DS
                    iGetout = Class_MSIBIOSDataService.GetTimingValue("tRDRDDS", AdvancedDRAMConfiguration, ref bFonude, (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2);
                    if (!bFonude) iGetout = Class_MSIBIOSDataService.GetTimingValue("tRDRDDS", AdvancedDRAMConfiguration, ref bFonude, 1);
                    if (bset)
                    {
                        iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tRDRDDS", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tRDRDDS", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tRDRDDS", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tRDRDDS", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                    }
                    break;
                // Code 52 requests "tRDRDDS_L"; it is the last of the read-to-read items.
                case 52://tRDRD DS_ L
                    iGetout = Class_MSIBIOSDataService.GetTimingValue("tRDRDDS_L", AdvancedDRAMConfiguration, ref bFonude, (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2);
                    if (!bFonude) iGetout = Class_MSIBIOSDataService.GetTimingValue("tRDRDDS_L", AdvancedDRAMConfiguration, ref bFonude, 1);
                    if (bset)
                    {
                        iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tRDRDDS_L", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tRDRDDS_L", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tRDRDDS_L", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tRDRDDS_L", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                    }
                    break;
                // Code 80 starts the write-to-write items with "tWRWRSG", still using the
                // X299/CoffeeLake index rule.
                case 80://tWRWRSG
                    iGetout = Class_MSIBIOSDataService.GetTimingValue("tWRWRSG", AdvancedDRAMConfiguration, ref bFonude, (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2);
                    if (!bFonude) iGetout = Class_MSIBIOSDataService.GetTimingValue("tWRWRSG", AdvancedDRAMConfiguration, ref bFonude, 1);
                    if (bset)
                    {
                        iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tWRWRSG", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tWRWRSG", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tWRWRSG", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tWRWRSG", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                    }
                    break;
                // Code 81, "tWRWRDG". Example: plain board channel A, read mode, bAB=false →
                // "Channel A DRAM Configuration" at index 2, then index 1 if not found.
                case 81://tWRWRDG 
                    iGetout = Class_MSIBIOSDataService.GetTimingValue("tWRWRDG", AdvancedDRAMConfiguration, ref bFonude, (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2);
                    if (!bFonude) iGetout = Class_MSIBIOSDataService.GetTimingValue("tWRWRDG", AdvancedDRAMConfiguration, ref bFonude, 1);
                    if (bset)
                    {
                        iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tWRWRDG", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tWRWRDG", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tWRWRDG", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tWRWRDG", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                    }
                    break;
                // Codes 54 and 82 share "tWRWRDR". Code 53 has no label and returns 0.
                case 54:
                case 82:
                    iGetout = Class_MSIBIOSDataService.GetTimingValue("tWRWRDR", AdvancedDRAMConfiguration, ref bFonude, (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2);
                    if (!bFonude) iGetout = Class_MSIBIOSDataService.GetTimingValue("tWRWRDR", AdvancedDRAMConfiguration, ref bFonude, 1);
                    if (bset)
                    {
                        iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tWRWRDR", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tWRWRDR", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tWRWRDR", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tWRWRDR", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                    }
                    break;

                // Codes 55 and 83 share "tWRWRDD".
                case 55:
                case 83:
                    iGetout = Class_MSIBIOSDataService.GetTimingValue("tWRWRDD", AdvancedDRAMConfiguration, ref bFonude, (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2);
                    if (!bFonude) iGetout = Class_MSIBIOSDataService.GetTimingValue("tWRWRDD", AdvancedDRAMConfiguration, ref bFonude, 1);
                    if (bset)
                    {
                        iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tWRWRDD", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tWRWRDD", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tWRWRDD", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tWRWRDD", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                    }
                    break;
                // Code 56, "tWRWRDS", single label.
                case 56://tWRWR DS
                    iGetout = Class_MSIBIOSDataService.GetTimingValue("tWRWRDS", AdvancedDRAMConfiguration, ref bFonude, (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2);
                    if (!bFonude) iGetout = Class_MSIBIOSDataService.GetTimingValue("tWRWRDS", AdvancedDRAMConfiguration, ref bFonude, 1);
                    if (bset)
                    {
                        iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tWRWRDS", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tWRWRDS", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tWRWRDS", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tWRWRDS", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                    }
                    break;
                // Code 57 requests "tWRWRDS_L", whatever its label text says; the item name passed
                // to the service is what selects the value.
                case 57://tWRWT DS L
                    iGetout = Class_MSIBIOSDataService.GetTimingValue("tWRWRDS_L", AdvancedDRAMConfiguration, ref bFonude, (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2);
                    if (!bFonude) iGetout = Class_MSIBIOSDataService.GetTimingValue("tWRWRDS_L", AdvancedDRAMConfiguration, ref bFonude, 1);
                    if (bset)
                    {
                        iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tWRWRDS_L", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tWRWRDS_L", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tWRWRDS_L", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tWRWRDS_L", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                    }
                    break;
                // Code 88 begins the write-to-read items with "tWRRDSG", under the same index
                // rule.
                case 88://tWRRD SG
                    iGetout = Class_MSIBIOSDataService.GetTimingValue("tWRRDSG", AdvancedDRAMConfiguration, ref bFonude, (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2);
                    if (!bFonude) iGetout = Class_MSIBIOSDataService.GetTimingValue("tWRRDSG", AdvancedDRAMConfiguration, ref bFonude, 1);
                    if (bset)
                    {
                        iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tWRRDSG", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tWRRDSG", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tWRRDSG", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tWRRDSG", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                    }
                    break;

                // Code 89, "tWRRDDG". Example: CoffeeLake channel B uses index 2 for the read and
                // for the first two set steps.
                case 89://tWRRD DG 
                    iGetout = Class_MSIBIOSDataService.GetTimingValue("tWRRDDG", AdvancedDRAMConfiguration, ref bFonude, (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2);
                    if (!bFonude) iGetout = Class_MSIBIOSDataService.GetTimingValue("tWRRDDG", AdvancedDRAMConfiguration, ref bFonude, 1);
                    if (bset)
                    {
                        iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tWRRDDG", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tWRRDDG", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tWRRDDG", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tWRRDDG", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                    }
                    break;

                // Codes 59 and 90 share "tWRRDDR". Code 58 has no label.
                case 59:
                case 90:
                    iGetout = Class_MSIBIOSDataService.GetTimingValue("tWRRDDR", AdvancedDRAMConfiguration, ref bFonude, (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2);
                    if (!bFonude) iGetout = Class_MSIBIOSDataService.GetTimingValue("tWRRDDR", AdvancedDRAMConfiguration, ref bFonude, 1);
                    if (bset)
                    {
                        iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tWRRDDR", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tWRRDDR", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tWRRDDR", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tWRRDDR", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                    }
                    break;

                // Codes 60 and 91 share "tWRRDDD"; 91 is the highest code handled.
                case 60:
                case 91:
                    iGetout = Class_MSIBIOSDataService.GetTimingValue("tWRRDDD", AdvancedDRAMConfiguration, ref bFonude, (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2);
                    if (!bFonude) iGetout = Class_MSIBIOSDataService.GetTimingValue("tWRRDDD", AdvancedDRAMConfiguration, ref bFonude, 1);
                    if (bset)
                    {
                        iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tWRRDDD", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tWRRDDD", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tWRRDDD", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tWRRDDD", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                    }
                    break;

                // Code 61, "tWRRDDS", single label. Code 62 has no label and returns 0.
                case 61:
                    iGetout = Class_MSIBIOSDataService.GetTimingValue("tWRRDDS", AdvancedDRAMConfiguration, ref bFonude, (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2);
                    if (!bFonude) iGetout = Class_MSIBIOSDataService.GetTimingValue("tWRRDDS", AdvancedDRAMConfiguration, ref bFonude, 1);
                    if (bset)
                    {
                        iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tWRRDDS", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tWRRDDS", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tWRRDDS", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tWRRDDS", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                    }
                    break;



                // Code 84 begins the read-to-write items with "tRDWRSG".
                case 84://tRDWR SG 
                    iGetout = Class_MSIBIOSDataService.GetTimingValue("tRDWRSG", AdvancedDRAMConfiguration, ref bFonude, (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2);
                    if (!bFonude) iGetout = Class_MSIBIOSDataService.GetTimingValue("tRDWRSG", AdvancedDRAMConfiguration, ref bFonude, 1);
                    if (bset)
                    {
                        iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tRDWRSG", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tRDWRSG", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tRDWRSG", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tRDWRSG", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                    }
                    break;

                // Code 85, "tRDWRDG", same index rule and fallback order as the other
                // read-to-write cases.
                case 85://tRDWR DG 
                    iGetout = Class_MSIBIOSDataService.GetTimingValue("tRDWRDG", AdvancedDRAMConfiguration, ref bFonude,  (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2);
                    if (!bFonude) iGetout = Class_MSIBIOSDataService.GetTimingValue("tRDWRDG", AdvancedDRAMConfiguration, ref bFonude, 1);
                    if (bset)
                    {
                        iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tRDWRDG", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tRDWRDG", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tRDWRDG", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tRDWRDG", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                    }
                    break;

                // Code 63 requests "tRDWRSR", the only item in this switch with an SR suffix, and
                // it has no second code.
                case 63:
                    iGetout = Class_MSIBIOSDataService.GetTimingValue("tRDWRSR", AdvancedDRAMConfiguration, ref bFonude, (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2);
                    if (!bFonude) iGetout = Class_MSIBIOSDataService.GetTimingValue("tRDWRSR", AdvancedDRAMConfiguration, ref bFonude, 1);
                    if (bset)
                    {
                        iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tRDWRSR", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tRDWRSR", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tRDWRSR", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tRDWRSR", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                    }
                    break;
                // Codes 64 and 86 share "tRDWRDR".
                case 64:
                case 86:
                    iGetout = Class_MSIBIOSDataService.GetTimingValue("tRDWRDR", AdvancedDRAMConfiguration, ref bFonude, (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2);
                    if (!bFonude) iGetout = Class_MSIBIOSDataService.GetTimingValue("tRDWRDR", AdvancedDRAMConfiguration, ref bFonude, 1);
                    if (bset)
                    {
                        iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tRDWRDR", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tRDWRDR", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tRDWRDR", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tRDWRDR", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                    }
                    break;
                // Codes 65 and 87 share "tRDWRDD".
                case 65:
                case 87:
                    iGetout = Class_MSIBIOSDataService.GetTimingValue("tRDWRDD", AdvancedDRAMConfiguration, ref bFonude, (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2);
                    if (!bFonude) iGetout = Class_MSIBIOSDataService.GetTimingValue("tRDWRDD", AdvancedDRAMConfiguration, ref bFonude, 1);
                    if (bset)
                    {
                        iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tRDWRDD", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tRDWRDD", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tRDWRDD", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tRDWRDD", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                    }
                    break;

                // Code 66, "tRDWRDS", the last case. As in every case, set mode returns the result
                // of the last set-chain step that ran.
                case 66:
                    iGetout = Class_MSIBIOSDataService.GetTimingValue("tRDWRDS", AdvancedDRAMConfiguration, ref bFonude, (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2);
                    if (!bFonude) iGetout = Class_MSIBIOSDataService.GetTimingValue("tRDWRDS", AdvancedDRAMConfiguration, ref bFonude, 1);
                    if (bset)
                    {
                        iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tRDWRDS", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tRDWRDS", AdvancedDRAMConfiguration, ref bChange, "", "", (sNBChip == "X299" || MOTHERBOARD_VARIABLE.bRealCoffeeLake) ? iSetIDX : 2));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetsetBIOSC(ref getLst, "tRDWRDS", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                        if (!bChange) iGetout = (int)Class_LogMessage.StringToInt(Class_MSIBIOSDataService.GetBIOSC(ref getLst, "tRDWRDS", AdvancedDRAMConfiguration, ref bChange, "", "", 1));
                    }
                    break;
            }
            // Returns whichever value was assigned last: the read result, a set-chain result, or 0
            // when no case matched or the early check fired.
            return iGetout;
        }
    }
}
