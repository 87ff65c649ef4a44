/*
 * Builds the CPU fan page in one pass: a title, Smart/Manual mode tabs, round side buttons, a
 * smart-mode chart, and a manual-mode dial, all placed by absolute Canvas coordinates. Readings
 * and stored settings come from the mb object. They are clamped into the chart's ranges and then
 * copied into page fields such as FanLowTempValue and FanSpeedValue. Every element for a second
 * CPU fan is built only when the text from mb.SystemInfor(54, 0) contains "CPU Fan 2"; each such
 * check calls SystemInfor again. The method ends by calling SelectCPUFanMode, after both mode
 * sub-canvases and their controls exist.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.ServiceProcess;
using System.Drawing.Imaging;
using System.Xml.Linq;


using System.Threading;
using System.Timers;
using Timer = System.Timers.Timer;
using System.Windows.Interop;

using System.Windows.Media.Effects;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using System.Data.SQLite;
using GifImageLib;



namespace CommandCenter
{
    public partial class MainWindow : Window
    {
        #region Fan
        /// <summary>
        /// Adds children to canvas_CPUFan and its sub-canvases without clearing them first. The
        /// window-level MouseLeftButtonUp handlers subscribed below are added again on each call,
        /// so the method is meant to run once per page.
        /// </summary>
        private void BuildPage_CPUFan()
        {
            #region //parameter initialize
            // The page is a fixed 468 by 398 canvas. Every coordinate passed to Canvas.SetLeft and
            // SetTop below is an offset inside this area or inside one of its sub-canvases.
            canvas_CPUFan.Width = 468;
            canvas_CPUFan.Height = 398;

            Label label = new Label();
            // FindResource throws if the "Label_Mainpage_Title" key is not in the application
            // resources. The "as Style" cast yields null if the key holds some other type.
            label.Style = Application.Current.FindResource("Label_Mainpage_Title") as Style;
            label.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            label.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;

            label.Content = "CPU fan";
            label.Foreground = new SolidColorBrush(MOTHERBOARD_VARIABLE.Label_title_color);

            System.Windows.Controls.Canvas.SetLeft(label, 0);
            System.Windows.Controls.Canvas.SetTop(label, 0);
            canvas_CPUFan.Children.Add(label);

            // The pack URI is built by plain string concatenation, so
            // MOTHERBOARD_VARIABLE.Image_Path has to fit between "application:,,," and the
            // relative file name. Otherwise the Uri constructor throws before the page finishes
            // building.
            Image_CPUFan_bg.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "CPUFan\\Fan page_bg.png"));
            RenderOptions.SetBitmapScalingMode(Image_CPUFan_bg, BitmapScalingMode.LowQuality); //不消除鋸齒
            Image_CPUFan_bg.Width = 465;
            Image_CPUFan_bg.Height = 349;
            System.Windows.Controls.Canvas.SetLeft(Image_CPUFan_bg, 0);
            System.Windows.Controls.Canvas.SetTop(Image_CPUFan_bg, 48);
            canvas_CPUFan.Children.Add(Image_CPUFan_bg);

            // The Smart mode tab starts with its "down" picture and the Manual tab with its
            // "default" picture. The manual-mode branch near the end may change these states
            // through SetUIBtnStatus.
            Image_CPUFan_SmartMode.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "CPUFan\\SmartMode_down.png"));
            RenderOptions.SetBitmapScalingMode(Image_CPUFan_SmartMode, BitmapScalingMode.LowQuality); //不消除鋸齒
            Image_CPUFan_SmartMode.Width = 231;
            Image_CPUFan_SmartMode.Height = 31;
            // The tab image and the text label laid over it carry the same Tag string,
            // "SmartMode". Only the label gets mouse handlers, so clicks on the text reach the
            // handlers and the image underneath has none of its own.
            Image_CPUFan_SmartMode.Tag = "SmartMode";
            System.Windows.Controls.Canvas.SetLeft(Image_CPUFan_SmartMode, 2);

            System.Windows.Controls.Canvas.SetTop(Image_CPUFan_SmartMode, 50);

            canvas_CPUFan.Children.Add(Image_CPUFan_SmartMode);

            Image_CPUFan_SmartMode_Label.Tag = "SmartMode";
            Image_CPUFan_SmartMode_Label.Width = 160;
            Image_CPUFan_SmartMode_Label.Height = 31;
            Image_CPUFan_SmartMode_Label.FontSize = 14;
            Image_CPUFan_SmartMode_Label.FontWeight = FontWeights.Bold;
            Image_CPUFan_SmartMode_Label.FontFamily = new FontFamily("Calibri");
            Image_CPUFan_SmartMode_Label.VerticalContentAlignment = System.Windows.VerticalAlignment.Bottom;
            Image_CPUFan_SmartMode_Label.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;

            Image_CPUFan_SmartMode_Label.Content = "Smart mode";
            Image_CPUFan_SmartMode_Label.Foreground = Brushes.White;

            System.Windows.Controls.Canvas.SetLeft(Image_CPUFan_SmartMode_Label, 70);

            System.Windows.Controls.Canvas.SetTop(Image_CPUFan_SmartMode_Label, 50);
            canvas_CPUFan.Children.Add(Image_CPUFan_SmartMode_Label);
            // The UIBtnLabel_* handlers are shared by both tab labels; the sender's Tag is the
            // only thing set here that tells them apart.
            Image_CPUFan_SmartMode_Label.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtnLabel_MouseUp);
            Image_CPUFan_SmartMode_Label.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtnLabel_MouseDown);
            Image_CPUFan_SmartMode_Label.MouseLeave += new MouseEventHandler(UIBtnLabel_MouseLeave);
            Image_CPUFan_SmartMode_Label.MouseEnter += new MouseEventHandler(UIBtnLabel_MouseEnter);

            Image_CPUFan_ManualMode.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "CPUFan\\ManualMode_default.png"));
            RenderOptions.SetBitmapScalingMode(Image_CPUFan_ManualMode, BitmapScalingMode.LowQuality); //不消除鋸齒
            Image_CPUFan_ManualMode.Width = 231;
            Image_CPUFan_ManualMode.Height = 31;
            Image_CPUFan_ManualMode.Tag = "ManualMode";
            System.Windows.Controls.Canvas.SetLeft(Image_CPUFan_ManualMode, 233);
            System.Windows.Controls.Canvas.SetTop(Image_CPUFan_ManualMode, 50);
            canvas_CPUFan.Children.Add(Image_CPUFan_ManualMode);

            Image_CPUFan_ManualMode_Label.Tag = "ManualMode";
            Image_CPUFan_ManualMode_Label.Width = 160;
            Image_CPUFan_ManualMode_Label.Height = 31;
            Image_CPUFan_ManualMode_Label.FontSize = 14;
            Image_CPUFan_ManualMode_Label.FontWeight = FontWeights.Bold;
            Image_CPUFan_ManualMode_Label.FontFamily = new FontFamily("Calibri");
            Image_CPUFan_ManualMode_Label.VerticalContentAlignment = System.Windows.VerticalAlignment.Bottom;
            Image_CPUFan_ManualMode_Label.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;

            Image_CPUFan_ManualMode_Label.Content = "Manual mode";
            Image_CPUFan_ManualMode_Label.Foreground = Brushes.White;
            System.Windows.Controls.Canvas.SetLeft(Image_CPUFan_ManualMode_Label, 260);
            System.Windows.Controls.Canvas.SetTop(Image_CPUFan_ManualMode_Label, 50);
            canvas_CPUFan.Children.Add(Image_CPUFan_ManualMode_Label);
            Image_CPUFan_ManualMode_Label.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtnLabel_MouseUp);
            Image_CPUFan_ManualMode_Label.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtnLabel_MouseDown);
            Image_CPUFan_ManualMode_Label.MouseLeave += new MouseEventHandler(UIBtnLabel_MouseLeave);
            Image_CPUFan_ManualMode_Label.MouseEnter += new MouseEventHandler(UIBtnLabel_MouseEnter);

            Btn_SystemDialog.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "CPUFan\\systemfan_default.png"));
            RenderOptions.SetBitmapScalingMode(Btn_SystemDialog, BitmapScalingMode.LowQuality); //不消除鋸齒
            Btn_SystemDialog.Width = 46;
            Btn_SystemDialog.Height = 46;
            Btn_SystemDialog.Tag = "OpenSystemDialog";

            // A Z-index of 10 draws this button above the page background image, which was added
            // earlier with the default Z-index of 0 and covers the same area.
            Panel.SetZIndex(Btn_SystemDialog, 10);
            System.Windows.Controls.Canvas.SetLeft(Btn_SystemDialog, 406);
            System.Windows.Controls.Canvas.SetTop(Btn_SystemDialog, 105);
            canvas_CPUFan.Children.Add(Btn_SystemDialog);
            // The same four UIBtn_* handlers serve Btn_SystemDialog, Btn_AutoFan, Btn_CpuFan1 and
            // Btn_CpuFan2, and each button has its own Tag string.
            Btn_SystemDialog.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
            Btn_SystemDialog.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
            Btn_SystemDialog.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            Btn_SystemDialog.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);

            // The numbered WriteLog markers (step1 to step8) split this long method into
            // checkpoints, so the last marker in the log shows which section was running when the
            // method stopped.
            Class_LogMessage.WriteLog("CPUFan-step1");
            Label BoxValue_SystemFan = new Label();
            BoxValue_SystemFan.Width = 75;
            BoxValue_SystemFan.Height = 25;

            BoxValue_SystemFan.Content = "System fan";
            BoxValue_SystemFan.FontSize = 12;
            BoxValue_SystemFan.Foreground = Brushes.Gray;

            System.Windows.Controls.Canvas.SetLeft(BoxValue_SystemFan, 389);
            System.Windows.Controls.Canvas.SetTop(BoxValue_SystemFan, 143);
            canvas_CPUFan.Children.Add(BoxValue_SystemFan);

            Btn_AutoFan.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "CPUFan\\autofan_default.png"));
            RenderOptions.SetBitmapScalingMode(Btn_AutoFan, BitmapScalingMode.LowQuality); //不消除鋸齒
            Btn_AutoFan.Width = 46;
            Btn_AutoFan.Height = 46;
            Btn_AutoFan.Tag = "AutoFan";

            Panel.SetZIndex(Btn_AutoFan, 10);
            System.Windows.Controls.Canvas.SetLeft(Btn_AutoFan, 406);
            System.Windows.Controls.Canvas.SetTop(Btn_AutoFan, 170);
            canvas_CPUFan.Children.Add(Btn_AutoFan);
            Btn_AutoFan.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
            Btn_AutoFan.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
            Btn_AutoFan.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            Btn_AutoFan.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);

            Label BoxValue_AutoFan = new Label();
            BoxValue_AutoFan.Width = 70;
            BoxValue_AutoFan.Height = 25;
            BoxValue_AutoFan.Content = "Fan tune";
            BoxValue_AutoFan.FontSize = 12;
            BoxValue_AutoFan.Foreground = Brushes.Gray;

            System.Windows.Controls.Canvas.SetLeft(BoxValue_AutoFan, 396);
            System.Windows.Controls.Canvas.SetTop(BoxValue_AutoFan, 208);
            canvas_CPUFan.Children.Add(BoxValue_AutoFan);

            // Btn_CpuFan1 starts with the "down" picture and Btn_CpuFan2 with the "default"
            // picture, so the first fan's button is drawn selected when the page opens.
            Btn_CpuFan1.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "CPUFan\\systemfan_down.png"));
            RenderOptions.SetBitmapScalingMode(Btn_CpuFan1, BitmapScalingMode.LowQuality); //不消除鋸齒
            Btn_CpuFan1.Width = 46;
            Btn_CpuFan1.Height = 46;
            Btn_CpuFan1.Tag = "CpuFan1";

            Panel.SetZIndex(Btn_CpuFan1, 10);
            System.Windows.Controls.Canvas.SetLeft(Btn_CpuFan1, 13);
            System.Windows.Controls.Canvas.SetTop(Btn_CpuFan1, 190);
            canvas_CPUFan.Children.Add(Btn_CpuFan1);
            Btn_CpuFan1.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
            Btn_CpuFan1.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
            Btn_CpuFan1.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            Btn_CpuFan1.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
            // Hidden, unlike Collapsed, keeps the element in the tree with its size. On a Canvas
            // this only affects drawing and hit testing, because positions are absolute anyway.
            Btn_CpuFan1.Visibility = (mb.SystemInfor(54, 0).IndexOf("CPU Fan 2") != -1) ? Visibility.Visible : Visibility.Hidden;

            Label label_Blue_Item_CPUFan1 = new Label();
            label_Blue_Item_CPUFan1.Width = 70;
            label_Blue_Item_CPUFan1.Height = 25;
            label_Blue_Item_CPUFan1.Content = "CPU fan 1";
            label_Blue_Item_CPUFan1.FontSize = 12;
            label_Blue_Item_CPUFan1.Foreground = Brushes.Gray;

            System.Windows.Controls.Canvas.SetLeft(label_Blue_Item_CPUFan1, 3);
            System.Windows.Controls.Canvas.SetTop(label_Blue_Item_CPUFan1, 228);
            canvas_CPUFan.Children.Add(label_Blue_Item_CPUFan1);
            label_Blue_Item_CPUFan1.Visibility = (mb.SystemInfor(54, 0).IndexOf("CPU Fan 2") != -1) ? Visibility.Visible : Visibility.Hidden;

            Btn_CpuFan2.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "CPUFan\\systemfan_default.png"));
            RenderOptions.SetBitmapScalingMode(Btn_CpuFan2, BitmapScalingMode.LowQuality); //不消除鋸齒
            Btn_CpuFan2.Width = 46;
            Btn_CpuFan2.Height = 46;
            Btn_CpuFan2.Tag = "CpuFan2";

            Panel.SetZIndex(Btn_CpuFan2, 10);
            System.Windows.Controls.Canvas.SetLeft(Btn_CpuFan2, 13);
            System.Windows.Controls.Canvas.SetTop(Btn_CpuFan2, 255);
            canvas_CPUFan.Children.Add(Btn_CpuFan2);
            Btn_CpuFan2.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
            Btn_CpuFan2.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
            Btn_CpuFan2.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            Btn_CpuFan2.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
            Btn_CpuFan2.Visibility = (mb.SystemInfor(54, 0).IndexOf("CPU Fan 2") != -1) ? Visibility.Visible : Visibility.Hidden;

            Label label_Blue_Item_CPUFan2 = new Label();
            label_Blue_Item_CPUFan2.Width = 70;
            label_Blue_Item_CPUFan2.Height = 25;
            label_Blue_Item_CPUFan2.Content = "CPU fan 2";
            label_Blue_Item_CPUFan2.FontSize = 12;
            label_Blue_Item_CPUFan2.Foreground = Brushes.Gray;

            System.Windows.Controls.Canvas.SetLeft(label_Blue_Item_CPUFan2, 3);
            System.Windows.Controls.Canvas.SetTop(label_Blue_Item_CPUFan2, 293);
            canvas_CPUFan.Children.Add(label_Blue_Item_CPUFan2);
            label_Blue_Item_CPUFan2.Visibility = (mb.SystemInfor(54, 0).IndexOf("CPU Fan 2") != -1) ? Visibility.Visible : Visibility.Hidden;

            #endregion
            // The smart-mode sub-canvas sits just below the tabs at top 79. The manual-mode
            // sub-canvas built later uses exactly the same rectangle, so the two overlap.
            canvas_CPUFan_SmartFan.Width = 468;
            canvas_CPUFan_SmartFan.Height = 319;

            System.Windows.Controls.Canvas.SetLeft(canvas_CPUFan_SmartFan, 0);
            System.Windows.Controls.Canvas.SetTop(canvas_CPUFan_SmartFan, 79);
            canvas_CPUFan.Children.Add(canvas_CPUFan_SmartFan);
            // The same mouse handlers are attached to the manual-mode sub-canvas later, so the two
            // modes share one set of canvas mouse logic.
            canvas_CPUFan_SmartFan.MouseMove += new MouseEventHandler(canvas_MouseMove);
            canvas_CPUFan_SmartFan.MouseEnter += new MouseEventHandler(canvas_MouseEnter);
            canvas_CPUFan_SmartFan.MouseLeftButtonUp += new MouseButtonEventHandler(Canvas_MouseUp);
            canvas_CPUFan_SmartFan.MouseLeftButtonDown += new MouseButtonEventHandler(Canvas_MouseDown);
            canvas_CPUFan_SmartFan.MouseLeave += new MouseEventHandler(Canvas_MouseLeave);
            canvas_CPUFan_SmartFan.MouseWheel += new MouseWheelEventHandler(Canvas_MouseWheel);



            Class_LogMessage.WriteLog("CPUFan-step2");

            int SmartModeMin = 0;
            int SmartModeMax = 0;
            int SmartModeLow = 0;
            int SmartModeHigh = 0;

            int SmartModeMin2 = 0;
            int SmartModeMax2 = 0;
            int SmartModeLow2 = 0;
            int SmartModeHigh2 = 0;

            if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points)
                mb.getDefaultFanTempControl2(53, ref SmartModeMin, ref SmartModeMin2, ref SmartModeMax2, ref SmartModeMax, ref SmartModeLow, ref SmartModeLow2, ref SmartModeHigh2, ref SmartModeHigh, false);
            else
                mb.getDefaultFanTempControl(53, ref SmartModeMin, ref SmartModeMax, ref SmartModeLow, ref SmartModeHigh, false);

            Image_SmartMode_Percentage_Tip.SetMotherboard();
            System.Windows.Controls.Canvas.SetLeft(Image_SmartMode_Percentage_Tip, 20);
            System.Windows.Controls.Canvas.SetTop(Image_SmartMode_Percentage_Tip, 22);
            canvas_CPUFan_SmartFan.Children.Add(Image_SmartMode_Percentage_Tip);
            // These fixed tooltip ranges match the clamping applied further down: speeds to 20
            // through 100 and temperatures to 40 through 80.
            Image_SmartMode_Percentage_Tip.ToolTip = "Speed Range : 20% ~ 100%";
            Image_SmartMode_Degree_Tip.SetMotherboard();
            System.Windows.Controls.Canvas.SetLeft(Image_SmartMode_Degree_Tip, 425);
            System.Windows.Controls.Canvas.SetTop(Image_SmartMode_Degree_Tip, 217);
            canvas_CPUFan_SmartFan.Children.Add(Image_SmartMode_Degree_Tip);
            Image_SmartMode_Degree_Tip.ToolTip = "Temperature Range : 40" + (Char)176 + "C~ 80" + (Char)176 + "C";

            // Character 176 is the degree sign, so the label reads °C.
            Char CelsiusDegree = (Char)176;
            Label label_Temp_Degree = new Label();
            label_Temp_Degree.FontSize = 12;
            label_Temp_Degree.FontWeight = FontWeights.Bold;
            label_Temp_Degree.FontFamily = new FontFamily("Calibri");
            label_Temp_Degree.Content = CelsiusDegree + "C";
            label_Temp_Degree.Foreground = new SolidColorBrush(Color.FromArgb(255, (byte)158, (byte)158, (byte)158));
            System.Windows.Controls.Canvas.SetLeft(label_Temp_Degree, 390);
            System.Windows.Controls.Canvas.SetTop(label_Temp_Degree, 215);
            canvas_CPUFan_SmartFan.Children.Add(label_Temp_Degree);

            Label genericLabelUnit3 = new Label();
            genericLabelUnit3.FontSize = 12;
            genericLabelUnit3.FontWeight = FontWeights.Bold;
            genericLabelUnit3.FontFamily = new FontFamily("Calibri");
            genericLabelUnit3.Content = "%";
            genericLabelUnit3.Foreground = new SolidColorBrush(Color.FromArgb(255, (byte)158, (byte)158, (byte)158));
            System.Windows.Controls.Canvas.SetLeft(genericLabelUnit3, 45);
            System.Windows.Controls.Canvas.SetTop(genericLabelUnit3, 20);
            canvas_CPUFan_SmartFan.Children.Add(genericLabelUnit3);

            // Unlike most images on this page, which are fields configured in place,
            // Image_SmartFan_bg gets a new Image instance on each call.
            Image_SmartFan_bg = new System.Windows.Controls.Image();
            Image_SmartFan_bg.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "CPUFan\\Smart\\monitor.png"));
            RenderOptions.SetBitmapScalingMode(Image_SmartFan_bg, BitmapScalingMode.LowQuality); //不消除鋸齒
            Image_SmartFan_bg.Width = 319;
            Image_SmartFan_bg.Height = 209;
            System.Windows.Controls.Canvas.SetLeft(Image_SmartFan_bg, 70);
            System.Windows.Controls.Canvas.SetTop(Image_SmartFan_bg, 23);
            canvas_CPUFan_SmartFan.Children.Add(Image_SmartFan_bg);

            smart_chart.BorderBrush = System.Windows.Media.Brushes.Transparent;
            // With input disabled, both main axes set to null and mouse navigation removed, the
            // chart only draws. It cannot be panned, zoomed or right-clicked, and it shows no axis
            // numbers.
            smart_chart.IsEnabled = false;
            smart_chart.Width = 295;
            smart_chart.Height = 200;
            smart_chart.Background = System.Windows.Media.Brushes.Transparent;
            smart_chart.MainHorizontalAxis = null;
            smart_chart.MainVerticalAxis = null;//for hidden axis numbers

            // The mouse navigation child and the default context menu are removed from the chart,
            // so mouse events are left to the canvas handlers and the fan control placed over the
            // chart.
            smart_chart.Children.Remove(smart_chart.MouseNavigation);
            smart_chart.DefaultContextMenu.Remove();

            Class_LogMessage.WriteLog("CPUFan-step3");

            int iTemp = 0;
            // The fan reading only decides whether the point's height comes from getFanControl or
            // falls back to 0.1. A reading of 0 or below gives 0.1.
            int iSpeed = mb.getCPUFan(false);
            mb.getFanControl(53, ref iTemp);
            int sensor = mb.getTemp(121, true);
            // The horizontal value is sensor * 0.016 - 0.44, plus (40 - sensor) * 0.0075 when the
            // reading is below 40. For example, 40 gives 0.2, 80 gives 0.84, and 30 gives 0.04 +
            // 0.075 = 0.115. The height is the getFanControl value divided by 100, so 60 gives
            // 0.6.
            cpufan_CurrentPoint.Add(new Point(Convert.ToDouble(sensor * 0.016 - 0.44 + (sensor < 40 ? (40 - sensor) * 0.0075 : 0)), iSpeed > 0 ? Convert.ToDouble(iTemp / 100.0) : 0.1));
            // cpufan_data and cpufan_CurrentPoint receive the same single point. One feeds the
            // plain cyan line and the other feeds the marker graph kept in the chart field.
            cpufan_data.Add(new Point(sensor * 0.016 - 0.44 + (sensor < 40 ? (40 - sensor) * 0.0075 : 0), iSpeed > 0 ? Convert.ToDouble(iTemp / 100.0) : 0.1));

            smart_chart.AddLineGraph(cpufan_data.AsDataSource(), Color.FromArgb(0xFF, 0x00, 0xFF, 0xFF), 2);
            // The marker graph draws each point as a filled circle of size 17. Keeping the
            // returned graph in the chart field lets other code reach it after this method
            // returns.
            chart = smart_chart.AddLineGraph(cpufan_CurrentPoint.AsDataSource(), new Pen(Brushes.Blue, 1), new CircleElementPointMarker() { Size = 17.0, Brush = Brushes.Cyan, Fill = Brushes.Blue }, null);

            // The visible area is fixed at 0 to 1 horizontally and 0 to 1.05 vertically, with
            // auto-fit turned off. Points from the formula above land inside it for readings of
            // roughly 27.5 through 90, and outside it otherwise.
            smart_chart.Viewport.Visible = new DataRect(0, 0, 1, 1.05);
            smart_chart.Viewport.AutoFitToView = false;

            System.Windows.Controls.Canvas.SetLeft(smart_chart, 91);
            System.Windows.Controls.Canvas.SetTop(smart_chart, 29);
            canvas_CPUFan_SmartFan.Children.Add(smart_chart);

            // The second fan gets its own point and marker on the same chart, computed the same
            // way. Its fan reading comes from getCPUFan2, and its height comes from getFanControl
            // called with 54 instead of 53.
            if (mb.SystemInfor(54, 0).IndexOf("CPU Fan 2") != -1)
            {
                int iTemp2 = 0;
                int iSpeed2 = mb.getCPUFan2(false);
                mb.getFanControl(54, ref iTemp2);
                // The sensor is read again with the same arguments, so both fans' horizontal
                // positions come from the same reading source, taken moments apart.
                sensor = mb.getTemp(121, true);

                cpufan2_CurrentPoint.Add(new Point(Convert.ToDouble(sensor * 0.016 - 0.44 + (sensor < 40 ? (40 - sensor) * 0.0075 : 0)), iSpeed2 > 0 ? Convert.ToDouble(iTemp2 / 100.0) : 0.1));
                cpufan2_data.Add(new Point(sensor * 0.016 - 0.44 + (sensor < 40 ? (40 - sensor) * 0.0075 : 0), iSpeed2 > 0 ? Convert.ToDouble(iTemp2 / 100.0) : 0.1));

                smart_chart.AddLineGraph(cpufan2_data.AsDataSource(), Color.FromArgb(0xFF, 0x00, 0xFF, 0xFF), 2);
                chart2 = smart_chart.AddLineGraph(cpufan2_CurrentPoint.AsDataSource(), new Pen(Brushes.Blue, 1), new CircleElementPointMarker() { Size = 17.0, Brush = Brushes.Cyan, Fill = Brushes.Blue }, null);
            }

            #region //CPU Fan (Smart Mode)
            Class_LogMessage.WriteLog("CPUFan-step4");
            // The control is placed at (91, 23), close to the chart's (91, 29), so it lies over
            // the chart area within the smart-mode sub-canvas.
            sSmartFanControl = new SmartFanControl("CPU");
            sSmartFanControl.Tag = "CPU_FanControl";
            sSmartFanControl.Name = "CPU_FanControl";
            System.Windows.Controls.Canvas.SetLeft(sSmartFanControl, 91);
            System.Windows.Controls.Canvas.SetTop(sSmartFanControl, 23);
            canvas_CPUFan_SmartFan.Children.Add(sSmartFanControl);

            // This handler is subscribed on the whole window, not on the control, so it runs on
            // every left-button release anywhere in MainWindow.
            this.MouseLeftButtonUp += new MouseButtonEventHandler(SmartFan_MouseEnter);
            int min = 0;
            int min2 = 0;
            int max = 0;
            int max2 = 0;
            int low = 0;
            int low2 = 0;
            int high = 0;
            int high2 = 0;

            // getFanTempControl2 takes its references in the order min, min2, max2, max, low,
            // low2, high2, high. Swapping any pair would put values into the wrong locals.
            if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points)
                mb.getFanTempControl2(53, ref min, ref min2, ref max2, ref max, ref low, ref low2, ref high2, ref high, false);
            else
                mb.getFanTempControl(53, ref min, ref max, ref low, ref high, false);

            // Speeds are clamped to 20 through 100 and temperatures to 40 through 80. For example,
            // min 10 becomes 20, max 120 becomes 100, and low 35 becomes 40.
            min = min > 100 ? 100 : min < 20 ? 20 : min;
            max = max > 100 ? 100 : max < 20 ? 20 : max;
            low = low > 80 ? 80 : low < 40 ? 40 : low;
            high = high > 80 ? 80 : high < 40 ? 40 : high;

            // If low and high end up equal, the two end points are pushed 5 degrees apart so they
            // do not sit on top of each other. For example, both at 60 places the min point at 55
            // and the max point at 65.
            sSmartFanControl.SetPositionForMinValue(low == high ? high - 5 : low, min, "CPU", false, false);
            sSmartFanControl.SetPositionForMaxValue(high == low ? low + 5 : high, max, "CPU", false, false);

            // The stored fields keep the clamped values without the 5-degree nudge, so with low
            // equal to high they hold the same number even though the points are drawn apart.
            FanLowTempValue = low;
            FanMinSpeedValue = min;
            FanHighTempValue = high;
            FanMaxSpeedValue = max;

            if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points)
            {
                // Each inner point is squeezed between its neighbours. For example, with min 30,
                // max 90, min2 20 and max2 95: min2 becomes 30 because it is below min, and max2
                // becomes 90 because it is above max. low2 and high2 are clamped the same way
                // against low and high.
                min2 = min2 > max2 ? max2 : min2 < min ? min : min2;
                max2 = max2 > max ? max : max2 < min2 ? min2 : max2;
                low2 = low2 > high2 ? high2 : low2 < low ? low : low2;
                high2 = high2 > high ? high : high2 < low2 ? low2 : high2;

                // An inner point that coincides with a neighbour is shifted 5 degrees inward. For
                // example, with low 40, low2 40, high2 70 and high 80, the min_2 point is drawn at
                // 45 and the max_2 point stays at 70.
                sSmartFanControl.SetPositionForMin_2Value(low2 == low ? low + 5 : low2 == high2 ? high2 - 5 : low2, min2, "CPU", false, false);
                sSmartFanControl.SetPositionForMax_2Value(high2 == low2 ? low2 + 5 : high2 == high ? high - 5 : high2, max2, "CPU", false, false);

                FansLowTempValue = low2;
                FansMinSpeedValue = min2;
                FansHighTempValue = high2;
                FansMaxSpeedValue = max2;
            }
            #endregion

            #region SmartFanControl 2 (CPU Fan2)
            // A second SmartFanControl is laid exactly over the first, at the same coordinates in
            // the same sub-canvas, and is filled in the same way using 54.
            if (mb.SystemInfor(54, 0).IndexOf("CPU Fan 2") != -1)
            {
                sSmartFanControl2 = new SmartFanControl("CPU");
                sSmartFanControl2.Tag = "CPU_FanControl2";
                sSmartFanControl2.Name = "CPU_FanControl2";
                System.Windows.Controls.Canvas.SetLeft(sSmartFanControl2, 91);
                System.Windows.Controls.Canvas.SetTop(sSmartFanControl2, 23);
                canvas_CPUFan_SmartFan.Children.Add(sSmartFanControl2);

				
				// A second window-wide subscription, so every left-button release in the window
				// runs both SmartFan_MouseEnter and SmartFan_MouseEnter2.
				this.MouseLeftButtonUp += new MouseButtonEventHandler(SmartFan_MouseEnter2);
				// The locals from the first fan are reset to zero before reuse. If a getter leaves
				// a reference unchanged, the clamp then turns that 0 into the range minimum, not
				// into the first fan's value.
				min = 0;
				min2 = 0;
				max = 0;
				max2 = 0;
				low = 0;
				low2 = 0;
				high = 0;
				high2 = 0;

                if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points)
                    mb.getFanTempControl2(54, ref min, ref min2, ref max2, ref max, ref low, ref low2, ref high2, ref high, false);
                else
                    mb.getFanTempControl(54, ref min, ref max, ref low, ref high, false);

                min = min > 100 ? 100 : min < 20 ? 20 : min;
                max = max > 100 ? 100 : max < 20 ? 20 : max;
                low = low > 80 ? 80 : low < 40 ? 40 : low;
                high = high > 80 ? 80 : high < 40 ? 40 : high;

                sSmartFanControl2.SetPositionForMinValue(low == high ? high - 5 : low, min, "CPU", false, false);
                sSmartFanControl2.SetPositionForMaxValue(high == low ? low + 5 : high, max, "CPU", false, false);

                // The second fan's settings go into the parallel fields ending in 2, and the first
                // fan's fields are left untouched.
                FanLowTempValue2 = low;
                FanMinSpeedValue2 = min;
                FanHighTempValue2 = high;
                FanMaxSpeedValue2 = max;

                if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points)
                {
                    min2 = min2 > max2 ? max2 : min2 < min ? min : min2;
                    max2 = max2 > max ? max : max2 < min2 ? min2 : max2;
                    low2 = low2 > high2 ? high2 : low2 < low ? low : low2;
                    high2 = high2 > high ? high : high2 < low2 ? low2 : high2;

                    sSmartFanControl2.SetPositionForMin_2Value(low2 == low ? low + 5 : low2 == high2 ? high2 - 5 : low2, min2, "CPU", false, false);
                    sSmartFanControl2.SetPositionForMax_2Value(high2 == low2 ? low2 + 5 : high2 == high ? high - 5 : high2, max2, "CPU", false, false);

                    FansLowTempValue2 = low2;
                    FansMinSpeedValue2 = min2;
                    FansHighTempValue2 = high2;
                    FansMaxSpeedValue2 = max2;
                }
            }
            #endregion

            Class_LogMessage.WriteLog("CPUFan-step5");
            // A new Label replaces whatever Label_Blue_Item_Title held. Its text gets "1" added
            // when a second fan exists.
            Label_Blue_Item_Title = new Label();
            Label_Blue_Item_Title.Height = 30;
            Label_Blue_Item_Title.FontSize = 18;
            Label_Blue_Item_Title.FontWeight = FontWeights.Bold;
            Label_Blue_Item_Title.Content = "CPU fan (rpm)";
            Label_Blue_Item_Title.FontFamily = new FontFamily("Calibri");
            Label_Blue_Item_Title.Foreground = new SolidColorBrush(Color.FromArgb(255, (byte)158, (byte)158, (byte)158));
            System.Windows.Controls.Canvas.SetLeft(Label_Blue_Item_Title, 140);
            System.Windows.Controls.Canvas.SetTop(Label_Blue_Item_Title, 263);
            canvas_CPUFan_SmartFan.Children.Add(Label_Blue_Item_Title);

            if (mb.SystemInfor(54, 0).IndexOf("CPU Fan 2") != -1)
            {
                Label_Blue_Item_Title.Content = "CPU fan 1 (rpm)";
            }

            // Label_Blue_Item is sized and placed here but gets no Content. It is shifted right
            // from 258 to 263 when a second fan exists, matching the longer title.
            Label_Blue_Item.Width = 100;
            Label_Blue_Item.Height = 50;
            Label_Blue_Item.FontSize = 30;
            Label_Blue_Item.FontWeight = FontWeights.Bold;
            Label_Blue_Item.FontFamily = new FontFamily("Calibri");
            Label_Blue_Item.Foreground = new SolidColorBrush(MOTHERBOARD_VARIABLE.Label_title_color);
            System.Windows.Controls.Canvas.SetLeft(Label_Blue_Item, (mb.SystemInfor(54, 0).IndexOf("CPU Fan 2") != -1) ? 263 : 258);
            System.Windows.Controls.Canvas.SetTop(Label_Blue_Item, 254);
            canvas_CPUFan_SmartFan.Children.Add(Label_Blue_Item);

            // The callback returns iDataContext unless the control's iChartType is 1, in which
            // case it returns null.
            sSmartFanControl.CustomDataContextCallback = () =>
            {
                if (sSmartFanControl.iChartType == 1)
                {
                }
                else
                {
                    return sSmartFanControl.iDataContext;
                }
                return null;
            };


            //CPUFan2
            if (mb.SystemInfor(54, 0).IndexOf("CPU Fan 2") != -1)
                sSmartFanControl2.CustomDataContextCallback = () =>
                {
                    // On every call, this callback builds a new data source over cpufan2_data with
                    // identity X and Y mappings, stores it in CPUFan2_dataList, and then returns
                    // the control's iDataContext.
                    CPUFan2_dataList = new EnumerableDataSource<Point>(cpufan2_data);
                    CPUFan2_dataList.SetXMapping(x => x.X);
                    CPUFan2_dataList.SetYMapping(y => y.Y);
                    return sSmartFanControl2.iDataContext;
                };

            #region //CPU Fan (Manual Mode)
            // The manual-mode sub-canvas takes the same rectangle as the smart-mode one and shares
            // its mouse handlers.
            Class_LogMessage.WriteLog("CPUFan-step6");
            canvas_CPUFan_ManualFan.Width = 468;
            canvas_CPUFan_ManualFan.Height = 319;

            System.Windows.Controls.Canvas.SetLeft(canvas_CPUFan_ManualFan, 0);
            System.Windows.Controls.Canvas.SetTop(canvas_CPUFan_ManualFan, 79);
            canvas_CPUFan.Children.Add(canvas_CPUFan_ManualFan);
            canvas_CPUFan_ManualFan.MouseMove += new MouseEventHandler(canvas_MouseMove);
            canvas_CPUFan_ManualFan.MouseEnter += new MouseEventHandler(canvas_MouseEnter);
            canvas_CPUFan_ManualFan.MouseLeftButtonUp += new MouseButtonEventHandler(Canvas_MouseUp);
            canvas_CPUFan_ManualFan.MouseLeftButtonDown += new MouseButtonEventHandler(Canvas_MouseDown);
            canvas_CPUFan_ManualFan.MouseLeave += new MouseEventHandler(Canvas_MouseLeave);
            canvas_CPUFan_ManualFan.MouseWheel += new MouseWheelEventHandler(Canvas_MouseWheel);


            Image_ManualFan_bg = new System.Windows.Controls.Image();
            Image_ManualFan_bg.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "CPUFan\\Manual\\Manual Fan.png"));
            RenderOptions.SetBitmapScalingMode(Image_ManualFan_bg, BitmapScalingMode.LowQuality); //不消除鋸齒

            Image_ManualFan_bg.Width = 319;
            Image_ManualFan_bg.Height = 215;

            System.Windows.Controls.Canvas.SetLeft(Image_ManualFan_bg, 70);
            System.Windows.Controls.Canvas.SetTop(Image_ManualFan_bg, 50);
            canvas_CPUFan_ManualFan.Children.Add(Image_ManualFan_bg);

            // The percentage label gets no text here, but the FanSpeedValue parse further down
            // reads its Content. It must already hold text containing "%" by then.
            label_ManualPercentage.Width = 60;
            label_ManualPercentage.Height = 30;
            label_ManualPercentage.FontSize = 18;
            label_ManualPercentage.FontWeight = FontWeights.Bold;
            label_ManualPercentage.FontFamily = new FontFamily("Calibri");
            label_ManualPercentage.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            label_ManualPercentage.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
            label_ManualPercentage.Foreground = new SolidColorBrush(MOTHERBOARD_VARIABLE.Label_content_color);
            System.Windows.Controls.Canvas.SetLeft(label_ManualPercentage, 210);
            System.Windows.Controls.Canvas.SetTop(label_ManualPercentage, 138);
            canvas_CPUFan_ManualFan.Children.Add(label_ManualPercentage);

            label_ManualFanSpeed.Width = 108;
            label_ManualFanSpeed.Height = 50;
            label_ManualFanSpeed.FontSize = 26;
            label_ManualFanSpeed.FontWeight = FontWeights.Bold;
            label_ManualFanSpeed.FontFamily = new FontFamily("Calibri");
            label_ManualFanSpeed.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            label_ManualFanSpeed.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
            label_ManualFanSpeed.Foreground = new SolidColorBrush(MOTHERBOARD_VARIABLE.Label_title_color);
            System.Windows.Controls.Canvas.SetLeft(label_ManualFanSpeed, 300);
            System.Windows.Controls.Canvas.SetTop(label_ManualFanSpeed, 238);
            canvas_CPUFan_ManualFan.Children.Add(label_ManualFanSpeed);

            Label label_Rpm = new Label();
            label_Rpm.Width = 50;
            label_Rpm.Height = 30;
            label_Rpm.FontWeight = FontWeights.Bold;
            label_Rpm.FontFamily = new FontFamily("Calibri");
            label_Rpm.FontSize = 14;
            label_Rpm.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            label_Rpm.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
            label_Rpm.Content = "rpm";
            label_Rpm.Foreground = new SolidColorBrush(Color.FromArgb(255, (byte)160, (byte)160, (byte)160));
            System.Windows.Controls.Canvas.SetLeft(label_Rpm, 390);
            System.Windows.Controls.Canvas.SetTop(label_Rpm, 251);
            canvas_CPUFan_ManualFan.Children.Add(label_Rpm);

            #region ManualMode_FanSpeed_Tip
            // The code returned by getDefaultFanControl is turned into a default percentage for
            // the tooltip: 0 gives 100, 1 gives 75, 2 gives 50, and 3 or any other value gives 25.
            // The value filled into e_GetValue is not used.
            int e_GetValue = 0;
            string iSetValue = "";
            int e_isSet = 0;
            e_isSet = mb.getDefaultFanControl(53, ref e_GetValue);
            switch (e_isSet)
            {
                case 0:
                    iSetValue = "100";
                    break;
                case 1:
                    iSetValue = "75";
                    break;
                case 2:
                    iSetValue = "50";
                    break;
                case 3:
                default:
                    iSetValue = "25";
                    break;
            }
            Image_ManualMode_FanSpeed_Tip.SetMotherboard();
            System.Windows.Controls.Canvas.SetLeft(Image_ManualMode_FanSpeed_Tip, 420);
            System.Windows.Controls.Canvas.SetTop(Image_ManualMode_FanSpeed_Tip, 285);
            canvas_CPUFan_ManualFan.Children.Add(Image_ManualMode_FanSpeed_Tip);
            Image_ManualMode_FanSpeed_Tip.ToolTip = "Speed Range : 25% ~ 100%" + "\nDefault : " + iSetValue + "%";
            #endregion

            // The four scale labels at 25, 50, 75 and 100 percent are placed around the dial. The
            // 25% label sits lowest (top 217) and the 100% label highest (top 47).
            label_25 = new Label();
            label_25.Width = 50;
            label_25.Height = 30;
            label_25.FontSize = 14;
            label_25.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            label_25.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
            label_25.Content = "25%";
            label_25.Foreground = new SolidColorBrush(Color.FromArgb(255, (byte)160, (byte)160, (byte)160));
            System.Windows.Controls.Canvas.SetLeft(label_25, 110);
            System.Windows.Controls.Canvas.SetTop(label_25, 217);
            canvas_CPUFan_ManualFan.Children.Add(label_25);

            label_50 = new Label();
            label_50.Width = 50;
            label_50.Height = 30;
            label_50.FontSize = 14;
            label_50.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            label_50.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
            label_50.Content = "50%";
            label_50.Foreground = new SolidColorBrush(Color.FromArgb(255, (byte)160, (byte)160, (byte)160));
            System.Windows.Controls.Canvas.SetLeft(label_50, 80);
            System.Windows.Controls.Canvas.SetTop(label_50, 165);
            canvas_CPUFan_ManualFan.Children.Add(label_50);

            label_75 = new Label();
            label_75.Width = 50;
            label_75.Height = 30;
            label_75.FontSize = 14;
            label_75.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            label_75.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
            label_75.Content = "75%";
            label_75.Foreground = new SolidColorBrush(Color.FromArgb(255, (byte)160, (byte)160, (byte)160));
            System.Windows.Controls.Canvas.SetLeft(label_75, 80);
            System.Windows.Controls.Canvas.SetTop(label_75, 100);
            canvas_CPUFan_ManualFan.Children.Add(label_75);

            label_100 = new Label();
            label_100.Width = 50;
            label_100.Height = 30;
            label_100.FontSize = 14;
            label_100.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            label_100.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
            label_100.Content = "100%";
            label_100.Foreground = new SolidColorBrush(Color.FromArgb(255, (byte)160, (byte)160, (byte)160));
            System.Windows.Controls.Canvas.SetLeft(label_100, 120);
            System.Windows.Controls.Canvas.SetTop(label_100, 47);
            canvas_CPUFan_ManualFan.Children.Add(label_100);

            // The second fan's percentage and scale labels use exactly the same coordinates as the
            // first set, so the two sets are drawn on top of each other.
            if (mb.SystemInfor(54, 0).IndexOf("CPU Fan 2") != -1)
            {
                label_ManualPercentage2.Width = 60;
                label_ManualPercentage2.Height = 30;
                label_ManualPercentage2.FontSize = 18;
                label_ManualPercentage2.FontWeight = FontWeights.Bold;
                label_ManualPercentage2.FontFamily = new FontFamily("Calibri");
                label_ManualPercentage2.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
                label_ManualPercentage2.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
                label_ManualPercentage2.Foreground = new SolidColorBrush(MOTHERBOARD_VARIABLE.Label_content_color);
                System.Windows.Controls.Canvas.SetLeft(label_ManualPercentage2, 210);
                System.Windows.Controls.Canvas.SetTop(label_ManualPercentage2, 138);
                canvas_CPUFan_ManualFan.Children.Add(label_ManualPercentage2);

                label_25_2 = new Label();
                label_25_2.Width = 50;
                label_25_2.Height = 30;
                label_25_2.FontSize = 14;
                label_25_2.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
                label_25_2.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
                label_25_2.Content = "25%";
                label_25_2.Foreground = new SolidColorBrush(Color.FromArgb(255, (byte)160, (byte)160, (byte)160));
                System.Windows.Controls.Canvas.SetLeft(label_25_2, 110);
                System.Windows.Controls.Canvas.SetTop(label_25_2, 217);
                canvas_CPUFan_ManualFan.Children.Add(label_25_2);

                label_50_2 = new Label();
                label_50_2.Width = 50;
                label_50_2.Height = 30;
                label_50_2.FontSize = 14;
                label_50_2.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
                label_50_2.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
                label_50_2.Content = "50%";
                label_50_2.Foreground = new SolidColorBrush(Color.FromArgb(255, (byte)160, (byte)160, (byte)160));
                System.Windows.Controls.Canvas.SetLeft(label_50_2, 80);
                System.Windows.Controls.Canvas.SetTop(label_50_2, 165);
                canvas_CPUFan_ManualFan.Children.Add(label_50_2);

                label_75_2 = new Label();
                label_75_2.Width = 50;
                label_75_2.Height = 30;
                label_75_2.FontSize = 14;
                label_75_2.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
                label_75_2.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
                label_75_2.Content = "75%";
                label_75_2.Foreground = new SolidColorBrush(Color.FromArgb(255, (byte)160, (byte)160, (byte)160));
                System.Windows.Controls.Canvas.SetLeft(label_75_2, 80);
                System.Windows.Controls.Canvas.SetTop(label_75_2, 100);
                canvas_CPUFan_ManualFan.Children.Add(label_75_2);

                label_100_2 = new Label();
                label_100_2.Width = 50;
                label_100_2.Height = 30;
                label_100_2.FontSize = 14;
                label_100_2.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
                label_100_2.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
                label_100_2.Content = "100%";
                label_100_2.Foreground = new SolidColorBrush(Color.FromArgb(255, (byte)160, (byte)160, (byte)160));
                System.Windows.Controls.Canvas.SetLeft(label_100_2, 120);
                System.Windows.Controls.Canvas.SetTop(label_100_2, 47);
                canvas_CPUFan_ManualFan.Children.Add(label_100_2);
            }

            // The dial is preset to 100 before the fan mode is read. That value stays when the
            // first fan is not in manual mode.
            manualcircle_CPUFan = new ManualCircle(mb, 1);
            manualcircle_CPUFan.SetValue(100, true);

            System.Windows.Controls.Canvas.SetLeft(manualcircle_CPUFan, 140);
            System.Windows.Controls.Canvas.SetTop(manualcircle_CPUFan, 69);
            canvas_CPUFan_ManualFan.Children.Add(manualcircle_CPUFan);

            // Whenever the dial invokes this callback, it calls SetApply_Disable(false) on
            // apply_combine. It returns null because this dial supplies no data context.
            manualcircle_CPUFan.CustomDataContextCallback = () =>
            {
                apply_combine.SetApply_Disable(false);
                return null;
            };
            #endregion
            #region //switch CPU Fan Mode (Smart/Manual)
            Class_LogMessage.WriteLog("CPUFan-step7");
            // When GetFanMode(53) is true, nothing changes here and the smart-mode settings loaded
            // above stay in place. When it is false, the page is preset for the manual dial.
            if (mb.GetFanMode(53))
            {
            }
            else
            {
                int iSpeed_2 = 0;

                // The press flag and the two SetUIBtnStatus calls are set before the dial value,
                // so that button state is already in place if the value change triggers callbacks.
                bPressStatus[13] = true;
                SetUIBtnStatus(24, 0);
                SetUIBtnStatus(25, 2);

                // Uses the same code-to-percentage table as the tooltip: 0 gives 100, 1 gives 75,
                // 2 gives 50, and 3 or any other value gives 25.
                switch (mb.getFanControl(53, ref iSpeed_2))
                {
                    case 0:
                        manualcircle_CPUFan.SetValue(100, true);
                        break;
                    case 1:
                        manualcircle_CPUFan.SetValue(75, true);
                        break;
                    case 2:
                        manualcircle_CPUFan.SetValue(50, true);
                        break;
                    case 3:
                        manualcircle_CPUFan.SetValue(25, true);
                        break;
                    default:
                        manualcircle_CPUFan.SetValue(25, true);
                        break;
                }

                // In manual mode the curve values read earlier are overwritten with fixed points.
                // Speeds are 20, 37, 62 and 100, at temperatures 40, 55, 70 and 80. All of these
                // fall within the clamping ranges.
                FanMinSpeedValue = 20;
                FansMinSpeedValue = 37;
                FansMaxSpeedValue = 62;
                FanMaxSpeedValue = 100;
                FanLowTempValue = 40;
                FansLowTempValue = 55;
                FansHighTempValue = 70;
                FanHighTempValue = 80;
            }
            // Takes the text before the first "%" and converts it. For example, "75%" gives 75,
            // and "62.5%" gives 62 after the int cast. With no "%" in the text, Substring(0, -1)
            // throws ArgumentOutOfRangeException.
            FanSpeedValue = (int)Convert.ToDouble(label_ManualPercentage.Content.ToString().Substring(0, label_ManualPercentage.Content.ToString().IndexOf("%")));

            // The second dial is always created, so the field is never null afterwards, even
            // though it is placed on the canvas only when a second fan exists.
            manualcircle_CPUFan2 = new ManualCircle(mb, 1, 0, 0, 0, 0, 0, true);

            if (mb.SystemInfor(54, 0).IndexOf("CPU Fan 2") != -1)
            {
                ///set CPU Fan2 default speed。
                manualcircle_CPUFan2.SetValue(100, false);
                System.Windows.Controls.Canvas.SetLeft(manualcircle_CPUFan2, 140);
                System.Windows.Controls.Canvas.SetTop(manualcircle_CPUFan2, 69);
                canvas_CPUFan_ManualFan.Children.Add(manualcircle_CPUFan2);

                // Same pattern as the first fan: in manual mode the flag at index 14 is set, the
                // dial takes the mapped percentage, and the curve fields ending in 2 get fixed
                // points. No SetUIBtnStatus calls are made here.
                if (mb.GetFanMode(54))
                {
                }
                else
                {
                    int iSpeed_2 = 0;
                    bPressStatus[14] = true;

                    switch (mb.getFanControl(54, ref iSpeed_2))
                    {
                        case 0:
                            manualcircle_CPUFan2.SetValue(100, false);
                            break;
                        case 1:
                            manualcircle_CPUFan2.SetValue(75, false);
                            break;
                        case 2:
                            manualcircle_CPUFan2.SetValue(50, false);
                            break;
                        case 3:
                            manualcircle_CPUFan2.SetValue(25, false);
                            break;
                        default:
                            manualcircle_CPUFan2.SetValue(25, false);
                            break;
                    }

                    FanMinSpeedValue2 = 20;
                    FansMinSpeedValue2 = 37;
                    FansMaxSpeedValue2 = 62;
                    FanMaxSpeedValue2 = 100;
                    FanLowTempValue2 = 40;
                    FansLowTempValue2 = 55;
                    FansHighTempValue2 = 70;
                    FanHighTempValue2 = 80;
                }
                // Parsed the same way as FanSpeedValue above, and it throws the same way if
                // label_ManualPercentage2 holds no "%".
                FanSpeedValue2 = (int)Convert.ToDouble(label_ManualPercentage2.Content.ToString().Substring(0, label_ManualPercentage2.Content.ToString().IndexOf("%")));
            }
            #endregion

            Class_LogMessage.WriteLog("CPUFan-step8");
            // Runs last, after both mode sub-canvases, both dials and all settings fields have
            // been filled in, and passes the current value of SelectCPUFan.
            SelectCPUFanMode(SelectCPUFan);
        }
        #endregion
    }
}
