/*
 * Saves and restores settings for five system fans, which the code identifies by page numbers
 * 55–59. The save methods rewrite a hidden per-fan file under a fixed folder on C:. They put the
 * mode flag and the manual speed first, then keep the file's remaining lines. The load methods
 * parse either those files or a supplied stream into locals or the per-fan FanN* fields. They then
 * position the curve points or the manual dial and push the result to the board through sMB.
 * CurrentPage selects the target fan for the stream loaders, and
 * MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points decides whether fans 1–3 use four curve points or
 * two.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Media;
using System.Windows.Input;
using System.IO;

namespace CommandCenter.Advanced
{
    /// <summary>
    /// Page_advanced.xaml 的互動邏輯
    /// </summary>
    public partial class Ad_Fan : Window
    {
        /// <summary>
        /// Rewrites fan 3's file so it starts with the mode flag and the manual speed, followed by
        /// whatever ReadFanSmartLines returns for the same path. The mode flag is 1 when
        /// bsmart3page is true, otherwise 0. Any failure inside the try shows a message box instead
        /// of throwing to the caller.
        /// </summary>
        private void SaveFan3ManuleValue()
        {
            try
            {
                string Location = "C:\\PELRAVEL\\Command Center\\SysFan3Value.fan";
                // Must be read before the writes below overwrite the start of the file; otherwise
                // the kept lines would come from already-overwritten content.
                string sRest = ReadFanSmartLines(Location);
                // OpenWrite opens or creates the file without truncating it and positions at
                // offset 0, so the new text overwrites the old bytes in place.
                FileStream myFs = System.IO.File.OpenWrite(Location);
                StreamWriter mySw = new StreamWriter(myFs, System.Text.Encoding.Default);
                // The format already ends in \n and WriteLine appends its own line break, so each
                // of these two entries is followed by an empty line. For example, bsmart3page true
                // gives "SYS Mode = 1".
                mySw.WriteLine(string.Format("SYS Mode = {0}\n", (bsmart3page == true ? 1 : 0)));
                mySw.WriteLine(string.Format("SYS Manual Mode = {0}\n", Fan3SpeedValue));
                mySw.Write(sRest);
                mySw.Flush();
                // Cuts the file at the end of the text just written; without this, an old file
                // longer than the new text would keep stale trailing bytes. Flush has to come
                // first so that Position includes everything the writer had buffered.
                myFs.SetLength(myFs.Position);
                mySw.Close();
                myFs.Close();
            }
            catch
            {
                // Errors from reading, opening or writing all end up here. Resetting
                // OverrideCursor restores the normal pointer if one had been forced.
                MessageBox.Show("Save error, Please try again...", "PELRAVEL Command Center");
                Mouse.OverrideCursor = null;
            }
            // Runs whether or not the save succeeded, so an existing file is marked hidden even
            // after a failed write. SetAttributes replaces the whole attribute set, so any other
            // attribute, such as read-only, is cleared.
            if (File.Exists("C:\\PELRAVEL\\Command Center\\SysFan3Value.fan") == true)
                File.SetAttributes("C:\\PELRAVEL\\Command Center\\SysFan3Value.fan", FileAttributes.Hidden);
        }
        /// <summary>
        /// Same steps as SaveFan3ManuleValue, applied to fan 4's file using bsmart4page and
        /// Fan4SpeedValue.
        /// </summary>
        private void SaveFan4ManuleValue()
        {
            try
            {
                string Location = "C:\\PELRAVEL\\Command Center\\SysFan4Value.fan";
                // The kept tail is taken from the current file content before it is reopened for
                // writing.
                string sRest = ReadFanSmartLines(Location);
                FileStream myFs = System.IO.File.OpenWrite(Location);
                StreamWriter mySw = new StreamWriter(myFs, System.Text.Encoding.Default);
                mySw.WriteLine(string.Format("SYS Mode = {0}\n", (bsmart4page == true ? 1 : 0)));
                mySw.WriteLine(string.Format("SYS Manual Mode = {0}\n", Fan4SpeedValue));
                mySw.Write(sRest);
                mySw.Flush();
                // Truncates leftover bytes when the new content is shorter than the old file.
                myFs.SetLength(myFs.Position);
                mySw.Close();
                myFs.Close();
            }
            catch
            {
                MessageBox.Show("Save error, Please try again...", "PELRAVEL Command Center");
                Mouse.OverrideCursor = null;
            }
            // Hides the file even if the try block failed, as long as the file exists.
            if (File.Exists("C:\\PELRAVEL\\Command Center\\SysFan4Value.fan") == true)
                File.SetAttributes("C:\\PELRAVEL\\Command Center\\SysFan4Value.fan", FileAttributes.Hidden);
        }
        /// <summary>
        /// Same steps as SaveFan3ManuleValue, applied to fan 5's file using bsmart5page and
        /// Fan5SpeedValue.
        /// </summary>
        private void SaveFan5ManuleValue()
        {
            try
            {
                string Location = "C:\\PELRAVEL\\Command Center\\SysFan5Value.fan";
                string sRest = ReadFanSmartLines(Location);
                FileStream myFs = System.IO.File.OpenWrite(Location);
                StreamWriter mySw = new StreamWriter(myFs, System.Text.Encoding.Default);
                // Writes 1 for smart mode or 0 for manual mode, followed by a blank line from the
                // embedded \n.
                mySw.WriteLine(string.Format("SYS Mode = {0}\n", (bsmart5page == true ? 1 : 0)));
                mySw.WriteLine(string.Format("SYS Manual Mode = {0}\n", Fan5SpeedValue));
                mySw.Write(sRest);
                mySw.Flush();
                // Flush precedes this call so that Position marks the true end of the new content.
                myFs.SetLength(myFs.Position);
                mySw.Close();
                myFs.Close();
            }
            catch
            {
                MessageBox.Show("Save error, Please try again...", "PELRAVEL Command Center");
                Mouse.OverrideCursor = null;
            }
            // Runs outside the try, so it executes after both a successful and a failed save.
            if (File.Exists("C:\\PELRAVEL\\Command Center\\SysFan5Value.fan") == true)
                File.SetAttributes("C:\\PELRAVEL\\Command Center\\SysFan5Value.fan", FileAttributes.Hidden);
        }
        /// <summary>
        /// Parses curve points from a stream of "key = number" lines into locals. Depending on
        /// CurrentPage, it then places them on that fan's curve control and calls the fan's save
        /// method. Keys that never appear stay 0. A CurrentPage outside 55–59 parses the stream but
        /// changes nothing else.
        /// </summary>
        private void LoadSmartValue(Stream st)
        {
            string line = "";

            string value = "";

            // These four hold the outer curve points: low and high temperature with their speeds.
            // The s-prefixed locals below hold the two inner points, which are used only in
            // 4-point mode.
            int MinTemp = 0;
            int MinSPDValue = 0;
            int HighTemp = 0;
            int MaxSPDValue = 0;

            int sMinTemp = 0;
            int sMinSPDValue = 0;
            int sHighTemp = 0;
            int sMaxSPDValue = 0;

            // Closing this reader at the end also closes st, so the caller's stream cannot be read
            // again afterwards.
            System.IO.StreamReader fFile_StreamReader = new System.IO.StreamReader(st, System.Text.Encoding.Default);

            // Every if is tested on each line, so a later line with the same key overwrites an
            // earlier value.
            while ((line = fFile_StreamReader.ReadLine()) != null)
            {
                if (line.IndexOf("sMinSpeed") > -1)
                {
                    value = line.Replace("sMinSpeed =", "");
                    sMinSPDValue = (int)(Convert.ToDouble(value));
                }
                if (line.IndexOf("sMaxSpeed") > -1)
                {
                    value = line.Replace("sMaxSpeed =", "");
                    sMaxSPDValue = (int)(Convert.ToDouble(value));
                }

                // "sMinSpeed" contains "MinSpeed", so inner-point lines are excluded here. Without
                // the second test, an sMinSpeed line would also reach this branch and then fail to
                // parse because of the leftover "s".
                if (line.IndexOf("MinSpeed") > -1 && line.IndexOf("sMinSpeed") == -1)
                {
                    value = line.Replace("MinSpeed =", "");
                    MinSPDValue = (int)(Convert.ToDouble(value));
                }
                if (line.IndexOf("MaxSpeed") > -1 && line.IndexOf("sMaxSpeed") == -1)
                {
                    value = line.Replace("MaxSpeed =", "");
                    MaxSPDValue = (int)(Convert.ToDouble(value));
                }

                // The inner temperatures are matched by their s-prefixed keys, the same way as the
                // inner speeds above.
                if (line.IndexOf("sLowTemp") > -1)
                {
                    value = line.Replace("sLowTemp =", "");
                    sMinTemp = (int)(Convert.ToDouble(value));
                }
                if (line.IndexOf("sHighTemp") > -1)
                {
                    value = line.Replace("sHighTemp =", "");
                    sHighTemp = (int)(Convert.ToDouble(value));
                }

                // "sLowTemp" and "sHighTemp" contain "LowTemp" and "HighTemp", so the same
                // exclusion keeps inner-point lines out of the outer temperatures.
                if (line.IndexOf("LowTemp") > -1 && line.IndexOf("sLowTemp") == -1)
                {
                    value = line.Replace("LowTemp =", "");
                    MinTemp = (int)(Convert.ToDouble(value));
                }
                if (line.IndexOf("HighTemp") > -1 && line.IndexOf("sHighTemp") == -1)
                {
                    value = line.Replace("HighTemp =", "");
                    HighTemp = (int)(Convert.ToDouble(value));
                }
            }
            // The stream is closed before any control or save call, whatever page is current.
            fFile_StreamReader.Close();

            // Pages 55–59 select curve controls sys1–sys5. Only the first three receive inner
            // points, and only when the board flag reports 4-point control.
            switch (CurrentPage)
            {
                case 55:
                    // If the low and high temperatures are equal, the two points are spread 5
                    // apart around that value: both at 40 puts the low point at 35 and the high
                    // point at 45. The comparisons use the parsed values, not the adjusted ones.
                    sSmartFanControl_sys1.SetPositionForMinValue(((MinTemp == HighTemp) ? (HighTemp - 5) : MinTemp), MinSPDValue, "SYS", false, false);
                    sSmartFanControl_sys1.SetPositionForMaxValue(((HighTemp == MinTemp) ? (MinTemp + 5) : HighTemp), MaxSPDValue, "SYS", false, false);
                    if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points == true)
                    {
                        // The inner low point moves to MinTemp+5 if it equals the outer low,
                        // otherwise to sHighTemp-5 if it equals the inner high. Example: MinTemp
                        // 30, sMinTemp 30 gives 35; MinTemp 30, sMinTemp 50, sHighTemp 50 gives
                        // 45.
                        sSmartFanControl_sys1.SetPositionForMin_2Value(((sMinTemp == MinTemp) ? (MinTemp + 5) : ((sMinTemp == sHighTemp) ? (sHighTemp - 5) : sMinTemp)),
                                                                        sMinSPDValue, "SYS", false, false);
                        // The inner high point moves to sMinTemp+5 if it equals the inner low,
                        // otherwise to HighTemp-5 if it equals the outer high. Example: sMinTemp
                        // 45, sHighTemp 70, HighTemp 70 gives 65.
                        sSmartFanControl_sys1.SetPositionForMax_2Value(((sHighTemp == sMinTemp) ? (sMinTemp + 5) : ((sHighTemp == HighTemp) ? (HighTemp - 5) : sHighTemp)),
                                                                        sMaxSPDValue, "SYS", false, false);
                    }
                    // The save call comes after this fan's control positions have been updated.
                    SaveFan1Value();
                    break;
                case 56:
                    // For fans 2 and 3 the inner points are placed before the outer ones, the
                    // reverse of fan 1's order.
                    if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points == true)
                    {
                        sSmartFanControl_sys2.SetPositionForMin_2Value(((sMinTemp == MinTemp) ? (MinTemp + 5) : ((sMinTemp == sHighTemp) ? (sHighTemp - 5) : sMinTemp)),
                                                                        sMinSPDValue, "SYS", false, false);
                        sSmartFanControl_sys2.SetPositionForMax_2Value(((sHighTemp == sMinTemp) ? (sMinTemp + 5) : ((sHighTemp == HighTemp) ? (HighTemp - 5) : sHighTemp)),
                                                                        sMaxSPDValue, "SYS", false, false);
                    }
                    sSmartFanControl_sys2.SetPositionForMinValue(((MinTemp == HighTemp) ? (HighTemp - 5) : MinTemp), MinSPDValue, "SYS", false, false);
                    sSmartFanControl_sys2.SetPositionForMaxValue(((HighTemp == MinTemp) ? (MinTemp + 5) : HighTemp), MaxSPDValue, "SYS", false, false);
                    // Each page calls only its own fan's save method.
                    SaveFan2Value();
                    break;
                case 57:
                    if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points == true)
                    {
                        sSmartFanControl_sys3.SetPositionForMin_2Value(((sMinTemp == MinTemp) ? (MinTemp + 5) : ((sMinTemp == sHighTemp) ? (sHighTemp - 5) : sMinTemp)),
                                                                        sMinSPDValue, "SYS", false, false);
                        sSmartFanControl_sys3.SetPositionForMax_2Value(((sHighTemp == sMinTemp) ? (sMinTemp + 5) : ((sHighTemp == HighTemp) ? (HighTemp - 5) : sHighTemp)),
                                                                        sMaxSPDValue, "SYS", false, false);
                    }
                    sSmartFanControl_sys3.SetPositionForMinValue(((MinTemp == HighTemp) ? (HighTemp - 5) : MinTemp), MinSPDValue, "SYS", false, false);
                    sSmartFanControl_sys3.SetPositionForMaxValue(((HighTemp == MinTemp) ? (MinTemp + 5) : HighTemp), MaxSPDValue, "SYS", false, false);
                    SaveFan3Value();
                    break;
                // Fans 4 and 5 take only the two outer points, even when the board reports 4-point
                // control, so any parsed inner values are ignored.
                case 58:
                    sSmartFanControl_sys4.SetPositionForMinValue(((MinTemp == HighTemp) ? (HighTemp - 5) : MinTemp), MinSPDValue, "SYS", false, false);
                    sSmartFanControl_sys4.SetPositionForMaxValue(((HighTemp == MinTemp) ? (MinTemp + 5) : HighTemp), MaxSPDValue, "SYS", false, false);
                    SaveFan4Value();
                    break;
                case 59:
                    sSmartFanControl_sys5.SetPositionForMinValue(((MinTemp == HighTemp) ? (HighTemp - 5) : MinTemp), MinSPDValue, "SYS", false, false);
                    sSmartFanControl_sys5.SetPositionForMaxValue(((HighTemp == MinTemp) ? (MinTemp + 5) : HighTemp), MaxSPDValue, "SYS", false, false);
                    SaveFan5Value();
                    break;
            }
        }
        /// <summary>
        /// Applies a manual speed from a stream. Each line containing "Speed" sets the current
        /// page's dial. The Apply button is then reset, and the percentage label is mapped to one
        /// of three board levels. That level is sent through sMB.setFanControl, and the snapped
        /// value is stored in the fan's speed field before saving.
        /// </summary>
        private void LoadManualValue(Stream st)
        {
            string line = "";
            string value = "";

            StreamReader fFile_StreamReader = new StreamReader(st, System.Text.Encoding.Default);

            while ((line = fFile_StreamReader.ReadLine()) != null)
            {
                // Matches "Speed" anywhere in the line. The text left after removing "Speed ="
                // must be a bare number, so "MinSpeed = 40" would leave "Min 40" and throw. With
                // several matching lines, the last one wins.
                if (line.IndexOf("Speed") > -1)
                {
                    value = line.Replace("Speed =", "");

                    // A CurrentPage outside 55–59 skips the dial update, but the rest of the
                    // method still runs.
                    switch (CurrentPage)
                    {
                        case 55:
                            manualcircle_Fan1.SetValue((int)(Convert.ToDouble(value)), true);
                            break;
                        case 56:
                            manualcircle_Fan2.SetValue((int)(Convert.ToDouble(value)), true);
                            break;
                        case 57:
                            manualcircle_Fan3.SetValue((int)(Convert.ToDouble(value)), true);
                            break;
                        case 58:
                            manualcircle_Fan4.SetValue((int)(Convert.ToDouble(value)), true);
                            break;
                        case 59:
                            manualcircle_Fan5.SetValue((int)(Convert.ToDouble(value)), true);
                            break;
                        default:
                            break;
                    }
                }
            }
            // Also closes st, the stream passed in by the caller.
            fFile_StreamReader.Close();

            Image Btn = null;
            // Finds the Apply button by name inside canvas_fan. If no element has that name or it
            // is not an Image, Btn is null and is passed on as is.
            Btn = this.canvas_fan.FindName("Btn_Apply") as Image;
            this.SetUIBtnStatus(Btn, 4, 3);
            bPressStatus = false;

            // Takes the label text up to the first '%' and parses it, so "75%" gives 75. A label
            // without '%' makes Substring throw, because IndexOf returns -1. The level comes from
            // this label, not directly from the value parsed out of the stream.
            int SPDTempValue = (int)(Convert.ToDouble(label_Advanced_ManualPercentage.Content.ToString().Substring(0, label_Advanced_ManualPercentage.Content.ToString().IndexOf("%"))));
            int SPDRealValue = 0;
            // Only 100 and 75 map exactly. Every other value, such as 60 or 50, becomes level code
            // 2 and is recorded as 50. The codes are 100→0, 75→1 and anything else→2.
            switch (SPDTempValue)
            {
                case 100:
                    // CurrentPage is passed as the fan identifier, even when it is outside 55–59.
                    sMB.setFanControl(CurrentPage, 0);
                    SPDRealValue = 100;
                    break;
                case 75:
                    sMB.setFanControl(CurrentPage, 1);
                    SPDRealValue = 75;
                    break;
                default:
                    sMB.setFanControl(CurrentPage, 2);
                    SPDRealValue = 50;
                    break;
            }
            // Stores the snapped percentage rather than the label value, so the saved speed is
            // always 100, 75 or 50.
            if (CurrentPage == 55)
            {
                Fan1SpeedValue = SPDRealValue;
                SaveFan1Value();
            }
            if (CurrentPage == 56)
            {
                Fan2SpeedValue = SPDRealValue;
                SaveFan2Value();
            }
            if (CurrentPage == 57)
            {
                Fan3SpeedValue = SPDRealValue;
                SaveFan3Value();
            }
            if (CurrentPage == 58)
            {
                Fan4SpeedValue = SPDRealValue;
                SaveFan4Value();
            }
            if (CurrentPage == 59)
            {
                Fan5SpeedValue = SPDRealValue;
                SaveFan5Value();
            }
        }
        /// <summary>
        /// Reads fan 1's file into the Fan1* fields, then either shows and applies the curve
        /// (bsmart true) or applies the manual speed. The "SYS Mode" line is not read here, so the
        /// mode comes only from the argument. Nothing catches exceptions, so a missing file or a
        /// non-numeric value propagates to the caller.
        /// </summary>
        private void Load1FanValue(bool bsmart)
        {
            string line = "";
            string value = "";

            // Unlike LoadSmartValue, keys missing from the file leave the existing Fan1* fields
            // unchanged instead of resetting them to 0.
            StreamReader fFile_StreamReader = new StreamReader("C:\\PELRAVEL\\Command Center\\SysFan1Value.fan", System.Text.Encoding.Default);

            while ((line = fFile_StreamReader.ReadLine()) != null)
            {
                // The full keys include the "SYS Smart Mode " prefix, so "…MinSpeed =" cannot
                // match the "…sMinSpeed =" line, because the 's' sits between the space and 'M'.
                // That is why no exclusion test is needed. Trim removes the surrounding spaces
                // before conversion.
                if (line.IndexOf("SYS Manual Mode =") > -1)
                {
                    value = line.Replace("SYS Manual Mode =", "").Trim();
                    Fan1SpeedValue = (int)(Convert.ToDouble(value));
                }

                if (line.IndexOf("SYS Smart Mode MinSpeed =") > -1)
                {
                    value = line.Replace("SYS Smart Mode MinSpeed =", "").Trim();
                    Fan1MinSpeedValue = (int)(Convert.ToDouble(value));
                }
                if (line.IndexOf("SYS Smart Mode sMinSpeed =") > -1)
                {
                    value = line.Replace("SYS Smart Mode sMinSpeed =", "").Trim();
                    Fan1sMinSpeedValue = (int)(Convert.ToDouble(value));
                }
                if (line.IndexOf("SYS Smart Mode sMaxSpeed =") > -1)
                {
                    value = line.Replace("SYS Smart Mode sMaxSpeed =", "").Trim();
                    Fan1sMaxSpeedValue = (int)(Convert.ToDouble(value));
                }
                if (line.IndexOf("SYS Smart Mode MaxSpeed =") > -1)
                {
                    value = line.Replace("SYS Smart Mode MaxSpeed =", "").Trim();
                    Fan1MaxSpeedValue = (int)(Convert.ToDouble(value));
                }

                if (line.IndexOf("SYS Smart Mode LowTemp =") > -1)
                {
                    value = line.Replace("SYS Smart Mode LowTemp =", "").Trim();
                    Fan1LowTempValue = (int)(Convert.ToDouble(value));
                }
                if (line.IndexOf("SYS Smart Mode sLowTemp =") > -1)
                {
                    value = line.Replace("SYS Smart Mode sLowTemp =", "").Trim();
                    Fan1sLowTempValue = (int)(Convert.ToDouble(value));
                }
                if (line.IndexOf("SYS Smart Mode sHighTemp =") > -1)
                {
                    value = line.Replace("SYS Smart Mode sHighTemp =", "").Trim();
                    Fan1sHighTempValue = (int)(Convert.ToDouble(value));
                }
                if (line.IndexOf("SYS Smart Mode HighTemp =") > -1)
                {
                    value = line.Replace("SYS Smart Mode HighTemp =", "").Trim();
                    Fan1HighTempValue = (int)(Convert.ToDouble(value));
                }
            }
            // Closed before any UI or board call, so the file is released even if those calls
            // throw.
            fFile_StreamReader.Close();

            if (bsmart == true)
            {
                if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points == true)
                {
                    // In 4-point mode the outer low point is checked against the inner low rather
                    // than the outer high. LowTemp 30 with sLowTemp 30 puts the outer point at 25
                    // and the inner point, in the next call, at 35.
                    sSmartFanControl_sys1.SetPositionForMinValue(((Fan1LowTempValue == Fan1sLowTempValue) ? (Fan1sLowTempValue - 5) : Fan1LowTempValue),
                                                                    Fan1MinSpeedValue, "SYS", true, false);
                    sSmartFanControl_sys1.SetPositionForMin_2Value(((Fan1sLowTempValue == Fan1LowTempValue) ? (Fan1LowTempValue + 5) :
                                                                        ((Fan1sLowTempValue == Fan1sHighTempValue) ? (Fan1sHighTempValue - 5) : Fan1sLowTempValue)),
                                                                        Fan1sMinSpeedValue, "SYS", true, false);
                    // Same two-step rule as in LoadSmartValue: move up from the inner low first,
                    // otherwise move down from the outer high.
                    sSmartFanControl_sys1.SetPositionForMax_2Value(((Fan1sHighTempValue == Fan1sLowTempValue) ? (Fan1sLowTempValue + 5) :
                                                                        ((Fan1sHighTempValue == Fan1HighTempValue) ? (Fan1HighTempValue - 5) : Fan1sHighTempValue)),
                                                                        Fan1sMaxSpeedValue, "SYS", true, false);
                    // Only this last call of the sequence passes true as the final argument; every
                    // earlier call passes false.
                    sSmartFanControl_sys1.SetPositionForMaxValue(((Fan1HighTempValue == Fan1LowTempValue) ? (Fan1LowTempValue + 5) : Fan1HighTempValue),
                                                                    Fan1MaxSpeedValue, "SYS", true, true);
                }
                else
                {
                    // Two-point mode: equal low and high temperatures are spread to value-5 and
                    // value+5.
                    sSmartFanControl_sys1.SetPositionForMinValue(((Fan1LowTempValue == Fan1HighTempValue) ? (Fan1HighTempValue - 5) : Fan1LowTempValue),
                                                                    Fan1MinSpeedValue, "SYS", true, false);
                    sSmartFanControl_sys1.SetPositionForMaxValue(((Fan1HighTempValue == Fan1LowTempValue) ? (Fan1LowTempValue + 5) : Fan1HighTempValue),
                                                                    Fan1MaxSpeedValue, "SYS", true, true);
                }
                // The board receives the raw file values, not the nudged positions used for
                // display. The flag chooses the eight-value call or the four-value call, with 55
                // as the fan id.
                if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points == true)
                    sMB.setFanTempControl2(55, Fan1MinSpeedValue, Fan1sMinSpeedValue, Fan1sMaxSpeedValue, Fan1MaxSpeedValue,
                                                Fan1LowTempValue, Fan1sLowTempValue, Fan1sHighTempValue, Fan1HighTempValue, false);
                else
                    sMB.setFanTempControl(55, Fan1MinSpeedValue, Fan1MaxSpeedValue, Fan1LowTempValue, Fan1HighTempValue, false);
            }
            else
            {
                // Manual mode: 100 sends level 0, 75 sends level 1, and 50 or any other value
                // sends level 2, matching LoadManualValue's mapping. Fan1SpeedValue itself is left
                // as read.
                manualcircle_Fan1.SetValue(Fan1SpeedValue, true);
                switch (Fan1SpeedValue)
                {
                    case 100:
                        sMB.setFanControl(55, 0);
                        break;
                    case 75:
                        sMB.setFanControl(55, 1);
                        break;
                    case 50:
                        sMB.setFanControl(55, 2);
                        break;
                    default:
                        sMB.setFanControl(55, 2);
                        break;

                }
            }
        }
        /// <summary>
        /// Same as Load1FanValue for fan 2: it reads that fan's file into the Fan2* fields and uses
        /// fan id 56, curve control sys2 and dial manualcircle_Fan2.
        /// </summary>
        private void Load2FanValue(bool bsmart)
        {
            string line = "";
            string value = "";

            StreamReader fFile_StreamReader = new StreamReader("C:\\PELRAVEL\\Command Center\\SysFan2Value.fan", System.Text.Encoding.Default);

            while ((line = fFile_StreamReader.ReadLine()) != null)
            {
                if (line.IndexOf("SYS Manual Mode =") > -1)
                {
                    value = line.Replace("SYS Manual Mode =", "").Trim();
                    Fan2SpeedValue = (int)(Convert.ToDouble(value));
                }

                if (line.IndexOf("SYS Smart Mode MinSpeed =") > -1)
                {
                    value = line.Replace("SYS Smart Mode MinSpeed =", "").Trim();
                    Fan2MinSpeedValue = (int)(Convert.ToDouble(value));
                }
                if (line.IndexOf("SYS Smart Mode sMinSpeed =") > -1)
                {
                    value = line.Replace("SYS Smart Mode sMinSpeed =", "").Trim();
                    Fan2sMinSpeedValue = (int)(Convert.ToDouble(value));
                }
                if (line.IndexOf("SYS Smart Mode sMaxSpeed =") > -1)
                {
                    value = line.Replace("SYS Smart Mode sMaxSpeed =", "").Trim();
                    Fan2sMaxSpeedValue = (int)(Convert.ToDouble(value));
                }
                if (line.IndexOf("SYS Smart Mode MaxSpeed =") > -1)
                {
                    value = line.Replace("SYS Smart Mode MaxSpeed =", "").Trim();
                    Fan2MaxSpeedValue = (int)(Convert.ToDouble(value));
                }

                if (line.IndexOf("SYS Smart Mode LowTemp =") > -1)
                {
                    value = line.Replace("SYS Smart Mode LowTemp =", "").Trim();
                    Fan2LowTempValue = (int)(Convert.ToDouble(value));
                }
                if (line.IndexOf("SYS Smart Mode sLowTemp =") > -1)
                {
                    value = line.Replace("SYS Smart Mode sLowTemp =", "").Trim();
                    Fan2sLowTempValue = (int)(Convert.ToDouble(value));
                }
                if (line.IndexOf("SYS Smart Mode sHighTemp =") > -1)
                {
                    value = line.Replace("SYS Smart Mode sHighTemp =", "").Trim();
                    Fan2sHighTempValue = (int)(Convert.ToDouble(value));
                }
                if (line.IndexOf("SYS Smart Mode HighTemp =") > -1)
                {
                    value = line.Replace("SYS Smart Mode HighTemp =", "").Trim();
                    Fan2HighTempValue = (int)(Convert.ToDouble(value));
                }
            }
            // The reader is closed before the values are applied.
            fFile_StreamReader.Close();

            if (bsmart == true)
            {
                if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points == true)
                {
                    // When LowTemp equals sLowTemp, the outer point goes 5 below and the inner
                    // point 5 above that temperature.
                    sSmartFanControl_sys2.SetPositionForMinValue(((Fan2LowTempValue == Fan2sLowTempValue) ? (Fan2sLowTempValue - 5) : Fan2LowTempValue),
                                                                    Fan2MinSpeedValue, "SYS", true, false);
                    sSmartFanControl_sys2.SetPositionForMin_2Value(((Fan2sLowTempValue == Fan2LowTempValue) ? (Fan2LowTempValue + 5) :
                                                                        ((Fan2sLowTempValue == Fan2sHighTempValue) ? (Fan2sHighTempValue - 5) : Fan2sLowTempValue)),
                                                                        Fan2sMinSpeedValue, "SYS", true, false);
                    sSmartFanControl_sys2.SetPositionForMax_2Value(((Fan2sHighTempValue == Fan2sLowTempValue) ? (Fan2sLowTempValue + 5) :
                                                                        ((Fan2sHighTempValue == Fan2HighTempValue) ? (Fan2HighTempValue - 5) : Fan2sHighTempValue)),
                                                                        Fan2sMaxSpeedValue, "SYS", true, false);
                    sSmartFanControl_sys2.SetPositionForMaxValue(((Fan2HighTempValue == Fan2LowTempValue) ? (Fan2LowTempValue + 5) : Fan2HighTempValue),
                                                                    Fan2MaxSpeedValue, "SYS", true, true);
                }
                else
                {
                    sSmartFanControl_sys2.SetPositionForMinValue(((Fan2LowTempValue == Fan2HighTempValue) ? (Fan2HighTempValue - 5) : Fan2LowTempValue),
                                                                    Fan2MinSpeedValue, "SYS", true, false);
                    sSmartFanControl_sys2.SetPositionForMaxValue(((Fan2HighTempValue == Fan2LowTempValue) ? (Fan2LowTempValue + 5) : Fan2HighTempValue),
                                                                    Fan2MaxSpeedValue, "SYS", true, true);
                }
                // Hardware receives the unadjusted Fan2* values with page id 56.
                if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points == true)
                    sMB.setFanTempControl2(56, Fan2MinSpeedValue, Fan2sMinSpeedValue, Fan2sMaxSpeedValue, Fan2MaxSpeedValue,
                                                Fan2LowTempValue, Fan2sLowTempValue, Fan2sHighTempValue, Fan2HighTempValue, false);
                else
                    sMB.setFanTempControl(56, Fan2MinSpeedValue, Fan2MaxSpeedValue, Fan2LowTempValue, Fan2HighTempValue, false);
            }
            else
            {
                manualcircle_Fan2.SetValue(Fan2SpeedValue, true);
                // Only 100 and 75 get their own levels; every other stored speed sends level 2.
                switch (Fan2SpeedValue)
                {
                    case 100:
                        sMB.setFanControl(56, 0);
                        break;
                    case 75:
                        sMB.setFanControl(56, 1);
                        break;
                    case 50:
                        sMB.setFanControl(56, 2);
                        break;
                    default:
                        sMB.setFanControl(56, 2);
                        break;
                }
            }
        }
        /// <summary>
        /// Same as Load1FanValue for fan 3: it reads that fan's file into the Fan3* fields and uses
        /// fan id 57, curve control sys3 and dial manualcircle_Fan3.
        /// </summary>
        private void Load3FanValue(bool bsmart)
        {
            string line = "";
            string value = "";

            StreamReader fFile_StreamReader = new StreamReader("C:\\PELRAVEL\\Command Center\\SysFan3Value.fan", System.Text.Encoding.Default);

            while ((line = fFile_StreamReader.ReadLine()) != null)
            {
                if (line.IndexOf("SYS Manual Mode =") > -1)
                {
                    value = line.Replace("SYS Manual Mode =", "").Trim();
                    Fan3SpeedValue = (int)(Convert.ToDouble(value));
                }

                if (line.IndexOf("SYS Smart Mode MinSpeed =") > -1)
                {
                    value = line.Replace("SYS Smart Mode MinSpeed =", "").Trim();
                    Fan3MinSpeedValue = (int)(Convert.ToDouble(value));
                }
                if (line.IndexOf("SYS Smart Mode sMinSpeed =") > -1)
                {
                    value = line.Replace("SYS Smart Mode sMinSpeed =", "").Trim();
                    Fan3sMinSpeedValue = (int)(Convert.ToDouble(value));
                }
                if (line.IndexOf("SYS Smart Mode sMaxSpeed =") > -1)
                {
                    value = line.Replace("SYS Smart Mode sMaxSpeed =", "").Trim();
                    Fan3sMaxSpeedValue = (int)(Convert.ToDouble(value));
                }
                if (line.IndexOf("SYS Smart Mode MaxSpeed =") > -1)
                {
                    value = line.Replace("SYS Smart Mode MaxSpeed =", "").Trim();
                    Fan3MaxSpeedValue = (int)(Convert.ToDouble(value));
                }

                if (line.IndexOf("SYS Smart Mode LowTemp =") > -1)
                {
                    value = line.Replace("SYS Smart Mode LowTemp =", "").Trim();
                    Fan3LowTempValue = (int)(Convert.ToDouble(value));
                }
                if (line.IndexOf("SYS Smart Mode sLowTemp =") > -1)
                {
                    value = line.Replace("SYS Smart Mode sLowTemp =", "").Trim();
                    Fan3sLowTempValue = (int)(Convert.ToDouble(value));
                }
                if (line.IndexOf("SYS Smart Mode sHighTemp =") > -1)
                {
                    value = line.Replace("SYS Smart Mode sHighTemp =", "").Trim();
                    Fan3sHighTempValue = (int)(Convert.ToDouble(value));
                }
                if (line.IndexOf("SYS Smart Mode HighTemp =") > -1)
                {
                    value = line.Replace("SYS Smart Mode HighTemp =", "").Trim();
                    Fan3HighTempValue = (int)(Convert.ToDouble(value));
                }
            }
            fFile_StreamReader.Close();

            if (bsmart == true)
            {
                if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points == true)
                {
                    // Spreads the outer low point below the inner low when their temperatures
                    // coincide; for example, 40 and 40 gives 35.
                    sSmartFanControl_sys3.SetPositionForMinValue(((Fan3LowTempValue == Fan3sLowTempValue) ? (Fan3sLowTempValue - 5) : Fan3LowTempValue),
                                                                    Fan3MinSpeedValue, "SYS", true, false);
                    sSmartFanControl_sys3.SetPositionForMin_2Value(((Fan3sLowTempValue == Fan3LowTempValue) ? (Fan3LowTempValue + 5) :
                                                                        ((Fan3sLowTempValue == Fan3sHighTempValue) ? (Fan3sHighTempValue - 5) : Fan3sLowTempValue)),
                                                                        Fan3sMinSpeedValue, "SYS", true, false);
                    sSmartFanControl_sys3.SetPositionForMax_2Value(((Fan3sHighTempValue == Fan3sLowTempValue) ? (Fan3sLowTempValue + 5) :
                                                                        ((Fan3sHighTempValue == Fan3HighTempValue) ? (Fan3HighTempValue - 5) : Fan3sHighTempValue)),
                                                                        Fan3sMaxSpeedValue, "SYS", true, false);
                    sSmartFanControl_sys3.SetPositionForMaxValue(((Fan3HighTempValue == Fan3LowTempValue) ? (Fan3LowTempValue + 5) : Fan3HighTempValue),
                                                                    Fan3MaxSpeedValue, "SYS", true, true);
                }
                else
                {
                    sSmartFanControl_sys3.SetPositionForMinValue(((Fan3LowTempValue == Fan3HighTempValue) ? (Fan3HighTempValue - 5) : Fan3LowTempValue),
                                                                    Fan3MinSpeedValue, "SYS", true, false);
                    sSmartFanControl_sys3.SetPositionForMaxValue(((Fan3HighTempValue == Fan3LowTempValue) ? (Fan3LowTempValue + 5) : Fan3HighTempValue),
                                                                    Fan3MaxSpeedValue, "SYS", true, true);
                }
                // Sends the raw Fan3* values to the board with id 57, using the eight-value form
                // only in 4-point mode.
                if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points == true)
                    sMB.setFanTempControl2(57, Fan3MinSpeedValue, Fan3sMinSpeedValue, Fan3sMaxSpeedValue, Fan3MaxSpeedValue,
                                                Fan3LowTempValue, Fan3sLowTempValue, Fan3sHighTempValue, Fan3HighTempValue, false);
                else
                    sMB.setFanTempControl(57, Fan3MinSpeedValue, Fan3MaxSpeedValue, Fan3LowTempValue, Fan3HighTempValue, false);
            }
            else
            {
                manualcircle_Fan3.SetValue(Fan3SpeedValue, true);
                // Maps the stored speed to board levels 0, 1 or 2; unexpected values fall to level
                // 2.
                switch (Fan3SpeedValue)
                {
                    case 100:
                        sMB.setFanControl(57, 0);
                        break;
                    case 75:
                        sMB.setFanControl(57, 1);
                        break;
                    case 50:
                        sMB.setFanControl(57, 2);
                        break;
                    default:
                        sMB.setFanControl(57, 2);
                        break;
                }
            }

        }
        /// <summary>
        /// Fan 4 version with no inner-point keys: only the manual speed, the min and max speeds
        /// and the low and high temperatures are read. The curve is always two-point, even when the
        /// board flag reports 4-point control. The fan id is 58.
        /// </summary>
        private void Load4FanValue(bool bsmart)
        {
            string line = "";
            string value = "";

            StreamReader fFile_StreamReader = new StreamReader("C:\\PELRAVEL\\Command Center\\SysFan4Value.fan", System.Text.Encoding.Default);

            while ((line = fFile_StreamReader.ReadLine()) != null)
            {
                if (line.IndexOf("SYS Manual Mode =") > -1)
                {
                    value = line.Replace("SYS Manual Mode =", "").Trim();
                    Fan4SpeedValue = (int)(Convert.ToDouble(value));
                }

                if (line.IndexOf("SYS Smart Mode MinSpeed =") > -1)
                {
                    value = line.Replace("SYS Smart Mode MinSpeed =", "").Trim();
                    Fan4MinSpeedValue = (int)(Convert.ToDouble(value));
                }
                if (line.IndexOf("SYS Smart Mode MaxSpeed =") > -1)
                {
                    value = line.Replace("SYS Smart Mode MaxSpeed =", "").Trim();
                    Fan4MaxSpeedValue = (int)(Convert.ToDouble(value));
                }

                if (line.IndexOf("SYS Smart Mode LowTemp =") > -1)
                {
                    value = line.Replace("SYS Smart Mode LowTemp =", "").Trim();
                    Fan4LowTempValue = (int)(Convert.ToDouble(value));
                }
                if (line.IndexOf("SYS Smart Mode HighTemp =") > -1)
                {
                    value = line.Replace("SYS Smart Mode HighTemp =", "").Trim();
                    Fan4HighTempValue = (int)(Convert.ToDouble(value));
                }
            }
            fFile_StreamReader.Close();

            if (bsmart == true)
            {
                // Equal low and high temperatures place the points 5 apart; both at 50 give 45 and
                // 55.
                sSmartFanControl_sys4.SetPositionForMinValue(((Fan4LowTempValue == Fan4HighTempValue) ? (Fan4HighTempValue - 5) : Fan4LowTempValue),
                                                                Fan4MinSpeedValue, "SYS", true, false);
                sSmartFanControl_sys4.SetPositionForMaxValue(((Fan4HighTempValue == Fan4LowTempValue) ? (Fan4LowTempValue + 5) : Fan4HighTempValue),
                                                                Fan4MaxSpeedValue, "SYS", true, true);
                // Always uses the four-value call, with the unadjusted values.
                sMB.setFanTempControl(58, Fan4MinSpeedValue, Fan4MaxSpeedValue, Fan4LowTempValue, Fan4HighTempValue, false);
            }
            else
            {
                manualcircle_Fan4.SetValue(Fan4SpeedValue, true);
                // Same level mapping as the other fans: 100→0, 75→1, anything else→2.
                switch (Fan4SpeedValue)
                {
                    case 100:
                        sMB.setFanControl(58, 0);
                        break;
                    case 75:
                        sMB.setFanControl(58, 1);
                        break;
                    case 50:
                        sMB.setFanControl(58, 2);
                        break;
                    default:
                        sMB.setFanControl(58, 2);
                        break;
                }
            }
        }
        /// <summary>
        /// Fan 5 version, identical in shape to Load4FanValue: a two-point curve only, fan id 59,
        /// curve control sys5 and dial manualcircle_Fan5.
        /// </summary>
        private void Load5FanValue(bool bsmart)
        {
            string line = "";
            string value = "";

            StreamReader fFile_StreamReader = new StreamReader("C:\\PELRAVEL\\Command Center\\SysFan5Value.fan", System.Text.Encoding.Default);

            while ((line = fFile_StreamReader.ReadLine()) != null)
            {
                if (line.IndexOf("SYS Manual Mode =") > -1)
                {
                    value = line.Replace("SYS Manual Mode =", "").Trim();
                    Fan5SpeedValue = (int)(Convert.ToDouble(value));
                }

                if (line.IndexOf("SYS Smart Mode MinSpeed =") > -1)
                {
                    value = line.Replace("SYS Smart Mode MinSpeed =", "").Trim();
                    Fan5MinSpeedValue = (int)(Convert.ToDouble(value));
                }
                if (line.IndexOf("SYS Smart Mode MaxSpeed =") > -1)
                {
                    value = line.Replace("SYS Smart Mode MaxSpeed =", "").Trim();
                    Fan5MaxSpeedValue = (int)(Convert.ToDouble(value));
                }

                if (line.IndexOf("SYS Smart Mode LowTemp =") > -1)
                {
                    value = line.Replace("SYS Smart Mode LowTemp =", "").Trim();
                    Fan5LowTempValue = (int)(Convert.ToDouble(value));
                }
                if (line.IndexOf("SYS Smart Mode HighTemp =") > -1)
                {
                    value = line.Replace("SYS Smart Mode HighTemp =", "").Trim();
                    Fan5HighTempValue = (int)(Convert.ToDouble(value));
                }
            }
            // The file is released before the curve or dial is updated.
            fFile_StreamReader.Close();

            if (bsmart == true)
            {
                // When the low and high temperatures are equal, the low point is placed 5 below
                // and the high point 5 above them.
                sSmartFanControl_sys5.SetPositionForMinValue(((Fan5LowTempValue == Fan5HighTempValue) ? (Fan5HighTempValue - 5) : Fan5LowTempValue),
                                                                Fan5MinSpeedValue, "SYS", true, false);
                sSmartFanControl_sys5.SetPositionForMaxValue(((Fan5HighTempValue == Fan5LowTempValue) ? (Fan5LowTempValue + 5) : Fan5HighTempValue),
                                                                Fan5MaxSpeedValue, "SYS", true, true);
                // Board call with the raw Fan5* values and id 59, regardless of the 4-point flag.
                sMB.setFanTempControl(59, Fan5MinSpeedValue, Fan5MaxSpeedValue, Fan5LowTempValue, Fan5HighTempValue, false);
            }
            else
            {
                manualcircle_Fan5.SetValue(Fan5SpeedValue, true);
                // Stored speeds other than 100 or 75 all send level 2.
                switch (Fan5SpeedValue)
                {
                    case 100:
                        sMB.setFanControl(59, 0);
                        break;
                    case 75:
                        sMB.setFanControl(59, 1);
                        break;
                    case 50:
                        sMB.setFanControl(59, 2);
                        break;
                    default:
                        sMB.setFanControl(59, 2);
                        break;
                }
            }

        }
    }
}
