/*
 * Picks the motherboard background image and places the fan buttons on a canvas. Positions come
 * from a per-user isolated-storage cfg file when one exists. Otherwise they come from
 * product-keyed resources, which are then written into that cfg along with a zero rotation. The
 * methods share the fields sType2_ProductName, read_INI, angle and angle_tag, and both the
 * background loader and the first-run path fall back to the "7A21_1" product when a resource key
 * is missing. A window message hook is also installed, and it passes every message through
 * untouched.
 */
using CommandCenter.Class;
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace CommandCenter.Advanced
{
    public partial class Ad_SensorControl : Window
    {
        /// <summary>
        /// Shows the background resource named after the given product, for example "7A21_1" gives
        /// the key "7A21_1_BG".
        /// </summary>
        private void Load_MotherBoard_BG(string sName)
        {
            string sFindResource = sName + "_BG";
            try
            {
                // FindResource throws when the key is missing, which drives the fallback below. A
                // resource that exists but is not a BitmapImage becomes null through "as" and does
                // not throw.
                model.Source = this.FindResource(sFindResource) as BitmapImage;
            }
            catch
            {
                // The product name is switched too, so later lookups built from sType2_ProductName
                // use keys for the same board as the image.
                model.Source = this.FindResource("7A21_1_BG") as BitmapImage;
                sType2_ProductName = "7A21_1"; 
            }
        }

        /// <summary>
        /// Chooses between restoring saved positions and seeding them from defaults, depending on
        /// whether the cfg file is already in the user's domain store.
        /// </summary>
        private void Read_IsoatedStoragePath()

        {
            IsolatedStorageFile stFile = IsolatedStorageFile.GetUserStoreForDomain();

            //使用StreamReader來讀取獨立儲存檔
            StreamReader rd = null;

            // The exact file name is used as the search pattern, so an empty result means the cfg
            // has not been written yet.
            string[] userFiles = stFile.GetFileNames("Ad_SensorControl.cfg");
            if (userFiles.Count() != 0)
            {
                try
                {
                    IsolatedStorageFileStream isfs = new IsolatedStorageFileStream("Ad_SensorControl.cfg", FileMode.Open, stFile);
                    rd = new StreamReader(isfs);
                    // Class_INI works on a file path, so the store's physical root is read from
                    // its non-public m_RootDir field by reflection. If GetField finds no such
                    // field it returns null, and the resulting exception is swallowed by the empty
                    // catch here.
                    string sTargetDir = stFile.GetType().GetField("m_RootDir", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(stFile).ToString();
                    read_INI = new Class_INI(sTargetDir + "\\" + "Ad_SensorControl.cfg");
                    // The reader and the store are released before the positions are applied. Only
                    // the INI object opened by path is used after this point.
                    rd.Close();
                    stFile.Dispose();
                    // Any exception from a bad or missing value inside Allocate_FanPosition is
                    // swallowed by the catch below. Buttons set before the failure keep their new
                    // place, and later ones keep their old place.
                    Allocate_FanPosition(read_INI);
                }
                catch (Exception)
                {}

            }

            else
            {
                // Builds the same path as the branch above, but this branch is not inside a try,
                // so a failure here reaches the caller.
                string sTargetDir = stFile.GetType().GetField("m_RootDir", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(stFile).ToString();
                read_INI = new Class_INI(sTargetDir + "\\" + "Ad_SensorControl.cfg");
                // Fills both the canvas and the cfg with the product defaults.
                First_InitPosition(read_INI);
                stFile.Dispose();
            }
        }

        /// <summary>
        /// Restores the rotation state and each fan button's Left/Top from the cfg sections CPU,
        /// CPU2, SYS1–SYS3, OPT, OPT2 and SYS6–SYS8.
        /// </summary>
        private void Allocate_FanPosition(Class_INI ini)
        {
            angle = Convert.ToInt32(ini.IniReadValue("Rotate", "angle"));
            angle_tag = Convert.ToInt32(ini.IniReadValue("Rotate", "angle_tag")) ;
            // A saved rotation in which both values are nonzero ticks the TurnBoard checkbox. Both
            // fields are reset to 0 here in either branch.
            if (angle != 0 && angle_tag != 0)
            {
                angle = 0;
                angle_tag = 0;
                CheckBox_TurnBoard.IsChecked = true;
                if (angle == 270 | angle == 90)
                {
                    Line_BG.Width = 400;
                    Line_BG.Height = 480;
                    Line_BG.Source = this.FindResource("Line_V") as BitmapImage;
                    Line_BG.Margin = new Thickness(97, 70, 0, 0);
                }
            }
            else
            {
                // With no saved rotation, the horizontal line art is shown at 480×400 with a
                // margin of 56,110.
                angle = 0;
                angle_tag = 0;
                Line_BG.Width = 480;
                Line_BG.Height = 400;
                Line_BG.Source = this.FindResource("Line_H") as BitmapImage;
                Line_BG.Margin = new Thickness(56, 110, 0, 0);
            }

            Canvas.SetLeft(Btn_Cpu, Convert.ToDouble(ini.IniReadValue("CPU", "Left")));
            Canvas.SetTop(Btn_Cpu, Convert.ToDouble(ini.IniReadValue("CPU", "Top")));

            Canvas.SetLeft(Btn_Cpu2, Convert.ToDouble(ini.IniReadValue("CPU2", "Left")));
            Canvas.SetTop(Btn_Cpu2, Convert.ToDouble(ini.IniReadValue("CPU2", "Top")));

            Canvas.SetLeft(Btn_Sys1, Convert.ToDouble(ini.IniReadValue("SYS1", "Left")));
            Canvas.SetTop(Btn_Sys1, Convert.ToDouble(ini.IniReadValue("SYS1", "Top")));

            Canvas.SetLeft(Btn_Sys2, Convert.ToDouble(ini.IniReadValue("SYS2", "Left")));
            Canvas.SetTop(Btn_Sys2, Convert.ToDouble(ini.IniReadValue("SYS2", "Top")));

            Canvas.SetLeft(Btn_Sys3, Convert.ToDouble(ini.IniReadValue("SYS3", "Left")));
            Canvas.SetTop(Btn_Sys3, Convert.ToDouble(ini.IniReadValue("SYS3", "Top")));

            Canvas.SetLeft(Btn_Opt, Convert.ToDouble(ini.IniReadValue("OPT", "Left")));
            Canvas.SetTop(Btn_Opt, Convert.ToDouble(ini.IniReadValue("OPT", "Top")));

            Canvas.SetLeft(Btn_Opt2, Convert.ToDouble(ini.IniReadValue("OPT2", "Left")));
            Canvas.SetTop(Btn_Opt2, Convert.ToDouble(ini.IniReadValue("OPT2", "Top")));

            Canvas.SetLeft(Btn_Sys6, Convert.ToDouble(ini.IniReadValue("SYS6", "Left")));
            Canvas.SetTop(Btn_Sys6, Convert.ToDouble(ini.IniReadValue("SYS6", "Top")));

            Canvas.SetLeft(Btn_Sys7, Convert.ToDouble(ini.IniReadValue("SYS7", "Left")));
            Canvas.SetTop(Btn_Sys7, Convert.ToDouble(ini.IniReadValue("SYS7", "Top")));

            Canvas.SetLeft(Btn_Sys8, Convert.ToDouble(ini.IniReadValue("SYS8", "Left")));
            Canvas.SetTop(Btn_Sys8, Convert.ToDouble(ini.IniReadValue("SYS8", "Top")));
        }

        /// <summary>
        /// Seeds button positions from resources keyed "&lt;product&gt;_Btn_&lt;name&gt;_Left/Top"
        /// and records them in the cfg so the next start restores them.
        /// </summary>
        private void First_InitPosition(Class_INI ini)
        {
            // Only the CPU Left key is probed. If it is missing, the product falls back to
            // "7A21_1", and every other key is then assumed to exist for that product.
            try
            { Canvas.SetLeft(Btn_Cpu, (int)(this.FindResource(sType2_ProductName + "_Btn_CPU_Left"))); }
            catch
            { sType2_ProductName = "7A21_1"; }

            // Each resource is unboxed with (int), so it must be stored as an Int32. Any other
            // type throws InvalidCastException, which is not caught in this method.
            Canvas.SetLeft(Btn_Cpu, (int)(this.FindResource(sType2_ProductName + "_Btn_CPU_Left")));
            Canvas.SetTop(Btn_Cpu, (int)(this.FindResource(sType2_ProductName + "_Btn_CPU_Top")));

            Canvas.SetLeft(Btn_Cpu2, (int)(this.FindResource(sType2_ProductName + "_Btn_CPU2_Left")));
            Canvas.SetTop(Btn_Cpu2, (int)(this.FindResource(sType2_ProductName + "_Btn_CPU2_Top")));

            Canvas.SetLeft(Btn_Sys1, (int)(this.FindResource(sType2_ProductName + "_Btn_SYS1_Left")));
            Canvas.SetTop(Btn_Sys1, (int)(this.FindResource(sType2_ProductName + "_Btn_SYS1_Top")));

            Canvas.SetLeft(Btn_Sys2, (int)(this.FindResource(sType2_ProductName + "_Btn_SYS2_Left")));
            Canvas.SetTop(Btn_Sys2, (int)(this.FindResource(sType2_ProductName + "_Btn_SYS2_Top")));

            Canvas.SetLeft(Btn_Sys3, (int)(this.FindResource(sType2_ProductName + "_Btn_SYS3_Left")));
            Canvas.SetTop(Btn_Sys3, (int)(this.FindResource(sType2_ProductName + "_Btn_SYS3_Top")));

            Canvas.SetLeft(Btn_Opt, (int)(this.FindResource(sType2_ProductName + "_Btn_OPT_Left")));
            Canvas.SetTop(Btn_Opt, (int)(this.FindResource(sType2_ProductName + "_Btn_OPT_Top")));

            Canvas.SetLeft(Btn_Opt2, (int)(this.FindResource(sType2_ProductName + "_Btn_OPT2_Left")));
            Canvas.SetTop(Btn_Opt2, (int)(this.FindResource(sType2_ProductName + "_Btn_OPT2_Top")));

            Canvas.SetLeft(Btn_Sys6, (int)(this.FindResource(sType2_ProductName + "_Btn_SYS6_Left")));
            Canvas.SetTop(Btn_Sys6, (int)(this.FindResource(sType2_ProductName + "_Btn_SYS6_Top")));

            Canvas.SetLeft(Btn_Sys7, (int)(this.FindResource(sType2_ProductName + "_Btn_SYS7_Left")));
            Canvas.SetTop(Btn_Sys7, (int)(this.FindResource(sType2_ProductName + "_Btn_SYS7_Top")));

            Canvas.SetLeft(Btn_Sys8, (int)(this.FindResource(sType2_ProductName + "_Btn_SYS8_Left")));
            Canvas.SetTop(Btn_Sys8, (int)(this.FindResource(sType2_ProductName + "_Btn_SYS8_Top")));

            // The same resource values are written back, so the cfg matches what the canvas now
            // shows.
            ini.IniWriteValue("CPU", "Left", Convert.ToString((int)(this.FindResource(sType2_ProductName + "_Btn_CPU_Left"))));
            ini.IniWriteValue("CPU", "Top", Convert.ToString((int)(this.FindResource(sType2_ProductName + "_Btn_CPU_Top"))));

            ini.IniWriteValue("CPU2", "Left", Convert.ToString((int)(this.FindResource(sType2_ProductName + "_Btn_CPU2_Left"))));
            ini.IniWriteValue("CPU2", "Top", Convert.ToString((int)(this.FindResource(sType2_ProductName + "_Btn_CPU2_Top"))));

            ini.IniWriteValue("SYS1", "Left", Convert.ToString((int)(this.FindResource(sType2_ProductName + "_Btn_SYS1_Left"))));
            ini.IniWriteValue("SYS1", "Top", Convert.ToString((int)(this.FindResource(sType2_ProductName + "_Btn_SYS1_Top"))));

            ini.IniWriteValue("SYS2", "Left", Convert.ToString((int)(this.FindResource(sType2_ProductName + "_Btn_SYS2_Left"))));
            ini.IniWriteValue("SYS2", "Top", Convert.ToString((int)(this.FindResource(sType2_ProductName + "_Btn_SYS2_Top"))));

            ini.IniWriteValue("SYS3", "Left", Convert.ToString((int)(this.FindResource(sType2_ProductName + "_Btn_SYS3_Left"))));
            ini.IniWriteValue("SYS3", "Top", Convert.ToString((int)(this.FindResource(sType2_ProductName + "_Btn_SYS3_Top"))));

            ini.IniWriteValue("OPT", "Left", Convert.ToString((int)(this.FindResource(sType2_ProductName + "_Btn_OPT_Left"))));
            ini.IniWriteValue("OPT", "Top", Convert.ToString((int)(this.FindResource(sType2_ProductName + "_Btn_OPT_Top"))));

            ini.IniWriteValue("OPT2", "Left", Convert.ToString((int)(this.FindResource(sType2_ProductName + "_Btn_OPT2_Left"))));
            ini.IniWriteValue("OPT2", "Top", Convert.ToString((int)(this.FindResource(sType2_ProductName + "_Btn_OPT2_Top"))));

            ini.IniWriteValue("SYS6", "Left", Convert.ToString((int)(this.FindResource(sType2_ProductName + "_Btn_SYS6_Left"))));
            ini.IniWriteValue("SYS6", "Top", Convert.ToString((int)(this.FindResource(sType2_ProductName + "_Btn_SYS6_Top"))));

            ini.IniWriteValue("SYS7", "Left", Convert.ToString((int)(this.FindResource(sType2_ProductName + "_Btn_SYS7_Left"))));
            ini.IniWriteValue("SYS7", "Top", Convert.ToString((int)(this.FindResource(sType2_ProductName + "_Btn_SYS7_Top"))));

            ini.IniWriteValue("SYS8", "Left", Convert.ToString((int)(this.FindResource(sType2_ProductName + "_Btn_SYS8_Left"))));
            ini.IniWriteValue("SYS8", "Top", Convert.ToString((int)(this.FindResource(sType2_ProductName + "_Btn_SYS8_Top"))));

            // A first run always starts unrotated, which Allocate_FanPosition later reads as the
            // else branch.
            ini.IniWriteValue("Rotate", "angle", "0");
            ini.IniWriteValue("Rotate", "angle_tag", "0");
        }
        #region Base hook
        /// <summary>
        /// Returns zero and leaves handled false, so every message continues to normal window
        /// processing.
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)

        {
            return IntPtr.Zero;
        }

        private int MakeLParam(int LoWord, int HiWord)
        {
            // Packs the low word into bits 0–15 and the high word into bits 16–31. For example,
            // LoWord 100 and HiWord 200 give 200×65536+100 = 13107300. The mask keeps a negative
            // LoWord such as -1 to 0xFFFF so it cannot overwrite the high word.
            return (int)((HiWord << 16) | (LoWord & 0xffff));
        }

        /// <summary>視窗來源初始化後的作用</summary>
        private void MainWindow_SourceInitialized(object sender, EventArgs e)
        {
            //hook
            hwndSource = PresentationSource.FromVisual((Visual)sender) as HwndSource;
            // The HwndSource exists only once the window's handle has been created, which is why
            // the hook is attached in SourceInitialized rather than earlier.
            hwndSource.AddHook(new HwndSourceHook(WndProc));
        }
        #endregion
    }
}
