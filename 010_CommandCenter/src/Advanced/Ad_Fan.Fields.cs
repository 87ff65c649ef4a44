// Ad_Fan: the names its pieces use and none declares: the fan numbers (the board's SYSTEMINFOR
// numbers, 61..68 for system fans 1..8), the fan level codes, the button numbers of SetUIBtnStatus,
// the chart lines of each fan, the skin values, and SetSmartmode (the Smart Mode button; the
// Manual Mode branch of UIBtn_MouseUp is its counterpart).
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using CommandCenter.MB;
using Microsoft.Research.DynamicDataDisplay;

namespace CommandCenter.Advanced
{
    public partial class Ad_Fan : Window
    {
        private enum BASIC_INFORMATION
        {
            System_Fan1 = Mainboard.SYSTEMINFOR.SysFan1, System_Fan2 = Mainboard.SYSTEMINFOR.SysFan2,
            System_Fan3 = Mainboard.SYSTEMINFOR.SysFan3, System_Fan4 = Mainboard.SYSTEMINFOR.SysFan4,
            System_Fan5 = Mainboard.SYSTEMINFOR.SysFan5, System_Fan6 = Mainboard.SYSTEMINFOR.SysFan6,
            System_Fan7 = Mainboard.SYSTEMINFOR.SysFan7, System_Fan8 = Mainboard.SYSTEMINFOR.SysFan8,
            // SystemInfor(fan, 0) is the fan's name (empty when the board has no such fan)
            System_Fan1_Name = System_Fan1, System_Fan2_Name = System_Fan2, System_Fan3_Name = System_Fan3, System_Fan4_Name = System_Fan4,
            System_Fan5_Name = System_Fan5, System_Fan6_Name = System_Fan6, System_Fan7_Name = System_Fan7, System_Fan8_Name = System_Fan8
        }

        private enum Page_Fan
        {
            SystemFan1 = Mainboard.SYSTEMINFOR.SysFan1, SystemFan2 = Mainboard.SYSTEMINFOR.SysFan2,
            SystemFan3 = Mainboard.SYSTEMINFOR.SysFan3, SystemFan4 = Mainboard.SYSTEMINFOR.SysFan4,
            SystemFan5 = Mainboard.SYSTEMINFOR.SysFan5, SystemFan6 = Mainboard.SYSTEMINFOR.SysFan6,
            SystemFan7 = Mainboard.SYSTEMINFOR.SysFan7, SystemFan8 = Mainboard.SYSTEMINFOR.SysFan8
        }

        /// <summary>Manual level codes of getFanControl/setFanControl (0 = 100 %, 1 = 75 %, 2 = 50 %).</summary>
        private enum FanControlSpeed { Full, Mid, Low }
        private enum SystemFanSpeed { Mode1_100, Mode2_75, Mode3_50 }
        private enum SystemDefaultFanMode { Mode1_100, Mode2_75, Mode3_50 }
        /// <summary>"SYS Mode" of the SysFanNValue.fan files.</summary>
        private enum FanMode { Manual_Mode, Smart_Mode }
        /// <summary>SystemInfor(fan, n): n = 0 gives the fan's name ("OPT fan 1" for an optional fan header).</summary>
        private enum FanCheck { Is_OPT = 0 }
        /// <summary>Button kinds of SetUIBtnStatus.</summary>
        private enum BtnIndex { Close = 0, Button = 1, Smart = 2, Manual = 3, Apply = 4, AutoFan = 6 }
        /// <summary>Apply button states: blue (can be pressed) or grey (nothing to apply).</summary>
        private enum BtnColor { Blue = 0, Gray = 3 }

        private const int WM_POWERBROADCAST = 0x0218;

        private LineAndMarker<MarkerPointsGraph> chart1, chart2, chart3, chart4, chart5, chart6, chart7, chart8;
        private string sPath;
        private string sApplyButton = MOTHERBOARD_VARIABLE.ApplyButton;
        private SolidColorBrush label_title_color;
        private CommandCenter.Class.Class_INI read_INI;
        private Blue.Windows.StickyWindow _stickyWindow;

        [DllImport("user32.dll")]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
        [DllImport("user32.dll")]
        private static extern IntPtr SetActiveWindow(IntPtr hWnd);
        [DllImport("user32.dll")]
        private static extern bool BringWindowToTop(IntPtr hWnd);


        /// <summary>The storage lock button: the fan on view no longer follows a disk's temperature.</summary>
        private void Btn_Storage_Lock_Click(object sender, RoutedEventArgs e)
        {
            bClickLock = true;
            UpdateStorageLock();
            bClickLock = false;
            main.SetAd_SensorToStorage();
        }

        private void window1Loaded(object sender, RoutedEventArgs e)
        {
            _stickyWindow = new Blue.Windows.StickyWindow(this);
        }

        private static bool FanFile(int fan)
        {
            return File.Exists(MOTHERBOARD_VARIABLE.strWindir + string.Format(@"PELRAVEL\Command Center\SysFan{0}Value.fan", fan));
        }

        /// <summary>Smart Mode button: the page's fan gets its saved smart curve back, the curve view shows and the mode is saved.</summary>
        private void SetSmartmode()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            switch (CurrentPage)
            {
                case 61: if (!bsmart1page && FanFile(1)) Load1FanValue(true); bsmart1page = true; SaveFan1Value(); break;
                case 62: if (!bsmart2page && FanFile(2)) Load2FanValue(true); bsmart2page = true; SaveFan2Value(); break;
                case 63: if (!bsmart3page && FanFile(3)) Load3FanValue(true); bsmart3page = true; SaveFan3Value(); break;
                case 64: if (!bsmart4page && FanFile(4)) Load4FanValue(true); bsmart4page = true; SaveFan4Value(); break;
                case 65: if (!bsmart5page && FanFile(5)) Load5FanValue(true); bsmart5page = true; SaveFan5Value(); break;
                case 66: if (!bsmart6page && FanFile(6)) Load6FanValue(true); bsmart6page = true; SaveFan6Value(); break;
                case 67: if (!bsmart7page && FanFile(7)) Load7FanValue(true); bsmart7page = true; SaveFan7Value(); break;
                case 68: if (!bsmart8page && FanFile(8)) Load8FanValue(true); bsmart8page = true; SaveFan8Value(); break;
            }
            bPressStatus = false;
            ChangeFanModeVisible(false);
            Mouse.OverrideCursor = null;
        }
    }
}
