// Left out of the build: its other members are built from src/Built/Advanced/Ad_DRAM.3.2.xaml.cs; SaveS3Value, left here, stands in Advanced/AdvancedDDR.xaml.cs.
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
