// Set_Record: the names its UIBtn_MouseDown piece uses for bPressStatus indexes (the RecordItem
// values: live items 1..28, the Play/Stop states 29..34), chart line positions (the order the
// constructor adds the live lines: voltages, fans, water flow, temperatures), SetUIBtnStatus button
// codes (close 0, button 1, tick 2, play 3, pause 4, stop 5, record 6, clear 7, home 8, left 9,
// right 10) and the board's sensor numbers (SystemInfor index) of each fan and temperature.
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using CommandCenter.MB;

namespace CommandCenter.Setting
{
    public partial class Set_Record : Window
    {
        private enum Voltage { Voltage_3v = RecordItem._3V, Voltage_5v = RecordItem._5V, Voltage_12v = RecordItem._12V, Voltage_Vcore = RecordItem.Vcore }
        private enum Voltage_Page { Voltage_3v = RecordItem._3V, Voltage_5v = RecordItem._5V, Voltage_12v = RecordItem._12V, Voltage_Vcore = RecordItem.Vcore }
        private enum VBtn { Apply = 3, VBtn_3v3V = RecordItem._3V, VBtn_5V = RecordItem._5V, VBtn_12V = RecordItem._12V, VBtn_1V = RecordItem.Vcore }

        private enum FanSpeed
        {
            FanSpeed_CpuFan = RecordItem.CPUFan, FanSpeed_CpuFan2 = RecordItem.CPUFan2,
            FanSpeed_System1Fan = RecordItem.SysFan1, FanSpeed_System2Fan = RecordItem.SysFan2, FanSpeed_System3Fan = RecordItem.SysFan3, FanSpeed_System4Fan = RecordItem.SysFan4,
            FanSpeed_System5Fan = RecordItem.SysFan5, FanSpeed_System6Fan = RecordItem.SysFan6, FanSpeed_System7Fan = RecordItem.SysFan7, FanSpeed_System8Fan = RecordItem.SysFan8
        }
        private enum Fan_Page
        {
            Fan_Cpu = RecordItem.CPUFan, Fan_Cpu2 = RecordItem.CPUFan2,
            Fan_System1 = RecordItem.SysFan1, Fan_System2 = RecordItem.SysFan2, Fan_System3 = RecordItem.SysFan3, Fan_System4 = RecordItem.SysFan4,
            Fan_System5 = RecordItem.SysFan5, Fan_System6 = RecordItem.SysFan6, Fan_System7 = RecordItem.SysFan7, Fan_System8 = RecordItem.SysFan8
        }
        private enum FanSpeedBtn
        {
            FanSpeedBtn_Apply = 3,
            FanSpeedBtn_CPUFanSpeed = RecordItem.CPUFan, FanSpeedBtn_CPUFanSpeed2 = RecordItem.CPUFan2,
            FanSpeedBtn_System1FanSpeed = RecordItem.SysFan1, FanSpeedBtn_System2FanSpeed = RecordItem.SysFan2, FanSpeedBtn_System3FanSpeed = RecordItem.SysFan3,
            FanSpeedBtn_System4FanSpeed = RecordItem.SysFan4, FanSpeedBtn_System5FanSpeed = RecordItem.SysFan5, FanSpeedBtn_System6FanSpeed = RecordItem.SysFan6,
            FanSpeedBtn_System7FanSpeed = RecordItem.SysFan7, FanSpeedBtn_System8FanSpeed = RecordItem.SysFan8, FanSpeedBtn_WaterFlow = RecordItem.WFlowFan
        }

        private enum Temp_Page
        {
            Temp_Cpu1 = RecordItem.CPUTemp, Temp_Cpu2 = RecordItem.CPUTemp2, Temp_System1 = RecordItem.SYSTemp, Temp_NB = RecordItem.NBTemp,
            Temp_System2 = RecordItem.SYSTemp2, Temp_System3 = RecordItem.SYSTemp3, Temp_System4 = RecordItem.SYSTemp4, Temp_System5 = RecordItem.SYSTemp5,
            Temp_System6 = RecordItem.SYSTemp6, Temp_System7 = RecordItem.SYSTemp7, Temp_System8 = RecordItem.SYSTemp8, Temp_System9 = RecordItem.SYSTemp9,
            Temp_System10 = RecordItem.SYSTemp10
        }
        private enum TempBtn
        {
            Apply = 3,
            TempBtn_CPUTemp = RecordItem.CPUTemp, TempBtn_CPUTemp2 = RecordItem.CPUTemp2, TempBtn_SYSTemp = RecordItem.SYSTemp, TempBtn_NBTemp = RecordItem.NBTemp,
            TempBtn_SYSTemp2 = RecordItem.SYSTemp2, TempBtn_SYSTemp3 = RecordItem.SYSTemp3, TempBtn_SYSTemp4 = RecordItem.SYSTemp4, TempBtn_SYSTemp5 = RecordItem.SYSTemp5,
            TempBtn_SYSTemp6 = RecordItem.SYSTemp6, TempBtn_SYSTemp7 = RecordItem.SYSTemp7, TempBtn_SYSTemp8 = RecordItem.SYSTemp8, TempBtn_SYSTemp9 = RecordItem.SYSTemp9,
            TempBtn_SYSTemp10 = RecordItem.SYSTemp10
        }

