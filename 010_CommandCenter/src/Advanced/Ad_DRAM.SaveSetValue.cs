/*
 * Writes DRAM timing values to plain-text files under the Windows directory, one "NAME = value"
 * line per timing. SaveSetValue builds a file for the channel shown in the Channel_value label
 * from the ApplySetting and CurrentSetting arrays. The CPU name strings and the DDR4 flag in
 * MOTHERBOARD_VARIABLE decide which timings it writes. SaveS3Value writes a single S3Timing.adram
 * file from live values returned by sMB.GetTimingValue for channels 1 to 4, but only when CPU_Name
 * contains "HasWell". Both methods delete any existing file first, so each save holds only what
 * that call wrote.
 */
using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace CommandCenter.Advanced
{
public partial class Ad_DRAM : Window
{
/// <summary>
/// Saves the timings for one channel, picking each value in the same way: the applied value when it
/// is set, otherwise the current value. Keys follow a fixed order, and the index used for each key
/// is fixed, such as 2 for TCL, 3 for TRCD and 6 for TRP. Indexes such as 4, 5, 16, 19 and 20 are
/// never written on any CPU path.
/// </summary>
private void SaveSetValue()
{
        string strWrite = "";
        // FindName searches the window's name scope, and the "as" cast gives null for a missing
        // element. channel.Content is used without a check, so a Channel_value label must exist.
        Label channel = FindName("Channel_value") as Label;
        // The label content becomes part of the file name, so each channel gets its own file:
        // content "2" gives "Timing2.adram". The relative part has no leading separator, so
        // strWindir must already end with a backslash.
        string strPath = string.Format(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\Timing{0}.adram", channel.Content);
        // Any earlier file for this channel is removed before a new one is created, so stale keys
        // from a previous save cannot remain.
        if (File.Exists(strPath))
        {
            File.Delete(strPath);
        }
        FileStream f = File.Create(strPath);
        // Lines are written through a StreamWriter with Encoding.Default, and the content is only
        // ASCII key names and integers.
        StreamWriter sw = new StreamWriter(f, Encoding.Default);
        // ApplySetting uses -1 to mean "not changed", and CurrentSetting then supplies the value.
        // For example, ApplySetting[2] = -1 with CurrentSetting[2] = 16 writes "TCL = 16", and
        // ApplySetting[2] = 18 writes "TCL = 18" whatever the current value is.
        int value_str = 0;
        // String.Contains is an ordinal, case-sensitive test, so the CPU_Real_Name text must match
        // these spellings exactly for this branch to be chosen. On this path the _L variants are
        // written without checking bDDR4.
        if(MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
        {
            value_str = ApplySetting[1];
            strWrite = string.Format("CommandRate = {0}", value_str == -1 ? CurrentSetting[1] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[2];
            strWrite = string.Format("TCL = {0}", value_str == -1 ? CurrentSetting[2] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[3];
            strWrite = string.Format("TRCD = {0}", value_str == -1 ? CurrentSetting[3] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[6];
            strWrite = string.Format("TRP = {0}", value_str == -1 ? CurrentSetting[6] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[7];
            strWrite = string.Format("TRAS = {0}", value_str == -1 ? CurrentSetting[7] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[8];
            strWrite = string.Format("TRFC = {0}", value_str == -1 ? CurrentSetting[8] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[9];
            strWrite = string.Format("TWR = {0}", value_str == -1 ? CurrentSetting[9] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[10];
            strWrite = string.Format("TWTR = {0}", value_str == -1 ? CurrentSetting[10] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[11];
            strWrite = string.Format("TWTR_L = {0}", value_str == -1 ? CurrentSetting[11] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[12];
            strWrite = string.Format("TRRD = {0}", value_str == -1 ? CurrentSetting[12] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[13];
            strWrite = string.Format("TRRD_L = {0}", value_str == -1 ? CurrentSetting[13] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[14];
            strWrite = string.Format("TRTP = {0}", value_str == -1 ? CurrentSetting[14] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[15];
            strWrite = string.Format("TFAW = {0}", value_str == -1 ? CurrentSetting[15] : value_str);
            sw.WriteLine(strWrite);
            // Index 16 is skipped between TFAW and tCWL. The same gap appears in the other branch
            // and in SaveS3Value.
            value_str = ApplySetting[17];
            strWrite = string.Format("tCWL = {0}", value_str == -1 ? CurrentSetting[17] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[18];
            strWrite = string.Format("tCKE = {0}", value_str == -1 ? CurrentSetting[18] : value_str);
            sw.WriteLine(strWrite);
            // The tCCD group, indexes 21 to 24, appears only on this CPU path. The other branch
            // stops at tCKE.
            value_str = ApplySetting[21];
            strWrite = string.Format("tCCD = {0}", value_str == -1 ? CurrentSetting[21] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[22];
            strWrite = string.Format("tCCD_L = {0}", value_str == -1 ? CurrentSetting[22] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[23];
            strWrite = string.Format("tCCD_WR = {0}", value_str == -1 ? CurrentSetting[23] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[24];
            strWrite = string.Format("tCCD_WR_L = {0}", value_str == -1 ? CurrentSetting[24] : value_str);
            sw.WriteLine(strWrite);
        }
        else
        {
            // Every other CPU gets the same primary keys, except the tCCD group, and in the same
            // order.
            value_str = ApplySetting[1];
            strWrite = string.Format("CommandRate = {0}", value_str == -1 ? CurrentSetting[1] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[2];
            strWrite = string.Format("TCL = {0}", value_str == -1 ? CurrentSetting[2] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[3];
            strWrite = string.Format("TRCD = {0}", value_str == -1 ? CurrentSetting[3] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[6];
            strWrite = string.Format("TRP = {0}", value_str == -1 ? CurrentSetting[6] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[7];
            strWrite = string.Format("TRAS = {0}", value_str == -1 ? CurrentSetting[7] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[8];
            strWrite = string.Format("TRFC = {0}", value_str == -1 ? CurrentSetting[8] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[9];
            strWrite = string.Format("TWR = {0}", value_str == -1 ? CurrentSetting[9] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[10];
            strWrite = string.Format("TWTR = {0}", value_str == -1 ? CurrentSetting[10] : value_str);
            sw.WriteLine(strWrite);
            // When bDDR4 is false, the TWTR_L and TRRD_L lines are left out. The file then has two
            // fewer lines, and TRRD directly follows TWTR.
            if(MOTHERBOARD_VARIABLE.bDDR4)
            {
                value_str = ApplySetting[11];
                strWrite = string.Format("TWTR_L = {0}", value_str == -1 ? CurrentSetting[11] : value_str);
                sw.WriteLine(strWrite);
            }
            value_str = ApplySetting[12];
            strWrite = string.Format("TRRD = {0}", value_str == -1 ? CurrentSetting[12] : value_str);
            sw.WriteLine(strWrite);
            if(MOTHERBOARD_VARIABLE.bDDR4)
            {
                value_str = ApplySetting[13];
                strWrite = string.Format("TRRD_L = {0}", value_str == -1 ? CurrentSetting[13] : value_str);
                sw.WriteLine(strWrite);
            }
            value_str = ApplySetting[14];
            strWrite = string.Format("TRTP = {0}", value_str == -1 ? CurrentSetting[14] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[15];
            strWrite = string.Format("TFAW = {0}", value_str == -1 ? CurrentSetting[15] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[17];
            strWrite = string.Format("tCWL = {0}", value_str == -1 ? CurrentSetting[17] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[18];
            strWrite = string.Format("tCKE = {0}", value_str == -1 ? CurrentSetting[18] : value_str);
            sw.WriteLine(strWrite);
        }
        // This is the same name test as the primary block above, run again, so that the secondary
        // timings are chosen on their own.
        if(MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
        {
            // Indexes 49 to 66 are used here, but 53, 58 and 62 are never written. The
            // read-to-write group, indexes 63 to 66, is written before the write-to-read group,
            // indexes 59 to 61, so the key order does not follow index order.
            value_str = ApplySetting[49];
            strWrite = string.Format("TRDRDDR = {0}", value_str == -1 ? CurrentSetting[49] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[50];
            strWrite = string.Format("TRDRDDD = {0}", value_str == -1 ? CurrentSetting[50] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[51];
            strWrite = string.Format("TRDRDDS = {0}", value_str == -1 ? CurrentSetting[51] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[52];
            strWrite = string.Format("TRDRDDS_L = {0}", value_str == -1 ? CurrentSetting[52] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[54];
            strWrite = string.Format("TWRWRDR = {0}", value_str == -1 ? CurrentSetting[54] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[55];
            strWrite = string.Format("TWRWRDD = {0}", value_str == -1 ? CurrentSetting[55] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[56];
            strWrite = string.Format("TWRWRDS = {0}", value_str == -1 ? CurrentSetting[56] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[57];
            strWrite = string.Format("TWRWRDS_L = {0}", value_str == -1 ? CurrentSetting[57] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[63];
            strWrite = string.Format("TRDWRSR = {0}", value_str == -1 ? CurrentSetting[63] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[64];
            strWrite = string.Format("TRDWRDR = {0}", value_str == -1 ? CurrentSetting[64] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[65];
            strWrite = string.Format("TRDWRDD = {0}", value_str == -1 ? CurrentSetting[65] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[66];
            strWrite = string.Format("TRDWRDS = {0}", value_str == -1 ? CurrentSetting[66] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[59];
            strWrite = string.Format("TWRRDDR = {0}", value_str == -1 ? CurrentSetting[59] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[60];
            strWrite = string.Format("TWRRDDD = {0}", value_str == -1 ? CurrentSetting[60] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[61];
            strWrite = string.Format("TWRRDDS = {0}", value_str == -1 ? CurrentSetting[61] : value_str);
            sw.WriteLine(strWrite);
        }
        else if(MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake"))
        {
            // Indexes 76 to 91 are written in four groups of four: read-read 76 to 79, write-write
            // 80 to 83, write-read 88 to 91, then read-write 84 to 87. The order is again not
            // ascending.
            value_str = ApplySetting[76];
            strWrite = string.Format("TRDRDSG = {0}", value_str == -1 ? CurrentSetting[76] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[77];
            strWrite = string.Format("TRDRDDG = {0}", value_str == -1 ? CurrentSetting[77] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[78];
            strWrite = string.Format("TRDRDDR2 = {0}", value_str == -1 ? CurrentSetting[78] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[79];
            strWrite = string.Format("TRDRDDD2 = {0}", value_str == -1 ? CurrentSetting[79] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[80];
            strWrite = string.Format("TWRWRSG = {0}", value_str == -1 ? CurrentSetting[80] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[81];
            strWrite = string.Format("TWRWRDG = {0}", value_str == -1 ? CurrentSetting[81] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[82];
            strWrite = string.Format("TWRWRDR2 = {0}", value_str == -1 ? CurrentSetting[82] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[83];
            strWrite = string.Format("TWRWRDD2 = {0}", value_str == -1 ? CurrentSetting[83] : value_str);
            sw.WriteLine(strWrite);
            // The write-to-read group, 88 to 91, is placed ahead of the read-to-write group, 84 to
            // 87, in the file.
            value_str = ApplySetting[88];
            strWrite = string.Format("TWRRDSG = {0}", value_str == -1 ? CurrentSetting[88] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[89];
            strWrite = string.Format("TWRRDDG = {0}", value_str == -1 ? CurrentSetting[89] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[90];
            strWrite = string.Format("TWRRDDR2 = {0}", value_str == -1 ? CurrentSetting[90] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[91];
            strWrite = string.Format("TWRRDDD2 = {0}", value_str == -1 ? CurrentSetting[91] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[84];
            strWrite = string.Format("TRDWRSG = {0}", value_str == -1 ? CurrentSetting[84] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[85];
            strWrite = string.Format("TRDWRDG = {0}", value_str == -1 ? CurrentSetting[85] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[86];
            strWrite = string.Format("TRDWRDR2 = {0}", value_str == -1 ? CurrentSetting[86] : value_str);
            sw.WriteLine(strWrite);
            value_str = ApplySetting[87];
            strWrite = string.Format("TRDWRDD2 = {0}", value_str == -1 ? CurrentSetting[87] : value_str);
            sw.WriteLine(strWrite);

        }

        // Closing the StreamWriter flushes its buffered text into the FileStream and closes that
        // stream, so the file content is complete only after this line. The call to f.Close
        // afterwards finds the stream already closed.
        sw.Close();
        f.Close();
    }

/// <summary>
/// Saves the timings of all four channels into one fixed file. The values come from
/// sMB.GetTimingValue rather than from the ApplySetting and CurrentSetting arrays, so there is no
/// -1 fallback, and CommandRate (index 1) is not saved.
/// </summary>
private void SaveS3Value()
{

    // Unlike the per-channel files, this path has no channel part, so each call replaces the
    // single S3Timing.adram.
    if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\S3Timing.adram"))
    {
        File.Delete(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\S3Timing.adram");
    }

    // The file is created before the CPU check, so on a CPU whose name lacks "HasWell" the method
    // still leaves an empty S3Timing.adram, and any previous content is gone.
    FileStream f = File.Create(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\S3Timing.adram");

    StreamWriter sw = new StreamWriter(f, Encoding.Default);
    string strWrite = "";


    // This is an ordinal, case-sensitive match on CPU_Name with this exact spelling. No other CPU
    // family adds lines to this file.
    if (MOTHERBOARD_VARIABLE.CPU_Name.Contains("HasWell"))
    {
        // The channel number is appended to every key, so channel 1 writes "TCL1" and channel 4
        // writes "TCL4". Each channel writes all its keys before the next channel starts.
        for (int i = 1; i <= 4; i++)//S3 Save 4 Channel parameter value
        {
            //Primary
            strWrite = string.Format("TCL{0} = {1:s}", i, sMB.GetTimingValue(2, i));
            sw.WriteLine(strWrite);

            // The first argument of GetTimingValue uses the same index numbering as the arrays in
            // SaveSetValue, for example 3 for TRCD, and the second argument is the channel number.
            strWrite = string.Format("TRCD{0} = {1:s}", i, sMB.GetTimingValue(3, i));
            sw.WriteLine(strWrite);

            strWrite = string.Format("TRP{0} = {1:s}", i, sMB.GetTimingValue(6, i));
            sw.WriteLine(strWrite);

            strWrite = string.Format("TRAS{0} = {1:s}", i, sMB.GetTimingValue(7, i));
            sw.WriteLine(strWrite);

            strWrite = string.Format("TRFC{0} = {1:s}", i, sMB.GetTimingValue(8, i));
            sw.WriteLine(strWrite);

            strWrite = string.Format("TWR{0} = {1:s}", i, sMB.GetTimingValue(9, i));
            sw.WriteLine(strWrite);


            strWrite = string.Format("TWTR{0} = {1:s}", i, sMB.GetTimingValue(10, i));
            sw.WriteLine(strWrite);


            // The _L keys are written for every channel here, with no bDDR4 check.
            strWrite = string.Format("TWTR_L{0} = {1:s}", i, sMB.GetTimingValue(11, i));
            sw.WriteLine(strWrite);


            strWrite = string.Format("TRRD{0} = {1:s}", i, sMB.GetTimingValue(12, i));
            sw.WriteLine(strWrite);

            strWrite = string.Format("TRRD_L{0} = {1:s}", i, sMB.GetTimingValue(13, i));
            sw.WriteLine(strWrite);

            strWrite = string.Format("TRTP{0} = {1:s}", i, sMB.GetTimingValue(14, i));
            sw.WriteLine(strWrite);

            strWrite = string.Format("TFAW{0} = {1:s}", i, sMB.GetTimingValue(15, i));
            sw.WriteLine(strWrite);

            strWrite = string.Format("tCWL{0} = {1:s}", i, sMB.GetTimingValue(17, i));
            sw.WriteLine(strWrite);

            strWrite = string.Format("tCKE{0} = {1:s}", i, sMB.GetTimingValue(18, i));
            sw.WriteLine(strWrite);

            // The tCCD group, indexes 21 to 24, is included on this path, matching the -X branch
            // of SaveSetValue rather than its general branch.
            strWrite = string.Format("tCCD{0} = {1:s}", i, sMB.GetTimingValue(21, i));
            sw.WriteLine(strWrite);

            strWrite = string.Format("tCCD_L{0} = {1:s}", i, sMB.GetTimingValue(22, i));
            sw.WriteLine(strWrite);

            strWrite = string.Format("tCCD_WR{0} = {1:s}", i, sMB.GetTimingValue(23, i));
            sw.WriteLine(strWrite);

            strWrite = string.Format("tCCD_WR_L{0} = {1:s}", i, sMB.GetTimingValue(24, i));
            sw.WriteLine(strWrite);
            //Secondary

            strWrite = string.Format("TRDRDDR{0} = {1:s}", i, sMB.GetTimingValue(49, i));
            // The secondary keys and their indexes match the -X branch of SaveSetValue, with the
            // channel number added as a suffix.
            sw.WriteLine(strWrite);

            strWrite = string.Format("TRDRDDD{0} = {1:s}", i, sMB.GetTimingValue(50, i));
            sw.WriteLine(strWrite);

            strWrite = string.Format("TRDRDDS{0} = {1:s}", i, sMB.GetTimingValue(51, i));
            sw.WriteLine(strWrite);

            strWrite = string.Format("TRDRDDS_L{0} = {1:s}", i, sMB.GetTimingValue(52, i));
            sw.WriteLine(strWrite);

            strWrite = string.Format("TWRWRDR{0} = {1:s}", i, sMB.GetTimingValue(54, i));
            sw.WriteLine(strWrite);

            strWrite = string.Format("TWRWRDD{0} = {1:s}", i, sMB.GetTimingValue(55, i));
            sw.WriteLine(strWrite);

            strWrite = string.Format("TWRWRDS{0} = {1:s}", i, sMB.GetTimingValue(56, i));
            sw.WriteLine(strWrite);

            strWrite = string.Format("TWRWRDS_L{0} = {1:s}", i, sMB.GetTimingValue(57, i));
            sw.WriteLine(strWrite);

            // As in SaveSetValue, the read-to-write keys, indexes 63 to 66, come before the
            // write-to-read keys, indexes 59 to 61.
            strWrite = string.Format("TRDWRSR{0} = {1:s}", i, sMB.GetTimingValue(63, i));
            sw.WriteLine(strWrite);

            strWrite = string.Format("TRDWRDR{0} = {1:s}", i, sMB.GetTimingValue(64, i));
            sw.WriteLine(strWrite);

            strWrite = string.Format("TRDWRDD{0} = {1:s}", i, sMB.GetTimingValue(65, i));
            sw.WriteLine(strWrite);

            strWrite = string.Format("TRDWRDS{0} = {1:s}", i, sMB.GetTimingValue(66, i));
            sw.WriteLine(strWrite);

            // The write-to-read group stops at index 61. No TWRRDDS_L key is written, although the
            // read-read and write-write groups each have an _L key.
            strWrite = string.Format("TWRRDDR{0} = {1:s}", i, sMB.GetTimingValue(59, i));
            sw.WriteLine(strWrite);

            strWrite = string.Format("TWRRDDD{0} = {1:s}", i, sMB.GetTimingValue(60, i));
            sw.WriteLine(strWrite);

            strWrite = string.Format("TWRRDDS{0} = {1:s}", i, sMB.GetTimingValue(61, i));
            sw.WriteLine(strWrite);

        }
    }

    // Closing the writer flushes all buffered lines for the four channels to disk and closes the
    // underlying FileStream.
    sw.Close();
    f.Close();
}
}
}
