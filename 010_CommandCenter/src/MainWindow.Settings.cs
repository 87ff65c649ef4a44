// MainWindow: the saved settings of each page (.mw files under %windir%\PELRAVEL\Command Center, lines
// "<item> = <value>" as the Load*/LoadS3* pieces read them back) and the sleep-resume restore of the
// fan, voltage and DRAM timing files written by the advanced windows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows;

namespace CommandCenter
{
    public partial class MainWindow : Window
    {
        private string SettingFile(string name)
        {
            return MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\" + name;
        }

        /// <summary>Writes the lines to the setting file and hides it, as the other Save* of the project do.</summary>
        private void WriteSettingFile(string name, List<string> lines)
        {
            string path = SettingFile(name);
            try
            {
                if (File.Exists(path))
                    File.Delete(path);
                FileStream fs = File.Create(path);
                StreamWriter sw = new StreamWriter(fs, Encoding.Default);
                foreach (string line in lines)
                    sw.WriteLine(line);
                sw.Close();
                fs.Close();
                File.SetAttributes(path, FileAttributes.Hidden);
            }
            catch (Exception ex)
            {
                Class_LogMessage.WriteLog("Save " + name + " error : " + ex.Message, false);
            }
        }

        private static string Item(MainItem item, object value)
        {
            return string.Format("{0:s} = {1}", MainItemAttribute.GetEnumDescription(item), value);
        }

        /// <summary>CPU1.mw: the core ratios, the base clock and the Select All state (read by LoadCPU1 and LoadS3CPU1).</summary>
        private void SaveCPU1()
        {
            List<string> lines = new List<string>();
            for (int i = (int)MainItem.CoreRaio1; i <= (int)MainItem.CoreRaio18; i++)
                lines.Add(Item((MainItem)i, CurrentSetting[i]));
            lines.Add(Item(MainItem.BaseClock, CurrentSetting[(int)MainItem.BaseClock]));
            lines.Add(string.Format("Select All = {0}", cpuFreq != null && cpuFreq.bSelectAllChk ? 1 : 0));
            WriteSettingFile("CPU1.mw", lines);
        }

        /// <summary>CPU2.mw: the CPU fan page, both fans (read by LoadCPU2).</summary>
        private void SaveCPU2()
        {
            List<string> lines = new List<string>();
            lines.Add(string.Format("CPU Fan IsSmartMode = {0}", bPressStatus[(int)MainWindowItem.Smart_ManualMode] ? 0 : 1));
            lines.Add(string.Format("CPU Fan MinSpeed = {0}", FanMinSpeedValue));
            lines.Add(string.Format("CPU Fan sMinSpeed = {0}", FansMinSpeedValue));
            lines.Add(string.Format("CPU Fan sMaxSpeed = {0}", FansMaxSpeedValue));
            lines.Add(string.Format("CPU Fan MaxSpeed = {0}", FanMaxSpeedValue));
            lines.Add(string.Format("CPU Fan LowTemp = {0}", FanLowTempValue));
            lines.Add(string.Format("CPU Fan sLowTemp = {0}", FansLowTempValue));
            lines.Add(string.Format("CPU Fan sHighTemp = {0}", FansHighTempValue));
            lines.Add(string.Format("CPU Fan HighTemp = {0}", FanHighTempValue));
            lines.Add(string.Format("CPU Fan Control = {0}", FanControlMode(FanSpeedValue)));
            lines.Add(string.Format("Select CPU Fan = {0}", SelectCPUFan));
            lines.Add(string.Format("CPU2 Fan IsSmartMode = {0}", bPressStatus[(int)MainWindowItem.Smart_ManualMode2] ? 0 : 1));
            lines.Add(string.Format("CPU2 Fan MinSpeed = {0}", FanMinSpeedValue2));
            lines.Add(string.Format("CPU2 Fan sMinSpeed = {0}", FansMinSpeedValue2));
            lines.Add(string.Format("CPU2 Fan sMaxSpeed = {0}", FansMaxSpeedValue2));
            lines.Add(string.Format("CPU2 Fan MaxSpeed = {0}", FanMaxSpeedValue2));
            lines.Add(string.Format("CPU2 Fan LowTemp = {0}", FanLowTempValue2));
            lines.Add(string.Format("CPU2 Fan sLowTemp = {0}", FansLowTempValue2));
            lines.Add(string.Format("CPU2 Fan sHighTemp = {0}", FansHighTempValue2));
            lines.Add(string.Format("CPU2 Fan HighTemp = {0}", FanHighTempValue2));
            lines.Add(string.Format("CPU2 Fan Control = {0}", FanControlMode(FanSpeedValue2)));
            WriteSettingFile("CPU2.mw", lines);
        }

