/*
 * Loads saved settings for the page in view, switches the visible page and opens the tool windows.
 * Load picks a source: a local file dialog, or, when the cloud sync client is installed and the
 * user picks it, a cloud file first copied to a fixed local .mw file. Either way the stream goes
 * to the loader that matches CurrentPage. TageButton_ChangePage sets CurrentPage, the apply bar's
 * buttons, the page icons and the page strip's offset from flags in bPressStatus. Two pop_ methods
 * keep a bPressStatus flag so that a later call re-activates the open window, and restart prompts
 * are answered through the shared messageboxdlg field.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Collections.Generic;
using System.ServiceProcess;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Diagnostics;
using System.Runtime;

using System.IO;
using System.Management;
using System.Windows.Threading;
using System.Windows.Interop;
using System.Windows.Documents;
using CommandCenter.Class;
using CommandCenter.Setting;
using CommandCenter.Toolkit;
using CommandCenter.MB;
using CommandCenter.Advanced;

using System.ComponentModel;
using System.Windows.Shell;
using Message=System.Windows.Forms.Message;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Windows.Resources;
using Scm = System.Management;
using System.Windows.Automation.Peers;
using System.Windows.Controls.Primitives;

using System.Drawing;
using System.Runtime.CompilerServices;

namespace CommandCenter
{
    public partial class MainWindow : System.Windows.Window
    {
        // ===== Load - Export Function Begin =====
        public bool Load()
        {
            // Load returns true only when a file was chosen and its loader returned without
            // throwing. A cancelled dialog, a page with no loader here, the cloud wait or sign-in
            // messages, or any caught exception leave it false. An empty lastPath means no saved
            // folder, so each dialog keeps its own starting directory.
            string lastPath = "";
            
            bool r = false;

            // The last-used folder is read from the SaveLoadPath value under the program's key in
            // HKLM; when the key is missing, OpenSubKey returns null and the read is skipped.
            Microsoft.Win32.RegistryKey pregkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\PELRAVEL\CommandCenter");
            if (pregkey != null)
            {
                try
                {
                    // A missing value leaves lastPath empty. A value that is not a string makes
                    // the cast throw, the empty catch swallows it, and lastPath also stays empty.
                    Object objValue = pregkey.GetValue("SaveLoadPath");
                    if (objValue != null)
                        lastPath = (string)objValue;
                }
                catch (Exception) { }
            }


            // With the sync client installed, the user first chooses a local file or the cloud.
            // Without it, the else branch at the end goes straight to the local dialog using the
            // same steps as the local branch here, so the two copies must be kept in step when
            // either one changes.
            if (Share_TrendMicroSafeSync_IsInstall())
            {
                // The choice is read back through ReturnValue: 1 takes the local file dialog, 2
                // takes the cloud path, and any other answer loads nothing, so Load returns false.
                messageboxdlg = new MessageBoxDlg("Please select location to load.", MOTHERBOARD_VARIABLE.Image_Path, MOTHERBOARD_VARIABLE.image_extension, 1);
                messageboxdlg.ShowDialog();
                if (messageboxdlg.ReturnValue() == 1)
                {
                    try
                    {
                        // The block that matches CurrentPage opens a dialog. For pages other than
                        // CPU1, CPU2, CPU3, DRAM and GPU no dialog opens and r stays false, but
                        // the restart check below still runs.
                        if (CurrentPage == TagPage.CPU1)
                        {
                            System.Windows.Forms.OpenFileDialog m_Dialog = new System.Windows.Forms.OpenFileDialog();
                            // DefaultExt is added when the user types a name without an extension,
                            // and FileName fills the name box with the page's pattern. The
                            // filter's pattern after the bar is *.*, so the list shows files of
                            // every extension.
                            m_Dialog.DefaultExt = "cpu1";
                            m_Dialog.FileName = "*.cpu1";
                            m_Dialog.Filter = "CPU1Page Config File (*.cpu1)|*.*";
                            if (lastPath != "")
                                m_Dialog.InitialDirectory = lastPath;
                            // OpenFile opens the chosen file read-only. r is set only after
                            // LoadCPU1 returns, so a throw inside the loader jumps to the catch
                            // below with r still false.
                            if (m_Dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                Stream m_Stream = m_Dialog.OpenFile();
                                LoadCPU1(m_Stream);
                                m_Stream.Close();
                                r = true;
                                System.Windows.MessageBox.Show("Load Successfully!", "PELRAVEL Command Center");
                            }
                        }
                        // The CPU2, CPU3, DRAM and GPU blocks repeat the CPU1 steps. Only the
                        // extension, the filter text and the loader differ, so each page reads
                        // only files saved for it.
                        if (CurrentPage == TagPage.CPU2)
                        {
                            System.Windows.Forms.OpenFileDialog m_Dialog = new System.Windows.Forms.OpenFileDialog();
                            m_Dialog.DefaultExt = "cpu2";
                            m_Dialog.FileName = "*.cpu2";
                            m_Dialog.Filter = "CPU2Page Config File (*.cpu2)|*.*";
                            if (lastPath != "")
                                m_Dialog.InitialDirectory = lastPath;
                            if (m_Dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                Stream m_Stream = m_Dialog.OpenFile();
                                LoadCPU2(m_Stream);
                                m_Stream.Close();
                                r = true;
                                System.Windows.MessageBox.Show("Load Successfully!", "PELRAVEL Command Center");
                            }
                        }
                        if (CurrentPage == TagPage.CPU3)
                        {
                            System.Windows.Forms.OpenFileDialog m_Dialog = new System.Windows.Forms.OpenFileDialog();
                            m_Dialog.DefaultExt = "cpu3";
                            m_Dialog.FileName = "*.cpu3";
                            m_Dialog.Filter = "CPU3Page Config File (*.cpu3)|*.*";
                            if (lastPath != "")
                                m_Dialog.InitialDirectory = lastPath;
                            if (m_Dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                Stream m_Stream = m_Dialog.OpenFile();
                                LoadCPU3(m_Stream);
                                m_Stream.Close();
                                r = true;
                                System.Windows.MessageBox.Show("Load Successfully!", "PELRAVEL Command Center");
                            }
                        }
                        if (CurrentPage == TagPage.DRAM)
                        {
                            System.Windows.Forms.OpenFileDialog m_Dialog = new System.Windows.Forms.OpenFileDialog();
                            m_Dialog.DefaultExt = "dram";
                            m_Dialog.FileName = "*.dram";
                            m_Dialog.Filter = "DRAMPage Config File (*.dram)|*.*";
                            if (lastPath != "")
                                m_Dialog.InitialDirectory = lastPath;
                            if (m_Dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                Stream m_Stream = m_Dialog.OpenFile();
                                LoadDRAM(m_Stream);
                                m_Stream.Close();
                                r = true;
                                System.Windows.MessageBox.Show("Load Successfully!", "PELRAVEL Command Center");
                            }
                        }
                        if (CurrentPage == TagPage.GPU)
                        {
                            System.Windows.Forms.OpenFileDialog m_Dialog = new System.Windows.Forms.OpenFileDialog();
                            m_Dialog.DefaultExt = "gpu";
                            m_Dialog.FileName = "*.gpu";
                            m_Dialog.Filter = "GPUPage Config File (*.gpu)|*.*";
                            if (lastPath != "")
                                m_Dialog.InitialDirectory = lastPath;
                            if (m_Dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                Stream m_Stream = m_Dialog.OpenFile();
                                LoadGPU(m_Stream);
                                m_Stream.Close();
                                r = true;
                                System.Windows.MessageBox.Show("Load Successfully!", "PELRAVEL Command Center");
                            }
                        }

                        // brebootPC is checked after the page blocks, whichever of them ran. The
                        // user's answer is read from messageboxdlg once ShowWindow returns: 1
                        // calls DoExitWin(2). The flag is cleared whatever the answer, so a later
                        // Load does not ask again.
                        if (brebootPC)
                        {
                            ShowWindow("MessageBoxDlg", "You need to restart your system before the GPU Ratio setting gets complete. Restart now?", 0);
                            if (messageboxdlg.ReturnValue() == 1)
                            {
                                DoExitWin(2);
                            }
                            brebootPC = false;
                        }
                    }
                    catch
                    {
                        // Any exception from a dialog, the stream or a loader lands here. The
                        // override cursor is cleared so that no cursor set during the failed load
                        // stays on screen.
                        System.Windows.MessageBox.Show("Load error, Please try again...", "PELRAVEL Command Center");
                        Mouse.OverrideCursor = null;
                    }
                }
                else if (messageboxdlg.ReturnValue() == 2)
                {
                    // The cloud path needs the sync client signed in and a session status of "4"
                    // or "3". Status "3" only shows a wait message and loads nothing. Any other
                    // status gets the sign-in message, and no login at all gets the account
                    // message.
                    if (Share_TrendMicroSafeSync_IsLogin())
                    {
                        string status = Get_sessionStatus();
                        if (status == "4" || status == "3")
                        {
                            if (status == "3")
                                System.Windows.MessageBox.Show("Synchronizing, please wait...", "PELRAVEL Command Center");
                            else
                            {
                                try
                                {
                                if (CurrentPage == TagPage.CPU1)
                                {
                                    // LoadWindow is shown modally with the page's extension as its
                                    // argument. A true ReturnValue means RetrunSelectFile gives
                                    // the path of the chosen source file.
                                    LoadWindow m_window = new LoadWindow("cpu1");
                                    m_window.ShowDialog();
                                    if (m_window.ReturnValue())
                                    {
                                        // Attributes left on the fixed local copy, such as
                                        // read-only, are reset to Normal first, because File.Copy
                                        // with overwrite set to true throws when the target is
                                        // read-only.
                                        if (File.Exists(@"C:\PELRAVEL\Command Center\CPU1.mw"))
                                            File.SetAttributes(@"C:\PELRAVEL\Command Center\CPU1.mw", FileAttributes.Normal);
                                        File.Copy(m_window.RetrunSelectFile(), @"C:\PELRAVEL\Command Center\CPU1.mw", true);
                                        // The loader reads the local copy, not the chosen source.
                                        // The using block disposes the stream even if LoadCPU1
                                        // throws, and the explicit Close inside it is harmless
                                        // because disposing a closed FileStream does nothing.
                                        using (FileStream m_Stream = File.Open(@"C:\PELRAVEL\Command Center\CPU1.mw", FileMode.Open))
                                        {
                                            LoadCPU1(m_Stream);
                                            m_Stream.Close();
                                        }
                                        r = true;
                                        System.Windows.MessageBox.Show("Load Successfully!", "PELRAVEL Command Center");
                                    }
                                }
                                // CPU2, CPU3, DRAM and GPU follow the same steps, each with its
                                // own fixed .mw file. Loading a page replaces only that page's
                                // local copy.
                                if (CurrentPage == TagPage.CPU2)
                                {
                                    LoadWindow m_window = new LoadWindow("cpu2");
                                    m_window.ShowDialog();
                                    if (m_window.ReturnValue())
                                    {
                                        if (File.Exists(@"C:\PELRAVEL\Command Center\CPU2.mw"))
                                            File.SetAttributes(@"C:\PELRAVEL\Command Center\CPU2.mw", FileAttributes.Normal);
                                        File.Copy(m_window.RetrunSelectFile(), @"C:\PELRAVEL\Command Center\CPU2.mw", true);
                                        using (FileStream m_Stream = File.Open(@"C:\PELRAVEL\Command Center\CPU2.mw", FileMode.Open))
                                        {
                                            LoadCPU2(m_Stream);
                                            m_Stream.Close();
                                        }
                                        r = true;
                                        System.Windows.MessageBox.Show("Load Successfully!", "PELRAVEL Command Center");
                                    }
                                }
                                if (CurrentPage == TagPage.CPU3)
                                {
                                    LoadWindow m_window = new LoadWindow("cpu3");
                                    m_window.ShowDialog();
                                    if (m_window.ReturnValue())
                                    {
                                        if (File.Exists(@"C:\PELRAVEL\Command Center\CPU3.mw"))
                                            File.SetAttributes(@"C:\PELRAVEL\Command Center\CPU3.mw", FileAttributes.Normal);
                                        File.Copy(m_window.RetrunSelectFile(), @"C:\PELRAVEL\Command Center\CPU3.mw", true);
                                        using (FileStream m_Stream = File.Open(@"C:\PELRAVEL\Command Center\CPU3.mw", FileMode.Open))
                                        {
                                            LoadCPU3(m_Stream);
                                            m_Stream.Close();
                                        }
                                        r = true;
                                        System.Windows.MessageBox.Show("Load Successfully!", "PELRAVEL Command Center");
                                    }
                                }
                                if (CurrentPage == TagPage.DRAM)
                                {
                                    LoadWindow m_window = new LoadWindow("dram");
                                    m_window.ShowDialog();
                                    if (m_window.ReturnValue())
                                    {
                                        if (File.Exists(@"C:\PELRAVEL\Command Center\DRAM.mw"))
                                            File.SetAttributes(@"C:\PELRAVEL\Command Center\DRAM.mw", FileAttributes.Normal);
                                        File.Copy(m_window.RetrunSelectFile(), @"C:\PELRAVEL\Command Center\DRAM.mw", true);
                                        using (FileStream m_Stream = File.Open(@"C:\PELRAVEL\Command Center\DRAM.mw", FileMode.Open))
                                        {
                                            LoadDRAM(m_Stream);
                                            m_Stream.Close();
                                        }
                                        r = true;
                                        System.Windows.MessageBox.Show("Load Successfully!", "PELRAVEL Command Center");
                                    }
                                }
                                if (CurrentPage == TagPage.GPU)
                                {
                                    LoadWindow m_window = new LoadWindow("gpu");
                                    m_window.ShowDialog();
                                    if (m_window.ReturnValue())
                                    {
                                        if (File.Exists(@"C:\PELRAVEL\Command Center\GPU.mw"))
                                            File.SetAttributes(@"C:\PELRAVEL\Command Center\GPU.mw", FileAttributes.Normal);
                                        File.Copy(m_window.RetrunSelectFile(), @"C:\PELRAVEL\Command Center\GPU.mw", true);
                                        using (FileStream m_Stream = File.Open(@"C:\PELRAVEL\Command Center\GPU.mw", FileMode.Open))
                                        {
                                            LoadGPU(m_Stream);
                                            m_Stream.Close();
                                        }
                                        r = true;
                                        System.Windows.MessageBox.Show("Load Successfully!", "PELRAVEL Command Center");
                                    }
                                }

                                // This is the same restart check as in the local path. Because it
                                // sits inside this try, a throw from ShowWindow or DoExitWin also
                                // ends in the load-error message.
                                if (brebootPC)
                                {
                                    ShowWindow("MessageBoxDlg", "You need to restart your system before the GPU Ratio setting gets complete. Restart now?", 0);
                                    if (messageboxdlg.ReturnValue() == 1)
                                    {
                                        DoExitWin(2);
                                    }
                                    brebootPC = false;
                                }
                                }
                                catch
                                {
                                    System.Windows.MessageBox.Show("Load error, Please try again...", "PELRAVEL Command Center");
                                    Mouse.OverrideCursor = null;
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
                // The local dialog runs directly here, with no source prompt first. The per-page
                // blocks, the restart check and the error handling match the local branch above.
                try
                {
                    if (CurrentPage == TagPage.CPU1)
                    {
                        System.Windows.Forms.OpenFileDialog m_Dialog = new System.Windows.Forms.OpenFileDialog();
                        m_Dialog.DefaultExt = "cpu1";
                        m_Dialog.FileName = "*.cpu1";
                        m_Dialog.Filter = "CPU1Page Config File (*.cpu1)|*.*";
                        if (lastPath != "")
                            m_Dialog.InitialDirectory = lastPath;
                        if (m_Dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            Stream m_Stream = m_Dialog.OpenFile();
                            LoadCPU1(m_Stream);
                            m_Stream.Close();
                            r = true;
                            System.Windows.MessageBox.Show("Load Successfully!", "PELRAVEL Command Center");
                        }
                    }
                    if (CurrentPage == TagPage.CPU2)
                    {
                        System.Windows.Forms.OpenFileDialog m_Dialog = new System.Windows.Forms.OpenFileDialog();
                        m_Dialog.DefaultExt = "cpu2";
                        m_Dialog.FileName = "*.cpu2";
                        m_Dialog.Filter = "CPU2Page Config File (*.cpu2)|*.*";
                        if (lastPath != "")
                            m_Dialog.InitialDirectory = lastPath;
                        if (m_Dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            Stream m_Stream = m_Dialog.OpenFile();
                            LoadCPU2(m_Stream);
                            m_Stream.Close();
                            r = true;
                            System.Windows.MessageBox.Show("Load Successfully!", "PELRAVEL Command Center");
                        }
                    }
                    if (CurrentPage == TagPage.CPU3)
                    {
                        System.Windows.Forms.OpenFileDialog m_Dialog = new System.Windows.Forms.OpenFileDialog();
                        m_Dialog.DefaultExt = "cpu3";
                        m_Dialog.FileName = "*.cpu3";
                        m_Dialog.Filter = "CPU3Page Config File (*.cpu3)|*.*";
                        if (lastPath != "")
                            m_Dialog.InitialDirectory = lastPath;
                        if (m_Dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            Stream m_Stream = m_Dialog.OpenFile();
                            LoadCPU3(m_Stream);
                            m_Stream.Close();
                            r = true;
                            System.Windows.MessageBox.Show("Load Successfully!", "PELRAVEL Command Center");
                        }
                    }
                    if (CurrentPage == TagPage.DRAM)
                    {
                        System.Windows.Forms.OpenFileDialog m_Dialog = new System.Windows.Forms.OpenFileDialog();
                        m_Dialog.DefaultExt = "dram";
                        m_Dialog.FileName = "*.dram";
                        m_Dialog.Filter = "DRAMPage Config File (*.dram)|*.*";
                        if (lastPath != "")
                            m_Dialog.InitialDirectory = lastPath;
                        if (m_Dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            Stream m_Stream = m_Dialog.OpenFile();
                            LoadDRAM(m_Stream);
                            m_Stream.Close();
                            r = true;
                            System.Windows.MessageBox.Show("Load Successfully!", "PELRAVEL Command Center");
                        }
                    }
                    if (CurrentPage == TagPage.GPU)
                    {
                        System.Windows.Forms.OpenFileDialog m_Dialog = new System.Windows.Forms.OpenFileDialog();
                        m_Dialog.DefaultExt = "gpu";
                        m_Dialog.FileName = "*.gpu";
                        m_Dialog.Filter = "GPUPage Config File (*.gpu)|*.*";
                        if (lastPath != "")
                            m_Dialog.InitialDirectory = lastPath;
                        if (m_Dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            Stream m_Stream = m_Dialog.OpenFile();
                            LoadGPU(m_Stream);
                            m_Stream.Close();
                            r = true;
                            System.Windows.MessageBox.Show("Load Successfully!", "PELRAVEL Command Center");
                        }
                    }

                    if (brebootPC)
                    {
                        ShowWindow("MessageBoxDlg", "You need to restart your system before the GPU Ratio setting gets complete. Restart now?", 0);
                        if (messageboxdlg.ReturnValue() == 1)
                        {
                            DoExitWin(2);
                        }
                        brebootPC = false;
                    }
                }
                catch
                {
                    System.Windows.MessageBox.Show("Load error, Please try again...", "PELRAVEL Command Center");
                    Mouse.OverrideCursor = null;
                }
            }

            // For a page with a loader, r is true exactly when a "Load Successfully!" box was
            // shown.
            return r;
        }
        // ===== Load - Export Function End =====

        // ===== TagButton_ChangeIcon - Export Function Begin =====
        public void TageButton_ChangePage(TagPage page)
        {
            // Every page except OCGenie and USB re-enables Default, Load and Save on the apply
            // bar. Those two pages turn all three off in their own cases, so moving from them to
            // any other page, even one that reaches default, turns the buttons back on.
            if ((page != TagPage.OCGenie) && (page != TagPage.USB))
            {
                apply_combine.SetDefault_Disable(false);
                apply_combine.SetLoad_Disable(false);
                apply_combine.SetSave_Disable(false);
            }
            switch (page)
            {
                case TagPage.CPU1:

                    // If the flag at index 11 is set, toggling it clears it, the label returns to
                    // "Show all" and ResetCanvas_CPUFrequency runs with false. Every case except
                    // default repeats this step, so a page change always leaves that view reset.
                    if (bPressStatus[11])
                    {
                        bPressStatus[11] = !bPressStatus[11];
                        Btn_ShowAll_Label.Content = "Show all";
                        ResetCanvas_CPUFrequency(bPressStatus[11]);
                    }
                    // l_CurrentPage[IndexOf(page)] gives back the same page value. If the page is
                    // not in the list, IndexOf returns -1 and the indexer throws
                    // ArgumentOutOfRangeException, so each page a case looks up must be in
                    // l_CurrentPage.
                    CurrentPage = l_CurrentPage[l_CurrentPage.IndexOf(TagPage.CPU1)];
                    // Only the CPU1 case starts these three timers; the other cases leave them as
                    // they are.
                    DT_AnimationOtherFreq.Start();
                    DT_SmartFanMode.Start();
                    DT_AutoFanStart.Start();
                    // With the flag at index 2 set, ChangePageIcon draws the icons; otherwise
                    // ChangePageIconForExpansion does, which is the icon set for the expanded
                    // layout.
                    if (bPressStatus[2])
                        ChangePageIcon(CurrentPage);
                    else
                        ChangePageIconForExpansion(CurrentPage);
                    // The page strip slides left by half the canvas width for each list position.
                    // For example, CPU1 at index 0 gives a left edge of 0, while a page at index 3
                    // on a canvas 1200 wide gives -3 * 600 = -1800.
                    Canvas.SetLeft(wrapPanel_MainPages, -l_CurrentPage.IndexOf(TagPage.CPU1) * (canvas_MainPage.ActualWidth / 2));
                    break;
                case TagPage.DRAM:

                    if (bPressStatus[11])
                    {
                        bPressStatus[11] = !bPressStatus[11];
                        Btn_ShowAll_Label.Content = "Show all";
                        ResetCanvas_CPUFrequency(bPressStatus[11]);
                    }
                    // The two DRAM branches differ only in which icon method runs; CurrentPage and
                    // the offset come out the same either way.
                    if (bPressStatus[2])
                    {
                        CurrentPage = l_CurrentPage[l_CurrentPage.IndexOf(TagPage.DRAM)];
                        ChangePageIcon(CurrentPage);
                        Canvas.SetLeft(wrapPanel_MainPages, -l_CurrentPage.IndexOf(TagPage.DRAM) * (canvas_MainPage.ActualWidth / 2));
                    }
                    else
                    {
                        CurrentPage = l_CurrentPage[l_CurrentPage.IndexOf(TagPage.DRAM)];
                        ChangePageIconForExpansion(CurrentPage);
                        Canvas.SetLeft(wrapPanel_MainPages, -l_CurrentPage.IndexOf(TagPage.DRAM) * (canvas_MainPage.ActualWidth / 2));
                    }
                    break;
                case TagPage.GPU:

                    if (bPressStatus[11])
                    {
                        bPressStatus[11] = !bPressStatus[11];
                        Btn_ShowAll_Label.Content = "Show all";
                        ResetCanvas_CPUFrequency(bPressStatus[11]);
                    }
                    // With flag 2 set, GPU is shown at its own position in the strip.
                    if (bPressStatus[2])
                    {
                        CurrentPage = l_CurrentPage[l_CurrentPage.IndexOf(TagPage.GPU)];
                        ChangePageIcon(CurrentPage);
                        Canvas.SetLeft(wrapPanel_MainPages, -l_CurrentPage.IndexOf(TagPage.GPU) * (canvas_MainPage.ActualWidth / 2));
                    }
                    else
                    {
                        // The expanded layout shows GPU beside DRAM on the DRAM page, whose apply and
                        // load also cover the GPU settings.
                        CurrentPage = l_CurrentPage[l_CurrentPage.IndexOf(TagPage.DRAM)];
                        ChangePageIconForExpansion(CurrentPage);
                        Canvas.SetLeft(wrapPanel_MainPages, -l_CurrentPage.IndexOf(TagPage.DRAM) * (canvas_MainPage.ActualWidth / 2));
                    }
                    break;
                case TagPage.RAMDisk:

                    if (bPressStatus[11])
                    {
                        bPressStatus[11] = !bPressStatus[11];
                        Btn_ShowAll_Label.Content = "Show all";
                        ResetCanvas_CPUFrequency(bPressStatus[11]);
                    }
                    // With flag 2 set, RAMDisk is shown at its own position. Otherwise CurrentPage
                    // becomes DRAM or GPU, as bhase picks, and not RAMDisk, so a later Load uses
                    // that page's loader.
                    if (bPressStatus[2])
                    {
                        CurrentPage = l_CurrentPage[l_CurrentPage.IndexOf(TagPage.RAMDisk)];
                        ChangePageIcon(CurrentPage);
                        Canvas.SetLeft(wrapPanel_MainPages, -l_CurrentPage.IndexOf(TagPage.RAMDisk) * (canvas_MainPage.ActualWidth / 2));
                    }
                    else
                    {
                        if (bhase)
                        {
                            CurrentPage = l_CurrentPage[l_CurrentPage.IndexOf(TagPage.DRAM)];
                            ChangePageIconForExpansion(CurrentPage);
                            Canvas.SetLeft(wrapPanel_MainPages, -l_CurrentPage.IndexOf(TagPage.DRAM) * (canvas_MainPage.ActualWidth / 2));
                        }
                        else
                        {
                            CurrentPage = l_CurrentPage[l_CurrentPage.IndexOf(TagPage.GPU)];
                            ChangePageIconForExpansion(CurrentPage);
                            Canvas.SetLeft(wrapPanel_MainPages, -l_CurrentPage.IndexOf(TagPage.GPU) * (canvas_MainPage.ActualWidth / 2));
                        }
                    }
                    break;
                case TagPage.OCGenie:
                    // OCGenie and USB disable Default, Load and Save; Load has no branch for
                    // either page in any case.
                    apply_combine.SetDefault_Disable(true);
                    apply_combine.SetLoad_Disable(true);
                    apply_combine.SetSave_Disable(true);

                    string sETvalue = "";
                    CommandCenter.Class.Class_INI class_ini = null;
                    // The OC Genie status is read from the Status key of the OCGenie section in
                    // the program's cfg file. An empty value skips both the button update and the
                    // restart prompt below.
                    class_ini = new CommandCenter.Class.Class_INI(@"C:\PELRAVEL\Command Center\PELRAVELComm.cfg");
                    sETvalue = class_ini.IniReadValue("OCGenie", "Status");
                    if (sETvalue != "")
                    {
                        // Flag 9 ends up as the inverse of the stored state. "on" gives
                        // bOCGenieDown true, flag 9 false and SetUIBtnStatus(35, 0). Any other
                        // non-empty value, for example "off", gives flag 9 true and
                        // SetUIBtnStatus(35, 2).
                        bOCGenieDown = (sETvalue == "on") ? true : false;
                        bPressStatus[9] = bOCGenieDown;
                        bPressStatus[9] = !bPressStatus[9];
                        //change UI button
                        if (bPressStatus[9])
                            SetUIBtnStatus(35, 2);
                        else
                            SetUIBtnStatus(35, 0);
                    }

                    if (bPressStatus[11])
                    {
                        bPressStatus[11] = !bPressStatus[11];
                        Btn_ShowAll_Label.Content = "Show all";
                        ResetCanvas_CPUFrequency(bPressStatus[11]);
                    }
                    CurrentPage = l_CurrentPage[l_CurrentPage.IndexOf(TagPage.OCGenie)];
                    if (bPressStatus[2])
                        ChangePageIcon(CurrentPage);
                    else
                        ChangePageIconForExpansion(CurrentPage);
                    Canvas.SetLeft(wrapPanel_MainPages, -l_CurrentPage.IndexOf(TagPage.OCGenie) * (canvas_MainPage.ActualWidth / 2));
                    // The restart prompt comes after the page is already shown. Status is blanked
                    // before DoExitWin only when the user answers 1, so a declined prompt appears
                    // again on the next visit to this page.
                    if (sETvalue != "")
                    {
                        ShowWindow("MessageBoxDlg", "You need to restart your computer before the OC Genie settings get complete. Restart now?", 0);
                        if (messageboxdlg.ReturnValue() == 1)
                        {
                            class_ini.IniWriteValue("OCGenie", "Status", "");
                            DoExitWin(2);
                        }
                    }
                    break;
                case TagPage.USB:
                    apply_combine.SetDefault_Disable(true);
                    apply_combine.SetLoad_Disable(true);
                    apply_combine.SetSave_Disable(true);

                    if (bPressStatus[11])
                    {
                        bPressStatus[11] = !bPressStatus[11];
                        Btn_ShowAll_Label.Content = "Show all";
                        ResetCanvas_CPUFrequency(bPressStatus[11]);
                    }
                    CurrentPage = l_CurrentPage[l_CurrentPage.IndexOf(TagPage.USB)];
                    if (bPressStatus[2])
                        ChangePageIcon(CurrentPage);
                    else
                        ChangePageIconForExpansion(CurrentPage);
                    // The USB offset adds one position when flag 2 is clear. With USB at index 4
                    // on a canvas 1000 wide, the left edge is -4 * 500 = -2000 with flag 2 set and
                    // -5 * 500 = -2500 with it clear.
                    Canvas.SetLeft(wrapPanel_MainPages, -(l_CurrentPage.IndexOf(TagPage.USB) + (bPressStatus[2] ? 0 : 1)) * (canvas_MainPage.ActualWidth / 2));
                    break;
                // Any other page gets only the apply-bar buttons re-enabled above; CurrentPage,
                // the icons and the strip offset stay as they were.
                default:
                    break;
            }
        }
        // ===== TagButton_ChangeIcon - Export Function End =====

        // ===== Advance_Click - Export Function Begin =====
        public void pop_Voltage()
        {
            // Flag 23 marks that an Ad_Voltage window exists. While it is set, the existing window
            // is brought to the front instead of a new one being built. The flag is set in this
            // method, and the Closed and Closing handlers attached below run when that window goes
            // away.
            if (!bPressStatus[23])
            {
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                // The window is built with the shared mb object and shown hidden. Activate then
                // gives focus back to the main window.
                Ad_Voltage = new CommandCenter.Advanced.Ad_Voltage(mb);
                Ad_Voltage.Closed += new System.EventHandler(Ad_Voltage_Closed);
                Ad_Voltage.Closing += new System.ComponentModel.CancelEventHandler(Ad_Voltage_Closing);
                bPressStatus[23] = true;
                Ad_Voltage.Visibility = System.Windows.Visibility.Hidden;
                Ad_Voltage.Show();
                Activate();
                // A zero interval makes the DispatcherTimer tick on the next dispatcher pass,
                // which runs Timer_ShowScrollViewer after this method returns.
                DT_ShowScrollViewer.Interval = new TimeSpan(0, 0, 0, 0, 0);
                DT_ShowScrollViewer.Tick += new EventHandler(Timer_ShowScrollViewer);
                DT_ShowScrollViewer.Start();
            }
            else
                Ad_Voltage.Activate();

        }

        public void pop_FAN()
        {
            // The wait cursor covers the ShowWindow call that opens the fan window and is cleared
            // once the call returns.
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            ShowWindow("Ad_Fan", "", 0);
            Mouse.OverrideCursor = null;
        }

        public void pop_DRAM()
        {
            // A modeless "Please wait..." box, opened with Show rather than ShowDialog, stays up
            // while ShowWindow builds Ad_DRAM and is closed once the call returns. It is stored in
            // the shared messageboxdlg field and replaces the dialog that Load's prompts last left
            // there.
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

            messageboxdlg = new MessageBoxDlg("Please wait...", MOTHERBOARD_VARIABLE.Image_Path, MOTHERBOARD_VARIABLE.image_extension, 3);
            messageboxdlg.Show();
            ShowWindow("Ad_DRAM", "", 0);
            messageboxdlg.Close();
            Mouse.OverrideCursor = null;
        }

        public void pop_Record()
        {
            // Like pop_FAN, only the window name passed to ShowWindow differs.
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            ShowWindow("Set_Record", "", 0);
            Mouse.OverrideCursor = null;
        }

        public void pop_Warning()
        {
            // Flag 27 keeps a second Set_Warning from being opened. While it is set, the open
            // window is only activated.
            if (!bPressStatus[27])
            {
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                bPressStatus[27] = true;
                // The existing Set_Warning is reused when possible. Show throws if the field is
                // null, or if that window was already closed, because WPF cannot show a closed
                // window again; the catch then builds a new one with mb, sets its owner and shows
                // it.
                try
                {
                    Set_Warning.Show();
                    Set_Warning.Closed += new System.EventHandler(Set_Warning_Closed);
                    // An owned window stays above the main window and closes when the main window
                    // closes.
                    Set_Warning.Owner = this;
                }
                catch(Exception)
                {
                    Set_Warning = null;
                    Set_Warning = new CommandCenter.Setting.Set_Warning(mb);
                    Set_Warning.Closed += new System.EventHandler(Set_Warning_Closed);
                    Set_Warning.Owner = this;
                    Set_Warning.Show();
                }
                
            
                Mouse.OverrideCursor = null;
            }
            else
            {
                Set_Warning.Activate();

            }

        }

        public void pop_Mobile()
        {
            // The wait cursor covers the ShowWindow call for the mobile-control window.
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            ShowWindow("Set_MobileControl", "", 0);
            Mouse.OverrideCursor = null;
        }
        // ===== Advance_Click - Export Function End =====

        // ===== Information_Click - Export Function Begin =====
        public void pop_Motherboard()
        {
            // The wait cursor covers the ShowWindow call that opens the mainboard information
            // window and is cleared once the call returns.
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

            ShowWindow("Info_Mainboard", "", 0);

            Mouse.OverrideCursor = null;
        }
    }
}
