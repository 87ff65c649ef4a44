/*
 * Places each fan-port button on its canvas and sets whether it is enabled and which style it
 * uses, all keyed by the board identifier held in sType2_ProductName. Pixel offsets come from
 * window resources whose keys join that identifier with a port suffix. One probe lookup first
 * checks that the identifier has such resources, and if it does not, the shared field is
 * overwritten with a fallback identifier that every later step then uses. Enabled state comes from
 * live fan readings on MOTHERBOARD_Monitor and, for every port except CPU, a non-empty string from
 * sMB.SystemInfor. A switch on the identifier then picks, per board, which ports get the
 * "Button_fan_port_p" style and which get "Button_fan_port".
 */
using System.Windows;
using System.Windows.Controls;

namespace CommandCenter.Advanced
{
    public partial class Ad_SensorControl : System.Windows.Window, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// Positions, enables and styles the ten port buttons in one pass. It rewrites
        /// sType2_ProductName when the probe fails, so any code that reads that field afterwards
        /// sees the fallback value. Apart from the probe, every FindResource call here is unguarded
        /// and throws out of the method if its key is missing.
        /// </summary>
        private void CorrespondFanPort_Settings()
        {
            // Probe step: the result of this first placement is redone by the first line of the
            // CPU block below, so this call only tests whether resources exist for the current
            // identifier.
            try
            {
                // FindResource throws when the key is absent, and the (int) unbox throws when the
                // resource is not a boxed int. The bare catch below turns either failure into the
                // fallback. For example, identifier "7B25_1" looks up the key
                // "7B25_1_Port_CPU_Left".
                cpu_port.SetValue(Canvas.LeftProperty, (double)(int)this.FindResource(sType2_ProductName + "_Port_CPU_Left"));
            }
            catch
            {
                // From here on every key uses this prefix, such as "7A21_1_Port_CPU_Left", and the
                // switch below goes to the "7A21_1" case. Only the CPU left key is probed, so an
                // identifier that has that key but lacks another port's key still throws on that
                // later lookup.
                sType2_ProductName = "7A21_1";
            }

            ///CPU
            cpu_port.SetValue(Canvas.LeftProperty, (double)(int)this.FindResource(sType2_ProductName + "_Port_CPU_Left"));
            // Canvas.Left and Canvas.Top are attached properties. They place the button only when
            // its parent panel is a Canvas, and each value is unboxed as int, then widened to
            // double as the properties require.
            cpu_port.SetValue(Canvas.TopProperty, (double)(int)this.FindResource(sType2_ProductName + "_Port_CPU_Top"));
            ///CPU2
            cpu2_port.SetValue(Canvas.LeftProperty, (double)(int)this.FindResource(sType2_ProductName + "_Port_CPU2_Left"));
            // The second CPU port uses its own key pair, "_Port_CPU2_Left" and "_Port_CPU2_Top",
            // even on boards where the enable rule below turns it off.
            cpu2_port.SetValue(Canvas.TopProperty, (double)(int)this.FindResource(sType2_ProductName + "_Port_CPU2_Top"));
            ///SYS1
            sys1_port.SetValue(Canvas.LeftProperty, (double)(int)this.FindResource(sType2_ProductName + "_Port_SYS1_Left"));
            // Every port is placed no matter whether it ends up enabled, so each identifier needs
            // both keys for all ten ports or this method throws partway through.
            sys1_port.SetValue(Canvas.TopProperty, (double)(int)this.FindResource(sType2_ProductName + "_Port_SYS1_Top"));
            ///SYS2
            sys2_port.SetValue(Canvas.LeftProperty, (double)(int)this.FindResource(sType2_ProductName + "_Port_SYS2_Left"));
            // The SYS2 pair follows the same naming rule, identifier plus "_Port_SYS2_Left" or
            // "_Port_SYS2_Top".
            sys2_port.SetValue(Canvas.TopProperty, (double)(int)this.FindResource(sType2_ProductName + "_Port_SYS2_Top"));
            ///SYS3
            sys3_port.SetValue(Canvas.LeftProperty, (double)(int)this.FindResource(sType2_ProductName + "_Port_SYS3_Left"));
            // The SYS3 pair is looked up the same way and has no fallback of its own if missing.
            sys3_port.SetValue(Canvas.TopProperty, (double)(int)this.FindResource(sType2_ProductName + "_Port_SYS3_Top"));
            ///OPT
            opt_port.SetValue(Canvas.LeftProperty, (double)(int)this.FindResource(sType2_ProductName + "_Port_OPT_Left"));
            // The OPT button's keys use the suffix "OPT", but its enable rule below reads SYSFan4.
            opt_port.SetValue(Canvas.TopProperty, (double)(int)this.FindResource(sType2_ProductName + "_Port_OPT_Top"));
            ///OPT2
            opt2_port.SetValue(Canvas.LeftProperty, (double)(int)this.FindResource(sType2_ProductName + "_Port_OPT2_Left"));
            // The OPT2 button's keys use "OPT2", and its enable rule below reads SYSFan5.
            opt2_port.SetValue(Canvas.TopProperty, (double)(int)this.FindResource(sType2_ProductName + "_Port_OPT2_Top"));

            ///SYS6
            sys6_port.SetValue(Canvas.LeftProperty, (double)(int)this.FindResource(sType2_ProductName + "_Port_SYS6_Left"));
            // The SYS6 to SYS8 keys are required for every identifier, although only four switch
            // cases below give these buttons a style.
            sys6_port.SetValue(Canvas.TopProperty, (double)(int)this.FindResource(sType2_ProductName + "_Port_SYS6_Top"));
            ///SYS7
            sys7_port.SetValue(Canvas.LeftProperty, (double)(int)this.FindResource(sType2_ProductName + "_Port_SYS7_Left"));
            // The SYS7 pair is required for every identifier the same way as the rest.
            sys7_port.SetValue(Canvas.TopProperty, (double)(int)this.FindResource(sType2_ProductName + "_Port_SYS7_Top"));
            ///SYS8
            sys8_port.SetValue(Canvas.LeftProperty, (double)(int)this.FindResource(sType2_ProductName + "_Port_SYS8_Left"));
            // SYS8 is the last placement; a missing SYS8 key throws after the earlier buttons have
            // already been moved.
            sys8_port.SetValue(Canvas.TopProperty, (double)(int)this.FindResource(sType2_ProductName + "_Port_SYS8_Top"));

            #region Default Fan Port Setting
            // Sets IsEnabled on every port on every call, so a button turned on by an earlier call
            // goes off again when its reading drops to zero or below. The CPU port depends on its
            // fan reading alone.
            if (MOTHERBOARD_Monitor.CPUFan > 0) cpu_port.IsEnabled = true; else cpu_port.IsEnabled = false;
            // Each non-CPU port needs both a non-empty SystemInfor result and a positive reading.
            // A null or empty string disables the port even when its fan reports a speed. The
            // first argument differs per port, 60 here through 68 for SYS8. Because of
            // short-circuiting, the fan reading is not looked at when the string check fails.
            if (!string.IsNullOrEmpty(sMB.SystemInfor(60, 0)) && MOTHERBOARD_Monitor.PUMPFan > 0) cpu2_port.IsEnabled = true; else cpu2_port.IsEnabled = false;
            // SYS1 pairs SystemInfor(61, 0) with SYSFan1. For example, a non-empty string together
            // with a reading of 0 still leaves the button disabled.
            if (!string.IsNullOrEmpty(sMB.SystemInfor(61, 0)) && MOTHERBOARD_Monitor.SYSFan1 > 0) sys1_port.IsEnabled = true; else sys1_port.IsEnabled = false;
            if (!string.IsNullOrEmpty(sMB.SystemInfor(62, 0)) && MOTHERBOARD_Monitor.SYSFan2 > 0) sys2_port.IsEnabled = true; else sys2_port.IsEnabled = false;
            if (!string.IsNullOrEmpty(sMB.SystemInfor(63, 0)) && MOTHERBOARD_Monitor.SYSFan3 > 0) sys3_port.IsEnabled = true; else sys3_port.IsEnabled = false;
            // The OPT button is tied to SYSFan4 and argument 64, so the fan numbering does not
            // follow the button names from here on.
            if (!string.IsNullOrEmpty(sMB.SystemInfor(64, 0)) && MOTHERBOARD_Monitor.SYSFan4 > 0) opt_port.IsEnabled = true; else opt_port.IsEnabled = false;
            // The OPT2 button is tied to SYSFan5 and argument 65.
            if (!string.IsNullOrEmpty(sMB.SystemInfor(65, 0)) && MOTHERBOARD_Monitor.SYSFan5 > 0) opt2_port.IsEnabled = true; else opt2_port.IsEnabled = false;
            // SYS6 to SYS8 line up again by number with SYSFan6 to SYSFan8 and arguments 66 to 68.
            if (!string.IsNullOrEmpty(sMB.SystemInfor(66, 0)) && MOTHERBOARD_Monitor.SYSFan6 > 0) sys6_port.IsEnabled = true; else sys6_port.IsEnabled = false;
            if (!string.IsNullOrEmpty(sMB.SystemInfor(67, 0)) && MOTHERBOARD_Monitor.SYSFan7 > 0) sys7_port.IsEnabled = true; else sys7_port.IsEnabled = false;
            // The enable rules do not depend on the identifier, so the per-board differences below
            // concern styling only, not whether a port is usable.
            if (!string.IsNullOrEmpty(sMB.SystemInfor(68, 0)) && MOTHERBOARD_Monitor.SYSFan8 > 0) sys8_port.IsEnabled = true; else sys8_port.IsEnabled = false;

            // Assigns styles per board. A port not named in the chosen case keeps whatever Style
            // it already had, and an identifier with no matching case leaves every style
            // unchanged. A failed probe always lands in the "7A21_1" case.
            switch (sType2_ProductName)
            {
                // In this group only CPU (marked style) and SYS1 (plain style) are set. CPU2, SYS2
                // and the rest keep their existing styles.
                case "7A74_1_VD":
                case "7A74_1_VH":
                case "7B25_1":
                case "7B25_1_H":
                case "7B29_1":
                case "7B33_1":
                case "7B33_1_D":
                case "7B33_1_VD":
                case "7B33_1_VH":
                case "7B80_1":
                case "7B80_1_AC":
                case "7B83_1":
                case "7B21_1":
                case "7C09_1":
                case "7C13_1":
                case "7C15_1":
                    // Button_fan_port_p and Button_fan_port must both be resources reachable from
                    // this window. The (Style) cast throws if a key resolves to anything else.
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port");
                    break;
                // Three ports are set here: CPU and SYS1 get the marked style, and SYS2 gets the
                // plain one.
                case "7A70_1":
                case "7A70_2":
                case "7B31_1_G":
                case "7B31_1":
                case "7B24_1":
                case "7B24_1_H":
                case "7B95_1":
                case "7C01_1":
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys2_port.Style = (Style)this.FindResource("Button_fan_port");
                    break;
                // This is the only three-port case that touches CPU2 instead of SYS2, marking CPU
                // and CPU2 and leaving SYS1 plain.
                case "7C04_1":
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    cpu2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port");
                    break;
                // CPU and SYS2 are marked while SYS1 is plain, the reverse of the SYS1 and SYS2
                // choice in the group above.
                case "7A65_1":
                case "7B30_1":
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    break;
                // All three ports get the plain style, the same body as the "7A39_1" case further
                // down.
                case "7A66_1":
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys2_port.Style = (Style)this.FindResource("Button_fan_port");
                    break;
                // CPU is marked and SYS1 and SYS2 are plain. This differs from the first group
                // only in that SYS2 is set as well.
                case "7B43_1":
                case "7B19_1":
                case "7B90_1":
                case "7C16_1":
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys2_port.Style = (Style)this.FindResource("Button_fan_port");
                    break;
                // CPU is plain and both SYS1 and SYS2 are marked.
                case "7A38_1":
                case "7A38_1_B":
                case "7A38_3":
                case "7A38_4":
                case "7A38_8":
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    break;
                // CPU, SYS1 and SYS2 are all marked; the other ports are left as they were.
                case "7B87_1":
                case "7B97_1":
                case "7C58_1":
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    break;
                // Same three plain assignments as "7A66_1". These are kept as a separate case
                // label list.
                case "7A39_1":
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys2_port.Style = (Style)this.FindResource("Button_fan_port");
                    break;
                // The largest group sets just CPU and SYS1, both marked. CPU2 and SYS2 onward keep
                // their previous style.
                case "7A36_1":
                case "7A36_2":
                case "7A67_1":
                case "7A67_1_H":
                case "7A67_2":
                case "7B07_1":
                case "7B07_1_VHL":
                case "7B38_1":
                case "7A40_1":
                case "7A40_1_S":
                case "7A40_1_A":
                case "7A40_2":
                case "7B27_1":
                case "7B28_1":
                case "7B28_2":
                case "7B53_1":
                case "7B53_1_VD":
                case "7B53_1_VH":
                case "7B75_1":
                case "7B84_1":
                case "7B84_1_B":
                case "7C08_1":
                case "7C10_1":
                case "7C10_1_V":
                case "7C14_1":
                case "7C14_1_H":
                case "7C18_1":
                case "7C18_1_S":
                case "7C51_1":
                case "7C52_1":
                case "7C52_1_A":
                case "7C52_1_B":
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    break;
                // This is the first six-port pattern: CPU, CPU2 and SYS3 marked, with SYS1, SYS2
                // and OPT plain. OPT2 and SYS6 to SYS8 are not touched.
                case "7A72_1":
                case "7A72_1_B":
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    cpu2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys2_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys3_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    opt_port.Style = (Style)this.FindResource("Button_fan_port");
                    break;
                // CPU and SYS2 are marked and the other four ports plain. The group at "7A62_1"
                // differs only by marking SYS3 too.
                case "7A59_1":
                case "7A59_2":
                case "7A63_1":
                case "7A32_1":
                case "7A33_1":
                case "7A33_2":
                case "7A35_1":
                case "7A37_2":
                case "7B00_1":
                case "7B45_1":
                case "7B45_2":
                case "7B46_1":
                case "7B46_2":
                case "7B47_1":
                case "7B58_1":
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    cpu2_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys3_port.Style = (Style)this.FindResource("Button_fan_port");
                    opt_port.Style = (Style)this.FindResource("Button_fan_port");
                    break;
                // Same six assignments as the "7B73_1" case: CPU, SYS1, SYS3 and OPT marked, with
                // CPU2 and SYS2 plain.
                case "7B48_1":
                case "7B48_1_S":
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    cpu2_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys2_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys3_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    opt_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    break;
                // CPU, CPU2 and OPT are marked and the three SYS ports are plain.
                case "7B49_1":
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    cpu2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys2_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys3_port.Style = (Style)this.FindResource("Button_fan_port");
                    opt_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    break;
                // CPU, CPU2, SYS1 and SYS3 are marked, while SYS2 and OPT are plain.
                case "7B61_1":
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    cpu2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys2_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys3_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    opt_port.Style = (Style)this.FindResource("Button_fan_port");
                    break;
                // Body matches "7B48_1" line for line.
                case "7B73_1":
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    cpu2_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys2_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys3_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    opt_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    break;
                // CPU, SYS1 and SYS2 are marked and the other three plain. "7B50_1" is the same
                // pattern without setting OPT.
                case "7A34_2":
                case "7A34_4":
                case "7B36_1":
                case "7B77_1":
                case "7B78_1":
                case "7B78_1_AC":
                case "7B79_1":
                case "7B85_1":
                case "7B86_1":
                case "7B86_2":
                case "7C02_1":
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    cpu2_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys3_port.Style = (Style)this.FindResource("Button_fan_port");
                    opt_port.Style = (Style)this.FindResource("Button_fan_port");
                    break;
                // Fallback target: for example, an unknown identifier ends here, leaving CPU,
                // CPU2, SYS1, OPT and OPT2 plain and marking SYS2 and SYS3. This is the first case
                // so far that sets OPT2.
                case "7A21_1":
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port");
                    cpu2_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys3_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    opt_port.Style = (Style)this.FindResource("Button_fan_port");
                    opt2_port.Style = (Style)this.FindResource("Button_fan_port");
                    break;
                // Everything is marked except SYS1 and OPT. The "7B22_1" group repeats this
                // pattern and also sets OPT2 plain.
                case "7A57_1":
                case "7A75_1":
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    cpu2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys3_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    opt_port.Style = (Style)this.FindResource("Button_fan_port");
                    break;
                // Like the "7A59_1" group, but SYS3 is marked as well.
                case "7A62_1":
                case "7A62_1_Z":
                case "7A68_1":
                case "7A68_2":
                case "7A68_3":
                case "7A78_1":
                case "7B08_1":
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    cpu2_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys3_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    opt_port.Style = (Style)this.FindResource("Button_fan_port");
                    break;
                // This four-port case styles CPU through SYS2 only, with CPU2 plain and the rest
                // marked.
                case "7B54_1":
                case "7B54_1_S":
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    cpu2_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    break;
                // CPU and SYS2 are marked, while CPU2 and SYS1 are plain; SYS3 onward are
                // untouched.
                case "7C00_1":
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    cpu2_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    break;
                // Five ports are marked and OPT is plain, so OPT is the only port here without the
                // marked style.
                case "7A58_1":
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    cpu2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys3_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    opt_port.Style = (Style)this.FindResource("Button_fan_port");
                    break;
                // The same five ports are marked as in "7A58_1", but OPT is not set at all here
                // and keeps its earlier style.
                case "7B06_1":
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    cpu2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys3_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    break;
                // CPU stays plain while CPU2 and the three SYS ports are marked.
                case "7B40_1":
                case "7B40_1_AC":
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port");
                    cpu2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys3_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    break;
                // Same as the "7A34_2" group for the first five ports, with OPT left as it was.
                case "7B50_1":
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    cpu2_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys3_port.Style = (Style)this.FindResource("Button_fan_port");
                    break;
                // CPU2 is skipped, so these boards keep its prior style. CPU and SYS3 are marked,
                // and SYS1 and SYS2 are plain.
                case "7A69_1":
                case "7A69_1_B":
                case "7A69_2":
                case "7A69_2_H":
                case "7B89_1":
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys2_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys3_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    break;
                // SYS1 and SYS3 are marked, with CPU and SYS2 plain; CPU2 is not touched.
                case "7A37_1":
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys2_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys3_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    break;
                // The first four ports are marked, and SYS3 and OPT are plain.
                case "7A31_1":
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    cpu2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys3_port.Style = (Style)this.FindResource("Button_fan_port");
                    opt_port.Style = (Style)this.FindResource("Button_fan_port");
                    break;
                // CPU2 is the only plain port among the five set here.
                case "7A76_1":
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    cpu2_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys3_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    break;
                // Same as "7A76_1" plus OPT, which is marked.
                case "7B09_1":
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    cpu2_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys3_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    opt_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    break;
                // CPU and all three SYS ports are marked, and CPU2 is skipped.
                case "7A79_1":
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys3_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    break;
                // Both CPU ports are plain and the three SYS ports are marked.
                case "7B44_1":
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port");
                    cpu2_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys3_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    break;
                // All six ports from CPU to OPT are marked; OPT2 and SYS6 to SYS8 are not set.
                case "7A90_1":
                case "7A93_1":
                case "7A94_1":
                case "7A94_1_S":
                case "7A95_1":
                case "7B05_1":
                case "7B05_2":
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    cpu2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys3_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    opt_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    break;
                // SYS2 is the one plain port among the four set here, and CPU2 is skipped.
                case "7B23_1":
                case "7B23_2":
                case "7B23_3":
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys2_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys3_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    break;
                // CPU, CPU2, OPT and OPT2 are marked, and the three SYS ports are plain.
                case "7B16_1":
                case "7B16_1_H":
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    cpu2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys2_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys3_port.Style = (Style)this.FindResource("Button_fan_port");
                    opt_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    opt2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    break;
                // The first four ports are plain, and SYS3, OPT and OPT2 are marked.
                case "7B17_1":
                case "7B18_1":
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port");
                    cpu2_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys2_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys3_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    opt_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    opt2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    break;
                // Uses the pattern of the "7A57_1" group and adds OPT2, set plain.
                case "7B22_1":
                case "7B22_1_H":
                case "7B22_2":
                case "7B22_2_H":
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    cpu2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys3_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    opt_port.Style = (Style)this.FindResource("Button_fan_port");
                    opt2_port.Style = (Style)this.FindResource("Button_fan_port");
                    break;
                // Seven ports alternate between the marked and plain styles, except that CPU and
                // CPU2 are both marked.
                case "7B12_1":
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    cpu2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys3_port.Style = (Style)this.FindResource("Button_fan_port");
                    opt_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    opt2_port.Style = (Style)this.FindResource("Button_fan_port");
                    break;
                // The five ports up to SYS3 are marked, and OPT and OPT2 are plain.
                case "7B98_1":
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    cpu2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys3_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    opt_port.Style = (Style)this.FindResource("Button_fan_port");
                    opt2_port.Style = (Style)this.FindResource("Button_fan_port");
                    break;
                // This and the three cases after it are the only ones that style SYS6 to SYS8. On
                // any other board those buttons keep their previous style while still being
                // positioned and enabled above.
                case "7A98_2":
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    cpu2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys2_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys3_port.Style = (Style)this.FindResource("Button_fan_port");
                    opt_port.Style = (Style)this.FindResource("Button_fan_port");
                    opt2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys6_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys7_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys8_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    break;
                // CPU, CPU2, SYS1, OPT and SYS8 are plain, and SYS2, SYS3, OPT2, SYS6 and SYS7 are
                // marked.
                case "7A91_1":
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port");
                    cpu2_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys3_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    opt_port.Style = (Style)this.FindResource("Button_fan_port");
                    opt2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys6_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys7_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys8_port.Style = (Style)this.FindResource("Button_fan_port");
                    break;
                // CPU, CPU2 and SYS1 are marked, SYS2, SYS3 and OPT are plain, and OPT2 with SYS6
                // to SYS8 are marked.
                case "7B10_1":
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    cpu2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys2_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys3_port.Style = (Style)this.FindResource("Button_fan_port");
                    opt_port.Style = (Style)this.FindResource("Button_fan_port");
                    opt2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys6_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys7_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys8_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    break;
                // Last case: every port is marked except OPT2 and SYS8, and all ten buttons are
                // assigned a style.
                case "7B92_1":
                    cpu_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    cpu2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys1_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys2_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys3_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    opt_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    opt2_port.Style = (Style)this.FindResource("Button_fan_port");
                    sys6_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys7_port.Style = (Style)this.FindResource("Button_fan_port_p");
                    sys8_port.Style = (Style)this.FindResource("Button_fan_port");
                    break;
            }
            #endregion Default Fan Port Setting
        }
    }
}
