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
        /// Writes the timings of channel iChannel to Timing.adram as "name = value" lines. Which
        /// names appear depends on MOTHERBOARD_VARIABLE.CPU_Name and on whether the board string
        /// from SystemInfor(0x81, 0) contains "X79" or "X99".
        /// </summary>
        private void SaveValue() {
            // The old file is removed first, so the file holds only the lines written by this
            // call.
            if( File.Exists( "C:\\PELRAVEL\\Command Center\\Timing.adram" ) )
                File.Delete( "C:\\PELRAVEL\\Command Center\\Timing.adram" );
            
            FileStream file = File.Create( "C:\\PELRAVEL\\Command Center\\Timing.adram" );
            // Encoding.Default is the system ANSI code page. Whatever reads the file back must use
            // the same encoding.
            StreamWriter sw = new StreamWriter( file, System.Text.Encoding.Default );
            String str = "";
            // Equals is an exact, case-sensitive match, so HasWell_EP takes this branch, not the
            // HasWell one. Its lines therefore still depend on the X79 and X99 checks.
            if( !MOTHERBOARD_VARIABLE.CPU_Name.Equals( "HasWell" ) ) {
                // CommandRate is written only for boards whose string contains "X79". The same
                // check guards tWCL further down.
                if( sMB.SystemInfor( 0x81, 0 ).IndexOf( "X79" ) != -1 ) {
                    str = String.Format( "CommandRate = {0:s}", sMB.GetTimingValue( 1, iChannel ) );
                    sw.WriteLine( str );
                }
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
                if( sMB.SystemInfor( 0x81, 0 ).IndexOf( "X79" ) != -1 ) {
                    str = String.Format( "tWCL = {0:s}", sMB.GetTimingValue( 16, iChannel ) );
                    sw.WriteLine( str );
                }
                // tCKE, tRTL and tXP are left out only when the board string contains "X99". A
                // board with neither X79 nor X99 still gets them.
                if( sMB.SystemInfor( 0x81, 0 ).IndexOf( "X99" ) == -1 ) {
                    str = String.Format( "tCKE = {0:s}", sMB.GetTimingValue( 18, iChannel ) );
                    sw.WriteLine( str );
                    str = String.Format( "tRTL = {0:s}", sMB.GetTimingValue( 19, iChannel ) );
                    sw.WriteLine( str );
                    str = String.Format( "tXP = {0:s}", sMB.GetTimingValue( 20, iChannel ) );
                    sw.WriteLine( str );
                }
            } else {
                // The HasWell set always writes CommandRate and tWCL. It writes tCKE but never
                // tRTL or tXP.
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
            // The second group depends only on CPU_Name. HasWell_EP uses indices 56 to 59 and 62,
            // with "_X99" added to some names. Other non-HasWell CPUs use indices 37 to 43.
            // HasWell uses indices 44 to 55.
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
            // Closing the writer flushes its buffered lines into the file. Close the writer before
            // the underlying stream.
            sw.Close();
            file.Close();
        }

        /// <summary>
        /// Writes the per-channel timings to S3Timing.adram for channels 1 to 4. Each key carries
        /// its channel number as a suffix, for example "TCL3 = value" for channel 3.
        /// </summary>
        private void SaveS3Value() {
            if( File.Exists( "C:\\PELRAVEL\\Command Center\\S3Timing.adram" ) )
                File.Delete( "C:\\PELRAVEL\\Command Center\\S3Timing.adram" );

            FileStream file = File.Create( "C:\\PELRAVEL\\Command Center\\S3Timing.adram" );
            StreamWriter sw = new StreamWriter( file, System.Text.Encoding.Default );
            String str = "";
            // For HasWell and SandyBridge_EP the loop does not run at all. The file is still
            // created but left empty.
            if( !MOTHERBOARD_VARIABLE.CPU_Name.Equals( "HasWell" ) && !MOTHERBOARD_VARIABLE.CPU_Name.Equals( "SandyBridge_EP" ) )
                for( int i = 1; i <= 4; i++ ) {
                    // The loop starts at 1, so the i == 0 test never matches and this continue
                    // never runs.
                    if( MOTHERBOARD_VARIABLE.CPU_Name.Equals( "HasWell_EP" ) && i == 0 )
                        continue;
                    // SystemInfor is called again on every pass of the loop. For a given board,
                    // all four channels get the same optional CommandRate and tWCL lines.
                    if( sMB.SystemInfor( 0x81, 0 ).IndexOf( "X79" ) != -1 ) {
                        str = String.Format( "CommandRate{0} = {1:s}", i, sMB.GetTimingValue( 1, i ) );
                        sw.WriteLine( str );
                    }
                    str = String.Format( "TCL{0} = {1:s}", i, sMB.GetTimingValue( 2, i ) );
                    sw.WriteLine( str );
                    str = String.Format( "TRCD{0} = {1:s}", i, sMB.GetTimingValue( 3, i ) );
                    sw.WriteLine( str );
                    str = String.Format( "TRP{0} = {1:s}", i, sMB.GetTimingValue( 6, i ) );
                    sw.WriteLine( str );
                    str = String.Format( "TRAS{0} = {1:s}", i, sMB.GetTimingValue( 7, i ) );
                    sw.WriteLine( str );
                    str = String.Format( "TRFC{0} = {1:s}", i, sMB.GetTimingValue( 8, i ) );
                    sw.WriteLine( str );
                    str = String.Format( "TWR{0} = {1:s}", i, sMB.GetTimingValue( 9, i ) );
                    sw.WriteLine( str );
                    str = String.Format( "TWTR{0} = {1:s}", i, sMB.GetTimingValue( 10, i ) );
                    sw.WriteLine( str );
                    str = String.Format( "TRRD{0} = {1:s}", i, sMB.GetTimingValue( 12, i ) );
                    sw.WriteLine( str );
                    str = String.Format( "TRTP{0} = {1:s}", i, sMB.GetTimingValue( 14, i ) );
                    sw.WriteLine( str );
                    str = String.Format( "TFAW{0} = {1:s}", i, sMB.GetTimingValue( 15, i ) );
                    sw.WriteLine( str );
                    if( sMB.SystemInfor( 0x81, 0 ).IndexOf( "X79" ) != -1 ) {
                        str = String.Format( "tWCL{0} = {1:s}", i, sMB.GetTimingValue( 16, i ) );
                        sw.WriteLine( str );
                    }
                    // Non-HasWell_EP CPUs get tCKE, tRTL, tXP and the index 37 to 43 set.
                    // HasWell_EP gets the "_X99" set instead. That set also includes indices 60,
                    // 61, 63 and 64, which SaveValue does not write.
                    if( !MOTHERBOARD_VARIABLE.CPU_Name.Equals( "HasWell_EP" ) ) {
                        str = String.Format( "tCKE{0} = {1:s}", i, sMB.GetTimingValue( 18, i ) );
                        sw.WriteLine( str );
                        str = String.Format( "tRTL{0} = {1:s}", i, sMB.GetTimingValue( 19, i ) );
                        sw.WriteLine( str );
                        str = String.Format( "tXP{0} = {1:s}", i, sMB.GetTimingValue( 20, i ) );
                        sw.WriteLine( str );
                        str = String.Format( "TRRDR{0} = {1:s}", i, sMB.GetTimingValue( 37, i ) );
                        sw.WriteLine( str );
                        str = String.Format( "TRRDD{0} = {1:s}", i, sMB.GetTimingValue( 38, i ) );
                        sw.WriteLine( str );
                        str = String.Format( "TWWDR{0} = {1:s}", i, sMB.GetTimingValue( 39, i ) );
                        sw.WriteLine( str );
                        str = String.Format( "TWWDD{0} = {1:s}", i, sMB.GetTimingValue( 40, i ) );
                        sw.WriteLine( str );
                        str = String.Format( "TRWDRDD{0} = {1:s}", i, sMB.GetTimingValue( 41, i ) );
                        sw.WriteLine( str );
                        str = String.Format( "TWRDRDD{0} = {1:s}", i, sMB.GetTimingValue( 42, i ) );
                        sw.WriteLine( str );
                        str = String.Format( "TRWSR{0} = {1:s}", i, sMB.GetTimingValue( 43, i ) );
                        sw.WriteLine( str );
                    } else {
                        str = String.Format( "TRRDR_X99{0} = {1:s}", i, sMB.GetTimingValue( 56, i ) );
                        sw.WriteLine( str );
                        str = String.Format( "TRRDD_X99{0} = {1:s}", i, sMB.GetTimingValue( 57, i ) );
                        sw.WriteLine( str );
                        str = String.Format( "TWWDR_X99{0} = {1:s}", i, sMB.GetTimingValue( 58, i ) );
                        sw.WriteLine( str );
                        str = String.Format( "TWWDD_X99{0} = {1:s}", i, sMB.GetTimingValue( 59, i ) );
                        sw.WriteLine( str );
                        // These lines are written in the order 62, 60, 61, 64, 63, not by index. A
                        // reader that matches by name is unaffected by the order.
                        str = String.Format( "TWRDR{0} = {1:s}", i, sMB.GetTimingValue( 62, i ) );
                        sw.WriteLine( str );
                        str = String.Format( "TRWDR{0} = {1:s}", i, sMB.GetTimingValue( 60, i ) );
                        sw.WriteLine( str );
                        str = String.Format( "TRWDD{0} = {1:s}", i, sMB.GetTimingValue( 61, i ) );
                        sw.WriteLine( str );
                        str = String.Format( "TRWSR_X99{0} = {1:s}", i, sMB.GetTimingValue( 64, i ) );
                        sw.WriteLine( str );
                        str = String.Format( "TWRDD{0} = {1:s}", i, sMB.GetTimingValue( 63, i ) );
                        sw.WriteLine( str );
                    }
                }
            // Closing the writer flushes the buffered lines. This also runs when the loop was
            // skipped, which leaves an empty file.
            sw.Close();
            file.Close();
        }
    }
}