        /// <summary>The manual level code the board takes for a dial value: 100, 75, 50 and 25 % are 0 to 3.</summary>
        private static int FanControlMode(int speed)
        {
            switch (speed)
            {
                case 100: return (int)CPU_FAN_Speed.FULL_SPEED;
                case 75: return (int)CPU_FAN_Speed.THREE_QUARTERS_SPEED;
                case 50: return (int)CPU_FAN_Speed.HALF_SPEED;
                default: return (int)CPU_FAN_Speed.QUARTER_SPEED;
            }
        }

        /// <summary>CPU3.mw: the CPU core voltage (read by LoadCPU3 and LoadS3CPU3).</summary>
        private void SaveCPU3()
        {
            WriteSettingFile("CPU3.mw", new List<string> { Item(MainItem.CPUVol, CurrentSetting[(int)MainItem.CPUVol]) });
        }

        /// <summary>DRAM.mw: the DRAM voltage(s) (read by LoadDRAM and LoadS3DRAM).</summary>
        private void SaveDRAM()
        {
            WriteSettingFile("DRAM.mw", new List<string>
            {
                Item(MainItem.DRAMVol, CurrentSetting[(int)MainItem.DRAMVol]),
                Item(MainItem.DRAMVol2, CurrentSetting[(int)MainItem.DRAMVol2])
            });
        }

        /// <summary>GPU.mw: the GT voltage and ratio (read by LoadGPU and LoadS3GPU).</summary>
        private void SaveGPU()
        {
            WriteSettingFile("GPU.mw", new List<string>
            {
                Item(MainItem.GPUVol, CurrentSetting[(int)MainItem.GPUVol]),
                Item(MainItem.GPURatio, CurrentSetting[(int)MainItem.GPURatio])
            });
        }

        /// <summary>CPUFanValue.mw: manual speed and smart curve of CPU fan 1 (read by LoadFanValue and LoadS3FanValue).</summary>
        private void SaveFanValue()
        {
            WriteSettingFile("CPUFanValue.mw", FanValueLines("CPU", FanSpeedValue, FanMinSpeedValue, FansMinSpeedValue, FanMaxSpeedValue, FansMaxSpeedValue,
                FanLowTempValue, FansLowTempValue, FansHighTempValue, FanHighTempValue));
        }

        /// <summary>CPU2FanValue.mw: the same for CPU fan 2 (read by LoadFanValue2 and LoadS3FanValue2).</summary>
        private void SaveFanValue2()
        {
            WriteSettingFile("CPU2FanValue.mw", FanValueLines("CPU2", FanSpeedValue2, FanMinSpeedValue2, FansMinSpeedValue2, FanMaxSpeedValue2, FansMaxSpeedValue2,
                FanLowTempValue2, FansLowTempValue2, FansHighTempValue2, FanHighTempValue2));
        }

        private static List<string> FanValueLines(string fan, int manual, int min, int smin, int max, int smax, int low, int slow, int shigh, int high)
        {
            return new List<string>
            {
                string.Format("{0} Manual Mode = {1}", fan, manual),
                string.Format("{0} Smart Mode MinSpeed = {1}", fan, min),
                string.Format("{0} Smart Mode sMinSpeed = {1}", fan, smin),
                string.Format("{0} Smart Mode MaxSpeed = {1}", fan, max),
                string.Format("{0} Smart Mode sMaxSpeed = {1}", fan, smax),
                string.Format("{0} Smart Mode LowTemp = {1}", fan, low),
                string.Format("{0} Smart Mode sLowTemp = {1}", fan, slow),
                string.Format("{0} Smart Mode sHighTemp = {1}", fan, shigh),
                string.Format("{0} Smart Mode HighTemp = {1}", fan, high)
            };
        }

        /// <summary>Reads the "key = value" lines of a setting stream into a dictionary (the stream is closed).</summary>
        private static Dictionary<string, string> ReadSettingLines(Stream st)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            StreamReader sr = new StreamReader(st, Encoding.Default);
            string line;
            while ((line = sr.ReadLine()) != null)
            {
                int pos = line.IndexOf('=');
                if (pos > 0)
                    values[line.Substring(0, pos).Trim()] = line.Substring(pos + 1).Trim();
            }
            sr.Close();
            return values;
        }

        private static int SettingValue(Dictionary<string, string> values, string key, int defaultValue)
        {
            string s;
            double d;
            return values.TryGetValue(key, out s) && double.TryParse(s, out d) ? (int)d : defaultValue;
        }

