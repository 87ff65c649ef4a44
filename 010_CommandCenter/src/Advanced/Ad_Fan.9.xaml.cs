// Left out of the build: messageboxdlg and bAutoFan are built from src/Built/Advanced/Ad_Fan.9.xaml.cs; the constructor and field block left here are the other version of those in Advanced/Ad_Fan.xaml.cs, which is built.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Collections.ObjectModel;
using CommandCenter;
using CommandCenter.Toolkit;
using CommandCenter.Class;


using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using Microsoft.Research.DynamicDataDisplay.Charts;

using System.Xml.Serialization;

namespace CommandCenter.Advanced
{
    /// <summary>
    /// Interaction logic for Ad_Fan.xaml
    /// </summary>
    public partial class Ad_Fan : Window
    {
        #region Class Global Variable
        CommandCenter.MB.Mainboard sMB = null;

        // Horizontal System Fan 
        Label L_sysfan1 = null;
        Label L_sysfan2 = null;
        Label L_sysfan3 = null;
        Label L_sysfan4 = null;
        Label L_sysfan5 = null;
        Image I_sysfan1 = null;
        Image I_sysfan2 = null;
        Image I_sysfan3 = null;
        Image I_sysfan4 = null;
        Image I_sysfan5 = null;

        // Internal Tool Tip Icon
        CommandCenter.Toolkit.ToolTip_Icon Image_SmartMode_Percentage_Tip = new CommandCenter.Toolkit.ToolTip_Icon();
        CommandCenter.Toolkit.ToolTip_Icon Image_SmartMode_Degree_Tip = new CommandCenter.Toolkit.ToolTip_Icon();
        CommandCenter.Toolkit.ToolTip_Icon Image_ManualMode_FanSpeed_Tip = new CommandCenter.Toolkit.ToolTip_Icon();

        // Internal Mode Control
        Canvas canvas_smart = new Canvas();
        Canvas canvas_manual = new Canvas();

        // SmartFanControl Class
        SmartFanControl sSmartFanControl_sys1 = null;
        SmartFanControl sSmartFanControl_sys2 = null;
        SmartFanControl sSmartFanControl_sys3 = null;
        SmartFanControl sSmartFanControl_sys4 = null;
        SmartFanControl sSmartFanControl_sys5 = null;

        // Manual Mode Circle
        ManualCircle manualcircle_Fan1 = null;
        ManualCircle manualcircle_Fan2 = null;
        ManualCircle manualcircle_Fan3 = null;
        ManualCircle manualcircle_Fan4 = null;
        ManualCircle manualcircle_Fan5 = null;

        Image Image_Fan_SmartMode = null;
        Image Image_Fan_ManualMode = null;
        Image Btn_AutoFan = null;
        Label Image_Fan_SmartMode_Label = null;
        Label Image_Fan_ManualMode_Label = null;
        Label Label_AutoFan = null;
        Label label_Advanced_ManualPercentage = new Label();
        Label Label_Pink_Item = new Label();
        Label Label_Green_Item = new Label();
        string[] label_pink = new string[5];
        string[] label_green = new string[5];
        string[] label_manual = new string[5];
        bool bSmart_ManualMode = false;

        enum SystemFanID { SystemFan1 = 0, SystemFan2, SystemFan3, SystemFan4, SystemFan5 };

        SystemFanID defaultSystemFan = SystemFanID.SystemFan1;
        DispatcherTimer DT_ShowFanSpeed = new DispatcherTimer();
        DispatcherTimer DT_AutoFanStart = new DispatcherTimer();
        DispatcherTimer DT_Save = new DispatcherTimer();

        bool bPressStatus = false;
        bool ProcessEnd = false;
        bool bsmart1page = false;
        bool bsmart2page = false;
        bool bsmart3page = false;
        bool bsmart4page = false;
        bool bsmart5page = false;
        bool bSmart1FanMove = false;
        bool bSmart2FanMove = false;
        bool bSmart3FanMove = false;
        bool bSmart4FanMove = false;
        bool bSmart5FanMove = false;
        int fan1count = 0;
        int fan2count = 0;
        int fan3count = 0;
        int fan4count = 0;
        int fan5count = 0;
        int CurrentPage = 55;
        AutoFan autofandlg = null;
        #endregion
        #region 3D Chart
        ChartPlotter smart_chart = new ChartPlotter();
        #endregion

        #region Chart Point and Fan Device
        int sysfan1_element = -1;
        int sysfan2_element = -1;
        int sysfan3_element = -1;
        int sysfan4_element = -1;
        int sysfan5_element = -1;

        int Fan1SpeedValue = 0;
        int Fan1MinSpeedValue = 0;
        int Fan1sMinSpeedValue = 0;
        int Fan1sMaxSpeedValue = 0;
        int Fan1MaxSpeedValue = 0;
        int Fan1LowTempValue = 0;
        int Fan1sLowTempValue = 0;
        int Fan1sHighTempValue = 0;
        int Fan1HighTempValue = 0;

        int Fan2SpeedValue = 0;
        int Fan2MinSpeedValue = 0;
        int Fan2sMinSpeedValue = 0;
        int Fan2sMaxSpeedValue = 0;
        int Fan2MaxSpeedValue = 0;
        int Fan2LowTempValue = 0;
        int Fan2sLowTempValue = 0;
        int Fan2sHighTempValue = 0;
        int Fan2HighTempValue = 0;

        int Fan3SpeedValue = 0;
        int Fan3MinSpeedValue = 0;
        int Fan3sMinSpeedValue = 0;
        int Fan3sMaxSpeedValue = 0;
        int Fan3MaxSpeedValue = 0;
        int Fan3LowTempValue = 0;
        int Fan3sLowTempValue = 0;
        int Fan3sHighTempValue = 0;
        int Fan3HighTempValue = 0;

        int Fan4SpeedValue = 0;
        int Fan4MinSpeedValue = 0;
        int Fan4MaxSpeedValue = 0;
        int Fan4LowTempValue = 0;
        int Fan4HighTempValue = 0;
        
        int Fan5SpeedValue = 0;
        int Fan5MinSpeedValue = 0;
        int Fan5MaxSpeedValue = 0;
        int Fan5LowTempValue = 0;
        int Fan5HighTempValue = 0;
        
        bool Smart1FanMove = false;
        bool Smart2FanMove = false;
        bool Smart3FanMove = false;
        bool Smart4FanMove = false;
        bool Smart5FanMove = false;
        #endregion

        #region Points Data ForFanDevice
        ObservableCollection<Point> sysfan1_data = new ObservableCollection<Point>();
        ObservableCollection<Point> sysfan1_CurrentPoint = new ObservableCollection<Point>();

        ObservableCollection<Point> sysfan2_data = new ObservableCollection<Point>();
        ObservableCollection<Point> sysfan2_CurrentPoint = new ObservableCollection<Point>();

        ObservableCollection<Point> sysfan3_data = new ObservableCollection<Point>();
        ObservableCollection<Point> sysfan3_CurrentPoint = new ObservableCollection<Point>();

        ObservableCollection<Point> sysfan4_data = new ObservableCollection<Point>();
        ObservableCollection<Point> sysfan4_CurrentPoint = new ObservableCollection<Point>();

