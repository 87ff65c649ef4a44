#pragma warning disable 1591

namespace CommandCenter.Advanced {
    
    
    /// <summary>
    /// Ad_DRAM
    /// </summary>
    public partial class Ad_DRAM : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        
        private void UIBtn_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            System.Windows.Controls.Image image = sender as System.Windows.Controls.Image;
            System.Windows.Controls.Label label = sender as System.Windows.Controls.Label;
            if((label != null))
            {
                if((label.Tag as string == "Apply"))
                {
                    System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                    this.ApplyValue();
                    this.SaveS3Value();
                    if((this.messageboxdlg != null))
                    {
                        this.messageboxdlg.Close();
                    }
                    this.Btn_Apply_Label.IsEnabled = false;
                    this.SetUIBtnStatus(this.Btn_Apply, 3, 3);
                    System.Windows.Input.Mouse.OverrideCursor = null;
                    System.IO.File.SetAttributes((MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\S3Timing.adram"), System.IO.FileAttributes.Hidden);
                    this.sMB.ResetBIOSData();
                    this.bPressStatus = false;
                }
                else
                {
                    if((label.Tag as string == "Save"))
                    {
                        this.SetUIBtnStatus(this.Btn_Save, 3, 0);
                        try
                        {
                            System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog();
                            dlg.OverwritePrompt = true;
                            dlg.DefaultExt = "dt";
                            dlg.FileName = "*.dt";
                            dlg.Filter = "DRAMTimingPage Config File (*.dt)|*.*";
                            if((dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK))
                            {
                                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                                this.SaveValue();
                                if(System.IO.File.Exists((MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\Timing.adram")))
                                {
                                    System.IO.File.Copy((MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\Timing.adram"), dlg.FileName, true);
                                    System.IO.File.SetAttributes((MOTHERBOARD_VARIABLE.strWindir 
                                                    + "PELRAVEL\\Command Center\\Timing.adram"), System.IO.FileAttributes.Hidden);
                                }
                                System.Windows.MessageBox.Show(((string)(this.FindResource("m_msg2"))), "PELRAVEL Command Center");
                            }
                            System.Windows.Input.Mouse.OverrideCursor = null;
                        }
                        catch
                        {
                            System.Windows.MessageBox.Show(((string)(this.FindResource("m_msg3"))), "PELRAVEL Command Center");
                            System.Windows.Input.Mouse.OverrideCursor = null;
                        }
                    }
                    else
                    {
                        if((label.Tag as string == "Load"))
                        {
                            this.SetUIBtnStatus(this.Btn_Load, 3, 0);
                            string strPath = "";
                            Microsoft.Win32.RegistryKey key = 
                                Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\PELRAVEL\\CommandCenter");
                            if((key != null))
                            {
                                try
                                {
                                    object loadKey = key.GetValue("SaveLoadPath");
                                    if((loadKey != null))
                                    {
                                        strPath = ((string)(loadKey));
                                    }
                                }
                                catch(System.Exception)
                                {
                                }
                            }
                            try
                            {
                                System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog();
                                dlg.DefaultExt = "dt";
                                dlg.FileName = "*.dt";
                                dlg.Filter = "DRAMTimingPage Config File (*.dt)|*.*";
                                if((strPath != ""))
                                {
                                    dlg.InitialDirectory = strPath;
                                }
                                if((dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK))
                                {
                                    System.IO.Stream stream;
                                    stream = dlg.OpenFile();
                                    System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                                    this.LoadValue(stream);
                                    System.Windows.Input.Mouse.OverrideCursor = null;
                                    stream.Close();
                                    System.Windows.MessageBox.Show(((string)(this.FindResource("m_msg4"))), "PELRAVEL Command Center");
                                }
                            }
                            catch
                            {
                                System.Windows.MessageBox.Show(((string)(this.FindResource("m_msg5"))), "PELRAVEL Command Center");
                                System.Windows.Input.Mouse.OverrideCursor = null;
                            }
                        }
                        else
                        {
                            if((label.Tag as string == "Default"))
                            {
                                this.SetUIBtnStatus(this.Btn_Default, 3, 0);
                                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                                this.DefaultValue();
                                System.Windows.Input.Mouse.OverrideCursor = null;
                                this.bPressStatus = true;
                                this.Btn_Apply_Label.IsEnabled = true;
                                this.SetUIBtnStatus(this.Btn_Apply, 3, 0);
                            }
                        }
                    }
                }
            }
            else
            {
                if((image.Tag as string == "Close"))
                {
                    this.SetUIBtnStatus(sender, 0, 0);
                    App_Content.Activate();
                    this.Close();
                }
            }
        }
        
        private void UIBtn_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            System.Windows.Controls.Image image = sender as System.Windows.Controls.Image;
            System.Windows.Controls.Label label = sender as System.Windows.Controls.Label;
            if((label != null))
            {
                if((label.Tag as string == "Apply"))
                {
                    if(this.bPressStatus)
                    {
                        this.SetUIBtnStatus(this.Btn_Apply, 3, 2);
                    }
                    else
                    {
                        this.Btn_Apply_Label.IsEnabled = false;
                        this.SetUIBtnStatus(this.Btn_Apply, 3, 3);
                    }
                }
                else
                {
                    if((label.Tag as string == "Save"))
                    {
                        this.SetUIBtnStatus(this.Btn_Save, 3, 2);
                    }
                    else
                    {
                        if((label.Tag as string == "Load"))
                        {
                            this.SetUIBtnStatus(this.Btn_Load, 3, 2);
                        }
                        else
                        {
                            if((label.Tag as string == "Default"))
                            {
                                this.SetUIBtnStatus(this.Btn_Default, 3, 2);
                            }
                        }
                    }
                }
            }
            else
            {
                if((image.Tag as string == "Close"))
                {
                    this.SetUIBtnStatus(sender, 0, 2);
                }
            }
        }
        
        private void UIBtn_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            System.Windows.Controls.Image image = sender as System.Windows.Controls.Image;
            System.Windows.Controls.Label label = sender as System.Windows.Controls.Label;
            if((label != null))
            {
                if((label.Tag as string == "Apply"))
                {
                    if(this.bPressStatus)
                    {
                        this.SetUIBtnStatus(this.Btn_Apply, 3, 1);
                    }
                    else
                    {
                        this.Btn_Apply_Label.IsEnabled = false;
                        this.SetUIBtnStatus(this.Btn_Apply, 3, 3);
                    }
                }
                else
                {
                    if((label.Tag as string == "Save"))
                    {
                        this.SetUIBtnStatus(this.Btn_Save, 3, 1);
                    }
                    else
                    {
                        if((label.Tag as string == "Load"))
                        {
                            this.SetUIBtnStatus(this.Btn_Load, 3, 1);
                        }
                        else
                        {
                            if((label.Tag as string == "Default"))
                            {
                                this.SetUIBtnStatus(this.Btn_Default, 3, 1);
                            }
                        }
                    }
                }
            }
            else
            {
                if((image.Tag as string == "Close"))
                {
                    this.SetUIBtnStatus(sender, 0, 1);
                }
            }
        }
        
        private void UIBtn_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            System.Windows.Controls.Image image = sender as System.Windows.Controls.Image;
            System.Windows.Controls.Label label = sender as System.Windows.Controls.Label;
            if((label != null))
            {
                if((label.Tag as string == "Apply"))
                {
                    if(this.bPressStatus)
                    {
                        this.Btn_Apply_Label.IsEnabled = true;
                        this.SetUIBtnStatus(this.Btn_Apply, 3, 0);
                    }
                    else
                    {
                        this.Btn_Apply_Label.IsEnabled = false;
                        this.SetUIBtnStatus(this.Btn_Apply, 3, 3);
                    }
                }
                else
                {
                    if((label.Tag as string == "Save"))
                    {
                        this.SetUIBtnStatus(this.Btn_Save, 3, 0);
                    }
                    else
                    {
                        if((label.Tag as string == "Load"))
                        {
                            this.SetUIBtnStatus(this.Btn_Load, 3, 0);
                        }
                        else
                        {
                            if((label.Tag as string == "Default"))
                            {
                                this.SetUIBtnStatus(this.Btn_Default, 3, 0);
                            }
                        }
                    }
                }
            }
            else
            {
                if((image.Tag as string == "Close"))
                {
                    this.SetUIBtnStatus(sender, 0, 0);
                }
            }
        }
        
        private void SetUIBtnStatus(object sender, int iButton, int iStatus)
        {
            string strButton = "";
            string strStatus = "";
            string strType = "Information";
            string strPng = ".png";
            System.Windows.Controls.Image img = (sender as System.Windows.Controls.Image);
            switch (iButton) {
                case 0:
                    strButton = "close";
                    break;
                case 1:
                    strButton = "add";
                    strType = "CPU Frequency";
                    break;
                case 2:
                    strButton = "minus";
                    strType = "CPU Frequency";
                    break;
                case 3:
                    strButton = "button";
                    strType = "Setting";
                    strPng = ".png";
                    break;
            }
            switch (iStatus) {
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
                    img.IsEnabled = false;
                    break;
            }
            System.Windows.Media.ImageSource imgSource = 
                new System.Windows.Media.Imaging.BitmapImage(new System.Uri(("Pack://application:,,," + (this.sPath + (strType 
                                    + ("\\" + (strButton + ("_" + (strStatus + strPng))))))), System.UriKind.Absolute));
            img.Source = imgSource;
        }
    }
}
