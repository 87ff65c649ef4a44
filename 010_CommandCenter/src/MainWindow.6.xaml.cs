// Left out of the build: its other members are built from src/Built/MainWindow.6.xaml.cs; Save(), left here, stands in MainWindow.8.xaml.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using CommandCenter.Class;
using CommandCenter.MB;
using Microsoft.Win32;
using VersionApp;
using System.Windows.Interop;
using System.Windows.Threading;
using CommandCenter.Advanced;



namespace CommandCenter
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Function

        /// <summary>
        /// Saves the current page's settings to a file the user picks. The page's SaveXxx method
        /// writes its .mw file in the program folder, and that file is then copied to the chosen
        /// name.
        /// </summary>
        public void Save()
        {

            // The wait cursor stays during the file dialog. It is cleared on both the normal path
            // and the error path.
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
                sfd.OverwritePrompt = true;
                if (CurrentPage == TagPage.CPU1)
                {
                    sfd.DefaultExt = "cpu1";
                    // The filter pattern is "*.*", so every file is listed. DefaultExt is added
                    // only when the typed name has no extension.
                    sfd.FileName = "*.cpu1";
                    sfd.Filter = "CPU1Page Config File (*.cpu1)|*.*";
                    if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        SaveCPU1();

                        // If the .mw file is missing, nothing is copied, but the success message
                        // still shows.
                        if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\CPU1.mw"))
                        {
                            // The last argument true replaces an existing file. The user already
                            // confirmed this through OverwritePrompt.
                            File.Copy(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\CPU1.mw", sfd.FileName, true);
                            // SetAttributes replaces all attributes, so the working file ends up
                            // with Hidden alone.
                            File.SetAttributes(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\CPU1.mw", FileAttributes.Hidden);
                        }
                        System.Windows.MessageBox.Show((string)this.FindResource("m_msg2"), "PELRAVEL Command Center");
                    }
                }
                // Each page check is a separate if. Only the block for CurrentPage runs, and any
                // other page shows no dialog.
                if (CurrentPage == TagPage.CPU2)
                {
                    sfd.DefaultExt = "cpu2";
                    sfd.FileName = "*.cpu2";
                    sfd.Filter = "CPU2Page Config File (*.cpu2)|*.*";
                    if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        SaveCPU2();

                        if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\CPU2.mw"))
                        {
                            File.Copy(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\CPU2.mw", sfd.FileName, true);
                            File.SetAttributes(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\CPU2.mw", FileAttributes.Hidden);
                        }
                        System.Windows.MessageBox.Show((string)this.FindResource("m_msg2"), "PELRAVEL Command Center");
                    }
                }
                if (CurrentPage == TagPage.CPU3)
                {
                    sfd.DefaultExt = "cpu3";
                    sfd.FileName = "*.cpu3";
                    sfd.Filter = "CPU3Page Config File (*.cpu3)|*.*";
                    if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        SaveCPU3();

                        if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\CPU3.mw"))
                        {
                            File.Copy(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\CPU3.mw", sfd.FileName, true);
                            File.SetAttributes(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\CPU3.mw", FileAttributes.Hidden);
                        }
                        System.Windows.MessageBox.Show((string)this.FindResource("m_msg2"), "PELRAVEL Command Center");
                    }
                }
                if (CurrentPage == TagPage.DRAM)
                {
                    sfd.DefaultExt = "dram";
                    sfd.FileName = "*.dram";
                    sfd.Filter = "DRAMPage Config File (*.dram)|*.*";
                    if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        SaveDRAM();

                        if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\DRAM.mw"))
                        {
                            File.Copy(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\DRAM.mw", sfd.FileName, true);
                            File.SetAttributes(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\DRAM.mw", FileAttributes.Hidden);
                        }
                        System.Windows.MessageBox.Show((string)this.FindResource("m_msg2"), "PELRAVEL Command Center");
                    }
                }
                if (CurrentPage == TagPage.GPU)
                {
                    sfd.DefaultExt = "gpu";
                    sfd.FileName = "*.gpu";
                    sfd.Filter = "GPUPage Config File (*.gpu)|*.*";
                    if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        SaveGPU();

                        if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\GPU.mw"))
                        {
                            File.Copy(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\GPU.mw", sfd.FileName, true);
                            File.SetAttributes(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\GPU.mw", FileAttributes.Hidden);
                        }
                        System.Windows.MessageBox.Show((string)this.FindResource("m_msg2"), "PELRAVEL Command Center");
                    }
                }
                Mouse.OverrideCursor = null;
            }
            catch
            {
                // Any exception from the dialog, the page save or the copy ends here with one
                // generic message.
                System.Windows.MessageBox.Show((string)this.FindResource("m_msg3"), "PELRAVEL Command Center");
                Mouse.OverrideCursor = null;
            }

        }

        #endregion
    }
}
