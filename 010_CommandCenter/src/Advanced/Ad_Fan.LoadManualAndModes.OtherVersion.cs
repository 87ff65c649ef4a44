/*
 * Reads five per-fan settings files and applies what they hold. For each fan N from 1 to 5,
 * LoadNFanManuleValue finds the manual speed line, stores the percentage in FanNSpeedValue, shows
 * it on manualcircle_FanN and sends a mapped value through sMB.setFanControl. LoadNFanMode reads
 * the mode line from the same file and returns its number. The two readers share only the file:
 * each opens and closes it on its own, so they can run in either order. The ten methods differ
 * only in file name, field, control and the first setFanControl argument, which runs from 55 for
 * fan 1 to 59 for fan 5.
 */
using CommandCenter.MB;
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.Animation;
namespace CommandCenter.Advanced
{
    public partial class Ad_Fan : Window, IComponentConnector
    {
        /// <summary>
        /// Reads fan 1's manual speed percentage and sends it to the display and to sMB. Every line
        /// with the manual marker overwrites Fan1SpeedValue, so the last such line wins. If no line
        /// matches, the field keeps whatever it held before. There is no try block, so a missing
        /// file or an unparsable value throws to the caller.
        /// </summary>
        private void Load1FanManuleValue(bool bsmart)
        {
            string line = "";
            string valueText = "";
            StreamReader reader = new StreamReader("C:\\PELRAVEL\\Command Center\\SysFan1Value.fan", System.Text.Encoding.Default);
            while ((line = reader.ReadLine()) != null)
            {
                if (line.IndexOf("SYS Manual Mode =") > -1)
                {
                    // Replace removes the marker wherever it appears and Trim strips the spaces,
                    // so "SYS Manual Mode = 75" leaves "75".
                    valueText = line.Replace("SYS Manual Mode =", "").Trim();
                    // The text is parsed as a double in the current culture, then truncated toward
                    // zero: "75.9" becomes 75, which matches the 75 case below.
                    this.Fan1SpeedValue = (int)System.Convert.ToDouble(valueText);
                }
            }
            reader.Close();
            // The display and the board call both read the same field, so they stay in step, even
            // when no line matched and the value is left over from before.
            this.manualcircle_Fan1.SetValue(this.Fan1SpeedValue, true);
            // Only exactly 100, 75 and 50 are recognised: 100 sends 0 and 75 sends 1. The value
            // 50, or any other value such as 60 or 0, sends 2.
            switch (this.Fan1SpeedValue)
            {
                case 100:
                    this.sMB.setFanControl(55, 0);
                    break;
                case 75:
                    this.sMB.setFanControl(55, 1);
                    break;
                case 50:
                    this.sMB.setFanControl(55, 2);
                    break;
                default:
                    this.sMB.setFanControl(55, 2);
                    break;
            }
        }
        /// <summary>
        /// Does the same steps as the fan 1 loader, but on SysFan2Value.fan, Fan2SpeedValue and
        /// manualcircle_Fan2, with 56 as the first setFanControl argument.
        /// </summary>
        private void Load2FanManuleValue(bool bsmart)
        {
            string line = "";
            string valueText = "";
            StreamReader reader = new StreamReader("C:\\PELRAVEL\\Command Center\\SysFan2Value.fan", System.Text.Encoding.Default);
            while ((line = reader.ReadLine()) != null)
            {
                if (line.IndexOf("SYS Manual Mode =") > -1)
                {
                    valueText = line.Replace("SYS Manual Mode =", "").Trim();
                    this.Fan2SpeedValue = (int)System.Convert.ToDouble(valueText);
                }
            }
            reader.Close();
            this.manualcircle_Fan2.SetValue(this.Fan2SpeedValue, true);
            // A stored 80 matches no case and falls to the default, so it sends 2, the same as 50.
            switch (this.Fan2SpeedValue)
            {
                case 100:
                    this.sMB.setFanControl(56, 0);
                    break;
                case 75:
                    this.sMB.setFanControl(56, 1);
                    break;
                case 50:
                    this.sMB.setFanControl(56, 2);
                    break;
                default:
                    this.sMB.setFanControl(56, 2);
                    break;
            }
        }
        /// <summary>
        /// Does the same steps as the fan 1 loader, but on SysFan3Value.fan, Fan3SpeedValue and
        /// manualcircle_Fan3, with 57 as the first setFanControl argument.
        /// </summary>
        private void Load3FanManuleValue(bool bsmart)
        {
            string line = "";
            string valueText = "";
            StreamReader reader = new StreamReader("C:\\PELRAVEL\\Command Center\\SysFan3Value.fan", System.Text.Encoding.Default);
            while ((line = reader.ReadLine()) != null)
            {
                if (line.IndexOf("SYS Manual Mode =") > -1)
                {
                    valueText = line.Replace("SYS Manual Mode =", "").Trim();
                    this.Fan3SpeedValue = (int)System.Convert.ToDouble(valueText);
                }
            }
            reader.Close();
            this.manualcircle_Fan3.SetValue(this.Fan3SpeedValue, true);
            switch (this.Fan3SpeedValue)
            {
                case 100:
                    this.sMB.setFanControl(57, 0);
                    break;
                case 75:
                    this.sMB.setFanControl(57, 1);
                    break;
                case 50:
                    this.sMB.setFanControl(57, 2);
                    break;
                default:
                    this.sMB.setFanControl(57, 2);
                    break;
            }
        }
        /// <summary>
        /// Does the same steps as the fan 1 loader, but on SysFan4Value.fan, Fan4SpeedValue and
        /// manualcircle_Fan4, with 58 as the first setFanControl argument.
        /// </summary>
        private void Load4FanManuleValue(bool bsmart)
        {
            string line = "";
            string valueText = "";
            StreamReader reader = new StreamReader("C:\\PELRAVEL\\Command Center\\SysFan4Value.fan", System.Text.Encoding.Default);
            while ((line = reader.ReadLine()) != null)
            {
                if (line.IndexOf("SYS Manual Mode =") > -1)
                {
                    valueText = line.Replace("SYS Manual Mode =", "").Trim();
                    this.Fan4SpeedValue = (int)System.Convert.ToDouble(valueText);
                }
            }
            reader.Close();
            this.manualcircle_Fan4.SetValue(this.Fan4SpeedValue, true);
            switch (this.Fan4SpeedValue)
            {
                case 100:
                    this.sMB.setFanControl(58, 0);
                    break;
                case 75:
                    this.sMB.setFanControl(58, 1);
                    break;
                case 50:
                    this.sMB.setFanControl(58, 2);
                    break;
                default:
                    this.sMB.setFanControl(58, 2);
                    break;
            }
        }
        /// <summary>
        /// Does the same steps as the fan 1 loader, but on SysFan5Value.fan, Fan5SpeedValue and
        /// manualcircle_Fan5, with 59 as the first setFanControl argument.
        /// </summary>
        private void Load5FanManuleValue(bool bsmart)
        {
            string line = "";
            string valueText = "";
            StreamReader reader = new StreamReader("C:\\PELRAVEL\\Command Center\\SysFan5Value.fan", System.Text.Encoding.Default);
            while ((line = reader.ReadLine()) != null)
            {
                if (line.IndexOf("SYS Manual Mode =") > -1)
                {
                    valueText = line.Replace("SYS Manual Mode =", "").Trim();
                    this.Fan5SpeedValue = (int)System.Convert.ToDouble(valueText);
                }
            }
            reader.Close();
            this.manualcircle_Fan5.SetValue(this.Fan5SpeedValue, true);
            switch (this.Fan5SpeedValue)
            {
                case 100:
                    this.sMB.setFanControl(59, 0);
                    break;
                case 75:
                    this.sMB.setFanControl(59, 1);
                    break;
                case 50:
                    this.sMB.setFanControl(59, 2);
                    break;
                default:
                    this.sMB.setFanControl(59, 2);
                    break;
            }
        }
        /// <summary>
        /// Returns fan 1's mode number from the first line that holds the mode marker. It gives 0
        /// when no line matches. It gives -1 when anything throws, such as a missing file, a
        /// non-numeric value or a value outside the Int16 range. A stored -1 therefore reads back
        /// the same as a failure.
        /// </summary>
        private int Load1FanMode()
        {
            string line = "";
            string modeText = "";
            int result = 0;
            try
            {
                StreamReader streamReader = new StreamReader("C:\\PELRAVEL\\Command Center\\SysFan1Value.fan", System.Text.Encoding.Default);
                // "SYS Mode =" is not a substring of "SYS Manual Mode =", so the manual speed line
                // is never taken for the mode line.
                while ((line = streamReader.ReadLine()) != null)
                {
                    if (line.IndexOf("SYS Mode =") > -1)
                    {
                        modeText = line.Replace("SYS Mode =", "").Trim();
                        // ToInt16 rejects decimals and empty text. "2" gives 2, while "2.5" or a
                        // marker with nothing after it throws FormatException, and "40000" throws
                        // OverflowException; either way the catch returns -1.
                        result = System.Convert.ToInt16(modeText);
                        // Stopping at the first match means a later duplicate mode line is
                        // ignored, unlike the manual speed reader, where the last match wins.
                        break;
                    }
                }
                streamReader.Close();
            }
            catch (Exception)
            {
                return -1;
            }
            return result;
        }
        /// <summary>
        /// Does the same as Load1FanMode but on SysFan2Value.fan: first match, 0 if none, -1 on any
        /// exception.
        /// </summary>
        private int Load2FanMode()
        {
            string line = "";
            string modeText = "";
            int result = 0;
            try
            {
                StreamReader streamReader = new StreamReader("C:\\PELRAVEL\\Command Center\\SysFan2Value.fan", System.Text.Encoding.Default);
                while ((line = streamReader.ReadLine()) != null)
                {
                    if (line.IndexOf("SYS Mode =") > -1)
                    {
                        modeText = line.Replace("SYS Mode =", "").Trim();
                        // A line such as "SYS Mode = 1" yields 1 here, and the loop ends at once.
                        result = System.Convert.ToInt16(modeText);
                        break;
                    }
                }
                streamReader.Close();
            }
            catch (Exception)
            {
                return -1;
            }
            return result;
        }
        /// <summary>
        /// Does the same as Load1FanMode but on SysFan3Value.fan: first match, 0 if none, -1 on any
        /// exception.
        /// </summary>
        private int Load3FanMode()
        {
            string line = "";
            string modeText = "";
            int result = 0;
            try
            {
                StreamReader streamReader = new StreamReader("C:\\PELRAVEL\\Command Center\\SysFan3Value.fan", System.Text.Encoding.Default);
                while ((line = streamReader.ReadLine()) != null)
                {
                    if (line.IndexOf("SYS Mode =") > -1)
                    {
                        modeText = line.Replace("SYS Mode =", "").Trim();
                        result = System.Convert.ToInt16(modeText);
                        break;
                    }
                }
                streamReader.Close();
            }
            catch (Exception)
            {
                return -1;
            }
            return result;
        }
        /// <summary>
        /// Does the same as Load1FanMode but on SysFan4Value.fan: first match, 0 if none, -1 on any
        /// exception.
        /// </summary>
        private int Load4FanMode()
        {
            string line = "";
            string modeText = "";
            int result = 0;
            try
            {
                StreamReader streamReader = new StreamReader("C:\\PELRAVEL\\Command Center\\SysFan4Value.fan", System.Text.Encoding.Default);
                while ((line = streamReader.ReadLine()) != null)
                {
                    if (line.IndexOf("SYS Mode =") > -1)
                    {
                        modeText = line.Replace("SYS Mode =", "").Trim();
                        result = System.Convert.ToInt16(modeText);
                        break;
                    }
                }
                streamReader.Close();
            }
            catch (Exception)
            {
                return -1;
            }
            return result;
        }
        /// <summary>
        /// Does the same as Load1FanMode but on SysFan5Value.fan: first match, 0 if none, -1 on any
        /// exception.
        /// </summary>
        private int Load5FanMode()
        {
            string line = "";
            string modeText = "";
            int result = 0;
            try
            {
                StreamReader streamReader = new StreamReader("C:\\PELRAVEL\\Command Center\\SysFan5Value.fan", System.Text.Encoding.Default);
                while ((line = streamReader.ReadLine()) != null)
                {
                    if (line.IndexOf("SYS Mode =") > -1)
                    {
                        modeText = line.Replace("SYS Mode =", "").Trim();
                        result = System.Convert.ToInt16(modeText);
                        break;
                    }
                }
                streamReader.Close();
            }
            catch (Exception)
            {
                // Every exception type ends up here, so callers see only -1 and cannot tell a
                // missing file from bad text.
                return -1;
            }
            return result;
        }
    }
}
