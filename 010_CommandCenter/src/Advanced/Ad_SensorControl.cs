/*
 * A WPF window that shows fan icons and temperature sensor points over a board picture. The user
 * can drag fan icons, turn the board in quarter turns and hover the pointer over sensor points to
 * show their readings. The drag handlers move icons on the canvas and pause DT_ShowTemp while a
 * drag is under way. The two TurnBoard handlers keep angle and angle_tag in step, rotate the
 * canvases and labels, remap every fan icon and recompute the hover centres (cpux, sysx and the
 * rest) that canvas_MouseMove tests against. Closing through Button_Click writes all fan positions
 * and both angles to the INI object read_INI.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Media.Imaging;
using Microsoft.Win32;

namespace CommandCenter.Advanced
{
    public partial class Ad_SensorControl : Window
    {
        /// <summary>
        /// Closes the Storage child window if one is open, closes this window, then saves the
        /// layout; the save reads Canvas positions from elements that still exist after Close
        /// returns.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (storage != null)
                storage.Close();

            this.Close();
            Save_FanPosition(read_INI);
        }

        /// <summary>
        /// Writes Left and Top for each of the ten fan buttons, each fan under its own INI section,
        /// then both rotation angles. Values use double.ToString with the current culture, and an
        /// element whose Canvas.Left or Canvas.Top was never set is saved as NaN.
        /// </summary>
        private void Save_FanPosition(CommandCenter.Class.Class_INI ini)
        {
            //儲存坐標
            ini.IniWriteValue("CPU", "Left", Canvas.GetLeft(Btn_Cpu).ToString());
            ini.IniWriteValue("CPU", "Top", Canvas.GetTop(Btn_Cpu).ToString());

            ini.IniWriteValue("CPU2", "Left", Canvas.GetLeft(Btn_Cpu2).ToString());
            ini.IniWriteValue("CPU2", "Top", Canvas.GetTop(Btn_Cpu2).ToString());

            ini.IniWriteValue("SYS1", "Left", Canvas.GetLeft(Btn_Sys1).ToString());
            ini.IniWriteValue("SYS1", "Top", Canvas.GetTop(Btn_Sys1).ToString());

            ini.IniWriteValue("SYS2", "Left", Canvas.GetLeft(Btn_Sys2).ToString());
            ini.IniWriteValue("SYS2", "Top", Canvas.GetTop(Btn_Sys2).ToString());

            ini.IniWriteValue("SYS3", "Left", Canvas.GetLeft(Btn_Sys3).ToString());
            ini.IniWriteValue("SYS3", "Top", Canvas.GetTop(Btn_Sys3).ToString());

            ini.IniWriteValue("OPT", "Left", Canvas.GetLeft(Btn_Opt).ToString());
            ini.IniWriteValue("OPT", "Top", Canvas.GetTop(Btn_Opt).ToString());

            ini.IniWriteValue("OPT2", "Left", Canvas.GetLeft(Btn_Opt2).ToString());
            ini.IniWriteValue("OPT2", "Top", Canvas.GetTop(Btn_Opt2).ToString());

            ini.IniWriteValue("SYS6", "Left", Canvas.GetLeft(Btn_Sys6).ToString());
            ini.IniWriteValue("SYS6", "Top", Canvas.GetTop(Btn_Sys6).ToString());

            ini.IniWriteValue("SYS7", "Left", Canvas.GetLeft(Btn_Sys7).ToString());
            ini.IniWriteValue("SYS7", "Top", Canvas.GetTop(Btn_Sys7).ToString());

            ini.IniWriteValue("SYS8", "Left", Canvas.GetLeft(Btn_Sys8).ToString());
            ini.IniWriteValue("SYS8", "Top", Canvas.GetTop(Btn_Sys8).ToString());

            // angle is the board's rotation and angle_tag is the label counter-rotation; both are
            // stored with the positions.
            ini.IniWriteValue("Rotate", "angle", angle.ToString());
            ini.IniWriteValue("Rotate", "angle_tag", angle_tag.ToString());
        }

        #region 風扇拖拉
        /// <summary>
        /// Records the pointer and the button's current canvas offsets, then captures the mouse so
        /// MouseMove keeps reaching this button after the pointer slides off it. DT_ShowTemp is
        /// stopped for the whole drag and restarted on button-up.
        /// </summary>
        private void Fan_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            mouseClick = e.GetPosition(null);
            this.canvasLeft = Canvas.GetLeft((Button)sender);
            this.canvasTop = Canvas.GetTop((Button)sender);
            ((Button)sender).CaptureMouse();
            DT_ShowTemp.Stop();
        }

        private void Fan_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ((Button)sender).ReleaseMouseCapture();
            DT_ShowTemp.Start();
        }

        /// <summary>
        /// Runs only while the button holds mouse capture, so moving over an uncaptured icon does
        /// nothing.
        /// </summary>
        private void Fan_MouseMove(object sender, MouseEventArgs e)
        {
            if (((Button)sender).IsMouseCaptured)
            {
                Point p = e.GetPosition(null);
                double x = 0;
                double y = 0;

                x = p.X - canvasLeft;
                y = p.Y - canvasTop;
                // canvasLeft and canvasTop cancel out, so the new left is just pointer X minus 1.2
                // times Btn_Sys1's width, and the new top is pointer Y minus 1.8 times its height.
                // With a 50-wide button and the pointer at X 300, left becomes 240. Btn_Sys1's
                // size is used whichever fan is being dragged.
                x = canvasLeft + x - (Btn_Sys1.Width * 1.2);
                y = canvasTop + y - (Btn_Sys1.Height * 1.8);

                // At 0 or 180 the icon is clamped so it stays inside the canvas. At 90 or 270 the
                // bounds are shifted by 41.5 on both axes. For any other angle_tag value the
                // position is left unclamped.
                if (angle_tag == 0 | angle_tag == 180)
                {
                    if (x < 0)
                        x = 0;
                    if (y < 0)
                        y = 0;

                    if (x > canvas.Width - Btn_Sys1.Width)
                        x = canvas.Width - Btn_Sys1.Width;
                    if (y > canvas.Height - Btn_Sys1.Height)
                        y = canvas.Height - Btn_Sys1.Height;
                }
                else if (angle_tag == 90 | angle_tag == 270)
                {
                    //以下不明原因偏移，右直
                    if (x < 41.5)
                        x = 41.5;
                    if (y < -41.5)
                        y = -41.5;

                    if (x > canvas.Width - Btn_Sys1.Width - 41.5)
                        x = canvas.Width - Btn_Sys1.Width - 41.5;
                    if (y > canvas.Height - Btn_Sys1.Height + 41.5)
                        y = canvas.Height - Btn_Sys1.Height + 41.5;
                }

                ((Button)sender).SetValue(Canvas.LeftProperty, x);
                ((Button)sender).SetValue(Canvas.TopProperty, y);
                // Stores the new offsets, although the next move's result does not depend on them.
                this.canvasLeft = Canvas.GetLeft((Button)sender);
                this.canvasTop = Canvas.GetTop((Button)sender);
            }
        }
        #endregion

        /// <summary>
        /// Starts cooling through main and disables the button until Stopcooling re-enables it and
        /// stops DT_Cooling, so the timer runs one cycle per click.
        /// </summary>
        private void Btn_Cooling_Click(object sender, RoutedEventArgs e)
        {
            main.StartCooling();
            Btn_Cooling.IsEnabled = false;
            DT_Cooling.Start();
        }

        /// <summary>
        /// Keeps a single Storage window: the first click creates it with this window and sMB, and
        /// later clicks only bring it to the front.
        /// </summary>
        private void Btn_Storage_Click(object sender, RoutedEventArgs e)
        {
            if (storage == null)
            {
                storage = new CommandCenter.Toolkit.Storage(this, sMB);
                storage.Show();
            }
            else
                storage.Activate();
        }

        /// <summary>
        /// Forwards a combo box refresh to the Storage window, and does nothing when none is open.
        /// </summary>
        public void UpdateSorage()
        {
            if (storage != null)
                storage.UpdateComboBox();
        }

        public void UpdateAd_FanSorage()
        {
            main.SetAd_FanToStorage();
        }

        /// <summary>
        /// Clears the reference so that the next Storage click creates a fresh window.
        /// </summary>
        public void Storage_Close()
        {
            storage = null;
        }

        private void Btn_Smart_Click(object sender, RoutedEventArgs e)
        {
        }

        private void Stopcooling(object sender, EventArgs e)
        {
            Btn_Cooling.IsEnabled = true;
            DT_Cooling.Stop();
        }

        /// <summary>
        /// Moves a fan icon a quarter turn about a fixed point. It offsets the top-left by (43,38),
        /// re-origins at (235,235), swaps and negates the axes, then applies a 41 correction. With
        /// bReverse, left 100 and top 50 become 86 and 248; without it, 86 and 248 map back to 100
        /// and 50. The two directions therefore undo each other for whole-number positions, while
        /// int casts drop any fractions left by dragging.
        /// </summary>
        private void Rotate_FanIcon(Button button, bool bReverse = true)
        {
            int x = (int)Canvas.GetLeft(button) + 43 - 235;
            int y = (int)Canvas.GetTop(button) + 38 - 235;

            int X = 0;
            int Y = 0;

            if (bReverse)
            {
                X = -y * -1 - 43 + 235;
                Y = x * -1 - 38 + 235;
                //校正
                X = X + 41;
                Y = Y - 41;
            }
            else
            {
                X = -y - 43 + 235;
                Y = x - 38 + 235;

                //校正
                X = X - 41;
                Y = Y - 41;
            }

            Canvas.SetLeft(button, X);
            Canvas.SetTop(button, Y);
        }

        /// <summary>
        /// Hands the drag over to Windows by releasing capture and sending WM_NCLBUTTONDOWN (0xA1)
        /// with HTCAPTION (2), so the window moves as if its title bar were grabbed.
        /// </summary>
        private void Thumb_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ReleaseCapture();
            var mousePosition = e.GetPosition(this);

            // Window and pointer positions are in 96-DPI units, so each is scaled by
            // AppliedDPI/96; at 144 DPI a Left of 100 becomes 150 pixels.
            var dpi = CRegistry.GetRegDWORD(@"Control Panel\Desktop\WindowMetrics", "AppliedDPI", 0, RegistryHive.CurrentUser);
            var windowLeft = MulDiv((int)this.Left, dpi, 96);
            var windowTop = MulDiv((int)this.Top, dpi, 96);

            var mouseDiffDeviceIndependentX = MulDiv((int)mousePosition.X, dpi, 96);
            var mouseDiffDeviceIndependentY = MulDiv((int)mousePosition.Y, dpi, 96);

            SendMessage(hwndSource.Handle, 0xA1, (int)0x2, MakeLParam(windowLeft + mouseDiffDeviceIndependentX, windowTop + mouseDiffDeviceIndependentY));
        }

        /// <summary>
        /// Turns the board a quarter turn by lowering angle by 90 and wrapping negatives to 270, so
        /// angle steps 0 → 270 → 180 → 90 → 0. canvas and canvas_Tag share one RotateTransform so
        /// they always turn together.
        /// </summary>
        private void CheckBox_TurnBoard_Checked(object sender, RoutedEventArgs e)
        {
            angle -= 90;
            if (angle < 0)
                angle = 3 * 90;

            RotateTransform transform = new RotateTransform(angle);
            canvas.RenderTransform = transform;
            canvas_Tag.RenderTransform = transform;

            // A sideways board (90 or 270) swaps in the vertical line image with swapped size and
            // margin; every other angle gets the horizontal one.
            if (angle == 270 | angle == 90)
            {
                Line_BG.Width = 400;
                Line_BG.Height = 480;
                Line_BG.Source = this.FindResource("Line_V") as BitmapImage;
                Line_BG.Margin = new Thickness(97, 70, 0, 0);
            }
            else
            {
                Line_BG.Width = 480;
                Line_BG.Height = 400;
                Line_BG.Source = this.FindResource("Line_H") as BitmapImage;
                Line_BG.Margin = new Thickness(56, 110, 0, 0);
            }

            // angle_tag moves the opposite way to angle and wraps at 360, so the two always sum to
            // a multiple of 360.
            angle_tag += 90;
            if (angle_tag >= 360)
                angle_tag = 0;

            // Places the rotation ahead of an identity translate in one TransformGroup, and shares
            // that one instance across every label and the socket line.
            TransformGroup Group = new TransformGroup();
            TranslateTransform translateTransform = new TranslateTransform();
            Group.Children.Add(translateTransform);

            RotateTransform rotateTransform = new RotateTransform(angle_tag);
            Group.Children.Insert(0, rotateTransform);

            systemp_tag.RenderTransform = Group;
            systemp_tag0.RenderTransform = Group;
            cputemp_tag.RenderTransform = Group;
            cputemp_tag0.RenderTransform = Group;
            nbtemp_tag.RenderTransform = Group;
            systemp2_tag.RenderTransform = Group;
            systemp3_tag.RenderTransform = Group;
            systemp4_tag.RenderTransform = Group;
            systemp5_tag.RenderTransform = Group;
            systemp6_tag.RenderTransform = Group;
            systemp7_tag.RenderTransform = Group;
            systemp8_tag.RenderTransform = Group;
            systemp9_tag.RenderTransform = Group;
            systemp10_tag.RenderTransform = Group;
            cpusockettemp_tag.RenderTransform = Group;
            cpusockettemp_line.RenderTransform = Group;

            //風扇中心點調整
            Rotate_FanIcon(Btn_Sys1, true);
            Rotate_FanIcon(Btn_Sys2, true);
            Rotate_FanIcon(Btn_Sys3, true);
            Rotate_FanIcon(Btn_Cpu, true);
            Rotate_FanIcon(Btn_Cpu2, true);
            Rotate_FanIcon(Btn_Opt, true);
            Rotate_FanIcon(Btn_Opt2, true);
            Rotate_FanIcon(Btn_Sys6, true);
            Rotate_FanIcon(Btn_Sys7, true);
            Rotate_FanIcon(Btn_Sys8, true);

            //測試坐標
            Rotate_TempPath(cputemp_port, ref cpux, ref cpuy);
            Rotate_TempPath(systemp_port, ref sysx, ref sysy);
            Rotate_TempPath(nbtemp_port, ref nbx, ref nby);
            Rotate_TempPath(systemp2_port, ref sys2x, ref sys2y);
            Rotate_TempPath(systemp3_port, ref sys3x, ref sys3y);
            Rotate_TempPath(systemp4_port, ref sys4x, ref sys4y);
            Rotate_TempPath(systemp5_port, ref sys5x, ref sys5y);
            Rotate_TempPath(systemp6_port, ref sys6x, ref sys6y);
            Rotate_TempPath(systemp7_port, ref sys7x, ref sys7y);
            Rotate_TempPath(systemp8_port, ref sys8x, ref sys8y);
            Rotate_TempPath(systemp9_port, ref sys9x, ref sys9y);
            Rotate_TempPath(systemp10_port, ref sys10x, ref sys10y);

            //CPUSocket2
            Canvas.SetLeft(cpusockettemp_port, cpu2tempx - ((cpu2tempx < 300) ? 15 : 32));
            Canvas.SetTop(cpusockettemp_port, cpu2tempy + 25);
            Canvas.SetLeft(cpusockettemp_tag, cpu2x - 65);
            Canvas.SetTop(cpusockettemp_tag, cpu2y + 70);
        }

        /// <summary>
        /// The reverse of the Checked handler. Only negative angles are wrapped here, so an angle
        /// of 270 becomes 360, which draws like 0 and takes the horizontal branch below.
        /// </summary>
        private void CheckBox_TurnBoard_Unchecked(object sender, RoutedEventArgs e)
        {
            angle += 90;
            if (angle < 0)
                angle = 3 * 90;

            RotateTransform transform = new RotateTransform(angle);
            canvas.RenderTransform = transform;
            canvas_Tag.RenderTransform = transform;

            if (angle == 270 | angle == 90)
            {
                Line_BG.Width = 400;
                Line_BG.Height = 480;
                Line_BG.Source = this.FindResource("Line_V") as BitmapImage;
                Line_BG.Margin = new Thickness(97, 70, 0, 0);
            }
            else
            {
                Line_BG.Width = 480;
                Line_BG.Height = 400;
                Line_BG.Source = this.FindResource("Line_H") as BitmapImage;
                Line_BG.Margin = new Thickness(56, 110, 0, 0);
            }

            // The check only wraps at 360 going up, so an angle_tag of 0 becomes -90. That rotates
            // like 270 but does not match the 90/270 test in Fan_MouseMove.
            angle_tag -= 90;
            if (angle_tag >= 360)
                angle_tag = 0;

            TransformGroup Group = new TransformGroup();
            TranslateTransform translateTransform = new TranslateTransform();
            Group.Children.Add(translateTransform);

            RotateTransform rotateTransform = new RotateTransform(angle_tag);
            Group.Children.Insert(0, rotateTransform);

            systemp_tag.RenderTransform = Group;
            systemp_tag0.RenderTransform = Group;
            cputemp_tag.RenderTransform = Group;
            cputemp_tag0.RenderTransform = Group;
            nbtemp_tag.RenderTransform = Group;
            systemp2_tag.RenderTransform = Group;
            systemp3_tag.RenderTransform = Group;
            systemp4_tag.RenderTransform = Group;
            systemp5_tag.RenderTransform = Group;
            systemp6_tag.RenderTransform = Group;
            systemp7_tag.RenderTransform = Group;
            systemp8_tag.RenderTransform = Group;
            systemp9_tag.RenderTransform = Group;
            systemp10_tag.RenderTransform = Group;
            cpusockettemp_tag.RenderTransform = Group;
            cpusockettemp_line.RenderTransform = Group;

            Rotate_FanIcon(Btn_Sys1, false);
            Rotate_FanIcon(Btn_Sys2, false);
            Rotate_FanIcon(Btn_Sys3, false);
            Rotate_FanIcon(Btn_Cpu, false);
            Rotate_FanIcon(Btn_Cpu2, false);
            Rotate_FanIcon(Btn_Opt, false);
            Rotate_FanIcon(Btn_Opt2, false);
            Rotate_FanIcon(Btn_Sys6, false);
            Rotate_FanIcon(Btn_Sys7, false);
            Rotate_FanIcon(Btn_Sys8, false);

            //測試坐標
            Rotate_TempPath(cputemp_port, ref cpux, ref cpuy, false);
            Rotate_TempPath(systemp_port, ref sysx, ref sysy, false);
            Rotate_TempPath(nbtemp_port, ref nbx, ref nby, false);
            Rotate_TempPath(systemp2_port, ref sys2x, ref sys2y, false);
            Rotate_TempPath(systemp3_port, ref sys3x, ref sys3y, false);
            Rotate_TempPath(systemp4_port, ref sys4x, ref sys4y, false);
            Rotate_TempPath(systemp5_port, ref sys5x, ref sys5y, false);
            Rotate_TempPath(systemp6_port, ref sys6x, ref sys6y, false);
            Rotate_TempPath(systemp7_port, ref sys7x, ref sys7y, false);
            Rotate_TempPath(systemp8_port, ref sys8x, ref sys8y, false);
            Rotate_TempPath(systemp9_port, ref sys9x, ref sys9y, false);
            Rotate_TempPath(systemp10_port, ref sys10x, ref sys10y, false);

            //CPUSocket2
            Canvas.SetLeft(cpusockettemp_port, cpu2tempx);
            Canvas.SetTop(cpusockettemp_port, cpu2tempy);
            Canvas.SetLeft(cpusockettemp_tag, cpu2x);
            Canvas.SetTop(cpusockettemp_tag, cpu2y);
        }

        /// <summary>
        /// Computes number*numerator/denominator with a 64-bit product so that large inputs do not
        /// overflow int; the result truncates toward zero. MulDiv(100, 120, 96) is 125, and a zero
        /// denominator throws DivideByZeroException.
        /// </summary>
        public static int MulDiv(int number, int numerator, int denominator)
        {
            return (int)((long)number * (long)numerator / denominator);
        }

        /// <summary>
        /// Writes a sensor's hover centre into x and y instead of moving the button. With bReverse
        /// it uses the same quarter-turn mapping as Rotate_FanIcon plus an extra 115 upward, so
        /// left 100 and top 50 give 86 and 133. Without bReverse it copies the button's current
        /// left and top.
        /// </summary>
        private void Rotate_TempPath(Button button, ref int x, ref int y, bool bReverse = true)
        {
            int _x = (int)Canvas.GetLeft(button) + 43 - 235;
            int _y = (int)Canvas.GetTop(button) + 38 - 235;

            int X = 0;
            int Y = 0;

            if (bReverse)
            {
                X = -_y * -1 - 43 + 235;
                Y = _x * -1 - 38 + 235;
                //校正
                X = X + 41;
                Y = Y - 41 - 115;
            }
            else
            {
                X = (int)Canvas.GetLeft(button);
                Y = (int)Canvas.GetTop(button);
            }

            x = X;
            y = Y;
        }

        #region 測試坐標偵測
        /// <summary>
        /// Shows the temperature label for the sensor point under the pointer. Window coordinates
        /// are shifted by (159, 214) into the space of the stored hover centres.
        /// </summary>
        private void canvas_MouseMove(object sender, MouseEventArgs e)
        {
            Canvas can = sender as Canvas;
            Point p = e.GetPosition(this);

            double x = p.X - 59 - 100;
            double y = p.Y - 114 - 100;

            // Clears every flag first so that at most one label stays visible after each move.
            bcpu = false;
            bsys = false;
            bnb = false;
            bsys2 = false;
            bsys3 = false;
            bsys4 = false;
            bsys5 = false;
            bsys6 = false;
            bsys7 = false;
            bsys8 = false;
            bsys9 = false;
            bsys10 = false;

            // Each sensor owns a 40 by 40 box around its centre. The chain tests them in a fixed
            // order and the first hit wins, so where boxes overlap the CPU is preferred, then sys,
            // nb and sys2 through sys10.
            if (x >= cpux - 20 && x <= cpux + 20 && y >= cpuy - 20 && y <= cpuy + 20)
                bcpu = true;

            else if (x >= sysx - 20 && x <= sysx + 20 && y >= sysy - 20 && y <= sysy + 20)
                bsys = true;

            else if (x >= nbx - 20 && x <= nbx + 20 && y >= nby - 20 && y <= nby + 20)
                bnb = true;

            else if (x >= sys2x - 20 && x <= sys2x + 20 && y >= sys2y - 20 && y <= sys2y + 20)
                bsys2 = true;

            else if (x >= sys3x - 20 && x <= sys3x + 20 && y >= sys3y - 20 && y <= sys3y + 20)
                bsys3 = true;

            else if (x >= sys4x - 20 && x <= sys4x + 20 && y >= sys4y - 20 && y <= sys4y + 20)
                bsys4 = true;

            else if (x >= sys5x - 20 && x <= sys5x + 20 && y >= sys5y - 20 && y <= sys5y + 20)
                bsys5 = true;

            else if (x >= sys6x - 20 && x <= sys6x + 20 && y >= sys6y - 20 && y <= sys6y + 20)
                bsys6 = true;

            else if (x >= sys7x - 20 && x <= sys7x + 20 && y >= sys7y - 20 && y <= sys7y + 20)
                bsys7 = true;

            else if (x >= sys8x - 20 && x <= sys8x + 20 && y >= sys8y - 20 && y <= sys8y + 20)
                bsys8 = true;

            else if (x >= sys9x - 20 && x <= sys9x + 20 && y >= sys9y - 20 && y <= sys9y + 20)
                bsys9 = true;

            else if (x >= sys10x - 20 && x <= sys10x + 20 && y >= sys10y - 20 && y <= sys10y + 20)
                bsys10 = true;

            // The CPU label is always updated.
            cputemp_tag.Visibility = (bcpu) ? Visibility.Visible : Visibility.Hidden;

            // Each other label is updated only when sMB.SystemInfor returns text for its index;
            // otherwise that label's visibility is left as it was.
            if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(82)))
                systemp_tag.Visibility = (bsys) ? Visibility.Visible : Visibility.Hidden;
            if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(83)))
                nbtemp_tag.Visibility = (bnb) ? Visibility.Visible : Visibility.Hidden;

            if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(84)))
                systemp2_tag.Visibility = (bsys2) ? Visibility.Visible : Visibility.Hidden;

            if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(85)))
                systemp3_tag.Visibility = (bsys3) ? Visibility.Visible : Visibility.Hidden;

            if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(86)))
                systemp4_tag.Visibility = (bsys4) ? Visibility.Visible : Visibility.Hidden;

            if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(87)))
                systemp5_tag.Visibility = (bsys5) ? Visibility.Visible : Visibility.Hidden;

            if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(88)))
                systemp6_tag.Visibility = (bsys6) ? Visibility.Visible : Visibility.Hidden;

            if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(89)))
                systemp7_tag.Visibility = (bsys7) ? Visibility.Visible : Visibility.Hidden;

            if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(90)))
                systemp8_tag.Visibility = (bsys8) ? Visibility.Visible : Visibility.Hidden;

            if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(91)))
                systemp9_tag.Visibility = (bsys9) ? Visibility.Visible : Visibility.Hidden;

            if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(92)))
                systemp10_tag.Visibility = (bsys10) ? Visibility.Visible : Visibility.Hidden;
        }
        #endregion
    }
}
