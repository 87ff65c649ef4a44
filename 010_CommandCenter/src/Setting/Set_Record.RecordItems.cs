/*
 * Holds helpers and numeric enumerations for the Set_Record WPF window. MakeLParam and MulDiv are
 * integer helpers, and the Loaded handler attaches a StickyWindow to the window. The two
 * enumerations give each sensor a chart-line index and a record-item number, and their values line
 * up by a fixed offset.
 */
using System.Windows;
using Blue.Windows;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Windows.Controls;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using System.Windows.Interop;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using System.Windows.Threading;
using System.Media;
using System.Timers;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Win32;

namespace CommandCenter.Setting
{
    public partial class Set_Record : System.Windows.Window
    {
        #region STICKY
        /// <summary>
        /// Packs two words into one int with the high word in the upper 16 bits. For example,
        /// LoWord 0x10 and HiWord 0x20 give 0x00200010. The mask stops a negative LoWord from
        /// setting the upper bits.
        /// </summary>
        int MakeLParam(int LoWord, int HiWord)
        {
            return ((HiWord << 16) | (LoWord & 0xffff));
        }

        /// <summary>
        /// Stores a StickyWindow bound to this window in _stickyWindow when the window's Loaded
        /// event fires.
        /// </summary>
        private void window1Loaded(object sender, RoutedEventArgs e)
        {
            _stickyWindow = new StickyWindow(this);
        }

        /// <summary>
        /// Multiplies in long before dividing, so large products do not overflow int. For example,
        /// 100000 * 50000 / 100000 returns 50000. The division truncates toward zero, and a zero
        /// denominator throws.
        /// </summary>
        public static int MulDiv(int number, int numerator, int denominator)
        {

            return (int)((long)number * numerator / denominator);
        }
        #endregion

        /// <summary>
        /// Gives zero-based indices 0 to 27 in the same sensor order as RecordItem. Each value here
        /// is one less than its RecordItem entry, for example line_3v 0 and _3V 1.
        /// </summary>
        private enum ChartLineSequence
        {
            line_3v = 0,
            line_5v = 1,
            line_12v = 2,
            line_vcore = 3,
            line_cpufan = 4,
            line_cpufan2 = 5,
            line_sys1 = 6,
            line_sys2 = 7,
            line_sys3 = 8,
            line_sys4 = 9,
            line_sys5 = 10,
            line_sys6 = 11,
            line_sys7 = 12,
            line_sys8 = 13,
            line_wflow = 14,
            line_cputemp = 15,
            line_cputemp2 = 16,
            line_systemp = 17,
            line_nbtemp = 18,
            line_systemp2 = 19,
            line_systemp3 = 20,
            line_systemp4 = 21,
            line_systemp5 = 22,
            line_systemp6 = 23,
            line_systemp7 = 24,
            line_systemp8 = 25,
            line_systemp9 = 26,
            line_systemp10 = 27,
        }

        /// <summary>
        /// ShowAll takes 0, so the sensors run from 1 to 28.
        /// </summary>
        private enum RecordItem
        {
            ShowAll = 0,
            _3V = 1,
            _5V = 2,
            _12V = 3,
            Vcore = 4,
            CPUFan = 5,
            CPUFan2 = 6,
            SysFan1 = 7,
            SysFan2 = 8,
            SysFan3 = 9,
            SysFan4 = 10,
            SysFan5 = 11,
            SysFan6 = 12,
            SysFan7 = 13,
            SysFan8 = 14,
            WFlowFan = 15,
            CPUTemp = 16,
            CPUTemp2 = 17,
            SYSTemp = 18,
            NBTemp = 19,
            SYSTemp2 = 20,
            SYSTemp3 = 21,
            SYSTemp4 = 22,
            SYSTemp5 = 23,
            SYSTemp6 = 24,
            SYSTemp7 = 25,
            SYSTemp8 = 26,
            SYSTemp9 = 27,
            SYSTemp10 = 28,
            /// <summary>
            /// Page entries 29 to 38 sit between the live sensor values and the history values.
            /// </summary>
            Page_Voltage_Play = 29,
            Page_Voltage_Stop = 30,
            Page_FanSpeed_Play = 31,
            Page_FanSpeed_Stop = 32,
            Page_Temperature_Play = 33,
            Page_Temperature_Stop = 34,
            Page_Voltage = 35,
            Page_FanSpeed = 36,
            Page_Temperature = 37,
            Page_Recorder = 38,
            /// <summary>
            /// Each history value is its sensor value plus 38: _3V 1 gives history_3V 39, and
            /// SYSTemp10 28 gives history_SYSTemp10 66.
            /// </summary>
            history_3V = 39,
            history_5V = 40,
            history_12V = 41,
            history_Vcore = 42,
            history_CPUFan = 43,
            history_CPUFan2 = 44,
            history_SysFan1 = 45,
            history_SysFan2 = 46,
            history_SysFan3 = 47,
            history_SysFan4 = 48,
            history_SysFan5 = 49,
            history_SysFan6 = 50,
            history_SysFan7 = 51,
            history_SysFan8 = 52,
            history_WFlowFan = 53,
            history_CPUTemp = 54,
            history_CPUTemp2 = 55,
            history_SYSTemp = 56,
            history_NBTemp = 57,
            history_SYSTemp2 = 58,
            history_SYSTemp3 = 59,
            history_SYSTemp4 = 60,
            history_SYSTemp5 = 61,
            history_SYSTemp6 = 62,
            history_SYSTemp7 = 63,
            history_SYSTemp8 = 64,
            history_SYSTemp9 = 65,
            history_SYSTemp10 = 66,
            Recorder = 67,
            Delete = 68,
        }
    }
}
