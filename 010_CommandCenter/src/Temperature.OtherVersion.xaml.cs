/*
 * Shows a live mainboard temperature in Celsius and Fahrenheit as three digit images each,
 * refreshed every three seconds. The constructor picks the image folder, sets the unit labels,
 * seeds the digits and starts a background polling thread. Each pass of that thread queues one
 * refresh on the UI dispatcher, which reads the sensor, converts it and swaps the digit images.
 * StopTimer flips a shared flag that the thread checks before each refresh, so polling can be
 * paused and resumed without ending the thread.
 */
namespace CommandCenter
{
    using CommandCenter.MB;
    using System;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Imaging;
    using System.Windows.Threading;

    public partial class Temperature : UserControl
    {
        /// <summary>
        /// Shared between StopTimer on the caller's thread and the polling loop; while false the
        /// loop still wakes every three seconds but queues no refresh.
        /// </summary>
        private bool b_Timer = true;
        private Mainboard mb = null;
        private string sPath;
        private Thread Th_Timer;
        private ThreadStart TS_Timer;

        /// <summary>
        /// Half_Path, when given, replaces the default image folder entirely rather than being
        /// appended to it.
        /// </summary>
        public Temperature(Mainboard _mb, string Half_Path = null)
        {
            this.InitializeComponent();
            this.mb = _mb;
            this.sPath = MOTHERBOARD_VARIABLE.Image_Path;
            if (Half_Path != null)
            {
                this.sPath = Half_Path;
            }
            char ch = '°';
            this.C.Content = ch + "C /";
            this.F.Content = ch + "F";
            // For these three board types the unit labels are hidden; any other type leaves them
            // visible.
            switch (MOTHERBOARD_VARIABLE.mb_type)
            {
                case SPECIAL_MB_TYPE.Common:
                    this.C.Visibility = Visibility.Hidden;
                    this.F.Visibility = Visibility.Hidden;
                    break;

                case SPECIAL_MB_TYPE.Gaming_Series:
                    this.C.Visibility = Visibility.Hidden;
                    this.F.Visibility = Visibility.Hidden;
                    break;

                case SPECIAL_MB_TYPE.Gaming_MPower:
                    this.C.Visibility = Visibility.Hidden;
                    this.F.Visibility = Visibility.Hidden;
                    break;
            }
            // Fixed starting digits, shown until the first queued refresh replaces them.
            this.C_1.Source = new BitmapImage(new Uri("Pack://application:,,,"  + this.sPath + "Common\\Number_Null.png"));
            this.C_2.Source = new BitmapImage(new Uri("Pack://application:,,,"  + this.sPath + "Common\\Number_3.png"));
            this.C_3.Source = new BitmapImage(new Uri("Pack://application:,,,"  + this.sPath + "Common\\Number_3.png"));
            this.F_1.Source = new BitmapImage(new Uri("Pack://application:,,,"  + this.sPath + "Common\\Number_Null.png"));
            this.F_2.Source = new BitmapImage(new Uri("Pack://application:,,,"  + this.sPath + "Common\\Number_6.png"));
            this.F_3.Source = new BitmapImage(new Uri("Pack://application:,,,"  + this.sPath + "Common\\Number_0.png"));
            this.TS_Timer = new ThreadStart(this.Timer_Timer);
            // The thread is a background thread, so it does not keep the process alive on shutdown.
            this.Th_Timer = new Thread(this.TS_Timer);
            this.Th_Timer.IsBackground = true;
            this.Th_Timer.Start();
        }

