/*
 * Loads saved settings for five system fans, one file per fan, and applies them either as a
 * four-point temperature curve or as a fixed manual speed. Each LoadNFanValue method is a copy of
 * the others and differs only in its file name, the FanN fields it fills, its chart and dial
 * controls, and its SYS_FANn device id. A method reads every "key = value" line into the class's
 * FanN fields and closes the file. It then branches on bsmart: the smart path clamps and orders
 * the eight curve values, places them on the sSmartFanControl_sysN chart and sends them to sMB,
 * while the manual path sets manualcircle_FanN and sends a step code through setFanControl.
 * Because the fields are class members, a value missing from a file keeps whatever was in the
 * field before the call.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Drawing.Drawing2D;
using System.IO;
using CommandCenter.MB;
using System.ServiceProcess;
using System.Windows.Shell;
namespace CommandCenter.Advanced
{
	public partial class Ad_Fan : System.Windows.Window, System.Windows.Markup.IComponentConnector
	{
		#region Fan control
        /// <summary>
        /// Reads SysFan1Value.fan into the Fan1 fields, then applies either the smart curve (bsmart
        /// true) or the manual speed (bsmart false) to SYS_FAN1. All nine keys are parsed in both
        /// modes, so a manual load also overwrites the Fan1 smart fields even though that branch
        /// does not use them.
        /// </summary>
        private void Load1FanValue(bool bsmart)
        {
            String line = "";
            String Value = "";
            // The path is built by plain string concatenation, so strWindir must already end with
            // a directory separator. Encoding.Default reads the file in the system's default code
            // page rather than assuming UTF-8.
            StreamReader myFile1 = new System.IO.StreamReader(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan1Value.fan", System.Text.Encoding.Default);
            // Lines are scanned in file order and every key test runs on every line. If a key
            // appears twice, the later line wins; if it never appears, the field keeps its
            // previous value; an empty file changes nothing before the apply step.
            while ((line = myFile1.ReadLine()) != null)
            {
                // IndexOf matches the key anywhere in the line, and Replace then strips it out,
                // leaving only the number once Trim removes the surrounding spaces.
                if (line.IndexOf("SYS Manual Mode =") > -1)
                {
                    Value = line.Replace("SYS Manual Mode =", "").Trim();
                    Fan1SpeedValue = (int)Convert.ToDouble(Value);
                }
                // "Mode MinSpeed =" cannot match a "Mode sMinSpeed =" line because the character
                // after "Mode " differs, so the plain and s-prefixed keys never collide. The same
                // holds for MaxSpeed, LowTemp and HighTemp against their s forms.
                if (line.IndexOf("SYS Smart Mode MinSpeed =") > -1)
                {
                    Value = line.Replace("SYS Smart Mode MinSpeed =", "").Trim();
                    Fan1MinSpeedValue = (int)Convert.ToDouble(Value);
                }
                if (line.IndexOf("SYS Smart Mode sMinSpeed =") > -1)
                {
                    Value = line.Replace("SYS Smart Mode sMinSpeed =", "").Trim();
                    Fan1sMinSpeedValue = (int)Convert.ToDouble(Value);
                }
                if (line.IndexOf("SYS Smart Mode sMaxSpeed =") > -1)
                {
                    Value = line.Replace("SYS Smart Mode sMaxSpeed =", "").Trim();
                    Fan1sMaxSpeedValue = (int)Convert.ToDouble(Value);
                }
                if (line.IndexOf("SYS Smart Mode MaxSpeed =") > -1)
                {
                    Value = line.Replace("SYS Smart Mode MaxSpeed =", "").Trim();
                    Fan1MaxSpeedValue = (int)Convert.ToDouble(Value);
                }
                if (line.IndexOf("SYS Smart Mode LowTemp =") > -1)
                {
                    Value = line.Replace("SYS Smart Mode LowTemp =", "").Trim();
                    Fan1LowTempValue = (int)Convert.ToDouble(Value);
                }
                if (line.IndexOf("SYS Smart Mode sLowTemp =") > -1)
                {
                    Value = line.Replace("SYS Smart Mode sLowTemp =", "").Trim();
                    Fan1sLowTempValue = (int)Convert.ToDouble(Value);
                }
                if (line.IndexOf("SYS Smart Mode sHighTemp =") > -1)
                {
                    Value = line.Replace("SYS Smart Mode sHighTemp =", "").Trim();
                    Fan1sHighTempValue = (int)Convert.ToDouble(Value);
                }
                if (line.IndexOf("SYS Smart Mode HighTemp =") > -1)
                {
                    Value = line.Replace("SYS Smart Mode HighTemp =", "").Trim();
                    Fan1HighTempValue = (int)Convert.ToDouble(Value);
                }
            }
            // The file is closed before any control or hardware call, so the apply step below
            // works only from the fields that were just filled.
            myFile1.Close();
            // In smart mode the eight values describe four chart points: (LowTemp, MinSpeed),
            // (sLowTemp, sMinSpeed), (sHighTemp, sMaxSpeed) and (HighTemp, MaxSpeed).
            if (bsmart)
            {
                // The end speeds are clamped to 0..100, so 120 becomes 100 and -5 becomes 0.
                Fan1MinSpeedValue = Fan1MinSpeedValue > 100 ? 100 : Fan1MinSpeedValue < 0 ? 0 : Fan1MinSpeedValue;
                Fan1MaxSpeedValue = Fan1MaxSpeedValue > 100 ? 100 : Fan1MaxSpeedValue < 0 ? 0 : Fan1MaxSpeedValue;
                // Out-of-range end temperatures are replaced rather than clamped to the edge. A
                // LowTemp above 100 becomes 80, while a HighTemp below 0 becomes 20; a LowTemp
                // below 0 becomes 0 and a HighTemp above 100 becomes 100.
                Fan1LowTempValue = Fan1LowTempValue > 100 ? 80 : Fan1LowTempValue < 0 ? 0 : Fan1LowTempValue;
                Fan1HighTempValue = Fan1HighTempValue > 100 ? 100 : Fan1HighTempValue < 0 ? 20 : Fan1HighTempValue;
                // The inner temperatures also get fixed replacements when outside 0..100: sLowTemp
                // goes to 87 if too high or 7 if too low, and sHighTemp goes to 93 or 13.
                Fan1sLowTempValue = Fan1sLowTempValue > 100 ? 87 : Fan1sLowTempValue < 0 ? 7 : Fan1sLowTempValue;
                Fan1sHighTempValue = Fan1sHighTempValue > 100 ? 93 : Fan1sHighTempValue < 0 ? 13 : Fan1sHighTempValue;
                Fan1sMinSpeedValue = Fan1sMinSpeedValue > Fan1sMaxSpeedValue ? Fan1sMaxSpeedValue : (Fan1sMinSpeedValue < Fan1MinSpeedValue ? Fan1MinSpeedValue : Fan1sMinSpeedValue);
                // sMaxSpeed is capped by MaxSpeed first, then raised to at least the corrected
                // sMinSpeed. With sMax 110 and MaxSpeed 100 it becomes 100.
                Fan1sMaxSpeedValue = Fan1sMaxSpeedValue > Fan1MaxSpeedValue ? Fan1MaxSpeedValue : (Fan1sMaxSpeedValue < Fan1sMinSpeedValue ? Fan1sMinSpeedValue : Fan1sMaxSpeedValue);
                // An inner low point above the inner high point is moved to 6 below it; one below
                // LowTemp is moved to 6 above LowTemp. With LowTemp 30, sLow 25 and sHigh 60, sLow
                // becomes 36.
                Fan1sLowTempValue = Fan1sLowTempValue > Fan1sHighTempValue ? Fan1sHighTempValue - 6 : (Fan1sLowTempValue < Fan1LowTempValue ? Fan1LowTempValue + 6 : Fan1sLowTempValue);
                Fan1sHighTempValue = Fan1sHighTempValue > Fan1HighTempValue ? Fan1HighTempValue - 6 : (Fan1sHighTempValue < Fan1sLowTempValue ? Fan1sLowTempValue + 6 : Fan1sHighTempValue);
                // The four points are placed in order from the low end to the high end, all with
                // the "CPU" label and true as the fourth argument.
                sSmartFanControl_sys1.SetPositionForMinValue(Fan1LowTempValue, Fan1MinSpeedValue, "CPU", true, false);
                sSmartFanControl_sys1.SetPositionForMin_2Value(Fan1sLowTempValue, Fan1sMinSpeedValue, "CPU", true, false);
                sSmartFanControl_sys1.SetPositionForMax_2Value(Fan1sHighTempValue, Fan1sMaxSpeedValue, "CPU", true, false);
                // Only this last of the four placement calls passes true as its final argument.
                sSmartFanControl_sys1.SetPositionForMaxValue(Fan1HighTempValue, Fan1MaxSpeedValue, "CPU", true, true);
                // The arguments are grouped as the four speeds from low to high, then the four
                // temperatures from low to high, rather than as point pairs; SYS_FAN1 is cast to
                // int to select the fan.
                sMB.setFanTempControl2((int)MB.MotherboardDevice.SYS_FAN1, Fan1MinSpeedValue, Fan1sMinSpeedValue, Fan1sMaxSpeedValue, Fan1MaxSpeedValue, Fan1LowTempValue, Fan1sLowTempValue, Fan1sHighTempValue, Fan1HighTempValue, false);
            }
            else
            {
                // The dial is set to the raw file value, before the switch maps it to a step code.
                manualcircle_Fan1.SetValue(Fan1SpeedValue, true);
                // Only 100, 75 and 50 have their own step codes: 100 sends 0, 75 sends 1 and 50
                // sends 2. Every other value, such as 60 or 0, falls to the default.
                switch (Fan1SpeedValue)
                {
                    case 100:
                        sMB.setFanControl((int)MB.MotherboardDevice.SYS_FAN1, 0, 0);
                        break;
                    case 75:
                        sMB.setFanControl((int)MB.MotherboardDevice.SYS_FAN1, 1, 0);
                        break;
                    case 50:
                        sMB.setFanControl((int)MB.MotherboardDevice.SYS_FAN1, 2, 0);
                        break;
                    // The default sends the same code 2 as the 50 case, so a saved speed of 80 is
                    // applied with the same code as 50.
                    default:
                        sMB.setFanControl((int)MB.MotherboardDevice.SYS_FAN1, 2, 0);
                        break;
                }
            }
        }
        /// <summary>
        /// Same steps as Load1FanValue, applied to SysFan2Value.fan, the Fan2 fields,
        /// sSmartFanControl_sys2, manualcircle_Fan2 and SYS_FAN2.
        /// </summary>
        private void Load2FanValue(bool bsmart)
        {
            String line = "";
            String Value = "";
            // Reads the second fan's file from the same folder and in the same code page as the
            // first.
            StreamReader myFile1 = new System.IO.StreamReader(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan2Value.fan", System.Text.Encoding.Default);
            while ((line = myFile1.ReadLine()) != null)
            {
                if (line.IndexOf("SYS Manual Mode =") > -1)
                {
                    Value = line.Replace("SYS Manual Mode =", "").Trim();
                    // A line such as "SYS Manual Mode = 75" leaves "75" after Replace and Trim,
                    // giving Fan2SpeedValue 75.
                    Fan2SpeedValue = (int)Convert.ToDouble(Value);
                }
                if (line.IndexOf("SYS Smart Mode MinSpeed =") > -1)
                {
                    Value = line.Replace("SYS Smart Mode MinSpeed =", "").Trim();
                    Fan2MinSpeedValue = (int)Convert.ToDouble(Value);
                }
                if (line.IndexOf("SYS Smart Mode sMinSpeed =") > -1)
                {
                    Value = line.Replace("SYS Smart Mode sMinSpeed =", "").Trim();
                    Fan2sMinSpeedValue = (int)Convert.ToDouble(Value);
                }
                if (line.IndexOf("SYS Smart Mode sMaxSpeed =") > -1)
                {
                    Value = line.Replace("SYS Smart Mode sMaxSpeed =", "").Trim();
                    Fan2sMaxSpeedValue = (int)Convert.ToDouble(Value);
                }
                if (line.IndexOf("SYS Smart Mode MaxSpeed =") > -1)
                {
                    Value = line.Replace("SYS Smart Mode MaxSpeed =", "").Trim();
                    Fan2MaxSpeedValue = (int)Convert.ToDouble(Value);
                }
                if (line.IndexOf("SYS Smart Mode LowTemp =") > -1)
                {
                    Value = line.Replace("SYS Smart Mode LowTemp =", "").Trim();
                    Fan2LowTempValue = (int)Convert.ToDouble(Value);
                }
                if (line.IndexOf("SYS Smart Mode sLowTemp =") > -1)
                {
                    Value = line.Replace("SYS Smart Mode sLowTemp =", "").Trim();
                    Fan2sLowTempValue = (int)Convert.ToDouble(Value);
                }
                if (line.IndexOf("SYS Smart Mode sHighTemp =") > -1)
                {
                    Value = line.Replace("SYS Smart Mode sHighTemp =", "").Trim();
                    Fan2sHighTempValue = (int)Convert.ToDouble(Value);
                }
                if (line.IndexOf("SYS Smart Mode HighTemp =") > -1)
                {
                    Value = line.Replace("SYS Smart Mode HighTemp =", "").Trim();
                    Fan2HighTempValue = (int)Convert.ToDouble(Value);
                }
            }
            myFile1.Close();
            if (bsmart)
            {
                // As for fan 1, the end speeds are clamped to 0..100 before they are used as
                // bounds for the inner speeds.
                Fan2MinSpeedValue = Fan2MinSpeedValue > 100 ? 100 : Fan2MinSpeedValue < 0 ? 0 : Fan2MinSpeedValue;
                Fan2MaxSpeedValue = Fan2MaxSpeedValue > 100 ? 100 : Fan2MaxSpeedValue < 0 ? 0 : Fan2MaxSpeedValue;
                Fan2LowTempValue = Fan2LowTempValue > 100 ? 80 : Fan2LowTempValue < 0 ? 0 : Fan2LowTempValue;
                Fan2HighTempValue = Fan2HighTempValue > 100 ? 100 : Fan2HighTempValue < 0 ? 20 : Fan2HighTempValue;
                Fan2sLowTempValue = Fan2sLowTempValue > 100 ? 87 : Fan2sLowTempValue < 0 ? 7 : Fan2sLowTempValue;
                Fan2sHighTempValue = Fan2sHighTempValue > 100 ? 93 : Fan2sHighTempValue < 0 ? 13 : Fan2sHighTempValue;
                // Trace with sMin 70, sMax 40, Min 20 and Max 100: sMin is over sMax, so it drops
                // to 40; sMax then stays 40, giving two equal inner speeds.
                Fan2sMinSpeedValue = Fan2sMinSpeedValue > Fan2sMaxSpeedValue ? Fan2sMaxSpeedValue : (Fan2sMinSpeedValue < Fan2MinSpeedValue ? Fan2MinSpeedValue : Fan2sMinSpeedValue);
                Fan2sMaxSpeedValue = Fan2sMaxSpeedValue > Fan2MaxSpeedValue ? Fan2MaxSpeedValue : (Fan2sMaxSpeedValue < Fan2sMinSpeedValue ? Fan2sMinSpeedValue : Fan2sMaxSpeedValue);
                Fan2sLowTempValue = Fan2sLowTempValue > Fan2sHighTempValue ? Fan2sHighTempValue - 6 : (Fan2sLowTempValue < Fan2LowTempValue ? Fan2LowTempValue + 6 : Fan2sLowTempValue);
                Fan2sHighTempValue = Fan2sHighTempValue > Fan2HighTempValue ? Fan2HighTempValue - 6 : (Fan2sHighTempValue < Fan2sLowTempValue ? Fan2sLowTempValue + 6 : Fan2sHighTempValue);
                // The corrected Fan2 points go to the second chart control in the same low-to-high
                // order as for fan 1.
                sSmartFanControl_sys2.SetPositionForMinValue(Fan2LowTempValue, Fan2MinSpeedValue, "CPU", true, false);
                sSmartFanControl_sys2.SetPositionForMin_2Value(Fan2sLowTempValue, Fan2sMinSpeedValue, "CPU", true, false);
                sSmartFanControl_sys2.SetPositionForMax_2Value(Fan2sHighTempValue, Fan2sMaxSpeedValue, "CPU", true, false);
                sSmartFanControl_sys2.SetPositionForMaxValue(Fan2HighTempValue, Fan2MaxSpeedValue, "CPU", true, true);
                // Sends the Fan2 curve to sMB with SYS_FAN2 and the same argument grouping as fan
                // 1.
                sMB.setFanTempControl2((int)MB.MotherboardDevice.SYS_FAN2, Fan2MinSpeedValue, Fan2sMinSpeedValue, Fan2sMaxSpeedValue, Fan2MaxSpeedValue, Fan2LowTempValue, Fan2sLowTempValue, Fan2sHighTempValue, Fan2HighTempValue, false);
            }
            else
            {
                // Manual mode for fan 2 updates its own dial and sends only a step code to
                // SYS_FAN2.
                manualcircle_Fan2.SetValue(Fan2SpeedValue, true);
                switch (Fan2SpeedValue)
                {
                    case 100:
                        sMB.setFanControl((int)MB.MotherboardDevice.SYS_FAN2, 0, 0);
                        break;
                    case 75:
                        sMB.setFanControl((int)MB.MotherboardDevice.SYS_FAN2, 1, 0);
                        break;
                    case 50:
                        sMB.setFanControl((int)MB.MotherboardDevice.SYS_FAN2, 2, 0);
                        break;
                    // A saved value such as 60 matches no case and is sent as code 2.
                    default:
                        sMB.setFanControl((int)MB.MotherboardDevice.SYS_FAN2, 2, 0);
                        break;
                }
            }
        }
        /// <summary>
        /// Same steps as Load1FanValue, applied to SysFan3Value.fan, the Fan3 fields,
        /// sSmartFanControl_sys3, manualcircle_Fan3 and SYS_FAN3.
        /// </summary>
        private void Load3FanValue(bool bsmart)
        {
            String line = "";
            String Value = "";
            // The third fan's settings come from their own file, so its values are independent of
            // the other fans'.
            StreamReader myFile1 = new System.IO.StreamReader(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan3Value.fan", System.Text.Encoding.Default);
            while ((line = myFile1.ReadLine()) != null)
            {
                if (line.IndexOf("SYS Manual Mode =") > -1)
                {
                    Value = line.Replace("SYS Manual Mode =", "").Trim();
                    Fan3SpeedValue = (int)Convert.ToDouble(Value);
                }
                if (line.IndexOf("SYS Smart Mode MinSpeed =") > -1)
                {
                    Value = line.Replace("SYS Smart Mode MinSpeed =", "").Trim();
                    Fan3MinSpeedValue = (int)Convert.ToDouble(Value);
                }
                if (line.IndexOf("SYS Smart Mode sMinSpeed =") > -1)
                {
                    Value = line.Replace("SYS Smart Mode sMinSpeed =", "").Trim();
                    Fan3sMinSpeedValue = (int)Convert.ToDouble(Value);
                }
                if (line.IndexOf("SYS Smart Mode sMaxSpeed =") > -1)
                {
                    Value = line.Replace("SYS Smart Mode sMaxSpeed =", "").Trim();
                    Fan3sMaxSpeedValue = (int)Convert.ToDouble(Value);
                }
                if (line.IndexOf("SYS Smart Mode MaxSpeed =") > -1)
                {
                    Value = line.Replace("SYS Smart Mode MaxSpeed =", "").Trim();
                    Fan3MaxSpeedValue = (int)Convert.ToDouble(Value);
                }
                if (line.IndexOf("SYS Smart Mode LowTemp =") > -1)
                {
                    Value = line.Replace("SYS Smart Mode LowTemp =", "").Trim();
                    Fan3LowTempValue = (int)Convert.ToDouble(Value);
                }
                if (line.IndexOf("SYS Smart Mode sLowTemp =") > -1)
                {
                    Value = line.Replace("SYS Smart Mode sLowTemp =", "").Trim();
                    Fan3sLowTempValue = (int)Convert.ToDouble(Value);
                }
                if (line.IndexOf("SYS Smart Mode sHighTemp =") > -1)
                {
                    Value = line.Replace("SYS Smart Mode sHighTemp =", "").Trim();
                    Fan3sHighTempValue = (int)Convert.ToDouble(Value);
                }
                if (line.IndexOf("SYS Smart Mode HighTemp =") > -1)
                {
                    Value = line.Replace("SYS Smart Mode HighTemp =", "").Trim();
                    Fan3HighTempValue = (int)Convert.ToDouble(Value);
                }
            }
            myFile1.Close();
            if (bsmart)
            {
                // Speed bounds are clamped to 0..100 here exactly as for the other fans.
                Fan3MinSpeedValue = Fan3MinSpeedValue > 100 ? 100 : Fan3MinSpeedValue < 0 ? 0 : Fan3MinSpeedValue;
                Fan3MaxSpeedValue = Fan3MaxSpeedValue > 100 ? 100 : Fan3MaxSpeedValue < 0 ? 0 : Fan3MaxSpeedValue;
                // A saved Fan3LowTemp of 150 becomes 80 and a Fan3HighTemp of -10 becomes 20.
                Fan3LowTempValue = Fan3LowTempValue > 100 ? 80 : Fan3LowTempValue < 0 ? 0 : Fan3LowTempValue;
                Fan3HighTempValue = Fan3HighTempValue > 100 ? 100 : Fan3HighTempValue < 0 ? 20 : Fan3HighTempValue;
                Fan3sLowTempValue = Fan3sLowTempValue > 100 ? 87 : Fan3sLowTempValue < 0 ? 7 : Fan3sLowTempValue;
                Fan3sHighTempValue = Fan3sHighTempValue > 100 ? 93 : Fan3sHighTempValue < 0 ? 13 : Fan3sHighTempValue;
                Fan3sMinSpeedValue = Fan3sMinSpeedValue > Fan3sMaxSpeedValue ? Fan3sMaxSpeedValue : (Fan3sMinSpeedValue < Fan3MinSpeedValue ? Fan3MinSpeedValue : Fan3sMinSpeedValue);
                Fan3sMaxSpeedValue = Fan3sMaxSpeedValue > Fan3MaxSpeedValue ? Fan3MaxSpeedValue : (Fan3sMaxSpeedValue < Fan3sMinSpeedValue ? Fan3sMinSpeedValue : Fan3sMaxSpeedValue);
                Fan3sLowTempValue = Fan3sLowTempValue > Fan3sHighTempValue ? Fan3sHighTempValue - 6 : (Fan3sLowTempValue < Fan3LowTempValue ? Fan3LowTempValue + 6 : Fan3sLowTempValue);
                Fan3sHighTempValue = Fan3sHighTempValue > Fan3HighTempValue ? Fan3HighTempValue - 6 : (Fan3sHighTempValue < Fan3sLowTempValue ? Fan3sLowTempValue + 6 : Fan3sHighTempValue);
                // The chart receives the corrected Fan3 points, so it shows the adjusted values
                // rather than the file's raw ones.
                sSmartFanControl_sys3.SetPositionForMinValue(Fan3LowTempValue, Fan3MinSpeedValue, "CPU", true, false);
                sSmartFanControl_sys3.SetPositionForMin_2Value(Fan3sLowTempValue, Fan3sMinSpeedValue, "CPU", true, false);
                sSmartFanControl_sys3.SetPositionForMax_2Value(Fan3sHighTempValue, Fan3sMaxSpeedValue, "CPU", true, false);
                sSmartFanControl_sys3.SetPositionForMaxValue(Fan3HighTempValue, Fan3MaxSpeedValue, "CPU", true, true);
                // Sends the Fan3 curve to sMB with SYS_FAN3.
                sMB.setFanTempControl2((int)MB.MotherboardDevice.SYS_FAN3, Fan3MinSpeedValue, Fan3sMinSpeedValue, Fan3sMaxSpeedValue, Fan3MaxSpeedValue, Fan3LowTempValue, Fan3sLowTempValue, Fan3sHighTempValue, Fan3HighTempValue, false);
            }
            else
            {
                manualcircle_Fan3.SetValue(Fan3SpeedValue, true);
                // Same step mapping as the other fans: 100 gives 0, 75 gives 1, and everything
                // else gives 2.
                switch (Fan3SpeedValue)
                {
                    case 100:
                        sMB.setFanControl((int)MB.MotherboardDevice.SYS_FAN3, 0, 0);
                        break;
                    case 75:
                        sMB.setFanControl((int)MB.MotherboardDevice.SYS_FAN3, 1, 0);
                        break;
                    case 50:
                        sMB.setFanControl((int)MB.MotherboardDevice.SYS_FAN3, 2, 0);
                        break;
                    default:
                        sMB.setFanControl((int)MB.MotherboardDevice.SYS_FAN3, 2, 0);
                        break;
                }
            }
        }
        /// <summary>
        /// Same steps as Load1FanValue, applied to SysFan4Value.fan, the Fan4 fields,
        /// sSmartFanControl_sys4, manualcircle_Fan4 and SYS_FAN4.
        /// </summary>
        private void Load4FanValue(bool bsmart)
        {
            String line = "";
            String Value = "";
            // Reads the fourth fan's file; the same nine keys are expected as for every other fan.
            StreamReader myFile1 = new System.IO.StreamReader(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan4Value.fan", System.Text.Encoding.Default);
            while ((line = myFile1.ReadLine()) != null)
            {
                if (line.IndexOf("SYS Manual Mode =") > -1)
                {
                    Value = line.Replace("SYS Manual Mode =", "").Trim();
                    // The manual speed is parsed even when bsmart is true, so the field is
                    // refreshed in both modes.
                    Fan4SpeedValue = (int)Convert.ToDouble(Value);
                }
                if (line.IndexOf("SYS Smart Mode MinSpeed =") > -1)
                {
                    Value = line.Replace("SYS Smart Mode MinSpeed =", "").Trim();
                    Fan4MinSpeedValue = (int)Convert.ToDouble(Value);
                }
                if (line.IndexOf("SYS Smart Mode sMinSpeed =") > -1)
                {
                    Value = line.Replace("SYS Smart Mode sMinSpeed =", "").Trim();
                    Fan4sMinSpeedValue = (int)Convert.ToDouble(Value);
                }
                if (line.IndexOf("SYS Smart Mode sMaxSpeed =") > -1)
                {
                    Value = line.Replace("SYS Smart Mode sMaxSpeed =", "").Trim();
                    Fan4sMaxSpeedValue = (int)Convert.ToDouble(Value);
                }
                if (line.IndexOf("SYS Smart Mode MaxSpeed =") > -1)
                {
                    Value = line.Replace("SYS Smart Mode MaxSpeed =", "").Trim();
                    Fan4MaxSpeedValue = (int)Convert.ToDouble(Value);
                }
                if (line.IndexOf("SYS Smart Mode LowTemp =") > -1)
                {
                    Value = line.Replace("SYS Smart Mode LowTemp =", "").Trim();
                    Fan4LowTempValue = (int)Convert.ToDouble(Value);
                }
                if (line.IndexOf("SYS Smart Mode sLowTemp =") > -1)
                {
                    Value = line.Replace("SYS Smart Mode sLowTemp =", "").Trim();
                    Fan4sLowTempValue = (int)Convert.ToDouble(Value);
                }
                if (line.IndexOf("SYS Smart Mode sHighTemp =") > -1)
                {
                    Value = line.Replace("SYS Smart Mode sHighTemp =", "").Trim();
                    Fan4sHighTempValue = (int)Convert.ToDouble(Value);
                }
                if (line.IndexOf("SYS Smart Mode HighTemp =") > -1)
                {
                    Value = line.Replace("SYS Smart Mode HighTemp =", "").Trim();
                    Fan4HighTempValue = (int)Convert.ToDouble(Value);
                }
            }
            myFile1.Close();
            if (bsmart)
            {
                // As for the other fans, the end speeds are limited to 0..100 first.
                Fan4MinSpeedValue = Fan4MinSpeedValue > 100 ? 100 : Fan4MinSpeedValue < 0 ? 0 : Fan4MinSpeedValue;
                Fan4MaxSpeedValue = Fan4MaxSpeedValue > 100 ? 100 : Fan4MaxSpeedValue < 0 ? 0 : Fan4MaxSpeedValue;
                Fan4LowTempValue = Fan4LowTempValue > 100 ? 80 : Fan4LowTempValue < 0 ? 0 : Fan4LowTempValue;
                Fan4HighTempValue = Fan4HighTempValue > 100 ? 100 : Fan4HighTempValue < 0 ? 20 : Fan4HighTempValue;
                Fan4sLowTempValue = Fan4sLowTempValue > 100 ? 87 : Fan4sLowTempValue < 0 ? 7 : Fan4sLowTempValue;
                Fan4sHighTempValue = Fan4sHighTempValue > 100 ? 93 : Fan4sHighTempValue < 0 ? 13 : Fan4sHighTempValue;
                Fan4sMinSpeedValue = Fan4sMinSpeedValue > Fan4sMaxSpeedValue ? Fan4sMaxSpeedValue : (Fan4sMinSpeedValue < Fan4MinSpeedValue ? Fan4MinSpeedValue : Fan4sMinSpeedValue);
                Fan4sMaxSpeedValue = Fan4sMaxSpeedValue > Fan4MaxSpeedValue ? Fan4MaxSpeedValue : (Fan4sMaxSpeedValue < Fan4sMinSpeedValue ? Fan4sMinSpeedValue : Fan4sMaxSpeedValue);
                // Trace with LowTemp 40, sLow 35 and sHigh 70: sLow is not above sHigh but is
                // below LowTemp, so it becomes 46.
                Fan4sLowTempValue = Fan4sLowTempValue > Fan4sHighTempValue ? Fan4sHighTempValue - 6 : (Fan4sLowTempValue < Fan4LowTempValue ? Fan4LowTempValue + 6 : Fan4sLowTempValue);
                // Trace with HighTemp 65 and sHigh 70: sHigh is above HighTemp, so it becomes 59,
                // which is still above the sLow of 46.
                Fan4sHighTempValue = Fan4sHighTempValue > Fan4HighTempValue ? Fan4HighTempValue - 6 : (Fan4sHighTempValue < Fan4sLowTempValue ? Fan4sLowTempValue + 6 : Fan4sHighTempValue);
                // The Fan4 chart points are placed from the low end to the high end, with the
                // final-argument true only on the last call.
                sSmartFanControl_sys4.SetPositionForMinValue(Fan4LowTempValue, Fan4MinSpeedValue, "CPU", true, false);
                sSmartFanControl_sys4.SetPositionForMin_2Value(Fan4sLowTempValue, Fan4sMinSpeedValue, "CPU", true, false);
                sSmartFanControl_sys4.SetPositionForMax_2Value(Fan4sHighTempValue, Fan4sMaxSpeedValue, "CPU", true, false);
                sSmartFanControl_sys4.SetPositionForMaxValue(Fan4HighTempValue, Fan4MaxSpeedValue, "CPU", true, true);
                // Sends the Fan4 curve to sMB with SYS_FAN4.
                sMB.setFanTempControl2((int)MB.MotherboardDevice.SYS_FAN4, Fan4MinSpeedValue, Fan4sMinSpeedValue, Fan4sMaxSpeedValue, Fan4MaxSpeedValue, Fan4LowTempValue, Fan4sLowTempValue, Fan4sHighTempValue, Fan4HighTempValue, false);
            }
            else
            {
                manualcircle_Fan4.SetValue(Fan4SpeedValue, true);
                // The manual value selects one of three step codes for SYS_FAN4.
                switch (Fan4SpeedValue)
                {
                    case 100:
                        sMB.setFanControl((int)MB.MotherboardDevice.SYS_FAN4, 0, 0);
                        break;
                    case 75:
                        sMB.setFanControl((int)MB.MotherboardDevice.SYS_FAN4, 1, 0);
                        break;
                    case 50:
                        sMB.setFanControl((int)MB.MotherboardDevice.SYS_FAN4, 2, 0);
                        break;
                    default:
                        sMB.setFanControl((int)MB.MotherboardDevice.SYS_FAN4, 2, 0);
                        break;
                }
            }
        }
        /// <summary>
        /// Same steps as Load1FanValue, applied to SysFan5Value.fan, the Fan5 fields,
        /// sSmartFanControl_sys5, manualcircle_Fan5 and SYS_FAN5.
        /// </summary>
        private void Load5FanValue(bool bsmart)
        {
            String line = "";
            String Value = "";
            // Reads the fifth fan's file from the same folder as the other four.
            StreamReader myFile1 = new System.IO.StreamReader(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan5Value.fan", System.Text.Encoding.Default);
            while ((line = myFile1.ReadLine()) != null)
            {
                if (line.IndexOf("SYS Manual Mode =") > -1)
                {
                    Value = line.Replace("SYS Manual Mode =", "").Trim();
                    Fan5SpeedValue = (int)Convert.ToDouble(Value);
                }
                if (line.IndexOf("SYS Smart Mode MinSpeed =") > -1)
                {
                    Value = line.Replace("SYS Smart Mode MinSpeed =", "").Trim();
                    Fan5MinSpeedValue = (int)Convert.ToDouble(Value);
                }
                if (line.IndexOf("SYS Smart Mode sMinSpeed =") > -1)
                {
                    Value = line.Replace("SYS Smart Mode sMinSpeed =", "").Trim();
                    Fan5sMinSpeedValue = (int)Convert.ToDouble(Value);
                }
                if (line.IndexOf("SYS Smart Mode sMaxSpeed =") > -1)
                {
                    Value = line.Replace("SYS Smart Mode sMaxSpeed =", "").Trim();
                    Fan5sMaxSpeedValue = (int)Convert.ToDouble(Value);
                }
                if (line.IndexOf("SYS Smart Mode MaxSpeed =") > -1)
                {
                    Value = line.Replace("SYS Smart Mode MaxSpeed =", "").Trim();
                    Fan5MaxSpeedValue = (int)Convert.ToDouble(Value);
                }
                if (line.IndexOf("SYS Smart Mode LowTemp =") > -1)
                {
                    Value = line.Replace("SYS Smart Mode LowTemp =", "").Trim();
                    Fan5LowTempValue = (int)Convert.ToDouble(Value);
                }
                if (line.IndexOf("SYS Smart Mode sLowTemp =") > -1)
                {
                    Value = line.Replace("SYS Smart Mode sLowTemp =", "").Trim();
                    Fan5sLowTempValue = (int)Convert.ToDouble(Value);
                }
                if (line.IndexOf("SYS Smart Mode sHighTemp =") > -1)
                {
                    Value = line.Replace("SYS Smart Mode sHighTemp =", "").Trim();
                    Fan5sHighTempValue = (int)Convert.ToDouble(Value);
                }
                if (line.IndexOf("SYS Smart Mode HighTemp =") > -1)
                {
                    Value = line.Replace("SYS Smart Mode HighTemp =", "").Trim();
                    Fan5HighTempValue = (int)Convert.ToDouble(Value);
                }
            }
            myFile1.Close();
            if (bsmart)
            {
                // As for the other fans, the end speeds are clamped to 0..100 before any ordering
                // step uses them.
                Fan5MinSpeedValue = Fan5MinSpeedValue > 100 ? 100 : Fan5MinSpeedValue < 0 ? 0 : Fan5MinSpeedValue;
                Fan5MaxSpeedValue = Fan5MaxSpeedValue > 100 ? 100 : Fan5MaxSpeedValue < 0 ? 0 : Fan5MaxSpeedValue;
                Fan5LowTempValue = Fan5LowTempValue > 100 ? 80 : Fan5LowTempValue < 0 ? 0 : Fan5LowTempValue;
                Fan5HighTempValue = Fan5HighTempValue > 100 ? 100 : Fan5HighTempValue < 0 ? 20 : Fan5HighTempValue;
                Fan5sLowTempValue = Fan5sLowTempValue > 100 ? 87 : Fan5sLowTempValue < 0 ? 7 : Fan5sLowTempValue;
                Fan5sHighTempValue = Fan5sHighTempValue > 100 ? 93 : Fan5sHighTempValue < 0 ? 13 : Fan5sHighTempValue;
                Fan5sMinSpeedValue = Fan5sMinSpeedValue > Fan5sMaxSpeedValue ? Fan5sMaxSpeedValue : (Fan5sMinSpeedValue < Fan5MinSpeedValue ? Fan5MinSpeedValue : Fan5sMinSpeedValue);
                Fan5sMaxSpeedValue = Fan5sMaxSpeedValue > Fan5MaxSpeedValue ? Fan5MaxSpeedValue : (Fan5sMaxSpeedValue < Fan5sMinSpeedValue ? Fan5sMinSpeedValue : Fan5sMaxSpeedValue);
                Fan5sLowTempValue = Fan5sLowTempValue > Fan5sHighTempValue ? Fan5sHighTempValue - 6 : (Fan5sLowTempValue < Fan5LowTempValue ? Fan5LowTempValue + 6 : Fan5sLowTempValue);
                Fan5sHighTempValue = Fan5sHighTempValue > Fan5HighTempValue ? Fan5HighTempValue - 6 : (Fan5sHighTempValue < Fan5sLowTempValue ? Fan5sLowTempValue + 6 : Fan5sHighTempValue);
                // The corrected Fan5 points go to the fifth chart control in the same order as for
                // the other fans.
                sSmartFanControl_sys5.SetPositionForMinValue(Fan5LowTempValue, Fan5MinSpeedValue, "CPU", true, false);
                sSmartFanControl_sys5.SetPositionForMin_2Value(Fan5sLowTempValue, Fan5sMinSpeedValue, "CPU", true, false);
                sSmartFanControl_sys5.SetPositionForMax_2Value(Fan5sHighTempValue, Fan5sMaxSpeedValue, "CPU", true, false);
                sSmartFanControl_sys5.SetPositionForMaxValue(Fan5HighTempValue, Fan5MaxSpeedValue, "CPU", true, true);
                // Sends the Fan5 curve to sMB with SYS_FAN5, using the same argument grouping of
                // speeds and then temperatures.
                sMB.setFanTempControl2((int)MB.MotherboardDevice.SYS_FAN5, Fan5MinSpeedValue, Fan5sMinSpeedValue, Fan5sMaxSpeedValue, Fan5MaxSpeedValue, Fan5LowTempValue, Fan5sLowTempValue, Fan5sHighTempValue, Fan5HighTempValue, false);
            }
            else
            {
                manualcircle_Fan5.SetValue(Fan5SpeedValue, true);
                // For fan 5, 100 sends code 0, 75 sends code 1, and any other value sends code 2.
                switch (Fan5SpeedValue)
                {
                    case 100:
                        sMB.setFanControl((int)MB.MotherboardDevice.SYS_FAN5, 0, 0);
                        break;
                    case 75:
                        sMB.setFanControl((int)MB.MotherboardDevice.SYS_FAN5, 1, 0);
                        break;
                    case 50:
                        sMB.setFanControl((int)MB.MotherboardDevice.SYS_FAN5, 2, 0);
                        break;
                    // Any speed other than 100 or 75, 50 included, ends with code 2 for SYS_FAN5.
                    default:
                        sMB.setFanControl((int)MB.MotherboardDevice.SYS_FAN5, 2, 0);
                        break;
                }
            }
        }
		#endregion
	}
}
