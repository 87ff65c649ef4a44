/*
 * Builds a small dialog that lists files with a given extension from a fixed shared folder on the
 * system drive and lets the user pick one. The constructor builds every visible control in code on
 * canvas_load: a title, a prompt read from resources, a combo box filled from that folder, and two
 * labels laid over images that act as OK and Cancel buttons. The four mouse handlers on those
 * labels swap the button image through SetUIBtnStatus, and on release they set returnvalue and
 * close the window. After it closes, ReturnValue tells whether OK was released with a file
 * selected, and RetrunSelectFile gives that file's full path, because combo items and stemp share
 * one order.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.IO;

namespace CommandCenter
{
    public partial class LoadWindow : Window
    {
        /// <summary>
        /// Kept as a field so RetrunSelectFile can read the user's choice after the constructor
        /// ends.
        /// </summary>
        ComboBox combo = null;
        /// <summary>
        /// Stays false unless OK is released while a file is selected; Cancel sets it false again.
        /// </summary>
        private bool returnvalue = false;
        /// <summary>
        /// Full paths of the files found, in the same order as the combo items, so a combo index is
        /// also an index here; stays null when the folder does not exist.
        /// </summary>
        string[] stemp;
        /// <summary>
        /// File extension without the dot; for example "cfg" makes the constructor search for
        /// "*.cfg".
        /// </summary>
        private string MSG = "";
                   
        public LoadWindow( string _MSG)
        {
            MSG = _MSG;
            InitializeComponent();
            // The pack URI joins the "Image_Path" resource with a path relative to it; pressing
            // the left button on this background lets the user drag the window.
            Image_bg.Source = new BitmapImage(new Uri("Pack://application:,,," + this.FindResource("Image_Path") as string + "MessageBox\\Messagebox_bg.png"));
            Image_bg.MouseLeftButtonDown += new MouseButtonEventHandler(main_MouseLeftButtonDown);
            Label lblTitle = new Label()
            {
                Height = 28,
                Width = 180,
                FontSize = 18,
                VerticalContentAlignment = System.Windows.VerticalAlignment.Center,
                HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left,
                Content = "PELRAVEL Command Center",
                Foreground = Brushes.White,
                FontFamily = new FontFamily("Calibri"),
            };
            Canvas.SetLeft(lblTitle, 14);
            Canvas.SetTop(lblTitle, 5);
            canvas_load.Children.Add(lblTitle);

            Label lblContent = new Label()
            {
                Height = 28,
                Width = 250,
                FontSize = 14,
                VerticalContentAlignment = System.Windows.VerticalAlignment.Center,
                HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left,
                Content = this.FindResource("m_msg10") as string,
                Foreground = Brushes.White,
                FontFamily = new FontFamily("Calibri"),
            };
            Canvas.SetLeft(lblContent, 60);
            Canvas.SetTop(lblContent, 55);
            canvas_load.Children.Add(lblContent);

             combo = new ComboBox { Name = "Enter", Tag = "Enter" };
             // Registration in the window's name scope lets FindName look the control up;
             // registering the same name twice in one window throws.
             this.RegisterName(combo.Name, combo);
             combo.Margin = new Thickness(20, 0, 0, 0);
             combo.Foreground = Brushes.White;
             
             combo.VerticalContentAlignment = System.Windows.VerticalAlignment.Top;
             combo.BorderBrush = System.Windows.Media.Brushes.Transparent;
             combo.Height = 23;
             combo.Width = 209;
             combo.Background = System.Windows.Media.Brushes.Transparent;


             List<ComboBoxItem> items = new List<ComboBoxItem>();
             string env32 = System.Environment.GetEnvironmentVariable("SystemRoot");
             // Keeps only the drive part of SystemRoot, so "C:\Windows" gives "C:" and the folder
             // becomes "C:\PELRAVEL\Share Folder\Command Center".
             string _env32 = env32.Substring(0, 2);
	         // The folder is read once here, so files added while the dialog is open do not
	         // appear.
	         string LoadFile = _env32 + @"\" + "PELRAVEL" + "\\" + "Share Folder" + "\\Command Center";
	         if (Directory.Exists(LoadFile))
             {
                 // Both stemp and the combo list come from this one call, which keeps their order
                 // in step.
                 stemp = Directory.GetFiles(LoadFile, "*." + MSG);
                 for (int i = 0; i < stemp.Length; i++)
                 {
                     ComboBoxItem item = new ComboBoxItem();
                     // Shows only the file name, so "C:\...\Command Center\a.cfg" is listed as
                     // "a.cfg" while stemp keeps the full path.
                     item.Content = stemp[i].Replace(LoadFile + "\\", "");
                     // Since i always equals the list's count here, Insert behaves like an append.
                     items.Insert(i, item);
                     combo.Items.Add(items[i]);
                 }
             }
	         // Preselects the first file so OK works without opening the list; RetrunSelectFile
	         // still guards against a negative index for an empty list.
	         combo.SelectedIndex = 0;
             Canvas.SetLeft(combo, 46);
             Canvas.SetTop(combo, 85);
             canvas_load.Children.Add(combo);
            /////////////////////////////////////////////////////////////////////////
            Image myImage1 = new Image()
            {
                Source = new BitmapImage(new Uri("Pack://application:,,," + this.FindResource("Image_Path") as string + "MainPageBtn\\apply-save-load_default.png")),
                Name = "Btn_OK",
                Width = 88,
                Height = 20,
            };
	        // The handlers find this image by the name "Btn_OK" to change its picture.
	        this.RegisterName(myImage1.Name, myImage1);
            canvas_load.Children.Add(myImage1);
            Panel.SetZIndex( myImage1,  10);
            Canvas.SetLeft(myImage1, 66);
            Canvas.SetTop(myImage1, 139);

                // The label covers the OK image (same left and width, four pixels higher) and is
                // added after it with the same z-index, so it draws on top and gets the mouse
                // events; its Tag tells the handlers which image to change.
                Label  lbl = new Label()
                {        Tag ="OK",
                        Content = this.FindResource("m_OK") as string,
                         Name = "OK",
                         Width = 88,
                         Height = 26,
                         FontSize = 14,
                         VerticalContentAlignment = System.Windows.VerticalAlignment.Top,
                         HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center,
                         FontFamily =  new FontFamily("Calibri"),
                         Foreground = Brushes.White,
                     };
		    this.RegisterName(lbl.Name, lbl);
            canvas_load.Children.Add(lbl);
            Panel.SetZIndex( lbl,  10);
            Canvas.SetLeft(lbl, 66);
            Canvas.SetTop(lbl, 135);
            // Mouse enter shows the "over" image, press shows "down", and leave or release restore
            // "default".
            lbl.MouseLeftButtonUp +=new MouseButtonEventHandler(UIBtn_MouseUp);
		    lbl.MouseLeftButtonDown +=new MouseButtonEventHandler(UIBtn_MouseDown);
		    lbl.MouseEnter +=new MouseEventHandler(UIBtn_MouseEnter);
		    lbl.MouseLeave +=new MouseEventHandler(UIBtn_MouseLeave);

            /////////////////////////////////////////////////////////////////////////
            Image myImage2 = new Image()
            {
                Source = new BitmapImage(new Uri("Pack://application:,,," + this.FindResource("Image_Path") as string + "MainPageBtn\\apply-save-load_default.png")),
                Name = "Btn_Cancel",
                Width = 88,
                Height = 20,
            };
	        this.RegisterName(myImage2.Name, myImage2);
            canvas_load.Children.Add(myImage2);
            Panel.SetZIndex( myImage2,  10);
            Canvas.SetLeft(myImage2, 167);
            Canvas.SetTop(myImage2, 139);

            Label lbl2 = new Label()
            {
                Tag = "Cancel",
                Content = this.FindResource("m_Cancel") as string,
                Name = "Cancel",
                Width = 88,
                Height = 26,
                FontSize = 14,
                VerticalContentAlignment = System.Windows.VerticalAlignment.Top,
                HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center,
                FontFamily = new FontFamily("Calibri"),
                Foreground = Brushes.White,
            };
            this.RegisterName(lbl2.Name, lbl2);
            canvas_load.Children.Add(lbl2);
            Panel.SetZIndex(lbl2, 10);
            Canvas.SetLeft(lbl2, 167);
            Canvas.SetTop(lbl2, 135);
            lbl2.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
            lbl2.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
            lbl2.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
            lbl2.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);

        }

        /// <summary>
        /// Read after the window has closed to learn whether a file was chosen.
        /// </summary>
        public bool ReturnValue()
        {
            return returnvalue;
        }

        /// <summary>
        /// Returns the full path of the chosen file, or null when no folder was found or nothing is
        /// selected; for example, index 1 returns stemp[1].
        /// </summary>
        public string RetrunSelectFile()
        {
            if (stemp == null || combo.SelectedIndex < 0)
                return null;
            return stemp[combo.SelectedIndex];
        }

        /// <summary>
        /// Puts the hovered button back to its default image when the pointer leaves it.
        /// </summary>
        private void UIBtn_MouseLeave(Object sender, System.Windows.Input.MouseEventArgs e)
        {
            Label label = sender as Label;

            if (label != null)
            {
                Image img;
                if (label.Tag as string == "OK")
                {
                    img = null;
                    img = this.canvas_load.FindName("Btn_OK") as Image;
                    this.SetUIBtnStatus(img, 0);
                }
                else if (label.Tag as string == "Cancel")
                {
                    img = null;
                    img = this.canvas_load.FindName("Btn_Cancel") as Image;
                    this.SetUIBtnStatus(img, 0);
                }

            }

        }

        /// <summary>
        /// Shows the hover image for the button whose label the pointer entered.
        /// </summary>
        private void UIBtn_MouseEnter(Object sender, System.Windows.Input.MouseEventArgs e)
        {
            Label label = sender as Label;
            if (label != null)
            {
                Image img;
                if (label.Tag as string == "OK")
                {
                    img = null;
                    img = this.canvas_load.FindName("Btn_OK") as Image;
                    this.SetUIBtnStatus(img, 1);
                }
                else if (label.Tag as string == "Cancel")
                {
                    img = null;
                    img = this.canvas_load.FindName("Btn_Cancel") as Image;
                    this.SetUIBtnStatus(img, 1);
                }
            }
        }

        /// <summary>
        /// Shows the pressed image while the button is held down.
        /// </summary>
        private void UIBtn_MouseDown(Object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Label label = sender as Label;
            if (label != null)
            {
                Image img;
                if (label.Tag as string == "OK")
                {
                    img = null;
                    img = this.canvas_load.FindName("Btn_OK") as Image;
                    this.SetUIBtnStatus(img, 2);
                }
                else if (label.Tag as string == "Cancel")
                {
                    img = null;
                    img = this.canvas_load.FindName("Btn_Cancel") as Image;
                    this.SetUIBtnStatus(img, 2);
                }
            }
        }

        /// <summary>
        /// Finishes the dialog: OK and Cancel both restore the default image, store the outcome and
        /// close the window.
        /// </summary>
        private void UIBtn_MouseUp(Object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Label label = sender as Label;

            if (label != null)
            {
                Image img;
                if (label.Tag as string == "OK")
                {
                    img = null;
                    img = this.canvas_load.FindName("Btn_OK") as Image;
                    this.SetUIBtnStatus(img, 0);
                    // OK counts as success only when RetrunSelectFile gives a path, so OK with an
                    // empty list still yields false.
                    returnvalue = RetrunSelectFile() != null;
                    this.Close();
                }
                else if (label.Tag as string == "Cancel")
                {
                    img = null;
                    img = this.canvas_load.FindName("Btn_Cancel") as Image;
                    this.SetUIBtnStatus(img, 0);
                    returnvalue = false;
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Maps a state number to an image file suffix: 0 "default", 1 "over", 2 "down", 3
        /// "disable"; only state 3 disables the image.
        /// </summary>
        private void SetUIBtnStatus(object sender,int iStatus)
        {
		    string istatus="";
            bool bendable = true;

		    switch(iStatus)
		    {
		    case 0: istatus = "default";    bendable = true;    break;
		    case 1: istatus = "over";       bendable = true;    break;
		    case 2: istatus = "down";       bendable = true;    break;
		    case 3: istatus = "disable";    bendable = false;   break;
		    }

            Image img = sender as Image;
            img.IsEnabled = bendable;

            // For example, state 1 loads "MainPageBtn\apply-save-load_over.png" under the
            // Image_Path resource.
            img.Source = new BitmapImage(new Uri("Pack://application:,,," + this.FindResource("Image_Path") as string + "MainPageBtn\\apply-save-load_" + istatus + ".png"));
        }

        private void main_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Begin dragging the window
             base.OnMouseLeftButtonDown(e);
             // DragMove moves the window while the left button stays held, so this works only from
             // a left button press.
             this.DragMove();

        }

    }
}
