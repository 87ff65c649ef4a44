using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace RemoteMedia
{
	//-----------------------------------------------
	// App
	//-----------------------------------------------
	public partial class App : Application
	{
	} // End of class
} // End of namespace
