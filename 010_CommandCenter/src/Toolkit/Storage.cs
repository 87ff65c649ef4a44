// Storage: the window of the sensor-control page that ties a system fan to a disk. CheckStorage keeps
// which disk drives which fan (SysfanDiskN, -1 for none) and reads a disk's temperature (the
// S.M.A.R.T. temperature attribute through WMI); the main window's storage worker sets the fan
// speed from that temperature. The main window and the advanced fan window name CheckStorage without
// its window, hence the global using.
global using static CommandCenter.Toolkit.Storage;
using System;
using System.Collections.Generic;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using CommandCenter.Advanced;
using CommandCenter.MB;

namespace CommandCenter.Toolkit
{
    public class Storage : Window
    {
        private readonly Ad_SensorControl owner;
        private readonly Mainboard sMB;
        private readonly ComboBox[] combo = new ComboBox[8];

        public Storage(Ad_SensorControl _owner, Mainboard _MB)
        {
            owner = _owner;
            sMB = _MB;
            Title = "Storage";
            Width = 320;
            SizeToContent = SizeToContent.Height;
            ResizeMode = ResizeMode.NoResize;
            StackPanel panel = new StackPanel { Margin = new Thickness(10) };
            for (int i = 0; i < combo.Length; i++)
            {
                string fanName = sMB.SystemInfor((int)Mainboard.SYSTEMINFOR.SysFan1 + i, 0);
                combo[i] = new ComboBox { Margin = new Thickness(0, 2, 0, 2), IsEnabled = !string.IsNullOrEmpty(fanName) };
                int fan = i;
                combo[i].SelectionChanged += (s, e) => OnSelect(fan);
                panel.Children.Add(new Label { Content = string.IsNullOrEmpty(fanName) ? "System Fan " + (i + 1) : fanName });
                panel.Children.Add(combo[i]);
            }
            Content = panel;
            UpdateComboBox();
            Closed += (s, e) => owner.Storage_Close();
        }

        /// <summary>Fills each fan's list with "None" and the disks, and selects the disk that drives it.</summary>
        public void UpdateComboBox()
        {
            CheckStorage.Refresh();
            for (int i = 0; i < combo.Length; i++)
            {
                combo[i].Tag = "loading";
                combo[i].Items.Clear();
                combo[i].Items.Add("None");
                foreach (string name in CheckStorage.DiskName)
                    combo[i].Items.Add(name);
                combo[i].SelectedIndex = CheckStorage.GetFanDisk(i + 1) + 1;
                combo[i].Tag = null;
            }
        }

        private void OnSelect(int fan)
        {
            if (combo[fan].Tag != null) return;
            CheckStorage.SetFanDisk(fan + 1, combo[fan].SelectedIndex - 1);
            owner.UpdateAd_FanSorage();
        }

        /// <summary>Which disk drives which system fan, and the disks' temperatures.</summary>
        public static class CheckStorage
        {
            public static int SysfanDisk1 = -1, SysfanDisk2 = -1, SysfanDisk3 = -1, SysfanDisk4 = -1;
            public static int SysfanDisk5 = -1, SysfanDisk6 = -1, SysfanDisk7 = -1, SysfanDisk8 = -1;
            /// <summary>Model names of the disks, in WMI's Win32_DiskDrive order (the index is the disk number).</summary>
            public static List<string> DiskName = new List<string>();

            /// <summary>Reads the disk list again.</summary>
            public static void Refresh()
            {
                List<string> names = new List<string>();
                try
                {
                    using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT Model FROM Win32_DiskDrive"))
                        foreach (ManagementObject disk in searcher.Get())
                            names.Add(Convert.ToString(disk["Model"]));
                }
                catch (Exception ex)
                {
                    Class_LogMessage.WriteLog("Disk list : " + ex.Message, false);
                }
                DiskName = names;
            }

            public static int GetFanDisk(int fan)
            {
                switch (fan)
                {
                    case 1: return SysfanDisk1;
                    case 2: return SysfanDisk2;
                    case 3: return SysfanDisk3;
                    case 4: return SysfanDisk4;
                    case 5: return SysfanDisk5;
                    case 6: return SysfanDisk6;
                    case 7: return SysfanDisk7;
                    default: return SysfanDisk8;
                }
            }

            public static void SetFanDisk(int fan, int disk)
            {
                switch (fan)
                {
                    case 1: SysfanDisk1 = disk; break;
                    case 2: SysfanDisk2 = disk; break;
                    case 3: SysfanDisk3 = disk; break;
                    case 4: SysfanDisk4 = disk; break;
                    case 5: SysfanDisk5 = disk; break;
                    case 6: SysfanDisk6 = disk; break;
                    case 7: SysfanDisk7 = disk; break;
                    default: SysfanDisk8 = disk; break;
                }
            }

            /// <summary>
            /// Temperature (°C) of disk number disk: the raw value of S.M.A.R.T. attribute 194 from the
            /// disk's ATAPI S.M.A.R.T. data (12-byte entries after a 2-byte header); 0 when it cannot be read.
            /// </summary>
            public static int GetDiskTemperature(int disk)
            {
                try
                {
                    using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(@"root\WMI", "SELECT VendorSpecific FROM MSStorageDriver_ATAPISmartData"))
                    {
                        int index = 0;
                        foreach (ManagementObject data in searcher.Get())
                        {
                            if (index++ != disk) continue;
                            byte[] smart = (byte[])data["VendorSpecific"];
                            for (int pos = 2; pos + 12 <= smart.Length; pos += 12)
                                if (smart[pos] == 194)
                                    return smart[pos + 5];
                        }
                    }
                }
                catch (Exception ex)
                {
                    Class_LogMessage.WriteLog("Disk temperature : " + ex.Message, false);
                }
                return 0;
            }
        }
    }
}
