/*
 * Finds which memory slots are populated and fills the shared timingrange object with slot labels
 * and slot identifiers. For one board family it also fills per-channel lists of timing options.
 * BuildTimingRange is the entry point: it refreshes the Class_MSIWMIService field, then picks one
 * builder from NewDDRSet, the sNBChip field and DimmNum. Most builders probe SMBus slave addresses
 * with Class_MSISMBService.ByteRead and record each slot that answers at the next free index of
 * timingrange.csDimm and timingrange.bDimm, then call getDDR3TimingRange. buildTimingRangeX79
 * instead checks the reported size of each physical memory entry and reads option lists through
 * Class_MSIBIOSDataService, keeping one TIMINGX79 snapshot per channel in DimmX79.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using CommandCenter.Class;

namespace CommandCenter.DDR.Timing
{   
    public partial class DDRTIMING
    {
        /// <summary>
        /// The finalizer body is empty, so it releases nothing, though declaring it still sends
        /// every instance through the finalization queue before its memory is reclaimed.
        /// </summary>
        ~DDRTIMING()
        {
        }

        /// <summary>
        /// Dispatches to exactly one builder. The checks run in order, so the first match wins: the
        /// NewDDRSet flag, then chip-string substrings, then the buildTimingRangeP67 fallback. The
        /// substring checks on sNBChip are case-sensitive.
        /// </summary>
        public void BuildTimingRange()
        {
            // A fresh service object replaces the field on every call. buildTimingRangeX79 reads
            // sizes through this same field, so that builder depends on it being set before it
            // runs.
            Class_MSIWMIService = new Class_MSIWMIService();
            string sProductName = Class_MSIWMIService.Type2_ProductName();
            string sVersion = Class_MSIWMIService.Type2_Version();

            //IVY Bridge or haswell
            if (this.NewDDRSet == true)
            {
                // NewDDRSet takes precedence over every chip-string test, so a chip string
                // containing any of the later markers is ignored when the flag is true.
                buildTimingRangeIvy(sNBChip);
            }
            else if (sNBChip.IndexOf("Waimea Bay") > -1 || sNBChip.IndexOf("X79") > -1)
            {
                // Either of the two substrings selects this builder. It is tested before the "X99"
                // check, so a string containing both markers lands here.
                buildTimingRangeX79(sNBChip);
            }
            else if (sNBChip.IndexOf("X99") > -1)
            {
                // bDIMM4 is raised only in this branch and none of the other branches here set it
                // back to false, so it keeps whatever value it had before.
                bDIMM4 = true;
                buildTimingRangeX99(sNBChip);
            }
            else if (sNBChip.IndexOf("AMD") > -1)
            {
                // With DimmNum equal to 2, only the two upper addresses are probed, by
                // buildTimingRangeAMDII. Any other DimmNum uses the four-address probe in
                // buildTimingRangeAMD.
                if (DimmNum == 2) buildTimingRangeAMDII(sNBChip);
                else buildTimingRangeAMD(sNBChip);
            }
            else
                buildTimingRangeP67(sNBChip);
        }

        /// <summary>
        /// Only stores the requested channel number in isyncchannel. Nothing else is recalculated
        /// here.
        /// </summary>
        public void setchannel(int ichannel)
        {
            isyncchannel = ichannel;
        }

        /// <summary>
        /// Splits off the text before the first ';' and returns it, and also shortens the caller's
        /// string through the ref parameter. Example: "A;B;C" returns "A" and leaves mName as
        /// "B;C". Calling it repeatedly walks a semicolon-separated list.
        /// </summary>
        private string GetFirstDDR( ref string mName )
        {
            int M = mName.IndexOf( ";" );
            string sReturnDDR = "";

            sReturnDDR = mName.Substring( 0, mName.IndexOf( ";" ) );

            // Removing M + 1 characters drops the separator together with the returned token, so
            // the next call starts at the following item.
            mName = mName.Remove( 0, M + 1 );

            return sReturnDDR;
        }

        /// <summary>
        /// Converts a two-digit hex string, with or without "0x", into a byte. The first digit
        /// becomes the high nibble and the second digit the low nibble. Example: "0x1F" becomes
        /// "1F", giving 1*16 + 15 = 31. An input that is empty after stripping gives 0.
        /// </summary>
        private byte DDRStrToHEX(string inchar)
        {
            // Replace removes every occurrence of "0x" in the string, not only a leading one. Both
            // upper-case and lower-case hex letters are accepted below.
            string tstr = inchar.Replace("0x", "");
            byte ret = 0;
            if (tstr != "")
            {
                // A first character that is not a hex digit adds nothing, so "G5" gives 0*16 + 5 =
                // 5.
                if (tstr[0] >= '0' && tstr[0] <= '9')
                    ret = (byte)((tstr[0] - '0') * 16);
                else if (tstr[0] >= 'A' && tstr[0] <= 'F')
                    ret = (byte)((tstr[0] - 'A' + 10) * 16);
                else if (tstr[0] >= 'a' && tstr[0] <= 'f')
                    ret = (byte)((tstr[0] - 'a' + 10) * 16);
                // The low nibble is added to the high nibble already stored in ret. The largest
                // possible sum is 0xF0 + 0x0F = 255, so it fits in a byte.
                if (tstr[1] >= '0' && tstr[1] <= '9')
                    ret += (byte)(tstr[1] - '0');
                else if (tstr[1] >= 'A' && tstr[1] <= 'F')
                    ret += (byte)(tstr[1] - 'A' + 10);
                else if (tstr[1] >= 'a' && tstr[1] <= 'f')
                    ret += (byte)(tstr[1] - 'a' + 10);
            }
            return ret;
        }

        /// <summary>
        /// Probes the four slave addresses 0xA0 to 0xA6 and numbers the slots in probe order. When
        /// DimmNum is 4, the addresses of the middle two slots are swapped, and they can be swapped
        /// back below. It sets the same Bus, Device and Func values as the other probing builders.
        /// </summary>
        public void buildTimingRangeAMD(string sNBChip)
        {

            Bus = 0xFF;
            Device1 = 0x04;
            Device2 = 0x05;
            Device3 = 0x06;
            Func = 0x00;

            string sDIMM = "";
            // One flag per probed address, in probe order. Only the flags for the 0xA2 and 0xA4
            // slots are read later, by the middle-slot check.
            int[] SPD_DIMM = new int[4];
            for (int i = 0; i < 4; i++) SPD_DIMM[i] = 0;
            int iDIMM = 0;

            //loop DDR3 slave address.
            for (int i = 0xA0; i <= 0xA6; i += 2)
            {
                // Reads offset 2 at the slave address. A result of 0x00 or 0xFF is treated as an
                // empty slot, and anything else counts as present.
                byte bTemp = (byte)Class_MSISMBService.ByteRead(i, 2);
                if (bTemp > 0x00 && bTemp != 0xFF)
                {
                    // Maps each address to a one-based label, so 0xA0 becomes "DIMM 1" and 0xA6
                    // becomes "DIMM 4", and marks the matching SPD_DIMM flag.
                    switch (i)
                    {
                        case 0xA0:
                            sDIMM = string.Format("DIMM {0}", 1);
                            SPD_DIMM[0] = 1;
                            break;
                        case 0xA2:
                            sDIMM = string.Format("DIMM {0}", 2);
                            SPD_DIMM[1] = 1;
                            break;
                        case 0xA4:
                            sDIMM = string.Format("DIMM {0}", 3);
                            SPD_DIMM[2] = 1;
                            break;
                        case 0xA6:
                            sDIMM = string.Format("DIMM {0}", 4);
                            SPD_DIMM[3] = 1;
                            break;
                        case 0xA8:
                            sDIMM = string.Format("DIMM {0}", 5);
                            break;
                        case 0xAA:
                            sDIMM = string.Format("DIMM {0}", 6);
                            break;
                    }
                    // csDimm and bDimm share the index iDIMM, so entry n of each describes the
                    // same slot. Empty slots leave no gap in either list.
                    timingrange.csDimm.Insert(iDIMM, sDIMM);
                    if (this.DimmNum == 4)
                    {
                        // With four slots, 0xA2 is stored as 0xA4 and 0xA4 as 0xA2. For example, a
                        // module answering at 0xA2 is labelled "DIMM 2" but recorded with the
                        // address 0xA4.
                        timingrange.bDimm[iDIMM] = (byte)((i == 0xA2) ? 0xA4 : ((i == 0xA4) ? 0xA2 : i));
                    }
                    else
                    {
                        timingrange.bDimm[iDIMM] = (byte)i;
                    }
                    iDIMM++;
                }
            }
            //check DIMM problem for AMD

            if (this.DimmNum == 4)
            {
                // Runs when exactly one of the two middle slots answered. In that case the label
                // is moved and the address swap from the probe loop is reversed.
                if (SPD_DIMM[1] + SPD_DIMM[2] == 1)
                {
                    for (int i = 0; i < iDIMM; i++)
                    {
                        // The "3" test runs before the "2" test, so the labels trade places.
                        // Example: modules at 0xA0 and 0xA4 first give ["DIMM 1","DIMM 3"] with
                        // addresses [0xA0,0xA2]. After this loop they become ["DIMM 1","DIMM 2"]
                        // with [0xA0,0xA4].
                        timingrange.csDimm[i] = (timingrange.csDimm[i].IndexOf("3") != -1) ? "DIMM 2" :
                            ((timingrange.csDimm[i].IndexOf("2") != -1) ? "DIMM 3" : timingrange.csDimm[i]);
                        timingrange.bDimm[i] = (byte)((timingrange.bDimm[i] == 0xA2) ? 0xA4 : ((timingrange.bDimm[i] == 0xA4) ? 0xA2 : timingrange.bDimm[i]));
                    }
                }
            }
            // Lets the Windows Forms message loop process pending events before the longer timing
            // read that follows.
            Application.DoEvents();

            // Called only after csDimm and bDimm are complete, since that method works on the
            // slots found here.
            getDDR3TimingRange();
            
        }

        /// <summary>
        /// The two-slot variant probes only 0xA4 and 0xA6 and numbers them 1 and 2. No addresses
        /// are swapped.
        /// </summary>
        public void buildTimingRangeAMDII(string sNBChip)
        {

            Bus = 0xFF;
            Device1 = 0x04;
            Device2 = 0x05;
            Device3 = 0x06;
            Func = 0x00;

            string sDIMM = "";

            int iDIMM = 0;
 
            for (int i = 0xA4; i <= 0xA6; i += 2)
            {
                byte bTemp = (byte)Class_MSISMBService.ByteRead(i, 2);
                if (bTemp > 0x00 && bTemp != 0xFF)
                {
                    // (i - 0xA4) / 2 gives 0 for 0xA4 and 1 for 0xA6, which yields the labels
                    // "DIMM 1" and "DIMM 2".
                    sDIMM = string.Format("DIMM {0}", 1 + (i - 0xA4) / 2);
                    timingrange.csDimm.Insert(iDIMM, sDIMM);
                    timingrange.bDimm[iDIMM] = (byte)i;
                    iDIMM++;
                }
            }
            Application.DoEvents();
            getDDR3TimingRange();

        }

        /// <summary>
        /// Probes 0xA4 and 0xA6 first as DIMM 1 and 2. Only when DimmNum exceeds 2 does it go on to
        /// probe 0xA0 and 0xA2 as DIMM 3 and 4. Labels and list order therefore follow probe order,
        /// not address order.
        /// </summary>
        public void buildTimingRangeIvy(string sNBChip)
        {

            Bus = 0xFF;
            Device1 = 0x04;
            Device2 = 0x05;
            Device3 = 0x06;
            Func = 0x00;

            string sDIMM;
            int iDIMM = 0;

            for (int i = 0xA4; i <= 0xA6; i += 2)
            {
                byte bTemp = (byte)Class_MSISMBService.ByteRead(i, 2);
                if (bTemp > 0x00 && bTemp != 0xFF)
                {
                    sDIMM = string.Format("DIMM {0}", 1 + (i - 0xA4) / 2);
                    timingrange.csDimm.Insert(iDIMM, sDIMM);
                    timingrange.bDimm[iDIMM] = (byte)i;
                    iDIMM++;
                }
            }

            // With DimmNum of 2 or less, the lower pair is never read, so a module there is not
            // listed.
            if (DimmNum > 2)
            {
                for (int i = 0xA0; i <= 0xA2; i += 2)
                {
                    byte bTemp = (byte)Class_MSISMBService.ByteRead(i, 2);
                    if (bTemp > 0x00 && bTemp != 0xFF)
                    {
                        // The offset is 3 here, so 0xA0 becomes "DIMM 3" and 0xA2 becomes "DIMM
                        // 4", continuing after the first pair.
                        sDIMM = string.Format("DIMM {0}", 3 + (i - 0xA0) / 2);
                        timingrange.csDimm.Insert(iDIMM, sDIMM);
                        timingrange.bDimm[iDIMM] = (byte)i;
                        iDIMM++;
                    }
                }
            }
            Application.DoEvents();
            getDDR3TimingRange();

        }

        /// <summary>
        /// The fallback builder. With DimmNum equal to 2, it probes every fourth address (0xA0,
        /// 0xA4, 0xA8). Otherwise it probes all six even addresses from 0xA0 to 0xAA. The loop step
        /// reads DimmNum on every pass.
        /// </summary>
        public void buildTimingRangeP67(string sNBChip)
        {

            Bus = 0xFF;
            Device1 = 0x04;
            Device2 = 0x05;
            Device3 = 0x06;
            Func = 0x00;

            string sDIMM="";
            int iDIMM = 0;

            //loop DDR3 slave address.
            for (int i = 0xA0; i <= 0xAA; i = (DimmNum == 2) ? i + 4 : i + 2)
            {
                // Yields to the UI once per probed address, because each SMBus read blocks this
                // thread.
                Application.DoEvents();

                byte bTemp = (byte)Class_MSISMBService.ByteRead(i, 2);
                if (bTemp > 0x00 && bTemp != 0xFF)
                {
                    // The divisor matches the loop step, so the labels run 1, 2, 3 for the stride
                    // of 4 (0xA8 gives 1 + 8/4 = 3) and 1 to 6 for the stride of 2 (0xAA gives 1 +
                    // 10/2 = 6).
                    sDIMM = string.Format("DIMM {0}", 1 + (i - 0xA0) / ((DimmNum == 2) ? 4 : 2));

                    timingrange.csDimm.Insert(iDIMM, sDIMM);
                    timingrange.bDimm[iDIMM] = (byte)i;
                    iDIMM++;
                }
            }
            if (DimmNum == 2)
            {
                // If the two-slot probe found nothing, the odd set 0xA2, 0xA6 and 0xAA is tried
                // with the same numbering. When anything was found earlier, these addresses are
                // skipped.
                if (iDIMM == 0)
                {
                    for (int i = 0xA2; i <= 0xAA; i += 4)
                    {
                        Application.DoEvents();

                        byte bTemp = (byte)Class_MSISMBService.ByteRead(i, 2);
                        if (bTemp > 0x00 && bTemp != 0xFF)
                        {
                            // Labels again start from 1: 0xA2 gives "DIMM 1", 0xA6 gives "DIMM 2"
                            // and 0xAA gives "DIMM 3".
                            sDIMM = string.Format("DIMM {0}", 1 + (i - 0xA2) / 4);

                            timingrange.csDimm.Insert(iDIMM, sDIMM);
                            timingrange.bDimm[iDIMM] = (byte)i;
                            iDIMM++;
                        }
                    }
                }
            }
            Application.DoEvents();
            getDDR3TimingRange();
        }

        /// <summary>
        /// Lists populated slots by asking the service for the size of "Physical Memory 0" to
        /// "Physical Memory 7". It does not probe SMBus. For each populated slot, it reloads every
        /// timing option list from that slot's channel configuration and saves the returned values
        /// into that channel's TIMINGX79. It does not call getDDR3TimingRange.
        /// </summary>
        public void buildTimingRangeX79(string sNBChip)
        {
            string sDIMM, sChannel, sCH;  
            int iDIMM = 0;
            int iCH = 0;
            List<string> X79;
            string controlname;
            bool bDDR;
            TIMINGX79 DimmX79Ch1=new TIMINGX79();
            TIMINGX79 DimmX79Ch2=new TIMINGX79();
            TIMINGX79 DimmX79Ch3=new TIMINGX79();
            TIMINGX79 DimmX79Ch4=new TIMINGX79();
            TIMINGX79 DimmX79All=new TIMINGX79();

            X79 = new List<string>();

            // i takes the values 0, 2, … 14, so i/2 walks the eight entries 0 to 7 and 1 + i/2
            // gives labels 1 to 8.
            for (int i = 0; i <= 0x0E; i += 2)
            {
                sDIMM = string.Format("Physical Memory {0}", i/2);
                // A slot counts as populated unless the returned text is exactly "0 MBytes". Any
                // other text, including a different spelling of zero, is treated as present.
                sDIMM = Class_MSIWMIService.get_DDRSize(sDIMM);
                if (sDIMM != "0 MBytes")
                {
                    sDIMM = string.Format("DIMM{0}", 1 + i / 2);
                    timingrange.csDimm.Insert(iDIMM, sDIMM);

                    sChannel = string.Format("{0}", 1 + i / 2);
                    timingrange.csChannel.Insert(iDIMM, sChannel);

                    // Here bDimm holds the loop value i (0, 2, … 14), not a slave address as in
                    // the other builders.
                    timingrange.bDimm[iDIMM] = (byte)i;
                    iDIMM++;

                    // With eight slots, two consecutive slots share a channel. For example, i = 2
                    // gives (1 + 2) / 2 = 1 and i = 14 gives (7 + 2) / 2 = 4. Otherwise each slot
                    // is its own channel: i = 14 gives 8.
                    iCH = (DimmNum == 8) ? (i / 2 + 2) / 2 : i / 2 + 1;
                    sCH = string.Format("{0}", iCH);

                    // Appends the channel only when it differs from the last entry, so slots that
                    // share a channel produce one entry. For example, slots 1 and 2 in an
                    // eight-slot layout both map to channel 1 and add a single "1".
                    if( iDIMM > 1 )
                    {
                        if (timingrange.cs8DimmChannel[timingrange.cs8DimmChannel.Count - 1] != sCH) 
                            timingrange.cs8DimmChannel.Insert(timingrange.cs8DimmChannel.Count, sCH);
                    }
                    else
                        timingrange.cs8DimmChannel.Insert(iDIMM - 1, sCH);

                    // Each channel's settings are looked up under the control name "Channel N DRAM
                    // Configuration".
                    controlname = string.Format("Channel {0} DRAM Configuration", iCH);
                // bDDR is reset once per slot and then passed by reference through every lookup in
                // the sequence.
                bDDR = false;
                    // Each option follows the same three steps: empty the timingrange list, fetch
                    // the options into X79 while keeping the return value, then copy X79 into the
                    // list. The lists are emptied on every pass, so after the loop they hold only
                    // the last slot's channel.
                    timingrange.csCommandRate.Clear();
                // Command Rate is the only lookup whose last argument is "0". Every other timing
                // passes "1".
                x79CommandRate = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"Command Rate", controlname, ref bDDR, "1", "0");
                    for (int j = 0; j < X79.Count; j++)
                    {
                        timingrange.csCommandRate.Insert(j, X79[j]);
                    }
                    timingrange.cstCL.Clear();
                x79tCL = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"tCL", controlname, ref bDDR, "1", "1");
                    for (int j = 0; j < X79.Count; j++)
                    {
                        timingrange.cstCL.Insert(j, X79[j]);
                    }
                    timingrange.csTRCD.Clear();
                x79tRCD = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"tRCD", controlname, ref bDDR, "1", "1");
                    for (int j = 0; j < X79.Count; j++)
                    {
                        timingrange.csTRCD.Insert(j, X79[j]);
                    }
                    timingrange.csTRP.Clear();
                x79tRP = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"tRP", controlname, ref bDDR, "1", "1");
                    for (int j = 0; j < X79.Count; j++)
                    {
                        timingrange.csTRP.Insert(j, X79[j]);
                    }
                    timingrange.csTRAS.Clear();
                x79tRAS = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"tRAS", controlname, ref bDDR, "1", "1");
                    for (int j = 0; j < X79.Count; j++)
                    {
                        timingrange.csTRAS.Insert(j, X79[j]);
                    }
                    timingrange.csTRFC.Clear();
                x79tRFC = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"tRFC", controlname, ref bDDR, "1", "1");
                    for (int j = 0; j < X79.Count; j++)
                    {
                        timingrange.csTRFC.Insert(j, X79[j]);
                    }
                    timingrange.csTWR.Clear();
                x79tWR = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"tWR", controlname, ref bDDR, "1", "1");
                    for (int j = 0; j < X79.Count; j++)
                    {
                        timingrange.csTWR.Insert(j, X79[j]);
                    }
                    timingrange.csTWTR.Clear();
                x79tWTR = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"tWTR", controlname, ref bDDR, "1", "1");
                    for (int j = 0; j < X79.Count; j++)
                    {
                        timingrange.csTWTR.Insert(j, X79[j]);
                    }
                    timingrange.csTRRD.Clear();
                x79tRRD = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"tRRD", controlname, ref bDDR, "1", "1");
                    for (int j = 0; j < X79.Count; j++)
                    {
                        timingrange.csTRRD.Insert(j, X79[j]);
                    }
                    timingrange.csTRTP.Clear();
                x79tRTP = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"tRTP", controlname, ref bDDR, "1", "1");
                    for (int j = 0; j < X79.Count; j++)
                    {
                        timingrange.csTRTP.Insert(j, X79[j]);
                    }
                    timingrange.csTFAW.Clear();
                x79tFAW = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"tFAW", controlname, ref bDDR, "1", "1");
                    for (int j = 0; j < X79.Count; j++)
                    {
                        timingrange.csTFAW.Insert(j, X79[j]);
                    }
                    timingrange.cstWCL.Clear();
                x79tWCL = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"tWCL", controlname, ref bDDR, "1", "1");
                    for (int j = 0; j < X79.Count; j++)
                    {
                        timingrange.cstWCL.Insert(j, X79[j]);
                    }
                    timingrange.cstCKE.Clear();
                x79tCKE = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"tCKE", controlname, ref bDDR, "1", "1");
                    for (int j = 0; j < X79.Count; j++)
                    {
                        timingrange.cstCKE.Insert(j, X79[j]);
                    }
                    timingrange.cstRTL.Clear();
                x79tRTL = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"tRTL", controlname, ref bDDR, "1", "1");
                    for (int j = 0; j < X79.Count; j++)
                    {
                        timingrange.cstRTL.Insert(j, X79[j]);
                    }
                    timingrange.cstXP.Clear();
                x79tXP = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"tXP", controlname, ref bDDR, "1", "1");
                    for (int j = 0; j < X79.Count; j++)
                    {
                        timingrange.cstXP.Insert(j, X79[j]);
                    }
                    timingrange.csTRRDR2.Clear();
                x79tRRDR = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"tRRDR", controlname, ref bDDR, "1", "1");
                    for (int j = 0; j < X79.Count; j++)
                    {
                        timingrange.csTRRDR2.Insert(j, X79[j]);
                    }
                    timingrange.csTRRDD2.Clear();
                x79tRRDD = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"tRRDD", controlname, ref bDDR, "1", "1");
                    for (int j = 0; j < X79.Count; j++)
                    {
                        timingrange.csTRRDD2.Insert(j, X79[j]);
                    }
                    timingrange.csTWWDR2.Clear();
                x79tWWDR = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"tWWDR", controlname, ref bDDR, "1", "1");
                    for (int j = 0; j < X79.Count; j++)
                    {
                        timingrange.csTWWDR2.Insert(j, X79[j]);
                    }
                    timingrange.csTWWDD2.Clear();
                x79tWWDD = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"tWWDD", controlname, ref bDDR, "1", "1");
                    for (int j = 0; j < X79.Count; j++)
                    {
                        timingrange.csTWWDD2.Insert(j, X79[j]);
                    }
                    timingrange.csTRWDRDD2.Clear();
                x79tRWDRDD = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"tRWDRDD", controlname, ref bDDR, "1", "1");
                    for (int j = 0; j < X79.Count; j++)
                    {
                        timingrange.csTRWDRDD2.Insert(j, X79[j]);
                    }
                    timingrange.csTWRDRDD2.Clear();
                x79tWRDRDD = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"tWRDRDD", controlname, ref bDDR, "1", "1");
                    for (int j = 0; j < X79.Count; j++)
                    {
                        timingrange.csTWRDRDD2.Insert(j, X79[j]);
                    }
                    timingrange.csTRWSR2.Clear();
                x79tRWSR = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"tRWSR", controlname, ref bDDR, "1", "1");
                    for (int j = 0; j < X79.Count; j++)
                    {
                        timingrange.csTRWSR2.Insert(j, X79[j]);
                    }
                    // The channel number is kept as text in Channelx79, in the same form used for
                    // cs8DimmChannel.
                    string tmp = string.Format( "{0}", iCH );
                    // Only channels 1 to 4 have a snapshot. When iCH exceeds 4, which can happen
                    // outside the eight-slot layout, the values are read but not stored. A second
                    // slot on the same channel overwrites the first one's values.
                    switch (iCH)
                    {

                        case 1:
                            DimmX79Ch1.Channelx79 = tmp;
                            DimmX79Ch1.CommandRatex79 = x79CommandRate;
                            DimmX79Ch1.TCLx79 = x79tCL;
                            DimmX79Ch1.TRCDx79 = x79tRCD;
                            DimmX79Ch1.TRPx79 = x79tRP;
                            DimmX79Ch1.TRASx79 = x79tRAS;
                            DimmX79Ch1.TRFCx79 = x79tRFC;
                            DimmX79Ch1.TWRx79 = x79tWR;
                            DimmX79Ch1.TWTRx79 = x79tWTR;
                            DimmX79Ch1.TRRDx79 = x79tRRD;
                            DimmX79Ch1.TRTPx79 = x79tRTP;
                            DimmX79Ch1.TFAWx79 = x79tFAW;
                            DimmX79Ch1.tWCLx79 = x79tWCL;
                            DimmX79Ch1.tCKEx79 = x79tCKE;
                            DimmX79Ch1.tRTLx79 = x79tRTL;
                            DimmX79Ch1.tXPx79 = x79tXP;
                            DimmX79Ch1.TRRDRx79 = x79tRRDR;
                            DimmX79Ch1.TRRDDx79 = x79tRRDD;
                            DimmX79Ch1.TWWDRx79 = x79tWWDR;
                            DimmX79Ch1.TWWDDx79 = x79tWWDD;
                            DimmX79Ch1.TRWDRDDx79 = x79tRWDRDD;
                            DimmX79Ch1.TWRDRDDx79 = x79tWRDRDD;
                            DimmX79Ch1.TRWSRx79 = x79tRWSR;
                            break;
                        case 2:
                            DimmX79Ch2.Channelx79 = tmp;
                            DimmX79Ch2.CommandRatex79 = x79CommandRate;
                            DimmX79Ch2.TCLx79 = x79tCL;
                            DimmX79Ch2.TRCDx79 = x79tRCD;
                            DimmX79Ch2.TRPx79 = x79tRP;
                            DimmX79Ch2.TRASx79 = x79tRAS;
                            DimmX79Ch2.TRFCx79 = x79tRFC;
                            DimmX79Ch2.TWRx79 = x79tWR;
                            DimmX79Ch2.TWTRx79 = x79tWTR;
                            DimmX79Ch2.TRRDx79 = x79tRRD;
                            DimmX79Ch2.TRTPx79 = x79tRTP;
                            DimmX79Ch2.TFAWx79 = x79tFAW;
                            DimmX79Ch2.tWCLx79 = x79tWCL;
                            DimmX79Ch2.tCKEx79 = x79tCKE;
                            DimmX79Ch2.tRTLx79 = x79tRTL;
                            DimmX79Ch2.tXPx79 = x79tXP;
                            DimmX79Ch2.TRRDRx79 = x79tRRDR;
                            DimmX79Ch2.TRRDDx79 = x79tRRDD;
                            DimmX79Ch2.TWWDRx79 = x79tWWDR;
                            DimmX79Ch2.TWWDDx79 = x79tWWDD;
                            DimmX79Ch2.TRWDRDDx79 = x79tRWDRDD;
                            DimmX79Ch2.TWRDRDDx79 = x79tWRDRDD;
                            DimmX79Ch2.TRWSRx79 = x79tRWSR;
                            break;
                        case 3:
                            DimmX79Ch3.Channelx79 = tmp;
                            DimmX79Ch3.CommandRatex79 = x79CommandRate;
                            DimmX79Ch3.TCLx79 = x79tCL;
                            DimmX79Ch3.TRCDx79 = x79tRCD;
                            DimmX79Ch3.TRPx79 = x79tRP;
                            DimmX79Ch3.TRASx79 = x79tRAS;
                            DimmX79Ch3.TRFCx79 = x79tRFC;
                            DimmX79Ch3.TWRx79 = x79tWR;
                            DimmX79Ch3.TWTRx79 = x79tWTR;
                            DimmX79Ch3.TRRDx79 = x79tRRD;
                            DimmX79Ch3.TRTPx79 = x79tRTP;
                            DimmX79Ch3.TFAWx79 = x79tFAW;
                            DimmX79Ch3.tWCLx79 = x79tWCL;
                            DimmX79Ch3.tCKEx79 = x79tCKE;
                            DimmX79Ch3.tRTLx79 = x79tRTL;
                            DimmX79Ch3.tXPx79 = x79tXP;
                            DimmX79Ch3.TRRDRx79 = x79tRRDR;
                            DimmX79Ch3.TRRDDx79 = x79tRRDD;
                            DimmX79Ch3.TWWDRx79 = x79tWWDR;
                            DimmX79Ch3.TWWDDx79 = x79tWWDD;
                            DimmX79Ch3.TRWDRDDx79 = x79tRWDRDD;
                            DimmX79Ch3.TWRDRDDx79 = x79tWRDRDD;
                            DimmX79Ch3.TRWSRx79 = x79tRWSR;
                            break;
                        case 4:
                            DimmX79Ch4.Channelx79 = tmp;
                            DimmX79Ch4.CommandRatex79 = x79CommandRate;
                            DimmX79Ch4.TCLx79 = x79tCL;
                            DimmX79Ch4.TRCDx79 = x79tRCD;
                            DimmX79Ch4.TRPx79 = x79tRP;
                            DimmX79Ch4.TRASx79 = x79tRAS;
                            DimmX79Ch4.TRFCx79 = x79tRFC;
                            DimmX79Ch4.TWRx79 = x79tWR;
                            DimmX79Ch4.TWTRx79 = x79tWTR;
                            DimmX79Ch4.TRRDx79 = x79tRRD;
                            DimmX79Ch4.TRTPx79 = x79tRTP;
                            DimmX79Ch4.TFAWx79 = x79tFAW;
                            DimmX79Ch4.tWCLx79 = x79tWCL;
                            DimmX79Ch4.tCKEx79 = x79tCKE;
                            DimmX79Ch4.tRTLx79 = x79tRTL;
                            DimmX79Ch4.tXPx79 = x79tXP;
                            DimmX79Ch4.TRRDRx79 = x79tRRDR;
                            DimmX79Ch4.TRRDDx79 = x79tRRDD;
                            DimmX79Ch4.TWWDRx79 = x79tWWDR;
                            DimmX79Ch4.TWWDDx79 = x79tWWDD;
                            DimmX79Ch4.TRWDRDDx79 = x79tRWDRDD;
                            DimmX79Ch4.TWRDRDDx79 = x79tWRDRDD;
                            DimmX79Ch4.TRWSRx79 = x79tRWSR;
                            break;
                    }

                }
            }
            // All four channel snapshots are stored even if unused, so an empty channel keeps a
            // freshly created TIMINGX79 with whatever defaults that type has.
            DimmX79[0] = DimmX79Ch1; 
            DimmX79[1] = DimmX79Ch2;
            DimmX79[2] = DimmX79Ch3;
            DimmX79[3] = DimmX79Ch4;
            // csChannel has one entry per populated slot, not per channel, so two slots on the
            // same channel still cause the combined "All" entry to be added.
            if (timingrange.csChannel.Count > 1)
            {
                timingrange.csChannel.Insert(timingrange.csChannel.Count, @"All");
                timingrange.cs8DimmChannel.Insert(timingrange.cs8DimmChannel.Count, @"All");
                // The combined settings come from "Advanced DRAM Configuration" instead of a
                // per-channel name. Both channel lists get a trailing "All" to match.
                controlname = @"Advanced DRAM Configuration";
                timingrange.csCommandRate.Clear();
            bDDR = false;
            // This repeats the per-channel sequence in the same order, so every timingrange list
            // now ends up holding the combined options instead of the last channel's.
            x79CommandRate = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"Command Rate", controlname, ref bDDR, "1", "0");
                for (int j = 0; j < X79.Count; j++)
                {
                    timingrange.csCommandRate.Insert(j, X79[j]);
                }
                timingrange.cstCL.Clear();
            x79tCL = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"tCL", controlname, ref bDDR, "1", "1");
                for (int j = 0; j < X79.Count; j++)
                {
                    timingrange.cstCL.Insert(j, X79[j]);
                }
                timingrange.csTRCD.Clear();
            x79tRCD = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"tRCD", controlname, ref bDDR, "1", "1");
                for (int j = 0; j < X79.Count; j++)
                {
                    timingrange.csTRCD.Insert(j, X79[j]);
                }
                timingrange.csTRP.Clear();
            x79tRP = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"tRP", controlname, ref bDDR, "1", "1");
                for (int j = 0; j < X79.Count; j++)
                {
                    timingrange.csTRP.Insert(j, X79[j]);
                }
                timingrange.csTRAS.Clear();
            x79tRAS = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"tRAS", controlname, ref bDDR, "1", "1");
                for (int j = 0; j < X79.Count; j++)
                {
                    timingrange.csTRAS.Insert(j, X79[j]);
                }
                timingrange.csTRFC.Clear();
            x79tRFC = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"tRFC", controlname, ref bDDR, "1", "1");
                for (int j = 0; j < X79.Count; j++)
                {
                    timingrange.csTRFC.Insert(j, X79[j]);
                }
                timingrange.csTWR.Clear();
            x79tWR = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"tWR", controlname, ref bDDR, "1", "1");
                for (int j = 0; j < X79.Count; j++)
                {
                    timingrange.csTWR.Insert(j, X79[j]);
                }
                timingrange.csTWTR.Clear();
            x79tWTR = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"tWTR", controlname, ref bDDR, "1", "1");
                for (int j = 0; j < X79.Count; j++)
                {
                    timingrange.csTWTR.Insert(j, X79[j]);
                }
                timingrange.csTRRD.Clear();
            x79tRRD = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"tRRD", controlname, ref bDDR, "1", "1");
                for (int j = 0; j < X79.Count; j++)
                {
                    timingrange.csTRRD.Insert(j, X79[j]);
                }
                timingrange.csTRTP.Clear();
            x79tRTP = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"tRTP", controlname, ref bDDR, "1", "1");
                for (int j = 0; j < X79.Count; j++)
                {
                    timingrange.csTRTP.Insert(j, X79[j]);
                }
                timingrange.csTFAW.Clear();
            x79tFAW = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"tFAW", controlname, ref bDDR, "1", "1");
                for (int j = 0; j < X79.Count; j++)
                {
                    timingrange.csTFAW.Insert(j, X79[j]);
                }
                timingrange.cstWCL.Clear();
            x79tWCL = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"tWCL", controlname, ref bDDR, "1", "1");
                for (int j = 0; j < X79.Count; j++)
                {
                    timingrange.cstWCL.Insert(j, X79[j]);
                }
                timingrange.cstCKE.Clear();
            x79tCKE = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"tCKE", controlname, ref bDDR, "1", "1");
                for (int j = 0; j < X79.Count; j++)
                {
                    timingrange.cstCKE.Insert(j, X79[j]);
                }
                timingrange.cstRTL.Clear();
            x79tRTL = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"tRTL", controlname, ref bDDR, "1", "1");
                for (int j = 0; j < X79.Count; j++)
                {
                    timingrange.cstRTL.Insert(j, X79[j]);
                }
                timingrange.cstXP.Clear();
            x79tXP = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"tXP", controlname, ref bDDR, "1", "1");
                for (int j = 0; j < X79.Count; j++)
                {
                    timingrange.cstXP.Insert(j, X79[j]);
                }
                timingrange.csTRRDR2.Clear();
            x79tRRDR = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"tRRDR", controlname, ref bDDR, "1", "1");
                for (int j = 0; j < X79.Count; j++)
                {
                    timingrange.csTRRDR2.Insert(j, X79[j]);
                }
                timingrange.csTRRDD2.Clear();
            x79tRRDD = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"tRRDD", controlname, ref bDDR, "1", "1");
                for (int j = 0; j < X79.Count; j++)
                {
                    timingrange.csTRRDD2.Insert(j, X79[j]);
                }
                timingrange.csTWWDR2.Clear();
            x79tWWDR = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"tWWDR", controlname, ref bDDR, "1", "1");
                for (int j = 0; j < X79.Count; j++)
                {
                    timingrange.csTWWDR2.Insert(j, X79[j]);
                }
                timingrange.csTWWDD2.Clear();
            x79tWWDD = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"tWWDD", controlname, ref bDDR, "1", "1");
                for (int j = 0; j < X79.Count; j++)
                {
                    timingrange.csTWWDD2.Insert(j, X79[j]);
                }
                timingrange.csTRWDRDD2.Clear();
            x79tRWDRDD = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"tRWDRDD", controlname, ref bDDR, "1", "1");
                for (int j = 0; j < X79.Count; j++)
                {
                    timingrange.csTRWDRDD2.Insert(j, X79[j]);
                }
                timingrange.csTWRDRDD2.Clear();
            x79tWRDRDD = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"tWRDRDD", controlname, ref bDDR, "1", "1");
                for (int j = 0; j < X79.Count; j++)
                {
                    timingrange.csTWRDRDD2.Insert(j, X79[j]);
                }
                timingrange.csTRWSR2.Clear();
            x79tRWSR = Class_MSIBIOSDataService.GetBIOSC(ref X79, @"tRWSR", controlname, ref bDDR, "1", "1");
                for (int j = 0; j < X79.Count; j++)
                {
                    timingrange.csTRWSR2.Insert(j, X79[j]);
                }

                // The combined snapshot uses the text "All" as its channel. The return values just
                // fetched are copied field by field, as in the per-channel cases.
                DimmX79All.Channelx79 = @"All";
                DimmX79All.CommandRatex79 = x79CommandRate;
                DimmX79All.TCLx79 = x79tCL;
                DimmX79All.TRCDx79 = x79tRCD;
                DimmX79All.TRPx79 = x79tRP;
                DimmX79All.TRASx79 = x79tRAS;
                DimmX79All.TRFCx79 = x79tRFC;
                DimmX79All.TWRx79 = x79tWR;
                DimmX79All.TWTRx79 = x79tWTR;
                DimmX79All.TRRDx79 = x79tRRD;
                DimmX79All.TRTPx79 = x79tRTP;
                DimmX79All.TFAWx79 = x79tFAW;
                DimmX79All.tWCLx79 = x79tWCL;
                DimmX79All.tCKEx79 = x79tCKE;
                DimmX79All.tRTLx79 = x79tRTL;
                DimmX79All.tXPx79 = x79tXP;
                DimmX79All.TRRDRx79 = x79tRRDR;
                DimmX79All.TRRDDx79 = x79tRRDD;
                DimmX79All.TWWDRx79 = x79tWWDR;
                DimmX79All.TWWDDx79 = x79tWWDD;
                DimmX79All.TRWDRDDx79 = x79tRWDRDD;
                DimmX79All.TWRDRDDx79 = x79tWRDRDD;
                DimmX79All.TRWSRx79 = x79tRWSR;
                // Index 4 is written only when more than one slot was found. Otherwise it keeps
                // whatever DimmX79 held before.
                DimmX79[4] = DimmX79All;
            }

        }


    }
}
