/*
 * Drives the button strip of a DRAM timing window (Apply, Save, Load, Default and Close), where
 * each button is a Label or Image whose Tag string picks the action. Four mouse handlers share
 * SetUIBtnStatus, which swaps a button's picture among default, hover, pressed and disabled images
 * loaded from a pack URI. The bPressStatus flag ties Default to Apply: Default sets it and lights
 * Apply, pressing Apply clears it, and while it is false the hover, press and leave handlers keep
 * Apply in its disabled picture. Save and Load move a local Timing.adram file in a fixed folder to
 * or from either a file picked in a dialog or a share folder used for cloud sync, whose status is
 * polled until it reports "4". The values themselves are written, read and applied by ApplyValue,
 * SaveValue, LoadValue, DefaultValue and SaveS3Value, called here in a fixed order between
 * wait-cursor changes.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Windows.Controls;
using Microsoft.Win32;

namespace CommandCenter.Advanced
{
	/// <summary>
	/// Interaction logic for Ad_DRAM.xaml
	/// </summary>
	public partial class Ad_DRAM : System.Windows.Window
	{
        /// <summary>
        /// Runs the action of whichever button was released. A Label sender picks its action from
        /// its Tag and redraws the matching Btn_ image field, not the label itself. Any non-Label
        /// sender is treated as an Image and only acts when its Tag is "Close".
        /// </summary>
        private void UIBtn_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Image img = sender as Image;
            Label lab = sender as Label;
            if (lab != null)
            {
                // Apply first shows the disabled picture, then applies the values and stores them
                // through SaveS3Value, so the stored copy matches what was just applied.
                if (lab.Tag as string == "Apply")
                {
                    SetUIBtnStatus(Btn_Apply, 3, 3);
                    Mouse.OverrideCursor = Cursors.Wait;

                    // The wait cursor stays up across both ApplyValue and SaveS3Value and is
                    // cleared only after both return.
                    ApplyValue();

                    // Saving 
                    SaveS3Value();
                    // Closes a dialog left over from an earlier Save or Load prompt, since
                    // messageboxdlg is a field shared by all three branches.
                    if (messageboxdlg != null)
                        messageboxdlg.Close();

                    Mouse.OverrideCursor = null;
                    // After the values are stored, S3Timing.adram in the fixed folder is marked
                    // hidden whenever it exists.
                    if (File.Exists("C:\\PELRAVEL\\Command Center\\S3Timing.adram"))
                        File.SetAttributes("C:\\PELRAVEL\\Command Center\\S3Timing.adram", FileAttributes.Hidden);

                    // Clearing the flag keeps Apply drawn as disabled in the enter, down and leave
                    // handlers until Default sets it again.
                    bPressStatus = false;
                }
                else if (lab.Tag as string == "Save")
                {
                    SetUIBtnStatus(Btn_Save, 3, 0);

                    if (Share_TrendMicroSafeSync_IsInstall() == true)
                    {
                        messageboxdlg = new MessageBoxDlg("Please select location to save.", MOTHERBOARD_VARIABLE.Image_Path,
                                                                                             MOTHERBOARD_VARIABLE.image_extension, 1);
                        messageboxdlg.ShowDialog();
                        // A return of 1 leads to the local file dialog and 2 to the share folder
                        // path. Any other value does nothing.
                        if (messageboxdlg.ReturnValue() == 1)
                        {
                            Mouse.OverrideCursor = Cursors.Wait;

                            try
                            {
                                // This save dialog comes from Windows Forms inside a WPF window.
                                // If the user types a name with no extension, DefaultExt adds
                                // ".dt".
                                System.Windows.Forms.SaveFileDialog SaveFileDlg = new System.Windows.Forms.SaveFileDialog();

                                SaveFileDlg.OverwritePrompt = true;
                                SaveFileDlg.DefaultExt = "dt";
                                SaveFileDlg.FileName = "*.dt";
                                // The filter is labelled for .dt files, but its pattern "*.*"
                                // lists every file.
                                SaveFileDlg.Filter = "DRAMTimingPage Config File (*.dt)|*.*";

                                if (SaveFileDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                {
                                    // save value to file
                                    SaveValue();
                                    // SaveValue fills Timing.adram, and that file is then copied
                                    // over the chosen target with overwrite allowed. Afterwards
                                    // the local copy is marked hidden again.
                                    if (File.Exists("C:\\PELRAVEL\\Command Center\\Timing.adram"))
                                    {
                                        File.Copy("C:\\PELRAVEL\\Command Center\\Timing.adram",SaveFileDlg.FileName, true);
                                        File.SetAttributes("C:\\PELRAVEL\\Command Center\\Timing.adram", FileAttributes.Hidden);
                                    }
                                    System.Windows.MessageBox.Show("Save Successfully!", "PELRAVEL Command Center");
                                }
                                Mouse.OverrideCursor = null;
                            }
                            catch
                            {
                                // Any exception from the dialog, SaveValue or the copy ends up
                                // here, and the cursor is reset because the try block's own reset
                                // was skipped.
                                System.Windows.MessageBox.Show("Save error, Please try again...", "PELRAVEL Command Center");
                                Mouse.OverrideCursor = null;
                            }
                        }
                        else if (messageboxdlg.ReturnValue() == 2)
                        {
                            // The share folder path is only offered when the helper reports the
                            // user is signed in.
                            if (Share_TrendMicroSafeSync_IsLogin() == true)
                            {
                                string status = Get_sessionStatus();
                                // Status "3" only shows the wait message, status "4" continues to
                                // the name prompt, and any other status gets the sign-in message.
                                if ((status == "4") || (status == "3"))
                                {
                                    if (status == "3")
                                        System.Windows.MessageBox.Show("Synchronizing, please wait...", "PELRAVEL Command Center");
                                    else
                                    {
                                        // SaveWindow asks for a file name; a false return ends the
                                        // save with nothing written.
                                        SaveWindow savew = new SaveWindow();
                                        savew.ShowDialog();
                                        if (savew.ReturnValue() == true)
                                        {
                                            SaveValue();

                                            // The share folder sits on the drive that holds
                                            // Windows. For example, a SystemRoot of "C:\Windows"
                                            // gives "C:", which gives "C:\PELRAVEL\Share
                                            // Folder\Command Center".
                                            string SafeSyncPath = Environment.GetEnvironmentVariable("SystemRoot");
                                            string SystemDriver = SafeSyncPath.Substring(0, 2);
                                            string ShareFolderPath = SystemDriver + @"\PELRAVEL\Share Folder\Command Center";

                                            if (!Directory.Exists(ShareFolderPath))
                                                Directory.CreateDirectory(ShareFolderPath);

                                            // For example, a name of "Profile1" gives "<share
                                            // folder>\Profile1.dt". The copy overwrites an
                                            // existing file of that name.
                                            string CloudFilePath = string.Format("{0}\\{1}.dt", ShareFolderPath, savew.ReturnFileName());

                                            // The source is on the fixed C: path even though the
                                            // share folder is on the Windows drive.
                                            File.Copy(@"C:\PELRAVEL\Command Center\Timing.adram", CloudFilePath, true);

                                            // wait sync ok
                                            DispatcherTimer syncTimer = new DispatcherTimer();
                                            // The timer runs on the UI dispatcher, so its Tick
                                            // handler may show a message box directly. Once
                                            // started, it keeps polling after this handler
                                            // returns.
                                            syncTimer.Interval = TimeSpan.FromSeconds(1);
                                            syncTimer.Tick += delegate
                                            {
                                                // Polls once per second and stops only when the
                                                // status reads "4"; until then it keeps ticking.
                                                if (Get_sessionStatus() == "4")
                                                {
                                                    syncTimer.Stop();
                                                    System.Windows.MessageBox.Show("Synchronuzation is done.", "PELRAVEL Command Center");
                                                }
                                            };
                                            syncTimer.Start();
                                        }
                                    }
                                }
                                else
                                {
                                    System.Windows.MessageBox.Show("Please sign in Trend Micro SafeSync in order to use cloud service.", "PELRAVEL Command Center");
                                }
                            }
                            else
                            {
                                System.Windows.MessageBox.Show("Please create Trend Micro SafeSync account in order to use cloud service.", "PELRAVEL Command Center");
                            }
                        }
                    }
                    else
                    {
                        Mouse.OverrideCursor = Cursors.Wait;

                        try
                        {
                            System.Windows.Forms.SaveFileDialog SaveFileDlg = new System.Windows.Forms.SaveFileDialog();

                            SaveFileDlg.OverwritePrompt = true;
                            SaveFileDlg.DefaultExt = "dt";
                            SaveFileDlg.FileName = "*.dt";
                            SaveFileDlg.Filter = "DRAMTimingPage Config File (*.dt)|*.*";

                            if (SaveFileDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                // save value to file
                                SaveValue();
                                if (File.Exists("C:\\PELRAVEL\\Command Center\\Timing.adram"))
                                {
                                    File.Copy("C:\\PELRAVEL\\Command Center\\Timing.adram", SaveFileDlg.FileName, true);
                                    File.SetAttributes("C:\\PELRAVEL\\Command Center\\Timing.adram", FileAttributes.Hidden);
                                }
                                System.Windows.MessageBox.Show("Save Successfully!", "PELRAVEL Command Center");
                            }
                            Mouse.OverrideCursor = null;
                        }
                        catch
                        {
                            System.Windows.MessageBox.Show("Save error, Please try again...", "PELRAVEL Command Center");
                            Mouse.OverrideCursor = null;
                        }
                    }
                }
                else if (lab.Tag as string == "Load")
                {
                    // Load first looks up a stored folder to open the file dialog in.
                    SetUIBtnStatus(Btn_Load, 3, 0);

                    string path = "";
                    // Reads SaveLoadPath under HKLM\SOFTWARE\...\CommandCenter. A missing key or
                    // value, or one that is not a string, leaves path empty and the dialog opens
                    // in its default folder.
                    RegistryKey hklm = Registry.LocalMachine;
                    RegistryKey regkey = hklm.OpenSubKey(@"SOFTWARE\PELRAVEL\CommandCenter");
                    if (regkey != null)
                    {
                        try
                        {
                            object savedPath = regkey.GetValue("SaveLoadPath");
                            if (savedPath != null)
                                path = (String)savedPath;
                        }
                        catch (Exception)
                        {
                        }
                    }

                    // Same local-or-share choice as in Save, using the same return codes 1 and 2.
                    if (Share_TrendMicroSafeSync_IsInstall() == true)
                    {
                        messageboxdlg = new MessageBoxDlg("Please select location to load.", MOTHERBOARD_VARIABLE.Image_Path,
                                                                                             MOTHERBOARD_VARIABLE.image_extension, 1);
                        messageboxdlg.ShowDialog();
                        if (messageboxdlg.ReturnValue() == 1)
                        {
                            try
                            {
                                System.Windows.Forms.OpenFileDialog OpenFileDlg = new System.Windows.Forms.OpenFileDialog();
                                OpenFileDlg.DefaultExt = "dt";
                                OpenFileDlg.FileName = "*.dt";
                                OpenFileDlg.Filter = "DRAMTimingPage Config File (*.dt)|*.*";
                                // An empty path skips InitialDirectory so the dialog's default
                                // folder is used.
                                if (path != "")
                                    OpenFileDlg.InitialDirectory = path;

                                if (OpenFileDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                {
                                    // OpenFile returns a read stream on the picked file, and
                                    // LoadValue reads the values from it.
                                    Stream fileStream = OpenFileDlg.OpenFile();

                                    Mouse.OverrideCursor = Cursors.Wait;

                                    // load value from file
                                    LoadValue(fileStream);

                                    Mouse.OverrideCursor = null;
                                    // The stream is closed only after LoadValue returns normally.
                                    fileStream.Close();

                                    System.Windows.MessageBox.Show("Load Successfully!", "PELRAVEL Command Center");
                                }
                            }
                            catch
                            {
                                // Errors from the dialog, the stream or LoadValue all end up here
                                // with one message.
                                System.Windows.MessageBox.Show("Load error, Please try again...", "PELRAVEL Command Center");
                                Mouse.OverrideCursor = null;
                            }
                        }
                        else if (messageboxdlg.ReturnValue() == 2)
                        {
                            if (Share_TrendMicroSafeSync_IsLogin() == true)
                            {
                                string status = Get_sessionStatus();
                                // As in Save, "3" shows the wait message, "4" opens the picker,
                                // and anything else gets the sign-in message.
                                if ((status == "4") || (status == "3"))
                                {
                                    if (status == "3")
                                        System.Windows.MessageBox.Show("Synchronizing, please wait...", "PELRAVEL Command Center");
                                    else
                                    {
                                        // LoadWindow is given the "dt" extension and returns the
                                        // full path of the chosen file through RetrunSelectFile.
                                        LoadWindow loadw = new LoadWindow("dt");
                                        loadw.ShowDialog();
                                        if (loadw.ReturnValue() == true)
                                        {
                                            try
                                            {
                                                // The hidden attribute is cleared before the copy,
                                                // because Windows refuses to overwrite a hidden
                                                // destination file.
                                                if (File.Exists(@"C:\PELRAVEL\Command Center\Timing.adram"))
                                                    File.SetAttributes(@"C:\PELRAVEL\Command Center\Timing.adram", FileAttributes.Normal);
                                                File.Copy(loadw.RetrunSelectFile(), @"C:\PELRAVEL\Command Center\Timing.adram", true);
                                                // The local copy is opened inside using, so it is
                                                // closed even if LoadValue throws.
                                                using (FileStream fileStream = File.Open(@"C:\PELRAVEL\Command Center\Timing.adram", FileMode.Open))
                                                {
                                                    Mouse.OverrideCursor = Cursors.Wait;
                                                    // load value from file
                                                    LoadValue(fileStream);
                                                    Mouse.OverrideCursor = null;
                                                }

                                                System.Windows.MessageBox.Show("Load Successfully!", "PELRAVEL Command Center");
                                            }
                                            catch
                                            {
                                                System.Windows.MessageBox.Show("Load error, Please try again...", "PELRAVEL Command Center");
                                                Mouse.OverrideCursor = null;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    System.Windows.MessageBox.Show("Please sign in Trend Micro SafeSync in order to use cloud service.", "PELRAVEL Command Center");
                                }
                            }
                            else
                            {
                                System.Windows.MessageBox.Show("Please create Trend Micro SafeSync account in order to use cloud service.", "PELRAVEL Command Center");
                            }
                        }
                    }
                    else
                    {
                        try
                        {
                            System.Windows.Forms.OpenFileDialog OpenFileDlg = new System.Windows.Forms.OpenFileDialog();
                            OpenFileDlg.DefaultExt = "dt";
                            OpenFileDlg.FileName = "*.dt";
                            OpenFileDlg.Filter = "DRAMTimingPage Config File (*.dt)|*.*";
                            if (path != "")
                                OpenFileDlg.InitialDirectory = path;

                            if (OpenFileDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                Stream fileStream = OpenFileDlg.OpenFile();

                                Mouse.OverrideCursor = Cursors.Wait;

                                // load value from file
                                LoadValue(fileStream);

                                Mouse.OverrideCursor = null;
                                fileStream.Close();

                                System.Windows.MessageBox.Show("Load Successfully!", "PELRAVEL Command Center");
                            }
                        }
                        catch
                        {
                            System.Windows.MessageBox.Show("Load error, Please try again...", "PELRAVEL Command Center");
                            Mouse.OverrideCursor = null;
                        }
                    }
                }
                else if (lab.Tag as string == "Default")
                {
                    // Default shows the normal picture on its own button before loading the
                    // defaults.
                    SetUIBtnStatus(Btn_Default, 3, 0);

                    Mouse.OverrideCursor = Cursors.Wait;

                    // load default value
                    DefaultValue();

                    Mouse.OverrideCursor = null;
                    // Setting the flag and drawing Apply in its normal picture make Apply look
                    // active again, so the new values can be pushed with it.
                    bPressStatus = true;
                    SetUIBtnStatus(Btn_Apply, 3, 0);
                }
            }
            else if (img.Tag as string == "Close")
            {
                SetUIBtnStatus(sender, 0, 0);
                // Activates App_Content before closing this window, so focus goes back to it.
                App_Content.Activate();
                this.Close();
            }
        }

        /// <summary>
        /// Shows the pressed picture (status 2) on the button under the pointer. Apply stays
        /// disabled (status 3) while bPressStatus is false.
        /// </summary>
        private void UIBtn_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Image img = sender as Image;
            Label lab = sender as Label;
            if (lab != null)
            {
                if (lab.Tag as string == "Apply")
                {
                    if (bPressStatus) SetUIBtnStatus(Btn_Apply, 3, 2);
                    else SetUIBtnStatus(Btn_Apply, 3, 3);
                }
                else if (lab.Tag as string == "Save")
                {
                    SetUIBtnStatus(Btn_Save, 3, 2);
                }
                else if (lab.Tag as string == "Load")
                {
                    SetUIBtnStatus(Btn_Load, 3, 2);
                }
                else if (lab.Tag as string == "Default")
                {
                    SetUIBtnStatus(Btn_Default, 3, 2);
                }
            }
            else if (img.Tag as string == "Close")
            {
                SetUIBtnStatus(sender, 0, 2);
            }
        }

        /// <summary>
        /// Shows the hover picture (status 1), with the same disabled rule for Apply.
        /// </summary>
        private void UIBtn_MouseEnter(object sender, MouseEventArgs e)
        {
            Image img = sender as Image;
            Label lab = sender as Label;
            if (lab != null)
            {
                if (lab.Tag as string == "Apply")
                {
                    if (bPressStatus) SetUIBtnStatus(Btn_Apply, 3, 1);
                    else SetUIBtnStatus(Btn_Apply, 3, 3);
                }
                else if (lab.Tag as string == "Save")
                {
                    SetUIBtnStatus(Btn_Save, 3, 1);
                }
                else if (lab.Tag as string == "Load")
                {
                    SetUIBtnStatus(Btn_Load, 3, 1);
                }
                else if (lab.Tag as string == "Default")
                {
                    SetUIBtnStatus(Btn_Default, 3, 1);
                }
            }
            else if (img.Tag as string == "Close")
            {
                SetUIBtnStatus(sender, 0, 1);
            }
        }

        /// <summary>
        /// Restores the normal picture (status 0) when the pointer leaves, again keeping Apply
        /// disabled while bPressStatus is false.
        /// </summary>
        private void UIBtn_MouseLeave(object sender, MouseEventArgs e)
        {
            Image img = sender as Image;
            Label lab = sender as Label;
            if (lab != null)
            {
                if (lab.Tag as string == "Apply")
                {
                    if (bPressStatus) SetUIBtnStatus(Btn_Apply, 3, 0);
                    else SetUIBtnStatus(Btn_Apply, 3, 3);
                }
                else if (lab.Tag as string == "Save")
                {
                    SetUIBtnStatus(Btn_Save, 3, 0);
                }
                else if (lab.Tag as string == "Load")
                {
                    SetUIBtnStatus(Btn_Load, 3, 0);
                }
                else if (lab.Tag as string == "Default")
                {
                    SetUIBtnStatus(Btn_Default, 3, 0);
                }
            }
            else if (img.Tag as string == "Close")
            {
                SetUIBtnStatus(sender, 0, 0);
            }
        }

        /// <summary>
        /// Builds an image path from a button kind and a state, then loads it into the sender.
        /// iButton picks the name and folder (0 close, 1 add, 2 minus, 3 button) and iStatus picks
        /// the suffix (0 default, 1 over, 2 down, 3 disable).
        /// </summary>
        private void SetUIBtnStatus(object sender, int iButton, int iStatus)
        {
            string strButton = "";
            string strStatus = "";
            string strFolder = "Information";
            string strExt = ".png";

            // The sender must be an Image, because both switches and the final assignment use img.
            Image img = sender as Image;

            // Values outside 0 to 3 keep the empty name with folder "Information" and extension
            // ".png".
            switch (iButton)
            {
                case 0:
                    strButton = "close";
                    break;
                case 1:
                    strButton = "add";
                    strFolder = "CPU Frequency";
                    break;
                case 2:
                    strButton = "minus";
                    strFolder = "CPU Frequency";
                    break;
                case 3:
                    strButton = "button";
                    strFolder = "Setting";
                    strExt = ".png";
                    break;
            }

                // Every state, the disabled one included, sets IsEnabled to true, so the button
                // still gets mouse events while it shows the disabled picture.
                switch (iStatus)
                {
                    case 0:
                        strStatus = "default";
                        img.IsEnabled = true;
                        break;
                    case 1:
                        strStatus = "over";
                        img.IsEnabled = true;
                        break;
                    case 2:
                        strStatus = "down";
                        img.IsEnabled = true;
                        break;
                    case 3:
                        strStatus = "disable";
                        img.IsEnabled = true;
                        break;
                }

            ImageSource source = new BitmapImage(new Uri("Pack://application:,,," + sPath + strFolder + "\\" + strButton + "_" + strStatus + strExt, UriKind.Absolute));
            img.Source = source;
        }
    }
} // CommandCenter.Advanced