        /// <summary>A CPU1 page file chosen with Load: the core ratios and base clock go to the page, like LoadS3CPU1 does after a resume.</summary>
        private void LoadCPU1(Stream st)
        {
            LoadS3CPU1(st);
            if (scrollnumber_Baseclk != null)
                scrollnumber_Baseclk.SetIndexValue((int)CurrentSetting[(int)MainItem.BaseClock]);
        }

        /// <summary>CPUFanValue.mw after a resume: the curve (or the manual level) goes back to CPU fan 1.</summary>
        private void LoadS3FanValue(Stream st)
        {
            Dictionary<string, string> v = ReadSettingLines(st);
            FanSpeedValue = SettingValue(v, "CPU Manual Mode", FanSpeedValue);
            FanMinSpeedValue = SettingValue(v, "CPU Smart Mode MinSpeed", FanMinSpeedValue);
            FansMinSpeedValue = SettingValue(v, "CPU Smart Mode sMinSpeed", FansMinSpeedValue);
            FanMaxSpeedValue = SettingValue(v, "CPU Smart Mode MaxSpeed", FanMaxSpeedValue);
            FansMaxSpeedValue = SettingValue(v, "CPU Smart Mode sMaxSpeed", FansMaxSpeedValue);
            FanLowTempValue = SettingValue(v, "CPU Smart Mode LowTemp", FanLowTempValue);
            FansLowTempValue = SettingValue(v, "CPU Smart Mode sLowTemp", FansLowTempValue);
            FansHighTempValue = SettingValue(v, "CPU Smart Mode sHighTemp", FansHighTempValue);
            FanHighTempValue = SettingValue(v, "CPU Smart Mode HighTemp", FanHighTempValue);
            if (bPressStatus[(int)MainWindowItem.Smart_ManualMode])
                mb.setFanControl((int)FanType.CPUFAN, FanControlMode(FanSpeedValue), 0);
            else
                mb.setFanTempControl2((int)FanType.CPUFAN, FanMinSpeedValue, FansMinSpeedValue, FansMaxSpeedValue, FanMaxSpeedValue,
                    FanLowTempValue, FansLowTempValue, FansHighTempValue, FanHighTempValue, false);
        }

        /// <summary>CPU2FanValue.mw after a resume, for CPU fan 2.</summary>
        private void LoadS3FanValue2(Stream st)
        {
            Dictionary<string, string> v = ReadSettingLines(st);
            FanSpeedValue2 = SettingValue(v, "CPU2 Manual Mode", FanSpeedValue2);
            FanMinSpeedValue2 = SettingValue(v, "CPU2 Smart Mode MinSpeed", FanMinSpeedValue2);
            FansMinSpeedValue2 = SettingValue(v, "CPU2 Smart Mode sMinSpeed", FansMinSpeedValue2);
            FanMaxSpeedValue2 = SettingValue(v, "CPU2 Smart Mode MaxSpeed", FanMaxSpeedValue2);
            FansMaxSpeedValue2 = SettingValue(v, "CPU2 Smart Mode sMaxSpeed", FansMaxSpeedValue2);
            FanLowTempValue2 = SettingValue(v, "CPU2 Smart Mode LowTemp", FanLowTempValue2);
            FansLowTempValue2 = SettingValue(v, "CPU2 Smart Mode sLowTemp", FansLowTempValue2);
            FansHighTempValue2 = SettingValue(v, "CPU2 Smart Mode sHighTemp", FansHighTempValue2);
            FanHighTempValue2 = SettingValue(v, "CPU2 Smart Mode HighTemp", FanHighTempValue2);
            if (bPressStatus[(int)MainWindowItem.Smart_ManualMode2])
                mb.setFanControl((int)FanType.CPU2FAN, FanControlMode(FanSpeedValue2), 0);
            else
                mb.setFanTempControl2((int)FanType.CPU2FAN, FanMinSpeedValue2, FansMinSpeedValue2, FansMaxSpeedValue2, FanMaxSpeedValue2,
                    FanLowTempValue2, FansLowTempValue2, FansHighTempValue2, FanHighTempValue2, false);
        }

        /// <summary>
        /// SysFanNValue.fan (written by the advanced fan window) after a resume: "SYS Mode = 1" sends the
        /// smart curve, otherwise the manual level (100, 75, 50 %) goes to system fan N.
        /// </summary>
        private void LoadS3SysFan(Stream st, int fan)
        {
            Dictionary<string, string> v = ReadSettingLines(st);
            if (SettingValue(v, "SYS Mode", 0) == 1)
            {
                mb.setFanTempControl2(fan,
                    SettingValue(v, "SYS Smart Mode MinSpeed", 0), SettingValue(v, "SYS Smart Mode sMinSpeed", 0),
                    SettingValue(v, "SYS Smart Mode sMaxSpeed", 0), SettingValue(v, "SYS Smart Mode MaxSpeed", 100),
                    SettingValue(v, "SYS Smart Mode LowTemp", 0), SettingValue(v, "SYS Smart Mode sLowTemp", 0),
                    SettingValue(v, "SYS Smart Mode sHighTemp", 0), SettingValue(v, "SYS Smart Mode HighTemp", 100), false);
            }
            else
            {
                int speed = SettingValue(v, "SYS Manual Mode", 100);
                mb.setFanControl(fan, speed == 100 ? 0 : speed == 75 ? 1 : 2, 0);
            }
        }

