// Left out of the build: its other members are built from src/Built/MainWindow.2.3.cs; the fields left here stand in MainWindow.5.cs (BG, Image_Top, Rect_Center, Image_BottomU) and MainWindow.8.xaml.cs (mb, cpuFreq).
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
		internal System.Windows.Controls.Canvas BG;
		internal System.Windows.Controls.Image Image_Top;
		internal System.Windows.Shapes.Rectangle Rect_Center;
		internal System.Windows.Controls.Image Image_BottomU;
		CommandCenter.MB.Mainboard mb;
		CommandCenter.Toolkit.CPUFrequency cpuFreq;
	}
}
