// Set_Warning: the rows of the window (a voltage, fan or temperature limit row per sensor the board
// has), the limits file Warning.wr ("<item> = <limit>", -1 for no limit; the main window's
// ReadWarningValue reads it back) and the names the pieces use for the board's sensor numbers.
using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using CommandCenter.MB;

namespace CommandCenter.Setting
{
    public partial class Set_Warning : Window
    {
        /// <summary>SystemInfor index of each optional sensor (an empty name: the board has none, and its row is left out).</summary>
        private enum enumSystemInfor
        {
            CPUFAN2 = Mainboard.SYSTEMINFOR.CPUFan2,
            SYSTEMFAN = Mainboard.SYSTEMINFOR.SysFan1, SYSTEMFAN2 = Mainboard.SYSTEMINFOR.SysFan2, SYSTEMFAN3 = Mainboard.SYSTEMINFOR.SysFan3,
            SYSTEMFAN4 = Mainboard.SYSTEMINFOR.SysFan4, SYSTEMFAN5 = Mainboard.SYSTEMINFOR.SysFan5, SYSTEMFAN6 = Mainboard.SYSTEMINFOR.SysFan6,
            SYSTEMFAN7 = Mainboard.SYSTEMINFOR.SysFan7, SYSTEMFAN8 = Mainboard.SYSTEMINFOR.SysFan8,
            CPU2TEMP = Mainboard.SYSTEMINFOR.CPUTemp2, NORTHBRIDGETEMP = Mainboard.SYSTEMINFOR.NBTemp, EXTERNALTEMP = Mainboard.SYSTEMINFOR.SYSTemp2,
            TSENM3 = Mainboard.SYSTEMINFOR.SYSTemp3, TSENM4 = Mainboard.SYSTEMINFOR.SYSTemp4, TSENM5 = Mainboard.SYSTEMINFOR.SYSTemp5,
            TSENM6 = Mainboard.SYSTEMINFOR.SYSTemp6, TSENM7 = Mainboard.SYSTEMINFOR.SYSTemp7, TSENM8 = Mainboard.SYSTEMINFOR.SYSTemp8,
            TSEN19 = Mainboard.SYSTEMINFOR.SYSTemp9, TSEN20 = Mainboard.SYSTEMINFOR.SYSTemp10
        }

        private string sPath;
        private HwndSource hwndSource;
        private Blue.Windows.StickyWindow _stickyWindow;

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);
        [DllImport("user32.dll")]
        private static extern bool ReleaseCapture();

        private string WarningFile { get { return MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\Warning.wr"; } }

        /// <summary>The rows the constructor made go into the window's scrolling area.</summary>
        private void ShowRows(object sender, RoutedEventArgs e)
        {
            if (ScrollViewer.Content == null)
                ScrollViewer.Content = stack_main;
        }

        /// <summary>A limit as text; an empty or unreadable text is "no limit" (-1).</summary>
        private static double StringToDouble(string s)
        {
            double d;
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out d)) return d;
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d;
            return -1.0;
        }

        private void AddRow(StackPanel stack, string tickName, FrameworkElement row, int iSpace)
        {
            row.Margin = new Thickness(0, iSpace, 0, 0);
            row.Name = tickName;
            if (FindName(tickName) == null)
                RegisterName(tickName, row);
            stack.Children.Add(row);
        }

        /// <summary>A voltage row (low and high limit) for item, iSpace pixels below the row before.</summary>
        private void CreateHighItem(StackPanel stack, string tickName, WarningItem item, ref AddWarnHighControl control, int iSpace)
        {
            control = new AddWarnHighControl(sMB, (int)item);
            AddRow(stack, tickName, control, iSpace);
        }

        /// <summary>A fan row (low speed limit).</summary>
        private void CreateLowItem(StackPanel stack, string tickName, WarningItem item, ref AddWarnLowControl control, int iSpace)
        {
            control = new AddWarnLowControl(sMB, (int)item);
            AddRow(stack, tickName, control, iSpace);
        }

        /// <summary>A temperature row (high limit in °C and °F).</summary>
        private void CreateTempItem(StackPanel stack, string tickName, WarningItem item, ref AddWarnTempControl control, int iSpace)
        {
            control = new AddWarnTempControl(sMB, (int)item);
            AddRow(stack, tickName, control, iSpace);
        }

        /// <summary>Empty space of iHeight pixels at the end of the rows (iWidth 0: the full width).</summary>
        private void CreateSpaceLine(int iWidth, int iHeight)
        {
            Border space = new Border { Height = iHeight };
            if (iWidth > 0) space.Width = iWidth;
            stack_main.Children.Add(space);
        }

        /// <summary>Show all: every row's tick follows it.</summary>
        private void SettingAllItemChecked(bool bChecked)
        {
            foreach (UIElement row in stack_main.Children)
            {
                if (row is AddWarnHighControl h) h.Set_tick_click(bChecked);
                else if (row is AddWarnLowControl l) l.Set_tick_click(bChecked);
                else if (row is AddWarnTempControl t) t.Set_tick_click(bChecked);
            }
        }

        /// <summary>Writes the limits to Warning.wr, one "&lt;item&gt; = &lt;limit&gt;" line per WarningTextItem.</summary>
        private void SaveValue()
        {
            try
            {
                if (File.Exists(WarningFile))
                    File.Delete(WarningFile);
                using (StreamWriter sw = new StreamWriter(File.Create(WarningFile), Encoding.Default))
                {
                    foreach (WarningTextItem item in Enum.GetValues(typeof(WarningTextItem)))
                        sw.WriteLine(string.Format("{0:s} = {1}", WarningyAttribute.GetEnumDescription(item), WarningValue[(int)item]));
                    sw.WriteLine();
                }
                File.SetAttributes(WarningFile, FileAttributes.Hidden);
            }
            catch (Exception ex)
            {
                Class_LogMessage.WriteLog("Save warning : " + ex.Message, false);
            }
        }

        /// <summary>Apply: the limits are saved and the main window's warning check takes them.</summary>
        private void ApplyValue()
        {
            SaveValue();
            foreach (Window w in Application.Current.Windows)
                if (w is MainWindow main)
                    main.ReadWarningValue();
        }
    }
}