        private void LoadS3SysFan1(Stream st) { LoadS3SysFan(st, (int)MB.MotherboardDevice.SYS_FAN1); }
        private void LoadS3SysFan2(Stream st) { LoadS3SysFan(st, (int)MB.MotherboardDevice.SYS_FAN2); }
        private void LoadS3SysFan3(Stream st) { LoadS3SysFan(st, (int)MB.MotherboardDevice.SYS_FAN3); }
        private void LoadS3SysFan4(Stream st) { LoadS3SysFan(st, (int)MB.MotherboardDevice.SYS_FAN4); }
        private void LoadS3SysFan5(Stream st) { LoadS3SysFan(st, (int)MB.MotherboardDevice.SYS_FAN5); }
        private void LoadS3SysFan6(Stream st) { LoadS3SysFan(st, (int)MB.MotherboardDevice.SYS_FAN6); }
        private void LoadS3SysFan7(Stream st) { LoadS3SysFan(st, (int)MB.MotherboardDevice.SYS_FAN7); }
        private void LoadS3SysFan8(Stream st) { LoadS3SysFan(st, (int)MB.MotherboardDevice.SYS_FAN8); }

        /// <summary>
        /// VOL.adv (written by the advanced voltage window, "&lt;voltage item&gt; = &lt;index&gt;") after a resume:
        /// each item is found among the board's voltage slots 6 to 26 by name and set.
        /// </summary>
        private void LoadS3Vol(Stream st)
        {
            Dictionary<string, string> v = ReadSettingLines(st);
            for (int i = 6; i <= 26; i++)
            {
                string name = mb.SystemInfor(i, 0);
                if (string.IsNullOrEmpty(name)) continue;
                int index = SettingValue(v, name, -1);
                if (index >= 0)
                    mb.setVol(i, index);
            }
            if (Ad_Voltage != null)
                Ad_Voltage.ResetVoltage();
        }

        /// <summary>Timing numbers of the board for the names the advanced DRAM window's S3 save writes (AdvancedDDR SaveS3Value).</summary>
        private static readonly Dictionary<string, int> S3TimingItem = new Dictionary<string, int>
        {
            { "TCL", 2 }, { "TRCD", 3 }, { "TRP", 6 }, { "TRAS", 7 }, { "TRFC", 8 }, { "TWR", 9 }, { "TWTR", 10 }, { "TWTR_L", 11 },
            { "TRRD", 12 }, { "TRRD_L", 13 }, { "TRTP", 14 }, { "TFAW", 15 }, { "tCWL", 17 }, { "tCKE", 18 }, { "tCCD", 21 },
            { "tCCD_L", 22 }, { "tCCD_WR", 23 }, { "tCCD_WR_L", 24 }, { "TRDRDDR", 49 }, { "TRDRDDD", 50 }, { "TRDRDDS", 51 },
            { "TRDRDDS_L", 52 }, { "TWRWRDR", 54 }, { "TWRWRDD", 55 }, { "TWRWRDS", 56 }, { "TWRWRDS_L", 57 }, { "TWRRDDR", 59 },
            { "TWRRDDD", 60 }, { "TWRRDDS", 61 }, { "TRDWRSR", 63 }, { "TRDWRDR", 64 }, { "TRDWRDD", 65 }, { "TRDWRDS", 66 }
        };

        /// <summary>
        /// S3Timing.adram after a resume: lines "&lt;timing&gt;&lt;channel&gt; = &lt;value&gt;" (as the advanced DRAM
        /// window's S3 save writes them) go back to the board, channel by channel.
        /// </summary>
        private void LoadS3DRAMTiming(Stream st)
        {
            Dictionary<string, string> v = ReadSettingLines(st);
            foreach (KeyValuePair<string, string> pair in v)
            {
                string key = pair.Key.TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9');
                int channel, timing;
                if (key.Length == pair.Key.Length || !int.TryParse(pair.Key.Substring(key.Length), out channel)) continue;
                if (S3TimingItem.TryGetValue(key, out timing))
                    mb.SetTimingValue(timing, pair.Value, channel);
            }
        }
    }
}
