/*
 * A custom dialog window draws a fixed-layout message box onto a XAML canvas and reports which
 * button closed it. The constructor chooses the buttons from a numeric style and lays them out at
 * fixed canvas coordinates. Each button is a background image with a tagged label drawn over it,
 * and the shared mouse handlers find the image by its registered name to swap its state picture.
 * Clicking a label stores a code that callers read through ReturnValue after the window closes.
 * Some clicks also start a setup program from an optical drive, open a web address or write to a
 * config file.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using CommandCenter.Class;

namespace CommandCenter
{
    /// <summary>
    /// MessageBox.xaml 的互動邏輯
    /// </summary>
    public partial class MessageBoxDlg : Window
    {
        /// <summary>
        /// Code read back by ReturnValue: it stays 0 when the window is closed with the close
        /// image, becomes 1 for OK, Reboot and the single OK button, and 2 for Cancel.
        /// </summary>
        int returnvalue = 0;
        string sMSG = "";
        /// <summary>
        /// Selects the layout: up to 2 gives two buttons, 4 gives Reboot, 5 and up give a single OK
        /// button, and 6 also adds a checkbox and moves the text up.
        /// </summary>
        int style = 0;
        /// <summary>
        /// Resource folder prefix that is appended directly after the pack authority, so it must
        /// start with a slash and end with a separator; the constructor overwrites it and the
        /// default only applies until then.
        /// </summary>
        string sPath = @"/Image\";
        string sExtension_Path = @".jpg";

        /// <summary>
        /// Kept as a field so that SetString can replace the message after the constructor has
        /// built the layout.
        /// </summary>
        TextBlock textblock_text = null;

        /// <summary>
        /// The caller must pass the resource prefix and image extension. The extension is stored
        /// but no image path shown here uses it; every file name is written out with its own
        /// extension.
        /// </summary>
        public MessageBoxDlg(string _sMSG, string _sPath, string _sExtension_Path, int _style = 0)
        {
            sMSG = _sMSG;

            style = _style;

            sPath = _sPath;
            sExtension_Path = _sExtension_Path;

            // Must run before the lines below, because Image_bg, Image_close and canvas_messagebox
            // come from the XAML and are null until the component is initialized.
            this.InitializeComponent();

            Image_bg.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"MessageBox\Messagebox_bg.png"));
            // Pressing the left button on the background starts a window drag through
            // main_MouseLeftButtonDown.
            Image_bg.MouseLeftButtonDown += new MouseButtonEventHandler(main_MouseLeftButtonDown);
         
            // Only styles 1 and 2 get a working close image; for the other styles Image_close
            // keeps whatever the XAML gives it and has no handlers.
            if (style > 0 && style < 3)
            {
                Image_close.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Information\close_default.png"));
                // The Tag is what the shared handlers test to tell the close image apart from the
                // labels, which are Labels rather than Images.
                Image_close.Tag = "Close";
                Image_close.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
                Image_close.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
                Image_close.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
                Image_close.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            }

            Label label_title = new Label();
            label_title.Height = 28;
            label_title.Width = 180;
            label_title.FontSize = 18;

            label_title.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            label_title.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
            label_title.Content = "PELRAVEL Command Center";
            label_title.Foreground = Brushes.White;
            label_title.FontFamily = new System.Windows.Media.FontFamily("Calibri");
            Canvas.SetLeft(label_title, 14);
            Canvas.SetTop(label_title, 5);

            canvas_messagebox.Children.Add(label_title);

            // The message goes into a wrapping TextBlock inside a fixed 90-high label, so long
            // text wraps within the label width instead of widening the window.
            textblock_text = new TextBlock();
            textblock_text.FontSize = 14;
            textblock_text.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            textblock_text.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            textblock_text.Text = sMSG;
            textblock_text.TextWrapping = TextWrapping.Wrap;
            textblock_text.Foreground = Brushes.White;
            textblock_text.FontFamily = new System.Windows.Media.FontFamily("Calibri");

            Label label_text = new Label();
            // Style 6 narrows the message area and lifts it from 46 to 30, which makes room for
            // the checkbox row at top 120–126.
            label_text.Width = (style == 6) ? 250: 268;
            label_text.Height = 90;

            label_text.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            label_text.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            label_text.Content = textblock_text;
            Canvas.SetLeft(label_text, 31);
            Canvas.SetTop(label_text, (style == 6) ? 30: 46);
            canvas_messagebox.Children.Add(label_text);

            // Any style below 3, negatives included, gets the left button, and the label text
            // depends on the style: 0 gives "OK", 1 gives "Local" and 2 gives "CDRom".
            if (style < 3)
            {
                Image Image_OK = new Image();
                Image_OK.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"MainPageBtn\apply-save-load_default.png"));
                Image_OK.Name = "Btn_OK";
                // Registering the name in the window's name scope is what lets the mouse handlers
                // find this image later with FindName("Btn_OK"). The style < 3 block and the style
                // >= 5 block never both run, so "Btn_OK" is registered only once.
                RegisterName(Image_OK.Name, Image_OK);
                Image_OK.Width = 88;
                Image_OK.Height = 20;
                canvas_messagebox.Children.Add(Image_OK);
                Panel.SetZIndex(Image_OK, 10);
                Canvas.SetLeft(Image_OK, 66);
                Canvas.SetTop(Image_OK, 139);


                // The label lies over the image and is added after it at the same ZIndex, so it
                // draws on top. The label receives the mouse, and the handlers then restyle the
                // image below by name.
                Label label_OK = new Label();
                label_OK.Tag = "OK";
                label_OK.Content = ((style == 0) ? "OK" : ((style == 1) ? "Local" : "CDRom"));
                label_OK.Name = "OK";
                RegisterName(label_OK.Name, label_OK);
                label_OK.Width = 88;
                label_OK.Height = 26;
                label_OK.FontSize = 14;
                label_OK.VerticalContentAlignment = System.Windows.VerticalAlignment.Top;
                label_OK.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                label_OK.FontFamily = new System.Windows.Media.FontFamily("Calibri");
                label_OK.Foreground = Brushes.White;
                canvas_messagebox.Children.Add(label_OK);
                Panel.SetZIndex(label_OK, 10);
                Canvas.SetLeft(label_OK, 66);
                // The label is 26 high at top 135 and the image is 20 high at top 139. This keeps
                // the image inside the label's area, so the text sits over it.
                Canvas.SetTop(label_OK, 135);

                // Only the label gets mouse handlers; the image underneath has none and no Tag, so
                // it changes only through SetUIBtnStatus.
                label_OK.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
                label_OK.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
                label_OK.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
                label_OK.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            }

            // Right-hand button for styles below 3, with the text chosen as "Cancel", "cloud" or
            // "Network" for styles 0, 1 and 2. Its image keeps the local name Image_Apply but is
            // registered as "Btn_Cancel", and that name is the one the handlers look up.
            if (style < 3)
            {
                Image Image_Apply = new Image();
                Image_Apply.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"MainPageBtn\apply-save-load_default.png"));
                Image_Apply.Name = "Btn_Cancel";
                RegisterName(Image_Apply.Name, Image_Apply);
                Image_Apply.Width = 88;
                Image_Apply.Height = 20;
                canvas_messagebox.Children.Add(Image_Apply);
                Panel.SetZIndex(Image_Apply, 10);
                Canvas.SetLeft(Image_Apply, 167);
                Canvas.SetTop(Image_Apply, 139);


                Label label_Cancel = new Label();
                label_Cancel.Tag = "Cancel";
                label_Cancel.Content = ((style == 0) ? "Cancel" : ((style == 1) ? "cloud" : "Network"));
                label_Cancel.Name = "Cancel";
                RegisterName(label_Cancel.Name, label_Cancel);
                label_Cancel.Width = 88;
                label_Cancel.Height = 26;
                label_Cancel.FontSize = 14;
                label_Cancel.VerticalContentAlignment = System.Windows.VerticalAlignment.Top;
                label_Cancel.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                label_Cancel.FontFamily = new System.Windows.Media.FontFamily("Calibri");
                label_Cancel.Foreground = Brushes.White;
                canvas_messagebox.Children.Add(label_Cancel);
                Panel.SetZIndex(label_Cancel, 10);
                Canvas.SetLeft(label_Cancel, 167);
                Canvas.SetTop(label_Cancel, 135);

                label_Cancel.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
                label_Cancel.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
                label_Cancel.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
                label_Cancel.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            }

            // Style 4 shows a single centred Reboot button at left 126. Its image is registered as
            // "Reboot" and its label as "Label_Reboot", so the two names stay distinct.
            if (style == 4)
            {
                Image Image_Reboot = new Image();
                Image_Reboot.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"MainPageBtn\apply-save-load_default.png"));
                Image_Reboot.Name = "Reboot";
                RegisterName(Image_Reboot.Name, Image_Reboot);
                Image_Reboot.Width = 88;
                Image_Reboot.Height = 20;
                canvas_messagebox.Children.Add(Image_Reboot);
                Panel.SetZIndex(Image_Reboot, 10);
                Canvas.SetLeft(Image_Reboot, 126);
                Canvas.SetTop(Image_Reboot, 139);


                Label label_Reboot = new Label();
                label_Reboot.Tag = "Reboot";
                label_Reboot.Content = "Reboot";
                label_Reboot.Name = "Label_Reboot";
                RegisterName(label_Reboot.Name, label_Reboot);
                label_Reboot.Width = 88;
                label_Reboot.Height = 26;
                label_Reboot.FontSize = 14;
                label_Reboot.VerticalContentAlignment = System.Windows.VerticalAlignment.Top;
                label_Reboot.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                label_Reboot.FontFamily = new System.Windows.Media.FontFamily("Calibri");
                label_Reboot.Foreground = Brushes.White;
                canvas_messagebox.Children.Add(label_Reboot);
                Panel.SetZIndex(label_Reboot, 10);
                Canvas.SetLeft(label_Reboot, 126);
                Canvas.SetTop(label_Reboot, 135);

                label_Reboot.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
                label_Reboot.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
                label_Reboot.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
                label_Reboot.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            }

            // Styles 5 and above share one OK button whose label is tagged "RAMDisk_OK". That tag
            // routes clicks to the branch that may write the config entry, not to the two-button
            // OK path.
            if (style >= 5)
            {
                Image Image_Apply = new Image();
                Image_Apply.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"MainPageBtn\apply-save-load_default.png"));
                Image_Apply.Name = "Btn_OK";
                RegisterName(Image_Apply.Name, Image_Apply);
                Image_Apply.Width = 88;
                Image_Apply.Height = 20;
                canvas_messagebox.Children.Add(Image_Apply);
                Panel.SetZIndex(Image_Apply, 10);
                // Style 6 moves the button to the lower right (195, 155) below the checkbox row;
                // other styles centre it at (126, 139).
                Canvas.SetLeft(Image_Apply, (style == 6) ? 195 : 126);
                Canvas.SetTop(Image_Apply, (style == 6) ? 155 : 139);


                Label label_OK = new Label();
                label_OK.Tag = "RAMDisk_OK";
                label_OK.Content = "OK";
                label_OK.Name = "Label_OK";
                RegisterName(label_OK.Name, label_OK);
                label_OK.Width = 88;
                label_OK.Height = 26;
                label_OK.FontSize = 14;
                label_OK.VerticalContentAlignment = System.Windows.VerticalAlignment.Top;
                label_OK.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                label_OK.FontFamily = new System.Windows.Media.FontFamily("Calibri");
                label_OK.Foreground = Brushes.White;
                canvas_messagebox.Children.Add(label_OK);
                Panel.SetZIndex(label_OK, 10);
                Canvas.SetLeft(label_OK, (style == 6) ? 195 : 126);
                // The label sits 4 above the image, as in the other buttons: top 151 for style 6,
                // 135 otherwise.
                Canvas.SetTop(label_OK, ((style == 6) ? 155 : 139) - 4);

                label_OK.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
                label_OK.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
                label_OK.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
                label_OK.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            }

            // Style 6 adds an opt-out checkbox. Its state is kept only in the static
            // App.bCheckAgain, and the OK click reads it from there.
            if (style == 6)
            {
                CheckBox Check_Apply = new CheckBox();
                Check_Apply.Name = "Check_Apply";
                RegisterName(Check_Apply.Name, Check_Apply);
                canvas_messagebox.Children.Add(Check_Apply);
                Panel.SetZIndex(Check_Apply, 10);
                Canvas.SetLeft(Check_Apply, 26);
                Canvas.SetTop(Check_Apply, 126);
                // Both the Checked and Unchecked handlers are needed, so the shared flag follows
                // every toggle and does not keep a stale true after the user unchecks.
                Check_Apply.Checked += new RoutedEventHandler(Btn_Check_Checked);
                Check_Apply.Unchecked += new RoutedEventHandler(Btn_Check_Unchecked);

                Label label_Check = new Label();
                label_Check.Content = "Apply to other similar setting and do not show this\nmessage again.";
                label_Check.Name = "Label_Check";
                RegisterName(label_Check.Name, label_Check);
                label_Check.Width = 260;
                label_Check.Height = 40;
                label_Check.FontSize = 12;
                label_Check.VerticalContentAlignment = System.Windows.VerticalAlignment.Top;
                label_Check.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                label_Check.FontFamily = new System.Windows.Media.FontFamily("Calibri");
                label_Check.Foreground = Brushes.Gray;
                canvas_messagebox.Children.Add(label_Check);
                Panel.SetZIndex(label_Check, 10);
                Canvas.SetLeft(label_Check, 40);
                Canvas.SetTop(label_Check, 120);
            }
        }

        /// <summary>
        /// Can be called at any time after construction, because the constructor always creates
        /// textblock_text.
        /// </summary>
        public void SetString(string svalue)
        {
            textblock_text.Text = svalue;
        }

        /// <summary>
        /// Meaningful after the window has closed, for example after ShowDialog returns: 1 for OK
        /// or Reboot, 2 for Cancel, 0 for the close image.
        /// </summary>
        public int ReturnValue()
        {
            return returnvalue;
        }

        /// <summary>
        /// Reads the applied DPI from the current user's registry and turns it into a scale factor,
        /// for example 120 maps to 125, then 125 / 100 gives 1.25. A value missing under an
        /// existing key gives 1. If the key cannot be opened, the initial 0 is returned.
        /// </summary>
        public double DPIGet()
        {
            double fDpiRatio = 0;
            Microsoft.Win32.RegistryKey pDscRootReg = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(
                "Control Panel\\Desktop\\WindowMetrics", false);
            string sDpi = null;
            if (pDscRootReg != null)
            {
                try
                {
                    // GetValue is called twice, once to test for null and once to read, so any
                    // problem on the second read falls through to the empty catch.
                    if (pDscRootReg.GetValue("AppliedDPI") != null)
                    {
                        sDpi = pDscRootReg.GetValue("AppliedDPI").ToString();

                        // A text that does not parse leaves fDpiRatio at 0, and the division below
                        // then yields 0.
                        double.TryParse(sDpi, out fDpiRatio);
                        // Only the three common DPI values are mapped to their percentage. Any
                        // other number is divided by 100 as it stands, so 192 gives 1.92.
                        if (fDpiRatio == 96)
                            fDpiRatio = 100;
                        else if (fDpiRatio == 120)
                            fDpiRatio = 125;
                        else if (fDpiRatio == 144)
                            fDpiRatio = 150;

                        fDpiRatio = fDpiRatio / 100;
                    }
                    else
                    {
                        fDpiRatio = 1;
                    }
                } catch (Exception) { }
            }
            return fDpiRatio;
        }

        /// <summary>
        /// Gives the primary screen's full bounds in pixels through Windows Forms, taskbar
        /// included, by writing them into the two ref arguments.
        /// </summary>
        public void GetScreenHeight_Width(ref int ScreenHeight, ref int ScreenWidth)
        {

            ScreenHeight = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
            ScreenWidth = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
        }

        /// <summary>
        /// The flag is static on App, so it outlives this dialog and is shared with any other code
        /// that reads it.
        /// </summary>
        private void Btn_Check_Checked(object sender, RoutedEventArgs e)
        {
            App.bCheckAgain = true;
        }

        private void Btn_Check_Unchecked(object sender, RoutedEventArgs e)
        {
            App.bCheckAgain = false;
        }

        #region Btn event
        /// <summary>
        /// The leave, enter, down and up handlers share one dispatch. A Label sender is matched by
        /// Tag to the image registered for that button, and an Image sender is treated as the close
        /// image only if its Tag is "Close".
        /// </summary>
        private void UIBtn_MouseLeave(object sender, MouseEventArgs e)
        {
            Image Btn_Sender = sender as Image;
            Label Label_Sender = sender as Label;
            // Leaving any label returns its image to state 0, the default picture. The
            // "RAMDisk_OK" label maps to the same "Btn_OK" image name as the two-button OK,
            // because only one of them exists in a given style.
            if (Label_Sender != null)
            {
                if (Label_Sender.Tag as string == "OK")
                {
                    Image Btn_OK = null;
                    Btn_OK = canvas_messagebox.FindName("Btn_OK") as Image;
                    SetUIBtnStatus(Btn_OK, 0);
                }
                else if (Label_Sender.Tag as string == "Cancel")
                {
                    Image Btn_Cancel = null;
                    Btn_Cancel = canvas_messagebox.FindName("Btn_Cancel") as Image;
                    SetUIBtnStatus(Btn_Cancel, 0);
                }
                else if (Label_Sender.Tag as string == "Reboot")
                {
                    Image Btn_Reboot = null;
                    Btn_Reboot = canvas_messagebox.FindName("Reboot") as Image;
                    SetUIBtnStatus(Btn_Reboot, 0);
                }
                else if (Label_Sender.Tag as string == "RAMDisk_OK")
                {
                    Image Btn_Reboot = null;
                    Btn_Reboot = canvas_messagebox.FindName("Btn_OK") as Image;
                    SetUIBtnStatus(Btn_Reboot, 0);
                }
            }

            // The close image changes its own Source directly to the Information folder pictures
            // and does not go through SetUIBtnStatus.
            if (Btn_Sender != null)
            {
                if (Btn_Sender.Tag as string == "Close")
                {
                    ImageSource imgs = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Information\close_default.png"));
                    Btn_Sender.Source = imgs;
                }
            }
        }

        /// <summary>
        /// Entering shows state 1, the "over" picture, on the matching image, or close_over.png for
        /// the close image.
        /// </summary>
        private void UIBtn_MouseEnter(object sender, MouseEventArgs e)
        {
            Image Btn_Sender = sender as Image;
            Label Label_Sender = sender as Label;
            if (Label_Sender != null)
            {
                if (Label_Sender.Tag as string == "OK")
                {
                    Image Btn_OK = null;
                    Btn_OK = canvas_messagebox.FindName("Btn_OK") as Image;
                    SetUIBtnStatus(Btn_OK, 1);
                }
                else if (Label_Sender.Tag as string == "Cancel")
                {
                    Image Btn_Cancel = null;
                    Btn_Cancel = canvas_messagebox.FindName("Btn_Cancel") as Image;
                    SetUIBtnStatus(Btn_Cancel, 1);
                }
                else if (Label_Sender.Tag as string == "Reboot")
                {
                    Image Btn_Reboot = null;
                    Btn_Reboot = canvas_messagebox.FindName("Reboot") as Image;
                    SetUIBtnStatus(Btn_Reboot, 1);
                }
                else if (Label_Sender.Tag as string == "RAMDisk_OK")
                {
                    Image Btn_Reboot = null;
                    Btn_Reboot = canvas_messagebox.FindName("Btn_OK") as Image;
                    SetUIBtnStatus(Btn_Reboot, 1);
                }
            }

            if (Btn_Sender != null)
            {
                if (Btn_Sender.Tag as string == "Close")
                {
                    ImageSource imgs = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Information\close_over.png"));
                    Btn_Sender.Source = imgs;                   
                }
            }
        }

        /// <summary>
        /// Pressing shows state 2, the "down" picture. The matching release is handled in
        /// UIBtn_MouseUp, which restores the default and runs the button's action.
        /// </summary>
        private void UIBtn_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Image Btn_Sender = sender as Image;
            Label Label_Sender = sender as Label;
            if (Label_Sender != null)
            {
                if (Label_Sender.Tag as string == "OK")
                {
                    Image Btn_OK = null;
                    Btn_OK = canvas_messagebox.FindName("Btn_OK") as Image;
                    SetUIBtnStatus(Btn_OK, 2);
                }
                else if (Label_Sender.Tag as string == "Cancel")
                {
                    Image Btn_Cancel = null;
                    Btn_Cancel = canvas_messagebox.FindName("Btn_Cancel") as Image;
                    SetUIBtnStatus(Btn_Cancel, 2);
                }
                else if (Label_Sender.Tag as string == "Reboot")
                {
                    Image Btn_Reboot = null;
                    Btn_Reboot = canvas_messagebox.FindName("Reboot") as Image;
                    SetUIBtnStatus(Btn_Reboot, 2);
                }
                else if (Label_Sender.Tag as string == "RAMDisk_OK")
                {
                    Image Btn_Reboot = null;
                    Btn_Reboot = canvas_messagebox.FindName("Btn_OK") as Image;
                    SetUIBtnStatus(Btn_Reboot, 2);
                }
            }

            if (Btn_Sender != null)
            {
                if (Btn_Sender.Tag as string == "Close")
                {
                    ImageSource imgs = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Information\close_down.png"));
                    Btn_Sender.Source = imgs;

                }
            }
        }

        /// <summary>
        /// Does the button's action. It resets the image to default, stores the result code and
        /// closes, except where style 2 first runs an external action.
        /// </summary>
        private void UIBtn_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Image Btn_Sender = sender as Image;
            Label Label_Sender = sender as Label;
            if (Label_Sender != null)
            {
                if (Label_Sender.Tag as string == "OK")
                {
                    Image Btn_OK = null;
                    Btn_OK = canvas_messagebox.FindName("Btn_OK") as Image;
                    SetUIBtnStatus(Btn_OK, 0);

                    returnvalue = 1;

                    // Styles 0 and 1 just close. Style 2 instead searches the drives for the
                    // installer, so the dialog stays open until it is found.
                    if (style < 2)
                        Close();
                    else
                    {
                        bool bCDFind = false;
                        // Checks each ready optical drive for a setup program under a fixed folder
                        // below its root, for example D:\ gives "D:\Utility\SafeSync\setup.exe".
                        // When one is found it starts that program and closes the window.
                        DriveInfo[] s = DriveInfo.GetDrives();
                        foreach (DriveInfo drive in s)
                        {
                            if (drive.DriveType == DriveType.CDRom && drive.IsReady==true)
                            {
                                {
                                    string sSetup = string.Format(@"{0:s}Utility\SafeSync\setup.exe", drive.Name);
                                    if (System.IO.File.Exists(sSetup))
                                    {
                                        System.Diagnostics.Process.Start(sSetup);
                                        bCDFind = true;
                                        Close();
                                    }
                                    else
                                    {
                                        
                                        bCDFind = false;
                                    }
                                }
                            }
                        }

                        // The result is decided by the last ready optical drive checked, and the
                        // prompt to insert the disc is shown over this dialog, which stays open.
                        if (bCDFind == false)
                        {
                            MessageBox.Show("Please Insert PELRAVEL Driver Disc.", "PELRAVEL Command Center");
                        }
                    }
                }
                else if (Label_Sender.Tag as string == "Cancel")
                {
                    Image Btn_Cancel = null;
                    Btn_Cancel = canvas_messagebox.FindName("Btn_Cancel") as Image;
                    SetUIBtnStatus(Btn_Cancel, 0);

                    // Cancel returns 2. In style 2 it hands a fixed web address to Process.Start,
                    // which lets the shell open it, and then closes.
                    returnvalue = 2;

                    if (style < 2)
                        Close();
                    else
                    {
                        System.Diagnostics.Process.Start("http://liveupdate.example/autobios/DVD/UTILITY/OTHER/SafeSync/SUtility.exe");
                        Close();
                    }
                }
                else if (Label_Sender.Tag as string == "Reboot")
                {
                    Image Btn_Reboot = null;
                    Btn_Reboot = canvas_messagebox.FindName("Reboot") as Image;
                    SetUIBtnStatus(Btn_Reboot, 0);
                    // Reboot only reports 1 and closes; any restart is left to the caller that
                    // reads ReturnValue.
                    returnvalue = 1;

                    Close();

                }
                else if (Label_Sender.Tag as string == "RAMDisk_OK")
                {
                    Image Btn_OK = null;
                    Btn_OK = canvas_messagebox.FindName("Btn_OK") as Image;
                    SetUIBtnStatus(Btn_OK, 0);

                    returnvalue = 1;

                    // Only style 6 with the checkbox ticked writes the "on" value for key "REQ" in
                    // section "Again" of a fixed config file. Other styles and an unticked box
                    // just close with 1.
                    if (style == 6)
                    {
                        if (App.bCheckAgain == true)
                        {
                            Class_INI myini = null;
                            myini = new Class_INI(@"C:\PELRAVEL\Command Center\MSICTL.cfg");
                            myini.IniWriteValue("Again", "REQ", "on");
                        }
                    }

                    Close();
                }
            }

            if (Btn_Sender != null)
            {
                // The close image restores its default picture and closes without touching
                // returnvalue, so the caller gets 0 unless a label was clicked before.
                if (Btn_Sender.Tag as string == "Close")
                {
                    ImageSource imgs = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Information\close_default.png"));
                    Btn_Sender.Source = imgs;                    
                    Close();
                }
            }
        }

        /// <summary>
        /// Swaps a button image to its state picture. Status 0–3 picks the suffix "default",
        /// "over", "down" or "disable" for MainPageBtn\apply-save-load_&lt;suffix&gt;.png. For
        /// example, 1 gives apply-save-load_over.png, while any other number leaves the suffix
        /// empty.
        /// </summary>
        private void SetUIBtnStatus(object sender, int iStatus)
        {
            string sStatus = "";
            string sImagebg = ".png";

            Image Btn_Sender = sender as Image;

            switch (iStatus)
            {
                case 0:
                    sStatus = "default";
                    Btn_Sender.IsEnabled = true;
                    break;
                case 1:
                    sStatus = "over";
                    Btn_Sender.IsEnabled = true;
                    break;
                case 2:
                    sStatus = "down";
                    Btn_Sender.IsEnabled = true;
                    break;
                case 3:
                    sStatus = "disable";
                    Btn_Sender.IsEnabled = true;
                    break;
            }

            String Bitmap = "Pack://application:,,," + sPath + @"MainPageBtn\apply-save-load_" + sStatus + sImagebg;
            ImageSource imgs = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"MainPageBtn\apply-save-load_" + sStatus + sImagebg));
            Btn_Sender.Source = imgs;
        }
        #endregion

        /// <summary>
        /// Forwards the event to the window's base handler, then drags the borderless window.
        /// DragMove requires the left button to be down, which holds here because this handler is
        /// only attached to MouseLeftButtonDown.
        /// </summary>
        private void main_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            this.DragMove();
        }
    }
}
