/*
 * Drives the fan window's hover, press and leave images, pushes smart-fan curves to the board and
 * caches them, and reads fan modes and a few registry values. Labels carry a string Tag that the
 * three mouse handlers match, and any sender that is not a Label is treated as an Image and
 * matched on its own Tag. Every image change goes through SetUIBtnStatus, which turns a button
 * kind and a state number into a packed image URI under sPath. Pressing a sysfan label sets
 * defaultSystemFan and CurrentPage, and MouseLeave later uses defaultSystemFan to restore the
 * selected tab. Curve changes flagged by the SmartNFanMove fields are sent by SmartFan_MouseEnter
 * through SetSmartFanControl, then saved, and then the flag is cleared.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Management;
using System.ServiceProcess;
using System.Security.Principal;

namespace CommandCenter.Advanced
{
    /// <summary>
    /// Ad_Fan.xaml 的互動邏輯
    /// </summary>
    public partial class Ad_Fan : Window
    {

        #region private function
        #region UIButton Function
         /// <summary>
         /// On press, a sysfan label makes that fan the selected one and sets CurrentPage to its
         /// ID, 0x37 for sysfan1 up to 0x3B for sysfan5. These are the same IDs that
         /// SetSmartFanControl and getFanMode switch on. The other tags only swap in the "down"
         /// image (status 2), and SmartMode and ManualMode change nothing on press.
         /// </summary>
         private void UIBtn_MouseDown(object sender, MouseButtonEventArgs e)
         {
            // At most one of these casts succeeds for a given sender. If the sender is neither a
            // Label nor an Image, obj_Image is null and reading its Tag in the else branches
            // throws.
            Image obj_Image = sender as Image;
            Label obj_Label = sender as Label;
            if (obj_Label != null)
            {
                string temp = obj_Label.Tag as string;
             
                if (temp == "sysfan1")
                {
                    defaultSystemFan = SystemFanID.SystemFan1;
                    CurrentPage = 0x37;
                }
                else if (temp == "sysfan2")
                {
                    defaultSystemFan = SystemFanID.SystemFan2;
                    CurrentPage = 0x38;
                }
                else if (temp == "sysfan3")
                {
                    defaultSystemFan = SystemFanID.SystemFan3;
                    CurrentPage = 0x39;
                }
                else if (temp == "sysfan4")
                {
                    defaultSystemFan = SystemFanID.SystemFan4;
                    CurrentPage = 0x3A;
                }
                else if (temp == "sysfan5")
                {
                    defaultSystemFan = SystemFanID.SystemFan5;
                    CurrentPage = 0x3B;
                }
                else if (temp == "SmartMode")
                {

                }
                else if (temp == "ManualMode")
                {

                }
                else if (temp == "Save")
                {
                    Image img = null;
                    img = this.canvas_fan.FindName("Btn_Save") as Image;
                    this.SetUIBtnStatus(img, 4, 2);
                }
                else if (temp == "Load")
                {
                    Image img = null;
                    img = this.canvas_fan.FindName("Btn_Load") as Image;
                    this.SetUIBtnStatus(img, 4, 2);
                }
                else if (temp == "Default")
                {
                    Image img = null;
                    img = this.canvas_fan.FindName("Btn_Default") as Image;
                    this.SetUIBtnStatus(img, 4, 2);
                }
                else if (temp == "Apply")
                {
                    // Apply shows its pressed image only while bPressStatus is true; otherwise
                    // pressing it leaves the image as it is. The same check guards Apply on enter
                    // and on leave.
                    if (bPressStatus)
                    {
                        Image img = null;
                        img = this.canvas_fan.FindName("Btn_Apply") as Image;
                        this.SetUIBtnStatus(img, 4, 2);
                    }
                }
            }
            else if (obj_Image.Tag as string == "Close")
            {
                // Button kind 0 resolves to the close images under the Information folder, and
                // kind 6 resolves to the autofan images under CPUFan.
                this.SetUIBtnStatus(sender, 0, 2);
            }
            else if (obj_Image.Tag as string == "AutoFan")
            {
                this.SetUIBtnStatus(sender, 6, 2);
            }
         }
        
        /// <summary>
        /// On hover, each sysfan label lights its matching I_sysfan image with kind 1 and status 1,
        /// giving "button_over.png" under Advanced. Mode and action labels look up their Image by
        /// name in canvas_fan and switch it to the over state.
        /// </summary>
        private void UIBtn_MouseEnter(object sender, MouseEventArgs e)
        {
            Image obj_Image = sender as Image;
            Label obj_Label = sender as Label;
            if (obj_Label != null)
            {
                string temp = obj_Label.Tag as string;

                if (temp == "sysfan1")
                    SetUIBtnStatus(I_sysfan1, 1, 1);
                else if (temp == "sysfan2")
                    SetUIBtnStatus(I_sysfan2, 1, 1);
                else if (temp == "sysfan3")
                    SetUIBtnStatus(I_sysfan3, 1, 1);
                else if (temp == "sysfan4")
                    SetUIBtnStatus(I_sysfan4, 1, 1);
                else if (temp == "sysfan5")
                    SetUIBtnStatus(I_sysfan5, 1, 1);
                else if (temp == "SmartMode")
                {
                    Image img = null;
                    img = this.canvas_fan.FindName("Image_Fan_SmartMode") as Image;
                    this.SetUIBtnStatus(img, 2, 1);
                }
                else if (temp == "ManualMode")
                {
                    Image img = null;
                    img = this.canvas_fan.FindName("Image_Fan_ManualMode") as Image;
                    this.SetUIBtnStatus(img, 3, 1);
                }
                else if (temp == "Save")
                {
                    Image img = null;
                    img = this.canvas_fan.FindName("Btn_Save") as Image;
                    this.SetUIBtnStatus(img, 4, 1);
                }
                else if (temp == "Load")
                {
                    Image img = null;
                    img = this.canvas_fan.FindName("Btn_Load") as Image;
                    this.SetUIBtnStatus(img, 4, 1);
                }
                else if (temp == "Default")
                {
                    Image img = null;
                    img = this.canvas_fan.FindName("Btn_Default") as Image;
                    this.SetUIBtnStatus(img, 4, 1);
                }
                else if (temp == "Apply")
                {
                    if (bPressStatus)
                    {
                        Image img = null;
                        img = this.canvas_fan.FindName("Btn_Apply") as Image;
                        this.SetUIBtnStatus(img, 4, 1);
                    }
                }
            }
            else if (obj_Image.Tag as string == "Close")
            {
                this.SetUIBtnStatus(sender, 0, 1);
            }
            else if (obj_Image.Tag as string == "AutoFan")
            {
                this.SetUIBtnStatus(sender, 6, 1);
            }
        }

        private void UIBtn_MouseLeave(object sender, MouseEventArgs e)
        {
            Image obj_Image = sender as Image;
            Label obj_Label = sender as Label;
            if (obj_Label != null)
            {
                string temp = obj_Label.Tag as string;

                // Leaving any sysfan label redraws the tabs from defaultSystemFan rather than from
                // the label that was left. The tab chosen on the last press therefore stays
                // highlighted, and a hovered but unselected tab returns to normal.
                if (temp == "sysfan1")
                    ChangeSystemFanTagButton(defaultSystemFan, true);
                else if (temp == "sysfan2")
                    ChangeSystemFanTagButton(defaultSystemFan, true);
                else if (temp == "sysfan3")
                    ChangeSystemFanTagButton(defaultSystemFan, true);
                else if (temp == "sysfan4")
                    ChangeSystemFanTagButton(defaultSystemFan, true);
                else if (temp == "sysfan5")
                    ChangeSystemFanTagButton(defaultSystemFan, true);
                else
                    if (temp == "SmartMode")
                {
                    Image img = null;
                    Label lbl = null;
                    // The leave images depend on bSmart_ManualMode, not on which label was left.
                    // When it is false, Smart shows pressed, Manual shows default, and the
                    // background becomes Smart Fan_bg. When it is true, the two swap and Manual
                    // Fan_bg is loaded, so hovering never leaves the active mode looking
                    // unselected.
                    if (!bSmart_ManualMode)
                    {
                        img = this.canvas_fan.FindName("Image_Fan_SmartMode") as Image;
                        this.SetUIBtnStatus(img, 2, 2);
                        img = this.canvas_fan.FindName("Image_Fan_ManualMode") as Image;
                        this.SetUIBtnStatus(img, 3, 0);
                        lbl = this.canvas_fan.FindName("Image_Fan_SmartMode_Label") as Label;
                        lbl = this.canvas_fan.FindName("Image_Fan_ManualMode_Label") as Label;
                        // The background path is built like the button images: the packed
                        // application root, then sPath, then the Advanced folder.
                        this.Image_bg.Source = new BitmapImage(new Uri(@"Pack://application:,,," + sPath + "Advanced\\Smart Fan_bg.png"));
                    }
                    else
                    {
                        img = this.canvas_fan.FindName("Image_Fan_SmartMode") as Image;
                        this.SetUIBtnStatus(img, 2, 0);
                        img = this.canvas_fan.FindName("Image_Fan_ManualMode") as Image;
                        this.SetUIBtnStatus(img, 3, 2);
                        lbl = this.canvas_fan.FindName("Image_Fan_SmartMode_Label") as Label;
                        lbl = this.canvas_fan.FindName("Image_Fan_ManualMode_Label") as Label;
                        this.Image_bg.Source = new BitmapImage(new Uri(@"Pack://application:,,," + sPath + "Advanced\\Manual Fan_bg.png"));
                    }
                   
                }
                else if (temp == "ManualMode")
                {
                    // Leaving ManualMode restores the same pair of mode images as leaving
                    // SmartMode, but it does not reload the background image.
                    Image img = null;
                    Label lbl = null;
                    if (!bSmart_ManualMode)
                    {
                        img = this.canvas_fan.FindName("Image_Fan_SmartMode") as Image;
                        this.SetUIBtnStatus(img, 2, 2);
                        img = this.canvas_fan.FindName("Image_Fan_ManualMode") as Image;
                        this.SetUIBtnStatus(img, 3, 0);
                        lbl = this.canvas_fan.FindName("Image_Fan_SmartMode_Label") as Label;
                        lbl = this.canvas_fan.FindName("Image_Fan_ManualMode_Label") as Label;
                    }
                    else
                    {
                        img = this.canvas_fan.FindName("Image_Fan_SmartMode") as Image;
                        this.SetUIBtnStatus(img, 2, 0);
                        img = this.canvas_fan.FindName("Image_Fan_ManualMode") as Image;
                        this.SetUIBtnStatus(img, 3, 2);
                        lbl = this.canvas_fan.FindName("Image_Fan_SmartMode_Label") as Label;
                        lbl = this.canvas_fan.FindName("Image_Fan_ManualMode_Label") as Label;
                    }
                }
                else if (temp == "Save")
                {
                    // Save, Load and Default all use kind 4, whose file name comes from
                    // sApplyButton, so they reset to the same default image set under MainPageBtn.
                    Image img = null;
                    img = this.canvas_fan.FindName("Btn_Save") as Image;
                    this.SetUIBtnStatus(img, 4, 0);
                }
                else if (temp == "Load")
                {
                    Image img = null;
                    img = this.canvas_fan.FindName("Btn_Load") as Image;
                    this.SetUIBtnStatus(img, 4, 0);
                }
                else if (temp == "Default")
                {
                    Image img = null;
                    img = this.canvas_fan.FindName("Btn_Default") as Image;
                    this.SetUIBtnStatus(img, 4, 0);
                }
                else if (temp == "Apply")
                {
                    if (bPressStatus)
                    {
                        Image img = null;
                        img = this.canvas_fan.FindName("Btn_Apply") as Image;
                        this.SetUIBtnStatus(img, 4, 0);
                    }
                }
            }
            else if (obj_Image.Tag as string == "Close")
            {
                // Status 0 returns Close and AutoFan to their default images when the pointer
                // leaves them.
                this.SetUIBtnStatus(sender, 0, 0);
            }
            else if (obj_Image.Tag as string == "AutoFan")
            {
                this.SetUIBtnStatus(sender, 6, 0);
            }
        }
        /// <summary>
        /// Entering the smart fan area commits any curve that was moved. For each fan whose
        /// SmartNFanMove flag is set, the curve is sent to the board for that fan's ID,
        /// SaveFanNValue is called, and the flag is cleared so the same curve is not sent again on
        /// the next enter. Fans are checked in order 1 to 5, and several can be committed in one
        /// pass.
        /// </summary>
        private void SmartFan_MouseEnter(object sender, MouseEventArgs e)
        {
              if (Smart1FanMove == true)
            {
                // SetSmartFanControl runs before the save call because it refreshes the Fan1 speed
                // and temperature fields first.
                SetSmartFanControl(sSmartFanControl_sys1, 0x37);

                SaveFan1Value();
                Smart1FanMove = false;
            }
              if (Smart2FanMove == true)
            {
                SetSmartFanControl(sSmartFanControl_sys2, 0x38);

                SaveFan2Value();
                Smart2FanMove = false;
            }
              if (Smart3FanMove == true)
              {
                  SetSmartFanControl(sSmartFanControl_sys3, 0x39);

                  SaveFan3Value();
                  Smart3FanMove = false;
              }
              if (Smart4FanMove == true)
              {
                  SetSmartFanControl(sSmartFanControl_sys4, 0x3A);

                  SaveFan4Value();
                  Smart4FanMove = false;
              }

              if (Smart5FanMove == true)
              {
                  SetSmartFanControl(sSmartFanControl_sys5, 0x3B);

                  SaveFan5Value();
                  Smart5FanMove = false;
              }

        }
        #endregion

        #region SetUIStatus
        /// <summary>
        /// Builds the URI from sPath + folder + "\" + name + "_" + state + ".png" and assigns it to
        /// the image. For example, kind 3 with status 1 gives sPath +
        /// "Advanced\Manualbutton_over.png", and kind 0 with status 2 gives sPath +
        /// "Information\close_down.png". A kind other than 0–4 or 6 leaves the name empty, and a
        /// status outside 0–3 leaves the state empty, producing names such as "_default.png" or
        /// "close_.png".
        /// </summary>
        private void SetUIBtnStatus(object sender, Int32 iButton, Int32 iStatus)
        {
            String sButton = "";
            String sStatus = "";

            String path = "Information";
            String fileFormat = ".png";
            // sender must be an Image: statuses 0–3 set IsEnabled on it and Source is set in every
            // case, so a null or non-Image sender throws.
            Image obj_Image = sender as Image;

            switch (iButton)
            {
                case 0:
                    sButton = "close";
                    break;
                case 1:
                    sButton = "button";
                    path = "Advanced";
                    break;
                case 2:
                    sButton = "Smartbutton";
                    path = "Advanced";
                    break;
                case 3:
                    sButton = "Manualbutton";
                    path = "Advanced";
                    break;
                case 4:
                    sButton = sApplyButton;
                    path = "MainPageBtn";
                    fileFormat = ".png";
                    break;
                case 6:
                    sButton = "autofan";
                    path = "CPUFan";
                    fileFormat = ".png";
                    break;
                default:
                    break;
            }

            // Each known status sets IsEnabled to true, and an unknown status leaves IsEnabled
            // unchanged.
            switch (iStatus)
            {
                case 0:
                    sStatus = "default";
                    obj_Image.IsEnabled = true;
                    break;
                case 1:
                    sStatus = "over";
                    obj_Image.IsEnabled = true;
                    break;
                case 2:
                    sStatus = "down";
                    obj_Image.IsEnabled = true;
                    break;
                case 3:
                    sStatus = "disable";
                    obj_Image.IsEnabled = true;
                    break;
                default:
                    break;
            }
            ImageSource btnSrc = new BitmapImage(new Uri(@"Pack://application:,,," + sPath + path + "\\" + sButton + "_" + sStatus + fileFormat));
            obj_Image.Source = btnSrc;
        }
        #endregion
        #region SmartFanControl

        /// <summary>
        /// Reads the current curve points from the given control on the "SYS" percentage scale,
        /// writes them to the board through sMB for fan ID FanContol, and then caches them in that
        /// fan's fields. With the 4-point flag set, the inner points are read as well. They are
        /// passed as outer min speed, inner min, inner max, outer max, followed by the degrees in
        /// the same order: low, inner low, inner high, high.
        /// </summary>
        private void SetSmartFanControl(SmartFanControl sSmartFanControl, int FanContol)
        {
            int MinSpeed = 0;
            int MinSpeed_2 = 0;
            int MaxSpeed = 0;
            int MaxSpeed_2 = 0;
            int LowDegree = 0;
            int LowDegree_2 = 0;
            int HighDegree_2 = 0;
            int HighDegree = 0;

            #region Degree
            LowDegree = sSmartFanControl.GetCurrentMinDegree();
            MinSpeed = sSmartFanControl.GetCurrentMinPercentage("SYS");
            HighDegree = sSmartFanControl.GetCurrentMaxDegree();
            MaxSpeed = sSmartFanControl.GetCurrentMaxPercentage("SYS");

            if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points)
            {
                LowDegree_2 = sSmartFanControl.GetCurrentMin_2Degree();
                MinSpeed_2 = sSmartFanControl.GetCurrentMin_2Percentage("SYS");
                HighDegree_2 = sSmartFanControl.GetCurrentMax_2Degree();
                MaxSpeed_2 = sSmartFanControl.GetCurrentMax_2Percentage("SYS");
                this.sMB.setFanTempControl2(FanContol, MinSpeed, MinSpeed_2, MaxSpeed_2, MaxSpeed, LowDegree, LowDegree_2, HighDegree_2, HighDegree, false);
            }
            else
            {
                this.sMB.setFanTempControl(FanContol, MinSpeed, MaxSpeed, LowDegree, HighDegree, false);
            }

            // Caching is keyed on the same ID the board call used: 0x37 fills the Fan1 fields, and
            // so on up to 0x3B for Fan5. An ID outside that range is still written to the board
            // but updates no cached field. For 0x3A and 0x3B only the two outer points are cached,
            // even when the 4-point flag is set.
            if (FanContol == 0x37)
            {
                Fan1MinSpeedValue = MinSpeed;
                Fan1MaxSpeedValue = MaxSpeed;
                Fan1LowTempValue = LowDegree;
                Fan1HighTempValue = HighDegree;
                if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points)
                {
                    Fan1sMinSpeedValue = MinSpeed_2;
                    Fan1sMaxSpeedValue = MaxSpeed_2;
                    Fan1sLowTempValue = LowDegree_2;
                    Fan1sHighTempValue = HighDegree_2;
                }
            }
            if (FanContol == 0x38)
            {
                Fan2MinSpeedValue = MinSpeed;
                Fan2MaxSpeedValue = MaxSpeed;
                Fan2LowTempValue = LowDegree;
                Fan2HighTempValue = HighDegree;
                if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points)
                {
                    Fan2sMinSpeedValue = MinSpeed_2;
                    Fan2sMaxSpeedValue = MaxSpeed_2;
                    Fan2sLowTempValue = LowDegree_2;
                    Fan2sHighTempValue = HighDegree_2;
                }
            }

            if (FanContol == 0x39)
            {
                Fan3MinSpeedValue = MinSpeed;
                Fan3MaxSpeedValue = MaxSpeed;
                Fan3LowTempValue = LowDegree;
                Fan3HighTempValue = HighDegree;

                if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points)
                {
                    Fan3sMinSpeedValue = MinSpeed_2;
                    Fan3sMaxSpeedValue = MaxSpeed_2;
                    Fan3sLowTempValue = LowDegree_2;
                    Fan3sHighTempValue = HighDegree_2;
                }
            }

            if (FanContol == 0x3A)
            {
                Fan4MinSpeedValue = MinSpeed;
                Fan4MaxSpeedValue = MaxSpeed;
                Fan4LowTempValue = LowDegree;
                Fan4HighTempValue = HighDegree;
            }

            if (FanContol == 0x3B)
            {
                Fan5MinSpeedValue = MinSpeed;
                Fan5MaxSpeedValue = MaxSpeed;
                Fan5LowTempValue = LowDegree;
                Fan5HighTempValue = HighDegree;
            }
            #endregion
        }
        #endregion
        #region window action
        private void MainWindow_SourceInitialized(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Window message hook that hands WM_POWERBROADCAST to PowerBroadcast. It returns
        /// IntPtr.Zero and never sets handled, so every message, power messages included, still
        /// reaches the window's normal processing.
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, Int32 msg, IntPtr wParam, IntPtr lParam, ref Boolean handled)
        {
            if (msg == WM_POWERBROADCAST)
            {
                PowerBroadcast(wParam, lParam);
            }
            return IntPtr.Zero;
        }

        public void PowerBroadcast(IntPtr wParam, IntPtr lParam)
        {
        }
        #endregion
        #region FanSetting

        /// <summary>
        /// Stopping both timers when the window closes keeps their tick handlers from running after
        /// the window is gone.
        /// </summary>
        private void Ad_Fan_Closed(object sender, EventArgs e)
        {
            DT_ShowFanSpeed.Stop();
            DT_AutoFanStart.Stop();
        }

        /// <summary>
        /// Lets the user drag the window by pressing the left button wherever this handler is
        /// attached. DragMove requires the left button to be down, which holds inside this handler.
        /// </summary>
        private void main_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            this.DragMove();
        }
        /// <summary>
        /// Reports whether the client is installed, trying two sources in order. First it checks
        /// the UninstallString value under the HFRS_is1 uninstall key, which counts only if it
        /// names an existing file. If that fails, it checks for the client executable under Program
        /// Files, and it returns false when neither is found.
        /// </summary>
        private Boolean Share_TrendMicroSafeSync_IsInstall()
        {
            Boolean bValue = false;
            String sHrfsClient_File = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\Trend Micro SafeSync\\HrfsClient.exe";

            RegistryKey key = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\HFRS_is1");
            string keyString = "";

            if (key != null)
            {
                if (key.GetValue("UninstallString") != null)
                {
                    keyString = key.GetValue("UninstallString").ToString();
                    if (keyString != null)
                    {
                        if (File.Exists(keyString))
                        {
                            bValue = true;
                            return bValue;
                        }
                    }
                }
            }

            // A 32-bit process on 64-bit Windows gets the "Program Files (x86)" folder from
            // GetFolderPath, so the path is rewritten to the 64-bit Program Files folder. In a
            // 64-bit process the string has no match and is left as it is.
            if (Environment.Is64BitOperatingSystem)
                sHrfsClient_File = sHrfsClient_File.Replace("Program Files (x86)", "Program Files");

            if (File.Exists(sHrfsClient_File))
            {
                bValue = true;
            }

            return bValue;
        }
        /// <summary>
        /// Returns true only when the Login value exists under the current user's key and is not an
        /// empty string; a missing key or value gives false.
        /// </summary>
        private Boolean Share_TrendMicroSafeSync_IsLogin()
        {
            Boolean bValue = false;
            RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\Humyo\\RFRA\\CurrentUser");
            String keyString = null;

            if (key != null)
            {
                if (key.GetValue("Login") != null)
                {
                    keyString = key.GetValue("Login").ToString();
                    if (keyString != null && keyString != "")
                        bValue = true;
                }
            }
            return bValue;
        }

        /// <summary>
        /// Returns the sessionStatus value from the current user's registry as text, or an empty
        /// string when the key or value is missing. Being static, it needs no window instance.
        /// </summary>
        public static String Get_sessionStatus()
        {
            String sValue ="";
            RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\Humyo\\RFRA");

            if (key != null)
            {
                if (key.GetValue("sessionStatus") != null)
                    sValue = key.GetValue("sessionStatus").ToString();
            }
            return sValue;
        }
        /// <summary>
        /// Decides a fan's mode for IDs 0x37 to 0x3B. A saved mode from LoadNFanMode takes priority
        /// and gives true when it is 0. When it returns -1 nothing is saved, so the board is asked
        /// instead, giving true when GetFanMode returns false. An ID outside the range returns
        /// true; for example, a saved mode of 1 for 0x38 gives false without reading the board.
        /// </summary>
        public bool getFanMode(int iFan)
        {
            bool bMode = true;
            switch (iFan)
            {
                case 0x37:
                    // When a mode is saved, LoadNFanMode is called a second time for the
                    // comparison, so the saved value is read twice.
                    if (Load1FanMode() == -1)
                        bMode =  (!this.sMB.GetFanMode(0x37));
                    else
                        bMode = (Load1FanMode() == 0);
                    break;
                case 0x38:
                    if (Load2FanMode() == -1)
                        bMode =  (!this.sMB.GetFanMode(0x38));
                    else
                        bMode =(Load2FanMode() == 0);
                    break;
                case 0x39:
                    if (Load3FanMode() == -1)
                        bMode = (!this.sMB.GetFanMode(0x39));
                    else
                        bMode = (Load3FanMode() == 0);
                    break;
                case 0x3A:
                    if (Load4FanMode() == -1)
                        bMode = (!this.sMB.GetFanMode(0x3A));
                    else
                        bMode =(Load4FanMode() == 0);
                    break;
                case 0x3B:
                    if (Load5FanMode() == -1)
                        bMode=(!this.sMB.GetFanMode(0x3B));
                    else
                        bMode =(Load5FanMode() == 0);
                    break;
            }
            return bMode;
        }
        #endregion
        #endregion
    }
}
