// Left out of the build: WarningItem is built from src/Built/Setting/Set_Warning.5.xaml.cs; WarningyAttribute, left here, stands in Setting/Set_Warning.4.xaml.cs.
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
        /// Carries one display label per enum member; changing the string changes only that label,
        /// never the member's numeric value.
        /// </summary>
        private sealed class WarningyAttribute : Attribute
        {
            public string str;
            public WarningyAttribute(string str)
            {
                this.str = str;
            }
        }
    }
}
