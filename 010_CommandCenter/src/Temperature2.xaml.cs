/*
 * Shows two temperature readings, MOTHERBOARD_Monitor.CPUTemp and CPUTemp2, as three digit images
 * each, in Celsius or Fahrenheit. The constructor sets the image root, draws placeholder digits
 * and starts a background thread. About every three seconds, that thread queues a redraw onto the
 * UI dispatcher. Clicking the °C or °F label flips checkCTemp, and the next queued redraw reads it
 * to pick the unit; the hover handlers only swap the selector images. StopTimer sets b_Timer,
 * which pauses or resumes queuing without ending the thread.
 */
#pragma warning disable 1591

namespace CommandCenter
{
    using System;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Imaging;
    using System.Windows.Threading;
    
    /// <summary>
    /// Temperature2.xaml 的互動邏輯
    /// </summary>

public partial class Temperature2 : UserControl
    {
        /// <summary>
        /// The delegate and thread that run Timer_Timer. Both are created and started once, in the
        /// constructor.
        /// </summary>
        private ThreadStart TS_Timer;
        private Thread Th_Timer;
        /// <summary>
        /// Root of the image folder inside the application package, put before every Pack URI built
        /// here. It comes from the Image_Path resource unless the constructor is given Half_Path.
        /// </summary>
        private string sPath;
        /// <summary>
        /// The worker loop reads this before each pass. When it is false no redraw is queued, so
        /// the digits keep their last images while the thread keeps waking.
        /// </summary>
        private Boolean b_Timer = true;




        private CommandCenter.MB.Mainboard mb = null;

        /// <summary>
        /// True selects Celsius and false selects Fahrenheit. The label click handlers write it and
        /// the redraw delegate reads it; both run on the UI thread, the delegate because it is
        /// dispatched there.
        /// </summary>
        private Boolean checkCTemp = true;
        
