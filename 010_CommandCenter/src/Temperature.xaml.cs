/*
 * Shows the CPU temperature in Celsius and Fahrenheit, each as three digit images in fixed slots.
 * The constructor resolves the image folder, shows fixed starting digits, and starts a background
 * worker. About every three seconds the worker posts an update to the UI thread. That update reads
 * MOTHERBOARD_Monitor.CPUTemp, derives Fahrenheit and picks one image per digit. StopTimer sets
 * the b_Timer flag, which the worker checks on each pass to decide whether to post.
 */
using System;
using System.Threading;
using System.Linq;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
namespace CommandCenter
{
    /// <summary>
    /// Temperature.xaml 的互動邏輯
    /// </summary>
    public partial class Temperature : UserControl
    {
        ThreadStart TS_Timer;
        /// <summary>
        /// Worker thread started by the constructor; it exits its loop once the dispatcher begins
        /// shutting down.
        /// </summary>
        Thread Th_Timer;
        /// <summary>
        /// The worker reads this each pass and StopTimer writes it; while false the loop keeps
        /// running but posts nothing.
        /// </summary>
        bool b_Timer = true;

        /// <summary>
        /// Folder prefix for every digit image, inserted between the pack URI authority and
        /// "Common\\".
        /// </summary>
        String sPath = "";
        
        CommandCenter.MB.Mainboard mb = null;
        public Temperature(CommandCenter.MB.Mainboard _mb, string Half_Path = null)
        {
            this.InitializeComponent();
            mb = _mb;
            // FindResource throws if the "Image_Path" key cannot be found, so that resource must
            // exist even when a Half_Path override is passed.
            sPath = (string)this.FindResource("Image_Path");
            // Any non-null argument replaces the resource path, an empty string included.
            if (Half_Path != null) sPath = Half_Path;
            char tmp = '°';
            C.Content = tmp + "C /";
            F.Content = tmp + "F";

            // Slots 1, 2 and 3 hold the hundreds, tens and units digits; the Number_Null image
            // leaves a slot blank.
            C_1.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_Null.png"));
            C_2.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_3.png"));
            C_3.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_3.png"));

            F_1.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_Null.png"));
            F_2.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_6.png"));
            F_3.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_0.png"));

            TS_Timer = new ThreadStart(Timer_Timer);
            Th_Timer = new Thread(TS_Timer);
            // As a background thread it does not keep the process alive after the foreground
            // threads end.
            Th_Timer.IsBackground = true;
            Th_Timer.Start();
            Class_LogMessage.WriteLog("Temperature init ok", false);
        }


        /// <summary>
        /// Worker thread that updates the temperature display
        /// </summary>
        void Timer_Timer()
        {
            // Checked once per pass, so after shutdown begins the loop can run for up to one more
            // three-second wait.
            while (!this.Dispatcher.HasShutdownStarted)
            {
                
                try 
                {
                    if (b_Timer)
                    {
                        // UI elements can only be touched on their own thread, so the work is
                        // queued to the dispatcher at Loaded priority without waiting. An
                        // exception inside the lambda is raised later on the UI thread, so the
                        // catch below never sees it.
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {




                            // Integer arithmetic truncates: 37 °C gives 37*9=333, 333/5=66,
                            // 66+32=98, not 98.6.
                            int F = MOTHERBOARD_Monitor.CPUTemp * 9 / 5 + 32;
                            // A negative Celsius value skips the Celsius update, so its slots keep
                            // their previous images.
                            if(MOTHERBOARD_Monitor.CPUTemp>=0)
                            {
                                // The length of the decimal text decides which slots are blanked:
                                // 7 shows blank, blank, 7 and 45 shows blank, 4, 5.
                                if(MOTHERBOARD_Monitor.CPUTemp.ToString().Length == 1)
                                {
                                    C_1.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_Null.png"));
                                    C_2.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_Null.png"));
                                    C_3.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_" + MOTHERBOARD_Monitor.CPUTemp.ToString().Substring(0, 1) + ".png"));
                                }
                                else if(MOTHERBOARD_Monitor.CPUTemp.ToString().Length == 2)
                                {
                                    C_1.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_Null.png"));
                                    C_2.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_" + MOTHERBOARD_Monitor.CPUTemp.ToString().Substring(0, 1) + ".png"));
                                    C_3.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_" + MOTHERBOARD_Monitor.CPUTemp.ToString().Substring(1, 1) + ".png")); 
                                }
                                else if (MOTHERBOARD_Monitor.CPUTemp.ToString().Length > 2)
                                {
                                    // Only the first three characters are drawn: 105 shows 1, 0,
                                    // 5.
                                    C_1.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_" + MOTHERBOARD_Monitor.CPUTemp.ToString().Substring(0, 1) + ".png"));
                                    C_2.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_" + MOTHERBOARD_Monitor.CPUTemp.ToString().Substring(1, 1) + ".png"));
                                    C_3.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_" + MOTHERBOARD_Monitor.CPUTemp.ToString().Substring(2, 1) + ".png"));
                                }
                            }
                            // This is checked apart from Celsius, so the two can differ: -10 °C
                            // gives -90/5=-18, -18+32=14, and the Fahrenheit slots update while
                            // Celsius stays unchanged.
                            if (F >= 0)
                            {
                                // Same slot rule as Celsius: 98 shows blank, 9, 8 and 212 (from
                                // 100 °C) shows 2, 1, 2.
                                if (F.ToString().Length == 1)
                                {
                                    F_1.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_Null.png"));
                                    F_2.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_Null.png"));
                                    F_3.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_" + F.ToString().Substring(0, 1) + ".png"));
                                }
                                else if (F.ToString().Length == 2)
                                {
                                    F_1.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_Null.png"));
                                    F_2.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_" + F.ToString().Substring(0, 1) + ".png"));
                                    F_3.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_" + F.ToString().Substring(1, 1) + ".png"));
                                }
                                else if (F.ToString().Length > 2)
                                {
                                    F_1.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_" + F.ToString().Substring(0, 1) + ".png"));
                                    F_2.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_" + F.ToString().Substring(1, 1) + ".png"));
                                    F_3.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Common\\Number_" + F.ToString().Substring(2, 1) + ".png"));
                                }
                            }
                        }), System.Windows.Threading.DispatcherPriority.Loaded);
                    }
                }
                catch(Exception ex) { Class_LogMessage.WriteLog("Timer_Timer Fail: " + ex.ToString(), false); }
                // A thread joining itself returns only when the timeout ends, so this pauses the
                // loop for 3000 ms.
                Thread.CurrentThread.Join(3000);
            }
        }

        /// <summary>
        /// 暫停或繼續畫面更新
        /// </summary>
        /// <param name="stop">True:停止更新 於 False:繼續更新</param>
        public void StopTimer(bool stop)
        {
            // Only the flag changes and the thread keeps running, so resuming takes effect on its
            // next pass, up to three seconds later.
            if (stop)
            {
                b_Timer = false;
            }
            else
            {
                b_Timer = true;
            }
        }

    }
}
