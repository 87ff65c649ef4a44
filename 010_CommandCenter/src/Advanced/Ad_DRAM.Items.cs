// Ad_DRAM: the timing rows of the window (a label with the present value and a list of the values the
// board allows, named "<timing>_value" and "<timing>_combobox" as the pieces look them up), Apply
// (the timings changed since the last Apply go to the board), and the names the pieces use for the
// board's timing and information numbers.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using CommandCenter.MB;

namespace CommandCenter.Advanced
{
    public partial class Ad_DRAM : Window
    {
        /// <summary>The board's timing numbers (GetTimingRange/GetTimingValue/SetTimingValue), which are also the CurrentSetting indexes.</summary>
        private enum DRAMTIMING
        {
            eChannel = 0, eCommnadRate = 1, eTCL = 2, eTRCD = 3, eTRP = 6, eTRAS = 7, eTRFC = 8, eTWR = 9, eTWTR = 10,
            eTRRD = 12, eTRTP = 14, eTFAW = 15, eTWCL = 16, eTCKE = 18, eTRTL = 19, eTXP = 20,
            eTRRDR = 25, eTRRDD = 26, eTWWDR = 27, eTWWDD = 28, eTRWDRDD = 29, eTWRDRDD = 30,
            eteRDRDDR = 49, eteRDRDDD = 50, eteWRWRDR = 54, eteWRWRDD = 55, eteWRRDDR = 59, eTRWSR = 63
        }

        /// <summary>SystemInfor index of the chipset name ("X79", "X99", "X299", ...).</summary>
        private enum SYSINFO { SYSINFO_CPUID = Mainboard.SYSTEMINFOR.NBChip }

        private string sPath;
        private SolidColorBrush label_title_color;
        private HwndSource hwndSource;
        private Blue.Windows.StickyWindow _stickyWindow;

        private const string SE_SHUTDOWN_NAME = "SeShutdownPrivilege";

        [DllImport("kernel32.dll", ExactSpelling = true)]
        private static extern IntPtr GetCurrentProcess();
        [DllImport("advapi32.dll", ExactSpelling = true, SetLastError = true)]
        private static extern bool OpenProcessToken(IntPtr h, int acc, ref IntPtr phtok);
        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool LookupPrivilegeValue(string host, string name, ref long pluid);
        [DllImport("advapi32.dll", ExactSpelling = true, SetLastError = true)]
        private static extern bool AdjustTokenPrivileges(IntPtr htok, bool disall, ref TokPriv1Luid newst, int len, IntPtr prev, IntPtr relen);
        [DllImport("user32.dll", ExactSpelling = true, SetLastError = true)]
        private static extern bool ExitWindowsEx(int flg, int rea);

        /// <summary>
        /// A timing row: its title, the present value (label "&lt;key&gt;_value") and the allowed values
        /// (list "&lt;key&gt;_combobox", key = the title without spaces), the set value selected.
        /// </summary>
        private void CreateItem(StackPanel stack, string sTitle, string sValue, List<string> csItem, string sSetValue)
        {
            string key = sTitle.Replace(" ", "");
            Grid row = new Grid { Height = 26 };
            row.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(120) });
            row.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(70) });
            row.ColumnDefinitions.Add(new ColumnDefinition());

            Label title = new Label { Content = sTitle, Foreground = label_title_color, VerticalContentAlignment = VerticalAlignment.Center };
            Label value = new Label { Name = key + "_value", Content = sValue, Foreground = Brushes.White, VerticalContentAlignment = VerticalAlignment.Center };
            ComboBox combo = new ComboBox { Name = key + "_combobox", Margin = new Thickness(2) };
            if (csItem != null)
                foreach (string item in csItem)
                    combo.Items.Add(Create_ComboBoxItem(item));
            string selected = string.IsNullOrEmpty(sSetValue) || sSetValue == "0" ? sValue : sSetValue;
            if (csItem != null)
                combo.SelectedIndex = csItem.IndexOf(selected);
            combo.SelectionChanged += combobox_SelectionChanged;

            Grid.SetColumn(value, 1);
            Grid.SetColumn(combo, 2);
            row.Children.Add(title);
            row.Children.Add(value);
            row.Children.Add(combo);
            RegisterName(value.Name, value);
            RegisterName(combo.Name, combo);
            stack.Children.Add(row);
        }

        /// <summary>Space between row groups (iWidth 0: the full width).</summary>
        private void CreateSpaceLine(StackPanel stack, int iHeight, int iWidth)
        {
            Border space = new Border { Height = iHeight };
            if (iWidth > 0) space.Width = iWidth;
            stack.Children.Add(space);
        }

        /// <summary>Apply: every timing whose chosen value differs from the applied one goes to the board on the selected channel.</summary>
        private void ApplyValue()
        {
            for (int i = (int)DRAMTIMING.eCommnadRate; i < CurrentSetting.Length; i++)
            {
                if (CurrentSetting[i] == ApplySetting[i]) continue;
                sMB.SetTimingValue(i, CurrentSetting[i], iChannel);
                ApplySetting[i] = CurrentSetting[i];
            }
        }
    }
}
