// MainWindow: the RAM disk page's actions. The page (BuildPage_RAMDisk) shows the RAMDriv driver's
// settings; the tick boxes and lists mark what changed (bPressStatus 22-28 ticks, 29-40 changes),
// Accept writes the settings through the comm service (RAMDrive.writeREG) on a worker and restarts the
// driver, and the backup button saves the disk to its image file.
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace CommandCenter
{
    public partial class MainWindow : Window
    {
        private const string RAMDrivKey = @"System\ControlSet001\Services\RAMDriv\";
        private const string CommandCenterKey = @"Software\PELRAVEL\CommandCenter";

        /// <summary>Tick box number (bPressStatus) and its change flag for each tick button of the page.</summary>
        private static readonly string[] RAMDiskTick = { "Btn_IECache", "Btn_ChromeCache", "Btn_FirefoxCache", "Btn_TempFiles", "Btn_PageFiles", "Btn_RestoreOnBoot", "Btn_AutoBackup" };
        private static readonly string[] RAMDiskRegName = { "IECache", "ChromeCache", "FirefoxCache", "TempFiles", "PageFiles", "RestoreOnBoot", "AutoBackup" };

        private Label TickButton(int i)
        {
            switch (i)
            {
                case 0: return Btn_IECache;
                case 1: return Btn_ChromeCache;
                case 2: return Btn_FirefoxCache;
                case 4: return Btn_PageFiles;
                case 5: return Btn_RestoreOnBoot;
                case 6: return Btn_AutoBackup;
                default: return null;
            }
        }

        private ImageBrush TickBrush(bool ticked)
        {
            return new ImageBrush(new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + (ticked ? "Setting\\tick_down.png" : "Setting\\tick_default.png"))));
        }

        /// <summary>Reads the present RAM disk (letter, size, name, backup interval and the tick boxes) into the page.</summary>
        private void Initialize_RAMDiskInformation()
        {
            SelectItem(combo_diskletter, ramdrive.getRAMDriveLetter());
            SelectItem(combo_disksize, ramdrive.getRAMDiskSize().ToString());
            text_diskname.Text = ramdrive.getRamDiskVolumeName();
            for (int i = 0; i < RAMDiskRegName.Length; i++)
            {
                bPressStatus[(int)MainWindowItem.RDKIECache_check + i] = ramdrive.getCommandCenterRegistryKeyValue(RAMDiskRegName[i]);
                Label tick = TickButton(i);
                if (tick != null) tick.Background = TickBrush(bPressStatus[(int)MainWindowItem.RDKIECache_check + i]);
            }
            int interval = ramdrive.getIntervalBackupTime();
            combo_AutoBackupTime.SelectedIndex = interval <= 600 ? 0 : interval <= 1800 ? 1 : Math.Min(combo_AutoBackupTime.Items.Count - 1, 1 + interval / 3600);
            for (int i = (int)MainWindowItem.RDkStatus_change; i <= (int)MainWindowItem.RDKAutoBackup_change; i++)
                bPressStatus[i] = false;
        }

        private static void SelectItem(ComboBox combo, string text)
        {
            for (int i = 0; i < combo.Items.Count; i++)
            {
                object item = combo.Items[i];
                string content = item is ContentControl c ? Convert.ToString(c.Content) : Convert.ToString(item);
                if (!string.IsNullOrEmpty(text) && content.StartsWith(text, StringComparison.OrdinalIgnoreCase))
                {
                    combo.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>With the RAM disk off, its settings are greyed out and cannot be changed.</summary>
        private void Set_RAMDisk_ItemStatus(bool bEnable)
        {
            foreach (UIElement e in new UIElement[] { combo_diskletter, combo_disksize, combo_diskformat, text_diskname, Btn_IECache, Btn_FirefoxCache, Btn_PageFiles,
                Btn_AutoBackup, Btn_RestoreOnBoot, combo_AutoBackupTime, text_backup_path, Btn_browse, Btn_BackUpImage })
                e.IsEnabled = bEnable;
            Btn_ChromeCache.IsEnabled = bEnable && ramdrive.check_ChromeInstall();
            Btn_FirefoxCache.IsEnabled = bEnable && ramdrive.check_FirefoxInstall();
            Btn_RamDisk_enable_Text.Text = bEnable ? "Disable" : "Enable";
        }

        private void combo_diskletter_DropDownClosed(object sender, EventArgs e)
        {
            if (sender == combo_diskletter) bPressStatus[(int)MainWindowItem.RDkLetter_change] = true;
            else if (sender == combo_disksize) bPressStatus[(int)MainWindowItem.RDKSize_change] = true;
            else if (sender == combo_diskformat) bPressStatus[(int)MainWindowItem.RDKFormat_change] = true;
        }

        private void text_diskname_TextChanged(object sender, TextChangedEventArgs e)
        {
            bPressStatus[(int)MainWindowItem.RDKName_change] = true;
        }

        /// <summary>The text buttons and tick boxes of the RAM disk page (by Tag).</summary>
        private void RAMDisk_LabelClick(string tag)
        {
            int tick = Array.IndexOf(RAMDiskTick, tag);
            if (tick >= 0)
            {
                int check = (int)MainWindowItem.RDKIECache_check + tick;
                bPressStatus[check] = !bPressStatus[check];
                bPressStatus[(int)MainWindowItem.RDKIECache_change + tick] = true;
                TickButton(tick).Background = TickBrush(bPressStatus[check]);
                // A new browser cache or page file place is taken only after a restart.
                if (tag == "Btn_IECache") bPressStatus[(int)MainWindowItem.RDKIEReboot] = true;
                return;
            }
            switch (tag)
            {
                case "Btn_RamDisk_enable":
                    // The button's Name tells what a click does ("Enable" while the disk is off).
                    bool on = Btn_RamDisk_enable.Name == "Enable";
                    Btn_RamDisk_enable.Name = on ? "Disable" : "Enable";
                    bPressStatus[(int)MainWindowItem.RDkStatus_change] = true;
                    Btn_RamDisk_enable.Background = TickBrush(on);
                    Set_RAMDisk_ItemStatus(on);
                    break;
                case "Btn_browse":
                    System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog();
                    dialog.Filter = "RAMDisk Image (*.img)|*.img";
                    dialog.FileName = text_backup_path.Text;
                    if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        text_backup_path.Text = dialog.FileName;
                    break;
                case "Btn_BackUpImage":
                    if (!bw_BackupImage.IsBusy)
                    {
                        GifBackupProgress.Visibility = Visibility.Visible;
                        bw_BackupImage.RunWorkerAsync(text_backup_path.Text);
                    }
                    break;
                case "RAMDisk_Setting_Accept":
                    if (bw_Apply_RAMDisk_Enable.IsBusy) break;
                    Mouse_Wait(true);
                    if (!ramdrive.Check_RAMDiskInstall())
                        bw_install_qsoft.RunWorkerAsync();
                    else
                        bw_Apply_RAMDisk_Enable.RunWorkerAsync(RAMDiskSettings());
                    break;
            }
        }

        private static void Mouse_Wait(bool wait)
        {
            System.Windows.Input.Mouse.OverrideCursor = wait ? System.Windows.Input.Cursors.Wait : null;
        }

        /// <summary>The page's settings, taken on the UI thread for the worker.</summary>
        private object[] RAMDiskSettings()
        {
            bool on = Btn_RamDisk_enable.Name == "Disable";
            bool[] ticks = new bool[RAMDiskRegName.Length];
            for (int i = 0; i < ticks.Length; i++)
                ticks[i] = bPressStatus[(int)MainWindowItem.RDKIECache_check + i];
            string size = combo_disksize.SelectedItem is ContentControl s ? Convert.ToString(s.Content) : Convert.ToString(combo_disksize.SelectedItem);
            string letter = combo_diskletter.SelectedItem is ContentControl l ? Convert.ToString(l.Content) : Convert.ToString(combo_diskletter.SelectedItem);
            string format = combo_diskformat.SelectedItem is ContentControl f ? Convert.ToString(f.Content) : Convert.ToString(combo_diskformat.SelectedItem);
            int backup = combo_AutoBackupTime.SelectedIndex <= 0 ? 600 : combo_AutoBackupTime.SelectedIndex == 1 ? 1800 : (combo_AutoBackupTime.SelectedIndex - 1) * 3600;
            return new object[] { on, letter ?? "", size ?? "0", text_diskname.Text, format ?? "", ticks, backup, text_backup_path.Text };
        }

        /// <summary>Writes the RAM disk settings: driver parameters, volume name, image file and the Command Center flags.</summary>
        private void bw_Apply_RAMDisk_Enable_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] s = (object[])e.Argument;
            bool on = (bool)s[0];
            string size = (string)s[2];
            if (on && !ramdrive.Create_RAMDiskSize(size))
            {
                e.Result = ramdrive.OverSizeMessage;
                return;
            }
            long bytes = (long)(Convert.ToDouble(size) * 1024 * 1024);
            ramdrive.writeREG("REG_SZ", "HKEY_LOCAL_MACHINE", RAMDrivKey + "Parameters", "DriveLetter", ((string)s[1]).TrimEnd(':'));
            ramdrive.writeREG("REG_BINARY", "HKEY_LOCAL_MACHINE", RAMDrivKey + "Parameters", "DiskSize", bytes.ToString("X16"));
            ramdrive.writeREG("REG_SZ", "HKEY_LOCAL_MACHINE", RAMDrivKey + "Parameters", "VolumeLabel", (string)s[3]);
            ramdrive.writeREG("REG_SZ", "HKEY_LOCAL_MACHINE", RAMDrivKey + "Parameters", "FileSystem", (string)s[4]);
            ramdrive.writeREG("REG_SZ", "HKEY_LOCAL_MACHINE", RAMDrivKey + "ImageFileProcessing", "ImageFile", (string)s[7]);
            ramdrive.writeREG("REG_BINARY", "HKEY_LOCAL_MACHINE", RAMDrivKey + "ImageFileProcessing", "IntervalBackupTime", ((int)s[6]).ToString("X4"));
            bool[] ticks = (bool[])s[5];
            for (int i = 0; i < ticks.Length; i++)
                ramdrive.writeREG("REG_SZ", "HKEY_LOCAL_MACHINE", CommandCenterKey, RAMDiskRegName[i], ticks[i].ToString());
            ramdrive.writeREG("REG_SZ", "HKEY_LOCAL_MACHINE", CommandCenterKey, "RAMDiskStatus", on.ToString());
            e.Result = on;
        }

        private void bw_Apply_RAMDisk_Enable_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Mouse_Wait(false);
            if (e.Error != null || e.Result is string)
            {
                MessageBox.Show(e.Error != null ? e.Error.Message : (string)e.Result, "PELRAVEL Command Center");
                return;
            }
            bPressStatus[42] = (bool)e.Result;
            for (int i = (int)MainWindowItem.RDkStatus_change; i <= (int)MainWindowItem.RDKAutoBackup_change; i++)
                bPressStatus[i] = false;
            if (bPressStatus[(int)MainWindowItem.RDKIEReboot] || bPressStatus[(int)MainWindowItem.RDKPagefiles_check])
            {
                bPressStatus[(int)MainWindowItem.RDKIEReboot] = false;
                ramdrive.RebootPC(ramdrive.RestartMessage);
            }
            else
                bw_ResetRAMDisk_ByDevcon.RunWorkerAsync(bPressStatus[42]);
        }

        /// <summary>Installs the RAM disk driver (its setup beside the program) before the settings are written.</summary>
        private void bw_install_qsoft_DoWork(object sender, DoWorkEventArgs e)
        {
            ramdrive.RunExeFile(AppDomain.CurrentDomain.BaseDirectory, "RAMDiskSetup.exe", "/S");
            for (int i = 0; i < 60 && !ramdrive.Check_RAMDiskInstall(); i++)
                System.Threading.Thread.Sleep(1000);
            e.Result = ramdrive.Check_RAMDiskInstall();
        }

        private void bw_install_qsoft_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error == null && (bool)e.Result)
                bw_Apply_RAMDisk_Enable.RunWorkerAsync(RAMDiskSettings());
            else
            {
                Mouse_Wait(false);
                MessageBox.Show("The RAMDisk driver could not be installed.", "PELRAVEL Command Center");
            }
        }

        /// <summary>Turns on the driver's interval backup (SetIntervalBackup_Init writes the default interval).</summary>
        private void bw_AutoBackup_DoWork(object sender, DoWorkEventArgs e)
        {
            ramdrive.SetIntervalBackup_Init();
        }

        private void bw_AutoBackup_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
                Class_LogMessage.WriteLog("Auto backup : " + e.Error.Message, false);
        }

        /// <summary>Saves the RAM disk to the image file now: the driver is told the file and asked to save.</summary>
        private void bw_BackupImage_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = (BackgroundWorker)sender;
            ramdrive.writeREG("REG_SZ", "HKEY_LOCAL_MACHINE", RAMDrivKey + "ImageFileProcessing", "ImageFile", (string)e.Argument);
            worker.ReportProgress(50);
            ramdrive.RunDevCon("BackupImage");
            worker.ReportProgress(100);
        }

        private void bw_BackupImage_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            GifBackupProgress.ForceGifAnim = e.ProgressPercentage < 100;
        }

        private void bw_BackupImage_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            GifBackupProgress.Visibility = Visibility.Hidden;
            if (e.Error != null)
                MessageBox.Show(e.Error.Message, "PELRAVEL Command Center");
        }

        /// <summary>Restarts the RAM disk device so the driver takes the new settings (or stops it when turned off).</summary>
        private void bw_ResetRAMDisk_ByDevcon_DoWork(object sender, DoWorkEventArgs e)
        {
            ramdrive.RunDevCon((bool)e.Argument ? "restart" : "disable");
        }

        private void bw_ResetRAMDisk_ByDevcon_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Set_RAMDisk_ItemStatus(bPressStatus[42]);
            if (bPressStatus[42])
                Initialize_RAMDiskInformation();
        }
    }
}
