/*
 * Drives the image buttons of the warning settings window. The mouse down, up, enter and leave
 * handlers pick a picture for each image by its Tag and pass it to SetUIBtnStatus, which loads the
 * matching PNG. The two ticks keep their checked state in the shared bPressStatus array: index 46
 * for the play-sound tick and index 0 for the show-all tick. Only mouse down flips that state. The
 * other handlers read it, so a checked tick keeps its down picture when hovered, left or released.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Net.NetworkInformation;
using System.Security.Authentication.ExtendedProtection;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using CommandCenter.Setting;
using CommandCenter.Toolkit;
using System.Data.SQLite;
using Microsoft.Win32;
using System.Windows.Media.Media3D;


namespace CommandCenter.Setting
{
    /// <summary>
    /// Set_Warning.xaml 的互動邏輯
    /// </summary>
    public partial class Set_Warning : Window
    {
        /// <summary>
        /// On release, Close resets its picture before the window closes. A tick only redraws from
        /// the state that mouse down already toggled.
        /// </summary>
        private void UIBtn_MouseUp(object sender, MouseButtonEventArgs e)
        {
            var esender = sender as Image;
            
            if (esender.Tag as string == "Close")
            {
                SetUIBtnStatus(sender, 0, 0);
                Close();
                return;
            }
            
            
            // Tick
            if (esender.Tag as string == "tick_playsound")
            {
                if (bPressStatus[46])
                {
                    SetUIBtnStatus(sender, 2, 2);
                }
                else
                {
                    SetUIBtnStatus(sender, 2, 0);
                }
                // The play-sound tick enables the Apply button here, on release. The show-all tick
                // does so on mouse down instead.
                Btn_Apply.SetDisable(false);

            }else if (esender.Tag as string == "tick_showall")
            {
                if (bPressStatus[0])
                {
                    SetUIBtnStatus(sender, 2, 2);
                }
                else
                    SetUIBtnStatus(sender, 2, 0);

            }





        }

        /// <summary>
        /// Pressing a tick flips its bPressStatus entry first, and the picture then follows the new
        /// value. Pressing Close only shows its down picture, and closing waits for release.
        /// </summary>
        private void UIBtn_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var esender = sender as Image;
            if (esender.Tag as string == "Close")
            {
                SetUIBtnStatus(sender, 0, 2);
            }
             // Tick
            else if (esender.Tag as string == "tick_playsound")
            {
                bPressStatus[46] = !bPressStatus[46];
                if (bPressStatus[46])
                {
                    SetUIBtnStatus(sender, 2, 2);
                }
                else
                {
                    SetUIBtnStatus(sender, 2, 0);
                }

            }
            else if (esender.Tag as string == "tick_showall")
            {
                bPressStatus[0] = !bPressStatus[0];
                if (bPressStatus[0])
                {
                    SetUIBtnStatus(sender, 2, 2);

                    // Both branches pass the value that was just flipped, so the items follow the
                    // tick whether it is being checked or cleared.
                    SettingAllItemChecked(bPressStatus[0]);
                }
                else
                {
                    SetUIBtnStatus(sender, 2, 0);

                    SettingAllItemChecked(bPressStatus[0]);
                }

                Btn_Apply.SetDisable(false);

            }


        }
        private void UIBtn_MouseEnter(object sender, MouseEventArgs e)
        {
            var esender = sender as Image;
            if (esender.Tag as string == "Close")
            {
                SetUIBtnStatus(sender, 0, 1);
            }
            // Tick
            else if (esender.Tag as string == "tick_playsound")
            {
                if (bPressStatus[46])
                {
                    SetUIBtnStatus(sender, 2, 2);
                }
                else
                {
                    SetUIBtnStatus(sender, 2, 1);
                }

            }
            else if (esender.Tag as string == "tick_showall")
            {
                if (bPressStatus[0]) SetUIBtnStatus(sender, 2, 2);
                else SetUIBtnStatus(sender, 2, 1);

            }
            else
            {
                // Any other tagged image gets the tick hover picture on enter. Mouse leave has no
                // matching fallback, so such an image keeps that picture.
                SetUIBtnStatus(sender, 2, 1);
            }
        }
        private void UIBtn_MouseLeave(object sender, MouseEventArgs e)
        {

            var esender = sender as Image;
            if (esender.Tag as string == "Close")
            {
                SetUIBtnStatus(sender, 0, 0);
            }
            // Tick
            else if (esender.Tag as string == "tick_playsound")
            {
                if (bPressStatus[46])
                {
                    SetUIBtnStatus(sender, 2, 2);
                }
                else
                {
                    SetUIBtnStatus(sender, 2, 0);
                }

            }else if (esender.Tag as string == "tick_showall")
            {
                if (bPressStatus[0]) SetUIBtnStatus(sender, 2, 2);
                else SetUIBtnStatus(sender, 2, 0);

            }
        }

        /// <summary>
        /// Maps a button kind (0 close, 1 button, 2 tick) and a status (0 default, 1 over, 2 down,
        /// 3 disable) to an image file. Close images come from the Information folder and the
        /// others from Setting.
        /// </summary>
        private void SetUIBtnStatus(object sender, int iButton, int iStatus)
        {
            string          sButton = "";
            string          sAction = "";
            string          sFolder = "Information";
            string          sEx = @".png";
            Image img = sender as Image;

            // Button Kind
            switch (iButton)
            {
                case 0: sButton = "close"; break;
                case 1: sButton = "button"; sFolder = "Setting"; sEx = @".png"; break;
                case 2: sButton = "tick"; sFolder = "Setting"; sEx = @".png"; break;
            }

            // Button Status
            switch (iStatus)
            {
                case 0: sAction = "default"; img.IsEnabled = true; break;
                case 1: sAction = "over"; img.IsEnabled = true;break;
                case 2: sAction = "down"; img.IsEnabled = true; break;
                // Only the disable status turns the image off, so it stops taking mouse input.
                // Every other status turns it back on.
                case 3: sAction = "disable"; img.IsEnabled = false; break;
            }
            // For example, kind 2 with status 1 builds the pack URI from sPath followed by
            // Setting\tick_over.png. Kind 0 with status 0 builds it from sPath followed by
            // Information\close_default.png.
            ImageSource Imgsource = new BitmapImage(new Uri("Pack://application:,,," + sPath + sFolder + @"\" + sButton + "_" + sAction + sEx));
            img.Source = Imgsource;
        }

    }
    

}