        /// <summary>The live temperature items (this name hides the Temperature control inside Set_Record).</summary>
        private enum Temperature
        {
            TEMP_CPU1 = RecordItem.CPUTemp, TEMP_CPU2 = RecordItem.CPUTemp2, TEMP_SYSTEM1 = RecordItem.SYSTemp, TEMP_NB = RecordItem.NBTemp,
            TEMP_SYSTEM2 = RecordItem.SYSTemp2, TEMP_SYSTEM3 = RecordItem.SYSTemp3, TEMP_SYSTEM4 = RecordItem.SYSTemp4, TEMP_SYSTEM5 = RecordItem.SYSTemp5,
            TEMP_SYSTEM6 = RecordItem.SYSTemp6, TEMP_SYSTEM7 = RecordItem.SYSTemp7, TEMP_SYSTEM8 = RecordItem.SYSTemp8, TEMP_SYSTEM9 = RecordItem.SYSTemp9,
            TEMP_SYSTEM10 = RecordItem.SYSTemp10
        }

        private enum VPlayBtn { VoltagePlay = RecordItem.Page_Voltage_Play, VoltageStop = 5 }
        private enum FanSpeedPlayBtn { FanSpeedPlay = RecordItem.Page_FanSpeed_Play }
        private enum TempPlayBtn { TempPlay = RecordItem.Page_Temperature_Play }
        private enum RecordButton { Close = 0, Record = 6, Delete = 7, Page = 9, Right = 10 }
        private enum SetUIBtn { UIBtn_ShowVoltageLine = 2 }
        private enum VBtnStatus { VClosed = 0 }
        /// <summary>Picture state after a click: the mouse is still over the button.</summary>
        private enum Mouse_Action { MOUSE_UP = 1 }

        /// <summary>Positions of the live lines among the chart's LineGraphs.</summary>
        private enum OnmiLine
        {
            Voltage_3v, Voltage_5v, Voltage_12v, Voltage_Vcore,
            FanSpeed_CpuFan, FanSpeed_CpuFan2, FanSpeed_System1Fan, FanSpeed_System2Fan, FanSpeed_System3Fan, FanSpeed_System4Fan,
            FanSpeed_System5Fan, FanSpeed_System6Fan, FanSpeed_System7Fan, FanSpeed_System8Fan, FanSpeed_WaterFlow,
            Temperature_CPU1, Temperature_CPU2, Temperature_System1, Temperature_NB, Temperature_System2, Temperature_System3,
            Temperature_System4, Temperature_System5, Temperature_System6, Temperature_System7, Temperature_System8,
            Temperature_System9, Temperature_System10
        }

        /// <summary>SystemInfor index of each sensor (empty name: the board has no such sensor).</summary>
        private enum MOTHERBOARD
        {
            CasefanTACHO1 = Mainboard.SYSTEMINFOR.CPUFan, CasefanTACHO2 = Mainboard.SYSTEMINFOR.CPUFan2,
            CasefanTACHO3 = Mainboard.SYSTEMINFOR.SysFan1, CasefanTACHO4 = Mainboard.SYSTEMINFOR.SysFan2, CasefanTACHO5 = Mainboard.SYSTEMINFOR.SysFan3,
            CasefanTACHO6 = Mainboard.SYSTEMINFOR.SysFan4, CasefanTACHO7 = Mainboard.SYSTEMINFOR.SysFan5, CasefanTACHO8 = Mainboard.SYSTEMINFOR.SysFan6,
            CasefanTACHO9 = Mainboard.SYSTEMINFOR.SysFan7, CasefanTACHO10 = Mainboard.SYSTEMINFOR.SysFan8,
            CpuTemperature1 = Mainboard.SYSTEMINFOR.CPUTemp, CpuTemperature2 = Mainboard.SYSTEMINFOR.CPUTemp2, NBTemperature1 = Mainboard.SYSTEMINFOR.NBTemp,
            CaseTemperature1 = Mainboard.SYSTEMINFOR.SYSTemp, CaseTemperature2 = Mainboard.SYSTEMINFOR.SYSTemp2, CaseTemperature3 = Mainboard.SYSTEMINFOR.SYSTemp3,
            CaseTemperature4 = Mainboard.SYSTEMINFOR.SYSTemp4, CaseTemperature5 = Mainboard.SYSTEMINFOR.SYSTemp5, CaseTemperature6 = Mainboard.SYSTEMINFOR.SYSTemp6,
            CaseTemperature7 = Mainboard.SYSTEMINFOR.SYSTemp7, CaseTemperature8 = Mainboard.SYSTEMINFOR.SYSTemp8, CaseTemperature9 = Mainboard.SYSTEMINFOR.SYSTemp9,
            CaseTemperature10 = Mainboard.SYSTEMINFOR.SYSTemp10
        }

        /// <summary>Window handle source for dragging the borderless window (SendMessage WM_NCLBUTTONDOWN).</summary>
        private HwndSource hwndSource;
        private Blue.Windows.StickyWindow _stickyWindow;

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);
        [DllImport("user32.dll")]
        private static extern bool ReleaseCapture();
    }
}
