/*
 * Fills the sensor panel of the Ad_SensorControl window when it loads. It reads temperatures and
 * fan readings from MOTHERBOARD_Monitor and availability strings from sMB.SystemInfor. Each
 * temperature becomes two fill fractions between 0 and 1: a yellow one that ramps from 30 to 45
 * and a red one that ramps from 45 to 60. These fractions are stored with the text readings in a
 * Stu object, which becomes the DataContext. Text boxes, titles, fan buttons and port markers are
 * then shown, blanked or hidden depending on whether SystemInfor returns an empty string for each
 * sensor's code, and a margin adjustment and CorrespondFanPort_Settings come last.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Blue.Windows;
using CommandCenter.MB;

namespace CommandCenter.Advanced
{
    public partial class Ad_SensorControl : Window
    {
        /// <summary>
        /// Reads the monitor values once, in this single call. Nothing in this handler repeats the
        /// work or schedules a refresh, so every result below reflects the readings as they stood
        /// when the window loaded.
        /// </summary>
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
				// The StickyWindow is built around this window and kept in the _stickyWindow
				// field. It is created before any sensor work, so it already exists if a later
				// step throws.
				_stickyWindow = new StickyWindow(this);
            // Twenty-six locals, one yellow and one red fraction for each of the thirteen sensors.
            // For any ordinary numeric reading every one of them is reassigned below, so the zero
            // here only serves as a definite-assignment default.
            double value_systemp_Yellow_Light_Bar = 0;
            double value_systemp_Red_Light_Bar = 0;
            double value_systemp2_Yellow_Light_Bar = 0;
            double value_systemp2_Red_Light_Bar = 0;
            double value_systemp3_Yellow_Light_Bar = 0;
            double value_systemp3_Red_Light_Bar = 0;
            double value_systemp4_Yellow_Light_Bar = 0;
            double value_systemp4_Red_Light_Bar = 0;
            double value_systemp5_Yellow_Light_Bar = 0;
            double value_systemp5_Red_Light_Bar = 0;
            double value_systemp6_Yellow_Light_Bar = 0;
            double value_systemp6_Red_Light_Bar = 0;
            double value_systemp7_Yellow_Light_Bar = 0;
            double value_systemp7_Red_Light_Bar = 0;
            double value_systemp8_Yellow_Light_Bar = 0;
            double value_systemp8_Red_Light_Bar = 0;
            double value_systemp9_Yellow_Light_Bar = 0;
            double value_systemp9_Red_Light_Bar = 0;
            double value_systemp10_Yellow_Light_Bar = 0;
            double value_systemp10_Red_Light_Bar = 0;
            double value_cputemp_Yellow_Light_Bar = 0;
            double value_cputemp_Red_Light_Bar = 0;
            double value_cputemp2_Yellow_Light_Bar = 0;
            double value_cputemp2_Red_Light_Bar = 0;
            double value_nbtemp_Yellow_Light_Bar = 0;
            double value_nbtemp_Red_Light_Bar = 0;

            // Yellow ramp: when the reading is strictly between 30 and 45, the fraction is (T −
            // 30) × 0.0666…, which is one fifteenth per degree. For T = 36 that gives 6/15 = 0.4.
            // The two branches that follow pin 30 and below to 0 and 45 and above to 1, so the bar
            // is continuous at both ends.
            if (MOTHERBOARD_Monitor.CPUTemp < 45 && MOTHERBOARD_Monitor.CPUTemp > 30)
            {
                value_cputemp_Yellow_Light_Bar = 0.06666666666666667 * (MOTHERBOARD_Monitor.CPUTemp - 30);
            }
            else if (MOTHERBOARD_Monitor.CPUTemp <= 30)
            {
                // A reading of exactly 30 lands here, as does any negative reading, so the
                // fraction never drops below 0.
                value_cputemp_Yellow_Light_Bar = 0.0;
            }
            else if (MOTHERBOARD_Monitor.CPUTemp >= 45)
            {
                // From 45 up the yellow bar stays full, and the red bar computed next carries any
                // further rise.
                value_cputemp_Yellow_Light_Bar = 1.0;
            }

            // Red ramp, starting where yellow saturates. Below 45 it is 0, above 60 it is 1, and
            // the else branch covers 45 through 60 inclusive with (T − 45)/15. At exactly 45 that
            // gives 0 and at exactly 60 it gives 1, matching the neighbouring branches. For T =
            // 50, yellow is 1.0 while red is 5/15 ≈ 0.333.
            if (MOTHERBOARD_Monitor.CPUTemp < 45)
            {
                value_cputemp_Red_Light_Bar = 0.0;
            }
            else if (MOTHERBOARD_Monitor.CPUTemp > 60)
            {
                // This clamp keeps the fraction at most 1; for T = 75 the formula alone would give
                // 30/15 = 2.
                value_cputemp_Red_Light_Bar = 1.0;
            }
            else
            {
                // For T = 52.5 this gives 7.5/15 = 0.5.
                value_cputemp_Red_Light_Bar = 0.06666666666666667 * (MOTHERBOARD_Monitor.CPUTemp - 45);
            }

            // CPUTemp2 gets the same pair of ramps with identical thresholds. The 30/45/60
            // constants are repeated in every sensor's block, so changing a threshold means
            // editing each block.
            if (MOTHERBOARD_Monitor.CPUTemp2 < 45 && MOTHERBOARD_Monitor.CPUTemp2 > 30)
            {
                value_cputemp2_Yellow_Light_Bar = 0.06666666666666667 * (MOTHERBOARD_Monitor.CPUTemp2- 30);
            }
            else if (MOTHERBOARD_Monitor.CPUTemp2 <= 30)
            {
                value_cputemp2_Yellow_Light_Bar = 0.0;
            }
            else if (MOTHERBOARD_Monitor.CPUTemp2 >= 45)
            {
                value_cputemp2_Yellow_Light_Bar = 1.0;
            }

            // Red ramp for CPUTemp2; a reading of 57 gives 12/15 = 0.8.
            if (MOTHERBOARD_Monitor.CPUTemp2 < 45)
            {
                value_cputemp2_Red_Light_Bar = 0.0;
            }
            else if (MOTHERBOARD_Monitor.CPUTemp2 > 60)
            {
                value_cputemp2_Red_Light_Bar = 1.0;
            }
            else
            {
                value_cputemp2_Red_Light_Bar = 0.06666666666666667 * (MOTHERBOARD_Monitor.CPUTemp2 - 45);
            }

            // SYSTemp uses the same 30/45/60 breakpoints as the CPU sensors; no sensor in this
            // method has limits of its own.
            if (MOTHERBOARD_Monitor.SYSTemp < 45 && MOTHERBOARD_Monitor.SYSTemp > 30)
            {
                value_systemp_Yellow_Light_Bar = 0.06666666666666667 * (MOTHERBOARD_Monitor.SYSTemp - 30);
            }
            else if (MOTHERBOARD_Monitor.SYSTemp <= 30)
            {
                value_systemp_Yellow_Light_Bar = 0.0;
            }
            else if (MOTHERBOARD_Monitor.SYSTemp >= 45)
            {
                value_systemp_Yellow_Light_Bar = 1.0;
            }

            // For SYSTemp = 44 this takes the first branch, so red is 0 while yellow is 14/15 ≈
            // 0.933.
            if (MOTHERBOARD_Monitor.SYSTemp < 45)
            {
                value_systemp_Red_Light_Bar = 0.0;
            }
            else if (MOTHERBOARD_Monitor.SYSTemp > 60)
            {
                value_systemp_Red_Light_Bar = 1.0;
            }
            else
            {
                value_systemp_Red_Light_Bar = 0.06666666666666667 * (MOTHERBOARD_Monitor.SYSTemp - 45);
            }

            // NBTemp ramps are computed even when sMB.SystemInfor(83, 0) is empty and the
            // reading's text is blanked later. The bound fractions therefore reflect whatever
            // value NBTemp holds.
            if (MOTHERBOARD_Monitor.NBTemp < 45 && MOTHERBOARD_Monitor.NBTemp > 30)
            {
                value_nbtemp_Yellow_Light_Bar = 0.06666666666666667 * (MOTHERBOARD_Monitor.NBTemp - 30);
            }
            else if (MOTHERBOARD_Monitor.NBTemp <= 30)
            {
                value_nbtemp_Yellow_Light_Bar = 0.0;
            }
            else if (MOTHERBOARD_Monitor.NBTemp >= 45)
            {
                value_nbtemp_Yellow_Light_Bar = 1.0;
            }

            if (MOTHERBOARD_Monitor.NBTemp < 45)
            {
                value_nbtemp_Red_Light_Bar = 0.0;
            }
            else if (MOTHERBOARD_Monitor.NBTemp > 60)
            {
                value_nbtemp_Red_Light_Bar = 1.0;
            }
            else
            {
                value_nbtemp_Red_Light_Bar = 0.06666666666666667 * (MOTHERBOARD_Monitor.NBTemp - 45);
            }

            // SYSTemp2 through SYSTemp10 follow the same two-ramp pattern in turn. Each block
            // writes only its own pair of locals, so their order does not affect the results.
            if (MOTHERBOARD_Monitor.SYSTemp2 < 45 && MOTHERBOARD_Monitor.SYSTemp2 > 30)
            {
                value_systemp2_Yellow_Light_Bar = 0.06666666666666667 * (MOTHERBOARD_Monitor.SYSTemp2 - 30);
            }
            else if (MOTHERBOARD_Monitor.SYSTemp2 <= 30)
            {
                value_systemp2_Yellow_Light_Bar = 0.0;
            }
            else if (MOTHERBOARD_Monitor.SYSTemp2 >= 45)
            {
                value_systemp2_Yellow_Light_Bar = 1.0;
            }

            if (MOTHERBOARD_Monitor.SYSTemp2 < 45)
            {
                value_systemp2_Red_Light_Bar = 0.0;
            }
            else if (MOTHERBOARD_Monitor.SYSTemp2 > 60)
            {
                value_systemp2_Red_Light_Bar = 1.0;
            }
            else
            {
                value_systemp2_Red_Light_Bar = 0.06666666666666667 * (MOTHERBOARD_Monitor.SYSTemp2 - 45);
            }

            // For SYSTemp3 = 40, yellow is 10/15 ≈ 0.667 and red is 0.
            if (MOTHERBOARD_Monitor.SYSTemp3 < 45 && MOTHERBOARD_Monitor.SYSTemp3 > 30)
            {
                value_systemp3_Yellow_Light_Bar = 0.06666666666666667 * (MOTHERBOARD_Monitor.SYSTemp3 - 30);
            }
            else if (MOTHERBOARD_Monitor.SYSTemp3 <= 30)
            {
                value_systemp3_Yellow_Light_Bar = 0.0;
            }
            else if (MOTHERBOARD_Monitor.SYSTemp3 >= 45)
            {
                value_systemp3_Yellow_Light_Bar = 1.0;
            }

            if (MOTHERBOARD_Monitor.SYSTemp3 < 45)
            {
                value_systemp3_Red_Light_Bar = 0.0;
            }
            else if (MOTHERBOARD_Monitor.SYSTemp3 > 60)
            {
                value_systemp3_Red_Light_Bar = 1.0;
            }
            else
            {
                value_systemp3_Red_Light_Bar = 0.06666666666666667 * (MOTHERBOARD_Monitor.SYSTemp3 - 45);
            }

            // A reading of exactly 30 fails the strict > 30 test and takes the <= 30 branch, so
            // yellow is exactly 0.
            if (MOTHERBOARD_Monitor.SYSTemp4 < 45 && MOTHERBOARD_Monitor.SYSTemp4 > 30)
            {
                value_systemp4_Yellow_Light_Bar = 0.06666666666666667 * (MOTHERBOARD_Monitor.SYSTemp4 - 30);
            }
            else if (MOTHERBOARD_Monitor.SYSTemp4 <= 30)
            {
                value_systemp4_Yellow_Light_Bar = 0.0;
            }
            else if (MOTHERBOARD_Monitor.SYSTemp4 >= 45)
            {
                value_systemp4_Yellow_Light_Bar = 1.0;
            }

            if (MOTHERBOARD_Monitor.SYSTemp4 < 45)
            {
                value_systemp4_Red_Light_Bar = 0.0;
            }
            else if (MOTHERBOARD_Monitor.SYSTemp4 > 60)
            {
                value_systemp4_Red_Light_Bar = 1.0;
            }
            else
            {
                value_systemp4_Red_Light_Bar = 0.06666666666666667 * (MOTHERBOARD_Monitor.SYSTemp4 - 45);
            }

            // A reading of exactly 45 fails the strict < 45 test and reaches the >= 45 branch, so
            // yellow is 1.0.
            if (MOTHERBOARD_Monitor.SYSTemp5 < 45 && MOTHERBOARD_Monitor.SYSTemp5 > 30)
            {
                value_systemp5_Yellow_Light_Bar = 0.06666666666666667 * (MOTHERBOARD_Monitor.SYSTemp5 - 30);
            }
            else if (MOTHERBOARD_Monitor.SYSTemp5 <= 30)
            {
                value_systemp5_Yellow_Light_Bar = 0.0;
            }
            else if (MOTHERBOARD_Monitor.SYSTemp5 >= 45)
            {
                value_systemp5_Yellow_Light_Bar = 1.0;
            }

            if (MOTHERBOARD_Monitor.SYSTemp5 < 45)
            {
                value_systemp5_Red_Light_Bar = 0.0;
            }
            else if (MOTHERBOARD_Monitor.SYSTemp5 > 60)
            {
                value_systemp5_Red_Light_Bar = 1.0;
            }
            else
            {
                value_systemp5_Red_Light_Bar = 0.06666666666666667 * (MOTHERBOARD_Monitor.SYSTemp5 - 45);
            }

            // For SYSTemp6 = 38, yellow is 8/15 ≈ 0.533.
            if (MOTHERBOARD_Monitor.SYSTemp6 < 45 && MOTHERBOARD_Monitor.SYSTemp6 > 30)
            {
                value_systemp6_Yellow_Light_Bar = 0.06666666666666667 * (MOTHERBOARD_Monitor.SYSTemp6 - 30);
            }
            else if (MOTHERBOARD_Monitor.SYSTemp6 <= 30)
            {
                value_systemp6_Yellow_Light_Bar = 0.0;
            }
            else if (MOTHERBOARD_Monitor.SYSTemp6 >= 45)
            {
                value_systemp6_Yellow_Light_Bar = 1.0;
            }

            // For SYSTemp6 = 61 the > 60 branch clamps red to 1.0; without it, (61 − 45)/15 would
            // come to about 1.067.
            if (MOTHERBOARD_Monitor.SYSTemp6 < 45)
            {
                value_systemp6_Red_Light_Bar = 0.0;
            }
            else if (MOTHERBOARD_Monitor.SYSTemp6 > 60)
            {
                value_systemp6_Red_Light_Bar = 1.0;
            }
            else
            {
                value_systemp6_Red_Light_Bar = 0.06666666666666667 * (MOTHERBOARD_Monitor.SYSTemp6 - 45);
            }

            // For SYSTemp7 = 31, yellow is 1/15 ≈ 0.067.
            if (MOTHERBOARD_Monitor.SYSTemp7 < 45 && MOTHERBOARD_Monitor.SYSTemp7 > 30)
            {
                value_systemp7_Yellow_Light_Bar = 0.06666666666666667 * (MOTHERBOARD_Monitor.SYSTemp7 - 30);
            }
            else if (MOTHERBOARD_Monitor.SYSTemp7 <= 30)
            {
                value_systemp7_Yellow_Light_Bar = 0.0;
            }
            else if (MOTHERBOARD_Monitor.SYSTemp7 >= 45)
            {
                value_systemp7_Yellow_Light_Bar = 1.0;
            }

            if (MOTHERBOARD_Monitor.SYSTemp7 < 45)
            {
                value_systemp7_Red_Light_Bar = 0.0;
            }
            else if (MOTHERBOARD_Monitor.SYSTemp7 > 60)
            {
                value_systemp7_Red_Light_Bar = 1.0;
            }
            else
            {
                value_systemp7_Red_Light_Bar = 0.06666666666666667 * (MOTHERBOARD_Monitor.SYSTemp7 - 45);
            }

            // For SYSTemp8 = 44.9 the strict < 45 test keeps it in the ramp, giving 14.9/15 ≈
            // 0.993 instead of a jump to 1.
            if (MOTHERBOARD_Monitor.SYSTemp8 < 45 && MOTHERBOARD_Monitor.SYSTemp8 > 30)
            {
                value_systemp8_Yellow_Light_Bar = 0.06666666666666667 * (MOTHERBOARD_Monitor.SYSTemp8 - 30);
            }
            else if (MOTHERBOARD_Monitor.SYSTemp8 <= 30)
            {
                value_systemp8_Yellow_Light_Bar = 0.0;
            }
            else if (MOTHERBOARD_Monitor.SYSTemp8 >= 45)
            {
                value_systemp8_Yellow_Light_Bar = 1.0;
            }

            if (MOTHERBOARD_Monitor.SYSTemp8 < 45)
            {
                value_systemp8_Red_Light_Bar = 0.0;
            }
            else if (MOTHERBOARD_Monitor.SYSTemp8 > 60)
            {
                value_systemp8_Red_Light_Bar = 1.0;
            }
            else
            {
                value_systemp8_Red_Light_Bar = 0.06666666666666667 * (MOTHERBOARD_Monitor.SYSTemp8 - 45);
            }

            // For SYSTemp9 = 0, the <= 30 branch gives 0 rather than the negative value the
            // formula would produce.
            if (MOTHERBOARD_Monitor.SYSTemp9 < 45 && MOTHERBOARD_Monitor.SYSTemp9 > 30)
            {
                value_systemp9_Yellow_Light_Bar = 0.06666666666666667 * (MOTHERBOARD_Monitor.SYSTemp9 - 30);
            }
            else if (MOTHERBOARD_Monitor.SYSTemp9 <= 30)
            {
                value_systemp9_Yellow_Light_Bar = 0.0;
            }
            else if (MOTHERBOARD_Monitor.SYSTemp9 >= 45)
            {
                value_systemp9_Yellow_Light_Bar = 1.0;
            }

            if (MOTHERBOARD_Monitor.SYSTemp9 < 45)
            {
                value_systemp9_Red_Light_Bar = 0.0;
            }
            else if (MOTHERBOARD_Monitor.SYSTemp9 > 60)
            {
                value_systemp9_Red_Light_Bar = 1.0;
            }
            else
            {
                value_systemp9_Red_Light_Bar = 0.06666666666666667 * (MOTHERBOARD_Monitor.SYSTemp9 - 45);
            }

            // SYSTemp10 is the last of the ramp blocks; after it, all twenty-six fractions are
            // final.
            if (MOTHERBOARD_Monitor.SYSTemp10 < 45 && MOTHERBOARD_Monitor.SYSTemp10 > 30)
            {
                value_systemp10_Yellow_Light_Bar = 0.06666666666666667 * (MOTHERBOARD_Monitor.SYSTemp10 - 30);
            }
            else if (MOTHERBOARD_Monitor.SYSTemp10 <= 30)
            {
                value_systemp10_Yellow_Light_Bar = 0.0;
            }
            else if (MOTHERBOARD_Monitor.SYSTemp10 >= 45)
            {
                value_systemp10_Yellow_Light_Bar = 1.0;
            }

            if (MOTHERBOARD_Monitor.SYSTemp10 < 45)
            {
                value_systemp10_Red_Light_Bar = 0.0;
            }
            else if (MOTHERBOARD_Monitor.SYSTemp10 > 60)
            {
                value_systemp10_Red_Light_Bar = 1.0;
            }
            else
            {
                value_systemp10_Red_Light_Bar = 0.06666666666666667 * (MOTHERBOARD_Monitor.SYSTemp10 - 45);
            }

            // Stu gathers the values for binding: each temperature as its ToString text and each
            // ramp pair as doubles. These text properties are filled for every sensor regardless
            // of SystemInfor, unlike the TextBlocks set further down.
            Stu st1 = new Stu();
            st1.TEMP_CPU = MOTHERBOARD_Monitor.CPUTemp.ToString();
            st1.TEMP_CPU2 = MOTHERBOARD_Monitor.CPUTemp2.ToString();
            st1.TEMP_SYS = MOTHERBOARD_Monitor.SYSTemp.ToString();
            st1.TEMP_NB = MOTHERBOARD_Monitor.NBTemp.ToString();
            st1.TEMP_SYS2 = MOTHERBOARD_Monitor.SYSTemp2.ToString();
            st1.TEMP_SYS3 = MOTHERBOARD_Monitor.SYSTemp3.ToString();
            st1.TEMP_SYS4 = MOTHERBOARD_Monitor.SYSTemp4.ToString();
            st1.TEMP_SYS5 = MOTHERBOARD_Monitor.SYSTemp5.ToString();
            st1.TEMP_SYS6 = MOTHERBOARD_Monitor.SYSTemp6.ToString();
            st1.TEMP_SYS7 = MOTHERBOARD_Monitor.SYSTemp7.ToString();
            st1.TEMP_SYS8 = MOTHERBOARD_Monitor.SYSTemp8.ToString();
            st1.TEMP_SYS9 = MOTHERBOARD_Monitor.SYSTemp9.ToString();
            st1.TEMP_SYS10 = MOTHERBOARD_Monitor.SYSTemp10.ToString();
            // Each _Yellow and _Red property takes the local with the matching sensor name. For
            // example, TEMP_SYS2_Yellow gets the SYSTemp2 yellow fraction.
            st1.TEMP_CPU_Yellow = value_cputemp_Yellow_Light_Bar;
            st1.TEMP_CPU_Red = value_cputemp_Red_Light_Bar;
            st1.TEMP_CPU2_Yellow = value_cputemp2_Yellow_Light_Bar;
            st1.TEMP_CPU2_Red = value_cputemp2_Red_Light_Bar;
            st1.TEMP_SYS_Yellow = value_systemp_Yellow_Light_Bar;
            st1.TEMP_SYS_Red = value_systemp_Red_Light_Bar;
            st1.TEMP_NB_Yellow = value_nbtemp_Yellow_Light_Bar;
            st1.TEMP_NB_Red = value_nbtemp_Red_Light_Bar;
            st1.TEMP_SYS2_Yellow = value_systemp2_Yellow_Light_Bar;
            st1.TEMP_SYS2_Red = value_systemp2_Red_Light_Bar;
            st1.TEMP_SYS3_Yellow = value_systemp3_Yellow_Light_Bar;
            st1.TEMP_SYS3_Red = value_systemp3_Red_Light_Bar;
            st1.TEMP_SYS4_Yellow = value_systemp4_Yellow_Light_Bar;
            st1.TEMP_SYS4_Red = value_systemp4_Red_Light_Bar;
            st1.TEMP_SYS5_Yellow = value_systemp5_Yellow_Light_Bar;
            st1.TEMP_SYS5_Red = value_systemp5_Red_Light_Bar;
            st1.TEMP_SYS6_Yellow = value_systemp6_Yellow_Light_Bar;
            st1.TEMP_SYS6_Red = value_systemp6_Red_Light_Bar;
            st1.TEMP_SYS7_Yellow = value_systemp7_Yellow_Light_Bar;
            st1.TEMP_SYS7_Red = value_systemp7_Red_Light_Bar;
            st1.TEMP_SYS8_Yellow = value_systemp8_Yellow_Light_Bar;
            st1.TEMP_SYS8_Red = value_systemp8_Red_Light_Bar;
            st1.TEMP_SYS9_Yellow = value_systemp9_Yellow_Light_Bar;
            st1.TEMP_SYS9_Red = value_systemp9_Red_Light_Bar;
            st1.TEMP_SYS10_Yellow = value_systemp10_Yellow_Light_Bar;
            st1.TEMP_SYS10_Red = value_systemp10_Red_Light_Bar;

            // Setting the DataContext makes st1 the source for data bindings in the window's
            // element tree. It is assigned only after every property is filled, so bindings read
            // completed values.
            DataContext = st1;
            // CPUTemp and SYSTemp text is always shown. Every other temperature shows an empty
            // string when sMB.SystemInfor returns null or empty for its paired code: 93 for
            // CPUTemp2, 83 for NBTemp, and 84 to 92 for SYSTemp2 to SYSTemp10.
            value_cputemp.Text = MOTHERBOARD_Monitor.CPUTemp.ToString();
            value_cputemp2.Text = string.IsNullOrEmpty(sMB.SystemInfor(93, 0)) ? "" : MOTHERBOARD_Monitor.CPUTemp2.ToString();
            value_systemp.Text = MOTHERBOARD_Monitor.SYSTemp.ToString();
            value_nbtemp.Text = string.IsNullOrEmpty(sMB.SystemInfor(83, 0)) ? "" : MOTHERBOARD_Monitor.NBTemp.ToString();
            value_systemp2.Text = string.IsNullOrEmpty(sMB.SystemInfor(84, 0)) ? "" : MOTHERBOARD_Monitor.SYSTemp2.ToString();
            value_systemp3.Text = string.IsNullOrEmpty(sMB.SystemInfor(85, 0)) ? "" : MOTHERBOARD_Monitor.SYSTemp3.ToString();
            value_systemp4.Text = string.IsNullOrEmpty(sMB.SystemInfor(86, 0)) ? "" : MOTHERBOARD_Monitor.SYSTemp4.ToString();
            value_systemp5.Text = string.IsNullOrEmpty(sMB.SystemInfor(87, 0)) ? "" : MOTHERBOARD_Monitor.SYSTemp5.ToString();
            value_systemp6.Text = string.IsNullOrEmpty(sMB.SystemInfor(88, 0)) ? "" : MOTHERBOARD_Monitor.SYSTemp6.ToString();
            value_systemp7.Text = string.IsNullOrEmpty(sMB.SystemInfor(89, 0)) ? "" : MOTHERBOARD_Monitor.SYSTemp7.ToString();
            value_systemp8.Text = string.IsNullOrEmpty(sMB.SystemInfor(90, 0)) ? "" : MOTHERBOARD_Monitor.SYSTemp8.ToString();
            value_systemp9.Text = string.IsNullOrEmpty(sMB.SystemInfor(91, 0)) ? "" : MOTHERBOARD_Monitor.SYSTemp9.ToString();
            value_systemp10.Text = string.IsNullOrEmpty(sMB.SystemInfor(92, 0)) ? "" : MOTHERBOARD_Monitor.SYSTemp10.ToString();

            // Titles use the same codes as their values (83 to 92), so a blanked value and its
            // hidden title agree. Hidden elements still keep their layout space, unlike Collapsed
            // ones. This method toggles no title for CPUTemp, CPUTemp2 or SYSTemp.
            title_nbtemp.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(83, 0)) ? Visibility.Hidden : Visibility.Visible;
            title_systemp2.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(84, 0)) ? Visibility.Hidden : Visibility.Visible;
            title_systemp3.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(85, 0)) ? Visibility.Hidden : Visibility.Visible;
            title_systemp4.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(86, 0)) ? Visibility.Hidden : Visibility.Visible;
            title_systemp5.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(87, 0)) ? Visibility.Hidden : Visibility.Visible;
            title_systemp6.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(88, 0)) ? Visibility.Hidden : Visibility.Visible;
            title_systemp7.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(89, 0)) ? Visibility.Hidden : Visibility.Visible;
            title_systemp8.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(90, 0)) ? Visibility.Hidden : Visibility.Visible;
            title_systemp9.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(91, 0)) ? Visibility.Hidden : Visibility.Visible;
            title_systemp10.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(92, 0)) ? Visibility.Hidden : Visibility.Visible;

            // Fan readings use codes 59 to 68 in order. The control names do not match the
            // readings one-to-one: value_cpufan2 shows PUMPFan, while value_optfan1 and
            // value_optfan2 show SYSFan4 and SYSFan5.
            value_cpufan1.Text = string.IsNullOrEmpty(sMB.SystemInfor(59, 0)) ? "" : string.Format("{0}", MOTHERBOARD_Monitor.CPUFan);
            value_cpufan2.Text = string.IsNullOrEmpty(sMB.SystemInfor(60, 0)) ? "" : string.Format("{0}", MOTHERBOARD_Monitor.PUMPFan);
            value_sysfan1.Text = string.IsNullOrEmpty(sMB.SystemInfor(61, 0)) ? "" : string.Format("{0}", MOTHERBOARD_Monitor.SYSFan1);
            value_sysfan2.Text = string.IsNullOrEmpty(sMB.SystemInfor(62, 0)) ? "" : string.Format("{0}", MOTHERBOARD_Monitor.SYSFan2);
            value_sysfan3.Text = string.IsNullOrEmpty(sMB.SystemInfor(63, 0)) ? "" : string.Format("{0}", MOTHERBOARD_Monitor.SYSFan3);
            value_optfan1.Text = string.IsNullOrEmpty(sMB.SystemInfor(64, 0)) ? "" : string.Format("{0}", MOTHERBOARD_Monitor.SYSFan4);
            value_optfan2.Text = string.IsNullOrEmpty(sMB.SystemInfor(65, 0)) ? "" : string.Format("{0}", MOTHERBOARD_Monitor.SYSFan5);
            value_sysfan6.Text = string.IsNullOrEmpty(sMB.SystemInfor(66, 0)) ? "" : string.Format("{0}", MOTHERBOARD_Monitor.SYSFan6);
            value_sysfan7.Text = string.IsNullOrEmpty(sMB.SystemInfor(67, 0)) ? "" : string.Format("{0}", MOTHERBOARD_Monitor.SYSFan7);
            value_sysfan8.Text = string.IsNullOrEmpty(sMB.SystemInfor(68, 0)) ? "" : string.Format("{0}", MOTHERBOARD_Monitor.SYSFan8);


            // Fan titles follow codes 60 to 68. No title is toggled for code 59, so only that
            // row's value text can be blanked here.
            title_cpu2.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(60, 0)) ? Visibility.Hidden : Visibility.Visible;
            title_sys1.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(61, 0)) ? Visibility.Hidden : Visibility.Visible;
            title_sys2.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(62, 0)) ? Visibility.Hidden : Visibility.Visible;
            title_sys3.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(63, 0)) ? Visibility.Hidden : Visibility.Visible;
            title_opt1.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(64, 0)) ? Visibility.Hidden : Visibility.Visible;
            title_opt2.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(65, 0)) ? Visibility.Hidden : Visibility.Visible;
            title_sys6.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(66, 0)) ? Visibility.Hidden : Visibility.Visible;
            title_sys7.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(67, 0)) ? Visibility.Hidden : Visibility.Visible;
            title_sys8.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(68, 0)) ? Visibility.Hidden : Visibility.Visible;

            // A fan button needs two conditions: a non-empty SystemInfor string for its code and a
            // reading above zero. The nested ternary compares the reading only when the string is
            // non-empty. A fan that is present but reports 0 still has its button hidden, just as
            // a missing one does.
            Btn_Cpu.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(59, 0)) ? Visibility.Hidden : MOTHERBOARD_Monitor.CPUFan > 0 ? Visibility.Visible : Visibility.Hidden;
            Btn_Cpu2.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(60, 0)) ? Visibility.Hidden : MOTHERBOARD_Monitor.PUMPFan > 0 ? Visibility.Visible : Visibility.Hidden;
            Btn_Sys1.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(61, 0)) ? Visibility.Hidden : MOTHERBOARD_Monitor.SYSFan1 > 0 ? Visibility.Visible : Visibility.Hidden;
            Btn_Sys2.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(62, 0)) ? Visibility.Hidden : MOTHERBOARD_Monitor.SYSFan2 > 0 ? Visibility.Visible : Visibility.Hidden;
            Btn_Sys3.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(63, 0)) ? Visibility.Hidden : MOTHERBOARD_Monitor.SYSFan3 > 0 ? Visibility.Visible : Visibility.Hidden;
            Btn_Opt.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(64, 0)) ? Visibility.Hidden : MOTHERBOARD_Monitor.SYSFan4 > 0 ? Visibility.Visible : Visibility.Hidden;
            Btn_Opt2.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(65, 0)) ? Visibility.Hidden : MOTHERBOARD_Monitor.SYSFan5 > 0 ? Visibility.Visible : Visibility.Hidden;
            Btn_Sys6.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(66, 0)) ? Visibility.Hidden : MOTHERBOARD_Monitor.SYSFan6 > 0 ? Visibility.Visible : Visibility.Hidden;
            Btn_Sys7.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(67, 0)) ? Visibility.Hidden : MOTHERBOARD_Monitor.SYSFan7 > 0 ? Visibility.Visible : Visibility.Hidden;
            Btn_Sys8.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(68, 0)) ? Visibility.Hidden : MOTHERBOARD_Monitor.SYSFan8 > 0 ? Visibility.Visible : Visibility.Hidden;

            // Port markers follow codes 60 to 68 like the titles, and none is toggled for code 59.
            cpu2_port.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(60, 0)) ? Visibility.Hidden : Visibility.Visible;
            sys1_port.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(61, 0)) ? Visibility.Hidden : Visibility.Visible;
            sys2_port.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(62, 0)) ? Visibility.Hidden : Visibility.Visible;
            sys3_port.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(63, 0)) ? Visibility.Hidden : Visibility.Visible;
            opt_port.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(64, 0)) ? Visibility.Hidden : Visibility.Visible;
            opt2_port.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(65, 0)) ? Visibility.Hidden : Visibility.Visible;
            sys6_port.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(66, 0)) ? Visibility.Hidden : Visibility.Visible;
            sys7_port.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(67, 0)) ? Visibility.Hidden : Visibility.Visible;
            sys8_port.Visibility = string.IsNullOrEmpty(sMB.SystemInfor(68, 0)) ? Visibility.Hidden : Visibility.Visible;

            // When code 60 returns empty, the title_sys1–3 and value_sysfan1–3 rows get fixed
            // margins: titles at left 787, values at left 896, with tops at 370, 390 and 410.
            // Otherwise this method leaves those margins unchanged.
            if (string.IsNullOrEmpty(sMB.SystemInfor(60, 0)))
            {
                title_sys1.Margin = new Thickness(787, 370, 0, 0);
                title_sys2.Margin = new Thickness(787, 390, 0, 0);
                title_sys3.Margin = new Thickness(787, 410, 0, 0);
                value_sysfan1.Margin = new Thickness(896, 370, 0, 0);
                value_sysfan2.Margin = new Thickness(896, 390, 0, 0);
                value_sysfan3.Margin = new Thickness(896, 410, 0, 0);
            }
            // Called last, after every text, visibility and margin change above has been applied.
            CorrespondFanPort_Settings();
        }
    }
}
