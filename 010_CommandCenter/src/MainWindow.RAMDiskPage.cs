/*
 * Builds the RAMDisk settings page by placing controls at fixed coordinates on canvas_RAMDisk and
 * wiring them to shared handlers and background workers. Whether the RAMDisk is on is read first
 * from a stored registry value into bPressStatus[42]; that flag decides how the enable tick is
 * drawn, which items Set_RAMDisk_ItemStatus turns on, and whether Initialize_RAMDiskInformation
 * runs. The method works in a set order: it creates every control, then applies the saved state,
 * then attaches the change handlers, then creates the workers. Every clickable element gets a Tag
 * string and the same four UIBtnLabel_* mouse handlers.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Imaging;
using System.Windows.Interop;
using System.Windows.Threading;
using System.IO.Ports;
using System.ServiceProcess;
using System.ComponentModel;
using System.Windows.Markup;
using System.Management;
using System.Data.OleDb;
using Microsoft.Win32;
using System.Security.Principal;
namespace CommandCenter
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Can run only once per window: it adds the same field controls to the canvas and calls
        /// RegisterName with fixed names, so a second call would add children that already have a
        /// parent and register names that already exist.
        /// </summary>
        private void BuildPage_RAMDisk()
        {
            // Slot 42 of bPressStatus holds the RAMDisk on/off state for this page. Later steps
            // branch on it: the enable tick's image and Name, Set_RAMDisk_ItemStatus, and whether
            // saved settings are loaded.
            this.bPressStatus[42] = this.ramdrive.getCommandCenterRegistryKeyValue("RAMDiskStatus");
            // The install check only changes how the size list is filled: with real memory steps
            // when installed, or a single "256" entry when not.
            bool ramDiskInstalled = ramdrive.Check_RAMDiskInstall();
            // The canvas is 468 by 398. A 48-high title band sits at the top, and the background
            // image starts at y = 48; 48 + 349 = 397, so the image ends inside the canvas.
            this.canvas_RAMDisk.Width = 468.0;
            this.canvas_RAMDisk.Height = 398.0;
            Image image = new Image();
            image.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + ("RAMDisk\\RAMDsik_bg.png")));
            // LowQuality scaling makes WPF use a faster resampling method when it stretches the
            // background to 465 by 349.
            RenderOptions.SetBitmapScalingMode(image, BitmapScalingMode.LowQuality);
            image.Width = 465.0;
            image.Height = 349.0;
            Canvas.SetLeft(image, 0.0);
            Canvas.SetTop(image, 48.0);
            canvas_RAMDisk.Children.Add(image);
            Label label = new Label();
            label.Width = 468.0;
            label.Height = 48.0;
            label.FontSize = 16.0;
            label.VerticalContentAlignment = VerticalAlignment.Center;
            label.HorizontalContentAlignment = HorizontalAlignment.Center;
            label.Content = "RAMDisk";
            label.Foreground = new SolidColorBrush(MOTHERBOARD_VARIABLE.Label_title_color);
            Canvas.SetLeft(label, 0.0);
            Canvas.SetTop(label, 0.0);
            canvas_RAMDisk.Children.Add(label);
            Btn_RamDisk_enable.Tag = "Btn_RamDisk_enable";
            // The enable tick's on/off state is kept in its Name. It is "Disable" when the RAMDisk
            // is on, so the next click turns it off, and "Enable" when it is off. The caption text
            // below always reads "Enable".
            Btn_RamDisk_enable.Name = (bPressStatus[42]) ? "Disable" : "Enable";
            // tick_down draws the checked state and tick_default draws the unchecked state,
            // matching the Name set above.
            Btn_RamDisk_enable.Background = (bPressStatus[42]) ? new ImageBrush(new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + ("Setting\\tick_down.png")))) : new ImageBrush(new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + ("Setting\\tick_default.png"))));
            Btn_RamDisk_enable.Width = 21;
            Btn_RamDisk_enable.Height = 21;
            canvas_RAMDisk.Children.Add(Btn_RamDisk_enable);
            Canvas.SetLeft(Btn_RamDisk_enable, 195);
            Canvas.SetTop(Btn_RamDisk_enable, 57);
            Btn_RamDisk_enable.MouseLeftButtonUp += UIBtnLabel_MouseUp;
            Btn_RamDisk_enable.MouseLeftButtonDown += UIBtnLabel_MouseDown;
            Btn_RamDisk_enable.MouseEnter += UIBtnLabel_MouseEnter;
            Btn_RamDisk_enable.MouseLeave += UIBtnLabel_MouseLeave;

            // The caption starts at x = 225, just right of the 21-wide tick at x = 195 (195 + 21 =
            // 216), and 2 pixels lower so the text lines up with the tick.
            Btn_RamDisk_enable_Text.Tag = "Btn_RamDisk_enable_Text";
            Btn_RamDisk_enable_Text.Text = "Enable";
            Btn_RamDisk_enable_Text.Foreground = Brushes.White;
            Btn_RamDisk_enable_Text.FontSize = 16;
            Btn_RamDisk_enable_Text.FontWeight = FontWeights.Bold;
            Btn_RamDisk_enable_Text.FontFamily = new FontFamily("Calibri");
            canvas_RAMDisk.Children.Add(Btn_RamDisk_enable_Text);
            Canvas.SetLeft(Btn_RamDisk_enable_Text, 225);
            Canvas.SetTop(Btn_RamDisk_enable_Text, 59);

            RAMDisk_Setting_Title.Name = "RAMDisk_Setting_Title";
            RAMDisk_Setting_Title.Foreground = new SolidColorBrush(MOTHERBOARD_VARIABLE.Label_title_color);
            // The 160-unit line height pushes the "Backup" second line far below the "Setting" and
            // "Option" headings, so it sits as the heading of the backup section lower on the
            // page.
            RAMDisk_Setting_Title.LineHeight = 160;
            RAMDisk_Setting_Title.FontSize = 16;
            RAMDisk_Setting_Title.FontFamily = new FontFamily("Calibri");
            // The tabs and spaces push "Option" to the right-hand column, above the browser cache
            // ticks at x = 266.
            RAMDisk_Setting_Title.Text = "Setting\t\t\t              Option\nBackup";
            canvas_RAMDisk.Children.Add(RAMDisk_Setting_Title);
            Canvas.SetLeft(RAMDisk_Setting_Title, 24);
            Canvas.SetTop(RAMDisk_Setting_Title, 91);

            RAMDisk_Setting_Content.Name = "RAMDisk_Setting_Content";
            // Registering the name lets the window find this TextBlock with
            // FindName("RAMDisk_Setting_Content").
            this.RegisterName(RAMDisk_Setting_Content.Name, RAMDisk_Setting_Content);
            RAMDisk_Setting_Content.Foreground = Brushes.White;
            RAMDisk_Setting_Content.LineHeight = 27;
            RAMDisk_Setting_Content.FontSize = 14;
            RAMDisk_Setting_Content.FontFamily = new FontFamily("Calibri");
            // The four lines, 27 units apart from y = 113, label the controls placed at x = 100 on
            // rows y = 113, 138, 164 and 190. The run of tabs and spaces on the "Disk Size" line
            // leaves room for the size combo before the "MB" unit.
            RAMDisk_Setting_Content.Text = "Disk Letter\nDisk Name\nDisk Size\t\t               MB\nDisk Format";
            canvas_RAMDisk.Children.Add(RAMDisk_Setting_Content);
            Canvas.SetLeft(RAMDisk_Setting_Content, 24);
            Canvas.SetTop(RAMDisk_Setting_Content, 113);
            

            combo_diskletter.Name = "combo_diskletter";
            // The combo boxes are not focusable, so keyboard Tab moves only between the two text
            // boxes, which use TabIndex 7 and 8.
            combo_diskletter.Focusable = false;
            combo_diskletter.MinWidth = 100;
            canvas_RAMDisk.Children.Add(combo_diskletter);
            Canvas.SetLeft(combo_diskletter, 100);
            Canvas.SetTop(combo_diskletter, 113);
            // Adds all 26 letters, A: through Z:, in order, so item index = letter - 'A'. For
            // example, index 3 is "D:". No item is selected here; any selection comes from
            // Initialize_RAMDiskInformation or from the user.
            for (char letter = 'A'; letter <= 'Z'; ++letter)
                combo_diskletter.Items.Add(Create_ComboBoxItem(letter.ToString() + ":"));

            text_diskname.Name = "text_diskname";
            text_diskname.Tag = "text_diskname";
            text_diskname.TabIndex = 7;
            // GotFocus goes to TabControlGotFoucus, the same handler the backup path box uses.
            text_diskname.GotFocus += TabControlGotFoucus;
            text_diskname.Style = this.Resources["TextBox_RAMDisk"] as Style;
            text_diskname.Width = 100;
            text_diskname.Height = 22;
            text_diskname.Text = "RAMDisk";
            // The disk name is limited to 8 characters, and the default "RAMDisk" is 7.
            text_diskname.MaxLength = 8;
            // Turning off the input method for this box stops IME composition, so only direct
            // keyboard characters are entered.
            InputMethod.SetIsInputMethodEnabled(text_diskname, false);
            canvas_RAMDisk.Children.Add(text_diskname);
            Canvas.SetLeft(text_diskname, 100);
            Canvas.SetTop(text_diskname, 138);

            combo_disksize.Name = "combo_disksize";
            combo_disksize.Focusable = false;
            combo_disksize.MinWidth = 80;
            canvas_RAMDisk.Children.Add(combo_disksize);
            Canvas.SetLeft(combo_disksize, 100);
            Canvas.SetTop(combo_disksize, 164);
            // Worked example: with 100 MB reported, the loop adds 32, 64 and 96 (128 > 100 stops
            // it), and index 0 selects 32. With 8192 MB it adds 256 entries, from 32 up to 8192.
            if (ramDiskInstalled)
            {
                // The total memory (MB, a double) is truncated to int.
                int totalMemory = (int)Convert.ToDouble(ramdrive.getTotalMemory());
                // Sizes step by 32 from 32 up to the total memory, inclusive. If the total is below
                // one step, the loop adds nothing, and SelectedIndex 0 below then selects no item.
                for (int size = 32; size <= totalMemory; size = size + 32)
                {
                    if (size > totalMemory)
                        break;
                    combo_disksize.Items.Add(Create_ComboBoxItem(size.ToString()));
                }
            }
            else
                combo_disksize.Items.Add(Create_ComboBoxItem("256"));
            // Index 0 is the smallest size, or "256" when the RAMDisk is not installed.
            combo_disksize.SelectedIndex = 0;

            combo_diskformat.Name = "combo_diskformat";
            combo_diskformat.Focusable = false;
            combo_diskformat.MinWidth = 100;
            canvas_RAMDisk.Children.Add(combo_diskformat);
            Canvas.SetLeft(combo_diskformat, 100);
            Canvas.SetTop(combo_diskformat, 190);
            // The three formats give index 0 = FAT16, 1 = FAT32 and 2 = NTFS. Selecting index 0
            // next makes FAT16 the default until saved settings replace it.
            string[] strArray = new string[3] { "FAT16", "FAT32", "NTFS" };
            for (int index = 0; index < 3; ++index)
                combo_diskformat.Items.Add(Create_ComboBoxItem(strArray[index]));
            combo_diskformat.SelectedIndex = 0;

            RAMDisk_Option_Content.Name = "RAMDisk_Option_Content";
            RAMDisk_Option_Content.Foreground = Brushes.White;
            // A line height of 25 from y = 115 puts the three labels on rows 115, 140 and 165.
            // These are the same rows as Btn_IECache, Btn_ChromeCache and Btn_FirefoxCache.
            RAMDisk_Option_Content.LineHeight = 25;
            RAMDisk_Option_Content.FontSize = 14;
            RAMDisk_Option_Content.FontFamily = new FontFamily("Calibri");
            RAMDisk_Option_Content.Text = "IE Cache\nChrome Cache\nFirefox Cache";
            canvas_RAMDisk.Children.Add(RAMDisk_Option_Content);
            Canvas.SetLeft(RAMDisk_Option_Content, 297);
            Canvas.SetTop(RAMDisk_Option_Content, 115);

            Image_RAMDisk_Tip.SetMotherboard();
            // The tooltip text also describes a Temp option. The only matching control on this
            // page is Btn_PageFiles, which is hidden.
            Image_RAMDisk_Tip.ToolTip = "IE/Chrome/Firefox Cache:\nEnable these items will change browser's cache file path to RAMDisk, to accelerate webpage loading.\n\nTemp:\nEnable these items will change system TEMP into RAMDisk, to accelerate system performance.\n\nData in RAMDisk will disappear after shutdown, you can backup and restore data by Backup functions.";
            canvas_RAMDisk.Children.Add(Image_RAMDisk_Tip);
            Canvas.SetLeft(Image_RAMDisk_Tip, 400);
            Canvas.SetTop(Image_RAMDisk_Tip, 90);

            Btn_IECache.Name = "Btn_IECache";
            Btn_IECache.Tag = "Btn_IECache";
            // The IE cache tick is always enabled and starts unchecked. There is no install check
            // for it, unlike Chrome and Firefox.
            Btn_IECache.Background = new ImageBrush(new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + ("Setting\\tick_default.png"))));
            Btn_IECache.Width = 21;
            Btn_IECache.Height = 21;
            canvas_RAMDisk.Children.Add(Btn_IECache);
            Canvas.SetLeft(Btn_IECache, 266);
            Canvas.SetTop(Btn_IECache, 115);
            Btn_IECache.MouseLeftButtonUp += UIBtnLabel_MouseUp;
            Btn_IECache.MouseLeftButtonDown += UIBtnLabel_MouseDown;
            Btn_IECache.MouseEnter += UIBtnLabel_MouseEnter;
            Btn_IECache.MouseLeave += UIBtnLabel_MouseLeave;

            Btn_ChromeCache.Name = "Btn_ChromeCache";
            Btn_ChromeCache.Tag = "Btn_ChromeCache";
            // When Chrome is not found, the tick is drawn with tick_disable and the next statement
            // also disables it, so it takes no mouse input. check_ChromeInstall is called once for
            // each of these two statements.
            Btn_ChromeCache.Background = ramdrive.check_ChromeInstall() ? new ImageBrush(new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + ("Setting\\tick_default.png")))) : new ImageBrush(new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + ("Setting\\tick_disable.png"))));
            Btn_ChromeCache.Width = 21;
            Btn_ChromeCache.Height = 21;
            Btn_ChromeCache.IsEnabled = ramdrive.check_ChromeInstall();
            canvas_RAMDisk.Children.Add(Btn_ChromeCache);
            Canvas.SetLeft(Btn_ChromeCache, 266);
            Canvas.SetTop(Btn_ChromeCache, 140);
            Btn_ChromeCache.MouseLeftButtonUp += UIBtnLabel_MouseUp;
            Btn_ChromeCache.MouseLeftButtonDown += UIBtnLabel_MouseDown;
            Btn_ChromeCache.MouseEnter += UIBtnLabel_MouseEnter;
            Btn_ChromeCache.MouseLeave += UIBtnLabel_MouseLeave;

            Btn_FirefoxCache.Name = "Btn_FirefoxCache";
            Btn_FirefoxCache.Tag = "Btn_FirefoxCache";
            // Firefox follows the same rule as Chrome: when it is not installed, the tick is drawn
            // disabled and IsEnabled is false.
            Btn_FirefoxCache.Background = ramdrive.check_FirefoxInstall() ? new ImageBrush(new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + ("Setting\\tick_default.png")))) : new ImageBrush(new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + ("Setting\\tick_disable.png"))));
            Btn_FirefoxCache.IsEnabled = ramdrive.check_FirefoxInstall();
            Btn_FirefoxCache.Width = 21;
            Btn_FirefoxCache.Height = 21;
            canvas_RAMDisk.Children.Add(Btn_FirefoxCache);
            Canvas.SetLeft(Btn_FirefoxCache, 266);
            Canvas.SetTop(Btn_FirefoxCache, 165);
            Btn_FirefoxCache.MouseLeftButtonUp += UIBtnLabel_MouseUp;
            Btn_FirefoxCache.MouseLeftButtonDown += UIBtnLabel_MouseDown;
            Btn_FirefoxCache.MouseEnter += UIBtnLabel_MouseEnter;
            Btn_FirefoxCache.MouseLeave += UIBtnLabel_MouseLeave;

            // This tick is placed on a fifth row (y = 215) and gets the same handlers as the
            // others, but ends up Hidden. Showing it later needs only a change to Visibility.
            Btn_PageFiles.Name = "Btn_PageFiles";
            Btn_PageFiles.Tag = "Btn_PageFiles";
            Btn_PageFiles.Background = new ImageBrush(new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + ("Setting\\tick_default.png"))));
            Btn_PageFiles.Width = 21;
            Btn_PageFiles.Height = 21;
            canvas_RAMDisk.Children.Add(Btn_PageFiles);
            Canvas.SetLeft(Btn_PageFiles, 266);
            Canvas.SetTop(Btn_PageFiles, 215);
            Btn_PageFiles.MouseLeftButtonUp += UIBtnLabel_MouseUp;
            Btn_PageFiles.MouseLeftButtonDown += UIBtnLabel_MouseDown;
            Btn_PageFiles.MouseEnter += UIBtnLabel_MouseEnter;
            Btn_PageFiles.MouseLeave += UIBtnLabel_MouseLeave;
            Btn_PageFiles.Visibility = System.Windows.Visibility.Hidden;

            // Accept is a TextBlock drawn over an image brush, not a Button. Clicks reach it
            // through the shared handlers and its Tag. At x = 189 with width 88, its centre is at
            // 233, close to the middle of the 468-wide canvas.
            RAMDisk_Setting_Accept.Tag = "RAMDisk_Setting_Accept";
            RAMDisk_Setting_Accept.Text = "Accept";
            RAMDisk_Setting_Accept.Name = "RAMDisk_Setting_Accept";
            RAMDisk_Setting_Accept.Width = 88;
            RAMDisk_Setting_Accept.Height = 20;
            RAMDisk_Setting_Accept.FontSize = 14;
            RAMDisk_Setting_Accept.TextAlignment = TextAlignment.Center;
            RAMDisk_Setting_Accept.FontFamily = new FontFamily("Calibri");
            RAMDisk_Setting_Accept.Foreground = Brushes.White;
            ImageSource ison = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + ("MainPageBtn\\apply-save-load_default.png")));
            RAMDisk_Setting_Accept.Background = new ImageBrush(ison);
            canvas_RAMDisk.Children.Add(RAMDisk_Setting_Accept);
            Canvas.SetLeft(RAMDisk_Setting_Accept, 189);
            Canvas.SetTop(RAMDisk_Setting_Accept, 373);
            RAMDisk_Setting_Accept.MouseLeftButtonUp += UIBtnLabel_MouseUp;
            RAMDisk_Setting_Accept.MouseLeftButtonDown += UIBtnLabel_MouseDown;
            RAMDisk_Setting_Accept.MouseEnter += UIBtnLabel_MouseEnter;
            RAMDisk_Setting_Accept.MouseLeave += UIBtnLabel_MouseLeave;

            RAMDisk_Backup_Content.Name = "RAMDisk_Backup_Content";
            RAMDisk_Backup_Content.Foreground = Brushes.White;
            // A line height of 37 from y = 288 puts "Restore on Boot" and "Auto Backup" beside the
            // ticks at y = 284 and y = 323.
            RAMDisk_Backup_Content.LineHeight = 37;
            RAMDisk_Backup_Content.FontSize = 14;
            RAMDisk_Backup_Content.FontFamily = new FontFamily("Calibri");
            RAMDisk_Backup_Content.Text = "Restore on Boot\nAuto Backup";
            canvas_RAMDisk.Children.Add(RAMDisk_Backup_Content);
            Canvas.SetLeft(RAMDisk_Backup_Content, 51);
            Canvas.SetTop(RAMDisk_Backup_Content, 288);


            Btn_AutoBackup.Name = "Btn_AutoBackup";
            Btn_AutoBackup.Tag = "Btn_AutoBackup";
            Btn_AutoBackup.Background = new ImageBrush(new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + ("Setting\\tick_default.png"))));
            Btn_AutoBackup.Width = 21;
            Btn_AutoBackup.Height = 21;
            // Both backup ticks start unchecked. Their saved state, if any, comes from
            // Set_RAMDisk_ItemStatus or Initialize_RAMDiskInformation later in this method.
            Btn_AutoBackup.ToolTip = "Backup RAMDisk content to image at interval time.";
            canvas_RAMDisk.Children.Add(Btn_AutoBackup);
            Canvas.SetLeft(Btn_AutoBackup, 25);
            Canvas.SetTop(Btn_AutoBackup, 323);
            Btn_AutoBackup.MouseLeftButtonUp += UIBtnLabel_MouseUp;
            Btn_AutoBackup.MouseLeftButtonDown += UIBtnLabel_MouseDown;
            Btn_AutoBackup.MouseEnter += UIBtnLabel_MouseEnter;
            Btn_AutoBackup.MouseLeave += UIBtnLabel_MouseLeave;

            combo_AutoBackupTime.Name = "combo_AutoBackupTime";
            combo_AutoBackupTime.Focusable = false;
            // The interval combo starts disabled and hidden. It is registered by name so it can be
            // found with FindName("combo_AutoBackupTime") when it needs to be shown.
            combo_AutoBackupTime.IsEnabled = false;
            combo_AutoBackupTime.Visibility = System.Windows.Visibility.Hidden;
            RegisterName(combo_AutoBackupTime.Name, combo_AutoBackupTime);
            combo_AutoBackupTime.MinWidth = 84;
            canvas_RAMDisk.Children.Add(combo_AutoBackupTime);
            Canvas.SetLeft(combo_AutoBackupTime, 134);
            Canvas.SetTop(combo_AutoBackupTime, 323);
            // The list gives index 0 = 10 mins and index 1 = 30 mins, then hours from index 2. So
            // hour h is at index h + 1; for example, index 25 is "24 hours", and there are 26
            // items in all. No item is selected here.
            combo_AutoBackupTime.Items.Add(Create_ComboBoxItem("10 mins"));
            combo_AutoBackupTime.Items.Add(Create_ComboBoxItem("30 mins"));
            for (int hour = 1; hour <= 24; ++hour)
                combo_AutoBackupTime.Items.Add(Create_ComboBoxItem(hour.ToString() + " hours"));


            Btn_RestoreOnBoot.Name = "Btn_RestoreOnBoot";
            Btn_RestoreOnBoot.Tag = "Btn_RestoreOnBoot";
            Btn_RestoreOnBoot.Background = new ImageBrush(new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + ("Setting\\tick_default.png"))));
            Btn_RestoreOnBoot.Width = 21;
            Btn_RestoreOnBoot.Height = 21;
            Btn_RestoreOnBoot.ToolTip = "Load RAMDisk content from image at System Start.";
            canvas_RAMDisk.Children.Add(Btn_RestoreOnBoot);
            Canvas.SetLeft(Btn_RestoreOnBoot, 25);
            Canvas.SetTop(Btn_RestoreOnBoot, 284);
            Btn_RestoreOnBoot.MouseLeftButtonUp += UIBtnLabel_MouseUp;
            Btn_RestoreOnBoot.MouseLeftButtonDown += UIBtnLabel_MouseDown;
            Btn_RestoreOnBoot.MouseEnter += UIBtnLabel_MouseEnter;
            Btn_RestoreOnBoot.MouseLeave += UIBtnLabel_MouseLeave;

            text_backup_path.Name = "text_backup_path";
            text_diskname.Tag = "text_backup_path";
            text_backup_path.TabIndex = 8;
            text_backup_path.GotFocus += TabControlGotFoucus;
            RegisterName(text_backup_path.Name, text_backup_path);
            text_backup_path.Name = "text_backup_path";
            RegisterName(text_backup_path.Name, text_backup_path);
            text_backup_path.Style = this.Resources["TextBox_RAMDisk"] as Style;
            text_backup_path.Width = 140;
            text_backup_path.Height = 22;
            // Default image path shown until saved settings or Browse change it.
            text_backup_path.Text = @"C:\RAMDiskImage.img";
            InputMethod.SetIsInputMethodEnabled(text_backup_path, false);
            canvas_RAMDisk.Children.Add(text_backup_path);
            Canvas.SetLeft(text_backup_path, 250);
            Canvas.SetTop(text_backup_path, 284);

            border_browse.Tag = "border_browse";
            // The Browse TextBlock sits inside a 2-wide grey border. The border is the element
            // placed on the canvas, so it is the border, not the TextBlock, that gets the
            // position.
            border_browse.BorderBrush = new SolidColorBrush(Color.FromArgb(255, 130, 130, 130));
            border_browse.BorderThickness = new Thickness(2);
            Btn_browse.Name = "Btn_browse";
            Btn_browse.Tag = "Btn_browse";
            Btn_browse.Width = 56;
            Btn_browse.Height = 18;
            Btn_browse.FontSize = 13;
            Btn_browse.FontFamily = new FontFamily("Calibri");
            Btn_browse.TextAlignment = TextAlignment.Center;
            Btn_browse.Foreground = new SolidColorBrush(MOTHERBOARD_VARIABLE.RAMDisk_Button_Color);
            Btn_browse.Background = new SolidColorBrush(Color.FromArgb(255, 31, 31, 31));
            Btn_browse.Text = "Browse";
            border_browse.Child = Btn_browse;
            canvas_RAMDisk.Children.Add(border_browse);
            Canvas.SetLeft(border_browse, 389);
            Canvas.SetTop(border_browse, 284);
            Btn_browse.MouseLeftButtonUp += UIBtnLabel_MouseUp;
            Btn_browse.MouseLeftButtonDown += UIBtnLabel_MouseDown;
            Btn_browse.MouseEnter += UIBtnLabel_MouseEnter;
            Btn_browse.MouseLeave += UIBtnLabel_MouseLeave;

            // Like the Browse control, this action is a TextBlock inside a Border. The handlers
            // are attached to the inner TextBlock, Btn_BackUpImage.
            border_Btn_BackUpImage.Tag = "border_browse";
            border_Btn_BackUpImage.CornerRadius = new CornerRadius(1);
            border_Btn_BackUpImage.BorderBrush = new SolidColorBrush(MOTHERBOARD_VARIABLE.RAMDisk_Button_Color);
            border_Btn_BackUpImage.BorderThickness = new Thickness(1);

            Btn_BackUpImage.Tag = "Btn_BackUpImage";
            Btn_BackUpImage.Text = "Backup Right Now";
            Btn_BackUpImage.FontSize = 14;
            Btn_BackUpImage.FontFamily = new FontFamily("Calibri");
            Btn_BackUpImage.TextAlignment = TextAlignment.Center;
            Btn_BackUpImage.Foreground = border_browse.BorderBrush = new SolidColorBrush(MOTHERBOARD_VARIABLE.RAMDisk_Button_Color);
            Btn_BackUpImage.Background = new SolidColorBrush(Color.FromArgb(255, 26, 26, 26));
            // The text is 168 wide inside a 1-unit border on each side, which makes 170. That
            // matches the 170-wide progress GIF placed at the same point (265, 323).
            Btn_BackUpImage.Width = 168;
            Btn_BackUpImage.Height = 19;
            border_Btn_BackUpImage.Child = Btn_BackUpImage;
            canvas_RAMDisk.Children.Add(border_Btn_BackUpImage);
            Canvas.SetLeft(border_Btn_BackUpImage, 265);
            Canvas.SetTop(border_Btn_BackUpImage, 323);
            Btn_BackUpImage.MouseLeftButtonUp += UIBtnLabel_MouseUp;
            Btn_BackUpImage.MouseLeftButtonDown += UIBtnLabel_MouseDown;
            Btn_BackUpImage.MouseEnter += UIBtnLabel_MouseEnter;
            Btn_BackUpImage.MouseLeave += UIBtnLabel_MouseLeave;

            try
            {
                // Each board type uses its own GIF. Any mb_type not listed keeps whatever Source
                // the control already has. If setting Source throws, the error is shown in a
                // message box and building the page continues.
                GifBackupProgress.ForceGifAnim = true;
                switch (MOTHERBOARD_VARIABLE.mb_type)
                {
                    case SPECIAL_MB_TYPE.Common:
                        GifBackupProgress.Source = "BackupNow.gif";
                        break;
                    case SPECIAL_MB_TYPE.Gaming_Series:
                        GifBackupProgress.Source = "BackupNow_R.gif";
                        break;
                    case SPECIAL_MB_TYPE.Gaming_MPower:
                        GifBackupProgress.Source = "BackupNow_Y.gif";
                        break;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
            // The GIF covers the "Backup Right Now" control exactly and starts hidden. The two are
            // shown in turn during a backup run.
            GifBackupProgress.Stretch = Stretch.Uniform;
            GifBackupProgress.Width = 170;
            GifBackupProgress.Height = 21;
            GifBackupProgress.Visibility = System.Windows.Visibility.Hidden;
            Canvas.SetLeft(GifBackupProgress, 265);
            Canvas.SetTop(GifBackupProgress, 323);
            canvas_RAMDisk.Children.Add(GifBackupProgress);

            // State is applied only after every control exists, because Set_RAMDisk_ItemStatus may
            // touch any of them. Saved disk settings are loaded only when the RAMDisk is on;
            // otherwise the defaults set above remain.
            Set_RAMDisk_ItemStatus(bPressStatus[42]);
            if (bPressStatus[42])
                Initialize_RAMDiskInformation();

            // All three combos share one DropDownClosed handler. The handlers are attached after
            // initialization, so any text Initialize_RAMDiskInformation writes into text_diskname
            // does not raise text_diskname_TextChanged.
            combo_diskletter.DropDownClosed += combo_diskletter_DropDownClosed;
            combo_disksize.DropDownClosed += combo_diskletter_DropDownClosed;
            combo_diskformat.DropDownClosed += combo_diskletter_DropDownClosed;
            text_diskname.TextChanged += text_diskname_TextChanged;

            // The workers exist only after this method has run, so anything that starts them
            // depends on this page having been built. Each worker has a DoWork and
            // RunWorkerCompleted handler, and both run through BackgroundWorker's usual event
            // model.
            bw_Apply_RAMDisk_Enable = new BackgroundWorker();
            bw_Apply_RAMDisk_Enable.WorkerReportsProgress = true;
            bw_Apply_RAMDisk_Enable.WorkerSupportsCancellation = true;
            bw_Apply_RAMDisk_Enable.DoWork += new DoWorkEventHandler(bw_Apply_RAMDisk_Enable_DoWork);
            bw_Apply_RAMDisk_Enable.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_Apply_RAMDisk_Enable_RunWorkerCompleted);

            bw_install_qsoft = new BackgroundWorker();
            bw_install_qsoft.WorkerReportsProgress = true;
            bw_install_qsoft.WorkerSupportsCancellation = true;
            bw_install_qsoft.DoWork += new DoWorkEventHandler(bw_install_qsoft_DoWork);
            bw_install_qsoft.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_install_qsoft_RunWorkerCompleted);

            bw_AutoBackup = new BackgroundWorker();
            bw_AutoBackup.WorkerReportsProgress = true;
            bw_AutoBackup.WorkerSupportsCancellation = true;
            bw_AutoBackup.DoWork += new DoWorkEventHandler(bw_AutoBackup_DoWork);
            bw_AutoBackup.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_AutoBackup_RunWorkerCompleted);

            // This is the only worker with a ProgressChanged handler, which can drive the backup
            // progress display. It does not set WorkerSupportsCancellation, which defaults to
            // false, so calling CancelAsync on it would throw InvalidOperationException.
            bw_BackupImage = new BackgroundWorker();
            bw_BackupImage.WorkerReportsProgress = true;
            bw_BackupImage.DoWork += new DoWorkEventHandler(bw_BackupImage_DoWork);
            bw_BackupImage.ProgressChanged +=new ProgressChangedEventHandler(bw_BackupImage_ProgressChanged);
            bw_BackupImage.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_BackupImage_RunWorkerCompleted);

            bw_ResetRAMDisk_ByDevcon = new BackgroundWorker();
            bw_ResetRAMDisk_ByDevcon.WorkerReportsProgress = true;
            bw_ResetRAMDisk_ByDevcon.WorkerSupportsCancellation = true;
            bw_ResetRAMDisk_ByDevcon.DoWork += new DoWorkEventHandler(bw_ResetRAMDisk_ByDevcon_DoWork);
            bw_ResetRAMDisk_ByDevcon.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_ResetRAMDisk_ByDevcon_RunWorkerCompleted);
        }
    }
}
