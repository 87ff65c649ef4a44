/*
 * Reads each fan's saved settings from the SysFanNValue.fan text files in a Command Center folder
 * under MOTHERBOARD_VARIABLE.strWindir and applies them. For fans 6 to 8, Load{N}FanValue parses
 * the smart-mode speed and temperature points and the manual speed into the window's Fan{N}
 * fields. It then does one of two things: it orders the smart points and pushes them to
 * sSmartFanControl_sys{N} and sMB.setFanTempControl2, or it shows the manual speed on
 * manualcircle_Fan{N} and sends a speed step through sMB.setFanControl. Load{N}FanManuleValue runs
 * only that manual path for fans 1 to 8, and Load{N}FanMode returns the stored mode number, or -1
 * when reading or parsing fails. The parsed values are stored in fields, so they outlast each
 * call, and the applying methods take smart versus manual as an argument rather than reading the
 * mode themselves.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using CommandCenter.MB;
using System.IO;
using System.Windows.Threading;

using System.Windows.Controls.Primitives;


namespace CommandCenter.Advanced
{
    /// <summary>
    /// Ad_Fan.xaml 的互動邏輯
    /// </summary>
    public partial class Ad_Fan : System.Windows.Window
    {
        /// <summary>
        /// Loads fan 6's settings from SysFan6Value.fan and applies either the smart curve (bsmart
        /// true) or the manual speed (bsmart false). All nine keys are parsed in both cases, so the
        /// manual speed field is refreshed on the smart path and the smart fields on the manual
        /// path. Nothing is caught here: a missing file or an unparsable value throws out of the
        /// method before any control or hardware call is made.
        /// </summary>
        void Load6FanValue(bool bsmart)
        {
            string Line = "";
            string Value = "";

            // No separator is inserted between the two parts, so strWindir must already end with a
            // backslash for the path to land inside it. The constructor throws if the file or
            // folder is absent.
            StreamReader fanValue6 = new StreamReader(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\SysFan6Value.fan", System.Text.Encoding.Default);
            // Every line is tested against every key and the loop never breaks. If a key appears
            // more than once, the last occurrence wins. A key that is absent leaves its field at
            // whatever value it held before this call.
            while ((Line = fanValue6.ReadLine()) != null)
            {
                // None of the key strings is a substring of another ("SYS Smart Mode MinSpeed ="
                // does not occur inside "SYS Smart Mode sMinSpeed ="), so a line holding one key
                // sets only that key's field. A new key that contained an existing one would make
                // both branches fire.
                if (Line.IndexOf("SYS Manual Mode =") > -1)
                {
                    // Replace strips the key wherever it sits and Trim removes the surrounding
                    // spaces, so "SYS Manual Mode = 75" leaves "75". Any other text on the line
                    // stays and then fails to parse.
                    Value = Line.Replace("SYS Manual Mode =", "").Trim();
                    // The text is parsed as a double using the current culture's number format,
                    // and the cast truncates toward zero, so "75.9" becomes 75. Empty or
                    // non-numeric text throws FormatException.
                    Fan6SpeedValue = (int)Convert.ToDouble(Value);
                }

                if (Line.IndexOf("SYS Smart Mode MinSpeed =") > -1)
                {
                    Value = Line.Replace("SYS Smart Mode MinSpeed =", "").Trim();
                    Fan6MinSpeedValue = (int)Convert.ToDouble(Value);
                }

                if (Line.IndexOf("SYS Smart Mode sMinSpeed =") > -1)
                {
                    Value = Line.Replace("SYS Smart Mode sMinSpeed =", "").Trim();
                    Fan6sMinSpeedValue = (int)Convert.ToDouble(Value);
                }
                
                if (Line.IndexOf("SYS Smart Mode sMaxSpeed =") > -1)
                {
                    Value = Line.Replace("SYS Smart Mode sMaxSpeed =", "").Trim();
                    Fan6sMaxSpeedValue = (int)Convert.ToDouble(Value);
                }

                if (Line.IndexOf("SYS Smart Mode MaxSpeed =") > -1)
                {
                    Value = Line.Replace("SYS Smart Mode MaxSpeed =", "").Trim();
                    Fan6MaxSpeedValue = (int)Convert.ToDouble(Value);
                }

                if (Line.IndexOf("SYS Smart Mode LowTemp =") > -1)
                {
                    Value = Line.Replace("SYS Smart Mode LowTemp =", "").Trim();
                    Fan6LowTempValue = (int)Convert.ToDouble(Value);
                }

                if (Line.IndexOf("SYS Smart Mode sLowTemp =") > -1)
                {
                    Value = Line.Replace("SYS Smart Mode sLowTemp =", "").Trim();
                    Fan6sLowTempValue = (int)Convert.ToDouble(Value);
                }

                if (Line.IndexOf("SYS Smart Mode sHighTemp =") > -1)
                {
                    Value = Line.Replace("SYS Smart Mode sHighTemp =", "").Trim();
                    Fan6sHighTempValue = (int)Convert.ToDouble(Value);
                }

                if (Line.IndexOf("SYS Smart Mode HighTemp =") > -1)
                {
                    Value = Line.Replace("SYS Smart Mode HighTemp =", "").Trim();
                    Fan6HighTempValue = (int)Convert.ToDouble(Value);
                }
            }
            // The reader is closed before any control or hardware call, so the file is not open
            // while the settings are applied.
            fanValue6.Close();

            // Chooses which stored profile is applied; both branches use the values just read.
            if (bsmart)
            {
                // The outer speed points are clamped to 0..100, so 130 becomes 100 and -5 becomes
                // 0.
                Fan6MinSpeedValue = (Fan6MinSpeedValue > 100) ? 100 : (Fan6MinSpeedValue < 0) ? 0 : Fan6MinSpeedValue;
                Fan6MaxSpeedValue = (Fan6MaxSpeedValue > 100) ? 100 : (Fan6MaxSpeedValue < 0) ? 0 : Fan6MaxSpeedValue;
                // Temperature points outside 0..100 are not clamped to the bound but replaced by
                // fixed values for each point: LowTemp gets 80 above and 0 below, HighTemp 100
                // above and 20 below, sLowTemp 87 above and 7 below, and sHighTemp 93 above and 13
                // below. Values in range pass through unchanged.
                Fan6LowTempValue = (Fan6LowTempValue > 100) ? 80 : (Fan6LowTempValue < 0) ? 0 : Fan6LowTempValue;
                Fan6HighTempValue = (Fan6HighTempValue > 100) ? 100 : (Fan6HighTempValue < 0) ? 20 : Fan6HighTempValue;
                Fan6sLowTempValue = (Fan6sLowTempValue > 100) ? 87 : (Fan6sLowTempValue < 0) ? 7 : Fan6sLowTempValue;
                Fan6sHighTempValue = (Fan6sHighTempValue > 100) ? 93 : (Fan6sHighTempValue < 0) ? 13 : Fan6sHighTempValue;
                // This is a single pass that orders the inner speed points: sMin is first capped
                // at sMax as read, otherwise raised to Min. With Min 20, sMin 10, sMax 60 and Max
                // 90, sMin becomes 20; with sMin 70 and sMax 60 it becomes 60. Each line uses its
                // neighbours as they stand at that moment, so the order of these four lines
                // changes the outcome.
                Fan6sMinSpeedValue = (Fan6sMinSpeedValue > Fan6sMaxSpeedValue) ? Fan6sMaxSpeedValue : (Fan6sMinSpeedValue < Fan6MinSpeedValue) ? Fan6MinSpeedValue : Fan6sMinSpeedValue;
                // sMax is capped at Max, otherwise raised to the sMin just computed. With sMax 95
                // and Max 90 it becomes 90, and with sMax 15 after sMin became 20 it becomes 20.
                Fan6sMaxSpeedValue = (Fan6sMaxSpeedValue > Fan6MaxSpeedValue) ? Fan6MaxSpeedValue : (Fan6sMaxSpeedValue < Fan6sMinSpeedValue) ? Fan6sMinSpeedValue : Fan6sMaxSpeedValue;
                // The inner temperatures are pushed 6 degrees apart rather than set equal. With
                // LowTemp 30, sLowTemp 50 and sHighTemp 40, sLowTemp exceeds 40 and becomes 34.
                // With sLowTemp 25 it is below 30 and becomes 36.
                Fan6sLowTempValue = (Fan6sLowTempValue > Fan6sHighTempValue) ? Fan6sHighTempValue - 6 : (Fan6sLowTempValue < Fan6LowTempValue) ? Fan6LowTempValue + 6 : Fan6sLowTempValue;
                // sHighTemp is compared with the sLowTemp just adjusted. With HighTemp 70 and
                // sHighTemp 75 it becomes 64; with sLowTemp 36 and sHighTemp 30 it becomes 42.
                Fan6sHighTempValue = (Fan6sHighTempValue > Fan6HighTempValue) ? Fan6HighTempValue - 6 : (Fan6sHighTempValue < Fan6sLowTempValue) ? Fan6sLowTempValue + 6 : Fan6sHighTempValue;

                // The four points go to the chart control as (temperature, speed) pairs in the
                // order Min, Min_2, Max_2, Max. Only the last call passes true as its final
                // argument.
                sSmartFanControl_sys6.SetPositionForMinValue(Fan6LowTempValue, Fan6MinSpeedValue, "CPU", true, false);
                sSmartFanControl_sys6.SetPositionForMin_2Value(Fan6sLowTempValue, Fan6sMinSpeedValue, "CPU", true, false);
                sSmartFanControl_sys6.SetPositionForMax_2Value(Fan6sHighTempValue, Fan6sMaxSpeedValue, "CPU", true, false);
                sSmartFanControl_sys6.SetPositionForMaxValue(Fan6HighTempValue, Fan6MaxSpeedValue, "CPU", true, true);

                // Sends the adjusted curve to the board object as four speeds (Min, sMin, sMax,
                // Max) followed by four temperatures (Low, sLow, sHigh, High). Load6FanManuleValue
                // uses the same code 66 for this fan, so the two must change together.
                sMB.setFanTempControl2(66, Fan6MinSpeedValue, Fan6sMinSpeedValue, Fan6sMaxSpeedValue, Fan6MaxSpeedValue, Fan6LowTempValue, Fan6sLowTempValue, Fan6sHighTempValue, Fan6HighTempValue, false);
            }
            else
            {
                // The dial receives the raw stored value, while the switch below sends only one of
                // three steps. A stored 80 therefore shows as 80 but is sent as the same step as
                // 50.
                manualcircle_Fan6.SetValue(Fan6SpeedValue, true);
                // Only 100 and 75 get their own steps (0 and 1). The value 50 and every other
                // value, including out-of-range ones such as 120 or -10, map to step 2.
                switch (Fan6SpeedValue)
                {
                    case 100:
                        sMB.setFanControl(66, 0, 0);
                        break;
                    case 75:
                        sMB.setFanControl(66, 1, 0);
                        break;
                    case 50:
                        sMB.setFanControl(66, 2, 0);
                        break;
                    default:
                        sMB.setFanControl(66, 2, 0);
                        break;
                }
            }
        }

        /// <summary>
        /// Same procedure as Load6FanValue, for fan 7. It reads SysFan7Value.fan into the Fan7
        /// fields and applies them through sSmartFanControl_sys7 or manualcircle_Fan7 with board
        /// code 67. A change to parsing or ordering in one of these three methods has to be
        /// repeated in the others.
        /// </summary>
        void Load7FanValue(bool bsmart)
        {
            string Line = "";
            string Value = "";

            // Throws if SysFan7Value.fan is missing; strWindir must end with a separator.
            StreamReader fanValue7 = new StreamReader(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\SysFan7Value.fan", System.Text.Encoding.Default);
            // The last occurrence of each key wins, and missing keys keep the Fan7 fields'
            // previous values.
            while ((Line = fanValue7.ReadLine()) != null)
            {
                if (Line.IndexOf("SYS Manual Mode =") > -1)
                {
                    Value = Line.Replace("SYS Manual Mode =", "").Trim();
                    // Truncates fractions, so a stored 50.5 selects the 50 step below.
                    Fan7SpeedValue = (int)Convert.ToDouble(Value);
                }

                if (Line.IndexOf("SYS Smart Mode MinSpeed =") > -1)
                {
                    Value = Line.Replace("SYS Smart Mode MinSpeed =", "").Trim();
                    Fan7MinSpeedValue = (int)Convert.ToDouble(Value);
                }

                if (Line.IndexOf("SYS Smart Mode sMinSpeed =") > -1)
                {
                    Value = Line.Replace("SYS Smart Mode sMinSpeed =", "").Trim();
                    Fan7sMinSpeedValue = (int)Convert.ToDouble(Value);
                }

                if (Line.IndexOf("SYS Smart Mode sMaxSpeed =") > -1)
                {
                    Value = Line.Replace("SYS Smart Mode sMaxSpeed =", "").Trim();
                    Fan7sMaxSpeedValue = (int)Convert.ToDouble(Value);
                }

                if (Line.IndexOf("SYS Smart Mode MaxSpeed =") > -1)
                {
                    Value = Line.Replace("SYS Smart Mode MaxSpeed =", "").Trim();
                    Fan7MaxSpeedValue = (int)Convert.ToDouble(Value);
                }

                if (Line.IndexOf("SYS Smart Mode LowTemp =") > -1)
                {
                    Value = Line.Replace("SYS Smart Mode LowTemp =", "").Trim();
                    Fan7LowTempValue = (int)Convert.ToDouble(Value);
                }

                if (Line.IndexOf("SYS Smart Mode sLowTemp =") > -1)
                {
                    Value = Line.Replace("SYS Smart Mode sLowTemp =", "").Trim();
                    Fan7sLowTempValue = (int)Convert.ToDouble(Value);
                }

                if (Line.IndexOf("SYS Smart Mode sHighTemp =") > -1)
                {
                    Value = Line.Replace("SYS Smart Mode sHighTemp =", "").Trim();
                    Fan7sHighTempValue = (int)Convert.ToDouble(Value);
                }

                if (Line.IndexOf("SYS Smart Mode HighTemp =") > -1)
                {
                    Value = Line.Replace("SYS Smart Mode HighTemp =", "").Trim();
                    Fan7HighTempValue = (int)Convert.ToDouble(Value);
                }
            }
            fanValue7.Close();

            if (bsmart)
            {
                // Same clamps and replacement values as for fan 6; for example, a LowTemp of 150
                // becomes 80.
                Fan7MinSpeedValue = (Fan7MinSpeedValue > 100) ? 100 : (Fan7MinSpeedValue < 0) ? 0 : Fan7MinSpeedValue;
                Fan7MaxSpeedValue = (Fan7MaxSpeedValue > 100) ? 100 : (Fan7MaxSpeedValue < 0) ? 0 : Fan7MaxSpeedValue;
                Fan7LowTempValue = (Fan7LowTempValue > 100) ? 80 : (Fan7LowTempValue < 0) ? 0 : Fan7LowTempValue;
                Fan7HighTempValue = (Fan7HighTempValue > 100) ? 100 : (Fan7HighTempValue < 0) ? 20 : Fan7HighTempValue;
                Fan7sLowTempValue = (Fan7sLowTempValue > 100) ? 87 : (Fan7sLowTempValue < 0) ? 7 : Fan7sLowTempValue;
                Fan7sHighTempValue = (Fan7sHighTempValue > 100) ? 93 : (Fan7sHighTempValue < 0) ? 13 : Fan7sHighTempValue;
                // Speed ordering as for fan 6: sMin is capped at sMax as read, then raised to Min;
                // sMax is capped at Max, then raised to the new sMin.
                Fan7sMinSpeedValue = (Fan7sMinSpeedValue > Fan7sMaxSpeedValue) ? Fan7sMaxSpeedValue : (Fan7sMinSpeedValue < Fan7MinSpeedValue) ? Fan7MinSpeedValue : Fan7sMinSpeedValue;
                Fan7sMaxSpeedValue = (Fan7sMaxSpeedValue > Fan7MaxSpeedValue) ? Fan7MaxSpeedValue : (Fan7sMaxSpeedValue < Fan7sMinSpeedValue) ? Fan7sMinSpeedValue : Fan7sMaxSpeedValue;
                // Same 6-degree spacing rule as for fan 6; for example, sLowTemp 60 with sHighTemp
                // 55 becomes 49.
                Fan7sLowTempValue = (Fan7sLowTempValue > Fan7sHighTempValue) ? Fan7sHighTempValue - 6 : (Fan7sLowTempValue < Fan7LowTempValue) ? Fan7LowTempValue + 6 : Fan7sLowTempValue;
                Fan7sHighTempValue = (Fan7sHighTempValue > Fan7HighTempValue) ? Fan7HighTempValue - 6 : (Fan7sHighTempValue < Fan7sLowTempValue) ? Fan7sLowTempValue + 6 : Fan7sHighTempValue;

                sSmartFanControl_sys7.SetPositionForMinValue(Fan7LowTempValue, Fan7MinSpeedValue, "CPU", true, false);
                sSmartFanControl_sys7.SetPositionForMin_2Value(Fan7sLowTempValue, Fan7sMinSpeedValue, "CPU", true, false);
                sSmartFanControl_sys7.SetPositionForMax_2Value(Fan7sHighTempValue, Fan7sMaxSpeedValue, "CPU", true, false);
                // As for the other fans, only this last point call passes true as its final
                // argument.
                sSmartFanControl_sys7.SetPositionForMaxValue(Fan7HighTempValue, Fan7MaxSpeedValue, "CPU", true, true);

                // Code 67 matches the one in Load7FanManuleValue.
                sMB.setFanTempControl2(67, Fan7MinSpeedValue, Fan7sMinSpeedValue, Fan7sMaxSpeedValue, Fan7MaxSpeedValue, Fan7LowTempValue, Fan7sLowTempValue, Fan7sHighTempValue, Fan7HighTempValue, false);
            }
            else
            {
                manualcircle_Fan7.SetValue(Fan7SpeedValue, true);
                // Steps as for fan 6: 100 gives 0, 75 gives 1, and everything else gives 2.
                switch (Fan7SpeedValue)
                {
                    case 100:
                        sMB.setFanControl(67, 0, 0);
                        break;
                    case 75:
                        sMB.setFanControl(67, 1, 0);
                        break;
                    case 50:
                        sMB.setFanControl(67, 2, 0);
                        break;
                    default:
                        sMB.setFanControl(67, 2, 0);
                        break;
                }
            }
        }

        /// <summary>
        /// Fan 8 version of Load6FanValue. It reads SysFan8Value.fan and applies the values through
        /// sSmartFanControl_sys8, manualcircle_Fan8 and board code 68.
        /// </summary>
        void Load8FanValue(bool bsmart)
        {
            string Line = "";
            string Value = "";

            StreamReader fanValue8 = new StreamReader(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\SysFan8Value.fan", System.Text.Encoding.Default);
            // The last occurrence of each key wins, and missing keys keep the Fan8 fields'
            // previous values.
            while ((Line = fanValue8.ReadLine()) != null)
            {
                if (Line.IndexOf("SYS Manual Mode =") > -1)
                {
                    Value = Line.Replace("SYS Manual Mode =", "").Trim();
                    Fan8SpeedValue = (int)Convert.ToDouble(Value);
                }

                if (Line.IndexOf("SYS Smart Mode MinSpeed =") > -1)
                {
                    Value = Line.Replace("SYS Smart Mode MinSpeed =", "").Trim();
                    Fan8MinSpeedValue = (int)Convert.ToDouble(Value);
                }

                if (Line.IndexOf("SYS Smart Mode sMinSpeed =") > -1)
                {
                    Value = Line.Replace("SYS Smart Mode sMinSpeed =", "").Trim();
                    Fan8sMinSpeedValue = (int)Convert.ToDouble(Value);
                }

                if (Line.IndexOf("SYS Smart Mode sMaxSpeed =") > -1)
                {
                    Value = Line.Replace("SYS Smart Mode sMaxSpeed =", "").Trim();
                    Fan8sMaxSpeedValue = (int)Convert.ToDouble(Value);
                }

                if (Line.IndexOf("SYS Smart Mode MaxSpeed =") > -1)
                {
                    Value = Line.Replace("SYS Smart Mode MaxSpeed =", "").Trim();
                    Fan8MaxSpeedValue = (int)Convert.ToDouble(Value);
                }

                if (Line.IndexOf("SYS Smart Mode LowTemp =") > -1)
                {
                    Value = Line.Replace("SYS Smart Mode LowTemp =", "").Trim();
                    Fan8LowTempValue = (int)Convert.ToDouble(Value);
                }

                if (Line.IndexOf("SYS Smart Mode sLowTemp =") > -1)
                {
                    Value = Line.Replace("SYS Smart Mode sLowTemp =", "").Trim();
                    Fan8sLowTempValue = (int)Convert.ToDouble(Value);
                }

                if (Line.IndexOf("SYS Smart Mode sHighTemp =") > -1)
                {
                    Value = Line.Replace("SYS Smart Mode sHighTemp =", "").Trim();
                    Fan8sHighTempValue = (int)Convert.ToDouble(Value);
                }

                if (Line.IndexOf("SYS Smart Mode HighTemp =") > -1)
                {
                    Value = Line.Replace("SYS Smart Mode HighTemp =", "").Trim();
                    Fan8HighTempValue = (int)Convert.ToDouble(Value);
                }
            }
            fanValue8.Close();

            if (bsmart)
            {
                // Same clamps and replacement values as for fans 6 and 7.
                Fan8MinSpeedValue = (Fan8MinSpeedValue > 100) ? 100 : (Fan8MinSpeedValue < 0) ? 0 : Fan8MinSpeedValue;
                Fan8MaxSpeedValue = (Fan8MaxSpeedValue > 100) ? 100 : (Fan8MaxSpeedValue < 0) ? 0 : Fan8MaxSpeedValue;
                Fan8LowTempValue = (Fan8LowTempValue > 100) ? 80 : (Fan8LowTempValue < 0) ? 0 : Fan8LowTempValue;
                Fan8HighTempValue = (Fan8HighTempValue > 100) ? 100 : (Fan8HighTempValue < 0) ? 20 : Fan8HighTempValue;
                Fan8sLowTempValue = (Fan8sLowTempValue > 100) ? 87 : (Fan8sLowTempValue < 0) ? 7 : Fan8sLowTempValue;
                Fan8sHighTempValue = (Fan8sHighTempValue > 100) ? 93 : (Fan8sHighTempValue < 0) ? 13 : Fan8sHighTempValue;
                // With Min 30, sMin 25, sMax 50 and Max 40, sMin becomes 30, and then sMax, being
                // above 40, becomes 40.
                Fan8sMinSpeedValue = (Fan8sMinSpeedValue > Fan8sMaxSpeedValue) ? Fan8sMaxSpeedValue : (Fan8sMinSpeedValue < Fan8MinSpeedValue) ? Fan8MinSpeedValue : Fan8sMinSpeedValue;
                Fan8sMaxSpeedValue = (Fan8sMaxSpeedValue > Fan8MaxSpeedValue) ? Fan8MaxSpeedValue : (Fan8sMaxSpeedValue < Fan8sMinSpeedValue) ? Fan8sMinSpeedValue : Fan8sMaxSpeedValue;
                // Temperature spacing of 6 degrees as for fan 6, using the values after the range
                // step above.
                Fan8sLowTempValue = (Fan8sLowTempValue > Fan8sHighTempValue) ? Fan8sHighTempValue - 6 : (Fan8sLowTempValue < Fan8LowTempValue) ? Fan8LowTempValue + 6 : Fan8sLowTempValue;
                Fan8sHighTempValue = (Fan8sHighTempValue > Fan8HighTempValue) ? Fan8HighTempValue - 6 : (Fan8sHighTempValue < Fan8sLowTempValue) ? Fan8sLowTempValue + 6 : Fan8sHighTempValue;

                sSmartFanControl_sys8.SetPositionForMinValue(Fan8LowTempValue, Fan8MinSpeedValue, "CPU", true, false);
                sSmartFanControl_sys8.SetPositionForMin_2Value(Fan8sLowTempValue, Fan8sMinSpeedValue, "CPU", true, false);
                sSmartFanControl_sys8.SetPositionForMax_2Value(Fan8sHighTempValue, Fan8sMaxSpeedValue, "CPU", true, false);
                sSmartFanControl_sys8.SetPositionForMaxValue(Fan8HighTempValue, Fan8MaxSpeedValue, "CPU", true, true);

                // Speeds, then temperatures; code 68 matches the one in Load8FanManuleValue.
                sMB.setFanTempControl2(68, Fan8MinSpeedValue, Fan8sMinSpeedValue, Fan8sMaxSpeedValue, Fan8MaxSpeedValue, Fan8LowTempValue, Fan8sLowTempValue, Fan8sHighTempValue, Fan8HighTempValue, false);
            }
            else
            {
                manualcircle_Fan8.SetValue(Fan8SpeedValue, true);
                // 100 gives step 0, 75 gives step 1, and any other value gives step 2.
                switch (Fan8SpeedValue)
                {
                    case 100:
                        sMB.setFanControl(68, 0, 0);
                        break;
                    case 75:
                        sMB.setFanControl(68, 1, 0);
                        break;
                    case 50:
                        sMB.setFanControl(68, 2, 0);
                        break;
                    default:
                        sMB.setFanControl(68, 2, 0);
                        break;
                }
            }
        }

        /// <summary>
        /// Applies only fan 1's stored manual speed. It reads the "SYS Manual Mode =" value from
        /// SysFan1Value.fan, shows it on manualcircle_Fan1 and sends the matching step with code
        /// 61. Smart-mode lines in the file are ignored. A missing key leaves Fan1SpeedValue
        /// unchanged, so the previous value is shown and sent again.
        /// </summary>
        void Load1FanManuleValue(bool bsmart)
        {
            string Line = "";
            string Value = "";
            // Throws if the file or folder is missing; nothing in this method catches it.
            StreamReader fanValue1 = new StreamReader(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\SysFan1Value.fan", System.Text.Encoding.Default);

            // Scans to the end of the file, so a repeated key leaves its last value.
            while ((Line = fanValue1.ReadLine()) != null)
            {
                if (Line.IndexOf("SYS Manual Mode =") > -1)
                {
                    Value = Line.Replace("SYS Manual Mode =", "").Trim();
                    // Fractions are truncated, so 75.5 selects the 75 step. Unparsable text throws
                    // FormatException out of the method.
                    Fan1SpeedValue = (int)Convert.ToDouble(Value);
                }
            }
            fanValue1.Close();

            // The dial gets the exact stored number, which may differ from the step sent below.
            manualcircle_Fan1.SetValue(Fan1SpeedValue, true);
            // 100 gives step 0, 75 gives step 1, and anything else gives step 2.
            switch (Fan1SpeedValue)
            {
                case 100:
                    sMB.setFanControl(61, 0, 0);
                    break;
                case 75:
                    sMB.setFanControl(61, 1, 0);
                    break;
                case 50:
                    sMB.setFanControl(61, 2, 0);
                    break;
                default:
                    sMB.setFanControl(61, 2, 0);
                    break;
            }
        }

        /// <summary>
        /// Fan 2 version of Load1FanManuleValue, using SysFan2Value.fan, manualcircle_Fan2 and code
        /// 62.
        /// </summary>
        void Load2FanManuleValue(bool bsmart)
        {
            string Line = "";
            string Value = "";
            StreamReader fanValue2 = new StreamReader(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\SysFan2Value.fan", System.Text.Encoding.Default);

            while ((Line = fanValue2.ReadLine()) != null)
            {
                if (Line.IndexOf("SYS Manual Mode =") > -1)
                {
                    Value = Line.Replace("SYS Manual Mode =", "").Trim();
                    Fan2SpeedValue = (int)Convert.ToDouble(Value);
                }
            }
            fanValue2.Close();

            manualcircle_Fan2.SetValue(Fan2SpeedValue, true);
            // Same three-step mapping as for fan 1.
            switch (Fan2SpeedValue)
            {
                case 100:
                    sMB.setFanControl(62, 0, 0);
                    break;
                case 75:
                    sMB.setFanControl(62, 1, 0);
                    break;
                case 50:
                    sMB.setFanControl(62, 2, 0);
                    break;
                default:
                    sMB.setFanControl(62, 2, 0);
                    break;
            }
        }

        /// <summary>
        /// Fan 3 version, using SysFan3Value.fan, manualcircle_Fan3 and code 63.
        /// </summary>
        void Load3FanManuleValue(bool bsmart)
        {
            string Line = "";
            string Value = "";
            StreamReader fanValue3 = new StreamReader(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\SysFan3Value.fan", System.Text.Encoding.Default);

            while ((Line = fanValue3.ReadLine()) != null)
            {
                if (Line.IndexOf("SYS Manual Mode =") > -1)
                {
                    Value = Line.Replace("SYS Manual Mode =", "").Trim();
                    Fan3SpeedValue = (int)Convert.ToDouble(Value);
                }
            }
            fanValue3.Close();

            manualcircle_Fan3.SetValue(Fan3SpeedValue, true);
            switch (Fan3SpeedValue)
            {
                case 100:
                    sMB.setFanControl(63, 0, 0);
                    break;
                case 75:
                    sMB.setFanControl(63, 1, 0);
                    break;
                case 50:
                    sMB.setFanControl(63, 2, 0);
                    break;
                default:
                    sMB.setFanControl(63, 2, 0);
                    break;
            }
        }

        /// <summary>
        /// Fan 4 version, using SysFan4Value.fan, manualcircle_Fan4 and code 64.
        /// </summary>
        void Load4FanManuleValue(bool bsmart)
        {
            string Line = "";
            string Value = "";
            StreamReader fanValue4 = new StreamReader(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\SysFan4Value.fan", System.Text.Encoding.Default);

            while ((Line = fanValue4.ReadLine()) != null)
            {
                if (Line.IndexOf("SYS Manual Mode =") > -1)
                {
                    Value = Line.Replace("SYS Manual Mode =", "").Trim();
                    Fan4SpeedValue = (int)Convert.ToDouble(Value);
                }
            }
            fanValue4.Close();

            manualcircle_Fan4.SetValue(Fan4SpeedValue, true);
            switch (Fan4SpeedValue)
            {
                case 100:
                    sMB.setFanControl(64, 0, 0);
                    break;
                case 75:
                    sMB.setFanControl(64, 1, 0);
                    break;
                case 50:
                    sMB.setFanControl(64, 2, 0);
                    break;
                default:
                    sMB.setFanControl(64, 2, 0);
                    break;
            }
        }

        /// <summary>
        /// Fan 5 version, using SysFan5Value.fan, manualcircle_Fan5 and code 65.
        /// </summary>
        void Load5FanManuleValue(bool bsmart)
        {
            string Line = "";
            string Value = "";
            StreamReader fanValue5 = new StreamReader(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\SysFan5Value.fan", System.Text.Encoding.Default);

            while ((Line = fanValue5.ReadLine()) != null)
            {
                if (Line.IndexOf("SYS Manual Mode =") > -1)
                {
                    Value = Line.Replace("SYS Manual Mode =", "").Trim();
                    Fan5SpeedValue = (int)Convert.ToDouble(Value);
                }
            }
            fanValue5.Close();

            manualcircle_Fan5.SetValue(Fan5SpeedValue, true);
            switch (Fan5SpeedValue)
            {
                case 100:
                    sMB.setFanControl(65, 0, 0);
                    break;
                case 75:
                    sMB.setFanControl(65, 1, 0);
                    break;
                case 50:
                    sMB.setFanControl(65, 2, 0);
                    break;
                default:
                    sMB.setFanControl(65, 2, 0);
                    break;
            }
        }

        /// <summary>
        /// Fan 6 manual loader with code 66. It does the same steps as the manual branch of
        /// Load6FanValue but reads only the manual key, so the Fan6 smart-mode fields are left
        /// untouched.
        /// </summary>
        void Load6FanManuleValue(bool bsmart)
        {
            string Line = "";
            string Value = "";
            StreamReader fanValue6 = new StreamReader(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\SysFan6Value.fan", System.Text.Encoding.Default);

            while ((Line = fanValue6.ReadLine()) != null)
            {
                if (Line.IndexOf("SYS Manual Mode =") > -1)
                {
                    Value = Line.Replace("SYS Manual Mode =", "").Trim();
                    Fan6SpeedValue = (int)Convert.ToDouble(Value);
                }
            }
            fanValue6.Close();

            manualcircle_Fan6.SetValue(Fan6SpeedValue, true);
            switch (Fan6SpeedValue)
            {
                case 100:
                    sMB.setFanControl(66, 0, 0);
                    break;
                case 75:
                    sMB.setFanControl(66, 1, 0);
                    break;
                case 50:
                    sMB.setFanControl(66, 2, 0);
                    break;
                default:
                    sMB.setFanControl(66, 2, 0);
                    break;
            }
        }

        /// <summary>
        /// Fan 7 manual loader with code 67. It matches the manual branch of Load7FanValue but
        /// reads only the manual key.
        /// </summary>
        void Load7FanManuleValue(bool bsmart)
        {
            string Line = "";
            string Value = "";
            StreamReader fanValue7 = new StreamReader(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\SysFan7Value.fan", System.Text.Encoding.Default);

            while ((Line = fanValue7.ReadLine()) != null)
            {
                if (Line.IndexOf("SYS Manual Mode =") > -1)
                {
                    Value = Line.Replace("SYS Manual Mode =", "").Trim();
                    Fan7SpeedValue = (int)Convert.ToDouble(Value);
                }
            }
            fanValue7.Close();

            manualcircle_Fan7.SetValue(Fan7SpeedValue, true);
            switch (Fan7SpeedValue)
            {
                case 100:
                    sMB.setFanControl(67, 0, 0);
                    break;
                case 75:
                    sMB.setFanControl(67, 1, 0);
                    break;
                case 50:
                    sMB.setFanControl(67, 2, 0);
                    break;
                default:
                    sMB.setFanControl(67, 2, 0);
                    break;
            }
        }

        /// <summary>
        /// Fan 8 manual loader with code 68. It matches the manual branch of Load8FanValue but
        /// reads only the manual key.
        /// </summary>
        void Load8FanManuleValue(bool bsmart)
        {
            string Line = "";
            string Value = "";
            StreamReader fanValue8 = new StreamReader(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\SysFan8Value.fan", System.Text.Encoding.Default);

            while ((Line = fanValue8.ReadLine()) != null)
            {
                if (Line.IndexOf("SYS Manual Mode =") > -1)
                {
                    Value = Line.Replace("SYS Manual Mode =", "").Trim();
                    Fan8SpeedValue = (int)Convert.ToDouble(Value);
                }
            }
            fanValue8.Close();

            manualcircle_Fan8.SetValue(Fan8SpeedValue, true);
            switch (Fan8SpeedValue)
            {
                case 100:
                    sMB.setFanControl(68, 0, 0);
                    break;
                case 75:
                    sMB.setFanControl(68, 1, 0);
                    break;
                case 50:
                    sMB.setFanControl(68, 2, 0);
                    break;
                default:
                    sMB.setFanControl(68, 2, 0);
                    break;
            }
        }
        
        /// <summary>
        /// Returns the mode number stored under "SYS Mode =" in SysFan1Value.fan without applying
        /// anything. A missing file, text that is not a whole number, or a value outside the Int16
        /// range returns -1. A file without the key returns 0, the same result as a stored 0.
        /// </summary>
        int Load1FanMode()
        {
            string Line = "";
            string Value = "";
            int cValue = 0;

            // The try covers opening, reading and parsing, so every failure becomes -1 instead of
            // an exception.
            try
            {
                StreamReader fanValue1 = new StreamReader(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\SysFan1Value.fan", System.Text.Encoding.Default);

                while ((Line = fanValue1.ReadLine()) != null)
                {
                    // Unlike the value loaders, this loop stops at the first matching line, so the
                    // first occurrence wins. The manual key "SYS Manual Mode =" does not contain
                    // this key and is skipped.
                    if (Line.IndexOf("SYS Mode =") > -1)
                    {
                        Value = Line.Replace("SYS Mode =", "").Trim();
                        // Convert.ToInt16 accepts only integer text: "2" gives 2, while "2.0"
                        // throws FormatException and "40000" throws OverflowException, and the
                        // catch turns both into -1.
                        cValue = Convert.ToInt16(Value);
                        break;
                    }
                }
                fanValue1.Close();
            }
            catch (Exception) { return -1; }
            // Still 0 here if no line held the key.
            return cValue;
        }

        /// <summary>
        /// Fan 2 version of Load1FanMode, reading SysFan2Value.fan, with the same -1 and 0 results.
        /// </summary>
        int Load2FanMode()
        {
            string Line = "";
            string Value = "";
            int cValue = 0;

            try
            {
                StreamReader fanValue2 = new StreamReader(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\SysFan2Value.fan", System.Text.Encoding.Default);

                while ((Line = fanValue2.ReadLine()) != null)
                {
                    if (Line.IndexOf("SYS Mode =") > -1)
                    {
                        Value = Line.Replace("SYS Mode =", "").Trim();
                        cValue = Convert.ToInt16(Value);
                        break;
                    }
                }
                fanValue2.Close();
            }
            catch (Exception) { return -1; }
            return cValue;
        }

        /// <summary>
        /// Fan 3 version of Load1FanMode, reading SysFan3Value.fan.
        /// </summary>
        int Load3FanMode()
        {
            string Line = "";
            string Value = "";
            int cValue = 0;

            try
            {
                StreamReader fanValue3 = new StreamReader(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\SysFan3Value.fan", System.Text.Encoding.Default);

                while ((Line = fanValue3.ReadLine()) != null)
                {
                    if (Line.IndexOf("SYS Mode =") > -1)
                    {
                        Value = Line.Replace("SYS Mode =", "").Trim();
                        cValue = Convert.ToInt16(Value);
                        break;
                    }
                }
                fanValue3.Close();
            }
            catch (Exception) { return -1; }
            return cValue;
        }

        /// <summary>
        /// Fan 4 version of Load1FanMode, reading SysFan4Value.fan.
        /// </summary>
        int Load4FanMode()
        {
            string Line = "";
            string Value = "";
            int cValue = 0;

            try
            {
                StreamReader fanValue4 = new StreamReader(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\SysFan4Value.fan", System.Text.Encoding.Default);

                while ((Line = fanValue4.ReadLine()) != null)
                {
                    if (Line.IndexOf("SYS Mode =") > -1)
                    {
                        Value = Line.Replace("SYS Mode =", "").Trim();
                        cValue = Convert.ToInt16(Value);
                        break;
                    }
                }
                fanValue4.Close();
            }
            catch (Exception) { return -1; }
            return cValue;
        }

        /// <summary>
        /// Fan 5 version of Load1FanMode, reading SysFan5Value.fan.
        /// </summary>
        int Load5FanMode()
        {
            string Line = "";
            string Value = "";
            int cValue = 0;

            try
            {
                StreamReader fanValue5 = new StreamReader(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\SysFan5Value.fan", System.Text.Encoding.Default);

                while ((Line = fanValue5.ReadLine()) != null)
                {
                    if (Line.IndexOf("SYS Mode =") > -1)
                    {
                        Value = Line.Replace("SYS Mode =", "").Trim();
                        cValue = Convert.ToInt16(Value);
                        break;
                    }
                }
                fanValue5.Close();
            }
            catch (Exception) { return -1; }
            return cValue;
        }

        /// <summary>
        /// Fan 6 version of Load1FanMode, reading SysFan6Value.fan, the same file Load6FanValue
        /// parses.
        /// </summary>
        int Load6FanMode()
        {
            string Line = "";
            string Value = "";
            int cValue = 0;

            try
            {
                StreamReader fanValue6 = new StreamReader(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\SysFan6Value.fan", System.Text.Encoding.Default);

                while ((Line = fanValue6.ReadLine()) != null)
                {
                    if (Line.IndexOf("SYS Mode =") > -1)
                    {
                        Value = Line.Replace("SYS Mode =", "").Trim();
                        cValue = Convert.ToInt16(Value);
                        break;
                    }
                }
                fanValue6.Close();
            }
            catch (Exception) { return -1; }
            return cValue;
        }

        /// <summary>
        /// Fan 7 version of Load1FanMode, reading SysFan7Value.fan.
        /// </summary>
        int Load7FanMode()
        {
            string Line = "";
            string Value = "";
            int cValue = 0;

            try
            {
                StreamReader fanValue7 = new StreamReader(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\SysFan7Value.fan", System.Text.Encoding.Default);

                while ((Line = fanValue7.ReadLine()) != null)
                {
                    if (Line.IndexOf("SYS Mode =") > -1)
                    {
                        Value = Line.Replace("SYS Mode =", "").Trim();
                        cValue = Convert.ToInt16(Value);
                        break;
                    }
                }
                fanValue7.Close();
            }
            catch (Exception) { return -1; }
            return cValue;
        }

        /// <summary>
        /// Fan 8 version of Load1FanMode, reading SysFan8Value.fan; the first "SYS Mode =" line
        /// decides the result.
        /// </summary>
        int Load8FanMode()
        {
            string Line = "";
            string Value = "";
            int cValue = 0;
            
            try
            {
                StreamReader fanValue8 = new StreamReader(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\SysFan8Value.fan", System.Text.Encoding.Default);

                while ((Line = fanValue8.ReadLine()) != null)
                {
                    if (Line.IndexOf("SYS Mode =") > -1)
                    {
                        Value = Line.Replace("SYS Mode =", "").Trim();
                        cValue = Convert.ToInt16(Value);
                        break;
                    }
                }
                fanValue8.Close();
            }
            catch (Exception) { return -1; }

            // A result of 0 may mean either a stored 0 or a missing key; -1 only comes from the
            // catch.
            return cValue;
        }
    }
}
