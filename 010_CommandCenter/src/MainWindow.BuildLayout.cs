 using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

namespace CommandCenter {
	public partial class MainWindow : Window {

		
		/// <summary>
		/// Clip for canvas_MainPage: a square-cornered 936x398 rectangle at the canvas origin, so
		/// wrap-panel content outside that window is not drawn.
		/// </summary>
		private RectangleGeometry canvasPageRectangle;
		/// <summary>
		/// Viewport for the pages. Created in BuildLayout_MainPage, with preview mouse handlers
		/// attached there.
		/// </summary>
		private Canvas canvas_MainPage;
		/// <summary>
		/// Holds the page canvases in one row. BuildLayout_MainPage sets its width from bhase.
		/// </summary>
		private WrapPanel wrapPanel_MainPages;
		PageBar pagebar;

		/// <summary>
		/// Picks the OCGenie switch image: true loads "onoff_down.png", false loads
		/// "onoff_default.png".
		/// </summary>
		bool bOCGenieDown = false;

		/// <summary>
		/// Supplies the OS, BIOS version and product name shown in the top labels. The BIOS and
		/// product-name calls are wrapped in try/catch; the OS call is not.
		/// </summary>
		CommandCenter.Class.Class_MSIWMIService Class_MSIWMIService;

		private System.Windows.Controls.TextBlock textbox_HowToStart;

		Temperature tTemperature;

		CommandCenter.Toolkit.AdvancedIcon_Channel advaned_combine;

		private System.Windows.Controls.ScrollViewer scrollviewer_CPUFrequery;
		private System.Windows.Controls.TextBlock RAMDisk_Setting_Accept;
		private System.Windows.Controls.Canvas canvas_CPUFrequency;
		private System.Windows.Controls.Canvas canvas_CPUFan;
		private System.Windows.Controls.Canvas canvas_CPUVoltage;
		private System.Windows.Controls.Canvas canvas_DRAM;
		private System.Windows.Controls.Canvas canvas_GPU;
		private System.Windows.Controls.Canvas canvas_RAMDisk;
		private System.Windows.Controls.Canvas canvas_OCGenie;
		/// <summary>
		/// Only added as a page when bhase is true, taking the place of canvas_GPU.
		/// </summary>
		private System.Windows.Controls.Canvas canvas_USB;
		private System.Windows.Controls.Image Btn_Info;
		private System.Windows.Controls.Image Btn_Mini;
		private System.Windows.Controls.Image Btn_Sidebar;
		private System.Windows.Controls.Image Btn_Close;
		CommandCenter.Toolkit.ApplyBtn_combine apply_combine;
		private System.Windows.Controls.Image Btn_NextPage;
		private System.Windows.Controls.Image Btn_PrevPage;
		CommandCenter.Toolkit.Arrow arrow_prev;
		CommandCenter.Toolkit.Arrow arrow_next;
		private System.Windows.Controls.Image Image_OCGenieOnOff;
		private System.Windows.Controls.Image Image_OCGenieFlowChart;
		private System.Windows.Controls.Label Top_OS_Label;
		private System.Windows.Controls.Label Top_BIOS_Label;
		private System.Windows.Controls.Label Top_CPU_Label;
		private System.Windows.Controls.Label Top_Model_Label;
		CommandCenter.Toolkit.TagButton_Combine tagButton_combine;
		private System.Windows.Controls.Label label_ManualFanSpeed;
		/// <summary>
		/// When false, the main pages include canvas_GPU and the wrap panel is 8 slots of 468 wide.
		/// When true, they include canvas_USB instead and the panel is 9 slots wide.
		/// </summary>
		private bool bhase;
		
