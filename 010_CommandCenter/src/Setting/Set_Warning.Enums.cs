/*
 * Declares two enumerations inside the Set_Warning window class that identify the items of the
 * warning settings. The public one lists sensor readings and the window's actions. In the private
 * one, each member carries a Warningy attribute holding a text label. Neither enum sets explicit
 * values, so each member is numbered by its position, starting from zero.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace CommandCenter.Setting
{
    /// <summary>
    /// Set_Warning.xaml 的互動邏輯
    /// </summary>
    public partial class Set_Warning : Window
    {

        /// <summary>
        /// Sensor members come first and the Apply, Load, Save, Default and PlaySound actions come
        /// last; because numbering is positional, ShowAll is 0, _3V is 1 and Vcore is 4, and
        /// inserting a member anywhere shifts every later value.
        /// </summary>
        public enum WarningItem
        {
            /// <summary>
            /// ShowAll sits first so it takes the value 0, which is also the default of any
            /// WarningItem field left unassigned.
            /// </summary>
            ShowAll,
            _3V, _5V, _12V, Vcore,
            CPUFan, CPUFan2, 
            SysFan1, SysFan2, SysFan3, SysFan4, SysFan5, SysFan6, SysFan7, SysFan8,
            WFlowFan,
            /// <summary>
            /// Temperatures appear twice, here as the Temp group and on the next line as the
            /// DegreeC group; each group has thirteen members in the same sensor order.
            /// </summary>
            CPUTemp, CPUTemp2, SYSTemp, NBTemp, SYSTemp2, SYSTemp3, SYSTemp4, SYSTemp5, SYSTemp6, SYSTemp7, SYSTemp8, SYSTemp9, SYSTemp10,
            CPUDegreeC, CPU2DegreeC, SYSDegreeC, NBDegreeC, SYS2DegreeC, SYS3DegreeC, SYS4DegreeC, SYS5DegreeC, SYS6DegreeC, SYS7DegreeC, SYS8DegreeC, SYS9DegreeC, SYS10DegreeC,
            Apply, Load, Save, Default, PlaySound,
        };
        /// <summary>
        /// Voltages come as low/high pairs (L_ then H_), fans as single entries, and each
        /// temperature sensor as a C then F pair, so a sensor's two units sit next to each other.
        /// </summary>
        private enum WarningTextItem
        {
            [Warningy("3.3 V L")]
            L_3V,
            [Warningy("3.3 V H")]
            H_3V,
            [Warningy("5 V L")]
            L_5V,
            [Warningy("5 V H")]
            H_5V,
            [Warningy("12 V L")]
            L_12V,
            [Warningy("12 V H")]
            H_12V,
            [Warningy("Vcore L")]
            L_VCore,
            [Warningy("Vcore H")]
            H_VCore,
            [Warningy("CPU fan 1")]
            CPU_Fan,
            [Warningy("CPU fan 2")]
            CPU_Fan2,
            [Warningy("SYS fan 1")]
            Sys1,
            [Warningy("SYS fan 2")]
            Sys2,
            [Warningy("SYS fan 3")]
            Sys3,
            [Warningy("SYS fan 4")]
            Sys4,
            [Warningy("SYS fan 5")]
            Sys5,
            [Warningy("SYS fan 6")]
            Sys6,
            [Warningy("SYS fan 7")]
            Sys7,
            [Warningy("SYS fan 8")]
            Sys8,
            [Warningy("W flow fan")]
            WFlow,
            /// <summary>
            /// Thirteen sensors times two units give 26 temperature members, running from
            /// CPU_Temp_C at value 19 to SYS10_Temp_F at value 44.
            /// </summary>
            [Warningy("CPU core temperature C")]
            CPU_Temp_C,
            [Warningy("CPU core temperature F")]
            CPU_Temp_F,
            [Warningy("CPU socket temperature C")]
            CPU2_Temp_C,
            [Warningy("CPU socket temperature F")]
            CPU2_Temp_F,
            [Warningy("SYS temperature C")]
            SYS_Temp_C,
            [Warningy("SYS temperature F")]
            SYS_Temp_F,
            [Warningy("NB temperature C")]
            NB_Temp_C,
            [Warningy("NB temperature F")]
            NB_Temp_F,
            [Warningy("SYS2 temperature C")]
            SYS2_Temp_C,
            [Warningy("SYS2 temperature F")]
            SYS2_Temp_F,
            [Warningy("SYS3 temperature C")]
            SYS3_Temp_C,
            [Warningy("SYS3 temperature F")]
            SYS3_Temp_F,
            [Warningy("SYS4 temperature C")]
            SYS4_Temp_C,
            [Warningy("SYS4 temperature F")]
            SYS4_Temp_F,
            [Warningy("SYS5 temperature C")]
            SYS5_Temp_C,
            [Warningy("SYS5 temperature F")]
            SYS5_Temp_F,
            [Warningy("SYS6 temperature C")]
            SYS6_Temp_C,
            [Warningy("SYS6 temperature F")]
            SYS6_Temp_F,
            [Warningy("SYS7 temperature C")]
            SYS7_Temp_C,
            [Warningy("SYS7 temperature F")]
            SYS7_Temp_F,
            [Warningy("SYS8 temperature C")]
            SYS8_Temp_C,
            [Warningy("SYS8 temperature F")]
            SYS8_Temp_F,
            [Warningy("SYS9 temperature C")]
            SYS9_Temp_C,
            [Warningy("SYS9 temperature F")]
            SYS9_Temp_F,
            [Warningy("SYS10 temperature C")]
            SYS10_Temp_C,
            [Warningy("SYS10 temperature F")]
            SYS10_Temp_F,

            /// <summary>
            /// Play_Sound follows the temperature block and takes value 45, the last position.
            /// </summary>
            [Warningy("Play sound")]
            Play_Sound,
        };
    }
}
