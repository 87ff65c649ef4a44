/*
 * Maps a numeric timing id to a BIOS item name and writes Value to it through
 * Class_MSIBIOSDataService. It first sets DRAM Timing Mode to Link when iChannel is 4 and to
 * Unlink otherwise. The configuration page and index it writes depend on whether sNBChip is
 * "X299", whether MOTHERBOARD_VARIABLE.bRealCoffeeLake is set, or neither. An iChannel of 4 stands
 * for both channels, so each branch also writes the per-channel slots. On other boards, a write
 * whose bResult stays false is repeated at index 1, and some items repeat it unconditionally.
 */
using System.Windows;
using System.Management;
using Microsoft.Win32;
using System.Windows.Controls;
using CommandCenter.Class;
using System.ServiceProcess;

namespace CommandCenter.DDR.Timing
{
    // クラス   ：DDRTIMING
    // 機　能   ：指定したタイミング値をマザーボードに設定する
    public partial class DDRTIMING
    {
        // 関数　　：setSkylakeTimingValue
        // 機　能　：指定されたタイミングをマザーボードに書き込みする
        // 引　数　：Timing = 書き込むデバイスタイミング
        //           Value = 書き込みたい値
        public void setSkylakeTimingValue(int Timing, string Value, int iChannel)
        {
            string dramConfig = "";
            bool bResult = false;

            // Runs before the item lookup, so an unmapped Timing still switches the mode before
            // the method returns. Any iChannel other than 4, including 0 and 1, gives Unlink.
            Class_MSIBIOSDataService.SetBIOS("DRAM Timing Mode", iChannel == 4 ? "Link" : "Unlink", "0");

            // Index 2 remains in effect for X299 with any channel but 1, and for every non-X299,
            // non-CoffeeLake board.
            int iIndex = 2;
            if (sNBChip == "X299")
            {
                dramConfig = "Advanced DRAM Configuration";
                if (iChannel == 1)
                {
                    // Example on X299: channel 0 writes index 2, channel 1 writes index 4, and
                    // channel 4 writes index 2 and then both 2 and 4 again below.
                    iIndex = 4;
                }
            }
            else if (MOTHERBOARD_VARIABLE.bRealCoffeeLake)
            {
                dramConfig = "Advanced DRAM Configuration";
                // Example: channel 0 gives index 1 and channel 1 gives index 2. Channel 4 gives
                // index 5, and the CoffeeLake block below then adds writes at indexes 1 and 2.
                iIndex = iChannel + 1;
            }
            else
            {
                // iChannel 4 uses the shared page. iChannel 0 gives "Channel A DRAM
                // Configuration". Any other value gives Channel B.
                dramConfig = iChannel == 4 ? "Advanced DRAM Configuration" : string.Format("Channel {0} DRAM Configuration", iChannel == 0 ? "A" : "B");
            }

            // 設定項目名
            string sItem = null;
            // 予備インデックスのみで設定する項目
            bool bShortRetry = false;
            // チャネル別の予備インデックスを常に設定する項目
            bool bForceRetry = false;

            // Ids with no case leave sItem null. Some names are reached by two ids, such as 49 and
            // 78 for tRDRDDR. The higher id differs only in setting bShortRetry, which changes how
            // the write is done and not which item is written.
            switch (Timing)
            {
                case 1:
                    sItem = "Command Rate";
                    break;
                case 2:
                    sItem = "tCL";
                    break;
                case 3:
                    sItem = "tRCD";
                    break;
                case 6:
                    sItem = "tRP";
                    // bForceRetry affects only the iChannel 4 path on boards that are neither X299
                    // nor CoffeeLake. There it forces the index-1 channel writes even when bResult
                    // is true.
                    bForceRetry = true;
                    break;
                case 7:
                    sItem = "tRAS";
                    bForceRetry = true;
                    break;
                case 8:
                    sItem = "tRFC";
                    bForceRetry = true;
                    break;
                case 9:
                    sItem = "tWR";
                    break;
                case 10:
                    sItem = "tWTR";
                    break;
                case 11:
                    sItem = "tWTR_L";
                    // bShortRetry, like bForceRetry, is read only in the branch for non-X299,
                    // non-CoffeeLake boards.
                    bShortRetry = true;
                    break;
                case 12:
                    sItem = "tRRD";
                    break;
                case 13:
                    sItem = "tRRD_L";
                    bShortRetry = true;
                    break;
                case 14:
                    sItem = "tRTP";
                    break;
                case 15:
                    sItem = "tFAW";
                    break;
                case 17:
                    sItem = "tCWL";
                    break;
                case 18:
                    sItem = "tCKE";
                    break;
                case 21:
                    sItem = "tCCD";
                    break;
                case 22:
                    sItem = "tCCD_L";
                    break;
                case 23:
                    sItem = "tCCD_WR";
                    break;
                case 24:
                    sItem = "tCCD_WR_L";
                    break;
                case 76:
                    sItem = "tRDRDSG";
                    bShortRetry = true;
                    break;
                case 77:
                    sItem = "tRDRDDG";
                    bShortRetry = true;
                    break;
                case 49:
                    sItem = "tRDRDDR";
                    break;
                case 78:
                    sItem = "tRDRDDR";
                    bShortRetry = true;
                    break;
                case 50:
                    sItem = "tRDRDDD";
                    break;
                case 79:
                    sItem = "tRDRDDD";
                    bShortRetry = true;
                    break;
                case 51:
                    sItem = "tRDRDDS";
                    break;
                case 52:
                    sItem = "tRDRDDS_L";
                    break;
                case 80:
                    sItem = "tWRWRSG";
                    bShortRetry = true;
                    break;
                case 81:
                    sItem = "tWRWRDG";
                    bShortRetry = true;
                    break;
                case 54:
                    sItem = "tWRWRDR";
                    break;
                case 82:
                    sItem = "tWRWRDR";
                    bShortRetry = true;
                    break;
                case 55:
                    sItem = "tWRWRDD";
                    break;
                case 83:
                    sItem = "tWRWRDD";
                    bShortRetry = true;
                    break;
                case 56:
                    sItem = "tWRWRDS";
                    break;
                case 57:
                    sItem = "tWRWRDS_L";
                    break;
                case 88:
                    sItem = "tWRRDSG";
                    bShortRetry = true;
                    break;
                case 89:
                    sItem = "tWRRDDG";
                    bShortRetry = true;
                    break;
                case 59:
                    sItem = "tWRRDDR";
                    break;
                case 90:
                    sItem = "tWRRDDR";
                    bShortRetry = true;
                    break;
                case 60:
                    sItem = "tWRRDDD";
                    break;
                case 91:
                    sItem = "tWRRDDD";
                    bShortRetry = true;
                    break;
                case 61:
                    sItem = "tWRRDDS";
                    break;
                case 84:
                    sItem = "tRDWRSG";
                    bShortRetry = true;
                    break;
                case 85:
                    sItem = "tRDWRDG";
                    bShortRetry = true;
                    break;
                case 63:
                    sItem = "tRDWRSR";
                    break;
                case 64:
                    sItem = "tRDWRDR";
                    break;
                case 86:
                    sItem = "tRDWRDR";
                    bShortRetry = true;
                    break;
                case 65:
                    sItem = "tRDWRDD";
                    break;
                case 87:
                    sItem = "tRDWRDD";
                    bShortRetry = true;
                    break;
                case 66:
                    sItem = "tRDWRDS";
                    break;
                default:
                    break;
            }

            // Unknown Timing exits here with no item written, but the timing mode set above stays
            // changed.
            if (sItem == null)
            {
                return;
            }

            // The X299 and CoffeeLake branches ignore bShortRetry, bForceRetry and the value of
            // bResult.
            if (sNBChip == "X299")
            {
                Class_MSIBIOSDataService.SetBIOSC(sItem, Value, dramConfig, ref bResult, "0", "1", iIndex);
                // With iChannel 4, iIndex is 2 here, so index 2 receives the value twice before
                // index 4.
                if (iChannel == 4)
                {
                    Class_MSIBIOSDataService.SetBIOSC(sItem, Value, dramConfig, ref bResult, "0", "1", 2);
                    Class_MSIBIOSDataService.SetBIOSC(sItem, Value, dramConfig, ref bResult, "0", "1", 4);
                }
            }
            else if (MOTHERBOARD_VARIABLE.bRealCoffeeLake)
            {
                Class_MSIBIOSDataService.SetBIOSC(sItem, Value, dramConfig, ref bResult, "0", "1", iIndex);
                // With iChannel 4, iIndex is 5, so the write to index 5 is followed by writes to
                // indexes 1 and 2.
                if (iChannel == 4)
                {
                    Class_MSIBIOSDataService.SetBIOSC(sItem, Value, dramConfig, ref bResult, "0", "1", 1);
                    Class_MSIBIOSDataService.SetBIOSC(sItem, Value, dramConfig, ref bResult, "0", "1", 2);
                }
            }
            else if (bShortRetry)
            {
                // Short-retry items are written only at index 1 and never at iIndex. With iChannel
                // 4, dramConfig is the Advanced page, and the same index-1 write is then repeated
                // on both channel pages.
                Class_MSIBIOSDataService.SetBIOSC(sItem, Value, dramConfig, ref bResult, "0", "1", 1);
                if (iChannel == 4)
                {
                    Class_MSIBIOSDataService.SetBIOSC(sItem, Value, "Channel A DRAM Configuration", ref bResult, "0", "1", 1);
                    Class_MSIBIOSDataService.SetBIOSC(sItem, Value, "Channel B DRAM Configuration", ref bResult, "0", "1", 1);
                }
            }
            else
            {
                // iIndex is always 2 in this branch because it is set only in the X299 and
                // CoffeeLake branches.
                Class_MSIBIOSDataService.SetBIOSC(sItem, Value, dramConfig, ref bResult, "0", "1", iIndex);
                // bResult is passed by reference and checked after the call. If it is still false,
                // the same item is written again at index 1 on the same page.
                if (!bResult)
                {
                    Class_MSIBIOSDataService.SetBIOSC(sItem, Value, dramConfig, ref bResult, "0", "1", 1);
                }
                if (iChannel == 4)
                {
                    // For linked channels, the value is also written to each channel page at
                    // iIndex, after the Advanced page.
                    Class_MSIBIOSDataService.SetBIOSC(sItem, Value, "Channel A DRAM Configuration", ref bResult, "0", "1", iIndex);
                    Class_MSIBIOSDataService.SetBIOSC(sItem, Value, "Channel B DRAM Configuration", ref bResult, "0", "1", iIndex);
                    // The check comes after both channel writes. For tRP, tRAS and tRFC,
                    // bForceRetry makes the index-1 writes happen whatever bResult holds.
                    if (!bResult || bForceRetry)
                    {
                        Class_MSIBIOSDataService.SetBIOSC(sItem, Value, "Channel A DRAM Configuration", ref bResult, "0", "1", 1);
                        Class_MSIBIOSDataService.SetBIOSC(sItem, Value, "Channel B DRAM Configuration", ref bResult, "0", "1", 1);
                    }
                }
            }
        }
    }
}