        /// <summary>
        /// Never returns; it ends only when the process exits, which the background flag allows.
        /// </summary>
        private void Timer_Timer()
        {
            while (true)
            {
                try
                {
                    if (this.b_Timer)
                    {
                        // The work is posted with BeginInvoke because the image controls belong to
                        // the UI thread; the sensor read itself therefore also runs on the UI
                        // thread.
                        this.Dispatcher.BeginInvoke(new Action(() => {
                                                        int Temperature = this.mb.getTemp(0x79, true);
                                                        // Integer arithmetic, so the result truncates: 45
                                                        // gives 45*9=405, 405/5=81, 81+32=113.
                                                        var Fahrenheit = Temperature * 9 / 5 + 32;
                                                        // Values of one or two characters are right-aligned:
                                                        // the first slot goes blank and the digits fill
                                                        // slots two and three, e.g. 45 gives blank, 4, 5.
                                                        if (Temperature.ToString().Length < 3)
                                                        {
                                                            C_1.Source = new BitmapImage(new Uri("Pack://application:,,," + this.sPath + "Common\\Number_Null.png"));
                                                            C_2.Source = new BitmapImage(new Uri("Pack://application:,,," + this.sPath + "Common\\Number_" + Temperature.ToString().Substring(0, 1) + ".png"));
                                                            // A single-digit value has no second character, so
                                                            // the third slot is not assigned here.
                                                            if (Temperature > 9)
                                                            {
                                                                C_3.Source = new BitmapImage(new Uri("Pack://application:,,," + this.sPath + "Common\\Number_" + Temperature.ToString().Substring(1, 1) + ".png"));
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Three-digit values use all three slots, e.g. 113
                                                            // gives 1, 1, 3.
                                                            C_1.Source = new BitmapImage(new Uri("Pack://application:,,," + this.sPath + "Common\\Number_" + Temperature.ToString().Substring(0, 1) + ".png"));
                                                            if (Temperature > 9)
                                                            {
                                                                C_2.Source = new BitmapImage(new Uri("Pack://application:,,," + this.sPath + "Common\\Number_" + Temperature.ToString().Substring(1, 1) + ".png"));
                                                            }
                                                            if (Temperature > 99)
                                                            {
                                                                C_3.Source = new BitmapImage(new Uri("Pack://application:,,," + this.sPath + "Common\\Number_" + Temperature.ToString().Substring(2, 1) + ".png"));
                                                            }
                                                        }
                                                        // Same right-aligned layout as the Celsius digits,
                                                        // applied to the converted value.
                                                        if (Fahrenheit.ToString().Length < 3)
                                                        {
                                                            F_1.Source = new BitmapImage(new Uri("Pack://application:,,," + this.sPath + "Common\\Number_Null.png"));
                                                            F_2.Source = new BitmapImage(new Uri("Pack://application:,,," + this.sPath + "Common\\Number_" + Fahrenheit.ToString().Substring(0, 1) + ".png"));
                                                            if (Fahrenheit > 9)
                                                            {
                                                                F_3.Source = new BitmapImage(new Uri("Pack://application:,,," + this.sPath + "Common\\Number_" + Fahrenheit.ToString().Substring(1, 1) + ".png"));
                                                            }
                                                        }
                                                        else
                                                        {
                                                            F_1.Source = new BitmapImage(new Uri("Pack://application:,,," + this.sPath + "Common\\Number_" + Fahrenheit.ToString().Substring(0, 1) + ".png"));
                                                            if (Fahrenheit > 9)
                                                            {
                                                                F_2.Source = new BitmapImage(new Uri("Pack://application:,,," + this.sPath + "Common\\Number_" + Fahrenheit.ToString().Substring(1, 1) + ".png"));
                                                            }
                                                            if (Fahrenheit > 99)
                                                            {
                                                                F_3.Source = new BitmapImage(new Uri("Pack://application:,,," + this.sPath + "Common\\Number_" + Fahrenheit.ToString().Substring(2, 1) + ".png"));
                                                            }
                                                        }
                                                      }), DispatcherPriority.Loaded, new object[0]);
                    }
                }
                catch
                {
                }
                // 0xbb8 is 3000 milliseconds; joining the current thread with a timeout cannot
                // complete early, so this acts as a three-second pause between passes.
                Thread.CurrentThread.Join(0xbb8);
            }
        }

        /// <summary>
        /// Only changes the flag; the thread keeps running, and a refresh already queued on the
        /// dispatcher still runs after a stop.
        /// </summary>
        public void StopTimer(bool stop)
        {
            if (stop)
            {
                this.b_Timer = false;
            }
            else
            {
                this.b_Timer = true;
            }
        }
    }
}
