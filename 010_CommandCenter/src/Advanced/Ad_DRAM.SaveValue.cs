/*
 * Saves the DRAM timings of channel iChannel to a fixed text file as one "Name = value" line each,
 * every value fetched from sMB.GetTimingValue by a numeric index. Which names are written depends
 * on two checks: the exact text of MOTHERBOARD_VARIABLE.CPU_Name, and whether the string from
 * sMB.SystemInfor(0x81, 0) contains "X79" or "X99". The first check chooses the common timing
 * block, and a second, separate chain on CPU_Name appends one of three blocks of extra timings.
 * The file is rebuilt on every call, so it only ever holds the lines of the most recent save.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.ServiceProcess;
using System.Management;

using System.IO;
using System.IO.Ports;

using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Windows.Interop;

using System.Windows.Media.Effects;
using System.Resources;

using System.Xml.Serialization;
using System.Xml.Schema;
using GifImageLib;

using CommandCenter.MB;
using System.Data.SQLite;





namespace CommandCenter.Advanced
{
    /// <summary>
    /// Ad_DRAM.xaml 的互動邏輯
    /// </summary>
    public partial class Ad_DRAM : System.Windows.Window
    {
        /// <summary>
        /// Deletes and re-creates the output file, then writes lines in a fixed order. Example:
        /// with CPU_Name "HasWell_EP" and a system string containing "X99", the file gets TCL
        /// through TFAW (10 lines, without CommandRate, tWCL or the tCKE group), then the five X99
        /// entries, 15 lines in all.
        /// </summary>
        private void SaveValue() {
            // Any earlier file is removed first, so lines saved for a different platform or
            // chipset do not remain.
            if( File.Exists( "C:\\PELRAVEL\\Command Center\\Timing.adram" ) )
                File.Delete( "C:\\PELRAVEL\\Command Center\\Timing.adram" );
            
            FileStream file = File.Create( "C:\\PELRAVEL\\Command Center\\Timing.adram" );
            // Text is written in the system's default encoding, so any reader of this file must
            // decode it the same way.
            StreamWriter sw = new StreamWriter( file, System.Text.Encoding.Default );
            String str = "";
            // Equals is an exact, case-sensitive comparison, so only the literal "HasWell" takes
            // the else branch; every other name, "HasWell_EP" included, comes here.
            if( !MOTHERBOARD_VARIABLE.CPU_Name.Equals( "HasWell" ) ) {
                // SystemInfor is called again for each chipset check below rather than once, so
                // all of them rely on it returning the same string on each call. CommandRate is
                // written in this branch only when that string contains "X79".
                if( sMB.SystemInfor( 0x81, 0 ).IndexOf( "X79" ) != -1 ) {
                    str = String.Format( "CommandRate = {0:s}", sMB.GetTimingValue( 1, iChannel ) );
                    sw.WriteLine( str );
                }
                // The index passed to GetTimingValue chooses the timing, and the channel comes
                // from the window's iChannel, so the file reflects only one channel.
                str = String.Format( "TCL = {0:s}", sMB.GetTimingValue( 2, iChannel ) );
                sw.WriteLine( str );
                str = String.Format( "TRCD = {0:s}", sMB.GetTimingValue( 3, iChannel ) );
                sw.WriteLine( str );
                str = String.Format( "TRP = {0:s}", sMB.GetTimingValue( 6, iChannel ) );
                sw.WriteLine( str );
                str = String.Format( "TRAS = {0:s}", sMB.GetTimingValue( 7, iChannel ) );
                sw.WriteLine( str );
                str = String.Format( "TRFC = {0:s}", sMB.GetTimingValue( 8, iChannel ) );
                sw.WriteLine( str );
                str = String.Format( "TWR = {0:s}", sMB.GetTimingValue( 9, iChannel ) );
                sw.WriteLine( str );
                str = String.Format( "TWTR = {0:s}", sMB.GetTimingValue( 10, iChannel ) );
                sw.WriteLine( str );
                str = String.Format( "TRRD = {0:s}", sMB.GetTimingValue( 12, iChannel ) );
                sw.WriteLine( str );
                str = String.Format( "TRTP = {0:s}", sMB.GetTimingValue( 14, iChannel ) );
                sw.WriteLine( str );
                str = String.Format( "TFAW = {0:s}", sMB.GetTimingValue( 15, iChannel ) );
                sw.WriteLine( str );
                // tWCL is written in this branch only for "X79" strings, while the HasWell branch
                // always writes it.
                if( sMB.SystemInfor( 0x81, 0 ).IndexOf( "X79" ) != -1 ) {
                    str = String.Format( "tWCL = {0:s}", sMB.GetTimingValue( 16, iChannel ) );
                    sw.WriteLine( str );
                }
                // This group is skipped only when the string contains "X99"; an "X79" board
                // therefore gets CommandRate, tWCL and all three of these lines.
                if( sMB.SystemInfor( 0x81, 0 ).IndexOf( "X99" ) == -1 ) {
                    str = String.Format( "tCKE = {0:s}", sMB.GetTimingValue( 18, iChannel ) );
                    sw.WriteLine( str );
                    str = String.Format( "tRTL = {0:s}", sMB.GetTimingValue( 19, iChannel ) );
                    sw.WriteLine( str );
                    str = String.Format( "tXP = {0:s}", sMB.GetTimingValue( 20, iChannel ) );
                    sw.WriteLine( str );
                }
            } else {
                // HasWell uses a fixed list with no chipset checks: CommandRate, tWCL and tCKE are
                // always written, and tRTL and tXP never are.
                str = String.Format( "CommandRate = {0:s}", sMB.GetTimingValue( 1, iChannel ) );
                sw.WriteLine( str );
                str = String.Format( "TCL = {0:s}", sMB.GetTimingValue( 2, iChannel ) );
                sw.WriteLine( str );
                str = String.Format( "TRCD = {0:s}", sMB.GetTimingValue( 3, iChannel ) );
                sw.WriteLine( str );
                str = String.Format( "TRP = {0:s}", sMB.GetTimingValue( 6, iChannel ) );
                sw.WriteLine( str );
                str = String.Format( "TRAS = {0:s}", sMB.GetTimingValue( 7, iChannel ) );
                sw.WriteLine( str );
                str = String.Format( "TRFC = {0:s}", sMB.GetTimingValue( 8, iChannel ) );
                sw.WriteLine( str );
                str = String.Format( "TWR = {0:s}", sMB.GetTimingValue( 9, iChannel ) );
                sw.WriteLine( str );
                str = String.Format( "TWTR = {0:s}", sMB.GetTimingValue( 10, iChannel ) );
                sw.WriteLine( str );
                str = String.Format( "TRRD = {0:s}", sMB.GetTimingValue( 12, iChannel ) );
                sw.WriteLine( str );
                str = String.Format( "TRTP = {0:s}", sMB.GetTimingValue( 14, iChannel ) );
                sw.WriteLine( str );
                str = String.Format( "TFAW = {0:s}", sMB.GetTimingValue( 15, iChannel ) );
                sw.WriteLine( str );
                str = String.Format( "tWCL = {0:s}", sMB.GetTimingValue( 16, iChannel ) );
                sw.WriteLine( str );
                str = String.Format( "tCKE = {0:s}", sMB.GetTimingValue( 18, iChannel ) );
                sw.WriteLine( str );
            }
            // This chain runs after the first block and independently of it, so "HasWell_EP",
            // which took the non-HasWell branch above, also gets its own five extra lines here
            // from indices 56 to 59 and 62.
            if( MOTHERBOARD_VARIABLE.CPU_Name.Equals( "HasWell_EP" ) ) {
                str = String.Format( "TRRDR_X99 = {0:s}", sMB.GetTimingValue( 56, iChannel ) );
                sw.WriteLine( str );
                str = String.Format( "TRRDD_X99 = {0:s}", sMB.GetTimingValue( 57, iChannel ) );
                sw.WriteLine( str );
                str = String.Format( "TWWDR_X99 = {0:s}", sMB.GetTimingValue( 58, iChannel ) );
                sw.WriteLine( str );
                str = String.Format( "TWWDD_X99 = {0:s}", sMB.GetTimingValue( 59, iChannel ) );
                sw.WriteLine( str );
                str = String.Format( "TWRDR = {0:s}", sMB.GetTimingValue( 62, iChannel ) );
                sw.WriteLine( str );
            } else if( !MOTHERBOARD_VARIABLE.CPU_Name.Equals( "HasWell" ) ) {
                // Any CPU name other than "HasWell" and "HasWell_EP" gets these seven lines from
                // indices 37 to 43.
                str = String.Format( "TRRDR = {0:s}", sMB.GetTimingValue( 37, iChannel ) );
                sw.WriteLine( str );
                str = String.Format( "TRRDD = {0:s}", sMB.GetTimingValue( 38, iChannel ) );
                sw.WriteLine( str );
                str = String.Format( "TWWDR = {0:s}", sMB.GetTimingValue( 39, iChannel ) );
                sw.WriteLine( str );
                str = String.Format( "TWWDD = {0:s}", sMB.GetTimingValue( 40, iChannel ) );
                sw.WriteLine( str );
                str = String.Format( "TRWDRDD = {0:s}", sMB.GetTimingValue( 41, iChannel ) );
                sw.WriteLine( str );
                str = String.Format( "TWRDRDD = {0:s}", sMB.GetTimingValue( 42, iChannel ) );
                sw.WriteLine( str );
                str = String.Format( "TRWSR = {0:s}", sMB.GetTimingValue( 43, iChannel ) );
                sw.WriteLine( str );

            } else {
                // Reached only for "HasWell": twelve lines from indices 44 to 55, in index order.
                str = String.Format( "TRDRD = {0:s}", sMB.GetTimingValue( 44, iChannel ) );
                sw.WriteLine( str );
                str = String.Format( "TRDRDDR = {0:s}", sMB.GetTimingValue( 45, iChannel ) );
                sw.WriteLine( str );
                str = String.Format( "TRDRDDD = {0:s}", sMB.GetTimingValue( 46, iChannel ) );
                sw.WriteLine( str );
                str = String.Format( "TWRWR = {0:s}", sMB.GetTimingValue( 47, iChannel ) );
                sw.WriteLine( str );
                str = String.Format( "TWRWRDR = {0:s}", sMB.GetTimingValue( 48, iChannel ) );
                sw.WriteLine( str );
                str = String.Format( "TWRWRDD = {0:s}", sMB.GetTimingValue( 49, iChannel ) );
                sw.WriteLine( str );
                str = String.Format( "TWRRD = {0:s}", sMB.GetTimingValue( 50, iChannel ) );
                sw.WriteLine( str );
                str = String.Format( "TWRRDDR = {0:s}", sMB.GetTimingValue( 51, iChannel ) );
                sw.WriteLine( str );
                str = String.Format( "TWRRDDD = {0:s}", sMB.GetTimingValue( 52, iChannel ) );
                sw.WriteLine( str );
                str = String.Format( "TRDWR = {0:s}", sMB.GetTimingValue( 53, iChannel ) );
                sw.WriteLine( str );
                str = String.Format( "TRDWRDR = {0:s}", sMB.GetTimingValue( 54, iChannel ) );
                sw.WriteLine( str );
                str = String.Format( "TRDWRDD = {0:s}", sMB.GetTimingValue( 55, iChannel ) );
                sw.WriteLine( str );
            }
            // Closing the writer flushes its buffered text into the file, so it has to come before
            // the stream is closed or the last lines may never be written.
            sw.Close();
            file.Close();
        }
    }
}
