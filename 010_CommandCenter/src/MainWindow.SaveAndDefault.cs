/*
 * Saves the settings of the currently shown tuning page and restores that page's controls to board
 * defaults. CurrentPage picks which branch runs in both Save and Default. Save first has a
 * page-specific SaveXxx method write a fixed working .mw file, then copies that file either to a
 * location picked in a file dialog or into a shared sync folder, with a one-second poll that
 * reports when syncing finishes. Default asks for confirmation through messageboxdlg, then pushes
 * default values from the mainboard object mb into the page's controls. Default also sets fixed
 * slots in bPressStatus, and bPressStatus[2] decides whether a wider set of items is reset.
 */
namespace CommandCenter
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;

    public partial class MainWindow : Window
    {
        /// <summary>
        /// Up/down controls for CPU ratio and base clock; Default sets a numeric value on each and
        /// then calls setbMove(true).
        /// </summary>
        private AddMinusControl scrollnumber_Ratio;
        private AddMinusControl scrollnumber_Baseclk;
        /// <summary>
        /// Roulette controls that Default positions by index (SetIndexValue), using the index
        /// returned by mb.getVolDefault.
        /// </summary>
        private ScrollRoulette scrollnumber2_DRAM_Voltage;
        private ScrollRoulette scrollnumber2_DRAM_2_Voltage;
        private ScrollRoulette scrollnumber2_GPU_Frequency;
        private ScrollRoulette scrollnumber2_GPU_Voltage;
        /// <summary>
        /// Dial controls that Default sets by numeric value: a fan dial to 100, 75, 50 or 25, and
        /// the voltage dial to 0 or a voltage read from mb.
        /// </summary>
        private ManualCircle manualcircle_CPUFan;
        private ManualCircle manualcircle_CPUFan2;
        private ManualCircle manualcircle_CPUVoltage;
        /// <summary>
        /// Flag array read by fixed slots. This file reads slot 2 to widen the reset scope, and
        /// slots 13 and 14 to choose between the curve and the manual dial for each CPU fan. It
        /// sets slots 13 to 21 as items are reset.
        /// </summary>
        private bool[] bPressStatus;
        /// <summary>
        /// Queried with numeric keys. SystemInfor(128, 0) is compared with "AMD", SystemInfor(129,
        /// 0) is searched for "X79" and "X99", SystemInfor(54, 0) is searched for "CPU Fan 2", and
        /// keys 7 to 23 are scanned for voltage item names.
        /// </summary>
        private CommandCenter.MB.Mainboard mb;
        /// <summary>
        /// Fan-curve editors for the first and second CPU fan. Each curve is set point by point
        /// through the SetPositionFor... methods.
        /// </summary>
        private SmartFanControl sSmartFanControl;
        private SmartFanControl sSmartFanControl2;
        /// <summary>
        /// Page currently shown. Save and Default test it against each TagPage value in turn.
        /// </summary>
        private TagPage CurrentPage;
        /// <summary>
        /// Set to true by Default when the CPU1 page is restored.
        /// </summary>
        private bool bCPURatioDefault;
        private CommandCenter.Toolkit.CPUFrequency cpuFreq;
        /// <summary>
        /// Shared confirmation dialog. Save builds it in mode 1, where a return of 1 means a local
        /// file and 2 means the cloud folder. Default builds it in mode 0, where a return of 1
        /// means the user confirmed.
        /// </summary>
        private MessageBoxDlg messageboxdlg;

        /// <summary>
        /// Exports the current page's settings. When the install check passes, the user first picks
        /// a local file or the sync folder; otherwise the local file path runs directly. The flow
        /// for each page is the same: call its SaveXxx method, then copy the page's working .mw
        /// file to the target.
        /// </summary>
        public void Save()
        {
            // When the sync service is not installed, the else branch goes straight to the file
            // dialog with no location prompt.
            if (Share_TrendMicroSafeSync_IsInstall())
            {
                // If ReturnValue is neither 1 nor 2, for example when the dialog is dismissed,
                // neither branch runs and nothing is saved.
                messageboxdlg = new MessageBoxDlg("Please select location to save.", MOTHERBOARD_VARIABLE.Image_Path, MOTHERBOARD_VARIABLE.image_extension, 1);
                messageboxdlg.ShowDialog();
                if (messageboxdlg.ReturnValue() == 1)
                {
                    // Wait cursor for the whole dialog-and-copy sequence. It is cleared at the end
                    // of the try and in the catch, so it is also cleared when the user cancels the
                    // file dialog.
                    System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                    try
                    {
                        // One dialog object serves every page branch. Because CurrentPage matches
                        // only one TagPage value, only that page's block configures and shows it.
                        // OverwritePrompt makes the dialog confirm before an existing file is
                        // chosen.
                        System.Windows.Forms.SaveFileDialog fileDialog = new System.Windows.Forms.SaveFileDialog();
                        fileDialog.OverwritePrompt = true;
                        if (CurrentPage == TagPage.CPU1)
                        {
                            // FileName is pre-filled as a wildcard of the page extension. The
                            // filter lists all files, so DefaultExt is what appends ".cpu1" when
                            // the user types a bare name.
                            fileDialog.DefaultExt = "cpu1";
                            fileDialog.FileName = "*.cpu1";
                            fileDialog.Filter = "CPU1Page Config File (*.cpu1)|*.*";
                            // SaveCPU1 runs only after OK, so cancelling leaves the working file
                            // untouched.
                            if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                SaveCPU1();
                                // Copies the working file over the chosen path; the overwrite flag
                                // matches the prompt already shown. The working file is then set
                                // Hidden, which replaces all of its other attributes.
                                if (File.Exists(@"C:\PELRAVEL\Command Center\CPU1.mw"))
                                {
                                    File.Copy(@"C:\PELRAVEL\Command Center\CPU1.mw", fileDialog.FileName, true);
                                    File.SetAttributes(@"C:\PELRAVEL\Command Center\CPU1.mw", FileAttributes.Hidden);
                                }
                                System.Windows.MessageBox.Show("Save Successfully!", "PELRAVEL Command Center");
                            }
                        }
                        
                        // Same sequence as CPU1, using the ".cpu2" extension and the CPU2 working
                        // file.
                        if (CurrentPage == TagPage.CPU2)
                        {
                            fileDialog.DefaultExt = "cpu2";
                            fileDialog.FileName = "*.cpu2";
                            fileDialog.Filter = "CPU2Page Config File (*.cpu2)|*.*";
                            if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                SaveCPU2();
                                if (File.Exists(@"C:\PELRAVEL\Command Center\CPU2.mw"))
                                {
                                    File.Copy(@"C:\PELRAVEL\Command Center\CPU2.mw", fileDialog.FileName, true);
                                    File.SetAttributes(@"C:\PELRAVEL\Command Center\CPU2.mw", FileAttributes.Hidden);
                                }
                                System.Windows.MessageBox.Show("Save Successfully!", "PELRAVEL Command Center");
                            }
                        }
                        // Same sequence, using ".cpu3" and the CPU3 working file.
                        if (CurrentPage == TagPage.CPU3)
                        {
                            fileDialog.DefaultExt = "cpu3";
                            fileDialog.FileName = "*.cpu3";
                            fileDialog.Filter = "CPU3Page Config File (*.cpu3)|*.*";
                            if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                SaveCPU3();
                                if (File.Exists(@"C:\PELRAVEL\Command Center\CPU3.mw"))
                                {
                                    File.Copy(@"C:\PELRAVEL\Command Center\CPU3.mw", fileDialog.FileName, true);
                                    File.SetAttributes(@"C:\PELRAVEL\Command Center\CPU3.mw", FileAttributes.Hidden);
                                }
                                System.Windows.MessageBox.Show("Save Successfully!", "PELRAVEL Command Center");
                            }
                        }
                        // Same sequence, using ".dram" and the DRAM working file.
                        if (CurrentPage == TagPage.DRAM)
                        {
                            fileDialog.DefaultExt = "dram";
                            fileDialog.FileName = "*.dram";
                            fileDialog.Filter = "DRAMPage Config File (*.dram)|*.*";
                            if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                SaveDRAM();
                                if (File.Exists(@"C:\PELRAVEL\Command Center\DRAM.mw"))
                                {
                                    File.Copy(@"C:\PELRAVEL\Command Center\DRAM.mw", fileDialog.FileName, true);
                                    File.SetAttributes(@"C:\PELRAVEL\Command Center\DRAM.mw", FileAttributes.Hidden);
                                }
                                System.Windows.MessageBox.Show("Save Successfully!", "PELRAVEL Command Center");
                            }
                        }
                        // Same sequence, using ".gpu" and the GPU working file.
                        if (CurrentPage == TagPage.GPU)
                        {
                            fileDialog.DefaultExt = "gpu";
                            fileDialog.FileName = "*.gpu";
                            fileDialog.Filter = "GPUPage Config File (*.gpu)|*.*";
                            if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                SaveGPU();
                                if (File.Exists(@"C:\PELRAVEL\Command Center\GPU.mw"))
                                {
                                    File.Copy(@"C:\PELRAVEL\Command Center\GPU.mw", fileDialog.FileName, true);
                                    File.SetAttributes(@"C:\PELRAVEL\Command Center\GPU.mw", FileAttributes.Hidden);
                                }
                                System.Windows.MessageBox.Show("Save Successfully!", "PELRAVEL Command Center");
                            }
                        }
                        System.Windows.Input.Mouse.OverrideCursor = null;
                    }
                    catch
                    {
                        // Any exception from the dialog, the SaveXxx call, the copy or the
                        // attribute change lands here. It skips the rest of the try and shows one
                        // generic message.
                        System.Windows.MessageBox.Show("Save error, Please try again...", "PELRAVEL Command Center");
                        System.Windows.Input.Mouse.OverrideCursor = null;
                    }
                }
                else if (messageboxdlg.ReturnValue() == 2)
                {
                    // Cloud path. If the user is not logged in, the outer else shows the
                    // create-account message.
                    if (Share_TrendMicroSafeSync_IsLogin())
                    {
                        // Only status "3" and status "4" are handled below. Any other status falls
                        // to the else that asks the user to sign in.
                        string sessionstatus = Get_sessionStatus();
                        if (sessionstatus == "4" || sessionstatus == "3")
                        {
                            // Status "3" only shows the wait message; nothing is saved.
                            if (sessionstatus == "3") System.Windows.MessageBox.Show("Synchronizing, please wait...", "PELRAVEL Command Center");
                            else
                            {
                                // On status "4", SaveWindow asks for a file name. If ReturnValue()
                                // is false, nothing is written and no poll starts.
                                SaveWindow MySaveWindow = new SaveWindow();
                                MySaveWindow.ShowDialog();
                                if (MySaveWindow.ReturnValue())
                                {
                                    // The page's SaveXxx writes the working file, which is then
                                    // copied into the share folder under the name from SaveWindow,
                                    // replacing any file of that name.
                                    if (CurrentPage == TagPage.CPU1)
                                    {
                                        SaveCPU1();
                                        string winfolder = Environment.GetEnvironmentVariable("SystemRoot");
                                        // The first two characters of SystemRoot give the system
                                        // drive. For example, "C:\Windows" becomes "C:", so the
                                        // folder is "C:\PELRAVEL\Share Folder\Command Center".
                                        string winroot = winfolder.Substring(0, 2);
                                        string syncFolder = winroot + @"\PELRAVEL\Share Folder\Command Center";
                                        // CreateDirectory builds every missing folder in the path,
                                        // so a fresh system drive gets the whole chain at once.
                                        if (!System.IO.Directory.Exists(syncFolder)) System.IO.Directory.CreateDirectory(syncFolder);
                                        // For example, the name "oc" on drive "C:" gives
                                        // "C:\...\Command Center\oc.cpu1".
                                        string newfile = syncFolder + @"\" + MySaveWindow.ReturnFileName() + ".cpu1";
                                        File.Copy(@"C:\PELRAVEL\Command Center\CPU1.mw", newfile, true);
                                    }
                                    // Same as the CPU1 block, using the ".cpu2" extension.
                                    if (CurrentPage == TagPage.CPU2)
                                    {
                                        SaveCPU2();
                                        string winfolder = Environment.GetEnvironmentVariable("SystemRoot");
                                        string winroot = winfolder.Substring(0, 2);
                                        string syncFolder = winroot + @"\PELRAVEL\Share Folder\Command Center";
                                        if (!System.IO.Directory.Exists(syncFolder)) System.IO.Directory.CreateDirectory(syncFolder);
                                        string newfile = syncFolder + @"\" + MySaveWindow.ReturnFileName() + ".cpu2";
                                        File.Copy(@"C:\PELRAVEL\Command Center\CPU2.mw", newfile, true);
                                    }
                                    // Same pattern, using the ".cpu3" extension.
                                    if (CurrentPage == TagPage.CPU3)
                                    {
                                        SaveCPU3();
                                        string winfolder = Environment.GetEnvironmentVariable("SystemRoot");
                                        string winroot = winfolder.Substring(0, 2);
                                        string syncFolder = winroot + @"\PELRAVEL\Share Folder\Command Center";
                                        if (!System.IO.Directory.Exists(syncFolder)) System.IO.Directory.CreateDirectory(syncFolder);
                                        string newfile = syncFolder + @"\" + MySaveWindow.ReturnFileName() + ".cpu3";
                                        File.Copy(@"C:\PELRAVEL\Command Center\CPU3.mw", newfile, true);
                                    }
                                    // Same pattern, using the ".dram" extension.
                                    if (CurrentPage == TagPage.DRAM)
                                    {
                                        SaveDRAM();
                                        string winfolder = Environment.GetEnvironmentVariable("SystemRoot");
                                        string winroot = winfolder.Substring(0, 2);
                                        string syncFolder = winroot + @"\PELRAVEL\Share Folder\Command Center";
                                        if (!System.IO.Directory.Exists(syncFolder)) System.IO.Directory.CreateDirectory(syncFolder);
                                        string newfile = syncFolder + @"\" + MySaveWindow.ReturnFileName() + ".dram";
                                      File.Copy(@"C:\PELRAVEL\Command Center\DRAM.mw", newfile, true);
                                    }
                                    // Same pattern, using the ".gpu" extension.
                                    if (CurrentPage == TagPage.GPU)
                                    {
                                        SaveGPU();
                                        string winfolder = Environment.GetEnvironmentVariable("SystemRoot");
                                        string winroot = winfolder.Substring(0, 2);
                                        string syncFolder = winroot + @"\PELRAVEL\Share Folder\Command Center";
                                        if (!System.IO.Directory.Exists(syncFolder)) System.IO.Directory.CreateDirectory(syncFolder);
                                        string newfile = syncFolder + @"\" + MySaveWindow.ReturnFileName() + ".gpu";
                                      File.Copy(@"C:\PELRAVEL\Command Center\GPU.mw", newfile, true);
                                    }

                                    // Get_sessionStatus() is polled once a second on the UI thread
                                    // until it returns "4"; the completion message is then shown once.
                                    System.Windows.Threading.DispatcherTimer syncTimer = new System.Windows.Threading.DispatcherTimer();
                                    syncTimer.Interval = TimeSpan.FromSeconds(1);
                                    // The anonymous handler captures the local syncTimer, so it
                                    // can stop its own timer. The timer keeps running after Save
                                    // returns.
                                    syncTimer.Tick += delegate
                                    {
                                        if (Get_sessionStatus() == "4")
                                        {
                                            syncTimer.Stop();
                                            System.Windows.MessageBox.Show("Synchronuzation is done.", "PELRAVEL Command Center");
                                        }
                                    };
                                    // Start returns immediately, so Save finishes while the poll
                                    // continues on later dispatcher ticks.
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
                // Local-only path without the location prompt. Its logic and cursor handling match
                // the mode-1 branch above.
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                try
                {
                    System.Windows.Forms.SaveFileDialog fileDialog = new System.Windows.Forms.SaveFileDialog();
                    fileDialog.OverwritePrompt = true;
                    // Each page block below repeats the configure, show, SaveXxx, copy and hide
                    // sequence with its own extension.
                    if (CurrentPage == TagPage.CPU1)
                    {
                        fileDialog.DefaultExt = "cpu1";
                        fileDialog.FileName = "*.cpu1";
                        fileDialog.Filter = "CPU1Page Config File (*.cpu1)|*.*";
                        if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            SaveCPU1();
                            if (File.Exists(@"C:\PELRAVEL\Command Center\CPU1.mw"))
                            {
                                File.Copy(@"C:\PELRAVEL\Command Center\CPU1.mw", fileDialog.FileName, true);
                                File.SetAttributes(@"C:\PELRAVEL\Command Center\CPU1.mw", FileAttributes.Hidden);
                            }
                            System.Windows.MessageBox.Show("Save Successfully!", "PELRAVEL Command Center");
                        }
                    }
                    if (CurrentPage == TagPage.CPU2)
                    {
                        fileDialog.DefaultExt = "cpu2";
                        fileDialog.FileName = "*.cpu2";
                        fileDialog.Filter = "CPU2Page Config File (*.cpu2)|*.*";
                        if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            SaveCPU2();
                            if (File.Exists(@"C:\PELRAVEL\Command Center\CPU2.mw"))
                            {
                                File.Copy(@"C:\PELRAVEL\Command Center\CPU2.mw", fileDialog.FileName, true);
                                File.SetAttributes(@"C:\PELRAVEL\Command Center\CPU2.mw", FileAttributes.Hidden);
                            }
                            System.Windows.MessageBox.Show("Save Successfully!", "PELRAVEL Command Center");
                        }
                    }
                    if (CurrentPage == TagPage.CPU3)
                    {
                        fileDialog.DefaultExt = "cpu3";
                        fileDialog.FileName = "*.cpu3";
                        fileDialog.Filter = "CPU3Page Config File (*.cpu3)|*.*";
                        if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            SaveCPU3();
                            if (File.Exists(@"C:\PELRAVEL\Command Center\CPU3.mw"))
                            {
                                File.Copy(@"C:\PELRAVEL\Command Center\CPU3.mw", fileDialog.FileName, true);
                                File.SetAttributes(@"C:\PELRAVEL\Command Center\CPU3.mw", FileAttributes.Hidden);
                            }
                            System.Windows.MessageBox.Show("Save Successfully!", "PELRAVEL Command Center");
                        }
                    }
                    if (CurrentPage == TagPage.DRAM)
                    {
                        fileDialog.DefaultExt = "dram";
                        fileDialog.FileName = "*.dram";
                        fileDialog.Filter = "DRAMPage Config File (*.dram)|*.*";
                        if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            SaveDRAM();
                            if (File.Exists(@"C:\PELRAVEL\Command Center\DRAM.mw"))
                            {
                                File.Copy(@"C:\PELRAVEL\Command Center\DRAM.mw", fileDialog.FileName, true);
                                File.SetAttributes(@"C:\PELRAVEL\Command Center\DRAM.mw", FileAttributes.Hidden);
                            }
                            System.Windows.MessageBox.Show("Save Successfully!", "PELRAVEL Command Center");
                        }
                    }
                    if (CurrentPage == TagPage.GPU)
                    {
                        fileDialog.DefaultExt = "gpu";
                        fileDialog.FileName = "*.gpu";
                        fileDialog.Filter = "GPUPage Config File (*.gpu)|*.*";
                        if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            SaveGPU();
                            if (File.Exists(@"C:\PELRAVEL\Command Center\GPU.mw"))
                            {
                                File.Copy(@"C:\PELRAVEL\Command Center\GPU.mw", fileDialog.FileName, true);
                                File.SetAttributes(@"C:\PELRAVEL\Command Center\GPU.mw", FileAttributes.Hidden);
                            }
                            System.Windows.MessageBox.Show("Save Successfully!", "PELRAVEL Command Center");
                        }
                    }
                    // Clears the wait cursor on the normal path, whether or not a file was chosen.
                    System.Windows.Input.Mouse.OverrideCursor = null;
                }
                catch
                {
                    // The catch also clears the cursor, so an exception does not leave the wait
                    // cursor stuck.
                    System.Windows.MessageBox.Show("Save error, Please try again...", "PELRAVEL Command Center");
                    System.Windows.Input.Mouse.OverrideCursor = null;
                }
            }

        }

        /// <summary>
        /// Restores the current page's values after one confirmation. When bPressStatus[2] is
        /// false, CPU1, CPU2, CPU3 and DRAM also reset a second group of items, and each message
        /// text names what will change. Values come from mb queries or fixed constants, and
        /// bPressStatus slots 13 to 21 are set to match.
        /// </summary>
        public void Default()
        {
            // Stays empty if CurrentPage matches none of the branches. In that case no dialog is
            // shown and nothing changes.
            string messagestring = "";

            if (CurrentPage == TagPage.CPU1)
            {
                // A false bPressStatus[2] adds the CPU fan to the ratio and base-clock reset;
                // otherwise only frequency items are restored.
                if (!bPressStatus[2]) messagestring = "The 'CPU Frequency' and 'CPU Fan' will restore to  default value.";
                else messagestring = "The 'CPU Frequency' will restore to  default value.";

                // This branch uses ShowWindow rather than constructing the dialog, but the answer
                // is still read from the messageboxdlg field.
                ShowWindow("MessageBoxDlg", messagestring, 0);
                if (messageboxdlg.ReturnValue() == 1)
                {

                    // Flags 15 and 16 are set together with the ratio and base-clock resets below.
                    bCPURatioDefault = true;
                    bPressStatus[15] = true;
                    // On non-AMD systems bSelectAllChk is also cleared after the default selection
                    // is applied.
                    cpuFreq.Set_DefaultSelect();
                    if (mb.SystemInfor(128, 0)!="AMD")
                    {
                        cpuFreq.bSelectAllChk = false;
                    }
                    // AMD boards supply turbo ratios as floats, others as ints. Both paths feed
                    // the same three calls, and the overloads chosen by list type do the rest.
                    if (mb.SystemInfor(128, 0) == "AMD")
                    {
                        List<float> listTurboRatio = new List<float>();
                        mb.getDefaultCPUTurboRatio(ref listTurboRatio);
                        // The first ratio becomes the main ratio control's value, so the list must
                        // have at least one entry or indexing throws.
                        scrollnumber_Ratio.SettingValue(listTurboRatio[0]);
                        cpuFreq.SetAll_CoreRatioText_FromTurboRatio(listTurboRatio);
                        SetTurboRatio_to_CurrentSetting(listTurboRatio);
                    }
                    else
                    {
                        List<int> listTurboRatio = new List<int>();
                        mb.getDefaultCPUTurboRatio(ref listTurboRatio);
                        scrollnumber_Ratio.SettingValue(listTurboRatio[0]);
                        cpuFreq.SetAll_CoreRatioText_FromTurboRatio(listTurboRatio);
                        SetTurboRatio_to_CurrentSetting(listTurboRatio);
                    }
                    
                    scrollnumber_Ratio.setbMove(true);

                    // Base clock default: 200 when mb.sCPU contains "AM3", otherwise 100. For
                    // example, a CPU string naming AM3 sets 200.
                    scrollnumber_Baseclk.SettingValue((mb.sCPU.Contains("AM3")) ? 200d : 100d);
                    scrollnumber_Baseclk.setbMove(true);
                    bPressStatus[16] = true;

                    // CPU1 keeps each fan's current mode. Flag 13 (and flag 14 for the second fan)
                    // chooses between resetting the curve and setting the manual dial to 100.
                    if (!bPressStatus[2])
                    {
                        if (!bPressStatus[13])
                        {
                            // The four-point default curve uses the pairs (40, 20), (55, 37), (70,
                            // 62) and (80, 100). The first value rises to 80 as the second rises
                            // to 100.
                            if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points)
                            {
                                sSmartFanControl.SetPositionForMinValue(40, 20, "CPU", false, false);
                                sSmartFanControl.SetPositionForMin_2Value(55, 37, "CPU", false, false);
                                sSmartFanControl.SetPositionForMax_2Value(70, 62, "CPU", false, false);
                                sSmartFanControl.SetPositionForMaxValue(80, 100, "CPU", false, false);
                            }
                            else
                            {
                                // The two-point default curve uses the pairs (40, 25) and (70,
                                // 100).
                                sSmartFanControl.SetPositionForMinValue(40, 25, "CPU", false, false);
                                sSmartFanControl.SetPositionForMaxValue(70, 100, "CPU", false, false);
                            }
                        }
                        else
                        {
                            // Manual mode default is the full value, 100.
                            manualcircle_CPUFan.SetValue(Convert.ToDouble(100), true);
                        }

                        // The second fan is handled only when SystemInfor(54, 0) contains "CPU Fan
                        // 2"; otherwise its controls are left as they are.
                        if (mb.SystemInfor(54, 0).IndexOf("CPU Fan 2") != -1)
                        {
                            if (!bPressStatus[14])
                            {
                                if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points)
                                {
                                    sSmartFanControl2.SetPositionForMinValue(40, 20, "CPU", false, false);
                                    sSmartFanControl2.SetPositionForMin_2Value(55, 37, "CPU", false, false);
                                    sSmartFanControl2.SetPositionForMax_2Value(70, 62, "CPU", false, false);
                                    sSmartFanControl2.SetPositionForMaxValue(80, 100, "CPU", false, false);
                                }
                                else
                                {
                                    sSmartFanControl2.SetPositionForMinValue(40, 25, "CPU", false, false);
                                    sSmartFanControl2.SetPositionForMaxValue(70, 100, "CPU", false, false);
                                }
                            }
                            else
                            {
                                manualcircle_CPUFan2.SetValue(Convert.ToDouble(100), true);
                            }
                        }
                    }
                }
            }

            // CPU2 always resets the fans, reading each fan's default mode from mb. When
            // bPressStatus[2] is false, it also resets the CPU voltage.
            if (CurrentPage == TagPage.CPU2)
            {
                if (!bPressStatus[2]) messagestring = "The 'CPU Fan' and 'CPU Voltage' will restore to  default value.";
                else messagestring = "The 'CPU Fan' will restore to  default value.";

                messageboxdlg = new MessageBoxDlg(messagestring, MOTHERBOARD_VARIABLE.Image_Path, MOTHERBOARD_VARIABLE.image_extension, 0);
                messageboxdlg.ShowDialog();
                if (messageboxdlg.ReturnValue() == 1)
                {

                    // A true GetDefaultFanMode(53) means curve mode. Flag 13 is cleared and the UI
                    // is switched before the curve points are set, so the points go to the visible
                    // editor.
                    if (mb.GetDefaultFanMode(53))
                    {
                        bPressStatus[13] = false;
                        SwitchSmatFanManualMode(bPressStatus[13]);

                        if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points)
                        {
                            sSmartFanControl.SetPositionForMinValue(40, 20, "CPU", false, false);
                            sSmartFanControl.SetPositionForMin_2Value(55, 37, "CPU", false, false);
                            sSmartFanControl.SetPositionForMax_2Value(70, 62, "CPU", false, false);
                            sSmartFanControl.SetPositionForMaxValue(80, 100, "CPU", false, false);
                        }
                        else
                        {
                            sSmartFanControl.SetPositionForMinValue(40, 25, "CPU", false, false);
                            sSmartFanControl.SetPositionForMaxValue(70, 100, "CPU", false, false);
                        }
                    }
                    else
                    {
                        // Manual default. Flag 13 is set and the UI is switched, then the code
                        // from getDefaultFanControl picks the dial value: 0 gives 100, 1 gives 75,
                        // 2 gives 50, and any other code gives 25.
                        int value1 = 0;
                        bPressStatus[13] = true;
                        SwitchSmatFanManualMode(bPressStatus[13]);
                        SetUIBtnStatus(24, 0);
                        SetUIBtnStatus(25, 2);
                        switch (mb.getDefaultFanControl(53, ref value1))
                        {
                            case 0:
                                manualcircle_CPUFan.SetValue(Convert.ToDouble(100), true);
                                break;
                            case 1:
                                manualcircle_CPUFan.SetValue(Convert.ToDouble(75), true);
                                break;
                            case 2:
                                manualcircle_CPUFan.SetValue(Convert.ToDouble(50), true);
                                break;
                            default:
                                manualcircle_CPUFan.SetValue(Convert.ToDouble(25), true);
                                break;
                        }
                    }

                    // Second fan, same rules, keyed by 54 and flag 14. Here codes 3 and anything
                    // else both give 25.
                    if (mb.SystemInfor(54, 0).IndexOf("CPU Fan 2") != -1)
                    {
                        if (mb.GetDefaultFanMode(54))
                        {
                            bPressStatus[14] = false;

                            if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points)
                            {
                                sSmartFanControl2.SetPositionForMinValue(40, 20, "CPU", false, false);
                                sSmartFanControl2.SetPositionForMin_2Value(55, 37, "CPU", false, false);
                                sSmartFanControl2.SetPositionForMax_2Value(70, 62, "CPU", false, false);
                                sSmartFanControl2.SetPositionForMaxValue(80, 100, "CPU", false, false);
                            }
                            else
                            {
                                sSmartFanControl2.SetPositionForMinValue(40, 25, "CPU", false, false);
                                sSmartFanControl2.SetPositionForMaxValue(70, 100, "CPU", false, false);
                            }
                        }
                        else
                        {
                            int value1 = 0;
                            bPressStatus[14] = true;
                            switch (mb.getDefaultFanControl(54, ref value1))
                            {
                                case 0:
                                    manualcircle_CPUFan2.SetValue(Convert.ToDouble(100), true);
                                    break;
                                case 1:
                                    manualcircle_CPUFan2.SetValue(Convert.ToDouble(75), true);
                                    break;
                                case 2:
                                    manualcircle_CPUFan2.SetValue(Convert.ToDouble(50), true);
                                    break;
                                case 3:
                                    manualcircle_CPUFan2.SetValue(Convert.ToDouble(25), true);
                                    break;
                                default:
                                    manualcircle_CPUFan2.SetValue(Convert.ToDouble(25), true);
                                    break;
                            }
                        }
                    }

                    // Flag 17 is set whenever this block runs, even when the voltage dial is
                    // disabled or no voltage item is found.
                    if (!bPressStatus[2])
                    {
                        if (manualcircle_CPUVoltage.IsEnabled)
                        {
                        string sCPUVol = "";
                        List<string> listVol = new List<string>();
                        // The item name searched for depends on the vendor. For example, an AMD
                        // system looks for "CPU Voltage".
                        string CPU_Voltage_name_Search = "CPU Core Voltage";

                        if (mb.SystemInfor(128, 0) == "AMD") CPU_Voltage_name_Search = "CPU Voltage";

                        int myIndex = -1;
                        // Scans keys 7 to 23 and keeps the first one whose name matches. It stays
                        // -1 if none matches, which skips the reset.
                        for (int i = 7; i <= 23; i++)
                        {
                            if (CPU_Voltage_name_Search == mb.SystemInfor(i, 0))
                            {
                                myIndex = i;
                                break;
                            }
                        }
                        if (myIndex != -1)
                        {
                            // getVolCount fills listVol for the found item, and entry 0 is taken
                            // as sCPUVol. The list must not be empty.
                            mb.getVolCount(myIndex, ref listVol);
                            sCPUVol = listVol[0];
                            string search = (sCPUVol != "Auto") ? listVol.OrderBy(q => Math.Abs(Convert.ToDouble(q) - Convert.ToDouble(sCPUVol))).First() : sCPUVol;
                            int nIndex = listVol.IndexOf(search);
                            // A match at index 0 sets the dial to 0; any other index sets it to
                            // sCPUVol as a number.
                            manualcircle_CPUVoltage.SetValue((nIndex == 0) ? 0 : Convert.ToDouble(sCPUVol), true);
                        }
                        }
                        bPressStatus[17] = true;
                    }
                }
            }
            // CPU3 resets the CPU voltage, and also the DRAM voltages when bPressStatus[2] is
            // false.
            if (CurrentPage == TagPage.CPU3)
            {
                if (!bPressStatus[2]) messagestring = "The 'CPU Voltage' and 'DRAM Voltage' will restore to  default value.";
                else messagestring = "The 'CPU Voltage' will restore to  default value.";

                messageboxdlg = new MessageBoxDlg(messagestring, MOTHERBOARD_VARIABLE.Image_Path, MOTHERBOARD_VARIABLE.image_extension, 0);
                messageboxdlg.ShowDialog();
                if (messageboxdlg.ReturnValue() == 1)
                {

                    // Same lookup as on CPU2, but here flag 17 is set only when a voltage item was
                    // found.
                    if (manualcircle_CPUVoltage.IsEnabled)
                    {
                        string sCPUVol = "";
                        List<string> listVol = new List<string>();
                        string CPU_Voltage_name_Search = "CPU Core Voltage";

                        if (mb.SystemInfor(128, 0) == "AMD") CPU_Voltage_name_Search = "CPU Voltage";

                        int myIndex = -1;
                        for (int i = 7; i <= 23; i++)
                        {
                            if (CPU_Voltage_name_Search == mb.SystemInfor(i, 0))
                            {
                                myIndex = i;
                                break;
                            }
                        }
                        if (myIndex != -1)
                        {
                            mb.getVolCount(myIndex, ref listVol);
                            sCPUVol = listVol[0];
                            string search = (sCPUVol != "Auto") ? listVol.OrderBy(q => Math.Abs(Convert.ToDouble(q) - Convert.ToDouble(sCPUVol))).First() : sCPUVol;
                            int nIndex = listVol.IndexOf(search);
                            manualcircle_CPUVoltage.SetValue((nIndex == 0) ? 0 : Convert.ToDouble(sCPUVol), true);
                            bPressStatus[17] = true;
                        }

                    }

                    if (!bPressStatus[2])
                    {
                        if (scrollnumber2_DRAM_Voltage.IsEnabled)
                        {
                            // The item name follows the board string from key 129. A board
                            // containing "X79" uses "DDR CH_A/B Voltage", one containing "X99"
                            // uses "DRAM CH_A/B (V)", and any other uses "DRAM Voltage".
                            string DRAMvoltage = (mb.SystemInfor(129, 0).IndexOf("X79") != -1) ? "DDR CH_A/B Voltage" : (mb.SystemInfor(129, 0).IndexOf("X99") != -1) ? "DRAM CH_A/B (V)" : "DRAM Voltage";
                            // Starting at 0 works as "not found" because the scan only assigns
                            // values from 7 to 23.
                            int myIndex = 0;
                            for (int i = 7; i <= 23; i++)
                            {
                                if (DRAMvoltage == mb.SystemInfor(i, 0))
                                {
                                    myIndex = i;
                                    break;
                                }
                            }
                            if (myIndex > 0)
                            {
                                // getVolDefault returns the default position for the item; it is
                                // cast to int and used directly as the roulette index.
                                int nIndex = (int)mb.getVolDefault(myIndex);
                                scrollnumber2_DRAM_Voltage.SetIndexValue(nIndex);
                            }
                            bPressStatus[18] = true;

                            // Only X79 and X99 boards have a second channel pair. Its control and
                            // flag 19 are reset only there.
                            if (mb.SystemInfor(129, 0).IndexOf("X79") != -1 || mb.SystemInfor(129, 0).IndexOf("X99") != -1)
                            {
                                string DRAMvoltage2 = (mb.SystemInfor(129, 0).IndexOf("X99") != -1) ? "DRAM CH_C/D (V)" : "DDR CH_C/D Voltage";
                                int myIndex2 = 0;
                                for (int i = 7; i <= 23; i++)
                                {
                                    if (DRAMvoltage2 == mb.SystemInfor(i, 0))
                                    {
                                        myIndex2 = i;
                                        break;
                                    }
                                }
                                if (myIndex2 > 0)
                                {
                                    int nIndex = (int)mb.getVolDefault(myIndex2);
                                    scrollnumber2_DRAM_2_Voltage.SetIndexValue(nIndex);
                                }
                                bPressStatus[19] = true;
                            }
                        }
                    }
                }
            }
            // The DRAM page always resets the DRAM voltages. When bPressStatus[2] is false, it
            // also resets the GT voltage and the IGP frequency.
            if (CurrentPage == TagPage.DRAM)
            {
                if (!bPressStatus[2]) messagestring = "The 'DRAM Voltage' and 'IGP Frequency' and 'GT Voltage' will restore to  default value.";
                else messagestring = "The 'DRAM Voltage' will restore to  default value.";
                messageboxdlg = new MessageBoxDlg(messagestring, MOTHERBOARD_VARIABLE.Image_Path, MOTHERBOARD_VARIABLE.image_extension, 0);
                messageboxdlg.ShowDialog();
                if (messageboxdlg.ReturnValue() == 1)
                {
                    // Same two-channel DRAM reset as on CPU3, here without the bPressStatus[2]
                    // condition.
                    if (scrollnumber2_DRAM_Voltage.IsEnabled)
                    {
                        string DRAMvoltage = (mb.SystemInfor(129, 0).IndexOf("X79") != -1) ? "DDR CH_A/B Voltage" : (mb.SystemInfor(129, 0).IndexOf("X99") != -1) ? "DRAM CH_A/B (V)" : "DRAM Voltage";
                        int myIndex = 0;
                        for (int i = 7; i <= 23; i++)
                        {
                            if (DRAMvoltage == mb.SystemInfor(i, 0))
                            {
                                myIndex = i;
                                break;
                            }
                        }
                        if (myIndex > 0)
                        {
                            int nIndex = (int)mb.getVolDefault(myIndex);
                            scrollnumber2_DRAM_Voltage.SetIndexValue(nIndex);
                        }
                        bPressStatus[18] = true;

                        if (mb.SystemInfor(129, 0).IndexOf("X79") != -1 || mb.SystemInfor(129, 0).IndexOf("X99") != -1)
                        {
                            string DRAMvoltage2 = (mb.SystemInfor(129, 0).IndexOf("X99") != -1) ? "DRAM CH_C/D (V)" : "DDR CH_C/D Voltage";
                            int myIndex2 = 0;
                            for (int i = 7; i <= 23; i++)
                            {
                                if (DRAMvoltage2 == mb.SystemInfor(i, 0))
                                {
                                    myIndex2 = i;
                                    break;
                                }
                            }
                            if (myIndex2 > 0)
                            {
                                int nIndex = (int)mb.getVolDefault(myIndex2);
                                scrollnumber2_DRAM_2_Voltage.SetIndexValue(nIndex);
                            }
                            bPressStatus[19] = true;
                        }
                    }
                    if (!bPressStatus[2])
                    {
                        if (scrollnumber2_GPU_Voltage.IsEnabled)
                        {
                            string GTvoltage = "GT Voltage";
                            // Uses -1 as the not-found value. The outcome is the same as the 0
                            // used for DRAM, since keys start at 7.
                            int myIndex = -1;
                            for (int i = 7; i <= 23; i++)
                            {
                                if (GTvoltage == mb.SystemInfor(i, 0))
                                {
                                    myIndex = i;
                                    break;
                                }
                            }
                            if (myIndex != -1)
                            {
                                int nIndex = (int)mb.getVolDefault(myIndex);
                                scrollnumber2_GPU_Voltage.SetIndexValue(nIndex);
                            }
                            // Flag 20 is set whenever the GT voltage control is enabled, even if
                            // no "GT Voltage" item was found.
                            bPressStatus[20] = true;
                        }

                        if (scrollnumber2_GPU_Frequency.IsEnabled)
                        {
                            // The frequency default is read with key 0, which lies outside the 7
                            // to 23 range used for voltage items.
                            int nIndex = (int)mb.getVolDefault(0);
                            scrollnumber2_GPU_Frequency.SetIndexValue(nIndex);
                            bPressStatus[21] = true;
                        }
                    }
                }
            }

            // The GPU page has no bPressStatus[2] condition; both GT voltage and IGP frequency are
            // always offered for reset.
            if (CurrentPage == TagPage.GPU)
            {
                messageboxdlg = new MessageBoxDlg("The 'IGP Frequency' and 'GT Voltage' will restore to  default value.", MOTHERBOARD_VARIABLE.Image_Path, MOTHERBOARD_VARIABLE.image_extension, 0);
                messageboxdlg.ShowDialog();
                if (messageboxdlg.ReturnValue() == 1)
                {
                    // Same GT voltage lookup and flag 20 as on the DRAM page.
                    if (scrollnumber2_GPU_Voltage.IsEnabled)
                    {
                        string GTvoltage = "GT Voltage";
                        int myIndex = -1;
                        for (int i = 7; i <= 23; i++)
                        {
                            if (GTvoltage == mb.SystemInfor(i, 0))
                            {
                                myIndex = i;
                                break;
                            }
                        }
                        if (myIndex != -1)
                        {
                            int nIndex = (int)mb.getVolDefault(myIndex);
                            scrollnumber2_GPU_Voltage.SetIndexValue(nIndex);
                        }
                        bPressStatus[20] = true;
                    }

                    // Same frequency default from getVolDefault(0); flag 21 is set only when the
                    // control is enabled.
                    if (scrollnumber2_GPU_Frequency.IsEnabled)
                    {
                        int nIndex = (int)mb.getVolDefault(0);
                        scrollnumber2_GPU_Frequency.SetIndexValue(nIndex);
                        bPressStatus[21] = true;
                    }
                }
            }
        }
    }
}