        ObservableCollection<Point> sysfan5_data = new ObservableCollection<Point>();
        ObservableCollection<Point> sysfan5_CurrentPoint = new ObservableCollection<Point>();
        #endregion
        #region Constructor
        public Ad_Fan(CommandCenter.MB.Mainboard _MB)
        {
            InitializeComponent();

            this.sMB = _MB;
            // A fresh name scope lets RegisterName and FindName work for the controls built in
            // code below.
            System.Windows.NameScope.SetNameScope(this, new System.Windows.NameScope());

            sPath = MOTHERBOARD_VARIABLE.Image_Path;                                // Get the image path
            sExtension_Path = MOTHERBOARD_VARIABLE.image_extension;
            sApplyButton = MOTHERBOARD_VARIABLE.ApplyButton;
            label_title_color = MOTHERBOARD_VARIABLE.Label_title_color;

            autofandlg = new AutoFan(sMB, false, null, this);

            SourceInitialized += new EventHandler(MainWindow_SourceInitialized);

            // 確定 Fan 的模式
            bSmart_ManualMode = !sMB.GetFanMode(Convert.ToInt16(Fan_AddressValue.系統風扇1));

            Image_bg.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Advanced\\" + "Smart Fan_bg.png"));
            Image_bg.MouseLeftButtonDown += new MouseButtonEventHandler(main_MouseLeftButtonDown);

            Image_Icon.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Advanced\\" + "fan" + ".png"));
            Image_Icon.MouseLeftButtonDown += new MouseButtonEventHandler(main_MouseLeftButtonDown);

            Closed += new EventHandler(Ad_Fan_Closed);

            Label label_Title1 = new Label();
            {
                label_Title1.Width = 150;
                label_Title1.Height = 40;
                label_Title1.FontSize = 18;
                label_Title1.FontFamily = new FontFamily("Calibri");
                label_Title1.FontWeight = FontWeights.Bold;
                label_Title1.Content = "Fan";
                label_Title1.Foreground = Brushes.White;
                label_Title1.MouseLeftButtonDown += new MouseButtonEventHandler(main_MouseLeftButtonDown);

                Canvas.SetLeft(label_Title1, 42);
                Canvas.SetTop(label_Title1, 5);
                canvas_fan.Children.Add(label_Title1);
            }

            // 顯示關閉按鈕
            if ((sPath != null) || (sPath != ""))
            {
                Image_close.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Information\\" + "close_default.png"));

                Image_close.Tag = "Close";
                Image_close.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
                Image_close.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
                Image_close.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
                Image_close.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            }

            if ((sMB.SystemInfor(Convert.ToInt16(Fan_AddressValue.系統風扇1), 0)) != "")
            {
                defaultSystemFan = SystemFanID.SystemFan1;

                I_sysfan1 = new Image();
                {
                    I_sysfan1.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Advanced\\" + "button_down" + ".png"));
                    I_sysfan1.Tag = "sysfan1";
                    I_sysfan1.Width = 112;
                    I_sysfan1.Height = 43;
                    Canvas.SetLeft(I_sysfan1, 10);
                    Canvas.SetTop(I_sysfan1, 40);
                    canvas_fan.Children.Add(I_sysfan1);
                }

                L_sysfan1 = new Label();
                {
                    L_sysfan1.Width = 112;
                    L_sysfan1.Height = 43;
                    L_sysfan1.FontSize = 16;
                    L_sysfan1.Tag = "sysfan1";
                    L_sysfan1.FontFamily = new FontFamily("Calibri");
                    L_sysfan1.HorizontalContentAlignment = HorizontalAlignment.Center;
                    L_sysfan1.VerticalContentAlignment = VerticalAlignment.Center;
                    L_sysfan1.Content = sMB.SystemInfor(Convert.ToInt16(Fan_AddressValue.系統風扇1), 0);
                    L_sysfan1.Foreground = Brushes.White;
                    Canvas.SetLeft(L_sysfan1, 10);
                    Canvas.SetTop(L_sysfan1, 40);
                    canvas_fan.Children.Add(L_sysfan1);
                }

                L_sysfan1.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
                L_sysfan1.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
                L_sysfan1.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
                L_sysfan1.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            }

            if ((sMB.SystemInfor(Convert.ToInt16(Fan_AddressValue.系統風扇2), 0)) != "")
            {
                I_sysfan2 = new Image();
                {
                    I_sysfan2.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Advanced\\" + "button_default" + ".png"));
                    I_sysfan2.Tag = "sysfan2";
                    I_sysfan2.Width = 112;
                    I_sysfan2.Height = 43;
                    Canvas.SetLeft(I_sysfan2, 122);
                    Canvas.SetTop(I_sysfan2, 40);
                    canvas_fan.Children.Add(I_sysfan2);
                }

                L_sysfan2 = new Label();
                {
                    L_sysfan2 = new Label();
                    L_sysfan2.Width = 112;
                    L_sysfan2.Height = 43;
                    L_sysfan2.FontSize = 16;
                    L_sysfan2.Tag = "sysfan2";
                    L_sysfan2.FontFamily = new FontFamily("Calibri");
                    L_sysfan2.HorizontalContentAlignment = HorizontalAlignment.Center;
                    L_sysfan2.VerticalContentAlignment = VerticalAlignment.Center;
                    L_sysfan2.Content = sMB.SystemInfor(Convert.ToInt16(Fan_AddressValue.系統風扇2), 0);
                    L_sysfan2.Foreground = Brushes.White;
                    Canvas.SetLeft(L_sysfan2, 122);
                    Canvas.SetTop(L_sysfan2, 40);
                    canvas_fan.Children.Add(L_sysfan2);
                }

                L_sysfan2.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
                L_sysfan2.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
                L_sysfan2.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
                L_sysfan2.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            }

            if ((sMB.SystemInfor(Convert.ToInt16(Fan_AddressValue.系統風扇3), 0)) != "")
            {
                I_sysfan3 = new Image();
                {
                    I_sysfan3.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Advanced\\" + "button_default" + ".png"));
                    I_sysfan3.Tag = "sysfan3";
                    I_sysfan3.Width = 112;
                    I_sysfan3.Height = 43;
                    Canvas.SetLeft(I_sysfan3, 234);
                    Canvas.SetTop(I_sysfan3, 40);
                    canvas_fan.Children.Add(I_sysfan3);
                }

                L_sysfan3 = new Label();
                {
                    L_sysfan3 = new Label();
                    L_sysfan3.Width = 112;
                    L_sysfan3.Height = 43;
                    L_sysfan3.FontSize = 16;
                    L_sysfan3.Tag = "sysfan3";
                    L_sysfan3.FontFamily = new FontFamily("Calibri");
                    L_sysfan3.HorizontalContentAlignment = HorizontalAlignment.Center;
                    L_sysfan3.VerticalContentAlignment = VerticalAlignment.Center;
                    L_sysfan3.Content = sMB.SystemInfor(Convert.ToInt16(Fan_AddressValue.系統風扇3), 0);
                    L_sysfan3.Foreground = Brushes.White;
                    Canvas.SetLeft(L_sysfan3, 234);
                    Canvas.SetTop(L_sysfan3, 40);
                    canvas_fan.Children.Add(L_sysfan3);
                }

                L_sysfan3.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
                L_sysfan3.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
                L_sysfan3.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
                L_sysfan3.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            }

            if ((sMB.SystemInfor(Convert.ToInt16(Fan_AddressValue.系統風扇4), 0)) != "")
            {
                I_sysfan4 = new Image();
                {
                    I_sysfan4.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Advanced\\" + "button_default" + ".png"));
                    I_sysfan4.Tag = "sysfan4";
                    I_sysfan4.Width = 112;
                    I_sysfan4.Height = 43;
                    Canvas.SetLeft(I_sysfan4, 346);
                    Canvas.SetTop(I_sysfan4, 40);
                    canvas_fan.Children.Add(I_sysfan4);
                }

                L_sysfan4 = new Label();
                {
                    L_sysfan4 = new Label();
                    L_sysfan4.Width = 112;
                    L_sysfan4.Height = 43;
                    L_sysfan4.FontSize = 16;
                    L_sysfan4.Tag = "sysfan4";
                    L_sysfan4.FontFamily = new FontFamily("Calibri");

                    L_sysfan4.HorizontalContentAlignment = HorizontalAlignment.Center;
                    L_sysfan4.VerticalContentAlignment = VerticalAlignment.Center;
                    L_sysfan4.Content = sMB.SystemInfor(Convert.ToInt16(Fan_AddressValue.系統風扇4), 0);
                    L_sysfan4.Foreground = Brushes.White;
                    Canvas.SetLeft(L_sysfan4, 346);
                    Canvas.SetTop(L_sysfan4, 40);
                    canvas_fan.Children.Add(L_sysfan4);
                }

                L_sysfan4.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
                L_sysfan4.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
                L_sysfan4.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
                L_sysfan4.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            }

            if ((sMB.SystemInfor(Convert.ToInt16(Fan_AddressValue.系統風扇5), 0)) != "")
            {
                I_sysfan5 = new Image();
                {
                    I_sysfan5.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Advanced\\" + "button_default" + ".png"));
                    I_sysfan5.Tag = "sysfan5";
                    I_sysfan5.Width = 112;
                    I_sysfan5.Height = 43;
                    Canvas.SetLeft(I_sysfan5, 458);
                    Canvas.SetTop(I_sysfan5, 40);
                    canvas_fan.Children.Add(I_sysfan5);
                }

                L_sysfan5 = new Label();
                {
                    L_sysfan5 = new Label();
                    L_sysfan5.Width = 112;
                    L_sysfan5.Height = 43;
                    L_sysfan5.FontSize = 16;
                    L_sysfan5.Tag = "sysfan5";
                    L_sysfan5.FontFamily = new FontFamily("Calibri");
                    L_sysfan5.HorizontalContentAlignment = HorizontalAlignment.Center;
                    L_sysfan5.VerticalContentAlignment = VerticalAlignment.Center;
                    L_sysfan5.Content = sMB.SystemInfor(Convert.ToInt16(Fan_AddressValue.系統風扇5), 0);
                    L_sysfan5.Foreground = Brushes.White;
                    Canvas.SetLeft(L_sysfan5, 458);
                    Canvas.SetTop(L_sysfan5, 40);
                    canvas_fan.Children.Add(L_sysfan5);
                }

                L_sysfan5.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
                L_sysfan5.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
                L_sysfan5.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
                L_sysfan5.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            }

            // Smart Fan
            Image_Fan_SmartMode = new Image();
            {
                Image_Fan_SmartMode.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Advanced\\" + "smartbutton_down" + ".png"));
                Image_Fan_SmartMode.Width = 229;
                Image_Fan_SmartMode.Name = "Image_Fan_SmartMode";
                this.RegisterName(Image_Fan_SmartMode.Name, Image_Fan_SmartMode);
                Image_Fan_SmartMode.Height = 31;
                Image_Fan_SmartMode.Tag = "SmartMode";

                Canvas.SetLeft(Image_Fan_SmartMode, 196);
                Canvas.SetTop(Image_Fan_SmartMode, 85);
                canvas_fan.Children.Add(Image_Fan_SmartMode);
            }

            Image_Fan_SmartMode_Label = new Label();
            {
                Image_Fan_SmartMode_Label.Tag = "SmartMode";
                Image_Fan_SmartMode_Label.Width = 160;
                Image_Fan_SmartMode_Label.Height = 31;
                Image_Fan_SmartMode_Label.FontSize = 14;
                Image_Fan_SmartMode_Label.Name = "Image_Fan_SmartMode_Label";
                this.RegisterName(Image_Fan_SmartMode_Label.Name, Image_Fan_SmartMode_Label);
                Image_Fan_SmartMode_Label.FontWeight = FontWeights.Bold;
                Image_Fan_SmartMode_Label.FontFamily = new FontFamily("Calibri");

                Image_Fan_SmartMode_Label.VerticalContentAlignment = VerticalAlignment.Bottom;
                Image_Fan_SmartMode_Label.HorizontalContentAlignment = HorizontalAlignment.Center;
                Image_Fan_SmartMode_Label.Content = "Smart mode";
                Image_Fan_SmartMode_Label.Foreground = Brushes.White;
                Canvas.SetLeft(Image_Fan_SmartMode_Label, 271);
                Canvas.SetTop(Image_Fan_SmartMode_Label, 85);
                canvas_fan.Children.Add(Image_Fan_SmartMode_Label);
            }

            Image_Fan_SmartMode_Label.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
            Image_Fan_SmartMode_Label.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
            Image_Fan_SmartMode_Label.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            Image_Fan_SmartMode_Label.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);

            // Manual Fan
            Image_Fan_ManualMode = new Image();
            {
                Image_Fan_ManualMode.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Advanced\\" + "Manualbutton_default" + ".png"));
                Image_Fan_ManualMode.Width = 229;
                Image_Fan_ManualMode.Height = 31;
                Image_Fan_ManualMode.Tag = "ManualMode";
                Image_Fan_ManualMode.Name = "Image_Fan_ManualMode";
                this.RegisterName(Image_Fan_ManualMode.Name, Image_Fan_ManualMode);

                Canvas.SetLeft(Image_Fan_ManualMode, 425);
                Canvas.SetTop(Image_Fan_ManualMode, 85);
                canvas_fan.Children.Add(Image_Fan_ManualMode);
            }

            Image_Fan_ManualMode_Label = new Label();
            {
                Image_Fan_ManualMode_Label.Tag = "ManualMode";
                Image_Fan_ManualMode_Label.Width = 160;
                Image_Fan_ManualMode_Label.Height = 31;
                Image_Fan_ManualMode_Label.FontSize = 14;
                Image_Fan_ManualMode_Label.Name = "Image_Fan_ManualMode_Label";
                this.RegisterName(Image_Fan_ManualMode_Label.Name, Image_Fan_ManualMode_Label);
                Image_Fan_ManualMode_Label.FontWeight = FontWeights.Bold;
                Image_Fan_ManualMode_Label.FontFamily = new FontFamily("Calibri");

                Image_Fan_ManualMode_Label.VerticalContentAlignment = VerticalAlignment.Bottom;
                Image_Fan_ManualMode_Label.HorizontalContentAlignment = HorizontalAlignment.Center;
                Image_Fan_ManualMode_Label.Content = "Manual mode";
                Image_Fan_ManualMode_Label.Foreground = Brushes.White;
                Canvas.SetLeft(Image_Fan_ManualMode_Label, 450);
                Canvas.SetTop(Image_Fan_ManualMode_Label, 85);
                canvas_fan.Children.Add(Image_Fan_ManualMode_Label);
            }

            Image_Fan_ManualMode_Label.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
            Image_Fan_ManualMode_Label.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
            Image_Fan_ManualMode_Label.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            Image_Fan_ManualMode_Label.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);