		private void Layout_Gaming_Series() {

			// Fixes the window at 712 high; MinHeight keeps it from being resized smaller.
			this.Height = 712d;
			this.MinHeight = 712d;
	
			// Reloads the same top and bottom images as BuildLayout_Backgourd, and also pins the
			// top strip to 61 high.
			Image_Top.Source = new BitmapImage(new Uri(@"Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "main page_top.png"));
			Image_Top.Height = 61d;
			Image_BottomU.Source = new BitmapImage(new Uri(@"Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "main page_bottomU.png"));

			//name  image
			System.Windows.Controls.Image ap_name_image = new System.Windows.Controls.Image();
			ap_name_image.Name = "ap_name";
			// RegisterName makes "ap_name" findable through FindName in this window's namescope.
			// Registering a name that is already taken throws ArgumentException, so this method
			// can run only once per window.
			this.RegisterName(ap_name_image.Name, ap_name_image);
			ap_name_image.Width = 310d;
			ap_name_image.Height = 45d;
			ap_name_image.Source = new BitmapImage(new Uri(@"Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "ap name.png"));
			// Z-index 20 keeps the title image above siblings with a lower index, such as the
			// apply and tag buttons at 10.
			Panel.SetZIndex(ap_name_image, 20);
			Canvas.SetTop(ap_name_image, 93d);
			Canvas.SetLeft(ap_name_image, 291d);
			BG.Children.Add(ap_name_image);

			//Temp
			Canvas.SetTop(tTemperature, 71d);
			Canvas.SetLeft(tTemperature, 848d);

			//InfoText
			Top_OS_Label.Content = string.Format("{0:s}", Class_MSIWMIService.get_OS());
			Top_OS_Label.FontSize = 13d;
			Top_OS_Label.FontFamily = new FontFamily("Calibri");
			// MPower boards get black label text; every other type gets opaque light grey (ARGB
			// 255,187,187,187). The same choice repeats for each of the four labels.
			if (MOTHERBOARD_VARIABLE.mb_type == SPECIAL_MB_TYPE.Gaming_MPower){
				Top_OS_Label.Foreground = System.Windows.Media.Brushes.Black;
			}else{
				Top_OS_Label.Foreground = new SolidColorBrush(Color.FromArgb(255, 187, 187, 187));
			}	
			// The four labels stack 14 apart at x 713: tops 96, 110, 124 and 138.
			Canvas.SetTop(Top_OS_Label, 96d);
			Canvas.SetLeft(Top_OS_Label, 713d);

			// If the WMI call throws, the failure is logged and the label keeps its earlier
			// content; there is no "TEST" fallback here.
			try{
				Top_BIOS_Label.Content = "BIOS: " + Class_MSIWMIService.Type0_BIOSVersion();
			}catch(Exception exp){
				Class_LogMessage.WriteLog(string.Format("Top_BIOS_Label Fail : {0}", exp.ToString() ) , true );
			}
			Top_BIOS_Label.FontSize = 13d;
			Top_BIOS_Label.FontFamily = new FontFamily("Calibri");
			if (MOTHERBOARD_VARIABLE.mb_type == SPECIAL_MB_TYPE.Gaming_MPower){
				Top_BIOS_Label.Foreground = System.Windows.Media.Brushes.Black;
			}else{
				Top_BIOS_Label.Foreground = new SolidColorBrush(Color.FromArgb(255, 187, 187, 187));
			}	
			Canvas.SetTop(Top_BIOS_Label, 110d);
			Canvas.SetLeft(Top_BIOS_Label, 713d);

			Top_CPU_Label.Content = "CPU: CPU Name";
			Top_CPU_Label.FontSize = 13d;
			Top_CPU_Label.FontFamily = new FontFamily("Calibri");
			if (MOTHERBOARD_VARIABLE.mb_type == SPECIAL_MB_TYPE.Gaming_MPower){
				Top_CPU_Label.Foreground = System.Windows.Media.Brushes.Black;
			}else{
				Top_CPU_Label.Foreground = new SolidColorBrush(Color.FromArgb(255, 187, 187, 187));
			}	
			Canvas.SetTop(Top_CPU_Label, 124d);
			Canvas.SetLeft(Top_CPU_Label, 713d);

			try{
				// Product name is shown without the "Model: " prefix that BuildLayout_InfoText
				// adds.
				Top_Model_Label.Content = Class_MSIWMIService.Type2_ProductName();
			}catch(Exception exp){
				Class_LogMessage.WriteLog(string.Format("InfoText_Modelver Fail : {0}", exp.ToString() ) , true );
			}
			Top_Model_Label.FontSize = 13d;
			Top_Model_Label.FontFamily = new FontFamily("Calibri");
			if (MOTHERBOARD_VARIABLE.mb_type == SPECIAL_MB_TYPE.Gaming_MPower){
				Top_Model_Label.Foreground = System.Windows.Media.Brushes.Black;
			}else{
				Top_Model_Label.Foreground = new SolidColorBrush(Color.FromArgb(255, 187, 187, 187));
			}
			Canvas.SetTop(Top_Model_Label, 138d);
			Canvas.SetLeft(Top_Model_Label, 713d);

			// Nearly black fill (RGB 10,10,10) for the centre rectangle. Its top of 197 sits 1
			// above canvas_MainPage, which is moved to 198 below.
			System.Windows.Media.Brush br_Rectangle = new SolidColorBrush(Color.FromArgb(255, 10, 10, 10));
			Rect_Center.Fill = br_Rectangle;
			Canvas.SetTop(Rect_Center, 197d);


			//pageBar
			Canvas.SetTop(pagebar, 607d);

			//utility button
			//info
			Btn_Info.Source = new BitmapImage(new Uri(@"Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "MainPageBtn\\info_default" + MOTHERBOARD_VARIABLE.image_extension));
			Btn_Info.Height = 31d;
			Canvas.SetLeft(Btn_Info, 853d);
			Canvas.SetTop(Btn_Info, 30d);
			
			//mini
			Btn_Mini.Source = new BitmapImage(new Uri(@"Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "MainPageBtn\\mini_default" + MOTHERBOARD_VARIABLE.image_extension));
			RenderOptions.SetBitmapScalingMode(Btn_Mini, BitmapScalingMode.LowQuality);
			Btn_Mini.Tag = "Mini";
			Btn_Mini.Width = 30d;
			Btn_Mini.Height = 31d;
			// The order differs from BuildLayout_VSME_Btn: info 853, sidebar 890, mini 927, close
			// 964, all at top 30.
			Canvas.SetLeft(Btn_Mini, 927d);
			Canvas.SetTop(Btn_Mini, 30d);

			//side
			Btn_Sidebar.Source = new BitmapImage(new Uri(@"Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "MainPageBtn\\sidebar_default" + MOTHERBOARD_VARIABLE.image_extension));
			RenderOptions.SetBitmapScalingMode(Btn_Sidebar, BitmapScalingMode.LowQuality);
			Btn_Sidebar.Width = 30d;
			Btn_Sidebar.Height = 31d;
			Canvas.SetLeft(Btn_Sidebar, 890d);
			Canvas.SetTop(Btn_Sidebar, 30d);

			//close
			Btn_Close.Source = new BitmapImage(new Uri(@"Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "MainPageBtn\\close_default" + MOTHERBOARD_VARIABLE.image_extension));
			Btn_Close.Width = 30d;
			Btn_Close.Height = 31d;
			Canvas.SetLeft(Btn_Close, 964d);
			Canvas.SetTop(Btn_Close, 30d);


			//arrow
			Btn_NextPage.Source = new BitmapImage(new Uri(@"Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "MainPageBtn\\R-arrow_default" + MOTHERBOARD_VARIABLE.image_extension));
			// The page arrows sit at either edge of the window at y 353. The previous arrow starts
			// with the disabled image, the next arrow with the default one.
			Canvas.SetLeft(Btn_NextPage, 968d);
			Canvas.SetTop(Btn_NextPage, 353d);

			Btn_PrevPage.Source = new BitmapImage(new Uri(@"Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "MainPageBtn\\L-arrow_disable" + MOTHERBOARD_VARIABLE.image_extension));
			Canvas.SetLeft(Btn_PrevPage, 0d);
			Canvas.SetTop(Btn_PrevPage, 353d);

			// arrow_next is given z-index 10 and arrow_prev 0, so where the two overlap the next
			// arrow is drawn on top.
			Panel.SetZIndex(arrow_prev, 0);
			Canvas.SetLeft(arrow_prev, 140d);
			Canvas.SetTop(arrow_prev, 602d);

			Panel.SetZIndex(arrow_next, 10);
			Canvas.SetLeft(arrow_next, 375d);
			Canvas.SetTop(arrow_next, 602d);

			//tagbtn
			Canvas.SetLeft(tagButton_combine, 15d);
			Canvas.SetTop(tagButton_combine, 173d);

			//apply btn
			Canvas.SetLeft(apply_combine, 561d);
			apply_combine.SetWidth(90);
			apply_combine.SetHeight(22);
			apply_combine.SetForeground(System.Windows.Media.Brushes.Black);

			//label
			label_ManualFanSpeed.Foreground = new System.Windows.Media.SolidColorBrush(MOTHERBOARD_VARIABLE.Label_title_color);

			// This image always uses a ".png" suffix, not MOTHERBOARD_VARIABLE.image_extension;
			// the file name comes from MOTHERBOARD_VARIABLE.ApplyButton + "_default.png".
			ImageSource imageSource;
			imageSource = new BitmapImage(new Uri(@"Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"MainPageBtn\" + MOTHERBOARD_VARIABLE.ApplyButton + @"_default.png") );
			this.RAMDisk_Setting_Accept.Background = new ImageBrush(imageSource);

			textbox_HowToStart.Foreground = MOTHERBOARD_VARIABLE.Title_brush;

			// Builds an underline for the how-to-start text: a 1.5-thick pen in the title colour
			// at half opacity. FontRecommended makes the thickness relative to the font's
			// recommended underline thickness, not device units.
			TextDecoration myUnderline = new TextDecoration();
			Pen pen = new Pen() { };
			pen.Brush = new SolidColorBrush(MOTHERBOARD_VARIABLE.Label_title_color);
			pen.Brush.Opacity = 0.5d;
			pen.Thickness = 1.5d;
			myUnderline.Pen = pen;
			myUnderline.PenThicknessUnit = TextDecorationUnit.FontRecommended;
			TextDecorationCollection myCollection = new TextDecorationCollection();
			myCollection.Add(myUnderline);
			textbox_HowToStart.TextDecorations = myCollection;

			string directory_control = "";
			if (bOCGenieDown){
				directory_control = "down";				
			}else{
				directory_control = "default";					
			}
			Image_OCGenieOnOff.Source = new BitmapImage(new Uri(@"Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"OCGenie\" + "onoff_" + directory_control + ".png"));
			Image_OCGenieFlowChart.Source = new BitmapImage(new Uri(@"Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"OCGenie\" + "flowchart.png"));

			Canvas.SetLeft(scrollviewer_CPUFrequery, 20d);
			Canvas.SetTop(scrollviewer_CPUFrequery, 50d);

			// Moves the page viewport from top 136, set in BuildLayout_MainPage, to 198. The left
			// position stays at 32.
			Canvas.SetTop(canvas_MainPage, 198d);
			

		}
		private void Layout_Gaming_MPower() {



		}
		
		/// <summary>
		/// Wraps a string in a ComboBoxItem styled for the current board type. Only Gaming_MPower
		/// and Gaming_Series get a style; any other type keeps the default item style. FindResource
		/// throws if the key is not in application resources, and "as Style" yields null if the
		/// resource is not a Style.
		/// </summary>
		private ComboBoxItem Create_ComboBoxItem(string sContent) {

			ComboBoxItem comboboxitem;

			comboboxitem = new ComboBoxItem();
			switch (MOTHERBOARD_VARIABLE.mb_type) {
				case SPECIAL_MB_TYPE.Gaming_MPower:
					comboboxitem.Style = Application.Current.FindResource("ComboBoxItem_MPower") as Style;
					break;
				case SPECIAL_MB_TYPE.Gaming_Series:
					comboboxitem.Style = Application.Current.FindResource("ComboBoxItem_GamingSeries") as Style;
					break;
			}
			comboboxitem.Content = sContent;
			return comboboxitem;
		}
		
		/// <summary>
		/// Loads the top and bottom background images. LowQuality scaling uses faster, coarser
		/// resampling when these bitmaps are stretched.
		/// </summary>
		private void BuildLayout_Backgourd() {
			Image_Top.Source = new BitmapImage(new Uri(@"Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"main page_top.png"));
			Image_BottomU.Source = new BitmapImage(new Uri(@"Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"main page_bottomU.png"));
			RenderOptions.SetBitmapScalingMode(Image_Top, BitmapScalingMode.LowQuality);
			RenderOptions.SetBitmapScalingMode(Image_BottomU, BitmapScalingMode.LowQuality);
		}
		private void BuildLayout_Temp(){
			// Creates the temperature control with mb and a null second argument, then adds it to
			// BG. It must run before Layout_Gaming_Series, which repositions tTemperature.
			tTemperature = new Temperature(mb, null);
			BG.Children.Add(tTemperature);
			Canvas.SetTop(tTemperature, 75d);
			Canvas.SetLeft(tTemperature, 869d);
		}
		
		/// <summary>
		/// Fills the four info labels and adds each to BG. The labels must already exist as
		/// objects, and each can be added to BG only once, since a WPF element can have only one
		/// visual parent.
		/// </summary>
		private void BuildLayout_InfoText() {
			Top_OS_Label.Content = string.Format("OS: {0:s}", Class_MSIWMIService.get_OS());	
			Class_LogMessage.WriteLog("Top_OS_Label", false);
			Top_OS_Label.FontSize = 13d;
			Top_OS_Label.FontFamily = new FontFamily("Calibri");
			Top_OS_Label.Foreground = new SolidColorBrush(Color.FromArgb(255, 187, 187, 187));
			Canvas.SetTop(Top_OS_Label, 4d);
			Canvas.SetLeft(Top_OS_Label, 555d);
			BG.Children.Add(Top_OS_Label);		
			try{
				Top_BIOS_Label.Content = "BIOS: " + Class_MSIWMIService.Type0_BIOSVersion();
				Class_LogMessage.WriteLog("Top_BIOS_Label", false);
			}catch(Exception exp){
				Class_LogMessage.WriteLog(string.Format("Top_BIOS_Label Fail : {0}", exp.ToString() ) , true );
				// On a WMI failure the label shows "BIOS: TEST" instead of staying empty; the
				// model label below does the same with "Model: TEST".
				Top_BIOS_Label.Content = "BIOS: TEST";
			}	
			Top_BIOS_Label.FontSize = 13d;
			Top_BIOS_Label.FontFamily = new FontFamily("Calibri");
			Top_BIOS_Label.Foreground = new SolidColorBrush(Color.FromArgb(255, 187, 187, 187));
			Canvas.SetTop(Top_BIOS_Label, 19d);
			Canvas.SetLeft(Top_BIOS_Label, 555d);
			BG.Children.Add(Top_BIOS_Label);			
			Top_CPU_Label.Content = "CPU: CPU Name";
			Top_CPU_Label.FontSize = 13d;
			Top_CPU_Label.FontFamily = new FontFamily("Calibri");
			Top_CPU_Label.Foreground = new SolidColorBrush(Color.FromArgb(255, 187, 187, 187));
			// Labels stack 15 apart at x 555: tops 4, 19, 34 and 49.
			Canvas.SetTop(Top_CPU_Label, 34d);
			Canvas.SetLeft(Top_CPU_Label, 555d);
			BG.Children.Add(Top_CPU_Label);	
			try{
				Top_Model_Label.Content = "Model: " + Class_MSIWMIService.Type2_ProductName();
				Class_LogMessage.WriteLog("Top_Model_Label", false);
			}catch(Exception exp){
				Class_LogMessage.WriteLog(string.Format("InfoText_Modelver Fail : {0}", exp.ToString() ) , true );
				Top_Model_Label.Content = "Model: TEST";
			}
			Top_Model_Label.FontSize = 13d;
			Top_Model_Label.FontFamily = new FontFamily("Calibri");
			Top_Model_Label.Foreground = new SolidColorBrush(Color.FromArgb(255, 187, 187, 187));
			Canvas.SetTop(Top_Model_Label, 49d);
			Canvas.SetLeft(Top_Model_Label, 555d);
			BG.Children.Add(Top_Model_Label);		
			
		}
		
		/// <summary>
		/// Sets up the info, minimize, sidebar and close images as 28x28 buttons 30 apart (x 864,
		/// 894, 924, 954; top 9). All four share the same mouse handlers, and each Tag holds the
		/// string those handlers can use to tell the buttons apart. Calling this twice would add
		/// each image to BG a second time and attach the handlers again.
		/// </summary>
		private void BuildLayout_VSME_Btn(){
				
			//info
			Btn_Info.Source = new BitmapImage(new Uri(@"Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "MainPageBtn\\info_default" + MOTHERBOARD_VARIABLE.image_extension));
			RenderOptions.SetBitmapScalingMode(Btn_Info, BitmapScalingMode.LowQuality);
			Btn_Info.Tag = "Info";
			Btn_Info.Width = 28d;
			Btn_Info.Height = 28d;
			this.BG.Children.Add(Btn_Info);
			Canvas.SetLeft(Btn_Info, 864d);
			Canvas.SetTop(Btn_Info, 9d);
			Btn_Info.MouseLeftButtonUp += new MouseButtonEventHandler(this.UIBtn_MouseUp);
			Btn_Info.MouseLeftButtonDown += new MouseButtonEventHandler(this.UIBtn_MouseDown);
			Btn_Info.MouseEnter += new System.Windows.Input.MouseEventHandler(this.UIBtn_MouseEnter);
			Btn_Info.MouseLeave += new System.Windows.Input.MouseEventHandler(this.UIBtn_MouseLeave);

			//mini			
			Btn_Mini.Source = new BitmapImage(new Uri(@"Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "MainPageBtn\\mini_default" + MOTHERBOARD_VARIABLE.image_extension));
			RenderOptions.SetBitmapScalingMode(Btn_Mini, BitmapScalingMode.LowQuality);
			Btn_Mini.Tag = "Mini";
			Btn_Mini.Width = 28d;
			Btn_Mini.Height = 28d;
			this.BG.Children.Add(Btn_Mini);
			Canvas.SetLeft(Btn_Mini, 894d);
			Canvas.SetTop(Btn_Mini, 9d);
			Btn_Mini.MouseLeftButtonUp += new MouseButtonEventHandler(this.UIBtn_MouseUp);
			Btn_Mini.MouseLeftButtonDown += new MouseButtonEventHandler(this.UIBtn_MouseDown);
			Btn_Mini.MouseEnter += new System.Windows.Input.MouseEventHandler(this.UIBtn_MouseEnter);
			Btn_Mini.MouseLeave += new System.Windows.Input.MouseEventHandler(this.UIBtn_MouseLeave);
			

			//sidebar
			Btn_Sidebar.Source = new BitmapImage(new Uri(@"Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "MainPageBtn\\sidebar_default" + MOTHERBOARD_VARIABLE.image_extension));
			RenderOptions.SetBitmapScalingMode(Btn_Sidebar, BitmapScalingMode.LowQuality);
			Btn_Sidebar.Tag = "Sidebar";
			Btn_Sidebar.Width = 28d;
			Btn_Sidebar.Height = 28d;
			this.BG.Children.Add(Btn_Sidebar);
			Canvas.SetLeft(Btn_Sidebar, 924d);
			Canvas.SetTop(Btn_Sidebar, 9d);
			Btn_Sidebar.MouseLeftButtonUp += new MouseButtonEventHandler(this.UIBtn_MouseUp);
			Btn_Sidebar.MouseLeftButtonDown += new MouseButtonEventHandler(this.UIBtn_MouseDown);
			Btn_Sidebar.MouseEnter += new System.Windows.Input.MouseEventHandler(this.UIBtn_MouseEnter);
			Btn_Sidebar.MouseLeave += new System.Windows.Input.MouseEventHandler(this.UIBtn_MouseLeave);

			//close
			Btn_Close.Source = new BitmapImage(new Uri(@"Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "MainPageBtn\\close_default" + MOTHERBOARD_VARIABLE.image_extension));
			RenderOptions.SetBitmapScalingMode(Btn_Close, BitmapScalingMode.LowQuality);
			Btn_Close.Tag = "Close";
			Btn_Close.Width = 28d;
			Btn_Close.Height = 28d;
			this.BG.Children.Add(Btn_Close);
			Canvas.SetLeft(Btn_Close, 954d);
			Canvas.SetTop(Btn_Close, 9d);
			Btn_Close.MouseLeftButtonUp += new MouseButtonEventHandler(this.UIBtn_MouseUp);
			Btn_Close.MouseLeftButtonDown += new MouseButtonEventHandler(this.UIBtn_MouseDown);
			Btn_Close.MouseEnter += new System.Windows.Input.MouseEventHandler(this.UIBtn_MouseEnter);
			Btn_Close.MouseLeave += new System.Windows.Input.MouseEventHandler(this.UIBtn_MouseLeave);
			
		}
		private void BuildLayout_DASL_Btn() {

			// The toolkit control gets the window as its constructor argument. Z-index 10 keeps it
			// above lower siblings; Layout_Gaming_Series later resizes it and moves it to x 561.
			apply_combine = new CommandCenter.Toolkit.ApplyBtn_combine(this);
			Panel.SetZIndex(apply_combine, 10);
			Canvas.SetLeft(apply_combine, 621d);
			Canvas.SetTop(apply_combine, 116d);
			this.BG.Children.Add(apply_combine);

		}
		private void BuildLayout_TagBtn(bool bDELL) {

			// bDELL is passed through to the tag-button control's constructor; this method does
			// nothing else with it.
			tagButton_combine = new CommandCenter.Toolkit.TagButton_Combine(this , bDELL);
			this.BG.Children.Add(tagButton_combine);
			Panel.SetZIndex(tagButton_combine, 10);
			Canvas.SetLeft(tagButton_combine, 3d);
			Canvas.SetTop(tagButton_combine, 100d);

		}
		
		/// <summary>
		/// Builds the first three pages and logs after each step. It then places cpuFreq on the
		/// frequency page, creates the clipped viewport and fills the wrap panel with the page
		/// canvases in display order. cpuFreq must be non-null by this point, and it is read only
		/// after the three page builders have run.
		/// </summary>
		private void BuildLayout_MainPage() {

		//CPUFreq----------------------------------------------------------------------------------------------------------
			BuildPage_CPUFreq();
			Class_LogMessage.WriteLog("CPUFreq-end", false);

			//CPUFan-----------------------------------------------------------------------------------------------------------
			BuildPage_CPUFan();
			Class_LogMessage.WriteLog("CPUFan-end", false);

			//CPUVol-----------------------------------------------------------------------------------------------------------
			BuildPage_CPUVol();
			Class_LogMessage.WriteLog("CPUVol-end", false);

			// cpuFreq goes at (20, 53) inside canvas_CPUFrequency, so it moves with that page when
			// the wrap panel moves.
			Canvas.SetLeft(cpuFreq, 20d);
			Canvas.SetTop(cpuFreq, 53d);
		
			canvas_CPUFrequency.Children.Add(cpuFreq);

			canvasPageRectangle = new RectangleGeometry() {
				RadiusX = 0,
				RadiusY = 0,
				Rect = new Rect(0, 0, 936, 398)
			};

			// The viewport is 936 wide, exactly two 468-wide slots of the wrap panel. The Preview
			// handlers fire during the tunnelling phase, before the page content below receives
			// the mouse events.
			canvas_MainPage = new Canvas();
			canvas_MainPage.Clip = canvasPageRectangle;
			canvas_MainPage.Width = 936;
			canvas_MainPage.Height = 398;
			canvas_MainPage.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(canvas_MainPage_PreviewMouseLeftButtonDown);
			canvas_MainPage.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(canvas_MainPage_PreviewMouseLeftButtonUp);
			canvas_MainPage.PreviewMouseMove += new System.Windows.Input.MouseEventHandler(canvas_MainPage_PreviewMouseMove);
			canvas_MainPage.MouseLeave += new System.Windows.Input.MouseEventHandler(canvas_MainPage_MouseLeave);
			Canvas.SetLeft(canvas_MainPage, 32d);
			Canvas.SetTop(canvas_MainPage, 136d);
			BG.Children.Add(canvas_MainPage);

		// wrapPanel_MainPages
			wrapPanel_MainPages = new WrapPanel();
			// Worked example: bhase false gives 468 * 8 = 3744; bhase true gives 468 * 9 = 4212.
			// Either way the panel stays 398 high, the same as the clip.
			wrapPanel_MainPages.Width = 468 * (bhase == false ? 8 : 9);
			wrapPanel_MainPages.Height = 398;
			Canvas.SetLeft(wrapPanel_MainPages, 0);
			Canvas.SetTop(wrapPanel_MainPages, 0);
			canvas_MainPage.Children.Add(wrapPanel_MainPages);

			// The order of these Add calls sets the left-to-right page order in the panel. bhase
			// swaps the fifth entry: GPU when false, USB placed after OCGenie when true. Seven
			// canvases are added in either case.
			wrapPanel_MainPages.Children.Add(canvas_CPUFrequency);
			wrapPanel_MainPages.Children.Add(canvas_CPUFan);
			wrapPanel_MainPages.Children.Add(canvas_CPUVoltage);
			wrapPanel_MainPages.Children.Add(canvas_DRAM);

			if (bhase == false) wrapPanel_MainPages.Children.Add(canvas_GPU);

			wrapPanel_MainPages.Children.Add(canvas_RAMDisk);
			wrapPanel_MainPages.Children.Add(canvas_OCGenie);

			if (bhase == true) wrapPanel_MainPages.Children.Add(canvas_USB);

			Class_LogMessage.WriteLog("Other-end", false);
			// Runs only after every page is in the wrap panel, and is logged once it returns.
			Create_MainPageEffect();
			Class_LogMessage.WriteLog("Create_MainPageEffect", false);


		}
		
		private void BuildLayout_ASI_Btn() {

			// Takes both the window and mb. Z-index 90 puts it above the other BG children given
			// an index here (20 and below). It sits at (14, 540) near the bottom left.
			advaned_combine = new CommandCenter.Toolkit.AdvancedIcon_Channel(this, mb);
			Panel.SetZIndex(advaned_combine, 90);
			Canvas.SetLeft(advaned_combine, 14);
			Canvas.SetTop(advaned_combine, 540);
			this.BG.Children.Add(advaned_combine);

		}
		
	}
}
