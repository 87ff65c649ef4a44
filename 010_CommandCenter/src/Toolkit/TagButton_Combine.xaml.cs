/*
 * Builds a stack of tab buttons and keeps one of them highlighted to match the page shown in the
 * main window. CPU, DRAM and OC Genie tabs are always built. A BIOS lookup decides between the IGP
 * tab and the USB tab, and the bTORRITIX flag decides whether the RAMDisk tab is built. A click on
 * a tab first asks the owning MainWindow to change page, then calls SetPress to move the
 * highlight.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Input;
using System.Windows.Threading;
using System.Management;

using CommandCenter.Class;

namespace CommandCenter.Toolkit
{
	/// <summary>
	/// TagButton_Combine.xaml 的互動邏輯
	/// </summary>
	public partial class TagButton_Combine : UserControl
	{
		#region Init

		/// <summary>
		/// Kept as object and cast to MainWindow on every click; if the cast fails, a click only
		/// moves the highlight and no page change is requested.
		/// </summary>
		object main;
		/// <summary>
		/// Read only for the first highlight at the end of the constructor; clicks do not update
		/// it.
		/// </summary>
		TagPage pagenow;
		/// <summary>
		/// t3, t4 and t6 stay null when their tab is not built, which is why SetPress checks them
		/// before use.
		/// </summary>
		TagButton t1, t2, t3, t4, t5, t6;
		/// <summary>
		/// bTORRITIX true leaves out the RAMDisk tab; t1, t2 and t5 are always created, so their
		/// use needs no null check.
		/// </summary>
		public TagButton_Combine(object _main, bool bTORRITIX)
		{
			this.InitializeComponent();

			pagenow = TagPage.CPU1;
			main = _main;

			//CPU
			t1 = new TagButton("CPU");
			t1.SetStyle(Application.Current.FindResource("Text_TagBtn_Title") as Style);
			t1.MouseLeftButtonUp += new MouseButtonEventHandler(t1_MouseLeftButtonUp);
			// The order of the Add calls is the order the tabs appear in stack: CPU, DRAM, IGP,
			// RAMDisk, OC Genie, USB.
			stack.Children.Add(t1);
			//DRAM
			t2 = new TagButton("DRAM");
			t2.SetStyle(Application.Current.FindResource("Text_TagBtn_Title") as Style);
			t2.MouseLeftButtonUp += new MouseButtonEventHandler(t2_MouseLeftButtonUp);
			stack.Children.Add(t2);

            // bUSB selects between two tabs: false builds IGP and true builds USB, so only one of
            // the two is ever shown.
            bool bUSB = false;

            Class_MSIBIOSDataService biosData = new Class_MSIBIOSDataService();
            List<string> BiosName = new List<string>();
            // bUSB keeps whatever value GetBIOS leaves in it for the "USB Speed Optimization"
            // item; BiosName is not read again here.
            biosData.GetBIOS(ref BiosName, "USB Speed Optimization", ref bUSB);


            if (!bUSB)
            {
                //GPU
                t3 = new TagButton("IGP");
                t3.SetStyle(Application.Current.FindResource("Text_TagBtn_Title") as Style);
                t3.MouseLeftButtonUp += new MouseButtonEventHandler(t3_MouseLeftButtonUp);
                stack.Children.Add(t3);
            }

			if (!bTORRITIX)
			{
				//RAMDisk
				t4 = new TagButton("RAMDisk");
				t4.SetStyle(Application.Current.FindResource("Text_TagBtn_Title") as Style);
				t4.MouseLeftButtonUp += new MouseButtonEventHandler(t4_MouseLeftButtonUp);
				stack.Children.Add(t4);
			}

			//OCGenie
			t5 = new TagButton("OC Genie");
			t5.SetStyle(Application.Current.FindResource("Text_TagBtn_Title") as Style);
			t5.MouseLeftButtonUp += new MouseButtonEventHandler(t5_MouseLeftButtonUp);
			stack.Children.Add(t5);

			//USB
            if (bUSB)
			{
				t6 = new TagButton("USB");
				t6.SetStyle(Application.Current.FindResource("Text_TagBtn_Title") as Style);
				t6.MouseLeftButtonUp += new MouseButtonEventHandler(t6_MouseLeftButtonUp);
				stack.Children.Add(t6);
			}

			// Runs last so that every tab built above already exists; pagenow is CPU1 here, so the
			// CPU tab starts pressed.
			SetPress(pagenow);
		}


		#endregion

		#region Function

		/// <summary>
		/// Presses the tab for page and releases all the others. CPU1, CPU2 and CPU3 all press the
		/// CPU tab. A page value with no case leaves every tab as it was.
		/// </summary>
		public void SetPress(TagPage page)
		{
			switch (page)
			{
				case TagPage.CPU1:
					t1.SetPressed(true);
					t2.SetPressed(false);
					if (t3 != null) t3.SetPressed(false);
					if (t4 != null) t4.SetPressed(false);
					t5.SetPressed(false);
					if (t6 != null) t6.SetPressed(false);
					break;
				case TagPage.CPU2:
					t1.SetPressed(true);
					t2.SetPressed(false);
					if (t3 != null) t3.SetPressed(false);
					if (t4 != null) t4.SetPressed(false);
					t5.SetPressed(false);
					if (t6 != null) t6.SetPressed(false);
					break;
				case TagPage.CPU3:
					t1.SetPressed(true);
					t2.SetPressed(false);
					if (t3 != null) t3.SetPressed(false);
					if (t4 != null) t4.SetPressed(false);
					t5.SetPressed(false);
					if (t6 != null) t6.SetPressed(false);
					break;
				case TagPage.DRAM:
					t1.SetPressed(false);
					t2.SetPressed(true);
					if (t3 != null) t3.SetPressed(false);
					if (t4 != null) t4.SetPressed(false);
					t5.SetPressed(false);
					if (t6 != null) t6.SetPressed(false);
					break;
				case TagPage.GPU:
					t1.SetPressed(false);
					t2.SetPressed(false);
					t3.SetPressed(true);
					if (t4 != null) t4.SetPressed(false);
					t5.SetPressed(false);
					if (t6 != null) t6.SetPressed(false);
					break;
				case TagPage.RAMDisk:
					t1.SetPressed(false);
					t2.SetPressed(false);
					if (t3 != null) t3.SetPressed(false);
					// Null check keeps a RAMDisk request from throwing when bTORRITIX removed that
					// tab; nothing is highlighted then.
					if (t4 != null) t4.SetPressed(true);
					t5.SetPressed(false);
					if (t6 != null) t6.SetPressed(false);
					break;
				case TagPage.OCGenie:
					t1.SetPressed(false);
					t2.SetPressed(false);
					if (t3 != null) t3.SetPressed(false);
					if (t4 != null) t4.SetPressed(false);
					t5.SetPressed(true);
					if (t6 != null) t6.SetPressed(false);
					break;
				case TagPage.USB:
					t1.SetPressed(false);
					t2.SetPressed(false);
					if (t3 != null) t3.SetPressed(false);
					if (t4 != null) t4.SetPressed(false);
					t5.SetPressed(false);
					t6.SetPressed(true);
					break;
			}
		}

		#endregion

		#region Events

		/// <summary>
		/// Each handler asks MainWindow to switch page before it moves the highlight. The CPU tab
		/// always requests CPU1, even when a CPU2 or CPU3 page was shown.
		/// </summary>
		void t1_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			MainWindow _main = main as MainWindow;
			if (_main != null) _main.TageButton_ChangePage(TagPage.CPU1);
			SetPress(TagPage.CPU1);
		}

		void t2_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			MainWindow _main = main as MainWindow;
			if (_main != null) _main.TageButton_ChangePage(TagPage.DRAM);
			SetPress(TagPage.DRAM);
		}
		/// <summary>
		/// Subscribed only when the IGP tab was built, which happens when bUSB is false.
		/// </summary>
		void t3_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			MainWindow _main = main as MainWindow;
			if (_main != null) _main.TageButton_ChangePage(TagPage.GPU);
			SetPress(TagPage.GPU);
		}
		/// <summary>
		/// Subscribed only when bTORRITIX was false.
		/// </summary>
		void t4_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			MainWindow _main = main as MainWindow;
			if (_main != null) _main.TageButton_ChangePage(TagPage.RAMDisk);
			SetPress(TagPage.RAMDisk);
		}
		void t5_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			MainWindow _main = main as MainWindow;
			if (_main != null) _main.TageButton_ChangePage(TagPage.OCGenie);
			SetPress(TagPage.OCGenie);
		}
		/// <summary>
		/// Subscribed only when bUSB was true and the USB tab was built.
		/// </summary>
		void t6_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			MainWindow _main = main as MainWindow;
			if (_main != null) _main.TageButton_ChangePage(TagPage.USB);
			SetPress(TagPage.USB);
		}



		#endregion
	}
}
