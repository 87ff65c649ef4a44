/*
 * Loads the automatic fan-curve settings for up to eight system fan channels, ids 61 through 68,
 * into the Ad_Fan window. Each channel is handled only when sMB.SystemInfor reports a non-empty
 * string for its id. Its four speed fields are then reset, and only if the matching
 * MOTHERBOARD_Monitor.SYSFan reading is above zero are they filled by getAutoFan2. After that, the
 * page flag is set, SaveFanNValue is called and four points are placed on that channel's smart-fan
 * control. A local flag keeps ChangeFanModeVisible(false) to one call, for whichever loaded
 * channel equals CurrentPage, and the method always ends by clearing
 * MOTHERBOARD_VARIABLE.bSetSysAutoFan.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Input;
using System.Media;
using System.Windows.Controls;
using CommandCenter.MB;
using System.Windows.Markup;
using CommandCenter.Class;
using System.Threading;

namespace CommandCenter.Advanced
{
    /// <summary>
    /// Interaction logic for Ad_Fan.xaml
    /// </summary>
    public partial class Ad_Fan : Window
    {

        /// <summary>
        /// Runs the same load sequence once per channel, in id order, with extra presence checks on
        /// channels 64 to 68.
        /// </summary>
        public void Ad_LoadAutoFan()
        {
            // Records whether ChangeFanModeVisible(false) has already run, so a later channel
            // matching CurrentPage does not call it again.
            bool bstart = false;
            // An empty string from SystemInfor skips the channel completely, leaving its four
            // fields and its control as they were before this call.
            if (sMB.SystemInfor(61, 0) != "")
            {
                // These fields are zeroed before the speed check, so a channel that is present but
                // reads zero speed ends with all four values at 0 and an unmoved control.
                Fan1MinSpeedValue = 0; Fan1sMinSpeedValue = 0;
                Fan1sMaxSpeedValue = 0; Fan1MaxSpeedValue = 0;
                // The curve is loaded only while this fan reports a reading above zero.
                if (MOTHERBOARD_Monitor.SYSFan1 > 0)
                {
                    // getAutoFan2 writes the four values through ref in the order min, second min,
                    // second max, max. They must be filled before SaveFan1Value and the control
                    // calls below read them.
                    sMB.getAutoFan2(61, ref Fan1MinSpeedValue, ref Fan1sMinSpeedValue, ref Fan1sMaxSpeedValue, ref Fan1MaxSpeedValue);
                    //* smartfan load value
                    bsmart1page = true;

                    // Called after the values are loaded and before the control is positioned, so
                    // it sees the values just read for this channel.
                    SaveFan1Value();

                    // The four points are set in ascending order of the first argument (35, 50,
                    // 65, 80), and each point takes its matching loaded value. Only the last call
                    // passes the extra true.
                    sSmartFanControl_sys1.SetPositionForMinValue(35,  Fan1MinSpeedValue, "CPU", true);
                    sSmartFanControl_sys1.SetPositionForMin_2Value(50, Fan1sMinSpeedValue, "CPU", true);
                    sSmartFanControl_sys1.SetPositionForMax_2Value(65, Fan1sMaxSpeedValue, "CPU", true);
                    sSmartFanControl_sys1.SetPositionForMaxValue(80, Fan1MaxSpeedValue, "CPU", true, true);
                    // For channel 1 bstart is still false, so no !bstart test is needed before
                    // hiding the fan-mode controls.
                    if (CurrentPage == 61) { bstart = true; ChangeFanModeVisible(false); }
                }
            }
            // Channel 62 follows the same steps as channel 61, using the Fan2 fields and
            // sSmartFanControl_sys2.
            if (sMB.SystemInfor(62, 0) != "")
            {
                Fan2MinSpeedValue = 0; Fan2sMinSpeedValue = 0;
                Fan2sMaxSpeedValue = 0; Fan2MaxSpeedValue = 0;
                if (MOTHERBOARD_Monitor.SYSFan2 > 0)
                {
                    sMB.getAutoFan2(62, ref Fan2MinSpeedValue, ref Fan2sMinSpeedValue, ref Fan2sMaxSpeedValue, ref Fan2MaxSpeedValue);
                    //* smartfan load value
                    bsmart2page = true;
                    SaveFan2Value();

                    sSmartFanControl_sys2.SetPositionForMinValue(35, Fan2MinSpeedValue, "CPU", true);
                    sSmartFanControl_sys2.SetPositionForMin_2Value(50, Fan2sMinSpeedValue, "CPU", true);
                    sSmartFanControl_sys2.SetPositionForMax_2Value(65, Fan2sMaxSpeedValue, "CPU", true);
                    sSmartFanControl_sys2.SetPositionForMaxValue(80, Fan2MaxSpeedValue, "CPU", true, true);
                    // The mode change applies only when the window is showing this channel's page.
                    if (CurrentPage == 62)
                    {
                        // bstart can only be true here if channel 61 already made the call.
                        // Because CurrentPage equals at most one id per run, the call happens at
                        // most once.
                        if (!bstart)
                        {
                            bstart = true; 
                            ChangeFanModeVisible(false);
                        }
                    }
                }
            }
            // Channel 63 follows the same steps, with the Fan3 fields and sSmartFanControl_sys3.
            if (sMB.SystemInfor(63, 0) != "")
            {
                Fan3MinSpeedValue = 0; Fan3sMinSpeedValue = 0;
                Fan3sMaxSpeedValue = 0; Fan3MaxSpeedValue = 0;
                if (MOTHERBOARD_Monitor.SYSFan3 > 0)
                {
                    sMB.getAutoFan2(63, ref Fan3MinSpeedValue, ref Fan3sMinSpeedValue, ref Fan3sMaxSpeedValue, ref Fan3MaxSpeedValue);
                    //* smartfan load value
                    bsmart3page = true;

                    SaveFan3Value();

                    sSmartFanControl_sys3.SetPositionForMinValue(35, Fan3MinSpeedValue, "CPU", true);
                    sSmartFanControl_sys3.SetPositionForMin_2Value(50, Fan3sMinSpeedValue, "CPU", true);
                    sSmartFanControl_sys3.SetPositionForMax_2Value(65, Fan3sMaxSpeedValue, "CPU", true);
                    sSmartFanControl_sys3.SetPositionForMaxValue(80, Fan3MaxSpeedValue, "CPU", true, true);
                    if (CurrentPage == 63)
                    {
                        if (!bstart)
                        {
                            bstart = true;
                            ChangeFanModeVisible(false);
                        }
                    }
                }
            }
            // Channel 64 needs a non-empty SystemInfor(64, 0), and the label is checked again on
            // the next line.
            if (sMB.SystemInfor(64, 0) != "")
            {
                // When the label for id 64 is exactly "OPT fan 1", the channel is skipped before
                // its fields are reset, so its earlier values remain.
                if (sMB.SystemInfor(64, 0) != "OPT fan 1")
                {
                    Fan4MinSpeedValue = 0; Fan4sMinSpeedValue = 0;
                    Fan4sMaxSpeedValue = 0; Fan4MaxSpeedValue = 0;
                    // As with the other channels, the curve loads only when the SYSFan4 reading is
                    // above zero.
                    if (MOTHERBOARD_Monitor.SYSFan4 > 0)
                    {
                        sMB.getAutoFan2(64, ref Fan4MinSpeedValue, ref Fan4sMinSpeedValue, ref Fan4sMaxSpeedValue, ref Fan4MaxSpeedValue);
                        //* smartfan load value
                        bsmart4page = true;

                        SaveFan4Value();

                        sSmartFanControl_sys4.SetPositionForMinValue(35, Fan4MinSpeedValue, "CPU", true);
                        sSmartFanControl_sys4.SetPositionForMin_2Value(50, Fan4sMinSpeedValue, "CPU", true);
                        sSmartFanControl_sys4.SetPositionForMax_2Value(65, Fan4sMaxSpeedValue, "CPU", true);
                        sSmartFanControl_sys4.SetPositionForMaxValue(80, Fan4MaxSpeedValue, "CPU", true, true);
                        if (CurrentPage == 64)
                        {
                            if (!bstart)
                            {
                                bstart = true;
                                ChangeFanModeVisible(false);
                            }
                        }
                    }
                }
            }
            // Channel 65 is handled only when id 65 is non-empty and id 55 is empty. For example,
            // a non-empty SystemInfor(55, 0) skips it even when id 65 is reported.
            if (sMB.SystemInfor(65, 0) != "" && sMB.SystemInfor(55, 0) == "")
            {
                // A label of exactly "OPT fan 2" for id 65 skips the channel, in the same way as
                // "OPT fan 1" does for id 64.
                if (sMB.SystemInfor(65, 0) != "OPT fan 2")
                {
                    Fan5MinSpeedValue = 0; Fan5sMinSpeedValue = 0;
                    Fan5sMaxSpeedValue = 0; Fan5MaxSpeedValue = 0;
                    if (MOTHERBOARD_Monitor.SYSFan5 > 0)
                    {
                        sMB.getAutoFan2(65, ref Fan5MinSpeedValue, ref Fan5sMinSpeedValue, ref Fan5sMaxSpeedValue, ref Fan5MaxSpeedValue);
                        //* smartfan load value
                        bsmart5page = true;

                        SaveFan5Value();

                        sSmartFanControl_sys5.SetPositionForMinValue(35, Fan5MinSpeedValue, "CPU", true);
                        sSmartFanControl_sys5.SetPositionForMin_2Value(50, Fan5sMinSpeedValue, "CPU", true);
                        sSmartFanControl_sys5.SetPositionForMax_2Value(65, Fan5sMaxSpeedValue, "CPU", true);
                        sSmartFanControl_sys5.SetPositionForMaxValue(80, Fan5MaxSpeedValue, "CPU", true, true);
                        // This is the same single-call guard on the mode change, here for page 65.
                        if (CurrentPage == 65)
                        {
                            if (!bstart)
                            {
                                bstart = true;
                                ChangeFanModeVisible(false);
                            }
                        }
                    }
                }
            }
            // Channel 66 requires id 66 to be non-empty and id 56 to be empty. Ids 67 and 68 below
            // pair with 57 and 58 in the same way.
            if (sMB.SystemInfor(66, 0) != "" && sMB.SystemInfor(56, 0) == "")
            {
                Fan6MinSpeedValue = 0; Fan6sMinSpeedValue = 0;
                Fan6sMaxSpeedValue = 0; Fan6MaxSpeedValue = 0;
                if (MOTHERBOARD_Monitor.SYSFan6 > 0)
                {
                    sMB.getAutoFan2(66, ref Fan6MinSpeedValue, ref Fan6sMinSpeedValue, ref Fan6sMaxSpeedValue, ref Fan6MaxSpeedValue);
                    //* smartfan load value
                    bsmart6page = true;

                    SaveFan6Value();

                    sSmartFanControl_sys6.SetPositionForMinValue(35, Fan6MinSpeedValue, "CPU", true);
                    sSmartFanControl_sys6.SetPositionForMin_2Value(50, Fan6sMinSpeedValue, "CPU", true);
                    sSmartFanControl_sys6.SetPositionForMax_2Value(65, Fan6sMaxSpeedValue, "CPU", true);
                    sSmartFanControl_sys6.SetPositionForMaxValue(80, Fan6MaxSpeedValue, "CPU", true, true);
                    // The mode change runs only if no earlier channel has already matched
                    // CurrentPage.
                    if (CurrentPage == 66)
                    {
                        if (!bstart)
                        {
                            bstart = true;
                            ChangeFanModeVisible(false);
                        }
                    }
                }
            }
            // Channel 67 is loaded only when id 57 is empty. Its steps are otherwise those of
            // channel 66.
            if (sMB.SystemInfor(67, 0) != "" && sMB.SystemInfor(57, 0) == "")
            {
                Fan7MinSpeedValue = 0; Fan7sMinSpeedValue = 0;
                Fan7sMaxSpeedValue = 0; Fan7MaxSpeedValue = 0;
                if (MOTHERBOARD_Monitor.SYSFan7 > 0)
                {
                    sMB.getAutoFan2(67, ref Fan7MinSpeedValue, ref Fan7sMinSpeedValue, ref Fan7sMaxSpeedValue, ref Fan7MaxSpeedValue);
                    //* smartfan load value
                    bsmart7page = true;

                    SaveFan7Value();

                    sSmartFanControl_sys7.SetPositionForMinValue(35, Fan7MinSpeedValue, "CPU", true);
                    sSmartFanControl_sys7.SetPositionForMin_2Value(50, Fan7sMinSpeedValue, "CPU", true);
                    sSmartFanControl_sys7.SetPositionForMax_2Value(65, Fan7sMaxSpeedValue, "CPU", true);
                    sSmartFanControl_sys7.SetPositionForMaxValue(80, Fan7MaxSpeedValue, "CPU", true, true);
                    // This is the same single-call guard on the mode change, for page 67.
                    if (CurrentPage == 67)
                    {
                        if (!bstart)
                        {
                            bstart = true;
                            ChangeFanModeVisible(false);
                        }
                    }
                }
            }
            // Channel 68 is the last channel, and it is loaded only when id 58 is empty.
            if (sMB.SystemInfor(68, 0) != "" && sMB.SystemInfor(58, 0) == "")
            {
                Fan8MinSpeedValue = 0; Fan8sMinSpeedValue = 0;
                Fan8sMaxSpeedValue = 0; Fan8MaxSpeedValue = 0;
                if (MOTHERBOARD_Monitor.SYSFan8 > 0)
                {
                    // The four Fan8 values are filled here, before SaveFan8Value and the control
                    // calls read them.
                    sMB.getAutoFan2(68, ref Fan8MinSpeedValue, ref Fan8sMinSpeedValue, ref Fan8sMaxSpeedValue, ref Fan8MaxSpeedValue);
                   //* smartfan load value
                    bsmart8page = true;

                    SaveFan8Value();

                    sSmartFanControl_sys8.SetPositionForMinValue(35, Fan8MinSpeedValue, "CPU", true);
                    sSmartFanControl_sys8.SetPositionForMin_2Value(50, Fan8sMinSpeedValue, "CPU", true);
                    sSmartFanControl_sys8.SetPositionForMax_2Value(65, Fan8sMaxSpeedValue, "CPU", true);
                    sSmartFanControl_sys8.SetPositionForMaxValue(80, Fan8MaxSpeedValue, "CPU", true, true);
                    // This is the same single-call guard on the mode change, for page 68.
                    if (CurrentPage == 68)
                    {
                        if (!bstart)
                        {
                            bstart = true;
                            ChangeFanModeVisible(false);
                        }
                    }
                }

            }
            // This flag is cleared on every run, whether or not any channel was loaded and whether
            // or not ChangeFanModeVisible was called.
            MOTHERBOARD_VARIABLE.bSetSysAutoFan = false;
        }
    }
}
