/*
 * Places four ApplyBtn_MainWindow buttons, Default, Apply, Save and Load, in row 0 of the XAML
 * grid at columns 0, 2, 4 and 6, and sends their clicks to the owning MainWindow. One Btn_MouseUp
 * handler picks the action by the button's Tag string and ignores disabled buttons. It then calls
 * the matching MainWindow method and updates only the Apply button's disabled state: Default
 * enables it, Apply and Save disable it, and Load enables it only when main.Load returns true.
 * Apply starts disabled. The width, height and foreground setters apply to all four buttons.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;


namespace CommandCenter.Toolkit
{
    /// <summary>
    /// Interaction logic for ApplyBtn_combine.xaml
    /// </summary>
    public partial class ApplyBtn_combine : UserControl
    {
        /***************** Member variable declare  ****************/

        MainWindow main;

        /// <summary>
        /// Created in the constructor and not reassigned afterwards, so the later methods can use
        /// them without null checks.
        /// </summary>
        private ApplyBtn_MainWindow a_default = null;
        private ApplyBtn_MainWindow a_apply = null;
        private ApplyBtn_MainWindow a_save = null;
        private ApplyBtn_MainWindow a_load = null;

        /***************** ApplyBtn_combine  ****************/
        public ApplyBtn_combine(MainWindow _main)
        {
            InitializeComponent();

            main = _main;

            // Each child's constructor already copies the caption into its Tag. The assignments
            // below set the same strings that Btn_MouseUp compares.
            a_default = new ApplyBtn_MainWindow("Default");
            a_apply = new ApplyBtn_MainWindow("Apply");
            a_save = new ApplyBtn_MainWindow("Save");
            a_load = new ApplyBtn_MainWindow("Load");


            Grid.SetRow(a_default, 0);
            Grid.SetColumn(a_default, 0);
            grid.Children.Add(a_default);
            a_default.Tag = "Default";
            // The event starts on the child's inner text block and bubbles up to the child. The
            // child's own image handlers therefore run before Btn_MouseUp.
            a_default.MouseLeftButtonUp += new MouseButtonEventHandler(Btn_MouseUp);


            Grid.SetRow(a_apply, 0);
            Grid.SetColumn(a_apply, 2);
            grid.Children.Add(a_apply);
            // Apply starts disabled until Default, or a Load that returns true, enables it.
            a_apply.SetDisable(true);
            a_apply.Tag = "Apply";
            a_apply.MouseLeftButtonUp += new MouseButtonEventHandler(Btn_MouseUp);



            Grid.SetRow(a_save, 0);
            Grid.SetColumn(a_save, 4);
            grid.Children.Add(a_save);
            a_save.Tag = "Save";
            a_save.MouseLeftButtonUp += new MouseButtonEventHandler(Btn_MouseUp);



            Grid.SetRow(a_load, 0);
            Grid.SetColumn(a_load, 6);
            grid.Children.Add(a_load);
            a_load.Tag = "Load";
            a_load.MouseLeftButtonUp += new MouseButtonEventHandler(Btn_MouseUp);
        }

        /***************** SetWidth  ****************/
        public void SetWidth(int ivalue)
        {
            a_default.SetWidth(ivalue);
            a_apply.SetWidth(ivalue);
            a_save.SetWidth(ivalue);
            a_load.SetWidth(ivalue);
        }

        /***************** SetHeight  ****************/
        public void SetHeight(int iValue)
        {
            a_default.SetHeight(iValue);
            a_apply.SetHeight(iValue);
            a_save.SetHeight(iValue);
            a_load.SetHeight(iValue);
        }

        /***************** SetForeground  ****************/
        public void SetForeground(System.Windows.Media.Brush brush)
        {
            // Sets Foreground on each child control, not through the child's SetForeground. The
            // text reaches it only by inheritance, so a style that sets Foreground on the text
            // block overrides it.
            a_apply.Foreground = brush;
            a_default.Foreground = brush;
            a_save.Foreground = brush;
            a_load.Foreground = brush;

        }

        /***************** SetApply_Disable  ****************/
        public void SetApply_Disable(bool bValue)
        {
            // Changes only the flag and the image. Clicks still reach Btn_MouseUp, which checks
            // the flag.
            a_apply.SetDisable(bValue);
        }

        /***************** SetLoad_Disable  ****************/
        public void SetLoad_Disable(bool bValue)
        {
            a_load.SetDisable(bValue);
        }

        /***************** SetSave_Disable  ****************/
        public void SetSave_Disable(bool bValue)
        {
            a_save.SetDisable(bValue);
        }

        /***************** SetDefault_Disable  ****************/
        public void SetDefault_Disable(bool bValue)
        {
            a_default.SetDisable(bValue);
        }

        public void SizeChange_Reposition(bool bHalf)
        {
            // Only the Common type resets Save and Load to columns 4 and 6 of row 0. The gaming
            // types, and any other value, leave the layout as it is.
            switch (MOTHERBOARD_VARIABLE.mb_type)
            {
                case SPECIAL_MB_TYPE.Common:
                    {
                        Grid.SetRow(a_default, 0);

                        Grid.SetRow(a_apply, 0);

                        Grid.SetRow(a_load, 0);
                        Grid.SetRow(a_save, 0);
                        Grid.SetColumn(a_save, 4);
                        Grid.SetColumn(a_load, 6);

                        break;
                    }
                case SPECIAL_MB_TYPE.Gaming_MPower:
                case SPECIAL_MB_TYPE.Gaming_Series:
                    {
                        break;
                    }
            }


        }

        /***************** Btn_MouseUp  ****************/
        private void Btn_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // The handler is attached to each child, so sender is the child control. Anything else
            // gives null from the "as" cast and is ignored.
            ApplyBtn_MainWindow btn = sender as ApplyBtn_MainWindow;
            if (btn != null)
            {
                // The Tag string is compared by content, so it must match exactly the string set
                // in the constructor.
                if (btn.Tag as string == "Default")
                {
                    if (a_default.GetDisableStatus)
                        return;

                    main.Default();
                    // After defaults are restored, Apply is enabled so the restored values can be
                    // applied.
                    a_apply.SetDisable(false);
                }
                else if (btn.Tag as string == "Apply")
                {
                    if (a_apply.GetDisableStatus)
                        return;
                    main.Apply();

                    // If main.Apply throws, this line is never reached and Apply stays enabled.
                    a_apply.SetDisable(true);//must behide apply()
                }
                else if (btn.Tag as string == "Save")
                {
                    if (a_save.GetDisableStatus)
                        return;
                    main.Save();
                    // A save also disables Apply, the same as a successful apply.
                    a_apply.SetDisable(true);
                }
                else if (btn.Tag as string == "Load")
                {
                    if (a_load.GetDisableStatus)
                        return;
                    // The Load result drives the Apply state. For example, true gives
                    // SetDisable(false), which enables Apply, and false leaves Apply disabled.
                    a_apply.SetDisable(!main.Load());
                }
            }
        }

    }
}
