// Ad_Voltage: the advanced voltage window, in the advanced DRAM window's style: one row per voltage
// item the board lists (SystemInfor slots 6 to 26) with its present setting and the settings the
// board allows. Apply sets the changed items and writes VOL.adv ("<item> = <index>"), which the main
// window's resume restore (LoadS3Vol) reads back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using CommandCenter.MB;

namespace CommandCenter.Advanced
{
    public class Ad_Voltage : Window
    {
        private const int FirstSlot = 6, LastSlot = 26;
        private readonly Mainboard sMB;
        private readonly Dictionary<int, ComboBox> rows = new Dictionary<int, ComboBox>();
        private readonly Dictionary<int, int> applied = new Dictionary<int, int>();
        private readonly Button Btn_Apply = new Button { Content = "Apply", Width = 78, Margin = new Thickness(4), IsEnabled = false };

        public Ad_Voltage(Mainboard _MB)
        {
            sMB = _MB;
            Title = "Advanced Voltage";
            Width = 344;
            Height = 649;
            ResizeMode = ResizeMode.NoResize;
            Background = Brushes.Black;

            StackPanel stack_main = new StackPanel();
            for (int slot = FirstSlot; slot <= LastSlot; slot++)
            {
                string name = sMB.SystemInfor(slot, 0);
                if (string.IsNullOrEmpty(name)) continue;
                List<string> items = new List<string>();
                sMB.getVolCount(slot, ref items);
                Grid row = new Grid { Height = 26 };
                row.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(170) });
                row.ColumnDefinitions.Add(new ColumnDefinition());
                row.Children.Add(new Label { Content = name, Foreground = Brushes.White, VerticalContentAlignment = VerticalAlignment.Center });
                ComboBox combo = new ComboBox { Margin = new Thickness(2), ItemsSource = items, Tag = name };
                combo.SelectionChanged += (s, e) => Btn_Apply.IsEnabled = true;
                Grid.SetColumn(combo, 1);
                row.Children.Add(combo);
                stack_main.Children.Add(row);
                rows[slot] = combo;
            }
            ResetVoltage();
            Btn_Apply.IsEnabled = false;
            Btn_Apply.Click += (s, e) => ApplyValue();

            DockPanel panel = new DockPanel();
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(Btn_Apply);
            DockPanel.SetDock(buttons, Dock.Bottom);
            panel.Children.Add(buttons);
            panel.Children.Add(new ScrollViewer { Content = stack_main, VerticalScrollBarVisibility = ScrollBarVisibility.Auto });
            Content = panel;
        }

        /// <summary>Reads every item's present setting from the board again.</summary>
        public void ResetVoltage()
        {
            foreach (int slot in rows.Keys)
                ResetSharedMemoryVoltage(slot);
        }

        /// <summary>Reads one item (board voltage slot) again, after another program changed it through the shared memory.</summary>
        public void ResetSharedMemoryVoltage(int slot)
        {
            ComboBox combo;
            if (!rows.TryGetValue(slot, out combo)) return;
            int pos = 0;
            sMB.getVol(slot, ref pos, true);
            combo.SelectedIndex = pos;
            applied[slot] = pos;
        }

        /// <summary>Sets the items whose choice changed and saves all choices to VOL.adv.</summary>
        private void ApplyValue()
        {
            StringBuilder file = new StringBuilder();
            foreach (KeyValuePair<int, ComboBox> row in rows)
            {
                int pos = row.Value.SelectedIndex;
                if (pos >= 0 && (!applied.ContainsKey(row.Key) || applied[row.Key] != pos))
                {
                    sMB.setVol(row.Key, pos);
                    applied[row.Key] = pos;
                }
                file.AppendLine(string.Format("{0} = {1}", row.Value.Tag, pos));
            }
            string path = MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\VOL.adv";
            try
            {
                if (File.Exists(path)) File.Delete(path);
                File.WriteAllText(path, file.ToString(), Encoding.Default);
                File.SetAttributes(path, FileAttributes.Hidden);
            }
            catch (Exception ex)
            {
                Class_LogMessage.WriteLog("Save VOL.adv : " + ex.Message, false);
            }
            Btn_Apply.IsEnabled = false;
        }
    }
}
