/*
 * Declares a plain data class, Stu, nested inside the Ad_SensorControl window. It pairs a
 * temperature reading for each of thirteen sensors with a yellow and a red threshold for that
 * sensor. Stu has no logic: callers fill and read its public auto-properties directly.
 */
using System.Data.SQLite;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media.Animation;
using CommandCenter.Advanced;
using Microsoft.Win32;

namespace CommandCenter.Advanced
{
    /// <summary>
    /// Ad_SensorControl.xaml 的交互逻辑
    /// </summary>
    public partial class Ad_SensorControl : Window
    {
        #region VARIABLES
        /// <summary>
        /// Stu is public and nested, so code outside the window refers to it as
        /// Ad_SensorControl.Stu.
        /// </summary>
        public class Stu
        {
            /// <summary>
            /// Readings are held as strings, one each for CPU, CPU2, SYS, NB and SYS2 through
            /// SYS10. They stay null until assigned, and nothing here validates or converts them.
            /// </summary>
            public string TEMP_CPU { get; set; }
            public string TEMP_CPU2 { get; set; }
            public string TEMP_SYS { get; set; }
            public string TEMP_NB { get; set; }
            public string TEMP_SYS2 { get; set; }
            public string TEMP_SYS3 { get; set; }
            public string TEMP_SYS4 { get; set; }
            public string TEMP_SYS5 { get; set; }
            public string TEMP_SYS6 { get; set; }
            public string TEMP_SYS7 { get; set; }
            public string TEMP_SYS8 { get; set; }
            public string TEMP_SYS9 { get; set; }
            public string TEMP_SYS10 { get; set; }

            /// <summary>
            /// Each sensor has a Yellow and a Red double (26 in all), defaulting to 0.0. The
            /// readings are strings, so comparing one against these needs a numeric conversion
            /// first.
            /// </summary>
            public double TEMP_CPU_Yellow { get; set; }
            public double TEMP_CPU_Red { get; set; }
            public double TEMP_CPU2_Yellow { get; set; }
            public double TEMP_CPU2_Red { get; set; }
            public double TEMP_SYS_Yellow { get; set; }
            public double TEMP_SYS_Red { get; set; }
            public double TEMP_NB_Yellow { get; set; }
            public double TEMP_NB_Red { get; set; }
            public double TEMP_SYS2_Yellow { get; set; }
            public double TEMP_SYS2_Red { get; set; }
            public double TEMP_SYS3_Yellow { get; set; }
            public double TEMP_SYS3_Red { get; set; }
            public double TEMP_SYS4_Yellow { get; set; }
            public double TEMP_SYS4_Red { get; set; }
            public double TEMP_SYS5_Yellow { get; set; }
            public double TEMP_SYS5_Red { get; set; }
            public double TEMP_SYS6_Yellow { get; set; }
            public double TEMP_SYS6_Red { get; set; }
            public double TEMP_SYS7_Yellow { get; set; }
            public double TEMP_SYS7_Red { get; set; }
            public double TEMP_SYS8_Yellow { get; set; }
            public double TEMP_SYS8_Red { get; set; }
            public double TEMP_SYS9_Yellow { get; set; }
            public double TEMP_SYS9_Red { get; set; }
            /// <summary>
            /// Nothing in the class requires Yellow to be below Red.
            /// </summary>
            public double TEMP_SYS10_Yellow { get; set; }
            public double TEMP_SYS10_Red { get; set; }
        }
        #endregion

    }
}
