/*
 * Shows a panel for a one-switch overclock feature. The constructor picks the title and
 * description resource strings from the board's feature name. It then writes a boost-frequency
 * line chosen by substring matches on the CPU name, the board ID and the board name. The on/off
 * state lives in a static field shared by every instance, and the OC_Status setter keeps the
 * switch button's style in step with it. Clicking the switch enables the shared apply button and
 * flips the state, while Apply_ForGameBoost disables that button again.
 */
using CommandCenter.MB;
using CommandCenter.Toolkit;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using CommandCenter;

namespace CommandCenter
{
    /// <summary>
    /// Interaction logic for GameBoost_1st.xaml
    /// </summary>
    public partial class GameBoost_1st : UserControl
    {
        /// <summary>
        /// Shared apply-button controller: the click handler enables it and Apply_ForGameBoost
        /// disables it.
        /// </summary>
        private CommandCenter.Toolkit.ApplyBtn_combine _apply = null;
        private Mainboard _sMB = null;
        /// <summary>
        /// Static, so the on/off state is shared by all instances and outlives any one panel; only
        /// the OC_Status setter writes it.
        /// </summary>
        private static bool Bool_OC_Status = false;

        public GameBoost_1st(CommandCenter.Toolkit.ApplyBtn_combine ss, Mainboard sMB)
        {
            InitializeComponent();
            _apply = ss;
            _sMB = sMB;
            this.Background = new ImageBrush(this.FindResource("GB_1st_BG") as ImageSource);
            // Only the two exact names tested here set the title and first description; any other
            // name leaves them as created, though the later block can still fill
            // TextBlock_Content2.
            if (MOTHERBOARD_VARIABLE.GameBoost_Name.Equals("GAME BOOST"))
            {
                TextBlock_Title.Text = this.FindResource("m_GBF") as string;
                TextBlock_Content.Text = string.Format("{0} = {1}", (string)this.FindResource("m_GBOFF"), (string)this.FindResource("m_GBD"));
                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                    TextBlock_Content2.Text = (string)this.FindResource("m_GBON") + " = i7-6700K: 4.40 GHz / i5-6600K: 4.10 GHz";
                else if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Coffee"))
                    TextBlock_Content2.Text = (string)this.FindResource("m_GBON") + " = i7-8700K: 4.4~4.8 GHz / i5-8600K: 4.2~4.4 GHz / i3-8350K: 4.20 GHz";
                else if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                    if (sMB.getMBID() == 31321 || sMB.getMBID() == 31330 || sMB.getMBID() == 31331 || sMB.getMBID() == 31336 || sMB.getMBID() == 31352)
                    {
                        // Reached for a KabyLake CPU on one of the five listed board IDs; any
                        // other board ID gets the lower figures in the else below, which binds to
                        // this inner if.
                        TextBlock_Content2.Text = (string)this.FindResource("m_GBON") + " = i7-7700K: 4.80 GHz / i5-7600K: 4.50 GHz";
                    }
                    else
                        TextBlock_Content2.Text = (string)this.FindResource("m_GBON") + " = i7-7700K: 4.60 GHz / i5-7600K: 4.30 GHz";
            }
            else if (MOTHERBOARD_VARIABLE.GameBoost_Name.Equals("OC GENIE 4"))
            {
                TextBlock_Title.Text = this.FindResource("m_OCF") as string;
                TextBlock_Content.Text = string.Format("{0} = {1}", (string)this.FindResource("m_OCOFF"), (string)this.FindResource("m_OCD"));
                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                    TextBlock_Content2.Text = (string)this.FindResource("m_OCON") + " = i7-6700K: 4.40 GHz / i5-6600K: 4.10 GHz";
                else if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Coffee"))
                    TextBlock_Content2.Text = (string)this.FindResource("m_OCON") + " = i7-8700K: 4.4~4.8 GHz / i5-8600K: 4.2~4.4 GHz / i3-8350K: 4.20 GHz";
                else if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                    if (sMB.getMBID() == 31321 || sMB.getMBID() == 31330 || sMB.getMBID() == 31331 || sMB.getMBID() == 31336 || sMB.getMBID() == 31352)
                    { 
                        TextBlock_Content2.Text = (string)this.FindResource("m_OCON") + " = i7-7700K: 4.80 GHz / i5-7600K: 4.50 GHz";
                    }
                    else
                        TextBlock_Content2.Text = (string)this.FindResource("m_OCON") + " = i7-7700K: 4.60 GHz / i5-7600K: 4.30 GHz";
            }

            //X299 CPUs
            //Name Index = 101
            if (sMB.SystemInfor(101, 0).Contains("X299"))
            {
                // Runs after the block above and overwrites TextBlock_Content2 whenever the board
                // name for index 101 contains the checked string, so this board match outranks the
                // CPU-only choice made earlier.
                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                {
                    // The resource key follows the feature name: exactly "GAME BOOST" uses m_GBON,
                    // and any other name, including one matched by neither branch above, uses
                    // m_OCON.
                    TextBlock_Content2.Text = (string)this.FindResource((MOTHERBOARD_VARIABLE.GameBoost_Name.Equals("GAME BOOST")) ? "m_GBON" : "m_OCON") + " = i7-7740K: 4.80 GHz / i5-7640K: 4.50 GHz";
                }
                else if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
                {
                    TextBlock_Content2.Text = (string)this.FindResource((MOTHERBOARD_VARIABLE.GameBoost_Name.Equals("GAME BOOST")) ? "m_GBON" : "m_OCON") + " = i9-10980XE : 4.8GHz / i9-10940X : 4.8GHz / i9-10920X: 4.8GHz";
                }
                else
                {
                    TextBlock_Content2.Text = (string)this.FindResource((MOTHERBOARD_VARIABLE.GameBoost_Name.Equals("GAME BOOST")) ? "m_GBON" : "m_OCON") + " = i7-7900X: 4.50 GHz / i7-7820X: 4.50 GHz / i7-7800X: 4.20 GHz";
                }
            }
            //AMD AM4
            else if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Summit"))
            {
                // Tested only when the board-name check fails; these CPU-name branches exclude
                // each other, and a CPU matching none of them keeps whatever line the first block
                // wrote.
                TextBlock_Content2.Text = (string)this.FindResource((MOTHERBOARD_VARIABLE.GameBoost_Name.Equals("GAME BOOST")) ? "m_GBON" : "m_OCON") + " =  Ryzen 7 1800X: 3.8 GHz / Ryzen 7 1700X: 3.6 GHz / Ryzen 7 1700: 3.2 GHz";
            }
            //AMD Raven Ridge
            else if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven"))
            {
                TextBlock_Content2.Text = (string)this.FindResource((MOTHERBOARD_VARIABLE.GameBoost_Name.Equals("GAME BOOST")) ? "m_GBON" : "m_OCON") + " =  Ryzen 5 2400G: 3.85 GHz / Ryzen 3 2200G: 3.75 GHz";
            }
            //AMD Pinnacle Ridge
            else if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Pinnacle"))
            {
                TextBlock_Content2.Text = (string)this.FindResource((MOTHERBOARD_VARIABLE.GameBoost_Name.Equals("GAME BOOST")) ? "m_GBON" : "m_OCON") + " =  Ryzen 7 2700X: 4.15 GHz / Ryzen 7 2700: 3.65 GHz / Ryzen 5 2600X: 3.85 GHz";
            }
            //AMD Picasso
            else if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
            {
                    TextBlock_Content2.Text = (string)this.FindResource((MOTHERBOARD_VARIABLE.GameBoost_Name.Equals("GAME BOOST")) ? "m_GBON" : "m_OCON") + " =  Ryzen 5 3400G: 4.15 GHz / Ryzen 5 3200G: 4.05 GHz / Ryzen 5 3400GE: 3.75 GHz";
             }
            //AMD Matisse
            else if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Matisse"))
            {
                TextBlock_Content2.Text = (string)this.FindResource((MOTHERBOARD_VARIABLE.GameBoost_Name.Equals("GAME BOOST")) ? "m_GBON" : "m_OCON") + " =  Ryzen 9 3900X : 4.15 GHz / Ryzen 7 3800X : 4.25 GHz / Ryzen 7 3700X : 4.2 GHz";
            }

        }