        /// <summary>
        /// When Half_Path is not null it replaces the Image_Path resource as the image root for
        /// every picture this control loads.
        /// </summary>
        public Temperature2(CommandCenter.MB.Mainboard _mb, string Half_Path = null)
        {

            this.InitializeComponent();
            mb = _mb;

            sPath = (string)FindResource("Image_Path");
            if(Half_Path != null) sPath = Half_Path;

            t_core.Text = (string)FindResource("m_Core");
            t_socket.Text = "Socket";


            // Both selectors get the disabled image first. The lines below then overwrite them
            // with the Celsius-selected state, which is the value checkCTemp starts with.
            check_c.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\degree_disable.png"));
            check_f.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\degree_disable.png")); 



                t_c.Text = (Char)176 + "C";
                // One opaque white brush is shared by both unit labels.
                SolidColorBrush browb = new SolidColorBrush();
                browb.Color = Color.FromArgb(255, 255, 255, 255);
                t_c.Foreground = browb;

                t_f.Text = (Char)176 + "F";
                t_f.Foreground = browb;

                // Celsius starts selected: its selector shows the down image and the Fahrenheit
                // one shows default, which matches the idle states the mouse-leave handlers
                // restore.
                check_c.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\degree_down.png"));
                checkCTemp = true;
                check_f.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\degree_default.png"));



            // Placeholder digits, replaced as soon as the first queued redraw runs. Number_Null is
            // the blank image used for unused leading slots.
            C_1.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_Null.png"));
            C_2.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_3.png"));      C_3.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_3.png"));
            S_1.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_Null.png"));
            S_2.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_6.png"));      S_3.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_0.png"));



            // A background thread does not keep the process alive, so the endless loop ends when
            // the application exits.
            TS_Timer = new ThreadStart(Timer_Timer);
            Th_Timer = new Thread(TS_Timer);
            Th_Timer.IsBackground = true;
            Th_Timer.Start();
            Class_LogMessage.WriteLog("Temperature2 init ok", false);
        }
        
        /// <summary>
        /// Runs forever on the worker thread. Each pass queues one redraw, or nothing while b_Timer
        /// is false, and then waits three seconds. The redraw goes through the Dispatcher because
        /// the Image controls may only be changed on the UI thread that owns them.
        /// </summary>
        private void Timer_Timer()
        {
            while (true)
            {

                // The try covers only the BeginInvoke call, which returns without waiting. An
                // exception thrown inside the queued delegate is raised on the UI thread, not in
                // this catch.
                try
                {
                    // At Loaded priority the delegate runs after pending data binding and render
                    // work but before input handling.
                    if (b_Timer)
                        this.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, (Action)(() =>
                        {

                            if (checkCTemp == true)
                            {


                                // Digits are right-aligned in three slots from the decimal string.
                                // Length 1 fills only C_3, length 2 fills C_2 and C_3, and a
                                // longer string shows its first three characters. For 45, "45"
                                // gives C_1 blank, C_2 Number_4 and C_3 Number_5. A negative
                                // reading blanks all three slots.
                                if (MOTHERBOARD_Monitor.CPUTemp >= 0)
                                {
                                    if (MOTHERBOARD_Monitor.CPUTemp.ToString().Length == 1)
                                    {
                                        C_1.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_Null.png"));
                                        C_2.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_Null.png"));
                                        C_3.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_" + MOTHERBOARD_Monitor.CPUTemp.ToString().Substring(0, 1) + ".png"));
                                    }
                                    else if (MOTHERBOARD_Monitor.CPUTemp.ToString().Length == 2)
                                    {
                                        C_1.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_Null.png"));
                                        C_2.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_" + MOTHERBOARD_Monitor.CPUTemp.ToString().Substring(0, 1) + ".png"));
                                        C_3.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_" + MOTHERBOARD_Monitor.CPUTemp.ToString().Substring(1, 1) + ".png"));
                                    }
                                    else if (MOTHERBOARD_Monitor.CPUTemp.ToString().Length > 2)
                                    {
                                        C_1.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_" + MOTHERBOARD_Monitor.CPUTemp.ToString().Substring(0, 1) + ".png"));
                                        C_2.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_" + MOTHERBOARD_Monitor.CPUTemp.ToString().Substring(1, 1) + ".png"));
                                        C_3.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_" + MOTHERBOARD_Monitor.CPUTemp.ToString().Substring(2, 1) + ".png"));
                                    }
                                }
                                else
                                {
                                    C_1.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_Null.png"));
                                    C_2.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_Null.png"));
                                    C_3.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_Null.png"));
                                }



                                // CPUTemp2 uses the same layout in the S_ slots. For example, 7
                                // gives S_1 and S_2 blank and S_3 Number_7.
                                if (MOTHERBOARD_Monitor.CPUTemp2 >= 0)
                                {
                                    if (MOTHERBOARD_Monitor.CPUTemp2.ToString().Length == 1)
                                    {
                                        S_1.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_Null.png"));
                                        S_2.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_Null.png"));
                                        S_3.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_" + MOTHERBOARD_Monitor.CPUTemp2.ToString().Substring(0, 1) + ".png"));
                                    }
                                    else if (MOTHERBOARD_Monitor.CPUTemp2.ToString().Length == 2)
                                    {
                                        S_1.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_Null.png"));
                                        S_2.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_" + MOTHERBOARD_Monitor.CPUTemp2.ToString().Substring(0, 1) + ".png"));
                                        S_3.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_" + MOTHERBOARD_Monitor.CPUTemp2.ToString().Substring(1, 1) + ".png"));
                                    }
                                    else if (MOTHERBOARD_Monitor.CPUTemp2.ToString().Length > 2)
                                    {
                                        S_1.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_" + MOTHERBOARD_Monitor.CPUTemp2.ToString().Substring(0, 1) + ".png"));
                                        S_2.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_" + MOTHERBOARD_Monitor.CPUTemp2.ToString().Substring(1, 1) + ".png"));
                                        S_3.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_" + MOTHERBOARD_Monitor.CPUTemp2.ToString().Substring(2, 1) + ".png"));
                                    }
                                }
                                else
                                {
                                    S_1.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_Null.png"));
                                    S_2.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_Null.png"));
                                    S_3.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_Null.png"));
                                }
                            }
                            else
                            {
                                // The conversion uses integer arithmetic, so the division
                                // truncates toward zero before 32 is added. 45 gives 405 / 5 = 81,
                                // plus 32 is 113, drawn as 1, 1, 3. A reading of -10 gives -90 / 5
                                // = -18, plus 32 is 14, which is still shown; -20 gives -4 and
                                // blanks the slots.
                                int TempF = (MOTHERBOARD_Monitor.CPUTemp * 9 / 5 + 32);
                                int TempF2 = (MOTHERBOARD_Monitor.CPUTemp2 * 9 / 5 + 32);

                                // The same right-aligned three-slot layout as the Celsius branch,
                                // applied to the converted value. Here a negative Fahrenheit
                                // result, not a negative reading, is what blanks the slots.
                                if (TempF >= 0)
                                {
                                    if (TempF.ToString().Length == 1)
                                    {
                                        C_1.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_Null.png"));
                                        C_2.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_Null.png"));
                                        C_3.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_" + TempF.ToString().Substring(0, 1) + ".png"));
                                    }
                                    else if (TempF.ToString().Length == 2)
                                    {
                                        C_1.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_Null.png"));
                                        C_2.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_" + TempF.ToString().Substring(0, 1) + ".png"));
                                        C_3.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_" + TempF.ToString().Substring(1, 1) + ".png"));
                                    }
                                    else if (TempF.ToString().Length > 2)
                                    {
                                        C_1.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_" + TempF.ToString().Substring(0, 1) + ".png"));
                                        C_2.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_" + TempF.ToString().Substring(1, 1) + ".png"));
                                        C_3.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_" + TempF.ToString().Substring(2, 1) + ".png"));
                                    }
                                }
                                else
                                {
                                    C_1.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_Null.png"));
                                    C_2.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_Null.png"));
                                    C_3.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_Null.png"));
                                }


                                // The converted CPUTemp2 drives the S_ slots in the same way.
                                if (TempF2 >= 0)
                                {
                                    if (TempF2.ToString().Length == 1)
                                    {
                                        S_1.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_Null.png"));
                                        S_2.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_Null.png"));
                                        S_3.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_" + TempF2.ToString().Substring(0, 1) + ".png"));
                                    }
                                    else if (TempF2.ToString().Length == 2)
                                    {
                                        S_1.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_Null.png"));
                                        S_2.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_" + TempF2.ToString().Substring(0, 1) + ".png"));
                                        S_3.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_" + TempF2.ToString().Substring(1, 1) + ".png"));
                                    }
                                    else if (TempF2.ToString().Length > 2)
                                    {
                                        S_1.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_" + TempF2.ToString().Substring(0, 1) + ".png"));
                                        S_2.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_" + TempF2.ToString().Substring(1, 1) + ".png"));
                                        S_3.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_" + TempF2.ToString().Substring(2, 1) + ".png"));
                                    }
                                }
                                else
                                {
                                    S_1.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_Null.png"));
                                    S_2.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_Null.png"));
                                    S_3.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_Null.png"));
                                }
                            }
                        }));
                }
                catch (Exception e)
                {
                    // Failures are only logged. The loop goes on to the next wait, so one failed
                    // pass does not stop later ones.
                    Class_LogMessage.WriteLog("Timer_Timer Fail: " + e.ToString(), false);

                }

                // A thread joining itself with a timeout can never see itself finish. This line
                // therefore just blocks for 3000 ms, and that sets the interval between queued
                // redraws.
                Thread.CurrentThread.Join(3000);

            }
        }

        /// <summary>
        /// Passing true pauses redraws and false resumes them. The worker thread keeps running
        /// either way, and a redraw that is already queued still runs.
        /// </summary>
        public void StopTimer(Boolean stop)
        {
            if (stop) b_Timer = false; else b_Timer = true;
        }

        /// <summary>
        /// When the mouse leaves the Celsius label, its selector goes back to down if Celsius is
        /// the chosen unit and to default otherwise. This undoes the hover image set by
        /// t_c_MouseEnter.
        /// </summary>
        private void t_c_MouseLeave(object sender, MouseEventArgs e)
        {
            if (checkCTemp == true)
                check_c.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\degree_down.png"));
            else
                check_c.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\degree_default.png"));
        }

        /// <summary>
        /// Selecting Celsius only sets checkCTemp and the selector images. The digits change unit
        /// on the next redraw, up to three seconds later.
        /// </summary>
        private void t_c_MouseDown(object sender, MouseButtonEventArgs e)
        {
            check_c.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\degree_down.png"));
            checkCTemp = true;
            check_f.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\degree_default.png"));
        }

        /// <summary>
        /// The hover image replaces whatever state the selector had, even when Celsius is already
        /// selected.
        /// </summary>
        private void t_c_MouseEnter(object sender, MouseEventArgs e)
        {
            check_c.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\degree_over.png"));
        }

        /// <summary>
        /// Mirror of t_c_MouseLeave for the Fahrenheit selector: it shows down only when Fahrenheit
        /// is selected.
        /// </summary>
        private void t_f_MouseLeave(object sender, MouseEventArgs e)
        {
            if (checkCTemp != true)
                check_f.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\degree_down.png"));
            else
                check_f.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\degree_default.png"));
        }

        /// <summary>
        /// Clearing checkCTemp makes later redraws convert both readings, and the Celsius selector
        /// returns to default.
        /// </summary>
        private void t_f_MouseDown(object sender, MouseButtonEventArgs e)
        {
            check_f.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\degree_down.png"));
            checkCTemp = false;
            check_c.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\degree_default.png"));


        }

        /// <summary>
        /// This hover image stays until t_f_MouseLeave restores the idle state.
        /// </summary>
        private void t_f_MouseEnter(object sender, MouseEventArgs e)
        {
            check_f.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\degree_over.png"));
        }

    }
}

#pragma warning restore 1591