            // 按鈕 set default, Apply, ...
            Image Btn_Default = new Image();
            {
                Btn_Default.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "MainPageBtn\\" + sApplyButton + "_default.png"));   // Default button
                Btn_Default.Name = "Btn_Default";
                this.RegisterName(Btn_Default.Name, Btn_Default);
                Btn_Default.Width = 88;
                Btn_Default.Height = 20;
                canvas_fan.Children.Add(Btn_Default);
                Panel.SetZIndex(Btn_Default, 10);

                Canvas.SetLeft(Btn_Default, 445);
                Canvas.SetTop(Btn_Default, 417);
            }

            Label DefaultTitle = new Label();
            {
                DefaultTitle.Tag = "Default";
                DefaultTitle.Content = "Default";
                DefaultTitle.Name = "Default";
                this.RegisterName(DefaultTitle.Name, DefaultTitle);
                DefaultTitle.Width = 88;
                DefaultTitle.Height = 26;
                DefaultTitle.FontSize = 14;
                DefaultTitle.VerticalContentAlignment = VerticalAlignment.Top;
                DefaultTitle.HorizontalContentAlignment = HorizontalAlignment.Center;
                DefaultTitle.FontFamily = new FontFamily("Calibri");

                SolidColorBrush Color = new SolidColorBrush();
                Color.Color = System.Windows.Media.Color.FromArgb(255, 255, 255, 255);
                DefaultTitle.Foreground = Color;

                canvas_fan.Children.Add(DefaultTitle);
                Panel.SetZIndex(DefaultTitle, 10);

                Canvas.SetLeft(DefaultTitle, 445);
                Canvas.SetTop(DefaultTitle, 413);

                DefaultTitle.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
                DefaultTitle.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
                DefaultTitle.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
                DefaultTitle.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            }

            // Apply button
            Image Btn_Apply = new Image();
            {
                Btn_Apply.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "MainPageBtn\\" + sApplyButton + "_disable.png"));   // Apply button
                Btn_Apply.Name = "Btn_Apply";
                this.RegisterName(Btn_Apply.Name, Btn_Apply);
                Btn_Apply.Width = 88;
                Btn_Apply.Height = 20;
                canvas_manual.Children.Add(Btn_Apply);
                Panel.SetZIndex(Btn_Apply, 10);

                Canvas.SetLeft(Btn_Apply, 349);
                Canvas.SetTop(Btn_Apply, 360);
            }

            Label SetTitle = new Label();
            {
                SetTitle.Tag = "Apply";
                SetTitle.Content = "Apply";
                SetTitle.Width = 88;
                SetTitle.Height = 26;
                SetTitle.FontSize = 14;
                SetTitle.VerticalContentAlignment = VerticalAlignment.Top;
                SetTitle.HorizontalContentAlignment = HorizontalAlignment.Center;
                SetTitle.FontFamily = new FontFamily("Calibri");

                SolidColorBrush Color = new SolidColorBrush();
                Color.Color = System.Windows.Media.Color.FromArgb(255, 255, 255, 255);
                SetTitle.Foreground = Color;

                canvas_manual.Children.Add(SetTitle);
                Panel.SetZIndex(SetTitle, 10);

                Canvas.SetLeft(SetTitle, 349);
                Canvas.SetTop(SetTitle, 356);

                SetTitle.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
                SetTitle.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
                SetTitle.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
                SetTitle.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            }

            // Save button
            Image Btn_Save = new Image();
            {
                Btn_Save.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "MainPageBtn\\" + sApplyButton + "_default.png"));   // Save button
                Btn_Save.Name = "Btn_Save";
                this.RegisterName(Btn_Save.Name, Btn_Save);
                Btn_Save.Width = 88;
                Btn_Save.Height = 20;
                canvas_fan.Children.Add(Btn_Save);
                Panel.SetZIndex(Btn_Save, 10);

                Canvas.SetLeft(Btn_Save, 445);
                Canvas.SetTop(Btn_Save, 445);
            }

            Label SaveTitle = new Label();
            {
                SaveTitle.Tag = "Save";
                SaveTitle.Content = "Save";
                SaveTitle.Name = "Save";
                this.RegisterName(SaveTitle.Name, SaveTitle);
                SaveTitle.Width = 88;
                SaveTitle.Height = 26;
                SaveTitle.FontSize = 14;
                SaveTitle.VerticalContentAlignment = VerticalAlignment.Top;
                SaveTitle.HorizontalContentAlignment = HorizontalAlignment.Center;
                SaveTitle.FontFamily = new FontFamily("Calibri");

                SolidColorBrush Color = new SolidColorBrush();
                Color.Color = System.Windows.Media.Color.FromArgb(255, 255, 255, 255);
                SaveTitle.Foreground = Color;

                canvas_fan.Children.Add(SaveTitle);
                Panel.SetZIndex(SaveTitle, 10);

                Canvas.SetLeft(SaveTitle, 445);
                Canvas.SetTop(SaveTitle, 441);

                SaveTitle.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
                SaveTitle.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
                SaveTitle.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
                SaveTitle.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            }

            // Load button
            Image Btn_Load = new Image();
            {
                Btn_Load.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "MainPageBtn\\" + sApplyButton + "_default.png"));   // Load button
                Btn_Load.Width = 88;
                Btn_Load.Height = 20;
                Btn_Load.Name = "Btn_Load";
                this.RegisterName(Btn_Load.Name, Btn_Load);
                canvas_fan.Children.Add(Btn_Load);
                Panel.SetZIndex(Btn_Load, 10);

                Canvas.SetLeft(Btn_Load, 541);
                Canvas.SetTop(Btn_Load, 445);
            }

            Label LoadTitle = new Label();
            {
                LoadTitle.Tag = "Load";
                LoadTitle.Content = "Load";
                LoadTitle.Name = "Load";
                this.RegisterName(LoadTitle.Name, LoadTitle);
                LoadTitle.Width = 88;
                LoadTitle.Height = 26;
                LoadTitle.FontSize = 14;
                LoadTitle.VerticalContentAlignment = VerticalAlignment.Top;
                LoadTitle.HorizontalContentAlignment = HorizontalAlignment.Center;
                LoadTitle.FontFamily = new FontFamily("Calibri");

                SolidColorBrush Color = new SolidColorBrush();
                Color.Color = System.Windows.Media.Color.FromArgb(255, 255, 255, 255);
                LoadTitle.Foreground = Color;

                canvas_fan.Children.Add(LoadTitle);
                Panel.SetZIndex(LoadTitle, 10);

                Canvas.SetLeft(LoadTitle, 541);
                Canvas.SetTop(LoadTitle, 441);

                LoadTitle.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
                LoadTitle.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
                LoadTitle.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
                LoadTitle.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            }

            canvas_smart.Width = 656;
            canvas_smart.Height = 415;
            canvas_smart.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(Canvas_MouseUp);

            Canvas.SetLeft(canvas_smart, 0);
            Canvas.SetTop(canvas_smart, 85);
            canvas_fan.Children.Add(canvas_smart);

            Label Label_Blue_Item_Title = new Label();
            {
                Label_Blue_Item_Title.Width = 100;
                Label_Blue_Item_Title.Height = 30;
                Label_Blue_Item_Title.FontSize = 14;
                Label_Blue_Item_Title.Name = "Label_Blue_Item_Title";
                this.RegisterName(Label_Blue_Item_Title.Name, Label_Blue_Item_Title);
                Label_Blue_Item_Title.FontFamily = new FontFamily("Calibri");
                Label_Blue_Item_Title.FontWeight = FontWeights.Bold;
                Label_Blue_Item_Title.Content = sMB.SystemInfor(Convert.ToInt16(Fan_AddressValue.系統風扇1), 0);
                Label_Blue_Item_Title.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 158, 158, 158));
                Canvas.SetLeft(Label_Blue_Item_Title, 43);
                Canvas.SetTop(Label_Blue_Item_Title, 102);

                canvas_smart.Children.Add(Label_Blue_Item_Title);
            }

            Label label_FanSpeedValue = new Label();
            {
                label_FanSpeedValue.Width = 108;
                label_FanSpeedValue.Height = 50;
                label_FanSpeedValue.FontSize = 28;
                label_FanSpeedValue.FontFamily = new FontFamily("Calibri");
                label_FanSpeedValue.Name = "label_SmartFanSpeed";
                this.RegisterName(label_FanSpeedValue.Name, label_FanSpeedValue);
                label_FanSpeedValue.Content = sMB.getSYSFan1(false).ToString();
                label_FanSpeedValue.VerticalContentAlignment = VerticalAlignment.Center;
                label_FanSpeedValue.HorizontalContentAlignment = HorizontalAlignment.Left;
                label_FanSpeedValue.Foreground = new SolidColorBrush(label_title_color);
                Canvas.SetLeft(label_FanSpeedValue, 45);
                Canvas.SetTop(label_FanSpeedValue, 130);

                canvas_smart.Children.Add(label_FanSpeedValue);
            }

            Label Label_Item_Title_rpm = new Label();
            {
                Label_Item_Title_rpm.Width = 50;
                Label_Item_Title_rpm.Height = 30;
                Label_Item_Title_rpm.FontWeight = FontWeights.Bold;
                Label_Item_Title_rpm.FontSize = 14;
                Label_Item_Title_rpm.FontFamily = new FontFamily("Calibri");
                Label_Item_Title_rpm.VerticalContentAlignment = VerticalAlignment.Center;
                Label_Item_Title_rpm.HorizontalContentAlignment = HorizontalAlignment.Left;
                Label_Item_Title_rpm.Content = "rpm";
                Label_Item_Title_rpm.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 160, 160, 160));
                Canvas.SetLeft(Label_Item_Title_rpm, 133);
                Canvas.SetTop(Label_Item_Title_rpm, 144);

                canvas_smart.Children.Add(Label_Item_Title_rpm);
            }

            Char symbol = '\u00B0';

            Label Label_SmartTemper = new Label();
            {
                Label_SmartTemper.FontSize = 12;
                Label_SmartTemper.FontWeight = FontWeights.Bold;
                Label_SmartTemper.FontFamily = new FontFamily("Calibri");
                Label_SmartTemper.Content = symbol + "C";
                Label_SmartTemper.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 158, 158, 158));
                Canvas.SetLeft(Label_SmartTemper, 589);
                Canvas.SetTop(Label_SmartTemper, 286);

                canvas_smart.Children.Add(Label_SmartTemper);
            }

            Label Label_Percentage = new Label();
            {
                Label_Percentage.FontSize = 12;
                Label_Percentage.FontWeight = FontWeights.Bold;
                Label_Percentage.FontFamily = new FontFamily("Calibri");

                Label_Percentage.Content = "%";
                Label_Percentage.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 158, 158, 158));
                Canvas.SetLeft(Label_Percentage, 242);
                Canvas.SetTop(Label_Percentage, 79);

                canvas_smart.Children.Add(Label_Percentage);
            }

            Image ad_monitor = new Image();
            {
                ad_monitor.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Advanced\\" + "ad_monitor.png"));
                ad_monitor.Width = 319;
                ad_monitor.Height = 215;
                Canvas.SetLeft(ad_monitor, 262);
                Canvas.SetTop(ad_monitor, 84);
                canvas_smart.Children.Add(ad_monitor);
            }

            smart_chart.BorderBrush = Brushes.Transparent;
            smart_chart.IsEnabled = false;
            smart_chart.Width = 295;
            smart_chart.Height = 200;
            smart_chart.Background = Brushes.Transparent;
            smart_chart.MainHorizontalAxis = null;
            smart_chart.MainVerticalAxis = null;
            smart_chart.Children.Remove(smart_chart.MouseNavigation);
            smart_chart.DefaultContextMenu.Remove();

            // The view is fixed at 0 to 1 horizontally and 0 to 1.05 vertically, so a 100% point
            // (y = 1.0) stays inside with a little headroom. Auto-fit is off so the axes never
            // rescale as points change.
            smart_chart.Viewport.Visible = new DataRect(0, 0, 1.0, 1.05);
            smart_chart.Viewport.AutoFitToView = false;
            Canvas.SetLeft(smart_chart, 283);
            Canvas.SetTop(smart_chart, 90);
            canvas_smart.Children.Add(smart_chart);

            // Read Smart Fan parameter data from CFG
            read_INI = new CommandCenter.Class.Class_INI("C:\\PELRAVEL\\Command Center\\PELRAVELComm.cfg");

            int chart_value=0;
            bool on = false;

            if ((sMB.SystemInfor(Convert.ToInt16(Fan_AddressValue.系統風扇1), 0)) != "")
            {
                int Fan_tempvalue = 0;
                int sys1_value = sMB.getSYSFan1(false);

                // A reading of 32767 or more is taken as invalid and read once more. The second
                // result is used as is, even if it is still out of range.
                if (sys1_value >= 32767)
                    sys1_value = sMB.getSYSFan1(false);

                sMB.getFanControl(Convert.ToInt16(Fan_AddressValue.系統風扇1), out Fan_tempvalue);
                int tempvalue = sMB.getTemp(121, true);

                // Maps the temperature reading onto the chart's 0 to 1 horizontal axis. At 40 °C:
                // 40 × 0.016 − 0.44 = 0.20. At 80 °C: 1.28 − 0.44 = 0.84. Below 40 an extra (40 −
                // t) × 0.0075 is added, so 30 °C gives 0.48 − 0.44 + 0.075 = 0.115.
                sysfan1_CurrentPoint.Add(new Point(System.Convert.ToDouble(((double)tempvalue * 0.016 - 0.44 + (tempvalue<40?((40-tempvalue)*0.0075):0))),
                                                sys1_value > 0 ? System.Convert.ToDouble(Fan_tempvalue * 2 / 125.0 - 0.6) : 0.1));
                sysfan1_data.Add(new Point(((double)tempvalue * 0.016 - 0.44 + (tempvalue < 40 ? ((40 - tempvalue) * 0.0075) : 0)),
                                           sys1_value > 0 ? System.Convert.ToDouble(Fan_tempvalue * 2 / 125.0 - 0.6) : 0.1));

                smart_chart.AddLineGraph(sysfan1_data.AsDataSource(), Color.FromArgb(255, 0, 255, 255), 2);
                
                chart1 = smart_chart.AddLineGraph(sysfan1_CurrentPoint.AsDataSource(),
                   new Pen(Brushes.Blue, 1),
                   new CircleElementPointMarker { Size = 17.0, Brush = Brushes.Cyan , Fill = Brushes.Blue},
                   null);

                // Records this fan's slot in the chart's graph order. The index math used to hide
                // later fans depends on it.
                sysfan1_element = chart_value;
                chart_value++;

                // Marks that one fan's graphs are already shown, so each later fan's graphs start
                // hidden.
                on = true;
                label_pink[0] = "100 %  80 " + symbol + "C / 176 " + symbol + "F";
                label_green[0] = "50 %  40 " + symbol + "C / 83 " + symbol + "F";

                sSmartFanControl_sys1 = new SmartFanControl("SYS");
                {
                    sSmartFanControl_sys1.Name = "SYS_FanControl1";
                    Canvas.SetLeft(sSmartFanControl_sys1, 283);
                    Canvas.SetTop(sSmartFanControl_sys1, 84);
                    canvas_smart.Children.Add(sSmartFanControl_sys1);

                    this.MouseLeftButtonUp += new MouseButtonEventHandler(SmartFan_MouseEnter);
                }

                // Each fan gets its own dial and curve control, all stacked at the same position.
                // Only the selected fan's pair is made visible.
                manualcircle_Fan1 = new ManualCircle(sMB, 3, 0, 0, 0, 0, 0, false);
                manualcircle_Fan1.SetValue(50, true);
                Canvas.SetLeft(manualcircle_Fan1, 312);
                Canvas.SetTop(manualcircle_Fan1, 116);
                Panel.SetZIndex(manualcircle_Fan1, 10);

                canvas_manual.Children.Add(manualcircle_Fan1);
                label_manual[0] = manualcircle_Fan1.MoveSYSCircle;
                label_Advanced_ManualPercentage.Content = label_manual[0];

                // Runs whenever the dial moves. It refreshes the percentage text and, once
                // construction has finished, updates the Apply button state from whether the dial
                // was moved.
                manualcircle_Fan1.CustomDataContextCallback = (() =>
                {
                    label_manual[0] = manualcircle_Fan1.MoveSYSCircle;
                    label_Advanced_ManualPercentage.Content = label_manual[0];

                    // ProcessEnd is only set at the very end of the constructor. Dial updates
                    // triggered while the window is being built therefore leave the Apply button
                    // alone.
                    if (ProcessEnd == true)
                    {
                        bPressStatus = true;
                        Image Btn_Apply_Main = null;
                        // The Apply button lives on canvas_manual, but FindName still finds it
                        // through the window-wide name scope set up above.
                        Btn_Apply_Main = this.canvas_fan.FindName("Btn_Apply") as Image;
                        SetUIBtnStatus(Btn_Apply_Main, 4, (manualcircle_Fan1.getbMove() ? 0 : 3));
                    }

                    return null;
                }); // Update Manual Fan Speed Percentage Number

                int minpercent = 0;
                int min_2percent = 0;
                int max_2percent = 0;
                int maxpercent = 0;
                int lowtempc = 0;
                int lowtemp_2c = 0;
                int hightemp_2c = 0;
                int hightempc = 0;

                if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points == true)
                    sMB.getFanTempControl2(Convert.ToInt16(Fan_AddressValue.系統風扇1), out minpercent, out min_2percent, out max_2percent, out maxpercent, out lowtempc, out lowtemp_2c, out hightemp_2c, out hightempc);
                else
                    sMB.getFanTempControl(Convert.ToInt16(Fan_AddressValue.系統風扇1), out minpercent, out maxpercent, out lowtempc, out hightempc);

                // Smart-mode speeds are clamped to 50 to 100 percent and temperatures to 40 to 80
                // °C. These are the ranges stated in the tooltips and range labels.
                minpercent = (minpercent > 100 ? 100 : (minpercent < 50 ? 50 : minpercent));
                maxpercent = (maxpercent > 100 ? 100 : (maxpercent < 50 ? 50 : maxpercent));
                lowtempc = (lowtempc > 80 ? 80 : (lowtempc < 40 ? 40 : lowtempc));
                hightempc = (hightempc > 80 ? 80 : (hightempc < 40 ? 40 : hightempc));

                // Two points at the same temperature are spread 5 °C apart. For example, low =
                // high = 60 puts the min point at 55 and the max point at 65.
                sSmartFanControl_sys1.SetPositionForMinValue(((lowtempc == hightempc)?(hightempc - 5):(lowtempc)), minpercent, "SYS");    // lowtemp , minpercent
                sSmartFanControl_sys1.SetPositionForMaxValue(((hightempc == lowtempc)?(lowtempc + 5):(hightempc)), maxpercent, "SYS");     // hightemp, maxpercent

                Fan1LowTempValue = lowtempc;
                Fan1MinSpeedValue =  minpercent;
                Fan1HighTempValue = hightempc;
                Fan1MaxSpeedValue =  maxpercent;

                label_pink[0] = sSmartFanControl_sys1.MoveSYSPointMax;
                label_green[0] = sSmartFanControl_sys1.MoveSYSPointMin;
                Label_Green_Item.Content = label_green[0];
                Label_Pink_Item.Content = label_pink[0];

                if(MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points == true)
                {
                    // Keeps the four-point curve ordered. The inner speed points stay between
                    // minpercent and maxpercent, and the inner temperatures stay between lowtempc
                    // and hightempc.
                    min_2percent = (min_2percent > max_2percent ? max_2percent : (min_2percent < minpercent ? minpercent : min_2percent));
                    max_2percent = (max_2percent > maxpercent ? maxpercent : (max_2percent < min_2percent ? min_2percent : max_2percent));

                    lowtemp_2c = (lowtemp_2c > hightemp_2c ? hightemp_2c : (lowtemp_2c < lowtempc ? lowtempc : lowtemp_2c));
                    hightemp_2c = (hightemp_2c > hightempc ? hightempc : (hightemp_2c < lowtemp_2c ? lowtemp_2c : hightemp_2c));

                    // In four-point mode the outer points are placed again. Any outer point equal
                    // to its inner neighbour is pushed 5 °C outward.
                    sSmartFanControl_sys1.SetPositionForMinValue(((lowtempc == lowtemp_2c) ? (lowtemp_2c - 5) : (lowtempc)), minpercent, "SYS");    // lowtemp , minpercent
                    sSmartFanControl_sys1.SetPositionForMaxValue(((hightempc == hightemp_2c) ? (hightemp_2c + 5) : (hightempc)), maxpercent, "SYS");     // hightemp, maxpercent

                    // An inner point that matches an outer point or the other inner point is moved
                    // 5 °C inward, so no two handles overlap.
                    sSmartFanControl_sys1.SetPositionForMin_2Value(((lowtemp_2c == lowtempc) ? (lowtempc + 5) : ((lowtemp_2c == hightemp_2c) ? (hightemp_2c - 5) : (lowtemp_2c))), 
                                                                    min_2percent, "SYS");    // lowtemp , minpercent
                    sSmartFanControl_sys1.SetPositionForMax_2Value(((hightemp_2c == lowtemp_2c) ? (lowtemp_2c + 5) : ((hightemp_2c == hightempc) ? (hightempc - 5) : (hightemp_2c))), 
                                                                    max_2percent, "SYS");   // hightemp, maxpercent

                    Fan1sLowTempValue = lowtemp_2c;
                    Fan1sMinSpeedValue = min_2percent;
                    Fan1sHighTempValue = hightemp_2c;
                    Fan1sMaxSpeedValue = max_2percent;
                }

                // Runs whenever a smart-curve point changes. While the mouse is still held down,
                // only the labels are updated. On release the curve is sent on, but if a profile
                // load is in progress it waits until that load has finished.
                sSmartFanControl_sys1.CustomDataContextCallback = (() =>
                {
                    label_pink[0] = sSmartFanControl_sys1.MoveSYSPointMax;
                    label_green[0] = sSmartFanControl_sys1.MoveSYSPointMin;
                    Label_Green_Item.Content = label_green[0];
                    Label_Pink_Item.Content = label_pink[0];

                    if (sSmartFanControl_sys1.MouseStatus == false)
                    {
                        if (sSmartFanControl_sys1.SmartFanLoad == true)
                        {
                            if (sSmartFanControl_sys1.SmartFanLoadEnd == true)
                                SetSmartFanControl(sSmartFanControl_sys1, Convert.ToInt16(Fan_AddressValue.系統風扇1));
                        }
                        else
                            SetSmartFanControl(sSmartFanControl_sys1, Convert.ToInt16(Fan_AddressValue.系統風扇1));

                        Smart1FanMove = true;
                    }

                    bSmart1FanMove = true;

                    for (int i = 0; i < sysfan1_data.Count; i++)
                    {
                        sysfan1_data.RemoveAt(i);
                    }

                    return null;
                }); // Update Smart Fan Speed Percentage Number
                // Starting speed value is 50, the bottom of the allowed range.
                Fan1SpeedValue = 50;
            }

            if ((sMB.SystemInfor(Convert.ToInt16(Fan_AddressValue.系統風扇2), 0)) != "")
            {
                int Fan_tempvalue = 0;
                int sys2_value = sMB.getSYSFan2(false);

                if (sys2_value >= 32767)
                    sys2_value = sMB.getSYSFan2(false);

                sMB.getFanControl(Convert.ToInt16(Fan_AddressValue.系統風扇2), out Fan_tempvalue);
                int tempvalue = sMB.getTemp(121, true);

                sysfan2_CurrentPoint.Add(new Point(System.Convert.ToDouble(((double)tempvalue * 0.016 - 0.44 + (tempvalue < 40 ? ((40 - tempvalue) * 0.0075) : 0))),
                                                sys2_value > 0 ? System.Convert.ToDouble(Fan_tempvalue * 2 / 125.0 - 0.6) : 0.1));
                sysfan2_data.Add(new Point(((double)tempvalue * 0.016 - 0.44 + (tempvalue < 40 ? ((40 - tempvalue) * 0.0075) : 0)),
                                   sys2_value > 0 ? System.Convert.ToDouble(Fan_tempvalue * 2 / 125.0 - 0.6) : 0.1));
                smart_chart.AddLineGraph(sysfan2_data.AsDataSource(), Color.FromArgb(255, 0, 255, 255), 2);

                chart2 = smart_chart.AddLineGraph(sysfan2_CurrentPoint.AsDataSource(),
                    new Pen(Brushes.Blue,1), 
                    new CircleElementPointMarker { Size = 17.0, Brush = Brushes.Cyan, Fill = Brushes.Blue },
                    null);

                sysfan2_element = chart_value;
                chart_value++;

                if (on)
                {
                    // Each fan adds two LineGraphs in a row: the curve, then the current-point
                    // marker. So a fan's curve sits at index element × 2. Only the first fan found
                    // stays visible; later fans start hidden.
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan2_element * 2).Visibility = Visibility.Hidden;
                    chart2.MarkerGraph.Visibility = Visibility.Hidden;
                }

                on = true;
                label_pink[1] = "100 %  80 " + symbol + "C / 176 " + symbol + "F";
                label_green[1] = "50 %  40 " + symbol + "C / 83 " + symbol + "F";

                sSmartFanControl_sys2 = new SmartFanControl("SYS");
                {
                    sSmartFanControl_sys2.Name = "SYS_FanControl2";
                    Canvas.SetLeft(sSmartFanControl_sys2, 283);
                    Canvas.SetTop(sSmartFanControl_sys2, 84);
                    canvas_smart.Children.Add(sSmartFanControl_sys2);

                    sSmartFanControl_sys2.Visibility = Visibility.Hidden;
                }

                manualcircle_Fan2 = new ManualCircle(sMB, 3, 0, 0, 0, 0, 0, false);
                manualcircle_Fan2.SetValue(50, true);
                Canvas.SetLeft(manualcircle_Fan2, 312);
                Canvas.SetTop(manualcircle_Fan2, 116);
                Panel.SetZIndex(manualcircle_Fan2, 10);

                canvas_manual.Children.Add(manualcircle_Fan2);

                manualcircle_Fan2.Visibility = Visibility.Hidden;

                label_manual[1] = manualcircle_Fan2.MoveSYSCircle;

                manualcircle_Fan2.CustomDataContextCallback = (() =>
                {
                    label_manual[1] = manualcircle_Fan2.MoveSYSCircle;
                    label_Advanced_ManualPercentage.Content = label_manual[1];

                    if (ProcessEnd == true)
                    {
                        bPressStatus = true;
                        Image Btn_Apply_Main = null;
                        Btn_Apply_Main = this.canvas_fan.FindName("Btn_Apply") as Image;
                        SetUIBtnStatus(Btn_Apply_Main, 4, (manualcircle_Fan2.getbMove() ? 0 : 3));
                    }

                    return null;
                }); // Update Manual Fan Speed Percentage Number

                int minpercent = 0;
                int min_2percent = 0;
                int max_2percent = 0;
                int maxpercent = 0;
                int lowtempc = 0;
                int lowtemp_2c = 0;
                int hightemp_2c = 0;
                int hightempc = 0;

                if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points == true)
                    sMB.getFanTempControl2(Convert.ToInt16(Fan_AddressValue.系統風扇2), out minpercent, out min_2percent, out max_2percent, out maxpercent, out lowtempc, out lowtemp_2c, out hightemp_2c, out hightempc);
                else
                    sMB.getFanTempControl(Convert.ToInt16(Fan_AddressValue.系統風扇2), out minpercent, out maxpercent, out lowtempc, out hightempc);

                minpercent = (minpercent > 100 ? 100 : (minpercent < 50 ? 50 : minpercent));
                maxpercent = (maxpercent > 100 ? 100 : (maxpercent < 50 ? 50 : maxpercent));
                lowtempc = (lowtempc > 80 ? 80 : (lowtempc < 40 ? 40 : lowtempc));
                hightempc = (hightempc > 80 ? 80 : (hightempc < 40 ? 40 : hightempc));
                sSmartFanControl_sys2.SetPositionForMinValue(((lowtempc == hightempc) ? (hightempc - 5) : (lowtempc)), minpercent, "SYS");    // lowtemp , minpercent
                sSmartFanControl_sys2.SetPositionForMaxValue(((hightempc == lowtempc) ? (lowtempc + 5) : (hightempc)), maxpercent, "SYS");     // hightemp, maxpercent
                Fan2LowTempValue = lowtempc;
                Fan2MinSpeedValue =  minpercent;
                Fan2HighTempValue = hightempc;
                Fan2MaxSpeedValue =  maxpercent;

                label_pink[1] = sSmartFanControl_sys2.MoveSYSPointMax;
                label_green[1] = sSmartFanControl_sys2.MoveSYSPointMin;

                if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points == true)
                {
                    min_2percent = (min_2percent > max_2percent ? max_2percent : (min_2percent < minpercent ? minpercent : min_2percent));
                    max_2percent = (max_2percent > maxpercent ? maxpercent : (max_2percent < min_2percent ? min_2percent : max_2percent));
                    
                    lowtemp_2c = (lowtemp_2c > hightemp_2c ? hightemp_2c : (lowtemp_2c < lowtempc ? lowtempc : lowtemp_2c));
                    hightemp_2c = (hightemp_2c > hightempc ? hightempc : (hightemp_2c < lowtemp_2c ? lowtemp_2c : hightemp_2c));

                    sSmartFanControl_sys2.SetPositionForMinValue(((lowtempc == lowtemp_2c) ? (lowtemp_2c - 5) : (lowtempc)), minpercent, "SYS");    // lowtemp , minpercent
                    sSmartFanControl_sys2.SetPositionForMaxValue(((hightempc == hightemp_2c) ? (hightemp_2c + 5) : (hightempc)), maxpercent, "SYS");     // hightemp, maxpercent

                    sSmartFanControl_sys2.SetPositionForMin_2Value(((lowtemp_2c == lowtempc) ? (lowtempc + 5) : ((lowtemp_2c == hightemp_2c) ? (hightemp_2c - 5) : (lowtemp_2c))),
                                                                    min_2percent, "SYS");    // lowtemp , minpercent
                    sSmartFanControl_sys2.SetPositionForMax_2Value(((hightemp_2c == lowtemp_2c) ? (lowtemp_2c + 5) : ((hightemp_2c == hightempc) ? (hightempc - 5) : (hightemp_2c))),
                                                                    max_2percent, "SYS");   // hightemp, maxpercent

                    Fan2sLowTempValue = lowtemp_2c;
                    Fan2sMinSpeedValue = min_2percent;
                    Fan2sHighTempValue = hightemp_2c;
                    Fan2sMaxSpeedValue = max_2percent;
                }

                sSmartFanControl_sys2.CustomDataContextCallback = (() =>
                {
                    label_pink[1] = sSmartFanControl_sys2.MoveSYSPointMax;
                    label_green[1] = sSmartFanControl_sys2.MoveSYSPointMin;
                    Label_Green_Item.Content = label_green[1];
                    Label_Pink_Item.Content = label_pink[1];

                    if (sSmartFanControl_sys2.MouseStatus == false)
                    {
                        if (sSmartFanControl_sys2.SmartFanLoad == true)
                        {
                            if (sSmartFanControl_sys2.SmartFanLoadEnd == true)
                                SetSmartFanControl(sSmartFanControl_sys2, Convert.ToInt16(Fan_AddressValue.系統風扇2));
                        }
                        else
                            SetSmartFanControl(sSmartFanControl_sys2, Convert.ToInt16(Fan_AddressValue.系統風扇2));

                        Smart2FanMove = true;
                    }

                    bSmart2FanMove = true;

                    for (int i = 0; i < sysfan2_data.Count; i++)
                    {
                        sysfan2_data.RemoveAt(i);
                    }

                    return null;
                }); // Update Smart Fan Speed Percentage Number

                Fan2SpeedValue = 50;
            }

            if ((sMB.SystemInfor(Convert.ToInt16(Fan_AddressValue.系統風扇3), 0)) != "")
            {
                int Fan_tempvalue = 0;
                int sys3_value = sMB.getSYSFan3(false);

                if (sys3_value >= 32767)
                    sys3_value = sMB.getSYSFan3(false);

                sMB.getFanControl(Convert.ToInt16(Fan_AddressValue.系統風扇3), out Fan_tempvalue);
                int tempvalue = sMB.getTemp(121, true);

                sysfan3_CurrentPoint.Add(new Point(System.Convert.ToDouble(((double)tempvalue * 0.016 - 0.44 + (tempvalue < 40 ? ((40 - tempvalue) * 0.0075) : 0))),
                                                sys3_value > 0 ? System.Convert.ToDouble(Fan_tempvalue * 2 / 125.0 - 0.6) : 0.1));
                sysfan3_data.Add(new Point(((double)tempvalue * 0.016 - 0.44 + (tempvalue < 40 ? ((40 - tempvalue) * 0.0075) : 0)),
                                   sys3_value > 0 ? System.Convert.ToDouble(Fan_tempvalue * 2 / 125.0 - 0.6) : 0.1));
                smart_chart.AddLineGraph(sysfan3_data.AsDataSource(), Color.FromArgb(255, 0, 255, 255), 2);

                chart3 = smart_chart.AddLineGraph(sysfan3_CurrentPoint.AsDataSource(),
                    new Pen(Brushes.Blue, 1),
                    new CircleElementPointMarker { Size = 17.0, Brush = Brushes.Cyan, Fill = Brushes.Blue },
                    null);

                sysfan3_element = chart_value;
                chart_value++;

                if (on)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan3_element * 2).Visibility = Visibility.Hidden;
                    chart3.MarkerGraph.Visibility = Visibility.Hidden;
                }

                on = true;
                label_pink[2] = "100 %  80 " + symbol + "C / 176 " + symbol + "F";
                label_green[2] = "50 %  40 " + symbol + "C / 83 " + symbol + "F";

                sSmartFanControl_sys3 = new SmartFanControl("SYS");
                {
                    sSmartFanControl_sys3.Tag = "SYS_FanControl3";
                    Canvas.SetLeft(sSmartFanControl_sys3, 283);
                    Canvas.SetTop(sSmartFanControl_sys3, 84);
                    canvas_smart.Children.Add(sSmartFanControl_sys3);

                    sSmartFanControl_sys3.Visibility = Visibility.Hidden;
                }

                manualcircle_Fan3 = new ManualCircle(sMB, 3, 0, 0, 0, 0, 0, false);
                manualcircle_Fan3.SetValue(50, true);
                Canvas.SetLeft(manualcircle_Fan3, 312);
                Canvas.SetTop(manualcircle_Fan3, 116);
                Panel.SetZIndex(manualcircle_Fan3, 10);

                canvas_manual.Children.Add(manualcircle_Fan3);
                manualcircle_Fan3.Visibility = Visibility.Hidden;

                label_manual[2] = manualcircle_Fan3.MoveSYSCircle;

                manualcircle_Fan3.CustomDataContextCallback = (() =>
                {
                    label_manual[2] = manualcircle_Fan3.MoveSYSCircle;
                    label_Advanced_ManualPercentage.Content = label_manual[2];

                    if (ProcessEnd == true)
                    {
                        bPressStatus = true;
                        Image Btn_Apply_Main = null;
                        Btn_Apply_Main = this.canvas_fan.FindName("Btn_Apply") as Image;
                        SetUIBtnStatus(Btn_Apply_Main, 4, (manualcircle_Fan3.getbMove() ? 0 : 3));
                    }

                    return null;
                }); // Update Manual Fan Speed Percentage Number

                int minpercent = 0;
                int min_2percent = 0;
                int max_2percent = 0;
                int maxpercent = 0;
                int lowtempc = 0;
                int lowtemp_2c = 0;
                int hightemp_2c = 0;
                int hightempc = 0;

                if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points == true)
                    sMB.getFanTempControl2(Convert.ToInt16(Fan_AddressValue.系統風扇3), out minpercent, out min_2percent, out max_2percent, out maxpercent, out lowtempc, out lowtemp_2c, out hightemp_2c, out hightempc);
                else
                    sMB.getFanTempControl(Convert.ToInt16(Fan_AddressValue.系統風扇3), out minpercent, out maxpercent, out lowtempc, out hightempc);

                minpercent = (minpercent > 100 ? 100 : (minpercent < 50 ? 50 : minpercent));
                maxpercent = (maxpercent > 100 ? 100 : (maxpercent < 50 ? 50 : maxpercent));
                lowtempc = (lowtempc > 80 ? 80 : (lowtempc < 40 ? 40 : lowtempc));
                hightempc = (hightempc > 80 ? 80 : (hightempc < 40 ? 40 : hightempc));

                sSmartFanControl_sys3.SetPositionForMinValue(((lowtempc == hightempc) ? (hightempc - 5) : (lowtempc)), minpercent, "SYS");    // lowtemp , minpercent
                sSmartFanControl_sys3.SetPositionForMaxValue(((hightempc == lowtempc) ? (lowtempc + 5) : (hightempc)), maxpercent, "SYS");     // hightemp, maxpercent
                Fan3LowTempValue = lowtempc;
                Fan3MinSpeedValue =  minpercent;
                Fan3HighTempValue = hightempc;
                Fan3MaxSpeedValue =  maxpercent;

                label_pink[2] = sSmartFanControl_sys3.MoveSYSPointMax;
                label_green[2] = sSmartFanControl_sys3.MoveSYSPointMin;

                if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points == true)
                {
                    min_2percent = (min_2percent > max_2percent ? max_2percent : (min_2percent < minpercent ? minpercent : min_2percent));
                    max_2percent = (max_2percent > maxpercent ? maxpercent : (max_2percent < min_2percent ? min_2percent : max_2percent));

                    lowtemp_2c = (lowtemp_2c > hightemp_2c ? hightemp_2c : (lowtemp_2c < lowtempc ? lowtempc : lowtemp_2c));
                    hightemp_2c = (hightemp_2c > hightempc ? hightempc : (hightemp_2c < lowtemp_2c ? lowtemp_2c : hightemp_2c));

                    sSmartFanControl_sys3.SetPositionForMinValue(((lowtempc == lowtemp_2c) ? (lowtemp_2c - 5) : (lowtempc)), minpercent, "SYS");    // lowtemp , minpercent
                    sSmartFanControl_sys3.SetPositionForMaxValue(((hightempc == hightemp_2c) ? (hightemp_2c + 5) : (hightempc)), maxpercent, "SYS");     // hightemp, maxpercent

                    sSmartFanControl_sys3.SetPositionForMin_2Value(((lowtemp_2c == lowtempc) ? (lowtempc + 5) : ((lowtemp_2c == hightemp_2c) ? (hightemp_2c - 5) : (lowtemp_2c))),
                                                                    min_2percent, "SYS");    // lowtemp , minpercent
                    sSmartFanControl_sys3.SetPositionForMax_2Value(((hightemp_2c == lowtemp_2c) ? (lowtemp_2c + 5) : ((hightemp_2c == hightempc) ? (hightempc - 5) : (hightemp_2c))),
                                                                    max_2percent, "SYS");   // hightemp, maxpercent

                    Fan3sLowTempValue = lowtemp_2c;
                    Fan3sMinSpeedValue = min_2percent;
                    Fan3sHighTempValue = hightemp_2c;
                    Fan3sMaxSpeedValue = max_2percent;
                }

                sSmartFanControl_sys3.CustomDataContextCallback = (() =>
                {
                    label_pink[2] = sSmartFanControl_sys3.MoveSYSPointMax;
                    label_green[2] = sSmartFanControl_sys3.MoveSYSPointMin;
                    Label_Green_Item.Content = label_green[2];
                    Label_Pink_Item.Content = label_pink[2];

                    if (sSmartFanControl_sys3.MouseStatus == false)
                    {
                        if (sSmartFanControl_sys3.SmartFanLoad == true)
                        {
                            if (sSmartFanControl_sys3.SmartFanLoadEnd == true)
                                SetSmartFanControl(sSmartFanControl_sys3, Convert.ToInt16(Fan_AddressValue.系統風扇3));
                        }
                        else
                            SetSmartFanControl(sSmartFanControl_sys3, Convert.ToInt16(Fan_AddressValue.系統風扇3));

                        Smart3FanMove = true;
                    }

                    bSmart3FanMove = true;

                    for (int i = 0; i < sysfan3_data.Count; i++)
                    {
                        sysfan3_data.RemoveAt(i);
                    }

                    return null;
                }); // Update Smart Fan Speed Percentage Number

                Fan3SpeedValue = 50;
            }

            if ((sMB.SystemInfor(Convert.ToInt16(Fan_AddressValue.系統風扇4), 0)) != "")
            {
                int Fan_tempvalue = 0;
                int sys4_value = sMB.getSYSFan4(false);

                if (sys4_value >= 32767)
                    sys4_value = sMB.getSYSFan4(false);

                sMB.getFanControl(Convert.ToInt16(Fan_AddressValue.系統風扇4), out Fan_tempvalue);
                int tempvalue = sMB.getTemp(121, true);

                sysfan4_CurrentPoint.Add(new Point(System.Convert.ToDouble(((double)tempvalue * 0.016 - 0.44 + (tempvalue < 40 ? ((40 - tempvalue) * 0.0075) : 0))),
                                                    sys4_value > 0 ? System.Convert.ToDouble(Fan_tempvalue * 2 / 125.0 - 0.6) : 0.1));
                sysfan4_data.Add(new Point(((double)tempvalue * 0.016 - 0.44 + (tempvalue < 40 ? ((40 - tempvalue) * 0.0075) : 0)),
                                   sys4_value > 0 ? System.Convert.ToDouble(Fan_tempvalue * 2 / 125.0 - 0.6) : 0.1));

                smart_chart.AddLineGraph(sysfan4_data.AsDataSource(), Color.FromArgb(255, 0, 255, 255), 2);

                chart4 = smart_chart.AddLineGraph(sysfan4_CurrentPoint.AsDataSource(),
                    new Pen(Brushes.Blue, 1),
                    new CircleElementPointMarker { Size = 17.0, Brush = Brushes.Cyan, Fill = Brushes.Blue },
                    null);

                sysfan4_element = chart_value;
                chart_value++;

                if (on)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan4_element * 2).Visibility = Visibility.Hidden;
                    chart4.MarkerGraph.Visibility = Visibility.Hidden;
                }

                on = true;
                label_pink[3] = "100 %  80 " + symbol + "C / 176 " + symbol + "F";
                label_green[3] = "50 %  40 " + symbol + "C / 83 " + symbol + "F";

                sSmartFanControl_sys4 = new SmartFanControl("SYS");
                {
                    sSmartFanControl_sys4.Tag = "SYS_FanControl4";
                    Canvas.SetLeft(sSmartFanControl_sys4, 283);
                    Canvas.SetTop(sSmartFanControl_sys4, 84);
                    canvas_smart.Children.Add(sSmartFanControl_sys4);

                    sSmartFanControl_sys4.Visibility = Visibility.Hidden;
                }

                manualcircle_Fan4 = new ManualCircle(sMB, 3, 0, 0, 0, 0, 0, false);
                manualcircle_Fan4.SetValue(50, true);
                Canvas.SetLeft(manualcircle_Fan4, 312);
                Canvas.SetTop(manualcircle_Fan4, 116);
                Panel.SetZIndex(manualcircle_Fan4, 10);

                canvas_manual.Children.Add(manualcircle_Fan4);
                manualcircle_Fan4.Visibility = Visibility.Hidden;

                label_manual[3] = manualcircle_Fan4.MoveSYSCircle;

                manualcircle_Fan4.CustomDataContextCallback = (() =>
                {
                    label_manual[3] = manualcircle_Fan4.MoveSYSCircle;
                    label_Advanced_ManualPercentage.Content = label_manual[3];

                    if (ProcessEnd == true)
                    {
                        bPressStatus = true;
                        Image Btn_Apply_Main = null;
                        Btn_Apply_Main = this.canvas_fan.FindName("Btn_Apply") as Image;
                        SetUIBtnStatus(Btn_Apply_Main, 4, (manualcircle_Fan4.getbMove() ? 0 : 3));
                    }

                    return null;
                }); // Update Manual Fan Speed Percentage Number

                int minpercent = 0;
                int maxpercent = 0;
                int lowtempc = 0;
                int hightempc = 0;

                sMB.getFanTempControl(Convert.ToInt16(Fan_AddressValue.系統風扇4), out minpercent, out maxpercent, out lowtempc, out hightempc);

                minpercent = (minpercent > 100 ? 100 : (minpercent < 50 ? 50 : minpercent));
                maxpercent = (maxpercent > 100 ? 100 : (maxpercent < 50 ? 50 : maxpercent));
                lowtempc = (lowtempc > 80 ? 80 : (lowtempc < 40 ? 40 : lowtempc));
                hightempc = (hightempc > 80 ? 80 : (hightempc < 40 ? 40 : hightempc));

                sSmartFanControl_sys4.SetPositionForMinValue(((lowtempc == hightempc) ? (hightempc - 5) : (lowtempc)), minpercent, "SYS");    // lowtemp , minpercent
                sSmartFanControl_sys4.SetPositionForMaxValue(((hightempc == lowtempc) ? (lowtempc + 5) : (hightempc)), maxpercent, "SYS");     // hightemp, maxpercent

                Fan4LowTempValue = lowtempc;
                Fan4MinSpeedValue =  minpercent;
                Fan4HighTempValue = hightempc;
                Fan4MaxSpeedValue =  maxpercent;

                label_pink[3] = sSmartFanControl_sys4.MoveSYSPointMax;
                label_green[3] = sSmartFanControl_sys4.MoveSYSPointMin;

                sSmartFanControl_sys4.CustomDataContextCallback = (() =>
                {
                    label_pink[3] = sSmartFanControl_sys4.MoveSYSPointMax;
                    label_green[3] = sSmartFanControl_sys4.MoveSYSPointMin;
                    Label_Green_Item.Content = label_green[3];
                    Label_Pink_Item.Content = label_pink[3];

                    if (sSmartFanControl_sys4.MouseStatus == false)
                    {
                        if (sSmartFanControl_sys4.SmartFanLoad == true)
                        {
                            if (sSmartFanControl_sys4.SmartFanLoadEnd == true)
                                SetSmartFanControl(sSmartFanControl_sys4, Convert.ToInt16(Fan_AddressValue.系統風扇4));
                        }
                        else
                            SetSmartFanControl(sSmartFanControl_sys4, Convert.ToInt16(Fan_AddressValue.系統風扇4));

                        Smart4FanMove = true;
                    }

                    bSmart4FanMove = true;

                    for (int i = 0; i < sysfan4_data.Count; i++)
                    {
                        sysfan4_data.RemoveAt(i);
                    }

                    return null;
                }); // Update Smart Fan Speed Percentage Number

                Fan4SpeedValue = 50;
            }

            if ((sMB.SystemInfor(Convert.ToInt16(Fan_AddressValue.系統風扇5), 0)) != "")
            {
                int Fan_tempvalue = 0;
                int sys5_value = sMB.getSYSFan5(false);

                if (sys5_value >= 32767)
                    sys5_value = sMB.getSYSFan5(false);

                sMB.getFanControl(Convert.ToInt16(Fan_AddressValue.系統風扇5), out Fan_tempvalue);
                int tempvalue = sMB.getTemp(121, true);

                sysfan5_CurrentPoint.Add(new Point(System.Convert.ToDouble(((double)tempvalue * 0.016 - 0.44 + (tempvalue < 40 ? ((40 - tempvalue) * 0.0075) : 0))),
                                                    sys5_value > 0 ? System.Convert.ToDouble(Fan_tempvalue * 2 / 125.0 - 0.6) : 0.1));
                sysfan5_data.Add(new Point(((double)tempvalue * 0.016 - 0.44 + (tempvalue < 40 ? ((40 - tempvalue) * 0.0075) : 0)),
                                   sys5_value > 0 ? System.Convert.ToDouble(Fan_tempvalue * 2 / 125.0 - 0.6) : 0.1));
                smart_chart.AddLineGraph(sysfan5_data.AsDataSource(), Color.FromArgb(255, 0, 255, 255), 2);

                chart5 = smart_chart.AddLineGraph(sysfan5_CurrentPoint.AsDataSource(),
                    new Pen(Brushes.Blue, 1),
                    new CircleElementPointMarker { Size = 17.0, Brush = Brushes.Cyan, Fill = Brushes.Blue },
                    null);

                sysfan5_element = chart_value;

                if (on)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan5_element * 2).Visibility = Visibility.Hidden;
                    chart5.MarkerGraph.Visibility = Visibility.Hidden;
                }

                on = true;
                label_pink[4] = "100 %  80 " + symbol + "C / 176 " + symbol + "F";
                label_green[4] = "50 %  40 " + symbol + "C / 83 " + symbol + "F";
                sSmartFanControl_sys5 = new SmartFanControl("SYS");
                {
                    sSmartFanControl_sys5.Tag = "SYS_FanControl5";
                    Canvas.SetLeft(sSmartFanControl_sys5, 283);
                    Canvas.SetTop(sSmartFanControl_sys5, 84);
                    canvas_smart.Children.Add(sSmartFanControl_sys5);

                    sSmartFanControl_sys5.Visibility = Visibility.Hidden;
                }

                manualcircle_Fan5 = new ManualCircle(sMB, 3, 0, 0, 0, 0, 0, false);
                manualcircle_Fan5.SetValue(50, true);
                Canvas.SetLeft(manualcircle_Fan5, 312);
                Canvas.SetTop(manualcircle_Fan5, 116);
                Panel.SetZIndex(manualcircle_Fan5, 10);

                canvas_manual.Children.Add(manualcircle_Fan5);
                manualcircle_Fan5.Visibility = Visibility.Hidden;

                label_manual[4] = manualcircle_Fan5.MoveSYSCircle;

                manualcircle_Fan5.CustomDataContextCallback = (() =>
                {
                    label_manual[4] = manualcircle_Fan5.MoveSYSCircle;
                    label_Advanced_ManualPercentage.Content = label_manual[4];

                    if (ProcessEnd == true)
                    {
                        bPressStatus = true;
                        Image Btn_Apply_Main = null;
                        Btn_Apply_Main = this.canvas_fan.FindName("Btn_Apply") as Image;
                        SetUIBtnStatus(Btn_Apply_Main, 4, (manualcircle_Fan5.getbMove() ? 0 : 3));
                    }

                    return null;
                }); // Update Manual Fan Speed Percentage Number

                int minpercent = 0;
                int maxpercent = 0;
                int lowtempc = 0;
                int hightempc = 0;

                sMB.getFanTempControl(Convert.ToInt16(Fan_AddressValue.系統風扇5), out minpercent, out maxpercent, out lowtempc, out hightempc, false);

                minpercent = (minpercent > 100 ? 100 : (minpercent < 50 ? 50 : minpercent));
                maxpercent = (maxpercent > 100 ? 100 : (maxpercent < 50 ? 50 : maxpercent));
                lowtempc = (lowtempc > 80 ? 80 : (lowtempc < 40 ? 40 : lowtempc));
                hightempc = (hightempc > 80 ? 80 : (hightempc < 40 ? 40 : hightempc));

                sSmartFanControl_sys5.SetPositionForMinValue(((lowtempc == hightempc) ? (hightempc - 5) : (lowtempc)), minpercent, "SYS");    // lowtemp , minpercent
                sSmartFanControl_sys5.SetPositionForMaxValue(((hightempc == lowtempc) ? (lowtempc + 5) : (hightempc)), maxpercent, "SYS");     // hightemp, maxpercent

                Fan5LowTempValue = lowtempc;
                Fan5MinSpeedValue =  minpercent;
                Fan5HighTempValue = hightempc;
                Fan5MaxSpeedValue =  maxpercent;
                label_pink[4] = sSmartFanControl_sys5.MoveSYSPointMax;
                label_green[4] = sSmartFanControl_sys5.MoveSYSPointMin;

                sSmartFanControl_sys5.CustomDataContextCallback = (() =>
                {
                    label_pink[4] = sSmartFanControl_sys5.MoveSYSPointMax;
                    label_green[4] = sSmartFanControl_sys5.MoveSYSPointMin;
                    Label_Green_Item.Content = label_green[4];
                    Label_Pink_Item.Content = label_pink[4];

                    if (sSmartFanControl_sys5.MouseStatus == false)
                    {
                        if (sSmartFanControl_sys5.SmartFanLoad == true)
                        {
                            if (sSmartFanControl_sys5.SmartFanLoadEnd == true)
                                SetSmartFanControl(sSmartFanControl_sys5, Convert.ToInt16(Fan_AddressValue.系統風扇5));
                        }
                        else
                            SetSmartFanControl(sSmartFanControl_sys5, Convert.ToInt16(Fan_AddressValue.系統風扇5));

                        Smart5FanMove = true;
                    }

                    bSmart5FanMove = true;

                    for (int i = 0; i < sysfan5_data.Count; i++)
                    {
                        sysfan5_data.RemoveAt(i);
                    }

                    return null;
                }); // Update Smart Fan Speed Percentage Number

                Fan5SpeedValue = 50;
            }

            // Only the first fan present loads its stored mode and values here. A negative mode
            // means nothing is stored, so the board's default curve is read instead.
            int Mode = 0;
            int cpu_ss = 0, cpu_st = 0, cpu_vt = 0, cpu_acc = 0, cpu_log = 0, cpu_at = 0, cpu_bit = 0, cpu_uac = 0;
            // Check Smart Fan
            if ((sMB.SystemInfor(Convert.ToInt16(Fan_AddressValue.系統風扇1), 0)) != "")
            {
                Mode = Load1FanMode();

                if (Mode < 0)
                {
                    if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points == true)
                        sMB.getDefaultFanTempControl2(Convert.ToInt16(Fan_AddressValue.系統風扇1), out cpu_ss, out cpu_st, out cpu_vt, out cpu_acc, out cpu_log, out cpu_at, out cpu_bit, out cpu_uac);
                    else
                        sMB.getDefaultFanTempControl(Convert.ToInt16(Fan_AddressValue.系統風扇1), out cpu_ss, out cpu_acc, out cpu_log, out cpu_uac);
                }
                else
                    Load1FanValue((Mode > 0) ? true : false);
            }
            else if ((sMB.SystemInfor(Convert.ToInt16(Fan_AddressValue.系統風扇2), 0)) != "")
            {
                Mode = Load2FanMode();

                if (Mode < 0)
                {
                    if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points == true)
                        sMB.getDefaultFanTempControl2(Convert.ToInt16(Fan_AddressValue.系統風扇2), out cpu_ss, out cpu_st, out cpu_vt, out cpu_acc, out cpu_log, out cpu_at, out cpu_bit, out cpu_uac);
                    else
                        sMB.getDefaultFanTempControl(Convert.ToInt16(Fan_AddressValue.系統風扇2), out cpu_ss, out cpu_acc, out cpu_log, out cpu_uac);
                }
                else
                    Load2FanValue((Mode > 0) ? true : false);
            }
            else if ((sMB.SystemInfor(Convert.ToInt16(Fan_AddressValue.系統風扇3), 0)) != "")
            {
                Mode = Load3FanMode();

                if (Mode < 0)
                {
                    if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points == true)
                        sMB.getDefaultFanTempControl2(Convert.ToInt16(Fan_AddressValue.系統風扇3), out cpu_ss, out cpu_st, out cpu_vt, out cpu_acc, out cpu_log, out cpu_at, out cpu_bit, out cpu_uac);
                    else
                        sMB.getDefaultFanTempControl(Convert.ToInt16(Fan_AddressValue.系統風扇3), out cpu_ss, out cpu_acc, out cpu_log, out cpu_uac);
                }
                else
                    Load3FanValue((Mode > 0) ? true : false);
            }
            else if ((sMB.SystemInfor(Convert.ToInt16(Fan_AddressValue.系統風扇4), 0)) != "")
            {
                Mode = Load4FanMode();

                if (Mode < 0)
                    sMB.getDefaultFanTempControl(Convert.ToInt16(Fan_AddressValue.系統風扇4), out cpu_ss, out cpu_acc, out cpu_log, out cpu_uac);
                else
                    Load4FanValue((Mode > 0) ? true : false);
            }
            else
            {
                Mode = Load5FanMode();

                if (Mode < 0)
                    sMB.getDefaultFanTempControl(Convert.ToInt16(Fan_AddressValue.系統風扇5), out cpu_ss, out cpu_acc, out cpu_log, out cpu_uac, true);
                else
                    Load5FanValue((Mode > 0) ? true : false);
            }

            Image_SmartMode_Percentage_Tip.SetMotherboard();
            Canvas.SetLeft(Image_SmartMode_Percentage_Tip, 217);
            Canvas.SetTop(Image_SmartMode_Percentage_Tip, 81);
            canvas_smart.Children.Add(Image_SmartMode_Percentage_Tip);
            Image_SmartMode_Percentage_Tip.ToolTip = "Speed Range : 50% ~ 100%";

            Image_SmartMode_Degree_Tip.SetMotherboard();
            Canvas.SetLeft(Image_SmartMode_Degree_Tip, 624);
            Canvas.SetTop(Image_SmartMode_Degree_Tip, 288);
            canvas_smart.Children.Add(Image_SmartMode_Degree_Tip);
            Image_SmartMode_Degree_Tip.ToolTip = "Temperature Range : 40" + symbol + "C~ 80" + symbol + "C";

            Label Label_Smart_Item = new Label();
            {
                Label_Smart_Item.Width = 100;
                Label_Smart_Item.Height = 30;
                Label_Smart_Item.FontSize = 12;
                Label_Smart_Item.Content = "rpm range";
                Label_Smart_Item.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 158, 158, 158));
                Canvas.SetLeft(Label_Smart_Item, 232);
                Canvas.SetTop(Label_Smart_Item, 320);

                canvas_smart.Children.Add(Label_Smart_Item);
            }

            Label Label_Smart_Item1 = new Label();
            {
                Label_Smart_Item1.Width = 100;
                Label_Smart_Item1.Height = 30;
                Label_Smart_Item1.FontSize = 12;
                Label_Smart_Item1.Content = "50 % ~ 100 %";
                Label_Smart_Item1.Foreground = Brushes.White;
            
                Canvas.SetLeft(Label_Smart_Item1, 232);
                Canvas.SetTop(Label_Smart_Item1, 336);

                canvas_smart.Children.Add(Label_Smart_Item1);
            }

            Label Label_Smart_Item2 = new Label();
            {
                Label_Smart_Item2.Width = 130;
                Label_Smart_Item2.Height = 30;
                Label_Smart_Item2.FontSize = 12;
                Label_Smart_Item2.Content = "Temperature range";
                Label_Smart_Item2.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 158, 158, 158));
                Canvas.SetLeft(Label_Smart_Item2, 232);
                Canvas.SetTop(Label_Smart_Item2, 355);

                canvas_smart.Children.Add(Label_Smart_Item2);
            }

            Label Label_Smart_Item3 = new Label();
            {
                Label_Smart_Item3.Width = 200;
                Label_Smart_Item3.Height = 30;
                Label_Smart_Item3.FontSize = 12;
                Label_Smart_Item3.Content = "40" + symbol + "C ~ 80 " + symbol + "C / 104 " + symbol + "F ~ 176 " + symbol + "F";
                Label_Smart_Item3.Foreground = Brushes.White;
                Canvas.SetLeft(Label_Smart_Item3, 232);
                Canvas.SetTop(Label_Smart_Item3, 370);

                canvas_smart.Children.Add(Label_Smart_Item3);
            }

            canvas_manual.Visibility = Visibility.Hidden;
            canvas_manual.Width = 656;
            canvas_manual.Height = 415;
            canvas_manual.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(Canvas_MouseUp);

            Canvas.SetLeft(canvas_manual, 0);
            Canvas.SetTop(canvas_manual, 85);
            canvas_fan.Children.Add(canvas_manual);

            Label Label_Blue_Item_Title2 = new Label();
            {
                Label_Blue_Item_Title2.Width = 100;
                Label_Blue_Item_Title2.Height = 30;
                Label_Blue_Item_Title2.FontSize = 14;
                Label_Blue_Item_Title2.Name = "Label_manual_Item_Title";
                this.RegisterName(Label_Blue_Item_Title2.Name, Label_Blue_Item_Title2);
                Label_Blue_Item_Title2.FontFamily = new FontFamily("Calibri");
                Label_Blue_Item_Title2.FontWeight = FontWeights.Bold;
                Label_Blue_Item_Title2.Content = sMB.SystemInfor(Convert.ToInt16(Fan_AddressValue.系統風扇1), 0);
            
                Label_Blue_Item_Title2.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 158, 158, 158));
            
                Canvas.SetLeft(Label_Blue_Item_Title2, 51);
                Canvas.SetTop(Label_Blue_Item_Title2, 174);

                canvas_manual.Children.Add(Label_Blue_Item_Title2);
            }

            Label label_FanSpeedValue2 = new Label();
            {
                label_FanSpeedValue2.Width = 108;
                label_FanSpeedValue2.Height = 50;
                label_FanSpeedValue2.FontSize = 28;
                label_FanSpeedValue2.FontFamily = new FontFamily("Calibri");
                label_FanSpeedValue2.Name = "label_manualFanSpeed";
                this.RegisterName(label_FanSpeedValue2.Name, label_FanSpeedValue2);
                label_FanSpeedValue2.Content = sMB.getSYSFan1(false).ToString();
                label_FanSpeedValue2.VerticalContentAlignment = VerticalAlignment.Center;
                label_FanSpeedValue2.HorizontalContentAlignment = HorizontalAlignment.Left;
                label_FanSpeedValue2.Foreground = new SolidColorBrush(label_title_color);
            
                Canvas.SetLeft(label_FanSpeedValue2, 53);
                Canvas.SetTop(label_FanSpeedValue2, 204);

                canvas_manual.Children.Add(label_FanSpeedValue2);
            }

            Label Label_Item_Title_percentage = new Label();
            {
                Label_Item_Title_percentage.Width = 50;
                Label_Item_Title_percentage.Height = 30;
                Label_Item_Title_percentage.FontWeight = FontWeights.Bold;
                Label_Item_Title_percentage.FontSize = 14;
                Label_Item_Title_percentage.FontFamily = new FontFamily("Calibri");
                Label_Item_Title_percentage.VerticalContentAlignment = VerticalAlignment.Center;
                Label_Item_Title_percentage.HorizontalContentAlignment = HorizontalAlignment.Left;
                Label_Item_Title_percentage.Content = "rpm";
                Label_Item_Title_percentage.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 160, 160, 160));
                Canvas.SetLeft(Label_Item_Title_percentage, 141);
                Canvas.SetTop(Label_Item_Title_percentage, 219);

                canvas_manual.Children.Add(Label_Item_Title_percentage);
            }

            Image Fan1_Image = new Image();
            {
                Fan1_Image.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Advanced\\" + "Manual Fan.png"));
                Fan1_Image.Width = 319;
                Fan1_Image.Height = 215;
                Canvas.SetLeft(Fan1_Image, 242);
                Canvas.SetTop(Fan1_Image, 96);
                canvas_manual.Children.Add(Fan1_Image);
            }

            label_Advanced_ManualPercentage.Width = 60;
            label_Advanced_ManualPercentage.Height = 30;
            label_Advanced_ManualPercentage.Name = "label_Advanced_ManualPercentage";
            this.RegisterName(label_Advanced_ManualPercentage.Name, label_Advanced_ManualPercentage);
            label_Advanced_ManualPercentage.FontSize = 18;
            label_Advanced_ManualPercentage.FontWeight = FontWeights.Bold;
            label_Advanced_ManualPercentage.FontFamily = new FontFamily("Calibri");
            label_Advanced_ManualPercentage.VerticalContentAlignment = VerticalAlignment.Center;
            label_Advanced_ManualPercentage.HorizontalContentAlignment = HorizontalAlignment.Left;
            label_Advanced_ManualPercentage.Foreground = new SolidColorBrush(MOTHERBOARD_VARIABLE.Label_content_color);

            Canvas.SetLeft(label_Advanced_ManualPercentage, 382);
            Canvas.SetTop(label_Advanced_ManualPercentage, 186);
            canvas_manual.Children.Add(label_Advanced_ManualPercentage);

            int manual_value = 0;
            string FanMode = "";

            int fan_id = -1;
            // The default shown in the tooltip comes from the first fan present.
            if ((sMB.SystemInfor(Convert.ToInt16(Fan_AddressValue.系統風扇1), 0)) != "")
                fan_id = sMB.getDefaultFanControl(Convert.ToInt16(Fan_AddressValue.系統風扇1), out manual_value);
            else if ((sMB.SystemInfor(Convert.ToInt16(Fan_AddressValue.系統風扇2), 0)) != "")
                fan_id = sMB.getDefaultFanControl(Convert.ToInt16(Fan_AddressValue.系統風扇2), out manual_value);
            else if ((sMB.SystemInfor(Convert.ToInt16(Fan_AddressValue.系統風扇3), 0)) != "")
                fan_id = sMB.getDefaultFanControl(Convert.ToInt16(Fan_AddressValue.系統風扇3), out manual_value);
            else if ((sMB.SystemInfor(Convert.ToInt16(Fan_AddressValue.系統風扇4), 0)) != "")
                fan_id = sMB.getDefaultFanControl(Convert.ToInt16(Fan_AddressValue.系統風扇4), out manual_value);
            else 
                fan_id = sMB.getDefaultFanControl(Convert.ToInt16(Fan_AddressValue.系統風扇5), out manual_value);

            // Same mapping as the dial: 0 means 100%, 1 means 75%, and anything else 50%. This is
            // shown as the default in the tooltip.
            switch (fan_id)
            {
                case 0:
                    FanMode = "100";
                    break;

                case 1:
                    FanMode = "75";
                    break;

                default:
                    FanMode = "50";
                    break;
            }

                Image_ManualMode_FanSpeed_Tip.SetMotherboard();
                Image_ManualMode_FanSpeed_Tip.ToolTip = "Speed Range : 50% ~ 100%\nDefault : " + FanMode + "%";
                Canvas.SetLeft(Image_ManualMode_FanSpeed_Tip, 595);
                Canvas.SetTop(Image_ManualMode_FanSpeed_Tip, 298);
                canvas_manual.Children.Add(Image_ManualMode_FanSpeed_Tip);

            Label Label_Percentage1 = new Label();
            {
                Label_Percentage1.Width = 50;
                Label_Percentage1.Height = 30;
                Label_Percentage1.FontSize = 14;
                Label_Percentage1.VerticalContentAlignment = VerticalAlignment.Center;
                Label_Percentage1.HorizontalContentAlignment = HorizontalAlignment.Left;
                Label_Percentage1.Content = "50%";
                Label_Percentage1.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 160, 160, 160));
                Canvas.SetLeft(Label_Percentage1, 300);
                Canvas.SetTop(Label_Percentage1, 286);

                canvas_manual.Children.Add(Label_Percentage1);
            }

            Label Label_Percentage2 = new Label();
            {
                Label_Percentage2.Width = 50;
                Label_Percentage2.Height = 30;
                Label_Percentage2.FontSize = 14;
                Label_Percentage2.VerticalContentAlignment = VerticalAlignment.Center;
                Label_Percentage2.HorizontalContentAlignment = HorizontalAlignment.Left;
                Label_Percentage2.Content = "75%";
                Label_Percentage2.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 160, 160, 160));
                Canvas.SetLeft(Label_Percentage2, 255);
                Canvas.SetTop(Label_Percentage2, 186);

                canvas_manual.Children.Add(Label_Percentage2);
            }

            Label Label_Percentage3 = new Label();
            {
                Label_Percentage3.Width = 50;
                Label_Percentage3.Height = 30;
                Label_Percentage3.FontSize = 14;
                Label_Percentage3.VerticalContentAlignment = VerticalAlignment.Center;
                Label_Percentage3.HorizontalContentAlignment = HorizontalAlignment.Left;
                Label_Percentage3.Content = "100%";
                Label_Percentage3.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 160, 160, 160));
                Canvas.SetLeft(Label_Percentage3, 295);
                Canvas.SetTop(Label_Percentage3, 96);

                canvas_manual.Children.Add(Label_Percentage3);
            }

            Btn_AutoFan = new Image();
            {
                Btn_AutoFan.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "CPUFan\\" + "autofan_default.png"));   // AutoFan button
                Btn_AutoFan.Width = 46;
                Btn_AutoFan.Height = 46;
                Btn_AutoFan.Tag = "AutoFan";
                Panel.SetZIndex(Btn_AutoFan, 10);

                Canvas.SetLeft(Btn_AutoFan, 594);
                Canvas.SetTop(Btn_AutoFan, 170);
                canvas_fan.Children.Add(Btn_AutoFan);
            }

            Btn_AutoFan.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
            Btn_AutoFan.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
            Btn_AutoFan.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            Btn_AutoFan.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);

            Label_AutoFan = new Label();
            {
                Label_AutoFan.Width = 68;
                Label_AutoFan.Height = 25;
                Label_AutoFan.Content = "Fan tune";
                Label_AutoFan.FontSize = 12;
                Label_AutoFan.Foreground = Brushes.Gray;
                Canvas.SetLeft(Label_AutoFan, 591);
                Canvas.SetTop(Label_AutoFan, 208);

                canvas_fan.Children.Add(Label_AutoFan);
            }

            int manual_status = 0;
            bool ManualInit = false;

            if ((sMB.SystemInfor(Convert.ToInt16(Fan_AddressValue.系統風扇1), 0)) != "")
            {
                Label_Green_Item.Content = label_green[0];
                Label_Pink_Item.Content = label_pink[0];
                Mode = Load1FanMode();
                // Mode −1 (nothing stored) falls back to the board's current mode. Otherwise 0
                // means manual and any other value means smart.
                bSmart_ManualMode = ((Mode == -1) ? !sMB.GetFanMode(Convert.ToInt16(Fan_AddressValue.系統風扇1)) : ((Mode == 0) ? true : false));

                if (bSmart_ManualMode)
                {
                    // The control setting chooses the dial position: 0 gives 100%, 1 gives 75%,
                    // and anything else gives 50%.
                    switch (sMB.getFanControl(Convert.ToInt16(Fan_AddressValue.系統風扇1), out manual_status))
                    {
                        case 0:
                            manualcircle_Fan1.SetValue(100, true);
                            break;

                        case 1:
                            manualcircle_Fan1.SetValue(75, true);
                            break;

                        default:
                            manualcircle_Fan1.SetValue(50, true);
                            break;
                    }

                    // With no stored smart values, the curve gets fixed defaults: 60 to 100%
                    // across 40 to 70 °C, or in four-point mode 50/70/90/100% at 40/55/70/80 °C.
                    if (Mode <= 0)
                    {
                        Fan1MinSpeedValue = 60;
                        Fan1MaxSpeedValue = 100;
                        Fan1LowTempValue = 40;
                        Fan1HighTempValue = 70;

                        if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points == true)
                        {
                            Fan1MinSpeedValue = 50;
                            Fan1sMinSpeedValue = 70;
                            Fan1sMaxSpeedValue = 90;
                            Fan1MaxSpeedValue = 100;
                            Fan1LowTempValue = 40;
                            Fan1sLowTempValue = 55;
                            Fan1sHighTempValue = 70;
                            Fan1HighTempValue = 80;
                        }
                    }
                }
                else
                {
                    bsmart1page = true;
                }

                ManualInit = bSmart_ManualMode;

                ChangeFanModeVisible((sMB.GetFanMode(Convert.ToInt16(Fan_AddressValue.系統風扇1)) ? false : true));

                // Values are written back when the fan is in smart mode or nothing was stored, so
                // the settings file then holds a complete entry.
                if (bsmart1page == true || Mode == -1)
                {
                    SaveFan1Value();
                }
            }

            if ((sMB.SystemInfor(Convert.ToInt16(Fan_AddressValue.系統風扇2), 0)) != "")
            {
                // Later fans fill the range labels only if an earlier fan has not already set
                // them.
                if (Label_Green_Item.Content == null)
                    Label_Green_Item.Content = label_green[1];
                if (Label_Pink_Item.Content == null)
                    Label_Pink_Item.Content = label_pink[1];

                Mode = Load2FanMode();
                bSmart_ManualMode = ((Mode == -1) ? !sMB.GetFanMode(Convert.ToInt16(Fan_AddressValue.系統風扇2)) : ((Mode == 0) ? true : false));

                if (bSmart_ManualMode)
                {
                    switch (sMB.getFanControl(Convert.ToInt16(Fan_AddressValue.系統風扇2), out manual_status))
                    {
                        case 0:
                            manualcircle_Fan2.SetValue(100, false);
                            break;

                        case 1:
                            manualcircle_Fan2.SetValue(75, false);
                            break;

                        default:
                            manualcircle_Fan2.SetValue(50, false);
                            break;
                    }

                    if (Mode <= 0)
                    {
                        Fan2MinSpeedValue = 60;
                        Fan2MaxSpeedValue = 100;
                        Fan2LowTempValue = 40;
                        Fan2HighTempValue = 70;

                        if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points == true)
                        {
                            Fan2MinSpeedValue = 50;
                            Fan2sMinSpeedValue = 70;
                            Fan2sMaxSpeedValue = 90;
                            Fan2MaxSpeedValue = 100;
                            Fan2LowTempValue = 40;
                            Fan2sLowTempValue = 55;
                            Fan2sHighTempValue = 70;
                            Fan2HighTempValue = 80;
                        }
                    }
                }
                else
                {
                    bsmart2page = true;
                }

                ChangeFanModeVisible((sMB.GetFanMode(Convert.ToInt16(Fan_AddressValue.系統風扇2)) ? false : true));

                if (bsmart2page == true || Mode == -1)
                {
                    SaveFan2Value();
                }
            }

            if ((sMB.SystemInfor(Convert.ToInt16(Fan_AddressValue.系統風扇3), 0)) != "")
            {
                if (Label_Green_Item.Content == null)
                    Label_Green_Item.Content = label_green[2];
                if (Label_Pink_Item.Content == null)
                    Label_Pink_Item.Content = label_pink[2];

                Mode = Load3FanMode();
                bSmart_ManualMode = ((Mode == -1) ? !sMB.GetFanMode(Convert.ToInt16(Fan_AddressValue.系統風扇3)) : ((Mode == 0) ? true : false));

                if (bSmart_ManualMode)
                {
                    switch (sMB.getFanControl(Convert.ToInt16(Fan_AddressValue.系統風扇3), out manual_status))
                    {
                        case 0:
                            manualcircle_Fan3.SetValue(100, false);
                            break;

                        case 1:
                            manualcircle_Fan3.SetValue(75, false);
                            break;

                        default:
                            manualcircle_Fan3.SetValue(50, false);
                            break;
                    }

                    if (Mode <= 0)
                    {
                        Fan3MinSpeedValue = 60;
                        Fan3MaxSpeedValue = 100;
                        Fan3LowTempValue = 40;
                        Fan3HighTempValue = 70;

                        if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points == true)
                        {
                            Fan3MinSpeedValue = 50;
                            Fan3sMinSpeedValue = 70;
                            Fan3sMaxSpeedValue = 90;
                            Fan3MaxSpeedValue = 100;
                            Fan3LowTempValue = 40;
                            Fan3sLowTempValue = 55;
                            Fan3sHighTempValue = 70;
                            Fan3HighTempValue = 80;
                        }
                    }
                }
                else
                {
                    bsmart3page = true;
                }

                ChangeFanModeVisible((sMB.GetFanMode(Convert.ToInt16(Fan_AddressValue.系統風扇3)) ? false : true));

                if (bsmart3page == true || Mode == -1)
                {
                    SaveFan3Value();
                }
            }

            if ((sMB.SystemInfor(Convert.ToInt16(Fan_AddressValue.系統風扇4), 0)) != "")
            {
                if (Label_Green_Item.Content == null)
                    Label_Green_Item.Content = label_green[3];
                if (Label_Pink_Item.Content == null)
                    Label_Pink_Item.Content = label_pink[3];

                Mode = Load4FanMode();
                // Fans 4 and 5 ignore the board mode. No stored mode (or 0) means manual.
                bSmart_ManualMode = ((Mode <= 0) ? true : false);

                if (bSmart_ManualMode)
                {
                    switch (sMB.getFanControl(Convert.ToInt16(Fan_AddressValue.系統風扇4), out manual_status))
                    {
                        case 0:
                            manualcircle_Fan4.SetValue(100, false);
                            break;

                        case 1:
                            manualcircle_Fan4.SetValue(75, false);
                            break;

                        default:
                            manualcircle_Fan4.SetValue(50, false);
                            break;
                    }

                    if (Mode <= 0)
                    {
                        Fan4MinSpeedValue = 60;
                        Fan4MaxSpeedValue = 100;
                        Fan4LowTempValue = 40;
                        Fan4HighTempValue = 70;
                    }
                }
                else
                {
                    bsmart4page = true;
                }

                ChangeFanModeVisible((sMB.GetFanMode(Convert.ToInt16(Fan_AddressValue.系統風扇4)) ? false : true));
                SaveFan4Value();
            }

            if ((sMB.SystemInfor(Convert.ToInt16(Fan_AddressValue.系統風扇5), 0)) != "")
            {
                if (Label_Green_Item.Content == null)
                    Label_Green_Item.Content = label_green[4];
                if (Label_Pink_Item.Content == null)
                    Label_Pink_Item.Content = label_pink[4];

                Mode = Load5FanMode();
                bSmart_ManualMode = ((Mode <= 0) ? true : false);

                if (bSmart_ManualMode)
                {
                    switch (sMB.getFanControl(Convert.ToInt16(Fan_AddressValue.系統風扇5), out manual_status))
                    {
                        case 0:
                            manualcircle_Fan5.SetValue(100, false);
                            break;

                        case 1:
                            manualcircle_Fan5.SetValue(75, false);
                            break;

                        default:
                            manualcircle_Fan5.SetValue(50, false);
                            break;
                    }

                    if (Mode <= 0)
                    {
                        Fan5MinSpeedValue = 60;
                        Fan5MaxSpeedValue = 100;
                        Fan5LowTempValue = 40;
                        Fan5HighTempValue = 70;
                    }
                }
                else
                {
                    bsmart5page = true;
                }

                ChangeFanModeVisible((sMB.GetFanMode(Convert.ToInt16(Fan_AddressValue.系統風扇5)) ? false : true));

                SaveFan5Value();
            }

            // Live speed refreshes every 1.8 seconds.
            DT_ShowFanSpeed.Interval = new TimeSpan(0, 0, 0, 1, 800);
            DT_ShowFanSpeed.Tick += new EventHandler(Timer_ShowFanSpeed);
            DT_ShowFanSpeed.Start();

            DT_AutoFanStart.Interval = new TimeSpan(0, 0, 0, 1, 0);
            DT_AutoFanStart.Tick += new EventHandler(Timer_AutoFanStart);
            DT_AutoFanStart.Start();

            // This call runs last, so the visible canvas matches the first fan's mode even though
            // each fan's block above also switched it.
            ChangeFanModeVisible(ManualInit); // 是 Manual mode 顯示 Manual mode Circle; 否 則是 Smart mode，顯示 Smart mode Design Map

            // From here on, dial callbacks may update the Apply button.
            ProcessEnd = true;
        }
        #endregion
    }
}