        public bool OC_Status
        {
            get
            {
                // Reads the shared static value, so a newly built panel reports the last state set
                // by any instance, while its button keeps the style it was created with until the
                // setter runs.
                return Bool_OC_Status;
            }
            set
            {
                if (value)
                {
                    // Style and state are changed together so the button image matches the stored
                    // value; FindResource throws if the style key is missing.
                    Button_OC_Switch.Style = (Style)this.FindResource("Button_GB_1st_OC_ON");
                    Bool_OC_Status = true;
                }
                else
                {
                    Button_OC_Switch.Style = (Style)this.FindResource("Button_GB_1st_OC_OFF");
                    Bool_OC_Status = false;
                }
            }
        }

        internal void SetBackground_Expand_Half(bool bExpand)
        {
            // True gives the full layout at 936 wide with both descriptions shown; false collapses
            // them, moves the title down and uses the half background at exactly half that width,
            // 468.
            if (bExpand)
            {
                TextBlock_Content.Visibility = Visibility.Visible;
                TextBlock_Content2.Visibility = Visibility.Visible;
                TextBlock_Title.Margin = new Thickness(334, 50, 0, 0);
                this.Background = new ImageBrush(this.FindResource("GB_1st_BG") as ImageSource);
                this.Width = 936;
            }
            else
            {
                TextBlock_Content.Visibility = Visibility.Collapsed;
                TextBlock_Content2.Visibility = Visibility.Collapsed;
                TextBlock_Title.Margin = new Thickness(284, 288, 0, 0);
                this.Background = new ImageBrush(this.FindResource("GB_1st_BG_Half") as ImageSource);
                this.Width = 468;
            }
        }

        internal void Apply_ForGameBoost()
        {
            // Passing true disables the apply button, the opposite of the click handler below,
            // which passes false once the user changes the switch.
            _apply.SetApply_Disable(true);
        }

        internal void Set_OCStatus(bool bStatus)
        {
            // Goes through the property rather than the field so the button style is updated along
            // with the stored state.
            OC_Status = bStatus;
        }

        private void Button_OC_Switch_Click(object sender, RoutedEventArgs e)
        {
            // Enables apply before toggling, so the change the user makes with the switch can then
            // be applied.
            _apply.SetApply_Disable(false);

            // Same as OC_Status = !OC_Status: each click flips the shared state and restyles the
            // button.
            if (OC_Status)
                OC_Status = false;
            else
                OC_Status = true;
        }
    }
}
