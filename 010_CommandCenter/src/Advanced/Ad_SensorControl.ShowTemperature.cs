/*
 * Refreshes the sensor window's temperature and fan display from the readings exposed by
 * MOTHERBOARD_Monitor. The handler first turns each of thirteen temperatures into a pair of 0-to-1
 * yellow and red weights. It packs the raw values and weights into a new Stu object and makes that
 * the window's DataContext, so bound elements pick them up. It then writes readings straight into
 * the named text blocks, blanking any whose sMB.SystemInfor entry is null or empty, and finally
 * enables, shows or hides each fan port and button. Nothing is kept between calls; each run
 * rebuilds everything from the current readings.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using CommandCenter;
using CommandCenter.MB;


namespace CommandCenter.Advanced
{
    /// <summary>
    /// SensorControl.xaml 的互動邏輯
    /// </summary>
    public partial class Ad_SensorControl : Window
    {
        /// <summary>
        /// Has the EventHandler shape, so it can be attached to a timer's tick. It reads only
        /// current sensor values, so it may run any number of times. It touches WPF controls
        /// directly, so it must run on the window's UI thread, as a DispatcherTimer tick does.
        /// </summary>
        private void Timer_ShowTemp(Object sender, EventArgs e)
        {

            #region Colorful Font

            // All twenty-six weights start at zero because each yellow chain ends in an else-if
            // with no final else. Without these initialisers the compiler could not prove the
            // variables are assigned, and a value that passes none of the tests keeps 0.
            double CPU_Yellow = 0, CPU_Red = 0, CPU2_Yellow = 0, CPU2_Red = 0;
            double SYS_Yellow = 0, SYS_Red = 0, NB_Yellow = 0, NB_Red = 0;
            double SYS2_Yellow = 0, SYS2_Red = 0, SYS3_Yellow = 0, SYS3_Red = 0;
            double SYS4_Yellow = 0, SYS4_Red = 0, SYS5_Yellow = 0, SYS5_Red = 0;
            double SYS6_Yellow = 0, SYS6_Red = 0, SYS7_Yellow = 0, SYS7_Red = 0;
            double SYS8_Yellow = 0, SYS8_Red = 0, SYS9_Yellow = 0, SYS9_Red = 0;
            double SYS10_Yellow = 0, SYS10_Red = 0;
            // Yellow ramps linearly from 0 at a reading of 30 to 1 at 45, using the long constant
            // 1/15. A reading of 36 gives (36 - 30) / 15 = 0.4; a reading of 30 or below gives 0,
            // and 45 or above gives 1. Every sensor block below repeats this rule with the same
            // bounds.
            if (MOTHERBOARD_Monitor.CPUTemp < 45 && MOTHERBOARD_Monitor.CPUTemp > 30)
            { CPU_Yellow = (0.066666666666666666666666666666667 * (MOTHERBOARD_Monitor.CPUTemp - 30)); }
            else if (MOTHERBOARD_Monitor.CPUTemp <= 30)
            { CPU_Yellow = 0; }
            else if (MOTHERBOARD_Monitor.CPUTemp >= 45)
            { CPU_Yellow = 1; }

            // Red starts where yellow saturates: below 45 it is 0, from 45 to 60 it rises by 1/15
            // per unit, and above 60 it is 1. A reading of 50 gives (50 - 45) / 15 ≈ 0.33, and 60
            // reaches about 1 through the formula, so the ramp has no jump. At 45, yellow is
            // already 1 and red is 0.
            if (MOTHERBOARD_Monitor.CPUTemp < 45)
            { CPU_Red = 0; }
            else if (MOTHERBOARD_Monitor.CPUTemp > 60)
            { CPU_Red = 1; }
            else
            { CPU_Red = (0.066666666666666666666666666666667 * (MOTHERBOARD_Monitor.CPUTemp - 45)); }


            // The second CPU reading uses the same 30/45/60 bounds. Its weights are computed even
            // when its label below is blanked, so the values placed in Stu never depend on the sMB
            // check.
            if (MOTHERBOARD_Monitor.CPUTemp2 < 45 && MOTHERBOARD_Monitor.CPUTemp2 > 30)
            { CPU2_Yellow = (0.066666666666666666666666666666667 * (MOTHERBOARD_Monitor.CPUTemp2 - 30)); }
            else if (MOTHERBOARD_Monitor.CPUTemp2 <= 30)
            { CPU2_Yellow = 0; }
            else if (MOTHERBOARD_Monitor.CPUTemp2 >= 45)
            { CPU2_Yellow = 1; }

            if (MOTHERBOARD_Monitor.CPUTemp2 < 45)
            { CPU2_Red = 0; }
            else if (MOTHERBOARD_Monitor.CPUTemp2 > 60)
            { CPU2_Red = 1; }
            else
            { CPU2_Red = (0.066666666666666666666666666666667 * (MOTHERBOARD_Monitor.CPUTemp2 - 45)); }



            // SYSTemp, like CPUTemp, is never blanked below, so its weights and its label are
            // always both filled.
            if (MOTHERBOARD_Monitor.SYSTemp < 45 && MOTHERBOARD_Monitor.SYSTemp > 30)
            { SYS_Yellow = (0.066666666666666666666666666666667 * (MOTHERBOARD_Monitor.SYSTemp - 30)); }
            else if (MOTHERBOARD_Monitor.SYSTemp <= 30)
            { SYS_Yellow = 0; }
            else if (MOTHERBOARD_Monitor.SYSTemp >= 45)
            { SYS_Yellow = 1; }

            if (MOTHERBOARD_Monitor.SYSTemp < 45)
            { SYS_Red = 0; }
            else if (MOTHERBOARD_Monitor.SYSTemp > 60)
            { SYS_Red = 1; }
            else
            { SYS_Red = (0.066666666666666666666666666666667 * (MOTHERBOARD_Monitor.SYSTemp - 45)); }



            // NBTemp gets the same two ramps. Because each block repeats the constants inline,
            // changing a threshold means editing both chains for all thirteen sensors.
            if (MOTHERBOARD_Monitor.NBTemp < 45 && MOTHERBOARD_Monitor.NBTemp > 30)
            { NB_Yellow = (0.066666666666666666666666666666667 * (MOTHERBOARD_Monitor.NBTemp - 30)); }
            else if (MOTHERBOARD_Monitor.NBTemp <= 30)
            { NB_Yellow = 0; }
            else if (MOTHERBOARD_Monitor.NBTemp >= 45)
            { NB_Yellow = 1; }

            if (MOTHERBOARD_Monitor.NBTemp < 45)
            { NB_Red = 0; }
            else if (MOTHERBOARD_Monitor.NBTemp > 60)
            { NB_Red = 1; }
            else
            { NB_Red = (0.066666666666666666666666666666667 * (MOTHERBOARD_Monitor.NBTemp - 45)); }



            // SYSTemp2 through SYSTemp10 follow. Each block derives its yellow and red weight only
            // from its own reading, so the blocks are independent, as long as the matching Stu
            // assignments are kept in step.
            if (MOTHERBOARD_Monitor.SYSTemp2 < 45 && MOTHERBOARD_Monitor.SYSTemp2 > 30)
            { SYS2_Yellow = (0.066666666666666666666666666666667 * (MOTHERBOARD_Monitor.SYSTemp2 - 30)); }
            else if (MOTHERBOARD_Monitor.SYSTemp2 <= 30)
            { SYS2_Yellow = 0; }
            else if (MOTHERBOARD_Monitor.SYSTemp2 >= 45)
            { SYS2_Yellow = 1; }

            if (MOTHERBOARD_Monitor.SYSTemp2 < 45)
            { SYS2_Red = 0; }
            else if (MOTHERBOARD_Monitor.SYSTemp2 > 60)
            { SYS2_Red = 1; }
            else
            { SYS2_Red = (0.066666666666666666666666666666667 * (MOTHERBOARD_Monitor.SYSTemp2 - 45)); }



            if (MOTHERBOARD_Monitor.SYSTemp3 < 45 && MOTHERBOARD_Monitor.SYSTemp3 > 30)
            { SYS3_Yellow = (0.066666666666666666666666666666667 * (MOTHERBOARD_Monitor.SYSTemp3 - 30)); }
            else if (MOTHERBOARD_Monitor.SYSTemp3 <= 30)
            { SYS3_Yellow = 0; }
            else if (MOTHERBOARD_Monitor.SYSTemp3 >= 45)
            { SYS3_Yellow = 1; }

            if (MOTHERBOARD_Monitor.SYSTemp3 < 45)
            { SYS3_Red = 0; }
            else if (MOTHERBOARD_Monitor.SYSTemp3 > 60)
            { SYS3_Red = 1; }
            else
            { SYS3_Red = (0.066666666666666666666666666666667 * (MOTHERBOARD_Monitor.SYSTemp3 - 45)); }



            if (MOTHERBOARD_Monitor.SYSTemp4 < 45 && MOTHERBOARD_Monitor.SYSTemp4 > 30)
            { SYS4_Yellow = (0.066666666666666666666666666666667 * (MOTHERBOARD_Monitor.SYSTemp4 - 30)); }
            else if (MOTHERBOARD_Monitor.SYSTemp4 <= 30)
            { SYS4_Yellow = 0; }
            else if (MOTHERBOARD_Monitor.SYSTemp4 >= 45)
            { SYS4_Yellow = 1; }

            if (MOTHERBOARD_Monitor.SYSTemp4 < 45)
            { SYS4_Red = 0; }
            else if (MOTHERBOARD_Monitor.SYSTemp4 > 60)
            { SYS4_Red = 1; }
            else
            { SYS4_Red = (0.066666666666666666666666666666667 * (MOTHERBOARD_Monitor.SYSTemp4 - 45)); }



            if (MOTHERBOARD_Monitor.SYSTemp5 < 45 && MOTHERBOARD_Monitor.SYSTemp5 > 30)
            { SYS5_Yellow = (0.066666666666666666666666666666667 * (MOTHERBOARD_Monitor.SYSTemp5 - 30)); }
            else if (MOTHERBOARD_Monitor.SYSTemp5 <= 30)
            { SYS5_Yellow = 0; }
            else if (MOTHERBOARD_Monitor.SYSTemp5 >= 45)
            { SYS5_Yellow = 1; }

            if (MOTHERBOARD_Monitor.SYSTemp5 < 45)
            { SYS5_Red = 0; }
            else if (MOTHERBOARD_Monitor.SYSTemp5 > 60)
            { SYS5_Red = 1; }
            else
            { SYS5_Red = (0.066666666666666666666666666666667 * (MOTHERBOARD_Monitor.SYSTemp5 - 45)); }



            if (MOTHERBOARD_Monitor.SYSTemp6 < 45 && MOTHERBOARD_Monitor.SYSTemp6 > 30)
            { SYS6_Yellow = (0.066666666666666666666666666666667 * (MOTHERBOARD_Monitor.SYSTemp6 - 30)); }
            else if (MOTHERBOARD_Monitor.SYSTemp6 <= 30)
            { SYS6_Yellow = 0; }
            else if (MOTHERBOARD_Monitor.SYSTemp6 >= 45)
            { SYS6_Yellow = 1; }

            if (MOTHERBOARD_Monitor.SYSTemp6 < 45)
            { SYS6_Red = 0; }
            else if (MOTHERBOARD_Monitor.SYSTemp6 > 60)
            { SYS6_Red = 1; }
            else
            { SYS6_Red = (0.066666666666666666666666666666667 * (MOTHERBOARD_Monitor.SYSTemp6 - 45)); }



            if (MOTHERBOARD_Monitor.SYSTemp7 < 45 && MOTHERBOARD_Monitor.SYSTemp7 > 30)
            { SYS7_Yellow = (0.066666666666666666666666666666667 * (MOTHERBOARD_Monitor.SYSTemp7 - 30)); }
            else if (MOTHERBOARD_Monitor.SYSTemp7 <= 30)
            { SYS7_Yellow = 0; }
            else if (MOTHERBOARD_Monitor.SYSTemp7 >= 45)
            { SYS7_Yellow = 1; }

            if (MOTHERBOARD_Monitor.SYSTemp7 < 45)
            { SYS7_Red = 0; }
            else if (MOTHERBOARD_Monitor.SYSTemp7 > 60)
            { SYS7_Red = 1; }
            else
            { SYS7_Red = (0.066666666666666666666666666666667 * (MOTHERBOARD_Monitor.SYSTemp7 - 45)); }



            if (MOTHERBOARD_Monitor.SYSTemp8 < 45 && MOTHERBOARD_Monitor.SYSTemp8 > 30)
            { SYS8_Yellow = (0.066666666666666666666666666666667 * (MOTHERBOARD_Monitor.SYSTemp8 - 30)); }
            else if (MOTHERBOARD_Monitor.SYSTemp8 <= 30)
            { SYS8_Yellow = 0; }
            else if (MOTHERBOARD_Monitor.SYSTemp8 >= 45)
            { SYS8_Yellow = 1; }

            if (MOTHERBOARD_Monitor.SYSTemp8 < 45)
            { SYS8_Red = 0; }
            else if (MOTHERBOARD_Monitor.SYSTemp8 > 60)
            { SYS8_Red = 1; }
            else
            { SYS8_Red = (0.066666666666666666666666666666667 * (MOTHERBOARD_Monitor.SYSTemp8 - 45)); }



            if (MOTHERBOARD_Monitor.SYSTemp9 < 45 && MOTHERBOARD_Monitor.SYSTemp9 > 30)
            { SYS9_Yellow = (0.066666666666666666666666666666667 * (MOTHERBOARD_Monitor.SYSTemp9 - 30)); }
            else if (MOTHERBOARD_Monitor.SYSTemp9 <= 30)
            { SYS9_Yellow = 0; }
            else if (MOTHERBOARD_Monitor.SYSTemp9 >= 45)
            { SYS9_Yellow = 1; }

            if (MOTHERBOARD_Monitor.SYSTemp9 < 45)
            { SYS9_Red = 0; }
            else if (MOTHERBOARD_Monitor.SYSTemp9 > 60)
            { SYS9_Red = 1; }
            else
            { SYS9_Red = (0.066666666666666666666666666666667 * (MOTHERBOARD_Monitor.SYSTemp9 - 45)); }



            // This is the last pair of ramps; after it, every weight has been set from its own
            // sensor's reading.
            if (MOTHERBOARD_Monitor.SYSTemp10 < 45 && MOTHERBOARD_Monitor.SYSTemp10 > 30)
            { SYS10_Yellow = (0.066666666666666666666666666666667 * (MOTHERBOARD_Monitor.SYSTemp10 - 30)); }
            else if (MOTHERBOARD_Monitor.SYSTemp10 <= 30)
            { SYS10_Yellow = 0; }
            else if (MOTHERBOARD_Monitor.SYSTemp10 >= 45)
            { SYS10_Yellow = 1; }

            if (MOTHERBOARD_Monitor.SYSTemp10 < 45)
            { SYS10_Red = 0; }
            else if (MOTHERBOARD_Monitor.SYSTemp10 > 60)
            { SYS10_Red = 1; }
            else
            { SYS10_Red = (0.066666666666666666666666666666667 * (MOTHERBOARD_Monitor.SYSTemp10 - 45)); }
            #endregion


            // A new Stu is built on every call rather than updated in place. Replacing DataContext
            // below makes WPF re-resolve every binding that inherits it, so change notification
            // inside Stu is not relied on.
            Stu Control = new Stu();
            // The text forms come from Convert.ToString and are filled for all thirteen sensors
            // unconditionally, unlike the value_* labels further down, which may be blanked.
            Control.TEMP_CPU = Convert.ToString(MOTHERBOARD_Monitor.CPUTemp);
            Control.TEMP_CPU2 = Convert.ToString(MOTHERBOARD_Monitor.CPUTemp2);
            Control.TEMP_SYS = Convert.ToString(MOTHERBOARD_Monitor.SYSTemp);
            Control.TEMP_NB = Convert.ToString(MOTHERBOARD_Monitor.NBTemp);
            Control.TEMP_SYS2 = Convert.ToString(MOTHERBOARD_Monitor.SYSTemp2);
            Control.TEMP_SYS3 = Convert.ToString(MOTHERBOARD_Monitor.SYSTemp3);
            Control.TEMP_SYS4 = Convert.ToString(MOTHERBOARD_Monitor.SYSTemp4);
            Control.TEMP_SYS5 = Convert.ToString(MOTHERBOARD_Monitor.SYSTemp5);
            Control.TEMP_SYS6 = Convert.ToString(MOTHERBOARD_Monitor.SYSTemp6);
            Control.TEMP_SYS7 = Convert.ToString(MOTHERBOARD_Monitor.SYSTemp7);
            Control.TEMP_SYS8 = Convert.ToString(MOTHERBOARD_Monitor.SYSTemp8);
            Control.TEMP_SYS9 = Convert.ToString(MOTHERBOARD_Monitor.SYSTemp9);
            Control.TEMP_SYS10 = Convert.ToString(MOTHERBOARD_Monitor.SYSTemp10);

            // The weights are copied one for one. Each Yellow/Red pair must come from the matching
            // sensor's variables, because a swapped name would colour one sensor by another's
            // reading without any compile error.
            Control.TEMP_CPU_Yellow = CPU_Yellow;
            Control.TEMP_CPU_Red = CPU_Red;
            Control.TEMP_CPU2_Yellow = CPU2_Yellow;
            Control.TEMP_CPU2_Red = CPU2_Red;
            Control.TEMP_SYS_Yellow = SYS_Yellow;
            Control.TEMP_SYS_Red = SYS_Red;
            Control.TEMP_NB_Yellow = NB_Yellow;
            Control.TEMP_NB_Red = NB_Red;
            Control.TEMP_SYS2_Yellow = SYS2_Yellow;
            Control.TEMP_SYS2_Red = SYS2_Red;
            Control.TEMP_SYS3_Yellow = SYS3_Yellow;
            Control.TEMP_SYS3_Red = SYS3_Red;
            Control.TEMP_SYS4_Yellow = SYS4_Yellow;
            Control.TEMP_SYS4_Red = SYS4_Red;
            Control.TEMP_SYS5_Yellow = SYS5_Yellow;
            Control.TEMP_SYS5_Red = SYS5_Red;
            Control.TEMP_SYS6_Yellow = SYS6_Yellow;
            Control.TEMP_SYS6_Red = SYS6_Red;
            Control.TEMP_SYS7_Yellow = SYS7_Yellow;
            Control.TEMP_SYS7_Red = SYS7_Red;
            Control.TEMP_SYS8_Yellow = SYS8_Yellow;
            Control.TEMP_SYS8_Red = SYS8_Red;
            Control.TEMP_SYS9_Yellow = SYS9_Yellow;
            Control.TEMP_SYS9_Red = SYS9_Red;
            Control.TEMP_SYS10_Yellow = SYS10_Yellow;
            Control.TEMP_SYS10_Red = SYS10_Red;

            // DataContext is set only after every field is filled. Assigning it earlier could
            // leave bound elements showing whatever Stu held at that moment.
            this.DataContext = Control;


            #region TEMP

            // The first CPU temperature and the first system temperature are written without any
            // sMB check, so they are shown even when other sensors are blanked.
            value_cputemp.Text = Convert.ToString(MOTHERBOARD_Monitor.CPUTemp);

            // Every other temperature label follows one rule. When sMB.SystemInfor for the listed
            // index returns null or an empty string, the label is cleared; otherwise the reading
            // is shown. string.Format("") simply yields an empty string.
            if (string.IsNullOrEmpty(sMB.SystemInfor(93, 0)))
                value_cputemp2.Text = string.Format("");
            else
                value_cputemp2.Text = Convert.ToString(MOTHERBOARD_Monitor.CPUTemp2);

            value_systemp.Text = Convert.ToString(MOTHERBOARD_Monitor.SYSTemp);

            // Indices 83 to 93 gate the temperature labels. Index 93 gates CPUTemp2 while 83 gates
            // NBTemp, so the index order does not follow the label order.
            if (string.IsNullOrEmpty(sMB.SystemInfor(83, 0)))
                value_nbtemp.Text = string.Format("");
            else
                value_nbtemp.Text = Convert.ToString(MOTHERBOARD_Monitor.NBTemp);

            if (string.IsNullOrEmpty(sMB.SystemInfor(84, 0)))
                value_systemp2.Text = string.Format("");
            else
                value_systemp2.Text = Convert.ToString(MOTHERBOARD_Monitor.SYSTemp2);

            if (string.IsNullOrEmpty(sMB.SystemInfor(85, 0)))
                value_systemp3.Text = string.Format("");
            else
                value_systemp3.Text = Convert.ToString(MOTHERBOARD_Monitor.SYSTemp3);

            if (string.IsNullOrEmpty(sMB.SystemInfor(86, 0)))
                value_systemp4.Text = string.Format("");
            else
                value_systemp4.Text = Convert.ToString(MOTHERBOARD_Monitor.SYSTemp4);

            if (string.IsNullOrEmpty(sMB.SystemInfor(87, 0)))
                value_systemp5.Text = string.Format("");
            else
                value_systemp5.Text = Convert.ToString(MOTHERBOARD_Monitor.SYSTemp5);

            if (string.IsNullOrEmpty(sMB.SystemInfor(88, 0)))
                value_systemp6.Text = string.Format("");
            else
                value_systemp6.Text = Convert.ToString(MOTHERBOARD_Monitor.SYSTemp6);

            if (string.IsNullOrEmpty(sMB.SystemInfor(89, 0)))
                value_systemp7.Text = string.Format("");
            else
                value_systemp7.Text = Convert.ToString(MOTHERBOARD_Monitor.SYSTemp7);

            if (string.IsNullOrEmpty(sMB.SystemInfor(90, 0)))
                value_systemp8.Text = string.Format("");
            else
                value_systemp8.Text = Convert.ToString(MOTHERBOARD_Monitor.SYSTemp8);

            if (string.IsNullOrEmpty(sMB.SystemInfor(91, 0)))
                value_systemp9.Text = string.Format("");
            else
                value_systemp9.Text = Convert.ToString(MOTHERBOARD_Monitor.SYSTemp9);

            // Index 92 gates SYSTemp10, the last system temperature. A new sensor label would need
            // its own index check in this same pattern.
            if (string.IsNullOrEmpty(sMB.SystemInfor(92, 0)))
                value_systemp10.Text = string.Format("");
            else
                value_systemp10.Text = Convert.ToString(MOTHERBOARD_Monitor.SYSTemp10);
            #endregion

            #region Fan
            // Fan labels use indices 59 to 68 in the same blank-or-show pattern. Each reading is
            // formatted with "{0}", which gives its default string form.
            if (string.IsNullOrEmpty(sMB.SystemInfor(59, 0)))
                value_cpufan1.Text = string.Format("");
            else
                value_cpufan1.Text = String.Format("{0}", MOTHERBOARD_Monitor.CPUFan);

            // The label value_cpufan2 shows PUMPFan, and value_optfan1 and value_optfan2 below
            // show SYSFan4 and SYSFan5. Label names therefore do not match reading names one for
            // one.
            if (string.IsNullOrEmpty(sMB.SystemInfor(60, 0)))
                value_cpufan2.Text = string.Format("");
            else
                value_cpufan2.Text = String.Format("{0}", MOTHERBOARD_Monitor.PUMPFan);

            if (string.IsNullOrEmpty(sMB.SystemInfor(61, 0)))
                value_sysfan1.Text = string.Format("");
            else
                value_sysfan1.Text = String.Format("{0}", MOTHERBOARD_Monitor.SYSFan1);

            if (string.IsNullOrEmpty(sMB.SystemInfor(62, 0)))
                value_sysfan2.Text = string.Format("");
            else
                value_sysfan2.Text = String.Format("{0}", MOTHERBOARD_Monitor.SYSFan2);

            if (string.IsNullOrEmpty(sMB.SystemInfor(63, 0)))
                value_sysfan3.Text = string.Format("");
            else
                value_sysfan3.Text = String.Format("{0}", MOTHERBOARD_Monitor.SYSFan3);

            // SYSFan4 goes into value_optfan1, and index 64 later drives opt_port and Btn_Opt too.
            // The three stay consistent only if they are edited together.
            if (string.IsNullOrEmpty(sMB.SystemInfor(64, 0)))
                value_optfan1.Text = string.Format("");
            else
                value_optfan1.Text = String.Format("{0}", MOTHERBOARD_Monitor.SYSFan4);

            if (string.IsNullOrEmpty(sMB.SystemInfor(65, 0)))
                value_optfan2.Text = string.Format("");
            else
                value_optfan2.Text = String.Format("{0}", MOTHERBOARD_Monitor.SYSFan5);

            if (string.IsNullOrEmpty(sMB.SystemInfor(66, 0)))
                value_sysfan6.Text = string.Format("");
            else
                value_sysfan6.Text = String.Format("{0}", MOTHERBOARD_Monitor.SYSFan6);

            if (string.IsNullOrEmpty(sMB.SystemInfor(67, 0)))
                value_sysfan7.Text = string.Format("");
            else
                value_sysfan7.Text = String.Format("{0}", MOTHERBOARD_Monitor.SYSFan7);

            // Index 68 with SYSFan8 closes the fan list. These ten indices are queried again, one
            // by one, in the next region.
            if (string.IsNullOrEmpty(sMB.SystemInfor(68, 0)))
                value_sysfan8.Text = string.Format("");
            else
                value_sysfan8.Text = String.Format("{0}", MOTHERBOARD_Monitor.SYSFan8);
            
            #endregion

            #region DisOreEnable
            // The CPU and pump ports depend only on their reading being above zero, with no sMB
            // check, whereas their labels above are gated by indices 59 and 60. A zero or negative
            // reading disables the port.
            cpu_port.IsEnabled = MOTHERBOARD_Monitor.CPUFan > 0 ? true : false;
            cpu2_port.IsEnabled = MOTHERBOARD_Monitor.PUMPFan > 0 ? true : false;
            // The remaining ports need both a non-empty sMB.SystemInfor entry and a reading above
            // zero. The nested conditional works like this: an empty entry gives false, otherwise
            // the reading test decides. Each index is queried again here, separately from the
            // label region.
            sys1_port.IsEnabled = string.IsNullOrEmpty(sMB.SystemInfor(61, 0)) ? false : MOTHERBOARD_Monitor.SYSFan1 > 0 ? true : false;
            sys2_port.IsEnabled = string.IsNullOrEmpty(sMB.SystemInfor(62, 0)) ? false : MOTHERBOARD_Monitor.SYSFan2 > 0 ? true : false;
            sys3_port.IsEnabled = string.IsNullOrEmpty(sMB.SystemInfor(63, 0)) ? false : MOTHERBOARD_Monitor.SYSFan3 > 0 ? true : false;
            opt_port.IsEnabled = string.IsNullOrEmpty(sMB.SystemInfor(64, 0)) ? false : MOTHERBOARD_Monitor.SYSFan4 > 0 ? true : false;
            opt2_port.IsEnabled = string.IsNullOrEmpty(sMB.SystemInfor(65, 0)) ? false : MOTHERBOARD_Monitor.SYSFan5 > 0 ? true : false;
            sys6_port.IsEnabled = string.IsNullOrEmpty(sMB.SystemInfor(66, 0)) ? false : MOTHERBOARD_Monitor.SYSFan6 > 0 ? true : false;
            sys7_port.IsEnabled = string.IsNullOrEmpty(sMB.SystemInfor(67, 0)) ? false : MOTHERBOARD_Monitor.SYSFan7 > 0 ? true : false;
            sys8_port.IsEnabled = string.IsNullOrEmpty(sMB.SystemInfor(68, 0)) ? false : MOTHERBOARD_Monitor.SYSFan8 > 0 ? true : false;

            // Buttons follow the same two rules as their ports. Visibility.Hidden keeps the
            // button's layout space, so the window does not shift when a fan stops reporting.
            Btn_Cpu.Visibility = MOTHERBOARD_Monitor.CPUFan > 0 ? Visibility.Visible : Visibility.Hidden;
            Btn_Cpu2.Visibility = MOTHERBOARD_Monitor.PUMPFan > 0 ? Visibility.Visible : Visibility.Hidden;
            // For the other eight buttons, an empty entry hides the button before the reading is
            // looked at, matching the corresponding ports above.
            Btn_Sys1.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(61, 0)) ? Visibility.Hidden : MOTHERBOARD_Monitor.SYSFan1 > 0 ? Visibility.Visible : Visibility.Hidden;
            Btn_Sys2.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(62, 0)) ? Visibility.Hidden : MOTHERBOARD_Monitor.SYSFan2 > 0 ? Visibility.Visible : Visibility.Hidden;
            Btn_Sys3.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(63, 0)) ? Visibility.Hidden : MOTHERBOARD_Monitor.SYSFan3 > 0 ? Visibility.Visible : Visibility.Hidden;
            Btn_Opt.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(64, 0)) ? Visibility.Hidden : MOTHERBOARD_Monitor.SYSFan4 > 0 ? Visibility.Visible : Visibility.Hidden;
            Btn_Opt2.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(65, 0)) ? Visibility.Hidden : MOTHERBOARD_Monitor.SYSFan5 > 0 ? Visibility.Visible : Visibility.Hidden;
            Btn_Sys6.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(66, 0)) ? Visibility.Hidden : MOTHERBOARD_Monitor.SYSFan6 > 0 ? Visibility.Visible : Visibility.Hidden;
            Btn_Sys7.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(67, 0)) ? Visibility.Hidden : MOTHERBOARD_Monitor.SYSFan7 > 0 ? Visibility.Visible : Visibility.Hidden;
            // This is the last gated button. If a fan's reading rises above zero on a later call,
            // its button and port reappear, since nothing here remembers earlier states.
            Btn_Sys8.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(68, 0)) ? Visibility.Hidden : MOTHERBOARD_Monitor.SYSFan8 > 0 ? Visibility.Visible : Visibility.Hidden;
            #endregion
        }
    }
}
